/*
 * Saves the map as a named bookmark made of three files in a BookMarks folder under the startup
 * folder: a map document, a JPEG of the view and a text description. The constructor takes the
 * bookmark name, puts it in the name box and loads any existing description. The caller sets
 * MapControl and BookMarkType before showing the form. On OK, a new bookmark writes all three
 * files, while an update only renames the existing files. Both cases rewrite the description and
 * leave the final name in CurFileName.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using ESRI.ArcGIS.esriSystem;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// Saves a map bookmark as StartupPath\BookMarks\name.mxd / .jpg / .txt (the files
    /// FormBookMarkMang lists, previews and deletes). New saves the map, its picture and the
    /// description under the name; Update renames the bookmark's files and rewrites the description.
    /// </summary>
    public class FormSaveBookMark : DevExpress.XtraEditors.XtraForm
    {
        private readonly string m_OldName;
        private readonly TextBox txtName = new TextBox();
        private readonly RichTextBox txtMemo = new RichTextBox();
        private IMapControlDefault m_MapControl;
        private enumBookMarkType m_Type = enumBookMarkType.New;
        /// <summary>
        /// Starts as the name passed in and changes only after a successful OK, so after a cancel
        /// CurFileName still gives the original name.
        /// </summary>
        private string m_CurFileName;

        public FormSaveBookMark(string bookMarkFile)
        {
            m_OldName = m_CurFileName = bookMarkFile;
            Text = "保存地图书签";
            txtName.Dock = DockStyle.Top;
            txtName.Text = bookMarkFile;
            txtMemo.Dock = DockStyle.Fill;
            string txt = Folder + bookMarkFile + ".txt";
            if (File.Exists(txt))
                txtMemo.Text = File.ReadAllText(txt);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.Click += btnOK_Click;
            Controls.Add(txtMemo);
            Controls.Add(txtName);
            Controls.Add(btnOK);
        }

        private static string Folder
        {
            // Ends with a backslash, so a name and extension can be appended directly, as in
            // Folder + name + ".jpg".
            get { return Application.StartupPath + @"\BookMarks\"; }
        }

        public IMapControlDefault MapControl
        {
            set { m_MapControl = value; }
        }

        public enumBookMarkType BookMarkType
        {
            set { m_Type = value; }
        }

        public string CurFileName
        {
            get { return m_CurFileName; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            if (name == "")
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入书签名称！", "提示信息");
                return;
            }
            Directory.CreateDirectory(Folder);
            if (m_Type == enumBookMarkType.Update)
            {
                if (name != m_OldName)
                {
                    // Each of the three files is moved only if it exists; File.Move throws an
                    // IOException when a file with the new name is already there.
                    foreach (string ext in new string[] { ".mxd", ".jpg", ".txt" })
                        if (File.Exists(Folder + m_OldName + ext))
                            File.Move(Folder + m_OldName + ext, Folder + name + ext);
                }
            }
            else
            {
                IMapDocument pMapDoc = new MapDocumentClass();
                pMapDoc.New(Folder + name + ".mxd");
                // A new bookmark needs MapControl set beforehand: the control is cast to
                // IMxdContents so its map is copied into the new document.
                pMapDoc.ReplaceContents((IMxdContents)m_MapControl);
                // The first argument turns off relative data paths, and the second stores a
                // thumbnail in the document.
                pMapDoc.Save(false, true);
                SavePicture(Folder + name + ".jpg");
            }
            File.WriteAllText(Folder + name + ".txt", txtMemo.Text);
            m_CurFileName = name;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>The map view as it is on screen, saved as a JPEG picture.</summary>
        private void SavePicture(string file)
        {
            IActiveView pView = m_MapControl.ActiveView;
            tagRECT rect = pView.ScreenDisplay.DisplayTransformation.DeviceFrame;
            IExport pExport = new ExportJPEGClass();
            pExport.ExportFileName = file;
            // At 96 dpi, with pixel bounds equal to the view's device frame, the picture has the
            // view's on-screen size: an 800 by 600 view gives an 800 by 600 JPEG.
            pExport.Resolution = 96;
            IEnvelope pBounds = new EnvelopeClass();
            pBounds.PutCoords(rect.left, rect.top, rect.right, rect.bottom);
            pExport.PixelBounds = pBounds;
            // Drawing must happen between StartExporting, which supplies the device context, and
            // FinishExporting; Cleanup then releases the exporter.
            int hDC = pExport.StartExporting();
            pView.Output(hDC, 96, ref rect, null, null);
            pExport.FinishExporting();
            pExport.Cleanup();
        }
    }
}
