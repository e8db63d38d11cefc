/*
 * Provides three legend pieces for a page layout. TitleItem builds one text element for the legend
 * title, filling in defaults for color, font and text when they are unset. CustomComLegendItem
 * keeps a page layout reference and reports its type as "StandardLegendItem". CustomLegend
 * rebuilds an ArcGIS legend through AutoDraw in three steps: CopyLegend wraps each feature-layer
 * legend item's graphics in CustomLegendItem objects, DeleteOldLegend clears the source legend's
 * items, and DrawNewLegend adds each wrapper's group element to the layout's graphics container.
 * Copying must come first, because clearing removes the items it reads.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ADF.COMSupport;
using System.Drawing;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.esriSystem;

namespace ComDll.Legend
{
    /// <summary>
    /// 标题项
    /// </summary>
    public class TitleItem : PageLayoutLegendItem
    {
        private IColor m_titleColor;
        public IColor m_TitleColor
        {
            get { return m_titleColor; }
            set { m_titleColor = value; }
        }

        private string m_titleFontFamily;
        public string m_TitleFontFamily
        {
            get { return m_titleFontFamily; }
            set { m_titleFontFamily = value; }
        }

        private float m_titleFontSize;
        public float m_TitleFontSize
        {
            get { return m_titleFontSize; }
            set { m_titleFontSize = value; }
        }

        /// <summary>
        /// Left unset, this is FontStyle.Regular, the enum's zero value.
        /// </summary>
        private FontStyle m_titleFontStyle;
        public FontStyle m_TitleFontStyle
        {
            get { return m_titleFontStyle; }
            set { m_titleFontStyle = value; }
        }

        /// <summary>
        /// Only an empty string is replaced by the default title in Create; a null value is passed
        /// to the element unchanged.
        /// </summary>
        private string m_text;
        public string m_Text
        {
            get { return m_text; }
            set { m_text = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageLayout"></param>
        public TitleItem(IPageLayout3 pageLayout)
            : base(pageLayout)
        {
        }

        /// <summary>
        /// 获取自定义图例项信息
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            // Each call builds a new type object named "Title".
            ComLegendItemType legendItemType = new ComLegendItemType();
            legendItemType.m_Name = "Title";
            return legendItemType;
        }

        /// <summary>
        /// 根据设置参数创建元素
        /// </summary>
        /// <returns></returns>
        public override void Create()
        {
            try
            {
                //设计要点：
                //1、获得配置：颜色、字体、大小、风格
                //2、创建元素对象
                //3、创建几何对象
                //4、设置元素的符号属性
                //5、设置元素的几何对象属性
                //6、推送绘制元素
                m_Element = new TextElement() as IElement;
                //定位
                IPoint pPoint = new PointClass();
                // The element is anchored at the fixed point (10, 10), and nothing in Create moves
                // it.
                pPoint.PutCoords(10, 10);
                m_Element.Geometry = pPoint;
                
                //文字符号
                ITextSymbol pTextSymbol = new TextSymbol();
                // Defaults are written back into the fields, so after Create the properties report
                // black, size 16 and "宋体" even if they were never set.
                if (m_titleColor == null) m_titleColor = Converter.ToRGBColor(Color.Black);
                pTextSymbol.Color = m_titleColor;
                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
                pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;

                // Any size of zero or below, including the unset 0, becomes 16.
                if (m_titleFontSize <= 0) m_titleFontSize = 16;
                if (string.IsNullOrEmpty(m_titleFontFamily)) m_titleFontFamily = "宋体";

                // The System.Drawing font carries family, size and style and is converted to the
                // OLE font that the text symbol takes.
                System.Drawing.Font pFont = new System.Drawing.Font(m_titleFontFamily, m_titleFontSize, m_titleFontStyle);
                pTextSymbol.Font = OLE.GetIFontDispFromFont(pFont) as stdole.IFontDisp;

                // This overrides the center alignment set above, so the title is left-aligned
                // horizontally while staying vertically centered.
                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
                (m_Element as ITextElement).Symbol = pTextSymbol;
                if (m_text == "")
                {
                    m_text = "图  例";
                }
                (m_Element as ITextElement).Text = m_text;
            }
            catch (Exception ee)
            {
                // A failure is only logged; m_Element may then hold a partly set-up element.
                NLogManage.NLogDebug(ee);
            }
        }
    }

    /// <summary>
    /// (自定义)图例子项类
    /// </summary>
    public class CustomComLegendItem : ComLegendItem
    {
        private ESRI.ArcGIS.Carto.IPageLayout3 m_pageLayout;
        public ESRI.ArcGIS.Carto.IPageLayout3 m_PageLayout
        {
            get { return m_pageLayout; }
            set { m_pageLayout = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageLayout"></param>
        public CustomComLegendItem(ESRI.ArcGIS.Carto.IPageLayout3 pageLayout)
        {
            // The layout is the only state this class adds.
            m_PageLayout = pageLayout;
        }

        /// <summary>
        /// 根据设置参数创建元素
        /// </summary>
        /// <returns></returns>
        public override void Create()
        {
        }

        /// <summary>
        /// 根据自动布局信息，自动布局
        /// </summary>
        public override void Layout()
        {
        }

        /// <summary>
        /// 根据布局包络线布局
        /// </summary>
        /// <param name="envelope"></param>
        public override void Layout(ESRI.ArcGIS.Geometry.IEnvelope envelope)
        {
        }

        /// <summary>
        /// 获取自定义图例项信息
        /// </summary>
        /// <returns></returns>
        public override ComLegendItemType GetType()
        {
            //返回图例项的自定义类型
            ComLegendItemType legendItemType = new ComLegendItemType();
            // The reported name is "StandardLegendItem", not this class's own name.
            legendItemType.m_Name = "StandardLegendItem";
            return legendItemType;
        }
    }

    /// <summary>
    /// (自定义)图例控制类
    /// </summary>
    public class CustomLegend
    {
        private ESRI.ArcGIS.Carto.ILegend2 m_legend;
        public ESRI.ArcGIS.Carto.ILegend2 m_Legend
        {
            get { return m_legend; }
            set { m_legend = value; }
        }

        /// <summary>
        /// Set by CopyLegend to the number of wrappers created. It can differ from m_LayerCount,
        /// because one legend item may yield several elements and non-feature layers are skipped.
        /// </summary>
        private int m_graphicsCount;
        public int m_GraphicsCount
        {
            get { return m_graphicsCount; }
            set { m_graphicsCount = value; }
        }

        /// <summary>
        /// The number of items in the source legend at the last CopyLegend, skipped ones included.
        /// </summary>
        private int m_layerCount;
        public int m_LayerCount
        {
            get { return m_layerCount; }
        }

        private ESRI.ArcGIS.Carto.IPageLayout3 m_pageLayout;
        public ESRI.ArcGIS.Carto.IPageLayout3 m_PageLayout
        {
            get { return m_pageLayout; }
        }

        /// <summary>
        /// Holds the wrappers built by CopyLegend and drawn by DrawNewLegend. It is created on the
        /// first copy and cleared on later ones, so it holds only the latest copy.
        /// </summary>
        private System.Collections.ArrayList m_listGraphics;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="legend">图例</param>
        /// <param name="pageLayout">布局</param>
        public CustomLegend(ESRI.ArcGIS.Carto.ILegend2 legend, ESRI.ArcGIS.Carto.IPageLayout3 pageLayout)
        {
            // The legend goes through its setter, while the layout is written to the field because
            // m_PageLayout has no setter.
            m_Legend = legend;
            m_pageLayout = pageLayout;
        }

        //复制(默认或配置)参考图例
        private void CopyLegend()
        {
            try
            {
                // With no legend the method returns before touching the list, so wrappers from an
                // earlier copy remain and are drawn again.
                if (m_legend == null) return;
                //清空旧有的图例
                if (m_listGraphics == null)
                {
                    m_listGraphics = new System.Collections.ArrayList();
                }
                else
                {
                    m_listGraphics.Clear();
                }

                //参考图例中的图层数
                m_layerCount = m_legend.ItemCount;

                //创建显示对象和图例格式对象
                SimpleDisplay pDisplay = new SimpleDisplay();
                // One new display and one default legend format are shared by every item's
                // CreateGraphics call.
                LegendFormat pLegendFormat = new LegendFormat();

                //创建图例子项
                for (int i = 0; i < m_layerCount; i++)
                {
                    ILegendItem2 pLegendItem = m_legend[i] as ILegendItem2;
                    IGeoFeatureLayer pGeoFeatureLayer = pLegendItem.Layer as IGeoFeatureLayer;
                    // Items whose layer is not an IGeoFeatureLayer are skipped; for the rest, the
                    // layer's shape type is handed to each wrapper.
                    if (pGeoFeatureLayer == null) continue;
                    // Graphics is read only after CreateGraphics has filled it.
                    pLegendItem.CreateGraphics(pDisplay, pLegendFormat);
                    IEnumElement pEnumElement = pLegendItem.Graphics;
                    IElement pElement = pEnumElement.Next();
                    // Each element of the item becomes its own wrapper, which holds a
                    // back-reference to this CustomLegend.
                    while (pElement != null)
                    {
                        //创建图例子项
                        CustomLegendItem customLegendItem = new CustomLegendItem(pElement, pGeoFeatureLayer.FeatureClass.ShapeType, this);
                        //将图例子项添加到图例子项集合中
                        m_listGraphics.Add(customLegendItem);
                        pElement = pEnumElement.Next();
                    }
                }

                //得到新有的图例个数
                m_graphicsCount = m_listGraphics.Count;
            }
            catch (Exception ee)
            {
                //图例生成失败
                NLogManage.NLogDebug(ee);
            }
        }

        //清空旧图例
        private void DeleteOldLegend(IGraphicsContainer gc)
        {
            try
            {
                //清除掉旧有图例
                if (m_legend != null)
                {
                    // After this, CopyLegend would find nothing to copy, which is why it runs
                    // first.
                    m_legend.ClearItems();
                }
            }
            catch (Exception ee)
            {
                //图例清空失败
                NLogManage.NLogDebug(ee);
            }
        }

        //绘制新图例
        private void DrawNewLegend(IGraphicsContainer gc)
        {
            try
            {
                // Nothing is drawn if CopyLegend never built the list.
                if (m_listGraphics == null) return;
                for (int i = 0; i < m_listGraphics.Count; i++)
                {
                    CustomLegendItem customLegendItem = m_listGraphics[i] as CustomLegendItem;
                    // Each wrapper builds its group element before it is added at index 0 of the
                    // container. An exception stops the loop, and wrappers already added stay in
                    // place.
                    customLegendItem.AutoDraw();
                    gc.AddElement(customLegendItem.m_GroupElement, 0);
                }
            }
            catch (Exception ee)
            {
                //图例生成失败
                NLogManage.NLogDebug(ee);
            }
        }

        /// <summary>
        /// 自动绘制图例
        /// </summary>
        public void AutoDraw()
        {
            try
            {
                // Each step catches its own exceptions, so a failure in one does not stop the next
                // from running.
                CopyLegend();
                DeleteOldLegend(m_pageLayout as IGraphicsContainer);
                DrawNewLegend(m_pageLayout as IGraphicsContainer);
            }
            catch (Exception ee)
            {
                NLogManage.NLogDebug(ee);
            }
        }
    }
}
