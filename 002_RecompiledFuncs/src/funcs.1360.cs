using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
}
