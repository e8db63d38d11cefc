/*
 * A dialog that hosts one AssistDesign control filling the form. Loading the form calls the
 * control's Init, and closing the form disposes the control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ZenroZo.FrameWork;
namespace ZenroZo.PipeTools
{
    public partial class frmAssistDesign : DevExpress.XtraEditors.XtraForm
    {      
        public frmAssistDesign()
        {
            InitializeComponent();
        }

      
        private void frmAssistDesign_Load(object sender, EventArgs e)
        {
            assistDesign1.Init();
        }

        private void frmAssistDesign_FormClosing(object sender, FormClosingEventArgs e)
        {
            assistDesign1.Dispose();
        }
      
    }
}
