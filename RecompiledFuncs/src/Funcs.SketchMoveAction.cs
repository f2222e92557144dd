/*
 * Scans four eight-byte entries reached through the pointer at R1 + 0x70, stopping at the first
 * whose flag byte has both bit 0 and bit 4 set. If no entry qualifies, or the qualifying entry's
 * halfword is zero, a message chosen by the word at 0x80FE3BC is shown and the method returns 0.
 * Otherwise InitPokemonMove is applied to the R2 argument with that halfword, followed by
 * BufferMoveName and a second message chosen by the word at 0x80FE38C. A byte reached through R0's
 * pointer is then set to 1 if it is zero, and the method returns 1.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using S8 = sbyte;
using S16 = short;
using S32 = int;
using S64 = long;
using U8 = byte;
using U16 = ushort;
using U16_BE = ushort;
using U32 = uint;
using U64 = ulong;
using F32 = float;
using F64 = double;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void SketchMoveAction(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, compared with the popped return
            // address at the end.
            uint r14 = ctx.R14 & ~1u;
            // Charges the entry cycles, then lets pending scheduler events run.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(17, 2, 3, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // First push group: R4–R7 and R14, five words.
                U32 sp = ctx.R13;
                U32 newSp = sp - 0x14u;
                Write32(newSp + 0u, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R7);
                Write32(newSp + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = sp - 0x14u;
            }
            // R8–R10 are copied through R5–R7 and pushed as a second group of three words. The
            // epilogue undoes both steps in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                U32 sp = ctx.R13;
                U32 newSp = sp - 0xCu;
                Write32(newSp + 0u, ctx.R5);
                Write32(newSp + 4u, ctx.R6);
                Write32(newSp + 8u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 3);
                ctx.R13 = sp - 0xCu;
            }
            // One local word, used to keep the pointer read from R6 + 0x70.
            ctx.R13 -= 0x4u;
            // R6, R7 and R5 keep the incoming R0, R1 and R2 across calls. R10 is the result, 0
            // until the found-and-nonzero path sets it.
            ctx.R6 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R5 = ctx.R2;
            ctx.R0 = 0x0u;
            ctx.R10 = ctx.R0;
            // Saved at [sp] because R1 is reused as the entry cursor. It is reloaded near the end
            // to reach the byte at offset 0xFB.
            ctx.R1 = Loads.Word(ctx.R6 + 0x70u, 0x6F386F38u);
            Write32(ctx.R13, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R7 + 0x70u, 0x46944694u);
            ctx.R2 = 0x0u;
            ctx.R12 = ctx.R2;
            ctx.R4 = 0x0u;
            // 0x8C << 1 = 0x118, so R3 points at entry 0's flag byte at R0 + 0x118. R1 tracks the
            // matching base R0 + 8·i.
            ctx.R1 = 0x8Cu;
            ctx.R1 <<= 1;
            ctx.R3 = ctx.R0 + ctx.R1;
            ctx.R1 = ctx.R0;
            // R9 = 1 and R8 = 0x10 are the two bit masks tested on each flag byte. R4 counts
            // entries from 0.
            ctx.R2 = 0x1u;
            ctx.R9 = ctx.R2;
            ctx.R0 = 0x10u;
            ctx.R8 = ctx.R0;
            bool found = false;
            while (true) {
                // Each iteration charges its fetch cycles and may run pending scheduler events.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R2 = Read8(ctx.R3, 0x40104010u);
                ctx.R0 = ctx.R9;
                // If bit 0 is clear, the loop skips to the next entry. If bit 0 and bit 4 are both
                // set, the search ends with R1 at that entry's base.
                ctx.R0 &= ctx.R2;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R8;
                    ctx.R0 &= ctx.R2;
                    ctx.Z = ctx.R0 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // Both cursors advance by one eight-byte entry, and R4 counts the entries checked.
                ctx.R3 += 0x8u;
                ctx.R1 += 0x8u;
                ctx.R4 += 0x1u;
                {
                    // Compares R4 with 3. The signed greater-than exit fires once R4 reaches 4, so
                    // only entries 0–3 are checked, at flag offsets 0x118, 0x120, 0x128 and 0x130.
                    U32 lhs = ctx.R4;
                    U32 rhs = 0x3u;
                    U32 diff = lhs - rhs;
                    ctx.N = (S32)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) >> 31) != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // No qualifying entry. The message call gets R0 = R6, R1 = R7 and R2 = the word at
            // 0x80FE3BC.
            if (!found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0x0u;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80FE3BCu;
                ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                ctx.R0 = ctx.R6;
                {
                    U32 a = ctx.R7;
                    U32 b = 0u;
                    U32 sum = a + b;
                    ctx.N = (S32)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < a;
                    ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                    ctx.R1 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80593A1u;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                // After an unwind that cannot resume here, the method returns without restoring
                // R8–R10 or popping its frame.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80593A0u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // This path returns 0 directly. R10 is not copied here.
                    U32 c = 0u;
                    ctx.N = (S32)c < 0;
                    ctx.Z = c == 0u;
                    ctx.R0 = c;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // 0x8D << 1 = 0x11A, the halfword two bytes past the entry's flag byte. For entry
                // 1 that is R0 + 0x122.
                ctx.R2 = 0x8Du;
                ctx.R2 <<= 1;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x46604660u);
                // R12 holds the halfword across the zero test and is passed to InitPokemonMove as
                // R1.
                ctx.R12 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R12;
                ctx.Z = ctx.R0 == 0u;
                // A zero halfword falls to the else branch, which shows the same message as the
                // not-found path and leaves R10 at 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    {
                        // InitPokemonMove receives the incoming R2, kept in R5, as R0.
                        U32 a = ctx.R5;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.N = (S32)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R0 = sum;
                    }
                    ctx.R1 = ctx.R12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80593D5u;
                    InitPokemonMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80593D4u)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // BufferMoveName arguments: the fixed address 0x202DE58, the R5 value, and 0.
                    ctx.R0 = 0x202DE58u;
                    {
                        U32 a = ctx.R5;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R1 = sum;
                    }
                    {
                        U32 c = 0u;
                        ctx.N = (S32)c < 0;
                        ctx.Z = c == 0u;
                        ctx.R2 = c;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80593DFu;
                    BufferMoveName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80593DEu)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 2, 2, 1);
                    // Sets bits 0x04 and 0x20 in the byte at R5 + 1 and keeps its other bits.
                    ctx.R1 = Read8(ctx.R5 + 0x1u, 0x43084308u);
                    ctx.R0 = 0x4u;
                    ctx.R0 |= ctx.R1;
                    ctx.R1 = 0x20u;
                    ctx.R0 |= ctx.R1;
                    Write8(ctx.R5 + 0x1u, (U8)ctx.R0);
                    // Same message call shape as the failure path, but using the word at
                    // 0x80FE38C.
                    ctx.R0 = 0x80FE38Cu;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                    ctx.R0 = ctx.R6;
                    {
                        U32 a = ctx.R7;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.N = (S32)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R1 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80593F7u;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80593F6u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Reloads the pointer saved at [sp]. The byte at +0xFB is written as 1 only
                    // when it reads 0, so a nonzero value is never overwritten.
                    ctx.R1 = Loads.Word(ctx.R13, 0x78087808u);
                    ctx.R1 += 0xFBu;
                    ctx.R0 = Read8(ctx.R1, 0xD101D101u);
                    {
                        U32 lhs = ctx.R0;
                        U32 rhs = 0u;
                        U32 diff = lhs - rhs;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ diff)) >> 31) != 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 0x1u;
                        Write8(ctx.R1, (U8)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // R10 = 1 marks success and becomes R0 before the epilogue.
                        U32 c = 1u;
                        ctx.N = (S32)c < 0;
                        ctx.Z = c == 0u;
                        ctx.R1 = c;
                    }
                    ctx.R10 = ctx.R1;
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FE3BCu;
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C391C39u);
                    ctx.R0 = ctx.R6;
                    {
                        U32 a = ctx.R7;
                        U32 b = 0u;
                        U32 sum = a + b;
                        ctx.N = (S32)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < a;
                        ctx.V = (((a ^ sum) & (b ^ sum)) >> 31) != 0;
                        ctx.R1 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80593C5u;
                    TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80593C4u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Both branches of the found path return R10: 1 after InitPokemonMove ran, and 0
                // when the halfword was zero.
                ctx.R0 = ctx.R10;
            }
            // Epilogue shared by all paths. It first drops the local word.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 += 0x4u;
            {
                // Pops the three words that came from R8–R10 into R3–R5 and moves them back. R3 is
                // left holding the old R8 value.
                U32 sp = ctx.R13;
                U32 addr = sp;
                ctx.R3 = Read32(addr, 0x46A146A1u);
                ctx.R4 = Read32(addr + 4u, 0x46A146A1u);
                ctx.R5 = Read32(addr + 8u, 0x46A146A1u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                ctx.R13 = sp + 12u;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                // Second pop group restores R4–R7 from the first push.
                ctx.R4 = Read32(addr, 0x47084708u);
                ctx.R5 = Read32(addr + 4u, 0x47084708u);
                ctx.R6 = Read32(addr + 8u, 0x47084708u);
                ctx.R7 = Read32(addr + 12u, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = sp + 16u;
            }
            {
                U32 sp = ctx.R13;
                U32 addr = sp;
                // The last popped word is the saved R14, taken into R1 as the return target.
                ctx.R1 = Read32(addr, 0u);
                ctx.R13 = sp + 4u;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
            // A target equal to the caller's R14 means a plain return.
            if ((ctx.R1 & ~1u) != r14) {
                // Targets in [0x8059342, 0x8059424), the span holding this method's resume
                // addresses, raise JumpError. Any other unmatched target goes through
                // IndirectJump.
                if ((ctx.R1 & ~1u) - 0x8059342u < 0xE2u) { throw Recomp.JumpError("SketchMoveAction", 0x8059418u, ctx.R1); }
                Recomp.IndirectJump(ctx, ctx.R1);
                return;
            }
        }
    }
}
