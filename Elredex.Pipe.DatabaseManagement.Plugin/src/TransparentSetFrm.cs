/*
 * Sets the transparency of one map layer. Load lists the names of top-level layers that support
 * transparency and selects the first one. That fires the selection handler, which copies the
 * layer's current value into the track bar, and the bar echoes its value in labelValue. 应用 writes
 * the bar value back and redraws the view. Each step finds the layer again by name through
 * SelectedLayer.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 透明设置: a layer of the map and its transparency in percent (ILayerEffects.Transparency);
    /// 应用 sets it and redraws the map.
    /// </summary>
    public partial class TransparentSetFrm : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl = null;
        private ComboBoxEdit comboBoxLayer;
        private TrackBar trackBarTransparency;
        private LabelControl labelValue;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;

        public TransparentSetFrm()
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
            label1.Text = "图层";
            label1.SetBounds(8, 12, 60, 20);
            this.comboBoxLayer = new ComboBoxEdit();
            this.comboBoxLayer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLayer.SetBounds(70, 8, 200, 22);
            this.comboBoxLayer.SelectedIndexChanged += new EventHandler(this.comboBoxLayer_SelectedIndexChanged);
            LabelControl label2 = new LabelControl();
            label2.Text = "透明度";
            label2.SetBounds(8, 48, 60, 20);
            this.trackBarTransparency = new TrackBar();
            this.trackBarTransparency.Minimum = 0;
            this.trackBarTransparency.Maximum = 100;
            this.trackBarTransparency.TickFrequency = 10;
            this.trackBarTransparency.SetBounds(70, 40, 160, 40);
            this.trackBarTransparency.ValueChanged += delegate { labelValue.Text = trackBarTransparency.Value + "%"; };
            this.labelValue = new LabelControl();
            this.labelValue.Text = "0%";
            this.labelValue.SetBounds(234, 48, 40, 20);
            this.simpleButton1 = new SimpleButton();
            this.simpleButton1.Text = "应用";
            this.simpleButton1.SetBounds(104, 90, 80, 26);
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.simpleButton2 = new SimpleButton();
            this.simpleButton2.Text = "关闭";
            this.simpleButton2.SetBounds(190, 90, 80, 26);
            this.simpleButton2.Click += new EventHandler(this.simpleButton2_Click);
            this.ClientSize = new System.Drawing.Size(278, 124);
            this.Controls.AddRange(new Control[] { label1, this.comboBoxLayer, label2, this.trackBarTransparency, this.labelValue, this.simpleButton1, this.simpleButton2 });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "TransparentSetFrm";
            this.Text = "透明设置";
            this.Load += new EventHandler(this.TransparentSetFrm_Load);
        }

        /// <summary>
        /// Matches the combo text against layer names in map order. With duplicate names the first
        /// match is returned; null is returned when none matches, as with an empty list.
        /// </summary>
        private ILayer SelectedLayer
        {
            get
            {
                for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
                    if (m_pMapControl.Map.get_Layer(i).Name == comboBoxLayer.Text)
                        return m_pMapControl.Map.get_Layer(i);
                return null;
            }
        }

        /// <summary>The map's layers that can be made transparent.</summary>
        private void TransparentSetFrm_Load(object sender, EventArgs e)
        {
            comboBoxLayer.Items.Clear();
            for (int i = 0; i < m_pMapControl.Map.LayerCount; i++)
            {
                ILayerEffects pEffects = m_pMapControl.Map.get_Layer(i) as ILayerEffects;
                if (pEffects != null && pEffects.SupportsTransparency)
                    comboBoxLayer.Items.Add(m_pMapControl.Map.get_Layer(i).Name);
            }
            // With no suitable layer nothing is selected, the bar stays at 0, and 应用 does nothing.
            if (comboBoxLayer.Items.Count > 0)
                comboBoxLayer.SelectedIndex = 0;
        }

        private void comboBoxLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            ILayerEffects pEffects = SelectedLayer as ILayerEffects;
            if (pEffects != null)
                trackBarTransparency.Value = pEffects.Transparency;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ILayerEffects pEffects = SelectedLayer as ILayerEffects;
            if (pEffects == null)
                return;
            // The bar is limited to 0–100, so the cast to short cannot overflow.
            pEffects.Transparency = (short)trackBarTransparency.Value;
            m_pMapControl.ActiveView.Refresh();
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
