/*
 * Handles the main form's tab switching, ribbon group visibility, license binding, status text and
 * the menus of the pipe tree and its grids. Selecting a tree node records the catalog in
 * m_LastNode, m_TreeNodeName and m_Type, sets SystemHandler.Instance.TableType to the point or
 * line table and loads it through PipeDB.BrowsePipeData. The point and line menu items, the record
 * editor and the locate commands read that shared state later, so a node must be selected first.
 * Editing and renumbering look up their field names in the 成图字段映射表 mapping table of SysDB. Error
 * lists are imported from and exported to .xls files and bound to the check grids, and topology
 * errors can be located on the map.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elredex.Pipe.PipeCheck.BusinessModules;
using Elredex.Pipe.BaseBusiness;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Security.Cryptography;
using ESRI.ArcGIS.Geodatabase;
using System.Collections.Generic;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;
using System.IO;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.PipeCheck
{
    public partial class MainForm : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        #region "方法"

        /// <summary>
        /// Only the upper bound is checked: an index equal to or above the page count of
        /// xtraTabControl1 is ignored and the current page stays selected.
        /// </summary>
        private void OnTabPageIndexChanged(int index)
        {
            if (index < xtraTabControl1.TabPages.Count)
            {
                xtraTabControl1.SelectedTabPageIndex = index;
            }
        }

        /// <summary>
        /// Same rule as OnTabPageIndexChanged, applied to the lower tab control xtraTabControl2.
        /// </summary>
        private void OnTabPageIndexChangedDown(int index)
        {
            if (index < xtraTabControl2.TabPages.Count)
            {
                xtraTabControl2.SelectedTabPageIndex = index;
            }
        }
        /// <summary>
        /// 显示状态栏信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="strMsg"></param>
        private void pTool_OutputMsgEvent(object sender, string strMsg)
        {
            // Each message from a tool replaces the previous status bar text.
            barStaticInfo.Caption = strMsg;
        }

        //ribbonControl其包含的Bar项方法
        private void rgbiSkins_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {

        }

       /// <summary>
       /// 风格选择
       /// </summary>
       /// <param name="sender">发送者</param>
       /// <param name="e">触发事件</param>
        private void skins_GalleryItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            this.rgbiSkins_GalleryItemClick(sender, e);
        }
        /// <summary>
        /// 检索Ribbon控件上所有的RibbonPage 再查询每个Page下所属的RibbonPageGroup页组。。
        /// 最后是根据用户指定的页组名称编辑其可见性
        /// </summary>
        /// <param name="pPageGroupName">检查页名称</param>
        /// <param name="visible">是否可见</param>
        private void SetPageGroupVisibility(string pPageGroupName, bool visible)
        {
            // Pages are searched in order and the search stops at the first group whose text
            // equals the name exactly, so a group with the same text on a later page keeps its
            // visibility. If no group matches, nothing changes.
            foreach (DevExpress.XtraBars.Ribbon.RibbonPage page in ribbon.Pages)
            {
                foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup group in page.Groups)
                {
                    if (group.Text == pPageGroupName)
                    {
                        group.Visible = visible;
                        return;
                    }
                }
            }
        }



        /// <summary>
        /// 启动程序时的License信息
        /// </summary>
        static void Startup()
        {
            // The result of this first bind is not used; the bind attempts below decide which
            // license product is initialized.
            ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.EngineOrDesktop);

            // Products are tried in the order Desktop, Engine, Server; the first that binds
            // creates an AoInitialize object and initializes it with the product code written in
            // that branch.
            if (ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.Desktop))
            {
                IAoInitialize licence = new AoInitializeClass();
                licence.Initialize(esriLicenseProductCode.esriLicenseProductCodeEngineGeoDB);
            }
            else if (ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.Engine))
            {
                IAoInitialize licence = new AoInitializeClass();
                licence.Initialize(esriLicenseProductCode.esriLicenseProductCodeAdvanced);
            }
            else if (ESRI.ArcGIS.RuntimeManager.Bind(ESRI.ArcGIS.ProductCode.Server))
            {
                IAoInitialize licence = new AoInitializeClass();
                licence.Initialize(esriLicenseProductCode.esriLicenseProductCodeArcServer);
            }
            else
            {
                // When no product binds, only this message is shown; the method returns normally
                // and does not end the process itself.
                DevExpress.XtraEditors.XtraMessageBox.Show("无法通过ArcGIS runtime权限检测，应用程序即将关闭。");
            }
        }


        private void ShowDetailTitle()
        {

        }

        #endregion
        
        #region "操作事件"

        #region "控件事件"

        /// <summary>
        /// 当选择树节点 数据内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trvPipe_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // An empty selection and root nodes, which have no parent, are ignored, so only child
            // nodes load data.
            if (trvPipe.SelectedNode==null || trvPipe.SelectedNode.Parent == null)
            {
                return;
            }
            if (trvPipe.SelectedNode.Tag == null)
            {
                return;
            }
            // A catalog whose trimmed name contains "POINT" in any case is a point table; anything
            // else, including a Tag that is not a PipeCatalog, counts as a line table. For example
            // "js_point" becomes "JS_POINT", IndexOf finds the text, and TableType is "管点表".
            SystemHandler.Instance.TableType = (trvPipe.SelectedNode.Tag is PipeCatalog && (trvPipe.SelectedNode.Tag as PipeCatalog).Name.Trim().ToUpper().IndexOf("POINT") != -1) ? "管点表" : "管线表";
            appFramework.UpdateContent();
            SysConfig.LastMarkStr = PipeParamConfig.GetInstance.GetMarkName("2");
            this.Cursor = Cursors.WaitCursor;
            // m_LastNode is kept for the point and line menu items, which reload from its catalog
            // later without reading the tree selection again.
            m_LastNode = trvPipe.SelectedNode;
            PipeCatalog pPipeCatalog = m_LastNode.Tag as PipeCatalog;
            if (pPipeCatalog != null)
            {
                ControlContext(pPipeCatalog);

                m_TreeNodeName = pPipeCatalog.Name;
                // The same "POINT" test as above picks mode 1 for point data and mode 2 for line
                // data, so the loaded table matches TableType.
                if (pPipeCatalog.Name.Trim().ToUpper().IndexOf("POINT") != -1)
                {
                    SystemHandler.Instance.PipeDB.BrowsePipeData(pPipeCatalog.Name, 1);
                }
                else
                {
                    SystemHandler.Instance.PipeDB.BrowsePipeData(pPipeCatalog.Name, 2);
                }

                ShowDetailTitle();

                // The catalog code in m_Type is passed to GetPipePointData, GetPipeLineData and
                // frmErrEdit when a record is edited.
                m_Type = (trvPipe.SelectedNode.Tag as PipeCatalog).Code;
            }
            else
            {
                // A Tag that is not a PipeCatalog leaves empty names, so later reloads and edits
                // get an empty table name and type.
                m_TreeNodeName = string.Empty;
                m_Type = string.Empty;
            }
            this.Cursor = Cursors.Default;
        }

        #endregion

        #region "菜单事件"

        #region 工具条菜单处理

        /// <summary>
        /// 管点表单显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemPoint_Click(object sender, EventArgs e)
        {
            // Reloads only when the grid shows the other table; clicking while the point table is
            // shown does nothing. The old columns are cleared before the point data of the catalog
            // in m_LastNode is loaded, so trvPipe_AfterSelect must have set m_LastNode first.
            if (SystemHandler.Instance.TableType != "管点表")
            {
                gridView1.Columns.Clear();
                PipeCatalog pPipeCatalog = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pPipeCatalog.Name, 1);
                SystemHandler.Instance.TableType = "管点表";
                ShowDetailTitle();
                appFramework.UpdateContent();
            }
        }

        /// <summary>
        /// Mirror of menuItemPoint_Click for line data: mode 2 and table type "管线表".
        /// </summary>
        private void menuItemPipe_Click(object sender, EventArgs e)
        {
            if (SystemHandler.Instance.TableType != "管线表")
            {
                gridView1.Columns.Clear();
                PipeCatalog pPipeCatalog = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pPipeCatalog.Name, 2);
                SystemHandler.Instance.TableType = "管线表";
                ShowDetailTitle();
                appFramework.UpdateContent();
            }
        }

        private void menuItemModifyPipePoint_Click(object sender, EventArgs e)
        {
            OleDbConnection conn = SystemHandler.Instance.PipeDB.Connection;
            // A negative handle means no data row is focused, so there is nothing to edit.
            int rowid = gridView1.FocusedRowHandle;
            if (rowid < 0)
            {
                return;
            }

            string pointCodeName = this.m_Type + PipeParamConfig.GetInstance.GetMarkName("1");

            // Builds a map from the trimmed 源 column to the trimmed 值 column of the mapping table.
            // Hashtable.Add throws on a repeated source key; the error is shown and the map keeps
            // only the rows read before it.
            Hashtable condition = new Hashtable();
            try
            {
                string sql = "Select * from 成图字段映射表";
                OleDbCommand cmd = new OleDbCommand(sql, SystemHandler.Instance.SysDB.Connection);
                OleDbDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    condition.Add(dr["源"].ToString().Trim(), dr["值"].ToString().Trim());
                }
                dr.Close();
                dr = null;
                cmd.Dispose();
            }
            catch (System.Exception err)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(err.ToString());
            }

            // These three mapping entries must exist. If one is missing, nothing is edited.
            if ((condition["一般管点主字段"] == null) || (condition["一般管线起点点号"] == null) || (condition["一般管线终点点号"] == null))
            {
                return;
            }
            // The mapped names are trimmed and uppercased and then used as grid column names.
            string[] pointfield = new string[5];
            pointfield[0] = condition["一般管点主字段"].ToString().Trim().ToUpper();
            pointfield[1] = condition["一般管线起点点号"].ToString().Trim().ToUpper();
            pointfield[2] = condition["一般管线终点点号"].ToString().Trim().ToUpper();

            string pipeType = m_Type;
            // A point record is identified by the main point field of the focused row.
            // GetPipePointData finds the matching DataRow for m_Type, frmErrEdit opens modally in
            // mode 1 on the pipe database connection, and after it closes the current node's point
            // table is reloaded so the edit shows in the grid.
            if (SystemHandler.Instance.TableType == "管点表")
            {
                string gdbh = gridView1.GetRowCellValue(rowid, pointfield[0]).ToString();
                if (gdbh.Trim() == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("管点编号为空，无法定位到错误记录，建议手动查找修改标准库！");
                }
                else
                {
                    DataRow row = GetPipePointData(gdbh, pipeType, pointfield[0]);
                    if (row == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    frmErrEdit frm = new frmErrEdit(row, pipeType, conn, 1);
                    frm.ShowDialog();
                    SystemHandler.Instance.PipeDB.BrowsePipeData(m_TreeNodeName, 1);
                }
            }
            else if (SystemHandler.Instance.TableType == "管线表")
            {
                string startField = pointfield[1];
                string endField = pointfield[2];
                // For the node labeled "注记", the fixed fields SPOINT and EPOINT replace the mapped
                // start and end fields.
                if (trvPipe.SelectedNode.Text == "注记")
                {
                    startField = "SPOINT";
                    endField = "EPOINT";
                }

                string qddh = gridView1.GetRowCellValue(rowid, startField).ToString();
                string zddh = gridView1.GetRowCellValue(rowid, endField).ToString();
                // A line record is identified only by its pair of point numbers, so both must be
                // present.
                if (qddh.Trim() == "" || zddh.Trim() == "")
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("起点点号或终点点号为空，无法定位到错误记录，建议手动查找修改标准库！");
                }
                else
                {
                    DataRow row = GetPipeLineData(qddh, zddh, pipeType, startField, endField);
                    if (row == null)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show("无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    // Mode 2 opens the editor for a line record; the line table of the current
                    // node is reloaded after the dialog closes.
                    frmErrEdit frm = new frmErrEdit(row, pipeType, conn, 2);
                    frm.ShowDialog();
                    SystemHandler.Instance.PipeDB.BrowsePipeData(m_TreeNodeName, 2);
                }
            }
        }

        private void menuItemPointRelation_Click(object sender, EventArgs e)
        {
            // Both relation items reuse the browse grid's double-click handler with this form as
            // sender and null event args, so that handler gets no event data.
            grdBrowse_DoubleClick(this, null);
        }

        private void menuItemPipeRelation_Click(object sender, EventArgs e)
        {
            grdBrowse_DoubleClick(this, null);
        }

        private void mnuTopoExport_Click(object sender, EventArgs e)
        {
            // The topology grid is written to the chosen path through ExportToExcelOld; a
            // cancelled dialog writes nothing.
            saveFileDialog1.Filter = "错误信息文件(*.xls)|*.xls";
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                gridCheckTopo.ExportToExcelOld(saveFileDialog1.FileName);
            }
        }

        private void mnuImportError_Click(object sender, EventArgs e)
        {

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "错误信息文件(*.xls)|*.xls";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string sPath = openFileDialog.FileName;
                // The table name passed to ExcelHandler is the file name without extension, so
                // "errors.xls" gives "errors".
                string tableName = System.IO.Path.GetFileNameWithoutExtension(sPath);

                DataTable dtResult = ExcelHandler.ExcelToDataTable(sPath, tableName);

                // The loaded table goes only to the first visible check grid in this fixed order;
                // if none of them is visible, it is not shown anywhere.
                if (gridCheckStruct.Visible)
                {
                    this.gridCheckStruct.DataSource = dtResult;
                    gridCheckStruct.RefreshDataSource();
                }
                else if (gridCheckPoint.Visible)
                {
                    this.gridCheckPoint.DataSource = dtResult;
                    gridCheckPoint.RefreshDataSource();
                }
                else if (gridCheckLine.Visible)
                {
                    this.gridCheckLine.DataSource = dtResult;
                    gridCheckLine.RefreshDataSource();
                }
                else if (gridCheckAssPoint.Visible)
                {
                    this.gridCheckAssPoint.DataSource = dtResult;
                    gridCheckAssPoint.RefreshDataSource();
                }
                else if (gridCheckAssLine.Visible)
                {
                    this.gridCheckAssLine.DataSource = dtResult;
                    gridCheckAssLine.RefreshDataSource();
                }
                else if (gridCheckMark.Visible)
                {
                    this.gridCheckMark.DataSource = dtResult;
                    gridCheckMark.RefreshDataSource();
                }
                else if (gridCheckText.Visible)
                {
                    this.gridCheckText.DataSource = dtResult;
                    gridCheckText.RefreshDataSource();
                }


            }
        }

        private void mnuTableLocate_Click(object sender, EventArgs e)
        {
            // The first tab page is selected so that the browse grid holding the located row is
            // shown.
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
            int rowid;
            string gdbh;
            string qddh;
            string zddh;
            string gxlx;
            if (gridCheckPoint.Visible)
            {
                rowid = this.gridViewPoint.FocusedRowHandle;
                if (rowid >= 0)
                {
                    DataRowView drv = gridViewPoint.GetRow(rowid) as System.Data.DataRowView;
                    if (drv != null)
                    {
                        gdbh = drv["管点编号"].ToString();
                        gxlx = drv["管点类型"].ToString();
                        // The two-character type code is taken right after the last "(":
                        // "Water(WS)" has "(" at index 5, so Substring(6, 2) gives "WS". Without
                        // "(", LastIndexOf returns -1 and the first two characters are taken; a
                        // value shorter than that makes Substring throw.
                        gxlx = gxlx.Substring(gxlx.LastIndexOf("(") + 1, 2);

                        // The table name is the type code plus the configured point ID name; data
                        // is reloaded only when grdBrowse is not already bound to that name.
                        if (grdBrowse.DataMember != (gxlx + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识")))
                        {
                            SystemHandler.Instance.PipeDB.BrowsePipeData(gxlx + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"), 1);
                        }
                        // The browse grid row whose point number equals gdbh is then focused.
                        SetPipePointFocusedRow(grdBrowse, gdbh);
                    }
                }
            }
            else if (gridCheckLine.Visible)
            {
                rowid = gridViewLine.FocusedRowHandle;
                if (rowid >= 0)
                {
                    DataRowView drv = gridViewLine.GetRow(rowid) as System.Data.DataRowView;
                    if (drv != null)
                    {
                        qddh = drv["起点点号"].ToString();
                        zddh = drv["终点点号"].ToString();
                        gxlx = drv["管线类型"].ToString();
                        // Same type code extraction as for points, applied to the line type.
                        gxlx = gxlx.Substring(gxlx.LastIndexOf("(") + 1, 2);
                        if (grdBrowse.DataMember != (gxlx + PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识")))
                        {
                            SystemHandler.Instance.PipeDB.BrowsePipeData(gxlx + PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识"), 2);
                        }

                        // A line row is found by its start and end point numbers together.
                        SetPipeLineFocusedRow(grdBrowse, qddh, zddh);
                    }
                }
            }
        }

        private void mnuTopLocation_Click(object sender, EventArgs e)
        {
            ESRI.ArcGIS.Carto.IFeatureSelection featureSel = null;
            int rowid = gridView2.FocusedRowHandle;
            TopoCheckItem item = gridView2.GetRow(rowid) as TopoCheckItem;
            // A negative handle makes GetRow return no item, and then nothing is located. A row
            // must be focused.
            if (item == null)
            {
                return;
            }
            // The layer is looked up by the item's layer name in the map of the global map
            // control.
            IFeatureLayer pFeatureLayer = Elredex.GIS.Desktop.Utility.LayerHelper.GetFeatureLayerFromMap(item.LayerName, ZenroZo.FrameWork.Global.MapControl.Map);
            if (pFeatureLayer != null)
            {
                IQueryFilter pQueryFilter = new QueryFilterClass();
                // string.Concat turns a null GDBH into an empty string, and single quotes are
                // doubled so the number stays one SQL literal: O'1 becomes 管点编号='O''1'.
                pQueryFilter.WhereClause = "管点编号='" + string.Concat(item.GDBH).Replace("'", "''") + "'";
                IFeatureCursor pCursor = pFeatureLayer.FeatureClass.Search(pQueryFilter, false);
                // Only the first matching feature is used, and the cursor is released right after
                // reading it.
                IFeature pFeature = pCursor.NextFeature();
                ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pCursor);
                if (pFeature != null)
                {

                    featureSel = (pFeatureLayer) as IFeatureSelection;
                    if (featureSel != null)
                    {
                        // Clearing first leaves only this feature selected in the layer.
                        featureSel.Clear();

                    }
                    featureSel.Add(pFeature);
                    // The feature's shape copy is taken as a point to center the map, and the
                    // whole view is redrawn so the selection shows.
                    ZenroZo.FrameWork.Global.MapControl.CenterAt(pFeature.ShapeCopy as IPoint);
                    ZenroZo.FrameWork.Global.MapControl.Refresh(esriViewDrawPhase.esriViewAll, Type.Missing, Type.Missing);

                }
            }
        }
        /// <summary>
        /// 导入拓扑错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuTopoImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "错误信息文件(*.xls)|*.xls";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string sPath = openFileDialog.FileName;
                string tableName = System.IO.Path.GetFileNameWithoutExtension(sPath);

                DataTable dtResult = ExcelHandler.ExcelToDataTable(sPath, tableName );

                // The Excel headers are renamed to the English names used from here on; each of
                // these five columns must exist in the sheet.
                dtResult.Columns["图层名称"].ColumnName = "LayerName";
                dtResult.Columns["管点编号"].ColumnName = "GDBH";
                dtResult.Columns["X坐标"].ColumnName = "XZB";
                dtResult.Columns["Y坐标"].ColumnName = "YZB";
                dtResult.Columns["错误类型"].ColumnName = "ErrorType";

                // Clone copies only the schema, so the coordinate columns can be retyped to String
                // while the new table is still empty.
                DataTable newDT = dtResult.Clone();
                newDT.Columns["XZB"].DataType = typeof(String);
                newDT.Columns["YZB"].DataType = typeof(String);

                foreach (DataRow oldDR in dtResult.Rows)
                {
                    DataRow newDR = newDT.NewRow();
                    newDR["LayerName"] = oldDR["LayerName"];
                    newDR["GDBH"] = oldDR["GDBH"];
                    // Each coordinate is parsed as a double in the current culture and stored back
                    // as text, which normalizes it: "0123.500" becomes 123.5 and then "123.5". An
                    // empty or non-numeric cell makes double.Parse throw and stops the import.
                    newDR["XZB"] = double.Parse(oldDR["XZB"].ToString());
                    newDR["YZB"] = double.Parse(oldDR["YZB"].ToString());
                    newDR["ErrorType"] = oldDR["ErrorType"];
                    newDT.Rows.Add(newDR);
                }

                // The normalized rows are turned into topology items by ImportExcel and bound to
                // the topology grid.
                List<TopoCheckItem> topoItems = ImportExcel(newDT);
                gridCheckTopo.DataSource = topoItems;
                gridCheckTopo.RefreshDataSource();
            }
        }
        #endregion

        #region 检查不合格点和线

        /// <summary>
        /// 当不合格点如果头头不正确进行调整入库
        /// </summary>
        /// <param name="type"></param>
        /// <param name="numInfoArray"></param>
        /// <param name="maxNum"></param>
        private void modifyMaxNum(string type, ref ArrayList numInfoArray, long maxNum)
        {
            // Keeps one entry per type, matched without regard to case, holding the latest maximum
            // number for that type.
            int count = numInfoArray.Count;
            // PIPEPTNUM is a value type: fields are set without new, and the cast unboxes a copy,
            // so a changed entry has to be added back to the list.
            PIPEPTNUM pipept;
            if (count == 0)
            {
                pipept.type = type;
                pipept.maxNum = maxNum;
                numInfoArray.Add(pipept);
            }
            else
            {
                // Example: with entries {GS,10} and {YS,5}, calling with "ys" and 8 finds index 1
                // and the list becomes {GS,10},{YS,8}; calling with "WS" and 3 finds no match and
                // appends {WS,3}.
                bool bFlag = false;
                for (int i = 0; i < count; i++)
                {
                    pipept = (PIPEPTNUM)numInfoArray[i];
                    if (pipept.type.ToUpper() == type.ToUpper())
                    {
                        bFlag = true;
                        pipept.maxNum = maxNum;
                        // Remove then Add moves the updated entry to the end and keeps its stored
                        // type casing; the loop breaks at once because the list has changed.
                        numInfoArray.RemoveAt(i);
                        numInfoArray.Add(pipept);
                        break;
                    }
                }

                // No entry matched, so a new one is appended with the type text as passed.
                if (!bFlag)
                {
                    pipept.type = type;
                    pipept.maxNum = maxNum;
                    numInfoArray.Add(pipept);
                }
            }
        }

        /// <summary>
        /// 修改管线的点号信息
        /// </summary>
        /// <param name="pGeo">查询范围</param>
        /// <param name="sOldNum">修改前的点号</param>
        /// <param name="sNewNum">修改后的点号</param>
        /// <param name="sLineLayer">管线层</param>
        private void ModifyPipeLineNum(ESRI.ArcGIS.Geometry.IGeometry pGeo, string sOldNum, string sNewNum, string sLineLayer)
        {
            try
            {
                string pointCodeName = this.m_Type + PipeParamConfig.GetInstance.GetMarkName("1");

                // Reads the same source-to-value mapping as menuItemModifyPipePoint_Click, with
                // the same handling of a repeated key.
                Hashtable condition = new Hashtable();
                try
                {
                    string sql = "Select * from 成图字段映射表";
                    OleDbCommand cmd = new OleDbCommand(sql, SystemHandler.Instance.SysDB.Connection);
                    OleDbDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        condition.Add(dr["源"].ToString().Trim(), dr["值"].ToString().Trim());
                    }
                    dr.Close();
                    dr = null;
                    cmd.Dispose();
                }
                catch (System.Exception err)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(err.ToString());
                }

                // These three mapping entries must exist. If one is missing, nothing is renumbered.
                if ((condition["一般管点主字段"] == null) || (condition["一般管线起点点号"] == null) || (condition["一般管线终点点号"] == null))
                {
                    return;
                }
                string[] pointfield = new string[5];
                pointfield[0] = condition["一般管点主字段"].ToString().Trim().ToUpper();
                pointfield[1] = condition["一般管线起点点号"].ToString().Trim().ToUpper();
                pointfield[2] = condition["一般管线终点点号"].ToString().Trim().ToUpper();

                // Only feature layers directly inside top-level group layers are scanned;
                // top-level layers that are not groups, and groups nested deeper, are not
                // searched.
                int iLayerCount = axMapControl1.LayerCount;
                if (iLayerCount != 0)
                {
                    for (int i = 0; i < iLayerCount; i++)
                    {
                        ILayer pLyr = axMapControl1.get_Layer(i);
                        if (pLyr is IGroupLayer)
                        {
                            IGroupLayer pGrouplyr = pLyr as IGroupLayer;
                            ICompositeLayer pCompLayer = pGrouplyr as ICompositeLayer;
                            for (int j = 0; j < pCompLayer.Count; j++)
                            {
                                IFeatureLayer pFeatureLayer = pCompLayer.get_Layer(j) as IFeatureLayer;
                                // A layer qualifies when it has a polyline feature class whose
                                // trimmed, uppercased alias name equals sLineLayer, so sLineLayer
                                // must be passed uppercase and trimmed to match.
                                if (pFeatureLayer != null && !(pFeatureLayer.FeatureClass == null || (pFeatureLayer.FeatureClass.ShapeType != esriGeometryType.esriGeometryPolyline || pFeatureLayer.FeatureClass.AliasName.Trim().ToUpper().CompareTo(sLineLayer) != 0)))
                                {
                                    string sQueryNum = sOldNum.Trim().ToUpper().Replace("'", "''");
                                    ISpatialFilter pSpatialFilter = new SpatialFilterClass();
                                    pSpatialFilter.SubFields = "*";
                                    pSpatialFilter.Geometry = pGeo;
                                    // Selects lines that intersect pGeo and whose start or end
                                    // number equals the old number, uppercased, with quotes
                                    // doubled.
                                    pSpatialFilter.WhereClause = pointfield[1] + "='" + sQueryNum + "' or " + pointfield[2] + "='" + sQueryNum + "'";
                                    pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                                    IQueryFilter pQuery = pSpatialFilter;
                                    IFeatureCursor pCursor = pFeatureLayer.Search(pQuery, false);
                                    IFeature pFeature = pCursor.NextFeature();
                                    while (pFeature != null)
                                    {
                                        // Both ends are checked separately, so a line with the old
                                        // number at both ends has both rewritten. Example: start
                                        // "YS12", end "YS13", old "ys12", new "ys15" gives start
                                        // "YS15" and leaves the end unchanged.
                                        if (pFeature.get_Value(pFeature.Fields.FindField(pointfield[1])).ToString().Trim().ToUpper().CompareTo(sOldNum.Trim().ToUpper()) == 0)
                                        {
                                            pFeature.set_Value(pFeature.Fields.FindField(pointfield[1]), sNewNum.Trim().ToUpper());
                                            pFeature.Store();
                                        }
                                        if (pFeature.get_Value(pFeature.Fields.FindField(pointfield[2])).ToString().Trim().ToUpper().CompareTo(sOldNum.Trim().ToUpper()) == 0)
                                        {
                                            pFeature.set_Value(pFeature.Fields.FindField(pointfield[2]), sNewNum.Trim().ToUpper());
                                            pFeature.Store();
                                        }
                                        pFeature = pCursor.NextFeature();
                                    }
                                    // The cursor is flushed once after all matching features have
                                    // been stored.
                                    pCursor.Flush();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure is passed on to the caller.
                throw e;
            }
        }

        #endregion

        #endregion

        private string UnEncryptTheString(string sKey, string toUnEncryptStr)
        {
            // Key and IV are both the UTF-8 bytes of sKey; DES takes an 8-byte key, so sKey must
            // encode to exactly 8 bytes or setting Key throws.
            DESCryptoServiceProvider desCSP = new DESCryptoServiceProvider();
            //指定加密的秘钥    
            desCSP.Key = System.Text.Encoding.UTF8.GetBytes(sKey);
            desCSP.IV = System.Text.Encoding.UTF8.GetBytes(sKey);

            // 指定解密的字符串。    
            MemoryStream msTarget = new MemoryStream(Convert.FromBase64String(toUnEncryptStr));

            //注意：要将CryptoStreamMode指定为Read.  
            CryptoStream cst_read = new CryptoStream(msTarget, desCSP.CreateDecryptor(), CryptoStreamMode.Read);

            // The decrypted bytes are read as text with StreamReader's default UTF-8 decoding; a
            // wrong key can fail on padding with a CryptographicException.
            StreamReader sr = new StreamReader(cst_read);

            return sr.ReadToEnd();
        }

        /// <summary>
        /// 设置管点定位
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="pGDBH"></param>
        private void SetPipePointFocusedRow(DevExpress.XtraGrid.GridControl gridControl, string pGDBH)
        {
            // Each i is used as a row handle, and the cell of the configured point number column
            // is compared by exact, case-sensitive string equality. The first match is focused and
            // selected and the loop stops; without a match the focus stays where it was.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            for (int i = 0; i < gridView.RowCount; i++)
            {
                if (gridView.GetRowCellValue(i, PipeParamConfig.GetInstance.GetBaseIDName("管点编号", "管点编号")).ToString() == pGDBH)
                {
                    gridView.FocusedRowHandle = i;
                    gridView.SelectRow(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 设置线的定位
        /// </summary>
        /// <param name="gridControl"></param>
        /// <param name="pQDDH"></param>
        /// <param name="pZDDH"></param>
        private void SetPipeLineFocusedRow(DevExpress.XtraGrid.GridControl gridControl, string pQDDH, string pZDDH)
        {
            // Works like SetPipePointFocusedRow, but a row matches only when both its start and
            // end point numbers equal the given ones.
            DevExpress.XtraGrid.Views.Grid.GridView gridView = gridControl.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
            for (int i = 0; i < gridView.RowCount; i++)
            {
                if (gridView.GetRowCellValue(i, PipeParamConfig.GetInstance.GetBaseIDName("起点点号", "起点点号")).ToString() == pQDDH && gridView.GetRowCellValue(i, PipeParamConfig.GetInstance.GetBaseIDName("终点点号", "终点点号")).ToString() == pZDDH)
                {
                    gridView.FocusedRowHandle = i;
                    gridView.SelectRow(i);
                    break;
                }
            }
        }

        #endregion

    }
}
