/*
 * Lets a user find one feature of an SDE feature class by the text of its key field, zoom to it,
 * and export the map data that intersects its shape into a new personal geodatabase (.mdb). The
 * caller sets FeatureClassName and KeyFieldName before the form is shown, and Load resolves the
 * feature class from them. Typing or Enter runs a query that lists matching values, each tagged
 * with its object ID; a double-click zooms to the chosen feature, and Apply exports around it. The
 * export extracts each matching layer's feature dataset once, numbers the features in the new
 * file, then stamps the source feature.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
using System.IO;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.DataSourcesFile;
using Elredex.GIS.Desktop.Utility;
using DevExpress.XtraEditors;
using ComStructEnumLib;

namespace ZenroZo.DataExp
{
    public partial class Form_XMExpMdb : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Query;
        private System.Windows.Forms.ListView listView_QueryResult;
        /// <summary>
        /// Object ID of the list item last zoomed to or exported, parsed from that item's Tag.
        /// </summary>
        private int currentObjectID;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Move;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Exit;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Apply;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.TextBox textEdit_Query;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private string m_FeatureName;
        /// <summary>
        /// The SDE feature class searched by the query, found in Load; while it is null, a query
        /// does nothing.
        /// </summary>
        private IFeatureClass pFeatureClass;
        private string m_KeyFieldName = "";
        /// <summary>
        /// One Access workspace factory is used both to create the output .mdb in Apply and to
        /// reopen it by path in insertUpdateValue.
        /// </summary>
        private IWorkspaceFactory ipWkspFact = new AccessWorkspaceFactoryClass();
        /// <summary>
        /// Full path of the .mdb chosen in Apply; insertUpdateValue reopens the geodatabase from
        /// it.
        /// </summary>
        private string m_Path;
        /// <summary>
        /// Never shown on screen; it only holds the names of feature datasets already extracted
        /// during the current export (see IsOutPuted) and is replaced with an empty list before and
        /// after each export.
        /// </summary>
        private ListBox mlist = new ListBox();
        /// <summary>
        /// Incremented by each query, so a running query loop can tell that a newer query has
        /// started and stop.
        /// </summary>
        private int m_QueryVersion;
        private IMapControlDefault m_pMapControl;


        /// <summary>
        /// The map control is kept for zooming and flashing features and for listing the layers to
        /// export.
        /// </summary>
        public Form_XMExpMdb(IMapControlDefault MapControl)
        {
            InitializeComponent();
            this.m_pMapControl = MapControl;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_XMExpMdb));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEdit_Query = new System.Windows.Forms.TextBox();
            this.simpleButton_Query = new DevExpress.XtraEditors.SimpleButton();
            this.listView_QueryResult = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkEdit_Move = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton_Exit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Move.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "查询字段：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textEdit_Query);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.simpleButton_Query);
            this.groupBox1.Controls.Add(this.listView_QueryResult);
            this.groupBox1.Controls.Add(this.checkEdit_Move);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(207, 267);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "1、查询特征字段";
            // 
            // textEdit_Query
            // 
            this.textEdit_Query.Location = new System.Drawing.Point(6, 36);
            this.textEdit_Query.Name = "textEdit_Query";
            this.textEdit_Query.Size = new System.Drawing.Size(117, 21);
            this.textEdit_Query.TabIndex = 0;
            this.textEdit_Query.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textEdit_Query.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_Query_KeyDown);
            // 
            // simpleButton_Query
            // 
            this.simpleButton_Query.Location = new System.Drawing.Point(138, 39);
            this.simpleButton_Query.Name = "simpleButton_Query";
            this.simpleButton_Query.Size = new System.Drawing.Size(63, 21);
            this.simpleButton_Query.TabIndex = 5;
            this.simpleButton_Query.Text = "查询";
            this.simpleButton_Query.Click += new System.EventHandler(this.simpleButton_Query_Click);
            // 
            // listView_QueryResult
            // 
            this.listView_QueryResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_QueryResult.HideSelection = false;
            this.listView_QueryResult.Location = new System.Drawing.Point(6, 60);
            this.listView_QueryResult.MultiSelect = false;
            this.listView_QueryResult.Name = "listView_QueryResult";
            this.listView_QueryResult.Size = new System.Drawing.Size(192, 201);
            this.listView_QueryResult.TabIndex = 7;
            this.listView_QueryResult.UseCompatibleStateImageBehavior = false;
            this.listView_QueryResult.View = System.Windows.Forms.View.Details;
            this.listView_QueryResult.DoubleClick += new System.EventHandler(this.listView_QueryResult_DoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "名称";
            this.columnHeader1.Width = 188;
            // 
            // checkEdit_Move
            // 
            this.checkEdit_Move.EditValue = true;
            this.checkEdit_Move.Location = new System.Drawing.Point(120, 17);
            this.checkEdit_Move.Name = "checkEdit_Move";
            this.checkEdit_Move.Properties.Caption = "移动至目标";
            this.checkEdit_Move.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_Move.TabIndex = 8;
            // 
            // simpleButton_Exit
            // 
            this.simpleButton_Exit.Location = new System.Drawing.Point(149, 279);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Size = new System.Drawing.Size(63, 21);
            this.simpleButton_Exit.TabIndex = 7;
            this.simpleButton_Exit.Text = "取消";
            this.simpleButton_Exit.Click += new System.EventHandler(this.simpleButton_Exit_Click);
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Location = new System.Drawing.Point(66, 279);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(63, 21);
            this.simpleButton_Apply.TabIndex = 6;
            this.simpleButton_Apply.Text = "确定";
            this.simpleButton_Apply.Click += new System.EventHandler(this.simpleButton_Apply_Click);
            // 
            // Form_XMExpMdb
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(224, 310);
            this.Controls.Add(this.simpleButton_Exit);
            this.Controls.Add(this.simpleButton_Apply);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_XMExpMdb";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "项目范围输出";
            this.Load += new System.EventHandler(this.Form_UnitQuery_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Move.Properties)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion

        /// <summary>
        /// Set-only; Load looks up the SDE layer by this name, so it must be set before the form is
        /// shown.
        /// </summary>
        public string FeatureClassName
        {
            set { this.m_FeatureName = value; }
        }

        /// <summary>
        /// Set-only; the query searches and lists this field, and an unset (empty) name makes every
        /// query end at the missing-field message.
        /// </summary>
        public string KeyFieldName
        {
            set { this.m_KeyFieldName = value; }
        }

        private void simpleButton_Query_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (pFeatureClass == null) return;

                // The typed text decides the mode: if the letter converter returns it unchanged
                // apart from case (for example "ab" giving "AB"), it is a letter query filtered in
                // the loop below; otherwise a LIKE query is done in SQL.
                string queryString = textEdit_Query.Text;
                int querFieldIndex = 0;
                querFieldIndex = pFeatureClass.FindField(m_KeyFieldName);
                if (querFieldIndex < 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("字段" + m_KeyFieldName + "不存在，请检查数据库！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

                IQueryFilter pQueryFilter = new QueryFilterClass();
                string chsString = ChineseToLetter.ChsStringToLetter(queryString);
                bool bLetterQuery = false;
                if (chsString == queryString.ToUpper())
                {
                    // Letter query: the database only drops values of one character or less, and
                    // matching happens on the converted record values below.
                    pQueryFilter.WhereClause = "length(" + m_KeyFieldName + ") >1 ";
                    bLetterQuery = true;
                }
                else
                {
                    // Single quotes are doubled so typed text cannot end the string literal; for
                    // input ab'c the clause holds '%ab''c%'.
                    pQueryFilter.WhereClause = m_KeyFieldName + " like " + "'%" + queryString.Replace("'", "''") + "%' " + "and length(" + m_KeyFieldName + ") >1 ";
                }

                // Every query is also limited by the global current-version clause, the same one
                // applied to each table during extraction.
                pQueryFilter.WhereClause = pQueryFilter.WhereClause + " and " + Global.CurVersionWhereClause;
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                // Application.DoEvents in the loop lets further keystrokes run a new query, which
                // raises m_QueryVersion; this loop then sees the mismatch and breaks, leaving the
                // list to the newer query.
                int queryVersion = ++m_QueryVersion;
                listView_QueryResult.Items.Clear();
                while (pFeature != null)
                {
                    System.Windows.Forms.Application.DoEvents();
                    if (queryVersion != m_QueryVersion)
                        break;
                    string recordValue = pFeature.get_Value(querFieldIndex).ToString().Trim();
                    // For a LIKE query the letter test is bypassed, and in both modes values that
                    // are empty after trimming are not listed.
                    if ((ChineseToLetter.ChsStringToLetter(recordValue).IndexOf(chsString) >= 0 || !bLetterQuery) && recordValue != "")
                    {
                        System.Windows.Forms.ListViewItem pLVItem = new System.Windows.Forms.ListViewItem();
                        pLVItem.Text = pFeature.get_Value(querFieldIndex).ToString();
                        // The object ID is kept in the Tag as a string; double-click and Apply
                        // parse it back to fetch the feature.
                        pLVItem.Tag = pFeature.OID.ToString();
                        listView_QueryResult.Items.Add(pLVItem);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    else
                        pFeature = pFeatureCursor.NextFeature();
                }
                // Reached after a normal end and after a break, so the cursor is released in both
                // cases.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "查询");
            }
        }

        private void listView_QueryResult_DoubleClick(object sender, System.EventArgs e)
        {
            if (listView_QueryResult.SelectedItems.Count == 1)
            {
                try
                {
                    // The focused item is used as the selection; with MultiSelect off it is taken
                    // to be the one selected item.
                    System.Windows.Forms.ListViewItem pLvitem = this.listView_QueryResult.FocusedItem;
                    currentObjectID = int.Parse(pLvitem.Tag.ToString());
                    IFeature pFeature = pFeatureClass.GetFeature(currentObjectID);
                    IGeometry featureShape = pFeature.Shape;
                    // The view is zoomed to the shape's envelope, and DoEvents lets it redraw
                    // before the shape flashes 3 times at 300 ms.
                    m_pMapControl.ActiveView.Extent = featureShape.Envelope;
                    System.Windows.Forms.Application.DoEvents();
                    m_pMapControl.FlashShape(featureShape, 3, 300, null);

                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
        }

        private void simpleButton_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void simpleButton_Apply_Click(object sender, System.EventArgs e)
        {
            // Nothing happens unless exactly one result is selected, since the export is built
            // around that feature's shape.
            if (listView_QueryResult.SelectedItems.Count == 1)
            {
                try
                {
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.OverwritePrompt = true;
                    saveFileDialog.ValidateNames = true;
                    saveFileDialog.Filter = "个人空间数据库（*.mdb）|*.mdb||";
                    // The dialog asks for confirmation before an existing file is chosen, since
                    // that file is deleted and recreated below.
                    saveFileDialog.OverwritePrompt = true;
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        m_Path = saveFileDialog.FileName;
                        IWorkspaceName pOutWorkspaceName = null;
                        // Both branches create a fresh .mdb with the same folder and name; an
                        // existing file is deleted first, so a previous export at that path is
                        // lost.
                        if (saveFileDialog.FileName != null && !File.Exists(saveFileDialog.FileName))
                        {
                            string sFolderName = Path.GetDirectoryName(saveFileDialog.FileName);
                            string sName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);

                            pOutWorkspaceName = ipWkspFact
                                .Create(sFolderName, sName, null, 0);
                        }
                        else
                        {
                            File.Delete(saveFileDialog.FileName);
                            string sFolderName = Path.GetDirectoryName(saveFileDialog.FileName);
                            string sName = Path.GetFileNameWithoutExtension(saveFileDialog.FileName);

                            pOutWorkspaceName = ipWkspFact
                                .Create(sFolderName, sName, null, 0);
                        }

                        DevExpress.Utils.WaitDialogForm proWait = new DevExpress.Utils.WaitDialogForm("正在导出数据..........", "请等待");
                        System.Windows.Forms.Application.DoEvents();

                        System.Windows.Forms.ListViewItem pLvitem = this.listView_QueryResult.FocusedItem;
                        currentObjectID = int.Parse(pLvitem.Tag.ToString());
                        IFeature pFeature = pFeatureClass.GetFeature(currentObjectID);
                        IGeometry featureShape = pFeature.Shape;

                        #region 只输出管线，进行管线简化成功，点、附属设施未进行简化，过滤掉，节约时间……
                        // Only layers registered under the sub-database whose type is '管线' are
                        // exported: its databaseid selects their LAYERFULLNAME values from
                        // layerlist.
                        string pSubTypeID = Utility.DbUtil.GetInstance.ExecuteScalar("select databaseid from subdatabaselist where type='管线'").ToString();
                        ArrayList pLayerNameArray = Utility.DbUtil.GetInstance.GetFieldValue(
                            "LAYERFULLNAME", "select LAYERFULLNAME from layerlist where databaseid='" + pSubTypeID.Replace("'", "''") + "'");
                        #endregion

                        // A new list is used for each export, so a dataset extracted by an earlier
                        // export is not skipped.
                        mlist = new ListBox();
                        UID featureLayerUid = new UIDClass();
                        featureLayerUid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                        // The UID restricts which kind of layer is enumerated, and true makes the
                        // enumeration go into group layers.
                        IEnumLayer pEnumLayer = m_pMapControl.Map.get_Layers(featureLayerUid, true);

                        pEnumLayer.Reset();
                        ILayer pLayer = pEnumLayer.Next();
                        while (pLayer != null)
                        {

                            IDataset pDataset = pLayer as IDataset;
                            // The layer's browse name is upper-cased and the ComClass.SdeDefault
                            // text is removed from it before it is compared with the LAYERFULLNAME
                            // values.
                            if (pLayerNameArray.Contains(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeDefault, "")))
                            {
                                proWait.Caption = "正在导出" + pLayer.Name + "数据……请等待";
                                System.Windows.Forms.Application.DoEvents();

                                ExtractData(pLayer, pOutWorkspaceName, featureShape);
                            }
                            pLayer = pEnumLayer.Next();
                        }

                        // Runs only after every extraction has finished, because it reopens and
                        // edits the new .mdb from m_Path.
                        insertUpdateValue();

                        if (proWait != null)
                        {
                            proWait.Close();
                            proWait.Dispose();
                        }
                        mlist = new ListBox();
                        // The source SDE feature is stamped with the current short date in SJXZSJ
                        // and the current user in XZRY, only when the SJXZSJ field exists.
                        int fieldIndex = pFeature.Fields.FindField("SJXZSJ");
                        if (fieldIndex != -1)
                        {
                            pFeature.set_Value(fieldIndex, DateTime.Now.ToShortDateString());
                            fieldIndex = pFeature.Fields.FindField("XZRY");
                            pFeature.set_Value(fieldIndex, Global.CurUser.UserName);
                            pFeature.Store();
                        }
                    }
                }
                catch (Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
        }


        private void Form_UnitQuery_Load(object sender, System.EventArgs e)
        {
            // If the layer or its feature class cannot be found, a message is shown and the form
            // closes instead of opening with nothing to query.
            IFeatureLayer pLayer = Global.GetSDELayer(m_FeatureName);
            if (pLayer != null)
                this.pFeatureClass = pLayer.FeatureClass;
            if (pFeatureClass == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请加载相应的图层，以作分析！", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            listView_QueryResult.Items.Clear();
            // A query starts only from the second character, which also suits the length()>1
            // condition in the SQL.
            if (textEdit_Query.Text.Length > 1)
                this.simpleButton_Query_Click(this, null);
        }

        private void textEdit_Query_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, which runs the query for any length, including one character.
            if (e.KeyValue == 13)
                this.simpleButton_Query_Click(this, null);
        }

        /// <summary>
        /// Collects feature classes of the new .mdb, both stand-alone ones and those inside feature
        /// datasets, whose name, after ComClass.SdeSeverPre is removed, maps to a non-empty parent
        /// code other than "GH".
        /// </summary>
        private void insertUpdateValue()
        {
            List<IFeatureClass> pFeatureClassList = new List<IFeatureClass>();
            string productCode;
            IWorkspace pWS = ipWkspFact.OpenFromFile(m_Path, 0);
            IEnumDataset pEnumDataSets = pWS.get_Datasets(esriDatasetType.esriDTAny);
            pEnumDataSets.Reset();
            IDataset pDataSet = pEnumDataSets.Next();
            while (pDataSet != null)
            {
                if (pDataSet.Type == esriDatasetType.esriDTFeatureClass)
                {
                    IFeatureClass pFeatureClass = pDataSet as IFeatureClass;
                    productCode = Utility.Chi2EngConversion.GetInstance
                                                    .GetPipeParentCode(pDataSet.BrowseName.Replace(ComClass.SdeSeverPre, ""));
                    if (productCode.Trim() != "" && productCode.Trim() != "GH")
                    {
                        pFeatureClassList.Add(pFeatureClass);
                    }
                }

                if (pDataSet.Type == esriDatasetType.esriDTFeatureDataset)
                {
                    IFeatureClassContainer pFeatureClassContainer = pDataSet as IFeatureClassContainer;
                    for (int i = 0; i < pFeatureClassContainer.ClassCount; i++)
                    {
                        IFeatureClass pFeatureClass = pFeatureClassContainer.get_Class(i);
                        IDataset pFeatureClassDataset = pFeatureClass as IDataset;

                        #region 取出空间船小区和管线
                        productCode = Utility.Chi2EngConversion.GetInstance
                                                        .GetPipeParentCode(pFeatureClassDataset.BrowseName.Replace(ComClass.SdeSeverPre, ""));
                        if (productCode.Trim() != "" && productCode.Trim() != "GH")
                        {
                            pFeatureClassList.Add(pFeatureClass);
                        }

                        #endregion

                        // Classes inside a feature dataset are also taken when their alias
                        // contains MAPNO, whatever their parent code.
                        if (pFeatureClass.AliasName.ToUpper().Contains("MAPNO"))
                        {
                            pFeatureClassList.Add(pFeatureClass);
                        }
                    }
                }

                pDataSet = pEnumDataSets.Next();
            }

            foreach (IFeatureClass pFeatureClass in pFeatureClassList)
            {
                // A null filter selects every row; each feature then gets its own object ID
                // written into the field 唯一标识 and is stored one by one.
                ISelectionSet pSelectionSet = pFeatureClass.Select(null, esriSelectionType.esriSelectionTypeSnapshot,
                                    esriSelectionOption.esriSelectionOptionNormal, null);
                IEnumIDs pIDs = pSelectionSet.IDs;
                int pID = pIDs.Next();
                while (pID != -1)
                {
                    IFeature pFeature = pFeatureClass.GetFeature(pID);
                    pFeature.set_Value(pFeature.Fields.FindField("唯一标识"), pID);
                    pFeature.Store();
                    pID = pIDs.Next();
                }
            }
        }

        /// <summary>
        /// Builds a replica description for the layer's whole feature dataset, limited to features
        /// that intersect the given geometry and to the current version, and extracts it into the
        /// output workspace.
        /// </summary>
        private void ExtractData(ILayer pLayer, IWorkspaceName pOutWorkspaceName, IGeometry pGeometry)
        {
            if (pLayer != null)
            {
                IFeatureLayer pFeatureLayer = pLayer as IFeatureLayer;
                IDataset pDataset = pFeatureLayer as IDataset;
                bool pHasExtract = true;
                if (pHasExtract)
                {
                    bool bOuted = false;
                    IFeatureDataset pFeatureDataset = pFeatureLayer.FeatureClass.FeatureDataset;
                    // Layers share feature datasets, so each dataset is extracted only once per
                    // export; without this a second extract of the same dataset would run. A
                    // class in no dataset (the project areas, the fire stations) is not extracted.
                    if (pFeatureDataset == null || IsOutPuted(pFeatureDataset.Name))
                    {
                        return;
                    }
                    IEnumNameEdit pEnumNameEdit = new NamesEnumeratorClass();
                    pEnumNameEdit.Add(pFeatureDataset.FullName);
                    IReplicaDescription pRepDesc = new ReplicaDescriptionClass();
                    IReplicaFilterDescriptionEdit pRepquery = null;
                    // The description is built from the dataset's full name, so every table of
                    // that dataset is extracted, not just the layer's own class.
                    pRepDesc.Init((IEnumName)pEnumNameEdit, pOutWorkspaceName, true, esriDataExtractionType.esriDataExtraction);
                    pRepDesc.ReplicaModelType = esriReplicaModelType.esriModelTypeSimple;
                    pRepquery = pRepDesc as IReplicaFilterDescriptionEdit;
                    pRepquery.Geometry = pGeometry;
                    pRepquery.SpatialRelation = esriSpatialRelEnum.esriSpatialRelIntersects;
                    for (int i = 0; i < pRepDesc.TableNameCount; i++)
                    {
                        IName pTableName = pRepDesc.get_TableName(i);
                        IDatasetName pDsName = pTableName as IDatasetName;

                        bOuted = true;

                        // Each table in the description gets the current-version clause as its
                        // definition query and stays in the extraction.
                        pRepquery.set_TableDefQuery(i, Global.CurVersionWhereClause);
                        pRepquery.set_TableUsesDefQuery(i, true);
                        pRepDesc.set_TableExcluded(i, (bOuted == false ? true : false));
                    }
                    IDataExtraction pDataExtraction = new DataExtractionClass();
                    pDataExtraction.Extract(pRepDesc, true);
                }
            }

        }

        /// <summary>
        /// Returns false the first time a name is seen and records it, and true on any later call
        /// with the same name during one export.
        /// </summary>
        private bool IsOutPuted(string ss)
        {
            if (mlist.Items.Count == 0)
            {
                mlist.Items.Add(ss);
                return false;
            }
            else
            {
                for (int i = 0; i < mlist.Items.Count; i++)
                {
                    if (mlist.Items[i].ToString() == ss)
                    {
                        return true;
                    }
                }
                mlist.Items.Add(ss);
                return false;
            }
        }
    }
}
