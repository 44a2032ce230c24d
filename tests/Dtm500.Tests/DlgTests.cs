using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// Dlg: with private dialogs switched on by the frame (GaldeFen writes the applet item &&private_Fdt&&PrivateDialogEnabled,
// which the DTM's Dlg is told of), a message box of the DTM is its own box and gives back the button the user pressed;
// switched off, Dlg writes the message as an FDT user message file (cXMLDlg), clsDialogManager hands it to the
// frame's IFdtDialog.UserDialog and saves the frame's answer, which Dlg reads back.
[Collection("Registry")]
public class DlgTests
{
    [Fact]
    public void PrivateMessageBoxReturnsThePressedButton()
    {
        Assert.Equal((int)DialogResult.No, AskToSave(true, new List<string>()));
    }

    [Fact]
    public void FrameDialogReturnsThePressedButton()
    {
        var log = new List<string>();
        Assert.Equal((int)DialogResult.No, AskToSave(false, log));
        Assert.Contains("UserDialog: DRAVEVIO DTM500 -> buttonNo", log);
    }

    // Brings the DTM up through the frame, which sets its private dialogs, and asks a Yes/No question through the DTM's Dlg;
    // "No" is pressed in the box that opens. A box still open after 30 s is closed, a call still running after 40 s fails.
    private static int AskToSave(bool privateDialogs, List<string> log)
    {
        TestEnvironment.Ensure();
        var frame = new FdtFrame.Frame(TestEnvironment.Data) { PrivateDialogs = privateDialogs };
        frame.Logged += log.Add;
        DateTime end = DateTime.Now.AddSeconds(30);
        var timer = new Timer { Interval = 100 };
        timer.Tick += delegate
        {
            if (DateTime.Now > end.AddSeconds(10))
            {
                timer.Stop();
                throw new TimeoutException("The message box call did not return");
            }
            foreach (Form box in TestEnvironment.OpenForms().Where(f => f.GetType().Name == "MessageBoxForm"))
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
            timer.Start();
            return GaldeFen.Publics.Instance.objDlg.MsgBox("Save the changes?", (int)MessageBoxButtons.YesNo,
                (int)MessageBoxIcon.Question, (int)MessageBoxDefaultButton.Button1, 0, "", "", 0);
        }
        finally
        {
            timer.Dispose();
            frame.Release();
        }
    }
}
