/*
 * Exports the features of chosen map layers that intersect a given geometry into a new Access .mdb
 * file, one table per layer. ExpDXData creates the database, loads the field and layer mapping
 * tables into fields, and dispatches each layer. A point/line pair goes through ExtractDataTwo,
 * and a lone point or line layer goes through ExtractDataPoint or ExtractDataLine, which pull in
 * the connected features of the partner layer by point number; other layers go through
 * ExtractDataOthers. Each of these ends in CreateT, which builds a CREATE TABLE from the layer's
 * field configuration and one INSERT per feature through insertValue. The class fields must be set
 * by ExpDXData before any extraction method runs, and GetFeatureLayerFromMap finds a partner layer
 * by name in the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using System.Data;
using ADOX;
using ZenroZo.Security;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils;
using ESRI.ArcGIS.Output;
using System.IO;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using ComStructEnumLib;
using ZenroZo.Utility;
using ESRI.ArcGIS.Display;

namespace ZenroZo.DataExp
{
    /// <summary>
    /// 导出当前范围内的点线数据
    /// </summary>
    public class ExpPLClass
    {
        /// <summary>
        /// Opened on the .mdb file chosen in ExpDXData. CreateT, ExtractPointLineData and
        /// ExpOutPoint send their CREATE TABLE and INSERT statements through it, so they can only
        /// run after ExpDXData has set it.
        /// </summary>
        ZenroZo.Utility.MDBAccessC m_MdbAccess = null;
        /// <summary>
        /// Rows of check_pipefieldconver, each looked up by Layername (the SDE layer name) and
        /// TFIELD (the field name from the layer's FIELDINFO). Its SFIELD gives the column name in
        /// the output table, and an empty SFIELD drops that field from the export.
        /// </summary>
        DataTable m_FieldConver = null;
        Dictionary<string, string> m_LineList = null;
        /// <summary>
        /// Uppercased value of the UpdateAreaName setting. The layer whose SDE name equals it gets
        /// an extra [XY坐标] Memo column holding its vertex coordinates.
        /// </summary>
        private string m_UpdateAreaName;

        /// <summary>
        /// pLayerList holds the layers to export and pGeometry the area, and only features
        /// intersecting it are written. The pipe-length total is reset first because the extraction
        /// methods add each exported polyline to it through Global.RecordPipLEN. Any exception ends
        /// the whole export with a message box, so layers after the failing one are not written.
        /// </summary>
        public void ExpDXData(ArrayList pLayerList, IGeometry pGeometry)
        {
            try
            {
                //清空管线长度
                Global.leng = 0;

                //定义输出地点
                SaveFileDialog pSaveDialog = new SaveFileDialog();
                pSaveDialog.OverwritePrompt = true;
                pSaveDialog.ValidateNames = true;
                pSaveDialog.Filter = "标准点线表数据库（*.Access）|*.mdb||";
                pSaveDialog.OverwritePrompt = false;
                if (pSaveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // An existing file is refused rather than overwritten: the user is told to
                    // pick a new name, and the method returns without creating anything.
                    if (System.IO.File.Exists(pSaveDialog.FileName) == true)
                    {
                        if (DevExpress.XtraEditors.XtraMessageBox.Show("当前文件" + pSaveDialog.FileName + "已经存在，请输入新的文件名！", "提示：", MessageBoxButtons.OK, MessageBoxIcon.Exclamation) == DialogResult.OK)
                        {

                            return;
                        }
                    }



                    //Access的输出类
                    CatalogClass catalog = new CatalogClass();

                    // ADOX creates an empty Jet 4.0 database at the chosen path. The helper then
                    // opens that same file, so later CREATE TABLE and INSERT statements land in
                    // it.
                    catalog.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pSaveDialog.FileName + ";");
                    m_MdbAccess = new ZenroZo.Utility.MDBAccessC();
                    m_MdbAccess.initMdb(pSaveDialog.FileName, "");



                    WaitDialogForm waitForm = new WaitDialogForm("正在导出数据..........", "请等待");
                    // DoEvents lets the wait form paint before the long export blocks the UI
                    // thread. The loop repeats it for each layer so that the caption change shows.
                    Application.DoEvents();


                    // Reads the UpdateAreaName setting. If the query returns no row, indexing [0]
                    // throws and the catch below reports it.
                    ArrayList m_boundlist = DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
                    m_UpdateAreaName = m_boundlist[0].ToString().ToUpper();
                    //取得所有字段的配置
                    m_FieldConver = DbUtil.GetInstance.GetDBTable("select * from check_pipefieldconver");
                    //图元层配置
                    DataTable layconter = DbUtil.GetInstance.GetDBTable("select * from check_pipelayerconver");
                    //作为一个表间的关系，改变两个相关联的层的命名
                    Dictionary<string, string> layList = new Dictionary<string, string>(layconter.Rows.Count);
                    // Maps each SDE layer name (TAGETLAYER) to its output table name
                    // (sourcelayer). A repeated TAGETLAYER makes Add throw, and a layer missing
                    // from this table makes the layList lookups below throw; either way the export
                    // ends.
                    foreach (DataRow dr in layconter.Rows)
                    {
                        layList.Add(dr["TAGETLAYER"].ToString(), dr["sourcelayer"].ToString());
                    }



                    // Names of layers already exported. A point/line pair is exported together, so
                    // isExsit2 checks each layer and its partner name against this list, and the
                    // second layer of the pair is skipped.
                    ArrayList filerList = new ArrayList();

                    // Layers are handled in list order, and that order decides whether the point
                    // or the line layer of a pair starts the joint export.
                    foreach (ILayer pLayer in pLayerList)
                    {
                        //下面是输出的过程
                        //找到图层的sde名称
                        waitForm.Caption = ("正在导出" + pLayer.Name + "数据……请等待");
                        Application.DoEvents();
                        IDataset pDataset = pLayer as IDataset;
                        // The uppercased browse name with ComClass.SdeSeverPre removed is the key
                        // used for layList, for m_FieldConver and for the POINT/LINE partner swaps
                        // below.
                        string sdeLayername = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        //如果当前是一个点图层



                        if (sdeLayername.ToUpper().Contains("POINT") && (pLayer as IFeatureLayer).FeatureClass.ShapeType == esriGeometryType.esriGeometryPoint)
                        {
                            // Example: JS_POINT is added here. When JS_LINE comes later, isExsit2
                            // finds JS_POINT as its partner and that layer is skipped.
                            if (!isExsit2(sdeLayername, filerList))
                                filerList.Add(sdeLayername);
                            else
                            {
                                continue;
                            }

                            // isExsit is true when some listed layer, with LINE swapped for POINT,
                            // has this name. The partner line layer is then looked up in the map,
                            // and both layers are exported together.
                            if (isExsit(sdeLayername, pLayerList))
                            {
                                string sdeLayername1 = sdeLayername.ToUpper().Replace("POINT", "LINE");
                                IFeatureLayer pLayer1 = GetFeatureLayerFromMap(sdeLayername1, ((IMapControlDefault)Global.MapControl).Map);
                                // ExtractDataTwo takes the line layer first and the point layer
                                // second, each with its output table name from layList.
                                ExtractDataTwo(sdeLayername1, layList[sdeLayername1], sdeLayername, layList[sdeLayername], pLayer1, pLayer as IFeatureLayer, pGeometry);
                            }
                            else
                            {
                                // Only the point layer is listed, so ExtractDataPoint exports the
                                // points and then the lines that start or end at them.
                                ExtractDataPoint(sdeLayername, layList[sdeLayername], pLayer as IFeatureLayer, pGeometry);
                            }
                        }
                        else if (sdeLayername.ToUpper().Contains("LINE") && (pLayer as IFeatureLayer).FeatureClass.ShapeType == esriGeometryType.esriGeometryPolyline)
                        {

                            if (!isExsit2(sdeLayername, filerList))
                                filerList.Add(sdeLayername);
                            else
                            {
                                continue;
                            }

                            // isExsit1 compares every listed layer, with POINT swapped for LINE,
                            // against this name. The next condition then asks directly whether the
                            // partner POINT layer is itself in the list.
                            if (isExsit1(sdeLayername, pLayerList))
                            {
                                if (pLayerList.Cast<ILayer>().Any(l => (l as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "").Trim() == sdeLayername.Replace("LINE", "POINT").Trim()))
                                {
                                    string sdeLayername1 = sdeLayername.ToUpper().Replace("LINE", "POINT");
                                    IFeatureLayer pLayer1 = GetFeatureLayerFromMap(sdeLayername1, ((IMapControlDefault)Global.MapControl).Map);
                                    // Same argument order as the point branch: the line layer and
                                    // its table first, then the point layer and its table.
                                    ExtractDataTwo(sdeLayername, layList[sdeLayername], sdeLayername1, layList[sdeLayername1], pLayer as IFeatureLayer, pLayer1, pGeometry);
                                }
                                else
                                {
                                    // No point partner was selected, so ExtractDataLine exports
                                    // the lines and pulls their end points from the map's point
                                    // layer.
                                    ExtractDataLine(sdeLayername, layList[sdeLayername], pLayer as IFeatureLayer, pGeometry);
                                }
                            }
                        }
                        else//当不是点线图层
                        {
                            // Any other layer is copied as it is, with no partner lookup and no
                            // filerList check.
                            ExtractDataOthers(sdeLayername, layList[sdeLayername], pLayer as IFeatureLayer, pGeometry);
                        }
                    }


                    AlsaRel.Manger.AddLogInfo("进行标准点线表格式输出");
                    if (waitForm != null)
                    {
                        waitForm.Close();
                        waitForm.Dispose();
                        // Reached only when every layer finished without an exception.
                        DevExpress.XtraEditors.XtraMessageBox.Show("成功导出!", "提示");
                    }

                }
                return;
            }
            catch (Exception ex)
            {
                // Shows only the error text. The .mdb file created above stays on disk with
                // whatever tables were already written.
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }

        }

        //判断是否有对应的点图层
        private bool isExsit(string layername, ArrayList List)
        {
            // Returns true on the first layer whose prefix-stripped, uppercased name equals
            // layername, both trimmed, after every LINE is replaced by POINT. Example: JS_LINE
            // gives JS_POINT, which matches layername JS_POINT. A name with no LINE is compared
            // unchanged.
            foreach (ILayer pLayer in List)
            {
                IDataset pDataset = pLayer as IDataset;
                string sdeLayername = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                if (sdeLayername.ToUpper().Replace("LINE", "POINT").Trim() == layername.Trim())
                    return true;
            }
            return false;
        }
        //判断是否有对应的线图层
        private bool isExsit1(string layername, ArrayList List)
        {
            // Mirror of isExsit: each listed name has POINT replaced by LINE before the trimmed
            // comparison, so JS_POINT matches layername JS_LINE.
            foreach (ILayer pLayer in List)
            {
                IDataset pDataset = pLayer as IDataset;
                string sdeLayername = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                if (sdeLayername.ToUpper().Replace("POINT", "LINE").Trim() == layername.Trim())
                    return true;
            }
            return false;
        }

        //判断当前图层或其对应图层是否已处理
        private bool isExsit2(string layername, ArrayList List)
        {
            // railName is the partner name, with POINT turned into LINE or LINE into POINT. When a
            // name holds both words, the second replacement is the one kept. When it holds
            // neither, railName stays empty and only the name itself is checked.
            string railName = "";
            if (layername.ToUpper().Contains("POINT"))
                railName = layername.ToUpper().Replace("POINT", "LINE");
            if (layername.ToUpper().Contains("LINE"))
                railName = layername.ToUpper().Replace("LINE", "POINT");
            // Plain case-sensitive comparison. ExpDXData stores uppercased names, so both sides
            // are uppercase there.
            foreach (string mLayername in List)
            {
                if (mLayername == railName || mLayername == layername)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// 处理有关系的点线图层
        /// </summary>
        /// <param name="sdeLayername"></param>
        /// <param name="mdbLayername"></param>
        /// <param name="pLayer"></param>
        /// <param name="pGeometry"></param>
        private void ExtractDataTwo(string sdeLayername, string mdbLayername, string sdeLayername1, string mdbLayername1, IFeatureLayer pLayer, IFeatureLayer pLayer1, IGeometry pGeometry)
        {
            // pLayer is the line layer and pLayer1 the point layer. Both are first read by
            // intersection with pGeometry plus the current version clause. The lists are then
            // completed so that every exported line has its end points, and each exported point is
            // given the lines that reference it.
            ISpatialFilter pF = new SpatialFilterClass();
            pF.Geometry = pGeometry;
            pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pF.WhereClause = Global.CurVersionWhereClause;
           

            IFeatureClass pFC = pLayer.FeatureClass;
            // recycling is false, so each returned feature is a separate object that stays usable
            // after the cursor is released. The lists built here depend on that.
            IFeatureCursor pFCur = pFC.Search(pF, false);
            IFeature pLineFeature = pFCur.NextFeature();
            List<IFeature> lineList = new List<IFeature>();
            while (pLineFeature != null)
            {
                if (pFC.ShapeType == esriGeometryType.esriGeometryPolyline)
                    Global.RecordPipLEN(pLineFeature);
                lineList.Add(pLineFeature);
                pLineFeature = pFCur.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFCur);

            ISpatialFilter pPointFilter = new SpatialFilterClass();
            pPointFilter.Geometry = pGeometry;
            pPointFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pPointFilter.WhereClause = Global.CurVersionWhereClause;


            IFeatureClass pPointFC = pLayer1.FeatureClass;
            IFeatureCursor pPointFCur = pPointFC.Search(pPointFilter, false);
            IFeature pPointFeature = pPointFCur.NextFeature();
            List<IFeature> pointList = new List<IFeature>();
            while (pPointFeature != null)
            {

                pointList.Add(pPointFeature);
                pPointFeature = pPointFCur.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pPointFCur);


            List<IFeature> matchedPoints = null;
            // For each line, the start (起点点号) and end (终点点号) numbers, uppercased and trimmed, are
            // compared with 管点编号 of the points already held. Numbers not found go into an OR
            // clause with single quotes doubled. Example: start P1 is held and end P9 is not, so
            // the clause is 管点编号='P9'. P9 is fetched from the whole point class and appended, and
            // later lines ending at P9 then find it in the list.
            foreach (IFeature g in lineList)
            {
                string wherecause = "";
                matchedPoints = new List<IFeature>();
                string startNo = g.get_Value(g.Fields.FindField("起点点号")).ToString().ToUpper().Trim();
                string endNo = g.get_Value(g.Fields.FindField("终点点号")).ToString().ToUpper().Trim();
                matchedPoints = pointList.Where(p => p.get_Value(p.Fields.FindField("管点编号")).ToString().ToUpper().Trim() == startNo).ToList();
                if (matchedPoints.Count == 0)
                    wherecause += " 管点编号='" + startNo.Replace("'", "''") + "'";
                matchedPoints = pointList.Where(p => p.get_Value(p.Fields.FindField("管点编号")).ToString().ToUpper().Trim() == endNo).ToList();
                if (matchedPoints.Count == 0)
                {
                    wherecause += (wherecause.Trim() == "" ? "" : " or ") + " 管点编号='" + endNo.Replace("'", "''") + "'";
                }
                // GetFirstFeature only checks that some feature matches before the matches are
                // appended. No search runs for an empty clause.
                if (GetFirstFeature(pLayer1, wherecause) != null)
                    pointList = GetFeature(pLayer1, wherecause, pointList);
            }


            // The point table is written before the second pass, because that pass only adds
            // lines.
            CreateT(pointList, sdeLayername1, mdbLayername1);
           
            // Second pass: a point that no held line references as start or end gets the lines
            // that do, queried from the whole line class. Points appended in the first pass are
            // already referenced, so they add nothing here.
            foreach (IFeature g in pointList)
            {
                string wherecause = "";
                List<IFeature> matchedLines = new List<IFeature>();
                string pointNo = g.get_Value(g.Fields.FindField("管点编号")).ToString().ToUpper().Trim();
                // A line matches when either of its end numbers equals the point number, with both
                // sides compared uppercased and trimmed.
                matchedLines = lineList.Where(p => p.get_Value(p.Fields.FindField("起点点号")).ToString().ToUpper().Trim() == pointNo
                    || p.get_Value(p.Fields.FindField("终点点号")).ToString().ToUpper().Trim() == pointNo).ToList();
                if (matchedLines.Count == 0)
                    wherecause += " 起点点号='" + pointNo.Replace("'", "''") + "' or 终点点号='" + pointNo.Replace("'", "''") + "'";
                if (GetFirstFeature(pLayer, wherecause) != null)
                    lineList = GetFeature(pLayer, wherecause, lineList);
            }

            CreateT(lineList, sdeLayername, mdbLayername);
        }

        /// <summary>
        /// 已将Point中起点、终点格式为线输出的数据表形式输出
        /// </summary>
        /// <param name="sdeLayername1"></param>
        /// <param name="mdbLayername1"></param>
        /// <param name="pLayer1"></param>
        /// <param name="pGeometry"></param>
        private void ExtractDataPoint(string sdeLayername1, string mdbLayername1, IFeatureLayer pLayer1, IGeometry pGeometry)
        {
            // The partner line layer and table names come from swapping POINT for LINE. The table
            // name is also uppercased.
            string sdeLayername = sdeLayername1.ToUpper().Replace("POINT", "LINE");
            string mdbLayername = mdbLayername1.ToUpper().Replace("POINT", "LINE");
            IFeatureLayer pLayer = GetFeatureLayerFromMap(sdeLayername, ((IMapControlDefault)Global.MapControl).Map);
            

            ISpatialFilter pF = new SpatialFilterClass();
            pF.Geometry = pGeometry;
            pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pF.WhereClause = Global.CurVersionWhereClause;

            IFeatureClass pFC = pLayer1.FeatureClass;
            IFeatureCursor pFCur = pFC.Search(pF, false);
            IFeature pPointFeature = pFCur.NextFeature();
            List<IFeature> pointList = new List<IFeature>();
            while (pPointFeature != null)
            {
                if (pFC.ShapeType == esriGeometryType.esriGeometryPolyline)
                    Global.RecordPipLEN(pPointFeature);
                pointList.Add(pPointFeature);
                pPointFeature = pFCur.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFCur);
            // Points inside the area are written first. The lines are then found only through
            // their point numbers, not by area.
            CreateT(pointList, sdeLayername1, mdbLayername1);

            List<IFeature> lineList = new List<IFeature>();
            foreach (IFeature g in pointList)
            {
                // Each point gives the clause 起点点号='n' or 终点点号='n' with quotes doubled, so every
                // line that starts or ends at that point is appended.
                string wherecause = " 起点点号='" + g.get_Value(g.Fields.FindField("管点编号")).ToString().Trim().Replace("'", "''")
                    + "' or 终点点号='" + g.get_Value(g.Fields.FindField("管点编号")).ToString().Trim().Replace("'", "''") + "'";
                if (GetFirstFeature(pLayer, wherecause) != null)
                    lineList = GetFeature(pLayer, wherecause, lineList);
            }
            CreateT(lineList, sdeLayername, mdbLayername);
        }


        /// <summary>
        /// 已将Line中起点、终点格式为点的数据表形式输出
        /// </summary>
        /// <param name="sdeLayername"></param>
        /// <param name="mdbLayername"></param>
        /// <param name="pLayer"></param>
        /// <param name="pGeometry"></param>
        private void ExtractDataLine(string sdeLayername, string mdbLayername, IFeatureLayer pLayer, IGeometry pGeometry)
        {
            // The partner point layer and table names come from swapping LINE for POINT. The table
            // name is also uppercased.
            string sdeLayername1 = sdeLayername.ToUpper().Replace("LINE", "POINT");
            string mdbLayername1 = mdbLayername.ToUpper().Replace("LINE", "POINT");
            IFeatureLayer pLayer1 = GetFeatureLayerFromMap(sdeLayername1, ((IMapControlDefault)Global.MapControl).Map);
            

            ISpatialFilter pF = new SpatialFilterClass();
            pF.Geometry = pGeometry;
            pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pF.WhereClause = Global.CurVersionWhereClause;

            IFeatureClass pFC = pLayer.FeatureClass;
            IFeatureCursor pFCur = pFC.Search(pF, false);
            IFeature pLineFeature = pFCur.NextFeature();
            List<IFeature> lineList = new List<IFeature>();
            while (pLineFeature != null)
            {
                if (pFC.ShapeType == esriGeometryType.esriGeometryPolyline)
                    Global.RecordPipLEN(pLineFeature);
                lineList.Add(pLineFeature);
                pLineFeature = pFCur.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFCur);
            // Lines inside the area are written first, and their end points are then fetched by
            // number.
            CreateT(lineList, sdeLayername, mdbLayername);
            List<IFeature> pointList = new List<IFeature>();
            foreach (IFeature g in lineList)
            {
                // Both end numbers of a line go into one OR clause. The points are fetched from
                // the whole point class, even when they lie outside the area.
                string wherecause = " 管点编号='" + g.get_Value(g.Fields.FindField("起点点号")).ToString().Trim().Replace("'", "''")
                    + "' or 管点编号='" + g.get_Value(g.Fields.FindField("终点点号")).ToString().Trim().Replace("'", "''") + "'";
                if (GetFirstFeature(pLayer1, wherecause) != null)
                    pointList = GetFeature(pLayer1, wherecause, pointList);
            }
            // A point shared by several lines is fetched once per line, and grouping on OID keeps
            // the first copy. Example: three lines ending at the point with OID 12 leave one row
            // for it.
            pointList = pointList.GroupBy(p => p.OID).Select(grp => grp.First()).ToList();
            CreateT(pointList, sdeLayername1, mdbLayername1);
        }

        /// <summary>
        /// 导出本身模式数据
        /// </summary>
        /// <param name="sdeLayername"></param>
        /// <param name="mdbLayername"></param>
        /// <param name="pLayer"></param>
        /// <param name="pGeometry"></param>
        private void ExtractDataOthers(string sdeLayername, string mdbLayername, IFeatureLayer pLayer, IGeometry pGeometry)
        {
            // Every feature intersecting the area in the current version is copied, with no
            // partner lookup and no pipe-length count.
            ISpatialFilter pF = new SpatialFilterClass();
            pF.Geometry = pGeometry;
            pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
            pF.WhereClause = Global.CurVersionWhereClause;

            IFeatureClass pFC = pLayer.FeatureClass;
            IFeatureCursor pFCur = pFC.Search(pF, false);
            IFeature pFeature = pFCur.NextFeature();
            List<IFeature> pflist = new List<IFeature>();
            while (pFeature != null)
            {
                pflist.Add(pFeature);
                pFeature = pFCur.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFCur);
            CreateT(pflist, sdeLayername, mdbLayername);
        }


        /// <summary>
        /// Runs wherecause against the whole feature class, with no spatial filter and no version
        /// clause, and appends each match to pflist. The list is changed in place and returned. An
        /// empty or blank clause leaves the list as it was.
        /// </summary>
        private List<IFeature> GetFeature(IFeatureLayer PointLayer, string wherecause, List<IFeature> pflist)
        {
            IQueryFilter pQueryFilter = new QueryFilterClass();
            if (wherecause.Trim() != "")
            {
                pQueryFilter.WhereClause = wherecause;
                IFeatureCursor pCursor = PointLayer.FeatureClass.Search(pQueryFilter, false);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    pflist.Add(pFeature);
                    pFeature = pCursor.NextFeature();
                }
                ComReleaser.ReleaseCOMObject(pCursor);
            }
            return pflist;
        }

        /// <summary>
        /// Returns the first feature matching wherecause, or null when none matches or the clause
        /// is blank. In ExtractDataTwo, ExtractDataPoint and ExtractDataLine it is only a test
        /// before GetFeature runs the same query.
        /// </summary>
        private IFeature GetFirstFeature(IFeatureLayer PointLayer, string wherecause)
        {
            IQueryFilter pQueryFilter = new QueryFilterClass();
            if (wherecause.Trim() != "")
            {
                pQueryFilter.WhereClause = wherecause;
                IFeatureCursor pCursor = PointLayer.FeatureClass.Search(pQueryFilter, false);
                IFeature pFeature = pCursor.NextFeature();
                ComReleaser.ReleaseCOMObject(pCursor);
                return pFeature;
            }
            return null;
        }
        #region

        /// <summary>
        /// 根据制定的字段把采集到要素插入到一个新表里去
        /// </summary>
        /// <param name="pFeatureList"></param>
        /// <param name="sdeLayername"></param>
        /// <param name="mdbLayername"></param>
        private void CreateT(List<IFeature> pFeatureList, string sdeLayername, string mdbLayername)
        {
            // The table is created only when pFeatureList holds features. An empty result creates
            // no table, fields stays null, and the insert list below stays empty.
            string fieldName = "";     //字段中文名称串
            string addColums = "";     //添加字段和格式
            string CustomInfo = "";    //从定义中获得
            DataRow[] convert;         //要获得的
            string[] fields = null;

            #region 读表结构属性
            //用于获取图层在要素类里存储的字段和配置的字段关系
            if (pFeatureList.Count > 0)
            {
                CustomInfo = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdeLayername, "FIELDINFO");

                fields = CustomInfo.Split(";".ToCharArray());

                //定义表结构
                for (int i = 0; i < fields.Length; i++)
                {
                    string[] field = fields[i].Split(",".ToCharArray());

                    if (field.Length <= 1) continue;

                    try
                    {
                        // The conversion row is matched by both the SDE layer name and the
                        // FIELDINFO name. Its SFIELD becomes the bracketed output column name.
                        convert = m_FieldConver.Select("Layername='" + sdeLayername + "' and TFIELD='" + field[0] + "'");
                        if (convert.Length > 0)
                        {
                            if (convert[0]["SFIELD"].ToString() == "") continue;

                            if (field[1].ToUpper() == "F" | field[1] == "DB")
                                addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Double,";
                            else if (field[1].ToUpper() == "I")
                                addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Integer,";
                            else if (field[1].ToUpper() == "C")
                            {
                                // Text longer than 255 becomes Memo. For example, "备注,C,300" gives
                                // a Memo column and "材质,C,20" gives Text(20). A non-numeric or
                                // missing length also gives a Memo column.
                                int textLen;
                                if (field.Length < 3 || !int.TryParse(field[2], out textLen) || textLen > 255)
                                {
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Memo,";
                                }
                                else
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Text(" + field[2] + "),";
                            }
                            else if (field[1].ToUpper() == "D")
                                addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Date,";
                            // fieldName collects the same column names in the same order. It
                            // becomes the column list of every INSERT, so it must stay in step
                            // with the values insertValue builds from the same FIELDINFO entries.
                            fieldName = fieldName + "[" + convert[0]["SFIELD"].ToString() + "],";
                        }
                    }
                    catch
                    { }
                }


                // The XY column is added last here, and its value is added last in insertValue,
                // which keeps names and values aligned.
                if (sdeLayername.ToUpper() == m_UpdateAreaName)
                {
                    addColums = addColums + "[XY坐标] Memo,";
                    fieldName = fieldName + "[XY坐标],";
                }

                fieldName = fieldName.Trim(",".ToCharArray());
                addColums = addColums.Trim(",".ToCharArray());
                addColums = "(" + addColums + ")";

                // Example: columns [管点编号] Text(20) and [埋深] Double give create table T ([管点编号]
                // Text(20),[埋深] Double) once the trailing comma is trimmed.
                string sqlstr = "create table " + mdbLayername + " " + addColums;

                m_MdbAccess.Command(sqlstr);
            }

            // One INSERT string is built per feature, and all of them are handed to the helper in
            // a single call.
            ArrayList pSqlList = new ArrayList(pFeatureList.Count);
            foreach (IFeature pF in pFeatureList)
            {
                pSqlList.Add(insertValue(pF, fields, mdbLayername, fieldName, sdeLayername));
            }

            m_MdbAccess.Command(pSqlList);
            #endregion
        }

        /// <summary>
        /// 导出点线要素，包含关系
        /// </summary>
        /// <param name="sdeLayername"></param>
        /// <param name="mdbLayername"></param>
        /// <param name="pLayer"></param>
        /// <param name="pGeometry"></param>
        private void ExtractPointLineData(string sdeLayername, string mdbLayername, ILayer pLayer, IGeometry pGeometry)
        {
            // Selects by area through a snapshot selection set and reads each feature again by
            // object ID. The table build mirrors CreateT, except that a C entry's length must
            // parse as an integer, or the catch skips the entry.
            string type = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdeLayername, "Type");
            if (type == "L") m_LineList.Add(sdeLayername, mdbLayername);



            try
            {
                ISpatialFilter pF = new SpatialFilterClass();
                pF.Geometry = pGeometry;
                pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pF.WhereClause = Global.CurVersionWhereClause;

                IFeatureClass pFC = (pLayer as IFeatureLayer).FeatureClass;
                // The snapshot holds the matching object IDs. IDs.Next returns -1 after the last
                // one, which ends the insert loop.
                ISelectionSet pSelSet = pFC.Select(pF, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pEnumIds = pSelSet.IDs;

                string fields = "";
                string addColums = "";
                string CustomInfo = "";
                DataRow[] convert;
                string[] fields1 = null;

                if (pSelSet.Count > 0)
                {
                    CustomInfo = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdeLayername, "FIELDINFO");

                    fields1 = CustomInfo.Split(";".ToCharArray());
                    for (int i = 0; i < fields1.Length; i++)
                    {
                        string[] field = fields1[i].Split(",".ToCharArray());

                        if (field.Length <= 1) continue;
                        try
                        {
                            convert = m_FieldConver.Select("Layername='" + sdeLayername + "' and TFIELD='" + field[0] + "'");
                            if (convert.Length > 0)
                            {
                                if (convert[0]["SFIELD"].ToString() == "") continue;

                                if (field[1].ToUpper() == "F" || field[1] == "DB")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Double,";
                                else if (field[1].ToUpper() == "I")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Integer,";
                                else if (field[1].ToUpper() == "C")
                                {
                                    if (int.Parse(field[2].ToUpper()) > 255)
                                    {
                                        addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Memo,";
                                    }
                                    else
                                        addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Text(" + field[2] + "),";
                                }
                                else if (field[1].ToUpper() == "D")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Date,";
                                fields = fields + "[" + convert[0]["SFIELD"].ToString() + "],";
                            }
                        }
                        catch
                        { }
                    }

                    if (sdeLayername.ToUpper() == m_UpdateAreaName)
                    {
                        addColums = addColums + "[XY坐标] Memo,";
                        fields = fields + "[XY坐标],";
                    }

                    fields = fields.Trim(",".ToCharArray());
                    addColums = addColums.Trim(",".ToCharArray());
                    addColums = "(" + addColums + ")";

                    string sqlstr = "create table " + mdbLayername + " " + addColums;

                    m_MdbAccess.Command(sqlstr);
                }


                ArrayList pSqlList = new ArrayList(pSelSet.Count);
                int id = pEnumIds.Next();
                while (id != -1)
                {
                    IFeature pF1 = pFC.GetFeature(id);
                    pSqlList.Add(insertValue(pF1, fields1, mdbLayername, fields, sdeLayername));
                    id = pEnumIds.Next();
                }
                m_MdbAccess.Command(pSqlList);

            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// For each line crossing pGeometry, writes into the partner point table those end points
        /// of the line that lie inside or on pGeometry. Names are derived by replacing
        /// ComClass.LineLayerLag with ComClass.PointLayerLag. Points are found by SQL on the SDE
        /// point table, not through the map.
        /// </summary>
        private void ExpOutPoint(string sdeLineName, string mdbLayername, ILayer pLineLayer, IGeometry pGeometry)
        {
            try
            {
                ISpatialFilter pF = new SpatialFilterClass();
                pF.Geometry = pGeometry;
                // Crosses rather than Intersects: a line lying wholly inside the area is not
                // selected, while a line passing through the boundary is.
                pF.SpatialRel = esriSpatialRelEnum.esriSpatialRelCrosses;
                pF.WhereClause = Global.CurVersionWhereClause;

                IFeatureClass pFC = (pLineLayer as IFeatureLayer).FeatureClass;
                ISelectionSet pSelSet = pFC.Select(pF, esriSelectionType.esriSelectionTypeSnapshot, esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pEnumIds = pSelSet.IDs;
                IFeatureClass pFCP = null;

                string fields = "";          //对应表对应关系
                string addColums = "";
                string CustomInfo = "";
                string sdeLayername = sdeLineName.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag);
                string mdbLayername1 = mdbLayername.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag);
                DataRow[] convert;
                string[] fields1 = null;

                //创建表结构
                bool mdbExsit = false;
                // pFCP and fields1 are set only when the selection is non-empty, which is also the
                // only case in which the loop below runs.
                if (pSelSet.Count > 0)
                {
                    CustomInfo = Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdeLayername, "FIELDINFO");
                    fields1 = CustomInfo.Split(";".ToCharArray());
                    //不需要创建当前表存在
                    mdbExsit = m_MdbAccess.TableRecordsetExists(mdbLayername1);

                    // If an earlier export already made the point table, no CREATE TABLE is
                    // issued, but the column list is still built so the inserts match that table.
                    for (int i = 0; i < fields1.Length; i++)
                    {
                        string[] field = fields1[i].Split(",".ToCharArray());
                        if (field.Length <= 1) continue;

                        convert = m_FieldConver.Select("Layername='" + sdeLayername + "' and TFIELD='" + field[0] + "'");
                        if (convert.Length > 0)
                        {
                            if (convert[0]["SFIELD"].ToString() == "") continue;
                            if (mdbExsit == false)  //不需要创建字段
                            {
                                if (field[1].ToUpper() == "F" || field[1] == "DB")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Double,";
                                else if (field[1].ToUpper() == "I")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Integer,";
                                else if (field[1].ToUpper() == "C")
                                {
                                    if (int.Parse(field[2].ToUpper()) > 255)
                                    {
                                        addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Memo,";
                                    }
                                    else
                                        addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Text(" + field[2] + "),";
                                }
                                else if (field[1].ToUpper() == "D")
                                    addColums = addColums + "[" + convert[0]["SFIELD"].ToString() + "] Date,";
                            }
                            fields = fields + "[" + convert[0]["SFIELD"].ToString() + "],";
                        }
                    }
                    fields = fields.Trim(",".ToCharArray());
                    pFCP = Global.GetSDELayer(sdeLayername).FeatureClass;

                    if (mdbExsit == false)
                    {
                        addColums = addColums.Trim(",".ToCharArray());
                        addColums = "(" + addColums + ")";

                        string sqlstr = "create table " + mdbLayername1 + " " + addColums;

                        m_MdbAccess.Command(sqlstr);
                    }
                }

                ArrayList pSqlList = new ArrayList();
                IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();

                // -100 marks that no point ID was found. Both values are reset after each line, so
                // a line whose end points are outside, unknown or already exported adds no row.
                int xStartId = -100;
                int xEndId = -100;
                IRelationalOperator pRelop = pGeometry as IRelationalOperator;
                //保存已处理的点号
                List<string> jianPointlist = new List<string>();
                // jianPointlist holds the point numbers already written, so a point shared by two
                // crossing lines is inserted once.
                int id = pEnumIds.Next();
                while (id != -1)
                {
                    IFeature pF1 = pFC.GetFeature(id);
                    // Resolves the configured names of the start and end number fields on the line
                    // layer, and of the number and X/Y fields on the point layer, for the SQL
                    // below.
                    string pointstart = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", sdeLineName);
                    string pointend = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", sdeLineName);
                    string nextpoint = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", sdeLayername);
                    string x = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("X坐标", sdeLayername);
                    string y = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetS2UserDataFieldName("Y坐标", sdeLayername);
                    string startpoint = pF1.get_Value(pF1.Fields.FindField(pointstart)).ToString();
                    string endpoint = pF1.get_Value(pF1.Fields.FindField(pointend)).ToString();



                    if (!jianPointlist.Contains(startpoint))
                    {
                        string strsql = "";
                        if (pFCP.FindField("objectid_1") != -1)
                        {
                             // objectid_1 is selected when the point class has it. Column 2 of the
                             // result is then objectid_1 and column 3 is objectid.
                             strsql="select "+x+","+y+",objectid_1,objectid from "+ComClass.SdeSeverPre+sdeLayername+" where "+nextpoint+"='"+startpoint.Replace("'", "''")+"' and "+Global.CurVersionWhereClause;
                        }
                        else
                            strsql="select "+x+","+y+",objectid from "+ComClass.SdeSeverPre+sdeLayername+" where "+nextpoint+"='"+startpoint.Replace("'", "''")+"' and "+Global.CurVersionWhereClause;
                        DataTable dt = DbUtil.GetInstance.GetDBTable(strsql);
                        if (dt.Rows.Count != 0)
                        {

                            pPoint.X = Convert.ToDouble(dt.Rows[0][1]);
                            pPoint.Y = Convert.ToDouble(dt.Rows[0][0]);

                            // Only a point not disjoint from pGeometry, that is inside it or on
                            // its edge, is exported and remembered.
                            if (pRelop.Disjoint(pPoint) == false)
                            {
                                // A blank or 0 objectid_1 falls back to objectid.
                                if (dt.Rows[0][2].ToString() != "" && dt.Rows[0][2].ToString() != "0")
                                {
                                    xStartId = Convert.ToInt32(dt.Rows[0][2].ToString());
                                }
                                else
                                {
                                    xStartId = Convert.ToInt32(dt.Rows[0][3].ToString());
                                }

                                jianPointlist.Add(startpoint);
                            }
                        }
                    }

                    if (!jianPointlist.Contains(endpoint))
                    {
                        string strsql = "";
                        if (pFCP.FindField("objectid_1") != -1)
                        {
                            strsql = "select " + x + "," + y + ",objectid_1,objectid from " + ComClass.SdeSeverPre + sdeLayername + " where " + nextpoint + "='" + endpoint.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                        }
                        else
                            strsql = "select " + x + "," + y + ",objectid from " + ComClass.SdeSeverPre + sdeLayername + " where " + nextpoint + "='" + endpoint.Replace("'", "''") + "' and " + Global.CurVersionWhereClause;
                        DataTable dt = DbUtil.GetInstance.GetDBTable(strsql);
                        if (dt.Rows.Count != 0)
                        {

                            pPoint.X = Convert.ToDouble(dt.Rows[0][1]);
                            pPoint.Y = Convert.ToDouble(dt.Rows[0][0]);

                            if (pRelop.Disjoint(pPoint) == false)
                            {
                                if (dt.Rows[0][2].ToString() != "" && dt.Rows[0][2].ToString() != "0")
                                {
                                    xEndId = Convert.ToInt32(dt.Rows[0][2].ToString());
                                }
                                else
                                {
                                    xEndId = Convert.ToInt32(dt.Rows[0][3].ToString());
                                }

                                jianPointlist.Add(endpoint);

                            }
                        }
                    }




                    // GetFeature fetches the point by the chosen ID, and insertValue builds its
                    // row for the point table.
                    if (xStartId != -100)
                    {
                        pF1 = pFCP.GetFeature(xStartId);
                        pSqlList.Add(insertValue(pF1, fields1, mdbLayername1, fields, sdeLayername));
                    }
                    if (xEndId != -100)
                    {
                        pF1 = pFCP.GetFeature(xEndId);
                        pSqlList.Add(insertValue(pF1, fields1, mdbLayername1, fields, sdeLayername));
                    }

                    xStartId = -100;
                    xEndId = -100;


                    id = pEnumIds.Next();
                }

                m_MdbAccess.Command(pSqlList);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 插入数值，将一个要素插入到数据表中
        /// </summary>
        /// <param name="pFeat"></param>
        /// <param name="fields"></param>
        /// <param name="mdbLayername"></param>
        /// <param name="addColumns"></param>
        /// <param name="sdeLayerName"></param>
        private string insertValue(IFeature pFeat, string[] fields, string mdbLayername, string addColumns, string sdeLayerName)
        {
            // Builds one INSERT statement. fields is the FIELDINFO entry list, and addColumns is
            // the bracketed column-name list built by the caller. Values are emitted in the same
            // order, skipping the same entries that have no conversion row, an empty SFIELD or no
            // type.
            string insertSql = "";
            DataRow[] convert;
            string values = "";
            object value;

            //循环赋值
            for (int i = 0; i < fields.Length; i++)
            {
                try
                {
                    string[] field = fields[i].Split(",".ToCharArray());
                    convert = m_FieldConver.Select("Layername='" + sdeLayerName + "' and TFIELD='" + field[0] + "'");
                    if (convert.Length > 0)
                    {
                        if (convert[0]["SFIELD"].ToString() == "") continue;

                        if (field.Length > 1)
                        {
                            //考虑到传进去的字段不存在，导致输出数据不匹配的情况下
                            int fieldIndex = pFeat.Fields.FindField(field[0]);
                            value = fieldIndex == -1 ? (object)System.DBNull.Value : pFeat.get_Value(fieldIndex);

                            // DBNull is written as the SQL keyword Null.
                            if (value.GetType() == typeof(System.DBNull))
                                values = values + "Null,";
                            else
                            {
                                // Any other value becomes trimmed text with single quotes doubled
                                // and is written as a quoted literal, e.g. a'b becomes 'a''b'.
                                value = value.ToString().Trim().Replace("'", "''");

                                if (value.GetType() == typeof(String))
                                    values = values + "'" + value.ToString() + "',";
                                else if (value.GetType() == typeof(System.DateTime))
                                {
                                    int index = value.ToString().IndexOf(" ");
                                    string str = value.ToString().Remove(index);
                                    values = values + str + ",";
                                }
                                else
                                    values = values + value.ToString() + ",";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing entry is reported and skipped, and the loop goes on with the next
                    // entry.
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
            string movePoint = "";
            // For the update-area layer, the shape's vertices go into the XY坐标 column as x,y,x,y
            // text.
            if (sdeLayerName == m_UpdateAreaName)
            {
                IPointCollection pCollect = pFeat.Shape as IPointCollection;
                // The last vertex is left out, since for a closed ring it repeats the first.
                // Example: a square stored as 5 points writes 4 pairs, which is 8 numbers.
                for (int i = 0; i < pCollect.PointCount - 1; i++)
                {
                    movePoint += "" + (pCollect.get_Point(i).X) + "," + (pCollect.get_Point(i).Y) + ",";
                }
                movePoint = movePoint.TrimEnd(",".ToCharArray());
                values = values + "'" + movePoint + "',";
            }
            values = values.Trim(",".ToCharArray());
            // Example: insert into T ([A],[B]) values ('x',Null).
            insertSql = "insert into " + mdbLayername + " (" + addColumns + ") values (" + values + ")";


            return insertSql;
        }

        #endregion

        /// <summary>
        /// Searches the map's top-level layers in order and returns the first feature layer that
        /// matches LayerName by any of four tests: layer name (case-insensitive), feature class
        /// alias (exact case), dataset name (case-insensitive), or dataset name after its first
        /// dot, so OWNER.JS_LINE matches JS_LINE. Group layers are searched recursively, and null
        /// is returned when nothing matches.
        /// </summary>
        public static IFeatureLayer GetFeatureLayerFromMap(string LayerName, IMap pMap)
        {
            IFeatureLayer pFeatureLayer = null;
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                ILayer pLayer = pMap.get_Layer(i);
                // FeatureLayer is tested as a class here, while group layers are recognised by
                // interface and handed to GetFeatureLayerFromGroupLayer.
                if (pLayer is FeatureLayer)
                {
                    if (pLayer.Name.ToUpper() == LayerName.ToUpper())
                    {
                        pFeatureLayer = pLayer as IFeatureLayer;
                        break;
                    }
                    IFeatureClass pFeatureClass = (pLayer as IFeatureLayer).FeatureClass;

                    if (pFeatureClass != null && pFeatureClass.AliasName == LayerName)
                    {
                        return pLayer as IFeatureLayer;
                    }

                    if (pFeatureClass != null && (pFeatureClass as IDataset).Name.ToUpper() == LayerName.ToUpper())
                    {
                        pFeatureLayer = pLayer as IFeatureLayer;
                        return pFeatureLayer;
                    }

                    if (pFeatureClass != null && (pFeatureClass as IDataset).Name.Contains("."))
                    {
                        if ((pFeatureClass as IDataset).Name.Substring((pFeatureClass as IDataset).Name.IndexOf(".") + 1).ToUpper() == LayerName.ToUpper())
                        {
                            pFeatureLayer = pLayer as IFeatureLayer;
                            return pFeatureLayer;
                        }
                    }


                }
                else if (pLayer is IGroupLayer)
                {
                    pFeatureLayer = GetFeatureLayerFromGroupLayer(pLayer, LayerName);
                    if (pFeatureLayer != null)
                        break;
                }
            }
            return pFeatureLayer;
        }

        /// <summary>
        /// Depth-first search over nested group layers, using the same four name tests as
        /// GetFeatureLayerFromMap. The first match in layer order wins. A layer that is neither a
        /// group layer nor a feature layer returns null.
        /// </summary>
        public static IFeatureLayer GetFeatureLayerFromGroupLayer(ILayer pLyr, string LyrName)
        {
            if (pLyr is IGroupLayer)
            {
                ICompositeLayer pCompLyr = (ICompositeLayer)pLyr;
                for (int i = 0; i < pCompLyr.Count; i++)
                {
                    IFeatureLayer pLyr2 = GetFeatureLayerFromGroupLayer(pCompLyr.get_Layer(i), LyrName);
                    if (pLyr2 != null)
                        return pLyr2;
                }
            }
            else if (pLyr is IFeatureLayer)
            {
                if (pLyr.Name.ToUpper() == LyrName.ToUpper())
                    return pLyr as IFeatureLayer;
                IFeatureClass pFeatureClass = (pLyr as IFeatureLayer).FeatureClass;
                if (pFeatureClass != null && pFeatureClass.AliasName == LyrName)
                {
                    return pLyr as IFeatureLayer;
                }

                if (pFeatureClass != null && (pFeatureClass as IDataset).Name.ToUpper() == LyrName.ToUpper())
                {
                    return pLyr as IFeatureLayer;
                }

                if (pFeatureClass != null && (pFeatureClass as IDataset).Name.Contains("."))
                {
                    if ((pFeatureClass as IDataset).Name.Substring((pFeatureClass as IDataset).Name.IndexOf(".") + 1).ToUpper() == LyrName.ToUpper())
                    {
                        return pLyr as IFeatureLayer;
                    }
                }
            }
            return null;
        }


    }
}
