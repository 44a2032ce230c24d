/*
 * Holds the shared keys and codes the rest of the assembly looks up by value: menu entry names,
 * SVD variable names, sequence and resource keys, HART response and communication status codes,
 * and a few small enums. Every member is static or a constant, so the class keeps no per-instance
 * state. START_DATE is the only member that is a field rather than a compile-time constant,
 * because a DateTime cannot be declared const. Several groups are meant to line up by their string
 * values, so a value changed in one place must be matched in the others.
 */
using System;

namespace CYSAVIK
{
	public static class Constants
	{
		public const string ResourceNameSpace = "DRAVEVIO DTM NHU200-WL HART";
		/// <summary>
		/// Static field rather than const because DateTime has no compile-time constant form.
		/// </summary>
		public static DateTime START_DATE = new DateTime(2000, 1, 1);
		/// <summary>
		/// 60 * 60 * 24 folds to 86400 at compile time.
		/// </summary>
		public const int SECS_IN_1_DAY = 60 * 60 * 24;

		/// <summary>
		/// Ends with the same text as MENU_CONNECT's value, "Connect", after a
		/// "&amp;&amp;Menu_State&amp;&amp;" prefix.
		/// </summary>
		public const string PRIVATE_MENUSTATE_CONNECT = "&&Menu_State&&Connect";

		public const string MENU_CONNECT = "Connect";
		public const string MENU_DISCONNECT = "Disconnect";
		public const string MENU_MAIN_OPERATION = "MainOperation";
		public const string MENU_PARAMETERIZE = "Parameterize";
		public const string MENU_BURSTMESSAGE1 = "BurstMessage1";
		public const string MENU_BURSTMESSAGE2 = "BurstMessage2";
		public const string MENU_BURSTMESSAGE3 = "BurstMessage3";
		public const string MENU_BURSTMESSAGE4 = "BurstMessage4";
		public const string MENU_DNETWORK = "DIAGNOSIS";
		public const string MENU_IDENTIFICATION = "Identification";
		public const string MENU_ABOUT = "About";
		public const string MENU_PRINT = "Print";
		public const string MENU_LOADFROMDEVICE = "LoadFromDevice";
		public const string MENU_SAVETODEVICE = "SaveToDevice";
		public const string MENU_LOADFROMDATABASE = "LoadFromDataBase";
		public const string MENU_SAVETODATABASE = "SaveToDataBase";
		public const string MENU_EASY_SETUP = "EasySetUp";
		public const string MENU_EXTRAS = "Resets";

		public const string NETWORK_ID = "Network_Id";

		// SD VALRIABLES
		public const string SVD_DEVICE_ID_DISPLAY = "DEVICE_ID_DISPLAY";
		public const string SVD_SUB_DEVICE_INDEX_OBJ = "SUB_DEVICE_INDEX_OBJ";
		/// <summary>
		/// From here on, the digit in each constant's name is one higher than the digit in its
		/// string value, for example OBJ2 holds "SUB_DEVICE_INDEX_OBJ1", so code that matches on
		/// the string must use the value as written.
		/// </summary>
		public const string SVD_SUB_DEVICE_INDEX_OBJ2 = "SUB_DEVICE_INDEX_OBJ1";
		public const string SVD_SUB_DEVICE_INDEX_OBJ3 = "SUB_DEVICE_INDEX_OBJ2";
		public const string SVD_SUB_DEVICE_INDEX_OBJ4 = "SUB_DEVICE_INDEX_OBJ3";
		public const string SVD_MFRID = "mfrId";
		public const string SVD_MFRDEVICEID = "mfrDeviceID";
		public const string SVD_MFR_DEVICETYPE = "mfrDeviceType";
		public const string SVD_DEVICEIDNUMBER = "deviceIdNumber";
		public const string SVD_TRANSSPEC_REV = "transSpecRev";
		public const string SVD_UNIVCMD_REV = "univCmdRev";
		public const string SVD_DEVICEINSTALL_DATE = "deviceInstallDate";
		public const string SVD_TAG = "tag";
		public const string SVD_LONGTAG = "Longtag";
		public const string SVD_FINAL_ASSEMBLY_NUMBER = "FINAL_ASSEMBLY_NUMBER";
		public const string SVD_DESCRIPTOR = "DESCRIPTOR";
		public const string SVD_DEVICEMESSAGE = "deviceMessage";
		public const string SVD_SD_MANUFACTURE_ID = "sd_manufacture_id";
		public const string SVD_SD_EXPANDED_DEV_TYPE = "sd_expanded_dev_type";
		public const string SVD_SD_DEV_ID = "sd_dev_id";
		public const string SVD_SD_UNI_CMD_REV = "sd_uni_cmd_rev";
		public const string SVD_SD_LONG_TAG = "sd_long_tag";

		public const string DTM_ONLINE = "DTM_ONLINE";
		public const string DTM_OFFLINE = "DTM_OFFLINE";

		public const int INTSEQUPDATEINTERVEL = 0;

		public const string SEQUENCE_FULLUPLOAD = "Upload";
		/// <summary>
		/// These four values are the burst message menu values above with "Download_" put in front,
		/// one per burst message.
		/// </summary>
		public const string SEQUENCE_BURSTMESSAGE1 = "Download_BurstMessage1";
		public const string SEQUENCE_BURSTMESSAGE2 = "Download_BurstMessage2";
		public const string SEQUENCE_BURSTMESSAGE3 = "Download_BurstMessage3";
		public const string SEQUENCE_BURSTMESSAGE4 = "Download_BurstMessage4";
		public const string SEQUENCE_DOWNLOAD_RESETCOUNTER = "Download_Resetcounter";
		public const string SEQUENCE_PARAM_UPLOAD = "Parameterize_Upload";
		public const string SEQUENCE_PARAM_DOWNLOAD = "Parameterize_DownLoad";
		public const string SEQUENCE_DIAGNOSIS_READ = "DiagnosisRead";
		public const string SEQUENCE_SIMULATION = "Simulation";
		public const string SEQUENCE_EASYSETUP_UPLOAD = "EasySetup_UPLOAD";
		// Indicates that it's a common SVD group.
		public const int SVDGROUP_COMMON = 99;
		// Sign that we are using the english language.
		public const int CULTURE_ENGLISH = 1033;

		public const string RES_CABLIBRATION = "CALIBRATION";
		public const string PARAMETERIZE = "PARAMETERIZE";
		public const string SEPERATOR = "SEPERATOR";
		public const string OVERVIEW = "Overview";
		public const string NETWORK = "NETWORK";
		public const string WIRECONNECTION = "WIRECONNECTION";
		public const string WIRELESSCONNECTION = "WIRELESSCONNECTION";
		public const string RES_PARM_NETWORK = "PARM_NETWORK";
		public const string RES_BURSTMESSAGE1 = "BURSTMESSAGE1";
		public const string RES_BURSTMESSAGE2 = "BURSTMESSAGE2";
		public const string RES_BURSTMESSAGE3 = "BURSTMESSAGE3";
		public const string RES_BURSTMESSAGE4 = "BURSTMESSAGE4";
		public const string RES_COMMUNICATION = "COMMUNICATION";
		public const string RES_PARM_OVERVIEW = "OVERVIEW";

		public const int ONEPRECESION = 1;
		public const int TWOPRECESION = 2;

		/// <summary>
		/// With no explicit values, DDMMYYYY is 0, MMDDYYYY is 1 and YYYYMMDD is 2, each naming the
		/// order of day, month and year.
		/// </summary>
		public enum DateFormat {DDMMYYYY, MMDDYYYY, YYYYMMDD};

		// Hart Response codes.
		internal const int RESPONSE_OK = 0;
		/// <summary>
		/// These are internal, so only this assembly can compare against them; the numbering leaves
		/// gaps, for example nothing is defined for 10, 14 or 15.
		/// </summary>
		internal const int RESPONSE_ERR_RESERVED = 1;
		internal const int RESPONSE_INVALIDSELECTION = 2;
		internal const int RESPONSE_PASSEDPARAMETERHIGH = 3;
		internal const int RESPONSE_PASSEDPARAMETERLOW = 4;
		internal const int RESPONSE_TOOFEWDATA = 5;
		internal const int RESPONSE_SENSORCOMMERR = 6;
		internal const int RESPONSE_WRITEPROTECT = 7;
		internal const int RESPONSE_TRANSMITTEDVALUEROUNDED = 8;
		internal const int RESPONSE_LRVHIGH = 9;
		internal const int RESPONSE_URHIGH = 11;
		internal const int RESPONSE_URVLOW = 12;
		internal const int RESPONSE_SPANSMALL = 13;
		internal const int RESPONSE_ACCESSRESTRICTED = 16;
		internal const int RESPONSE_DEVICEBUSY = 32;
		internal const int RESPONSE_CODE33 = 33;
		internal const int RESPONSE_CODE34 = 34;
		internal const int RESPONSE_CODE35 = 35;
		internal const int RESPONSE_CODE36 = 36;
		internal const int RESPONSE_65 = 65;

		// HART Communication Status Codes.
		internal const int RESPONSE_NULL = 0;
		internal const int RESPONSE_UNDEFINED = 1;
		/// <summary>
		/// Each value from 1 to 64 is a single distinct bit, so several can be tested within one
		/// status; a status of 24 tests true for both CHECKSUMERROR (8) and FRAMINGERROR (16).
		/// </summary>
		internal const int RESPONSE_RXBUFFEROVERFLOW = 2;
		internal const int RESPONSE_RESERVED = 4;
		internal const int RESPONSE_CHECKSUMERROR = 8;
		internal const int RESPONSE_FRAMINGERROR = 16;
		internal const int RESPONSE_OVERRUNERROR = 32;
		internal const int RESPONSE_PARITYERROR = 64;

		/// <summary>
		/// Each string value is the same as its constant's name.
		/// </summary>
		internal const string WHART_CMD_768 = "WHART_CMD_768";
		internal const string WHART_CMD_771_772="WHART_CMD_771_772";
		internal const string WHART_CMD_771_772_Download = "WHART_CMD_771_772_Download";
		internal const string WHART_CMD_773_774 = "WHART_CMD_773_774";
		internal const string WHART_CMD_773_774_ForDownload = "WHART_CMD_773_774_ForDownload";
		internal const string WHART_CMD_769 = "WHART_CMD_769";

		/// <summary>
		/// The values are single bits, so a state that is both visible and active is 0x01 | 0x02 =
		/// 3, and each flag is tested with a bitwise AND.
		/// </summary>
		internal enum MENUSTATUSMASKS
		{
			IsVisible = 0x01,
			IsActive = 0x02,
			IsChecked = 0x04,
		}

		/// <summary>
		/// Values are assigned implicitly from None = 0 up to FF = 5, so inserting a member shifts
		/// every member after it.
		/// </summary>
		public enum OptionBoard
		{
			None,
			DigitalIO,
			CurrentOutput,
			ProfibusDP,
			ProfibusPA, FF		
		}
	}
}
