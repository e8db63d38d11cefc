/*
 * Pipe rule helper for the clearance tools: the constructor loads three rule tables, and the
 * public methods turn a pipe feature into a PipeJJInfo and look up required distances. DataDis
 * resolves the layer's attribute field names through Chi2EngConversion, reads depths, elevations,
 * diameter, burial mode and pressure, and parses the diameter text into numeric sizes. GetCZGJGF
 * and GetSPGJGF map each pipe's ParentKind, burial mode and, for horizontal rules, pressure and
 * size, to a row code and a column code of the vertical or horizontal table; GetFTGJGF reads the
 * road-crossing table. IntersetPointElevDis and AnalysePointWithPolyLine work only on the
 * features' shapes.
 */
#region 命名空间引用
using System;
using System.Collections.Generic;
using System.Data;
using ESRI.ArcGIS.Carto;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ZenroZo.Utility;
using ZenroZo.FrameWork;
using ComStructEnumLib;
#endregion

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// 获取pipe基本数据
    /// </summary>
    public class getPipeJJInfo
    {
        /// <summary>
        /// Rule tables loaded once by the constructor: vertical distances from Pipe_CZJJ,
        /// horizontal from Pipe_SPJJ and road crossing from Pipe_FTSD; each is searched by its
        /// pipecode column, with other codes used as column names.
        /// </summary>
        private DataTable m_CZJJDT;
        private DataTable m_SPJJDT;
        private DataTable m_FTJJDT;
        public getPipeJJInfo()
        {
            InitTab();
        }

        private void InitTab()
        {
            try
            {
                // The tables load in order inside one try, so if one query throws, the tables
                // after it stay null and only the message box reports it; the instance is still
                // created.
                m_CZJJDT = new DataTable();
                string m_strSQL = "select * from Pipe_CZJJ";

                m_CZJJDT = DbUtil.GetInstance.GetDBTable(m_strSQL);


                m_SPJJDT = new DataTable();
                m_strSQL = "select * from Pipe_SPJJ";

                m_SPJJDT = DbUtil.GetInstance.GetDBTable(m_strSQL);


                m_FTJJDT = new DataTable();
                m_strSQL = "select * from Pipe_FTSD";

                m_FTJJDT = DbUtil.GetInstance.GetDBTable(m_strSQL);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Source + " : " + ex.Message);
            }
        }

        /// <summary>
        /// 根据要素得到要素的管线信息
        /// </summary>
        /// <param name="pFeature"></param>
        /// <returns></returns>
        public PipeJJInfo DataDis(IFeature pFeature)
        {
            PipeJJInfo pInfo = new PipeJJInfo();
            string StartDeepField, EndDeepField, StartElevField, EndElevField, PipeDiameterField, BuryWayField, PressureField, S_PointField, E_PointField;

            // Numbers default to 0 and text to empty, so a missing or blank attribute reads as 0
            // or empty rather than failing.
            double SDeep = 0, SEleV = 0, SSurEleV = 0;
            double EDeep = 0, EEleV = 0, ESurEleV = 0;

            //点号
            string S_Point = ""; string E_Point = "";

            string D_S = "";
            double PipeHight = 0, PipeWight = 0;
            string PipeKind = "";
            string D_Type = "";
            string Pressure = "";

            //去掉后缀，保留图层简称，不识别空间参考
            IDataset dataset = pFeature.Class as IDataset;
            // Upper-cased browse name with ComClass.SdeSeverPre removed; this name keys the
            // Chi2EngConversion lookups and becomes LayerNameChin.
            string LayerName = dataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            // 得到数据库分类元组名称
            string Databaseid = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(LayerName);
            // 得到图层英文名称
            string layerName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(LayerName, "LAYERENGNAME");

            //不处理管线注记图层
            try
            {
                // Annotation layers return the empty PipeJJInfo at once; an exception from this
                // lookup is swallowed and PipeKind stays empty.
                PipeKind = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(LayerName, "PipeKind");

                if (PipeKind == "注记")
                    return pInfo;
            }
            catch
            { }
            // 得到要素的属性字段名
            StartDeepField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", layerName, Databaseid);
            EndDeepField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", layerName, Databaseid);
            StartElevField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", layerName, Databaseid);
            EndElevField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", layerName, Databaseid);
            PipeDiameterField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", layerName, Databaseid);
            BuryWayField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("埋设方式", layerName, Databaseid);
            PressureField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("压力值", layerName, Databaseid);
            //点号
            S_PointField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点点号", layerName, Databaseid);
            E_PointField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点点号", layerName, Databaseid);

            // Each attribute is read only when it is neither DBNull nor an empty string; otherwise
            // its default stays in place.
            try
            {
                //点号
                if (pFeature.get_Value(pFeature.Fields.FindField(S_PointField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(S_PointField)).ToString() != "")
                    S_Point = pFeature.get_Value(pFeature.Fields.FindField(S_PointField)).ToString();
                if (pFeature.get_Value(pFeature.Fields.FindField(E_PointField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(E_PointField)).ToString() != "")
                    E_Point = pFeature.get_Value(pFeature.Fields.FindField(E_PointField)).ToString();
                if (pFeature.get_Value(pFeature.Fields.FindField(StartDeepField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(StartDeepField)).ToString() != "")
                    SDeep = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(StartDeepField)));
                if (pFeature.get_Value(pFeature.Fields.FindField(EndDeepField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(EndDeepField)).ToString() != "")
                    EDeep = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(EndDeepField)));
                if (pFeature.get_Value(pFeature.Fields.FindField(StartElevField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(StartElevField)).ToString() != "")
                    SEleV = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(StartElevField)));
                if (pFeature.get_Value(pFeature.Fields.FindField(EndElevField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(EndElevField)).ToString() != "")
                    EEleV = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(EndElevField)));
                // Surface elevation is pipe elevation plus depth, e.g. elevation 8.2 and depth 1.5
                // give 9.7; with both fields blank it is 0.
                SSurEleV = SEleV + SDeep;
                ESurEleV = EEleV + EDeep;
                // The diameter is parsed only if the layer has the field; its raw text is kept in
                // D_S for display, and blank text gives zero sizes.
                if (pFeature.Fields.FindField(PipeDiameterField) != -1)
                {
                    D_S = pFeature.get_Value(pFeature.Fields.FindField(PipeDiameterField)).ToString();
                    if (D_S.Trim() == "")
                    {
                        PipeWight = 0;
                        PipeHight = 0;
                    }
                    else
                    {
                        // Text before a plus sign is kept, then split on X: 400X300+2 becomes
                        // 400X300, giving PipeWight 300 and PipeHight 400, scaled to 0.3 and 0.4;
                        // with no X, IndexOf returns -1 and the whole text sets both sizes.
                        if (D_S.Contains("+"))
                        {
                            string str = D_S.Remove(D_S.IndexOf("+"));
                            PipeWight = Convert.ToDouble(str.Remove(0, str.IndexOf("X") + 1));
                            // Every size above 10 is divided by 1000, so 600 becomes 0.6 while 0.6
                            // or exactly 10 is kept as is.
                            if (PipeWight > 10)
                            {
                                PipeWight = PipeWight / 1000;
                            }
                            if (str.Contains("X"))
                            {
                                PipeHight = Convert.ToDouble(str.Substring(0, str.IndexOf("X")));
                            }
                            else
                            {
                                PipeHight = Convert.ToDouble(str);
                            }
                            if (PipeHight > 10)
                            {
                                PipeHight = PipeHight / 1000;
                            }
                        }
                        else if (D_S.Contains("X"))
                        {
                            PipeWight = Convert.ToDouble(D_S.Remove(0, D_S.IndexOf("X") + 1));
                            if (PipeWight > 10)
                            {
                                PipeWight = PipeWight / 1000;
                            }
                            PipeHight = Convert.ToDouble(D_S.Substring(0, D_S.IndexOf("X")));
                            if (PipeHight > 10)
                            {
                                PipeHight = PipeHight / 1000;
                            }
                        }
                        else if (D_S.Contains("*"))
                        {
                            // Same split as the X form, using an asterisk as separator.
                            PipeWight = Convert.ToDouble(D_S.Remove(0, D_S.IndexOf("*") + 1));
                            if (PipeWight > 10)
                            {
                                PipeWight = PipeWight / 1000;
                            }
                            PipeHight = Convert.ToDouble(D_S.Substring(0, D_S.IndexOf("*")));
                            if (PipeHight > 10)
                            {
                                PipeHight = PipeHight / 1000;
                            }
                        }
                        else
                        {
                            // A single number sets both sizes, e.g. 600 gives 0.6 for each.
                            PipeWight = Convert.ToDouble(D_S);
                            if (PipeWight > 10)
                            {
                                PipeWight = PipeWight / 1000;
                            }
                            PipeHight = Convert.ToDouble(D_S);
                            if (PipeHight > 10)
                            {
                                PipeHight = PipeHight / 1000;
                            }
                        }

                    }
                }
                // D_Type keeps the raw burial value; GetD_TypeKind below turns a numeric code into
                // text for D_TypeKind.
                if (pFeature.get_Value(pFeature.Fields.FindField(BuryWayField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(BuryWayField)).ToString() != "")
                    D_Type = pFeature.get_Value(pFeature.Fields.FindField(BuryWayField)).ToString();
                if (pFeature.get_Value(pFeature.Fields.FindField(PressureField)) != DBNull.Value && pFeature.get_Value(pFeature.Fields.FindField(PressureField)).ToString() != "")
                    Pressure = pFeature.get_Value(pFeature.Fields.FindField(PressureField)).ToString();

                // For this kind the layer does not give the pipe type, so the kind is read from
                // the feature's own type field and the parent code comes from the layer name found
                // for that kind.
                if (PipeKind == "规划")
                {
                    string FPipeKindField = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管线类型", LayerName);
                    PipeKind = pFeature.get_Value(pFeature.Fields.FindField(FPipeKindField)).ToString();
                    string Playername = Chi2EngConversion.GetInstance.GetLayerFullNameFromKind(PipeKind);
                    pInfo.ParentKind = Chi2EngConversion.GetInstance.GetPipeParentCode(Playername);
                }
                else
                {
                    // ParentKind is the code the rule methods below switch on; codes they do not
                    // list map to UnKnow.
                    pInfo.ParentKind = Chi2EngConversion.GetInstance.GetPipeParentCode(LayerName);
                }
                pInfo.S_Point = S_Point;
                pInfo.E_Point = E_Point;
                pInfo.StartDeep = SDeep;
                pInfo.StartElev = SEleV;
                pInfo.StartSurElev = SSurEleV;
                pInfo.EndDeep = EDeep;
                pInfo.EndElev = EEleV;
                pInfo.EndSurElev = ESurEleV;
                // PipeHight receives the value parsed after the separator and PipeWight the one
                // before it; CZJJ_Analyse uses PipeHight for vertical adjustment and the
                // horizontal rules use PipeWight as size.
                pInfo.PipeHight = PipeWight;
                pInfo.PipeWight = PipeHight;
                pInfo.PipeKind = PipeKind;
                pInfo.LayerNameChin = LayerName;
                pInfo.D_Type = D_Type;
                pInfo.D_TypeKind = GetD_TypeKind(D_Type);
                pInfo.D_S = D_S;
                pInfo.Pressure = Pressure;
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Source + " : " + ex.Message);
            }

            // Never returns null; on failure the error is shown and the fields keep their
            // constructor defaults.
            return pInfo;
        }

        /// <summary>
        /// 得到垂直规范值
        /// </summary>
        /// <param name="ParentType1">第一条管线大类</param>
        /// <param name="DKind1">第一条管线铺设方式</param>
        /// <param name="ParentType2">第二条管线大类</param>
        /// <param name="DKind2">第二条管线铺设方式</param>
        /// <returns></returns>
        public string GetCZGJGF(string ParentType1, string DKind1, string ParentType2, string DKind2)
        {
            // Worked example: a DL pipe with blank burial mode over a JS pipe maps to row DL1 and
            // column JS; the cell text is returned as is, and a blank cell or an unknown kind
            // yields 可以为任意.
            string CZGJGFvalue;
            string Kind1 = GetPipeFeatureCZKind(ParentType1, DKind1);
            string Kind2 = GetPipeFeatureCZKind(ParentType2, DKind2);
            if (Kind1 == "UnKnow" || Kind2 == "UnKnow")
            {
                return "可以为任意";
            }
            // Requires a row with this pipecode and a column named Kind2; otherwise dr[0] or the
            // column index throws.
            DataRow[] dr = m_CZJJDT.Select("pipecode='" + Kind1 + "'");
            CZGJGFvalue = dr[0][Kind2].ToString();
            if (CZGJGFvalue.Trim() == "")
            {
                CZGJGFvalue = "可以为任意";
            }
            return CZGJGFvalue;
        }


        /// <summary>
        /// 得到水平规范
        /// </summary>
        /// <param name="pJJDataDis1"></param>
        /// <param name="pJJDataDis2"></param>
        /// <returns></returns>
        public string GetSPGJGF(PipeJJInfo pJJDataDis1, PipeJJInfo pJJDataDis2)
        {
            // Two gas pipes bypass the table: 0.5 if either PipeWight exceeds 0.3, else 0.4, e.g.
            // sizes 0.3 and 0.2 give 0.4.
            if (pJJDataDis1.ParentKind == "RQ" && pJJDataDis2.ParentKind == "RQ")
            {
                if (pJJDataDis1.PipeWight > 0.3 || pJJDataDis2.PipeWight > 0.3)
                {
                    return "0.5";
                }
                else
                {
                    return "0.4";
                }
            }
            else
            {
                string SPGJGFvalue;
                string Kind1 = GetPipeFeatureSPKind(pJJDataDis1.ParentKind, pJJDataDis1.D_Type, pJJDataDis1.Pressure, pJJDataDis1.PipeWight);
                string Kind2 = GetPipeFeatureSPKind(pJJDataDis2.ParentKind, pJJDataDis2.D_Type, pJJDataDis2.Pressure, pJJDataDis2.PipeWight);
                // Unlike the vertical rule, an unknown kind here returns 0, while a blank table
                // cell still returns 可以为任意.
                if (Kind1 == "UnKnow" || Kind2 == "UnKnow")
                {
                    return "0";
                }
                DataRow[] dr = m_SPJJDT.Select("pipecode='" + Kind1 + "'");
                SPGJGFvalue = dr[0][Kind2].ToString();
                if (SPGJGFvalue.Trim() == "")
                {
                    SPGJGFvalue = "可以为任意";
                }
                return SPGJGFvalue;
            }
        }

        /// <summary>
        /// 求两条线段端点到另一条线段的最近点
        /// </summary>
        /// <param name="firstPolyline">第一条线段</param>
        /// <param name="secondPolyline">第二条线段</param>
        /// <param name="FromPoint">最近距离的端点</param>
        /// <param name="ToPoint">另一条线段上的最近点</param>
        /// <param name="distance">最近距离</param>
        public void AnalysePointWithPolyLine(IPolyline firstPolyline, IPolyline secondPolyline, out IPoint FromPoint, out IPoint ToPoint, out double distance)
        {
            // distance starts at 9999999 and each endpoint check replaces the result only when
            // strictly closer, so ties keep the earlier endpoint, and if all distances exceed the
            // start value both output points stay new empty points.
            double pPct = 0;
            bool pBRigh = true;
            double pDist = 0;
            IPoint pnewPoint = new PointClass();
            distance = 9999999;
            FromPoint = new PointClass();
            ToPoint = new PointClass();
            //第一条起始端IPoint
            secondPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, firstPolyline.FromPoint, true, pnewPoint, ref pPct, ref pDist, ref pBRigh);
            if (pDist < distance)
            {
                distance = pDist;
                FromPoint = firstPolyline.FromPoint;
                ToPoint = pnewPoint;
            }
            //第一条结尾端IPoint
            pnewPoint = new PointClass();
            // A new point object before each query keeps the ToPoint stored by an earlier check
            // from being overwritten by this query's output.
            secondPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, firstPolyline.ToPoint, true, pnewPoint, ref pPct, ref pDist, ref pBRigh);
            if (pDist < distance)
            {
                distance = pDist;
                FromPoint = firstPolyline.ToPoint;
                ToPoint = pnewPoint;
            }
            //第二条起始端IPoint
            pnewPoint = new PointClass();
            firstPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, secondPolyline.FromPoint, true, pnewPoint, ref pPct, ref pDist, ref pBRigh);
            if (pDist < distance)
            {
                distance = pDist;
                FromPoint = secondPolyline.FromPoint;
                ToPoint = pnewPoint;
            }
            //第二条结尾端IPoint
            pnewPoint = new PointClass();
            firstPolyline.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, secondPolyline.ToPoint, true, pnewPoint, ref pPct, ref pDist, ref pBRigh);
            if (pDist < distance)
            {
                distance = pDist;
                FromPoint = secondPolyline.ToPoint;
                ToPoint = pnewPoint;
            }
        }

        /// <summary>
        /// 计算交点高程差
        /// </summary>
        /// <param name="pFeature1"></param>
        /// <param name="pFeature2"></param>
        /// <param name="pPipeJJInfo1"></param>
        /// <param name="pPipeJJInfo2"></param>
        /// <param name="pPoint"></param>
        /// <returns></returns>
        public double IntersetPointElevDis(IFeature pFeature1, IFeature pFeature2, PipeJJInfo pPipeJJInfo1, PipeJJInfo pPipeJJInfo2, IPoint pPoint, out double pGC, out double tGC)
        {
            // Each pipe's elevation is interpolated linearly between its start and end elevation
            // by the straight-line distance of the point from the line's FromPoint, ignoring any
            // bends.
            IPolyline plineLayer = pFeature1.Shape as IPolyline;
            double Sdis = Global.Distance(plineLayer.FromPoint.X, plineLayer.FromPoint.Y, plineLayer.ToPoint.X, plineLayer.ToPoint.Y);
            double Pdis = Global.Distance(plineLayer.FromPoint.X, plineLayer.FromPoint.Y, pPoint.X, pPoint.Y);
            // Worked example: start 10, end 8, length 100 and the point 25 from the start give 2 ×
            // 75 / 100 = 1.5, so pGC is 9.5; a zero-length line divides by zero in double
            // arithmetic, giving infinity or NaN without an exception.
            double pGCDis = (pPipeJJInfo1.StartElev - pPipeJJInfo1.EndElev) * (Sdis - Pdis) / Sdis;
            pGC = pGCDis + pPipeJJInfo1.EndElev;
            plineLayer = pFeature2.Shape as IPolyline;
            Sdis = Global.Distance(plineLayer.FromPoint.X, plineLayer.FromPoint.Y, plineLayer.ToPoint.X, plineLayer.ToPoint.Y);
            Pdis = Global.Distance(plineLayer.FromPoint.X, plineLayer.FromPoint.Y, pPoint.X, pPoint.Y);
            double tGCDis = (pPipeJJInfo2.StartElev - pPipeJJInfo2.EndElev) * (Sdis - Pdis) / Sdis;
            tGC = tGCDis + pPipeJJInfo2.EndElev;
            // Positive means the first feature is higher at the point; CZJJ_Analyse chooses the
            // upper pipe by this sign.
            double elevDis = pGC - tGC;
            return elevDis;
        }

        /// <summary>
        /// 得到沿地面管线分析的穿越道路规范
        /// </summary>
        /// <param name="pJJDataDis1"></param>
        /// <param name="sidewalk"></param>
        /// <returns></returns>
        public double GetFTGJGF(PipeJJInfo pJJDataDis1, bool sidewalk)//是否是人行道
        {
            // Row is the road type and column the pipe's ParentKind, suffixed for DL, TX and RL;
            // Kind2 is always RXD or CXD, so only an UnKnow parent kind returns 1 early.
            string Kind1 = pJJDataDis1.ParentKind;
            string Kind2;
            if (sidewalk) Kind2 = "RXD";//人行道
            else Kind2 = "CXD"; //车行道
            if (Kind1 == "UnKnow" || Kind2 == "UnKnow") return 1;
            DataRow[] dr = m_FTJJDT.Select("pipecode='" + Kind2 + "'");
            // A DL pipe whose pressure text contains KV with a number above 10 returns 1 without a
            // lookup, e.g. 35kV trims to 35; TrimEnd drops every trailing K or V, and a
            // non-numeric remainder makes double.Parse throw.
            if (Kind1 == "DL"&&pJJDataDis1.Pressure.ToUpper().Contains("KV")) 
            {
                if (double.Parse(pJJDataDis1.Pressure.ToUpper().TrimEnd("KV".ToCharArray())) > 10) 
                {
                    return 1;
                }
            }
            // Burial mode is judged from the D_TypeKind text here: containing 直埋 appends 1,
            // anything else 2, e.g. DL becomes DL1.
            if (Kind1 == "DL" || Kind1 == "TX" || Kind1 == "RL")
            {
                if (pJJDataDis1.D_TypeKind.Contains("直埋"))
                    Kind1 += "1";
                else
                    Kind1 += "2";
            }
            // The cell must hold a number; a blank or text cell makes double.Parse throw.
            double FTJJvalue = double.Parse(dr[0][Kind1].ToString());
            return FTJJvalue;
        }

        /// <summary>
        /// 得到输入的类型
        /// </summary>
        /// <param name="ParentType">管线大类</param>
        /// <param name="DKind">铺设方式</param>
        /// <returns></returns>
        private string GetPipeFeatureCZKind(string ParentType, string DKind)
        {
            // Codes not listed, and a null ParentType, fall to default and return UnKnow, which
            // callers treat as having no rule.
            string Kind = "UnKnow";
            switch (ParentType)
            {
                case "JS":
                    Kind = "JS";
                    break;
                case "PS":
                    Kind = "PS";
                    break;
                case "RQ":
                    Kind = "RQ";
                    break;
                case "RL":
                    Kind = "RL";
                    break;
                case "DL":
                    // Burial mode exactly 直埋 or blank selects the first variant, any other value
                    // the second; DKind must not be null because of Trim.
                    if (DKind == "直埋" || DKind.Trim() == "")
                    {
                        Kind = "DL1";
                    }
                    else
                    {
                        Kind = "DL2";
                    }
                    break;
                case "DX":
                    if (DKind == "直埋" || DKind.Trim() == "")
                    {
                        Kind = "DX1";
                    }
                    else
                    {
                        Kind = "DX2";
                    }
                    break;
                default:
                    break;
            }

            return Kind;
        }

        private string GetD_TypeKind(string D_Type)
        {
            // Codes 0 to 8 become burial-mode text; any other value, including text already stored
            // that way or an empty string, is returned unchanged.
            string strKind = D_Type;
            switch (D_Type)
            {
                case "0":
                    strKind = "直埋";
                    break;
                case "1":
                    strKind = "矩形管沟";
                    break;
                case "2":
                    strKind = "园形管沟";
                    break;
                case "3":
                    strKind = "拱形管沟";
                    break;
                case "4":
                    strKind = "人防";
                    break;
                case "5":
                    strKind = "管块";
                    break;
                case "6":
                    strKind = "套管";
                    break;
                case "7":
                    strKind = "宽度小于1.0米的小通道";
                    break;
                case "8":
                    strKind = "地上管线(包括架空)";
                    break;
                default:
                    break;
            }
            return strKind;
        }

        /// <summary>
        /// 得到水平规范中输入的类型
        /// </summary>
        /// <param name="ParentType"></param>
        /// <param name="DKind"></param>
        /// <param name="pressure"></param>
        /// <returns></returns>
        private string GetPipeFeatureSPKind(string ParentType, string DKind, string pressure, double pipeDia)
        {
            // Size and pressure refine the horizontal row code beyond the vertical mapping: JS
            // splits on a size above 0.2, e.g. 0.3 gives JS1 and 0.2 gives JS2, and RQ splits on
            // the pressure text.
            string Kind = "UnKnow";
            switch (ParentType)
            {
                case "JS":
                    if (pipeDia > 0.2)
                    {
                        Kind = "JS1";
                    }
                    else
                    {
                        Kind = "JS2";
                    }
                    break;
                case "PS":
                    Kind = "PS";
                    break;
                case "RQ":
                    // Only the exact texts 中压 and 高压 select RQ22 and RQ32; any other pressure,
                    // including empty, gives RQ1.
                    if (pressure == "中压")
                    {
                        Kind = "RQ22";
                    }
                    else
                    {
                        if (pressure == "高压")
                        {
                            Kind = "RQ32";
                        }
                        else
                        {
                            Kind = "RQ1";
                        }
                    }
                    break;
                case "RL":
                    if (DKind == "直埋" || DKind.Trim() == "")
                    {
                        Kind = "RL1";
                    }
                    else
                    {
                        Kind = "RL2";
                    }
                    break;
                case "DL":
                    if (DKind == "直埋" || DKind.Trim() == "")
                    {
                        Kind = "DL1";
                    }
                    else
                    {
                        Kind = "DL2";
                    }
                    break;
                case "DX":
                    if (DKind == "直埋" || DKind.Trim() == "")
                    {
                        Kind = "DX1";
                    }
                    else
                    {
                        Kind = "DX2";
                    }
                    break;
                default:
                    break;
            }
            return Kind;
        }
    }
}
