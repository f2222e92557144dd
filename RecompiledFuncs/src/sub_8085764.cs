/*
 * Walks 16 word entries found through the pointer stored at 0x203B418, at offset 0x1358C from it.
 * For each entry that EntityIsValid accepts, it follows the entry's word at +112. When the byte at
 * +164 of that object equals 2, it calls HandleFaint_Async with the entry, 519 and a pointer to a
 * 116-byte stack buffer. That buffer is first handed to sub_80457DC. R4, R5 and the return address
 * are pushed on the guest stack on entry and popped before returning through the saved address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_8085764(RecompContext ctx)
        {
            // Return address with the Thumb bit cleared. It is compared at the end so that an
            // ordinary return leaves the C# method instead of going through IndirectJump.
            uint restoreAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events run once the cycle count reaches the next event time. The
            // same check starts each loop pass.
            if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp496 = ctx.R13;
            // Pushes R4, R5 and R14 in ascending address order below SP. SP then moves down 12,
            // and another 116 bytes are reserved for a local buffer.
            uint ea452 = (uint)(sp496 - 12);
            Memory.Write32(ea452, ctx.R4);
            Memory.Write32(ea452+4, ctx.R5);
            Memory.Write32(ea452+8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea452, 3);
            ctx.R13 = (uint)(sp496 - 12);
            ctx.R13 = ctx.R13 - 116;
            // R0 points at the 116-byte buffer for sub_80457DC.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. If an unwind is in progress after the
            // call, execution continues only when TryResumeAt accepts the matching even address;
            // otherwise this method exits.
            ctx.R14 = 0x808576F;
            Funcs.sub_80457DC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808576E)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R5 is the loop index and survives the calls inside the loop.
            ctx.R5 = 0;
            while(true) {
                Scheduler.Cycles += 4+CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A0E4A0E);
                // Entry address = base + 0x1358C + index * 4. For example, index 3 adds 12.
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 0x1358C;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7BFF7BF);
                uint op452 = ctx.R4;
                // Adding zero copies R4 into R0 and sets N and Z from it, while C and V come out
                // clear.
                uint op585 = (uint)0;
                uint sum626 = (uint)(op452 + op585);
                ctx.N = (int)sum626 < 0;
                ctx.Z = sum626 == 0;
                ctx.C = sum626 < op452;
                ctx.V = (int)((op452 ^ sum626) & (op585 ^ sum626)) < 0;
                ctx.R0 = sum626;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8085785;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085784)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low 8 bits of EntityIsValid's result count. Shifting left by 24 leaves
                // zero unless one of bits 0-7 is set.
                ctx.R0 = ctx.R0 << 24;
                uint masked452 = ctx.R0;
                ctx.Z = masked452 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2+CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Reads the byte at +164 of the object named by the entry's word at +112. Only
                    // the value 2 leads to the call.
                    ctx.R0 = Loads.Word(ctx.R4+112, 0x78007800);
                    ctx.R0 = ctx.R0 + 164;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD104D104);
                    uint op606 = ctx.R0-2;
                    ctx.Z = op606 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        uint op612 = ctx.R4;
                        uint op613 = 0;
                        uint sum654 = op612 + op613;
                        ctx.N = (int)sum654 < 0;
                        ctx.Z = sum654 == 0;
                        ctx.C = sum654 < op612;
                        ctx.V = (int)((op612 ^ sum654) & (op613 ^ sum654)) < 0;
                        ctx.R0 = sum654;
                        ctx.R1 = 519;
                        // R2 passes the same stack buffer that sub_80457DC received.
                        ctx.R2 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x808579F;
                        Funcs.HandleFaint_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808579E)) return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                uint op669 = ctx.R5;
                uint op670 = 15;
                // Signed comparison of the incremented index with 15. The break fires on
                // greater-than (Z clear and N equal to V), so indices 0 to 15 run. For example, R5
                // = 16 gives 1, with Z, N and V all clear, and the loop ends.
                uint sum702 = op669 - op670;
                ctx.N = (int)sum702 < 0;
                ctx.Z = sum702 == 0;
                ctx.C = op669 >= op670;
                ctx.V = (int)((op669 ^ op670) & (op669 ^ sum702)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 116-byte buffer, pops R4 and R5, then pops the saved R14 into R0, leaving
            // SP at its entry value.
            ctx.R13 = ctx.R13 + 116;
            uint ld716 = ctx.R13;
            uint ea719 = ld716;
            ctx.R4 = Memory.Read32(ea719, 0x47004700);
            ctx.R5 = Memory.Read32(ea719+4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea719, 2);
            ctx.R13 = (uint)(ld716+8);
            uint ld721 = ctx.R13;
            uint ea723 = ld721;
            ctx.R0 = Memory.Read32(ea723, 0xB418B418);
            ctx.R13 = (uint)(ld721+4);
            uint restoreTgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(restoreTgt, (restoreTgt & 1) != 0);
            // The unsigned subtraction turns the range test into one comparison. Targets below
            // 0x8085766 wrap to large values and pass, targets in the next 0x52 bytes throw, and
            // any other target goes to IndirectJump.
            if ((restoreTgt & ~1u) == restoreAddr) return;
            if (((restoreTgt & ~1u) - 0x8085766) < 0x52) throw Recomp.JumpError("sub_8085764", 0x80857AA, restoreTgt);
            Recomp.IndirectJump(ctx, restoreTgt);
        }
    }
}
