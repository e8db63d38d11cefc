// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IAoInitialize / AoInitializeClass): the licence
// server. There is no licence here: every product and extension is refused, nothing is checked out.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("E01BE902-CC85-4B13-A828-02E789E0DDA9"), CoClass(typeof(AoInitializeClass))]
    public interface AoInitialize : IAoInitialize { }

    [ComImport, Guid("E01BE902-CC85-4B13-A828-02E789E0DDA8"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAoInitialize
    {
        esriLicenseStatus Initialize(esriLicenseProductCode productCode);
        esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode productCode);
        esriLicenseProductCode InitializedProduct();
        esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode extensionCode);
        esriLicenseStatus CheckInExtension(esriLicenseExtensionCode extensionCode);
        esriLicenseStatus IsExtensionCodeAvailable(esriLicenseProductCode productCode, esriLicenseExtensionCode extensionCode);
        bool IsExtensionCheckedOut(esriLicenseExtensionCode extensionCode);
        void Shutdown();
    }

    public class AoInitializeClass : IAoInitialize, AoInitialize
    {
        /// <summary>
        /// This always refuses, unlike ArcGIS, which checks out the product licence when one is
        /// available, so no product is ever initialized here.
        /// </summary>
        public esriLicenseStatus Initialize(esriLicenseProductCode productCode)
        {
            return esriLicenseStatus.esriLicenseNotLicensed;
        }

        public esriLicenseStatus IsProductCodeAvailable(esriLicenseProductCode productCode)
        {
            return esriLicenseStatus.esriLicenseNotLicensed;
        }

        /// <summary>No product was ever initialized.</summary>
        public esriLicenseProductCode InitializedProduct()
        {
            return 0;
        }

        /// <summary>
        /// This answers not-initialized whatever was called before, because Initialize never
        /// succeeds in this stub.
        /// </summary>
        public esriLicenseStatus CheckOutExtension(esriLicenseExtensionCode extensionCode)
        {
            return esriLicenseStatus.esriLicenseNotInitialized;
        }

        public esriLicenseStatus CheckInExtension(esriLicenseExtensionCode extensionCode)
        {
            return esriLicenseStatus.esriLicenseNotInitialized;
        }

        public esriLicenseStatus IsExtensionCodeAvailable(esriLicenseProductCode productCode, esriLicenseExtensionCode extensionCode)
        {
            return esriLicenseStatus.esriLicenseNotLicensed;
        }

        public bool IsExtensionCheckedOut(esriLicenseExtensionCode extensionCode)
        {
            return false;
        }

        public void Shutdown()
        {
        }
    }
}
