using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Cop0;
using static LibRecomp.Cop1;
using static LibRecomp.Copm;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.Operations;
using static LibRecomp.Comparisons;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
}
