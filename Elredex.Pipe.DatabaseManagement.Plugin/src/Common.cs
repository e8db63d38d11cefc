/*
 * Reads a fixed set of named attribute fields from a point buffer feature into an Info record,
 * opens a modal maintenance dialog on it, and then resets a shared counter in Global. Errors
 * anywhere along that path are shown to the user in a message box instead of reaching the caller.
 */
using System;


using ESRI.ArcGIS.Geodatabase;

using ZenroZo.FrameWork;
using ZenroZo.DataExp;


using Elredex.Framework;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.BusinessModules;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Holds only static members, so callers use it without creating an instance.
    /// </summary>
    class Common
    {
        /// <summary>
        /// 点buffer相关调查信息
        /// </summary>
        public static void GCInfoMaintenance(IFeature pPointBuffer)
        {
            try
            {
                // Each value is looked up by field name in the feature's field set and turned into
                // text, then stored in the Info property of the same name. The feature's schema
                // must therefore contain every listed field.
                frmInfoMaintenance frm = new frmInfoMaintenance(new Info
                {
                    工程编号 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("工程编号")).ToString(),
                    工程名称 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("工程名称")).ToString(),
                    工程地点 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("工程地点")).ToString(),
                    管线种类 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("管线种类")).ToString(),
                    任务描述 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("任务描述")).ToString(),
                    勘测单位 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("勘测单位")).ToString(),
                    测量员 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("测量员")).ToString(),
                    检查员 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("检查员")).ToString(),
                    绘图员 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("绘图员")).ToString(),
                    测量时间 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("测量时间")).ToString(),
                    坐标系统 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("坐标系统")).ToString(),
                    高程基准 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("高程基准")).ToString(),
                    建设单位 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("建设单位")).ToString(),
                    权属单位 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("权属单位")).ToString(),
                    监理单位 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("监理单位")).ToString(),
                    更新日期 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("更新日期")).ToString(),
                    更新人员 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("更新人员")).ToString(),
                    备注 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("备注")).ToString(),
                    调用时间 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("调用时间")).ToString(),
                    调用人员 = pPointBuffer.get_Value(pPointBuffer.Fields.FindField("调用人员")).ToString(),
                });
                frm.ShowDialog();
                // Runs only after the dialog has closed, because ShowDialog blocks until then.
                Global.leng = 0;
            }
            catch (Exception ex)
            {
                // Any exception from reading the fields or showing the dialog ends up here, so in
                // that case Global.leng keeps its previous value.
                XtraMessageBox.Show(ex.Message);
                return;
            }
        }

    }
}
