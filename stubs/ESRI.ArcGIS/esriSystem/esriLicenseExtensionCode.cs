// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.esriLicenseExtensionCode): extension codes asked of AoInitialize.
namespace ESRI.ArcGIS.esriSystem
{
    public enum esriLicenseExtensionCode
    {
        esriLicenseExtensionCodeNetwork = 1,
        esriLicenseExtensionCode3DAnalyst = 2,
        esriLicenseExtensionCodeSpatialAnalyst = 3
    }
}
