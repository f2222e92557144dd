/*
 * Two routines run on an emulated CPU state: arguments and results pass through ctx registers, the
 * stack lives at ctx.R13 in emulated Memory, and every step charges Scheduler.Cycles. sub_80913E0
 * takes a record pointer in R0, a window value in R1 and an extra value in R2. It buffers and
 * prints the item's name and description. For items whose category is 5, it also prints move data,
 * then hands the description and the R2 value to PrepareStatusStringArrays. IsShoppableItem
 * returns 1 in R0 only for a nonzero item id outside five excluded ids whose sell and buy prices
 * are both nonzero, and 0 otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using RecompiledFuncs;
using AGBModern;
using static RecompiledFuncs.Funcs;
using FRegisters = LibRecomp.RecompContext;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The record at R0 is read as bytes: offset 2 holds the item id, and offset 1 is read only
        /// for item 124. Before returning, R4–R8 are restored from the stack. Every call stores a
        /// return address in R14 with the low bit set. It then returns at once if the runtime is
        /// unwinding and TryResumeAt, given that address minus one, does not resume here.
        /// </summary>
        public static void sub_80913E0(LibRecomp.RecompContext ctx) {
            // The entry return address with bit 0 cleared; the epilogue compares the popped return
            // address against it to decide between a plain return and an IndirectJump.
            var a = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 4, 0, 1);
            // Pending scheduler events are handled before any work once the cycle counter has
            // reached NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            // Five words (R4–R7 and R14) are pushed below the current stack pointer, lowest
            // register at the lowest address, which is the order the epilogue pops them back.
            var b = ctx.R13; var c = b - 20u;
            Memory.Write32(c + 0, ctx.R4);
            Memory.Write32(c + 4, ctx.R5);
            Memory.Write32(c + 8, ctx.R6);
            Memory.Write32(c + 12, ctx.R7);
            Memory.Write32(c + 16, ctx.R14);
            // The sequential five-word store costs less than five separate stores, so a saving is
            // taken back off the counter.
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(c, 5);
            // R8 cannot be pushed directly, so it goes through R7 and lands just below the first
            // five words; the epilogue pops it through R3.
            ctx.R13 = b - 20u; ctx.R7 = ctx.R8;
            var tmp_0 = ctx.R13;
            Memory.Write32(tmp_0 - 4, ctx.R7);
            ctx.R13 = tmp_0 - 4;
            // A 92-byte local area is reserved. Offset 0 is the stack argument slot for the print
            // and highlight calls, offset 4 holds the name buffer, and offset 84 holds the move
            // record.
            ctx.R13 = ctx.R13 - 92u; ctx.R6 = ctx.R0;
            {
                // Adding zero copies R1 into R5 and sets N and Z from it; C and V always come out
                // false because k equals i. R5 keeps the window value for every later call.
                uint i = ctx.R1; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R5 = k;
            }
            // R8 keeps the caller's R2 across all calls until PrepareStatusStringArrays needs it
            // at the end.
            ctx.R8 = ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 4241685714u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812661u;
            // R0 is overwritten right after this call, so its return value is not used.
            Funcs.GetItemDescription(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812660u)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // BufferItemName receives the buffer at stack offset 4 in R0, the item id in R1 and
            // zero in R2.
            ctx.R1 = Memory.Read8(ctx.R6 + 2u, 570434048u); ctx.R0 = ctx.R13 + 4u;
            {
                uint i = 0u; ctx.N = (int)i < 0; ctx.Z = i == 0; ctx.R2 = i;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812671u;
            Funcs.BufferItemName(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812670u)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 3506950407u);
            {
                // Only Z is needed, so this compare sets nothing else; it is true when the item id
                // is 124.
                uint i = ctx.R0 - 124u; ctx.Z = i == 0; 
            }
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                // For item 124, a second name is buffered into a fixed memory address, built from
                // the record's byte at offset 1.
                ctx.R0 = 33742424u; ctx.R1 = Memory.Read8(ctx.R6 + 1u, 101254665u);
                {
                    uint i = ctx.R1; uint j = 125u; uint k = i + j; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R1 = k;
                }
                // The shift pair keeps only the low byte of the sum, so the id wraps at 256. For
                // example, a byte of 3 gives 128, and a byte of 200 gives 325, which becomes 69.
                ctx.R1 = ctx.R1 << 24; var tmp_1 = ctx.R1 >> 24;
                ctx.C = (ctx.R1 & 0x800000u) != 0; ctx.R1 = tmp_1;
                {
                    uint i = 0u; ctx.N = (int)i < 0; ctx.Z = i == 0; ctx.R2 = i;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812693u;
                Funcs.BufferItemName(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812692u)) return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // All paths rejoin here, and the window value in R5 is passed to sub_80073B8
                // before anything is printed.
                uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812699u;
            Funcs.sub_80073B8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812698u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R7 stays zero from here on, so every later Write32(ctx.R13, ctx.R7) puts zero in the
            // stack argument slot.
            ctx.R7 = 0u; Memory.Write32(ctx.R13, ctx.R7);
            // The name is printed from the stack buffer at position 16, 0 in the window held in
            // R5.
            ctx.R0 = 16u; ctx.R1 = 0u; ctx.R2 = ctx.R13 + 4u;
            {
                uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R3 = k;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812715u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812714u)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 4239719604u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812721u;
            Funcs.GetItemDescription(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812720u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // The description pointer returned in R0 becomes the string argument, printed at
            // position 8, 24.
            ctx.R2 = ctx.R0; Memory.Write32(ctx.R13, ctx.R7);
            ctx.R0 = 8u; ctx.R1 = 24u;
            {
                uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R3 = k;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812735u;
            Funcs.PrintFormattedStringOnWindow(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812734u)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 4224121798u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812741u;
            Funcs.GetItemCategory(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812740u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The category is cut to a byte before comparing, so a result of 261 would also count
            // as 5.
            ctx.R0 = ctx.R0 << 24; ctx.R0 = ctx.R0 >> 24;
            {
                uint i = ctx.R0; uint j = 5u; uint k = i - j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
            }
            if (!ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                // R4 points at the move record at stack offset 84. R4 is callee-saved, so it
                // survives the calls that follow, which read the record back through it.
                ctx.R4 = ctx.R13 + 84u; ctx.R0 = Memory.Read8(ctx.R6 + 2u, 4290576316u);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812757u;
                Funcs.GetItemMoveID(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812756u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The move id is cut to 16 bits, for example 65537 becomes 1. InitPokemonMove then
                // fills the record at R4 from R0 with that id.
                ctx.R1 = ctx.R0; ctx.R1 = ctx.R1 << 16; ctx.R1 = ctx.R1 >> 16; ctx.R0 = ctx.R4;
                {
                    uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812769u;
                Funcs.InitPokemonMove(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812768u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // Unlike the print calls, the highlight call gets 7 in the stack argument slot
                // instead of zero.
                ctx.R0 = 7u; Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R5;
                {
                    uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
                }
                // AddDoubleUnderScoreHighlight receives the window from R5, then 4, 82 and 200 in
                // R1–R3.
                ctx.R1 = 4u; ctx.R2 = 82u;
                {
                    uint i = 200u; ctx.N = (int)i < 0; ctx.Z = i == 0; ctx.R3 = i;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812785u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812784u)) return;
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 2, 1);
                // The string printed at 4, 84 comes from a word read at a fixed address, not from
                // the move record.
                ctx.R0 = 135319308u; ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 537141252u); Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 4u; ctx.R1 = 84u;
                {
                    uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R3 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812801u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812800u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                {
                    uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812807u;
                Funcs.GetMoveType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812806u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The move type is cut to a byte before GetUnformattedTypeString turns it into the
                // string printed at 64, 84.
                ctx.R0 = ctx.R0 << 24; var tmp_3 = ctx.R0 >> 24;
                ctx.N = (int)tmp_3 < 0; ctx.Z = tmp_3 == 0; ctx.C = (ctx.R0 & 0x800000u) != 0; ctx.R0 = tmp_3;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812815u;
                Funcs.GetUnformattedTypeString(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812814u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                ctx.R2 = ctx.R0; Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 64u; ctx.R1 = 84u;
                {
                    uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R3 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812829u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812828u)) return;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                {
                    uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812835u;
                Funcs.GetMoveBasePP(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812834u)) return;
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(6, 2, 1, 4, 1);
                // The base PP result is written to a fixed address before a string loaded from
                // another fixed address is printed at 128, 84.
                ctx.R1 = 33742384u; Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 135354736u; ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 545267840u); Memory.Write32(ctx.R13, ctx.R7);
                ctx.R0 = 128u; ctx.R1 = 84u;
                {
                    uint i = ctx.R5; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R3 = k;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134812855u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812854u)) return;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R5;
            {
                uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
            }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812861u;
            // Both branches meet here, and the window value is passed to sub_80073E0.
            Funcs.sub_80073E0(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812860u)) return;
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 2u, 4234935403u);
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812867u;
            Funcs.GetItemDescription(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812866u)) return;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The description from GetItemDescription stays in R0, and the caller's R2, kept in
            // R8, becomes the second argument.
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134812873u;
            Funcs.PrepareStatusStringArrays(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812872u)) return;
            Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Releasing the 92 bytes leaves the stack pointer at the saved R8 word. This is popped
            // first through R3, then R4–R7, then the saved R14 into R1, so R13 ends where it was
            // on entry.
            ctx.R13 = ctx.R13 + 92u; var tmp_4 = ctx.R13;
            ctx.R3 = Memory.Read32(tmp_4 + 0u, 3169893616u); ctx.R13 = tmp_4 + 4u; ctx.R8 = ctx.R3; var tmp_5 = ctx.R13;
            ctx.R4 = Memory.Read32(tmp_5 + 0, 1191724808u); ctx.R5 = Memory.Read32(tmp_5 + 4, 1191724808u); ctx.R6 = Memory.Read32(tmp_5 + 8, 1191724808u); ctx.R7 = Memory.Read32(tmp_5 + 12, 1191724808u);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp_5, 4);
            ctx.R13 = tmp_5 + 16;
            var tmp_6 = ctx.R13; ctx.R1 = Memory.Read32(tmp_6 + 0, 3730366040u); ctx.R13 = tmp_6 + 4; var tmp_7 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tmp_7, (tmp_7 & 1u) != 0);
            // A popped address equal to the entry R14 is a normal return and needs no jump.
            if ((tmp_7 & ~1u) != a) {
                // The unsigned subtraction wraps for targets below the base constant, so only
                // targets from the base to 257 bytes above it throw. For example, base+10 gives 10
                // and throws, while base-2 wraps to 4294967294 and goes to IndirectJump.
                if (((tmp_7 & ~1u) - 0x80913E2u) <= 257u) throw LibRecomp.Recomp.JumpError(nameof(sub_80913E0), 0x80914D2u, tmp_7);
                LibRecomp.Recomp.IndirectJump(ctx, tmp_7);
            }
        }
        /// <summary>
        /// Takes the item id in R0 and returns 1 or 0 in R0, saving only R4 and R14.
        /// </summary>
        public static void IsShoppableItem(LibRecomp.RecompContext ctx) {
            var a = ctx.R14 & ~1u;
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                LibRecomp.Recomp.HandleEvents(ctx);
            var b = ctx.R13; var c = b - 8u;
            Memory.Write32(c + 0, ctx.R4);
            Memory.Write32(c + 4, ctx.R14);
            Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(c, 2);
            // Only the low byte of R0 counts as the item id, so 256 is treated as item 0 and
            // rejected.
            ctx.R13 = b - 8u; ctx.R0 = ctx.R0 << 24; ctx.R0 = ctx.R0 >> 24;
            // R4 keeps the item id, because GetItemSellPrice overwrites R0 before GetItemBuyPrice
            // needs the id again.
            ctx.R4 = ctx.R0;
            {
                // The first compare rejects item id 0, whose path falls through to the zero
                // result.
                uint i = ctx.R0; uint j = 0u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
            }
            // Every early rejection leaves this false, and the shared exit then writes 0 into R0;
            // only the innermost success branch sets it.
            bool shoppable = false;
            if (ctx.Z) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Ids 105, 121, 119, 120 and 122 are checked in that order, and any match ends
                    // with the result 0.
                    uint i = ctx.R0; uint j = 105u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                }
                if (ctx.Z) {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint i = ctx.R0; uint j = 121u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint i = ctx.R0; uint j = 119u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint i = ctx.R0; uint j = 120u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                            }
                            if (ctx.Z) {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint i = ctx.R0; uint j = 122u; uint k = i - j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134812937u;
                                    // The compares never change R0, so the masked item id is still
                                    // in R0 as the argument here.
                                    Funcs.GetItemSellPrice(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812936u)) return;
                                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint i = ctx.R0; uint j = 0u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                                    }
                                    // A sell price of zero rejects the item without asking for its
                                    // buy price.
                                    if (ctx.Z) {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = ctx.R4;
                                        {
                                            uint i = ctx.R0; uint j = 0u; uint k = i + j; ctx.N = (int)k < 0; ctx.Z = k == 0; ctx.C = k < i; ctx.V = ((int)((i ^ k) & (j ^ k)) < 0); ctx.R0 = k;
                                        }
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134812947u;
                                        Funcs.GetItemBuyPrice(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134812946u)) return;
                                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint i = ctx.R0; uint j = 0u; uint k = i - j; ctx.Z = k == 0; ctx.C = i >= j; ctx.V = ((int)((i ^ j) & (i ^ k)) < 0);
                                        }
                                        // Both prices must be nonzero for the item to count as
                                        // shoppable.
                                        if (ctx.Z) {
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            ctx.R0 = 1u;
                                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                                            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            shoppable = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each path that did not set the flag lands here and returns 0, with N and Z set from
            // that zero.
            if (!shoppable) {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0u; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4 is popped from the lower word and the return address from the word above it,
            // undoing the two-word push at entry.
            var tmp_9 = ctx.R13; ctx.R4 = Memory.Read32(tmp_9 + 0u, 1191724808u); ctx.R13 = tmp_9 + 4u; var tmp_10 = ctx.R13; ctx.R1 = Memory.Read32(tmp_10 + 0, 0u); ctx.R13 = tmp_10 + 4; var tmp_11 = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tmp_11, (tmp_11 & 1u) != 0);
            if ((tmp_11 & ~1u) != a) {
                // This uses the same range check as in sub_80913E0, but the window here is 59
                // bytes above this routine's base constant.
                if (((tmp_11 & ~1u) - 0x80914E6u) <= 59u) throw LibRecomp.Recomp.JumpError(nameof(IsShoppableItem), 0x8091520u, tmp_11);
                LibRecomp.Recomp.IndirectJump(ctx, tmp_11);
            }
        }
    }
}
