using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenroZo.CydeTix
{
    /// <summary>
    /// Asked once when edits are saved (Common.SaveEdit): whether the deleted features are archived
    /// into their "H_" history classes (YESORNO), and the kind of change recorded with them (SJLX).
    /// </summary>
    public class YESORNOFrm : XtraForm
    {
        private LabelControl labelAsk;
        private LabelControl labelSJLX;
        private TextEdit textSJLX;
        private SimpleButton buttonYes;
        private SimpleButton buttonNo;
        private bool m_YESORNO = false;

        public YESORNOFrm()
        {
            InitializeComponent();
        }

        /// <summary>True when the user chose to archive the deleted features.</summary>
        public bool YESORNO
        {
            get { return m_YESORNO; }
        }

        /// <summary>Kind of change (事件类型) recorded with the archived features.</summary>
        public string SJLX
        {
            get { return textSJLX.Text.Trim(); }
        }

        private void InitializeComponent()
        {
            this.labelAsk = new LabelControl();
            this.labelSJLX = new LabelControl();
            this.textSJLX = new TextEdit();
            this.buttonYes = new SimpleButton();
            this.buttonNo = new SimpleButton();
            this.SuspendLayout();
            this.labelAsk.Location = new Point(16, 16);
            this.labelAsk.Name = "labelAsk";
            this.labelAsk.Text = "是否将删除的要素存入历史库？";
            this.labelSJLX.Location = new Point(16, 48);
            this.labelSJLX.Name = "labelSJLX";
            this.labelSJLX.Text = "事件类型：";
            this.textSJLX.Location = new Point(90, 45);
            this.textSJLX.Name = "textSJLX";
            this.textSJLX.Size = new Size(170, 21);
            this.buttonYes.Location = new Point(90, 84);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new Size(75, 23);
            this.buttonYes.Text = "是";
            this.buttonYes.Click += new EventHandler(this.buttonYes_Click);
            this.buttonNo.Location = new Point(185, 84);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new Size(75, 23);
            this.buttonNo.Text = "否";
            this.buttonNo.Click += new EventHandler(this.buttonNo_Click);
            this.ClientSize = new Size(280, 122);
            this.Controls.Add(this.labelAsk);
            this.Controls.Add(this.labelSJLX);
            this.Controls.Add(this.textSJLX);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.buttonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Name = "YESORNOFrm";
            this.Text = "保存编辑";
            this.ResumeLayout(false);
        }

        private void buttonYes_Click(object sender, EventArgs e)
        {
            m_YESORNO = true;
            this.Close();
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            m_YESORNO = false;
            this.Close();
        }
    }
}
