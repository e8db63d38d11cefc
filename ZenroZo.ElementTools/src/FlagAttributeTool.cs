/*
 * Draws flag labels for pipe features: the user draws a short line across features, then clicks
 * where the label should go. The first two presses start and end a red rubber-band line kept in
 * m_PolylineFirst. The third press passes that line to SelectFeature; if m_FeatureList is then not
 * empty, three pieces are drawn. These are an analysis line from a point on the first feature to
 * the line's end, a leader from there to the third click, and a boxed table of field values. Which
 * fields appear comes from pipe_laberfield rows for the current user, or from shared default rows
 * when the user has none.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using ESRI.ArcGIS.ADF.BaseClasses;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

using ZenroZo.Utility;
using ZenroZo.FrameWork;

using System.Data;

namespace ZenroZo.ElementTools
{
    /// <summary>
    /// 扯旗标注
    /// </summary>
    public partial class FlagAttributeTool : BaseTool
    {
        public FlagAttributeTool() { }

        /// <summary>
        /// Rows of pipe_laberfield naming the fields to show: FIELD holds the feature field name
        /// and CHNNAME the column header. Loaded in OnClick and again in DrawLaber.
        /// </summary>
        DataTable m_FieldDt; //管线显示的字段
        /// <summary>
        /// Features for the current flag. m_FeatureLayerName and m_FeatureColor are read at the
        /// same index, so all three lists must keep the same length and order.
        /// </summary>
        List<IFeature> m_FeatureList;
        List<string> m_FeatureLayerName;
        /// <summary>
        /// Each entry is "R/G/B" text such as "255/0/0", used as the colour of that feature's label
        /// row.
        /// </summary>
        List<string> m_FeatureColor;


        #region 重写方法

        /// <summary>
        /// 构建活动视图
        /// </summary>
        /// <param name="hook"></param>
        public override void OnCreate(object hook)
        {
            if (hook != null)
                m_pMapControl = hook as IMapControlDefault;
        }

        IMapControlDefault m_pMapControl = null;


      
        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        /// <param name="Button"></param>
        /// <param name="Shift"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public override void OnMouseDown(int Button, int Shift, int X, int Y)
        {
            // Without configured fields there is nothing to label, so clicks are ignored. The host
            // makes the tool current without clicking it, so the first press does OnClick's setup.
            if (m_FieldDt == null)
                OnClick();
            // With an empty configuration every click is a no-op, including the one that would
            // start the line.
            if (m_FieldDt.Rows.Count == 0)
                return;
            // m_PointCount runs 1, 2, 3 over three presses and returns to 0 on the third.
            m_PointCount++;
            IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);
            // First press: starts a red rubber-band line and records its start point in
            // m_PolylineFirst.
            if (m_pNewLineFeedBack == null && m_PointCount == 1)
            {
                m_pNewLineFeedBack = new NewLineFeedbackClass();
                IRgbColor pRgbColor = new RgbColorClass();
                pRgbColor.Red = 255;
                pRgbColor.Blue = 0;
                pRgbColor.Green = 0;
                ISimpleLineSymbol pLineSymbol = m_pNewLineFeedBack.Symbol as ISimpleLineSymbol;
                pLineSymbol.Color = pRgbColor;
                m_pNewLineFeedBack.Display = m_pMapControl.ActiveView.ScreenDisplay;
                m_pNewLineFeedBack.Start(pPoint);
                m_PolylineFirst.FromPoint = pPoint;
            }
            else if (m_PointCount == 2)
            {
                // Second press ends the line. The feedback's own geometry is dropped because
                // m_PolylineFirst already holds both ends.
                m_pNewLineFeedBack.AddPoint(pPoint);
                m_PolylineFirst.ToPoint = pPoint;
                m_pNewLineFeedBack.Stop();
                m_pNewLineFeedBack = null;
            }
            try
            {

                // Third press sets the label position. The count is reset first, so a failure
                // below still leaves the tool ready for a new line.
                if (m_PointCount == 3)
                {
                    m_PointCount = 0;
                  

                    // New lists for each flag, so features from an earlier flag never reach this
                    // label.
                    m_FeatureList = new List<IFeature>(); //明细属性
                    m_FeatureLayerName = new List<string>(); //图层名称
                    m_FeatureColor = new List<string>(); //显示颜色

                    SelectFeature(m_PolylineFirst);
                    // When nothing was found, nothing is drawn and m_Count is left unchanged.
                    if (m_FeatureList.Count > 0)
                    {
                        // Incremented before drawing, so the analysis line, leader and label of
                        // one flag share the same number in their element names.
                        m_Count++;
                        // The analysis line ends at the second click, the leader runs from there
                        // to the third click, and the label table hangs from the third click.
                        IPoint fPoint = DrawAnalysisLine(m_PolylineFirst);
                        DrawTowLine(fPoint, pPoint); //绘制引线
                        DrawLaber(pPoint);

                        // Clears the map's selection before the full refresh, so no selection
                        // stays highlighted around the new label.
                        m_pMapControl.Map.ClearSelection();
                        m_pMapControl.ActiveView.Refresh();
                    }
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// 按下键盘事件
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="Shift"></param>
        public override void OnKeyUp(int keyCode, int Shift)
        {
            // Escape abandons a half-drawn line: the rubber band is dropped, the count returns to
            // 0, and a foreground refresh erases the line from the screen.
            if (keyCode == (int)System.Windows.Forms.Keys.Escape)
            {
                m_pNewLineFeedBack = null;
                m_PointCount = 0;
                m_pMapControl.Refresh(esriViewDrawPhase.esriViewForeground, null, null);
            }
        }

        /// <summary>
        /// 鼠标移动事件
        /// </summary>
        /// <param name="Button"></param>
        /// <param name="Shift"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        public override void OnMouseMove(int Button, int Shift, int X, int Y)
        {

            // A rubber band exists only between the first and second press, so the pointer is
            // followed only then.
            if (m_pNewLineFeedBack != null)
            {
                IPoint pPoint = m_pMapControl.ToMapPoint(X, Y);
                m_pNewLineFeedBack.MoveTo(pPoint);
            }
        }

        /// <summary>
        /// 单击
        /// </summary>
        public override void OnClick()
        {
            ZenroZo.FrameWork.Global.OutputMessage(this, "扯旗标注：在需要标注的区域，画线选择管线，画点选择标注位置");
            ZenroZo.FrameWork.Global.CheckButtonName = "FlagAttributeTool";

            // User-specific rows are tried first; the shared default rows are loaded only when
            // none exist. SqlEscape stops a quote in the user name from ending the literal early.
            m_FieldDt = DbUtil.GetInstance.GetDBTable("select * from pipe_laberfield where sysuser='" + SqlEscape(ZenroZo.FrameWork.Global.CurUser.UserName) + "' and Type='扯旗'"); //获取资料库中是否保存有用户自己的配置
            if (m_FieldDt.Rows.Count == 0) //如果没有保存，那么取默认值
            {
                m_FieldDt = DbUtil.GetInstance.GetDBTable("select * from pipe_laberfield where sysuser='原始' and Type='线' and CQDefault='TRUE'");
            }
            // A fresh polyline for each activation; OnMouseDown writes its two ends.
            m_PolylineFirst = new PolylineClass();
        }

        /// <summary>
        /// 按下
        /// </summary>
        public override bool Checked
        {
            get
            {
                if (ZenroZo.FrameWork.Global.CheckButtonName == "FlagAttributeTool")
                    return true;
                else
                    return false;
            }
        }
        

        #endregion


        #region 具体实现
        /// <summary>
        /// 画分析线.返回的点是选择的管线上的点。用于连接线的起点
        /// </summary>
        /// <param name="pPolyline"></param>
        private IPoint DrawAnalysisLine(IPolyline pPolyline)
        {
            // Returns the second click point, which becomes the start of the leader line.
            IGroupElement pGroupElement = new GroupElementClass();
            IGraphicsContainer pGraphicsContainer = m_pMapControl.ActiveView as IGraphicsContainer;

            // Only the first feature in m_FeatureList is used. The point returned for its shape
            // and the drawn line replaces the line's start, so the segment runs from that point to
            // the second click. This also changes m_PolylineFirst itself.
            IPoint fPoint = ZenroZo.FrameWork.Global.getPointInter(m_FeatureList[0].Shape as IPolyline, pPolyline);
            pPolyline.FromPoint = fPoint;
            IRgbColor rgbcolor = new RgbColorClass();
            IElement pElement = ZenroZo.FrameWork.Global.AddLineElement(pPolyline, "AttGDLine", esriSimpleLineStyle.esriSLSSolid, 1, rgbcolor);
            pGroupElement.AddElement(pElement);
            IElement pIElement = pGroupElement as IElement;
            IElementProperties pElementProperties = pIElement as IElementProperties;
            // Named with m_Count, so this flag's parts can be told apart from those of other
            // flags.
            pElementProperties.Name = "FixedRefFlagLaberGroup_" + m_Count.ToString();
            pGraphicsContainer.AddElement(pIElement, 0);

            return pPolyline.ToPoint;
        }

        /// <summary>
        /// 画引线
        /// </summary>
        /// <param name="pPolyline"></param>
        private void DrawTowLine(IPoint FromPoint,IPoint ToPoint)
        {
            IPolyline pPolyline = new PolylineClass();
            pPolyline.FromPoint = FromPoint;
            // A straight two-point line from the end of the analysis line to the label anchor.
            pPolyline.ToPoint = ToPoint;
            IGraphicsContainer pGraphicsContainer = m_pMapControl.ActiveView as IGraphicsContainer;
            IRgbColor rgbcolor = new RgbColorClass();

            IElement pElement = ZenroZo.FrameWork.Global.AddLineElement(pPolyline, "TowLineRefFlagLaberGroup_" + m_Count.ToString(), esriSimpleLineStyle.esriSLSSolid, 1, rgbcolor);
            pGraphicsContainer.AddElement(pElement, 0);
        }

        /// <summary>
        /// Builds the label as a text table inside one group element: a header row, then one row
        /// per feature, on a white background box. Each cell is padded so the columns line up.
        /// </summary>
        private IGroupElement DrawLaber(IPoint pPoint)
        {
            IPoint LaberPoint = new PointClass();
            // LaberPoint is the caller's point object itself, not a copy, so the offsets applied
            // below also move pPoint. The box corners are copied from it before that happens.
            LaberPoint = pPoint;
            IGroupElement pGroupElement = new GroupElementClass();

            List<string> colList = new List<string>();

            List<string> LaberList = new List<string>();
            string laberText = "";
            string Space = "";
            try
            {
             
                //组织需要标注的字段
                DataRow[] rows;
                // colList is a flat table filled row by row. With 2 configured fields and 3
                // features it holds 3 columns by 4 rows, 12 cells in all.
                colList.Add("类型");

                // The configuration is read again here, so rows saved since OnClick apply to this
                // label.
                m_FieldDt = DbUtil.GetInstance.GetDBTable("select * from pipe_laberfield where sysuser='" + SqlEscape(ZenroZo.FrameWork.Global.CurUser.UserName) + "' and Type='扯旗'"); //获取资料库中是否保存有用户自己的配置
                if (m_FieldDt.Rows.Count == 0) //如果没有保存，那么取默认值
                {
                    m_FieldDt = DbUtil.GetInstance.GetDBTable("select * from pipe_laberfield where sysuser='原始' and Type='线' and CQDefault='TRUE'");
                }
                rows = m_FieldDt.Select();

                foreach (DataRow row in rows)
                {
                    colList.Add(row["CHNNAME"].ToString());
                }

                for (int i = 0; i < m_FeatureList.Count; i++)
                {
                    // Each feature row starts with its layer's kind name, then one cell per
                    // configured field in the header's order.
                    string featureTypeName = Chi2EngConversion.GetInstance.GetPipeKindCustomInfo(m_FeatureLayerName[i], "PIPEKIND");
                    string fieldInfo = Chi2EngConversion.GetInstance.GetLayerCustomInfo(m_FeatureLayerName[i], "FIELDINFO").ToUpper();
                    colList.Add(featureTypeName);

                    string value = "";
                    string fieldSplit = "";

                    foreach (DataRow row in rows)
                    {
                        string field = row["FIELD"].ToString();
                        int colIndex = m_FeatureList[i].Fields.FindField(field); //查找字段所在

                        // A field the feature lacks (-1) is shown as a blank cell.
                        if (colIndex >= 0)
                        {
                            // Reads the type that follows "FIELD" and one separator in the layer's
                            // FIELDINFO string ("FIELD,TYPE,LENGTH;..."), up to the next comma.
                            fieldSplit = fieldInfo.Substring(fieldInfo.IndexOf(field) + field.Length + 1).Split(',')[0]; //type类型
                            // With FIELDINFO "MATERIAL,C,20;DIAMETER,DB,8" and field DIAMETER, the
                            // type read is "DB", so 3.14159 shows as "3.14". A null value shows as
                            // empty text.
                            if (fieldSplit == "DB" || fieldSplit == "F") //如果该字段为数值型，则按小数点两位显示
                            {
                                 object rawValue = m_FeatureList[i].get_Value(colIndex);
                                 value = (rawValue is DBNull) ? "" : string.Format("{0:F}", Convert.ToDouble(rawValue));
                            }
                            else
                            {
                                 value = m_FeatureList[i].get_Value(colIndex).ToString();
                            }
                            colList.Add(value);
                         }
                        else
                        {
                            colList.Add(" ");
                        }
                    }
                }

                //组织每一列的最大长度
                List<int> maxLength = this.MaxLength(rows.Length + 1, colList);
                      //组织每一行为一个字符串
             
                for (int i = 0; i < colList.Count; i = i + rows.Length + 1)
                {
                    // Each pass of the outer loop joins one row of rows.Length+1 cells. Widths are
                    // counted in bytes of the system default encoding, so a two-byte character
                    // takes two places. For example, a 2-byte cell in a column of width 6 gets 4
                    // spaces.
                    for (int j = i; j < i + (rows.Length +1); j++)
                    {
                       int  byteLength=Encoding.Default.GetByteCount(colList[j]); //字符串真正的字节
                       for (int k= 0 ; k < maxLength[j - i] - byteLength; k++)  //填补空白
                       {
                           Space = Space + " ";
                       }
                       laberText = laberText + colList[j] + Space;
                       Space = "";
                    }
                    LaberList.Add(laberText);
                    laberText = "";
                }


                //计算长度
                int length = 0;
                // The summed column widths set the width of the background box below.
                foreach (int value in maxLength)
                {
                    length = length + value;
                }


                //标注要素的信息
                IPoint InPoint = new PointClass();
                IPoint RePoint = new PointClass();
                IPoint fisrtPoint = new PointClass();
                IPoint secPoint = new PointClass();
                object oMissingParam = System.Reflection.Missing.Value;
                fisrtPoint.X = pPoint.X;
                fisrtPoint.Y = pPoint.Y;

                InPoint.X = fisrtPoint.X;
                // Box height grows with the rows: 1.6 map units per row plus 1, so 2 features
                // reach 1.6*3+1 = 5.8 below the click.
                InPoint.Y = pPoint.Y - 1.6 * (m_FeatureList.Count + 1) - 1;

                // Width is 0.75 map units per byte of total width; a total of 20 gives a box 15
                // units wide.
                RePoint.X = InPoint.X + length * 0.75;
                RePoint.Y = InPoint.Y;

                secPoint.X = RePoint.X;
                secPoint.Y = fisrtPoint.Y;

                IPointCollection pPointCollection = new PolygonClass();
                pPointCollection.AddPoint(InPoint, ref oMissingParam, ref oMissingParam);
                pPointCollection.AddPoint(RePoint, ref oMissingParam, ref oMissingParam);
                pPointCollection.AddPoint(secPoint, ref oMissingParam, ref oMissingParam);
                // Corners go bottom-left, bottom-right, top-right, top-left, with the third click
                // at the top-left.
                pPointCollection.AddPoint(fisrtPoint, ref oMissingParam, ref oMissingParam);
                IRgbColor mcolor = new RgbColorClass();
                mcolor.Blue = 255;
                mcolor.Red = 255;
                mcolor.Green = 255;

                // The white box joins the group before any text, ahead of the rows added next.
                IElement pTempElement = ZenroZo.FrameWork.Global.AddPolygonElement(pPointCollection as IPolygon, "", 255, mcolor, 1, null);
                pGroupElement.AddElement(pTempElement);


                //左对齐，列对齐


                LaberPoint.Y = LaberPoint.Y - 1.6;
                // The header line sits one row (1.6) down and 1 unit right of the box corner, and
                // uses the default colour.
                LaberPoint.X = LaberPoint.X + 1;
 
                IElement pTextElementFirst = ZenroZo.FrameWork.Global.AddTextElement(LaberPoint, LaberList[0], "", 8, null, esriTextHorizontalAlignment.esriTHALeft, 0, true);
                pGroupElement.AddElement(pTextElementFirst);

                   //从第二行开始显示数据
                for (int rowNum = 1; rowNum < LaberList.Count; rowNum++)
                {
                    // Each data row moves down another 1.6, matching the 1.6 per row used for the
                    // box height.
                    LaberPoint.Y = LaberPoint.Y - 1.6; //整体向下偏移

                    // Row rowNum belongs to feature rowNum-1; its colour text, such as
                    // "0/128/255", is split into red, green and blue.
                    string[] stemp = m_FeatureColor[rowNum - 1].Split("/".ToCharArray());
                    mcolor.Red = Convert.ToInt32(stemp[0]);
                    mcolor.Green = Convert.ToInt32(stemp[1]);
                    mcolor.Blue = Convert.ToInt32(stemp[2]);

                    IElement pTextElement = ZenroZo.FrameWork.Global.AddTextElement(LaberPoint, LaberList[rowNum], "", 8, mcolor, esriTextHorizontalAlignment.esriTHALeft, 0, true);
                    pGroupElement.AddElement(pTextElement); //增加标注
                }

                IElement pElement = pGroupElement as IElement;
                IElementProperties pElementProperties = pElement as IElementProperties;
                pElementProperties.Name = "RefFlagLaberGroup_" + m_Count.ToString();

                IGraphicsContainer iGC = m_pMapControl.ActiveView as IGraphicsContainer;
                iGC.AddElement(pElement, 0);

                // Shared count of label groups; DeleteAllElementsClass sets it back to 0.
                ZenroZo.FrameWork.Global.ScaleElementCount++;
            }
            catch
            {
            }

            // After an exception the rest of the label is skipped, and the group built so far is
            // still returned.
            return pGroupElement;
        }
          
        /// <summary>
        /// 组织列表中每一列那个字符串最长
        /// </summary>
        /// <param name="num"></param>
        /// <param name="LaberList"></param>
        /// <returns></returns>
        private List<int> MaxLength(int num, List<string> LaberList)
        {
            // For column j it scans cells j, j+num, j+2*num and so on, and keeps the largest byte
            // count plus 2 as a gap. For example, cells "abc", "de" and "fghij" give 7.
            List<int> maxLength = new List<int>();
            int max;
            for (int j = 0; j < num; j++)
            {
                max = Encoding.Default.GetByteCount(LaberList[j]);
                for (int jj =j+num; jj < LaberList.Count; jj=jj+num)
                {
                  
                    if ( max < Encoding.Default.GetByteCount(LaberList[jj]))
                    {
                        max = Encoding.Default.GetByteCount(LaberList[jj]);

                    }
                }
                maxLength.Add(max+2);
            }
            return maxLength;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private static string SqlEscape(string text)
        {
            // Doubles single quotes for a SQL string literal, so O'Neil becomes O''Neil; null
            // becomes empty text.
            return text == null ? "" : text.Replace("'", "''");
        }

        //成员变量
        private INewLineFeedback m_pNewLineFeedBack;//绘图使用
        /// <summary>
        /// 0 when idle, 1 after the line start, 2 after the line end; set back to 0 on the third
        /// press or on Escape.
        /// </summary>
        private int m_PointCount = 0;   //与反馈有关
        /// <summary>
        /// Suffix shared by the element names of one flag.
        /// </summary>
        private int m_Count = 0;//统计用，每点一次加1，记录扯旗标注的数量
        /// <summary>
        /// Holds the two clicked ends; DrawAnalysisLine later moves its start onto the selected
        /// feature.
        /// </summary>
        private IPolyline m_PolylineFirst;
        #endregion

      

    }
}
