/*
 * Builds one pipe's entry in a cross-section table and inserts it into PipeDataArray in order.
 * DataDis maps logical field names through Chi2EngConversion and reads depths, elevations, size
 * text, wall thickness and hole data, turning the 管径 text into two size values. It then moves
 * existing entries up one slot until it finds where the new one belongs. With no road, entries are
 * ordered by distance from the section line's start; with a road, by signed distance from the road
 * crossing. The chosen slot is filled with the crossing point, attributes, an abbreviated parent
 * kind and values from LinearCompute at that point, while IsRightSide gives the side of the road.
 */
using System;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;

using ZenroZo.FrameWork;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace ZenroZo.PipeTools
{
    public class HDMDataDiss
    {
        public HDMDataDiss() { }
        /// <summary>
        /// 横断面数据分析
        /// </summary>
        /// <param name="pRoadFeature"></param>
        /// <param name="pLineFeature"></param>
        /// <param name="pHDMLine"></param>
        /// <param name="Acount"></param>
        /// <param name="m_RoadInfo"></param>
        /// <param name="PipeDataArray"></param>
        /// <param name="pColor">分配颜色，用于区分排序</param>
        /// <returns></returns>
        public PipeHDMInfo[] DataDis(IFeature pRoadFeature, IFeature pLineFeature, IPolyline pHDMLine, int Acount, RoadInfo m_RoadInfo, PipeHDMInfo[] PipeDataArray, string pColor)
        {
            // Acount is the slot for the new entry. Existing entries fill slots 1 to Acount-1, and
            // slot 0 is never read or written, so PipeDataArray needs a length above Acount.
            // m_RoadInfo is read even when pRoadFeature is null.
            IPolyline pPolyline = pLineFeature.Shape as IPolyline;

            IDataset pDataset = pLineFeature.Class as IDataset;

            // This is where the pipe crosses the section line. If the two do not cross, later uses
            // of pPoint throw inside the try and end at the catch message.
            IPoint pPoint = Global.getPointInter(pPolyline, pHDMLine);
            string layerName = pDataset.BrowseName.ToUpper().Replace(ComStructEnumLib.ComClass.SdeSeverPre, "");
            // The database id and English table name come from the layer name and qualify every
            // field lookup below.
            string dbID = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(layerName);
            string tableName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(layerName, "LAYERENGNAME");
            string s_sur_h, s_zxsur_h, s_d_s, s_thick, s_material, s_belong, s_pressure, s_gj, s_cen_deep, s_Size;
            double fCenStart = 0, fCenEnd = 0;
            double fSurStart = 0, fSurEnd = 0, fCenDeep1 = 0, fCenDeep2 = 0;
            string strPressure = "";
            string strGJ = "";
            double strSize = 0;
            double strSize1 = 0;
            bool isRoadFSW = false;
            double fThick = 0;
            string strKongName = "";

            #region 获取横断面数据
            // Chinese logical names are mapped to this table's real fields: start depth, end
            // depth, wall thickness, material, owning unit, pressure, diameter, start and end
            // elevation, and hole position.
            s_cen_deep = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", tableName, dbID);
            s_d_s = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", tableName, dbID);
            s_thick = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("壁厚", tableName, dbID);
            s_material = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("材质", tableName, dbID);
            s_belong = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("权属单位", tableName, dbID);
            s_pressure = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("压力", tableName, dbID);
            s_gj = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", tableName, dbID);

            s_sur_h = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", tableName, dbID);
            s_zxsur_h = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", tableName, dbID);
            s_Size = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("孔位", tableName, dbID);//添加孔位
            try
            {
                // A null or empty depth or elevation value leaves the default of 0.
                if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_cen_deep)) != System.DBNull.Value &&
                    pLineFeature.get_Value(pLineFeature.Fields.FindField(s_cen_deep)).ToString() != "")
                {
                    fCenDeep1 = Convert.ToDouble(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_cen_deep)));
                }
                if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_d_s)) != System.DBNull.Value &&
                    pLineFeature.get_Value(pLineFeature.Fields.FindField(s_d_s)).ToString() != "")
                {
                    fCenDeep2 = Convert.ToDouble(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_d_s)));
                }
                if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_sur_h)) != System.DBNull.Value &&
                    pLineFeature.get_Value(pLineFeature.Fields.FindField(s_sur_h)).ToString() != "")
                {
                    fSurStart = Convert.ToDouble(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_sur_h)));
                }
                if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_zxsur_h)) != System.DBNull.Value &&
                    pLineFeature.get_Value(pLineFeature.Fields.FindField(s_zxsur_h)).ToString() != "")
                {
                    fSurEnd = Convert.ToDouble(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_zxsur_h)));
                }
                // Start and end ground heights: the pipe elevation (起点高程, 终点高程) plus the
                // burial depth at each end; they become Sur_H below.
                fCenStart = fSurStart + fCenDeep1;
                fCenEnd = fSurEnd + fCenDeep2;
                // The pressure, diameter, thickness and hole fields are optional. A field that is
                // absent (-1) keeps its default of "", 0, 0 or "".
                if (pLineFeature.Fields.FindField(s_pressure) != -1)
                {
                    if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_pressure)) != System.DBNull.Value &&
                       pLineFeature.get_Value(pLineFeature.Fields.FindField(s_pressure)).ToString() != "")
                    {
                        strPressure = pLineFeature.get_Value(pLineFeature.Fields.FindField(s_pressure)).ToString();
                    }
                }
                if (pLineFeature.Fields.FindField(s_gj) != -1)
                {
                    strGJ = pLineFeature.get_Value(pLineFeature.Fields.FindField(s_gj)).ToString();
                    // The size text is split by form into strSize (width or main size) and
                    // strSize1 (height). The combined X and + test has to come before the single
                    // tests, or text such as 300X200+400X250 would reach the X branch and fail to
                    // convert. Only uppercase X, Y and Z are recognised.
                    if (strGJ.Trim() == "")
                    {
                        strSize = 0;
                    }
                    else if (strGJ.Contains("X") && strGJ.Contains("+"))//矩形管与电力混合
                    {
                        // Each part between plus signs is WxH. The widths add up and the tallest
                        // height is kept, so 300X200+400X250 gives 700 and 250, and isRoadFSW
                        // stays false.
                        string[] pStrArray = strGJ.Split("+".ToCharArray());
                        double strGJ1 = 0;
                        double strSize2 = 0;
                        for (int j = 0; j < pStrArray.Length; j++)
                        {
                            strGJ1 += Convert.ToDouble(pStrArray[j].Substring(0, pStrArray[j].IndexOf("X")));
                            strSize2 = Convert.ToDouble(pStrArray[j].Substring(pStrArray[j].IndexOf("X") + 1));
                            if (strSize1 < strSize2)
                            {
                                strSize1 = strSize2;
                            }
                        }
                        strSize = strGJ1;
                    }
                    else if (strGJ.Contains("X"))//矩形管规格2000X1500
                    {
                        // 2000X1500 gives 2000 and 1500 and sets isRoadFSW.
                        strSize = Convert.ToDouble(strGJ.Substring(0, strGJ.IndexOf("X")));
                        strSize1 = Convert.ToDouble(strGJ.Substring(strGJ.IndexOf("X") + 1));
                        isRoadFSW = true;
                    }
                    else if (strGJ.Contains("+"))//沟规格800+800
                    {
                        // 800+800 gives 800 and 800 and also sets isRoadFSW.
                        strSize = Convert.ToDouble(strGJ.Substring(0, strGJ.IndexOf("+")));
                        strSize1 = Convert.ToDouble(strGJ.Substring(strGJ.IndexOf("+") + 1));
                        isRoadFSW = true;
                    }
                    else if (strGJ.Contains("Y"))//电力规格2000Y2000
                    {
                        // aYb gives strSize1 = a and strSize = a × b; for example 4Y3 gives 4 and
                        // 12.
                        strSize1 = Convert.ToDouble(strGJ.Substring(0, strGJ.IndexOf("Y")));
                        strSize = strSize1 * Convert.ToDouble(strGJ.Substring(strGJ.IndexOf("Y") + 1));
                    }
                    else if (strGJ.Contains("Z"))//弱电规格2000Z2000
                    {
                        // aZb gives strSize = a and strSize1 = a × b, the reverse of the Y
                        // pairing.
                        strSize = Convert.ToDouble(strGJ.Substring(0, strGJ.IndexOf("Z")));
                        strSize1 = strSize * Convert.ToDouble(strGJ.Substring(strGJ.IndexOf("Z") + 1));
                    }
                    else
                    {
                        // A plain number such as 600 only sets strSize. Any other text throws here
                        // and ends at the catch.
                        strSize = Convert.ToDouble(strGJ);
                        isRoadFSW = false;
                        strSize1 = 0;
                    }
                }
                // Both sizes are divided by 1000 after parsing, so 600 becomes 0.6 and 2000X1500
                // becomes 2 and 1.5. strSize is later stored as text in D_S and strSize1 in
                // FSWHeight.
                strSize = strSize / 1000;
                strSize1 = strSize1 / 1000;
                if (pLineFeature.Fields.FindField(s_thick) != -1)
                {
                    if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_thick)) != System.DBNull.Value &&
                       pLineFeature.get_Value(pLineFeature.Fields.FindField(s_thick)).ToString() != "")
                    {
                        fThick = Convert.ToDouble(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_thick)));
                    }
                }
                if (pLineFeature.Fields.FindField(s_Size) != -1)
                {
                    if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_Size)) != System.DBNull.Value &&
                       pLineFeature.get_Value(pLineFeature.Fields.FindField(s_Size)).ToString() != "")
                    {
                        strKongName = Convert.ToString(pLineFeature.get_Value(pLineFeature.Fields.FindField(s_Size)));
                    }
                }

                // This is an insertion step that walks from slot Acount-1 downward. Each entry
                // that sorts after the new one moves up one slot, and j1 follows it down. The loop
                // stops at the first entry that sorts before the new one or when j reaches Acount,
                // so slot 1 is the lowest slot the new entry can take.
                bool pRightSide = false;
                int j1 = Acount;
                for (int j = 1; j <= Acount; j++)
                {
                    if (pRoadFeature == null)
                    {
                        // With no road, entries are ordered by plain distance from the section
                        // line's FromPoint. A new entry farther away than the one below it stays
                        // above it.
                        if (Acount == 1 || Acount == j) break;
                        //如果横断面是跟管线相关的占绘制的
                        double c1, c2;
                        c1 = Global.Distance(pHDMLine.FromPoint.X, pHDMLine.FromPoint.Y, pPoint.X, pPoint.Y);
                        c2 = Global.Distance(pHDMLine.FromPoint.X, pHDMLine.FromPoint.Y, PipeDataArray[Acount - j].x, PipeDataArray[Acount - j].y);
                        if (c1 > c2)
                        {
                            break;
                        }
                    }
                    else//有道路的
                    {
                        //判断在哪侧
                        IPolyline pRoadLine = pRoadFeature.Shape as IPolyline;
                        // With a road, the distance from the road crossing (InterX, InterY) is
                        // made negative on the left side, so entries run from left to right. For
                        // example, a new pipe 3 units to the left (−3) moves below an entry 2
                        // units to the right (+2).
                        double c1 = Global.Distance(pPoint.X, pPoint.Y, m_RoadInfo.InterX, m_RoadInfo.InterY);
                        // The side is worked out before the Acount checks, so even the first entry
                        // (Acount 1) gets it when it is applied after the loop.
                        pRightSide = IsRightSide(pRoadLine, pPoint);

                        if (Acount == 1 || Acount == j) break;
                        double c2 = Global.Distance(PipeDataArray[Acount - j].x, PipeDataArray[Acount - j].y,
                            m_RoadInfo.InterX, m_RoadInfo.InterY);
                        bool pPipeRight = PipeDataArray[Acount - j].IsRightSide;

                        if (!pRightSide) c1 = -c1;
                        if (!pPipeRight) c2 = -c2;
                        if (c1 > c2) break;
                    }
                    //开始转移数据
                    int j2 = Acount - j;
                    j1 = j2;
                    // Every field is copied one by one. A field added to PipeHDMInfo has to be
                    // added here too, or its value will not move with its entry.
                    PipeDataArray[j2 + 1].PipeType = PipeDataArray[j2].PipeType;
                    PipeDataArray[j2 + 1].x = PipeDataArray[j2].x;
                    PipeDataArray[j2 + 1].y = PipeDataArray[j2].y;
                    PipeDataArray[j2 + 1].Cen_Deep = PipeDataArray[j2].Cen_Deep;
                    PipeDataArray[j2 + 1].Sur_H = PipeDataArray[j2].Sur_H;
                    PipeDataArray[j2 + 1].ZXsur_H = PipeDataArray[j2].ZXsur_H;
                    PipeDataArray[j2 + 1].Material = PipeDataArray[j2].Material;
                    PipeDataArray[j2 + 1].D_S = PipeDataArray[j2].D_S;
                    PipeDataArray[j2 + 1].GJ = PipeDataArray[j2].GJ;
                    PipeDataArray[j2 + 1].Thick = PipeDataArray[j2].Thick;
                    PipeDataArray[j2 + 1].Belong = PipeDataArray[j2].Belong;
                    PipeDataArray[j2 + 1].LayerName = PipeDataArray[j2].LayerName;
                    PipeDataArray[j2 + 1].IsRightSide = PipeDataArray[j2].IsRightSide;
                    PipeDataArray[j2 + 1].Pressure = PipeDataArray[j2].Pressure;
                    PipeDataArray[j2 + 1].isLDPipe = PipeDataArray[j2].isLDPipe;
                    PipeDataArray[j2 + 1].isRoadFSW = PipeDataArray[j2].isRoadFSW;
                    PipeDataArray[j2 + 1].FSWHeight = PipeDataArray[j2].FSWHeight;
                    PipeDataArray[j2 + 1].isBaseBool = PipeDataArray[j2].isBaseBool;
                    PipeDataArray[j2 + 1].HoleAll = PipeDataArray[j2].HoleAll;
                    PipeDataArray[j2 + 1].Color = PipeDataArray[j2].Color;
                    PipeDataArray[j2 + 1].MidLen = PipeDataArray[j2].MidLen;
                    PipeDataArray[j2 + 1].PipeParentType = PipeDataArray[j2].PipeParentType;
                }
                if (pRoadFeature != null) PipeDataArray[j1].IsRightSide = pRightSide;
                // Coordinates are cut, not rounded, to two decimals, e.g. 123.4567 becomes 123.45;
                // a whole number stays whole.
                PipeDataArray[j1].x = (double)(Math.Truncate((decimal)pPoint.X * 100) / 100);
                PipeDataArray[j1].y = (double)(Math.Truncate((decimal)pPoint.Y * 100) / 100);

                // An empty mapped field name for material or owning unit leaves that value empty.
                if (s_material != "")
                {
                    if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_material)) != System.DBNull.Value &&
                        pLineFeature.get_Value(pLineFeature.Fields.FindField(s_material)).ToString() != "")
                        PipeDataArray[j1].Material = pLineFeature.get_Value(pLineFeature.Fields.FindField(s_material)).ToString();
                    else
                        PipeDataArray[j1].Material = "";
                }
                else
                {
                    PipeDataArray[j1].Material = "";
                }
                if (s_belong != "")
                {
                    if (pLineFeature.get_Value(pLineFeature.Fields.FindField(s_belong)) != System.DBNull.Value &&
                        pLineFeature.get_Value(pLineFeature.Fields.FindField(s_belong)).ToString() != "")
                    {
                        PipeDataArray[j1].Belong = pLineFeature.get_Value(pLineFeature.Fields.FindField(s_belong)).ToString();
                        // The raw owning-unit value is replaced by Chi2EngConversion's short form
                        // for that field and database.
                        PipeDataArray[j1].Belong = Chi2EngConversion.GetInstance.GetArrUnitCSimpleKind(s_belong, PipeDataArray[j1].Belong, dbID);
                    }
                    else
                        PipeDataArray[j1].Belong = "";
                }
                else
                {
                    PipeDataArray[j1].Belong = "";
                }

                // PipeType is set before the switch because the 排水 case reads it.
                PipeDataArray[j1].PipeType = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(layerName, "PIPEKIND");
                string strParentType = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(layerName, "PARENTKINDE");
                // Parent kinds are shortened to one character, for example 电力 to 电. The 排水 kind
                // chooses by PipeType (雨水, 污水, 雨污合流, 暗渠) and keeps 排水 for any other type, and
                // kinds not listed stay unchanged.
                switch (strParentType)
                {
                    case "电力":
                        strParentType = "电";
                        break;
                    case "电信":
                        strParentType = "信";
                        break;
                    case "工业":
                        strParentType = "工";
                        break;
                    case "热力":
                        strParentType = "热";
                        break;
                    case "排水":
                        if (PipeDataArray[j1].PipeType == "雨水") strParentType = "雨";
                        else
                            if (PipeDataArray[j1].PipeType == "污水") strParentType = "污";
                            else
                                if (PipeDataArray[j1].PipeType == "雨污合流") strParentType = "合";
                                else
                                    if (PipeDataArray[j1].PipeType == "暗渠") strParentType = "暗";
                        break;
                    case "管沟":
                        strParentType = "沟";
                        break;
                    case "给水":
                        strParentType = "给";
                        break;
                    case "燃气":
                        strParentType = "燃";
                        break;
                    default:
                        break;
                }
                PipeDataArray[j1].PipeParentType = strParentType;

                PipeDataArray[j1].GJ = strGJ;
                PipeDataArray[j1].D_S = strSize.ToString();
                PipeDataArray[j1].Thick = fThick;
                PipeDataArray[j1].HoleAll = strKongName;
                PipeDataArray[j1].isRoadFSW = isRoadFSW;
                PipeDataArray[j1].FSWHeight = strSize1;
                PipeDataArray[j1].Pressure = strPressure;
                PipeDataArray[j1].LayerName = layerName;
                PipeDataArray[j1].isBaseBool = Chi2EngConversion.GetInstance.isdrain(layerName);
                PipeDataArray[j1].isLDPipe = Chi2EngConversion.GetInstance.isLD(layerName);
                // Three start and end pairs go through LinearCompute with the pipe line and the
                // crossing point: the summed heights to Sur_H, the elevations to ZXsur_H and the
                // depths to Cen_Deep.
                PipeDataArray[j1].Sur_H = AnalyseComClass.LinearCompute(fCenStart, fCenEnd, pPolyline, pPoint);
                PipeDataArray[j1].ZXsur_H = AnalyseComClass.LinearCompute(fSurStart, fSurEnd, pPolyline, pPoint);
                PipeDataArray[j1].Cen_Deep = AnalyseComClass.LinearCompute(fCenDeep1, fCenDeep2, pPolyline, pPoint);
                PipeDataArray[j1].Color = pColor;
                // MidLen is an unsigned distance from the truncated point to the road crossing,
                // formatted with two decimals, so 3.456 becomes 3.46.
                PipeDataArray[j1].MidLen =
                    Global.Distance(PipeDataArray[j1].x, PipeDataArray[j1].y, m_RoadInfo.InterX, m_RoadInfo.InterY).ToString("0.00");
            }
            catch
            {
                // Any exception in the block ends here, showing a message with the diameter text
                // read so far. The array is still returned, possibly with entries already shifted
                // or the new slot only partly filled.
                XtraMessageBox.Show("属性信息获取出错，可能部分属性填写不合规范！（管径值为 " + strGJ + "）", "消息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion

            return PipeDataArray;
        }

        /// <summary>
        /// Calls QueryPointAndDistance without extending the road line, and only the side flag is
        /// used. The side is relative to the road line's direction, while the nearest point and the
        /// two distances are thrown away.
        /// </summary>
        private bool IsRightSide(IPolyline pRoadLine, IPoint pPoint)
        {
            IPoint pPoint11 = new ESRI.ArcGIS.Geometry.PointClass();
            double x1 = 0, y1 = 0;
            bool rgtSide1 = false;
            pRoadLine.QueryPointAndDistance(esriSegmentExtension.esriNoExtension, pPoint, true, pPoint11, ref x1, ref y1, ref rgtSide1);
            return rgtSide1;
        }
    }
}
