/*
 * Edits, for the current user and a chosen point layer, which feature codes go into the valve list
 * for network analysis. Load fills the layer list. Picking a layer reads code names from
 * comparison, the codes in use from the layer's table, and the user's saved codes from
 * pipe_netset, then splits the named codes between the all list and the valve list. The arrow
 * buttons move items between the two lists, and Save replaces the user's pipe_netset rows for that
 * layer with the valve list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ComStructEnumLib;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.PipeTools
{
    public partial class frmNetAnalyseSet : XtraForm
    {
        public frmNetAnalyseSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, so a'b becomes
        /// a''b. Null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        private void frmNetAnalyseSet_Load(object sender, EventArgs e)
        {
            string strLayerName = "";
            List<string> comparisonsLayer = Chi2EngConversion.GetInstance.GetFilterCheckLayerName("ISNETPIPE");
            List<string> tmpNetLayer = new List<string>(comparisonsLayer.Count);

            foreach (string netLayerName in comparisonsLayer)
            {
                // Each line layer name becomes a point layer name by swapping the line tag for the
                // point tag. That name is kept as tagStr, and the name from GetChiLayerName is
                // shown as msgStr.
                strLayerName = netLayerName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag);
                comboItem item = new comboItem();
                item.msgStr = Chi2EngConversion.GetInstance.GetChiLayerName(strLayerName);
                item.tagStr = strLayerName;
                listBoxControl_Layer.Items.Add(item);
            }

        }

        private void listBoxControl_Layer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, both lists and the saved mark stay as they are.
            if (listBoxControl_Layer.SelectedItem == null)
                return;
            labelControl_Right.Visible = false;
            listBoxControl_All.Items.Clear();
            listBoxControl_FM.Items.Clear();

            List<string> FMNames = new List<string>();
            string filterCol = "";
            string filerKey = "";
            string filerSql = "";
            DataTable dt = new DataTable();
            DataTable FMdt = new DataTable();//切断类型集合
            DataTable tmpFMdt = new DataTable();
            List<string> tmpFMkeys;
            Dictionary<string, string> comparisonDir = new Dictionary<string, string>();

            comboItem item = listBoxControl_Layer.SelectedItem as comboItem;
            string databaseID = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(item.tagStr);

            filerSql = string.Format("select distinct shpcode,name from comparison where databaseid='{0}'", SqlText(databaseID));//获得阀门shpcode和阀门名称的字典
            tmpFMdt = DbUtil.GetInstance.GetDBTable(filerSql);
            foreach (DataRow dr in tmpFMdt.Rows)
            {
                // Rows whose shpcode is the string 0000 are left out of the name map, so those
                // codes never appear in either list.
                if (dr["shpcode"].ToString() != "0000")
                    comparisonDir.Add(dr["shpcode"].ToString(), dr["name"].ToString());
            }
            filterCol = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("要素代码", item.tagStr);//获得当前管层某属性的字段名称
            // Reads the distinct non-null values of the layer's feature code field, limited to
            // rows whose end-time field holds the fixed value 99999999999999.
            filerSql = string.Format("select distinct {0} from {1}{2} where {3} is not null and {4}='99999999999999'", filterCol, ComClass.SdeSeverPre, item.tagStr, filterCol, ComClass.p_endtime);
            FMdt = DbUtil.GetInstance.GetDBTable(filerSql);

            filerSql = string.Format("select valve from pipe_netset where sysuser='{0}' and layerfullname='{1}'", SqlText(Global.CurUser.UserName), SqlText(item.tagStr));//获得已经用户设置的阀门
            dt = DbUtil.GetInstance.GetDBTable(filerSql);

            tmpFMkeys = new List<string>(dt.Rows.Count);//如果保存用户阀门设置切断类型集合
            foreach (DataRow dr in dt.Rows)
            {
                tmpFMkeys.Add(dr[0].ToString());
            }

            comboItem FMIT;
            foreach (DataRow dr in FMdt.Rows)
            {
                FMIT = new comboItem();
                FMIT.tagStr = dr[filterCol].ToString();
                // Codes with no name in the comparison map are dropped. A named code goes to the
                // valve list if the user saved it before, and otherwise to the all list. For
                // example, with codes A and B both named and only B saved, A lands in the all list
                // and B in the valve list.
                if (comparisonDir.ContainsKey(FMIT.tagStr))
                {
                    FMIT.msgStr = comparisonDir[FMIT.tagStr];
                    if (tmpFMkeys.Contains(dr[filterCol].ToString()))
                    {
                        listBoxControl_FM.Items.Add(FMIT);
                    }
                    else
                    {
                        listBoxControl_All.Items.Add(FMIT);
                    }
                }
            }
        }

        private void simpleButton_Right_Click(object sender, EventArgs e)
        {
            // Walks the selection backwards because removing an item also takes it out of
            // SelectedItems, which would shift the remaining indexes in a forward loop.
            for (int i = listBoxControl_All.SelectedItems.Count - 1; i >= 0; i--)
            {
                comboItem item = listBoxControl_All.SelectedItems[i] as comboItem;
                listBoxControl_All.Items.Remove(item);
                listBoxControl_FM.Items.Add(item);
            }
        }

        private void simpleButton_Left_Click(object sender, EventArgs e)
        {
            for (int i = listBoxControl_FM.SelectedItems.Count - 1; i >= 0; i--)
            {
                comboItem item = listBoxControl_FM.SelectedItems[i] as comboItem;
                listBoxControl_FM.Items.Remove(item);
                listBoxControl_All.Items.Add(item);
            }
        }

        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            Save();
            this.Close();

        }

        private void simpleButton_App_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Does nothing when no layer is selected. Otherwise the delete runs on its own before the
        /// inserts are sent as one batch, so an empty valve list leaves the user with no rows for
        /// this layer.
        /// </summary>
        private void Save()
        {
            comboItem layerItem = listBoxControl_Layer.SelectedItem as comboItem;
            if (layerItem == null)
                return;
            string layerFullName = layerItem.tagStr;
            ArrayList sqls = new ArrayList(listBoxControl_FM.Items.Count);
            string sql = string.Format("delete Pipe_NetSet where SysUser='{0}' and layerfullname='{1}'", SqlText(Global.CurUser.UserName), SqlText(layerFullName));
            DbUtil.GetInstance.ExecuteSql(sql);
            for (int i = 0; i < listBoxControl_FM.Items.Count; i++)
            {
                comboItem item = listBoxControl_FM.Items[i] as comboItem;
                sql = string.Format("insert into Pipe_NetSet (Valve,valvetype,SysUser,layerfullname) values ('{0}','{1}','{2}','{3}')", SqlText(item.tagStr), SqlText(item.msgStr), SqlText(Global.CurUser.UserName), SqlText(layerFullName));
                sqls.Add(sql);
            }
            DbUtil.GetInstance.Command(sqls);
            // Shows the saved mark. Selecting another layer hides it again.
            labelControl_Right.Visible = true;
        }

    }
}
