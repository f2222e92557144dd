using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class MissingRoutineTests
{
    static RecompContext NewContext() => new() { R13 = 0x03007F00, R14 = 0x08000001 };

    [Fact]
    public void ACallOfAMissingRoutineStopsTheGameNamingIt()
    {
        var ctx = NewContext();
        ctx.R14 = 0x08012345;
        var error = Assert.Throws<RecompError>(() => Funcs.AbilityIsActive(ctx));
        Assert.Equal("AbilityIsActive", error.Routine);
        Assert.Contains("AbilityIsActive", error.Message);
        Assert.Contains("0x08012344", error.Message);
    }
}
