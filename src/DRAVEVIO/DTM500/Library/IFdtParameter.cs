/*
 * COM dual interface for one parameter as a name and a value, both strings.
 * IFbInstanceData.WriteParameterInfo takes it.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [Guid("8D6A0B7E-0A5F-47ED-AB40-41837C6DE1E3"),
        TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFdtParameter
    {
        [DispId(1745027073)]
        string mName { get; set; }

        [DispId(1745027072)]
        string mValue { get; set; }
    }
}
