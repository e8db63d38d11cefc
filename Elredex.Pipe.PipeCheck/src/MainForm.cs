/*
 * A DevExpress ribbon window that hosts an ArcGIS map, a table of contents, a pipe tree and
 * several result grids for checking pipe survey data, with the handlers behind them. The handlers
 * read and change state shared through SystemHandler.Instance: the current TableType picks which
 * context-menu items appear and which lookup runs on a double-click. SysDB and PipeDB supply the
 * OleDb connections for the field-mapping table, the pipe and point tables and the result table.
 * PipeMap is used to locate features. Rows from check-result tables are turned into TopoCheckItem
 * objects by matching column names to property names. A double-clicked result row is selected and
 * centred on the map. On exit, the result table is emptied before the system database and
 * ArcObjects are shut down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.ADF.COMSupport;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;

using Elredex.GIS.Desktop.Framework;
using Elredex.Pipe.PipeCheck.BusinessModules;
using Elredex.GIS.Desktop.Utility;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.PipeCheck
{
	public partial class MainForm :DevExpress.XtraBars.Ribbon.RibbonForm
	{

		private IFramework appFramework = null;
		private DevExpress.XtraBars.Ribbon.ApplicationMenu applicationMenu1;
		private ESRI.ArcGIS.Controls.AxMapControl axMapControl1;
		private ESRI.ArcGIS.Controls.AxTOCControl axTOCControl1;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barButtonItem4;
		private DevExpress.XtraBars.Bar barMap;
		private DevExpress.XtraBars.BarStaticItem barStaticInfo;
		private DevExpress.XtraBars.BarStaticItem barStaticItem1;
		private DevExpress.XtraBars.BarStaticItem barStaticItem3;
		private ContextMenu contextMenu1;
		private ContextMenu contextMenu2;
		private ContextMenuStrip contextMenuStrip1;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
		private DevExpress.XtraGrid.GridControl gridCheckTopo;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private string m_FieldName ;
		private frmProgressBar m_frmProgress = null;
		/// <summary>
		/// Node last chosen in the pipe tree; its Tag must be a PipeCatalog, whose Code names the
		/// layer for the detail form opened by a double-click on grdBrowse.
		/// </summary>
		private TreeNode m_LastNode = null;
		private NewPipeDBCheck m_PipeDBCheck;
		private NewRuleColl m_RuleColl;
		private SurveyAreaInfo m_SurveyAreaInfo;
		private string m_TreeNodeName;
		private string m_Type;
		private MenuItem menuItem1;
		private MenuItem menuItem11;
		private MenuItem menuItem2;
		private MenuItem menuItem3;
		private MenuItem menuItem4;
		private MenuItem menuItem5;
		private MenuItem menuItem8;
		private MenuItem menuItemDelRecord;
		private MenuItem menuItemEdit;
		private MenuItem menuItemExcel;
		private MenuItem menuItemFind;
		private MenuItem menuItemLocation;
		private MenuItem menuItemModifyPipeLine;
		private MenuItem menuItemModifyPipePoint;
		private MenuItem menuItemPipe;
		private MenuItem menuItemPipeRelation;
		private MenuItem menuItemPoint;
		private MenuItem menuItemPointRelation;
		private MenuItem mnuImportError;
		private MenuItem mnuMapLocate;
		private MenuItem mnuTableLocate;
		private System.Windows.Forms.ToolStripMenuItem mnuTopLocation;
		private System.Windows.Forms.ToolStripMenuItem mnuTopoExport;
		private System.Windows.Forms.ToolStripMenuItem mnuTopoImport;
		private Panel panel1;
		private Panel panel2;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
		private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
		private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riicStyle;
		private SaveFileDialog saveFileDialog1;
		private SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private TreeView trvPipe;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage10;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage11;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage8;
		private ImageList imageList1;
		private ImageList MenuImageList;
        private DevExpress.XtraGrid.GridControl gridCheckPoint;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPoint;
        private DevExpress.XtraGrid.GridControl gridCheckStruct;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStruct;
        private DevExpress.XtraGrid.GridControl gridCheckLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLine;
        private DevExpress.XtraGrid.GridControl gridCheckAssPoint;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAssPoint;
        private DevExpress.XtraGrid.GridControl gridCheckAssLine;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAssLine;
        private DevExpress.XtraGrid.GridControl gridCheckMark;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMark;
        private DevExpress.XtraGrid.GridControl gridCheckText;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewText;
        private DevExpress.XtraGrid.GridControl gridControlCollision;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView6;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView7;
        private DevExpress.XtraGrid.GridControl grdBrowse;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage9;
		public MainForm()
		{
			// Localization and Startup run before InitializeComponent, so both are in effect by
			// the time the designer's controls are created.
			DevExpressLocalization.CN();
            Startup();
			// Windows 窗体设计器支持所必需的
			InitializeComponent();
			InitSkinGallery();
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Close();
		}

		private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Reads the Oracle data source, user and password from the local machine registry, opens a
		/// connection and hands it to DbUtil. The loop body runs once. On success it sets connected
		/// and returns true; on any failure it returns false at once. A missing registry key gives
		/// false with no message.
		/// </summary>
		public bool Conn_DB_SDE()
		{
			bool connected = false;
			while (!connected)
			{
				RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\\DCIGX\\SysSetting", false);
				if (key != null)
				{
					try
					{
						// Appending "" turns a missing registry value (null) into an empty string,
						// so the connection string is still built.
						string dbname = key.GetValue("DBname") + "";
						string user = key.GetValue("DBUser") + "";
						string password = key.GetValue("DBPWD") + "";
                        System.Data.OracleClient.OracleConnection conn = new System.Data.OracleClient.OracleConnection();
                        conn.ConnectionString = "user id=" + user + ";data source = " + dbname + ";password=" + password;
						conn.Open();
						if (conn.State == ConnectionState.Open)
						{
							ZenroZo.Utility.DbUtil.GetInstance.SetOraCon(conn);
							connected = true;
						}
					}
					catch (Exception exception)
					{
						DevExpress.XtraEditors.XtraMessageBox.Show("Oracle连接失败," + exception.Message);
						connected = false;
					}
				}
				// Without this return a failed attempt would loop forever, retrying the same
				// registry values.
				if (!connected)
				{
					return false;
				}
			}
			return true;
		}

		private void contextMenu1_Popup(object sender, EventArgs e)
		{
			// Annotation and auxiliary-point/line tables get neither relation item. For every
			// other type, exactly one is shown: the point-relation item for "管线表", the
			// pipe-relation item for anything else.
			if (((SystemHandler.Instance.TableType == "管线注记") || (SystemHandler.Instance.TableType == "管点注记")) || ((SystemHandler.Instance.TableType == "管点辅助点") || (SystemHandler.Instance.TableType == "管线辅助线")))
			{
				this.menuItemPipeRelation.Visible = false;
				this.menuItemPointRelation.Visible = false;
			}
			else
			{
				bool isLineTable = SystemHandler.Instance.TableType == "管线表";
				this.menuItemPipeRelation.Visible = !isLineTable;
				this.menuItemPointRelation.Visible = isLineTable;
			}
		}

		/// <summary>
		/// Shows the pipe and point menu items only when the catalog's configured tables include
		/// one whose name contains the configured line or point ID name. A catalog not in
		/// TableNameList leaves both items as they were.
		/// </summary>
		private void ControlContext(PipeCatalog catalog)
		{
			if (SysConfig.TableNameList.ContainsKey(catalog.Name))
			{
				this.menuItemPipe.Visible = false;
				this.menuItemPoint.Visible = false;
				List<string> list = new List<string>();
				list = SysConfig.TableNameList[catalog.Name];
				// Both items start hidden, so one matching table name is enough to show each one,
				// and duplicates change nothing.
				foreach (string tableName in list)
				{
					if (tableName.Contains(PipeParamConfig.GetInstance.GetBaseIDName("Line", "管线标识")))
					{
						this.menuItemPipe.Visible = true;
					}
					if (tableName.Contains(PipeParamConfig.GetInstance.GetBaseIDName("Point", "管点标识")))
					{
						this.menuItemPoint.Visible = true;
					}
				}
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Handler that frmPoints raises to locate a feature. It is ignored when no pipe map is
		/// loaded.
		/// </summary>
		private void ExecLocationEvent(object sender, string strLyr, string strFilter)
		{
			if (SystemHandler.Instance.PipeMap != null)
			{
				SystemHandler.Instance.PipeMap.LocationFeature(strLyr, strFilter);
			}
		}

		/// <summary>
		/// Clears the check-result table before closing the system database, so results never carry
		/// over to the next run. A failure to clear it is swallowed: the database is closed and the
		/// application exits all the same.
		/// </summary>
		private void ExitApplication()
		{
			OleDbCommand comm = null;
			try
			{
				string cmdText = "";
				// There is no table to clear if the system database was never opened.
				if (SystemHandler.Instance.SysDB.Connection != null)
				{
					cmdText = "Delete * from 检查结果表";
					comm = new OleDbCommand(cmdText, SystemHandler.Instance.SysDB.Connection);
					comm.ExecuteNonQuery();
				}
			}
			catch
			{
			}
			finally
			{
				// Cleanup runs whether the delete succeeded or not. The command is disposed before
				// its connection is closed, and ArcObjects are shut down before the message loop
				// ends.
				if (comm != null)
				{
					comm.Dispose();
				}
                SystemHandler.Instance.SysDB.Close();
				// Nulling SysDB after Close makes later access through SystemHandler find no open
				// database.
				SystemHandler.Instance.SysDB = null;
				AOUninitialize.Shutdown();
				System.Windows.Forms.Application.Exit();
			}
		}

		/// <summary>
		/// Maps each row to a new TopoCheckItem by setting the public property whose name equals
		/// the column name, e.g. a column "GDBH" holding "J1" sets item.GDBH to "J1". Columns
		/// without a matching property are ignored, and DBNull cells leave the property at its
		/// default. A cell whose type does not fit the property makes SetValue throw. A null or
		/// empty table gives null, not an empty list.
		/// </summary>
		public static List<TopoCheckItem> FillModel(DataTable dt)
		{
			if ((dt == null) || (dt.Rows.Count == 0))
			{
				return null;
			}
			List<TopoCheckItem> list = new List<TopoCheckItem>();
			foreach (DataRow row in dt.Rows)
			{
				TopoCheckItem item = new TopoCheckItem();
				int columnIndex = 0;
				while (columnIndex < row.Table.Columns.Count)
				{
					PropertyInfo property = item.GetType().GetProperty(row.Table.Columns[columnIndex].ColumnName);
					if ((property != null) && (row[columnIndex] != DBNull.Value))
					{
						property.SetValue(item, row[columnIndex], null);
					}
					columnIndex++;
				}
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Looks up the stored maximum number for a type, comparing names case-insensitively. The
		/// first match wins. With no entries or no match, maxNum is 0 and the result is false.
		/// </summary>
		private bool GetMaxNum(string type, ArrayList numInfoArray, out long maxNum)
		{
			if (numInfoArray.Count == 0)
			{
				maxNum = 0L;
				return false;
			}
			foreach (PIPEPTNUM pipeptnum in numInfoArray)
			{
				if (pipeptnum.type.ToUpper() == type.ToUpper())
				{
					maxNum = pipeptnum.maxNum;
					return true;
				}
			}
			maxNum = 0L;
			return false;
		}

		/// <summary>
		/// Builds an eight-digit zero-padded number after the trimmed, upper-cased prefix, e.g.
		/// ("ys", 42) gives "YS00000042". An empty prefix, a number below 1, or a number of 100000000
		/// or more gives an empty string.
		/// </summary>
		private string GetNewPipeNum(string prefix, long number)
		{
			if ((prefix.Trim() == "") || (number < 1L))
			{
				return "";
			}
			// Each band adds enough zeros to make the digits eight long, e.g. 12345 falls in the
			// 10000–99999 band and gets "000", giving "00012345".
			if (((number > 0L) && (number < 10L)))
				return prefix.Trim().ToUpper() + "0000000" + number.ToString();
			if (((number >= 10L) && (number < 100L)))
				return prefix.Trim().ToUpper() + "000000" + number.ToString();
			if (((number >= 100L) && (number < 1000L)))
				return prefix.Trim().ToUpper() + "00000" + number.ToString();
			if (((number >= 1000L) && (number < 10000L)))
				return prefix.Trim().ToUpper() + "0000" + number.ToString();
			if (((number >= 10000L) && (number < 100000L)))
				return prefix.Trim().ToUpper() + "000" + number.ToString();
			if (((number >= 100000L) && (number < 1000000L)))
				return prefix.Trim().ToUpper() + "00" + number.ToString();
			if (((number >= 1000000L) && (number < 10000000L)))
				return prefix.Trim().ToUpper() + "0" + number.ToString();
			if (((number >= 10000000L) && (number < 100000000L)))
				return prefix.Trim().ToUpper() + number.ToString();
            return "";
		}

		/// <summary>
		/// Returns the first row of the pipe table whose start and end point fields equal the given
		/// values. The table name is the pipe name followed by "LINE".
		/// </summary>
		public DataRow GetPipeLineData(string strStart, string strEnd, string PipeName, string S_Point, string E_Point)
		{
			OleDbDataAdapter adapter = null;
			DataTable table = new DataTable();
			try
			{
				string tableName = PipeName + "LINE";
				// Table and field names are joined into the SQL text; only the two values go in as
				// parameters.
				adapter = new OleDbDataAdapter("Select * from " + tableName + " WHERE " + S_Point + "=? and " + E_Point + "=?", SystemHandler.Instance.PipeDB.Connection);
				// OleDb parameters are positional, so these two calls must stay in the same order
				// as the start and end "?" markers. Null values are sent as empty strings.
				adapter.SelectCommand.Parameters.AddWithValue("?", strStart ?? "");
				adapter.SelectCommand.Parameters.AddWithValue("?", strEnd ?? "");
				adapter.Fill(table);
			}
			catch (OleDbException exception)
			{
				XtraMessageBox.Show(exception.Message, "得到管线数据", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// The adapter is disposed after both a successful and a failed fill.
				adapter.Dispose();
			}
			// Null is returned when no row matches, or when the fill failed and the error was only
			// shown.
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		/// <summary>
		/// Returns the first row of the point table (pipe name followed by "POINT") whose key field
		/// equals m_ExpNO. With no match, null is returned in the same way.
		/// </summary>
		public DataRow GetPipePointData(string m_ExpNO, string PipeName, string Fields)
		{
			OleDbDataAdapter adapter = null;
			DataTable table = new DataTable();
			try
			{
				string tableName = PipeName + "POINT";
				adapter = new OleDbDataAdapter("Select * from " + tableName + " WHERE  " + Fields + "=?", SystemHandler.Instance.PipeDB.Connection);
				// A null key is sent as an empty string, which matches only rows whose key field
				// is empty.
				adapter.SelectCommand.Parameters.AddWithValue("?", m_ExpNO ?? "");
				adapter.Fill(table);
			}
			catch (OleDbException exception)
			{
				XtraMessageBox.Show(exception.Message, "得到管线数据", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				adapter.Dispose();
			}
			return table.Rows.Count > 0 ? table.Rows[0] : null;
		}

		private void grdBrowse_DoubleClick(object sender, EventArgs e)
		{
			// Opens the detail form for the focused row: the mapping table gives the names of the
			// point key and line start/end fields, and these are looked up through GetBaseIDName
			// with the mapped name as its fallback.
			string pointCodeName = this.m_Type + PipeParamConfig.GetInstance.GetMarkName("1");
			Hashtable hashtable = new Hashtable();
			try
			{
				string cmdText = "Select * from 成图字段映射表";
				OleDbCommand command = new OleDbCommand(cmdText, SystemHandler.Instance.SysDB.Connection);
				OleDbDataReader reader = command.ExecuteReader();
				while (reader.Read())
				{
					// Hashtable.Add throws on a repeated source key, so a duplicate entry in the
					// mapping table ends up in the catch below and nothing opens.
					hashtable.Add(reader["源"].ToString().Trim(), reader["值"].ToString().Trim());
				}
				reader.Close();
				reader = null;
				command.Dispose();
			}
			catch (Exception exception)
			{
				XtraMessageBox.Show(exception.ToString());
				return;
			}
			// These three mapping entries must exist. If one is missing, nothing is opened.
			if ((hashtable["一般管点主字段"] == null) || (hashtable["一般管线起点点号"] == null) || (hashtable["一般管线终点点号"] == null))
			{
				return;
			}
			string[] fieldNames = new string[] { hashtable["一般管点主字段"].ToString().Trim().ToUpper(), hashtable["一般管线起点点号"].ToString().Trim().ToUpper(), hashtable["一般管线终点点号"].ToString().Trim().ToUpper() };
			int focusedRowHandle = this.gridView1.FocusedRowHandle;
			// Nothing opens until a tree node has been chosen and a grid row is focused (-1 means
			// no focused row).
			if (this.m_LastNode != null)
			{
				PipeCatalog tag = this.m_LastNode.Tag as PipeCatalog;
				string strLyr = tag.Code;
				if (focusedRowHandle != -1)
				{
					frmPoints points = new frmPoints();
					points.m_Conn = SystemHandler.Instance.PipeDB.Connection;
					// Lets the detail form locate features on this form's map through
					// ExecLocationEvent.
					points.ExecLocationEvent += new ExecLocateEventHandler(this.ExecLocationEvent);
					// Line tables are looked up by start and end point numbers, point tables by
					// their key field. Any other table type returns before the form is shown.
					if (SystemHandler.Instance.TableType == "管线表")
					{
						string strStart = this.gridView1.GetRowCellValue(focusedRowHandle, PipeParamConfig.GetInstance.GetBaseIDName(fieldNames[1], fieldNames[1]))+"";
						string strEnd = this.gridView1.GetRowCellValue(focusedRowHandle, PipeParamConfig.GetInstance.GetBaseIDName(fieldNames[2], fieldNames[2]))+"";
						points.FillDataByPipe(strStart, strEnd, strLyr);
					}
					else if (SystemHandler.Instance.TableType == "管点表")
					{
						string ExpNo = this.gridView1.GetRowCellValue(focusedRowHandle, PipeParamConfig.GetInstance.GetBaseIDName(fieldNames[0], fieldNames[0]))+"";
						points.FillDataByPoint(ExpNo, strLyr);
					}
					else
					{
						return;
					}
					points.Show();
				}
			}
		}

		private void grdBrowse_MouseDown(object sender, MouseEventArgs e)
		{
			// DevExpress gives negative handles to group rows and to "no row", so the menu opens
			// only on a data row.
			if ((e.Button == MouseButtons.Right) && (this.gridView1.FocusedRowHandle >= 0))
			{
				this.contextMenu1.Show(this.grdBrowse, new System.Drawing.Point(e.X, e.Y));
			}
		}

		private void gridView2_MouseDown(object sender, MouseEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = this.gridView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
			// Only a left double-click locates a result.
			if ((e.Button != MouseButtons.Left) || (e.Clicks != 2))
			{
				return;
			}
			int focusedRowHandle = this.gridView2.FocusedRowHandle;
			// GetRow returns null when the focused row is not a TopoCheckItem, and then nothing is
			// located.
			TopoCheckItem item = this.gridView2.GetRow(focusedRowHandle) as TopoCheckItem;
			if (item == null)
			{
				return;
			}
			// The result row's LayerName must match a feature layer in the global map; otherwise
			// nothing happens.
			ESRI.ArcGIS.Carto.IFeatureLayer featureLayer = LayerHelper.GetFeatureLayerFromMap(item.LayerName, ZenroZo.FrameWork.Global.MapControl.Map);
			if (featureLayer == null)
			{
                return;
			}
			IQueryFilter filter = new QueryFilterClass();
            // Single quotes in GDBH are doubled so the value stays one SQL string literal.
            filter.WhereClause = "管点编号='" + (item.GDBH + "").Replace("'", "''") + "'";
            IFeatureCursor feCursor = featureLayer.FeatureClass.Search(filter, false);
			
			// Only the first matching feature is used. The cursor is released right away because
			// just that feature is needed.
			IFeature fe = feCursor.NextFeature();
			ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(feCursor);
			if (fe == null)
			{
				return;
			}
			IFeatureSelection fs = featureLayer as IFeatureSelection;
			if (fs != null)
			{
				// The earlier selection is cleared so only the located feature stays selected.
				fs.Clear();
			}
			fs.Add(fe);

            // The map is centred on the feature's shape read as a point, then fully redrawn to
            // show the new selection.
            ZenroZo.FrameWork.Global.MapControl.CenterAt(fe.ShapeCopy as IPoint);
            ZenroZo.FrameWork.Global.MapControl.Refresh(esriViewDrawPhase.esriViewAll, Type.Missing,
                                          Type.Missing);
		}

		/// <summary>
		/// Converts a table read from a spreadsheet through FillModel, so an empty or null table
		/// gives null.
		/// </summary>
		public static List<TopoCheckItem> ImportExcel(DataTable pDt)
		{
			List<TopoCheckItem> list = new List<TopoCheckItem>();
			return MainForm.FillModel(pDt);
		}
	}
}
