/*
 * Calls sub_802C1E4 with r0 = 1 and uses the result as an index 0–4 into a five-word table of code
 * addresses at 0x802ED68; a result above 4 goes straight to the exit. Two table targets call
 * sub_802C26C and store its low byte at offset 8 of the structure whose address is held in the
 * word at 0x203B308. They then set the board state to 6 or 7. A third target calls sub_802C2D4 and
 * sets state 1, and the fourth does nothing. That offset-8 byte is the same field sub_802EDBC
 * later reads back as a slot index.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802ED4C(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The exit compares the popped
            // address against it to choose between a plain return and an indirect jump.
            uint r14temp = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced only here at entry, not after any of the cycle
            // additions later in this body.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes the link register full-descending (store below R13, then lower R13), so the
            // final POP recovers it into r0.
            Write32(ctx.R13 - 4, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            {
            // MOVS r0, #1
            ctx.N = ((int)(ctx.R0 = 1U) < 0);
            ctx.Z = ((ctx.R0) == 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL 'sub_802C1E4'
            ctx.R14 = 0x802ED55;
            Funcs.sub_802C1E4(ctx);
            // If a callee has started an unwind, execution only continues here when TryResumeAt
            // accepts this return address. Otherwise the method returns at once, skipping its
            // stack pop and return check.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED54)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // CMP r0, #4
            {
                uint v0 = ctx.R0;
                uint v1 = 0x4U;
                uint result = (uint)(v0 - v1);
                ctx.N = ((int)(result) < 0);
                ctx.Z = ((result) == 0);
                ctx.C = v0 >= v1;
                ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
            }
            // C set with Z clear is the unsigned "higher" test, so r0 values of 5 and up, and
            // negative values read as unsigned, skip the table. Example: r0 = 7 gives result 3, C
            // = 1 and Z = 0, so the branch is taken.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // LSLS r0, r0, #0x2
                ctx.R0 = (uint)(ctx.R0 << 2);
                // LDR r1, =0x802ED68
                ctx.R1 = 0x802ED68;
                // ADDS r0, r0, r1
                {
                    // The table entry address is base plus 4 × index. For r0 = 2 it is 0x802ED68 +
                    // 8 = 0x802ED70, and the word loaded from there becomes the branch target.
                    uint v0 = (uint)ctx.R0;
                    uint v1 = (uint)ctx.R1;
                    uint result = (uint)(v0 + v1);
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = ((result) == 0);
                    ctx.C = (result < v0);
                    ctx.V = (int)((v0 ^ result) & (v1 ^ result)) < 0;
                    ctx.R0 = (uint)(result);
                }
                // LDR r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 0U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // SWITCH (different r15)
                switch (ctx.R0 & 0xFFFFFFFE) {
                    // Dispatch is on the loaded target address with bit 0 cleared, not on the
                    // index, so the five table slots can share four labels. An address outside
                    // these four raises a switch error naming the table-branch site 0x802ED60.
                    case 0x802ED7C: goto case_802ED7C;
                    case 0x802ED94: goto case_802ED94;
                    case 0x802EDAC: goto case_802EDAC;
                    case 0x802EDB6: goto _802EDB6;
                    default:
                        throw Recomp.SwitchError("sub_802ED4C", 0x802ED60, ctx.R0);
                }
                // The handlers at 0x802ED7C and 0x802ED94 differ only in the state value they pass
                // to SetPelipperBoardState: 6 here, 7 in the second.
                case_802ED7C:;
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'sub_802C26C'
                    ctx.R14 = 0x802ED81;
                    Funcs.sub_802C26C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED80)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    // LDR r1, Unk_0203B308
                    ctx.R1 = 0x203B308;
                    // r1 becomes the pointer stored at 0x203B308. The callee's result in r0 is
                    // then written as one byte at offset 8 of that structure.
                    ctx.R1 = Loads.Word(ctx.R1, 537272326U);
                    // STRB r0, [r1, #0x8]
                    Write8(ctx.R1 + 8, (byte)ctx.R0);
                    {
                        // MOVS r0, #6
                        ctx.N = ((int)(ctx.R0 = 6U) < 0);
                        ctx.Z = ((ctx.R0) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'SetPelipperBoardState'
                        ctx.R14 = 0x802ED8D;
                        Funcs.SetPelipperBoardState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED8C)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EDB6;
                    }
                }
                case_802ED94:;
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'sub_802C26C'
                    ctx.R14 = 0x802ED99;
                    Funcs.sub_802C26C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802ED98)) { return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    // LDR r1, Unk_0203B308
                    ctx.R1 = 0x203B308;
                    ctx.R1 = Loads.Word(ctx.R1, 537337863U);
                    // STRB r0, [r1, #0x8]
                    Write8(ctx.R1 + 8, (byte)ctx.R0);
                    {
                        // MOVS r0, #7
                        ctx.N = ((int)(ctx.R0 = 7U) < 0);
                        ctx.Z = ((ctx.R0) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'SetPelipperBoardState'
                        ctx.R14 = 0x802EDA5;
                        Funcs.SetPelipperBoardState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDA4)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EDB6;
                    }
                }
                case_802EDAC:;
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'sub_802C2D4'
                    ctx.R14 = 0x802EDB1;
                    // This handler records no byte at offset 8. It only calls sub_802C2D4 and then
                    // sets state 1, falling through to the exit.
                    Funcs.sub_802C2D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDB0)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // MOVS r0, #1
                        ctx.N = ((int)(ctx.R0 = 1U) < 0);
                        ctx.Z = ((ctx.R0) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'SetPelipperBoardState'
                        ctx.R14 = 0x802EDB7;
                        Funcs.SetPelipperBoardState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDB6)) { return; }
                    }
                }
            }
            // Common exit, reached by fallthrough from the 0x802EDAC handler, by goto from the
            // other two, by table target 0x802EDB6, and when r0 was above 4.
            _802EDB6:;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // POP {r0}
            ctx.R0 = Read32(ctx.R13, 0U); ctx.R13 = ctx.R13 + 4;
            // The return address pushed at entry comes back in r0, replacing whatever r0 held
            // after the body.
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & 0xFFFFFFFE) != (r14temp)) {
                // The unsigned subtraction folds both bounds into one test. A target inside
                // 0x802ED4E..0x802EDB9 gives less than 0x6C and throws; one below the start wraps
                // to a huge value and goes to IndirectJump. Example: 0x802ED60 − 0x802ED4E = 0x12,
                // so it throws.
                if((jumpAddress & 0xFFFFFFFE) - (0x802ED4E) < (0x6c)) {
                    throw Recomp.JumpError("sub_802ED4C", 0x802EDB8, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
    }
}
