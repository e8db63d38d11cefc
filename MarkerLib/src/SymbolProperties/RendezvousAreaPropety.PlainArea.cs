/*
 * Describes a symbol that takes between one and three control points and passes all of its
 * geometry work to RendezvousAreaClass.
 */
using System;
using MarkerLib.Classes;
using ESRI.ArcGIS.Geometry;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Carto;


namespace MarkerLib.SymbolProperties
{
    /// <summary>
    /// 集结区域属性
    /// </summary>
    [Serializable]
    public class RendezvousAreaPropety : BaseProperty
    {
        public RendezvousAreaPropety()
        {
        }
        public override string ToString()
        {
            return "集结区域";
        }

        /// <summary>
        /// 最少需要几个点
        /// </summary>
        public override int MinPointCount
        {
            get { return 1; }
        }

        /// <summary>
        /// 最多需要几个点
        /// </summary>
        public override int MaxPointCount
        {
            get 
            {
                return 3;
            }
        }

        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no control points nothing is drawn and null is returned. Otherwise the points,
            // the view, the mouse position and GeoType are passed on unchanged to a new
            // RendezvousAreaClass on each call.
            if (ControlPoints.PointCount > 0)
            {
                RendezvousAreaClass rdzClass = new RendezvousAreaClass();
                return rdzClass.DrawRendezvousArea(ControlPoints, pActiveView, mouseMovePoint, GeoType);
            }

            return null;
        }

    }
}
