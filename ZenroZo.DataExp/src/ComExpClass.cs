/*
 * Counts the feature layers of an ArcGIS map by walking the map's layer enumeration, and holds two
 * public static fields, m_Area and m_CheckLayer. GetMapLayerCount asks GetEnumLayer for the
 * enumeration, then counts while stepping through it.
 */
using System.Collections.Generic;

using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.SystemUI;

using DevExpress.XtraEditors;


using Elredex.GIS.Desktop.Utility;



using ZenroZo.Utility;
using ZenroZo.FrameWork;

using ComStructEnumLib;
using System.Windows.Forms;

namespace ZenroZo.DataExp
{
    public  class ComExpClass
    {      
        public static double m_Area;
        
        public static int GetMapLayerCount(IMap m_pMap)
        {
            int n = 0;
            IFeatureLayer pFeatureLayer;
            IEnumLayer pEnumLayer = GetEnumLayer(m_pMap);
            if (pEnumLayer != null)
            {
                pEnumLayer.Reset();
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                // Counting ends when Next returns null or an item that is not an IFeatureLayer. A
                // map whose enumeration is null gives 0.
                while (pFeatureLayer != null)
                {
                    n = n + 1;
                    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
                }
            }
            return n;
        }
        /// <summary>
        /// 获取数据框中的图层的枚举
        /// </summary>
        private static IEnumLayer GetEnumLayer(IMap prMap)
        {
            IEnumLayer pEnumLayer;
            ESRI.ArcGIS.esriSystem.UID pUID = new ESRI.ArcGIS.esriSystem.UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            // The second argument asks get_Layers to include layers nested in group layers,
            // filtered by the UID set above.
            pEnumLayer = prMap.get_Layers(pUID, true);
            return pEnumLayer;
        }
        /// <summary>
        /// This field is static, so one list is shared by every caller in the process.
        /// </summary>
        public static List<string> m_CheckLayer = new List<string>();
    }
}
