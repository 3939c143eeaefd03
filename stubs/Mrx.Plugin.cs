// Stand-in for the CAD system's API (namespace Mrx.Plugin), which cannot be had here.
// Its drawing is a table in memory, id to object, that a caller can read; it renders nothing.
using System;
using System.Collections.Generic;

namespace Mrx.Plugin
{
    public struct Point
    {
        public double X, Y, Z;
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
    }

    public class DrawObject
    {
        public string Kind;
        public bool Closed;
        public List<Point[]> Profiles = new List<Point[]>();
        public List<KeyValuePair<string, string>> XData = new List<KeyValuePair<string, string>>();
        public byte R, G, B;
    }

    public static class CCreateObject
    {
        public static readonly Dictionary<ulong, DrawObject> Objects = new Dictionary<ulong, DrawObject>();
        static ulong lastId;

        static ulong Add(DrawObject o)
        {
            Objects[++lastId] = o;
            return lastId;
        }

        public static unsafe ulong CreatePline(ref Point first, int count, bool closed)
        {
            var points = new Point[count];
            fixed (Point* p = &first)
                for (int i = 0; i < count; i++) points[i] = p[i];
            var o = new DrawObject { Kind = "Pline", Closed = closed };
            o.Profiles.Add(points);
            return Add(o);
        }

        public static unsafe ulong LoftSolid(ref ulong firstId, int count)
        {
            var o = new DrawObject { Kind = "Solid" };
            fixed (ulong* p = &firstId)
                for (int i = 0; i < count; i++)
                    foreach (var profile in Objects[p[i]].Profiles) o.Profiles.Add((Point[])profile.Clone());
            return Add(o);
        }

        public static void ObjectDelete(ulong id) => Objects.Remove(id);

        public static void ObjectTransform_Z(ulong id, double angle)
        {
            double r = angle * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
            MovePoints(id, p => new Point(p.X * cos - p.Y * sin, p.X * sin + p.Y * cos, p.Z));
        }

        public static void ObjectMove(ulong id, Point from, Point to) =>
            MovePoints(id, p => new Point(p.X + to.X - from.X, p.Y + to.Y - from.Y, p.Z + to.Z - from.Z));

        static void MovePoints(ulong id, Func<Point, Point> move)
        {
            foreach (var profile in Objects[id].Profiles)
                for (int i = 0; i < profile.Length; i++) profile[i] = move(profile[i]);
        }
    }

    public static class Tools
    {
        public static void AddXData(ulong id, string key, string value) =>
            CCreateObject.Objects[id].XData.Add(new KeyValuePair<string, string>(key, value));

        public static void SetObjectColor(ulong id, byte r, byte g, byte b)
        {
            var o = CCreateObject.Objects[id];
            o.R = r; o.G = g; o.B = b;
        }
    }
}
