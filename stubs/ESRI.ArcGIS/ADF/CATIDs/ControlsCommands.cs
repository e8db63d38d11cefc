// Stand-in for ArcGIS Engine (ESRI.ArcGIS.ADF.CATIDs.ControlsCommands): registers a COM class under the component
// category of the controls' commands, in the registry key the class's registration function passes.
namespace ESRI.ArcGIS.ADF.CATIDs
{
    public static class ControlsCommands
    {
        /// <summary>The category's id (the stand-in's own).</summary>
        public const string CATID = "{6F4B2A1E-3C5D-4E7F-8A9B-0C1D2E3F4A51}";

        public static void Register(string CLSID)
        {
            CategoryRegistration.Register(CLSID, CATID);
        }

        public static void Unregister(string CLSID)
        {
            CategoryRegistration.Unregister(CLSID, CATID);
        }
    }
}
