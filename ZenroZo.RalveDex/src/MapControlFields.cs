using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    // The halves of this part's partial classes that declare the map control each one keeps from
    // OnCreate (or from its creator) and uses in its other half.
    public partial class AddDataCommand { private IMapControlDefault m_pMapControl; }
    public partial class AddWMSCommand { private IMapControlDefault m_pMapControl; }
    public partial class BookmarkMangClass { private IMapControlDefault m_pMapcontrol; }
    public partial class CancelClipCommand { private IMapControlDefault m_pMapControl; }
    public partial class CircleTool { private IMapControlDefault m_pMapControl; }
    public partial class CloseProjectClass { private IMapControlDefault m_pMapControl; }
    public partial class ExportPictureClass { private IMapControlDefault m_pMapControl; }
    public partial class FormBookMarkMang { private IMapControlDefault m_pMapcontrol; }
    public partial class LayerOrderClass { private IMapControlDefault m_pMapControl; }
    public partial class LayerSelected { private IMapControlDefault mapControl; }
    public partial class LineTool { private IMapControlDefault m_pMapControl; }
    public partial class ManageProjectForm { public IMapControlDefault m_pMapControl; }
    public partial class MapScaleClass { private IMapControlDefault m_pMap; }
    public partial class OpenProjectClass { private IMapControlDefault m_pMapControl; }
    public partial class PointTool { private IMapControlDefault m_pMapControl; }
    public partial class PolygonTool { private IMapControlDefault m_pMapControl; }
    public partial class RectangleTool { private IMapControlDefault m_pMapControl; }
    public partial class SaveBookMarkClass { private IMapControlDefault m_Mapcontrol; }
}

namespace ZenroZo.RalveDex
{
    public partial class PointTool
    {
        // The sheet index class is looked up in the map the same way RalveDex finds its classes.
        private ESRI.ArcGIS.Geodatabase.IFeatureClass GetClassByName(string strName)
        {
            RalveDex ml = new RalveDex();
            ml.MapControlObj = m_pMapControl;
            return ml.GetClassByName(strName);
        }
    }
}
