/*
 * Measures the area of a polygon the user sketches on the map control and reports it. Left clicks
 * start and extend a polygon rubber band, mouse moves drag its free vertex, and a double-click
 * stops it and hands the closed polygon to AreaMeasure. AreaMeasure raises AreaToolEvent with the
 * formatted area. Only when the tool was built with the string "AreaLaber" does it also add a
 * cross-hatched polygon element and a text element to the map's graphics. The constructor string
 * also serves as the shared Global.CheckButtonName value that marks this tool as the pressed one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using stdole;

namespace ZenroZo.ElementTools
{
    
    /// <summary>
    /// 面积量算
    /// </summary>
    public class AreaTool : BaseTool
    {
        /// <summary>
        /// Set once by the constructor. It is this tool's key in Global.CheckButtonName and also
        /// the switch that turns on drawing in AreaMeasure.
        /// </summary>
        private string m_Draw;
        public delegate void AreaToolEventDelegate(object sender, string strMsg);
        /// <summary>
        /// Raised by RaiseEvent after each finished polygon; handlers receive the tool and a
        /// ready-to-show text, not the number.
        /// </summary>
        public event AreaToolEventDelegate AreaToolEvent;

        public AreaTool(string pBool)
        {
            try
            {
                // The cursor comes from a resource embedded in this assembly; if loading fails the
                // field stays null and the Cursor property reports 0.
                m_DistanceCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.ElementTools.SelectTool.cur"));
            }
            catch
            {
                m_DistanceCur = null;
            }
            m_caption = "面积量算";
            m_category = "ZenroZo.MELVATIASurveyLib";
            m_message = "面积量算";
            m_name = "面积量算";
            m_toolTip = "面积量算";
            m_Draw = pBool;
        }

        private System.Windows.Forms.Cursor m_DistanceCur = null;

        /// <summary>
        /// 多边形反馈
        /// </summary>
        private INewPolygonFeedback m_FeedbackPolygon = null;

        /// <summary>
        /// Only a map control hook is stored; any other hook leaves m_pMapControl null.
        /// </summary>
        public override void OnCreate(object hook)
        {

            //此处输入地图控件
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override int Cursor
        {
            get
            {
                if (m_DistanceCur != null)
                    return m_DistanceCur.Handle.ToInt32();
                else
                    return 0;
            }
        }
        /// <summary>
        /// 构建地图控件，工具
        /// </summary>
        IMapControlDefault m_pMapControl = null;

       /// <summary>
       /// 鼠标按下事件
       /// </summary>
       /// <param name="Button"></param>
       /// <param name="Shift"></param>
       /// <param name="X"></param>
       /// <param name="Y"></param>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {

            // Screen pixels are converted to map coordinates, so the polygon and its area are in
            // map units.
            IPoint pPoint = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
            // Only the left button adds vertices; other buttons are ignored.
            if (Button == 1)
            {
                if (m_FeedbackPolygon == null)
                {
                    // Redraws the foreground before a new sketch starts, clearing anything left of
                    // an earlier rubber band.
                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
                    m_FeedbackPolygon = new NewPolygonFeedbackClass();
                    m_FeedbackPolygon.Display = m_pMapControl.ActiveView.ScreenDisplay;
                    m_FeedbackPolygon.Start(pPoint);
                }
                else
                {
                    // Each later left click fixes another vertex; the sketch stays open until
                    // OnDblClick.
                    m_FeedbackPolygon.AddPoint(pPoint);
                }
            }
        }
        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="Button"></param>
        /// <param name="Shift"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {

            // Moves the trailing vertex with the pointer while a sketch is open; before the first
            // click nothing happens.
            if (m_FeedbackPolygon != null)
            {
                //屏幕转地图
                IPoint pPoint = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                m_FeedbackPolygon.MoveTo(pPoint);

            }
        }

        /// <summary>
        /// 双击事件
        /// </summary>
        public override void OnDblClick()
        {
            IGeometry pGeometry = null;
            if (m_FeedbackPolygon != null)
            {
                //关闭觉念形状反馈
                pGeometry = m_FeedbackPolygon.Stop();

            }
            // Stop is only called when a sketch was open, so pGeometry stays null otherwise; only
            // a polygon result is measured.
            if (pGeometry != null)
                if (pGeometry.GeometryType.Equals(esriGeometryType.esriGeometryPolygon))
                {
                    //实现面积统计
                    AreaMeasure(pGeometry);
                }
            // Cleared in every case, so the next left click starts a fresh polygon rather than
            // extending the old one.
            m_FeedbackPolygon = null;

        }


        /// <summary>
        /// Repaints the open rubber band whenever the host redraws the display, so a repaint does
        /// not lose it.
        /// </summary>
        public override void Refresh(int hDC)
        {
            if (m_FeedbackPolygon != null)
            {
                m_FeedbackPolygon.Refresh(hDC);
            }
            base.Refresh(hDC);
        }

        /// <summary>
        /// Formats only when there is a listener: an area of 1234.5 becomes "1234.50" between the
        /// fixed prefix and unit texts.
        /// </summary>
        protected internal void RaiseEvent(double totalArea)
        {
            if (AreaToolEvent != null)
            {
                string strArea = "面积:" + totalArea.ToString("0.00") + "平方米";
                AreaToolEvent(this, strArea);
            }
        }

        /// <summary>
        /// 单击
        /// </summary>
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "面积测量： 在需要测量的区域，绘制多边形进行标注");
            // Writing the name here makes Checked return true for this tool, and false for tools
            // that compare their own names.
            ZenroZo.FrameWork.Global.CheckButtonName = m_Draw;
        }


        /// <summary>
        /// 对于工具是否被按下
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == m_Draw)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 显示面积图，文字
        /// </summary>
        /// <param name="pBuffer"></param>
        public void AreaMeasure(IGeometry pBuffer)
        {
            // Takes the absolute area, reports it through RaiseEvent, then draws only for the
            // "AreaLaber" variant. Null or empty geometry produces neither a message nor graphics.
            IPolygon pPolygon = pBuffer as IPolygon;
            if (pBuffer != null && !pBuffer.IsEmpty)
            {

                IArea pArea = pBuffer as IArea;
                //生成面积统计
                double totalArea = pArea.Area;
                // A polygon's area can come out negative depending on ring orientation, so -250.0
                // is reported as 250.0.
                if (pArea.Area < 0)
                {
                    totalArea = Math.Abs(pArea.Area);
                }
                //显示消息
                RaiseEvent(totalArea);

                // Only the "AreaLaber" variant leaves graphics behind; any other constructor
                // string just reports the number.
                if (m_Draw=="AreaLaber")
                {
                    //生成面积图形
                     ISimpleFillSymbol areaSymbol = new SimpleFillSymbolClass();
                ISimpleLineSymbol outline = new SimpleLineSymbolClass();
                IRgbColor pRgbColor = new RgbColorClass();
                //设置颜色的RGB值
                pRgbColor.Blue = 255;
                pRgbColor.Red = 255;
                pRgbColor.Green = 255;
                //设置颜色
                IRgbColor pRgbColor1 = new RgbColorClass();
                //设置颜色的RGB值
                pRgbColor1.Blue = 0;
                // The fill uses pure red (255,0,0) in a cross-hatch style, so the map stays
                // visible through the polygon.
                pRgbColor1.Red = 255;
                pRgbColor1.Green = 0;

                //设置颜色
                areaSymbol.Color = pRgbColor1;
                // The outline is a new simple line symbol with its default settings.
                areaSymbol.Outline = outline;
                //样式参数
                areaSymbol.Style = esriSimpleFillStyle.esriSFSCross;
                //创建元素
                IFillShapeElement FillShapeElement = new PolygonElementClass();
                //获取元素
                FillShapeElement.Symbol = areaSymbol;

                IElement Element = FillShapeElement as IElement;
                //获取一个几何分析图形对象
                Element.Geometry = pBuffer;
                IElementProperties ep = Element as IElementProperties;
                // The polygon and its text get the same element name, so both can be found by that
                // name.
                ep.Name = "CELIANG";
                //画图
                IGraphicsContainer gc = m_pMapControl.Map as IGraphicsContainer;
                gc.AddElement(Element, 0);

                //增加对应的文字显示，先显示文本，然后进行具体的元素类型转换
                ITextElement textElement = new TextElementClass();
                textElement.Text = "面积 :  " + totalArea.ToString("0.00") + " 平方米";
                //文本符号类
                ITextSymbol ptextSymbol = new TextSymbolClass();
                stdole.StdFont font = new stdole.StdFont();
                font.Name = "宋体";
                //以下和文本标注大小相关
                font.Bold = false;
                // Size 18 points. Because ScaleText is turned off below, the label keeps this size
                // at every map scale.
                font.Size = 18;
                ptextSymbol.Font = (IFontDisp)font;
                //标注的颜色
                IRgbColor pColor = new RgbColorClass();
                //设置颜色的RGB值
                pColor.Red = 252;
                pColor.Blue = 0;
                pColor.Green = 0;
                ptextSymbol.Color = pColor;

                //列标符号化要素将文本元素类加载符号类中
                textElement.Symbol = ptextSymbol;
                textElement.ScaleText = false;
                //元素存储文本元素
                Element = textElement as IElement;
                ep = textElement as IElementProperties;
                ep.Name = "CELIANG";

                //文本显示的位置，取多边形外接矩形的中心
                IPoint p2 = new PointClass();
                // Centre of the envelope: XMin 100 and XMax 300 give (300-100)/2+100 = 200. Y is
                // computed the same way.
                p2.X = (pPolygon.Envelope.XMax - pPolygon.Envelope.XMin) / 2 + pPolygon.Envelope.XMin;
                p2.Y = (pPolygon.Envelope.YMax - pPolygon.Envelope.YMin) / 2 + pPolygon.Envelope.YMin;
                Element.Geometry = p2;

                //增加该文本元素
                gc.AddElement(Element, 0);
                // Redraws only the graphics phase, so the new polygon and text appear without
                // redrawing the layers.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
                }
               
            }
        }
    }
}
