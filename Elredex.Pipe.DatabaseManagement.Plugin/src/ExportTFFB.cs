/*
 * Lets the user pick a sheet in Form_TFQuery and, when that form raises SelectMessage, exports
 * data clipped to the sheet's ResultGeometry. The export uses the first publish-data entry,
 * FBSJLIST[0]. OnCreate must run before OnClick so that m_MapControl is set. The layers and the
 * output type are read by reflection: every property of TCLIST[0] or LX[0] whose value prints as
 * "true" contributes its property name, as a layer name or as a type name.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using DCIWindows;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 按图幅输出发布数据: the sheet command that 发布数据输出 (ExportFB) runs by the name "ExportTFFB"
    /// when the publish-data settings choose 图幅; the layers and the output type are those of the
    /// selected FBSJLIST entry, as ExportGCFB / ExportXZJFB / ExportZDYFB read them.
    /// </summary>
    public partial class ExportTFFB : BaseCommand
    {
        /// <summary>
        /// This is kept as a field so the handler can read ResultGeometry from the form that raised
        /// it; each OnClick replaces it.
        /// </summary>
        Form_TFQuery frm_Tf = null;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // A hook that is not an IMapControlDefault leaves m_MapControl null.
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportTFFB";
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "将当前所选图幅范围内数据输出发布数据");

            frm_Tf = new Form_TFQuery(m_MapControl);
            frm_Tf.Owner = Global.SysMainFrm;
            frm_Tf.OkButtonName = "输出(&T)";
            // The form is shown modeless, so the export runs later in this handler, not when
            // OnClick returns.
            frm_Tf.SelectMessage += new Form_TFQuery.OKEventHandler(frmTF_SelectMessage);
            frm_Tf.Show();
        }

        void frmTF_SelectMessage()
        {
            ESRI.ArcGIS.Carto.IFeatureLayer pFeatLayer = null;
            System.Collections.ArrayList pList = new System.Collections.ArrayList();
            // Only the first FBSJXX item with SFXZ true is used, because the break at the end of
            // the if leaves the loop after it.
            for (int i = 0; i < Global.SCSZ.FBSJLIST[0].FBSJXX.Count; i++)
            {
                if (Global.SCSZ.FBSJLIST[0].FBSJXX[i].SFXZ == true)
                {
                    //确定要素的图层
                    System.Reflection.PropertyInfo[] p = Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0].GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo pro in p)
                    {
                        // The string comparison ignores case, so "True" and "true" both select.
                        // For example, a property named after a layer with value true adds that
                        // layer from the map.
                        if (pro.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pFeatLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_MapControl.Map);
                            pList.Add(pFeatLayer);
                        }
                    }
                    //确定要素的类型
                    System.Reflection.PropertyInfo[] p1 = Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0].GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo pro in p1)
                    {
                        // The first true property names the output type, and the break makes a
                        // single export of all collected layers.
                        if (pro.GetValue(Global.SCSZ.FBSJLIST[0].FBSJXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData pGISData = new ExportGISData();
                            pGISData.MapControl = m_MapControl;
                            pGISData.ExportData(pList, frm_Tf.ResultGeometry, pro.Name.ToString().Trim(), "图幅");
                            break;
                        }
                    }
                    break;
                }
            }
        }
    }
}
