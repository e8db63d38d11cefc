/*
 * Progress dialog for an import run, driven by four events of a DataInspectI: title text, state
 * text, step progress and whole-run progress. Its buttons stay hidden until ShowButton is called.
 * Two of them only raise events for the owner to handle, and the third closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PelvaLix
{
    /// <summary>
    /// Progress window of an import run: title and state messages, the progress of the current
    /// step and of the whole run, from the run's events. When the run ends (ShowButton) it offers
    /// the error list (GotoViewErrorEvent) and the CAD import (CadFileImpEvent).
    /// </summary>
    public class ProgressBar : XtraForm
    {
        public delegate void GotoViewErrorEventHandler();
        public delegate void CadFileImpEventHandler();
        public event GotoViewErrorEventHandler GotoViewErrorEvent;
        public event CadFileImpEventHandler CadFileImpEvent;

        private LabelControl labelTitle;
        private LabelControl labelState;
        private System.Windows.Forms.ProgressBar progressStep;
        private System.Windows.Forms.ProgressBar progressWhole;
        private SimpleButton buttonViewError;
        private SimpleButton buttonCadImp;
        private SimpleButton buttonClose;

        /// <summary>
        /// Subscriptions are made here, so the form must be created before the run starts raising
        /// events or earlier messages are lost.
        /// </summary>
        public ProgressBar(DataInspectI dataInspect)
        {
            InitializeComponent();
            dataInspect.ChangeTitleMsg += new ChangeStateMsgEventHandler(dataInspect_ChangeTitleMsg);
            dataInspect.ChangeStateMsg += new ChangeStateMsgEventHandler(dataInspect_ChangeStateMsg);
            dataInspect.ChangeProgressValue += new ChangeProgressEventHandler(dataInspect_ChangeProgressValue);
            dataInspect.ChangeWholeProgressValue += new ChangeProgressEventHandler(dataInspect_ChangeWholeProgressValue);
        }

        private void InitializeComponent()
        {
            this.labelTitle = new LabelControl();
            this.labelState = new LabelControl();
            this.progressStep = new System.Windows.Forms.ProgressBar();
            this.progressWhole = new System.Windows.Forms.ProgressBar();
            this.buttonViewError = new SimpleButton();
            this.buttonCadImp = new SimpleButton();
            this.buttonClose = new SimpleButton();
            this.SuspendLayout();
            this.labelTitle.Location = new Point(12, 12);
            this.labelTitle.Name = "labelTitle";
            this.progressWhole.Location = new Point(12, 34);
            this.progressWhole.Name = "progressWhole";
            this.progressWhole.Size = new Size(420, 18);
            this.labelState.Location = new Point(12, 62);
            this.labelState.Name = "labelState";
            this.progressStep.Location = new Point(12, 84);
            this.progressStep.Name = "progressStep";
            this.progressStep.Size = new Size(420, 18);
            this.buttonViewError.Location = new Point(196, 116);
            this.buttonViewError.Name = "buttonViewError";
            this.buttonViewError.Size = new Size(75, 23);
            this.buttonViewError.Text = "查看错误";
            this.buttonViewError.Visible = false;
            this.buttonViewError.Click += new EventHandler(this.buttonViewError_Click);
            this.buttonCadImp.Location = new Point(277, 116);
            this.buttonCadImp.Name = "buttonCadImp";
            this.buttonCadImp.Size = new Size(75, 23);
            this.buttonCadImp.Text = "入库";
            this.buttonCadImp.Visible = false;
            this.buttonCadImp.Click += new EventHandler(this.buttonCadImp_Click);
            this.buttonClose.Location = new Point(357, 116);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(75, 23);
            this.buttonClose.Text = "关闭";
            this.buttonClose.Visible = false;
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.ClientSize = new Size(444, 150);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.progressWhole);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.progressStep);
            this.Controls.Add(this.buttonViewError);
            this.Controls.Add(this.buttonCadImp);
            this.Controls.Add(this.buttonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "ProgressBar";
            this.Text = "数据入库";
            this.ResumeLayout(false);
        }

        /// <summary>The run has ended: its buttons are offered.</summary>
        public void ShowButton()
        {
            buttonViewError.Visible = true;
            buttonCadImp.Visible = true;
            buttonClose.Visible = true;
        }

        /// <summary>
        /// Maximum is set before Value so Value is clamped into the new range. For example, total
        /// 10 and current 12 give Maximum 10 and Value 10, while total -3 gives Maximum 0 and Value
        /// 0.
        /// </summary>
        private static void SetProgress(System.Windows.Forms.ProgressBar bar, int total, int current)
        {
            bar.Maximum = Math.Max(total, 0);
            bar.Value = Math.Max(0, Math.Min(current, bar.Maximum));
        }

        private void dataInspect_ChangeTitleMsg(string msg)
        {
            labelTitle.Text = msg;
            // DoEvents lets the label repaint before the handler returns, even while the caller
            // keeps the UI thread busy.
            Application.DoEvents();
        }

        private void dataInspect_ChangeStateMsg(string msg)
        {
            labelState.Text = msg;
            // Same repaint as for the title.
            Application.DoEvents();
        }

        private void dataInspect_ChangeProgressValue(int total, int current)
        {
            SetProgress(progressStep, total, current);
        }

        private void dataInspect_ChangeWholeProgressValue(int total, int current)
        {
            SetProgress(progressWhole, total, current);
        }

        private void buttonViewError_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (GotoViewErrorEvent != null)
                GotoViewErrorEvent();
        }

        private void buttonCadImp_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (CadFileImpEvent != null)
                CadFileImpEvent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
