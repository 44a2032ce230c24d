using System;
using System.Collections.Generic;
using System.Windows.Forms; //We derive this class from the UserControl
using System.Drawing;	 //We are going to use toolbox attribute

namespace DRAVEVIO.DTM500.Library
{
	[ToolboxBitmapAttribute(typeof(resBitMap),"DRAVEVIO.DTM500.Library.DTGCtrlItem.bmp")]	//When adding to DTGToolbox requires the bitmap name to be same as the namespace ActiveX control.
	/// <summary>
	///This is a UserControl which is placed as a part of every DTMActiveX control. As part of the registration and event handling for every Control custom code is not repeated 
	///instead to that it has the code which is implemented in the DTGCtrlItemHandler
	/// </summary>
	public class DTGCtrlItemHandler : UserControl
	{
		DTGCtrlItemHandlerView objView;		//Object to get UpdataContent and RegisterView
		internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;
		bool blnModified, blnRegisterstatus, blnNewLib;
		IResource objParent;		//Parent to which it is attached as a part
		String strComponentName = "DTGCtrlItemHandler";		//For Debugging purpose 
		List<IRegUnregister> lstControlsEditable;
		List<IRegUnregister> lstControlsOriginal;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Constructor for this control.
		/// </summary>
		public DTGCtrlItemHandler()
		{
			InitializeComponent();
			lstControlsOriginal = new List<IRegUnregister>();
			lstControlsEditable = new List<IRegUnregister>();

			// Kept hidden; it only manages the controls beside it.
			this.Visible = false;
		}

		/// <summary>
		/// To Register the control
		/// </summary>
		/// <param name="appletItemManagerRef">object of IAppletItemManager</param>
		/// <param name="parent">parent on which it is to be registered</param>
		public void Register(IAppletItemManager appletItemManagerRef, IResource parent)
		{
			// A second Register is ignored until UnRegister sets objView back to null.
			if (objView == null)
			{
				try
				{
					objView = new DTGCtrlItemHandlerView();
					objView.SetControlRef=this;
					// The view's SetAppletItemManagRef uses this stored manager rather than the
					// one it is passed, so this must be set before RegisterView.
					objView.AppletItemManager = appletItemManagerRef;
					// Must be set before RegisterControls, which passes it to each control's
					// Register.
					objParent = parent;
					GeneralCodes genRetVal;

					genRetVal = objView.RegisterView();
					if (genRetVal == GeneralCodes.S_OK)
					{
						// blnRegisterstatus becomes true only when every control in the parent
						// registered.
						genRetVal = RegisterControls();
					}
				}
				catch (NullReferenceException e)
				{
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Register exited with exception: " + e.Message + "\t" + e.StackTrace);
				}
			}
		}

		/// <summary>
		/// register the dynamic controls
		/// historyinstances bugs HistoryTable zoomIn/zoomOut error fixes
		/// </summary>
		/// <param name="objControl"></param>
		/// <returns></returns>
		public GeneralCodes RegisterDynamic(Control objControl)
		{
			// Does nothing and still returns OK when Register has not created the view yet, and
			// also after a caught NullReferenceException.
			if (objView != null)
			{
				try
				{
					if (!GetIRegUnRegControls(objControl))
					{
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls are Registered for " + this.Parent.Name);
						return GeneralCodes.E_FAIL;
					}
					else
					{
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls are Unregistered for " + objControl.Name);
					}
				}
				catch (NullReferenceException e)
				{
					objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Register exited with exception: " + e.Message + "\t" + e.StackTrace);
				}
			}

			return GeneralCodes.S_OK;
		}
		/// <summary>
		/// To Determine whether the value is updated - to be called before Commit, this calls the same function of the individual registered controls based on this it determines
		/// </summary>
		/// <returns></returns>
		public DataState ControlDataModifiedStatus()
		{
			DataState genRetVal;
			if (blnRegisterstatus == false)
			{
				return DataState.VALID_DATA_NOT_MODIFIED;
			}
			try
			{
				blnModified = false;
				genRetVal = DataState.VALID_DATA_NOT_MODIFIED;
				// Once any registered control carries Tag "1" or "0", untagged controls are no
				// longer asked.
				if (blnNewLib)
				{
					foreach (IRegUnregister objControl in lstControlsEditable)
					{
						// The first Invalid answer ends the loop, so later controls are not
						// queried. An empty list yields NoDataChange.
						genRetVal = objControl.ControlDataChanged();
						if (genRetVal == DataState.INVALID_DATA_MODIFIED)
						{
							return DataState.INVALID_DATA_MODIFIED;
						}
						else if (genRetVal == DataState.VALID_DATA_MODIFIED)
						{
							blnModified = true;
						}
					}
				}
				else
				{
					foreach (IRegUnregister objControl in lstControlsOriginal)
					{
						genRetVal = objControl.ControlDataChanged();
						if (genRetVal == DataState.INVALID_DATA_MODIFIED)
						{
							return DataState.INVALID_DATA_MODIFIED;
						}
						else if (genRetVal == DataState.VALID_DATA_MODIFIED)
						{
							blnModified = true;
						}
					}		
				}
				if (blnModified)
				{
					return DataState.VALID_DATA_MODIFIED;
				}
				else
				{
					return DataState.VALID_DATA_NOT_MODIFIED;
				}

			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				return DataState.VALID_DATA_NOT_MODIFIED;
			}
		}


		/// <summary>
		/// To Discard the values that are not been commited - to be called before Commit, the same would be called for all the registered controls that have the Tag (EED) '1' and based on this return value the button would be enabled/disabled
		/// </summary>
		/// <returns></returns>
		public bool DiscardDataChanges()
		{
			if (blnRegisterstatus == false)
			{
				return false;
			}
			try
			{
				if (blnNewLib)
				{
					foreach (IRegUnregister objControl in lstControlsEditable)
					{
						// Stops at the first control that refuses. Controls before it have already
						// discarded, and those after keep their changes.
						if (!objControl.DiscardParameterChange())
						{
							objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls have discarded data for " + this.Parent.Name);
							return false;
						}
					}
				}

				else
				{
					foreach (IRegUnregister objControl in lstControlsOriginal)
					{
						if (!objControl.DiscardParameterChange())
						{
							objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls have discarded data for " + this.Parent.Name);
							return false;
						}

					}
				}

				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls have discarded data for " + this.Parent.Name);
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				return false;
			}
			return true;
		}


		/// <summary>
		/// To Commit the change, This would be called only for registered control with teh Tag '1'
		/// this should be called only after calling ControlDataModifiedStatus else individual controls shall return error
		/// </summary>
		/// <returns></returns>
		public bool CommitDataChanges()
		{
			// Before registration has completed, callers get false rather than an exception.
			if (blnRegisterstatus == false)
			{
				return false;
			}
			try
			{
				if (blnNewLib)
				{
					foreach (IRegUnregister objControl in lstControlsEditable)
					{
						// Stops at the first failing control. Controls before it have already
						// committed and those after have not, so a partial commit is possible.
						if (!objControl.CommitParameterChange())
						{
							objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls have commited for " + this.Parent.Name);
							return false;
						}
					}
				}


				else
				{
					foreach (IRegUnregister objControl in lstControlsOriginal)
					{
						if (!objControl.CommitParameterChange())
						{
							objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls have commited for " + this.Parent.Name);
							return false;
						}

					}

				}

				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls have commited for " + this.Parent.Name);
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				return false;
			}
			return true;
		}


		/// <summary>
		/// To UnRegister the control
		/// </summary>
		public void UnRegister()
		{
			// Controls are unregistered even when registration never completed, but the view is
			// unregistered whenever Register created it. objView is cleared either way so Register can run
			// again.
			UnRegisterControls();
			try
			{
				if (objView != null)
				{
					objView.UnRegisterView();
				}
				objView = null;
				blnRegisterstatus = false;
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnResiter exited with exception: " + e.Message + "\t" + e.StackTrace);
			}
		}

		/// <summary>
		/// To register the AppletItems on the ActiveX and push it as references to the object which is passed as the parameter to Register
		/// </summary>
		/// <returns></returns>
		internal GeneralCodes RegisterControls()
		{
			GeneralCodes genRetVal=GeneralCodes.E_FAIL;
			try
			{
				// Walks the siblings in the parent, including this hidden control, and descends
				// into containers through GetIRegUnRegControls.
				foreach (Control objItem in this.Parent.Controls)
				{
					if (!GetIRegUnRegControls(objItem))
					{
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls are Registered for " + this.Parent.Name);
						return GeneralCodes.E_FAIL;
					}
				}
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls are Unregistered for " + this.Parent.Name);
				blnRegisterstatus = true;
				genRetVal = GeneralCodes.S_OK;
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "RegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
			}
			return genRetVal;
		}

		/// <summary>
		/// Ingress dynamicly created controls are registered
		/// </summary>
		/// <param name="objCtrl"></param>
		/// <returns></returns>
		private bool GetIRegUnRegControls(Control objCtrl)
		{
			bool blnRet = true;
			try
			{
				IRegUnregister objControl = objCtrl as IRegUnregister;
				if (objControl != null)
				{
					// A Tag of "1" puts the control in the editable list. A Tag of "1" or "0" also
					// sets blnNewLib, after which the modified check, discard and commit use only
					// the editable list. Tag is compared with Equals, so only a string tag
					// matches.
					if (objCtrl.Tag != null && objCtrl.Tag.Equals("1"))
					{
						blnNewLib = true;
						lstControlsEditable.Add(objControl);
					}
					else if (objCtrl.Tag != null && objCtrl.Tag.Equals("0"))
					{
						blnNewLib = true;
					}

					// Registration uses objView.AppletItemManager, so objView must exist before
					// this walk. On failure, every control in lstControlsOriginal is unregistered
					// and both lists are cleared. That includes this control if it was already put
					// in the editable list.
					if (objControl.Register(objView.AppletItemManager, objParent) != GeneralCodes.S_OK)
					{
						UnRegisterControls();
						return false;
					}

					lstControlsOriginal.Add(objControl);
				}
				else if (objCtrl.Controls.Count > 0)
				{
					foreach (Control item in objCtrl.Controls)
					{
						// Stops at the first child that fails, and later siblings are not visited.
						blnRet &= GetIRegUnRegControls(item);

						if (blnRet == false)
							return blnRet;
					}
				}
				return blnRet;
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Exception in Registration " + e.Message + "\t" + e.StackTrace);
				return false;
			}
			catch (ObjectDisposedException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "Exception in Registration " + e.Message + "\t" + e.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// to refresh the control resource string
		/// </summary>
		/// <returns></returns>
		public GeneralCodes RefreshResourceString()
		{
			try
			{
				// Uses lstControlsOriginal whatever the tags, and stops at the first control that
				// fails.
				foreach (IRegUnregister objControl in lstControlsOriginal)
				{
					if (!objControl.RefreshResourceString())
					{
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "Not All controls are Refreshed for " + this.Parent.Name);
						return GeneralCodes.E_FAIL;
					}
				}
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls are Refreshed for " + this.Parent.Name);
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				return GeneralCodes.E_FAIL;
			}
			return GeneralCodes.S_OK;
		}

		/// <summary>
		/// To unregister the dynamic controls - passed by the 
		/// historyinstances bugs HistoryTable zoomIn/zoomOut error fixes
		/// </summary>
		/// <param name="objControl">control</param>
		/// <returns></returns>
		public GeneralCodes UnregisterDynamicControls(Control objControl)
		{
			GeneralCodes genRetVal = GeneralCodes.S_OK;
			try
			{
				// Only the children of objControl are visited, not objControl itself. A failing
				// unregister is recorded, but the walk continues and the control is still removed
				// from both lists.
				foreach (Control objItem in objControl.Controls)
				{
					IRegUnregister objControlregister = objItem as IRegUnregister;
					if (objControlregister != null)
					{
						if (objControlregister.UnRegister() != GeneralCodes.S_OK)
						{
							objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "UnRegisterControls- Failure unregistering DTGControl - " + ((Control)objControlregister).Name);
							genRetVal = GeneralCodes.E_FAIL;
						}
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls are Unregistered for " + ((Control)objControlregister).Name);
						lstControlsEditable.Remove(objControlregister);
						lstControlsOriginal.Remove(objControlregister);
					}

					if (objControlregister == null && objItem.HasChildren == true)
					{
						UnregisterDynamicControls(objItem);
					}
				}
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				genRetVal = GeneralCodes.E_FAIL;
			}

			return genRetVal;
		}
		/// <summary>
		/// UnResgister the registered controls
		/// </summary>
		/// <returns></returns>
		internal GeneralCodes UnRegisterControls()
		{
			GeneralCodes genRetVal = GeneralCodes.S_OK;
			try
			{
				// Every control is asked to unregister even after a failure. The result is
				// UnknownError if any failed.
				foreach (IRegUnregister objControl in lstControlsOriginal)
				{
					if (objControl.UnRegister() != GeneralCodes.S_OK)
					{
						objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Warning, "UnRegisterControls- Failure unregistering DTGControl - " + ((Control)objControl).Name);
						genRetVal = GeneralCodes.E_FAIL;
					}
				}
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Informational, "All controls are Unregistered for " + this.Parent.Name);
				// The lists are cleared only when the loop finished without an exception.
				lstControlsEditable.Clear();
				lstControlsOriginal.Clear();
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UnRegisterControls exited with exception: " + e.Message + "\t" + e.StackTrace);
				genRetVal = GeneralCodes.E_FAIL;
			}

			return genRetVal;
		}

		/// <summary>
		/// To refresh the DTG Controls
		/// </summary>
		public void UpdateDTGControls()
		{
			UpdateControls();
		}

		/// <summary>
		/// This is the work around to Update only the DTG controls and not all the contorls in the Active Form.
		/// </summary>
		private void UpdateControls()
		{
			Control objControl = new Control();

			try
			{
				// Only a parent whose type is exactly Form takes this branch. Any other parent,
				// including a subclass of Form, is cast to UserControl.
				if (this.Parent.GetType() == typeof(Form))
				{
					Form objForm = this.Parent as Form;
					objControl = objForm.ActiveControl;
				}
				else
				{
					UserControl objUserControl = this.Parent as UserControl;
					objControl = objUserControl.ActiveControl;
				}
				if (objControl != null)
				{
					IRegUnregister objIRegUnreg = objControl as IRegUnregister;

					if (objIRegUnreg != null)
					{
						// Only the active control is touched, and only if it implements
						// IRegUnregister. Any refresh comes from that control's own Text setter.
						objControl.Text = objControl.Text;
					}
				}
			}
			catch (NullReferenceException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UpdateControls exited with exception: " + e.Message + "\t" + e.StackTrace);
			}
			catch (IndexOutOfRangeException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UpdateControls exited with exception: " + e.Message + "\t" + e.StackTrace);
			}
			catch (ObjectDisposedException e)
			{
				objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Error, "UpdateControls exited with exception: " + e.Message + "\t" + e.StackTrace);
			}
		}
		/// <summary>
		/// Property to Determine status of if the control is Registered or not - this shall be set whenever the UnRegister is called
		/// </summary>
		public bool RegisterStatus
		{
			get
			{
				return blnRegisterstatus;
			}
			set
			{
				// Setting this changes only the flag; the lists and the view registration stay as
				// they are.
				blnRegisterstatus = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "DTGCtrlItemHandler";
			this.ResumeLayout(false);
		}
	}
}

#if REPEATED_CLASS // built from src/resBitMap.cs
/// <summary>
/// Type used to locate the toolbox bitmap resource
/// </summary>
internal class resBitMap
{
	public resBitMap()
	{
	}
}
#endif
