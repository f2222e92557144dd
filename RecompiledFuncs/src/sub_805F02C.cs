/*
 * Runs one guest routine on the shared RecompContext: it loads a pointer R7 from the word at
 * 0x203B418 and takes R9 from GetLeader, then reads two records through offset 0x70 of each. Any
 * of three checks, on a flag byte, two helper calls or a byte at offset 0x66E, shows a message
 * chosen from three addresses and ends. Otherwise it clears those flags, walks four 100-byte
 * entries setting each entry's byte 2 from a loop-index comparison, copies 24 bytes between the
 * records, and calls the camera, string, message and update helpers in a fixed order before
 * restoring the saved registers.
 */
using LibRecomp;
using System.Numerics;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs
{
    public static partial class Original
    {
        public static void sub_805F02C(RecompContext ctx)
        {
            // Bit 0 cleared so the popped return value at the end can be matched against it.
            uint _reboFunctionAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 5, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4-R7 and R14 as one 20-byte block, lowest register at the lowest address,
            // matching the order the epilogue pops them.
            uint _spOld = ctx.R13;
            ctx.R13 = _spOld - 20;
            Memory.Write32(ctx.R13 + 0, ctx.R4);
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            Memory.Write32(ctx.R13 + 8, ctx.R6);
            Memory.Write32(ctx.R13 + 12, ctx.R7);
            Memory.Write32(ctx.R13 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            ctx.R13 = _spOld - 20;
            // R8-R10 are pushed through R5-R7 because the block stores take only R0-R7; the
            // epilogue restores them by the reverse route.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            _spOld = ctx.R13;
            ctx.R13 = _spOld - 12;
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            Memory.Write32(ctx.R13 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            ctx.R13 = _spOld - 12;
            // 20-byte local frame: slots 0, 4 and 8 hold pointers computed before the loop, and
            // slots 12 and 16 keep R2 and R3 across sub_806A538. Total stack use is 20 + 12 + 20 =
            // 52 bytes.
            ctx.R13 = ctx.R13 - 20;
            ctx.R5 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R5 + 0, 0x68076807);
            {
                uint _addBase = ctx.R0;
                ctx.R0 = _addBase + 0xBC;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < _addBase;
                ctx.V = (int)((_addBase ^ ctx.R0) & (0xBCu ^ ctx.R0)) < 0;
            }
            // R7 = word at (word at 0x203B418) + 0xBC; it stays in R7 through every later call and
            // is passed as R0 to several of them.
            ctx.R7 = Loads.Word(ctx.R0 + 0, 0xFADEFADE);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F045;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F044))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // R9 keeps GetLeader's result; R8 is the word at R7+0x70 and R4 the word at R9+0x70,
            // and both are used as record bases below.
            ctx.R9 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R7 + 0x70, 0x46494649);
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R9;
            ctx.R4 = Loads.Word(ctx.R1 + 0x70, 0x28002800);
            // A nonzero byte at R8+7 skips every other check and shows the message from 0x80F9BD8.
            ctx.R0 = Memory.Read8(ctx.R0 + 7, 0xD005D005);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80F9BD8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805F092;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 2 is the argument to PlayerHasItemWithFlag.
            ctx.R0 = 2;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F067;
            Funcs.PlayerHasItemWithFlag(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F066))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte for the zero test, so a return of 0x100
            // counts as zero while 0x01 counts as nonzero.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F071;
                // sub_807EF48 is only consulted when PlayerHasItemWithFlag's low byte was zero; a
                // zero low byte here continues at l_805F078.
                Funcs.sub_807EF48(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F070))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_805F078;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            // Reached when either helper's low byte was nonzero; both cases show the message from
            // 0x80F9C08.
            ctx.R0 = 0x80F9C08;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_805F092;

        l_805F078:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // R2 is reloaded from 0x203B418 because R0-R3 were reused by the calls; R2 is still
            // needed in l_805F09C as the base for offset 0x689.
            ctx.R2 = Loads.Word(ctx.R5 + 0, 0x18D018D0);
            ctx.R3 = 0x66E;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R1 = Memory.Read8(ctx.R0, 0xD009D009);
            ctx.Z = ctx.R1 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l_805F09C;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            // A nonzero byte at R2+0x66E selects the third message and falls into the shared
            // display code.
            ctx.R0 = 0x80F9C2C;

        l_805F092:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R0 holds the address of a word, not the message itself; the word loaded there is
            // passed in R1 with R7 in R0.
            ctx.R1 = Loads.Word(ctx.R0, 0xF7F3F7F3);
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F097;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F096))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Every message path jumps straight to the epilogue, bypassing the loop and all later
            // writes.
            goto l_805F150;

        l_805F09C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 7, 6, 2, 1);
            ctx.R5 = 0x689;
            ctx.R0 = ctx.R2 + ctx.R5;
            // Entered only when R1 is zero, so this stores 0 at R2+0x689 and, further on, at R4+7,
            // while R8+7 is set to 1.
            Memory.Write8(ctx.R0, unchecked((byte)(ctx.R1)));
            ctx.R0 = 1;
            ctx.R2 = ctx.R8;
            Memory.Write8(ctx.R2 + 7, unchecked((byte)(ctx.R0)));
            Memory.Write8(ctx.R4 + 7, unchecked((byte)(ctx.R1)));
            // R6 is the loop index; R3 and R2 = 1 stay constant across iterations, and R10 =
            // R8+0x44 is the copy destination used after the loop.
            ctx.R6 = 0;
            ctx.R3 = 0x44;
            ctx.R3 = ctx.R3 + ctx.R8;
            ctx.R10 = ctx.R3;
            ctx.R5 = ctx.R4;
            ctx.R5 = ctx.R5 + 0x44;
            // Slots 0, 4 and 8 hold R4+0x44, R8+0x64 and R4+0x64, using R4 before the loop
            // overwrites it.
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            ctx.R2 = ctx.R2 + 0x64;
            Memory.Write32(ctx.R13 + 4, ctx.R2);
            ctx.R4 = ctx.R4 + 0x64;
            Memory.Write32(ctx.R13 + 8, ctx.R4);
            ctx.R3 = 0x203B45C;
            ctx.R2 = 1;

        l_805F0ED:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3);
            // Checking events at the loop head lets pending scheduler events run on each pass, not
            // only at entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = 100;
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            // Entry address = (word at R3) + R6*100 + 0x8DF8; for R6 = 2 that is 200 + 0x8DF8 =
            // 0x8EC0 bytes past the loaded base.
            ctx.R0 = unchecked(ctx.R6 * ctx.R0);
            ctx.R1 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R3 + 0, 0x25002500);
            ctx.R4 = ctx.R1 + ctx.R0;
            ctx.R5 = 0;
            ctx.R1 = Memory.Read8(ctx.R4 + 0, 0x40084008);
            ctx.R0 = ctx.R2;
            // R2 is 1, so only bit 0 of the entry's first byte decides whether the entry is
            // processed; if it is clear, R5 stays 0 and nothing is written.
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 2, 1);
                ctx.R1 = 0xA;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                // The signed halfword at entry+0xA becomes sub_806A538's argument in R0.
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0x93049304);
                // R2 and R3 go to slots 12 and 16 and are reloaded after the call, since the
                // called code may change them; R4 is expected to survive.
                Memory.Write32(ctx.R13 + 12, ctx.R2);
                Memory.Write32(ctx.R13 + 16, ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805F0ED;
                Funcs.sub_806A538(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F0EC))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                // Only the low byte of sub_806A538's result is tested, as with the earlier
                // helpers.
                ctx.R0 = ctx.R0 << 24;
                ctx.R2 = Loads.Word(ctx.R13 + 12, 0x28002800);
                ctx.R3 = Loads.Word(ctx.R13 + 16, 0xD105D105);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    ctx.R5 = 0xA;
                    ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 0x43414341);
                    ctx.R0 = 0x58;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    // R5 = (word at R3) + 0x58 * halfword at entry+0xA; index 3 gives offset
                    // 0x108, and index -1 wraps to 0xFFFFFFA8, which is 0x58 below the base.
                    ctx.R0 = unchecked(ctx.R0 * ctx.R1);
                    ctx.R1 = ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R3 + 0, 0x46404640);
                    // When the low byte was nonzero, R5 stays 0 and only the entry itself is
                    // written below.
                    ctx.R5 = ctx.R0 + ctx.R1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = Memory.Read8(ctx.R0 + 0xA, 0xD10AD10A);
                // Only Z is computed: the path splits on whether R6 equals the byte at R8+0xA.
                ctx.Z = unchecked(ctx.R6 - ctx.R0) == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // Equal index: byte 2 of the entry, and of the R5 record if R5 is nonzero, is
                    // set to R2, which is 1.
                    Memory.Write8(ctx.R4 + 2, unchecked((byte)(ctx.R2)));
                    ctx.Z = ctx.R5 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto l_805F1A8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R5 + 2, unchecked((byte)(ctx.R2)));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto l_805F1A8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = 0;
                // Other indices: byte 2 is cleared in the entry and, when R5 is nonzero, in the R5
                // record.
                Memory.Write8(ctx.R4 + 2, unchecked((byte)(ctx.R0)));
                ctx.Z = ctx.R5 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write8(ctx.R5 + 2, unchecked((byte)(ctx.R0)));
                }
            }

        l_805F1A8:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R6 = ctx.R6 + 1;
            {
                uint _cmpRes = unchecked(ctx.R6 - 3);
                ctx.N = (int)_cmpRes < 0;
                ctx.Z = _cmpRes == 0;
                ctx.V = (int)((ctx.R6 ^ 3u) & (ctx.R6 ^ _cmpRes)) < 0;
            }
            // Signed greater-than test: it exits only once R6 exceeds 3, so the body runs for R6 =
            // 0, 1, 2 and 3, four passes. With R6 = 3, Z is set and the loop repeats; with R6 = 4
            // the result is 1, so N = V = 0 and it exits.
            if (!ctx.Z && ctx.N == ctx.V)
                goto l_805F1B4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l_805F0ED; // Loop Jump

        l_805F1B4:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 3, 4, 2);
            ctx.R0 = 0x203B450;
            ctx.R4 = 0;
            // R4 = 0 is written to the word at 0x203B450 and is kept in R4 for the two byte stores
            // after sub_807EC28.
            Memory.Write32(ctx.R0 + 0, ctx.R4);
            ctx.R1 = ctx.R10;
            // Two 12-byte load and store pairs copy 24 bytes from the pointer in slot 0 to R10,
            // advancing both pointers by 12 after each block.
            ctx.R0 = Loads.Word(ctx.R13 + 0, 0xC12CC12C);
            {
                uint _copyBase = ctx.R0;
                ctx.R2 = Memory.Read32(_copyBase + 0, 0xC82CC82C);
                ctx.R3 = Memory.Read32(_copyBase + 4, 0xC82CC82C);
                ctx.R5 = Memory.Read32(_copyBase + 8, 0xC82CC82C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 3);
            }
            ctx.R0 = ctx.R0 + 12;
            {
                uint _copyBase = ctx.R1;
                Memory.Write32(_copyBase + 0, ctx.R2);
                Memory.Write32(_copyBase + 4, ctx.R3);
                Memory.Write32(_copyBase + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 3);
            }
            ctx.R1 = ctx.R1 + 12;
            {
                uint _copyBase = ctx.R0;
                ctx.R2 = Memory.Read32(_copyBase + 0, 0x1C381C38);
                ctx.R3 = Memory.Read32(_copyBase + 4, 0x1C381C38);
                ctx.R5 = Memory.Read32(_copyBase + 8, 0x1C381C38);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 3);
            }
            ctx.R0 = ctx.R0 + 12;
            {
                uint _copyBase = ctx.R1;
                Memory.Write32(_copyBase + 0, ctx.R2);
                Memory.Write32(_copyBase + 4, ctx.R3);
                Memory.Write32(_copyBase + 8, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 3);
            }
            ctx.R1 = ctx.R1 + 12;
            // R7 is passed to PointCameraToMonster, then R9 to sub_8041AD0; sub_8041AE0 receives a
            // fresh GetLeader result in R0.
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F149;
            Funcs.PointCameraToMonster(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F148))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F14F;
            Funcs.sub_8041AD0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F14E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F153;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F152))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F157;
            Funcs.sub_8041AE0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F156))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // SubstitutePlaceholderStringTags gets R0 = 0x202DF98, R1 = R7 and R2 = 0.
            ctx.R0 = 0x202DF98;
            ctx.R1 = ctx.R7 + 0;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F161;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F160))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x80F9BB0;
            // As on the message paths, the word loaded from 0x80F9BB0 is the R1 argument and R7 is
            // R0.
            ctx.R1 = Loads.Word(ctx.R0 + 0, 0xF7F3F7F3);
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F16B;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F16A))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 0 is sub_807EC28's argument.
            ctx.R0 = 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F171;
            Funcs.sub_807EC28(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F170))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
            // Stores the low byte of R4, still 0 from before the copy, at the addresses kept in
            // slots 4 and 8, clearing the byte at offset 0x64 of both records.
            ctx.R0 = Loads.Word(ctx.R13 + 4, 0x99029902);
            Memory.Write8(ctx.R0 + 0, unchecked((byte)(ctx.R4)));
            ctx.R1 = Loads.Word(ctx.R13 + 8, 0x46484648);
            Memory.Write8(ctx.R1 + 0, unchecked((byte)(ctx.R4)));
            // sub_806A6E8 runs twice, first with R9 and then with R7, before the code falls into
            // the epilogue.
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F17F;
            Funcs.sub_806A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F17E))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x805F185;
            Funcs.sub_806A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805F184))
                return;

        l_805F150:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Drops the 20-byte local frame and then pops the three saved high registers in push
            // order.
            ctx.R13 = ctx.R13 + 20;
            {
                uint _copyBase = ctx.R13;
                ctx.R3 = Memory.Read32(_copyBase + 0, 0x46A146A1);
                ctx.R4 = Memory.Read32(_copyBase + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(_copyBase + 8, 0x46A146A1);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 3);
            }
            ctx.R13 = ctx.R13 + 12;
            // The popped words return to R8-R10 through R3-R5, undoing the prologue's indirect
            // save.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint _copyBase = ctx.R13;
                ctx.R4 = Memory.Read32(_copyBase + 0, 0x47004700);
                ctx.R5 = Memory.Read32(_copyBase + 4, 0x47004700);
                ctx.R6 = Memory.Read32(_copyBase + 8, 0x47004700);
                ctx.R7 = Memory.Read32(_copyBase + 12, 0x47004700);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_copyBase, 4);
            }
            ctx.R13 = ctx.R13 + 16;
            // The saved R14 is popped into R0; R0 therefore does not hold any helper's result when
            // control leaves.
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0xB450B450);
            ctx.R13 = ctx.R13 + 4;
            {
                uint _spPopVal = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_spPopVal, (_spPopVal & 1u) != 0u);
                if ((_spPopVal & ~1u) != _reboFunctionAddr)
                {
                    // Targets from 0x0805F02E up to 0x0805F19F throw JumpError; targets below that
                    // range wrap to large unsigned values and are handed to IndirectJump.
                    if ((_spPopVal & ~1u) - 0x0805F02E < 0x172)
                        throw Recomp.JumpError("sub_805F02C", 0x0805F192, _spPopVal);
                    Recomp.IndirectJump(ctx, _spPopVal);
                }
            }
        }
    }
}
