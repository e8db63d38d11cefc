/*
 * Lets the current user choose which label fields of table pipe_laberfield apply to them, and
 * stores that choice as the user's own rows. OnLoad lists the default rows (sysuser '原始') of
 * FieldType and checks the ones the user already holds under UserType. Save, run by OK, rewrites
 * those user rows from the checked items. All SQL goes through Query, which binds values by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows.Forms;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 标注字段设置：lists the fields of table pipe_laberfield's defaults (sysuser '原始', Type '点', or '线'
    /// when IsLine) and checks the current user's own rows of that Type, or, if the user has none, the
    /// defaults marked CQDefault 'TRUE'; OK replaces the user's rows with the checked fields.
    /// </summary>
    public class PLAttributeSet : Form
    {
        public bool IsLine;
        private readonly CheckedListBox m_Fields = new CheckedListBox { CheckOnClick = true };
        private DataTable m_FieldDt;

        public PLAttributeSet()
        {
            Text = "标注设置";
            ClientSize = new System.Drawing.Size(260, 340);
            StartPosition = FormStartPosition.CenterParent;
            m_Fields.SetBounds(10, 10, 240, 285);
            Button ok = new Button { Text = "确定" };
            ok.SetBounds(90, 305, 75, 25);
            ok.Click += delegate { Save(); DialogResult = DialogResult.OK; };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(175, 305, 75, 25);
            Controls.AddRange(new Control[] { m_Fields, ok, cancel });
            CancelButton = cancel;
        }

        /// <summary>Type of the default rows listed.</summary>
        protected virtual string FieldType
        {
            get { return IsLine ? "线" : "点"; }
        }

        /// <summary>Type the user's own rows are saved under.</summary>
        protected virtual string UserType
        {
            get { return FieldType; }
        }

        private DataTable Query(string sql, params object[] values)
        {
            OracleCommand cmd = new OracleCommand(sql, DbUtil.GetInstance.Connection);
            // Names p0, p1 and so on pair with the :p0, :p1 placeholders in order, so two values
            // bind :p0 and :p1.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            DataTable dt = new DataTable();
            // Fill runs whatever command it is given, so Save also uses Query for its delete and
            // insert.
            new OracleDataAdapter(cmd).Fill(dt);
            return dt;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_FieldDt = Query("select * from pipe_laberfield where sysuser='原始' and Type=:p0", FieldType);
            DataTable user = Query("select * from pipe_laberfield where sysuser=:p0 and Type=:p1", Global.CurUser.UserName, UserType);
            List<string> chosen = new List<string>();
            foreach (DataRow row in user.Rows)
                chosen.Add(row["FIELD"].ToString());
            foreach (DataRow row in m_FieldDt.Rows)
            {
                // A user with no saved rows gets the CQDefault flags instead, compared after
                // upper-casing, so "true" also counts.
                bool check = user.Rows.Count == 0 ? row["CQDefault"].ToString().ToUpper() == "TRUE" : chosen.Contains(row["FIELD"].ToString());
                m_Fields.Items.Add(row["CHNNAME"].ToString(), check);
            }
        }

        private void Save()
        {
            // Deleting first drops unchecked fields. If nothing is checked the user ends with no
            // rows, and the next load falls back to CQDefault.
            Query("delete from pipe_laberfield where sysuser=:p0 and Type=:p1", Global.CurUser.UserName, UserType);
            foreach (int i in m_Fields.CheckedIndices)
            {
                // Checked indices map straight to m_FieldDt rows because OnLoad added the items in
                // that table's row order, so item 2 is the third default row.
                DataRow row = m_FieldDt.Rows[i];
                Query("insert into pipe_laberfield (sysuser, Type, FIELD, CHNNAME) values (:p0, :p1, :p2, :p3)", Global.CurUser.UserName, UserType, row["FIELD"], row["CHNNAME"]);
            }
        }
    }
}
