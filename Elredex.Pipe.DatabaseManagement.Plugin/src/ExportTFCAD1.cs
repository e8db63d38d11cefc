/*
 * A map command that opens a sheet-selection form on the map control and, when that form raises
 * its OK event, exports each chosen sheet to a CAD drawing. The handler collects the feature
 * layers named by the true-valued properties of the first flagged entry in the global CAD
 * settings. It then resets a shared area total and runs one CAD exporter over every sheet
 * geometry, writing each to the path at the same index. When all sheets are written it shows a
 * maintenance dialog modally and resets Global.leng.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.ADF.BaseClasses;
using System.Data;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using System.Collections;
using ZenroZo.DataExp;
using ZenroZo.FrameWork;
using System.Reflection;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo;
using Elredex.Pipe.BusinessModules;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.ADF.CATIDs;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportTFCAD1 : BaseCommand
    {
        /// <summary>
        /// Created once on the first OnCreate and then only re-hooked, so later calls reuse the
        /// same helper.
        /// </summary>
        private IHookHelper m_hookHelper;
        public ExportTFCAD1()
        {
            // Stays null until OnCreate receives a hook that is a map control; OnClick does
            // nothing while it is null.
            m_pMapControl = null;
        }
        /// <summary>
        /// 工具载入
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            if (this.m_hookHelper == null)
                m_hookHelper = new HookHelperClass();
            m_hookHelper.Hook = hook;

            // The as cast yields null for any other hook type, which leaves the command inert.
            m_pMapControl = hook as IMapControlDefault;
            base.m_name = "ExportTFCAD1";
        }
        /// <summary>
        /// 图幅导出
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this,"图幅输出：输出选中图幅内的所有数据");


            if (m_pMapControl != null)
            {

                // A new form is created on each click and replaces the field, so the handler reads
                // the form opened most recently.
                frmTF = new frmSelectTF(m_pMapControl);
                frmTF.Show();
                frmTF.Owner = Global.SysMainFrm;
                // The handler reads UnionGeo, DwgPath and IsTS from this same form instance
                // through the frmTF field.
                frmTF.SelectMessage += new frmSelectTF.OKEventHandler(frmTF_SelectMessage);

               
            }
        }
        /// <summary>
        /// Shared between OnClick, which sets it, and the event handler, which reads the user's
        /// choices from it.
        /// </summary>
        frmSelectTF frmTF = null;   
        void frmTF_SelectMessage()
        {
            //验证通过
            List<IGeometry> geometryUnion = frmTF.UnionGeo;
            // Indexed with the same i as geometryUnion below, so it needs at least as many entries
            // as there are geometries.
            List<string> DwgPath = frmTF.DwgPath;
            IFeatureLayer pFeatureLayer = null;
            ArrayList selectDWLayer = new ArrayList();
            
            // The first branch runs for a user without the maximum right whose export-authorized
            // layer count equals the map's layer count; every other user gets the else branch,
            // which runs the same steps.
            if (!AlsaRel.ManageModul.IsHaveMaxRight(Global.CurUser.UserID) && AlsaRel.AuthorityManager.GetInstance.layerAuthorityExport.Count == ComExpClass.GetMapLayerCount(this.m_pMapControl.Map))
            {
                for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                    {
                        // Only TCLIST[0] is read, and the name of each property whose value prints
                        // as "true" in any case is used as a layer name; a bool true prints "True"
                        // and still matches.
                        PropertyInfo[] piarray = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                        foreach (PropertyInfo p in piarray)
                        {
                            if (p.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                            {
                                pFeatureLayer = LayerHelper.GetFeatureLayerFromMap(p.Name, this.m_pMapControl.Map);
                                selectDWLayer.Add(pFeatureLayer);
                            }
                        }
                        // Only the first CADXX entry with SFXZ set adds layers; later flagged
                        // entries are ignored.
                        break;
                    }
                }

            // A static total shared with the exporter, rebuilt from zero as the sum of the
            // absolute sheet areas, so a negative Area still adds its size.
            ComExpClass.m_Area = 0;
            ExpFactory pexpFactory = new ExpFactory();

            // One exporter serves every sheet; m_TFDwgCount tells it how many drawings the run
            // will write.
            ExpFather pexp = pexpFactory.CreateExp("CAD");
            pexp.m_TFDwgCount = geometryUnion.Count;

            for (int i = 0; i < geometryUnion.Count; i++)
            {
                ComExpClass.m_Area += Math.Abs(((IArea)geometryUnion[i]).Area);
                // For three sheets the types go Total, First, Last; for two, Total then Last; a
                // single sheet gets only Total.
                if (i == 0)
                {
                    pexp.m_DwgType = DwgType.Total;
                }
                else if (i == geometryUnion.Count - 1)
                {
                    pexp.m_DwgType = DwgType.Last;
                }
                else
                {
                    pexp.m_DwgType = DwgType.First;
                }

                pexp.NeedExpXdata = true;
                pexp.IsCutMap = true;
                pexp.IsTS = frmTF.IsTS;

                pexp.ExpChiField = true;

                pexp.ExpLaber = true;
                // Writes the collected layers, cut to sheet i, into DwgPath[i].
                pexp.ExportData1(selectDWLayer, geometryUnion[i], DwgPath[i], "", m_pMapControl);
            }
            }
            else
            {

                // Same collection and export steps as the branch above, applied to the users this
                // branch receives.
                pFeatureLayer = null;

                for (int i = 0; i < Global.SCSZ.CADLIST[0].CADXX.Count; i++)
                {
                    if (Global.SCSZ.CADLIST[0].CADXX[i].SFXZ)
                    {
                        PropertyInfo[] piarray = Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0].GetType().GetProperties();
                        foreach (PropertyInfo p in piarray)
                        {
                            if (p.GetValue(Global.SCSZ.CADLIST[0].CADXX[i].TCLIST[0], null).ToString().ToLower() == "true")
                            {
                                pFeatureLayer = LayerHelper.GetFeatureLayerFromMap(p.Name, this.m_pMapControl.Map);
                                selectDWLayer.Add(pFeatureLayer);
                            }
                        }
                        break;
                    }
                }

                ComExpClass.m_Area = 0;
                ExpFactory pexpFactory = new ExpFactory();

                ExpFather pexp = pexpFactory.CreateExp("CAD");
                pexp.m_TFDwgCount = geometryUnion.Count;

                for (int i = 0; i < geometryUnion.Count; i++)
                {
                    ComExpClass.m_Area += Math.Abs(((IArea)geometryUnion[i]).Area);
                    if (i == 0)
                    {
                        pexp.m_DwgType = DwgType.Total;
                    }
                    else if (i == geometryUnion.Count - 1)
                    {
                        pexp.m_DwgType = DwgType.Last;
                    }
                    else
                    {
                        pexp.m_DwgType = DwgType.First;
                    }

                    pexp.NeedExpXdata = true;
                    pexp.IsCutMap = true;
                    pexp.IsTS = frmTF.IsTS;

                    pexp.ExpChiField = true;

                    pexp.ExpLaber = true;
                    pexp.ExportData1(selectDWLayer, geometryUnion[i], DwgPath[i], "", m_pMapControl);
                }
            }

            // Runs only after every sheet is exported; Global.leng is reset once the dialog
            // closes.
            frmInfoMaintenance frmInfo = new frmInfoMaintenance();
            frmInfo.ShowDialog();
            Global.leng = 0;
        }


    }
}
