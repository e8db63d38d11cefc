using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using System;
using System.Windows.Forms;
using ComStructEnumLib;


namespace ZenroZo.DataExp
{
    /// <summary>
    /// 图形备份（备份至MDB）
    /// </summary>
    public partial class BacUpMdb : BaseCommand
    {
        private IMapControlDefault MapControl;

        public BacUpMdb()
        {
            MapControl = null;
        }

        #region Overriden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            try
            {
                // A hook of any other type leaves MapControl null, and the form opened on click
                // then receives null.
                if (hook is IMapControlDefault)
                {
                    MapControl = (IMapControlDefault)hook;
                }
            }
            catch
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            Global.OutputMessage(this, "图形数据备份： 进行SDE图形数据备份");
            FormExportFileGDB pFormBacGDB = new FormExportFileGDB();
            // The backup form (FormExportFileGDB: SDE layers extracted to a file geodatabase, which
            // RestorGDBClass brings back) gets the map control through a property, while the restore
            // forms below take it in their constructor.
            pFormBacGDB.MapControl = MapControl;
            pFormBacGDB.ShowDialog();
        }

        #endregion
    }

    /// <summary>
    /// 图形还原（还原SDE图形数据--GDB）
    /// </summary>
    public partial class RestorGDBClass : BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        public RestorGDBClass()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            // The as cast leaves m_pMapControl null for any other hook type, and that null is
            // passed to the restore form.
            this.m_pMapControl = hook as IMapControlDefault;
        }

        //响应实例
        public override void OnClick()
        {

            Global.OutputMessage(this, "图形数据还原： 进行SDE图形数据还原（GDB格式）");
            FormRestorGDB pFromRestorGDB = new FormRestorGDB(m_pMapControl);
            pFromRestorGDB.ShowDialog();
        }
    }

    /// <summary>
    /// 图形还原（还原SDE图形数据--MDB）
    /// </summary>
    public partial class RestorMDBClass : BaseCommand
    {
        private IMapControlDefault m_pMapControl;
        public RestorMDBClass()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            // Same as the GDB restore command: a hook that is not a map control becomes null.
            this.m_pMapControl = hook as IMapControlDefault;
        }

        //响应实例
        public override void OnClick()
        {

            Global.OutputMessage(this, "图形数据还原： 进行SDE图形数据还原（MDB格式）");
            FormRestorMdb pFromRestorMdb = new FormRestorMdb(m_pMapControl);
            pFromRestorMdb.ShowDialog();
        }
    }

}
