/*
 * Groups a marker's name with one property object for each symbol kind (line, point, fill and
 * text) and persists them through an ArcObjects IVariantStream.
 */
using ESRI.ArcGIS.Geometry;
using System.Drawing.Imaging;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Display;

namespace MarkerLib.MarkerProperties
{
    public interface IPropertyStorage
    {
        string MarkerName
        {
            get;
            set;
        }

        BaseLineProperty LineProperty
        {
            get;
            set;
        }

        BaseMarkerProperty PointProperty
        {
            get;
            set;
        }

        BaseFillProperty FillProperty
        {
            get;
            set;
        }

        BaseTextProperty TextProperty
        {
            get;
            set;
        }

        /// <summary>
        /// IVariantStream hands values back in the order they were written, so Load must read them
        /// in the same sequence that Save writes them.
        /// </summary>
        void Load(IVariantStream Stream);

        void Save(IVariantStream Stream);     
    }
}
