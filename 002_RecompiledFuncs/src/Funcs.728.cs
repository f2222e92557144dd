using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    }
}
