/*
 * Command that shows the scale dialog pre-filled with the map control's current scale. On OK with
 * a non-empty entry, it applies the new scale and refreshes the active view.
 */
using System;
using Elredex.Pipe.BusinessModules;
using ZenroZo.FrameWork;


namespace ZenroZo.RalveDex
{
    /// <summary>
    /// DCI地图管理之一：比例尺设置
    /// </summary>
    public partial class MapScaleClass:ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {
        #region 设置比例尺
        public MapScaleClass()
        {
           
        }

        /// <summary>
        /// 所有按钮初始化函数
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            // Stores null when the hook is not an IMapControlDefault.
            m_pMap = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
        }

        /// <summary>
        /// 设置比例尺加载页面
        /// </summary>
        public override void OnClick()
        {

            //输出运行日志信息
            Global.OutputMessage(this, "设置比例尺: 改变当前视图的显示比例");


            frmMapScaleSet frmScale = new frmMapScaleSet();

            frmScale.m_OldScale = m_pMap.MapScale.ToString();
            if (frmScale.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (frmScale.m_NewScale != "")
                {
                    m_pMap.MapScale = Convert.ToDouble(frmScale.m_NewScale);
                    m_pMap.ActiveView.Refresh();
                }



            }

        }

        #endregion

    }
}
