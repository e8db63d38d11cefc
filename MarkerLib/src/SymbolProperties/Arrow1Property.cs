/*
 * Arrow symbol that takes two or three control points, builds its map geometry through
 * SingleArrowClass and draws it as one filled screen polygon.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.SymbolProperties
{
	/// <summary>

	/// 铠装的圆弧箭头、钳击管箭头(空箭头)
	/// </summary>
	[Serializable]
	public class Arrow1Property : BaseProperty
	{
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
				return 3;
			}
		}
		#endregion

		#region Methods
		public override IGeometry Calculate(ESRI.ArcGIS.Carto.IActiveView pActiveView, IPoint mouseMovePoint)
		{
			// Geometry is produced only for one to three control points; with none or more than
			// three, null is returned.
			if (ControlPoints.PointCount>0  && ControlPoints.PointCount <= this.MaxPointCount)
			{
				//param   PolygonTransArrow  use OutLine as Arrow line
                MarkerLib.Classes.SingleArrowClass tf = new MarkerLib.Classes.SingleArrowClass();
				return tf.DrawSingleArrow(ControlPoints, pActiveView, mouseMovePoint,this.GeoType);
			}
			return null;
		}

		public override GraphPartCollections GetGraphParts(IGeometry geometry, ESRI.ArcGIS.Geometry.ITransformation trans, float ratio)
		{
			GraphPartCollections collection = new GraphPartCollections();
			IDisplayTransformation displayTransform = (IDisplayTransformation)trans;
			//屏幕坐标图形对象
			System.Drawing.Point[] pts =this.GetGeometryPt(geometry, displayTransform);
			System.Drawing.Drawing2D.GraphicsPath gpath = new System.Drawing.Drawing2D.GraphicsPath();			
			// The geometry's screen points are added as one polygon, which GraphicsPath closes,
			// and returned as the only Fill part.
			gpath.AddPolygon(pts);

			GraphPart part = new GraphPart();
			part.GPath = gpath;
			part.GType = enumGraphType.Fill;

			collection.Add(part);
			return collection;
		}
		#endregion
	}
}
