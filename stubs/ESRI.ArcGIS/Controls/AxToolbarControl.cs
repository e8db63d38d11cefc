// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.AxToolbarControl): the toolbar control, a plain WinForms
// control docked as the designer places it (the callers add no commands to it).
using System.ComponentModel;
using System.Windows.Forms;

namespace ESRI.ArcGIS.Controls
{
    public class AxToolbarControl : Control, ISupportInitialize
    {
        public AxHost.State OcxState { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
