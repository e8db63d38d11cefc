/*
 * Holds one ArcGIS point together with a flag marking whether it is a snap point. Both properties
 * are plain wrappers over private fields that store whatever is assigned, with no checks.
 */
using Elredex.Pipe.BaseBusiness;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace Elredex.Pipe.BusinessModules
{
    public class DrawPointClass
    {
        /// <summary>
        /// 是否是捕捉点
        /// </summary>
        private bool m_pIsSnapPoint = false;
        /// <summary>
        /// 是否是捕捉点
        /// </summary>
        public bool IsSnapPoint
        {
            get
            {
                return m_pIsSnapPoint;
            }
            set
            {
                m_pIsSnapPoint = value;
            }
        }
        /// <summary>
        /// Null until Point is assigned.
        /// </summary>
        private IPoint m_pPoint;

        public IPoint Point
        {
            get { return m_pPoint; }
            set { m_pPoint = value; }
        }
    }
}
