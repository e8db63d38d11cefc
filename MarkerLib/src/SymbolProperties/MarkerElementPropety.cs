/*
 * Point symbol with exactly one control point: Calculate returns that control point itself as the
 * geometry, ignoring the view and the mouse, and ToString supplies its label.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class MarkerElementPropety : BaseProperty
    {
        public MarkerElementPropety()
            : base()
        {
            IPolyline pPolyline = new PolylineClass();
        }

        public override string ToString()
        {
            return "点符号";
        }
        public override int MinPointCount
        {
            get { return 1; }
        }
        public override int MaxPointCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns null while no control point has been placed yet.
        /// </summary>
        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            IGeometry pGeo = null;
            if (ControlPoints.PointCount > 0)
            {
                IPoint pp = ControlPoints.get_Point(0);
                pGeo = (IGeometry)pp;
            }
            return pGeo;
        }

    }
}
