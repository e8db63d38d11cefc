/*
 * Lets the user pick a planning pipe layer and drive its drawing tools: on load every feature
 * layer whose dataset browse name contains "GH_" is collected, and the polyline ones fill the pipe
 * type combo. Choosing a type sets the line class, finds its matching point class, publishes both
 * to PlanProjectSetHandler and snaps to that point class's vertices. Start draw picks the plan
 * project, shows all GH features, opens an edit session and operation on the line class's
 * workspace, and enables the other buttons, which mostly run framework tools by name. A pipe type
 * must be chosen before start draw, since the edit session is opened only when a line class is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.FrameWork;
using ZenroZo.FrameWork.Snap;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.SystemUI;
using Elredex.GIS.Desktop.Framework;
using Elredex.GIS.Desktop.Utility;
using Elredex.Framework;
using ESRI.ArcGIS.Geometry;
using PipeAnalyseTools;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.BusinessModules
{
	public partial class frmPlanDesign : XtraForm
    {
        private IMapControlEvents2_Event m_MapControlEvent = null;
        private IWorkspaceEdit m_pWorkspaceEdit = null;
        private bool m_pInUse = false;
        /// <summary>
        /// Gets every GH_ layer of any geometry type, while the combo receives only the polyline
        /// ones.
        /// </summary>
        private List<IFeatureLayer> m_pLayerObjects = new List<IFeatureLayer>();
        private IDisplayFeedback m_pDisplayFeedback = null;
        private IFeatureClass m_pPointClass = null; //专业属性管点
        private IFeatureClass m_pLineClass = null; //专业属性管线
        private frmProgressBar m_progressbar = null;
        /// <summary>
        /// True only if this form switched snapping on, so closing turns it off in that case alone
        /// and leaves a snap setting the user already had.
        /// </summary>
        private bool m_pIsSnapEnable = false;

        public frmPlanDesign()
		{
			InitializeComponent();
		}

        #region 窗口控制
        private void frmPlanDesign_Load(object sender, EventArgs e)
        {
            InitDesignLayers();
        }

        private void frmPlanDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With a live session the user chooses: yes commits the open operation and saves, no
            // aborts it and discards every unsaved edit, then redraws so the discarded features
            // vanish.
            if (m_pWorkspaceEdit != null && m_pWorkspaceEdit.IsBeingEdited())
            {
                if (MessageBoxUtils.ShowInfoMessageYesNo("是否保存方案中所做的编辑"))
                {
                    m_pWorkspaceEdit.StopEditOperation();
                    m_pWorkspaceEdit.StopEditing(true);
                }
                else
                {
                    m_pWorkspaceEdit.AbortEditOperation();
                    m_pWorkspaceEdit.StopEditing(false);
                    Global.MapControl.ActiveView.Refresh();
                }
            }
            if(m_pIsSnapEnable)
                Global.DCISnapObj.SnapEnable = false;
            // Runs on every close, dropping the vertex snap agent installed on type change.
            Global.DCISnapObj.ReInitializeAgents();
            Global.Framework.ResetCurrentTool();
        }
        #endregion

        #region 规划设计初始化管线图层
        private void InitDesignLayers()
        {
            List<LayerObject> layerObjects = new List<LayerObject>();
            System.Collections.Generic.IList<IFeatureLayer> layers = LayerHelper.GetFeatureLayerList(Global.Framework.Application.FocusMap);
            LayerObject lyrObj;
            foreach (IFeatureLayer layer in layers)
            {
                // A substring test, so "GH_" anywhere in the browse name qualifies the layer.
                if ((layer.FeatureClass as IDataset).BrowseName.Contains("GH_"))
                {
                    lyrObj = new LayerObject(layer as ILayer);
                    if (layer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                        layerObjects.Add(lyrObj);
                    m_pLayerObjects.Add(layer);
                }
            }
            // Selecting the first entry fires cmb_PipeType_SelectedIndexChanged, which sets the
            // classes and snapping; with no polyline layers the combo stays empty and start draw
            // refuses to run.
            this.cmb_PipeType.DataSource = layerObjects;//管线
            if (layerObjects.Count > 0)
            {
                this.cmb_PipeType.SelectedIndex = 0;
            }
        }
        #endregion

        #region 规划设计
        private void btnStartDraw_Click(object sender, EventArgs e)//开始绘制
        {
            if (cmb_PipeType.SelectedItem == null)
            {
                MessageBoxUtils.ShowInfoMessageOK("请先选择开始绘制的管线类型");
                return;
            }

            //选择方案
            if (PlanProjectSetHandler.PlanProjects.Count > 1)
            {
                frmChoosePlanProject frm = new frmChoosePlanProject(enumPlanProjectOperationType.Edit);
                if (frm.ShowDialog() == DialogResult.Cancel)
                    return;
            }
            else if (PlanProjectSetHandler.PlanProjects.Count == 1)
            {
                PlanProjectSetHandler.CurrentPlanProject = PlanProjectSetHandler.PlanProjects[0];
            }

            //设置图层过滤
            List<IFeatureLayer> GHlayers = GHHandler.GetGHFeatureLayerList();
            IFeatureLayerDefinition fLayerDefination;
            foreach (IFeatureLayer layer in GHlayers)
            {
                fLayerDefination = layer as IFeatureLayerDefinition;
                // An empty definition expression removes any filter, so every feature of each GH
                // layer is shown.
                fLayerDefination.DefinitionExpression = "";
            }
            Global.MapControl.ActiveView.Refresh();

            // The session is opened only once per form, on the workspace of the line class
            // selected at that moment; if the workspace is already being edited, only a new edit
            // operation is started inside it.
            if (m_pLineClass != null && m_pWorkspaceEdit == null)
            {
                m_pWorkspaceEdit = (m_pLineClass as IDataset).Workspace as IWorkspaceEdit;
                if (!m_pWorkspaceEdit.IsBeingEdited())
                {
                    m_pWorkspaceEdit.StartEditing(true);
                }
                m_pWorkspaceEdit.StartEditOperation();
            }

            // Clearing the current tool keeps map clicks from reaching whatever tool was active
            // before.
            Global.axMapControl.CurrentTool = null;
            btnDraw.Enabled = true;
            btnPropertyEdit.Enabled = true;
            btnDelete.Enabled = true;
            btnDotLine.Enabled = true;
            btnSaveEdit.Enabled = true;
            btnLinkLine.Enabled = true;
        }

        private void btnPropertyEdit_Click(object sender, EventArgs e)//属性编辑
        {
            Global.OutputMessage(this, "左键框选需要属性编辑的管点和管线");
            // If no command is registered under this name, the click does nothing; the other tool
            // buttons behave the same way.
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectPropertyEditTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }

        private void btnDraw_Click(object sender, EventArgs e)//绘制
        {
            // Drawing needs a live edit session, which start draw opens.
            if (!m_pWorkspaceEdit.IsBeingEdited())
            {
                MessageBoxUtils.ShowInfoMessageOK("请先开启绘制.");
                return;
            }
            Global.OutputMessage(this, "左键点击地图，绘制规划管线，双击结束,Esc取消绘制");
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectDrawTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }

        private void btnDelete_Click(object sender, EventArgs e)//删除管线管点
        {
            Global.OutputMessage(this, "左键框选要删除的管线和管点，按Delete 删除.");
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectDeleteTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }

        private void btnSaveEdit_Click(object sender, EventArgs e)//保存绘制
        {
            if (m_pWorkspaceEdit.IsBeingEdited())
            {
                // After committing, a new session and operation are opened at once, so later draw
                // or delete tools still have one and closing still finds the workspace being
                // edited.
                m_pWorkspaceEdit.StopEditOperation();
                m_pWorkspaceEdit.StopEditing(true);
                //重启绘制
                m_pWorkspaceEdit.StartEditing(true);
                m_pWorkspaceEdit.StartEditOperation();
            }
        }

        private void cmb_PipeType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LayerObject ljb = cmb_PipeType.SelectedItem as LayerObject;
            m_pLineClass = (ljb.Layer as IFeatureLayer).FeatureClass;
            // The point class is found by name in the same feature dataset; for example
            // "GH_WS_LINE" becomes "GH_WS_POINT", and every "LINE" in the name is replaced.
            string pointName = (m_pLineClass as IDataset).BrowseName.Replace("LINE","POINT");
            m_pPointClass = Elredex.GIS.Desktop.Utility.FeatureClassHelper.GetFeatureClassFromFeatureDataSet(pointName, m_pLineClass.FeatureDataset);

            //设置捕捉
            PlanProjectSetHandler.PointFeatureClass = m_pPointClass;
            PlanProjectSetHandler.LineFeatureClass = m_pLineClass;
            // All existing snap agents are cleared, so only the vertex agent for the current point
            // class remains active.
            Global.DCISnapObj.SAE.ClearSnapAgent();
            DefaultFeatureSnapAgent snapAgent = new DefaultFeatureSnapAgent(m_pPointClass.AliasName + "Vertex", m_pPointClass);
            snapAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartVertex;
            snapAgent.TurnOn();
            Global.DCISnapObj.SAE.AddSnapAgent(snapAgent);
            // Snapping is switched on here only when it was off, and the flag records that this
            // form did it.
            if (!Global.DCISnapObj.SnapEnable)
            {
                Global.DCISnapObj.SnapEnable = true;
                m_pIsSnapEnable = true;
            }
        }
        #endregion

        private void btnPZ_Click(object sender, EventArgs e)//区域碰撞
        {
            Global.OutputMessage(this, "在需要分析的区域，绘制多边形，进行分析");
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectPZAnalysisTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }

        private void btnDotLine_Click(object sender, EventArgs e)//点线联动
        {
            Global.OutputMessage(this, "捕捉管点，拖拽进行管点、管线同步移动.");
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectDotLineTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }

        private void btnLinkLine_Click(object sender, EventArgs e)//连点接线
        {
            Global.OutputMessage(this, "捕捉管点，在两点间进行管线绘制.");
            ICommand pCmd = Global.Framework.FindCommand("Elredex.Pipe.Business.Plugin.PlanProjectLinkLineTool");
            if (pCmd != null)
                Global.Framework.ExecuteCommand(pCmd);
        }
    }
}
