/*
 * Runs a modal picker for ArcGIS symbols and lets the user edit the picked symbol. The caller sets
 * whichever input property matches the style class given to the constructor. On Load that object
 * is inserted at the top of the symbology control's gallery and selected. m_styleGalleryItem is
 * the shared state: GetItem and the gallery's OnItemSelected handler replace it, and each edit
 * handler changes its Item and then calls PreviewImage to redraw pictureBox2. InitGroupBox picks
 * which option group is shown for the style class. After OK, the edited item is available in
 * m_styleGalleryItem and, for text and scale bars, the label text in EleText.
 */
using System;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.ADF;
using System.IO;
using System.Configuration;

namespace MarkerLib.UC
{
    public partial class SymbolForm : Form
    {
        #region 声明
        /// <summary>
        /// Style class passed to the constructor and assigned nowhere else. Load, InitGroupBox, OK
        /// and every edit handler branch on it.
        /// </summary>
        private esriSymbologyStyleClass _StyleClass;
        /// <summary>
        /// Gallery item being edited. GetItem clears it and then refills it, and each gallery
        /// selection replaces it. Edit handlers cast its Item to the interface that matches
        /// _StyleClass. It is public, so it can be read after the dialog closes.
        /// </summary>
        public IStyleGalleryItem m_styleGalleryItem;
        /// <summary>
        /// Style class object fetched from the control in Load. GetItem inserts into it and
        /// PreviewImage renders through it, so neither can work before Load has run.
        /// </summary>
        private ISymbologyStyleClass symbologyStyleClass;
        /// <summary>
        /// Shared by all three style check boxes. Each handler rebuilds it in full from the current
        /// typeface, size, bold, italic and underline values, so the order in which the boxes are toggled
        /// does not change the result.
        /// </summary>
        private stdole.IFontDisp m_Font; //字体
        /// <summary>
        /// Label text. Load shows it in txtWord and OK copies it back, but only for text symbols
        /// and scale bars.
        /// </summary>
        private string _eleText;
        /// <summary>
        /// Inputs the caller assigns before the form is shown. Load wraps exactly one of them,
        /// chosen by _StyleClass, and this class never writes any of them itself.
        /// </summary>
        private ISymbol selectSymbol;
        private INorthArrow selectNorthArrow;
        private IScaleText selectScaleText;
        private ILegendItem selectLegend;
        #endregion

        #region 参数
        public string EleText
        {
            get { return _eleText; }
            set { _eleText = value; }
        }
        public ISymbol SelectSymbol
        {
            get { return selectSymbol; }
            set { selectSymbol = value; }
        }
        public INorthArrow SelectNorthArrow
        {
            get { return selectNorthArrow; }
            set { selectNorthArrow = value; }
        }
        public IScaleText SelectScaleText
        {
            get { return selectScaleText; }
            set { selectScaleText = value; }
        }
        public ILegendItem SelectLegend
        {
            get { return selectLegend; }
            set { selectLegend = value; }
        }   
        #endregion

        /// <summary>
        /// Only stores the style class. The control work waits for Load, so input properties set
        /// between construction and showing the form are still picked up.
        /// </summary>
        public SymbolForm(esriSymbologyStyleClass styleClass)
        {
            InitializeComponent();
            _StyleClass = styleClass;
        }

        /// <summary>
        /// Order matters: the group box is chosen first, then the style file is loaded, then the
        /// style class is set, and only then is the style class object fetched. GetItem and
        /// PreviewImage both need that object.
        /// </summary>
        private void SymbolForm_Load(object sender, EventArgs e)
        {
            //Initialize the form based on the symbology type
            InitGroupBox();
            //load symbol library style file from applicationRoot
            string styleFilePath = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings.Get("ESRIStyle").ToString());
            // The path joins the startup folder with the ESRIStyle application setting. If that
            // key is absent, Get returns null and the ToString call throws before the control
            // loads anything.
            axSymbologyControl1.LoadStyleFile(styleFilePath);
            //populate the SymbologyControl for the selected editType
            axSymbologyControl1.StyleClass = _StyleClass;
            //get the instance of the symbology style class for the specified symbol type
            symbologyStyleClass = axSymbologyControl1.GetStyleClass(_StyleClass);
            //Create new font instance
            m_Font = new stdole.StdFontClass() as stdole.IFontDisp;
            // Only text symbols and scale bars carry a label, so only they show _eleText.
            // butOK_Click uses the same test to copy it back.
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols || _StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                //设置标注文本值
                txtWord.Text = _eleText;
            }
            //get the selected symbol first to add directly to the
            //symbologyStyleClass instead of updating the renderer
            //class of the selected layer
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)
            {
                // The overload is chosen at compile time from the argument's declared type, so
                // each branch passes the field that matches its class. Every class without its own
                // branch, such as markers, lines, fills and text, goes through the ISymbol
                // overload.
                GetItem(selectNorthArrow);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                GetItem(selectScaleText);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassLegendItems)
            {
                GetItem(selectLegend);
            }
            else
            {
                GetItem(selectSymbol);
            }
            // Drawn after GetItem, so the first preview shows the caller's object, which now sits
            // at index 0.
            PreviewImage();            
        }

        private void SymbolForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the form and its controls, including the ArcGIS control, as soon as the
            // form closes.
            base.Dispose();
        }

        /// <summary>
        /// Renders m_styleGalleryItem at the picture box's size, 138 by 106 pixels from the
        /// designer. The returned picture handle becomes a GDI+ bitmap that replaces the box's
        /// image. The edit handlers call this after changing the item so the preview follows each
        /// edit.
        /// </summary>
        private void PreviewImage()
        {
            //render the symbol preview image into the 'Preview As Picture' area on the form
            stdole.IPictureDisp picture = symbologyStyleClass.PreviewItem(m_styleGalleryItem, this.pictureBox2.Width, this.pictureBox2.Height);
            System.Drawing.Image img = System.Drawing.Image.FromHbitmap(new IntPtr(picture.Handle));
            this.pictureBox2.Image = img;
        }

        #region 创建符号
        /// <summary>
        /// Wraps the object in a new gallery item named NewSymbol, inserts it at index 0 and
        /// selects index 0. It then keeps and returns whatever the style class reports as selected.
        /// Because m_styleGalleryItem is cleared first, an exception leaves it null, writes the
        /// error to the console and returns null.
        /// </summary>
        public IStyleGalleryItem GetItem(INorthArrow northarrow)
        {
            try
            {
                m_styleGalleryItem = null;
                IStyleGalleryItem styleGalleryItem = new ServerStyleGalleryItemClass();
                styleGalleryItem.Item = northarrow;
                styleGalleryItem.Name = "NewSymbol";
                //add it into the style class
                symbologyStyleClass.AddItem(styleGalleryItem, 0);
                // Index 0 is the position just used by AddItem, so the inserted item becomes the
                // selection.
                symbologyStyleClass.SelectItem(0);                
                //get the style gallery item of the selected item from the style class
                m_styleGalleryItem = symbologyStyleClass.GetSelectedItem();   
                return m_styleGalleryItem;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same steps as the north-arrow overload, with the scale text as the item.
        /// </summary>
        public IStyleGalleryItem GetItem(IScaleText scaletext)
        {
            try
            {
                m_styleGalleryItem = null;
                IStyleGalleryItem styleGalleryItem = new ServerStyleGalleryItemClass();
                styleGalleryItem.Item = scaletext;
                styleGalleryItem.Name = "NewSymbol";
                //add it into the style class
                symbologyStyleClass.AddItem(styleGalleryItem, 0);
                symbologyStyleClass.SelectItem(0);
                //get the style gallery item of the selected item from the style class
                m_styleGalleryItem = symbologyStyleClass.GetSelectedItem();
                return m_styleGalleryItem;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same steps as the north-arrow overload, with the legend item as the item.
        /// </summary>
        public IStyleGalleryItem GetItem(ILegendItem legenditem)
        {
            try
            {
                m_styleGalleryItem = null;
                IStyleGalleryItem styleGalleryItem = new ServerStyleGalleryItemClass();
                styleGalleryItem.Item = legenditem;
                styleGalleryItem.Name = "NewSymbol";
                //add it into the style class
                symbologyStyleClass.AddItem(styleGalleryItem, 0);
                symbologyStyleClass.SelectItem(0);
                m_styleGalleryItem = symbologyStyleClass.GetSelectedItem();
                return m_styleGalleryItem;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Same steps again. The ISymbol is stored as the item unchanged, whatever kind of symbol
        /// it is.
        /// </summary>
        public IStyleGalleryItem GetItem(ISymbol symbol)
        {
            try
            {
                m_styleGalleryItem = null;
                IStyleGalleryItem styleGalleryItem = new ServerStyleGalleryItemClass();
                styleGalleryItem.Item = symbol;
                styleGalleryItem.Name = "NewSymbol";
                symbologyStyleClass.AddItem(styleGalleryItem, 0);
                symbologyStyleClass.SelectItem(0);
                //get the style item of the selected from the style class to pass designing the symbol
                m_styleGalleryItem = symbologyStyleClass.GetSelectedItem();
                return m_styleGalleryItem;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return null;
            }
        } 
        #endregion

        /// <summary> 
        /// 根据使用的类型初始化组合框 
        /// </summary> 
        private void InitGroupBox()
        {
            //根据要素类型 给GroupBox的坐标赋值                        
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)//点要素符号类型
            {
                // (317, 132) sits just below pictureBox2, which spans y 12 to 118, so the one
                // visible group takes the slot under the preview.
                this.PointGroupBox.Visible = true;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = false;
                this.PointGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassLineSymbols)//线要素符号类型
            {
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = true;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = false;
                this.LineGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassFillSymbols)//面要素符号类型
            {
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = true;
                this.WordGroupBox.Visible = false;
                this.FillGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)//指北针
            {
                // North arrows reuse the point group. The marker handlers switch on _StyleClass
                // and write color, size and calibration angle to the INorthArrow.
                this.PointGroupBox.Visible = true;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = false;
                this.PointGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)//文本
            {
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = true;
                this.WordGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassPictureFillSymbols)//楼的符号
            {
                // Picture fill symbols get no option group. Moving WordGroupBox here has no
                // visible effect because that box is hidden.
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = false;
                this.WordGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)//比例尺
            {
                // Scale bars share the word group with text symbols. The word handlers edit the
                // scale text's inner text symbol.
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = true;
                this.WordGroupBox.Location = new System.Drawing.Point(317, 132);
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassLegendItems)//图例
            {
                // The word handlers act only for text symbols and scale bars, so for legend items
                // its controls change nothing but the preview. A class that matches no branch
                // keeps all four groups visible at their designer positions.
                this.PointGroupBox.Visible = false;
                this.LineGroupBox.Visible = false;
                this.FillGroupBox.Visible = false;
                this.WordGroupBox.Visible = true;
                this.WordGroupBox.Location = new System.Drawing.Point(317, 132);
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols || _StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                // Copies the label back only for the two classes that loaded it. The symbol edits
                // are already in m_styleGalleryItem.
                _eleText = this.txtWord.Text.ToString();
            }
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #region 与绑定的属性修改相关的事件

        //设置填充色
        private void cboFillColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            (m_styleGalleryItem.Item as IFillSymbol).Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnFillColor.CenterColor);
            // Runs only while the fill group is shown. The cast expects the selected item to be an
            // IFillSymbol.
            PreviewImage();
        }

        //设置面符号的外边框
        private void cboOutColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            //新建一个符号
            ILineSymbol lineSymbol = new SimpleLineSymbolClass();
            //选择的颜色
            lineSymbol.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnBorderColor.CenterColor);
            //外边框的宽度
            lineSymbol.Width = (double)NumOutLineWidth.Value;
            //外边框传入面符号
            (m_styleGalleryItem.Item as IFillSymbol).Outline = lineSymbol;
            // The outline is replaced with a new simple line symbol built from both the border
            // color and the width spinner, not edited in place. A color change therefore keeps the
            // width shown in NumOutLineWidth.
            PreviewImage();
        }

        //设置外边框的宽度
        private void NumOutLineWidth_ValueChanged(object sender, EventArgs e)
        {
            //新建线符号
            ILineSymbol lineSymbol = new SimpleLineSymbolClass();
            //选择的颜色
            lineSymbol.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnBorderColor.CenterColor);
            //宽度
            lineSymbol.Width = (double)NumOutLineWidth.Value;
            //线符号传入面符号
            (m_styleGalleryItem.Item as IFillSymbol).Outline = lineSymbol;
            // Mirrors the border-color handler. Both build the outline from the same two controls,
            // so whichever runs last leaves an outline that matches both.
            PreviewImage();
        }

        //设置文本颜色
        private void cboWordColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no item selected the symbol update is skipped, but the preview is still
            // redrawn.
            if (m_styleGalleryItem != null)
            {
                if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
                {
                    (m_styleGalleryItem.Item as ITextSymbol).Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnWordColor.CenterColor);
                }
                else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
                {
                    // The text symbol is read from the scale text, changed, and assigned back
                    // through the setter. This way the change reaches the scale text whether or
                    // not the getter returns a separate object.
                    ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                    textSymbol.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnWordColor.CenterColor);
                    (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
                }
            }
            PreviewImage();
        }

        //设置文本的大小
        private void numWordSize_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the color and angle handlers, this one redraws the preview only inside the
            // null check.
            if (m_styleGalleryItem != null)
            {
                if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
                {
                    (m_styleGalleryItem.Item as ITextSymbol).Size = (double)numWordSize.Value;
                }
                else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
                {
                    ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                    // The scale-bar branch also reapplies the color button's color, so the inner
                    // symbol takes both size and color from the controls.
                    textSymbol.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnWordColor.CenterColor);
                    textSymbol.Size = (double)numWordSize.Value;
                    (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
                }
                PreviewImage();
            }
        }

        //设置文本的方向角
        private void numWordAngle_ValueChanged(object sender, EventArgs e)
        {
            if (m_styleGalleryItem != null)
            {
                // Text symbols are cast to ISimpleTextSymbol here, not ITextSymbol as in the size
                // handler. The spinner's designer range limits the angle to -360 through 360.
                if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
                {
                    (m_styleGalleryItem.Item as ISimpleTextSymbol).Angle = (double)numWordAngle.Value;
                }
                else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
                {
                    ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                    // As in the size handler, the color is reapplied along with the angle before
                    // the symbol is written back.
                    textSymbol.Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnWordColor.CenterColor);
                    textSymbol.Angle = (double)numWordAngle.Value;
                    (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
                }
            }

            PreviewImage();
        }

        //设置指北针、点符号的颜色
        private void cboMarkerColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // North arrows and marker symbols share the point group. For any other class only the
            // preview is redrawn.
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)
            {
                IColor markercolor = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnMarkerColor.CenterColor);
                (m_styleGalleryItem.Item as INorthArrow).Color = markercolor;
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)
            {
                (m_styleGalleryItem.Item as IMarkerSymbol).Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnMarkerColor.CenterColor);
            }
            PreviewImage();
        }

        //设置指北针、点符号的大小
        private void numMarkerSize_ValueChanged(object sender, EventArgs e)
        {
            // numMarkerSize keeps the NumericUpDown default range of 0 to 100, so the size written
            // to either kind of item stays within it.
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)
            {
                (m_styleGalleryItem.Item as INorthArrow).Size = (double)numMarkerSize.Value;
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)
            {
                (m_styleGalleryItem.Item as IMarkerSymbol).Size = (double)numMarkerSize.Value;
            }
            PreviewImage();
        }

        //设置指北针、点符号的角度
        private void numAngle_ValueChanged(object sender, EventArgs e)
        {
            // North arrows take the value as their calibration angle and marker symbols as their
            // Angle, both limited to -360 through 360 by the spinner.
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)
            {
                (m_styleGalleryItem.Item as INorthArrow).CalibrationAngle = (double)numAngle.Value;
            }

            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)
            {
                (m_styleGalleryItem.Item as IMarkerSymbol).Angle = (double)numAngle.Value;
            }
            PreviewImage();
        }

        //设置线符号的颜色
        private void cboLineColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            (m_styleGalleryItem.Item as ILineSymbol).Color = ESRI.ArcGIS.ADF.Converter.ToRGBColor(btnLineColor.CenterColor);
            // The line handlers edit the selected ILineSymbol in place and run only while the line
            // group is shown.
            PreviewImage();
        }

        //设置线宽
        private void NumLineWidth_ValueChanged(object sender, EventArgs e)
        {
            (m_styleGalleryItem.Item as ILineSymbol).Width = (double)NumLineWidth.Value;
            PreviewImage();
        }

        //这个函数的作用是在预览列表中选择一个以后，其他的panel都会跟着根据选择的结果修改
        private void axSymbologyControl1_OnItemSelected(object sender, ISymbologyControlEvents_OnItemSelectedEvent e)
        {
            // Makes the item the user picked the new edit target, then loads its properties into
            // the controls of the group for this class.
            m_styleGalleryItem = (IStyleGalleryItem)e.styleGalleryItem;
            //修改文本
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
            {
                // Each assignment that changes a control's value raises that control's handler.
                // The handler writes the same value back to the item and redraws. Size is set
                // before the style boxes, so a font rebuilt by a check-box handler uses the new
                // item's size. For example, picking a 12-point bold item sets numWordSize to 12
                // before chkBold changes, and chkBold's handler then copies 12 into m_Font.
                numWordSize.Value = (decimal)(m_styleGalleryItem.Item as ISimpleTextSymbol).Size;
                numWordAngle.Value = (decimal)(m_styleGalleryItem.Item as ISimpleTextSymbol).Angle;
                btnWordColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as ISimpleTextSymbol).Color as IRgbColor);
                chkBold.Checked = (m_styleGalleryItem.Item as ISimpleTextSymbol).Font.Bold;
                chkItalic.Checked = (m_styleGalleryItem.Item as ISimpleTextSymbol).Font.Italic;
                chkUnderLine.Checked = (m_styleGalleryItem.Item as ISimpleTextSymbol).Font.Underline;
            }
            //修改面
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassFillSymbols)
            {
                // Fill color, then border color, then width. The width is assigned last, so if it
                // raises NumOutLineWidth_ValueChanged, the rebuilt outline combines the new item's
                // border color and width.
                btnFillColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as IFillSymbol).Color as IRgbColor);
                btnBorderColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as IFillSymbol).Outline.Color as IRgbColor);
                NumOutLineWidth.Value = (decimal)(m_styleGalleryItem.Item as IFillSymbol).Outline.Width;
            }
            //修改线
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassLineSymbols)
            {
                // Line items fill only the color button and the width spinner.
                btnLineColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as ILineSymbol).Color as IRgbColor);
                NumLineWidth.Value = (decimal)(m_styleGalleryItem.Item as ILineSymbol).Width;
            }
            //修改指北针
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassNorthArrows)
            {
                // The same three point-group controls serve north arrows, reading CalibrationAngle
                // where marker symbols give Angle.
                btnMarkerColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as INorthArrow).Color as IRgbColor);
                numMarkerSize.Value = (decimal)(m_styleGalleryItem.Item as INorthArrow).Size;
                numAngle.Value = (decimal)(m_styleGalleryItem.Item as INorthArrow).CalibrationAngle;
            }
            //修改点
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassMarkerSymbols)
            {
                btnMarkerColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as IMarkerSymbol).Color as IRgbColor);
                numMarkerSize.Value = (decimal)(m_styleGalleryItem.Item as IMarkerSymbol).Size;
                numAngle.Value = (decimal)(m_styleGalleryItem.Item as IMarkerSymbol).Angle;
            }
            //修改比例尺
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                // Scale bars fill the word group from the scale text's inner text symbol, in the
                // same order as text symbols, with size before the style boxes.
                numWordSize.Value = (decimal)(m_styleGalleryItem.Item as IScaleText).Symbol.Size;
                numWordAngle.Value = (decimal)(m_styleGalleryItem.Item as IScaleText).Symbol.Angle;
                btnWordColor.CenterColor = Converter.FromRGBColor((m_styleGalleryItem.Item as IScaleText).Symbol.Color as IRgbColor);
                chkBold.Checked = (m_styleGalleryItem.Item as IScaleText).Symbol.Font.Bold;
                chkItalic.Checked = (m_styleGalleryItem.Item as IScaleText).Symbol.Font.Italic;
                chkUnderLine.Checked = (m_styleGalleryItem.Item as IScaleText).Symbol.Font.Underline;
            }
            PreviewImage();
        }

        #region 修改样式
        /// <summary>
        /// Copies the typeface name from the item's current font, then takes size and all three
        /// styles from the controls into m_Font and assigns it as the item's font. For scale bars,
        /// the inner text symbol gets the font and is assigned back to the scale text.
        /// </summary>
        private void chkBold_CheckedChanged(object sender, EventArgs e)
        {
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
            {
                m_Font.Name = (m_styleGalleryItem.Item as ITextSymbol).Font.Name;
                // The font size comes straight from the decimal spinner, so a spinner showing 12
                // gives a font of size 12 whatever size the item's font had before.
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                (m_styleGalleryItem.Item as ITextSymbol).Font = m_Font;
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                m_Font.Name = textSymbol.Font.Name;
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                textSymbol.Font = m_Font;
                (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
            }
            // Redrawn for every class, including the ones where neither branch changed the item.
            PreviewImage();
        }

        /// <summary>
        /// Same steps as the bold handler. Only the control that raised the event differs.
        /// </summary>
        private void chkItalic_CheckedChanged(object sender, EventArgs e)
        {
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
            {
                m_Font.Name = (m_styleGalleryItem.Item as ITextSymbol).Font.Name;
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                (m_styleGalleryItem.Item as ITextSymbol).Font = m_Font;
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                m_Font.Name = textSymbol.Font.Name;
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                textSymbol.Font = m_Font;
                (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
            }
            PreviewImage();
        }

        /// <summary>
        /// Same steps as the bold handler. Only the control that raised the event differs.
        /// </summary>
        private void chkUnderLine_CheckedChanged(object sender, EventArgs e)
        {
            if (_StyleClass == esriSymbologyStyleClass.esriStyleClassTextSymbols)
            {
                m_Font.Name = (m_styleGalleryItem.Item as ITextSymbol).Font.Name;
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                (m_styleGalleryItem.Item as ITextSymbol).Font = m_Font;
            }
            else if (_StyleClass == esriSymbologyStyleClass.esriStyleClassScaleBars)
            {
                ITextSymbol textSymbol = (m_styleGalleryItem.Item as IScaleText).Symbol;
                m_Font.Name = textSymbol.Font.Name;
                m_Font.Size = numWordSize.Value;
                m_Font.Underline = chkUnderLine.Checked;
                m_Font.Italic = chkItalic.Checked;
                m_Font.Bold = chkBold.Checked;
                textSymbol.Font = m_Font;
                (m_styleGalleryItem.Item as IScaleText).Symbol = textSymbol;
            }
            PreviewImage();
        } 
        #endregion
        #endregion
    }
}
