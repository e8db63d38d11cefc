/*
 * Lists the selected features of the given layers in a tree and shows the editable attributes of
 * the clicked feature in a two-column grid. When a cell editor opens, the editor is chosen from
 * the field's type, and each changed value is written back to the feature and stored at once. init
 * must be called after construction to fill the tree, and Load builds the highlight symbols that
 * clicking a feature node flashes on the map. m_FieldType is rebuilt whenever a feature node is
 * selected, and the grid handlers read each field's type, length and precision from it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Framework;
using Elredex.GIS.Desktop.Utility;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.BusinessModules {
    /// <summary>
    /// 制水系统属性编辑窗口
    /// </summary>
    public partial class frmGHEditFeatureAtt : DevExpress.XtraEditors.XtraForm {
        partial class TreeNodeTag {
            /// <summary>
            /// Tag of each feature child node: OldFeat holds the feature read from the selection
            /// cursor, and NewFeat, when non-null, is shown in the grid in its place.
            /// </summary>
            public TreeNodeTag() { }
        }
        /// <summary>
        /// Flash symbols built in CreateSym on Load and picked by geometry type in
        /// treeView1_MouseDown; they stay null until Load runs.
        /// </summary>
        private ISimpleFillSymbol m_SimpleFillSymbol;
        private ISimpleMarkerSymbol m_SimpleMarkerSymbol;
        private ISimpleLineSymbol m_SimpleLineSymbol;
        /// <summary>
        /// Maps each listed field name to "type/customType/length/precision"; rebuilt on every
        /// feature selection so the grid handlers read the metadata of the feature being shown.
        /// </summary>
        private Dictionary<string, string> m_FieldType = null;

        #region 初始化
        /// <summary>
        /// Only builds the controls; the tree stays empty until init is called with the layers to
        /// list.
        /// </summary>
        public frmGHEditFeatureAtt() {
            InitializeComponent();
        }       

        /// <summary>
        /// Rebuilds the tree: one node per layer with a non-empty selection, tagged with its
        /// feature class, and under it one child per selected feature, labelled with the feature's
        /// display-field value.
        /// </summary>
        public void init(List<ESRI.ArcGIS.Carto.IFeatureLayer> pSelLayerList) {
            this.treeView1.Nodes.Clear();
            // When the map has no selection at all, the tree is left empty even if layers are
            // passed.
            if (ZenroZo.FrameWork.Global.MapControl.Map.SelectionCount <= 0)
                return;
            IFeature pf;
            ESRI.ArcGIS.Carto.IFeatureSelection pFeatSel;
            string key = "";
            foreach (ESRI.ArcGIS.Carto.IFeatureLayer pLayer in pSelLayerList) {
                // Every passed layer must implement IFeatureSelection, or this cast throws.
                pFeatSel = (ESRI.ArcGIS.Carto.IFeatureSelection)pLayer;
                if (pFeatSel.SelectionSet.Count > 0) {
                    TreeNode pNode = new TreeNode();
                    pNode.Text = pLayer.Name;

                    pNode.Tag = pLayer.FeatureClass;
                    ICursor pCursor;
                    // A null filter returns every selected row of this layer.
                    pFeatSel.SelectionSet.Search(null, true, out pCursor);
                    IFeatureCursor pFCursor = (IFeatureCursor)pCursor;

                    pf = pFCursor.NextFeature();
                    while (pf != null) {
                        TreeNode pSubNode = new TreeNode();
                        // The layer's DisplayField must be a field of the feature class, since its
                        // index feeds get_Value directly.
                        pSubNode.Text = pf.get_Value(pf.Fields.FindField(pLayer.DisplayField)).ToString();
                        TreeNodeTag tag = new TreeNodeTag();
                        tag.OldFeat = pf;
                        pSubNode.Tag = tag;
                        pSubNode.Name = key;
                        pNode.Nodes.Add(pSubNode);
                        pf = pFCursor.NextFeature();
                    }
                    // Cursors are released once the layer's features are read, so their COM
                    // references are not held until garbage collection.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
                    this.treeView1.Nodes.Add(pNode);
                }
            }
            // Selecting the first feature of the first layer raises AfterSelect, so the grid is
            // filled as soon as init finishes; only that first layer is expanded.
            if (this.treeView1.Nodes.Count > 0 && this.treeView1.Nodes[0].Nodes.Count > 0) {
                this.treeView1.SelectedNode = this.treeView1.Nodes[0].Nodes[0];
                this.treeView1.Nodes[0].ExpandAll();
            }
        }

        /// <summary>
        /// All three symbols share one colour in which only the green component is set here.
        /// </summary>
        private void CreateSym() {
            IRgbColor pColor = new RgbColorClass();
            pColor.Green = 65;
            m_SimpleFillSymbol = new SimpleFillSymbolClass();
            m_SimpleFillSymbol.Color = pColor;

            m_SimpleLineSymbol = new SimpleLineSymbolClass();
            m_SimpleLineSymbol.Color = pColor;
            m_SimpleLineSymbol.Width = 3;

            m_SimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            m_SimpleMarkerSymbol.Color = pColor;
            m_SimpleMarkerSymbol.Size = 10;
            m_SimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pColor);
        }
        #endregion

        /// <summary>
        /// 选择要素树
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e) {
            // Layer nodes carry a feature class instead of a TreeNodeTag, so selecting one just
            // clears the grid columns.
            if (e.Node.Parent == null) {
                this.gridView1.Columns.Clear();
                return;
            } else {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // A fresh map per feature, so entries from the previously shown feature do not
                // remain.
                m_FieldType = new Dictionary<string, string>();
                IFeature pFeature = null;
                TreeNodeTag tag = e.Node.Tag as TreeNodeTag;
                if (tag.NewFeat != null) {
                    pFeature = tag.NewFeat;
                } else {
                    pFeature = tag.OldFeat;
                }
                // With neither feature set, the grid keeps its previous content.
                if (pFeature == null)
                    return;
                DataTable TabAtt = new DataTable();
                TabAtt.Columns.Add("字段名称");
                TabAtt.Columns.Add("字段值");

                IDataset ds = pFeature.Class as IDataset;
                string layerName = ds.BrowseName.Replace(ComStructEnumLib.ComClass.SdeSeverPre, "").ToUpper();

                string customType = "";

                string keyField = "";
                for (int i = 0; i < pFeature.Fields.FieldCount; i++) {
                    IField pField = pFeature.Fields.get_Field(i);

                    // Blob, geometry, OID and non-editable fields are left out of the grid, so
                    // they cannot be edited here.
                    if (pField.Type == esriFieldType.esriFieldTypeBlob || pField.Type == esriFieldType.esriFieldTypeGeometry ||
                        pField.Type == esriFieldType.esriFieldTypeOID || pField.Editable == false)
                        continue;
                    keyField = pField.Name.ToUpper();
                    // The start and end time fields named in ComClass are hidden even when
                    // editable; the match uses the upper-cased field name.
                    if (keyField == ComStructEnumLib.ComClass.p_starttime || keyField == ComStructEnumLib.ComClass.p_endtime)
                        continue;
                    DataRow tempDR = TabAtt.NewRow();
                    tempDR[0] = pFeature.Fields.get_Field(i).Name;
                    // Field names are unique within a class, so each field gets one entry. A
                    // string field of length 50 and precision 0 gives "esriFieldTypeString//50/0":
                    // customType is empty, so the middle part is empty.
                    m_FieldType.Add(tempDR[0].ToString(), pField.Type.ToString() + "/" + customType + "/" + pField.Length+"/"+pField.Precision);
                    // Float and double values are rounded to three decimals for display, e.g.
                    // 12.34567 shows as 12.346; an empty value is shown as text.
                    if (pField.Type == esriFieldType.esriFieldTypeDouble || pField.Type == esriFieldType.esriFieldTypeSingle) {
                        object value = pFeature.get_Value(i);
                        if (value != DBNull.Value && value != null && value.ToString() != "") {
                            double dbvalue = Convert.ToDouble(value);
                            tempDR[1] = Math.Round(dbvalue, 3);
                        } else
                            tempDR[1] = value.ToString();
                    } else {
                        tempDR[1] = pFeature.get_Value(i).ToString();
                    }
                    TabAtt.Rows.Add(tempDR);
                }
                // Columns are created from the bound table, so the name column is made read-only
                // after binding, and only the value column stays editable.
                this.gridControl1.DataSource = TabAtt;
                this.gridView1.Columns["字段名称"].OptionsColumn.AllowEdit = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// 改变属性表的编辑方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e) {
            // Runs before any cell editor opens and replaces the value column's editor to suit the
            // focused row's field.
            string fieldName = gridView1.GetDataRow(gridView1.FocusedRowHandle)["字段名称"].ToString();

            // The parts are type, customType, length and precision; "esriFieldTypeSingle//6/2"
            // gives length 6 and precision 2.
            string[] fieldinfo = m_FieldType[fieldName].Split("/".ToCharArray());

            string type = fieldinfo[0];
            int length = int.Parse(fieldinfo[2]);
            int precision = int.Parse(fieldinfo[3]);

            // Types not matched below, such as GUID fields, keep this plain item.
            DevExpress.XtraEditors.Repository.RepositoryItem pRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
            switch (type) {
                case "esriFieldTypeString":
                    // A field with rows in the code conversion table, matched on AttName and
                    // databaseid, gets a drop-down of "Kind [Code]" entries, or Kind alone when
                    // Code is blank; otherwise it gets a text editor limited to the field length.
                    DataRow[] dr1 = ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("AttName='" + fieldName + "' and databaseid='" + fieldinfo[1] + "'");
                    if (dr1.Length > 0) {
                        DevExpress.XtraEditors.Repository.RepositoryItemComboBox pRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                        foreach (DataRow dr in dr1) {
                            if (dr["Code"].ToString().Trim() != "")
                                pRepo.Items.Add(dr["Kind"].ToString() + " [" + dr["Code"].ToString() + "]");
                            else
                                pRepo.Items.Add(dr["Kind"].ToString());
                        }

                        // Disabling the text box restricts input to the listed entries.
                        pRepo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                        pRepositoryItem = pRepo;
                    } else {
                        pRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit() { MaxLength = length };
                    }
                    break;
                case "esriFieldTypeSmallInteger":
                    DataRow[] dr2 = ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("AttName='" + fieldName + "' and databaseid='" + fieldinfo[1] + "'");
                    if (dr2.Length > 0) {
                        DevExpress.XtraEditors.Repository.RepositoryItemComboBox pRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                        foreach (DataRow dr in dr2) {
                            if (dr["Code"].ToString().Trim() != "")
                                pRepo.Items.Add(dr["Kind"].ToString() + " [" + dr["Code"].ToString() + "]");
                            else
                                pRepo.Items.Add(dr["Kind"].ToString());
                        }

                        pRepo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                        pRepositoryItem = pRepo;
                    } else {
                        // A small integer field with no code list gets a numeric mask of one '#'
                        // per unit of field length, so length 2 gives "##".
                        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                        pEdit.MaxLength = length;
                        pEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        for (int i = 0; i < length; i++) {
                            pEdit.Mask.EditMask += "#";
                        }
                        pRepositoryItem = pEdit;
                    }
                    break;
                case "esriFieldTypeInteger":
                    DataRow[] dr3 = ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("AttName='" + fieldName + "' and databaseid='" + fieldinfo[1] + "'");
                    if (dr3.Length > 0) {
                        DevExpress.XtraEditors.Repository.RepositoryItemComboBox pRepo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
                        foreach (DataRow dr in dr3) {
                            if (dr["Code"].ToString().Trim() != "")
                                pRepo.Items.Add(dr["Kind"].ToString() + " [" + dr["Code"].ToString() + "]");
                            else
                                pRepo.Items.Add(dr["Kind"].ToString());
                        }

                        pRepo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                        pRepositoryItem = pRepo;
                    } else {
                        // Same numeric mask as for small integers, with the length of this integer
                        // field.
                        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                        pEdit.MaxLength = length;
                        pEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                        for (int i = 0; i < length; i++) {
                            pEdit.Mask.EditMask += "#";
                        }
                        pRepositoryItem = pEdit;
                    }
                    break;
                case "esriFieldTypeSingle":
                    // A float mask is length '#' characters, a point, then precision '#'
                    // characters: length 6 and precision 2 give "######.##".
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    pEdit1.MaxLength = length;
                    pEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    for (int i = 0; i < length; i++) {
                        pEdit1.Mask.EditMask += "#";
                    }
                    pEdit1.Mask.EditMask += ".";
                    for (int i = 0; i < precision; i++) {
                        pEdit1.Mask.EditMask += "#";
                    }
                    pRepositoryItem = pEdit1;
                    break;
                case "esriFieldTypeDouble":
                    // Builds the same mask as Single, from the double field's own length and
                    // precision.
                    DevExpress.XtraEditors.Repository.RepositoryItemTextEdit pEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
                    pEdit2.MaxLength = length;
                    pEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
                    for (int i = 0; i < length; i++) {
                        pEdit2.Mask.EditMask += "#";
                    }
                    pEdit2.Mask.EditMask += ".";
                    for (int i = 0; i < precision; i++) {
                        pEdit2.Mask.EditMask += "#";
                    }
                    pRepositoryItem = pEdit2;
                    break;
                case "esriFieldTypeDate":
                    // Date fields get a date picker instead of free text.
                    DevExpress.XtraEditors.Repository.RepositoryItemDateEdit pDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
                    pRepositoryItem = pDateEdit;
                    break;
                default:
                    break;
            }
            // The item applies to the whole value column but is chosen again each time an editor
            // opens, so each row is edited with the editor for its own field.
            gridView1.Columns["字段值"].ColumnEdit = pRepositoryItem;
        }

        /// <summary>
        /// Selects the node under the pointer and flashes the feature's shape once, with a 400 ms
        /// interval, using the symbol for its geometry type.
        /// </summary>
        private void treeView1_MouseDown(object sender, MouseEventArgs e) {
            IFeature pFeature;
            TreeNode pNode;
            ISymbol pSym = null;
            pNode = this.treeView1.GetNodeAt(e.X, e.Y);
            // Runs before the null check, so clicking empty space clears the selection.
            this.treeView1.SelectedNode = pNode;
            if (pNode == null || pNode.Parent == null)
                return;
            TreeNodeTag tag = pNode.Tag as TreeNodeTag;
            // The flash always uses OldFeat, even when a NewFeat is shown in the grid.
            pFeature = tag.OldFeat;
            if (pFeature == null)
                return;
            // Multipoints and other geometry types leave pSym null, and the flash then passes null
            // for the symbol.
            switch (pFeature.ShapeCopy.GeometryType) {
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint:
                    pSym = m_SimpleMarkerSymbol as ISymbol;
                    break;
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolyline:
                    pSym = m_SimpleLineSymbol as ISymbol;
                    break;
                case ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPolygon:
                    pSym = m_SimpleFillSymbol as ISymbol;
                    break;
            }
            if (pSym != null)
                ZenroZo.FrameWork.Global.MapControl.FlashShape(pFeature.ShapeCopy, 1, 400, pSym);
            else
                ZenroZo.FrameWork.Global.MapControl.FlashShape(pFeature.ShapeCopy, 1, 400, null);
        }

        /// <summary>
        /// Each edited cell is written to the selected feature's OldFeat and stored at once, so
        /// there is no separate save step.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            TreeNode pNode = this.treeView1.SelectedNode;
            // Only feature nodes carry a TreeNodeTag; edits while a layer node is selected are not
            // written.
            if (pNode != null && pNode.Parent != null && pNode.Tag != null && pNode.Tag is TreeNodeTag) {
                string fieldName = gridView1.GetDataRow(e.RowHandle)["字段名称"].ToString();
                string fieldValue = gridView1.GetDataRow(e.RowHandle)["字段值"].ToString();

                string[] fieldinfo = m_FieldType[fieldName].Split("/".ToCharArray());

                // For coded fields the drop-down text is cut down to its code: "Steel [2]" splits
                // on '[' into "Steel " and "2]", and trimming ']' leaves "2". An entry with no
                // code has no '[' and is kept whole.
                DataRow[] dr = ZenroZo.Utility.Chi2EngConversion.GetInstance.AttCodeConversionTab.Select("AttName='" + fieldName + "' and databaseid='" + fieldinfo[1] + "'");
                if (dr.Length > 0) {
                    string[] fvalue = fieldValue.Split("[".ToCharArray());
                    if (fvalue.Length > 1) {
                        fieldValue = fvalue[1];
                        fieldValue = fieldValue.TrimEnd("]".ToCharArray());
                        // The row then shows the bare code that is stored.
                        gridView1.GetDataRow(e.RowHandle)["字段值"] = fieldValue;
                    }
                } 

                string layerName = pNode.Name;
                object storeValue = fieldValue;
                // An empty entry becomes DBNull for every type but string, so clearing a numeric
                // or date cell stores a null, while string fields keep the empty text.
                if (fieldValue == "" && fieldinfo[0] != "esriFieldTypeString")
                    storeValue = DBNull.Value;
                ((TreeNodeTag)pNode.Tag).OldFeat.set_Value(((TreeNodeTag)pNode.Tag).OldFeat.Fields.FindField(fieldName), storeValue);
                ((TreeNodeTag)pNode.Tag).OldFeat.Store();
            }
        }

        /// <summary>
        /// Nothing is done on closing; edits were already stored cell by cell.
        /// </summary>
        private void frmEditFeatureAtt_FormClosing(object sender, FormClosingEventArgs e) {
        }

        /// <summary>
        /// The symbols are built on Load, before any click on a feature node can flash one.
        /// </summary>
        private void frmGHEditFeatureAtt_Load(object sender, EventArgs e) {
            CreateSym();
        }
    }
}
