/*
 * Dialog that sets up and runs a topology check on pipe data. On load it lists the map's point
 * layers with a 管点编号 field and polyline layers with a 起点点号 field, all checked, and fills the four
 * distance boxes. 检查 parses the distances, collects the checked layers and check types, and passes
 * them with GEOMETRY to TopoCheck.GetTopoCheckList. It then binds the result to SystemHandler's
 * gridCheckTopo and switches to its tab. MapControlDefault must be set before the form loads,
 * because loading reads its map.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BaseBusiness;
using Elredex.Pipe.PipeCheck.BusinessModules;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 入库拓扑检查: the map's pipe point and line layers to check, the checks (ErrorType) and their
    /// distances in centimetres; 检查 runs TopoCheck.GetTopoCheckList over the whole data, or the
    /// drawn polygon (GEOMETRY, from TopoTool), and puts the faults in the main window's 拓扑检查
    /// tab (SystemHandler.gridCheckTopo), whose double click and menu locate them.
    /// </summary>
    public partial class AllTopoFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>The place of the 拓扑检查 tab among the main window's check result tabs.</summary>
        private const int TopoTabIndex = 7;
        private IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// Passed to GetTopoCheckList unchanged; stays null until GEOMETRY is set.
        /// </summary>
        private IGeometry m_pGeometry = null;
        private CheckedListBoxControl checkedListLayers;
        private CheckEdit checkUnconnected;
        private CheckEdit checkRepeat;
        private CheckEdit checkShaft;
        private TextEdit textRC;
        private TextEdit textSPJJ;
        private TextEdit textCZJJ;
        private TextEdit textPJ;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;

        public AllTopoFrm()
        {
            InitializeComponent();
        }

        public IMapControlDefault MapControlDefault
        {
            get { return m_pMapControl; }
            set { m_pMapControl = value; }
        }

        public IGeometry GEOMETRY
        {
            get { return m_pGeometry; }
            set { m_pGeometry = value; }
        }

        /// <summary>
        /// Layout is built in code: each check box has its distance box below it, the vertical
        /// clearance box stands alone without a check box, and all four distances are passed
        /// whichever checks are on.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListLayers = new CheckedListBoxControl();
            this.checkedListLayers.CheckOnClick = true;
            this.checkedListLayers.SetBounds(8, 8, 200, 250);
            this.checkUnconnected = AddCheck("点线连接检查(容差)", 8, out this.textRC);
            this.checkRepeat = AddCheck("重叠检查(水平净距)", 68, out this.textSPJJ);
            this.textCZJJ = AddText("垂直净距", 128);
            this.checkShaft = AddCheck("偏心井检查(搜索距离)", 158, out this.textPJ);
            this.simpleButton1 = new SimpleButton();
            this.simpleButton1.Text = "检查";
            this.simpleButton1.SetBounds(262, 266, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2 = new SimpleButton();
            this.simpleButton2.Text = "关闭";
            this.simpleButton2.SetBounds(348, 266, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.ClientSize = new System.Drawing.Size(436, 300);
            this.Controls.Add(this.checkedListLayers);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "AllTopoFrm";
            this.Text = "入库拓扑检查";
            this.Load += new EventHandler(this.AllTopoFrm_Load);
        }

        /// <summary>
        /// Adds a check box, ticked by default, at height y and a 距离(厘米) box 30 pixels below it,
        /// returned through distance; y = 8 puts the distance box at 38.
        /// </summary>
        private CheckEdit AddCheck(string caption, int y, out TextEdit distance)
        {
            CheckEdit check = new CheckEdit();
            check.Text = caption;
            check.Checked = true;
            check.SetBounds(220, y, 200, 22);
            this.Controls.Add(check);
            distance = AddText("距离(厘米)", y + 30);
            return check;
        }

        /// <summary>
        /// Puts a label and a text box side by side at height y, the label 3 pixels lower so their
        /// text lines up; only the text box is returned.
        /// </summary>
        private TextEdit AddText(string caption, int y)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.SetBounds(238, y + 3, 80, 20);
            TextEdit edit = new TextEdit();
            edit.SetBounds(320, y, 100, 22);
            this.Controls.Add(label);
            this.Controls.Add(edit);
            return edit;
        }

        /// <summary>
        /// Lists the map's pipe point and line layers, all checked; the distances start from the
        /// edge-match settings where they are set.
        /// </summary>
        private void AllTopoFrm_Load(object sender, EventArgs e)
        {
            checkedListLayers.Items.Clear();
            // Only top-level layers of the map are looked at; any that is not a feature layer or
            // has no feature class is skipped.
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                IFeatureLayer pLayer = m_pMapControl.Map.get_Layer(i) as IFeatureLayer;
                if (pLayer == null || pLayer.FeatureClass == null)
                    continue;
                // the pipe point and line layers, by the fields the check reads
                if ((pLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint && pLayer.FeatureClass.Fields.FindField("管点编号") >= 0)
                    || (pLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline && pLayer.FeatureClass.Fields.FindField("起点点号") >= 0))
                    checkedListLayers.Items.Add(new LayerItem(pLayer), true);
            }
            // Horizontal and vertical clearance start from Global.JCSZ.JBJCITEM when both exist,
            // otherwise 10; tolerance and search distance always start at 5 and 100.
            JCSZClass pJCSZClass = Global.JCSZ;
            bool blJBJC = pJCSZClass != null && pJCSZClass.JBJCITEM != null;
            textRC.Text = "5";
            textSPJJ.Text = blJBJC ? pJCSZClass.JBJCITEM.SPJJ.ToString() : "10";
            textCZJJ.Text = blJBJC ? pJCSZClass.JBJCITEM.CZJJ.ToString() : "10";
            textPJ.Text = "100";
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            double RC, SPJJ, CZJJ, PJ;
            // All four boxes must parse, even for checks that are off, because every distance is
            // passed on.
            if (!double.TryParse(textRC.Text.Trim(), out RC) || !double.TryParse(textSPJJ.Text.Trim(), out SPJJ)
                || !double.TryParse(textCZJJ.Text.Trim(), out CZJJ) || !double.TryParse(textPJ.Text.Trim(), out PJ))
            {
                XtraMessageBox.Show("距离须为数字！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            List<IFeatureLayer> pLayers = new List<IFeatureLayer>();
            foreach (object item in checkedListLayers.CheckedItems)
                pLayers.Add((item as LayerItem).Layer);
            List<ErrorType> pCheckList = new List<ErrorType>();
            if (checkUnconnected.Checked) pCheckList.Add(ErrorType.Unconnected);
            if (checkRepeat.Checked) pCheckList.Add(ErrorType.Repeat);
            if (checkShaft.Checked) pCheckList.Add(ErrorType.ShaftError);
            // Nothing runs without at least one layer and one check type.
            if (pLayers.Count == 0 || pCheckList.Count == 0)
            {
                XtraMessageBox.Show("请选择检查图层和检查项！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            TopoCheck pTopoCheck = new TopoCheck();
            // Distances go in the order SPJJ, CZJJ, RC, PJ, which differs from the order of the
            // boxes on the form.
            List<TopoCheckItem> pResult = pTopoCheck.GetTopoCheckList(pLayers, m_pGeometry, pCheckList, SPJJ, CZJJ, RC, PJ);
            SystemHandler.Instance.gridCheckTopo.DataSource = pResult;
            SystemHandler.Instance.gridCheckTopo.RefreshDataSource();
            SystemHandler.Instance.ChangeSelectedTabPageDown(TopoTabIndex);
            // A null result is reported as 0 errors.
            Global.OutputMessage(this, "拓扑检查完成，共" + (pResult == null ? 0 : pResult.Count) + "处错误");
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>A layer in the list, shown by its name.</summary>
        private class LayerItem
        {
            public readonly IFeatureLayer Layer;
            public LayerItem(IFeatureLayer layer) { Layer = layer; }
            public override string ToString() { return Layer.Name; }
        }
    }
}
