/*
 * Runs a routine on the shared RecompContext registers and memory. It returns 0 in R0 when
 * GetNumberOfFilledInventorySlots reports none. Otherwise it makes sure a 0xF4-byte block exists
 * behind a fixed pointer word, fills its fields from the four arguments and a fixed table, builds
 * a menu on it, and returns 1. Each instruction group adds its cost to Scheduler.Cycles. Before
 * every nested call, R14 is set to a return address, and the method stops if Recomp is unwinding
 * and cannot resume there.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_801A5D8(RecompContext ctx) {
            // Sets all four flags the way a 32-bit add does: C is the unsigned carry-out (the
            // wrapped result is below x), and V is set when both operands differ in sign from the
            // result. For example, 0x7FFFFFFF + 1 gives 0x80000000 with N=1, V=1, C=0. With y = 0
            // it acts as a flagged copy that clears C and V.
            static uint AddWithFlags(RecompContext c, uint x, uint y) {
                uint res = x + y;
                c.N = (int)res < 0;
                c.Z = res == 0;
                c.C = res < x;
                c.V = (int)((x ^ res) & (y ^ res)) < 0;
                return res;
            }

            // Sets only N and Z from the value; C and V keep whatever they held before.
            static uint MoveWithFlags(RecompContext c, uint value) {
                c.N = (int)value < 0;
                c.Z = value == 0;
                return value;
            }

            //lr restore
            uint lr = ctx.R14 & 0xFFFFFFFE;
            // Pending scheduler events are handled once here, before any register is pushed.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            //<push>
            ctx.R13 = ctx.R13 - 20;
            // Lays out 20 bytes with R4 at the lowest address and the entry R14 on top; the
            // epilogue pops in that same order.
            Memory.Write32(ctx.R13 + (0 << 2), ctx.R4);
            Memory.Write32(ctx.R13 + (1 << 2), ctx.R5);
            Memory.Write32(ctx.R13 + (2 << 2), ctx.R6);
            Memory.Write32(ctx.R13 + (3 << 2), ctx.R7);
            Memory.Write32(ctx.R13 + (4 << 2), ctx.R14);
            // Subtracts CPUTiming.SequentialSaving for the five-word run, after the per-word
            // stores.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
            //<mov>
            ctx.R7 = ctx.R8;
            //<push>
            ctx.R13 = ctx.R13 - 4;
            // R8 is pushed by way of R7. R7's own value is already saved above, so it can be
            // reused as a scratch register.
            Memory.Write32(ctx.R13 + (0 << 2), ctx.R7);
            //<mov>
            ctx.R4 = ctx.R0;
            //<mov>
            ctx.R6 = ctx.R1;
            // The four arguments move into R4, R6, R7 and R8, so they survive the calls below. R7
            // gets the third argument here.
            ctx.R7 = AddWithFlags(ctx, ctx.R2, 0);
            //<mov>
            ctx.R8 = ctx.R3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set. The resume check below uses the same address with
            // bit 0 clear.
            ctx.R14 = 0x801A5EB; Funcs.GetNumberOfFilledInventorySlots(ctx);
            // If unwinding is under way and cannot resume here, the method returns at once and
            // skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A5EA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only Z decides the branch: a zero slot count takes the else path, which returns 0
            // without touching the pointer word.
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // R5 keeps the address of the pointer word for the rest of the method. It is
                // callee-saved, so nested calls do not change it.
                ctx.R5 = 0x0203B224;
                ctx.R0 = Loads.Word(ctx.R5, 0xD104D104);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // When the pointer word holds zero, MemoryAlloc is called with R0 = 0xF4 and
                    // R1 = 8. Its R0 result is stored into the pointer word, so every later load
                    // through R5 sees the new block.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0xF4;
                    ctx.R1 = MoveWithFlags(ctx, 8);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801A603; Funcs.MemoryAlloc(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A602)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write32(ctx.R5, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0xF076F076);
                // The first argument is stored at offset 0 of the block.
                Memory.Write32(ctx.R0, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A60D; Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A60C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A611; Funcs.sub_801AE84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A610)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 3, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x31883188);
                // Stores the second argument at offset 0x88, and base + 0x90 + 24 * arg at offset
                // 0x8C. The shifts form 24 * R6 as ((R6*2)+R6)*8; for example, arg 2 gives 48 +
                // 0x90 = 0xC0 past the base.
                ctx.R1 = ctx.R0 + 0x88;
                Memory.Write32(ctx.R1, ctx.R6);
                ctx.R2 = ctx.R0 + 0x8C;
                ctx.R1 = ctx.R6 << 1;
                ctx.R1 = ctx.R1 + ctx.R6;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R1 + 0x90;
                ctx.R1 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R2, ctx.R1);
                // RestoreSavedWindows receives base + 0x90 in R0.
                ctx.R0 = AddWithFlags(ctx, ctx.R0, 0x90);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A62F; Funcs.RestoreSavedWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A62E)) {
                    return;
                }
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(8, 2, 5, 5, 4);
                // The base is reloaded because the call may change R0 to R3. The entry address is
                // rebuilt from the index stored at 0x88, using the same 24-byte stride and 0x90
                // offset.
                ctx.R1 = Loads.Word(ctx.R5, 0x30883088);
                ctx.R0 = ctx.R1 + 0x88;
                ctx.R2 = Loads.Word(ctx.R0, 0x18801880);
                ctx.R0 = ctx.R2 << 1;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 + 0x90;
                ctx.R0 = 0x080DB95C;
                {
                // Copies 24 bytes from the fixed table into the selected entry, as two blocks of
                // three words. R4 is used as scratch, which is fine because the first argument is
                // already stored.
                uint tmp = ctx.R0;
                ctx.R2 = Memory.Read32(tmp, 0xC81CC81C);
                ctx.R3 = Memory.Read32(tmp + 4, 0xC81CC81C);
                ctx.R4 = Memory.Read32(tmp + 8, 0xC81CC81C);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                }
                ctx.R0 = ctx.R0 + 12;
                {
                uint tmp = ctx.R1;
                Memory.Write32(tmp, ctx.R2);
                Memory.Write32(tmp + 4, ctx.R3);
                Memory.Write32(tmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                }
                ctx.R1 = ctx.R1 + 12;
                {
                uint tmp = ctx.R0;
                ctx.R2 = Memory.Read32(tmp, 0x682A682A);
                ctx.R3 = Memory.Read32(tmp + 4, 0x682A682A);
                ctx.R4 = Memory.Read32(tmp + 8, 0x682A682A);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                }
                ctx.R0 = ctx.R0 + 12;
                {
                uint tmp = ctx.R1;
                Memory.Write32(tmp, ctx.R2);
                Memory.Write32(tmp + 4, ctx.R3);
                Memory.Write32(tmp + 8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
                }
                ctx.R1 = ctx.R1 + 12;
                // R0 becomes base + 0xF0. That address is written at offset 0x14 of the entry
                // whose pointer sits at 0x8C.
                ctx.R2 = Loads.Word(ctx.R5, 0x308C308C);
                ctx.R0 = ctx.R2 + 0x8C;
                ctx.R1 = Loads.Word(ctx.R0, 0x61486148);
                ctx.R0 = ctx.R0 + 0x64;
                Memory.Write32(ctx.R1 + 0x14, ctx.R0);
                ctx.Z = ctx.R7 == 0;
                // When the third argument is nonzero, the word it points to goes to offset 8 of
                // the same entry (0x98 - 0x90). Subtracting 0x68 from base + 0xF0 gets back the
                // index field at base + 0x88.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 1, 2);
                    ctx.R0 = ctx.R0 - 0x68;
                    ctx.R1 = Loads.Word(ctx.R0, 0x18401840);
                    ctx.R0 = ctx.R1 << 1;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R1 = ctx.R2;
                    ctx.R1 = ctx.R1 + 0x98;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R7, 0x68286828);
                    Memory.Write32(ctx.R1, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // sub_8012D08 receives the entry pointer from 0x8C in R0 and the fourth argument
                // in R1.
                ctx.R0 = Loads.Word(ctx.R5, 0x68006800);
                ctx.R0 = AddWithFlags(ctx, ctx.R0, 0x8C);
                ctx.R0 = Loads.Word(ctx.R0, 0xF7F8F7F8);
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A67B; Funcs.sub_8012D08(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A67A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_8099690 is called with R0 = 1; ResetUnusedInputStruct follows with no
                // arguments set here.
                ctx.R0 = MoveWithFlags(ctx, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A681; Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A680)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A685; Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A684)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 0x21012101);
                {
                // Only C and V are updated here; MoveWithFlags on R2 below sets N and Z.
                // ShowWindows then gets base + 0x90 with R1 = R2 = 1.
                uint sum = ctx.R0 + 0x90;
                ctx.C = sum < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ sum) & (0x90u ^ sum)) < 0;
                ctx.R0 = sum;
                }
                ctx.R1 = 1;
                ctx.R2 = MoveWithFlags(ctx, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A691; Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A690)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // base + 0x54 is kept in callee-saved R4, so it survives the slot count call that
                // follows.
                ctx.R4 = Loads.Word(ctx.R5, 0xF076F076);
                ctx.R4 = AddWithFlags(ctx, ctx.R4, 0x54);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A699; Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A698)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // CreateMenuOnWindow receives base + 0x54, the fresh slot count, the fourth
                // argument and the second argument, in R0 to R3.
                ctx.R1 = ctx.R0;
                ctx.R0 = ctx.R4;
                ctx.R2 = ctx.R8;
                ctx.R3 = AddWithFlags(ctx, ctx.R6, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A6A5; Funcs.CreateMenuOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A6A4)) {
                    return;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 4, 3, 4, 1);
                // Two halfwords from fixed globals are copied into the block at offsets 0x6C and
                // 0x72.
                ctx.R2 = Loads.Word(ctx.R5, 0x88018801);
                ctx.R0 = 0x0203B228;
                ctx.R1 = Loads.Halfword(ctx.R0, 0x306C306C);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 0x6C;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);
                ctx.R0 = 0x0203B22A;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x31723172);
                ctx.R1 = ctx.R2;
                ctx.R1 = ctx.R1 + 0x72;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R2;
                // MenuUpdatePagesData gets base + 0x54, the same pointer passed to
                // CreateMenuOnWindow.
                ctx.R0 = AddWithFlags(ctx, ctx.R0, 0x54);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A6C3; Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A6C2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A6C7; Funcs.sub_801A998(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A6C6)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A6CB; Funcs.sub_801A9E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A6CA)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // The return value is 1 after all setup calls complete.
                ctx.R0 = MoveWithFlags(ctx, 1);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The return value is 0 on the empty path.
                ctx.R0 = MoveWithFlags(ctx, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // Pops the value pushed last, which restores R8 through R3, before the R4 to R7 block.
            ctx.R3 = Memory.Read32(ctx.R13 + 0, 0xBCF0BCF0);
            ctx.R13 = ctx.R13 + 4;
            //<mov>
            ctx.R8 = ctx.R3;
            ctx.R4 = Memory.Read32(ctx.R13 + (0 << 2), 0x47084708);
            ctx.R5 = Memory.Read32(ctx.R13 + (1 << 2), 0x47084708);
            ctx.R6 = Memory.Read32(ctx.R13 + (2 << 2), 0x47084708);
            ctx.R7 = Memory.Read32(ctx.R13 + (3 << 2), 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            // The pushed return address is popped into R1, which overwrites R1 but leaves the
            // result in R0.
            ctx.R1 = Memory.Read32(ctx.R13 + (0 << 2), 0x00000000);
            ctx.R13 = ctx.R13 + 4;
            //<bx>
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // The comparison ignores bit 0, so a popped address that matches the masked entry R14
            // is a plain return.
            if ((ctx.R1 & ~1u) != lr) {
                // This is an unsigned range test, so a target below the range start wraps to a
                // large difference and goes to IndirectJump. Only targets inside the routine's own
                // 270-byte span raise JumpError.
                if ((ctx.R1 & ~1u) - 0x801A5DAu < 270u)
                    throw Recomp.JumpError("sub_801A5D8", 0x801A6D4, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }

}
