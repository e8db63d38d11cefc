/*
 * Defines a swallow-tailed arrow symbol built from three or four control points. Calculate hands
 * the points, the mouse position and the inherited GeoType to SwallowTailedArrowClass.
 * GetGraphParts fills the resulting outline as a single screen polygon.
 */
using System;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using System.Drawing;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using System.Drawing.Imaging;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class SwallowTailedArrowPropety :BaseProperty
    {
        public override string ToString()
        {
            // Display name shown for this symbol.
            return "燕尾箭头";
        }

        public override int MinPointCount
        {
            get
            {
                return 3;
            }
        }

        public override int MaxPointCount
        {
            get
            {
                return 4;
            }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Null is returned when there are no fixed points or more than MaxPointCount (4) of
            // them.
            if (this.ControlPoints.PointCount > 0 && this.ControlPoints.PointCount <= this.MaxPointCount)
            {
                SwallowTailedArrowClass SArrow = new SwallowTailedArrowClass();
                return SArrow.DrawSingleArrow(this.ControlPoints, pActiveView, mouseMovePoint, this.GeoType);
            }
            else
            {
                return null;
            }
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gParts = new GraphPartCollections();
            IDisplayTransformation pTransformation = trans as IDisplayTransformation;
            // GetGeometryPt gives the geometry as screen points through the transformation, and
            // they are filled as one polygon.
            Point[] pPoint = GetGeometryPt(geometry, pTransformation);
            //呈现实体；
            GraphicsPath gPath = new GraphicsPath();
            gPath.AddPolygon(pPoint);
            GraphPart gPart = new GraphPart();
            gPart.GPath = gPath;
            gPart.GType = enumGraphType.Fill;
            gParts.Add(gPart);
            return gParts;
        }
    }
}
