/*
 * Lists the projects of an update-range layer and reports the ones the user checks. On Load it
 * reads the layer named through FeatureClassName, scans the features of the current version, and
 * adds one item for each distinct nonempty 工程编号, together with its 工程名称. On OK it joins the
 * checked numbers into strSql as quoted SQL literals and raises SelectMessage, so a subscriber
 * reads strSql inside the handler. FeatureClassName must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// 项目信息查询窗体：列出更新范围图层中的工程（工程编号、工程名称），勾选后确定，
    /// strSql 为所选工程编号的列表（'编号1','编号2'），供 in (...) 条件使用
    /// </summary>
    public class Form_Inquiry : DevExpress.XtraEditors.XtraForm
    {
        public delegate void OKEventHandler();
        /// <summary>
        /// Fires only when at least one project is checked; otherwise strSql keeps its previous
        /// value.
        /// </summary>
        public event OKEventHandler SelectMessage;

        /// <summary>
        /// 所选工程编号的列表，引号已转义
        /// </summary>
        public string strSql = "";

        private string m_FeatureName;
        private readonly CheckedListBox checkedList = new CheckedListBox();
        private readonly Button buttonOK = new Button();

        public Form_Inquiry()
        {
            Text = "项目信息查询";
            checkedList.Dock = DockStyle.Fill;
            checkedList.CheckOnClick = true;
            buttonOK.Text = "确定";
            buttonOK.Dock = DockStyle.Bottom;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Controls.Add(checkedList);
            Controls.Add(buttonOK);
            Load += new EventHandler(Form_Inquiry_Load);
        }

        /// <summary>
        /// 更新范围图层名
        /// </summary>
        public string FeatureClassName
        {
            set { m_FeatureName = value; }
        }

        private void Form_Inquiry_Load(object sender, EventArgs e)
        {
            IFeatureLayer pFeatureLayer = Global.GetSDELayer(m_FeatureName);
            if (pFeatureLayer == null || pFeatureLayer.FeatureClass == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请加载相应的图层，以作分析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
            int idIndex = pFeatureClass.FindField("工程编号");
            int nameIndex = pFeatureClass.FindField("工程名称");
            // When the number field is missing, the form stays open with an empty list.
            if (idIndex < 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("字段工程编号不存在，请检查数据库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            IQueryFilter pFilter = new QueryFilterClass();
            // Only features that match the current version clause are listed.
            pFilter.WhereClause = Global.CurVersionWhereClause;
            IFeatureCursor pCursor = pFeatureClass.Search(pFilter, false);
            List<string> ids = new List<string>();
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                string id = Convert.ToString(pFeature.get_Value(idIndex));
                // Empty numbers and repeats are skipped, so a project stored as several features
                // appears once, with the name of the first such feature.
                if (id == "" || ids.Contains(id))
                    continue;
                ids.Add(id);
                string name = nameIndex < 0 ? "" : Convert.ToString(pFeature.get_Value(nameIndex));
                // tagStr holds the bare number that buttonOK_Click reads back.
                checkedList.Items.Add(new ComStructEnumLib.comboItem { msgStr = id + "  " + name, tagStr = id });
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<string> ids = new List<string>();
            foreach (object item in checkedList.CheckedItems)
                ids.Add("'" + (item as ComStructEnumLib.comboItem).tagStr.Replace("'", "''") + "'");
            if (ids.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请选择工程！");
                return;
            }
            strSql = string.Join(",", ids.ToArray());
            if (SelectMessage != null)
                SelectMessage();
        }
    }
}
