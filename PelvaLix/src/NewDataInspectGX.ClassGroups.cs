/*
 * Builds the import groups for one data file. It opens the file at strMdb, reads its line classes,
 * point classes and update range, and pairs each line class with the SDE class of the same name
 * and its "H_" history class. The matching point class, found by swapping LINE for POINT in the
 * name, joins the same group. Point classes left unpaired get groups of their own. The method
 * shares m_MdbAccess, m_UpdateAreaClass and m_InspectResultList with the rest of the partial
 * class. It returns null when an update import has no update range, and whatever was built so far
 * when an exception is caught.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ZenroZo.Utility;

namespace PelvaLix
{
    public partial class NewDataInspectGX
    {
        /// <summary>The update range (or sheet) of the file being imported.</summary>
        IGeometry m_sdeTKMAP_Shp;

        private IFeatureWorkspace GetSDE2FeatureWorkspace()
        {
            return MdbImportHelper.OpenSDE2FeatureWorkspace();
        }

        /// <summary>
        /// Groups the file's classes for import: each line class (in the layer filter, when one is
        /// set) with its SDE and "H_" history classes, and its point class (LINE -> POINT) likewise; the
        /// points left over form groups of their own. The update range goes to
        /// m_UpdateAreaClass; an update import without one gives null.
        /// </summary>
        private List<GXGroupCass> GetGxGroupList(string strMdb)
        {
            List<GXGroupCass> pGXGroupList = new List<GXGroupCass>();
            // Both lists are filled by ReadMdbClasses; points are removed from the second as they
            // are paired.
            ArrayList alLineClass = new ArrayList();
            ArrayList alPointClass = new ArrayList();
            try
            {
                // A fresh MDBAccessC replaces any earlier one on each call.
                m_MdbAccess = new MDBAccessC();
                m_MdbAccess.initMdb(strMdb, "");
                MdbImportHelper.ReadMdbClasses(m_MdbWkspFact, strMdb, m_UpdateAreaName, alLineClass, alPointClass, out m_UpdateAreaClass);
                // Only the two update kinds need an update range. The failure is recorded as an
                // inspection result, and null is returned so callers can tell it apart from an
                // empty list.
                if ((mImpkind == ImpKind.ConsumerUpdate || mImpkind == ImpKind.YSUpdate) && m_UpdateAreaClass == null)
                {
                    InspectResultItem pInspectResultClass = new InspectResultItem();
                    pInspectResultClass.mResultKind = InspectResultKind.更新范围;
                    pInspectResultClass.CadFileName = mdbfilePath;
                    pInspectResultClass.describe = mdbfilePath + "没有更新范围数据，不能进行动态更新，请与管理员联系，本次入库失败！";
                    m_InspectResultList.Add(pInspectResultClass);
                    return null;
                }
                for (int i = 0; i < alLineClass.Count; i++)
                {
                    // Names are compared upper-cased and trimmed, and the same name opens the
                    // target SDE class.
                    string SdeLineName = (alLineClass[i] as IDataset).BrowseName.ToUpper().Trim();
                    // An empty m_Impsdelayer admits every class; otherwise this is a substring
                    // test on the filter string.
                    if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdeLineName))
                    {
                        GXGroupCass pGxGroupClass = new GXGroupCass();
                        pGxGroupClass.LineFeatureClass = alLineClass[i] as IFeatureClass;
                        pGxGroupClass.UpdateLineFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdeLineName);
                        pGxGroupClass.HisLineFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdeLineName);
                        // String.Replace swaps every occurrence, so WATERLINE becomes WATERPOINT.
                        string SdePointName = SdeLineName.Replace("LINE", "POINT");
                        if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdePointName))
                        {
                            for (int j = 0; j < alPointClass.Count; j++)
                            {
                                if ((alPointClass[j] as IDataset).BrowseName.ToUpper().Trim() == SdePointName)
                                {
                                    pGxGroupClass.PointFeatureClass = alPointClass[j] as IFeatureClass;
                                    pGxGroupClass.UpdatePointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdePointName);
                                    pGxGroupClass.HisPointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdePointName);
                                    // Removing the paired point keeps it out of the leftover loop
                                    // below, and the break stops the scan before the shifted index
                                    // is used.
                                    alPointClass.RemoveAt(j);
                                    break;
                                }
                            }
                        }
                        pGXGroupList.Add(pGxGroupClass);
                    }
                }
                // Only point classes that no line class claimed are still in the list here.
                for (int i = 0; i < alPointClass.Count; i++)
                {
                    string SdePointName = (alPointClass[i] as IDataset).BrowseName.ToUpper().Trim();
                    if (m_Impsdelayer == "" || m_Impsdelayer.Contains(SdePointName))
                    {
                        GXGroupCass pGxGroupClass = new GXGroupCass();
                        pGxGroupClass.PointFeatureClass = alPointClass[i] as IFeatureClass;
                        pGxGroupClass.UpdatePointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(SdePointName);
                        pGxGroupClass.HisPointFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass("H_" + SdePointName);
                        pGXGroupList.Add(pGxGroupClass);
                    }
                }
            }
            catch (Exception exc)
            {
                // The error is only shown, and the partial list is still returned below.
                XtraMessageBox.Show(exc.Message);
            }
            return pGXGroupList;
        }
    }
}
