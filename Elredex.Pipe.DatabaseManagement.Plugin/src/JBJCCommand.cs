/*
 * A map tool that starts a topology check on an area the user draws. Clicking it puts its own name
 * in Global.CheckButtonName, which makes Checked true until another command replaces that name.
 * Each left-button press then tracks a polygon and opens a new JBJCFrm, owned by the main form,
 * with the map control and the polygon.
 */
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;



namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Summary description for JBJCCommand.
    /// </summary>
    public partial class JBJCCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
    {

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook that is not a map control leaves the field null, and mouse presses then
                // return at once.
                m_pMapControl = hook as IMapControlDefault;
            }
            m_name = "JBJCCommand";

        }
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "在目标区域，绘制多边形，进行拓扑检查");
            Global.CheckButtonName = "JBJCCommand";
        }
        public override bool Checked
        {
            get
            {
                // Checked compares against the one shared name, so this tool appears pressed only
                // while no other command has replaced the name.
                if (Global.CheckButtonName == "JBJCCommand") return true;
                else return false;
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
                // A null polygon ends the press without opening a form.
                IGeometry aoi = m_pMapControl.TrackPolygon();
                if (aoi == null)
                {
                    return;
                }
                // Each drawn polygon opens its own form, shown without blocking, so several checks
                // can be open at once.
                JBJCFrm JBJC = new JBJCFrm();
                // Owned by the main form and kept out of the taskbar, so the form stays above its
                // owner.
                JBJC.Owner = Global.SysMainFrm;
                JBJC.ShowInTaskbar = false;
                JBJC.TopLevel = true;
                JBJC.MapControlDefault = m_pMapControl;
                JBJC.GEOMETRY = aoi;
                JBJC.Show();
            }
        }
    }
}
