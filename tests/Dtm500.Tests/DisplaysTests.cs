using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Xunit;

// The butterfly, the dynamic displays and the gauge, each opened as the main window's page host
// opens the control a menu leaf names: created by its ProgID, registered with the applet item manager and the start
// view's resources, then shown. What a host page would set comes from the sample description.
[Collection("Registry")]
public class DisplaysTests
{
    sealed class Page : IDisposable
    {
        public readonly FdtFrame.Frame Frame = new FdtFrame.Frame(TestEnvironment.Data);
        public IAppletItemManager Items;
        public Control Control;
        readonly Form window = new Form { Width = 800, Height = 600 };
        bool registered;

        public Page(string type, bool online = false)
        {
            try
            {
                Open(type, online);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        void Open(string type, bool online)
        {
            TestEnvironment.Ensure();
            Assert.True(Frame.BringUp("planningEngineer"));
            Items = ((IFDTManagerCallback)Frame.Dtm).FetchAppletItemmanager();
            if (online)
            {
                Assert.Equal(GeneralCodes.S_OK, GaldeFen.Publics.Instance.objApplet.Connect());
                string state = "";
                Assert.True(Until(() => Items.fncGetAsString(Handle("&&private&&Connect"), ref state, false) == GeneralCodes.S_OK && state == "2"));
            }
            Control = (Control)Activator.CreateInstance(ProgIdLookup.FindType("DRAVEVIO.DTM500.Library." + type));
            Control.Dock = DockStyle.Fill;
            window.Controls.Add(Control);
            IResource resources = (IResource)((IFDTManagerCallback)Frame.Dtm).FetchStartAlwaysView();
            Assert.Equal(GeneralCodes.S_OK, ((IRegUnregister)Control).Register(Items, resources));
            registered = true;
            window.Show();
            Application.DoEvents();
        }

        public int Handle(string item)
        {
            int handle;
            Assert.Equal(GeneralCodes.S_OK, Items.GetItemHandle(item, out handle));
            return handle;
        }

        public T Find<T>(string name) where T : Control
        {
            return Control.Controls.Find(name, true).OfType<T>().Single();
        }

        public void Dispose()
        {
            try
            {
                if (registered)
                    ((IRegUnregister)Control).UnRegister();
                window.Close();
            }
            finally
            {
                Frame.Release();
            }
        }
    }

    static bool Until(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(50);
        }
        return done();
    }

    static string Property(Control control, string name)
    {
        return control.GetType().GetProperty(name).GetValue(control, null).ToString();
    }

    // The sets are the description's ObserveObjects (PV, URV, LRV); choosing one binds the inner display to its item,
    // whose device value it then shows (another writer stores upper range 250 and lower range -10, command 35).
    [Theory]
    [InlineData("DTGDynBarGraph", "cmbBarGraph", "dtgBarGraph1")]
    [InlineData("DTGDynDigital", "cmbDigital", "dtgDigital1")]
    public void PropertySetSwitch_RebindsTheDisplayToTheOtherItem(string type, string combo, string inner)
    {
        using (var page = new Page(type, true))
        {
            ComboBox sets = page.Find<ComboBox>(combo);
            Control display = page.Find<Control>(inner);
            Assert.Equal(3, sets.Items.Count);
            sets.SelectedIndex = 0;
            Assert.Equal("PV", Property(display, "ObjectNameValue"));
            sets.SelectedIndex = 1;
            Assert.Equal("URV", Property(display, "ObjectNameValue"));
            int response;
            page.Frame.Channel.Device.Answer(35, new byte[] { 12, 0x43, 0x7A, 0, 0, 0xC1, 0x20, 0, 0 }, out response);
            Assert.True(Until(() => Property(display, "Value") == "250"), Property(display, "Value"));
        }
    }

    // OK on a display's property page, with nothing changed, keeps every set of the display. A fault shows a message
    // box per column, which the test answers.
    [Theory]
    [InlineData("DTGDynDigital", typeof(frmPropPage))]
    [InlineData("DTGDynBarGraph", typeof(frmPropPagesBarGraph))]
    public void PropertyPageOk_KeepsEverySet(string type, Type pageType)
    {
        using (var page = new Page(type))
        {
            var sets = (System.Collections.ArrayList)page.Control.GetType().GetProperty("DynaPropertyList").GetValue(page.Control, null);
            int count = sets.Count;
            using (new MessageBoxAnswer(DialogResult.OK))
            using (var form = (Form)Activator.CreateInstance(pageType, page.Control))
            {
                form.Show();
                form.Controls.Find("btnOK", true).OfType<Button>().Single().PerformClick();
            }
            Assert.Equal(count, sets.Count);
        }
    }

    [Fact]
    public void Butterfly_ShowsTheValuesOfItsFourItems()
    {
        using (var page = new Page("DTGButterFly"))
        {
            var butterfly = (DTGButterFly)page.Control;
            Assert.True(Until(() => butterfly.LeftUpValue == 40 && butterfly.RightUpValue == 60 && butterfly.LeftArchiveValue == 30 && butterfly.RightArchiveValue == 50));
            Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutUIntValue(page.Handle("FRICTION_RIGHT_ARCHIVE"), 75));
            Assert.True(Until(() => butterfly.RightArchiveValue == 75));

            // All four zero: the butterfly lies flat on the midline, no area is left of the values before.
            foreach (string item in new[] { "FRICTION_LEFT_UP", "FRICTION_RIGHT_UP", "FRICTION_LEFT_ARCHIVE", "FRICTION_RIGHT_ARCHIVE" })
                Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutUIntValue(page.Handle(item), 0));
            Assert.True(Until(() => butterfly.LeftUpValue == 0 && butterfly.RightUpValue == 0 && butterfly.LeftArchiveValue == 0 && butterfly.RightArchiveValue == 0));
            using (var bitmap = new Bitmap(butterfly.Width, butterfly.Height))
            {
                butterfly.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
                Assert.Equal(0, Enumerable.Range(0, bitmap.Width * bitmap.Height).Count(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).ToArgb() == Color.Blue.ToArgb()));
            }
        }
    }

    static void Mouse(Control control, string raise, int x)
    {
        typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 10, 0) });
    }

    // The gauge shows its item URV on its scale 0..100: URV written as 50 stands at the middle (500 per mille), so the
    // test does not wait on the first value at opening; dragging the knob 36 pixels to the left writes the value it
    // stands at.
    [Fact]
    public void KnobDrag_WritesTheGaugesItem()
    {
        using (var page = new Page("Gauge"))
        {
            var gauge = (Gauge)page.Control;
            Assert.Equal(GeneralCodes.S_OK, page.Items.fncPutFloatValue(page.Handle("URV"), 50));
            Assert.True(Until(() => gauge.CurrentValue == 500 && gauge.SliderValue == 500));
            Control knob = page.Find<Control>("btnKnob");
            float travel = page.Find<Control>("ctlSlider").Width - gauge.KnobWidth;
            Mouse(knob, "OnMouseDown", 32);
            Mouse(knob, "OnMouseMove", 32 - 36);
            Mouse(knob, "OnMouseUp", 32 - 36);
            float urv = 0;
            Assert.Equal(GeneralCodes.S_OK, page.Items.fncGetFloatValue(page.Handle("URV"), ref urv));
            Assert.Equal(50 - 3600 / travel, urv, 3);
            Assert.True(Until(() => Math.Abs(gauge.CurrentValue - gauge.SliderValue) < 0.01));
        }
    }

    // A repaint of the knob (covered, resized or refreshed) keeps its bevel: the inner highlight at its left edge.
    [Fact]
    public void KnobRepaint_KeepsItsBevel()
    {
        using (var page = new Page("Gauge"))
        {
            Control knob = page.Find<Control>("btnKnob");
            knob.Refresh();
            Application.DoEvents();
            using (var image = new System.Drawing.Bitmap(knob.Width, knob.Height))
            {
                knob.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, knob.Width, knob.Height));
                Assert.Equal(System.Drawing.SystemColors.Highlight.ToArgb(), image.GetPixel(2, knob.Height / 2).ToArgb());
            }
        }
    }
}
