/*
 * Registers a map command that builds a PipeMap from the system database connection and the open
 * pipe database's path, exports its tables into the map control and keeps the map on
 * SystemHandler. That stored map is what other code reaches after this command has run. The
 * command is enabled only when a pipe database is open.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// 管线成图：把打开的点线表转成管线图（PipeMap），显示在地图中，供定位使用
    /// </summary>
    [Guid("5d0c8f7e-2b4a-4f0e-9c61-7a3e5b1d2c48")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.PipeCheck.Plugin.PipeMapCommand")]
    public sealed class PipeMapCommand : BaseCommand
    {
        public PipeMapCommand()
        {
            base.m_category = "管线成图";
            base.m_caption = "管线成图";
            base.m_toolTip = "管线成图";
            base.m_name = (this.GetType()).Name;
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            frmProgressBar bar = new frmProgressBar();
            PipeMap map = new PipeMap(ZenroZo.FrameWork.Global.axMapControl, SystemHandler.Instance.SysDB.Connection, SystemHandler.Instance.PipeDB.DatabasePath, bar);
            map.ExportTableToMap();
            // The map is stored only after ExportTableToMap returns, so SystemHandler never holds
            // a map whose export has not finished.
            SystemHandler.Instance.PipeMap = map;
            bar.Close();
        }

        public override bool Enabled
        {
            get { return SystemHandler.Instance.PipeDB != null; }
        }
    }
}
