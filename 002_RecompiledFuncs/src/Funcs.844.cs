namespace RecompiledFuncs;

using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

public static partial class Funcs // funcs.c
{
  public static partial class Original { }
}
