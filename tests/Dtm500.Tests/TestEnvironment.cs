using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

// The DTM keeps shared singletons (resource server, publics) for the whole process: tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// The installation the frame stand-in leaves for the DTM (registry values, installation root = the checkout's data
// folder, working folder), made through the frame's own setup; again on each call, since other tests change the
// registry for a while. Tests that use it belong to [Collection("Registry")].
public static class TestEnvironment
{
    public static readonly string Data = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "data"));

    public static void Ensure()
    {
        new FdtFrame.Frame(Data).Install(1);
    }

    // Copies the data folder to another installation root, for a test that changes an installed file.
    public static void CopyData(string root)
    {
        foreach (string dir in Directory.GetDirectories(Data, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(dir.Replace(Data, root));
        foreach (string file in Directory.GetFiles(Data, "*", SearchOption.AllDirectories))
            File.Copy(file, file.Replace(Data, root));
    }

    // The frame's call of the "Main operation" function (the DTM's main window), as the frame window builds it.
    public static string MainOperationCall(FdtFrame.Frame frame, out FdtFrame.Function main)
    {
        main = System.Linq.Enumerable.First(frame.ListFunctions(), f => f.ApplicationId == "fdtMainOperation");
        return "<FDT xmlns=\"x-schema:DTMFunctionCallSchema.xml\" xmlns:appId=\"x-schema:FDTApplicationIdSchema.xml\"><FDTFunctionCall functionId=\""
            + main.Id + "\" operationPhase=\"" + FdtFrame.Frame.OperationPhase + "\"><appId:ApplicationId applicationId=\"" + main.ApplicationId + "\"/></FDTFunctionCall></FDT>";
    }

    // Starts the "Main operation" as the frame window does (StartApplication) and waits up to the given seconds for the
    // new main window to show with its pages.
    public static GaldeFen.MDIForm StartMainWindow(FdtFrame.Frame frame, int seconds)
    {
        FdtFrame.Function main;
        string call = MainOperationCall(frame, out main);
        GaldeFen.MDIForm earlier = GaldeFen.Publics.Instance.objMDIForm;
        Xunit.Assert.True(((Jigfdt.Fdt100.IDtmApplication)frame.Dtm).StartApplication(Guid.NewGuid().ToString(), call, main.Label));
        for (int i = 0; i < seconds * 10; i++, System.Threading.Thread.Sleep(100))
        {
            GaldeFen.MDIForm form = GaldeFen.Publics.Instance.objMDIForm;
            if (form != null && form != earlier && form.IsHandleCreated && (bool)form.Invoke((Func<bool>)(() => form.Visible && form.MdiChildren.Length > 0)))
                return form;
        }
        throw new TimeoutException("The main window did not open");
    }

    // The open forms, read again when a form that another thread opens or closes changes the list meanwhile.
    public static Form[] OpenForms()
    {
        while (true)
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
            }
    }
}

// Presses a button on each message box the program shows, from a background thread, until it is disposed.
public sealed class MessageBoxAnswer : IDisposable
{
    readonly Thread thread;
    volatile bool done;

    public MessageBoxAnswer(DialogResult button)
    {
        thread = new Thread(() =>
        {
            while (!done)
            {
                try
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Invoke((Action)(() => box.DialogResult = button));
                }
                catch (InvalidOperationException)
                {
                }
                Thread.Sleep(200);
            }
        });
        thread.Start();
    }

    public void Dispose()
    {
        done = true;
        thread.Join();
    }
}
