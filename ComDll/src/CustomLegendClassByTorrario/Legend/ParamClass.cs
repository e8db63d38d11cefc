/*
 * Holds process-wide shared state as static fields: a selected geometry, an entered envelope, a
 * page layout control, a color and two name-to-layer dictionaries. Every member is static, so all
 * callers read and overwrite the same values, and nothing in this class resets them.
 */
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;

namespace CustomLegendClassByTorrario.Legend
{
    public class ParamClass
    {
        /// <summary>
        /// 范围定位器选定的geometry
        /// </summary>
        private static IGeometry m_pgeometry = null;
        public static IGeometry pGeometry
        {
            get { return ParamClass.m_pgeometry; }
            set { ParamClass.m_pgeometry = value; }
        }

        /// <summary>
        /// 范围定位器输入的envalope
        /// </summary>
        private static IEnvelope m_pEv = null;
        public static IEnvelope pEv
        {
            get { return ParamClass.m_pEv; }
            set { ParamClass.m_pEv = value; }
        }

        private static AxPageLayoutControl m_axpagelayoutcontrol = null;
        public static AxPageLayoutControl axpagelayoutcontrol
        {
            get { return ParamClass.m_axpagelayoutcontrol; }
            set { ParamClass.m_axpagelayoutcontrol = value; }
        }

        private static IColor m_color = null;
        public static IColor Color
        {
            get { return ParamClass.m_color; }
            set { ParamClass.m_color = value; }
        }

        /// <summary>
        /// Starts as an empty dictionary, but the setter accepts any replacement, including null,
        /// and every caller then sees that replacement.
        /// </summary>
        private static Dictionary<string, ESRI.ArcGIS.Carto.ILayer> m_PartLayerChnAndEngName = new Dictionary<string, ILayer>();

        public static Dictionary<string, ESRI.ArcGIS.Carto.ILayer> PartLayerChnAndEngName
        {
            get { return ParamClass.m_PartLayerChnAndEngName; }
            set { ParamClass.m_PartLayerChnAndEngName = value; }
        }

        /// <summary>
        /// Follows the same pattern as the partial dictionary: empty at start and replaceable
        /// through the setter.
        /// </summary>
        private static Dictionary<string, ESRI.ArcGIS.Carto.ILayer> m_FullLayerChnAndEngName = new Dictionary<string, ILayer>();

        public static Dictionary<string, ESRI.ArcGIS.Carto.ILayer> FullLayerChnAndEngName
        {
            get { return ParamClass.m_FullLayerChnAndEngName; }
            set { ParamClass.m_FullLayerChnAndEngName = value; }
        }
      
        
    }
}
