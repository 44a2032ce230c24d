/*
 * Applies component patches listed in an XML file in the working directory, chosen by comparing
 * them with versions kept in an INI file under the program files install location. RunDTM500Patch
 * first calls Initialize to build every folder path from environment variables and the current
 * directory. For each XML entry whose INI version is older, it unregisters and removes the entry's
 * driver assemblies, runs the patch installer silently, registers the assemblies again with
 * regasm, and records the new version in the INI file, and for one section in the registry, only
 * when the installer exited with code zero. Progress and errors go to a log file in the Windows
 * Debug folder, and exceptions are logged rather than thrown. INIFile, Section and Key hold parsed
 * INI text in memory so a version can be read by key position and written back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Xml;
using System.IO;
using Microsoft.Win32;

namespace DTM500SetupHelper
{
    public sealed class DTGSetupHelper
    {       
        #region private members

        /// <summary>
        /// These paths stay null until Initialize fills them, which RunDTM500Patch does before
        /// anything else.
        /// </summary>
        private String strLogFileName = null;
        private String strLibraryFolder = null;
        private String strDriverFolder = null;
        private String strWindowsFolder = null;
        private String strDebugFolder = null;
        private String strProgramFilesFolder = null;
        private String strIniFileName = null;
        private String strRegUnregLog = null;
        /// <summary>
        /// Set by LaunchApplication after each child process; every later launch overwrites it.
        /// </summary>
        private bool bLastLaunchSucceeded = false;

        /// <summary>
        /// Shared parser used by both GetIniFileValue and SetIniFileValue; each call replaces its
        /// sections with a fresh read of the file.
        /// </summary>
        private INIFile objIniFileContent = new INIFile();
        #endregion

        #region Constructors

        public DTGSetupHelper()
        {
            
        }

        #endregion

        #region public Methods

        /// <summary>
        /// Returns true on every path, including when no XML file exists or an exception is caught;
        /// the outcome of each patch is recorded only in the log.
        /// </summary>
        public bool RunDTM500Patch()
        {

            try
            {
                // Must come first, because the log path used by the next line is built here.
                this.Initialize();
                this.LogMessageToFile("RunDTM500Patch() - DRAVEVIO DTM500 Started Patch Update");

                // The name is relative, so it is resolved against the process's current directory,
                // the same directory GetDriverFolder derives the driver root from.
                if (!System.IO.File.Exists(Constants.XML_FILE_NAME))
                {
                    this.LogMessageToFile("RunDTM500Patch() : Returned - No DTMPatchInfo.xml found");
                    return true;
                }

                XmlDocument objXMlDoc = new XmlDocument();
                XmlTextReader objXMLReader = new XmlTextReader(Constants.XML_FILE_NAME);

                if (objXMLReader == null)
                {
                    this.LogMessageToFile("RunDTM500Patch() : objXMLReader Object null ");
                    return true;
                }
                if (objXMlDoc == null)
                {
                    this.LogMessageToFile("RunDTM500Patch() : objXMlDoc Object null ");
                    return true;
                }
                // With no resolver, external entities and DTDs referenced by the file are not
                // fetched.
                objXMLReader.XmlResolver = null;
                objXMLReader.Read();
                objXMlDoc.Load(objXMLReader);

                // The six lists are read in parallel by index, so every entry must contain all six
                // elements; an entry lacking one shifts or shortens that list and the loop pairs
                // mismatched values or fails into the catch.
                XmlNodeList objXMLNodeList_Name = objXMlDoc.GetElementsByTagName(Constants.NODE_NAME);
                XmlNodeList objXMLNodeList_PatchFile = objXMlDoc.GetElementsByTagName(Constants.NODE_PATCH_FILE);
                XmlNodeList objXMLNodeList_Version = objXMlDoc.GetElementsByTagName(Constants.NODE_VERSION);
                XmlNodeList objXMLNodeList_DriverFolder = objXMlDoc.GetElementsByTagName(Constants.NODE_PATH);
                XmlNodeList objXMLNodeList_StartAlwView = objXMlDoc.GetElementsByTagName(Constants.NODE_STARTALWVIEW);
                XmlNodeList objXMLNodeList_DriverDTM = objXMlDoc.GetElementsByTagName(Constants.NODE_DRIVERDTM);
                
                if (objXMLNodeList_Name == null || objXMLNodeList_PatchFile == null
                    || objXMLNodeList_Version == null || objXMLNodeList_DriverFolder == null
                    || objXMLNodeList_StartAlwView == null || objXMLNodeList_DriverDTM == null
                    )
                {
                    this.LogMessageToFile("RunDTM500Patch() : Object null ");
                    return true;
                }

                for (int i = 0; i < objXMLNodeList_Name.Count; i++)
                {
                    // Reads the INI section named after this entry; an empty result means no such
                    // section or an empty value, and the entry is skipped.
                    string strVer = GetIniFileValue(strIniFileName, objXMLNodeList_Name[i].InnerText);
                    if (strVer.Length > 0)
                    {
                        if(!strVer.Equals(Constants.HIPHEN))
                        {
                            // System.Version compares numerically part by part: INI "1.0.2"
                            // against XML "1.0.10" compares 2 with 10, so the patch is applied,
                            // although as strings "1.0.10" sorts first. A string that is not a
                            // valid version throws, and the catch ends the whole loop.
                            Version verIni = new Version(strVer);
                            Version verXml = new Version(objXMLNodeList_Version[i].InnerText);

                            if (verIni < verXml)
                            {
                                string strPatch = this.strLibraryFolder;
                                // strLibraryFolder has no trailing separator, so one is inserted
                                // before the installer file name taken from the XML.
                                strPatch = strPatch + Constants.FOLDER_SEPARATOR + objXMLNodeList_PatchFile[i].InnerText;
                                this.LogMessageToFile("RunDTM500Patch() - Installing Patch " + objXMLNodeList_Name[i].InnerText);
                                // Old driver assemblies are unregistered and deleted before the
                                // installer runs and registered again right after it, whatever its
                                // result.
                                UnRegisterDriverdlls(objXMLNodeList_DriverFolder[i].InnerText, objXMLNodeList_StartAlwView[i].InnerText, objXMLNodeList_DriverDTM[i].InnerText);
                                LaunchApplication(strPatch, Constants.CMD_LINE_LAUNCH_PATCH);
                                // Captured now because RunRegasmForDriver launches regasm next,
                                // which overwrites the flag with regasm's exit status.
                                bool bPatchApplied = this.bLastLaunchSucceeded;
                                RunRegasmForDriver(objXMLNodeList_DriverFolder[i].InnerText, objXMLNodeList_StartAlwView[i].InnerText, objXMLNodeList_DriverDTM[i].InnerText);

                                // The registry version is written only for the FEX300 section and
                                // only after a clean installer exit.
                                if (bPatchApplied && objXMLNodeList_Name[i].InnerText.Equals(Constants.FEX300_SECTION))
                                {
                                    ChangeFEXRegistryVer(objXMLNodeList_Version[i].InnerText);
                                }
                                

                                // Runs even when regasm failed, because that failure is only
                                // logged. The INI file is left as it was when the patch installer
                                // did not start or did not exit cleanly.
                                if (bPatchApplied)
                                {
                                    this.LogMessageToFile("DTGSetupHelper - RunDTM500Patch() : Updating the ini file for " + objXMLNodeList_Name[i].InnerText);
                                    SetIniFileValue(strIniFileName, objXMLNodeList_Name[i].InnerText, objXMLNodeList_Version[i].InnerText);
                                }
                                else
                                {
                                    this.LogMessageToFile("RunDTM500Patch() - Patch failed, ini file not updated for " + objXMLNodeList_Name[i].InnerText);
                                }
                                                             }
                            else
                            {
                                this.LogMessageToFile("RunDTM500Patch() - No Patch is required for " + objXMLNodeList_Name[i].InnerText);
                            }
                        }
                        else
                        {
                            this.LogMessageToFile("RunDTM500Patch() - No Patch is required for " + objXMLNodeList_Name[i].InnerText);
                        }

                        
                    }
                    else
                    {
                        this.LogMessageToFile("RunDTM500Patch() - No Patch is required for " + objXMLNodeList_Name[i].InnerText);
                    }
                }
                // Reached only when every entry was handled without an exception.
                this.LogMessageToFile("Patch update Done");
            }
            catch (Exception err)
            {
                this.LogMessageToFile("RunDTM500Patch : Exception found " + err.Message);
                return true;
            }
            return true;
        }

        #region Private Methods

        /// <summary>
        /// CreateSubKey opens the key if it exists or creates it under HKLM, then stores the
        /// version as a string value; failures such as missing rights to HKLM are only traced, so
        /// the caller goes on.
        /// </summary>
        private void ChangeFEXRegistryVer(string strPatchVer)
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine;
                regKey = regKey.CreateSubKey(Constants.FEX300_REG_ENTRY);
                regKey.SetValue(Constants.REG_KEYNAME, strPatchVer);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        #region Initialization

        private void Initialize()                
        {
            // Order matters: GetDebugFolder reads strWindowsFolder, and GetLibraryFolder and
            // GetIniFileNameWithPath read strProgramFilesFolder, so each is set before the lines
            // that use it.
            this.strWindowsFolder = this.GetWindowsFolder();
            this.strDebugFolder = this.GetDebugFolder();
            this.strProgramFilesFolder = this.GetProgramFilesFolder();
            this.strDriverFolder = this.GetDriverFolder();
            this.strLibraryFolder = this.GetLibraryFolder();
            this.strIniFileName = this.GetIniFileNameWithPath();
            // strDebugFolder already ends with a separator, so this gives for example
            // "C:\Windows\Debug\" followed by the log file name.
            this.strLogFileName = this.strDebugFolder + Constants.PATCH_LOG_FILE;
            this.strRegUnregLog = this.strDebugFolder + Constants.REGUNREG_LOG_FILE;
        }
        #endregion

        #region Logging

        /// <summary>
        /// If called before Initialize, the log path is null and the write fails into the trace; no
        /// failure here reaches the caller.
        /// </summary>
        public void LogMessageToFile(string strMsg)
        {
            try
            {
                strMsg = String.Format(Constants.LOGMSG_FORMAT,
                                                DateTime.Now, Constants.COMPONENT_NAME, strMsg);
                // AppendAllText creates the file if absent and opens and closes it for each
                // message, so every entry is on disk before the next step runs.
                System.IO.File.AppendAllText(this.strLogFileName, strMsg);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Returns the value of the third key, by position, in the first section whose name matches
        /// exactly; key names are not checked. Returns "" when no section matches and null when
        /// reading or parsing throws, for example when the file is missing or the section has fewer
        /// than three keys.
        /// </summary>
        private string GetIniFileValue(string strFile, string strSection)
        {
            string strVer = "";
            string strContents = null;

            try
            {
                FileInfo informationFile = new FileInfo(strFile);

                // read the plain text file
                using (StreamReader sr = informationFile.OpenText())
                {
                    strContents = sr.ReadToEnd();
                    sr.Close();
                }
                // Assigning Contents clears the shared parser and parses the whole file text
                // again.
                objIniFileContent.Contents = strContents;

                int iSec = objIniFileContent.Sections.Count;
                for (int i = 0; i < iSec; i++)
                {
                    string strTemp = objIniFileContent.Sections[i].Name;
                    if (strTemp.Equals(strSection))
                    {
                        strVer = objIniFileContent.Sections[i].Keys[2].Value;
                        break;
                    }
                }
                return strVer;
            }
            catch (Exception err)
            {
                this.LogMessageToFile(err.Message);
                return null;
            }
        }

        /// <summary>
        /// Sets both the second and third keys, by position, of the first matching section to the
        /// same value, then rewrites the whole file from the parsed form, so spacing and blank
        /// lines come out in the parser's layout. The file is rewritten even when no section
        /// matches; exceptions are only logged.
        /// </summary>
        private void SetIniFileValue(string strFile, string strSection, string strKeyValue)
        {
            string strContents = null;

            try
            {
                FileInfo informationFile = new FileInfo(strFile);

                // read the plain text file
                using (StreamReader sr = informationFile.OpenText())
                {
                    strContents = sr.ReadToEnd();
                    sr.Close();
                }
                objIniFileContent.Contents = strContents;

                int iSec = objIniFileContent.Sections.Count;
                for (int i = 0; i < iSec; i++)
                {
                    string strTemp = objIniFileContent.Sections[i].Name;
                    if (strTemp.Equals(strSection))
                    {
                        objIniFileContent.Sections[i].Keys[2].Value = strKeyValue;
                        objIniFileContent.Sections[i].Keys[1].Value = strKeyValue;
                        break;
                    }
                }
                // Attributes such as read-only are reset before overwriting; see INIFile.SaveFile.
                objIniFileContent.SaveFile(strFile);
            }
            catch (Exception err)
            {
                this.LogMessageToFile(err.Message);               
            }
        }

        /// <summary>
        /// Blocks until the child process exits. Whether it started and exited with code zero is
        /// kept in bLastLaunchSucceeded for the caller to check.
        /// </summary>
        private void LaunchApplication(string strFileName, string command)
        {
            // Cleared first so that an exception from Process.Start leaves the flag false.
            this.bLastLaunchSucceeded = false;
            try
            {
                this.LogMessageToFile("LaunhApplication() : " + strFileName + "  " + command);
                ProcessStartInfo processToLaunch = new ProcessStartInfo();
                processToLaunch.CreateNoWindow = false;
                processToLaunch.FileName = strFileName;
                processToLaunch.Arguments = command;
                processToLaunch.WindowStyle = ProcessWindowStyle.Hidden;

                // Disposing releases the process handle after the exit code has been read.
                using (Process procLaunchEntity = Process.Start(processToLaunch))
                {
                    procLaunchEntity.WaitForExit();
                    this.bLastLaunchSucceeded = (procLaunchEntity.ExitCode == 0);
                    if (!this.bLastLaunchSucceeded)
                    {
                        this.LogMessageToFile("LaunchApplication() : Exit code " + procLaunchEntity.ExitCode);
                    }
                  
                }
            }
            catch (Exception err)
            {
                this.LogMessageToFile("LaunchApplication() : Exception found " + err.Message);
            }
        }

        /// <summary>
        /// Runs regasm on two assemblies in the entry's driver folder, first the StartAlwView one
        /// and then the driver DTM, each with /tlb so a type library is exported next to the DLL.
        /// Example: driver root "C:\A\" plus "Drivers" plus folder "\X\" plus "Foo" gives
        /// "C:\A\Drivers\X\Foo.dll", so the XML folder value must start and end with a separator.
        /// </summary>
        void RunRegasmForDriver(string strDTMFolder, string strDriverStartAlwView, string strDriverDTM)
        {
            // Quoted because the Windows folder path may contain spaces; it points at the .NET 2.0
            // Framework copy of regasm.
            string strRegAsmFileName = "\"" + this.strWindowsFolder + Constants.REGASM_EXE + "\"";

            string strTlbFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverStartAlwView + Constants.TLB_EXTENSION;
            string strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverStartAlwView + Constants.DLL_EXTENSION;

            string command = Constants.QUOTE + strFileName + Constants.QUOTE + Constants.TLB_OPTION + Constants.QUOTE + strTlbFileName + Constants.QUOTE + Constants.SILENT_OPTION;
            
            // LaunchApplication only logs a non-zero exit code, so a failed first registration
            // does not stop the second.
            LaunchApplication(strRegAsmFileName, command);

            //Register the driver DTM also
            strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverDTM + Constants.DLL_EXTENSION;
            strTlbFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverDTM + Constants.TLB_EXTENSION;
            command = Constants.QUOTE + strFileName + Constants.QUOTE + Constants.TLB_OPTION + Constants.QUOTE + strTlbFileName + Constants.QUOTE + Constants.SILENT_OPTION;
            LaunchApplication(strRegAsmFileName, command);
        }

        /// <summary>
        /// Undoes registration in a fixed order: regasm /unregister and deletion of the .tlb for
        /// each assembly, then gacutil /u for each, then recursive removal of their GAC_MSIL
        /// folders, then deletion of the DLLs. One catch covers the whole method, so any exception
        /// skips every later step.
        /// </summary>
        void UnRegisterDriverdlls(string strDTMFolder, string strDriverStartAlwView, string strDriverDTM)
        {
            try
            {
                string strRegAsmFileName = "\"" + this.strWindowsFolder + Constants.REGASM_EXE + "\"";

                string strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverStartAlwView + Constants.DLL_EXTENSION;
                string strTlbFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverStartAlwView + Constants.TLB_EXTENSION;

                string command = Constants.QUOTE + strFileName + Constants.QUOTE + Constants.TLB_OPTION + Constants.QUOTE + strTlbFileName + Constants.QUOTE + Constants.UNREGISTER_OPTION + Constants.SILENT_OPTION;

                LaunchApplication(strRegAsmFileName, command);
                // File.Delete does not throw when the file is absent, as long as its folder
                // exists.
                System.IO.File.Delete(strTlbFileName);

                strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverDTM + Constants.DLL_EXTENSION;
                strTlbFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverDTM + Constants.TLB_EXTENSION;
                command = Constants.QUOTE + strFileName + Constants.QUOTE + Constants.TLB_OPTION + Constants.QUOTE + strTlbFileName + Constants.QUOTE + Constants.UNREGISTER_OPTION + Constants.SILENT_OPTION;
                LaunchApplication(strRegAsmFileName, command);
                System.IO.File.Delete(strTlbFileName);

                string strTmpFolder = Environment.GetEnvironmentVariable(Constants.TEMP_FOLDER);
                // gacutil is expected in a Gacutil folder under the TEMP directory; the path is
                // quoted in case it has spaces.
                String strGacUtilFile = "\"" + strTmpFolder + Constants.GACUTIL_EXE + "\"";
                // gacutil /u takes an assembly name, not a path, so the bare DTM and StartAlwView
                // names from the XML are passed.
                command = Constants.UNINSTALL_OPTION + strDriverDTM + Constants.SILENT_OPTION;
                LaunchApplication(strGacUtilFile, command);
                command = Constants.UNINSTALL_OPTION + strDriverStartAlwView + Constants.SILENT_OPTION;
                LaunchApplication(strGacUtilFile, command);

                // Directory.Delete throws when the folder is absent, which ends this method before
                // the DLL deletions below.
                Directory.Delete(this.strWindowsFolder + Constants.ASSEMBLY_GAC + strDriverDTM, true);
                Directory.Delete(this.strWindowsFolder + Constants.ASSEMBLY_GAC + strDriverStartAlwView, true);

                strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverStartAlwView + Constants.DLL_EXTENSION;
                System.IO.File.Delete(strFileName);
                strFileName = strDriverFolder + Constants.DRIVER + strDTMFolder + strDriverDTM + Constants.DLL_EXTENSION;
                System.IO.File.Delete(strFileName);
            }
            catch (Exception err)
            {
                this.LogMessageToFile("UnRegisterDriverdlls() : Exception found " + err.Message);
            }
        }

        #region Directory Paths

        //Get the debug folder
        private string GetDebugFolder()
        {
            // Appends "\Debug\" to the Windows folder, giving for example "C:\Windows\Debug\" with
            // the trailing separator included.
            string strDebugFolder = this.strWindowsFolder + Constants.FOLDER_SEPARATOR + Constants.DEBUG_FOLDER + Constants.FOLDER_SEPARATOR;
            return strDebugFolder;
        }

        //Formation the library folder witt path
        private string GetLibraryFolder()
        {
            // Has no trailing separator, unlike the debug and driver folders.
            string strLibraryFolder = this.strProgramFilesFolder + Constants.INSTALLEDLOC + Constants.LIBRARY_FOLDER;
            return strLibraryFolder;
        }

        //Formation of the Ini File name with path
        private string GetIniFileNameWithPath()
        {
            string strIniFileName = this.strProgramFilesFolder + Constants.INSTALLEDLOC + Constants.DTM_INFO_INI_FILE;
            return strIniFileName;
        }

        //Get the windows folder
        private string GetWindowsFolder()
        {
            return Environment.GetEnvironmentVariable(Constants.WINDOWS_FOLDER);
        }

        //Get the programfiles folder
        private string GetProgramFilesFolder()
        {
            return Environment.GetEnvironmentVariable(Constants.PROGRAM_FILES);
        }

        /// <summary>
        /// Rebuilds the current directory segment by segment up to, not including, the first
        /// segment named exactly "Library", with a trailing separator. Example:
        /// "C:\Tools\Library\Bin" gives "C:\Tools\"; a path with no such segment comes back whole
        /// with a separator added, so "C:\Tools\Bin" gives "C:\Tools\Bin\".
        /// </summary>
        private string GetDriverFolder()
        {
            string strCurrentPath = System.Environment.CurrentDirectory.ToString();

            string[] entries = strCurrentPath.Split(Constants.SPLIT_CHARACTER);
            string strPath = "";
            foreach (string strName in entries)
            {
                if (strName.Equals(Constants.LIBRARY_FOLDER_NAME))
                    break;
                strPath = strPath + strName + Constants.FOLDER_SEPARATOR;
            }
            return strPath;
        }
        #endregion

        #endregion
        #endregion

    }

    #region INIFile
    /// <summary>
    /// Holds an INI file as an ordered list of sections, each with an ordered list of keys;
    /// Contents converts between that list and text, and the load and save overloads move the text
    /// through File.
    /// </summary>
    public sealed class INIFile
    {

        public System.IO.FileInfo File;
        public string SectionOpenChar = "[";
        public string SectionCloseChar = "]";
        public char NameValueDelimChar = '=';
        public char CommentChar = ';';

        public System.Collections.Generic.List<Section> Sections = new System.Collections.Generic.List<Section>();

        public INIFile()
        {
        }

        public INIFile(System.IO.FileInfo File)
        {
            this.LoadFile(File);
        }

        public INIFile(string FileName)
        {
            this.LoadFile(FileName);
        }

        public void LoadFile()
        {
            if (File != null)
            {
                this.LoadFile(File);
            }
        }

        /// <summary>
        /// A null or empty name falls back to the stored File; if that is also null, nothing is
        /// loaded.
        /// </summary>
        public void LoadFile(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                this.LoadFile();
                return;
            }
            this.LoadFile(new System.IO.FileInfo(FileName));
        }

        public void LoadFile(System.IO.FileInfo File)
        {
            string strContents = null;
            if (File == null)
            {
                LoadFile();
                return;
            }
            // Kept so the parameterless LoadFile and SaveFile can use it again.
            this.File = File;

            // read the plain text file
            using (System.IO.StreamReader sr = File.OpenText())
            {
                strContents = sr.ReadToEnd();
                sr.Close();
            }
            Contents = strContents;
        }

        public void SaveFile()
        {
            if (File != null)
            {
                SaveFile(File);
            }
        }

        public void SaveFile(string FileName)
        {
            if (string.IsNullOrEmpty(FileName))
            {
                SaveFile();
                return;
            }
            SaveFile(new System.IO.FileInfo(FileName));
        }

        public void SaveFile(System.IO.FileInfo File)
        {
            if (File == null)
            {
                SaveFile();
                return;
            }
            this.File = File;

            // A read-only file would make CreateText fail, so its attributes are reset to Normal
            // first, which also clears hidden and other flags.
            if (File.Exists)
            {
                File.Attributes = System.IO.FileAttributes.Normal;
            }

            // write the plain text file using the UTF8 encoding
            using (System.IO.StreamWriter sw = File.CreateText())
            {
                sw.Write(Contents);
                sw.Flush();
                sw.Close();
            }
        }

        /// <summary>
        /// Removes only the first section whose name matches ignoring case; returns false when none
        /// does.
        /// </summary>
        public bool DeleteSection(string sectionName)
        {
            Section sec = new Section();
            sec = GetSection(sectionName);
            if (sec == null)
                return false;

            Sections.Remove(sec);
            return true;
        }

        public string Contents
        {
            // Writes each section as a "[Name]" line, with no header if Name is null, then one
            // "name=value" line per key and a blank line; a null value yields "name=". Example:
            // section "A" with key "v" set to "1" gives "[A]", "v=1" and an empty line, each ended
            // with Environment.NewLine.
            get
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (Section sect in Sections)
                {
                    if (sect.Name != null)
                    {
                        sb.AppendLine(SectionOpenChar + sect.Name + SectionCloseChar);
                    }
                    foreach (Key name in sect.Keys)
                    {
                        sb.AppendLine(name.Name + NameValueDelimChar + name.Value);
                    }
                    sb.AppendLine();
                }
                return sb.ToString();
            }
            set
            {
                // Every assignment discards the previous sections; null or empty text leaves the
                // list empty.
                this.Sections.Clear();
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                using (System.IO.StringReader reader = new System.IO.StringReader(value))
                {
                    // The value is non-empty here, so this first ReadLine cannot return null.
                    string currentLine = reader.ReadLine().Trim();
                    string workingLine = currentLine.Trim();
                    Section currentSection = null;
                    do
                    {
                        //Read currentline
                        workingLine = currentLine.Trim();
                        if (workingLine.Length > 0)
                        {
                            switch (workingLine.Substring(0, 1))
                            {
                                // we found the section name
                                case "[":
                                    // "[Main]" gives the name "Main", and text after the first "]"
                                    // is dropped; a header with no closing bracket, "[Main", keeps
                                    // the rest of the line, also "Main".
                                    if (workingLine.Contains(SectionCloseChar))
                                    {
                                        currentSection = new Section(workingLine.Substring(1, workingLine.IndexOf(SectionCloseChar) - 1));
                                    }
                                    else
                                    {
                                        currentSection = new Section(workingLine.Substring(1, workingLine.Length - 1));
                                    }
                                    Sections.Add(currentSection);
                                    break;
                                default:
                                    // this is a name value pair line
                                    string name = null;
                                    string value2 = null;
                                    // Splits at the first '=', so "a=b=c" gives name "a" and value
                                    // "b=c"; spaces around the '=' stay in both parts. A line with
                                    // no '=' becomes a key with a null value.
                                    if (workingLine.Contains(NameValueDelimChar.ToString()))
                                    {
                                        // name is everything up to the delimchar (not inclusive)
                                        name = workingLine.Substring(0, workingLine.IndexOf(NameValueDelimChar));
                                        // value is everything after the delimchar (not inclusive)
                                        value2 = workingLine.Substring(name.Length + 1);
                                    }
                                    else
                                    {
                                        name = workingLine;
                                        value2 = null;
                                    }
                                    // Keys found before any header go into one unnamed section
                                    // created on demand, which Contents writes back without a
                                    // header.
                                    if (currentSection == null)
                                    {
                                        // reset it to the default section and add it to the sections list
                                        currentSection = new Section(null);
                                        Sections.Add(currentSection);
                                    }
                                    // add the name value pairing to the list of keys.
                                    currentSection.Keys.Add(new Key(name, value2));
                                    break;
                            }
                        }
                        //store the next line
                        currentLine = reader.ReadLine();
                    }
                    //Continue doing it until we need to
                    while (currentLine != null);
                    reader.Close();
                }

            }
        }

        public void AddSection(Section SectionName)
        {
            Sections.Add(SectionName);
        }

        public void Addkey(string KeyName, string SectionName, string KeyValue)
        {
            Section SectName = new Section(SectionName);
            SectName = GetSection(SectionName);
            Key key = new Key(KeyName, KeyValue);
            SectName.Add(key);
        }

        /// <summary>
        /// Returns the first section whose name matches ignoring case, or null when none does.
        /// </summary>
        public Section GetSection(string SectionName)
        {
            System.Collections.IEnumerator ie = this.Sections.GetEnumerator();
            while (ie.MoveNext())
            {
                Section sect = (Section)ie.Current;
                if (sect.Name.ToLower() == SectionName.ToLower())
                {
                    return (Section)ie.Current;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The section's keys live in Keys, which is the list Contents reads and writes.
    /// </summary>
    public sealed class Section : System.Collections.ArrayList
    {
        public string Name;
        public System.Collections.Generic.List<Key> Keys = new System.Collections.Generic.List<Key>();

        public Section()
        {
        }

        public Section(string SectionName)
        {
            Name = SectionName;
        }
    }

    public sealed class Key
    {
        public string Name;
        public string Value;
        public Key(string KeyName, string value)
        {
            Name = KeyName;
            Value = value;
        }
        public Key()
        {
        }
    }
    #endregion
}
