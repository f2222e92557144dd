using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class MendedRoutineTests
{
    [Fact]
    public void ANegativeDurationConfiguresTheRecordWithThirtyFramesInStateTwo()
    {
        // sub_809985C (Funcs.1348.cs): R1 - 0 gives N != V for R1 < 0, so R1 becomes 30 and the
        // state word 2; both are stored at R0 + 0, +4 and +6, then the pushed R14 is popped into R0.
        var ctx = new RecompContext { R0 = 0x02001000, R1 = unchecked((uint)-5), R13 = 0x03007F00, R14 = 0x08001235 };
        Memory.Write16(0x02001004, 0xAAAA);
        Memory.Write16(0x02001006, 0xAAAA);
        Funcs.sub_809985C(ctx);
        Assert.Equal(2u, Memory.Read32(0x02001000));
        Assert.Equal((ushort)30, Memory.Read16(0x02001004));
        Assert.Equal((ushort)30, Memory.Read16(0x02001006));
        Assert.Equal(0x08001235u, ctx.R0);
        Assert.Equal(0x03007F00u, ctx.R13);
    }
}
