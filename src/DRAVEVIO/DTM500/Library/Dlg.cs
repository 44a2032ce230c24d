/*
 * Provides dialogs for a DTM running in an FDT host: message boxes, input boxes, an OEM login
 * check, opening web pages and error reporting, with severity settings read from the registry. The
 * host first passes an applet item manager through AppletItemMngRef, which registers this view. It
 * then calls SetAppletItemManagRef, which registers the named applet items and caches their
 * values. Later changes arrive through NotifyChanged, which updates the cached paths, the
 * private-dialog flag and the country code, and also ends the wait of an XML-based DTGMessageBox
 * through the shared mMessageState. CleanUp, reached from IView.Destroy, unregisters the view once
 * and clears cached handles, paths and references.
 */
namespace DRAVEVIO.DTM500.Library
{
	using System;
	using System.IO;
	using Microsoft.Win32;
	using System.Text;
	using System.Security.Cryptography;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Globalization;
	/// <summary>
	/// Provides the dialog services of the DTM.
	/// </summary>
	public sealed class Dlg : IView, IDlg, System.IDisposable
	{
		#region "Private variables"
		//For Error and UM(User Message)
		private const string DTGDlg_DLG_MESSAGE = "DTGDlg_DLG_MESSAGE";
		private const string DTGDlg_DLG_INPUT = "DTGDlg_DLG_INPUT";
		/// <summary>
		/// Its length is cut from the end of the response string in DTGMessageBox to recover the
		/// message file path. It is four characters long, which matches the four-character tail
		/// that NotifyChanged compares with cXMLDlg.ResponseIdentifier.
		/// </summary>
		private const string RESPONSE = "_RES";

		//Refers to FDT IDs
		private int intViewHndl;
		/// <summary>
		/// Applet item handles are filled by RegisterItems through ref arguments. Initialize and
		/// Terminate set them to -1, and a handle stays at -1 if its registration fails.
		/// </summary>
		private int intAppItemPwdHdl;
		private int intAppItemOEMService;
		private int intAppItemPrivateDialogEnabledHdl;
		private int intAppItemUserMessageHdl;
		private int intAppItemInstanceRelatedPathHdl;
		private int intAppItemSVDPathHdl;
		private int intAppItemXMLPathHdl;
		private int intAppItemErrorMessageHdl;

		//Refers to FDT Interfaces
		private IAppletItemManager objAppletItemManager;

		//Source Initialized bool
		private bool blnIsDisposed;

		//QI for IView Interface
		private IView myobj;

		//Varibales that stores Registry Values.
		private int intSeverityThreshold;
		/// <summary>
		/// Read from the registry in Initialize. DTGErrorMsg writes a message to the host error
		/// item only when the level's numeric value is below this one.
		/// </summary>
		private int intSeverity_FDTErrorMessage;
		/// <summary>
		/// Message boxes for Critical and Error reports appear only when this is 1.
		/// </summary>
		private int intShowMessageBox;

		//Properties Variables
		private bool blnPrivateDialogEnabled;


		//Reference to DTGXMLDlg Component
		private cXMLDlg mcXMLDlg;

		//Constants
		private enum enmMessageState { MsgStateNC = 0, MsgStateSendMsg = 1, MsgStateGetMsg = 2 };	//Message state

		/// <summary>
		/// Shared by DTGMessageBox and NotifyChanged. DTGMessageBox sets MsgStateSendMsg and waits,
		/// NotifyChanged moves the state to MsgStateGetMsg when the host posts the matching
		/// response, and DTGMessageBox resets it to MsgStateNC afterwards.
		/// </summary>
		private enmMessageState mMessageState;   //message state

		//Referecne to Comdlg
		private ComDlg mcComDlg;

		//Refreence to PwwDlg
		private PwdDlg mcPwdDlg;

		//Referecnes:- PwdView Identifierss
		private int intOEMAccessHandle;
		private int intOEMServicesHandle;

		//Country Code
		private int intPrivCountryCodeHdl;
		/// <summary>
		/// Replaced from the host's country code item in NotifyChanged and passed, as an int, to a
		/// new ResourceServer. It holds 1033 until the first such notification.
		/// </summary>
		private double dblCountryCode = 1033;


		//Following set to false for future refrence
		private bool blnCleanUp;
		#endregion

		#region "PublicMethods"
		/// <summary>
		/// Needs at least eight elements, otherwise it returns an empty string. DTGHelper turns the
		/// ints into bytes and the array is reversed. BitConverter then reads the first eight bytes
		/// of the reversed array, which are the last eight converted bytes in reverse order, and
		/// the double is formatted with the OS culture.
		/// </summary>
		string IDlg.ByteToDouble(ref int[] value)
		{
			if (value == null || value.Length < 8)
				return string.Empty;
			else
			{
				//Do this Incase CompBlock is NOt availble
				byte[] bt = DTGHelper.IntArrToByteArr(value);
				Array.Reverse(bt);
				return BitConverter.ToDouble(bt, 0).ToString(DTGHelper.FetchOSCultureInfo());
			}
		}

		/// <summary>
		/// Returns Cancel unless a box or the XML exchange produces another result. An empty title
		/// becomes the product title. With private dialogs enabled, an empty helpFile selects the
		/// MessageBox.Show overloads without help arguments.
		/// </summary>
		public DialogResult DTGMessageBox(string prompt, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton, MessageBoxOptions options, string title, string helpFile, long helpNavigatorTopicId)
		{
			DialogResult retVal = DialogResult.Cancel;

			GeneralCodes retCode = GeneralCodes.S_OK;
			string strMessageIn = string.Empty;
			string strMessageOut = string.Empty;
			string _title = string.Empty;
			string strReturnValue;

			//If Title is empty , set it to default
			if (string.Compare(title, string.Empty) == 0)
				_title = "DRAVEVIO DTM500";
			else
				_title = title;

			//check for private dialogs here
			if (blnPrivateDialogEnabled == true)
			{
				//normal dialog:

				if (string.Compare(helpFile, string.Empty) == 0)
				{
					// The owner is the active window, so the box is parented to it. If WinForms
					// rejects that owner, or User32 cannot be loaded, the same box is shown
					// without an owner.
					try
					{
						retVal = System.Windows.Forms.MessageBox.Show(ForegroundWindow.Instance, prompt, _title, buttons, icon, defButton, 0);
					}
					catch (ArgumentException)
					{
						retVal = System.Windows.Forms.MessageBox.Show(prompt, _title, buttons, icon, defButton, 0);
					}
					catch (TypeLoadException) //no User32 for the owner window (Mono)
					{
						retVal = System.Windows.Forms.MessageBox.Show(prompt, _title, buttons, icon, defButton, 0);
					}
				}
				else
				{
					try
					{
						retVal = System.Windows.Forms.MessageBox.Show(ForegroundWindow.Instance, prompt, _title, buttons, icon, defButton, 0, helpFile, (HelpNavigator)helpNavigatorTopicId);
					}
					catch (ArgumentException)
					{
						retVal = System.Windows.Forms.MessageBox.Show(prompt, _title, buttons, icon, defButton, 0, helpFile, (HelpNavigator)helpNavigatorTopicId);
					}
					catch (TypeLoadException) //no User32 for the owner window (Mono)
					{
						retVal = System.Windows.Forms.MessageBox.Show(prompt, _title, buttons, icon, defButton, 0, helpFile, (HelpNavigator)helpNavigatorTopicId);
					}
				}
			}
			else
			{
				//XML  message box
				if (Directory.Exists(Path.GetTempPath()))
					strSVDPath = Path.GetTempPath();

				// When the temp folder exists, strSVDPath has just been overwritten with it. That
				// change to the field persists, so later readers such as the ComDlg getter also
				// see the temp path. The plain box further down appears only if the path is still
				// empty.
				if (string.Compare(strSVDPath, string.Empty) != 0)
				{
					// A cXMLDlg is created for each message and set back to null at the end, so
					// NotifyChanged ignores user-message notifications between messages.
					if (mcXMLDlg == null)
						mcXMLDlg = new cXMLDlg();


					mcXMLDlg.XMLPath = strXMLPath;
					// SendUserMessage returns the string to post to the host. An empty result is
					// traced, and the method returns Cancel.
					strReturnValue = mcXMLDlg.SendUserMessage(strSVDPath, prompt, _title, buttons, defButton, icon, helpFile, (int)helpNavigatorTopicId);

					if (string.Compare(strReturnValue, string.Empty) != 0)
					{
						// The state must be MsgStateSendMsg before the post, because NotifyChanged
						// recognises the host's response only in that state.
						mMessageState = Dlg.enmMessageState.MsgStateSendMsg;
						retCode = objAppletItemManager.fncPutStringValue(intAppItemUserMessageHdl, strReturnValue);
						if (retCode == 0)
						{
							// Pumps the message loop on this thread until NotifyChanged changes
							// mMessageState. The loop has no other exit.
							do
							{
								System.Windows.Forms.Application.DoEvents();
							}
							while (mMessageState == Dlg.enmMessageState.MsgStateSendMsg);

							if (mMessageState == Dlg.enmMessageState.MsgStateGetMsg)
							{
								try
								{
									// A NullReferenceException, such as after Terminate has
									// released the manager, is turned into a failure code so the
									// message is traced as not sent.
									retCode = objAppletItemManager.fncGetStringValue(intAppItemUserMessageHdl, ref strMessageOut);
								}
								catch (NullReferenceException)
								{
									retCode = unchecked((GeneralCodes)0x80004005);
								}
								if (retCode == 0)
								{
									string strTemp = string.Empty;
									char[] charsToTrim = { '\0' };
									// Host strings can carry trailing NUL characters, which would
									// throw off the suffix arithmetic below.
									strMessageOut = strMessageOut.Trim(charsToTrim);

									retVal = mcXMLDlg.GetUserMessageReturn(strMessageOut, ref strTemp);
									// Drops the RESPONSE suffix to get the response file path,
									// which is then deleted. For example, a 20-character value
									// keeps its first 16 characters. Errors from the delete are
									// ignored.
									strMessageOut = strMessageOut.Substring(0, (strMessageOut.Length - RESPONSE.Length));
									if (File.Exists(strMessageOut))
									{
										try
										{
											File.Delete(strMessageOut);
										}
										catch (FileNotFoundException)
										{
										}
										catch (PathTooLongException)
										{
										}
										catch (IOException)
										{ }
										catch (UnauthorizedAccessException)
										{
										}
									}

									// GetUserMessageReturn gives -1 for a cancel of the XML
									// message. This is mapped to the default button of the button
									// set, so YesNoCancel gives Yes.
									if (retVal == (DialogResult)(-1)) //Cancel to DTM500 for XML based USerMessage
										retVal = GetDefaultButton(buttons);
								}
								else
								{
									Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to send UserMessage '" + prompt + "'");
								}

								//Reset state
								mMessageState = Dlg.enmMessageState.MsgStateNC;
								// The state is reset before the item is cleared, so any
								// notification caused by clearing it finds MsgStateNC and is
								// ignored.
								try { objAppletItemManager.fncPutStringValue(intAppItemUserMessageHdl, ""); }
								catch (NullReferenceException) { }
							}
						}
					}
					else
					{ Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to send UserMessage '" + prompt + "'"); }
					mcXMLDlg = null;
				}
				else //throw error messagebox
				{
					Publics.TraceMessage(TraceLvl.TRC_ERROR, "SVD path is empty. So displaying ordinary messagebox!!! ");
					// Falls back to an unowned WinForms box with the help arguments when no SVD
					// path is available.
					retVal = System.Windows.Forms.MessageBox.Show(prompt, _title, buttons, icon, defButton, 0, helpFile, (HelpNavigator)helpNavigatorTopicId);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Overload without a help file, so with private dialogs enabled the plain MessageBox.Show
		/// overloads are used.
		/// </summary>
		public DialogResult DTGMessageBox(string prompt, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defButton, MessageBoxOptions options, string title)
		{
			return DTGMessageBox(prompt, buttons, icon, defButton, options, title, string.Empty, 0);
		}

		int IDlg.MsgBox(string prompt, int buttons, int icon, int defButton, int options, string title, string helpFile, int helpNavigatorTopicId)
		{
			// Integers are cast straight to the WinForms enums, and the DialogResult back to int,
			// so callers must use WinForms numeric values.
			return (int)DTGMessageBox(prompt, (MessageBoxButtons)buttons, (MessageBoxIcon)icon,
				(MessageBoxDefaultButton)defButton, (MessageBoxOptions)options, title, helpFile, helpNavigatorTopicId);
		}

		/// <summary>
		/// Shows the modal InputDialog, copies its DialogResult and Input into the result, and
		/// disposes the form before returning.
		/// </summary>
		InputBoxResult IDlg.DTGInputDlg(string prompt, string title, string defaultvalue, bool bPassWordChar, string OkText, string CancelText)
		{
			string strTitle = title;
			if (string.Compare(title, string.Empty) == 0)
				strTitle = "DRAVEVIO DTM500";

			InputDialog dlgInput = new InputDialog(prompt, strTitle, defaultvalue, OkText, CancelText);
			dlgInput.Password = bPassWordChar;
			InputBoxResult inpRes = new InputBoxResult();
			dlgInput.ShowDialog();
			//Get Values and return it as a structure
			inpRes.ReturnCode = dlgInput.DialogResult;
			inpRes.Text = dlgInput.Input;
			dlgInput.Dispose();
			return inpRes;
		}

		void IDlg.DTGInputDlg(ref InputBoxResult inputResult, string prompt, string title, string defaultvalue, int xpos, int ypos, string helpFile, int helpNavigatorTopicId)
		{

			//If Title is empty , set it to default
			string strTitle = string.Empty;
            if (string.Compare(title, string.Empty) == 0)
                strTitle = "DRAVEVIO DTM500";
			else
				strTitle = title;

			// The box is placed at xpos and ypos, and its result replaces whatever inputResult
			// held.
			inputResult = DlgInputBox.Show(prompt, strTitle, defaultvalue, xpos, ypos);
		}
		
		/// <summary>
		/// Returns OK only when the form is confirmed and doLogin accepts the credentials as
		/// manufacturer (1) or OEM (2). A rejected login gives No, a dismissed form returns the
		/// form's own result, and a NullReferenceException is reported as an error and gives
		/// Cancel.
		/// </summary>
		DialogResult IDlg.DTGInputDlgForOEM()
		{
			try
			{
				DialogResult retDialogResult = DialogResult.No;
				//Get username and password 
				frmOEMLogin frmOEMLoad = new frmOEMLogin();
				string username = string.Empty, password = string.Empty;
				retDialogResult = frmOEMLoad.ShowDialog();
				int retVal = -1;

				if (retDialogResult == DialogResult.OK)
				{
					username = frmOEMLoad.Username;
					password = frmOEMLoad.Password;

					//Foolproof
					retVal = doLogin(username, password);

					if (retVal == 1)
					{
						retDialogResult = DialogResult.OK;
					}
					else if (retVal == 2)
					{
						retDialogResult = DialogResult.OK;
					}
					else
						retDialogResult = DialogResult.No;
					return retDialogResult;
				}
				else
				{
					return retDialogResult;
				}
			}
			catch (NullReferenceException ex)
			{
				DTGErrorMsg("DTGDLG", SeverityLevel.Error, (ex.Message + ex.StackTrace));
				return DialogResult.Cancel;
			}
		}

		bool IDlg.LaunchIE(string value)
		{
			try
			{
				if (blnPrivateDialogEnabled && !string.IsNullOrEmpty(value))
				{
					//validate address
					if (!(value.Contains("http://") || value.Contains("https://")))
					{
						StringBuilder addr = new StringBuilder("http://");
						addr.Append(value);
						value = addr.ToString();
					}

					Uri address = new Uri(value);
					if (address.Scheme != Uri.UriSchemeHttp && address.Scheme != Uri.UriSchemeHttps)
						return false;

					Process p = new Process();
					p.StartInfo.FileName = address.AbsoluteUri;
					p.Start();

					return true;
				}
				else
				{
					return false;
				}
			}
			catch (NullReferenceException ex)
			{
				DTGErrorMsg("DTGDLG", SeverityLevel.Error, ex.Message);
				return false;
			}
			catch (UriFormatException ex)
			{
				DTGErrorMsg("DTGDLG", SeverityLevel.Error, ex.Message);
				return false;
			}
		}
		//Called in DTM
		public void DTGErrorMsg(string componentName, SeverityLevel level, string message)
		{
			// Reports whose numeric level is above the registry threshold are dropped; with a
			// threshold of 3, level 4 is dropped and level 2 goes on. If the registry read fails
			// before the threshold is set, the field keeps 0, so only level 0 gets through.
			if ((int)level > intSeverityThreshold)
				return;

			// The raw message, before the product prefix is added, also goes to the host error
			// item when the level is below the FDT threshold and a manager is attached.
			if ((int)level < intSeverity_FDTErrorMessage && !(objAppletItemManager == null))
			{
				objAppletItemManager.fncPutStringValue(intAppItemErrorMessageHdl, message);
			}

			message = "DRAVEVIO DTM500 - " + componentName + " : " + message;

			switch (level)
			{
				// Critical and Error go to the trace and, when ShowMessageBox is 1, through
				// DTGMessageBox, which may use the XML path instead of a WinForms box.
				case SeverityLevel.Critical:
					Publics.TraceMessage(TraceLvl.TRC_ERROR, message);
					if (intShowMessageBox == 1)
						DTGMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "Critical", "", 0);
					break;
				case SeverityLevel.Error:
					Publics.TraceMessage(TraceLvl.TRC_ERROR, message);
					if (intShowMessageBox == 1)
						DTGMessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification, "Error", "", 0);
					break;
				// Warning and Notice share the warning trace level, and unlisted levels are traced
				// as errors.
				case SeverityLevel.Warning:
					Publics.TraceMessage(TraceLvl.TRC_WARNING, message);
					break;
				case SeverityLevel.Notice:
					Publics.TraceMessage(TraceLvl.TRC_WARNING, message);
					break;
				case SeverityLevel.Informational:
					Publics.TraceMessage(TraceLvl.TRC_INFO, message);
					break;
				case SeverityLevel.Debug:
					Publics.TraceMessage(TraceLvl.TRC_INFO_DB, message);
					break;
				default:
					Publics.TraceMessage(TraceLvl.TRC_ERROR, message);
					break;
			}
		}
		#endregion

		#region "Private Methods"
		private void RegisterView()
		{
			// Registers this object as a view, and a failure is only traced. objAppletItemManager
			// must already be set, as the AppletItemMngRef setter ensures before calling this.
			if (!(objAppletItemManager.fncRegisterView(this) == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Unable to register View");
			}
		}

		private void UnregisterView()
		{
			// Skipped when no manager is attached. Any exception is traced as a warning so that
			// Terminate can carry on.
			if (objAppletItemManager != null)
			{
				myobj = this;
				try
				{
					objAppletItemManager.fncUnRegisterView(myobj);
				}
				catch (Exception e)
				{
					Publics.TraceMessage(TraceLvl.TRC_WARNING, "Unable to un-register DTGDlg View" + e.StackTrace);
				}
			}
		}

		private void RegisterItems()
		{
			GeneralCodes retVal = GeneralCodes.S_OK;

			// Registers each named applet item for this view and stores the returned handle in the
			// matching field. It needs intViewHndl, which SetAppletItemManagRef sets just before.
			// A failed registration is only traced and leaves that handle at its earlier value,
			// which is -1 after Initialize.
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&ErrorMessage",
				false, intViewHndl, ref intAppItemErrorMessageHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_Fdt&&ErrorMessage");
			}



			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&InstanceRelatedPath",
				false, intViewHndl, ref intAppItemInstanceRelatedPathHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_Fdt&&InstanceRelatedPath");

			}

			//OEM_SERVICES
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&OEMService",
				false, intViewHndl, ref intAppItemOEMService, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private&&OEMService");
			}

			//Private Dialog Mode
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&PrivateDialogEnabled",
				false, intViewHndl, ref intAppItemPrivateDialogEnabledHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_Fdt&&PrivateDialogEnabled");
			}


			//PWD
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&Pwd",
				false, intViewHndl, ref intAppItemPwdHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private&&Pwd");
			}


			//SVD path
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_PM&&SVDPath",
				false, intViewHndl, ref intAppItemSVDPathHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_PM&&SVDPath");
			}

			//XML path
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_FDT&&XMLSchemaPath",
				false, intViewHndl, ref intAppItemXMLPathHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_FDT&&XMLSchemaPath");
			}

			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_FDT&&XMLSchemaPath",
				false, intViewHndl, ref intAppItemXMLPathHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_FDT&&XMLSchemaPath");
			}

			//UserMessage
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private_Fdt&&UserMessage",
				false, intViewHndl, ref intAppItemUserMessageHdl, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private_Fdt&&UserMessage");
			}

			//*************PWD VIEW Identifoers***************************************
			//OMRID
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&OEM_ACCESS",
				false, intViewHndl, ref intOEMAccessHandle, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private&&OEM_ACCESS");
			}

			//ACCESS TO SERVICES
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem("&&private&&SERVICE_ACCESS",
				false, intViewHndl, ref intOEMServicesHandle, 0, 0);
			if (!(retVal == GeneralCodes.S_OK))
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, "Not able to register &&private&&SERVICE_ACCESS");
			}
			//***********************************************************************
		}

		private void GetValue4Items()
		{
			// Reads the starting values through the handles filled by RegisterItems, so it must
			// run after that call. The path strings are then stripped of NUL characters.
			objAppletItemManager.fncGetBooleanValue(intAppItemPrivateDialogEnabledHdl, ref blnPrivateDialogEnabled);
			objAppletItemManager.fncGetStringValue(intAppItemInstanceRelatedPathHdl, ref strInstanceRelatedPath);
			objAppletItemManager.fncGetStringValue(intAppItemSVDPathHdl, ref strSVDPath);
			objAppletItemManager.fncGetStringValue(intAppItemXMLPathHdl, ref strXMLPath);

			//Trim strangel characters
			char[] charsToTrim = { '\0' };
			strInstanceRelatedPath = strInstanceRelatedPath.Trim(charsToTrim);
			strSVDPath = strSVDPath.Trim(charsToTrim);
			strXMLPath = strXMLPath.Trim(charsToTrim);
		}

		private void Initialize()
		{
			// Runs from the constructor. It clears references, sets item handles to -1 and the
			// message state to MsgStateNC, then loads the severity settings from the registry.
			objAppletItemManager = null;
			mcComDlg = null;
			mcPwdDlg = null;

			intViewHndl = -1;
			intAppItemPwdHdl = -1;
			intAppItemOEMService = -1;
			intAppItemPrivateDialogEnabledHdl = -1;
			intAppItemUserMessageHdl = -1;
			intAppItemInstanceRelatedPathHdl = -1;
			intAppItemSVDPathHdl = -1;
			intAppItemErrorMessageHdl = -1;
			intAppItemXMLPathHdl = -1;

			strInstanceRelatedPath = "";
			strSVDPath = "";

			mMessageState = Dlg.enmMessageState.MsgStateNC;

			// Get log levels and conditions from registry
			GetSeverityLevelThresholds(ref intSeverityThreshold, ref intSeverity_FDTErrorMessage, ref intShowMessageBox);
		}

		//Called in DTM while closing all the DTGView
		public void CleanUp()
		{
			// The flag makes Terminate run only once, even if CleanUp is called again or
			// IView.Destroy calls it later.
			if (!blnCleanUp)
			{
				blnCleanUp = true;
				Terminate();
			}
		}

		private void Terminate()
		{
			// Unregisters the view while the manager is still set, then clears handles, paths and
			// references. Once objAppletItemManager is null, AppletItemMngRef will accept a
			// manager again.
			UnregisterView();

			intViewHndl = -1;
			intAppItemPwdHdl = -1;
			intAppItemOEMService = -1;
			intAppItemPrivateDialogEnabledHdl = -1;
			intAppItemUserMessageHdl = -1;
			intAppItemInstanceRelatedPathHdl = -1;
			intAppItemSVDPathHdl = -1;
			intAppItemErrorMessageHdl = -1;
			intAppItemXMLPathHdl = -1;

			strInstanceRelatedPath = "";
			strSVDPath = "";
			mcComDlg = null;
			mcPwdDlg = null;
			objAppletItemManager = null;
		}
		#endregion

		#region "Public Properties"
		public bool PriavteDialogEnabled
		{
			// Holds the host's private-dialog item as last read by GetValue4Items or
			// NotifyChanged. When it is true, DTGMessageBox shows WinForms boxes and LaunchIE may
			// start a process.
			get { return blnPrivateDialogEnabled; }
		}
		#endregion

		#region "Lifecylce Management"
		//Stores Instance related path;
		private string strInstanceRelatedPath = string.Empty;
		//Stores SVD path;
		private string strSVDPath = string.Empty;
		//Stores XML Schema path
		private string strXMLPath = string.Empty;
		//Constructor
		public Dlg()
		{
			//Called for each DTM
			Initialize();
		}

		/// <summary>
		/// Backs GetInstance, which creates the instance on first access and returns the same one
		/// after that. The public constructor can still create separate instances.
		/// </summary>
		static Dlg objDLG;
		//Singleton Get Property
		public static Dlg GetInstance
		{
			get
			{
				if (objDLG == null)
					objDLG = new Dlg();
				return objDLG;
			}
		}
		#endregion

		#region "Casted Interfaces"
		public IAppletItemManager AppletItemMang
		{
			get { return objAppletItemManager; }
		}

		IAppletItemManager IDlg.AppletItemMngRef
		{
			set
			{
				// Only the first manager set while none is held is kept and registered as a view.
				// Later assignments are ignored until Terminate clears the field.
				if (objAppletItemManager == null)
				{
					objAppletItemManager = value;
					RegisterView();
				}
			}
		}

		ICComDlg IDlg.ComDlg
		{
			// Created on first use and updated on every access with the current instance-related
			// and SVD paths. NotifyChanged also pushes path changes into an existing instance.
			get
			{
				if (mcComDlg == null)
					mcComDlg = new ComDlg();
				//over-ride public-members
				mcComDlg.InstanceRelatedPath = strInstanceRelatedPath;
				mcComDlg.SVDPath = strSVDPath;
				return mcComDlg;
			}
		}

		ICPwdDlg IDlg.PwdDlg
		{
			get
			{
				if (mcPwdDlg == null)
					mcPwdDlg = new PwdDlg();
				return mcPwdDlg;
			}
		}
		#endregion

		#region "Registry helpers"

		/// <summary>
		/// Opens, reads and closes registry and holds values
		/// </summary>
		/// <param name="SeverityLevelThreshold">Th SeveritylEvel Threshold.</param>
		/// <param name="SeverityLevelFDTErrorMessage">Weather or not tp publish errrors to FDT Host.</param>
		/// <param name="ShowMessageBox">Export Error messages to Message Box.</param>
		/// <returns>true on success.</returns>
		/// <remarks></remarks>
		internal static bool GetSeverityLevelThresholds(ref int SeverityLevelThreshold, ref int SeverityLevelFDTErrorMessage, ref int ShowMessageBox)
		{

			//svd file name
			try
			{

				// Each value is read as a string, with an empty default, and parsed as an int. A
				// missing key or value yields an empty string, whose parse throws FormatException.
				// Values are assigned in order, so after a failure the ones already parsed are
				// kept and the rest stay unchanged.
				SeverityLevelThreshold = int.Parse(Convert.ToString(Registry.GetValue(Publics.Toolkit_LoadResString("HKLM_SW_DRAVEVIO_DTM500"), Publics.Toolkit_LoadResString("DTGDlg_SEVERITYLEVEL_THRESHOLD"), ""), CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
				SeverityLevelFDTErrorMessage = int.Parse(Convert.ToString(Registry.GetValue(Publics.Toolkit_LoadResString("HKLM_SW_DRAVEVIO_DTM500"), Publics.Toolkit_LoadResString("DTGDlg_SEVERITYLEVEL_FDTERRORMESSAGE"), ""), CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
				ShowMessageBox = int.Parse(Convert.ToString(Registry.GetValue(Publics.Toolkit_LoadResString("HKLM_SW_DRAVEVIO_DTM500"), Publics.Toolkit_LoadResString("DTGDlg_SHOWMESSAGEBOX"), ""), CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
				return true;
			}
			catch (FormatException exf)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exf.Message + " : " + exf.StackTrace);
				return false;
			}
			catch (OverflowException exo)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exo.Message + " : " + exo.StackTrace);
				return false;
			}
			catch (System.Security.SecurityException exs)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exs.Message + " : " + exs.StackTrace);
				return false;
			}
			catch (IOException exIO)
			{
				Publics.TraceMessage(TraceLvl.TRC_ERROR, exIO.Message + " : " + exIO.StackTrace);
				return false;
			}

		}

		/// <summary>
		/// Obtains the installation root path  and returns to the calling method.
		/// </summary>
		/// <remarks>This can be used to tell the calling method about its installation location.</remarks>
		string IDlg.GetInstallationRoot
		{
			get
			{
				string Root = string.Empty;
				// An empty or missing registry value gives an empty root. Otherwise DirectoryInfo
				// turns the value into a full path.
				string instPath = Convert.ToString(Registry.GetValue(Publics.Toolkit_LoadResString("HKLM_SW_DRAVEVIO_DTM500"), Publics.Toolkit_LoadResString("INSTALLEDPATH_SUBKEY"), ""), CultureInfo.InvariantCulture);
				if ((instPath != null) && (!string.IsNullOrEmpty(instPath)))
				{
					DirectoryInfo root = new DirectoryInfo(instPath);
					Root = root.FullName;
				}
				Publics.TraceMessage(TraceLvl.TRC_INFO_DB, "Installation path for DTM500 :" + Root);
				return Root;
			}
		}
		#endregion

		#region "IView Interface"
		ViewResult IView.Destroy()
		{
			//We need to clean up called from DTM of IDTGView
			CleanUp();
			return ViewResult.S_OK;
		}

		ViewResult IView.Hide()
		{
			return ViewResult.S_OK;
		}

		ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
		{
			// Dispatches on the handle of the changed item. The country-code check stands alone,
			// and of the remaining checks at most one branch runs. Path values are stripped of NUL
			// characters and pushed into an existing ComDlg.
			ViewResult retVal = ViewResult.S_OK;
			GeneralCodes retCode = GeneralCodes.S_OK;
			string strTemp = "";

			//Update Country Code
			if (lAppletItemHandle == intPrivCountryCodeHdl)
			{
				// fncGetUIntValue fills the double field, which is converted to int to build a new
				// ResourceServer.
				retCode = objAppletItemManager.fncGetUIntValue(intPrivCountryCodeHdl, ref dblCountryCode);
				Publics.objResourceServer = new ResourceServer(Convert.ToInt32(dblCountryCode));
			}

			//InstanceRelated path
			if (lAppletItemHandle == intAppItemInstanceRelatedPathHdl)
			{
				objAppletItemManager.fncGetStringValue(intAppItemInstanceRelatedPathHdl, ref strInstanceRelatedPath);
				//Remove characters 
				char[] charsToTrim = { '\0' };
				strInstanceRelatedPath = strInstanceRelatedPath.Trim(charsToTrim);

				if (mcComDlg != null)
				{
					mcComDlg.InstanceRelatedPath = strInstanceRelatedPath;
				}

			}
			else
			{
				if (lAppletItemHandle == intAppItemPrivateDialogEnabledHdl)
				{
					objAppletItemManager.fncGetBooleanValue(intAppItemPrivateDialogEnabledHdl, ref blnPrivateDialogEnabled);
				}
				else
				{
					//SVD path
					if (lAppletItemHandle == intAppItemSVDPathHdl)
					{
						objAppletItemManager.fncGetStringValue(intAppItemSVDPathHdl, ref strSVDPath);
						//Remove characters 
						char[] charsToTrim = { '\0' };
						strSVDPath = strSVDPath.Trim(charsToTrim);

						if (mcComDlg != null)
						{
							mcComDlg.SVDPath = strSVDPath;
						}

					}
					else
					{
						//XML Schema Path
						if (lAppletItemHandle == intAppItemXMLPathHdl)
						{
							objAppletItemManager.fncGetStringValue(intAppItemXMLPathHdl, ref strXMLPath);
							//Remove characters 
							char[] charsToTrim = { '\0' };
							strXMLPath = strXMLPath.Trim(charsToTrim);
						}
						else
						{
							if (lAppletItemHandle == intAppItemUserMessageHdl)
							{
								//Read from SVD path
								if (mcXMLDlg != null)
								{
									// A user-message notification is used only while DTGMessageBox
									// is waiting with a live cXMLDlg in MsgStateSendMsg.
									if (mMessageState == Dlg.enmMessageState.MsgStateSendMsg)
									{
										retCode = objAppletItemManager.fncGetStringValue(intAppItemUserMessageHdl, ref strTemp);
										if (retCode == 0)
										{
											//Remove strangel characters
											char[] charsToTrim = { '\0' };
											strTemp = strTemp.Trim(charsToTrim);
											// The value must end with cXMLDlg.ResponseIdentifier,
											// and the text before that must equal
											// Link2MessageFile, ignoring case. Only then does the
											// state move to MsgStateGetMsg, which ends the wait
											// loop in DTGMessageBox.
											if (strTemp.Substring(strTemp.Length - 4) == cXMLDlg.ResponseIdentifier)
											{
												if (strTemp.Substring(0,
													(strTemp.Length - cXMLDlg.ResponseIdentifier.Length)).
													Equals(mcXMLDlg.Link2MessageFile, StringComparison.InvariantCultureIgnoreCase))
												{
													mMessageState = Dlg.enmMessageState.MsgStateGetMsg;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return retVal;
		}

		ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
		{
			// Stores the view handle, then registers the country-code item and the other items and
			// reads their values. It works through objAppletItemManager rather than
			// clsAppletItemManager, so AppletItemMngRef must have been set first.
			intViewHndl = lViewHandle;
			RegisterForCultureInfo();
			RegisterItems();
			GetValue4Items();
			return ViewResult.S_OK;
		}

		ViewResult IView.Show()
		{
			return ViewResult.S_OK;
		}
		#endregion

		#region "Helpers"

		internal static DialogResult GetDefaultButton(MessageBoxButtons buttons)
		{
			// Maps a button set to the result of its default button. The low three bits give the
			// MessageBoxButtons value, and bits 0x300 give the MessageBoxDefaultButton value
			// (Button2 is 0x100, Button3 is 0x200). For example, YesNoCancel (3) combined with
			// 0x200 gives Cancel. A plain MessageBoxButtons value has those bits clear, so its
			// first button is chosen. Any pattern without a case keeps OK.
			DialogResult retVal = DialogResult.OK;
			int bm1 = 0;
			int bm = 0;

			bm1 = 0x7;
			bm = 0x300;
			switch ((int)buttons & bm1)
			{
				case 0:
					retVal = DialogResult.OK;
					break;
				case 1:
					switch ((int)buttons & bm)
					{
						case 0:
							retVal = DialogResult.OK;
							break;
						case 0x100:
							retVal = DialogResult.Cancel;
							break;
					}
					break;
				case 2:
					switch ((int)buttons & bm)
					{
						case 0:
							retVal = DialogResult.Abort;
							break;
						case 0x100:
							retVal = DialogResult.Retry;
							break;
						case 0x200:
							retVal = DialogResult.Ignore;
							break;
					}
					break;
				case 3:
					switch ((int)buttons & bm)
					{
						case 0:
							retVal = DialogResult.Yes;
							break;
						case 0x100:
							retVal = DialogResult.No;
							break;
						case 0x200:
							retVal = DialogResult.Cancel;
							break;
					}
					break;
				case 4:
					switch ((int)buttons & bm)
					{
						case 0:
							retVal = DialogResult.Yes;
							break;
						case 0x100:
							retVal = DialogResult.No;
							break;
					}
					break;
				case 5:
					switch ((int)buttons & bm)
					{
						case 0:
							retVal = DialogResult.Retry;
							break;
						case 0x100:
							retVal = DialogResult.Cancel;
							break;
					}
					break;
				default:
					retVal = DialogResult.OK;
					break;
			}


			return retVal;
		}
		#endregion

		System.Globalization.CultureInfo IDlg.GetOSCultureInfo
		{
			get
			{
				return DTGHelper.FetchOSCultureInfo();
			}
		}
		#region "OEM Login"
		private GeneralCodes RegisterForCultureInfo()
		{
			GeneralCodes retVal = GeneralCodes.S_OK;


			// Registers the country-code item, whose handle NotifyChanged compares first.
			retVal = objAppletItemManager.fncRegisterViewAtAppletItem
				("&&private&&CountryCode", false, intViewHndl, ref intPrivCountryCodeHdl, 0, 0);

			return retVal;
		}

		/// <summary>
		/// Check user and password
		/// </summary>
		/// <param name="userName">username.</param>
		/// <param name="passWord">password.</param>
		/// <returns>1 for a manufacturer login, 2 for an OEM login, -1 otherwise.</returns>
		/// <remarks></remarks>
		private static int doLogin(string userName, string passWord)
		{

			string tempString;

			//Foolproof
			if ((userName != null) && (passWord != null))
			{
				// Both inputs are trimmed and lowercased, so the check ignores case. The second
				// hash input is the username with DRAVEVIO appended.
				userName = userName.Trim().ToLower(CultureInfo.CurrentCulture);
				tempString = userName + "DRAVEVIO"; //Basic authentication 
				passWord = passWord.Trim().ToLower(CultureInfo.CurrentCulture);

				if ((!string.IsNullOrEmpty(userName)) && (!string.IsNullOrEmpty(passWord)))
				{
					ASCIIEncoding ASCIIUserName = new ASCIIEncoding();
					byte[] inBuffer = ASCIIUserName.GetBytes(userName);
					byte[] tempBuffer = ASCIIUserName.GetBytes(tempString);


					SHA1 shaMethod = SHA1.Create();
					//check for MANUFACTURER Login
					byte[] out4UserName = shaMethod.ComputeHash(inBuffer);
					//check for OEM Login
					byte[] out4Manu = shaMethod.ComputeHash(tempBuffer);
					// Only the first two bytes of each SHA-1 hash are used, written as decimal
					// numbers and joined; bytes 12 and 200 give 12200. A password equal to the
					// plain-username value returns 1, one equal to the appended-username value
					// returns 2, and anything else, including empty fields, returns -1.
					string uNameHash = out4UserName[0].ToString(CultureInfo.CurrentCulture) + out4UserName[1].ToString(CultureInfo.CurrentCulture);
					string uNamePlusDRAVEVIOHash = out4Manu[0].ToString(CultureInfo.CurrentCulture) + out4Manu[1].ToString(CultureInfo.CurrentCulture);

					//Manufacturer?
					if (string.Compare(uNameHash, passWord) == 0)
					{
						//login success:Manufacturer : User : PRODMAN
						return 1;
					}
					if (string.Compare(uNamePlusDRAVEVIOHash, passWord) == 0)
					{
						//login success:OEM : User : OEM
						return 2;

					}
				}
			}
			return -1;
		}
		#endregion

		public void Dispose()
		{
			// The flag makes a second call do nothing. ComDlg and PwdDlg are disposed only if they
			// were created, and view unregistration is left to CleanUp.
			if (blnIsDisposed)
				return;

			blnIsDisposed = true;
			if (mcPwdDlg != null)
				mcPwdDlg.Dispose();
			if (mcComDlg != null)
				mcComDlg.Dispose();
			GC.SuppressFinalize(this);
		}

	}

}
