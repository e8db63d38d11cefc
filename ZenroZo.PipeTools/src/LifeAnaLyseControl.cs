/*
 * Finds pipes near or past the end of their service life and shows them by warning level. Init
 * lists the polyline pipe layers, all checked. Analyse makes sure the three static setting lists
 * exist, sorts the levels by their months and looks up each material's life in years. It then
 * reads the current features of every checked layer. A pipe is kept when its material has a life,
 * its build date parses and its remaining months fall within some level. Each kept pipe gets a
 * result row, an entry in m_Features at the same index and a coloured line element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ComStructEnumLib;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管线寿命分析：每条管线按材质的使用年限（pipe_field）和建设日期算出剩余寿命（月），落入所选预警等级
    /// （PIPE_alarm，剩余寿命不超过该等级的月数中最小的一级）的管线按等级着色画在地图上并列在表中。
    /// 参与分析的材质和预警等级由寿命分析配置（Formset）选定：mm_feild 材质，mm_array 等级，mm_arraynianxian
    /// 等级的剩余寿命（"24月"）；未配置时取上次保存的配置（SETLIFEANALYSIS）。
    /// </summary>
    public class LifeAnaLyseControl : UserControl
    {
        /// <summary>
        /// mm_array and mm_arraynianxian are parallel: entry i of one is a level name and entry i
        /// of the other is its month text. As static fields they are shared by every instance and
        /// live for the whole process.
        /// </summary>
        public static ArrayList mm_array;
        public static ArrayList mm_arraynianxian;
        /// <summary>
        /// Material names. Each is looked up in pipe_field, and a material with no row or a
        /// non-integer YEAR takes no part.
        /// </summary>
        public static ArrayList mm_feild;

        /// <summary>地图上寿命分析图形的名字前缀（清除时按它删除）</summary>
        public const string ElementName = "LifeAnalyse";

        // 等级颜色：由紧到松（红、橙、黄、紫、蓝）
        private static readonly int[][] LevelColors = new int[][]
        {
            new int[] { 255, 0, 0 }, new int[] { 255, 128, 0 }, new int[] { 230, 200, 0 },
            new int[] { 160, 0, 200 }, new int[] { 0, 90, 255 }
        };

        /// <summary>
        /// Set by Init; Analyse and Clear need it set before they are clicked.
        /// </summary>
        private IMapControlDefault m_MapControl;
        private CheckedListBoxControl checkedListBox_Layer;
        private SimpleButton simpleButton_Set;
        private SimpleButton simpleButton_Analyse;
        private SimpleButton simpleButton_Clear;
        private DataGridView dataGridView_Result;
        private LabelControl labelControl_Layer;

        public LifeAnaLyseControl()
        {
            labelControl_Layer = new LabelControl();
            labelControl_Layer.Text = "分析图层";
            labelControl_Layer.Location = new System.Drawing.Point(6, 6);
            checkedListBox_Layer = new CheckedListBoxControl();
            checkedListBox_Layer.Location = new System.Drawing.Point(6, 24);
            checkedListBox_Layer.Size = new System.Drawing.Size(180, 90);
            simpleButton_Set = NewButton("寿命配置(&S)", 194, 24, simpleButton_Set_Click);
            simpleButton_Analyse = NewButton("寿命分析(&A)", 194, 56, simpleButton_Analyse_Click);
            simpleButton_Clear = NewButton("清除结果(&C)", 194, 88, simpleButton_Clear_Click);
            dataGridView_Result = new DataGridView();
            dataGridView_Result.Location = new System.Drawing.Point(6, 122);
            dataGridView_Result.Size = new System.Drawing.Size(470, 230);
            dataGridView_Result.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView_Result.ReadOnly = true;
            dataGridView_Result.AllowUserToAddRows = false;
            dataGridView_Result.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView_Result.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_Result_CellDoubleClick);
            this.Controls.AddRange(new Control[] { labelControl_Layer, checkedListBox_Layer, simpleButton_Set, simpleButton_Analyse, simpleButton_Clear, dataGridView_Result });
            this.Size = new System.Drawing.Size(482, 358);
        }

        private SimpleButton NewButton(string text, int x, int y, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Location = new System.Drawing.Point(x, y);
            button.Size = new System.Drawing.Size(100, 26);
            button.Click += click;
            return button;
        }

        /// <summary>宿主窗口给出地图，列出可见的管线线图层</summary>
        public void Init(IMapControlDefault mapControl)
        {
            m_MapControl = mapControl;
            // Clearing first means a second Init replaces the list rather than adding to it. Each
            // item keeps the upper-cased browse name without the SDE prefix, which Analyse matches
            // against the layers.
            checkedListBox_Layer.Items.Clear();
            if (m_MapControl == null)
                return;
            foreach (IFeatureLayer layer in PipeLayers())
            {
                comboItem item = new comboItem();
                item.msgStr = layer.Name;
                item.tagStr = ((IDataset)layer).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                checkedListBox_Layer.Items.Add(item, true);
            }
        }

        /// <summary>
        /// Walks the map's layers of the kind named by the UID, descending into groups. It keeps
        /// polyline layers whose prefix-stripped upper-case name the conversion table calls a pipe
        /// line. Init and Analyse both call it, so the checked names and the analysed layers come
        /// from the same list.
        /// </summary>
        private List<IFeatureLayer> PipeLayers()
        {
            List<IFeatureLayer> layers = new List<IFeatureLayer>();
            ESRI.ArcGIS.esriSystem.UID uid = new ESRI.ArcGIS.esriSystem.UIDClass();
            uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEnumLayer = m_MapControl.Map.get_Layers(uid, true);
            pEnumLayer.Reset();
            for (IFeatureLayer layer = pEnumLayer.Next() as IFeatureLayer; layer != null; layer = pEnumLayer.Next() as IFeatureLayer)
            {
                if (layer.FeatureClass == null || layer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                    continue;
                if (Chi2EngConversion.GetInstance.isPipeLine(((IDataset)layer).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "")))
                    layers.Add(layer);
            }
            return layers;
        }

        private void simpleButton_Set_Click(object sender, EventArgs e)
        {
            Formset frm = new Formset();
            frm.ShowDialog(this);
        }

        /// <summary>未经配置窗口选定时，取 SETLIFEANALYSIS 中上次保存的材质和预警等级</summary>
        private static void LoadLastSetting()
        {
            // Once all three lists exist, even if empty, the table is not read again.
            if (mm_feild != null && mm_array != null && mm_arraynianxian != null)
                return;
            mm_feild = new ArrayList();
            mm_array = new ArrayList();
            mm_arraynianxian = new ArrayList();
            DataTable tab = DbUtil.GetInstance.GetDBTable("select * from SETLIFEANALYSIS");
            if (tab == null || tab.Rows.Count == 0)
                return;
            // Only the last row returned is used. Columns 1, 3 and 4 hold '$'-separated materials,
            // level names and month texts, and empty pieces are dropped.
            DataRow dr = tab.Rows[tab.Rows.Count - 1];
            foreach (string s in dr[1].ToString().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
                mm_feild.Add(s);
            foreach (string s in dr[3].ToString().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
                mm_array.Add(s);
            foreach (string s in dr[4].ToString().Split(new char[] { '$' }, StringSplitOptions.RemoveEmptyEntries))
                mm_arraynianxian.Add(s);
        }

        /// <summary>"24月" → 24</summary>
        private static int Months(string text)
        {
            int months;
            // Text that is not a whole number once 月 is removed counts as 0, e.g. '24月' gives 24
            // and '两年' gives 0.
            return int.TryParse(text.Replace("月", "").Trim(), out months) ? months : 0;
        }

        /// <summary>
        /// 剩余寿命落入的等级序号（按月数从小到大排好的等级中第一个不小于剩余月数的），都不落入时 -1
        /// </summary>
        public static int LevelOf(int remainMonths, List<int> levelMonths)
        {
            // levelMonths must be ascending. With levels [6, 12, 24], 10 remaining months gives
            // index 1, -3 (already past its life) gives 0 and 30 gives -1.
            for (int i = 0; i < levelMonths.Count; i++)
                if (remainMonths <= levelMonths[i])
                    return i;
            return -1;
        }

        /// <summary>从建设日期到 now 经过的整月数；日期读不出时 -1</summary>
        public static int MonthsSince(object date, DateTime now)
        {
            DateTime built;
            if (date == null || date is DBNull)
                return -1;
            // DateTime values are used directly. Anything else is parsed first in the current
            // culture and then by the compact digit forms, so eight-, six- or four-digit
            // year-first text is read; a bare year counts from its first day.
            if (date is DateTime)
                built = (DateTime)date;
            else
            {
                string s = date.ToString().Trim();
                if (!DateTime.TryParse(s, out built) &&
                    !DateTime.TryParseExact(s, new string[] { "yyyyMMdd", "yyyyMM", "yyyy" }, null, System.Globalization.DateTimeStyles.None, out built))
                    return -1;
            }
            // Built on day 20 of month 6, and now is day 10 of month 3 six years later: 6*12 + 3 -
            // 6 = 69, and 10 < 20 drops it to 68 whole months. A build date after now gives a
            // negative count, which the caller skips.
            int months = (now.Year - built.Year) * 12 + now.Month - built.Month;
            if (now.Day < built.Day)
                months--;
            return months;
        }

        private void simpleButton_Analyse_Click(object sender, EventArgs e)
        {
            LoadLastSetting();
            // mm_arraynianxian is indexed below by mm_array's positions, so the two lists must
            // have the same length.
            if (mm_feild.Count == 0 || mm_array.Count == 0)
            {
                XtraMessageBox.Show("请先在寿命配置中选择材质和预警等级！", "提示");
                return;
            }
            // 预警等级按剩余寿命月数从小到大
            List<int> order = new List<int>();
            for (int i = 0; i < mm_array.Count; i++)
                order.Add(i);
            // Sorting indexes instead of values keeps each level's name paired with its months.
            // For example, month texts [24月, 6月, 12月] give order [1, 2, 0].
            order.Sort(delegate(int a, int b) { return Months(mm_arraynianxian[a].ToString()).CompareTo(Months(mm_arraynianxian[b].ToString())); });
            List<int> levelMonths = new List<int>();
            List<string> levelNames = new List<string>();
            foreach (int i in order)
            {
                levelMonths.Add(Months(mm_arraynianxian[i].ToString()));
                levelNames.Add(mm_array[i].ToString());
            }
            // 材质 → 使用年限（年）
            Dictionary<string, int> years = new Dictionary<string, int>();
            foreach (object m in mm_feild)
            {
                // The first matching row's YEAR is used. Materials with no row or a non-integer
                // YEAR stay out of the map, so their pipes are skipped below.
                DataTable tab = DbUtil.GetInstance.GetDBTable("select * from pipe_field where TYPE='" + m.ToString().Replace("'", "''") + "'");
                int y;
                if (tab != null && tab.Rows.Count > 0 && int.TryParse(tab.Rows[0]["YEAR"].ToString(), out y))
                    years[m.ToString()] = y;
            }

            // Earlier result graphics are removed before new ones are drawn, so repeated runs do
            // not pile up elements.
            Global.CleanElement(ElementName);
            DataTable result = new DataTable();
            foreach (string c in new string[] { "图层", "编号", "起点点号", "终点点号", "材质", "建设日期", "使用年限(年)", "剩余寿命(月)", "预警等级" })
                result.Columns.Add(c);
            DateTime now = DateTime.Now;
            IGraphicsContainer pGraphicsContainer = m_MapControl.ActiveView as IGraphicsContainer;
            List<string> checkedLayers = new List<string>();
            foreach (object item in checkedListBox_Layer.CheckedItems)
                checkedLayers.Add(((comboItem)item).tagStr);
            // m_Features is filled in step with result rows, so grid row i and m_Features[i] are
            // the same pipe; the double-click handler relies on this.
            m_Features.Clear();
            foreach (IFeatureLayer layer in PipeLayers())
            {
                string layerName = ((IDataset)layer).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                if (!checkedLayers.Contains(layerName))
                    continue;
                IFeatureClass fc = layer.FeatureClass;
                int iMaterial = fc.Fields.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("材质", layerName));
                int iDate = fc.Fields.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("建设日期", layerName));
                int iStart = fc.Fields.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", layerName));
                int iEnd = fc.Fields.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", layerName));
                // Layers without a material or build-date field are skipped whole. Missing start
                // or end point fields only leave those cells empty.
                if (iMaterial == -1 || iDate == -1)
                    continue;
                IQueryFilter filter = new QueryFilterClass();
                filter.WhereClause = Global.CurVersionWhereClause;
                IFeatureCursor cursor = fc.Search(filter, false);
                for (IFeature f = cursor.NextFeature(); f != null; f = cursor.NextFeature())
                {
                    string material = f.get_Value(iMaterial).ToString();
                    int life;
                    if (!years.TryGetValue(material, out life))
                        continue;
                    int used = MonthsSince(f.get_Value(iDate), now);
                    if (used < 0)
                        continue;
                    // A 30-year material with 340 months used leaves 360 - 340 = 20 months. A
                    // negative result means the life is already exceeded, and it lands in the
                    // first level when the levels are non-negative.
                    int remain = life * 12 - used;
                    int level = LevelOf(remain, levelMonths);
                    if (level == -1)
                        continue;
                    result.Rows.Add(layer.Name, f.OID.ToString(), iStart == -1 ? "" : f.get_Value(iStart).ToString(),
                        iEnd == -1 ? "" : f.get_Value(iEnd).ToString(), material, f.get_Value(iDate).ToString(),
                        life.ToString(), remain.ToString(), levelNames[level]);
                    m_Features.Add(f);
                    // Levels past the fifth all reuse the last colour.
                    int[] c = LevelColors[Math.Min(level, LevelColors.Length - 1)];
                    IRgbColor color = new RgbColorClass();
                    color.Red = c[0];
                    color.Green = c[1];
                    color.Blue = c[2];
                    // ShapeCopy gives the element its own geometry rather than the feature's; the
                    // line is solid and 4 wide.
                    IElement element = Global.AddLineElement(f.ShapeCopy as IPolyline, ElementName + "_" + levelNames[level], esriSimpleLineStyle.esriSLSSolid, 4, color);
                    pGraphicsContainer.AddElement(element, 0);
                }
                // The cursor is released per layer, so its COM resources are freed now instead of
                // waiting for garbage collection.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(cursor);
            }
            dataGridView_Result.DataSource = result;
            // Only the graphics phase is redrawn, which is enough to show the new elements.
            m_MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
            Global.OutputMessage(this, "寿命分析：" + result.Rows.Count + "条管线达到预警等级");
        }

        private readonly List<IFeature> m_Features = new List<IFeature>();

        private void dataGridView_Result_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The bounds check stops header clicks and rows without a stored feature from indexing
            // past the list.
            if (e.RowIndex < 0 || e.RowIndex >= m_Features.Count)
                return;
            IGeometry shape = m_Features[e.RowIndex].ShapeCopy;
            IEnvelope env = shape.Envelope;
            // With asRatio true the envelope is scaled three times in width and height around its
            // centre, so the pipe shows with its surroundings.
            env.Expand(3, 3, true);
            m_MapControl.Extent = env;
            m_MapControl.FlashShape(shape, 2, 200, System.Reflection.Missing.Value);
        }

        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            // Map graphics, grid and feature list are cleared together, so rows and features stay
            // paired.
            Global.CleanElement(ElementName);
            dataGridView_Result.DataSource = null;
            m_Features.Clear();
            m_MapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }
    }
}
