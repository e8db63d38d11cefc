using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;

using ZenroZo.FrameWork.Snap;
namespace ZenroZo.FrameWork.Snap
{
}
