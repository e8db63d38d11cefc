/*
 * Declares COM interfaces for layers, layer enumerations, maps and the map control, each bound to
 * its IID, so managed code can call them through interop. AoLayerUtil reaches layers through
 * IMapControlDefault and IMap, walks them with IEnumLayer or ICompositeLayer, and reads names,
 * visibility, feature classes and source types through ILayer and IFeatureLayer. Strings cross the
 * boundary as BSTR and objects as interface pointers. For the IUnknown-based interfaces, the order
 * of members sets the vtable slot order, so reordering or inserting a member changes which native
 * method each call reaches.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ESRI.ArcGIS.Carto;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Local COM interface declarations, compiled once in the ArcGIS Engine stand-in
    /// (stubs/ESRI.ArcGIS), which implements them.
    /// </summary>
    [ComImport()]
    [Guid("BA119BC4-939A-11D2-A2F4-080009B6F22B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICompositeLayer
    {
        /// <summary>
        /// Valid child indexes for get_Layer run from 0 to Count - 1, which is the range
        /// GetLayerVisible loops over.
        /// </summary>
        int Count { get; }

        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer get_Layer([In()] int Index);
    }

    /// <summary>
    /// IEnumLayer Interface
    /// </summary>
    [ComImport()]
    [Guid("95D967B0-4EEA-11D0-98BE-00805F7CED21")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumLayer
    {
        /// <summary>
        /// Returns null once the layers run out; the loops in AoLayerUtil stop on that null, which
        /// also results from a non-feature layer under the as cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayer Next();

        /// <summary>
        /// Rewinds the enumeration so the next Next call starts again from the first layer.
        /// </summary>
        void Reset();
    }

    /// <summary>
    /// IFeatureLayer Interface
    /// </summary>
    [ComImport()]
    [Guid("40A9E885-5533-11D0-98BE-00805F7CED21")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFeatureLayer : ILayer
    {
        /// <summary>
        /// A ComImport interface does not carry inherited ILayer members in its own vtable, so
        /// those needed through IFeatureLayer are declared again with new.
        /// </summary>
        new string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }
        new bool Valid { get; }
        new bool Visible { get; [param: In()] set; }
        /// <summary>
        /// GetFeatureLayer(IFeatureClass) compares this reference against its argument to pick the
        /// layer.
        /// </summary>
        ESRI.ArcGIS.Geodatabase.IFeatureClass FeatureClass { [return: MarshalAs(UnmanagedType.Interface)] get; [param: In()][param: MarshalAs(UnmanagedType.Interface)] set; }
        /// <summary>
        /// Compared by AoLayerUtil against two fixed SDE labels, so the exact text returned decides
        /// whether a named layer is accepted.
        /// </summary>
        string DataSourceType { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }
        bool Selectable { get; set; }
        bool ScaleSymbols { get; set; }
        string DisplayField { get; set; }
        /// <summary>
        /// With Recycling true, the cursor reuses one feature object between fetches, so a row must
        /// be copied before the next fetch if it is to be kept.
        /// </summary>
        ESRI.ArcGIS.Geodatabase.IFeatureCursor Search(ESRI.ArcGIS.Geodatabase.IQueryFilter QueryFilter, bool Recycling);

    }

    /// <summary>
    /// ILayer Interface
    /// </summary>
    [ComImport()]
    [Guid("34C20002-4D3C-11D0-92D8-00805F7C28B0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayer
    {
        /// <summary>
        /// GetLayerVisible compares this against the requested name with ==, so case and spacing
        /// must match exactly.
        /// </summary>
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// GetLayerVisible requires both Valid and Visible to be true before it reports a layer as
        /// shown.
        /// </summary>
        bool Valid { get; }
        bool Visible { get; [param: In()] set; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
        bool Cached { get; set; }
        bool ShowTips { get; set; }
        ESRI.ArcGIS.Geometry.IEnvelope AreaOfInterest { get; }
        ESRI.ArcGIS.Geometry.ISpatialReference SpatialReference { set; }
        string get_TipText(double X, double Y, double Tolerance);
        void Draw(ESRI.ArcGIS.esriSystem.esriDrawPhase DrawPhase, ESRI.ArcGIS.Display.IDisplay Display, ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel);

    }

    /// <summary>
    /// IMap Interface
    /// </summary>
    [ComImport()]
    [Guid("E6BDAA75-4D35-11D0-98BE-00805F7CED21")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMap
    {
        /// <summary>
        /// GetFeatureLayer(string) reads this first and returns null on zero without enumerating.
        /// </summary>
        int LayerCount { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumLayer get_Layers([In(), MarshalAs(UnmanagedType.Interface)] ESRI.ArcGIS.esriSystem.UID uid = null, [In()] bool recursive = true);
        string Name { get; set; }
        ILayer get_Layer(int Index);
        void AddLayer(ILayer Layer);
        void AddLayers(IEnumLayer Layers, bool autoArrange);
        void DeleteLayer(ILayer Layer);
        void ClearLayers();
        void MoveLayer(ILayer Layer, int toIndex);
        ESRI.ArcGIS.Geometry.ISpatialReference SpatialReference { get; set; }
        ESRI.ArcGIS.esriSystem.esriUnits MapUnits { get; set; }
        ESRI.ArcGIS.esriSystem.esriUnits DistanceUnits { get; set; }
        double MapScale { get; set; }
        double ReferenceScale { get; set; }
        string Description { get; set; }
        bool Expanded { get; set; }
        ESRI.ArcGIS.Geometry.IEnvelope AreaOfInterest { get; }
        void ClearSelection();
        void SelectFeature(ILayer Layer, ESRI.ArcGIS.Geodatabase.IFeature Feature);
        void SelectByShape(ESRI.ArcGIS.Geometry.IGeometry Shape, ISelectionEnvironment env, bool justOne);
        ISelection FeatureSelection { get; set; }
        int SelectionCount { get; }
        IGraphicsContainer BasicGraphicsLayer { get; }
        ILayer ActiveGraphicsLayer { get; set; }
        ESRI.ArcGIS.Geometry.IGeometry ClipGeometry { get; set; }
    }

}


namespace ESRI.ArcGIS.Controls
{
    /// <summary>
    /// MapControl Interface
    /// </summary>
    [ComImport()]
    [Guid("C864E7B1-C5BA-42BB-9C2F-D311F218C55B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IMapControlDefault : IMapControl3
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
        [return: MarshalAs(UnmanagedType.Interface)]
        ESRI.ArcGIS.Carto.ILayer get_Layer([In()] int index);

        /// <summary>
        /// The layer at index, as callers index the control (pMap[i]); the same as get_Layer.
        /// </summary>
        ESRI.ArcGIS.Carto.ILayer this[int index] { get; }
        


        #endregion

       
    }

}
