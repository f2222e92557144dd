/*
 * These four routines work on a structure whose pointer is kept in the word at 0x0203B270,
 * modelling CPU registers and the N, Z, C and V flags in ctx. Each one charges cycles to
 * Scheduler, runs HandleEvents once the count reaches NextEvent, does its work through Loads,
 * Memory and other Funcs calls, and then returns through an address check. sub_801F194 and
 * sub_801F1A4 return the signed halfword at offset 52 and the byte at offset 4 of that structure.
 * sub_801F1B0 sets up the structure's windows, menu pages and offset 52, and can add a cursor
 * sprite. sub_801F214 copies 24-byte records from 0x080DC240 into slots of the structure, frees it
 * and zeroes the pointer, so any later load of the pointer yields 0.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_801F194(RecompContext ctx) {
        // Bit 0 of an ARM return address marks Thumb state, so it is masked off here and on the
        // final target. The routine returns by simply falling out of the method only when the two
        // masked addresses match.
        uint returnTarget = ctx.R14 & ~1u;
        // The cost of the whole straight-line body is added before it runs, so the NextEvent test
        // below already counts this block.
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = 0x0203B270u;
        // R0 becomes the structure pointer held at 0x0203B270, and the field reads below are
        // offsets from it.
        ctx.R0 = Loads.Word(ctx.R0, 1581276736u);
        // N and Z are cleared because they match the flags left by moving the positive, nonzero
        // constant 52 into R1.
        ctx.N = false;
        ctx.Z = false;
        ctx.R1 = 52u;
        // The halfword is sign-extended into the return register, so a stored 0xFFFE comes back as
        // 0xFFFFFFFE, which is -2.
        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0u);
        uint target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != returnTarget) {
            // This unsigned range test catches 0x0801F196 up to 0x0801F1A3, the rest of this
            // routine's own code. An address below the start wraps to a huge value and fails the
            // test, so only a jump back into the routine throws, and any other address goes to
            // IndirectJump.
            if ((target & ~1u) - 0x0801F196u < 14u) {
                throw Recomp.JumpError("sub_801F194", 0x0801F19Cu, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
        public static void sub_801F1A4(RecompContext ctx) {
        uint returnTarget = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }
        ctx.R0 = 0x0203B270u;
        ctx.R0 = Loads.Word(ctx.R0, 1198540656u);
        // The byte at offset 4 comes back zero-extended in R0, in the range 0 to 255.
        ctx.R0 = Memory.Read8(ctx.R0 + 4u, 2993730160u);
        uint target = ctx.R14;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != returnTarget) {
            // This covers 0x0801F1A6 up to 0x0801F1AF, which ends just before sub_801F1B0 begins.
            if ((target & ~1u) - 0x0801F1A6u < 10u) {
                throw Recomp.JumpError("sub_801F1A4", 0x0801F1AAu, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
        public static void sub_801F1B0(RecompContext ctx) {
        uint returnTarget = ctx.R14 & ~1u;
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 2, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }

        // R4, R5 and R14 are pushed in ascending order into the 12 bytes below the stack pointer.
        // R13 is lowered only after all three writes, and the exit path pops the same layout.
        uint frame = ctx.R13 - 12u;
        Memory.Write32(frame, ctx.R4);
        Memory.Write32(frame + 4u, ctx.R5);
        Memory.Write32(frame + 8u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
        ctx.R13 = frame;

        // Shifting left and then logically right by 24 keeps only the low byte, so 0x1234 becomes
        // 0x34. R5 keeps the first argument byte for the cursor test near the end, and R1 holds
        // the second.
        ctx.R0 = ctx.R0 << 24;
        ctx.R5 = ctx.R0 >> 24;
        ctx.R1 = ctx.R1 << 24;
        ctx.R1 = ctx.R1 >> 24;
        // R4 was saved in the frame, so it keeps the slot address across every call below, and
        // each use reloads the pointer through it.
        ctx.R4 = 0x0203B270u;
        ctx.R2 = Loads.Word(ctx.R4, 671098880u);
        ctx.R0 = Memory.Read8(ctx.R2 + 4u, 3506491648u);
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0u;
        ctx.C = true;
        ctx.V = false;
        // The byte at offset 4 takes R1's low byte only when it is currently zero. A nonzero value
        // there is left unchanged.
        if (!ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write8(ctx.R2 + 4u, (byte)ctx.R1);
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // R14 gets the odd, Thumb-marked address of the next step before each call. If the callee
        // starts unwinding and TryResumeAt refuses that address, the method returns at once and
        // skips the stack restore.
        ctx.R14 = 0x0801F1CBu;
        Funcs.ResetUnusedInputStruct(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1CAu)) {
            return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
        ctx.R0 = Loads.Word(ctx.R4, 553722113u);
        uint windowsBase = ctx.R0;
        // ShowWindows receives the address of offset 88 in the structure, with R1 and R2 both set
        // to 1. C and V get the values an add would produce.
        uint windows = windowsBase + 88u;
        ctx.C = windows < windowsBase;
        ctx.V = (int)((windowsBase ^ windows) & (88u ^ windows)) < 0;
        ctx.R0 = windows;
        ctx.R1 = 1u;
        ctx.N = false;
        ctx.Z = false;
        ctx.R2 = 1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0801F1D7u;
        Funcs.ShowWindows(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1D6u)) {
            return;
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0801F1DBu;
        Funcs.sub_801F3F8(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1DAu)) {
            return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
        // The result of sub_801F3F8 is kept in R1 and stored as a halfword at offset 62. The
        // pointer is reloaded because the call may have changed R0.
        ctx.R1 = ctx.R0;
        ctx.R0 = Loads.Word(ctx.R4, 807153692u);
        Memory.Write16(ctx.R0 + 62u, (ushort)ctx.R1);
        uint menuBase = ctx.R0;
        // MenuUpdatePagesData gets the address of offset 28 in the structure.
        uint menu = menuBase + 28u;
        ctx.N = (int)menu < 0;
        ctx.Z = menu == 0u;
        ctx.C = menu < menuBase;
        ctx.V = (int)((menuBase ^ menu) & (28u ^ menu)) < 0;
        ctx.R0 = menu;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0801F1E7u;
        Funcs.MenuUpdatePagesData(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1E6u)) {
            return;
        }

        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 3, 1, 2);
        // sub_8092F4C is passed the word at offset 16 in R0 and the signed halfword at offset 52
        // in R1. Its result then replaces that halfword, and sub_801F194 later returns it.
        ctx.R1 = Loads.Word(ctx.R4, 573841972u);
        ctx.R0 = Loads.Word(ctx.R1 + 16u, 1586060937u);
        ctx.N = false;
        ctx.Z = false;
        ctx.R2 = 52u;
        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4272815789u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0801F1F3u;
        Funcs.sub_8092F4C(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1F2u)) {
            return;
        }

        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
        ctx.R1 = Loads.Word(ctx.R4, 536944641u);
        Memory.Write16(ctx.R1 + 52u, (ushort)ctx.R0);
        ctx.N = false;
        ctx.Z = false;
        // sub_801F280 is called with R0 = 1.
        ctx.R0 = 1u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x0801F1FDu;
        Funcs.sub_801F280(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F1FCu)) {
            return;
        }

        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        ctx.N = (int)ctx.R5 < 0;
        ctx.Z = ctx.R5 == 0u;
        ctx.C = true;
        ctx.V = false;
        // The cursor sprite is added, at offset 28 of the structure, only when the first
        // argument's low byte in R5 is nonzero.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4159961075u);
            uint cursorBase = ctx.R0;
            uint cursor = cursorBase + 28u;
            ctx.N = (int)cursor < 0;
            ctx.Z = cursor == 0u;
            ctx.C = cursor < cursorBase;
            ctx.V = (int)((cursorBase ^ cursor) & (28u ^ cursor)) < 0;
            ctx.R0 = cursor;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F209u;
            Funcs.AddMenuCursorSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F208u)) {
                return;
            }
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        // R4 and R5 are popped, then the saved R14 is popped into R0 and used as the jump target.
        // R13 ends 12 bytes higher, back at its value on entry.
        uint saved = ctx.R13;
        ctx.R4 = Memory.Read32(saved, 1191200512u);
        ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 2);
        ctx.R13 = saved + 8u;
        uint returnSlot = ctx.R13;
        ctx.R0 = Memory.Read32(returnSlot, 0u);
        ctx.R13 = returnSlot + 4u;

        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != returnTarget) {
            // 0x0801F1B2 plus 98 is 0x0801F214, so only targets inside this routine's body throw.
            if ((target & ~1u) - 0x0801F1B2u < 98u) {
                throw Recomp.JumpError("sub_801F1B0", 0x0801F20Cu, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
        public static void sub_801F214(RecompContext ctx) {
        uint returnTarget = ctx.R14 & ~1u;
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
        if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
        }

        // The same push-then-lower order as above, for four registers in 16 bytes: R4, R5, R6 and
        // R14.
        uint frame = ctx.R13 - 16u;
        Memory.Write32(frame, ctx.R4);
        Memory.Write32(frame + 4u, ctx.R5);
        Memory.Write32(frame + 8u, ctx.R6);
        Memory.Write32(frame + 12u, ctx.R14);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
        ctx.R13 = frame;

        ctx.R4 = 0x0203B270u;
        ctx.R2 = Loads.Word(ctx.R4, 3492401193u);
        ctx.N = (int)ctx.R2 < 0;
        ctx.Z = ctx.R2 == 0u;
        ctx.C = true;
        ctx.V = false;
        // When the pointer is zero the whole body is skipped and the routine only returns. A call
        // made after the pointer has been cleared does nothing more.
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 1, 4, 4, 4);
            // The word at offset 80 is an index n. Then (n<<1)+n gives 3n, the shift by 3 gives
            // 24n, and R1 becomes struct + 24n + 88, so n = 2 gives struct + 136.
            ctx.R0 = Loads.Word(ctx.R2 + 80u, 403249161u);
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R3 = 0x080DC240u;
            ctx.R1 = ctx.R1 + 88u;
            ctx.R0 = ctx.R3;

            // The 24-byte record at 0x080DC240 is copied as two 12-byte load/store groups. R0 and
            // R1 each advance by 12, so the second group carries on where the first ended.
            uint source = ctx.R0;
            ctx.R2 = Memory.Read32(source, 3362048100u);
            ctx.R5 = Memory.Read32(source + 4u, 3362048100u);
            ctx.R6 = Memory.Read32(source + 8u, 3362048100u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R0 = source + 12u;
            uint destination = ctx.R1;
            Memory.Write32(destination, ctx.R2);
            Memory.Write32(destination + 4u, ctx.R5);
            Memory.Write32(destination + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
            ctx.R1 = destination + 12u;

            source = ctx.R0;
            ctx.R2 = Memory.Read32(source, 1747085346u);
            ctx.R5 = Memory.Read32(source + 4u, 1747085346u);
            ctx.R6 = Memory.Read32(source + 8u, 1747085346u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
            ctx.R0 = source + 12u;
            destination = ctx.R1;
            Memory.Write32(destination, ctx.R2);
            Memory.Write32(destination + 4u, ctx.R5);
            Memory.Write32(destination + 8u, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
            ctx.R1 = destination + 12u;

            // A second copy of the same record, into the slot whose index is the word at offset
            // 84, happens only when the word at offset 184 is nonzero. R3 still holds 0x080DC240.
            ctx.R2 = Loads.Word(ctx.R4, 817377464u);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 184u;
            ctx.R0 = Loads.Word(ctx.R0, 3490369546u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 1, 3, 2);
                ctx.R0 = Loads.Word(ctx.R2 + 84u, 403249161u);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                ctx.R1 = ctx.R1 + 88u;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R0 = ctx.R3;

                source = ctx.R0;
                ctx.R2 = Memory.Read32(source, 3360475212u);
                ctx.R3 = Memory.Read32(source + 4u, 3360475212u);
                ctx.R5 = Memory.Read32(source + 8u, 3360475212u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R5);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;

                source = ctx.R0;
                ctx.R2 = Memory.Read32(source, 4159043557u);
                ctx.R3 = Memory.Read32(source + 4u, 4159043557u);
                ctx.R6 = Memory.Read32(source + 8u, 4159043557u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                ctx.R0 = source + 12u;
                destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F25Du;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F25Cu)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 553722113u);
            uint windowsBase = ctx.R0;
            uint windows = windowsBase + 88u;
            ctx.C = windows < windowsBase;
            ctx.V = (int)((windowsBase ^ windows) & (88u ^ windows)) < 0;
            ctx.R0 = windows;
            ctx.R1 = 1u;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F269u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F268u)) {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The structure is freed only after input reset and ShowWindows have used it.
            ctx.R0 = Loads.Word(ctx.R4, 4173330623u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0801F26Fu;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0801F26Eu)) {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            // The slot at 0x0203B270 is zeroed after the free, so the guard at the top of this
            // routine skips the work on a later call.
            Memory.Write32(ctx.R4, ctx.R0);
        }

        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
        uint saved = ctx.R13;
        ctx.R4 = Memory.Read32(saved, 1191200512u);
        ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
        ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
        Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
        ctx.R13 = saved + 12u;
        uint returnSlot = ctx.R13;
        // The saved R14 is popped into R0 as the return target, after R4 to R6 have been restored.
        ctx.R0 = Memory.Read32(returnSlot, 2993730160u);
        ctx.R13 = returnSlot + 4u;

        uint target = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
        if ((target & ~1u) != returnTarget) {
            // The range runs from 0x0801F216 to 0x0801F27F, ending just before 0x0801F280, where
            // sub_801F280 begins.
            if ((target & ~1u) - 0x0801F216u < 106u) {
                throw Recomp.JumpError("sub_801F214", 0x0801F276u, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
    }
    } // Original
} // Funcs
