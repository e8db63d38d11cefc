/*
 * Builds a pipeline longitudinal profile as one ArcObjects group element: a framed table with a
 * vertical elevation axis, the ground line, pipe segments laid end to end, crossing pipes at
 * feature points, flow arrows and branch markers at nodes. getZDMElement is the only entry point.
 * It fixes the layout units, then runs DrawFrame, DrawY_Axis, DrawPipeZDM and DrawBranch in that
 * order, and each of them appends elements to the shared m_GroupElement. DrawY_Axis sets the
 * vertical mapping (zHeight, m_oYValue) that DrawPipeZDM reads, and DrawPipeZDM fills m_Linelag,
 * which DrawBranch reads through DrawBrachPoint. Segment data come from m_ZDMArray in the order
 * given by the slash-separated index list m_LineSequence, and horizontal positions are running
 * sums of segment lengths scaled so that the whole set spans a fixed width.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using ZenroZo.Security;
using System.Drawing;
using stdole;
using ESRI.ArcGIS.ADF;

namespace ZenroZo.PipeTools
{
	/// <summary>
	/// Each call to getZDMElement starts a new m_GroupElement and recomputes the scales, so the
	/// fields hold the state of the latest drawing and the Draw methods depend on one another
	/// through them.
	/// </summary>
	public class ZDMElement
	{
		private int m_Count = 0;
		/// <summary>
		/// Centre of the frame in map units; every position in the drawing is an offset from it
		/// measured in layout units.
		/// </summary>
		private IPoint m_CenterPoint;
		/// <summary>
		/// Frame width and height in map units, as given to the constructor.
		/// </summary>
		private Double m_FrameLength = 0;
		private Double m_FrameHeight = 0;
		/// <summary>
		/// Width of one horizontal layout unit, FrameLength / 50; x offsets written as 4, 6.5 or
		/// 20.5 units elsewhere are multiples of it.
		/// </summary>
		private Double m_XScale = 0;
		/// <summary>
		/// Height of one vertical layout unit, FrameHeight / 34.
		/// </summary>
		private Double m_YScale = 0;
		/// <summary>
		/// Filled by DrawY_Axis and then used by DrawPipeZDM as the base to which scaled elevations
		/// are added.
		/// </summary>
		private Double m_oYValue = 0; //Y轴原点坐标
		/// <summary>
		/// Half of the rounded elevation range, set by DrawY_Axis; DrawPipeZDM turns it into metres
		/// per vertical map unit.
		/// </summary>
		private Double zHeight = 0;
		/// <summary>
		/// Slash-separated indices into m_ZDMArray in drawing order, ending with a slash: every
		/// loop uses the split length minus one, so "1/2/3/" gives three segments.
		/// </summary>
		private string m_LineSequence;
		/// <summary>
		/// Per-node data read by DrawBrachPoint, indexed with the same numbers as m_ZDMArray, so it
		/// needs an entry for every index used in m_LineSequence.
		/// </summary>
		private PipePoint[] m_pipePoint;
		/// <summary>
		/// Container every Draw method appends to; created anew by getZDMElement.
		/// </summary>
		private IGroupElement m_GroupElement;
		private PipeZDMInfo[] m_ZDMArray;
		/// <summary>
		/// True when the first record has a non-null LX; it switches the elevation row heading to
		/// pipe bottom and adds flow arrows.
		/// </summary>
		private bool m_DrainBoolean = false;
		/// <summary>
		/// While false, its starting value, DrawPipeZDM marks nodes with dash-dot lines and dots
		/// instead of well rectangles.
		/// </summary>
		private bool m_wellboolean = false;
		/// <summary>
		/// Pipe colour as "R/G/B" with integer parts, parsed again for each segment.
		/// </summary>
		private string m_RGBString;
		private double PI = Math.PI;

		/// <summary>
		/// Passed for the optional before and after arguments of AddPoint and AddSegment, so each
		/// item is appended at the end.
		/// </summary>
		object mtMissing = Type.Missing;

		/// <summary>
		/// Record of one drawn segment, kept so DrawBrachPoint can tell whether a branch is itself
		/// part of the profile.
		/// </summary>
		struct LineLag
		{
			/// <summary>
			/// Index into m_ZDMArray of the segment; also used to build the label character for
			/// matching branches.
			/// </summary>
			public int id;
			public string sDeep;
			public string eDeep;
			/// <summary>
			/// Compared with the FeaturePID of each branch in DrawBrachPoint.
			/// </summary>
			public string PID;
		}
		/// <summary>
		/// Allocated and filled by DrawPipeZDM, one entry per token of m_LineSequence.
		/// </summary>
		private LineLag[] m_Linelag;

		/// <summary>
		/// Top-left frame corner set by DrawFrame; null until getZDMElement has run.
		/// </summary>
		public IPoint m_LeftUpPoint = null;

		/// <summary>
		/// Only stores its arguments; nothing is drawn until getZDMElement. The arrays are kept as
		/// references, so later changes by the caller show up in the drawing.
		/// </summary>
		public ZDMElement(int Count, IPoint pPoint, Double FrameLength, Double FrameHeight, string LineSequence,	
			PipeZDMInfo[] ZDMArray, PipePoint[] pipePoint, string RGBString)
		{
			m_Count = Count;
			m_CenterPoint = pPoint;
			m_FrameLength = FrameLength;
			m_FrameHeight = FrameHeight;
			m_LineSequence = LineSequence;
			m_ZDMArray = ZDMArray;
			m_pipePoint = pipePoint;
			m_RGBString = RGBString;
		}

		//生成纵断面图
		public IGroupElement getZDMElement()
		{
			// Example: a 500 by 340 frame gives a layout unit of 10 map units in each direction.
			m_XScale = m_FrameLength / 50; //每mm50m
			m_YScale = m_FrameHeight / 34; //每mm5m
			// Only the first record decides drain mode, so m_ZDMArray must be non-empty.
			if(m_ZDMArray[0].LX != null) 
			{
				m_DrainBoolean = true;
			}
			// The calls below depend on their order: DrawY_Axis sets zHeight and m_oYValue for
			// DrawPipeZDM, and DrawPipeZDM builds m_Linelag for DrawBranch.
			m_GroupElement = new GroupElementClass();
			DrawFrame();
			DrawY_Axis();
			DrawPipeZDM();
			DrawBranch();
			return m_GroupElement;
		}

		//画边框
		private void DrawFrame()
		{ 
			// The frame is a rectangle centred on m_CenterPoint, built from its corners in order
			// bottom-left, bottom-right, top-right, top-left.
			IPointCollection pPointCollection = new PolygonClass();
			IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint3 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint4 = new ESRI.ArcGIS.Geometry.PointClass();
			//各顶点的x，y值
			//起点
			pPoint1.X = m_CenterPoint.X- m_FrameLength / 2;
			pPoint1.Y = (m_CenterPoint.Y - m_FrameHeight / 2);
			//终点
			pPoint2.X = m_CenterPoint.X + m_FrameLength / 2;
			pPoint2.Y = pPoint1.Y;
			//右上角
			pPoint3.X = pPoint2.X;
			pPoint3.Y = m_CenterPoint.Y + m_FrameHeight / 2;
			//左上角
			pPoint4.X = pPoint1.X;
			pPoint4.Y = pPoint3.Y;
			pPointCollection.AddPoint(pPoint1, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint2, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint3, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint4, ref mtMissing, ref mtMissing);
			//继承点集
			IPolygon pPolygon = pPointCollection as IPolygon;
			// The corners were added counter-clockwise; reversing makes the ring clockwise, the
			// orientation ArcGIS uses for an exterior ring, and Close adds the closing point.
			pPolygon.ReverseOrientation();
			pPolygon.Close();

			//增加一个多边形元素
			IRgbColor pOutColor = new RgbColorClass();
			pOutColor.Blue = 255;
			pOutColor.Red = 255;
			pOutColor.Green = 255;
			// Adds the rectangle as a polygon element through Global with a white colour object.
			IElement pElement = Global.AddPolygonElement(pPolygon, "", 255, pOutColor, 1, null);
			m_GroupElement.AddElement(pElement);

			// Exposes the top-left corner to callers once the frame exists.
			m_LeftUpPoint = pPoint4;

			//添加一个左边竖线
			IPolyline pPolyLine = new PolylineClass();
			pPolyLine.FromPoint = pPoint1;
			pPolyLine.ToPoint = pPoint4;
			IElement pElement1 = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
			m_GroupElement.AddElement(pElement1);

			IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
			pPoint.X = m_CenterPoint.X;
			// Title is centred 3 units below the top edge. It reads ParentType and PipeType from
			// m_ZDMArray[1], so at least two records are required.
			pPoint.Y = m_CenterPoint.Y + m_FrameHeight / 2 - 3 * m_YScale;
			IElement pElement0 = Global.AddTextElement(pPoint, "【"+ m_ZDMArray[1].ParentType + "—" + m_ZDMArray[1].PipeType + "】管线纵断面图", "", 15, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
			m_GroupElement.AddElement(pElement0);
		}

		//画Y轴上的刻度
		private void DrawY_Axis()
		{
			// Any exception ends the axis drawing without a message; elements already added stay,
			// and if it happens before zHeight and m_oYValue are set they stay 0 for DrawPipeZDM.
			try
			{
				IPolyline pPolyLine = new PolylineClass();
				IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
				IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();

				// The axis sits 4 units right of the left edge and runs 20 units up from 10 units
				// above the frame bottom; the space below holds the data table and legend.
				pPoint1.X = (m_CenterPoint.X - m_FrameLength / 2 + 4 * m_XScale);
				pPoint1.Y = (m_CenterPoint.Y - m_FrameHeight / 2 + 10 * m_YScale);
				pPoint2.X = pPoint1.X;
				pPoint2.Y = pPoint1.Y + 100 * m_YScale / 5;
				pPolyLine.FromPoint = pPoint1;
				pPolyLine.ToPoint = pPoint2;
				IElement pElement;
				pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
				m_GroupElement.AddElement(pElement);

				double iMin;
				// maxYvalue returns the highest elevation and outputs the lowest; padding by 1 m
				// above and 2 m below leaves room over the ground line and under the pipes.
				double iBigMax = maxYvalue(out iMin);
				iBigMax = iBigMax+1;
				iMin = iMin - 2;
				// Convert.ToInt32 rounds to the nearest integer with halves going to even. Padding
				// adds 3 m to the range, so the rounded range is at least 2 and the divisions
				// below never divide by zero.
				int ibigValue = Convert.ToInt32(iBigMax);
				int iBigMin = Convert.ToInt32(iMin);
				zHeight = (Convert.ToDouble(ibigValue) - Convert.ToDouble(iBigMin))/2;
				double tmp = ibigValue - iBigMin;
				// Axis units per metre, chosen so the rounded range fills the 20-unit axis.
				// Example: max 12.3 and min 5.6 pad to 13.3 and 3.6, round to 13 and 4, range 9,
				// so YScale = 20 / 9 ≈ 2.22 and zHeight = 4.5.
				double YScale = 20 / tmp;//每米刻度长度
				// The axis base stands for elevation iBigMin, so subtracting that many metres of
				// units gives the map Y of elevation 0. DrawPipeZDM maps an elevation e to e / lM
				// + m_oYValue with lM = zHeight / (10 * m_YScale), which equals e * YScale *
				// m_YScale, the same scale as these ticks.
				m_oYValue =  pPoint1.Y - iBigMin * YScale * m_YScale; //Y轴原点坐标
				//画Y轴刻度
				//左边小刻度
				IPoint pPoint3 = new ESRI.ArcGIS.Geometry.PointClass();
				IPoint pPoint4 = new ESRI.ArcGIS.Geometry.PointClass();
				// One tick and label per whole metre strictly inside the range, 1 unit long and
				// labelled 2 units left of the axis; the two ends get none. With the example above
				// the labels run from 5 to 12.
				for (int i = 1; i < ibigValue - iBigMin; i++)
				{
					pPoint3.X = (pPoint1.X - 1 * m_XScale);
					pPoint3.Y = (pPoint1.Y + i * YScale * m_YScale);
					pPoint4.X = pPoint1.X;
					pPoint4.Y = pPoint3.Y;
					pPolyLine.FromPoint = pPoint3;
					pPolyLine.ToPoint = pPoint4;
					pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
					m_GroupElement.AddElement(pElement);

					IPoint pPoint5 = new ESRI.ArcGIS.Geometry.PointClass();
					pPoint5.X = pPoint1.X - 2 * m_XScale;
					pPoint5.Y = pPoint3.Y;
					pElement = Global.AddTextElement(pPoint5, Convert.ToString(iBigMin + i), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement);
				}
				//左边大刻度
				for (int i = 0; i < 7; i++)
				{
					pPoint3.X = (pPoint1.X - 3 * m_XScale);
					pPoint3.Y = (pPoint1.Y - i * m_YScale);
					pPoint4.X = (m_CenterPoint.X + (m_FrameLength / 2 - 1 * m_XScale));
					pPoint4.Y = pPoint3.Y; 
					pPolyLine.FromPoint = pPoint3;
					pPolyLine.ToPoint = pPoint4;
					pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
					m_GroupElement.AddElement(pElement);
				}
				//画底部基准线
				pPoint3.Y = pPoint1.Y;
				pPoint4.X = pPoint3.X;
				pPoint4.Y = pPoint1.Y - 6 * m_YScale;
				pPolyLine.FromPoint = pPoint3;
				pPolyLine.ToPoint = pPoint4;
				pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
				m_GroupElement.AddElement(pElement);
				pPoint3.X = pPoint1.X + 1.5 * m_XScale;
				pPoint3.Y = pPoint1.Y;
				pPoint4.X = pPoint3.X;
				pPoint4.Y = pPoint1.Y - 6 * m_YScale;
				pPolyLine.FromPoint = pPoint3;
				pPolyLine.ToPoint = pPoint4;
				pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
				m_GroupElement.AddElement(pElement);
				pPoint3.X = (m_CenterPoint.X + (m_FrameLength / 2 - 1 * m_XScale));
				pPoint3.Y = pPoint1.Y;
				pPoint4.X = pPoint3.X;
				pPoint4.Y = pPoint1.Y - 6 * m_YScale;
				pPolyLine.FromPoint = pPoint3;
				pPolyLine.ToPoint = pPoint4;
				pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
				m_GroupElement.AddElement(pElement);

				// Row headings sit 0.7 units below each rule, centred 1 unit left of the axis, in
				// the order DrawPipeZDM fills the rows: start depth, end depth, elevation,
				// diameter, length, slope.
				pPoint3.X = pPoint1.X - 1 * m_XScale;
				pPoint3.Y = pPoint1.Y - 0.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "起点埋深", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, false);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 1.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "终点埋深", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 2.7 * m_YScale;
				// With drain data the elevation row is headed as pipe bottom elevation, otherwise
				// as pipe top elevation.
				if (m_DrainBoolean)
				{
					pElement = Global.AddTextElement(pPoint3, "管底高程", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				}
				else
				{
					pElement = Global.AddTextElement(pPoint3, "管顶高程", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				}
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 3.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "管径(mm)", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 4.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "长度", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 5.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "坡度", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement);				
				// Legend lines sit below the table, left-aligned 20.5 units from the right edge:
				// colour keys for crossing depths, the rule for taking top or bottom depth, and
				// the units heading whose ratio DrawPipeZDM writes on the same line.
				pPoint3.X = m_CenterPoint.X + m_FrameLength / 2 - 20.5 * m_XScale;
				pPoint3.Y = pPoint1.Y - 6.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "红色标注：交叉管线埋深", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 7.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "蓝色标注：交叉处主管线埋深", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 8.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "备注：在上面的管线取管底埋深,在下面的管线取管顶埋深 ", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
				m_GroupElement.AddElement(pElement);
				pPoint3.Y = pPoint1.Y - 9.7 * m_YScale;
				pElement = Global.AddTextElement(pPoint3, "横轴/纵轴(单位：米)：", "", 9, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
				m_GroupElement.AddElement(pElement);
			}
			catch
			{

			}
		}

		/// <summary>
		/// Draws every segment listed in m_LineSequence with its ground line, pipe, feature points,
		/// table values and node markers. Segments are laid left to right, each starting where the
		/// previous one ended; X uses lKm metres per map unit and Y uses lM metres per map unit
		/// above m_oYValue.
		/// </summary>
		private void DrawPipeZDM()
		{
			int iSequence;
			double sX, sY;
			double sElve1, eElve1;
			string gradient;
			double sSur_H1, eSur_H1;
			double sSur_H2, eSur_H2;
			double lKm = 0, lM = 0;
			double lengthKm = 0;
			double dS;
			IElement pElement, pElement1;
			// Any exception, such as a non-numeric D_S or colour part, ends the drawing of the
			// remaining segments without a message; elements already added stay in the group.
			try
			{
				sElve1 = 0;
				sSur_H2 = 0;
				eSur_H2 = 0;
				lKm = 0;
				lM = 0;
				gradient = "";
				eElve1 = 0;
				lengthKm = 0;
				//左下角
				for (int i = 0; i < m_ZDMArray.Length; i++)
				{
					// The total covers every record in m_ZDMArray, not only those named in
					// m_LineSequence, and is mapped onto 40 units.
					lengthKm += m_ZDMArray[i].Length;
				}
				// Metres per horizontal map unit. Example: 800 m in total with m_XScale 10 gives
				// lKm = 2, so a 30 m segment is 15 map units wide.
				lKm = lengthKm / (40 * m_XScale);
				// Metres per vertical map unit; DrawY_Axis shows why this matches its tick
				// spacing.
				lM = zHeight /(10*m_YScale);
				// Segments start 6.5 units from the left edge, 2.5 units right of the axis;
				// DrawBranch starts its node row at the same X.
				sX = m_CenterPoint.X - m_FrameLength / 2 + 6.5 * m_XScale;
				sY = m_oYValue;
				// One entry per token; the empty piece after the trailing slash is not counted.
				m_Linelag = new LineLag[m_LineSequence.Split("/".ToCharArray()).Length - 1];
				for (int i = 0; i < m_LineSequence.Split("/".ToCharArray()).Length - 1; i++)
				{
					// Each token must parse as an integer and be a valid index into m_ZDMArray, or
					// the catch ends the method.
					iSequence = Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i]);

					m_Linelag[i].id = iSequence;
					m_Linelag[i].PID = m_ZDMArray[iSequence].PID;
					m_Linelag[i].sDeep = m_ZDMArray[iSequence].StartDeep.ToString();
					m_Linelag[i].eDeep = m_ZDMArray[iSequence].EndDeep.ToString();
					// The first segment starts at sX; each later one starts at the previous
					// segment's right end eElve1.
					if (i == 0)
					{
						sElve1 = sX;
					}
					else
					{
						sElve1 = eElve1;
					}
					// Ground heights at both stored ends, as map Y.
					sSur_H1 = m_ZDMArray[iSequence].Sur_hS / lM + sY;
					eSur_H1 = m_ZDMArray[iSequence].Sur_hE / lM + sY;
					// Pipe diameter parsed from a string; DrawFlow gets the pipe ends lowered by
					// half of it, applied directly to map Y.
					dS = Convert.ToDouble(m_ZDMArray[iSequence].D_S);

					// The first segment keeps its stored direction; later ones are oriented by
					// matching ground elevations against the previous segment.
					if (i == 0)
					{
						sSur_H2 = m_ZDMArray[iSequence].StartElve / lM + sY;
						eElve1 = sElve1 + m_ZDMArray[iSequence].Length / lKm;
						eSur_H2 = m_ZDMArray[iSequence].EndElve / lM + sY;
						// Slope is the vertical map distance converted back to metres, divided by the
						// real length, formatted to three decimals. It is the absolute value, so
						// direction is not shown.
						gradient = Convert.ToDouble(Math.Abs((sSur_H2 - eSur_H2) * lM / m_ZDMArray[iSequence].Length)).ToString("0.000");

						if (m_DrainBoolean)
						{
							//画流向
							DrawFlow(sElve1, sSur_H2 - dS / 2, eElve1, eSur_H2 - dS / 2, m_ZDMArray[iSequence].LX);
						}
					}
					else
					{
						// The four tests compare ground elevations exactly, and the first match
						// wins. If this start matches the previous end (first test) or start
						// (fourth test), the segment is drawn as stored; if this end matches
						// either end of the previous one, StartElve and EndElve swap sides. When
						// none matches, the values from the previous segment carry over.
						if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							sSur_H2 = m_ZDMArray[iSequence].StartElve / lM + sY;
							eElve1 = sElve1 + m_ZDMArray[iSequence].Length / lKm ;
							eSur_H2 = m_ZDMArray[iSequence].EndElve / lM + sY; 
							// Example: StartElve 10.5, EndElve 10.2 and Length 30 give 0.3 / 30,
							// shown as 0.010.
							gradient = Convert.ToDouble(Math.Abs((sSur_H2 - eSur_H2) * lM / m_ZDMArray[iSequence].Length)).ToString("0.000");
							if (m_DrainBoolean)
							{
								//画流向
								DrawFlow(sElve1, sSur_H2 - dS / 2, eElve1, eSur_H2 - dS / 2, m_ZDMArray[iSequence].LX);
							}
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							// Reversed segment: EndElve is placed at the left end and StartElve at
							// the right.
							sSur_H2 = m_ZDMArray[iSequence].EndElve / lM + sY;
							eElve1 = sElve1 + m_ZDMArray[iSequence].Length / lKm;
							eSur_H2 = m_ZDMArray[iSequence].StartElve / lM + sY;
							gradient = Convert.ToDouble(Math.Abs((sSur_H2 - eSur_H2) * lM / m_ZDMArray[iSequence].Length)).ToString("0.000");
							if (m_DrainBoolean)
							{
								//画流向
								DrawFlow(sElve1, sSur_H2 - dS / 2, eElve1, eSur_H2 - dS / 2, m_ZDMArray[iSequence].LX);
							}
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							sSur_H2 = m_ZDMArray[iSequence].EndElve / lM + sY;
							eElve1 = sElve1 + m_ZDMArray[iSequence].Length / lKm;
							eSur_H2 = m_ZDMArray[iSequence].StartElve / lM + sY;
							gradient = Convert.ToDouble(Math.Abs((sSur_H2 - eSur_H2) * lM / m_ZDMArray[iSequence].Length)).ToString("0.000");
							if (m_DrainBoolean)
							{
								//画流向
								DrawFlow(sElve1, sSur_H2 - dS / 2, eElve1, eSur_H2 - dS / 2, m_ZDMArray[iSequence].LX);
							}
						}
						else if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							sSur_H2 = m_ZDMArray[iSequence].StartElve / lM + sY;
							eElve1 = sElve1 + m_ZDMArray[iSequence].Length / lKm;
							eSur_H2 = m_ZDMArray[iSequence].EndElve / lM + sY;
							gradient = Convert.ToDouble(Math.Abs((sSur_H2 - eSur_H2) * lM / m_ZDMArray[iSequence].Length)).ToString("0.000");
							if (m_DrainBoolean)
							{
								//画流向
								DrawFlow(sElve1, sSur_H2 - dS / 2, eElve1, eSur_H2 - dS / 2, m_ZDMArray[iSequence].LX);
							}
						}
					}
					//画地面线
					IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
					IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();
					IPolyline pPolyLine = new PolylineClass();
					if (i == 0)
					{
						for (int n = 0; n < m_ZDMArray[iSequence].pPipeZHDMInfo.Count; n++)
						{
							if (n == 0)
							{
								pPoint1.PutCoords(sElve1, sSur_H1);
								// A feature point's X is its length from the segment's left end
								// divided by lKm, and its Y is its ground height Sur_H mapped like
								// any elevation.
								pPoint2.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n].Sur_H / lM + sY);
							}
							else
							{
								pPoint1.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n - 1].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n - 1].Sur_H / lM + sY); //起点
								pPoint2.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n].Sur_H / lM + sY);//终点
							}
							pPolyLine.FromPoint = pPoint1;
							pPolyLine.ToPoint = pPoint2;
							pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
							m_GroupElement.AddElement(pElement); //画地表横轴，连接各个特征点
						}
						if (m_ZDMArray[iSequence].pPipeZHDMInfo.Count > 0)
						{
							pPoint1.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[m_ZDMArray[iSequence].pPipeZHDMInfo.Count - 1].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[m_ZDMArray[iSequence].pPipeZHDMInfo.Count - 1].Sur_H / lM + sY);
							pPoint2.PutCoords(eElve1, eSur_H1);
						}
						else
						{
							pPoint1.PutCoords(sElve1, sSur_H1);
							pPoint2.PutCoords(eElve1, eSur_H1);
						}
						pPolyLine.FromPoint = pPoint1;
						pPolyLine.ToPoint = pPoint2;
						pElement1 = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
						m_GroupElement.AddElement(pElement1); //画地表横轴，连接各个特征点
					}
					else
					{
						// sx and ex are the ground heights used at the left and right ends,
						// swapped by the same tests as the pipe so the ground follows a reversed
						// segment; they stay 0 when no test matches.
						double sx = 0; //增加两个中间变量
						double ex = 0;
						//判断该条线的起点的地面线坐标是否为前一条线的起点的地面线坐标
						//方案1，如果为当前线段的起点为上一线段的起点终点为上一线段的终点
						//方案2， 如果为当前线段的起点为上一线段的终点终点为上一线段的起点
						if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							sx = sSur_H1;
							ex = eSur_H1;
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							sx = eSur_H1;
							ex = sSur_H1;
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							sx = eSur_H1;
							ex = sSur_H1;
						}
						else if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							sx = sSur_H1;
							ex = eSur_H1;
						}
						for (int n = 0; n < m_ZDMArray[iSequence].pPipeZHDMInfo.Count; n++)
						{
							if (n == 0)
							{
								pPoint1.PutCoords(sElve1, sx);
								pPoint2.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n].Sur_H / lM + sY);
							}
							else
							{
								pPoint1.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n - 1].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n - 1].Sur_H / lM + sY); //起点
								pPoint2.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[n].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[n].Sur_H / lM + sY);//终点
							}
							pPolyLine.FromPoint = pPoint1;
							pPolyLine.ToPoint = pPoint2;
							pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
							m_GroupElement.AddElement(pElement); //画地表横轴，连接各个特征点
						}
						if (m_ZDMArray[iSequence].pPipeZHDMInfo.Count > 0)
						{
							pPoint1.PutCoords(sElve1 + m_ZDMArray[iSequence].pPipeZHDMInfo[m_ZDMArray[iSequence].pPipeZHDMInfo.Count - 1].length / lKm, m_ZDMArray[iSequence].pPipeZHDMInfo[m_ZDMArray[iSequence].pPipeZHDMInfo.Count - 1].Sur_H / lM + sY);
							pPoint2.PutCoords(eElve1, ex);
						}
						else
						{
							pPoint1.PutCoords(sElve1, sx);
							pPoint2.PutCoords(eElve1, ex);
						}
						pPolyLine.FromPoint = pPoint1;
						pPolyLine.ToPoint = pPoint2;
						pElement1 = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
						m_GroupElement.AddElement(pElement1); //画地表横轴，连接各个特征点
					}

					//地面线长度
					Double Length = Global.Distance(sElve1, sY + m_ZDMArray[iSequence].Sur_hS, eElve1, sY + m_ZDMArray[iSequence].Sur_hE);


					//管线颜色
					IRgbColor pOutColor = new RgbColorClass();
					IPoint p1 = new ESRI.ArcGIS.Geometry.PointClass();
					IPoint p2 = new ESRI.ArcGIS.Geometry.PointClass();
					ILine pLine = new LineClass();
					ISegmentCollection pPolyLine1 = new PolylineClass();
					ILine pLine1 = new LineClass();
					ISegmentCollection pPolyLine2 = new PolylineClass();

					//管线两端地面线坐标
					IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
					IPoint pPoint00 = new ESRI.ArcGIS.Geometry.PointClass();
					ILine pLine00 = new LineClass();

					//画地面线上的点
					p1.PutCoords(sElve1, sSur_H1);
					p2.PutCoords(eElve1, eSur_H1);
					pLine.FromPoint = p1;
					pLine.ToPoint = p2;
					ISegment pSeg = pLine;
					pPolyLine1.AddSegment(pSeg, ref mtMissing, ref mtMissing);
					ICurve pCurve = pLine;
					// Ground heights are printed 0.3 units above the line. The first segment
					// labels both ends; later ones label only the right end, because the left end
					// was labelled with the previous segment.
					if (i == 0)
					{
						pPoint.PutCoords(sElve1, sSur_H1 + 0.3 * m_YScale);
						pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hS.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
						m_GroupElement.AddElement(pElement1);
						pPoint.PutCoords(eElve1, eSur_H1 + 0.3 * m_YScale);
						pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hE.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
						m_GroupElement.AddElement(pElement);
					}
					else
					{
						if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							pPoint.PutCoords(eElve1, eSur_H1 + 0.3 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hE.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							// For a reversed segment the right-end label shows Sur_hS, drawn at
							// the height of sSur_H1.
							pPoint.PutCoords(eElve1, sSur_H1 + 0.3 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hS.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							pPoint.PutCoords(eElve1, sSur_H1 + 0.3 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hS.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							pPoint.PutCoords(eElve1, eSur_H1 + 0.3 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Sur_hE.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
							m_GroupElement.AddElement(pElement);
						}
					}

					// m_RGBString must hold at least three slash-separated integers; int.Parse
					// throws otherwise and the catch ends the method.
					string[] rgbStr = m_RGBString.Split("/".ToCharArray());
					pOutColor.Red = int.Parse(rgbStr[0]);
					pOutColor.Green = int.Parse(rgbStr[1]);
					pOutColor.Blue = int.Parse(rgbStr[2]);
					
					//画管线
					if (Convert.ToDouble(m_ZDMArray[iSequence].D_S) > 0.07)
					{
						if (m_DrainBoolean)
						{
							pPoint1.PutCoords(sElve1 + 0.15 * m_XScale, sSur_H2);
							pPoint2.PutCoords(eElve1 - 0.1 * m_XScale, eSur_H2);
							pPolyLine.FromPoint = pPoint1;
							pPolyLine.ToPoint = pPoint2;
							pElement = Global.AddLineElement(pPolyLine, "",  esriSimpleLineStyle.esriSLSSolid, Convert.ToDouble(m_ZDMArray[iSequence].D_S) / lM, pOutColor);
							m_GroupElement.AddElement(pElement);
						}
						else
						{
							pPoint1.PutCoords(sElve1 + 0.15 * m_XScale, sSur_H2);
							pPoint2.PutCoords(eElve1 - 0.1 * m_XScale, eSur_H2);
							pPolyLine.FromPoint = pPoint1;
							pPolyLine.ToPoint = pPoint2;
							pElement = Global.AddLineElement(pPolyLine, "",  esriSimpleLineStyle.esriSLSSolid, Convert.ToDouble(m_ZDMArray[iSequence].D_S) / lM, pOutColor);
							m_GroupElement.AddElement(pElement);
						}
					}
					else
					{
						pPoint1.PutCoords(sElve1 + 0.15 * m_XScale, sSur_H2);
						pPoint2.PutCoords(eElve1 - 0.1 * m_XScale, eSur_H2);
						pPolyLine.FromPoint = pPoint1;
						pPolyLine.ToPoint = pPoint2;
						pElement = Global.AddLineElement(pPolyLine, "",  esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
						m_GroupElement.AddElement(pElement);
					}

					//画特征点
					foreach (PipeZHDMInfo pPipeZHDMInfo in m_ZDMArray[iSequence].pPipeZHDMInfo)
					{
						DrawHdm(pPipeZHDMInfo, sElve1, sY, lKm, lM);
					}

					//画管线的起始点
					pOutColor.Red = 255;
					pOutColor.Green = 0;
					pPoint1.PutCoords(sElve1, m_CenterPoint.Y - m_FrameHeight / 2 + 10 * m_YScale);
					pPoint2.PutCoords(sElve1, m_CenterPoint.Y - m_FrameHeight / 2 + 4 * m_YScale);
					pPolyLine.FromPoint = pPoint1;
					pPolyLine.ToPoint = pPoint2;
					pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
					m_GroupElement.AddElement(pElement);
					
					double Elve1 = m_ZDMArray[iSequence].StartElve;
					double Elve2 = m_ZDMArray[iSequence].EndElve;
					// Table values for the first segment: start depth left-aligned 0.5 units in
					// from the left end, end depth right-aligned 0.5 units in from the right end,
					// and both elevations in the elevation row with default number formatting.
					if (i == 0)
					{
						pPoint.PutCoords(sElve1 + 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 9.2 * m_YScale);
						pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].StartDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
						m_GroupElement.AddElement(pElement1);
						pPoint.PutCoords(eElve1 - 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 8.2 * m_YScale);
						pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].EndDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
						m_GroupElement.AddElement(pElement);
						pPoint.PutCoords(sElve1 + 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
						pElement = Global.AddTextElement(pPoint, Elve1.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
						m_GroupElement.AddElement(pElement);
						pPoint.PutCoords(eElve1 - 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
						pElement = Global.AddTextElement(pPoint, Elve2.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
						m_GroupElement.AddElement(pElement);
					}
					else
					{
                        double sX1 = sElve1 + 0.5 * m_XScale;
                        double eX1 = eElve1 - 0.5 * m_XScale;

                        // For later segments narrower than 6 units the insets are dropped and text
                        // is anchored at the exact ends.
                        if (eElve1 - sElve1 < 6 * m_XScale)
                        {
                            sX1 = sElve1;
                            eX1 = eElve1;
                        }
						// The four branches differ only in where the start elevation is anchored:
						// the first and fourth keep the 0.5-unit inset whatever the width. When no
						// test matches, the segment gets no depth or elevation text.
						if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 9.2 * m_YScale);
							pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].StartDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement1);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 8.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].EndDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(sElve1 + 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve1.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve2.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
						{
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 9.2 * m_YScale);
							pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].StartDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement1);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 8.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].EndDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve1.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve2.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 9.2 * m_YScale);
							pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].StartDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement1);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 8.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].EndDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve1.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve2.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
						}
						else if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
						{
							pPoint.PutCoords(sX1, m_CenterPoint.Y - m_FrameHeight / 2 + 9.2 * m_YScale);
							pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].StartDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement1);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 8.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].EndDeep.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(sElve1 + 0.5 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve1.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
							m_GroupElement.AddElement(pElement);
							pPoint.PutCoords(eX1, m_CenterPoint.Y - m_FrameHeight / 2 + 7.2 * m_YScale);
							pElement = Global.AddTextElement(pPoint, Elve2.ToString(), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHARight, 0, true);
							m_GroupElement.AddElement(pElement);
						}
					}
					//管线规格
					if (Convert.ToDouble(m_ZDMArray[iSequence].D_S) != 0)
					{
						pPoint.PutCoords(sElve1 + (eElve1 - sElve1) / 2, m_CenterPoint.Y - m_FrameHeight / 2 + 6.2 * m_YScale);
						pElement1 = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].GJ, "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
						m_GroupElement.AddElement(pElement1);
					}

					//管线长度
					pPoint.PutCoords(sElve1 + (eElve1 - sElve1) / 2, m_CenterPoint.Y - m_FrameHeight / 2 + 5.2 * m_YScale);
					pElement = Global.AddTextElement(pPoint, m_ZDMArray[iSequence].Length.ToString("0.00"), "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement);


					//坡度
					pPoint.PutCoords(sElve1 + (eElve1 - sElve1) / 2, m_CenterPoint.Y - m_FrameHeight / 2 + 4.2 * m_YScale);
					pElement = Global.AddTextElement(pPoint, gradient, "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement);

					//纵轴、横轴比例
					string strScale;
					// The ratio is lKm / lM, horizontal metres per unit over vertical metres per
					// unit. Example: lKm 2 and lM 0.2 give "10.00/1", while lKm 0.5 and lM 1 give
					// "1/0.50". The same text is added for each segment at the same spot.
					if (lKm > lM)
					{
						strScale = Convert.ToDouble(lKm / lM).ToString("0.00") + "/1";
					}
					else
					{
						strScale = "1/" + Convert.ToDouble(lKm / lM).ToString("0.00");
					}
					pPoint.PutCoords(m_CenterPoint.X + m_FrameLength / 2 - 12 * m_XScale, m_CenterPoint.Y - m_FrameHeight / 2 + 0.3 * m_YScale);
					pElement = Global.AddTextElement(pPoint, strScale, "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHALeft, 0, true);
					m_GroupElement.AddElement(pElement);

					//降水井标记
					IPoint pPoint5;
					// Well mode draws a rectangle from just below the pipe up to the ground, at
					// both ends of the first segment and at the right end of each later one.
					if (m_wellboolean == true)
					{
						if (i == 0)
						{
							DrawWell(sElve1 - 0.1 * m_XScale, sSur_H2 - 0.4 * m_YScale, sElve1 + 0.4 * m_XScale, sSur_H1);
							DrawWell(eElve1 - 0.1 * m_XScale, eSur_H2 - 0.4 * m_YScale, eElve1 + 0.4 * m_XScale, eSur_H1);
						}
						else
						{
							if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
							{
								DrawWell(eElve1 - 0.1 * m_XScale, eSur_H2 - 0.4 * m_YScale, eElve1 + 0.4 * m_XScale, eSur_H1);
							}
							else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hE)
							{
								DrawWell(eElve1 - 0.1 * m_XScale, eSur_H2 - 0.4 * m_YScale, eElve1 + 0.4 * m_XScale, sSur_H1);
							}
							else if (m_ZDMArray[iSequence].Sur_hE == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
							{
								DrawWell(eElve1 - 0.1 * m_XScale, eSur_H2 - 0.4 * m_YScale, eElve1 + 0.4 * m_XScale, sSur_H1);
							}
							else if (m_ZDMArray[iSequence].Sur_hS == m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i - 1])].Sur_hS)
							{
								DrawWell(eElve1 - 0.1 * m_XScale, eSur_H2 - 0.4 * m_YScale, eElve1 + 0.4 * m_XScale, eSur_H1);
							}
						}
						
					}
					else
					{
						// Without wells, a blue dash-dot line runs from the ground down to 0.1
						// units above the pipe start; the last segment gets one at its end as
						// well.
						pOutColor.Red = 0;
						pOutColor.Green = 0;
						pOutColor.Blue = 255;
						pPoint1.PutCoords(sElve1, sSur_H1);
						pPoint2.PutCoords(sElve1, sSur_H2 + 0.1 * m_YScale);
						pPolyLine.FromPoint = pPoint1;
						pPolyLine.ToPoint = pPoint2;
						pElement1 = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSDashDot, 1, pOutColor);
						m_GroupElement.AddElement(pElement1);
						// The last segment has index split length minus 2, because of the empty
						// piece after the trailing slash.
						if (i == m_LineSequence.Split("/".ToCharArray()).Length - 2)
						{
							pPoint1.PutCoords(eElve1, eSur_H1);
							pPoint2.PutCoords(eElve1, eSur_H2 + 0.1 * m_YScale);
							pPolyLine.FromPoint = pPoint1;
							pPolyLine.ToPoint = pPoint2;
							pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSDashDot, 1, pOutColor);
							m_GroupElement.AddElement(pElement);
						}


						//三个点标记圆点标记
						pPoint5 = new ESRI.ArcGIS.Geometry.PointClass();
						pOutColor.Red = 0;
						pOutColor.Green = 255;
						pOutColor.Blue = 0;
						pPoint5.PutCoords(sElve1, sSur_H1);
						pElement1 = Global.AddPointElement(pPoint5, "", 6, pOutColor);
						m_GroupElement.AddElement(pElement1);
						pPoint5.PutCoords(eElve1, eSur_H1);
						pElement = Global.AddPointElement(pPoint5, "", 6, pOutColor);
						m_GroupElement.AddElement(pElement);
						pOutColor.Red = 255;
						pOutColor.Green = 0;
						pOutColor.Blue = 0;
						if (i > 0)
						{
							pPoint5.PutCoords(sElve1, sSur_H2);
							IElement pElement2 = Global.AddPointElement(pPoint5, "", 6, pOutColor);
							m_GroupElement.AddElement(pElement2);
						}
					}
					// A closing tick through the table at the right end of the last segment, in
					// whatever colour pOutColor holds after the node markers.
					if (i == m_LineSequence.Split("/".ToCharArray()).Length - 2)
					{
						//画最后一个竖线
						pPoint1.PutCoords(eElve1, m_CenterPoint.Y - m_FrameHeight / 2 + 10 * m_YScale);
						pPoint2.PutCoords(eElve1, m_CenterPoint.Y - m_FrameHeight / 2 + 4 * m_YScale);
						pPolyLine.FromPoint = pPoint1;
						pPolyLine.ToPoint = pPoint2;
						pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
						m_GroupElement.AddElement(pElement);
					}
				}


			}
			catch
			{

			}
		}
		/// <summary>
		/// Draws one feature point of a segment: a pipe outline at its elevation, a grey leader up
		/// to the ground, and text for elevation, depth and type. x1 and y0 are the segment's left
		/// X and the elevation origin, and XScale and YScale here receive lKm and lM, metres per
		/// map unit, not the layout units.
		/// </summary>
		private void DrawHdm(PipeZHDMInfo pPipeZHDMInfo, double x1, double y0, double XScale, double YScale)
		{
			string text = "";
			IPoint p1 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint p2 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint p3 = new ESRI.ArcGIS.Geometry.PointClass();
			ESRI.ArcGIS.Geometry.ISegment pSegment;
			ISegmentCollection pPoly = new PolylineClass();
			IConstructCircularArc pCircularArc = new CircularArcClass();
			IRgbColor pOutColor = new RgbColorClass();
			IPolyline pPolyLine = new PolylineClass();
			IPoint pPoint11 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint22 = new ESRI.ArcGIS.Geometry.PointClass();
			IRgbColor ptext = new RgbColorClass();
			IElement pElement, pElement1, pElement2;

			double sX, sY;
			// Example: length 12 with lKm 2 puts the point 6 map units right of x1.
			sX = x1 + pPipeZHDMInfo.length / XScale;
			sY = pPipeZHDMInfo.Elve/ YScale + y0;
			pOutColor.Red = 141;
			pOutColor.Green = 135;
			pOutColor.Blue = 152;
			p1.PutCoords(sX, sY);
			// isRoadFSW chooses between a circular outline and a rectangular one.
			if (pPipeZHDMInfo.isRoadFSW == false)
			{
				//圆形管道
				if (Convert.ToDouble(pPipeZHDMInfo.D_S) == 0)
				{
					pCircularArc.ConstructCircle(p1, 0.5, false);
					// isBaseBool places the outline above the elevation point, so Elve is its
					// bottom; otherwise below, so Elve is its top. Either way p2 ends on the
					// original elevation point, where the leader starts.
					if (pPipeZHDMInfo.isBaseBool == true)
					{
						sY = sY + 0.5 / XScale;
						p1.PutCoords(sX, sY);
						// The radius is converted with the horizontal lKm, and a circle has one
						// radius, so the outline is round on the map.
						pCircularArc.ConstructCircle(p1, 0.5 / XScale, false);
						p2.X = sX;
						p2.Y = sY - 0.5 / XScale;
					}
					else
					{
						sY = sY - 0.5 / XScale;
						p1.PutCoords(sX, sY);
						pCircularArc.ConstructCircle(p1, 0.5 / XScale, false);
						p2.X = sX;
						p2.Y = sY + 0.5 / XScale;
					}
					p3.X = sX;
					p3.Y = pPipeZHDMInfo.Sur_H / YScale + y0;
					pPolyLine.FromPoint = p2;
					pPolyLine.ToPoint = p3;
					pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
					m_GroupElement.AddElement(pElement);
					p2.X = sX;
					p2.Y = sY + (p3.Y - p2.Y) / 2;
					// Depth text is centred halfway up the leader, and the type name 1.5 map units
					// below it.
					text = pPipeZHDMInfo.Deep.ToString("0.00");
					pElement1 = Global.AddTextElement(p2, text, "", 10, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement1);
					p2.X = sX;
					p2.Y = sY + (p3.Y - p2.Y) / 2 - 1.5;
					pElement2 = Global.AddTextElement(p2, pPipeZHDMInfo.PipeTypeChi, "", 8, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement2);
				}
				else
				{
					// Diameters under 0.1 are drawn as 0.15 so small pipes stay visible; the
					// circle's radius is half the diameter in horizontal map units.
					double r = Convert.ToDouble(pPipeZHDMInfo.D_S);
					if (r < 0.1)
					{
						r = 0.15;
					}
					if (pPipeZHDMInfo.isBaseBool == true)
					{
						sY = sY + r / 2 / XScale;
						p1.PutCoords(sX, sY);
						pCircularArc.ConstructCircle(p1, r / 2 / XScale, false);
						p2.X = sX;
						p2.Y = sY - r / 2 / XScale;
					}
					else
					{
						sY = sY - r / 2 / XScale;
						p1.PutCoords(sX, sY);
						pCircularArc.ConstructCircle(p1, r / 2 / XScale, false);
						p2.X = sX;
						p2.Y = sY + r / 2 / XScale;
					}
					p3.X = sX;
					p3.Y = pPipeZHDMInfo.Sur_H / YScale + y0;
					pPolyLine.FromPoint = p2;
					pPolyLine.ToPoint = p3;
					pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
					m_GroupElement.AddElement(pElement);

					// ptext starts blue for the JCD_Elve text and is then switched to red for the
					// depth, matching the legend's colour key.
					ptext.Blue = 255;
					p2.X = sX;
					p2.Y = sY + (p3.Y - p2.Y) / 2;
					pElement = Global.AddTextElement(p2, pPipeZHDMInfo.JCD_Elve, "", 10, ptext, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement);

					ptext.Red = 255;
					ptext.Blue = 0;
					p2.X = sX;
					// Depth text sits 10 * YScale below the outline's lower edge, and the type
					// name 1.5 map units further down.
					p2.Y = sY - r / 2 / XScale - 10 * YScale;
					text = pPipeZHDMInfo.Deep.ToString("0.00");
					pElement1 = Global.AddTextElement(p2, text, "", 10, ptext, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement1);
					p2.X = sX;
					p2.Y = sY - r / 2 / XScale - 10 * YScale - 1.5;
					pElement2 = Global.AddTextElement(p2, pPipeZHDMInfo.PipeTypeChi, "", 8, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
					m_GroupElement.AddElement(pElement2);
				}
				// The circle is added as a segment of the polyline pPoly, which is drawn after the
				// record's colour is set at the end of the method.
				pSegment = pCircularArc as ESRI.ArcGIS.Geometry.ISegment;
				pPoly.AddSegment(pSegment, ref mtMissing, ref mtMissing);
				
			}
			else//联合仓
			{
				// Rectangular case: the height comes from FSWHeight in vertical metres, raised to
				// 0.15 m when under 0.1.
				double width;
				double height;
				// 联合沟宽度，对应图上的长度
				if (Double.Parse(pPipeZHDMInfo.D_S) < 0.1)
				{
					width = 0.6 * XScale;
				}
				else
				{
					width = Double.Parse(pPipeZHDMInfo.D_S) * 4 * XScale;
					width = Double.Parse(pPipeZHDMInfo.D_S) / XScale;
				}
				if (pPipeZHDMInfo.FSWHeight < 0.1)
				{
					height = 0.15 / YScale;
				}
				else
				{
					height = pPipeZHDMInfo.FSWHeight / YScale;
				}

				IPoint point11 = new ESRI.ArcGIS.Geometry.PointClass();
				IPoint point22 = new ESRI.ArcGIS.Geometry.PointClass();
				IPoint point33 = new ESRI.ArcGIS.Geometry.PointClass();
				IPoint point44 = new ESRI.ArcGIS.Geometry.PointClass();

				// The rectangle spans two thirds of width, centred on sX; with isBaseBool it sits
				// on top of sY, otherwise it hangs below it.
				if (pPipeZHDMInfo.isBaseBool)
				{
					point11.PutCoords(sX - width / 3, sY + height);
					point22.PutCoords(sX + width / 3, sY + height);
					point33.PutCoords(sX + width / 3, sY);
					point44.PutCoords(sX - width / 3, sY);
				}
				else
				{
					point11.PutCoords(sX - width / 3, sY);
					point22.PutCoords(sX + width / 3, sY);
					point33.PutCoords(sX + width / 3, sY - height);
					point44.PutCoords(sX - width / 3, sY - height);
				}
				// The four lines run point11, point44, point33, point22 and back to point11,
				// closing the outline.
				ILine line11 = new LineClass();
				ILine line22 = new LineClass();
				ILine line33 = new LineClass();
				ILine line44 = new LineClass();
				line11.FromPoint = point11;
				line11.ToPoint = point44;
				line22.FromPoint = point44;
				line22.ToPoint = point33;
				line33.FromPoint = point33;
				line33.ToPoint = point22;
				line44.FromPoint = point22;
				line44.ToPoint = point11;
				pPoly.AddSegment(line11, ref mtMissing, ref mtMissing);
				pPoly.AddSegment(line22, ref mtMissing, ref mtMissing);
				pPoly.AddSegment(line33, ref mtMissing, ref mtMissing);
				pPoly.AddSegment(line44, ref mtMissing, ref mtMissing);
				ITopologicalOperator2 lineITopo;
				lineITopo = pPoly as ITopologicalOperator2;
				// IsKnownSimple is cleared so Simplify processes the polyline built from four
				// separate line segments.
				lineITopo.IsKnownSimple = false;
				lineITopo.Simplify();
				// The leader runs from the elevation point sY straight up to the ground height.
				p2.X = sX;
				p2.Y = sY;
				p3.X = sX;
				p3.Y = pPipeZHDMInfo.Sur_H / YScale + y0;
				pPolyLine.FromPoint = p2;
				pPolyLine.ToPoint = p3;
				pElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
				m_GroupElement.AddElement(pElement);
				ptext.Blue = 255;
				// Blue elevation text goes 1 map unit above the rectangle's top edge in both
				// placements.
				if (pPipeZHDMInfo.isBaseBool)
				{
					p2.X = sX;
					p2.Y = sY + height + 1;
				}
				else
				{
					p2.X = sX;
					p2.Y = sY + 1;
				}
				pElement = Global.AddTextElement(p2, pPipeZHDMInfo.JCD_Elve, "", 10, ptext, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement);

				ptext.Red = 255;
				ptext.Blue = 0;
				// Red depth text goes 10 * YScale below the rectangle's bottom edge, and the type
				// name 1.5 map units below that.
				if(pPipeZHDMInfo.isBaseBool)
				{
					p2.X = sX;
					p2.Y = sY - 10 * YScale;
				}
				else
				{
					p2.X = sX;
					p2.Y = sY - height - 10 * YScale;
				}
				
				text = pPipeZHDMInfo.Deep.ToString("0.00");
				pElement1 = Global.AddTextElement(p2, text, "", 10, ptext, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement1);
				if (pPipeZHDMInfo.isBaseBool)
				{
					p2.X = sX;
					p2.Y = sY - 10 * YScale - 1.5;
				}
				else
				{
					p2.X = sX;
					p2.Y = sY - height - 10 * YScale - 1.5;
				}
				pElement2 = Global.AddTextElement(p2, pPipeZHDMInfo.PipeTypeChi, "", 8, null, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
				m_GroupElement.AddElement(pElement2);
			}
			// Outline colour comes from the record's Color string as "R/G/B"; it must hold three
			// integers or Convert.ToInt32 throws.
			string[] rgbStr = pPipeZHDMInfo.Color.Split("/".ToCharArray());
			pOutColor.Red = Convert.ToInt32(rgbStr[0]);
			pOutColor.Green = Convert.ToInt32(rgbStr[1]);
			pOutColor.Blue = Convert.ToInt32(rgbStr[2]);
			// pPoly holds either the circle arc or the rectangle edges, depending on the branch
			// taken above.
			pElement = Global.AddLineElement(pPoly as IPolyline, "", esriSimpleLineStyle.esriSLSSolid, 1, pOutColor);
			m_GroupElement.AddElement(pElement);
		}

		//画各管点的支线
		private void DrawBranch()
		{
			//遍历每个管点的支线
			int iSequence;
			Double sElve1, sY;
			Double sElelvation1 = 0;
			Double sY_0 = 0;
			double lengthKm = 0;
			double lKm = 0;
			// Node markers run along a row 13.5 units above the frame bottom, 3.5 above the axis
			// base, starting at the same X and using the same lKm as DrawPipeZDM so each marker
			// lines up with a segment end.
			sElve1 = m_CenterPoint.X - m_FrameLength / 2 + 6.5 * m_XScale;
			sY = m_CenterPoint.Y - m_FrameHeight / 2 + 13.5 * m_YScale;

			//获取特征点的总长度
			for (int i = 0; i < m_ZDMArray.Length; i++)
			{
				lengthKm += m_ZDMArray[i].Length;
			}
			lKm = lengthKm / (40 * m_XScale);
			// index selects whose length moves X forward: at -1 it is the previous token's
			// segment, so node k lands at the start of segment k; after segment 1 is seen it
			// becomes 0 and the current segment's length is added, placing node k at the end of
			// segment k.
			int index = -1;
			for (int i = 0; i < m_LineSequence.Split("/".ToCharArray()).Length - 1; i++)
			{
				iSequence = Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i]);

				// Segment 1 draws two nodes, 0 at its left end and 1 at its right end.
				// DrawBrachPoint reads m_Linelag, so DrawPipeZDM must have allocated it first.
				if (iSequence == 1)
				{
					if (i == 0)
					{
						sElelvation1 = sElve1;
						sY_0 = sY;
					}
					else
					{
						sElelvation1 += m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i + index])].Length / lKm;
					}
					//主管线起点
					DrawBrachPoint(iSequence - 1, sElelvation1, sY_0);
					index = 0;
					sElelvation1 += m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i + index])].Length / lKm;
					DrawBrachPoint(iSequence, sElelvation1, sY_0);
				}
				else
				{
					if (i == 0)
					{
						sElelvation1 = sElve1;
						sY_0 = sY;
					}
					else
					{
						sElelvation1 += m_ZDMArray[Convert.ToInt32(m_LineSequence.Split("/".ToCharArray())[i + index])].Length / lKm;
					}
					DrawBrachPoint(iSequence, sElelvation1, sY_0);
				}
			}
		}

		/// <summary>
		/// 画某个节点的所有支点线
		/// </summary>
		/// <param name="iSequence"></param>
		/// <param name="x1"></param>
		/// <param name="y1"></param>
		private void DrawBrachPoint(int iSequence, double x1, double y1)
		{
			double rad;

			// Cleared when a branch matches a drawn segment and set back after its label is added,
			// so every branch starts out as not matched.
			bool isDisPlay = true;

			// Nodes without a branch list draw nothing, not even the node circle.
			if (m_pipePoint[iSequence].branchPortList != null)
			{
				IRgbColor pOutColor = new RgbColorClass();
				pOutColor.Red = 255;
				pOutColor.Green = 0;
				pOutColor.Blue = 255;
				double sX, sY;
				// Real map position of the node, used only to find the direction of each branch.
				sX = m_pipePoint[iSequence].Point.X;
				sY = m_pipePoint[iSequence].Point.Y;
				//支线起止点
				for (int i = 0; i < m_pipePoint[iSequence].branchPortList.Count; i++)
				{
					IPoint p1 = new ESRI.ArcGIS.Geometry.PointClass();
					IPoint p2 = new ESRI.ArcGIS.Geometry.PointClass();
					//实体管线
					IPolyline pPolyLineA = new PolylineClass();
					IPolyline pPolyLine = new PolylineClass();
					//虚线
					IPoint point11 = new ESRI.ArcGIS.Geometry.PointClass();
					// branchPortList items are the far ends of the branches; FeaturePID is read
					// with the same index i, so the two lists run in parallel and must be equally
					// long.
					p1 = m_pipePoint[iSequence].branchPortList[i] as IPoint;
					pPolyLineA.FromPoint = m_pipePoint[iSequence].Point;
					pPolyLineA.ToPoint = p1;
					// The angle covers every direction: vertical branches get π/2 or 3π/2
					// directly, and leftward ones add π to the arctangent. Example: dx = -1 and dy
					// = 1 give atan(-1) + π = 3π/4, up and to the left.
					if (pPolyLineA.ToPoint.X == sX)//垂直
					{
						if (pPolyLineA.ToPoint.Y < sY)
							rad = 3 * PI / 2;
						else
							rad = PI / 2;
					}
					else if (pPolyLineA.ToPoint.X < sX)//第二象限和第三象限
					{
						rad = PI + Math.Atan((pPolyLineA.ToPoint.Y - sY) / (pPolyLineA.ToPoint.X - sX));
					}
					else	//第一象限和第四象限			
					{
						rad = Math.Atan((pPolyLineA.ToPoint.Y - sY) / (pPolyLineA.ToPoint.X - sX));
					}

					// The stub on the profile is 2 horizontal units long in that direction, from
					// the marker position (x1, y1); both components use m_XScale, so its length
					// does not depend on the angle.
					double y = Math.Sin(rad) * 2 * m_XScale + y1;
					double x = Math.Cos(rad) * 2 * m_XScale + x1;
					point11.PutCoords(x1, y1);
					pPolyLine.FromPoint = point11;
					point11.PutCoords(x, y);
					pPolyLine.ToPoint = point11;
					IElement pLineElement = Global.AddLineElement(pPolyLine, "", esriSimpleLineStyle.esriSLSDot, 1, pOutColor);
					m_GroupElement.AddElement(pLineElement);
					string sPID = m_pipePoint[iSequence].FeaturePID[i].ToString();
					int jValue = 0;
					// A branch whose PID belongs to a drawn segment is part of the profile, and
					// jValue keeps the matching entry for the label.
					for (jValue = 0; jValue < m_Linelag.Length; jValue++)
					{
						if (sPID == m_Linelag[jValue].PID)
						{
							isDisPlay = false;
							break;
						}
					}

					// Branches that are not on the profile add no element here.
					if (isDisPlay)
					{
						//获取x,y点在连线上的位置                    

						//点到线的中垂线的挨着线的点

						if (pPolyLine.ToPoint.X < x1)
						{
							point11.PutCoords(pPolyLine.ToPoint.X - 0.1 * m_XScale, pPolyLine.ToPoint.Y);
						}
						else
						{
							point11.PutCoords(pPolyLine.ToPoint.X + 0.1 * m_XScale, pPolyLine.ToPoint.Y);
						}

						if (pPolyLine.ToPoint.X < x1)
						{
							point11.PutCoords(x1 + 0.12 * Math.Cos(rad) * m_XScale, y1 + 0.12 * Math.Sin(rad) * m_YScale);
						}
						else
						{
							point11.PutCoords(x1 + 0.12 * Math.Cos(rad) * m_XScale, y1 + 0.12 * Math.Sin(rad) * m_YScale);
						}
					}
					else
					{
						// The label goes 0.5 map units right of and above the stub end, as one
						// character whose code is a fixed number plus the segment index.
						point11.X = point11.X + 0.5;
						point11.Y = point11.Y + 0.5;
						IElement pElement = Global.AddTextElement(point11, Convert.ToChar(9311 + m_Linelag[jValue].id).ToString(),
							"", 7, pOutColor, ESRI.ArcGIS.Display.esriTextHorizontalAlignment.esriTHACenter, 0, true);
						m_GroupElement.AddElement(pElement);
						isDisPlay = true;
					}
				}
				//标记点黑色为半径内填充圆形 红色为园边
				IRgbColor pFillColor = new RgbColorClass();
				pFillColor.Red = 255;
				pFillColor.Green = 255;
				pFillColor.Blue = 255;
				IRgbColor pOut = new RgbColorClass();
				pOut.Red = 255;
				pOut.Green = 0;
				pOut.Blue = 0;
				drawCircle(x1, y1, 0.1 * m_XScale, pFillColor, pOut);
			}
		}

		//画圆
		private void drawCircle(double x, double y, double radius, IRgbColor pFillColor, IRgbColor pOutColor)
		{
			IPoint pBottomEnd = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pCenter = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pMajorEnd = new ESRI.ArcGIS.Geometry.PointClass();
			pCenter.PutCoords(x, y); //圆心
			pMajorEnd.PutCoords(x + radius, y);
			pBottomEnd.PutCoords(x + radius, y);
			//绘制椭圆
			IEllipticArc pEllipticArc = new ESRI.ArcGIS.Geometry.EllipticArcClass();
			// An elliptic arc whose from and to points coincide, with a minor-to-major ratio of 1,
			// is a full circle; as the only segment of a polygon it gives a filled disc.
			pEllipticArc.PutCoords(false, pCenter, pMajorEnd, pBottomEnd, 0, 1, esriArcOrientation.esriArcClockwise);
			ISegment pSegment = pEllipticArc;
			//获取段集合
			ISegmentCollection pPolygon = new PolygonClass();
			pPolygon.AddSegment(pSegment, ref mtMissing, ref mtMissing);
			IElement pElement = Global.AddPolygonElement(pPolygon as IPolygon, "", 255, pFillColor, 1, pOutColor);
			m_GroupElement.AddElement(pElement);
		}

		//画流向
		private void DrawFlow(double fromX, double fromY, double toX, double toY, string lx)
		{
			// Draws a flow arrow parallel to the pipe segment from (fromX, fromY) to (toX, toY),
			// offset from its midpoint. k is the segment slope, with vertical segments treated as
			// slope 1, and m is the perpendicular slope.
			double k, m, x0, y0, x11, y11, x12, y12;  //中间变量
			double[] point = new double[4];
			IElement pElement;
			point[0] = fromX; //得坐标X1等
			point[1] = fromY;
			point[2] = toX;
			point[3] = toY;
			//求线段直线所在直线的斜率
			if (point[2] == point[0])	//求线段直线所在直线的斜率
				k = 1;
			else
				k = (point[3] - point[1]) / (point[2] - point[0]);
			if (k != 0)
				m = -1 / k;
			else
				m = 0;
			x0 = (point[0] + point[2]) / 2; //线段的中点坐标
			y0 = (point[1] + point[3]) / 2;

			//求直线外一点与该直线的垂线上另一点的横坐标！！x11
			if (k > 0)
				x11 = x0 + Math.Sqrt(0.64 * k * k / (1 + k * k));
			else
				x11 = x0 - Math.Sqrt(0.64 * k * k / (1 + k * k));

			//求直线外一点与该直线的垂线上另一点的纵坐标！！y11
			y11 = y0 + (x11 - x0) * m;
			// x11 and y11 moved 0.8 map units from the midpoint along the perpendicular: the x
			// step 0.8|k|/√(1+k²) along slope m has length 0.8. For k > 0 the step goes right and
			// down, for k < 0 left and down, so the arrow sits below the pipe; for k = 0 there is
			// no offset. That point becomes the arrow's centre.
			x0 = x11;
			y0 = y11;

			//求直线外一点与该直线的垂线上第一个点的横坐标！！x12
			x12 = x0 - Math.Sqrt(1 / (1 + k * k));

			//求直线外一点与该直线的垂线上第一个点的纵坐标！！y12
			y12 = y0 + (x12 - x0) * k;

			//求直线外一点与该直线的垂线上另一点的横坐标！！x11
			x11 = x0 + Math.Sqrt(1 / (1 + k * k));

			//求直线外一点与该直线的垂线上另一点的纵坐标！！y11
			y11 = y0 + (x11 - x0) * k;

			// The shaft ends lie 1 unit either side of the centre along slope k, so the shaft is 2
			// units long. For a finite k x12 is left of x11; they are swapped unless x12 - x11 has
			// the same sign as fromX - toX, which leaves the head x11, y11 toward the 'to' end.
			if (x12 == x11)
			{
				if ((y12 - y11 > 0 && point[1] - point[3] > 0)
					|| y12 - y11 < 0 && point[1] - point[3] < 0)
				{
				}
				else
				{
					x0 = x12;
					y0 = y12;
					x12 = x11;
					y12 = y11;
					x11 = x0;
					y11 = y0;
				}
			}
			else
			{
				if ((x12 - x11 > 0 && point[0] - point[2] > 0)
					|| x12 - x11 < 0 && point[0] - point[2] < 0)
				{
				}
				else
				{
					x0 = x12;
					y0 = y12;
					x12 = x11;
					y12 = y11;
					x11 = x0;
					y11 = y0;
				}
			}
			//该段流向标注在反方向

			if (lx == "1")
			{
				// An LX of "1" reverses the arrow.
				x0 = x12;
				y0 = y12;
				x12 = x11;
				y12 = y11;
				x11 = x0;
				y11 = y0;
			}
			IPoint point1 = new ESRI.ArcGIS.Geometry.PointClass();
			point1.PutCoords(x12, y12);	//垂线的三个点

			IPoint point2 = new ESRI.ArcGIS.Geometry.PointClass();
			point2.PutCoords(x11, y11);

			//生成垂线并添加到GroupElement
			ESRI.ArcGIS.Geometry.ISegment pSegment;
			ISegmentCollection pPoly = new PolylineClass();
			ILine pLine = new LineClass();
			pLine.FromPoint = point1;
			pLine.ToPoint = point2;
			pSegment = pLine;
			pPoly.AddSegment(pSegment, ref mtMissing, ref mtMissing);
			pElement = Global.AddLineElement(pPoly as IPolyline, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
			m_GroupElement.AddElement(pElement);

			//添加箭头
			ICurve pCurve = pPoly as ICurve;
			IPoint pPointC = new ESRI.ArcGIS.Geometry.PointClass();
			pPointC = point2; //箭头点

			//获取垂线的中点
			ILine TmpLine = new LineClass();
			// QueryNormal takes a 1.5-unit normal at the shaft's midpoint. Points a quarter of its
			// length on each side, the second extrapolated backwards, form an arrowhead base 0.75
			// units wide, with point2, the head, as the apex.
			pCurve.QueryNormal(esriSegmentExtension.esriExtendAtTo, pCurve.Length / 2, false, 1.5, TmpLine);

			//获取垂线的中点左右两侧的两个点
			ICurve TmpCurve = TmpLine;
			IPoint point3 = new ESRI.ArcGIS.Geometry.PointClass();
			TmpCurve.QueryPoint(esriSegmentExtension.esriNoExtension, TmpCurve.Length / 4, false, point3);

			IPoint point4 = new ESRI.ArcGIS.Geometry.PointClass();
			TmpCurve.QueryPoint(esriSegmentExtension.esriExtendAtFrom, -TmpCurve.Length / 4, false, point4);

			IRgbColor pOutColor1 = new RgbColorClass();
			pOutColor1.Red = 0;

			//生成箭头并添加到GroupElement
			IPointCollection pPointCollection = new PolygonClass();
			pPointCollection.AddPoint(pPointC, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(point3, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(point4, ref mtMissing, ref mtMissing);
			// The three points form a triangle that the polygon closes; a null fill colour is
			// passed to Global.
			pElement = Global.AddPolygonElement(pPointCollection as IPolygon, "", 255, null, 1, null);
			m_GroupElement.AddElement(pElement);
		}

		//降水井 x1，y1井口左上角，x2，y2井口右下角
		private void DrawWell(double x1, double y1, double x2, double y2)
		{
			// Rectangle outline as a polyline through four corners and back to the first; (x1, y1)
			// and (x2, y2) are opposite corners. DrawPipeZDM passes a point just left of and below
			// the pipe end and a point to its right at ground height.
			IPointCollection pPointCollection = new PolylineClass();
			IPolyline pPolyline = new PolylineClass();
			IPoint pPoint1 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint2 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint3 = new ESRI.ArcGIS.Geometry.PointClass();
			IPoint pPoint4 = new ESRI.ArcGIS.Geometry.PointClass();
			pPoint1.PutCoords(x1, y1);
			pPoint2.PutCoords(x2, y1);
			pPoint3.PutCoords(x2, y2);
			pPoint4.PutCoords(x1, y2);
			pPointCollection.AddPoint(pPoint1, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint2, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint3, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint4, ref mtMissing, ref mtMissing);
			pPointCollection.AddPoint(pPoint1, ref mtMissing, ref mtMissing);
			IElement pElement = Global.AddLineElement(pPointCollection as IPolyline, "", esriSimpleLineStyle.esriSLSSolid, 1, null);
			m_GroupElement.AddElement(pElement);
		}

		/// <summary>
		/// Scans the records from index 1 onward, taking the highest and lowest of the ground
		/// heights at both ends, the pipe elevations at both ends and every feature point
		/// elevation; it returns the highest and outputs the lowest. Record 0 takes no part, so at
		/// least two records are needed.
		/// </summary>
		private double maxYvalue(out double tempMin)
		{
			tempMin = m_ZDMArray[1].Sur_hE;
			double rBigValue = m_ZDMArray[1].Sur_hE;
			double max = m_ZDMArray[1].Sur_hS;
			double min = m_ZDMArray[1].Sur_hE;
			for (int i = 1; i < m_ZDMArray.Length; i++)
			{
				// Each pair is ordered first, so one comparison per side updates the running
				// extremes. Example: ground 8.2 and 7.9, pipe 6.5 and 6.1, and a crossing at 5.4
				// give a max of 8.2 and a min of 5.4 for that record.
				if (m_ZDMArray[i].Sur_hE > m_ZDMArray[i].Sur_hS)
				{
					max = m_ZDMArray[i].Sur_hE;
					min = m_ZDMArray[i].Sur_hS;
				}
				else
				{
					max = m_ZDMArray[i].Sur_hS;
					min = m_ZDMArray[i].Sur_hE;
				}

				if (rBigValue < max)
				{
					rBigValue = max;
				}
				if (tempMin > min)
				{
					tempMin = min;
				}

				if (m_ZDMArray[i].StartElve > m_ZDMArray[i].EndElve)
				{
					max = m_ZDMArray[i].StartElve;
					min = m_ZDMArray[i].EndElve;
				}
				else
				{
					max = m_ZDMArray[i].EndElve;
					min = m_ZDMArray[i].StartElve;
				}
				if (rBigValue < max)
				{
					rBigValue = max;
				}
				if (tempMin > min)
				{
					tempMin = min;
				}
			
				foreach (PipeZHDMInfo p in m_ZDMArray[i].pPipeZHDMInfo)
				{
					if (rBigValue < p.Elve)
					{
						rBigValue = p.Elve;
					}
					if (tempMin > p.Elve)
					{
						tempMin = p.Elve;
					}
				}
			}
			return rBigValue;
		}
	}
}
