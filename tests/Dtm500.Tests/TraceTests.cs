/*
 * Checks that DTGDebuggerHelper traces a Warning message and drops a Notice message when the
 * threshold found through the registry and a resources file is Warning. The test writes the
 * resources file, points ResourceInfo at it, stores the threshold under the root key and only then
 * creates a helper, so that the helper reads this setup. A listener on a StringWriter captures the
 * Trace output, and the finally block removes the listener and puts the registry back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Resources;
using DRAVEVIO.DTM500.Library;
using Microsoft.Win32;
using Xunit;

// The registry names the string table, which names the key and value of the threshold (as the frame's setup does);
// the values set here are put back afterwards.
[Collection("Registry")]
public class TraceTests
{
    const string Root = @"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500";

    [Fact]
    public void DTGTraceMessage_TracesUpToTheRegistryThresholdOnly()
    {
        string dir = Path.Combine(Path.GetTempPath(), "Dtm500TraceTests");
        Directory.CreateDirectory(dir);
        // The writer is disposed before the registry names the folder, so the file exists on disk;
        // its base name matches the ResourceNameSpace value set below.
        using (var writer = new ResourceWriter(Path.Combine(dir, "TraceTests.resources")))
        {
            writer.AddResource("HKLM_SW_DRAVEVIO_DTM500", @"HKEY_LOCAL_MACHINE\" + Root);
            writer.AddResource("DTGDlg_SEVERITYLEVEL_THRESHOLD", "TraceTestsThreshold");
        }
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Root))
        using (RegistryKey info = key.CreateSubKey("ResourceInfo"))
        {
            // The old values are read before anything changes so that finally can restore them; a
            // null means the value was absent, and Restore then deletes it.
            object oldLocation = info.GetValue("ResourceLocation"), oldName = info.GetValue("ResourceNameSpace");
            var output = new StringWriter();
            var listener = new TextWriterTraceListener(output);
            try
            {
                info.SetValue("ResourceLocation", dir);
                info.SetValue("ResourceNameSpace", "TraceTests");
                key.SetValue("TraceTestsThreshold", (int)Severity.Warning);
                // a fresh helper (private constructor) reads the threshold; the shared one stays untouched
                var helper = (DTGDebuggerHelper)Activator.CreateInstance(typeof(DTGDebuggerHelper), true);
                // Trace.Listeners is shared by the whole process, so the listener is added only
                // for the calls under test and removed in finally.
                Trace.Listeners.Add(listener);
                helper.DTGTraceMessage("TraceTests", Severity.Warning, "kept");
                helper.DTGTraceMessage("TraceTests", Severity.Notice, "dropped");
                // Flushed so that anything the listener still buffers reaches the StringWriter
                // before the output is searched.
                listener.Flush();
                Assert.Contains("DTM500.Library:  #L: TRC_WARNING  M: DRAVEVIO DTM500 - TraceTests : kept", output.ToString());
                Assert.DoesNotContain("TraceTests : dropped", output.ToString());
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                key.DeleteValue("TraceTestsThreshold", false);
                Restore(info, "ResourceLocation", oldLocation);
                Restore(info, "ResourceNameSpace", oldName);
            }
        }
    }

    static void Restore(RegistryKey key, string name, object value)
    {
        // A null old value deletes the name (no error if it is missing), so a value that was
        // absent before the test is absent after it.
        if (value == null) key.DeleteValue(name, false); else key.SetValue(name, value);
    }
}
