// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.esriLicenseStatus): answers of AoInitialize.
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseStatus
    {
        esriLicenseAvailable = 10,
        esriLicenseNotLicensed = 20,
        esriLicenseUnavailable = 30,
        esriLicenseFailure = 40,
        esriLicenseAlreadyInitialized = 50,
        esriLicenseNotInitialized = 60,
        esriLicenseCheckedOut = 70,
        esriLicenseCheckedIn = 80
    }
}
