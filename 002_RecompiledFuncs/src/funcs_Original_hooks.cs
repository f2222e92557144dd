using ReoboSharedStatics;
using static RecompiledFuncs.HelperFunctions;
using LibRecomp;
using System.Numerics;
using LibRecomp.Runtime;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
    }
}
