namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;
    using Jigfdt.Fdt100;

    /// <summary>
    /// The IFDT12_IApp Class defines all methods for a given template method class implementation.
    /// IFDT12_IApp is the FDT Api Client Interface in version 1.2
    /// IFDT12_IApp IID      = "{5E0B4D54-CB06-4E18-B955-D5CA791CAA48}"
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [GuidAttribute("5E0B4D54-CB06-4E18-B955-D5CA791CAA48")]
    public interface IFDT12_IApp
    {
        /// <summary>
        /// Mirrors the address and communication members of ICServerRequest for COM callers.
        /// </summary>
        [DispId(1610809347)]
        void fncGetAddressInfo(ref string FDT_Tag, ref string AddressInfo);

        [DispId(1610809346)]
        void fncSetAddressInfo(string FDT_Tag, string AddressInfo);

        /// <summary>
        /// Only this member returns a status; the others are void.
        /// </summary>
        [DispId(1610809344)]
        GeneralCodes fncSetCommunication(IFdtCommunication communication);

        [DispId(1610809345)]
        void fncSetSchemaPath(string XMLSchemaPath);
    }    
}
