/*
 * Holds the details of one road for the cross-section analysis: its name, its overall, left and
 * right widths, a list of labelled section widths, an intersection point, an angle and an on-road
 * flag. setRoadInfo fills in the name, widths and sections. It connects to the workspace described
 * by Global.DataServiceInfo, opens the HDM_RoadInfo feature class and reads the first row whose
 * roadName matches. The intersection coordinates, angle and CrossBool are never set by that method
 * and change only through their property setters. Callers read the results through the properties
 * after the call.
 */
using System;
using System.Collections.Generic;
using ZenroZo.FrameWork;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ComStructEnumLib;
namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 横断面道路信息类，用来存储道路名称，宽度，左右道路宽度，道路结构信息，交点坐标，角度
    /// </summary>
    public class RoadInfo
    {
        private String m_RoadName;//道路名称
        private double m_RoadWidth = 0.000;//交点道路宽度
        private double m_LeftRoadWidth = 0.000;//左道路宽度
        private double m_RightRoadWidth = 0.000;//右道路宽度
        private List<comboItem> m_RoadSections;//横断面图道路结构集合
        private bool m_CrossBool = false;//判断横断面分析点是否在道路上
        private double m_InterX=0.000;//交点坐标X
        private double m_InterY=0.000;//交点坐标Y
        private double m_Angle;//道路交点切角方向

        public bool CrossBool
        {
            get { return m_CrossBool; }
            set { m_CrossBool = value; }
        }
        public String RoadName
        {
            get { return m_RoadName; }
            set { m_RoadName = value; }
        }
        public double RoadWidth
        {
            get { return m_RoadWidth; }
            set { m_RoadWidth = value; }
        }
        public double LeftRoadWidth
        {
            get { return m_LeftRoadWidth; }
            set { m_LeftRoadWidth = value; }
        }
        public double RightRoadWidth
        {
            get { return m_RightRoadWidth; }
            set { m_RightRoadWidth = value; }
        }
        public List<comboItem> RoadSections
        {
            get { return m_RoadSections; }
            set { m_RoadSections = value; }
        }
        public double InterX
        {
            get { return m_InterX; }
            set { m_InterX = value; }
        }
        public double InterY
        {
            get { return m_InterY; }
            set { m_InterY = value; }
        }
        public double Angle
        {
            get { return m_Angle; }
            set { m_Angle = value; }
        }

        /// <summary>
        /// 获取存储在FeatureClass中的道路信息
        /// </summary>
        /// <param name="getRoadName"></param>
        public void setRoadInfo(string getRoadName)
        {
             // The list is replaced before any early return, so after every call RoadSections is
             // non-null and holds only this call's sections. The width fields are not reset, so
             // they keep earlier values when no row is found or a column is null.
             m_RoadSections = new List<comboItem>();//存储机动车道等的集合

            // A null or empty name leaves RoadName unchanged and RoadSections empty.
            if ((getRoadName == null) || (getRoadName == ""))
                return;

            m_RoadName = getRoadName;

            #region 查找服务端Feature

            IPointCollection tmpPC = null;
            WorkSpaceConnInfo tmpWCI = new WorkSpaceConnInfo();
            tmpWCI.MachineName = Global.DataServiceInfo.MachineName;
            // The service and connection strings are joined with a colon; for example, service
            // "svc" and connection "db" give "svc:db".
            tmpWCI.DatabaseName = Global.DataServiceInfo.DataService + ":" + Global.DataServiceInfo.DBConn;
            tmpWCI.VersionName = Global.DataServiceInfo.Version;
            tmpWCI.UserID = Utility.Defaults.DeUserID;

            WorkspaceEngine.WorkSpaceManager.GetWorkSpaceByConnInfo(tmpWCI);
            WorkspaceEngine.Workspace tmpWorkSpace = (WorkspaceEngine.Workspace)WorkspaceEngine.WorkSpaceManager.GetWorkSpaceByConnInfo(tmpWCI);
            // If the workspace or the feature class is missing, the method stops with RoadName
            // already set but no sections or widths read.
            if (tmpWorkSpace == null)
            {
                return;
            }

            IFeatureClass pFeaCls = tmpWorkSpace.GetFeatureClass("HDM_RoadInfo");
            if (pFeaCls == null)
            {
                return;
            }
            // Search is called after the null check on pFeaCls.
            ICursor pCursor = (ICursor)pFeaCls.Search(null, true);
            IRow pRow = pCursor.NextRow();

            if (pFeaCls == null)
            {
                return;
            }
            IQueryFilter pQueryFilter = new QueryFilterClass();
            // Single quotes in the name are doubled so it stays one SQL string literal; for
            // example, a name A'B becomes the clause roadName='A''B'.
            pQueryFilter.WhereClause = "roadName='" + m_RoadName.Replace("'", "''") + "'";
            pCursor = (ICursor)pFeaCls.Search(pQueryFilter, true);
            // Only the first matching row is read, and any further rows with the same road name
            // are ignored.
            pRow = pCursor.NextRow();

            if (pRow == null)
            {
                return;
            }

            if (pRow.get_Value(pRow.Fields.FindField("roadname")) != System.DBNull.Value)
                m_RoadName = pRow.get_Value(pRow.Fields.FindField("roadname")).ToString();

            // When both lookups return non-null values, this one runs second, so its value is the
            // one kept.
            if (pRow.get_Value(pRow.Fields.FindField("roadName")) != System.DBNull.Value)
                m_RoadName = pRow.get_Value(pRow.Fields.FindField("roadName")).ToString();

            // Each of the four section columns that is non-null adds one item, tagged with a fixed
            // Chinese label and carrying the value as text. They are added in the order motor
            // lane, non-motor lane, sidewalk, green belt, so the list holds zero to four items.
            if (pRow.get_Value(pRow.Fields.FindField("jidongcedao")) != System.DBNull.Value)
            {
                comboItem jiDongsec=new comboItem();
                jiDongsec.tagStr="机动车道";
                jiDongsec.memoStr = pRow.get_Value(pRow.Fields.FindField("jidongcedao")).ToString();
                m_RoadSections.Add(jiDongsec);    //添加机动车道宽度  
            }
            if (pRow.get_Value(pRow.Fields.FindField("regongcedao")) != System.DBNull.Value)
            {
                comboItem jiDongsec = new comboItem();
                jiDongsec.tagStr = "非机动车道";
                jiDongsec.memoStr = pRow.get_Value(pRow.Fields.FindField("regongcedao")).ToString();
                m_RoadSections.Add(jiDongsec);    //添加非机动车道宽度  
            }
            if (pRow.get_Value(pRow.Fields.FindField("renxingdao")) != System.DBNull.Value)
            {
                comboItem jiDongsec = new comboItem();
                jiDongsec.tagStr = "人行道";
                jiDongsec.memoStr = pRow.get_Value(pRow.Fields.FindField("renxingdao")).ToString();
                m_RoadSections.Add(jiDongsec);    //添加人行道宽度  
            }
            if (pRow.get_Value(pRow.Fields.FindField("lvhuadai")) != System.DBNull.Value)
            {
                comboItem jiDongsec = new comboItem();
                jiDongsec.tagStr = "绿化带";
                jiDongsec.memoStr = pRow.get_Value(pRow.Fields.FindField("lvhuadai")).ToString();
                m_RoadSections.Add(jiDongsec);    //添加绿化带宽度  
            }
            if (pRow.get_Value(pRow.Fields.FindField("quanbu")) != System.DBNull.Value)
                m_RoadWidth = Convert.ToDouble(pRow.get_Value(pRow.Fields.FindField("quanbu")));
            if (pRow.get_Value(pRow.Fields.FindField("ZuoCeBu")) != System.DBNull.Value)
                m_LeftRoadWidth = Convert.ToDouble(pRow.get_Value(pRow.Fields.FindField("ZuoCeBu")));
            if (pRow.get_Value(pRow.Fields.FindField("YouCeBu")) != System.DBNull.Value)
                m_RightRoadWidth = Convert.ToDouble(pRow.get_Value(pRow.Fields.FindField("YouCeBu")));
            #endregion
                

        }
    }
}
