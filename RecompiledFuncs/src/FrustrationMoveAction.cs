/*
 * Scans a signed-halfword table of 4-byte entries to choose a value, then calls sub_806F370_Async
 * with it, returning 1 or 0 based on a one-byte flag on the stack. Guest registers in ctx act as
 * arguments, R13 as the stack pointer into Memory, and R14 as the return address. The
 * first-argument pointer's word at offset 112 supplies the value compared against each entry. The
 * third argument goes to GetMoveType and, with the fourth, to GetDungeonExitReasonFromMoveOrItem;
 * both results are passed to sub_806F370_Async as stack arguments. Every block charges
 * Scheduler.Cycles, and pending events run whenever Cycles reaches NextEvent.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// On entry R0 to R3 hold four arguments. They are moved into R10, R9, R6 and R8 so they
        /// survive the calls below, and the R0 result is 1 or 0.
        /// </summary>
        public static void FrustrationMoveAction(RecompContext ctx)
        {
            // The entry return address, with its low bit cleared, is kept so the address popped at
            // exit can be checked against it.
            uint ra = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 4, 6, 0, 3);
            // Events are serviced before any guest state changes, so a handler sees the registers
            // exactly as the caller left them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint t0 = ctx.R13;
            // Five words (R4 to R7 and R14) are stored below the stack pointer, and R13 is lowered
            // only after the stores. SequentialSaving refunds the cheaper timing of consecutive
            // accesses.
            uint t1 = t0 - 20;
            Memory.Write32(t1 + 0, ctx.R4);
            Memory.Write32(t1 + 4, ctx.R5);
            Memory.Write32(t1 + 8, ctx.R6);
            Memory.Write32(t1 + 12, ctx.R7);
            Memory.Write32(t1 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t1, 5);
            ctx.R13 = t0 - 20;
            // R8 to R10 cannot be stored directly here, so they are copied into R5 to R7 first.
            // The exit path pops them into R3 to R5 and copies them back.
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
            // Reserves 28 bytes: offsets 0 to 20 hold six stack arguments for sub_806F370_Async,
            // and offset 24 is a one-byte flag.
            ctx.R13 = ctx.R13 - 28;
            ctx.R10 = ctx.R0;
            ctx.R9 = ctx.R1;
            ctx.R6 = ctx.R2;
            ctx.R8 = ctx.R3;
            ctx.R0 = 0;
            ctx.R1 = ctx.R13 + 24;
            // The flag byte at sp+24 starts at zero. Its address is the first stack argument of
            // the later call, and its final value decides the result.
            Memory.Write8(ctx.R1 + 0, (byte)ctx.R0);
            ctx.R0 = ctx.R10;
            // R1 is the word at offset 112 of the first argument. The signed halfword at offset 12
            // of that pointer is the value matched against the table.
            ctx.R1 = Loads.Word(ctx.R0 + 112U, 570434048U);
            // R5 is the chosen value and stays 1 when no entry matches. R2 counts entries passed
            // over.
            ctx.R5 = 1;
            ctx.R2 = 0;
            ctx.R4 = 135222764;
            ctx.R3 = 0;
            // Each entry is a signed halfword threshold followed by a signed halfword value. A
            // negative threshold ends the table.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 3675773719U);
            {
                uint t10 = ctx.R0;
                uint t11 = 0;
                uint t12 = t10 - t11;
                ctx.N = (int)t12 < 0;
                ctx.V = (((t10 ^ t11) & (t10 ^ t12)) & 0x8000_0000U) != 0;
            }
            // When the first threshold is already negative, the table counts as empty and the loop
            // is skipped, leaving R5 at 1.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
                ctx.R7 = 12;
                ctx.R3 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 1275415557U);
                ctx.R1 = ctx.R4;
                // R4 now holds the limit on R2, and R1 walks the table from its start.
                ctx.R4 = 998;
                while (true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R7 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3657947655U);
                    uint t13 = ctx.R3;
                    uint t14 = ctx.R0;
                    uint t15 = t13 - t14;
                    ctx.N = (int)t15 < 0;
                    ctx.V = (((t13 ^ t14) & (t13 ^ t15)) & 0x8000_0000U) != 0;
                    // A signed compare of R3 minus the threshold: N differing from V means R3 is
                    // below the threshold. For example, R3 = 50 passes over an entry (20, 40) but
                    // matches (60, 80).
                    if (ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = 2;
                        // On a match, R5 takes the halfword at offset 2 of the same entry, here
                        // 80.
                        ctx.R5 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0U);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 4;
                    // Advances to the next 4-byte entry and counts the one just passed over.
                    ctx.R2 = ctx.R2 + 1;
                    {
                        uint t36 = ctx.R2;
                        uint t37 = ctx.R4;
                        uint t38 = t36 - t37;
                        ctx.N = (int)t38 < 0;
                        ctx.Z = t38 == 0;
                        ctx.V = (((t36 ^ t37) & (t36 ^ t38)) & 0x8000_0000U) != 0;
                    }
                    // The signed greater-than test exits once R2 exceeds 998, so at most 999
                    // entries are inspected.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R7 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 3672890091U);
                    {
                        uint t39 = ctx.R0;
                        uint t40 = 0;
                        uint t41 = t39 - t40;
                        ctx.N = (int)t41 < 0;
                        ctx.V = (((t39 ^ t40) & (t39 ^ t41)) & 0x8000_0000U) != 0;
                    }
                    // A negative threshold in the next entry ends the scan with R5 unchanged.
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Copies the third argument into R0 as an add of zero, so N and Z follow the value
            // while C and V come out cleared.
            uint t16 = ctx.R6;
            uint t17 = 0;
            uint t18 = t16 + t17;
            ctx.N = (int)t18 < 0;
            ctx.Z = t18 == 0;
            ctx.C = t18 < t16;
            ctx.V = (((t16 ^ t18) & (t17 ^ t18)) & 0x8000_0000U) != 0;
            ctx.R0 = t18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591903U;
            GetMoveType(ctx);
            // If the callee left the runtime unwinding and TryResumeAt rejects the R14 value with
            // its low bit cleared, the method returns at once. The rest of its steps, including
            // the stack restore, are then skipped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591902U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            // Shifting left then logically right by 24 keeps only the low byte, zero-extended, so
            // 0x1234 becomes 0x34.
            ctx.R4 = ctx.R4 << 24;
            ctx.R4 = ctx.R4 >> 24;
            uint t20 = ctx.R6;
            uint t21 = 0;
            uint t22 = t20 + t21;
            ctx.N = (int)t22 < 0;
            ctx.Z = t22 == 0;
            ctx.C = t22 < t20;
            ctx.V = (((t20 ^ t22) & (t21 ^ t22)) & 0x8000_0000U) != 0;
            ctx.R0 = t22;
            ctx.R1 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591917U;
            GetDungeonExitReasonFromMoveOrItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591916U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 3, 3, 3, 0);
            ctx.R0 = ctx.R0 << 16;
            // Arithmetic shift by 16 sign-extends the low halfword, so 0xFFFF becomes 0xFFFFFFFF,
            // that is -1.
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R13 + 24;
            // Stack arguments: the flag address, the move type byte, the sign-extended exit
            // reason, 0, 1 and 0, at offsets 0 to 20.
            Memory.Write32(ctx.R13 + 0, ctx.R1);
            Memory.Write32(ctx.R13 + 4, ctx.R4);
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            ctx.R1 = 0;
            Memory.Write32(ctx.R13 + 12, ctx.R1);
            ctx.R0 = 1;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            Memory.Write32(ctx.R13 + 20, ctx.R1);
            // Register arguments: the first two original arguments, the table value R5, and 1 in
            // R3.
            ctx.R0 = ctx.R10;
            ctx.R1 = ctx.R9;
            uint t28 = ctx.R5;
            uint t29 = 0;
            uint t30 = t28 + t29;
            ctx.C = t30 < t28;
            ctx.V = (((t28 ^ t30) & (t29 ^ t30)) & 0x8000_0000U) != 0;
            ctx.R2 = t30;
            uint t31 = 1;
            ctx.N = (int)t31 < 0;
            ctx.Z = t31 == 0;
            ctx.R3 = t31;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134591951U;
            sub_806F370_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134591950U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = ctx.R13 + 24;
            ctx.R2 = 0;
            ctx.R0 = ctx.R1;
            // Rereads the flag after the call and inverts it into R2: zero becomes 1, and any
            // nonzero byte becomes 0.
            ctx.R0 = Memory.Read8(ctx.R0 + 0, 3506491648U);
            {
                uint t32 = ctx.R0;
                uint t33 = 0;
                uint t34 = t32 - t33;
                ctx.N = (int)t34 < 0;
                ctx.Z = t34 == 0;
                ctx.C = t32 >= t33;
                ctx.V = (((t32 ^ t33) & (t32 ^ t34)) & 0x8000_0000U) != 0;
            }
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint t35 = 1;
                ctx.N = (int)t35 < 0;
                ctx.Z = t35 == 0;
                ctx.R2 = t35;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 4, 1, 3);
            // The inverted flag is written back and reloaded as the return value in R0.
            Memory.Write8(ctx.R1 + 0, (byte)ctx.R2);
            ctx.R0 = ctx.R13 + 24;
            ctx.R0 = Memory.Read8(ctx.R0 + 0, 3157834808U);
            // Unwinds in reverse order of the prologue: the 28-byte frame first, then the three
            // saved high registers, then R4 to R7.
            ctx.R13 = ctx.R13 + 28;
            {
                uint t54 = ctx.R13;
                uint t55 = t54;
                ctx.R3 = Memory.Read32(t55 + 0, 1184974497U);
                ctx.R4 = Memory.Read32(t55 + 4, 1184974497U);
                ctx.R5 = Memory.Read32(t55 + 8, 1184974497U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t55, 3);
                ctx.R13 = t54 + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                uint t56 = ctx.R13;
                uint t57 = t56;
                ctx.R4 = Memory.Read32(t57 + 0, 1191724808U);
                ctx.R5 = Memory.Read32(t57 + 4, 1191724808U);
                ctx.R6 = Memory.Read32(t57 + 8, 1191724808U);
                ctx.R7 = Memory.Read32(t57 + 12, 1191724808U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t57, 4);
                ctx.R13 = t56 + 16;
            }
            {
                uint t58 = ctx.R13;
                uint t59 = t58;
                // The saved R14 is popped into R1 rather than used directly, so the exit goes
                // through the jump check below.
                ctx.R1 = Memory.Read32(t59 + 0, 0U);
                ctx.R13 = t58 + 4;
            }
            {
                uint npc2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(npc2, (npc2 & 1) != 0);
                // A popped address equal to the entry return address is an ordinary return, so the
                // method just ends. Any other target is dispatched through IndirectJump.
                if ((npc2 & ~1u) != ra)
                {
                    // Unsigned subtraction makes addresses below 0x805B53E wrap to large values,
                    // so this single compare throws only for targets in the 0xB4 bytes starting
                    // there.
                    if ((npc2 & ~1u) - 0x805B53EU < 0xB4U) throw Recomp.JumpError(nameof(FrustrationMoveAction), 0x0805B5F0U, npc2);
                    Recomp.IndirectJump(ctx, npc2);
                }
            }
        }
    }
}
