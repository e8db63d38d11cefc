/*
 * Dialog for finding a road by name on a map and working out a target area around it or around one
 * of its junctions. A name search fills the result list, and roads that share a name are merged
 * into one geometry. Clicking a result zooms to and flashes that road, then lists the roads that
 * cross it. Clicking a crossing road computes their junction point(s), and Apply buffers the
 * junction or the road into ResultGeometry and raises SelectMessage. Callers must set
 * RoadLayerName and KeyFieldName before the form loads; the road geometry and junction geometry
 * pass from the list clicks to Apply through fields.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ZenroZo;

namespace DCIWindows
{
	public partial class Form_RoadQuery : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Handlers take no arguments and must read ResultGeometry during the call, because Apply
		/// sets it back to null as soon as the event returns.
		/// </summary>
		public delegate void OKEventHandler();
		public event OKEventHandler SelectMessage;

		/// <summary>
		/// The map control supplies the spatial reference and is used to zoom, center and flash
		/// shapes; it is kept for the life of the form.
		/// </summary>
		public Form_RoadQuery(ESRI.ArcGIS.Controls.IMapControlDefault pMapControl)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			m_pMapControl = pMapControl;
		}

		/// <summary>
		/// Copied into the form title when the form loads; it stays empty unless set before then.
		/// </summary>
		private string		m_CaptionLabel = "";

		/// <summary>
		/// Both symbols stay null until Load creates them, so flashing before Load uses no symbol.
		/// </summary>
		private ISimpleLineSymbol		pLineSymbol = null;
		private ISimpleMarkerSymbol		pPtSymbol = null;

		private IMapControlDefault		m_pMapControl = null;
		/// <summary>
		/// Stays null if Load cannot find the layer; the query button then does nothing.
		/// </summary>
		private IFeatureClass			m_RoadFeatureClass = null;
		private string					m_KeyFieldName;	//道路中心线表中的关键字段。（用来查询）
		private string					m_LayerName;
		/// <summary>
		/// The road picked in the result list, possibly a union of several same-name features.
		/// </summary>
		private IGeometry				m_RoadGeometry = null;
		/// <summary>
		/// The junction from the last crossing-road click, a point or multipoint, or null after a
		/// new road pick or a completed Apply.
		/// </summary>
		private IGeometry				m_JCKGeometry = null;
		/// <summary>
		/// Set by Apply and cleared right after SelectMessage fires.
		/// </summary>
		private IGeometry				m_ResultGeometry = null;

        public IGeometry ResultGeometry
        {
            get { return m_ResultGeometry; }
       }

		public string KeyFieldName
		{
			set
			{
				m_KeyFieldName = value ;
			}
		}

        /// <summary>
        /// Must be set before the form loads, because Load calls ToUpper on it to look up the
        /// layer.
        /// </summary>
        public string RoadLayerName
        {
            set
            {
                m_LayerName = value;
            }
        }

		public IGeometry RoadGeometry
		{
			get
			{
				return m_RoadGeometry ;
			}
		}

		public IGeometry JCKGeometry
		{
			get
			{
				return m_JCKGeometry ;
			}
		}

		public string CaptionLabel
		{
			set
			{
				m_CaptionLabel = value ;
			}
		}

		//根据编辑的文本进行查询
		private void simpleButton_Query_Click(object sender, System.EventArgs e)
		{
			// If the form loaded without a road layer, the button does nothing.
			if(m_RoadFeatureClass == null)
				return;
			if(this.textEdit_Query.Text.Trim() == "")
			{
				XtraMessageBox.Show("请先输入关键字");
				return;
			}

			try
			{
				int FieldIndex = 0;
				string KeyValue = "";
				IQueryFilter queryFilter = new QueryFilterClass();

				listView_QueryResult.Items.Clear();
				KeyValue = this.textEdit_Query.Text.Trim();
				// Only the id, key and shape columns are fetched.
				queryFilter.SubFields = "OBJECTID," + m_KeyFieldName + ",SHAPE";

				//汉字首字母查询
				bool QueryChar = false;
				string QueryStr = ZenroZo.FrameWork.ChineseToLetter.ChsStringToLetter(this.textEdit_Query.Text);
				// In letter mode no name filter is sent to the database, so every current-version
				// row is read and each name is filtered in the loop at 431 by whether its
				// converted letters contain QueryStr.
				if(QueryStr == this.textEdit_Query.Text.ToUpper())	//不含汉字，按首字母进行匹配
				{
					queryFilter.WhereClause = "";
					QueryChar = true;
				}
				else
				{
					// Single quotes are doubled so a name such as O'Neil stays one SQL string
					// literal.
					queryFilter.WhereClause = m_KeyFieldName + " like '%" + KeyValue.Replace("'", "''") + "%'";
				}
				
				// The version clause is always added; when there is no name clause it stands alone
				// so the query does not start with "and".
				if(queryFilter.WhereClause == "")
				{
					queryFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause;
				}
				else
				{
					queryFilter.WhereClause =  queryFilter.WhereClause + " and " + ZenroZo.FrameWork.Global.CurVersionWhereClause;
				}


				//根据关键字进行查询
				IFeatureCursor pFeatureCursor	= m_RoadFeatureClass.Search( queryFilter , false ) ;
				IFeature pFeature				= pFeatureCursor.NextFeature() ;
				if(pFeature != null)
				{
					// The key field index is taken once from the first feature and reused for
					// every row; FindField returns a negative number when the field is absent.
					FieldIndex = pFeature.Fields.FindField(m_KeyFieldName);
					if(FieldIndex < 0)
					{
						return;
					}
				}
				//生成item	去除重复的结果（这里认为是同名道路为重复）
				List<ListViewItem> allRoadList = new List<ListViewItem>();

				while(pFeature != null)
				{
					string strFieldValue = pFeature.get_Value(FieldIndex).ToString().Trim();	//道路的名称
					// Blank names are always skipped; in letter mode, names whose letters lack
					// QueryStr are skipped too.
					if((ZenroZo.FrameWork.ChineseToLetter.ChsStringToLetter(strFieldValue).IndexOf(QueryStr) < 0 && QueryChar) || strFieldValue == "")
					{
						pFeature = pFeatureCursor.NextFeature();
						continue;
					}
					if(strFieldValue != "")
					{
						bool merged = false;
						foreach (ListViewItem aRoadItme in allRoadList)
						{
							//同名道路合并为一个结果
							if(strFieldValue == aRoadItme.Text.Trim())
							{
								// Features with the same name are unioned into the geometry
								// already held in the item's Tag, after both geometries are
								// simplified and given the map's spatial reference.
								IGeometry pGeometry = aRoadItme.Tag as IGeometry;
								//同类型的几何对象使用Simplify会提高性能(可能外边更倾向使用union)
								(pGeometry as ITopologicalOperator2).IsKnownSimple_2 = false;
								(pGeometry as ITopologicalOperator2).Simplify();
								((pFeature.ShapeCopy as IGeometry) as ITopologicalOperator2).IsKnownSimple_2 = false;
								((pFeature.ShapeCopy as IGeometry) as ITopologicalOperator2).Simplify();
								//空间坐标系统最好保持一致
								pGeometry.SpatialReference = m_pMapControl.Map.SpatialReference;
								pFeature.Shape.SpatialReference = m_pMapControl.Map.SpatialReference;
								//坐标系统彼此不相同时，会影响效率
								pGeometry.SnapToSpatialReference();
								pFeature.Shape.SnapToSpatialReference();
								IGeometry unionGeometry = (pGeometry as ITopologicalOperator2).Union(pFeature.ShapeCopy as IGeometry);
								(unionGeometry as ITopologicalOperator2).IsKnownSimple_2 = false;
								(unionGeometry as ITopologicalOperator2).Simplify();
								aRoadItme.Tag = unionGeometry;
								merged = true;
								break;
							}
						}
						if(!merged)
						{
							// The first feature with a new name becomes a new item that holds a
							// copy of its shape.
							ListViewItem item = new ListViewItem();
							item.Text = strFieldValue;	//关键字段的值
							item.Tag = pFeature.ShapeCopy;		//shape
							allRoadList.Add(item);
						}
					}
					pFeature = pFeatureCursor.NextFeature();
				}
				if(allRoadList.Count > 0)
				{
					ListViewItem[] items = new ListViewItem[allRoadList.Count];
					allRoadList.CopyTo(items);
					listView_QueryResult.Items.AddRange(items);
				}
				else
				{
					// With no matches, the cursor is released before the message is shown, and the
					// list stays empty.
					ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor) ;
					XtraMessageBox.Show("未找到相应道路！","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
					return;
				}

				ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor) ;
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message,"查询路名");
			}
		}

		//选中道路：定位该道路，并列出与之相交的道路（同名道路合并为一项）
		private void listView_QueryResult_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click that hits no item does nothing.
			ListViewItem item = this.listView_QueryResult.GetItemAt(e.X,e.Y);
			if(item == null)
				return;
			try
			{
				m_RoadGeometry = item.Tag as IGeometry;
				// A new road pick discards the old junction, so junction mode in Apply needs a
				// fresh crossing-road click.
				m_JCKGeometry = null;
				if(checkEdit_Move.Checked)
				{
					m_pMapControl.Extent = m_RoadGeometry.Envelope;
					// DoEvents lets the map redraw at the new extent before the shape flashes (3
					// times, 300 ms each).
					System.Windows.Forms.Application.DoEvents();
				}
				m_pMapControl.FlashShape(m_RoadGeometry,3,300,pLineSymbol);

				// A crossing road is one within 2 map units of the chosen road, the same tolerance
				// the junction is computed with.
				listView_JCK.Items.Clear();
				ISpatialFilter pFilter = new SpatialFilterClass();
				pFilter.Geometry = (m_RoadGeometry as ITopologicalOperator).Buffer(2);
				pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
				pFilter.WhereClause = ZenroZo.FrameWork.Global.CurVersionWhereClause;
				IFeatureCursor pFeatureCursor = m_RoadFeatureClass.Search(pFilter, false);
				// Features with a blank name, or with the same name as the chosen road, are left
				// out; repeated names are unioned into a single entry at 541.
				int FieldIndex = m_RoadFeatureClass.FindField(m_KeyFieldName);
				IFeature pFeature = pFeatureCursor.NextFeature();
				while(pFeature != null)
				{
					string strFieldValue = pFeature.get_Value(FieldIndex).ToString().Trim();
					if(strFieldValue != "" && strFieldValue != item.Text.Trim())
					{
						ListViewItem jckItem = null;
						foreach(ListViewItem aItem in listView_JCK.Items)
						{
							if(aItem.Text == strFieldValue)
								jckItem = aItem;
						}
						if(jckItem == null)
						{
							jckItem = new ListViewItem(strFieldValue);
							jckItem.Tag = pFeature.ShapeCopy;
							listView_JCK.Items.Add(jckItem);
						}
						else
						{
							jckItem.Tag = (jckItem.Tag as ITopologicalOperator).Union(pFeature.ShapeCopy);
						}
					}
					pFeature = pFeatureCursor.NextFeature();
				}
				ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}

		//计算交叉点位置
		private void listView_JCK_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ListViewItem item = this.listView_JCK.GetItemAt(e.X,e.Y);
			// Runs only when a crossing road was hit and exactly one road is selected in the
			// result list.
			ListViewItem item_Q = this.listView_QueryResult.FocusedItem;
			if(item == null || item_Q == null) 
				return;
			if(this.listView_QueryResult.SelectedItems.Count != 1)
			{
				return;
			}
			try
			{
				IGeometry pGeometry_JCK = item.Tag as IGeometry;
				pGeometry_JCK.SpatialReference = m_pMapControl.Map.SpatialReference;
				(pGeometry_JCK as ITopologicalOperator2).IsKnownSimple_2 = false;
				(pGeometry_JCK as ITopologicalOperator2).Simplify();
				(m_RoadGeometry as ITopologicalOperator2).IsKnownSimple_2 = false;
				(m_RoadGeometry as ITopologicalOperator2).Simplify();
				// The chosen road is intersected with a 2-unit buffer of the crossing road, using
				// the same tolerance as the search at 516, and the result is requested as
				// zero-dimensional, so it is a point or multipoint.
				m_JCKGeometry = ((m_RoadGeometry as ITopologicalOperator2).Intersect(((pGeometry_JCK as ITopologicalOperator2)).Buffer(2),esriGeometryDimension.esriGeometry0Dimension));

				if(m_JCKGeometry is IPoint)
				{
					if(checkEdit_Move.Checked)
					{
						m_pMapControl.CenterAt(m_JCKGeometry as IPoint);
						// Centers on the junction at a fixed 1:2000 scale.
						m_pMapControl.MapScale = 2000;
						System.Windows.Forms.Application.DoEvents();

					}
					m_pMapControl.FlashShape(m_JCKGeometry,3,300,pPtSymbol);
				}
				else
				{
					IMultipoint pMP = m_JCKGeometry as IMultipoint;
					IPointCollection m_JCKPoiCol = pMP as IPointCollection;
					// Only the first point of a multipoint is used; an empty one flashes nothing
					// but still stays in m_JCKGeometry.
					if(m_JCKPoiCol.PointCount > 0)
					{
						if(checkEdit_Move.Checked)
						{
							m_pMapControl.CenterAt(m_JCKPoiCol.get_Point(0));
							m_pMapControl.MapScale = 2000;
							System.Windows.Forms.Application.DoEvents();
						}

						ITopologicalOperator pTopo = m_JCKPoiCol.get_Point(0) as ITopologicalOperator;
						pTopo.Simplify();
						// The flashed circle uses the radius box; non-numeric text throws here and
						// is shown by the catch.
						IGeometry pG = pTopo.Buffer(double.Parse(textEdit_Radius.Text));
						m_pMapControl.FlashShape(pG,3,300,null);
					}
				}
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}
        
		//退出
		private void simpleButton_Exit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		//应用
		private void simpleButton_Apply_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Apply does nothing unless buffer mode is checked.
				if(checkEdit_Buffer.Checked == false)
					return;

				// A negative radius is rejected here; non-numeric text throws in Parse and is
				// reported by the catch.
				if( textEdit_Radius.Text.Trim() == "" || double.Parse(textEdit_Radius.Text) < 0)
				{
					XtraMessageBox.Show("请输入缓冲区半径(不能为负值)。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
					textEdit_Radius.Focus();
					return ;
				}
				double rad = double.Parse(textEdit_Radius.Text.Trim()) ;	//缓冲区半径

				if(checkEdit_JCK.Checked == true)
				{
					//交叉口定位
					if(m_JCKGeometry == null)
					{
						XtraMessageBox.Show("请先选择交叉道路。","提示",MessageBoxButtons.OK,MessageBoxIcon.Information) ;
						return ;
					}
					else
					{
						IPoint pPoint = null;
						// For a multipoint, the first point is buffered and the result is the
						// buffer's envelope; for example, a radius of 40 gives an 80 by 80 square
						// centered on the point.
						if(m_JCKGeometry.GeometryType == esriGeometryType.esriGeometryMultipoint)
						{
							IPointCollection pMultipoint = m_JCKGeometry as IPointCollection;
							if(pMultipoint.PointCount > 0)
							{
								pPoint = pMultipoint.get_Point(0);
							}
							// An empty multipoint makes Apply return without any result.
							if(pPoint == null)
								return;
							ITopologicalOperator pTopo = pPoint as ITopologicalOperator; 
							IGeometry pG = pTopo.Buffer(rad);
							m_ResultGeometry = pG.Envelope;
						}
						else if(m_JCKGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
						{
							pPoint = m_JCKGeometry as IPoint;
							ITopologicalOperator pTopo = pPoint as ITopologicalOperator; 
							IGeometry pG = pTopo.Buffer(rad);
							m_ResultGeometry = pG.Envelope;
						}
					}
				}
				else
				{
					// Road mode returns the buffer polygon itself rather than its envelope; with
					// no road picked, no result is made.
					if(m_RoadGeometry != null)
					{
						//道路定位
						(m_RoadGeometry as ITopologicalOperator2).IsKnownSimple_2 = false;
						(m_RoadGeometry as ITopologicalOperator2).Simplify();
						IGeometry pGeometry = (m_RoadGeometry as ITopologicalOperator2).Buffer(rad);
						m_ResultGeometry = pGeometry;
					}
				}

				// The event fires only when there is a result and a subscriber; clearing the
				// result and junction afterwards means a junction Apply needs a new crossing pick,
				// while the road stays picked for repeated road-mode Applies.
				if(m_ResultGeometry != null && SelectMessage != null)
				{
					SelectMessage();
					m_ResultGeometry = null;
					m_JCKGeometry = null;
				}
			}
			catch(Exception ex)
			{
				XtraMessageBox.Show(ex.Message);
			}
		}

		//判断用户输入的是不是数字。弹出提示
		private void textEdit_Radius_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The parsed value is thrown away; only whether Parse throws matters.
				double v = double.Parse(this.textEdit_Radius.Text.ToString());
			}
			catch
			{
				XtraMessageBox.Show("输入的缓冲区半径不是数字，请重新输入！","提示");
			}
		}

		private void Form_RoadQuery_Load(object sender, System.EventArgs e)
		{
			this.Text = this.m_CaptionLabel;
			// The layer is looked up by its uppercased name; if it is missing, the symbols are not
			// created and the road class stays null.
			IFeatureLayer pFeatureLayer = ZenroZo.FrameWork.Global.GetSDELayer(m_LayerName.ToUpper());
			if(pFeatureLayer == null)
			{
				XtraMessageBox.Show("请加载道路中心线图层！");
				return ;
			}
			m_RoadFeatureClass = pFeatureLayer.FeatureClass ;

			//创建符号
			pLineSymbol = new SimpleLineSymbolClass();
			// The line and the marker share one red color object: a 22-wide solid line and a
			// 32-size circle.
			IRgbColor pColor = new RgbColorClass();
			pColor.Red = 255;
			pLineSymbol.Color = pColor ;
			pLineSymbol.Width = 22;
			//线条样式
			pLineSymbol.Style =  esriSimpleLineStyle.esriSLSSolid;

			//显示点的符号
			pPtSymbol = new SimpleMarkerSymbolClass() ;
			pPtSymbol.Color = pColor ;
			pPtSymbol.Size = 32 ;
			pPtSymbol.Style = esriSimpleMarkerStyle.esriSMSCircle ;
		}

		private void textEdit1_EditValueChanged(object sender, System.EventArgs e)
		{

		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{

		}
	}
}
