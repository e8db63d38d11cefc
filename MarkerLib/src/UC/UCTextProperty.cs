/*
 * Lets a user edit styled text in a rich text box and converts it to and from a markup that wraps
 * each character in FNT and CLR tags, with optional UND, ITA and BOL tags inside. setContent loads
 * that markup, fills the font list and rebuilds the line breaks. The style controls restyle the
 * current selection, and CreateScript reads the box one character at a time to write the markup
 * back. Every character except a break gets its own FNT element, so a line's count of "</FNT>"
 * equals its character count, and setContent relies on this. The angle control only stores its
 * value in Angle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Drawing;
using ESRI.ArcGIS.Geometry;

namespace MarkerLib.UC
{
    public partial class UCTextProperty : UserControl
    {
        public UCTextProperty()
        {
            InitializeComponent();
        }

        #region private field

        private string _strContent;
        public string strContent
        {
            get { return _strContent; }
            set { _strContent = value; }
        }

        /// <summary>
        /// Each style change appends the selection start here and the selection end to FinishIndex,
        /// so the two lists grow in step.
        /// </summary>
        private List<int> StartIndex = new List<int>();
        private List<int> FinishIndex = new List<int>();

        private int sIndex = 0;
        private int fIndex = 0;

        /// <summary>
        /// Holds the markup parsed by the most recent setContent call that contained
        /// "&lt;/FNT&gt;".
        /// </summary>
        private XmlDocument doc;

        /// <summary>
        /// Set from the angle control, whose range is -360 to 360. Nothing in this control draws
        /// with it.
        /// </summary>
        private double _Angle = 0.0;
        public double Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        #endregion

        /// <summary>
        /// Shows str as plain text first, then, if it is markup, replaces it with the decoded
        /// characters and their original line breaks.
        /// </summary>
        public void setContent(string str)
        {
            try
            {
                richTextBox1.Text = str;
                // Lines are split on "\r\n" or "\n". The last line gets no count because no break
                // follows it.
                string[] lines = str.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                // Split always returns at least one element, so this array is never given a
                // negative length. Text with no break gives an empty array.
                int[] lineCharCounts = new int[lines.Length - 1];
                for (int k = 0; k < lines.Length - 1; k++)
                {
                    string line = lines[k];
                    // Counts the characters on the line, because CreateScript writes one FNT
                    // element per character. For example, two elements give a count of 2.
                    int charCount = line.Split(new string[] { "</FNT>" }, StringSplitOptions.None).Length - 1;
                    lineCharCounts[k] = charCount;
                }

                richTextBox1.HideSelection = false;
                System.Drawing.Text.InstalledFontCollection ics = new System.Drawing.Text.InstalledFontCollection();
                FontFamily[] ff = ics.Families;
                foreach (FontFamily f in ff)
                    cmbFonts.Items.Add(f.Name);

                // Text without markup stays as set above.
                if (str.Contains("</FNT>"))
                {
                    str = "<Root>" + str + "</Root>";
                    doc = new XmlDocument();
                    doc.LoadXml(str);
                    // FirstChild is the added Root. With default settings XmlDocument drops the
                    // whitespace-only breaks between elements, so InnerText has no breaks and the
                    // loop below puts them back.
                    XmlNode node = doc.FirstChild;
                    string s = node.InnerText;
                    for (int i = 0; i < lineCharCounts.Length; i++)
                    {
                        // Offset of break i is lineCharCounts[0] + sum over k=1..i of (lineCharCounts[k] + 1), where the
                        // +1 skips a break already inserted. For example, lineCharCounts = [2, 1] turns
                        // "abcd" into "ab\nc\nd", with breaks at 2 and then 4.
                        int offset = lineCharCounts[0];
                        for (int k = 1; k <= i; k++)
                        {
                            offset = offset + lineCharCounts[k];
                            offset = offset + 1;
                        }
                        s = s.Insert(offset, "\n");
                    }

                    richTextBox1.Text = s;
                }
            }
            catch (Exception ex)
            {
                // On failure, such as malformed markup, the box keeps the raw string set at the
                // start.
                System.Console.WriteLine(ex.Message);
            }
        }
        
        #region 控件事件

        private void cmbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            // SelectionFont is null when the selection mixes fonts, so the box font supplies the
            // size and style.
            Font ft = this.richTextBox1.SelectionFont;
            if (ft == null) ft = this.richTextBox1.Font;
            FontFamily ff = new FontFamily(this.cmbFonts.Text);

            this.richTextBox1.SelectionFont = new Font(ff, ft.Size, ft.Style);
        }

        /// <summary>
        /// The chosen color goes to the selection only. Text typed later takes the color at the
        /// caret.
        /// </summary>
        private void btnWordColor_CenterColorChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            this.richTextBox1.SelectionColor = this.btnWordColor.CenterColor;
        }

        private void chkBold_CheckedChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            Font ft = this.richTextBox1.SelectionFont;
            if (ft == null) ft = this.richTextBox1.Font;

            FontStyle fs = ft.Style;

            // Sets or clears only the Bold bit, so italic and underline on the selection are kept.
            if (this.chkBold.Checked)
                fs = fs | FontStyle.Bold;
            else
                fs = fs & ~FontStyle.Bold;

            if (Convert.ToInt16(fs) < 0)
                fs = FontStyle.Regular;

            this.richTextBox1.SelectionFont = new Font(ft.FontFamily, ft.Size, fs);
        }

        private void chkItalic_CheckedChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            Font ft = this.richTextBox1.SelectionFont;
            if (ft == null) ft = this.richTextBox1.Font;

            FontStyle fs = ft.Style;

            if (this.chkItalic.Checked)
                fs = fs | FontStyle.Italic;
            else
                fs = fs & ~FontStyle.Italic;

            if (Convert.ToInt16(fs) < 0)
                fs = FontStyle.Regular;

            this.richTextBox1.SelectionFont = new Font(ft.FontFamily, ft.Size, fs);

        }

        private void chkUnderLine_CheckedChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            Font ft = this.richTextBox1.SelectionFont;
            if (ft == null) ft = this.richTextBox1.Font;

            FontStyle fs = ft.Style;

            if (this.chkUnderLine.Checked)
                fs = fs | FontStyle.Underline;
            else
                fs = fs & ~FontStyle.Underline;

            if (Convert.ToInt16(fs) < 0)
                fs = FontStyle.Regular;

            this.richTextBox1.SelectionFont = new Font(ft.FontFamily, ft.Size, fs);
        }

        private void numWordSize_ValueChanged(object sender, EventArgs e)
        {
            ChangeWordStyle();
            Font ft = this.richTextBox1.SelectionFont;
            if (ft == null) ft = this.richTextBox1.Font;
            // The size is converted to a whole number before it is applied. The family and style
            // come from the selection or, if that is null, from the box.
            this.richTextBox1.SelectionFont = new Font(ft.FontFamily, Convert.ToInt16(this.numWordSize.Value), ft.Style);
        }

        private void numWordAngle_ValueChanged(object sender, EventArgs e)
        {
          // Only stores the value. The text in the box is not rotated.
          _Angle = Convert.ToDouble(this.numWordAngle.Value);
        }

        /// <summary>
        /// Each style handler calls this before it changes anything, so the bounds recorded are
        /// those of the selection being styled.
        /// </summary>
        private void ChangeWordStyle()
        {
            sIndex = this.richTextBox1.SelectionStart;
            StartIndex.Add(sIndex);
            // For example, start 3 with length 2 gives 5.
            fIndex = this.richTextBox1.SelectionStart + this.richTextBox1.SelectionLength;
            FinishIndex.Add(fIndex);
        }

        #endregion

        /// <summary>
        /// Builds the markup one character at a time. For "a" in 9-point bold black Arial the
        /// result is &lt;FNT name="Arial" size="9"&gt;&lt;CLR red="0" green="0"
        /// blue="0"&gt;&lt;BOL&gt;a&lt;/BOL&gt;&lt;/CLR&gt;&lt;/FNT&gt;.
        /// </summary>
        public string CreateScript()
        {
            try
            {
                string strMxds = "";
                for (int i = 0; i < this.richTextBox1.Text.Length; i++)
                 {
                     // Selecting each character moves the user's selection, which ends on the last
                     // character.
                     this.richTextBox1.Select(i, 1);
                     // Breaks are written bare, outside any FNT element, so setContent can count
                     // characters per line.
                     if (this.richTextBox1.SelectedText == "\n")
                         strMxds = strMxds + "\n";
                     else
                     {
                         Font ft = this.richTextBox1.SelectionFont;

                         strMxds = strMxds + "<FNT name=" + '"' + ft.Name + '"' + " size=" + '"' + ft.Size.ToString() + '"' + ">";
                         strMxds = strMxds + "<CLR red=" + '"' + this.richTextBox1.SelectionColor.R.ToString() + '"' + " green=" + '"' + this.richTextBox1.SelectionColor.G.ToString() + '"' + " blue=" 
                             + '"' + this.richTextBox1.SelectionColor.B.ToString() + '"' + ">";

                         if (ft.Underline)
                         {
                             strMxds = strMxds + "<UND>";
                         }
                         if (ft.Italic)
                         {
                             strMxds = strMxds + "<ITA>";
                         }
                         if (ft.Bold)
                         {
                             strMxds = strMxds + "<BOL>";
                         }

                         // "&" is replaced before "<" so the "&" in "&lt;" is not escaped a second
                         // time.
                         strMxds = strMxds + this.richTextBox1.SelectedText.Replace("&", "&amp;").Replace("<", "&lt;");


                         // Closing tags come in the reverse order of the opening tags, so the
                         // markup nests correctly when setContent parses it.
                         if (ft.Bold)
                         {
                             strMxds = strMxds + "</BOL>";
                         }
                         if (ft.Italic)
                         {
                             strMxds = strMxds + "</ITA>";
                         }
                         if (ft.Underline)
                         {
                             strMxds = strMxds + "</UND>";
                         }

                         strMxds = strMxds + "</CLR></FNT>";
                     }

                    
                   
                }
                return strMxds;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Any failure yields an empty string instead of a partial script.
                return "";
            }
        }
    }
}
