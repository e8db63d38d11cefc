using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    // The other halves of this part's partial classes: the map control each one keeps from OnCreate
    // (or from its creator) and the geometries the forms/handlers keep.
    public partial class AllTopoCommand { private IMapControlDefault m_pMapControl; }
    public partial class CFGXCheckCommand { private IMapControlDefault m_pMapControl; }
    public partial class CFGXCheckFrm { private IMapControlDefault m_pMapControl; private IGeometry m_pGeometry; }
    public partial class CheckSnap { private IMapControlDefault m_pMapControl; }
    public partial class CoordinateLocation { private IMapControlDefault m_pMapControl; }
    public partial class CoordinateLocationFrm { private IMapControlDefault m_pMapControl; }
    public partial class DeleteElementClass { private IMapControlDefault m_pMapControl; }
    public partial class ExportCAD { private IMapControlDefault m_MapControl; }
    public partial class ExportFB { private IMapControlDefault m_MapControl; }
    public partial class ExportGCCAD { private IMapControlDefault m_MapControl; }
    public partial class ExportGCDXB { private IMapControlDefault m_MapControl; }
    public partial class ExportGCFB { private IMapControlDefault m_MapControl; }
    public partial class ExportGCGIS { private IMapControlDefault m_MapControl; }
    public partial class ExportGCZY { private IMapControlDefault m_MapControl; }
    public partial class ExportGISData { private IMapControlDefault m_pMapControl; }
    public partial class ExportPictureClass { private IMapControlDefault m_pMapControl; }
    public partial class ExportTF { private IMapControlDefault m_MapControl; }
    public partial class ExportTFCAD1 { private IMapControlDefault m_pMapControl; }
    public partial class ExportTFCAD2 { private IMapControlDefault m_pMapControl; }
    public partial class ExportTFFB { private IMapControlDefault m_MapControl; }
    public partial class ExportTFGIS { private IMapControlDefault m_MapControl; }
    public partial class ExportTFZY { private IMapControlDefault m_MapControl; }
    public partial class ExportXZJ { private IMapControlDefault m_MapControl; }
    public sealed partial class ExportXZJCAD1 { private IMapControlDefault m_pMapControl; }
    public sealed partial class ExportXZJCAD2 { private IMapControlDefault m_pMapControl; }
    public partial class ExportXZJFB { private IMapControlDefault m_MapControl; }
    public partial class ExportXZJGIS { private IMapControlDefault m_MapControl; }
    public partial class ExportXZJZY { private IMapControlDefault m_MapControl; }
    public sealed partial class ExportZDYCAD1 { private IMapControlDefault m_pMapControl; }
    public sealed partial class ExportZDYCAD2 { private IMapControlDefault m_pMapControl; }
    public partial class ExportZDYDXB { private IMapControlDefault m_pMapControl; }
    public partial class ExportZDYFB { private IMapControlDefault m_pMapControl; }
    public partial class ExportZDYGIS { private IMapControlDefault m_pMapControl; }
    public partial class ExportZDYZY { private IMapControlDefault m_pMapControl; }
    public partial class ExportZY { private IMapControlDefault m_MapControl; }
    partial class ExportZYHandler { private IGeometry m_pFilterGeometry; }
    public partial class EditSetCommand { private IMapControlDefault m_pMapControl; }
    public partial class GDBZ { private IMapControlDefault m_pMapControl; }
    public partial class GXBZ { private IMapControlDefault m_pMapControl; }
    public partial class JBJCCommand { private IMapControlDefault m_pMapControl; }
    public partial class JCSZCommand { private IMapControlDefault m_pMapControl; }
    public partial class LabelSetCommand { private IMapControlDefault m_pMapControl; }
    public partial class LabelSetFrm { private IMapControlDefault pMapControl; }
    public partial class MDBImport { private IMapControlDefault m_pMapControl; }
    public partial class MapPrint { private IMapControlDefault m_pMapControl; }
    public partial class MapScaleClass { private IMapControlDefault m_pMap; }
    public partial class OpenDefaultMap { private IMapControlDefault m_pMapControl; }
    public partial class PipePointCheck { private IMapControlDefault m_pMapControl; }
    public partial class QSXXStatic { private IMapControlDefault m_pMapControl; }
    public partial class Restor { private IMapControlDefault m_pMapControl; }
    public partial class RestorNew { private IMapControlDefault m_pMapControl; }
    public partial class SCSZ { private IMapControlDefault m_pMapControl; }
    public partial class SCSZ1 { private IMapControlDefault m_pMapControl; }
    public partial class SCSZFrm { private IMapControlDefault m_pMapControl; }
    public partial class SCSZFrm1 { private IMapControlDefault m_pMapControl; }
    public partial class SnapSetting { private IMapControlDefault m_pMapControl; }
    public partial class StaticAreaCommand { private IMapControlDefault m_pMapControl; }
    public partial class TPYZXJCCommand { private IMapControlDefault m_pMapControl; }
    public partial class TopoTool { private IMapControlDefault m_pMapControl; }
    public partial class TransparentSetCommand { private IMapControlDefault m_pMapControl; }
}
