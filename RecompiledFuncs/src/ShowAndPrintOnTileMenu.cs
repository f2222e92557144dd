/*
 * Emulates two Thumb routines over the shared register context ctx, guest memory and the global
 * Cycles counter, to which each block of instructions adds its ROMFetch cost.
 * ShowAndPrintOnTileMenu saves R4, R5 and the return address, opens windows, looks up a tile from
 * two halfwords of the caller's structure and prints a string. It prints a second,
 * placeholder-substituted string only when EntityIsValid returns a nonzero low byte for the tile's
 * word at +0x14. AddTileSubMenuOptions clears a global word, adds two actions to a submenu and
 * calls sub_8045064. Each callee gets its return address in R14, and both routines return by
 * popping it into R0 and branching.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowAndPrintOnTileMenu(RecompContext ctx) {
            // The caller's return address without the Thumb bit, for example 0x8064579 becomes
            // 0x8064578; the final branch compares against it to tell a plain return from a jump
            // elsewhere.
            uint base_addr = ctx.R14 & ~1u;
            Cycles += ROMFetch(6, 3, 3, 2, 0);
            // Scheduled events due by now are serviced before the body runs.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH { R4,R5,R14 }
            uint entrySp = ctx.R13;
            uint pushAddr = entrySp - 0xc;
            Write32(pushAddr, ctx.R4);
            Write32(pushAddr + 0x4, ctx.R5);
            Write32(pushAddr + 0x8, ctx.R14);
            // The three stores are consecutive words, so a sequential-access saving is taken back
            // off the cycle count.
            Cycles -= SequentialSaving(pushAddr, 3);
            ctx.R13 = entrySp - 0xc;
            // Reserves 0x54 bytes of locals: the word at SP holds the stack-passed fifth argument
            // of PrintStringOnWindow, and SP+4 onward is a string buffer.
            ctx.R13 = ctx.R13 - 0x54;
            ctx.R4 = ctx.R0;
            uint addLhs = ctx.R1;
            uint addRhs = 0x0;
            // Adding zero copies R1 into R0 while setting flags, so C and V always come out false
            // here.
            uint addResult = addLhs + addRhs;
            ctx.C = addResult < addLhs;
            ctx.V = (int)((addLhs ^ addResult) & (addRhs ^ addResult)) < 0;
            ctx.R0 = addResult;
            ctx.R5 = 0x0;
            ctx.R1 = 0x1;
            // Fills four bytes at the caller's pointer R2 with 1, 0, 12, 0 before R2 is reused.
            Write8(ctx.R2, (byte) (ctx.R1));
            Write8(ctx.R2 + 0x1, (byte) (ctx.R5));
            ctx.R1 = 0xc;
            Write8(ctx.R2 + 0x2, (byte) (ctx.R1));
            Write8(ctx.R2 + 0x3, (byte) (ctx.R5));
            uint movValue = 0x1;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R1 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8064579;
            Funcs.DungeonShowWindows(ctx);
            // If the stack is unwinding and execution cannot resume at this return point (R14 with
            // bit 0 cleared), this frame exits at once; every later call repeats the check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8064578)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            movValue = 0x0;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R0 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806457f;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806457e)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
            ctx.R1 = 0x0;
            // The signed halfwords at R4 and R4+2 become GetTile's first two arguments; the second
            // argument to each load helper is passed through as given.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0x5ea15ea1);
            movValue = 0x2;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R2 = movValue;
            ctx.R1 = SignedHalfword(ctx.R4 + ctx.R2, 0xffe1ffe1);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806458b;
            Funcs.GetTile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806458a)) {
                return;
            }
            Cycles += 2 + ROMFetch(6, 1, 1, 2, 1);
            addLhs = ctx.R0;
            addRhs = 0x0;
            addResult = addLhs + addRhs;
            ctx.C = addResult < addLhs;
            ctx.V = (int)((addLhs ^ addResult) & (addRhs ^ addResult)) < 0;
            // The tile pointer returned by GetTile is kept in R4 across the calls below.
            ctx.R4 = addResult;
            ctx.R0 = 0x80fe708;
            ctx.R2 = Word(ctx.R0, 0x200c200c);
            // R5 is still zero, so the fifth argument on the stack is zero.
            Write32(ctx.R13, ctx.R5);
            ctx.R0 = 0xc;
            ctx.R1 = 0x0;
            movValue = 0x0;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R3 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806459d;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806459c)) {
                return;
            }
            Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
            // The word at offset 0x14 of the tile is what EntityIsValid examines.
            ctx.R0 = Word(ctx.R4 + 0x14, 0xfd9ffd9f);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80645a3;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645a2)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the returned low byte, so a result of 0x100 counts as
            // zero and skips the second print.
            ctx.R0 = ctx.R0 << 24;
            uint cmpLhs = ctx.R0;
            uint cmpRhs = 0x0;
            uint cmpResult = cmpLhs - cmpRhs;
            ctx.Z = cmpResult == 0;
            ctx.C = cmpLhs >= cmpRhs;
            ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R4 + 0x14, 0x22002200);
                // SubstitutePlaceholderStringTags fills the local buffer at SP+4 from the tile's
                // word at +0x14, and the next call prints that buffer at 8, 0x12.
                ctx.R0 = ctx.R13 + 0x4;
                movValue = 0x0;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R2 = movValue;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80645b3;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645b2)) {
                    return;
                }
                Cycles += ROMFetch(5, 1, 1, 0, 0);
                Write32(ctx.R13, ctx.R5);
                ctx.R0 = 0x8;
                ctx.R1 = 0x12;
                ctx.R2 = ctx.R13 + 0x4;
                movValue = 0x0;
                ctx.N = (int)movValue < 0;
                ctx.Z = movValue == 0;
                ctx.R3 = movValue;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80645c1;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645c0)) {
                    return;
                }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            movValue = 0x0;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R0 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80645c7;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645c6)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Frees the locals so SP points back at the saved R4, R5 and return address.
            ctx.R13 = ctx.R13 + 0x54;
            // POP { R4,R5 }
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R4 = Read32(popAddr, 0x47004700);
            ctx.R5 = Read32(popAddr + 0x4, 0x47004700);
            Cycles -= SequentialSaving(popAddr, 2);
            ctx.R13 = popSp + 0x8;
            // POP { R0 }
            uint retSp = ctx.R13;
            uint retAddr = retSp;
            // The saved R14 is popped into R0, so R0 holds the return address on exit rather than
            // any callee result.
            ctx.R0 = Read32(retAddr, 0x0);
            ctx.R13 = retSp + 0x4;
            // BX R0
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            // A target equal to base_addr is an ordinary return to the C# caller; any other target
            // is dispatched through IndirectJump.
            if ((target & ~1u) != base_addr) {
                // Unsigned subtraction makes this true only for targets in [0x806455e, 0x80645d4);
                // lower targets wrap to large values and go to IndirectJump instead.
                if ((target & ~1u) - 0x806455e < 0x76) {
                    throw Recomp.JumpError("ShowAndPrintOnTileMenu", 0x80645cc, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        public static void AddTileSubMenuOptions(RecompContext ctx) {
            uint base_addr = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(4, 3, 2, 1, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH { R14 }
            uint entrySp = ctx.R13;
            // Only the return address is saved, because this routine keeps nothing in R4 or R5.
            Write32(entrySp - 0x4, ctx.R14);
            ctx.R13 = entrySp - 0x4;
            ctx.R1 = 0x202ee6c;
            ctx.R0 = 0x0;
            // The word at 0x202ee6c is cleared before any action is added.
            Write32(ctx.R1, ctx.R0);
            ctx.R0 = 0x25;
            uint movValue = 0x0;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R1 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80645e5;
            // Adds action 0x25 with R1 = 0; the second call does the same for action 0xc.
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645e4)) {
                return;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0xc;
            movValue = 0x0;
            ctx.N = (int)movValue < 0;
            ctx.Z = movValue == 0;
            ctx.R1 = movValue;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80645ed;
            Funcs.AddActionToDungeonSubMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645ec)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80645f1;
            // R0 still holds whatever the second AddActionToDungeonSubMenu call left in it.
            Funcs.sub_8045064(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80645f0)) {
                return;
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // POP { R0 }
            uint retSp = ctx.R13;
            uint retAddr = retSp;
            ctx.R0 = Read32(retAddr, 0xee6cee6c);
            ctx.R13 = retSp + 0x4;
            // BX R0
            uint target = ctx.R0;
            Cycles += JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != base_addr) {
                // The same unsigned range check as above, covering [0x80645d6, 0x80645f8).
                if ((target & ~1u) - 0x80645d6 < 0x22) {
                    throw Recomp.JumpError("AddTileSubMenuOptions", 0x80645f2, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
