/*
 * Draws a legend grid line as a single two-point line element placed across a rectangle on the
 * page layout. Create builds the element and a black 0.8-wide line symbol, then calls Layout,
 * which stores the rectangle and sets the element's geometry to a segment through its middle. The
 * orientation flag decides whether that segment runs left to right or bottom to top.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ComDll.Legend
{
    /// <summary>
    /// 图例的网格线无素,控制网格线的水平和垂直规则.
    /// </summary>
    public class GridLineItem : PageLayoutLegendItem
    {
        private bool m_vertical;
        /// <summary>
        /// 网格线的水平和垂直规则 true：垂直  false ：水平 
        /// </summary>
        public bool m_Vertical
        {
            get { return m_vertical; }
            // Changing the flag does not move an existing line; it takes effect at the next Layout
            // or Create call.
            set { m_vertical = value; }
        }
        public GridLineItem(IPageLayout3 pageLayout)
            : base(pageLayout)
        {
            m_vertical = false;
        }

        public override void Create()
        {
            m_Element = new LineElement();
            // A rectangle given earlier is kept; otherwise a default 1.6953 by 0.8526 box at the
            // origin is used.
            if (m_Envelope == null)
            {
                m_Envelope = new EnvelopeClass();
                m_Envelope.XMin = 0;
                m_Envelope.YMin = 0;
                m_Envelope.XMax = 1.6953;
                m_Envelope.YMax = 0.8526;
            }
            // Layout writes the element's geometry, so it must run after the LineElement is
            // created above.
            Layout(m_Envelope);

            IRgbColor pRgbColor = new RgbColorClass();
            pRgbColor.Red = 0;
            pRgbColor.Green = 0;
            pRgbColor.Blue = 0;
            pRgbColor.Transparency = 255;
            ILineSymbol pLineSymbol = new SimpleLineSymbol();
            pLineSymbol.Width = 0.8;
            pLineSymbol.Color = pRgbColor;

            pRgbColor.Red =255;
            pRgbColor.Green =255;
            pRgbColor.Blue =255;
            pRgbColor.Transparency = 255;
            ILineElement pLineElement = m_Element as ILineElement;
            pLineElement.Symbol = pLineSymbol;
        }

        public override ComLegendItemType GetType()
        {
            ComLegendItemType pComLegendItemType = new ComLegendItemType();
            pComLegendItemType.m_Name = "GridLineItem";
            return pComLegendItemType;
        }

        public override void Layout(IEnvelope envelope)
        {
            m_Envelope = envelope;

            IPoint istPoint = new PointClass();
            IPoint issPoint = new PointClass();
            
            // With the default box, a horizontal line runs from (0, 0.4263) to (1.6953, 0.4263),
            // and a vertical one runs from (0.84765, 0) to (0.84765, 0.8526).
            if (!m_vertical)
            {
                istPoint.PutCoords(envelope.XMin, (envelope.YMin + envelope.YMax) / 2);
                issPoint.PutCoords(envelope.XMax, (envelope.YMin + envelope.YMax) / 2);
            }
            else
            {
                istPoint.PutCoords(( envelope.XMin + envelope.XMax) / 2,envelope.YMin);
                issPoint.PutCoords((envelope.XMin + envelope.XMax) / 2, envelope.YMax);
            }

            object o = Type.Missing;
            IPointCollection pPointCollection = new PolylineClass();
            pPointCollection.AddPoint(istPoint, ref o, ref o);
            pPointCollection.AddPoint(issPoint, ref o, ref o);
            IPolyline polyline = pPointCollection as IPolyline;
            m_Element.Geometry = polyline;
        }
    }
}
