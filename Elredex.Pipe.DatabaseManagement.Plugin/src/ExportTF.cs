/*
 * Command that opens a map-sheet query form and exports the point and line data inside the chosen
 * area. Each click builds a new Form_TFQuery, gives it the main frame as owner and an export
 * caption for its OK button, and subscribes to its SelectMessage event. When the form raises that
 * event, the handler collects feature layers named by the configuration and passes them, with the
 * form's ResultGeometry, to ExpPLClass.ExpDXData. It then shows a maintenance dialog and resets
 * Global.leng.
 */
using System;
using System.Collections;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geodatabase;
using DCIWindows;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Geometry;
using System.Windows.Forms;
using System.Reflection;
using ESRI.ArcGIS.ADF;
using ZenroZo.FrameWork;
using ZenroZo.DataExp;
using ESRI.ArcGIS.DataSourcesGDB;
using Elredex.Pipe.BusinessModules;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportTF : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        /// <summary>
        /// Holds the most recently opened form so the event handler can read its ResultGeometry; it
        /// is replaced on every click.
        /// </summary>
        private Form_TFQuery frm_Tf;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // Uses an as-cast, so a hook that is not a map control leaves m_MapControl null,
                // and that null is then handed to the query form.
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportTF";
        }

        public override void OnClick()
        {

            ZenroZo.FrameWork.Global.OutputMessage(this, "将当前所选图幅范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）");
            frm_Tf = new Form_TFQuery(m_MapControl);
            this.frm_Tf.Owner = Global.SysMainFrm;
            this.frm_Tf.OkButtonName = "输出(&T)";

            this.frm_Tf.SelectMessage += new Form_TFQuery.OKEventHandler(frmTF_SelectMessage);

            frm_Tf.Show();
        }

        private void frmTF_SelectMessage()
        {
            IFeatureLayer pEFL = null;
            ArrayList pArrayList = new ArrayList();

            #region 根据配置文档获取需要导出的点线名称
            // Only the first BZDXBLIST entry is read, and the break below means only its first
            // entry with SFXZ set is used.
            for (int i = 0; i < ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX.Count; i++)//遍历标准实体对象层
            {
                if (ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].SFXZ)
                {
                    System.Type type = ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0].GetType();//获取TC属性中图层名称

                    System.Reflection.PropertyInfo[] props = type.GetProperties();//获取图层数据集属性


                    // Every public property of the first TCLIST item is checked; a property whose
                    // value, as lowercase text, equals "true" has its name looked up as a layer
                    // name in the map.
                    foreach (System.Reflection.PropertyInfo prop in props)
                    {
                        if (prop.GetValue(ZenroZo.FrameWork.Global.SCSZ.BZDXBLIST[0].BZDXBXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                        {
                            pEFL = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(prop.Name, m_MapControl.Map);
                            pArrayList.Add(pEFL);
                        }

                    }
                    break;
                }
            }
            #endregion

            #region 输出数据
            ZenroZo.DataExp.ExpPLClass c = new ExpPLClass();

            c.ExpDXData(pArrayList, frm_Tf.ResultGeometry);

            Elredex.Pipe.BusinessModules.frmInfoMaintenance frmInfo = new frmInfoMaintenance();
            frmInfo.ShowDialog();

            // Resets the shared counter to 0 once the export and the follow-up dialog are done.
            ZenroZo.FrameWork.Global.leng = 0;
            #endregion
        }
    }


}
