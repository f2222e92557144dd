/*
 * Serializes a fixed set of data into a 20-byte writer state kept on the stack, then leaves the
 * word at offset 8 of that state in R0. The data is read relative to words loaded from address
 * 33797264. The calls run in a fixed order: InitBitWriter, then WriteWonderMailBits over 20
 * records, then one-bit WriteBits calls for 57 bytes, then two wide WriteBits runs, then three
 * calls for each of 16 entries, and FinishBitSerializer last. Each of these calls gets the state
 * pointer in R0. Cycle costs accumulate in Scheduler.Cycles throughout. Pending events are handled
 * at entry and at the top of every loop pass, and after each call an unwinding in progress either
 * resumes here or makes the method return at once.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// On entry R0 and R1 are the two inputs, later forwarded to InitBitWriter as R1 and
            /// R2. R13 serves as the stack pointer and R14 holds the return address.
            /// </summary>
            public static void SaveMailInfo(RecompContext ctx)
            {
                // The entry return address is captured now, with bit 0 cleared, because R14 is
                // overwritten before every call; it is compared against the popped address at
                // exit.
                uint pc = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // Events are serviced before any work is done, so a pending event is never delayed
                // by this method's first stretch.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                {
                    // Pushes R4–R7 and R14 as five words below R13, lowest register at the lowest
                    // address: with R13 = 1000, R4 lands at 980, R14 at 996, and R13 becomes 980.
                    uint tmp_C10 = ctx.R13;
                    uint tmp_C00 = tmp_C10 - 20;
                    Memory.Write32(tmp_C00, ctx.R4);
                    Memory.Write32(tmp_C00 + 4, ctx.R5);
                    Memory.Write32(tmp_C00 + 8, ctx.R6);
                    Memory.Write32(tmp_C00 + 12, ctx.R7);
                    Memory.Write32(tmp_C00 + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_C00, 5);
                    ctx.R13 = tmp_C10 - 20;
                }
                // Reserves a further 20 bytes. R13..R13+19 is the writer state handed to every
                // callee in R0, and the saved registers now sit at R13+20..R13+39.
                ctx.R13 = ctx.R13 - 20;
                {
                    // Shuffles the inputs: R2 takes the old R1 and R1 takes the old R0 through an
                    // add of zero, so C and V come out false and N and Z follow the value.
                    ctx.R3 = ctx.R0;
                    ctx.R2 = ctx.R1;
                    ctx.R0 = ctx.R13;
                    uint tmp_BB0 = ctx.R3;
                    uint tmp_BC0 = 0;
                    uint tmp_BA0 = tmp_BB0 + tmp_BC0;
                    ctx.N = (int)tmp_BA0 < 0;
                    ctx.Z = tmp_BA0 == 0;
                    ctx.C = tmp_BA0 < tmp_BB0;
                    ctx.V = (int)(((tmp_BB0 ^ tmp_BA0) & (tmp_BC0 ^ tmp_BA0))) < 0;
                    ctx.R1 = tmp_BA0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets a fixed value before each call, so the caller's address survives
                    // only in pc and in the pushed word.
                    ctx.R14 = 134836457;
                    Funcs.InitBitWriter(ctx);
                    // If the callee is unwinding and execution cannot resume at this point, the
                    // method returns immediately and skips all remaining writes and the register
                    // restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80970e8u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                {
                    // R7 points at offset 16 of the state; that word is reused as a one-word
                    // buffer for the single-bit writes further down. R4–R7 carry the loop state
                    // across calls and are restored at exit.
                    ctx.R7 = ctx.R13 + 16;
                    ctx.R6 = 33797264;
                    ctx.R5 = 0;
                    // R4 = 3 gives four passes with R5 = 0, 20, 40, 60; the loop ends when the
                    // decrement makes R4 = -1. The next loop continues at offset 80.
                    ctx.R4 = 3;
                    while(true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // The base word is reloaded from R6 on every pass, and R1 = base + R5
                        // addresses the current 20-byte record.
                        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                        uint tmp_BD0 = ctx.R1;
                        uint tmp_BE0 = ctx.R5;
                        uint tmp_BF0 = tmp_BD0 + tmp_BE0;
                        ctx.N = (int)tmp_BF0 < 0;
                        ctx.Z = tmp_BF0 == 0;
                        ctx.C = tmp_BF0 < tmp_BD0;
                        ctx.V = (int)(((tmp_BD0 ^ tmp_BF0) & (tmp_BE0 ^ tmp_BF0))) < 0;
                        ctx.R1 = tmp_BF0;
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134836475;
                        Funcs.WriteWonderMailBits(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80970fau))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 20;
                        ctx.R4 = ctx.R4 - 1;
                        uint tmp_C20 = ctx.R4;
                        uint tmp_C30 = 0;
                        uint tmp_C40 = tmp_C20 - tmp_C30;
                        ctx.N = (int)tmp_C40 < 0;
                        ctx.V = (int)(((tmp_C20 ^ tmp_C30) & (tmp_C20 ^ tmp_C40))) < 0;
                        // After subtracting 0, V is always clear, so this exits exactly when R4
                        // has gone negative.
                        if ((ctx.N != ctx.V))
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                {
                    ctx.R6 = 33797264;
                    // R5 = 80 and R4 = 7 give eight passes over offsets 80, 100, …, 220.
                    ctx.R5 = 80;
                    ctx.R4 = 7;
                    while(true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                        uint tmp_C50 = ctx.R1;
                        uint tmp_C60 = ctx.R5;
                        uint tmp_C70 = tmp_C50 + tmp_C60;
                        ctx.N = (int)tmp_C70 < 0;
                        ctx.Z = tmp_C70 == 0;
                        ctx.C = tmp_C70 < tmp_C50;
                        ctx.V = (int)(((tmp_C50 ^ tmp_C70) & (tmp_C60 ^ tmp_C70))) < 0;
                        ctx.R1 = tmp_C70;
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134836499;
                        Funcs.WriteWonderMailBits(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8097112u))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 20;
                        ctx.R4 = ctx.R4 - 1;
                        uint tmp_C80 = ctx.R4;
                        uint tmp_C90 = 0;
                        uint tmp_CA0 = tmp_C80 - tmp_C90;
                        ctx.N = (int)tmp_CA0 < 0;
                        ctx.V = (int)(((tmp_C80 ^ tmp_C90) & (tmp_C80 ^ tmp_CA0))) < 0;
                        if ((ctx.N != ctx.V))
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                {
                    ctx.R6 = 33797264;
                    // Eight more passes over offsets 240…380, so the three loops cover 20
                    // consecutive 20-byte records, offsets 0 to 399 from the base word.
                    ctx.R5 = 240;
                    ctx.R4 = 7;
                    while(true)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                        uint tmp_CB0 = ctx.R1;
                        uint tmp_CC0 = ctx.R5;
                        uint tmp_CD0 = tmp_CB0 + tmp_CC0;
                        ctx.N = (int)tmp_CD0 < 0;
                        ctx.Z = tmp_CD0 == 0;
                        ctx.C = tmp_CD0 < tmp_CB0;
                        ctx.V = (int)(((tmp_CB0 ^ tmp_CD0) & (tmp_CC0 ^ tmp_CD0))) < 0;
                        ctx.R1 = tmp_CD0;
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134836523;
                        Funcs.WriteWonderMailBits(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809712au))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R5 = ctx.R5 + 20;
                        ctx.R4 = ctx.R4 - 1;
                        uint tmp_CE0 = ctx.R4;
                        uint tmp_CF0 = 0;
                        uint tmp_D00 = tmp_CE0 - tmp_CF0;
                        ctx.N = (int)tmp_D00 < 0;
                        ctx.V = (int)(((tmp_CE0 ^ tmp_CF0) & (tmp_CE0 ^ tmp_D00))) < 0;
                        if ((ctx.N != ctx.V))
                        {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R4 runs 0..55, and each pass reads the byte at base + 752 + R4, so offsets 752
                // to 807 are covered.
                ctx.R4 = 0;
                while(true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = 33797264;
                    ctx.R0 = Loads.Word(ctx.R0, 8978569);
                    ctx.R1 = 188;
                    // 188 << 2 = 752.
                    ctx.R1 = (ctx.R1 << 2);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // A nonzero byte is turned into 0xFFFFFFFF (1 negated) and a zero byte stays
                    // 0, so every byte becomes an all-ones or all-zero word.
                    ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                    uint tmp_D10 = ctx.R0;
                    ctx.Z = tmp_D10 == 0;
                    if ((ctx.Z == true))
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 1;
                        ctx.R0 = (uint)-ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    // Stores that word at R13+16, which R7 points at, then calls WriteBits with R1
                    // = R7 and a count of 1 in R2. This overwrites state offset 16 on each pass.
                    Memory.Write32(ctx.R13 + 16, ctx.R0);
                    ctx.R0 = ctx.R13;
                    uint tmp_D20 = ctx.R7;
                    uint tmp_D30 = 0;
                    uint tmp_D40 = tmp_D20 + tmp_D30;
                    ctx.C = tmp_D40 < tmp_D20;
                    ctx.V = (int)(((tmp_D20 ^ tmp_D40) & (tmp_D30 ^ tmp_D40))) < 0;
                    ctx.R1 = tmp_D40;
                    uint tmp_D50 = 1;
                    ctx.N = (int)tmp_D50 < 0;
                    ctx.Z = tmp_D50 == 0;
                    ctx.R2 = tmp_D50;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836567;
                    Funcs.WriteBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8097156u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                    uint tmp_D60 = ctx.R4;
                    uint tmp_D70 = 55;
                    uint tmp_D80 = tmp_D60 - tmp_D70;
                    ctx.N = (int)tmp_D80 < 0;
                    ctx.Z = tmp_D80 == 0;
                    ctx.V = (int)(((tmp_D60 ^ tmp_D70) & (tmp_D60 ^ tmp_D80))) < 0;
                    // Exits when R4 > 55 signed: after the pass with R4 = 55, R4 becomes 56 and
                    // the loop stops, giving 56 passes.
                    if (((ctx.Z == false) && (ctx.N == ctx.V)))
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                ctx.R0 = 33797264;
                ctx.R0 = Loads.Word(ctx.R0, 8978569);
                // 202 << 2 = 808, the byte immediately after the 56-byte run that ends at 807; it
                // goes through the same 0 / all-ones conversion and one-bit write.
                ctx.R1 = 202;
                ctx.R1 = (ctx.R1 << 2);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                uint tmp_D90 = ctx.R0;
                ctx.Z = tmp_D90 == 0;
                if ((ctx.Z == true))
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.R0 = (uint)-ctx.R0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                Memory.Write32(ctx.R13 + 16, ctx.R0);
                ctx.R0 = ctx.R13;
                uint tmp_DA0 = ctx.R7;
                uint tmp_DB0 = 0;
                uint tmp_DC0 = tmp_DA0 + tmp_DB0;
                ctx.C = tmp_DC0 < tmp_DA0;
                ctx.V = (int)(((tmp_DA0 ^ tmp_DC0) & (tmp_DB0 ^ tmp_DC0))) < 0;
                ctx.R1 = tmp_DC0;
                uint tmp_DD0 = 1;
                ctx.N = (int)tmp_DD0 < 0;
                ctx.Z = tmp_DD0 == 0;
                ctx.R2 = tmp_DD0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836605;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809717cu))
                {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 1, 1, 1, 1);
                // R4 is free once the byte loop is done and now holds the base address for the two
                // wide writes and the entry loop.
                ctx.R4 = 33797264;
                ctx.R1 = Loads.Word(ctx.R4, 4194368);
                // R1 = base word + (200 << 1) = base + 400, with count 160 << 1 = 320 in R2.
                ctx.R0 = 200;
                ctx.R0 = (ctx.R0 << 1);
                uint tmp_DE0 = ctx.R1;
                uint tmp_DF0 = ctx.R0;
                uint tmp_E00 = tmp_DE0 + tmp_DF0;
                ctx.V = (int)(((tmp_DE0 ^ tmp_E00) & (tmp_DF0 ^ tmp_E00))) < 0;
                ctx.R1 = tmp_E00;
                ctx.R2 = 160;
                uint tmp_E10 = (ctx.R2 << 1);
                ctx.N = (int)tmp_E10 < 0;
                ctx.Z = tmp_E10 == 0;
                // C takes bit 31 of 160 as the shift moves it out, so it is false here.
                ctx.C = (ctx.R2) >= (((uint)2147483648));
                ctx.R2 = (uint)(tmp_E10);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836625;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8097190u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 4194368);
                // R1 = base word + (220 << 1) = base + 440, with count 240 << 2 = 960 in R2.
                ctx.R0 = 220;
                ctx.R0 = (ctx.R0 << 1);
                uint tmp_E20 = ctx.R1;
                uint tmp_E30 = ctx.R0;
                uint tmp_E40 = tmp_E20 + tmp_E30;
                ctx.V = (int)(((tmp_E20 ^ tmp_E40) & (tmp_E30 ^ tmp_E40))) < 0;
                ctx.R1 = tmp_E40;
                ctx.R2 = 240;
                uint tmp_E50 = (ctx.R2 << 2);
                ctx.N = (int)tmp_E50 < 0;
                ctx.Z = tmp_E50 == 0;
                // For a shift by 2, C takes bit 30 of the original 240, which is false.
                ctx.C = (ctx.R2 & 1073741824u) != 0u;
                ctx.R2 = (uint)(tmp_E50);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836643;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80971a2u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R5 = 140 << 2 = 560 and R4 = 15 give 16 passes over 12-byte entries at offsets
                // 560…740. The last entry ends at 751, just before the byte run at 752.
                ctx.R6 = ctx.R4;
                ctx.R5 = 140;
                ctx.R5 = (ctx.R5 << 2);
                ctx.R4 = 15;
                while(true)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }
                    // Writes 32 from the entry's +8 word.
                    ctx.R1 = Loads.Word(ctx.R6, 822620424);
                    ctx.R1 = ctx.R1 + ctx.R5;
                    uint tmp_E60 = ctx.R1;
                    uint tmp_E70 = 8;
                    uint tmp_E80 = tmp_E60 + tmp_E70;
                    ctx.C = tmp_E80 < tmp_E60;
                    ctx.V = (int)(((tmp_E60 ^ tmp_E80) & (tmp_E70 ^ tmp_E80))) < 0;
                    ctx.R1 = tmp_E80;
                    ctx.R0 = ctx.R13;
                    uint tmp_E90 = 32;
                    ctx.N = (int)tmp_E90 < 0;
                    ctx.Z = tmp_E90 == 0;
                    ctx.R2 = tmp_E90;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836665;
                    Funcs.WriteBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80971b8u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    // Writes 24 from the entry's +4 word.
                    ctx.R1 = Loads.Word(ctx.R6, 822358276);
                    ctx.R1 = ctx.R1 + ctx.R5;
                    uint tmp_EA0 = ctx.R1;
                    uint tmp_EB0 = 4;
                    uint tmp_EC0 = tmp_EA0 + tmp_EB0;
                    ctx.C = tmp_EC0 < tmp_EA0;
                    ctx.V = (int)(((tmp_EA0 ^ tmp_EC0) & (tmp_EB0 ^ tmp_EC0))) < 0;
                    ctx.R1 = tmp_EC0;
                    ctx.R0 = ctx.R13;
                    uint tmp_ED0 = 24;
                    ctx.N = (int)tmp_ED0 < 0;
                    ctx.Z = tmp_ED0 == 0;
                    ctx.R2 = tmp_ED0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836679;
                    Funcs.WriteBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80971c6u))
                    {
                        return;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // Passes the entry's +0 address to WriteDungeonLocationBits, so each entry is
                    // handled in the order +8, +4, +0.
                    ctx.R1 = Loads.Word(ctx.R6, 1181238888);
                    uint tmp_EE0 = ctx.R1;
                    uint tmp_EF0 = ctx.R5;
                    uint tmp_F00 = tmp_EE0 + tmp_EF0;
                    ctx.N = (int)tmp_F00 < 0;
                    ctx.Z = tmp_F00 == 0;
                    ctx.C = tmp_F00 < tmp_EE0;
                    ctx.V = (int)(((tmp_EE0 ^ tmp_F00) & (tmp_EF0 ^ tmp_F00))) < 0;
                    ctx.R1 = tmp_F00;
                    ctx.R0 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134836689;
                    Funcs.WriteDungeonLocationBits(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80971d0u))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Steps to the next 12-byte entry; the exit test is the same signed R4 < 0
                    // check used by the record loops.
                    ctx.R5 = ctx.R5 + 12;
                    ctx.R4 = ctx.R4 - 1;
                    uint tmp_F10 = ctx.R4;
                    uint tmp_F20 = 0;
                    uint tmp_F30 = tmp_F10 - tmp_F20;
                    ctx.N = (int)tmp_F30 < 0;
                    ctx.Z = tmp_F30 == 0;
                    ctx.C = tmp_F10 >= tmp_F20;
                    ctx.V = (int)(((tmp_F10 ^ tmp_F20) & (tmp_F10 ^ tmp_F30))) < 0;
                    if ((ctx.N != ctx.V))
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134836703;
                // FinishBitSerializer receives the state last, after every field has been passed
                // in.
                Funcs.FinishBitSerializer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80971deu))
                {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                // The result is read from state offset 8 before the state area is released, and it
                // stays in R0 for the caller.
                ctx.R0 = Loads.Word(ctx.R13 + 8, 3169893616);
                // Unwinds the frame: drops the 20-byte state, restores R4–R7, then pops the return
                // address into R1. R13 ends 40 bytes above its value after the reservation, equal
                // to its value on entry.
                ctx.R13 = ctx.R13 + 20;
                uint tmp_F40 = ctx.R13;
                uint tmp_F50 = tmp_F40;
                ctx.R4 = Memory.Read32(tmp_F50, 1191724808);
                ctx.R5 = Memory.Read32(tmp_F50 + 4, 1191724808);
                ctx.R6 = Memory.Read32(tmp_F50 + 8, 1191724808);
                ctx.R7 = Memory.Read32(tmp_F50 + 12, 1191724808);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp_F50, 4);
                ctx.R13 = tmp_F40 + 16;
                uint tmp_F60 = ctx.R13;
                uint tmp_F70 = tmp_F60;
                ctx.R1 = Memory.Read32(tmp_F70, 3029382288);
                ctx.R13 = tmp_F60 + 4;
                uint tmp_F80 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_F80, (tmp_F80 & 1) != 0);
                // A popped address equal to the entry address, with bit 0 ignored, means a plain
                // return to the caller.
                if ((tmp_F80 & ~1u) != pc) {
                    // The unsigned subtraction wraps addresses below 0x80970da to huge values, so
                    // only 0x80970da..0x80971eb throw. For example, 0x80970d0 gives 0xFFFFFFF6,
                    // which fails the test and goes to IndirectJump.
                    if ((tmp_F80 & ~1u) - 0x80970dau < 274u) {
                        throw Recomp.JumpError("SaveMailInfo", 0x80971e6u, tmp_F80);
                    }
                    // Any other address is dispatched through IndirectJump with its full value,
                    // including bit 0.
                    Recomp.IndirectJump(ctx, tmp_F80);
                }
            }
        }
    }
}
