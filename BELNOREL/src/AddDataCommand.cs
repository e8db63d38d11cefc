/*
 * Implements an ArcGIS command that, once hooked to a map control, shows a DataFoldDialog and
 * takes the layers it returns. OnCreate must run first: it captures the map control from the hook,
 * and Enabled stays false until it has one. OnClick then stores the dialog's layer list in the
 * public Layers field and, unless AddDataToMap was set to false, appends each entry that is an
 * ILayer to the map control.
 */
using System.Collections;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;

namespace BELNOREL
{
    public class AddDataCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
        #region Private Members
        ESRI.ArcGIS.Carto.IActiveView m_ActiveView;
        private IMapControlDefault m_pMapControl;
        #endregion
        /// <summary>
        /// Holds the list from the last accepted dialog, so callers can read it after OnClick even
        /// when layers are not put on the map. A cancelled dialog leaves the previous list in
        /// place.
        /// </summary>
        public ArrayList Layers = new ArrayList();
        /// <summary>
        /// Defaults to true, so layers go onto the map unless AddDataToMap is set to false before
        /// OnClick.
        /// </summary>
        private bool isAddToMap = true;

        #region Class Constructor
        public AddDataCommand()
        {
            
        }
        #endregion

        /// <summary>
        /// 是否添加到地图
        /// </summary>
        public bool AddDataToMap
        {
            set
            {
                isAddToMap = value;
            }
        }

        public void OnClick()
        {
        
            DataFoldDialog dlg = new DataFoldDialog();
            if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog())
            {
                Layers = dlg.arrLayers;

                if (isAddToMap)
                {
                    for (int i = 0; i < Layers.Count; i++)
                    {
                        // Entries that are not ILayer are skipped. Each layer is inserted at index
                        // LayerCount, after every existing layer, so the dialog's order is kept on
                        // the map.
                        ILayer pLayer = Layers[i] as ESRI.ArcGIS.Carto.ILayer;
                        if (pLayer != null)
                            m_pMapControl.AddLayer(pLayer, m_pMapControl.LayerCount);
                    }
                }
            }
        }


        #region ICommand Members

        public string Message
        {
            get {
                return null;
            }
        }

        public int Bitmap
        {
            get {  return 0; }
        }

        public void OnCreate(object hook)
        {
            ESRI.ArcGIS.Controls.IHookHelper hookHelper = new ESRI.ArcGIS.Controls.HookHelperClass();
            hookHelper.Hook = hook;
            // If the hook is not a map control, m_pMapControl stays null and Enabled reports
            // false, which keeps OnClick from reaching the AddLayer call with no control.
            if ( hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }
            m_ActiveView = hookHelper.ActiveView;

        }

        public string Caption
        {
            get { return "添加数据"; }
        }

        public string Tooltip
        {
            get {    return null; }
        }

        public int HelpContextID
        {
            get {   return 0; }
        }

        public string Name
        {
            get { return "AddData"; }
        }

        public bool Checked
        {
            get {   return false; }
        }

        public bool Enabled
        {
            get
            {
                if ( m_pMapControl == null)
                    return false;

                return true;
            }
        }

        public string HelpFile
        {
            get { return null; }
        }

        #endregion

        #region ICommand 成员

        public string Category
        {
            get { return "BELNOREL"; }
        }

        #endregion

        
    }
}
