/*
 * Holds plain in-memory data around ArcGIS geodatabase features. One class groups six feature
 * class references as line and point pairs, and another groups four lists of line and point
 * records. Two record classes pair a feature's identifying strings with its IFeature. No member
 * runs any logic: every property only reads or writes its backing field, so callers fill and read
 * these objects in any order, and nothing checks that the lists and the feature classes agree.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;

namespace PelvaLix
{
    /// <summary>
    /// Groups three line/point pairs of feature classes. All six start null and nothing here opens
    /// or validates them, so a caller must assign each one before any code reads it.
    /// </summary>
    class GXGroupCass
    {
        #region 要素类定义
        private IFeatureClass m_LineFeatureClass;
        /// <summary>
        /// 线状要素类
        /// </summary>
        public IFeatureClass LineFeatureClass
        {
            get { return m_LineFeatureClass; }
            // Stores the caller's reference as is; replacing it does nothing to the previously
            // held feature class.
            set { m_LineFeatureClass = value; }
        }

        private IFeatureClass m_PointFeatureClass;
        /// <summary>
        /// 点要素类
        /// </summary>
        public IFeatureClass PointFeatureClass
        {
            get { return m_PointFeatureClass; }
            set { m_PointFeatureClass = value; }
        }

        private IFeatureClass m_UpdateLineFeatureClass;
        /// <summary>
        /// 更改线状要素类
        /// </summary>
        public IFeatureClass UpdateLineFeatureClass
        {
            get { return m_UpdateLineFeatureClass; }
            set { m_UpdateLineFeatureClass = value; }
        }

        private IFeatureClass m_UpdatePointFeatureClass;
        /// <summary>
        /// 更改点状征要素类
        /// </summary>
        public IFeatureClass UpdatePointFeatureClass
        {
            get { return m_UpdatePointFeatureClass; }
            set { m_UpdatePointFeatureClass = value; }
        }

        private IFeatureClass m_HisLineFeatureClass;
        /// <summary>
        /// 历史更改线状要素类
        /// </summary>
        public IFeatureClass HisLineFeatureClass
        {
            get { return m_HisLineFeatureClass; }
            set { m_HisLineFeatureClass = value; }
        }
        private IFeatureClass m_HisPointFeatureClass;
        /// <summary>
        /// 历史更改点状征要素类
        /// </summary>
        public IFeatureClass HisPointFeatureClass
        {
            get { return m_HisPointFeatureClass; }
            set { m_HisPointFeatureClass = value; }
        }
    #endregion
    }
    /// <summary>
    /// 地形数据类
    /// </summary>
    class GXDataClass
    {
        /// <summary>
        /// Free-form string that starts null; no code here limits which values it may hold.
        /// </summary>
        private string m_Type;
        /// <summary>
        /// 类型
        /// </summary>
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// 线状地形数据集
        /// </summary>
        public List<LineDataClass> LineDataList
        {
            // Backed by a field initialized to an empty list, so a new instance returns an empty,
            // non-null list until a setter replaces it.
            get { return m_LineDataList; }
            // Accepts any list, including null, which replaces the initial empty list; after a
            // set, callers cannot assume the getter is non-null.
            set { m_LineDataList = value; }
        }
        /// <summary>
        /// 点状征数据集
        /// </summary>
        public List<PointDataClass> PointDataList
        {
            get { return m_PointDataList; }
            set { m_PointDataList = value; }
        }
        /// <summary>
        /// 更改线状地形数据集
        /// </summary>
        public List<LineDataClass> UpdateLineDataList
        {
            // The update lists are separate list objects from LineDataList and PointDataList, so
            // adding a record to one does not show it in the other, although the same record
            // object may be put in both.
            get { return m_UpdateLineDataList; }
            set { m_UpdateLineDataList = value; }
        }
        /// <summary>
        /// 更改点状征数据集
        /// </summary>
        public List<PointDataClass> UpdatePointDataList
        {
            get { return m_UpdatePointDataList; }
            set { m_UpdatePointDataList = value; }
        }
        /// <summary>
        /// 线状数据信息列表
        /// </summary>
        private List<LineDataClass> m_LineDataList = new List<LineDataClass>();
        /// <summary>
        /// 征信息列表
        /// </summary>
        private List<PointDataClass> m_PointDataList = new List<PointDataClass>();
        /// <summary>
        /// 更改线状信息列表
        /// </summary>
        private List<LineDataClass> m_UpdateLineDataList = new List<LineDataClass>();
        /// <summary>
        /// 更改征信息列表
        /// </summary>
        private List<PointDataClass> m_UpdatePointDataList = new List<PointDataClass>();
    }
    /// <summary>
    /// 线编码对象类
    /// </summary>
    class LineDataClass
    {
        /// <summary>
        /// Kept as a string rather than an integer, so any comparison of these values is of text:
        /// "10" sorts before "9".
        /// </summary>
        private string m_ObjectID;
        /// <summary>
        /// ObjectID
        /// </summary>
        public string ObjectID
        {
            get { return m_ObjectID; }
            set { m_ObjectID = value; }
        }

        private string m_QDDH;
        /// <summary>
        /// 起点点号
        /// </summary>
        public string QDDH
        {
            get { return m_QDDH; }
            set { m_QDDH = value; }
        }
        private string m_ZDDH;
        /// <summary>
        /// 终点点号
        /// </summary>
        public string ZDDH
        {
            get { return m_ZDDH; }
            set { m_ZDDH = value; }
        }
        /// <summary>
        /// Nothing here checks that this value is unique or non-empty.
        /// </summary>
        private string m_FGUID; 
        /// <summary>
        /// 要素全局编号
        /// </summary>
        public string FGUID
        {
            get { return m_FGUID; }
            set { m_FGUID = value; }
        }

        /// <summary>
        /// Holds a reference to the IFeature object itself, not a copy of its attributes, so the
        /// strings above can drift from the feature's current values if either side changes.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IFeature m_Feature;
        /// <summary>
        /// 要素
        /// </summary>
        public ESRI.ArcGIS.Geodatabase.IFeature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }
    }
    /// <summary>
    /// 征对象类
    /// </summary>
    class PointDataClass
    {
        /// <summary>
        /// Mirrors LineDataClass, with GDBH and WTDH in place of the two endpoint numbers.
        /// </summary>
        private string m_ObjectID;
        /// <summary>
        /// ObjectID
        /// </summary>
        public string ObjectID
        {
            get { return m_ObjectID; }
            set { m_ObjectID = value; }
        }
        private string m_GDBH;
        /// <summary>
        /// 管点编号
        /// </summary>
        public string GDBH
        {
            get { return m_GDBH; }
            set { m_GDBH = value; }
        }
        private string m_WTDH;
        /// <summary>
        /// 物探点号
        /// </summary>
        public string WTDH
        {
            get { return m_WTDH; }
            set { m_WTDH = value; }
        }
        /// <summary>
        /// As in LineDataClass, nothing here checks that this value is unique or non-empty.
        /// </summary>
        private string m_FGUID; 
        /// <summary>
        /// 要素全局编号
        /// </summary>
        public string FGUID
        {
            get { return m_FGUID; }
            set { m_FGUID = value; }
        }

        /// <summary>
        /// Starts null and is never set by this class, so it stays null until a caller assigns it.
        /// </summary>
        private ESRI.ArcGIS.Geodatabase.IFeature m_Feature;
        /// <summary>
        /// 要素
        /// </summary>
        public ESRI.ArcGIS.Geodatabase.IFeature Feature
        {
            get { return m_Feature; }
            set { m_Feature = value; }
        }
    }
}
