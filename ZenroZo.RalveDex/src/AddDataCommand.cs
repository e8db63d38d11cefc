/*
 * Lets a user pick data through a DataFoldDialog and, by default, puts the chosen layers straight
 * onto the hooked map control. OnCreate must run first: it keeps the hook as the map control only
 * when the hook is an IMapControlDefault, and Enabled stays false until that happens. OnClick then
 * copies the dialog's arrLayers into Layers. Unless AddDataToMap was set to false, it also adds
 * each ILayer entry to the map; callers that turn the flag off read Layers afterwards instead.
 */
using System.Collections;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.SystemUI;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// Summary description for AddData.
    /// </summary>
    public partial class AddDataCommand : ESRI.ArcGIS.SystemUI.ICommand
    {
        #region Class Constructors 
        /// <summary>
        /// Replaced by the dialog's list after every OK, so any earlier selection is dropped; a
        /// cancelled dialog leaves it unchanged.
        /// </summary>
        public ArrayList Layers =new ArrayList();
        private IActiveView m_ActiveView;
        private bool isAddToMap = true;
        public AddDataCommand()
        {
        }
        #endregion
        /// <summary>
        /// 是否把加载到的图层直接添加到map上
        /// </summary>
        public bool AddDataToMap
        {
            // Write-only; false makes OnClick only collect the layers in Layers without adding
            // them to the map.
            set
            {
                isAddToMap = value;
            }
        }
        #region Overridden Class Methods
        /// <summary>
        /// This member implements ICommand.OnClick
        /// </summary>
        /// <remarks>This function just brings up the Add Data dialog.</remarks>
        public void OnClick()
        {
            DataFoldDialog openForm = new DataFoldDialog();
            if (DialogResult.OK == openForm.ShowDialog())
            {
                Layers=openForm.arrLayers;
                if(isAddToMap)
                {
                    // Each layer goes in at index 0, the top of the map, so the list ends up
                    // reversed: A, B, C are added as C above B above A. Entries that are not
                    // ILayer are skipped.
                    for(int i=0; i<Layers.Count;i++)
                    {
                        ILayer pLayer=Layers[i] as ILayer;
                        if(pLayer!=null) m_pMapControl.AddLayer(pLayer,0);
                    }
                }
            }
        }
        public string Message
        {
            get 
            {
                return null;
            }
        }
        public int Bitmap
        {
            get 
            {
                return 0;
            }
        }
        /// <summary>
        /// This member implements ICommand.OnCreate
        /// </summary>
        /// <remarks>The Add Data command makes use of the hook helper in order to keep track
        /// of the active view.</remarks>
        public void OnCreate(object hook)
        {
            ESRI.ArcGIS.Controls.IHookHelper pHookHelper = new HookHelperClass();
            pHookHelper.Hook = hook;

            // Any other kind of hook leaves m_pMapControl as it was, so Enabled stays false for
            // it.
            if (hook is IMapControlDefault)
            {
                m_pMapControl = hook as IMapControlDefault;
            }


            m_ActiveView = pHookHelper.ActiveView;
        }
        public string Caption
        {
            get 
            {
                return "添加数据";
            }
        }
        public string Tooltip
        {
            get 
            {
                return null;
            }
        }
        public int HelpContextID
        {
            get
            {
                return 0;
            }
        }
        public string Name
        {
            get
            {
                return "AddData";
            }

        }
        public bool Checked
        {
            get 
            {
                return false;
            }
        }
        public bool Enabled
        {
            get
            {
                return (m_pMapControl == null)? false : true;
            }
        }
        public string HelpFile
        {
            get 
            {
                return null;
            }
        }
        public string Category
        {
            get
            {
                return "BELNOREL";
            }
        }
        #endregion
    }
}
