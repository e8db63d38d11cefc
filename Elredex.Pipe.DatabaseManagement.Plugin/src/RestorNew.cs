/*
 * Restores spatial data into the workspace held by Global.SdeFeatureWorkspace from a backup the
 * user chooses, either a file geodatabase folder or a personal Access database.
 * buttonEditPGB_ButtonClick records the source path for the option selected in radioGroup1, and
 * simpleButton1_Click runs the restore for that same option. Both restore paths point the map at a
 * temporary data.mdb, open the source workspace and keep only the source feature datasets whose
 * names appear in the DataSetList table. They then run a data extraction into the target
 * workspace, and point the map back through Global.setDataSource on success and when opening or
 * extraction fails.
 */
using System;
using DevExpress.Utils;
using ESRI.ArcGIS.Controls;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using ESRI.ArcGIS.DataSourcesGDB;
using ComStructEnumLib;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Carto;
using ZenroZo.RalveDex;
using System.Data;
using AlsaRel;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 功能：完成图形数据的恢复功能
    /// </summary>
    public partial class RestorNew : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Source Access workspace for the MDB option. It is reset to null before each open, so a
        /// failed open is detected by the null check that follows.
        /// </summary>
        private IWorkspace pMDBwsp = null;
        /// <summary>
        /// Target workspace for the MDB option, taken from Global.SdeFeatureWorkspace each time a
        /// restore starts, together with its edit interface below.
        /// </summary>
        private IWorkspace pSDEwsp = null;
        /// <summary>
        /// Source file geodatabase workspace, reset to null before each open in the same way as
        /// pMDBwsp.
        /// </summary>
        private IWorkspace pGDBwsp = null;
        /// <summary>
        /// Path of the chosen .mdb file. It stays empty until a file is picked, and an empty value
        /// blocks the MDB restore.
        /// </summary>
        private string MdbFileName = "";
        /// <summary>
        /// Path of the chosen .gdb folder. It is cleared again when the picked folder does not end
        /// in .gdb, and the GDB restore then refuses to run.
        /// </summary>
        private string m_GdbFileName = "";
        private IWorkspaceEdit pSDEwspEdit = null;

        /// <summary>
        /// Use this constructor for restores: simpleButton1_Click reads the focus map through
        /// m_pMapControl, which the parameterless constructor does not assign.
        /// </summary>
        public RestorNew(IMapControlDefault pMapControl)
        {
            InitializeComponent();
            m_pMapControl = pMapControl;
        }

        public RestorNew()
        {
            InitializeComponent();
        }

        private void RestorNew_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Index 0 of radioGroup1 is the GDB item and index 1 is the MDB item, following the order
        /// in which the items were added. The GDB path checks the file name before asking for
        /// confirmation; the MDB path asks first and checks afterwards.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (radioGroup1.SelectedIndex == 0)
            {
                if (m_GdbFileName.Trim() == "")
                {
                    XtraMessageBox.Show("待还原图形数据库文件未指定，先指定再操作！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (XtraMessageBox.Show("数据库恢复操作不可逆，是否继续？", "消息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                IMap pMap = m_pMapControl.ActiveView.FocusMap;

                // The map is pointed at the temporary data.mdb before extraction. It is pointed
                // back with Global.setDataSource(ref pMap) after the restore, and also when the
                // workspace cannot be opened or the extraction fails.
                Global.setDataSource(Application.StartupPath + "\\Project\\temp\\data.mdb", ref pMap);
                IWorkspaceName pWSName = new WorkspaceNameClass();
                // The target is the workspace behind Global.SdeFeatureWorkspace. The replica
                // description receives its name object, not the workspace itself.
                IDataset pDataset = Global.SdeFeatureWorkspace as IDataset;
                pWSName = pDataset.FullName as IWorkspaceName;

                //创建一个数据库空间的工作空间
                try
                {
                    IWorkspaceFactory pWorkSpaceFactory;

                    pWorkSpaceFactory = new FileGDBWorkspaceFactoryClass();
                    pGDBwsp = null;
                    // If OpenFromFile throws, the catch shows the error and points the map back.
                    // pGDBwsp then stays null, so the rest of the restore is skipped.
                    pGDBwsp = pWorkSpaceFactory.OpenFromFile(m_GdbFileName, 0);
                }
                catch (Exception eError)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show(eError.ToString());
                    Global.setDataSource(ref pMap);
                }
                if (pGDBwsp != null)
                {
                    // DataSetList lists the datasets the restore may write; any source dataset not
                    // listed there is left out of the extraction.
                    string stSql = "select distinct(DATASETFULLNAME) from  DataSetList ";
                    System.Data.DataTable dtCurDataSet = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(stSql);
                    IEnumDataset pEnumDataset = pGDBwsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                    if (pEnumDataset != null)
                    {
                        IEnumNameEdit pEnumName = new NamesEnumeratorClass();
                        IFeatureDataset pCurDataset = pEnumDataset.Next() as IFeatureDataset;

                        while (pCurDataset != null)
                        {
                            foreach (System.Data.DataRow dr in dtCurDataSet.Rows)
                            {

                                // Both sides are upper-cased, and ComClass.SdeSeverPre is removed
                                // from the source name. For example, a row "Pipe" matches a source
                                // dataset named "pipe". The break adds each source dataset at most
                                // once even if several rows match.
                                if (dr["DATASETFULLNAME"].ToString().ToUpper() == pCurDataset.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""))
                                {
                                    pEnumName.Add(pCurDataset.FullName);
                                    break;
                                }
                            }
                            pCurDataset = pEnumDataset.Next() as IFeatureDataset;
                        }
                        try
                        {
                            IReplicaDescription pReplicaDescription = new ReplicaDescriptionClass();
                            pReplicaDescription.ReplicaModelType = esriReplicaModelType.esriModelTypeCustom;
                            // The "true" argument together with esriDataExtraction is what Init
                            // receives. Only the datasets gathered in pEnumName are included, and
                            // an empty enumerator gives a description with nothing in it.
                            pReplicaDescription.Init(pEnumName as IEnumName, pWSName, true, esriDataExtractionType.esriDataExtraction);
                            IReplicaFilterDescriptionEdit pReplicaFilter;
                            pReplicaFilter = pReplicaDescription as IReplicaFilterDescriptionEdit;

                            IDataExtraction pDataExt = new DataExtractionClass();

                            using (WaitDialogForm wait = new WaitDialogForm("正在还原数据库.........."))
                            {
                                // Lets the wait dialog paint before Extract holds the UI thread
                                // for the whole extraction.
                                Application.DoEvents();
                                pDataExt.Extract(pReplicaDescription, true);
                                wait.Close();
                            }

                            //记录日志
                            AlsaRel.Manger.AddLogInfo("进行图形数据恢复");

                            XtraMessageBox.Show("成功还原空间数据库！");
                            // The log entry, the success message and closing the dialog happen
                            // only after Extract returns without throwing.
                            Global.setDataSource(ref pMap);
                            Close();
                        }
                        catch (Exception eError)
                        {
                            // On failure the dialog stays open and the map is pointed back.
                            XtraMessageBox.Show(eError.Message, "提示信息");
                            Global.setDataSource(ref pMap);
                            return;
                        }
                    }
                }
            }
            else
            {
                if (XtraMessageBox.Show("数据库恢复操作不可逆，是否继续？", "消息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                if (MdbFileName.Trim() == "")
                {
                    XtraMessageBox.Show("待还原图形数据库文件未指定，先指定再操作！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                IMap pMap = m_pMapControl.ActiveView.FocusMap;
                Global.setDataSource(Application.StartupPath + "\\Project\\temp\\data.mdb", ref pMap);
                pSDEwsp = Global.SdeFeatureWorkspace as IWorkspace;
                pSDEwspEdit = pSDEwsp as IWorkspaceEdit;
                if (pSDEwsp != null)
                {
                    bool Flag = true;
                    // An open edit session on the target is ended with StopEditing(false), which
                    // discards its unsaved edits, before the extraction. Declining sets Flag
                    // false, points the map back and ends without restoring.
                    if (pSDEwspEdit.IsBeingEdited())
                    {
                        if (XtraMessageBox.Show("数据库正在被编辑是否继续恢复数据", "提示信息", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question) == DialogResult.OK)
                        {
                            Flag = true;
                            pSDEwspEdit.StopEditing(false);
                        }
                        else
                        {
                            Flag = false;
                            Global.setDataSource(ref pMap);
                        }
                    }
                    if (Flag)
                    {
                        IEnumDataset pEnumDataset = pSDEwsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                        IFeatureDataset pCurDataset = pEnumDataset.Next() as IFeatureDataset;

                        IWorkspaceName pWSName = new WorkspaceNameClass();
                        IDataset pDataset = pSDEwsp as IDataset;
                        pWSName = pDataset.FullName as IWorkspaceName;

                        //创建一个数据库空间的工作空间
                        try
                        {
                            string strPersonalDBPath = MdbFileName;
                            IWorkspaceFactory pWorkSpaceFactory;

                            pWorkSpaceFactory = new AccessWorkspaceFactoryClass();
                            // A failed open leaves pMDBwsp null.
                            pMDBwsp = null;
                            pMDBwsp = pWorkSpaceFactory.OpenFromFile(strPersonalDBPath, 0);
                        }
                        catch (Exception eError)
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(eError.ToString());
                            Global.setDataSource(ref pMap);
                        }
                        if (pMDBwsp != null)
                        {
                            string stSql = "select distinct(DATASETFULLNAME) from  DataSetList ";
                            System.Data.DataTable dtCurDataSet = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(stSql);
                            IEnumDataset pEnumDatasetSource = pMDBwsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                            if (pEnumDatasetSource != null)
                            {
                                IEnumNameEdit pEnumName = new NamesEnumeratorClass();
                                IFeatureDataset pCurDatasetSource = pEnumDatasetSource.Next() as IFeatureDataset;

                                while (pCurDatasetSource != null)
                                {
                                    foreach (System.Data.DataRow dr in dtCurDataSet.Rows)
                                    {

                                        // Uses the same matching as the GDB path: names are
                                        // upper-cased, and ComClass.SdeSeverPre is removed from
                                        // the source name only.
                                        if (dr["DATASETFULLNAME"].ToString().ToUpper() == pCurDatasetSource.Name.ToUpper().Replace(ComClass.SdeSeverPre, ""))
                                        {

                                            pEnumName.Add(pCurDatasetSource.FullName);
                                            break;
                                        }
                                    }
                                    pCurDatasetSource = pEnumDatasetSource.Next() as IFeatureDataset;
                                }
                                try
                                {
                                    IReplicaDescription pReplicaDescription = new ReplicaDescriptionClass();
                                    pReplicaDescription.ReplicaModelType = esriReplicaModelType.esriModelTypeCustom;
                                    pReplicaDescription.Init(pEnumName as IEnumName, pWSName, true, esriDataExtractionType.esriDataExtraction);
                                    IReplicaFilterDescriptionEdit pReplicaFilter;
                                    pReplicaFilter = pReplicaDescription as IReplicaFilterDescriptionEdit;

                                    IDataExtraction pDataExt = new DataExtractionClass();

                                    using (WaitDialogForm wait = new WaitDialogForm("正在还原数据库.........."))
                                    {
                                        Application.DoEvents();
                                        pDataExt.Extract(pReplicaDescription, true);
                                        wait.Close();
                                    }

                                    //记录日志
                                    AlsaRel.Manger.AddLogInfo("进行图形数据恢复");

                                    XtraMessageBox.Show("成功还原空间数据库！");
                                    Global.setDataSource(ref pMap);
                                    Close();
                                }
                                catch (Exception eError)
                                {
                                    XtraMessageBox.Show(eError.Message, "提示信息");
                                    // After a failure the dialog stays open, so the user can pick
                                    // another file and try again.
                                    Global.setDataSource(ref pMap);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes without restoring; the designer also gives this button the Cancel dialog result.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Fills the path for the option currently selected. Switching options later does not clear
        /// the other option's stored path, and the restore uses the path that matches the selection
        /// at click time.
        /// </summary>
        private void buttonEditPGB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (radioGroup1.SelectedIndex == 0)
            {
                DataFoldDialog pDataFoldDialog = new DataFoldDialog("GDB");
                pDataFoldDialog.MultiSelect = false;       //设置为只能选择单个文件夹
                if (pDataFoldDialog.ShowDialog() == DialogResult.OK)
                {
                    string gCText = pDataFoldDialog.FilePath[0].ToString();
                    m_GdbFileName = gCText;
                    buttonEditPGB.Text = gCText;
                    // The check is case-insensitive, so a folder ending in .GDB is accepted. On
                    // rejection the box still shows the path, but m_GdbFileName is empty, so the
                    // restore treats it as no file chosen.
                    if (!m_GdbFileName.ToLower().EndsWith(".gdb"))
                    {
                        m_GdbFileName = "";
                        XtraMessageBox.Show("请重新选择正确格式的文件！", "注意", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                //单选文件对话框选择的是文件而不是文件夹//专门为单文件选择设定
                //当前的项目工程中所有的管线都在一个个人空间数据库中
                openFileDialog1.ValidateNames = true;
                // Proposes today's date as the default file name. The chosen path is stored with
                // no check beyond the .mdb filter.
                openFileDialog1.FileName = DateTime.Now.Date.ToShortDateString();
                openFileDialog1.Filter = "个人空间数据库（*.mdb）|*.mdb";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {

                    string gCText = openFileDialog1.FileName;
                    MdbFileName = gCText;
                    buttonEditPGB.Text = gCText;
                }
            }
        }
    }
}
