/*
 * Two output commands that take their map control from the hook. ExportZY reads the global output
 * settings and runs the framework export command that matches the output mode of the first
 * selected entry. ExportTFGIS opens a map-sheet query form. When that form raises its OK event, it
 * exports the layers and type marked in the first selected GIS entry, within the form's geometry.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.ADF;
using ZenroZo.FrameWork;
using DCIWindows;
using System.Windows.Forms;
namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 现状数据输出
    /// </summary>
    public partial class ExportZY : BaseCommand
    {
        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                // The hook is cast directly, so a hook that is not a map control throws
                // InvalidCastException.
                m_MapControl = (IMapControlDefault)hook;
            }
        }

        public override void OnClick()
        {
            // Only the first ZYSJLIST entry is looked at; the nested checks return quietly when
            // the settings or its lists are missing or empty.
            if (Global.SCSZ != null)
                if (Global.SCSZ.ZYSJLIST.Count > 0)
                    if (Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count > 0)
                    {
                        for (int i = 0; i < Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; i++)
                        {
                            if (Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].SFXZ == true)
                            {
                                // GCM is trimmed before matching, so "工程 " still selects
                                // ExportGCZY; a value matching none of the four cases runs
                                // nothing.
                                switch (Global.SCSZ.ZYSJLIST[0].ZYSJXX[i].GCM.ToString().Trim())
                                {
                                    case "工程":
                                        Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportGCZY"));
                                        break;
                                    case "自定义":
                                        Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportZDYZY"));
                                        break;
                                    case "图幅":
                                        Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportTFZY"));
                                        break;
                                    case "选择集":
                                        Global.Framework.ExecuteCommand(Global.Framework.FindCommand("ExportXZJZY"));
                                        break;
                                }
                                // Stops after the first selected item even when its mode matched
                                // no case, so later selected items are never run.
                                break;
                            }
                        }
                    }
        }
    }
    /// <summary>
    /// 标注点线表
    /// </summary>
    public partial class ExportTFGIS : BaseCommand
    {
        /// <summary>
        /// Kept in a field so the event handler can read ResultGeometry from the form that raised
        /// it; each click replaces it with a new form.
        /// </summary>
        Form_TFQuery frm_Tf = null;

        public override void OnCreate(object hook)
        {
            if (hook != null)
            {
                m_MapControl = (IMapControlDefault)hook;
            }
            m_name = "ExportTFGIS";
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "将当前所选图幅范围内数据输出标注点线表格式：输出所选更新范围内的所有数据（Access）");

            // The form gets the map control so the user can pick sheets on it; the export itself
            // happens only when SelectMessage fires.
            frm_Tf = new Form_TFQuery(m_MapControl);
            frm_Tf.Owner = Global.SysMainFrm;
            frm_Tf.OkButtonName = "输出(&T)";
            frm_Tf.SelectMessage += new Form_TFQuery.OKEventHandler(frmTF_SelectMessage);
            frm_Tf.Show();
        }

        void frmTF_SelectMessage()
        {
            ESRI.ArcGIS.Carto.IFeatureLayer pFeatLayer = null;
            System.Collections.ArrayList pList = new System.Collections.ArrayList();
            // Unlike OnClick, Global.SCSZ and GISLIST are not checked here before indexing.
            for (int i = 0; i < Global.SCSZ.GISLIST[0].GISXX.Count; i++)
            {
                if (Global.SCSZ.GISLIST[0].GISXX[i].SFXZ == true)
                {
                    //确定要素的图层
                    System.Reflection.PropertyInfo[] p = Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0].GetType().GetProperties();
                    // Each property of TCLIST[0] whose value prints as "true", in any case, names
                    // a layer; the property name itself is looked up in the map.
                    foreach (System.Reflection.PropertyInfo pro in p)
                    {
                        if (pro.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                       {
                            pFeatLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(pro.Name, m_MapControl.Map);
                            pList.Add(pFeatLayer);
                        }
                    }
                    //确定要素的类型
                    System.Reflection.PropertyInfo[] p1 = Global.SCSZ.GISLIST[0].GISXX[i].LX[0].GetType().GetProperties();
                    foreach (System.Reflection.PropertyInfo pro in p1)
                    {
                        // The first property of LX[0] that is "true" gives the type name passed to
                        // ExportData with the "图幅" mode; the break ignores any later true
                        // properties.
                        if (pro.GetValue(Global.SCSZ.GISLIST[0].GISXX[i].LX[0], null).ToString().ToLower() == "true")
                        {
                            ExportGISData pGISData = new ExportGISData();
                            pGISData.MapControl = m_MapControl;

                            pGISData.ExportData(pList, frm_Tf.ResultGeometry, pro.Name.ToString().Trim(), "图幅");
                            break;
                        }
                    }
                    // Only the first selected GISXX entry is exported.
                    break;
                }
            }
        }

    }
}
