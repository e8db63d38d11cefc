/*
 * Lets the user sketch a polygon on a map control and reports its area, optionally leaving the
 * polygon and an area label on the map as graphics. Left clicks go to OnMouseDown, which starts a
 * NewPolygonFeedback on the first click and adds a vertex on each later one. OnMouseMove drags the
 * rubber-band edge, and Refresh redraws the sketch when the view repaints. A double click stops
 * the feedback, passes the finished polygon to AreaMeasure and clears the feedback so the next
 * click starts anew. SetSubType picks the mode stored in m_Draw, and Checked compares the shared
 * Global.CheckButtonName against that same value.
 */
using System;

using ZenroZo.FrameWork;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// Implements ICommandSubType so that one class yields two commands: GetCount reports 2, and
    /// SetSubType picks the mode for each one.
    /// </summary>
    public class AreaToolNew : BaseTool,ESRI.ArcGIS.SystemUI.ICommandSubType
    {


        // 定义事件
        public delegate void AreaToolEventDelegate(object sender, string strMsg);

        public event AreaToolEventDelegate AreaToolEvent;

        /// <summary>
        /// Loaded from an embedded resource. It stays null when the resource is missing or
        /// unreadable, and the Cursor property then returns 0.
        /// </summary>
        private System.Windows.Forms.Cursor m_DistanceCur = null;
        private IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// Non-null only while a polygon is being sketched. Its null state is what tells
        /// OnMouseDown to start a new sketch and OnMouseMove to ignore movement.
        /// </summary>
        private INewPolygonFeedback m_FeedbackPolygon = null;
        /// <summary>
        /// Holds "AreaLaber" for the labelled mode or "Area" for measuring only. It also serves as
        /// this tool's key in Global.CheckButtonName.
        /// </summary>
        private string m_Draw;

        public AreaToolNew()
        {
            try
            {
                // Wrapped in a try block so that a missing or unreadable resource only costs the
                // custom cursor and does not stop construction.
                m_DistanceCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.ElementTools.SelectTool.cur"));
            }
            catch
            {
                m_DistanceCur = null;
            }

            m_caption = "面积量算";
            m_category = "ZenroZo.MELVATIASurveyLib";
            m_message = "面积量算";
            m_toolTip = "面积量算";
        }
        public override void OnCreate(object hook)
        {
            // Any other kind of hook leaves m_pMapControl null.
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
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
          
            // Screen pixel coordinates are turned into map coordinates through the active view's
            // display transformation.
            IPoint pPoint = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
            // Only button 1 (the left button) adds to the sketch; other buttons are ignored.
            if (Button == 1)
            {
                if (m_FeedbackPolygon == null)
                {
                    // Clears the foreground drawing phase before a new sketch starts, so that
                    // nothing is left over from the previous one.
                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
                    m_FeedbackPolygon = new NewPolygonFeedbackClass();
                    m_FeedbackPolygon.Display = m_pMapControl.ActiveView.ScreenDisplay;
                    m_FeedbackPolygon.Start(pPoint);
                }
                else
                {
                    m_FeedbackPolygon.AddPoint(pPoint);
                }
            }
        }
        public override  void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            if (m_FeedbackPolygon != null)
            {
                IPoint PMouse = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
                m_FeedbackPolygon.MoveTo(PMouse);
            }
        }
        public override void OnDblClick()
        {
            IGeometry pBuffer = null;
            if (m_FeedbackPolygon != null)
            {
                // Stop ends the sketch and returns the geometry built from the clicked vertices.
                pBuffer = m_FeedbackPolygon.Stop();

            }
            if (pBuffer!= null )
            {
                // A result that is not a polygon is dropped without any message.
                if (pBuffer.GeometryType.Equals(esriGeometryType.esriGeometryPolygon))
                {


                    AreaMeasure(pBuffer);
                }
            }
            // Reset on every double click, so the next left click starts a fresh sketch even when
            // nothing was measured.
            m_FeedbackPolygon = null;
        }
        public override void Refresh(int hDC)
        {
            if (m_FeedbackPolygon != null)
            {
                // Redraws the sketch that is in progress whenever the host repaints, so the rubber
                // band stays visible.
                m_FeedbackPolygon.Refresh(hDC);
            }
            base.Refresh(hDC);
        }

        //输出面积信息
        protected internal void RaiseEvent(double totalArea)
        {
            // Rounds to two decimals: an area of 1234.567 becomes "面积:1234.57平方米". The number is
            // in whatever units the geometry's coordinates use.
            string strArea = "面积:" + totalArea.ToString("0.00") + "平方米";

            Global.OutputMessage(this, strArea);
        }


        public override void OnClick()
        {

            Global.OutputMessage(this, "面积测量： 在需要测量的区域，绘制多边形进行标注");
            // Records this tool's mode as the checked tool; Checked on every tool reads the same
            // shared name.
            Global.CheckButtonName = m_Draw;

        }

        public override bool Checked
        {
            get
            {
                return Global.CheckButtonName == m_Draw;
            }
        }
        /// <summary>
        /// 计算面积
        /// </summary>
        /// <param name="pBuffer">缓冲区多边形空间</param>
        public void AreaMeasure(IGeometry pBuffer)
        {
           
            //pBuffer不为空，已经建立了缓冲区
            if (pBuffer != null && !pBuffer.IsEmpty)
            {

                // Kept as IPolygon so that its envelope can later place the text label.
                IPolygon pPolygon = pBuffer as IPolygon;
                //计算面积
                IArea pArea = pBuffer as IArea;
                double dArea = pArea.Area;
                // The sign of the area follows ring orientation, so a polygon drawn in reverse
                // order can give, for example, -250.0. That value is reported here as 250.0.
                if (pArea.Area < 0)
                {
                    dArea = Math.Abs(pArea.Area);
                }
                //输出面积
                RaiseEvent(dArea);
                // Only the "AreaLaber" subtype leaves graphics behind; the "Area" subtype stops
                // after reporting.
                if (m_Draw == "AreaLaber")
                {
                    //此处建立多边形的空间数据
                    ISimpleFillSymbol pSimpleFillSymbol = new SimpleFillSymbolClass();   //简单面符号
                    ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();         //线符号
                    IRgbColor pLineColor = new RgbColorClass();           //RGB颜色
                    pLineColor.Blue = 255;
                    pLineColor.Red = 255;
                    pLineColor.Green = 255;
                    IRgbColor pFillColor = new RgbColorClass();
                    pFillColor.Blue = 0;
                    pFillColor.Red = 255;
                    pFillColor.Green = 0;
                    pSimpleFillSymbol.Color = pFillColor;   //面符号颜色
                    pSimpleFillSymbol.Outline = pLineSymbol;
                    // A hatched fill, outlined with a default line symbol.
                    pSimpleFillSymbol.Style = esriSimpleFillStyle.esriSFSBackwardDiagonal;

                    IFillShapeElement pPolygonElement = new PolygonElementClass();
                    pPolygonElement.Symbol = pSimpleFillSymbol;
                    IElement pElement = pPolygonElement as IElement;
                    pElement.Geometry = pBuffer;
                    IElementProperties pElementProperties = (IElementProperties)pElement;
                    // Gives the polygon the same name, "CELIANG", as the text element added below.
                    pElementProperties.Name = "CELIANG";
                    //把建立的区域添加到地图容器中
                    IGraphicsContainer pGraphicsContainer = m_pMapControl.Map as IGraphicsContainer;
                    // Index 0 is the z-order argument passed to AddElement.
                    pGraphicsContainer.AddElement(pElement, 0);

                    //文字标注

                    ITextElement pTextElement = new TextElementClass();
                    pTextElement.Text = "面积 :  " + dArea.ToString("0.00") + " 平方米";
                    ISimpleTextSymbol pSimpleTextSymbol = new TextSymbolClass();
                    //TextSymbol
                    stdole.IFont font = new stdole.StdFontClass();
                    font.Name = "宋体";
                    font.Bold = false;
                    font.Size = 18;
                    pSimpleTextSymbol.Font = font as stdole.IFontDisp;
                    IRgbColor pColor = new RgbColorClass();
                    pColor.Red = 252;
                    pColor.Blue = 0;
                    pColor.Green = 0;
                    pSimpleTextSymbol.Color = pColor;
                    pTextElement.Symbol = pSimpleTextSymbol;
                    // Turning off ScaleText keeps the label at a fixed 18-point size, whatever the
                    // map scale.
                    pTextElement.ScaleText = false;
                    pElement = pTextElement as IElement;

                    IElementProperties pEleProp = pTextElement as IElementProperties;
                    pEleProp.Name = "CELIANG";
                    IPoint p = new PointClass();
                    // Places the label at the centre of the polygon's bounding box. With XMin 100
                    // and XMax 300: (300 - 100) / 2 + 100 = 200.
                    p.X = (pPolygon.Envelope.XMax - pPolygon.Envelope.XMin) / 2 + pPolygon.Envelope.XMin;
                    p.Y = (pPolygon.Envelope.YMax - pPolygon.Envelope.YMin) / 2 + pPolygon.Envelope.YMin;


                    pElement.Geometry = p;
                    pGraphicsContainer.AddElement(pElement, 0);

                    //更新可视化窗口
                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);

                }

            }


        }
        public int GetCount()
        {
            // Matches the two subtype numbers, 1 and 2, that SetSubType handles.
            return 2;
        }

        public void SetSubType(int SubType)
        {
            // Values other than 1 and 2 leave m_Draw and m_name unchanged.
            switch (SubType) 
            {

                case 1:
                    m_Draw = "AreaLaber";
                    m_name = "面积量算（标注）";
                    break;
                case 2:
                    m_Draw = "Area";
                    m_name = "面积量算";
                    break;
            }
        }
    }
}
