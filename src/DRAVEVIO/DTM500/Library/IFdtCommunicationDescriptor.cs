/*
 * COM dual interface describing a communication by a byte category and a string name, both
 * read-write properties. IFdtContext holds one as m_communication.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [Guid("5097F1AF-4DC3-4EF4-B834-1BAA77F166B7"),
        TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFdtCommunicationDescriptor
    {
        [DispId(1745027072)]
        byte m_category { get; set; }

        [DispId(1745027073)]
        string m_name { get; set; }
    }
}
