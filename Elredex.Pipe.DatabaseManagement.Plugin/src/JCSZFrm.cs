/*
 * Builds one tab page per check, each with text boxes for the distances and range and a checked
 * list of layers. Load fills the pages from Global.JCSZ or from the XML in File. 保存 writes the
 * edited values back into the same JCSZClass, serializes it to File and makes it Global.JCSZ. File
 * must be set before 保存, because Save writes there. Index i of every control array is the i-th
 * page, in the order of the pages array, and both Load and 保存 address the controls by that index.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using Elredex.Framework;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 检查设置: edits the check settings (JCSZClass) that 接边检查, 检查管点, 重复管线检查 and
    /// 拓扑一致性检查 read from Global.JCSZ: per check its tolerances (cm), range and layer list.
    /// Saves them to File (JCSZ.xml beside the program) and sets Global.JCSZ, as SCSZFrm does
    /// for the output settings.
    /// </summary>
    public partial class JCSZFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        /// <summary>
        /// Load may take Global.JCSZ itself, so 保存 changes, in place, the object the checks already
        /// read.
        /// </summary>
        private JCSZClass JCSZ = null;
        private string m_File = "";

        private XtraTabControl xtraTabControl1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        // one page per check: 接边检查, 管点编号检查, 重复管点检查, 重复管线检查, 拓扑一致性检查
        private TextEdit[] textSPJJ = new TextEdit[5];
        private TextEdit[] textCZJJ = new TextEdit[5];
        private TextEdit[] textFW = new TextEdit[5];
        private CheckedListBoxControl[] listTC = new CheckedListBoxControl[5];

        public JCSZFrm(IMapControlDefault pMapControl)
        {
            InitializeComponent();
            m_pMapControl = pMapControl;
        }

        public string File
        {
            get { return m_File; }
            set { m_File = value; }
        }

        /// <summary>
        /// Layout example: 接边检查 shows both distances and 范围 at y 10, 40 and 70, so its layer list
        /// starts at y 100 with height 290 - 100 = 190. 管点编号检查 shows only 范围 at y 10, so its list
        /// starts at y 40 with height 250.
        /// </summary>
        private void InitializeComponent()
        {
            string[] pages = { "接边检查", "管点编号检查", "重复管点检查", "重复管线检查", "拓扑一致性检查" };
            bool[] hasSPJJ = { true, false, true, true, false };
            bool[] hasCZJJ = { true, false, false, false, false };
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabControl1.SetBounds(8, 8, 420, 330);
            for (int i = 0; i < pages.Length; i++)
            {
                XtraTabPage page = new XtraTabPage();
                page.Text = pages[i];
                int y = 10;
                textSPJJ[i] = AddField(page, "水平净距(厘米)", ref y, hasSPJJ[i]);
                textCZJJ[i] = AddField(page, "垂直净距(厘米)", ref y, hasCZJJ[i]);
                textFW[i] = AddField(page, "范围", ref y, true);
                LabelControl label = new LabelControl();
                label.Text = "检查图层";
                label.SetBounds(10, y + 3, 90, 20);
                listTC[i] = new CheckedListBoxControl();
                listTC[i].CheckOnClick = true;
                listTC[i].SetBounds(105, y, 295, 290 - y);
                page.Controls.Add(label);
                page.Controls.Add(listTC[i]);
                this.xtraTabControl1.TabPages.Add(page);
            }
            this.simpleButton1 = new SimpleButton();
            this.simpleButton1.Text = "保存";
            this.simpleButton1.SetBounds(262, 345, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2 = new SimpleButton();
            this.simpleButton2.Text = "关闭";
            this.simpleButton2.SetBounds(348, 345, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.ClientSize = new System.Drawing.Size(436, 380);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "JCSZFrm";
            this.Text = "检查设置";
            this.Load += new EventHandler(this.JCSZFrm_Load);
        }

        /// <summary>
        /// Always returns a TextEdit, so the arrays have no null slot. A hidden field's edit is
        /// never added to the page, and y advances only for shown fields, so the next control moves
        /// up into its place.
        /// </summary>
        private static TextEdit AddField(XtraTabPage page, string caption, ref int y, bool shown)
        {
            TextEdit edit = new TextEdit();
            if (!shown)
                return edit;
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.SetBounds(10, y + 3, 90, 20);
            edit.SetBounds(105, y, 120, 22);
            page.Controls.Add(label);
            page.Controls.Add(edit);
            y += 30;
            return edit;
        }

        /// <summary>
        /// The settings in use (Global.JCSZ, loaded at the program's start), else those saved in
        /// File, else empty ones; each layer list offers the map's point and line layers.
        /// </summary>
        private void JCSZFrm_Load(object sender, EventArgs e)
        {
            JCSZ = Global.JCSZ;
            if (JCSZ == null && m_File != "" && System.IO.File.Exists(m_File))
                JCSZ = ObjectXMLSerializer<JCSZClass>.Load(m_File);
            if (JCSZ == null)
                JCSZ = new JCSZClass();
            // Missing sub-items are created, so the rest of Load and 保存 can read and write every
            // check without null tests.
            if (JCSZ.JBJCITEM == null) JCSZ.JBJCITEM = new JBJCITEM();
            if (JCSZ.GDBHJCITEM == null) JCSZ.GDBHJCITEM = new GDBHJCITEM();
            if (JCSZ.CFGDJCITEM == null) JCSZ.CFGDJCITEM = new CFGDJCITEM();
            if (JCSZ.CFGXJCITEM == null) JCSZ.CFGXJCITEM = new CFGXJCITEM();
            if (JCSZ.TPYZXJCITEM == null) JCSZ.TPYZXJCITEM = new TPYZXJCITEM();

            List<string> layers = GetMapLayerNames();
            // Only these four distance boxes are ever read or written; the other pages' distance
            // edits stay hidden and unused.
            textSPJJ[0].Text = JCSZ.JBJCITEM.SPJJ.ToString();
            textCZJJ[0].Text = JCSZ.JBJCITEM.CZJJ.ToString();
            textSPJJ[2].Text = JCSZ.CFGDJCITEM.SPJJ.ToString();
            textSPJJ[3].Text = JCSZ.CFGXJCITEM.SPJJ.ToString();
            string[] fw = { JCSZ.JBJCITEM.FW, JCSZ.GDBHJCITEM.FW, JCSZ.CFGDJCITEM.FW, JCSZ.CFGXJCITEM.FW, JCSZ.TPYZXJCITEM.FW };
            TCITEM[] tc = { JCSZ.JBJCITEM.TCITEM, JCSZ.GDBHJCITEM.TCITEM, JCSZ.CFGDJCITEM.TCITEM, JCSZ.CFGXJCITEM.TCITEM, JCSZ.TPYZXJCITEM.TCITEM };
            for (int i = 0; i < 5; i++)
            {
                textFW[i].Text = fw[i] ?? "";
                // A null layer list counts as nothing checked.
                List<string> chosen = (tc[i] != null && tc[i].TCMCLIST != null) ? tc[i].TCMCLIST : new List<string>();
                listTC[i].Items.Clear();
                foreach (string name in layers)
                    listTC[i].Items.Add(name, chosen.Contains(name));
                // layers of the settings that the map does not show are kept, checked
                foreach (string name in chosen)
                    if (!layers.Contains(name))
                        listTC[i].Items.Add(name, true);
            }
        }

        /// <summary>
        /// The names of the map's point and line layers, by which the checks find their layers.
        /// </summary>
        private List<string> GetMapLayerNames()
        {
            List<string> names = new List<string>();
            // Without a map control, each list shows only the layers already named in the
            // settings.
            if (m_pMapControl == null)
                return names;
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                IFeatureLayer pLayer = m_pMapControl.Map.get_Layer(i) as IFeatureLayer;
                if (pLayer == null || pLayer.FeatureClass == null)
                    continue;
                // Only point and polyline layers are offered. A polygon layer, for example,
                // appears only if a setting already names it.
                if (pLayer.FeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint
                    && pLayer.FeatureClass.ShapeType != ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline)
                    continue;
                // Each name is listed once, even when several layers share it.
                if (!names.Contains(pLayer.Name))
                    names.Add(pLayer.Name);
            }
            return names;
        }

        /// <summary>
        /// Builds a fresh TCITEM from the currently checked items, in list order. Unchecking
        /// everything saves an empty list rather than null, so a check form's null test on TCMCLIST
        /// passes and the check runs on no layers.
        /// </summary>
        private TCITEM GetTCITEM(int i)
        {
            TCITEM item = new TCITEM();
            item.TCMCLIST = new List<string>();
            foreach (object o in listTC[i].CheckedItems)
                item.TCMCLIST.Add(o.ToString());
            return item;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            double dbJBSPJJ, dbJBCZJJ, dbCFGDSPJJ, dbCFGXSPJJ;
            // All four values are parsed before any is stored, so one bad value leaves JCSZ
            // unchanged. Parsing uses the current culture's number format.
            if (!double.TryParse(textSPJJ[0].Text.Trim(), out dbJBSPJJ) || !double.TryParse(textCZJJ[0].Text.Trim(), out dbJBCZJJ)
                || !double.TryParse(textSPJJ[2].Text.Trim(), out dbCFGDSPJJ) || !double.TryParse(textSPJJ[3].Text.Trim(), out dbCFGXSPJJ))
            {
                XtraMessageBox.Show("净距须为数字！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            JCSZ.JBJCITEM.SPJJ = dbJBSPJJ;
            JCSZ.JBJCITEM.CZJJ = dbJBCZJJ;
            JCSZ.CFGDJCITEM.SPJJ = dbCFGDSPJJ;
            JCSZ.CFGXJCITEM.SPJJ = dbCFGXSPJJ;
            JCSZ.JBJCITEM.FW = textFW[0].Text.Trim();
            JCSZ.GDBHJCITEM.FW = textFW[1].Text.Trim();
            JCSZ.CFGDJCITEM.FW = textFW[2].Text.Trim();
            JCSZ.CFGXJCITEM.FW = textFW[3].Text.Trim();
            JCSZ.TPYZXJCITEM.FW = textFW[4].Text.Trim();
            JCSZ.JBJCITEM.TCITEM = GetTCITEM(0);
            JCSZ.GDBHJCITEM.TCITEM = GetTCITEM(1);
            JCSZ.CFGDJCITEM.TCITEM = GetTCITEM(2);
            JCSZ.CFGXJCITEM.TCITEM = GetTCITEM(3);
            JCSZ.TPYZXJCITEM.TCITEM = GetTCITEM(4);
            ObjectXMLSerializer<JCSZClass>.Save(JCSZ, m_File);
            // This assignment matters when Load built JCSZ from File or from scratch rather than
            // taking Global.JCSZ.
            Global.JCSZ = JCSZ;
            XtraMessageBox.Show("保存成功！", "消息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
