/*
 * Toolbar command that opens a map project. The user picks a .prj or .mxd file, starting in the
 * Project folder under the application's startup path. A new RalveDex loader bound to the captured
 * map control loads the file, and RefreshData subscribers receive its name without the extension.
 * The command is enabled only when OnCreate received an IMapControlDefault.
 */
using System;

using System.IO;
using System.Windows.Forms;

using ESRI.ArcGIS.Controls;

namespace ZenroZo.RalveDex
{
    /// <summary>
    /// 打开地图工程文件
    /// </summary>
    public partial class OpenProjectClass : ESRI.ArcGIS.ADF.BaseClasses.BaseCommand
    {

        public OpenProjectClass()
        {

            this.m_pMapControl = null;

            m_caption = "打开工程";
            m_category = "ZenroZo.RalveDex";
            m_message = "打开工程";
            m_name = "打开工程";
            m_toolTip = "打开工程";
        }

        public override void OnCreate(object hook)
        {
            m_pMapControl = hook as IMapControlDefault;
        }

       
        public override void OnClick()
        {

            if (m_pMapControl != null)
            {

                OpenFileDialog infrmOpenProject = new OpenFileDialog();

                infrmOpenProject.Multiselect = false;

                infrmOpenProject.InitialDirectory = Application.StartupPath + "\\Project";

                // Two filters, project files and map documents; the first is selected by default.
                infrmOpenProject.Filter = "DCI工程文件(*.prj)|*.prj|ESRI Map Document(*.mxd)|*.mxd||";
                if (infrmOpenProject.ShowDialog() == DialogResult.OK)
                {
                    RalveDex pMapLoad = new RalveDex();

                    pMapLoad.MapControlObj = m_pMapControl;

                    string ext = System.IO.Path.GetExtension(infrmOpenProject.FileName);

                    // Any extension other than ".mxd", compared case-insensitively, goes to
                    // LoadPrj.
                    if (ext.ToLower() == ".mxd")
                    {
                        pMapLoad.LoadMxd(infrmOpenProject.FileName);
                    }
                    else
                    {
                        pMapLoad.LoadPrj(infrmOpenProject.FileName);
                    }
                 
                     
                    // For "D:\\Maps\\Road.prj", start is the index of the last backslash, f
                    // becomes "Road.prj" and the project name becomes "Road".
                    int start = infrmOpenProject.FileName.LastIndexOf("\\");  // 最后一个"\"
                    // 获得文件名
                    string f = infrmOpenProject.FileName.Substring(start + 1, infrmOpenProject.FileName.Length - start - 1);
                    ProjectEventArg e = new ProjectEventArg();
                    e.ProjectName = f.Substring(0, f.Length - ext.Length);
                    // Raised only after a file was chosen, and only when there are subscribers.
                    if (RefreshData != null)
                    {
                        RefreshData(this, e);
                    }
                }
                // The active view is refreshed even when the dialog was cancelled.
                m_pMapControl.ActiveView.Refresh();

            }
        }


        public delegate void MethodDelegate(object sender, ProjectEventArg e);
        public event MethodDelegate RefreshData;

        public override bool Enabled
        {

            get
            {

                if (m_pMapControl != null)
                    return true;

                return false;
            }

        }

    }

    /// <summary>
    /// Event data that carries only the project name.
    /// </summary>
    public class ProjectEventArg : EventArgs
    {
        private string pProjectName;

        public string ProjectName
        {
            set { pProjectName = value; }
            get { return pProjectName; }
        }
    }
}
