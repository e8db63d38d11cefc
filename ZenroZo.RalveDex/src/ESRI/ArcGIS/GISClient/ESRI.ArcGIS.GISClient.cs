/*
 * Declares managed COM views of GIS client connection objects, so code can open WMS and ArcGIS
 * Server connections and read what they expose. A caller fills a property set and passes it to a
 * factory's Open, which returns a connection interface. The WMS connection yields an IName through
 * FullName, and the server connection yields an enumeration of server object names. Each interface
 * is ComImport with a fixed GUID and an IUnknown-only layout, so the runtime reaches members
 * through vtable slots in declaration order. Members must not be reordered, and new ones must not
 * be inserted ahead of existing ones.
 */
namespace ESRI.ArcGIS.GISClient {
    
    
    /// <summary>
    /// Interface declaration, compiled once in the ArcGIS Engine stand-in (stubs/ESRI.ArcGIS).
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("253C9134-0D0F-45C7-BFDC-D230D0F8CE35")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMSConnectionFactory {
        
        /// <summary>
        /// The property set, the cancel tracker and the returned connection all cross as COM
        /// interface pointers, while hWnd crosses as a plain 32-bit int.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ESRI.ArcGIS.GISClient.IWMSConnection Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IPropertySet pConnectionProperties, [System.Runtime.InteropServices.InAttribute()] int hWnd, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.ITrackCancel pTrackCancel);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("67BC7DE0-0A6D-4BA6-9D26-437C44DBDDF3")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMSConnection {
        
        /// <summary>
        /// The getter and setter take two consecutive vtable slots, getter first, so swapping them
        /// would send each call to the wrong native method.
        /// </summary>
        ESRI.ArcGIS.esriSystem.IName FullName {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get ;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set ;
        }
    }

    /// <summary>
    /// Server counterpart of the WMS factory: its Open takes the same property set and window
    /// handle but no cancel tracker.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("6047C9FC-2D91-420A-A5A2-EB36B7E2FEA2")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGSServerConnectionFactory {
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ESRI.ArcGIS.GISClient.IAGSServerConnection Open([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.IPropertySet pConnectionProperties, [System.Runtime.InteropServices.InAttribute()] int hWnd);
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("657F65FD-9795-40B4-B1CE-E235EF08614C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGSServerConnection {
        
        /// <summary>
        /// Read-only, so only one getter slot exists, and the enumeration comes back as a COM
        /// interface pointer.
        /// </summary>
        ESRI.ArcGIS.GISClient.IAGSEnumServerObjectName ServerObjectNames {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get ;
        }
    }

    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("436BD37C-FE61-4A2E-9D74-1AE6FC8D654D")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAGSServerObjectName {
        
        /// <summary>
        /// Name and Type cross as BSTRs, which the marshaller converts to and from managed strings
        /// on each get and set.
        /// </summary>
        string Name {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }
        
        string Type {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get ;
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set ;
        }
    }
}
