using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Local COM interface declarations. TypeIdentifier marks them as equivalent to the ArcGIS
    /// types with the same GUID. Calls map to slots in declaration order, so members must not be
    /// reordered.
    /// </summary>
    [ComImport()]
    [Guid("BA119BC4-939A-11D2-A2F4-080009B6F22B")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICompositeLayer
    {
        /// <summary>
        /// Number of direct child layers.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Index runs from 0 to Count - 1.
        /// </summary>
        [IndexerName("Layer")]
        ILayer this[[In()] int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// IEnumLayer Interface
    /// </summary>
    [ComImport()]
    [Guid("95D967B0-4EEA-11D0-98BE-00805F7CED21")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumLayer
    {
        /// <summary>
        /// Returns null once the enumeration is exhausted, which ends the lookup loops.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer Next();
    }

    /// <summary>
    /// IFeatureLayer Interface
    /// </summary>
    [ComImport()]
    [Guid("40A9E885-5533-11D0-98BE-00805F7CED21")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureLayer : ILayer
    {
        /// <summary>
        /// ILayer members are declared again with new because a derived IUnknown interface has to
        /// list its base slots first, in the same order.
        /// </summary>
        new string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }
        new bool Valid { get; }
        new bool Visible { get; [param: In()] set; }
        /// <summary>
        /// Returned as a COM reference, so equality means the same class object.
        /// </summary>
        ESRI.ArcGIS.Geodatabase.IFeatureClass FeatureClass { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In()][param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Returns a display label, compared as text in AoLayerUtil, including a Chinese variant.
        /// </summary>
        string DataSourceType { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }

    }

    /// <summary>
    /// ILayer Interface
    /// </summary>
    [ComImport()]
    [Guid("34C20002-4D3C-11D0-92D8-00805F7C28B0")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayer
    {
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }
        bool Valid { get; }
        bool Visible { get; [param: In()] set; }

    }

    /// <summary>
    /// IMap Interface
    /// </summary>
    [ComImport()]
    [Guid("E6BDAA75-4D35-11D0-98BE-00805F7CED21")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMap
    {
        /// <summary>
        /// Top-level layer count, used to skip enumeration on an empty map.
        /// </summary>
        int LayerCount { get; }
        /// <summary>
        /// Passing uid narrows the enumeration to layers that implement that interface. Passing
        /// recursive as true includes layers inside groups.
        /// </summary>
        [IndexerName("Layers")]
        IEnumLayer this[[In(), MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID uid = null, [In()] bool recursive = true] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

}


namespace ESRI.ArcGIS.Controls
{
    /// <summary>
    /// MapControl Interface
    /// </summary>
    [ComImport()]
    [Guid("C864E7B1-C5BA-42BB-9C2F-D311F218C55B")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMapControlDefault
    {
    
        #region 属性
        /// <summary>
        /// Map (IMap)
        /// </summary>
        [DispId(1)]
        ESRI.ArcGIS.Carto.IMap Map { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.PreserveSig)] get; [param: In(), MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.PreserveSig)] set; }
        /// <summary>
        /// LayerCount (Long) 
        /// </summary>
        [DispId(3)]
        int LayerCount { [MethodImpl(MethodImplOptions.PreserveSig)] get; }

        /// <summary>
        /// Layer (ILayer) 
        /// </summary>
        [DispId(4)]
        [IndexerName("Layer")]
        ESRI.ArcGIS.Carto.ILayer this[[In()] int index] { [return: MarshalAs(UnmanagedType.Interface)][MethodImpl(MethodImplOptions.PreserveSig)] get; }
        


        #endregion

       
    }

}
