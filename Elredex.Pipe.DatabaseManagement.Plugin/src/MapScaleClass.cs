/*
 * Lets the user change the map's display scale. The current scale is passed as text to a dialog.
 * After OK, a non-empty new value is parsed, set as the map scale, and the view is redrawn.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using Elredex.Pipe.BusinessModules;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 比例尺
    /// </summary>
    public partial class MapScaleClass : BaseCommand
    {
        public    MapScaleClass()
        {
        }
        public override void OnCreate(object hook)
        {
            m_pMap = hook as IMapControlDefault;
        }

        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "设置比例尺: 改变当前视图的显示比例");

            frmMapScaleSet pMapScaleSet = new frmMapScaleSet();
            pMapScaleSet.m_OldScale = Convert.ToString( m_pMap.MapScale);
            if (pMapScaleSet.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An empty entry leaves the scale as it is. Otherwise the refresh redraws the view
                // at the new scale.
                if (pMapScaleSet.m_NewScale != "")
                {
                    m_pMap.MapScale = Convert.ToDouble(pMapScaleSet.m_NewScale);
                    m_pMap.ActiveView.Refresh();
                }
            }


        }
    }
}
