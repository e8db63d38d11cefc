/*
 * Acts as one shared holder for a pipe check session. It keeps the open pipe database, its
 * catalogue collection and checker, the map, the system database, the file name and table type,
 * and the tree and grid controls that display results. Instance creates the single object lazily,
 * and callers place controls and data objects on it through the settable properties. Two events
 * pass tab page index changes from ChangeSelectedTabPage and ChangeSelectedTabPageDown on to their
 * subscribers.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using DevExpress.XtraGrid;
using ESRI.ArcGIS;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
    public class SystemHandler
    {
        private PipeDB m_PipeDB;
        private NewPipeDBCheck m_PipeDBCheck;
        private SystemDB m_SysDB;

        /// <summary>
        /// Handler shape for OnTabPageIndexChanged; the int is the tab page index given to
        /// ChangeSelectedTabPage.
        /// </summary>
        public delegate void OnTabPageIndexChangedHandler(int index);

        // 定义事件处理程序
        public event OnTabPageIndexChangedHandler OnTabPageIndexChanged;
        /// <summary>
        /// 检查面的控件
        /// </summary>
        /// <param name="index"></param>
        public void ChangeSelectedTabPage(int index)
        {
            // With no subscribers the event field is null, and the call does nothing.
            if (OnTabPageIndexChanged != null)
            {
                OnTabPageIndexChanged(index);
            }
        }

        /// <summary>
        /// A separate delegate type with the same signature as OnTabPageIndexChangedHandler. Only
        /// OnTabPageIndexChangedDown uses it, so handlers for the two events are declared with
        /// different types.
        /// </summary>
        public delegate void OnTabPageIndexChangedHandlerDown(int index);

        // 定义事件处理程序
        public event OnTabPageIndexChangedHandlerDown OnTabPageIndexChangedDown;
        /// <summary>
        /// 检查面的属性信息
        /// </summary>
        /// <param name="index"></param>
        public void ChangeSelectedTabPageDown(int index)
        {
           // Same pattern as ChangeSelectedTabPage: the index reaches only handlers of the Down
           // event, and nothing happens when none are attached.
           if (OnTabPageIndexChangedDown != null)
            {
                OnTabPageIndexChangedDown(index);
            }
        }
        
        /// <summary>
        /// 重置控件的状态
        /// </summary>
        public void ResetControlStates()
        {
            // PipeTreeView and every grid below must be assigned first. A null one throws a
            // NullReferenceException and stops the clears that follow it.
            PipeTreeView.Nodes.Clear();

            // Setting DataSource to null unbinds the data, so each grid shows no rows.
            // GridCollision is not among the nine grids cleared here and keeps its data source.
            GridBrowse.DataSource = null;
            GridCheckStruct.DataSource = null;
            GridCheckPoint.DataSource = null;
            GridCheckLine.DataSource = null;
            GridCheckAssPoint.DataSource = null;
            GridCheckAssLine.DataSource = null;
            GridCheckMark.DataSource = null;
            GridCheckText.DataSource = null;
            gridCheckTopo.DataSource = null;
        }

        /// <summary>
        /// Releases the open pipe database, the catalogue collection and its checker. It does not touch the
        /// controls, so ResetControlStates has to be called as well.
        /// </summary>
        public void ResetVars()
        {
            // If Close throws, the exception is discarded and PipeDB keeps its reference, because
            // the null assignment is skipped. PipeColl and PipeDBCheck are still cleared below.
            try
            {
                if (PipeDB != null)
                {
                    PipeDB.Close();
                    PipeDB = null;
                }
            }
            catch
            {
            }
            // Only the references are dropped here; unlike PipeDB, no close call is made on these
            // objects.
            PipeColl = null;
            PipeDBCheck = null;

        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public GridControl GridBrowse
        {
            get { return gridBrowse; }
            set { gridBrowse = value; }
        }

        public GridControl GridCheckAssLine
        {
            get { return gridCheckAssLine; }
            set { gridCheckAssLine = value; }
        }

        public GridControl GridCheckAssPoint
        {
            get { return gridCheckAssPoint; }
            set { gridCheckAssPoint = value; }
        }

        /// <summary>
        /// 线数据
        /// </summary>
        public GridControl GridCheckLine
        {
            get { return gridCheckLine; }
            set { gridCheckLine = value; }
        }

        /// <summary>
        /// 注记控件
        /// </summary>
        public GridControl GridCheckMark
        {
            get { return gridCheckMark; }
            set { gridCheckMark = value; }
        }

       /// <summary>
       /// 点数据
       /// </summary>
        public GridControl GridCheckPoint
        {
            get { return gridCheckPoint; }
            set { gridCheckPoint = value; }
        }

        /// <summary>
        /// 附属物数据
        /// </summary>
        public GridControl GridCheckStruct
        {
            get { return gridCheckStruct; }
            set { gridCheckStruct = value; }
        }

        /// <summary>
        /// 文字点数据
        /// </summary>
        public GridControl GridCheckText
        {
            get { return gridCheckText; }
            set { gridCheckText = value; }
        }

        /// <summary>
        /// Backed by gridCheckTopoControl; ResetControlStates clears it along with the other check
        /// grids.
        /// </summary>
        public GridControl gridCheckTopo
        {
            get { return gridCheckTopoControl; }
            set { gridCheckTopoControl = value; }
        }

        /// <summary>
        /// 碰撞检查结果表格（PipeCollision 的结果）
        /// </summary>
        public GridControl GridCollision
        {
            get { return gridCollision; }
            set { gridCollision = value; }
        }
        
        /// <summary>
        /// 获取一个单例
        /// </summary>
        public static SystemHandler Instance
        {
            get
            {
                // The first null check skips the lock once the instance exists. The second check,
                // inside the lock, stops two threads that both saw null from each creating an
                // object.
                if (mInstance == null)
                {
                    lock (lockAssistant)
                    {
                        if (mInstance == null)
                        {
                            mInstance = new SystemHandler();
                        }
                    }
                }
                return mInstance;
            }
        }
        
        /// <summary>
        /// 管线点库中的点、线、图层的集合
        /// </summary>
        public PipeCatalogColl PipeColl
        {
            get { return pipeColl; }
            set { pipeColl = value; }
        }

        /// <summary>
        /// Set by callers when a database is opened; ResetVars closes it and sets it back to null.
        /// </summary>
        public PipeDB PipeDB
        {
            get { return pipeDB; }
            set { pipeDB = value; }
        }

        public NewPipeDBCheck PipeDBCheck
        {
            get { return pipeDBCheck; }
            set { pipeDBCheck = value; }
        }

        public PipeMap PipeMap
        {
            get { return pipeMap; }
            set { pipeMap = value; }
        }

        public TreeView PipeTreeView
        {
            get { return pipeTreeView; }
            set { pipeTreeView = value; }
        }

        public SystemDB SysDB
        {
            get { return sysDB; }
            set { sysDB = value; }
        }

        /// <summary>
        /// 当前预检查表类型
        /// </summary>
        public string TableType
        {
            get { return tableType; }
            set { tableType = value; }
        }
        
        /// <summary>
        /// A private lock object, so outside code cannot lock on it and hold up instance creation.
        /// </summary>
        private static readonly object lockAssistant = new Object();
        private static SystemHandler mInstance = null;

        /// <summary>
        /// Private, so Instance is the only way to get a SystemHandler.
        /// </summary>
        private SystemHandler()
        {
        }

        private string fileName;

        private GridControl gridBrowse;

        private GridControl gridCheckAssLine;

        private GridControl gridCheckAssPoint;

        private GridControl gridCheckLine;

        private GridControl gridCheckMark;

        private GridControl gridCheckPoint;

        private GridControl gridCheckStruct;

        private GridControl gridCheckText;

        private GridControl gridCheckTopoControl;

        private GridControl gridCollision;

        private PipeCatalogColl pipeColl;

        private PipeDB pipeDB;

        private NewPipeDBCheck pipeDBCheck;

        private PipeMap pipeMap;

        private TreeView pipeTreeView;

        private SystemDB sysDB;

        private string tableType;
    }
}
