/*
 * Adds snapping to an ArcGIS map control by listening to its mouse, key, extent and map-replaced
 * events and asking a shared snap agent environment whether the cursor lies on a feature's vertex,
 * boundary, midpoint, centroid or endpoint. A snapped spot is marked with an anchor-point marker.
 * ReInitializeAgents builds five agents per feature class from the data manager's snap sets, and
 * reads colour, marker size, tolerance and the S-key rule from text settings. SnapDataManage must
 * be assigned first, because that setter attaches the map control handlers. ReInitializeAgents
 * must also run before markers can show, and nothing snaps until SnapEnable is true.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using DevExpress.XtraEditors;
using ComStructEnumLib;

namespace ZenroZo.FrameWork.Snap
{
    /// <summary>
    /// DCI的捕捉处理类,通过实现一个框架，去实现捕捉功能
    /// </summary>
    public class MELVATIASnapEnvironment : ISnapAgentEnvironment, IDCIgisSnapManager
    {
        /// <summary>
        /// Static, so each new instance's constructor puts its own hook here, replacing the one
        /// from any earlier instance.
        /// </summary>
        private static KeyBordHook KeyHook;
        /// <summary>
        /// Supplies the map control, the snap sets and the text settings; almost every member
        /// dereferences it without a null check.
        /// </summary>
        private IDCISnapBaseDataManage mSnapDataM;
        /// <summary>
        /// Set only by a mouse-down snap that lands on a new spot; mouse moves, failed snaps and
        /// exceptions reset it to null.
        /// </summary>
        private IPoint mSnapedPt;
        /// <summary>
        /// Marker symbol for the anchor point; it stays null until ReInitializeAgents builds it
        /// through UpdateSnapedSymbol.
        /// </summary>
        private IMarkerSymbol pSimpleFillSym;
        /// <summary>
        /// Marker size as set, before scaling; UpdateSnapedSymbol scales it again on each extent change.
        /// </summary>
        private double mSnapSymbolSize;
        /// <summary>
        /// Envelope of a buffer around the last point snapped on mouse down, handed to
        /// PartialRefresh so the next click repaints the area under the old marker.
        /// </summary>
        private IEnvelope ev;
        /// <summary>
        /// Comes from the "SnapKeySDown" setting or the NeedSKeyDown property; when true, snapping
        /// waits until bSKeyDown is set.
        /// </summary>
        private bool bNeedSKeyDown;
        private bool bSnapEnable = false;
        /// <summary>
        /// Set by the keyboard hook or the map control's key-down event, and cleared by any key
        /// release, not only S.
        /// </summary>
        private bool bSKeyDown = false;
        /// <summary>
        /// Created on the first DrawRectangle call and reused afterwards, so only one snap marker
        /// exists per instance.
        /// </summary>
        private IAnchorPoint m_pAnchorPoint = null;
        /// <summary>
        /// True while no mouse handler is mid-snap; each handler clears it during its work and
        /// restores it on both the normal path and the catch path.
        /// </summary>
        private bool bSnapValve = true;
        /// <summary>
        /// Only used as a starting value; mouse down overwrites both coordinates before use.
        /// </summary>
        private System.Drawing.Point ppt = default(System.Drawing.Point);
        /// <summary>
        /// This instance is static, so every MELVATIASnapEnvironment shares one snap environment,
        /// its agents, tolerance and map control. Assigning SAE or SnapDataManage on one instance
        /// changes them for all.
        /// </summary>
        private static ISnapAgentEnvironment mSAE = new DefaultSnapAgentEnvironment();

        #region 构造函数
        /// <summary>
        /// Only the keyboard hook is wired here; the map control events are attached later, when
        /// SnapDataManage is assigned.
        /// </summary>
        public MELVATIASnapEnvironment()
        {
            KeyHook = new KeyBordHook();
            KeyHook.OnKeyDownEvent += new KeyEventHandler(KeyHook_OnKeyDownEvent);
            KeyHook.OnKeyUpEvent += new KeyEventHandler(KeyHook_OnKeyUpEvent);
        }

        /// <summary>
        /// Any key release clears the flag, so releasing another key while S is still held also
        /// stops snapping.
        /// </summary>
        void KeyHook_OnKeyUpEvent(object sender, KeyEventArgs e)
        {
            bSKeyDown = false;
        }

        void KeyHook_OnKeyDownEvent(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.S)
                bSKeyDown = true;
        }

        /// <summary>
        /// 捕捉到的坐标
        /// </summary>
        public IPoint SnapedPt
        {
            // Only mouse down leaves a non-null value here; a later mouse move resets it, so read
            // it right after the click.
            get { return mSnapedPt; }
        }

        /// <summary>
        /// 捕捉管理器
        /// </summary>
        public IDCISnapBaseDataManage SnapDataManage
        {
            get
            {
                return mSnapDataM;
            }
            set
            {
                // The value is stored even when MapCtl is null, but the early return below then
                // skips the environment update and event wiring.
                mSnapDataM = value;
                if (mSnapDataM != null)
                {
                    if (mSnapDataM.MapCtl == null)
                    {
                        XtraMessageBox.Show("实现IDCISnapBaseDataManage的对象未设置MapCtl对象，不是有效的！");
                        return;
                    }
                    // Points the shared environment at this control, so every instance now snaps
                    // against it.
                    mSAE.MapControl = mSnapDataM.MapCtl;
                    // Each run of this setter adds one more set of handlers; nothing in this class
                    // removes them.
                    mSnapDataM.MapCtl.OnExtentUpdated += new IMapControlEvents2_Ax_OnExtentUpdatedEventHandler(MapCtl_OnExtentUpdated);
                    mSnapDataM.MapCtl.OnMouseDown += new IMapControlEvents2_Ax_OnMouseDownEventHandler(MapCtl_OnMouseDown);
                    mSnapDataM.MapCtl.OnMouseMove += new IMapControlEvents2_Ax_OnMouseMoveEventHandler(MapCtl_OnMouseMove);
                    mSnapDataM.MapCtl.OnKeyDown += new IMapControlEvents2_Ax_OnKeyDownEventHandler(MapCtl_OnKeyDown);
                    mSnapDataM.MapCtl.OnKeyUp += new IMapControlEvents2_Ax_OnKeyUpEventHandler(MapCtl_OnKeyUp);
                    mSnapDataM.MapCtl.OnMapReplaced += new IMapControlEvents2_Ax_OnMapReplacedEventHandler(MapCtl_OnMapReplaced);
                }
            }
        }
        /// <summary>
        /// 捕捉的SAE
        /// </summary>
        public ISnapAgentEnvironment SAE
        {
            get
            {
                return mSAE;
            }
            set
            {
                // Replaces the static environment for every instance, and any agents built into
                // the old one are not carried over.
                mSAE = value;
            }
        }


        private void MapCtl_OnExtentUpdated(object sender, IMapControlEvents2_OnExtentUpdatedEvent e)
        {
            // Rescales the marker from the stored unscaled size, so it keeps its intended display
            // size after zooming.
            UpdateSnapedSymbol();
        }

        private void MapCtl_OnKeyUp(object sender, IMapControlEvents2_OnKeyUpEvent e)
        {
            bSKeyDown = false;
        }

        private void MapCtl_OnKeyDown(object sender, IMapControlEvents2_OnKeyDownEvent e)
        {
            // Either code sets the same flag as the hook's S key; any key up on the control clears
            // it again.
            if (e.keyCode == 115 || e.keyCode == 83)
                bSKeyDown = true;
        }

        private void MapCtl_OnMouseDown(object sender, IMapControlEvents2_OnMouseDownEvent e)
        {
            // Gates run in order: S-key requirement, snapping enabled, then no other mouse handler
            // running.
            if (bNeedSKeyDown)
            {
                if (!bSKeyDown)
                {
                    return;
                }
            }
            if (!bSnapEnable)
                return;
            if (!bSnapValve)
                return;
            try
            {
                bSnapValve = false;
                IPoint pMouseLocation = new PointClass();
                pMouseLocation.PutCoords(e.mapX, e.mapY);
                // On success, pMouseLocation is the point that gets drawn, stored and used to move
                // the cursor.
                if (SnapPoint(pMouseLocation))
                {
                    // A click on the same spot as the last snap (exact X and Y match) does
                    // nothing: no repaint, no cursor move.
                    if (!SnapPointEquals(pMouseLocation, mSnapedPt))
                    {
                        ITopologicalOperator topo = pMouseLocation as ITopologicalOperator;
                        // Buffer radius is ConversionSize(6) in points, turned into map units; its
                        // envelope becomes ev for the next repaint.
                        IGeometry geo = topo.Buffer(mSnapDataM.MapCtl.ActiveView.ScreenDisplay.DisplayTransformation.FromPoints(mSAE.ConversionSize(6)));

                        //最简单的实现
                        mSnapDataM.MapCtl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, ev);
                        // Lets the queued repaint run now, before the new marker is drawn, so the
                        // repaint cannot paint over it.
                        Application.DoEvents();
                        DrawRectangle(pMouseLocation);
                        mSnapedPt = pMouseLocation;

                        int x = 0;
                        int y = 0;
                        // Map coordinates become control pixel coordinates, and PointToScreen then
                        // turns those into screen coordinates.
                        mSnapDataM.MapCtl.ActiveView.ScreenDisplay.DisplayTransformation.FromMapPoint(pMouseLocation, out x, out y);

                        System.Drawing.Point pt = ppt;
                        pt.X = x;
                        pt.Y = y;
                        pt = mSnapDataM.MapCtl.PointToScreen(pt);
                        // Saved only after the repaint above has used the old envelope; reversing
                        // the order would clear the new area instead of the old one.
                        ev = geo.Envelope;
                        //传出设置窗口的坐标，通过设置鼠标位置
                        Cursor.Position = pt;
                    }
                }
                else
                {
                    // A failed snap clears the last marker's area and forgets the snapped point.
                    mSnapDataM.MapCtl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, ev);
                    Application.DoEvents();
                    mSnapedPt = null;
                }
                bSnapValve = true;
            }
            catch
            {
                // Restoring the valve here keeps one exception from blocking every later mouse
                // event.
                bSnapValve = true;
                mSnapedPt = null;
            }
        }

        /// <summary>
        /// Mouse moves only preview the snap: the marker is drawn but mSnapedPt is always reset, so
        /// only a click records a point.
        /// </summary>
        private void MapCtl_OnMouseMove(object sender, IMapControlEvents2_OnMouseMoveEvent e)
        {
            if (bNeedSKeyDown)
            {
                if (!bSKeyDown)
                {
                    return;
                }
            }
            if (!bSnapEnable)
                return;
            if (!bSnapValve)
                return;
            try
            {
                bSnapValve = false;
                IPoint pMouseLocation = new PointClass();
                pMouseLocation.PutCoords(e.mapX, e.mapY);
                if (SnapPoint(pMouseLocation))
                {
                    // A null envelope is passed, so every move repaints the foreground phase
                    // without the tighter ev area used on click.
                    mSnapDataM.MapCtl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
                    DrawRectangle(pMouseLocation);
                    mSnapedPt = null;
                }
                else
                {
                    mSnapDataM.MapCtl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewForeground, null, null);
                    mSnapedPt = null;
                }
                bSnapValve = true;
            }
            catch
            {
                bSnapValve = true;
                mSnapedPt = null;
            }
        }
        /// <summary>
        /// 判断两个点几何是否相等
        /// </summary>
        private bool SnapPointEquals(IPoint pt1, IPoint pt2)
        {
            // A null on either side counts as different, so the first snap after a reset is always
            // treated as new.
            if (pt1 == null || pt2 == null)
                return false;
            if (pt1.X == pt2.X && pt1.Y == pt2.Y)
                return true;
            return false;
        }

        /// <summary>
        /// A new map: the agents are built again for its layers.
        /// </summary>
        private void MapCtl_OnMapReplaced(object sender, IMapControlEvents2_OnMapReplacedEvent e)
        {
            // A new map: the agents are built again for its layers.
            ReInitializeAgents();
        }

        #endregion
        #region IDCISnapEnvironment 成员
        /// <summary>
        /// 重新初始化捕捉管理器
        /// </summary>
        /// <returns></returns>
        public bool ReInitializeAgents()
        {
            // Returns false with agents untouched when the environment or data manager is missing;
            // a null snap-set list returns false after the agents are already cleared.
            if (mSAE == null || mSnapDataM == null)
                return false;
            mSAE.ClearSnapAgent();
            SnapSetItem[] NeedUseSnapSet = mSnapDataM.getSnapSetsFromMap();
            if (NeedUseSnapSet == null)
                return false;
            try
            {
                DefaultFeatureSnapAgent vertexAgent;
                DefaultFeatureSnapAgent boundaryAgent;
                DefaultFeatureSnapAgent midpointAgent;
                DefaultFeatureSnapAgent centroidAgent;
                DefaultFeatureSnapAgent endpointAgent;
                // Builds five agents per feature class, named alias plus part. An alias "Roads"
                // gives "RoadsVertex", "RoadsBoundary", "RoadsMidpoint", "RoadsCentroid" and
                // "RoadsEndpoint", the same names the lookups rebuild through ConversionHitType.
                for (int i = 0; i < NeedUseSnapSet.Length; i++)
                {
                    // Items without a feature class are skipped and get no agents.
                    if (NeedUseSnapSet[i].FeatClass == null)
                        continue;
                    vertexAgent = new DefaultFeatureSnapAgent(NeedUseSnapSet[i].FeatClass.AliasName + "Vertex", NeedUseSnapSet[i].FeatClass);
                    vertexAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartVertex;
                    boundaryAgent = new DefaultFeatureSnapAgent(NeedUseSnapSet[i].FeatClass.AliasName + "Boundary", NeedUseSnapSet[i].FeatClass);
                    boundaryAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartBoundary;
                    midpointAgent = new DefaultFeatureSnapAgent(NeedUseSnapSet[i].FeatClass.AliasName + "Midpoint", NeedUseSnapSet[i].FeatClass);
                    midpointAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartMidpoint;
                    centroidAgent = new DefaultFeatureSnapAgent(NeedUseSnapSet[i].FeatClass.AliasName + "Centroid", NeedUseSnapSet[i].FeatClass);
                    centroidAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartCentroid;
                    endpointAgent = new DefaultFeatureSnapAgent(NeedUseSnapSet[i].FeatClass.AliasName + "Endpoint", NeedUseSnapSet[i].FeatClass);
                    endpointAgent.HitPartType = esriGeometryHitPartType.esriGeometryPartEndpoint;
                    // A part is turned on only for SnapPartEnable.yes; any other value turns it
                    // off.
                    if (NeedUseSnapSet[i].Vertex == SnapPartEnable.yes)
                        vertexAgent.TurnOn();
                    else
                        vertexAgent.TurnOff();
                    if (NeedUseSnapSet[i].Boundary == SnapPartEnable.yes)
                        boundaryAgent.TurnOn();
                    else
                        boundaryAgent.TurnOff();
                    if (NeedUseSnapSet[i].Centroid == SnapPartEnable.yes)
                        centroidAgent.TurnOn();
                    else
                        centroidAgent.TurnOff();
                    if (NeedUseSnapSet[i].Endpoint == SnapPartEnable.yes)
                        endpointAgent.TurnOn();
                    else
                        endpointAgent.TurnOff();
                    if (NeedUseSnapSet[i].Midpoint == SnapPartEnable.yes)
                        midpointAgent.TurnOn();
                    else
                        midpointAgent.TurnOff();
                    // Agents are added in the order vertex, boundary, centroid, endpoint,
                    // midpoint, so indices run in blocks of five per class in this order.
                    mSAE.AddSnapAgent(vertexAgent);
                    mSAE.AddSnapAgent(boundaryAgent);
                    mSAE.AddSnapAgent(centroidAgent);
                    mSAE.AddSnapAgent(endpointAgent);
                    mSAE.AddSnapAgent(midpointAgent);
                }
                //颜色设置
                int r = int.Parse(mSnapDataM.ReadMELVATIAValueSet("SnapColorR") == "" ? "0" : mSnapDataM.ReadMELVATIAValueSet("SnapColorR"));
                int g = int.Parse(mSnapDataM.ReadMELVATIAValueSet("SnapColorG") == "" ? "200" : mSnapDataM.ReadMELVATIAValueSet("SnapColorG"));
                int b = int.Parse(mSnapDataM.ReadMELVATIAValueSet("SnapColorB") == "" ? "0" : mSnapDataM.ReadMELVATIAValueSet("SnapColorB"));
                IRgbColor rgbColor = new RgbColorClass();
                rgbColor.Red = r;
                rgbColor.Green = g;
                rgbColor.Blue = b;
                //大小设置
                double size = double.Parse(mSnapDataM.ReadMELVATIAValueSet("SnapMarkerSize") == "" ? "8" : mSnapDataM.ReadMELVATIAValueSet("SnapMarkerSize"));
                //设置点捕捉显示符号
                UpdateSnapedSymbol(rgbColor, size);
                //设置是否需要按S键捕捉
                string needPress = mSnapDataM.ReadMELVATIAValueSet("SnapKeySDown");
                // Only an exact lowercase "y" requires the S key; a null setting throws and ends
                // in the catch.
                if (needPress.Equals("y"))
                    bNeedSKeyDown = true;
                else
                    bNeedSKeyDown = false;
                // Goes through the property, so the tolerance is written into the shared
                // environment.
                SnapAgentTolerance = double.Parse(mSnapDataM.ReadMELVATIAValueSet("SnapTolerance") == "" ? "2" : mSnapDataM.ReadMELVATIAValueSet("SnapTolerance"));
                return true;
            }
            catch (Exception ex)
            {
                // Any failure during agent building or settings parsing ends here: a message box,
                // then false.
                XtraMessageBox.Show("在DCISnapEnvironment.initializeAgents,请检查数据源连接是否有效，" + ex.Message, "异常", MessageBoxButtons.OK);
                return false;
            }
        }

        /// <summary>
        /// Clears the agents without rebuilding them, leaving the environment with none until
        /// ReInitializeAgents runs.
        /// </summary>
        public void ReInitializeAgents1()
        {
            if (mSAE == null || mSnapDataM == null)
                return;
            mSAE.ClearSnapAgent();
        }

        /// <summary>
        /// 添加新的捕捉Agent
        /// </summary>
        /// <param name="agent">一个实现ISnapAgent接口的捕捉Agent</param>
        public void AddSnapAgent(ISnapAgent agent)
        {
            mSAE.AddSnapAgent(agent);
        }
        /// <summary>
        /// 清除所有的Agent
        /// </summary>
        public void ClearSnapAgent()
        {
            mSAE.ClearSnapAgent();
        }
        /// <summary>
        /// 从现有捕捉Agent串行中获取一个Agent
        /// </summary>
        /// <param name="index">Agent索引，要在0～SnapAgentCount范围内</param>
        /// <returns>获得的Agent，不存在则返回null</returns>
        public ISnapAgent GetSnapAgent(int index)
        {
            // Index order follows the add order in ReInitializeAgents: five per feature class.
            return mSAE.GetSnapAgent(index);
        }
        /// <summary>
        /// 从捕捉Agent中获取一个Agent
        /// </summary>
        /// <param name="name">Agent名称，该名称在库中是唯一的</param>
        /// <returns>搜索到的Agent，不存在则返回null</returns>
        public ISnapAgent GetSnapAgent(string name)
        {
            // Names follow the alias-plus-part scheme, for example "RoadsVertex".
            return mSAE.GetSnapAgent(name);
        }
        /// <summary>
        /// 移除Agent
        /// </summary>
        /// <param name="name">欲移除的Agent名称，该名称在库中是唯一的</param>
        public void RemoveSnapAgent(string name)
        {
            mSAE.RemoveSnapAgent(name);
        }
        /// <summary>
        /// 移除Agent
        /// </summary>
        /// <param name="index">欲移除的Agent位置，要在0～SnapAgentCount范围内</param>
        public void RemoveSnapAgent(int index)
        {
            mSAE.RemoveSnapAgent(index);
        }
        /// <summary>
        /// 对输入的点进行捕捉
        /// </summary>
        /// <param name="point">输入的点</param>
        /// <returns></returns>
        public bool SnapPoint(IPoint point)
        {
            // Same gates as the mouse handlers apart from the valve; the result is false when
            // snapping is off or the S key is required but not held.
            if (bSnapEnable)
            {
                if (bNeedSKeyDown)
                {
                    if (bSKeyDown)
                        return mSAE.SnapPoint(point);
                    else
                        return false;
                }
                else
                    return mSAE.SnapPoint(point);
            }
            else
                return false;
        }
        /// <summary>
        /// 获取捕捉代理窗体数量
        /// </summary>
        public int SnapAgentCount
        {
            get { return mSAE.SnapAgentCount; }
        }
        /// <summary>
        /// 捕捉容差
        /// </summary>
        public double SnapAgentTolerance
        {
            // Tolerance is stored in the shared environment, so it applies to every instance.
            get { return mSAE.SnapAgentTolerance; }
            set { mSAE.SnapAgentTolerance = value; }
        }
        /// <summary>
        /// 捕捉单位
        /// </summary>
        public SnapToleranceUnit SnapToleranceUnit
        {
            get { return mSAE.SnapToleranceUnit; }
            set { mSAE.SnapToleranceUnit = value; }
        }
        /// <summary>
        /// 当前窗体
        /// </summary>
        public IActiveView ActivView
        {
            // Throws when no data manager has been assigned.
            get { return this.mSnapDataM.MapCtl.ActiveView; }
        }
        /// <summary>
        /// 捕捉的组成部分
        /// </summary>
        /// <param name="layer">捕捉的Layer</param>
        /// <param name="hitPartType">装配部分的枚举类型</param>
        /// <param name="Enable">是否启用</param>
        public void setGeometryPartEnable(IFeatureClass layer, esriGeometryHitPartType hitPartType, bool Enable)
        {
            // For example, alias "Roads" with esriGeometryPartVertex looks up "RoadsVertex"; if no
            // agent has that name, nothing happens.
            ISnapAgent sa = mSAE.GetSnapAgent(layer.AliasName + ConversionHitType(hitPartType));
            if (sa != null)
            {
                if (Enable)
                    sa.TurnOn();
                else
                    sa.TurnOff();
            }
        }
        /// <summary>
        /// 捕捉的多个装配部分
        /// </summary>
        /// <param name="layer">捕捉的多个Layer</param>
        /// <param name="hitPartType">装配部分的枚举数组</param>
        /// <param name="Enable">是否启用</param>
        public void setGeometryPartEnable(IFeatureClass[] layer, esriGeometryHitPartType[] hitPartType, bool Enable)
        {
            ISnapAgent sa;
            // Enable is checked once, and then every layer is paired with every part type.
            if (Enable)
            {
                for (int i = 0; i < layer.Length; i++)
                {
                    for (int j = 0; j < hitPartType.Length; j++)
                    {
                        sa = mSAE.GetSnapAgent(layer[i].AliasName + ConversionHitType(hitPartType[j]));
                        if (sa != null)
                            sa.TurnOn();
                    }
                }
            }
            else
            {
                for (int i = 0; i < layer.Length; i++)
                {
                    for (int j = 0; j < hitPartType.Length; j++)
                    {
                        sa = mSAE.GetSnapAgent(layer[i].AliasName + ConversionHitType(hitPartType[j]));
                        if (sa != null)
                            sa.TurnOff();
                    }
                }
            }
        }
        /// <summary>
        /// 设置显示的捕捉内容
        /// </summary>
        /// <param name="NeedSnapItems">图层名和装配部分的结构体</param>
        public void setSnapItems(SnapItem[] NeedSnapItems)
        {
            //清除所有的选中
            for (int i = 0; i < mSAE.SnapAgentCount; i++)
            {
                // Every agent is turned off first, so only the listed items end up on; an empty
                // array leaves snapping with no active agents.
                mSAE.GetSnapAgent(i).TurnOff();
            }
            //重新启用需要的捕捉
            for (int i = 0; i < NeedSnapItems.Length; i++)
            {
                // LayerName must equal the feature class alias used when the agents were built, or
                // the lookup returns null and the item is skipped.
                ISnapAgent sa = mSAE.GetSnapAgent(NeedSnapItems[i].LayerName + ConversionHitType(NeedSnapItems[i].hitPartType));
                if (sa != null)
                    sa.TurnOn();
            }
        }
        /// <summary>
        /// 需要按S键捕捉
        /// </summary>
        public bool NeedSKeyDown
        {
            get { return bNeedSKeyDown; }
            set { bNeedSKeyDown = value; }
        }
        /// <summary>
        /// 是否启动捕捉，默认是F
        /// </summary>
        public bool SnapEnable
        {
            get { return bSnapEnable; }
            set { bSnapEnable = value; }
        }
        #endregion
        #region 私有方法
        /// <summary>
        /// 转换esriGeometryHitPartType，主要是去掉“esriGeometryPart”这个前缀
        /// </summary>
        /// <param name="hitType"></param>
        /// <returns></returns>
        private string ConversionHitType(esriGeometryHitPartType hitType)
        {
            // Strips the enum-name prefix: esriGeometryPartMidpoint becomes "Midpoint", matching
            // the suffixes used in agent names.
            return hitType.ToString().Substring("esriGeometryPart".Length);
        }
        /// <summary>
        /// 设置捕捉点符号及显示大小
        /// </summary>
        /// <param name="rgbColor">想要设置的发光区颜色</param>
        /// <param name="Size">想要设置的发光区大小</param>
        private void UpdateSnapedSymbol(IRgbColor rgbColor, double Size)
        {
            // A new symbol is built on each call; the unscaled size is kept so the extent handler
            // can scale it again later.
            pSimpleFillSym = new SimpleMarkerSymbolClass();
            pSimpleFillSym.Color = rgbColor;
            mSnapSymbolSize = Size;
            pSimpleFillSym.Size = mSAE.ConversionSize(Size);
        }
        /// <summary>
        /// 更新捕捉标记大小
        /// </summary>
        private void UpdateSnapedSymbol()
        {
            try
            {
                // If no symbol has been built yet, the exception is swallowed, so extent changes
                // before ReInitializeAgents are ignored.
                pSimpleFillSym.Size = mSAE.ConversionSize(mSnapSymbolSize);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 绘制捕捉标识方框图
        /// </summary>
        /// <param name="pt">绘制位置</param>
        public void DrawRectangle(IPoint pt)
        {
            // A null point is ignored. The symbol is set again on every call, so a symbol rebuilt
            // by ReInitializeAgents shows up on the next draw.
            if (pt == null) return;
            if (m_pAnchorPoint == null)
                m_pAnchorPoint = new AnchorPointClass();
            m_pAnchorPoint.Symbol = pSimpleFillSym as ISymbol;
            m_pAnchorPoint.MoveTo(pt, mSnapDataM.MapCtl.ActiveView.ScreenDisplay as IDisplay);
        }
        /// <summary>
        /// 捕捉失败
        /// </summary>
        /// <param name="pt"></param>
        public void SnapFailed(IPoint pt)
        {
            // Does nothing until DrawRectangle has created the anchor; otherwise it moves the
            // existing marker to pt.
            if (m_pAnchorPoint != null)
            {
                m_pAnchorPoint.MoveTo(pt, mSnapDataM.MapCtl.ActiveView.ScreenDisplay as IDisplay);
            }
        }

        #endregion
        /// <summary>
        /// 显示SnapSet管理窗口
        /// </summary>
        public void ShowSnapSetFrm()
        {
            // Does nothing without a data manager. The dialog is modal, and its
            // NeedReInitializeAgentsFromDB event rebuilds the agents from the stored settings.
            if (mSnapDataM == null)
                return;
            frmMELVATIASnapManager frmSnap = new frmMELVATIASnapManager(mSnapDataM);
            frmSnap.NeedReInitializeAgentsFromDB += new NeedReInitializeAgentsFromDBDelegate(SnapSet_NeedReInitializeAgentsFromDB);
            frmSnap.ShowDialog();
        }
        void SnapSet_NeedReInitializeAgentsFromDB()
        {
            ReInitializeAgents();
        }

        /// <summary>
        /// Size的缩放转换（目前根据屏幕DPI进行转换）
        /// </summary>
        /// <param name="size">当前屏幕的大小</param>
        /// <returns></returns>
        public double ConversionSize(double size)
        {
            // Delegates to the shared environment; UpdateSnapedSymbol and the mouse-down buffer
            // use the same conversion.
            return mSAE.ConversionSize(size);
        }

        /// <summary>
        /// 需要捕捉的地图控件
        /// </summary>
        public AxMapControl MapControl
        {
            get
            {
                // Reads through the data manager and throws when none is assigned.
                return mSnapDataM.MapCtl;
            }
            set
            {
                // Replacing the control here does not attach the event handlers or update the
                // shared environment; only the SnapDataManage setter does that.
                mSnapDataM.MapCtl = value;
            }
        }

        ~MELVATIASnapEnvironment()
        {
        }
    }
}
