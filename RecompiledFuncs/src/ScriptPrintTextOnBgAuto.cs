/*
 * Four Thumb routines run against a shared register context: each reads arguments from ctx
 * registers, keeps the stack pointer R13 and guest memory in step with its pushes and pops,
 * charges cycles to the global scheduler and leaves its result in R0. ScriptPrintTextOnBgAuto
 * checks a text pointer, then either sets the textbox type and prints through
 * ScriptPrintTextInternal, or calls ScriptClearTextbox. sub_809AFAC reports whether a word reached
 * through 0x03001B64 equals 4, and sub_809AFC8 repacks its arguments for sub_809B028. sub_809AFFC
 * calls sub_809B18C with a stack slot and may store a 0/1 flag from it; each method returns by
 * popping its saved return address.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ScriptPrintTextOnBgAuto(LibRecomp.RecompContext ctx) {
            // The entry return address with bit 0 cleared; the final pop is compared against it to
            // decide between a plain C# return and an indirect jump.
            uint lr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced once on entry, before any guest memory is
            // touched.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint spAddr = sp - 8;
            AGBModern.Memory.Write32(spAddr, ctx.R4);
            AGBModern.Memory.Write32(spAddr + 4, ctx.R14);
            // The two pushed words are consecutive, so SequentialSaving is taken back from the
            // cycle count just charged.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(spAddr, 2);
            ctx.R13 = sp - 8;
            // R4 keeps the text pointer from R1 across the calls below, because R1 is reused for
            // their arguments.
            ctx.R4 = ctx.R1;
            bool printed = false;
            {
                uint tmp_0 = ctx.R4; // cmp r4, 0x00
                uint tmp_1 = 0u - (uint)(0);
                uint tmp_2 = tmp_0 - tmp_1;
                ctx.N = unchecked((int)tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.C = tmp_0 >= (uint)(0);
                ctx.V = unchecked((((int)tmp_0 ^ 0) & (int)(tmp_0 ^ tmp_2)) < 0);
            }
            // A zero pointer skips both the read and the print and falls through to
            // ScriptClearTextbox.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Only the first byte is checked, so an empty string (first byte 0) is handled
                // like a null pointer.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R4, 0xD010D010); // ldrb r0, [r4]
                {
                    uint tmp_0 = ctx.R0; // cmp r0, 0x00
                    uint tmp_1 = 0u - (uint)(0);
                    uint tmp_2 = tmp_0 - tmp_1;
                    ctx.N = unchecked((int)tmp_2) < 0;
                    ctx.Z = tmp_2 == 0;
                    ctx.C = tmp_0 >= (uint)(0);
                    ctx.V = unchecked((((int)tmp_0 ^ 0) & (int)(tmp_0 ^ tmp_2)) < 0);
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 3u;
                    ctx.R1 = 1u;
                    {
                        // ANDing R1 with itself leaves it at 1 and only refreshes N and Z.
                        uint tmp_0 = ctx.R1;
                        uint tmp_1 = tmp_0 & ctx.R1;
                        ctx.N = unchecked((int)tmp_1) < 0;
                        ctx.Z = tmp_1 == 0;
                        ctx.R1 = tmp_1;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the resume address with bit 0 set, the Thumb return form;
                    // TryResumeAt below takes the same address with that bit cleared.
                    ctx.R14 = 0x0809AF83u;
                    Funcs.SetTextboxType(ctx);
                    // While an unwind is in progress and cannot resume at this point, the method
                    // stops at once and leaves the rest of its steps undone.
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809AF82)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                    ctx.R0 = 0x03001B64u;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x22012201u);
                    ctx.R0 = ctx.R0 + 12;
                    ctx.R2 = 1u;
                    // 0 - 1 wraps to 0xFFFFFFFF, so R2 is -1 for the call.
                    ctx.R2 = 0u - ctx.R2;
                    ctx.R1 = 101u;
                    {
                        uint tmp_0 = ctx.R4; // add r3, r4, 0x00
                        uint tmp_1 = 0u;
                        uint tmp_2 = tmp_0 + tmp_1;
                        ctx.N = unchecked((int)tmp_2) < 0;
                        ctx.Z = tmp_2 == 0;
                        ctx.C = tmp_2 < tmp_0;
                        ctx.V = unchecked((((int)tmp_0 ^ (int)tmp_2) & (int)(tmp_1 ^ tmp_2)) < 0);
                        ctx.R3 = tmp_2;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0809AF95u;
                    Funcs.ScriptPrintTextInternal(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809AF94)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Marks that the print path ran, so the clear call below is skipped and R0
                    // keeps the print call's result.
                    printed = true;
                }
            }
            // Reached for a null pointer or an empty string.
            if (!printed) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0809AFA1u;
                Funcs.ScriptClearTextbox(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809AFA0)) return;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // With the shift right below, R0 keeps only its low byte, e.g. 0x00000123 becomes
            // 0x23.
            ctx.R0 = ctx.R0 << 24;
            {
                uint tmp_0 = ctx.R0 >> 24; // lsrs r0, r0, 24
                uint tmp_1 = tmp_0;
                ctx.N = unchecked((int)tmp_1) < 0;
                ctx.Z = tmp_1 == 0;
                ctx.C = (ctx.R0 & 0x00800000) != 0;
                ctx.R0 = tmp_1;
            }
            {
                uint tmp_0 = ctx.R13; // pop {r4, r1}
                uint tmp_1 = tmp_0;
                // The stack slot written from R4 on entry is restored into R4.
                ctx.R4 = AGBModern.Memory.Read32(tmp_1, 0x47084708);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint tmp_0 = ctx.R13;
                uint tmp_1 = tmp_0;
                // R1 receives the slot that held R14 on entry, so it equals lr unless that slot
                // changed in memory.
                ctx.R1 = AGBModern.Memory.Read32(tmp_1, 0x00000000);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint r = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r, (r & 1) != 0);
                // A matching address means the caller's own call site is the target, so the method
                // simply returns.
                if ((r & ~1U) != lr) {
                    // Unsigned subtraction covers the window 0x0809AF6E to 0x0809AFA9 in one
                    // compare: 0x0809AF80 gives 0x12 and throws, while an address below the start
                    // wraps to a large value and goes to IndirectJump.
                    if ((r & ~1U) - 0x0809AF6E < 0x3C) {
                        throw LibRecomp.Recomp.JumpError("ScriptPrintTextOnBgAuto", 0x0809AFA8, r);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r);
                }
            }
        }
        public static void sub_809AFAC(LibRecomp.RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 2, 2, 2, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            AGBModern.Memory.Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // R1 is the default result 0, replaced by 1 only when the loaded word equals 4.
            ctx.R1 = 0u;
            ctx.R0 = 0x03001B64u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x28042804u);
            // Two loads: first the pointer stored at 0x03001B64, then the word it points to.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xD100D100u);
            {
                uint tmp_0 = ctx.R0;
                uint tmp_1 = 4u;
                uint tmp_2 = tmp_0 - tmp_1;
                // Only Z is needed, since the branch below tests equality with 4 alone.
                ctx.Z = tmp_2 == 0;
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                uint tmp_0 = ctx.R1; // add r0, r1, 0x00 ; copy r1 to r0
                uint tmp_1 = 0u;
                uint tmp_2 = tmp_0 + tmp_1;
                ctx.N = unchecked((int)tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.C = tmp_2 < tmp_0;
                ctx.V = unchecked((((int)tmp_0 ^ (int)tmp_2) & (int)(tmp_1 ^ tmp_2)) < 0);
                ctx.R0 = tmp_2;
            }
            {
                // Only R14 was pushed, so the single pop returns it in R1 for the jump check.
                uint tmp_0 = ctx.R13; // pop {r1}
                uint tmp_1 = tmp_0;
                ctx.R1 = AGBModern.Memory.Read32(tmp_1, 0x00000000);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint r = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != lr) {
                    // The guarded window here is 0x0809AFAE up to 0x0809AFC7.
                    if ((r & ~1U) - 0x0809AFAE < 0x1A) {
                        throw LibRecomp.Recomp.JumpError("sub_809AFAC", 0x0809AFC0, r);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r);
                }
            }
        }
        public static void sub_809AFC8(LibRecomp.RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(13, 3, 3, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint spAddr = sp - 12;
            AGBModern.Memory.Write32(spAddr, ctx.R4);
            AGBModern.Memory.Write32(spAddr + 4, ctx.R5);
            AGBModern.Memory.Write32(spAddr + 8, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(spAddr, 3);
            ctx.R13 = sp - 12;
            // Eight more bytes hold the two stack arguments for sub_809B028, written below.
            ctx.R13 = ctx.R13 - 8;
            ctx.R5 = ctx.R1;
            ctx.R1 = ctx.R2;
            ctx.R0 = ctx.R0 << 24;
            // R0 keeps only its low byte.
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = ctx.R1 << 16;
            // Arithmetic shift sign-extends the low halfword: 0x0000FFFF becomes 0xFFFFFFFF (-1),
            // while 0x1234 stays 0x1234.
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R4 = 0x081160E8u;
            ctx.R2 = 0u - ctx.R0;
            ctx.R2 = ctx.R2 | ctx.R0;
            // R2 becomes 1 when the byte in R0 is nonzero and 0 otherwise: for 5, -5 is
            // 0xFFFFFFFB, OR 5 gives 0xFFFFFFFF, and bit 31 is 1; for 0 both parts are 0.
            ctx.R2 = ctx.R2 >> 31;
            // The sign-extended halfword goes to [sp] and the entry R3 to [sp+4], as the fifth and
            // sixth arguments.
            AGBModern.Memory.Write32(ctx.R13, ctx.R1);
            AGBModern.Memory.Write32(ctx.R13 + 4, ctx.R3);
            ctx.R0 = ctx.R4;
            ctx.R1 = 0u;
            {
                // R3 takes the entry R1 saved in R5, so the register arguments are 0x081160E8, 0,
                // the 0/1 flag and that value.
                uint tmp_0 = ctx.R5; // add r3, r5, 0x00
                uint tmp_1 = 0u;
                uint tmp_2 = tmp_0 + tmp_1;
                ctx.N = unchecked((int)tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.C = tmp_2 < tmp_0;
                ctx.V = unchecked((((int)tmp_0 ^ (int)tmp_2) & (int)(tmp_1 ^ tmp_2)) < 0);
                ctx.R3 = tmp_2;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809AFEFu;
            Funcs.sub_809B028(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809AFEE)) return;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the two argument words before popping the saved registers.
            ctx.R13 = ctx.R13 + 8;
            {
                uint tmp_0 = ctx.R13; // pop {r4, r5, r0}
                uint tmp_1 = tmp_0;
                ctx.R4 = AGBModern.Memory.Read32(tmp_1, 0x47004700);
                ctx.R5 = AGBModern.Memory.Read32(tmp_1 + 4, 0x47004700);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp_1, 2);
                ctx.R13 = tmp_0 + 8;
            }
            {
                uint tmp_0 = ctx.R13;
                uint tmp_1 = tmp_0;
                // R0 ends up holding the return address, so whatever sub_809B028 left in R0 is not
                // passed back.
                ctx.R0 = AGBModern.Memory.Read32(tmp_1, 0x00000000);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint r = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != lr) {
                    // The guarded window here is 0x0809AFCA up to 0x0809AFFB.
                    if ((r & ~1U) - 0x0809AFCA < 0x32) {
                        throw LibRecomp.Recomp.JumpError("sub_809AFC8", 0x0809AFF4, r);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r);
                }
            }
        }
        public static void sub_809AFFC(LibRecomp.RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint spAddr = sp - 8;
            AGBModern.Memory.Write32(spAddr, ctx.R4);
            AGBModern.Memory.Write32(spAddr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(spAddr, 2);
            ctx.R13 = sp - 8;
            // Reserves one word of local stack, whose address is passed to sub_809B18C as R0.
            ctx.R13 = ctx.R13 - 4;
            {
                uint tmp_0 = ctx.R0; // add r4, r0, 0x00 ; copy r0 to r4
                uint tmp_1 = 0u;
                uint tmp_2 = tmp_0 + tmp_1;
                ctx.N = unchecked((int)tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.C = tmp_2 < tmp_0;
                ctx.V = unchecked((((int)tmp_0 ^ (int)tmp_2) & (int)(tmp_1 ^ tmp_2)) < 0);
                // R4 keeps the entry R0 across the call; it is used as a byte destination and may
                // be zero.
                ctx.R4 = tmp_2;
            }
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0809B009u;
            Funcs.sub_809B18C(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0809B008)) return;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            // The low byte of sub_809B18C's result is kept in R2 and becomes this method's return
            // value.
            ctx.R2 = ctx.R0 >> 24;
            {
                uint tmp_0 = ctx.R4;
                ctx.Z = tmp_0 == 0;
            }
            // With a zero pointer nothing is stored and only the byte result is returned.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0u;
                // Reads the local word at [sp]; if it equals 1 the byte stored through R4 is 1,
                // for any other value it is 0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13, 0xD100D100u); // ldr r0, [r13]
                {
                    uint tmp_0 = ctx.R0;
                    uint tmp_1 = 1u;
                    uint tmp_2 = tmp_0 - tmp_1;
                    ctx.Z = tmp_2 == 0;
                }
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                AGBModern.Memory.Write8(ctx.R4, (byte)ctx.R1);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            {
                uint tmp_0 = ctx.R2; // add r0, r2, 0x00 ; copy r2 to r0
                uint tmp_1 = 0u;
                uint tmp_2 = tmp_0 + tmp_1;
                ctx.N = unchecked((int)tmp_2) < 0;
                ctx.Z = tmp_2 == 0;
                ctx.C = tmp_2 < tmp_0;
                ctx.V = unchecked((((int)tmp_0 ^ (int)tmp_2) & (int)(tmp_1 ^ tmp_2)) < 0);
                ctx.R0 = tmp_2;
            }
            // Frees the local word so that R13 points at the saved R4 again.
            ctx.R13 = ctx.R13 + 4;
            {
                uint tmp_0 = ctx.R13; // pop {r4, r1}
                uint tmp_1 = tmp_0;
                ctx.R4 = AGBModern.Memory.Read32(tmp_1, 0x47084708);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint tmp_0 = ctx.R13;
                uint tmp_1 = tmp_0;
                ctx.R1 = AGBModern.Memory.Read32(tmp_1, 0x00000000);
                ctx.R13 = tmp_0 + 4;
            }
            {
                uint r = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(r, (r & 1) != 0);
                if ((r & ~1U) != lr) {
                    // The guarded window here is 0x0809AFFE up to 0x0809B025.
                    if ((r & ~1U) - 0x0809AFFE < 0x28) {
                        throw LibRecomp.Recomp.JumpError("sub_809AFFC", 0x0809B024, r);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, r);
                }
            }
        }
    }
}
