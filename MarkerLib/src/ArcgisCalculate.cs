/*
 * Takes a geometry's envelope, grows it by a margin on every side, turns it into a closed
 * rectangular ring and appends that ring to a polygon the caller supplies. Errors are only printed
 * to the console, so the caller gets no error signal.
 */
using System;
using ESRI.ArcGIS.Geometry;
namespace MarkerLib
{
   public static  class ArcgisCalculate
    {
        public static void GetPolygon(IGeometry geo, double pixelLength,ref IPolygon polygon)
        {
            try
            {       
               
                IEnvelope pEnv = geo.Envelope;
                // Because asRatio is false, these are absolute amounts added to each side, so each
                // side moves out by pixelLength.
                pEnv.Expand(pixelLength, pixelLength, false);
                object missingType = Type.Missing;
                PolygonClass pPolygon=new PolygonClass();
                pPolygon.AddPoint(pEnv.LowerLeft, ref missingType, ref missingType);
                pPolygon.AddPoint(pEnv.LowerRight, ref missingType, ref missingType);
                pPolygon.AddPoint(pEnv.UpperRight, ref missingType, ref missingType);
                pPolygon.AddPoint(pEnv.UpperLeft, ref missingType, ref missingType);
                // The lower-left corner is added again as the fifth point so the ring closes.
                pPolygon.AddPoint(pEnv.LowerLeft, ref missingType, ref missingType);

                ((ISegmentCollection)polygon).AddSegmentCollection(pPolygon as ISegmentCollection);

              
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\r\n" + ex.StackTrace);
                Console.WriteLine("获得一个线的外包框时发生异常。");
            }
        }
    }
}
