/*
 * Copies pipeline data that falls inside a given shape into a personal geodatabase (.mdb) chosen
 * by the user. ExpMdbData prepares the target, creating the file if it does not exist, then keeps
 * only the layers listed for the pipeline sub-database and passes each one to ExtractData.
 * ExtractData replicates the whole feature dataset that holds the layer, filtered by the shape and
 * the current version clause. IsOutPuted makes sure each dataset is replicated once per run. The
 * mlist field carries that record between the calls and is replaced with an empty list when a run
 * finishes.
 */
using System;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Collections;
using ZenroZo.Utility;
using System.IO;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Output;
using DevExpress.Utils;
using Elredex.GIS.Desktop.Utility;
using DCIWindows;
using ComStructEnumLib;
namespace ZenroZo.DataExp
{
  public  class ExpUpdateMdbClass
    {
      /// <summary>
      /// Names of feature datasets already exported in the current run; the list box is used only
      /// as a string list.
      /// </summary>
      private System.Windows.Forms.ListBox mlist = new System.Windows.Forms.ListBox();
        /// <summary>
        /// 导出增量设计成果数据（个人空间数据库）
        /// </summary>
        /// <param name="pLayerList">导出的图层列表</param>
        /// <param name="pGeometry">导出范围</param>
        public void ExpMdbData(ArrayList pLayerList,IGeometry pGeometry)
        {
            try
            {
                SaveFileDialog savefig = new SaveFileDialog();
                savefig.OverwritePrompt = true;
                savefig.ValidateNames = true;
                savefig.Filter = "个人空间数据库（*.mdb）|*.mdb||";
                // The last assignment wins, so choosing an existing file gives no overwrite
                // prompt, and that file is then added to rather than replaced.
                savefig.OverwritePrompt = false;
                if (savefig.ShowDialog() == DialogResult.OK)
                {
                    IWorkspaceName pOutWorkspaceName = null;
                    // A new file is created from its folder and base name; for an existing file,
                    // only a workspace name pointing at its path is built.
                    if (!File.Exists(savefig.FileName))
                    {
                        string strFilePath = System.IO.Path.GetDirectoryName(savefig.FileName);
                        string strFileName = System.IO.Path.GetFileNameWithoutExtension(savefig.FileName);
                        IWorkspaceFactory pWorkspaceFactory = new AccessWorkspaceFactoryClass();
                        pOutWorkspaceName = pWorkspaceFactory.Create(strFilePath, strFileName, null, 0);
                    }
                    else
                    {
                        pOutWorkspaceName = new WorkspaceNameClass();
                        IWorkspaceFactory pWorkspaceFactory = new AccessWorkspaceFactoryClass();
                        IWorkspace pWorkspace = pWorkspaceFactory.OpenFromFile(savefig.FileName, 0);
                        pOutWorkspaceName.WorkspaceFactoryProgID = "esriDataSourcesGDB.AccessWorkspaceFactory";
                        pOutWorkspaceName.PathName = savefig.FileName;
                    }
                    //设置进度条
                    WaitDialogForm wd = new WaitDialogForm("正在导出数据..........", "请等待");
                    System.Windows.Forms.Application.DoEvents();
                    // The pipeline sub-database id is read first, then all layer full names
                    // registered under it; quotes in the id are doubled for the SQL literal.
                    string subTypeId = DbUtil.GetInstance.ExecuteScalar("select databaseid from subdatabaselist where type='管线'").ToString();
                    ArrayList pLayerFullNameList = DbUtil.GetInstance.GetFieldValue("LAYERFULLNAME", "select LAYERFULLNAME from layerlist where databaseid='" + subTypeId.Replace("'", "''") + "'");

                    foreach (ILayer pLayer in pLayerList)
                    {
                        IDataset pDataset = pLayer as IDataset;
                        // Matching uses the dataset browse name in upper case with
                        // ComClass.SdeSeverPre removed, so only layers whose stripped name is in
                        // the list are exported.
                        if (pLayerFullNameList.Contains(pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "")))
                        {
                            wd.Caption = "正在导出" + pLayer.Name + "数据……请等待";
                            System.Windows.Forms.Application.DoEvents();
                            ExtractData(pLayer, pOutWorkspaceName, pGeometry);
                        }
                    }

                    if (wd != null)
                    {
                        wd.Close();
                        wd.Dispose();
                    }
                    // A fresh list clears the record of exported datasets, so the next run starts
                    // empty; this step is skipped when the dialog is cancelled or an exception
                    // escapes.
                    mlist = new ListBox();
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replicates the feature dataset that holds pLayer into the target workspace. A failure
        /// for one layer shows a message and returns, so ExpMdbData goes on to the next layer.
        /// </summary>
        private void ExtractData(ILayer pLayer, IWorkspaceName pOutWorkspaceName, IGeometry pGeometry)
        {
            try
            {
                if (pLayer != null)
                {
                    IFeatureLayer pFeatLayer = pLayer as IFeatureLayer;
                    IDataset pDataset = pFeatLayer as IDataset;

                    bool blExp = true;
                    if (blExp)
                    {
                        bool blOutput = false;
                        // Layers whose feature class has no feature dataset give null here; the
                        // resulting exception is reported by the catch below, so those layers are
                        // skipped with a message.
                        IFeatureDataset pFtrDataset = pFeatLayer.FeatureClass.FeatureDataset;//为管线时，可找到所属数据集名称
                        // Several pipeline layers can share one dataset; the first layer exports
                        // it and later ones return here.
                        if (IsOutPuted(pFtrDataset.Name))
                        {
                            return;
                        }
                        IEnumNameEdit pEnumName = new NamesEnumeratorClass();
                        pEnumName.Add(pFtrDataset.FullName);
                        IReplicaDescription pReplicaDesc = new ReplicaDescriptionClass();
                        IReplicaFilterDescriptionEdit pRepFltEdt = null;

                        // The replica is a simple-model filter extraction of the named dataset
                        // into the output workspace, keeping features that intersect pGeometry.
                        pReplicaDesc.Init(pEnumName as IEnumName, pOutWorkspaceName, true, esriDataExtractionType.esriDataExtractionTypeFilter);
                        pReplicaDesc.ReplicaModelType = esriReplicaModelType.esriModelTypeSimple;
                        pRepFltEdt = pReplicaDesc as IReplicaFilterDescriptionEdit;
                        pRepFltEdt.Geometry = pGeometry;
                        pRepFltEdt.SpatialRelation = esriSpatialRelEnum.esriSpatialRelIntersects;
                        // Every table in the dataset gets Global.CurVersionWhereClause as its
                        // definition query and is kept, since blOutput is always true when
                        // TableExcluded is set.
                        for (int i = 0; i < pReplicaDesc.TableNameCount; i++)
                        {
                            IName pName = pReplicaDesc.get_TableName(i);
                            IDatasetName pDatasetName = pName as IDatasetName;
                            blOutput = true;
                            pRepFltEdt.set_TableDefQuery(i, Global.CurVersionWhereClause);
                            pRepFltEdt.set_TableUsesDefQuery(i, true);
                            pReplicaDesc.set_TableExcluded(i, !blOutput);
                        }
                        {
                            IDataExtraction pDataExtraction = new ESRI.ArcGIS.GeoDatabaseDistributed.DataExtractionClass();
                            // Errors from extraction are reported in a message for the layer, and
                            // the loop goes on.
                            pDataExtraction.Extract(pReplicaDesc, true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("导出" + pLayer.Name + "数据失败：" + ex.Message);
            }
        }
        /// <summary>
        /// Returns true when ss was seen before; otherwise records ss and returns false. Calls with
        /// "A", "B", "A" return false, false, true, and the list then holds A and B.
        /// </summary>
        private bool IsOutPuted(string ss )
        {
            int i;
            if (mlist.Items.Count == 0)
            {
                mlist.Items.Add(ss);
                return false;
            }
            else
            {
                for (i = 0; i < mlist.Items.Count; i++)
                {
                    if (mlist.Items[i].ToString() == ss)
                    {
                        return true;
                    }
                }
                mlist.Items.Add(ss);
                return false;
            }
        }
    }
}
