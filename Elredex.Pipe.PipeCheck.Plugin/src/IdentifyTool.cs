/*
 * Identifies map features around a mouse click and shows them in a tree and a property grid on
 * frmIdentify. OnCreate must be given an IMapControlDefault, or Enabled stays false and the other
 * members have no map to work on. OnMouseDown buffers the clicked point into a small circle and
 * asks every top-level layer what lies under it. It then queries all features of the first hit
 * layer that intersect the circle, flashes the first one, and lists them under one root node.
 * m_List holds those features in the same order as the child nodes, so a child node's Index finds
 * its feature. The tree handlers use that index to flash a feature on mouse press and to fill the
 * grid when a node is selected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;

using Elredex.Pipe.PipeCheck.BusinessModules;
using Elredex.GIS.Desktop.Utility;
using Elredex.Framework;


namespace Elredex.Pipe.PipeCheck.Plugin
{
    public class IdentifyTool : BaseTool
    {
        private Cursor m_SelectCur = null;
        /// <summary>
        /// Set only by OnCreate when the hook is an IMapControlDefault; while it is null, Enabled
        /// returns false.
        /// </summary>
        private IMapControlDefault m_pMapControl;
        public frmIdentify m_frmIdentify = null;
        /// <summary>
        /// Features from the last successful OnMouseDown, in the order their child nodes were added
        /// under the single root node. A child node's Index is therefore its position in this list.
        /// </summary>
        private System.Collections.IList m_List;
        /// <summary>
        /// The three flash symbols share one color built in the constructor; the geometry type of
        /// the feature being flashed decides which one is used.
        /// </summary>
        private ISimpleFillSymbol m_SimpleFillSymbol;
        private ISimpleMarkerSymbol m_SimpleMarkerSymbol;
        private ISimpleLineSymbol m_SimpleLineSymbol;
        public IdentifyTool()
        {
            m_pMapControl = null;

            #region 建立类别、标题、名称等

            try
            {
                string[] resourceNames = this.GetType().Assembly.GetManifestResourceNames();
                // Loads the tool cursor from an embedded resource; if that throws, the catch runs
                // and the tool keeps its default cursor.
                m_cursor =
                        new System.Windows.Forms.Cursor(
                        this.GetType().Assembly.GetManifestResourceStream("Elredex.Pipe.PipeCheck.Plugin.Identify.cur"));

            }
            catch
            {
                m_bitmap = null;
            }
            m_caption = "圆选";  //localizable text
            m_category = ("ZenroZo.ViewOperator");//localizable text 
            m_message = "圆选";
            m_name = "圆选";
            m_toolTip = "圆选";

            #endregion

            m_List = new System.Collections.ArrayList();

            #region 创建闪烁用符号

            // Only Green is set on this color before it is given to all three flash symbols.
            IRgbColor pRgbColor;
            pRgbColor = new RgbColorClass();
            pRgbColor.Green = 65;
            m_SimpleFillSymbol = new SimpleFillSymbolClass();
            m_SimpleFillSymbol.Color = pRgbColor as IColor;

            m_SimpleLineSymbol = new SimpleLineSymbolClass();
            m_SimpleLineSymbol.Color = pRgbColor as IColor;
            m_SimpleLineSymbol.Width = 3;

            m_SimpleMarkerSymbol = new SimpleMarkerSymbolClass();
            m_SimpleMarkerSymbol.Color = pRgbColor as IColor;
            m_SimpleMarkerSymbol.Size = 10;
            m_SimpleMarkerSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
            ComReleaser.ReleaseCOMObject(pRgbColor);

            #endregion




        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            #region

            IPoint pMapPoint;
            IArray pArray;
            IGeometry pGeometry = null;
            ISymbol pSymbol = null;
            IFeature pFeature;
            System.Windows.Forms.TreeNode pTreeNode;
            IIdentify2 pIdentify;
            IIdentifyObj pIdentifyObj;
            IFeatureLayer pFeatureLayer;
            IFeatureCursor pFeaCursor;
            ISpatialFilter pSpatialFilter;

            ISegmentCollection pPointColl = null;
            IConstructCircularArc pPointColl1 = null;

            object keyitem1 = System.Reflection.Missing.Value;
            object keyitem2 = System.Reflection.Missing.Value;

            // The form is reused while it exists. Once it has been closed, Created is false, so a
            // new form is built and the handlers are attached to it.
            if ((m_frmIdentify == null) || (m_frmIdentify.Created == false))
            {
                m_frmIdentify = new frmIdentify();
                m_frmIdentify.FormClosing += new FormClosingEventHandler(m_frmIdentify_FormClosing);
                m_frmIdentify.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
                m_frmIdentify.treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
            }

            #region 根据屏幕像素大小计算点选容差值
            //先通过Transformation将该点的设备坐标转成地图坐标
            pMapPoint = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.ToMapPoint(X, Y);
            //根据屏幕像素大小计算点选容差值 
            double dblDis;
            // Converts 4 points of screen distance into map units, so the search radius follows
            // the zoom. For example, if one point equals 0.5 map units, the radius is 2 map units.
            dblDis = m_pMapControl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(4);
            #endregion

            ITopologicalOperator pTopologicalOperator;
            pTopologicalOperator = pMapPoint as ITopologicalOperator;

            // Buffering the point gives a circular polygon, which is used both for Identify and as
            // the spatial filter geometry.
            pGeometry = pTopologicalOperator.Buffer(dblDis);

            pGeometry.SpatialReference = m_pMapControl.SpatialReference;

            try
            {
                IGroupLayer pGroupLayer;
                // Putting every top-level layer into a temporary group layer lets one IIdentify2
                // call search all of them.
                pGroupLayer = new GroupLayerClass();
                ILayer pLayer;
                for (int j = 0; j < m_pMapControl.LayerCount; j++)
                {
                    pLayer = m_pMapControl.get_Layer(j);
                    pGroupLayer.Add(pLayer);
                }

                pIdentify = pGroupLayer as IIdentify2;
                //进行必要性判断代码中做了如下操作：如果pArray是空的，那么立即返回，如果pArray的长度为0，相应清空工具条等
                pArray = pIdentify.Identify(pGeometry, null);
                // A null result returns without touching the form. An empty result clears the tree
                // and the grid columns, and the form is not shown.
                if (pArray == null)
                    return;
                if (pArray.Count == 0)
                {
                    m_frmIdentify.treeView1.Nodes.Clear();
                    m_frmIdentify.gridView1.Columns.Clear();

                    return;
                }

                //目前只获取第1个图层的相关信息，如果需要，可以修改这段代码实现其它图层
                pIdentifyObj = pArray.get_Element(0) as IIdentifyObj;
                // Only the layer of the first identify result is used. If that layer is not a
                // feature layer, the method returns and the previous tree and m_List are left as
                // they were.
                pFeatureLayer = pIdentifyObj.Layer as IFeatureLayer;
                if (pFeatureLayer == null)
                    return;

                // The list and the tree are cleared together so that node indexes and list
                // positions stay aligned.
                m_List.Clear();
                m_frmIdentify.treeView1.Nodes.Clear();
                pTreeNode = m_frmIdentify.treeView1.Nodes.Add(pFeatureLayer.Name);

                // The layer is searched again with the same circle and an intersects test, so
                // every intersecting feature of that layer is listed, not only the one Identify
                // returned.
                pSpatialFilter = new SpatialFilterClass();
                pSpatialFilter.GeometryField = "shape";
                pSpatialFilter.Geometry = pGeometry;
                pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                // Uses a non-recycling cursor, so each feature returned is its own object. This
                // matters because the features are kept in m_List after the cursor moves on.
                pFeaCursor = pFeatureLayer.Search(pSpatialFilter, false);
                pFeature = pFeaCursor.NextFeature();
                if (pFeature != null)
                {

                    // Geometry types other than point, polyline and polygon leave pSymbol null,
                    // and FlashShape is then called with no symbol.
                    switch (pFeature.Shape.GeometryType)
                    {
                        case esriGeometryType.esriGeometryPoint:
                            pSymbol = m_SimpleMarkerSymbol as ISymbol;
                            break;
                        case esriGeometryType.esriGeometryPolyline:
                            pSymbol = m_SimpleLineSymbol as ISymbol;
                            break;
                        case esriGeometryType.esriGeometryPolygon:
                            pSymbol = m_SimpleFillSymbol as ISymbol;
                            break;
                    }

                    if (pSymbol != null)
                        m_pMapControl.FlashShape(pFeature.Shape, 1, 400, pSymbol);
                    else
                        m_pMapControl.FlashShape(pFeature.Shape, 1, 400, null);
                }
                
                while (pFeature != null)
                {
                    // The node text is the feature's value in the layer's display field.
                    pTreeNode.Nodes.Add(pFeature.get_Value(pFeature.Fields.FindField(pFeatureLayer.DisplayField)).ToString());
                    m_List.Add(pFeature);
                    pFeature = pFeaCursor.NextFeature();
                }
                // Selecting the first child raises AfterSelect, which fills the grid for the first
                // feature.
                if(m_frmIdentify.treeView1.Nodes[0].Nodes.Count > 0)
                    m_frmIdentify.treeView1.SelectedNode = m_frmIdentify.treeView1.Nodes[0].Nodes[0];
                
                m_frmIdentify.treeView1.ExpandAll();

                m_frmIdentify.Show();

                ComReleaser.ReleaseCOMObject(pSpatialFilter);
                ComReleaser.ReleaseCOMObject(pFeaCursor);
            }
            catch (Exception excep)
            {
                throw excep;
            }
            finally
            {
                if (pPointColl1 != null)
                    ComReleaser.ReleaseCOMObject(pPointColl1);
                if (pPointColl != null)
                    ComReleaser.ReleaseCOMObject(pPointColl);
            }
            #endregion
        }

        public override bool Enabled
        {
            get
            {
                if (m_pMapControl == null)
                    return false;
                else
                    return base.Enabled;
            }
        }

        public override void OnCreate(object hook)
        {
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
        }

        public override void OnClick()
        {
            if ((m_frmIdentify == null) || (m_frmIdentify.Created == false))
            {
                m_frmIdentify = new frmIdentify();
                m_frmIdentify.FormClosing += new FormClosingEventHandler(m_frmIdentify_FormClosing);
                m_frmIdentify.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
                m_frmIdentify.treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
            }
            else
            {
                // For a form that already exists, each handler is removed and then added again, so
                // it is attached exactly once even if it was attached before. Removal works with a
                // new delegate instance because delegates compare equal by target and method.
                m_frmIdentify.FormClosing -= new FormClosingEventHandler(m_frmIdentify_FormClosing);
                m_frmIdentify.treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
                m_frmIdentify.treeView1.MouseDown -= new MouseEventHandler(treeView1_MouseDown);
                m_frmIdentify.FormClosing += new FormClosingEventHandler(m_frmIdentify_FormClosing);
                m_frmIdentify.treeView1.AfterSelect += new TreeViewEventHandler(treeView1_AfterSelect);
                m_frmIdentify.treeView1.MouseDown += new MouseEventHandler(treeView1_MouseDown);
            }
        }

        /// <summary>
        /// Detaches the tree and closing handlers but leaves the form open. Clicks in the tree then
        /// do nothing until OnClick or OnMouseDown attaches the handlers again.
        /// </summary>
        public override bool Deactivate()
        {
            if (m_frmIdentify != null)
            {
                m_frmIdentify.FormClosing -= new FormClosingEventHandler(m_frmIdentify_FormClosing);
                m_frmIdentify.treeView1.AfterSelect -= new TreeViewEventHandler(treeView1_AfterSelect);
                m_frmIdentify.treeView1.MouseDown -= new MouseEventHandler(treeView1_MouseDown);
            }
            return base.Deactivate();
        }

        void m_frmIdentify_FormClosing(object sender, EventArgs e)
        {
            m_pMapControl.Map.ClearSelection();
        }
        void treeView1_MouseDown(object sender, MouseEventArgs e)
        {
            IFeature pFeature;
            System.Windows.Forms.TreeNode pTreeNode;

            ISymbol pSymbol = null;
            // Uses the node under the mouse rather than the selected node, so the flash happens on
            // press, before AfterSelect changes the selection.
            pTreeNode = m_frmIdentify.treeView1.GetNodeAt(e.X, e.Y);
            if (pTreeNode == null)
                return;
            //第一个节点不闪烁
            if (pTreeNode.Parent == null)
                return;
            // The child's Index maps directly into m_List. For example, the third child under the
            // root is m_List[2].
            pFeature = m_List[pTreeNode.Index] as IFeature;
            switch (pFeature.Shape.GeometryType)
            {
                case esriGeometryType.esriGeometryPoint:
                    pSymbol = m_SimpleMarkerSymbol as ISymbol;
                    break;
                case esriGeometryType.esriGeometryPolyline:
                    pSymbol = m_SimpleLineSymbol as ISymbol;
                    break;
                case esriGeometryType.esriGeometryPolygon:
                    pSymbol = m_SimpleFillSymbol as ISymbol;
                    break;
            }
            if (pSymbol != null)
                m_pMapControl.FlashShape(pFeature.Shape, 1, 400, pSymbol);
            else
                m_pMapControl.FlashShape(pFeature.Shape, 1, 400, null);

        }

        void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //点击根节点时只清空属性列表
            if (e.Node.Parent == null)
            {
                m_frmIdentify.gridView1.Columns.Clear();
                return;
            }
            else
            {
                // Shows the wait cursor while the field table is built, and resets it at the end
                // of this branch.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                IFeature pFeature = m_List[e.Node.Index] as IFeature;

                // Builds a two-column table of field alias and value, one row per field, and binds
                // it to the grid.
                System.Data.DataTable pTable = new System.Data.DataTable();
                pTable.Columns.Add("字段名称");
                pTable.Columns.Add("字段值");

                System.Data.DataRow newrow;
                string pfieldName;
                for (int i = 0; i < pFeature.Fields.FieldCount; i++)
                {
                    // The alias is upper-cased so that a field aliased "SHAPE" is skipped whatever
                    // its case. The row still shows the alias in its original case.
                    pfieldName = pFeature.Fields.get_Field(i).AliasName.ToUpper();
                    if (pfieldName.ToUpper() != "SHAPE")
                    {
                        newrow = pTable.NewRow();
                        newrow[0] = pFeature.Fields.get_Field(i).AliasName;
                        newrow[1] = pFeature.get_Value(i).ToString();
                        pTable.Rows.Add(newrow);
                    }
                }
                // The grid is bound to a new table on each selection, replacing the previous
                // feature's rows.
                m_frmIdentify.gridControl1.DataSource = pTable;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

    }
}
