/*
 * Describes one data object: its identifier, data type and length, display format, access flags,
 * limits, defaults, conversion values and related object names. Limits and defaults are stored
 * side by side in integer and floating-point forms, and defaults also have string, boolean,
 * byte-list and HART date forms. The constructor fills every field, so no string or array is ever
 * null on a new instance.
 */
namespace DRAVEVIO.DTM500.Library
{
    public class ObjectNode
    {
        public string strIdentifier;
        public DataTypeId enmDataTypeId;
        public int intDataLength;
        public FormatId enmFormatId;
        public string strFormatData;
        public Flags enmFlags;
        public bool blnOrder;
        public Limit enmLimit;
        public double dblMinLimit;
        public double dblMaxLimit;
        public double dblLimitIncrement;                      
        public int intMinLimit;
        public int intMaxLimit;
        public int intLimitIncrement;
        public int[] intArrLimitSet;            
        public double[] dblArrLimitSet;         
        public int[] intArrOrderSet;            
        public int intDefault;
        public string strDefault;
        public double dblDefault;
        public byte[] bytArrDefaultByteList;
        public bool blnDefault;
        public byte[] bytArrDefaultHartDate;
        public double dblConvertOffset;
        public double dblConvertFactor;
        public string strHelpIndex;
        public string[] strArrReRead;
        public string strUnitObject;
        public string strLabel;
        public string[] strArrProtectItems;
   
        /// <summary>
        /// Sets numeric fields to zero, enum fields to their None members, booleans to false,
        /// strings to empty and arrays to zero length. The one exception is the HART date default,
        /// which gets three elements.
        /// </summary>
        public ObjectNode()
        {
            strIdentifier = string.Empty;
            enmDataTypeId = DataTypeId.DataTypeId_None;
            intDataLength = 0;
            enmFormatId = FormatId.FormatId_None;
            strFormatData = string.Empty;
            enmFlags = Flags.Flags_None;
            blnOrder = false;
            enmLimit = Limit.Limit_None;
            dblMinLimit = 0.0;
            dblMaxLimit = 0.0;
            dblLimitIncrement = 0.0;
            intMinLimit = 0;
            intMaxLimit = 0;
            intLimitIncrement = 0;
            intArrLimitSet = new int[0];            
            dblArrLimitSet = new double[0];         
            intArrOrderSet = new int[0];            
            intDefault = 0;              
            strDefault = string.Empty;              
            dblDefault = 0.0;
            bytArrDefaultByteList = new byte[0];
            blnDefault = false;
            // Three elements rather than zero, which the runtime fills with zeros.
            bytArrDefaultHartDate = new byte[3];
            dblConvertOffset = 0.0;
            // The factor starts at 0.0, like every other number set here.
            dblConvertFactor = 0.0;
            strHelpIndex = string.Empty;
            strArrReRead = new string[0];
            strUnitObject = string.Empty;
            strLabel = string.Empty;
            strArrProtectItems = new string[0];
         }
    }
}
