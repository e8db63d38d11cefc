/*
 * Holds one pipe point's attributes as a mutable record. Each property is a plain get/set pair
 * over its own private field, with no validation, conversion or side effects. Besides the
 * attribute values, it keeps a feature layer, a feature, a Checked flag and an error type.
 * DisplayName gives captions to the three properties that carry it, for UI that reads
 * System.ComponentModel attributes.
 */
using System;
using ESRI.ArcGIS.Carto;
using Elredex.GIS.Desktop.Utility;
using ESRI.ArcGIS.Geodatabase;
using System.ComponentModel;
using ESRI.ArcGIS.Geometry;
namespace Elredex.Pipe.BaseBusiness
{
    /// <summary>
    /// 管点实体
    /// </summary>
    public class PipePointClass
    {
        private string tcmc;
        /// <summary>
        /// Only this property, ErrorType and GDBH carry a DisplayName; the rest appear under their
        /// property names in grids that read these attributes.
        /// </summary>
        [DisplayName("图层名称")]
        public string TCMC
        {
            get { return tcmc; }
            set { tcmc = value; }
        }

        /// <summary>
        /// A free string rather than an enum, so any text can be stored and callers must agree on
        /// the values.
        /// </summary>
        private string errorType;
        [DisplayName("错误类型")]
        public string ErrorType
        {
            get { return errorType; }
            set { errorType = value; }
        }


        /// <summary>
        /// Holds whatever layer reference is assigned; nothing here ties it to pFeature, so the two
        /// are set independently.
        /// </summary>
        private IFeatureLayer _pFeatureLayer;

        public IFeatureLayer pFeatureLayer
        {
            get { return _pFeatureLayer; }
            set { _pFeatureLayer = value; }
        }

        /// <summary>
        /// Stays null until set; no property in this class is filled from it, so the attribute
        /// values must be assigned separately.
        /// </summary>
        private IFeature m_pFeature;

        public IFeature pFeature
        {
            get { return m_pFeature; }
            set { m_pFeature = value; }
        }

        private String msfs;
        public String MSFS
        {
            get { return msfs; }
            set { msfs = value; }
        }
        private String fw;
        public String FW
        {
            get { return fw; }
            set { fw = value; }
        }
        #region
        /// <summary>
        /// Defaults to false. Every bool, int, Double and DateTime field here starts at its type's
        /// default, so an unset value cannot be told from a real zero.
        /// </summary>
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }
        }

        /// <summary>
        /// A plain int copied in by the caller; changing it does not change pFeature.
        /// </summary>
        private int _OBJECTID;

        public int OBJECTID
        {
            get { return _OBJECTID; }
            set { _OBJECTID = value; }
        }

        /// <summary>
        /// Stored as given; nothing checks that it is unique or non-empty.
        /// </summary>
        private String _GDBH;
        [DisplayName("管点编号")]
        public String GDBH
        {
            get { return _GDBH; }
            set { _GDBH = value; }
        }
        private String _TSDH;

        public String TSDH
        {
            get { return _TSDH; }
            set { _TSDH = value; }
        }

        private String _WTDH;

        public String WTDH
        {
            get { return _WTDH; }
            set { _WTDH = value; }
        }

        private String _CLDH;

        public String CLDH
        {
            get { return _CLDH; }
            set { _CLDH = value; }
        }
        /// <summary>
        /// XZB and YZB are separate Doubles, not a geometry, and both start at 0.
        /// </summary>
        private Double _XZB;

        public Double XZB
        {
            get { return _XZB; }
            set { _XZB = value; }
        }

        private Double _YZB;

        public Double YZB
        {
            get { return _YZB; }
            set { _YZB = value; }
        }

        /// <summary>
        /// Backs DMGC despite its name, so a search for a DMGC field finds nothing.
        /// </summary>
        private Double _Z;

        public Double DMGC
        {
            get { return _Z; }
            set { _Z = value; }
        }

        private String _TZ;

        public String TZ
        {
            get { return _TZ; }
            set { _TZ = value; }
        }
        private String _FSW;

        public String FSW
        {
            get { return _FSW; }
            set { _FSW = value; }
        }
        private Double _JDMS;

        public Double JDMS
        {
            get { return _JDMS; }
            set { _JDMS = value; }
        }
        private String _JGLX;

        public String JGLX
        {
            get { return _JGLX; }
            set { _JGLX = value; }
        }
        private String _JGGG;

        public String JGGG
        {
            get { return _JGGG; }
            set { _JGGG = value; }
        }
        private String _JGCZ;

        public String JGCZ
        {
            get { return _JGCZ; }
            set { _JGCZ = value; }
        }

        private String _GCBH;

        public String GCBH
        {
            get { return _GCBH; }
            set { _GCBH = value; }
        }
        private String _GCLB;

        public String GCLB
        {
            get { return _GCLB; }
            set { _GCLB = value; }
        }
        private String _YSDM;

        public String YSDM
        {
            get { return _YSDM; }
            set { _YSDM = value; }
        }
        private String _TFH;

        public String TFH
        {
            get { return _TFH; }
            set { _TFH = value; }
        }
        private String _KCDW;

        public String KCDW
        {
            get { return _KCDW; }
            set { _KCDW = value; }
        }
        /// <summary>
        /// CLSJ and JSRQ are DateTime and read as DateTime.MinValue when unset, while RKSJ and GXSJ
        /// below are kept as strings with no parsing.
        /// </summary>
        private DateTime _CLSJ;

        public DateTime CLSJ
        {
            get { return _CLSJ; }
            set { _CLSJ = value; }
        }
        private String _QSDW;

        public String QSDW
        {
            get { return _QSDW; }
            set { _QSDW = value; }
        }
        private DateTime _JSRQ;

        public DateTime JSRQ
        {
            get { return _JSRQ; }
            set { _JSRQ = value; }
        }
        private String _SJLY;

        public String SJLY
        {
            get { return _SJLY; }
            set { _SJLY = value; }
        }
        private String _HQSJ;

        public String HQSJ
        {
            get { return _HQSJ; }
            set { _HQSJ = value; }
        }

        private String _PXJDH;

        public String PXJDH
        {
            get { return _PXJDH; }
            set { _PXJDH = value; }
        }

        private Double _PJ;

        public Double PJ
        {
            get { return _PJ; }
            set { _PJ = value; }
        }

        /// <summary>
        /// 旋转角度
        /// </summary>
        private Double _XZJD;

        public Double XZJD
        {
            get { return _XZJD; }
            set { _XZJD = value; }
        }

        private String _SZWZ;

        public String SZWZ
        {
            get { return _SZWZ; }
            set { _SZWZ = value; }
        }

        private String _GDFC;
        /// <summary>
        /// 管点分层
        /// </summary>
        public String GDFC
        {
            get { return _GDFC; }
            set { _GDFC = value; }
        }

        private String _RKSJ;
        /// <summary>
        /// 建库时间
        /// </summary>
        public String RKSJ
        {
            get { return _RKSJ; }
            set { _RKSJ = value; }
        }

        private String _GXSJ;
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public String GXSJ
        {
            get { return _GXSJ; }
            set { _GXSJ = value; }
        }

        /// <summary>
        /// An int rather than a bool, so any integer can be stored; nothing here limits it to 0 or
        /// 1.
        /// </summary>
        private int _SFLY;
        /// <summary>
        /// 是否路由
        /// </summary>
        public int SFLY
        {
            get { return _SFLY; }
            set { _SFLY = value; }
        }

        private String _GXZT;
        /// <summary>
        /// 管线状态
        /// </summary>
        public String GXZT
        {
            get { return _GXZT; }
            set { _GXZT = value; }
        }

        private String _WYBS;

        public String WYBS
        {
            get { return _WYBS; }
            set { _WYBS = value; }
        }

        /// <summary>
        /// Like the other string fields, it stays null until assigned, so readers must allow for
        /// null.
        /// </summary>
        private String _BZ;

        public String BZ
        {
            get { return _BZ; }
            set { _BZ = value; }
        }
        #endregion
    }
}
