using System;
using System.Globalization;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DRAVEVIO.DTM500.Debugger;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Represent the DTGLabel User Control.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(resfinder), "DRAVEVIO.DTM500.Library.DTGLabel.bmp")]
    public sealed class DTGLabel : System.Windows.Forms.Label, IRegUnregister
    {
        DTGLabelView objClass;

        private string strLabelTextID;
        private string strToolTipTextID;
        private string strObjectNameLabel;
        private string strToolTipText;
        private ToolTip toolTip;
        private System.ComponentModel.IContainer components;
        internal IResource objParent;
        internal int intPrecision;

        internal DTGDebuggerHelper objDebugger = DTGDebuggerHelper.GetInstance;
        #region INITIALIZATION
        /// <summary>
        /// Constructor
        /// </summary>
        public DTGLabel()
        {
            strToolTipTextID = string.Empty;
            strObjectNameLabel = string.Empty;
            strLabelTextID = string.Empty;
            strToolTipText = string.Empty;

            InitializeComponent();

        }
        #endregion INITIALIZTAION

        #region PROPERTIES

        ///<summary>
        ///The Full Qualified Name of the AppletItem.
        ///</summary>
        public string ObjectNameLabel
        {
            get
            {
                return strObjectNameLabel;
            }
            set
            {
                strObjectNameLabel = value;

                // Write the value to the Text property if in design mode.
                if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                {
                    this.Text = strObjectNameLabel;
                }
            }
        }

        ///<summary>
        ///Caption of the control. Accessibility depends on the label source (ItemLabelName, LabelTextID).
        ///</summary>
        [Browsable(false)]
        public string Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        ///<summary>
        ///Reference-Link onto a ToolTip text in the resources of the given applet.
        ///</summary>	
        public string ToolTipTextID
        {
            get
            {
                return strToolTipTextID;
            }
            set
            {
                strToolTipTextID = value;
            }
        }

        ///<summary>
        ///Reference-Link onto a Label text in the resources of the given applet. 
        ///</summary>
        public string LabelTextID
        {
            get
            {
                return strLabelTextID;
            }
            set
            {
                strLabelTextID = value;
            }
        }

        /// <summary>
        /// Property to Set Precision.
        /// </summary>
        [Browsable(true)]
        public int SetPrecision
        {
            get
            {
                return intPrecision;
            }
            set
            {
                intPrecision = value;
            }
        }
        #endregion PROPERTIES

        #region PRIVATE_METHODS

        /// <summary>
        /// Method to write tool tip text.
        /// </summary>
        /// <param name="bFirstRegister">First time registering the control</param>
        private void WriteToolTip(bool bFirstRegister)
        {
            string strTemp = string.Empty;
            // With no ToolTipTextID, or no parent, the stored tooltip text ends up empty and
            // MouseEnter shows nothing.
            if (!string.IsNullOrEmpty(strToolTipTextID))
            {
                // just set the text for the designer
                if (bFirstRegister)
                {
                    // get the text from the parent object
                    if (objParent != null)
                    {
                        strTemp = TextFromResource(strToolTipTextID);
                    }
                }
            }
            strToolTipText = strTemp;
        }

        /// <summary>
        /// Common method to get text from the resource.
        /// </summary>
        /// <param name="ResourceId">Resource ID</param>
        /// <returns>Returns the text for the given resource.</returns>
        private string TextFromResource(string ResourceId)
        {
            return objParent.GetTextFromResource(ResourceId);
        }

        /// <summary>
        /// Method to write Label text.
        /// </summary>
        private void WriteLabel()
        {
            // Starts from the current caption so it is kept when there is no LabelTextID or no
            // parent.
            string strText = Caption;

            // find the text from the resource if possible
            if (!string.IsNullOrEmpty(strLabelTextID))
            {
                if (objParent != null)
                {
                    strText = TextFromResource(strLabelTextID);
                }
            }
            Caption = strText;
        }

        /// <summary>
        /// Creates the components of the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DTGLabel
            // 
            this.MouseEnter += new System.EventHandler(this.DTGLabel_MouseEnter);
            this.ResumeLayout(false);
        }

        /* Refreshes the ToolTip
         */
        private void DTGLabel_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip is set on each hover, so text reloaded by RefreshResourceString appears
            // the next time the pointer enters.
            if (!string.IsNullOrEmpty(strToolTipText))
                toolTip.SetToolTip((Control)sender, strToolTipText);
        }
        #endregion PRIVATE_METHODS

        #region INTERFACE

        /// <summary>
        /// Method to Register control.
        /// </summary>
        /// <param name="clsAppletItemManager">AppletItemManager Reference.</param>
        /// <param name="Parent">Reference to parent.</param>
        GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
        {
            GeneralCodes enmReturn = GeneralCodes.S_OK;
            try
            {
                // check reregister
                if (objClass != null)
                {
                    // A second Register first tears down the previous view, so the manager never
                    // holds two views for this control.
                    UnRegister();
                }

                // The parent must be set before WriteToolTip and WriteLabel run, because both read
                // their text through it.
                objParent = Parent;
                // creating the view for this control
                objClass = new DTGLabelView();
                objClass.SetControlRef = this;

                // With no ObjectNameLabel the view is created but never registered, so no
                // parameter updates arrive and the caption stays as set at design time.
                if (string.IsNullOrEmpty(ObjectNameLabel))
                { return GeneralCodes.S_OK; }

                enmReturn = objClass.RegisterControlItem(clsAppletItemManager);
                // A failed item registration is only traced; the captions below are still written
                // and the code is passed back to the caller.
                if (enmReturn != GeneralCodes.S_OK)
                {
                    objDebugger.DTGTraceMessage(this.Name, Severity.Warning, "Error in registering" + enmReturn.ToString());
                }

                // set the captions of tooltip and label
                WriteToolTip(true);
                WriteLabel();

                return enmReturn;
            }
            catch (Exception ex)
            {
                // catch any inner exceptions and display it
                objDebugger.DTGTraceMessage(this.Name, Severity.Error, ex.Message + "\t" + ex.StackTrace);
                // The inner exception is rethrown when present, else the original exception.
                if (ex.InnerException != null)
                    throw ex.InnerException;
                throw;
            }
        }

        /// <summary>
        /// Method to Refresh resource string.
        /// </summary>
        /// <returns>boolean</returns>
        bool IRegUnregister.RefreshResourceString()
        {
            try
            {
                // culture info isnt available until register is done.
                GeneralCodes enmResult = objClass.objAppletItemManager.GetUIntValue(objClass.intPrivCountryCodeHdl, ref objClass.intCountryCode);
                if (enmResult == GeneralCodes.S_OK)
                {
                    // On a bad read the previous culture is kept, so numbers go on being formatted
                    // with the last known locale.
                    objClass.objCurrentCultureInfo = new CultureInfo(objClass.intCountryCode);
                }

                WriteLabel();
                WriteToolTip(true);
                return true;
            }
            catch (System.NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Warning,
                   "Error Occured in refreshing: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Control's Data changed interface of IRegUnregister
        /// </summary>
        /// <returns>DataState</returns>
        DataState IRegUnregister.ControlDataChanged()
        {
            // Never reports a change, because a label has no editable value of its own.
            return DataState.VALID_DATA_NOT_MODIFIED;
        }

        /// <summary>
        /// Interface of IRegUnregister
        /// </summary>
        /// <returns>GeneralCodes</returns>
        GeneralCodes IRegUnregister.UnRegister()
        {
            // With no ObjectNameLabel nothing was registered with the manager, so Good is returned
            // without teardown.
            if (string.IsNullOrEmpty(ObjectNameLabel))
            { return GeneralCodes.S_OK; }
            return UnRegister();
        }

        /// <summary>
        /// Interface of IRegUnregister
        /// </summary>
        /// <returns>Boolean</returns>
        bool IRegUnregister.CommitParameterChange()
        {
            // A label never edits its parameter, so commit and discard have nothing to do.
            return true;
        }

        /// <summary>
        /// Interface of IRegUnregister
        /// </summary>
        /// <returns>Boolean</returns>
        bool IRegUnregister.DiscardParameterChange()
        {
            return true;
        }
        #endregion INTERFACE

        #region UNREGISTER_DISPOSE
        ///<summary>
        ///Unregisters a control.
        ///</summary> 
        private GeneralCodes UnRegister()
        {
            try
            {
                // Returned when there is no view to unregister, e.g. UnRegister called twice.
                GeneralCodes enmReturn = GeneralCodes.E_FAIL;

                if (objClass != null)
                {
                    enmReturn = objClass.UnRegisterControlItem();
                    // Dropping the view lets a later Register build a fresh one.
                    objClass = null;
                }
                return enmReturn;
            }
            catch (NullReferenceException ex)
            {
                objDebugger.DTGTraceMessage(this.Name, Severity.Critical, ex.Message + "\t" + ex.StackTrace);
                return GeneralCodes.E_FAIL;
            }
        }
        #endregion UNREGISTER_DISPOSE
    }
}

#region DYNAMIC_BITMAP
#if REPEATED_CLASS // built from src/resfinder.cs
/// <summary>
/// Empty type that only serves as an anchor for the ToolboxBitmap resource lookup.
/// </summary>
internal class resfinder { }
#endif
#endregion DYNAMIC_BITMAP
