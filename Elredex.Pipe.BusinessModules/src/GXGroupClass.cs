/*
 * Plain data holders with no behaviour of their own. GXGroupCass bundles six ArcGIS feature
 * classes: a line and a point class, each in current, updated and history form. GXDataClass
 * carries an edit-state string and four lists of line and point records, with current and updated
 * records kept apart. Each record wraps one IFeature together with its object ID, string codes and
 * a DataStateType. Nothing here reads or writes the geodatabase, and no call order is required.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using Elredex.Pipe.BaseBusiness;

namespace Elredex.Pipe.BusinessModules
{
    /// <summary>
    /// Cass编码要素图层类
    /// </summary>
    class GXGroupCass
    {
        /// <summary>
        /// 电力线要素图层
        /// </summary>
        public IFeatureClass LineFeatureClass { get; set; }
        /// <summary>
        /// 井点要素图层
        /// </summary>
        public IFeatureClass PointFeatureClass { get; set; }
        /// <summary>
        /// 已更新电力线要素图层
        /// </summary>
        public IFeatureClass UpdateLineFeatureClass { get; set; }
        /// <summary>
        /// 已更新井点要素图层
        /// </summary>
        public IFeatureClass UpdatePointFeatureClass { get; set; }
        /// <summary>
        /// 历史记录图层
        /// </summary>
        public IFeatureClass HisLineFeatureClass { get; set; }
        /// <summary>
        /// 井点历史记录图层
        /// </summary>
        public IFeatureClass HisPointFeatureClass { get; set; }
    }
    /// <summary>
    /// Cass编码数据类
    /// </summary>
    class GXDataClass
    {
        #region 内部变量
        /// <summary>
        /// 编辑状态
        /// </summary>
        private string m_pType;
        /// <summary>
        /// 电力线集合
        /// </summary>
        private List<LineDataClass> m_LineDataList = new List<LineDataClass>();
        /// <summary>
        /// 井点集合
        /// </summary>
        private List<PointDataClass> m_PointDataList = new List<PointDataClass>();
        /// <summary>
        /// 已更新的电力线集合
        /// </summary>
        private List<LineDataClass> m_UpdateLineDataList = new List<LineDataClass>();
        /// <summary>
        /// 已更新的井点集合
        /// </summary>
        private List<PointDataClass> m_UpdatePointDataList = new List<PointDataClass>();
        #endregion
        #region 属性成员
        /// <summary>
        /// 编辑状态
        /// </summary>
        public string Type
        {
            // Type is a free-form string with no validation, and it stays null until a caller
            // assigns it.
            get { return m_pType; }
            set { m_pType = value; }
        }
        /// <summary>
        /// 电力线集合
        /// </summary>
        public List<LineDataClass> LineDataList
        {
            // The getter hands out the live list, so callers that add to it change this object
            // directly. It starts empty, but the setter accepts any list, including null, after
            // which the getter returns null.
            get { return m_LineDataList; }
            set { m_LineDataList = value; }
        }
        /// <summary>
        /// 井点集合
        /// </summary>
        public List<PointDataClass> PointDataList
        {
            // This works like LineDataList: it returns the live point list, which starts empty and
            // can be replaced or set to null through the setter.
            get { return m_PointDataList; }
            set { m_PointDataList = value; }
        }
        /// <summary>
        /// 已更新的电力线集合
        /// </summary>
        public List<LineDataClass> UpdateLineDataList
        {
            // Updated lines are held apart from LineDataList. Nothing in this class moves or
            // copies records between the two lists, so callers must keep them consistent.
            get { return m_UpdateLineDataList; }
            set { m_UpdateLineDataList = value; }
        }
        /// <summary>
        /// 已更新的井点集合
        /// </summary>
        public List<PointDataClass> UpdatePointDataList
        {
            // This is the point counterpart of UpdateLineDataList. Records placed here are not
            // removed from PointDataList by this class.
            get { return m_UpdatePointDataList; }
            set { m_UpdatePointDataList = value; }
        }
        #endregion
    }
    /// <summary>
    /// 电力线要素类
    /// </summary>
    public class LineDataClass
    {
        #region 内部变量
        /// <summary>
        /// 要素ID
        /// </summary>
        private int m_ObjectID;
        /// <summary>
        /// 起点点号
        /// </summary>
        private string m_QDDH;
        /// <summary>
        /// 终点点号
        /// </summary>
        private string m_ZDDH;
        /// <summary>
        /// 要素补充号
        /// </summary>
        private string m_FGUID;
        /// <summary>
        /// 数据状态
        /// </summary>
        private DataStateType m_pDataState = DataStateType.None;
        /// <summary>
        /// 电力线要素
        /// </summary>
        private IFeature m_Feature;
        #endregion
        #region 属性成员
        /// <summary>
        /// 电力线要素ID
        /// </summary>
        public int ObjectID
        {
            // ObjectID is a plain int that defaults to 0 until set. Nothing checks it against the
            // object ID of the wrapped Feature.
            get { return m_ObjectID; }
            set { m_ObjectID = value; }
        }
        /// <summary>
        /// 起点点号
        /// </summary>
        public string QDDH
        {
            // QDDH and ZDDH are stored exactly as given, with no check that either is non-empty or
            // that the two differ.
            get { return m_QDDH; }
            set { m_QDDH = value; }
        }
        /// <summary>
        /// 终点点号
        /// </summary>
        public string ZDDH
        {
            get { return m_ZDDH; }
            set { m_ZDDH = value; }
        }
        /// <summary>
        /// 要素补充号
        /// </summary>
        public string FGUID
        {
            // FGUID is an unchecked string, so duplicates across records are not detected here.
            get { return m_FGUID; }
            set { m_FGUID = value; }
        }
        /// <summary>
        /// 数据状态
        /// </summary>
        public DataStateType DataState
        {
            // A new record starts as DataStateType.None and keeps that state until a caller
            // changes it.
            get { return m_pDataState; }
            set { m_pDataState = value; }
        }
        /// <summary>
        /// This holds the IFeature reference exactly as assigned and is null until set. The
        /// ObjectID, QDDH, ZDDH and FGUID values above are not refreshed from it automatically.
        /// </summary>
        public IFeature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }
        #endregion
    }
    /// <summary>
    /// 井点要素类
    /// </summary>
    public class PointDataClass
    {
        #region 内部变量
        /// <summary>
        /// 要素ID
        /// </summary>
        private int m_ObjectID;
        /// <summary>
        /// 管点点号
        /// </summary>
        private string m_GDBH;
        /// <summary>
        /// 物探点号
        /// </summary>
        private string m_WTDH;
        /// <summary>
        /// 要素补充号
        /// </summary>
        private string m_FGUID;
        /// <summary>
        ///数据状态
        /// </summary>
        private DataStateType m_pDataState = DataStateType.None;
        /// <summary>
        /// 井点要素
        /// </summary>
        private IFeature m_Feature;

        #endregion

        #region 属性接口
        /// <summary>
        /// 井点要素ID
        /// </summary>
        public int ObjectID
        {
            // The setter is declared before the getter here, which makes no difference to
            // behaviour.
            set { m_ObjectID = value; }
            get { return m_ObjectID; }
        }
        /// <summary>
        /// 管点点号
        /// </summary>
        public string GDBH
        {
            // GDBH and WTDH are independent strings, and nothing links either one to the wrapped
            // Feature's attributes.
            set { m_GDBH = value; }
            get { return m_GDBH; }
        }
        /// <summary>
        /// 物探点号
        /// </summary>
        public string WTDH
        {
            set { m_WTDH = value; }
            get { return m_WTDH; }
        }
        /// <summary>
        /// 要素补偿号
        /// </summary>
        public string FGUID
        {
            set { m_FGUID = value; }
            get { return m_FGUID; }
        }
        /// <summary>
        /// 数据状态
        /// </summary>
        public DataStateType DataState
        {
            // This has the same default as the line record: DataStateType.None until set.
            get { return m_pDataState; }
            set { m_pDataState = value; }
        }
        /// <summary>
        /// This stores the point's IFeature reference as given. It is null until assigned, and the
        /// other properties are not derived from it.
        /// </summary>
        public IFeature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }
        #endregion
    }
    /// <summary>
    /// 检查字段类型
    /// </summary>
    class CheckField
    {
        #region 内部变量
        /// <summary>
        /// The layer name and field name are held as separate strings, and both are null until set.
        /// </summary>
        private string m_LAYERNAME;
        private string m_FIELDNAME;
        #endregion
        #region 属性
        /// <summary>
        /// The pair is not checked against any real layer or field, so a mistyped name is stored
        /// without complaint.
        /// </summary>
        public string LAYERNAME
        {
            get { return m_LAYERNAME; }
            set { m_LAYERNAME = value; }
        }
        public string FIELDNAME
        {
            get { return m_FIELDNAME; }
            set { m_FIELDNAME = value; }
        }
        #endregion
    }
}
