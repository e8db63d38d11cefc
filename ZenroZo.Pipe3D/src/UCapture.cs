/*
 * Looks up the WinForms control behind a window handle, asks the user for a target file, then
 * renders the control into a bitmap of its own size and writes it as BMP or JPEG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ZenroZo.Pipe3D
{
	/// <summary>
	/// 截图：把窗口（按句柄）画成位图，存到用户选定的文件。
	/// </summary>
	public class UCapture
	{
		public UCapture()
		{
		}

		public void SaveBitmap(int hWnd)
		{
			Control ctl = Control.FromHandle(new IntPtr(hWnd));
			// A handle that maps to no control, or a control of zero or negative size, ends here
			// before any dialog appears.
			if (ctl == null || ctl.Width <= 0 || ctl.Height <= 0)
				return;
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "位图文件(*.bmp)|*.bmp|JPEG文件(*.jpg)|*.jpg";
			if (dlg.ShowDialog() != DialogResult.OK)
				return;
			SaveBitmap(ctl, dlg.FileName);
		}

		private void SaveBitmap(Control ctl, string fileName)
		{
			using (Bitmap bmp = new Bitmap(ctl.Width, ctl.Height))
			{
				ctl.DrawToBitmap(bmp, new Rectangle(0, 0, ctl.Width, ctl.Height));
				// The format follows only the extension, in any case: "Map.JPG" is saved as JPEG,
				// and any other name as BMP.
				ImageFormat format = fileName.ToLower().EndsWith(".jpg") ? ImageFormat.Jpeg : ImageFormat.Bmp;
				bmp.Save(fileName, format);
			}
		}
	}
}
