// Stand-in for the native simple-scene control's type library (SIMPLESCENECONTROLLib._IDCISimpleSceneEvents): its event interface.
using System.Runtime.InteropServices;

namespace SIMPLESCENECONTROLLib
{
    public interface _IDCISimpleSceneEvents
    {
        [DispId(1)]
        void SelectObject([MarshalAs(UnmanagedType.BStr)] string layerName, int objectID);
    }
}
