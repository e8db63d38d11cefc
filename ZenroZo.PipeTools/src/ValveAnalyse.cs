/*
 * Searches a pipe network outward from one point and returns either every point it reaches or, for
 * a nonzero m_Type, only the valves that bound the search. ValveAnalyseByPoint drives the search:
 * it takes points from an open list, moves each one to the close list, records its state in
 * m_PtStatu, and links its neighbours by line draws. When a point has four or more neighbours, it
 * groups them with GJJS and PanduanGJ first. The ValveFilter setter must run before any call that
 * reaches PtIsValve, because it builds the valve table that method reads. Results can then be
 * marked by ValveAdditionAnalyse or replaced by the points the search never reached.
 */
using System;
using System.Collections.Generic;
using ZenroZo.FrameWork;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Linq;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 阀门分析
    /// </summary>
    public class ValveAnalyse
    {        
        /// <summary>
        /// Set at the start of each ValveAnalyseByPoint call and used to keep the start point out
        /// of the result.
        /// </summary>
        private DCIC_PointData m_StartPoint;                ///<起点
        private DCIC_Pipe_NetWork m_NetWork;                ///<使用的管网模型名
        /// <summary>
        /// Keyed by PointID. The membership tests read m_PtStatu rather than this list.
        /// </summary>
        private SortedList m_CloseList;                     ///<被搜索过的区域
        /// <summary>
        /// Because this is a SortedList, GetByIndex(0) returns the smallest key. After the start
        /// point, the search therefore goes in PointID string order, not in the order the points
        /// were found.
        /// </summary>
        private SortedList m_OpenList;                      ///<以后要被搜索的区域
        private DCIC_Pt_Filter m_ValveFilter;               ///<阀门查找过滤器
        /// <summary>
        /// Stays null until the ValveFilter setter runs. PtIsValve indexes it directly, so that
        /// setter has to come first.
        /// </summary>
        private Hashtable m_ValveList;                      ///<查找到的阀门表
        private ArrayList m_LineDrawS = new ArrayList();    ///<管线画点关系表
        private ArrayList m_NoLineDrawS = new ArrayList();  ///<和程序没有学习点无关系的几何信息组
        private UserAnalyse2 m_UserAnalyse;                 ///<用户管网搜索
        /// <summary>
        /// Maps each point ID to itself. PtIsInvalidation treats any listed ID as a valve that no
        /// longer stops the search.
        /// </summary>
        private Hashtable m_InvalidationList = new Hashtable(); ///<失效点表，在这些点不参与连接，通常程序会把阀门点添加到此类
        /// <summary>
        /// Holds the state Free, InOpenList or InCloseList for each PointID in the current search.
        /// An ID that is not present counts as Free.
        /// </summary>
        private SortedList m_PtStatu = new SortedList();    ///<保存点的状态
        private bool m_NoConncet;                           ///<是否保留未连接点
        /// <summary>
        /// ValveAnalyseByPoint only tests zero against nonzero. Zero collects every reached point;
        /// any other value collects only usable valves and stops the search at them.
        /// </summary>
        public int m_Type = 0;                              ///<查找类型0运行查找全部，1只查阀门2只查阀上游点
        private bool m_AdditionAnalyse = false;             ///<分析结果附加
        /// <summary>
        /// Target IDs for ValveAdditionAnalyse. A result point is marked NEEDCLOSE when a path from
        /// it to one of these targets exists.
        /// </summary>
        private ArrayList m_SourcePoint = new ArrayList();  ///<需要被保留的附属设施类型

        /// <summary>
        /// 内部使用的数据结构
        /// </summary>
        /// <param name="network">管线点数据</param>
        /// <param name="useranlyse">系统分析参数</param>
        public ValveAnalyse(DCIC_Pipe_NetWork network, UserAnalyse2 useranlyse)
        {
            // Only stores the network and the analysis parameters. The valve table stays null
            // until ValveFilter is set.
            this.m_NetWork = network;
            this.m_UserAnalyse = useranlyse;
        }

        /// <summary>
        /// 设置分析时是否将重要附属设施附加到分析结果中
        /// </summary>
        public bool AdditionAnalyse
        {
            set
            {
                // Read only after the search in ValveAnalyseByPoint, where it decides whether
                // ValveAdditionAnalyse marks the results.
                m_AdditionAnalyse = value;
            }
        }

        /// <summary>
        /// 获取设置分析时是否需要分析不是连接的点
        /// </summary>
        public bool NoConncet
        {
            set
            {
                // When true, ValveAnalyseByPoint returns the points it could not reach instead of
                // those it did reach, and it fills NoLineDraws.
                this.m_NoConncet = value;
            }
        }

        /// <summary>
        /// 获取分析结果关系图线
        /// </summary>
        public ArrayList LineDraws
        {
            get
            {
                // Returns the live list, which holds one draw for each neighbour link made by the
                // last ValveAnalyseByPoint call.
                return m_LineDrawS;
            }
        }

        /// <summary>
        /// 获取未连接部分的管线关系图线
        /// </summary>
        public ArrayList NoLineDraws
        {
            get
            {
                return m_NoLineDrawS;
            }
        }

        /// <summary>
        /// 获取设置用于搜索阀门的过滤器
        /// </summary>
        public DCIC_Pt_Filter ValveFilter
        {
            get
            {
                return m_ValveFilter;
            }
            set
            {
                this.m_ValveFilter = value;
                ArrayList valvePoints = new ArrayList();
                // Setting the filter rebuilds the valve table from scratch, so valves found by an
                // earlier filter are dropped.
                m_ValveList = new Hashtable();
                m_NetWork.GetPointsByFilter(this.m_ValveFilter, ref valvePoints);
                for (int i = 0; i < valvePoints.Count; i++)
                {
                    DCIC_PointData TempPt = valvePoints[i] as DCIC_PointData;
                    DCIC_PointData listedValve = m_ValveList[TempPt.PointID] as DCIC_PointData;
                    // When the filter returns two points with the same PointID, the first is kept
                    // and the later one is skipped. This also keeps Hashtable.Add from throwing on
                    // a repeated key.
                    if (listedValve == null)
                    {
                        m_ValveList.Add(TempPt.PointID, TempPt);
                    }
                }
            }
        }

        /// <summary>
        /// 把阀门管理添加到表中
        /// </summary>
        /// <param name="ptID">阀门的关系编码</param>
        public void PutPtToInvalidation(string ptID, bool ClearList)
        {   
            string listedID = null;
            // Passing true starts a fresh table, so after the call only ptID is listed.
            if (ClearList)
            {
                this.m_InvalidationList = new Hashtable();
            }
            if (m_InvalidationList.Contains(ptID))
            {
                listedID = m_InvalidationList[ptID].ToString();
            }
            // An ID that is already listed is left as it is, so adding the same valve twice does
            // not throw.
            if (listedID == null)
            {
                this.m_InvalidationList.Add(ptID, ptID);
            }
        }

        /// <summary>
        /// 修改PT状态
        /// </summary>
        private bool ChangePtStatu(string ptID,PtStatue stu)
        {
            // Scans the keys to update an existing entry in place; an ID that is not found gets
            // added instead. After the call the ID always has the given state, and the method
            // always returns true.
            for (int i = 0; i < (this.m_PtStatu.Count); i++)
            {
                if (this.m_PtStatu.GetKey(i).ToString() == ptID)
                {
                    this.m_PtStatu.SetByIndex(i, stu);
                    return true;
                }
            }
            this.m_PtStatu.Add(ptID, stu);
            return true;
        }

        /// <summary>
        /// 检查阀门是否已经失效
        /// </summary>
        private bool PtIsInvalidation(string ptID)
        {
            //---------变量----------
            string tempStr = null;
            //---------变量----------
            if (this.m_InvalidationList.Contains(ptID))
            {
                // PutPtToInvalidation stores each ID with itself as the value, so a listed ID
                // matches its value and gives true, while an unlisted ID gives false.
                tempStr = m_InvalidationList[ptID].ToString();
            }
            if (tempStr == null)
                return false;
            else if (tempStr == "")
                return false;
            else if (tempStr == ptID)
                return true;
            return false;
        }

        /// <summary>
        /// 检查是否在CloseList中
        /// </summary>
        private bool PtInCloseList(DCIC_PointData pt, ref int tIndex)
        {
            // Decides from the state table with a single lookup instead of searching m_CloseList.
            if (CheckPtStatu(pt.PointID) == PtStatue.InCloseList)
                return true;
            return false;
        }

        /// <summary>
        /// 检查节点的状态
        /// </summary>
        private PtStatue CheckPtStatu(string ptID)
        {
            // An ID that was never given a state counts as Free, which is how points the search
            // has not yet found appear.
            PtStatue tPtStatu = PtStatue.Free;
            if (m_PtStatu.Contains(ptID))
            {
                tPtStatu = (PtStatue)m_PtStatu[ptID];
            }
            return tPtStatu;
        }

        /// <summary>
        /// 附加分析带有某些类型的附属设施的点
        /// </summary>
        private void ValveAdditionAnalyse(ref DCIC_PointDataS pts)
        {
            AStarPathAnalyse aStarPath;
            DCIC_PointData Pt1;
            DCIC_PointData Pt2;
            PathAnalysePointData pData = null;
            // For each result point, a fresh AStarPathAnalyse switches off every other result
            // point, so a path to a target cannot pass through another result point. Example: with
            // results V1 and V2 and one target S, V1 becomes NEEDCLOSE only if S is reachable from
            // V1 without crossing V2.
            for (int i = 0; i < pts.Count(); i++)
            {
                Pt1 = pts.GetByIndex(i);
                //使用阻隔算法寻找点是否为附属设施
                aStarPath = new AStarPathAnalyse(m_NetWork, m_UserAnalyse);
                for (int j = 0; j < pts.Count(); j++)
                {
                    Pt2 = pts.GetByIndex(j);
                    if (Pt2.PointID != Pt1.PointID)
                    {
                        aStarPath.PutPtToOFF(Pt2.PointID, false);
                    }
                }
                //检查是否在列表中
                bool needClose = false;
                // The loop stops at the first target that returns a path. A null result means that
                // target has no path.
                for (int k = 0; k < m_SourcePoint.Count; k++)
                {
                    pData = aStarPath.ShortestPathAnalyse(Pt1.PointID, m_SourcePoint[k].ToString(), false)
                        as PathAnalysePointData;
                    //如果能搜索到列表中的设施
                    if (pData != null)
                    {
                        Pt1.Attrib = "NEEDCLOSE";
                        needClose = true;
                        break;
                    }                    
                }
                if (needClose)
                {
                    continue;
                }
                // Reaching this line means no target gave a path, so pData is either null from the
                // last attempt or, when there are no targets, was never set. In both cases the
                // point becomes NOTNEEDCLOSE.
                if (pData != null)
                {
                    if (pData.PointID == Pt1.PointID)
                    {
                        Pt1.Attrib = "NOTNEEDCLOSE";
                    }
                }
                else
                {
                    Pt1.Attrib = "NOTNEEDCLOSE";                   
                }
                

            }            
        }
        /// <summary>
        /// 根据管点分析阀门
        /// </summary>
        /// <param name="ptID">管点号</param>
        /// <returns></returns>
        public DCIC_PointDataS ValveAnalyseByPoint(string ptID)
        {
            ///所有数据结果集
            DCIC_PointDataS analysisResult;
            DCIC_PointData startPt = m_NetWork.GetPointByID(ptID);
            DCIC_LineDraw lineDraw;           
            int iLinePoints = 0;
            ArrayList ids = new ArrayList();
            // Both draw lists are replaced rather than cleared, so lists handed out earlier by
            // LineDraws and NoLineDraws keep their contents.
            m_LineDrawS = new ArrayList();    //管线分析
            m_NoLineDrawS = new ArrayList();
            List<DCIC_PointData> pts;

            try
            {
                // An ID that is not in the network gives null here. The throw is caught below and
                // ends in a message box and a null return.
                if (startPt == null)
                {
                    throw new Exception("起点在数据表中不存在！");
                }

                ///变量
                int tIdx = 0;                                   // 搜索节点
                DCIC_PointData currPt;                          // 当前点线上处理的点
                this.m_StartPoint = startPt;                         //起点
                analysisResult = new DCIC_PointDataS();        //管点表中数据如果存在重复点将使用最后加入的点
                //重要
                ///将初始点加载到openlist用于开始搜索
                this.m_OpenList = new SortedList();
                m_CloseList = new SortedList();
                m_PtStatu = new SortedList();
               // The start point goes in under the int key 0. It is removed on the first pass,
               // before any PointID string key is added, so the SortedList never has to compare an
               // int with a string.
               this.m_OpenList.Add(0, m_StartPoint);
               ChangePtStatu(m_StartPoint.PointID, PtStatue.InOpenList);
               System.Collections.Hashtable unreachedPoints = new System.Collections.Hashtable();
               // A shallow copy of the network's point table. IDs are removed as points are
               // expanded, so whatever is left after the search is the set of unreached points.
               unreachedPoints = m_NetWork.m_PointsTbl.Clone() as System.Collections.Hashtable;
                //循环结束条件为没有搜索点
                while (this.m_OpenList.Count > 0)
                {
                    // Each point taken is moved from the open list to the close list before any
                    // check, and its state becomes InCloseList, so it is never expanded twice.
                    currPt = (this.m_OpenList.GetByIndex(0) as DCIC_PointData);
                    if (unreachedPoints.ContainsKey(currPt.PointID))
                    {
                        unreachedPoints.Remove(currPt.PointID);
                    }
                    // Lets the UI process pending messages on every pass, which keeps the window
                    // responsive while the loop runs.
                    System.Windows.Forms.Application.DoEvents();
                    this.m_OpenList.RemoveAt(0);                     //处理过的搜索点去除
                    this.m_CloseList.Add(currPt.PointID, currPt);    //加到被处理数据表中
                    ChangePtStatu(currPt.PointID, PtStatue.InCloseList);
                    // With m_Type zero, every expanded point except the start joins the result
                    // with Attrib cleared, and the search carries on through it.
                    if (this.m_Type == 0)//分析全部
                    {                                     
                        if (currPt.PointID != this.m_StartPoint.PointID)
                        {
                            //所有点都需要参见
                            currPt.Attrib = "";
                            analysisResult.Add(currPt);
                        }
                    }
                    else
                    {
                        //如果是阀门并且可用
                        if (PtIsValve(currPt.PointID) && !PtIsInvalidation(currPt.PointID))
                        {
                            // A usable valve other than the start point joins the result and is
                            // not expanded, so the search ends at valves. The start point is
                            // expanded even when it is a valve, and a valve listed by
                            // PutPtToInvalidation is passed through like any other pipe point.
                            if (currPt.PointID != m_StartPoint.PointID)
                            {
                                currPt.Attrib = "";
                                analysisResult.Add(currPt);
                                
                                continue;
                            }                           
                        }
                    }
               
                    //获取节点连接的地下管线
                    pts = new List<DCIC_PointData>();
                      ids.Clear();
                      // Neighbours are fetched using the current point's LJORLC value. On the next
                      // line, those whose ISPS is true are dropped and never linked.
                      m_NetWork.GetOterPointFromPointID1(currPt.PointID, ref pts, false, currPt.LJORLC);
                     List<DCIC_PointData> neighbours= pts.Where(p=>p.ISPS==false).ToList();
                      // Four or more neighbours are grouped by vertical overlap before linking.
                      // Fewer neighbours are all linked directly.
                      if (neighbours.Count >= 4)
                      {
                          while (neighbours.Count > 0)
                          {
                              pts.Clear();
                              DCIC_PointData firstNeighbour = neighbours[0];
                              double h1 = 0.0;
                              double w1 = 0.0;
                              double h2 = 0.0;
                              double w2 = 0.0;
                              string sGJ1 = "";
                              string sGJ2 = "";
                              string MSFS1 = "";
                              string MSFS2 = "";
                              double GC1 = 0.0;
                              double GC2 = 0.0;
                              sGJ1 = firstNeighbour.XLGX.GJ;
                              // A neighbour without a size string is removed without being
                              // compared or linked.
                              if (sGJ1.Trim() == "")
                              {
                                  neighbours.Remove(firstNeighbour);
                                  continue;
                              }

                              MSFS1 = firstNeighbour.XLGX.MSFS;
                              // For a neighbour whose ZWD is 终点, its XLGX.QDGC value is compared;
                              // for any other ZWD, its ZDGC value is used.
                              if (firstNeighbour.ZWD == "终点")
                              {
                                  GC1 = firstNeighbour.XLGX.QDGC;

                              }
                              else
                              { GC1 = firstNeighbour.XLGX.ZDGC; }
                              // Only the height parsed by GJJS takes part in PanduanGJ.
                              GJJS(sGJ1,out h1,out w1);
                              // Compares the first remaining neighbour with each later one; only
                              // overlapping neighbours are linked from the current point in this
                              // round, and the first neighbour is linked too when any of them
                              // overlaps it.
                              for (int i = 1; i < neighbours.Count; i++)
                              {
                                  sGJ2 = neighbours[i].XLGX.GJ;
                                  MSFS2 = neighbours[i].XLGX.MSFS;
                                  GJJS(sGJ2, out h2, out w2);
                   
                                     if (neighbours[i].ZWD == "终点")
                                     {
                                         GC2 = neighbours[i].XLGX.QDGC;
                                     }
                                     else
                                     { GC2 = neighbours[i].XLGX.ZDGC; }
                                  if (PanduanGJ(MSFS1, MSFS2, h1, h2, GC1, GC2))
                                  {
                                      pts.Add(neighbours[i]);
                                  } 

       

                              }
                              // The first neighbour is linked only together with at least one
                              // neighbour that overlaps it. If none overlaps, nothing is linked in
                              // this round.
                              if (pts.Count > 0)
                              {
                                  pts.Add(firstNeighbour);
                              }
                              for (int i = 0; i < pts.Count; i++)
                              {
                                  DCIC_PointData tmp_pt = pts[i];
                                  // A null entry empties the neighbour list, which ends the
                                  // grouping for this point after the current round.
                                  if (tmp_pt == null)
                                  {
                                      neighbours.Clear();
                                      break;
                                  }
                                  // An LJORLC of 0 on the neighbour draws the line from the
                                  // current point to the neighbour; any other value reverses the
                                  // direction.
                                  if (tmp_pt.LJORLC.Trim() == "0")
                                  {
                                      lineDraw = new DCIC_LineDraw();
                                      lineDraw.LineID = iLinePoints.ToString();
                                      lineDraw.X1 = currPt.X;
                                      lineDraw.Y1 = currPt.Y;
                                      lineDraw.X2 = tmp_pt.X;
                                      lineDraw.Y2 = tmp_pt.Y;
                                      m_LineDrawS.Add(lineDraw);
                                  }
                                  else
                                  {
                                      lineDraw = new DCIC_LineDraw();
                                      lineDraw.LineID = iLinePoints.ToString();
                                      lineDraw.X2 = currPt.X;
                                      lineDraw.Y2 = currPt.Y;
                                      lineDraw.X1 = tmp_pt.X;
                                      lineDraw.Y1 = tmp_pt.Y;
                                      m_LineDrawS.Add(lineDraw);
                                  }
                                  //如果要保留未连通图形
                                  if (m_NoConncet && unreachedPoints.ContainsKey(tmp_pt.PointID))
                                  {
                                      unreachedPoints.Remove(tmp_pt.PointID);
                                  }
                                  // iLinePoints numbers every draw across both lists, so LineID
                                  // values are unique within one call. A neighbour joins the open
                                  // list only when it is neither open nor closed, which keeps any
                                  // point from being queued twice.
                                  iLinePoints++;
                                    //加到搜索表中
                                    if (!PtInCloseList(tmp_pt, ref tIdx) && !PtInOpenList(tmp_pt, ref tIdx))
                                    {
                                        m_OpenList.Add(tmp_pt.PointID, tmp_pt);
                                        ChangePtStatu(tmp_pt.PointID, PtStatue.InOpenList);
                                    }                               
                              }
                              // Only the first neighbour leaves the list each round, so a
                              // neighbour linked as overlapping stays and is tested again later.
                              // Example: with A, B, C, D where only A and C overlap, round one
                              // links C and A, round two compares B with C and D, and round three
                              // compares C with D. If C and D do not overlap, D is never linked.
                              neighbours.Remove(firstNeighbour);
                          }
                      }
                      else
                      {
                          // With fewer than four neighbours, each one is linked without any
                          // overlap test.
                          pts = neighbours;
                          for (int i = 0; i < pts.Count; i++)
                          {
                              DCIC_PointData tmp_pt = pts[i];
                              if (tmp_pt == null)
                              {
                                  // A null neighbour stops the linking of this point's remaining
                                  // neighbours.
                                  break;
                              }
                              if (tmp_pt.LJORLC.Trim() == "0")
                              {
                                  lineDraw = new DCIC_LineDraw();
                                  lineDraw.LineID = iLinePoints.ToString();
                                  lineDraw.X1 = currPt.X;
                                  lineDraw.Y1 = currPt.Y;
                                  lineDraw.X2 = tmp_pt.X;
                                  lineDraw.Y2 = tmp_pt.Y;
                                  m_LineDrawS.Add(lineDraw);
                              }
                              else
                              {
                                  lineDraw = new DCIC_LineDraw();
                                  lineDraw.LineID = iLinePoints.ToString();
                                  lineDraw.X2 = currPt.X;
                                  lineDraw.Y2 = currPt.Y;
                                  lineDraw.X1 = tmp_pt.X;
                                  lineDraw.Y1 = tmp_pt.Y;
                                  m_LineDrawS.Add(lineDraw);
                              }
                              //如果要保留未连通图形
                              if (m_NoConncet && unreachedPoints.ContainsKey(tmp_pt.PointID))
                              {
                                  unreachedPoints.Remove(tmp_pt.PointID);
                              }
                              iLinePoints++;
                              //加到搜索表中
                              if (!PtInCloseList(tmp_pt, ref tIdx) && !PtInOpenList(tmp_pt, ref tIdx))
                              {
                                  m_OpenList.Add(tmp_pt.PointID, tmp_pt);
                                  ChangePtStatu(tmp_pt.PointID, PtStatue.InOpenList);
                              }

                          }
                      }

                }
                ///附加分析带有某些类型的附属设施的点
                if (m_AdditionAnalyse)
                {
                    // The marks are written to the Attrib of the result points themselves.
                    ValveAdditionAnalyse(ref analysisResult);
                }
                //如果允许没有闭合的管点，那么将在没有加到openlist 的点集合中加入所有被忽略的未连接点(如果加入每个点分析起来比较困难)
                if (m_NoConncet)
                {                    
                    // The result is rebuilt from unreachedPoints, so the set returned here does
                    // not include the points marked just above.
                    analysisResult = new DCIC_PointDataS();                    
                    bool notListed = true;
                    foreach (DictionaryEntry entry in unreachedPoints)
                    {
                        currPt = (entry.Value as DCIC_PointData);
                        pts=new List<DCIC_PointData>();
                        // Every non-null neighbour of an unreached point gets a draw from that
                        // point in m_NoLineDrawS. This call passes no LJORLC value, and no ISPS
                        // filter is applied.
                        m_NetWork.GetOterPointFromPointID(entry.Key.ToString(), ref pts, false);
                        for (int i = 0; i < pts.Count; i++)
                        {
                            DCIC_PointData tmp_pt = pts[i];
                            if (tmp_pt == null)
                            {
                                continue;
                            }
                            lineDraw = new DCIC_LineDraw();
                            lineDraw.LineID = iLinePoints.ToString();
                            lineDraw.X1 = currPt.X;
                            lineDraw.Y1 = currPt.Y;
                            lineDraw.X2 = tmp_pt.X;
                            lineDraw.Y2 = tmp_pt.Y;
                            m_NoLineDrawS.Add(lineDraw);
                            //分析点是否已经加到表中，防止重复
                            for (int j = 0; j < analysisResult.Count(); j++)
                            {
                                // The linear scan stops an unreached point from being added twice.
                                // A point with no non-null neighbour never joins the result.
                                if (analysisResult.GetByIndex(j).PointID== currPt.PointID)
                                {
                                    notListed = false;
                                }
                            }
                            if (notListed)
                            {
                                analysisResult.Add(currPt);
                            }
                            notListed = true;
                        }                        
                    }
                }
                // The start point is never in the returned set on any path: it is skipped for
                // either m_Type and removed from unreachedPoints when it is expanded.
                return analysisResult;
            }
            catch (Exception ex)
            {
                // Any exception in the search ends in a message box and a null result, so callers
                // have to handle null.
                XtraMessageBox.Show(ex.Message, "分析", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

     

        /// <summary>
        /// Decides whether two pipes overlap vertically from their modes (管顶 or 管底), heights h1 and
        /// h2, and compared values GC1 and GC2. Example: both modes 管顶 with GC1 = 10.0, GC2 = 9.5
        /// and h1 = 0.6 give 0.5 &lt; 0.6, so the result is true. Equal GC values take the else
        /// branch of each case.
        /// </summary>
        private bool PanduanGJ(string MSFS1, string MSFS2, double h1, double h2, double GC1, double GC2)
        {


            if (MSFS1 == "管顶" && MSFS2 == "管顶")             //当两个管线都是管顶时的情况
            {
                if (GC1 > GC2)                                //并且判断管线1比管线2高时
                {
                    if (GC1 - GC2 < h1)             //当两个管线管沟之间的垂直距离小于两根管线的管高时返回
                    {
                        return true;
                    }
                }
                else                                              //否者判断管线2比管线1高时
                {
                    if (GC2 - GC1 < h2)             //当两个管线管沟之间的垂直距离小于两根管线的管高时返回
                    {
                        return true;
                    }
                }
            }
            else if (MSFS1 == "管顶" && MSFS2 == "管底")        //管线1的管道方式为管顶管线2的管道方式为管底时的情况
            {
                if (GC1 > GC2)                                //并且判断管线1比管线2高时
                {
                    if (GC1 - GC2 < h1 + h2)    //当两个管线管沟之间的垂直距离小于两根管线的管高之和时返回
                    {
                        return true;
                    }
                }
                else                                              //否者判断管线2比管线1高
                {
                    if (GC2 - GC1 < 0)         //当两个管线管沟之间的垂直距离小于0时返回
                    {
                        return true;
                    }
                }
            }
            else if (MSFS1 == "管底" && MSFS2 == "管顶")     //管线1的管道方式为管底管线2的管道方式为管底顶时的情况
            {
                if (GC1 > GC2)                            //并且判断管线1比管线2高时
                {
                    if (GC1 - GC2 < 0)          //当两个管线管沟之间的垂直距离小于0时返回
                    {
                        return true;
                    }
                }
                else                                          //否者判断管线2比管线1高时
                {
                    if (GC2 - GC1 < h1 + h2)    //当两个管线管沟之间的垂直距离小于两根管线的高度之和时返回
                    {
                        return true;
                    }
                }
            }
            else if (MSFS1 == "管底" && MSFS2 == "管底")     //管线1的管道方式为管底管线2的管道方式为管底时的情况
            {
                if (GC1 > GC2)                             //并且判断管线1比管线2高时
                {
                    if (GC1 - GC2 < h2)         //当两个管线管沟之间的垂直距离小于管线2高度时返回
                    {
                        return true;
                    }
                }
                else                                    //否者判断管线2比管线1高
                {
                    if (GC2 - GC1 < h1)        //当两个管线管沟之间的垂直距离小于管线1高度时返回
                    {
                        return true;
                    }
                }
            }
            // Reached when the pair of modes matches none of the four cases or when the gap is not
            // below its limit.
            return false;
        }
        /// <summary>
        /// Parses a size string into a height and a width. Any part above 10 is divided by 1000,
        /// while parts of 10 or less are kept as they are.
        /// </summary>
        public void GJJS(string  PipeGJ, out double pHigth, out double pWidth)
        {
            try
            {
                if (PipeGJ.Trim() == "")
                {
                    pHigth = 0.0;
                    pWidth = 0.0;
                    return;
                }
                // Only the text before the first + is parsed, and only X splits it. Example:
                // 600X400+100 gives height 0.4 and width 0.6. For 300+50 there is no X, so IndexOf
                // returns -1, Remove(0, 0) keeps 300, and both values become 0.3.
                if (PipeGJ.Contains("+"))
                {
                    string PipeGJ1 = PipeGJ.Remove(PipeGJ.IndexOf("+"));    //将管径管高字符串的+后面的那部分去掉

                    pHigth = Convert.ToDouble(PipeGJ1.Remove(0, PipeGJ1.IndexOf("X") + 1)); //将字符串与X后的部分去掉将管高字符串值赋给管高变量
                    if (pHigth > 10)
                    {
                        pHigth = pHigth / 1000;
                    }
                    if (PipeGJ1.Contains("X"))
                    {
                        pWidth = Convert.ToDouble(PipeGJ1.Substring(0, PipeGJ1.IndexOf("X")));//将字符串与X后的部分去掉将管径字符串值赋给管径变量
                    }
                    else
                    {
                        pWidth = Convert.ToDouble(PipeGJ1);
                    }
                    if (pWidth > 10)
                    {
                        pWidth = pWidth / 1000;
                    }
                }
                else
                {
                    // Only an upper-case X acts as a separator here. For example, 800X600 gives
                    // height 0.6 and width 0.8.
                    if (PipeGJ.Contains("X"))
                    {
                        pHigth = Convert.ToDouble(PipeGJ.Remove(0, PipeGJ.IndexOf("X") + 1));  //将字符串与X后的部分去掉将管高字符串值赋给管高变量
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }
                        pWidth = Convert.ToDouble(PipeGJ.Substring(0, PipeGJ.IndexOf("X")));            //将字符串与X后的部分去掉将管径字符串值赋给管径变量
                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                    else if (PipeGJ.Contains("*"))
                    {
                        // Splits on * in the same way, so 500*300 gives height 0.3 and width 0.5.
                        pHigth = Convert.ToDouble(PipeGJ.Remove(0, PipeGJ.IndexOf("*") + 1));//将字符串与X后的部分去掉将管高字符串值赋给管高变量
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }
                        pWidth = Convert.ToDouble(PipeGJ.Substring(0, PipeGJ.IndexOf("*")));            //将字符串与X后的部分去掉将管径字符串值赋给管径变量
                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                    else
                    {
                        // A plain number sets both values: 200 gives 0.2 for each, while 8 stays 8
                        // because only values above 10 are scaled.
                        pHigth = Convert.ToDouble(PipeGJ);    //将字符串与X后的部分去掉将管高字符串值赋给管高变量
                        if (pHigth > 10)
                        {
                            pHigth = pHigth / 1000;
                        }
                        pWidth = Convert.ToDouble(PipeGJ);    //将字符串与X后的部分去掉将管径字符串值赋给管径变量
                        if (pWidth > 10)
                        {
                            pWidth = pWidth / 1000;
                        }
                    }
                }
            }
            catch
            {
                pHigth = 0.0;
                pWidth = 0.0;
            }
        }
        /// <summary>
        /// 根据管线段分析阀门
        /// </summary>
        /// <param name="Epoint">终止管点号</param>
        /// <param name="Spoint">起始管点号</param>
        /// <returns></returns>
        public DCIC_PointDataS ValveAnalyseByLine(string Spoint, string Epoint)
        {
            ArrayList arrylstValvePt = new ArrayList();     //带阀门的管点集合
            DCIC_PointDataS dcidptsValve = new DCIC_PointDataS();
            DCIC_PointData Start_pt = new DCIC_PointData();
            DCIC_PointData End_pt = new DCIC_PointData();
            Start_pt = m_NetWork.GetPointByID(Spoint);      //用户选择的起始点
            End_pt = m_NetWork.GetPointByID(Epoint);        //用户选择的终止点
            // If both ends are valves, the two points are returned without a search. If only the
            // start is a valve, the search starts from the end point; otherwise it starts from
            // Spoint. These checks run outside ValveAnalyseByPoint's try block, so the valve table
            // must already exist.
            if (PtIsValve(Spoint)) //检查本线段起始点是否是阀门
            {
                if (PtIsValve(Epoint))  //检查本线段终止点是否是阀门
                {
                    dcidptsValve.Add(Start_pt);
                    dcidptsValve.Add(End_pt);  //如果本线段的起始点和终止点都是阀门
                    return dcidptsValve;
                }
                else
                {
                    Start_pt = End_pt;//终止管点赋给开始管点
                }
            }            
            // The result is whatever ValveAnalyseByPoint returns, including null after an error.
            DCIC_PointDataS dcidptspoint = ValveAnalyseByPoint(Start_pt.PointID);   //从起始管点出发向外搜索
            return dcidptspoint;
        }

        /// <summary>
        /// 检查是否在OpenList中
        /// </summary>
        private bool PtInOpenList(DCIC_PointData pt, ref int tIndex)
        {
            // Uses the same state-table lookup as PtInCloseList, but for the InOpenList state.
            if (CheckPtStatu(pt.PointID) == PtStatue.InOpenList)
                return true;
            return false;
        }
       /// <summary>
        /// 检查管点是否为阀门
        /// </summary>
        private bool PtIsValve(string ExpNo)
        {
            // Looks the ID up in the table built by the ValveFilter setter. That table is keyed by
            // PointID, so any entry found matches and gives true.
            DCIC_PointData TempPt = m_ValveList[ExpNo] as DCIC_PointData;
            if (TempPt == null) 
                return false;
            else
            {
                    if (TempPt.PointID == ExpNo)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
        }
    }
}
