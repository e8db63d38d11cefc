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
        public string PointID;
        public double X;
        public double Y;
        public double Z;
        public string Type;
        public string Attrib;
        /// <summary>与此点以一条管线相连的点号 -> 管线的OBJECTID</summary>
        public Hashtable LinkPoints = new Hashtable();
    }

    /// <summary>
    /// 管网模型：点表 m_PointsTbl（点号 -> DCIC_PointData）
    /// </summary>
    public class DCIC_Pipe_NetWork
    {
        public Hashtable m_PointsTbl = new Hashtable();

        public DCIC_PointData GetPointByID(string pointID)
        {
            return m_PointsTbl[pointID] as DCIC_PointData;
        }

        /// <summary>与点相连的其它点；bAppend 为 false 时先清空结果</summary>
        public void GetOterPointFromPointID(string pointID, ref List<DCIC_PointData> points, bool bAppend)
        {
            if (points == null || !bAppend)
                points = new List<DCIC_PointData>();
            DCIC_PointData pt = GetPointByID(pointID);
            if (pt == null)
                return;
            foreach (object id in pt.LinkPoints.Keys)
                points.Add(GetPointByID(id.ToString()));
        }
    }

    /// <summary>
    /// 按管线图层建立管网模型
    /// </summary>
    public class NetworkManager
    {
        private DCIC_Pipe_NetWork m_NetWork;

        public DCIC_Pipe_NetWork NetWork
        {
            get { return m_NetWork; }
        }

        /// <summary>
        /// 读管线图层（现势数据）的起点点号、终点点号和两端坐标，建立点的连接
        /// </summary>
        public bool BuildNetWork(string lineLayer)
        {
            try
            {
                IFeatureClass pFeatureClass = Global.SdeFeatureWorkspace.OpenFeatureClass(lineLayer);
                int iS = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", lineLayer));
                int iE = pFeatureClass.FindField(Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", lineLayer));
                if (iS < 0 || iE < 0)
                    return false;
                IQueryFilter pFilter = new QueryFilterClass();
                pFilter.WhereClause = ComClass.p_endtime + "='99999999999999'";
                DCIC_Pipe_NetWork net = new DCIC_Pipe_NetWork();
                IFeatureCursor pCursor = pFeatureClass.Search(pFilter, false);
                IFeature pFeature = pCursor.NextFeature();
                while (pFeature != null)
                {
                    IPolyline pLine = pFeature.Shape as IPolyline;
                    string sID = Convert.ToString(pFeature.get_Value(iS));
                    string eID = Convert.ToString(pFeature.get_Value(iE));
                    if (pLine != null && !pLine.IsEmpty && sID != "" && eID != "")
                    {
                        DCIC_PointData sPt = AddPoint(net, sID, pLine.FromPoint);
                        DCIC_PointData ePt = AddPoint(net, eID, pLine.ToPoint);
                        sPt.LinkPoints[eID] = pFeature.OID;
                        ePt.LinkPoints[sID] = pFeature.OID;
                    }
                    pFeature = pCursor.NextFeature();
                }
                m_NetWork = net;
                return net.m_PointsTbl.Count > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static DCIC_PointData AddPoint(DCIC_Pipe_NetWork net, string id, IPoint pt)
        {
            DCIC_PointData data = net.GetPointByID(id);
            if (data == null)
            {
                data = new DCIC_PointData();
                data.PointID = id;
                data.X = pt.X;
                data.Y = pt.Y;
                data.Z = pt.Z;
                net.m_PointsTbl.Add(id, data);
            }
            return data;
        }
    }
}
