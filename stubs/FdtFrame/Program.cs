// Stand-in for the FDT frame application (the host of the DTM), which can't be had here: the program's start.
// Options: --user observer|operator|maintenance|planningEngineer (default planningEngineer),
// --data <installation root> (default: DTM500_DATA, else this checkout's data folder), --trace <level> (default 2),
// --language <LCID> (default 1033; the sample also speaks 1031), --private-dialogs on|off (default on; off: the DTM's
// messages come to the frame's dialog).
using System;
using System.IO;
using System.Windows.Forms;

namespace FdtFrame
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string userLevel = "planningEngineer";
            string data = Environment.GetEnvironmentVariable("DTM500_DATA");
            int traceLevel = 2;
            int language = 1033;
            bool privateDialogs = true;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--user": userLevel = args[i + 1]; break;
                    case "--data": data = args[i + 1]; break;
                    case "--trace": traceLevel = int.Parse(args[i + 1]); break;
                    case "--language": language = int.Parse(args[i + 1]); break;
                    case "--private-dialogs": privateDialogs = args[i + 1] != "off"; break;
                }
            }
            if (string.IsNullOrEmpty(data))
                data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "data");

            Frame frame = new Frame(data) { Language = language, PrivateDialogs = privateDialogs };
            frame.Install(traceLevel);
            frame.Logged += line => Console.WriteLine("Frame: " + line);
            Application.EnableVisualStyles();
            Application.Run(new FrameWindow(frame, userLevel));
        }
    }
}
