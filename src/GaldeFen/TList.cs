/*
 * Holds one menu entry built from a name and an associated value, and fills in its caption, status
 * text, function name, flags and section from the data dictionary passed in as IDDManager. Both
 * constructors store the name and value first, then call GetData only when the entry is not a
 * separator. GetData overwrites the name with the one the dictionary returns.
 */
using System;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
    class TList
    {
        private object objValue = new object();
        private Flags intFlag = default(Flags);
        private int intHandle = 0;
        private string strName = string.Empty;
        private string strCaption = string.Empty;
        private string strStatustext = string.Empty;
        private string strFunctionName = string.Empty;
        private string strSection = string.Empty;
        private IDDManager objDDM;

        #region Constructor
        internal TList(string key, object value, IDDManager DDM)
        {
            objDDM = DDM;
            strName = key;
            objValue = value;
            // A separator has no dictionary entry, so no lookup happens for it. Otherwise the
            // whole value string, not just "MENUITEM", is passed to GetData as the entry type.
            if (!key.Equals("SEPARATOR"))
                if (value.ToString().Contains("MENUITEM"))
                    this.GetData(value.ToString());
        }

        internal TList(string key, object value, IDDManager DDM, bool bSubMenu)
        {
            objDDM = DDM;
            strName = key;
            objValue = value;
            if (!key.Equals("SEPARATOR"))
                if(bSubMenu)
                {
                    // In the submenu case the entry type is always "MENUITEM", whatever the value
                    // holds.
                    this.GetData("MENUITEM");
                }
        }
        #endregion
        #region Method

        /// <summary>
        /// Resolves the entry handle by type and name, then reads all menu fields through that
        /// handle. The later properties return whatever this lookup produced.
        /// </summary>
        private void GetData(string type)
        {
            objDDM.GetEntryHandleByName(type, strName, out intHandle);
            // A handle of -1 means the lookup failed. Only the lower-case name "calibration" gets
            // a second try with a capital letter.
            if (intHandle == -1)
            {
                if (strName.Equals("calibration"))
                {
                    strName = "Calibration";
                    objDDM.GetEntryHandleByName(type, strName, out intHandle);
                }
            }
            objDDM.GetMenuItemData(intHandle, out strName, out strCaption, out strStatustext, out strFunctionName, out intFlag, out strSection);
        }

        #endregion

        #region Property

        internal object GetObject
        {
            get { return objValue; }
        }

        /// <summary>
        /// Sections are kept as one comma-separated string. An empty section yields an array
        /// holding one empty string, not an empty array.
        /// </summary>
        internal string[] GetSection
        {
            get { return strSection.Split(','); }
        }

        internal string GetName
        {
            get { return strName; }
        }

        internal string FunctionName
        {
            get
            {
                return strFunctionName;
            }
        }

        internal string GetCaptionText
        {
            get { return strCaption; }
        }

        #endregion       
    }
}
