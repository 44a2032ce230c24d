/*
 * Holds one FDT name and value pair as two mutable strings exposed as IFdtParameter's mName and
 * mValue. The parameterless constructor starts both as empty strings; the other constructor stores
 * whatever it is given, null included.
 */
namespace DRAVEVIO.DTM500.Library
{
    public sealed class FdtParameter : IFdtParameter
    {
        private string strFdtName = string.Empty;
        private string strFdtValue = string.Empty;

        public FdtParameter(string sFDTName,string sFDTValue)
        {
            strFdtName = sFDTName;
            strFdtValue = sFDTValue;
        }
        public FdtParameter()
        {
            strFdtName = string.Empty;
            strFdtValue = string.Empty;
        }
        #region IFdtParameter Members

        public string mName
        {
            get
            {
                return strFdtName;
            }

            set
            {
                strFdtName = value;
            }
        }

        public string mValue
        {
            get
            {
                return strFdtValue;
            }

            set
            {
                strFdtValue = value;
            }
        }

        #endregion
    }
}
