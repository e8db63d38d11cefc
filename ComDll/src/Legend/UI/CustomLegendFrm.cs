/*
 * Runs a two-step wizard that builds a legend on a page layout. The first step shows a layer
 * selection panel and the second a style panel, both docked in the same upper pane with one
 * visible at a time. The m_Step setter switches panels and, on entering the second step, counts
 * the legend items of the selected layers so the style panel can work out its rows. All buttons
 * share one click handler that dispatches on their caption; finishing passes the selection and
 * style values to a PageLayoutLegend, which creates and draws the legend.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.COMSupport;


namespace ComDll.Legend.UI
{
    public partial class CustomLegendFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Both panels are created in Load, so properties that read them before then fall back to
        /// their defaults.
        /// </summary>
        LegendStyleUI m_LegendStyleUI;
        LegendSelectUI m_LegendSelectUI;
        int m_step;
        /// <summary>
        /// Only 0 and 1 change the UI; other values are stored without effect. Both panels must
        /// exist before the first assignment.
        /// </summary>
        public int m_Step
        {
            get { return m_step; }
            set
            {
                try
                {
                    m_step = value;
                    switch (m_step)
                    {
                        case 0://选择图层
                            this.btnBack.Enabled = false;
                            this.btnNext.Text = "下一步>";
                            m_LegendSelectUI.Visible = true;
                            m_LegendStyleUI.Visible = false;
                            break;
                        case 1://设置样式        
                            this.btnBack.Enabled = true;
                            // Relabelling Next makes its next click finish instead of
                            // incrementing, so the buttons never take the step to 2.
                            this.btnNext.Text = "完成";
                            // Recounted on every entry to this step, so a changed selection is
                            // reflected before CalcRowCount runs.
                            this.m_LegendItemCount = this.GetLegendItemCount();
                            m_LegendStyleUI.CalcRowCount();                           
                            m_LegendSelectUI.Visible = false;
                            m_LegendStyleUI.Visible = true;
                            break;
                    }
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); }
            }
        }

        private AxPageLayoutControl m_PageLayoutControl;
        private IGraphicsContainer m_GraphicsContainer;
        public IGeometry pGeometry = null;
        public CustomLegendFrm(AxPageLayoutControl pageLayoutControl)
        {
            InitializeComponent();
            m_PageLayoutControl = pageLayoutControl;
        }

        private void CustomLegendFrm_Load(object sender, EventArgs e)
        {
            try
            {
                IActiveView pActiveView = this.m_PageLayoutControl.ActiveView;
                IMap pMap = pActiveView.FocusMap;
                IMapFrame pMapFrame = m_PageLayoutControl.GraphicsContainer.FindFrame(pMap) as IMapFrame;
                // Stores the focus map frame's bounds in the shared ParamClass.pGeometry for use
                // outside this form.
                CustomLegendClassByTorrario.Legend.ParamClass.pGeometry = pMapFrame.MapBounds.Envelope;
                LoadSelectUI();
                LoadStyleUI();
                // Assigned after both panels are loaded because the setter touches both.
                m_Step = 0;
            }
            catch (Exception ex) { NLogManage.NLogDebug(ex); }
        }


        private void LoadSelectUI()
        {
            m_LegendSelectUI = new LegendSelectUI(m_PageLayoutControl);
            m_LegendSelectUI.Dock = DockStyle.Fill;
            // Both panels fill the same pane; the visibility set by m_Step decides which one
            // shows.
            this.MainSplitContainer.Panel1.Controls.Add(m_LegendSelectUI);
        }

        /// <summary>
        /// 加载样式面板
        /// </summary>
        private void LoadStyleUI()
        {
            m_LegendStyleUI = new LegendStyleUI();
            m_LegendStyleUI.Dock = DockStyle.Fill;
            this.MainSplitContainer.Panel1.Controls.Add(m_LegendStyleUI);
        }

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_click(object sender, EventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                // Dispatch matches the exact captions, including the one the m_Step setter gives
                // btnNext, so captions and these cases must change together.
                switch (btn.Text)
                {
                    case "<上一步":
                        m_Step -= 1;
                        break;
                    case "下一步>":
                        m_Step += 1;
                        break;
                    case "完成"://生成图例
                        // AddLegend catches its own errors, so the form closes whether or not the
                        // legend was added.
                        AddLegend();
                        this.Close();
                        break;
                    case "取消":
                        this.Close();
                        break;
                }
            }
            catch (Exception ex) { NLogManage.NLogDebug(ex); }
        }

        /// <summary>
        /// 图例标题颜色
        /// </summary>
        public IColor m_LegendTitleColor
        {
            // As with the other forwarding properties here, a failure such as a missing style
            // panel is logged and a fixed fallback is returned: null colours, an empty font
            // family, size 10, regular style, width 1, no grid lines, zero items, one row or
            // column.
            get
            {
                try
                {
                    return m_LegendStyleUI.m_TitleColor;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return null; }
            }
        }

        /// <summary>
        /// 图例标题字体
        /// </summary>
        public string m_LegendTitleFontFamily
        {
            get 
            {
                try
                {
                    return m_LegendStyleUI.m_TitleFontFamily;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return ""; }
            }
        }

        /// <summary>
        /// 图例标题字体大小
        /// </summary>
        public float m_LegendTitleFontSize
        {
            get 
            {
                try
                {
                    return m_LegendStyleUI.m_TitleFontSize;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 10; }
            }
        }

        /// <summary>
        /// 图例标题字体样式
        /// </summary>
        public FontStyle m_LegendTitleFontStyle
        {
            get 
            {
                try
                {
                    return m_LegendStyleUI.m_TitleFontStyle;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return FontStyle.Regular; }
            }
        }

        /// <summary>
        /// 图例外框颜色
        /// </summary>
        public IColor m_LegendBorderColor
        {
            get 
            {
                try
                {
                    return m_LegendStyleUI.m_BorderColor;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return null; }
            }
        }

        /// <summary>
        /// 图例外框宽度
        /// </summary>
        public double m_LegendBorderWidth
        {
            get 
            {
                try
                {
                    return m_LegendStyleUI.m_BorderWidth;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 1; }
            }
        }
        public IColor m_LegendGridLineColor
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_GridLineColor;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return null; }
            }
        }

        public double m_LegendGridLineWidth
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_GridLineWidth;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 1; }
            }
        }

        public bool m_LegendGridLineVisible
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_VisibleGridLine;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return false; }
            }
        }

        /// <summary>
        /// 图例内容
        /// </summary>
        public ArrayList m_LegendItems
        {
            get 
            {
                try
                {
                    // Selected layers from the first panel; on failure this returns null, which
                    // GetLegendItemCount treats as no selection.
                    return m_LegendSelectUI.m_LegendItems;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return null; }
            }
        }

        /// <summary>
        /// 图例项数量
        /// </summary>
        public int m_LegendItemCount
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_LegendItemCount;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 0; }
            }
            // Writes through to the style panel, which holds the count.
            set 
            {
                try
                {
                    m_LegendStyleUI.m_LegendItemCount = value;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); }
            }
            
        }

        /// <summary>
        /// 图例项列数
        /// </summary>
        public int m_LegendItemColumnCount
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_LegendItemColumnCount;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 1; }
            }
        }

        /// <summary>
        /// 图例项行数
        /// </summary>
        public int m_LegendItemRowCount
        {
            get
            {
                try
                {
                    return m_LegendStyleUI.m_LegendItemRowCount;
                }
                catch (Exception ex) { NLogManage.NLogDebug(ex); return 1; }
            }
        }

        /// <summary>
        /// Builds a centred title text symbol and a legend format with fixed gaps and patch sizes;
        /// both stay local to this method.
        /// </summary>
        private void SetTitleStyle()
        {
            try
            {
                ITextSymbol pTextSymbol = new TextSymbolClass();
                pTextSymbol.Color = m_LegendTitleColor;
                pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
                pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
                System.Drawing.Font pFont = new System.Drawing.Font(m_LegendTitleFontFamily, m_LegendTitleFontSize, m_LegendTitleFontStyle);
                // Converts the .NET font to the OLE font interface that ArcObjects text symbols
                // take.
                pTextSymbol.Font = OLE.GetIFontDispFromFont(pFont) as stdole.IFontDisp;
                ILegendFormat pLegendFormat = new LegendFormatClass();
                pLegendFormat.TitlePosition = esriRectanglePosition.esriLeft;
                pLegendFormat.TitleSymbol = pTextSymbol;
                pLegendFormat.DefaultPatchHeight = 5;
                pLegendFormat.DefaultPatchWidth = 12;
                pLegendFormat.TitleGap = 5;
                pLegendFormat.HorizontalItemGap = 5;
                pLegendFormat.HorizontalPatchGap = 4;
            }
            catch (Exception ex) { NLogManage.NLogDebug(ex); }
        }

        private void AddLegend()
        {
            try
            {
                // Reads the style panel directly rather than through the guarded properties;
                // column count, layers, title and frame are set before Create, and Draw runs last.
                PageLayoutLegend pageLayoutLegend = new PageLayoutLegend(m_PageLayoutControl.PageLayout as IPageLayout3);
                pageLayoutLegend.m_ColCount = m_LegendStyleUI.m_LegendItemColumnCount;
                pageLayoutLegend.m_Layers = this.m_LegendSelectUI.m_LegendItems;
                pageLayoutLegend.SetTitle(m_LegendStyleUI.m_TitleContent, m_LegendStyleUI.m_TitleColor, m_LegendStyleUI.m_TitleFontFamily, m_LegendStyleUI.m_TitleFontSize, m_LegendStyleUI.m_TitleFontStyle);
                pageLayoutLegend.SetFrame(m_LegendStyleUI.m_BorderColor, m_LegendStyleUI.m_BorderWidth);
                pageLayoutLegend.Create();
                pageLayoutLegend.Draw();
            }
            catch (Exception ex) { Console.WriteLine(ex.Message); }
        }

        /// <summary>
        /// Merges the standard legend items of every selected layer into one list and returns its
        /// count; no selection or any failure gives 0.
        /// </summary>
        private int GetLegendItemCount()
        {
            try
            {
                ArrayList layers = new ArrayList();
                if (this.m_LegendItems != null)
                {
                    for (int i = 0; i < m_LegendItems.Count; i++)
                    {
                        // Each selected entry is used as an ILayer.
                        ArrayList legenditems = LegendPump.GetStandardLegendItems(this.m_PageLayoutControl.PageLayout as IPageLayout3, this.m_LegendItems[i] as ILayer);
                        layers = ComBasic.AddTwoArraylist(layers, legenditems);
                    }
                }
                return layers.Count;
            }
            catch (Exception ex)
            {
                NLogManage.NLogDebug(ex);
                return 0;
            }
        }
    }
}
