/*
 * Runs downstream traces on the first geometric network of a feature dataset and turns the traced
 * edges into one polyline. OpenFeatureDatasetNetwork builds a map holding only the network's
 * classes, plus a point-to-element snapper sized from their extent. SolvePath then creates a trace
 * solver with an edge flag for each stop point, optional edge barriers and one weight for both
 * directions. FindPath, ConnectPath or NoConnectPath runs a trace and stores the junction and edge
 * sets, which PathPolyLine turns into cached geometry. The map must be set before opening, stop
 * points after opening, and SolvePath must run before any trace.
 */
using System;
using System.Linq;
using ESRI.ArcGIS.NetworkAnalysis;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;

namespace ZenroZo.PipeTools
{
    #region Public Methods
    /// <summary>
    /// 用于制作要素市政排水管网的流向分析
    /// </summary>
    public class NetWorkAnalyse
    {
        /// <summary>
        /// Sum of the leg costs from the last FindPath. It stays 0 until then and is not reset by
        /// the other traces or by reopening.
        /// </summary>
        private double m_dblPathCost = 0;
        /// <summary>
        /// 地理网络
        /// </summary>
        public IGeometricNetwork ipGeometricNetwork
        {
            get
            {
                return m_ipGeometricNetwork;
            }
        }
        /// <summary>
        /// 获取地理要素图层或设置地图
        /// </summary>
        public IMap SetOrGetMap
        {
            // Set this before OpenFeatureDatasetNetwork. Opening then swaps in its own
            // network-only map, whose spatial reference PathPolyLine uses for its output.
            set
            {
                this.m_ipMap = value;
            }
            get
            {
                return this.m_ipMap;
            }
        }
        /// <summary>
        /// SolvePath snaps each of these points to an edge and makes one edge flag from it, and
        /// FindPath uses their count, so at least two are expected. Opening a dataset resets this
        /// to null, so it must be assigned afterwards.
        /// </summary>
        public IPointCollection StopPoints
        {
            set
            {
                this.m_ipPoints = value;
            }
            get
            {
                return this.m_ipPoints;
            }
        }
        /// <summary>
        /// Null or empty means no barriers; otherwise each point blocks its nearest edge when
        /// SolvePath runs.
        /// </summary>
        public IPointCollection BarrierPoints
        {
            set
            {
                this.m_BarrierPoints = value;
            }
            get
            {
                return this.m_BarrierPoints;
            }
        }
        public double PathCost
        {
            get
            {
                return this.m_dblPathCost;
            }
        }
        /// <summary>
        ///打开功能数据集
        /// </summary>
        /// <param name="FeatureDataset"></param>
        public void OpenFeatureDatasetNetwork(IFeatureDataset FeatureDataset)
        {
            // Earlier network state is cleared first so a failed open does not leave a half-mixed
            // old network.
            CloseWorkspace();
            // InitializeNetworkAndMap returns false when the network cannot be initialized.
            if (!InitializeNetworkAndMap(FeatureDataset))
                Console.WriteLine("打开network出错");
        }

        /// <summary>
        /// 求解路径
        /// </summary>
        /// <param name="WeightName"></param>
        public void SolvePath(string WeightName)
        {
            // The solver is created anew on each call, so flags and barriers from an earlier call
            // never carry over. It needs an opened network and StopPoints set. Anything thrown is
            // written to the console and rethrown unchanged.
            try
            {
                #region 代码内容，禁止修改
                ipTraceFlowSolver = new TraceFlowSolverClass();

                //设置该求解器的源
                INetSolver ipNetSolver = (INetSolver)ipTraceFlowSolver;
                INetwork ipNetwork = m_ipGeometricNetwork.Network;
                ipNetSolver.SourceNetwork = ipNetwork;
                INetElements ipNetElements = ipNetwork as INetElements;

                // 设置路径查找求解程序的流方法和起点。
                int Count = m_ipPoints.PointCount;		// 加入的点个数
                int boundClassID;
                int EID;
                int subID;
                int iEdgeEID;
                IPoint ipPnt;
                double OutDis;

                //设置障碍点
                if (m_BarrierPoints != null && m_BarrierPoints.PointCount>0)
                {
                    int BarrierPointsCount = m_BarrierPoints.PointCount;		// 加入的点个数
                    INetElementBarriersGEN ipNetBarrier=new NetElementBarriersClass ();
                    ipNetBarrier.Network = m_ipGeometricNetwork.Network;
                    ipNetBarrier.ElementType = esriElementType.esriETEdge;
                    int[] edgeEIDs = new int[BarrierPointsCount];
                    // All barrier EIDs are passed with the class ID of the last barrier edge
                    // found, so barriers are expected to lie in one edge class.
                    boundClassID = 0;
                    for (int l = 0; l < BarrierPointsCount; l++)
                    {
                        IPoint ipPointL = m_BarrierPoints.get_Point(l);
                        // Each barrier point snaps to the nearest edge within SnapTolerance.
                        m_ipPointToEID.GetNearestEdge(ipPointL, out iEdgeEID, out ipPnt, out OutDis);
                        ipNetElements.QueryIDs(iEdgeEID, esriElementType.esriETEdge, out boundClassID, out EID, out subID);
                        edgeEIDs[l] = EID;
                    }
                    ipNetBarrier.SetBarriers(boundClassID , ref edgeEIDs);
                    ipNetSolver.set_ElementBarriers(esriElementType.esriETEdge, ipNetBarrier as INetElementBarriers);

                }


                // 设置查找路径程序。
                IEdgeFlag[] pFlagPoints = new EdgeFlagClass[Count];
                // One flag per stop point, in input order. The point is snapped to the nearest
                // edge within the snap tolerance, and that edge's network EID is split into the
                // user class, object ID and sub-ID that an edge flag expects.
                for (int i = 0; i < Count; i++)
                {
                    INetFlag ipNetFlag = new EdgeFlagClass();
                    IPoint IpnFlag = m_ipPoints.get_Point(i);

                    // 给定要素寻找最接近的最大边数的要素ID。
                    m_ipPointToEID.GetNearestEdge(IpnFlag,out iEdgeEID,out ipPnt,out OutDis);
                    ipNetElements.QueryIDs(iEdgeEID, esriElementType.esriETEdge, out boundClassID, out EID, out subID);

                    ipNetFlag.UserClassID = boundClassID;
                    ipNetFlag.UserID = EID;
                    ipNetFlag.UserSubID = subID;

                    IEdgeFlag pEdgeFlag = ipNetFlag as IEdgeFlag;
                    pFlagPoints[i] = pEdgeFlag;
                }
                // These edge flags become the origins for every later FindPath, ConnectPath or
                // NoConnectPath call on this solver.
                ipTraceFlowSolver.PutEdgeOrigins(ref pFlagPoints);
                INetSchema ipNetSchema0 = ipNetwork as INetSchema;
                // WeightName must name a weight defined in the network schema. The same weight is
                // then used for travel both along and against an edge's digitised direction.
                INetWeight ipNetWeight0 = ipNetSchema0.get_WeightByName(WeightName);
                INetSolverWeights ipNetSolverWeights = (INetSolverWeights)ipTraceFlowSolver;
                //设置权重
                ipNetSolverWeights.FromToEdgeWeight = ipNetWeight0;
                ipNetSolverWeights.ToFromEdgeWeight = ipNetWeight0;
                #endregion
                // Clear the cached path so PathPolyLine rebuilds it after this solve.
                m_ipPolyline = null;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// 寻径
        /// </summary>
        public void FindPath()
        {
            // N stop points give N-1 path legs and one cost per leg; with fewer than one point the
            // array size is negative and this throws.
            object[] costs = new object[m_ipPoints.PointCount-1];
            // Passing PointCount-1 asks for one path leg per consecutive pair of stops, each
            // sought downstream with the minimum summed weight. Both element sets are overwritten
            // with the result.
            ipTraceFlowSolver.FindPath(esriFlowMethod.esriFMDownstream, esriShortestPathObjFn.esriSPObjFnMinSum, out m_ipEnumNetEID_Junctions, out m_ipEnumNetEID_Edges, m_ipPoints.PointCount-1, ref costs);
            // Invalidate the cached polyline so the next PathPolyLine call draws this path.
            m_ipPolyline = null;
            this.m_dblPathCost = 0;
            for (int i = 0; i < costs.Length; i++)
            {
                // Costs are summed over all legs; FindPath must follow SolvePath or the solver is
                // null.
                double dlbTemp =(double) costs[i];
                this.m_dblPathCost = this.m_dblPathCost + dlbTemp ;
            }
        }

        /// <summary>
        /// 得到the connect path
        /// </summary>
        public void ConnectPath()
        {
            //esriFlowElements 超级 带有边、边和交界三种模式；
            ipTraceFlowSolver.FindFlowElements(esriFlowMethod.esriFMDownstream, esriFlowElements.esriFEJunctionsAndEdges, out m_ipEnumNetEID_Junctions, out m_ipEnumNetEID_Edges);
            // FindFlowElements above collects every junction and edge reachable downstream of the
            // flags, with barriers applied, and replaces any earlier element sets. The cached
            // polyline is dropped so PathPolyLine redraws from these edges.
            m_ipPolyline = null;
        }

        /// <summary>
        /// 得到the disconnect path
        /// </summary>
        public void NoConnectPath()
        {
            // The complement of ConnectPath: the elements the downstream trace does not reach. The
            // sets are passed by reference and replaced, and the cache is cleared for the same
            // reason as above.
            ipTraceFlowSolver.FindFlowUnreachedElements(esriFlowMethod.esriFMDownstream, esriFlowElements.esriFEJunctionsAndEdges, ref m_ipEnumNetEID_Junctions, ref m_ipEnumNetEID_Edges);
            m_ipPolyline = null;
        }

        /// <summary>
        /// 返回路径
        /// </summary>
        /// <returns></returns>
        public IPolyline PathPolyLine()
        {
            try
            {
                // Returns the cached polyline; both overloads share the cache, and pPoint is
                // unused.
                if (m_ipPolyline != null)
                    return m_ipPolyline;
                // The polyline is put into the cache before it is filled. If a later step fails,
                // the catch must reset the cache, or every later call would return the partial
                // line.
                m_ipPolyline = new PolylineClass();
                IGeometryCollection ipGeometryCollection = m_ipPolyline as IGeometryCollection;

                // Output geometries are projected into the map's spatial reference. With no map
                // set this throws, and the call returns null.
                ISpatialReference ipSpatialReference = this.m_ipMap.SpatialReference;
                IEIDHelper ipEIDHelper = new EIDHelperClass();
                ipEIDHelper.GeometricNetwork = this.m_ipGeometricNetwork;
                ipEIDHelper.OutputSpatialReference = ipSpatialReference;
                ipEIDHelper.ReturnGeometries = true;
                // Edges come from whichever of FindPath, ConnectPath or NoConnectPath ran last.
                IEnumEIDInfo ipEnumEIDInfo = ipEIDHelper.CreateEnumEIDInfo(this.m_ipEnumNetEID_Edges);

                int iCount = ipEnumEIDInfo.Count;
                ipEnumEIDInfo.Reset();

                // Each edge's geometry is appended part by part, so the result is one multipart
                // polyline in enumeration order, with no merging of touching segments.
                for (int i = 0; i < iCount; i++)
                {
                    IEIDInfo ipEIDInfo = ipEnumEIDInfo.Next();
                    IGeometry ipGeometry = ipEIDInfo.Geometry;
                    ipGeometryCollection.AddGeometryCollection(ipGeometry as IGeometryCollection); 
                }
            }
            catch
            {
                m_ipPolyline = null;
            }
            return m_ipPolyline;
        }

        /// <summary>
        /// 返回路径
        /// </summary>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        public IPolyline PathPolyLine(IPoint pPoint)
        {
            // Built the same way as the overload without arguments and sharing the same cache, so
            // whichever overload is called first after a trace decides the stored polyline.
            try
            {
                if (m_ipPolyline != null)
                    return m_ipPolyline;
                m_ipPolyline = new PolylineClass();
                IGeometryCollection ipGeometryCollection = m_ipPolyline as IGeometryCollection;

                ISpatialReference ipSpatialReference = this.m_ipMap.SpatialReference;
                IEIDHelper ipEIDHelper = new EIDHelperClass();
                ipEIDHelper.GeometricNetwork = this.m_ipGeometricNetwork;
                ipEIDHelper.OutputSpatialReference = ipSpatialReference;
                ipEIDHelper.ReturnGeometries = true;
                IEnumEIDInfo ipEnumEIDInfo = ipEIDHelper.CreateEnumEIDInfo(this.m_ipEnumNetEID_Edges);

                int iCount = ipEnumEIDInfo.Count;
                ipEnumEIDInfo.Reset();

                for (int i = 0; i < iCount; i++)
                {
                    IEIDInfo ipEIDInfo = ipEnumEIDInfo.Next();
                    IGeometry ipGeometry = ipEIDInfo.Geometry;
                    ipGeometryCollection.AddGeometryCollection(ipGeometry as IGeometryCollection);
                }
            }
            catch
            {
                m_ipPolyline = null;
            }
            return m_ipPolyline;
        }
        #endregion

        #region Private Members
        private IGeometricNetwork m_ipGeometricNetwork;
        private IMap m_ipMap;
        private IPointCollection m_ipPoints;
        private IPointCollection m_BarrierPoints;
        /// <summary>
        /// Snaps map points to network edges. It is built during opening with the network-only map
        /// and a tolerance of one hundredth of the larger side of the network extent.
        /// </summary>
        private IPointToEID m_ipPointToEID;
        private IEnumNetEID m_ipEnumNetEID_Junctions;
        /// <summary>
        /// Edge set of the last trace; PathPolyLine turns it into geometry.
        /// </summary>
        private IEnumNetEID m_ipEnumNetEID_Edges;
        private IPolyline m_ipPolyline;
        /// <summary>
        /// Set by SolvePath and used by every trace method. CloseWorkspace leaves it in place, so
        /// SolvePath must be called again after each open for traces to use the new network.
        /// </summary>
        private ITraceFlowSolverGEN ipTraceFlowSolver;
        public int m_ID;
        /// <summary>爆管分析中作为障碍的阀门井要素</summary>
        public System.Collections.Generic.List<IFeature> m_ListFeature;

        /// <summary>
        ///初始化Network
        /// </summary>
        /// <param name="FeatureDataset"></param>
        /// <returns></returns>
        private bool InitializeNetworkAndMap(IFeatureDataset FeatureDataset)
        {
            // Any failure, including an unset map (its layer count is read before the null check),
            // lands in the catch, which clears the state and reports false.
            try
            {
                // 将NetWork转化
                INetworkCollection ipNetworkCollection = FeatureDataset as INetworkCollection;
                int numNetwork = ipNetworkCollection.GeometricNetworkCount; // 取得NetWorkKK里面的数目
                // Only the first geometric network of the dataset is used.
                m_ipGeometricNetwork = ipNetworkCollection.get_GeometricNetwork(0); // 取得NetWork
                INetwork ipNetwork = m_ipGeometricNetwork.Network;      // 获得网络

                //将几何网络中的FeatureClass添加到新建的Map
                int count = m_ipMap.LayerCount;             // 获得Map图层的数量
                IEnvelope ipEnvelope1 = new EnvelopeClass();
                if (m_ipMap != null)
                {
                    // A new map holding only the network classes replaces the caller's map, so
                    // SetOrGetMap then returns this map.
                    m_ipMap = new MapClass();

                    IFeatureClassContainer ipFCContainer;
                    IFeatureClass ipFeatureClass;

                    ipFCContainer = m_ipGeometricNetwork as IFeatureClassContainer;
                    // count now holds the class count, which equals the new map's layer count and
                    // bounds the extent loop below.
                    count = ipFCContainer.ClassCount;

                    for (int j = 0; j < count; j++)
                    {
                        // 将FeatureClass属性中的FeatureClass方法，转化为IFeatureClass
                        ipFeatureClass = ipFCContainer.get_Class(j);
                        // 创建一个FeatureLayer的引用
                        IFeatureLayer ipFeatureLayer = new FeatureLayerClass();
                        ipFeatureLayer.FeatureClass = ipFeatureClass;
                        // 在Map中加入图层
                        m_ipMap.AddLayer(ipFeatureLayer);
                    }
                }

                // 求出FeatureLayer的范围并归一化
                for (int k = 0; k < count; k++)
                {
                    // 取得MAP里面的图层
                    ILayer ipLayer = m_ipMap.get_Layer(k);
                    // 将ILayer中的属性值FeatureLayr转化为IFeatureLayer
                    IFeatureLayer ipFeatureLayer = ipLayer as IFeatureLayer;
                    // 将FeatureLayer转化为IGeoDataset。IGeoDataset中包括了方法Extent
                    IGeoDataset ipGeoDataset = ipFeatureLayer as IGeoDataset;
                    // 得到FeatureLayer的范围。
                    IEnvelope ipEnvelope = ipGeoDataset.Extent;
                    // The union of all layer extents sets the snap tolerance below.
                    ipEnvelope1.Union(ipEnvelope);      // 范围的归一化
                }

                // 返回一个网络络节点的IPointToEID接口
                m_ipPointToEID = new PointToEIDClass();
                // 给网络点设置数据量级（空间和网络精确度差）
                m_ipPointToEID.SourceMap = m_ipMap;
                m_ipPointToEID.GeometricNetwork = m_ipGeometricNetwork;
                // Example: a union extent 8000 wide and 3000 high gives a snap tolerance of 80 map
                // units.
                double dblWidth = ipEnvelope1.Width;
                double dblHeight = ipEnvelope1.Height;
                double dblSnapTolerance;
                if (dblWidth > dblHeight)
                    dblSnapTolerance = dblWidth / 100; // 我们在捕捉最近的要素时，系统默认的距离的百分之一是比较恰当的；
                else
                    dblSnapTolerance = dblHeight / 100;

                m_ipPointToEID.SnapTolerance = dblSnapTolerance;
            }
            catch
            {
                CloseWorkspace();
                return false;
            }
            return true;

        }

        /// <summary>
        /// Drops the network, stop points, snapper, element sets and cached polyline; the map,
        /// barrier points, solver and path cost are kept.
        /// </summary>
        private void CloseWorkspace()
        {
            m_ipGeometricNetwork = null;
            m_ipPoints = null;
            m_ipPointToEID = null;
            m_ipEnumNetEID_Junctions = null;
            m_ipEnumNetEID_Edges = null;
            m_ipPolyline = null;
        }
        #endregion
    }
}
