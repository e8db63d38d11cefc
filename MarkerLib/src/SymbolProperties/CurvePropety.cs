/*
 * Line symbol through 2 to 10 control points; DrawPolyLineClass supplies its preview geometry, and
 * the base class's GetLinePart supplies its single screen part.
 */
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class CurvePropety : BaseProperty
    {
        public override string ToString()
        {
            return "单线实箭头";
        }

        public override int MinPointCount
        {
            get
            {
                return 2;
            }
        }

        public override int MaxPointCount
        {
            get
            {
                return 10;
            }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no fixed points there is nothing to draw from, so null is returned; otherwise
            // the points go to DrawPolyLine together with the cursor.
            if (ControlPoints.PointCount > 0)
            {
                DrawPolyLineClass pDrawPolyLine = new DrawPolyLineClass();
                return pDrawPolyLine.DrawPolyLine(pActiveView, ControlPoints, mouseMovePoint, true);
            }
            else
                return null;
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections gpCollection = new GraphPartCollections();
            // The third argument to GetLinePart grows with ratio: 4 at ratio 1, 8 at ratio 2.
            gpCollection.Add(GetLinePart(geometry, trans as IDisplayTransformation,4 * ratio));
            return gpCollection;
        }
    }
}
