using System;
using System.Globalization;
using System.Windows.Forms;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// Lets the main window host the histogram (IRegUnregister, like the other charts): it counts the
	/// device values of the item that the description's general entry DTGHistogram names
	/// (ObjectNameValue, read every CycleTimeValue seconds) into Intervals bins from Min to Max.
	/// </summary>
	public partial class DTGHistogram : IRegUnregister, IView
	{
		private IAppletItemManager objAppletRef;
		private int intValueHdl;
		private int intPointCount;

		GeneralCodes IRegUnregister.Register(IAppletItemManager clsAppletItemManager, IResource Parent)
		{
			objAppletRef = clsAppletItemManager;
			return objAppletRef.fncRegisterView(this);
		}

		GeneralCodes IRegUnregister.UnRegister()
		{
			return objAppletRef.fncUnRegisterView(this);
		}

		ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
		{
			IDDManager objDDManager = clsAppletItemManager.DDManagInst;
			string strItem, strLabel, strCycleTime, strMin, strMax, strIntervals;
			objDDManager.GetGeneralString("DTGHistogram_ObjectNameValue", out strItem);
			objDDManager.GetGeneralString("DTGHistogram_CycleTimeValue", out strCycleTime);
			objDDManager.GetGeneralString("DTGHistogram_Min", out strMin);
			objDDManager.GetGeneralString("DTGHistogram_Max", out strMax);
			objDDManager.GetGeneralString("DTGHistogram_Intervals", out strIntervals);
			objDDManager.GetObjectDataLabel(strItem, out strLabel);
			SetXAxis(strLabel, double.Parse(strMin, CultureInfo.InvariantCulture), double.Parse(strMax, CultureInfo.InvariantCulture), int.Parse(strIntervals, CultureInfo.InvariantCulture));
			if (clsAppletItemManager.fncRegisterViewAtAppletItem(strItem, true, lViewHandle, ref intValueHdl, 0, short.Parse(strCycleTime, CultureInfo.InvariantCulture)) != GeneralCodes.S_OK)
			{
				return ViewResult.E_FAIL;
			}
			return ViewResult.S_OK;
		}

		ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
		{
			float fltValue = 0;
			// The first notification echoes the value at registration; the samples are the values read after it.
			if (bShadowValue && (lStateInfo & (int)AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY) == 0
				&& objAppletRef.fncGetFloat(intValueHdl, ref fltValue, true) == GeneralCodes.S_OK)
			{
				MethodInvoker addPoint = delegate { AddPoint(++intPointCount, fltValue); };
				if (InvokeRequired)
					BeginInvoke(addPoint);
				else
					addPoint();
			}
			return ViewResult.S_OK;
		}

		ViewResult IView.Show()
		{
			return ViewResult.S_OK;
		}

		ViewResult IView.Hide()
		{
			return ViewResult.S_OK;
		}

		ViewResult IView.Destroy()
		{
			return ViewResult.S_OK;
		}

		bool IRegUnregister.RefreshResourceString()
		{
			return true;
		}

		DataState IRegUnregister.ControlDataChanged()
		{
			return DataState.VALID_DATA_NOT_MODIFIED;
		}

		bool IRegUnregister.CommitParameterChange()
		{
			return true;
		}

		bool IRegUnregister.DiscardParameterChange()
		{
			return true;
		}
	}
}
