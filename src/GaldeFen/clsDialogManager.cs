using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;

namespace GaldeFen
{
	/// <summary>
	/// Dialog manager class.
	/// </summary>
	internal sealed class clsDialogManager : IView
	{
		/// <summary>
		/// Suffix that marks a response file; it is appended to the request file name.
		/// </summary>
		private const string XML_MSG_RESPONSE		= "_RES";

		// USR_ constants: representing 'UserDefined' field in ViewRegistrationForAppletItem call from dll, used from dll GaldeFen.dll
		private const int USR_ERROR_MESSAGE			= 12;
		/// <summary>
		/// These values must match the UserDefined codes checked in NotifyChanged.
		/// </summary>
		private const int USR_USER_MESSAGE			= 14;

		// enmStateMask: state bits for which change notifications are ignored
		//			  Update of AppletItems requests execution of these steps:
		//			  1. convert value to shadow
		//			  2. write shadow value to testkernel
		//			  3. inform all views except sender of this request
		//			  Writing to these AppletItems may report errors in most cases.
		//			  This is not due to DRAVEVIO implementation errors, these errors are reported
		//			  by some views which have special interests in these AppletItems
		//			  Bitmask: 00011100
		private AppletItemState enmStateMask = AppletItemState.APPLETITEM_STATE_CHANGE_CURRENT_SOURCE | AppletItemState.APPLETITEM_STATE_FIRST_NOTIFY | AppletItemState.APPLETITEM_STATE_SUPPRESS_BUSINESS_RULE;

		private Debugging objDebugging = Debugging.GetInstance;
		private Publics objPublics = Publics.Instance;
		private XMLHelper objXMLHelper = XMLHelper.Instance;

		private string strNewErrorMessage			= string.Empty;
		private string strXmlFileNameRequest		= string.Empty;

		private int intPrivDialogEnabledHdl			= -1;
		private int intErrorMessageHdl				= -1;
		private int intUserMessageHdl				= -1;

		private int intViewHdl						= -1;

		private bool blnByPass						= false;

		private IAppletItemManager objAppletItemManager;

		private clsTkDispatcher objClsTkDispatcher;

		private string strSchemaPath;

		/// <summary>
		/// 
		/// </summary>
		internal clsTkDispatcher TkDispatcher
		{
			set
			{
				objClsTkDispatcher = value;
			}
		}

		/// <summary>
		/// handle mds sets privdialogenabled item
		/// </summary>
		internal bool IDtm_PrivateDialogEnabled
		{
			get
			{
				bool blnValue = false;

				// A failed read yields false, so dialogs count as disabled when the item cannot be
				// read.
				if (objAppletItemManager.fncGetBooleanValue(intPrivDialogEnabledHdl, ref blnValue) != GeneralCodes.S_OK)
				{
					blnValue = false;
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem Failed >> &&private_Fdt&&PrivateDialogEnabled");
				}
				return blnValue;
			}

			set
			{
				if (objAppletItemManager.fncPutBooleanValue(intPrivDialogEnabledHdl, value) != GeneralCodes.S_OK)
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem &&private_Fdt&&PrivateDialogEnabled");
			}
		}

		private string ViewHelper_UserMessage
		{
			set
			{
				// for calls from dll PutItem(UserMessage): do not look for RES_, but respond to cs -> ProjectCT
				blnByPass = true;

				if (objAppletItemManager.fncPutStringValue(intUserMessageHdl, value) != GeneralCodes.S_OK)
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem &&private_Fdt&&UserMessage");

				// revert bypass of this view can react once more
				blnByPass = false;

			}
		}

		/// <summary>
		/// Used to register the called view by the Datatool Master (DTM).
		/// </summary>
		/// <param name="intViewHandle">handle of the called view</param>
		/// <param name="clsAppletItemManager">reference to AppletItemManager implemented in DTM</param>
		/// <returns>result code of this function</returns>
		ViewResult IView.SetAppletItemManagRef(int intViewHandle, IAppletItemManager clsAppletItemManager)
		{
			// Reused for the instance path handle and the schema path handle.
			int intOrigin = -1;

			// save reference to DataMaster
			objAppletItemManager = clsAppletItemManager;
	
			// Must be stored before ViewHelper_Register, which passes it as the view handle.
			intViewHdl = intViewHandle;

			// set this Reference to the Dialog
			if (objPublics.objDlg != null)
			{
				objPublics.objDlg.AppletItemMngRef = objAppletItemManager;
			}

			// get AppletItem
			if (GeneralCodes.S_OK != objAppletItemManager.GetItemHandle("&&private_Fdt&&InstanceRelatedPath", out intOrigin))
			{
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registration on AppletItem &&private_Fdt&&InstanceRelatedPath failed!");
				// Returns before the handles below are fetched, so they stay at -1.
				return ViewResult.E_FAIL;
			}
			else
			{
				// Needs TkDispatcher to be set before the data master registers this view.
				string strIrPath = objClsTkDispatcher.InstanceRelatedPath();

				// An empty path is not written, so the item keeps its previous value.
				if (strIrPath != "")
				{
					if (GeneralCodes.S_OK != objAppletItemManager.fncPutStringValue(intOrigin, strIrPath))
					{
						objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem &&private_Fdt&&InstanceRelatedPath failed!");
					}
				}
			}

			// The result is not checked; a failed lookup leaves the handle at -1 and
			// IDtm_PrivateDialogEnabled will then report false.
			objAppletItemManager.GetItemHandle("&&private_Fdt&&PrivateDialogEnabled", out intPrivDialogEnabledHdl);

			//                            (AI-Name,		                                  ref  zugeordnete Hdl,     UserDefined)
			ViewHelper_Register(         "&&private_Fdt&&ErrorMessage",						ref intErrorMessageHdl,		USR_ERROR_MESSAGE);
			ViewHelper_Register(         "&&private_Fdt&&UserMessage",							ref intUserMessageHdl,		USR_USER_MESSAGE);

			// pack schema string path for XmlParser and write it to Testkernel
			objAppletItemManager.GetItemHandle("&&private_FDT&&XMLSchemaPath", out intOrigin);

			// strSchemaPath comes from Instance_Setup, which must run first.
			if (GeneralCodes.S_OK != objAppletItemManager.fncPutStringValue(intOrigin, strSchemaPath))
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Writing AppletItem &&private_FDT&&XMLSchemaPath Failed");

			return ViewResult.S_OK;
		}

		/// <summary>
		/// Used to inform the View about a change done by a participant of the DTM;
		/// shall be called only during Actions
		/// </summary>
		/// <param name="intAppletItemHandle">AppletItemHandle</param>
		/// <param name="blnShadowValue">Informs about the type of the state change</param>
		/// <param name="intStateInfo">More information about the state change</param>
		/// <param name="intUserlong">userdefiened value send by the test kernel</param>
		/// <returns>views result code</returns>
		ViewResult IView.NotifyChanged(int intAppletItemHandle, bool blnShadowValue, int intStateInfo, int intUserlong)
		{
			//
			// do not care about eOffline, everything else is ok for the code below
			//
			if ((intStateInfo & (int)enmStateMask) == 0)
				switch (intUserlong)
				{
					case USR_ERROR_MESSAGE:
						strNewErrorMessage = ViewHelper_GetString(intAppletItemHandle);

						// An empty string means no new text, so no error event is raised.
						if (!strNewErrorMessage.Equals(""))
							objClsTkDispatcher.DtmEvent_OnErrorMessage(strNewErrorMessage);

						break;

					case USR_USER_MESSAGE:
						// The file name is kept in a field as well as passed on.
						strXmlFileNameRequest = ViewHelper_GetString(intAppletItemHandle);
						ViewBr_FdtUserMessage(strXmlFileNameRequest);
						break;
				}

			return ViewResult.S_OK;
		}

		/// <summary>
		/// DTM makes the view visible or performs an activating command
		/// </summary>
		/// <returns></returns>
		ViewResult IView.Show()
		{
			return ViewResult.S_OK;
		}

		/// <summary>
		/// DTM makes the view invisible - hides the window or performs a deactivate
		/// </summary>
		/// <returns></returns>
		ViewResult IView.Hide()
		{
			return ViewResult.S_OK;
		}

		/// <summary>
		/// forcing a close of the data master;
		/// you may not close the master yourself! User wants to abort for example by clicking in the close box of a window;
		/// you should:
		/// close all you processes and/or finish the closing in a short time without inputs;
		/// close all your interfaces to the datamaster - set pointers to zero
		/// (interfaces that are no pointers shall be put into a variable of type vt_empty and vt_unknown)
		/// and call Release on all interfaces you obtained since then;
		/// you must not deliver any error if AppletItemManager is already 0
		/// </summary>
		/// <returns>View result code</returns>
		ViewResult IView.Destroy()
		{
			// Only the reference is dropped here; the data master has no error to receive at this
			// point.
			objAppletItemManager = null;
			return ViewResult.S_OK;
		}

		/// <summary>
		/// dlg mgmt: create a new instance of MVC
		/// </summary>
		/// <param name="SchemaPath">schema path</param>
		internal void Instance_Setup(string SchemaPath)
		{
			// Stored before fncRegisterView, since registration may call SetAppletItemManagRef,
			// which writes this path.
			strSchemaPath = SchemaPath;

			// register dllview at applet
			objPublics.objApplet.AppletItemManagerInstance.fncRegisterView(this);
		}

		/// <summary>
		/// display a rather old fashioned message box
		/// </summary>
		/// <param name="Message"></param>
		/// <param name="MsgButtons"></param>
		/// <param name="MsgIcon"></param>
		/// <param name="MsgDefButton"></param>
		/// <param name="MsgOptions"></param>
		/// <param name="Title"></param>
		/// <returns></returns>
		internal DialogResult ViewHelper_DisplayMessage(string Message, MessageBoxButtons MsgButtons, MessageBoxIcon MsgIcon,
															MessageBoxDefaultButton MsgDefButton, MessageBoxOptions MsgOptions, string Title)
		{
			// old gui: show a message box
			return (objPublics.objDlg.DTGMessageBox(Message, MsgButtons, MsgIcon, MsgDefButton, MsgOptions, Title, "", 0));
		}

		/// <summary>
		/// destroy the  mvc
		/// </summary>
		internal void Instance_Destroy()
		{
			// release data master
			if (objAppletItemManager != null)
			{
				// Unregister before dropping the reference, so no more notifications reach this
				// view.
				objAppletItemManager.fncUnRegisterView(this);
				objAppletItemManager = null;
			}

			objClsTkDispatcher = null;

			// release references
			objDebugging	= null;
			// After this, any further call that uses these fields will fail.
			objPublics		= null;
			objXMLHelper	= null;
		}

		/// <summary>
		/// DIALOG related:This gets the xml-Document with the UserMessage
		/// it first checks if there is a valid xml-string in that AppletItem
		/// it then calls the Application using the Application-Class-Interface
		/// </summary>
		/// <param name="XmlRequestFileName">the XML message</param>
		private void ViewBr_FdtUserMessage(string XmlRequestFileName)
		{
			XmlDocument objXmlRequest	= null;
			XmlDocument objXmlResponse	= new XmlDocument();

			// _RES files may handle by messagebus
			if (blnByPass)
			{
				// Cleared at once so that only the first notification after the write is treated
				// as bypassed.
				blnByPass = false;

				// _RES file, only AppletRelated
				if (XmlRequestFileName.IndexOf(XML_MSG_RESPONSE, 0) != -1)
				{
					return;
				}
			}

			// Empty means no change or a failed read in ViewHelper_GetString, so nothing is
			// answered.
			if (!XmlRequestFileName.Equals(""))
			{
				// is the file still there?
				if (File.Exists(XmlRequestFileName))
				{
					//
					// load the document using xml-dom
					//
					string strXmlMessage;
					using (StreamReader testKernelFile	= new StreamReader(XmlRequestFileName))
					{
						strXmlMessage	= testKernelFile.ReadToEnd();
					}

					XmlDocument TempXmlDocument	= new XmlDocument();
					// No resolver, so DTDs and external entities in the request file are not
					// fetched.
					TempXmlDocument.XmlResolver	= null;

					try
					{
						// A parse error is swallowed; Load_XmlDoc then gets the empty document and
						// decides whether the request is usable.
						TempXmlDocument.LoadXml(strXmlMessage);
					}
					catch (Exception)
					{
						// continue parsing for proper error messages
					}

					// now load the formatted document (easier to access than c# document)
					if (objXMLHelper.Load_XmlDoc(ref TempXmlDocument, ref objXmlRequest))	
					{
						// ok, DOM is ok, go on
						if (objClsTkDispatcher.IFdtDialogExt_UserDialog(TempXmlDocument, ref objXmlResponse))
						{
							// save C# xml document
							try
							{
								string xmlResponsePath;
								// The reply sits next to the request with "_RES" appended, e.g.
								// "C:\D\REQ.XML" gives "C:\D\REQ.XML_RES".
								xmlResponsePath = XmlRequestFileName + XML_MSG_RESPONSE;

								try
								{
									objXmlResponse.Save(xmlResponsePath);
								}
								catch (Exception e1)
								{
									objDebugging.TraceMessage(TraceLvl.TRC_ERROR, e1.ToString());		//C#
									objDebugging.TraceMessage(TraceLvl.TRC_INFO, "Unable to save: ");	//HMI
								}

								// send back response
								ViewHelper_UserMessage = xmlResponsePath;
							}
							catch (Exception ex1)
							{
								objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Dialog response failed! - " + ex1.Message + " : " + ex1.StackTrace);
								// An empty string is the negative reply; it is also sent when the
								// dispatcher declines, when loading fails or when the file is
								// gone.
								ViewHelper_UserMessage = "";
							}
						}
						else
						{
							ViewHelper_UserMessage = "";
						}
					}
					else 
					{
						ViewHelper_UserMessage = "";
						objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Loading document >>" + XmlRequestFileName + "<< failed!");
					}
				}
				else
				{
					ViewHelper_UserMessage = "";
					objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Document containing the user message not found: " + XmlRequestFileName);
				}
			}
		}

		/// <summary>
		/// register the current dll view
		/// </summary>
		/// <param name="strAppletItemName"></param>
		/// <param name="intAppletItemHandle"></param>
		/// <param name="UserDefined"></param>
		private void ViewHelper_Register(string strAppletItemName, ref int intAppletItemHandle, int UserDefined)
		{
			// register a dll view to AppletItem - register a ProjectCT view to AppletItem, check and react for change notifications
			if (GeneralCodes.S_OK != objAppletItemManager.fncRegisterViewAtAppletItem(strAppletItemName, false, intViewHdl, ref intAppletItemHandle, UserDefined, 0))
				objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Registration for AppletItem failed >>" + strAppletItemName);
		}

        /// <summary>
        /// read the content of an applet item
        /// </summary>
        /// <param name="intAppletItemHandle"></param>
        /// <returns></returns>
        private String ViewHelper_GetString(int intAppletItemHandle)
        {
            String strNewValue  = String.Empty;
            String strOldValue  = String.Empty;

            if (objAppletItemManager.fncGetStringValue(intAppletItemHandle, ref strNewValue) == GeneralCodes.S_OK)
            {
                // a scion workaround
                objPublics.StripZeros(ref strNewValue);

                // Embedded NULs are trimmed; new and old values are compared case-insensitively.
                strNewValue = strNewValue.Trim(new char[] { '\0' });

                if (objAppletItemManager.fncGetStringOldValue(intAppletItemHandle, ref strOldValue) == GeneralCodes.S_OK)
                {
                    // a scion workaround
                    objPublics.StripZeros(ref strOldValue);

                    strOldValue = strOldValue.Trim(new char[] { '\0' }).ToUpperInvariant();

                    // An unchanged value returns empty, so writing the same text twice does not
                    // raise a second event.
                    if (strNewValue.Equals(strOldValue, StringComparison.OrdinalIgnoreCase))
                    {
                        strNewValue = String.Empty;
                    }
                }
                else
                {
                    // Without the old value no comparison is possible, so the change is dropped
                    // rather than maybe handled twice.
                    strNewValue = String.Empty;
                    objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem Failed >> &&private_Fdt&&UserMessageOLD");
                }
            }
            else
            {
                strNewValue = String.Empty;
                objDebugging.TraceMessage(TraceLvl.TRC_ERROR, "Reading AppletItem Failed >> &&private_Fdt&&UserMessage");
            }

            return strNewValue;
        }
	}
}
