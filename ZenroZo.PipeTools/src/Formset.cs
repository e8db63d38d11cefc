/*
 * Maintains two lookup tables, pipe_field (TYPE, YEAR) and PIPE_alarm (ALARMLEVER, ALARMLIFE), and
 * lets the user pick entries from each for life analysis. On load, each table fills its own
 * check-box tree (treeView2 and treeView1), and lastsave re-checks the nodes recorded in the last
 * saved SETLIFEANALYSIS row. Each group has an add/submit/delete/cancel cycle: add enables the
 * editors, and submit inserts a row only when its key is absent. Selecting a node loads its row
 * back into the editors. DRok collects the checked nodes, fills LifeAnaLyseControl's static lists
 * and replaces SETLIFEANALYSIS with one row of '$'-joined values, which lastsave parses next time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ComStructEnumLib;

namespace ZenroZo.PipeTools
{
    public partial class Formset : DevExpress.XtraEditors.XtraForm
    {
        public Formset()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Reports whether Convert.ToInt32 accepts the text; any parse or overflow exception gives
        /// false. A null string converts to 0 and so gives true.
        /// </summary>
        public bool IsNumber(string inputStr)
        {
            try
            {
                int d = Convert.ToInt32(inputStr);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b. Null is passed through as null, and concatenating it into SQL yields an
        /// empty literal.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void Formset_Load(object sender, EventArgs e)
        {
          string  xx = "select * from pipe_field";
          // Each TYPE becomes one root node. Node text is the key that later queries, deletes and
          // lastsave match on.
          DataTable tab =DbUtil.GetInstance.GetDBTable(xx);
            for (int x = 0; x < tab.Rows.Count; x++)
            {
                string vv = tab.Rows[x]["TYPE"].ToString();
                treeView2.Nodes.Add(vv);
            }
            //查寿命周期分析分级
            string strwarning = "select * from PIPE_alarm";
            DataTable tabwarning = DbUtil.GetInstance.GetDBTable(strwarning);
            for (int i = 0; i < tabwarning.Rows.Count; i++)
            {
                string strlevel = tabwarning.Rows[i]["ALARMLEVER"].ToString();
                treeView1.Nodes.Add(strlevel);
            }
            // Must run after both trees are filled, because it can only check nodes that already
            // exist.
            lastsave();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            setfeildtxt.Enabled = true;
            yearset.Enabled = true;
            bttijiao.Enabled = true;
        }

        private void bttijiao_Click(object sender, EventArgs e)
        {
            string strfeild = setfeildtxt.Text.ToString();
            string stryear = yearset.Text.ToString();
            // Rejects empty input before any database call.
            if(yearset.Text==""||setfeildtxt.Text=="")
            {
                XtraMessageBox.Show("输入字段不能为空！");
                return;
            }
            // Values are positional, so the pipe_field column order must be TYPE then YEAR. The
            // statement is built here but runs only when the duplicate check below finds no row.
            string paraSql = "insert into pipe_field values('" + SqlText(strfeild) +"','"+ SqlText(stryear) +"')";
            string paraSql1 = "select * from pipe_field where TYPE='"+SqlText(strfeild)+"'";
          DataTable tabnew=  DbUtil.GetInstance.GetDBTable(paraSql1);
            int li = tabnew.Rows.Count;
            // A TYPE that is already stored is refused rather than inserted twice. Selecting a
            // node copies its TYPE into the editor, so submitting right after a selection reports
            // a duplicate.
            if (li == 0)
            {
                int rcount = DbUtil.GetInstance.ExecuteSql(paraSql);
                // The node is added and the editors are locked only when ExecuteSql did not return
                // -1. Otherwise nothing changes and no message is shown.
                if (rcount != -1)
                {
                    treeView2.Nodes.Add(strfeild);
                    setfeildtxt.Enabled = false;
                    yearset.Enabled = false;
                    bttijiao.Enabled = false;
                }
              }
                else
                {
                    XtraMessageBox.Show("该字段已存在，请重新输入");
                }
          
        }

        private void btdel_Click(object sender, EventArgs e)
        {
            try
            {
                // With no node selected, SelectedNode is null and the resulting exception lands in
                // the catch below. The database row is deleted before the tree node is removed.
                string setnumber = treeView2.SelectedNode.Text.ToString();
                string paraSql = "delete from pipe_field where TYPE='" + SqlText(setnumber) + "'";
                DbUtil.GetInstance.ExecuteSql(paraSql);
                treeView2.SelectedNode.Remove();
            }
            catch
            {
                XtraMessageBox.Show("不存在该历史记录！", "系统提示：");
            }
        }

        private void DRcannel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DRok_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult closes the dialog once this handler returns,
            // so the work below still completes first.
            this.DialogResult = DialogResult.OK;
            string st1 = null;
            string st2 = null;
            System.Collections.ArrayList st1Array = new System.Collections.ArrayList();
            System.Collections.ArrayList st2Array = new System.Collections.ArrayList();
            for (int i = 0; i < treeView1.Nodes.Count; i++)
            {
                // Only checked nodes contribute. Their order follows the tree order.
                if (!treeView1.Nodes[i].Checked) continue;
                string nihao1 = treeView1.Nodes[i].Text.ToString();
                string paraSql = "select * from PIPE_alarm where ALARMLEVER='" + SqlText(nihao1) + "'";
                DataTable tab1 = DbUtil.GetInstance.GetDBTable(paraSql);
                string hao1 = tab1.Rows[0]["ALARMLIFE"].ToString()+"月";
                // st1 starts as null, and null plus "$A" is "$A", so every list carries a leading
                // '$'. For checked levels A (life 6) and B (life 12), st1 becomes "$A$B" and st2
                // becomes "$6月$12月". With nothing checked, the value stays null.
                st1 += ("$" + nihao1);
                st2 += ("$" + hao1);
                st1Array.Add(nihao1);
                st2Array.Add(hao1);
            }
            string mm1 = null;
            string mm2 = null;
            System.Collections.ArrayList mm1Array = new System.Collections.ArrayList();
            System.Collections.ArrayList mm2Array = new System.Collections.ArrayList();
            // Same collection as above, for checked TYPE nodes, reading YEAR instead of ALARMLIFE.
            for (int i = 0; i < treeView2.Nodes.Count; i++)
            {
                if (!treeView2.Nodes[i].Checked) continue;
                string mmssee = treeView2.Nodes[i].Text.ToString();
                string paraSql1 = "select * from pipe_field where TYPE='" + SqlText(mmssee) + "'";
                DataTable tab2 = DbUtil.GetInstance.GetDBTable(paraSql1);
                string mmseee = tab2.Rows[0]["YEAR"].ToString()+"月";
                mm1 += ("$" + mmssee);
                mm2 += ("$" + mmseee);
                mm1Array.Add(mmssee);
                mm2Array.Add(mmseee);
            }
            // Hands the selection to LifeAnaLyseControl through static fields: levels, their
            // lives, and TYPE names.
            LifeAnaLyseControl.mm_array = st1Array;
            LifeAnaLyseControl.mm_arraynianxian = st2Array;
            LifeAnaLyseControl.mm_feild = mm1Array;
            try
            {
                string paraSql4 = "select * from SETLIFEANALYSIS";
                // Column order is a fixed '1', then TYPE list, YEAR list, level list, life list.
                // lastsave reads columns 1 and 3 by the same positions.
                string paraSql3 = "insert into SETLIFEANALYSIS values('1','" + SqlText(mm1) + "','" + SqlText(mm2) + "','" + SqlText(st1) + "','" + SqlText(st2) + "')";
                DataTable tab4 = DbUtil.GetInstance.GetDBTable(paraSql4);
                // Any existing rows are removed first so the table holds a single current
                // configuration after the insert.
                if (tab4.Rows.Count > 0)
                {
                    string paraSql = "delete from SETLIFEANALYSIS";
                    DbUtil.GetInstance.ExecuteSql(paraSql);
                }
                DbUtil.GetInstance.ExecuteSql(paraSql3);
            }
            catch
            {

            }
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            // Locks the editors and submit button if an add was in progress. The text is cleared
            // in either case.
            if (setfeildtxt.Enabled || yearset.Enabled)
            {
                yearset.Enabled = false;
                setfeildtxt.Enabled = false;
                bttijiao.Enabled = false;
            }
                setfeildtxt.Text = "";
                yearset.Text = "";
          
        }

        private void CZadd_Click(object sender, EventArgs e)
        {
            dengjitxt.Enabled = true;
            lifeset.Enabled = true;
            CZtijiao.Enabled = true;
        }

        private void CZtijiao_Click(object sender, EventArgs e)
        {
            string strfeild = dengjitxt.Text.ToString();
            string stryear = lifeset.Text.ToString();
            // Same empty-input check as the other group, applied to level and life.
            if (strfeild == "" || stryear == "")
            {
                XtraMessageBox.Show("输入字段不能为空！");
                return;
            }
            // Positional insert: PIPE_alarm columns must be ALARMLEVER then ALARMLIFE.
            string paraSql = "insert into PIPE_alarm values('" + SqlText(strfeild) + "','" + SqlText(stryear) + "')";
            string paraSql1 = "select * from PIPE_alarm where ALARMLEVER='" + SqlText(strfeild) + "'";
            DataTable tabnew = DbUtil.GetInstance.GetDBTable(paraSql1);
            int li = tabnew.Rows.Count;
            // Only inserts a level that is not already stored; an existing one shows the duplicate
            // message instead.
            if (li == 0)
            {
                int rcount = DbUtil.GetInstance.ExecuteSql(paraSql);
                if (rcount != -1)
                {
                    treeView1.Nodes.Add(strfeild);
              
                lifeset.Enabled = false;
                dengjitxt.Enabled = false;
                CZtijiao.Enabled = false;
                }
            }
            else
            {
                XtraMessageBox.Show("该字段已存在，请重新输入");
            }
        }

        private void CZdel_Click(object sender, EventArgs e)
        {
            try
            {
                // Null SelectedNode throws into the catch, which shows the "no record" message.
                // The row is deleted before the node is removed.
                string setnumber = treeView1.SelectedNode.Text.ToString();
                string paraSql = "delete from PIPE_alarm where ALARMLEVER='" + SqlText(setnumber) + "'";
                DbUtil.GetInstance.ExecuteSql(paraSql);
                treeView1.SelectedNode.Remove();
            }
            catch
            {
                XtraMessageBox.Show("不存在该历史记录！", "系统提示：");
            }
        }

        private void CZclear_Click(object sender, EventArgs e)
        {
            // Mirrors simpleButton4_Click for the alarm group.
            if (lifeset.Enabled || dengjitxt.Enabled)
            {
                dengjitxt.Enabled = false;
                lifeset.Enabled = false;
                CZtijiao.Enabled = false;
            }
                dengjitxt.Text = "";
                lifeset.Text = "";
          
        }

        private void lastsave()
        {
            try
            {
                string paraSql2 = "select * from SETLIFEANALYSIS";
                DataTable tab3 = DbUtil.GetInstance.GetDBTable(paraSql2);
                if (tab3.Rows.Count == 0) return;
                // Only the last row is used, though DRok leaves at most one row.
                int h = tab3.Rows.Count - 1;
                DataRow dr = tab3.Rows[h];
                string yearlevertxt = dr[1].ToString();
                string yearlevertxt1 = dr[2].ToString();
                string tab3tittext = yearlevertxt;
                string[] field;
                // Because of the leading '$', the first element is empty, e.g. "$A$B" splits to
                // "", "A", "B". The empty string matches no node unless a node has empty text.
                field = tab3tittext.Split('$');
                string tab3tittext1 = yearlevertxt1;
                string[] yearfield;
                yearfield = tab3tittext1.Split('$');
                for (int v = 0; v < field.Length; v++)
                {
                    string xsee1 = field[v];
                    // A stored name checks every node with the same text. Names no longer in the
                    // tree are ignored.
                    for (int r = 0; r < treeView2.Nodes.Count; r++)
                    {
                        if (treeView2.Nodes[r].Text == xsee1)
                        {
                            treeView2.Nodes[r].Checked = true;
                        }
                    }
                }
                string alarmtit = dr[3].ToString();
                string alarmyear = dr[4].ToString();
                string alarmgettit = alarmtit;
                string[] alarmgetfield;
                alarmgetfield = alarmgettit.Split('$');
                string alarmyeartit = alarmyear;
                string[] alarmgetyear;
                alarmgetyear = alarmyeartit.Split('$');
                // Restores the checks on alarm-level nodes from column 3 in the same way.
                for (int h1 = 0; h1 < alarmgetfield.Length; h1++)
                {

                    string jj = alarmgetfield[h1];
                    for (int hh = 0; hh < treeView1.Nodes.Count; hh++)
                    {
                        if (treeView1.Nodes[hh].Text == jj)
                        {
                            treeView1.Nodes[hh].Checked = true;
                        }
                    }
                }
            }
            catch
            {

            }
          }

        private void treeView1_DoubleClick(object sender, EventArgs e)
        {
           
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                // Copies the selected level into the editor, then loads its ALARMLIFE. A level
                // with no matching row throws on Rows[0], and the catch silently leaves the
                // previous life value.
                if (treeView1.Nodes.Count == 0) return;
                dengjitxt.Text = treeView1.SelectedNode.Text.ToString();
                string jinastrsel = dengjitxt.Text.ToString();
                string paraSql = "select * from PIPE_alarm where ALARMLEVER='" + SqlText(jinastrsel) + "'";
                DataTable tabnew = DbUtil.GetInstance.GetDBTable(paraSql);
                lifeset.Text = tabnew.Rows[0]["ALARMLIFE"].ToString();
            }
            catch
            {

            }
           }

        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (treeView2.Nodes.Count == 0) return;
                // The text is trimmed before the query, unlike the alarm tree. A missing row is
                // likewise swallowed by the catch.
                setfeildtxt.Text = treeView2.SelectedNode.Text.ToString();
                string strfeldnew = setfeildtxt.Text.Trim();
                string paraSqlnew = "select * from pipe_field where TYPE='" + SqlText(strfeldnew) + "'";
                DataTable tabnew = DbUtil.GetInstance.GetDBTable(paraSqlnew);
                yearset.Text = tabnew.Rows[0]["YEAR"].ToString();
            }
            catch
            {

            }
        }

    }
}
