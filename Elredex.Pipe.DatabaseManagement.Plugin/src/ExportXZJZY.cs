/*
 * Exports the map's selected features of chosen pipe layers for one specialty type. OnClick reads
 * the first ZYSJLIST entry and takes its first option with SFXZ set. It gathers layers from the
 * property flags of that option's first TCLIST item. It then finds the first true flag on the
 * option's first LX item and hands the layers and that flag's name to ExportZYHandler. No export
 * happens when no option or no LX flag is set.
 */
using System;
using System.Collections;
using System.Reflection;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Output;
using System.Windows.Forms;
using ZenroZo.FrameWork;



namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    public partial class ExportXZJZY:BaseCommand
    {
        public ExportXZJZY()
        {
        }

        #region Overriden Class Methods
        public override void OnCreate(object hook)
        {
           
            if (hook != null)
            {
                m_MapControl = hook as IMapControlDefault;
            }
            m_name = "ExportXZJZY";
        }

        
        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            IFeatureLayer mFeatureLayer = null;
            ArrayList arrFeatures = new ArrayList();

            for (int j = 0; j < Global.SCSZ.ZYSJLIST[0].ZYSJXX.Count; j++)
            {
                if (Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].SFXZ == true)
                {

                    PropertyInfo[] mPinfo = Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].TCLIST[0].GetType().GetProperties();
                   
                    foreach (PropertyInfo mPPInfo in mPinfo)
                    {
                        
                        // A property counts as chosen when its value prints as "true" in any case;
                        // the map layer is looked up by the property name.
                        if ((mPPInfo.GetValue(Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].TCLIST[0], null)).ToString().ToLower() == "true")
                        {
                            mFeatureLayer = LayerHelper.GetFeatureLayerFromMap(mPPInfo.Name, m_MapControl.Map);
                            arrFeatures.Add(mFeatureLayer);
                        }
                        
                    }
                    PropertyInfo[] mPinfoLX = Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].LX[0].GetType().GetProperties();

                    foreach (PropertyInfo mPPInfo in mPinfoLX)
                    {
                        if ((mPPInfo.GetValue(Global.SCSZ.ZYSJLIST[0].ZYSJXX[j].LX[0], null)).ToString().ToLower() == "true")
                        {
                            // The layer check sits inside the type loop, so the warning appears
                            // only once a type is chosen; for example, a set type with no set
                            // layer shows the prompt and stops.
                            if (arrFeatures.Count == 0)
                            {
                                System.Windows.Forms.MessageBox.Show("请先设置要输出专业管线的图层.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ExportZYHandler pEx = new ExportZYHandler();

                            // The type name comes from the property name; the mode is 选择集
                            // whatever the option's name, so that the export takes the map's selection.
                            pEx.ExportData(arrFeatures, null, mPPInfo.Name.ToString().Trim(), "选择集");
                               
                            // One export per click: the first true type flag wins.
                            break;
                           
                        }
                    }
                    // Only the first selected option is used, even if later options also carry
                    // SFXZ.
                    break;

                }
            }
           
        }

        #endregion

    }
}
