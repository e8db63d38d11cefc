/*
 * Copies a road feature dataset from the shared SDE workspace into a local file geodatabase and
 * builds a geometric network on the copy. OnCreate keeps the map control from the hook. OnClick
 * creates or opens ROADNET.gdb under the startup folder and finds the dataset matching the
 * "RoadDataSet" setting. It extracts that dataset into the geodatabase, reopens it through
 * GetWorkspace and hands the dataset name to CreateGeometricNetwork. Errors inside its try blocks
 * appear in message boxes and are not rethrown.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using PuAp = ZenroZo.PipeTools;
using ESRI.ArcGIS.Geodatabase;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.DataSourcesGDB;
using System.IO;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.NetworkAnalysis;
using ESRI.ArcGIS.GeoDatabaseDistributed;
using DevExpress.Utils;

namespace ZenroZo.PipeTools
{
    public partial class XFZRoadTool:BaseCommand
    {
        // The map control that OnCreate takes from the hook.
        private IMapControlDefault m_MapControl;
        public XFZRoadTool()
        {
            m_MapControl = null;
        }
        public override void OnCreate(object hook)
        {
            // The "as" cast leaves the field null when the hook is not an IMapControlDefault.
            this.m_MapControl = hook as IMapControlDefault;
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "消防路网初始化");
            string gdbPath=Application.StartupPath + "\\ROADNET\\ROADNET.gdb";

           IWorkspaceName inWSName = null;
           
                // A file geodatabase is a folder, so Directory.Exists tests for it. When it is
                // missing, Create gets the parent folder (...\ROADNET) and the name without
                // extension ("ROADNET") and returns the new workspace's name.
                if (!System.IO.Directory.Exists(gdbPath))
                {
                    string strFilePath = System.IO.Path.GetDirectoryName(gdbPath);
                    string strFileNameNoEx = System.IO.Path.GetFileNameWithoutExtension(gdbPath);
                    IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
                    inWSName = workspaceFactory.Create(strFilePath, strFileNameNoEx, null, 0);
                
                }
                else
                {
                    // For an existing geodatabase the workspace name is built by hand from the
                    // factory ProgID and path. This block is outside the try, so an OpenFromFile
                    // failure escapes OnClick.
                    inWSName = new WorkspaceNameClass();
                    IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
                    IWorkspace workspace = workspaceFactory.OpenFromFile(gdbPath, 0);
                    inWSName.WorkspaceFactoryProgID = "esriDataSourcesGDB.FileGDBWorkspaceFactory";
                    inWSName.PathName = gdbPath;
                }

            
            try
            {
                IWorkspace pWorkspace = Global.SdeFeatureWorkspace as IWorkspace;
                IEnumDataset pEnumDataset = pWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);
                if (pEnumDataset != null)
                {
                    // This holds at most one dataset name, because the loop breaks at the first
                    // match. When nothing matches, the empty enumerator still goes to the replica
                    // Init below.
                    IEnumNameEdit enumNames = new NamesEnumeratorClass();
                    pEnumDataset.Reset();
                    IFeatureDataset pFeatureDataset = pEnumDataset.Next() as IFeatureDataset;
                    while (pFeatureDataset != null)
                    {
                        // The SDE name is upper-cased and has the ComClass.SdeSeverPre prefix
                        // removed before the == test. The setting therefore matches only if it is
                        // stored in that same upper-case, unprefixed form.
                        if ( Utility.OperateSysValueSetClass.get_SysValueSet("RoadDataSet")== pFeatureDataset.Name.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""))
                        {
                            enumNames.Add(pFeatureDataset.FullName);
                            break;
                        }
                        pFeatureDataset = pEnumDataset.Next() as IFeatureDataset;
                    }

                    // The wait dialog is closed and disposed on both the success and the catch
                    // path.
                    WaitDialogForm _DialogForm = new WaitDialogForm("正在消防道路网初始化..........");
                    try
                    {
                        IReplicaDescription replicaDesc = new ReplicaDescriptionClass();
                        // inWSName, from either branch above, is the extraction target, so the
                        // data lands in ROADNET.gdb.
                        replicaDesc.Init(enumNames as IEnumName, inWSName, true, esriDataExtractionType.esriDataExtraction);
                        replicaDesc.ReplicaModelType = esriReplicaModelType.esriModelTypeSimple;
                        IReplicaFilterDescriptionEdit replicaFilterDescEdit = replicaDesc as IReplicaFilterDescriptionEdit;

                        IDataExtraction dataExtraction = new DataExtractionClass();
                        dataExtraction.Extract(replicaDesc, true);

                        //创建元素网络
                        IWorkspace WorkspaceNetwork = GetWorkspace(Application.StartupPath + "\\ROADNET\\ROADNET.gdb");
                        IFeatureWorkspace FeatworkspaceNetwork = WorkspaceNetwork as IFeatureWorkspace;

                        // The dataset is opened by the raw setting value, not by the prefixed SDE
                        // name.
                        IFeatureDataset FeatDatSet = FeatworkspaceNetwork.OpenFeatureDataset(Utility.OperateSysValueSetClass.get_SysValueSet("RoadDataSet"));

                        // The network name is fixed as "roadnet". The dataset's FullName is passed
                        // as the IFeatureDatasetName the loader needs.
                        CreateGeometricNetwork(WorkspaceNetwork, FeatDatSet.FullName as IFeatureDatasetName, "roadnet");
                        _DialogForm.Close();
                        _DialogForm.Dispose();
                        XtraMessageBox.Show("消防道路网初始化成功。");
                    }
                    catch (Exception ex)
                    {
                        _DialogForm.Close();
                        _DialogForm.Dispose();
                        XtraMessageBox.Show(ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer handler shows only source and message, unlike the full ToString shown
                // by the inner handler.
                XtraMessageBox.Show(ex.Source + " : " + ex.Message);
                return;
            }
        }
        #region 创建几何网络
        /// <summary>
        /// 创建几何网络
        /// </summary>
        /// <param name="_pWorkspace"></param>元素集所在位置
        /// <param name="_pFeatureDatasetName"></param>要素数据集
        /// <param name="_pGeometricName"></param>几何网络名称
        public void CreateGeometricNetwork(IWorkspace _pWorkspace, IFeatureDatasetName _pFeatureDatasetName, string _pGeometricName)
        {
            // The loader is set up before LoadNetwork runs. Only the class named by the
            // "RoadLayerName" setting is added, as a simple edge.
            INetworkLoader2 pNetworkLoader = new NetworkLoaderClass();          
            pNetworkLoader.NetworkName = _pGeometricName;
            pNetworkLoader.NetworkType = esriNetworkType.esriNTUtilityNetwork;
            pNetworkLoader.FeatureDatasetName = _pFeatureDatasetName as IDatasetName;
            string roadlayername = Utility.OperateSysValueSetClass.get_SysValueSet("RoadLayerName");
            // If the check is not esriNLFCCValid, no class is added and LoadNetwork still runs.
            if (pNetworkLoader.CanUseFeatureClass(roadlayername) == esriNetworkLoaderFeatureClassCheck.esriNLFCCValid)
            {
                pNetworkLoader.AddFeatureClass(roadlayername, esriFeatureType.esriFTSimpleEdge, null, false);

            }

            INetworkLoaderProps pNetworkLoaderProps = pNetworkLoader as INetworkLoaderProps;
            // With false, existing enabled-field values on the road class are not preserved during
            // the load.
            pNetworkLoader.PreserveEnabledValues = false;
            try
            {

                // Failures here are shown and swallowed, so OnClick still reports success
                // afterwards.
                pNetworkLoader.LoadNetwork();
            }
            catch (Exception err)
            {
                XtraMessageBox.Show(err.ToString());
            }

        }
        #endregion

        /// <summary>
        /// Opens a file geodatabase at the given path; OpenFromFile throws if the path is not one.
        /// </summary>
        public IWorkspace GetWorkspace(string _pGDBName)
        {
            IWorkspaceFactory workspaceFactory = new FileGDBWorkspaceFactoryClass();
            IWorkspace _pFWorkspace = workspaceFactory.OpenFromFile(_pGDBName, 0);
            return _pFWorkspace;
        }

    }
}
