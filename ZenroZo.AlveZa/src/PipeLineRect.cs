/*
 * Implements a map tool for rectangle queries. A click on the tool reads the global select option
 * to choose between all layers and the current feature layer. Each mouse press then lets the user
 * drag a rectangle, highlights it and passes it to SQLStatics.SearchRecords with that scope. The
 * rectangle stays in a field so a foreground draw handler can repaint the highlight.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Display;

using ZenroZo.FrameWork;

namespace ZenroZo.AlveZa
{
	public partial class PipeLineRect : ESRI.ArcGIS.ADF.BaseClasses.BaseTool
	{
		/// <summary>
		/// Set only when the hook passed to OnCreate is a map control; OnMouseDown and Deactivate
		/// use it without a null check.
		/// </summary>
		private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
		private ESRI.ArcGIS.Carto.IFeatureLayer pLayer;
		private ESRI.ArcGIS.Geometry.IGeometry pGeometry;
		public override void OnCreate(object hook)
		{
			if (hook is ESRI.ArcGIS.Controls.IMapControlDefault)
				m_pMapControl = hook as ESRI.ArcGIS.Controls.IMapControlDefault;
		}

		//成员变量
		///////////////////////////////////////////////////////////////////////
		private bool isAllLayers;
		private SQLStatics pSQLStatic = null;
		private ESRI.ArcGIS.SystemUI.ICommand pCommand;
		
		//构造函数
		public PipeLineRect()
		{
			this.m_pMapControl = null;
			isAllLayers = true;
			this.pLayer = null;
			pSQLStatic = null;
			pCommand = new DefultTool();
			pGeometry = null;
			m_SelectCur = null;
			//获取应用程序程序集中包含的资源文件的名称
			string[] resName=this.GetType().Assembly.GetManifestResourceNames();
			//加载自定义光标
			m_SelectCur = new System.Windows.Forms.Cursor(this.GetType().Assembly.GetManifestResourceStream("ZenroZo.AlveZa.Identify.cur"));
			
		}

		//成员方法
		///////////////////////////////////////////////////////////////////////
		public override int Cursor
		{
			get
			{
				// BaseTool takes the cursor as an int handle; 0 is returned when no custom cursor
				// is loaded.
				if (m_SelectCur != null)
					return m_SelectCur.Handle.ToInt32();
				else
					return 0;
			}
		}
		
		//ArcGIS Engine 主要是跟踪鼠标动作进行的操作。这些处理事件称为触发器(Trigger)。
		//触发器包括：OnClick、OnDblClick、OnMouseDown、OnMouseMove、OnMouseUp、OnKeyDown、OnKeyUp
		///////////////////////////////////////////////////////////////////////
		//OnClick事件
		public override  void OnClick()
		{
			Global.OutputMessage(this, "矩形选择查询 ：  在需要查询的地图范围画矩形查询");
			// Any other select option leaves isAllLayers and pLayer as they were, so the
			// constructor's true default or the previous click's choice stays in force.
			if (Global.g_SelectOption==dciSelectOption.AllLayers)
			{
				isAllLayers = true;
			}
			else if (Global.g_SelectOption==dciSelectOption.CurrentLayerOnly)
			{
				isAllLayers = false;
				this.pLayer = Global.CurrentFeatureLayer;		
			}
		}

		//OnMouseDown事件
		public override void OnMouseDown(int Button, int Shift, int X, int Y)
		{
			// TrackRectangle waits while the user drags a rubber-band rectangle and returns it as
			// the query geometry, whichever button was pressed.
			this.pGeometry = this.m_pMapControl.TrackRectangle();

			//执行简化操作
			ESRI.ArcGIS.Geometry.ITopologicalOperator pTopo = this.pGeometry as ITopologicalOperator;
			if (pTopo != null)
				pTopo.Simplify();

			//闪烁选择的几何体
			this.m_pMapControl.FlashShape(this.pGeometry, 3, 300, null);

			// A new SQLStatics is created for every rectangle, so no search state carries over
			// between presses.
			pSQLStatic = new SQLStatics();

			//高亮显示选择区域
			Global.DrawSymbol(pGeometry);
			
			//检索记录
			pSQLStatic.SearchRecords(this.pGeometry, isAllLayers,  pLayer, this.m_pMapControl, "矩形选择查询");
			
			//刷新地图
			this.m_pMapControl.ActiveView.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, 
				this.m_pMapControl.ActiveView.Extent);
		}

		//pAVEvent_AfterDraw
		private void pAVEvent_AfterDraw(IDisplay Display, ESRI.ArcGIS.Carto.esriViewDrawPhase phase)
		{
			// The highlight is redrawn only in the foreground phase and only once a rectangle
			// exists.
			if (phase == ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground && this.pGeometry != null)
			{
			    //高亮显示选择区域
				Global.DrawSymbol(pGeometry);
			}
		}

		public override bool Deactivate()
		{
			// Redrawing the foreground over the whole extent repaints the view as the tool is
			// switched off; returning true lets deactivation proceed.
			this.m_pMapControl.ActiveView.PartialRefresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, 
				this.m_pMapControl.ActiveView.Extent);
			return true;
		}
		#region 字段
		System.Windows.Forms.Cursor m_SelectCur = null;//光标
		#endregion
	}
}
