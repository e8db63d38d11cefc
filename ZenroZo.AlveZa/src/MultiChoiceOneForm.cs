/*
 * A small dialog that lists object IDs and lets the user pick one feature out of several
 * candidates. The caller must set MapControl and FeatureClass before OIDList. Filling the list
 * selects its first item, and that fires the selection handler, which fetches the feature from the
 * feature class and flashes its shape on the map. Afterwards SelectOID and SelectedFeature return
 * the chosen ID and feature.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using DevExpress.XtraEditors;
using ESRI.ArcGIS.Controls;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
namespace ZenroZo.AlveZa
{
	/// <summary>
	/// 多选一之选择窗口功能类
	/// </summary>
	public partial class MultiChoiceOneForm : DevExpress.XtraEditors.XtraForm
	{
		private ESRI.ArcGIS.Controls.IMapControlDefault m_pMapControl;
		private System.Windows.Forms.ListBox listBox1;
		private System.ComponentModel.Container components = null;
        private IFeatureClass m_pFeatureClass;
        private IFeature m_pSelFeature;

		public MultiChoiceOneForm()
		{
			components = null;
            m_pFeatureClass = null;
            m_pMapControl = null;
            m_pSelFeature = null;
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            listBox1 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // listBox1
            // 
            listBox1.ItemHeight = 12;
            listBox1.Location = new System.Drawing.Point(8, 8);
            listBox1.Name = "listBox1";
            listBox1.Size = new System.Drawing.Size(168, 208);
            listBox1.TabIndex = 0;
            listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // MultiChoiceOneForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(184, 230);
            this.Controls.Add(this.listBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiChoiceOneForm";
            this.ShowInTaskbar = false;
            this.Text = "多选一";
            this.ResumeLayout(false);

		}
		#endregion

        private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The list stores IDs as strings, so the selected item is converted back to an int
            // before the feature lookup.
            m_pSelFeature = m_pFeatureClass.GetFeature(Convert.ToInt32(listBox1.SelectedItem));
            m_pMapControl.FlashShape(m_pSelFeature.Shape,3,200);

        }
        /// <summary>
        /// 将mapControl传递到类中进行处理
        /// </summary>
        public IMapControlDefault MapControl
        {
            set
            {
                m_pMapControl = value;
            }
        }
        
        /// <summary>
        /// 将OID传递到类中进行处理
        /// </summary>
        public ArrayList OIDList
        {
            set
            {
                ArrayList tempArrList = value;
                // Each element is unboxed to int, so an element of any other type throws. Setting
                // the list again appends to the items already present.
                foreach (int i in tempArrList)
                {
                    listBox1.Items.Add(i.ToString());
                }
                // Selecting index 0 fires the handler at once. On an empty list this assignment
                // throws ArgumentOutOfRangeException.
                listBox1.SelectedIndex=0;
            }
        }
        /// <summary>
        /// 返回最终选则的OID
        /// </summary>
        public int SelectOID
        {
            get 
            {
                // With no selected item, Convert.ToInt32(null) gives 0.
                return Convert.ToInt32(listBox1.SelectedItem);
            }
        }
        /// <summary>
        /// 返回最终选则的要素
        /// </summary>
        public IFeature SelectedFeature
        {
            // Stays null until the list's selection changes at least once.
            get { return m_pSelFeature; }
        }
        /// <summary>
        /// 设定返回所选要素的FeatrueClass
        /// </summary>
        public IFeatureClass FeatureClass
        {
            set { m_pFeatureClass = value;}
        }
	}
}
