// Stand-in for Steema TeeChart (Steema.TeeChart.Panning): panning settings, kept only (the plain chart does not pan).
using System.Windows.Forms;
namespace Steema.TeeChart
{
    public class Panning
    {
        public ScrollModes Allow { get; set; }
        public MouseButtons MouseButton { get; set; }
    }
}
