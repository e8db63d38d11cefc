/*
 * Exports every chosen layer inside a project area to an updatable CAD file. OnClick opens a
 * project query window aimed at the update-range index layer and key field for the current pipe
 * database. The export runs only when that window raises SelectMessage. The handler then gathers
 * layers from the first selected CAD settings option and sets up a CAD exporter. It passes the
 * exporter the window's result geometry and selected project, and afterwards updates project
 * information from the window's point buffer.
 */
using System;
using System.Collections;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Geodatabase;
 
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesGDB;
using ZenroZo.Utility;
using ESRI.ArcGIS.Controls;
using ZenroZo.DataExp;
using ZenroZo.FrameWork;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    //工程数据导出CAD
    public partial class ExportGCCAD:BaseCommand
    {
        /// <summary>
        /// Holds the latest query window; each click replaces it, and the handler reads that
        /// window's geometry, project and buffer.
        /// </summary>
        private DCIWindows.Form_XMQuery frm;
        public ExportGCCAD()
        {
        }

        #region Overriden Class Methods
        public override void OnCreate(object hook)
        {
           
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportGCCAD";
            
           
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "输出可更新CAD文件：输出所选工程范围内的所有数据（CAD）");
            frm = new DCIWindows.Form_XMQuery(m_MapControl);

            frm.FeatureClassName = Chi2EngConversion.GetInstance.GetIndexManageLayer("更新范围索引定位", Global.PipeDataBaseId);
            frm.KeyFieldName = Chi2EngConversion.GetInstance.GetIndexManageField("更新范围索引定位", Global.PipeDataBaseId);

            frm.Owner = Global.SysMainFrm;

            frm.FormName = "工程输出DWG";
            frm.Show();


            // The handler is attached to the window just shown, so the export waits for the user's
            // selection there.
            frm.SelectMessage += new DCIWindows.Form_XMQuery.OKEventHandler(frm_SelectMessage);
        }

        private void frm_SelectMessage()
        {
            IFeatureLayer mFeatureLayer = null;
            ArrayList arrFeatures = new ArrayList();

            for (int j = 0; j < Global.SCSZ.CADLIST[0].CADXX.Count; j++)
            {
                if (Global.SCSZ.CADLIST[0].CADXX[j].SFXZ == true)
                {

                    // Each property of the first TCLIST item stands for a layer: a property whose
                    // value prints as "true" in any case adds the map layer with that property's
                    // name.
                    System.Reflection.PropertyInfo[] mPinfo = Global.SCSZ.CADLIST[0].CADXX[j].TCLIST[0].GetType().GetProperties();
                    
                    foreach (System.Reflection.PropertyInfo mPPInfo in mPinfo)
                    {
                        if ((mPPInfo.GetValue(Global.SCSZ.CADLIST[0].CADXX[j].TCLIST[0], null)).ToString().ToLower() == "true")
                        {
                            mFeatureLayer = LayerHelper.GetFeatureLayerFromMap(mPPInfo.Name, m_MapControl.Map);
                            arrFeatures.Add(mFeatureLayer);
                        }
                    }
                    // Only the first selected option supplies layers.
                    break;

                }
            }

            ExpFactory pExpFactory = new ExpFactory();
            // The exporter is created for the "CAD" type, and its flags are set before ExportData1
            // runs.
            ExpFather pExp = pExpFactory.CreateExp("CAD");

            pExp.m_DwgType = DwgType.DEFAULT;
            pExp.NeedExpXdata = true;
            pExp.IsCutMap = false;
            pExp.IsTS = false;
            pExp.ExpChiField = true;
            pExp.ExpLaber = true;
            pExp.ExpUpdateGX = true;

            pExp.ExportData1(arrFeatures, this.frm.ResultGeometry, "", this.frm.m_selCurProj, this.m_MapControl);

            Common.GCInfoMaintenance(frm.pPointBuffer);
        }
        #endregion 
    }
}
