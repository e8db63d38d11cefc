/*
 * Lists the feature layers of the map set through MapControlDefault and, on 确定, makes the chosen
 * one the current editable layer. MapControlDefault must be set before the form loads, since Load
 * reads its map. The list holds only names, so 确定 looks the layer up again by name.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 可编辑设置: picks, among the map's feature layers, the editable layer, the one
    /// Global.CurrentFeatureLayer ("当前可编辑图层") holds for the edit and query tools, and tells
    /// it through Global.CurentLayer.
    /// </summary>
    public partial class EditSetFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private ListBoxControl listBoxLayers;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;

        public EditSetFrm()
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
            this.listBoxLayers = new ListBoxControl();
            this.listBoxLayers.SetBounds(8, 8, 260, 280);
            this.simpleButton1 = new SimpleButton();
            this.simpleButton1.Text = "确定";
            this.simpleButton1.SetBounds(102, 296, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2 = new SimpleButton();
            this.simpleButton2.Text = "关闭";
            this.simpleButton2.SetBounds(188, 296, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.ClientSize = new System.Drawing.Size(276, 330);
            this.Controls.Add(this.listBoxLayers);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.simpleButton2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "EditSetFrm";
            this.Text = "可编辑设置";
            this.Load += new EventHandler(this.EditSetFrm_Load);
        }

        /// <summary>The map's feature layers, the current editable one selected.</summary>
        private void EditSetFrm_Load(object sender, EventArgs e)
        {
            listBoxLayers.Items.Clear();
            // Layers that are not IFeatureLayer are skipped, so list positions need not match map
            // indexes.
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                IFeatureLayer pLayer = m_pMapControl.Map.get_Layer(i) as IFeatureLayer;
                if (pLayer == null)
                    continue;
                listBoxLayers.Items.Add(pLayer.Name);
                // This is a reference comparison, so only the very layer object held in
                // Global.CurrentFeatureLayer is preselected. If none matches, nothing is selected.
                if (pLayer == Global.CurrentFeatureLayer)
                    listBoxLayers.SelectedIndex = listBoxLayers.Items.Count - 1;
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // With no selection, 确定 does nothing and the current layer stays.
            if (listBoxLayers.SelectedItem == null)
                return;
            string name = listBoxLayers.SelectedItem.ToString();
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                IFeatureLayer pLayer = m_pMapControl.Map.get_Layer(i) as IFeatureLayer;
                // The first feature layer with that name wins, so of two layers sharing a name
                // only the first can be chosen.
                if (pLayer != null && pLayer.Name == name)
                {
                    // Both the layer object and its name are handed on, and the break stops after
                    // the first match.
                    Global.CurrentFeatureLayer = pLayer;
                    Global.CurentLayer(pLayer.Name);
                    Global.OutputMessage(this, "当前可编辑图层：" + pLayer.Name);
                    break;
                }
            }
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
