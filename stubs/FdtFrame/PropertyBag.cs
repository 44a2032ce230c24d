// Stand-in for the FDT frame application's project storage (the host, which can't be had here): the
// property bag the frame hands to the DTM's Save and Load. It keeps the values in memory, so a dataset
// saved by one DTM can be loaded into a new one.
using System.Collections.Generic;
using Jigfdt.COMInterop;

namespace FdtFrame
{
    public sealed class PropertyBag : UCOMIPropertyBag
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public int Count
        {
            get { lock (values) return values.Count; }
        }

        // A name that was never written reads as null.
        public void Read(string pszPropName, out object pVar, UCOMIErrorLog pErrorLog)
        {
            lock (values)
            {
                values.TryGetValue(pszPropName, out pVar);
            }
        }

        public void Write(string pszPropName, ref object pVar)
        {
            lock (values)
            {
                values[pszPropName] = pVar;
            }
        }
    }
}
