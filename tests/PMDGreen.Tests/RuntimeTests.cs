using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace PMDGreen.Tests;

// The runtime's state is static, so the tests that touch it run one after another.
[CollectionDefinition("Runtime", DisableParallelization = true)]
public class RuntimeCollection;

[Collection("Runtime")]
public class RuntimeTests
{
    static RecompContext NewContext() => new() { R13 = Game.StackPointer, R14 = 0x08000001 };

    [Fact]
    public void DungeonRandIntScalesTheNextRandomNumberToTheBound()
    {
        var ctx = NewContext();
        Memory.Write32(0x0203B454, 1);
        ctx.R0 = 6;
        Funcs.DungeonRandInt(ctx);
        // One step of state * 0x5D588B65 + 1: 1 becomes 0x5D588B66, whose top half is 23896.
        Assert.Equal(0x5D588B66u, Memory.Read32(0x0203B454));
        Assert.Equal(23896u * 6 >> 16, ctx.R0);
        Assert.Equal(Game.StackPointer, ctx.R13);
    }
}
