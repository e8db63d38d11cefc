/*
 * Label settings dialog that has no controls yet: a fixed, non-resizable window that only keeps a
 * map control reference set through MapControlDefault.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ESRI.ArcGIS.Controls;
using DevExpress.XtraEditors;

namespace Elredex.Pipe.DatabaseManagement.Plugin
{
    /// <summary>
    /// 标注设置
    /// </summary>
    public partial class LabelSetFrm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Never assigned by InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelSetFrm));
            this.SuspendLayout();
            // 
            // LabelSetFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 370);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "LabelSetFrm";
            this.Text = "标注设置";
            this.ResumeLayout(false);
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// The map control starts null and is expected to be set through MapControlDefault after
        /// construction.
        /// </summary>
        public LabelSetFrm()
        {
            this.components = null;
            this.pMapControl = null;

            InitializeComponent();
        }
        #endregion

        #region 公共属性

        public IMapControlDefault MapControlDefault
        {
            get { return pMapControl; }
            set { pMapControl = value; }
        }

        #endregion
    }
}
