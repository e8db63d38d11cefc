/*
 * Rectangle symbol drawn as a filled polygon. Calculate hands the control points and the mouse
 * position to DrawRectangleClass for the preview. GetGraphParts returns one fill part built from
 * the finished geometry.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using MarkerLib.Classes;


namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class RectangleProperty : BaseProperty
    {
        public override int MaxPointCount
        {
            get { return 3; }
        }

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
             // With no control points there is nothing to anchor the rectangle, so the preview is
             // null.
             if (ControlPoints.PointCount > 0)
             {
                 DrawRectangleClass pDrawRectangleClass = new DrawRectangleClass();
                 return pDrawRectangleClass.DrawRectangle(pActiveView, ControlPoints, mouseMovePoint, 
                                                esriGeometryType.esriGeometryPolygon);

             }
             else
                 return null;
        }


        public override GraphPartCollections GetGraphParts(ESRI.ArcGIS.Geometry.IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
        {
            GraphPartCollections gPartCollections = new GraphPartCollections();
            IDisplayTransformation display = (IDisplayTransformation)trans;
            // The whole symbol is a single fill part from the base class's GetFillPart, passed 0
            // as its last argument.
            GraphPart geo1 = GetFillPart(geometry , display , 0);
            gPartCollections.Add(geo1);
            return gPartCollections;

        }
    }
}
