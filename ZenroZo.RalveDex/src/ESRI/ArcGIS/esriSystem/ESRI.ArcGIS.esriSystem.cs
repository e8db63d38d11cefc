/*
 * Declares IName, which IWMSConnection.FullName returns; its one method, Open, hands back the
 * named object as an IUnknown pointer, so the result must be cast to the expected interface.
 */
namespace ESRI.ArcGIS.esriSystem {
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4BA33331-D55F-11D1-8882-0000F877762D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IName {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        object Open();
    }
}
