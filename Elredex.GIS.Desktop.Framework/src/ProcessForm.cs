/*
 * A progress window that a long operation running on the UI thread drives through the public
 * update methods. Each update first pumps pending window messages, so the form repaints and the
 * Cancel button stays responsive. Cancel raises OnCancel and turns the button into Close, and
 * closing the form by any route raises OnCancel again. A detail pane is shown or hidden by growing
 * or shrinking the fixed-size window. The close-after-done checkbox is read from the current
 * user's registry on load and saved back on close.
 */
namespace Elredex.GIS.Desktop.Framework
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// 进度窗体
    /// </summary>
    public class ProcessForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing delegate for OnCancel; the click and closing handlers read it directly.
        /// </summary>
        private ProcessForm.OnCancelHandler m_OnCancel;
        /// <summary>
        /// Starts true, so Load opens the form expanded, which matches the designer's 314-pixel
        /// minimum and maximum height.
        /// </summary>
        private bool m_IsDetailVisible = true;

        /// <summary>
        /// 点击取消按钮
        /// </summary>
        public event OnCancelHandler OnCancel
        {
            add
            {
                OnCancelHandler onCancel = this.m_OnCancel;
                OnCancelHandler comparand;
                // Lock-free subscribe: the handler is combined with the delegate last read and
                // published only if the field still holds that delegate. If another thread changed
                // it meanwhile, CompareExchange returns the newer delegate and the loop retries
                // with it.
                do
                {
                    comparand = onCancel;
                    OnCancelHandler combined = (OnCancelHandler)Delegate.Combine(comparand, value);
                    onCancel = System.Threading.Interlocked.CompareExchange<ProcessForm.OnCancelHandler>(ref this.m_OnCancel, combined, comparand);
                }
                while (onCancel != comparand);
            }
            remove
            {
                OnCancelHandler onCancel = this.m_OnCancel;
                OnCancelHandler comparand;
                do
                {
                    // Same retry loop for unsubscribing; removing a handler that is not present
                    // leaves the delegate unchanged.
                    comparand = onCancel;
                    OnCancelHandler remaining = (OnCancelHandler)Delegate.Remove(comparand, value);
                    onCancel = System.Threading.Interlocked.CompareExchange<ProcessForm.OnCancelHandler>(ref this.m_OnCancel, remaining, comparand);
                }
                while (onCancel != comparand);
            }
        }

        /// <summary>
        /// 是否自动完成后关闭
        /// </summary>
        public bool IsCloseAfterDone
        {
            // Set from the registry on Load; the form itself never acts on it, so callers read it
            // to decide whether to close when done.
            get { return checkBox1.Checked; }
        }

        private System.ComponentModel.IContainer components = null;
        private CheckBox checkBox1;
        private ProgressBar progressBar1;
        private Label lblDescription;
        private Button btnCancel;
        private Button btnDetail;
        private TextBox txtDetail;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ProcessForm()
        {
            InitializeComponent();
        }

        private void ShowDetail()
        {
            // 314 is the expanded height that shows the detail text box; 135 keeps only the
            // description, bar, checkbox and buttons.
            this.Size = new Size(462, 314);
            m_IsDetailVisible = true;
            this.btnDetail.Text = "<< 详细信息";
        }

        private void HideDetail()
        {
            this.Size = new Size(462, 135);
            m_IsDetailVisible = false;
            this.btnDetail.Text = "详细信息 >>";
        }

        private void ProcessForm_Load(object sender, System.EventArgs e)
        {
            bool isCloseAfterDone = false;
            // Read from HKCU; when the key or value is absent, the option starts unchecked.
            string m_strRegister = @"SOFTWARE\" + @"ElredexGIS\ProcessForm\Setting";
            var keyIsCloseAfterDone = Registry.CurrentUser.OpenSubKey(m_strRegister, false);
            if (keyIsCloseAfterDone != null)
            {
                // The value is written as a string on close, and Convert.ToBoolean parses it back.
                isCloseAfterDone = Convert.ToBoolean(keyIsCloseAfterDone.GetValue("IsCloseAfterDone"));
            }
            this.checkBox1.Checked = isCloseAfterDone;

            if (m_IsDetailVisible == true)
            {
                this.Size = new Size(462, 314);
                this.btnDetail.Text = "<< 详细信息";
            }
            else
            {
                this.Size = new Size(462, 135);
                this.btnDetail.Text = "详细信息 >>";
            }
        }

        private void btnDetail_Click(object sender, System.EventArgs e)
        {
            // MinimumSize and MaximumSize are kept equal, so they are widened first to let the
            // size change, then pinned to the new size so the user cannot drag the window between
            // the two states.
            MaximumSize = new Size(462, 314);
            MinimumSize = new Size(462, 135);
            if (m_IsDetailVisible == true)
            {
                HideDetail();
            }
            else
            {
                ShowDetail();
            }
            MaximumSize = Size;
            MinimumSize = Size;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The button text serves as its state. When it reads 关闭 the form closes, and the check
            // below then fails because the text is unchanged.
            if (this.btnCancel.Text == "关闭")
            {
                this.Close();
            }
            if (this.btnCancel.Text == "取消")
            {
                // A Cancel click invokes the handlers and switches the button to 关闭, so the next
                // click closes the form.
                if (m_OnCancel != null)
                {
                    m_OnCancel();
                }
                this.btnCancel.Text = "关闭";
            }
        }

        #region 供外部调用的方法

        /// <summary>
        /// 设置进度条的最大值
        /// </summary>
        /// <param name="maxvalue"></param>
        public void SettingProcessBarMaxValue(int maxvalue)
        {
            // DoEvents lets the form repaint and handle clicks while the caller keeps the UI
            // thread busy; a Cancel click handler can therefore run before this call returns.
            Application.DoEvents();
            this.progressBar1.Maximum = maxvalue;
        }
        /// <summary>
        /// 设置进度条的进度
        /// </summary>
        /// <param name="value"></param>
        public void UpdateProcessBarValue(int value)
        {
            Application.DoEvents();
            // ProgressBar throws if the value lies outside its Minimum to Maximum range, so
            // SettingProcessBarMaxValue must first set a large enough maximum.
            this.progressBar1.Value = value;
        }
        /// <summary>
        /// 修改进度条说明
        /// </summary>
        /// <param name="description"></param>
        public void UpdateDescription(string description)
        {
            Application.DoEvents();
            this.lblDescription.Text = description;
        }
        /// <summary>
        /// 修改详细信息
        /// </summary>
        /// <param name="detail"></param>
        public void UpdateDetail(string detail)
        {
            Application.DoEvents();
            this.txtDetail.Text = detail;
        }

        private void ProcessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, whether by the button, the title bar or code, so the handlers
            // may be called again after a Cancel click has already invoked them.
            if (m_OnCancel != null)
            {
                m_OnCancel();
            }
        }

        /// <summary>
        /// 将取消按钮修改为关闭按钮
        /// </summary>
        public void SetCancelButtonToDoneState()
        {
            Application.DoEvents();
            this.btnCancel.Text = "关闭";
        }

        /// <summary>
        /// 将进度条的值修改为最大值
        /// </summary>
        public void SettingProcessBarVlaueToMaxValue()
        {
            Application.DoEvents();
            // Fills the bar whatever the current maximum is.
            this.progressBar1.Value = this.progressBar1.Maximum;
        }

        #endregion

        private void ProcessForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //
            // 保存用户设置
            //
            string m_strSettingRegisterPath = @"SOFTWARE\" + @"ElredexGIS\ProcessForm\Setting";

            // The setting is the user's own, kept under HKCU, which every user may write; if
            // opening or creating the key yields null, the setting is silently not saved.
            var m_RegisterKey = Registry.CurrentUser.OpenSubKey(m_strSettingRegisterPath, true);
            if (m_RegisterKey == null)
            {
                m_RegisterKey = Registry.CurrentUser.CreateSubKey(m_strSettingRegisterPath);
            }
            if (m_RegisterKey != null)
            {
                // RegistryKey.SetValue stores a bool as its string form, which Convert.ToBoolean
                // in Load reads back.
                m_RegisterKey.SetValue("IsCloseAfterDone", this.checkBox1.Checked);
            }
        }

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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        ///修改使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDetail = new System.Windows.Forms.Button();
            this.txtDetail = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(14, 78);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(146, 18);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "成功执行后关闭此窗体";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(14, 38);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(315, 33);
            this.progressBar1.TabIndex = 1;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(14, 10);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(0, 14);
            this.lblDescription.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(345, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 37);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDetail
            // 
            this.btnDetail.Location = new System.Drawing.Point(345, 59);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.Size = new System.Drawing.Size(96, 37);
            this.btnDetail.TabIndex = 3;
            this.btnDetail.Text = "<< 详细信息";
            this.btnDetail.UseVisualStyleBackColor = true;
            this.btnDetail.Click += new System.EventHandler(this.btnDetail_Click);
            // 
            // txtDetail
            // 
            this.txtDetail.Location = new System.Drawing.Point(14, 110);
            this.txtDetail.Multiline = true;
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(426, 158);
            this.txtDetail.TabIndex = 4;
            // 
            // ProcessForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 280);
            this.Controls.Add(this.txtDetail);
            this.Controls.Add(this.btnDetail);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.checkBox1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(462, 314);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(462, 314);
            this.Name = "ProcessForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "进度窗体";
            this.Load += new System.EventHandler(this.ProcessForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ProcessForm_FormClosed);
            this.FormClosing += new FormClosingEventHandler(this.ProcessForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// 点击取消按钮，让主进程结束
        /// </summary>
        public delegate void OnCancelHandler();
    }
}
