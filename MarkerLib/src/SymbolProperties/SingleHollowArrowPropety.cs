/*
 * Hollow single arrow symbol with a fixed display label that accepts 2 to 10 control points and
 * passes the geometry work to SingleHollowArrowClass.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
	/// <summary>
	/// 箭头
	/// </summary>
	[Serializable]
    public class SingleHollowArrowPropety : BaseProperty
	{
		#region constructor
		public SingleHollowArrowPropety()
		{
			//构造对象
			IPolyline polyline = new PolylineClass();			
		}
		#endregion

		#region Methods
		public override string ToString()
		{
			return "单线空箭头";
		}
		#endregion

		#region Properties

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

        public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // Any non-zero number of control points is passed on together with the mouse position.
            // With none, null is returned and no arrow is drawn.
            if (ControlPoints.PointCount > 0)
            {
                //param   PolygonTransArrow  use OutLine as Arrow line
                MarkerLib.Classes.SingleHollowArrowClass tf = new MarkerLib.Classes.SingleHollowArrowClass();
                return tf.DrawSingleHollowArrow(pActiveView, ControlPoints, mouseMovePoint);
             }
            return null;
        }
        #endregion

    }
}
