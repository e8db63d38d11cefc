// Stand-in for AutoCAD's COM automation: how a drawing of this stand-in is saved. No DWG writer exists here, so the drawing
// file gets the drawing as DXF text (header variables, layers, registered applications, blocks, entities with their XData).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.Interop.Common;

namespace Autodesk.AutoCAD.Interop
{
    internal static class DxfWriter
    {
        public static void Write(AcadDocument doc, string path)
        {
            StringBuilder sb = new StringBuilder();
            Pair(sb, 0, "SECTION"); Pair(sb, 2, "HEADER");
            Pair(sb, 9, "$ACADVER"); Pair(sb, 1, "AC1015");
            foreach (KeyValuePair<string, object> v in doc.Variables)
            {
                if (v.Key == "ACADVER") continue;
                Pair(sb, 9, "$" + v.Key);
                Pair(sb, v.Value is double ? 40 : v.Value is int ? 70 : 1, v.Value);
            }
            Pair(sb, 0, "ENDSEC");

            Pair(sb, 0, "SECTION"); Pair(sb, 2, "TABLES");
            Pair(sb, 0, "TABLE"); Pair(sb, 2, "LAYER");
            foreach (AcadLayer layer in doc.Layers.All)
            {
                Pair(sb, 0, "LAYER"); Pair(sb, 2, layer.Name); Pair(sb, 70, 0); Pair(sb, 62, (int)layer.color);
                AcadAcCmColor c = layer.TrueColor;
                Pair(sb, 420, (c.Red << 16) | (c.Green << 8) | c.Blue);
            }
            Pair(sb, 0, "ENDTAB");
            Pair(sb, 0, "TABLE"); Pair(sb, 2, "APPID");
            for (int i = 0; i < doc.RegisteredApplications.Count; i++)
            {
                Pair(sb, 0, "APPID"); Pair(sb, 2, doc.RegisteredApplications.Item(i).Name); Pair(sb, 70, 0);
            }
            Pair(sb, 0, "ENDTAB");
            Pair(sb, 0, "ENDSEC");

            Pair(sb, 0, "SECTION"); Pair(sb, 2, "BLOCKS");
            for (int i = 0; i < doc.Blocks.Count; i++)
            {
                AcadBlock block = doc.Blocks.Item(i);
                Pair(sb, 0, "BLOCK"); Pair(sb, 8, "0"); Pair(sb, 2, block.Name); Pair(sb, 70, 0);
                Point(sb, 10, block.Origin); Pair(sb, 3, block.Name);
                for (int j = 0; j < block.Count; j++) Entity(sb, block.Item(j));
                Pair(sb, 0, "ENDBLK");
            }
            Pair(sb, 0, "ENDSEC");

            Pair(sb, 0, "SECTION"); Pair(sb, 2, "ENTITIES");
            for (int i = 0; i < doc.ModelSpace.Count; i++) Entity(sb, doc.ModelSpace.Item(i));
            Pair(sb, 0, "ENDSEC");
            Pair(sb, 0, "EOF");
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        private static void Entity(StringBuilder sb, AcadEntity e)
        {
            string kind = e is AcadText ? "TEXT" : e is AcadMText ? "MTEXT" : e is AcadLWPolyline ? "LWPOLYLINE"
                : e is AcadPolyline ? "POLYLINE" : e is AcadCircle ? "CIRCLE" : e is AcadArc ? "ARC" : e is AcadEllipse ? "ELLIPSE"
                : e is AcadPoint ? "POINT" : e is AcadBlockReference ? "INSERT" : e is AcadHatch ? "HATCH" : e.GetType().Name.ToUpperInvariant();
            Pair(sb, 0, kind);
            Pair(sb, 5, e.ObjectID.ToString("X"));
            Pair(sb, 8, e.Layer ?? "0");
            if (!string.IsNullOrEmpty(e.Linetype)) Pair(sb, 6, e.Linetype);
            AcadAcCmColor c = e.TrueColor;
            if (c.Red != 0 || c.Green != 0 || c.Blue != 0) Pair(sb, 420, (c.Red << 16) | (c.Green << 8) | c.Blue);

            if (e is AcadText)
            {
                AcadText t = (AcadText)e;
                Point(sb, 10, t.InsertionPoint); Pair(sb, 40, t.Height); Pair(sb, 1, t.TextString ?? "");
                Pair(sb, 50, Deg(t.Rotation)); Pair(sb, 41, t.ScaleFactor == 0 ? 1.0 : t.ScaleFactor); Pair(sb, 51, Deg(t.ObliqueAngle));
                if (!string.IsNullOrEmpty(t.StyleName)) Pair(sb, 7, t.StyleName);
                if (t.Alignment != AcAlignment.acAlignmentLeft)
                {
                    int a = (int)t.Alignment;
                    Pair(sb, 72, a <= 5 ? a : (a - 6) % 3);
                    if (t.TextAlignmentPoint is double[]) Point(sb, 11, (double[])t.TextAlignmentPoint);
                    Pair(sb, 73, a <= 5 ? 0 : 3 - (a - 6) / 3);
                }
            }
            else if (e is AcadMText)
            {
                AcadMText t = (AcadMText)e;
                Point(sb, 10, t.InsertionPoint); Pair(sb, 40, t.Height); Pair(sb, 41, t.Width); Pair(sb, 1, t.TextString ?? "");
                Pair(sb, 50, t.Rotation);
                if (!string.IsNullOrEmpty(t.StyleName)) Pair(sb, 7, t.StyleName);
            }
            else if (e is AcadLWPolyline)
            {
                AcadLWPolyline p = (AcadLWPolyline)e;
                double[] xy = p.Coordinates ?? new double[0];
                Pair(sb, 90, xy.Length / 2);
                Pair(sb, 70, (p.Closed ? 1 : 0) | (p.LinetypeGeneration ? 128 : 0));
                for (int i = 0; i + 1 < xy.Length; i += 2)
                {
                    Pair(sb, 10, xy[i]); Pair(sb, 20, xy[i + 1]);
                    double bulge = p.GetBulge(i / 2);
                    if (bulge != 0) Pair(sb, 42, bulge);
                }
            }
            else if (e is AcadCircle)
            {
                AcadCircle ci = (AcadCircle)e;
                Point(sb, 10, ci.Center); Pair(sb, 40, ci.Radius);
            }
            else if (e is AcadArc)
            {
                AcadArc a = (AcadArc)e;
                Point(sb, 10, a.Center); Pair(sb, 40, a.Radius); Pair(sb, 50, Deg(a.StartAngle)); Pair(sb, 51, Deg(a.EndAngle));
            }
            else if (e is AcadEllipse)
            {
                AcadEllipse el = (AcadEllipse)e;
                // Every ellipse is written as a full ellipse with parameters 0 to 2π. AutoCAD's
                // own DXF output writes an ellipse's real start and end parameters, so elliptical
                // arcs come out whole here.
                Point(sb, 10, el.Center); Point(sb, 11, el.MajorAxis); Pair(sb, 40, el.RadiusRatio); Pair(sb, 41, 0.0); Pair(sb, 42, 2 * Math.PI);
            }
            else if (e is AcadPoint)
            {
                Point(sb, 10, ((AcadPoint)e).Coordinates);
            }
            else if (e is AcadBlockReference)
            {
                AcadBlockReference r = (AcadBlockReference)e;
                Pair(sb, 2, r.Name); Point(sb, 10, r.InsertionPoint);
                Pair(sb, 41, r.XScaleFactor); Pair(sb, 42, r.YScaleFactor); Pair(sb, 43, r.ZScaleFactor); Pair(sb, 50, Deg(r.Rotation));
            }
            else if (e is AcadHatch)
            {
                AcadHatch h = (AcadHatch)e;
                Point(sb, 10, new double[] { 0, 0, 0 });
                Pair(sb, 2, h.PatternName ?? ""); Pair(sb, 70, string.Equals(h.PatternName, "SOLID", StringComparison.OrdinalIgnoreCase) ? 1 : 0);
                Pair(sb, 71, h.AssociativeHatch ? 1 : 0);
                Pair(sb, 91, h.NumberOfLoops);
                foreach (AcadEntity[] loop in h.OuterLoops) Loop(sb, loop, 1);
                foreach (AcadEntity[] loop in h.InnerLoops) Loop(sb, loop, 0);
                Pair(sb, 75, 0); Pair(sb, 76, h.PatternType);
            }

            short[] types = e.XDataTypes;
            object[] values = e.XDataValues;
            for (int i = 0; i < types.Length; i++) Pair(sb, types[i], values[i] ?? "");
        }

        // A loop of lightweight polylines: their vertices in order (flag 2 = polyline loop, 1 = external); the entities are kept as source objects.
        private static void Loop(StringBuilder sb, AcadEntity[] loop, int external)
        {
            List<double> xy = new List<double>();
            foreach (AcadEntity e in loop)
                if (e is AcadLWPolyline && ((AcadLWPolyline)e).Coordinates != null) xy.AddRange(((AcadLWPolyline)e).Coordinates);
            Pair(sb, 92, 2 | external); Pair(sb, 72, 0); Pair(sb, 73, 1); Pair(sb, 93, xy.Count / 2);
            for (int i = 0; i + 1 < xy.Count; i += 2) { Pair(sb, 10, xy[i]); Pair(sb, 20, xy[i + 1]); }
            Pair(sb, 97, loop.Length);
            foreach (AcadEntity e in loop) Pair(sb, 330, e.ObjectID.ToString("X"));
        }

        private static double Deg(double radians) { return radians * 180.0 / Math.PI; }

        private static void Point(StringBuilder sb, int code, double[] p)
        {
            p = p ?? new double[0];
            Pair(sb, code, p.Length > 0 ? p[0] : 0.0);
            Pair(sb, code + 10, p.Length > 1 ? p[1] : 0.0);
            Pair(sb, code + 20, p.Length > 2 ? p[2] : 0.0);
        }

        private static void Pair(StringBuilder sb, int code, object value)
        {
            sb.Append(code.ToString(CultureInfo.InvariantCulture)).Append('\n');
            sb.Append(value is double ? ((double)value).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
        }
    }
}
