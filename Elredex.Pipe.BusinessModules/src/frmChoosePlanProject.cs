/*
 * Lets the user pick plan projects from the shared PlanProjectSetHandler.PlanProjects list, which
 * the grid is bound to directly, so the IsChoose flags are set on the shared models themselves.
 * Load clears every flag and sets the caption from the operation type. In Edit mode, focusing a
 * row makes it the only chosen plan. OK demands a choice except in Browser mode, and in Edit mode
 * makes the chosen plan current.
 */
namespace Elredex.Pipe.BusinessModules
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Elredex.Framework;
    using Elredex.Pipe.BaseBusiness;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmChoosePlanProject : XtraForm
    {
        private GridControl gridControl1;
        private GridView gridView1;
        private GridColumn gridColumn1;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn gridColumn2;
        private SimpleButton btnOK;
        /// <summary>
        /// Edit is the mode used by the parameterless constructor and the only one in which row
        /// focus drives the selection.
        /// </summary>
        private enumPlanProjectOperationType m_pPlanProjectOperationType = enumPlanProjectOperationType.Edit;
        private IContainer components = null;

        public frmChoosePlanProject()
        {
            this.InitializeComponent();
        }

        public frmChoosePlanProject(enumPlanProjectOperationType pPlanProjectOperationType)
            : this()
        {
            this.m_pPlanProjectOperationType = pPlanProjectOperationType;
        }



        public enumPlanProjectOperationType PlanProjectOperationType
        {
            get
            {
                return this.m_pPlanProjectOperationType;
            }
            set
            {
                this.m_pPlanProjectOperationType = value;
            }
        }
  

        private void frmChoosePlanProject_Load(object sender, EventArgs e)
        {
            // Flags persist on the shared models between showings, so they are cleared first;
            // otherwise an earlier choice would appear checked and be found by OK.
            foreach (PlanProject pModel in PlanProjectSetHandler.PlanProjects)
            {
                pModel.IsChoose = false;
            }
            switch (this.m_pPlanProjectOperationType)
            {
                case enumPlanProjectOperationType.Edit:
                    this.Text = "选择编辑方案";
                    break;
                case enumPlanProjectOperationType.Export:
                    this.Text = "选择导出方案";
                    break;
                case enumPlanProjectOperationType.Delete:
                    this.Text = "选择删除方案";
                    break;
                case enumPlanProjectOperationType.Browser:
                    this.Text = "选择浏览方案";
                    break;
            }
            gridControl1.DataSource = PlanProjectSetHandler.PlanProjects;
            gridControl1.RefreshDataSource();
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (this.m_pPlanProjectOperationType == enumPlanProjectOperationType.Edit)
            {
                foreach (PlanProject pModel in PlanProjectSetHandler.PlanProjects)
                {
                    pModel.IsChoose = false;
                }
                // A negative handle means no data row is focused, as with an empty list; every
                // flag then stays cleared and OK reports that nothing is chosen.
                if (e.FocusedRowHandle > -1)
                {
                    PlanProject pModel = gridView1.GetRow(e.FocusedRowHandle) as PlanProject;
                    pModel.IsChoose = true;
                }
                gridControl1.RefreshDataSource();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        { 
            // Find returns the first flagged plan in list order, so if several are checked only
            // that one is used; in Browser mode it may be null.
            PlanProject pModel = PlanProjectSetHandler.PlanProjects.Find(delegate(PlanProject f) { return f.IsChoose; });
            if (this.m_pPlanProjectOperationType != enumPlanProjectOperationType.Browser)
            {
                if (pModel == null)
                {
                    MessageBoxUtils.ShowInfoMessageOK("请先选择方案.");
                    return;
                }
            }
            // Only Edit mode changes the current plan; other modes just close, leaving the flags
            // on the shared models.
            if (this.m_pPlanProjectOperationType == enumPlanProjectOperationType.Edit)
            {
                // Plans are compared by ProjectName. The current plan is replaced only when the
                // name differs, or when no plan is current yet.
                if (PlanProjectSetHandler.CurrentPlanProject == null || pModel.ProjectName != PlanProjectSetHandler.CurrentPlanProject.ProjectName)
                {
                    PlanProjectSetHandler.CurrentPlanProject = pModel;
                }
            }
          
            // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The check column bound to IsChoose stays editable while the ProjectName column is
        /// read-only, so only check boxes change the models.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridControl1 = new GridControl();
            this.gridView1 = new GridView();
            this.gridColumn1 = new GridColumn();
            this.repositoryItemCheckEdit1 = new RepositoryItemCheckEdit();
            this.gridColumn2 = new GridColumn();
            this.btnOK = new SimpleButton();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            this.gridControl1.Location = new Point(4, 12);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new Size(277, 170);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
                this.gridView1});
            this.gridView1.Columns.AddRange(new GridColumn[] {
                this.gridColumn1,
                this.gridColumn2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridColumn1.Caption = "选择";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "IsChoose";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 40;
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.gridColumn2.Caption = "方案名称";
            this.gridColumn2.FieldName = "ProjectName";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.VisibleIndex = 1;
            this.gridColumn2.Width = 235;
            this.btnOK.Location = new Point(197, 195);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 236);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gridControl1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmChoosePlanProject";
            this.Text = "选择设计方案";
            this.Load += new EventHandler(this.frmChoosePlanProject_Load);
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
