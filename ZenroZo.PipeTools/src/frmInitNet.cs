/*
 * Lets the user pick which pipe-network layers to initialise. On load it lists the layer names
 * returned for the "ISNETPIPE" filter, pre-checking those already keyed in
 * AnalyseComClass.NetWorkManager. On confirm it exposes through InitLayerList only the checked
 * layers not yet in that manager. The caller reads InitLayerList after the dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class frmInitNet : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Stays null until OK is pressed with at least one checked item; it can then still be
        /// empty when every checked layer is already in NetWorkManager.
        /// </summary>
        List<string> m_InitLayerList = null;
        public List<string> InitLayerList
        {
            get
            {
                return m_InitLayerList;
            }
        }

        public frmInitNet()
        {
            InitializeComponent();
        }

        private void frmInitNet_Load(object sender, EventArgs e)
        {
            List<string> layerNameList = Chi2EngConversion.GetInstance.GetFilterCheckLayerName("ISNETPIPE");
            foreach (var name in layerNameList)
            {
                comboItem item = new comboItem();
                item.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(name);
                // The internal layer name rides in tagStr while msgStr is what the list displays,
                // so the OK handler can read back the key.
                item.tagStr = name;
                // Pre-checking existing networks shows which layers are already initialised; the
                // OK handler later drops them again.
                if (AnalyseComClass.NetWorkManager.ContainsKey(item.tagStr))
                {
                    this.checkedListBoxControl1.Items.Add(item, true);
                }
                else
                {
                    this.checkedListBoxControl1.Items.Add(item, false);
                }
            }
            if (this.checkedListBoxControl1.Items.Count>0)
            {
                this.checkedListBoxControl1.SelectedIndex = 0;
            }
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            if (this.checkedListBoxControl1.CheckedItems.Count>0)
            {
                m_InitLayerList = new List<string>(this.checkedListBoxControl1.CheckedItems.Count);
                for (int i = 0; i < this.checkedListBoxControl1.CheckedItems.Count; i++)
                {
                    comboItem item = this.checkedListBoxControl1.CheckedItems[i] as comboItem;
                    if (!AnalyseComClass.NetWorkManager.ContainsKey(item.tagStr))
                    {
                        m_InitLayerList.Add(item.tagStr);
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // With nothing checked the dialog stays open and InitLayerList keeps its previous
                // value.
                XtraMessageBox.Show("请选择要进行网络分析的图层！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
