/*
 * Runs data checks on pipe point and line features from the given layers and returns the records
 * that end up with a non-empty ErrorType. Each public check loads features into PipePointClass or
 * PipeLineClass records through GetFeaturePointList or GetFeatureLineList, optionally limited to
 * pGeometry. It first gives records with blank key attributes the SJCWErrorType string and then
 * tests the rest. The neighbour checks buffer each record by SPJJ/100, search the layer of the
 * same name in Global.MapControl's map, and set ErrorType, Checked and sometimes FW on matching
 * records in the shared in-memory list, so that a pair is found from one side only. Every public
 * check except JCDW shows a frmProgressBar owned by Global.SysMainFrm while it works, and
 * QYDictionary, filled on the first GDBHCheck call, is the only field that changes between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.BaseBusiness;
using System.Data.OracleClient;
using ZenroZo.Utility;
using Elredex.GIS.Desktop.Utility;
using System.Data;
using System.Windows.Forms;
using Elredex.Framework.Win;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Output;
using System.Data.SqlClient;
using ZenroZo.FrameWork;
using System.Runtime.InteropServices;
using ComStructEnumLib;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// Keeps no layer or feature references between calls: each check reads its layers from its
    /// arguments and from Global. The ErrorType strings held in the fields below are copied into
    /// the records each check returns.
    /// </summary>
    public class CheckData
    {
        /////////接边检查///////////
        private string SJCWErrorType = "数据错误";
        /// <summary>
        /// Set by EditErrorType on both points of a pair that JBJCCheck finds inside the buffer
        /// radius and under the elevation threshold.
        /// </summary>
        private string JBErrorType = "不接边";
        //////////编号格式检查//////
        private string BHGFErrorType = "不符合规范";
        //////////编号重复检查//////
        private string BHCFErrorType = "编号重复";
        /////////管点重复检查/////////
        private string GDCFErrorType = "管点重复";
        //////////拓扑一致性检查/////////
        private string TPBYZErrorType = "拓扑不一致";
        //////////管线重复检查/////////
        private string GXCFErrorType = "管线重复";

        /// <summary>
        /// 地区字典
        /// </summary>
        private Dictionary<string, string> QYDictionary = new Dictionary<string, string>();

        #region 接边检查
        /// <summary>
        /// Compares each point that is the end of some loaded line with the other points of its
        /// layer inside a buffer around it, using elevations and GJJS values taken from the lines
        /// that meet at each point, and returns the points given JBErrorType. SPJJ and CZJJ are
        /// both divided by 100 before use: with SPJJ = 50 the buffer radius is 0.5 in the shapes'
        /// units, and with CZJJ = 20 the elevation threshold is 0.2. When pGeometry is null, whole
        /// layers are read.
        /// </summary>
        public List<PipePointClass> JBJCCheck(List<IFeatureLayer> TCList, double SPJJ, double CZJJ, IGeometry pGeometry)
        {
            frmProgressBar frmProgress = new frmProgressBar();
            frmProgress.Owner = Global.SysMainFrm;
            frmProgress.Show();
            List<PipePointClass> m_FeatureListPoint = null;
            List<PipeLineClass> m_FeatureListLine = null;
            List<PipePointClass> ResultList = new List<PipePointClass>();
            // Points are loaded when pGeometry contains them, and lines when they intersect it. A
            // line that crosses the edge of the area is therefore loaded even when one of its end
            // points lies outside and is not loaded.
            m_FeatureListPoint = GetFeaturePointList(TCList, pGeometry);
            m_FeatureListLine = GetFeatureLineList(TCList, pGeometry);
            if (m_FeatureListPoint == null) return null;
            // Points with a blank 管点编号 are marked here, but the filter below keeps only unmarked
            // points, so these points are not part of this method's result.
            m_FeatureListPoint.Where(p => p.pFeature.get_Value(p.pFeature.Fields.FindField("管点编号")).ToString().Trim() == "").ToList().ForEach(
                t =>
                {
                    t.ErrorType = SJCWErrorType;
                }
                );
            // Union removes duplicates, so LineDHList is the distinct set of start and end point
            // numbers over all loaded lines; for lines numbered A to B and B to C it holds A, B
            // and C once each.
            List<string> LineDHList = m_FeatureListLine.Select(f => f.QDDH).Union(m_FeatureListLine.Select(g => g.ZDDH)).ToList();
            // Keeps only unmarked points that start or end some loaded line; for any other point
            // GetGJANDGC would find no line and return 0. The reassignment also means the loop and
            // the result below see only this narrowed list.
            m_FeatureListPoint = m_FeatureListPoint.Where(p => p.ErrorType.Trim() == "" && LineDHList.Contains(p.GDBH)).ToList();
            // The progress length is the narrowed count, so StepIt is called once per remaining
            // point.
            frmProgress.SetLength(m_FeatureListPoint.Count);
            int indexFeature = 0;
            foreach (PipePointClass FeatureItem in m_FeatureListPoint)
            {
                indexFeature++;
                frmProgress.StepIt("正在处理第" + indexFeature + "要素");
                // A point already paired by EditErrorType while an earlier point was being
                // processed is skipped, so each pair is reported from one side only.
                if (FeatureItem.Checked || FeatureItem.ErrorType.Trim() != "") continue;
                IGeometry pGeometryBuffer = null;
                ISpatialFilter pSpatialFilter = null;
                string BH = FeatureItem.pFeature.get_Value(FeatureItem.pFeature.Fields.FindField("管点编号")).ToString().Trim();
                double dbHight = 0.0;
                double dbHightQD = 0.0;
                double dbHightZD = 0.0;
                // dbHight is the start elevation of the first line starting at this point number,
                // or else the end elevation of the first line ending there. dbHightQD receives
                // GJJS's first out value for that same line's 管径. Both are 0 when no loaded line
                // matches.
                dbHight = GetGJANDGC(BH, m_FeatureListLine, out dbHightQD, out dbHightZD);
                // The layer is found by name: the class's BrowseName upper-cased, with
                // ComClass.SdeSeverPre removed. This must equal a layer name in
                // Global.MapControl's map for the lookup below to return a layer.
                string TCName = (FeatureItem.pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                pGeometryBuffer = GetBuffer(FeatureItem.pFeature.ShapeCopy as IPoint, SPJJ / 100);
                pSpatialFilter = new SpatialFilterClass() { SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects, Geometry = pGeometryBuffer };
                IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(TCName, Global.MapControl.Map);
                // The search runs on the whole feature class, not on the loaded list, so
                // neighbours outside pGeometry are still compared. EditErrorType can only mark
                // neighbours that are members of m_FeatureListPoint, but it marks the current
                // point either way.
                IFeatureCursor pFeatureCursor = TempFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    // The point's own feature is skipped by OID so that a point is never paired
                    // with itself.
                    if (pFeature.OID == FeatureItem.pFeature.OID)
                    {
                        pFeature = pFeatureCursor.NextFeature();
                        continue;
                    }
                    string BHTemp = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
                    double dbHightTemp = 0.0;
                    double dbHightTempQD = 0.0;
                    double dbHightTempZD = 0.0;
                    // The neighbour's values come from the same line list; a neighbour that no
                    // loaded line starts or ends at gets 0 for both dbHightTemp and dbHightTempQD.
                    dbHightTemp = GetGJANDGC(BHTemp, m_FeatureListLine, out dbHightTempQD, out dbHightTempZD);
                    // MSFS is "内底" for layers in ComClass.PSList or ComClass.ZHList and "管顶"
                    // otherwise. In the "管顶" branch the higher point's own GJJS value is
                    // subtracted from the height difference; in the other branch the lower point's
                    // value is.
                    if (FeatureItem.MSFS == "管顶")
                    {
                        if (dbHight > dbHightTemp)//比较顶高之差
                        {
                            // Example: dbHight = 12.3, dbHightTemp = 12.0, dbHightQD = 0.2 and
                            // CZJJ = 20 give 12.3 - 0.2 - 12.0 = 0.1, which is below 0.2, so both
                            // points are marked. A negative result also passes this test.
                            if (dbHight - dbHightQD - dbHightTemp < CZJJ / 100)
                            {
                                EditErrorType(FeatureItem, m_FeatureListPoint, BHTemp);
                            }
                        }
                        else//比较起点高
                        {
                            // The neighbour is higher here, or the two are equal. With equal
                            // elevations the value is -dbHightTempQD, which is below any positive
                            // threshold when dbHightTempQD is not negative.
                            if (dbHightTemp - dbHightTempQD - dbHight < CZJJ / 100)
                            {
                                EditErrorType(FeatureItem, m_FeatureListPoint, BHTemp);
                            }
                        }
                    }
                    else
                    {
                        if (dbHight > dbHightTemp)//比较顶高之差
                        {
                            // Here the lower point's value dbHightTempQD is subtracted: dbHight =
                            // 12.3, dbHightTemp = 12.0, dbHightTempQD = 0.5 and CZJJ = 20 give
                            // 12.3 - 12.0 - 0.5 = -0.2, which is below 0.2, so the pair is marked.
                            if (dbHight - dbHightTemp - dbHightTempQD < CZJJ / 100)
                            {
                                EditErrorType(FeatureItem, m_FeatureListPoint, BHTemp);
                            }
                        }
                        else//比较起点高
                        {
                            // The neighbour is higher or equal, so the current point is the lower
                            // one and its own dbHightQD is subtracted.
                            if (dbHightTemp - dbHight - dbHightQD < CZJJ / 100)
                            {
                                EditErrorType(FeatureItem, m_FeatureListPoint, BHTemp);
                            }
                        }
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
                // The cursor is released before the next point's search, so only one search cursor
                // is open at a time.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
            frmProgress.Close();
            // Every point in the narrowed list started with an empty ErrorType, and only
            // EditErrorType sets it inside the loop, so each returned point carries JBErrorType.
            ResultList = m_FeatureListPoint.Where(p => (p.ErrorType.Trim()) != "").ToList();
            return ResultList;
        }

        /// <summary>
        /// Marks the tested point and every still-unmarked list member whose trimmed 管点编号 equals
        /// BH. Matching is by number, not by OID, so every loaded point that shares the neighbour's
        /// number is marked; a neighbour outside the list marks nothing beyond the tested point.
        /// Setting Checked to true keeps the marked points from being tested again in JBJCCheck's
        /// loop.
        /// </summary>
        private void EditErrorType(PipePointClass FeatureItem, List<PipePointClass> m_FeatureList, string BH)
        {
            FeatureItem.Checked = true;
            FeatureItem.ErrorType = JBErrorType;
            m_FeatureList.Where(p => p.ErrorType == ""
                && p.pFeature.get_Value(p.pFeature.Fields.FindField("管点编号")).ToString().Trim() == BH).ToList().ForEach
                (t =>
                    {
                        t.ErrorType = JBErrorType;
                        t.Checked = true;
                    }
                );
        }

        /// <summary>
        /// Builds one PipePointClass per feature of each point layer in TCList and skips layers
        /// whose shape type is not point. With pGeometry the filter keeps the features the geometry
        /// contains; with null every feature is read. The two branches differ only in this filter.
        /// A new list is returned in every case, and it is empty when no layer qualifies.
        /// </summary>
        private List<PipePointClass> GetFeaturePointList(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            List<PipePointClass> m_FeatureList = new List<PipePointClass>();
            PipePointClass TempPipe = null;
            if (pGeometry != null)
            {
                string TCName = "";
                ISpatialFilter pSpatialFilter = null;
                pSpatialFilter = new SpatialFilterClass() { SpatialRel = esriSpatialRelEnum.esriSpatialRelContains, Geometry = pGeometry };
                foreach (IFeatureLayer item in TCList)
                {
                    IFeatureLayer pFeatureLayer = item;
                    IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
                    if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPoint)
                        continue;
                    // TCName is not upper-cased here, unlike the names the checks use for layer
                    // lookup. It is compared as it stands with ComClass.PSList and ComClass.ZHList
                    // to choose MSFS.
                    TCName = (pFeatureClass as IDataset).BrowseName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                    IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        TempPipe = new PipePointClass();
                        TempPipe.Checked = false;
                        TempPipe.pFeature = pFeature;
                        TempPipe.pFeatureLayer = pFeatureLayer;
                        TempPipe.GDBH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
                        // double.Parse throws on a blank or non-numeric X坐标 or Y坐标 value, so such
                        // a value ends the whole check instead of marking the record.
                        TempPipe.XZB = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("X坐标")).ToString().Trim());
                        TempPipe.YZB = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("Y坐标")).ToString().Trim());
                        TempPipe.TCMC = pFeatureLayer.Name.ToString();
                        TempPipe.OBJECTID = pFeature.OID;
                        // FW starts empty. CFGDCheck depends on this, because it skips any point
                        // whose FW has already been set.
                        TempPipe.FW = "";
                        TempPipe.FSW = pFeature.get_Value(pFeature.Fields.FindField("附属物")).ToString().Trim();
                        TempPipe.TZ = pFeature.get_Value(pFeature.Fields.FindField("特征")).ToString().Trim();
                        // Every record starts with an empty ErrorType. The checks treat "" as not
                        // yet flagged, comparing it either after Trim() or exactly.
                        TempPipe.ErrorType = "";
                        // The MSFS value chosen here selects which elevation formula JBJCCheck
                        // applies to this point.
                        if (ComStructEnumLib.ComClass.PSList.Contains(TCName) || ComStructEnumLib.ComClass.ZHList.Contains(TCName))
                            TempPipe.MSFS = "内底";
                        else
                            TempPipe.MSFS = "管顶";
                        m_FeatureList.Add(TempPipe);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    // The cursor is released once its layer has been read. pSpatialFilter is
                    // shared by all layers because it depends only on pGeometry.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
            }
            else
            {
                string TCName = "";
                foreach (IFeatureLayer item in TCList)
                {
                    IFeatureLayer pFeatureLayer = item;
                    IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
                    if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPoint)
                        continue;
                    TCName = (pFeatureClass as IDataset).BrowseName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                    // Search with a null filter returns every feature of the class.
                    IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        TempPipe = new PipePointClass();
                        TempPipe.Checked = false;
                        TempPipe.pFeature = pFeature;
                        TempPipe.pFeatureLayer = pFeatureLayer;
                        TempPipe.GDBH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
                        TempPipe.XZB = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("X坐标")).ToString().Trim());
                        TempPipe.YZB = double.Parse(pFeature.get_Value(pFeature.Fields.FindField("Y坐标")).ToString().Trim());
                        TempPipe.TCMC = pFeatureLayer.Name.ToString();
                        TempPipe.OBJECTID = pFeature.OID;
                        TempPipe.FW = "";
                        TempPipe.FSW = pFeature.get_Value(pFeature.Fields.FindField("附属物")).ToString().Trim();
                        TempPipe.TZ = pFeature.get_Value(pFeature.Fields.FindField("特征")).ToString().Trim();
                        TempPipe.ErrorType = "";
                        if (ComStructEnumLib.ComClass.PSList.Contains(TCName) || ComStructEnumLib.ComClass.ZHList.Contains(TCName))
                            TempPipe.MSFS = "内底";
                        else
                            TempPipe.MSFS = "管顶";
                        m_FeatureList.Add(TempPipe);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
            }
            return m_FeatureList;
        }

        /// <summary>
        /// Builds PipeLineClass records from each polyline layer in TCList, the same way
        /// GetFeaturePointList builds points. It uses an Intersects filter when pGeometry is given
        /// and no filter otherwise, and it returns a new list in every case.
        /// </summary>
        private List<PipeLineClass> GetFeatureLineList(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            List<PipeLineClass> m_FeatureList = new List<PipeLineClass>();
            PipeLineClass TempPipe = null;
            if (pGeometry != null)
            {
                ISpatialFilter pSpatialFilter = null;
                pSpatialFilter = new SpatialFilterClass() { SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects, Geometry = pGeometry };
                foreach (IFeatureLayer item in TCList)
                {
                    IFeatureLayer pFeatureLayer = item;
                    IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
                    if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                        continue;
                    IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        TempPipe = new PipeLineClass();
                        TempPipe.Checked = false;
                        TempPipe.pFeature = pFeature;
                        TempPipe.pFeatureLayer = pFeatureLayer;
                        TempPipe.TCMC = pFeatureLayer.Name.ToString();
                        // The start and end numbers are trimmed, as GDBH is for points, because
                        // GetGJANDGC and JBJCCheck match them against GDBH by plain equality.
                        TempPipe.QDDH = pFeature.get_Value(pFeature.Fields.FindField("起点点号")).ToString().Trim();
                        TempPipe.ZDDH = pFeature.get_Value(pFeature.Fields.FindField("终点点号")).ToString().Trim();
                        TempPipe.OBJECTID = pFeature.OID;
                        // 管径 and the end elevations are read in both branches.
                        TempPipe.GJ = pFeature.get_Value(pFeature.Fields.FindField("管径")).ToString().Trim();
                        // Through GetLineGC, a missing or non-numeric elevation becomes 0 instead
                        // of throwing.
                        TempPipe.QDGC = GetLineGC(pFeature, "起点高程");
                        TempPipe.ZDGC = GetLineGC(pFeature, "终点高程");
                        TempPipe.ErrorType = "";
                        m_FeatureList.Add(TempPipe);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
            }
            else
            {
                foreach (IFeatureLayer item in TCList)
                {
                    IFeatureLayer pFeatureLayer = item;
                    IFeatureClass pFeatureClass = pFeatureLayer.FeatureClass;
                    if (pFeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline)
                        continue;
                    IFeatureCursor pFeatureCursor = pFeatureClass.Search(null, false);
                    IFeature pFeature = pFeatureCursor.NextFeature();
                    while (pFeature != null)
                    {
                        TempPipe = new PipeLineClass();
                        TempPipe.Checked = false;
                        TempPipe.pFeature = pFeature;
                        TempPipe.pFeatureLayer = pFeatureLayer;
                        TempPipe.TCMC = pFeatureLayer.Name.ToString();
                        TempPipe.QDDH = pFeature.get_Value(pFeature.Fields.FindField("起点点号")).ToString().Trim();
                        TempPipe.ZDDH = pFeature.get_Value(pFeature.Fields.FindField("终点点号")).ToString().Trim();
                        TempPipe.OBJECTID = pFeature.OID;
                        TempPipe.GJ = pFeature.get_Value(pFeature.Fields.FindField("管径")).ToString().Trim();
                        TempPipe.QDGC = GetLineGC(pFeature, "起点高程");
                        TempPipe.ZDGC = GetLineGC(pFeature, "终点高程");
                        TempPipe.ErrorType = "";
                        m_FeatureList.Add(TempPipe);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                }
            }
            return m_FeatureList;
        }

        /// <summary>
        /// Returns 0 when the field is absent (FindField gives -1) or when its text does not parse.
        /// For example, "12.5 " gives 12.5 after Trim, and "" gives 0 because TryParse sets its out
        /// value to 0 on failure.
        /// </summary>
        private double GetLineGC(IFeature pFeature, string FieldName)
        {
            double GC = 0.0;
            int index = pFeature.Fields.FindField(FieldName);
            if (index >= 0)
                double.TryParse(pFeature.get_Value(index).ToString().Trim(), out GC);
            return GC;
        }

        /// <summary>
        /// Finds the elevation at point GDBH. The first line in LineList that starts there supplies
        /// its QDGC; failing that, the first line that ends there supplies its ZDGC; failing both,
        /// the result and both out values are 0. Only the first match is used, so where several
        /// lines meet the result depends on list order, which is layer order in TCList and then
        /// cursor order. GJJS is run on that same line's 管径 to fill pHigth and pWidth.
        /// </summary>
        private double GetGJANDGC(string GDBH, List<PipeLineClass> LineList, out double pHigth, out double pWidth)
        {
            double GC = 0.0;
            pHigth = 0.0;
            pWidth = 0.0;
            GJJSClass GJJS = new GJJSClass(); ;
            List<PipeLineClass> pPipeLineClassList = LineList.Where(p => p.QDDH == GDBH).ToList();
            if (pPipeLineClassList.Count > 0)
            {
                // QDGC and ZDGC are filled in by GetFeatureLineList from the line's elevation
                // fields.
                GC = pPipeLineClassList[0].QDGC;
                GJJS.GJJS(pPipeLineClassList[0].GJ, out pHigth, out pWidth);
            }
            else
            {
                pPipeLineClassList = LineList.Where(p => p.ZDDH == GDBH).ToList();
                if (pPipeLineClassList.Count > 0)
                {
                    GC = pPipeLineClassList[0].ZDGC;
                    GJJS.GJJS(pPipeLineClassList[0].GJ, out pHigth, out pWidth);
                }
            }
            return GC;
        }

        /// <summary>
        /// 创建Geometry缓冲区
        /// </summary>
        /// <param name="pGeometry"></param>
        /// <param name="dbTolerance">缓冲区大小</param>
        /// <returns></returns>
        private IGeometry GetBuffer(IGeometry pGeometry, double dbTolerance)
        {
            // Buffers a point or a polyline by dbTolerance through ITopologicalOperator. Any other
            // geometry type leaves the result null, and the callers then set that null as their
            // spatial filter's Geometry.
            IGeometry pBufferGeometry = null;
            if (pGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
            {
                ITopologicalOperator topOper = pGeometry as IPoint as ITopologicalOperator;
                pBufferGeometry = topOper.Buffer(dbTolerance);
            }
            else if (pGeometry.GeometryType == esriGeometryType.esriGeometryPolyline)
            {
                ITopologicalOperator topOper = pGeometry as IPolyline as ITopologicalOperator;
                pBufferGeometry = topOper.Buffer(dbTolerance);
            }
            return pBufferGeometry;
        }

        #endregion

        #region 编码格式检查

        /// <summary>
        /// Matches strings made only of ASCII letters A to Z or a to z; the * quantifier also
        /// accepts the empty string. CheckZF passes one character at a time, so in practice this
        /// tests a single character.
        /// </summary>
        private bool CheckZM(string ZM)
        {
            string pattern = "^[A-Za-z]*$";

            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern);
            return re.IsMatch(ZM);
        }

        /// <summary>
        /// Works like CheckZM for the ASCII digits 0 to 9 only; full-width and other Unicode digits
        /// fail because the class lists 0-9 explicitly.
        /// </summary>
        private bool CheckSZ(string s)
        {
            string pattern = "^[0-9]*$";

            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(pattern);
            return re.IsMatch(s);
        }

        /// <summary>
        /// Checks that pFeature lies in the region named by the two-letter code QY. The code must
        /// be a key of QYDictionary, a layer named "BOUA" must be in the map, a feature whose MC
        /// equals the dictionary value must exist (only the first is used), and that feature's
        /// shape must contain pFeature's shape. Any failed step returns false, so the result
        /// depends on map content as well as on the number.
        /// </summary>
        private bool CheckQY(IFeature pFeature, string QY)
        {
            if (!QYDictionary.ContainsKey(QY)) return false;
            string QYName = QYDictionary[QY].ToString().Trim();
            IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap("BOUA", Global.MapControl.Map);
            if (TempFeatureLayer == null)
            {
                return false;
            }
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = "MC='" + QYName + "'";
            IFeatureCursor pFeatureCursor = TempFeatureLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeatureQY = pFeatureCursor.NextFeature();
            // The cursor is released right after the first fetch; only pFeatureQY is used after
            // this.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            if (pFeatureQY == null)
            {
                return false;
            }
            IRelationalOperator pRelationalOperator = pFeatureQY.ShapeCopy as IRelationalOperator;
            // IRelationalOperator.Contains needs the point to lie in the polygon's interior, so a
            // point lying exactly on a region boundary is not contained and the number fails.
            if (pRelationalOperator.Contains(pFeature.ShapeCopy))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first two characters of the feature class's BrowseName after
        /// ComClass.SdeSeverPre is removed, without changing case. Substring throws if fewer than
        /// two characters remain. CheckZF compares this value with the first two characters of the
        /// point number.
        /// </summary>
        private string GetYLName(IFeature pFeature)
        {
            string TCName = (pFeature.Class as IDataset).BrowseName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "").Substring(0, 2);//前两位表明燃气/供水/排水
            return TCName;
        }

        /// <summary>
        /// Validates a 管点编号 against a fixed 15-character layout: characters 0 to 4 are ASCII
        /// letters, 5 to 14 are ASCII digits, 2 to 3 form a region code accepted by CheckQY, and 0
        /// to 1 equal YLName. For example, "XYSNA0123456789" passes when the point lies in the
        /// region for "SN" and the layer name begins with "XY". The tests run in this order and
        /// stop at the first failure, so CheckQY's map query runs only for numbers whose layout is
        /// right.
        /// </summary>
        private bool CheckZF(string YLName, IFeature pFeature)
        {
            // The value is not trimmed here, so a leading or trailing space counts toward the
            // length of 15 and then fails the letter or digit tests.
            string BH = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString();
            if (BH.Length != 15)
            {
                return false;
            }
            for (int i = 0; i < 5; i++)
            {
                string letter = BH.Substring(i, 1);
                if (!CheckZM(letter))
                {
                    return false;
                }
            }
            for (int i = 5; i < 15; i++)
            {
                string digit = BH.Substring(i, 1);
                if (!CheckSZ(digit))
                {
                    return false;
                }
            }
            string QY = BH.Substring(2, 2);
            if (!CheckQY(pFeature, QY))
            {
                return false;
            }
            string YL = BH.Substring(0, 2);
            // The comparison is case-sensitive, so a lower-case prefix in the number does not
            // match an upper-case layer name.
            if (YL.Trim() != YLName)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds fifteen fixed two-letter codes, each mapped to the MC value that CheckQY looks up
        /// in the "BOUA" layer. These keys are the only values that characters 2 to 3 of a valid
        /// 管点编号 can take.
        /// </summary>
        private void LoadDictionary()
        {
            QYDictionary.Add("SN", "市南区");
            QYDictionary.Add("SB", "市北区");
            QYDictionary.Add("SF", "四方区");
            QYDictionary.Add("LC", "李沧区");
            QYDictionary.Add("LS", "崂山区");
            QYDictionary.Add("HD", "黄岛区");
            QYDictionary.Add("CY", "城阳区");
            QYDictionary.Add("GX", "高新区");
            QYDictionary.Add("BS", "保税区");
            QYDictionary.Add("CK", "出口加工区");
            QYDictionary.Add("JN", "胶南区");
            QYDictionary.Add("JZ", "胶州市");
            QYDictionary.Add("PD", "平度市");
            QYDictionary.Add("JM", "即墨市");
            QYDictionary.Add("LX", "莱西市");
        }
        #endregion

        #region 编号重复检查
        /// <summary>
        /// Flags point numbers that are blank, repeated or outside the CheckZF layout, tested in
        /// that order; each record keeps the first error found. Duplicates are counted across all
        /// loaded layers together, so the same number in two point layers is also reported.
        /// </summary>
        public List<PipePointClass> GDBHCheck(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            frmProgressBar frmProgress = new frmProgressBar();
            frmProgress.Owner = Global.SysMainFrm;
            frmProgress.Show();
            // The length of 4 matches the four StepIt calls below, one for each phase.
            frmProgress.SetLength(4);
            List<PipePointClass> ResultList = new List<PipePointClass>();
            // Dictionary.Add throws on a duplicate key, so the dictionary is loaded only once per
            // instance.
            if (QYDictionary.Count == 0) LoadDictionary();
            List<PipePointClass> m_FeatureList = null;
            frmProgress.StepIt("正在处理第1部分");
            m_FeatureList = GetFeaturePointList(TCList, pGeometry);
            if (m_FeatureList == null) return null;
            // Blank numbers get SJCWErrorType and take no part in the duplicate count, because the
            // grouping below uses only unmarked records.
            m_FeatureList.Where(p => p.pFeature.get_Value(p.pFeature.Fields.FindField("管点编号")).ToString().Trim() == "").ToList().ForEach(
                t =>
                {
                    t.ErrorType = SJCWErrorType;
                }
                );
            frmProgress.StepIt("正在处理第2部分");
            // Groups the unmarked records by trimmed GDBH and keeps the numbers that occur exactly
            // once. For example, numbers A, A and B leave only B in stempList.
            List<PipePointClass> tempList1 = m_FeatureList.Where(p => p.ErrorType.Trim() == "").GroupBy(i => i.GDBH).Where(g => g.Count() == 1).Select(g => g.ElementAt(0)).ToList();
            List<string> stempList = tempList1.Select(p => p.GDBH).ToList();
            frmProgress.StepIt("正在处理第3部分");
            // Every unmarked record whose number is not in stempList is marked, including the
            // first copy. With A, A and B, both A records get BHCFErrorType and only B goes on to
            // the format check.
            m_FeatureList.Where(p => (p.ErrorType.Trim() == "" && !stempList.Contains(p.GDBH))).ToList().ForEach
             (t =>
             {
                 t.ErrorType = BHCFErrorType;
             }
             );
            frmProgress.StepIt("正在处理第4部分");
            // Only records that are still unmarked reach CheckZF, which may query the "BOUA" layer
            // once per record. A repeated number is therefore never also reported as malformed.
            m_FeatureList.Where(p => (p.ErrorType.Trim() == "" && !CheckZF(GetYLName(p.pFeature), p.pFeature))).ToList().ForEach
             (t =>
             {
                 t.ErrorType = BHGFErrorType;
             }
             );
            // The result holds blank, repeated and malformed numbers together, in list order.
            ResultList = m_FeatureList.Where(p => (p.ErrorType.Trim() != "")).ToList();
            frmProgress.Close();
            return ResultList;
        }
        #endregion

        #region 检查点定位
        /// <summary>
        /// 检查点定位(过程中不需要名称)
        /// </summary>
        /// <param name="GDBH"></param>
        /// <param name="LayerName"></param>
        public static void JCDW(string GDBH, string LayerName)
        {
            // Selects the first feature of layer LayerName whose 管点编号 equals GDBH, centres the map
            // on it and redraws the whole view. The selection is cleared before the search, so
            // when no feature matches, the layer is left with nothing selected. A layer that is
            // not found returns before anything changes.
            IFeatureSelection pFeatureSelection = null;
            IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(LayerName, Global.MapControl.Map);
            if (TempFeatureLayer == null) return;
            pFeatureSelection = TempFeatureLayer as IFeatureSelection;
            pFeatureSelection.Clear();
            IQueryFilter pQueryfilter = new QueryFilterClass();
            // Single quotes in the number are doubled so the value stays one string literal: the
            // number O'1 gives the clause 管点编号='O''1'. A null number is searched as an empty
            // string.
            pQueryfilter.WhereClause = "管点编号='" + (GDBH ?? "").Replace("'", "''") + "'";
            IFeatureCursor pFeatureCursor = TempFeatureLayer.FeatureClass.Search(pQueryfilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            // Only the first match is fetched before the cursor is released; pFeature is then used
            // to add to the selection and to centre the map.
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            if (pFeature == null) return;
            pFeatureSelection.Add(pFeature);
            Global.MapControl.CenterAt(pFeature.ShapeCopy as IPoint);
            Global.MapControl.Refresh(esriViewDrawPhase.esriViewAll, Type.Missing, Type.Missing);
        }
        #endregion

        #region  管点重复检查
        /// <summary>
        /// 管点重复检查
        /// </summary>
        /// <param name="TCList"></param>
        /// <param name="SPJJ"></param>
        /// <param name="pGeometry"></param>
        /// <returns></returns>
        public List<PipePointClass> CFGDCheck(List<IFeatureLayer> TCList, double SPJJ, IGeometry pGeometry)
        {
            // Flags points that lie within SPJJ/100 of another point of the same layer with equal
            // 特征 and 附属物 values, and labels each such pair with an FW value "组n". Points with both
            // values blank are data errors and share the label "组1". The returned list holds the
            // data errors and the duplicates together.
            frmProgressBar frmProgress = new frmProgressBar();
            frmProgress.Owner = Global.SysMainFrm;
            frmProgress.Show();
            List<PipePointClass> m_FeatureListPoint = null;
            List<PipePointClass> ResultList = new List<PipePointClass>();
            m_FeatureListPoint = GetFeaturePointList(TCList, pGeometry);
            if (m_FeatureListPoint == null) return null;
            // A point is a data error only when both values are blank. A point with one blank
            // value is still compared, so two neighbours that both lack 特征 but have the same 附属物
            // count as duplicates.
            m_FeatureListPoint.Where(p => (p.pFeature.get_Value(p.pFeature.Fields.FindField("特征")).ToString().Trim() == "" && p.pFeature.get_Value(p.pFeature.Fields.FindField("附属物")).ToString().Trim() == "")).ToList().ForEach(
                t =>
                {
                    t.ErrorType = SJCWErrorType;
                    t.FW = "组1";
                }
                );
            int indexFeature = 0;
            // nfw starts at 1, the number given to data errors, and is incremented before each
            // use, so the first duplicate pair gets "组2".
            int nfw = 1;
            frmProgress.SetLength(m_FeatureListPoint.Count);
            foreach (PipePointClass FeatureItem in m_FeatureListPoint)
            {
                indexFeature++;
                frmProgress.StepIt("正在处理第" + indexFeature + "要素");
                // Points that an earlier iteration has grouped have Checked set and a non-empty
                // FW, so each pair is found from one side only.
                if (FeatureItem.Checked || FeatureItem.ErrorType.Trim() != "" || FeatureItem.FW != "") continue;
                string DHSP = FeatureItem.TZ.Trim();
                string FSW = FeatureItem.FSW.Trim();
                string TCName = (FeatureItem.pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                IGeometry pGeometryBuffer = null;
                pGeometryBuffer = GetBuffer(FeatureItem.pFeature.ShapeCopy as IPoint, SPJJ / 100);
                ISpatialFilter pSpatialFilter = null;
                pSpatialFilter = new SpatialFilterClass() { SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects, Geometry = pGeometryBuffer };
                // As in JBJCCheck, the search covers the whole class, so a matching neighbour may
                // lie outside pGeometry; in that case only the tested point is marked.
                IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(TCName, Global.MapControl.Map);
                IFeatureCursor pFeatureCursor = TempFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    if (pFeature.OID == FeatureItem.pFeature.OID)
                    {
                        pFeature = pFeatureCursor.NextFeature();
                        continue;
                    }
                    string DHSPTemp = pFeature.get_Value(pFeature.Fields.FindField("特征")).ToString().Trim();
                    string FSWTemp = pFeature.get_Value(pFeature.Fields.FindField("附属物")).ToString().Trim();
                    string BHTemp = pFeature.get_Value(pFeature.Fields.FindField("管点编号")).ToString().Trim();
                    // Each matching neighbour starts a new group. When point P matches Q and then
                    // R, P and Q first get "组2"; then P moves to "组3" together with R, leaving Q
                    // alone in "组2". The neighbour is matched to list records by its 管点编号, so
                    // every unmarked loaded point with that number joins the group.
                    if (DHSP == DHSPTemp && FSW == FSWTemp)
                    {
                        nfw++;
                        FeatureItem.Checked = true;
                        FeatureItem.ErrorType = GDCFErrorType;
                        FeatureItem.FW = "组" + nfw;
                        m_FeatureListPoint.Where(p => p.ErrorType == ""
                            && p.pFeature.get_Value(p.pFeature.Fields.FindField("管点编号")).ToString().Trim() == BHTemp).ToList().ForEach
                            (t =>
                                {
                                    t.ErrorType = GDCFErrorType;
                                    t.Checked = true;
                                    t.FW = "组" + nfw;
                                }
                        );
                    }
                    pFeature = pFeatureCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
            frmProgress.Close();
            ResultList = m_FeatureListPoint.Where(p => (p.ErrorType.Trim()) != "").ToList();
            return ResultList;
        }
        #endregion

        #region 管线拓扑一致性检查
        /// <summary>
        /// 管线拓扑一致性检查
        /// </summary>
        /// <param name="TCList"></param>
        /// <param name="pGeometry"></param>
        /// <returns></returns>
        public List<PipeLineClass> TPYZXCheck(List<IFeatureLayer> TCList, IGeometry pGeometry)
        {
            // Flags lines whose start or end number has no point at the matching end of the line.
            // For each line, the points whose GDBH equals the start number must include one within
            // 0.001 of the line's FromPoint, and likewise for the end number and ToPoint. The
            // first failure marks the line and the loop moves to the next one. Points are matched
            // by number across every point layer in TCList, so a point from another layer can
            // satisfy a line.
            frmProgressBar frmProgress = new frmProgressBar();
            frmProgress.Owner = Global.SysMainFrm;
            frmProgress.Show();
            List<PipePointClass> m_FeatureListPoint = null;
            List<PipeLineClass> m_FeatureListLine = null;
            List<PipeLineClass> ResultList = new List<PipeLineClass>();
            m_FeatureListLine = GetFeatureLineList(TCList, pGeometry);
            // Points are loaded without the area limit, so a line inside pGeometry whose end
            // points lie outside it can still find them.
            m_FeatureListPoint = GetFeaturePointList(TCList, null);//捕捉管点与管线的关系
            if (m_FeatureListLine == null) return null;

            // Lines with a blank start or end number are data errors and are returned without the
            // position test.
            m_FeatureListLine.Where(p => ((p.pFeature.get_Value(p.pFeature.Fields.FindField("起点点号")).ToString().Trim() == "") || (p.pFeature.get_Value(p.pFeature.Fields.FindField("终点点号")).ToString().Trim() == ""))).ToList().ForEach(
                t =>
                {
                    t.ErrorType = SJCWErrorType;
                }
                );
            frmProgress.SetLength(m_FeatureListLine.Count);
            int indexFeature = 0;
            foreach (PipeLineClass FeatureItem in m_FeatureListLine)
            {
                indexFeature++;
                frmProgress.StepIt("正在处理第" + indexFeature + "要素");
                // Nothing in this loop sets Checked, so only ErrorType decides which lines are
                // skipped.
                if (FeatureItem.Checked || FeatureItem.ErrorType.Trim() != "") continue;
                string QDDH = FeatureItem.pFeature.get_Value(FeatureItem.pFeature.Fields.FindField("起点点号")).ToString();
                string ZDDH = FeatureItem.pFeature.get_Value(FeatureItem.pFeature.Fields.FindField("终点点号")).ToString();
                string TCName = (FeatureItem.pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                string TCName1 = TCName.Replace("LINE", "POINT");
                IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(TCName1, Global.MapControl.Map);
                IPoint FromPoint = (FeatureItem.pFeature.ShapeCopy as IPolyline).FromPoint;
                //检查起点点有没有
                List<PipePointClass> tempList = new List<PipePointClass>();
                // A number shared by several points passes if any one of them lies at the end
                // point; a number with no point fails at once.
                tempList = m_FeatureListPoint.Where(p => p.GDBH == QDDH).ToList();
                if (tempList.Count == 0)
                {
                    FeatureItem.ErrorType = TPBYZErrorType;
                    continue;
                }
                else if (!EquelsList(tempList, (FeatureItem.pFeature.ShapeCopy as IPolyline).FromPoint))
                {
                    FeatureItem.ErrorType = TPBYZErrorType;
                    continue;
                }
                //检查终点点有没有
                tempList = new List<PipePointClass>();
                tempList = m_FeatureListPoint.Where(p => (p.GDBH == ZDDH)).ToList();
                if (tempList.Count == 0)
                {
                    FeatureItem.ErrorType = TPBYZErrorType;
                    continue;
                }
                else if (!EquelsList(tempList, (FeatureItem.pFeature.ShapeCopy as IPolyline).ToPoint))
                {
                    FeatureItem.ErrorType = TPBYZErrorType;
                    continue;
                }
            }
            // The result holds data errors and topology errors together, in list order.
            ResultList = m_FeatureListLine.Where(p => p.ErrorType.Trim() != "").ToList();
            frmProgress.Close();
            return ResultList;
        }

        /// <summary>
        /// 管点点编码和管线端点编码一致性
        /// </summary>
        /// <param name="tempList"></param>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        private bool EquelsList(List<PipePointClass> tempList, IPoint pPoint)
        {
            // Returns true as soon as one point of tempList lies within a straight-line distance
            // of 0.001 of pPoint, and false for an empty list. For an end point at (100, 200), a
            // point at (100.0003, 200.0004) is 0.0005 away and matches. The distance is in the
            // units of the shapes' coordinates.
            bool matched = false;
            double dbx = pPoint.X;
            double dby = pPoint.Y;
            double xzb = 0;
            double yzb = 0;
            double Length = 0;
            foreach (PipePointClass point in tempList)
            {
                xzb = ((point.pFeature.ShapeCopy as IPoint).X);
                yzb = ((point.pFeature.ShapeCopy as IPoint).Y);
                Length = Math.Sqrt(Math.Pow(dbx - xzb, 2) + Math.Pow(dby - yzb, 2));
                if (Length <= 0.001)
                {
                    matched = true;
                    break;
                }
            }
            return matched;
        }

        #endregion

        #region 管线重复
        /// <summary>
        /// 管线重复
        /// </summary>
        /// <param name="TCList"></param>
        /// <param name="SPJJ"></param>
        /// <returns></returns>
        public List<PipeLineClass> GXCFCheck(List<IFeatureLayer> TCList, double SPJJ, IGeometry pGeometry)
        {
            // Flags lines that overlap another line of the same layer within SPJJ/100, judged by
            // plan position and by elevation, and labels each such pair with an FW value "组n".
            // Lines with a blank start number, end number or 管径 are data errors labelled "组1". nfw
            // is passed to CheckRepeat by reference, so group numbers keep increasing across all
            // lines of one run, and the result is sorted by that number.
            frmProgressBar frmProgress = new frmProgressBar();
            frmProgress.Owner = Global.SysMainFrm;
            frmProgress.Show();
            List<IFeature> TempIFeatureList = null;
            List<PipeLineClass> m_FeatureListLine = null;
            List<PipeLineClass> ResultList = new List<PipeLineClass>();
            m_FeatureListLine = GetFeatureLineList(TCList, pGeometry);
            m_FeatureListLine.Where(p => p.pFeature.get_Value(p.pFeature.Fields.FindField("起点点号")).ToString().Trim() == "" || p.pFeature.get_Value(p.pFeature.Fields.FindField("终点点号")).ToString().Trim() == "" || p.pFeature.get_Value(p.pFeature.Fields.FindField("管径")).ToString().Trim() == "").ToList().ForEach(
                t =>
                {
                    t.ErrorType = SJCWErrorType;
                    t.FW = "组1";
                }
                );
            frmProgress.SetLength(m_FeatureListLine.Count);
            int indexFeature = 0;
            // nfw starts at 1, the number used by the data-error pass, so the first overlapping
            // pair goes into "组2".
            int nfw = 1;
            foreach (PipeLineClass FeatureItem in m_FeatureListLine)
            {
                indexFeature++;
                frmProgress.StepIt("正在处理第" + indexFeature + "要素");
                // Lines that EditErrorType2 has already grouped have Checked set and are not
                // tested again as FeatureItem, although they can still turn up as candidates for
                // other lines.
                if (FeatureItem.Checked || FeatureItem.ErrorType.Trim() != "") continue;
                IGeometry pGeometryBuffer = null;
                ISpatialFilter pSpatialFilter = null;
                string TCName = (FeatureItem.pFeature.Class as IDataset).BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
                // The polyline is buffered by SPJJ/100, so with SPJJ = 30 every line within 0.3 of
                // any part of it becomes a candidate.
                pGeometryBuffer = GetBuffer(FeatureItem.pFeature.ShapeCopy as IPolyline, SPJJ / 100);
                pSpatialFilter = new SpatialFilterClass() { SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects, Geometry = pGeometryBuffer };
                IFeatureLayer TempFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(TCName, Global.MapControl.Map);
                // A line whose layer cannot be found by name in the map is skipped and left
                // unmarked.
                if (TempFeatureLayer == null) continue;
                TempIFeatureList = new List<IFeature>();
                IFeatureCursor pFeatureCursor = TempFeatureLayer.FeatureClass.Search(pSpatialFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                while (pFeature != null)
                {
                    if (pFeature.OID == FeatureItem.pFeature.OID)
                    {
                        pFeature = pFeatureCursor.NextFeature();
                        continue;
                    }
                    TempIFeatureList.Add(pFeature);
                    pFeature = pFeatureCursor.NextFeature();
                }
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                // The candidates come straight from the feature class, so they include lines
                // outside pGeometry and lines that are already marked; CheckRepeat tests each of
                // them against FeatureItem.
                CheckRepeat(TempIFeatureList, FeatureItem, SPJJ, m_FeatureListLine, ref nfw);
            }
            frmProgress.Close();
            // OrderBy is stable, so records keep their list order within a group, and the data
            // errors in "组1" come first.
            ResultList = m_FeatureListLine.Where(p => p.ErrorType.Trim() != "").OrderBy(p => Gxh(p)).ToList();
            return ResultList;
        }

        /// <summary>
        /// 获得管线的序号，为了出结果排序
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private int Gxh(PipeLineClass p)
        {
            // Drops the first character of FW and parses the rest, so "组12" gives 12. Every record
            // that GXCFCheck returns has an FW of this form, set either by the data-error pass or
            // by EditErrorType2; int.Parse throws on an FW in any other form.
            string groupNumber = p.FW.Substring(1, p.FW.Length - 1);
            return int.Parse(groupNumber);
        }

        /// <summary>
        /// 判定管线是否相交或重合
        /// </summary>
        /// <param name="tempList"></param>
        /// <param name="FeatureItem"></param>
        private void CheckRepeat(List<IFeature> tempList, PipeLineClass FeatureItem, double SPJJ, List<PipeLineClass> m_FeatureListLine, ref int nfw)
        {
            double pffgjxgzj = 0;
            double pftgjxgzj = 0;
            IPoint ITOPOintCross = null;
            IPoint IFROMPOintCross = null;
            double ZJL1 = 0;
            double ZJL2 = 0;
            IPoint pFeature1FromPoint = null;
            IPoint pFeature1ToPoint = null;
            IPoint pFeature1CrossPoint = null;
            double qdddx = 0;
            double ztddx = 0;
            double qdztdx = 0;
            double ztqddx = 0;
            IPoint pFeature1FromPoint1 = (FeatureItem.pFeature.ShapeCopy as IPolyline).FromPoint;
            IPoint pFeature1ToPoint1 = (FeatureItem.pFeature.ShapeCopy as IPolyline).ToPoint;
            IPoint pFeature2FromPoint = null;
            IPoint pFeature2ToPoint = null;
            string QDDH = "";
            string ZDDH = "";
            foreach (IFeature pFeature2 in tempList)
            {
                QDDH = pFeature2.get_Value(pFeature2.Fields.FindField("起点点号")).ToString();
                ZDDH = pFeature2.get_Value(pFeature2.Fields.FindField("终点点号")).ToString();
                pFeature2FromPoint = (pFeature2.ShapeCopy as IPolyline).FromPoint;
                pFeature2ToPoint = (pFeature2.ShapeCopy as IPolyline).ToPoint;
                ITOPOintCross = GetCrossPoint(pFeature2FromPoint, pFeature2ToPoint, pFeature1FromPoint1);
                IFROMPOintCross = GetCrossPoint(pFeature2FromPoint, pFeature2ToPoint, pFeature1ToPoint1);
                pFeature1FromPoint = GetCrossPoint(pFeature1FromPoint1, pFeature1ToPoint1, pFeature2FromPoint);
                pFeature1ToPoint = GetCrossPoint(pFeature1FromPoint1, pFeature1ToPoint1, pFeature2ToPoint);
                pffgjxgzj = GetCZLength(pFeature2FromPoint, pFeature2ToPoint, pFeature1FromPoint1);//pFeature1FromPoint到pFeature2的垂直高度。
                pftgjxgzj = GetCZLength(pFeature2FromPoint, pFeature2ToPoint, pFeature1ToPoint1);//pFeature1ToPoint到pFeature2的垂直高度。
                // The four end-to-end distances: qdddx is from start 1 to start 2, ztddx from
                // start 1 to end 2, qdztdx from end 1 to start 2, and ztqddx from end 1 to end 2.
                qdddx = GetJL(pFeature1FromPoint1, pFeature2FromPoint);
                ztddx = GetJL(pFeature1FromPoint1, pFeature2ToPoint);
                qdztdx = GetJL(pFeature1ToPoint1, pFeature2FromPoint);
                ztqddx = GetJL(pFeature1ToPoint1, pFeature2ToPoint);
                if (CheckIn(pFeature2FromPoint, pFeature2ToPoint, ITOPOintCross) && CheckIn(pFeature2FromPoint, pFeature2ToPoint, IFROMPOintCross))//如果起终点号在pFeature2之间
                {
                    if (pffgjxgzj < SPJJ / 100 && pftgjxgzj < SPJJ / 100)
                    {
                        if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                        {
                            if (pEquelsp(pFeature1FromPoint1, pFeature2FromPoint))
                            {
                                if (TouchFFZNCheckGC(FeatureItem.pFeature, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                {
                                    nfw = nfw + 1;
                                    EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                }
                            }
                            else if (pEquelsp(pFeature1FromPoint1, pFeature2ToPoint))
                            {
                                if (TouchFTZNCheckGC(FeatureItem.pFeature, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                {
                                    nfw = nfw + 1;
                                    EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                }
                            }
                            else if (pEquelsp(pFeature1ToPoint1, pFeature2FromPoint))
                            {
                                if (TouchTFZNCheckGC(FeatureItem.pFeature, ITOPOintCross, pFeature2, FeatureItem.MSFS))
                                {
                                    nfw = nfw + 1;
                                    EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                }
                            }
                            else if (pEquelsp(pFeature1ToPoint1, pFeature2ToPoint))
                            {
                                if (TouchTTZNCheckGC(FeatureItem.pFeature, ITOPOintCross, pFeature2, FeatureItem.MSFS))
                                {
                                    nfw = nfw + 1;
                                    EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                }
                            }
                            else
                            {
                                if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                                {
                                    nfw = nfw + 1;
                                    EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                }
                            }
                        }
                        else
                        {
                            if (FTZNCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                            {
                                nfw = nfw + 1;
                                EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                            }
                        }
                    }
                }
                else if (CheckIn(pFeature2FromPoint, pFeature2ToPoint, ITOPOintCross) && !CheckIn(pFeature2FromPoint, pFeature2ToPoint, IFROMPOintCross))
                {
                    if (pffgjxgzj < SPJJ / 100)
                    {
                        if (qdztdx > ztqddx)
                        {
                            if (ztqddx < SPJJ / 100)
                            {
                                if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                                {
                                    if (pEquelsp(pFeature1FromPoint1, pFeature2FromPoint))
                                    {
                                        if (TouchFFZNCheckGC(pFeature2, pFeature1ToPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else if (pEquelsp(pFeature1FromPoint1, pFeature2ToPoint))
                                    {
                                        if (TouchFTZNCheckGC(pFeature2, pFeature1ToPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else
                                    {
                                        if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                }
                                else
                                {
                                    if (FZNCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                    {
                                        nfw = nfw + 1;
                                        EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (qdztdx < SPJJ / 100)
                            {
                                if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                                {
                                    if (pEquelsp(pFeature1FromPoint1, pFeature2FromPoint))
                                    {
                                        if (TouchFFZNCheckGC(pFeature2, pFeature1ToPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else if (pEquelsp(pFeature1FromPoint1, pFeature2ToPoint))
                                    {
                                        if (TouchFTZNCheckGC(pFeature2, pFeature1ToPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else
                                    {
                                        if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                }
                                else
                                {
                                    if (FZNCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                    {
                                        nfw = nfw + 1;
                                        EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                    }
                                }
                            }
                        }

                    }
                }
                else if (!CheckIn(pFeature2FromPoint, pFeature2ToPoint, ITOPOintCross) && CheckIn(pFeature2FromPoint, pFeature2ToPoint, IFROMPOintCross))
                {
                    if (pftgjxgzj < SPJJ / 100)
                    {
                        if (qdddx > ztddx)
                        {
                            if (ztddx < SPJJ / 100)
                            {
                                if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                                {
                                    if (pEquelsp(pFeature1ToPoint1, pFeature2FromPoint))
                                    {
                                        if (TouchTFZNCheckGC(pFeature2, pFeature1FromPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else if (pEquelsp(pFeature1ToPoint1, pFeature2ToPoint))
                                    {
                                        if (TouchTTZNCheckGC(pFeature2, pFeature1FromPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else
                                    {
                                        if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                }
                                else
                                {
                                    if (FZNCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                    {
                                        nfw = nfw + 1;
                                        EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (qdddx < SPJJ / 100)
                            {
                                if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                                {
                                    if (pEquelsp(pFeature1ToPoint1, pFeature2FromPoint))
                                    {
                                        if (TouchTFZNCheckGC(pFeature2, pFeature1FromPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else if (pEquelsp(pFeature1ToPoint1, pFeature2ToPoint))
                                    {
                                        if (TouchTTZNCheckGC(pFeature2, pFeature1FromPoint, FeatureItem.pFeature, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                    else
                                    {
                                        if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                                        {
                                            nfw = nfw + 1;
                                            EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                        }
                                    }
                                }
                                else
                                {
                                    if (FZNCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                                    {
                                        nfw = nfw + 1;
                                        EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (!CheckIn(pFeature2FromPoint, pFeature2ToPoint, ITOPOintCross) && !CheckIn(pFeature2FromPoint, pFeature2ToPoint, IFROMPOintCross))//完全重叠
                {
                    ZJL1 = GetCZLength(pFeature1FromPoint1, pFeature1ToPoint1, pFeature2FromPoint);
                    ZJL2 = GetCZLength(pFeature1FromPoint1, pFeature1ToPoint1, pFeature2ToPoint);
                    if (ZJL1 < SPJJ / 100 && ZJL2 < SPJJ / 100)
                    {
                        if (CheckIntersect(FeatureItem.pFeature, pFeature2, out pFeature1CrossPoint))
                        {
                            if (IntersectCheckGC(FeatureItem.pFeature, pFeature1CrossPoint, pFeature2, FeatureItem.MSFS))
                            {
                                nfw = nfw + 1;
                                EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                            }
                        }
                        else
                        {
                            if (FTZWCheckGC(FeatureItem.pFeature, ITOPOintCross, IFROMPOintCross, pFeature2, FeatureItem.MSFS))
                            {
                                nfw = nfw + 1;
                                EditErrorType2(FeatureItem, m_FeatureListLine, QDDH, ZDDH, nfw);
                            }
                        }

                    }

                }

            }
        }

        /// <summary>
        /// 判断管线是否相交
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="pFeature2"></param>
        /// <returns></returns>
        private bool CheckIntersect(IFeature pFeature1, IFeature pFeature2, out IPoint pPoint)
        {
            // Intersects the two polylines with a 0-dimension result, a multipoint of the places
            // where they meet. pPoint gets the first of those points and stays null when there are
            // none; when the lines meet several times, only that first point reaches the elevation
            // tests.
            pPoint = null;
            ITopologicalOperator topOperator = (pFeature1.ShapeCopy as IPolyline) as ITopologicalOperator;
            IGeometry pGeometry = topOperator.Intersect((pFeature2.ShapeCopy as IPolyline), esriGeometryDimension.esriGeometry0Dimension);
            if (!pGeometry.IsEmpty)
            {
                IPointCollection pPointCollection = pGeometry as IPointCollection;
                pPoint = pPointCollection.get_Point(0);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断管线是否接触
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="pFeature2"></param>
        /// <returns></returns>
        private bool CheckTouch(IFeature pFeature1, IFeature pFeature2)
        {
            IRelationalOperator pRelationalO = (pFeature1.ShapeCopy as IPolyline) as IRelationalOperator;
            return pRelationalO.Touches(pFeature2.ShapeCopy as IPolyline);
        }

        /// <summary>
        /// 有交点时，判断埋深的关系是否合理
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="pFeature2"></param>
        /// <returns></returns>
        private bool IntersectCheckGC(IFeature pFeature1, IPoint PointCrosss, IFeature pFeature2, string MSFS)
        {
            // Interpolates each line's elevation at PointCrosss, measured from that line's own
            // FromPoint, and passes both values to CheckGCIntersectMSFS along with each line's
            // first GJJS out value. Unlike GetLineGC, these reads use double.Parse, so a blank or
            // non-numeric elevation throws and ends the check.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            // DBJL1 and DBJL2 are straight distances between each line's end points, and JLX and
            // JLY are straight distances from the crossing point to each FromPoint, so for a
            // polyline with bends the interpolation runs along the chord rather than the path.
            double DBJL1 = GetJL((pFeature1.ShapeCopy as IPolyline).FromPoint, (pFeature1.ShapeCopy as IPolyline).ToPoint);
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLX = GetJL(PointCrosss, (pFeature1.ShapeCopy as IPolyline).FromPoint);
            double JLY = GetJL(PointCrosss, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature1QDGC - pFeature1ZDGC);
            double GCChazhi1 = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            // This is a linear interpolation of elevation along the line, starting from the start
            // elevation, since distance is measured from FromPoint. For example, with a start
            // elevation of 10, an end of 8, DBJL1=20 and JLX=5: GCChazhi=2, so the result is
            // 10-2*5/20=9.5. A zero-length line gives division by zero.
            double dbCrossGC1 = pFeature1QDGC > pFeature1ZDGC ? pFeature1QDGC - GCChazhi * JLX / DBJL1 : GCChazhi * JLX / DBJL1 + pFeature1QDGC;
            double dbCrossGC2 = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi1 * JLY / DBJL2 : GCChazhi1 * JLY / DBJL2 + pFeature2QDGC;
            if (CheckGCIntersectMSFS(dbCrossGC1, dbCrossGC2, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据埋设方式判断
        /// </summary>
        /// <param name="pFeature1CrossGC"></param>
        /// <param name="pFeature2CrossGC"></param>
        /// <param name="pHigth1"></param>
        /// <param name="pHigth2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool CheckGCIntersectMSFS(double pFeature1CrossGC, double pFeature2CrossGC, double pHigth1, double pHigth2, string MSFS)
        {
            // Returns true when the vertical gap between the two crossing elevations, minus one
            // pipe's GJJS value, is zero or less. With "管顶" the higher line's own value is
            // subtracted; otherwise the lower line's value is. Example with "管顶": 10.0 and 9.7
            // with pHigth1 = 0.4 give 10.0 - 9.7 - 0.4 = -0.1, so the result is true. Equal
            // elevations fall into the second branch and give true whenever the value subtracted
            // there is not negative.
            bool overlaps = false;
            if (MSFS == "管顶")
            {
                if (pFeature1CrossGC > pFeature2CrossGC)
                {
                    if (pFeature1CrossGC - pFeature2CrossGC - pHigth1 <= 0)
                    {
                        overlaps = true;
                    }
                }
                else
                {
                    if (pFeature2CrossGC - pFeature1CrossGC - pHigth2 <= 0)
                    {
                        overlaps = true;
                    }
                }
            }
            else
            {
                if (pFeature1CrossGC > pFeature2CrossGC)
                {
                    if (pFeature1CrossGC - pFeature2CrossGC - pHigth2 <= 0)
                    {
                        overlaps = true;

                    }
                }
                else
                {
                    if (pFeature2CrossGC - pFeature1CrossGC - pHigth1 <= 0)
                    {
                        overlaps = true;
                    }
                }
            }
            return overlaps;
        }

        /// <summary>
        /// pFeature1起点埋深符合 
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool TouchFFZNCheckGC(IFeature pFeature1, IPoint ToPointCross, IFeature pFeature2, string MSFS)
        {
            // Interpolates pFeature2's elevation at ToPointCross, measured from pFeature2's
            // FromPoint, and compares it through TouchFZNMSFS with pFeature1's end elevation.
            // CheckRepeat fills pFeature1 and pFeature2 with either line depending on the case, so
            // the parameter names do not fix which line is FeatureItem.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            // Example of the interpolation: with pFeature2's start at 9 and end at 10, DBJL2 = 50
            // and JLY = 20, the elevation at ToPointCross is 1 * 20 / 50 + 9 = 9.4.
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLY = GetJL(ToPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY / DBJL2 : GCChazhi * JLY / DBJL2 + pFeature2QDGC;
            if (TouchFZNMSFS(dbCrossGC, pFeature1ZDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// pFeature1起点埋深符合 
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool TouchFTZNCheckGC(IFeature pFeature1, IPoint ToPointCross, IFeature pFeature2, string MSFS)
        {
            // Same computation as TouchFFZNCheckGC, except that pFeature1's start elevation is the
            // comparison value.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLY = GetJL(ToPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY / DBJL2 : GCChazhi * JLY / DBJL2 + pFeature2QDGC;
            if (TouchFZNMSFS(dbCrossGC, pFeature1QDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }


        /// <summary>
        /// pFeature1起点埋深符合 
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool TouchTFZNCheckGC(IFeature pFeature1, IPoint FromPointCross, IFeature pFeature2, string MSFS)
        {
            // Same computation as TouchFFZNCheckGC: pFeature2's elevation at FromPointCross is
            // compared with pFeature1's end elevation.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLY = GetJL(FromPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY / DBJL2 : GCChazhi * JLY / DBJL2 + pFeature2QDGC;
            if (TouchFZNMSFS(dbCrossGC, pFeature1ZDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// pFeature1起点埋深符合 
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool TouchTTZNCheckGC(IFeature pFeature1, IPoint FromPointCross, IFeature pFeature2, string MSFS)
        {
            // Same computation as TouchFTZNCheckGC: pFeature2's elevation at FromPointCross is
            // compared with pFeature1's start elevation.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLY = GetJL(FromPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY / DBJL2 : GCChazhi * JLY / DBJL2 + pFeature2QDGC;
            if (TouchFZNMSFS(dbCrossGC, pFeature1QDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据埋设方式判断
        /// </summary>
        private bool TouchFZNMSFS(double CrossGC, double GC, double pHigth1, double pHigth2, string MSFS)
        {
            // Applies the same rule as CheckGCIntersectMSFS, with CrossGC belonging to the line
            // whose value is pHigth2 and GC to the line whose value is pHigth1. With "管顶" the
            // higher one's value is subtracted, otherwise the lower one's, and a result of zero or
            // less gives true. Example with "内底": CrossGC = 8.0, GC = 7.8 and pHigth1 = 0.3 give
            // 8.0 - 0.3 - 7.8 = -0.1, so the result is true.
            bool overlaps = false;
            if (MSFS == "管顶")
            {
                if (CrossGC > GC)
                {
                    if (CrossGC - pHigth2 - GC <= 0)
                    {
                        overlaps = true;
                    }
                }
                else
                {
                    if (GC - CrossGC - pHigth1 <= 0)
                    {
                        overlaps = true;
                    }
                }
            }
            else
            {
                if (CrossGC > GC)
                {
                    if (CrossGC - pHigth1 - GC <= 0)
                    {
                        overlaps = true;

                    }
                }
                else
                {
                    if (GC - CrossGC - pHigth2 <= 0)
                    {
                        overlaps = true;
                    }
                }
            }
            return overlaps;
        }

        /// <summary>
        /// Interpolates pFeature2's elevation at both given feet, measured from pFeature2's
        /// FromPoint. It passes them to CheckGCMSFS paired with pFeature1's start and end
        /// elevations, with pHigth1 belonging to pFeature1 and pHigth2 to pFeature2.
        /// </summary>
        private bool FTZNCheckGC(IFeature pFeature1, IPoint FromPointCross, IPoint ToPointCross, IFeature pFeature2, string MSFS)
        {
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLX1 = GetJL(FromPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double JLY1 = GetJL(ToPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLX1 / DBJL2 : GCChazhi * JLX1 / DBJL2 + pFeature2QDGC;
            double dbCrossGC1 = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY1 / DBJL2 : GCChazhi * JLY1 / DBJL2 + pFeature2QDGC;
            if (CheckGCMSFS(dbCrossGC, dbCrossGC1, pFeature1QDGC, pFeature1ZDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// pFeature1起点埋深符合，ToPointCross交点埋深不符合
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool FZNCheckGC(IFeature pFeature1, IPoint FromPointCross, IPoint ToPointCross, IFeature pFeature2, string MSFS)
        {
            // Makes two CheckGCMSFS calls and returns true only when both return true. The first
            // compares pFeature2's elevation at FromPointCross with pFeature1's start, and
            // pFeature2's end elevation with pFeature1's end. The second compares the elevation at
            // ToPointCross with pFeature1's start, and pFeature2's start elevation with
            // pFeature1's end.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL2 = GetJL((pFeature2.ShapeCopy as IPolyline).FromPoint, (pFeature2.ShapeCopy as IPolyline).ToPoint);
            double JLX1 = GetJL(FromPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double JLY1 = GetJL(ToPointCross, (pFeature2.ShapeCopy as IPolyline).FromPoint);
            double GCChazhi = Math.Abs(pFeature2QDGC - pFeature2ZDGC);
            double dbCrossGC = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLX1 / DBJL2 : GCChazhi * JLX1 / DBJL2 + pFeature2QDGC;
            double dbCrossGC1 = pFeature2QDGC > pFeature2ZDGC ? pFeature2QDGC - GCChazhi * JLY1 / DBJL2 : GCChazhi * JLY1 / DBJL2 + pFeature2QDGC;
            if (CheckGCMSFS(dbCrossGC, pFeature2ZDGC, pFeature1QDGC, pFeature1ZDGC, pHigth1, pHigth2, MSFS) && CheckGCMSFS(dbCrossGC1, pFeature2QDGC, pFeature1QDGC, pFeature1ZDGC, pHigth1, pHigth2, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// pFeature1起点埋深符合，ToPointCross交点埋深不符合
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="PointCrosss"></param>
        /// <param name="pFeature2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool FTZWCheckGC(IFeature pFeature1, IPoint FromPointCross, IPoint ToPointCross, IFeature pFeature2, string MSFS)
        {
            // Works like FTZNCheckGC with the lines' roles exchanged. It interpolates pFeature1's
            // elevation, measured from pFeature1's FromPoint, at the two given points, compares
            // the results with pFeature2's start and end elevations, and passes pHigth2 as the
            // first pipe value and pHigth1 as the second. JLX1 and JLY1 are straight distances
            // even when the given points do not lie on pFeature1.
            GJJSClass GJJS = new GJJSClass();
            double pHigth1;
            double pWidth1;
            double pHigth2;
            double pWidth2;
            string pFeature1GJ = pFeature1.get_Value(pFeature1.Fields.FindField("管径")).ToString();
            string pFeature2GJ = pFeature2.get_Value(pFeature2.Fields.FindField("管径")).ToString();
            GJJS.GJJS(pFeature1GJ, out pHigth1, out pWidth1);
            GJJS.GJJS(pFeature2GJ, out pHigth2, out pWidth2);
            double pFeature1QDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("起点高程")).ToString());
            double pFeature1ZDGC = double.Parse(pFeature1.get_Value(pFeature1.Fields.FindField("终点高程")).ToString());
            double pFeature2QDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("起点高程")).ToString());
            double pFeature2ZDGC = double.Parse(pFeature2.get_Value(pFeature2.Fields.FindField("终点高程")).ToString());
            double DBJL1 = GetJL((pFeature1.ShapeCopy as IPolyline).FromPoint, (pFeature1.ShapeCopy as IPolyline).ToPoint);
            double JLX1 = GetJL(FromPointCross, (pFeature1.ShapeCopy as IPolyline).FromPoint);
            double JLY1 = GetJL(ToPointCross, (pFeature1.ShapeCopy as IPolyline).FromPoint);

            // GCChazhi here is pFeature1's elevation change, whereas FTZNCheckGC and FZNCheckGC
            // use pFeature2's.
            double GCChazhi = Math.Abs(pFeature1QDGC - pFeature1ZDGC);
            double dbCrossGC = pFeature1QDGC > pFeature1ZDGC ? pFeature1QDGC - GCChazhi * JLX1 / DBJL1 : GCChazhi * JLX1 / DBJL1 + pFeature1QDGC;
            double dbCrossGC1 = pFeature1QDGC > pFeature1ZDGC ? pFeature1QDGC - GCChazhi * JLY1 / DBJL1 : GCChazhi * JLY1 / DBJL1 + pFeature1QDGC;
            if (CheckGCMSFS(dbCrossGC, dbCrossGC1, pFeature2QDGC, pFeature2ZDGC, pHigth2, pHigth1, MSFS))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 根据判断两个起止点埋深和管顶管底关系
        /// </summary>
        /// <param name="FromPointCrossGC"></param>
        /// <param name="ToPointCrossGC"></param>
        /// <param name="QDGC1"></param>
        /// <param name="ZDGC1"></param>
        /// <param name="pHigth1"></param>
        /// <param name="pHigth2"></param>
        /// <param name="MSFS"></param>
        /// <returns></returns>
        private bool CheckGCMSFS(double FromPointCrossGC, double ToPointCrossGC, double QDGC1, double ZDGC1, double pHigth1, double pHigth2, string MSFS)
        {
            // Pairs FromPointCrossGC with QDGC1 and ToPointCrossGC with ZDGC1. It returns false
            // only when, at both ends, the gap minus the pipe value for that side is positive, and
            // true otherwise. With "管顶" the higher side's own value is subtracted (pHigth2 when
            // the cross value is higher, pHigth1 when QDGC1 or ZDGC1 is); otherwise the lower
            // side's value is. Example with "管顶": cross values 10.5 and 10.6 over 10.0 and 10.0
            // with pHigth2 = 0.3 leave gaps of 0.2 and 0.3, so the result is false; with pHigth2 =
            // 0.6 the start gives -0.1 and the result is true.
            bool overlaps = false;
            if (MSFS == "管顶")
            {
                if (FromPointCrossGC > QDGC1 && ToPointCrossGC > ZDGC1)
                {
                    if (FromPointCrossGC - pHigth2 - QDGC1 > 0 && ToPointCrossGC - pHigth2 - ZDGC1 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        overlaps = true;
                    }
                }
                else if (FromPointCrossGC > QDGC1 && ToPointCrossGC <= ZDGC1)
                {
                    if (FromPointCrossGC - pHigth2 - QDGC1 > 0 && ZDGC1 - pHigth1 - ToPointCrossGC > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (FromPointCrossGC <= QDGC1 && ToPointCrossGC > ZDGC1)
                {
                    if (QDGC1 - pHigth1 - FromPointCrossGC > 0 && ToPointCrossGC - pHigth2 - ZDGC1 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else if (FromPointCrossGC <= QDGC1 && ToPointCrossGC <= ZDGC1)
                {
                    if (QDGC1 - pHigth1 - FromPointCrossGC > 0 && ZDGC1 - pHigth1 - ToPointCrossGC > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (FromPointCrossGC > QDGC1 && ToPointCrossGC > ZDGC1)
                {
                    if (FromPointCrossGC - QDGC1 - pHigth1 > 0 && ToPointCrossGC - ZDGC1 - pHigth1 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        overlaps = true;
                    }
                }
                else if (FromPointCrossGC > QDGC1 && ToPointCrossGC <= ZDGC1)
                {
                    if (FromPointCrossGC - QDGC1 - pHigth1 > 0 && ZDGC1 - ToPointCrossGC - pHigth2 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        overlaps = true;
                    }
                }
                else if (FromPointCrossGC <= QDGC1 && ToPointCrossGC > ZDGC1)
                {
                    if (QDGC1 - FromPointCrossGC - pHigth2 > 0 && ToPointCrossGC - ZDGC1 - pHigth1 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        overlaps = true;
                    }
                }
                else if (FromPointCrossGC <= QDGC1 && ToPointCrossGC <= ZDGC1)
                {
                    if (QDGC1 - FromPointCrossGC - pHigth2 > 0 && ZDGC1 - ToPointCrossGC - pHigth2 > 0)
                    {
                        overlaps = false;
                    }
                    else
                    {
                        overlaps = true;
                    }
                }
            }

            // overlaps is still false here either when a branch found positive gaps at both ends,
            // or when no branch matched, which happens when an input is NaN because every
            // comparison with NaN is false.
            return overlaps;
        }

        /// <summary>
        /// 编辑错误类型
        /// </summary>
        /// <param name="FeatureItem"></param>
        /// <param name="m_FeatureList"></param>
        /// <param name="QDDH"></param>
        /// <param name="ZDDH"></param>
        private void EditErrorType2(PipeLineClass FeatureItem, List<PipeLineClass> m_FeatureList, string QDDH, string ZDDH, int nfw)
        {
            // Puts FeatureItem in group nfw and marks every still-unmarked list line whose trimmed
            // start and end numbers equal QDDH and ZDDH, which CheckRepeat takes from the
            // candidate line. A candidate outside the loaded list, or one whose numbers run in the
            // reverse order, is not marked. Setting Checked keeps the marked lines from being
            // tested again in GXCFCheck's loop, and as in CFGDCheck, a later match moves
            // FeatureItem to the newer group number.
            FeatureItem.Checked = true;
            FeatureItem.ErrorType = GXCFErrorType;
            FeatureItem.FW = "组" + nfw;
            m_FeatureList.Where(p => p.ErrorType == ""
                && p.pFeature.get_Value(p.pFeature.Fields.FindField("起点点号")).ToString().Trim() == QDDH
                && p.pFeature.get_Value(p.pFeature.Fields.FindField("终点点号")).ToString().Trim() == ZDDH).ToList().ForEach
                (t =>
                    {
                        t.ErrorType = GXCFErrorType; ;
                        t.Checked = true;
                        t.FW = "组" + nfw;
                    }
                );
        }


        /// <summary>
        /// 计算两个点垂直相交的点
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        private IPoint GetCrossPoint(IPoint p1, IPoint p2, IPoint p3)
        {

            //求过点p1 p2的直线方程
            double k = (p1.Y - p2.Y) / (p1.X - p2.X);
            double c = p1.Y - k * p1.X;

            //求过点P3与直线垂直的直线方程
            double B = p3.X + k * p3.Y;

            //根据点斜式方程和公式求交点坐标
            IPoint pCrossPoint = new PointClass();
            // The line through p1 and p2 is y = kx + c and the perpendicular through p3 is x + ky
            // = B; solving the two gives x = (B - kc) / (k² + 1). Example: p1 = (0,0), p2 = (2,2)
            // and p3 = (0,2) give k = 1, c = 0 and B = 2, so the foot is (1,1). The foot lies on
            // the infinite line and can fall outside the segment, which CheckIn then tests.
            pCrossPoint.X = (B - k * c) / (k * k + 1);
            pCrossPoint.Y = k * pCrossPoint.X + c;
            return pCrossPoint;
        }

        /// <summary>
        /// 判断交点是否位于pFeature1之间
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        private bool CheckIn(IPoint p1, IPoint p2, IPoint p3)
        {
            // Tests whether p3 lies strictly between p1 and p2 along X, or along Y when p1 and p2
            // have the same X after rounding to 6 decimals; p3 itself is not rounded. End points
            // are excluded: with p1 = (0,0), p2 = (10,5) and p3.X = 10 the result is false. When
            // p1 and p2 also share Y, the result is false.
            bool inside = false;
            if (Math.Round(p1.X, 6) > Math.Round(p2.X, 6))
            {
                if (p3.X > p2.X && p3.X < p1.X)
                {
                    inside = true;
                }

            }
            else if (Math.Round(p1.X, 6) < Math.Round(p2.X, 6))
            {
                if (p3.X < p2.X && p3.X > p1.X)
                {
                    inside = true;
                }
            }
            else
            {
                if (Math.Round(p1.Y, 6) > Math.Round(p2.Y, 6))
                {
                    if (p3.Y > p2.Y && p3.Y < p1.Y)
                    {
                        inside = true;
                    }

                }
                else if (Math.Round(p1.Y, 6) < Math.Round(p2.Y, 6))
                {
                    if (p3.Y < p2.Y && p3.Y > p1.Y)
                    {
                        inside = true;
                    }
                }
            }
            return inside;
        }

        /// <summary>
        /// 求垂线距
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        private double GetCZLength(IPoint p1, IPoint p2, IPoint p3)
        {
            // Gives the perpendicular distance from p3 to the line y = kx + c through p1 and p2,
            // that is |kx₃ + c - y₃| / √(k² + 1). Example: p1 = (0,0), p2 = (2,2) and p3 = (0,2)
            // give 2 / √2 ≈ 1.414. The value is unsigned, so it does not say which side of the
            // line p3 is on.
            double k = (p1.Y - p2.Y) / (p1.X - p2.X);
            double c = p1.Y - k * p1.X;
            double length = Math.Abs(k * p3.X + c - p3.Y) / (Math.Sqrt(k * k + 1));
            return length;
        }

        /// <summary>
        /// 求距
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public double GetJL(IPoint p1, IPoint p2)
        {
            // Plain Euclidean distance in the coordinates' units; the elevation helpers use it
            // both for chord lengths and for the distances from each FromPoint that drive their
            // interpolation.
            double length = Math.Sqrt(Math.Pow(p1.X - p2.X, 2) + Math.Pow(p1.Y - p2.Y, 2));
            return length;
        }

        /// <summary>
        /// 判断两个点是否在一个坐标
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        private bool pEquelsp(IPoint p1, IPoint p2)
        {
            bool samePoint = false;
            // Compares coordinates after rounding each to 6 decimals, so points closer than that
            // can still be treated as different when they straddle a rounding step: 1.0000004 and
            // 1.0000006 round to 1.000000 and 1.000001.
            if (Math.Round(p1.X, 6) == Math.Round(p2.X, 6) && Math.Round(p1.Y, 6) == Math.Round(p2.Y, 6))
            {
                samePoint = true;
            }
            return samePoint;
        }

        #endregion
    }
}
