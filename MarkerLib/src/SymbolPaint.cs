/*
 * Renders a list of prepared graph parts onto a GDI+ Graphics, styled by optional fill, line and
 * text property objects. Callers assign Graph, GraphParts and whichever properties the parts need,
 * then call DrawSymbol. DrawSymbol sets the rendering quality, builds pens, brushes and font from
 * the properties, and walks the parts in order, dispatching each by its type. Points, lines and
 * fill outlines all share the one line pen. Fills use a brush prepared up front, except gradients,
 * which are built per path from its bounds. Text is centred on the part's location, with optional
 * background, frame and shadow.
 */
using System;
using System.Drawing;
using ESRI.ArcGIS.Display;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using MarkerLib.MarkerProperties;

namespace MarkerLib
{
    /// <summary>
    /// Every DrawSymbol call rebuilds the pen, brush and font fields for each property object that
    /// is non-null; a field whose property is null keeps whatever an earlier call left in it.
    /// </summary>
    public class SymbolPaint
    {
        private IFillProperty m_FillProperty;
        private Graphics m_Graph;
        private GraphPartCollections m_GraphParts;
        /// <summary>
        /// Defaults to false, so drawing uses the speed-oriented GDI+ settings unless callers opt
        /// in.
        /// </summary>
        private bool m_HighQuality = false;
        private ILineProperty m_LineProperty;
        private IMarkerProperty m_PointProperty;
        private ITextProperty m_TextProperty;
        private Brush m_FillBrush;
        private Pen m_FoilLinePen;
        private Pen m_LinePen;
        private Brush m_TextBackBrush;
        private Brush m_TextBrush;
        private Font m_TextFont;
        private Brush m_TextFrameBrush;
        private Brush m_TextShadowBrush;

        /// <summary>
        /// Scales only the main line pen width; 0 leaves that width unscaled, and the outline pen
        /// and text settings ignore it.
        /// </summary>
        private float dPIRatio = 1f;

        #region 属性定义
        /// <summary>
        /// 分辨率放大率
        /// </summary>
        public float DPIRatio
        {
            get { return dPIRatio; }
            set { dPIRatio = value; }
        }
        /// <summary>
        /// 填充格式
        /// </summary>
        public IFillProperty FillProperty
        {
            get { return m_FillProperty; }
            set { m_FillProperty = value; }
        }
        /// <summary>
        /// 线格式
        /// </summary>
        public ILineProperty LineProperty
        {
            get { return m_LineProperty; }
            set { m_LineProperty = value; }
        }
        /// <summary>
        /// 点格式
        /// </summary>
        public IMarkerProperty PointProperty
        {
            get { return m_PointProperty; }
            set { m_PointProperty = value; }
        }
        /// <summary>
        /// 文字格式
        /// </summary>
        public ITextProperty TextProperty
        {
            get { return m_TextProperty; }
            set { m_TextProperty = value; }
        }
        /// <summary>
        /// GDI+的GDI对象
        /// </summary>
        public System.Drawing.Graphics Graph
        {
            get { return m_Graph; }
            set { m_Graph = value; }
        }
        /// <summary>
        /// true表示高质量
        /// </summary>
        public bool HighQuality
        {
            get { return m_HighQuality; }
            set { m_HighQuality = value; }
        }
        /// <summary>
        /// 获取符号点集合
        /// </summary>
        public GraphPartCollections GraphParts
        {
            get { return m_GraphParts; }
            set { m_GraphParts = value; }
        }
        #endregion

        public SymbolPaint()
        {
        }

        /// <summary>
        /// 绘制符号主题
        /// </summary>
        public void DrawSymbol()
        {
            // The three steps must run in this order, because Draw reads the pens and brushes that
            // InitializePen creates. Graph and GraphParts must be assigned first, since
            // InitializeGraph and the loop header use them outside any exception handler. An
            // out-of-range Transparency makes Color.FromArgb throw inside InitializePen, before
            // anything is drawn.
            InitializeGraph();
            InitializePen();
            Draw();
        }
        /// <summary>
        /// 绘图。
        /// </summary>
        private void Draw()
        {
            // Parts are drawn in collection order, so a later part paints over earlier ones; a
            // part whose type matches none of the four branches is passed over.
            int i = 0;
            while (i < m_GraphParts.Count)
            {
                // Failures are caught per part and written to the console. A line part with no
                // LineProperty set (a null pen) or a text part with no TextProperty (a null font)
                // is skipped, and the remaining parts still draw.
                try
                {
                    GraphPart part = m_GraphParts[i];
                    GraphicsPath path = part.GPath;
                    enumGraphType type = part.GType;
                    if (type == enumGraphType.Point)
                        DrawPoint(path);
                    else if (type == enumGraphType.Line)
                        DrawLine(path);
                    else if (type == enumGraphType.Fill)
                        DrawFill(path);
                    else if (type == enumGraphType.Text)
                        DrawText(part);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message+"\r\n"+ex.StackTrace);
                }
                i++;
            }//while
        }
        private void InitializeGraph()
        {
            // These modes are set on the caller's Graphics and stay on it after drawing finishes.
            if (m_HighQuality)
            {
                m_Graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                m_Graph.CompositingQuality = CompositingQuality.HighQuality;
                m_Graph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                m_Graph.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            }
            else
            {
                m_Graph.SmoothingMode = SmoothingMode.HighSpeed;
                m_Graph.CompositingQuality = CompositingQuality.HighSpeed;
                m_Graph.InterpolationMode = InterpolationMode.Low;
                // Single-bit text rendering draws glyphs without antialiasing, trading quality for
                // speed.
                m_Graph.TextRenderingHint = TextRenderingHint.SingleBitPerPixel;
            }
        }
        private void InitializePen()
        {
            if (m_PointProperty != null)
            {
            }
            if (m_LineProperty != null)
            {
                // Width is multiplied by the DPI ratio: Width 2 with ratio 1.5 gives a pen 3 wide,
                // while ratio 0 falls back to the raw width.
                if (dPIRatio != 0)
                    m_LinePen = new System.Drawing.Pen(m_LineProperty.Color, (float)(m_LineProperty.Width*dPIRatio));
                else
                    m_LinePen = new System.Drawing.Pen(m_LineProperty.Color, (float)m_LineProperty.Width);
                m_FoilLinePen = new System.Drawing.Pen(m_LineProperty.OutLineColor, (float)m_LineProperty.OutLineWidth);
            }
            if (m_FillProperty != null)
            {
                // Fill colours take Transparency as their alpha and only the RGB channels of the
                // property colours; Transparency must lie in 0 to 255 or Color.FromArgb throws.
                Color sBegincolor = Color.FromArgb((int)m_FillProperty.Transparency,
                    (int)m_FillProperty.BeginColor.R, (int)m_FillProperty.BeginColor.G, (int)m_FillProperty.BeginColor.B);
                Color sEndColor = Color.FromArgb((int)m_FillProperty.Transparency,
                    (int)m_FillProperty.EndColor.R, (int)m_FillProperty.EndColor.G, (int)m_FillProperty.EndColor.B);
                Color sColor = Color.FromArgb((int)m_FillProperty.Transparency,
                    (int)m_FillProperty.Color.R, (int)m_FillProperty.Color.G, (int)m_FillProperty.Color.B);

                //判断填充类型
                HatchStyle ts;//Hatch类型
                if (m_FillProperty.Style == FillStyle.实心填充)
                {
                    // Solid style fills with the single Color, ignoring the begin and end colours.
                    m_FillBrush = new System.Drawing.SolidBrush(sColor);
                }
                else if (m_FillProperty.Style == FillStyle.过渡颜色)
                {
                    // The gradient brush depends on each path's bounding box, so DrawFill builds
                    // it for each path rather than here.
                    m_FillBrush = null;
                }
                else if (m_FillProperty.Style == FillStyle.不填充)
                {
                    // A null brush makes DrawFill skip FillPath; the outline can still be drawn
                    // when ShowOutLine is set.
                    m_FillBrush = null;
                }
                else
                {
                    // Percent05 is the fallback for any style that matches none of the hatch cases
                    // below.
                    ts = HatchStyle.Percent05;
                    if (m_FillProperty.Style == FillStyle.横线填充)
                    {
                        ts = HatchStyle.Horizontal;
                    }
                    else if (m_FillProperty.Style == FillStyle.竖线填充)
                    {
                        ts = HatchStyle.Vertical;
                    }
                    else if (m_FillProperty.Style == FillStyle.向前45度填充)
                    {
                        ts = HatchStyle.ForwardDiagonal;
                    }
                    else if (m_FillProperty.Style == FillStyle.向后45度填充)
                    {
                        ts = HatchStyle.BackwardDiagonal;
                    }
                    else if (m_FillProperty.Style == FillStyle.十字形填充)
                    {
                        ts = HatchStyle.Cross;
                    }
                    else if (m_FillProperty.Style == FillStyle.十字形45度填充)
                    {
                        ts = HatchStyle.DiagonalCross;
                    }
                    
                    // Hatch lines use the fill colour over a transparent background, so anything
                    // drawn beneath shows through the gaps.
                    m_FillBrush = new System.Drawing.Drawing2D.HatchBrush(ts, sColor, Color.Transparent);
                }
            }
            if (m_TextProperty != null)
            {
                // The property's Font object is used directly, and these fields are only filled
                // here, so text parts need TextProperty set before DrawSymbol.
                m_TextFont = m_TextProperty.TextFont;
                m_TextBrush = new SolidBrush(m_TextProperty.Color);
                m_TextShadowBrush = new SolidBrush(m_TextProperty.ShadowColor);
                m_TextFrameBrush = new SolidBrush(m_TextProperty.FrameColor);
                m_TextBackBrush = new SolidBrush(m_TextProperty.BackColor);
            }
        }

        private void DrawText(GraphPart part)
        {
            // One pixel of padding for the background and frame rectangles, and also the shadow's
            // displacement.
            int offset = 1;
            float x, y;
            SizeF f = m_Graph.MeasureString(part.Text, m_TextFont);
            // Text is centred on Location: a string measuring 40 by 12 at (100, 50) starts at (80,
            // 44).
            x = part.Location.X - f.Width / 2.0f;
            y = part.Location.Y - f.Height / 2.0f;

            // The background goes first, so frame, shadow and text all draw over it.
            if (m_TextProperty.BackColor != Color.Transparent)
            {
                m_Graph.FillRectangle(m_TextBackBrush, x, y, f.Width + offset, f.Height + offset);
            }
            if (m_TextProperty.Frame)
            {
                // The frame pen is created from the brush on each call and has the Pen default
                // width of one.
                m_Graph.DrawRectangle(new Pen(m_TextFrameBrush), x, y, f.Width + offset, f.Height + offset);
            }
            if (m_TextProperty.Shadow)
            {
                // The shadow sits one pixel right and one pixel up, and is drawn before the main
                // text so the text covers it.
                m_Graph.DrawString(part.Text, m_TextFont, m_TextShadowBrush, x + offset, y - offset);
            }
            m_Graph.DrawString(part.Text, m_TextFont, m_TextBrush, x, y);
        }
        private void DrawFill(GraphicsPath path)
        {
            System.Drawing.Color sBegincolor = System.Drawing.Color.FromArgb((int)m_FillProperty.Transparency,
                 (int)m_FillProperty.BeginColor.R, (int)m_FillProperty.BeginColor.G, (int)m_FillProperty.BeginColor.B);
            System.Drawing.Color sEndColor = Color.FromArgb((int)m_FillProperty.Transparency,
                    (int)m_FillProperty.EndColor.R, (int)m_FillProperty.EndColor.G, (int)m_FillProperty.EndColor.B);
            System.Drawing.Color sMiddleColor = Color.FromArgb((int)m_FillProperty.Transparency/2,
                (m_FillProperty.EndColor.R+m_FillProperty.BeginColor.R)/2,
                (m_FillProperty.EndColor.G+m_FillProperty.BeginColor.G)/2, 
                (m_FillProperty.EndColor.B+m_FillProperty.BeginColor.B)/2);
            
            // Gradient fills build a LinearGradientBrush over the path's bounding rectangle at the
            // property's Angle, then store it in m_FillBrush for the FillPath below.
            if (m_FillProperty.Style == FillStyle.过渡颜色)
            {
                RectangleF r = path.GetBounds();
                Blend mBlend = new Blend();
                // Middle is read as a percentage for where the even mix falls: Middle 30 puts the
                // half begin, half end colour 30% of the way across the rectangle, with pure begin
                // colour at 0 and pure end colour at 1.
                mBlend.Positions = new float[] { 0, (float)m_FillProperty.Middle*0.01f, 1f };
                mBlend.Factors = new float[] { 0, 0.5f, 1f };
                LinearGradientBrush lgb = new LinearGradientBrush(r, sBegincolor, sEndColor, (float)m_FillProperty.Angle, true);
                lgb.Blend = mBlend;
                m_FillBrush = lgb;
            }
            if (m_FillBrush != null)//不填充时m_FillBrush=null
            {
                m_Graph.FillPath(m_FillBrush, path);
            }
            // Outlines reuse the line pen, so ShowOutLine needs LineProperty set as well.
            if (m_FillProperty.ShowOutLine)
                m_Graph.DrawPath(m_LinePen, path);
        }
        private void DrawLine(GraphicsPath path)
        {
            m_Graph.DrawPath(m_LinePen, path);
        }
        /// <summary>
        /// Point parts are stroked with the line pen, not filled.
        /// </summary>
        private void DrawPoint(GraphicsPath path)
        {
            m_Graph.DrawPath(m_LinePen, path);
        }
        private GraphicsPath GetLeftPath(GraphicsPath path)
        {
            return path;
        }
        private GraphicsPath GetRightPath(GraphicsPath path)
        {
            return path;
        }
    }
}
