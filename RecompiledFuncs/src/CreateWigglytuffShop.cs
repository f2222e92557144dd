/*
 * Sets up the shop. It resets input, shows windows, gets a block from MemoryAlloc, publishes the
 * block's pointer at 0x203B290 and fills its fields, then calls SetWigglytuffState with 0 and
 * returns 1. The caller's R0 is kept in R4, stored at offset 0 of the block, and later decides
 * what goes into offset 0xCC. Later field writes go through a fresh load of the global each time.
 * R4–R6 and the return address stay on the emulated stack for the whole routine.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {

public static partial class Original {
// FUNCTION: ROM:08021B9C
// CreateWigglytuffShop()
public static void CreateWigglytuffShop(RecompContext ctx) {
    uint returnAddress = ctx.R14 & ~1U;




    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    uint _origSp = ctx.R13;
    Memory.Write32(_origSp - 16, ctx.R4);
    Memory.Write32(_origSp - 16 + 4, ctx.R5);
    Memory.Write32(_origSp - 16 + 8, ctx.R6);
    Memory.Write32(_origSp - 16 + 12, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_origSp - 16, 4);
    ctx.R13 = _origSp - 16;
    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0u; ctx.C = false; ctx.V = false;
    ctx.R4 = ctx.R0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BA5;
    Funcs.ResetUnusedInputStruct(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BA4)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R0 = 0x0;
    ctx.R1 = 0x1;
    ctx.N = false; ctx.Z = false;
    ctx.R2 = 1;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BAF;
    Funcs.ShowWindows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BAE)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
    ctx.R5 = 0x203B290;
    ctx.R0 = 0x9C;
    // 0x9C has bit 31 clear, so the shift sets C to false and leaves 0x138 in R0 as MemoryAlloc's
    // first argument, with 8 as its second.
    ctx.C = (ctx.R0 & 0x80000000u) != 0u;
    ctx.R0 <<= 1;
    ctx.N = false; ctx.Z = false;
    ctx.R1 = 0x8;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BBB;
    Funcs.MemoryAlloc(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BBA)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 3, 2, 3, 0);
    // CleanWigglytuffShop, SetWigglytuffState and sub_8021C5C all find the block through this
    // word, so it must be written before SetWigglytuffState runs below.
    Memory.Write32(ctx.R5, ctx.R0);
    // R6 stays 0 until the end, and the branch that finds an argument of 1 stores it at offset
    // 0xCC.
    ctx.R6 = 0x0;
    Memory.Write32(ctx.R0 + 0x14, ctx.R6);
    Memory.Write32(ctx.R0 + 0x18, ctx.R6);
    Memory.Write32(ctx.R0, ctx.R4);
    ctx.R0 = 0x202E5D8;
    ctx.N = false; ctx.Z = false;
    ctx.R1 = 0x28;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BCD;
    Funcs.CopyYellowMonsterNametoBuffer(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BCC)) return;
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
    ctx.R4 = 0x202E1C8;
    ctx.C = false; ctx.V = false;
    ctx.R0 = ctx.R4;
    ctx.N = false; ctx.Z = false;
    ctx.R1 = 0x28;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BD7;
    Funcs.CopyYellowMonsterNametoBuffer(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BD6)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.N = false; ctx.Z = false;
    ctx.R0 = 0x28;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BDD;
    Funcs.GetMonSpecies(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BDC)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
    ctx.R1 = ctx.R0;
    // 0x202E1C8 minus 0x50 gives 0x202E178, the strcpy destination. The source in R1 is the value
    // GetMonSpecies returned for 0x28.
    ctx.R4 -= 0x50;
    ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0u; ctx.C = false; ctx.V = false;
    ctx.R0 = ctx.R4;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021BE7;
    Funcs.strcpy(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021BE6)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.R5 = Loads.Word(ctx.R5, 671164417u);
    ctx.R0 = Loads.Word(ctx.R5, 3507147018u);
    // Compares the stored argument with 1. Any other value makes offset 0xCC point at offset 0xBC
    // of the same block, so a block at B gets B+0xBC there, while an argument of 1 stores 0 there.
    ctx.Z = ctx.R0 - 1u == 0u;
    if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
        ctx.R1 = ctx.R5 + 0xCC;
        uint _sum1 = ctx.R5 + 0xBC;
        ctx.C = _sum1 < ctx.R5;
        ctx.V = (int)((ctx.R5 ^ _sum1) & (0xBCu ^ _sum1)) < 0;
        ctx.R0 = _sum1;
        Memory.Write32(ctx.R1, ctx.R0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
        uint _sum2 = ctx.R5 + 0xCC;
        ctx.C = _sum2 < ctx.R5;
        ctx.V = (int)((ctx.R5 ^ _sum2) & (0xCCu ^ _sum2)) < 0;
        ctx.R0 = _sum2;
        Memory.Write32(ctx.R0, ctx.R6);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }

    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    ctx.N = false; ctx.Z = false;
    ctx.R0 = 0x28;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021C15;
    Funcs.GetDialogueSpriteDataPtr(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021C14)) return;
    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 7, 8, 5, 2);
    ctx.R2 = 0x203B290;
    ctx.R3 = Loads.Word(ctx.R2, 834417084u);
    ctx.R1 = ctx.R3 + 0xBC;
    // The two words at the address GetDialogueSpriteDataPtr returned are copied to offsets 0xBC
    // and 0xC0, the spot that offset 0xCC may point at.
    Memory.Write32(ctx.R1, ctx.R0);
    ctx.R1 += 0x4;
    ctx.R0 = Loads.Word(ctx.R0 + 0x4, 471342104u);
    Memory.Write32(ctx.R1, ctx.R0);
    ctx.R0 = ctx.R3 + 0xC8;
    ctx.R1 = 0;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    // The global is reloaded before each byte store, and the bytes at 0xC8, 0xC9 and 0xCA are all
    // cleared with the 0 kept in R1.
    ctx.R0 = Loads.Word(ctx.R2, 1879142401u);
    ctx.R0 += 0xC9;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = Loads.Word(ctx.R2, 1879142401u);
    ctx.R0 += 0xCA;
    Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R1 = Loads.Word(ctx.R2, 851718852u);
    ctx.R2 = ctx.R1 + 0xC4;
    ctx.R0 = 2;
    Memory.Write16(ctx.R2, (ushort)ctx.R0);
    uint _sum3 = ctx.R1 + 0xC6;
    ctx.C = _sum3 < ctx.R1;
    ctx.V = (int)((ctx.R1 ^ _sum3) & (0xC6u ^ _sum3)) < 0;
    ctx.R1 = _sum3;
    ctx.R0 = 8;
    Memory.Write16(ctx.R1, (ushort)ctx.R0);
    ctx.N = false; ctx.Z = true;
    ctx.R0 = 0;
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x8021C4F;
    // Writes state 0 to offset 4 and runs the first update once the block is fully filled.
    Funcs.SetWigglytuffState(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8021C4E)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
    ctx.N = false; ctx.Z = false;
    // 1 is the return value left in R0.
    ctx.R0 = 1;
    _origSp = ctx.R13;
    ctx.R4 = Memory.Read32(_origSp, 1191724808u);
    ctx.R5 = Memory.Read32(_origSp + 4, 1191724808u);
    ctx.R6 = Memory.Read32(_origSp + 8, 1191724808u);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_origSp, 3);
    ctx.R13 = _origSp + 12;
    _origSp = ctx.R13;
    ctx.R1 = Memory.Read32(_origSp, 0u);
    ctx.R13 = _origSp + 4;
    uint _indirectTarget1 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_indirectTarget1, (_indirectTarget1 & 1) != 0);
    if ((_indirectTarget1 & ~1U) != returnAddress) {
        // Any return target from 0x8021B9E to 0x8021C5B falls inside this routine and is an error,
        // while lower ones wrap and pass to the dispatcher.
        if (((_indirectTarget1 & ~1U) - 0x8021B9Eu) < 0xBEu) throw Recomp.JumpError("CreateWigglytuffShop", 0x8021C54, _indirectTarget1);
        Recomp.IndirectJump(ctx, _indirectTarget1);
        return;
    }

}

}

}
