/*
 * Static helpers that turn data sources into lists of ArcGIS datasets or layers. They enumerate
 * the datasets of an SDE workspace opened from a connection file, build layers from a file path
 * chosen by a numeric type code, and make one feature layer per class of a feature dataset. Each
 * method catches exceptions and shows the message in a message box instead of rethrowing. The list
 * methods then return whatever they had gathered before the failure, and AddCADDrawingFile returns
 * null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.DataSourcesFile;
using ESRI.ArcGIS.DataSourcesRaster;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.GISClient;
using System.IO;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;

namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for LayerUtil.
	/// </summary>
	public partial class LayerUtil
	{
		public LayerUtil()
		{		
		}
		#region 从数据库起加载数据
		/// <summary>
		///  获取Sde中的数据要素
		/// </summary>
		/// <param name="strSDE">Sde连接文件</param>
		/// <returns>返回数据集</returns>
		public static ArrayList GetDatasetFromSDE(string strSDE)
		{
			ArrayList lstDataset=new ArrayList();
			try
			{
				IWorkspaceFactory pWorkspaceFactory=new SdeWorkspaceFactoryClass();
				IWorkspace pWorkspace=pWorkspaceFactory.OpenFromFile(strSDE,0);

				// The SDE connection file opened above supplies the workspace, and esriDTAny asks
				// for datasets of every type.
				IEnumDataset pEnumDataset=pWorkspace.get_Datasets(esriDatasetType.esriDTAny);
				// Reset starts the enumerator from its first item; Next returns null past the last
				// item, which ends the loop.
				pEnumDataset.Reset();
				IDataset pDataset=pEnumDataset.Next();
				while(pDataset!=null)
				{
					lstDataset.Add(pDataset);
					pDataset=pEnumDataset.Next();
				}
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
			// After a failure the list may still hold the datasets added before the exception.
			return lstDataset;
		}
		#endregion

		#region 从文件中添加加载数据
		/// <summary>
		/// 打开入GeoDataBase文件类型
		/// </summary>
		/// <param name="strFile">文件路径</param>
		/// <returns>返回数据集列表</returns>
		public static ArrayList AddLayersFromFile(string strFile,int iType)
		{
			ArrayList lstLayers=new ArrayList();
			try
			{
				// FileInfo splits the full path because the loaders take a folder and a dataset
				// name. Example: C:\data\roads.shp gives strPath C:\data and strName roads.shp.
				FileInfo fi=new FileInfo(strFile);
				string strName=fi.Name;
				string strPath=fi.DirectoryName;
				// The code picks the loader: 3 uses AddCADFeatureLayers, 14 AddCADDrawingFile, 4
				// AddShapeFile and 6 AddRasterFile. Code 5 and any other value add nothing, so the
				// list stays empty.
				switch(iType)
				{
					case 3://CAD
					{
						ArrayList lstLyr=AddCADFeatureLayers(strPath,strName);
						// A null or empty result from the CAD loader adds nothing.
						if(lstLyr!=null)
						{
							if(lstLyr.Count>0)
								lstLayers.AddRange(lstLyr);
						}

						break;
					}

					case 14://CAD
					{
						ILayer pLayer=AddCADDrawingFile(strPath,strName);
						if(pLayer!=null)
							lstLayers.Add(pLayer);
						break;
					}

					case 4://shp
					{
						ILayer pLayer=AddShapeFile(strPath,strName);
						if(pLayer!=null)
						lstLayers.Add(pLayer);
						break;
					}

					case 6: //影像数据
					{
						ILayer pLayer=AddRasterFile(strPath,strName);
						if(pLayer!=null)
						lstLayers.Add(pLayer);
						break;
					}

					case 5:
					{
						break;
					}
				}
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}

			return lstLayers;
		}

		public static ILayer  AddCADDrawingFile(string strPath,string strName)
		{
			try
			{
				// The drawing is reached through name objects. A workspace name carries the CAD
				// workspace factory ProgID and the folder, the dataset name carries the file name,
				// and opening the IName yields the drawing dataset.
				IDatasetName pDataName=new CadDrawingNameClass();
				IWorkspaceName pWorkspaceName=new WorkspaceNameClass() as IWorkspaceName;
				pWorkspaceName.WorkspaceFactoryProgID="esriDataSourcesFile.CadWorkspaceFactory";
				pWorkspaceName.PathName=strPath;
				pDataName.Name=strName;
				pDataName.WorkspaceName=pWorkspaceName;
				IName pName=pDataName as IName;

				ICadDrawingDataset pCadDrawingDataset=pName.Open() as ICadDrawingDataset;

				ICadLayer pCadLayer=new CadLayerClass();
				pCadLayer.CadDrawingDataset=pCadDrawingDataset;
				pCadLayer.Name=strName;

				return pCadLayer as ILayer;
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
				// Returning null lets AddLayersFromFile skip the file; the error has already been
				// shown.
				return null;
			}
		}
		#endregion


		#region 获取FeatureDatasetList

		/// <summary>
		/// Returns an empty list for a null dataset. Otherwise it returns one layer per feature
		/// class, in container order, each named by the class alias.
		/// </summary>
		public static ArrayList AddDatasetsLayers(IFeatureDataset fds )
		{
			ArrayList aList=new ArrayList();
			if(fds!=null)
			{
				try
				{

					IFeatureClassContainer featureClassContainer =  fds as IFeatureClassContainer;

					for(int i=0;i<featureClassContainer.ClassCount;i++)
					{
						IFeatureLayer pFeatureLayer=null;

						IFeatureClass pFC=featureClassContainer.get_Class(i);
						IDataset pDataset=pFC as IDataset;

						// The layer type depends on the class. A class whose extension is an
						// IAnnoClass is opened as an annotation graphics layer through its
						// workspace and name. A coverage annotation class gets a
						// CoverageAnnotationLayer. Every other class gets a plain FeatureLayer.
						if(pFC.Extension!=null)
						{
							if(pFC.Extension is IAnnoClass)
							{
								pFeatureLayer=new FeatureLayerClass();


								IFDOGraphicsLayerFactory pFDOFactory=new FDOGraphicsLayerFactoryClass();
								pFeatureLayer=pFDOFactory.OpenGraphicsLayer(pDataset.Workspace as IFeatureWorkspace,null,pDataset.Name)as IFeatureLayer;

							}
							else
							{
								pFeatureLayer=new FeatureLayerClass();
								pFeatureLayer.FeatureClass=pFC;
							}

						}
						else if(pFC.FeatureType==esriFeatureType.esriFTCoverageAnnotation)
						{
							pFeatureLayer=new CoverageAnnotationLayerClass();
							pFeatureLayer.FeatureClass=pFC;

						}
						else
						{
							pFeatureLayer=new FeatureLayerClass();
							pFeatureLayer.FeatureClass=pFC;
						}

						// If a later class throws, the loop stops, but the layers already built
						// stay in the returned list.
						pFeatureLayer.Name=pFC.AliasName;
						aList.Add(pFeatureLayer);
					}
				}
				catch(System.Exception ex)
				{
					XtraMessageBox.Show(ex.Message);
				}
			}
			return aList;
		}
		#endregion
	}
}
