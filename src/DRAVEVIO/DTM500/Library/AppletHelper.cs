/*
 * Gathers the constants shared across this library: separators and prefixes for database and
 * active-form strings, HART date index positions, read/write markers, applet-item state bits,
 * control-word masks and grouped error codes. It also holds one static debugger helper reference,
 * fetched once during type initialization. Nothing here keeps mutable state of its own, and
 * callers reach every member through the type name.
 */
using System;
using System.Resources;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Holds the constants shared by the applet and the debugger helper instance.
    /// </summary>
    internal class AppletHelper
    {
        /// <summary>
        /// ACTIVEFORMSNUMBERPREFIX and NULLCHARSTRING are both a single null character, and the
        /// number postfix/name prefix is a tab like DATABASESEPERATOR. FOURNULLCHARSTRING holds a
        /// literal backslash followed by four zero digits, not null characters, because "\\"
        /// escapes the backslash.
        /// </summary>
        internal const string DATABASESEPERATOR			= "\t",
                              DATABASEVALID				= "Valid:",
                              DATABASEPROTCNT			= "ProtCnt:",
                              CLOSEFORMMSG	            = "fncCloseForm:",
                              ACTIVEFORMSNUMBERPREFIX   = "\0",
                              ACTIVEFORMSNUMBERPOSTFIXANDNAMEPREFIX = "\t",						
                              ACTIVEFORMSNAMEPOSTFIX    = "\x0008",						
                              NULLCHARSTRING				= "\0",
                              FOURNULLCHARSTRING		= "\\0000";

        /// <summary>
        /// Char twins of the one-character strings above, for APIs such as Split or IndexOf that
        /// take a char; ACTIVEFORMSNAMEPOSTFIXCHAR is the same U+0008 character as
        /// ACTIVEFORMSNAMEPOSTFIX.
        /// </summary>
        internal const char   ACTIVEFORMSNAMEPOSTFIXCHAR = '\x0008',						
                              NULLCHAR					= '\0', 
                              TABCHAR                   = '\t';
                         		
        internal const string READCHARSTRING = "r",						
                              WRITECHARSTRING           = "w";

        /// <summary>
        /// Positions in a three-part date ordered year, month, day: year at 0, month at 1, day at
        /// 2.
        /// </summary>
        internal const int    HARTDATE_DAY_IDX			= 2,
                              HARTDATE_MONTH_IDX        = 1, 
                              HARTDATE_YEAR_IDX         = 0;

        /// <summary>
        /// ENG3MONTH is twelve three-letter names joined by single spaces, so month n (1-based)
        /// starts at offset (n-1)*4; for March, (3-1)*4 = 8.
        /// </summary>
        internal const string FORWARDSLASH				= "/",																
                              SPACE						= " ",							
                              DOUBLEAMPERSAND			= "&&",							
                              ENG3MONTH                 = "Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec";
                         		
        /// <summary>
        /// FLAGS_PRIVATE_APPLET_ITEM is bit 14 alone.
        /// </summary>
        internal const int INVALID_HANDLE				= -1,
                           MAXIMUM_CALL_STACK		= 33,
                           FLAGS_PRIVATE_APPLET_ITEM = 0x4000;

        // Bit States of Applet items
                         
        internal const byte APPLETITEM_STATE_SHADOW_2DEFAULT_OK	= 0x01, 
                            APPLETITEM_STATE_SHADOW_2DEVICE_OK	= 0x02, 
                            APPLETITEM_STATE_SHADOW_BITS = APPLETITEM_STATE_SHADOW_2DEFAULT_OK
                                                            | APPLETITEM_STATE_SHADOW_2DEVICE_OK,

                            APPLETITEM_STATE_VALUE_2DEFAULT_OK = 0x04, 
                            APPLETITEM_STATE_VALUE_2DEVICE_OK	= 0x08,
                            APPLETITEM_STATE_VALUE_2FILE_OK		= 0x10,	
                            APPLETITEM_STATE_VALUE_INVALID			= 0x20,						
                            APPLETITEM_STATE_VALUE_PUT_ENABLED	= 0x40,
                            APPLETITEM_STATE_VALUE_PROTECTED		= 0x80,
                                                    
                            APPLETITEM_STATE_VALUE_OK_BITS = APPLETITEM_STATE_VALUE_2FILE_OK
                                                            | APPLETITEM_STATE_VALUE_2DEVICE_OK
                                                            | APPLETITEM_STATE_VALUE_2DEFAULT_OK;

        internal const string HEXPREFIX = "0x", 
                              BINPREFIX = "0b";
        internal const string SEQ_UPLOAD = "upload", SEQ_DOWNLOAD = "download";

        internal const string STARTALWAVSVIEW = "StartAlwaysView";

        /// <summary>
        /// Filled from DTGDebuggerHelper.GetInstance when AppletHelper's static fields are
        /// initialized, so every caller shares that one reference.
        /// </summary>
        internal static DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

		/// <summary>
		/// The low 24 bits carry the index and the markers sit above them; UL_SQM_SELFNOTIFY equals
		/// SEQUENCE_CONTROL | RECORD_STATE. For 0x02000010, masking with UL_IDX_MASK gives 0x10
		/// (index 16), and bit 25 is set.
		/// </summary>
		internal const int	UL_IDX_MASK				= 0x00FFFFFF,
                            UL_SQM_SEQUENCE_CONTROL = 0x01000000,
                            UL_SQM_RECORD_STATE		= 0x02000000,
                            UL_SQM_SELFNOTIFY		= 0x03000000;

        /// <remarks>
        /// Error Codes are grouped by Pxxx-0603 DD QC Note 1330
        /// </remarks>

        #region  Group0 (Database Error Codes)
        internal const int APP_E_NO_DB_INSTANCE_AVAILABLE = 0x01;
        // Used, if no further databsase instance (== Applet copy) is
        // available.
        #endregion
        #region  Group1 (Access Error Codes)
        internal const int AIT_E_INVALID_BUFF_SIZE = 0x01,
                          AIT_E_INVALID_TYPE     = 0x02,
                          AIT_E_INVALID_DATA     = 0x03,
                          AIT_E_INVALID_DATA_SIZE = 0x03,
                          AIT_E_NO_DATA_AVAILABLE = 0x03,
                          AIT_E_OUT_OF_RANGE      = 0x03,
                          AIT_E_ACCESS_DENIED     = 0x03,
                          AIM_E_ITEM_NOT_EXIST    = 0x03,
                          RCM_NO_CSERVER_AVAILABLE = 0x03,
                          SQM_E_ITEM_NOT_EXIST    = 0x03,
                          SQM_BUSY                = 0x99,
                          SQM_NOT_NEEDED          = 0x99;
        #endregion
        /// <summary>
        /// Bit 15 alone, distinct from FLAGS_PRIVATE_APPLET_ITEM's bit 14, so both flags can be set
        /// together in one value.
        /// </summary>
        internal const int FLAG_EX_REGISTERED_ITEM	= 0x8000;

        /// <summary>
        /// The private constructor blocks instances, leaving only static access to the members.
        /// </summary>
        private AppletHelper()
        {
        }
    }
    #region SQM BIT POSITION  in ulControl (CD_Client_Access)

    // Bit 0..23 : Index to shadow database
    //  Bit 24:   if set : Sequence in background possible
    //  Bit 25:   if set : Record state needed
    #endregion
}
