/*
 * Defines a straight-line symbol drawn from exactly two control points. Calculate passes the
 * stored points, the mouse point and the Smooth setting to DrawPolyLineClass, and GetGraphParts
 * renders the resulting geometry as a single line part.
 */
using System;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;
using MarkerLib.Classes;

namespace MarkerLib.SymbolProperties
{
    [Serializable]
    public class DrawBeelinePropety:BaseProperty 
    {
        #region Constructor

        public DrawBeelinePropety()
        {
         
        }
        #endregion

        #region Override Methods

        /// <summary>
        /// Returns a fixed Chinese display label.
        /// </summary>
        public override string ToString()
        {
            return "直线";
        }
        

        public override int MinPointCount
        {
            get { return 2; }
        }

        public override int MaxPointCount
        {
            get { return 2; }
        }

        public override IGeometry Calculate(IActiveView pActiveView, IPoint mouseMovePoint)
        {
            // With no control points stored there is nothing to start from, so no geometry is
            // returned.
            if (base.ControlPoints.PointCount > 0)
            {
                DrawPolyLineClass drawPolyLine = new DrawPolyLineClass();
                return drawPolyLine.DrawPolyLine(pActiveView, ControlPoints, mouseMovePoint, Smooth);
            }
            else
                return null;          
        }

        public override GraphPartCollections GetGraphParts(IGeometry geometry, ITransformation trans, float ratio)
        {
            GraphPartCollections pGraphParts = new GraphPartCollections();
            // Line width starts at 1 and scales with ratio.
            pGraphParts.Add(GetLinePart(geometry, trans as IDisplayTransformation, 1f * ratio));
            return pGraphParts;
        }
        #endregion 

    }
    
}
