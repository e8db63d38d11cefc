/*
 * Symbol property for an arc drawn from two or three control points. Once at least one point
 * exists, Calculate hands the points and the mouse point to DrawCircularArcClass and asks for a
 * polyline. GetGraphParts renders that geometry as a single line part.
 */
using System;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;
using System.Drawing.Drawing2D;
namespace MarkerLib.SymbolProperties
{
  [Serializable]
  public class CamberPropety : BaseProperty
  {
    #region ISymbolProperty 成员

    public CamberPropety()
    { }

    public override string ToString()
    {
      return "弧形";
    }

    public override int MinPointCount
    {
      get
      {
        return 2;
      }
    }
    public override int MaxPointCount
    {
      get
      {
        return 3;
      }
    }
    public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
    {
      // With no control points placed, nothing is drawn and null is returned.
      if (this.ControlPoints.PointCount > 0)
      {
        DrawCircularArcClass pDrawDoubleArrowCls = new DrawCircularArcClass();
        return pDrawDoubleArrowCls.DrawCircularArc(pActiveView, this.ControlPoints, mouseMovePoint, esriGeometryType.esriGeometryPolyline);
      }
      else
        return null;
    }

    public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
    {
      GraphPartCollections graphPartList = new GraphPartCollections();
      // Line width is 4 scaled by ratio, so a ratio of 0.5 gives 2.
      graphPartList.Add(this.GetLinePart(geometry, trans as IDisplayTransformation, 4f * ratio));
      return graphPartList;
    }
    #endregion
  }
}
