using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ZenroZo.FrameWork.Snap
{
    /// <summary>
    /// Snap settings window: per map layer which parts snap (vertex, boundary, midpoint, centroid,
    /// endpoint; table DCISNAPSET), and the marker colour and size, the hold-S-key mode and the
    /// tolerance (table DCIVALUESET keys SnapColorR/G/B, SnapMarkerSize, SnapKeySDown,
    /// SnapTolerance). On OK it saves them and raises NeedReInitializeAgentsFromDB so that the snap
    /// environment rebuilds its agents from them.
    /// </summary>
    public class frmMELVATIASnapManager : Form
    {
        private readonly IDCISnapBaseDataManage mSnapDataM;
        private SnapSetItem[] mSnapSets;

        private DataGridView gridLayers;
        private NumericUpDown numR;
        private NumericUpDown numG;
        private NumericUpDown numB;
        private NumericUpDown numSize;
        private NumericUpDown numTolerance;
        private CheckBox chkSKey;
        private Button btnOK;
        private Button btnCancel;

        private static readonly string[] PartColumns = { "Vertex", "Boundary", "Midpoint", "Centroid", "Endpoint" };
        private static readonly string[] PartCaptions = { "节点", "边线", "中点", "中心点", "端点" };

        public event NeedReInitializeAgentsFromDBDelegate NeedReInitializeAgentsFromDB;

        public frmMELVATIASnapManager(IDCISnapBaseDataManage snapDataManage)
        {
            mSnapDataM = snapDataManage;
            InitializeComponent();
            this.Load += new EventHandler(frmMELVATIASnapManager_Load);
        }

        private NumericUpDown NewNumber(int x, int y, decimal max, int decimals)
        {
            NumericUpDown num = new NumericUpDown();
            num.Location = new Point(x, y);
            num.Size = new Size(60, 21);
            num.Maximum = max;
            num.DecimalPlaces = decimals;
            this.Controls.Add(num);
            return num;
        }

        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y + 3);
            this.Controls.Add(label);
        }

        private void InitializeComponent()
        {
            this.Text = "捕捉设置";
            this.ClientSize = new Size(520, 400);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;

            gridLayers = new DataGridView();
            gridLayers.Location = new Point(8, 8);
            gridLayers.Size = new Size(504, 260);
            gridLayers.AllowUserToAddRows = false;
            gridLayers.AllowUserToDeleteRows = false;
            gridLayers.RowHeadersVisible = false;
            DataGridViewTextBoxColumn nameColumn = new DataGridViewTextBoxColumn();
            nameColumn.Name = "LayerChiName";
            nameColumn.HeaderText = "图层";
            nameColumn.ReadOnly = true;
            nameColumn.Width = 170;
            gridLayers.Columns.Add(nameColumn);
            for (int i = 0; i < PartColumns.Length; i++)
            {
                DataGridViewCheckBoxColumn partColumn = new DataGridViewCheckBoxColumn();
                partColumn.Name = PartColumns[i];
                partColumn.HeaderText = PartCaptions[i];
                partColumn.Width = 64;
                gridLayers.Columns.Add(partColumn);
            }
            this.Controls.Add(gridLayers);

            AddLabel("颜色 R", 8, 280);
            numR = NewNumber(60, 280, 255, 0);
            AddLabel("G", 130, 280);
            numG = NewNumber(150, 280, 255, 0);
            AddLabel("B", 220, 280);
            numB = NewNumber(240, 280, 255, 0);
            AddLabel("符号大小", 8, 312);
            numSize = NewNumber(80, 312, 100, 1);
            AddLabel("捕捉容差", 160, 312);
            numTolerance = NewNumber(230, 312, 1000, 2);
            chkSKey = new CheckBox();
            chkSKey.Text = "按住S键时捕捉";
            chkSKey.AutoSize = true;
            chkSKey.Location = new Point(310, 314);
            this.Controls.Add(chkSKey);

            btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Location = new Point(336, 360);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(btnOK);
            btnCancel = new Button();
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(428, 360);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        /// <summary>A stored setting as a number, or its default when empty or not a number.</summary>
        private decimal ReadNumber(string keyName, decimal defaultValue, NumericUpDown box)
        {
            decimal value;
            if (!decimal.TryParse(mSnapDataM.ReadMELVATIAValueSet(keyName), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                value = defaultValue;
            return Math.Max(box.Minimum, Math.Min(box.Maximum, value));
        }

        private void frmMELVATIASnapManager_Load(object sender, EventArgs e)
        {
            // The defaults are those ReInitializeAgents uses for empty settings.
            numR.Value = ReadNumber("SnapColorR", 0, numR);
            numG.Value = ReadNumber("SnapColorG", 200, numG);
            numB.Value = ReadNumber("SnapColorB", 0, numB);
            numSize.Value = ReadNumber("SnapMarkerSize", 8, numSize);
            numTolerance.Value = ReadNumber("SnapTolerance", 2, numTolerance);
            chkSKey.Checked = mSnapDataM.ReadMELVATIAValueSet("SnapKeySDown").Equals("y");

            mSnapSets = mSnapDataM.getSnapSetsFromMap() ?? new SnapSetItem[0];
            foreach (SnapSetItem item in mSnapSets)
            {
                gridLayers.Rows.Add(item.LayerChiName, item.Vertex == SnapPartEnable.yes, item.Boundary == SnapPartEnable.yes,
                    item.Midpoint == SnapPartEnable.yes, item.Centroid == SnapPartEnable.yes, item.Endpoint == SnapPartEnable.yes);
            }
        }

        private string PartFlag(int row, string column)
        {
            object value = gridLayers.Rows[row].Cells[column].Value;
            return (value is bool && (bool)value) ? "1" : "0";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            gridLayers.EndEdit();
            List<SnapSetDBItem> items = new List<SnapSetDBItem>();
            for (int i = 0; i < mSnapSets.Length; i++)
            {
                SnapSetDBItem item = new SnapSetDBItem();
                item.FeatClassName = mSnapSets[i].LayerEngName;
                item.LayerChiName = mSnapSets[i].LayerChiName ?? "";
                item.Vertex = PartFlag(i, "Vertex");
                item.Boundary = PartFlag(i, "Boundary");
                item.Midpoint = PartFlag(i, "Midpoint");
                item.Centroid = PartFlag(i, "Centroid");
                item.Endpoint = PartFlag(i, "Endpoint");
                items.Add(item);
            }
            mSnapDataM.UpdateSetTable(items.ToArray());
            mSnapDataM.UpdateMELVATIAValueSet("SnapColorR", ((int)numR.Value).ToString());
            mSnapDataM.UpdateMELVATIAValueSet("SnapColorG", ((int)numG.Value).ToString());
            mSnapDataM.UpdateMELVATIAValueSet("SnapColorB", ((int)numB.Value).ToString());
            mSnapDataM.UpdateMELVATIAValueSet("SnapMarkerSize", numSize.Value.ToString(CultureInfo.InvariantCulture));
            mSnapDataM.UpdateMELVATIAValueSet("SnapTolerance", numTolerance.Value.ToString(CultureInfo.InvariantCulture));
            mSnapDataM.UpdateMELVATIAValueSet("SnapKeySDown", chkSKey.Checked ? "y" : "n");
            if (NeedReInitializeAgentsFromDB != null)
                NeedReInitializeAgentsFromDB();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
