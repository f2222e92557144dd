using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original // Purposefully specify Original to allow easily swapping which version is being recompiled easily.
    {
    }
}
