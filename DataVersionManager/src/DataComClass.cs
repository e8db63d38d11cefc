/*
 * Supports browsing and rolling back to historical versions. initTree fills a TreeView from the
 * version tables as editions, their projects and their time points, with each node's Name holding
 * the row ID and Tag the row's time. BackTime takes a node chosen in that tree, picks a time to go
 * back to based on the node's level, and reports whether the node is the newest of its kind in the
 * database. getHistoryTree separately adds a collapsed group layer to the map that mirrors the
 * map's SDE feature layers, reopened from another workspace and filtered through isGotoItem. Every
 * SQL statement is built by string concatenation, with each value passed through EscapeSql.
 */
using System;
using System.Linq;
using ZenroZo;
using System.Windows.Forms;
using System.Data;
using ZenroZo.Utility;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;

namespace DataVersionManager
{
    public class DataComClass
    {
        /// <summary>
        /// 初始化历史库管理树TreeView
        /// </summary>
        /// <param name="tree"></param>
        public static void initTree(TreeView tree,string DataBaseID)
        {
            DataTable dt_e = new DataTable();
            DataTable dt_p = new DataTable();
            DataTable dt_t = new DataTable();
            // Each edition row becomes a level-1 node. For each edition one query loads its
            // projects as level-2 nodes, and for each project one query loads its time points as
            // level-3 nodes, so the number of queries grows with editions plus projects.
            string sql = "select E_Name,E_ID,E_Time from version_edition where databaseid='" + EscapeSql(DataBaseID) + "'";
            
            dt_e = DbUtil.GetInstance.GetDBTable(sql);
            // Clearing first makes a repeated call rebuild the tree rather than append to it. The
            // root sits at level 0, so edition, project and time nodes land at levels 1, 2 and 3,
            // which are the levels BackTime switches on.
            tree.Nodes.Clear();
            TreeNode tn1 = new TreeNode();
            TreeNode tn2 = new TreeNode();
            TreeNode tn3 = new TreeNode();
            TreeNode rootNode = new TreeNode("版本信息");
            tree.Nodes.Add(rootNode);
            tree.SelectedNode = rootNode;
            foreach (DataRow dr in dt_e.Rows)
            {
                tn1 = new TreeNode();
                tn1.Text = dr["E_Name"].ToString();
                // Name carries the edition ID, which the project query below and BackEditionTime
                // read back. Tag keeps the raw E_Time value, which is later compared by its string
                // form.
                tn1.Name = dr["E_ID"].ToString();
                tn1.Tag = dr["E_Time"];

                rootNode.Nodes.Add(tn1);
                // Projects are linked to the edition through version_edition_project. The inner
                // select narrows the link table to this edition's P_IDs before joining
                // version_project.
                sql = "select b.P_Name,b.P_ID,b.P_Time from(select P_ID from version_edition_project where e_id='" + EscapeSql(tn1.Name) + "')a,version_project b where a.p_id=b.p_id";
                dt_p = DbUtil.GetInstance.GetDBTable(sql);
                foreach (DataRow dr_p in dt_p.Rows)
                {
                    tn2 = new TreeNode();
                    tn2.Text = dr_p["P_Name"].ToString();
                    tn2.Name = dr_p["P_ID"].ToString();
                    tn2.Tag = dr_p["P_Time"];
                    tn1.Nodes.Add(tn2);

                    sql = "select time from version_time where p_id='" + EscapeSql(tn2.Name) + "'";
                    dt_t = DbUtil.GetInstance.GetDBTable(sql);
                    foreach (DataRow dr_t in dt_t.Rows)
                    {
                        tn3 = new TreeNode();
                        // A time node uses the time text for both Text and Name, and the raw value
                        // for Tag, so BackTimeTime can return it directly.
                        tn3.Text = dr_t["time"].ToString();
                        tn3.Name = dr_t["time"].ToString();
                        tn3.Tag = dr_t["time"];
                        tn2.Nodes.Add(tn3);
                    }
                }
            };
            rootNode.Expand();

        }
        /// <summary>
        /// 回溯历史
        /// </summary>
        public static bool BackTime(TreeNode node,string DataBaseID,ref string BackTime)
        {
            bool isTo=false;
            // Levels outside 1 to 3, such as the root node, match no case. The method then returns
            // false, and BackTime keeps the value passed in.
            switch (node.Level)
            {
                case 1:
                    isTo = BackEditionTime(node,DataBaseID,ref BackTime);
                    break;
                case 2:
                    isTo = BackProjectTime(node, DataBaseID, ref BackTime);
                    break;
                case 3:
                    isTo = BackTimeTime(node, DataBaseID, ref BackTime);
                    break;
            }
            return isTo; 
        }
        /// <summary>
        /// 编辑点击
        /// </summary>
        private static bool BackEditionTime(TreeNode node,string DataBaseID,ref string BackTime)
        {
            bool isTo=false;
            //查找所有编辑时间最大值
            object obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(e_time) from version_edition where databaseid='" + EscapeSql(DataBaseID) + "'");
            if (obj.ToString() == node.Tag.ToString())//判断是否点击的是最新时间==判断是多少个编辑版本的最新
                isTo = true;//正式版

            // BackTime falls back in three steps: the latest version_time among the edition's
            // projects; if there is none, the latest p_time among those projects; if the edition
            // has no projects, the edition's own time from Tag. For example, projects whose latest
            // time points are 10:00 and 11:30 yield 11:30.
            obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(b.time) from(select p_id from version_edition_project where e_id='" + EscapeSql(node.Name) + "')a,version_time b where a.p_id=b.p_id");
            if (obj == null || obj.ToString()=="")//判断有没有工程
            {
                obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(b.p_time) from(select p_id from version_edition_project where e_id='" + EscapeSql(node.Name) + "')a,version_project b where a.p_id=b.p_id");
                if (obj == null || obj.ToString()=="")//判断有没有时间点                  
                {
                    BackTime = node.Tag.ToString();
                }
                else
                {
                    BackTime = obj.ToString(); 
                }
            }
            else
            {
                BackTime = obj.ToString();
            }
            return isTo;
        }
        /// <summary>
        /// 工程点击
        /// </summary>
        private static bool BackProjectTime(TreeNode node, string DataBaseID, ref string BackTime)
        {
            bool isTo = false;
            //查找所有编辑时间最大值
            object obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(p_time) from version_project where databaseid='" + EscapeSql(DataBaseID) + "'");
            if (obj.ToString() == node.Tag.ToString())//判断是否点击的是最新时间==判断是多少个编辑版本的最新
                isTo = true;//正式版

            // A project goes back to its latest time point, or to its own P_Time when it has none.
            obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(time) from version_time where p_id='" + EscapeSql(node.Name) + "'");
            if (obj == null || obj.ToString() == "")//判断有没有工程
            {
                BackTime = node.Tag.ToString();
            }
            else
            {
                BackTime = obj.ToString();
            }
            return isTo;
        }
        /// <summary>
        /// 时间点击
        /// </summary>
        private static bool BackTimeTime(TreeNode node, string DataBaseID, ref string BackTime)
        {
            bool isTo = false;
            //查找所有编辑时间最大值
            object obj = DbUtil.GetInstance.ExecuteScalar("SELECT max(time) from version_time where databaseid='" + EscapeSql(DataBaseID) + "'");
            if (obj.ToString() == node.Tag.ToString())//判断是否点击的是最新时间==判断是多少个编辑版本的最新
                isTo = true;//正式版
            BackTime = node.Tag.ToString();
            return isTo;
        }
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside the quoted SQL literal, so a'b
            // becomes a''b. A null value is returned as null, which concatenates into an empty
            // literal.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 创建数据管理完本库树图
        /// </summary>
        public static void getHistoryTree(ESRI.ArcGIS.Geodatabase.IFeatureWorkspace pFeatureWorkSpace, ESRI.ArcGIS.Carto.IMap pMap, System.Collections.Hashtable m_Hash, System.Collections.Hashtable m_HashFix)
        {
            // The new group collects the copied layers and is added to the map only after the
            // loop. Because the loop reads LayerCount on each pass, this order means the loop
            // never walks the new group.
            ESRI.ArcGIS.Carto.IGroupLayer pLayer = new ESRI.ArcGIS.Carto.GroupLayerClass();
            pLayer.Name = "历史库";
            // Only top-level layers are walked here. Group layers recurse through getHisTreeNode,
            // and any layer that is neither a group nor a feature layer is skipped.
            for (int i = 0; i < pMap.LayerCount; i++)
            {
                // Feature layers are copied only when their source type reads as an SDE feature
                // class, in either its English or its Chinese form.
                if (pMap.get_Layer(i) is IGroupLayer)
                {
                    #region 复合图层
                    ESRI.ArcGIS.Carto.IGroupLayer pGroupLayer = pMap.get_Layer(i) as ESRI.ArcGIS.Carto.IGroupLayer;
                    pLayer.Add(getHisTreeNode(pFeatureWorkSpace, pGroupLayer, m_Hash, m_HashFix));
                    #endregion
                }
                else if (pMap.get_Layer(i) is ESRI.ArcGIS.Carto.IFeatureLayer && (((ESRI.ArcGIS.Carto.IFeatureLayer)pMap.get_Layer(i)).DataSourceType == "SDE Feature Class" || ((ESRI.ArcGIS.Carto.IFeatureLayer)pMap.get_Layer(i)).DataSourceType == "SDE 要素类"))
                {
                    #region 图层
                    ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer = pMap.get_Layer(i) as ESRI.ArcGIS.Carto.IFeatureLayer;
                    // Chi_layername is the upper-cased alias with leading characters found in
                    // SdeSeverPre stripped off. isGotoItem uses it to decide whether the layer is
                    // copied.
                    string Chi_layername = pFeatureLayer.FeatureClass.AliasName.ToUpper().TrimStart(ComStructEnumLib.ComClass.SdeSeverPre.ToCharArray());
                    if (!isGotoItem(Chi_layername, m_Hash, m_HashFix)) continue;
                    ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayerNew = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                    // The copy opens a class named "sde1." plus the lower-cased alias, stripped
                    // the same way, from pFeatureWorkSpace. As a result, the history layer reads
                    // from that workspace and not from the source layer's data.
                    string Eng_layername = "sde1." + pFeatureLayer.FeatureClass.AliasName.ToLower().TrimStart(ComStructEnumLib.ComClass.SdeSeverPre.ToLower().ToCharArray());
                    pFeatureLayerNew.FeatureClass = pFeatureWorkSpace.OpenFeatureClass(Eng_layername);
                    // Annotation classes keep the new layer's default drawing. Other layers take
                    // the source layer's renderer, so the copy draws like the original.
                    if (pFeatureLayer.FeatureClass.FeatureType != ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTAnnotation)
                    {
                        ESRI.ArcGIS.Carto.IGeoFeatureLayer pGeoFeatureLayer = pFeatureLayerNew as ESRI.ArcGIS.Carto.IGeoFeatureLayer;
                        ESRI.ArcGIS.Carto.IGeoFeatureLayer pGeoFeatureLayer2 = pFeatureLayer as ESRI.ArcGIS.Carto.IGeoFeatureLayer;
                        pGeoFeatureLayer.Renderer = pGeoFeatureLayer2.Renderer;
                    }

                    ESRI.ArcGIS.Carto.ILayer pLayerN = pFeatureLayerNew;
                    // The copy takes the map layer's display name, not the class name.
                    pLayerN.Name = pMap.get_Layer(i).Name;
                    pLayer.Add(pLayerN);
                    #endregion
                }
            }
            pLayer.Expanded = false;
            pMap.AddLayer(pLayer);
        }
        /// <summary>
        /// Builds a collapsed copy of one group layer with the same name, recursing into nested
        /// groups and applying the same SDE and isGotoItem filters as getHistoryTree. A nested
        /// group is added even if none of its layers pass the filters.
        /// </summary>
        private static ESRI.ArcGIS.Carto.IGroupLayer getHisTreeNode(ESRI.ArcGIS.Geodatabase.IFeatureWorkspace pFeatureWorkSpace, ESRI.ArcGIS.Carto.IGroupLayer pGroupLayer, System.Collections.Hashtable m_Hash, System.Collections.Hashtable m_HashFix)
        {
            ESRI.ArcGIS.Carto.ICompositeLayer pCompLayer = pGroupLayer as ESRI.ArcGIS.Carto.ICompositeLayer;
            ESRI.ArcGIS.Carto.IGroupLayer pGroupLayerN = new ESRI.ArcGIS.Carto.GroupLayerClass();
            pGroupLayerN.Name = pGroupLayer.Name;
            int compCount = pCompLayer.Count;
            for (int i = 0; i < compCount; i++)
            {
                if (pCompLayer.get_Layer(i) is IGroupLayer)
                {
                    #region 复合图层
                    ESRI.ArcGIS.Carto.IGroupLayer pGroupLayer1 = pCompLayer.get_Layer(i) as ESRI.ArcGIS.Carto.IGroupLayer;
                    pGroupLayerN.Add(getHisTreeNode(pFeatureWorkSpace, pGroupLayer1, m_Hash, m_HashFix));
                    #endregion
                }
                else if (pCompLayer.get_Layer(i) is ESRI.ArcGIS.Carto.IFeatureLayer && (((ESRI.ArcGIS.Carto.IFeatureLayer)pCompLayer.get_Layer(i)).DataSourceType == "SDE Feature Class" || ((ESRI.ArcGIS.Carto.IFeatureLayer)pCompLayer.get_Layer(i)).DataSourceType == "SDE 要素类"))
                {
                    #region 图层
                    ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer = pCompLayer.get_Layer(i) as ESRI.ArcGIS.Carto.IFeatureLayer;
                    string Chi_layername = pFeatureLayer.FeatureClass.AliasName.ToUpper().TrimStart(ComStructEnumLib.ComClass.SdeSeverPre.ToCharArray());
                    if (!isGotoItem(Chi_layername, m_Hash, m_HashFix)) continue;
                    ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayerNew = new ESRI.ArcGIS.Carto.FeatureLayerClass();
                    // Here the class name is "sde1." plus the upper-cased Chi_layername. A class
                    // that cannot be opened is skipped by the catch, and the rest of the group is
                    // still copied.
                    string Eng_layername = "sde1." + Chi_layername;
                    try
                    {
                        pFeatureLayerNew.FeatureClass = pFeatureWorkSpace.OpenFeatureClass(Eng_layername);
                    }
                    catch
                    { continue; }
                    if (pFeatureLayer.FeatureClass.FeatureType != ESRI.ArcGIS.Geodatabase.esriFeatureType.esriFTAnnotation)
                    {
                        ESRI.ArcGIS.Carto.IGeoFeatureLayer pGeoFeatureLayer = pFeatureLayerNew as ESRI.ArcGIS.Carto.IGeoFeatureLayer;
                        ESRI.ArcGIS.Carto.IGeoFeatureLayer pGeoFeatureLayer2 = pFeatureLayer as ESRI.ArcGIS.Carto.IGeoFeatureLayer;
                        pGeoFeatureLayer.Renderer = pGeoFeatureLayer2.Renderer;
                    }

                    ESRI.ArcGIS.Carto.ILayer pLayerN = pFeatureLayerNew;
                    pLayerN.Name = pCompLayer.get_Layer(i).Name;
                    pGroupLayerN.Add(pLayerN);
                    #endregion
                }
            }
            pGroupLayerN.Expanded = false;
            return pGroupLayerN;
        }
        private static bool isGotoItem(string Chi_layername, System.Collections.Hashtable m_Hash, System.Collections.Hashtable m_HashFix)
        {
            // The text after the last underscore is the suffix, so ROAD_XZ gives XZ. A name
            // without underscores is its own suffix.
            string[] sArray = Chi_layername.Split("_".ToCharArray());
            string suffix = sArray[sArray.Length - 1];
            string layer = Chi_layername;
            // m_HashFix maps a suffix to a key of m_Hash, whose value is an ArrayList with a bool
            // at index 0. False lets every layer with that suffix through; true lets through only
            // the layer names listed in the same ArrayList. Suffixes not in m_HashFix are
            // excluded.
            if (m_HashFix.Contains(suffix))
            {
                if (!(bool)((System.Collections.ArrayList)m_Hash[m_HashFix[suffix]])[0])
                    return true;
                if (((System.Collections.ArrayList)m_Hash[m_HashFix[suffix]]).Contains(layer))
                    return true;
                else return false;
            }
            return false;
        }
    }
}
