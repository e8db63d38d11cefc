/*
 * A dialog that lists the layers from the "ISYSBM" filter list, using their Chinese names and with
 * all of them checked at first. The statistics button collects the layer names of the checked
 * items and opens a modeless frmYSStatic for those layers and the geometry passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ComStructEnumLib;
using DevExpress.XtraEditors;
using System.Data.OracleClient;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    public partial class frmSelectLayer : DevExpress.XtraEditors.XtraForm
    {
        private ESRI.ArcGIS.Geometry.IGeometry m_Geo;
        private List<string> m_FilterLayer; // 图层过滤
        private List<string> m_TJLayerList; //要统计的图层
        public ESRI.ArcGIS.Carto.IMap m_pMap; // IMap的接口

        public frmSelectLayer(IMap pMap, IGeometry pGeo)
        {
            InitializeComponent();
            this.m_pMap = pMap;
            this.m_Geo = pGeo;
        }

        private void frmSelectLayer_Load(object sender, EventArgs e)
        {
            getFielterLayer();
            m_TJLayerList = new List<string>();
            comboItem pCombox;
            // Each item shows the Chinese name but keeps the layer name in tagStr, which is what
            // the statistics receive.
            foreach (string strLayerName in m_FilterLayer)
            {
                pCombox = new comboItem();
                pCombox.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
                pCombox.tagStr = strLayerName;
                this.checkedListBoxControl1.Items.Add(pCombox, true);
               
            }

        }

      

        private void getFielterLayer()
        {
            m_FilterLayer = new List<string>();
           List<string> sLayerNameList = Chi2EngConversion.GetInstance.GetFilterCheckLayerName("ISYSBM");
           foreach (string s in sLayerNameList)
           {
               m_FilterLayer.Add(s);
               
           }
        }

        private void simpleButton_Quit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The list is rebuilt on each click, so unchecking a layer and clicking again leaves
            // it out of the new form.
            m_TJLayerList.Clear();
            for (int i = 0; i < checkedListBoxControl1.CheckedItems.Count; i++)
            {
                comboItem pComboItem = this.checkedListBoxControl1.CheckedItems[i] as comboItem;
                m_TJLayerList.Add(pComboItem.tagStr);
            }
            // Each click opens a separate statistics form, so earlier result windows stay open.
            frmYSStatic pYS = new frmYSStatic(m_TJLayerList, m_Geo);
            pYS.Owner = Global.SysMainFrm;
            pYS.Show();

        }


    }
}
