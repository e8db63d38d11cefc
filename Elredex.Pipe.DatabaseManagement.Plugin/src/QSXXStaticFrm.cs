/*
 * Gathers the choices for an ownership statistic and passes them on. Load scans every feature of
 * each map layer that has a 权属单位 field, fills the checklist with the distinct non-blank values in
 * sorted order, and sets the dates to one year back through today. 统计 sends the checked units, the
 * two dates widened to whole days and the map control to SQLStatics.QSXXStatistics.
 * MapControlDefault must be set before the form is shown, since Load reads the map through it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.AlveZa;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 权属信息统计: the ownership units (权属单位) found in the map's pipe layers to choose from and
    /// a range of construction dates (建设日期); 统计 hands them to SQLStatics.QSXXStatistics, which
    /// counts the pipes and points per unit and kind and shows the result.
    /// </summary>
    public partial class QSXXStaticFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private CheckedListBoxControl checkedListQSDW;
        private DateEdit dateEditStart;
        private DateEdit dateEditEnd;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;

        public QSXXStaticFrm()
        {
            InitializeComponent();
        }

        public IMapControlDefault MapControlDefault
        {
            get { return m_pMapControl; }
            set { m_pMapControl = value; }
        }

        private void InitializeComponent()
        {
            LabelControl label1 = new LabelControl();
            label1.Text = "权属单位";
            label1.SetBounds(8, 8, 100, 20);
            this.checkedListQSDW = new CheckedListBoxControl();
            this.checkedListQSDW.CheckOnClick = true;
            this.checkedListQSDW.SetBounds(8, 30, 300, 200);
            LabelControl label2 = new LabelControl();
            label2.Text = "建设日期 从";
            label2.SetBounds(8, 242, 80, 20);
            this.dateEditStart = new DateEdit();
            this.dateEditStart.SetBounds(90, 238, 218, 22);
            LabelControl label3 = new LabelControl();
            label3.Text = "到";
            label3.SetBounds(8, 272, 80, 20);
            this.dateEditEnd = new DateEdit();
            this.dateEditEnd.SetBounds(90, 268, 218, 22);
            this.simpleButton1 = new SimpleButton();
            this.simpleButton1.Text = "统计";
            this.simpleButton1.SetBounds(142, 302, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2 = new SimpleButton();
            this.simpleButton2.Text = "关闭";
            this.simpleButton2.SetBounds(228, 302, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.ClientSize = new System.Drawing.Size(316, 336);
            this.Controls.AddRange(new Control[] { label1, this.checkedListQSDW, label2, this.dateEditStart, label3, this.dateEditEnd, this.simpleButton1, this.simpleButton2 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "QSXXStaticFrm";
            this.Text = "权属信息统计";
            this.Load += new EventHandler(this.QSXXStaticFrm_Load);
        }

        /// <summary>The distinct 权属单位 values of the map's layers that have that field.</summary>
        private void QSXXStaticFrm_Load(object sender, EventArgs e)
        {
            checkedListQSDW.Items.Clear();
            ArrayList units = new ArrayList();
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                // Only top-level layers are read; any that are not feature layers, or that have no
                // feature class, are skipped.
                IFeatureLayer pLayer = m_pMapControl.Map.get_Layer(i) as IFeatureLayer;
                if (pLayer == null || pLayer.FeatureClass == null)
                    continue;
                int index = pLayer.FeatureClass.Fields.FindField("权属单位");
                if (index < 0)
                    continue;
                // A full scan with a null filter; the cursor is released after each layer, before
                // the next one is opened.
                IFeatureCursor pCursor = pLayer.FeatureClass.Search(null, false);
                for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
                {
                    // Convert.ToString turns a DBNull value into an empty string, so null and
                    // all-space units are dropped by the test below.
                    string unit = Convert.ToString(pFeature.get_Value(index)).Trim();
                    // Contains compares exactly, so units that differ only in case or in inner
                    // spacing stay separate entries.
                    if (unit != "" && !units.Contains(unit))
                        units.Add(unit);
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
            }
            units.Sort();
            foreach (string unit in units)
                checkedListQSDW.Items.Add(unit, false);
            dateEditStart.DateTime = DateTime.Today.AddYears(-1);
            dateEditEnd.DateTime = DateTime.Today;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ArrayList QSDW = new ArrayList();
            // With no unit checked, an empty list is passed on as it is.
            foreach (object item in checkedListQSDW.CheckedItems)
                QSDW.Add(item.ToString());
            string StartTime = dateEditStart.DateTime.Date.ToString("yyyy-MM-dd HH:mm:ss");
            // The start is the chosen start day at 00:00:00 and the end is the last second of the
            // chosen end day, e.g. day D becomes D 23:59:59, so both end days are included.
            string EndTime = dateEditEnd.DateTime.Date.AddDays(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
            new SQLStatics().QSXXStatistics(m_pMapControl, "权属信息统计", QSDW, StartTime, EndTime);
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
