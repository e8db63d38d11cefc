/*
 * An ArcGIS command lets the user pick a pipe survey database (.mdb or .dci) and loads it into the
 * shared state on SystemHandler.Instance. That state includes the pipe category collection, the
 * per-category parameter table names in SysConfig, the category tree, a database checker and the
 * schema-check grid. OnCreate enables the command only when the hook gives an active view. OnClick
 * runs the load as a series of progress-bar steps and stops at the first failed check.
 * SystemHandler.Instance.SysDB must already be set, because its Connection is read here but never
 * assigned.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.SystemUI;
using Elredex.Pipe.PipeCheck.BusinessModules;
using Elredex.Pipe.BaseBusiness;
using ESRI.ArcGIS.Controls;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    [Guid("866cc90b-5329-41b9-a67f-6f08fc71dc35")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.PipeCheck.Plugin.OpenPipeDatabaseCommand")]
    public sealed class OpenPipeDatabaseCommand : BaseCommand
    {
        #region COM Registration Function(s)
        [ComRegisterFunction()]
        [ComVisible(false)]
        static void RegisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryRegistration(registerType);
        }

        [ComUnregisterFunction()]
        [ComVisible(false)]
        static void UnregisterFunction(Type registerType)
        {
            // Required for ArcGIS Component Category Registrar support
            ArcGISCategoryUnregistration(registerType);
        }

        #region ArcGIS Component Category Registrar generated code
        /// <summary>
        /// Required method for ArcGIS Component Category registration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryRegistration(Type registerType)
        {
            // The doubled braces in the format string become literal braces, so a GUID g gives the
            // key HKEY_CLASSES_ROOT\CLSID\{g}, which is then added to both the ArcMap and the
            // controls command categories.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }

        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            // Builds the same key as registration, so unregistration removes exactly the entries
            // that registration added.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            MxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        #endregion
        #endregion

        /// <summary>
        /// Stays null whenever the command is disabled; it is assigned only in OnCreate.
        /// </summary>
        private IHookHelper m_hookHelper = null;
        public OpenPipeDatabaseCommand()
        {
            base.m_category = "加载数据"; //localizable text
            base.m_caption = "打开点线表";  //localizable text 
            base.m_message = "This should work in ArcMap/MapControl/PageLayoutControl";  //localizable text
            base.m_toolTip = "打开点线表";  //localizable text
            base.m_name = (this.GetType()).Name;   //unique id, non-localizable (e.g. "MyCategory_MyCommand")
            try
            {
                // The bitmap is an embedded resource named after the type, here
                // "OpenPipeDatabaseCommand.bmp"; if it is missing, the message is traced and the
                // base class keeps its default bitmap.
                string bitmapResourceName = this.GetType().Name + ".bmp";
                base.m_bitmap = new Bitmap(this.GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            if (hook == null)
                return;

            //Disable if there is no active view
            try
            {
                m_hookHelper = new HookHelperClass();
                m_hookHelper.Hook = hook;
                // A hook that has no active view is treated like a failed hook, so the command
                // ends up disabled.
                if (m_hookHelper.ActiveView == null)
                    m_hookHelper = null;
            }
            catch
            {
                m_hookHelper = null;
            }

            // Enabled only if the hook helper survived both the null check and the active-view
            // check.
            if (m_hookHelper == null)
                base.m_enabled = false;
            else
                base.m_enabled = true;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            #region 读取系统库和管线库
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Title = "选择要检查的管线数据库";
            openDialog.Filter = "测量管线数据文件(*.mdb)|*.mdb|测量管线数据文件(*.dci)|*.dci";
            // The dialog result is not read; a cancelled dialog leaves FileName empty, so the
            // method returns before any shared state is reset.
            openDialog.ShowDialog();
            if (openDialog.FileName == "")
                return;

            frmProgressBar bar = new frmProgressBar();
            bar.Show();
            // Seven matches the seven StepIt calls in this method, from "打开管线数据库" through
            // "管线数据库结构检查完毕！".
            bar.SetLength(7);
            try
            {
                // Clears the variables and control states left by any previously loaded database
                // before the new file is recorded.
                SystemHandler.Instance.ResetVars();
                SystemHandler.Instance.ResetControlStates();

                SystemHandler.Instance.FileName = openDialog.FileName;
                
                bar.StepIt("打开管线数据库");
                // Closes the previous database before the reference to it is replaced, so its
                // connection is released.
                if (SystemHandler.Instance.PipeDB != null)
                    SystemHandler.Instance.PipeDB.Close();

                SystemHandler.Instance.PipeDB = new PipeDB(openDialog.FileName, SystemHandler.Instance.GridBrowse);
                SystemHandler.Instance.PipeDB.Open();
                // When CheckReady is false, only the progress bar is closed and the method
                // returns; the new PipeDB object stays assigned on SystemHandler.
                if (!SystemHandler.Instance.PipeDB.CheckReady)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("非法的管线数据库，请检查！", "地下管线检查系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bar.Close();
                    return;
                }

                bar.StepIt("读取管线定义集合");
                SystemHandler.Instance.PipeColl = new PipeCatalogColl();
                // Category definitions are read using both connections: the pipe database first
                // and the system database second.
                SystemHandler.Instance.PipeColl.Fill(SystemHandler.Instance.PipeDB.Connection, SystemHandler.Instance.SysDB.Connection);
                if (SystemHandler.Instance.PipeColl.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选定的管线数据库没有要检查的管线类别，请检查！", "地下管线检查系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bar.Close();
                    return;
                }

                #region 读取管线检查参数表名
                // For each category name that is not yet in SysConfig.TableNameList, builds the
                // names of its parameter tables. Each name is the category Code followed by the
                // first column of one row, so Code "JS" and the value "_Param" give "JS_Param".
                // Names already present are kept from earlier loads. Any error for one category is
                // swallowed, so the remaining categories are still processed.
                foreach (PipeCatalog p in SystemHandler.Instance.PipeColl)
                {
                    try
                    {
                        if (!SysConfig.TableNameList.ContainsKey(p.Name))
                        {
                            List<string> TableNameList = new List<string>();
                            DataTable TableTemp = PipeParamConfig.GetInstance.GetTableName();
                            for (int i = 0; i < TableTemp.Rows.Count; i++)
                            {
                                string Currname = p.Code + TableTemp.Rows[i][0].ToString();
                                TableNameList.Add(Currname);
                            }
                            SysConfig.TableNameList.Add(p.Name, TableNameList);
                        }
                    }
                    catch { }
                }
                #endregion

                bar.StepIt("加载管线类别树");
                Util util = new Util();
                util.LoadPipeTree(SystemHandler.Instance.PipeTreeView, SystemHandler.Instance.PipeColl);

                bar.StepIt("创建管线数据库检查类");
                // Unlike PipeColl.Fill, the checker takes the system connection first and the pipe
                // connection second.
                SystemHandler.Instance.PipeDBCheck = new NewPipeDBCheck(SystemHandler.Instance.SysDB.Connection, SystemHandler.Instance.PipeDB.Connection);
                if (!SystemHandler.Instance.PipeDBCheck.CheckReady)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("初始化管线数据库检查失败，请检查！", "地下管线数据检查系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bar.Close();
                    return;
                }

                bar.StepIt("检查所有表的Schema");
                // The progress bar is passed into the schema check, and the returned result
                // becomes the grid's data source; RefreshDataSource then redraws the grid with it.
                SystemHandler.Instance.GridCheckStruct.DataSource = SystemHandler.Instance.PipeDBCheck.CheckTableSchema(bar);
                SystemHandler.Instance.GridCheckStruct.RefreshDataSource();

                #region 读取测区信息

                // An empty SurveyAreaTable closes the bar and returns without any message. In that
                // case the rule loading and root-node selection below are skipped.
                if (SystemHandler.Instance.PipeDBCheck.SurveyAreaTable != "")
                {
                    SurveyAreaInfo info = SystemHandler.Instance.PipeDB.GetSurveyAreaInfo(SystemHandler.Instance.PipeDBCheck.SurveyAreaTable);
                    if (info != null && info.AreaNO != "")
                    {
                        // Relabels the tree root with the area number; for example, AreaNO "01"
                        // gives "测区_01". The number is also stored in Tag.
                        SystemHandler.Instance.PipeTreeView.Nodes[0].Text = "测区_" + info.AreaNO;
                        SystemHandler.Instance.PipeTreeView.Nodes[0].Tag = info.AreaNO;
                    }
                }
                else
                {
                    bar.Close();
                    return;
                }

                #endregion

                #region 加载系统定义的规则

                bar.StepIt("读取系统定义的所有检查规则");
                // The rule collection is local and only its Count is checked; when it is empty,
                // the user is warned but loading still completes.
                NewRuleColl ruleColl = new NewRuleColl();
                ruleColl.Fill(SystemHandler.Instance.SysDB.Connection);
                if (ruleColl.Count == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("没有找到系统定义的检查规则！", "地下管线数据检查系统", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                #endregion

                bar.StepIt("管线数据库结构检查完毕！");
                bar.Close();

                //强制刷新
                Application.DoEvents();

                //激活树的第一个节点
                SystemHandler.Instance.PipeTreeView.SelectedNode = SystemHandler.Instance.PipeTreeView.Nodes[0];
            }
            catch (Exception e)
            {
                // Makes sure the progress bar is closed on any failure before the exception goes
                // back to the caller.
                bar.Close();
                throw e;
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// Adds TableName to the caller's list only when DbUtil finds that table in the currently
        /// open pipe database connection.
        /// </summary>
        private void GetTable(string TableName,ref List<string> TableNameList)
        {
            DbUtil dbUtil = new DbUtil();
            bool blsFind = dbUtil.TableRecordsetExists(SystemHandler.Instance.PipeDB.Connection, TableName);
            if (blsFind)
            {
                TableNameList.Add(TableName);
            }
        }
    }
}
