// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.esriLicenseProductCode): product codes asked of AoInitialize.
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseProductCode
    {
        esriLicenseProductCodeEngine = 10,
        esriLicenseProductCodeEngineGeoDB = 20,
        esriLicenseProductCodeArcServer = 30,
        esriLicenseProductCodeBasic = 40,
        esriLicenseProductCodeArcView = 40,
        esriLicenseProductCodeStandard = 50,
        esriLicenseProductCodeArcEditor = 50,
        esriLicenseProductCodeAdvanced = 60,
        esriLicenseProductCodeArcInfo = 60
    }
}
