/*
 * Wraps a library control so it can run as a page: the control fills the host, and Init links it
 * to the DTM in a fixed order, stopping with false at the first step that fails. Init takes the
 * start view as its resource source, registers this host as a view, starts the form by its prog id
 * through the applet item manager, and finally registers the wrapped control with that manager and
 * this host. Most IResource members then forward to the start view, so they need Init to have run;
 * the IView members only report success. PrepareToRelease undoes the registrations.
 */
using System.Drawing;
using System.Windows.Forms;
using DRAVEVIO.DTM500.Library;
using Jigfdt.Fdt100;

namespace GaldeFen
{
    /// <summary>
    /// Lets ShowControl open a library control that registers itself through IRegUnregister (Observe,
    /// the displays, the charts) as a page: it starts the page's view like the ActiveX pages do and
    /// registers the control with the applet item manager and the start view's resources.
    /// </summary>
    internal sealed class ControlHost : UserControl, IResource, IDtmActiveXControl, IView
    {
        /// <summary>
        /// Must implement IRegUnregister, or the casts in Init and PrepareToRelease throw
        /// InvalidCastException.
        /// </summary>
        private readonly Control objControl;
        private readonly string strProgId;
        private IResource objResource;
        private IAppletItemManager objAppletItemManager;

        internal ControlHost(Control control, string progId)
        {
            this.objControl = control;
            this.strProgId = progId;
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
        }

        bool IDtmActiveXControl.Init(string invokeId, string functionCall, IDtm dtm)
        {
            // The dtm argument must also implement IFDTManagerCallback, or this cast throws.
            IFDTManagerCallback objFDTManagerRef = (IFDTManagerCallback)dtm;
            this.objResource = (IResource)objFDTManagerRef.FetchStartAlwaysView();
            IView objView = this;
            if (!objFDTManagerRef.InvokeSVAppletRegisterView(ref objView, invokeId, functionCall))
                return false;
            this.objAppletItemManager = objFDTManagerRef.FetchAppletItemmanager();
            if (this.objAppletItemManager.fncStartFormbyRef(ref objView, this.strProgId) != GeneralCodes.S_OK)
                return false;
            // Passing this host as the resource sends the control's resource and audit-trail calls
            // through the forwarding members below.
            return ((IRegUnregister)this.objControl).Register(this.objAppletItemManager, this) == GeneralCodes.S_OK;
        }

        bool IDtmActiveXControl.PrepareToRelease()
        {
            ((IRegUnregister)this.objControl).UnRegister();
            // Null when Init stopped before it fetched the manager; UnRegister above runs either
            // way.
            if (this.objAppletItemManager != null)
                this.objAppletItemManager.fncUnRegisterView(this);
            return true;
        }

        string IResource.GetTextFromResource(string ResourceId)
        {
            return this.objResource.GetTextFromResource(ResourceId);
        }

        Image IResource.GetImageFromResource(string ResourceId)
        {
            return this.objResource.GetImageFromResource(ResourceId);
        }

        Icon IResource.GetIconFromResource(string ResourceId)
        {
            return this.objResource.GetIconFromResource(ResourceId);
        }

        void IResource.PerformAuditTrailVariableEvent(string ParameterName, string ChangedFrom, string ChangedTo)
        {
            this.objResource.PerformAuditTrailVariableEvent(ParameterName, ChangedFrom, ChangedTo);
        }

        bool IResource.IsLaunchedfromMDI
        {
            // The value is never stored, and the easy-setup members below do nothing.
            set { }
        }

        void IResource.UpdateParameterDataState(string ObjectName, DataState ParameterState)
        {
            this.objResource.UpdateParameterDataState(ObjectName, ParameterState);
        }

        void IResource.IsLaunchedFromEasySetUp()
        {
        }

        void IResource.NextClickedinEasySetup(ref int NextControlIndex, ref bool IsLastControl, ref bool IsError)
        {
        }

        ViewResult IView.Destroy()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Hide()
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.NotifyChanged(int lAppletItemHandle, bool bShadowValue, int lStateInfo, int lUserlong)
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.SetAppletItemManagRef(int lViewHandle, IAppletItemManager clsAppletItemManager)
        {
            return ViewResult.S_OK;
        }

        ViewResult IView.Show()
        {
            return ViewResult.S_OK;
        }
    }
}
