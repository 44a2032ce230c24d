using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// 013 Dlg: with private dialogs switched on by the frame (015 writes the applet item &&private_Fdt&&PrivateDialogEnabled,
// which the DTM's Dlg is told of), a message box of the DTM is its own box and gives back the button the user pressed.
[Collection("Registry")]
public class DlgTests
{
    [Fact]
    public void PrivateMessageBoxReturnsThePressedButton()
    {
        TestEnvironment.Ensure();
        var frame = new FdtFrame.Frame(TestEnvironment.Data);
        DateTime end = DateTime.Now.AddSeconds(30);
        var timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Button no = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "No");
                if (no != null)
                    no.PerformClick();
                else if (DateTime.Now > end)
                    box.Close();
            }
        };
        try
        {
            Assert.True(frame.BringUp("planningEngineer"));
            Assert.True(((Jigfdt.Fdt100.IDtm)frame.Dtm).PrivateDialogEnabled(true));
            timer.Start();
            Assert.Equal((int)DialogResult.No, GaldeFen.Publics.Instance.objDlg.MsgBox("Save the changes?", (int)MessageBoxButtons.YesNo,
                (int)MessageBoxIcon.Question, (int)MessageBoxDefaultButton.Button1, 0, "", "", 0));
        }
        finally
        {
            timer.Dispose();
            frame.Release();
        }
    }
}
