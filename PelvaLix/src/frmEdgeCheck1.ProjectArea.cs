using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using DCIWindows;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace PelvaLix
{
    public partial class frmEdgeCheck1
    {
        /// <summary>The area searched last: a polygon traced on the map or the project area picked.</summary>
        IGeometry m_Geometry;

        public frmEdgeCheck1(IMapControlDefault MapControl)
        {
            InitializeComponent();
            m_pMapControl = MapControl;
            m_MouseType = MouseType.Null;
            m_MapEvents = MapControl as IMapControlEvents2_Event;
            m_MapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown);
            FormClosed += delegate { m_MapEvents.OnMouseDown -= new IMapControlEvents2_OnMouseDownEventHandler(m_MapEvents_OnMouseDown); };
        }

        /// <summary>
        /// 工程范围: the duplicate points within a project area, picked by name from the update-area index layer (as
        /// the project outputs pick theirs).
        /// </summary>
        private void simpleButton_Project_Click(object sender, System.EventArgs e)
        {
            Global.OutputMessage(this, "重复点检查：检查所选工程范围内的重复点");
            Form_XMQuery frm = new Form_XMQuery(m_pMapControl);
            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);
            frm.Owner = Global.SysMainFrm;
            frm.FormName = "重复点检查";
            frm.SelectMessage += delegate
            {
                m_Geometry = frm.ResultGeometry;
                m_LayerInfo = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>>();
                SearchSamePoint(m_Geometry);
            };
            frm.Show();
        }
    }
}
