// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IMemoryBlobStream / MemoryBlobStream /
// MemoryBlobStreamClass): bytes in memory that objects persist into, saved to and loaded from a file.
using System.IO;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IMemoryBlobStream
    {
        void SaveToFile(string fileName);
        void LoadFromFile(string fileName);
    }

    [ComImport, Guid("D4A5D8B0-6E0F-4D5E-9B3B-2C1B1F1E6A01"), CoClass(typeof(MemoryBlobStreamClass))]
    public interface MemoryBlobStream : IMemoryBlobStream, IStream { }

    public class MemoryBlobStreamClass : MemoryBlobStream, IMemoryBlobStream, IStream
    {
        internal MemoryStream Data = new MemoryStream();

        public void SaveToFile(string fileName)
        {
            File.WriteAllBytes(fileName, Data.ToArray());
        }

        public void LoadFromFile(string fileName)
        {
            Data = new MemoryStream(File.ReadAllBytes(fileName));
        }
    }
}
