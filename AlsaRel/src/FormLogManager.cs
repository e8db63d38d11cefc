/*
 * Views and prunes the log records. On load both filter combos are filled from ManageModul and the
 * grid shows every record. A pick in either combo reloads the grid with that user's or that host's
 * records, and 全部 brings back the full set. Every load goes through ShowLogs, which binds the
 * first table of the returned DataSet. Delete removes the selected rows by their first cell and
 * then reloads the full log, so any filter is dropped.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace AlsaRel
{
    /// <summary>
    /// 日志管理: shows SECURITY_LOGGER, all of it or the records of one user or one host (computer
    /// name and IP), and deletes the records picked.
    /// </summary>
    internal class FormLogManager : DevExpress.XtraEditors.XtraForm
    {
        internal readonly ComboBox cboUser = new ComboBox();
        internal readonly ComboBox cboHost = new ComboBox();
        internal readonly DataGridView grdLog = new DataGridView();
        private readonly Button btnAll = new Button();
        private readonly Button btnDelete = new Button();

        public FormLogManager()
        {
            Text = "日志管理";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(640, 400);
            Controls.Add(new Label { Text = "用户:", Location = new System.Drawing.Point(10, 13), AutoSize = true });
            cboUser.SetBounds(50, 10, 140, 21);
            // DropDownList allows no free text, so only names that GetLoginUsers returned can be
            // picked.
            cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            cboUser.SelectedIndexChanged += cboUser_SelectedIndexChanged;
            Controls.Add(new Label { Text = "计算机:", Location = new System.Drawing.Point(200, 13), AutoSize = true });
            cboHost.SetBounds(250, 10, 200, 21);
            cboHost.DropDownStyle = ComboBoxStyle.DropDownList;
            cboHost.SelectedIndexChanged += cboHost_SelectedIndexChanged;
            btnAll.Text = "全部";
            btnAll.SetBounds(460, 8, 80, 24);
            btnAll.Click += btnAll_Click;
            btnDelete.Text = "删除";
            btnDelete.SetBounds(550, 8, 80, 24);
            btnDelete.Click += btnDelete_Click;
            grdLog.SetBounds(10, 40, 620, 350);
            // Read-only, with no new-row line, so every grid row is a stored record and the
            // selection never holds a blank row.
            grdLog.ReadOnly = true;
            grdLog.AllowUserToAddRows = false;
            grdLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Controls.AddRange(new Control[] { cboUser, cboHost, btnAll, btnDelete, grdLog });
            Load += FormLogManager_Load;
        }

        private void FormLogManager_Load(object sender, EventArgs e)
        {
            cboUser.Items.Clear();
            foreach (object user in ManageModul.GetLoginUsers()) cboUser.Items.Add(user);
            cboHost.Items.Clear();
            foreach (object host in ManageModul.GetLoginHostNames()) cboHost.Items.Add(host);
            ShowLogs(ManageModul.GetLogInfos());
        }

        private void ShowLogs(DataSet ds)
        {
            // A null DataSet, or one with no tables, clears the grid instead of failing on
            // Tables[0].
            grdLog.DataSource = ds == null || ds.Tables.Count == 0 ? null : ds.Tables[0];
        }

        private void cboUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboUser.SelectedItem != null) ShowLogs(ManageModul.GetLogInfosByUser(cboUser.SelectedItem.ToString()));
        }

        private void cboHost_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GetLoginHostNames lists each host as "computer:IP".
            if (cboHost.SelectedItem == null) return;
            string host = cboHost.SelectedItem.ToString();
            // The text is cut at its first colon: the part before is passed as the computer name
            // and the part after as the IP, so "WS7:abc" gives "WS7" and "abc".
            int i = host.IndexOf(':');
            ShowLogs(ManageModul.GetLogInfosByHostName(host.Substring(0, i), host.Substring(i + 1)));
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            ShowLogs(ManageModul.GetLogInfos());
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in grdLog.SelectedRows)
                ManageModul.DelLogInfo(Convert.ToInt32(row.Cells[0].Value));
            ShowLogs(ManageModul.GetLogInfos());
        }
    }
}
