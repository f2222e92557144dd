/*
 * Resets an entity's linked data when the entity passes EntityIsValid, with R1 as the entity. It
 * loads a pointer from entity+112, calls ResetMonEntityData on it with 0, zeroes two bytes, and
 * walks four 8-byte records starting at +280. In each record where bit 0 of the first byte is set,
 * bit 0 of the following byte is cleared. UpdateStatusIconFlags then refreshes the entity.
 * Scheduler events are checked on entry and on every loop pass, and the epilogue returns through
 * the popped R14.
 */
using System;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Only R1 is used as input; R0 is overwritten before it is read.
        /// </summary>
        public static void sub_807A0CC(RecompContext ctx) {
            uint recompReturnTarget = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five words (20 bytes); the epilogue pops them in the same
            // order.
            uint R13t = ctx.R13;
            uint addrt = R13t - 20;
            Write32(addrt, ctx.R4);
            Write32(addrt + 4, ctx.R5);
            Write32(addrt + 8, ctx.R6);
            Write32(addrt + 12, ctx.R7);
            Write32(addrt + 16, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(addrt, 5);
            ctx.R13 = R13t - 20;
            ctx.R5 = ctx.R1;
            uint entity = ctx.R5;
            uint entityOffset = 0;
            uint entityArg = entity + entityOffset;
            ctx.N = (int)entityArg < 0; ctx.Z = entityArg == 0; ctx.C = entityArg < entity; ctx.V = (int)((entity ^ entityArg) & (entityOffset ^ entityArg)) < 0;
            ctx.R0 = entityArg;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807A0D7;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A0D6)) return;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint validFlag = ctx.R0;
            uint validZero = 0;
            uint validDiff = validFlag - validZero;
            ctx.N = (int)validDiff < 0; ctx.Z = validDiff == 0; ctx.C = validFlag >= validZero; ctx.V = (int)((validFlag ^ validZero) & (validFlag ^ validDiff)) < 0;
            // A zero low byte from EntityIsValid skips all work and goes straight to the epilogue.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R4 holds the pointer from entity+112 for the rest of the function and serves as
                // the base for the writes and the loop.
                ctx.R4 = Word(ctx.R5 + 112, 553656576u);
                uint monData = ctx.R4;
                uint monOffset = 0;
                uint monArg = monData + monOffset;
                ctx.C = monArg < monData; ctx.V = (int)((monData ^ monArg) & (monOffset ^ monArg)) < 0;
                ctx.R0 = monArg;
                uint resetArg = 0;
                ctx.N = (int)resetArg < 0; ctx.Z = resetArg == 0;
                ctx.R1 = resetArg;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A0E7;
                Funcs.ResetMonEntityData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A0E6)) return;
                Cycles += CPUTiming.ROMFetch(8, 2, 2, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 253;
                ctx.R0 = 0;
                // Zeroes the byte at R4+253 and then, after stepping back 8, the byte at R4+245.
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = ctx.R1 - 8;
                Write8(ctx.R1, (byte)ctx.R0);
                // R7 = 1 is the bit tested and R6 = 0xFE the mask that clears it; both stay in
                // registers across the loop.
                ctx.R7 = 1;
                ctx.R6 = 0xFE;
                ctx.R0 = 0x8C;
                ctx.R0 = ctx.R0 << 1;
                // 0x8C shifted left by 1 is 280, so R2 starts at R4+280 with R3 = 3 as the
                // counter.
                ctx.R2 = ctx.R4 + ctx.R0;
                ctx.R3 = 3;
                while (true) {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Pending events are handled on every pass, so the loop can be interrupted
                    // between records.
                    if (Cycles >= NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Read8(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R7;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    uint masked = ctx.R0;
                    ctx.Z = masked == 0;
                    // When bit 0 of the record's first byte is clear, its second byte is left
                    // untouched.
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                        ctx.R1 = Read8(ctx.R2 + 1, 1074282504u);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        // AND with 0xFE clears only bit 0 of the second byte, e.g. 0x07 becomes
                        // 0x06.
                        Write8(ctx.R2 + 1, (byte)ctx.R0);
                    }
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 8;
                    ctx.R3 = ctx.R3 - 1;
                    uint counter = ctx.R3;
                    uint counterZero = 0;
                    uint counterDiff = counter - counterZero;
                    ctx.N = (int)counterDiff < 0; ctx.V = (int)((counter ^ counterZero) & (counter ^ counterDiff)) < 0;
                    // V is always false here, so the loop ends once R3 goes negative: R3 runs 3,
                    // 2, 1, 0 and then -1, four passes covering +280, +288, +296 and +304.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint iconEntity = ctx.R5;
                uint iconOffset = 0;
                uint iconArg = iconEntity + iconOffset;
                ctx.N = (int)iconArg < 0; ctx.Z = iconArg == 0; ctx.C = iconArg < iconEntity; ctx.V = (int)((iconEntity ^ iconArg) & (iconOffset ^ iconArg)) < 0;
                ctx.R0 = iconArg;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807A11F;
                Funcs.UpdateStatusIconFlags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807A11E)) return;
            }
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint R13 = ctx.R13;
            uint addr = R13;
            ctx.R4 = Read32(addr + 0, 1191200512u);
            ctx.R5 = Read32(addr + 4, 1191200512u);
            ctx.R6 = Read32(addr + 8, 1191200512u);
            ctx.R7 = Read32(addr + 12, 1191200512u);
            Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = R13 + 16;
            uint R130 = ctx.R13;
            uint addr0 = R130;
            // The saved R14 is popped into R0 and used as the return target.
            ctx.R0 = Read32(addr0 + 0, 3052451312u);
            ctx.R13 = R130 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if (((target) & ~1u) != recompReturnTarget) {
                // A target inside [0x807A0CE, 0x807A0CE + 86) lies within this function and throws
                // JumpError; other targets that differ from the caller's return address are jumped
                // to indirectly.
                if (((target) & ~1u) - 0x807A0CE < 86) { throw JumpError("sub_807A0CC", 0x807A122, target); }
                IndirectJump(ctx, target);
            }
        }
    }
}
