/*
 * Clears the shared query polygon in Global.QueryGeometry. It then fully refreshes the active
 * view, so the area drawn by earlier statistics or queries disappears.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
namespace ZenroZo.AlveZa
{
	public partial class ClearQueryCommand : BaseCommand
	{
		private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

		public override void OnCreate(object hook)
		{
			base.m_name="ClearQueryCommand";
			// A hook that is not a map control leaves the field null, because the `as` cast fails.
			if(hook!=null)   this.m_pMapControl=hook as IMapControlDefault;

		}
		public override void OnClick()
		{
            Global.OutputMessage(this, "清除查询统计痕迹");
            Global.QueryGeometry = null;
            m_pMapControl.ActiveView.Refresh();
		}

		/// <summary>
		/// 构造器
		/// </summary>
		public ClearQueryCommand()
		{
			m_pMapControl=null;
		}
	}

}
