/*
 * Rebuilds data reached through the pointer stored at 0x203b330 and then shows it again. The
 * routine saves R4, R5 and the link register on the emulated stack, and passes that pointer plus
 * 24 to RestoreSavedWindows. It then copies 24 bytes from ROM address 0x80e1f18 into the 24-byte
 * entry selected by the word at offset 16. When the byte at offset 12 equals 2, it passes a job
 * count, raised to 1 if zero, together with the word at offset 20 to sub_8012D08. It ends with
 * ResetUnusedInputStruct and ShowWindows, then returns through the popped link register value.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8031A84(RecompContext ctx) {
            // Bit 0 is the Thumb state flag, so clearing it gives the address that the popped
            // value is compared against at the end.
            var return_address = ctx.R14 & ~1u;

            // Entry cycles are charged once here; if that reaches the next scheduled event, events
            // run before any emulated state changes.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Models PUSH {R4, R5, LR}: three words are stored upward from SP-12, so R4 sits
            // lowest and the saved LR highest, which matches the two-step pop at the end.
            var tmp0_14 = ctx.R13;
            var tmp1_14 = tmp0_14 - 12;
            Memory.Write32(tmp1_14, ctx.R4);
            Memory.Write32(tmp1_14 + 4, ctx.R5);
            Memory.Write32(tmp1_14 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1_14, 0x3);
            ctx.R13 = tmp0_14 - 12;
            // R4 keeps this address through the whole routine, and the word it points to is
            // reloaded each time it is needed.
            ctx.R4 = 0x203b330;
            // The full NZCV update mirrors a flag-setting ADDS; afterwards only R0, the first
            // argument to RestoreSavedWindows, is used.
            ctx.R0 = Loads.Word(ctx.R4, 0xf7d4f7d4);
            var tmp0_24 = ctx.R0;
            var tmp1_24 = (uint)24;
            var tmp2_24 = tmp0_24 + tmp1_24;
            ctx.N = (int)tmp2_24 < 0;
            ctx.Z = tmp2_24 == 0;
            ctx.C = tmp2_24 < tmp0_24;
            ctx.V = (((tmp0_24 ^ tmp2_24) & (tmp1_24 ^ tmp2_24)) & 0x80000000) != 0;
            ctx.R0 = tmp2_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set for Thumb. If the callee is unwinding,
            // execution continues here only when TryResumeAt accepts this point; otherwise this
            // routine returns at once.
            ctx.R14 = 0x8031A91;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8031A90)) { return; } }
            Scheduler.Cycles += 0x7 + CPUTiming.ROMFetch(6, 1, 2, 7, 2);
            // Computes base + 24 + index*24 with shifts and an add. For an index of 3: 3<<1 is 6,
            // plus 3 is 9, and 9<<3 is 72, so R1 ends at base + 96.
            ctx.R1 = Loads.Word(ctx.R4, 0x500050);
            ctx.R2 = Loads.Word(ctx.R1 + 16, 0x18801880);
            ctx.R0 = ctx.R2 << 1;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 + 24;
            // Two three-word load/store pairs copy 24 bytes from this ROM table into that entry.
            // R0 and R1 advance by 12 after each block, as LDMIA/STMIA writeback does.
            ctx.R0 = 0x80e1f18;
            var tmp2_51 = ctx.R0;
            var tmp3_51 = tmp2_51;
            ctx.R2 = Memory.Read32(tmp3_51, 0xc82cc82c);
            ctx.R3 = Memory.Read32(tmp3_51 + 4, 0xc82cc82c);
            ctx.R5 = Memory.Read32(tmp3_51 + 8, 0xc82cc82c);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp3_51, 0x3);
            ctx.R0 = tmp2_51 + 12;
            var tmp2_65 = ctx.R1;
            var tmp3_65 = tmp2_65;
            Memory.Write32(tmp3_65, ctx.R2);
            Memory.Write32(tmp3_65 + 4, ctx.R3);
            Memory.Write32(tmp3_65 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp3_65, 0x3);
            ctx.R1 = tmp2_65 + 12;
            var tmp2_75 = ctx.R0;
            var tmp3_75 = tmp2_75;
            ctx.R2 = Memory.Read32(tmp3_75, 0x68216821);
            ctx.R3 = Memory.Read32(tmp3_75 + 4, 0x68216821);
            ctx.R5 = Memory.Read32(tmp3_75 + 8, 0x68216821);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp3_75, 0x3);
            ctx.R0 = tmp2_75 + 12;
            var tmp2_89 = ctx.R1;
            var tmp3_89 = tmp2_89;
            Memory.Write32(tmp3_89, ctx.R2);
            Memory.Write32(tmp3_89 + 4, ctx.R3);
            Memory.Write32(tmp3_89 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp3_89, 0x3);
            ctx.R1 = tmp2_89 + 12;
            // The copy moved R1, so the base pointer is reloaded into it. The branch below runs
            // only when the byte at offset 12 equals 2.
            ctx.R1 = Loads.Word(ctx.R4, 0x28022802);
            ctx.R0 = Memory.Read8(ctx.R1 + 12, 0xd10ad10a);
            var tmp0_154 = ctx.R0;
            var tmp1_154 = (uint)2;
            var tmp2_154 = tmp0_154 - tmp1_154;
            ctx.N = (int)tmp2_154 < 0;
            ctx.Z = tmp2_154 == 0;
            ctx.C = tmp0_154 >= tmp1_154;
            ctx.V = (((tmp0_154 ^ tmp1_154) & (tmp0_154 ^ tmp2_154)) & 0x80000000) != 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The byte at offset 13 is the argument to CountJobsinDungeon, which returns its
                // result in R0.
                ctx.R0 = Memory.Read8(ctx.R1 + 13, 0xff8dff8d);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8031AB7;
                CountJobsinDungeon(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8031AB6)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                var tmp0_197 = ctx.R1;
                var tmp1_197 = (uint)0;
                var tmp2_197 = tmp0_197 - tmp1_197;
                ctx.N = (int)tmp2_197 < 0;
                ctx.Z = tmp2_197 == 0;
                ctx.C = tmp0_197 >= tmp1_197;
                ctx.V = (((tmp0_197 ^ tmp1_197) & (tmp0_197 ^ tmp2_197)) & 0x80000000) != 0;
                // A count of zero is replaced with 1, so sub_8012D08 always receives at least 1 as
                // its second argument; any nonzero count is passed unchanged.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    var tmp_214 = (uint)1;
                    ctx.N = (int)tmp_214 < 0;
                    ctx.Z = tmp_214 == 0;
                    ctx.R1 = tmp_214;
                }
                Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // The first argument is the word at offset 20, read through the stored pointer
                // again.
                ctx.R0 = Loads.Word(ctx.R4, 0xf7e1f7e1);
                ctx.R0 = Loads.Word(ctx.R0 + 20, 0xf921f921);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8031AC7;
                sub_8012D08(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8031AC6)) { return; } }
            }
            // Both paths meet here.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8031ACB;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8031ACA)) { return; } }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // Sets up ShowWindows with the structure address plus 24 and 1 in both R1 and R2. The
            // ADDS sets C and V, then the MOVS into R2 overwrites N and Z, so the final flags come
            // from both instructions.
            ctx.R0 = 0x203b330;
            ctx.R0 = Loads.Word(ctx.R0, 0x21012101);
            var tmp0_293 = ctx.R0;
            var tmp1_293 = (uint)24;
            var tmp2_293 = tmp0_293 + tmp1_293;
            ctx.C = tmp2_293 < tmp0_293;
            ctx.V = (((tmp0_293 ^ tmp2_293) & (tmp1_293 ^ tmp2_293)) & 0x80000000) != 0;
            ctx.R0 = tmp2_293;
            ctx.R1 = 0x1;
            var tmp_301 = (uint)1;
            ctx.N = (int)tmp_301 < 0;
            ctx.Z = tmp_301 == 0;
            ctx.R2 = tmp_301;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8031AD9;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(0x8031AD8)) { return; } }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 first, then the saved LR into R0, leaving SP 12 bytes higher and back
            // at its entry value.
            var tmp0_308 = ctx.R13;
            var tmp1_308 = tmp0_308;
            ctx.R4 = Memory.Read32(tmp1_308, 0x47004700);
            ctx.R5 = Memory.Read32(tmp1_308 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp1_308, 0x2);
            ctx.R13 = tmp0_308 + 8;
            var tmp0_310 = ctx.R13;
            var tmp1_310 = tmp0_310;
            ctx.R0 = Memory.Read32(tmp1_310, 0x0);
            ctx.R13 = tmp0_310 + 4;
            var tmp_310 = ctx.R0;
            // A normal return matches the entry link register and falls through. Any other target
            // inside this routine's own address range raises a jump error, and targets outside it
            // are dispatched through IndirectJump.
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_310, (tmp_310 & 1) != 0);
            if ((tmp_310 & ~1u) != return_address) {
                if ((tmp_310 & ~1u) >= 0x8031a86 && (tmp_310 & ~1u) < 0x8031ae8) { throw Recomp.JumpError("sub_8031A84", 0x8031ADC, tmp_310); }
                Recomp.IndirectJump(ctx, tmp_310);
            }
        }
    }
}
