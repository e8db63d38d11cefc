/*
 * Lists the features of the map layer named BOUA in a check list, labelled by their MC field. When
 * the button is clicked, it merges the checked features' shapes into one geometry, exposes it
 * through GEOMETRY and ends the dialog with OK. MapControlDefault has to be set before the form
 * loads, because the Load handler reads the map from it.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using Elredex.GIS.Desktop.Utility;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 行政区域选择窗体：列出地图中BOUA图层的行政区（名称字段MC），勾选后确定，
    /// GEOMETRY 为所选行政区合并后的范围（未选时为null）
    /// </summary>
    public class StaticAreaFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be assigned before the form is shown, since StaticAreaFrm_Load reads its Map.
        /// </summary>
        private IMapControlDefault pMapControl = null;
        private IGeometry m_Geometry = null;
        private readonly CheckedListBox checkedList = new CheckedListBox();
        private readonly Button buttonOK = new Button();

        public StaticAreaFrm()
        {
            Text = "行政区域统计";
            checkedList.Dock = DockStyle.Fill;
            checkedList.CheckOnClick = true;
            buttonOK.Text = "统计";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(checkedList);
            Controls.Add(buttonOK);
            Load += new EventHandler(StaticAreaFrm_Load);
        }

        public IMapControlDefault MapControlDefault
        {
            get { return pMapControl; }
            set { pMapControl = value; }
        }

        public IGeometry GEOMETRY
        {
            get { return m_Geometry; }
        }

        private void StaticAreaFrm_Load(object sender, EventArgs e)
        {
            checkedList.Items.Clear();
            // If no BOUA layer is found, the list stays empty and only a null geometry can result.
            IFeatureLayer pFeatureLayer = LayerHelper.GetFeatureLayerFromMap("BOUA", pMapControl.Map);
            if (pFeatureLayer == null)
                return;
            IFeatureCursor pFeatureCursor = pFeatureLayer.FeatureClass.Search(null, false);
            for (IFeature pFeature = pFeatureCursor.NextFeature(); pFeature != null; pFeature = pFeatureCursor.NextFeature())
            {
                SQLStatics.StaticAreaFrmGrid item = new SQLStatics.StaticAreaFrmGrid();
                item.MC = pFeature.get_Value(pFeature.Fields.FindField("MC")).ToString();
                item.Feature = pFeature;
                checkedList.Items.Add(item, false);
            }
            // DisplayMember makes each item show its MC text instead of the item's type name.
            checkedList.DisplayMember = "MC";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Cleared first so a second click does not merge with the previous result.
            m_Geometry = null;
            foreach (SQLStatics.StaticAreaFrmGrid item in checkedList.CheckedItems)
            {
                IGeometry shape = item.Feature.ShapeCopy;
                // The first checked shape seeds the result and each later one is merged by Union;
                // checking A, B and C gives (A ∪ B) ∪ C.
                m_Geometry = m_Geometry == null ? shape : ((ITopologicalOperator)m_Geometry).Union(shape);
            }
            // When the form is shown with ShowDialog, setting DialogResult closes it and hands OK
            // back to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
