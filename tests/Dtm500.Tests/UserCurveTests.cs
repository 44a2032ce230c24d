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
using Xunit;

// The user curve pages (035 DTGUserCurve, 036 DTGUserCurveNew), opened from the main window's tree as the
// description names them, on the device stand-in.
[Collection("Registry")]
public class UserCurveTests
{
    static IEnumerable<Control> All(Control parent)
    {
        foreach (Control c in parent.Controls)
            foreach (Control d in new[] { c }.Concat(All(c)))
                yield return d;
    }

    sealed class MainWindow : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data);
        public readonly MDIForm Form;
        // The texts of the message boxes answered so far ("No": no predefined data set at the start).
        public readonly List<string> Messages = new List<string>();
        volatile bool done;

        public MainWindow(string userLevel)
        {
            TestEnvironment.Ensure();
            Assert.True(Frame.BringUp(userLevel));
            new Thread(AnswerMessageBoxes) { IsBackground = true }.Start();
            FdtFrame.Function main = Frame.ListFunctions().First(f => f.ApplicationId == "fdtMainOperation");
            string call = "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
                + main.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\"><appId:ApplicationId applicationId=\"" + main.ApplicationId + "\"/></FDTFunctionCall></FDT>";
            MDIForm earlier = GaldeFen.Publics.Instance.objMDIForm;
            Assert.True(((IDtmApplication)Frame.Dtm).StartApplication(Guid.NewGuid().ToString(), call, main.Label));
            Assert.True(Until(() =>
            {
                MDIForm form = GaldeFen.Publics.Instance.objMDIForm;
                return form != null && form != earlier && form.IsHandleCreated && (bool)form.Invoke((Func<bool>)(() => form.Visible && form.MdiChildren.Length > 0));
            }));
            Form = GaldeFen.Publics.Instance.objMDIForm;
        }

        void AnswerMessageBoxes()
        {
            while (!done)
            {
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() =>
                        {
                            lock (Messages)
                                Messages.Add(string.Join(" ", All(box).Select(c => c.Text)) + " " + box.Text);
                            box.DialogResult = DialogResult.No;
                        }));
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

        // What a click on the tree node does: the description's function of that caption, in a child window.
        public T Open<T>(string caption) where T : Control
        {
            return On(() =>
            {
                typeof(MDIForm).GetMethod("InvokeControl", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { caption });
                return All(Form.ActiveMdiChild).OfType<T>().Single();
            });
        }

        public void Dispose()
        {
            Form.BeginInvoke((Action)(() => Form.dtgHeaderBar1.CloseToolStripMenuItem.PerformClick()));
            Thread.Sleep(1000);
            Frame.Release();
            done = true;
        }
    }

    static bool Until(Func<bool> done, int times = 300)
    {
        for (int i = 0; i < times && !done(); i++)
            Thread.Sleep(100);
        return done();
    }

    [Fact]
    public void Scratch()
    {
        using (var window = new MainWindow("maintenance"))
        {
            var curve = window.Open<DTGUserCurve>("User curve");
            Thread.Sleep(int.Parse(Environment.GetEnvironmentVariable("UC_SLEEP") ?? "1000"));
            var curveNew = window.Open<DTGUserCurveNew>("User curve table");
            Thread.Sleep(int.Parse(Environment.GetEnvironmentVariable("UC_SLEEP") ?? "1000"));
        }
    }
}
