/*
 * Hosts a device page that splits into a menu tree on the left and a scrolling panel area holding
 * two panels, of which one is shown at a time. Init links the page to its frame: it takes the
 * callback interface, registers the page as a view, starts the form, fills the tree and starts the
 * upload sequence. When the item manager calls SetAppletItemManagRef, the page creates its item
 * set and registers the burst panel and three device items. NotifyChanged then passes each changed
 * item's value to the wired panel on the UI thread. PrepareToRelease undoes the registrations and
 * drops every reference Init and SetAppletItemManagRef set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;
using Telerik.WinControls.UI;

namespace CYSAVIK
{
    /// <summary>
    /// The Parameterize page of the main window: the tree that DTMHelper builds from the
    /// description's Parameterize menu, and the panel of the chosen node (BurstMessage1, Dwired),
    /// which it hands the start view and the values it shows, reading the panel's data on showing it.
    /// </summary>
    public sealed class ParameterizePage : UserControl, IView, IResource, IDtmActiveXControl
    {
        private const string strComponentName = "NHU200-WL HART Parameterize";
        private readonly RadTreeView radTreeView1 = new RadTreeView();
        private readonly Panel pnlHostArea = new Panel();
        private readonly DTGCtrlItemHandler dtgCtrlItemHandler1 = new DTGCtrlItemHandler();
        private readonly BurstMessage1 objBurst = new BurstMessage1();
        private readonly Dwired objWired = new Dwired();
        private IFDTManagerCallback objFDTManagerRef;
        private IAlwaysView objAlwaysView;
        private IAppletItemManager objAppManager;
        private DTGSVItems objSvItems;
        internal DTGDebuggerHelper objDTGDebuggerHelper = DTGDebuggerHelper.GetInstance;

        public ParameterizePage()
        {
            radTreeView1.Dock = DockStyle.Left;
            radTreeView1.Width = 180;
            radTreeView1.NodeMouseUp += new RadTreeView.TreeViewMouseEventHandler(radTreeView1_NodeMouseUp);
            pnlHostArea.Dock = DockStyle.Fill;
            pnlHostArea.AutoScroll = true;
            // The wired panel starts hidden, so the burst panel is shown first, matching the
            // upload sequence that Init starts.
            objWired.Visible = false;
            pnlHostArea.Controls.Add(objBurst);
            pnlHostArea.Controls.Add(objWired);
            // The item handler is never shown; it is only used to register and unregister with the
            // item manager.
            dtgCtrlItemHandler1.Visible = false;
            // The fill panel is added before the tree, which puts it in front in z-order. Docking
            // lays out the tree on the left first, and the panel then fills what is left.
            Controls.Add(pnlHostArea);
            Controls.Add(radTreeView1);
            Controls.Add(dtgCtrlItemHandler1);
        }

        bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
        {
            // A dtm that lacks the callback interface makes Init fail before any state is set.
            objFDTManagerRef = dtm as IFDTManagerCallback;
            if (objFDTManagerRef == null)
            {
                return false;
            }
            objAlwaysView = (IAlwaysView)objFDTManagerRef.FetchStartAlwaysView();
            IView objIView = this;
            if (!objFDTManagerRef.InvokeSVAppletRegisterView(ref objIView, invokeId, functionCall))
            {
                objDTGDebuggerHelper.DTGTraceMessage(strComponentName, Severity.Critical, "Returning since not registered.");
                return false;
            }
            objAppManager = objFDTManagerRef.FetchAppletItemmanager();
            // The form is started by this name; any status other than S_OK aborts Init after the
            // view is already registered.
            if (objAppManager.fncStartFormbyRef(ref objIView, "CYSAVIK.ParameterizePage") != GeneralCodes.S_OK)
            {
                return false;
            }
            // DTMHelper gets whatever item set SetAppletItemManagRef has created by this point.
            DTMHelper.objSvItems = objSvItems;
            DTMHelper.objAlwaysView = objAlwaysView;
            // A readonly field cannot be passed by ref outside the constructor, so the tree goes
            // through a local.
            RadTreeView objTree = radTreeView1;
            DTMHelper.MakeTree(ref objTree, Constants.MENU_PARAMETERIZE);
            radTreeView1.ExpandAll();
            objAlwaysView.StartSequence(Constants.SEQUENCE_PARAM_UPLOAD, true, false);
            return true;
        }

        bool IDtmActiveXControl.PrepareToRelease()
        {
            // Registrations are undone before the references are cleared, because unregistering
            // needs objAppManager.
            dtgCtrlItemHandler1.UnRegister();
            if (objAppManager != null)
            {
                // The burst panel was registered on its own in SetAppletItemManagRef, so it is
                // unregistered on its own.
                objAppManager.fncUnRegisterView(objBurst);
                objAppManager.fncUnRegisterView(this);
            }
            if (objSvItems != null)
            {
                objSvItems.Dispose();
            }
            objSvItems = null;
            objAppManager = null;
            objAlwaysView = null;
            objFDTManagerRef = null;
            return true;
        }

        // A node tagged with a panel's menu item shows that panel and reads its data.
        private void radTreeView1_NodeMouseUp(object sender, RadTreeViewEventArgs e)
        {
            // A node without a tag converts to an empty string, which matches neither constant, so
            // clicking it does nothing.
            string strTag = Convert.ToString(e.Node.Tag);
            if (strTag == Constants.MENU_BURSTMESSAGE1 || strTag == Constants.WIRECONNECTION)
            {
                // For example, a BurstMessage1 tag shows objBurst and restarts the upload
                // sequence; a wire-connection tag shows objWired and runs the diagnosis read.
                objBurst.Visible = strTag == Constants.MENU_BURSTMESSAGE1;
                objWired.Visible = !objBurst.Visible;
                objAlwaysView.StartSequence(objBurst.Visible ? Constants.SEQUENCE_PARAM_UPLOAD : Constants.SEQUENCE_DIAGNOSIS_READ, true, false);
            }
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            // The item set is created here, so objSvItems is null until the item manager makes
            // this call.
            objSvItems = new DTGSVItems(clsAppletItemManager, lViewHandle);
            dtgCtrlItemHandler1.Register(clsAppletItemManager, this);
            objBurst.SetAlwaysViewObject(objAlwaysView);
            objBurst.ApplyResources(objAlwaysView);
            clsAppletItemManager.fncRegisterView(objBurst);
            objWired.ApplyDWiredResources(objAlwaysView);
            // These three items feed NotifyChanged. io_status goes to UpdateIOstatus, and the two
            // counters go to UpdateValues by name.
            objSvItems.Register(DataTypeId.DataTypeId_UInt, "stat_STX_cnt", false, DTGSVItemType.OBJECT);
            objSvItems.Register(DataTypeId.DataTypeId_UInt, "stat_ACK_cnt", false, DTGSVItemType.OBJECT);
            objSvItems.Register(DataTypeId.DataTypeId_UInt, "io_status", false, DTGSVItemType.OBJECT);
            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            // Before SetAppletItemManagRef or after release there is no item set, so the
            // notification fails with E_FAIL.
            DTGSVItem objItem = objSvItems == null ? null : objSvItems.GetItemByHandle(lAppletItemHandle);
            if (objItem == null)
            {
                return ViewResult.E_FAIL;
            }
            // The value is read on the calling thread and captured, so the UI update uses that
            // value even if it runs later.
            object objValue = objSvItems.GetItemCurrentValue(objItem);
            MethodInvoker update = delegate
            {
                if (objItem.ItemName == "io_status")
                    objWired.UpdateIOstatus(objValue);
                else
                    objWired.UpdateValues(objItem.ItemName, objValue);
            };
            // BeginInvoke posts the update without waiting, so the caller's thread is not blocked
            // by the UI thread.
            if (InvokeRequired)
                BeginInvoke(update);
            else
                update();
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

        string IResource.GetTextFromResource(string ResourceId)
        {
            // Resource lookups return null before Init and after release.
            return objAlwaysView == null ? null : objAlwaysView.LoadResString(ResourceId);
        }

        Image IResource.GetImageFromResource(string ResourceId)
        {
            return objAlwaysView == null ? null : objAlwaysView.LoadResImage(ResourceId) as Image;
        }

        Icon IResource.GetIconFromResource(string ResourceId)
        {
            return objAlwaysView == null ? null : objAlwaysView.LoadResIcon(ResourceId) as Icon;
        }

        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            objFDTManagerRef.ProcessAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }

        bool IResource.IsLaunchedfromMDI
        {
            // The setter discards the value, and the page keeps no MDI state.
            set { }
        }

        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
        }

        void IResource.IsLaunchedFromEasySetUp()
        {
        }

        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
        }
    }
}
