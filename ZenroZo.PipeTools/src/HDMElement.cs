using System;

using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;

using ComStructEnumLib;
using ZenroZo.FrameWork;

using DevExpress.XtraEditors;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// HDM横断面图构面类，传入横断面数据，返回横断面的群组图形
    /// </summary>
    public class HDMElement
    {
        /// <summary>
        /// Page count passed in by the caller; nothing in this class reads it after the constructor
        /// stores it.
        /// </summary>
        private int m_Count;
        /// <summary>
        /// Anchor of the whole drawing. Its Y is the ground or road surface line, and every frame
        /// edge, label row and table row is an offset from it; for example, the inner frame runs
        /// ±65 in X and from 25 above to 40 or more below in Y.
        /// </summary>
        private IPoint m_CenterPoint;
        /// <summary>
        /// Receives every element the Draw methods build, in the order they are drawn.
        /// getHDMElement replaces it with a new group on each call and returns it.
        /// </summary>
        private IGroupElement m_GroupElement;
        /// <summary>
        /// Road outline as one polyline. DrawDrive, DrawSlowtraffic, DrawSidewalk and DrawGreenBelt
        /// append their surface segments in section order, and DrawRoad turns the result into a
        /// single line element after its loop.
        /// </summary>
        private ISegmentCollection m_LeftRoad;
        /// <summary>
        /// Created together with m_LeftRoad in getHDMElement, and turned into a line element next
        /// to it in DrawRoad.
        /// </summary>
        private ISegmentCollection m_RightRoad;
        /// <summary>
        /// True when the road intersection X is non-zero. It chooses between the road layout and
        /// the ground-line layout in DrawFrame, DrawGXLine and Do_PipeLaber, so it must be set
        /// before DrawFrame runs.
        /// </summary>
        private bool m_ExistRoad;
        /// <summary>
        /// Base Y for the pipe tick row and the table. DrawFrame adds the label-row allowance back,
        /// so it works out to 40 below the centre whatever LeftAllfloor is; with ltr at 14, the
        /// tick row m_DownY + ltr lies 26 below the centre.
        /// </summary>
        private double m_DownY;
        /// <summary>
        /// Height of the scaled area inside the inner frame. DrawFrame takes the label-row
        /// allowance out again, so it works out to 65 units; m_YScale, ltr and m_RoadLineY are all
        /// fractions of it.
        /// </summary>
        private double m_FrameHigh;
        /// <summary>
        /// Frame and table width in drawing units. It is 130 after DrawFrame and is read by the
        /// table columns in DrawGXLine and by the box wrapping in getHoleInfo.
        /// </summary>
        private double m_FrameWidth;
        /// <summary>
        /// Y of the road width dimension row, where DrawRule draws its bracket and each road
        /// section draws its tick and width text. It lies 37 + 1.9 × LeftAllfloor below the centre.
        /// </summary>
        private double m_RoadLineY;
        /// <summary>
        /// Extent of the drawing. DrawFrame sets it to the outer frame plus a 4-unit bottom margin,
        /// and DrawHole moves YMin down to the bottom of the hole cover when there are hole rows.
        /// </summary>
        public IEnvelope m_Envelope;
        /// <summary>
        /// Holds the p4 point object from DrawFrame. DrawFrame moves that object after storing it,
        /// so when getHDMElement returns it holds the inner frame's top-left corner, 65 left of and
        /// 25 above the centre, not the outer frame's corner.
        /// </summary>
        public IPoint m_LeftUpPoint;
        /// <summary>The symbol drawn for pipe i (1..) in the section, for identifying the pipe on the drawing.</summary>
        public List<IElement>[] m_PipeElements;
        /// <summary>
        /// Road attributes read during drawing. InterX and InterY choose and anchor the road
        /// layout, the widths set the scale and the dimension bracket, RoadSections drives DrawRoad
        /// and Angle drives DrawViewAngle.
        /// </summary>
        private RoadInfo m_RoadInfo;
        /// <summary>
        /// Pipe entries in section order. Entry 0 gets no symbol or table row, but DrawLight still
        /// checks it. Drawing writes LeftLocation, LeftAllfloor (on entry 1) and LeftX back into
        /// the array the caller passed in.
        /// </summary>
        private PipeHDMInfo[] m_PipeInfo;
        /// <summary>
        /// Drawing units per metre along the road. DrawFrame sets it before any lane, lamp or pipe
        /// is placed, so DrawFrame must run first in getHDMElement.
        /// </summary>
        private double m_XScale;
        /// <summary>
        /// Drawing units per metre of depth, set in DrawFrame from the frame height and the deepest
        /// pipe.
        /// </summary>
        private double m_YScale;
        /// <summary>
        /// X of the previous pipe's tick in the no-road layout; the dimension line and the spacing
        /// label for pipe i run from here.
        /// </summary>
        private double m_forwardX;
        /// <summary>
        /// Moving left edge of the next road section. Each section draw method advances it by the
        /// section's scaled width.
        /// </summary>
        private IPoint m_FirstPoint = new PointClass();
        /// <summary>
        /// Passed by reference as both optional position arguments of AddPoint and AddSegment, so
        /// each point or segment is appended at the end of its collection.
        /// </summary>
        private object mtMissing = Missing.Value;
        /// <summary>
        /// Height of one row of the pipe data table, in drawing units.
        /// </summary>
        private int m_RowHigh = 2;
        /// <summary>
        /// DrawFrame sets this to the outer frame's bottom-left corner moved 5 units down.
        /// getHoleInfo places the first hole box 4 units right of it, and DrawHole grows the white
        /// cover downward from it.
        /// </summary>
        private IPoint m_HolePoint = new PointClass();    // 管线注记孔的最左上角
        /// <summary>
        /// Passed to DrawGXLine as drainBool, where it only switches the header text of the
        /// elevation column in the pipe table.
        /// </summary>
        private bool m_HasBasePipe = false;               // 有无车行道基础管
        /// <summary>
        /// Passed to DrawGXLine as ExistRQPipe, where it chooses the 10-column table with a
        /// pressure column over the 9-column one.
        /// </summary>
        private bool m_HasPressurePipe = false;           // 有无接户管
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Count">页数</param>
        /// <param name="pPoint">中心点</param>
        /// <param name="pRoadInfo">道路信息</param>
        /// <param name="PipeInfo">管线信息</param>
        /// <param name="HasDrainPipe">有无车行道基础管</param>
        /// <param name="HasRQPipe">有无接户管</param>
        public HDMElement(int Count, IPoint pPoint, RoadInfo pRoadInfo, PipeHDMInfo[] PipeInfo, bool HasDrainPipe, bool HasRQPipe)
        {
            // Only stores the inputs; nothing is drawn until getHDMElement. The pipe array is held
            // by reference, so LeftLocation, LeftAllfloor and LeftX written during drawing are
            // visible in the caller's array.
            m_Count = Count;
            m_CenterPoint = pPoint;
            m_RoadInfo = pRoadInfo;
            m_PipeInfo = PipeInfo;
            m_HasBasePipe = HasDrainPipe;
            m_HasPressurePipe = HasRQPipe;
        }
        /// <summary>
        /// 获取横断面图形
        /// </summary>
        /// <returns></returns>
        public IGroupElement getHDMElement()
        {
            // Fresh collections on every call, so calling getHDMElement twice does not add the
            // first call's segments to the second drawing.
            m_LeftRoad = new PolylineClass();
            m_RightRoad = new PolylineClass();
            m_GroupElement = new GroupElementClass();

            // An intersection X of exactly 0 is taken to mean the section line did not cross a
            // road; a real crossing at X = 0 would be drawn as the no-road case.
            if (m_RoadInfo.InterX != 0.000) //存在交点
                m_ExistRoad = true;
            else
                m_ExistRoad = false;

            // The frame is drawn first because it sets m_XScale, m_YScale, m_DownY, m_FrameHigh
            // and m_RoadLineY, which the road and pipe drawing all read.
            DrawFrame(m_PipeInfo.Length);//绘制表框
            if (m_ExistRoad)  //存在交点
            {
                DrawRoad(); //绘制道路
            }
            else
                DrawNoRoad(); //绘制地面线
            // Reference point for pipe X positions in DrawGXLine. With a road it is the
            // intersection, so each pipe's X comes from its distance to the crossing; without a
            // road DrawGXLine measures from pipe 1 and does not use this point.
            IPoint interPoint = new PointClass();
            if (m_RoadInfo.InterX != 0.000) //存在交点
            {
                interPoint.X = m_RoadInfo.InterX;
                interPoint.Y = m_RoadInfo.InterY;
            }
            else  //不存在交点
            {
                // Without a road, the layout is centred on the midpoint of the first and last
                // pipes. m_PipeInfo[0] is never drawn as a pipe, so index 1 is the first pipe; the
                // array needs at least two entries.
                interPoint.X = (m_PipeInfo[1].x + m_PipeInfo[m_PipeInfo.Length - 1].x) / 2;
                interPoint.Y = (m_PipeInfo[1].y + m_PipeInfo[m_PipeInfo.Length - 1].y) / 2;
            }

            // The loop starts at 1, so m_PipeInfo[0] never gets a pipe symbol or a table row.
            m_PipeElements = new List<IElement>[m_PipeInfo.Length];
            for (int i = 1; i < m_PipeInfo.Length; i++)    //绘制一根管线
            {
                m_PipeElements[i] = new List<IElement>();
                // DrawGXLine catches its own exceptions and shows a message box. A pipe with bad
                // data therefore stops partway through its own drawing while the loop goes on to
                // the next pipe, and a box can appear for each failing pipe.
                DrawGXLine(i, interPoint.X, interPoint.Y, m_HasPressurePipe, m_HasBasePipe);
            }
            // The hole grid is drawn last so its white cover lies over the bottom of the frame,
            // and because it grows m_Envelope set in DrawFrame.
            DrawHole(); //绘制注记孔
            // Besides the returned group, m_Envelope, m_LeftUpPoint and m_PipeElements are left
            // filled after the call.
            return m_GroupElement;

        }
        /// <summary>
        /// 绘制表框
        /// </summary>
        /// <param name="num">表框中的管线条数</param>
        private void DrawFrame(int num)
        {
            // Every horizontal scale and every table column width is derived from this 130-unit
            // width.
            m_FrameWidth = 130.000;  //表框的固定长度

            // The horizontal scale must fit both the pipes and the road. With a road, it comes
            // from the larger of two distances: the farther of pipe 1 and the last pipe from the
            // intersection, or the wider road half.
            double Left;double Right; double Distance;double MaxDistance;
            if (m_ExistRoad)            // 存在交点
            {
                // Only pipe 1 and the last entry are measured. A pipe lying farther from the
                // intersection than both is placed outside the 120-unit span.
                Left = Global.Distance( m_PipeInfo[1].x,m_PipeInfo[1].y, m_RoadInfo.InterX, m_RoadInfo.InterY);
                Right = Global.Distance(m_PipeInfo[m_PipeInfo.Length-1].x,m_PipeInfo[m_PipeInfo.Length-1].y, m_RoadInfo.InterX, m_RoadInfo.InterY);
                Distance = Math.Max(Left, Right);
                // Example: left and right halves of 12 and 18 m give MaxDistance 18.
                MaxDistance = Math.Max(m_RoadInfo.LeftRoadWidth, m_RoadInfo.RightRoadWidth);
                
                if (Distance > MaxDistance)//管点到交点的距离比道路宽度大
                {
                    // Scale picked so the farther side still fits in 120 units (130 − 10) when the
                    // section is centred. Example: with a 30 m farthest pipe, 120 / 60 = 2 units
                    // per metre.
                    m_XScale = (m_FrameWidth - 10.000) / (2 * Distance);
                }
                else // 道路宽度比管线到交点的距离大
                {
                    // Example: pipes within 12 m of the intersection and road halves of 12 and 18
                    // m give 120 / 36 ≈ 3.33 units per metre, so the wider half spans 60 units.
                    m_XScale = (m_FrameWidth - 10.000) / (2 * MaxDistance);
                }  
            }
            else// 不存在交点
            {
                // 不存在交点计算管线纵向比率
                Distance = Global.Distance(m_PipeInfo[1].x, m_PipeInfo[1].y, m_PipeInfo[m_PipeInfo.Length - 1].x, m_PipeInfo[m_PipeInfo.Length - 1].y);
                // If the first and last pipes are at the same spot the distance is 0, so a scale
                // of 1 avoids a division by zero.
                if (Distance != 0.000)
                    m_XScale = (m_FrameWidth - 20.000) / Distance;//管线稀疏恰好适合，不会太宽
                else m_XScale=1;
            }
            //确定管线注记行，方便画梯形
            Do_PipeLaber();

            // Do_PipeLaber, called just above, needs m_XScale and m_ExistRoad and sets
            // m_PipeInfo[1].LeftAllfloor. Every frame Y below subtracts 1.9 per unit of that
            // value, so the call has to stay between the scale and the frame geometry.
            ILine tmpLine = new LineClass();
            ISegmentCollection tmpLines = new PolylineClass();
            ISegment tmpLinePart;
            IPoint p1 = new PointClass();
            IPoint p2 = new PointClass();
            IPoint p3 = new PointClass();
            IPoint p4 = new PointClass();
            //----------------------------外框，填充白色界限整个图层----------------------------------------------------//
            //计算外边框第一个点，其余点按第一个点计算
            p1.Y = (double)(m_CenterPoint.Y - 45.0 - m_RowHigh * num - m_PipeInfo[1].LeftAllfloor * 1.9);//外边框的长,5模型间的距离
            // The bottom Y just set lies 45 units below the centre, plus m_RowHigh for each entry
            // of m_PipeInfo (index 0 included), plus 1.9 for each label row past four. Example: 6
            // entries and LeftAllfloor 0 give centre Y − 57. The outer frame is ±67 wide, 2 units
            // wider on each side than the inner frame.
            p1.X = (double)(m_CenterPoint.X - 67.000);    //外边框的宽，图中心点的左右各67.000
            p2.X = (double)(m_CenterPoint.X + 67.000);
            p2.Y = p1.Y;
            p3.X = p2.X;
            // The outer top is 6 units above the inner frame top, which leaves room for the title
            // placed 2 units above the inner frame.
            p3.Y = (double)(m_CenterPoint.Y + 31.000);
            p4.X = p1.X;
            p4.Y = p3.Y;

            //------------ 生成绘制外白底框面元素
            IPointCollection pointCollection = new PolygonClass();
            pointCollection.AddPoint(p1, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(p2, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(p3, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(p4, ref mtMissing, ref mtMissing);
            IPolygon pPolygon = (IPolygon)pointCollection;
            // The point order is reversed so the ring winds the way ArcObjects expects for the
            // outside of a polygon before Close.
            pPolygon.ReverseOrientation();
            pPolygon.Close();
            IRgbColor lineColor = new RgbColorClass();
            lineColor.Blue = 255;
            lineColor.Red = 255;
            lineColor.Green = 255;
            IElement pPolygonEle = Global.AddPolygonElement(pPolygon, "", 255, lineColor);
            m_GroupElement.AddElement(pPolygonEle);
            // 提示内容：排水管类测至管底，其余均至管顶
            IPoint textPNT = new PointClass();
            // The note about where depths are measured sits 17 units left of the outer right edge
            // and 0.8 above the outer bottom edge, in the margin below the last table row.
            textPNT.X = (double)(p2.X - 17.0);
            textPNT.Y = (double)(p2.Y + 0.8);
            IElement pTextEle = Global.AddTextElement(textPNT, "注意:排水管类测至管底，其余至管顶!", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter, 0.000);
            m_GroupElement.AddElement(pTextEle);
            //---------------------------------------------------------------------------------------------------//
            //获取左上角的点
            m_LeftUpPoint = p4;

            // 创建边框左端竖线
            IPolyline leftVLine = new PolylineClass();
            // Only the outer frame's left edge gets a separate line element; DrawHole adds a
            // matching left edge for the hole cover.
            leftVLine.FromPoint = p1;
            leftVLine.ToPoint = p4;
            IElement pLineELe = Global.AddLineElement(leftVLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLineELe);

            // A new envelope is created on each call, so a second getHDMElement replaces the
            // extent object instead of changing the earlier one.
            m_Envelope = new EnvelopeClass();
            // Four units of margin below the outer frame. DrawHole may later lower YMin and set
            // XMax when a hole grid is added.
            m_Envelope.PutCoords(p1.X, p1.Y - 4, p3.X,p3.Y);
            
            // The hole grid shares the outer frame's left edge.
            m_HolePoint.X = p1.X;
            // The hole grid starts 5 units below the outer frame.
            m_HolePoint.Y = p1.Y - 5;
            //------------------------整理边框数据，包括拉伸长度，与绘制图层---------------------------------------------//
            /************************************************************************/
            /* 注记孔的大小是横向65.0*2   纵向：7.5+4*num                             
             *************************************************************************/
            p1.Y = m_CenterPoint.Y - 40.000 - m_PipeInfo[1].LeftAllfloor * 1.9;
            // The inner frame is 130 wide (±65). It runs from 25 above the centre down to 40 below
            // it plus the label-row allowance; with LeftAllfloor 0 it is 65 units tall.
            p2.Y = p1.Y;
            p3.Y = (double)(m_CenterPoint.Y + 25.000);
            p4.Y = p3.Y;
            p1.X = (double)(m_CenterPoint.X - (double)65.000);
            p4.X = p1.X;
            p3.X = (double)(m_CenterPoint.X + (double)65.000);
            p2.X = p3.X;
            // 剖面图边框的高度
            m_FrameHigh = p3.Y - p2.Y - m_PipeInfo[1].LeftAllfloor * 1.9;
            // Example with LeftAllfloor 2: the inner bottom is 43.8 below the centre, so
            // m_FrameHigh = 68.8 − 3.8 = 65 and m_DownY is 40 below the centre. Extra label rows
            // lower the frame bottom but leave the scaled area unchanged.
            m_DownY = p2.Y + m_PipeInfo[1].LeftAllfloor * 1.9;
            // 管线垂直的比率
            m_YScale = 4.000 * m_FrameHigh / 13.000 / findMaxDeep();
            // With m_FrameHigh at 65, the m_YScale set above equals 20 divided by findMaxDeep, so
            // the deepest pipe lands 20 units below the centre line; a 2.5 m deepest pipe gives 8
            // units per metre. The four segments that follow trace the inner frame as one
            // polyline.
            tmpLine.FromPoint = p1;
            tmpLine.ToPoint = p2;
            tmpLinePart = tmpLine;
            tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
            tmpLine = new LineClass();
            tmpLine.FromPoint = p2;
            tmpLine.ToPoint = p3;
            tmpLinePart = tmpLine;
            tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
            tmpLine = new LineClass();
            tmpLine.FromPoint = p3;
            tmpLine.ToPoint = p4;
            tmpLinePart = tmpLine;
            tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
            tmpLine = new LineClass();
            tmpLine.FromPoint = p4;
            tmpLine.ToPoint = p1;
            tmpLinePart = tmpLine;
            tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
            pLineELe = Global.AddLineElement((IPolyline)tmpLines, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLineELe);
            // The title is centred on the centre X, 2 units above the inner frame's top edge.
            textPNT.X = (m_CenterPoint.X);
            textPNT.Y = (p3.Y + 2);
            IElement pTextEle2;
            // Without a road name the title has no bracketed prefix.
            if ((m_RoadInfo.RoadName != null) && (m_RoadInfo.RoadName.Trim() != ""))
            {
                pTextEle2 = Global.AddTextElement(textPNT, "【" + m_RoadInfo.RoadName + "】地下综合管线横断面图", "", 18.000, null, esriTextHorizontalAlignment.esriTHACenter);
                m_GroupElement.AddElement(pTextEle2);
            }
            else
            {
                pTextEle2 = Global.AddTextElement(textPNT, "地下综合管线横断面图", "", 18.000, null, esriTextHorizontalAlignment.esriTHACenter);
                m_GroupElement.AddElement(pTextEle2);
            }
            //道路中线高度位置
            m_RoadLineY = m_DownY + m_FrameHigh / 13 - 2.000 - m_PipeInfo[1].LeftAllfloor * 1.9;
            // The m_RoadLineY set above works out to 37 + 1.9 × LeftAllfloor below the centre,
            // because m_DownY is 40 below and m_FrameHigh / 13 is 5. The extra label rows
            // therefore push the dimension row down with them.
            if (m_ExistRoad) //存在交点
            {
                // p4 now holds the inner frame's top-left corner. The intersection label and its X
                // and Y, each with two decimals, are stacked 3, 5 and 7 units below that corner.
                IPoint InterPoint = new PointClass();
                InterPoint.X = p4.X + 6f;
                InterPoint.Y = p4.Y - 3;
                IElement pTextEle_t = Global.AddTextElement(InterPoint, " 道路交点:", "", 11.000, null, esriTextHorizontalAlignment.esriTHALeft);
                m_GroupElement.AddElement(pTextEle_t);
                InterPoint.X = p4.X + 7f;
                InterPoint.Y = p4.Y - 5f;
                IElement pTextEle_x = Global.AddTextElement(InterPoint, "X: " + m_RoadInfo.InterX.ToString("0.00"), "", 11.000, null, esriTextHorizontalAlignment.esriTHALeft);
                m_GroupElement.AddElement(pTextEle_x);
                InterPoint.X = p4.X + 7f;
                InterPoint.Y = p4.Y - 7f;
                IElement pTextEle_y = Global.AddTextElement(InterPoint, "Y: " + m_RoadInfo.InterY.ToString("0.00"), "", 11.000, null, esriTextHorizontalAlignment.esriTHALeft);
                m_GroupElement.AddElement(pTextEle_y);
            }
        }
        /// <summary>
        /// 不存在交点时，绘制地表线元素
        /// </summary>
        private void DrawNoRoad()
        {
            // Without a road there is nothing to scale. The ground line is a fixed ±60 units about
            // the centre at the centre's Y, and the pipes that DrawGXLine places span ±55 inside
            // it.
            IPolyline tmpGroundLine = new PolylineClass();
            ISegmentCollection tmpGroundlines = new PolylineClass();
            IPoint groundStart = new PointClass();
            IPoint groundEnd = new PointClass();
            // Without a road the ground line is a fixed 120 units wide and is not scaled.
            groundStart.PutCoords(m_CenterPoint.X - 60.000, m_CenterPoint.Y);//计算出地表新的起始点
            groundEnd.PutCoords(m_CenterPoint.X + 60.000, m_CenterPoint.Y);//计算出地表新的终点
            tmpGroundLine.FromPoint = groundStart;
            tmpGroundLine.ToPoint = groundEnd;

            IElement tmpGroundLineELe = Global.AddLineElement(tmpGroundLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(tmpGroundLineELe);//添加地表直线
            IPoint pnt1 = new PointClass();//点的起始端
            IPoint pnt2 = new PointClass();//点的终端

            //绘制短线
            for (int i = 0; i < 39; i++)
            {
                // Ticks start 3 units in from the right end and step 3 units left, each slanting
                // 1.5 left and 1.5 down. Example: i = 0 starts at the right end − 3, and i = 38 at
                // the right end − 117, which is 3 units in from the left end.
                pnt1.X = groundEnd.X - 3 * (i + 1);
                pnt1.Y = m_CenterPoint.Y;
                pnt2.X = pnt1.X - 1.5;
                pnt2.Y = m_CenterPoint.Y - 1.5;
                tmpGroundLine.FromPoint = pnt1;
                tmpGroundLine.ToPoint = pnt2;
                IElement pLineELe = Global.AddLineElement(tmpGroundLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pLineELe);
            }

            IPoint textPnt = new PointClass();
            // tmpGroundLine was reused for the last tick, so the label sits at the left end of the
            // hatching, not at the ground line's start.
            textPnt.X = (double)(tmpGroundLine.FromPoint.X);
            textPnt.Y = (double)(tmpGroundLine.FromPoint.Y + 1.500);
            IElement pTextEle2 = Global.AddTextElement(textPnt, "地面线", "", 11.000, null, esriTextHorizontalAlignment.esriTHACenter);
            m_GroupElement.AddElement(pTextEle2);
        }
        /// <summary>
        /// 存在交点时，绘制道路
        /// </summary>
        private void DrawRoad()
        {
            // Sections are laid out from left to right, starting half the total road width
            // (scaled) left of the centre.
            m_FirstPoint.X = m_CenterPoint.X - m_RoadInfo.RoadWidth / 2.000 * m_XScale;
            // Y stays at the centre, the road surface, and each section method moves m_FirstPoint
            // on from here.
            m_FirstPoint.Y = m_CenterPoint.Y;

            //绘制道路结构
            List<comboItem> roadSections = m_RoadInfo.RoadSections;

            // Sections are drawn in list order. A tag that matches none of the four is skipped and
            // does not move m_FirstPoint. The outline ends wherever the sum of the section widths
            // puts it, while DrawRule brackets RoadWidth.
            foreach (comboItem section in roadSections)
            {
                if (section.tagStr == "机动车道")
                {
                    // memoStr is parsed as a double with the current culture; text that is not a
                    // number throws here, and nothing in this method catches it.
                    DrawDrive(Double.Parse(section.memoStr));
                }
                else if (section.tagStr == "人行道")
                {
                    DrawSidewalk(Double.Parse(section.memoStr));
                }
                else if (section.tagStr == "非机动车道")
                {
                    DrawSlowtraffic(Double.Parse(section.memoStr));
                }
                else if (section.tagStr == "绿化带")
                {
                    DrawGreenBelt(Double.Parse(section.memoStr));
                }
            }
            // Lamps, the centre line and the scale bar are placed only after all sections are laid
            // out.
            DrawLight();//绘制路灯
            // getRoadCenter uses RoadWidth only to tell a zero width from a non-zero one; a zero
            // width starts its dashes 1 unit lower.
            getRoadCenter(m_RoadInfo.RoadWidth,m_RoadInfo.RoadName);
            // DrawRule brackets the whole RoadWidth on the m_RoadLineY row, where each section has
            // already placed its left tick.
            DrawRule(m_RoadInfo.RoadWidth);//绘制刻度线
            DrawViewAngle(m_CenterPoint.X + 65f, m_CenterPoint.Y + 25f);//绘制方向角
            // Only m_LeftRoad receives segments; m_RightRoad is added to the drawing while still
            // empty.
            IElement pLeft_RoadELe = Global.AddLineElement((IPolyline)m_LeftRoad, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            IElement pRight_RoadELe = Global.AddLineElement((IPolyline)m_RightRoad, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLeft_RoadELe);//复制左道路到图元素中
            m_GroupElement.AddElement(pRight_RoadELe);//复制右道路到图元素中
        }
        /// <summary>
        /// 绘制机动车道
        /// </summary>
        /// <param name="width"></param>
        private void DrawDrive(double width)
        {
            // A zero or negative width adds nothing and leaves m_FirstPoint where it is.
            if (width > 0)
            {
                // The lane is a flat segment at road level, from the current cursor to the cursor
                // plus the scaled width. p2 is a separate point so the cursor can be replaced by
                // it at the end.
                ILine tmpLine = new LineClass();
                tmpLine.FromPoint = m_FirstPoint;
                ISegment tmpLinePart;
                IPoint p2 = new PointClass();
                p2.X = (double)(m_FirstPoint.X + width * m_XScale);
                p2.Y = (double)m_CenterPoint.Y;
                tmpLine.ToPoint = p2;
                tmpLinePart = tmpLine;
                m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                // Left is false, so the red marker sits at the middle of the section.
                DrawRoadLocation((double)tmpLine.FromPoint.X, width, "机动车道", false);

                // Each section puts a 1-unit tick at its left edge on the dimension row, and its
                // width text 0.5 above that row at its middle. The right-end tick comes from the
                // next section or from DrawRule's bracket.
                IPolyline tmpRoadHeightLine = new PolylineClass();
                IPoint Point1 = new PointClass();
                IPoint Point2 = new PointClass();
                Point1.Y = m_RoadLineY;
                Point1.X = (double)m_FirstPoint.X;
                Point2.Y = (double)(m_RoadLineY + 1);
                Point2.X = (double)m_FirstPoint.X;
                tmpRoadHeightLine.FromPoint = Point1;
                tmpRoadHeightLine.ToPoint = Point2;
                IElement pLineELe = Global.AddLineElement(tmpRoadHeightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pLineELe);

                IPoint pTextPnt = new PointClass();
                pTextPnt.X = (double)(m_FirstPoint.X + width / 2.000 * m_XScale);
                pTextPnt.Y = (double)(m_RoadLineY + 0.5);
                // width.ToString() uses the default format, so 7 prints as 7 and 3.5 as 3.5, with
                // no fixed number of decimals.
                IElement pTextEle = Global.AddTextElement(pTextPnt, width.ToString(), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                m_GroupElement.AddElement(pTextEle);
                // p2 becomes the start of the next section.
                m_FirstPoint = p2;

            }
        }
        /// <summary>
        /// 绘制人行道
        /// </summary>
        /// <param name="width"></param>
        private void DrawSidewalk(double width)
        {
            // Unlike the other section methods there is no width check, so a zero width still adds
            // the 1-unit riser and a flat block with no width.
            ISegment tmpLinePart;
            ILine tmpLine = new LineClass();
            IPoint p2 = new PointClass();

            tmpLine.FromPoint = m_FirstPoint;
            p2.X = (double)m_FirstPoint.X;
            // The sidewalk is drawn as a raised block 1 unit above road level.
            p2.Y = (double)(m_FirstPoint.Y + 1);
            tmpLine.ToPoint = p2;
            tmpLinePart = tmpLine;
            m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);

            ILine tmpLine2 = new LineClass();
            IPoint p3 = new PointClass();
            tmpLine2.FromPoint = p2;
            p3.X = (double)(p2.X + width * m_XScale);
            p3.Y = (double)p2.Y;
            tmpLine2.ToPoint = p3;
            tmpLinePart = tmpLine2;
            m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);

            // The filled block runs bottom-left, top-left, top-right, bottom-right and back to
            // bottom-left, covering the area between road level and the raised surface.
            IPointCollection pointCollection = new PolygonClass();
            pointCollection.AddPoint(m_FirstPoint, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(p2, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(p3, ref mtMissing, ref mtMissing);
            IPoint p4 = new PointClass();
            p4.X = (double)p3.X;
            p4.Y = (double)m_FirstPoint.Y;
            pointCollection.AddPoint(p4, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(m_FirstPoint, ref mtMissing, ref mtMissing);

            IElement pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, null);
            m_GroupElement.AddElement(pPolygonEle);
            // The marker and the tick use the sidewalk's left edge, which m_FirstPoint still holds
            // until the last line of the method.
            DrawRoadLocation((double)tmpLine.FromPoint.X, width, "人行道", false);//绘制标记

            //添加人行道宽度
            IPolyline tmpRoadHeightLine = new PolylineClass();
            IPoint Point1 = new PointClass();
            IPoint Point2 = new PointClass();
            Point1.Y = m_RoadLineY;
            Point1.X = (double)m_FirstPoint.X;
            Point2.Y = (double)(m_RoadLineY + 1);
            Point2.X = (double)m_FirstPoint.X;
            tmpRoadHeightLine.FromPoint = Point1;
            tmpRoadHeightLine.ToPoint = Point2;
            IElement pLineELe = Global.AddLineElement(tmpRoadHeightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLineELe);


            IPoint pTextPnt = new PointClass();
            // Example: width 3 at m_XScale 2 centres the text 3 units right of the left edge.
            pTextPnt.X = (double)(m_FirstPoint.X + width / 2.000 * m_XScale);
            pTextPnt.Y = (double)(m_RoadLineY + 0.5);
            IElement pTextEle = Global.AddTextElement(pTextPnt, width.ToString(), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
            m_GroupElement.AddElement(pTextEle);




            // The cursor stays at road level (the step-down is only closed in the polygon), so the
            // next section starts at ground level.
            m_FirstPoint.X += width * m_XScale;//修改首端点
        }
        /// <summary>
        /// 绘制非机动车道
        /// </summary>
        /// <param name="width"></param>
        private void DrawSlowtraffic(double width)
        {
            if (width > 0)
            {
                // Drawn like DrawDrive, except that the end point keeps the cursor's Y instead of
                // the centre's. After DrawSidewalk or DrawGreenBelt these are equal, because both
                // leave the cursor at road level.
                ISegment tmpLinePart;
                ILine tmpLine = new LineClass();
                IPoint p2 = new PointClass();
                tmpLine.FromPoint = m_FirstPoint;
                p2.X = (double)(m_FirstPoint.X + width * m_XScale);
                p2.Y = (double)m_FirstPoint.Y;
                tmpLine.ToPoint = p2;
                tmpLinePart = tmpLine;
                m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                DrawRoadLocation((double)tmpLine.FromPoint.X, width, "非机动车道", false);


                IPolyline tmpRoadHeightLine = new PolylineClass();
                IPoint Point1 = new PointClass();
                IPoint Point2 = new PointClass();
                Point1.Y = m_RoadLineY;
                Point1.X = (double)m_FirstPoint.X;
                Point2.Y = (double)(m_RoadLineY + 1);
                Point2.X = (double)m_FirstPoint.X;
                tmpRoadHeightLine.FromPoint = Point1;
                tmpRoadHeightLine.ToPoint = Point2;
                IElement pLineELe = Global.AddLineElement(tmpRoadHeightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pLineELe);


                IPoint pTextPnt = new PointClass();
                pTextPnt.X = (double)(m_FirstPoint.X + width / 2.000 * m_XScale);
                pTextPnt.Y = (double)(m_RoadLineY + 0.5);
                IElement pTextEle = Global.AddTextElement(pTextPnt, width.ToString(), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                m_GroupElement.AddElement(pTextEle);
                
                m_FirstPoint = p2;
            }
        }
        /// <summary>
        /// 绘制绿化带
        /// </summary>
        /// <param name="width"></param>
        private void DrawGreenBelt(double width)
        {
            if (width > 0)
            {
                // A zero or negative width draws nothing and leaves the cursor in place.
                ISegment tmpLinePart;
                ILine tmpLine = new LineClass();
                ILine tmpLine2 = new LineClass();
                IPoint p2 = new PointClass();
                IPoint p3 = new PointClass();
                IPoint p4 = new PointClass();
                tmpLine.FromPoint = m_FirstPoint;
                // The belt is a 1-unit raised kerb with a down step at its right end, so the next
                // section starts back at road level at p4.
                p2.X = m_FirstPoint.X;
                p2.Y = m_FirstPoint.Y + 1;
                tmpLine.ToPoint = p2;
                tmpLinePart = tmpLine;
                m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);

                // Example: width 4 at m_XScale 2 gives an 8-unit kerb top from p2 to p3, and the
                // tree is centred 4 units right of the left edge on the raised surface.
                p3.X = p2.X + width * m_XScale;
                p3.Y = p2.Y;
                tmpLine2.FromPoint = p2;
                tmpLine2.ToPoint = p3;
                tmpLinePart = tmpLine2;
                m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);

                ILine tmpLine3 = new LineClass();
                p4.X = p3.X;
                p4.Y = p3.Y - 1;
                tmpLine3.FromPoint = p3;
                tmpLine3.ToPoint = p4;
                tmpLinePart = tmpLine3;
                m_LeftRoad.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);

                //绘制图片
                DrawHighTree(m_FirstPoint.X + width / 2 * m_XScale, (double)p2.Y);

                // As in the other sections, the tick and the width text go on the dimension row,
                // at the belt's left edge and middle.
                IPolyline tmpRoadHeightLine = new PolylineClass();
                IPoint p1 = new PointClass();
                IPoint p5 = new PointClass();
                p1.Y = m_RoadLineY;
                p1.X = (double)m_FirstPoint.X;
                p5.Y = m_RoadLineY + 1;
                p5.X = (double)m_FirstPoint.X;
                tmpRoadHeightLine.FromPoint = p1;
                tmpRoadHeightLine.ToPoint = p5;
                IElement pLineELe = Global.AddLineElement(tmpRoadHeightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pLineELe);


                IPoint pTextPnt = new PointClass();
                pTextPnt.X = (double)(m_FirstPoint.X + width / 2.000 * m_XScale);
                pTextPnt.Y = (double)(m_RoadLineY + 0.5);
                IElement pTextEle = Global.AddTextElement(pTextPnt, width.ToString(), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                m_GroupElement.AddElement(pTextEle);

                m_FirstPoint = p4;
            }
        }
        /// <summary>
        /// 绘制中线
        /// </summary>
        /// <param name="width"></param>
        /// <param name="RoadName"></param>
        private void getRoadCenter(double width,string RoadName)
        {
            // Draws a dashed vertical centre line at the centre X as one growing polyline, then
            // places the road name 22 units above road level.
            ISegmentCollection tmpLines = new PolylineClass();
            ISegment tmpLinePart;
            ILine tmpLine = new LineClass();
            IPoint p1 = new PointClass();
            IPoint p2 = new PointClass();
            // With a real road the dashed centre line starts 1 unit above the road surface, which
            // clears the kerbs.
            if (width != 0)
            {
                // With a non-zero width the first dash runs from 1 to 2 above the road, and the
                // five loop passes add 3–5, 6–8, 9–11, 12–14 and 15–17. A zero width moves every
                // dash 1 unit down.
                p1.X = (double)m_CenterPoint.X;
                p1.Y = (double)m_CenterPoint.Y + 1;
                p2.X = (double)m_CenterPoint.X;
                p2.Y = (double)m_CenterPoint.Y + 2;

            }
            else
            {
                p1.X = (double)m_CenterPoint.X;
                p1.Y = (double)m_CenterPoint.Y;
                p2.X = (double)m_CenterPoint.X;
                p2.Y = (double)m_CenterPoint.Y + 1;
            }
            tmpLine.FromPoint = p1;
            tmpLine.ToPoint = p2;
            tmpLinePart = tmpLine;
            tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
            IElement pLineELe = Global.AddLineElement((IPolyline)tmpLines, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLineELe);
            // Each pass adds a 2-unit dash after a 1-unit gap. Because tmpLines is shared and
            // re-added every pass, the later elements repeat the earlier dashes.
            for (int i = 0; i < 5; i++)
            {
                p1.X = p2.X;
                p1.Y = p2.Y + 1;
                p2.X = p2.X;
                p2.Y = p2.Y + 3;
                tmpLine.FromPoint = p1;
                tmpLine.ToPoint = p2;
                tmpLinePart = tmpLine;
                tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                pLineELe = Global.AddLineElement((IPolyline)tmpLines, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pLineELe);
            }

            // The name sits 5 units above the top end of the highest dash.
            IPoint pTextPnt = new PointClass();
            pTextPnt.X = (double)(m_CenterPoint.X);
            pTextPnt.Y = (double)(m_CenterPoint.Y + 22);
            // The road name is also placed above the centre line; RoadName may be null here.
            IElement pTextEle = Global.AddTextElement(pTextPnt, RoadName, "", 12, null, esriTextHorizontalAlignment.esriTHACenter);
            m_GroupElement.AddElement(pTextEle);
        }
        /// <summary>
        /// 绘制路名
        /// </summary>
        /// <param name="x"></param>
        /// <param name="width"></param>
        /// <param name="roadname"></param>
        /// <param name="Left"></param>
        private void DrawRoadLocation(double x, double width, string roadname, bool Left)
        {
            //绘制条形图标
            IPoint Point1 = new PointClass();
            IPoint Point2 = new PointClass();
            IPoint Point3 = new PointClass();
            IPointCollection pointCollection = new PolygonClass();
            // Every caller passes false, so only the middle-of-section branch is used.
            if (Left)//左边条形
            {
                Point1.X = (double)(x - width / 2.000 * m_XScale);
            }
            else //右边条形
            {
                // Example: a left edge at centre − 30, width 7 and m_XScale 2 put the point at
                // centre − 23.
                Point1.X = (double)(x + width / 2.000 * m_XScale);
            }
            // Red triangle markers float 10 units above the road centre line level, pointing down.
            Point1.Y = (double)m_CenterPoint.Y + 10.0000;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            // The triangle's base is 1 unit wide and 0.7 above the point.
            Point2.X = (double)Point1.X + 0.500;
            Point2.Y = (double)Point1.Y + 0.700;

            pointCollection.AddPoint(Point2, ref mtMissing, ref mtMissing);
            Point3.X = (double)Point1.X - 0.500;
            Point3.Y = (double)Point1.Y + 0.700;
            pointCollection.AddPoint(Point3, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            IRgbColor lineColor = new RgbColorClass();
            lineColor.Red = 255;
            lineColor.Green = 0;
            lineColor.Blue = 0;
            IElement pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, lineColor, 1.0, lineColor);
            m_GroupElement.AddElement(pPolygonEle);

            IElement pTextEle;
            IPoint pTextPnt = new PointClass();
            // The name is centred 1 unit right of the point and 1.5 above it, 0.8 above the
            // triangle's base.
            pTextPnt.X = (double)Point1.X + 1.0;
            pTextPnt.Y = (double)(Point1.Y + 1.5);
            pTextEle = Global.AddTextElement(pTextPnt, roadname, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);

            m_GroupElement.AddElement(pTextEle);
        }
        /// <summary>
        /// 绘制矮树
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawLowTree(double x, double y)
        {
            // Builds the shape as one polygon by stepping tmpX and tmpY from vertex to vertex. The
            // trunk runs from y to y + 1 at x ± 0.08, and the crown reaches from x − 1.08 to x +
            // 1.08 with its top at y + 2.6.
            IElement pPolygonEle;
            double tmpX; double tmpY;
            IPoint Point1 = new PointClass();
            IPointCollection pointCollection = new PolygonClass();
            // Fixed outline in drawing units, centred on x; the trunk is 0.16 wide and the shape
            // is not scaled with the road.
            Point1.X = (double)(x - 0.80 / 10);
            Point1.Y = (double)y;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x - 0.80 / 10;
            tmpY = y + 1.0;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 1.0;
            tmpY = tmpY - 0.5;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 0.6;
            tmpY = tmpY + 0.8;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 0.5;
            tmpY = tmpY - 0.2;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x;
            tmpY = tmpY + 1.5;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 0.980;
            tmpY = y + 1.1;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 0.6;
            tmpY = tmpY + 0.2;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 1.08;
            tmpY = y + 0.5;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 0.08;
            tmpY = y + 1;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 0.08;
            tmpY = y;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);

            IRgbColor lineColor = new RgbColorClass();
            lineColor.Red = 144;
            lineColor.Green = 255;
            lineColor.Blue = 144;
            IRgbColor fillColor = new RgbColorClass();
            fillColor.Red = 9;
            fillColor.Green = 255;
            fillColor.Blue = 9;
            pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, lineColor, 1.0, fillColor);
            m_GroupElement.AddElement(pPolygonEle);
        }
        /// <summary>
        /// 绘制树
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        private void DrawHighTree(double x, double y)
        {
            // Traces the larger tree the same way. Following tmpX and tmpY, the trunk runs from y
            // to y + 3, the crown spans x − 2.08 to x + 2.3, and its tip is at (x, y + 7.9).
            // DrawGreenBelt passes the belt's middle and its raised surface as x and y.
            IElement pPolygonEle;
            double tmpX; double tmpY;
            IPoint BasePoint = new PointClass();
            IPoint Point1 = new PointClass();
            IPointCollection pointCollection = new PolygonClass();
            // A fixed-size outline of about 3.6 units across and 7 units tall, with a 0.16-unit
            // trunk starting at (x, y).
            Point1.X = (double)(x - 0.8 / 10);
            Point1.Y = (double)y;
            // BasePoint refers to the same object as Point1, which is changed after each add, so
            // the final AddPoint repeats the last vertex, not the first.
            BasePoint = Point1;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x - 0.8 / 10;
            tmpY = y + 3.0;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 2;
            tmpY = tmpY - 1.0;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 1.2;
            tmpY = tmpY + 2;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 1.1;
            tmpY = tmpY - 1.3;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 1.5;
            tmpY = tmpY + 3.0;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 1.2 + 0.04;
            tmpY = tmpY - 1.8;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x;
            tmpY = tmpY + 4;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 1.2 + 0.6;
            tmpY = tmpY - 4;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 1.2 - 0.3;
            tmpY = tmpY + 1.8;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 1.80;
            tmpY = tmpY - 3.1;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX - 1.5;
            tmpY = tmpY + 1.4;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = tmpX + 1.7;
            tmpY = tmpY - 1.8;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 0.08;
            tmpY = y + 3.0;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            tmpX = x + 0.08;
            tmpY = y;
            Point1.X = tmpX;
            Point1.Y = tmpY;
            pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(BasePoint, ref mtMissing, ref mtMissing);
            IRgbColor lineColor = new RgbColorClass();
            lineColor.Red = 144;
            lineColor.Green = 255;
            lineColor.Blue = 144;
            IRgbColor fillColor = new RgbColorClass();
            fillColor.Red = 9;
            fillColor.Green = 255;
            fillColor.Blue = 9;
            pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, lineColor, 1.0, fillColor);
            m_GroupElement.AddElement(pPolygonEle);
        }
        /// <summary>
        /// 绘制路灯
        /// </summary>
        private void DrawLight()
        {
            // Only DrawRoad calls this, so the intersection used below is a real crossing.
            double tmpPipeX;
            double x = m_CenterPoint.X; double y = m_CenterPoint.Y;//路灯基点

            double tmpMarkX;
            double tmpMarkY;
            // Index 0 is included here, unlike the pipe loop. Only entries flagged as lamp pipes
            // draw a lamp.
            for (int i = 0; i < m_PipeInfo.Length; i++)
            {
                if (m_PipeInfo[i].isLDPipe)
                {
                    //计算路灯管线的相对位置
                    tmpPipeX = Global.Distance(m_RoadInfo.InterX, m_RoadInfo.InterY, m_PipeInfo[i].x, m_PipeInfo[i].y);
                    if (!m_PipeInfo[i].IsRightSide) //左侧
                        tmpPipeX = -tmpPipeX;
                    // Example: a lamp entry 8 m from the intersection on the left side, at
                    // m_XScale 2, gives tmpPipeX −8 and a lamp at centre X − 16, standing on road
                    // level.
                    tmpMarkX = x + tmpPipeX * m_XScale;
                    tmpMarkY = y;

                    // Left-side lamps put their arm to the right (towards the road) and right-side
                    // lamps to the left.
                    if (!m_PipeInfo[i].IsRightSide)
                        DrawStreetLight(tmpMarkX, tmpMarkY, true);
                    else
                        DrawStreetLight(tmpMarkX, tmpMarkY, false);
                }

            }

        }
        /// <summary>
        /// 绘制路灯图片
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="Left"></param>
        private void DrawStreetLight(double x, double y, bool Left)
        {
            // Traces a fixed lamp shape at (x, y): a pole 0.08 wide up to y + 15.04, an arm 4.7
            // units long, and a head that hangs 0.64 below the arm's tip. Left chooses which way
            // the arm points.
            IElement pPolygonEle;
            double tmpX; double tmpY;

            IPoint BasePoint = new PointClass();
            IPoint Point1 = new PointClass();
            IPointCollection pointCollection = new PolygonClass();
            #region 坐标计算
            if (Left)//左侧路灯
            {

                // Fixed 15-unit pole with a 4.7-unit arm; it is not scaled.
                Point1.X = (double)x - 0.040;
                Point1.Y = (double)y;
                // BasePoint aliases Point1, which is mutated afterwards, so the closing vertex
                // repeats the last point added.
                BasePoint = Point1;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x - 0.040;
                tmpY = y + 15.040;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 4.70;
                tmpY = tmpY + 0;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 0;
                tmpY = tmpY - 0.64;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX - 0.6;
                tmpY = tmpY + 0.0;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 0.0;
                tmpY = tmpY + 0.6;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x + 0.040;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x + 0.040;
                tmpY = y;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                pointCollection.AddPoint(BasePoint, ref mtMissing, ref mtMissing);
            }
            else//右侧路灯
            {
                // Mirror of the left branch: the pole is traced from its right side and the arm
                // runs 4.7 units to the left.
                Point1.X = (double)x + 0.040;
                Point1.Y = (double)y;
                BasePoint = Point1;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x + 0.040;
                tmpY = y + 15.040;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX - 4.70;
                tmpY = tmpY + 0;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 0;
                tmpY = tmpY - 0.64;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 0.6;
                tmpY = tmpY + 0.0;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = tmpX + 0;
                tmpY = tmpY + 0.6;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                tmpX = x - 0.040;
                tmpY = y;
                Point1.X = tmpX;
                Point1.Y = tmpY;
                pointCollection.AddPoint(Point1, ref mtMissing, ref mtMissing);
                pointCollection.AddPoint(BasePoint, ref mtMissing, ref mtMissing);
            }
            #endregion

            IRgbColor fillColor = new RgbColorClass();
            fillColor.Red = 255;
            fillColor.Green = 255;
            fillColor.Blue = 0;
            // Yellow (255, 255, 0) goes in the position where other calls pass a line colour, and
            // the last colour argument is null.
            pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, fillColor, 1.0, null);
            m_GroupElement.AddElement(pPolygonEle);
        }
        /// <summary>
        /// 绘制刻度
        /// </summary>
        /// <param name="width"></param>
        private void DrawRule(double width)
        {
            // The bracket rises 1 unit at each end of the full RoadWidth. Example: RoadWidth 30 at
            // m_XScale 2 spans centre X ± 30, with the width text 2 units below the row.
            IPointCollection pointCollection = new PolylineClass();
            IPoint t1 = new PointClass();
            IPoint t2 = new PointClass();
            IPoint t3 = new PointClass();
            IPoint t4 = new PointClass();
            t1.X = (double)m_CenterPoint.X - width / 2.000 * m_XScale;
            t1.Y = m_RoadLineY + 1.000;
            t2.X = (double)m_CenterPoint.X - width / 2.000 * m_XScale;
            t2.Y = m_RoadLineY;
            t3.X = (double)m_CenterPoint.X + width / 2.000 * m_XScale;
            t3.Y = m_RoadLineY;
            t4.X = (double)m_CenterPoint.X + width / 2.000 * m_XScale;
            t4.Y = m_RoadLineY + 1.000;
            pointCollection.AddPoint(t1, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(t2, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(t3, ref mtMissing, ref mtMissing);
            pointCollection.AddPoint(t4, ref mtMissing, ref mtMissing);
            IElement pLineELe = Global.AddLineElement((IPolyline)pointCollection, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
            m_GroupElement.AddElement(pLineELe);

            IPoint pTextPnt = new PointClass();
            pTextPnt.X = m_CenterPoint.X;
            pTextPnt.Y = m_RoadLineY - 2;
            IElement pTextEle2 = Global.AddTextElement(pTextPnt, width.ToString(), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
            m_GroupElement.AddElement(pTextEle2);

            // The "units: metres" note is placed 55 units right of centre on the dimension row.
            pTextPnt.X = m_CenterPoint.X + 55;
            pTextPnt.Y = m_RoadLineY - 2;
            IElement pTextEle3 = Global.AddTextElement(pTextPnt, "单位：米", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
            m_GroupElement.AddElement(pTextEle3);
        }
        /// <summary>
        /// 绘制方向角图标
        /// </summary>
        /// <param name="prFrameRightX"></param>
        /// <param name="prFrameUpY"></param>
        private void DrawViewAngle(double prFrameRightX, double prFrameUpY)
        {
            double px = 2.5;//方框的大小
            #region    //绘制方向角
            IPoint ele_txtP = new PointClass();
            // ele_txtP and px position nothing; the direction labels use pty and ptx.
            ele_txtP.X = (double)(prFrameRightX - px - 1);
            ele_txtP.Y = (double)(prFrameUpY + px - 6.0);

            IRgbColor red = new RgbColorClass();   //定义红色
            red.Blue = 0;
            red.Red = 255;
            red.Green = 0;

            // The road angle is in radians and is folded into [0, 360), then put into 45° sectors.
            // The left label is the direction the section faces on the left edge, the right label
            // is the opposite one.
            double mAngle = m_RoadInfo.Angle * 180 / Math.PI;   //将弧度转换为角度
            if (mAngle < 0) {
                // Only one full turn is added. An angle below −360° stays negative after this, and
                // like any value of 360° or more it falls into the first test below.
                mAngle = (double)360 + mAngle;
            }
            IElement pTextEleToNorth = null; IElement pTextEleToSouth = null;
            IPoint pty = new PointClass();
            IPoint ptx = new PointClass();
            // The labels sit 0.3 inside the inner frame's left and right edges, 2 units below road
            // level. The left one is left-aligned and the right one right-aligned, so both read
            // inward.
            pty.X = m_CenterPoint.X - 64.700;
            pty.Y = m_CenterPoint.Y - 2.000;   //替换纵坐标
            ptx.X = m_CenterPoint.X + 64.700;
            ptx.Y = m_CenterPoint.Y - 2.000;   //替换纵坐标
            //确定方向
            if (mAngle >= 337.5 || mAngle <= 22.5)   //8个方向
            {
                // Sector edges at exactly 22.5, 67.5, 112.5, 157.5, 202.5, 247.5, 292.5 and 337.5
                // fall to the north, west, south and east sectors, whose tests include the edge.
                // Example: Angle −π/2 gives −90°, folded to 270°, which falls in the 247.5–292.5
                // sector.
                pTextEleToNorth = Global.AddTextElement(pty, "北", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "南", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle > 22.5 && mAngle < 67.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "西北", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "东南", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle >= 67.5 && mAngle <= 112.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "西", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "东", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle > 112.5 && mAngle < 157.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "西南", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "东北", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle >= 157.5 && mAngle <= 202.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "南", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "北", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle > 202.5 && mAngle < 247.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "东南", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "西北", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle >= 247.5 && mAngle <= 292.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "东", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "西", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            else if (mAngle > 292.5 && mAngle < 337.5)
            {
                pTextEleToNorth = Global.AddTextElement(pty, "东北", "", 15.000, red, esriTextHorizontalAlignment.esriTHALeft);
                pTextEleToSouth = Global.AddTextElement(ptx, "西南", "", 15.000, red, esriTextHorizontalAlignment.esriTHARight);
            }
            // Both labels are always set, because the eight ranges cover the whole circle.
            m_GroupElement.AddElement(pTextEleToSouth);
            m_GroupElement.AddElement(pTextEleToNorth);
            #endregion
        }
        /// <summary>
        /// 绘制管线图表
        /// </summary>
        /// <param name="i">管点 起始点不表示</param>
        /// <param name="markX">交点横坐标</param>
        /// <param name="markY">交点纵坐标</param>
        /// <param name="ExistRQPipe">存在接户管</param>
        /// <param name="drainBool">最底端为排水管</param>
        private void DrawGXLine(int i, double markX, double markY, bool ExistRQPipe, bool drainBool)
        {
            // Any exception while drawing this pipe, such as a D_S or Color that does not parse,
            // jumps to the message box. Elements already added for the pipe stay in the group, and
            // the rest of the pipe is not drawn.
            try
            {
                // 最底管线框的长度值
                int ltr = Convert.ToInt32(((2.000 * m_FrameHigh / 13.000) + 4.000));
                // The ltr set above works out to 14, because m_FrameHigh is 65 (2 × 65 / 13 + 4).
                // With m_DownY at 40 below the centre, the road layout's tick row m_DownY + ltr is
                // 26 below the centre.
                IRgbColor tmpColor = new RgbColorClass();
                tmpColor.Red = 255;
                tmpColor.Green = 0;
                tmpColor.Blue = 0;
                IPoint Point1 = new PointClass();
                IPoint Point2 = new PointClass();
                IPolyline tmpHightLine = new PolylineClass();
                double tmpPipeX; double tmpPipeY; double tmpMarkX; double tmpMarkY;
                //对管线监视点进行处理
                tmpMarkX = m_CenterPoint.X;
                tmpMarkY = m_CenterPoint.Y;

                // The pipe's map coordinates are used only in distances, never as drawing
                // positions.
                tmpPipeX = m_PipeInfo[i].x;
                tmpPipeY = m_PipeInfo[i].y;

                double tmpDistance;
                if (m_ExistRoad)  //存在中线点
                {
                    // With a road, X is the pipe's distance from the intersection, negative on the
                    // left side.
                    tmpDistance = Global.Distance(markX, markY, tmpPipeX, tmpPipeY);
                    if (!m_PipeInfo[i].IsRightSide) //左侧
                        tmpDistance = -tmpDistance;
                }
                else   //不存在中线点
                {
                    // Without a road, X is measured from pipe 1, and the origin is moved left by
                    // half the span so the pipes are centred.
                    tmpDistance = Global.Distance(m_PipeInfo[1].x, m_PipeInfo[1].y, tmpPipeX, tmpPipeY);
                    // In the ground-line layout m_XScale is 110 divided by this same span, so pipe
                    // 1 always lands at centre − 55 and the last pipe at centre + 55. Example: a
                    // 40 m span gives m_XScale 2.75 and a 55-unit shift.
                    double tmpD = Global.Distance(m_PipeInfo[1].x, m_PipeInfo[1].y, m_PipeInfo[m_PipeInfo.Length - 1].x, m_PipeInfo[m_PipeInfo.Length - 1].y) / 2;
                    tmpMarkX = tmpMarkX - tmpD * m_XScale;
                }
                //计算实际位置，包含了像素位移和横坐标偏移
                double tmpX = tmpMarkX + tmpDistance * m_XScale;
                // tmpX is the scaled signed offset from the anchor, and tmpY drops by depth times
                // m_YScale. Example: road layout, pipe 5 m left, m_XScale 2, depth 1.5, m_YScale 8
                // gives tmpX = centre − 10 and tmpY = centre − 12.
                double tmpY = tmpMarkY - (m_PipeInfo[i].Cen_Deep) * m_YScale;
                //防止管线的深度很深，超出边框
                if (m_PipeInfo[i].Cen_Deep < -1)
                {
                    // A depth below −1 puts the pipe above the ground line. It is then drawn at
                    // the height of a −1 depth, m_YScale above the centre, and never more than 19
                    // units above it; depths between −1 and 0 keep their scaled position.
                    tmpY = tmpMarkY - (-1) * m_YScale;
                    if (tmpY > m_CenterPoint.Y + 19)
                    {
                        tmpY = m_CenterPoint.Y + 19;
                    }
                }

                IPolyline tmpLine = new PolylineClass();
                IElement pLineELe; IElement pTextEle;

                //绘制管线垂线位置--正
                if (!m_ExistRoad)
                {
                    //绘制管线号

                    Point1.X = (double)tmpX;
                    // Without a road the number sits 1.5 above the tick row, 28.5 below the
                    // centre, and every pipe uses that same row.
                    Point1.Y = (double)(m_DownY + ltr + 1.500) - 4;
                    pTextEle = Global.AddTextElement(Point1, "(" + i.ToString() + ")", "", 8.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                }

                //不存在道路交点的情况
                if (!m_ExistRoad)
                {
                    //存在一根管线的情况
                    if (m_PipeInfo.Length == 1)//不存在地面线交点和一根管线，退出方法
                    {
                        return;
                    }
                    //绘制管线的竖线
                    Point1.X = (double)tmpX;
                    // The ground-line tick runs from 29 to 31 below the centre, 4 units lower than
                    // the road layout's ticks, and the dimension line joins the ticks at 30 below.
                    Point1.Y = (double)(m_DownY + ltr + 1) - 4;
                    Point2.X = (double)tmpX;
                    Point2.Y = (double)(m_DownY + ltr - 1) - 4;
                    tmpLine.FromPoint = Point1;
                    tmpLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineELe);

                    // Pipe 1 has no previous pipe, so its dimension segment and spacing label are
                    // skipped.
                    if (i != 1)
                    {
                        Point1.X = (double)tmpX;
                        Point1.Y = (double)(m_DownY + ltr - 4);
                        // m_forwardX still holds the previous pipe's tick X from the previous
                        // call, so within one getHDMElement the pipes must be drawn in index
                        // order.
                        Point2.X = m_forwardX;
                        Point2.Y = (double)(m_DownY + ltr - 4);
                        tmpLine.FromPoint = Point1;
                        tmpLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineELe);
                    }

                    if (i != 1)
                    {
                        //显示管线间距离
                        string tmpLen;
                        //距离计算
                        tmpLen = (Global.Distance(m_PipeInfo[i].x, m_PipeInfo[i].y, m_PipeInfo[i - 1].x, m_PipeInfo[i - 1].y)).ToString("0.00");
                        //绘制距离注记
                        Point1.X = (double)(m_forwardX + tmpX) / 2;
                        Point1.Y = (double)(m_DownY + ltr - 1.7) - 4;
                        pLineELe = Global.AddTextElement(Point1, tmpLen, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    //存储管线竖线的横坐标，为下次绘制做铺垫
                    m_forwardX = tmpX;
                }
                else //存在道路交点的情况
                {
                    #region  绘制中线
                    //上
                    Point1.X = (double)tmpMarkX;
                    // With a road, the red tick at the intersection X (the centre) is added again
                    // for every pipe at the same place, 25 to 27 below the centre.
                    Point1.Y = (double)(m_DownY + ltr + 1);
                    Point2.X = (double)tmpMarkX;
                    Point2.Y = (double)(m_DownY + ltr - 1);
                    tmpLine.FromPoint = Point1;
                    tmpLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, tmpColor);
                    m_GroupElement.AddElement(pLineELe);
                    #endregion

                    //绘制管线的竖线
                    Point1.X = (double)tmpX;
                    Point1.Y = (double)(m_DownY + ltr + 1);
                    Point2.X = (double)tmpX;
                    Point2.Y = (double)(m_DownY + ltr - 1);
                    tmpLine.FromPoint = Point1;
                    tmpLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineELe);
                    //绘制横线--左
                    Point1.X = (double)(tmpMarkX - m_RoadInfo.LeftRoadWidth*m_XScale);
                    Point1.Y = (double)(m_DownY + ltr);
                    Point2.X = (double)tmpX;
                    Point2.Y = (double)(m_DownY + ltr);
                    tmpLine.FromPoint = Point1;
                    tmpLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineELe);

                    //绘制管线号
                    Point1.X = (double)tmpX;
                    // The number row starts 29 below the centre and drops 1.9 for each step of
                    // LeftLocation. Example: LeftLocation 2 puts the number 32.8 below the centre.
                    Point1.Y = (double)(m_DownY + ltr - 3);
                    // The label X is written back into the shared pipe info.
                    m_PipeInfo[i].LeftX = Point1.X;
                    //判断管线的左右位置
                    int tmpMod;
                    tmpMod = 0;
                    tmpMod = m_PipeInfo[i].LeftLocation;

                    // The number is dropped by 1.9 units per label row that Do_PipeLaber assigned,
                    // so close labels do not overlap.
                    Point1.Y = Point1.Y - (1.9 * tmpMod);

                    pTextEle = Global.AddTextElement(Point1, "(" + i.ToString() + ")", "", 8.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                    //绘制管线的长度
                    Point1.X = (double)Point1.X + 3.1;
                    // MidLen is shown as given, with no formatting; Do_PipeLaber parses the same
                    // string as a number.
                    string tmpLen = m_PipeInfo[i].MidLen;
                    pTextEle = Global.AddTextElement(Point1, tmpLen, "", 9.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                }
                //绘制圆和引线
                IPoint ele_Pnt1 = new PointClass();
                IPoint ele_Pnt2 = new PointClass();
                IPoint ele_Pnt3 = new PointClass();
                ISegment pSeg;
                // Each pipe gets its own symbol polyline, either a circle or a four-sided box,
                // which is drawn later in the pipe's colour.
                ISegmentCollection m_Section = new PolylineClass();
                IConstructCircularArc pCircularArc = new CircularArcClass();
                IRgbColor litlered = new RgbColorClass();
                litlered.Red = 141;
                litlered.Green = 135;
                litlered.Blue = 152;
                ele_Pnt1.PutCoords(tmpX, tmpY);

                if (m_PipeInfo[i].isRoadFSW == false)//不是方沟
                {
                    if (Convert.ToDouble(m_PipeInfo[i].D_S) == 0)//无管径的管线
                    {
                        // The circle has a fixed 0.5 radius, and the leader starts 0.25 above or
                        // below its centre, half the radius.
                        pCircularArc.ConstructCircle(ele_Pnt1, 0.5, false);
                        // isBaseBool chooses whether the leader starts at the bottom or the top of
                        // the symbol, to match the note in the header (drainage measured to
                        // invert, others to crown).
                        if (m_PipeInfo[i].isBaseBool)//在下
                        {
                            Point1.X = (double)tmpX;
                            Point1.Y = (double)tmpY - 0.25;
                        }
                        else
                        {
                            Point1.X = (double)tmpX;
                            Point1.Y = (double)tmpY + 0.25;
                        }
                        Point2.X = (double)tmpX;
                        // The leader ends at the centre's Y, on the ground or road line.
                        Point2.Y = (double)m_CenterPoint.Y;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, litlered);
                        m_GroupElement.AddElement(pLineELe);
                        Point1.X = (double)tmpX;
                        // The type label sits halfway between the pipe and the ground line.
                        Point1.Y = (double)tmpY + (Point2.Y - Point1.Y) / 2;
                        pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].PipeParentType, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    else
                    {

                        double tmpD = Convert.ToDouble(m_PipeInfo[i].D_S);
                        // Diameters under 0.1 are drawn as 0.15 so tiny pipes stay visible.
                        if (tmpD < 0.100) tmpD = 0.150;
                        // The radius is half the diameter on the depth scale, halved again.
                        // Example: D_S 0.4, m_YScale 4 gives 0.4 / 2 × 4 / 2 = 0.4 units.
                        pCircularArc.ConstructCircle(ele_Pnt1, tmpD / 2 * m_YScale / 2, false);
                        if (m_PipeInfo[i].isBaseBool)//在下
                        {
                            Point1.X = (double)tmpX;
                            Point1.Y = (double)tmpY - tmpD / 2 * m_YScale / 2;
                        }
                        else
                        {
                            Point1.X = (double)tmpX;
                            Point1.Y = (double)tmpY + tmpD / 2 * m_YScale / 2;
                        }
                        Point2.X = (double)tmpX;
                        Point2.Y = (double)m_CenterPoint.Y;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, litlered);
                        m_GroupElement.AddElement(pLineELe);
                        Point1.X = (double)tmpX;
                        Point1.Y = (double)tmpY + (Point2.Y - Point1.Y) / 2;
                        pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].PipeParentType, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    pSeg = (ISegment)pCircularArc;
                    m_Section.AddSegment(pSeg, ref mtMissing, ref mtMissing);
                }
                else //是方沟
                {
                    // Box culvert: its width uses the horizontal scale and its height the depth
                    // scale, and it is drawn at 2/3 of the scaled width (±1/3 about the centre).
                    double D_S = double.Parse(m_PipeInfo[i].D_S) * m_XScale;
                    // Example: a D_S of 1.5 at m_XScale 2 gives 3 units, so the box spans tmpX ±
                    // 1; an FSWHeight of 2 m at m_YScale 8 makes it 16 units tall.
                    double FSWHeight = m_PipeInfo[i].FSWHeight * m_YScale;
                    IPoint tmpPoint1 = new PointClass();
                    IPoint tmpPoint2 = new PointClass();
                    IPoint tmpPoint3 = new PointClass();
                    IPoint tmpPoint4 = new PointClass();
                    if (m_PipeInfo[i].isBaseBool)//在下
                    {
                        #region 防止超出界线

                        // The box is kept above the label band at the frame bottom, so deep
                        // culverts are moved up to 1 unit above that limit.
                        if(tmpY<=m_DownY+ltr+1.5-4)
                            tmpY=m_DownY+ltr+1.5-3;
                     
                        #endregion
                        // Example: the limit works out to 28.5 below the centre, with m_DownY +
                        // ltr at 26 below. A box whose bottom would lie 30 below the centre is
                        // raised so that its bottom is 27.5 below.
                        tmpPoint1.PutCoords(tmpX - (D_S / 3), tmpY + FSWHeight);
                        tmpPoint2.PutCoords(tmpX + (D_S / 3), tmpY + FSWHeight);
                        tmpPoint3.PutCoords(tmpX + (D_S / 3), tmpY);
                        tmpPoint4.PutCoords(tmpX - (D_S / 3), tmpY);
                    }
                    else
                    {
                        // For a box hanging down from tmpY, the height is cut so its bottom stays
                        // 3 units above the label band.
                        if (tmpY-FSWHeight <= m_DownY + ltr + 1.5-4)
                            FSWHeight = tmpY - ( m_DownY + ltr + 1.5-1);
                        

                        // Here tmpY is the box top. When the box would reach the limit, its bottom
                        // is set to 25.5 below the centre; if tmpY itself lies below that, the new
                        // height is negative and the box is drawn upward from tmpY.
                        tmpPoint1.PutCoords(tmpX - (D_S / 3), tmpY);
                        tmpPoint2.PutCoords(tmpX + (D_S / 3), tmpY);
                        tmpPoint3.PutCoords(tmpX + (D_S / 3), tmpY - FSWHeight);
                        tmpPoint4.PutCoords(tmpX - (D_S / 3), tmpY - FSWHeight);
                    }
                    ILine tmpL1 = new LineClass();
                    ILine tmpL2 = new LineClass();
                    ILine tmpL3 = new LineClass();
                    ILine tmpL4 = new LineClass();
                    tmpL1.FromPoint = tmpPoint1;
                    tmpL1.ToPoint = tmpPoint4;
                    tmpL2.FromPoint = tmpPoint4;
                    tmpL2.ToPoint = tmpPoint3;
                    tmpL3.FromPoint = tmpPoint3;
                    tmpL3.ToPoint = tmpPoint2;
                    tmpL4.FromPoint = tmpPoint2;
                    tmpL4.ToPoint = tmpPoint1;

                    m_Section.AddSegment(tmpL1, ref mtMissing, ref mtMissing);
                    m_Section.AddSegment(tmpL2, ref mtMissing, ref mtMissing);
                    m_Section.AddSegment(tmpL3, ref mtMissing, ref mtMissing);
                    m_Section.AddSegment(tmpL4, ref mtMissing, ref mtMissing);
                    ITopologicalOperator2 tmpTopo = (ITopologicalOperator2)m_Section;
                    // Marked not simple so Simplify really runs on the four segments of the box.
                    tmpTopo.IsKnownSimple = false;
                    tmpTopo.Simplify();


                    // The box's leader starts at tmpY, which is the box bottom when isBaseBool is
                    // set and the box top otherwise.
                    Point1.X = (double)tmpX;
                    Point1.Y = (double)tmpY;
                    Point2.X = (double)tmpX;
                    Point2.Y = (double)m_CenterPoint.Y;
                    tmpHightLine.FromPoint = Point1;
                    tmpHightLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, litlered);
                    m_GroupElement.AddElement(pLineELe);
                    if (m_PipeInfo[i].isBaseBool)//在下
                    {
                        // In both cases the type label ends up 1 unit above the box's top edge.
                        Point1.X = (double)tmpX;
                        Point1.Y = (double)tmpY + FSWHeight + 1;
                    }
                    else
                    {
                        Point1.X = (double)tmpX;
                        Point1.Y = (double)tmpY + 1;
                    }
                    pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].PipeParentType, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                }
                // Color must be "R/G/B" with three integer parts; anything else throws and is
                // caught for the whole pipe.
                string[] tmpRGB = m_PipeInfo[i].Color.Split("/".ToCharArray());
                // Example: a Color of "0/128/255" gives red 0, green 128 and blue 255 for the
                // symbol line.
                litlered.Red = Convert.ToInt32(tmpRGB[0]);
                litlered.Green = Convert.ToInt32(tmpRGB[1]);
                litlered.Blue = Convert.ToInt32(tmpRGB[2]);
                // Both branches draw the same 1-unit line; Thick does not change the output.
                double Thick = m_PipeInfo[i].Thick * m_YScale;
                if (Thick == 0)
                {
                    #region 绘实线

                    // The symbol, circle or box, becomes one line element in the pipe colour.
                    pLineELe = Global.AddLineElement((IPolyline)m_Section, "", esriSimpleLineStyle.esriSLSSolid, 1.0, litlered);
                    m_GroupElement.AddElement(pLineELe);
                    #endregion
                }
                else//绘制宽线
                {
                    #region  绘制宽线

                    pLineELe = Global.AddLineElement((IPolyline)m_Section, "", esriSimpleLineStyle.esriSLSSolid, 1.0, litlered);
                    m_GroupElement.AddElement(pLineELe);
                    #endregion

                }
                // pLineELe is the symbol element from whichever branch ran; it is the only element
                // stored for the pipe.
                m_PipeElements[i].Add(pLineELe);

                //绘制井顶线
                double x = m_CenterPoint.X - m_FrameWidth / 2;//横坐标起点
                // Table rows go downward from just below the frame, 2 units per pipe, starting at
                // pipe 1.
                double y = m_DownY - 5.000 - m_RowHigh * (i - 1) - m_PipeInfo[1].LeftAllfloor * 1.9;
                // Example: with LeftAllfloor 0, the row text for pipe 1 sits 45 below the centre
                // and pipe 3's sits 49 below; each row's bottom rule is 0.3 below its text.
                IElement pLineElelt;//横线
                IElement pLineElelt2;  IElement pLineElelt3; IElement pLineElelt4;
                IElement pLineElelt5; IElement pLineElelt6;

                // Without a service-pipe column the table has 9 columns of width 1/10 of the
                // frame; with one it has 10 columns of width 1/12, adding a pressure column.
                if (ExistRQPipe == false)
                {
                    //添加标注
                    if (i == 1)
                    {
                        //纵线顶部横线
                        Point1.X = (double)x;
                        // The header row is drawn only with pipe 1, one row height above pipe 1's
                        // row: rules at y + 3.7 and y + 1.7 and text at y + 2. If pipe 1 fails
                        // before this point, no header is drawn.
                        Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        Point2.X = (double)x + m_FrameWidth;
                        Point2.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineElelt = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineElelt);
                        //竖线第二行横线                        
                        Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;
                        Point2.Y = (double)y + (1 * m_RowHigh) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineElelt2 = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineElelt2);

                        //注释
                        //管线编号
                        Point1.X = (double)x + (m_FrameWidth / 20);
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线标号", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线类型
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线类型", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线材质
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线材质", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管径(mm)
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管径(mm)", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管顶高程
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        if (drainBool)
                        {
                            pLineELe = Global.AddTextElement(Point1, "管底/顶高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        else
                        {
                            pLineELe = Global.AddTextElement(Point1, "管顶高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        //地面高程
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "地面高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //埋深
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "埋深/深度", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线距离
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线间距离", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //权属单位
                        Point1.X = (double)Point1.X + m_FrameWidth / 10;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "权属单位", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //顶部竖线
                        for (int j = 0; j <= 8; j++)
                        {
                            // Nine rules at x + 13j for j = 0 to 8 end at x + 104. With the end
                            // rule at x + 130, the last column, the owner column, is 26 units
                            // wide, twice the others.
                            Point1.X = (double)x + (j * m_FrameWidth / 10);
                            Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;//比起始点多2个高度
                            Point2.X = (double)Point1.X;
                            Point2.Y = (double)y + (m_RowHigh * 1) - 0.3;//比起始点多一个高度
                            tmpHightLine.FromPoint = Point1;
                            tmpHightLine.ToPoint = Point2;
                            pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        //结尾线
                        Point1.X = (double)x + m_FrameWidth;
                        Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        Point2.X = (double)Point1.X;
                        Point2.Y = (double)y + (m_RowHigh * 1) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineELe);
                    }

                    //底部横线
                    Point1.X = (double)x;
                    Point1.Y = (double)y - 0.3;
                    Point2.X = (double)x + m_FrameWidth;
                    Point2.Y = (double)y - 0.3;
                    tmpHightLine.FromPoint = Point1;
                    tmpHightLine.ToPoint = Point2;
                    pLineElelt3 = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineElelt3);

                    // Row cells follow the header order: number, PipeType, Material, GJ,
                    // elevation, Sur_H, Cen_Deep, spacing and owner.
                    Point1.X = (double)x + m_FrameWidth / 20;
                    Point1.Y = (double)y;
                    pLineELe = Global.AddTextElement(Point1, "(" + i.ToString() + ")", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pLineELe);
                    Point1.X = (double)x + m_FrameWidth / 20 + m_FrameWidth / 10;
                    Point1.Y = (double)y;
                    pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].PipeType, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pLineELe);
                    Point1.X = (double)x + m_FrameWidth / 20 + 2 * (m_FrameWidth / 10);
                    Point1.Y = (double)y;
                    pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].Material, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pLineELe);
                    // GJ is shown only when D_S parses to a non-zero number, so pipes drawn with
                    // the fixed small circle get an empty cell.
                    if (Convert.ToDouble(m_PipeInfo[i].D_S) != 0)
                    {

                        Point1.X = (double)x + m_FrameWidth / 20 + 3 * (m_FrameWidth / 10);
                        Point1.Y = (double)y;
                        pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].GJ, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    // Pipe elevation is ground elevation minus depth; a cell is left empty when
                    // the value is exactly 0.
                    if (m_PipeInfo[i].Sur_H - m_PipeInfo[i].Cen_Deep != 0)
                    {
                        // Example: Sur_H 12.50 and Cen_Deep 1.20 print 11.30 in the elevation
                        // column.
                        Point1.X = (double)x + m_FrameWidth / 20 + 4 * (m_FrameWidth / 10);
                        Point1.Y = (double)y;
                        pLineELe = Global.AddTextElement(Point1, Convert.ToDouble(m_PipeInfo[i].Sur_H - m_PipeInfo[i].Cen_Deep).ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    // A zero ground elevation leaves its cell empty.
                    if (m_PipeInfo[i].Sur_H != 0)
                    {
                        Point1.X = (double)x + m_FrameWidth / 20 + 5 * (m_FrameWidth / 10);
                        Point1.Y = (double)y;
                        pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].Sur_H.ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    // A zero depth leaves its cell empty.
                    if (m_PipeInfo[i].Cen_Deep != 0)
                    {
                        Point1.X = (double)x + m_FrameWidth / 20 + 6 * (m_FrameWidth / 10);
                        Point1.Y = (double)y;
                        pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].Cen_Deep.ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    if (i != 1)
                    {
                        // Pipe 1's spacing cell stays empty. From pipe 2 on, the value is the
                        // Global.Distance to the previous entry, with two decimals.
                        string dis = (Global.Distance(m_PipeInfo[i].x, m_PipeInfo[i].y, m_PipeInfo[i - 1].x, m_PipeInfo[i - 1].y)).ToString("0.00");
                        Point1.X = (double)x + m_FrameWidth / 20 + 7 * (m_FrameWidth / 10);
                        Point1.Y = (double)y;
                        pLineELe = Global.AddTextElement(Point1, dis, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                    }
                    // The owner column is left-aligned 2 units past its rule, because its text can
                    // be long.
                    Point1.X = (double)x + 8 * (m_FrameWidth / 10) + 2;
                    Point1.Y = (double)y;
                    pLineELe = Global.AddTextElement(Point1, m_PipeInfo[i].Belong, "", 10.000, null, esriTextHorizontalAlignment.esriTHALeft);
                    m_GroupElement.AddElement(pLineELe);
                    //底部竖线
                    for (int j = 0; j <= 8; j++)
                    {
                        // Each row repeats the nine column rules and the end rule, spanning from
                        // one row height above y down to 0.3 below it.
                        Point1.X = (double)x + (j * m_FrameWidth / 10);
                        Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;//比起始点多一个高度
                        Point2.X = (double)Point1.X;
                        Point2.Y = (double)y - 0.3;//比起始点
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineELe);

                    }

                    //结尾线
                    Point1.X = (double)x + m_FrameWidth;
                    Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;//比起始点多一个高度
                    Point2.X = (double)Point1.X;
                    Point2.Y = (double)y - 0.3;//比起始点
                    tmpHightLine.FromPoint = Point1;
                    tmpHightLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineELe);
                }
                else if (ExistRQPipe == true)
                {
                    //添加标注
                    if (i == 1)
                    {
                        //竖线顶部横线
                        Point1.X = (double)x;
                        // This layout has the same two header rules, but the header row now has 10
                        // columns.
                        Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        Point2.X = (double)x + m_FrameWidth;
                        Point2.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineElelt4 = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineElelt4);

                        //竖线第二行横线                        
                        Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;
                        Point2.Y = (double)y + (1 * m_RowHigh) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineElelt5 = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineElelt5);

                        //注释
                        //管线编号
                        Point1.X = (double)x + (m_FrameWidth / 25);
                        // Texts are centred 5.2 units right of each column start, in columns 130 /
                        // 12 ≈ 10.83 wide; pressure takes column 4 and moves the later columns one
                        // place right.
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线标号", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线类型
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线类型", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线材质
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线材质", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管径(mm)
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管径(mm)", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //压力值
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "压力值", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管顶高程
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        if (drainBool)
                        {
                            pLineELe = Global.AddTextElement(Point1, "管底/顶高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        else
                        {
                            pLineELe = Global.AddTextElement(Point1, "管顶高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        //地面高程
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "地面高程", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //埋深
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "埋深/深度", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //管线距离
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "管线间距离", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //权属单位
                        Point1.X = (double)Point1.X + m_FrameWidth / 12;
                        Point1.Y = (double)y + (m_RowHigh * 1);
                        pLineELe = Global.AddTextElement(Point1, "权属单位", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pLineELe);
                        //顶部10根竖线
                        for (int j = 0; j <= 9; j++)
                        {
                            // Ten rules at x + 10.83j for j = 0 to 9 end at x + 97.5, so the owner
                            // column runs from there to x + 130.
                            Point1.X = (double)x + (j * m_FrameWidth / 12);
                            Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;//比起始点多2个高度
                            Point2.X = (double)Point1.X;
                            Point2.Y = (double)y + (m_RowHigh * 1) - 0.3;//比起始点多一个高度
                            tmpHightLine.FromPoint = Point1;
                            tmpHightLine.ToPoint = Point2;
                            pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                            m_GroupElement.AddElement(pLineELe);
                        }
                        //结尾线
                        Point1.X = (double)x + m_FrameWidth;
                        Point1.Y = (double)y + (2 * m_RowHigh) - 0.3;
                        Point2.X = (double)Point1.X;
                        Point2.Y = (double)y + (m_RowHigh * 1) - 0.3;
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineELe);
                    }

                    //底部线
                    Point1.X = (double)x;
                    Point1.Y = (double)y - 0.3;
                    Point2.X = (double)x + m_FrameWidth;
                    Point2.Y = (double)y - 0.3;
                    tmpHightLine.FromPoint = Point1;
                    tmpHightLine.ToPoint = Point2;
                    pLineElelt6 = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineElelt6);
                    // Row cells follow the 10-column header: number, PipeType, Material, GJ,
                    // Pressure, elevation, Sur_H, Cen_Deep, spacing and owner.
                    Point1.X = (double)x + m_FrameWidth / 25;
                    Point1.Y = (double)y;
                    pTextEle = Global.AddTextElement(Point1, "(" + i.ToString() + ")", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                    Point1.X = (double)x + m_FrameWidth / 25 + m_FrameWidth / 12;
                    Point1.Y = (double)y;
                    pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].PipeType, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                    Point1.X = (double)x + m_FrameWidth / 25 + 2 * (m_FrameWidth / 12);
                    Point1.Y = (double)y;
                    pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].Material, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                    if (Convert.ToDouble(m_PipeInfo[i].D_S) != 0)
                    {
                        Point1.X = (double)x + m_FrameWidth / 25 + 3 * (m_FrameWidth / 12);
                        Point1.Y = (double)y;
                        pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].GJ, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    // Pressure is always printed, even when empty.
                    Point1.X = (double)x + m_FrameWidth / 25 + 4 * (m_FrameWidth / 12);
                    Point1.Y = (double)y;
                    pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].Pressure, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle);
                    if (m_PipeInfo[i].Sur_H - m_PipeInfo[i].Cen_Deep != 0)
                    {
                        // Same rule as in the 9-column table: the cell stays empty when Sur_H −
                        // Cen_Deep is exactly 0.
                        Point1.X = (double)x + m_FrameWidth / 25 + 5 * (m_FrameWidth / 12);
                        Point1.Y = (double)y;
                        pTextEle = Global.AddTextElement(Point1, Convert.ToDouble(m_PipeInfo[i].Sur_H - m_PipeInfo[i].Cen_Deep).ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    if (m_PipeInfo[i].Sur_H != 0)
                    {
                        Point1.X = (double)x + m_FrameWidth / 25 + (6 * m_FrameWidth / 12);
                        Point1.Y = (double)y;
                        pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].Sur_H.ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    if (m_PipeInfo[i].Cen_Deep != 0)
                    {
                        Point1.X = (double)x + m_FrameWidth / 25 + 7 * (m_FrameWidth / 12);
                        Point1.Y = (double)y;
                        pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].Cen_Deep.ToString("0.00"), "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    if (i != 1)
                    {
                        string dis = (Global.Distance(m_PipeInfo[i].x, m_PipeInfo[i].y, m_PipeInfo[i - 1].x, m_PipeInfo[i - 1].y)).ToString("0.00");
                        // As in the 9-column table, pipe 1 has no spacing value.
                        Point1.X = (double)x + m_FrameWidth / 25 + 8 * (m_FrameWidth / 12);
                        Point1.Y = (double)y;
                        pTextEle = Global.AddTextElement(Point1, dis, "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                        m_GroupElement.AddElement(pTextEle);
                    }
                    // The owner column starts after nine 1/12 columns and takes the remaining
                    // quarter of the width.
                    Point1.X = (double)x + 9 * m_FrameWidth / 12 + 2;
                    Point1.Y = (double)y;
                    pTextEle = Global.AddTextElement(Point1, m_PipeInfo[i].Belong, "", 10.000, null, esriTextHorizontalAlignment.esriTHALeft);
                    m_GroupElement.AddElement(pTextEle);

                    //底部竖线
                    for (int j = 0; j <= 9; j++)
                    {
                        Point1.X = (double)x + (j * m_FrameWidth / 12);
                        Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;//比起始点多一个高度
                        Point2.X = (double)Point1.X;
                        Point2.Y = (double)y - 0.3;//比起始点
                        tmpHightLine.FromPoint = Point1;
                        tmpHightLine.ToPoint = Point2;
                        pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                        m_GroupElement.AddElement(pLineELe);
                    }

                    //结尾线
                    Point1.X = (double)x + m_FrameWidth;
                    Point1.Y = (double)y + (1 * m_RowHigh) - 0.3;//比起始点多一个高度
                    Point2.X = (double)Point1.X;
                    Point2.Y = (double)y - 0.3;//比起始点
                    tmpHightLine.FromPoint = Point1;
                    tmpHightLine.ToPoint = Point2;
                    pLineELe = Global.AddLineElement(tmpHightLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pLineELe);
                }
            }
            catch (Exception)
            {
                // The message box is modal, so drawing pauses on each failing pipe until it is
                // closed.
                XtraMessageBox.Show("横断面分析错误");
            }
        }
   
        /// <summary>
        /// 绘制注记孔
        /// </summary>
        private void DrawHole()
        {           
            // 封面高度
            System.Collections.ArrayList allHoleInfo = getHoleInfo();
            // getHoleInfo returns a flat list of triples (holes, rectangle, pipe number) with the
            // total row count last; empty means no holes.
            if (allHoleInfo == null || allHoleInfo.Count == 0) return;
            // A list holding only a count of 0 means no pipe had hole text, and nothing is drawn.
            int numRow = Convert.ToInt32(allHoleInfo[allHoleInfo.Count - 1]);
            if (numRow > 0)
            {
                IPoint leftUp = new PointClass();
                // Despite their names, leftUp and rightDown are the bottom corners of the cover
                // and rightUp and leftDown the top ones. The cover is ±67 wide like the outer
                // frame and starts at the outer frame's bottom edge, 5 above m_HolePoint. Example:
                // 3 rows make it 20 units tall.
                leftUp.X = m_CenterPoint.X - 67;
                // The white cover grows downward 4 units for each hole row plus 3 units of margin.
                leftUp.Y = m_HolePoint.Y - numRow * 4 - 3;
                // 计算封面右下角
                IPoint rightDown = new PointClass();
                rightDown.X = m_CenterPoint.X + 67;
                rightDown.Y = leftUp.Y;
                // 右上角
                IPoint rightUp = new PointClass();
                rightUp.X = rightDown.X;
                rightUp.Y = m_HolePoint.Y + 5;
                // 左下角
                IPoint leftDown = new PointClass();
                leftDown.X = leftUp.X;
                leftDown.Y = rightUp.Y;

                // 添加封面
                IPointCollection pointCollection = new PolygonClass();
                pointCollection.AddPoint(leftUp, ref mtMissing, ref mtMissing);
                pointCollection.AddPoint(rightDown, ref mtMissing, ref mtMissing);
                pointCollection.AddPoint(rightUp, ref mtMissing, ref mtMissing);
                pointCollection.AddPoint(leftDown, ref mtMissing, ref mtMissing);
                IRgbColor lineColor = new RgbColorClass();
                lineColor.Blue = 255;
                lineColor.Red = 255;
                lineColor.Green = 255;
                IElement pPolygonEle = Global.AddPolygonElement((IPolygon)pointCollection, "", 255, lineColor);
                m_GroupElement.AddElement(pPolygonEle);
                // 绘制封面左边直线
                IPolyline topLine = new PolylineClass();
                topLine.FromPoint = leftUp;
                topLine.ToPoint = leftDown;
                IElement pTopLineELe = Global.AddLineElement(topLine, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                m_GroupElement.AddElement(pTopLineELe);

                // 封面范围
                m_Envelope.XMax = rightDown.X;
                m_Envelope.YMin = rightDown.Y;
                IRgbColor Color = new RgbColorClass();
                Color.Blue = 0;
                Color.Red = 0;
                Color.Green = 0;
                ISegmentCollection tmpLines = new PolylineClass();
                ILine tmpLine = new LineClass();
                ILine tmpLine2 = new LineClass();
                ILine tmpLine3 = new LineClass();
                ILine tmpLine4 = new LineClass();
                ISegment tmpLinePart;
                ISegment pSeg;
                ISegmentCollection circleLines;
                IConstructCircularArc pCircularArc = new CircularArcClass();
                //每行有的方块数
                for (int j = 0; j < allHoleInfo.Count - 1; j += 3)
                {
                    System.Collections.Generic.List<comboItem> comboItems = allHoleInfo[j] as System.Collections.Generic.List<comboItem>;
                    // The rectangle string holds the box origin X and Y, its right X and its
                    // bottom Y, as built by getHoleInfo.
                    string[] xywh = allHoleInfo[j + 1].ToString().Split(",".ToCharArray());
                    IPoint center = new PointClass();
                    center.X = Convert.ToDouble(xywh[0]);
                    center.Y = Convert.ToDouble(xywh[1]);
                    // The outline runs from origin X + 2 to right X − 3.3, and from origin Y + 2
                    // down to the bottom Y. Example: 5 holes give a right X of origin + 15.5, so
                    // the box spans origin + 2 to origin + 12.2.
                    rightUp.X = Convert.ToDouble(xywh[0]) + 2.000;
                    rightUp.Y = Convert.ToDouble(xywh[1]) + 2.000;
                    leftUp.X = rightUp.X;
                    leftUp.Y = Convert.ToDouble(xywh[3]);
                    
                    //每行的权属单位
                    rightDown.X = Convert.ToDouble(xywh[2]) - 3.300;
                    rightDown.Y = leftUp.Y;
                    leftDown.X = rightDown.X;
                    leftDown.Y = rightUp.Y;
                    tmpLine.FromPoint = rightUp;
                    tmpLine.ToPoint = leftUp;
                    tmpLinePart = tmpLine;
                    // tmpLines is shared across all pipes, so each pipe's element also contains
                    // every earlier box.
                    tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                    tmpLine2.FromPoint = leftUp;
                    tmpLine2.ToPoint = rightDown;
                    tmpLinePart = tmpLine2;
                    tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                    tmpLine3.FromPoint = rightDown;
                    tmpLine3.ToPoint = leftDown;
                    tmpLinePart = tmpLine3;
                    tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                    tmpLine4.FromPoint = leftDown;
                    tmpLine4.ToPoint = rightUp;
                    tmpLinePart = tmpLine4;
                    tmpLines.AddSegment(tmpLinePart, ref mtMissing, ref mtMissing);
                    IElement pEle = Global.AddLineElement((IPolyline)tmpLines, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                    m_GroupElement.AddElement(pEle);
                    // 出入注记编号
                    IElement pTextEle2 = Global.AddTextElement(center, "(" + allHoleInfo[j + 2].ToString() + ")", "", 10.000, null, esriTextHorizontalAlignment.esriTHACenter);
                    m_GroupElement.AddElement(pTextEle2);
                    // Circles start 3.5 right of the origin, so with 1.7 spacing and radius 0.7,
                    // five holes reach origin + 11.0, inside the 12.2 edge.
                    center.X += 3.500;
                                     
                    // 添加方块内文字
                    for (int lColor = 0; lColor < comboItems.Count; lColor++)
                    {
                        //记录该行 总共是的管线注记孔总数
                        int holeCount = Convert.ToInt32(comboItems[lColor].tagStr);
                        string colorStr = comboItems[lColor].memoStr;

                        //记录该行当前管线注记孔
                        string curHoleAll = "";
                        // Holes 1–9 are labelled by digit and 10 and up by lower-case letters from
                        // 'a', the same scheme getHoleInfo decodes.
                        for (int k = 1; k <= holeCount; k++)
                        {
                            if(k>9)
                                curHoleAll=System.Text.ASCIIEncoding.ASCII.GetString(new byte[]{Convert.ToByte(97+(k-10))});
                            else
                                curHoleAll=k.ToString();
                            // Circles have radius 0.7. Used holes become a hollow polyline circle,
                            // and the others a polygon circle drawn with the black colour.
                            IElement pELele;
                            // Hollow circle when the used-hole list contains this label, filled
                            // when it does not. Contains matches substrings, so a multi-character
                            // label would also match its parts.
                            if ((colorStr != null) && (colorStr.Contains(curHoleAll)))     //该种管线有现有管线 则画空心圆
                            {
                                circleLines = new PolylineClass();
                                pCircularArc.ConstructCircle(center, 0.7, false);
                                pSeg = (ISegment)pCircularArc;
                                circleLines.AddSegment(pSeg, ref mtMissing, ref mtMissing);
                                pELele = Global.AddLineElement((IPolyline)circleLines, "", esriSimpleLineStyle.esriSLSSolid, 1.0, null);
                                m_GroupElement.AddElement(pELele);
                            }
                            else        //没有现有管线 则画实心圆
                            {
                                circleLines = new PolygonClass();
                                pCircularArc.ConstructCircle(center, 0.7, false);
                                pSeg = (ISegment)pCircularArc;
                                circleLines.AddSegment(pSeg, ref mtMissing, ref mtMissing);
                                
                                pELele = Global.AddPolygonElement((IPolygon)circleLines, "", 255, Color, 1.0, null);
                                //添加地图元素
                                m_GroupElement.AddElement(pELele);
                            }
                           
                            // Holes are 1.7 units apart; each colour group starts a new line 2
                            // units lower.
                            center.X += 1.7;
                        }
                        // Each colour group starts again at the first hole column, 2 units below
                        // the previous group.
                        center.X = Convert.ToDouble(xywh[0]) + 3.500;
                        center.Y -= 2.0000;
                    }
                }
            }
        }

        /// <summary>
        /// 找到管线埋深最大的深度值
        /// </summary>
        /// <returns></returns>
        private double findMaxDeep()
        {
            // Index 0 is skipped, like the pipe loop.
            double maxDeep = m_PipeInfo[1].Cen_Deep;
            // Example: depths 1.2, 2.5 and 0.8 give 2.5. All-negative depths of −1.0 and −0.5 give
            // −0.5, which is mirrored to 0.5 below.
            for (int i = 2; i < m_PipeInfo.Length; i++)
            {
                if (maxDeep < m_PipeInfo[i].Cen_Deep)
                {
                    maxDeep = m_PipeInfo[i].Cen_Deep;
                }
            }
            // A zero maximum becomes 1 to avoid dividing by zero in the depth scale, and a
            // negative maximum (all pipes above ground) is mirrored so the scale stays positive.
            if (maxDeep == 0) maxDeep = 1;
            if (maxDeep < 0) maxDeep =-maxDeep;
            return maxDeep;
        }
        /// <summary>
        /// 自绘管线井注记方块，
        /// 返回一个管线注记孔的情况的集合对象
        /// </summary>
        /// <returns></returns>
        private System.Collections.ArrayList getHoleInfo()
        {
            // For each pipe with hole text the list gets three items: its colour groups, its box
            // rectangle as "x,y,rightX,bottomY", and its pipe index. The total row count comes
            // last.
            System.Collections.ArrayList holeInfoArrList = new System.Collections.ArrayList();
            try
            {
                int memoTag = 0;
                // Format: upper-case letter, then a count character (digit or a lower-case letter
                // for 10+), then the labels of the used holes.
                string holeAll = "";//一根管线的拓扑连接的所有注记孔 A2B1C
                // wMore is the width already used by boxes on the current line of the grid.
                double wMore = 0.0;
                // globalRowCount adds up group rows from the lines already wrapped.
                int globalRowCount = 0;
                // curRowCount keeps the largest group count over every box so far. It is not reset
                // when a line wraps, and each wrap adds it to globalRowCount.
                int curRowHoleCount = 0; int curRowCount = 0;
                // Boxes start 4 units right of the hole point, which is the outer frame's left
                // edge.
                double curHoleX = m_HolePoint.X + 4.0;
                double curHoleY = m_HolePoint.Y;
                curRowCount = 0;
                for (int i = 1; i < m_PipeInfo.Length; i++)
                {
                    // An empty string or "0" means the pipe has no holes; it gets no box and takes
                    // no width.
                    if (m_PipeInfo[i].HoleAll != "" && m_PipeInfo[i].HoleAll != "0")
                    {
                        curRowHoleCount = 0;
                        List<comboItem> colorHoles = new List<comboItem>();
                        int j = -1;
                        int tmpI = 0;
                        holeAll = m_PipeInfo[i].HoleAll;
                        // Example: "A313B22" gives group A with 3 holes and used labels "13", then
                        // group B with 2 holes and used label "2"; the count characters 3 and 2
                        // are skipped by the tmpI test.
                        for (int k = 0; k < holeAll.Length; k++)
                        {
                            // An upper-case letter starts a new colour group; the next character
                            // is its hole count.
                            if ((holeAll[k].CompareTo('A') >= 0) && (holeAll[k].CompareTo('Z') <= 0))
                            {
                                j++;
                                comboItem item = new comboItem();
                                colorHoles.Add(item);
                                colorHoles[j].msgStr = holeAll[k].ToString();
                                System.Text.ASCIIEncoding tmpasciiEncode=new System.Text.ASCIIEncoding();
                                // Reads k+1 without a bounds check; a trailing letter throws and
                                // the catch returns the partial list with no row count.
                                byte[] tmpByte=tmpasciiEncode.GetBytes(holeAll[k+1].ToString());
                                // A count character with a code of 97 or more is read as a letter
                                // count; anything lower is taken as written, so a count digit
                                // above 9 cannot appear.
                                if (tmpByte[0]>=97)
                                {
                                    
                                    memoTag = tmpByte[0]-97;
                                    // 'a' stands for 10, 'b' for 11 and so on.
                                    colorHoles[j].tagStr = Convert.ToString(10 + memoTag);
                                }
                                else
                                {
                                    colorHoles[j].tagStr = holeAll[k + 1].ToString();
                                }

                                tmpI = k;
                                // curRowHoleCount becomes the largest hole count among this pipe's
                                // groups, which sets the box width.
                                if (curRowHoleCount < Convert.ToInt32(colorHoles[j].tagStr))     //取同一行最多的管线拓扑连接个数
                                    curRowHoleCount = Convert.ToInt32(colorHoles[j].tagStr);
                            }
                            else
                            {
                                // Every character after the count character is added to the
                                // group's list of used holes; a string that does not start with a
                                // capital leaves j at -1 and throws.
                                if (k != tmpI + 1)
                                    colorHoles[j].memoStr += holeAll[k].ToString();
                            }
                        }

                        // The larger of the box's group count and the earlier maximum is kept for
                        // the row count.
                        if (curRowCount < colorHoles.Count)  //记录当前的最大行数
                        {
                            curRowCount = colorHoles.Count;
                        }
                        holeInfoArrList.Add(colorHoles);
                        // The box width is 1.7 per hole plus 7 units for the number and margin.
                        // Example: 5 holes give 15.5 units.
                        double curHoleNewW = curHoleX + curRowHoleCount * 1.7 + 7;
                        // The box bottom is 1.9 per group below its top. Example: 2 groups put it
                        // 3.8 below.
                        double curHoleNewY = curHoleY - colorHoles.Count * 1.9;
                        holeInfoArrList.Add(curHoleX.ToString() + "," + curHoleY.ToString() + "," + curHoleNewW.ToString() + "," + curHoleNewY.ToString());
                        // The index is stored as an int; DrawHole prints it inside brackets.
                        holeInfoArrList.Add(i); //编号
                        wMore += curRowHoleCount * 1.7 + 7;
                        // Boxes go left to right while the next box of the same width still fits
                        // in the frame width; otherwise the row wraps.
                        if (m_FrameWidth - wMore >= curRowHoleCount * 1.7 + 7)
                        {
                            // Example: boxes of 5 holes are 15.5 wide. After 7 boxes wMore is
                            // 108.5 and 21.5 still remains, so an eighth fits; after the eighth
                            // only 6 remains and the line wraps, with 8 boxes per line.
                            curHoleX += curRowHoleCount * 1.7 + 7;
                        }
                        else//换行
                        {
                            globalRowCount += curRowCount;
                            wMore = 0;
                            curHoleX = m_HolePoint.X + 4.0;
                            // Wrapping moves down 2 units per group row used so far, plus 3.
                            curHoleY = m_HolePoint.Y - globalRowCount * 2 - 3.0;
                        }
                    }
                }
                // Rows of the last, unwrapped line are counted too; DrawHole uses this as its
                // final element.
                globalRowCount += curRowCount;
                // This count covers the last line as well, so DrawHole can size the cover from a
                // single number.
                holeInfoArrList.Add(globalRowCount);

            }
            catch
            {

            }
            return holeInfoArrList;


        }

        /// <summary>
        /// 确定每根管线注记所在的层，并计算注记总层数
        /// </summary>
        private void Do_PipeLaber()
        {
            // Assigns each pipe a label row (LeftLocation) so that numbers within 6 units in X go
            // on different rows, using signed MidLen offsets. It needs m_XScale and m_ExistRoad to
            // be set first.
            if (m_PipeInfo.Length > 1)
            {
                // rowPipes[j] holds the last pipe placed in label row j; 0 means the row is empty.
                int[] rowPipes = new int[m_PipeInfo.Length];   //每层最后放置的管线序号
                // maxRow ends as the highest row index tried, which is also the highest row any
                // pipe was placed in, because rows are tried in ascending order.
                int maxRow = 0;
                double curX = 0.0;
                double rowX = 0.0;
                // Without a road, N pipes fill rows 1 to N one each, so maxRow is N and
                // LeftAllfloor is N − 4. With a road, labels more than 6 units apart share rows
                // and maxRow can be smaller.
                for (int i = 1; i < m_PipeInfo.Length; i++)
                {
                    for (int j = 1; j < rowPipes.Length; j++)
                    {
                        if (maxRow < j)
                        {
                            maxRow = j;
                        }
                        // Pipe 1 always goes in row 0.
                        if (i == 1)
                        {
                            rowPipes[i] = i;
                            m_PipeInfo[i].LeftLocation = 0;
                            break;
                        }
                        // An empty row from 2 up takes the pipe at once. Row 1 is never empty
                        // after pipe 1, so a later pipe joins row 1 only through the distance
                        // test.
                        if (j != 1 && rowPipes[j] == 0)
                        {
                            rowPipes[j] = i;
                            m_PipeInfo[i].LeftLocation = j - 1;
                            break;
                        }
                        // Without a road curX and rowX stay 0, so every pipe after the first goes
                        // into a new row.
                        if (m_ExistRoad)
                        {
                            // double.Parse on MidLen throws for text that is not a number; this
                            // method has no catch, so the exception leaves getHDMElement.
                            if (!m_PipeInfo[i].IsRightSide)
                                curX = -double.Parse(m_PipeInfo[i].MidLen) * m_XScale;
                            else
                                curX = double.Parse(m_PipeInfo[i].MidLen) * m_XScale;
                            if (!m_PipeInfo[rowPipes[j]].IsRightSide)
                                rowX = -double.Parse(m_PipeInfo[rowPipes[j]].MidLen) * m_XScale;
                            else
                                rowX = double.Parse(m_PipeInfo[rowPipes[j]].MidLen) * m_XScale;
                        }
                        // A pipe joins a row when its label is more than 6 units from the last
                        // label in that row; otherwise the next row is tried.
                        if (Math.Abs(curX - rowX) > 6.0)    //与该层上一根管线注记不重叠
                        {
                            // Example at m_XScale 2: MidLen 3 on the left and 1 on the right give
                            // −6 and 2, which are 8 apart, so the second label shares the row.
                            // MidLen 3 and 5 on the same side are 4 apart, so the second pipe
                            // moves on to the next row.
                            rowPipes[j] = i;
                            m_PipeInfo[i].LeftLocation = j - 1;
                            break;
                        }
                    }
                }
                // Only rows beyond four count as extra. The frame grows by 1.9 units for each, and
                // a negative value shrinks it.
                m_PipeInfo[1].LeftAllfloor = maxRow - 4;
            }
        }
    }
}
