using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// The gauge's item: the bar and the knob show its value on the scale (ScaleValueMin..ScaleValueMax is
    /// 0..1000 of CurrentValue and SliderValue), and a knob drag writes the value the knob stands at. Its name
    /// comes from the host page or, where none set it, from the description's GENERAL entry of this control:
    /// &lt;Gauge ObjectNameValue="..."/&gt;.
    /// </summary>
    public partial class Gauge : IView
    {
        private IAppletItemManager objAppletItemManager;
        private int intItemHandle = -1;
        private float sngItemValue;
        private string strObjectNameValue = string.Empty;

        [CategoryAttribute("Gauge Control")]
        public string ObjectNameValue
        {
            get { return strObjectNameValue; }
            set { strObjectNameValue = value; }
        }

        private GeneralCodes RegisterItem(IAppletItemManager clsAppletItemManager)
        {
            string strName;
            if (strObjectNameValue.Length == 0 && clsAppletItemManager.DDManagInst.GetGeneralString("Gauge_ObjectNameValue", out strName) == GeneralCodes.S_OK)
                strObjectNameValue = strName;
            objAppletItemManager = clsAppletItemManager;
            SliderChange += Gauge_SliderChange;
            return objAppletItemManager.fncRegisterView(this);
        }

        private void UnRegisterItem()
        {
            SliderChange -= Gauge_SliderChange;
            if (objAppletItemManager != null)
                objAppletItemManager.fncUnRegisterView(this);
            objAppletItemManager = null;
        }

        private void Gauge_SliderChange(float SliderValue)
        {
            objAppletItemManager.fncPutFloatValue(intItemHandle, ScaleValueMin + SliderValue * (ScaleValueMax - ScaleValueMin) / 1000);
        }

        private void ShowItemValue()
        {
            CurrentValue = (sngItemValue - ScaleValueMin) * 1000 / (ScaleValueMax - ScaleValueMin);
            if (!blnDragMode)
                SliderValue = CurrentValue;
        }

        /// <summary>
        /// A value notified before the gauge had its window is shown when it loads.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowItemValue();
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            if (clsAppletItemManager.fncRegisterViewAtAppletItem(strObjectNameValue, false, lViewHandle, ref intItemHandle, 0, 0) != GeneralCodes.S_OK)
                Helper.objDebugger.DTGTraceMessage(this.Name, Severity.Error, "Gauge item " + strObjectNameValue + " is not registered");
            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            float sngValue = 0;
            if (objAppletItemManager != null && objAppletItemManager.fncGetFloat(intItemHandle, ref sngValue, false) == GeneralCodes.S_OK)
            {
                sngItemValue = sngValue;
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(ShowItemValue));
            }
            return ViewResult.S_OK;
        }

        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
    }
}
