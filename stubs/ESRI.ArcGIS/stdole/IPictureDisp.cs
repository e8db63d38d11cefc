// Stand-in for OLE Automation (stdole.IPictureDisp / StdPictureClass): a picture, named by its GDI bitmap
// handle (as Image.FromHbitmap takes it).
using System.Drawing;

namespace stdole
{
    public interface IPictureDisp
    {
        int Handle { get; }
    }

    public class StdPictureClass : IPictureDisp
    {
        private readonly Bitmap m_image;
        private int m_handle;

        public StdPictureClass(Bitmap image)
        {
            m_image = image;
        }

        /// <summary>The picture as a GDI bitmap handle, made on first use.</summary>
        public int Handle
        {
            get
            {
                if (m_handle == 0)
                    m_handle = unchecked((int)m_image.GetHbitmap().ToInt64());
                return m_handle;
            }
        }
    }
}
