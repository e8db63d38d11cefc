/*
 * Declares a COM interface, identified by its GUID and based on IUnknown, whose one method takes
 * an object and returns an object, both marshaled as IUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace ESRI.ArcGIS.esriSystem
{
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9C3673EA-BC0A-11D5-A9DF-00104BB6FC1C")]
    public interface IObjectCopy
    {
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Copy([In, MarshalAs(UnmanagedType.IUnknown)] object pInObject);
    }
}
