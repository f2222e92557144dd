/*
 * Runs one guest routine. It reads two signed halfwords from the struct in R0 and looks up that
 * tile. When the tile's object has entity type 2, it prints the object's trap name and a string
 * from a table, then pages through strings from PrepareStatusStringArrays under touchscreen and
 * button input. Guest registers and flags live in ctx, and the 272-byte stack frame holds a window
 * descriptor template, its working copy, a block at sp+20 and cached pointers. Each block charges
 * ROM fetch cycles to Scheduler, and each call returns early if an unwind cannot resume at its
 * return point.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void ShowTileDescription(RecompContext ctx) {
            // Guest link register with the Thumb bit cleared. The epilogue compares the popped
            // return value against it to choose between a plain return and an indirect jump.
            var returnAddress = ctx.R14 & ~1u;
            // Charges the fetch cost of the first block and lets due scheduler events run before
            // any guest state changes.
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 13, 13, 0, 0);if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Multiple Store
            {
                // Pushes R4–R7 and the link value as five words below SP, lowest register at the
                // lowest address, like a Thumb PUSH. The epilogue pops them back in the same
                // layout.
                var address = ctx.R13 - 20;
                Memory.Write32((address), ctx.R4);
                Memory.Write32((address + 4), ctx.R5);
                Memory.Write32((address + 8), ctx.R6);
                Memory.Write32((address + 12), ctx.R7);
                Memory.Write32((address + 16), ctx.R14);
                // Credits back the cycles saved because the five stores are sequential.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 5);
            }
            ctx.R13 -= 20;
            // Thumb PUSH only takes low registers, so R8–R10 are first copied into R5–R7 and
            // pushed as three words. The epilogue reverses this through R3–R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // Multiple Store
            {
                var address = ctx.R13 - 12;
                Memory.Write32((address), ctx.R5);
                Memory.Write32((address + 4), ctx.R6);
                Memory.Write32((address + 8), ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            }
            ctx.R13 -= 12;
            // Reserves the 272-byte local frame; every offset below is relative to this new SP.
            ctx.R13 -= 272;
            // Saves the incoming struct pointer at sp+228. Each outer pass reads it back to fetch
            // the two coordinates passed to GetTile.
            Memory.Write32((ctx.R13 + 228), ctx.R0);
            // Precomputes field addresses inside the block at sp+128 and caches them in the frame,
            // so each loop pass reloads rather than recomputes them. Trace: R0=sp+132, R1=sp+136,
            // R2=sp+140, R3=sp+142; +12 gives sp+144, sp+148, sp+152; R3+34 gives sp+176; R0+56
            // gives sp+200.
            ctx.R0 = ctx.R13;
            ctx.R0 += 132;
            Memory.Write32((ctx.R13 + 244), ctx.R0);
            ctx.R1 = ctx.R13;
            ctx.R1 += 136;
            Memory.Write32((ctx.R13 + 248), ctx.R1);
            ctx.R2 = ctx.R13;
            ctx.R2 += 140;
            Memory.Write32((ctx.R13 + 252), ctx.R2);
            ctx.R3 = ctx.R13;
            ctx.R3 += 142;
            Memory.Write32((ctx.R13 + 256), ctx.R3);
            ctx.R0 += 12;
            Memory.Write32((ctx.R13 + 260), ctx.R0);
            ctx.R1 += 12;
            Memory.Write32((ctx.R13 + 264), ctx.R1);
            ctx.R2 += 12;
            Memory.Write32((ctx.R13 + 268), ctx.R2);
            // sp+152, sp+176 and sp+200 lie 24, 48 and 72 bytes into the 96-byte block at sp+128.
            // The loop writes word 3 at offset 4 of each.
            ctx.R3 += 34;
            Memory.Write32((ctx.R13 + 236), ctx.R3);
            ctx.R0 += 56;
            Memory.Write32((ctx.R13 + 240), ctx.R0);
            // R6 stays at sp+20 for the whole routine. That block is passed to
            // ResetTouchScreenMenuInput, GetTouchScreenMenuInput and ShowStatusDescriptionMenu,
            // and its bytes +1 and +2 are polled for input.
            ctx.R6 = (ctx.R13 + 20);
            // Compare
            {
                // Only C and V are set, modelling the guest's flag-setting subtraction. R1 becomes
                // sp+148 − 116 = sp+32, the destination of the working copy, cached at sp+232.
                ctx.C = (ctx.R1 >= 116);
                ctx.V = (int)(((ctx.R1 ^ 116) & (ctx.R1 ^ (ctx.R1 - 116)))) < 0;
            }
            ctx.R1 -= 116;
            Memory.Write32((ctx.R13 + 232), ctx.R1);
            // R10 = sp+128, the 96-byte template that later doubles as GetTrapName's output
            // buffer. R9 = sp+224, a 4-byte block whose address the template stores at sp+148.
            ctx.R2 = (ctx.R13 + 128);
            ctx.R10 = ctx.R2;
            ctx.R3 = (ctx.R13 + 224);
            ctx.R9 = ctx.R3;
            // Outer loop: each pass rebuilds the template, copies it, resets input and redraws
            // from the tile lookup. A finished paging pass falls to the end of the body and starts
            // a new pass.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // R7 stays 0 here; it is stored at sp+0 as the fifth, stack-passed argument of
                // both PrintStringOnWindow calls.
                ctx.R7 = 0;
                // memset(sp+128, 0, 96) clears the template, and N and Z mirror the guest's
                // flag-setting MOV of 96. R14 holds the guest return point with the Thumb bit set;
                // if an unwind inside the callee cannot resume there, this method returns at once.
                ctx.R0 = ctx.R10;
                ctx.R1 = 0;
                ctx.R2 = 96;
                ctx.N = (ctx.R2 & 0x80000000) != 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134628940 | 1u; Funcs.memset(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134628940)) return;
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(4, 0, 6, 14, 6);
                // Fills the template through the cached pointers. It writes word 6 at sp+132,
                // halfwords 2 and 2 at sp+136/sp+138, 26 at sp+140, 12 at sp+142 and sp+144, the
                // address sp+224 at sp+148, and word 3 at sp+156, sp+180 and sp+204.
                ctx.R0 = 6;
                ctx.R1 = Loads.Word((ctx.R13 + 244), 537010178u);
                Memory.Write32((ctx.R1), ctx.R0);
                ctx.R0 = 2;
                ctx.R2 = Loads.Word((ctx.R13 + 248), 2152759376u);
                Memory.Write16((ctx.R2), (ushort)(ctx.R0));
                Memory.Write16((ctx.R2 + 2), (ushort)(ctx.R0));
                ctx.R0 = 26;
                ctx.R3 = Loads.Word((ctx.R13 + 252), 537665548u);
                Memory.Write16((ctx.R3), (ushort)(ctx.R0));
                ctx.R0 = 12;
                ctx.R1 = Loads.Word((ctx.R13 + 256), 2587990593u);
                Memory.Write16((ctx.R1), (ushort)(ctx.R0));
                ctx.R2 = Loads.Word((ctx.R13 + 260), 1179338315u);
                Memory.Write16((ctx.R2), (ushort)(ctx.R0));
                ctx.R3 = ctx.R9;
                ctx.R0 = Loads.Word((ctx.R13 + 264), 537075715u);
                Memory.Write32((ctx.R0), ctx.R3);
                ctx.R0 = 3;
                ctx.R1 = Loads.Word((ctx.R13 + 268), 2587597371u);
                Memory.Write32((ctx.R1 + 4), ctx.R0);
                ctx.R2 = Loads.Word((ctx.R13 + 236), 2604440380u);
                Memory.Write32((ctx.R2 + 4), ctx.R0);
                ctx.R3 = Loads.Word((ctx.R13 + 240), 2553976890u);
                Memory.Write32((ctx.R3 + 4), ctx.R0);
                // memcpy(sp+32, sp+128, 96) copies the filled template into the working copy later
                // passed to DungeonShowWindows. This leaves sp+128 free for reuse as a string
                // buffer.
                ctx.R0 = Loads.Word((ctx.R13 + 232), 576725600u);
                ctx.R1 = ctx.R10;
                ctx.R2 = 96;
                ctx.N = (ctx.R2 & 0x80000000) != 0;
                ctx.Z = ctx.R2 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629000 | 1u; Funcs.memcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629000)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // Adding zero copies R6 into R0 while setting all four flags, as the guest's
                    // flag-setting move does.
                    var temp_r0 = ctx.R6;
                    var temp_r1 = 0u;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (temp_r2 & 0x80000000) != 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629007 | 1u; Funcs.ResetTouchScreenMenuInput(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629006)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 6, 2, 2);
                // Writes bytes 1, 0, 16, 0 into the block at sp+224. The first goes through sp+224
                // directly and the rest through R9, which holds the same address.
                ctx.R1 = 1;
                ctx.R0 = ctx.R13 + 224;
                Memory.Write8((ctx.R0), (byte)(ctx.R1));
                ctx.R1 = 0;
                ctx.R0 = ctx.R9;
                Memory.Write8((ctx.R0 + 1), (byte)(ctx.R1));
                ctx.R0 = 16;
                ctx.R2 = ctx.R9;
                Memory.Write8((ctx.R2 + 2), (byte)(ctx.R0));
                Memory.Write8((ctx.R2 + 3), (byte)(ctx.R1));
                // Reloads the saved struct pointer and passes its signed halfwords at offsets 0
                // and 2 to GetTile as R0 and R1. Sign extension keeps negative coordinates
                // negative.
                ctx.R3 = Loads.Word((ctx.R13 + 228), 1582849624u);
                ctx.R1 = 0;
                ctx.R0 = Loads.SignedHalfword((ctx.R3 + ctx.R1), 1587109529u);
                ctx.R2 = 2;
                ctx.N = (ctx.R2 & 0x80000000) != 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R1 = Loads.SignedHalfword((ctx.R3 + ctx.R2), 4283367246u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629040 | 1u; Funcs.GetTile(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629040)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Word at offset 20 of the tile returned by GetTile. Zero breaks out of the outer
                // loop before anything is drawn, going straight to the exit path.
                ctx.R4 = Loads.Word((ctx.R0 + 20), 3506491648u);
                // Compare
                {
                    ctx.Z = ((ctx.R4 - 0) == 0);
                    ctx.C = (ctx.R4 >= 0);
                    ctx.V = (int)(((ctx.R4 ^ 0) & (ctx.R4 ^ (ctx.R4 - 0)))) < 0;
                }
                // Taken and not-taken branches charge different fetch cycles, so each arm adds its
                // own cost.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var temp_r0 = ctx.R4;
                    var temp_r1 = 0u;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (temp_r2 & 0x80000000) != 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                // GetEntityType receives the object in R0. Only result 2 continues; any other
                // value, such as 0 or 3, breaks out of the outer loop.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629054 | 1u; Funcs.GetEntityType(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629054)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compare
                {
                    ctx.Z = ((ctx.R0 - 2) == 0);
                    ctx.C = (ctx.R0 >= 2);
                    ctx.V = (int)(((ctx.R0 ^ 2) & (ctx.R0 ^ (ctx.R0 - 2)))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // DungeonShowWindows(sp+32, 0) is given the working copy built above.
                ctx.R0 = Loads.Word((ctx.R13 + 232), 4158322650u);
                ctx.R1 = 0;
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629068 | 1u; Funcs.DungeonShowWindows(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629068)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var temp_r0 = ctx.R4;
                    var temp_r1 = 0u;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (temp_r2 & 0x80000000) != 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                // GetTrapInfo(object) returns a pointer kept in R4. Its first byte is the index
                // used both for the name lookup and for the string table below.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629074 | 1u; Funcs.GetTrapInfo(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629074)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                {
                    var temp_r0 = ctx.R0;
                    var temp_r1 = 0u;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (temp_r2 & 0x80000000) != 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R4 = temp_r2;
                }
                // GetTrapName(sp+128, id) writes into the template area, which the memcpy has
                // already preserved at sp+32.
                ctx.R1 = Memory.Read8((ctx.R4), 4028362779u);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629084 | 1u; Funcs.GetTrapName(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629084)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                // sub_80073B8 and sub_80073E0 are each called with R0 = 0 and bracket the two
                // prints.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629090 | 1u; Funcs.sub_80073B8(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629090)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // PrintStringOnWindow(16, 0, sp+128, 0), with the zero at sp+0 as fifth argument,
                // receives the name buffer.
                Memory.Write32((ctx.R13 + 0), ctx.R7);
                ctx.R0 = 16;
                ctx.R1 = 0;
                ctx.R2 = ctx.R10;
                ctx.R3 = 0;
                ctx.N = (ctx.R3 & 0x80000000) != 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629104 | 1u; Funcs.PrintStringOnWindow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629104)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 2, 2);
                // Base of a word table; entry i sits at base + 4·i. Example: id byte 5 reads the
                // word at 135233840 + 20.
                ctx.R5 = 135233840;
                ctx.R0 = Memory.Read8((ctx.R4 + 0), 423631168u);
                ctx.R0 = ctx.R0 << 2;
                {
                    var temp_r0 = ctx.R0;
                    var temp_r1 = ctx.R5;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                // Second print: R2 is the table entry for this id, with R0 = 8, R1 = 24 and zeros
                // in R3 and at sp+0.
                ctx.R2 = Loads.Word((ctx.R0), 537403400u);
                Memory.Write32((ctx.R13 + 0), ctx.R7);
                ctx.R0 = 8;
                ctx.R1 = 24;
                ctx.R3 = 0;
                ctx.N = (ctx.R3 & 0x80000000) != 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629126 | 1u; Funcs.PrintStringOnWindow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629126)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629132 | 1u; Funcs.sub_80073E0(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629132)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                // Re-reads the id and table entry because the calls above may change R0–R3. Only
                // R4 and R5, which the guest calling convention keeps across calls, still hold the
                // info pointer and table base.
                ctx.R0 = Memory.Read8((ctx.R4 + 0), 423631168u);
                ctx.R0 = ctx.R0 << 2;
                {
                    var temp_r0 = ctx.R0;
                    var temp_r1 = ctx.R5;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.N = (temp_r2 & 0x80000000) != 0;
                    ctx.Z = temp_r2 == 0;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                // PrepareStatusStringArrays(entry, sp+4) returns a count, kept in R5. The paging
                // loop reads element i from the word at sp+4 + 4·i.
                ctx.R0 = Loads.Word((ctx.R0), 4029935667u);
                ctx.R1 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629146 | 1u; Funcs.PrepareStatusStringArrays(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629146)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R5 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Enters first-screen polling at the arrow check, not at the cancel test.
                goto L_803EDC0;
            // Cancel test, reached only when the confirm test saw neither bit 0 nor byte R6+1. R1
            // still holds the halfword read after DungeonRunFrameActions. Mask 2 set, or a nonzero
            // byte at R6+2, cancels; otherwise polling resumes at L_803EDC0.
            L_803ED92:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Each polling round lets due scheduler events run, so a wait for input keeps
                // emulated time moving.
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = 2;
                ctx.R0 &= ctx.R1;
                // Compare
                {
                    ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                    ctx.Z = ((ctx.R0 - 0) == 0);
                    ctx.C = (ctx.R0 >= 0);
                    ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8((ctx.R6 + 2), 3489845250u);
                    // Compare
                    {
                        ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                        ctx.Z = ((ctx.R0 - 0) == 0);
                        ctx.C = (ctx.R0 >= 0);
                        ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_803EDC0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A cancel on the first screen plays the cancel sound and breaks out of the outer
                // loop to the exit path.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629174 | 1u; Funcs.PlayDungeonCancelSE(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629174)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                break;
            // First-screen polling: shows the arrow when the count in R5 is nonzero, reads touch
            // input into the block at R6, runs frame actions with 22, then tests for confirm.
            L_803EDC0:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compare
                {
                    ctx.N = (((ctx.R5 - 0) & 0x80000000) != 0);
                    ctx.Z = ((ctx.R5 - 0) == 0);
                    ctx.C = (ctx.R5 >= 0);
                    ctx.V = (int)(((ctx.R5 ^ 0) & (ctx.R5 ^ (ctx.R5 - 0)))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629184 | 1u; Funcs.ShowStatusDescriptionMenuArrow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629184)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = (ctx.R6 + 0);
                {
                    var temp_r0 = ctx.R0;
                    var temp_r1 = 0u;
                    var temp_r2 = temp_r0 + temp_r1;
                    ctx.C = temp_r2 < temp_r0;
                    ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                    ctx.R0 = temp_r2;
                }
                ctx.R1 = 0;
                ctx.N = (ctx.R1 & 0x80000000) != 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629192 | 1u; Funcs.GetTouchScreenMenuInput(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629192)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 22;
                ctx.N = (ctx.R0 & 0x80000000) != 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629198 | 1u; Funcs.DungeonRunFrameActions(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629198)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Bit 0 of the halfword at 33707504 + 2, or a nonzero byte at R6+1, counts as
                // confirm. With neither, control goes to the cancel test.
                ctx.R0 = 33707504;
                ctx.R1 = Loads.Halfword((ctx.R0 + 2), 1074282504u);
                ctx.R0 = 1;
                ctx.R0 &= ctx.R1;
                // Compare
                {
                    ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                    ctx.Z = ((ctx.R0 - 0) == 0);
                    ctx.C = (ctx.R0 >= 0);
                    ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8((ctx.R6 + 1), 3504460001u);
                    // Compare
                    {
                        ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                        ctx.Z = ((ctx.R0 - 0) == 0);
                        ctx.C = (ctx.R0 >= 0);
                        ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_803ED92;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // After the confirm sound, a count of zero breaks out of the outer loop. Otherwise
                // paging starts at index 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629220 | 1u; Funcs.PlayDungeonConfirmationSE(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629220)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Compare
                {
                    ctx.Z = ((ctx.R5 - 0) == 0);
                    ctx.C = (ctx.R5 >= 0);
                    ctx.V = (int)(((ctx.R5 ^ 0) & (ctx.R5 ^ (ctx.R5 - 0)))) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Signed compare of 0 with the count. N != V means 0 < R5, so paging starts; a
                // count negative as a signed value skips paging and starts a new outer pass via
                // continue.
                ctx.R4 = 0;
                // Compare
                {
                    ctx.N = ((ctx.R4 - ctx.R5) & 0x80000000) != 0;
                    ctx.C = ctx.R4 >= ctx.R5;
                    ctx.V = (int)(((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5)))) < 0;
                }
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    continue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R8 = count − 1, the index of the last page, which gets no arrow.
                ctx.R3 = ctx.R5 - 1;
                ctx.R8 = ctx.R3;
                // Paging loop: R4 is the current index and R7 = R4 + 1 the next one. Each pass
                // shows element R4 of the array at sp+4, then waits for input.
                while (true) {
                    // Charges this block's cost and runs due events before redrawing the page.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // Element address = sp + 4 + 4·R4; for R4 = 2 that is sp+12.
                    // ShowStatusDescriptionMenu receives it with R1 = sp+20.
                    ctx.R0 = ctx.R4 << 2;
                    ctx.R0 += ctx.R13;
                    ctx.R0 += 4;
                    ctx.R0 = Loads.Word((ctx.R0 + 0), 4160747519u);
                    {
                        var temp_r0 = ctx.R6;
                        var temp_r1 = 0u;
                        var temp_r2 = temp_r0 + temp_r1;
                        ctx.N = (temp_r2 & 0x80000000) != 0;
                        ctx.Z = temp_r2 == 0;
                        ctx.C = temp_r2 < temp_r0;
                        ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                        ctx.R1 = temp_r2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629250 | 1u; Funcs.ShowStatusDescriptionMenu(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629250)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R7 = ctx.R4 + 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_803F0A4;
                // Cancel test inside paging uses the same mask 2 and byte R6+2. A cancel here
                // plays the cancel sound and then jumps to L_803F0DC, which advances the index
                // just as a confirm does.
                L_803F046:
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R0 = 2;
                    ctx.R0 &= ctx.R1;
                    // Compare
                    {
                        ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                        ctx.Z = ((ctx.R0 - 0) == 0);
                        ctx.C = (ctx.R0 >= 0);
                        ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8((ctx.R6 + 2), 3489845250u);
                        // Compare
                        {
                            ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                            ctx.Z = ((ctx.R0 - 0) == 0);
                            ctx.C = (ctx.R0 >= 0);
                            ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_803F0A4;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629278 | 1u; Funcs.PlayDungeonCancelSE(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629278)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_803F0DC;
                // Signed compare of the index with R8: the arrow shows only while R4 < R8.
                // Example: count 3 gives R8 = 2, so pages 0 and 1 show it and page 2 does not.
                L_803F0A4:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Compare
                    {
                        ctx.N = ((ctx.R4 - ctx.R8) & 0x80000000) != 0;
                        ctx.Z = (ctx.R4 - ctx.R8) == 0;
                        ctx.C = ctx.R4 >= ctx.R8;
                        ctx.V = (int)(((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ (ctx.R4 - ctx.R8)))) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629288 | 1u; Funcs.ShowStatusDescriptionMenuArrow(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629288)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (ctx.R6 + 0);
                    {
                        var temp_r0 = ctx.R0;
                        var temp_r1 = 0u;
                        var temp_r2 = temp_r0 + temp_r1;
                        ctx.C = temp_r2 < temp_r0;
                        ctx.V = (int)(((temp_r0 ^ temp_r2) & (temp_r1 ^ temp_r2))) < 0;
                        ctx.R0 = temp_r2;
                    }
                    ctx.R1 = 0;
                    ctx.N = (ctx.R1 & 0x80000000) != 0;
                    ctx.Z = ctx.R1 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629296 | 1u; Funcs.GetTouchScreenMenuInput(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629296)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 22;
                    ctx.N = (ctx.R0 & 0x80000000) != 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629302 | 1u; Funcs.DungeonRunFrameActions(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629302)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33707504;
                    // Same confirm test as on the first screen: bit 0 of the halfword, or byte
                    // R6+1; with neither, control goes to the cancel test at L_803F046.
                    ctx.R1 = Loads.Halfword((ctx.R0 + 2), 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    // Compare
                    {
                        ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                        ctx.Z = ((ctx.R0 - 0) == 0);
                        ctx.C = (ctx.R0 >= 0);
                        ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8((ctx.R6 + 1), 3504460001u);
                        // Compare
                        {
                            ctx.N = (((ctx.R0 - 0) & 0x80000000) != 0);
                            ctx.Z = ((ctx.R0 - 0) == 0);
                            ctx.C = (ctx.R0 >= 0);
                            ctx.V = (int)(((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0)))) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_803F046;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629324 | 1u; Funcs.PlayDungeonConfirmationSE(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629324)) return;
                // Moves R4 to R7. Once R4 ≥ R5 as signed values, the paging loop ends and the
                // outer loop restarts from the memset, redrawing the first screen.
                L_803F0DC:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R7;
                    // Compare
                    {
                        ctx.N = ((ctx.R4 - ctx.R5) & 0x80000000) != 0;
                        ctx.C = ctx.R4 >= ctx.R5;
                        ctx.V = (int)(((ctx.R4 ^ ctx.R5) & (ctx.R4 ^ (ctx.R4 - ctx.R5)))) < 0;
                    }
                    if (ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Exit path, reached by each break of the outer loop: calls sub_803EAF0 with R0 = 0
            // and R1 = 0.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x0;
            ctx.R1 = 0;
            ctx.N = (ctx.R1 & 0x80000000) != 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);ctx.R14 = (uint)134629344 | 1u; Funcs.sub_803EAF0(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134629344)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Releases the local frame so SP again points at the three words pushed second.
            ctx.R13 += 272;
            // Multiple Load
            {
                var address = ctx.R13;
                // Thumb POP cannot load R8–R10 directly, so their saved values come back through
                // R3–R5 and are then moved across.
                ctx.R3 = Memory.Read32(address, 1184974497u);
                ctx.R4 = Memory.Read32(address + 4, 1184974497u);
                ctx.R5 = Memory.Read32(address + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            }
            ctx.R13 += 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // Multiple Load
            {
                var address = ctx.R13;
                // Restores R4–R7 from the first push; the link value sits in the next word.
                ctx.R4 = Memory.Read32(address, 1191200512u);
                ctx.R5 = Memory.Read32(address + 4, 1191200512u);
                ctx.R6 = Memory.Read32(address + 8, 1191200512u);
                ctx.R7 = Memory.Read32(address + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 4);
            }
            ctx.R13 += 16;
            // Pops the saved link value into R0, which becomes the return target.
            ctx.R0 = Memory.Read32((ctx.R13 + 0), 3052451312u);
            ctx.R13 += 4;
            // Charges the cost of the return jump; bit 0 of the popped value selects the target's
            // instruction mode.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // A popped address equal to the entry link value is a plain return. Any other address
            // is followed as an indirect jump, unless it lies within 502 bytes from 134628858, in
            // which case JumpError is thrown.
            if ((ctx.R0 & ~1u) != returnAddress) { if ((ctx.R0 & ~1u) - 134628858u < 502u) throw Recomp.JumpError("ShowTileDescription", 134629358, ctx.R0); Recomp.IndirectJump(ctx, ctx.R0); }
        }
    }
}
