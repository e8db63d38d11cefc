/*
 * Assembles a complete legend on a page layout and draws it. PageLayoutLegend stores title and
 * frame settings, supplied through SetTitle, SetFrame or the properties, plus a list of layers.
 * Create turns these into a TitleItem, a FrameItem and the standard legend items LegendPump
 * returns for each layer, positions them with ComLayout, and appends them to m_Elements. Draw then
 * walks m_Elements in order, gives every item one shared group element, calls each item's Draw,
 * and adds the group to the layout's graphics container. The settings must therefore be in place
 * before Create, and Create must run before Draw.
 */
using CustomLegendClassByTorrario.Legend;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using System;

namespace ComDll.Legend
{
    #region 抽象类
    /// <summary>
    /// 图例元素组织基类
    /// </summary> 
    public abstract class ComLegend
    {
        /// <summary>
        /// This stays null until a subclass assigns it; PageLayoutLegend creates it in its
        /// constructor.
        /// </summary>
        private System.Collections.ArrayList m_elements;
        /// <summary>
        /// 设置或获取图例内部集合
        /// </summary>
        public System.Collections.ArrayList m_Elements
        {
            get { return m_elements; }
            set { m_elements = value; }
        }
        /// <summary>
        /// 创建图例元素
        /// </summary>
        public abstract void Create();
    }
    #endregion

    #region 基于制图
    /// <summary>
    /// 制图的图例设置类
    /// </summary> 
    public class PageLayoutLegend : ComLegend , IDrawLegend
    {
        private IPageLayout3 m_pageLayout;
        /// <summary>
        /// 获取或设置制图
        /// </summary>
        public IPageLayout3 m_PageLayout
        {
            get { return m_pageLayout; }
            set { m_pageLayout = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageLayout">制图环境</param>
        public PageLayoutLegend(IPageLayout3 pageLayout)
        {
            // The legend uses one column unless the caller changes m_ColCount before Create.
            m_colCount = 1;
            m_pageLayout = pageLayout;
            m_Elements = new System.Collections.ArrayList();
        }

        private int m_colCount;
        /// <summary>
        /// 获取或设置图例列数
        /// </summary>
        public int m_ColCount
        {
            get { return m_colCount; }
            set { m_colCount = value; }
        }

        /// <summary>
        /// Each entry is cast with as ILayer in Create. A null list produces a legend with only the
        /// title and frame.
        /// </summary>
        private System.Collections.ArrayList m_layers;
        /// <summary>
        /// 获取或设置图层集合
        /// </summary>
        public System.Collections.ArrayList m_Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }

        #region 设置图例标题属性
        private string m_titleContent;
        /// <summary>
        /// 获取或设置图例文本内容
        /// </summary>
        public string m_TitleContent
        {
            get { return m_titleContent; }
            set { m_titleContent = value; }
        }
        private IColor m_titleColor;
        /// <summary>
        /// 获取或设置图例文本颜色
        /// </summary>
        public IColor m_TitleColor
        {
            get { return m_titleColor; }
            set { m_titleColor = value; }
        }
        private string m_titleFamily;
        /// <summary>
        /// 获取或设置图例字体
        /// </summary>
        public string m_TitleFamily
        {
            get { return m_titleFamily; }
            set { m_titleFamily = value; }
        }
        private float m_titleSize;
        /// <summary>
        /// 获取或设置图例字号
        /// </summary>
        public float m_TitleSize
        {
            get { return m_titleSize; }
            set { m_titleSize = value; }
        }
        private System.Drawing.FontStyle m_titleStyle;
        /// <summary>
        /// 获取或设置图例字体样式
        /// </summary>
        public System.Drawing.FontStyle m_TitleStyle
        {
            get { return m_titleStyle; }
            set { m_titleStyle = value; }
        }

        #endregion

        /// <summary>
        /// 快捷方法设置图例标题
        /// </summary>
        /// <param name="content">设置标题内容</param>
        /// <param name="color">设置标题颜色</param>
        /// <param name="family">设置标题字库</param>
        /// <param name="size">设置标题大小</param>
        /// <param name="style">设置标题样式</param>
        public void SetTitle(string content, IColor color, string family, float size, System.Drawing.FontStyle style)
        {
            // These values are only stored; nothing is built until Create reads them.
            m_titleContent = content;
            m_titleColor = color;
            m_titleFamily = family;
            m_titleSize = size;
            m_titleStyle = style;
        }

        #region 设置图例边框类
        private IColor m_outlineColor;
        /// <summary>
        /// 获取或设置边框颜色
        /// </summary>
        public IColor m_OutlineColor
        {
            get { return m_outlineColor; }
            set 
            { 
                m_outlineColor = value; 
            }
        }
        private double m_outlineWidth;
        /// <summary>
        /// 获取或设置边框宽度
        /// </summary>
        public double m_OutlineWidth
        {
            get { return m_outlineWidth; }
            set { m_outlineWidth = value; }
        }
        #endregion

        /// <summary>
        /// 快速设置图例边框
        /// </summary>
        /// <param name="color">边框颜色</param>
        /// <param name="width">边框宽度</param>
        public void SetFrame(IColor color, double width)
        {
            m_outlineColor = color;
            m_outlineWidth = width;
        }

        /// <summary>
        /// 创建图例
        /// </summary>
        public override void Create()
        {
            try
            {
                //构建标题对象
                TitleItem pTitle = new TitleItem(m_pageLayout);
                pTitle.m_Text = m_titleContent;
                pTitle.m_TitleColor = m_titleColor;
                pTitle.m_TitleFontFamily = m_titleFamily;
                pTitle.m_TitleFontSize = m_titleSize;
                pTitle.m_TitleFontStyle = m_titleStyle;
                pTitle.Create();
                //构建边框对象
                FrameItem pFrame = new FrameItem(m_pageLayout);
                pFrame.m_OutlineColor = m_outlineColor;
                pFrame.m_OutlineWidth = m_outlineWidth;
                pFrame.Create();

                //构建标准图例对象
                System.Collections.ArrayList pStandardLegend = new System.Collections.ArrayList(); //存储全图层制图图例

                if (m_layers != null) //图层集合中有记录
                {
                    for (int i = 0; i < m_layers.Count; i++) //循环链表，一图层一图例
                    {
                        // Items from each layer are appended in layer order, so the first layer's
                        // entries come first in the layout.
                        System.Collections.ArrayList pLegendItems = LegendPump.GetStandardLegendItems(m_pageLayout, m_layers[i] as ILayer); //获取图层的图例项

                        pStandardLegend = ComBasic.AddTwoArraylist(pStandardLegend, pLegendItems);
                    }

                }
                
                //页面布局至对象边框
                ComLayout pLayout = new ComLayout(pStandardLegend);
                // Layout() fills m_Envelopes, which the next call reads to place the items, so the
                // order of these steps must be kept.
                pLayout.m_ColCount = m_colCount;
                pLayout.Layout();
                pLayout.LayoutStandardLegendItems(pStandardLegend, pLayout.m_Envelopes); //布局制图composite
                pLayout.LayoutTitle(pTitle); //布局标题
                pLayout.LayoutFrame(pFrame); //布局边框

                // Create does not clear m_Elements, so each call appends another frame, set of
                // items and title. The order frame, items, title is the order in which Draw visits
                // them.
                m_Elements.Add(pFrame);


                //向量元素添加标准图例元素
                for (int i = 0; i < pStandardLegend.Count; i++)
                {
                    StandardLegendItem pItem = pStandardLegend[i] as StandardLegendItem;
                    m_Elements.Add(pItem);
                }

                //向量元素添加标题元素
                m_Elements.Add(pTitle);
               
            }
            catch (Exception ex)
            { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 绘制图例
        /// </summary>
        public void Draw()
        {
            // Progress is reported per element; with 5 elements, the third one shows 3/5.
            UI.frmProgressBar frm = new UI.frmProgressBar();
            frm.Show();

            try
            {
                frm.StepIt("正在生成图例，请稍等...");
                int itemNumber = 0;
                int count = m_Elements.Count;

                IGroupElement pGroupElement = new GroupElementClass();
                for (int i = 0; i < m_Elements.Count; i++)
                {
                    itemNumber = itemNumber + 1;
                    frm.SetLength(count);
                    frm.SetPosition(itemNumber);
                    frm.StepIt("正在生成第" + itemNumber + "/" + count + "个图例，请耐心等待...");
                    PageLayoutLegendItem element = (PageLayoutLegendItem)m_Elements[i];
                    // All items share this one group, which is added to the layout only once,
                    // after the loop. Each element must be a PageLayoutLegendItem that also
                    // implements IDrawLegend, or the casts fail.
                    element.m_Group = pGroupElement;
                    (m_Elements[i] as IDrawLegend).Draw();
                }
                IElement ele = pGroupElement as IElement;
                
                IGraphicsContainer pGraContainer = m_pageLayout as IGraphicsContainer;
                IActiveView pActive = m_pageLayout as IActiveView;
                // The group is activated on the screen display before it is added at index 0 of
                // the graphics container. Only the geography phase is then refreshed.
                ele.Activate(pActive.ScreenDisplay);
                pGraContainer.AddElement(ele, 0);
                pActive.PartialRefresh(esriViewDrawPhase.esriViewGeography, null, null);
                frm.Hide();
            }
            catch
            {
                // A failure anywhere in the loop only hides the progress form: nothing is logged
                // and the group is not added to the layout.
                frm.Hide();
            }
        }
    }

    #endregion
}
