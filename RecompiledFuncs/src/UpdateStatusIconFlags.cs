/*
 * Runs three routines against a shared RecompContext register file (R0–R14 plus the N, Z, C and V
 * flags), adding timing to AGBModern.Scheduler.Cycles as each step runs and touching emulated
 * memory through Memory and Loads. UpdateStatusIconFlags takes an address in R0 and calls
 * EntityIsValid. When that returns a nonzero low byte, it builds a 32-bit mask in R3 from table
 * lookups and field tests on a record reached through R0+0x70, then stores the mask at that
 * record's offset 0x200. sub_8041AD0 and sub_8041AE0 load fixed values into R1 and R2, call
 * sub_804151C and leave R0 as the caller gave it. Each routine pushes its return address on the
 * emulated stack at entry and pops it at exit; if it differs from the R14 it was entered with, it
 * goes to Recomp.JumpError or Recomp.IndirectJump.
 */
namespace RecompiledFuncs
{
    using System;
    
    using System.Runtime.CompilerServices;
    
    using LibRecomp;
    
    using AGBModern;
    
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Expects R0 to hold a base address and R13 a valid emulated stack pointer. R4 is
            /// preserved across the call through the stack, and R0 holds the popped return address
            /// on exit. R1, R2 and R3 are left holding whatever the last step put there. The only
            /// store outside the stack is the 32-bit write to (word at R0+0x70)+0x200. It happens
            /// only when EntityIsValid leaves a nonzero low byte in R0; otherwise the routine just
            /// unwinds its stack.
            /// </summary>
            public static void UpdateStatusIconFlags(RecompContext ctx)
            {
                {
                    // Entry R14 with bit 0 cleared, kept so the epilogue can tell a plain return
                    // from a changed return address; for example, R14 = 0x08001235 gives addr =
                    // 0x08001234.
                    var addr = ctx.R14 & 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // Events are polled only here at entry, so the cycles added later in the body
                    // are seen by the scheduler at the next routine's entry check.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint sp = ctx.R13;
                    // Pushes R4 at sp-8 and the return address at sp-4, then lowers R13 by 8; the
                    // epilogue pops them in the same order, R4 first from the lower address.
                    Memory.Write32(sp - 8 + 0, (uint)ctx.R4);
                    Memory.Write32(sp - 8 + 4, (uint)ctx.R14);
                    AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(sp - 8, 2);
                    ctx.R13 = ctx.R13 - 8;
                    // Adding 0 copies R0 into R4 so the argument survives the EntityIsValid call,
                    // which may overwrite R0–R3; the flags it sets are overwritten before any test
                    // reads them.
                    uint op1 = ctx.R0;
                    uint op2 = 0;
                    uint result = op1 + op2;
                    ctx.N = (int) result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < op1;
                    ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                    ctx.R4 = (uint)result;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address handed to EntityIsValid with bit 0 set; the resume check
                    // below uses the same address with bit 0 cleared, 0x080418DC.
                    ctx.R14 = (uint)0x080418DD;
                    EntityIsValid(ctx);
                    // If the callee left the run unwinding and it cannot resume at the point after
                    // the call, this routine returns at once, leaving its two pushed words on the
                    // emulated stack.
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x080418DC)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 keeps only the low byte of EntityIsValid's result, so R0
                    // = 0x00000100 tests as zero and R0 = 0x00000001 as nonzero.
                    ctx.R0 = ctx.R0 << 24;
                    uint lop1 = ctx.R0; uint lop2 = 0;
                    uint lresult = lop1 - lop2;
                    ctx.N = (int) lresult < 0;
                    ctx.Z = lresult == 0;
                    ctx.C = lop1 >= lop2;
                    ctx.V = ((lop1 ^ lop2) & (lop1 ^ lresult)) >> 31 != 0;
                    // A zero low byte skips the whole mask build and store and goes straight to
                    // the epilogue; only the cycle counts for the skipped branch are added.
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        // R2 becomes the record base used by every later field read; all offsets
                        // below are relative to it.
                        ctx.R2 = (uint)Loads.Word(ctx.R4 + 0x70, 0x21012101);
                        // R3 is the mask accumulator and starts at 0. R1 = 1 is the default for
                        // the 0xA8 lookup decision, and R4 = 2 is the offset of the halfword read
                        // next.
                        ctx.R3 = (uint)0x00000000;
                        ctx.R1 = (uint)0x00000001;
                        ctx.R4 = (uint)0x00000002;
                        // Only Z is updated by this compare, and only Z is tested, so the branch
                        // depends purely on whether the signed halfword at R2+2 equals 0xB9.
                        ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R4, 0xD107D107);
                        uint result1 = ctx.R0 - (uint)0xB9;
                        ctx.Z = result1 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // Reached only when the halfword equals 0xB9. In that case the default
                            // R1 = 1 is replaced by a test of the byte at R2+0xA9.
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = (uint)(ctx.R0 + 0xA9);
                            ctx.R0 = Memory.Read8(ctx.R0, 0x40484048);
                            ctx.R1 = (uint)0x0000007F;
                            // R1 ends as 1 when the byte is anything but 0x7F, and 0 when it is
                            // 0x7F. For example, 0x10 ^ 0x7F = 0x6F, and -0x6F | 0x6F has bit 31
                            // set, giving 1. For 0x7F the XOR gives 0, and 0 | 0 shifted right by
                            // 31 gives 0.
                            ctx.R0 = ctx.R0 ^ ctx.R1;
                            ctx.R1 = (uint)0x00000000 - ctx.R0;
                            ctx.R1 = ctx.R1 | ctx.R0;
                            ctx.R1 = ctx.R1 >> 31;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint result6 = ctx.R1;
                        ctx.Z = result6 == 0;
                        // With R1 = 0 the first table lookup is skipped and R3 stays 0 going into
                        // the ORs below.
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 0, 3);
                            // Indexes a table of 4-byte words at 0x080F669C by the byte at
                            // R2+0xA8; byte 5 reads the word at 0x080F669C + 20 = 0x080F66B0. The
                            // result replaces R3 rather than being ORed in, which is safe only
                            // because R3 is still 0 here.
                            ctx.R1 = (uint)0x080F669C;
                            ctx.R0 = ctx.R2;
                            ctx.R0 = (uint)(ctx.R0 + 0xA8);
                            ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                            ctx.R3 = (uint)Loads.Word(ctx.R0, 0x1C101C10);
                        }
                        // The cycle cost of the twelve straight-line lookups below is added in one
                        // step before any of them runs.
                        AGBModern.Scheduler.Cycles += 37 + CPUTiming.ROMFetch(39, 12, 37, 0, 37);
                        // Each group of seven lines reads an index byte at R2+offset, multiplies
                        // it by 4, reads the word at table base + index*4 and ORs it into R3. For
                        // example, index byte 3 at R2+0xAC reads 0x080F66B4 + 12 = 0x080F66C0.
                        // Index bytes are unsigned 0–255, so no group reads below its base.
                        ctx.R1 = (uint)0x080F66B4;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xAC);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x495D495D);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F66C8;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xB0);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x495A495A);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F66E8;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xBC);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49574957);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F6708;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xC0);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49544954);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F673C;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xC4);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49514951);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F6778;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xC8);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x494E494E);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F6788;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xD0);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x494B494B);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F6794;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xDC);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49484948);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F67A8;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xE0);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49454945);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F67B4;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xE4);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x49424942);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F67C4;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xE8);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x493F493F);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        ctx.R1 = (uint)0x080F67D4;
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xEC);
                        ctx.R0 = Memory.Read8(ctx.R0, 0x18401840);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x1C101C10);
                        ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        // A nonzero byte at R2+0xF4 adds bit 24 (0x80 << 17 = 0x01000000) to the
                        // mask.
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xF4);
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD002D002);
                        uint result7 = ctx.R0;
                        ctx.Z = result7 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (uint)0x00000080;
                            ctx.R0 = ctx.R0 << 17;
                            ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // A nonzero byte at R2+0xF5 adds bit 25 (0x80 << 18 = 0x02000000).
                        ctx.R0 = ctx.R2;
                        ctx.R0 = (uint)(ctx.R0 + 0xF5);
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD002D002);
                        uint result8 = ctx.R0;
                        ctx.Z = result8 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = (uint)0x00000080;
                            ctx.R0 = ctx.R0 << 18;
                            ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The 0x2000 test on the halfwords at R2+0x10 and R2+0xE runs only when
                        // the byte at R2+6 is zero.
                        ctx.R0 = Memory.Read8(ctx.R2 + 6, 0xD10CD10C);
                        uint result11 = ctx.R0;
                        ctx.Z = result11 == 0;
                        if (!ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = (uint)0x00000010;
                            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R0, 0xDA00DA00);
                            uint op44 = ctx.R1; uint op45 = 0;
                            uint result15 = op44 - op45;
                            ctx.N = (int) result15 < 0;
                            ctx.V = ((op44 ^ op45) & (op44 ^ result15)) >> 31 != 0;
                            // Comparing with 0 leaves V false, so this test is just "R1 is
                            // non-negative"; a negative value takes the other branch and gets 3
                            // added.
                            if (ctx.N == ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = (uint)ctx.R1 + 3;
                            }
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // Adding 3 before an arithmetic shift by 2 makes the division by 4
                            // round toward zero. For example, -5 becomes -2, and -2 >> 2 = -1,
                            // which equals -5/4 truncated; 7 gives 7 >> 2 = 1.
                            ctx.R1 = (uint)((int)ctx.R1 >> 2);
                            ctx.R4 = (uint)0x0000000E;
                            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R4, 0xDD02DD02);
                            uint op46 = ctx.R1; uint op47 = ctx.R0;
                            uint result16 = op46 - op47;
                            ctx.N = (int) result16 < 0;
                            ctx.Z = result16 == 0;
                            ctx.V = ((op46 ^ op47) & (op46 ^ result16)) >> 31 != 0;
                            // The skip condition is signed "less than or equal", so bit 13 (0x80
                            // << 6 = 0x2000) is added only when the quartered value at R2+0x10 is
                            // strictly greater than the signed halfword at R2+0xE. For example,
                            // 40/4 = 10 against 9 sets it, and 36/4 = 9 against 9 does not.
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = (uint)0x00000080;
                                ctx.R0 = ctx.R0 << 6;
                                ctx.R3 = (uint)ctx.R3 | ctx.R0;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                        // Reads a pointer stored at 0x0203B418 and tests the byte at that pointer
                        // + 0x676. That byte gates a second way to set the same 0x2000 bit.
                        ctx.R0 = (uint)0x0203B418;
                        ctx.R0 = (uint)Loads.Word(ctx.R0, 0x18401840);
                        ctx.R1 = (uint)0x00000676;
                        ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD009D009);
                        uint result19 = ctx.R0;
                        ctx.Z = result19 == 0;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = (uint)(ctx.R0 + 0x60);
                            ctx.R1 = Memory.Read8(ctx.R0, 0x40084008);
                            ctx.R0 = (uint)0x00000001;
                            // Only bit 0 of the byte at R2+0x60 matters; when it is set, 0x2000 is
                            // ORed in, which changes nothing if the earlier test already set it.
                            ctx.R0 = ctx.R0 & ctx.R1;
                            uint lresult83 = ctx.R0;
                            ctx.Z = lresult83 == 0;
                            if (ctx.Z)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = (uint)0x00000080;
                                ctx.R0 = ctx.R0 << 6;
                                ctx.R3 = (uint)ctx.R3 | ctx.R0;
                            }
                        }
                        // setFlag decides whether bit 26 is added. It starts true and is cleared
                        // only when every comparison in the nested chain below passes.
                        bool setFlag = true;
                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = (uint)Loads.Word(ctx.R2 + 0x2C, 0xDD20DD20);
                        uint op52 = ctx.R0; uint op53 = (uint)0x000000FF;
                        uint result28 = op52 - op53;
                        ctx.N = (int) result28 < 0;
                        ctx.Z = result28 == 0;
                        ctx.V = ((op52 ^ op53) & (op52 ^ result28)) >> 31 != 0;
                        // Each level continues only when its value is signed-greater than the
                        // threshold, and any level at or below it leaves setFlag true. The four
                        // words at 0x2C–0x38 must each exceed 0xFF. For example, 0x100 passes and
                        // 0xFF stops the chain; a word with bit 31 set counts as negative and also
                        // stops it.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = (uint)Loads.Word(ctx.R2 + 0x30, 0xDD1DDD1D);
                            uint op54 = ctx.R0; uint op55 = (uint)0x000000FF;
                            uint result29 = op54 - op55;
                            ctx.N = (int) result29 < 0;
                            ctx.Z = result29 == 0;
                            ctx.V = ((op54 ^ op55) & (op54 ^ result29)) >> 31 != 0;
                            if (ctx.Z || ctx.N != ctx.V)
                            {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = (uint)Loads.Word(ctx.R2 + 0x34, 0xDD1ADD1A);
                                uint op56 = ctx.R0; uint op57 = (uint)0x000000FF;
                                uint result30 = op56 - op57;
                                ctx.N = (int) result30 < 0;
                                ctx.Z = result30 == 0;
                                ctx.V = ((op56 ^ op57) & (op56 ^ result30)) >> 31 != 0;
                                if (ctx.Z || ctx.N != ctx.V)
                                {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = (uint)Loads.Word(ctx.R2 + 0x38, 0xDD17DD17);
                                    uint op58 = ctx.R0; uint op59 = (uint)0x000000FF;
                                    uint result31 = op58 - op59;
                                    ctx.N = (int) result31 < 0;
                                    ctx.Z = result31 == 0;
                                    ctx.V = ((op58 ^ op59) & (op58 ^ result31)) >> 31 != 0;
                                    if (ctx.Z || ctx.N != ctx.V)
                                    {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R4 = (uint)0x0000001C;
                                        // The next six levels need the signed halfwords at 0x1C,
                                        // 0x1E, 0x20, 0x22, 0x24 and 0x26 each to exceed 9; a
                                        // value of 9 or less at any of them leaves setFlag true.
                                        ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R4, 0xDD13DD13);
                                        uint op62 = ctx.R0; uint op63 = (uint)0x00000009;
                                        uint result34 = op62 - op63;
                                        ctx.N = (int) result34 < 0;
                                        ctx.Z = result34 == 0;
                                        ctx.V = ((op62 ^ op63) & (op62 ^ result34)) >> 31 != 0;
                                        if (ctx.Z || ctx.N != ctx.V)
                                        {
                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                            ctx.R1 = (uint)0x0000001E;
                                            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xDD0FDD0F);
                                            uint op64 = ctx.R0; uint op65 = (uint)0x00000009;
                                            uint result35 = op64 - op65;
                                            ctx.N = (int) result35 < 0;
                                            ctx.Z = result35 == 0;
                                            ctx.V = ((op64 ^ op65) & (op64 ^ result35)) >> 31 != 0;
                                            if (ctx.Z || ctx.N != ctx.V)
                                            {
                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                ctx.R4 = (uint)0x00000020;
                                                ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R4, 0xDD0BDD0B);
                                                uint op66 = ctx.R0; uint op67 = (uint)0x00000009;
                                                uint result36 = op66 - op67;
                                                ctx.N = (int) result36 < 0;
                                                ctx.Z = result36 == 0;
                                                ctx.V = ((op66 ^ op67) & (op66 ^ result36)) >> 31 != 0;
                                                if (ctx.Z || ctx.N != ctx.V)
                                                {
                                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                }
                                                else
                                                {
                                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                    ctx.R1 = (uint)0x00000022;
                                                    ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xDD07DD07);
                                                    uint op68 = ctx.R0; uint op69 = (uint)0x00000009;
                                                    uint result37 = op68 - op69;
                                                    ctx.N = (int) result37 < 0;
                                                    ctx.Z = result37 == 0;
                                                    ctx.V = ((op68 ^ op69) & (op68 ^ result37)) >> 31 != 0;
                                                    if (ctx.Z || ctx.N != ctx.V)
                                                    {
                                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                    }
                                                    else
                                                    {
                                                        AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                        ctx.R4 = (uint)0x00000024;
                                                        ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R4, 0xDD03DD03);
                                                        uint op70 = ctx.R0; uint op71 = (uint)0x00000009;
                                                        uint result38 = op70 - op71;
                                                        ctx.N = (int) result38 < 0;
                                                        ctx.Z = result38 == 0;
                                                        ctx.V = ((op70 ^ op71) & (op70 ^ result38)) >> 31 != 0;
                                                        if (ctx.Z || ctx.N != ctx.V)
                                                        {
                                                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                        }
                                                        else
                                                        {
                                                            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                                            ctx.R1 = (uint)0x00000026;
                                                            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R1, 0xDC02DC02);
                                                            uint op72 = ctx.R0; uint op73 = (uint)0x00000009;
                                                            uint result39 = op72 - op73;
                                                            ctx.N = (int) result39 < 0;
                                                            ctx.Z = result39 == 0;
                                                            ctx.V = ((op72 ^ op73) & (op72 ^ result39)) >> 31 != 0;
                                                            // Reached only after all four words passed and the
                                                            // first five halfwords passed; if the halfword at
                                                            // 0x26 is also above 9, bit 26 stays clear.
                                                            if (!ctx.Z && ctx.N == ctx.V)
                                                            {
                                                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                                setFlag = false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        if (setFlag)
                        {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // 0x80 << 19 = 0x04000000.
                            ctx.R0 = (uint)0x00000080;
                            ctx.R0 = ctx.R0 << 19;
                            ctx.R3 = (uint)ctx.R3 | ctx.R0;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                        // R4 = 0x80 << 2 = 0x200, so the full flag-setting add leaves R0 = R2 +
                        // 0x200 as the store address.
                        ctx.R4 = (uint)0x00000080;
                        ctx.R4 = ctx.R4 << 2;
                        {
                            var __a = ctx.R2; var __b = ctx.R4; var __r = (uint)__a + (uint)__b;
                            ctx.N = (uint)__r >= 0x80000000; ctx.Z = __r == 0; ctx.C = (ulong)__a + (ulong)__b > 0xFFFFFFFFUL;
                            ctx.V = ((__a ^ __r) & (__b ^ __r)) >= 0x80000000U;
                            ctx.R0 = (uint)__r;
                        }
                        // The mask replaces the whole word at R2+0x200, so a bit set there earlier
                        // is cleared whenever this pass does not set it again.
                        Memory.Write32(ctx.R0, ctx.R3);
                    }
                    AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                    // Pops R4 and then the saved return address, into R0 rather than R14. R0's
                    // earlier value is lost, and R13 ends 8 higher, back at its entry value.
                    ctx.R4 = Memory.Read32((uint)ctx.R13, 0x47004700);
                    ctx.R13 = (uint)(ctx.R13 + 0x4);
                    ctx.R0 = Memory.Read32((uint)ctx.R13, 0);
                    ctx.R13 = (uint)(ctx.R13 + 0x4);
                    // Adds the cost of the jump to the popped address. Bit 0 of the target is
                    // passed as a separate flag, and the whole value, bit 0 included, is passed to
                    // IndirectJump.
                    uint mopTmp5 = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles((uint)mopTmp5, (mopTmp5 & 1) == 1);
                    // When the popped address, with bit 0 cleared, matches the entry R14, the C#
                    // return below ends the routine as a normal return to the caller.
                    if ((ctx.R0 & 0xFFFFFFFE) != addr)
                    {
                        // The unsigned subtraction makes one compare check the window [0x080418D6,
                        // 0x080418D6 + 0x1FA) = [0x080418D6, 0x08041AD0); any target below the
                        // start wraps to a huge value and fails. A changed return address inside
                        // that window is rejected with JumpError.
                        if ((ctx.R0 & 0xFFFFFFFE) - (uint)0x080418D6 < 0x1FA) { throw Recomp.JumpError("UpdateStatusIconFlags", (uint)0x08041A90, mopTmp5); }
                        // Any other changed return address is handed to IndirectJump with bit 0
                        // intact, and this method returns once that call comes back.
                        Recomp.IndirectJump(ctx, (uint)mopTmp5);
                    }
                    return;
                }
            }
            /// <summary>
            /// Pushes only R14, sets R1 = 0x144 and R2 = 1, and calls sub_804151C with the caller's
            /// R0 unchanged. It then pops the return address into R0, so on exit R0 holds that
            /// address and not sub_804151C's result. R13 ends where it started.
            /// </summary>
            public static void sub_8041AD0(RecompContext ctx)
            {
                {
                    var addr = ctx.R14 & 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint sp = ctx.R13;
                    Memory.Write32(sp - 4 + 0, (uint)ctx.R14);
                    ctx.R13 = ctx.R13 - 4;
                    // 0xA2 << 1 = 0x144. C is bit 31 of 0xA2, which is 0, and N and Z are both
                    // false; these flags are what sub_804151C sees on entry.
                    ctx.R1 = (uint)0x000000A2;
                    uint op1 = ctx.R1; uint shift_op1 = ctx.R1; uint op2 = 1;
                    uint result45 = op1 << (int)op2;
                    ctx.N = (int) result45 < 0;
                    ctx.Z = result45 == 0;
                    ctx.C = ((shift_op1 >> (0x20 - (int)(uint)op2)) & 0x1) != 0;
                    ctx.R1 = result45;
                    // R2 = 1 is the second fixed argument; only N and Z are updated here, so C
                    // keeps its value from the shift.
                    uint op3 = 1;
                    ctx.N = (int) op3 < 0;
                    ctx.Z = op3 == 0;
                    ctx.R2 = op3;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address handed to sub_804151C with bit 0 set; the resume check uses
                    // 0x08041ADC, the same address with bit 0 cleared.
                    ctx.R14 = (uint)0x08041ADD;
                    sub_804151C(ctx);
                    // If sub_804151C leaves the run unwinding and resuming after the call fails,
                    // this routine returns without popping its saved word.
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x08041ADC)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // Pops the return address pushed at entry into R0.
                    ctx.R0 = Memory.Read32((uint)ctx.R13, 0xB500B500);
                    ctx.R13 = (uint)(ctx.R13 + 0x4);
                    uint mopTmp6 = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles((uint)mopTmp6, (mopTmp6 & 1) == 1);
                    if ((ctx.R0 & 0xFFFFFFFE) != addr)
                    {
                        // The window [0x08041AD2, 0x08041AD2 + 0xE) = [0x08041AD2, 0x08041AE0)
                        // rejects a changed return address inside it with JumpError; any other
                        // changed one goes to IndirectJump.
                        if ((ctx.R0 & 0xFFFFFFFE) - (uint)0x08041AD2 < 0xE) { throw Recomp.JumpError("sub_8041AD0", (uint)0x08041ADE, mopTmp6); }
                        Recomp.IndirectJump(ctx, (uint)mopTmp6);
                    }
                    return;
                }
            }
            /// <summary>
            /// Has the same shape as sub_8041AD0: push R14, call sub_804151C with the caller's R0
            /// and R2 = 1, pop the return address into R0 and return. The only argument that
            /// differs is R1, which is 0x143 here instead of 0x144.
            /// </summary>
            public static void sub_8041AE0(RecompContext ctx)
            {
                {
                    var addr = ctx.R14 & 0xFFFFFFFE;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint sp = ctx.R13;
                    Memory.Write32(sp - 4 + 0, (uint)ctx.R14);
                    ctx.R13 = ctx.R13 - 4;
                    // R1 is loaded directly without touching flags. Only N and Z are then set,
                    // from the value 1 moved into R2, so C and V reach sub_804151C as the caller
                    // left them.
                    ctx.R1 = (uint)0x00000143;
                    uint op1 = 1;
                    ctx.N = (int) op1 < 0;
                    ctx.Z = op1 == 0;
                    ctx.R2 = op1;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Return address 0x08041AEB carries bit 0; the resume check after the call
                    // uses 0x08041AEA.
                    ctx.R14 = (uint)0x08041AEB;
                    sub_804151C(ctx);
                    // Returns at once when unwinding cannot resume after the call, leaving the
                    // pushed word on the emulated stack.
                    if(Recomp.IsUnwinding && !Recomp.TryResumeAt((uint)0x08041AEA)) return;
                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read32((uint)ctx.R13, 0);
                    ctx.R13 = (uint)(ctx.R13 + 0x4);
                    uint mopTmp7 = ctx.R0; AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles((uint)mopTmp7, (mopTmp7 & 1) == 1);
                    if ((ctx.R0 & 0xFFFFFFFE) != addr)
                    {
                        // The window [0x08041AE2, 0x08041AE2 + 0x12) = [0x08041AE2, 0x08041AF4)
                        // rejects a changed return address inside it with JumpError. Targets
                        // outside that window go to IndirectJump, and a match with the entry R14
                        // just returns.
                        if ((ctx.R0 & 0xFFFFFFFE) - (uint)0x08041AE2 < 0x12) { throw Recomp.JumpError("sub_8041AE0", (uint)0x08041AEC, mopTmp7); }
                        Recomp.IndirectJump(ctx, (uint)mopTmp7);
                    }
                    return;
                }
            }
        }
    }
}
