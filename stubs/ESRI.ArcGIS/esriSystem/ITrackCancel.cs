// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.ITrackCancel / CancelTrackerClass): lets a long
// operation (a draw, a search) be cancelled; Continue answers false once Cancel was called.
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport, Guid("34C20005-4D3C-11D0-92D8-00805F7C28B0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITrackCancel
    {
        void Cancel();
        bool Continue();
        void Reset();
        bool CancelOnClick { get; set; }
        bool CancelOnKeyPress { get; set; }
        int CheckTime { get; set; }
        object Progressor { get; set; }
    }

    public class CancelTrackerClass : ITrackCancel
    {
        private bool m_cancelled;

        public void Cancel() { m_cancelled = true; }
        public bool Continue() { return !m_cancelled; }
        public void Reset() { m_cancelled = false; }
        public bool CancelOnClick { get; set; }
        public bool CancelOnKeyPress { get; set; }
        public int CheckTime { get; set; }
        public object Progressor { get; set; }
    }
}
