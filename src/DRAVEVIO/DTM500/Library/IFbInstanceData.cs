/*
 * COM dual dispatch interface for instance data. Every call identifies the instance by an
 * IFdtContext together with an InstanceID string. The interface covers opening and closing an
 * instance and reading, writing, describing and deleting its parameters.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System.Runtime.InteropServices;

    [Guid("6E58B342-C332-4B10-8CB7-38836DFD345A"),
        TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IFbInstanceData
    {
        [DispId(1610809350)]
        void CloseInstance(IFdtContext Context, string InstanceID);

        [DispId(1610809348)]
        void DeleteParameter(IFdtContext Context, string InstanceID, string FdtName);

        [DispId(1610809344)]
        string fncC2VBString(ref object cstring);

        /// <summary>
        /// sConnection is ref, so it can carry a connection string in and a changed one back out.
        /// </summary>
        [DispId(1610809349)]
        void OpenInstance(IFdtContext Context, string InstanceID, ref string sConnection);

        /// <summary>
        /// Parameter values are untyped: ReadParameter returns an object and WriteParameter takes
        /// one.
        /// </summary>
        [DispId(1610809345)]
        object ReadParameter(IFdtContext Context, string InstanceID, string Name);

        [DispId(1610809346)]
        void WriteParameter(IFdtContext Context, string InstanceID, string Name, object ParameterValue);

        [DispId(1610809347)]
        void WriteParameterInfo(IFdtContext Context, string InstanceID, IFdtParameter Parameter);
    }
}
