using System;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.AlveZa
{
    public partial class ResultControl3
    {
        /// <summary>
        /// 结果所在的地图控件
        /// </summary>
        public IMapControlDefault m_pMapControl;
        /// <summary>
        /// 查询用的几何体
        /// </summary>
        public IGeometry m_Geo;

        /// <summary>
        /// 树中选中的图层节点（文本为“图层名(个数)”）对应的地图图层与表格当前行对应的要素
        /// </summary>
        private IFeature GetSelectedFeature()
        {
            if (m_pMapControl == null || treeView1.SelectedNode == null || treeView1.SelectedNode.Parent == null)
                return null;
            string text = treeView1.SelectedNode.Text;
            string layerName = text.Substring(0, text.LastIndexOf('('));
            DataTable table = treeView1.SelectedNode.Tag as DataTable;
            DataRow row = gridView2.GetFocusedDataRow();
            if (table == null || row == null)
                return null;
            IEnumLayer layers = m_pMapControl.Map.get_Layers(null, true);
            layers.Reset();
            for (ILayer layer = layers.Next(); layer != null; layer = layers.Next())
            {
                IFeatureLayer featureLayer = layer as IFeatureLayer;
                if (featureLayer == null || featureLayer.FeatureClass == null || layer.Name != layerName)
                    continue;
                string oidField = featureLayer.FeatureClass.OIDFieldName;
                if (!table.Columns.Contains(oidField))
                    return null;
                return featureLayer.FeatureClass.GetFeature(Convert.ToInt32(row[oidField]));
            }
            return null;
        }

        /// <summary>
        /// 定位闪烁：地图移到当前记录的要素并闪烁
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IFeature feature = GetSelectedFeature();
            if (feature == null || feature.Shape == null)
                return;
            IEnvelope env = feature.Shape.Envelope;
            IPoint center = new PointClass();
            center.PutCoords((env.XMin + env.XMax) / 2, (env.YMin + env.YMax) / 2);
            m_pMapControl.CenterAt(center);
            m_pMapControl.FlashShape(feature.Shape, 3, 300, null);
        }

        /// <summary>
        /// 图上标注：在当前记录的要素处标注表格当前列的值
        /// </summary>
        private void barButtonLabel_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IFeature feature = GetSelectedFeature();
            if (feature == null || feature.Shape == null || gridView2.FocusedColumn == null)
                return;
            DataRow row = gridView2.GetFocusedDataRow();
            IEnvelope env = feature.Shape.Envelope;
            IPoint point = new PointClass();
            point.PutCoords((env.XMin + env.XMax) / 2, (env.YMin + env.YMax) / 2);
            ESRI.ArcGIS.Carto.ITextElement textElement = new TextElementClass();
            textElement.Text = Convert.ToString(row[gridView2.FocusedColumn.FieldName]);
            ((IElement)textElement).Geometry = point;
            ((IGraphicsContainer)m_pMapControl.Map).AddElement((IElement)textElement, 0);
            m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGraphics, null, null);
        }

        /// <summary>
        /// 实地三维：三维浏览不在本程序中（三维部分未编入），只提示
        /// </summary>
        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show("三维浏览不可用。");
        }
    }
}
