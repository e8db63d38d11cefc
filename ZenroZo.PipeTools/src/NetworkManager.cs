/*
 * Builds an in-memory pipe network from one line layer and answers neighbour queries on it.
 * BuildNetWork reads each current line's start and end point numbers. It creates or reuses one
 * point per number and records the line on both ends, then fills point types from the matching
 * point layer. Neighbour queries copy each linked point together with the line that reaches it,
 * its end position and its flow sense. They drop points the point filter rejects. The manager's
 * network is replaced only when building finishes without an exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ComStructEnumLib;
using ZenroZo.Utility;
using ZenroZo.FrameWork;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 管网模型的点：管线的起点、终点，按点号连接
    /// </summary>
    public class DCIC_PointData
    {
        /// <summary>
        /// Key of the point table and of other points' LinkPoints.
        /// </summary>
        public string PointID;
        public double X;
        public double Y;
        public double Z;
        public string Type;
        public string Attrib;
        /// <summary>与此点以一条管线相连的点号 -> 那条管线（DCIC_LineData）</summary>
        public Hashtable LinkPoints = new Hashtable();
        /// <summary>作为相邻点取出时（GetOterPointFromPointID1）：连接它的管线</summary>
        public DCIC_LineData XLGX;
        /// <summary>作为相邻点取出时：它在连接管线上的位置，"起点" 或 "终点"</summary>
        public string ZWD = "";
        /// <summary>作为相邻点取出时：管线的流向，"0" 由取点的点流进此点，"1" 由此点流出到取点的点</summary>
        public string LJORLC = "";
        /// <summary>作为相邻点取出时：连接管线是否排水管线</summary>
        public bool ISPS;

        /// <summary>此点带上一条连接管线的属性的副本</summary>
        internal DCIC_PointData CopyWithLine(DCIC_LineData line)
        {
            // MemberwiseClone is shallow, so the copy shares LinkPoints and the other references
            // with the stored point; only the per-link fields set below differ.
            DCIC_PointData pt = (DCIC_PointData)MemberwiseClone();
            pt.XLGX = line;
            // When both ends carry the same number, the point counts as the end point.
            pt.ZWD = line.EndID == PointID ? "终点" : "起点";
            // 管线由起点流向终点，流向字段为 "1" 时相反
            bool toThis = (pt.ZWD == "终点") != (line.LX == "1");
            pt.LJORLC = toThis ? "0" : "1";
            pt.ISPS = line.ISPS;
            return pt;
        }
    }

    /// <summary>
    /// 管网模型的一条管线：两端点号和算阀门、断面时用的属性
    /// </summary>
    public class DCIC_LineData
    {
        public int LineID;
        public string StartID;
        public string EndID;
        /// <summary>管径</summary>
        public string GJ = "";
        /// <summary>高程量在管顶还是管底："管顶" / "管底"</summary>
        public string MSFS = "";
        /// <summary>起点高程</summary>
        public double QDGC;
        /// <summary>终点高程</summary>
        public double ZDGC;
        /// <summary>流向</summary>
        public string LX = "";
        /// <summary>是否排水管线</summary>
        public bool ISPS;
    }

    /// <summary>
    /// 管网模型：点表 m_PointsTbl（点号 -> DCIC_PointData）
    /// </summary>
    public class DCIC_Pipe_NetWork
    {
        /// <summary>
        /// Filled by AddPoint, so each point number appears once.
        /// </summary>
        public Hashtable m_PointsTbl = new Hashtable();
        /// <summary>
        /// Starts as an empty veto filter, so by default every point is kept.
        /// </summary>
        private IDCIC_Point_Filter m_PtFilter = new MyPtFilter();

        /// <summary>用户否决点：过滤器不保留的点不作为相邻点取出</summary>
        public IDCIC_Point_Filter PtFilter
        {
            // Assigning null restores an empty veto filter, so m_PtFilter is never null.
            set { m_PtFilter = value ?? new MyPtFilter(); }
        }

        public DCIC_PointData GetPointByID(string pointID)
        {
            // Unknown IDs give null, because the Hashtable indexer returns null for a missing key.
            return m_PointsTbl[pointID] as DCIC_PointData;
        }

        /// <summary>与点相连的其它点；bAppend 为 false 时先清空结果</summary>
        public void GetOterPointFromPointID(string pointID, ref List<DCIC_PointData> points, bool bAppend)
        {
            // ref lets a fresh list be handed back. With bAppend true and a list given, results go
            // after its entries.
            if (points == null || !bAppend)
                points = new List<DCIC_PointData>();
            DCIC_PointData pt = GetPointByID(pointID);
            if (pt == null)
                return;
            // This overload applies no filter and adds the stored points themselves, not copies.
            foreach (object id in pt.LinkPoints.Keys)
                points.Add(GetPointByID(id.ToString()));
        }

        /// <summary>
        /// 与点相连的其它点，每个带上连接它的管线（XLGX、ZWD、LJORLC、ISPS）；否决点不取。
        /// LJORLC 是取点的点自己到达时的流向：管网不按流向截断（给水、燃气管线两向都通）。
        /// </summary>
        public void GetOterPointFromPointID1(string pointID, ref List<DCIC_PointData> points, bool bAppend, string LJORLC)
        {
            if (points == null || !bAppend)
                points = new List<DCIC_PointData>();
            DCIC_PointData pt = GetPointByID(pointID);
            if (pt == null)
                return;
            foreach (DictionaryEntry link in pt.LinkPoints)
            {
                DCIC_PointData other = GetPointByID(link.Key.ToString());
                // Copies keep the per-link fields off the stored point, which may be reached again
                // through another line.
                if (other != null && m_PtFilter.Compare(other, null))
                    points.Add(other.CopyWithLine((DCIC_LineData)link.Value));
            }
        }

        /// <summary>管网中过滤器保留的点（如阀门过滤器：类型是阀门的点）</summary>
        public void GetPointsByFilter(DCIC_Pt_Filter filter, ref ArrayList points)
        {
            // Unlike the neighbour queries, an existing list is always appended to. Hashtable
            // order leaves the result order undefined.
            if (points == null)
                points = new ArrayList();
            foreach (DCIC_PointData pt in m_PointsTbl.Values)
            {
                if (filter.Compare(pt, null))
                    points.Add(pt);
            }
        }
    }

    /// <summary>
    /// 按管线图层建立管网模型
    /// </summary>
    public class NetworkManager
    {
        private DCIC_Pipe_NetWork m_NetWork;
        private UserAnalyse2 m_UserAnalyse = new UserAnalyse2();

        public DCIC_Pipe_NetWork NetWork
        {
            get { return m_NetWork; }
        }

        public UserAnalyse2 UserAnalyse
        {
            get { return m_UserAnalyse; }
        }

        /// <summary>
        /// 读管线图层（现势数据）的起点点号、终点点号和两端坐标，建立点的连接；点的类型（要素代码）
        /// 取自同名的点图层
        /// </summary>
        public bool BuildNetWork(string lineLayer)
        {
            try
            {
                // Any exception while reading returns false and leaves the previous network in
                // place.
                IFeatureClass pFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(lineLayer);
                int iS = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", lineLayer));
                int iE = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", lineLayer));
                // Without both point number fields no link can be made, so the layer is refused.
                if (iS < 0 || iE < 0)
                    return false;
                int iGJ = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", lineLayer));
                int iQG = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", lineLayer));
                int iZG = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", lineLayer));
                int iLX = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("流向", lineLayer));
                // One flag for the whole layer decides whether every line is a drain pipe, and so
                // where its elevations are measured.
                bool isPS = Chi2EngConversion.GetInstance.isdrain(lineLayer);
                IQueryFilter pFilter = new QueryFilterClass();
                // Only features whose end-time field holds this literal are read; ReadPointTypes
                // uses the same filter.
                pFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                DCIC_Pipe_NetWork net = new DCIC_Pipe_NetWork();
                IFeatureCursor pCursor = pFeatureClass.Search(pFilter, false);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    IPolyline pLine = pFeature.Shape as IPolyline;
                    string sID = Convert.ToString(pFeature.get_Value(iS));
                    string eID = Convert.ToString(pFeature.get_Value(iE));
                    // Lines with no shape, an empty shape or a blank point number are skipped. A
                    // null number becomes "" through Convert.ToString and is skipped too.
                    if (pLine != null && !pLine.IsEmpty && sID != "" && eID != "")
                    {
                        // A point's coordinates come from the first line that names it; later
                        // lines reuse it without moving it.
                        DCIC_PointData sPt = AddPoint(net, sID, pLine.FromPoint);
                        DCIC_PointData ePt = AddPoint(net, eID, pLine.ToPoint);
                        DCIC_LineData line = new DCIC_LineData();
                        line.LineID = pFeature.OID;
                        line.StartID = sID;
                        line.EndID = eID;
                        line.GJ = Text(pFeature, iGJ);
                        line.QDGC = Number(pFeature, iQG);
                        line.ZDGC = Number(pFeature, iZG);
                        line.LX = Text(pFeature, iLX);
                        line.ISPS = isPS;
                        // 排水管线的高程量在管底，其它管线量在管顶
                        line.MSFS = isPS ? "管底" : "管顶";
                        // Setting by key means a second line between the same two points replaces
                        // the first in both directions.
                        sPt.LinkPoints[eID] = line;
                        ePt.LinkPoints[sID] = line;
                    }
                    pFeature = pCursor.NextFeature();
                }
                // The point layer's name is the line layer's name with the line tag replaced by
                // the point tag.
                ReadPointTypes(net, lineLayer.Replace(ComClass.LineLayerLag, ComClass.PointLayerLag));
                m_NetWork = net;
                // An empty network still replaces the previous one, but the method reports false.
                return net.m_PointsTbl.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>点图层（现势数据）中各点号的要素代码，作为网络点的类型</summary>
        private static void ReadPointTypes(DCIC_Pipe_NetWork net, string pointLayer)
        {
            IFeatureClass pPointClass;
            try
            {
                pPointClass = Global.SdeFeatureWorkspace.OpenFeatureClass(pointLayer);
            }
            catch (Exception)
            {
                // A missing point layer only leaves every type as "".
                return;
            }
            int iID = pPointClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("物探点号", pointLayer));
            int iType = pPointClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("要素代码", pointLayer));
            if (iID < 0 || iType < 0)
                return;
            IQueryFilter pFilter = new QueryFilterClass();
            pFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
            IFeatureCursor pCursor = pPointClass.Search(pFilter, false);
            for (IFeature pFeature = pCursor.NextFeature(); pFeature != null; pFeature = pCursor.NextFeature())
            {
                // Point features that no line uses are ignored. A number that appears twice takes
                // the type of the last feature read.
                DCIC_PointData pt = net.GetPointByID(Text(pFeature, iID));
                if (pt != null)
                    pt.Type = Text(pFeature, iType);
            }
        }

        private static string Text(IFeature pFeature, int index)
        {
            // A missing field (index -1) reads as "", and values are trimmed.
            return index < 0 ? "" : Convert.ToString(pFeature.get_Value(index)).Trim();
        }

        private static double Number(IFeature pFeature, int index)
        {
            double value;
            // Blank or non-numeric elevations become 0.0; parsing follows the current culture.
            return double.TryParse(Text(pFeature, index), out value) ? value : 0.0;
        }

        private static DCIC_PointData AddPoint(DCIC_Pipe_NetWork net, string id, IPoint pt)
        {
            DCIC_PointData data = net.GetPointByID(id);
            if (data == null)
            {
                data = new DCIC_PointData();
                data.PointID = id;
                data.Type = "";
                data.X = pt.X;
                data.Y = pt.Y;
                data.Z = pt.Z;
                // Add is used because the lookup above has shown the key is new.
                net.m_PointsTbl.Add(id, data);
            }
            return data;
        }
    }
}
