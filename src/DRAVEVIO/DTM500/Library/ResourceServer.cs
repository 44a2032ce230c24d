/*
 * Serves localized icons, images and strings from file-based .resources sets, exposed to COM
 * clients through the late-bound IResourceServer interface. Each constructor reads a resource
 * directory and base name from a key under HKEY_LOCAL_MACHINE, builds a ResourceManager over them
 * and picks a culture. Later lookups use that shared manager and culture. The FromFile variants
 * build a fresh manager over the same directory for another base name. A null manager or a missing
 * resource set is traced and yields null or an empty string instead of an exception.
 */
namespace DRAVEVIO.DTM500.Library
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Diagnostics;

    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM callers reach these
    /// members only through IResourceServer, which is why every public method is an explicit
    /// interface implementation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ResourceServer : IResourceServer
    {

        #region Variables
        /// <summary>
        /// Stays null when the registry values are missing, or when the string constructor gets
        /// null or empty; lookups then hit the caught NullReferenceException and return null or an
        /// empty string.
        /// </summary>
        private ResourceManager m_ResourceMgr;
        /// <summary>
        /// Passed to every lookup; when it is null, ResourceManager falls back to the thread's
        /// current UI culture.
        /// </summary>
        private CultureInfo m_CulturalInfo;
        /// <summary>
        /// Kept after construction so the FromFile methods can open other base names in the same
        /// directory.
        /// </summary>
        private string strPath = "";
        /// <summary>
        /// Read from HKEY_LOCAL_MACHINE; the two value names below hold the directory and the base
        /// name.
        /// </summary>
        private string strRegistryInfo = @"SOFTWARE\DRAVEVIO\DRAVEVIO DTM500\ResourceInfo";
        private string strRsNameSpace = "ResourceNameSpace";
        private string strRsLocation = "ResourceLocation";
        #endregion
        #region Constructor
        public ResourceServer()
        {
            RegistryKey localMachineKey = Registry.LocalMachine;
            // OpenSubKey returns null when the key is absent, so the null-conditional reads below
            // yield null rather than throwing.
            localMachineKey = localMachineKey.OpenSubKey(strRegistryInfo);
            strPath = localMachineKey?.GetValue(strRsLocation)?.ToString();
            string strNameSpace = localMachineKey?.GetValue(strRsNameSpace)?.ToString();
            if ((strPath != null) && (strNameSpace != null))
            {
                // The null third argument leaves the manager on its default ResourceSet type. The
                // base name and directory must both be present, or no manager is built.
                m_ResourceMgr = ResourceManager.CreateFileBasedResourceManager(strNameSpace, strPath, null);
                // An empty name selects the invariant culture, so lookups read the neutral
                // resource file unless SetCulture changes it.
                m_CulturalInfo = new CultureInfo("");
            }
            else
            {
                Trace.WriteLine("Path for Resource files is missing");
            }
        }
        public ResourceServer(string culture)
        {
            // On null or empty input nothing is set, not even the manager, so every lookup returns
            // null or an empty string.
            if (!string.IsNullOrEmpty(culture))
            {
                RegistryKey localMachineKey = Registry.LocalMachine;
                localMachineKey = localMachineKey.OpenSubKey(strRegistryInfo);
                strPath = localMachineKey?.GetValue(strRsLocation)?.ToString();
                string strNameSpace = localMachineKey?.GetValue(strRsNameSpace)?.ToString();
                if ((strPath != null) && (strNameSpace != null))
                {
                    m_ResourceMgr = ResourceManager.CreateFileBasedResourceManager(strNameSpace, strPath, null);
                }
                else
                {
                    Trace.WriteLine("Path for Resource files is missing");
                }

                // Accepts a hexadecimal LCID with a leading 0x. For example, "0x0409" becomes
                // "0409", which parses to 1033 and gives the en-US culture. Any other text is
                // treated as a culture name such as "de-DE".
                if (culture.Contains("0x"))
                {
                    culture = culture.Substring(2);
                    m_CulturalInfo = new CultureInfo(int.Parse(culture, NumberStyles.HexNumber, System.Globalization.CultureInfo.CurrentCulture));
                }
                else
                {
                    m_CulturalInfo = new CultureInfo(culture);
                }
            }
        }
        public ResourceServer(int culture)
        {
            RegistryKey localMachineKey = Registry.LocalMachine;
            localMachineKey = localMachineKey.OpenSubKey(strRegistryInfo);
            strPath = localMachineKey?.GetValue(strRsLocation)?.ToString();
            string strNameSpace = localMachineKey?.GetValue(strRsNameSpace)?.ToString();
            if ((strPath != null) && (strNameSpace != null))
            {
                m_ResourceMgr = ResourceManager.CreateFileBasedResourceManager(strNameSpace, strPath, null);
            }
            else
            {
                Trace.WriteLine("Path for Resource files is missing");
            }
            // The culture is set even when the manager could not be built; an unknown LCID throws
            // out of the constructor.
            m_CulturalInfo = new CultureInfo(culture);
        }

        #endregion
        #region Public Functions

        /// <summary>
        /// Only replaces the culture, not the manager. An int is taken as an LCID and a string as a
        /// culture name; null or any other type leaves the culture unchanged.
        /// </summary>
        void IResourceServer.SetCulture(object obj)
        {
            if (obj is int)
            {
                m_CulturalInfo = new CultureInfo((int)obj);
            }
            else
            {
                string culName = obj as string;
                if (culName != null)
                {
                    m_CulturalInfo = new CultureInfo(culName);
                }
            }
        }

        Icon IResourceServer.GetIcon(string iconName)
        {
            try
            {
                if (!string.IsNullOrEmpty(iconName))
                {
                    // The cast is not guarded, so a resource that is not an Icon throws
                    // InvalidCastException, which neither catch block handles.
                    return (Icon)m_ResourceMgr.GetObject(iconName, m_CulturalInfo);
                }
                // An empty or null name returns null without touching the manager.
                return null;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
        }

        Image IResourceServer.GetImage(string imageName)
        {
            try
            {
                if (!string.IsNullOrEmpty(imageName))
                {
                    // As with icons, a resource of another type fails the cast and the exception
                    // reaches the caller.
                    return (Image)m_ResourceMgr.GetObject(imageName, m_CulturalInfo);
                }
                return null;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
        }

        Icon IResourceServer.GetIconFromFile(string iconName, string resourceNamespace)
        {
            ResourceManager rm;
            if (!string.IsNullOrEmpty(resourceNamespace))
            {
                // A new manager is built on every call and not cached, so each call opens the
                // named set afresh; an empty namespace reuses the shared manager.
                rm = ResourceManager.CreateFileBasedResourceManager(resourceNamespace, strPath, null);
            }
            else
            {
                rm = m_ResourceMgr;
            }

            try
            {
                if (!string.IsNullOrEmpty(iconName))
                {
                    // The shared culture still applies to the other base name.
                    return (Icon)rm.GetObject(iconName, m_CulturalInfo);
                }
                return null;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
        }

        Image IResourceServer.GetImageFromFile(string imageName, string resourceNamespace)
        {
            ResourceManager rm;
            if (!string.IsNullOrEmpty(resourceNamespace))
            {
                // Same selection as GetIconFromFile: a non-empty namespace gets its own manager
                // over the registry directory, otherwise the shared one is used.
                rm = ResourceManager.CreateFileBasedResourceManager(resourceNamespace, strPath, null);
            }
            else
            {
                rm = m_ResourceMgr;
            }

            try
            {
                if (!string.IsNullOrEmpty(imageName))
                {
                    return (Image)rm.GetObject(imageName, m_CulturalInfo);
                }
                return null;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return null;
            }
        }

        string IResourceServer.GetString(string resourceName)
        {
            try
            {
                if (!string.IsNullOrEmpty(resourceName))
                {
                    string strText = null;
                    strText = m_ResourceMgr.GetString(resourceName, m_CulturalInfo);
                    // A missing key returns the key itself. For example, "BtnOk" with no entry
                    // comes back as "BtnOk", so callers show the key rather than blank text.
                    return (strText == null) ? resourceName : strText;
                }
                // Unlike a missing key, an empty name returns string.Empty.
                return string.Empty;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return string.Empty;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return string.Empty;
            }
        }

        string IResourceServer.GetStringFromFile(string resourceName, string resourceNamespace)
        {
            ResourceManager rm;
            if (!string.IsNullOrEmpty(resourceNamespace))
            {
                // Built per call from the stored directory, like the other FromFile lookups.
                rm = ResourceManager.CreateFileBasedResourceManager(resourceNamespace, strPath, null);
            }
            else
            {
                rm = m_ResourceMgr;
            }

            try
            {
                if (!string.IsNullOrEmpty(resourceName))
                {
                    string strText = null;
                    strText = (rm).GetString(resourceName, m_CulturalInfo);
                    // As in GetString, a key absent from this set is echoed back unchanged.
                    return (strText == null) ? resourceName : strText;
                }
                return string.Empty;
            }
            catch (NullReferenceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return string.Empty;
            }
            catch (MissingManifestResourceException Ex)
            {
                Trace.WriteLine("Error Occured in ResourceServer  " + Ex.StackTrace);
                return string.Empty;
            }
        }
        #endregion
    }
    /// <summary>
    /// The IResourceServer interface
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IResourceServer
    {
        /// <summary>
        /// COM clients bind to these dispatch ids, so changing one breaks existing late-bound
        /// callers even if the method name stays the same.
        /// </summary>
        [DispId(1000)]
        void SetCulture(object obj);
        [DispId(1001)]
            Icon GetIcon(string iconName);
        [DispId(1002)]
            Image GetImage(string imageName);
        [DispId(1003)]
            string GetStringFromFile(string resourceName, string resourceNamespace);
        [DispId(1004)]
            string GetString(string resourceName);
        /// <summary>
        /// The ids jump from 1004 to 1009; the values must still match what existing clients
        /// expect.
        /// </summary>
        [DispId(1009)]
            Icon GetIconFromFile(string iconName, string resourceNamespace);
        [DispId(1010)]
            Image GetImageFromFile(string imageName, string resourceNamespace);
    }
}
