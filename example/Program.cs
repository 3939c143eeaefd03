// Example host: does the host program's part for one element given on the command line,
// then prints what is left in the stand-in drawing.
using MainFormWithIterface;
using Mrx.Plugin;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

static class Program
{
    static void Main(string[] args)
    {
        IDrawMethod method = new DrawMethod_HS1.DrawMethod_HS1();
        // Each code type is mapped to the one returned action, and a repeated code type makes
        // ToDictionary throw.
        var (codeTypes, drawMethod) = method.DrawMethod();
        var drawMethods = codeTypes.ToDictionary(codeType => codeType, codeType => drawMethod);

        var s = new Dictionary<string, string>();
        var d = new Dictionary<string, double>();
        // After the code type in args[0], each argument is key=value and is split at the first '='
        // only.
        foreach (var arg in args.Skip(1))
        {
            var kv = arg.Split(new[] { '=' }, 2);
            // H=1.5 goes to d as a number and color=#FF8000 goes to s. A repeated key keeps its
            // last value.
            if (double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) d[kv[0]] = number;
            else s[kv[0]] = kv[1];
        }
        drawMethods[args[0]](s, d, new List<ulong>());

        // UTF-8 without a byte order mark, so non-ASCII xdata keys print as written.
        Console.OutputEncoding = new UTF8Encoding(false);
        foreach (var o in CCreateObject.Objects)
        {
            Console.WriteLine($"{o.Key}: {o.Value.Kind}");
            // Each coordinate prints in invariant culture with at most three decimals, so 1.23456
            // prints as 1.235.
            foreach (var profile in o.Value.Profiles)
                Console.WriteLine("  profile: " + string.Join(" ", profile.Select(p =>
                    string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", p.X, p.Y, p.Z))));
            Console.WriteLine("  xdata: " + string.Join(", ", o.Value.XData.Select(x => x.Key + "=" + x.Value)));
            Console.WriteLine($"  colour: {o.Value.R}, {o.Value.G}, {o.Value.B}");
        }
    }
}
