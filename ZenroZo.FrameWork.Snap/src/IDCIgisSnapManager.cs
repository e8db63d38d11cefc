/*
 * Declares a snap manager contract that turns hit-part kinds on or off per feature class, sets the
 * items to snap to, and exposes snapping switches.
 */
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;

using ComStructEnumLib;
namespace ZenroZo.FrameWork.Snap
{
    public interface IDCIgisSnapManager {
        void setGeometryPartEnable(IFeatureClass layer, esriGeometryHitPartType hitPartType, bool Enable);
        void setGeometryPartEnable(IFeatureClass[] layer, esriGeometryHitPartType[] hitPartType, bool Enable);
        void setSnapItems(SnapItem[] NeedSnapItems);
        /// <summary>
        /// SnapEnable is write-only, so callers cannot read the current state back through this
        /// interface.
        /// </summary>
        bool SnapEnable { set; }
        bool NeedSKeyDown { get; set; }
    }
  
}
