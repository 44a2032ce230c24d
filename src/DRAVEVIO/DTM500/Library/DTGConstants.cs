/*
 * Holds string keys for the status bar, grouped by the area they serve: data source and lock
 * state, connection state with matching tooltip keys, data-set modification, direct-on-device
 * changes, diagnosis levels, sequence progress and user level. The RES_ entries are compile-time
 * constants. The other entries are static fields, so their values are read at run time.
 * DTGStatusBarView builds a user-role key by appending the numeric user level to strUserLevel, so
 * level 3 gives "DTGStatusBar_User_3".
 */
#region using directives
using System;
#endregion

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Constants used by the status bar
    /// </summary>
    internal static class DTGConstants
    {
        #region Resource String
        /// <summary>
        /// Tooltip keys for the insecure, invalid and modified indications, named with a DTM_
        /// prefix unlike the keys below.
        /// </summary>
        internal const string RES_TOOLTIP_INSECURE = "DTM_Tooltip_Insecure";
        internal const string RES_TOOLTIP_INVALID = "DTM_Tooltip_Invalid";
        internal const string RES_TOOLTIP_MODIFIED = "DTM_Tooltip_Modified";
        internal const string RES_USER_ROLE = "USER_ROLE";
        /// <summary>
        /// Label keys for the data source, paired with a locked variant for both the data set and
        /// the device sources.
        /// </summary>
        internal const string RES_DATA_SOURCE_DATASET = "DATA_SOURCE_DATASET";
        internal const string RES_DATASET_LOCKED = "DATASET_LOCKED";
        internal const string RES_DATA_SOURCE_DEVICE = "DATA_SOURCE_DEVICE";
        internal const string RES_DEVICE_LOCKED = "DEVICE_LOCKED";
        /// <summary>
        /// TLP_ counterparts of the four data-source keys above, one for each label key in the same
        /// order.
        /// </summary>
        internal const string RES_TLP_DATA_SOURCE_DATASET="TLP_DATA_SOURCE_DATASET";
        internal const string RES_TLP_DATASET_LOCKED = "TLP_DATASET_LOCKED";
        internal const string RES_TLP_DATA_SOURCE_DEVICE="TLP_DATA_SOURCE_DEVICE";
        internal const string RES_TLP_DEVICE_LOCKED = "TLP_DEVICE_LOCKED";
        /// <summary>
        /// Despite the RES_ name, the value carries the TLP_ prefix used by the tooltip-style keys
        /// above.
        /// </summary>
        internal const string RES_PROGRESSBAR = "TLP_PROGRESSBAR";
        #endregion
        //Strings for the communication execution display
        public static string strComunicationInProgress = "DTGStatusBar_6";

        //Strings for connection status
        public static string strConnectionState_StandBy = "STATUSBAR_STANDBY";
        /// <summary>
        /// One key per connection state, including a separate key for a disconnection that has a
        /// recorded cause.
        /// </summary>
        public static string strConnectionState_Disconnected = "STATUSBAR_DISCONNECTED";
        public static string strConnectionState_Connected = "STATUSBAR_CONNECTED";
        public static string strConnectionState_Connecting = "STATUSBAR_CONNECTING";
        public static string strConnectionState_Disconnecting = "STATUSBAR_DISCONNECTING";
        public static string strConnectionState_DisconnDistrb = "STATUSBAR_DISCONN_DISTURB";

        /// <summary>
        /// Tooltip keys that pair one-to-one with the connection-state keys above, differing only
        /// in the TOOLTIP_ prefix.
        /// </summary>
        public static string strConnectionState_StandBy_Tooltip = "TOOLTIP_STANDBY";
        public static string strConnectionState_Disconnected_Tooltip = "TOOLTIP_DISCONNECTED";
        public static string strConnectionState_Connected_Tooltip = "TOOLTIP_CONNECTED";
        public static string strConnectionState_Connecting_Tooltip = "TOOLTIP_CONNECTING";
        public static string strConnectionState_Disconnecting_Tooltip = "TOOLTIP_DISCONNECTING";
        public static string strConnectionState_DisconnDistrb_Tooltip = "TOOLTIP_DISCONN_DISTURB";
        
        //Strings for Instance Data Set
        public static string strInstDataSet_ValidModified = "DATA_MODIFIED";
        /// <summary>
        /// Uses the numbered DTGStatusBar_ key style, unlike the valid-modified key above.
        /// </summary>
        public static string strInstDataSet_InValidModified = "DTGStatusBar_12";

        //DirectOnDevice process status
        public static string strChgDirctOnDev = "DTGStatusBar_13";
        /// <summary>
        /// Key for the direct-mode indication that goes with the direct-on-device change key above.
        /// </summary>
        public static string strDirctMode_DM = "DTGStatusBar_14";

        //Strings for Device Diagnosis Status
        public static string strDDS_Fail = "DIAGNOSIS_FAILURE";  
        /// <summary>
        /// One key per diagnosis level, plus active and passive keys for whether diagnosis output
        /// is being shown.
        /// </summary>
        public static string strDDS_FunctionalCheck = "DIAGNOSIS_CHECK_FUNCTION";
        public static string strDDS_OffSepc = "DIAGNOSIS_OUT_OF_SPECIFICATION";
        public static string strDDS_MaintReqd = "DIAGNOSIS_MAINTENANCE_REQUIRED";
        public static string strDDS_OutputSglValid = "DIAGNOSIS_ACTIVE";
        public static string strDDS_DgnDeActvd = "DIAGNOSIS_PASSIVE";

        //Strings for Sequence on Progress
        public static string strProgressBar = "DTGStatusBar_21";

        //Strings for User Level
        public static string strUserLevel = "DTGStatusBar_User_";
    }
}
