/*
 * Adds an ArcGIS command that runs the attribute check over the loaded pipe collection and shows
 * the results in six grids. OnClick shows a progress form and loads the rule collection from the
 * system database connection. It then passes the pipe collection, the rules and the progress form
 * to the shared checker, and calls FillCheckResult to reload every result grid from the result
 * table in that same database. All state other than the hook comes from the SystemHandler
 * singleton, and Enabled reads only that state. The COM register functions add the class to the
 * ArcMap and control command categories.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using Elredex.Framework;
using Elredex.Pipe.PipeCheck.BusinessModules;
using System.Data.OleDb;
using System.Data;

namespace Elredex.Pipe.PipeCheck.Plugin
{
    /// <summary>
    /// Summary description for PropertyCheckCommand.
    /// </summary>
    [Guid("00a169e0-39b7-4154-8f45-96fef8b22f73")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Elredex.Pipe.PipeCheck.Plugin.PropertyCheckCommand")]
    public sealed class PropertyCheckCommand : BaseCommand
    {
        #region COM Registration Function(s)
        /// <summary>
        /// COM calls this when the assembly is registered; it hands off to the category
        /// registration below so ArcGIS hosts can list the command.
        /// </summary>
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
            // The doubled braces in the format string emit literal braces, so the key ends with
            // the GUID wrapped in curly braces, which is the form used under CLSID.
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            // Registering in both the ArcMap and the Engine control command categories lets either
            // kind of host offer the command.
            MxCommands.Register(regKey);
            ControlsCommands.Register(regKey);
        }
        /// <summary>
        /// Required method for ArcGIS Component Category unregistration -
        /// Do not modify the contents of this method with the code editor.
        /// </summary>
        private static void ArcGISCategoryUnregistration(Type registerType)
        {
            string regKey = string.Format("HKEY_CLASSES_ROOT\\CLSID\\{{{0}}}", registerType.GUID);
            // Removes the same two category entries that registration added, using an identical
            // key.
            MxCommands.Unregister(regKey);
            ControlsCommands.Unregister(regKey);
        }

        #endregion
        #endregion

        /// <summary>
        /// Holds the host hook wrapper from OnCreate; it is null when creation failed or the host
        /// has no active view.
        /// </summary>
        private IHookHelper m_hookHelper = null;
        public PropertyCheckCommand()
        {
            m_category = "数据检查";
            m_caption = "属性检查";
            m_message = "This should work in ArcMap/MapControl/PageLayoutControl";
            m_toolTip = "属性检查";
            m_name = this.GetType().Name;
            try
            {
                // The icon is an embedded resource named after the class, e.g.
                // PropertyCheckCommand.bmp; if it is missing, the exception is only traced and the
                // command appears without an image.
                string bitmapResourceName = this.GetType().Name + ".bmp";
                m_bitmap = new Bitmap(this.GetType(), bitmapResourceName);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine(ex.Message, "Invalid Bitmap");
            }
        }

        public override void OnCreate(object hook)
        {
            // With a null hook the method returns before m_enabled is set, so m_enabled keeps its
            // base default.
            if (hook == null)
                return;

            try
            {
                m_hookHelper = new HookHelperClass();
                m_hookHelper.Hook = hook;
                // A hook that is not a map or layout host gives no active view, which is treated
                // the same as a hook that threw.
                if (m_hookHelper.ActiveView == null)
                {
                    m_hookHelper = null;
                }
            }
            catch
            {
                m_hookHelper = null;
            }

            // m_enabled records whether a view was found, but the Enabled override below decides
            // availability from SystemHandler state only.
            if (m_hookHelper == null)
                m_enabled = false;
            else
                m_enabled = true;
        }

        public override void OnClick()
        {
            //属性检查
            frmProgressBar propBar = new frmProgressBar();
            try
            {
                // The progress form is shown modeless before the rules load, so the checker can
                // report progress through it.
                propBar.Show();

                //规则集合对象
                NewRuleColl ruleColl = new NewRuleColl();
                // Rules are read from the system database on every click, so edits to the rule
                // table take effect on the next run.
                ruleColl.Fill(BusinessModules.SystemHandler.Instance.SysDB.Connection);

                // Check receives the same progress form, and the grids are reloaded only after it
                // returns, so they show this run.
                BusinessModules.SystemHandler.Instance.PipeDBCheck.Check(BusinessModules.SystemHandler.Instance.PipeColl, ruleColl,propBar);

                FillCheckResult();

            }
            catch (Exception ex)
            {
                // On failure the progress form is closed before the exception is rethrown to the
                // host.
                propBar.Close();
                throw ex;
            }
        }

        public override bool Enabled
        {
            get
            {
                // The command is available only when the pipe collection, the pipe database and
                // the checker all exist; any one of them being null disables it.
                if (BusinessModules.SystemHandler.Instance.PipeColl == null || BusinessModules.SystemHandler.Instance.PipeDB == null || BusinessModules.SystemHandler.Instance.PipeDBCheck == null)
                    return false;
                else
                    return true;
            }
        }

        //填充属性检查结果集
        private void FillCheckResult()
        {
            // Each region repeats the same steps for one result kind: clear the grid, query the
            // rows whose result type matches, bind the new table and refresh the grid.
            try
            {
                #region 管点
                // Clearing first means that a grid whose query fails is left empty instead of
                // showing rows from an earlier run.
                BusinessModules.SystemHandler.Instance.GridCheckPoint.DataSource = null;
                DataSet pointResults = new DataSet("result");
                // Type '1' rows are point results. The line type column is aliased to point type
                // and the start point column to point number, so the grid columns take these
                // names.
                string sql = "Select 管线类型 as 管点类型,规则编码,检查项,起始点号 as 管点编号,错误信息,提示信息 from 检查结果表 WHERE 成果类型='1'";
                OleDbDataAdapter pointAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                // Fill opens the shared connection if it is closed and returns it to its prior
                // state afterward.
                pointAdapter.Fill(pointResults, "管点结果表");
                BusinessModules.SystemHandler.Instance.GridCheckPoint.DataSource = pointResults.Tables["管点结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckPoint.RefreshDataSource();
                pointAdapter.Dispose();
                #endregion
                #region 管线
                BusinessModules.SystemHandler.Instance.GridCheckLine.DataSource = null;
                DataSet lineResults = new DataSet("result2");
                // Type '2' line results keep both the start and the end point columns, each under
                // its own alias.
                sql = "Select 管线类型 ,规则编码,检查项,起始点号 as 起点点号,终止点号 as 终点点号,错误信息,提示信息 from 检查结果表  WHERE 成果类型='2'";
                OleDbDataAdapter lineAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                lineAdapter.Fill(lineResults, "管线结果表");
                BusinessModules.SystemHandler.Instance.GridCheckLine.DataSource = lineResults.Tables["管线结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckLine.RefreshDataSource();
                lineAdapter.Dispose();
                #endregion
                #region 辅助点
                BusinessModules.SystemHandler.Instance.GridCheckAssPoint.DataSource = null;
                DataSet assistPointResults = new DataSet("result3");
                // Type '3' uses the same columns and aliases as the type '1' point query.
                sql = "Select 管线类型 as 管点类型,规则编码,检查项,起始点号 as 管点编号,错误信息,提示信息 from 检查结果表 WHERE 成果类型='3'";
                OleDbDataAdapter assistPointAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                assistPointAdapter.Fill(assistPointResults, "辅助点结果表");
                BusinessModules.SystemHandler.Instance.GridCheckAssPoint.DataSource = assistPointResults.Tables["辅助点结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckAssPoint.RefreshDataSource();
                assistPointAdapter.Dispose();
                #endregion
                #region 辅助线
                BusinessModules.SystemHandler.Instance.GridCheckAssLine.DataSource = null;
                DataSet assistLineResults = new DataSet("result4");
                // Type '4' uses the same columns and aliases as the type '2' line query.
                sql = "Select 管线类型 ,规则编码,检查项,起始点号 as 起点点号,终止点号 as 终点点号,错误信息,提示信息 from 检查结果表 WHERE 成果类型='4'";
                OleDbDataAdapter assistLineAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                assistLineAdapter.Fill(assistLineResults, "辅助线结果表");
                BusinessModules.SystemHandler.Instance.GridCheckAssLine.DataSource = assistLineResults.Tables["辅助线结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckAssLine.RefreshDataSource();
                assistLineAdapter.Dispose();
                #endregion
                #region 点注记
                BusinessModules.SystemHandler.Instance.GridCheckMark.DataSource = null;
                DataSet pointNoteResults = new DataSet("result5");
                // For type '5' rows the start point column holds the note text, so it is aliased
                // as note content.
                sql = "Select 管线类型 as 管点类型,规则编码,检查项,起始点号 as 注记内容,错误信息,提示信息 from 检查结果表 WHERE 成果类型='5'";
                OleDbDataAdapter pointNoteAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                pointNoteAdapter.Fill(pointNoteResults, "点注记结果表");
                BusinessModules.SystemHandler.Instance.GridCheckMark.DataSource = pointNoteResults.Tables["点注记结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckMark.RefreshDataSource();
                pointNoteAdapter.Dispose();
                #endregion
                #region 线注记
                BusinessModules.SystemHandler.Instance.GridCheckText.DataSource = null;
                DataSet lineNoteResults = new DataSet("result6");
                // Type '6' uses the same note-content alias but keeps the line type column under
                // its own name.
                sql = "Select 管线类型,规则编码,检查项,起始点号 as 注记内容,错误信息,提示信息 from 检查结果表 WHERE 成果类型='6'";
                OleDbDataAdapter lineNoteAdapter = new OleDbDataAdapter(sql, BusinessModules.SystemHandler.Instance.SysDB.Connection);
                lineNoteAdapter.Fill(lineNoteResults, "线注记结果表");
                BusinessModules.SystemHandler.Instance.GridCheckText.DataSource = lineNoteResults.Tables["线注记结果表"];
                BusinessModules.SystemHandler.Instance.GridCheckText.RefreshDataSource();
                lineNoteAdapter.Dispose();
                #endregion

                // DoEvents lets the rebound grids repaint before control goes back to the host.
                System.Windows.Forms.Application.DoEvents();

            }
            catch (OleDbException ex)
            {
                // Only database errors are caught and shown here. Grids filled before the failure
                // keep their new rows, and any other exception goes to the caller.
                MessageBoxUtils.ShowErrorMessageOK(ex.Message);
            }
        }
    }

}
