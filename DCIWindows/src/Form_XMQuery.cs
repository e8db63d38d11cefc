/*
 * Implements a dialog that finds features of one layer whose key field matches the typed text,
 * lists them, and lets the user show or pick one on a map control. The caller sets
 * FeatureClassName, KeyFieldName and FormName before the form loads, and the Load handler resolves
 * the feature class from the layer name. A query runs when more than one character is typed, on
 * Enter, or on the query button; its where clause is always joined with
 * Global.CurVersionWhereClause. Double-click and the locate button zoom to and flash the chosen
 * feature, while Apply stores it, sets DialogResult to OK and raises SelectMessage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using Elredex.GIS.Desktop.Utility;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ZenroZo.FrameWork;
using DevExpress.XtraTab;

namespace DCIWindows
{
    public class Form_XMQuery : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Signature of SelectMessage, which Apply raises after a feature has been chosen.
        /// </summary>
        public delegate void OKEventHandler(); 
        private System.ComponentModel.Container components = null;
        private Label label1;
        private GroupBox groupBox1;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Query;
        private ListView listView_QueryResult;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Move;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Exit;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Apply;

        private ColumnHeader columnHeader1;
        /// <summary>
        /// Object ID of the feature last shown or applied, parsed from the Tag of the focused list
        /// item.
        /// </summary>
        int currentObjectID;
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private string m_FeatureName;
        /// <summary>
        /// Empty until set, in which case FindField fails and the query reports the field as
        /// missing.
        /// </summary>
        private string m_KeyFieldName = "";
        /// <summary>
        /// Assigned in the Load handler; while it is null, the query handler returns without
        /// searching.
        /// </summary>
        IFeatureClass pFeatureClass;
        public string FeatureClassName
        {
            set { m_FeatureName = value; }
        }
        public string KeyFieldName
        {
            set { m_KeyFieldName = value; }
        }

        /// <summary>
        /// The feature picked by Apply; null until Apply succeeds.
        /// </summary>
        public IFeature pPointBuffer;
        /// <summary>
        /// Shape copy of the applied feature, read back through ResultGeometry.
        /// </summary>
        private IGeometry m_Geometry;
        private DevExpress.XtraEditors.SimpleButton simpleButton_Location;

        /// <summary>
        /// The map control is kept for zooming and flashing, and is not used while querying.
        /// </summary>
        public Form_XMQuery(ESRI.ArcGIS.Controls.IMapControlDefault MapControl)
        {
            InitializeComponent();
            m_pMapControl = MapControl;
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_XMQuery));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textEdit_Query = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton_Query = new DevExpress.XtraEditors.SimpleButton();
            this.listView_QueryResult = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.checkEdit_Move = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton_Exit = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Apply = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_Location = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Query.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Move.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "项目名称：";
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
            this.groupBox1.Size = new System.Drawing.Size(207, 298);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "查询字段";
            // 
            // textEdit_Query
            // 
            this.textEdit_Query.Location = new System.Drawing.Point(6, 42);
            this.textEdit_Query.Name = "textEdit_Query";
            this.textEdit_Query.Size = new System.Drawing.Size(121, 21);
            this.textEdit_Query.TabIndex = 7;
            this.textEdit_Query.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textEdit_Query.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit_Query_KeyDown);
            // 
            // simpleButton_Query
            // 
            this.simpleButton_Query.Location = new System.Drawing.Point(138, 42);
            this.simpleButton_Query.Name = "simpleButton_Query";
            this.simpleButton_Query.Size = new System.Drawing.Size(63, 22);
            this.simpleButton_Query.TabIndex = 2;
            this.simpleButton_Query.Text = "查询";
            this.simpleButton_Query.Click += new System.EventHandler(this.simpleButton_Query_Click);
            // 
            // listView_QueryResult
            // 
            this.listView_QueryResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_QueryResult.HideSelection = false;
            this.listView_QueryResult.Location = new System.Drawing.Point(6, 64);
            this.listView_QueryResult.MultiSelect = false;
            this.listView_QueryResult.Name = "listView_QueryResult";
            this.listView_QueryResult.Size = new System.Drawing.Size(192, 227);
            this.listView_QueryResult.TabIndex = 3;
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
            this.checkEdit_Move.Location = new System.Drawing.Point(120, 18);
            this.checkEdit_Move.Name = "checkEdit_Move";
            this.checkEdit_Move.Properties.Caption = "移动至目标";
            this.checkEdit_Move.Size = new System.Drawing.Size(87, 19);
            this.checkEdit_Move.TabIndex = 1;
            // 
            // simpleButton_Exit
            // 
            this.simpleButton_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton_Exit.Location = new System.Drawing.Point(149, 311);
            this.simpleButton_Exit.Name = "simpleButton_Exit";
            this.simpleButton_Exit.Size = new System.Drawing.Size(63, 22);
            this.simpleButton_Exit.TabIndex = 5;
            this.simpleButton_Exit.Text = "取消(&Q)";
            this.simpleButton_Exit.Click += new System.EventHandler(this.simpleButton_Exit_Click);
            // 
            // simpleButton_Apply
            // 
            this.simpleButton_Apply.Location = new System.Drawing.Point(80, 311);
            this.simpleButton_Apply.Name = "simpleButton_Apply";
            this.simpleButton_Apply.Size = new System.Drawing.Size(63, 22);
            this.simpleButton_Apply.TabIndex = 4;
            this.simpleButton_Apply.Text = "确定(&S)";
            this.simpleButton_Apply.Click += new System.EventHandler(this.simpleButton_Apply_Click);
            // 
            // simpleButton_Location
            // 
            this.simpleButton_Location.Location = new System.Drawing.Point(9, 311);
            this.simpleButton_Location.Name = "simpleButton_Location";
            this.simpleButton_Location.Size = new System.Drawing.Size(63, 22);
            this.simpleButton_Location.TabIndex = 6;
            this.simpleButton_Location.Text = "定位(&D)";
            this.simpleButton_Location.Click += new System.EventHandler(this.simpleButton_Location_Click);
            // 
            // Form_XMQuery
            // 
            this.AcceptButton = this.simpleButton_Query;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.simpleButton_Exit;
            this.ClientSize = new System.Drawing.Size(215, 342);
            this.Controls.Add(this.simpleButton_Location);
            this.Controls.Add(this.simpleButton_Exit);
            this.Controls.Add(this.simpleButton_Apply);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_XMQuery";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "项目查询统计";
            this.Load += new System.EventHandler(this.Form_UnitQuery_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit_Query.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_Move.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region 查询统计
        /// <summary>
        /// Finds matching features and fills the list. When ChsStringToLetter returns the
        /// uppercased text unchanged, no LIKE clause is built and every row is filtered in code
        /// instead. Otherwise the database does the matching with a LIKE clause.
        /// </summary>
        private void simpleButton_Query_Click(object sender, EventArgs e)
        {
            try
            {
                // Guards against a query fired by typing before or after a failed load.
                if (pFeatureClass == null) return;
                string queryText = this.textEdit_Query.Text;
                int iIndex = 0;
                iIndex = pFeatureClass.FindField(m_KeyFieldName);
                if (iIndex < 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("字段" + m_KeyFieldName + "不存在，请检查数据库！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // simpleText is compared with each converted name in the loop, so it is computed
                // only once.
                string simpleText = ZenroZo.FrameWork.ChineseToLetter.ChsStringToLetter(queryText);
                bool bIsNotFirstWord = false;
                if (simpleText == queryText.ToUpper())
                {
                    bIsNotFirstWord = true;
                }
                else
                    pQueryFilter.WhereClause = m_KeyFieldName + " like '%" + queryText.Replace("'", "''") + "%' and length(" + m_KeyFieldName + ") >1 ";
                // In the letter-only branch no clause has been set, so only the version clause
                // filters the rows.
                if (pQueryFilter.WhereClause == "")
                {
                    pQueryFilter.WhereClause = Global.CurVersionWhereClause;
                }
                else
                {
                    pQueryFilter.WhereClause = pQueryFilter.WhereClause + " and " + Global.CurVersionWhereClause;
                }
                // With recycling off, each NextFeature returns a separate object, so a feature can
                // still be read after the cursor moves on.
                IFeatureCursor pFeatureCursor = pFeatureClass.Search(pQueryFilter, false);
                IFeature pFeature = pFeatureCursor.NextFeature();
                this.listView_QueryResult.Items.Clear();
                // Items are collected and added in a single AddRange rather than one at a time.
                List<ListViewItem> lItems = new List<ListViewItem>();
                while (pFeature != null)
                {
                    // Pumps the message loop during a possibly long scan so the dialog stays
                    // responsive. A key typed meanwhile runs the query of the new text from inside
                    // this loop and fills the list: this one, for the old text, then stops.
                    Application.DoEvents();
                    if (queryText != this.textEdit_Query.Text) return;
                    string sName = ((IFeature)pFeature).get_Value(iIndex).ToString().Trim();
                    // && binds tighter than ||, so blank names are always skipped, and the
                    // substring test only applies in the letter-only branch. For input "ab", a row
                    // is listed only if its converted name contains "AB".
                    if (ZenroZo.FrameWork.ChineseToLetter.ChsStringToLetter(sName).IndexOf(simpleText)<0 && bIsNotFirstWord || sName == "")
                    {
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    else
                    {                         
                        ListViewItem pItem = new ListViewItem();
                        pItem.Text = ((IFeature)pFeature).get_Value(iIndex).ToString();
                        // The OID is stored as a string and parsed back by the show and apply
                        // handlers.
                        pItem.Tag = ((IFeature)pFeature).OID.ToString();
                        lItems.Add(pItem);
                        pFeature = pFeatureCursor.NextFeature();
                    }
                    
                }
                // The cursor is released whether or not anything matched.
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                if (lItems.Count > 0)
                {
                    ListViewItem[] pItems = new ListViewItem[lItems.Count];
                    lItems.CopyTo(pItems);
                    this.listView_QueryResult.Items.AddRange(pItems);
                }
            }
            catch (System.Exception ex)
            {               
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message, "查询");
            }
        }
        #endregion

        /// <summary>
        /// Shows the double-clicked feature. This does the same as the locate button.
        /// </summary>
        private void listView_QueryResult_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.listView_QueryResult.SelectedItems.Count == 1)
            {
                try
                {
                    ListViewItem pListItem = listView_QueryResult.FocusedItem;
                    currentObjectID = int.Parse(pListItem.Tag.ToString());
                    IFeature pFeature = pFeatureClass.GetFeature(currentObjectID);
                    IGeometry pGeo = pFeature.ShapeCopy;
                    if (this.checkEdit_Move.Checked)
                    {
                        // Zooms to the feature only when the move checkbox is ticked, which it is
                        // by default.
                        m_pMapControl.Extent = pGeo.Envelope;
                    }
                    // Processes pending messages so the new extent is drawn before the flash.
                    Application.DoEvents();
                    // Flashes the shape 3 times, 300 ms apart.
                    m_pMapControl.FlashShape(pGeo, 3, 300, null);

                }
                catch (System.Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }

            }
        }
        /// <summary>
        /// Same steps as the double-click handler, for the selected row.
        /// </summary>
        private void simpleButton_Location_Click(object sender, System.EventArgs e)
        {
            if (this.listView_QueryResult.SelectedItems.Count == 1)
            {
                try
                {
                    ListViewItem pListItem = listView_QueryResult.FocusedItem;
                    currentObjectID = int.Parse(pListItem.Tag.ToString());
                    IFeature pFeature = pFeatureClass.GetFeature(currentObjectID);
                    IGeometry pGeo = pFeature.ShapeCopy;
                    if (this.checkEdit_Move.Checked)
                    {
                        m_pMapControl.Extent = pGeo.Envelope;
                    }
                    Application.DoEvents();
                    m_pMapControl.FlashShape(pGeo, 3, 300, null);

                }
                catch (System.Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }

            }
        }

        /// <summary>
        /// The button is also the form's CancelButton, which gives a modal caller
        /// DialogResult.Cancel.
        /// </summary>
        private void simpleButton_Exit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Display text of the row chosen by Apply; empty until then.
        /// </summary>
        public string m_selCurProj = "";
        /// <summary>
        /// Records the chosen feature for the caller. Setting DialogResult closes a modal dialog
        /// once this handler returns.
        /// </summary>
        private void simpleButton_Apply_Click(object sender, System.EventArgs e)
        {
            if (this.listView_QueryResult.SelectedItems.Count == 1)
            {
                try
                {
                    ListViewItem pListItem = listView_QueryResult.FocusedItem;
                    currentObjectID = int.Parse(pListItem.Tag.ToString());
                    IFeature pFeature = pFeatureClass.GetFeature(currentObjectID);
                    pPointBuffer = pFeature; 
                    m_Geometry = pFeature.ShapeCopy;
                    DialogResult = DialogResult.OK;
                    m_selCurProj = listView_QueryResult.Items[listView_QueryResult.SelectedIndices[0]].Text;
                    // The event is raised only when the feature had a shape and someone is
                    // subscribed.
                    if (m_Geometry != null && SelectMessage != null)
                    {
                        SelectMessage();
                    }
                }
                catch (System.Exception ex)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                }
            }
        }

        private string m_FormName;
        /// <summary>
        /// Becomes the window caption during Load.
        /// </summary>
        public string FormName
        {
            set { m_FormName = value; }
        }

        /// <summary>
        /// Geometry of the applied feature; null if Apply never succeeded.
        /// </summary>
        public IGeometry ResultGeometry
        {
            get
            {
                return m_Geometry;
            }
        }

        /// <summary>
        /// Replaces the designer caption with FormName, then loads the layer.
        /// </summary>
        private void Form_UnitQuery_Load(object sender, EventArgs e)
        {
            this.Text = m_FormName;
            // FeatureClassName must be set before the form loads. A layer that is not loaded
            // leaves no feature class.
            IFeatureLayer pFeatureLayer = ZenroZo.FrameWork.Global.GetSDELayer(m_FeatureName);
            pFeatureClass = pFeatureLayer == null ? null : pFeatureLayer.FeatureClass;
            if (pFeatureClass == null)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请加载相应的图层，以作分析！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closes the dialog at once when no layer matches, so no query can run.
                this.Close();
                return;
            }
        }

        /// <summary>
        /// Every edit clears the old results. A one-character entry leaves the list empty, while
        /// two or more characters start a query.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.listView_QueryResult.Items.Clear();
            if (textEdit_Query.Text.Length > 1)
                simpleButton_Query_Click(this, null);
        }

        private void textEdit_Query_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, so Enter re-runs the query even when the text has not
            // changed.
            if (e.KeyValue == 13)
            {
                simpleButton_Query_Click(this, null);
            }
        }

        /// <summary>
        /// Search box. Its text is read again inside the query loop to detect edits made while
        /// scanning.
        /// </summary>
        private TextEdit textEdit_Query; 

        /// <summary>
        /// Raised by Apply so a listener can read ResultGeometry or pPointBuffer without waiting
        /// for the dialog to close.
        /// </summary>
        public event OKEventHandler SelectMessage;
    }
}
