/*
 * Builds a 3-D pipe-network scene in the scene control axDCIScene1 from the layers of an ArcGIS
 * map control, then lets the user toggle, recolor, zoom and inspect what was drawn. A caller sets
 * MapControl, Extent, DrawCutLine and DrawLayersArray and calls Show3DView, or calls a
 * ShowFeatures3DView overload with a layer name and object ids or with feature objects. After
 * setup, the build methods clear the scene, set its extent and add elements, then call CaculateZ
 * and Refresh. Pipe sizes come from ParseDS, and colors and tree icons come from parallel lists
 * that FillImageList loads in the constructor. CheckPipePoint keeps m_ptColl so that an endpoint
 * ID met again at another elevation gets a new ID. Tree nodes made during a build drive visibility
 * and color changes, and picking an object in the scene lists its feature's fields in the property
 * grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OracleClient;
using System.IO;

using AxGaltaVia;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;


using ZenroZo.Utility;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Output;
using DevExpress.XtraEditors;
namespace ZenroZo.Pipe3D
{

	public partial class frmPipeScene2 : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Map control that supplies layers, the active view, the spatial reference and the flash
		/// target. It is set only through MapControl, and Show3DMap, Show3DMap2, GetFeatureLayer,
		/// CreateBaseImage and ShowFeatureDetail dereference it, so it must be set before any of
		/// them runs.
		/// </summary>
		ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
		/// <summary>
		/// Area handed to Show3DMap by Show3DView, set through Extent; a point or polyline is
		/// buffered there, and any other geometry is used as given.
		/// </summary>
		IGeometry m_pExtent;

		#region	 私有成员
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private DevExpress.XtraGrid.GridControl gridControl2;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnField;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.RadioButton radioButton2;
		private System.Windows.Forms.TreeView treeView2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Splitter splitter1;
		private DevExpress.XtraEditors.SplitterControl splitterControl1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox checkBox1;
		/// <summary>
		/// Parallel to arrImageIndex: entry i holds the color for description i, and imageList1
		/// image i+1 is a swatch of it. FillImageList rebuilds all three together.
		/// </summary>
		private System.Collections.ArrayList arrColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkLoadBackImage;
		private DevExpress.XtraEditors.SimpleButton btnZoomIn;
		private DevExpress.XtraEditors.SimpleButton btnZoomOut;
		private System.Windows.Forms.ImageList imageList2;
		/// <summary>
		/// Descriptions from 管线定义表 followed by the two fixed entries; GetPipeColor and
		/// GetImageIndex match stripped layer names against these strings by exact equality.
		/// </summary>
		private System.Collections.ArrayList arrImageIndex;
		/// <summary>
		/// Registry of endpoint IDs and elevations read and extended by CheckPipePoint. Show3DMap
		/// clears it for every layer, so renaming only compares points within one layer; Show3DMap2
		/// and Show3DMap3 do not clear it.
		/// </summary>
		private PipePointColl m_ptColl;
		/// <summary>
		/// Set through DrawCutLine and passed to Show3DMap, where it only takes effect when the
		/// extent geometry is a polyline.
		/// </summary>
		private bool m_bDrawCutLine = false;

		private DevExpress.XtraBars.Docking.DockManager dockManager1;
		private DevExpress.XtraBars.Docking.DockPanel dockPanel1;
		private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
		private DevExpress.XtraEditors.SplitterControl splitterControl2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.Button button1;
		private AxGaltaVia.AxDCIScene axDCIScene1;

		/// <summary>
		/// Names a Show3DView build may draw; null means no filter. Show3DMap compares each layer
		/// name, with SDE., 管线 and 管点 removed, against these entries.
		/// </summary>
		private System.Collections.ArrayList m_arrDrawLayers = null;
		#endregion

		/// <summary>
		/// Order matters: InitializeComponent creates axDCIScene1 and imageList1, so
		/// InitializeOpenGL and FillImageList can only run after it, and FillImageList must run
		/// before any build because GetPipeColor and GetImageIndex read the lists it fills.
		/// </summary>
		public frmPipeScene2()
		{
			m_bDrawCutLine = false;
			InitializeComponent();
			axDCIScene1.InitializeOpenGL();
			string strDesc = "\r\n操作说明：\r\nCtrl+ ←(→) ：  场景旋转\r\n鼠标滚轮滑动：  场景远近\r\n键盘（+/-）：   场景远近\r\n键盘PageUp：    视角变小\r\n键盘PageDown：  视角变大\r\nCtrl+↑(↓)：   底图上(下)移\r\n鼠标右键：      查看属性";
			label2.Text = strDesc;
			FillImageList();
			m_ptColl = new PipePointColl();
		}
		#region 初始化
		/// <summary>
		/// MapControl
		/// </summary>
		public ESRI.ArcGIS.Controls.IMapControlDefault MapControl
		{
			// Write-only; Show3DView and the layer-name overload of ShowFeatures3DView read
			// m_pMapControl, so assign this before calling either.
			set
			{
				m_pMapControl = value;
			}
		}
		/// <summary>
		/// 输出区域
		/// </summary>
		public IGeometry Extent
		{
			set
			{
				m_pExtent = value;
			}
		}

		/// <summary>
		/// 是否显示横断面
		/// </summary>
		public bool DrawCutLine
		{
			// Only Show3DMap reads this, and it drops the value unless Extent is a polyline.
			set
			{
				m_bDrawCutLine = value;
			}
		}

		/// <summary>
		/// 限定显示图层
		/// </summary>
		public System.Collections.ArrayList DrawLayersArray
		{
			// The reference is stored, so later changes the caller makes to the list affect the
			// next Show3DView.
			set
			{
				m_arrDrawLayers = value;
			}
		}
		#endregion
		#region 显示图表界面
		/// <summary>
		/// Builds the scene from the values set through the properties before calling Show, so the
		/// form only appears after the build finishes or fails.
		/// </summary>
		public void Show3DView()
		{
			Show3DMap(m_pExtent,m_bDrawCutLine,m_arrDrawLayers);
			this.Show();
		}

        /// <summary>
        /// Draws only the listed object ids from the first pipe layer whose name contains strLyr;
        /// the ids are unboxed with an int cast, so the list must hold boxed ints.
        /// </summary>
        public void ShowFeatures3DView(string strLyr, System.Collections.ArrayList arrFtrsid)
        {
            Show3DMap2(strLyr, arrFtrsid);
            this.Show();
        }

        /// <summary>
        /// Takes feature objects directly and needs no map control; each entry must be an IFeature
        /// whose shape is a polyline.
        /// </summary>
        public void ShowFeatures3DView(System.Collections.ArrayList arrFtrs)
        {
            Show3DMap3(arrFtrs);
            this.Show();
        }
		#endregion

		/// <summary>
		/// Adds a checked child under a single root node 管线, creating that root first when the tree
		/// is empty. The text drops 管点 and SDE., so SDE.XX管点 becomes XX, and the icon index comes
		/// from GetImageIndex.
		/// </summary>
		private void AddTreeNode(string strNode)
		{
		    string strName = strNode.Replace("管点", "");
		    strName = strName.Replace("SDE.", "");
		    int index = GetImageIndex(strName);
		    System.Windows.Forms.TreeNode node = new System.Windows.Forms.TreeNode(strName, index, index);
		    node.Checked = true;
		    if (treeView1.Nodes.Count == 0)
		    {
                System.Windows.Forms.TreeNode node1 = new System.Windows.Forms.TreeNode("管线", 0, 0);
		        node1.Checked = true;
                treeView1.Nodes.Add(node1 );
		    }

		    // The duplicate check compares the name as passed in, before stripping, with the
		    // children's texts; a match returns without adding.
		    for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; ++i)
		    {
		        if (strNode == treeView1.Nodes[0].Nodes[i].Text) return;
		    }
		    treeView1.Nodes[0].Nodes.Add(node);
		}

		/// <summary>
		/// The coordinate buffers hold 256 vertices, or all of the polygon's points when it has more.
		/// </summary>
		private void AddBoxElement(string LayerName,int oid, IPointCollection ptColl,float baseH,float height,bool visible)
		{
			float[]X = new float[Math.Max(256,ptColl.PointCount)],Y=new float[Math.Max(256,ptColl.PointCount)];
			int nCount=ptColl.PointCount;
			for(int i=0;i<nCount;i++)
			{
				IPoint pt = ptColl.get_Point(i);
				X[i]=(float)pt.X;
				Y[i]=(float)pt.Y;
			}
			// Fixed fill that matches the 居民地（面） swatch FillImageList adds at 255,128,130.
			float[]color = {255,128,130};
			// Height is tripled here: Show3DMap passes 4 per storey, so a 3-storey polygon is
			// drawn 36 tall on a base of 10.
			axDCIScene1.AddBoxElement(LayerName, oid, color,  X, Y, (short)nCount, baseH, height*3);

		}
		/// <summary>
		/// Packs the position and the R, G, B channels into the three-element float arrays the
		/// control takes; channels are 0–255 values, such as 255,255,0 for road names.
		/// </summary>
		private void AddTextElement(string LayerName, float x,float y,float z,float R,float G,float B,string strFont,short iSize)
		{
			float[]pt = new float[3];
			pt[0]=(float)x;pt[1]=(float)y;pt[2]=z;
			float[]color = new float[3];
			color[0]=R;color[1]=G;color[2]=B;
			axDCIScene1.AddTextElement(LayerName, pt, strFont,color,iSize);
		}

		private void AddPointElement(string LayerName,int oid, string exp_no,float[]pt , float size,float[]color,bool visible)
		{
			// Sizes below 0.25 are raised to 0.3: 0.2 gives 0.24, under 0.3, so it becomes 0.3,
			// while 0.5 gives 0.6 and is passed on as 0.5. The 1.2 factor only sets the threshold
			// and is not applied to the size.
			if(size*1.2<0.3)//先将管点稍微夸大点比较合适
				size=0.3f;
			axDCIScene1.AddPointElement(LayerName, oid, exp_no, pt, color, size, visible);
		}
		private void AddWellElement(string LayerName,string subid, int oid, float[]pt , float deep,float size,float[]color,bool visible)
		{

			// The control takes color before depth and size, with subid last; both callers pass
			// the point's 附属物 text as subid.
			axDCIScene1.AddWellElement(LayerName, oid, pt, color, deep, size, subid, visible);
		}
		/// <summary>
		/// Passes strLabel as the first argument, the position where AddTextElement passes a layer
		/// name; the arguments after it follow the same order.
		/// </summary>
		private void AddPipeLabel(float x, float y, float z, float r, float g, float b, string strLabel, string strFont, short iSize)
		{
			float[] pt=new float[3];
			pt[0]=(float)x;pt[1]=(float)y;pt[2]=(float)z;
			float[] clr=new float[] {r,g,b};
			axDCIScene1.AddTextElement(strLabel, pt, strFont, clr, iSize);
		}

		/// <summary>
		/// A pipe refers to its endpoints by point layer name and point IDs rather than by
		/// coordinates; Show3DMap adds both endpoint elements first and passes the IDs they were
		/// stored under.
		/// </summary>
		private void AddPipeElement(string LayerName,int oid,string PointLayerName,string StartPoint,string EndPoint,float width,float height,float[]color,bool visible)
		{
			axDCIScene1.AddLineElement(LayerName, oid, PointLayerName, StartPoint, EndPoint, color, width, height, visible);
		}
		/// <summary>
		/// Looks up one point by 管点编号, adds its scene element and returns the ID it was stored
		/// under. It returns an empty string when no row is found or reading it fails. Callers pass
		/// twice the elevation as Z, and the returned ID, which CheckPipePoint may have suffixed,
		/// is what the pipe must reference.
		/// </summary>
		private string AddPipePointElement(string LayerName,string PointID,double Z,double dDs,float[]color)
		{
			// Every point and well added by this method gets this fixed color.
			float[]clr = {38,220,220};
			// Turns a line table name into the bare point table name: LINE and the server prefix
			// are removed, and the query puts the prefix back in front.
			LayerName = LayerName.Replace("LINE","");
			LayerName = LayerName.Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");
			// Single quotes in the ID are doubled so the value stays inside the SQL literal; a
			// null ID becomes an empty literal.
			string strSql="SELECT Y坐标,X坐标,地面高程,特征,附属物,ObjectID FROM " +
				ComStructEnumLib.ComClass.SdeSeverPre +
				LayerName+" WHERE 管点编号='"+(PointID ?? "").Replace("'","''")+"'";
			{
				try
				{
					OracleDataReader pRow = DbUtil.GetInstance.ExecuteReader(strSql);
					if(pRow.Read())
					{
						try
						{
							float[] pt=new float[3];
							// Column 0 (Y坐标) goes to the first coordinate and column 1 (X坐标) to
							// the second, the same order AddPipePointElement2 uses.
							pt[0]=pRow.GetFloat(0);
							pt[1]=pRow.GetFloat(1);
							pt[2]=(float)Z;
							string strType="";
							string strLabel="";
							// Depth below ground: callers pass twice the elevation, so halving Z
							// recovers it. A ground level of 12.5 with an elevation of 10 gives a
							// Z of 20 and a topH of 2.5.
							double topH=pRow.GetDouble(2)-Z/2;

							strLabel = pRow[3].ToString();
							strType=pRow[4].ToString();
							int objId = pRow.GetInt32(5);
							pRow.Close();
							// These two point tables only get a hidden point, never a well,
							// whatever 附属物 says.
							if(LayerName.ToUpper()=="ZHPOINT_QDGX" || LayerName.ToUpper()=="AQPOINT_QDGX")//增加的功能
							{
								PipePoint pPtChk = CheckPipePoint(PointID,Z);
								AddPointElement(LayerName,objId,pPtChk.ExpNO,pt, (float)dDs,clr,false);

								return pPtChk.ExpNO;
							}
							else if(strType.IndexOf("井")!=-1)
							{
								// Well branch, taken when 附属物 contains 井: the point is lowered by
								// dDs from the elevation CheckPipePoint returned.
								PipePoint pPtChk = CheckPipePoint(PointID,Z); 
								pt[2]=(float)pPtChk.z-(float)dDs;
								// A well is only added for an ID that CheckPipePoint did not
								// rename, so a point met again at another elevation gets a hidden
								// point but no second well.
								if(PointID==pPtChk.ExpNO)
									AddWellElement(LayerName,strType,objId,pt,(float)topH,0.5f,clr,true);
								AddPointElement(LayerName,objId,pPtChk.ExpNO,pt,(float)dDs,clr,false);

								return pPtChk.ExpNO;
							}
							else
							{
								PipePoint pPtChk = CheckPipePoint(PointID,Z); 
								// Ordinary points are capped at size 0.8; 直线点 points are added
								// hidden and all others visible.
								if(dDs>0.8)
									dDs=0.8;
								if(strLabel=="直线点")
									AddPointElement(LayerName,objId,pPtChk.ExpNO,pt, (float)dDs,clr,false);
								else
									AddPointElement(LayerName,objId,pPtChk.ExpNO, pt, (float)dDs,clr,true);

								return pPtChk.ExpNO;
							}
						}
						catch(Exception)
						{
						}
					}
					// Reached when no row matched or the inner catch took a failure; the method
					// then returns an empty string, and Show3DMap adds no pipe for it.
					pRow.Close();
				}
				catch(Exception exp)
				{
					// Query or connection errors are shown to the user, and the empty string is
					// returned.
					XtraMessageBox.Show(exp.Message);
				}
			}
			return "";
		}

		/// <summary>
		/// Map-based variant: finds the first feature layer named exactly LayerName, looks the
		/// point up by 物探点号, adds it and returns true. It returns false when no layer or feature
		/// matches. Depth here is ground minus Z with no halving, and points are drawn at dDs×1.2
		/// for wells and dDs×1.3 otherwise.
		/// </summary>
		private bool AddPipePointElement2(string LayerName,string PointID,double Z,double dDs,float[]color)
		{
			UID pUID = new UID();
			pUID.Value="{40A9E885-5533-11D0-98BE-00805F7CED21}";
			// Passing true makes get_Layers walk into group layers as well; the loop ends when
			// Next returns something that is not an IFeatureLayer.
			ESRI.ArcGIS.Carto.IEnumLayer pEnumLayer=m_pMapControl.Map.get_Layers( pUID, true);
			float[]clr = {38,220,220};
			pEnumLayer.Reset();
			IFeatureLayer pFeatLyr = pEnumLayer.Next() as IFeatureLayer ;	
			while(pFeatLyr!=null)
			{
				if(LayerName==pFeatLyr.Name)
				{
					IFeatureClass pFc = pFeatLyr.FeatureClass;
					int iXf = pFc.FindField("X");;
					int iYf = pFc.FindField("Y");
					int iHf = pFc.FindField("地面高程");
					int iTf = pFc.FindField("特征");
					int iAf = pFc.FindField("附属物");
					IQueryFilter pFilter = new QueryFilterClass();
					pFilter.WhereClause="物探点号='"+(PointID ?? "").Replace("'","''")+"'";
					ESRI.ArcGIS.Geodatabase.IFeatureCursor pFCursor = pFc.Search(pFilter,false);
					IFeature pFea = pFCursor.NextFeature();
					if(pFea!=null)
					{
						float[] pt = new float[3];
						// As in AddPipePointElement, the Y field goes first and the X field
						// second.
						pt[0]=(float)Convert.ToDouble(pFea.get_Value(iYf));
						pt[1]=(float)Convert.ToDouble(pFea.get_Value(iXf));
						pt[2]=(float)Z;
						double topH=(float)Convert.ToDouble(pFea.get_Value(iHf))-Z;
						string strType=pFea.get_Value(iTf).ToString();
						string strAux=pFea.get_Value(iAf).ToString();
						int objId = pFea.OID;
						if(strAux.IndexOf("井")!=-1)
						{
							// Wells are lowered by dDs, and their hidden point is drawn 20% larger
							// than dDs.
							pt[2]-=(float)dDs;
							AddWellElement(LayerName,strAux,objId,pt,(float)topH,0.5f,clr,true);
							AddPointElement(LayerName,objId,PointID,pt,(float)dDs*1.2f,clr,false);
						}
						else
						{
							if(strType=="直线点")
								AddPointElement(LayerName,objId,PointID,pt,(float)(dDs*1.3),clr,false);
							else
								AddPointElement(LayerName,objId,PointID,pt, (float)(dDs*1.3),clr,true);
						}
						// The cursor is released only on the path that found a feature, and the
						// method returns right after.
						ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFCursor);
						return true;
					}
				}
				pFeatLyr = pEnumLayer.Next() as IFeatureLayer ;
			}
			return false;
		}


		#region 功能实现
		/// <summary>
		/// Show3DMap calls this after setting the scene extent; the other two build methods call it
		/// before, and all three do so ahead of adding any element.
		/// </summary>
		private void ClearAll()
		{

			axDCIScene1.ClearLineElement();
			axDCIScene1.ClearPointElement();
			axDCIScene1.ClearWellElement();
		}
		/// <summary>
		/// Returns the configured color for a layer or node name, or 200,120,25 when none matches.
		/// SDE., 管线 and 管点 are removed before an exact comparison, so SDE.XX管线 and XX管点 both look
		/// up XX. The channels are returned as floats from 0 to 255 for the scene calls.
		/// </summary>
		private float[] GetPipeColor(string strType)
		{
			float[] color = new float[3];
			color[0]=200;color[1]=120;color[2]=25;// default color
			strType = strType.Replace("SDE.","");
			strType=strType.Replace("管线","");
			strType=strType.Replace("管点","");
			// The first match wins; arrColor is read at the same index because the two lists are
			// filled in step.
			for(int i=0;i<arrImageIndex.Count;i++)
			{
				if(strType==arrImageIndex[i].ToString())
				{
					System.Drawing.Color clr =(System.Drawing.Color)arrColor[i];
					color[0]=clr.R;
					color[1]=clr.G;
					color[2]=clr.B;
					break;
				}
			}
			return color;
		}
		/// <summary>
		/// Returns i+1 because imageList1 keeps its resource image at index 0, and FillImageList
		/// appends one swatch per entry in the same order. An unmatched name gets 1, the first
		/// entry's swatch.
		/// </summary>
		private int GetImageIndex(string strType)
		{
			strType = strType.Replace("SDE.","");
			strType=strType.Replace("管线","");
			strType=strType.Replace("管点","");
			for(int i=0;i<arrImageIndex.Count;i++)
			{
				if(strType==arrImageIndex[i].ToString())
					return i+1;
			}
			return 1;
		}
		/// <summary>
		/// Rebuilds the color table and tree icons from 管线定义表 ordered by 编码, then appends two fixed
		/// entries: 居民地（面） at 255,128,130 and 道路中心线 at 255,0,0. An exception shows its message and
		/// leaves only the entries added before it, which also skips the fixed pair.
		/// </summary>
		public void FillImageList()
		{
			arrColor = new System.Collections.ArrayList();
			arrImageIndex = new System.Collections.ArrayList();
			// Counts down and stops at 1, so image 0 survives a rebuild while the old swatches are
			// removed.
			for(int i=imageList1.Images.Count-1;i>0;--i)
			{
				imageList1.Images.RemoveAt(i);
			}
			try
			{
				 string strSql="SELECT * from 管线定义表 order by 编码";
				DataTable tb = DbUtil.GetInstance.GetDBTable(strSql);
				for(int i=0;i<tb.Rows.Count;i++)
				{
					string strRGB = tb.Rows[i]["RGB颜色"].ToString();
					string strIndexKey = tb.Rows[i]["描述"].ToString();
					// RGB颜色 must read like 0,128,255. A row whose value does not split into
					// exactly three parts is skipped and adds nothing to any of the three lists,
					// so their indexes stay aligned.
					object[] objRGB = strRGB.ToString().Split(',');
					if(objRGB.Length==3)
					{
						// Channels are parsed as Int16. Text that is not a number, or a channel
						// outside 0–255 that FromArgb rejects, throws and ends the load through
						// the catch below.
						int r = Convert.ToInt16(objRGB[0]);
						int g = Convert.ToInt16(objRGB[1]);
						int b = Convert.ToInt16(objRGB[2]);
						System.Drawing.Color color =System.Drawing.Color.FromArgb(r,g,b);
						// A 16×16 bitmap filled pixel by pixel serves as this entry's tree icon.
						System.Drawing.Bitmap map = new System.Drawing.Bitmap(16,16);
						for(int m=0;m<16;m++)
						{
							for(int n=0;n<16;n++)
							{
								map.SetPixel(m,n,color);
							}
						}
						arrColor.Add(color);
						arrImageIndex.Add(strIndexKey);
						imageList1.Images.Add(map);
					}
				}

				// The fixed entries follow the table rows, so their icon indexes depend on how
				// many rows loaded.
				System.Drawing.Color colorBJM = System.Drawing.Color.FromArgb(255,128,130);
				System.Drawing.Bitmap mapBJM = new System.Drawing.Bitmap(16,16);
				for(int m=0;m<16;m++)
				{
					for(int n=0;n<16;n++)
					{
						mapBJM.SetPixel(m,n,colorBJM);
					}
				}
				arrColor.Add(colorBJM);
				arrImageIndex.Add("居民地（面）");
				imageList1.Images.Add(mapBJM);
				System.Drawing.Color colorBJM2 = System.Drawing.Color.FromArgb(255,0,0);
				System.Drawing.Bitmap mapBJM2 = new System.Drawing.Bitmap(16,16);
				for(int m=0;m<16;m++)
				{
					for(int n=0;n<16;n++)
					{
						mapBJM2.SetPixel(m,n,colorBJM2);
					}
				}
				arrColor.Add(colorBJM2);
				arrImageIndex.Add("道路中心线");
				imageList1.Images.Add(mapBJM2);
			}
			catch(Exception exp)
			{
				XtraMessageBox.Show(exp.Message);
			}
		}
		#endregion
		#region 生成底图
		/// <summary>
		/// Renders the map's active view into StartupPath\texture\backimage.bmp, using pGeometry as
		/// the export's pixel bounds through an IEnvelope cast. Any exception is swallowed, so
		/// nothing tells the caller whether the file was written.
		/// </summary>
		public void CreateBaseImage(IGeometry pGeometry)
		{
			try
			{
				IActiveView pActiveView=m_pMapControl.ActiveView;//活动视图
				IEnvelope pEnvelope = pGeometry as IEnvelope;
				// The output rectangle is 512 by 512 device pixels, and the export's own
				// resolution, converted to a whole number, is passed as the DPI.
				tagRECT exportRECT;
				exportRECT.left = 0;
				exportRECT.top = 0;
				exportRECT.bottom = 512;
				exportRECT.right = 512;
				IExport pExport = new ExportBMPClass();
				pExport.ExportFileName = System.Windows.Forms.Application.StartupPath+@"\texture\backimage.bmp";
				pExport.PixelBounds = pEnvelope;
				int fImageResolution = Convert.ToInt16(pExport.Resolution);
				pActiveView.Output(pExport.StartExporting(), fImageResolution, ref exportRECT, null, null);
				pExport.FinishExporting();
			}
			catch(Exception)
			{
			}
		}
		#endregion
		#region 场景输出
		/// <summary>
		/// 
		/// </summary>
		/// <param name="pGeo"></param>
		/// <param name="bDrawCutLine">是否显示横断面（在这里忽略，供外部程序使用）</param>
		/// <param name="arrLayers">限定显示的图层（用图层索引进行控制）</param>
		private void Show3DMap(IGeometry pGeo,bool bDrawCutLine,System.Collections.ArrayList arrLayers)
		{
			// A point is buffered by 80 map units and a polyline by 100; any other geometry is
			// used unchanged. Cut-line drawing is switched off for everything but a polyline,
			// because the cut line later reads pGeo's from and to points.
			IGeometry sGeo=null;
			if(pGeo is IPoint)//如果是点，设置为80米的Buffer
			{
				bDrawCutLine=false;
				IPoint pPoint = pGeo as IPoint;
				ITopologicalOperator pTopo = pGeo as ITopologicalOperator;
				sGeo = pTopo.Buffer(80) as IGeometry;
			}
			else if(pGeo is IPolyline)
			{
				IPolyline pLine = pGeo as IPolyline;
				ITopologicalOperator pTopo = pGeo as ITopologicalOperator;
				sGeo = pTopo.Buffer(100) as IGeometry;
			}
			else
			{
				bDrawCutLine=false;
				sGeo = pGeo;
			}
			// A null geometry arrives here as null and ends the build before the scene or tree is
			// touched.
			if(sGeo==null)
				return;

			
			// Tree nodes are rebuilt from scratch, and AddTreeNode recreates the root as layers
			// are drawn.
			treeView1.Nodes.Clear();

			try
			{
				// Default height of the cut line; the pipe loop replaces it with a pipe's start
				// elevation whenever that exceeds the pipe's height in metres.
				double highd= 700;
				IEnvelope pEnv = sGeo.Envelope;
				//视窗初始化
				GaltaVia.Envelope ewEnv;
				// The scene extent is three times the query envelope in each direction: an
				// envelope spanning X 100..300 (width 200) becomes -100..500. Features are still
				// queried with the unexpanded pEnv.
				ewEnv.XMin = pEnv.XMin - pEnv.Width;
				ewEnv.XMax = pEnv.XMax + pEnv.Width;
				ewEnv.YMin = pEnv.YMin - pEnv.Height;
				ewEnv.YMax = pEnv.YMax + pEnv.Height;
				axDCIScene1.Extent=ewEnv;
				ClearAll();

				// 计数
				UID pUID = new UID();
				pUID.Value="{40A9E885-5533-11D0-98BE-00805F7CED21}";
				ESRI.ArcGIS.Carto.IEnumLayer pEnumLayer=m_pMapControl.Map.get_Layers( pUID, true);
				IMapLayers pMapleys = m_pMapControl.Map as IMapLayers;

				// The first pass counts layers whose names contain 管线 after the first character,
				// to size the progress bar; only the pipe branch below steps it.
				int i =0;//图层计数
				IFeatureLayer pFeatureLayer= pEnumLayer.Next() as IFeatureLayer;
				while(pFeatureLayer!=null)
				{
					if(pFeatureLayer.Name.IndexOf("管线")>0)
						i++;
					pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
				}

				ZenroZo.Utility.frmProgressBar progressBar= new ZenroZo.Utility.frmProgressBar();
				progressBar.SetLength(i);
				progressBar.SetTitle("正在生成...");
				progressBar.Show();
				// Rewinds the enumeration for the drawing pass.
				pEnumLayer.Reset();
                pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
				while(pFeatureLayer!=null)
				{
					// Clearing per layer limits CheckPipePoint's renaming to endpoints within one
					// layer.
					m_ptColl.Clear();
					// Hidden layers are skipped entirely, including their tree node.
					if(!pMapleys.IsLayerVisible(pFeatureLayer))//书签图层可视的问题
					{
						pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
						continue;
					}
					string sLayerName = pFeatureLayer.Name;
					sLayerName = sLayerName.Replace("SDE.","");
					IFeatureClass pFeatureClass=pFeatureLayer.FeatureClass;
					// With a filter, the layer name without SDE., 管线 and 管点 must be listed:
					// SDE.XX管线 and XX管点 both need XX in arrLayers.
					if(arrLayers!=null)
					{
						string strCheckName=sLayerName.Replace("SDE.","");
						strCheckName=strCheckName.Replace("管线","");
						strCheckName=strCheckName.Replace("管点","");
						if(arrLayers.IndexOf(strCheckName)<0)
                        {
                            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
							continue;
                        }
					}
					
					//居民地（面）
					if(sLayerName.IndexOf("居民地（面）")!=-1)
					{
						// The storey count is read from LAYER, or from 层数 when LAYER is missing.
						int layField = pFeatureClass.FindField("LAYER");
						if(layField==-1)
							layField = pFeatureClass.FindField("层数");
						ISpatialFilter pSpatialFilter = new SpatialFilterClass();
						pSpatialFilter.Geometry=(IGeometry)(pEnv);
						pSpatialFilter.SpatialRel=esriSpatialRelEnum.esriSpatialRelIntersects;
						IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter as IQueryFilter,false);
						IFeature pFeature = pFeatureCursor.NextFeature();
						// A layer with no features in the envelope gets no tree node.
						if(pFeature==null)
                        {
                            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
							continue;
                        }
						AddTreeNode(sLayerName);
						while (pFeature!=null)
						{
							object layValue=pFeature.get_Value(layField);
							if(layValue==null)
								layValue = 1;
							// An empty storey value counts as 1, and each storey adds 4, so 2
							// storeys give 8, drawn 24 tall once AddBoxElement triples it. A
							// non-numeric value throws and ends the whole build in the outer
							// catch.
							string strLays = ((pFeature.get_Value(layField)).ToString());
							if(strLays.Length==0)
								strLays = "1";
							int lays = Convert.ToInt32(strLays);
							float height = 4*lays;
							IPolygon pPolygon=pFeature.ShapeCopy as IPolygon;
							if(pPolygon!=null)
							{
								IPointCollection ptColl = pPolygon as IPointCollection;
								AddBoxElement(sLayerName,pFeature.OID,ptColl,10,height,true);
							}
							pFeature = pFeatureCursor.NextFeature();
						}
						ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
					}
					else if(sLayerName.IndexOf("道路红线")!=-1)
					{
						// Red-line polylines get no tree node, are drawn flat at Z 0 with width 2
						// and keep at most their first 256 vertices.
						ISpatialFilter pSpatialFilter = new SpatialFilterClass();
						pSpatialFilter.Geometry=(IGeometry)(pEnv);
						pSpatialFilter.SpatialRel=esriSpatialRelEnum.esriSpatialRelIntersects;
						IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter as IQueryFilter,false);
						IFeature pFeature = pFeatureCursor.NextFeature();
						while (pFeature!=null)
						{
							IPolyline pPolyline=pFeature.ShapeCopy as IPolyline;
							if(pPolyline!=null)
							{
								
								IPointCollection ptColl = pPolyline as IPointCollection;
								float[]X = new float[256],Y=new float[256],Z=new float[256];
								int nCount=ptColl.PointCount;
								if(nCount>256)
									nCount=256;
								for(int n=0;n<nCount;n++)
								{
									IPoint pt = ptColl.get_Point(n);
									X[n]=(float)pt.X;
									Y[n]=(float)pt.Y;
									Z[n]=0;
								}
								float[]color = {255,0,0};
								axDCIScene1.AddPolylineElement(sLayerName,pFeature.OID,X,Y,Z,(short)nCount,color,2);
							}
							pFeature = pFeatureCursor.NextFeature();
						}
						ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
					}
					else if(sLayerName.IndexOf("道路中心线")!=-1)
					{
						// Centre-line features are drawn flat at width 3 with all their vertices.
						// Each one also gets its NAME value as a yellow label at the centre of the
						// part that lies inside the envelope.
						int nameIndex = pFeatureClass.FindField("NAME");
						ISpatialFilter pSpatialFilter = new SpatialFilterClass();
						pSpatialFilter.Geometry=(IGeometry)(pEnv);
						pSpatialFilter.SpatialRel=esriSpatialRelEnum.esriSpatialRelIntersects;
						IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter as IQueryFilter,false);
						IFeature pFeature = pFeatureCursor.NextFeature();
						if(pFeature==null)
                        {
                            pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
							continue;
                        }
						AddTreeNode(sLayerName);
						while (pFeature!=null)
						{
							string sName = pFeature.get_Value(nameIndex).ToString();
							IPolyline pPolyline=pFeature.ShapeCopy as IPolyline;
							if(pPolyline!=null)
							{
								
								IPointCollection ptColl = pPolyline as IPointCollection;
								int nCount=ptColl.PointCount;
								float[]X = new float[nCount],Y= new float[nCount],Z=new float[nCount];
								for(int n=0;n<nCount;n++)
								{
									IPoint pt = ptColl.get_Point(n);
									X[n]=(float)pt.X;
									Y[n]=(float)pt.Y;
									Z[n]=0;
								}
								float[]color = {255,0,0};
								axDCIScene1.AddPolylineElement(sLayerName,pFeature.OID,X,Y,Z,(short)nCount,color,3);
							}							
							// The polyline is given the map control's spatial reference before it
							// is intersected with the query envelope.
							pPolyline.SpatialReference = m_pMapControl.SpatialReference;
							ITopologicalOperator pTopo = (ITopologicalOperator)pPolyline;
							IGeometry pResGeom = pTopo.Intersect(pEnv,esriGeometryDimension.esriGeometry1Dimension);
							if(pResGeom != null)
							{
								// Label position is the midpoint of the clipped geometry's
								// envelope: X 100..180 and Y 50..70 give (140, 60).
								double dx = (pResGeom.Envelope.XMax+pResGeom.Envelope.XMin)/2;
								double dy = (pResGeom.Envelope.YMax+pResGeom.Envelope.YMin)/2;
								AddTextElement(sName,(float)dx,(float)dy,0,255,255,0,"楷体_GB2312",60);
							}
							pFeature = pFeatureCursor.NextFeature();
						}
						ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
					}
					else if( sLayerName.IndexOf("管线")>0 && pFeatureClass.ShapeType==esriGeometryType.esriGeometryPolyline)
					{
						// Pipe branch: taken for polyline layers whose name has 管线 after the first
						// character and whose table name passes isPipeLine.
						IFeatureClass pFc=pFeatureLayer.FeatureClass;
						IDataset ipDataset = (IDataset)pFc;

						string strTableName=ipDataset.BrowseName.Replace(ComStructEnumLib.ComClass.SdeSeverPre,"");
						if(!Chi2EngConversion.GetInstance.isPipeLine(strTableName))
						{
							pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
							continue;
						}
						ISpatialFilter pSpatialFilter = new SpatialFilterClass();
						pSpatialFilter.Geometry=(IGeometry)(pEnv);
						pSpatialFilter.SpatialRel=esriSpatialRelEnum.esriSpatialRelIntersects;
						int ii = pFeatureClass.FeatureCount(pSpatialFilter as IQueryFilter);
						IFeatureCursor pFeatureCursor = pFeatureClass.Search(pSpatialFilter as IQueryFilter,false);
						IFeature pFeature = pFeatureCursor.NextFeature();
						if(pFeature==null)
						{
							pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;
							continue;
						}
						// The endpoint table name is the line table's name with LINE replaced by
						// POINT; AddPipePointElement strips it back down for its query.
						string sPointFeaClassName = strTableName.Replace("LINE" , "POINT" ) ;
						string strLayerEngName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(strTableName,"LAYERENGNAME");
						string sDatabaseId = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName( strTableName ) ;
						AddTreeNode(sLayerName);
						// 更新进度条
						progressBar.StepIt( "正在生成"+sLayerName.Replace("SDE.","")+"三维图形...");

						// Field names for this layer and database are resolved through
						// Chi2EngConversion from the logical names 起点点号, 终点点号, 管径, 材质, 起点高程 and
						// 终点高程.
						int startNameIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号",strLayerEngName,sDatabaseId));
						int endNameIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号",strLayerEngName,sDatabaseId));
						int radiusIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径",strLayerEngName,sDatabaseId));
						int strIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("材质",strLayerEngName,sDatabaseId));
						int startZIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程",strLayerEngName,sDatabaseId));
						int endZIndex = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程",strLayerEngName,sDatabaseId));
						// Layers without start or end IDs, size, or start or end elevation fields
						// are skipped. The material field is not checked: a missing one reads as
						// empty.
						if( startNameIndex < 0 || endNameIndex < 0 || radiusIndex < 0 || startZIndex < 0 || endZIndex < 0 )
						{
						    pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
							continue;
						}
						// Every pipe in the layer shares one color, looked up from the full layer
						// name.
						float[]color = GetPipeColor(pFeatureLayer.Name);

						while (pFeature!=null)
						{
							try
							{
								// DoEvents lets the progress window repaint while a long layer is
								// processed.
								System.Windows.Forms.Application.DoEvents();

								string startPoint = pFeature.get_Value(startNameIndex).ToString();
								string endPoint = pFeature.get_Value(endNameIndex).ToString();
                                string strDS=pFeature.get_Value(radiusIndex).ToString();
								string strMaterial = strIndex < 0 ? "" : pFeature.get_Value(strIndex).ToString();
								string Strpipeid = pFeature.OID.ToString();

								double dWidth=0.0;
								double dHeight=0.0;
								// Size text is in millimetres: 400X300 gives 0.4 by 0.3, and a
								// round 300 gives width 0.3 with height 0. Widths under 0.1 are
								// raised to 0.1.
								ParseDS(strDS,out dWidth,out dHeight);
								dWidth=(float)dWidth/1000;dHeight=(float)dHeight/1000;
								if( dWidth<0.1 )
								{
									dWidth=0.1;
								}

								// Empty elevations become 0.
								float startZ = 0.0f, endZ = 0.0f;
								if( (pFeature.get_Value(startZIndex)).ToString()!="")
									startZ = Convert.ToSingle(pFeature.get_Value(startZIndex));
								if((pFeature.get_Value(endZIndex)).ToString()!="")
									endZ = Convert.ToSingle(pFeature.get_Value(endZIndex));

								float width=10;
								if(pFc.LengthField!=null)
								{
									string lenField=pFc.LengthField.Name;
									width=(float)Convert.ToDouble(pFeature.get_Value(pFc.FindField(lenField)));
								}
								// Elevations are doubled on the way in, and AddPipePointElement
								// halves them again for the depth it gives wells. The returned
								// IDs, which may be suffixed, are what the pipe must use.
								string spt = AddPipePointElement(sPointFeaClassName,startPoint,startZ*2,dWidth,color);
								string ept = AddPipePointElement(sPointFeaClassName,endPoint,endZ*2,dWidth,color);
								if(startZ>dHeight)
								    highd = startZ;
								// A pipe is added only when both endpoint lookups returned an ID;
								// otherwise only the endpoint that was found, if any, stays in the
								// scene.
								if( spt!="" && ept!="")
								{
									double pipeHeight = dHeight;
									// Pipes whose class alias contains 热力 after the first
									// character get height 0.
									if(pFeature.Class.AliasName.IndexOf("热力")>0)
										pipeHeight = 0;
									AddPipeElement(sLayerName,pFeature.OID,sPointFeaClassName,spt,ept,(float)dWidth, (float)pipeHeight,color,true);
								}
							}
							catch(Exception exp)
							{
                                // A failure on one feature shows its OID, class alias and message,
                                // and the loop continues with the next feature.
                                XtraMessageBox.Show(pFeature.OID.ToString()+pFeature.Class.AliasName + exp.Message, "提示");
							}

							pFeature = pFeatureCursor.NextFeature();
						}
						ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
					}
					pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
				}
				// The cut line joins points A1 and A2, placed at the polyline's from and to points
				// and both at highd. It is drawn as a width-6 element in layer 横断面线 that
				// references layer 横断面点.
				if(bDrawCutLine )
				{
					float[] color = {255,0,0};
					IPolyline pLine = pGeo as IPolyline;
					float[] startPtCoor = new float[3];
					startPtCoor[0] = (float)pLine.FromPoint.X;
					startPtCoor[1] = (float)pLine.FromPoint.Y;
					startPtCoor[2] = (float)highd;
					AddPointElement("横断面点",0,"A1",startPtCoor,0.3f,color,false);
					startPtCoor[0] = (float)pLine.ToPoint.X;
					startPtCoor[1] = (float)pLine.ToPoint.Y;
					AddPointElement("横断面点",1,"A2",startPtCoor,0.3f,color,false);
					AddPipeElement("横断面线",12,"横断面点","A1","A2",6,0.1f,color,true);
				}
				// The progress window is closed only on success; an exception goes straight to the
				// catch below.
				progressBar.Close();
				treeView1.ExpandAll();
				// The control is resized to the form's outer size before CaculateZ and the final
				// Refresh.
				this.axDCIScene1.Size=new Size(this.Size.Width, this.Size.Height);
				axDCIScene1.CaculateZ();
				axDCIScene1.Refresh();
			}
			catch(Exception exp)
			{
				// Any failure outside the per-feature catch ends the build here with a message.
				XtraMessageBox.Show(exp.Message);
			}
		}

		/// <summary>
		/// Returns the point to use for endpoint ID strID at elevation Z. If a stored entry has the
		/// same ID but differs by more than 0.05, a new ID is made by appending the count plus one,
		/// and that point is returned without being stored: with P1 stored at 20 and a count of 1,
		/// (P1, 20.5) returns P12. Otherwise a point with the given ID is appended and returned,
		/// even when an equal one is already stored.
		/// </summary>
		private PipePoint CheckPipePoint(string strID,double Z)
		{
			foreach(PipePoint point in m_ptColl)
			{
				if(point.ExpNO ==strID)
				{
					if(Math.Abs(point.z-Z)>0.05)
					{
						strID = strID + Convert.ToString(m_ptColl.Count+1);
						return new PipePoint(strID,Z);
					}
				}
			}

			PipePoint newPoint = new PipePoint(strID,Z);
			m_ptColl.Add(newPoint);
			return newPoint;
		}

        /// <summary>
        /// Draws the chosen features of one pipe layer plus a red 事故点 at the first feature's
        /// midpoint. The layer is the first whose name contains strLyrName and has 管线 after the
        /// first character. Field names here are fixed 起始/终止 names rather than names resolved
        /// through Chi2EngConversion. No point or well elements are added, so pipes reference their
        /// raw endpoint IDs.
        /// </summary>
        private void Show3DMap2(string strLyrName,System.Collections.ArrayList arrFeatureIds)
        {
            IGeometry sGeo = null;
            treeView1.Nodes.Clear();

            ClearAll();

            //找到Layer
            UID pUID = new UID();
			pUID.Value="{40A9E885-5533-11D0-98BE-00805F7CED21}";
			ESRI.ArcGIS.Carto.IEnumLayer pEnumLayer=m_pMapControl.Map.get_Layers( pUID, true);

            int i = 0;//图层计数
			IFeatureLayer pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
			while (pFeatureLayer != null)
			{
                if (pFeatureLayer.Name.IndexOf("管线") > 0 && pFeatureLayer.Name.IndexOf( strLyrName ) >=0 )
                {
                    AddTreeNode(pFeatureLayer.Name.Replace("SDE.", ""));
                    break;
                }
				pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  
			}

            // The color is looked up by the class alias, not the layer name.
            string strTableName = pFeatureLayer.FeatureClass.AliasName;


            IFeatureClass pFc = pFeatureLayer.FeatureClass;
            //进度条
            ZenroZo.Utility.frmProgressBar progressBar = new ZenroZo.Utility.frmProgressBar();
            progressBar.SetLength(arrFeatureIds.Count );
            progressBar.SetTitle("正在生成...");
            progressBar.Show();
            progressBar.StepIt("正在构建三维场景... ");

            #region 获取所必须的字段索引
            IPoint pLayerCenter = new ESRI.ArcGIS.Geometry.PointClass();
            // The extent covers only the features' from points, and the start values suit
            // coordinates between 0 and 100000000: from points at X 500 and 800 give XMin 500 and
            // XMax 800.
            double minX = 100000000, maxX = 0, minY = 100000000, maxY = 0;
            IFeature pFea1;
            for (i = 0; i < arrFeatureIds.Count; i++)
            {
                pFea1 = pFc.GetFeature((int)arrFeatureIds[i]);
                IPolyline pLine1 = pFea1.ShapeCopy as IPolyline;
                if (pLine1.FromPoint.X < minX) minX = pLine1.FromPoint.X;
                if (pLine1.FromPoint.X > maxX) maxX = pLine1.FromPoint.X;
                if (pLine1.FromPoint.Y < minY) minY = pLine1.FromPoint.Y;
                if (pLine1.FromPoint.Y > maxY) maxY = pLine1.FromPoint.Y;
                // Only the first feature sets the centre, including its Z, which becomes the
                // accident point's position.
                if (i == 0)
                {
                    pLayerCenter.X = (pLine1.FromPoint.X + pLine1.ToPoint.X) / 2;
                    pLayerCenter.Y = (pLine1.FromPoint.Y + pLine1.ToPoint.Y) / 2;
                    pLayerCenter.Z = (pLine1.FromPoint.Z + pLine1.ToPoint.Z) / 2;
                }

            }
            GaltaVia.Envelope ewEnv;
            ewEnv.XMin = minX;
            ewEnv.XMax = maxX;
            ewEnv.YMin = minY;
            ewEnv.YMax = maxY;
            IEnvelope ipEnv=new ESRI.ArcGIS.Geometry.EnvelopeClass();
            ipEnv.XMin = minX;
            ipEnv.XMax = maxX;
            ipEnv.YMin = minY;
            ipEnv.YMax = maxY;
            axDCIScene1.Extent = ewEnv;

            #endregion
            try
            {
                #region 获取所必须的字段索引
                int startNameIndex = pFc.FindField("起始点号");
                int endNameIndex = pFc.FindField("终止点号");
                int radiusIndex = pFc.FindField("管径");
                int startZIndex = pFc.FindField("起始管顶高程");
                int startDiTopZindex = pFc.FindField("起始管底高程");
                int endZIndex = pFc.FindField("终止管顶高程");
                int endDiTopZIndex = pFc.FindField("终止管底高程");
                #endregion
                float[] color = GetPipeColor(strTableName);
                // Largest clamped width seen, starting at 0.3; it sizes the accident point.
                double nWidth = 0.3;

                for (i = 0; i < arrFeatureIds.Count; i++)
                {
                    IFeature pFea = pFc.GetFeature((int)arrFeatureIds[i]);

                    progressBar.StepIt("正在生成三维模型... " + (i + 1) + "/" + arrFeatureIds.Count);

                    System.Windows.Forms.Application.DoEvents();

                    string startPoint = pFea.get_Value(startNameIndex).ToString();
                    string endPoint = pFea.get_Value(endNameIndex).ToString();
                    string strDS = pFea.get_Value(radiusIndex).ToString();
                    double dWidth, dHeight;
                    ParseDS(strDS, out dWidth, out dHeight);
                    // Widths are kept between 0.1 and 0.8: a size of 50 gives 0.05, raised to 0.1,
                    // and 1200 gives 1.2, cut to 0.8.
                    dWidth = (float)dWidth / 1000;
                    dHeight = (float)dHeight / 1000;
                    if (dWidth < 0.1)
                    {
                        dWidth = 0.1;
                    }
                    if (dWidth > 0.8)
                        dWidth = 0.8;
                    // These four values are converted directly; a DBNull value makes Convert throw
                    // and ends the build in the catch below.
                    float startZ = Convert.ToSingle(pFea.get_Value(startZIndex));
                    float startDiZ = Convert.ToSingle(pFea.get_Value(startDiTopZindex));
                    float endZ = Convert.ToSingle(pFea.get_Value(endZIndex));
                    float endDiZ = Convert.ToSingle(pFea.get_Value(endDiTopZIndex));

                    string strLayerName = pFeatureLayer.Name.Replace("SDE.", "");
                    string sPointFeaClassName = strLayerName.Replace("管线", "管点");
                    if (dWidth > nWidth) nWidth = dWidth;


                    PipePoint pPtChk = null;
                    // CheckPipePoint gets the mid-height between the top and bottom elevations,
                    // and each call appends to m_ptColl, which this method does not clear.
                    pPtChk = CheckPipePoint(startPoint, (startZ + startDiZ) / 2);
                    pPtChk = CheckPipePoint(endPoint, (endZ + endDiZ) / 2);

                    {
                        double pipeHeight = dHeight;
                        if (pFea.Class.AliasName.IndexOf("热力") > 0)
                            pipeHeight = 0;
                        AddPipeElement(strLayerName, pFea.OID, sPointFeaClassName, startPoint, endPoint, (float)dWidth, (float)pipeHeight, color, true);
                    }

                }

                #region 绘制事故点
                // Drawn only when ids were given; nWidth is at least 0.3, so AddPointElement
                // passes it on unchanged.
                if (arrFeatureIds.Count > 0)
                {
                    float[] accidentColor = { 255, 0, 0 };
                    IPoint iPoint = pLayerCenter as IPoint;
                    float[] startPtCoor = new float[3];
                    startPtCoor[0] = (float)iPoint.X;
                    startPtCoor[1] = (float)iPoint.Y;
                    startPtCoor[2] = (float)iPoint.Z;
                    AddPointElement("事故点", 0, "A1", startPtCoor, (float)nWidth, accidentColor, true);
                }
                #endregion



                progressBar.Close();

                treeView1.ExpandAll();
                this.axDCIScene1.Size = new Size(this.Size.Width, this.Size.Height);
                axDCIScene1.CaculateZ();
                axDCIScene1.Refresh();
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message);
            }

        }

        /// <summary>
        /// Like Show3DMap2, but for feature objects that may come from different classes. Field
        /// indexes and color are taken per feature, the first feature is drawn red and the rest in
        /// their class color, and tree nodes follow each feature's class alias. No accident point
        /// is drawn.
        /// </summary>
        private void Show3DMap3(System.Collections.ArrayList arrFeature)
        {
            IGeometry sGeo = null;
            treeView1.Nodes.Clear();

            ClearAll();

            int i = 0;//图层计数
            //进度条
            ZenroZo.Utility.frmProgressBar progressBar = new ZenroZo.Utility.frmProgressBar();
            progressBar.SetLength(arrFeature.Count);
            progressBar.SetTitle("正在生成...");
            progressBar.Show();
            progressBar.StepIt("正在构建三维场景... ");

            #region 获取所必须的字段索引
            IPoint pLayerCenter = new ESRI.ArcGIS.Geometry.PointClass();
            double minX = 100000000, maxX = 0, minY = 100000000, maxY = 0;
            IFeature feature;

            for (i = 0; i < arrFeature.Count; i++)
            {
                feature = arrFeature[i] as IFeature;
                IPolyline featurePolyline = feature.ShapeCopy as IPolyline;
                if (featurePolyline.FromPoint.X < minX) minX = featurePolyline.FromPoint.X;
                if (featurePolyline.FromPoint.X > maxX) maxX = featurePolyline.FromPoint.X;
                if (featurePolyline.FromPoint.Y < minY) minY = featurePolyline.FromPoint.Y;
                if (featurePolyline.FromPoint.Y > maxY) maxY = featurePolyline.FromPoint.Y;
                // The centre is overwritten on each pass, so it ends as the last feature's
                // midpoint.
                pLayerCenter.X = (featurePolyline.FromPoint.X + featurePolyline.ToPoint.X) / 2;
                pLayerCenter.Y = (featurePolyline.FromPoint.Y + featurePolyline.ToPoint.Y) / 2;
                pLayerCenter.Z = (featurePolyline.FromPoint.Z + featurePolyline.ToPoint.Z) / 2;
                AddTreeNode(feature.Class.AliasName.Replace("SDE.", ""));

            }
            GaltaVia.Envelope ewEnv;
            ewEnv.XMin = minX;
            ewEnv.XMax = maxX;
            ewEnv.YMin = minY;
            ewEnv.YMax = maxY;
            IEnvelope ipEnv = new ESRI.ArcGIS.Geometry.EnvelopeClass();
            ipEnv.XMin = minX;
            ipEnv.XMax = maxX;
            ipEnv.YMin = minY;
            ipEnv.YMax = maxY;
            axDCIScene1.Extent = ewEnv;

            #endregion


            // The bar receives two steps before the loop and one per feature, so N+2 steps in all
            // for a length of N.
            progressBar.StepIt("正在生成三维模型... " + "1/" + arrFeature.Count);
            System.Windows.Forms.Application.DoEvents();
            try
            {
                #region 获取所必须的字段索引
                for (i = 0; i < arrFeature.Count; i++)
                {
                    progressBar.StepIt("正在生成三维模型... " + (i + 1) + "/" + arrFeature.Count);
                    System.Windows.Forms.Application.DoEvents();
                    feature = arrFeature[i] as IFeature;
                    IFeatureClass pFc = (IFeatureClass)feature.Class;
                    string strTableName = pFc.AliasName.Replace("SDE.", "");
                    int startNameIndex = pFc.FindField("起始点号");
                    int endNameIndex = pFc.FindField("终止点号");
                    int radiusIndex = pFc.FindField("管径");
                    int startZIndex = pFc.FindField("起始管顶高程");
                    int startDiTopZindex = pFc.FindField("起始管底高程");
                    int endZIndex = pFc.FindField("终止管顶高程");
                    int endDiTopZIndex = pFc.FindField("终止管底高程");
                    float[] color = new float[3];
                    if (i == 0)
                    {
                        color[0] = 255;
                        color[1] = 0;
                        color[2] = 0;
                    }
                    else
                        color = GetPipeColor(strTableName);

                    string startPoint = feature.get_Value(startNameIndex).ToString();
                    string endPoint = feature.get_Value(endNameIndex).ToString();
                    string strDS = feature.get_Value(radiusIndex).ToString();
                    double dWidth, dHeight;
                    ParseDS(strDS, out dWidth, out dHeight);
                    dWidth = (float)dWidth / 1000;
                    dHeight = (float)dHeight / 1000;
                    // A size with no height is halved first: 600 becomes 0.3, 100 becomes 0.05 and
                    // is then raised to 0.1, and 2000 becomes 1.0 and is cut to 0.8.
                    if (dHeight == 0)
                    {
                        dWidth /= 2;
                    }
                    if (dWidth < 0.1)
                    {
                        dWidth = 0.1;
                    }
                    if (dWidth > 0.8)
                        dWidth = 0.8;
                    float startZ = Convert.ToSingle(feature.get_Value(startZIndex));
                    float startDiZ = Convert.ToSingle(feature.get_Value(startDiTopZindex));
                    float endZ = Convert.ToSingle(feature.get_Value(endZIndex));
                    float endDiZ = Convert.ToSingle(feature.get_Value(endDiTopZIndex));

                    string strLayerName = strTableName.Replace("SDE.", "");
                    string sPointFeaClassName = strLayerName.Replace("管线", "管点");

                    PipePoint pPtChk = null;
                    pPtChk = CheckPipePoint(startPoint, (startZ + startDiZ) / 2);
                    pPtChk = CheckPipePoint(endPoint, (endZ + endDiZ) / 2);

                    {
                        double pipeHeight = dHeight;
                        if (feature.Class.AliasName.IndexOf("热力") > 0)
                            pipeHeight = 0;
                        AddPipeElement(strLayerName, feature.OID, sPointFeaClassName, startPoint, endPoint, (float)dWidth, (float)pipeHeight, color, true);
                    }

                }
                #endregion
                progressBar.Close();

                treeView1.ExpandAll();
                this.axDCIScene1.Size = new Size(this.Size.Width, this.Size.Height);
                axDCIScene1.CaculateZ();
                axDCIScene1.Refresh();
            }
            catch (Exception exp)
            {
                XtraMessageBox.Show(exp.Message);
            }

        }

		#endregion
		#region 界面操作处理
		/// <summary>
		/// Finds the map layer whose class alias contains the picked element's layer name, loads
		/// the feature by the picked object id, switches to the property tab and lists the feature.
		/// Nothing happens when no layer matches, and the wait cursor is restored only when
		/// ShowFeatureDetail returns normally.
		/// </summary>
		private void axDCIScene1_SelectObject(object sender, _IDCISceneEvents_SelectObjectEvent e)
		{
			string strLayer = e.layerName;
			{
				int fid = e.objectID;
				IFeatureLayer pFeatureLayer = GetFeatureLayer(strLayer);
				if(pFeatureLayer!=null)
				{
					this.Cursor=Cursors.WaitCursor;
					IFeature pFeature = 
						pFeatureLayer.FeatureClass.GetFeature(fid);  
					xtraTabControl1.SelectedTabPage = xtraTabPage1;
					ShowFeatureDetail(pFeatureLayer.Name,pFeature);
					this.Cursor=Cursors.Default;
				}
			}
		}


		/// <summary>
		/// Reads a pipe size in millimetres into width and height. Text after the last / is taken,
		/// or else text after the last φ, but only when that character is not first; an uppercase X
		/// splits width from height. Blank text counts as 50, and text that will not parse gives 50
		/// by 0: PE/200 gives 200, 400X300 gives 400 and 300, while DN300, φ150 and 400x300 all
		/// give 50.
		/// </summary>
		private void ParseDS(string strDS,out double dWidth, out double dHeight)
		{
			dWidth=0.0;
			dHeight=0.0;
			int a1 = strDS.LastIndexOf("/");
			if( a1>0 )
				strDS=strDS.Substring(a1+1,strDS.Length-a1-1);
			else
			{
				a1 = strDS.LastIndexOf("φ");
				if( a1>0 )
					strDS=strDS.Substring(a1+1,strDS.Length-a1-1);
			}
			if(strDS.Trim().Length == 0)
				strDS="50";
			a1 = strDS.IndexOf("X");
			try
			{
				if( a1>0 )
				{
					dWidth=Double.Parse(strDS.Substring(0,a1));
					dHeight=Double.Parse(strDS.Substring(a1+1,strDS.Length-a1-1));
				}
				else	dWidth=Double.Parse(strDS);
			}
			catch(Exception)
			{
				dWidth=50;
				dHeight=0;
			}		

		}

		/// <summary>
		/// Fills the property grid for one feature and flashes its shape twice on the map. A first
		/// row names the layer. Area, length and OID fields get fixed captions under 图形信息, the
		/// shape field is left out, every other field is listed under 属性信息, and point features add
		/// X and Y rows. A null feature binds a DCIPropertyData with no rows added.
		/// </summary>
		private void ShowFeatureDetail(string strName,IFeature pFeature)
		{		
			IDCIProptertyData pPrtData=new DCIPropertyData();
			if( pFeature!=null)
			{
				m_pMapControl.FlashShape(pFeature.Shape, 2, 200, null);
				String strArea="";
				String strLength="";
				String strOID="";
				String strGeometry="";
				String strFieldName="";
				IFeatureClass pFeatureClass = pFeature.Class as IFeatureClass;	
				if(pFeatureClass.AreaField!=null)
					strArea=pFeatureClass.AreaField.Name;
				if(pFeatureClass.LengthField!=null)
					strLength=pFeatureClass.LengthField.Name;
				if(pFeatureClass.HasOID)
					strOID=pFeatureClass.OIDFieldName;
				strGeometry=pFeatureClass.ShapeFieldName;
				strFieldName="";
				int fieldCount = pFeature.Fields.FieldCount;
				Row nRow;
				nRow=new Row("图层信息","图层名称",strName);
				pPrtData.AddRow(nRow);
				for(int i=0;i<fieldCount;i++)
				{
					IField pField = pFeature.Fields.get_Field(i);
					strFieldName = pField.Name;	
					object fieldValue = pFeature.get_Value(i);
					if(strFieldName == strArea)
					{
						// Area is shown as an absolute value in the format ##.##, which drops
						// leading and trailing zeros: 1234.567 shows 1234.57, 0.456 shows .46, and
						// 0 shows as empty text. The value must be boxed as a double for the cast.
						double dValue=Math.Abs((Double)fieldValue);
						nRow=new Row("图形信息","面积",dValue.ToString("##.##"));
						pPrtData.AddRow(nRow);
					}
					else if(strFieldName == strLength)
					{
						double dValue = (Double)fieldValue;
						nRow=new Row("图形信息","长度",dValue.ToString("##.##"));
						pPrtData.AddRow(nRow);
					}
					else if(strFieldName == strOID)
					{
						nRow=new Row("图形信息","实体编码",fieldValue.ToString());
						pPrtData.AddRow(nRow);
					}
					else if(strFieldName != strGeometry)
					{
						nRow=new Row("属性信息",strFieldName,fieldValue);
						pPrtData.AddRow(nRow);
					}
				}

				if(pFeature.Shape.GeometryType==ESRI.ArcGIS.Geometry.esriGeometryType.esriGeometryPoint)
				{
					ESRI.ArcGIS.Geometry.IPoint pPoint = pFeature.Shape as ESRI.ArcGIS.Geometry.IPoint;
					nRow=new Row("图形信息","X坐标",pPoint.X.ToString());
					pPrtData.AddRow(nRow);
					nRow=new Row("图形信息","Y坐标",pPoint.Y.ToString());
					pPrtData.AddRow(nRow);
				}
			}
			// The designer sets the grid to group rows by the category column and sort it
			// ascending.
			gridControl2.DataSource = pPrtData.Data;
			gridControl2.RefreshDataSource();
		}
		/// <summary>
		/// Returns the first feature layer whose class alias contains name as a substring, so a
		/// short name can match a longer alias; errors are shown and yield null.
		/// </summary>
		private ESRI.ArcGIS.Carto.IFeatureLayer GetFeatureLayer(string name)
		{
			try
			{
				UID pUID = new UID();
				pUID.Value="{40A9E885-5533-11D0-98BE-00805F7CED21}";
				ESRI.ArcGIS.Carto.IEnumLayer pEnumLayer=m_pMapControl.Map.get_Layers( pUID, true);
				IFeatureLayer pFeatureLayer= pEnumLayer.Next() as IFeatureLayer;  
				while(pFeatureLayer!=null)
				{
					if(pFeatureLayer.FeatureClass.AliasName.IndexOf(name)>=0)
					{
						return pFeatureLayer;
					}
					pFeatureLayer = pEnumLayer.Next() as IFeatureLayer;  	
				}
			}
			catch(Exception exp)
			{
				XtraMessageBox.Show(exp.Message);
			}
			return null;
		}
		#endregion
		#region 菜单处理

		/// <summary>
		/// Opens a legend window and routes its layer check events to frm_layerCheckChange. Each
		/// click opens another window with its own subscription.
		/// </summary>
		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			frmLegend pLgdFrm = new frmLegend();
			pLgdFrm.layerCheckChange+=new ZenroZo.Pipe3D.frmLegend.LayerCheckChangeEvent(frm_layerCheckChange);
			pLgdFrm.Show();
		}
		#endregion
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			// Passes the scene control's window handle, cast to int, to UCapture.SaveBitmap;
			// button1 does the same.
			ZenroZo.Pipe3D.UCapture pCapture = new UCapture();
			pCapture.SaveBitmap((int)(this.axDCIScene1.Handle));
		}

		private void frmPipeScene_Load(object sender, System.EventArgs e)
		{

		}

		public void RefreshScene()
		{
		}

		private void frm_layerCheckChange(string strLyr,bool bCheck,float[]color)
		{
			// Sets the visibility of the scene layer the legend named.
			axDCIScene1.SetLayerVisible(strLyr,bCheck);
		}

		private void frmPipeScene_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		/// <summary>
		/// The two radio buttons swap which tree is shown; both are hidden in the designer.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, System.EventArgs e)
		{
			treeView1.Visible=true;
			treeView2.Visible=false;
		}

		private void radioButton2_CheckedChanged(object sender, System.EventArgs e)
		{
			treeView1.Visible=false;
			treeView2.Visible=true;
		}

		/// <summary>
		/// Checking the root cascades to its children, and setting each child's Checked raises this
		/// handler again for that child, which toggles the scene. A child named XX管线 toggles layers
		/// XX, XX管线 and XX管点, since the tree text may name either form.
		/// </summary>
		private void treeView1_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string strLayer=e.Node.Text;
			bool bState = e.Node.Checked;
            if (e.Node.Parent == null)
            {
                foreach (System.Windows.Forms.TreeNode item in e.Node.Nodes )
                {
                    item.Checked = bState;
                }   
            }
            else
            {

                strLayer = strLayer.Replace("管线", "");
                axDCIScene1.SetLayerVisible(strLayer, bState);
                axDCIScene1.SetLayerVisible(strLayer + "管线", bState);
                axDCIScene1.SetLayerVisible(strLayer + "管点", bState);
                axDCIScene1.Refresh();
            }
		}

        private void frmPipeScene_Closed(object sender, System.EventArgs e)
        {

        }

        //显示附属物井
		private void treeView2_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Root nodes are ignored, and a child's text is passed to SetWellVisible.
			string strLayer=e.Node.Text;
			bool bState = e.Node.Checked;
            if (e.Node.Parent == null)
                return;
			axDCIScene1.SetWellVisible(strLayer,bState);
			axDCIScene1.Refresh();
		}

		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer starts this box checked, so axes are drawn until it is cleared.
			axDCIScene1.IsDrawUnitAxes = checkBox1.Checked;
			axDCIScene1.Refresh();
		}

		/// <summary>
		/// Appends a 16×16 swatch and returns its index; no existing image is reused, so the list
		/// grows with every call.
		/// </summary>
		private int AddImage(System.Drawing.Color color)
		{
			System.Drawing.Bitmap map = new System.Drawing.Bitmap(16,16);
			for(int m=0;m<16;m++)
			{
				for(int n=0;n<16;n++)
				{
					map.SetPixel(m,n,color);
				}
			}
			imageList1.Images.Add(map);
			return imageList1.Images.Count-1;
		}
		 
		/// <summary>
		/// Lets the user recolor a child layer. The dialog opens on the color GetPipeColor derives
		/// from the node text, which is the configured color rather than one picked earlier,
		/// because picks do not update arrColor.
		/// </summary>
		private void treeView1_DoubleClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.TreeNode node = treeView1.SelectedNode;
			if(node!=null)
			{
				if(node.Parent != null)
				{
					ColorDialog dlg = new ColorDialog();
					float[] color = GetPipeColor(node.Text);
					dlg.Color = System.Drawing.Color.FromArgb((int)color[0],(int)color[1],(int)color[2]);
					if(dlg.ShowDialog()==DialogResult.OK)
					{
                        // A name containing 管线 is rebuilt as the name without 管线 followed by 管线;
                        // other names, such as XX with 管点 stripped, are used as they are.
                        if (node.Text.IndexOf("管线") != -1)
                        {
                            string strLayerName = node.Text.Replace("管线", "");
                            axDCIScene1.SetLayerColor(strLayerName + "管线", dlg.Color.R, dlg.Color.G, dlg.Color.B);
						}
						else
						{
							axDCIScene1.SetLayerColor(node.Text,dlg.Color.R,dlg.Color.G,dlg.Color.B);
						}
						// The node's icon becomes a new swatch of the picked color, used both when
						// selected and when not.
						node.ImageIndex=AddImage(dlg.Color);
						node.SelectedImageIndex = node.ImageIndex;
						axDCIScene1.Refresh();
						treeView1.ImageList=imageList1;
					}
				}
			}

		}

		/// <summary>
		/// Each click zooms one step and redraws.
		/// </summary>
		private void btnZoomIn_Click(object sender, System.EventArgs e)
		{
			axDCIScene1.ZoomIn();
			axDCIScene1.Refresh();
		}

		private void btnZoomOut_Click(object sender, System.EventArgs e)
		{
			axDCIScene1.ZoomOut();
			axDCIScene1.Refresh();
		}

		/// <summary>
		/// This box is hidden in the designer. Checking it loads StartupPath\texture\well.bmp only
		/// when that file exists and does nothing otherwise; clearing it passes an empty path to
		/// SetCustomBaseImage.
		/// </summary>
		private void checkLoadBackImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if(checkLoadBackImage.Checked)
			{
				string baseImage =Application.StartupPath+@"\texture\well.bmp";
				if(System.IO.File.Exists(baseImage))
				{
					// 加载实地背景图
					axDCIScene1.SetCustomBaseImage(baseImage);

				}
			}
			else
			{
				//添加白图
				axDCIScene1.SetCustomBaseImage("");

			}
		}

		/// <summary>
		/// Same capture as the 保存图片 menu item.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			ZenroZo.Pipe3D.UCapture pCapture = new UCapture();
			pCapture.SaveBitmap((int)(this.axDCIScene1.Handle));
		}
	}
}
