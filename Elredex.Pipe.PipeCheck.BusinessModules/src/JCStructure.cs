/*
 * Checks a geodatabase's schema against a template geodatabase and returns the differences as rows
 * of a result table. Both databases are loaded into dictionaries of feature datasets keyed by
 * name. The checked side is walked from dataset to feature class to field, with each item compared
 * against the template item of the same name. Each matched template entry is removed as it is
 * found, so whatever is left in a template dictionary afterwards is reported as missing. Every
 * difference becomes one row holding the file, dataset, layer and field names and a Chinese
 * message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    /// <summary>
    /// Compares schemas only; no feature records are read, so the entity ID and X/Y columns of the
    /// result are never filled here.
    /// </summary>
    class JCStructure
    {
        /// <summary>
        /// Returns one row per difference, or an empty table when opening fails. Dataset, layer and
        /// field names are matched case-sensitively, because the dictionaries use the default
        /// string comparer.
        /// </summary>
        DataTable CheckStr_AMdb(string MdbFileToInspect, string strTargetDB)
        {
            // Keeps the text after the last backslash, so "C:\work\pipes.mdb" gives "pipes.mdb". A
            // path with no backslash gives LastIndexOf = -1, so the whole string is kept.
            string strFileName = MdbFileToInspect.Substring(MdbFileToInspect.LastIndexOf('\\') + 1);
            DataTable DT = GetInspectResultTableOfNull();

            Dictionary<string, IFeatureDataset> DicStand = new Dictionary<string, IFeatureDataset>();    //标准库，数据集索引表
            Dictionary<string, IFeatureDataset> DicCheck = new Dictionary<string, IFeatureDataset>();    //待检数据库,数据集索引表

            try
            {
                // The template is always opened as a file geodatabase. The checked data is opened
                // as a personal geodatabase only when the path ends in "mdb", in any case.
                LoadGDBdata(strTargetDB, DicStand);

                // A path shorter than three characters makes Substring throw. The catch below then
                // shows the message and returns the empty table.
                if (string.Equals(MdbFileToInspect.Substring(MdbFileToInspect.Length - 3, 3), "mdb", StringComparison.OrdinalIgnoreCase))
                {
                    LoadMDBdata(MdbFileToInspect, DicCheck);
                }
                else
                {
                    LoadGDBdata(MdbFileToInspect, DicCheck);
                }
            }
            catch
            {

                XtraMessageBox.Show("数据文件打开出错，请确认数据模型是否存在！", "系统消息", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                // If a loader fails to open its workspace, it shows its own message and returns an
                // empty dictionary instead of throwing, so this catch is not reached. An empty
                // checked side then reports every template dataset as missing, and an empty
                // template reports every checked dataset as extra.
                return DT;
            }
            IEnumerator<string> DSenumeratorCheck = DicCheck.Keys.GetEnumerator();
            IEnumerator<string> DSenumeratorSTAND = DicStand.Keys.GetEnumerator();



            #region 判断数据集结构

            // An extra dataset gets one row and is skipped entirely, so its layers are not
            // reported.
            while (DSenumeratorCheck.MoveNext())
            {
                //判断数据集是否存在
                if (!DicStand.ContainsKey(DSenumeratorCheck.Current))
                {
                    DataRow dr = DT.NewRow();
                    dr[0] = strFileName;
                    dr[1] = DSenumeratorCheck.Current;
                    dr[5] = DSenumeratorCheck.Current + "数据集多余";
                    DT.Rows.Add(dr);
                    continue;
                }

                #region 图层

                // These two maps are rebuilt for each dataset, so layer names only need to be
                // unique within a dataset. A duplicate name inside one dataset makes Add throw.
                Dictionary<string, IFeatureClass> DicFclsrcCheck = new Dictionary<string, IFeatureClass>();
                Dictionary<string, IFeatureClass> DicFclsrcStand = new Dictionary<string, IFeatureClass>();

                IEnumDataset FclscEnumCk = DicCheck[DSenumeratorCheck.Current].Subsets;

                IFeatureClass fcls;
                IDataset TempDataset;

                //处理检查库中的要素类
                TempDataset = FclscEnumCk.Next();
                while (TempDataset != null)
                {
                    // The subsets can include items other than feature classes, such as tables.
                    // Only feature classes are compared.
                    if (TempDataset is IFeatureClass)
                    {
                        fcls = TempDataset as IFeatureClass;
                        DicFclsrcCheck.Add(TempDataset.Name, fcls);
                    }
                    TempDataset = FclscEnumCk.Next();
                }

                IEnumDataset FclscEnumSD = DicStand[DSenumeratorCheck.Current].Subsets;
                //处理标准库中的要素类
                TempDataset = FclscEnumSD.Next();
                while (TempDataset != null)
                {
                    if (TempDataset is IFeatureClass)
                    {
                        fcls = TempDataset as IFeatureClass;
                        DicFclsrcStand.Add(TempDataset.Name, fcls);
                    }
                    TempDataset = FclscEnumSD.Next();
                }
                //一个数据集下的图层循环
                IEnumerator<string> FclsrcEnum = DicFclsrcCheck.Keys.GetEnumerator();
                while (FclsrcEnum.MoveNext())
                {
                    if (!DicFclsrcStand.ContainsKey(FclsrcEnum.Current))
                    {
                        DataRow dr = DT.NewRow();
                        dr[0] = strFileName;
                        dr[1] = DSenumeratorCheck.Current;
                        dr[2] = FclsrcEnum.Current;
                        dr[5] = FclsrcEnum.Current + "图层多余";
                        DT.Rows.Add(dr);
                        continue;
                    }
                    // A geometry mismatch is reported, but there is no continue, so the layer's
                    // fields are still compared.
                    if (DicFclsrcCheck[FclsrcEnum.Current].ShapeType != DicFclsrcStand[FclsrcEnum.Current].ShapeType)
                    {
                        DataRow dr = DT.NewRow();
                        dr[0] = strFileName;
                        dr[1] = DSenumeratorCheck.Current;
                        dr[2] = FclsrcEnum.Current;
                        dr[5] = FclsrcEnum.Current + "图层类型错误";
                        DT.Rows.Add(dr);
                    }

                    Dictionary<string, IField> diccheckfield = new Dictionary<string, IField>();
                    Dictionary<string, IField> dicstandfield = new Dictionary<string, IField>();

                    // Fields are keyed by their exact names. A layer with two fields of the same
                    // name would make Add throw.
                    for (int nn = 0; nn < DicFclsrcCheck[FclsrcEnum.Current].Fields.FieldCount; ++nn)
                    {
                        IField field = DicFclsrcCheck[FclsrcEnum.Current].Fields.get_Field(nn);
                        diccheckfield.Add(field.Name, field);
                    }

                    for (int nn = 0; nn < DicFclsrcStand[FclsrcEnum.Current].Fields.FieldCount; ++nn)
                    {
                        IField field = DicFclsrcStand[FclsrcEnum.Current].Fields.get_Field(nn);
                        dicstandfield.Add(field.Name, field);
                    }
                    //一个图层中的字段循环
                    foreach (string key in diccheckfield.Keys)
                    {
                        string strField = key;
                        // Geometry and its generated length and area fields are skipped by exact,
                        // case-sensitive name. "Shape" or "Shape_Length" would still be compared.
                        if (strField == "SHAPE_Length" || strField == "SHAPE_Area" || strField == "SHAPE") continue;
                        if (!dicstandfield.ContainsKey(strField))
                        {
                            // PROJECTID may be present in the checked data in any letter case
                            // without being reported. The continue still skips the property
                            // comparisons below.
                            if (strField.ToUpper() != "PROJECTID")
                            {
                                DataRow dr = DT.NewRow();
                                dr[0] = strFileName;
                                dr[1] = DSenumeratorCheck.Current;
                                dr[2] = FclsrcEnum.Current;
                                dr[3] = strField;
                                dr[5] = strField + "字段多余";
                                DT.Rows.Add(dr);
                            }
                            continue;
                        }
                        // Alias, nullability, type and length are checked independently, so one
                        // field can produce up to four rows.
                        if (diccheckfield[strField].AliasName != dicstandfield[strField].AliasName)
                        {
                            DataRow dr = DT.NewRow();
                            dr[0] = strFileName;
                            dr[1] = DSenumeratorCheck.Current;
                            dr[2] = FclsrcEnum.Current;
                            dr[3] = strField;
                            dr[5] = strField + "字段别名错误";
                            DT.Rows.Add(dr);
                        }
                        if (diccheckfield[strField].IsNullable != dicstandfield[strField].IsNullable)
                        {
                            DataRow dr = DT.NewRow();
                            dr[0] = strFileName;
                            dr[1] = DSenumeratorCheck.Current;
                            dr[2] = FclsrcEnum.Current;
                            dr[3] = strField;
                            dr[5] = strField + "字段是否为空错误";
                            DT.Rows.Add(dr);
                        }
                        if (diccheckfield[strField].Type != dicstandfield[strField].Type)
                        {
                            DataRow dr = DT.NewRow();
                            dr[0] = strFileName;
                            dr[1] = DSenumeratorCheck.Current;
                            dr[2] = FclsrcEnum.Current;
                            dr[3] = strField;
                            dr[5] = strField + "字段类型错误";
                            DT.Rows.Add(dr);
                        }
                        if (diccheckfield[strField].Length != dicstandfield[strField].Length)
                        {
                            DataRow dr = DT.NewRow();
                            dr[0] = strFileName;
                            dr[1] = DSenumeratorCheck.Current;
                            dr[2] = FclsrcEnum.Current;
                            dr[3] = strField;
                            dr[5] = strField + "字段长度错误";
                            DT.Rows.Add(dr);
                        }
                        // Removing the matched field leaves only template fields absent from the
                        // checked layer. For example, checked fields A, B and PROJECTID against
                        // template fields A and C report B as extra and C as missing, and say
                        // nothing about PROJECTID.
                        dicstandfield.Remove(strField);
                    }

                    if (dicstandfield.Count > 0)
                    {
                        foreach (string key in dicstandfield.Keys)
                        {
                            string strField = key;
                            // The same geometry names are excluded here, so a template's SHAPE
                            // fields are never reported missing.
                            if (strField == "SHAPE_Length" || strField == "SHAPE_Area" || strField == "SHAPE") continue;

                            DataRow dr = DT.NewRow();
                            dr[0] = strFileName;
                            dr[1] = DSenumeratorCheck.Current;
                            dr[2] = FclsrcEnum.Current;
                            dr[3] = strField;
                            dr[5] = strField + "字段丢失";
                            DT.Rows.Add(dr);
                        }
                    }

                    // Marks this template layer as matched. This is safe during the loop because
                    // the enumeration runs over the checked layers' keys, not over this
                    // dictionary.
                    DicFclsrcStand.Remove(FclsrcEnum.Current);
                }

                // Template layers that no checked layer matched by name are reported as missing.
                if (DicFclsrcStand.Count > 0)
                {
                    foreach (string key in DicFclsrcStand.Keys)
                    {
                        DataRow dr = DT.NewRow();
                        dr[0] = strFileName;
                        dr[1] = DSenumeratorCheck.Current;
                        dr[2] = key;
                        dr[5] = key + "图层丢失";
                        DT.Rows.Add(dr);
                    }
                }

                #endregion

                // Removing the matched dataset from the template map leaves only unmatched
                // template datasets for the final loop. The loop enumerates DicCheck, so removing
                // from DicStand does not disturb it.
                DicStand.Remove(DSenumeratorCheck.Current);
            }

            if (DicStand.Count > 0)
            {
                foreach (string key in DicStand.Keys)
                {
                    DataRow dr = DT.NewRow();
                    dr[0] = strFileName;
                    dr[1] = key;
                    dr[5] = key + "数据集丢失";
                    DT.Rows.Add(dr);
                }
            }

            #endregion
            return DT;
        }

        /// <summary>
        /// Public entry point. The first argument is the database to inspect and the second is the
        /// template.
        /// </summary>
        public DataTable CheckStructure(string MdbFileToInspect, string strTargetDB)
        {
            return CheckStr_AMdb(MdbFileToInspect, strTargetDB);
        }


        /// <summary>
        /// Builds the empty eight-column result table, with every column typed as string. Rows fill
        /// them by index: 0 file, 1 dataset, 2 layer, 3 field, 4 entity ID, 5 description, 6 X, 7
        /// Y. The description column is limited to 120 characters.
        /// </summary>
        public static DataTable GetInspectResultTableOfNull()
        {


            DataTable dtTable = new DataTable();

            DataColumn dc = new DataColumn("Mdb名称", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("数据集名称", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("图层名", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("字段名", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("实体ID", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("错误信息描述", typeof(string));
            dc.MaxLength = 120;
            dtTable.Columns.Add(dc);
            dc = new DataColumn("X", typeof(string));
            dtTable.Columns.Add(dc);
            dc = new DataColumn("Y", typeof(string));
            dtTable.Columns.Add(dc);

            dtTable.GetChanges();

            return dtTable;
        }

        //读取数据集
        void LoadGDBdata(string FilePath, Dictionary<string, IFeatureDataset> DataContainer)
        {
            // Clearing first means a failed open leaves the container empty rather than holding
            // data from an earlier call.
            DataContainer.Clear();
            IWorkspace ws;
            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            try
            {
                ws = workspaceFactory.OpenFromFile(FilePath, 0);
            }
            catch (Exception)
            {
                XtraMessageBox.Show("打开数据出错", "系统消息", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                return;
            }
            // Only top-level feature datasets are collected. Feature classes that sit directly in
            // the workspace outside any dataset are not loaded and so are never compared.
            IEnumDataset enumDS = ws.get_Datasets(esriDatasetType.esriDTFeatureDataset);
            IFeatureDataset fd = enumDS.Next() as IFeatureDataset;
            while (fd != null)
            {
                DataContainer.Add(fd.Name, fd);
                fd = enumDS.Next() as IFeatureDataset;
            }
        }
        /// <summary>
        /// Same steps as LoadGDBdata, but it opens the path with the Access workspace factory used
        /// for personal geodatabases.
        /// </summary>
        void LoadMDBdata(string FilePath, Dictionary<string, IFeatureDataset> DataContainer)
        {
            DataContainer.Clear();
            IWorkspace ws;
            IWorkspaceFactory workspaceFactory = new AccessWorkspaceFactoryClass();
            try
            {
                ws = workspaceFactory.OpenFromFile(FilePath, 0);
            }
            catch (Exception)
            {
                XtraMessageBox.Show("打开数据出错", "系统消息", MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                return;
            }
            IEnumDataset enumDS = ws.get_Datasets(esriDatasetType.esriDTFeatureDataset);
            IFeatureDataset fd = enumDS.Next() as IFeatureDataset;
            while (fd != null)
            {
                DataContainer.Add(fd.Name, fd);
                fd = enumDS.Next() as IFeatureDataset;
            }
        }

    }
}
