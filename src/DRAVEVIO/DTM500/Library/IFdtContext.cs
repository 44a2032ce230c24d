/*
 * Bundles what each IFbInstanceData call receives: a descriptor and a handle for the
 * communication, and another pair for the instance data. m_instanceDataHandle is itself an
 * IFbInstanceData, so a context can point back to that interface.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [Guid("9FAFAED2-4766-4284-8548-B2FE63051AFC"),
        TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFdtContext
    {
        [DispId(1745027073)]
        IFdtCommunicationDescriptor m_communication { get; set; }

        [DispId(1745027072)]
        IFbCommunication m_communicationHandle { get; set; }

        [DispId(1745027075)]
        IFdtInstanceDataDescriptor m_instanceData { get; set; }

        [DispId(1745027074)]
        IFbInstanceData m_instanceDataHandle { get; set; }
    }
}
