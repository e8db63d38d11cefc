namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    partial class frmPointErr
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPointErr));
            this.btnModify = new System.Windows.Forms.Button();
            this.lbl_Err = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBox_OFFSET = new DevExpress.XtraEditors.DateEdit();
            this.textBox_BZ = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBox_PJ = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_PXJDH = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_JDJB = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_QSDW = new System.Windows.Forms.TextBox();
            this.label44 = new System.Windows.Forms.Label();
            this.textBox_KCDW = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.textBox_PsTyle = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.textBox_ExpNo = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.textBox_S_Code = new System.Windows.Forms.TextBox();
            this.textBox_PMA = new System.Windows.Forms.TextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.textBox_PDS = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.textBox_MapNo = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBox_MapNumber = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBox_Rotang = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBox_BDeep = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.textBox_PointCode = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.textBox_Subsid = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.textBox_Feature = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBox_H = new System.Windows.Forms.TextBox();
            this.textBox_Y = new System.Windows.Forms.TextBox();
            this.label40 = new System.Windows.Forms.Label();
            this.textBox_X = new System.Windows.Forms.TextBox();
            this.label41 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_OFFSET.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_OFFSET.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnModify
            // 
            this.btnModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModify.Location = new System.Drawing.Point(233, 500);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(157, 35);
            this.btnModify.TabIndex = 5;
            this.btnModify.Text = "修改提交";
            this.btnModify.UseVisualStyleBackColor = true;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // lbl_Err
            // 
            this.lbl_Err.AutoSize = true;
            this.lbl_Err.Location = new System.Drawing.Point(22, 13);
            this.lbl_Err.Name = "lbl_Err";
            this.lbl_Err.Size = new System.Drawing.Size(67, 14);
            this.lbl_Err.TabIndex = 0;
            this.lbl_Err.Text = "错误信息：";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.textBox_OFFSET);
            this.groupBox2.Controls.Add(this.textBox_BZ);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.textBox_PJ);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBox_PXJDH);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.textBox_JDJB);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.textBox_QSDW);
            this.groupBox2.Controls.Add(this.label44);
            this.groupBox2.Controls.Add(this.textBox_KCDW);
            this.groupBox2.Controls.Add(this.label43);
            this.groupBox2.Controls.Add(this.textBox_PsTyle);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBox_ExpNo);
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.label25);
            this.groupBox2.Controls.Add(this.textBox_S_Code);
            this.groupBox2.Controls.Add(this.textBox_PMA);
            this.groupBox2.Controls.Add(this.label27);
            this.groupBox2.Controls.Add(this.label28);
            this.groupBox2.Controls.Add(this.textBox_PDS);
            this.groupBox2.Controls.Add(this.label29);
            this.groupBox2.Controls.Add(this.textBox_MapNo);
            this.groupBox2.Controls.Add(this.label30);
            this.groupBox2.Controls.Add(this.textBox_MapNumber);
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.textBox_Rotang);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.textBox_BDeep);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.textBox_PointCode);
            this.groupBox2.Controls.Add(this.label34);
            this.groupBox2.Controls.Add(this.label37);
            this.groupBox2.Controls.Add(this.textBox_Subsid);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.textBox_Feature);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.textBox_H);
            this.groupBox2.Controls.Add(this.textBox_Y);
            this.groupBox2.Controls.Add(this.label40);
            this.groupBox2.Controls.Add(this.textBox_X);
            this.groupBox2.Controls.Add(this.label41);
            this.groupBox2.Location = new System.Drawing.Point(22, 33);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(551, 461);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "管点信息";
            // 
            // textBox_OFFSET
            // 
            this.textBox_OFFSET.EditValue = null;
            this.textBox_OFFSET.Location = new System.Drawing.Point(376, 219);
            this.textBox_OFFSET.Name = "textBox_OFFSET";
            this.textBox_OFFSET.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textBox_OFFSET.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textBox_OFFSET.Size = new System.Drawing.Size(159, 21);
            this.textBox_OFFSET.TabIndex = 54;
            // 
            // textBox_BZ
            // 
            this.textBox_BZ.Location = new System.Drawing.Point(106, 420);
            this.textBox_BZ.Name = "textBox_BZ";
            this.textBox_BZ.Size = new System.Drawing.Size(427, 22);
            this.textBox_BZ.TabIndex = 53;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(48, 423);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 14);
            this.label4.TabIndex = 52;
            this.label4.Text = "备注：";
            // 
            // textBox_PJ
            // 
            this.textBox_PJ.Location = new System.Drawing.Point(106, 388);
            this.textBox_PJ.Name = "textBox_PJ";
            this.textBox_PJ.Size = new System.Drawing.Size(153, 22);
            this.textBox_PJ.TabIndex = 51;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 392);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 14);
            this.label3.TabIndex = 50;
            this.label3.Text = "偏距：";
            // 
            // textBox_PXJDH
            // 
            this.textBox_PXJDH.Location = new System.Drawing.Point(106, 357);
            this.textBox_PXJDH.Name = "textBox_PXJDH";
            this.textBox_PXJDH.Size = new System.Drawing.Size(153, 22);
            this.textBox_PXJDH.TabIndex = 49;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 362);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 14);
            this.label2.TabIndex = 48;
            this.label2.Text = "偏心井点号：";
            // 
            // textBox_JDJB
            // 
            this.textBox_JDJB.Location = new System.Drawing.Point(376, 357);
            this.textBox_JDJB.Name = "textBox_JDJB";
            this.textBox_JDJB.Size = new System.Drawing.Size(158, 22);
            this.textBox_JDJB.TabIndex = 47;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(288, 362);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 14);
            this.label1.TabIndex = 46;
            this.label1.Text = "精度级别：";
            // 
            // textBox_QSDW
            // 
            this.textBox_QSDW.Location = new System.Drawing.Point(107, 175);
            this.textBox_QSDW.Name = "textBox_QSDW";
            this.textBox_QSDW.Size = new System.Drawing.Size(426, 22);
            this.textBox_QSDW.TabIndex = 45;
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(20, 181);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(67, 14);
            this.label44.TabIndex = 44;
            this.label44.Text = "权属单位：";
            // 
            // textBox_KCDW
            // 
            this.textBox_KCDW.Location = new System.Drawing.Point(107, 143);
            this.textBox_KCDW.Name = "textBox_KCDW";
            this.textBox_KCDW.Size = new System.Drawing.Size(426, 22);
            this.textBox_KCDW.TabIndex = 43;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(21, 148);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(67, 14);
            this.label43.TabIndex = 42;
            this.label43.Text = "勘测单位：";
            // 
            // textBox_PsTyle
            // 
            this.textBox_PsTyle.Location = new System.Drawing.Point(106, 286);
            this.textBox_PsTyle.Name = "textBox_PsTyle";
            this.textBox_PsTyle.Size = new System.Drawing.Size(152, 22);
            this.textBox_PsTyle.TabIndex = 39;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(24, 289);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(67, 14);
            this.label23.TabIndex = 38;
            this.label23.Text = "井盖类型：";
            // 
            // textBox_ExpNo
            // 
            this.textBox_ExpNo.Location = new System.Drawing.Point(106, 24);
            this.textBox_ExpNo.Name = "textBox_ExpNo";
            this.textBox_ExpNo.Size = new System.Drawing.Size(130, 22);
            this.textBox_ExpNo.TabIndex = 37;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(24, 28);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(67, 14);
            this.label24.TabIndex = 36;
            this.label24.Text = "管点编号：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(246, 65);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(27, 14);
            this.label25.TabIndex = 6;
            this.label25.Text = "H：";
            // 
            // textBox_S_Code
            // 
            this.textBox_S_Code.Location = new System.Drawing.Point(107, 105);
            this.textBox_S_Code.Name = "textBox_S_Code";
            this.textBox_S_Code.Size = new System.Drawing.Size(170, 22);
            this.textBox_S_Code.TabIndex = 31;
            // 
            // textBox_PMA
            // 
            this.textBox_PMA.Location = new System.Drawing.Point(107, 321);
            this.textBox_PMA.Name = "textBox_PMA";
            this.textBox_PMA.Size = new System.Drawing.Size(152, 22);
            this.textBox_PMA.TabIndex = 33;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(22, 329);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 14);
            this.label27.TabIndex = 32;
            this.label27.Text = "井盖材质：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(24, 113);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(67, 14);
            this.label28.TabIndex = 30;
            this.label28.Text = "工程编号：";
            // 
            // textBox_PDS
            // 
            this.textBox_PDS.Location = new System.Drawing.Point(376, 289);
            this.textBox_PDS.Name = "textBox_PDS";
            this.textBox_PDS.Size = new System.Drawing.Size(158, 22);
            this.textBox_PDS.TabIndex = 29;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(288, 294);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(67, 14);
            this.label29.TabIndex = 28;
            this.label29.Text = "井盖规格：";
            // 
            // textBox_MapNo
            // 
            this.textBox_MapNo.Location = new System.Drawing.Point(106, 62);
            this.textBox_MapNo.Name = "textBox_MapNo";
            this.textBox_MapNo.Size = new System.Drawing.Size(129, 22);
            this.textBox_MapNo.TabIndex = 27;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(24, 66);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(67, 14);
            this.label30.TabIndex = 26;
            this.label30.Text = "测量点号：";
            // 
            // textBox_MapNumber
            // 
            this.textBox_MapNumber.Location = new System.Drawing.Point(376, 254);
            this.textBox_MapNumber.Name = "textBox_MapNumber";
            this.textBox_MapNumber.Size = new System.Drawing.Size(158, 22);
            this.textBox_MapNumber.TabIndex = 25;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(304, 254);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 14);
            this.label31.TabIndex = 24;
            this.label31.Text = "图幅号：";
            // 
            // textBox_Rotang
            // 
            this.textBox_Rotang.Location = new System.Drawing.Point(107, 254);
            this.textBox_Rotang.Name = "textBox_Rotang";
            this.textBox_Rotang.Size = new System.Drawing.Size(152, 22);
            this.textBox_Rotang.TabIndex = 23;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(20, 254);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(67, 14);
            this.label32.TabIndex = 22;
            this.label32.Text = "旋转角度：";
            // 
            // textBox_BDeep
            // 
            this.textBox_BDeep.Location = new System.Drawing.Point(376, 324);
            this.textBox_BDeep.Name = "textBox_BDeep";
            this.textBox_BDeep.Size = new System.Drawing.Size(158, 22);
            this.textBox_BDeep.TabIndex = 21;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(288, 329);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(67, 14);
            this.label33.TabIndex = 20;
            this.label33.Text = "井底埋深：";
            // 
            // textBox_PointCode
            // 
            this.textBox_PointCode.Location = new System.Drawing.Point(107, 219);
            this.textBox_PointCode.Name = "textBox_PointCode";
            this.textBox_PointCode.Size = new System.Drawing.Size(152, 22);
            this.textBox_PointCode.TabIndex = 19;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(20, 219);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(67, 14);
            this.label34.TabIndex = 18;
            this.label34.Text = "要素代码：";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(290, 223);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(67, 14);
            this.label37.TabIndex = 12;
            this.label37.Text = "建设日期：";
            // 
            // textBox_Subsid
            // 
            this.textBox_Subsid.Location = new System.Drawing.Point(376, 105);
            this.textBox_Subsid.Name = "textBox_Subsid";
            this.textBox_Subsid.Size = new System.Drawing.Size(158, 22);
            this.textBox_Subsid.TabIndex = 11;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(316, 110);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(55, 14);
            this.label38.TabIndex = 10;
            this.label38.Text = "附属物：";
            // 
            // textBox_Feature
            // 
            this.textBox_Feature.Location = new System.Drawing.Point(432, 59);
            this.textBox_Feature.Name = "textBox_Feature";
            this.textBox_Feature.Size = new System.Drawing.Size(102, 22);
            this.textBox_Feature.TabIndex = 9;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(379, 64);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(43, 14);
            this.label39.TabIndex = 8;
            this.label39.Text = "特征：";
            // 
            // textBox_H
            // 
            this.textBox_H.Location = new System.Drawing.Point(282, 59);
            this.textBox_H.Name = "textBox_H";
            this.textBox_H.Size = new System.Drawing.Size(83, 22);
            this.textBox_H.TabIndex = 7;
            // 
            // textBox_Y
            // 
            this.textBox_Y.Location = new System.Drawing.Point(432, 24);
            this.textBox_Y.Name = "textBox_Y";
            this.textBox_Y.Size = new System.Drawing.Size(102, 22);
            this.textBox_Y.TabIndex = 5;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(397, 29);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(27, 14);
            this.label40.TabIndex = 4;
            this.label40.Text = "Y：";
            // 
            // textBox_X
            // 
            this.textBox_X.Location = new System.Drawing.Point(281, 22);
            this.textBox_X.Name = "textBox_X";
            this.textBox_X.Size = new System.Drawing.Size(84, 22);
            this.textBox_X.TabIndex = 3;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(247, 30);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(26, 14);
            this.label41.TabIndex = 2;
            this.label41.Text = "X：";
            // 
            // frmPointErr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 544);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.lbl_Err);
            this.Controls.Add(this.btnModify);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPointErr";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "管点信息修改";
            this.Load += new System.EventHandler(this.frmPointErr_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_OFFSET.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBox_OFFSET.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnModify;
        private System.Windows.Forms.Label lbl_Err;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.DateEdit textBox_OFFSET;
        private System.Windows.Forms.TextBox textBox_BZ;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBox_PJ;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_PXJDH;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_JDJB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_QSDW;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox textBox_KCDW;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox textBox_PsTyle;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox_ExpNo;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBox_S_Code;
        private System.Windows.Forms.TextBox textBox_PMA;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox textBox_PDS;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox textBox_MapNo;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox textBox_MapNumber;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox textBox_Rotang;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox textBox_BDeep;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBox_PointCode;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox textBox_Subsid;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBox_Feature;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBox_H;
        private System.Windows.Forms.TextBox textBox_Y;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBox_X;
        private System.Windows.Forms.Label label41;
    }
}
