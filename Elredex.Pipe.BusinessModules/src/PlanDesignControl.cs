/*
 * Lets the user sketch new pipeline polylines on the map and store each one as a feature in a
 * chosen line layer. The pipe type combo box is filled with eligible layers. The start button
 * resolves the chosen line class and its paired point class, opens an edit session on the line
 * class's workspace when none is running, and switches the control into line-drawing mode. The map
 * mouse handlers then drive a new-line feedback: a left press starts or extends the sketch, mouse
 * moves update the rubber band, and a left double-click finishes the sketch and stores the
 * polyline. The handlers share the operation mode, the feedback and the line class, so the start
 * button has to succeed before any drawing creates a feature.
 */
namespace Elredex.Pipe.BusinessModules
{
    using Elredex.GIS.Desktop.Framework;
    using Elredex.GIS.Desktop.Utility;
    using Elredex.Pipe.BaseBusiness;
    using ESRI.ArcGIS.Carto;
    using ESRI.ArcGIS.Controls;
    using ESRI.ArcGIS.Display;
    using ESRI.ArcGIS.Geodatabase;
    using ESRI.ArcGIS.Geometry;
    using ZenroZo.Security;
    using global::Elredex.Framework;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using Point = System.Drawing.Point;
    using System.Windows.Forms;

    public partial class PlanDesignControl : DockControl
    {
        private IMapControlEvents2_Event m_MapControlEvent = null;
        /// <summary>
        /// Once set, this field is never cleared in the code shown, so only the first successful
        /// start sets up editing.
        /// </summary>
        private IWorkspaceEdit m_pWorkspaceEdit = null;
        private IFeatureClass m_pPointClass = null;
        private IFeatureClass m_pLineClass = null;
        /// <summary>
        /// The mode starts as Null, so mouse presses create nothing until the start button sets
        /// DrawLine. Nothing shown sets it back.
        /// </summary>
        private OperationType m_CurOperationType = OperationType.Null;
        /// <summary>
        /// This is non-null only between the first left press of a sketch and the double-click that
        /// finishes it.
        /// </summary>
        private IDisplayFeedback m_pDisplayFeedback = null;
        private IContainer components = null;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButton_PZ;
        private DevExpress.XtraEditors.SimpleButton simpleButton_CZ;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SP;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Clear;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Move;
        private DevExpress.XtraEditors.SimpleButton simpleButton_DrawPolyline;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Rect;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_DType;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private System.Windows.Forms.ComboBox cmb_PipeType;
        private DevExpress.XtraEditors.SimpleButton btnStartDraw;

        public PlanDesignControl()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Fills the pipe type combo box with the focused map's feature layers that qualify for
        /// design drawing.
        /// </summary>
        private void InitDesignLayers()
        {
            // Each qualifying layer is wrapped in a LayerObject so the combo box can bind to the
            // list.
            List<LayerObject> arrFeatureLayers = new List<LayerObject>();
            IList<IFeatureLayer> pFeatureLayers = LayerHelper.GetFeatureLayerList(ZenroZo.FrameWork.Global.Framework.Application.FocusMap);//目标图层
            LayerObject layerData;
            foreach (IFeatureLayer pFeatureLayer in pFeatureLayers)
            {
                 // Only polyline classes whose browse name contains "GH_" are offered. The match
                 // is a case-sensitive substring test anywhere in the name.
                 if ((pFeatureLayer.FeatureClass as IDataset).BrowseName.Contains("GH_") && pFeatureLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                {
                    layerData = new LayerObject(pFeatureLayer);
                    arrFeatureLayers.Add(layerData);
                }
            }
            // With an empty list nothing is selected, so the start button stops at its prompt.
            cmb_PipeType.DataSource = arrFeatureLayers;
            if (arrFeatureLayers.Count > 0)
                cmb_PipeType.SelectedIndex = 0;
        }

        /// <summary>
        /// Starts or extends the sketch only in DrawLine mode.
        /// </summary>
        private void MapControlEvent_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            // Button 1 is the left mouse button. Other buttons neither start nor stop a sketch.
            if (button == 1)
            {
                // The point is recomputed from the pixel position through the shared map control.
                // The mapX and mapY arguments are not used.
                IPoint pMapPoint = ZenroZo.FrameWork.Global.MapControl.ToMapPoint(X, Y);
                if (m_CurOperationType == OperationType.DrawLine)
                {
                    // The feedback is created once per sketch. While it exists, further presses
                    // add vertices to it.
                    if (m_pDisplayFeedback == null)
                    {
                        m_pDisplayFeedback = new NewLineFeedback();
                        // Display has to be set before Start so the rubber band is drawn on the
                        // active view's screen.
                        m_pDisplayFeedback.Display = ZenroZo.FrameWork.Global.Framework.Application.ActiveView.ScreenDisplay;
                        (m_pDisplayFeedback as INewLineFeedback).Start(pMapPoint);
                    }
                    else
                    {
                        (m_pDisplayFeedback as INewLineFeedback).AddPoint(pMapPoint);
                    }
                }
            }
        }

        private void MapControlEvent_OnMouseMove(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            // The map point is computed on every move, even when no sketch is active.
            IPoint pMapPoint = ZenroZo.FrameWork.Global.MapControl.ToMapPoint(X, Y);
            // Nothing is drawn until a left press has started the feedback.
            if (m_pDisplayFeedback != null)
            {
                (m_pDisplayFeedback as INewLineFeedback).MoveTo(pMapPoint);
            }
        }

        /// <summary>
        /// Finishes the current sketch and stores it as a new feature of the chosen line class.
        /// </summary>
        private void MapControlEvent_OnDoubleClick(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            if (button == 1)
            {
                if (m_CurOperationType == OperationType.DrawLine)
                {
                    // Stop ends the rubber band and returns the polyline built from the sketched
                    // points.
                    IPolyline pPolyline = (m_pDisplayFeedback as INewLineFeedback).Stop();
                    // Clearing the feedback lets the next left press begin a new sketch. The mode
                    // stays DrawLine, so the user can keep drawing lines.
                    m_pDisplayFeedback = null;
                    // When there is no polyline or no line class, nothing is stored, but the
                    // sketch is still discarded.
                    if (pPolyline != null && m_pLineClass != null)
                    {
                        // The feature is written to the line class's workspace, which the start
                        // button put into an edit session when it was not already being edited.
                        IFeature pFeature = m_pLineClass.CreateFeature();
                        pFeature.Shape = pPolyline;
                        pFeature.Store();
                    }
                }
            }
        }



        /// <summary>
        /// Checks the selection, lets the user choose a plan, resolves the line and point classes,
        /// opens editing if needed, and then enters DrawLine mode.
        /// </summary>
        private void btnStartDraw_Click(object sender, EventArgs e)
        {
            if (cmb_PipeType.SelectedItem == null)
            {
                MessageBoxUtils.ShowInfoMessageOK("请先选择开始绘制的管线类型");
                return;
            }
            // The plan chooser appears only when more than one plan exists. Cancel returns before
            // any layer or edit state changes.
            if (PlanProjectSetHandler.PlanProjects.Count > 1)
            {
                frmChoosePlanProject f = new frmChoosePlanProject();
                if (f.ShowDialog() == DialogResult.Cancel)
                    return;
            }
           
            // SelectedItem is one of the LayerObject entries bound by InitDesignLayers.
            LayerObject pPipeTypeLayerObject = cmb_PipeType.SelectedItem as LayerObject;
            m_pLineClass = (pPipeTypeLayerObject.Layer as IFeatureLayer).FeatureClass;
            // The point class name is derived from the line class, e.g. "GH_WS_LINE" becomes
            // "GH_WS_POINT". Replace is case-sensitive and affects every occurrence.
            string pPointlassName=(m_pLineClass as IDataset).BrowseName.Replace("LINE","POINT");
            // The point class is looked up only inside the feature dataset that holds the line
            // class.
            m_pPointClass = FeatureClassHelper.GetFeatureClassFromFeatureDataSet(pPointlassName, m_pLineClass.FeatureDataset);
            // The edit session is set up only once per control. After m_pWorkspaceEdit is set,
            // later clicks skip this block even when another layer is chosen.
            if (m_pLineClass != null && m_pWorkspaceEdit == null)
            {
                // This is the workspace of the chosen line class, so sketched features are stored
                // in this edit session.
                m_pWorkspaceEdit = ((m_pLineClass as IDataset).Workspace as IWorkspaceEdit);
                // If the workspace is already being edited, neither a session nor an edit
                // operation is started here.
                if (!m_pWorkspaceEdit.IsBeingEdited())
                {
                    // true asks for an undo/redo session. The edit operation is opened right away
                    // inside it.
                    m_pWorkspaceEdit.StartEditing(true);
                    m_pWorkspaceEdit.StartEditOperation();
                }
            }
            // The mode is set only after every earlier return, so mouse handlers never start
            // sketching on a cancelled click.
            m_CurOperationType = OperationType.DrawLine;
        }

        /// <summary>
        /// Disposes the designer component container first, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The type group, with the pipe type and burial type combo boxes, is
        /// docked on top. The operation group fills the rest. The three clearance and collision
        /// analysis buttons are hidden. Here only the start button gets a Click handler, and the
        /// control's Load event is wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.simpleButton_PZ = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_CZ = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_SP = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Clear = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Move = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_DrawPolyline = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Rect = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_DType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.cmb_PipeType = new System.Windows.Forms.ComboBox();
            this.btnStartDraw = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((ISupportInitialize)(this.comboBoxEdit_DType.Properties)).BeginInit();
            this.SuspendLayout();
            this.groupControl2.Controls.Add(this.btnStartDraw);
            this.groupControl2.Controls.Add(this.simpleButton_PZ);
            this.groupControl2.Controls.Add(this.simpleButton_CZ);
            this.groupControl2.Controls.Add(this.simpleButton_SP);
            this.groupControl2.Controls.Add(this.simpleButton_Clear);
            this.groupControl2.Controls.Add(this.simpleButton_Move);
            this.groupControl2.Controls.Add(this.simpleButton_DrawPolyline);
            this.groupControl2.Controls.Add(this.simpleButton_Rect);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Location = new Point(0, 85);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(196, 317);
            this.groupControl2.TabIndex = 14;
            this.groupControl2.Text = "操作";
            this.simpleButton_PZ.Location = new Point(51, 277);
            this.simpleButton_PZ.Name = "simpleButton_PZ";
            this.simpleButton_PZ.Size = new Size(88, 20);
            this.simpleButton_PZ.TabIndex = 7;
            this.simpleButton_PZ.Text = "碰撞分析(&P)";
            this.simpleButton_PZ.Visible = false;
            this.simpleButton_CZ.Location = new Point(52, 244);
            this.simpleButton_CZ.Name = "simpleButton_CZ";
            this.simpleButton_CZ.Size = new Size(88, 20);
            this.simpleButton_CZ.TabIndex = 6;
            this.simpleButton_CZ.Text = "垂直净距分析(&U)";
            this.simpleButton_CZ.Visible = false;
            this.simpleButton_SP.Location = new Point(51, 215);
            this.simpleButton_SP.Name = "simpleButton_SP";
            this.simpleButton_SP.Size = new Size(88, 20);
            this.simpleButton_SP.TabIndex = 5;
            this.simpleButton_SP.Text = "水平净距分析(&L)";
            this.simpleButton_SP.Visible = false;
            this.simpleButton_Clear.Location = new Point(52, 155);
            this.simpleButton_Clear.Name = "simpleButton_Clear";
            this.simpleButton_Clear.Size = new Size(88, 20);
            this.simpleButton_Clear.TabIndex = 4;
            this.simpleButton_Clear.Text = "清除痕迹(&C)";
            this.simpleButton_Move.Location = new Point(51, 186);
            this.simpleButton_Move.Name = "simpleButton_Move";
            this.simpleButton_Move.Size = new Size(88, 20);
            this.simpleButton_Move.TabIndex = 3;
            this.simpleButton_Move.Text = "数据迁移(&M)";
            this.simpleButton_DrawPolyline.Location = new Point(51, 123);
            this.simpleButton_DrawPolyline.Name = "simpleButton_DrawPolyline";
            this.simpleButton_DrawPolyline.Size = new Size(88, 20);
            this.simpleButton_DrawPolyline.TabIndex = 2;
            this.simpleButton_DrawPolyline.Text = "画线(&D)";
            this.simpleButton_Rect.Location = new Point(51, 93);
            this.simpleButton_Rect.Name = "simpleButton_Rect";
            this.simpleButton_Rect.Size = new Size(88, 20);
            this.simpleButton_Rect.TabIndex = 1;
            this.simpleButton_Rect.Text = "净距分析(&A)";
            this.groupControl1.Controls.Add(this.cmb_PipeType);
            this.groupControl1.Controls.Add(this.labelControl4);
            this.groupControl1.Controls.Add(this.comboBoxEdit_DType);
            this.groupControl1.Controls.Add(this.labelControl3);
            this.groupControl1.Dock = DockStyle.Top;
            this.groupControl1.Location = new Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(196, 85);
            this.groupControl1.TabIndex = 13;
            this.groupControl1.Text = "类型";
            this.labelControl4.Location = new Point(12, 50);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new Size(48, 14);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "埋设类型";
            this.comboBoxEdit_DType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.comboBoxEdit_DType.Location = new Point(67, 47);
            this.comboBoxEdit_DType.Name = "comboBoxEdit_DType";
            this.comboBoxEdit_DType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_DType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_DType.Size = new Size(114, 21);
            this.comboBoxEdit_DType.TabIndex = 7;
            this.labelControl3.Location = new Point(11, 23);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new Size(48, 14);
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "管线类型";
            this.cmb_PipeType.FormattingEnabled = true;
            this.cmb_PipeType.Location = new Point(67, 23);
            this.cmb_PipeType.Name = "cmb_PipeType";
            this.cmb_PipeType.Size = new Size(114, 20);
            this.cmb_PipeType.TabIndex = 9;
            this.btnStartDraw.Location = new Point(11, 36);
            this.btnStartDraw.Name = "btnStartDraw";
            this.btnStartDraw.Size = new Size(75, 23);
            this.btnStartDraw.TabIndex = 8;
            this.btnStartDraw.Text = "开始绘制";
            this.btnStartDraw.Click += new EventHandler(this.btnStartDraw_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Name = "PlanDesignControl";
            this.Size = new Size(196, 402);
            this.Load += new EventHandler(this.PlanDesignControl_Load);
            ((ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((ISupportInitialize)(this.comboBoxEdit_DType.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
