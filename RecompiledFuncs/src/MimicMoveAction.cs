/*
 * Copies qualifying halfword values from four 8-byte entries of the second argument's data into
 * the first argument's data, then shows one of two messages depending on whether any were copied.
 * Both arguments are reached through the pointer word at offset 112. Each entry is taken only when
 * its byte has bit 0 set, MoveRequiresCharging returns zero in its low byte, the value is not one
 * of five excluded constants, and its byte has bit 4 set. SubstitutePlaceholderStringTags runs
 * before either message. When something was copied, a byte flag at offset 251 is also set. The R0
 * result is 1 if any value was copied and 0 otherwise.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void MimicMoveAction(RecompContext ctx)
        {
            // The entry return address without its low bit, checked against the popped address at
            // the end.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(10, 4, 5, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t0 = ctx.R13;
            uint t1 = t0 - 20;
            // Saves R4 to R7 and R14, then R8 to R10 through R5 to R7. The exit restores them in
            // reverse.
            Memory.Write32(t1 + 0, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 12, ctx.R7);
            Memory.Write32(t1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            ctx.R13 = t0 - 20;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint t2 = ctx.R13;
            uint t3 = t2 - 12;
            Memory.Write32(t3 + 0, ctx.R5);
            Memory.Write32(t3 + 4, ctx.R6);
            Memory.Write32(t3 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t3, 3);
            ctx.R13 = t2 - 12;
            // Reserves one word at sp+0 as the result slot, starting at zero.
            ctx.R13 = ctx.R13 - 4;
            ctx.R6 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R0 = 0;
            Memory.Write32(ctx.R13, ctx.R0);
            // R8 is the first argument's pointer at offset 112. R0 is the second argument's
            // pointer at offset 112, and the entries begin 280 bytes past it.
            ctx.R1 = Loads.Word(ctx.R6 + 112U, 1179207241U);
            ctx.R8 = ctx.R1;
            ctx.R1 = ctx.R9;
            ctx.R0 = Loads.Word(ctx.R1 + 112U, 1226983714U);
            ctx.R5 = 0;
            // R10 holds 327 as the first excluded value, and 327 minus 47 gives the start offset
            // 280.
            ctx.R1 = 327;
            ctx.R10 = ctx.R1;
            ctx.R1 = ctx.R1 - 47;
            ctx.R4 = ctx.R0 + ctx.R1;
            // R7 counts down from 3 and the loop exits when it drops below zero, so exactly four
            // entries are visited: at offsets 280, 288, 296 and 304.
            ctx.R7 = 3;
            while (true)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Bit 0 of the entry's first byte gates all further work on that entry.
                ctx.R1 = Memory.Read8(ctx.R4 + 0, 1074282504U);
                ctx.R0 = 1;
                ctx.R0 = ctx.R0 & ctx.R1;
                uint r0_2 = ctx.R0;
                ctx.Z = r0_2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // The entry's halfword at offset 2 goes to MoveRequiresCharging in R1, with
                    // the first argument in R0.
                    ctx.R1 = Loads.Halfword(ctx.R4 + 2U, 4160550908U);
                    uint t4 = ctx.R6;
                    uint t5 = 0;
                    uint t6 = t4 + t5;
                    ctx.N = (int)t6 < 0;
                    ctx.Z = t6 == 0;
                    ctx.C = t6 < t4;
                    ctx.V = (((t4 ^ t6) & (t5 ^ t6)) & 0x8000_0000U) != 0;
                    ctx.R0 = t6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134591647U;
                    MoveRequiresCharging(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591646U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts: shifting left by 24 leaves zero
                    // exactly when that byte is zero, and only then does the entry continue.
                    ctx.R0 = ctx.R0 << 24;
                    uint r0_3 = ctx.R0;
                    ctx.Z = r0_3 == 0;
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // The same halfword is reread into R2, because R2 is what gets stored if
                        // all checks pass.
                        ctx.R2 = Loads.Halfword(ctx.R4 + 2U, 1162888528U);
                        ctx.R0 = ctx.R2;
                        // Five equality tests in a row; matching any of 327, 229, 138, 40 or 17
                        // skips the entry.
                        uint t7 = ctx.R0 - ctx.R10;
                        ctx.Z = t7 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint t8 = ctx.R0 - 229;
                            ctx.Z = t8 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint t9 = ctx.R0 - 138;
                                ctx.Z = t9 == 0;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    uint t10 = ctx.R0 - 40;
                                    ctx.Z = t10 == 0;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        uint t11 = ctx.R0 - 17;
                                        ctx.Z = t11 == 0;
                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                            // The first byte is read again, and bit 4 (mask 16)
                                            // must also be set for the value to be copied.
                                            ctx.R1 = Memory.Read8(ctx.R4 + 0, 1074282504U);
                                            ctx.R0 = 16;
                                            ctx.R0 = ctx.R0 & ctx.R1;
                                            uint r0_4 = ctx.R0;
                                            ctx.Z = r0_4 == 0;
                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                                                // Stores at R8 + 378 + 2 × R5, using 189 shifted
                                                // left once for 378. R5 both indexes the next
                                                // halfword slot and counts the copies, so with two
                                                // earlier copies the store lands at offset 382.
                                                ctx.R1 = ctx.R5 << 1;
                                                ctx.R0 = 189;
                                                ctx.R0 = ctx.R0 << 1;
                                                ctx.R0 = ctx.R0 + ctx.R8;
                                                ctx.R0 = ctx.R0 + ctx.R1;
                                                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                                                ctx.R5 = ctx.R5 + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Steps to the next 8-byte entry whether or not the current one was copied.
                ctx.R4 = ctx.R4 + 8;
                ctx.R7 = ctx.R7 - 1;
                {
                    uint t56 = ctx.R7;
                    uint t57 = 0;
                    uint t58 = t56 - t57;
                    ctx.N = (int)t58 < 0;
                    ctx.V = (((t56 ^ t57) & (t56 ^ t58)) & 0x8000_0000U) != 0;
                }
                // The signed less-than-zero test on R7 ends the loop after the fourth entry.
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Arguments for SubstitutePlaceholderStringTags: a fixed address in R0, the first
            // argument in R1, and 0 in R2.
            ctx.R0 = 33742744;
            uint t12 = ctx.R6;
            uint t13 = 0;
            uint t14 = t12 + t13;
            ctx.C = t14 < t12;
            ctx.V = (((t12 ^ t14) & (t13 ^ t14)) & 0x8000_0000U) != 0;
            ctx.R1 = t14;
            uint t15 = 0;
            ctx.N = (int)t15 < 0;
            ctx.Z = t15 == 0;
            ctx.R2 = t15;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591719U;
            SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591718U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint r5_2 = ctx.R5;
            ctx.Z = r5_2 == 0;
            // With no values copied, only the message word loaded from address 135257344 is shown,
            // and the result slot keeps its zero.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135257344;
                ctx.R2 = Loads.Word(ctx.R0, 1179207241U);
                uint t22 = ctx.R6;
                uint t23 = 0;
                uint t24 = t22 + t23;
                ctx.N = (int)t24 < 0;
                ctx.Z = t24 == 0;
                ctx.C = t24 < t22;
                ctx.V = (((t22 ^ t24) & (t23 ^ t24)) & 0x8000_0000U) != 0;
                ctx.R0 = t24;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134591781U;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                // As after every call here, a failed resume during unwinding returns at once and
                // leaves the frame in place.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591780U)) return;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // When at least one value was copied, the byte at offset 251 of the first
                // argument's pointer is set to 1 if it is still zero.
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 251;
                ctx.R0 = Memory.Read8(ctx.R1 + 0, 3506557185U);
                uint t17 = ctx.R0;
                ctx.Z = t17 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 1;
                    Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 135257316;
                // This branch shows the message word loaded from 135257316, passing the first and
                // second arguments in R0 and R1.
                ctx.R2 = Loads.Word(ctx.R0, 1179207241U);
                uint t18 = ctx.R6;
                uint t19 = 0;
                uint t20 = t18 + t19;
                ctx.N = (int)t20 < 0;
                ctx.Z = t20 == 0;
                ctx.C = t20 < t18;
                ctx.V = (((t18 ^ t20) & (t19 ^ t20)) & 0x8000_0000U) != 0;
                ctx.R0 = t20;
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134591749U;
                TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591748U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                uint t21 = 1;
                ctx.N = (int)t21 < 0;
                ctx.Z = t21 == 0;
                ctx.R0 = t21;
                // Writes 1 into the result slot, so the method reports that something was copied.
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 1, 3);
            // Loads the result slot into R0 and frees it before the saved registers are popped.
            ctx.R0 = Loads.Word(ctx.R13, 3157834808U);
            ctx.R13 = ctx.R13 + 4;
            {
                uint t55 = ctx.R13;
                uint t56 = t55;
                // The popped values pass through R3 to R5 into R8 to R10, then R4 to R7 are
                // restored.
                ctx.R3 = Memory.Read32(t56 + 0, 1184974497U);
                ctx.R4 = Memory.Read32(t56 + 4, 1184974497U);
                ctx.R5 = Memory.Read32(t56 + 8, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t56, 3);
                ctx.R13 = t55 + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint t57 = ctx.R13;
                uint t58 = t57;
                ctx.R4 = Memory.Read32(t58 + 0, 1191724808U);
                ctx.R5 = Memory.Read32(t58 + 4, 1191724808U);
                ctx.R6 = Memory.Read32(t58 + 8, 1191724808U);
                ctx.R7 = Memory.Read32(t58 + 12, 1191724808U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t58, 4);
                ctx.R13 = t57 + 16;
            }
            {
                uint t59 = ctx.R13;
                uint t60 = t59;
                // The saved R14 comes back in R1 and becomes the jump target.
                ctx.R1 = Memory.Read32(t60 + 0, 0U);
                ctx.R13 = t59 + 4;
            }
            {
                uint npc2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(npc2, (npc2 & 1) != 0);
                // A target equal to the entry return address is an ordinary return. Any other
                // target is dispatched through IndirectJump.
                if ((npc2 & ~1u) != ra)
                {
                    // The unsigned subtraction throws only for targets within the 0xD6 bytes from
                    // 0x805B466, since lower addresses wrap to large values.
                    if ((npc2 & ~1u) - 0x805B466U < 0xD6U) throw Recomp.JumpError(nameof(MimicMoveAction), 0x0805B534U, npc2);
                    Recomp.IndirectJump(ctx, npc2);
                }
            }
        }
    }
}
