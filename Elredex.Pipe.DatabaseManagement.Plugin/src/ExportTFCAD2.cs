/*
 * Exports the map data inside user-chosen map sheets to CAD drawings. OnCreate stores the map
 * control. OnClick opens a sheet selection form and subscribes to its SelectMessage event. The
 * handler reads the chosen geometries and output paths back from that form and picks a branch from
 * the user's rights and the export-layer count. It then builds the list of layers from the first
 * selected CAD output setting and runs one CAD exporter over every sheet geometry with its paired
 * path. It ends by showing an information maintenance dialog and resetting Global.leng.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using ZenroZo.DataExp;
using Elredex.GIS.Desktop.Utility;


namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportTFCAD2 : BaseCommand
    {
        /// <summary>
        /// Created once and reused; later OnCreate calls only repoint its Hook.
        /// </summary>
        private IHookHelper m_hookHelper;
        /// <summary>
        /// Holds the latest selection form; the event handler reads geometries, paths and the IsTS
        /// flag through this field.
        /// </summary>
        frmSelectTF frmTF;

        public ExportTFCAD2()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            if (m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;

            m_pMapControl = hook as IMapControlDefault;
            m_name = "ExportTFCAD2";
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "图幅输出：输出选中图幅内的所有数据");
            // Without a map control the click does nothing beyond the output message.
            if (m_pMapControl != null)
            {
                // Every click creates a new form and adds a new subscription.
                frmTF = new frmSelectTF(m_pMapControl);
                frmTF.Show();
                frmTF.Owner = Global.SysMainFrm;
                frmTF.SelectMessage += new frmSelectTF.OKEventHandler(frmTF_SelectMessage);
            }
        }

        private void frmTF_SelectMessage()
        {
            // UnionGeo and DwgPath are paired by index: geometry i is exported to path i, so
            // DwgPath needs at least as many entries as UnionGeo.
            List<IGeometry> Plist = frmTF.UnionGeo;
            List<string> dxfPath = frmTF.DwgPath;
            // There are three branches: a user without max rights whose count of export-authorised
            // layers equals the map's layer count, a user with max rights, and everyone else. As
            // written, each branch runs the same layer gathering and export steps.
            if (!AlsaRel.ManageModul.IsHaveMaxRight(Global.CurUser.UserID) && AlsaRel.AuthorityManager.GetInstance.layerAuthorityExport.Count == ComExpClass.GetMapLayerCount(m_pMapControl.Map))
            {
                IFeatureLayer pFL = null;
                ArrayList layerCls = new ArrayList();
                // Only the first CADXX entry with SFXZ set is used; the break after it stops the
                // search.
                for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                    {
                        // Each public property of the entry's first TCLIST item is a layer name,
                        // and its value says whether that layer is chosen. A property whose value
                        // prints as true in any letter case (True, TRUE) adds the map layer of
                        // that name.
                        PropertyInfo[] property = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                        foreach (PropertyInfo p in property)
                        {
                            if (p.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                            {
                                pFL = LayerHelper.GetFeatureLayerFromMap(p.Name, m_pMapControl.Map);
                                layerCls.Add(pFL);
                            }
                        }
                        break;
                    }
                }
                // m_Area is a static running total, so it is zeroed before this batch's absolute
                // sheet areas are summed.
                ComExpClass.m_Area = 0;
                ExpFactory fac = new ExpFactory();
                ExpFather dxfExp = fac.CreateExp("CAD");
                // Tells the exporter how many drawings this run produces.
                dxfExp.m_TFDwgCount = Plist.Count;
                for (int i = 0; i < Plist.Count; i++)
                {
                    ComExpClass.m_Area += Math.Abs((Plist[i] as IArea).Area);
                    // The sheet's position picks the drawing type. With four sheets they get Left,
                    // Juanbiao, Juanbiao, Right. With one sheet it is only Left, because the i ==
                    // 0 test runs first.
                    if (i == 0)
                    {
                        dxfExp.m_DwgType = DwgType.Left;
                    }
                    else if (i == Plist.Count - 1)
                    {
                        dxfExp.m_DwgType = DwgType.Right;
                    }
                    else
                    {
                        dxfExp.m_DwgType = DwgType.Juanbiao;
                    }
                    // These flags are reapplied before each ExportData1 call; only IsTS comes from
                    // the form, and the rest are fixed.
                    dxfExp.NeedExpXdata = false;
                    dxfExp.IsCutMap = true;
                    dxfExp.IsTS = frmTF.IsTS;
                    dxfExp.ExpChiField = true;
                    dxfExp.ExpLaber = true;
                    // Exports the gathered layers, clipped to sheet i, into dxfPath[i].
                    dxfExp.ExportData1(layerCls, Plist[i], dxfPath[i], "", m_pMapControl);
                }
            }
            else if (AlsaRel.ManageModul.IsHaveMaxRight(Global.CurUser.UserID))
            {
                IFeatureLayer pFL = null;
                ArrayList layerCls = new ArrayList();
                for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                    {
                        PropertyInfo[] property = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                        foreach (PropertyInfo p in property)
                        {
                            // Here the property values are read from entry i, the same entry the
                            // property list comes from.
                            if (p.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                            {
                                pFL = LayerHelper.GetFeatureLayerFromMap(p.Name, m_pMapControl.Map);
                                layerCls.Add(pFL);
                            }
                        }
                        break;
                    }
                }
                ComExpClass.m_Area = 0;
                ExpFactory fac = new ExpFactory();
                ExpFather dxfExp = fac.CreateExp("CAD");
                dxfExp.m_TFDwgCount = Plist.Count;
                for (int i = 0; i < Plist.Count; i++)
                {
                    ComExpClass.m_Area += Math.Abs((Plist[i] as IArea).Area);
                    if (i == 0)
                    {
                        dxfExp.m_DwgType = DwgType.Left;
                    }
                    else if (i == Plist.Count - 1)
                    {
                        dxfExp.m_DwgType = DwgType.Right;
                    }
                    else
                    {
                        dxfExp.m_DwgType = DwgType.Juanbiao;
                    }
                    dxfExp.NeedExpXdata = false;
                    dxfExp.IsCutMap = true;
                    dxfExp.IsTS = frmTF.IsTS;
                    dxfExp.ExpChiField = true;
                    dxfExp.ExpLaber = true;
                    dxfExp.ExportData1(layerCls, Plist[i], dxfPath[i], "", m_pMapControl);
                }
            }
            else
            {
                IFeatureLayer pFL = null;
                ArrayList layerCls = new ArrayList();
                for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                    {
                        PropertyInfo[] property = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                        foreach (PropertyInfo p in property)
                        {
                            if (p.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                            {
                                 pFL = LayerHelper.GetFeatureLayerFromMap(p.Name, m_pMapControl.Map);
                                layerCls.Add(pFL);
                            }
                        }
                        break;
                    }
                }
                ComExpClass.m_Area = 0;
                ExpFactory fac = new ExpFactory();
                ExpFather dxfExp = fac.CreateExp("CAD");
                dxfExp.m_TFDwgCount = Plist.Count;
                for (int i = 0; i < Plist.Count; i++)
                {
                    ComExpClass.m_Area += Math.Abs((Plist[i] as IArea).Area);
                    if (i == 0)
                    {
                        dxfExp.m_DwgType = DwgType.Left;
                    }
                    else if (i == Plist.Count - 1)
                    {
                        dxfExp.m_DwgType = DwgType.Right;
                    }
                    else
                    {
                        dxfExp.m_DwgType = DwgType.Juanbiao;
                    }
                    dxfExp.NeedExpXdata = false;
                    dxfExp.IsCutMap = true;
                    dxfExp.IsTS = frmTF.IsTS;
                    dxfExp.ExpChiField = true;
                    dxfExp.ExpLaber = true;
                    dxfExp.ExportData1(layerCls, Plist[i], dxfPath[i], "", m_pMapControl);
                }
            }
            // Runs after every branch; ShowDialog blocks until the maintenance dialog closes, and
            // only then is Global.leng reset to 0.
            Elredex.Pipe.BusinessModules.frmInfoMaintenance new_infoLay = new Elredex.Pipe.BusinessModules.frmInfoMaintenance();
            new_infoLay.ShowDialog();
            Global.leng = 0;
        }
    }
}
