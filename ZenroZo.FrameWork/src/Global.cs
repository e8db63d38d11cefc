/*
 * Holds the application's shared state in static members: the map, page layout and TOC controls,
 * the SDE workspace, the current user, and the current layer and geometries. Any form can reach
 * them without passing references. Three static events carry output messages, current-layer
 * changes and a map-version refresh; OutputMessage, CurentLayer and
 * FireCurMapVersionTimeStrNeedRefreshEvent raise them. Most drawing and lookup helpers use the
 * control stored in MapControl, so the host must assign MapControl, and axMapControl for
 * CleanElement, before calling them. The remaining members build named graphic elements that
 * CleanElement can later match, do point and line geometry, and rebind personal-geodatabase layers
 * to another workspace.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows;
using System.IO;
using DevExpress.XtraBars;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.SystemUI;
using System.Windows.Forms;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using System.Security.Cryptography;
using ESRI.ArcGIS.DataSourcesGDB;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ESRI.ArcGIS.esriSystem;
using ZenroZo.Security;
using ZenroZo.FrameWork.Snap;
using System.Diagnostics;
using ZenroZo.FrameWork;

using System.Runtime.InteropServices;
using Elredex.GIS.Desktop.Framework;

using DevExpress.XtraNavBar;
using System.Data;
namespace ZenroZo.FrameWork
{
    /// <summary>
    /// 全局设置
    /// </summary>
    public  class Global
    {
        //输出消息
        public delegate void OutputMessageEventHandler(object sender, string strmsg);
        /// <summary>
        /// Backing delegate for OutputMessageEvent. It is null while no handler is subscribed, and
        /// OutputMessage checks for that before invoking it.
        /// </summary>
        private static Global.OutputMessageEventHandler mOutputMessageEvent;
        public static event Global.OutputMessageEventHandler OutputMessageEvent
        {
            // Subscribes without a lock. It combines the new handler with the list it last read,
            // then swaps the result in only if the field still holds that list. If another thread
            // changed the field in between, CompareExchange returns the newer list and the loop
            // retries with it.
            add
            {
                Global.OutputMessageEventHandler current = Global.mOutputMessageEvent;
                Global.OutputMessageEventHandler expected;
                do
                {
                    expected = current;
                    Global.OutputMessageEventHandler updated = (Global.OutputMessageEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.OutputMessageEventHandler>(ref Global.mOutputMessageEvent, updated, expected);
                }
                while (current != expected);
            }
            // Same compare-and-swap retry as add, but with Delegate.Remove. Removing a handler
            // that was never added leaves the list unchanged.
            remove
            {
                Global.OutputMessageEventHandler current = Global.mOutputMessageEvent;
                Global.OutputMessageEventHandler expected;
                do
                {
                    expected = current;
                    Global.OutputMessageEventHandler updated = (Global.OutputMessageEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.OutputMessageEventHandler>(ref Global.mOutputMessageEvent, updated, expected);
                }
                while (current != expected);
            }
        }
        /// <summary>
        /// Backing delegate for CurentLayerEvent. CurentLayer invokes it with the layer's display
        /// name.
        /// </summary>
        private static Global.CurentLayerEventHandler mCurentLayerEvent;
        public delegate void CurentLayerEventHandler(string LayerChnName);
        public static event Global.CurentLayerEventHandler CurentLayerEvent
        {
            // Lock-free subscribe, using the same compare-and-swap retry as OutputMessageEvent.
            add
            {
                Global.CurentLayerEventHandler current = Global.mCurentLayerEvent;
                Global.CurentLayerEventHandler expected;
                do
                {
                    expected = current;
                    Global.CurentLayerEventHandler updated = (Global.CurentLayerEventHandler)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.CurentLayerEventHandler>(ref Global.mCurentLayerEvent, updated, expected);
                }
                while (current != expected);
            }
            // Lock-free unsubscribe. It retries until the removal lands on the current list.
            remove
            {
                Global.CurentLayerEventHandler current = Global.mCurentLayerEvent;
                Global.CurentLayerEventHandler expected;
                do
                {
                    expected = current;
                    Global.CurentLayerEventHandler updated = (Global.CurentLayerEventHandler)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.CurentLayerEventHandler>(ref Global.mCurentLayerEvent, updated, expected);
                }
                while (current != expected);
            }
        }

        //Fire当前地图版本时间字符串需要更新的事件
        public delegate void MapVersionTimeStrNeedRefresh();

        /// <summary>
        /// Backing delegate for CurMapVersionTimeStrNeedRefresh. Only
        /// FireCurMapVersionTimeStrNeedRefreshEvent raises it.
        /// </summary>
        private static Global.MapVersionTimeStrNeedRefresh mCurMapVersionTimeStrNeedRefresh;

        public static event Global.MapVersionTimeStrNeedRefresh CurMapVersionTimeStrNeedRefresh
        {
            // Compare-and-swap subscribe, as for the other two events.
            add
            {
                Global.MapVersionTimeStrNeedRefresh current = Global.mCurMapVersionTimeStrNeedRefresh;
                Global.MapVersionTimeStrNeedRefresh expected;
                do
                {
                    expected = current;
                    Global.MapVersionTimeStrNeedRefresh updated = (Global.MapVersionTimeStrNeedRefresh)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.MapVersionTimeStrNeedRefresh>(ref Global.mCurMapVersionTimeStrNeedRefresh, updated, expected);
                }
                while (current != expected);
            }
            // Compare-and-swap unsubscribe, as for the other two events.
            remove
            {
                Global.MapVersionTimeStrNeedRefresh current = Global.mCurMapVersionTimeStrNeedRefresh;
                Global.MapVersionTimeStrNeedRefresh expected;
                do
                {
                    expected = current;
                    Global.MapVersionTimeStrNeedRefresh updated = (Global.MapVersionTimeStrNeedRefresh)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<Global.MapVersionTimeStrNeedRefresh>(ref Global.mCurMapVersionTimeStrNeedRefresh, updated, expected);
                }
                while (current != expected);
            }
        }

        /// <summary>
        /// Created once, when the class is first touched, and shared by every caller.
        /// </summary>
        public static MELVATIASnapEnvironment DCISnapObj = new MELVATIASnapEnvironment();//信息吸附的引擎

        private static ESRI.ArcGIS.Controls.IPageLayoutControlDefault m_pPageLayoutControl = null;
        /// <summary>
        /// Running total that RecordPipLEN adds each feature's length to. Nothing here resets it,
        /// so set leng to zero before summing a new group of features.
        /// </summary>
        private static double m_leng;
        public static ESRI.ArcGIS.Controls.ITOCControlDefault TOCControl
        {
            get { return Global.m_pTOCControl; }
            set { Global.m_pTOCControl = value; }
        }
        private static ESRI.ArcGIS.Controls.ITOCControlDefault m_pTOCControl = null;
        private static string m_CurBookMarkFile = "";
        private static System.Windows.Forms.Form m_SysMainFrm;
        private static ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl = null;
        private static ESRI.ArcGIS.Controls.AxMapControl m_axMapControl;
        private static ESRI.ArcGIS.Geodatabase.IFeatureWorkspace m_SdeFeatureWorkspace = null;
        /// <summary>
        /// Passed to the RasterManager constructor the first time pRasterManager is read.
        /// </summary>
        private static string[] m_RasterLayerName = null;
        private static RasterManager m_RasterManager = null;
        /// <summary>
        /// Read and written through CurrentFeatureLayer.
        /// </summary>
        private static IFeatureLayer g_pCurrentFeatureLayer = null; //当前可编辑图层
        private static string m_CurVersionWhereClause;
        private static string m_CurrentColor;
        private static int m_RefScaleElementCount=0;
        private static bool m_SaveLastWork = false;
        public static dciSelectOption g_SelectOption = dciSelectOption.AllLayers;      //停采线选择的方式
        public static string CurrentProject = "";
        public static SNAPFEATURELib.IAoSnapFeature g_pAoSnapObj = null;
        private static ESRI.ArcGIS.Geometry.IGeometry m_QueryGeometry = null;
        private static IGeometry m_UionGeometry=null;

        private static DevExpress.XtraTab.XtraTabControl m_xtraTabFileView;
        public static ZenroZo.Security.User mCurUser;    //当前登录userid
        private static string m_UserLastLoginTime;
        /// <summary>
        /// A single table shared by the whole application. The setter replaces the instance, so any
        /// reference fetched earlier keeps pointing at the old table.
        /// </summary>
        private static Hashtable m_LayerRendererList = new Hashtable();
        private static string m_PipeDataBaseId;
        public static XtraTabControl XtraTabControl { get; set; }

        /// <summary>
        /// Read and written through CheckButtonName.
        /// </summary>
        private static string m_CheckButtonName = "";       //纠错流程使用
        private static Elredex.GIS.Desktop.Framework.IFramework appFramework = null;
        private static SCSZClass mSCSZ = null;
        private static JCSZClass mJCSZ = null;

        private static bool m_IsChecked = false;
        /// <summary>
        /// 解密字符串
        /// </summary>
        /// <param name="toUnEncryptStr"></param>
        /// <returns></returns>
        public static string UnEncryptTheString(string sKey, string toUnEncryptStr)
        {


            // Decrypts a Base64 string with DES, using the UTF-8 bytes of sKey as both key and IV.
            // DES takes an 8-byte key and IV, so sKey must encode to exactly 8 bytes, or the Key
            // setter throws before any data is read.
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

            DES.Key = Encoding.UTF8.GetBytes(sKey);//密钥
            DES.IV = Encoding.UTF8.GetBytes(sKey);//初始化向量

            // Input that is not valid Base64 throws FormatException here, before decryption
            // starts.
            byte[] inputByteArray = Convert.FromBase64String(toUnEncryptStr);

            MemoryStream ms = new MemoryStream(inputByteArray);

            // Decryption runs lazily as the reader pulls bytes through the CryptoStream. Errors
            // from a wrong key or damaged data therefore surface during ReadToEnd, not at
            // construction.
            CryptoStream csDecrypt = new CryptoStream(ms, DES.CreateDecryptor(), CryptoStreamMode.Read);
            // StreamReader decodes as UTF-8 by default, so the plaintext must have been UTF-8
            // text.
            StreamReader sr = new StreamReader(csDecrypt);

            return sr.ReadToEnd();

        }

        public static ZenroZo.Security.User CurUser
        {
            get { return Global.mCurUser; }
            set { Global.mCurUser = value; }
        }
        public static RasterManager pRasterManager
        {
            get
            {
                // Built on first read from RasterLayerName and SdeFeatureWorkspace, so both should
                // be set before the first access. The cached manager is kept afterwards, and later
                // changes to those two fields reach it only if the setter replaces it.
                if (Global.m_RasterManager == null)
                {
                    Global.m_RasterManager = new RasterManager(Global.m_RasterLayerName);
                    // The feature workspace is cast to IWorkspace for Initialize, and an empty
                    // string array is passed as the second argument.
                    Global.m_RasterManager.Initialize((ESRI.ArcGIS.Geodatabase.IWorkspace)Global.m_SdeFeatureWorkspace, new string[0]);
                }
                return Global.m_RasterManager;
            }
            set{
                Global.m_RasterManager = value;
            }
        }

        public static System.Collections.Hashtable LayerRendererList
        {
            get { return Global.m_LayerRendererList; }
            set { Global.m_LayerRendererList = value; }
        }

        public static string PipeDataBaseId
        {
            get { return Global.m_PipeDataBaseId; }
            set { Global.m_PipeDataBaseId = value; }
        }

        /// <summary>
        /// 纠错流程按钮名称
        /// </summary>
        public static string CheckButtonName
        {
            get { return m_CheckButtonName; }
            set { m_CheckButtonName = value; }
        }
        /// <summary>
        /// 应用框架
        /// </summary>
        public static Elredex.GIS.Desktop.Framework.IFramework Framework
        {
            get { return Global.appFramework; }
            set { Global.appFramework = value; }
        }

        

        public static SCSZClass SCSZ
        {
            get { return Global.mSCSZ; }
            set { Global.mSCSZ = value; }
        }

        public static JCSZClass JCSZ
        {
            get { return mJCSZ; }
            set { mJCSZ = value; }
        }

        public static bool IsChecked
        {
            get { return m_IsChecked; }
            set { m_IsChecked = value; }
        }

        //Fire当前地图版本时间字符串需要更新的事件
        public static void FireCurMapVersionTimeStrNeedRefreshEvent()
        {
            // Invoking a null delegate would throw NullReferenceException, so the event is raised
            // only when a subscriber exists.
            if (mCurMapVersionTimeStrNeedRefresh != null)
                mCurMapVersionTimeStrNeedRefresh();
        }

        //Fire输出的消息
        public static void OutputMessage(object sender,string strMsg)
        {
            // Subscribers receive the original sender and text unchanged. With no subscribers the
            // message is dropped.
            if (mOutputMessageEvent != null)
                mOutputMessageEvent(sender, strMsg);
        }

        //输出鼠标点的坐标（作为消息输出）
        public static void OutputCoordinate(object sender, ESRI.ArcGIS.Geometry.IPoint pPoint)
        {
            // Both coordinates are formatted to three decimals and sent through OutputMessage. For
            // example, (512345.6789, 3012.3) gives "X:512345.679  Y:3012.300".
            OutputMessage(sender, "X:" + pPoint.X.ToString("0.000") + "  Y:" + pPoint.Y.ToString("0.000"));
        }

        /// <summary>
        /// 获取当前正编辑地图
        /// </summary>
        public static ESRI.ArcGIS.Controls.IPageLayoutControlDefault PageLayoutControl
        {
            get { return Global.m_pPageLayoutControl; }
            set { Global.m_pPageLayoutControl = value; }
        }
        
        public static double leng
        {
            // Read and accumulated by RecordPipLEN.
            get { return Global.m_leng; }
            set { Global.m_leng = value; }
        }
        /// <summary>
        /// 与当前操作视图想关联的窗体
        /// </summary>
        public static string CurBookMarkFile
        {
            get { return Global.m_CurBookMarkFile; }
            set { Global.m_CurBookMarkFile = value; }
        }
        /// <summary>
        /// 系统主窗体
        /// </summary>
        public static System.Windows.Forms.Form SysMainFrm
        {
            get { return Global.m_SysMainFrm; }
            set { Global.m_SysMainFrm = value; }
        }

        /// <summary>
        /// 获取地图控件
        /// </summary>
        public static ESRI.ArcGIS.Controls.IMapControlDefault MapControl
        {
            get { return Global.m_pMapControl; }
            set { Global.m_pMapControl = value; }
        }
        
        public static AxMapControl axMapControl
        {
            get { return Global.m_axMapControl;}
            set { Global.m_axMapControl = value; }
        }

        /// <summary>
        /// 获取SDE数据库
        /// </summary>
        public static ESRI.ArcGIS.Geodatabase.IFeatureWorkspace SdeFeatureWorkspace
        {
            get { return Global.m_SdeFeatureWorkspace; }
            set { Global.m_SdeFeatureWorkspace = value; }
        }

        /// <summary>
        /// 获取Raster数据集
        /// </summary>
        public static string[] RasterLayerName
        {
            get { return Global.m_RasterLayerName; }
            set { Global.m_RasterLayerName = value; }
        }
        /// <summary>
        /// 用于选择打开项目的导航窗口使用
        /// </summary>
        public static DevExpress.XtraTab.XtraTabControl xtraTabFileVie
        {
            get { return Global.m_xtraTabFileView; }
            set { Global.m_xtraTabFileView = value; }
        }
        /// <summary>
        /// 当前图层
        /// </summary>
        public static IFeatureLayer CurrentFeatureLayer
        {
            // Shared slot for the layer other code treats as current; nothing here checks that it
            // is editable.
            get { return Global.g_pCurrentFeatureLayer; }
            set { Global.g_pCurrentFeatureLayer = value; }
        }
        /// <summary>
        /// 当前地图版本
        /// </summary>
        public static string CurVersionWhereClause
        {
            get { return m_CurVersionWhereClause; }
            set { Global.m_CurVersionWhereClause = value; }
        }

        public static string CurrentColor
        {
            get { return Global.m_CurrentColor; }
            set { Global.m_CurrentColor = value; }
        }

        public static int ScaleElementCount
        {
            get { return Global.m_RefScaleElementCount; }
            set { Global.m_RefScaleElementCount= value; }
        }

        public static bool SaveLastWork
        {
            get { return Global.m_SaveLastWork; }
            set { Global.m_SaveLastWork = value; }
        }

        public static ESRI.ArcGIS.Geometry.IGeometry QueryGeometry
        {
            get { return m_QueryGeometry; }
            set { m_QueryGeometry = value; }
        }

        public static IGeometry pUionGeometry
        {
            get { return Global.m_UionGeometry; }
            set { Global.m_UionGeometry = value;}
        }

        public static string UserLastLoginTime
        {
            get
            {
                return m_UserLastLoginTime;
            }
            set
            {
                m_UserLastLoginTime = value;
            }
        }
        /// <summary>
        /// 清除以某个元素名开头的图形元素
        /// </summary>
        /// <param name="ElementName">图元素素名</param>
        public static void CleanElement(string ElementName)
        {
            // Gathers every matching element first and deletes them afterwards. Deleting during
            // the Reset/Next walk would disturb the container's iteration.
            IGraphicsContainer pGraphicsContainer = MapControl.ActiveView as IGraphicsContainer;
            pGraphicsContainer.Reset();
            IElement pElement = pGraphicsContainer.Next();
            List<IElement> pDelElements = new List<IElement>();
            while (pElement!=null)
            {
                IElementProperties pEleProp = pElement as IElementProperties;
                // A null name matches every element, so CleanElement(null) clears the whole
                // graphics container of the active view.
                if (ElementName == null)
                {
                    pDelElements.Add(pElement);
                }
                else { 
                        // This is a substring test, not a prefix test. "Flash" would match both
                        // "Flash1" and "MyFlash".
                        if (pEleProp.Name.Contains(ElementName))
                        {
                            pDelElements.Add(pElement);
                        }
                }
                pElement = pGraphicsContainer.Next();
            }
            foreach (IElement pDelElement in pDelElements)
                pGraphicsContainer.DeleteElement(pDelElement);

            // Uses axMapControl, not MapControl, for clearing the selection and refreshing. Both
            // must refer to the live map for the deletion to show.
            Global.axMapControl.Map.ClearSelection();
            Global.axMapControl.ActiveView.Refresh();
        }
        /// <summary>
        /// 闪烁点（并进行数据定位）
        /// </summary>
        /// <param name="pPoint">想定位的点</param>
        public static void FlashPoint(IGeometry pPoint,double Buffer,bool isZoomIn)
        {
            // Flashes the geometry three times with a green circle marker of size 10. When
            // isZoomIn is true, it first zooms to the envelope of a buffer around the geometry.
            IGeometry pGeo = pPoint;
            ISymbol pSymbol=null;
                ISimpleMarkerSymbol simplemarkersymbol = new SimpleMarkerSymbolClass();
                IRgbColor pRgbColor = new RgbColorClass();
                pRgbColor.Green = 255;
                simplemarkersymbol.Color = pRgbColor;
                simplemarkersymbol.Size = 10.0;
                simplemarkersymbol.Style = esriSimpleMarkerStyle.esriSMSCircle;
                pSymbol = simplemarkersymbol as ISymbol;

            ITopologicalOperator pTopo = pGeo as ITopologicalOperator;

            if (isZoomIn)
            {
                // The buffer distance is in map units, so Buffer = 50 gives an extent reaching 50
                // units past the geometry on every side.
                IGeometry pNewEnvelope = pTopo.Buffer(Buffer);
                (pNewEnvelope as ITopologicalOperator).Simplify();    // 确定是稍浏览范围合法
                m_pMapControl.Extent = pNewEnvelope.Envelope;
            }

            // Lets pending window messages, including the redraw for the new extent, run before
            // flashing. Otherwise the flash could be drawn over the old view.
            Application.DoEvents();
            // FlashShape flashes pGeo 3 times with a 300 ms interval, using the symbol built
            // above.
            m_pMapControl.FlashShape(pGeo, 3, 300, pSymbol);
        }

        /// <summary>
        /// 闪烁线
        /// </summary>
        /// <param name="pPolyline">想定位的线</param>
        public static void FlashLine(IGeometry pPolyline, double Buffer)
        {
            // Same flash as FlashPoint, but with a 3-wide green line symbol, and it always zooms
            // to the buffered extent first.
            IGeometry pGeo = pPolyline;
            ISymbol pSymbol = null;
            IRgbColor pRgbColor = new RgbColorClass();
            ISimpleLineSymbol pSimpLineSymbol;
            pRgbColor.Green = 255;
            pSimpLineSymbol = new SimpleLineSymbolClass();
            pSimpLineSymbol.Color = pRgbColor;
            pSimpLineSymbol.Width = 3D;
            pSymbol = pSimpLineSymbol as ISymbol;

            ITopologicalOperator pTopo = pGeo as ITopologicalOperator;

            IGeometry pNewEnvelope = pTopo.Buffer(Buffer);
            (pNewEnvelope as ITopologicalOperator).Simplify();    // 确定是稍浏览范围合法
            // Sets the extent through ActiveView, whereas FlashPoint sets it on the control
            // directly.
            m_pMapControl.ActiveView.Extent = pNewEnvelope.Envelope;

            Application.DoEvents();
            m_pMapControl.FlashShape(pGeo, 3, 300, pSymbol);
        }
        /// <summary>
        /// Plain Euclidean distance. For example, (0,0) to (3,4) gives sqrt(9+16) = 5.
        /// </summary>
        public static double Distance(double x1,double y1,double x2,double y2)
        {
            double dxSquared = (x1 - x2) * (x1 - x2);
            double dySquared = (y1 - y2) * (y1 - y2);
            return Math.Sqrt(dxSquared + dySquared);
        }
        public static IPoint getPointInter(IPolyline  hLine, IPolyline pLine)//获取两线段的焦点
        {
        IPoint pPoint=null;
        IGeometry pGeo;

	    IGeometry pCurGeo=pLine;//得到选定线段的geometry
        ITopologicalOperator2 pTo = pCurGeo as ITopologicalOperator2;
        // Asking for the 0-dimension intersection yields the crossing points as a point
        // collection, not overlapping segments.
        pGeo = pTo.Intersect(hLine, esriGeometryDimension.esriGeometry0Dimension);//得到与当前选定的线段相交的点的集合


	//有想交点
    //遍历
    IPointCollection pPointCol = pGeo as IPointCollection;
    // Returns only the first point of the collection. Lines that cross more than once return a
    // single point, and lines that do not meet return null.
    if (pPointCol.PointCount > 0)
    {
			pPoint=pPointCol.get_Point(0);
			return pPoint;
    }
    else
    {
        return null;
    }

   
 }

        /// <summary>
        /// 计算管线长度的方法
        /// </summary>
        /// <param name="pFeature">计算管线的参数值</param>
        /// <returns></returns>
        public static void  RecordPipLEN(IFeature pFeature)
        {

            // Adds one pipe's 3D length to leng, using the start and end heights from the
            // feature's attributes.
            IPolyline pLine = pFeature.Shape as IPolyline;
            // FindField returns -1 when the field is missing; get_Value with that index then
            // fails, so both height fields must exist on the class.
            int m_indStartHeight = pFeature.Class.FindField("起点高程");            //获得
            int m_indEndHeight   = pFeature.Class.FindField("终点高程");
            double StartHeight   = Convert.ToDouble( pFeature.get_Value(m_indStartHeight));
            double EndHeight     = Convert.ToDouble(pFeature.get_Value(m_indEndHeight));
            // Only the first and last vertices are read, so the result is the straight 3D span
            // between the ends, not the sum over intermediate vertices.
            double xL1 = pLine.FromPoint.X;
            double yL1 = pLine.FromPoint.Y;
            double xL2 = pLine.ToPoint.X;
            double yL2 = pLine.ToPoint.Y;
            double ML = 0.0;
            double deltaH = 0.0;
            double deltaX = 0.0;
            double deltaY = 0.0;


            deltaH = StartHeight - EndHeight;
            deltaX = xL1 - xL2;
            deltaY = yL1 - yL2;
            ML = deltaH * deltaH + deltaX * deltaX + deltaY * deltaY;
            // Example: ends at (0,0) and (3,4) with heights 12 and 0 give sqrt(144 + 9 + 16) = 13,
            // which is added to leng.
            ML = Math.Pow(ML, 0.5);
            leng = leng + ML;
        }



        public static void CurentLayer(string LayerChnName)
        {
            // Forwards the name to CurentLayerEvent subscribers, if there are any.
            if (mCurentLayerEvent != null)
                mCurentLayerEvent(LayerChnName);
        }

        /// <summary>
        /// 符号化
        /// </summary>
        /// <param name="pGeo">需要符号化的几何信息</param>
        public static void DrawSymbol(IGeometry pGeo)
        {
            // Draws a red backward-diagonal hatch of pGeo straight onto the screen display.
            // Nothing is added to the graphics container, so the next redraw of the view does not
            // keep it.
            IRgbColor pColor = new RgbColorClass();
            pColor.Red = 255;
            pColor.Green = 0;
            pColor.Blue = 0;
            IScreenDisplay pDisplay = m_pMapControl.ActiveView.ScreenDisplay;
            ISimpleFillSymbol simlefillsymbol = new SimpleFillSymbolClass();
            simlefillsymbol.Style = esriSimpleFillStyle.esriSFSBackwardDiagonal;
            simlefillsymbol.Color = pColor;
            pDisplay.SetSymbol(simlefillsymbol as ISymbol);
            // DrawPolygon expects polygon geometry; the caller must pass a polygon even though the
            // parameter type is IGeometry.
            pDisplay.DrawPolygon(pGeo);
        }
        /// <summary>
        ///  符号化
        /// </summary>
        /// <param name="pGeo">需要符号化的几何信息</param>
        public static void  DrawPointSymbol(IGeometry pGeo,ISymbol  pSym)
        {

            // Draws a point with the caller's symbol directly on the screen display. Like
            // DrawSymbol, it adds no element.
            IScreenDisplay pDisplay = m_pMapControl.ActiveView.ScreenDisplay;
            pDisplay.SetSymbol(pSym);
            pDisplay.DrawPoint(pGeo);
        }

        /// <summary>
        /// 全角字符转为半角字符
        /// </summary>
        /// <param name="text">要转换的字符串</param>
        /// <returns></returns>
        public static string SNum2DNum(string text)
        {
            // Converts full-width ASCII variants to ordinary ASCII. Each character is encoded as
            // little-endian UTF-16 to inspect its high and low bytes.
            char[] chars = text.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(chars, i, 1);
                if (bytes.Length == 2)
                {
                    // A high byte of 0xFF with a low byte up to 0x5E picks out the full-width
                    // range. Adding 32 to the low byte and clearing the high byte maps U+FF11 '１'
                    // (bytes 0x11, 0xFF) to 0x31 '1', and U+FF21 'Ａ' to 'A'. All other characters
                    // pass through unchanged.
                    if (bytes[1] == 255 && bytes[0] <= 0x5E)
                    {
                        bytes[0] = Convert.ToByte(bytes[0] + 32);
                        bytes[1] = 0;
                        chars[i] = Encoding.Unicode.GetChars(bytes)[0];
                    }
                }
            }
            string result = new string(chars);
            return result;
        }

        /// <summary>
        /// Opens the .mxd, rebinds its personal-geodatabase feature layers to same-named classes in
        /// SdeFeatureWorkspace, and returns the focus map. SdeFeatureWorkspace must be set first.
        /// </summary>
        public static ESRI.ArcGIS.Carto.IMap setDataSource(string mxdPath)
        {
            IMapDocument pMapDoc = (IMapDocument)new MapDocument();
            pMapDoc.Open(mxdPath, "");

            IMap pMap = pMapDoc.ActiveView.FocusMap;
            if (pMap.LayerCount != 0)
            {
                System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss"));
                int j = 0;
                UID pid = new UIDClass();
                // Layer-type UID passed to get_Layers; each layer returned is cast to
                // IFeatureLayer below. The true argument includes layers nested inside group
                // layers.
                pid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

                IEnumLayer pEnumlyr = pMap.get_Layers(pid, true);
                pEnumlyr.Reset();
                IFeatureLayer pLayer = (IFeatureLayer)pEnumlyr.Next();

                while (pLayer != null)
                {
                    try
                    {
                        // The data source type is compared against both the English and the
                        // localized label, so either UI language is recognized.
                        if (pLayer.DataSourceType == "Personal Geodatabase Feature Class" || pLayer.DataSourceType=="个人地理数据库 要素类")
                        {
                            IDataset pDataSet = pLayer as IDataset;
                            // Layers whose dataset name contains "GH_" keep their original source.
                            // All others are pointed at the class with the same BrowseName in the
                            // SDE workspace.
                            if (pDataSet.BrowseName.Contains("GH_") == false)
                                pLayer.FeatureClass = SdeFeatureWorkspace.OpenFeatureClass(pDataSet.BrowseName);
                        }
                       
                    }
                    catch
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(pLayer.Name + "不存在此图层，请检查配置！(数据源切换)");
                    }
                    // Counts layers visited; the count is only written to the debug output,
                    // together with the timestamps around the loop.
                    j++;
                    pLayer = (IFeatureLayer)pEnumlyr.Next();

                }

                System.Diagnostics.Debug.WriteLine(j);
            }

            System.Diagnostics.Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss"));
            // The document is closed and released, but the map reference taken from it is still
            // returned to the caller.
            pMapDoc.Close();
            ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pMapDoc);
            pMapDoc = null;
            GC.Collect();

            return pMap;
        }


        /// <summary>
        /// Same rebinding as the .mxd overload, but on a map already in memory. The map object is
        /// changed in place and also returned.
        /// </summary>
        public static ESRI.ArcGIS.Carto.IMap setDataSource(ref ESRI.ArcGIS.Carto.IMap Pmap)
        {
            try
            {
                if (Pmap.LayerCount != 0)
                {
                    UID pid = new UIDClass();
                    pid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

                    IEnumLayer pEnumlyr = Pmap.get_Layers(pid, true);
                    pEnumlyr.Reset();
                    IFeatureLayer pLayer = (IFeatureLayer)pEnumlyr.Next();

                    while (pLayer != null)
                    {
                        try
                        {
                            if (pLayer.DataSourceType == "Personal Geodatabase Feature Class" || pLayer.DataSourceType == "个人地理数据库 要素类")
                            {
                                IDataset pDataSet = pLayer as IDataset;
                                if (pDataSet.BrowseName.Contains("GH_") == false)
                                    pLayer.FeatureClass = SdeFeatureWorkspace.OpenFeatureClass(pDataSet.BrowseName);
                            }

                        }
                        catch
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show(pLayer.Name + "不存在此图层，请检查配置！(数据源切换)");
                        }
                        pLayer = (IFeatureLayer)pEnumlyr.Next();
                    }
                }

            
            }
            catch
            {
                    // Any failure outside the per-layer try, such as a null map, is swallowed, and
                    // the map is returned as passed in.
                    ;
            }
            return Pmap;
        }
        /// <summary>
        /// Opens the given .mdb as an Access workspace and rebinds the map's personal-geodatabase
        /// feature layers to same-named classes in that file, using the "GH_" exclusion above.
        /// Errors opening the file are not caught.
        /// </summary>
        public static void setDataSource(string mdbPath,ref ESRI.ArcGIS.Carto.IMap Pmap)
        {
            IWorkspaceFactory pWSF = new AccessWorkspaceFactoryClass();
            IWorkspace pWS = pWSF.OpenFromFile(mdbPath, 0);
            IFeatureWorkspace CurWorkspace = pWS as IFeatureWorkspace;
            if (Pmap.LayerCount != 0)
            {

                UID pid = new UIDClass();
                pid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";

                IEnumLayer pEnumlyr = Pmap.get_Layers(pid, true);
                pEnumlyr.Reset();
                IFeatureLayer pLayer = (IFeatureLayer)pEnumlyr.Next();

                while (pLayer != null)
                {
                    try
                    {
                        if (pLayer.DataSourceType == "Personal Geodatabase Feature Class" || pLayer.DataSourceType == "个人地理数据库 要素类")
                        {
                            IDataset pDataSet = pLayer as IDataset;
                            if (pDataSet.BrowseName.Contains("GH_") == false)
                                pLayer.FeatureClass = CurWorkspace.OpenFeatureClass(pDataSet.BrowseName);
                        }

                    }
                    catch
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(pLayer.Name + "不存在此图层，请检查配置！(数据源切换)");
                    }
                    pLayer = (IFeatureLayer)pEnumlyr.Next();
                }

            }
        }

        /// <summary>
        /// 从数据字典中获取对应的数值+
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="WhereStr"></param>
        /// <param name="FieldName"></param>
        /// <returns></returns>
        public static string GetFieldValue(DataTable dt, String WhereStr, string FieldName)
        {
            // A null or empty table returns null. This differs from the empty string returned when
            // the filter matches no rows.
            if (dt == null || dt.Rows.Count == 0) return null;
            // WhereStr uses DataTable.Select filter syntax, and an invalid expression throws here.
            DataRow[] dr = dt.Select(WhereStr);

            if (dr != null && dr.Length > 0)
            {
                // Returns the first matching row's value as a string; a DBNull value becomes "".
                // If the column does not exist, the fixed error text is returned instead of
                // throwing. For example, Select("Code='01'") on a row with Name "Iron" and
                // FieldName "Name" gives "Iron".
                if (dt.Columns.IndexOf(FieldName) > -1)
                    return dr[0][FieldName].ToString();
                else
                    return "字段名称错误";
            }
            else
                return "";
        }

        /// <summary>
        /// 添加多边形Element
        /// </summary>
        /// <param name="pPolygon">多边形</param>
        /// <param name="pElementName">Element的名字</param>
        /// <param name="Transparency">透明度 0-255</param>
        /// <param name="pFillRgbColor"> 填充颜色 for example:IRgbColor pRgbColor = new RgbColorClass();pRgbColor.Red = 192;pRgbColor.Green = 192;pRgbColor.Blue = 192;</param>
        /// <param name="pOutLineWidth">边线宽度</param>
        /// <param name="pOutLineRgbColor">边线颜色</param>
        /// <returns></returns>
        public static IElement AddPolygonElement(IPolygon pPolygon, string pElementName, int Transparency, IRgbColor pFillRgbColor,double pOutLineWidth = 1, IRgbColor pOutLineRgbColor = null)
        {
            // Builds a polygon element but does not add it to any container; the caller must add
            // it. The name assigned at the end is what CleanElement matches against.
            IElement pEle = new PolygonElementClass();  //具体的
            pEle.Geometry = pPolygon;

            IFillShapeElement pFillShape = pEle as IFillShapeElement;
            ISimpleFillSymbol pSimFillSymbol = new SimpleFillSymbolClass();
            // A null fill color defaults to gray (192,192,192), and a null outline color defaults
            // to black.
            if (pFillRgbColor == null)
            {
                pFillRgbColor = new RgbColorClass();
                pFillRgbColor.Red = 192;
                pFillRgbColor.Blue = 192;
                pFillRgbColor.Green = 192;

            }

            if (pOutLineRgbColor == null)
            {
                pOutLineRgbColor = new RgbColorClass();
                pOutLineRgbColor.Red = 0;
                pOutLineRgbColor.Blue = 0;
                pOutLineRgbColor.Green = 0;
            }


            // Sets transparency on the color object itself, so a color passed in by the caller is
            // changed too. The byte cast keeps only the low 8 bits, so 256 becomes 0.
            pFillRgbColor.Transparency = (byte)Transparency;

            pSimFillSymbol.Color = pFillRgbColor;

            ISimpleLineSymbol pSimLineSymbol = new SimpleLineSymbolClass();
            pSimLineSymbol.Color = pOutLineRgbColor;
            pSimLineSymbol.Width = pOutLineWidth;

            pSimFillSymbol.Outline = pSimLineSymbol;

            pFillShape.Symbol = pSimFillSymbol;

            IElementProperties elenema = pFillShape as IElementProperties;
            elenema.Name = pElementName;
            return pEle;

        }
        /// <summary>
        /// 添加文字Element
        /// </summary>
        /// <param name="pPoint">显示的位置</param>
        /// <param name="text">显示的文字</param>
        /// <param name="pElementName">Element的名字</param>
        /// <param name="pSize">文字大小</param>
        /// <param name="pRgbColor">填充颜色 for example:IRgbColor pRgbColor = new RgbColorClass();pRgbColor.Red = 192;pRgbColor.Green = 192;pRgbColor.Blue = 192;</param>
        /// <param name="Align">左  中 或者右</param>
        /// <param name="pAngle">旋转角度</param>
        /// <param name="pScale">是否可以缩放</param>
        /// <returns></returns>
        public static IElement AddTextElement(IPoint pPoint, string text, string pElementName, double pSize, IRgbColor pRgbColor, esriTextHorizontalAlignment Align, double pAngle = 0, bool pScale = true)
        {

            // A null text color defaults to black.
            if (pRgbColor == null)
            {
                pRgbColor = new RgbColorClass();
                pRgbColor.Red = 0;
                pRgbColor.Green = 0;
                pRgbColor.Blue = 0;
            }

            IElement pEle = new TextElementClass();
            pEle.Geometry = pPoint;
            ITextElement pTextEle = pEle as ITextElement;
            ITransform2D pTransform2D = pTextEle as ITransform2D;

            // The element is rotated about its own anchor point by pAngle, and the symbol's Angle
            // is also set to pAngle below.
            pTransform2D.Rotate(pPoint, pAngle);
            IFormattedTextSymbol pFormattedTextSymbol;
            pFormattedTextSymbol = new TextSymbolClass();
            pFormattedTextSymbol.Color = pRgbColor;
            pFormattedTextSymbol.Size = pSize;
            pFormattedTextSymbol.HorizontalAlignment = Align;
            pFormattedTextSymbol.Angle = pAngle;
            // When ScaleText is true, the text is sized with the map scale instead of staying a
            // fixed screen size.
            pTextEle.ScaleText = pScale;
            pTextEle.Text = text;
            pTextEle.Symbol = pFormattedTextSymbol;
            IElementProperties elenema = pTextEle as IElementProperties;
            elenema.Name = pElementName;
            return pEle;
        }

        /// <summary>
        /// 添加直线或曲线Element
        /// </summary>
        /// <param name="pPolyLine">直线或曲线</param>
        /// <param name="pElementName">Element的名字</param>
        /// <param name="pLineStyle">线型</param>
        /// <param name="pLineWidth">线宽</param>
        /// <param name="pRgbColor">颜色 for example:IRgbColor pRgbColor = new RgbColorClass();pRgbColor.Red = 192;pRgbColor.Green = 192;pRgbColor.Blue = 192;</param>
        /// <returns></returns>
        public static IElement AddLineElement(IPolyline pPolyLine, string pElementName, esriSimpleLineStyle pLineStyle, double pLineWidth, IRgbColor pRgbColor)
        {
            // Builds an unadded line element with the given style and width, defaulting to black
            // when no color is passed.
            IElement pEle = new LineElementClass();
            pEle.Geometry = pPolyLine;
            ILineElement pLineEle = pEle as ILineElement;
            ISimpleLineSymbol pSimpeLineSymbol = new SimpleLineSymbolClass();
            if (pRgbColor == null)
            {
                pRgbColor = new RgbColorClass();
                pRgbColor.Blue = 0;
                pRgbColor.Green = 0;
                pRgbColor.Red = 0;
            }
            pSimpeLineSymbol.Color = pRgbColor;
            pSimpeLineSymbol.Style = pLineStyle;
            pSimpeLineSymbol.Width = pLineWidth;
            pLineEle.Symbol = pSimpeLineSymbol;
            IElementProperties elenema = pLineEle as IElementProperties;
            elenema.Name = pElementName;
            return pEle;
        }

        /// <summary>
        /// 添加Point Element
        /// </summary>
        /// <param name="pGeometry">点的位置 IPoint</param>
        /// <param name="pElementName">Element的名字</param>
        /// <param name="pSize">颜色大小</param>
        /// <param name="pRgbColor">颜色 for example:IRgbColor pRgbColor = new RgbColorClass();pRgbColor.Red = 192;pRgbColor.Green = 192;pRgbColor.Blue = 192;</param>
        /// <returns></returns>
        public static IElement AddPointElement(IPoint pGeometry, string pElementName, double pSize, IRgbColor pRgbColor)
        {
            // Builds an unadded marker element using a simple marker symbol, defaulting to black
            // when no color is passed.
            IElement pEle = new MarkerElementClass();
            pEle.Geometry = pGeometry;

            IMarkerElement pMarkEle = pEle as IMarkerElement;
            IMarkerSymbol pSimpeMarkSymbol = new SimpleMarkerSymbolClass();
            if (pRgbColor == null)
            {
                pRgbColor = new RgbColorClass();
                pRgbColor.Red = 0;
                pRgbColor.Green = 0;
                pRgbColor.Blue = 0;
            }
            pSimpeMarkSymbol.Color = pRgbColor;
            pSimpeMarkSymbol.Size = pSize;
            pMarkEle.Symbol = pSimpeMarkSymbol;
            IElementProperties elenema = pMarkEle as IElementProperties;
            elenema.Name = pElementName;
            return pEle;
        }

        /// <summary>
        /// 添加地址引用对话框
        /// </summary>
        /// <param name="ShowText">显示文字</param>
        /// <param name="Apoint">锚点  IPoint</param>
        /// <param name="Tpoint">对话的位置  IPoint</param>
        /// <param name="ElementName">Element名字</param>
        /// <param name="TextSize">字体大小</param>
        /// <param name="pTextColor">字体颜色 for example:IRgbColor pRgbColor = new RgbColorClass();pRgbColor.Red = 192;pRgbColor.Green = 192;pRgbColor.Blue = 192;</param>
        /// <returns></returns>
        public static IElement AddCallOut(string ShowText, IPoint Apoint, IPoint Tpoint, string ElementName, double TextSize, IRgbColor pTextColor)
        {
            ITextElement pTxtElement;
            IElement pEle;
            ICallout pCallout;
            // Builds a text element with a balloon background. The text sits at Tpoint and the
            // balloon's leader points to Apoint.
            pTxtElement = (new TextElementClass()) as ITextElement;
            pEle = pTxtElement as IElement;
            pTxtElement.Text = ShowText;
            pTxtElement.ScaleText = true;
            pCallout = new BalloonCalloutClass();
            pCallout.AnchorPoint = Apoint;
            // LeaderTolerance is set to 5 on the balloon callout.
            pCallout.LeaderTolerance = 5;
            pEle.Geometry = Tpoint;
            IFormattedTextSymbol pTextSymbol = new TextSymbolClass();
            pTextSymbol.Background = pCallout as ITextBackground;
            pTextSymbol.Size = TextSize;
            pTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
            pTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
            if (pTextColor == null)
            {
                pTextColor = new RgbColorClass();
                pTextColor.Red = 0;
                pTextColor.Green = 0;
                pTextColor.Blue = 0;
            }
            pTextSymbol.Color = pTextColor;
            pTxtElement.Symbol = pTextSymbol;
            IElementProperties elenema = pEle as IElementProperties;
            elenema.Name = ElementName;
            // AutoTransform is turned on, so the element follows transforms applied to it.
            elenema.AutoTransform = true;
            return pEle;
        }

        /// <summary>
        /// 计算point到line起点的长度
        /// </summary>
        /// <param name="line">线</param>
        /// <param name="point">点</param>
        /// <returns></returns>
        public static double GetDisAlongCurve(IPolyline line, IPoint point)
        {
            //calculate percent
            IPoint lineSplitPoint = new PointClass();
            double percentage = 0;
            double distance = 0;
            bool bRightMost = true;
            // Because asRatio is true, percentage is the fraction along the line from its start,
            // from 0 to 1, not a length. For a point projecting to the middle of a 100-unit line
            // it is 0.5; multiply by line.Length to get a distance. With esriNoExtension, points
            // beyond either end clamp to 0 or 1.
            line.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, point, true, lineSplitPoint, ref percentage, ref distance, ref bRightMost);
            return percentage;
        }

        /// <summary>
        /// 将日期格式化
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns></returns>
        public static string DoTime(DateTime date)
        {
            // Builds a "day-month-year" string with a two-digit day and year and a month followed
            // by 月. For example, 5 March 2009 gives "05-3月-09".
            string day = date.Day.ToString();
            string month = date.Month.ToString() + "月";
            // Drops the first two characters of the year, so 2009 becomes "09"; the length check
            // below pads shorter results.
            string year = date.Year.ToString().Remove(0, 2);
            if (day.Length < 2)
            {
                day = "0" + day;
            }
            if (year.Length < 2)
            {
                year = "0" + year;
            }
            string dayAfter;
            dayAfter = day + "-" + month + "-" + year;
            return dayAfter;
        }


        /// <summary>
        /// 求点在线段上的投影点
        /// </summary>
        /// <param name="line">线段</param>
        /// <param name="point">点</param>
        /// <returns>在线段上的IPoint点</returns>
        public static IPoint GetPointPointToLine(IPolyline line, IPoint point)
        {
            IPoint lineSplitPoint = new PointClass();
            double percentage = 0;
            double distance = 0;
            bool bRightMost = true;
            // lineSplitPoint receives the closest point on the line. Without extension, a point
            // past an end maps to that endpoint rather than onto the extended line.
            line.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, point, true, lineSplitPoint, ref percentage, ref distance, ref bRightMost);
            return lineSplitPoint;
        }

        /// <summary>
        /// 求点到线段的距离
        /// </summary>
        /// <param name="line">线段</param>
        /// <param name="point">点</param>
        /// <returns></returns>
        public static double GetPointToLine(IPolyline line, IPoint point)
        {
            IPoint lineSplitPoint = new PointClass();
            double percentage = 0;
            double distance = 0;
            bool bRightMost = true;
            // distance is the shortest distance from the point to the line, in map units. For a
            // point 4 units beside the middle of a straight segment it is 4.
            line.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, point, true, lineSplitPoint, ref percentage, ref distance, ref bRightMost);
            return distance;
        }
        /// <summary>
        /// 得到图层的数字理
        /// </summary>
        /// <param name="prMap"></param>
        /// <returns></returns>
        private static IEnumLayer GetEnumLayer(IMap prMap)
        {
            // Returns the map's layers filtered by the same layer-type UID used in setDataSource,
            // including those inside group layers.
            UIDClass clsid = new UIDClass();
            clsid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            return prMap.get_Layers(clsid, true);
        }

        /// <summary>
        /// 通过FullName读取
        /// </summary>
        /// <param name="LayerFullName"></param>
        /// <returns></returns>
        public static IFeatureLayer GetSDELayer(string LayerFullName)
        {
            UID uid = new UIDClass();//定义图层        
            uid.Value = "{40A9E885-5533-11D0-98BE-00805F7CED21}";
            IEnumLayer vEnumLayer;
            IFeatureLayer vFeatureLayer;
            // Searches the layers of MapControl's map, with group layers included, for the first
            // whose dataset name matches LayerFullName.
            vEnumLayer = Global.MapControl.Map.get_Layers(uid, true);
            vFeatureLayer = vEnumLayer.Next() as IFeatureLayer;
            while (vFeatureLayer != null)
            {
                //判断图层图的小写名称LCase（这里的大小写不区分）
                //如果图层名称和LayerFullName相同
                if ((vFeatureLayer as IDataset).BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "") == LayerFullName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, ""))
                {
                    //返回此图层
                    return vFeatureLayer;
                }
                vFeatureLayer = vEnumLayer.Next() as IFeatureLayer;
            }
            // Returns null when no layer matches, so callers must check before use.
            return null;
        }


    }
}
