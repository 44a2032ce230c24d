/*
 * Runs RunDTM500Patch against a generated layout and checks its three outcomes. An outdated
 * component runs the installer silently and raises the version in DTMInfo.ini and the registry. A
 * failing installer leaves both unchanged. An up-to-date component, or one marked "-", never
 * starts the installer. The Run helper takes every test through the same path: it writes the
 * files, swaps the working folder, both variables and the registry version, calls the helper, then
 * reads back the installer arguments, the ini and the version.
 */
using System;
using System.Diagnostics;
using System.IO;
using DTM500SetupHelper;
using Microsoft.Win32;
using Xunit;

// RunDTM500Patch on a temp folder laid out as the setup finds it: the patch list in the working folder, DTMInfo.ini
// and the patch installer (a shell script recording its arguments) under %ProgramFiles%, the log under %windir%\Debug.
// The working folder, both variables and the FEX300 registry version are put back afterwards.
[Collection("Registry")]
public class SetupHelperTests
{
    const string FexKey = @"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\DRAVEVIO DTM FEX300-HART";
    const string InstallInfo = @"InstallShield Installation Information\{21DE34A9-454A-4136-8255-9EC1016CB421}";

    [Fact]
    public void RunDTM500Patch_OutdatedDriver_RunsInstallerAndUpdatesIniAndRegistryVersion()
    {
        string ini = Run("[ABBDTMFEX300]\nInstallSource=1\nVerInPackage=1.0.0.0\nVerInstalled=1.0.0.0\n",
            Component("ABBDTMFEX300", "1.2.3.0"), "1.0.0.0", out string installerArgs, out object regVersion);
        Assert.Equal("/s /v/qn", installerArgs);
        Assert.Equal("[ABBDTMFEX300]\nInstallSource=1\nVerInPackage=1.2.3.0\nVerInstalled=1.2.3.0\n\n", ini);
        Assert.Equal("1.2.3.0", regVersion);
    }

    [Fact]
    public void RunDTM500Patch_InstallerExitsWithError_LeavesIniAndRegistryVersion()
    {
        string before = "[ABBDTMFEX300]\nInstallSource=1\nVerInPackage=1.0.0.0\nVerInstalled=1.0.0.0\n";
        // Exit code 1 makes the script report failure to the helper.
        string ini = Run(before, Component("ABBDTMFEX300", "1.2.3.0"), "1.0.0.0",
            out string installerArgs, out object regVersion, exitCode: 1);
        Assert.Equal("/s /v/qn", installerArgs);
        // The ini must match its old text exactly.
        Assert.Equal(before, ini);
        Assert.Equal("1.0.0.0", regVersion);
    }

    [Fact]
    public void RunDTM500Patch_UpToDateOrNeverPatched_ChangesNothing()
    {
        // 1.2.10.0 is newer than 1.2.9.0 (numeric compare); "-" marks a component that is never patched
        string before = "[ABBDTMFEX300]\nInstallSource=1\nVerInPackage=1.2.10.0\nVerInstalled=1.2.10.0\n"
            + "[OtherDTM]\nInstallSource=1\nVerInPackage=-\nVerInstalled=-\n";
        string ini = Run(before, Component("ABBDTMFEX300", "1.2.9.0") + Component("OtherDTM", "2.0.0.0"), "1.2.10.0",
            out string installerArgs, out object regVersion);
        // Null means args.txt was never written, so the script never ran.
        Assert.Null(installerArgs);
        Assert.Equal(before, ini);
        Assert.Equal("1.2.10.0", regVersion);
    }

    static string Component(string name, string version)
    {
        // Patch.sh is placed by Run in the ABBDTMLibrary folder under the installation information
        // folder, and \Drv\ matches the folder created under setup\Drivers.
        return "<Component><Name>" + name + "</Name><PatchFile>Patch.sh</PatchFile><Version>" + version + "</Version>"
            + @"<DriverFolder>\Drv\</DriverFolder><StartAlwViewName>AlwView</StartAlwViewName><DTMDriverName>Driver</DTMDriverName></Component>";
    }

    static string Run(string ini, string components, string regBefore, out string installerArgs, out object regVersion, int exitCode = 0)
    {
        string root = Path.Combine(Path.GetTempPath(), "SetupHelperTests" + Guid.NewGuid().ToString("N"));
        // The backslashes of InstallInfo become the platform separator, so the path nests
        // correctly on any system.
        string info = Path.Combine(root, "pf", InstallInfo.Replace('\\', Path.DirectorySeparatorChar));
        string setup = Path.Combine(root, "setup"), script = Path.Combine(info, "ABBDTMLibrary", "Patch.sh");
        Directory.CreateDirectory(Path.Combine(root, "win", "Debug"));
        Directory.CreateDirectory(Path.Combine(setup, "Drivers", "Drv"));
        Directory.CreateDirectory(Path.GetDirectoryName(script));
        File.WriteAllText(Path.Combine(info, "DTMInfo.ini"), ini);
        File.WriteAllText(Path.Combine(setup, "DTM500PatchInfo.xml"), "<DTM500Patches>" + components + "</DTM500Patches>");
        // The script writes all its arguments to args.txt beside itself and exits with the chosen
        // code; this lets the test read the arguments and decide whether the installer succeeds.
        File.WriteAllText(script, "#!/bin/sh\necho \"$*\" > \"$(dirname \"$0\")/args.txt\"\nexit " + exitCode + "\n");
        // The script is made executable, and the test waits for chmod to finish before the helper
        // tries to start it.
        Process.Start("chmod", "+x \"" + script + "\"").WaitForExit();

        string oldDir = Environment.CurrentDirectory;
        string oldWin = Environment.GetEnvironmentVariable("windir"), oldPf = Environment.GetEnvironmentVariable("ProgramFiles");
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FexKey))
        {
            object oldVersion = key.GetValue("Version");
            try
            {
                key.SetValue("Version", regBefore);
                Environment.CurrentDirectory = setup;
                Environment.SetEnvironmentVariable("windir", Path.Combine(root, "win"));
                Environment.SetEnvironmentVariable("ProgramFiles", Path.Combine(root, "pf"));
                // The helper must return true in every case, even when the installer fails.
                Assert.True(new DTGSetupHelper().RunDTM500Patch());
                regVersion = key.GetValue("Version");
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                Environment.SetEnvironmentVariable("windir", oldWin);
                Environment.SetEnvironmentVariable("ProgramFiles", oldPf);
                // A version that was absent before is deleted instead of being set.
                if (oldVersion == null) key.DeleteValue("Version", false); else key.SetValue("Version", oldVersion);
            }
        }
        string args = Path.Combine(Path.GetDirectoryName(script), "args.txt");
        // Trim removes the newline that echo appends.
        installerArgs = File.Exists(args) ? File.ReadAllText(args).Trim() : null;
        // Carriage returns are stripped, so the expected strings written with \n compare whatever
        // line endings the helper writes.
        string result = File.ReadAllText(Path.Combine(info, "DTMInfo.ini")).Replace("\r", "");
        // The temp tree is deleted only after the arguments and the ini have been read.
        Directory.Delete(root, true);
        return result;
    }
}
