using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Xunit;

namespace Dtm500.Tests
{
    // 013 Dlg: a message box of the DTM, shown as a private dialog when the applet item
    // &&private_Fdt&&PrivateDialogEnabled is set, gives back the button the user pressed.
    public class DlgTests
    {
        // Answers the interface calls of the applet item manager / resource server that Dlg makes.
        private sealed class Fake : RealProxy
        {
            private readonly Func<string, object[], object> answer;

            public Fake(Type type, Func<string, object[], object> answer) : base(type) { this.answer = answer; }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                object ret = answer(call.MethodName, args);
                return new ReturnMessage(ret, args, args.Length, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void PrivateMessageBoxReturnsThePressedButton()
        {
            IResourceServer strings = (IResourceServer)new Fake(typeof(IResourceServer), (name, args) =>
                (string)args[0] == "HKLM_SW_DRAVEVIO_DTM500" ? @"HKEY_LOCAL_MACHINE\SOFTWARE\DRAVEVIO\DRAVEVIO DTM500" : args[0]).GetTransparentProxy();
            List<string> items = new List<string>();
            IAppletItemManager manager = (IAppletItemManager)new Fake(typeof(IAppletItemManager), (name, args) =>
            {
                if (name == "fncRegisterViewAtAppletItem")
                {
                    items.Add((string)args[0]);
                    args[3] = items.Count;
                }
                else if (name == "fncGetBooleanValue")
                    args[1] = items[(int)args[0] - 1] == "&&private_Fdt&&PrivateDialogEnabled";
                return GeneralCodes.S_OK;
            }).GetTransparentProxy();

            IResourceServer saved = Publics.objResourceServer;
            Publics.objResourceServer = strings;
            Timer timer = new Timer();
            try
            {
                IDlg dlg = new Dlg();
                dlg.AppletItemMngRef = manager;
                ((IView)dlg).SetAppletItemManagRef(1, manager);

                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                        foreach (Control control in form.Controls)
                            if (control is Button && control.Text.Replace("&", "") == "No")
                            {
                                timer.Stop();
                                ((Button)control).PerformClick();
                                return;
                            }
                };
                timer.Start();
                int result = dlg.MsgBox("Save the changes?", (int)MessageBoxButtons.YesNo, (int)MessageBoxIcon.Question,
                    (int)MessageBoxDefaultButton.Button1, 0, "", "", 0);
                Assert.Equal((int)DialogResult.No, result);
            }
            finally
            {
                timer.Dispose();
                Publics.objResourceServer = saved;
            }
        }
    }
}
