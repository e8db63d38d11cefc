/*
 * Fills the list with the pipe point layers found on the map, then for each checked layer works
 * out the matching line layer, counts how many line ends in the current version carry each point
 * number, and writes the connection name that count gives into each point's 特征. Writing happens
 * feature by feature during the scan, and the per-layer change counts are summed for the message
 * shown once all checked layers are done.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using AlsaRel;

namespace PelvaLix
{
    /// <summary>
    /// 特征点赋值 (opened by SetFeatureFieldCommand): for the pipe point
    /// layers chosen on the map, the 特征 of each point is set from the number of lines of its pipe layer that start or
    /// end at its 物探点号 (直通 2, 三通 3, 四通 4, 多通 5 or more, the connection names the checks of part 025 use).
    /// Only points whose 特征 is empty or one of these names are refreshed: other features (弯头, 预留口, ...) are kept.
    /// </summary>
    public class frmSetFeature : XtraForm
    {
        /// <summary>
        /// Indexed by Math.Min(n, 5) - 2, so the order must stay: 2 lines give 直通, 3 give 三通, 4
        /// give 四通, and 5, 6 or more all give 多通.
        /// </summary>
        private static readonly string[] ConnectionNames = { "直通", "三通", "四通", "多通" };
        private readonly IMapControlDefault m_pMapControl;
        private CheckedListBox checkedListBox_Layer;
        private SimpleButton simpleButton_OK;
        private SimpleButton simpleButton_Quit;

        public frmSetFeature(IMapControlDefault MapControl)
        {
            m_pMapControl = MapControl;
            Text = "特征点赋值";
            Width = 300;
            Height = 320;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            checkedListBox_Layer = new CheckedListBox { Name = "checkedListBox_Layer", Left = 8, Top = 8, Width = 270, Height = 230, CheckOnClick = true };
            simpleButton_OK = new SimpleButton { Name = "simpleButton_OK", Text = "赋值", Left = 120, Top = 248, Width = 75 };
            simpleButton_Quit = new SimpleButton { Name = "simpleButton_Quit", Text = "退出", Left = 203, Top = 248, Width = 75 };
            simpleButton_OK.Click += new EventHandler(simpleButton_OK_Click);
            simpleButton_Quit.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { checkedListBox_Layer, simpleButton_OK, simpleButton_Quit });
            // Called last because it adds items to checkedListBox_Layer, which must already exist.
            InitLayers();
        }

        /// <summary>The pipe point layers on the map (type P of the pipe layers).</summary>
        private void InitLayers()
        {
            List<string> pipeLayers = Chi2EngConversion.GetInstance.GetPipeCheckLayerName();
            // A layer is listed only if it is a pipe check layer and GetSDELayer finds it; each is
            // added checked, showing the Chinese name and keeping the full name in tagStr for
            // SetLayerFeature.
            foreach (DataRow dr in Chi2EngConversion.GetInstance.LayerNameTab.Select("type='P'"))
            {
                string name = dr["LAYERFULLNAME"].ToString();
                if (pipeLayers.Contains(name) && Global.GetSDELayer(name) != null)
                    checkedListBox_Layer.Items.Add(new comboItem { msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(name), tagStr = name }, true);
            }
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            int changed = 0;
            // Each layer stores its edits as it goes, so a failure in a later layer leaves earlier
            // layers already changed.
            foreach (comboItem ci in checkedListBox_Layer.CheckedItems)
                changed += SetLayerFeature(ci.tagStr);
            Manger.AddLogInfo("进行特征点赋值操作");
            m_pMapControl.ActiveView.Refresh();
            XtraMessageBox.Show("共刷新" + changed + "个特征点", "提示");
        }

        /// <summary>Sets the 特征 of the points of one layer; returns how many changed.</summary>
        private int SetLayerFeature(string pointLayer)
        {
            // The line layer name comes from swapping the point tag for the line tag; if that
            // layer is not found, the layer counts as 0 changes.
            string lineLayer = pointLayer.Replace(ComClass.PointLayerLag, ComClass.LineLayerLag);
            IFeatureLayer pLineLayer = Global.GetSDELayer(lineLayer);
            if (pLineLayer == null)
                return 0;
            string startField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", lineLayer);
            string endField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", lineLayer);
            // One filter serves both searches, so lines and points are both limited to the current
            // version.
            IQueryFilter pFilter = new QueryFilterClass { WhereClause = Global.CurVersionWhereClause };

            // The lines at each point number.
            Dictionary<string, int> lineCount = new Dictionary<string, int>();
            IFeatureCursor pCursor = pLineLayer.FeatureClass.Search(pFilter, false);
            int iStart = pLineLayer.FeatureClass.FindField(startField), iEnd = pLineLayer.FeatureClass.FindField(endField);
            for (IFeature pLine = pCursor.NextFeature(); pLine != null; pLine = pCursor.NextFeature())
            {
                // Each line counts once at its start number and once at its end number; a line
                // whose two numbers are equal adds 2 to that number.
                foreach (int i in new[] { iStart, iEnd })
                {
                    string no = pLine.get_Value(i).ToString();
                    int n;
                    // TryGetValue leaves n at 0 for an unseen number, so the first sighting stores
                    // 1.
                    lineCount.TryGetValue(no, out n);
                    lineCount[no] = n + 1;
                }
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);

            IFeatureClass pPointClass = Global.GetSDELayer(pointLayer).FeatureClass;
            int iNo = pPointClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", pointLayer));
            int iFeature = pPointClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("特征", pointLayer));
            int changed = 0;
            pCursor = pPointClass.Search(pFilter, false);
            for (IFeature pPoint = pCursor.NextFeature(); pPoint != null; pPoint = pCursor.NextFeature())
            {
                int n;
                lineCount.TryGetValue(pPoint.get_Value(iNo).ToString(), out n);
                // End points and isolated points (0 or 1 line) keep their 特征 unchanged.
                if (n < 2)
                    continue;
                string value = ConnectionNames[Math.Min(n, 5) - 2];
                string current = pPoint.get_Value(iFeature).ToString().Trim();
                // Skipped when the value is already right, or when it holds a feature outside
                // ConnectionNames; e.g. "三通" with 4 lines becomes "四通", and an empty value with 2
                // lines becomes "直通".
                if (current == value || (current != "" && Array.IndexOf(ConnectionNames, current) < 0))
                    continue;
                pPoint.set_Value(iFeature, value);
                pPoint.Store();
                changed++;
            }
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
            return changed;
        }
    }
}
