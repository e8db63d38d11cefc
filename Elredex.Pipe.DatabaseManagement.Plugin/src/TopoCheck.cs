/*
 * Runs topology checks over pipe network point layers and collects one TopoCheckItem for each
 * problem point. GetTopoCheckList gathers point items, optionally limited to a range, and all line
 * records. It builds the set of point numbers that any line references, then walks the points and
 * applies the requested checks in CheckList order, stopping at the first check that reports an
 * error for a point. The checks share m_ResultList, the Checked flag on each FeatureCheckitem and
 * the isTrue flag on isolated points, so a point marked by one check, or as the partner of another
 * point, is skipped later. A final pass reports isolated points that no offset manhole check
 * claimed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.ADF;
using ComStructEnumLib;
using Elredex.Pipe.BaseBusiness;
using ZenroZo.Utility;
using System.Windows.Forms;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// All state for a run lives in instance fields, and each GetTopoCheckList call replaces every
    /// one of them, so results from an earlier call are not kept apart from a later one.
    /// </summary>
    public class TopoCheck
    {
        #region class private members
        /// <summary>
        /// Shared by all check methods and SetChecked. The returned list is this same object, so it
        /// is rebuilt on every call.
        /// </summary>
        private List<TopoCheckItem> m_ResultList = null;
        /// <summary>
        /// Point items under check. Their Checked flags are how the checks and SetChecked avoid
        /// writing a second record for the same point.
        /// </summary>
        private List<FeatureCheckitem> m_FeatureList = null;
        /// <summary>
        /// Line records from every polyline layer in the input, not limited to the check range.
        /// </summary>
        private List<PipeLineClass> m_FeatureLineList = null;
        /// <summary>
        /// Distinct start and end point numbers of every line. A point whose number is absent
        /// counts as isolated.
        /// </summary>
        private List<string> LineDHList = null;
        /// <summary>
        /// Subset of m_FeatureList holding the same object references, so flags set through either
        /// list are seen by both.
        /// </summary>
        private List<FeatureCheckitem> GLDList = null;
        /// <summary>
        /// These texts are stored in TopoCheckItem.ErrorType: ErrorType1 by CheckUnconnected,
        /// ErrorType2 by CheckRepeat, ErrorType3 by CheckShaftError and ErrorType4 by the final
        /// isolated point pass.
        /// </summary>
        private string ErrorType1 = "点线不相连、线线不相连或图属不一致";
        private string ErrorType2 = "数据不接边";
        private string ErrorType3 = "未找到偏心井、偏心井距离过近（小于20cm）或者存在未知孤立点";
        private string ErrorType4 = "偏心井检查中的数据错误（孤立点）";
        #endregion

        #region class public manber functions
        /// <summary>
        /// 获取拓扑检查结果
        /// </summary>
        /// <param name="TCList">拓扑图层列表</param>
        /// <param name="pGeometry">检查范围，为NULL时为全部检查</param>
        /// <param name="CheckList">检查项</param>
        /// <param name="SPJJ">搜索距离</param>
        /// <param name="CZJJ">层重距离</param>
        /// <param name="RC">容差范围</param>
        /// <returns>拓扑检查结果集</returns>
        public List<TopoCheckItem> GetTopoCheckList(List<IFeatureLayer> TCList, IGeometry pGeometry, List<ErrorType> CheckList,
            double SPJJ, double CZJJ,double RC, double PJ)
        {
            // Only drives the early break in the inner loop; its value is never returned.
            bool blFlag = false;
            // With a range, only points lying inside it are checked.
            m_FeatureList = GetFeatureList(TCList, pGeometry);
            // Lines are read without the range, so a point inside the range still finds lines that
            // run out of it.
            m_FeatureLineList = GetFeatureLineList(TCList, null);
            m_ResultList = new List<TopoCheckItem>();
            // Union drops duplicates. For example, lines A→B and B→C give {A, B, C}. The numbers
            // are trimmed strings compared exactly.
            LineDHList = m_FeatureLineList.Select<PipeLineClass, string>(g => g.QDDH).Union(m_FeatureLineList.Select<PipeLineClass, string>(t => t.ZDDH)).ToList();
            // Isolated points (on no line) among those in the check range; this list is the
            // candidate set for the isolated point report.
            GLDList = m_FeatureList.Where(p =>!LineDHList.Contains(p.Feature.get_Value(p.Feature.Fields.FindField("管点编号")).ToString().Trim())).ToList();
            if (m_FeatureList != null)
            {
                // The progress form is owned by the main frame, advanced once per point and closed
                // before the result is returned.
                frmProgressBar pfrm = new frmProgressBar();
                pfrm.Owner= Global.SysMainFrm;
                pfrm.Show();
                pfrm.SetLength(m_FeatureList.Count);
                int j = 0;
                // Walks the points from the end while j counts upward for the progress text.
                // Checked may already be set by SetChecked from an earlier point, so partners
                // found earlier are skipped.
                for (int i = m_FeatureList.Count - 1; i >= 0; i--)
                {
                    j++;
                    pfrm.StepIt("正在处理第" + j + "要素");
                    if (m_FeatureList[i].Checked == true)
                        continue;
                    // Checks run in CheckList order, and the first that returns true ends the
                    // loop. A point therefore gets at most one record for itself here, though a
                    // check may also add records for partner points.
                    foreach (var item in CheckList)
                    {
                        if(item==ErrorType.Unconnected)
                        {
                            blFlag=CheckUnconnected(m_FeatureList[i], RC);
                            if (blFlag== true)
                                break;
                        }
                        else if(item==ErrorType.Repeat)
                        {
                            blFlag = CheckRepeat(m_FeatureList[i], SPJJ, CZJJ);
                            if (blFlag == true)
                                break;
                        }
                        else if (item == ErrorType.ShaftError)
                        {
                            // ShaftError is the only check that sets isTrue. If CheckList lacks
                            // it, every unchecked isolated point is reported by the pass below.
                            blFlag = CheckShaftError(m_FeatureList[i], PJ);
                            if (blFlag == true)
                                break;
                        }
                    }

                }
                TopoCheckItem pTopoCheck = null;
                // Isolated points that were never paired as the offset manhole of a network point and
                // that no earlier check marked are reported as isolated points.
                foreach (var p in GLDList)
                {
                    if (p.isTrue == true)
                        continue;
                    // Both lists hold the same objects, so this test reduces to p.Checked.
                    if (m_FeatureList.Where(t=>t==p&&t.Checked).ToList().Count > 0)
                        continue;
                    pTopoCheck = new TopoCheckItem();
                    // The point number is read again from the feature, because the item does not
                    // store it.
                    pTopoCheck.GDBH = p.Feature.get_Value(p.Feature.Fields.FindField("管点编号")).ToString().Trim();
                    pTopoCheck.ErrorType = ErrorType4;
                    pTopoCheck.LayerName = p.FeatureLayer.Name.ToString().Trim();
                    pTopoCheck.XZB = p.XZB;
                    pTopoCheck.YZB = p.YZB;
                    m_ResultList.Add(pTopoCheck);
                }
                pfrm.Close();
                return m_ResultList;
            }
            else
                return null;
                
        }
        #endregion

        #region class private functions
        /// <summary>
        /// 获取符合条件的属性记录
        /// </summary>
        /// <param name="TCList">拓扑图层列表</param>
        /// <param name="pGeometry">检查范围</param>
        /// <returns>属性记录列表</returns>
        private List<FeatureCheckitem> GetFeatureList(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            string TCMC = "";
            List<FeatureCheckitem> pList = new List<FeatureCheckitem>();
            FeatureCheckitem pFeatureCheckItem = null;
            #region 判断是否有检查范围
            // With a range, Contains keeps only points whose geometry lies inside it; a point
            // exactly on the boundary is not contained and is left out.
            if (pGeometry != null)
            {
                ISpatialFilter pSpatialFilter = null;
                pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelContains;
                pSpatialFilter.Geometry = pGeometry;
                //遍历所有拓扑图层
                foreach (var p in TCList)
                {
                    IFeatureLayer pTCLayer = p;
                    // TCMC is the dataset browse name with ComClass.SdeSeverPre removed. It is
                    // matched against ComClass.PSList and ComClass.ZHList to choose MSFS.
                    TCMC = (pTCLayer.FeatureClass as IDataset).BrowseName.Replace(ComClass.SdeSeverPre, "");
                    //判断图层类型是否为点
                    if (pTCLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                    {
                        // A non-recycling cursor returns a distinct IFeature on each NextFeature.
                        // This matters because each item keeps its feature after the cursor moves
                        // on.
                        IFeatureCursor pFLCursor = pTCLayer.FeatureClass.Search(pSpatialFilter, false);
                        IFeature pFeature = pFLCursor.NextFeature();
                        while (pFeature != null)
                        {
                            #region 赋值
                            pFeatureCheckItem = new FeatureCheckitem();
                            pFeatureCheckItem.Checked = false;
                            pFeatureCheckItem.Feature = pFeature;
                            pFeatureCheckItem.FeatureLayer = pTCLayer;
                            // Coordinates come from the attribute fields as text, not from the
                            // geometry, and are copied into each report unchanged.
                            pFeatureCheckItem.XZB = pFeature.get_Value(pFeature.Fields.FindField("X坐标")).ToString();
                            pFeatureCheckItem.YZB = pFeature.get_Value(pFeature.Fields.FindField("Y坐标")).ToString();
                            // MSFS is "内底" for layers listed in PSList or ZHList and "管顶"
                            // otherwise. CheckRepeat chooses its height formula by this value.
                            if(ComClass.PSList.Contains(TCMC)||ComClass.ZHList.Contains(TCMC))
                            {
                                pFeatureCheckItem.MSFS = "内底";
                            }
                            else
                            {
                                pFeatureCheckItem.MSFS = "管顶";
                            }
                            pList.Add(pFeatureCheckItem);
                            #endregion
                            pFeature = pFLCursor.NextFeature();
                        }
                        // Released after the loop; features already fetched stay usable because
                        // the cursor did not recycle them.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFLCursor);
                    }
                }
            }
            #endregion
            #region 无检查范围
            else
            {
                // Repeats the same per-feature setup with a null filter, so every point of each
                // point layer is taken.
                foreach (var p in TCList)
                {
                    IFeatureLayer pTCLayer = p;
                    TCMC = (pTCLayer.FeatureClass as IDataset).BrowseName.Replace(ComClass.SdeSeverPre, "");
                    if (pTCLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                    {
                        IFeatureCursor pFLCursor = pTCLayer.FeatureClass.Search(null, false);
                        IFeature pFeature = pFLCursor.NextFeature();
                        while (pFeature != null)
                        {
                            #region 赋值
                            pFeatureCheckItem = new FeatureCheckitem();
                            pFeatureCheckItem.Checked = false;
                            pFeatureCheckItem.Feature = pFeature;
                            pFeatureCheckItem.FeatureLayer = pTCLayer;
                            pFeatureCheckItem.XZB = pFeature.get_Value(pFeature.Fields.FindField("X坐标")).ToString();
                            pFeatureCheckItem.YZB = pFeature.get_Value(pFeature.Fields.FindField("Y坐标")).ToString();
                            if (ComClass.PSList.Contains(TCMC) || ComClass.ZHList.Contains(TCMC))
                            {
                                pFeatureCheckItem.MSFS = "内底";
                            }
                            else
                            {
                                pFeatureCheckItem.MSFS = "管顶";
                            }
                            pList.Add(pFeatureCheckItem);
                            #endregion
                            pFeature = pFLCursor.NextFeature();
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFLCursor);
                    }
                }
            }
            #endregion
            return pList; 
        }
        /// <summary>
        /// 检查管点是否没相连
        /// </summary>
        /// <param name="FeatureItem">属性记录</param>
        /// <param name="RC">容差</param>
        /// <returns>结果</returns>
        private bool CheckUnconnected(FeatureCheckitem FeatureItem, double RC)
        {
            CheckData pCheckData = new CheckData();
            bool blFlag = false;
            string TCMC = "";
            string BNLX = "";
            IQueryFilter pQueryFilter = null;
            string QdPointDH = "";
            string ZdPointDH = "";
            string DJBH = "";
            TopoCheckItem pTopoCheck = null;
            #region 属性赋值
            IFeature pFeature = FeatureItem.Feature;
            string Layername = FeatureItem.FeatureLayer.Name.ToString().Trim();
            DJBH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
            #endregion

            // Isolated points return false here; the final pass in GetTopoCheckList reports them
            // instead.
            if (!LineDHList.Contains(DJBH))
                return blFlag;
            else
            {
                // The name is uppercased so the POINT to LINE replacement matches whatever its
                // case. For example, "ABCPOINT" becomes "ABCLINE", which is then looked up by name
                // in the map.
                TCMC = (pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                BNLX = TCMC.ToUpper().Replace("POINT", "LINE");
                IFeatureLayer pLayer = LayerHelper.GetFeatureLayerFromMap(BNLX, Global.MapControl.Map);
                // No geometry is set on this filter, so the search runs on the where clause alone.
                pQueryFilter = new SpatialFilterClass();
                // Single quotes are doubled so a number holding a quote stays one SQL literal; for
                // example, A'1 becomes 'A''1'.
                string SqlDJBH = DJBH.Replace("'", "''");
                pQueryFilter.WhereClause = "起点点号='" + SqlDJBH + "' or 终点点号='" + SqlDJBH + "'";
                IFeatureCursor pCursor = pLayer.FeatureClass.Search(pQueryFilter, false);
                IFeature pFeatureLine = pCursor.NextFeature();
                // The number is known to LineDHList, which comes from all line layers in the
                // input, but no line in this paired layer references it. That is reported as
                // ErrorType1.
                if (pFeatureLine == null)
                {
                    blFlag = true;
                    #region 写记录
                    pTopoCheck = new TopoCheckItem();
                    pTopoCheck.GDBH = DJBH;
                    pTopoCheck.ErrorType = ErrorType1;
                    pTopoCheck.LayerName = Layername;
                    pTopoCheck.XZB = FeatureItem.XZB;
                    pTopoCheck.YZB = FeatureItem.YZB;
                    m_ResultList.Add(pTopoCheck);
                    #endregion
                    FeatureItem.Checked = true;
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                }
                // For each line that references the number, the point is compared with the
                // matching end vertex of that line.
                while (pFeatureLine != null)
                {
                    #region 获取坐标
                    QdPointDH = pFeatureLine.get_Value(pFeatureLine.Fields.FindField("起点点号")).ToString().Trim();
                    ZdPointDH = pFeatureLine.get_Value(pFeatureLine.Fields.FindField("终点点号")).ToString().Trim();
                    #endregion
                    // If a line starts and ends at the same number, only its start vertex is
                    // tested.
                    if (DJBH == QdPointDH)
                    {
                        // RC is divided by 100 before the comparison. For example, RC = 5 gives a
                        // limit of 0.05 in whatever unit CheckData.GetJL returns.
                        if (pCheckData.GetJL(pFeature.ShapeCopy as IPoint, (pFeatureLine.ShapeCopy as IPolyline).FromPoint) > RC / 100d)
                        {
                            blFlag = true;
                            pTopoCheck = new TopoCheckItem();
                            pTopoCheck.GDBH = DJBH;
                            pTopoCheck.ErrorType = ErrorType1;
                            pTopoCheck.LayerName = Layername;
                            pTopoCheck.XZB = FeatureItem.XZB;
                            pTopoCheck.YZB = FeatureItem.YZB;
                            m_ResultList.Add(pTopoCheck);
                            FeatureItem.Checked = true;
                            // Marks both ends of the line. The end equal to DJBH is already
                            // Checked, so SetChecked writes a record only for the far end, and
                            // only if that end is in m_FeatureList and unchecked.
                            SetChecked(QdPointDH, ErrorType1);
                            SetChecked(ZdPointDH, ErrorType1);
                            // Stops at the first mismatched line, so one point yields one report
                            // however many of its lines are off.
                            break;
                        }
                    }
                    else if (DJBH == ZdPointDH)
                    {
                        if (pCheckData.GetJL(pFeature.ShapeCopy as IPoint, (pFeatureLine.ShapeCopy as IPolyline).ToPoint) > RC / 100d)
                        {
                            blFlag = true;
                            pTopoCheck = new TopoCheckItem();
                            pTopoCheck.GDBH = DJBH;
                            pTopoCheck.ErrorType = ErrorType1;
                            pTopoCheck.LayerName = Layername;
                            pTopoCheck.XZB = FeatureItem.XZB;
                            pTopoCheck.YZB = FeatureItem.YZB;
                            m_ResultList.Add(pTopoCheck);
                            FeatureItem.Checked = true;
                            SetChecked(QdPointDH, ErrorType1);
                            SetChecked(ZdPointDH, ErrorType1);
                            break;
                        }
                    }
                    pFeatureLine = pCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                // True only when a record was written for this point.
                return blFlag;
            }
        }
        /// <summary>
        /// 检查重叠
        /// </summary>
        /// <param name="FeatureItem">属性记录</param>
        /// <param name="CZJJ">重叠距离</param>
        /// <param name="SPJJ">搜索距离</param>
        /// <returns>结果</returns>
        private bool CheckRepeat(FeatureCheckitem FeatureItem,double SPJJ,double CZJJ)
        {
            bool blFlag = false;
            TopoCheckItem pTopoCheck = null;
            ISpatialFilter pSpatialFilter = null;
            IGeometry pGeometry = null;
            string TCMC = "";
            double JL = 0;
            double GJ = 0;
            double GC = 0;
            #region 属性赋值
            IFeature pFeature = FeatureItem.Feature;
            string Layername = FeatureItem.FeatureLayer.Name.ToString().Trim();
            string DJBH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
            #endregion

            // Isolated points have no line to take a height from and are skipped.
            if (!LineDHList.Contains(DJBH))
                return blFlag;
            else
            {
                // By argument order, GetGJANDGC's pHigth lands in GC and pWidth in GJ. JL is the
                // QDGC or ZDGC of the first line found for DJBH.
                JL = GetGJANDGC(DJBH, m_FeatureLineList, out GC, out GJ);
                TCMC = (pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                // SPJJ / 100 is the search radius; for example, SPJJ = 50 gives 0.5 map units.
                pGeometry = GetBuffer(pFeature.ShapeCopy as IPoint, SPJJ / 100d);
                pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.Geometry = pGeometry;
                // Neighbours are searched only in the point's own layer, found through its class
                // name.
                IFeatureLayer pTCLayer = LayerHelper.GetFeatureLayerFromMap(TCMC, Global.MapControl.Map);
                IFeatureCursor pFeatureCursor = pTCLayer.FeatureClass.Search(pSpatialFilter, false);
                IFeature pItem = pFeatureCursor.NextFeature();
                while (pItem != null)
                {
                    // The point itself lies inside its own buffer, so it is skipped by OID.
                    if (pItem.OID == pFeature.OID)
                    {
                        pItem = pFeatureCursor.NextFeature();
                        continue;
                    }
                        
                    string QTGDBH = pItem.get_Value(pItem.Fields.FindField("管点编号")).ToString().Trim();
                    double JLQT = 0;
                    double GJQT = 0;
                    double GCQT = 0;
                    // A neighbour number that appears on no line yields JLQT = GCQT = 0.
                    JLQT = GetGJANDGC(QTGDBH, m_FeatureLineList, out GCQT, out GJQT);
                    // The point's own MSFS picks the formula for both points. In "管顶" mode the
                    // higher point's height value is subtracted from the gap; otherwise the lower
                    // point's value is. Equal JL and JLQT fall to the else branch, and a negative
                    // gap always passes the test.
                    if (FeatureItem.MSFS == "管顶")
                    {
                        if (JL > JLQT)
                        {
                            // For example, JL = 10.5, GC = 0.3, JLQT = 10.0 and CZJJ = 30 give
                            // 10.5 − 0.3 − 10.0 = 0.2, which is less than 0.3, so the point is
                            // reported.
                            if (JL - GC - JLQT < CZJJ / 100d)
                            {
                                blFlag = true;
                                pTopoCheck = new TopoCheckItem();
                                pTopoCheck.GDBH = DJBH;
                                pTopoCheck.ErrorType = ErrorType2;
                                pTopoCheck.LayerName = Layername;
                                pTopoCheck.XZB = FeatureItem.XZB;
                                pTopoCheck.YZB = FeatureItem.YZB;
                                m_ResultList.Add(pTopoCheck);
                                FeatureItem.Checked = true;
                                // The neighbour receives the same error text if it is in
                                // m_FeatureList and unchecked. The first hit ends the search.
                                SetChecked(QTGDBH, ErrorType2);
                                break;
                            }
                        }
                        else
                        {
                            // Here the neighbour is higher or equal, so its own GCQT is
                            // subtracted.
                            if (JLQT - GCQT - JL < CZJJ / 100d)
                            {
                                blFlag = true;
                                pTopoCheck = new TopoCheckItem();
                                pTopoCheck.GDBH = DJBH;
                                pTopoCheck.ErrorType = ErrorType2;
                                pTopoCheck.LayerName = Layername;
                                pTopoCheck.XZB = FeatureItem.XZB;
                                pTopoCheck.YZB = FeatureItem.YZB;
                                m_ResultList.Add(pTopoCheck);
                                FeatureItem.Checked = true;
                                SetChecked(QTGDBH, ErrorType2);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (JL > JLQT)
                        {
                            // For example, JL = 10.5, JLQT = 10.0, GCQT = 0.4 and CZJJ = 20 give
                            // 0.1, which is less than 0.2, so the point is reported.
                            if (JL - JLQT - GCQT < CZJJ / 100d)
                            {
                                blFlag = true;
                                pTopoCheck = new TopoCheckItem();
                                pTopoCheck.GDBH = DJBH;
                                pTopoCheck.ErrorType = ErrorType2;
                                pTopoCheck.LayerName = Layername;
                                pTopoCheck.XZB = FeatureItem.XZB;
                                pTopoCheck.YZB = FeatureItem.YZB;
                                m_ResultList.Add(pTopoCheck);
                                FeatureItem.Checked = true;
                                SetChecked(QTGDBH, ErrorType2);
                                break;
                            }
                        }
                        else
                        {
                            // Here this point is the lower one, so its own GC is subtracted.
                            if (JLQT - JL - GC < CZJJ / 100d)
                            {
                                blFlag = true;
                                pTopoCheck = new TopoCheckItem();
                                pTopoCheck.GDBH = DJBH;
                                pTopoCheck.ErrorType = ErrorType2;
                                pTopoCheck.LayerName = Layername;
                                pTopoCheck.XZB = FeatureItem.XZB;
                                pTopoCheck.YZB = FeatureItem.YZB;
                                m_ResultList.Add(pTopoCheck);
                                FeatureItem.Checked = true;
                                SetChecked(QTGDBH, ErrorType2);
                                break;
                            }
                        }
                    }
                    pItem = pFeatureCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                return blFlag;
            }
        }
        /// <summary>
        /// 检查该管点是否缺失偏心井或位置不合理
        /// </summary>
        /// <param name="FeatureItem">属性记录</param>
        /// <param name="PJ">搜索距离</param>
        /// <returns>结果</returns>
        private bool CheckShaftError(FeatureCheckitem FeatureItem,double PJ)
        {
            bool blFlag = false;
            TopoCheckItem pTopoCheck = null;
            string PX = "";
            IGeometry pGeometry = null;
            ISpatialFilter pSpatialFilter = null;
            string TCMC = "";
            string DJBH = "";
            #region 属性赋值
            IFeature pFeature = FeatureItem.Feature;
            string Layername = FeatureItem.FeatureLayer.Name.ToString().Trim();
            #endregion
            TCMC = (pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            // Only whether PX is empty matters here. The partner is found by an equal 管点编号 value,
            // not by the value of PX.
            PX = pFeature.get_Value(pFeature.Fields.FindField("偏心井点号")).ToString().Trim();
            DJBH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
            // The offset manhole check runs only for network points (whose number appears in a
            // line).
            if (!GLDList.Contains(FeatureItem))
            {
                // A network point with an empty PX is not checked and returns false.
                if (PX != "")
                {
                    //处理搜索几何范围
                    pGeometry = GetBuffer(pFeature.ShapeCopy as IPoint, PJ / 100d);
                    pSpatialFilter = new SpatialFilterClass();
                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                    pSpatialFilter.Geometry = pGeometry;
                    IFeatureLayer pTCLayer = LayerHelper.GetFeatureLayerFromMap(TCMC, Global.MapControl.Map);
                    IFeatureCursor pFeatureCursor = pTCLayer.FeatureClass.Search(pSpatialFilter, false);
                    IFeature pItem = pFeatureCursor.NextFeature();
                    // Set once any same-number neighbour is found. The loop still visits every
                    // candidate so all matching isolated points get flagged.
                    bool isTrue = false;
                    while (pItem != null)
                    {
                        if (pItem.OID == pFeature.OID)
                        {
                            pItem = pFeatureCursor.NextFeature();
                            continue;
                        }
                        string QTGDBH = pItem.get_Value(pItem.Fields.FindField("管点编号")).ToString().Trim();
                        // A neighbour within PJ / 100 that carries the same point number is
                        // treated as its offset manhole; every isolated point with that number is
                        // flagged with isTrue so the final pass does not report it as isolated.
                        if (QTGDBH == DJBH)
                        {
                            // Only items in GLDList are flagged. A same-number neighbour that is
                            // itself on a line gets no flag.
                            GLDList.Where(p => p.Feature.get_Value(p.Feature.Fields.FindField("管点编号")).ToString().Trim() == QTGDBH).ToList().ForEach(t => t.isTrue = true);
                            isTrue = true;
                        }
                        pItem = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    // With no same-number neighbour within the radius, this point is reported as
                    // ErrorType3 and marked Checked.
                    if (isTrue == false)
                    {
                        blFlag = true;
                        pTopoCheck = new TopoCheckItem();
                        pTopoCheck.GDBH = DJBH;
                        pTopoCheck.ErrorType = ErrorType3;
                        pTopoCheck.LayerName = Layername;
                        pTopoCheck.XZB = FeatureItem.XZB;
                        pTopoCheck.YZB = FeatureItem.YZB;
                        m_ResultList.Add(pTopoCheck);
                        FeatureItem.Checked = true;
                        return blFlag;
                    }
                }
            }
            // False when the check does not apply or a partner was found.
            return blFlag;
        }
        /// <summary>
        /// Writes a record for a partner point with the given error text unless that point is
        /// already Checked. Numbers missing from m_FeatureList, such as points outside the range,
        /// are ignored. With duplicate numbers, only the first matching item is considered, so a
        /// later duplicate stays unchecked.
        /// </summary>
        private void SetChecked(string BH,string Errortype)
        {
            List<FeatureCheckitem> pList = new List<FeatureCheckitem>();
            pList = m_FeatureList.Where(p => p.Feature.get_Value(p.Feature.Fields.FindField("管点编号")).ToString().Trim() == BH).ToList();
            if (pList.Count > 0)
            {
                FeatureCheckitem pitem = m_FeatureList.Where(c=>c.Feature.get_Value(c.Feature.Fields.FindField("管点编号")).ToString().Trim()==BH).First();
                // Prevents a second record for a point that a check or an earlier SetChecked call
                // already reported.
                if (pitem.Checked == false)
                {
                    pitem.Checked = true;
                    TopoCheckItem pTopoCheck = new TopoCheckItem();
                    pTopoCheck.GDBH = BH;
                    pTopoCheck.ErrorType = Errortype;
                    pTopoCheck.LayerName = pitem.FeatureLayer.Name.Trim();
                    pTopoCheck.XZB = pitem.XZB;
                    pTopoCheck.YZB = pitem.YZB;
                    m_ResultList.Add(pTopoCheck);
                }
            }
        }
        /// <summary>
        /// 生成搜索几何范围
        /// </summary>
        /// <param name="pGeometry">几何要素</param>
        /// <param name="dbTolerance">容差</param>
        /// <returns>搜索范围</returns>
        private IGeometry GetBuffer(IPoint pGeometry, double dbTolerance)
        {
            // Buffering a point gives a circular polygon with the given radius, in the units of
            // the point's spatial reference. Callers pass their parameter already divided by 100.
            var pTopoOperator = pGeometry as ITopologicalOperator;
            IGeometry pPolygon = pTopoOperator.Buffer(dbTolerance);
            return pPolygon;
        }
        /// <summary>
        /// 获取符合条件的行记录
        /// </summary>
        /// <param name="TCList">拓扑图层列表</param>
        /// <param name="pGeometry">范围</param>
        /// <returns>管线要素列表</returns>
        private List<PipeLineClass> GetFeatureLineList(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            // GetTopoCheckList calls this with a null range. With a range, Intersects keeps every
            // line that touches or crosses it, including lines lying partly outside.
            List<PipeLineClass> pList = new List<PipeLineClass>();
            PipeLineClass pPipeLineClass = null;
            #region 判断是否存在检查范围
            if (pGeometry != null)
            {
                ISpatialFilter pSpatialFilter = null;
                pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pSpatialFilter.Geometry = pGeometry;
                foreach (var p in TCList)
                {
                    IFeatureLayer pTCLayer = p;
                    //判断图层类型是否为线
                    if (pTCLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                    {
                        IFeatureCursor pFLCursor = pTCLayer.FeatureClass.Search(pSpatialFilter, false);
                        IFeature pFeature = pFLCursor.NextFeature();
                        while (pFeature != null)
                        {
                            #region 赋值
                            pPipeLineClass = new PipeLineClass();
                            pPipeLineClass.Checked = false;
                            pPipeLineClass.pFeature = pFeature;
                            pPipeLineClass.pFeatureLayer = pTCLayer;
                            pPipeLineClass.TCMC = pTCLayer.Name.ToString();
                            // End numbers are trimmed so they compare equal to the trimmed 管点编号
                            // values read from points in LineDHList, CheckUnconnected and
                            // GetGJANDGC.
                            pPipeLineClass.QDDH = pFeature.get_Value(pFeature.Fields.FindField("起点点号")).ToString().Trim();
                            pPipeLineClass.ZDDH = pFeature.get_Value(pFeature.Fields.FindField("终点点号")).ToString().Trim();
                            pPipeLineClass.OBJECTID = pFeature.OID;
                            pPipeLineClass.GJ = pFeature.get_Value(pFeature.Fields.FindField("管径")).ToString().Trim();
                            pPipeLineClass.ErrorType = "";
                            pList.Add(pPipeLineClass);
                            #endregion
                            pFeature = pFLCursor.NextFeature();
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFLCursor);
                    }
                }
            }
            #endregion
            #region 无检查范围
            else
            {
                foreach (var p in TCList)
                {
                    IFeatureLayer pTCLayer = p;
                    if (pTCLayer.FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                    {
                        // A null filter returns every feature in the line layer.
                        IFeatureCursor pFLCursor = pTCLayer.FeatureClass.Search(null, false);
                        IFeature pFeature = pFLCursor.NextFeature();
                        while (pFeature != null)
                        {
                            #region 赋值
                            pPipeLineClass = new PipeLineClass();
                            pPipeLineClass.Checked = false;
                            pPipeLineClass.pFeature = pFeature;
                            pPipeLineClass.pFeatureLayer = pTCLayer;
                            pPipeLineClass.TCMC = pTCLayer.Name.ToString();
                            pPipeLineClass.QDDH = pFeature.get_Value(pFeature.Fields.FindField("起点点号")).ToString().Trim();
                            pPipeLineClass.ZDDH = pFeature.get_Value(pFeature.Fields.FindField("终点点号")).ToString().Trim();
                            pPipeLineClass.OBJECTID = pFeature.OID;
                            pPipeLineClass.ErrorType = "";
                            pList.Add(pPipeLineClass);
                            #endregion
                            pFeature = pFLCursor.NextFeature();
                        }
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFLCursor);
                    }
                }
            }
            #endregion
            return pList;
        }
        /// <summary>
        /// 根据管点编号获取该管线管径和高程
        /// </summary>
        /// <param name="GDBH">管点编号</param>
        /// <param name="LineList">线要素记录</param>
        /// <param name="pHigth">高</param>
        /// <param name="pWidth">宽</param>
        /// <returns>高程</returns>
        private double GetGJANDGC(string GDBH,List<PipeLineClass> LineList,out double pHigth, out double pWidth)
        {
            // Lines starting at GDBH are searched first, and the first match returns its QDGC.
            // Otherwise the first line ending at GDBH returns its ZDGC. With no match the result
            // and both outputs are 0. The outputs come from GJJSClass.GJJS applied to the matched
            // line's GJ text. For example, with lines L1 (A→B) and L2 (B→C), point B matches L2 as
            // a start point, so L2's QDGC is used and not L1's ZDGC.
            double pGC = 0;
            pHigth = 0;
            pWidth = 0;
            GJJSClass pGJJS = new GJJSClass();
            List<PipeLineClass> pList = LineList.Where(p=>p.QDDH==GDBH).ToList();
            if (pList.Count > 0)
            {
                pGC = pList[0].QDGC;
                pGJJS.GJJS(pList[0].GJ, out pHigth, out pWidth);
            }
            else
            {
                pList = LineList.Where(p => p.ZDDH == GDBH).ToList();
                if (pList.Count > 0)
                {
                    pGC = pList[0].ZDGC;
                    pGJJS.GJJS(pList[0].GJ, out pHigth, out pWidth);
                }
            }
            return pGC;
        }
        #endregion

        /// <summary>
        /// Wraps a point feature with its layer, its MSFS value and its text coordinates, all
        /// copied when the list is built.
        /// </summary>
        internal class FeatureCheckitem
        {
            /// <summary>
            /// True once a record exists for this point; the main loop and SetChecked then skip it.
            /// </summary>
            public bool Checked { get; set; }
            public IFeature Feature { get; set; }
            public IFeatureLayer FeatureLayer { get; set; }
            public string MSFS { get; set; }
            public string XZB { get; set; }
            public string YZB { get; set; }
            /// <summary>
            /// Set on isolated points that CheckShaftError matched as the same-number neighbour of
            /// a network point; these are left out of the ErrorType4 report.
            /// </summary>
            public bool isTrue { get; set; }
        }
    }
}
