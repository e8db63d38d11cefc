/*
 * A map tool that starts a repeated-topology consistency check on an area the user draws. Clicking
 * it puts its own name in Global.CheckButtonName, so Checked is true until another command
 * replaces that name. Each left-button press then tracks a polygon and opens a new TPYZXJCFrm,
 * owned by the main form, with the map control and the polygon.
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
    /// Summary description for TPYZXJCCommand.
    /// </summary>
    public partial class TPYZXJCCommand : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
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
                // return without drawing.
                m_pMapControl = hook as IMapControlDefault;
            }
            m_name = "TPYZXJCCommand";

        }
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "在目标区域，绘制多边形，进行重复拓扑一致性检查");
            Global.CheckButtonName = "TPYZXJCCommand";
        }
        public override bool Checked
        {
            get
            {
                // Because the name is shared, choosing another tool that writes its own name turns
                // this button's pressed look off.
                if (Global.CheckButtonName == "TPYZXJCCommand") return true;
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
                IGeometry aoi = m_pMapControl.TrackPolygon();
                // A null polygon ends the press without opening a form.
                if (aoi == null)
                {
                    return;
                }
                // A new form is shown without blocking for every drawn polygon, so several checks
                // can run side by side.
                TPYZXJCFrm JBJC = new TPYZXJCFrm();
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
