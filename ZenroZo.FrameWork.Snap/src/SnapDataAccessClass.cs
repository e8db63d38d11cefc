/*
 * Reads and writes snap settings kept in the DCISNAPSET and DCIVALUESET tables and matches them to
 * the feature layers of the bound map. Writes build SQL text with single quotes doubled, and each
 * batch goes to DbUtil.GetInstance.Command with deletes ahead of the matching inserts.
 * getSnapSetsFromMap needs MapCtl set first. It loads every stored setting and walks the map's
 * layers to build a layer tree and the LayerNameClassTag lookup. It then adds placeholder rows for
 * map layers with no stored setting and drops rows for layers not in the map. Each remaining row
 * becomes a SnapSetItem whose part flags are decoded from stored text codes.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenroZo.Utility;
using System.Collections;
using System.Data;
using ComStructEnumLib;
namespace ZenroZo.FrameWork.Snap
{
    public class SnapDataAccessClass : IDCISnapBaseDataManage
    {
        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted literal; for example, a'b
        /// becomes a''b. It is also used for DataTable.Select filters, which quote strings the same
        /// way.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //根据新类型修改数据库中相应的类型
        public bool UpdateSetTable(SnapSetDBItem[] CurUseSet)
        {
            try
            {
                string InsertStr;
                ArrayList p = new ArrayList();
                for (int i = 0; i < CurUseSet.Length; i++)
                {
                    // All deletes are queued before any insert, so each layer's old rows are gone
                    // before the new ones are written; a layer listed twice in CurUseSet gets two
                    // inserted rows.
                    InsertStr = "delete from DCISNAPSET where LAYERNAME='" + EscapeSql(CurUseSet[i].FeatClassName.Trim()) + "'";
                    p.Add(InsertStr);
                }
                for (int i = 0; i < CurUseSet.Length; i++)
                {
                    InsertStr = "insert into DCISNAPSET(LAYERNAME,LAYERCHINAME,VERTEX,BOUNDARY,MIDPOINT,CENTROID,ENDPOINT) VALUES('" +
                        EscapeSql(CurUseSet[i].FeatClassName.Trim()) + "','" + EscapeSql(CurUseSet[i].LayerChiName.Trim()) + "','" + EscapeSql(CurUseSet[i].Vertex.Trim()) + "','" +
                        EscapeSql(CurUseSet[i].Boundary.Trim()) + "','" + EscapeSql(CurUseSet[i].Midpoint.Trim()) + "','" + EscapeSql(CurUseSet[i].Centroid.Trim()) + "','" +
                        EscapeSql(CurUseSet[i].Endpoint.Trim()) + "')";
                    p.Add(InsertStr);
                }
                // Any exception, whether from trimming a null field or from the database, is
                // caught and reported only as false.
                DbUtil.GetInstance.Command(p);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #region dataset config

        DataTable dtMELVATIASnapSet = new DataTable();
        /// <summary>
        /// Replaces the value for a key by deleting, then inserting, in one batch; unlike
        /// UpdateSetTable, exceptions are not caught here, and the method returns true whenever
        /// Command returns.
        /// </summary>
        public bool UpdateMELVATIAValueSet(string KeyName, string Value)
        {
            string DelStr = "delete from DCIVALUESET where KeyName='" + EscapeSql(KeyName.Trim()) + "'";
            string InsertStr = "insert into DCIVALUESET(KEYNAME,VALUE) values('" + EscapeSql(KeyName.Trim()) + "','" + EscapeSql(Value.Trim()) + "')";
            ArrayList p = new ArrayList();
            p.Add(DelStr);
            p.Add(InsertStr);
            DbUtil.GetInstance.Command(p);
            return true;
        }
        public string ReadMELVATIAValueSet(string KeyName)
        {
            DataTable TmpDatatable = DbUtil.GetInstance.GetDBTable("SELECT VALUE FROM DCIVALUESET where KEYNAME='" + EscapeSql(KeyName.Trim()) + "'");
            // A missing key and a stored NULL both give an empty string, so callers cannot tell
            // them apart from a stored empty value.
            if (TmpDatatable.Rows.Count == 0 || TmpDatatable.Rows[0][0] is System.DBNull)
            {
                return "";
            }
            return TmpDatatable.Rows[0][0].ToString();
        }
        /// <summary>
        /// Keyed by the upper-cased dataset browse name with ComClass.SdeSeverPre removed; each
        /// entry holds the feature class and the slash-joined tree path that serves as its display
        /// name.
        /// </summary>
        private Dictionary<string, FeatureAndLayerTag> LayerNameClassTag = new Dictionary<string, FeatureAndLayerTag>();
        private struct FeatureAndLayerTag
        {
            public IFeatureClass pFeaClass;
            public string LayerNameTag;
        }
        private TreeNode ppParentNode = new TreeNode();
        /// <summary>
        /// Walks the map's top-level layers and returns a tree of feature and group layers, or null
        /// when no node was added. It also fills LayerNameClassTag, which getSnapSetsFromMap
        /// clears before each call.
        /// </summary>
        private TreeNode InitialTree(ESRI.ArcGIS.Carto.IMap m_pMap)
        {
            // The root node never gets a Tag, so top-level feature layers take their own name as
            // their path, and top-level groups take their name plus a slash.
            TreeNode m_SpatialDataBase = new TreeNode("空间数据库");
            TreeNode newNode = new TreeNode();
            ESRI.ArcGIS.Carto.ILayer pLayer = null;
            IFeatureLayer pFLayer = null;
            FeatureAndLayerTag pFeaClass = new FeatureAndLayerTag();
            for (int i = 0; i < m_pMap.LayerCount; i++)
            {
                pLayer = m_pMap.get_Layer(i);

                if (pLayer != null)
                {
                    if (pLayer is IFeatureLayer)
                    {
                        pFLayer = pLayer as IFeatureLayer;
                        if (pFLayer.FeatureClass == null)
                            continue;

                        newNode = new TreeNode();
                        // Text and Name are both upper-cased with ComClass.SdeSeverPre removed;
                        // Name, taken from the dataset browse name, is the key later compared with
                        // DCISNAPSET's LAYERNAME.
                        newNode.Text = pLayer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        newNode.Name = (pFLayer.FeatureClass as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        if (m_SpatialDataBase == null || m_SpatialDataBase.Tag == null || m_SpatialDataBase.Tag.ToString().Trim() == "")
                        {
                            newNode.Tag = newNode.Text;
                        }
                        else
                        {
                            newNode.Tag = m_SpatialDataBase.Tag.ToString().Trim() + "/" + newNode.Text;
                        }

                        // When several layers share one feature class, only the first layer's path
                        // is kept, though each layer still gets its own tree node.
                        if (!LayerNameClassTag.ContainsKey(newNode.Name))
                        {
                            pFeaClass = new FeatureAndLayerTag();
                            pFeaClass.pFeaClass = pFLayer.FeatureClass;
                            pFeaClass.LayerNameTag = newNode.Tag.ToString().Trim();
                            LayerNameClassTag.Add(newNode.Name, pFeaClass);
                        }
                        m_SpatialDataBase.Nodes.Add(newNode);

                    }
                    // Group layers become branch nodes, and AddGroupLayer adds their children
                    // recursively.
                    if (pLayer is IGroupLayer)
                    {
                        newNode = new TreeNode();
                        newNode.Text = pLayer.Name;
                        if (m_SpatialDataBase == null || m_SpatialDataBase.Tag == null || m_SpatialDataBase.Tag.ToString().Trim() == "")
                        {
                            newNode.Tag = newNode.Text + "/";
                        }
                        else
                        {
                            newNode.Tag = m_SpatialDataBase.Tag.ToString().Trim() + "/" + newNode.Text + "/";
                        }
                        m_SpatialDataBase.Nodes.Add(newNode);
                        ICompositeLayer GroupCom = pLayer as ICompositeLayer;
                        AddGroupLayer(GroupCom, newNode);
                    }

                }
            }

            if (m_SpatialDataBase.Nodes.Count > 0)
            {
                return m_SpatialDataBase;
            }
            else
            {
                return null;
            }

        }
        /// <summary>
        /// Recursive step for group contents: a nested composite's path is parent + name + '/', and
        /// a feature layer's is parent + name. For example, group Roads gives Roads/, and a feature
        /// layer LINE inside it gives Roads/LINE.
        /// </summary>
        private void AddGroupLayer(ICompositeLayer grpLayer, TreeNode ParentNode)
        {
            IFeatureLayer pFLayer = null;
            TreeNode newNode = new TreeNode();
            FeatureAndLayerTag pFeaClass = new FeatureAndLayerTag();
            if (grpLayer != null)
            {
                for (int k = 0; k < grpLayer.Count; k++)
                {
                    ILayer pLayer = grpLayer.get_Layer(k);
                    if (pLayer is ICompositeLayer)
                    {
                        newNode = new TreeNode();
                        newNode.Text = pLayer.Name;
                        if (ParentNode == null || ParentNode.Tag == null || ParentNode.Tag.ToString().Trim() == "")
                        {
                            // A parent without a tag gives the nested group its bare name, with no
                            // trailing slash.
                            newNode.Tag = newNode.Text;
                        }
                        else
                        {
                            newNode.Tag = ParentNode.Tag.ToString().Trim() + newNode.Text + "/";
                        }
                        ParentNode.Nodes.Add(newNode);
                        ICompositeLayer GroupCom = pLayer as ICompositeLayer;
                        AddGroupLayer(GroupCom, newNode);
                    }

                    if (pLayer is IFeatureLayer)
                    {
                        pFLayer = pLayer as IFeatureLayer;
                        if (pFLayer.FeatureClass == null)
                            continue;

                        newNode = new TreeNode();
                        newNode.Text = pLayer.Name.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        newNode.Name = (pFLayer.FeatureClass as IDataset).BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                        if (ParentNode == null || ParentNode.Tag == null || ParentNode.Tag.ToString().Trim() == "")
                        {
                            newNode.Tag = newNode.Text;
                        }
                        else
                        {
                            newNode.Tag = ParentNode.Tag.ToString().Trim() + newNode.Text;
                        }
                        if (!LayerNameClassTag.ContainsKey(newNode.Name))
                        {
                            pFeaClass = new FeatureAndLayerTag();
                            pFeaClass.pFeaClass = pFLayer.FeatureClass;
                            pFeaClass.LayerNameTag = newNode.Tag.ToString().Trim();
                            LayerNameClassTag.Add(newNode.Name, pFeaClass);
                        }
                        ParentNode.Nodes.Add(newNode);
                    }
                }
            }
        }
        public AxMapControl MapCtl
        {
            get { return mMapCtl; }
            set { mMapCtl = value; }
        }

        #endregion
        private AxMapControl mMapCtl;
        /// <summary>
        /// Walks the enumerator from the start and stops at the first layer that is not a feature
        /// layer. TrimStart removes any leading characters found in ComClass.SdeSeverPre, treated
        /// as a set of characters. The converted name is then compared with LayerName, ignoring
        /// case.
        /// </summary>
        private IFeatureClass getFetClass(IEnumLayer EnumLayer, string LayerName)
        {
            EnumLayer.Reset();
            ILayer pCurrentLayer = EnumLayer.Next();
            while (pCurrentLayer != null && pCurrentLayer is IFeatureLayer)
            {
                string LayerEnName = ((pCurrentLayer as IFeatureLayer).FeatureClass as IDataset).BrowseName.ToUpper();
                LayerEnName = LayerEnName.TrimStart(ComClass.SdeSeverPre.ToCharArray());
                if (String.Compare(LayerName, Chi2EngConversion.GetInstance.GetChiLayerName(LayerEnName), true) == 0)
                {
                    return (pCurrentLayer as IFeatureLayer).FeatureClass;
                }
                pCurrentLayer = EnumLayer.Next();
            }

            return null;
        }

        public SnapSetItem[] getSnapSetsFromMap()
        {
            try
            {
                // The whole table is reloaded on every call and replaces the previous field value;
                // rows added or removed below change only this in-memory copy, not the database.
                dtMELVATIASnapSet = DbUtil.GetInstance.GetDBTable("SELECT LAYERNAME, LAYERCHINAME, VERTEX, BOUNDARY, MIDPOINT, CENTROID, ENDPOINT FROM DCISNAPSET");
                if (dtMELVATIASnapSet == null)
                    return null;
                if (mMapCtl == null || mMapCtl.Map == null)
                    return null;
                // Clearing first keeps layers from an earlier map out of this result; InitialTree
                // refills the lookup.
                LayerNameClassTag.Clear();
                ppParentNode = InitialTree(mMapCtl.Map);
                if (ppParentNode == null)
                    return null;
                foreach (string LayerEnName in LayerNameClassTag.Keys)
                {
                    DataRow[] TmpRow = dtMELVATIASnapSet.Select("LAYERNAME='" + EscapeSql(LayerEnName) + "'");
                    if (TmpRow == null || TmpRow.Length == 0)
                    {

                        // Map layers with no stored row get a placeholder whose part flags are all
                        // -1, which TransformPartEnable reads as unknow.
                        DataRow newRow = dtMELVATIASnapSet.NewRow();
                        newRow["LAYERNAME"] = LayerEnName;
                        newRow["LAYERCHINAME"] = "";
                        newRow["VERTEX"] = "-1";
                        newRow["BOUNDARY"] = "-1";
                        newRow["MIDPOINT"] = "-1";
                        newRow["CENTROID"] = "-1";
                        newRow["ENDPOINT"] = "-1";

                        dtMELVATIASnapSet.Rows.Add(newRow);
                    }
                    else
                        continue;
                }
                // Removes rows whose LAYERNAME is not a lookup key; after each removal, i is set
                // to -1 so the loop's increment restarts the scan at row 0, because the indices
                // have shifted.
                for (int i = 0; i < dtMELVATIASnapSet.Rows.Count; i++)
                {
                    foreach (string LayerEnName in LayerNameClassTag.Keys)
                    {
                        if (LayerNameClassTag.ContainsKey(dtMELVATIASnapSet.Rows[i]["LAYERNAME"].ToString().Trim()))
                        {
                            continue;
                        }
                        else
                        {
                            dtMELVATIASnapSet.Rows.RemoveAt(i);
                            i = -1;
                            break;
                        }
                    }
                }

                SnapSetItem[] SnapSets = new SnapSetItem[dtMELVATIASnapSet.Rows.Count];
                for (int i = 0; i < dtMELVATIASnapSet.Rows.Count; i++)
                {
                    string TmpEnName = dtMELVATIASnapSet.Rows[i]["LAYERNAME"].ToString().Trim();
                    SnapSets[i].LayerEngName = TmpEnName;
                    // The stored LAYERCHINAME is not used; the display name is the tree path held
                    // in the lookup, and the feature class also comes from the map.
                    SnapSets[i].LayerChiName = LayerNameClassTag[TmpEnName].LayerNameTag;
                    SnapSets[i].FeatClass = LayerNameClassTag[TmpEnName].pFeaClass;
                    SnapSets[i].Vertex = TransformPartEnable(dtMELVATIASnapSet.Rows[i]["VERTEX"].ToString());
                    SnapSets[i].Boundary = TransformPartEnable(dtMELVATIASnapSet.Rows[i]["BOUNDARY"].ToString());
                    SnapSets[i].Midpoint = TransformPartEnable(dtMELVATIASnapSet.Rows[i]["MIDPOINT"].ToString());

                    SnapSets[i].Centroid = TransformPartEnable(dtMELVATIASnapSet.Rows[i]["CENTROID"].ToString());
                    SnapSets[i].Endpoint = TransformPartEnable(dtMELVATIASnapSet.Rows[i]["ENDPOINT"].ToString());
                }
                return SnapSets;
            }
            catch (Exception e)
            {

                // Any failure is shown to the user with the full exception text and reported as
                // null, the same result as a missing table, map or layer tree.
                XtraMessageBox.Show(e.ToString());
                return null;
            }
        }
        /// <summary>
        /// Maps stored codes -1, 0 and 1 to unknow, no and yes; any other text, including an empty
        /// string, also gives unknow.
        /// </summary>
        private SnapPartEnable TransformPartEnable(string Key)
        {
            switch (Key)
            {
                case "-1":
                    return SnapPartEnable.unknow;
                case "0":
                    return SnapPartEnable.no;
                case "1":
                    return SnapPartEnable.yes;
                default:
                    return SnapPartEnable.unknow;
            }
        }
    }
}
