// Stand-in for the host program's plug-in interface (namespace MainFormWithIterface),
// which cannot be had here. It holds only the member that DrawMethod_HS1 implements.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] CodeTypes, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> DrawMethod) DrawMethod();
    }
}
