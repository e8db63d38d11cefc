/*
 * Declares map-document operations for loading, closing and saving an mxd and setting a clip
 * polygon, plus a bookmark new-or-update flag.
 */
using ESRI.ArcGIS.Geometry;

namespace ZenroZo.RalveDex
{
    public interface IRalveDex
    {
        bool LoadMxd(string mxdFile);
        bool CloseMapDocument();
        void SaveMapDocument(string mxdPath);
        void SetClipGeometry(IPolygon pPolygon,int Shift);

    }

    public enum enumBookMarkType{
        New = 0,
        Update = 1
    }
}
