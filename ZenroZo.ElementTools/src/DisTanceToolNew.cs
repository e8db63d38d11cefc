/*
 * Measures distances by clicking points on the map. After the first left click, each click draws
 * the segment from the previous click as a blue line with a red length label, adds it to a running
 * total, and reports the current and total distances through Global.OutputMessage. While the mouse
 * moves, a NewLineFeedback rubber-band line follows the cursor and reports the live segment
 * length. A double click ends the measurement, and in the labelled subtype it also draws the whole
 * line with a total label; Escape stops the feedback and clears the total. ICommandSubType
 * provides two variants chosen by SetSubType, and the m_Draw value set there serves both as the
 * subtype flag and as the name compared with Global.CheckButtonName. The fields m_bStart,
 * m_prevPoint and m_TotalDistance, together with the feedback object, carry one measurement across
 * mouse events until OnDblClick resets them.
 */
using System;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;

using System.Windows.Forms; 
using ESRI.ArcGIS.SystemUI;


using DevExpress.XtraEditors; 



namespace ZenroZo.ElementTools
{
    public class DisTanceToolNew : BaseTool, ESRI.ArcGIS.SystemUI.ICommandSubType
    {

        public delegate void DistanceToolEventDelegate(object sender, string strMsg);
        public event DistanceToolEventDelegate DistanceToolEvent;


        IMapControlDefault m_pMapControl = null;

        private System.Windows.Forms.Cursor m_DistanceCur = null;

        /// <summary>
        /// Sum of the segments committed by clicks; OnMouseMove adds the live segment to it only
        /// for display.
        /// </summary>
        private double m_TotalDistance = 0; //总距离
        /// <summary>
        /// Length of the latest segment, measured from m_prevPoint to the clicked or cursor point.
        /// </summary>
        private double m_CurDistance = 0; //当前需要测量的距离
        /// <summary>
        /// Rubber-band line for the measurement in progress: created on the first click, stopped
        /// and set to null in OnDblClick, and stopped but kept by Escape, so the next first click
        /// reuses it.
        /// </summary>
        private INewLineFeedback
        m_pNewLineFeedback = null;
        /// <summary>
        /// Last committed vertex; each new click measures from here and then replaces it.
        /// </summary>
        private IPoint m_prevPoint = null;
        /// <summary>
        /// True from the first click until a double click or Escape; OnMouseDown uses it to choose
        /// between starting and extending a measurement, and it gates OnMouseMove.
        /// </summary>
        private bool m_bStart = false;

         /// <summary>
         /// Holds "DistanceLaber" or "Distance" as set by SetSubType; stays null if SetSubType was
         /// never called with 1 or 2.
         /// </summary>
         string m_Draw;  //标识是带标注还是不带标注
        /// <summary>
        /// Every line and text element the two draw methods add to the map is also inserted here at
        /// index 0.
        /// </summary>
        IElementCollection pElements = new ElementCollectionClass();


        public DisTanceToolNew()
        {
            try
            {
                string[] res = this.GetType().Assembly.GetManifestResourceNames();
                // The cursor is loaded from an embedded resource; if loading fails the field stays
                // null and Cursor returns 0.
                m_DistanceCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.ElementTools.SelectTool.cur"));

            }
            catch
            {
                m_DistanceCur = null;
            }



            m_caption = "测距";
            m_category = "ZenroZo ViewOperator";//localizable text 
            m_message = "距离测量";  
            m_toolTip = "距离测量";  
           
        }


        public override void OnCreate(object hook)
        {


            // Only a map control hook is kept, so Enabled stays false for any other host.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }

        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            String sDraw = m_Draw;
            IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);

            // Only the left button (1) starts or extends a measurement.
            if (Button == 1)
            {
                if (m_bStart && m_pNewLineFeedback != null)
                {
                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);

                    m_pNewLineFeedback.AddPoint(pPoint); //将当前鼠标点加入新线反馈对象中


                    if (m_prevPoint != null)
                    {
                        //计算当前距离
                        m_CurDistance = ReturnDistance(m_prevPoint, pPoint);

                        //绘制距离标注
                        INewLineFeedback pNewLineFeedback = new NewLineFeedbackClass();
                        pNewLineFeedback.Display = m_pMapControl.ActiveView.ScreenDisplay;

                        // The segment is built through its midpoint. For example, a previous point
                        // of (0,0) and a click at (30,40) give a midpoint of (15,20), a segment
                        // length of 50, the label "50.00 米", and a total increased by 50.
                        IPoint pPoint2 = new PointClass();
                        pPoint2.X = (m_prevPoint.X + pPoint.X) / 2;
                        pPoint2.Y = (m_prevPoint.Y + pPoint.Y) / 2;
                        pNewLineFeedback.Start(m_prevPoint);
                        pNewLineFeedback.AddPoint(pPoint2);
                        pNewLineFeedback.AddPoint(pPoint);
                        IGraphicsContainer pGraphicsContainer = m_pMapControl.ActiveView as IGraphicsContainer;

                        // Stop returns the three-vertex polyline, which DrawElementF turns into
                        // permanent line and text elements named "CELIANG".
                        DrawElementF(pNewLineFeedback.Stop(), pGraphicsContainer);

                        m_TotalDistance += m_CurDistance;

                        // The clicked point becomes the start of the next segment.
                        m_prevPoint = pPoint;
                        RaiseEvent(m_TotalDistance, m_CurDistance);
                    }

                }
                else
                {
                    // A feedback object left behind by Escape is reused here rather than
                    // recreated.
                    if (m_pNewLineFeedback == null)
                    {
                        m_pNewLineFeedback = new NewLineFeedbackClass();

                    }

                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
                    m_pNewLineFeedback.Display = m_pMapControl.ActiveView.ScreenDisplay;
                    m_bStart = true;
                    m_pNewLineFeedback.Start(pPoint);
                    m_prevPoint = pPoint;
                    // Reports zeros so the output line resets at the start of a new measurement.
                    RaiseEvent(0, 0);
                }
            }
        }
        /// <summary>
        /// 计算2点间的距离
        /// </summary>
        /// <param name="point1">第一个点</param>
        /// <param name="point2">第二个点</param>
        /// <returns>2点间距离</returns>
        private double ReturnDistance(IPoint point1, IPoint point2)
        {
            // The distance comes from IProximityOperator and is in the map's units, even though
            // RaiseEvent labels it 米.
            IProximityOperator pp = point1 as IProximityOperator;
            double dis = pp.ReturnDistance(point2);

            return dis;
        }

        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {
            // Nothing happens while the middle button (4) is held; otherwise, once a measurement
            // has started, the feedback follows the cursor.
            if (!(Button == 4))
            {
                if (m_bStart)
                {
                    IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);
                    m_pNewLineFeedback.MoveTo(pPoint);
                    m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);

                    if (m_prevPoint != null)
                    {
                        m_CurDistance = ReturnDistance(m_prevPoint, pPoint);
                        // The live segment is added only to the reported total. For example, a
                        // stored total of 50 with the cursor 12.5 from the last vertex reports
                        // 62.50, while m_TotalDistance itself changes only on a click.
                        RaiseEvent(m_TotalDistance + m_CurDistance, m_CurDistance);
                    }
                }
            }
        }
        public override bool Enabled
        {
            get
            {
                if (m_pMapControl == null) return false;
                return base.Enabled;
            }
        }

        public override void OnKeyDown(int keyCode, int shift)
        {
            // Key code 27 is Escape: the feedback stops and the total clears, but the feedback
            // object and m_prevPoint stay for the next first click.
            if (keyCode == 27)
            {
                if (m_pNewLineFeedback != null)
                {
                    m_pNewLineFeedback.Stop();
                    m_TotalDistance = 0;
                    m_bStart = false;
                }
            }
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, @"距离测量： 在需要测量的区域，绘制线段进行标注");
            // Publishes this subtype's m_Draw as the checked name, so only the variant clicked
            // last reports Checked.
            ZenroZo.FrameWork.Global.CheckButtonName = m_Draw;

        }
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
        protected internal void RaiseEvent(Double totalDis, Double curDis)
        {
            // Both values are shown with two decimals, e.g. 12.345 becomes "12.35".
            string strText = "当前距离:" + curDis.ToString("0.00") + "米,总距离:" + totalDis.ToString("0.00") + "米";

            ZenroZo.FrameWork.Global.OutputMessage(this, strText);

             
        }
        public override void OnDblClick()
        {
            try
            {
                // Stop ends the rubber band and returns the polyline through all clicked vertices;
                // only the labelled subtype draws it.
                IPolyline pLine = m_pNewLineFeedback.Stop();
                IGraphicsContainer pGraphicsContainer = m_pMapControl.ActiveView as IGraphicsContainer;

                if (pLine != null && m_Draw == "DistanceLaber")
                {
                    DrawElement(pLine, pGraphicsContainer);
                }
            }
            catch (Exception err)
            {
                // Any error is shown in a message box, and the reset that follows still runs.
                XtraMessageBox.Show(err.ToString(), "提示");
            }
            // Clears all measurement state so the next left click starts a new line with a fresh
            // feedback object.
            m_TotalDistance = 0;
            m_CurDistance = 0;
            m_bStart = false;
            m_pNewLineFeedback = null;
        }
        public override int Cursor
        {
            get
            {


                // When the resource did not load, the returned handle is 0.
                if (m_DistanceCur != null)
                    return m_DistanceCur.Handle.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Draws one committed segment: a solid blue line of width 1 and a red 9-point text element
        /// showing the segment length. Both are added to the graphics container and to pElements,
        /// and then the graphics phase is refreshed.
        /// </summary>
        private void DrawElementF(IPolyline pLine, IGraphicsContainer pGraphicsContainer)
        {

            IRgbColor pNewRGB = new RgbColorClass();
            IElementProperties pElementProperties;
            ILineElement pLineElement = new LineElementClass();
            IElement pElement = (IElement)pLineElement;
            pElement.Geometry = pLine;



            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();

            pNewRGB = new RgbColorClass();		//颜色：蓝
            pNewRGB.Red = 0;
            pNewRGB.Blue = 250;
            pNewRGB.Green = 0;
            pLineSymbol.Color = pNewRGB;
            pLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
            pLineSymbol.Width = 1;
            pLineElement.Symbol = pLineSymbol;
            
            pElementProperties =(IElementProperties) pElement;
            pElementProperties.Name = "CELIANG";

            pGraphicsContainer.AddElement(pElement, 0);
            pElements.Add(pElement, 0);

            //进行文本显示
            ITextElement pTextElement = new TextElementClass();
            pElement = (IElement)pTextElement;
            // The text element takes the segment polyline itself as its geometry.
            pElement.Geometry = pLine;
            pElementProperties = (IElementProperties)pTextElement;
            pElementProperties.Name = "CELIANG";

            ISimpleTextSymbol pTxtSym = new TextSymbolClass();

            pNewRGB.Red = 255;
            pNewRGB.Green = 0;
            pNewRGB.Blue = 0;
            pTxtSym.Color = pNewRGB;


            stdole.IFont pFont=new stdole.StdFontClass();
            pFont.Name="宋体";
            pFont.Bold=false;
            pFont.Size=9;
            pTxtSym.Font = pFont as  stdole.IFontDisp;
            
            pTextElement.Symbol = pTxtSym;
            // ScaleText false keeps the text from scaling with the map's reference scale.
            pTextElement.ScaleText = false;
            // The polyline length equals the straight segment distance, because the midpoint lies
            // on that segment.
            pTextElement.Text = pLine.Length.ToString("0.00") + " 米";

            pGraphicsContainer.AddElement(pElement, 0);
            pElements.Add(pElement, 0);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        
        /// <summary>
        /// Used only by the labelled subtype on double click: draws a blue line element and a red
        /// text "总距离：" with the whole polyline length.
        /// </summary>
        private void DrawElement(IPolyline pLine, IGraphicsContainer pGraphicsContainer)
        {

            IRgbColor pNewRGB = new RgbColorClass();
            IElementProperties pElementProperties;
            ILineElement pLineElement = new LineElementClass();
            IElement pElement = (IElement)pLineElement;
            ISimpleLineSymbol pLineSymbol = new SimpleLineSymbolClass();
            pNewRGB = new RgbColorClass();		//颜色：蓝
            pNewRGB.Red = 0;
            pNewRGB.Blue = 250;
            pNewRGB.Green = 0;
            pLineSymbol.Color = pNewRGB;
            pLineSymbol.Style = esriSimpleLineStyle.esriSLSSolid;
            pLineSymbol.Width = 1;

            pLineElement.Symbol = pLineSymbol;
            
            pElementProperties =(IElementProperties) pElement;
            pElementProperties.Name = ("CELIANG");

            pGraphicsContainer.AddElement(pElement, 0);
            pElements.Add(pElement, 0);

            //进行文本显示
            ITextElement pTextElement = new TextElementClass();
            pElement = (IElement)pTextElement;
            // The total label is placed at the polyline's end point, the last clicked vertex.
            pElement.Geometry = pLine.ToPoint;
            pElementProperties = (IElementProperties)pTextElement;
            pElementProperties.Name = "CELIANG";

            ISimpleTextSymbol pTxtSym = new TextSymbolClass();

            pNewRGB.Red = 255;
            pNewRGB.Green = 0;
            pNewRGB.Blue = 0;
            pTxtSym.Color = pNewRGB;

            stdole.IFont pFont = new stdole.StdFontClass();
            pFont.Name = "宋体";
            pFont.Bold = false;
            pFont.Size = 9;
            pTxtSym.Font = pFont as stdole.IFontDisp;
            
            pTextElement.Symbol = pTxtSym;
            pTextElement.ScaleText = false;
            pTextElement.Text = "总距离：" + pLine.Length.ToString("0.00") + " 米";
            pGraphicsContainer.AddElement(pElement, 0);
            pElements.Add(pElement, 0);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// Redraws the rubber band after the view repaints, so an unfinished measurement stays
        /// visible.
        /// </summary>
        public override void Refresh(int hDC)
        {

            if (m_pNewLineFeedback != null)
            {

                m_pNewLineFeedback.Refresh(hDC);

            }
            base.Refresh(hDC);
        }

        #region ICommandSubType Members

        /// <summary>
        /// Two subtypes, numbered 1 and 2 as handled in SetSubType.
        /// </summary>
        public int GetCount()
        {
            return 2;
        }

        public void SetSubType(int SubType)
        {
            // Subtype 1 gives the labelled variant, whose double click adds the total label, and
            // subtype 2 gives the plain one; any other value leaves m_Draw and m_name unchanged.
            switch (SubType)
            {
                case 1:
                    {
                        m_Draw = "DistanceLaber";
                        m_name = "距离量算（标注）";
                        break;
                    }
                case 2:
                    {
                        m_Draw = "Distance";
                        m_name = "距离量算";
                        break;
                    }
                default:
                    break;
            }
        }

        #endregion
    }


}
