/*
 * Two WinForms dialogs for the pipe data. frmProgressBar is a small always-on-top window:
 * SetLength sets the range, and each StepIt moves the bar by one. Because StepIt also pumps
 * messages, the bar can repaint while work runs on the UI thread; Exit closes the window.
 * frmStatis shows two report texts passed to its constructor when it loads. Init must supply the
 * catalog collection and the OleDb connection before the 统计 button is used, because that button
 * rebuilds both reports from them: lengths first, then point counts, with both passes sharing one
 * progress bar and status label.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using System.Data.OleDb;
using DevExpress.XtraEditors;


namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// Class frmProgressBar -- 进度条窗口
    /// </summary>
    public class frmProgressBar : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// Its range comes from SetLength. StepIt moves it by one step, and SetPosition jumps it
        /// straight to a value.
        /// </summary>
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private Label txtMessage;
        private System.ComponentModel.Container components = null;

        public frmProgressBar()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 清除所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 退出进度窗口
        /// </summary>
        public void Exit()
        {
            // Closing a form that was shown modelessly also disposes it, so that instance cannot
            // be shown again.
            this.Close();
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.txtMessage = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Location = new System.Drawing.Point(8, 24);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(368, 24);
            this.progressBarControl1.TabIndex = 0;
            this.progressBarControl1.TabStop = false;
            // 
            // txtMessage
            // 
            this.txtMessage.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.txtMessage.Location = new System.Drawing.Point(8, 8);
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new System.Drawing.Size(360, 16);
            this.txtMessage.TabIndex = 1;
            this.txtMessage.Text = "正在处理，请稍候...";
            // 
            // frmProgressBar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(384, 56);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "进度";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="iLen"></param>
        public void SetLength(int iLen)
        {
            this.progressBarControl1.Properties.Minimum = 0;
            // With Step fixed at 1, iLen calls to StepIt fill the bar. For example, SetLength(200)
            // followed by 200 StepIt calls reaches Maximum.
            this.progressBarControl1.Properties.Maximum = iLen;
            this.progressBarControl1.Properties.Step = 1;
            // Position is reset here, so callers reusing the form for another table start again
            // from zero.
            this.progressBarControl1.Position = 0;
        }

        /// <summary>
        /// 设置进度
        /// </summary>
        /// <param name="iPos"></param>
        public void SetPosition(int iPos)
        {
            // Unlike StepIt, this does not call DoEvents, so the bar may not repaint until
            // messages are next processed.
            this.progressBarControl1.Position = iPos;
        }

        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="strTitle"></param>
        public void SetTitle(string strTitle)
        {
            // No DoEvents here either, so the new text appears at the next repaint.
            this.txtMessage.Text = strTitle;
        }
        /// <summary>
        /// 移动到下一步
        /// </summary>
        public void StepIt()
        {
            this.progressBarControl1.PerformStep();
            // DoEvents lets the form repaint while the check runs on the UI thread; it also lets
            // queued clicks run in the middle of a step.
            Application.DoEvents();
        }

        /// <summary>
        /// 移动到下一步 带步骤描述
        /// </summary>
        /// <param name="strText"></param>
        public void StepIt(string strText)
        {
            this.txtMessage.Text = strText;
            // The text is set before stepping so the label and bar refresh together in the
            // following DoEvents.
            this.progressBarControl1.PerformStep();
            Application.DoEvents();
        }
    }

    #region   Class frmStatis -- 管线统计窗口
    /// <summary>
    /// Class frmStatis -- 管线统计窗口
    /// </summary>
    public class frmStatis : DevExpress.XtraEditors.XtraForm
    {
        private Label lblTitle;
        /// <summary>
        /// Report text for the length tab, given to the constructor and shown on Load.
        /// </summary>
        private string lineState;
        /// <summary>
        /// Set by Init and read by both statistics passes.
        /// </summary>
        private PipeCatalogColl m_PipeColl;
        private OleDbConnection m_PipeConn;
        private ProgressBar pgbStat;
        /// <summary>
        /// Report text for the point-count tab, given to the constructor and shown on Load.
        /// </summary>
        private string pointState;
        private SimpleButton simpleButton1;
        private RichTextBox txtStat;
        private RichTextBox txtStat2;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The two strings are shown on Load, so Init and the 统计 button are only needed to
        /// recompute them.
        /// </summary>
        public frmStatis(string pointstr,string linestr)
        {
            InitializeComponent();
            this.pointState = pointstr;
            this.lineState = linestr;
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only the constructor strings are shown here; a later 统计 click overwrites both boxes.
        /// </summary>
        private void frmStatis_Load(object sender, System.EventArgs e)
        {
            this.txtStat.Text = this.lineState;
            this.txtStat2.Text = this.pointState;
        }

        /// <summary>
        /// 初始化统计窗口
        /// </summary>
        /// <param name="pipes">管线集合</param>
        /// <param name="PipeConn">数据库关联</param>
        public void Init(PipeCatalogColl pipes, OleDbConnection PipeConn)
        {
            this.m_PipeColl = pipes;
            this.m_PipeConn = PipeConn;
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStatis));
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.txtStat = new System.Windows.Forms.RichTextBox();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.txtStat2 = new System.Windows.Forms.RichTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pgbStat = new System.Windows.Forms.ProgressBar();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabControl1.BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(332, 309);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.Click += new System.EventHandler(this.xtraTabControl1_Click);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.txtStat);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(324, 280);
            this.xtraTabPage1.Text = "管线长度统计";
            // 
            // txtStat
            // 
            this.txtStat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStat.Location = new System.Drawing.Point(0, 0);
            this.txtStat.Name = "txtStat";
            this.txtStat.Size = new System.Drawing.Size(324, 280);
            this.txtStat.TabIndex = 0;
            this.txtStat.Text = "";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.txtStat2);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(324, 280);
            this.xtraTabPage2.Text = "管点数统计";
            // 
            // txtStat2
            // 
            this.txtStat2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStat2.Location = new System.Drawing.Point(0, 0);
            this.txtStat2.Name = "txtStat2";
            this.txtStat2.Size = new System.Drawing.Size(324, 280);
            this.txtStat2.TabIndex = 0;
            this.txtStat2.Text = "";
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(8, 343);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(176, 17);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "开始统计。。。";
            this.lblTitle.Visible = false;
            // 
            // pgbStat
            // 
            this.pgbStat.Location = new System.Drawing.Point(8, 309);
            this.pgbStat.Name = "pgbStat";
            this.pgbStat.Size = new System.Drawing.Size(288, 25);
            this.pgbStat.TabIndex = 5;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(304, 309);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(80, 25);
            this.simpleButton1.TabIndex = 6;
            this.simpleButton1.Text = "统计";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // frmStatis
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            // Tall and wide enough for the progress bar, the 统计 button and the label below the tabs.
            this.ClientSize = new System.Drawing.Size(392, 368);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.pgbStat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStatis";
            this.Text = "管线统计";
            this.Load += new System.EventHandler(this.frmStatis_Load);
            this.xtraTabControl1.EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.lblTitle.Visible = true;
            // Makes the label visible before the long statistics run, since no further repaint
            // happens until the first DoEvents in the loop.
            Application.DoEvents();
            // The length pass leaves the cursor at Default, and the count pass sets WaitCursor
            // again. Both passes write to the same pgbStat and lblTitle.
            this.StatPipeLineLength();
            this.StatPipePointCount();
            this.lblTitle.Visible = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// Builds the whole length report in a string and assigns it to txtStat once at the end.
        /// The report has one line per catalog and then a total.
        /// </summary>
        private void StatPipeLineLength()
        {
            string lengthReport = "";
            string strPipeName = "";
            double aValue = 0;
            double dclTotlaValue = 0; //管线总长
            int iPos = 0;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.pgbStat.Minimum = 0;
            this.pgbStat.Maximum = 100;
            // The count is read once before the loop and used as the divisor for the percentage.
            int PipesCount = this.m_PipeColl.Count;
            this.txtStat.Clear();
            // The six-character title padded to 20 gets 14 leading spaces, which roughly centres
            // it.
            lengthReport = lengthReport + ("管线长度统计").PadLeft(20) + "\n\n";
            PipeSegmentColl aSgs;
            foreach (PipeCatalog aPipe in this.m_PipeColl)
            {
                Application.DoEvents();
                iPos++;
                // Percent of pipe types done, e.g. the 3rd of 8 gives 3*100/8 = 37. An empty
                // m_PipeColl never enters the loop, so no division by zero occurs.
                this.pgbStat.Value = iPos * 100 / PipesCount;
                strPipeName = aPipe.Description;
                this.lblTitle.Text = "正在统计：" + strPipeName + " ,请稍候...";
                // A new collection is made for each catalog, so one catalog's segments are never
                // summed into the next.
                aSgs = new PipeSegmentColl();
                aSgs.Fill(aPipe, this.m_PipeConn);
                aValue = aSgs.CalculateTotalLength();
                dclTotlaValue = dclTotlaValue + aValue;
                strPipeName = strPipeName.PadRight(25);
                // Names padded to 25 characters keep the figures roughly aligned in the text box;
                // "#,##0.###" gives up to three decimals with thousands separators.
                lengthReport = lengthReport + strPipeName + aValue.ToString("#,##0.###") + "\n";
            }
            strPipeName = "总计";
            // Two catalogs with lengths 1200.5 and 300 give a total of 1500.5, shown as "1,500.5".
            lengthReport = lengthReport + "\n" + strPipeName.PadRight(25) + dclTotlaValue.ToString("#,##0.###");
            this.txtStat.Text = lengthReport;
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Same loop as the length pass, but it counts the rows loaded from each catalog's point
        /// table instead of summing lengths.
        /// </summary>
        private void StatPipePointCount()
        {
            string countReport = "";
            string strPipeName = "";
            int idlt = 0;
            int iPointTotlaValue = 0;
            int iPos = 0;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.pgbStat.Minimum = 0;
            this.pgbStat.Maximum = 100;
            int PipesCount = this.m_PipeColl.Count;
            // Reset because the length pass leaves the bar at 100.
            this.pgbStat.Value = 0;
            this.txtStat2.Clear();
            countReport = countReport + ("管点数量统计").PadLeft(20) + "\n\n";
            foreach (PipeCatalog aPipe in this.m_PipeColl)
            {
                Application.DoEvents();
                iPos++;
                this.pgbStat.Value = iPos * 100 / PipesCount;
                strPipeName = aPipe.Description;
                this.lblTitle.Text = "正在统计：" + strPipeName + " ,请稍候...";
                PipePointColl aPips = new PipePointColl();
                // Point tables are assumed to be named as the pipe code followed by "POINT", the
                // same convention used by the schema check.
                aPips.Fill(aPipe.Code + "POINT", this.m_PipeConn);
                idlt = aPips.Count;
                iPointTotlaValue += idlt;
                strPipeName = strPipeName.PadRight(25);
                // The int is appended as plain text, so unlike the lengths it has no thousands
                // separators.
                countReport = countReport + strPipeName + idlt + "\n";
            }
            strPipeName = "总计";
            countReport = countReport + "\n"+ strPipeName.PadRight(25) + iPointTotlaValue;
            // The cursor is not reset here; the click handler restores it after both passes.
            this.txtStat2.Text = countReport;
        }

        private void xtraTabControl1_Click(object sender, System.EventArgs e)
        {
        }
    }
    #endregion
}
