/*
 * Restores graphic data from a file geodatabase backup into the SDE workspace held by
 * Global.SdeFeatureWorkspace. The user first picks a .gdb path with the button editor, and the
 * path is kept in m_GdbFileName. The restore button then checks the path and asks for
 * confirmation. It points the focus map at a local temp mdb, opens the backup, and collects the
 * backup's feature datasets whose names appear in the DataSetList table. It then runs a
 * full-geodatabase data extraction into the SDE workspace. Afterwards the map's data source is set
 * back and the form closes.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;

using ComStructEnumLib;
using DevExpress.XtraEditors;
using DevExpress.Utils;


using ZenroZo.FrameWork;
using ZenroZo.Utility;
using AlsaRel;

namespace ZenroZo.DataExp
{
    public partial class FormRestorGDB : DevExpress.XtraEditors.XtraForm
    {
        private IMapControlDefault m_pMapControl;
        private IWorkspace m_GDBwsp=null;
        private string m_GdbFileName ;

        public FormRestorGDB(IMapControlDefault pMapControl)
        {
            // Starts empty rather than null, so the Trim check in the restore handler works before
            // any file is chosen.
            m_GdbFileName = "";
            InitializeComponent();
            m_pMapControl =pMapControl;
        }

        #region 选择gdb文件
        private void buttonEditPGB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            //打开文件库中GDB文件
            ZenroZo.RalveDex.DataFoldDialog form = new ZenroZo.RalveDex.DataFoldDialog("GDB");
            form.MultiSelect = false;
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.buttonEditPGB.Text = m_GdbFileName = form.FilePath[0].ToString();
                // The check ignores case, so data.GDB and data.gdb both pass. A rejected path
                // stays visible in the editor, but the stored name is cleared, which blocks the
                // restore.
                if (!m_GdbFileName.ToLower().EndsWith(".gdb"))
                {
                    m_GdbFileName = "";
                    XtraMessageBox.Show("请重新选择正确格式的文件！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region 数据恢复
        private void simpleButton_Back_Click(object sender, EventArgs e)
        {
            if (m_GdbFileName.Trim() == "")
            {
                XtraMessageBox.Show("待还原图形数据库文件未指定，先指定再操作！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Answering No stops before the map's data source is touched.
            if (XtraMessageBox.Show("数据库恢复操作不可逆，是否继续？", "消息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            //将地图的数据源修改为临时mdb
             IMap pTemp=m_pMapControl.ActiveView.FocusMap;
             // The map is pointed at the local temp mdb before extraction, so its layers are not
             // reading the SDE data while it is replaced. The map is restored after the extract
             // or when the backup cannot be opened or extracted.
             Global.setDataSource(Application.StartupPath + "\\Project\\temp\\data.mdb", ref pTemp);

            //创建目标工作空间属性
            IWorkspaceName pDataWorkspaceName = new WorkspaceNameClass();
            // The extraction target is the SDE workspace's own name, read through
            // IDataset.FullName. This replaces the WorkspaceNameClass created above.
            IDataset pDataset = Global.SdeFeatureWorkspace as IDataset;
            pDataWorkspaceName = pDataset.FullName as IWorkspaceName;

            #region 打开GDB文件
            IWorkspaceFactory pWorkspacefac;
            try
            {
                pWorkspacefac = new ESRI.ArcGIS.DataSourcesGDB.FileGDBWorkspaceFactoryClass();
                // If the backup cannot be opened, the error is shown and m_GDBwsp is cleared.
                m_GDBwsp = pWorkspacefac.OpenFromFile(m_GdbFileName, 0);
            }
            catch (Exception ex)
            {
                m_GDBwsp = null;
                XtraMessageBox.Show(ex.ToString());
                Global.setDataSource(ref pTemp);
            }

            #endregion

            // When the backup failed to open, nothing more runs; the catch above has already set
            // the map's source back.
            if (m_GDBwsp != null)
            {
                #region 获取要素数据集列表中用到的要素数据集(这里使用时应数据原始的本名（即无SDE.前缀）名）
                string strSql="select distinct(DATASETFULLNAME) from  DataSetList ";
                // Only feature datasets named in DataSetList are restored. Other datasets in the
                // backup are skipped.
                DataTable pTableList = DbUtil.GetInstance.GetDBTable(strSql);
                IEnumDataset pGDBEnumDataset = m_GDBwsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                #endregion

                if (pGDBEnumDataset != null)
                {

                    IEnumNameEdit pRepEnumName = new NamesEnumeratorClass();
                    IFeatureDataset pGDBDataset = pGDBEnumDataset.Next() as IFeatureDataset;
                   
                    while (pGDBDataset != null)
                    {
                        foreach (DataRow pRow in pTableList.Rows)
                        {
                            // Both names are compared in upper case. ComClass.SdeSeverPre is
                            // removed from the upper-cased backup name, so the prefix is removed
                            // only where it matches that case. Example: a row holding roads
                            // matches a backup dataset named Roads.
                            if (pRow["DATASETFULLNAME"].ToString().ToUpper() == pGDBDataset.Name.ToUpper().Replace(ComClass.SdeSeverPre,""))
                            {
                                //把要素数据集添加进要素列表
                                pRepEnumName.Add(pGDBDataset.FullName);
                                // Stopping at the first match adds each backup dataset at most
                                // once.
                                break;
                            }
                        }
                        pGDBDataset = pGDBEnumDataset.Next() as IFeatureDataset;
                    }


                    try
                    {
                        IReplicaDescription pDescription = new ReplicaDescriptionClass();
                        pDescription.ReplicaModelType = esriReplicaModelType.esriModelTypeFullGeodatabase;
                        pDescription.Init(pRepEnumName as IEnumName, pDataWorkspaceName, true, esriDataExtractionType.esriDataExtraction);

                        IReplicaFilterDescriptionEdit pFilterDesc = pDescription as IReplicaFilterDescriptionEdit;
                        IDataExtraction pDataExt = new DataExtractionClass();
                        WaitDialogForm frmWarm = new WaitDialogForm("正在还原数据库..........");
                        // Lets the wait dialog paint before Extract blocks the UI thread.
                        Application.DoEvents();
                        pDataExt.Extract(pDescription, true);
                        frmWarm.Close();
                        frmWarm.Dispose();

                        Manger.AddLogInfo("进行图形数据恢复");
                        XtraMessageBox.Show("成功还原空间数据库！");

                        // The map's source is set back and the form closed only after a successful
                        // extract. On failure the form stays open after the message.
                        Global.setDataSource(ref pTemp);
                        this.Close();
                        
                    }
                    catch (Exception ex)
                    {
                        XtraMessageBox.Show(ex.Message, "提示信息");
                        Global.setDataSource(ref pTemp);
                    }
                }
            }
        }
        #endregion

    }
}
