// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.SceneHookHelperClass): what a command reaches through a 3D scene control hook (its scene, graph, active viewer and camera); any other hook gives nulls.
using ESRI.ArcGIS.Analyst3D;

namespace ESRI.ArcGIS.Controls
{
    public class SceneHookHelperClass : ISceneHookHelper
    {
        public object Hook { get; set; }

        private ISceneControlDefault Control
        {
            get { return Hook as ISceneControlDefault; }
        }

        public IScene Scene
        {
            get { return Control == null ? Hook as IScene : Control.Scene; }
        }

        public ISceneGraph SceneGraph
        {
            get { return Control == null ? null : Control.SceneGraph; }
        }

        public ISceneViewer ActiveViewer
        {
            get
            {
                if (Control != null)
                    return Control.SceneViewer;
                return SceneGraph == null ? null : SceneGraph.ActiveViewer;
            }
        }

        public ICamera Camera
        {
            get { return ActiveViewer == null ? null : ActiveViewer.Camera; }
        }
    }
}
