/*
 * Builds the data for a pipe profile: DataDis reads one polyline pipe feature's elevations,
 * depths, diameter and flow direction through field names mapped from configuration, and writes
 * them into one slot of a caller-supplied array. As its last step it calls getFSHdmInfo, which
 * searches every visible pipeline layer in the shared map control for features that intersect the
 * profiled line. For each crossing it interpolates the crossing pipe's surface height, elevation
 * and depth, works out its width and height from the diameter text, and adjusts the depth values
 * by which pipe lies above. The crossings come back sorted by distance from the profiled line's
 * start point. Both methods rely on the Chi2EngConversion singleton for field names and pipe
 * kinds, and getFSHdmInfo also relies on Global.MapControl and Global.CurVersionWhereClause.
 */
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data.SqlClient;
using ZenroZo.Utility;
using ComStructEnumLib;

namespace ZenroZo.PipeTools
{
    /// <summary>
    /// Builds profile rows for a pipe feature, including the points where other visible pipe
    /// features cross it.
    /// </summary>
    public class getPipeZDMInfo
    {
        /// <summary>
        /// Fills PipeDataArray[LineCount] in place and returns the same array; LineCount must be a
        /// valid index, and every stored value except the diameter fields is rounded to two
        /// decimals.
        /// </summary>
        public PipeZDMInfo[] DataDis(IFeature pFeature, PipeZDMInfo[] PipeDataArray, int LineCount)
        {
            // The class name is upper-cased and has the SDE prefix removed, giving the key used
            // for every configuration lookup below; getFSHdmInfo builds its keys the same way, so
            // both methods look up the same form of name.
            IDataset pDataset = pFeature.Class as IDataset;
            string pClassName = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
            // The English layer name and database id are used only to resolve this layer's field
            // names; getFSHdmInfo resolves crossing layers from the class name alone.
            string pLayerEngName = Chi2EngConversion.GetInstance.GetLayerCustomInfo(pClassName, "LAYERENGNAME");
            string pDataBaseID = Chi2EngConversion.GetInstance.GetDatabaseIdFromLayerFullName(pClassName);
            IPolyline pPolyLine = new PolylineClass();
            pPolyLine = pFeature.Shape as IPolyline;
            // GJ keeps the raw diameter text as read, while GJ2 ends up as the parsed size in
            // metres.
            string GJ = "";
            double GJ2 = 0;
            double mStartElev = 0;
            double mEndElev = 0;
            double mStartDeep = 0;
            double mEndDepth = 0;
            double mStartDepthS = 0;
            double mEndDepthS = 0;
            string Direction = "";
            string FlowDirection = "";
            string DeepStart = "";
            string DeepEnd = "";
            string Dirmeter = "";


            // Each call returns the real field name for a configured label (start elevation, end
            // elevation, start depth, end depth, flow direction, diameter). The elevations are
            // read into mStartDepthS and mEndDepthS, and the depths into mStartDeep and mEndDepth.
            string StartH = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", pLayerEngName, pDataBaseID);
            string EndH = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", pLayerEngName, pDataBaseID);
            DeepStart = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", pLayerEngName, pDataBaseID);
            DeepEnd = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", pLayerEngName, pDataBaseID);

            Direction = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("流向", pLayerEngName, pDataBaseID);
            Dirmeter = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", pLayerEngName, pDataBaseID);

            // An empty or null depth or elevation leaves its value at 0, so a missing attribute
            // quietly becomes zero instead of raising an error.
            if (pFeature.get_Value(pFeature.Fields.FindField(DeepStart)) != System.DBNull.Value &&
                     pFeature.get_Value(pFeature.Fields.FindField(DeepStart)).ToString() != "")
            {
                mStartDeep = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(DeepStart)));
            }

            // The end depth, start elevation and end elevation below follow the same
            // check-then-convert pattern.
            if (pFeature.get_Value(pFeature.Fields.FindField(DeepEnd)) != System.DBNull.Value &&
                    pFeature.get_Value(pFeature.Fields.FindField(DeepEnd)).ToString() != "")
            {
                mEndDepth = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(DeepEnd)));
            }
            if (pFeature.get_Value(pFeature.Fields.FindField(StartH)) != System.DBNull.Value &&
                     pFeature.get_Value(pFeature.Fields.FindField(StartH)).ToString() != "")
            {
                mStartDepthS = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(StartH)));
            }

            if (pFeature.get_Value(pFeature.Fields.FindField(EndH)) != System.DBNull.Value &&
                    pFeature.get_Value(pFeature.Fields.FindField(EndH)).ToString() != "")
            {
                mEndDepthS = Convert.ToDouble(pFeature.get_Value(pFeature.Fields.FindField(EndH)));
            }

            //管线起点的地面高程
            mStartElev = mStartDepthS + mStartDeep;
            //管线终点的地面高程
            mEndElev = mEndDepthS + mEndDepth;
            // The length is taken from a copy of the shape and rounded through text, so a length
            // of 12.3467 is stored as 12.35.
            PipeDataArray[LineCount].Length = Convert.ToDouble((pFeature.ShapeCopy as IPolyline).Length.ToString("0.00"));

            // When the layer has no diameter field, GJ stays empty and GJ2 stays 0.
            if (pFeature.Fields.FindField(Dirmeter) != -1)
            {
                // The whole field value is turned into text, so the checks below work on
                // characters such as X, +, Y and Z rather than on a number.
                GJ = pFeature.get_Value(pFeature.Fields.FindField(Dirmeter)).ToString();
                if (GJ.Trim() == "")
                {
                    GJ2 = 0;
                }
                else if (GJ.Contains("X") && GJ.Contains("+"))
                {
                    // For several "AxB" parts joined by "+", the largest number after an X wins;
                    // "500X300+400X200" gives 300.
                    string[] s1 = GJ.Split("+".ToCharArray());
                    double s2;
                    for (int i = 0; i < s1.Length; i++)
                    {
                        // Each part must contain an X, otherwise IndexOf returns -1 and the whole
                        // part is parsed.
                        s2 = Convert.ToDouble(s1[i].Substring(s1[i].IndexOf("X") + 1));
                        if (GJ2 < s2)
                        {
                            GJ2 = s2;
                        }
                    }
                }
                else if (GJ.Contains("X"))
                {
                    // For a single "AxB" value, the number after the X is used; "500X300" gives
                    // 300.
                    GJ2 = Convert.ToDouble(GJ.Substring(GJ.IndexOf("X") + 1));
                }
                else if (GJ.Contains("+"))
                {
                    // For "A+B" only the number before the first "+" is kept, so "300+200" gives
                    // 300.
                    GJ2 = Convert.ToDouble(GJ.Substring(0, GJ.IndexOf("+")));
                }
                else if (GJ.Contains("Y"))
                {
                    // For "AYB" only the number before the Y is kept, so "300Y2" gives 300.
                    GJ2 = Convert.ToDouble(GJ.Substring(0, GJ.IndexOf("Y")));
                }
                else if (GJ.Contains("Z"))
                {
                    // A Z value multiplies the two numbers on either side; "2Z300" gives 600.
                    GJ2 = Convert.ToDouble(GJ.Substring(0, GJ.IndexOf("Z"))) * Convert.ToDouble(GJ.Substring(GJ.IndexOf("Z") + 1));
                }
                else
                {
                    // Plain text is parsed as one number; text that is not a number throws out of
                    // DataDis.
                    GJ2 = Convert.ToDouble(GJ);
                }
            }
            // Diameters are stored in millimetres and used in metres, so 300 becomes 0.3. The
            // unconverted text is kept separately in GJ.
            GJ2 = GJ2 / 1000;
            // Flow direction is read only when the configuration gives a field name and the layer
            // has that field; otherwise LX is stored as an empty string.
            if (Direction != "" && pFeature.Fields.FindField(Direction) != -1)
            {
                if (pFeature.get_Value(pFeature.Fields.FindField(Direction)) != System.DBNull.Value &&
                    pFeature.get_Value(pFeature.Fields.FindField(Direction)).ToString() != "")
                {
                    FlowDirection = pFeature.get_Value(pFeature.Fields.FindField(Direction)).ToString();
                }

            }
            // ParentType holds the configured parent pipe kind for this class, the same value that
            // getFSHdmInfo shortens to one character for crossing pipes.
            PipeDataArray[LineCount].ParentType = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pClassName, "PARENTKINDE");
            // The surface heights come from elevation plus depth; an elevation of 12.30 with a
            // depth of 1.50 gives Sur_hS = 13.80.
            PipeDataArray[LineCount].Sur_hS = Convert.ToDouble(mStartElev.ToString("0.00"));
            PipeDataArray[LineCount].Sur_hE = Convert.ToDouble(mEndElev.ToString("0.00"));
            PipeDataArray[LineCount].StartElve = Convert.ToDouble(mStartDepthS.ToString("0.00"));
            PipeDataArray[LineCount].EndElve = Convert.ToDouble(mEndDepthS.ToString("0.00"));
            PipeDataArray[LineCount].StartDeep = Convert.ToDouble(mStartDeep.ToString("0.00"));
            PipeDataArray[LineCount].EndDeep = Convert.ToDouble(mEndDepth.ToString("0.00"));
            // D_S holds the diameter in metres as text, so a diameter of 300 is stored as "0.3",
            // and an empty diameter gives "0".
            PipeDataArray[LineCount].D_S = GJ2.ToString();
            PipeDataArray[LineCount].GJ = GJ;
            PipeDataArray[LineCount].LX = FlowDirection;
            // PID records the feature's object id as text so the row can be tied back to its
            // feature.
            PipeDataArray[LineCount].PID = pFeature.OID.ToString();
            string lyrFullname = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pClassName, "PipeKind");
            PipeDataArray[LineCount].PipeType = lyrFullname;
            // This receives the start and end elevations, not the surface heights, because
            // getFSHdmInfo interpolates the profiled pipe's elevation at each crossing.
            PipeDataArray[LineCount].pPipeZHDMInfo = getFSHdmInfo(pFeature.Shape as IPolyline, mStartDepthS, mEndDepthS, pClassName, GJ2);
            // The array passed in is returned unchanged apart from the one slot, so callers can
            // fill several slots by calling DataDis repeatedly with different LineCount values.
            return PipeDataArray;
        }

        /// <summary>
        /// Returns one entry for each crossing of pLine by a visible polyline pipe layer, sorted by
        /// distance from pLine's start point. mStartElev and mEndElev are pipe elevations, and
        /// dirmeter is the profiled pipe's diameter in metres. Any error shows a message and
        /// returns the entries gathered so far.
        /// </summary>
        private List<PipeZHDMInfo> getFSHdmInfo(IPolyline pLine, double mStartElev, double mEndElev, string parLayerFullname,double dirmeter)
        {
            // The list is created before the try, so whatever crossings were found before an error
            // are still sorted and returned.
            List<PipeZHDMInfo> pPipeZHDMInfoArray = new List<PipeZHDMInfo>();
            try
            {
                bool bIsRoadFSH = false;
                string Pipetype = "";
                double mLineDirmeter = 0;
                double mLineDirmeter2 = 0;
                double mStartDepth = 0;
                double mEndDepth = 0;
                double mStartDepthS = 0;
                double mEndDepthS = 0;
                double mSF_H1 = 0;
                double mSF_H2 = 0;
                string SEIDStartS = "";
                string SEIDEndS = "";
                string PipeKindChi = "";
                string DeepStart = "";
                string DeepEnd = "";
                string WallThick = "";
                string Dirmeter = "";
                string DirmeterText = "";
                IPoint pPoint = new ESRI.ArcGIS.Geometry.PointClass();
                // One spatial filter serves every layer: it selects features whose "shape" field
                // intersects the profiled line, limited by the current version's where clause.
                ISpatialFilter pFilter = new SpatialFilterClass();
                string pClassStrT = "";
                pFilter.Geometry = pLine;
                pFilter.GeometryField = "shape";
                pFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                pFilter.WhereClause = Global.CurVersionWhereClause;
                List<IFeature> pFeatureList = new List<IFeature>();

                UID uid = new UIDClass();
                // This UID restricts get_Layers to feature layers; the true argument also searches
                // inside group layers.
                uid.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
                IEnumLayer layers;
                layers = Global.MapControl.Map.get_Layers(uid, true);
                // The same map is viewed as IMapLayers only to ask whether each layer is visible.
                IMapLayers pMapLayers = Global.MapControl.Map as IMapLayers;
                // A single colour object is reused to split each symbol's packed RGB value into
                // red, green and blue.
                IRgbColor pRGBColor = new RgbColorClass();
                // pColor keeps its value between layers, so a layer whose renderer or symbol is
                // not one of the handled types gets the colour of the previous matching layer, or
                // an empty string if there was none.
                string pColor = "";
                List<string> pPipeClassNameList = new List<string>();
                layers.Reset();
                // The direct cast assumes every enumerated layer is an IFeatureLayer, which the
                // UID filter above ensures.
                IFeatureLayer pLayer = (IFeatureLayer)layers.Next();
                while (pLayer != null)
                {
                    IFeatureClass pFeatureclass = pLayer.FeatureClass;
                    IDataset pDataset = (IDataset)pLayer;
                    // The dataset name is normalised the same way as in DataDis so it can key the
                    // pipeline and drain checks.
                    pClassStrT = pDataset.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");
                    // Only visible polyline layers that the configuration marks as pipelines take
                    // part, so hiding a layer removes its crossings from the profile.
                    if (pFeatureclass.ShapeType == esriGeometryType.esriGeometryPolyline
                        && pMapLayers.IsLayerVisible(pLayer) && Chi2EngConversion.GetInstance.isPipeLine(pClassStrT))
                    {
                        // Each layer's cursor is read to the end and released at the bottom of
                        // this block; with recycling off, each NextFeature call returns its own
                        // feature object.
                        IFeatureCursor pFeatureCursor = pLayer.Search(pFilter, false);
                        IFeature pFeatureT = pFeatureCursor.NextFeature();
                        // Symbol colour and field names are worked out once per layer, and only
                        // when the layer has at least one intersecting feature. These values carry
                        // over to later layers unless they are set again.
                        if (pFeatureT != null)
                        {
                            // The colour is written as "red/green/blue", so a pure red symbol
                            // gives "255/0/0".
                            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pLayer;
                            if (pGeoFeatureLayer.Renderer is ISimpleRenderer)
                            {
                                ISimpleRenderer pSimpleRenderer = (ISimpleRenderer)pGeoFeatureLayer.Renderer;
                                if (pSimpleRenderer.Symbol is ISimpleLineSymbol)
                                {
                                    ISimpleLineSymbol pMarkSymbol = (ISimpleLineSymbol)pSimpleRenderer.Symbol;
                                    pRGBColor.RGB = pMarkSymbol.Color.RGB;
                                    pColor = pRGBColor.Red + "/" + pRGBColor.Green + "/" + pRGBColor.Blue;
                                }
                                else if (pSimpleRenderer.Symbol is IMultiLayerLineSymbol)
                                {
                                    IMultiLayerLineSymbol pMLineSymbol =pSimpleRenderer.Symbol as IMultiLayerLineSymbol;
                                    pRGBColor.RGB = pMLineSymbol.Color.RGB;
                                    pColor = pRGBColor.Red + "/" + pRGBColor.Green + "/" + pRGBColor.Blue;
                                }

                            }
                            else if (pGeoFeatureLayer.Renderer is IUniqueValueRenderer)
                            {
                                // Renderers other than simple and unique-value ones leave pColor
                                // unchanged.
                                IUniqueValueRenderer pUniqueRenderer = (IUniqueValueRenderer)pGeoFeatureLayer.Renderer;
                                // For unique-value renderers, only the first value's symbol sets
                                // the colour for the whole layer.
                                if (pUniqueRenderer.get_Symbol(pUniqueRenderer.get_Value(0)) is ISimpleLineSymbol)
                                {
                                    ISimpleLineSymbol pMarkSymbol = (ISimpleLineSymbol)pUniqueRenderer.get_Symbol(pUniqueRenderer.get_Value(0));
                                    pRGBColor.RGB = pMarkSymbol.Color.RGB;
                                    pColor = pRGBColor.Red + "/" + pRGBColor.Green + "/" + pRGBColor.Blue;
                                }
                                else if (pUniqueRenderer.get_Symbol(pUniqueRenderer.get_Value(0)) is IMultiLayerLineSymbol)
                                {
                                    IMultiLayerLineSymbol pMLineSymbol =pUniqueRenderer.get_Symbol(pUniqueRenderer.get_Value(0)) as IMultiLayerLineSymbol;
                                    pRGBColor.RGB = pMLineSymbol.Color.RGB;
                                    pColor = pRGBColor.Red + "/" + pRGBColor.Green + "/" + pRGBColor.Blue;
                                }

                            }

                            // These lookups pass only the class name, not the English layer name
                            // and database id used in DataDis.
                            Dirmeter = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("管径", pClassStrT);

                            SEIDStartS = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点高程", pClassStrT);
                            SEIDEndS = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点高程", pClassStrT);
                            // The pipe kind code is stored on each crossing entry as PipeType and
                            // also picks the drainage label below.
                            Pipetype = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pClassStrT, "PipeKindCode");
                            PipeKindChi = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(pClassStrT, "PARENTKINDE");

                            // Turns the parent kind into a one-character profile label; drainage
                            // uses the pipe kind code to tell rain, sewage, combined and culvert
                            // apart. A kind not listed keeps its full name.
                            switch (PipeKindChi)
                            {
                                case "电力":
                                    PipeKindChi = "电";
                                    break;
                                case "电信":
                                    PipeKindChi = "信";
                                    break;
                                case "工业":
                                    PipeKindChi = "工";
                                    break;
                                case "热力":
                                    PipeKindChi = "热";
                                    break;
                                case "排水":
                                    // A drainage code other than the four listed leaves the full
                                    // parent kind as the label.
                                    if (Pipetype == "YS")
                                    {
                                        PipeKindChi = "雨";
                                        break;
                                    }
                                    else if (Pipetype == "WS")
                                    {
                                        PipeKindChi = "污";
                                        break;
                                    }
                                    else if (Pipetype == "HS")
                                    {
                                        PipeKindChi = "合";
                                        break;
                                    }
                                    else if (Pipetype == "AQ")
                                    {
                                        PipeKindChi = "暗";
                                        break;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                case "管沟":
                                    PipeKindChi = "沟";
                                    break;
                                case "给水":
                                    PipeKindChi = "给";
                                    break;
                                case "燃气":
                                    PipeKindChi = "燃";
                                    break;
                            }

                            WallThick = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("壁厚", pClassStrT);
                            DeepStart = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("起点埋深", pClassStrT);
                            DeepEnd = Chi2EngConversion.GetInstance.GetS2UserDataFieldName("终点埋深", pClassStrT);

                        }

                        while (pFeatureT != null)
                        {
                            // Each intersecting feature adds at most one entry, at the single
                            // point that getPointInter returns, and a null point adds nothing.
                            pPoint = Global.getPointInter(pLine, pFeatureT.Shape as IPolyline);
                            // Crossings within 0.1 of either end of the profiled line are
                            // skipped, so pipes joining at its endpoints are not counted as
                            // crossings.
                            if (pPoint != null && Global.Distance(pPoint.X, pPoint.Y, pLine.FromPoint.X, pLine.FromPoint.Y) > 0.1 && Global.Distance(pPoint.X, pPoint.Y, pLine.ToPoint.X, pLine.ToPoint.Y) > 0.1)
                            {
                                // Colour, pipe type and label are shared by all crossings from the
                                // same layer.
                                PipeZHDMInfo pPipeZHDMInfoT = new PipeZHDMInfo();
                                pPipeZHDMInfoT.Color = pColor;
                                pPipeZHDMInfoT.PipeType = Pipetype;
                                pPipeZHDMInfoT.PipeTypeChi = PipeKindChi;
                                try
                                {
                                    // Any null or unconvertible start/end elevation or depth shows
                                    // a message and breaks out of this layer's cursor loop, so
                                    // that layer's remaining crossings are dropped and the profile
                                    // continues with the next layer.
                                    mSF_H1 = Convert.ToDouble(pFeatureT.get_Value(pFeatureT.Fields.FindField(SEIDStartS)));
                                    mSF_H2 = Convert.ToDouble(pFeatureT.get_Value(pFeatureT.Fields.FindField(SEIDEndS)));
                                    mStartDepth = Convert.ToDouble(pFeatureT.get_Value(pFeatureT.Fields.FindField(DeepStart)));
                                    mEndDepth = Convert.ToDouble(pFeatureT.get_Value(pFeatureT.Fields.FindField(DeepEnd)));
                                }
                                catch
                                {
                                    // The message names the expected fields, while the values are
                                    // actually read through the configured field names above.
                                    MessageBox.Show("请确保" + pLayer.Name + "图层中要素属性S_H;E_H;S_Deep;E_Deep字段值全不为空");
                                    break;
                                }
                                DirmeterText = pFeatureT.get_Value(pFeatureT.Fields.FindField(Dirmeter)).ToString();
                                mLineDirmeter2 = 0;
                                bIsRoadFSH = false;
                                // An empty diameter gives a width of 0 and leaves the height at
                                // the 0 set just above.
                                if (DirmeterText.Trim() == "")
                                {
                                    mLineDirmeter = 0;
                                }
                                else if (DirmeterText.Contains("X") && DirmeterText.Contains("+"))
                                {
                                    // For several "AxB" parts joined by "+", the widths are added
                                    // and the largest height is kept; "500X300+400X200" gives a
                                    // width of 900 and a height of 300, and such a pipe is not
                                    // flagged as isRoadFSW.
                                    string[] s1 = DirmeterText.Split("+".ToCharArray());
                                    double s2 = 0;
                                    double s3 = 0;
                                    for (int i = 0; i < s1.Length; i++)
                                    {
                                        s2 = s2 + Convert.ToDouble(s1[i].Substring(0, s1[i].IndexOf("X")));
                                        s3 = Convert.ToDouble(s1[i].Substring(s1[i].IndexOf("X") + 1));
                                        if (mLineDirmeter2 < s3)
                                        {
                                            mLineDirmeter2 = s3;
                                        }
                                    }
                                    // mLineDirmeter2 and bIsRoadFSH are reset for each
                                    // feature before its diameter text is read.
                                    mLineDirmeter = s2;
                                }
                                else if (DirmeterText.Contains("X"))
                                {
                                    // A single "AxB" gives a width of A and a height of B and sets
                                    // the flag; "800X600" becomes 0.8 by 0.6 after the conversion
                                    // below.
                                    mLineDirmeter = Convert.ToDouble(DirmeterText.Substring(0, DirmeterText.IndexOf("X")));
                                    mLineDirmeter2 = Convert.ToDouble(DirmeterText.Substring(DirmeterText.IndexOf("X") + 1));
                                    bIsRoadFSH = true;
                                }
                                else if (DirmeterText.Contains("+"))
                                {
                                    // "A+B" gives a width of A and a height of B, also setting the
                                    // flag.
                                    mLineDirmeter = Convert.ToDouble(DirmeterText.Substring(0, DirmeterText.IndexOf("+")));
                                    mLineDirmeter2 = Convert.ToDouble(DirmeterText.Substring(DirmeterText.IndexOf("+") + 1));
                                    bIsRoadFSH = true;
                                }
                                else if (DirmeterText.Contains("Y"))
                                {
                                    mLineDirmeter2 = Convert.ToDouble(DirmeterText.Substring(0, DirmeterText.IndexOf("Y")));
                                    // "AYB" gives a height of A and a width of A times B; "ZAB"
                                    // below works the other way round, making the height the
                                    // product.
                                    mLineDirmeter = mLineDirmeter2 * Convert.ToDouble(DirmeterText.Substring(DirmeterText.IndexOf("Y") + 1));
                                }
                                else if (DirmeterText.Contains("Z"))
                                {
                                    // For "AZB" the width is A and the height is A times B, so
                                    // "2Z300" gives a width of 2 and a height of 600 before
                                    // conversion.
                                    mLineDirmeter = Convert.ToDouble(DirmeterText.Substring(0, DirmeterText.IndexOf("Z")));
                                    mLineDirmeter2 = mLineDirmeter * Convert.ToDouble(DirmeterText.Substring(DirmeterText.IndexOf("Z") + 1));
                                }
                                else
                                {
                                    // A plain number is a round pipe, so width and height are the
                                    // same; 300 gives 0.3 and 0.3.
                                    mLineDirmeter = Convert.ToDouble(DirmeterText);
                                    bIsRoadFSH = false;
                                    mLineDirmeter2 = mLineDirmeter;
                                }
                                // Width (mLineDirmeter) and height (mLineDirmeter2) are converted
                                // from millimetres to metres.
                                mLineDirmeter = mLineDirmeter / 1000;
                                mLineDirmeter2 = mLineDirmeter2 / 1000;

                                // These are the crossing pipe's surface heights, elevation plus
                                // depth: the elevation fields were read into mSF_H1 and mSF_H2,
                                // and the depths into mStartDepth and mEndDepth.
                                mStartDepthS = mSF_H1 + mStartDepth;
                                mEndDepthS = mSF_H2 + mEndDepth;

                                IPolyline lineT = pFeatureT.Shape as IPolyline;

                                // Each value is interpolated along the crossing pipe at the
                                // intersection point, from its start and end attributes.
                                pPipeZHDMInfoT.Sur_H = AnalyseComClass.LinearCompute(mStartDepthS, mEndDepthS, lineT, pPoint);
                                pPipeZHDMInfoT.Elve = AnalyseComClass.LinearCompute(mSF_H1, mSF_H2, lineT, pPoint);
                                pPipeZHDMInfoT.Deep = AnalyseComClass.LinearCompute(mStartDepth, mEndDepth, lineT, pPoint);

                                // The profiled pipe's own elevation at the crossing is
                                // interpolated along pLine from the elevations DataDis passed in.
                                double mtmplineelev = AnalyseComClass.LinearCompute(mStartElev, mEndElev, pLine, pPoint);
                                // JCD_Elve is the crossing pipe's depth minus the height
                                // difference between the profiled pipe and the crossing pipe at
                                // that point; for example, a depth of 1.5 with the profiled pipe
                                // 0.4 above gives 1.10.
                                pPipeZHDMInfoT.JCD_Elve = (pPipeZHDMInfoT.Deep - (mtmplineelev - pPipeZHDMInfoT.Elve)).ToString("0.00");

                                // The straight-line distance from the start of the profiled line
                                // is used as this entry's position and is the key the sort below
                                // uses.
                                pPipeZHDMInfoT.length = Global.Distance(pPoint.X, pPoint.Y, pLine.FromPoint.X, pLine.FromPoint.Y);
                                pPipeZHDMInfoT.isRoadFSW = bIsRoadFSH;
                                // isBaseBool marks the crossing pipe as a drain, which decides how
                                // its Deep is adjusted below.
                                pPipeZHDMInfoT.isBaseBool = Chi2EngConversion.GetInstance.isdrain(pClassStrT);
                                pPipeZHDMInfoT.D_S = mLineDirmeter.ToString();
                                pPipeZHDMInfoT.FSWHeight = mLineDirmeter2;
                                
                                // A positive depth means the profiled pipe lies above the crossing
                                // pipe here. The size corrections below depend on this side and on
                                // whether each pipe is a drain.
                                double depth = mtmplineelev - pPipeZHDMInfoT.Elve;
                                // A height difference of exactly 0 takes the else branch, the same
                                // as when the profiled pipe lies below.
                                if (depth > 0)
                                {
                                    // When the profiled pipe is above and is not a drain, its
                                    // diameter is added; for a depth of 1.5, a difference of 0.4
                                    // and a diameter of 0.3 this gives 1.40. JCD_Elve is reset
                                    // here before Deep changes, so it always uses the interpolated
                                    // depth.
                                    if (!Chi2EngConversion.GetInstance.isdrain(parLayerFullname))
                                        pPipeZHDMInfoT.JCD_Elve = (pPipeZHDMInfoT.Deep - (mtmplineelev - pPipeZHDMInfoT.Elve)+dirmeter).ToString("0.00");

                                    // A draining crossing pipe below has its height taken off its
                                    // depth, so 2.0 with a height of 0.6 becomes 1.4.
                                    if (pPipeZHDMInfoT.isBaseBool)
                                        pPipeZHDMInfoT.Deep = pPipeZHDMInfoT.Deep - mLineDirmeter2;
                                }
                                else
                                {
                                    // When the profiled pipe is not above and is a drain, its
                                    // diameter is subtracted instead; 1.5 minus a difference of
                                    // -0.2 minus 0.3 gives 1.40.
                                    if (Chi2EngConversion.GetInstance.isdrain(parLayerFullname))
                                        pPipeZHDMInfoT.JCD_Elve = (pPipeZHDMInfoT.Deep - (mtmplineelev - pPipeZHDMInfoT.Elve)-dirmeter).ToString("0.00");

                                    // A non-drain crossing pipe above has its height added to its
                                    // depth, so 1.2 with a height of 0.3 becomes 1.5.
                                    if (!pPipeZHDMInfoT.isBaseBool)
                                        pPipeZHDMInfoT.Deep = pPipeZHDMInfoT.Deep + mLineDirmeter2; ;
                                }
                                pPipeZHDMInfoArray.Add(pPipeZHDMInfoT);
                            }
                            pFeatureT = pFeatureCursor.NextFeature();
                        }
                        // The cursor is released even after the break in the catch above, because
                        // the break only leaves the feature loop.
                        ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFeatureCursor);
                    }
                    // Every enumerated layer is visited, including ones skipped by the filter
                    // above, until Next returns null.
                    pLayer = (IFeatureLayer)layers.Next();
                }
            }
            catch (Exception err)
            {
                // After the message, execution falls through to the sort, so the caller gets the
                // partial list rather than an exception.
                DevExpress.XtraEditors.XtraMessageBox.Show("获取剖面信息失败：" + err.ToString());
            }

            //排序
            PipeZHDMInfo point = new PipeZHDMInfo();
            // Every pair is compared in both orders and swapped when the i-th length is smaller,
            // which leaves the list in ascending order: lengths 3, 1, 2 end as 1, 2, 3 after two
            // swaps. The cost grows with the square of the number of crossings, and equal lengths
            // are never swapped.
            for (int i = 0; i < pPipeZHDMInfoArray.Count; i++)
            {
                for (int j = 0; j < pPipeZHDMInfoArray.Count; j++)
                {
                    if (pPipeZHDMInfoArray[i].length < pPipeZHDMInfoArray[j].length)
                    {
                        point = pPipeZHDMInfoArray[i];
                        pPipeZHDMInfoArray[i] = pPipeZHDMInfoArray[j];
                        pPipeZHDMInfoArray[j] = point;
                    }
                }
            }
            // The list may be empty when nothing crosses the line or every crossing lies within
            // 0.1 of an end.
            return pPipeZHDMInfoArray;
        }

    }
}
