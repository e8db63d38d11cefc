/*
 * Supplies a text annotation symbol that takes exactly one control point. Calculate passes the
 * view, the point collection, a true flag and the cursor to DrawTextElementClass, and returns null
 * before any point is placed.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class SimpleTextElementPropety : BaseProperty
    {
        public SimpleTextElementPropety()
        {             
            IPolyline pLine = new PolylineClass();
        }
       /// <summary>
       /// Returns the label shown for this symbol.
       /// </summary>
       public override string ToString()
        {
            return "注记符号";
        }
        public override int MinPointCount
        {
            get { return 1; }
        }
        public override int MaxPointCount
        {
            get { return 1; }
        }
        public override ESRI.ArcGIS.Geometry.IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, ESRI.ArcGIS.Geometry.IPoint mouseMovePoint)
        {
            IGeometry p = null;
            if (ControlPoints.PointCount > 0)
            {
                DrawTextElementClass caa = new DrawTextElementClass();
                p=caa.DrawTextElement(pActiveView, ControlPoints, true, mouseMovePoint); ;
            }
            return p;
        }
    }
}
