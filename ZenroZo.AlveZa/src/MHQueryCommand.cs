/*
 * Opens the fuzzy keyword query form on the map control. Each click disposes the form left from
 * the previous click, if it is still open, and shows a new modeless one.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
namespace ZenroZo.AlveZa
{
	public partial class MHQueryCommand : BaseCommand
	{
		private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;

		private MHQueryForm mtForm;
		public override void OnCreate(object hook)
		{
			base.m_name="MHQueryCommand";
			this.m_pMapControl=hook as IMapControlDefault;
		}
		public override void OnClick()
		{
            Global.OutputMessage(this, "高级模糊查询: 设置关键字,查询与指定的关键字相关的信息");
			// The IsDisposed check skips forms that the user has already closed.
			if(mtForm!=null&&!mtForm.IsDisposed)
			{
				mtForm.Dispose();
			}
			mtForm=new MHQueryForm(m_pMapControl);
			mtForm.Show();
		}

		/// <summary>
		/// 构造器
		/// </summary>
		public MHQueryCommand()
		{
			m_pMapControl=null;
		}
	}
}
