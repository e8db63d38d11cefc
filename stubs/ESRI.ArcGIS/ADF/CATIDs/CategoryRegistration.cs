// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.CATIDs): the registry work shared by the category classes:
// "Implemented Categories\{catid}" under the class's key (a key given from HKEY_CLASSES_ROOT or below it).
using Microsoft.Win32;

namespace ESRI.ArcGIS.ADF.CATIDs
{
    internal static class CategoryRegistration
    {
        private const string Root = "HKEY_CLASSES_ROOT\\";

        private static string SubKey(string regKey, string catid)
        {
            string key = regKey ?? "";
            if (key.StartsWith(Root, System.StringComparison.OrdinalIgnoreCase))
                key = key.Substring(Root.Length);
            return key.TrimEnd('\\') + "\\Implemented Categories\\" + catid;
        }

        internal static void Register(string regKey, string catid)
        {
            using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(SubKey(regKey, catid)))
            {
            }
        }

        internal static void Unregister(string regKey, string catid)
        {
            Registry.ClassesRoot.DeleteSubKey(SubKey(regKey, catid), false);
        }
    }
}
