using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
