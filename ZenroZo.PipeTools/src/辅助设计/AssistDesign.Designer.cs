namespace ZenroZo.PipeTools.辅助设计
{
    partial class AssistDesign
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxEdit_PipeType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_Rect = new DevExpress.XtraEditors.SimpleButton();
            this.textEdit_DS = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit_Press = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_DType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButton_PZ = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_CZ = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_SP = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Move = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_DrawPolyline = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_PipeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Press.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxEdit_PipeType
            // 
            this.comboBoxEdit_PipeType.Location = new System.Drawing.Point(65, 24);
            this.comboBoxEdit_PipeType.Name = "comboBoxEdit_PipeType";
            this.comboBoxEdit_PipeType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_PipeType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_PipeType.Size = new System.Drawing.Size(91, 21);
            this.comboBoxEdit_PipeType.TabIndex = 0;
            this.comboBoxEdit_PipeType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_PipeType_SelectedIndexChanged);
            // 
            // simpleButton_Rect
            // 
            this.simpleButton_Rect.Location = new System.Drawing.Point(30, 39);
            this.simpleButton_Rect.Name = "simpleButton_Rect";
            this.simpleButton_Rect.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_Rect.TabIndex = 1;
            this.simpleButton_Rect.Text = "净距分析(&A)";
            this.simpleButton_Rect.Click += new System.EventHandler(this.simpleButton_Rect_Click);
            // 
            // textEdit_DS
            // 
            this.textEdit_DS.EditValue = "300";
            this.textEdit_DS.Location = new System.Drawing.Point(65, 79);
            this.textEdit_DS.Name = "textEdit_DS";
            this.textEdit_DS.Size = new System.Drawing.Size(91, 21);
            this.textEdit_DS.TabIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(37, 82);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "管径";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(8, 111);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(53, 14);
            this.labelControl2.TabIndex = 5;
            this.labelControl2.Text = "电压/压力";
            // 
            // textEdit_Press
            // 
            this.textEdit_Press.Location = new System.Drawing.Point(65, 108);
            this.textEdit_Press.Name = "textEdit_Press";
            this.textEdit_Press.Size = new System.Drawing.Size(91, 21);
            this.textEdit_Press.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 27);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(48, 14);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "管线类型";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(14, 54);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(48, 14);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "埋设类型";
            // 
            // comboBoxEdit_DType
            // 
            this.comboBoxEdit_DType.Location = new System.Drawing.Point(65, 51);
            this.comboBoxEdit_DType.Name = "comboBoxEdit_DType";
            this.comboBoxEdit_DType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_DType.Size = new System.Drawing.Size(91, 21);
            this.comboBoxEdit_DType.TabIndex = 7;
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.Controls.Add(this.comboBoxEdit_PipeType);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.textEdit_DS);
            this.groupControl1.Controls.Add(this.comboBoxEdit_DType);
            this.groupControl1.Controls.Add(this.labelControl1);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Controls.Add(this.textEdit_Press);
            this.groupControl1.Controls.Add(this.labelControl2);
            this.groupControl1.Location = new System.Drawing.Point(-1, -1);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(161, 146);
            this.groupControl1.TabIndex = 9;
            this.groupControl1.Text = "类型";
            // 
            // groupControl2
            // 
            this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl2.Controls.Add(this.simpleButton_PZ);
            this.groupControl2.Controls.Add(this.simpleButton_CZ);
            this.groupControl2.Controls.Add(this.simpleButton_SP);
            this.groupControl2.Controls.Add(this.simpleButton_Clear);
            this.groupControl2.Controls.Add(this.simpleButton_Move);
            this.groupControl2.Controls.Add(this.simpleButton_DrawPolyline);
            this.groupControl2.Controls.Add(this.simpleButton_Rect);
            this.groupControl2.Location = new System.Drawing.Point(-1, 144);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(161, 291);
            this.groupControl2.TabIndex = 10;
            this.groupControl2.Text = "操作";
            // 
            // simpleButton_PZ
            // 
            this.simpleButton_PZ.Location = new System.Drawing.Point(30, 253);
            this.simpleButton_PZ.Name = "simpleButton_PZ";
            this.simpleButton_PZ.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_PZ.TabIndex = 7;
            this.simpleButton_PZ.Text = "碰撞分析(&P)";
            this.simpleButton_PZ.Visible = false;
            // 
            // simpleButton_CZ
            // 
            this.simpleButton_CZ.Location = new System.Drawing.Point(31, 215);
            this.simpleButton_CZ.Name = "simpleButton_CZ";
            this.simpleButton_CZ.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_CZ.TabIndex = 6;
            this.simpleButton_CZ.Text = "垂直净距分析(&U)";
            this.simpleButton_CZ.Visible = false;
            // 
            // simpleButton_SP
            // 
            this.simpleButton_SP.Location = new System.Drawing.Point(30, 181);
            this.simpleButton_SP.Name = "simpleButton_SP";
            this.simpleButton_SP.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_SP.TabIndex = 5;
            this.simpleButton_SP.Text = "水平净距分析(&L)";
            this.simpleButton_SP.Visible = false;
            this.simpleButton_SP.Click += new System.EventHandler(this.simpleButton_SP_Click);
            // 
            // simpleButton_Clear
            // 
            this.simpleButton_Clear.Location = new System.Drawing.Point(31, 111);
            this.simpleButton_Clear.Name = "simpleButton_Clear";
            this.simpleButton_Clear.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_Clear.TabIndex = 4;
            this.simpleButton_Clear.Text = "清除痕迹(&C)";
            this.simpleButton_Clear.Click += new System.EventHandler(this.simpleButton_Clear_Click);
            // 
            // simpleButton_Move
            // 
            this.simpleButton_Move.Location = new System.Drawing.Point(30, 147);
            this.simpleButton_Move.Name = "simpleButton_Move";
            this.simpleButton_Move.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_Move.TabIndex = 3;
            this.simpleButton_Move.Text = "数据迁移(&M)";
            this.simpleButton_Move.Click += new System.EventHandler(this.simpleButton_Move_Click);
            // 
            // simpleButton_DrawPolyline
            // 
            this.simpleButton_DrawPolyline.Location = new System.Drawing.Point(30, 74);
            this.simpleButton_DrawPolyline.Name = "simpleButton_DrawPolyline";
            this.simpleButton_DrawPolyline.Size = new System.Drawing.Size(103, 23);
            this.simpleButton_DrawPolyline.TabIndex = 2;
            this.simpleButton_DrawPolyline.Text = "画线(&D)";
            this.simpleButton_DrawPolyline.Click += new System.EventHandler(this.simpleButton_DrawPolyline_Click);
            // 
            // AssistDesign
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "AssistDesign";
            this.Size = new System.Drawing.Size(159, 435);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_PipeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_DS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Press.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_DType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_PipeType;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Rect;
        private DevExpress.XtraEditors.TextEdit textEdit_DS;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEdit_Press;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DType;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_DrawPolyline;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Move;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clear;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SP;
        private DevExpress.XtraEditors.SimpleButton simpleButton_PZ;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CZ;
    }
}
