/*
 * Holds one pipe segment's attributes together with the ArcGIS layer and feature they belong to,
 * as plain get/set properties with no logic or validation. The DisplayName attributes on TCMC,
 * QDDH and ZDDH give those properties Chinese captions wherever a component reads them through
 * TypeDescriptor, such as a property grid or a data-bound grid. Other properties show their
 * property names as captions there. The class also carries a selection flag and an error-type text
 * alongside the attributes.
 */
using ZenroZo.FrameWork;
using ZenroZo.Utility;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using System;

namespace Elredex.Pipe.BaseBusiness
{
    /// <summary>
    /// Every property is backed by its own private field, so a new instance has .NET defaults: null
    /// strings and references, 0 numbers, false for Checked and DateTime.MinValue for dates.
    /// </summary>
    public class PipeLineClass
    {
        string tcmc;
        /// <summary>
        /// The caption 图层名称 means layer name; it is shown instead of the property name TCMC.
        /// </summary>
        [System.ComponentModel.DisplayName("图层名称")]
        public string TCMC
        {
            get { return tcmc; }
            set { tcmc = value; }
        }

        string errortype;
        /// <summary>
        /// 错误类型
        /// </summary>
        public string ErrorType
        {
            get { return errortype; }
            set { errortype = value; }
        }

        /// <summary>
        /// The property stores the layer reference it is given; this class neither opens nor
        /// releases the COM object.
        /// </summary>
        ESRI.ArcGIS.Carto.IFeatureLayer pfeaturelayer;
        /// <summary>
        /// 管线图层
        /// </summary>
        public ESRI.ArcGIS.Carto.IFeatureLayer pFeatureLayer
        {
            get { return pfeaturelayer; }
            set { pfeaturelayer = value; }
        }

        /// <summary>
        /// The feature reference is kept as given; nothing here ties it to OBJECTID or the
        /// attribute values, so they stay consistent only if the caller sets them together.
        /// </summary>
        ESRI.ArcGIS.Geodatabase.IFeature pfeature;
        /// <summary>
        /// 管线
        /// </summary>
        public ESRI.ArcGIS.Geodatabase.IFeature pFeature
        {
            get { return pfeature; }
            set { pfeature = value; }
        }

        /// <summary>
        /// The selection flag starts false for each new instance until a caller sets it.
        /// </summary>
        bool IsChecked;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool Checked
        {
            get { return IsChecked; }
            set { IsChecked = value; }
        }

        string fw;
        public string FW
        {
            get { return fw; }
            set { fw = value; }
        }

        /// <summary>
        /// OBJECTID is held as a separate int and is not read from pFeature.
        /// </summary>
        int objid;
        /// <summary>
        /// OBJECTID
        /// </summary>
        public int OBJECTID
        {
            get { return objid; }
            set { objid = value; }
        }

        string gdbh;
        /// <summary>
        /// 管点编号
        /// </summary>
        public string GDBH
        {
            get { return gdbh; }
            set { gdbh = value; }
        }

        string qddh;
        /// <summary>
        /// The attribute sits before the XML doc comment, and it applies to QDDH just as on TCMC;
        /// ZDDH below is laid out the same way.
        /// </summary>
        [System.ComponentModel.DisplayName("起点点号")]
        /// <summary>
        /// 起点点号
        /// </summary>
        public string QDDH
        {
            get { return qddh; }
            set { qddh = value; }
        }

        string zddh;
        [System.ComponentModel.DisplayName("止点点号")]
        /// <summary>
        /// 止点点号
        /// </summary>
        public string ZDDH
        {
            get { return zddh; }
            set { zddh = value; }
        }

        /// <summary>
        /// Depths and elevations are doubles that default to 0.0, so an unset value reads the same
        /// as a measured zero.
        /// </summary>
        double qdms;
        /// <summary>
        /// 起点埋深
        /// </summary>
        public double QDMS
        {
            get { return qdms; }
            set { qdms = value; }
        }

        double zdms;
        /// <summary>
        /// 止点埋深
        /// </summary>
        public double ZDMS
        {
            get { return zdms; }
            set { zdms = value; }
        }

        /// <summary>
        /// The start and end elevations are independent values; no slope or depth relation between
        /// them is computed or checked here.
        /// </summary>
        double qdgc;
        /// <summary>
        /// 起点高程
        /// </summary>
        public double QDGC
        {
            get { return qdgc; }
            set { qdgc = value; }
        }

        double zdgc;
        /// <summary>
        /// 止点高程
        /// </summary>
        public double ZDGC
        {
            get { return zdgc; }
            set { zdgc = value; }
        }

        string cz;
        /// <summary>
        /// 材质
        /// </summary>
        public string CZ
        {
            get { return cz; }
            set { cz = value; }
        }

        string msfs;
        public string MSFS
        {
            get { return msfs; }
            set { msfs = value; }
        }

        string xx;
        /// <summary>
        /// 上下
        /// </summary>
        public string XX
        {
            get { return xx; }
            set { xx = value; }
        }

        /// <summary>
        /// The diameter is kept as text, so any format the source data uses is stored unchanged and
        /// no numeric check is made.
        /// </summary>
        string gj;
        /// <summary>
        /// 管径
        /// </summary>
        public string GJ
        {
            get { return gj; }
            set { gj = value; }
        }

        /// <summary>
        /// The construction date defaults to DateTime.MinValue when never set.
        /// </summary>
        DateTime jsrq;
        /// <summary>
        /// 建设日期
        /// </summary>
        public DateTime JSRQ
        {
            get { return jsrq; }
            set { jsrq = value; }
        }

        string qsdw;
        /// <summary>
        /// 权属单位
        /// </summary>
        public string QSDW
        {
            get { return qsdw; }
            set { qsdw = value; }
        }

        string gcbh;
        /// <summary>
        /// 管线工程编号
        /// </summary>
        public string GCBH
        {
            get { return gcbh; }
            set { gcbh = value; }
        }

        string gclb;
        /// <summary>
        /// 工程类别
        /// </summary>
        public string GCLB
        {
            get { return gclb; }
            set { gclb = value; }
        }

        string tgcz;
        /// <summary>
        /// 特殊工程措施
        /// </summary>
        public string TGCZ
        {
            get { return tgcz; }
            set { tgcz = value; }
        }

        string ysdm;
        /// <summary>
        /// 压力制度（压力管线）
        /// </summary>
        public string YSDM
        {
            get { return ysdm; }
            set { ysdm = value; }
        }

        string ts;
        /// <summary>
        /// 特属管线
        /// </summary>
        public string TS
        {
            get { return ts; }
            set { ts = value; }
        }

        string ylz;
        public string YLZ
        {
            get { return ylz; }
            set { ylz = value; }
        }

        /// <summary>
        /// The total hole count and the used hole count below are independent ints; the class does
        /// not check that the used count is at most the total.
        /// </summary>
        int zks;
        /// <summary>
        /// 总孔数
        /// </summary>
        public int ZKS
        {
            get { return zks; }
            set { zks = value; }
        }

        int yyks;
        /// <summary>
        /// 已用孔数
        /// </summary>
        public int YYKS
        {
            get { return yyks; }
            set { yyks = value; }
        }

        string kcdw;
        /// <summary>
        /// 勘测单位
        /// </summary>
        public string KCDW
        {
            get { return kcdw; }
            set { kcdw = value; }
        }

        /// <summary>
        /// The measurement time is a DateTime, while the warehousing and update times below are
        /// strings, so their format is whatever the caller writes.
        /// </summary>
        DateTime clsj;
        /// <summary>
        /// 测量时间
        /// </summary>
        public DateTime CLSJ
        {
            get { return clsj; }
            set { clsj = value; }
        }

        string syzk;
        /// <summary>
        /// 使用状况
        /// </summary>
        public string SYZK
        {
            get { return syzk; }
            set { syzk = value; }
        }

        /// <summary>
        /// The type is an int code with default 0; its meaning is not defined in this class.
        /// </summary>
        int lx;
        /// <summary>
        /// 类型
        /// </summary>
        public int LX
        {
            get { return lx; }
            set { lx = value; }
        }

        string szwz;
        /// <summary>
        /// 所在位置
        /// </summary>
        public string SZWZ
        {
            get { return szwz; }
            set { szwz = value; }
        }

        string rksj;
        /// <summary>
        /// 入库时间
        /// </summary>
        public string RKSJ
        {
            get { return rksj; }
            set { rksj = value; }
        }

        string gxsj;
        /// <summary>
        /// 更新时间 
        /// </summary>
        public string GXSJ
        {
            get { return gxsj; }
            set { gxsj = value; }
        }

        /// <summary>
        /// An int flag rather than a bool, so values other than 0 and 1 are accepted.
        /// </summary>
        int sfly;
        /// <summary>
        /// 是否录移
        /// </summary>
        public int SFLY
        {
            get { return sfly; }
            set { sfly = value; }
        }

        string gxzt;
        /// <summary>
        /// 更新状态
        /// </summary>
        public string GXZT
        {
            get { return gxzt; }
            set { gxzt = value; }
        }

        /// <summary>
        /// Uniqueness of this identifier is not enforced by the class.
        /// </summary>
        string wybs;
        /// <summary>
        /// 唯一标识
        /// </summary>
        public string WYBS
        {
            get { return wybs; }
            set { wybs = value; }
        }

        string bz;
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ
        {
            get { return bz; }
            set { bz = value; }
        }
    }
}
