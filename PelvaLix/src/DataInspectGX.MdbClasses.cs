using System;
using System.Collections;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;

namespace PelvaLix
{
    public partial class DataInspectGX
    {
        /// <summary>The update range (or sheet) of the file being imported; set by DoHistory.</summary>
        IGeometry m_sdeTKMAP_Shp;

        private IFeatureWorkspace GetSDE2FeatureWorkspace()
        {
            return MdbImportHelper.OpenSDE2FeatureWorkspace();
        }

        /// <summary>
        /// The file's feature classes in the order the import indexes them: for the update kinds the
        /// update range first, then the line classes, then the others. Null when an update import
        /// has no update range.
        /// </summary>
        private ArrayList GetDatasetFromMDB(string strMdb)
        {
            m_MdbAccess = new MDBAccessC();
            m_MdbAccess.initMdb(strMdb, "");
            ArrayList pList = new ArrayList();
            ArrayList lines = new ArrayList();
            ArrayList others = new ArrayList();
            IFeatureClass updateArea = null;
            try
            {
                MdbImportHelper.ReadMdbClasses(m_MdbWkspFact, strMdb, m_UpdateAreaName, lines, others, out updateArea);
                if (mImpkind == ImpKind.ConsumerUpdate || mImpkind == ImpKind.YSUpdate)
                {
                    if (updateArea == null)
                    {
                        InspectResultItem mResultItem = new InspectResultItem();
                        mResultItem.mResultKind = InspectResultKind.更新范围;
                        mResultItem.CadFileName = mdbfilePath;
                        mResultItem.describe = mdbfilePath + "没有更新范围数据，不能进行动态更新，请与管理员联系，本次入库失败！";
                        m_InspectResultList.Add(mResultItem);
                        return null;
                    }
                    pList.Add(updateArea);
                }
                pList.AddRange(lines);
                pList.AddRange(others);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
            return pList;
        }
    }
}
