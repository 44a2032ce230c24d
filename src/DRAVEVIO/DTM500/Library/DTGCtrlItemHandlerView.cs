using System;

namespace DRAVEVIO.DTM500.Library
{
	/// <summary>
	/// to register and unregister for CountryCode internal AppletItem
	/// </summary>
	class DTGCtrlItemHandlerView : IView
	{
		int intCountryCode, intCountryCodeHandle, intViewHandle;
		IAppletItemManager objAppletItemManager;
		DTGCtrlItemHandler objControl;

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

		/// <summary>
		/// To register the AppletItem
		/// </summary>
		/// <param name="lViewHandle">View Handle</param>
		/// <param name="clsAppletItemManager">AppletItemManager Object</param>
		/// <returns></returns>
		ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
		{
			GeneralCodes genRetVal;
			double lTmp = 0;
			intViewHandle = lViewHandle;
			
			// Uses the stored manager, not clsAppletItemManager, so AppletItemManager must be set
			// first. Ok is returned even if registration or the read fails, which leaves the
			// country code at 0.
			genRetVal=objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&CountryCode", false, intViewHandle, ref intCountryCodeHandle, 0, 0);
			if (genRetVal == GeneralCodes.S_OK)
			{
				genRetVal = objAppletItemManager.fncGetUIntValue(intCountryCodeHandle, ref lTmp);
				if (genRetVal == GeneralCodes.S_OK)
				{
					// Convert.ToInt32 rounds to the nearest even integer: 2.5 gives 2, 3.5 gives
					// 4.
					intCountryCode = Convert.ToInt32(lTmp);
				}
			}
			return ViewResult.S_OK;
		}

		/// <summary>
		/// Notifychanged function to get the Language change and refresh the resource string 
		/// </summary>
		/// <param name="lAppletItemHandle">AppletItemHandle</param>
		/// <param name="bShadowValue">ShadowValue</param>
		/// <param name="lStateInfo">StateInfo</param>
		/// <param name="lUserlong">Userlong</param>
		/// <returns></returns>
		ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
		{
			if (lStateInfo == 0 || (lStateInfo & 0x8) != 0)
			{
				return ViewResult.S_OK;
			}
			if (lAppletItemHandle == intCountryCodeHandle)
			{
				int Prev_CountryCode = intCountryCode;
				double lTmp = 0;
				GeneralCodes genRetVal = objAppletItemManager.fncGetUIntValue(intCountryCodeHandle, ref lTmp);
				if (genRetVal == GeneralCodes.S_OK)
				{
					intCountryCode = Convert.ToInt32(lTmp);
				}
				// A failed read keeps the old code, so no refresh follows. A repeat of the same
				// code causes no refresh either.
				if (Prev_CountryCode != intCountryCode)
				{
					objControl.RefreshResourceString();
				}
			}
			return ViewResult.S_OK;
		}
		/// <summary>
		/// To register the View
		/// </summary>
		/// <returns></returns>
		internal GeneralCodes RegisterView()
		{
			return objAppletItemManager.fncRegisterView(this);
		}
		/// <summary>
		/// To unregister the view
		/// </summary>
		/// <returns></returns>
		internal GeneralCodes UnRegisterView()
		{
			// The item registration is dropped first. Its result is ignored, and only the
			// fncUnRegisterView result is returned.
			objAppletItemManager.fncUnRegisterViewAtAppletItem(intViewHandle, intCountryCodeHandle, false);
			return objAppletItemManager.fncUnRegisterView(this);
		}

		/// <summary>
		/// Control object
		/// </summary>
		internal DTGCtrlItemHandler SetControlRef
		{
			set
			{
				this.objControl = value;
			}
		}
		/// <summary>
		/// AppletItemManager object
		/// </summary>
		internal IAppletItemManager AppletItemManager
		{
			get
			{
				return objAppletItemManager;
			}
			set
			{
				objAppletItemManager = value;
			}
		
		}
	}
}
