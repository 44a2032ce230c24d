/*
 * Supplies a modal editor that opens the digital display's property page, plus the flat record of
 * string settings that page builds for each grid column. EditValue takes the display from the
 * editor context and falls back to the static clsPropDigital field. It shows the form through the
 * host's editor service and returns the form's intResult. The form writes the edited settings into
 * the display's shared dataset and property list itself, as DTGDynProperties entries, so the
 * return value does not carry them.
 */
namespace DRAVEVIO.DTM500.Library
{
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

/// <summary>
/// Holds the digital display the next page edits when the editor's context names none. A null
/// value then makes the form constructor throw.
/// </summary>
public static class clsPropDigital
{
    //'Object variables
    public static DTGDynDigital objDTGDynDigital = null;
}

    /// <summary>
    /// Modal type editor: the Modal edit style makes a property grid offer an ellipsis button, and
    /// pressing it calls EditValue.
    /// </summary>
    public class clsPropPagesDigital : System.Drawing.Design.UITypeEditor
    {
        
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        
        /// <summary>
        /// Blocks in ShowDialog until the form closes, then returns whatever intResult holds (it
        /// starts at 1); OK and Cancel both end here, and only OK has rewritten the shared dataset.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The form is built before the service is looked up, so its constructor, which fills
            // the grid from the shared dataset, runs even when no service is found; a null
            // context, or one whose Instance is not a DTGDynDigital, uses the static fallback.
            frmPropPage objProDigital = new frmPropPage(context != null && context.Instance is DTGDynDigital ? (DTGDynDigital)context.Instance : clsPropDigital.objDTGDynDigital );
            // The provider must not be null, since GetService is called on it unguarded.
            IWindowsFormsEditorService objService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without an editor service the dialog is never shown and null is returned in place of
            // the original value.
            if (objService == null)
                return null;
            objService.ShowDialog(objProDigital);
	        return objProDigital.intResult;
        }
    }



    /// <summary>
    /// Holds one grid column's settings as strings. A fresh instance has every field null. The
    /// digital page fills all but ZeroPoint, ZeroValue and DisplayMode, and the bar graph page
    /// fills all but FormatValue and VisibleLimit, so those stay null.
    /// </summary>
    public class DTGDynProperties
    {
        /// <summary>
        /// Each field backs exactly one property below and is read and written only through it.
        /// </summary>
        private string strCaptionID;//Caption
        private string strObjectNameValue;//object Name value
        private string strObjectNameStatus;//Object name Status
        private string strObjectNameUnit;//Object Name unit
        private string strObjectNameMin;//Object Name Min
        private string strObjectNameMax;//Object Name Max
        private string strObjectNameLoLim;//Object Name LoLim
        private string strObjectNameLoLoLim;//ObjectName LoLo
        private string strObjectNameHiLim;//Object Name HiLim
        private string strObjectNameHiHiLim;//Object Name HiHi
        private string strEnableCycleValue;//EnableCycle
        private string strCycleTimeValue;//Cycle Time
        private string strToolTipTextID;//Tooltip
        /// <summary>
        /// ZeroPoint, ZeroValue and DisplayMode are filled from bar graph rows 13, 14 and 15.
        /// </summary>
        private string strZeroPoint;
        private string strZeroValue;
        private string strDisplayMode;
        /// <summary>
        /// FormatValue and VisibleLimit are filled from digital rows 13 and 14.
        /// </summary>
        private string strFormatValue;
        private string strVisibleLimit;
        

        /// <summary>
        /// Parameterless so the page forms can create an empty record and set it property by
        /// property.
        /// </summary>
        public DTGDynProperties()
        {
            
        }

        public string CaptionID
        {
            get
            {
                return strCaptionID;
            }
            set
            {
                // Null is ignored rather than stored, so assigning null keeps the previous value;
                // the page forms call ToString on the cell first, so a null cell throws there and
                // never reaches this check.
                if (null != value)
                {
                    strCaptionID = value;
                }
            }
        }

        public string ObjectNameValue
        {
            get
            {
                return strObjectNameValue;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameValue = value;
                }
            }
        }

        public string ObjectNameStatus
        {
            get
            {
                return strObjectNameStatus;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameStatus = value;
                }
            }
        }

        public string ObjectNameUnit
        {
            get
            {
                return strObjectNameUnit;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameUnit = value;
                }
            }
        }

        public string ObjectNameMin
        {
            get
            {
                return strObjectNameMin;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameMin = value;
                }
            }
        }

        public string ObjectNameMax
        {
            get
            {
                return strObjectNameMax;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameMax = value;
                }
            }
        }

        public string ObjectNameLoLim
        {
            get
            {
                return strObjectNameLoLim;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameLoLim = value;
                }
            }
        }

        public string ObjectNameLoLoLim
        {
            get
            {
                return strObjectNameLoLoLim;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameLoLoLim = value;
                }
            }
        }

        public string ObjectNameHiLim
        {
            get
            {
                return strObjectNameHiLim;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameHiLim = value;
                }
            }
        }

        public string ObjectNameHiHiLim
        {
            get
            {
                return strObjectNameHiHiLim;
            }
            set
            {
                if (null != value)
                {
                    strObjectNameHiHiLim = value;
                }
            }
        }

        public string EnableCycleValue
        {
            get
            {
                return strEnableCycleValue;
            }
            set
            {
                // Same null rule as every setter here: only non-null strings replace the stored
                // value.
                if (null != value)
                {
                    strEnableCycleValue = value;
                }
            }
        }

        public string CycleTimeValue
        {
            get
            {
                return strCycleTimeValue;
            }
            set
            {
                if (null != value)
                {
                    strCycleTimeValue = value;
                }
            }
        }

        public string ToolTipTextID
        {
            get
            {
                return strToolTipTextID;
            }
            set
            {
                if (null != value)
                {
                    strToolTipTextID = value;
                }
            }
        }

        public string ZeroPoint
        {
            get
            {
                return strZeroPoint;
            }
            set
            {
                if (null != value)
                {
                    strZeroPoint = value;
                }
            }
        }

        public string ZeroValue
        {
            get
            {
                return strZeroValue;
            }
            set
            {
                if (null != value)
                {
                    strZeroValue = value;
                }
            }
        }

        public string DisplayMode
        {
            get
            {
                return strDisplayMode;
            }
            set
            {
                if (null != value)
                {
                    strDisplayMode = value;
                }
            }
        }

        public string FormatValue
        {
            get
            {
                return strFormatValue;
            }
            set
            {
                if (null != value)
                {
                    strFormatValue = value;
                }
            }
        }

        public string VisibleLimit
        {
            get
            {
                return strVisibleLimit;
            }
            set
            {
                // Like the other setters, a null VisibleLimit leaves the earlier value in place.
                if (null != value)
                {
                    strVisibleLimit = value;
                }
            }
        }

    }

}
