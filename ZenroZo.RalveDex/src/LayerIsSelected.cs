/*
 * COM-registered command that opens a LayerSelected window for the map control it received when it
 * was created, owned by the framework's main form. OnCreate must run before OnClick, because the
 * hook is cast to IMapControlDefault there and passed to each new form. A hook of another type
 * makes that cast throw.
 */
using System;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.ADF.CATIDs;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using ZenroZo.FrameWork;
namespace ZenroZo.RalveDex
{
	/// <summary>
	/// Summary description for LayerIsSelected.
	/// </summary>
	[Guid("858a1c31-292f-409e-8fe1-eba4dea87266")]
	[ClassInterface(ClassInterfaceType.None)]
	[ProgId("RalveDex.LayerIsSelected")]
	public class LayerIsSelected : BaseCommand
	{
		private LayerSelected m_mtForm=null;
		private IMapControlDefault m_pMapControl=null;
		public override void OnCreate(object hook)
		{
			m_pMapControl=(IMapControlDefault)hook;

		}

		public override void OnClick()
		{
			Global.OutputMessage(this,"设置图层可选性: 图层能否被选择工具选中");
			// Each click disposes any still-open window and shows a fresh modeless one, so at most
			// one is kept.
			if(m_mtForm!=null&&!m_mtForm.IsDisposed)
			{
				m_mtForm.Dispose();
			}
			m_mtForm=new LayerSelected(m_pMapControl);
			m_mtForm.Owner= ZenroZo.FrameWork.Global.SysMainFrm;
			m_mtForm.Show();
		}
	}
}
