/*
 * Defines legend items that carry a page element and its envelope, plus a frame item that builds a
 * white filled rectangle element with an outline. PageLayoutLegendItem draws by adding its element
 * to a group element when one is set. Its Create and Layout do nothing, so subclasses such as
 * FrameItem supply the element in Create before Draw, and layout code sets the final envelope.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ComDll.Legend
{
    /// <summary>
    /// 图例项（构成图例的基本原子单元）
    /// </summary>
    public abstract class ComLegendItem
    {
        private IElement m_element;
        public IElement m_Element
        {
            get { return m_element; }
            set { m_element = value; }
        }

        private IEnvelope m_envelope;
        public IEnvelope m_Envelope
        {
            get { return m_envelope; }
            set { m_envelope = value; }
        }

        /// <summary>
        /// Shares its signature with Object.GetType and so hides it: calls through these types
        /// return a ComLegendItemType naming the item kind, not the runtime Type.
        /// </summary>
        public abstract ComLegendItemType GetType();

        /// <summary>
        /// 创建图例项，将元素（主要运用了ESRI.ArcGIS.Carto.IElement接口）添加到对应容器中。
        /// </summary>
        public abstract void Create();

        /// <summary>
        /// 布局图例项
        /// </summary>
        public abstract void Layout(IEnvelope envelope);

        public abstract void Layout();
    }

    /// <summary>
    /// 基于非基本地图文档图例项（在数据框外绘制的，如图例，比例尺之流）（接口回调方式，实现功能对应）
    /// </summary>
    public class PageLayoutLegendItem : ComLegendItem, IDrawLegend
    {
        private IPageLayout3 m_pageLayout;
        public IPageLayout3 m_PageLayout
        {
            get { return m_pageLayout; }
            set { m_pageLayout = value; }
        }

        private IGroupElement m_group;
        public IGroupElement m_Group
        {
            get { return m_group; }
            set { m_group = value; }
        }

        public PageLayoutLegendItem(IPageLayout3 pageLayout)
        {
            m_pageLayout = pageLayout;
        }

        
        /// <summary>
        /// Does nothing until m_Group is set; failures while adding are logged and not rethrown.
        /// </summary>
        public void Draw()
        {
            try
            {
                if (m_group != null)
                    m_group.AddElement(m_Element);

            }
            catch (Exception ex) { NLogManage.NLogDebug(ex); }
        }

        public override void Create()
        { }
        public override void Layout()
        { }
        public override void Layout(IEnvelope envelope)
        { }

        public override ComLegendItemType GetType()
        {
            ComLegendItemType type = new ComLegendItemType();
            type.m_Name = "PageLayoutLegendItem";
            return type;
        }
    }

    /// <summary>
    /// 图例本底框
    /// </summary>
    public class FrameItem : PageLayoutLegendItem 
    {
        private IColor m_outlineColor;
        public IColor m_OutlineColor
        {
            get { return m_outlineColor; }
            set { m_outlineColor = value; }
        }

        private double m_outlineWidth;
        public double m_OutlineWidth
        {
            get { return m_outlineWidth; }
            set { m_outlineWidth = value; }
        }

        public FrameItem(IPageLayout3 pageLayout)
            : base(pageLayout)
        { }

        public override void Create()
        {
            // The 0–5 by 0–8 rectangle is only an initial geometry; ComLayout.LayoutFrame replaces
            // it with the computed frame.
            m_Element = new RectangleElementClass();
            IEnvelope envelope = new EnvelopeClass();
            envelope.XMin = 0;
            envelope.YMin = 0;
            envelope.XMax = 5;
            envelope.YMax = 8;
            m_Element.Geometry = envelope;

            // An unset outline colour defaults to black.
            if(m_outlineColor==null)
            {
                IRgbColor c = new RgbColorClass();
                c.Red =0;
                c.Green = 0;
                c.Blue =0;
                c.Transparency =255;
                m_outlineColor = c;
            }

            ILineSymbol lineSymbol = new SimpleLineSymbolClass();
            // Only a negative width falls back to 0.8; the field starts at 0, which is passed
            // through unchanged.
            if (m_outlineWidth < 0)
            {
                lineSymbol.Width = 0.8;
            }
            else
            {
                lineSymbol.Width = m_outlineWidth;
            }           
            lineSymbol.Color = m_outlineColor;

            // White fill colour; the outline symbol built above becomes the fill symbol's border.
            IRgbColor color = new RgbColorClass();
            color.Red = 255;
            color.Green = 255;
            color.Blue = 255;
            color.Transparency = 255;

            IFillSymbol fillSymbol = new SimpleFillSymbolClass();
            fillSymbol.Color = color;
            fillSymbol.Outline = lineSymbol;

            // The rectangle element takes its symbol through its fill-shape interface.
            IFillShapeElement fillShapeElement = m_Element as IFillShapeElement;
            fillShapeElement.Symbol = fillSymbol;
        }

        public override ComLegendItemType GetType()
        {
            ComLegendItemType type = new ComLegendItemType();
            type.m_Name = "Frame";
            return type;
        }
    }

    
}
