using LibRecomp;
using System.Numerics;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
    }
}
