// Stand-in for the native simple-scene control's type library (SIMPLESCENECONTROLLib.Envelope): the scene extent.
using System.Runtime.InteropServices;

namespace SIMPLESCENECONTROLLib
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct Envelope
    {
        public double XMin;
        public double YMin;
        public double XMax;
        public double YMax;
    }
}
