/*
 * Reads single bits through ReadBits from the source passed in R0 and applies them to game state.
 * It clears a 100-byte block whose address is stored at 0x0203B498 and reads one bit into its
 * first byte. Four counted loops follow, calling SetMonSeenFlag for each set bit among 424
 * indices, SetTempCutsceneFlag among 64 and SetTutorialFlag among 31, and storing 12 bits as bytes
 * at offsets 88 to 99 of the block. FlushTempCutsceneFlags runs once at the end. R6 holds the
 * source for every ReadBits call, and four stack bytes serve as one-byte destinations for the
 * reads.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void ReadExclusivePokemon(RecompContext ctx) {
                // Entry return address without bit 0, compared with the popped link at exit.
                uint popRet = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + ROMFetch(5, 3, 3, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4–R7 and R14 (20 bytes); R8 is saved next by copying it through R7,
                // which is already on the stack.
                ctx.R13 -= 20;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R7);
                Memory.Write32(ctx.R13 + 16, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
                ctx.R7 = ctx.R8;
                ctx.R13 -= 4;
                Memory.Write32(ctx.R13, ctx.R7);
                // Reserves four scratch bytes at R13..R13+3; each loop reads its bits into one of
                // them.
                ctx.R13 -= 4;
                {
                    // R6 keeps the caller's R0 for the whole function and is passed as R0 to every
                    // ReadBits call.
                    uint op1_r1_32 = ctx.R0; uint op2_r1_32 = 0; uint r1_r1_32 = op1_r1_32 + op2_r1_32;
                    ctx.C = r1_r1_32 < op1_r1_32; ctx.V = (((op1_r1_32 ^ r1_r1_32) & (op2_r1_32 ^ r1_r1_32)) >> 31) != 0;
                    ctx.R6 = r1_r1_32; }
                ctx.R4 = 0x0203B498;
                // memset gets R0 = the address stored at 0x0203B498, R1 = 0 and R2 = 0x64,
                // clearing 100 bytes.
                ctx.R0 = Word(ctx.R4, 0x22642264);
                ctx.R1 = 0;
                { uint r1 = 0x64;
                    ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                // R14 is the address after the call with bit 0 set; if the call leaves the runtime
                // unwinding and TryResumeAt fails for that address, this function returns at once.
                ctx.R14 = 0x0809831F;
                Funcs.memset(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809831E)) return;
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // R4 still holds 0x0203B498 after memset, so the block address is reloaded from it
                // as the destination of a one-bit read.
                ctx.R1 = Word(ctx.R4, 0x22012201);
                {
                    uint op1_r1_43 = ctx.R6; uint op2_r1_43 = 0; uint r1_r1_43 = op1_r1_43 + op2_r1_43;
                    ctx.C = r1_r1_43 < op1_r1_43; ctx.V = (((op1_r1_43 ^ r1_r1_43) & (op2_r1_43 ^ r1_r1_43)) >> 31) != 0;
                    ctx.R0 = r1_r1_43; }
                { uint r1 = 1;
                    ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                ctx.R14 = 0x08098329;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098328)) return;
                Scheduler.Cycles += ROMFetch(8, 0, 0, 0, 0);
                // R4 becomes the loop index; R5, R7 and R8 hold R13+1, R13+2 and R13+3, the
                // scratch bytes for the second, third and fourth loops, while the first loop reads
                // into R13 itself.
                ctx.R4 = 0;
                ctx.R5 = ctx.R13;
                ctx.R5 = unchecked(ctx.R5 + 1);
                ctx.R7 = ctx.R13;
                ctx.R7 = unchecked(ctx.R7 + 2);
                ctx.R0 = 3;
                ctx.R0 += ctx.R13;
                ctx.R8 = ctx.R0;
                // First loop: R4 runs 0 through 0x1A7, 424 passes. HandleEvents is checked at the
                // top of each pass, so scheduled events still run during long loops.
                for (; ; ) {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    {
                        uint op1_r1_60 = ctx.R6; uint op2_r1_60 = 0; uint r1_r1_60 = op1_r1_60 + op2_r1_60;
                        ctx.C = r1_r1_60 < op1_r1_60; ctx.V = (((op1_r1_60 ^ r1_r1_60) & (op2_r1_60 ^ r1_r1_60)) >> 31) != 0;
                        ctx.R0 = r1_r1_60; }
                    ctx.R1 = ctx.R13;
                    { uint r1 = 1;
                        ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                    ctx.R14 = 0x08098343;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098342)) return;
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R13;
                    // The byte just read at R13 decides the pass; zero skips the call.
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD003D003);
                    {
                        uint op1_r1_73 = ctx.R0; uint op2_r1_73 = 0; uint r1_r1_73 = op1_r1_73 - op2_r1_73;
                        ctx.Z = r1_r1_73 == 0; ctx.V = (((op1_r1_73 ^ op2_r1_73) & (op1_r1_73 ^ r1_r1_73)) >> 31) != 0; }
                    if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // R4 sign-extended from 16 bits, unchanged for 0..0x1A7, becomes
                        // SetMonSeenFlag's argument.
                        ctx.R0 = ctx.R4; ctx.R0 <<= 16;
                        { uint r1 = (uint)((int)ctx.R0 >> 16); ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0;
                            ctx.C = (ctx.R0 & 0x8000) != 0; ctx.R0 = r1; }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08098353;
                        Funcs.SetMonSeenFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098352)) return;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    ctx.R4 = unchecked(ctx.R4 + 1);
                    ctx.R0 = 0x01A7;
                    {
                        uint op1_r1_106 = ctx.R4; uint op2_r1_106 = ctx.R0; uint r1_r1_106 = unchecked(op1_r1_106 - op2_r1_106);
                        ctx.N = (r1_r1_106 >> 31) != 0; ctx.Z = r1_r1_106 == 0;
                        ctx.V = (((op1_r1_106 ^ op2_r1_106) & (op1_r1_106 ^ r1_r1_106)) >> 31) != 0; }
                    // Signed exit test R4 > 0x1A7: after the pass for 0x1A7, R4 is 0x1A8 and the
                    // loop ends.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0;
                // Second loop: indices 0..0x3F, 64 passes, reading into R13+1 through R5.
                for (; ; ) {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R6;
                    { uint op1 = ctx.R5; uint op2 = 0; uint t = op1 + op2; ctx.C = t < op1; ctx.V = (((op1 ^ t) & (op2 ^ t)) >> 31) != 0; ctx.R1 = t; }
                    { uint r1 = 1; ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                    ctx.R14 = 0x08098367;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098366)) return;
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5, 0xD003D003);
                    { uint op1_r1_148 = ctx.R0; uint op2_r1_148 = 0; uint r1_r1_148 = op1_r1_148 - op2_r1_148;
                        ctx.Z = r1_r1_148 == 0; ctx.V = (((op1_r1_148 ^ op2_r1_148) & (op1_r1_148 ^ r1_r1_148)) >> 31) != 0; }
                    if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // R4 zero-extended from 8 bits, unchanged for 0..0x3F, becomes
                        // SetTempCutsceneFlag's argument.
                        ctx.R0 = ctx.R4; ctx.R0 <<= 24;
                        { uint r1 = ctx.R0 >> 24; ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0;
                            ctx.C = (ctx.R0 & 0x00800000) != 0; ctx.R0 = r1; }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08098375;
                        Funcs.SetTempCutsceneFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098374)) return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = unchecked(ctx.R4 + 1);
                    {
                        uint op1_r1_183 = ctx.R4; uint op2_r1_183 = 0x3F; uint r1_r1_183 = unchecked(op1_r1_183 - op2_r1_183);
                        ctx.N = (r1_r1_183 >> 31) != 0; ctx.Z = r1_r1_183 == 0;
                        ctx.V = (((op1_r1_183 ^ op2_r1_183) & (op1_r1_183 ^ r1_r1_183)) >> 31) != 0; }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R4 = 0;
                // Third loop reuses R5 for R13+2 and covers indices 0..0x1E, 31 passes.
                ctx.R5 = ctx.R7;
                for (; ; ) {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R6;
                    { uint op1 = ctx.R5; uint op2 = 0; uint t = op1 + op2; ctx.C = t < op1; ctx.V = (((op1 ^ t) & (op2 ^ t)) >> 31) != 0; ctx.R1 = t; }
                    { uint r1 = 1; ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                    ctx.R14 = 0x08098389;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098388)) return;
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5, 0xD002D002);
                    // Only Z is taken from the loaded byte; any nonzero value leads to the call.
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) { Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        { uint op1_r1_234 = ctx.R4; uint op2_r1_234 = 0; uint r1_r1_234 = op1_r1_234 + op2_r1_234;
                            ctx.N = (r1_r1_234 >> 31) != 0; ctx.Z = r1_r1_234 == 0;
                            ctx.C = r1_r1_234 < op1_r1_234; ctx.V = (((op1_r1_234 ^ r1_r1_234) & (op2_r1_234 ^ r1_r1_234)) >> 31) != 0;
                            ctx.R0 = r1_r1_234; }
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08098395;
                        Funcs.SetTutorialFlag(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08098394)) return;
                    }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = unchecked(ctx.R4 + 1);
                    {
                        uint op1_r1_257 = ctx.R4; uint op2_r1_257 = 0x1E; uint r1_r1_257 = unchecked(op1_r1_257 - op2_r1_257);
                        ctx.N = (r1_r1_257 >> 31) != 0; ctx.Z = r1_r1_257 == 0;
                        ctx.V = (((op1_r1_257 ^ op2_r1_257) & (op1_r1_257 ^ r1_r1_257)) >> 31) != 0; }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0;
                // Fourth loop: indices 0..0xB, 12 passes, reading into R13+3 through R8.
                for (; ; ) {
                    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    { uint op1 = ctx.R6; uint op2 = 0; uint t = op1 + op2; ctx.C = t < op1; ctx.V = (((op1 ^ t) & (op2 ^ t)) >> 31) != 0; ctx.R0 = t; }
                    ctx.R1 = ctx.R8;
                    { uint r1 = 1; ctx.N = (r1 >> 31) != 0; ctx.Z = r1 == 0; ctx.R2 = r1;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0); }
                    ctx.R14 = 0x080983A7;
                    Funcs.ReadBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080983A6)) return;
                    Scheduler.Cycles += 3 + ROMFetch(7, 2, 3, 1, 2);
                    // The block address is reloaded from 0x0203B498 each pass. Byte 88+R4 of the
                    // block gets bit 0 of the read byte; index 11 lands at offset 99, the last of
                    // the 100 bytes cleared by memset.
                    ctx.R0 = 0x0203B498;
                    ctx.R1 = Word(ctx.R0, 0x19091909);
                    ctx.R1 += 88;
                    ctx.R1 += ctx.R4;
                    ctx.R0 = ctx.R13;
                    ctx.R0 = unchecked(ctx.R0 + 3);
                    ctx.R2 = Memory.Read8(ctx.R0, 0x40104010);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R2;
                    Memory.Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R4 = unchecked(ctx.R4 + 1);
                    {
                        uint op1_r1_293 = ctx.R4; uint op2_r1_293 = 0xB; uint r1_r1_293 = unchecked(op1_r1_293 - op2_r1_293);
                        ctx.N = (r1_r1_293 >> 31) != 0; ctx.Z = r1_r1_293 == 0; ctx.C = op1_r1_293 >= op2_r1_293;
                        ctx.V = (((op1_r1_293 ^ op2_r1_293) & (op1_r1_293 ^ r1_r1_293)) >> 31) != 0; }
                    // Signed exit test R4 > 0xB ends the loop after index 11.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080983C5;
                // FlushTempCutsceneFlags runs once, after every SetTempCutsceneFlag call from the
                // second loop.
                Funcs.FlushTempCutsceneFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080983C4)) return;
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                // Drops the four scratch bytes, pops the saved R8 through R3, restores R4–R7, then
                // pops the saved link into R0.
                ctx.R13 += 4;
                ctx.R3 = Memory.Read32(ctx.R13, 0xBCF0BCF0);
                ctx.R13 += 4;
                ctx.R8 = ctx.R3;
                ctx.R4 = Memory.Read32(ctx.R13, 0x47004700);
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(ctx.R13 + 12, 0x47004700);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 += 16;
                ctx.R0 = Memory.Read32(ctx.R13, 0xB498B498);
                ctx.R13 += 4;
                {
                    uint jmpTarget = ctx.R0;
                    Scheduler.Cycles += JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
                    // A link equal to the entry R14 is a plain return; other targets use
                    // IndirectJump, except those in 0x0809830A–0x080983D7, which throw a
                    // JumpError.
                    if ((jmpTarget & ~1U) != popRet) {
                        if ((jmpTarget & ~1U) >= 0x0809830A && (jmpTarget & ~1U) <= 0x080983D7) throw Recomp.JumpError("ReadExclusivePokemon", 0x080983CE, jmpTarget);
                        Recomp.IndirectJump(ctx, jmpTarget);
                    }
                }
            }
        }
    }
}
