namespace ZenroZo.PipeTools
{
    partial class frmAssistDesign
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAssistDesign));
            this.assistDesign1 = new ZenroZo.PipeTools.辅助设计.AssistDesign();
            this.SuspendLayout();
            // 
            // assistDesign1
            // 
            this.assistDesign1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.assistDesign1.Location = new System.Drawing.Point(0, 0);
            this.assistDesign1.Name = "assistDesign1";
            this.assistDesign1.Size = new System.Drawing.Size(163, 341);
            this.assistDesign1.TabIndex = 0;
            // 
            // frmAssistDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(163, 341);
            this.Controls.Add(this.assistDesign1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAssistDesign";
            this.Text = "辅助设计";
            this.Load += new System.EventHandler(this.frmAssistDesign_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAssistDesign_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private ZenroZo.PipeTools.辅助设计.AssistDesign assistDesign1;
    }
}
