/*
 * COM dual interface that names an instance-data set through one read-write string; IFdtContext
 * holds it as m_instanceData.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [Guid("F960188A-4D18-4958-972E-2FBF25A6D1A0"),
        TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFdtInstanceDataDescriptor
    {
        [DispId(1745027072)]
        string m_name { get; set; }
    }
}
