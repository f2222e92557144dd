/*
 * Reads and updates a memory block whose address is held as a word at 0x203B2CC. Each step's
 * effect on registers, flags, stack and cycle count is carried through the shared RecompContext
 * and Scheduler. GetPokemonNewsIndex picks one byte out of the block. sub_802B7D0 stores a count
 * and builds the menu, calling sub_802B880 along the way. sub_802B81C saves two halfwords, copies
 * a 24-byte record, frees the block and clears the pointer. Each method takes arguments in R0–R2,
 * returns results in R0, and on leaving either falls back to its caller or hands a different
 * target to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the byte at p + (s54 * s56 + s50), where p is the word at 0x203B2CC and
        /// each s is the signed halfword at that offset from p; for example s54 = 2, s56 = 5, s50 =
        /// 3 reads the byte at p + 13. R1–R3 are overwritten, and the flags are left as the final
        /// addition set them. The halfwords at 0x50 and 0x56 are the same ones sub_802B81C copies
        /// out before freeing the block.
        /// </summary>
        public static void GetPokemonNewsIndex(RecompContext ctx) {
            // The return target is captured at entry with the low bit cleared, so the exit can
            // tell an ordinary return, which simply ends the C# method, from a transfer elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            // Entry cost is charged up front, and pending scheduler events are run here once the
            // count reaches NextEvent.
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(0x7, 1, 0x5, 0x2, 0x5);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B2CC;
            ctx.R2 = Loads.Word(ctx.R0, 0x30563056 + 0u);
            ctx.R0 = ctx.R2;
            ctx.R0 += 0x56u;
            ctx.R3 = 0;
            // The halfword is sign-extended, so stored values of 0x8000 and above take part in the
            // multiply as negatives.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x23002300);
            ctx.R0 -= 0x2u;
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0x1c111c11);
            // The multiply cost is computed from R0 before the product overwrites it.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 *= ctx.R1;
            ctx.R1 = ctx.R2;
            ctx.R1 += 0x50u;
            ctx.R3 = 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x18101810);
            ctx.R0 += ctx.R1;
            // Mirrors a flag-setting add: N and Z come from the sum, C is set on unsigned
            // wrap-around, and V is set when both operands share a sign that the sum does not.
            var tmpReg = ctx.R2;
            var tmpSum = tmpReg + ctx.R0;
            ctx.N = (int)tmpSum < 0;
            ctx.Z = tmpSum == 0;
            ctx.C = tmpSum < tmpReg;
            ctx.V = (int)((tmpReg ^ tmpSum) & (ctx.R0 ^ tmpSum)) < 0;
            ctx.R0 = tmpSum;
            ctx.R0 = Memory.Read8(ctx.R0, 0xb2ccb2cc);
            // Transfer cost depends on the target and on whether its low bit selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            // A return target other than the captured one is treated as a jump: a target inside
            // this method's own address range raises Recomp.JumpError, and any other target goes
            // to Recomp.IndirectJump.
            if ((ctx.R14 & ~1u) != returnAddress) {
                if ((ctx.R14 & ~1u) >= 0x802b7aa && (ctx.R14 & ~1u) < 0x802b7d0) throw Recomp.JumpError("GetPokemonNewsIndex", 134395850u, ctx.R14);
                Recomp.IndirectJump(ctx, ctx.R14);
            }
        }

        /// <summary>
        /// Takes a flag in the low byte of R0 and keeps it in R4 across calls. It runs
        /// ResetUnusedInputStruct and ShowWindows(p + 0x74, 0, 0), stores GetNumPKMNNews's result
        /// at p + 0x5A, then runs MenuUpdatePagesData(p + 0x38), sub_802B880 and
        /// CreatePKMNNewsMenu. AddMenuCursorSprite(p + 0x38) follows only when the byte was
        /// nonzero.
        /// </summary>
        public static void sub_802B7D0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x4, 1, 0x1, 0x0, 0x0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 as a 12-byte block below SP, lowest register at the lowest
            // address, then lowers SP; the exit pops them in the same layout.
            var tmpAddr = ctx.R13;
            Memory.Write32(tmpAddr - 0xc, ctx.R4);
            Memory.Write32(tmpAddr - 0xc + 0x4, ctx.R5);
            Memory.Write32(tmpAddr - 0xc + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr - 0xc, 3);
            ctx.R13 = tmpAddr - 0xc;
            ctx.R4 = ctx.R0;
            ctx.V = false;
            // Shifting left and then logically right by 24 keeps only the low 8 bits,
            // zero-extended: R0 = 0x1234 leaves R4 = 0x34.
            ctx.R4 <<= 24;
            var shifted = ctx.R4 >> 24;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0;
            ctx.C = (ctx.R4 & 0x800000u) != 0;
            ctx.R4 = shifted;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            // R14 gets the address after the call with the low bit set for Thumb state. After the
            // callee returns, if the context is unwinding and cannot resume at that address, this
            // method returns at once and skips everything after the call.
            ctx.R14 = 0x802b7dd;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b7dcu)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x5, 1, 0x1, 0x1, 0x1);
            // R5 survives the calls, so the block pointer is reloaded through it after each call
            // rather than kept in a scratch register.
            ctx.R5 = 0x203B2CC;
            ctx.R0 = Loads.Word(ctx.R5, 0x21002100 + 0u);
            var tmpReg = ctx.R0;
            var tmpSum = tmpReg + 0x74u;
            ctx.C = tmpSum < tmpReg;
            ctx.V = (int)((tmpReg ^ tmpSum) & (0x74u ^ tmpSum)) < 0;
            ctx.R0 = tmpSum;
            // ShowWindows receives p + 0x74 in R0 and zero in R1 and R2; N and Z are set the way a
            // flag-setting move of zero sets them.
            ctx.R1 = 0;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b7eb;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b7eau)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b7ef;
            Funcs.GetNumPKMNNews(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b7eeu)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x4, 1, 0x2, 0x0, 0x1);
            // The count returned in R0 is stored as its low 16 bits at p + 0x5A.
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R5, 0x325a325a + 0u);
            ctx.R2 = ctx.R0;
            ctx.R2 += 0x5au;
            Memory.Write16(ctx.R2, (ushort)ctx.R1);
            var tmpReg_1 = ctx.R0;
            // R0 = p + 0x38 becomes the argument to MenuUpdatePagesData.
            var tmpSum_1 = tmpReg_1 + 0x38u;
            ctx.N = (int)tmpSum_1 < 0;
            ctx.Z = tmpSum_1 == 0;
            ctx.C = tmpSum_1 < tmpReg_1;
            ctx.V = (int)((tmpReg_1 ^ tmpSum_1) & (0x38u ^ tmpSum_1)) < 0;
            ctx.R0 = tmpSum_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b7ff;
            Funcs.MenuUpdatePagesData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b7feu)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b803;
            Funcs.sub_802B880(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b802u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b807;
            Funcs.CreatePKMNNewsMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b806u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x2, 0x0, 0x0, 0x0, 0x0);
            // Tests the saved byte against zero: zero skips the cursor sprite, and any nonzero
            // value adds it. The two paths charge different cycle counts.
            var compared = ctx.R4;
            ctx.N = (int)compared < 0;
            ctx.Z = compared == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            } else {
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x2, 0x0, 0x1, 0x0, 0x1);
                ctx.R0 = Loads.Word(ctx.R5, 0xf7e7f7e7 + 0u);
                var tmpReg_2 = ctx.R0;
                var tmpSum_2 = tmpReg_2 + 0x38u;
                ctx.N = (int)tmpSum_2 < 0;
                ctx.Z = tmpSum_2 == 0;
                ctx.C = tmpSum_2 < tmpReg_2;
                ctx.V = (int)((tmpReg_2 ^ tmpSum_2) & (0x38u ^ tmpSum_2)) < 0;
                ctx.R0 = tmpSum_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x802b813;
                Funcs.AddMenuCursorSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b812u)) return;
            }
            // Pops R4 and R5, then pops the saved return address into R0 and leaves through it,
            // which restores SP to its value at entry.
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x0, 0x0, 0x1, 0x1, 0x1);
            var tmpAddr_1 = ctx.R13;
            ctx.R4 = Memory.Read32(tmpAddr_1, 0x47004700);
            ctx.R5 = Memory.Read32(tmpAddr_1 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr_1, 2);
            ctx.R13 = tmpAddr_1 + 0x8;
            var tmpAddr_2 = ctx.R13;
            ctx.R0 = Memory.Read32(tmpAddr_2, 0xb2ccb2cc);
            ctx.R13 = tmpAddr_2 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != returnAddress) {
                if ((ctx.R0 & ~1u) >= 0x802b7d2 && (ctx.R0 & ~1u) < 0x802b81c) throw Recomp.JumpError("sub_802B7D0", 134395926u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Returns without touching anything when the pointer word at 0x203B2CC is zero. Otherwise
        /// it tears the block down and zeroes the pointer at the end, so a second call in a row
        /// does nothing.
        /// </summary>
        public static void sub_802B81C(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x2, 0x2, 0x1, 0x2, 0x0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmpAddr = ctx.R13;
            Memory.Write32(tmpAddr - 0xc, ctx.R4);
            Memory.Write32(tmpAddr - 0xc + 0x4, ctx.R5);
            Memory.Write32(tmpAddr - 0xc + 0x8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr - 0xc, 3);
            ctx.R13 = tmpAddr - 0xc;
            ctx.R4 = 0x203B2CC;
            ctx.R2 = Loads.Word(ctx.R4, 0xd021d021 + 0u);
            var compared = ctx.R2;
            ctx.N = (int)compared < 0;
            ctx.Z = compared == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            } else {
                Scheduler.Cycles += 0x8 + CPUTiming.ROMFetch(0x9, 3, 0x5, 0x8, 0x4);
                // The halfwords at p + 0x50 and p + 0x56 are copied to the two halfwords right
                // after the pointer word, 0x203B2D0 and 0x203B2D2, so the values outlive the free
                // below.
                ctx.R1 = 0x203B2D0;
                ctx.R0 = ctx.R2;
                ctx.R0 += 0x50u;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x49114911 + 0u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R1 = 0x203B2D2;
                ctx.R0 = ctx.R2;
                ctx.R0 += 0x56u;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x6ed06ed0 + 0u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // The word at p + 0x6C is an index i into 24-byte records starting at p + 0x74: i
                // * 2 + i gives 3i, and a left shift by 3 gives 24i. For i = 2 the destination is
                // p + 0x30 + 0x74 = p + 0xA4.
                ctx.R0 = Loads.Word(ctx.R2 + 0x6cu, 0x18091809);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 += ctx.R0;
                ctx.R1 <<= 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                var tmpReg = ctx.R1;
                var tmpSum = tmpReg + 0x74u;
                ctx.N = (int)tmpSum < 0;
                ctx.Z = tmpSum == 0;
                ctx.C = tmpSum < tmpReg;
                ctx.V = (int)((tmpReg ^ tmpSum) & (0x74u ^ tmpSum)) < 0;
                ctx.R1 = tmpSum;
                // Copies 24 bytes from the table at 0x80dfbd0 into record i as two 12-byte
                // load/store-multiple passes through R2, R3 and R5, with R0 and R1 stepping
                // forward by 12 after each pass.
                ctx.R0 = 0x80dfbd0;
                var tmpReg_1 = ctx.R0;
                ctx.R2 = Memory.Read32(tmpReg_1 + 0x0, 0xc82cc82c);
                ctx.R3 = Memory.Read32(tmpReg_1 + 0x4, 0xc82cc82c);
                ctx.R5 = Memory.Read32(tmpReg_1 + 0x8, 0xc82cc82c);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpReg_1, 3);
                ctx.R0 = tmpReg_1 + (0xc);
                var tmpAddr_1 = ctx.R1;
                Memory.Write32(tmpAddr_1 + 0x0, ctx.R2);
                Memory.Write32(tmpAddr_1 + 0x4, ctx.R3);
                Memory.Write32(tmpAddr_1 + 0x8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr_1, 3);
                ctx.R1 = tmpAddr_1 + (0xc);
                var tmpAddr_2 = ctx.R0;
                ctx.R2 = Memory.Read32(tmpAddr_2 + 0x0, 0xf7d9f7d9);
                ctx.R3 = Memory.Read32(tmpAddr_2 + 0x4, 0xf7d9f7d9);
                ctx.R5 = Memory.Read32(tmpAddr_2 + 0x8, 0xf7d9f7d9);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr_2, 3);
                ctx.R0 = tmpAddr_2 + (0xc);
                var tmpAddr_3 = ctx.R1;
                Memory.Write32(tmpAddr_3 + 0x0, ctx.R2);
                Memory.Write32(tmpAddr_3 + 0x4, ctx.R3);
                Memory.Write32(tmpAddr_3 + 0x8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr_3, 3);
                ctx.R1 = tmpAddr_3 + (0xc);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x802b855;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b854u)) return;
                // ShowWindows gets p + 0x74 with R1 = R2 = 1, the same call sub_802B880 makes at
                // its end.
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x4, 0x0, 0x1, 0x0, 0x1);
                ctx.R0 = Loads.Word(ctx.R4, 0x21012101 + 0u);
                var tmpReg_2 = ctx.R0;
                var tmpSum_2 = tmpReg_2 + 0x74u;
                ctx.C = tmpSum_2 < tmpReg_2;
                ctx.V = (int)((tmpReg_2 ^ tmpSum_2) & (0x74u ^ tmpSum_2)) < 0;
                ctx.R0 = tmpSum_2;
                ctx.R1 = 1;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x802b861;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b860u)) return;
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x0, 0x0, 0x2, 0x0, 0x1);
                // The block is passed to MemoryFree only after every read of it. The pointer word
                // is zeroed straight afterwards.
                ctx.R0 = Loads.Word(ctx.R4, 0xfdc3fdc3 + 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                ctx.R14 = 0x802b867;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b866u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
                ctx.N = false;
                ctx.Z = true;
                // Zeroing the word at 0x203B2CC is what makes the zero test at the top skip any
                // later call.
                ctx.R0 = 0;
                var tmpAddr_4 = ctx.R4;
                Memory.Write32(tmpAddr_4 + 0x0, ctx.R0);
            }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x0, 0x0, 0x1, 0x1, 0x1);
            var tmpAddr_5 = ctx.R13;
            ctx.R4 = Memory.Read32(tmpAddr_5, 0x47004700);
            ctx.R5 = Memory.Read32(tmpAddr_5 + 0x4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr_5, 2);
            ctx.R13 = tmpAddr_5 + 0x8;
            var tmpAddr_6 = ctx.R13;
            ctx.R0 = Memory.Read32(tmpAddr_6, 0xb2ccb2cc);
            ctx.R13 = tmpAddr_6 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != returnAddress) {
                if ((ctx.R0 & ~1u) >= 0x802b81e && (ctx.R0 & ~1u) < 0x802b880) throw Recomp.JumpError("sub_802B81C", 134396014u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        /// <summary>
        /// Calls CalcEntriesTotalHeight with the signed halfword at p + 0x52 and the constant 12.
        /// It writes the result plus 2 and plus 4 as halfwords at offsets 0xE and 0x10 of record i,
        /// that is p + 0x82 + 24i and p + 0x84 + 24i. It then runs ResetUnusedInputStruct and
        /// ShowWindows(p + 0x74, 1, 1). Only R4 and the return address are saved.
        /// </summary>
        public static void sub_802B880(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0x4, 0x2, 0x2, 0x2, 0x1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var tmpAddr = ctx.R13;
            Memory.Write32(tmpAddr - 0x8, ctx.R4);
            Memory.Write32(tmpAddr - 0x8 + 0x4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmpAddr - 0x8, 2);
            ctx.R13 = tmpAddr - 0x8;
            ctx.R4 = 0x203B2CC;
            ctx.R0 = Loads.Word(ctx.R4, 0x21002100 + 0u);
            var tmpReg = ctx.R0;
            var tmpSum = tmpReg + 0x52u;
            ctx.C = tmpSum < tmpReg;
            ctx.V = (int)((tmpReg ^ tmpSum) & (0x52u ^ tmpSum)) < 0;
            ctx.R0 = tmpSum;
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xf7ddf7dd);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 0xc;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b893;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b892u)) return;
            Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(0xd, 0x2, 0x4, 0x2, 0x1);
            // Adding 2 and shifting left by 16 drops everything above the low 16 bits. For a
            // result of 58, 60 is stored at p + 0x82 + 24i, and 62 at p + 0x84 + 24i once R3 gains
            // another 2.
            ctx.R0 = ctx.R0 + (0x2);
            ctx.R0 <<= 16;
            ctx.R2 = Loads.Word(ctx.R4, 0x00590059 + 0u);
            ctx.R3 = Loads.Word(ctx.R2 + 0x6cu, 0x18c918c9);
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 += ctx.R3;
            ctx.R1 <<= 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R1 += 0x82u;
            // R3 takes the sign-extended low half and R0 the zero-extended one. Both stores keep
            // only 16 bits, so the stored bits are the same either way.
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 >>= 16;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // The index at p + 0x6C is loaded again because R3 now holds the adjusted height.
            ctx.R1 = Loads.Word(ctx.R2 + 0x6cu, 0x18401840);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R3 += 0x2u;
            var tmpReg_3 = ctx.R2;
            var tmpSum_3 = tmpReg_3 + 0x84u;
            ctx.N = (int)tmpSum_3 < 0;
            ctx.Z = tmpSum_3 == 0;
            ctx.C = tmpSum_3 < tmpReg_3;
            ctx.V = (int)((tmpReg_3 ^ tmpSum_3) & (0x84u ^ tmpSum_3)) < 0;
            ctx.R2 = tmpSum_3;
            Memory.Write16(ctx.R2, (ushort)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b8bf;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b8beu)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0x4, 0x0, 0x1, 0x0, 0x1);
            ctx.R0 = Loads.Word(ctx.R4, 0x21012101 + 0u);
            var tmpReg_4 = ctx.R0;
            var tmpSum_4 = tmpReg_4 + 0x74u;
            ctx.C = tmpSum_4 < tmpReg_4;
            ctx.V = (int)((tmpReg_4 ^ tmpSum_4) & (0x74u ^ tmpSum_4)) < 0;
            ctx.R0 = tmpSum_4;
            ctx.R1 = 1;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1;
            Scheduler.Cycles += CPUTiming.ROMFetch(0x1, 1, 0x0, 0x0, 0x0);
            ctx.R14 = 0x802b8cb;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802b8cau)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0x0, 0x0, 0x1, 0x1, 0x1);
            // Only one register and the return address were pushed, so the exit pops 4 bytes into
            // R4 and 4 into R0, restoring SP.
            var tmpAddr_1 = ctx.R13;
            ctx.R4 = Memory.Read32(tmpAddr_1, 0x47004700);
            ctx.R13 = tmpAddr_1 + 0x4;
            var tmpAddr_2 = ctx.R13;
            ctx.R0 = Memory.Read32(tmpAddr_2, 0xb2ccb2cc);
            ctx.R13 = tmpAddr_2 + 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            // As in the other methods, a target other than the captured one either raises
            // Recomp.JumpError, when it falls inside this method's own range, or goes to
            // Recomp.IndirectJump.
            if ((ctx.R0 & ~1u) != returnAddress) {
                if ((ctx.R0 & ~1u) >= 0x802b882 && (ctx.R0 & ~1u) < 0x802b8d4) throw Recomp.JumpError("sub_802B880", 134396110u, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
