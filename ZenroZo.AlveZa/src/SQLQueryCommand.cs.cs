/*
 * Command that opens the custom attribute-query window for the hooked map control, allowing only
 * one open window at a time. A second click while that window is alive shows a notice and returns.
 * Once the window has been closed and disposed, the next click builds a new one.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using System.Data.OracleClient;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Controls;
using DCIWindows;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System;
using ComStructEnumLib;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using Elredex.Pipe.PipeCheck.BusinessModules;
using System.Xml.Serialization;
using DevExpress.XtraPrinting;
using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// Summary description for SQLQueryCommand.
    /// </summary>
    [Guid("a7a85886-1549-4150-ae43-0e57f9d09f24")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("AlveZa.SQLQueryCommand")]
    public class SQLQueryCommand : BaseCommand
    {
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

        private SQLQueryUI mtForm;

        public SQLQueryCommand()
        {
            base.m_name = "SQLQueryCommand";   //unique command name
            m_pMapControl = null;
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            m_name = "SQLQueryCommand";   //unique command name

             // Any hook that is not a map control leaves m_pMapControl null, and the query window
             // is then built with null.
             if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
                m_pMapControl = (ESRI.ArcGIS.Controls.IMapControlDefault)hook;
        }

        public override void OnClick()
        {
            Global.OutputMessage(this, "自定义属性查询: 通过设置各种条件关系，精确地查询实体");
            // IsDisposed turns true once the modeless window has been closed, which frees the slot
            // for a new window.
            if (mtForm != null && !mtForm.IsDisposed)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("该功能已经启动，无需重新开启!", "提示");
                return;
            }
            mtForm = new SQLQueryUI(m_pMapControl,true);
            mtForm.Show();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fixed text, independent of the name set in the constructor and OnCreate.
        /// </summary>
        public override string Caption
        {
            get
            {
                return "SQLquery";
            }
        }
        #endregion

    }
}
