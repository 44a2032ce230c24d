using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace DRAVEVIO.DTM500.Library
{
    /// <summary>
    /// Finds the class that a ProgID names among the loaded assemblies: Type.GetTypeFromProgID
    /// needs COM activation, which Mono does not have.
    /// </summary>
    public static class ProgIdLookup
    {
        /// <summary>
        /// Returns the type whose [ProgId] or full name equals progId (ignoring case), or null.
        /// </summary>
        public static Type FindType(string progId)
        {
            if (string.IsNullOrEmpty(progId))
            {
                return null;
            }
            foreach (Assembly objAssembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] arrTypes;
                try
                {
                    arrTypes = objAssembly.GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    arrTypes = ex.Types;
                }
                foreach (Type objType in arrTypes)
                {
                    if (objType == null)
                    {
                        continue;
                    }
                    ProgIdAttribute objProgId = (ProgIdAttribute)Attribute.GetCustomAttribute(objType, typeof(ProgIdAttribute), false);
                    if (string.Equals(objType.FullName, progId, StringComparison.OrdinalIgnoreCase)
                        || (objProgId != null && string.Equals(objProgId.Value, progId, StringComparison.OrdinalIgnoreCase)))
                    {
                        return objType;
                    }
                }
            }
            return null;
        }
    }
}
