/*
 * Manages bookmark documents kept in the BookMarks folder under the startup path, where one
 * bookmark is a base name shared by a .mxd map document, an optional .jpg preview and an optional
 * .txt description. On load it lists every .mxd base name and shows the 默认 preview and text, and
 * selecting an item swaps in that item's preview and text. Open loads the selected .mxd into the
 * map control and records it as the bookmark in use. Delete and Delete All remove the three files
 * but keep the 默认 entry and the one named in usingfile, and Edit passes the name to
 * FormSaveBookMark.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace ZenroZo.RalveDex
{
    public partial class FormBookMarkMang : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 当前正在使用的标签文件
        /// </summary>
        private string usingfile;

        #region 窗体事件处理
        /// <summary>
        /// 打开选择的书签窗口内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The wait window is shown and DoEvents lets it paint before the possibly slow map
            // load blocks the UI thread.
            ZenroZo.Utility.FormWait fmw = new ZenroZo.Utility.FormWait();//显示等待窗口
            fmw.Show(); fmw.Owner = ZenroZo.FrameWork.Global.SysMainFrm;
            Application.DoEvents();
            // Exactly one item must be selected; zero or several selected items fall to the else
            // branch, which shows a message instead.
            if (listView1.SelectedItems.Count == 1)
            {
                // The path is rebuilt from the item text, which has no extension, rather than
                // taken from the item's Tag.
                string filename = Application.StartupPath + @"\BookMarks\" + listView1.SelectedItems[0].Text + ".mxd";
                // usingfile is updated only after CheckMxFile passes, so an invalid map document
                // is never treated by later deletes as the bookmark in use.
                if (m_pMapcontrol.CheckMxFile(filename))
                {
                    // Both are set so that the bookmark in use is still known the next time this
                    // dialog is constructed, because the constructor reads Global.CurBookMarkFile.
                    ZenroZo.FrameWork.Global.CurBookMarkFile = usingfile = listView1.SelectedItems[0].Text;
                    // The map returned by Global.setDataSource for the chosen file replaces the
                    // control's current map.
                    m_pMapcontrol.Map = ZenroZo.FrameWork.Global.setDataSource(filename);
                    this.Close();
                }
                // Reached whether or not the file passed CheckMxFile, so the wait window closes in
                // both cases.
                fmw.Close();
            }
            else
            {
                // The wait window is closed before each message box so it does not stay on screen
                // over the prompt.
                if (listView1.SelectedItems.Count < 1) { fmw.Close(); DevExpress.XtraEditors.XtraMessageBox.Show("请选择要打开的标签文件！", "提示信息"); }
                if (listView1.SelectedItems.Count > 1) { fmw.Close(); DevExpress.XtraEditors.XtraMessageBox.Show("只能打开一个标签文档！", "提示信息"); }
                fmw.Close();
            }
        }  
        /// <summary>
        /// 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which releases the preview image.
            this.Close();
        }
        /// <summary>
        /// 书签窗口初始化
        /// </summary>
        private void Init()
        {
            // The list is filled first, then the 默认 preview and description are shown; if either
            // default file is missing, that control is left unchanged.
            InitListView();
            LoadJpg(Application.StartupPath + @"\BookMarks\" + "默认.jpg");
            LoadTxt(Application.StartupPath + @"\BookMarks\" + "默认.txt");
        }
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormBookMarkMang_Load(object sender, EventArgs e)
        {
            Init();
        }
        /// <summary>
        /// 列表框的内容改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When several items are selected only the first is previewed. If its .jpg or .txt is
            // missing, the previous preview or text stays on screen because LoadJpg and LoadTxt do
            // nothing for absent files.
            if (listView1.SelectedItems.Count > 0)
            {
                string filename = listView1.SelectedItems[0].Text;
                LoadJpg(Application.StartupPath + @"\BookMarks\" + filename + ".jpg");
                LoadTxt(Application.StartupPath + @"\BookMarks\" + filename + ".txt");
            }
        }
        /// <summary>
        /// 初始化书签预览列表
        /// </summary>
        private void InitListView()
        {
            // Clearing first lets this method be called again after deletions without leaving
            // stale items.
            listView1.Items.Clear();
            ListViewItem item = null;
            string szPath = Application.StartupPath + @"\BookMarks\";
            // Each item shows the base name and keeps the full path in Tag, so BookMarks\道路.mxd
            // becomes an item with the text 道路. Directory.GetFiles throws if the BookMarks folder
            // does not exist.
            string[] szFiles = System.IO.Directory.GetFiles(szPath, "*" + ".mxd");
            foreach (string szFile in szFiles)
            {
                item = new ListViewItem(System.IO.Path.GetFileNameWithoutExtension(szFile));
                item.Tag = szFile;
                listView1.Items.Add(item);
            }
        }
        /// <summary>
        /// 加载参考图片
        /// </summary>
        /// <param name="filename"></param>
        private void LoadJpg(string filename)
        {
            // An empty name or a missing file leaves the current image in place.
            if (filename != "" && System.IO.File.Exists(filename))
            {
                // The old image is disposed before it is replaced so its GDI+ resources are
                // released.
                if (pictureBox1.Image != null)
                {
                    pictureBox1.Image.Dispose();
                    pictureBox1.Image = null;
                }
                // Image.FromStream needs its stream to stay open, so the picture is copied into a
                // new Bitmap. The source image and stream can then be disposed, and the picture
                // box keeps no handle on the .jpg, which lets the delete buttons remove that file
                // later.
                System.IO.Stream stream = new System.IO.FileStream(filename, System.IO.FileMode.Open);
                System.Drawing.Image image = System.Drawing.Image.FromStream(stream);
                pictureBox1.Image = new System.Drawing.Bitmap(image);
                image.Dispose();
                stream.Dispose();   
            }
        }
        /// <summary>
        /// 加载描述文字
        /// </summary>
        /// <param name="filename"></param>
        private void LoadTxt(string filename)
        {
            if (filename != "" && System.IO.File.Exists(filename))
            {
                // The whole file becomes the description, and the reader is disposed so the .txt
                // is not left open.
                System.IO.StreamReader reader = new System.IO.StreamReader(filename);
                richTextBox1.Text = reader.ReadToEnd();
                reader.Dispose();
            }
        }
        /// <summary>
        /// Form关闭事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormBookMarkMang_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The image is released here and again checked in Dispose, so whichever runs second
            // finds null and skips it.
            if (pictureBox1.Image != null)
            {
                pictureBox1.Image.Dispose();
                pictureBox1.Image = null;
            }
        }
        /// <summary>
        /// 删除书签文档
        /// </summary>
        ///  <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Only the first selected item is deleted, even when several are selected.
            if(listView1.SelectedItems.Count > 0)
            {
                string filename=listView1.SelectedItems[0].Text;
                // usingfile holds a base name, so it is compared with the item text and not with a
                // path.
                if (filename == usingfile) DevExpress.XtraEditors.XtraMessageBox.Show("不能删除正在使用的标签文档！", "提示信息");
                else if (filename != "默认")
                {
                    // Cancel returns without touching any file; OK goes on to delete.
                    if (DialogResult.Cancel == DevExpress.XtraEditors.XtraMessageBox.Show("是否删除该书签！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
                        return;
                    string mxdpath = Application.StartupPath + @"\BookMarks\" + listView1.SelectedItems[0].Text + ".mxd";
                    string txtpath = Application.StartupPath + @"\BookMarks\" + listView1.SelectedItems[0].Text + ".txt";
                    string jpgpath = Application.StartupPath + @"\BookMarks\" + listView1.SelectedItems[0].Text + ".jpg";   
                    try
                    {
                        // The preview is cleared first so it no longer shows the bookmark being
                        // removed.
                        if (pictureBox1.Image!=null)
                        {
                            pictureBox1.Image.Dispose();
                            pictureBox1.Image = null;
                        }
                        // Each file is deleted only if present, so a bookmark with just a .mxd is
                        // removed without error. An exception stops the remaining deletes and is
                        // shown below.
                        if (System.IO.File.Exists(mxdpath)) System.IO.File.Delete(mxdpath);
                        if (System.IO.File.Exists(txtpath)) System.IO.File.Delete(txtpath);
                        if (System.IO.File.Exists(jpgpath)) System.IO.File.Delete(jpgpath);
                        // The list is rebuilt from disk, the 默认 preview is shown, and the
                        // description is blanked rather than reloaded from 默认.txt.
                        InitListView(); //初始化
                        LoadJpg(Application.StartupPath + @"\BookMarks\" + "默认.jpg");
                        richTextBox1.Text = "";
                    }
                    catch (Exception ex)
                    {
                        DevExpress.XtraEditors.XtraMessageBox.Show(ex.Source + ex.Message, "错误信息");
                    }
                    finally { }
                }
            }
        }
        /// <summary>
        /// 全部删除书签文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelAll_Click(object sender, EventArgs e)
        {
             // With an empty list no prompt is shown and nothing happens.
             if(listView1.Items.Count > 0)
            {
                 if (System.Windows.Forms.DialogResult.OK == DevExpress.XtraEditors.XtraMessageBox.Show("确定删除所有标签文档？" + "\r\n" + "不能删除正在使用和系统默认的标签文档！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Question))
                 {
                     try
                     {
                         if (pictureBox1.Image != null)
                         {
                             pictureBox1.Image.Dispose();
                             pictureBox1.Image = null;
                         }
                         // Files are deleted inside the loop but the list itself is not changed;
                         // it is rebuilt from disk only after the loop ends.
                         foreach (ListViewItem item in listView1.Items)
                         {
                             string filename = item.Text;
                             // Given items 默认, A and B with usingfile equal to "B", only A's .mxd,
                             // .txt and .jpg are deleted.
                             if (filename != "默认" && filename != usingfile)
                             {
                                 string mxdpath = Application.StartupPath + @"\BookMarks\" + filename + ".mxd";
                                 string txtpath = Application.StartupPath + @"\BookMarks\" + filename + ".txt";
                                 string jpgpath = Application.StartupPath + @"\BookMarks\" + filename + ".jpg";
                                 if (System.IO.File.Exists(mxdpath)) System.IO.File.Delete(mxdpath);
                                 if (System.IO.File.Exists(txtpath)) System.IO.File.Delete(txtpath);
                                 if (System.IO.File.Exists(jpgpath)) System.IO.File.Delete(jpgpath);
                             }
                             else if (filename == "默认") continue;
                             else if (filename == usingfile)
                             {
                                 continue;
                             }
                         }
                         // The default preview is shown and the description blanked before the
                         // list is rebuilt.
                         LoadJpg(Application.StartupPath + @"\BookMarks\" + "默认.jpg");
                         richTextBox1.Text = "";
                         InitListView();
                     }
                     catch (Exception ex)
                     {
                         DevExpress.XtraEditors.XtraMessageBox.Show(ex.Source + ex.Message, "提示信息");
                     }
                     finally
                     {
                         // Runs after success or after an error. When a bookmark is in use, its
                         // preview and description replace the default ones just shown, so
                         // usingfile "B" ends on B.jpg and B.txt; when usingfile is empty, the
                         // default preview stays.
                         if (usingfile != "")
                         {
                             LoadJpg(Application.StartupPath + @"\BookMarks\" + usingfile + ".jpg");
                             LoadTxt(Application.StartupPath + @"\BookMarks\" + usingfile + ".txt");
                         }    
                     }

                 }
            }
        }

        /// <summary>
        /// 编辑选中的标签文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Editing needs exactly one selected item; any other count shows a message.
            if (listView1.SelectedItems.Count == 1)
            {
                string szFile = listView1.SelectedItems[0].Text;
                // The editor gets the base name and runs in Update mode against the same map
                // control.
                FormSaveBookMark frm = new FormSaveBookMark(szFile);
                frm.MapControl = m_pMapcontrol;
                frm.BookMarkType = enumBookMarkType.Update;
                // Only on OK is the displayed name replaced with the editor's CurFileName; the
                // list is not re-read from the folder.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    listView1.SelectedItems[0].Text = frm.CurFileName;
                    listView1.Refresh();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("请确认选择了一个标签进行编辑.", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
    }
}
