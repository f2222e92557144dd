using AGBModern;
using LibRecomp;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class RuntimeHelperTests
{
    static (bool N, bool Z, bool C, bool V) FlagsOf(RecompContext ctx) => (ctx.N, ctx.Z, ctx.C, ctx.V);

    [Fact]
    public void AnAddCarriesOutOfBit31AndOverflowsWhenTheSignFlipsAlone()
    {
        var ctx = new RecompContext();
        Assert.Equal(0u, Flags.AddS(ctx, 0xFFFFFFFF, 1).Value);
        Assert.Equal((false, true, true, false), FlagsOf(ctx));
        Flags.AddS(ctx, 0x7FFFFFFF, 1);
        Assert.Equal((true, false, false, true), FlagsOf(ctx));
        Flags.AddS(ctx, 0x80000000, 0x80000000);
        Assert.Equal((false, true, true, true), FlagsOf(ctx));
    }

    [Fact]
    public void ASubtractCarriesWhenNothingIsBorrowedAndOverflowsAcrossTheSignedRange()
    {
        var ctx = new RecompContext();
        Assert.Equal(0xFFFFFFFFu, Flags.SubS(ctx, 0, 1).Value);
        Assert.Equal((true, false, false, false), FlagsOf(ctx));
        Flags.SubS(ctx, 5, 5);
        Assert.Equal((false, true, true, false), FlagsOf(ctx));
        Flags.SubS(ctx, 0x80000000, 1);
        Assert.Equal((false, false, true, true), FlagsOf(ctx));
        Flags.SubS(ctx, 1, 0x80000000);
        Assert.Equal((true, false, false, true), FlagsOf(ctx));
    }

    [Fact]
    public void TheShifterCarriesOutTheLastBitShiftedAndKeepsTheCarryForAShiftOfZero()
    {
        const uint value = 0x80000001;
        Assert.True(Shifter.LSLCarry(value, 0, true));
        Assert.True(Shifter.LSLCarry(value, 1, false));
        Assert.True(Shifter.LSLCarry(value, 32, false));
        Assert.False(Shifter.LSLCarry(value, 33, true));
        Assert.False(Shifter.LSRCarry(value, 0, false));
        Assert.True(Shifter.LSRCarry(value, 32, false));
        Assert.False(Shifter.LSRCarry(value, 33, true));
        Assert.True(Shifter.ASRCarry(value, 32, false));
        Assert.True(Shifter.ASRCarry(value, 200, false));
        Assert.True(Shifter.RORCarry(value, 32, false));
        Assert.True(Shifter.RORCarry(value, 33, false));
        Assert.False(Shifter.RORCarry(0x7FFFFFFF, 64, true));
    }

    [Fact]
    public void PushAndPopKeepTheRegisterOrderAndJumpRegReturnsPlainlyToTheSavedAddress()
    {
        var ctx = new RecompContext { R13 = 0x03007F00, R14 = 0x08001235 };
        uint returnAddress = RecompMacros.SaveR14(ctx);
        RecompMacros.Push(ref ctx.R13, [1, 2, ctx.R14]);
        Assert.Equal(0x03007EF4u, ctx.R13);
        Assert.Equal(1u, Memory.Read32(0x03007EF4));
        RecompMacros.Pop(ref ctx.R13, out ctx.R4, out ctx.R5);
        RecompMacros.Pop(ref ctx.R13, out ctx.R0);
        Assert.Equal((1u, 2u, 0x03007F00u), (ctx.R4, ctx.R5, ctx.R13));
        RecompMacros.JumpReg(ctx, ctx.R0, returnAddress);
        Assert.False(Recomp.IsUnwinding);
        RecompMacros.JumpReg(ctx, 0x08001241, returnAddress);
        Assert.True(Recomp.IsUnwinding);
        Assert.True(Recomp.TryResumeAt(0x08001240));
    }

    [Fact]
    public void AModeSwitchSwapsInTheModesOwnStackPointerAndSPSR()
    {
        var ctx = new RecompContext { R13 = 0x03007F00 };
        ctx.WriteCPSR(0x12, 9); // IRQ mode
        ctx.R13 = 0x03007FA0;
        ctx.WriteSPSR(0x8000001F, 9);
        ctx.WriteCPSR(0x1F, 9); // System mode
        Assert.Equal(0x03007F00u, ctx.R13);
        ctx.WriteCPSR(0x92, 9);
        Assert.Equal(0x03007FA0u, ctx.R13);
        Assert.Equal(0x8000001Fu, ctx.SPSR);
        Assert.Equal(0x92u, ctx.CPSR);
    }
}
