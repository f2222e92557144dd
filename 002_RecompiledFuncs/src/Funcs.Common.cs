using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using S8 = sbyte;
using S16 = short;
using S32 = int;
using S64 = long;
using U8 = byte;
using U16 = ushort;
using U32 = uint;
using U64 = ulong;
using F32 = float;
using F64 = double;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    }
}
