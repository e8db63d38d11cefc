/*
 * Lets the user pick map sheets from an index layer by typing comma-separated sheet keys, ticking
 * them in a list, or drawing a rectangle or polygon on the map, and then merges the chosen sheets'
 * shapes into one geometry. Load fills the layer combo, and choosing a layer sets m_LayerName,
 * m_KeyField and m_FeatureClass, which every later query needs. Locate and the action button both
 * call get_Union, which maps each key to an object id through get_featureid and unions the shapes,
 * writing missing keys to a text file that is then opened. Locate zooms to and flashes the result,
 * while the action button stores it in ResultGeometry and raises SelectMessage. A draw button arms
 * mCurTool so the next map mouse-down tracks one shape and writes the keys of the sheets it
 * intersects into the text box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Controls;

using DevExpress.XtraEditors;
using Elredex.GIS.Desktop.Utility;
using ComStructEnumLib;

namespace DCIWindows
{
    public partial class Form_TFQuery : DevExpress.XtraEditors.XtraForm
    {
        #region 变量定义

        /// <summary>
        /// Key column that holds the sheet numbers. It comes from the chosen combo item's keyStr
        /// and is used in every SQL query and when reading feature values.
        /// </summary>
        private string m_KeyField;//图幅号字段、
        /// <summary>
        /// Taken from the chosen item's memoStr and always prefixed with ComClass.SdeSeverPre to
        /// form the table and feature class name.
        /// </summary>
        private string m_LayerName;//图层名字
        /// <summary>
        /// Opened when a layer is chosen. get_featureid, get_Union and GetIndexByMouseDown all read
        /// it, so they depend on a layer having been selected first.
        /// </summary>
        private IFeatureClass m_FeatureClass;

        private IMapControlDefault m_pMapControl;
        /// <summary>
        /// Same map control seen through its event interface, kept so OnMouseDown can be
        /// subscribed.
        /// </summary>
        private IMapControlEvents2_Event pMapEvents;
        /// <summary>
        /// Map tool that was active when a draw button was pressed.
        /// </summary>
        private ESRI.ArcGIS.SystemUI.ITool CurTool;
        //鼠标动态画几何体
        private IPolygon trackPolygon = null;
        /// <summary>
        /// Last tracked rectangle and shape. SetAppStatus clears the rectangle and the polygon
        /// before each new draw.
        /// </summary>
        private IEnvelope trackEnvelope = null;
        private IGeometry trackGeometry = null;
        /// <summary>
        /// Recreated on every GetIndexByMouseDown call. Holds the key strings of the features that
        /// intersect the drawn shape.
        /// </summary>
        private System.Collections.ArrayList arrayList;

        /// <summary>
        /// Controls pMapEvents_OnMouseDown: only the rectangle and polygon values trigger any
        /// action, and each handled click resets it to TOOL_DEFAULT, so one button press allows
        /// exactly one shape.
        /// </summary>
        private tagToolConst mCurTool = tagToolConst.TOOL_DEFAULT; //保存工具ID
        //定义工具枚举
        private enum tagToolConst
        {
            TOOL_DEFAULT = 0,
            TOOL_POINT_QUERY,
            TOOL_RECTANGLE_QUERY,
            TOOL_POLYGON_QUERY
        }
        #endregion

        //定义图幅号确定后的委托
        public delegate void OKEventHandler();
        /// <summary>
        /// Raised only by the action button, and only when get_Union returned a geometry. Handlers
        /// read ResultGeometry.
        /// </summary>
        private event OKEventHandler OKEvent;

        /// <summary>
        /// Result of the last action-button click. It is overwritten on every click, so it becomes
        /// null after a click that found nothing.
        /// </summary>
        private IGeometry m_Geometry = null;
        /// <summary>
        /// Load copies this into the action button's text, so it must be set before the form loads.
        /// </summary>
        private string m_ButtonName;


        //图幅选择确定事件
        public event OKEventHandler SelectMessage
        {
            // Exposes the private event for subscription only; outside code cannot raise it.
            add { OKEvent += value; }
            remove { OKEvent -= value; }
        }

        public IGeometry ResultGeometry
        {
            get { return m_Geometry; }
        }

        public string OkButtonName
        {
            set { m_ButtonName = value; }
        }
        #region 类事件
        public Form_TFQuery()
        {
            // This overload leaves m_pMapControl null, so Locate and the two draw buttons need the
            // map-taking constructor.
            InitializeComponent();
        }

        /// <summary>
        /// The map is kept for Locate and the two pick buttons; its mouse-down goes to
        /// pMapEvents_OnMouseDown, which tracks the shape while a pick button is active.
        /// </summary>
        public Form_TFQuery(IMapControlDefault pMapControl)
            : this()
        {
            m_pMapControl = pMapControl;
            // pMapControl must also implement IMapControlEvents2_Event; otherwise the cast yields
            // null and the subscription on the next line fails.
            pMapEvents = pMapControl as IMapControlEvents2_Event;
            pMapEvents.OnMouseDown += new IMapControlEvents2_OnMouseDownEventHandler(pMapEvents_OnMouseDown);
        }

        #endregion

        #region 窗体事件

        private void frmSelectTF_Load(object sender, EventArgs e)
        {
            simpleButton_Clip.Text = m_ButtonName;

            // Reads the index-management rows for the sheet-number index entry. Each row supplies
            // one combo item.
            DataRow[] dr = ZenroZo.Utility.Chi2EngConversion.GetInstance.IndexManageMentTab.Select("indexname='图幅号索引定位'");
            if (dr.Length > 0)
            {
                foreach (DataRow row in dr)
                {
                    // LayerChiName goes to msgStr, LayerName to memoStr (later used as the layer),
                    // and FieldName to keyStr (later used as the key column).
                    ComStructEnumLib.comboItem c = new ComStructEnumLib.comboItem();
                    c.msgStr = row["LayerChiName"].ToString();
                    c.memoStr = row["LayerName"].ToString();
                    c.keyStr = row["FieldName"].ToString();
                    this.comboBoxEdit_DataBase.Properties.Items.Add(c);
                }
                // Setting the index raises SelectedIndexChanged, so the first layer's keys load
                // immediately. With no rows the combo stays at -1, and Locate and drawing show a
                // prompt.
                comboBoxEdit_DataBase.SelectedIndex = 0;//默认选第一图层
            }
            
        }

        private void comboBoxEdit_DataBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxEdit_DataBase.SelectedIndex != -1)
            {
                // Cleared before reloading so keys from different layers are never mixed.
                checkedList_TF.Items.Clear();
                comboItem ci = new comboItem();
                ci = (comboItem)comboBoxEdit_DataBase.SelectedItem;
                this.m_LayerName = ci.memoStr;
                this.m_KeyField = ci.keyStr;
                if (ci != null)
                {
                    // Lists current features only, meaning those whose end-time column equals
                    // '99999999999999' or is null, skips null keys and keys equal to a single
                    // space, and sorts by key. Example: key TFH on layer L gives "select TFH from
                    // " + prefix + "L where (...) and TFH is not null and TFH<>' ' order by TFH".
                    string strSql = "select " + this.m_KeyField + " from " + ComClass.SdeSeverPre  + this.m_LayerName + " where (" + ComClass.p_endtime + "='99999999999999' or "+ComClass.p_endtime+" is null) and " + this.m_KeyField + " is not null and " + this.m_KeyField + "<>' ' order by " + this.m_KeyField;
                    DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
                    if (dt.Rows.Count > 0)
                    {
                        // Copies the key column into an array so the list is filled in one
                        // AddRange call.
                        object[] objData = new object[dt.Rows.Count];

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            objData[i] = dt.Rows[i][this.m_KeyField];
                        }

                        this.checkedList_TF.Items.AddRange(objData);
                    }
                    //初始化几何体类型
                    m_FeatureClass = ZenroZo.FrameWork.Global.SdeFeatureWorkspace.OpenFeatureClass(ComClass.SdeSeverPre + this.m_LayerName);

                }
            }
        }
        #endregion

        #region 构件事件


        private void simpleButton_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void simpleButton_Location_Click(object sender, EventArgs e)
        {
            if (comboBoxEdit_DataBase.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请先选择索引图层,在进行定位!");
                return;
            }
            string buglist = "";
            IGeometry tempGeometry = null;
            // Null when nothing was typed or ticked, or when none of the keys was found.
            tempGeometry = get_Union(ref buglist);
            if (buglist != "")
            {
                // WriteAllText replaces any earlier content, so the GB2312 file lists only this
                // run's missing sheets.
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt"))
                {
                    System.IO.File.Create(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt", buglist, Encoding.GetEncoding("gb2312"));
                System.Diagnostics.Process tmpPro = new System.Diagnostics.Process();
                // Starting a process on the .txt path opens it with its associated program. Close
                // and Dispose release only this handle, not the opened viewer.
                tmpPro.StartInfo = new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt");
                tmpPro.Start();
                tmpPro.Close();
                tmpPro.Dispose();
            }
            if (tempGeometry != null)
            {
                // Zooms to the bounding envelope, then flashes the exact shape 3 times for 300 ms
                // each.
                m_pMapControl.Extent = tempGeometry.Envelope;
                m_pMapControl.FlashShape(tempGeometry, 3, 300, null);
            }
        }
        //选择全部
        private void simpleButton_Select_Click(object sender, EventArgs e)
        {
            // Ticks every loaded key, whether or not it is visible in the list.
            for (int i = 0; i < checkedList_TF.Items.Count; i++)
            {
                checkedList_TF.SetItemChecked(i, true);
            }
        }
        //取消全部
        private void simpleButton_Clear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < checkedList_TF.Items.Count; i++)
            {
                checkedList_TF.SetItemChecked(i, false);
            }
        }

        private void simpleButton_Clip_Click(object sender, EventArgs e)
        {
            string buglist = "";

            // Same lookup as Locate, but the result is kept for the SelectMessage subscribers.
            m_Geometry = get_Union(ref buglist);
            if (buglist != "")
            {
                if (!System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt"))
                {
                    System.IO.File.Create(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt").Close();
                }
                System.IO.File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt", buglist, Encoding.GetEncoding("gb2312"));
                System.Diagnostics.Process tmpPro = new System.Diagnostics.Process();
                tmpPro.StartInfo = new System.Diagnostics.ProcessStartInfo(System.Windows.Forms.Application.StartupPath + "\\todwg\\错误记录.txt");
                tmpPro.Start();
                tmpPro.Close();
                tmpPro.Dispose();
            }

            // Nothing is raised when no sheet was found or when nobody subscribed.
            if (m_Geometry != null && OKEvent != null)
            {
                OKEvent();//通过此方法，确定后回写几何体
            }
        }

        private void radioButton_Select_CheckedChanged(object sender, EventArgs e)
        {
            // Raised both when Select becomes checked and when it becomes unchecked, because the
            // two radio buttons share groupBox1. Only one input mode is ever enabled.
            if (this.radioButton_Select.Checked)
            {
                this.textBox_TF.Enabled = false;
                this.simpleButton_Clear.Enabled = true;
                this.simpleButton_Select.Enabled = true;
                this.checkedList_TF.Enabled = true;
            }
            else
            {
                this.textBox_TF.Enabled = true;
                this.simpleButton_Clear.Enabled = false;
                this.simpleButton_Select.Enabled = false;
                this.checkedList_TF.Enabled = false;
            }
        }

        private void textBox_TF_Leave(object sender, EventArgs e)
        {
            // Replaces the typed text with the result of Global.SNum2DNum each time focus leaves
            // the box.
            this.textBox_TF.Text = ZenroZo.FrameWork.Global.SNum2DNum(this.textBox_TF.Text);
        }
        #endregion


        #region 工作空间方法
        private void simpleButton2_Click(object sender, EventArgs e) //多边形框选
        {
            // Clears the map's own tool so the next map click reaches pMapEvents_OnMouseDown as a
            // polygon track instead of being handled by that tool.
            mCurTool = tagToolConst.TOOL_POLYGON_QUERY;
            CurTool = m_pMapControl.CurrentTool;
            m_pMapControl.CurrentTool = null;
            this.SetAppStatus();
        }

        private void simpleButton3_Click(object sender, EventArgs e) //矩形框选
        {
            // Same as the polygon button, but arms rectangle tracking.
            mCurTool = tagToolConst.TOOL_RECTANGLE_QUERY;
            CurTool = m_pMapControl.CurrentTool;
            m_pMapControl.CurrentTool = null;
            this.SetAppStatus();
        }

        private void pMapEvents_OnAfterDraw(object Display, int viewDrawPhase)
        {
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:
                    break;
                case tagToolConst.TOOL_POLYGON_QUERY:
                    break;
            }
        }

        //地图点击事件
        //clicked left:button = 1,right:button = 2
        //key bit 1 = Shift key, bit 2 = Ctrl, bit 4 = Alt
        private void pMapEvents_OnMouseDown(int button, int shift, int X, int Y, double mapX, double mapY)
        {
            //定义符号化参数
            ISimpleFillSymbol fillSymbol = new SimpleFillSymbolClass();
            // Red diagonal-cross fill used to draw the tracked shape.
            fillSymbol.Color = GetRGBColor(250, 0, 0);
            fillSymbol.Style = ESRI.ArcGIS.Display.esriSimpleFillStyle.esriSFSDiagonalCross;
            object symbol = fillSymbol;
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:
                    // TrackRectangle blocks while the user drags and returns the envelope in map
                    // coordinates.
                    trackEnvelope = m_pMapControl.TrackRectangle();
                    trackGeometry = trackEnvelope;
                    // Drawn directly on the display without adding a graphic element, so a later
                    // refresh can erase it.
                    m_pMapControl.DrawShape(trackGeometry, ref symbol);
                    //根据鼠标画的区域进行选择
                    GetIndexByMouseDown(trackGeometry);
                    // Back to default, so the following clicks do nothing until a draw button is
                    // pressed again.
                    mCurTool = tagToolConst.TOOL_DEFAULT;
                    break;
                case tagToolConst.TOOL_POLYGON_QUERY:
                    trackPolygon = m_pMapControl.TrackPolygon() as IPolygon;
                    trackGeometry = trackPolygon;
                    m_pMapControl.DrawShape(trackGeometry, ref symbol);
                    //根据鼠标画的区域进行选择
                    GetIndexByMouseDown(trackGeometry);
                    mCurTool = tagToolConst.TOOL_DEFAULT;
                    break;
            }
        }

        /// <summary>
        /// Puts the key values of current sheets that intersect the drawn shape into the text box
        /// as a comma list, replacing any earlier text.
        /// </summary>
        private void GetIndexByMouseDown(IGeometry bufply)//选择查询
        {
            if (comboBoxEdit_DataBase.SelectedIndex == -1)
            {
                XtraMessageBox.Show("请先选择图层,在进行选择!");
                return;
            }

            string buglist = "";
            arrayList = new System.Collections.ArrayList();

            if (bufply != null)
            {
                ISpatialFilter SF = new SpatialFilterClass();
                SF.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;
                SF.Geometry = bufply;
                // Unlike the list query, only the exact end-time value matches here; a null end
                // time does not.
                SF.WhereClause = ComClass.p_endtime + "='99999999999999'";
                SF.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
                try
                {
                    // A non-recycling cursor gives each feature its own object. Any error during
                    // the search is swallowed, leaving only the keys collected so far.
                    IFeatureCursor pFeatCur = m_FeatureClass.Search(SF, false); //搜索制定的feature
                    IFeature pFeature = pFeatCur.NextFeature();
                    while (pFeature != null)
                    {
                        // Reads the key column by its index in the feature's fields.
                        arrayList.Add(pFeature.get_Value(pFeature.Fields.FindField(m_KeyField)).ToString());
                        pFeature = pFeatCur.NextFeature();
                    }
                }
                catch
                {
                }
                for (int i = 0; i < arrayList.Count; i++)
                {
                    // Example: keys A1 and A2 build "A1,A2,", and TrimEnd turns that into "A1,A2".
                    // When nothing intersects, the box is emptied.
                    buglist = buglist + arrayList[i].ToString() + ",";
                }
                this.textBox_TF.Text = buglist.TrimEnd(',');
                // Redraws only the selection phase of the active view.
                m_pMapControl.ActiveView.PartialRefresh(esriViewDrawPhase.esriViewGeoSelection, null, null);
            }
        }

        private int get_featureid(string TUFU)
        {
            string strSql = "";
            int LineNum = -1;
            // Null counts as empty, and single quotes are doubled so a key like O'B becomes O''B
            // inside the SQL literal.
            string tufuValue = (TUFU ?? "").Replace("'", "''");
            // Which columns are selected depends on whether objectid_1 and objectid_12 exist; the
            // first selected column is preferred.
            if (m_FeatureClass.FindField("objectid_1") != -1 && m_FeatureClass.FindField("objectid_12") != -1)
            {
                strSql = "select objectid_12,objectid_1,objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + tufuValue + "'";
            }
            else if (m_FeatureClass.FindField("objectid_1") != -1 && m_FeatureClass.FindField("objectid_12") == -1)
            {
                strSql = "select objectid_1,objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + tufuValue + "'";
            }
            else
            {
                strSql = "select objectid from " + ComStructEnumLib.ComClass.SdeSeverPre + m_LayerName + " where (" + ComStructEnumLib.ComClass.p_endtime + "='99999999999999' or " + ComStructEnumLib.ComClass.p_endtime + " is null) and " + m_KeyField + "='" + tufuValue + "'";
            }
            DataTable dt = ZenroZo.Utility.DbUtil.GetInstance.GetDBTable(strSql);
            if (dt.Rows.Count > 0)
            {

                // Only the first matching row is used. Example: objectid_12 "0" and objectid_1
                // "57" give 57; objectid_12 "12" gives 12.
                if (dt.Rows[0][0].ToString() != "" && dt.Rows[0][0].ToString() != "0")//如果不是內插图幅
                {
                    LineNum = Convert.ToInt32(dt.Rows[0][0].ToString());

                }
                else
                {
                    LineNum = Convert.ToInt32(dt.Rows[0][1].ToString());

                }
            }
            // -1 means no current row matched; get_Union reports such keys as missing.
            return LineNum;
        }

        /// <summary>
        /// Merges the outlines of the chosen sheets into one geometry. In typed mode the text is
        /// split on commas; in list mode the ticked items are used. A name that has no current
        /// feature is added to buglist as one line and otherwise skipped. The result is null when
        /// nothing was found or no input was given.
        /// </summary>
        private IGeometry get_Union(ref string buglist)
        {
            string TUFU = "";
            int LineNum = 0;
            IGeometry tempGeometry = null;
            if (radioButton_Write.Checked)
            {
                if (textBox_TF.Text.Trim() == "")
                {
                    XtraMessageBox.Show("请先输入图幅号!", "提示");
                    return null;
                }

                // Trailing commas are removed and written back, so "A1,A2," becomes "A1,A2". An
                // empty entry such as the middle of "A1,,A2" is still looked up like any other
                // key.
                textBox_TF.Text = textBox_TF.Text.TrimEnd(",".ToCharArray());
                string[] strDH = textBox_TF.Text.Split(",".ToCharArray());
                if (strDH.Length > 0)
                {
                    for (int i = 0; i < strDH.Length; i++)
                    {
                        LineNum = get_featureid(strDH[i]);
                        if (LineNum > -1)
                        {
                            // The first found shape copy seeds the result, and each later one is
                            // united with it. Because ShapeCopy is used, the stored features are
                            // not changed.
                            if (tempGeometry == null)
                            {
                                tempGeometry = m_FeatureClass.GetFeature(LineNum).ShapeCopy;
                            }
                            else
                            {
                                tempGeometry = (tempGeometry as ITopologicalOperator).Union(m_FeatureClass.GetFeature(LineNum).ShapeCopy);
                            }
                        }
                        else
                        {
                            // One line per missing key, in input order.
                            buglist = buglist + "图幅 " + strDH[i] + " 不存在\r\n";
                        }
                    }
                }
            }
            else
            {
                // List mode uses the ticked items in list order.
                if (checkedList_TF.CheckedItems.Count > 0)
                {
                    for (int i = 0; i < checkedList_TF.CheckedItems.Count; i++)
                    {
                        TUFU = checkedList_TF.CheckedItems[i].ToString();
                        LineNum = get_featureid(TUFU);
                        if (LineNum > -1)
                        {
                            if (tempGeometry == null)
                            {
                                tempGeometry = m_FeatureClass.GetFeature(LineNum).ShapeCopy;
                            }
                            else
                            {
                                tempGeometry = (tempGeometry as ITopologicalOperator).Union(m_FeatureClass.GetFeature(LineNum).ShapeCopy);
                            }
                        }
                        else
                        {
                            buglist = buglist + "图幅 " + checkedList_TF.CheckedItems[i].ToString() + " 不存在\r\n";
                        }
                    }
                }
                else
                {
                    // Returns null with an empty buglist, so no error file is written.
                    XtraMessageBox.Show("请先选择图幅号!", "提示");
                }
            }
            return tempGeometry;
        }
        #endregion

        #region 私有方法
        private IRgbColor GetRGBColor(int red, int green, int blue)
        {
            // Builds an ArcObjects RGB color with Windows dithering enabled.
            IRgbColor RGBColor = new RgbColorClass();
            RGBColor.Red = red;
            RGBColor.Green = green;
            RGBColor.Blue = blue;
            RGBColor.UseWindowsDithering = true;
            return RGBColor;
        }
        //选择工具
        private void SetAppStatus()
        {
            // Both draw modes forget earlier tracked shapes and refresh the foreground phase to
            // clear leftovers.
            switch (mCurTool)
            {
                case tagToolConst.TOOL_RECTANGLE_QUERY:
                    trackPolygon = null;
                    trackEnvelope = null;
                    m_pMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, null);
                    break;
                case tagToolConst.TOOL_POLYGON_QUERY:
                    trackPolygon = null;
                    trackEnvelope = null;
                    m_pMapControl.Refresh(ESRI.ArcGIS.Carto.esriViewDrawPhase.esriViewForeground, null, null);
                    break;
            }
        }
        #endregion
    }
}
