using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using GaldeFen;
using Jigfdt.Fdt100;
using Syncfusion.Windows.Forms.Chart;
using Xunit;

// The trend page (034) as the user opens it: main operation, then Device > Trend; the device stand-in's values
// change and the page's polling plots them.
[Collection("Registry")]
public class TrendTests
{
    sealed class TrendPage : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data + Path.DirectorySeparatorChar);
        public readonly MDIForm Form;
        public readonly DTGTrend Trend;
        volatile bool done;

        public TrendPage()
        {
            TestEnvironment.Ensure();
            Assert.True(Frame.BringUp("planningEngineer"));
            new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
            FdtFrame.Function main = Frame.ListFunctions().First(f => f.ApplicationId == "fdtMainOperation");
            string call = "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
                + main.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\"><appId:ApplicationId applicationId=\"" + main.ApplicationId + "\"/></FDTFunctionCall></FDT>";
            MDIForm earlier = GaldeFen.Publics.Instance.objMDIForm;
            Assert.True(((IDtmApplication)Frame.Dtm).StartApplication(Guid.NewGuid().ToString(), call, main.Label));
            for (int i = 0; i < 300 && Form == null; i++, Thread.Sleep(100))
            {
                MDIForm form = GaldeFen.Publics.Instance.objMDIForm;
                if (form != null && form != earlier && form.IsHandleCreated && (bool)form.Invoke((Func<bool>)(() => form.Visible && form.MdiChildren.Length > 0)))
                    Form = form;
            }
            Assert.NotNull(Form);
            Thread.Sleep(1000);
            // As a click on the tree's Trend node does.
            On(() => typeof(MDIForm).GetMethod("InvokeControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { "Trend" }));
            Console.WriteLine("DIAG keys " + On(() => string.Join(",", ((System.Collections.Hashtable)typeof(MDIForm).GetField("htIdentFucntion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form)).Keys.Cast<object>())));
            On(() => {
                try {
                    var t = new DTGTrend(); var w = new Form(); w.Controls.Add(t); w.Show();
                    IAppletItemManager m = ((IFDTManagerCallback)Frame.Dtm).FetchAppletItemmanager();
                    Console.WriteLine("DIAG reg " + ((IRegUnregister)t).Register(m, (IResource)((IFDTManagerCallback)Frame.Dtm).FetchStartAlwaysView()));
                } catch (Exception e) { Console.WriteLine("DIAG EXC " + e); }
            });
            Console.WriteLine("DIAG show " + On(() => typeof(MDIForm).GetMethod("ShowControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { "DRAVEVIO.DTM500.Library.DTGTrend", "Trend" })));
            Console.WriteLine("DIAG children " + On(() => string.Join(",", Form.MdiChildren.Select(c => c.Text))));
            Trend = On(() => Form.MdiChildren.SelectMany(All).OfType<DTGTrend>().FirstOrDefault());
            Assert.NotNull(Trend);
        }

        static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
                foreach (Control d in new[] { c }.Concat(All(c)))
                    yield return d;
        }

        void AnswerMessageBoxes()
        {
            while (!done)
            {
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() => { Console.WriteLine("DIAG BOX " + string.Join(" / ", box.Controls.Cast<Control>().Select(c => c.Text))); box.DialogResult = DialogResult.No; }));
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(200);
            }
        }

        public T On<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void On(Action act)
        {
            Form.Invoke(act);
        }

        public T Field<T>(string name)
        {
            return On(() => (T)typeof(DTGTrend).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Trend));
        }

        public void Dispose()
        {
            Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
            Thread.Sleep(1000);
            Frame.Release();
            done = true;
        }
    }

    [Fact]
    public void Smoke()
    {
        using (var page = new TrendPage())
        {
            ChartControl chart = page.Field<ChartControl>("chartControl1");
            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(1000);
                Console.WriteLine(page.On(() => string.Join(" | ", chart.Series.Cast<ChartSeries>().Select(s => s.Name + ":" + s.Points.Count))));
            }
        }
    }
}
