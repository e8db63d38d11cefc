/*
 * Declares types shared by the pipe tools. A collection contract lets GetByIndex(-1) return the
 * last element. A point-filter contract returns true to keep a point. A status enum marks free,
 * open-list and closed-list points. There are plain field-only structs for pipe points, check
 * results, longitudinal and cross-section profile data, road layouts and pipe-well data, plus a
 * shortest-path contract. The structs are value types: a copy copies every field, but the
 * ArrayList and List fields are references, so a copy still shares those lists with the original.
 */
using System.Collections;
using System.Collections.Generic ;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ZenroZo.FrameWork;
using ComStructEnumLib;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 此处是结构体、枚举类型、接口类型的定义
    /// </summary>
    ///



    //数据集合类型。
    public interface IDCIC_Collection
    {
        /// <summary>添加元素
        /// </summary>
        /// <param name="obj"></param>
        void Add(object obj);

        /// <summary>删除指定位置的元素
        /// </summary>
        /// <param name="index"></param>
        void RemoveAt(int index);

        /// <summary>根据Index位置返回对应的对象，若index=-1返回最后一个元素
        /// </summary>
        /// <param name="index">若index=-1返回最后一个元素</param>
        /// <returns></returns>
        object GetByIndex(int index);

        /// <summary>返回元素的个数
        /// </summary>
        /// <returns></returns>
        int Count();
    }

    /// <summary>点过滤接口
    /// </summary>

    public interface IDCIC_Point_Filter
    {
        /// <summary>依据自定义的条件进行比较point，true保留或符合条件，false为不符合或不保留
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        bool Compare(DCIC_PointData pt, object filter);


    }
    //状态枚举类型
    public enum PtStatue
    {
        /// <summary>
        /// Free is the zero member, so a PtStatue field that is never set reads as Free.
        /// </summary>
        Free,
        InOpenList,
        InCloseList

    }
    /// <summary>
    /// Groups a named point with several ArrayLists; in a default or new PipePoint() every list is
    /// null and must be created before anything is added.
    /// </summary>
    public struct PipePoint
    {
        public string Name;
        public IPoint Point;
        public System.Collections.ArrayList branchPortList;
        public System.Collections.ArrayList oPointElevList;
        public System.Collections.ArrayList movePointElevList;
        public System.Collections.ArrayList FeaturePID;
    }
    /// <summary>
/// 管线检查结果数据存储结构体
/// </summary>
    public struct pipenode
    {
        /// <summary>
        /// Holds two node names as strings. No comparison or ordering between the pair is defined
        /// here.
        /// </summary>
        public string pipenode1;
        public string pipenode2;

    }


    /// <summary>
    /// 纵断面上管点的信息
    /// </summary>
    public struct PipeZHDMInfo
    {
        public string PipeTypeChi;
        public string PipeType;
        public string Color;
        public double Elve;
        public double Sur_H;
        public double Deep;
        public double length;
        public string D_S;
        public bool isRoadFSW;
        public bool isBaseBool;
        public double FSWHeight;
        /// <summary>
        /// Stored as text, unlike the numeric Elve, Sur_H and Deep fields, so it must be parsed
        /// before it is used in arithmetic.
        /// </summary>
        public string JCD_Elve;

    }
    //纵断面上管线的属性
    public struct PipeZDMInfo
    {
        public string ParentType;
        public string PipeType;
        public string LayerName;
        public double Length;
        public double Sur_hS;
        public double Sur_hE;
        public double StartElve;
        public double EndElve;
        public double StartDeep;
        public double EndDeep;
        public string LX;
        public string GJ;
        public string D_S;
        public string PID;
        /// <summary>
        /// Null until assigned. Because it is a reference, copies of a PipeZDMInfo share the same
        /// list of point records.
        /// </summary>
        public List<PipeZHDMInfo> pPipeZHDMInfo;
    }
        //道路结构体2
    //道路结构：路中心坐标，左右交点坐标，道路角度，道路宽度，道路左右侧宽度
    public struct RoadInfo1
    {
        public double JDDMGC;
        public double LeftRoadX;
        public double LeftRoadY;
        public double InterX;
        public double InterY;
        public double RoadWidth;
        public string RoadName;
        public double ZfgdWidth;              //自发光灯宽度
        public double ZfgdGreenWidth;         //自发光灯绿化宽度
        public double LeftAutoWidth;          //左侧人行道宽度
        public double RightAutoWidth;         //右侧人行道宽度
        public double LeftAutoAndNoAutoWidth; //左侧机非宽度
        public double RightAutoAndNoAutoWidth;//右侧机非宽度
        public double LeftNoAutoWidth;        //左侧非机动车道
        public double RightNoAutoWidth;       //右非机动车道
        public double LeftSideWalkWidth;      //左侧人非混行道
        public double RightSideWalkWidth;     //右侧人非混行道
        /// <summary>
        /// Carries no inline note, unlike the widths around it. Its meaning comes only from its
        /// name and from the code that fills it.
        /// </summary>
        public double LeftNoAutoAndSideWalkWidth;
        public double RightNoAutoAndSideWalkWidth;
        public double LeftRoadWidth;
        public double RightRoadWidth;
        public double xExcursion;
        public double yExcursion;
        public double Angle;

    }
    /// <summary>
    /// Shares several field names with RoadInfo1 but is a separate type. No conversion between the
    /// two exists, so values have to be copied field by field.
    /// </summary>
    public struct RoadInfo
    {
        public string RoadName;
        public double Angle;
        public double RoadWidth;
        public double LeftRoadWidth;
        public double RightRoadWidth;
        public double InterX;
        public double InterY;
        public double LeftRoadX;
        public double LeftRoadY;
        public double xExcursion;
        public double yExcursion;
        /// <summary>
        /// Null in a default RoadInfo. It must be created before sections are added, and copies of
        /// the struct share it.
        /// </summary>
        public List<comboItem > RoadSections;

    }

    //横断面上管点信息
    public struct PipeHDMInfo
    {
        public string PipeType;
        public string LayerName;
        public string GJ;
        public string D_S;
        public double Thick;
        public bool isRoadFSW;
        public double FSWHeight;

        /// <summary>
        /// Plain planar coordinates with no geometry object attached, so they are kept apart from
        /// the IPoint used in PipePoint.
        /// </summary>
        public double x;
        public double y;
        public double Cen_Deep;
        public double Sur_H;
        public double ZXsur_H;
        public string Material;//材质
        public string Belong;
        public string Pressure;
        public bool isBaseBool;
        public bool isLDPipe;//是否是路灯管井
        public bool IsRightSide;
        public string Color;//埋设方式：直埋和2-孔，多孔
        public string HoleAll; //总孔数
        public double LeftX;
        public string MidLen;
        /// <summary>
        /// Integer fields default to 0 when not set, so 0 cannot be told apart from a missing
        /// value.
        /// </summary>
        public int LeftLocation;
        public int LeftAllfloor;
        public string PipeParentType;
    }
    /// <summary>
    /// Holds start and end values side by side for surface elevation, elevation and depth. The
    /// point IDs are kept as strings.
    /// </summary>
    public struct PipeJJInfo
    {
        public double StartSurElev;
        public double EndSurElev;
        public double StartElev;
        public double EndElev;
        public double StartDeep;
        public double EndDeep;
        public double PipeHight;
        public double PipeWight;
        public double Thick;
        public string Pressure;
        public string PipeKind;
        public string ParentKind;
        public string LayerNameChin;
        public string SPointID;
        public string EPointID;
        public string D_Type;
        public string D_TypeKind;
        public string D_S;
        public string S_Point;
        public string E_Point;

    }
    #region "最短距离算法的结构体和接口定义"
    //最短距离算法的结构体和接口定义
    public interface ShortestPathAnalyse
    {
        /// <summary>
        /// Takes two point IDs and a boolean flag, and returns object, so callers must cast the
        /// result to the type their implementation produces.
        /// </summary>
        object ShortestPathAnalyse(string StartPointID, string EndPointID, bool YLJB);
    }
    #endregion
}
