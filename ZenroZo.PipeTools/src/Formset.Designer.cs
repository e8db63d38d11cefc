namespace ZenroZo.PipeTools
{
    partial class Formset
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Formset));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.setfeildtxt = new DevExpress.XtraEditors.TextEdit();
            this.treeView2 = new System.Windows.Forms.TreeView();
            this.yearset = new DevExpress.XtraEditors.SpinEdit();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.btdel = new DevExpress.XtraEditors.SimpleButton();
            this.bttijiao = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dengjitxt = new DevExpress.XtraEditors.TextEdit();
            this.lifeset = new DevExpress.XtraEditors.SpinEdit();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.CZclear = new DevExpress.XtraEditors.SimpleButton();
            this.CZdel = new DevExpress.XtraEditors.SimpleButton();
            this.CZtijiao = new DevExpress.XtraEditors.SimpleButton();
            this.CZadd = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DRcannel = new DevExpress.XtraEditors.SimpleButton();
            this.DRok = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setfeildtxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearset.Properties)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dengjitxt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lifeset.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.setfeildtxt);
            this.groupBox1.Controls.Add(this.treeView2);
            this.groupBox1.Controls.Add(this.yearset);
            this.groupBox1.Controls.Add(this.simpleButton4);
            this.groupBox1.Controls.Add(this.btdel);
            this.groupBox1.Controls.Add(this.bttijiao);
            this.groupBox1.Controls.Add(this.simpleButton1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(215, 373);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "材质年限配置";
            // 
            // setfeildtxt
            // 
            this.setfeildtxt.Location = new System.Drawing.Point(138, 53);
            this.setfeildtxt.Name = "setfeildtxt";
            this.setfeildtxt.Size = new System.Drawing.Size(70, 21);
            this.setfeildtxt.TabIndex = 15;
            // 
            // treeView2
            // 
            this.treeView2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView2.CheckBoxes = true;
            this.treeView2.Location = new System.Drawing.Point(7, 20);
            this.treeView2.Name = "treeView2";
            this.treeView2.Size = new System.Drawing.Size(108, 338);
            this.treeView2.TabIndex = 15;
            this.treeView2.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView2_AfterSelect);
            // 
            // yearset
            // 
            this.yearset.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.yearset.Enabled = false;
            this.yearset.Location = new System.Drawing.Point(138, 110);
            this.yearset.Name = "yearset";
            this.yearset.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.yearset.Properties.Appearance.Options.UseForeColor = true;
            this.yearset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.yearset.Size = new System.Drawing.Size(70, 21);
            this.yearset.TabIndex = 2;
            // 
            // simpleButton4
            // 
            this.simpleButton4.Location = new System.Drawing.Point(125, 285);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(66, 29);
            this.simpleButton4.TabIndex = 6;
            this.simpleButton4.Text = "取消(&C)";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // btdel
            // 
            this.btdel.Location = new System.Drawing.Point(125, 244);
            this.btdel.Name = "btdel";
            this.btdel.Size = new System.Drawing.Size(66, 29);
            this.btdel.TabIndex = 5;
            this.btdel.Text = "删除(&D)";
            this.btdel.Click += new System.EventHandler(this.btdel_Click);
            // 
            // bttijiao
            // 
            this.bttijiao.Enabled = false;
            this.bttijiao.Location = new System.Drawing.Point(125, 203);
            this.bttijiao.Name = "bttijiao";
            this.bttijiao.Size = new System.Drawing.Size(66, 29);
            this.bttijiao.TabIndex = 4;
            this.bttijiao.Text = "提交(&S)";
            this.bttijiao.Click += new System.EventHandler(this.bttijiao_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(125, 162);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(66, 29);
            this.simpleButton1.TabIndex = 3;
            this.simpleButton1.Text = "添加(&A)";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(122, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "年限(年)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(122, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "材质";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dengjitxt);
            this.groupBox2.Controls.Add(this.lifeset);
            this.groupBox2.Controls.Add(this.treeView1);
            this.groupBox2.Controls.Add(this.CZclear);
            this.groupBox2.Controls.Add(this.CZdel);
            this.groupBox2.Controls.Add(this.CZtijiao);
            this.groupBox2.Controls.Add(this.CZadd);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(222, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(222, 373);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管线寿命配置";
            // 
            // dengjitxt
            // 
            this.dengjitxt.Location = new System.Drawing.Point(142, 53);
            this.dengjitxt.Name = "dengjitxt";
            this.dengjitxt.Size = new System.Drawing.Size(64, 21);
            this.dengjitxt.TabIndex = 15;
            // 
            // lifeset
            // 
            this.lifeset.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.lifeset.Enabled = false;
            this.lifeset.Location = new System.Drawing.Point(142, 110);
            this.lifeset.Name = "lifeset";
            this.lifeset.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lifeset.Properties.Appearance.Options.UseForeColor = true;
            this.lifeset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.lifeset.Size = new System.Drawing.Size(70, 21);
            this.lifeset.TabIndex = 9;
            // 
            // treeView1
            // 
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.treeView1.CheckBoxes = true;
            this.treeView1.Location = new System.Drawing.Point(3, 20);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(108, 338);
            this.treeView1.TabIndex = 7;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.DoubleClick += new System.EventHandler(this.treeView1_DoubleClick);
            // 
            // CZclear
            // 
            this.CZclear.Location = new System.Drawing.Point(142, 285);
            this.CZclear.Name = "CZclear";
            this.CZclear.Size = new System.Drawing.Size(66, 29);
            this.CZclear.TabIndex = 13;
            this.CZclear.Text = "取消(&V)";
            this.CZclear.Click += new System.EventHandler(this.CZclear_Click);
            // 
            // CZdel
            // 
            this.CZdel.Location = new System.Drawing.Point(142, 244);
            this.CZdel.Name = "CZdel";
            this.CZdel.Size = new System.Drawing.Size(66, 29);
            this.CZdel.TabIndex = 12;
            this.CZdel.Text = "删除(&E)";
            this.CZdel.Click += new System.EventHandler(this.CZdel_Click);
            // 
            // CZtijiao
            // 
            this.CZtijiao.Enabled = false;
            this.CZtijiao.Location = new System.Drawing.Point(142, 203);
            this.CZtijiao.Name = "CZtijiao";
            this.CZtijiao.Size = new System.Drawing.Size(66, 29);
            this.CZtijiao.TabIndex = 11;
            this.CZtijiao.Text = "提交(&U)";
            this.CZtijiao.Click += new System.EventHandler(this.CZtijiao_Click);
            // 
            // CZadd
            // 
            this.CZadd.Location = new System.Drawing.Point(142, 162);
            this.CZadd.Name = "CZadd";
            this.CZadd.Size = new System.Drawing.Size(66, 29);
            this.CZadd.TabIndex = 10;
            this.CZadd.Text = "添加(&I)";
            this.CZadd.Click += new System.EventHandler(this.CZadd_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(119, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 14);
            this.label4.TabIndex = 14;
            this.label4.Text = "预警描述";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(118, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 13;
            this.label3.Text = "剩余寿命(月)";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.DRcannel);
            this.panel1.Controls.Add(this.DRok);
            this.panel1.Location = new System.Drawing.Point(3, 383);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(439, 56);
            this.panel1.TabIndex = 2;
            // 
            // DRcannel
            // 
            this.DRcannel.Location = new System.Drawing.Point(294, 15);
            this.DRcannel.Name = "DRcannel";
            this.DRcannel.Size = new System.Drawing.Size(104, 28);
            this.DRcannel.TabIndex = 14;
            this.DRcannel.Text = "退出(&Q)";
            this.DRcannel.Click += new System.EventHandler(this.DRcannel_Click);
            // 
            // DRok
            // 
            this.DRok.Location = new System.Drawing.Point(42, 15);
            this.DRok.Name = "DRok";
            this.DRok.Size = new System.Drawing.Size(104, 28);
            this.DRok.TabIndex = 15;
            this.DRok.Text = "确定(&O)";
            this.DRok.Click += new System.EventHandler(this.DRok_Click);
            // 
            // Formset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(447, 453);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Formset";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "寿命分析配置界面";
            this.Load += new System.EventHandler(this.Formset_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.setfeildtxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yearset.Properties)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dengjitxt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lifeset.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton btdel;
        private DevExpress.XtraEditors.SimpleButton bttijiao;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton DRcannel;
        private DevExpress.XtraEditors.SimpleButton DRok;
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SimpleButton CZclear;
        private DevExpress.XtraEditors.SimpleButton CZdel;
        private DevExpress.XtraEditors.SimpleButton CZtijiao;
        private DevExpress.XtraEditors.SimpleButton CZadd;
        private System.Windows.Forms.TreeView treeView1;
        private DevExpress.XtraEditors.SpinEdit yearset;
        private DevExpress.XtraEditors.SpinEdit lifeset;
        private System.Windows.Forms.TreeView treeView2;
        private DevExpress.XtraEditors.TextEdit setfeildtxt;
        private DevExpress.XtraEditors.TextEdit dengjitxt;
    }
}
