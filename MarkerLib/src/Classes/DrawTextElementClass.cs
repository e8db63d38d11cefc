/*
 * Chooses the geometry used to place a text element: either a line from the first clicked point to
 * the live cursor, or a single anchor point taken from the clicked points.
 */
using ESRI.ArcGIS.Display; 
using ESRI.ArcGIS.Geometry; 
using ESRI.ArcGIS.Carto;
namespace MarkerLib.Classes
{
   public class DrawTextElementClass
    {
       public DrawTextElementClass()
       { }

        public IGeometry DrawTextElement(IActiveView pActiveView, IPointCollection pPointCollection, 
           bool BolFormat,IPoint movePt)
        {
            IGeometry pReGeay = null;
            IPoint pPoint = new PointClass();
            // With BolFormat false the result depends on the click count, and any count other than
            // one or two leaves the result null.
            if (BolFormat == false)
            {
                // One click gives a rubber-band line from that point to movePt.
                if (pPointCollection.PointCount == 1)
                {
                    pPoint = pPointCollection.get_Point(0);
                    IPolyline plLine = new PolylineClass();
                    plLine.FromPoint = pPoint;
                    plLine.ToPoint = movePt;
                    pReGeay = plLine;
                }
                else if (pPointCollection.PointCount == 2)
                {
                    // With two clicks the second one is the anchor; the point is set on a new text
                    // element and read back from it as the result.
                    pPoint = pPointCollection.get_Point(1);

                    IRgbColor RgbColor = new RgbColorClass();
                    RgbColor.Red = 0;
                    RgbColor.Green = 255;
                    RgbColor.Blue = 0;

                    ITextElement pTextElement = new TextElementClass();
                    IElement pElem = pTextElement as IElement;
                    pElem.Geometry = pPoint;
                    pReGeay = pElem.Geometry;
                }
            }
            else
            {
                // With BolFormat true the first point is the anchor, whatever the count.
                pPoint = pPointCollection.get_Point(0);

                IRgbColor RgbColor = new RgbColorClass();
                RgbColor.Red = 0;
                RgbColor.Green = 255;
                RgbColor.Blue = 0;

                ITextElement pTextElement = new TextElementClass();
                IElement pElem = pTextElement as IElement;
                pElem.Geometry = pPoint;
                pReGeay = pElem.Geometry;

            }



            return pReGeay;

        }




    }
}
