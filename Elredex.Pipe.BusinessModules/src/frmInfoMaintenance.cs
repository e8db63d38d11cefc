using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// 调查信息维护: shows a project's survey information (the fields of Info, one labelled box each)
    /// after an export by project area, map sheet or selection; opened empty when no project is named.
    /// </summary>
    public class frmInfoMaintenance : XtraForm
    {
        public frmInfoMaintenance()
            : this(new Info())
        {
        }

        public frmInfoMaintenance(Info info)
        {
            Text = "调查信息维护";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (FieldInfo field in typeof(Info).GetFields())
            {
                table.Controls.Add(new Label { Text = field.Name, AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(new TextBox { Name = field.Name, Text = (string)field.GetValue(info) ?? "", Dock = DockStyle.Fill });
            }
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(table);
            Controls.Add(ok);
            AcceptButton = ok;
            ClientSize = new System.Drawing.Size(360, 520);
        }
    }
}
