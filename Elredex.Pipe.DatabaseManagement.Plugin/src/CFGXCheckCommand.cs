/*
 * A map tool that lets the user draw a polygon and opens CFGXCheckFrm for that area; its start
 * message asks for a polygon to check for duplicate pipelines. OnClick writes this tool's name
 * into the global CheckButtonName, which Checked reads back. OnMouseDown draws on the map control
 * kept by OnCreate and hands the control and the polygon to the form.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class CFGXCheckCommand : BaseTool
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook that is not a map control leaves m_pMapControl null, and OnMouseDown then
                // ignores clicks.
                m_pMapControl = hook as IMapControlDefault;
            }

            m_name = "CFGXCheckCommand";
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "在目标区域，绘制多边形，进行重复管线检查");
            ZenroZo.FrameWork.Global.CheckButtonName = "CFGXCheckCommand";
        }

        public override bool Checked
        {
            get
            {
                // Checked stays true only while no other tool has written its own name into the
                // shared global.
                if (ZenroZo.FrameWork.Global.CheckButtonName == "CFGXCheckCommand")
                    return true;
                else
                    return false;
            }
        }
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            if (Button == 1)
            {
                if (m_pMapControl == null)
                {
                    return;
                }
                // The null check lets the click end quietly when no polygon comes back.
                IGeometry pGeometry = m_pMapControl.TrackPolygon();
                if (pGeometry == null)
                {
                    return;
                }
                CFGXCheckFrm frm = new CFGXCheckFrm();
                frm.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
                frm.ShowInTaskbar = false;
                frm.TopLevel = true;
                frm.MapControlDefault = m_pMapControl;
                frm.GEOMETRY = pGeometry;
                // Show is modeless, so each finished polygon opens another form.
                frm.Show();
            }
        }
    }

}
