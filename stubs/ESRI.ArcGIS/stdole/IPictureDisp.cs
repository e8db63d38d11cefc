// Stand-in for OLE Automation (stdole.IPictureDisp / StdPictureClass): a picture, named by its GDI bitmap
// handle (as Image.FromHbitmap takes it); the handle is as wide as a pointer, which Mono's 64-bit GDI+ needs whole.
using System.Drawing;

namespace stdole
{
    public interface IPictureDisp
    {
        long Handle { get; }
    }

    public class StdPictureClass : IPictureDisp
    {
        private readonly Bitmap m_image;
        private long m_handle;

        public StdPictureClass(Bitmap image)
        {
            m_image = image;
        }

        /// <summary>The picture as a GDI bitmap handle, made on first use.</summary>
        public long Handle
        {
            get
            {
                if (m_handle == 0)
                    m_handle = m_image.GetHbitmap().ToInt64();
                return m_handle;
            }
        }
    }
}
