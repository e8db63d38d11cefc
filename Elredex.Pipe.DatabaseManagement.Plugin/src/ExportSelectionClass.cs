/*
 * Copies the current map selection into a new Access .mdb file, with one table per source feature
 * class. ExportDATA asks for a file name and creates the database through ADOX. It loads field and
 * layer name mappings through DbUtil, then sorts the selected features of the layers in arrList
 * into point, line, polygon and other lists. It adds the end points of the selected lines, and
 * then the lines that touch those points, by querying the sibling layer whose name swaps LINE and
 * POINT. Each list is grouped by class name and passed to CreateT, which writes a CREATE TABLE and
 * then one INSERT per feature built by insertValue. CreateT and insertValue read the fields that
 * ExportDATA sets first.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.Controls;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using ZenroZo.Utility;
using Elredex.GIS.Desktop.Utility;
using ComStructEnumLib;
using ADOX;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{

    /// <summary>
    /// 选择集导出类
    /// </summary>
    public class ExportSelectionClass
    {
        /// <summary>
        /// The map's feature selection, walked as an IEnumFeature to visit each selected feature.
        /// </summary>
        private ISelection pFeatureSelection = null;
        /// <summary>
        /// Connection to the newly created .mdb. CreateT sends both its CREATE TABLE and its INSERT
        /// statements through it.
        /// </summary>
        MDBAccessC m_MdbAccess;
        /// <summary>
        /// Rows of check_pipefieldconver. They are filtered by Layername and TFIELD, and SFIELD
        /// gives the output column name. An empty SFIELD drops that field from both the table and
        /// the inserts.
        /// </summary>
        DataTable m_FieldConver; //字段转化方式
        /// <summary>
        /// Upper-cased value of UpdateAreaName from check_valueset. A layer with this name gets an
        /// extra [XY坐标] Memo column that holds its vertex coordinates.
        /// </summary>
        string m_UpdateAreaName;        //更新区域表名

        public void ExportDATA(ArrayList arrList, IMapControlDefault pMapControlDefault)
        {
            List<IFeature> pFeatureListPoint = new List<IFeature>();
            List<IFeature> pFeatureListLine = new List<IFeature>();
            List<IFeature> pFeatureListCLRange = new List<IFeature>();
            List<IFeature> pFeatureListOrtherlayer = new List<IFeature>();

            List<IFeature> pFeatureListCheck = new List<IFeature>();//选中关联查找的要素列表
            List<IFeature> pTemplist = new List<IFeature>();

            SaveFileDialog pSaveFileDialog = new SaveFileDialog();
            pSaveFileDialog.OverwritePrompt = true;
            pSaveFileDialog.ValidateNames = true;
            pSaveFileDialog.Filter = "标准点线表数据库（*.Access）|*.mdb||";
            // The last assignment wins, so the dialog gives no overwrite prompt. Existing files
            // are caught by the check below instead.
            pSaveFileDialog.OverwritePrompt = false;
            if (pSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An existing file name ends the export, so the database is always a fresh file
                // and is never appended to.
                if (System.IO.File.Exists(pSaveFileDialog.FileName))
                {
                    if (XtraMessageBox.Show("当前文件" + pSaveFileDialog.FileName + "已经存在，请输入新的文件名！", "提示：", MessageBoxButtons.OK, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        return;
                    }
                }

                //创建mdb文件数据库
                CatalogClass cat = new CatalogClass();
                // Creates an empty .mdb at the chosen path through the Jet 4.0 provider. initMdb
                // then opens it for the table and insert commands.
                cat.Create("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pSaveFileDialog.FileName + ";");

                m_MdbAccess = new MDBAccessC();
                m_MdbAccess.initMdb(pSaveFileDialog.FileName, "");

                //创建等待条
                WaitDialogForm pWaitForm = new WaitDialogForm("正在导出数据..........", "请等待");
                // Lets the wait form paint before the long synchronous export starts.
                Application.DoEvents();

                #region 版本信息处理
                //更新区域名称
                ArrayList valuelist = DbUtil.GetInstance.GetFieldValue("mValue", "select mValue from check_valueset where keyname='UpdateAreaName'");
                // Takes the first returned row, so an empty result throws here. The value is
                // upper-cased because both later checks compare it with an upper-cased layer name.
                this.m_UpdateAreaName = valuelist[0].ToString().ToUpper();

                //转换所有要素类的字段
                m_FieldConver = DbUtil.GetInstance.GetDBTable("select * from check_pipefieldconver");

                //增加需要转换的图层名称
                DataTable layerdt = DbUtil.GetInstance.GetDBTable("select * from check_pipelayerconver");
                //创建name值键值对
                Dictionary<string, string> layerNamelist = new Dictionary<string, string>(layerdt.Rows.Count);
                // Maps each TAGETLAYER to a sourcelayer. Later lookups use the selected class
                // name, minus ComClass.SdeSeverPre, as the key, and the value becomes the mdb
                // table name. A duplicate TAGETLAYER makes Add throw.
                foreach (DataRow dr in layerdt.Rows)
                {
                    layerNamelist.Add(dr["TAGETLAYER"].ToString(), dr["sourcelayer"].ToString());
                }
                #endregion

                if (pMapControlDefault == null)
                    return ;
                pFeatureSelection = pMapControlDefault.Map.FeatureSelection;

                #region 获取选中的要素

                IEnumFeature pEnumFeature = pFeatureSelection as IEnumFeature;
                pEnumFeature.Reset();
                IFeature pFeatureTemp = pEnumFeature.Next();
                while (pFeatureTemp != null)
                {
                    // A feature can fall into more than one list. A polygon whose class name
                    // contains LRCL is exported only by the polygon pass.
                    if (IsExsit(arrList, pFeatureTemp))
                    {
                        // Only selected features from layers listed in arrList get here. A
                        // polyline goes to the line list only if its class name contains LINE, and
                        // a point goes to the point list only if its class name contains POINT.
                        if (pFeatureTemp.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolyline && ((pFeatureTemp.Class as IDataset).Name.ToUpper().Contains("LINE")))
                        {
                            pFeatureListCheck.Add(pFeatureTemp);
                        }
                        if (pFeatureTemp.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPoint && ((pFeatureTemp.Class as IDataset).Name.ToUpper().Contains("POINT")))
                        {
                            pFeatureListPoint.Add(pFeatureTemp);
                        }
                        // Every polygon goes to pFeatureListCLRange whatever its class name. For
                        // example, a polyline in a class named XFZ_LINE enters both
                        // pFeatureListCheck and pFeatureListOrtherlayer.
                        if (pFeatureTemp.ShapeCopy.GeometryType == esriGeometryType.esriGeometryPolygon)
                        {
                            pFeatureListCLRange.Add(pFeatureTemp);
                        }
                        else if ((pFeatureTemp.Class as IDataset).Name.ToUpper().Contains("LRCL") || (pFeatureTemp.Class as IDataset).Name.ToUpper().Contains("RANP") || (pFeatureTemp.Class as IDataset).Name.ToUpper().Contains("XFZ"))
                        {
                            pFeatureListOrtherlayer.Add(pFeatureTemp);
                        }
                    }
                    pFeatureTemp = pEnumFeature.Next();
                } 
                #endregion

                #region 分析线段关联的点
                // For each selected line, both end numbers are compared as strings with 管点编号 of
                // the points already listed. When no listed point matches, GetPointFeature queries
                // the point layer for it.
                foreach (IFeature item in pFeatureListCheck)
                {
                    pFeatureListLine = new List<IFeature>();
                    pTemplist = new List<IFeature>();

                    //分析起点点号
                    pTemplist = pFeatureListPoint.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("起点点号")).ToString()).ToList();
                    if (!(pTemplist.Count > 0))
                    {
                        pFeatureListLine = GetPointFeature(item, pMapControlDefault, "起点点号");
                        foreach (var row in pFeatureListLine)
                        {
                            // Points added here are matched against later lines. If two lines
                            // share end point J12, the first line queries it and the second finds
                            // it already in the list.
                            pFeatureListPoint.Add(row);
                        }
                    }

                    //分析终点点号
                    pTemplist = pFeatureListPoint.Where(g => g.get_Value(g.Fields.FindField("管点编号")).ToString() == item.get_Value(item.Fields.FindField("终点点号")).ToString()).ToList();
                    if (!(pTemplist.Count > 0))
                    {
                        pFeatureListLine = GetPointFeature(item, pMapControlDefault, "终点点号");
                        foreach (var row in pFeatureListLine)
                        {
                            pFeatureListPoint.Add(row);
                        }
                    }

                }
                #endregion

                #region 导出点
                if (pFeatureListPoint.Count > 0)
                {
                    //根据sde名称分组
                    var groupname = pFeatureListPoint.GroupBy(x => (x.Class as IDataset).Name.ToString().ToUpper());
                    foreach (IGrouping<string, IFeature> pItem in groupname)
                    {
                        IGrouping<string, IFeature> pValues = pItem;
                        List<IFeature> pList = pValues.ToList();

                        string sdelayName = (pList[0].Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "");
                        // The dictionary uses the default case-sensitive comparer, so sdelayName,
                        // taken from the first feature's own class name, must match a TAGETLAYER
                        // exactly. A missing key throws KeyNotFoundException.
                        var value = layerNamelist[sdelayName];

                        CreateT(pList, sdelayName, value);
                    }
                }
                #endregion

                #region 分析点关联的线
                // Checks every point now in the list, both selected and pulled in above. A point
                // that no listed line starts or ends at gets all its touching lines from
                // GetLineFeature. Lines added here are not scanned for further end points, so the
                // search stops after one step.
                foreach (IFeature item in pFeatureListPoint)
                {
                    pFeatureListLine = new List<IFeature>();
                    pTemplist = new List<IFeature>();

                    //分析起点点号
                    pTemplist = pFeatureListCheck.Where(g => g.get_Value(g.Fields.FindField("起点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString() || g.get_Value(g.Fields.FindField("终点点号")).ToString() == item.get_Value(item.Fields.FindField("管点编号")).ToString()).ToList();
                    if (!(pTemplist.Count > 0))
                    {
                        pFeatureListLine = GetLineFeature(item, pMapControlDefault);
                        foreach (var row in pFeatureListLine)
                        {
                            pFeatureListCheck.Add(row);
                        }
                    }
                }
                #endregion

                #region 导出线
                // Lines are exported after the point-to-line step so that the lines it added are
                // included.
                if (pFeatureListCheck.Count > 0)
                {
                    //根据sde名称分组
                    var groupname = pFeatureListCheck.GroupBy(x => (x.Class as IDataset).Name.ToString().ToUpper());
                    foreach (IGrouping<string, IFeature> pItem in groupname)
                    {
                        IGrouping<string, IFeature> pValues = pItem;
                        List<IFeature> pList = pValues.ToList();

                        string sdelayName = (pList[0].Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "");
                        var value = layerNamelist[sdelayName];

                        CreateT(pList, sdelayName, value);
                    }
                }
                #endregion

                #region 导出其他所有要素
                //导出管廊
                if (pFeatureListCLRange.Count > 0)
                {
                    //根据sde名称分组
                    var groupname = pFeatureListCLRange.GroupBy(x => (x.Class as IDataset).Name.ToString().ToUpper());
                    foreach (IGrouping<string, IFeature> pItem in groupname)
                    {
                        IGrouping<string, IFeature> pValues = pItem;
                        List<IFeature> pList = pValues.ToList();

                        string sdelayName = (pList[0].Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "");
                        var value = layerNamelist[sdelayName];

                        CreateT(pList, sdelayName, value);
                    }
                }
                //导出其他要素
                if (pFeatureListOrtherlayer.Count > 0)
                {
                    var groupname = pFeatureListOrtherlayer.GroupBy(x => (x.Class as IDataset).Name.ToString().ToUpper());
                    foreach (IGrouping<string, IFeature> pItem in groupname)
                    {
                        IGrouping<string, IFeature> pValues = pItem;
                        List<IFeature> pList = pValues.ToList();

                        string sdelayName = (pList[0].Class as IDataset).Name.Replace(ComClass.SdeSeverPre, "");
                        var value = layerNamelist[sdelayName];

                        CreateT(pList, sdelayName, value);
                    }
                }
                #endregion

                #region 做个日志
                // Written only after every table has been created and filled.
                AlsaRel.Manger.AddLogInfo("进行标准点线表格式输出"); 
                #endregion

                if (pWaitForm != null)
                {
                    pWaitForm.Close();
                    pWaitForm.Dispose();
                    XtraMessageBox.Show("成功导出!", "提示");
                }
            }
        }

        #region 专用方法
        /// <summary>
        /// 判断要素是否处于选中的列表中
        /// </summary>
        /// <param name="arrList">列表</param>
        /// <param name="pFeature">要素</param>
        /// <returns>判断结果</returns>
        private bool IsExsit(ArrayList arrList, IFeature pFeature)
        {
            // Compares dataset names exactly, including case, and returns true on the first layer
            // whose feature class name matches. An empty arrList gives false.
            IFeatureLayer pFeatureLayer = null;
            for (int i = 0; i < arrList.Count; i++)
            {
                pFeatureLayer = arrList[i] as IFeatureLayer;
                if ((pFeatureLayer.FeatureClass as IDataset).Name.ToString() == (pFeature.Class as IDataset).Name.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 通过管线线要素查询管点
        /// </summary>
        /// <param name="pLineFeature">管线线要素</param>
        /// <param name="pMapControlDefault">mapcontrol基本控件</param>
        /// <param name="dianhao">点号字段</param>
        /// <returns>起始点</returns>
        private List<IFeature> GetPointFeature(IFeature pLineFeature, IMapControlDefault pMapControlDefault, string dianhao)
        {
            List<IFeature> pPointFeatureList = new List<IFeature>();

            string pLineName = (pLineFeature.Class as IDataset).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            // For example, a class named XXLINE maps to layer XXPOINT, which is looked up in the
            // current map.
            string pPointName = pLineName.ToUpper().Replace("LINE", "POINT");
            IFeatureLayer pPointLayer = LayerHelper.GetFeatureLayerFromMap(pPointName, pMapControlDefault.Map);
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Quotes in the point number are doubled to keep the SQL literal intact. For example,
            // O'B becomes 'O''B'.
            pQueryFilter.WhereClause = "管点编号='" + Convert.ToString(pLineFeature.get_Value(pLineFeature.Fields.FindField(dianhao))).Replace("'", "''") + "'";
            // A non-recycling cursor returns a separate feature object on each call, which is
            // needed because every feature is kept in the list. The cursor is released once it is
            // read.
            IFeatureCursor pFeatureCursor = pPointLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                pPointFeatureList.Add(pFeature);
                pFeature = pFeatureCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);

            return pPointFeatureList;
        }

        /// <summary>
        /// 通过管点要素查询关联的管线
        /// </summary>
        /// <param name="pPointFeature">管点要素</param>
        /// <param name="pMapControlDefault">mapcontrol基本控件</param>
        /// <returns>关联的管线</returns>
        private List<IFeature> GetLineFeature(IFeature pPointFeature, IMapControlDefault pMapControlDefault)
        {
            List<IFeature> pPointFeatureList = new List<IFeature>();

            string pPointName = (pPointFeature.Class as IDataset).Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
            // Mirrors GetPointFeature: XXPOINT maps to layer XXLINE.
            string pLineName = pPointName.ToUpper().Replace("POINT", "LINE");
            IFeatureLayer plineLayer = LayerHelper.GetFeatureLayerFromMap(pLineName, pMapControlDefault.Map);
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Matches lines that either start or end at the point's 管点编号, so a point in the middle
            // of a run returns both of its lines.
            pQueryFilter.WhereClause = "起点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "' or " + "终点点号='" + Convert.ToString(pPointFeature.get_Value(pPointFeature.Fields.FindField("管点编号"))).Replace("'", "''") + "'";
            IFeatureCursor pFeatureCursor = plineLayer.FeatureClass.Search(pQueryFilter, false);
            IFeature pFeature = pFeatureCursor.NextFeature();
            while (pFeature != null)
            {
                pPointFeatureList.Add(pFeature);
                pFeature = pFeatureCursor.NextFeature();
            }
            ComReleaser.ReleaseCOMObject(pFeatureCursor);

            return pPointFeatureList;
        }

        /// <summary>
        /// 创建mdb文件中的表格
        /// </summary>
        /// <param name="pFeatureList">要创建的Featurelist</param>
        /// <param name="sdeLayername">sde图层名称</param>
        /// <param name="mdbLayername">mdb图层名称</param>
        private void CreateT(List<IFeature> pFeatureList, string sdeLayername, string mdbLayername)
        {
            // columns collects the bracketed names for the INSERT, and columns1 collects the
            // definitions for the CREATE TABLE.
            string columns = "";
            string columns1 = "";
            DataRow[] templist;
            string[] fields = null;


            #region 构建创建表格的sql语句
            if (pFeatureList.Count > 0)
            {
                string fieldinfo = ZenroZo.Utility.Chi2EngConversion.GetInstance.GetLayerCustomInfo(sdeLayername, "FIELDINFO");

                // FIELDINFO entries are separated by ';' and their parts by ','. For example,
                // "GDBH,C,20" gives Text(20), "GJ,F" gives Double, and "BZ,C,500" or "BZ,C" gives
                // Memo.
                fields = fieldinfo.Split(";".ToCharArray());
                for (int i = 0; i < fields.Length; i++)
                {
                    string[] fieldWithAlias = fields[i].Split(",".ToCharArray());
                    if (fieldWithAlias.Length > 1)
                    {
                        try
                        {
                            // An entry with no mapping row, or with an empty SFIELD, is left out
                            // of both column lists. insertValue repeats this same filter to keep
                            // its values aligned.
                            templist = m_FieldConver.Select("Layername='" + sdeLayername + "' and TFIELD='" + fieldWithAlias[0] + "'");
                            if (templist.Length > 0)
                            {
                                if (templist[0]["SFIELD"].ToString() == "")//之前没有选中该属性
                                {
                                    continue;//进入下一个属性的循环
                                }
                                if (fieldWithAlias[1].ToUpper() == "F" || fieldWithAlias[1].ToUpper() == "DB")
                                    columns1 = columns1 + "[" + templist[0]["SFIELD"].ToString() + "] Double,";
                                else if (fieldWithAlias[1].ToUpper() == "I")
                                    columns1 = columns1 + "[" + templist[0]["SFIELD"].ToString() + "] Integer,";
                                else if (fieldWithAlias[1].ToUpper() == "C")
                                {
                                    int textLength;
                                    // Text columns are capped at 255 characters. A missing,
                                    // non-numeric or larger length falls back to Memo.
                                    if (fieldWithAlias.Length < 3 || !int.TryParse(fieldWithAlias[2], out textLength) || textLength > 255)
                                        columns1 = columns1 + "[" + templist[0]["SFIELD"].ToString() + "] Memo,";
                                    else
                                        columns1 = columns1 + "[" + templist[0]["SFIELD"].ToString() + "] Text(" + fieldWithAlias[2] + "),";
                                }
                                else if (fieldWithAlias[1].ToUpper() == "D")
                                {
                                    columns1 = columns1 + "[" + templist[0]["SFIELD"].ToString() + "] Date,";
                                }
                                columns = columns + "[" + templist[0]["SFIELD"].ToString() + "],";
                            }
                        }
                        catch
                        {

                        }
                    }
                }
                //如果是更新范围 则需要添加一个 区域查询
                if (sdeLayername.ToUpper() == m_UpdateAreaName)
                {
                    columns1 += "[XY坐标] Memo,";
                    columns += "[XY坐标],";
                }
                columns = columns.Trim(",".ToCharArray());
                columns1 = columns1.Trim(",".ToCharArray());
                columns1 = "(" + columns1 + ")";
                // The mapped mdbLayername is used as the table name and is not bracketed.
                string sql = "create table " + mdbLayername + " " + columns1;
                m_MdbAccess.Command(sql);
            }

            #region 通过数据库操作导出
            // Builds one INSERT per feature and sends the whole list in a single Command call.
            ArrayList vSqls = new ArrayList(pFeatureList.Count);

            foreach (IFeature pFeat in pFeatureList)
            {
                vSqls.Add(insertValue(pFeat, fields,  mdbLayername, columns, sdeLayername));
            }
            m_MdbAccess.Command(vSqls);
            #endregion


            #endregion

        }


        /// <summary>
        /// 为mdb表格增加内容
        /// </summary>
        /// <param name="pFeat">要素</param>
        /// <param name="fields">字段</param>
        /// <param name="mdbLayername">mdb表名</param>
        /// <param name="addColumns">新增的字段</param>
        /// <param name="sdeLayerName">sde中的图层名称</param>
        /// <returns></returns>
        private string insertValue(IFeature pFeat, string[] fields,  string mdbLayername, string addColumns, string sdeLayerName)
        {
            string sql = "";
            #region 插入图斑记录语句
            DataRow[] templist;

            string columnName = "";
            object pValue;
            // Walks the same FIELDINFO entries in the same order as CreateT, so the i-th value
            // lines up with the i-th name in addColumns.
            for (int i = 0; i < fields.Length; i++)
            {
                try
                {
                    string[] fieldWithAlias = fields[i].Split(",".ToCharArray());
                    templist = m_FieldConver.Select("Layername='" + sdeLayerName + "' and TFIELD='" + fieldWithAlias[0] + "'");
                    if (templist.Length > 0)
                    {
                        if (templist[0]["SFIELD"].ToString() == "")//之前没有选中该属性
                        {
                            continue;//进入下一个属性的循环
                        }
                        if (fieldWithAlias.Length > 1)
                        {
                            int fieldIndex = pFeat.Fields.FindField(fieldWithAlias[0]);
                            try
                            {
                                // A field missing from the feature, or a read that throws, is
                                // written as Null.
                                pValue = fieldIndex < 0 ? (object)System.DBNull.Value : pFeat.get_Value(fieldIndex);
                            }
                            catch
                            {
                                pValue = System.DBNull.Value;
                            }
                            if (pValue.GetType() == typeof(System.DBNull))
                            {
                                columnName += "Null" + ",";
                            }
                            else
                            {
                                // After this step pValue is a string, so each non-null value is
                                // written as a quoted literal. For example, 3.5 becomes '3.5'.
                                pValue = pValue.ToString().Trim().Replace("'", "''");
                                if (pValue.GetType() == typeof(string))
                                {
                                    columnName += "'" + pValue.ToString() + "'" + ",";
                                }
                                else if (pValue.GetType() == typeof(System.DateTime))
                                {
                                    int index = pValue.ToString().IndexOf(" ");
                                    string value = pValue.ToString().Remove(index);
                                    columnName += value + ",";
                                }
                                else
                                    columnName += pValue.ToString() + ",";

                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure on one field shows its message and moves on to the next field.
                    XtraMessageBox.Show(ex.Message);
                }
            }
           
            #endregion

            #region 插入坐标记录
            string xyPoints = "";
            // sdeLayerName is upper-cased to compare against the upper-cased m_UpdateAreaName,
            // matching the check in CreateT.
            if (sdeLayerName.ToUpper() == this.m_UpdateAreaName)//如果是更新区域数据，进行转点的处理
            {
                IPointCollection pPoints = pFeat.Shape as IPointCollection;
                // The loop skips the last vertex because a closed ring repeats its first point. A
                // square ring with 5 points yields 4 pairs as "x1,y1,x2,y2,x3,y3,x4,y4".
                for (int j = 0; j < pPoints.PointCount - 1; j++)//少处理最后一个点
                {
                    xyPoints = xyPoints + pPoints.get_Point(j).X + "," + pPoints.get_Point(j).Y + ",";
                }
                xyPoints=xyPoints.TrimEnd(",".ToCharArray());
                columnName = columnName + "'" + xyPoints + "',";
            }
            #endregion

            // Removes the trailing comma left by the last value.
            columnName = columnName.Trim(",".ToCharArray());

            // addColumns is the columns string built in CreateT, so the names and values follow
            // the same order.
            sql = "insert into " + mdbLayername + " (" + addColumns + ") values (" + columnName + ")";
            return sql;
        }
    }
}
