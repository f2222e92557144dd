/*
 * Shows the world map for a structure whose address arrives in R0. It saves registers and reserves
 * a local frame on the emulated stack, writes two fixed memory locations, then runs a chain of
 * setup calls, and twice steps WorldMap_RunFrameActions for 60 frames around AnimateMonPath_Async
 * and PrintDungeonName. Next it has BufferDungeonRequirementsText fill a text buffer in the local
 * frame and, by its result, shows a message or an entry prompt and stores a one-byte outcome at
 * offset 180 of the structure, before fading out and closing. All registers and flags live in the
 * shared RecompContext, so every callee reads its arguments from ctx and leaves its results there.
 * Scheduler cycles are charged throughout, and pending events run whenever Cycles reaches
 * NextEvent.
 */
using Value = System.UInt32;
using SValue = System.Int32;

using System;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R13 to have at least 1020 bytes free below it (16 for saved registers plus a
        /// 1004-byte local frame). It returns by restoring R4–R6 and SP and jumping to the saved
        /// R14.
        /// </summary>
        public static void ShowWorldMap_Async(RecompContext ctx) {
            // The low bit is cleared so this value can be compared with the popped jump target,
            // which is masked the same way at the end.
            Value returnAddress = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 6, 4, 4, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            Value r13 = ctx.R13;
            // Pushes R4, R5, R6 and R14 downward: R4 sits at the lowest address and R14 at the
            // highest. The epilogue pops them back in the same order.
            Value r12 = r13 - 16;
            Value r4 = ctx.R4;
            Value r5 = ctx.R5;
            Value r6 = ctx.R6;
            Value r14 = ctx.R14;
            AGBModern.Memory.Write32(r12 + 0, r4);
            AGBModern.Memory.Write32(r12 + 4, r5);
            AGBModern.Memory.Write32(r12 + 8, r6);
            AGBModern.Memory.Write32(r12 + 12, r14);
            // SequentialSaving takes back part of the charge because the four words are stored at
            // consecutive addresses.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(r12, 4);
            ctx.R13 = r13 - 16;
            // 4294966292 is 2^32 − 1004, so the wrapping unsigned add lowers SP by 1004 bytes. The
            // same amount is added back near the end as 251 << 2.
            ctx.R4 = 4294966292u;
            ctx.R13 = ctx.R13 + ctx.R4;
            // R5 keeps the incoming structure address for the whole method, while R0 is
            // overwritten by every call.
            ctx.R5 = ctx.R0;
            ctx.R1 = 33796328u;
            ctx.R0 = ctx.R0 + 176u;
            // Loads the word at offset 176 of the structure and stores it to the fixed address in
            // R1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1226328344u);
            AGBModern.Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33713742u;
            ctx.R2 = 2566u;
            // The add of 0 only sets C and V as an ADDS would: 2566 + 0 leaves C and V false and
            // R0 = 2566, whose low 16 bits are then stored.
            Value addLeft = ctx.R2;
            Value addRight = (Value)(0);
            Value addResult = addLeft + addRight;
            ctx.C = addResult < addLeft;
            ctx.V = (((addLeft ^ addResult) & (addRight ^ addResult)) & 0x80000000) != 0;
            ctx.R0 = addResult;
            AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // sub_80095CC receives R0 = 0 and R1 = 20.
            ctx.R0 = 0u;
            Value count = (Value)(20);
            ctx.N = ((SValue)count < 0);
            ctx.Z = count == 0u;
            ctx.R1 = count;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return point carries the low bit set, matching the mask at the start;
            // TryResumeAt is given the same value without it.
            ctx.R14 = 0x08010288 + 1;
            Funcs.sub_80095CC(ctx);
            // While unwinding, the method leaves at once unless TryResumeAt accepts this return
            // point, so no later step runs while unwinding passes through this frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010288u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // UpdateFadeInTile receives R0 = 2.
            Value fadeMode = (Value)(2);
            ctx.N = ((SValue)fadeMode < 0);
            ctx.Z = fadeMode == 0u;
            ctx.R0 = fadeMode;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801028E + 1;
            Funcs.UpdateFadeInTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801028Eu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08010292 + 1;
            // No arguments are set here, so sub_801059C sees whatever registers UpdateFadeInTile
            // left.
            Funcs.sub_801059C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010292u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = structure + 4 for sub_8010494, with flags updated as an ADDS.
            Value baseAddress = ctx.R5;
            Value offset4 = (Value)(4);
            Value offsetAddress = baseAddress + offset4;
            ctx.N = ((SValue)offsetAddress < 0);
            ctx.Z = offsetAddress == 0u;
            ctx.C = offsetAddress < baseAddress;
            ctx.V = (((baseAddress ^ offsetAddress) & (offset4 ^ offsetAddress)) & 0x80000000) != 0;
            ctx.R0 = offsetAddress;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08010298 + 1;
            Funcs.sub_8010494(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010298u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801029C + 1;
            Funcs.PlayWorldMapBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801029Cu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R4 is the countdown: the body runs with R4 from 59 down to 0, which makes 60 calls
            // to WorldMap_RunFrameActions.
            Value frameCount = (Value)(59);
            ctx.N = ((SValue)frameCount < 0);
            ctx.Z = frameCount == 0u;
            ctx.R4 = frameCount;
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Events are checked on every pass, so scheduled events still fire during the
                // 60-frame wait.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080102A2 + 1;
                Funcs.WorldMap_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080102A2u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 1u;
                Value remaining = ctx.R4;
                Value zero = (Value)(0);
                // Comparing against 0 keeps V false, so N != V means R4 went negative. After the
                // 60th call R4 = −1, N is set and the loop exits.
                Value difference = remaining - zero;
                ctx.N = ((SValue)difference < 0);
                ctx.Z = difference == 0u;
                ctx.C = remaining >= zero;
                ctx.V = (((remaining ^ zero) & (remaining ^ difference)) & 0x80000000) != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            // AnimateMonPath_Async receives the byte at offset 4 in R0 and the byte at offset 8 in
            // R1.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 4u, 4026593280u);
            ctx.R1 = AGBModern.Memory.Read8(ctx.R5 + 8u, 4165662794u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080102B0 + 1;
            Funcs.AnimateMonPath_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080102B0u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // PrintDungeonName receives the address of offset 8 of the structure.
            ctx.R0 = ctx.R5;
            Value nameBase = ctx.R0;
            Value offset8 = (Value)(8);
            Value nameAddress = nameBase + offset8;
            ctx.N = ((SValue)nameAddress < 0);
            ctx.Z = nameAddress == 0u;
            ctx.C = nameAddress < nameBase;
            ctx.V = (((nameBase ^ nameAddress) & (offset8 ^ nameAddress)) & 0x80000000) != 0;
            ctx.R0 = nameAddress;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080102B8 + 1;
            Funcs.PrintDungeonName(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080102B8u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R6 = structure + 112, read after the second loop as a byte argument. This add sets
            // only C and V; N and Z come from the move of 59 that follows.
            ctx.R6 = ctx.R5;
            Value r6Base = ctx.R6;
            Value offset112 = (Value)(112);
            Value r6Address = r6Base + offset112;
            ctx.C = r6Address < r6Base;
            ctx.V = (((r6Base ^ r6Address) & (offset112 ^ r6Address)) & 0x80000000) != 0;
            ctx.R6 = r6Address;
            // Second wait, identical to the first: 60 frames of WorldMap_RunFrameActions.
            Value secondFrameCount = (Value)(59);
            ctx.N = ((SValue)secondFrameCount < 0);
            ctx.Z = secondFrameCount == 0u;
            ctx.R4 = secondFrameCount;
            while (true) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080102C2 + 1;
                Funcs.WorldMap_RunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080102C2u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 - 1u;
                Value remaining = ctx.R4;
                Value zero = (Value)(0);
                Value difference = remaining - zero;
                ctx.N = ((SValue)difference < 0);
                ctx.Z = difference == 0u;
                ctx.C = remaining >= zero;
                ctx.V = (((remaining ^ zero) & (remaining ^ difference)) & 0x80000000) != 0;
                if (ctx.N != ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte at offset 20 selects R1. Zero gives R1 = 0; anything else loads the
            // sign-extended halfword at offset 32, so a stored 0xFFFE gives R1 = 0xFFFFFFFE.
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 20u, 3490369546u);
            Value flagValue = ctx.R0;
            Value flagZero = (Value)(0);
            Value flagDifference = flagValue - flagZero;
            ctx.Z = flagDifference == 0u;
            ctx.C = flagValue >= flagZero;
            ctx.V = (((flagValue ^ flagZero) & (flagValue ^ flagDifference)) & 0x80000000) != 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0u;
            } else {
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = 32u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R5 + ctx.R0, 4229233684u);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Arguments for BufferDungeonRequirementsText: R0 = byte at offset 8, R1 from above,
            // R2 = SP + 4 (a buffer inside the local frame), R3 = byte at offset 112. The word at
            // SP is zeroed as a stack argument.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 603988992u);
            ctx.R3 = AGBModern.Memory.Read8(ctx.R6, 2483065856u);
            Value cleared = (Value)(0);
            ctx.N = ((SValue)cleared < 0);
            ctx.Z = cleared == 0u;
            ctx.R4 = cleared;
            AGBModern.Memory.Write32(ctx.R13, ctx.R4);
            ctx.R2 = ctx.R13 + 4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080102F4 + 1;
            Funcs.BufferDungeonRequirementsText(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080102F4u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Dispatch on the result. 0 stores 1 at offset 180. 1 shows the buffered message, then
            // stores 0. 2 runs the entry prompt. Any other value leaves offset 180 unchanged.
            Value requirementResult = ctx.R0;
            ctx.Z = requirementResult == 0u;
            // writeOne merges the two outcomes that both store 1 at offset 180 into a single store
            // below.
            bool writeOne = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                writeOne = true;
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Value resultOne = ctx.R0;
                Value one = (Value)(1);
                Value differenceOne = resultOne - one;
                ctx.N = ((SValue)differenceOne < 0);
                ctx.Z = differenceOne == 0u;
                ctx.C = resultOne >= one;
                ctx.V = (((resultOne ^ one) & (resultOne ^ differenceOne)) & 0x80000000) != 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 4u;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08010302 + 1;
                    // PrintDialogueMessage_Async is given the text buffer at SP + 4 filled by
                    // BufferDungeonRequirementsText.
                    Funcs.PrintDialogueMessage_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010302u)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    ctx.R0 = ctx.R5;
                    Value messageBase = ctx.R0;
                    Value offset180 = (Value)(180);
                    Value messageAddress = messageBase + offset180;
                    ctx.N = ((SValue)messageAddress < 0);
                    ctx.Z = messageAddress == 0u;
                    ctx.C = messageAddress < messageBase;
                    ctx.V = (((messageBase ^ messageAddress) & (offset180 ^ messageAddress)) & 0x80000000) != 0;
                    ctx.R0 = messageAddress;
                    // Stores the low byte of R4, which was set to 0 just before the requirements
                    // call.
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Value resultTwo = ctx.R0;
                    Value two = (Value)(2);
                    Value differenceTwo = resultTwo - two;
                    ctx.N = ((SValue)differenceTwo < 0);
                    ctx.Z = differenceTwo == 0u;
                    ctx.C = resultTwo >= two;
                    ctx.V = (((resultTwo ^ two) & (resultTwo ^ differenceTwo)) & 0x80000000) != 0;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R13 + 4u;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08010314 + 1;
                        // The entry prompt uses the same buffer at SP + 4.
                        Funcs.PlayerEnterDungeonPrompt_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010314u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Shifting left then right by 24 keeps only the low 8 bits of the prompt's
                        // result. For example 0x101 becomes 1 and 0x100 becomes 0, so only that
                        // byte decides the outcome.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.R1 = ctx.R0 >> 24;
                        Value answer = ctx.R1;
                        ctx.Z = answer == 0u;
                        // A zero answer stores 0 at offset 180; a nonzero answer takes the
                        // writeOne path and stores 1.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            Value answerBase = ctx.R0;
                            Value answerOffset = (Value)(180);
                            Value answerAddress = answerBase + answerOffset;
                            ctx.N = ((SValue)answerAddress < 0);
                            ctx.Z = answerAddress == 0u;
                            ctx.C = answerAddress < answerBase;
                            ctx.V = (((answerBase ^ answerAddress) & (answerOffset ^ answerAddress)) & 0x80000000) != 0;
                            ctx.R0 = answerAddress;
                            AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                        } else {
                            writeOne = true;
                        }
                    }
                }
            }
            if (writeOne) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R1 = ctx.R5;
                Value targetBase = ctx.R1;
                Value targetOffset = (Value)(180);
                Value targetAddress = targetBase + targetOffset;
                ctx.C = targetAddress < targetBase;
                ctx.V = (((targetBase ^ targetAddress) & (targetOffset ^ targetAddress)) & 0x80000000) != 0;
                ctx.R1 = targetAddress;
                Value flagOne = (Value)(1);
                ctx.N = ((SValue)flagOne < 0);
                ctx.Z = flagOne == 0u;
                ctx.R0 = flagOne;
                AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Fade-out, CloseFiles and nullsub_16 run on every path, in this order, after the
            // outcome byte is settled.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08010330 + 1;
            Funcs.FadeFromWorldMap_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010330u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08010334 + 1;
            Funcs.CloseFiles(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010334u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08010338 + 1;
            Funcs.nullsub_16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08010338u)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // 251 << 2 = 1004 releases the local frame. C takes bit 30 of 251, the last bit
            // shifted out, which is clear.
            ctx.R3 = 251u;
            Value frameSize = ctx.R3 << 2;
            ctx.N = ((SValue)frameSize < 0);
            ctx.Z = frameSize == 0u;
            ctx.C = (ctx.R3 & 0x40000000) != 0u;
            ctx.R3 = frameSize;
            ctx.R13 = ctx.R13 + ctx.R3;
            Value stackTop = ctx.R13;
            Value popAddress = stackTop;
            // Restores R4–R6 from the words saved at entry, lowest address first.
            ctx.R4 = AGBModern.Memory.Read32(popAddress, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(popAddress + 4, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(popAddress + 8, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(popAddress, 3);
            ctx.R13 = stackTop + 12;
            Value returnSlot = ctx.R13;
            Value returnSlotAddress = returnSlot;
            // The saved R14 is popped into R0 rather than R14 and used as the jump target. After
            // this pop SP equals its value on entry.
            ctx.R0 = AGBModern.Memory.Read32(returnSlotAddress, 3052451312u);
            ctx.R13 = returnSlot + 4;
            Value jumpTarget = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
            // A target equal to the caller's return address just returns. Any other target in the
            // range holding every return point of this method raises JumpError; all other targets
            // go to IndirectJump.
            if ((jumpTarget & ~1u) != returnAddress) {
                if ((jumpTarget & ~1u) is >= 0x0801026A and < 0x08010344) {
                    throw Recomp.JumpError("ShowWorldMap_Async", 0x08010342u, jumpTarget);
                }
                Recomp.IndirectJump(ctx, jumpTarget);
            }
        }
    }
}
