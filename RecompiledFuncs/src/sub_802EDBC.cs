/*
 * Works on a one-word stack local. After calling sub_802C1E4 with r0 = 0, it calls sub_8012FD8
 * with r0 pointing at offset 0x6C of the structure whose address is held in the word at 0x203B308.
 * Only when that returns a zero low byte does it call sub_8013114 with the local's address and
 * read the local back. A local of 4 plays sound 0x133, looks up the slot whose index is the byte
 * at offset 8 of that structure, and then resets the slot or calls AcceptJob, depending on the
 * slot's first byte. A local of 5 sets board state 7, 1 sets state 5, and any other value exits
 * without further calls.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_802EDBC(RecompContext ctx) {
            // Kept so the exit can tell a plain return (popped address equals this) from an
            // indirect jump.
            uint r14temp = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            {
                // PUSH {r4, lr}: r4 goes to the lower word and the link register above it, so the
                // exit pops r4 first and the return address second.
                uint addr = ctx.R13 - 8;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R14);
                // The SequentialSaving amount for this two-word store is taken back from the cycle
                // count already charged at entry.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
            }
            ctx.R13 = ctx.R13 - 8;
            // Reserves one word at [r13] as a local. r13 must stay at this value until the ADD at
            // the exit, because the MOV r1, r13 and every later read of the local address it
            // through r13.
            ctx.R13 = ctx.R13 - 4;
            {
                // MOVS r0, #0
                ctx.N = ((int)(ctx.R0 = 0U) < 0);
                ctx.Z = ((ctx.R0) == 0);
                // The local starts at 0. If sub_8013114 is skipped, the later tests see 0, which
                // matches none of 1, 4 or 5, so the method just exits.
                Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL 'sub_802C1E4'
                ctx.R14 = 0x802EDC9;
                Funcs.sub_802C1E4(ctx);
                // As after every call here, an active unwind returns immediately unless
                // TryResumeAt accepts the resume address, leaving r4 and the three stack words
                // unpopped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDC8)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // LDR r4, Unk_0203B308
                ctx.R4 = 0x203B308;
                // LDR r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 4158978020U);
                // ADDS r0, #0x6c
                {
                    // r4 keeps 0x203B308, the address of the pointer rather than the pointer,
                    // across the calls. r0 becomes that pointer plus 0x6C, the argument for
                    // sub_8012FD8.
                    uint v0 = (uint)ctx.R0;
                    uint v1 = (uint)0x6cU;
                    uint result = (uint)(v0 + v1);
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = ((result) == 0);
                    ctx.C = (result < v0);
                    ctx.V = (int)((v0 ^ result) & (v1 ^ result)) < 0;
                    ctx.R0 = (uint)(result);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL 'sub_8012FD8'
                ctx.R14 = 0x802EDD3;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDD2)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // LSLS r0, r0, #0x18
                ctx.R0 = (uint)(ctx.R0 << 24);
                // Shifting left by 24 keeps only the returned low byte for the zero test. Example:
                // a return of 0x100 becomes 0, so Z is set and the else branch runs.
                ctx.Z = ((ctx.R0) == 0);
                // A nonzero low byte skips sub_8013114 entirely, so the local keeps its initial 0.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // LDR r0, [r4]
                    ctx.R0 = Loads.Word(ctx.R4, 1181304425U);
                    // ADDS r0, #0x6c
                    {
                        uint v0 = (uint)ctx.R0;
                        uint v1 = (uint)0x6cU;
                        uint result = (uint)(v0 + v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.C = (result < v0);
                        ctx.V = (int)((v0 ^ result) & (v1 ^ result)) < 0;
                        ctx.R0 = (uint)(result);
                    }
                    // MOV r1, r13
                    ctx.R1 = ctx.R13;
                    // r1 = r13 passes the local's address as the second argument, with r0 again
                    // the structure pointer plus 0x6C. The local is read back right after the
                    // call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'sub_8013114'
                    ctx.R14 = 0x802EDE3;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EDE2)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // LDR r1, [r13]
                    ctx.R1 = Loads.Word(ctx.R13, 3489779713U);
                    // CMP r1, #1
                    ctx.Z = ((uint)(ctx.R1 - 0x1U) == 0);
                    // Only Z is computed because only equality is tested. Any local value other
                    // than 1 is also written to offset 0x68 of the structure; a value of 1 leaves
                    // that field unchanged.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        // LDR r0, [r4]
                        ctx.R0 = Loads.Word(ctx.R4, 2550175744U);
                        // STR r1, [r0, #0x68]
                        Write32(ctx.R0 + 104, ctx.R1);
                    }
                }
                // The local is read again here, so both branches above and the path that skipped
                // sub_8013114 all arrive with the same value in r0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // LDR r0, [r13]
                ctx.R0 = Loads.Word(ctx.R13, 3490304009U);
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
                // A local of 4 falls out past the else to the sound-and-slot path. Otherwise the
                // else branch uses a signed greater-than test to choose between checking for 5
                // (greater) and checking for 1 (less).
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #4
                    {
                        uint v0 = ctx.R0;
                        uint v1 = 0x4U;
                        uint result = (uint)(v0 - v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                    }
                    // !Z with N == V is signed greater-than. Example: r0 = 5 gives result 1 with N
                    // = V = 0, so the test for 5 follows. r0 = 0xFFFFFFFF is −1 signed, takes the
                    // else branch, and then fails the test for 1.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r0, #1
                        {
                            uint v0 = ctx.R0;
                            uint v1 = 0x1U;
                            uint result = (uint)(v0 - v1);
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = ((result) == 0);
                            ctx.C = v0 >= v1;
                            ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                        }
                        // A local of 1 goes to the block that sets state 5. Every other value
                        // below 4 in signed terms exits.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _802EE90;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE96;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r0, #5
                    {
                        uint v0 = ctx.R0;
                        uint v1 = 0x5U;
                        uint result = (uint)(v0 - v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.C = v0 >= v1;
                        ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                    }
                    // A local of 5 goes to the block that sets state 7. Every other value above 4
                    // exits.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE88;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _802EE96;
                }
                // Reached only when the local equals 4.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // LDR r0, =0x133
                ctx.R0 = 307U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL 'PlaySound'
                ctx.R14 = 0x802EE0D;
                // PlaySound receives its id in r0, here 0x133 (307).
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE0C)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // LDR r4, Unk_0203B308
                ctx.R4 = 0x203B308;
                // LDR r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 4033343591U);
                // LDRB r0, [r0, #0x8]
                ctx.R0 = Read8(ctx.R0 + 8, 4222614447U);
                // r0 is the byte at offset 8 of the structure, the field sub_802ED4C writes,
                // passed as the lookup argument.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL 'GetPelipperBoardSlotInfo'
                ctx.R14 = 0x802EE17;
                Funcs.GetPelipperBoardSlotInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE16)) { return; }
                // GetPelipperBoardSlotInfo returns an address in r0, and the byte at that address
                // picks the outcome. r0 still holds that address if the AcceptJob path is taken.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // LDRB r1, [r0]
                ctx.R1 = Read8(ctx.R0, 3490697231U);
                // CMP r1, #3
                {
                    uint v0 = ctx.R1;
                    uint v1 = 0x3U;
                    uint result = (uint)(v0 - v1);
                    ctx.Z = ((result) == 0);
                    ctx.C = v0 >= v1;
                    ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                }
                // A slot byte of 3 falls out of this block to store 2. Greater values test for 4,
                // smaller ones test for 2. Overall: byte 2 stores 1, byte 3 stores 2, byte 4
                // stores 3, and any other byte goes to 0x802EE5E.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r1, #3
                    {
                        uint v0 = ctx.R1;
                        uint v1 = 0x3U;
                        uint result = (uint)(v0 - v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                    }
                    // Same signed greater-than form as the earlier test on the local. Only N, Z
                    // and V are set, and only those are read.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP r1, #2
                        {
                            uint v0 = ctx.R1;
                            uint v1 = 0x2U;
                            uint result = (uint)(v0 - v1);
                            ctx.N = ((int)(result) < 0);
                            ctx.Z = ((result) == 0);
                            ctx.C = v0 >= v1;
                            ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _802EE2C;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE5E;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // CMP r1, #4
                    {
                        uint v0 = ctx.R1;
                        uint v1 = 0x4U;
                        uint result = (uint)(v0 - v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.C = v0 >= v1;
                        ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE42;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _802EE5E;
                    // This label sits inside the outer else block; the goto just above jumps past
                    // it, so only byte value 2 reaches it.
                    _802EE2C:;
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // LDR r0, [r4]
                        ctx.R0 = Loads.Word(ctx.R4, 3758415876U);
                        // MOVS r1, #1
                        ctx.N = ((int)(ctx.R1 = 1U) < 0);
                        ctx.Z = ((ctx.R1) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE46;
                    }
                }
                // Reached only when the slot byte is 3.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // LDR r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 3758219265U);
                // MOVS r1, #2
                ctx.N = ((int)(ctx.R1 = 2U) < 0);
                ctx.Z = ((ctx.R1) == 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _802EE46;
                _802EE42:;
                // Reached only when the slot byte is 4.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // LDR r0, [r4]
                ctx.R0 = Loads.Word(ctx.R4, 1614897217U);
                // MOVS r1, #3
                ctx.N = ((int)(ctx.R1 = 3U) < 0);
                ctx.Z = ((ctx.R1) == 0);
                // Join point for the three mapped values. r0 must hold the structure pointer and
                // r1 the value (1, 2 or 3) to be written to offset 4.
                _802EE46:;
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
                    // STR r1, [r0, #0x4]
                    Write32(ctx.R0 + 4, ctx.R1);
                    // LDRB r0, [r0, #0x8]
                    ctx.R0 = Read8(ctx.R0 + 8, 4223007669U);
                    // The slot index is re-read from offset 8 because r0 now holds the structure
                    // pointer. ResetPelipperBoardSlot receives it as its argument.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'ResetPelipperBoardSlot'
                    ctx.R14 = 0x802EE4F;
                    Funcs.ResetPelipperBoardSlot(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE4E)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'ShiftPelipperJobsDown'
                    ctx.R14 = 0x802EE53;
                    Funcs.ShiftPelipperJobsDown(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE52)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'sub_802C2D4'
                    ctx.R14 = 0x802EE57;
                    Funcs.sub_802C2D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE56)) { return; }
                    // After the slot is reset and the jobs shifted, the board state becomes 3 and
                    // the method exits.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // MOVS r0, #3
                        ctx.N = ((int)(ctx.R0 = 3U) < 0);
                        ctx.Z = ((ctx.R0) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'SetPelipperBoardState'
                        ctx.R14 = 0x802EE5D;
                        Funcs.SetPelipperBoardState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE5C)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE96;
                    }
                }
                // Reached for any slot byte other than 2, 3 or 4. r0 still holds the slot-info
                // address from GetPelipperBoardSlotInfo and r1 holds the byte.
                _802EE5E:;
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'AcceptJob'
                    ctx.R14 = 0x802EE63;
                    Funcs.AcceptJob(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE62)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'ShiftJobSlotsDown'
                    ctx.R14 = 0x802EE67;
                    Funcs.ShiftJobSlotsDown(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE66)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'SortJobSlots'
                    ctx.R14 = 0x802EE6B;
                    Funcs.SortJobSlots(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE6A)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'HasNoPelipperBoardJobs'
                    ctx.R14 = 0x802EE6F;
                    Funcs.HasNoPelipperBoardJobs(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE6E)) { return; }
                    // Only the low byte of HasNoPelipperBoardJobs' result counts. Zero leads to
                    // state 5; nonzero calls sub_802C2D4 and sets state 1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // LSLS r0, r0, #0x18
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    // CMP r0, #0
                    {
                        uint v0 = ctx.R0;
                        uint v1 = 0x0U;
                        uint result = (uint)(v0 - v1);
                        ctx.N = ((int)(result) < 0);
                        ctx.Z = ((result) == 0);
                        ctx.C = v0 >= v1;
                        ctx.V = (int)((v0 ^ v1) & (v0 ^ result)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'sub_802C2D4'
                        ctx.R14 = 0x802EE79;
                        Funcs.sub_802C2D4(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE78)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            // MOVS r0, #1
                            ctx.N = ((int)(ctx.R0 = 1U) < 0);
                            ctx.Z = ((ctx.R0) == 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // BL 'SetPelipperBoardState'
                            ctx.R14 = 0x802EE7F;
                            Funcs.SetPelipperBoardState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE7E)) { return; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto _802EE96;
                        }
                    }
                    // Reached when that low byte was zero.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // MOVS r0, #5
                        ctx.N = ((int)(ctx.R0 = 5U) < 0);
                        ctx.Z = ((ctx.R0) == 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // BL 'SetPelipperBoardState'
                        ctx.R14 = 0x802EE87;
                        Funcs.SetPelipperBoardState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE86)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _802EE96;
                    }
                }
                // Reached when the local was 5.
                _802EE88:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // MOVS r0, #7
                    ctx.N = ((int)(ctx.R0 = 7U) < 0);
                    ctx.Z = ((ctx.R0) == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'SetPelipperBoardState'
                    ctx.R14 = 0x802EE8F;
                    Funcs.SetPelipperBoardState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE8E)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _802EE96;
                }
                // Reached when the local was 1. The resume address 0x802EE96 of its call is also
                // the exit label.
                _802EE90:;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    // MOVS r0, #5
                    ctx.N = ((int)(ctx.R0 = 5U) < 0);
                    ctx.Z = ((ctx.R0) == 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL 'SetPelipperBoardState'
                    ctx.R14 = 0x802EE97;
                    Funcs.SetPelipperBoardState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EE96)) { return; }
                }
                // Common exit for every path, including a local that matched none of 1, 4 or 5.
                _802EE96:;
            }
            // Releases the one-word local before popping, so the pops find r4 and then the return
            // address in push order.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // ADD r13, r13, #4
            ctx.R13 = (uint)(ctx.R13 + 4);
            // POP {r4}
            ctx.R4 = Read32(ctx.R13, 1191200512U); ctx.R13 = ctx.R13 + 4;
            // POP {r0}
            ctx.R0 = Read32(ctx.R13, 0U); ctx.R13 = ctx.R13 + 4;
            // r4 is restored for the caller, while r0 now holds the return address rather than any
            // result from the body.
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            if ((jumpAddress & 0xFFFFFFFE) != (r14temp)) {
                // Same single-comparison range test as in sub_802ED4C, over 0xE0 bytes from
                // 0x802EDBE. A target inside this method throws, and any other address that
                // differs from the saved return goes through IndirectJump.
                if((jumpAddress & 0xFFFFFFFE) - (0x802EDBE) < (0xe0)) {
                    throw Recomp.JumpError("sub_802EDBC", 0x802EE9C, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }
        }
    }
}
