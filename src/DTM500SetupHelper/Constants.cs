/*
 * Holds the fixed strings and numbers the setup helper joins into paths, command lines, XML
 * element names, log lines and registry keys. Most path pieces begin with a backslash because they
 * are appended straight onto a folder value that has no trailing separator.
 */
using System;

namespace DTM500SetupHelper
{
    sealed class Constants
    {
        // Folder Names
        public const string INSTALLEDLOC = "\\InstallShield Installation Information\\{21DE34A9-454A-4136-8255-9EC1016CB421}";
        public const string LIBRARY_FOLDER = "\\ABBDTMLibrary";
        public const string DTM_INFO_INI_FILE = "\\DTMInfo.ini";
        /// <summary>
        /// Names of environment variables passed to Environment.GetEnvironmentVariable, not folder
        /// paths themselves.
        /// </summary>
        public const string PROGRAM_FILES = "ProgramFiles";
        public const string WINDOWS_FOLDER = "windir";

        public const string XML_FILE_NAME = "DTM500PatchInfo.xml";
        

        // Xml Node Names
        public const string NODE_NAME = "Name";
        public const string NODE_PATCH_FILE = "PatchFile";
        public const string NODE_VERSION = "Version";
        public const string NODE_PATH = "DriverFolder";
        public const string NODE_STARTALWVIEW = "StartAlwViewName";
        public const string NODE_DRIVERDTM = "DTMDriverName";

        public const string FOLDER_SEPARATOR = "\\";
        /// <summary>
        /// Arguments given to each patch installer so it runs silently without prompts.
        /// </summary>
        public const string CMD_LINE_LAUNCH_PATCH = "/s /v/qn";

        public const string INI_KEY_VER_INSTALLED = "VerInstalled";
        public const string INI_KEY_VER_IN_PACKAGE = "VerInPackage";

        // Regsvr file names
        public const string REGASM_EXE = "\\Microsoft.NET\\Framework\\v2.0.50727\\regasm.exe";
        public const string QUOTE = "\"";

        // General
        public const string ASSEMBLY_GAC = "\\assembly\\GAC_MSIL\\";
        public const string GACUTIL_EXE = "\\Gacutil\\gacutil.exe";
        public const string TLB_OPTION = " /tlb:";
        public const string TEMP_FOLDER = "TEMP";
        public const string DRIVER = "Drivers";
        public const string UNINSTALL_OPTION = "/u ";
        public const string TLB_EXTENSION = ".tlb";
        public const string DLL_EXTENSION = ".dll";
        public const string UNREGISTER_OPTION = " /unregister";

        // Installation Source Options
        public const int INPACKAGE = 1;
        public const int INSYSTEM = 2;

        // Log Types
        public const int INFORMATION = 6;
        public const int ERROR = 3;

        /// <summary>
        /// An INI version equal to this marks a component as one not to patch.
        /// </summary>
        public const string HIPHEN = "-";
        /// <summary>
        /// GetDriverFolder splits the current directory on this character and stops at the segment
        /// equal to LIBRARY_FOLDER_NAME.
        /// </summary>
        public const char SPLIT_CHARACTER = '\\';
        public const string LIBRARY_FOLDER_NAME = "Library";

        public const string PATCH_LOG_FILE = "DTM500PatchLog.txt";
        public const string REGUNREG_LOG_FILE = "DTM500RegUnRegLog.txt";
        public const string LOGMSG_FORMAT = "{0:G}: {1} : {2}\r\n";
        public const string DEBUG_FOLDER = "Debug";
        public const string COMPONENT_NAME ="DTGSetupHelper";

        public const string APPEND_OUTPUT = " >> ";
        public const string SILENT_OPTION = " /silent";

        /// <summary>
        /// Only the patch entry whose Name equals this also writes its version under
        /// FEX300_REG_ENTRY in HKLM.
        /// </summary>
        public const string FEX300_SECTION = "ABBDTMFEX300";
        public const string FEX300_REG_ENTRY = "SOFTWARE\\DRAVEVIO\\DRAVEVIO DTM500\\DRAVEVIO DTM FEX300-HART";
        public const string REG_KEYNAME = "Version";
    }
}
