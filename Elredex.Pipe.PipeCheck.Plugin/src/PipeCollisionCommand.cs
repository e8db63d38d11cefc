/*
 * Registers a map command that, when clicked, runs PipeCollision over the shared map control with
 * the collision result grid and a progress form, then switches the result tabs to that page. It is
 * enabled only while the map control exists and holds at least one layer.
 */
using System;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.ADF.BaseClasses;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// 碰撞检查：地图中不同管线图层的管线两两比较净距（PipeCollision），结果显示在“碰撞检查”页
    /// </summary>
    [Guid("8b1e4c2a-6f3d-4a7e-b5c9-2d8f1a0e3b64")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.PipeCheck.Plugin.PipeCollisionCommand")]
    public sealed class PipeCollisionCommand : BaseCommand
    {
        public PipeCollisionCommand()
        {
            base.m_category = "管线检查";
            base.m_caption = "碰撞检查";
            base.m_toolTip = "碰撞检查";
            base.m_name = (this.GetType()).Name;
        }

        public override void OnCreate(object hook)
        {
        }

        public override void OnClick()
        {
            frmProgressBar bar = new frmProgressBar();
            // The check runs inside the PipeCollision constructor, so the progress form is closed
            // only after the constructor returns.
            new PipeCollision(ZenroZo.FrameWork.Global.axMapControl, SystemHandler.Instance.GridCollision, bar);
            bar.Close();
            //碰撞检查页（检查结果的第 9 页）
            SystemHandler.Instance.ChangeSelectedTabPageDown(8);
        }

        public override bool Enabled
        {
            get { return ZenroZo.FrameWork.Global.axMapControl != null && ZenroZo.FrameWork.Global.axMapControl.LayerCount > 0; }
        }
    }
}
