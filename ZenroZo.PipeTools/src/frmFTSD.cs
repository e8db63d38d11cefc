/*
 * A fixed dialog that shows four read-only values: pipe type, depth, standard value and result.
 * Callers set the write-only properties PipeType, Deep, GB and Result, then must call init to copy
 * them into the text boxes. Setting a property after init does not refresh the display. Button1 is
 * also the form's CancelButton, so Esc closes the dialog as well.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    public class frmFTSD : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        // Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Only a disposing call releases the designer's component container; the finalizer
            // path leaves it alone.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.TextBox TextBox_Result;
        internal System.Windows.Forms.TextBox TextBox_GB;
        internal System.Windows.Forms.TextBox TextBox_Deep;
        internal System.Windows.Forms.TextBox TextBox_Type;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label1;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFTSD));
            this.Button1 = new System.Windows.Forms.Button();
            this.TextBox_Result = new System.Windows.Forms.TextBox();
            this.TextBox_GB = new System.Windows.Forms.TextBox();
            this.TextBox_Deep = new System.Windows.Forms.TextBox();
            this.TextBox_Type = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Button1
            // 
            this.Button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button1.Location = new System.Drawing.Point(140, 118);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(71, 24);
            this.Button1.TabIndex = 17;
            this.Button1.Text = "确定";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // TextBox_Result
            // 
            this.TextBox_Result.Location = new System.Drawing.Point(108, 91);
            this.TextBox_Result.Name = "TextBox_Result";
            this.TextBox_Result.ReadOnly = true;
            this.TextBox_Result.Size = new System.Drawing.Size(118, 21);
            this.TextBox_Result.TabIndex = 16;
            // 
            // TextBox_GB
            // 
            this.TextBox_GB.Location = new System.Drawing.Point(108, 64);
            this.TextBox_GB.Name = "TextBox_GB";
            this.TextBox_GB.ReadOnly = true;
            this.TextBox_GB.Size = new System.Drawing.Size(118, 21);
            this.TextBox_GB.TabIndex = 15;
            // 
            // TextBox_Deep
            // 
            this.TextBox_Deep.Location = new System.Drawing.Point(108, 37);
            this.TextBox_Deep.Name = "TextBox_Deep";
            this.TextBox_Deep.ReadOnly = true;
            this.TextBox_Deep.Size = new System.Drawing.Size(118, 21);
            this.TextBox_Deep.TabIndex = 14;
            // 
            // TextBox_Type
            // 
            this.TextBox_Type.Location = new System.Drawing.Point(108, 12);
            this.TextBox_Type.Name = "TextBox_Type";
            this.TextBox_Type.ReadOnly = true;
            this.TextBox_Type.Size = new System.Drawing.Size(118, 21);
            this.TextBox_Type.TabIndex = 13;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label4.Location = new System.Drawing.Point(17, 96);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(89, 12);
            this.Label4.TabIndex = 12;
            this.Label4.Text = "是否符合规范：";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label3.Location = new System.Drawing.Point(18, 65);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(89, 12);
            this.Label3.TabIndex = 11;
            this.Label3.Text = "国家覆土规范：";
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label2.Location = new System.Drawing.Point(66, 40);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(41, 12);
            this.Label2.TabIndex = 10;
            this.Label2.Text = "埋深：";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Label1.Location = new System.Drawing.Point(42, 13);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(66, 19);
            this.Label1.TabIndex = 9;
            this.Label1.Text = "管线类型：";
            this.Label1.UseCompatibleTextRendering = true;
            // 
            // frmFTSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button1;
            this.ClientSize = new System.Drawing.Size(237, 147);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.TextBox_Result);
            this.Controls.Add(this.TextBox_GB);
            this.Controls.Add(this.TextBox_Deep);
            this.Controls.Add(this.TextBox_Type);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFTSD";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "覆土深度分析";
            this.Load += new System.EventHandler(this.frmFTSD_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region

        /// <summary>
        /// 管线类型
        /// </summary>
        public string PipeType
        {
            // Write-only, so the value stays in m_Type until init displays it.
            set { m_Type = value; }
        }

        string m_Type;
        /// <summary>
        /// 埋深
        /// </summary>
        public string Deep
        {
            set { m_Deep = value; }
        }

        string m_Deep;
        /// <summary>
        /// 国家规范值
        /// </summary>
        public string GB
        {
            set { m_GB = value; }
        }
        string m_GB;
        /// <summary>
        /// 输出结果
        /// </summary>
        public string Result
        {
            set { m_Result = value; }
        }

        string m_Result;
        #endregion

        public frmFTSD()
        {
            InitializeComponent();
        }
        private void frmFTSD_Load(object sender, EventArgs e)
        {
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Button1 carries DialogResult.Cancel, so under ShowDialog the caller sees Cancel.
            this.Close();
        }

        public void init()
        {
            // A property that was never set leaves its box empty, because null assigned to
            // TextBox.Text gives an empty string.
            this.TextBox_Deep.Text = m_Deep;
            this.TextBox_Type.Text = m_Type;
            this.TextBox_GB.Text = m_GB;
            this.TextBox_Result.Text = m_Result;

        }
    }
}
