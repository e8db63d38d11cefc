/*
 * A map command that clears analysis graphics from the map. OnCreate keeps the hook as a map
 * control, and SetSubType picks a semicolon-separated list of element names plus the caption in
 * m_name. OnClick logs a message, passes each name to Global.CleanElement, then refreshes the
 * active view once.
 */
using System;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.SystemUI;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF.BaseClasses;
using ZenroZo.FrameWork;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
namespace ZenroZo.PipeTools
{
    /// <summary>
    /// Command that works in ArcMap/Map/PageLayout
    /// </summary>
    [Guid("72b81b7c-e7e1-49be-94ac-f9454f9d9848")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("DCIPipe.CleanDMNew")]
    public partial class CleanDMNew : BaseCommand, ICommandSubType
    {
        // The map control that OnCreate takes from the hook, and the names of the map elements to clear (set by SetSubType).
        private ESRI.ArcGIS.Controls.IMapControlDefault m_MapControl;
        private string m_ElementName;

        public CleanDMNew()
        {
            m_MapControl = null;
        }

        #region Overridden Class Methods

        /// <summary>
        /// Occurs when this command is created
        /// </summary>
        /// <param name="hook">Instance of the application</param>
        public override void OnCreate(object hook)
        {
            // The as cast gives null when the hook is not an IMapControlDefault, and then OnClick
            // skips both the clearing and the refresh.
            m_MapControl = hook as IMapControlDefault;
        }

        /// <summary>
        /// Occurs when this command is clicked
        /// </summary>
        public override void OnClick()
        {
            // The message is logged before the null check, so it is written even when there is no
            // map control.
            Global.OutputMessage(this, "清除分析： 清除分析痕迹");
           
            if (!(m_MapControl == null))
            {
              
                // Each name in the list is cleared in its own call. For example, subtype 4 gives
                // "CZJJ;SpacePZ;Space", which makes three CleanElement calls.
                foreach (string s in m_ElementName.Split(';'))
                {
                   Global.CleanElement(s);                    
                }
                // The refresh runs once, after all the named elements are cleared, so the view
                // redraws a single time.
                m_MapControl.ActiveView.Refresh();
            }
        }

        #endregion

        #region ICommandSubType 成员

        public int GetCount()
        {
            return 7;
        }

        public void SetSubType(int SubType)
        {
            // Each case sets both the element-name list and the caption. A number with no case
            // leaves both values as they were.
            switch (SubType)
            {
                case 1: m_ElementName = "HDM"; m_name = "清除横断面分析"; break;
                case 2: m_ElementName = "ZDM"; m_name = "清除纵断面分析"; break;
                case 3: m_ElementName = "SPJJ;FixedSpacePZGroup;Space;SpacePZGroup"; m_name = "清除水平净距分析"; break;
                case 4: m_ElementName = "CZJJ;SpacePZ;Space"; m_name = "清除垂直净距分析"; break;
                case 5: m_ElementName = "PZ"; m_name = "清除碰撞分析"; break;
                case 6: m_ElementName = "Space"; m_name = "清除1"; break;
                case 7: m_ElementName = "SpaceFlow"; m_name = "清除2"; break;
                case 8: m_ElementName = "FixedSpaceXFS"; m_name = "清除3"; break;
            }
        }

        #endregion
    }

   
  
 
}
