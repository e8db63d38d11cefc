/*
 * Finds, clones and deletes feature classes and feature datasets in a geodatabase workspace.
 * Lookups walk a feature dataset's class container or a workspace's dataset enumerators and return
 * the first match, by alias, name or browse name depending on the method.
 * GetFeatureClassFromWorkSpace searches stand-alone classes first and then falls back to
 * GetFeatureClassFromFeatureDataSet for each dataset, and GetFeatureClassListFromWorkSpace
 * combines the same two sources into one list. Annotation links are followed through the first
 * relationship class in which a class is origin or destination. GetQueryFilter turns a table's
 * definition expression into a filter, or null when there is none.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.DataSourcesGDB;
using Elredex.GIS.Desktop.Utility;

namespace Elredex.GIS.Desktop.Utility
{
    /// <summary>
    /// 要素类操作辅助类
    /// </summary>
    public class FeatureClassHelper
    {
        /// <summary>
        /// 克隆一个新要素类
        /// 得到了要素集,通过要素集上一个要素类克隆一个新的要素类
        /// </summary>
        /// <param name="pTemplateFeatCls">克隆的要素类</param>
        /// <param name="newFeaClsName">新要素类名称</param>
        /// <param name="newFeaClsAliasName">新要素类别名</param>
        /// <returns></returns>
        public static IFeatureClass CloneFeatureClass(string newFeaClsName, string newFeaClsAliasName, IFeatureClass pTemplateFeatCls)
        {
            // Null after the open attempt is what triggers creation below.
            IFeatureClass pNewFeaCls = null;
            // The template must sit inside a feature dataset, since both the workspace and the
            // creation target come from FeatureDataset.
            IFeatureDataset pFeatDataset = pTemplateFeatCls.FeatureDataset;
            // Opening by name searches the whole workspace, so an existing class of that name is
            // returned unchanged whatever its fields or location.
            IFeatureWorkspace pFeaWorkspace = pFeatDataset.Workspace as IFeatureWorkspace;

            // A failed open is swallowed on purpose: an exception here only means the name is
            // free, so creation follows.
            try
            {
                pNewFeaCls = pFeaWorkspace.OpenFeatureClass(newFeaClsName);
            }
            catch
            {
            }
            if (pNewFeaCls == null)
            {
                // The new class copies the template's field set and is always created as a simple
                // feature type with its geometry field named "Shape".
                pNewFeaCls = pFeatDataset.CreateFeatureClass(newFeaClsName, //待创建要素类名
                    pTemplateFeatCls.Fields, //从相同的模板去创建要素类
                    null, //要素类ID 
                    null, //要素类扩展ID
                    esriFeatureType.esriFTSimple, //要素类型 
                    "Shape", //Shape字段的名称 
                    "");
                // The alias is set only on a newly created class; an existing class keeps its own
                // alias.
                IClassSchemaEdit pClassSchemaEdit = pNewFeaCls as IClassSchemaEdit;
                // The alias is changed only when the class supports schema edits; otherwise that
                // step is skipped.
                if (pClassSchemaEdit != null)
                    pClassSchemaEdit.AlterAliasName(newFeaClsAliasName);
            }
            return pNewFeaCls;
        }

        /// <summary>
        /// 删除要素类
        /// </summary>
        /// <param name="pFeatCls"></param>
        public static void RemoveFeatureClass(IFeatureClass pFeatCls)
        {
            // Deletes the class from its workspace, not just from a map.
            IDataset pDataset = pFeatCls as IDataset;
            pDataset.Delete();
        }
        /// <summary>
        /// 根据要素类获取其注记要素类
        /// </summary>
        /// <param name="pFeaCls"></param>
        /// <returns></returns>
        public static IFeatureClass GetAnnotationFeatureClass(IFeatureClass pFeaCls)
        {
            if (pFeaCls == null)
                return null;
            // Only the first relationship class in which this class is the origin is used,
            // whatever its kind, so a class with several relationships may yield a destination
            // that is not its annotation.
            IEnumRelationshipClass pEnumRelCls = pFeaCls.get_RelationshipClasses(esriRelRole.esriRelRoleOrigin);
            IRelationshipClass pRC = pEnumRelCls.Next();
            if (pRC == null)
                return null;
            // The as-cast gives null when the destination is a plain table rather than a feature
            // class.
            IFeatureClass pAnnoFeaCls = pRC.DestinationClass as IFeatureClass;
            return pAnnoFeaCls;
        }

        /// <summary>
        /// 根据注记要素类获取被注记的要素类
        /// </summary>
        /// <param name="pAnnoFeaCls"></param>
        /// <returns></returns>
        public static IFeatureClass GetLabeledFeatureClass(IFeatureClass pAnnoFeaCls)
        {
            if (pAnnoFeaCls == null)
                return null;
            // Mirrors GetAnnotationFeatureClass: the first relationship where this class is the
            // destination is taken, and its origin is returned as the labeled class.
            IEnumRelationshipClass pEnumRelCls = pAnnoFeaCls.get_RelationshipClasses(esriRelRole.esriRelRoleDestination);
            IRelationshipClass pRC = pEnumRelCls.Next();
            if (pRC == null)
                return null;
            IFeatureClass pLabelFeaCls = pRC.OriginClass as IFeatureClass;
            return pLabelFeaCls;
        }
        /// <summary>
        /// 得到字段根据别名
        /// </summary>
        /// <param name="pFeatureClass"></param>
        /// <param name="aliasName"></param>
        /// <returns></returns>
        public static IField GetFieldByAliasName(IFeatureClass pFeatureClass, string aliasName)
        {
            IField pField = null;
            // Fields are scanned in order and the first whose alias equals the trimmed argument
            // wins; the comparison is case-sensitive and the field's own alias is not trimmed, so
            // "Area " matches alias "Area" but "area" does not.
            for (int i = 0; i < pFeatureClass.Fields.FieldCount; i++)
            {
                pField = pFeatureClass.Fields.get_Field(i);
                if( pField.AliasName == aliasName.Trim())
                {
                    return pField;
                }
            }
            return null;
        }

        /// <summary>
        /// 判断是不是同一个要素类
        /// </summary>
        /// <param name="pFeatureClass1"></param>
        /// <param name="pFeatureClass2"></param>
        /// <returns></returns>
        public static bool IsSameFeatureClass(IFeatureClass pFeatureClass1, IFeatureClass pFeatureClass2)
        {
            // Either argument being null gives false, including both being null.
            if (pFeatureClass1 == null || pFeatureClass2 == null)
            {
                return false;
            }
            // Identity is decided by dataset name plus workspace path, not by object reference, so
            // two separately opened instances of the same class compare equal; both strings are
            // compared case-sensitively.
            string sName1 = (pFeatureClass1 as IDataset).Name;
            string sName2 = (pFeatureClass2 as IDataset).Name;
            string sworkSpaceName1 = (pFeatureClass1 as IDataset).Workspace.PathName;
            string sworkSpaceName2 = (pFeatureClass2 as IDataset).Workspace.PathName;
            if (sName1 == sName2 && sworkSpaceName1 == sworkSpaceName2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 查询过滤器
        /// </summary>
        /// <param name="pTable"></param>
        /// <returns></returns>
        public static IQueryFilter GetQueryFilter(ITable pTable)
        {
            if (pTable == null) return null;
            // An empty or null definition expression gives a null filter, which a caller can pass
            // to Search to read every row.
            string whereClause = (pTable as ITableDefinition).DefinitionExpression;
            if (string.IsNullOrEmpty(whereClause)) return null;
            IQueryFilter pQueryFilter = new QueryFilterClass();
            pQueryFilter.WhereClause = whereClause;
            return pQueryFilter;
        }
        #region 根据别名得图层
        /// <summary>
        /// 根据别名得图层
        /// </summary>
        /// <param name="pFeatureDataset">要素集</param>
        /// <param name="AliasName">别名</param>
        /// <returns></returns>
        public static IFeatureClass GetFeatureClass(IFeatureDataset pFeatureDataset, string AliasName)
        {
            // A null dataset returns null rather than throwing.
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;
                IEnumFeatureClass pEnumFeatureClass = pFeatureClassContainer.Classes;//存储的是要素集下的要素类

                IFeatureClass pFeatureClass = pEnumFeatureClass.Next();
                while (pFeatureClass != null)
                {
                    // The alias must match exactly, case included, and the dataset name is not
                    // checked, unlike GetFeatureClassFromFeatureDataSet.
                    if (pFeatureClass.AliasName == AliasName)
                    {

                        return pFeatureClass;
                    }
                    pFeatureClass = pEnumFeatureClass.Next();
                }
            }
            return null;

        }
        #endregion 

        #region 根据要素集与名称得到要素类
        /// <summary>
        /// 根据要素集与名称得到要素类
        /// </summary>
        /// <param name="pFeatureDataset">要素集</param>
        /// <param name="feaClsName">别名或者真正的名称</param>
        /// <returns></returns>
        public static IFeatureClass GetFeatureClassFromFeatureDataSet(string feaClsName, IFeatureDataset pFeatureDataset)
        {
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;
                IEnumFeatureClass pEnumFeatureClass = pFeatureClassContainer.Classes;//存储的是要素集下的要素类

                IFeatureClass pFeatureClass = pEnumFeatureClass.Next();
                while (pFeatureClass != null)
                {
                    // Either the alias or the dataset name may match, ignoring case, and the first
                    // class in container order wins; "roads" finds a class named ROADS or one
                    // aliased Roads.
                    if (pFeatureClass.AliasName.ToUpper() == feaClsName.ToUpper() || (pFeatureClass as IDataset).Name.ToUpper() == feaClsName.ToUpper())
                    {

                        return pFeatureClass;
                    }
                    pFeatureClass = pEnumFeatureClass.Next();
                }
            }
            return null;
        }
        #endregion

        #region 根据要素集得到所有要素类
        /// <summary>
        /// 根据要素集得到所有要素类
        /// </summary>
        /// <param name="pFeatureDataset">要素集</param>
        /// <returns></returns>
        public static IList<IFeatureClass> GetFeatureClassListFeatureDataSet(IFeatureDataset pFeatureDataset)
        {
            // An empty list, never null, comes back when the dataset is null or holds no classes.
            IList<IFeatureClass> feaClsList = new List<IFeatureClass>();
            if (pFeatureDataset != null)
            {
                IFeatureClassContainer pFeatureClassContainer = pFeatureDataset as IFeatureClassContainer;
                IEnumFeatureClass pEnumFeatureClass = pFeatureClassContainer.Classes;//存储的是要素集下的要素类

                IFeatureClass pFeatureClass = pEnumFeatureClass.Next();
                while (pFeatureClass != null)
                {
                    feaClsList.Add(pFeatureClass);
                    pFeatureClass = pEnumFeatureClass.Next();
                }
                // Only the enumerator is released here, not the classes already collected in the
                // list.
                ComReleaser.ReleaseCOMObject(pEnumFeatureClass);
            }
            return feaClsList;
        }
        #endregion
        #region 根据名称从工作空间得到要素类
        /// <summary>
        /// 根据名称获得要素类
        /// </summary>
        /// <param name="feaClsName">要素类名称</param>
        /// <param name="wsp">工作空间</param>
        /// <returns></returns>
        public static IFeatureClass GetFeatureClassFromWorkSpace(string feaClsName, IWorkspace wsp)
        {
            IFeatureClass pFeaCls = null;
            try
            {
                // A workspace-level enumeration of feature classes covers classes outside feature
                // datasets, which is why datasets are searched separately below.
                IEnumDataset pEnumDs = wsp.get_Datasets(esriDatasetType.esriDTFeatureClass);//要素类
                IDataset pDataset = pEnumDs.Next();
                while (pDataset != null)
                {
                    // Name and BrowseName are both compared ignoring case; the first match ends
                    // the search.
                    if (pDataset.Name.ToUpper() == feaClsName.ToUpper() || pDataset.BrowseName.ToUpper() == feaClsName.ToUpper())
                    {
                        pFeaCls = pDataset as IFeatureClass;
                        break;
                    }
                    pDataset = pEnumDs.Next();
                }

                // Datasets are searched only when no stand-alone class matched, so a stand-alone
                // class wins over a same-named class inside a dataset.
                if (pFeaCls == null)//如果未找到
                {
                    pEnumDs = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);//要素集
                    IFeatureDataset pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    while (pFeatDataset != null)
                    {
                        // Inside datasets the alias is accepted too, which the stand-alone search
                        // above does not do.
                        pFeaCls = GetFeatureClassFromFeatureDataSet(feaClsName, pFeatDataset);
                        if (pFeaCls != null)
                        {
                            break;
                        }
                        pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pFeaCls;
        }
        /// <summary>
        /// 获取FeatureDataset
        /// </summary>
        /// <param name="feaDatasetName"></param>
        /// <param name="wsp"></param>
        /// <returns></returns>
        public static IFeatureDataset GetFeatureDatasetFromWorkSpace(string feaDatasetName, IWorkspace wsp)
        {
            try
            {
                IEnumDataset pEnumDs = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);//要素集
                if (pEnumDs != null)
                {
                    IFeatureDataset pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    while (pFeatDataset != null)
                    {
                        // This is a case-sensitive substring match: "Road" also returns a dataset
                        // named "RoadNet" if it comes first, so the result depends on enumeration
                        // order.
                        if (pFeatDataset.Name.Contains(feaDatasetName))
                        {
                            return pFeatDataset;
                        }
                        pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取所有的FeatureDataset
        /// </summary>
        /// <param name="pWorkspace"></param>
        public static List<IFeatureDataset> GetFeatureDatasetListFromWorkspace(IWorkspace pWorkspace)
        {
            // A workspace with no feature datasets gives an empty list; errors from the
            // enumeration reach the caller.
            List<IFeatureDataset> fds = new List<IFeatureDataset>();
            try
            {
                IEnumDataset pEnumDs = pWorkspace.get_Datasets(esriDatasetType.esriDTFeatureDataset);//要素集
                if (pEnumDs != null)
                {
                    IFeatureDataset pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    while (pFeatDataset != null)
                    {
                       fds.Add(pFeatDataset);
                        pFeatDataset = pEnumDs.Next() as IFeatureDataset;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return fds;
        }

        /// <summary>
        /// 获取所有不在要素集中的FeatureClass
        /// </summary>
        /// <returns></returns>
        public static List<IFeatureClass> GetFeatureClassListNotInFeatureDatasetFromWorkspace(IWorkspace pWorkspace)
        {
            List<IFeatureClass> fdc = new List<IFeatureClass>();
                // Only top-level classes are listed; classes inside feature datasets are left out.
                IEnumDataset pEnumDs = pWorkspace.get_Datasets(esriDatasetType.esriDTFeatureClass);//要素类
                if (pEnumDs != null)
                {
                    IFeatureClass pFeatureClass = pEnumDs.Next() as IFeatureClass;
                    while (pFeatureClass != null)
                    {
                        fdc.Add(pFeatureClass);
                        pFeatureClass = pEnumDs.Next() as IFeatureClass;
                    }
                }
            return fdc;
        }
        /// <summary>
        /// 获取所有的要素类
        /// </summary>
        /// <param name="wsp"></param>
        public static IList<IFeatureClass> GetFeatureClassListFromWorkSpace(IWorkspace wsp)
        {
            // Stand-alone classes come first in the result, followed by each dataset's classes in
            // dataset order.
            IList<IFeatureClass> feaCls = new List<IFeatureClass>();

                //得到所有单独的要素类
                IEnumDataset pEnumDs = wsp.get_Datasets(esriDatasetType.esriDTFeatureClass);//要素类
                if (pEnumDs != null)
                {
                    IFeatureClass pFeatureClass = pEnumDs.Next() as IFeatureClass;
                    while (pFeatureClass != null)
                    {
                        feaCls.Add(pFeatureClass);
                        pFeatureClass = pEnumDs.Next() as IFeatureClass;
                    }
                }

                //得到所有FeatureDataSet
                pEnumDs = wsp.get_Datasets(esriDatasetType.esriDTFeatureDataset);//要素类集
                if (pEnumDs != null)
                {
                    // Each dataset's classes come from GetFeatureClassListFeatureDataSet, which
                    // releases its own class enumerator.
                    for(IFeatureDataset pFeatureDataset = pEnumDs.Next() as IFeatureDataset; pFeatureDataset !=null; pFeatureDataset = pEnumDs.Next() as IFeatureDataset )
                    {
                        IList<IFeatureClass> feaClsT = GetFeatureClassListFeatureDataSet(pFeatureDataset);
                        foreach (IFeatureClass aFeaCls in feaClsT)
                        {
                            feaCls.Add(aFeaCls);
                        }
                    }
                }
                // Only the feature dataset enumerator is released here; the first one is not.
                ComReleaser.ReleaseCOMObject(pEnumDs);
            return feaCls;
        }
        #endregion
    }
}
