/*
 * Handles the main window's startup and the context-menu commands of its result and browse grids.
 * On load it applies a saved skin, sets the title from the app settings, opens the shared system
 * database held on SystemHandler.Instance and links the layer tree to the map. If that database
 * does not open, the program exits. Grid commands read the focused row of whichever check grid is
 * visible, or of the browse grid gridView1, and take point numbers and a type code from it. They
 * pass these to the map, to the edit or point forms, to an Excel export, or to a delete against
 * the results table. Map location needs SystemHandler.Instance.PipeMap to exist first, and the
 * browse-table commands need m_LastNode to carry a PipeCatalog tag.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using DevExpress.XtraGrid.Views.Grid;
using Elredex.Pipe.PipeCheck.BusinessModules;

namespace Elredex.Pipe.PipeCheck
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// Builds a skin gallery from the installed skins and applies the saved skin and the window
        /// title, like the start of MainForm_Load, but the gallery built here is not assigned to
        /// any bar item, so its visible effect is only the applied skin and title.
        /// </summary>
        private void InitSkinGallery()
        {
            GalleryDropDown skins = new GalleryDropDown { Ribbon = ribbon };
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGalleryDropDown(skins);//添加皮肤。
            skins.GalleryItemClick += new GalleryItemClickEventHandler(skins_GalleryItemClick);
            if (File.Exists(Application.StartupPath + "\\UserSkins.txt"))
            {
                // Only the first line is used, and the skin name is the text before the first '@',
                // so a line "Blue@x" applies "Blue". ReadAllLines sits outside the try, so only
                // errors from splitting or from setting the skin are swallowed.
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\UserSkins.txt");
                try
                {
                    if (lines != null && lines.Length > 0)
                    {
                        string[] skinName = lines[0].Split(new char[] { '@' });

                        defaultLookAndFeel1.LookAndFeel.SetSkinStyle(skinName[0].ToString());
                    }
                }
                catch
                { }
            }

            string sCfgFile = Application.StartupPath + "\\DataBack\\PipeCheckUserSet.txt";
            string sSysTitle = string.Empty;
            if (File.Exists(sCfgFile))
            {
                string[] sCfg = File.ReadAllLines(Application.StartupPath + "\\DataBack\\PipeCheckUserSet.txt");
                // The tenth line of the user settings file is passed through UnEncryptTheString,
                // so this read needs a file with at least ten lines.
                sSysTitle = UnEncryptTheString("00000000", sCfg[9]);//标题
            }
            // The title actually shown is the SystemName app setting, assigned after the file
            // read; if that key is absent, AppSettings returns null and ToString throws.
            sSysTitle = ConfigurationManager.AppSettings["SystemName"].ToString();
            this.Text = sSysTitle;
        }

        /// <summary>
        /// Application.Exit closes every open form and ends the message loop, so non-modal windows
        /// such as frmPoints do not outlive the main form.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// 初始化窗体。
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //设置皮肤
            GalleryDropDown skins = new GalleryDropDown { Ribbon = ribbon };
            DevExpress.XtraBars.Helpers.SkinHelper.InitSkinGalleryDropDown(skins);
            // Unlike InitSkinGallery, this gallery becomes the drop-down of barButtonItem4, and
            // clicks on its items are handled by skins_GalleryItemClick.
            barButtonItem4.DropDownControl = skins;
            skins.GalleryItemClick += new GalleryItemClickEventHandler(skins_GalleryItemClick);
            if (File.Exists(Application.StartupPath + "\\UserSkins.txt"))
            {
                string[] lines = File.ReadAllLines(Application.StartupPath + "\\UserSkins.txt");
                try
                {
                    if (lines != null && lines.Length > 0)
                    {
                        string[] skinName = lines[0].Split(new char[] { '@' });

                        defaultLookAndFeel1.LookAndFeel.SetSkinStyle(skinName[0].ToString());
                    }
                }
                catch
                { }
            }
            //设置窗体标题
            string sCfgFile = Application.StartupPath + "\\DataBack\\PipeCheckUserSet.txt";
            string sSysTitle = string.Empty;
            if (File.Exists(sCfgFile))
            {
                string[] sCfg = File.ReadAllLines(Application.StartupPath + "\\DataBack\\PipeCheckUserSet.txt");
                sSysTitle = UnEncryptTheString("00000000", sCfg[9]);//标题
            }
            sSysTitle = ConfigurationManager.AppSettings["SystemName"].ToString();
            this.Text = sSysTitle;

            #region 创建系统数据库
            // The system database object is stored on the shared SystemHandler singleton before
            // Open, so every later handler that reads SysDB.Connection uses this one instance.
            BusinessModules.SystemHandler.Instance.SysDB = new SystemDB();
            BusinessModules.SystemHandler.Instance.SysDB.Open();
            // If Open does not leave the database Ready, the user is told initialisation failed
            // and ExitApplication is called.
            if (!BusinessModules.SystemHandler.Instance.SysDB.Ready)
            {
                XtraMessageBox.Show("初始化失败，应用程序即将关闭！", "管线检查系统", MessageBoxButtons.OK, MessageBoxIcon.Information);
                ExitApplication();
            }
            #endregion

            //建立TOCControl与MapControl的关联。
            axTOCControl1.SetBuddyControl(axMapControl1);
            // Selecting the second tab page and then the first makes the second page be shown once
            // during load while leaving the first page selected.
            xtraTabControl1.SelectedTabPage = xtraTabPage2;
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
        }

        /// <summary>
        /// Switches the browse grid to the table labelled 管线辅助线 for the catalog in m_LastNode,
        /// which must hold a PipeCatalog tag. The TableType guard skips reloading when that table
        /// is already shown, and Columns.Clear drops the previous table's columns before the new
        /// data arrives. The number given to BrowsePipeData, here 4, pairs with the label stored in
        /// TableType.
        /// </summary>
        private void menuItem_LineAus_Click(object sender, EventArgs e)
        {
            if (SystemHandler.Instance.TableType != "管线辅助线")
            {
                gridView1.Columns.Clear();
                PipeCatalog pc = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pc.Name, 4);
                SystemHandler.Instance.TableType = "管线辅助线";
                ShowDetailTitle();
            }
        }
        /// <summary>
        /// Same steps as menuItem_LineAus_Click, for the table labelled 管线注记, with 6 passed to
        /// BrowsePipeData.
        /// </summary>
        private void menuItem_LineText_Click(object sender, EventArgs e)
        {
            if (SystemHandler.Instance.TableType != "管线注记")
            {
                gridView1.Columns.Clear();
                PipeCatalog pc = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pc.Name, 6);
                SystemHandler.Instance.TableType = "管线注记";
                ShowDetailTitle();
            }
        }
        /// <summary>
        /// Same steps as menuItem_LineAus_Click, for the table labelled 管点辅助点, with 3 passed to
        /// BrowsePipeData.
        /// </summary>
        private void menuItem_pointAus_Click(object sender, EventArgs e)
        {
            if (SystemHandler.Instance.TableType != "管点辅助点")
            {
                gridView1.Columns.Clear();
                PipeCatalog pc = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pc.Name, 3);
                SystemHandler.Instance.TableType = "管点辅助点";
                ShowDetailTitle();
            }
        }
        /// <summary>
        /// Same steps as menuItem_LineAus_Click, for the table labelled 管点注记, with 5 passed to
        /// BrowsePipeData.
        /// </summary>
        private void menuItem_PointText_Click(object sender, EventArgs e)
        {
            if (SystemHandler.Instance.TableType != "管点注记")
            {
                gridView1.Columns.Clear();
                PipeCatalog pc = m_LastNode.Tag as PipeCatalog;
                SystemHandler.Instance.PipeDB.BrowsePipeData(pc.Name, 5);
                SystemHandler.Instance.TableType = "管点注记";
                ShowDetailTitle();
            }
        }
        /// <summary>
        /// Locates the focused row on the map and then selects the second tab page. The check point
        /// grid is tried first, then the check line grid, else the browse grid gridView1; only the
        /// first visible one is read.
        /// </summary>
        private void menuItem1_Click(object sender, EventArgs e)
        {
            if (gridCheckPoint.Visible)
            {
                int rowHandle = gridViewPoint.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    DataRowView dr = gridViewPoint.GetRow(rowHandle) as DataRowView;
                    if (dr != null)
                    {
                        string pointNo = dr["管点编号"].ToString();
                        string pipeCode = dr["管点类型"].ToString();
                        // The type code is the two characters after the last '(' in the type text:
                        // for "Name(AB)" LastIndexOf gives 4, so Substring(5, 2) is "AB". With no
                        // '(' LastIndexOf is -1, so the first two characters are taken.
                        pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);

                        // Without a built map there is nothing to locate in, so the user is asked
                        // to build it first. The second argument joins the code with the name
                        // PipeParamConfig returns for the point identifier.
                        if (BusinessModules.SystemHandler.Instance.PipeMap == null || pipeCode == "")
                        {
                            XtraMessageBox.Show("请先进行成图操作，在进行地图定位!", "提示");
                            return;
                        }
                        BusinessModules.SystemHandler.Instance.PipeMap.LocationPipePoint(pointNo, pipeCode + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"));
                    }
                }
            }
            else if (gridCheckLine.Visible)
            {
                int rowHandle = gridViewLine.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    DataRowView dr = gridViewLine.GetRow(rowHandle) as DataRowView;
                    if (dr != null)
                    {
                        string startPointNo = dr["起点点号"].ToString();
                        string endPointNo = dr["终点点号"].ToString();
                        string pipeCode = dr["管线类型"].ToString();
                        // Same code extraction as for points; the line is found by its start and
                        // end point numbers plus the line identifier name.
                        pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);

                        if (BusinessModules.SystemHandler.Instance.PipeMap == null || pipeCode == "")
                        {
                            XtraMessageBox.Show("请先进行成图操作，在进行地图定位!", "提示");
                            return;
                        }
                        BusinessModules.SystemHandler.Instance.PipeMap.LocationPipeLine(startPointNo, endPointNo, pipeCode + PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识"));
                    }
                }
            }
            else
            {
                int rowHandle = gridView1.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    DataRowView dr = gridView1.GetRow(rowHandle) as DataRowView;
                    if (dr != null)
                    {
                        // The browse grid may show either a point or a line table, and a 管点编号
                        // column marks it as a point table. In this branch a missing map returns
                        // silently, and the suffix is the fixed text POINT or LINE rather than the
                        // PipeParamConfig name.
                        if (dr.DataView.Table.Columns.IndexOf("管点编号") >= 0)
                        {
                            string pointNo = dr["管点编号"].ToString();
                            string pipeCode = dr["管点类型"].ToString();
                            pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);

                            if (BusinessModules.SystemHandler.Instance.PipeMap == null || pipeCode == "")
                            {
                                return;
                            }
                            BusinessModules.SystemHandler.Instance.PipeMap.LocationPipePoint(pointNo, pipeCode + "POINT");
                        }
                        else
                        {
                            string startPointNo = dr["S_Point"].ToString();
                            string endPointNo = dr["E_Point"].ToString();
                            // Line rows use the S_Point and E_Point columns, and the 管线类型 value is
                            // used whole, without the bracket parsing.
                            string pipeType = dr["管线类型"].ToString();

                            if (BusinessModules.SystemHandler.Instance.PipeMap == null || pipeType == "")
                            {
                                return;
                            }
                            BusinessModules.SystemHandler.Instance.PipeMap.LocationPipeLine(startPointNo, endPointNo, pipeType + "LINE");
                        }
                    }
                }
            }
            // Reached unless a branch returned early, so the second tab page is selected even when
            // no row was focused.
            xtraTabControl1.SelectedTabPageIndex = 1;
        }
        /// <summary>
        /// Exports the visible check grid to the file chosen in saveFileDialog1. gridCheckStruct is
        /// tested on its own; the remaining grids form one else-if chain, so at most one of them is
        /// written after it.
        /// </summary>
        private void menuItem2_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if(gridCheckStruct.Visible)
                    gridCheckStruct.ExportToExcelOld(saveFileDialog1.FileName);
                if (gridCheckPoint.Visible)
                    gridCheckPoint.ExportToExcelOld(saveFileDialog1.FileName);
                else if (gridCheckLine.Visible)
                    gridCheckLine.ExportToExcelOld(saveFileDialog1.FileName);
                else if (gridCheckAssPoint.Visible)
                    gridCheckAssPoint.ExportToExcelOld(saveFileDialog1.FileName);
                else if (gridCheckAssLine.Visible)
                    gridCheckAssLine.ExportToExcelOld(saveFileDialog1.FileName);
                else if (gridCheckMark.Visible)
                    gridCheckMark.ExportToExcelOld(saveFileDialog1.FileName);
                else if (gridCheckText.Visible)
                    gridCheckText.ExportToExcelOld(saveFileDialog1.FileName);
                
            }
        }
        /// <summary>
        /// Opens frmPoints non-modally on the pipe database connection and routes its location
        /// requests to ExecLocationEvent. The focused row of the visible line or point check grid
        /// supplies the point numbers; if neither grid is visible, or no row is focused, the form
        /// opens unfilled.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            frmPoints f = new frmPoints();
            f.m_Conn = SystemHandler.Instance.PipeDB.Connection;
            f.ExecLocationEvent += new ExecLocateEventHandler(ExecLocationEvent);
            if (gridCheckLine.Visible)
            {
                int rowHandle = gridViewLine.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    string startPointNo = gridViewLine.GetRowCellValue(rowHandle, "起点点号").ToString();
                    string endPointNo = gridViewLine.GetRowCellValue(rowHandle, "终点点号").ToString();
                    string pipeCode = gridViewLine.GetRowCellValue(rowHandle, "管线类型").ToString();
                    pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);
                    string sType = pipeCode;
                    // Resolves the bracket code to a catalog Type by matching PipeCatalog.Name in
                    // PipeColl; with no match the code itself is passed on as the type.
                    foreach (PipeCatalog pc in SystemHandler.Instance.PipeColl)
                    {
                        if (pc.Name == pipeCode)
                        {
                            sType = pc.Type;
                            break;
                        }
                    }
                    f.FillDataByPipe(startPointNo, endPointNo, sType);
                }
            }
            else if (gridCheckPoint.Visible)
            {
                int rowHandle = gridViewPoint.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    string pointType = gridViewPoint.GetRowCellValue(rowHandle, "管点类型").ToString();
                    string sType = pointType;
                    string pointNo = gridViewPoint.GetRowCellValue(rowHandle, "管点编号").ToString();
                    // For points the full 管点类型 text, without bracket parsing, is compared with
                    // PipeCatalog.Name; with no match the text itself is the type.
                    foreach (PipeCatalog pc in SystemHandler.Instance.PipeColl)
                    {
                        if (pc.Name == pointType)
                        {
                            sType = pc.Type;
                            break;
                        }
                    }
                    f.FillDataByPoint(pointNo, sType);
                }
            }
            f.Show();
        }
        /// <summary>
        /// Deletes the focused check result from both the 检查结果表 table of the system database and
        /// the grid. The line grid is used when visible; otherwise the point grid is used.
        /// </summary>
        private void menuItemDelRecord_Click(object sender, EventArgs e)
        {
            OleDbConnection connSys = BusinessModules.SystemHandler.Instance.SysDB.Connection;
            string sWhere = "";
            if (gridCheckLine.Visible)
            {
                int rowHandle = gridViewLine.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    System.Windows.Forms.Application.DoEvents();
                    string startPointNo = gridViewLine.GetRowCellValue(rowHandle, "起点点号").ToString();
                    string endPointNo = gridViewLine.GetRowCellValue(rowHandle, "终点点号").ToString();
                    string pipeType = gridViewLine.GetRowCellValue(rowHandle, "管线类型").ToString();
                    string checkItem = gridViewLine.GetRowCellValue(rowHandle, "检查项").ToString();
                    // OleDb binds ? placeholders by position, so the parameters below must be
                    // added in the order start point, end point, check item; their @ names play no
                    // part in binding.
                    sWhere = "起始点号=? and 终止点号=? and 检查项=?";

                    OleDbCommand odcDelete = new OleDbCommand("delete from 检查结果表 where " + sWhere, connSys);
                    odcDelete.Parameters.AddWithValue("@p1", startPointNo);
                    odcDelete.Parameters.AddWithValue("@p2", endPointNo);
                    odcDelete.Parameters.AddWithValue("@p3", checkItem);
                    odcDelete.ExecuteNonQuery();
                    odcDelete.Dispose();

                    // The grid row is removed only after the database delete has run, so a failing
                    // command throws before the grid changes.
                    gridViewLine.DeleteRow(rowHandle);
                    gridViewLine.RefreshData();
                }
            }
            else
            {
                int rowHandle = gridViewPoint.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    string pointNo = gridViewPoint.GetRowCellValue(rowHandle, "管点编号").ToString();
                    string pointType = gridViewPoint.GetRowCellValue(rowHandle, "管点类型").ToString();
                    string checkItem = gridViewPoint.GetRowCellValue(rowHandle, "检查项").ToString();

                    // Point results are stored with an empty end point number, so the end column
                    // is matched against the literal '' and only two parameters are bound.
                    sWhere = "起始点号=? and 终止点号='' and 检查项=?";

                    OleDbCommand odcDelete = new OleDbCommand("delete from 检查结果表 where " + sWhere, connSys);
                    odcDelete.Parameters.AddWithValue("@p1", pointNo);
                    odcDelete.Parameters.AddWithValue("@p2", checkItem);
                    int count = odcDelete.ExecuteNonQuery();
                    odcDelete.Dispose();

                    gridViewPoint.DeleteRow(rowHandle);
                    gridViewPoint.RefreshData();
                }
            }
        }
        /// <summary>
        /// Opens frmErrEdit on the pipe database record behind the focused check error. The mapping
        /// table 成图字段映射表 is read into a hash from 源 to 值. A duplicate 源 makes Hashtable.Add throw;
        /// the exception text is shown and the entries read so far are kept.
        /// </summary>
        private void menuItemEdit_Click(object sender, EventArgs e)
        {
            Hashtable hash = new Hashtable();
            try
            {
                string sql = "Select * from 成图字段映射表";
                OleDbCommand ocmd = new OleDbCommand(sql, SystemHandler.Instance.SysDB.Connection);
                OleDbDataReader odr = ocmd.ExecuteReader();
                while (odr.Read())
                {
                    hash.Add(odr["源"].ToString().Trim(), odr["值"].ToString().Trim());
                }
                odr.Close();
                odr = null;
                ocmd.Dispose();
            }
            catch (System.Exception ex)
            {
                XtraMessageBox.Show(ex.ToString());
            }

            // These three mapping entries must exist. If one is missing, nothing is edited.
            if ((hash["一般管点主字段"] == null) || (hash["一般管线起点点号"] == null) || (hash["一般管线终点点号"] == null))
            {
                return;
            }
            string[] fieldNames = new string[5];
            fieldNames[0] = hash["一般管点主字段"].ToString().Trim();
            fieldNames[1] = hash["一般管线起点点号"].ToString().Trim();
            fieldNames[2] = hash["一般管线终点点号"].ToString().Trim();
            OleDbConnection conn = BusinessModules.SystemHandler.Instance.PipeDB.Connection;
            if (gridCheckLine.Visible)
            {
                int rowHandle = gridViewLine.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    string sFldPointS = "";
                    string sFldPointE = "";
                    // The mapped field names are turned into grid column names: 起始点号 selects the
                    // 起点点号 column and 终止点号 the 终点点号 column; any other mapping leaves the column
                    // name empty.
                    if (!string.IsNullOrEmpty(fieldNames[1]) && fieldNames[1] == "起始点号")
                    {
                        sFldPointS = "起点点号";
                    }
                    if (!string.IsNullOrEmpty(fieldNames[2]) && fieldNames[2] == "终止点号")
                    {
                        sFldPointE = "终点点号";
                    }
                    string startPointNo = gridViewLine.GetRowCellValue(rowHandle, sFldPointS).ToString();
                    string endPointNo = gridViewLine.GetRowCellValue(rowHandle, sFldPointE).ToString();
                    // An empty start or end number cannot identify a record, so the user is told
                    // to find and edit it in the standard library by hand.
                    if (startPointNo.Trim() == "" || endPointNo.Trim() == "")
                    {
                        XtraMessageBox.Show("起点点号或终点点号为空，无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    string pipeCode = gridViewLine.GetRowCellValue(rowHandle, "管线类型").ToString();
                    pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);
                    string errorDescription = gridViewLine.GetRowCellValue(rowHandle, "检查项").ToString() + " -- " + gridViewLine.GetRowCellValue(rowHandle, "错误信息").ToString();

                    // The record is looked up by both point numbers and the bracket code, using
                    // the mapped field names rather than the grid column names. frmErrEdit is then
                    // shown modally, with 2 passed for a line and 1 for a point.
                    DataRow row = GetPipeLineData(startPointNo, endPointNo, pipeCode, fieldNames[1], fieldNames[2]);
                    if (row == null)
                    {
                        XtraMessageBox.Show("无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    frmErrEdit f = new frmErrEdit(row, pipeCode, conn, 2);
                    f.ShowDialog();
                }
            }
            else if (gridCheckPoint.Visible)
            {
                int rowHandle = gridViewPoint.FocusedRowHandle;
                if (rowHandle >= 0)
                {
                    string sFldPointNum = "";
                    // A mapping of 物探点号 selects the grid column 管点编号; any other mapping leaves the
                    // column name empty.
                    if (!string.IsNullOrEmpty(fieldNames[0]) && fieldNames[0] == "物探点号")
                    {
                        sFldPointNum = "管点编号";
                    }
                    string pointNo = gridViewPoint.GetRowCellValue(rowHandle, sFldPointNum).ToString();
                    if (pointNo.Trim() == "")
                    {
                        XtraMessageBox.Show("管点编号为空，无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    string pipeCode = gridViewPoint.GetRowCellValue(rowHandle, "管点类型").ToString();
                    pipeCode = pipeCode.Substring(pipeCode.LastIndexOf("(") + 1, 2);
                    string errorDescription = gridViewPoint.GetRowCellValue(rowHandle, "检查项").ToString() + " -- " + gridViewPoint.GetRowCellValue(rowHandle, "错误信息").ToString();

                    DataRow row = GetPipePointData(pointNo, pipeCode, fieldNames[0]);
                    if (row == null)
                    {
                        XtraMessageBox.Show("无法定位到错误记录，建议手动查找修改标准库！");
                        return;
                    }
                    frmErrEdit f = new frmErrEdit(row, pipeCode, conn, 1);
                    f.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Writes the browse grid, not a check grid, to the chosen file with ExportToXls.
        /// </summary>
        private void menuItemExcel_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                this.grdBrowse.ExportToXls(saveFileDialog1.FileName);
        }
        /// <summary>
        /// Hands the browse grid grdBrowse to a new frmFind through Init.
        /// </summary>
        private void menuItemFind_Click(object sender, EventArgs e)
        {
            frmFind f = new frmFind();
            f.Init(this.grdBrowse);
        }
        /// <summary>
        /// Locates the focused browse-grid row on the map, then selects the second tab page. The
        /// Code of the PipeCatalog in m_LastNode prefixes the identifier name passed to the map.
        /// </summary>
        private void menuItemLocation_Click(object sender, EventArgs e)
        {
            int rowHandle = gridView1.FocusedRowHandle;
            // Read before the row check, so m_LastNode and its PipeCatalog tag are needed even
            // when no row is focused.
            string sCode = (this.m_LastNode.Tag as PipeCatalog).Code;

            if (rowHandle >= 0)
            {
                string sCatlogID = this.m_Type + PipeParamConfig.GetInstance.GetMarkName("1");

                Hashtable hash = new Hashtable();
                try
                {
                    string sql = "Select * from 成图字段映射表";
                    OleDbCommand ocmd = new OleDbCommand(sql, SystemHandler.Instance.SysDB.Connection);
                    OleDbDataReader odr = ocmd.ExecuteReader();
                    while (odr.Read())
                    {
                        hash.Add(odr["源"].ToString().Trim(), odr["值"].ToString().Trim());
                    }
                    odr.Close();
                    odr = null;
                    ocmd.Dispose();
                }
                catch (System.Exception ex)
                {
                    XtraMessageBox.Show(ex.ToString());
                }

                // These three mapping entries must exist. If one is missing, nothing is located.
                if ((hash["一般管点主字段"] == null) || (hash["一般管线起点点号"] == null) || (hash["一般管线终点点号"] == null))
                {
                    return;
                }
                string[] fieldNames = new string[5];
                // Unlike menuItemEdit_Click, the mapped names are upper-cased and used directly as
                // gridView1 column names.
                fieldNames[0] = hash["一般管点主字段"].ToString().Trim().ToUpper();
                fieldNames[1] = hash["一般管线起点点号"].ToString().Trim().ToUpper();
                fieldNames[2] = hash["一般管线终点点号"].ToString().Trim().ToUpper();
                // Only the 管线表 and 管点表 table types are located; any other browse table, such as
                // the annotation tables, falls through to the tab switch.
                if (SystemHandler.Instance.TableType == "管线表")
                {
                    string startPointNo = gridView1.GetRowCellValue(rowHandle, fieldNames[1]).ToString();
                    string endPointNo = gridView1.GetRowCellValue(rowHandle, fieldNames[2]).ToString();

                    if (BusinessModules.SystemHandler.Instance.PipeMap == null)
                    {
                        XtraMessageBox.Show("请先进行成图操作，在进行地图定位!", "提示");
                        return;
                    }
                    BusinessModules.SystemHandler.Instance.PipeMap.LocationPipeLine(startPointNo, endPointNo, sCode + PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识"));
                }
                else if (SystemHandler.Instance.TableType == "管点表")
                {
                    string pointNo = gridView1.GetRowCellValue(rowHandle, fieldNames[0]).ToString();

                    if (BusinessModules.SystemHandler.Instance.PipeMap == null)
                    {
                        XtraMessageBox.Show("请先进行成图操作，在进行地图定位!", "提示");
                        return;
                    }
                    BusinessModules.SystemHandler.Instance.PipeMap.LocationPipePoint(pointNo, sCode + PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识"));
                }
            }
            xtraTabControl1.SelectedTabPageIndex = 1;
        }
    }
}
