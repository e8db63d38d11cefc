/*
 * Shows a fixed-size dialog with two progress bars and two status labels: bar 1 tracks the overall
 * job and bar 2 tracks the current sub-task. The caller sets the number of sub-tasks with
 * SetProg1MaxValue. For each sub-task it then calls SetProg2MaxValue with that sub-task's step
 * count, followed by UpdateBarValue once per step. The status setters only store text, which
 * appears on screen at the next UpdateBarValue.
 */
namespace ZenroZo.Utility
{
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmProgress : XtraForm
    {
        private IContainer components = null;
        private int m_Count;
        private int m_Prog1Max;
        private double m_Prog1Value;
        private int m_Prog2Max;
        private double m_Prog2Value;
        private string m_StartTime;
        private string m_Status1;
        private string m_Status2;
        private ProgressBarControl ProgressBar1;
        private ProgressBarControl ProgressBar2;
        private LabelControl Statuslbl1;
        private LabelControl Statuslbl2;

        public frmProgress()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ProgressBar1 = new ProgressBarControl();
            this.ProgressBar2 = new ProgressBarControl();
            this.Statuslbl1 = new LabelControl();
            this.Statuslbl2 = new LabelControl();
            ((ISupportInitialize) this.ProgressBar1.Properties).BeginInit();
            ((ISupportInitialize) this.ProgressBar2.Properties).BeginInit();
            base.SuspendLayout();
            this.ProgressBar1.Location = new Point(-1, 0x15);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new Size(0x24a, 0x12);
            this.ProgressBar1.TabIndex = 0;
            this.ProgressBar2.Location = new Point(-1, 0x3a);
            this.ProgressBar2.Name = "ProgressBar2";
            this.ProgressBar2.Size = new Size(0x24a, 0x12);
            this.ProgressBar2.TabIndex = 1;
            this.Statuslbl1.AutoSizeMode = LabelAutoSizeMode.None;
            this.Statuslbl1.Location = new Point(2, 3);
            this.Statuslbl1.Name = "Statuslbl1";
            this.Statuslbl1.Size = new Size(0x247, 0x10);
            this.Statuslbl1.TabIndex = 2;
            this.Statuslbl2.AutoSizeMode = LabelAutoSizeMode.None;
            this.Statuslbl2.Location = new Point(3, 0x29);
            this.Statuslbl2.Name = "Statuslbl2";
            this.Statuslbl2.Size = new Size(0x246, 0x10);
            this.Statuslbl2.TabIndex = 3;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x248, 0x4b);
            base.Controls.Add(this.Statuslbl2);
            base.Controls.Add(this.Statuslbl1);
            base.Controls.Add(this.ProgressBar2);
            base.Controls.Add(this.ProgressBar1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "frmProgress";
            base.ShowIcon = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frmProgress";
            ((ISupportInitialize) this.ProgressBar1.Properties).EndInit();
            ((ISupportInitialize) this.ProgressBar2.Properties).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// This must run before SetProg2MaxValue, because that method divides by m_Prog1Max; a
        /// value of zero there throws DivideByZeroException.
        /// </summary>
        public void SetProg1MaxValue(int MaxValue)
        {
            this.m_Prog1Max = MaxValue;
            this.m_Prog1Value = 0.0;
            this.m_Count = 0;
        }

        public void SetProg2MaxValue(int MaxValue)
        {
            this.m_Prog2Max = MaxValue;
            this.m_Prog2Value = 0.0;
            // m_Count is the number of sub-tasks already started. This uses integer division: with
            // 4 sub-tasks and m_Count 2, 200/4 = 50, so bar 1 jumps up to 50 if the step
            // increments fell short.
            if (this.m_Prog1Value < ((this.m_Count * 100) / this.m_Prog1Max))
            {
                this.m_Prog1Value = (this.m_Count * 100) / this.m_Prog1Max;
            }
            this.m_Count++;
        }

        public void SetStarttime(string 入库时间)
        {
            this.m_StartTime = 入库时间;
        }

        public void SetStatus1(string lbl1)
        {
            this.m_Status1 = lbl1;
        }

        public void SetStatus2(string lbl2)
        {
            this.m_Status2 = lbl2;
        }

        public void UpdateBarValue(bool bChange)
        {
            if (this.m_Prog2Max != 0)
            {
                // Each step adds 100/(Prog1Max*Prog2Max) to bar 1, so a finished sub-task moves it
                // by 100/Prog1Max. For 4 sub-tasks of 5 steps each, a step adds 5 and a sub-task
                // adds 20.
                this.m_Prog1Value += 100.0 / ((double) (this.m_Prog1Max * this.m_Prog2Max));
                this.m_Prog2Value += 100.0 / ((double) this.m_Prog2Max);
            }
            else
            {
                // A sub-task with zero steps is shown as complete, and the division by zero is
                // avoided.
                this.m_Prog2Value = 100.0;
            }
            // Status 1 is copied to its label only when bChange is true; status 2 is refreshed on
            // every call.
            if (bChange)
            {
                this.Statuslbl1.Text = this.m_Status1;
            }
            // The percentage is taken against bar 2's Maximum before clamping, so it can show more
            // than 100.
            this.Statuslbl2.Text = this.m_Status2 + "，已完成" + Convert.ToString((double) Math.Round((double) ((this.m_Prog2Value / this.ProgressBar2.Properties.Maximum) * 100.0)))+"%";
            // Clamping keeps EditValue within each bar's Maximum when the accumulated doubles
            // overshoot.
            if (this.m_Prog1Value > this.ProgressBar1.Properties.Maximum)
            {
                this.m_Prog1Value = this.ProgressBar1.Properties.Maximum;
            }
            if (this.m_Prog2Value > this.ProgressBar2.Properties.Maximum)
            {
                this.m_Prog2Value = this.ProgressBar2.Properties.Maximum;
            }
            this.ProgressBar1.EditValue = this.m_Prog1Value;
            this.ProgressBar2.EditValue = this.m_Prog2Value;
        }
    }
}
