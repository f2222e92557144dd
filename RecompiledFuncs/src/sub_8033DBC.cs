/*
 * Runs one emulated routine against the register context ctx. It reads the naming-screen input
 * result and, by that result, does one of three things: closes the screen and restores the
 * windows, returns at once, or passes the entered data to sub_8039068 and branches on that call's
 * result through a word table in ROM. Most table targets show a dialogue box or change mail data,
 * set a new friend-rescue menu state and then free the naming screen. Every callee gets the same
 * ctx and emulated stack, so registers set before a call are its arguments and R0 afterwards is
 * its result. Cycle costs are added to the scheduler block by block, and after each call a pending
 * unwind is checked before the routine goes on.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// On entry R14 holds the caller's return address. The method returns normally when the
            /// value popped at the exit matches it; otherwise it hands control to IndirectJump or
            /// throws.
            /// </summary>
            public static void sub_8033DBC(LibRecomp.RecompContext ctx) {
    // Clearing bit 0, the Thumb flag, lets this value be compared with the popped return address
    // at the exit, which is masked the same way.
    uint returnAddress = ctx.R14 & 4294967294;
    // The entry fetch cost is charged first. If the cycle count has reached the next scheduled
    // event, events are handled before any register or memory is changed.
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
        LibRecomp.Recomp.HandleEvents(ctx);
    }
    // Pushes R4 and the link register. Adding 0xFFFFFFF8 wraps to a subtraction of 8; R4 goes to
    // the lower word and R14 four bytes above it, the order in which the exit pops them.
    ctx.R13 = ctx.R13 + 0xFFFFFFF8;
    AGBModern.Memory.Write32(ctx.R13, ctx.R4);
    AGBModern.Memory.Write32(ctx.R13 + 0x4, ctx.R14);
    // The two stores are consecutive words, so the cost reported by SequentialSaving for them is
    // taken off the cycle count.
    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ctx.R13, 2);
    // Reserves 0x44 (68) more bytes of locals. The 0x30-byte buffer at sp+0x14 ends exactly at
    // sp+0x44, where the saved R4 lies.
    ctx.R13 = ctx.R13 + 0xFFFFFFBC;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033DC5;
    Funcs.NamingScreen_HandleInput(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430148u)) {
        // Reached only while an unwind is in progress and TryResumeAt refuses this call's return
        // address with bit 0 cleared (0x8033DC5 becomes 0x8033DC4, passed as 134430148). The rest
        // of the method, including the stack restore, is then skipped; every later check works the
        // same way with its own call's address.
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
    // Keeps the handler's result in R4, because R0 is reused for the buffer setup below. R4 is
    // what the two comparisons test.
    ctx.R4 = ctx.R0 + 0x0;
    ctx.C = ctx.R4 < ctx.R0;
    ctx.V = (int)(((uint)ctx.R0 ^ ctx.R4) & ((uint)0x0 ^ ctx.R4)) < 0;
    // MemoryFill8 gets R0 = sp+0x14, R1 = 0 and R2 = 0x30, so it zeroes the 48-byte local buffer
    // before anything reads it.
    ctx.R0 = ctx.R13 + 0x14;
    ctx.R1 = 0x0;
    ctx.N = (int)0x30 < 0;
    ctx.Z = 0x30 == 0;
    ctx.R2 = 0x30;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033DD1;
    Funcs.MemoryFill8(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430160u)) {
        return;
    }
    // A result of 2 jumps to the block that frees the naming screen and restores the windows; a
    // result of 3 goes on to the lookup.
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp
    ctx.N = (int)(ctx.R4 - 0x2) < 0;
    ctx.Z = (ctx.R4 - 0x2) == 0;
    ctx.C = ctx.R4 >= 0x2;
    ctx.V = (int)(((uint)ctx.R4 ^ 0x2) & ((uint)ctx.R4 ^ (ctx.R4 - 0x2))) < 0;
    if (ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto sub_8033DBC_result_2;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0); // cmp
    ctx.N = (int)(ctx.R4 - 0x3) < 0;
    ctx.Z = (ctx.R4 - 0x3) == 0;
    ctx.C = ctx.R4 >= 0x3;
    ctx.V = (int)(((uint)ctx.R4 ^ 0x3) & ((uint)ctx.R4 ^ (ctx.R4 - 0x3))) < 0;
    // Any result other than 2 or 3 leaves through the exit without calling NamingScreen_Free.
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto sub_8033DBC_exit;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 2, 2, 2);
    // R2 starts at the default 0xFFDC. R1 keeps the address 0x203B33C, and the pointer stored
    // there is read twice: here and again before sub_8039068.
    ctx.R2 = 0xFFDC;
    ctx.R1 = 0x203B33C;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 14352603u);
    ctx.R3 = 0xA5;
    // 0xA5 << 3 = 0x528 (1320), so R0 reads the word at offset 0x528 of the structure that
    // 0x203B33C points to.
    ctx.R3 = ctx.R3 << 0x3;
    ctx.R0 = ctx.R0 + ctx.R3;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3490107398u);
    // Only Z is updated by this comparison. A stored value of 3 selects 0x1C for R2.
    ctx.Z = (ctx.R0 - 0x3) == 0;
    if (ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0); // mov
        ctx.R2 = 0x1C;
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
        goto sub_8033DBC_call_8039068;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    ctx.Z = (ctx.R0 - 0x12) == 0;
    // A stored value of 0x12 selects 0x1E; any other value keeps the default 0xFFDC.
    if (!ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto sub_8033DBC_call_8039068;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    ctx.R2 = 0x1E;
    sub_8033DBC_call_8039068:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
    // Sets up sub_8039068's arguments. R0 is the selected value (0x1C, 0x1E or 0xFFDC), R1 is the
    // pointer from 0x203B33C plus 8, and R2 is the zeroed buffer at sp+0x14.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 470817808u);
    ctx.R1 = ctx.R1 + 0x8;
    ctx.R0 = ctx.R2 + 0x0;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R2;
    ctx.V = (int)(((uint)ctx.R2 ^ ctx.R0) & ((uint)0x0 ^ ctx.R0)) < 0;
    ctx.R2 = ctx.R13 + 0x14;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033E0F;
    Funcs.sub_8039068(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430222u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
    // Adding 0xFFFFFFF9 subtracts 7, so results 7 to 24 become indices 0 to 0x11. The unsigned
    // "higher" test (C set, Z clear) sends everything else to the free block; for example, 6 wraps
    // to 0xFFFFFFFF and 25 gives 0x12.
    ctx.R0 = ctx.R0 + 0xFFFFFFF9;
    ctx.N = (int)(ctx.R0 - 0x11) < 0;
    ctx.Z = (ctx.R0 - 0x11) == 0;
    ctx.C = ctx.R0 >= 0x11;
    ctx.V = (int)(((uint)ctx.R0 ^ 0x11) & ((uint)ctx.R0 ^ (ctx.R0 - 0x11))) < 0;
    if (ctx.C && !ctx.Z) {
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto sub_8033DBC_free;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
    // Index times 4 plus 0x8033E24 addresses the word table. Index 0 reads 0x8033E24 and index
    // 0x11 reads 0x8033E68.
    ctx.R0 = ctx.R0 << 0x2;
    ctx.R1 = 0x8033E24;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R1;
    ctx.V = (int)(((uint)(ctx.R0 - ctx.R1) ^ ctx.R0) & ((uint)ctx.R1 ^ ctx.R0)) < 0;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1042562596u);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // Bit 0 of the loaded target is cleared before matching. A target not listed here raises
    // SwitchError, which names the branch address 0x8033E1E and the loaded value.
    switch (ctx.R0 & 0xFFFFFFFE) { // bx r0
    case 0x8033E6C:
        goto sub_8033DBC_case_8033E6C;
    case 0x8033E98:
        goto sub_8033DBC_case_8033E98;
    case 0x8033EA0:
        goto sub_8033DBC_case_8033EA0;
    case 0x8033EA8:
        goto sub_8033DBC_case_8033EA8;
    case 0x8033ED8:
        goto sub_8033DBC_case_8033ED8;
    case 0x8033EE0:
        goto sub_8033DBC_case_8033EE0;
    case 0x8033EFC:
        goto sub_8033DBC_case_8033EFC;
    case 0x8033F2E:
        goto sub_8033DBC_free;
    default:
        throw LibRecomp.Recomp.SwitchError("sub_8033DBC", 0x8033E1Eu, ctx.R0);
    }
    sub_8033DBC_case_8033E6C:
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 5, 4, 3, 1);
    // Stores five stack arguments at sp+0 to sp+0x10 (0, 4, 0, 0 and 4+0xFD = 0x101), alongside
    // the register arguments R0 = 0x80E48A8, R1 = 0, R2 = 6 and R3 = 0x80E2290.
    ctx.R0 = 0x80E48A8;
    ctx.R3 = 0x80E2290;
    ctx.R2 = 0x0;
    AGBModern.Memory.Write32(ctx.R13, ctx.R2);
    ctx.R1 = 0x4;
    AGBModern.Memory.Write32(ctx.R13 + 0x4, ctx.R1);
    AGBModern.Memory.Write32(ctx.R13 + 0x8, ctx.R2);
    AGBModern.Memory.Write32(ctx.R13 + 0xC, ctx.R2);
    ctx.R1 = ctx.R1 + 0xFD;
    ctx.C = ctx.R1 < 0xFD;
    ctx.V = (int)(((uint)(ctx.R1 - 0xFD) ^ ctx.R1) & ((uint)0xFD ^ ctx.R1)) < 0;
    AGBModern.Memory.Write32(ctx.R13 + 0x10, ctx.R1);
    ctx.R1 = 0x0;
    ctx.R2 = 0x6;
    ctx.N = (int)0x6 < 0;
    ctx.Z = 0x6 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033E89;
    Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430344u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0); // mov
    // After the menu dialogue, the friend-rescue menu state becomes 0x1B; the code then frees the
    // naming screen.
    ctx.R0 = 0x1B;
    ctx.N = (int)0x1B < 0;
    ctx.Z = 0x1B == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033E8F;
    Funcs.SetFriendRescueMenuState(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430350u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_free;
    sub_8033DBC_case_8033E98:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1); // ldr
    // Four table targets differ only in the text address loaded into R0, and all of them continue
    // at the shared dialogue block.
    ctx.R0 = 0x80E48E8;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_dialogue;
    sub_8033DBC_case_8033EA0:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1); // ldr
    ctx.R0 = 0x80E460C;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_dialogue;
    sub_8033DBC_case_8033EA8:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1); // ldr
    // sp+0x24 is offset 0x10 of the buffer given to sub_8039068. After the fill it holds zero
    // unless that call wrote to it.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x24, 4192467427u);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033EAF;
    Funcs.sub_8095274(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430382u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
    ctx.R1 = ctx.R13 + 0x14;
    // The first buffer byte is set to 2, and the buffer address itself becomes R0 for sub_80951BC.
    ctx.R0 = 0x2;
    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
    ctx.R0 = ctx.R1 + 0x0;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R1;
    ctx.V = (int)(((uint)ctx.R1 ^ ctx.R0) & ((uint)0x0 ^ ctx.R0)) < 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033EBB;
    Funcs.sub_80951BC(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430394u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 1, 1);
    // Shows a fixed dialogue with R1 = R2 = 0 and R3 = 0x101, then sets menu state 0x16.
    ctx.R0 = 0x80E4928;
    ctx.R3 = 0x101;
    ctx.R1 = 0x0;
    ctx.R2 = 0x0;
    ctx.N = (int)0x0 < 0;
    ctx.Z = 0x0 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033EC7;
    Funcs.CreateDialogueBoxAndPortrait(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430406u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0); // mov
    ctx.R0 = 0x16;
    ctx.N = (int)0x16 < 0;
    ctx.Z = 0x16 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033ECD;
    Funcs.SetFriendRescueMenuState(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430412u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_free;
    sub_8033DBC_case_8033ED8:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1); // ldr
    ctx.R0 = 0x80E4964;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_dialogue;
    sub_8033DBC_case_8033EE0:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 1); // ldr
    ctx.R0 = 0x80E499C;
    sub_8033DBC_dialogue:
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
    // Shared dialogue block. R0 holds the text address chosen by the case, R1 = R2 = 0 and R3 =
    // 0x101; after the box the menu state becomes 8.
    ctx.R3 = 0x101;
    ctx.R1 = 0x0;
    ctx.R2 = 0x0;
    ctx.N = (int)0x0 < 0;
    ctx.Z = 0x0 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033EED;
    Funcs.CreateDialogueBoxAndPortrait(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430444u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0); // mov
    ctx.R0 = 0x8;
    ctx.N = (int)0x8 < 0;
    ctx.Z = 0x8 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033EF3;
    Funcs.SetFriendRescueMenuState(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430450u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_free;
    sub_8033DBC_case_8033EFC:
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
    ctx.R1 = ctx.R13 + 0x14;
    // The first buffer byte is set to 5, and the buffer is passed as R0 to sub_80951FC.
    ctx.R0 = 0x5;
    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
    ctx.R0 = ctx.R1 + 0x0;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    ctx.C = ctx.R0 < ctx.R1;
    ctx.V = (int)(((uint)ctx.R1 ^ ctx.R0) & ((uint)0x0 ^ ctx.R0)) < 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F09;
    Funcs.sub_80951FC(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430472u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1); // ldr
    // R1 takes buffer offset 0x10 again and R0 = 1 as the arguments to GetMailIndex.
    ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x24, 4032950369u);
    ctx.R0 = 0x1;
    ctx.N = (int)0x1 < 0;
    ctx.Z = 0x1 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F11;
    Funcs.GetMailIndex(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430480u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0); // lsl
    // Shifting left then right by 24 keeps only the low byte of the index, so 0x1234 becomes 0x34,
    // which is passed to GetMailatIndex.
    ctx.R0 = (uint)ctx.R0 << 0x18;
    ctx.C = (ctx.R0 & 0x800000) != 0;
    ctx.R0 = ctx.R0 >> 0x18;
    ctx.N = (int)ctx.R0 < 0;
    ctx.Z = ctx.R0 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F19;
    Funcs.GetMailatIndex(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430488u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 2, 1, 2, 0); // mov
    // Stores byte 7 at the address GetMailatIndex returned in R0.
    ctx.R1 = 0x7;
    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
    ctx.R0 = 0x203B484;
    // Loads the pointer stored at 0x203B484; MemoryFill8 then zeroes 0x5C (92) bytes there.
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 576463452u);
    ctx.R1 = 0x0;
    ctx.N = (int)0x5C < 0;
    ctx.Z = 0x5C == 0;
    ctx.R2 = 0x5C;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F29;
    Funcs.MemoryFill8(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430504u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0); // mov
    // Sets menu state 0x40, then falls straight into the free block without a branch.
    ctx.R0 = 0x40;
    ctx.N = (int)0x40 < 0;
    ctx.Z = 0x40 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F2F;
    Funcs.SetFriendRescueMenuState(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430510u)) {
        return;
    }
    sub_8033DBC_free:
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F33;
    Funcs.NamingScreen_Free(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430514u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // b
    goto sub_8033DBC_exit;
    sub_8033DBC_result_2:
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F3D;
    Funcs.NamingScreen_Free(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430524u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F41;
    Funcs.ResetUnusedInputStruct(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430528u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 1, 1, 1);
    ctx.R0 = 0x203B33C;
    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 8978569u);
    ctx.R1 = 0xEF;
    // 0xEF << 2 = 0x3BC (956), so R0 becomes the pointer stored at 0x203B33C plus 0x3BC, with R1 =
    // R2 = 1 as ShowWindows' other arguments.
    ctx.R1 = ctx.R1 << 0x2;
    ctx.R0 = ctx.R0 + ctx.R1;
    ctx.C = ctx.R0 < ctx.R1;
    ctx.V = (int)(((uint)(ctx.R0 - ctx.R1) ^ ctx.R0) & ((uint)ctx.R1 ^ ctx.R0)) < 0;
    ctx.R1 = 0x1;
    ctx.N = (int)0x1 < 0;
    ctx.Z = 0x1 == 0;
    ctx.R2 = 0x1;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F53;
    Funcs.ShowWindows(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430546u)) {
        return;
    }
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0); // mov
    ctx.R0 = 0x1;
    ctx.N = (int)0x1 < 0;
    ctx.Z = 0x1 == 0;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); // bl
    ctx.R14 = 0x8033F59;
    Funcs.SetFriendRescueMenuState(ctx);
    // Check if returning into the same function
    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134430552u)) {
        return;
    }
    sub_8033DBC_exit:
    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1); // pop
    // Exit block. It drops the 0x44 bytes of locals, restores R4, and pops the saved link value
    // into R0 as the branch target.
    ctx.R13 = ctx.R13 + 0x44;
    ctx.R4 = AGBModern.Memory.Read32(ctx.R13, 1191200512u);
    ctx.R13 = ctx.R13 + 0x4;
    ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 3007099708u);
    ctx.R13 = ctx.R13 + 0x4;
    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1) != 0);
    // When the popped value with bit 0 cleared equals returnAddress, the method simply returns to
    // its C# caller.
    if ((ctx.R0 & 0xfffffffe) != returnAddress) {
        // The subtraction is unsigned, so only targets from 0x8033DBE to 0x8033F63, inside this
        // routine, throw JumpError. Lower addresses wrap to large values and, like any other
        // target, go to IndirectJump.
        if ((ctx.R0 & 0xfffffffe) - 0x8033dbe < 0x1A6) {
            throw LibRecomp.Recomp.JumpError("sub_8033DBC", 0x8033f5e, ctx.R0);
        }
        LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
        return;
    }
    return;
            }
        }
    }
}
