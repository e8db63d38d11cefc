/*
 * Offers a map tool that, when clicked, posts a usage hint and marks itself as the checked tool
 * through Global.CheckButtonName, using the m_name set in the constructor. Find hit-tests one
 * feature layer: it buffers a map point by a small on-screen tolerance and returns the first
 * feature whose shape intersects that buffer.
 */
using System;

using ZenroZo.FrameWork;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
namespace ZenroZo.ElementTools
{
    public class LabelToolClass : BaseTool
    {
        IMapControlDefault m_pMapControl = null;

        public LabelToolClass()
        {

            m_name = "LabelToolClass";
        }
        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }
       

        public override void OnClick()
        {
            Global.OutputMessage(this, "属性标注： 鼠标左键单击选择需要标注的管点和管线");
            Global.CheckButtonName = this.m_name;
            base.OnClick();
        }
        public override bool Checked
        {
            get
            {
                if (Global.CheckButtonName == this.m_name)
                    return true;
                else
                    return false;
            }

        }
       
        public IFeature Find(IFeatureLayer pFeatureLayer, IPoint pPoint)
        {
            ITopologicalOperator pTopoOp = pPoint as ITopologicalOperator;
            // The tolerance is 5 points, converted to map units at the current display scale. When
            // zoomed far in, this can fall below 0.01, so it is raised to 0.01.
            double dist =   m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(5);
            if (dist < 0.01)
                dist = 0.01;
            IGeometry pGeo = pTopoOp.Buffer(dist);
            // Assigns the map's spatial reference to the buffer, which then serves as the filter
            // geometry.
            pGeo.SpatialReference = m_pMapControl.Map.SpatialReference;
            ISpatialFilter pFilter = new SpatialFilterClass();
            pFilter.Geometry = pGeo;
            pFilter.GeometryField = pFeatureLayer.FeatureClass.ShapeFieldName;
            pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pFilter.WhereClause = "";
            // Uses a recycling cursor, and only the first row is read. NextFeature returns null
            // when no feature intersects the buffer.
            IFeatureCursor pCursor = pFeatureLayer.Search(pFilter, true);
            return pCursor.NextFeature();
        }

       
    }
}
