using System.Collections;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;

namespace PelvaLix
{
    public partial class DataInspectDX
    {
        /// <summary>The sheet frame of the file being imported; built by tkgfx_Check.</summary>
        IGeometry m_sdeTKMAP_Shp;

        /// <summary>
        /// The terrain file's feature classes, line classes first (the sheet frame lines, which
        /// tkgfx_Check reads from the first class), then the others.
        /// </summary>
        private ArrayList GetDatasetFromMDB(string strMdb)
        {
            m_MdbAccess = new MDBAccessC();
            m_MdbAccess.initMdb(strMdb, "");
            ArrayList lines = new ArrayList();
            ArrayList others = new ArrayList();
            IFeatureClass updateArea;
            MdbImportHelper.ReadMdbClasses(m_MdbWkspFact, strMdb, null, lines, others, out updateArea);
            lines.AddRange(others);
            return lines;
        }
    }
}
