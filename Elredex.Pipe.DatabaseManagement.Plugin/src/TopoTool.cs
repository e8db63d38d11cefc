/*
 * Map tool that opens a topology check form for a polygon the user draws. OnClick claims the
 * shared Global.CheckButtonName so that Checked reports this tool as pressed. A left-button press
 * then tracks a polygon and, when one is returned, opens a new AllTopoFrm owned by the main form,
 * handing it the map control and the polygon.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ZenroZo.FrameWork;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class TopoTool : BaseTool
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            // The name is set here rather than in a constructor, so it is only available after
            // OnCreate.
            m_name = "TopoTool";
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "在目标区域，绘制多边形，进行拓扑检查");
            Global.CheckButtonName = "TopoTool";

        }
        public override bool Checked //判断工具按钮是否按下
        {
            get
            {
                if (Global.CheckButtonName == "TopoTool") return true;
                else return false;

            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {

            if (Button == 1) //左键操作
            {
                if (m_pMapControl == null)
                {
                    return;
                }
                IGeometry _GoemPolygon = m_pMapControl.TrackPolygon();
                if (_GoemPolygon == null)
                {
                    return;
                }

                // A new form is created for every drawn polygon, with no check for one already
                // open.
                AllTopoFrm allTopoForm = new AllTopoFrm();

                allTopoForm.Owner = Global.SysMainFrm;
                allTopoForm.ShowInTaskbar = false;
                allTopoForm.TopLevel = true;
                allTopoForm.MapControlDefault = this.m_pMapControl;
                allTopoForm.GEOMETRY = _GoemPolygon; 
                allTopoForm.Show();

            }
        }
    }

}
