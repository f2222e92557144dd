/*
 * Runs one routine against the shared context, treating R13 as a stack pointer: it saves R4–R7,
 * R14, R8 and R9 and reserves 0x60 bytes of scratch space. It then brackets its work between
 * CallPrepareTextbox_8008C54/sub_80073B8 and sub_80073E0, each given the word at offset 88 of the
 * structure whose address is stored at 0x203B320. In between it prints a string and a number, then
 * loops once per entry counted by that structure's halfword at 0x3e, filling a record at R13+8 and
 * passing it to CreateRescueTitle. Each step adds to Scheduler.Cycles, and after every call
 * TryResumeAt decides whether an unwind continues here.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_803092C(RecompContext ctx)
        {
            uint lhs, rhs, result;
            uint sp;
            uint ret;

            // The low bit is cleared so this value can be compared with the return address popped
            // at the end; a match means plain return to the C# caller.
            uint entry_pc = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + ROMFetch(2, 3, 4, 2, 1);
            // Pending scheduler events run before any guest work when the cycle count has reached
            // NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);

            // All five words are written below the old R13, and R13 is moved only afterwards, so
            // the store order matches the layout that the reads near the end expect.
            sp = ctx.R13 - 0x14;
            Write32(sp, ctx.R4);
            Write32(sp + 4, ctx.R5);
            Write32(sp + 8, ctx.R6);
            Write32(sp + 12, ctx.R7);
            Write32(sp + 16, ctx.R14);
            Scheduler.Cycles -= SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // R8 and R9 are staged through R6 and R7 so the second two-word block can save them;
            // the epilogue reverses this through R3 and R4.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;

            sp = ctx.R13 - 0x8;
            Write32(sp, ctx.R6);
            Write32(sp + 4, ctx.R7);
            Scheduler.Cycles -= SequentialSaving(sp, 2);
            ctx.R13 = sp;

            // The scratch area holds stack arguments at R13 and R13+4, and the per-entry record
            // from R13+8 up to R13+80.
            ctx.R13 -= 0x60;
            ctx.R7 = 0x203B320;
            // The first load follows the pointer stored at 0x203B320; the second reads offset 88
            // of the structure it points to.
            ctx.R0 = Word(ctx.R7, 4158191576u);
            ctx.R0 = Word(ctx.R0 + 88, 4186634634u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 carries the resume address with the low bit set; TryResumeAt gets the same
            // address with the low bit cleared.
            ctx.R14 = 0x8030941;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (IsUnwinding && !TryResumeAt(0x8030940)) return;

            Scheduler.Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Word(ctx.R7, 4158060502u);
            ctx.R0 = Word(ctx.R0 + 88, 4248370488u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030949;
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(0x8030948)) return;

            Scheduler.Cycles += 6 + ROMFetch(9, 2, 5, 2, 4);
            ctx.R1 = Word(ctx.R7, 809644098u);
            ctx.R0 = ctx.R1;
            ctx.R0 += 0x42;
            ctx.R2 = 0x0;
            // R4 is the signed halfword at offset 0x42 times 8, and R5 adds 10; for a halfword of
            // 2, R4 = 16 and R5 = 26.
            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R2, 472194085u);
            ctx.R4 <<= 3;
            ctx.R5 = ctx.R4;
            ctx.R5 += 0xa;
            // The word at offset 32 indexes a table of 4-byte entries at 0x80E086C; index 3 reads
            // the word at 0x80E0878.
            ctx.R2 = 0x80E086C;
            ctx.R0 = Word(ctx.R1 + 32, 411048064u);
            ctx.R0 <<= 2;
            ctx.R0 += ctx.R2;
            ctx.R2 = Word(ctx.R0, 536879104u);
            ctx.R3 = Word(ctx.R1 + 88, 2415955968u);
            ctx.R0 = 0x0;
            // The zero stored at R13 is the stack argument for PrintStringOnWindow.
            Write32(ctx.R13, ctx.R0);
            // Adding zero copies R5 into R0 while setting C and V as an add would; R1 is then set
            // to 0, leaving N clear and Z set.
            lhs = ctx.R5;
            rhs = 0;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            result = 0;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R1 = result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030971;
            Funcs.PrintStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x8030970)) return;

            Scheduler.Cycles += 4 + ROMFetch(11, 1, 4, 2, 3);
            // The number's position builds on the earlier R4: 8 × halfword + 4 + 8 × the byte at
            // 0xC2; with halfword 2 and byte 5 that is 16 + 4 + 40 = 60.
            ctx.R4 += 0x4;
            ctx.R3 = Word(ctx.R7, 818032834u);
            ctx.R0 = ctx.R3;
            ctx.R0 += 0xc2;
            ctx.R0 = Read8(ctx.R0, 405084197u);
            ctx.R0 <<= 3;
            ctx.R5 = ctx.R4 + ctx.R0;
            ctx.R0 = ctx.R3;
            ctx.R0 += 0x42;
            ctx.R1 = 0x0;
            // The value printed is the halfword at 0x42 plus one, so a stored 0 is shown as 1.
            ctx.R2 = SignedHalfword(ctx.R0 + ctx.R1, 537337863u);
            ctx.R2 += 1;
            ctx.R0 = 0x7;
            // The stack arguments here are 7 at R13 and the word at offset 88 at R13+4.
            Write32(ctx.R13, ctx.R0);
            ctx.R0 = Word(ctx.R3 + 88, 472390696u);
            Write32(ctx.R13 + 4, ctx.R0);
            lhs = ctx.R5;
            rhs = 0;
            result = lhs + rhs;
            ctx.C = result < lhs;
            ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
            ctx.R0 = result;
            ctx.R1 = 0x0;
            result = 1;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.R3 = result;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x803099B;
            Funcs.PrintNumOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x803099A)) return;

            Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
            // R6 counts entries from zero; the signed compare skips the whole loop when the
            // halfword at 0x3e is zero or negative.
            ctx.R6 = 0x0;
            ctx.R0 = Word(ctx.R7, 1585471104u);
            ctx.R2 = 0x3e;
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 3663190615u);
            lhs = ctx.R6;
            rhs = ctx.R0;
            result = lhs - rhs;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = lhs >= rhs;
            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // Before the loop, R9 keeps 0x203B320, R8 holds the constant 0 used for zero
                // stores, R7 points at the record and R5 at its status byte at R13+0x4b.
                ctx.R9 = ctx.R7;
                ctx.R8 = ctx.R6;
                ctx.R7 = ctx.R13 + 8;
                ctx.R5 = ctx.R13;
                ctx.R5 += 0x4b;
                while (true)
                {
                    Scheduler.Cycles += 4 + ROMFetch(5, 0, 5, 1, 4);
                    // Events are also checked at the top of every pass, so a long list still lets
                    // the scheduler run.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                    ctx.R3 = ctx.R9;
                    ctx.R1 = Word(ctx.R3, 809644098u);
                    ctx.R0 = ctx.R1;
                    ctx.R0 += 0x42;
                    ctx.R3 = 0x0;
                    // The byte offset is halfword(0x42) × halfword(0x40) + R6; with 1, 4 and R6 =
                    // 2 it is 6, so the byte at structure+6 is passed to GetMailatIndex.
                    ctx.R2 = SignedHalfword(ctx.R0 + ctx.R3, 587211520u);
                    ctx.R0 -= 2;
                    ctx.R3 = 0x0;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 427825536u);
                    // Multiply cycles are charged from the operand before the product is formed.
                    Scheduler.Cycles += Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                    ctx.R0 += ctx.R6;
                    lhs = ctx.R1;
                    rhs = ctx.R0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    ctx.R0 = Read8(ctx.R1, 4230872109u);
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80309CF;
                    Funcs.GetMailatIndex(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80309CE)) return;

                    Scheduler.Cycles += 2 + ROMFetch(5, 0, 1, 2, 1);
                    // The pointer returned by GetMailatIndex stays in R4 and is the base for the
                    // mail-derived record fields below.
                    ctx.R4 = ctx.R0;
                    ctx.R1 = ctx.R9;
                    ctx.R0 = Word(ctx.R1, 2432864514u);
                    ctx.R1 = Word(ctx.R0 + 88, 807677988u);
                    // The record's first word is the word at offset 88; GetMenuEntryYCoord then
                    // receives structure+0x24 and the entry index R6.
                    Write32(ctx.R13 + 8, ctx.R1);
                    ctx.R0 += 0x24;
                    lhs = ctx.R6;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80309E1;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (IsUnwinding && !TryResumeAt(0x80309E0)) return;

                    Scheduler.Cycles += 3 + ROMFetch(5, 7, 7, 6, 0);
                    // The Y coordinate returned lands at R13+80, the end of the record.
                    Write32(ctx.R13 + 80, ctx.R0);
                    ctx.R1 = ctx.R13 + 72;
                    ctx.R0 = 0x7;
                    // Record fields: 7 at R13+72, 0 at R13+0x4a and R13+76, mail+4 and mail+0x14
                    // at R13+16 and R13+20, the halfword at mail+12 at both R13+24 and R13+26, and
                    // 0 at R13+28.
                    Write8(ctx.R1, (byte)(ctx.R0));
                    ctx.R0 = ctx.R13;
                    ctx.R0 += 0x4a;
                    ctx.R2 = ctx.R8;
                    Write8(ctx.R0, (byte)(ctx.R2));
                    ctx.R0 = ctx.R13 + 76;
                    Write8(ctx.R0, (byte)(ctx.R2));
                    ctx.R0 = ctx.R4 + 4;
                    Write32(ctx.R13 + 16, ctx.R0);
                    ctx.R0 += 0x10;
                    Write32(ctx.R13 + 20, ctx.R0);
                    ctx.R0 = Halfword(ctx.R4 + 12, 2308999584u);
                    Write16(ctx.R7 + 16, (ushort)(ctx.R0));
                    ctx.R0 = Halfword(ctx.R4 + 12, 1966765370u);
                    Write16(ctx.R7 + 18, (ushort)(ctx.R0));
                    Write8(ctx.R7 + 20, (byte)(ctx.R2));
                    // R1 still points at R13+72, so subtracting 0x12 writes 5 to R13+54.
                    ctx.R1 -= 0x12;
                    ctx.R0 = 0x5;
                    Write8(ctx.R1, (byte)(ctx.R0));
                    ctx.R0 = Read8(ctx.R4, 3490697231u);

                    // The first byte of the mail entry chooses the status byte: 1 or 2 give 1, 4
                    // gives 3, 5 gives 4, and any other value leaves status at -1.
                    int status = -1;
                    lhs = ctx.R0;
                    rhs = 4;
                    result = lhs - rhs;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        status = 3;
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 4;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // Values above 4 reach this branch; only 5 sets a status.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            rhs = 5;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                status = 4;
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        else
                        {
                            // Values below 4 reach this branch; 3 exits here with no status.
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            lhs = ctx.R0;
                            rhs = 2;
                            result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V)
                            {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                                lhs = ctx.R0;
                                rhs = 1;
                                result = lhs - rhs;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.C = lhs >= rhs;
                                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                // Only 1 and 2 reach this branch; 0 fails the compare and keeps
                                // status at -1.
                                if (ctx.N != ctx.V)
                                {
                                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    status = 1;
                                }
                            }
                        }
                    }

                    // Without a status, the byte written comes from R8, which holds 0 throughout
                    // the loop.
                    if (status < 0)
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R3 = ctx.R8;
                        Write8(ctx.R5, (byte)(ctx.R3));
                    }
                    else
                    {
                        Scheduler.Cycles += ROMFetch(1, 1, 1, 0, 0);
                        result = (uint)status;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.R0 = result;
                        Write8(ctx.R5, (byte)(ctx.R0));
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // CreateRescueTitle receives the address of the record just filled at R13+8.
                    ctx.R0 = ctx.R13 + 8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8030A49;
                    Funcs.CreateRescueTitle(ctx);
                    if (IsUnwinding && !TryResumeAt(0x8030A48)) return;

                    Scheduler.Cycles += 2 + ROMFetch(3, 0, 2, 0, 2);
                    ctx.R6 += 0x1;
                    ctx.R1 = ctx.R9;
                    // The count at 0x3e is read again on every pass, so the loop ends as soon as
                    // R6 is no longer less than the current signed value.
                    ctx.R0 = Word(ctx.R1, 1585471104u);
                    ctx.R2 = 0x3e;
                    ctx.R0 = SignedHalfword(ctx.R0 + ctx.R2, 3685538732u);
                    lhs = ctx.R6;
                    rhs = ctx.R0;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
            // R7 was reused as the record pointer, so the structure address is loaded again from
            // the constant.
            ctx.R0 = 0x203B320;
            ctx.R0 = Word(ctx.R0, 4158060502u);
            ctx.R0 = Word(ctx.R0 + 88, 4240506048u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8030A61;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(0x8030A60)) return;

            Scheduler.Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            // Releasing the scratch space first puts R13 back on the saved R8/R9 pair; the restore
            // is the reverse of the two save blocks.
            ctx.R13 += 0x60;
            sp = ctx.R13;
            ctx.R3 = Read32(sp, 1184974497u);
            ctx.R4 = Read32(sp + 4, 1184974497u);
            Scheduler.Cycles -= SequentialSaving(sp, 2);
            ctx.R13 = sp + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191200512u);
            ctx.R5 = Read32(sp + 4, 1191200512u);
            ctx.R6 = Read32(sp + 8, 1191200512u);
            ctx.R7 = Read32(sp + 12, 1191200512u);
            Scheduler.Cycles -= SequentialSaving(sp, 4);
            ctx.R13 = sp + 16;
            sp = ctx.R13;
            // The saved R14 is popped into R0 and used as the return target.
            ctx.R0 = Read32(sp, 0);
            ctx.R13 = sp + 4;
            ret = ctx.R0;
            Scheduler.Cycles += JumpCycles(ret, (ret & 1) != 0);
            // A return target other than the entry address is followed through IndirectJump, after
            // the check below.
            if ((ret & ~1u) != entry_pc)
            {
                // The unsigned subtraction matches targets from 0x803092E up to but not including
                // 0x8030A74, which raise JumpError instead of jumping.
                if ((ret & ~1u) - 0x803092E < 326) throw JumpError(nameof(sub_803092C), 0x8030A6C, ret);
                IndirectJump(ctx, ret);
            }
        }
    }
}
