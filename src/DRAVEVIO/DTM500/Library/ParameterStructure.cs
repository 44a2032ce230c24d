/*
 * Parameter and FDTParameter each describe one parameter entry, keyed by an identifier and an FDT
 * parameter ID, with a locked flag and an index. Parameter adds a name, a section, and read and
 * write texts. FDTParameter adds a data type, a value, a size, and mandatory, private and
 * protected flags.
 */
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    [ComVisible(false)]
    public struct Parameter
    {
        public string strIdentifier;
        public string strName;
        public string strSection;
        public string strRead;
        public string strWrite;
        public Fdt098ParameterIDs enmFdt098ParameterIDs;
        public bool blnLocked;
        public int intIndex;

        /// <summary>
        /// The unused argument selects this constructor, and only this constructor sets intIndex to
        /// -1 and the strings to empty; default(Parameter) leaves the strings null and intIndex at
        /// 0.
        /// </summary>
        public Parameter(int iDummy)
        {
            strIdentifier = string.Empty;
            strName = string.Empty;
            strSection = string.Empty;
            strRead = string.Empty;
            strWrite = string.Empty;
            enmFdt098ParameterIDs = Fdt098ParameterIDs.None;
            blnLocked = false;
            intIndex = -1;
        }

    }

    [ComVisible(false)]
    public struct FDTParameter
    {
        public string strIdentifier;
        public string strDataType;
        public Fdt098ParameterIDs enmFdt098ParameterIDs;
        public bool blnLocked;
        public string strValue;
        public int intIndex;
        public int intSize;
        public bool blnMandatory;
        public bool blnPrivate;
        public bool blnProtected;

        /// <summary>
        /// Here both intIndex and intSize start at -1, whereas a default instance has 0 for both.
        /// </summary>
        public FDTParameter(int iDummy)
        {
            strIdentifier = string.Empty;
            strDataType = string.Empty;
            enmFdt098ParameterIDs = Fdt098ParameterIDs.None;
            blnLocked = false;
            strValue = string.Empty;
            intIndex = -1;
            intSize = -1;
            blnMandatory = false;
            blnPrivate = false;
            blnProtected = false;
        }
    }
}
