/*
 * Declares the COM contract of a command, which a host queries through read-only getters for its
 * state (Enabled, Checked), its display and help text, a help context ID, a bitmap value and a
 * category. It then calls OnCreate to hand over a hook object, or OnClick to run the command.
 * Declaration order fixes the vtable layout.
 */
namespace ESRI.ArcGIS.SystemUI {
    
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("36B06538-4437-11D1-B970-080009EE4E51")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommand {
        
        bool Enabled { get ; }
        
        bool Checked { get ; }
        
        string Name { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        string Caption { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        string Tooltip { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        string Message { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        string HelpFile { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        int HelpContextID { get ; }
        
        int Bitmap { get ; }
        
        string Category { [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] get ; }
        
        /// <summary>
        /// Hook is marshalled as IDispatch, so the object passed must be reachable from COM through
        /// a dispatch interface.
        /// </summary>
        void OnCreate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Hook);
        
        void OnClick();
    }
}
