/*
 * Runs the HS1 draw method once on fixed inputs against the in-memory drawing. It then checks that
 * one solid remains, lofted from two 18-point profiles and placed as the test's own geometry
 * predicts, and that it carries every input as xdata and the colour from the hex string.
 */
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class DrawMethod_HS1Tests
{
    [Fact]
    public void HS1DrawsOneColouredSolidFromBothProfiles()
    {
        IDrawMethod method = new DrawMethod_HS1.DrawMethod_HS1();
        var (codeTypes, draw) = method.DrawMethod();
        Assert.Equal(new[] { "HS1" }, codeTypes);

        var s = new Dictionary<string, string> { ["color"] = "#FF8000" };
        var d = new Dictionary<string, double>
        {
            ["H"] = 1.5, ["h"] = 1.2, ["H1"] = 0.3, ["H2"] = 0.4, ["L1"] = 2, ["L2"] = 1.5,
            ["W"] = 2, ["W1"] = 0.8, ["W2"] = 0.6, ["W3"] = 1.2, ["ha"] = 20, ["va"] = 5, ["a"] = 0,
            ["x"] = 100, ["y"] = 50, ["z"] = 10, ["北偏角"] = 30,
        };
        // Objects is static and shared, so it is emptied first so that Assert.Single sees only
        // this draw's result.
        CCreateObject.Objects.Clear();
        draw(s, d, new List<ulong>());

        var solid = Assert.Single(CCreateObject.Objects).Value;
        Assert.Equal("Solid", solid.Kind);
        Assert.Equal(new[] { 18, 18 }, solid.Profiles.Select(p => p.Length));
        // Widths over cos(ha); each section sits L along the skewed axis, raised or lowered by va from h.
        double rad = Math.PI / 180, cos = Math.Cos(d["ha"] * rad), sin = Math.Sin(d["ha"] * rad);
        // With these inputs cos ≈ 0.9397, outer ≈ 1.6 / 0.9397 ≈ 1.7027, top = 1.8 and slope ≈
        // 0.0875.
        double outer = (0.5 * d["W"] + d["W2"]) / cos, top = d["H"] + d["H1"], slope = Math.Tan(d["va"] * rad);
        // For L1 = 2 this gives (1.8794, −1.0186, 3.1644) before the turn and move.
        AssertPoint(d, solid.Profiles[0][0], d["L1"] * cos, d["L1"] * sin - outer, d["h"] + d["L1"] * cos * slope + top);
        AssertPoint(d, solid.Profiles[1][0], -d["L2"] * cos, -d["L2"] * sin - outer, d["h"] - d["L2"] * cos * slope + top);

        // String entries come first, then numbers formatted by current-culture ToString, in
        // insertion order, because the sequence comparison depends on order.
        var xdata = s.Concat(d.Select(i => new KeyValuePair<string, string>(i.Key, i.Value.ToString())));
        Assert.Equal(xdata, solid.XData);
        Assert.Equal(new byte[] { 255, 128, 0 }, new[] { solid.R, solid.G, solid.B });
    }

    // Turned by 北偏角 about Z, then moved to x, y, z.
    static void AssertPoint(Dictionary<string, double> d, Point actual, double px, double py, double pz)
    {
        double t = d["北偏角"] * Math.PI / 180;
        Assert.Equal(px * Math.Cos(t) - py * Math.Sin(t) + d["x"], actual.X, 9);
        Assert.Equal(px * Math.Sin(t) + py * Math.Cos(t) + d["y"], actual.Y, 9);
        Assert.Equal(pz + d["z"], actual.Z, 9);
    }
}
