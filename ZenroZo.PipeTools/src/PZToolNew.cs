/*
 * Implements a map tool that checks the pipes in a user-drawn area for clearance conflicts with
 * nearby pipes. A mouse press tracks a polygon, zooms to it and flashes it. selectPipe then
 * gathers the pipe features the polygon touches into m_ListFeature, and selectPipe2 fills
 * FeatureGroup with each pipe's neighbours within the m_Buffer distance. PZ_Analyse measures each
 * pair and lists the failing ones in a frmPZNew window. The steps must run in that order, because
 * each reads the shared fields the previous one filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Output;
using PipeAnalyseTools;
using ZenroZo.FrameWork;
using ComStructEnumLib;
using ZenroZo.Utility;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using System.Data.OleDb;
using stdole;

namespace ZenroZo.PipeTools
{
    public partial class PZToolNew : BaseTool
    {
        // The map control that OnCreate takes from the hook, the pipes in the drawn box, each pipe with the pipes it is
        // checked against, and the node pairs of the pipes examined.
        private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
        private System.Collections.Generic.List<NameAndFeature> m_ListFeature;
        private System.Collections.Generic.Dictionary<ESRI.ArcGIS.Geodatabase.IFeature, System.Collections.Generic.List<ESRI.ArcGIS.Geodatabase.IFeature>> FeatureGroup;
        Dictionary<int, List<pipenode>> ListPipeNode;
        /// <summary>
        /// Set by selectPipe to the key of the last layer that yielded a feature; selectPipe2 takes
        /// a parameter of the same name, which hides this field there.
        /// </summary>
        private string m_LayerName = "";

        /// <summary>
        /// Buffer distance around each pipe, in the units of that pipe's geometry, within which
        /// other pipes are checked; OnClick sets it back to 8.
        /// </summary>
        private double m_Buffer = 8;

        public PZToolNew()
        {
            m_pMapControl = null;
        }

        public override void OnCreate(object hook)
        {
            this.m_name = "分析范围碰撞分析";
            // Stays null when the hook is not a map control, and OnMouseDown then does nothing.
            this.m_pMapControl = hook as IMapControlDefault;
        }
        public override void OnClick()
        {
            Global.OutputMessage(this, "碰撞分析： 鼠标左键框选范围选择管线，进行分析");
            
            m_Buffer = 8;
            // Marks this tool as the active one; the Checked property compares against the same
            // name.
            Global.CheckButtonName = "PZTool";
        }

        public override bool Checked
        {
            get
            {

                // Reports the tool as checked only while the global still holds the name OnClick
                // stored, so another tool writing its own name unchecks this one.
                if (ZenroZo.FrameWork.Global.CheckButtonName == "PZTool")
                    return true;
                else
                    return false;

            }

        }

        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {

            if (m_pMapControl != null)
            {
                // TrackPolygon waits until the user finishes drawing and returns the polygon,
                // which is kept in Global.QueryGeometry.
                Global.QueryGeometry = this.m_pMapControl.TrackPolygon();
                ISymbol pSymbol = null;
                // Only Red is set, so the other colour components stay as the new colour object
                // holds them.
                IRgbColor color = new RgbColorClass();
                color.Red = 220;

                // The flash symbol is chosen to match the geometry type; a type not listed here
                // leaves pSymbol null.
                if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPoint)
                {
                    ICharacterMarkerSymbol pCharMarkSymbol;
                    pCharMarkSymbol = new CharacterMarkerSymbolClass();
                    pCharMarkSymbol.Color = color;
                    pCharMarkSymbol.Size = 10;

                    pSymbol = pCharMarkSymbol as ISymbol;
                }
                else if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPolyline)
                {
                    ILineSymbol pLineSymbol;

                    pLineSymbol = new SimpleLineSymbolClass();
                    pLineSymbol.Color = color;
                    pLineSymbol.Width = 5;
                    pSymbol = pLineSymbol as ISymbol;

                }
                else if (Global.QueryGeometry.GeometryType == esriGeometryType.esriGeometryPolygon)
                {
                    ISimpleFillSymbol pFillSym;
                    pFillSym = new SimpleFillSymbolClass();
                    pFillSym.Color = color;
                    pSymbol = pFillSym as ISymbol;
                }
                IEnvelope ZoomExtent = Global.QueryGeometry.Envelope.Envelope;
                // With asRatio false the expansion is additive, 5 map units on each side, so a 100
                // by 50 box becomes 110 by 60.
                ZoomExtent.Expand(5, 5, false);
                
                m_pMapControl.Extent = ZoomExtent;
                // Lets the map redraw at the new extent before the shape is flashed over it.
                Application.DoEvents();
                // Flashes the polygon three times with 300 ms between flashes.
                m_pMapControl.FlashShape(Global.QueryGeometry, 3, 300, pSymbol);

                //根据用户选取的范围选择管线,
                if (Global.QueryGeometry != null)
                {
                    // Gives the drawn polygon the map's spatial reference, so the spatial filter
                    // in selectPipe compares it in the map's coordinate system.
                    Global.QueryGeometry.SpatialReference = m_pMapControl.Map.SpatialReference;

                }
                PipeAnalyseTools.frmProgressBar frmProgress = new PipeAnalyseTools.frmProgressBar();
                frmProgress.Show();
                frmProgress.StepIt("开始进行碰撞分析，请稍等...");
                frmProgress.StepIt("正在获取用户框选范围内的管线...");

                // Must run first: it replaces m_ListFeature, which the loop below walks.
                selectPipe(Global.QueryGeometry);


                // Recreated on each mouse press so pipes from an earlier box do not remain;
                // selectPipe2 adds one entry per pipe, and Add throws on a key already present.
                FeatureGroup = new Dictionary<IFeature, List<IFeature>>();

                int nowIDtemp = 0;
                int lengthtemp = m_ListFeature.Count;
                // For each selected pipe, collects the pipes near it; the progress length is the
                // number of selected pipes.
                for (int i = 0; i < m_ListFeature.Count; i++)
                {
                    nowIDtemp++;
                    frmProgress.SetLength(lengthtemp);
                    frmProgress.SetPosition(nowIDtemp);
                    frmProgress.StepIt("正在获取第" + nowIDtemp + "/" + lengthtemp + "根管线相关联的管线");
                    selectPipe2(m_ListFeature[i].Name, m_ListFeature[i].PFeature);

                }

                // Compares each pipe with its neighbours and shows the results; with no selected
                // pipes it returns without showing a form.
                PZ_Analyse(frmProgress);


                
                // Redraws the geography phase over the map's full extent before the progress
                // window is hidden.
                m_pMapControl.Refresh(esriViewDrawPhase.esriViewGeography, null, m_pMapControl.ActiveView.FullExtent);
                frmProgress.StepIt("碰撞分析结束");
                frmProgress.Hide();


            }

        }

        /// <summary>
        /// 获取由图层Name和Feature构成的List
        /// </summary>
        private void selectPipe(IGeometry pGeometry)
        {
            // Replaced on every call, so the list holds only the features from the current box.
            m_ListFeature = new List<NameAndFeature>();
            IDataset pDS; IFeatureLayer pFtL; IFeatureClass pFeatureclass; IFeature m_Feature;
            string fieldName = "";
            IGeometry pGeom = pGeometry;
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = pGeom;
            // The filter reads the field named "shape", so layers are matched through a geometry
            // field of that name.
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel =
                esriSpatialRelEnum.esriSpatialRelIntersects;

            UID pUID = new UIDClass();
            pUID.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            // The UID limits the returned layers to one interface type, and true makes the
            // enumeration descend into group layers; each result is then cast to IFeatureLayer.
            IEnumLayer pEmunLayer = m_pMapControl.Map.get_Layers(pUID, true);
            IMapLayers pMaplayers = m_pMapControl.Map as IMapLayers;
            //遍历图层， 
            pEmunLayer.Reset();
            pFtL = pEmunLayer.Next() as IFeatureLayer;
            while (pFtL != null)
            {
                pFeatureclass = pFtL.FeatureClass;
                pDS = pFtL as IDataset;
                // The layer key is the browse name in upper case with the ComClass.SdeSeverPre
                // prefix removed; selectPipe2 builds the same key to tell whether two pipes come
                // from one layer.
                fieldName = pDS.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, ""); ;


                // Only visible polyline layers whose key isPipeLine accepts are searched, so
                // hidden layers are left out of the analysis.
                if (pFeatureclass.ShapeType == esriGeometryType.esriGeometryPolyline && pMaplayers.IsLayerVisible(pFtL) && Chi2EngConversion.GetInstance.isPipeLine(fieldName))
                {
                    // Recycling is off, so each NextFeature returns a separate feature object that
                    // remains usable after it is stored in the list.
                    IFeatureCursor m_FeatureCursor = pFtL.Search(pSpatialFilter, false);
                    m_Feature = m_FeatureCursor.NextFeature();
                    while (m_Feature != null)
                    {
                        m_LayerName = fieldName;
                        NameAndFeature m_NameAndFea = new NameAndFeature();
                        m_NameAndFea.Name = m_LayerName;
                        m_NameAndFea.PFeature = m_Feature;
                        m_ListFeature.Add(m_NameAndFea);
                        m_Feature = m_FeatureCursor.NextFeature();
                    }
                    // The cursor is released once the layer is read; the stored features stay in
                    // use.
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(m_FeatureCursor);

                }
                pFtL = pEmunLayer.Next() as IFeatureLayer;

            }

        }
        private void selectPipe2(string m_LayerName, IFeature m_Feature)
        {
            // Neighbours found for this pipe, stored in FeatureGroup under the pipe once every
            // layer has been searched.
            List<IFeature> m_Features = new List<IFeature>();
            IDataset pDS;
            IFeatureLayer pFtL;
            IFeatureClass pFeatureclass;
            string fieldName = "";
            bool IsConnect = false;
            IGeometry m_Buffer_geometry;
            ITopologicalOperator pTopologicalOperator = m_Feature.Shape as ITopologicalOperator;
            // Simplify puts the shape into a topologically valid state before Buffer is called on
            // it.
            pTopologicalOperator.Simplify();
            // The buffer widens the line by m_Buffer on every side, so with 8 a pipe picks up any
            // pipe passing within 8 units of it.
            m_Buffer_geometry = pTopologicalOperator.Buffer(m_Buffer);
            ISpatialFilter pSpatialFilter = new SpatialFilterClass();
            pSpatialFilter.Geometry = m_Buffer_geometry;
            pSpatialFilter.GeometryField = "shape";
            pSpatialFilter.SpatialRel =
                esriSpatialRelEnum.esriSpatialRelIntersects;
            pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
            UID id = new UIDClass();
            id.Value = "{40A9E885-5533-11d0-98BE-00805F7CED21}";
            IEnumLayer pEmunLayer = m_pMapControl.Map.get_Layers(id, true);
            IMapLayers pMaplayers = m_pMapControl.Map as IMapLayers;
            //遍历图层，
            pEmunLayer.Reset();
            pFtL = pEmunLayer.Next() as IFeatureLayer;
            while (pFtL != null)
            {
                pFeatureclass = pFtL.FeatureClass;
                pDS = pFtL as IDataset;
                fieldName = pDS.BrowseName.ToUpper().Replace(ComClass.SdeSeverPre, "");


                // Same layer test as selectPipe, so neighbours come only from visible pipe layers.
                if (pFeatureclass.ShapeType == esriGeometryType.esriGeometryPolyline && pMaplayers.IsLayerVisible(pFtL) && Chi2EngConversion.GetInstance.isPipeLine(fieldName))
                {
                    IFeatureCursor pFtcursor = pFtL.Search(pSpatialFilter, false);
                    IFeature pFeature = pFtcursor.NextFeature();
                    while (pFeature != null)
                    {
                        // Connection is tested only for pipes in the same layer as the main pipe;
                        // connected pipes are left out, and pipes from other layers are always
                        // kept.
                        if (m_LayerName == fieldName)
                        {
                            IsConnect = AnalyseComClass.IsConnect(m_Feature, pFeature, fieldName);
                        }

                        if (!IsConnect)
                            m_Features.Add(pFeature);

                        pFeature = pFtcursor.NextFeature();
                    }
                    ESRI.ArcGIS.ADF.ComReleaser.ReleaseCOMObject(pFtcursor);

                }
                // Reset per layer so a true result from the last feature of one layer cannot leave
                // out features of a different layer, where IsConnect is not recomputed.
                IsConnect = false;

                pFtL = pEmunLayer.Next() as IFeatureLayer;

            }
            // Dictionary.Add throws when the same feature object is already a key.
            FeatureGroup.Add(m_Feature, m_Features);

        }

        /// <summary>
        /// 碰撞分析
        /// </summary>
        private void PZ_Analyse(PipeAnalyseTools.frmProgressBar progressbar)
        {
            if (m_ListFeature.Count == 0)
            {
                return;
            }
            try
            {
                ListPipeNode = new Dictionary<int, List<pipenode>>();
                frmPZNew frm = new frmPZNew(m_pMapControl);
                getPipeJJInfo pipeJJInfo = new getPipeJJInfo();
                // One result row of 11 columns, reused for every pair. Column 0 is the running
                // failure count; 1 to 3 are the main pipe's kind, start point and end point; 4 to
                // 6 are the same for the other pipe. Then 7 is the clearance kind, 8 the measured
                // clearance, 9 the required value and 10 the verdict.
                string[] str = new string[11];
                // m numbers the entries of ListPipeNode; n1 counts failing pairs across all pipes,
                // so the value in column 0 keeps rising from pipe to pipe.
                int m = 0;
                int n1 = 0;
                int nowID = 0;
                foreach (IFeature pMainFeature in FeatureGroup.Keys)
                {
                    nowID++;
                    List<IFeature> m_Polyline = FeatureGroup[pMainFeature];
                    PipeJJInfo pipejj = pipeJJInfo.DataDis(pMainFeature);
                    string strGJ;
                    double dblDis, dblHeight, dblElev;
                    double distance = 9999999;
                    IPoint pPoint1 = new PointClass();
                    IPoint pPoint1s = new PointClass();
                    bool IsSqhf = true;//是否符合规范的判断条件。
                    IGeometry m_collision_geometry = null;
                    IGeometry m_inter_geometry = null;
                    IPolyline m_line = new PolylineClass();
                    IGeometry pfromgeometry = pMainFeature.Shape;
                    int i = 0;
                    int sum = m_Polyline.Count;
                    // Failure count before this pipe's pairs, compared after the loop to decide
                    // this pipe's result.
                    int startN1 = n1;
                    for (int j = 0; j < m_Polyline.Count; j++)
                    {
                        i++;
                        progressbar.SetPosition(i);
                        progressbar.StepIt("正在处理第[" + nowID + "]根管线，该管线共与" + sum + "根管线关联，分析与第" + i + "根碰撞结果");
                        PipeJJInfo toPipeJJInf = pipeJJInfo.DataDis(m_Polyline[j]);
                        // Pairs where either pipe's layer has no Chinese name are skipped without
                        // a row or a count.
                        if (toPipeJJInf.LayerNameChin == null || pipejj.LayerNameChin == null)
                            continue;
                        // When the two lines cross, the vertical gap at the crossing point is
                        // checked; otherwise the horizontal gap between their closest points is
                        // checked.
                        IPoint m_interpoint = Global.getPointInter(pMainFeature.Shape as IPolyline, m_Polyline[j].Shape as IPolyline);
                        if (m_interpoint != null)
                        {
                            // dblDis is the elevation difference at the crossing; its sign decides
                            // which pipe takes the first role when heights are applied and the
                            // standard is looked up.
                            dblDis = pipeJJInfo.IntersetPointElevDis(pMainFeature, m_Polyline[j], pipejj, toPipeJJInf, m_interpoint, out dblHeight, out dblElev);
                            m_inter_geometry = m_interpoint;
                            m_collision_geometry = m_Polyline[j].Shape;
                            double JJ = 0;
                            // With a positive difference the main pipe's height is subtracted
                            // unless it is a drain, and the other pipe's only if it is a drain;
                            // the standard is looked up with the main pipe first. The else branch
                            // does the same with the roles swapped.
                            if (dblDis > 0)
                            {
                                if (!Chi2EngConversion.GetInstance.isdrain(pipejj.LayerNameChin))
                                    JJ = -pipejj.PipeHight;
                                if (Chi2EngConversion.GetInstance.isdrain(toPipeJJInf.LayerNameChin))
                                    JJ -= toPipeJJInf.PipeHight;
                                strGJ = pipeJJInfo.GetCZGJGF(pipejj.ParentKind, pipejj.D_Type, toPipeJJInf.ParentKind, toPipeJJInf.D_Type);
                            }
                            else
                            {
                                if (!Chi2EngConversion.GetInstance.isdrain(toPipeJJInf.LayerNameChin))
                                    JJ = -toPipeJJInf.PipeHight;
                                if (Chi2EngConversion.GetInstance.isdrain(pipejj.LayerNameChin))
                                    JJ -= pipejj.PipeHight;
                                strGJ = pipeJJInfo.GetCZGJGF(toPipeJJInf.ParentKind, toPipeJJInf.D_Type, pipejj.ParentKind, pipejj.D_Type);
                            }
                            str[7] = "垂直净距";
                            // The depth gap between the pipes at the crossing is adjusted by the
                            // pipe heights in JJ. The result is shown rounded to three decimals,
                            // and that string is parsed again for the check against the standard.
                            // For example, a gap of 1.2 with JJ of -0.3 gives "0.900". A negative
                            // result means the outlines overlap and is reported as a data error.
                            str[8] = Math.Abs((Convert.ToDouble(Math.Abs(dblDis) + JJ))).ToString("0.000");
                            // The standard that allows any value makes the pair pass whatever the
                            // gap.
                            if (strGJ == "可以为任意")
                            {
                                str[10] = "符合规范";
                                IsSqhf = true;
                            }
                            else
                                if (Math.Abs(dblDis) + JJ < 0)
                                {
                                    str[10] = "数据错误";
                                    IsSqhf = false;
                                    n1++;
                                }
                                else if (double.Parse(str[8]) < double.Parse(strGJ))
                                {
                                    str[10] = "冲突";
                                    IsSqhf = false;
                                    n1++;
                                }
                                else
                                {
                                    str[10] = "符合规范";
                                    IsSqhf = true;
                                }
                        }
                        else
                        {
                            // Finds the closest points of the two lines and their distance;
                            // 9999999 marks that no result was found, and such pairs are skipped.
                            pipeJJInfo.AnalysePointWithPolyLine(pMainFeature.Shape as IPolyline, m_Polyline[j].Shape as IPolyline, out pPoint1, out pPoint1s, out dblDis);

                            if (dblDis == 9999999)
                            {
                                continue;
                            }
                            // The two closest points form a line passed to the form with the row;
                            // there is no crossing point in this case.
                            m_line.FromPoint = pPoint1;
                            m_line.ToPoint = pPoint1s;
                            m_inter_geometry = null;
                            m_collision_geometry = m_Polyline[j].Shape;
                            // Centre distance minus half of each pipe's width gives the gap
                            // between their outer edges, e.g. 2.0 - 0.4/2 - 0.6/2 = 1.5.
                            dblDis = dblDis - pipejj.PipeWight / 2 - toPipeJJInf.PipeWight / 2;
                            strGJ = pipeJJInfo.GetSPGJGF(pipejj, toPipeJJInf);
                            str[7] = "水平净距";
                            // Shown to two decimals, but unlike the vertical case the comparison
                            // below uses the unrounded value.
                            str[8] = Math.Abs(dblDis).ToString("0.00");
                            if (strGJ == "可以为任意")
                            {
                                str[10] = "符合规范";
                                IsSqhf = true;
                            }
                            else if (dblDis < 0)
                            {
                                str[10] = "数据错误";
                                IsSqhf = false;
                                n1++;
                            }
                            else if (dblDis < double.Parse(strGJ))
                            {
                                str[10] = "冲突";
                                IsSqhf = false;
                                n1++;
                            }
                            else
                            {
                                str[10] = "符合规范";
                                IsSqhf = true;
                            }
                        }
                        str[0] = n1.ToString();
                        str[1] = pipejj.PipeKind;
                        str[2] = pipejj.S_Point;
                        str[3] = pipejj.E_Point;
                        str[4] = toPipeJJInf.PipeKind;
                        str[5] = toPipeJJInf.S_Point;
                        str[6] = toPipeJJInf.E_Point;
                        str[9] = strGJ;

                        //去除相连的管段
                        pipenode pipenode = new pipenode();
                        // Records the pair by the start point of each pipe, so the same pair met
                        // again from the other pipe's side can be recognised.
                        pipenode.pipenode1 = str[2];
                        pipenode.pipenode2 = str[5];
                        List<pipenode> listpipe1 = new List<pipenode>();
                        listpipe1.Add(pipenode);

                        // m++ gives every pair its own key, so this Add never meets a duplicate.
                        ListPipeNode.Add(m++, listpipe1);
                        if (ListPipeNode.Count() > 1)
                        {
                            // If any entry holds the same two start points in reverse order, the
                            // pair counts as already examined from the other side and gets no row.
                            // n1 has already counted it above. The entry just added matches only
                            // when both start points are equal.
                            foreach (int s in ListPipeNode.Keys)
                            {
                                List<pipenode> listpipe = new List<pipenode>();
                                listpipe = ListPipeNode[s];
                                if (str[5] == listpipe[0].pipenode1 && str[2] == listpipe[0].pipenode2)
                                {
                                    IsSqhf = true;
                                }
                            }
                        }
                          

                        // Only failing pairs become rows, with the main pipe, the other pipe, the
                        // crossing point and the closest-point line for display.
                        if (!IsSqhf)
                        {
                            frm.AddRow(str, pfromgeometry, m_collision_geometry, m_inter_geometry, m_line);
                        }
                        // A fresh polyline, so the next pair's points are set on a new object
                        // rather than on the one just handed to AddRow.
                        m_line = new PolylineClass();
                    }

                    // Set for every main pipe, so after the loop the form holds the kind, points
                    // and result of the last pipe in FeatureGroup.
                    frm.PipeKind = pipejj.PipeKind;
                    frm.SPoint = pipejj.S_Point;
                    frm.EPoint = pipejj.E_Point;

                    // The pipe complies while none of its pairs failed (n1 unchanged); a pipe
                    // with no related pipes complies.
                    if (n1 == startN1)
                    {
                        frm.Result = "该条管线符合国家规范！";
                    }
                    else
                    {
                        frm.Result = "该条管线不符合国家规范，可能数据有问题！";
                    }
                }

                // Owning the form to the main window keeps it above that window and lets it
                // minimise with it; Show leaves it non-modal.
                frm.Owner = Global.SysMainFrm;
                frm.Show();
            }
            catch (Exception err)
            {
                // Any failure in the analysis is shown as the full exception text and no result
                // form appears; OnMouseDown then carries on and hides the progress window.
                XtraMessageBox.Show(err.ToString());
            }
        }

    }
}
