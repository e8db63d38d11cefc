/*
 * A workspace manager dialog that lists the *.prj files in the Project folder beside the assembly
 * and lets the user open, edit, delete or preview the selected workspace. Each workspace is a pair
 * of files sharing one base name, a .prj XML file holding Name, Date and Memo, and an optional
 * .mxd map document; every handler rebuilds both paths from the selected list text. Load fills the
 * list and selects the first entry, which drives SelectedIndexChanged to fill the info box and
 * open the .mxd into pMapDoc for its thumbnail. Delete, rename and close release pMapDoc and the
 * preview image before touching the files. The entry equal to FrameWork.Global.CurrentProject has
 * its open, edit and delete buttons disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.DataSourcesFile;
using System.IO;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// Summary description for ManageProjectForm.
    /// </summary>
    public partial class ManageProjectForm : DevExpress.XtraEditors.XtraForm
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Wired to simpleButton4_Click, which widens or narrows the form to show or hide the info
        /// and preview panel.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton4;
        private DevExpress.XtraEditors.SimpleButton simpleButton3;
        /// <summary>
        /// Wired to simpleButton2_Click, which deletes the selected workspace's files.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        /// <summary>
        /// Wired to simpleButton1_Click, which edits the selected workspace's .prj and can rename
        /// its .mxd.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOpen;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        /// <summary>
        /// Keeps the last previewed map document open so its thumbnail stays valid; it is closed on
        /// delete and when the form closes.
        /// </summary>
        private IMapDocument pMapDoc = null;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set by this form only when a workspace is opened, to the selected list text; it stays
        /// null if the form closes any other way.
        /// </summary>
        public string ProjectName;

        /// <summary>
        /// Only builds the controls; the workspace list is filled later, in ManageProjectForm_Load.
        /// </summary>
        public ManageProjectForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // pMapDoc is not released here; ManageProjectForm_Closing closes it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.simpleButton4 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton3 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOpen = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.simpleButton4);
            this.panel1.Controls.Add(this.simpleButton3);
            this.panel1.Controls.Add(this.simpleButton2);
            this.panel1.Controls.Add(this.simpleButton1);
            this.panel1.Controls.Add(this.simpleButtonOpen);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(368, 320);
            this.panel1.TabIndex = 7;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.listBoxControl1);
            this.groupBox1.Location = new System.Drawing.Point(8, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(264, 325);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "工作空间列表";
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxControl1.ItemHeight = 17;
            this.listBoxControl1.Location = new System.Drawing.Point(3, 18);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(258, 304);
            this.listBoxControl1.TabIndex = 1;
            this.listBoxControl1.SelectedIndexChanged += new System.EventHandler(this.listBoxControl1_SelectedIndexChanged);
            // 
            // simpleButton4
            // 
            this.simpleButton4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton4.Location = new System.Drawing.Point(280, 120);
            this.simpleButton4.Name = "simpleButton4";
            this.simpleButton4.Size = new System.Drawing.Size(75, 25);
            this.simpleButton4.TabIndex = 11;
            this.simpleButton4.Text = "查看信息";
            this.simpleButton4.Click += new System.EventHandler(this.simpleButton4_Click);
            // 
            // simpleButton3
            // 
            this.simpleButton3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton3.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButton3.Location = new System.Drawing.Point(280, 249);
            this.simpleButton3.Name = "simpleButton3";
            this.simpleButton3.Size = new System.Drawing.Size(75, 24);
            this.simpleButton3.TabIndex = 10;
            this.simpleButton3.Text = "关闭";
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton2.Location = new System.Drawing.Point(280, 86);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Size = new System.Drawing.Size(75, 24);
            this.simpleButton2.TabIndex = 9;
            this.simpleButton2.Text = "删除";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton1.Location = new System.Drawing.Point(280, 51);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(75, 25);
            this.simpleButton1.TabIndex = 8;
            this.simpleButton1.Text = "修改";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // simpleButtonOpen
            // 
            this.simpleButtonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOpen.Location = new System.Drawing.Point(280, 17);
            this.simpleButtonOpen.Name = "simpleButtonOpen";
            this.simpleButtonOpen.Size = new System.Drawing.Size(75, 25);
            this.simpleButtonOpen.TabIndex = 7;
            this.simpleButtonOpen.Text = "打开";
            this.simpleButtonOpen.Click += new System.EventHandler(this.simpleButtonOpen_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(368, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(258, 320);
            this.panel2.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.richTextBox1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(258, 146);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "工作空间信息";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(3, 18);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(252, 125);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pictureEdit1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 320);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "工作空间预览图";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Location = new System.Drawing.Point(0, 146);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(256, 197);
            this.pictureEdit1.TabIndex = 2;
            // 
            // ManageProjectForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.ClientSize = new System.Drawing.Size(626, 320);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManageProjectForm";
            this.Text = "工作空间管理";
            this.Load += new System.EventHandler(this.ManageProjectForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ManageProjectForm_Closing);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void ManageProjectForm_Load(object sender, System.EventArgs e)
        {
            // 368 is the collapsed width showing only the list and buttons; simpleButton4_Click
            // toggles between this and 632.
            this.Width = 368;
            // The title appends the current workspace name inside the parentheses, so the user can
            // see which entry will have its buttons disabled.
            this.Text = "工作空间管理 (当前工作空间：  " + FrameWork.Global.CurrentProject + ")";
            // Workspaces are the *.prj files under the Project folder beside the assembly;
            // Directory.GetFiles throws if that folder does not exist.
            string appPath = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\Project\\";
            string[] fileNames = Directory.GetFiles(appPath, "*.prj");
            foreach (string name in fileNames)
            {
                // Only the base name is shown, for example "...\Project\Roads.prj" becomes
                // "Roads"; the other handlers append ".prj" or ".mxd" to this text, so it must
                // stay equal to the file's base name.
                listBoxControl1.Items.Add(Path.GetFileNameWithoutExtension(name));

            }
            
            if (listBoxControl1.Items.Count > 0)
            {
                // Selecting the first item raises SelectedIndexChanged, which fills the info box
                // and preview right away.
                listBoxControl1.SelectedItem = this.listBoxControl1.Items[0];
            }
        }

        /// <summary>
        /// Opens the selected workspace by closing the current map through RalveDex, loading the
        /// .mxd and then the .prj, recording the name as current and closing this form.
        /// </summary>
        private void simpleButtonOpen_Click(object sender, System.EventArgs e)
        {
            if (this.listBoxControl1.SelectedItem != null)
            {
                string project = this.listBoxControl1.SelectedItem.ToString();
                string path = Path.GetDirectoryName(this.GetType().Assembly.Location) + "\\Project\\";

                RalveDex melvatiaLoad = new RalveDex();
                // m_pMapControl must be set on this form before Open is used, since RalveDex
                // receives it here for all its map work.
                melvatiaLoad.MapControlObj = m_pMapControl; //把mapcontrol的对象传给dciLoad，便于进行地图类的操作           
                //打开地图，关闭原有的地图
                bool bSave = melvatiaLoad.CloseMapDocument();
                // A false result from CloseMapDocument aborts the open: the form stays up and
                // neither ProjectName nor the current workspace changes.
                if (bSave == false)
                    return;
  
                // Either file may be missing; the .mxd is loaded before the .prj, and each load is
                // skipped when its file is absent.
                if (System.IO.File.Exists(path + project + ".mxd"))
                {
                    melvatiaLoad.LoadMxd(path + project + ".mxd");
                }

                if (System.IO.File.Exists(path + project + ".prj"))
                {
                    melvatiaLoad.LoadPrj(path + project + ".prj");
                }
               
                // Callers read ProjectName after the form closes to learn which workspace was
                // opened.
                this.ProjectName = project;
                // Becomes the current workspace, which the list then disables to stop it being
                // edited or deleted.
                FrameWork.Global.CurrentProject = this.ProjectName;
                this.Close();
            }
        }

        /// <summary>
        /// Deletes the selected workspace's .mxd and .prj. The current workspace cannot reach this
        /// handler, because its delete button is disabled on selection.
        /// </summary>
        private void simpleButton2_Click(object sender, System.EventArgs e)
        {
            if (this.listBoxControl1.SelectedItem != null)
            {
                try
                {
                    string project = this.listBoxControl1.SelectedItem.ToString();
                    string path = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location)+ "\\Project\\";
                    if (System.IO.File.Exists(path + project + ".mxd"))
                    {
                        // The previewed .mxd is held open by pMapDoc and its thumbnail bitmap by
                        // the picture box; both are released before the file is deleted.
                        pMapDoc.Close();
                        // The local myImage is set to null only for tidiness; clearing
                        // pictureEdit1.Image is what stops the control from drawing a disposed
                        // bitmap.
                        Image myImage = this.pictureEdit1.Image;
                        if (myImage != null)
                        {
                            myImage.Dispose();
                            myImage = null;
                            this.pictureEdit1.Image = null;
                        }
                        System.IO.File.Delete(path + project + ".mxd");
                    }
                    if (System.IO.File.Exists(path + project + ".prj"))
                    {
                        // A workspace with only one of the two files is still deleted; each file
                        // is checked on its own.
                        System.IO.File.Delete(path + project + ".prj");
                    }
                    // The list entry is removed only if no delete above threw; a failed delete
                    // leaves it in place.
                    this.listBoxControl1.Items.Remove(this.listBoxControl1.SelectedItem);
                }
                catch (Exception ex)
                {
                    // Any exception from closing or deleting lands here, and its message is
                    // appended to the fixed text, so the user sees the system's reason.
                    XtraMessageBox.Show("工作空间正在被使用，暂时无法删除" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Reads the .prj fields into ProjectForm, and on OK rewrites the .prj through
        /// RalveDex.CreateProject, renaming the .mxd when the name changed.
        /// </summary>
        private void simpleButton1_Click(object sender, System.EventArgs e)
        {
            //modify the proj file
            if (this.listBoxControl1.SelectedItem != null)
            {
                try
                {
                    string project = this.listBoxControl1.SelectedItem.ToString();
                    string path = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location)+ "\\Project\\";
                    string file = path + project + ".prj";
                    if (System.IO.File.Exists(file))
                    {
                        string _ProjectName = "", _Date = "";
                        // A one-element array because ProjectForm.ProjectMemo takes a string
                        // array; the single slot stays null when no Memo element is found.
                        string[] _Memo = new string[1];
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        // A null XmlResolver stops the load from fetching any external DTD or
                        // entity.
                        doc.XmlResolver = null;
                        doc.Load(file);

                        // GetElementsByTagName matches at any depth; a field is read only when
                        // exactly one element matches, so zero or several matches leave the empty
                        // default.
                        System.Xml.XmlNodeList nodelist = doc.GetElementsByTagName("Name");
                        if (nodelist.Count == 1)
                        {
                            _ProjectName = nodelist[0].InnerText;
                        }

                        nodelist = doc.GetElementsByTagName("Date");
                        if (nodelist.Count == 1)
                        {
                            _Date = nodelist[0].InnerText;
                        }

                        nodelist = doc.GetElementsByTagName("Memo");
                        if (nodelist.Count == 1)
                        {
                            _Memo[0] = nodelist[0].InnerText;
                        }

                        ProjectForm dlg = new ProjectForm();
                        dlg.ProjectName = _ProjectName;
                        dlg.ProjectMemo = _Memo;
                        // An empty or badly formed Date makes Convert.ToDateTime throw, which the
                        // catch reports as a failed edit.
                        dlg.Date = Convert.ToDateTime(_Date);

                        // OK is the only result that changes files; any other result skips
                        // straight to the list refresh below.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            doc = null;
                            // The old .prj is deleted before CreateProject writes the new one, so
                            // a name change leaves no stale file.
                            System.IO.File.Delete(file);

                            RalveDex melvatiaLoad = new RalveDex();
                            melvatiaLoad.CreateProject(dlg.ProjectName, dlg.Date, dlg.ProjectMemo);

                            // The old and new names are compared as exact strings, so a change of
                            // case alone also counts as a rename.
                            if (project != dlg.ProjectName)
                            {
                                // Swaps the three-letter extension: "a.prj" becomes "a.mxd",
                                // keeping the old project name so the map can be renamed to match.
                                file = file.Substring(0, file.Length - 3) + "mxd";
                                if (System.IO.File.Exists(file))
                                {
                                    // pMapDoc may be holding this very .mxd open for the preview,
                                    // so the image and document are released first to let the file
                                    // be moved.
                                    if (pMapDoc != null)
                                    {
                                        this.pictureEdit1.Image = null;
                                        pMapDoc.Close();
                                        pMapDoc = null;
                                    }
                                    FileInfo infor = new FileInfo(file);
                                    // MoveTo throws if a .mxd with the new name already exists;
                                    // the catch then reports the edit as failed, after the new
                                    // .prj has already been written.
                                    infor.MoveTo(path + dlg.ProjectName + ".mxd");
                                }
                            }
                        }


                        // This runs even when the dialog is cancelled, so the entry is re-added
                        // with the name held in dlg.
                        this.listBoxControl1.Items.Remove(this.listBoxControl1.SelectedItem);
                        // Items.Add puts the entry at the end of the list, not at its old
                        // position.
                        this.listBoxControl1.Items.Add(dlg.ProjectName);

                    }
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show("工作空间修改失败！" + ex.Message, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                            
            }
        }

        /// <summary>
        /// Toggles the info and preview panel by switching the form between its narrow and wide
        /// widths, with the button caption to match.
        /// </summary>
        private void simpleButton4_Click(object sender, System.EventArgs e)
        {
            // Only the exact widths 368 and 632 toggle; any other width leaves the button doing
            // nothing.
            if (this.Width == 368)
            {
                this.Width = 632;
                this.simpleButton4.Text = "关闭信息";
            }
            else
                if (this.Width == 632)
                {
                    this.Width = 368;
                    this.simpleButton4.Text = "查看信息";
                }
        }

        /// <summary>
        /// Runs on every selection: sets the buttons by whether the entry is the current workspace,
        /// fills the info box from the .prj and shows the .mxd thumbnail.
        /// </summary>
        private void listBoxControl1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listBoxControl1.SelectedItem != null)
            {
                try
                {
                    string project = this.listBoxControl1.SelectedItem.ToString();
                    //是否可以操作
                    if (project == FrameWork.Global.CurrentProject)
                    {
                        this.simpleButtonOpen.Enabled = false;
                        this.simpleButton1.Enabled = false;
                        this.simpleButton2.Enabled = false;
                    }
                    else
                    {
                        this.simpleButtonOpen.Enabled = true;
                        this.simpleButton1.Enabled = true;
                        this.simpleButton2.Enabled = true;
                    }

                    string path = System.IO.Path.GetDirectoryName(this.GetType().Assembly.Location)+ "\\Project\\";
                    string _ProjectName = "", _Date = "";
                    string[] _Memo = new string[1];
                    // Without a .prj the info box keeps whatever text the previous selection left
                    // in it.
                    if (System.IO.File.Exists(path + project + ".prj"))
                    {
                        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(path + project + ".prj");

                        System.Xml.XmlNodeList nodelist = doc.GetElementsByTagName("Name");
                        if (nodelist.Count == 1)
                        {
                            _ProjectName = nodelist[0].InnerText;
                        }
                        nodelist = doc.GetElementsByTagName("Date");
                        if (nodelist.Count == 1)
                        {
                            _Date = nodelist[0].InnerText;
                        }

                        nodelist = doc.GetElementsByTagName("Memo");
                        if (nodelist.Count == 1)
                        {
                            _Memo[0] = nodelist[0].InnerText;
                        }
                        // A missing Memo leaves _Memo[0] null, which string concatenation turns
                        // into an empty string, so the memo line is simply blank.
                        this.richTextBox1.Text = "\n  工作空间名称    :" + _ProjectName + "\n  建立日期    :" + _Date + "\n  备    注    :" + _Memo[0];
                    }

                    if (System.IO.File.Exists(path + project + ".mxd"))
                    {
                        // Each selection closes the previous document and opens a new
                        // MapDocumentClass in pMapDoc.
                        if (pMapDoc != null)
                        {
                            pMapDoc.Close();
                        }
                        pMapDoc = new MapDocumentClass();
                        // The empty second argument opens the document without a password.
                        pMapDoc.Open(path + project + ".mxd", "");
                        // Image.FromHbitmap copies the thumbnail bitmap into a GDI+ Image shown in
                        // the preview.
                        this.pictureEdit1.Image = (Image)Image.FromHbitmap(new System.IntPtr(pMapDoc.Thumbnail.Handle));
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Runs before the form closes however it is closed, including through the Cancel button or
        /// this.Close() in the open handler, so the last previewed .mxd is always released.
        /// </summary>
        private void ManageProjectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (pMapDoc != null)
            {
                // The image is detached from the picture box before the map document it came from
                // is closed.
                this.pictureEdit1.Image = null;
                pMapDoc.Close();
                pMapDoc = null;
            }
        }

    }
}
