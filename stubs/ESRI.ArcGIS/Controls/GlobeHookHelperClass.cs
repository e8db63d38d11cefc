// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.GlobeHookHelperClass): what a command reaches through a globe control hook (its globe, display, active viewer and camera); any other hook gives nulls.
using ESRI.ArcGIS.Analyst3D;
using ESRI.ArcGIS.GlobeCore;

namespace ESRI.ArcGIS.Controls
{
    public class GlobeHookHelperClass : IGlobeHookHelper
    {
        public object Hook { get; set; }

        private IGlobeControlDefault Control
        {
            get { return Hook as IGlobeControlDefault; }
        }

        public IGlobe Globe
        {
            get { return Control == null ? Hook as IGlobe : Control.Globe; }
        }

        public IGlobeDisplay GlobeDisplay
        {
            get { return Control == null ? null : Control.GlobeDisplay; }
        }

        public ISceneViewer ActiveViewer
        {
            get { return GlobeDisplay == null ? null : GlobeDisplay.ActiveViewer; }
        }

        public ICamera Camera
        {
            get { return ActiveViewer == null ? null : ActiveViewer.Camera; }
        }
    }
}
