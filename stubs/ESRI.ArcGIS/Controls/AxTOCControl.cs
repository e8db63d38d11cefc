// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Controls.AxTOCControl): the table of contents as a WinForms
// control: a tree of its buddy's map and layers (group layers with their children); a layer's check box
// shows and hides it in the buddy. Object is the control itself.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Controls
{
    public class AxTOCControl : Control, ITOCControlDefault, ITOCControl2, ITOCControl, ISupportInitialize
    {
        private readonly TreeView m_tree = new TreeView();
        private object m_buddy;
        private bool m_filling;

        public AxTOCControl()
        {
            m_tree.Dock = DockStyle.Fill;
            m_tree.CheckBoxes = true;
            m_tree.HideSelection = false;
            m_tree.AfterCheck += OnAfterCheck;
            Controls.Add(m_tree);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public object Object
        {
            get { return this; }
        }

        public object Buddy
        {
            get { return m_buddy; }
        }

        public void SetBuddyControl(object buddy)
        {
            AxMapControl old = m_buddy as AxMapControl;
            if (old != null)
                old.LayersChanged -= OnBuddyChanged;
            m_buddy = buddy;
            AxMapControl map = buddy as AxMapControl;
            if (map != null)
                map.LayersChanged += OnBuddyChanged;
            Update();
        }

        private void OnBuddyChanged(object sender, EventArgs e)
        {
            Update();
        }

        private IMap BuddyMap
        {
            get
            {
                IMapControl2 mc = m_buddy as IMapControl2;
                if (mc != null)
                    return mc.Map;
                IPageLayoutControl pc = m_buddy as IPageLayoutControl;
                return pc == null ? null : pc.ActiveView.FocusMap;
            }
        }

        /// <summary>Fills the tree again from the buddy's map.</summary>
        public new void Update()
        {
            m_filling = true;
            m_tree.BeginUpdate();
            try
            {
                m_tree.Nodes.Clear();
                IMap map = BuddyMap;
                if (map != null)
                {
                    TreeNode root = new TreeNode(map.Name) { Tag = map, Checked = true };
                    for (int i = 0; i < map.LayerCount; i++)
                        root.Nodes.Add(LayerNode(map.get_Layer(i)));
                    m_tree.Nodes.Add(root);
                    root.ExpandAll();
                }
            }
            finally
            {
                m_tree.EndUpdate();
                m_filling = false;
            }
            base.Update();
        }

        private static TreeNode LayerNode(ILayer layer)
        {
            TreeNode n = new TreeNode(layer.Name) { Tag = layer, Checked = layer.Visible };
            ICompositeLayer c = layer as ICompositeLayer;
            if (c != null)
                for (int i = 0; i < c.Count; i++)
                    n.Nodes.Add(LayerNode(c.get_Layer(i)));
            return n;
        }

        private void OnAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (m_filling)
                return;
            ILayer layer = e.Node.Tag as ILayer;
            if (layer == null)
                return;
            layer.Visible = e.Node.Checked;
            IMapControl2 mc = m_buddy as IMapControl2;
            if (mc != null)
                mc.ActiveView.Refresh();
        }

        /// <summary>What lies at a point of the control: the map or a layer (with the map holding it).</summary>
        public void HitTest(int X, int Y, ref esriTOCControlItem ItemType, ref IBasicMap BasicMap, ref ILayer Layer, ref object Unk, ref object Data)
        {
            ItemType = esriTOCControlItem.esriTOCControlItemNone;
            BasicMap = null;
            Layer = null;
            Unk = null;
            Data = null;
            Point p = m_tree.PointToClient(PointToScreen(new Point(X, Y)));
            TreeNode n = m_tree.GetNodeAt(p);
            if (n == null)
                return;
            BasicMap = BuddyMap as IBasicMap;
            if (n.Tag is ILayer)
            {
                ItemType = esriTOCControlItem.esriTOCControlItemLayer;
                Layer = (ILayer)n.Tag;
            }
            else if (n.Tag is IMap)
                ItemType = esriTOCControlItem.esriTOCControlItemMap;
        }
    }
}
