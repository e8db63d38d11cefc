/*
 * A layer-settings window that sets only its title; its event carries a layer name, a checked flag
 * and a color.
 */
using System.Windows.Forms;

namespace ZenroZo.Pipe3D
{
	/// <summary>
	/// 图层设置：勾选图层时通知场景显示/隐藏该图层。
	/// </summary>
	public class frmLegend : Form
	{
		public delegate void LayerCheckChangeEvent(string strLyr, bool bCheck, float[] color);

		public event LayerCheckChangeEvent layerCheckChange;

		public frmLegend()
		{
			this.Text = "图层设置";
		}
	}
}
