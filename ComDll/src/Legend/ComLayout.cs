/*
 * Computes page positions for a legend laid out as a grid. Items are split into columns with an
 * equal row count, each column is as wide as its widest item, and every cell has the fixed patch
 * height. The constructor copies the item list. Layout then replaces that list with one cell
 * envelope per item and fills the column widths and row count that LayoutFrame, LayoutTitle and
 * LayoutGridLine read, so Layout must run first. LayoutTitle stores the title height that the
 * frame height includes, so calling it before LayoutFrame makes the frame fit the title.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.COMSupport;

namespace ComDll.Legend
{
    public class ComLayout
    {
        /// <summary>
        /// 主要定义各种距离
        /// </summary>
        #region 各种距离

        //标准图例项的符号的宽
        private static double m_PatchWidth = 0.84765;

        //标准图例项符号的高
        private static double m_PatchHeight = 0.84765;

        //标准图例项中符号和解释文本之间的空格
        private static double m_SpaceInStandardItem = 0.13715;

        //图例项之间的水平间隔
        private static double m_InnerSpaceX = 0.6513;

        //图例项之间的垂直间隔
        private static double m_InnerSpaceY = 0.1474;

        //本底框水平的边界留白
        private static double m_FrameSpaceX = 0.33385;

        //本底框垂直的边界留白
        private static double m_FrameSpaceY = 0.3617;
      

        //以图面的左上角为原点，图名左边界左上角点的X坐标
        private double m_originX = 1;

        //以图面的左上角为原点，图名左边界左上角点的Y坐标
        private double m_originY = 1;

        //图例本底框
        private IEnvelope m_frame;
        public IEnvelope m_Frame
        {
            get { return m_frame; }
            set { m_frame = value; }
        }

        //图名
        private IEnvelope m_title;
        public IEnvelope m_Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
         
        //标题高度
        private double m_titleHeight;
        /// <summary>
        /// Starts at 0.835 from the constructor; LayoutTitle overwrites it with the measured text
        /// height.
        /// </summary>
        public double m_TitleHeight
        {
            get { return m_titleHeight; }
            set { m_titleHeight = value; }
        }

        //每列图例项宽度数组
        private double[] m_ColsWidth;

        //行数
        private int m_rowCount;
        /// <summary>
        /// Set only by Layout, as the ceiling of item count over column count; it stays 0 until
        /// then.
        /// </summary>
        public int m_RowCount
        {
            get { return m_rowCount; }
        }

        //列数
        private int m_colCount;
        /// <summary>
        /// Must be set before Layout and be at least 1, since Layout divides by it.
        /// </summary>
        public int m_ColCount
        {
            get { return m_colCount; }
            set { m_colCount = value; }
        }

        private ArrayList m_envelopes;
        /// <summary>
        /// Before Layout this holds StandardLegendItem entries; after Layout it holds one IEnvelope
        /// cell per item, so a second Layout call finds no legend items to measure.
        /// </summary>
        public ArrayList m_Envelopes
        {
            get
            {
                return m_envelopes;
            }
            set
            {
                m_envelopes = value;
            }
        }

        private ArrayList m_widths;
        /// <summary>
        /// Filled once by the constructor with each item's envelope width in input order; Layout
        /// does not update it.
        /// </summary>
        public ArrayList m_Widths
        {
            get { return m_widths; }
            set { m_widths = value; }
        }
        #endregion



        /// <summary>
        /// Copies the entries into a new list; each entry must be a StandardLegendItem or the width
        /// lookup throws.
        /// </summary>
        public ComLayout(ArrayList envelopes)
        {
            m_colCount = 1;
            m_titleHeight = 0.835;

            this.m_envelopes = new ArrayList();
            for (int i = 0; i < envelopes.Count; i++)
            {
                this.m_envelopes.Add(envelopes[i]);
            }
            this.m_widths = new ArrayList();
            for (int j = 0; j < m_envelopes.Count; j++)
            {
                this.m_widths.Add((this.m_envelopes[j] as StandardLegendItem).m_Envelope.Width);
            }
        }

        /// <summary>
        /// Left edge of column index: origin plus frame margin, plus each earlier column's width
        /// and one inner gap per earlier column. Index 2 with widths 2 and 3 gives 1 + 0.33385 + 2
        /// + 0.6513 + 3 + 0.6513 = 7.63645.
        /// </summary>
        private double CalcOffsetX(int index, double[] d)
        {
            double offsetX = m_originX + m_FrameSpaceX;

            if (index > 0)
            {
                for (int i = 0; i < index; i++)
                {
                    offsetX += d[i];
                    offsetX += m_InnerSpaceX;
                }
            }
            return offsetX;
        }

        /// <summary>
        /// Lower edge of row index, each row taking one patch height plus one inner gap; row 2
        /// gives 1 + 0.3617 + 2 × (0.84765 + 0.1474) = 3.3518.
        /// </summary>
        private double CalcOffsetY(int index)
        {
            return m_originY + m_FrameSpaceY + index * m_PatchHeight + index * m_InnerSpaceY;
        }

        public void Layout()
        {
            try
            {
                // Ceiling division: 5 items in 2 columns give 3 rows, so the last column may be
                // partly empty.
                m_rowCount = (m_envelopes.Count + m_colCount - 1) / m_colCount;

                double temp = 0;
                m_ColsWidth = new double[m_colCount];
                for (int i = 0; i < m_colCount; i++)
                {
                    // Column i starts at item rowCount × i; if that item is missing, for example
                    // with no items at all, the catch uses 3.83 as the width.
                    try
                    {
                        temp = (m_envelopes[m_rowCount * i] as StandardLegendItem).m_Envelope.Width;
                    }
                    catch
                    {
                        temp = 3.83;
                    }
                    // The widest item in the column wins; slots past the last item are skipped, so
                    // a short last column measures only its real items.
                    for (int j = m_rowCount * i + 1; j < m_rowCount * (i + 1); j++)
                    {
                        if (j < m_envelopes.Count)
                        {
                            if ((m_envelopes[j] as StandardLegendItem).m_Envelope.Width > temp)
                                temp = (m_envelopes[j] as StandardLegendItem).m_Envelope.Width;
                        }
                    }
                    m_ColsWidth[i] = temp;
                }

                int count = m_envelopes.Count;
                // The count is kept because the list is emptied and refilled with cells instead of
                // items.
                m_envelopes.Clear();//不视为累计

                //先逐行计算，然后按列保存,保证按列排序
                ArrayList envelopes1 = new ArrayList();

                for (int i = 0; i < m_colCount; i++)
                {
                    // Builds every cell in column-major order, including unused slots of a short
                    // last column; j % rowCount is the row within the column.
                    for (int j = m_rowCount * i; j < m_rowCount * (i + 1); j++)
                    {
                        IEnvelope envelope = new EnvelopeClass();
                        envelope.XMin = CalcOffsetX(i, m_ColsWidth);
                        envelope.XMax = envelope.XMin + m_ColsWidth[i];
                        envelope.YMin = CalcOffsetY(j % m_rowCount);
                        envelope.YMax = envelope.YMin + m_PatchHeight;
                        envelopes1.Add(envelope);
                    }
                }

                for (int i = 0; i < m_colCount; i++)
                {
                    for (int j = m_rowCount * i; j < m_rowCount * (i + 1); j++)
                    {
                        // Index (2i + 1) × rowCount − 1 − j reverses the rows within column i, so
                        // the first item of each column gets the cell with the largest Y. With 5
                        // items in 2 columns (3 rows), items 0, 1, 2 take cells 2, 1, 0 and items
                        // 3, 4 take cells 5, 4; cell 3 stays unused.
                        if (j < count)
                            m_envelopes.Add(envelopes1[(2 * i + 1) * m_rowCount - 1 - j]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures such as a zero column count are only logged, and fields set before the
                // failure keep their new values.
                NLogManage.NLogDebug(ex);
            }

        }

        /// <summary>
        /// 布局标准图例项
        /// </summary>
        /// <param name="legenditems"></param>
        /// <param name="envelopes"></param>
        public void LayoutStandardLegendItems(ArrayList legenditems,ArrayList envelopes)
        {
            // envelopes needs at least one cell per legend item, in the same order that Layout
            // produces.
            for (int i = 0; i < legenditems.Count; i++)
            {
                StandardLegendItem legenditem = legenditems[i] as StandardLegendItem;

                //布局标准图例项的符号
                IEnvelope eElem = new EnvelopeClass();
                // The symbol sits at the left of the cell with its own width and the full cell
                // height.
                eElem.XMin = (envelopes[i] as IEnvelope).XMin;
                eElem.XMax = (envelopes[i] as IEnvelope).XMin + legenditem.m_Patch.m_Envelope.Width;
                eElem.YMin = (envelopes[i] as IEnvelope).YMin;
                eElem.YMax = (envelopes[i] as IEnvelope).YMax;
                legenditem.m_Patch.Layout(eElem);

                //布局标准图例项的解释文本
                IEnvelope eDesc = new EnvelopeClass();
                // With no patch type the text starts at the cell's left edge; otherwise it starts
                // after the patch and the item spacing. For example, cell XMin 1.33385 and patch
                // width 0.84765 give 1.33385 + 0.84765 + 0.13715 = 2.31865.
                if (legenditem.m_Patch.m_Type == null)
                { eDesc.XMin = (envelopes[i] as IEnvelope).XMin; }
                else
                {
                    eDesc.XMin = (envelopes[i] as IEnvelope).XMin + legenditem.m_Patch.m_Envelope.Width + ComLayout.m_SpaceInStandardItem;
                }
                eDesc.XMax = (envelopes[i] as IEnvelope).XMax;
                eDesc.YMin = (envelopes[i] as IEnvelope).YMin;
                eDesc.YMax = (envelopes[i] as IEnvelope).YMax;
                legenditem.m_Description.Layout(eDesc);
            }

            
        }

        private void LayoutFrame()
        {
            m_frame = new EnvelopeClass();
            m_frame.XMin = m_originX;
            m_frame.YMin = m_originY;

            //计算X方向上的大小（列）
            double width = 2 * ComLayout.m_FrameSpaceX; //对称的两个边界留白
            // Width is two side margins, every column width and one gap between neighbouring
            // columns; widths 2 and 3 give 0.6677 + 5 + 0.6513 = 6.319.
            for (int j = 0; j < m_colCount; j++)
            {
                width += m_ColsWidth[j];
            }
            width += (m_colCount - 1) * ComLayout.m_InnerSpaceX; //框内的间隙

            //计算Y方向上的大小（行）
            double height = 2 * ComLayout.m_FrameSpaceY; //对称的两个边界留白
            // Height is two margins, the title height, and one patch height plus one gap per row;
            // 3 rows with the default title give 0.7234 + 0.835 + 2.98515 = 4.54355.
            height += m_titleHeight;
            height += m_rowCount * ComLayout.m_InnerSpaceY; //框内的间隔
            height += m_rowCount * m_PatchHeight;//框内的标准图例项的符号的高度

            //参数赋值
            m_frame.XMax = m_originX + width;
            m_frame.YMax = m_originY + height;
        }

        /// <summary>
        /// 布局图例本底框
        /// </summary>
        /// <param name="frame"></param>
        public void LayoutFrame(FrameItem frame)
        {
            // The frame item's envelope and its element's geometry both receive the envelope just
            // computed.
            this.LayoutFrame();
            frame.m_Envelope = m_frame;
            frame.m_Element.Geometry = m_frame;
        }

        public void LayoutTitle(TitleItem title)
        {
            //计算图名的宽1
            double fsize = title.m_TitleFontSize;
            double th = SubLegend.CalcTextHeight(fsize);
            double tw = SubLegend.CalcTextWidth(title.m_Text, fsize);
            m_titleHeight = th;

            //计算图名的宽2
            double width = 2 * ComLayout.m_FrameSpaceX; //对称的两个边界留白
            // Same total width as the frame, so the title can be centred on it.
            for (int j = 0; j < m_colCount; j++)
            {
                width += m_ColsWidth[j];
            }
            width += (m_colCount - 1) * ComLayout.m_InnerSpaceX; //框内的间隙
            //计算图名的边界框
            m_title = new EnvelopeClass();
            // Frame centre; the title box spans half the text width on either side.
            double w = m_originX + width / 2;
            m_title.XMin = w - tw / 2;
            // h is the top of the row area plus one inner gap; the title box takes the upper half
            // of the text height above it.
            double h = ComLayout.m_FrameSpaceY + m_originY;
            h += m_rowCount * ComLayout.m_InnerSpaceY; //框内的间隔
            h += m_rowCount * m_PatchHeight;//框内的标准图例项的符号的高度
            m_title.YMin = h + th / 2;
            m_title.XMax = w + tw / 2;
            m_title.YMax = h + th;
            //参数赋值
            title.m_Envelope = m_title;
            // The element is placed by a point at the box's XMin, YMin rather than by the
            // envelope.
            IPoint p = new PointClass();
            p.PutCoords(m_title.XMin, m_title.YMin);
            title.m_Element.Geometry = p;
        }
        /// <summary>
        /// 布局网格线
        /// </summary>
        /// <param name="gridlines"></param>
        /// <param name="envelopes"></param>
        public void LayoutGridLine(ArrayList gridlines, ArrayList envelopes)
        {
            // Needs LayoutFrame for m_frame and Layout's cells in envelopes. gridlines must hold
            // rowCount horizontal items followed by colCount − 1 vertical ones, so 3 rows and 2
            // columns need 4 items. The first rowCount cells belong to column 0, one per row, so
            // each horizontal band fills the gap above a row across the full frame width.
            for (int i = 0; i < m_rowCount; i++)
            {
                IEnvelope env = new EnvelopeClass();
                env.XMin = m_frame.XMin;
                env.XMax = m_frame.XMax;
                env.YMin = (envelopes[i] as IEnvelope).YMax;
                env.YMax = (envelopes[i] as IEnvelope).YMax + ComLayout.m_InnerSpaceY;
                GridLineItem gridline = gridlines[i] as GridLineItem;
                gridline.m_Vertical = false;
                gridline.Layout(env);
            }

            for (int j = 0; j < m_colCount - 1; j++)
            {
                IEnvelope env = new EnvelopeClass();
                // Each vertical band fills the gap right of column j, taking its left edge from
                // that column's first cell, and runs from the frame bottom to the top of cell 0.
                env.XMin = (envelopes[j * m_rowCount] as IEnvelope).XMax;
                env.XMax = (envelopes[j * m_rowCount] as IEnvelope).XMax + ComLayout.m_InnerSpaceX;
                env.YMin = m_frame.YMin;
                env.YMax = (envelopes[0] as IEnvelope).YMax;
                GridLineItem gridline = gridlines[j + m_rowCount] as GridLineItem;
                gridline.m_Vertical = true;
                gridline.Layout(env);
            }
        }
    }
}
