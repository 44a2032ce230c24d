// Stand-in for the FDT 1.2 interop types of the frame application, which can't be had here: only the members the DTM implements or calls.
using System;

namespace Jigfdt.COMInterop
{
    // Implemented by the DTM; the frame persists the DTM's dataset through it.
    public interface UCOMIPersistPropertyBag
    {
        void GetClassID(out Guid pClassID);
        void InitNew();
        void Load(UCOMIPropertyBag pPropBag, UCOMIErrorLog pErrorLog);
        void Save(UCOMIPropertyBag pPropBag, bool fClearDirty, bool fSaveAllProperties);
    }

    // Declares GetClassID itself (no base interface), as the DTM implements it once per interface.
    public interface UCOMIPersist
    {
        void GetClassID(out Guid pClassID);
    }

    // Implemented by the frame.
    public interface UCOMIPropertyBag
    {
        void Read(string pszPropName, out object pVar, UCOMIErrorLog pErrorLog);
        void Write(string pszPropName, ref object pVar);
    }

    // Only passed through.
    public interface UCOMIErrorLog
    {
    }
}
