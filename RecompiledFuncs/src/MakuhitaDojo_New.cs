/*
 * Emulates four Thumb routines that share one heap block whose pointer is kept in the global word
 * at 0x203B318, with registers held in the RecompContext and cycle costs charged to
 * Scheduler.Cycles. MakuhitaDojo_New allocates the block, fills its fields from the mode argument
 * and from fixed data, then passes a chosen state number to MakuhitaDojo_SetState.
 * HandleMakuhitaDojoState dispatches on the word at offset 8, sub_802FED0 reads the signed
 * halfword at offset 0x10, and MakuhitaDojo_Delete releases the block and clears the global. Only
 * Delete checks the global for zero, so New must run first. Each method ends by comparing its
 * popped return address with the one it was entered with.
 */
using static LibRecomp.Recomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
using Loads = LibRecomp.Loads;
using CPUTiming = LibRecomp.CPUTiming;
using RecompContext = LibRecomp.RecompContext;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes a mode value in R0, builds the shared block and always returns 1 in R0. The mode
        /// selects a state number, kept in R6 until the MakuhitaDojo_SetState call, and decides
        /// whether the flag word at offset 4 is 0 or 1. Modes above 7 take the same path as the
        /// last table target, giving state 8 and flag 1.
        /// </summary>
        public static void MakuhitaDojo_New(RecompContext ctx) {
            // The caller's link register, with the Thumb bit cleared, is kept so the final bx can
            // tell an ordinary return from a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            // Pending scheduler events are serviced only here at entry, once the entry fetch cost
            // has pushed the cycle count to the next event.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // stmdb r13!, {r4,r5,r6,r14}
            { var __bp = ctx.R13 - 16u; Memory.Write32(__bp, ctx.R4); Memory.Write32(__bp + 4, ctx.R5); Memory.Write32(__bp + 8, ctx.R6); Memory.Write32(__bp + 12, ctx.R14); ctx.R13 = ctx.R13 - 16u; Scheduler.Cycles -= CPUTiming.SequentialSaving(__bp, 4); };

            // mov r5,r0
            { var lhs = ctx.R0; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R5 = result; };

            // Before each bl, the cost of the branch fetch is charged.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ResetUnusedInputStruct
            ctx.R14 = 0x802FD1Du;
            // The mode from R0 was saved in R5 first because this call and the later ones may
            // overwrite R0 to R3.
            Funcs.ResetUnusedInputStruct(ctx);
            // R14 holds the return address with bit 0 set for Thumb. If an unwind is in progress
            // and it cannot resume at that address, the method exits at once, and the steps below
            // never run.
            if (IsUnwinding && !TryResumeAt(0x802FD1Cu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // mov r0,#0x0
            ctx.R0 = (0x0u);

            // mov r1,#0x1
            ctx.R1 = (0x1u);

            // mov r2,#0x1
            { uint result = 0x1u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R2 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShowWindows
            ctx.R14 = 0x802FD27u;
            // Called with R0 = 0, R1 = 1 and R2 = 1.
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FD26u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);

            // ldr r4,=0x203b318
            ctx.R4 = (0x203B318u);

            // mov r0,#0xcc
            ctx.R0 = (0xccu);

            // mov r1,#0x8
            { uint result = 0x8u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R1 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MemoryAlloc
            ctx.R14 = 0x802FD31u;
            // MemoryAlloc is given 0xcc and 8 in R0 and R1, and its result in R0 becomes the block
            // pointer. The pointer is stored in the global first, so every later read of 0x203B318
            // finds it, and then the mode word at offset 0 and 0xFFFF at offset 0x10 are written.
            Funcs.MemoryAlloc(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FD30u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);

            // str r0,[r4,#0x0]
            Memory.Write32(ctx.R4, ctx.R0);

            // mov r1,#0xffff
            ctx.R1 = (0xffffu);

            // strh r1,[r0,#0x10]
            Memory.Write16(ctx.R0 + 0x10u, (ushort)(ctx.R1));

            // str r5,[r0,#0x0]
            Memory.Write32(ctx.R0, ctx.R5);

            // cmp r5,#0x7
            { uint shifterOp; var lhs = ctx.R5; var rhs = 0x7u; shifterOp = rhs; uint result; result = (uint)(lhs - shifterOp); ctx.Z = result == 0; ctx.C = lhs >= shifterOp; };
            // Holds the even target address that the jump-table code below would branch to, so
            // that a single switch can emulate every branch target.
            uint __case;
            // bhi 0x802fdc0
            if (ctx.C && !ctx.Z) {
                // Only C and Z were set by the compare, which is all that bhi needs. An unsigned
                // R5 above 7 gives C set and Z clear, for example R5 = 9, so a negative mode also
                // lands here.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                __case = 0x802FDC0u;
            }
            else {

                // The table at 0x802FD54 holds one word per mode 0 to 7. For mode 3, the entry at
                // 0x802FD54 + 12 is read, and bit 0 of the entry is dropped to get the case
                // address.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // lsl r0,r5,#0x2
                ctx.R0 = (uint)(ctx.R5 << 2);

                // ldr r1,=0x802fd54
                ctx.R1 = (0x802FD54u);

                // add r0,r0,r1
                ctx.R0 = (uint)((ctx.R0 + ctx.R1) & 0xFFFFFFFF);

                // ldr r0,[r0,#0x0]
                ctx.R0 = (Loads.Word(ctx.R0, 0x0u));

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bx r0
                __case = ctx.R0 & ~1u;
            }

            // The cases fall into three groups. 0x802FD74 writes 0 to the flag word at once. The
            // next three load the block into R1 with R0 = 0 and leave the flag write to the shared
            // step below. The last four set only R6 and take the block with R0 = 1 from the step
            // after the switch.
            switch (__case) {
                case 0x802FD74u:
                    // In this case R1 already holds the global's address when the switch ends,
                    // which is why the shared store below skips it.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    // mov r6,#0x0
                    ctx.R6 = (0x0u);

                    // ldr r1,=0x203b318
                    ctx.R1 = (0x203B318u);

                    // ldr r0,[r1,#0x0]
                    ctx.R0 = (Loads.Word(ctx.R1, 0xE026E026u));

                    // str r6,[r0,#0x4]
                    Memory.Write32(ctx.R0 + 0x4u, ctx.R6);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FD84u:
                    // States 7, 6 and 8 in these three cases go with flag 0. R2 keeps the global's
                    // address so that R1 can be reset to it after the shared store.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // mov r6,#0x7
                    ctx.R6 = (0x7u);

                    // ldr r2,=0x203b318
                    ctx.R2 = (0x203B318u);

                    // ldr r1,[r2,#0x0]
                    ctx.R1 = (Loads.Word(ctx.R2, 0xE01CE01Cu));

                    // mov r0,#0x0
                    ctx.R0 = (0x0u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FD94u:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // mov r6,#0x6
                    ctx.R6 = (0x6u);

                    // ldr r2,=0x203b318
                    ctx.R2 = (0x203B318u);

                    // ldr r1,[r2,#0x0]
                    ctx.R1 = (Loads.Word(ctx.R2, 0xE014E014u));

                    // mov r0,#0x0
                    ctx.R0 = (0x0u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FDA4u:
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    // mov r6,#0x8
                    ctx.R6 = (0x8u);

                    // ldr r2,=0x203b318
                    ctx.R2 = (0x203B318u);

                    // ldr r1,[r2,#0x0]
                    ctx.R1 = (Loads.Word(ctx.R2, 0xE00CE00Cu));

                    // mov r0,#0x0
                    ctx.R0 = (0x0u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FDB4u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r6,#0x0
                    ctx.R6 = (0x0u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FDB8u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r6,#0x7
                    ctx.R6 = (0x7u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FDBCu:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r6,#0x6
                    ctx.R6 = (0x6u);

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FDC0u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // mov r6,#0x8
                    ctx.R6 = (0x8u);
                    break;
                default:
                    // Raised when a table entry does not match any known case address. The address
                    // and the offending target are passed on for the report.
                    throw SwitchError("MakuhitaDojo_New", 0x802FD44u, ctx.R0);
            }

            // Case addresses from 0x802FDB4 upward, including the out-of-range case 0x802FDC0,
            // share this block, which loads the block into R1 with flag 1 in R0.
            if (__case >= 0x802FDB4u) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                // ldr r2,=0x203b318
                ctx.R2 = (0x203B318u);

                // ldr r1,[r2,#0x0]
                ctx.R1 = (Loads.Word(ctx.R2, 0x60486048u));

                // mov r0,#0x1
                ctx.R0 = (0x1u);
            }

            // Every case except 0x802FD74 writes R0 into the flag at offset 4 here. Then R1 is set
            // back to the global's address, so all paths meet below with R1 = 0x203B318.
            if (__case != 0x802FD74u) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                // str r0,[r1,#0x4]
                Memory.Write32(ctx.R1 + 0x4u, ctx.R0);

                // mov r1,r2
                ctx.R1 = (ctx.R2);
            }

            // The flag is read back from the block rather than from R0, because the paths reach
            // this point with different registers.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // ldr r1,[r1,#0x0]
            ctx.R1 = (Loads.Word(ctx.R1, 0x28012801u));

            // ldr r0,[r1,#0x4]
            ctx.R0 = (Loads.Word(ctx.R1 + 0x4u, 0xD103D103u));

            // cmp r0,#0x1
            { uint shifterOp; var lhs = ctx.R0; var rhs = 0x1u; shifterOp = rhs; uint result; result = (uint)(lhs - shifterOp); ctx.Z = result == 0; };
            // bne
            if (!ctx.Z) {
                // The flag differs from 1, so offset 0x68 gets the address of the block's own
                // field at 0x58. With a block at 0x02001000, that would be 0x02001058.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,r1
                ctx.R0 = (ctx.R1);

                // add r0,r0,#0x58
                ctx.R0 = (uint)((ctx.R0 + 0x58u) & 0xFFFFFFFF);
            }
            else {

                // The flag equals 1, so offset 0x68 is set to zero.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,#0x0
                ctx.R0 = (0x0u);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // R5 is reloaded with the fixed value 0x141, because it is passed unchanged to the
            // next four calls and the mode it held is no longer needed.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 1, 2, 0);
            // str r0,[r1,#0x68]
            Memory.Write32(ctx.R1 + 0x68u, ctx.R0);

            // ldr r0,=0x202e5d8
            ctx.R0 = (0x202E5D8u);

            // mov r5,#0x141
            ctx.R5 = (0x141u);

            // add r1,r5,#0x0
            { var lhs = ctx.R5; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R1 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CopyYellowMonsterNametoBuffer
            ctx.R14 = 0x802FDEDu;
            // The first copy is made to 0x202E5D8, with 0x141 in R1.
            Funcs.CopyYellowMonsterNametoBuffer(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FDECu)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);

            // ldr r4,=0x202e1c8
            ctx.R4 = (0x202E1C8u);

            // mov r0,r4
            ctx.R0 = (ctx.R4);

            // add r1,r5,#0x0
            { var lhs = ctx.R5; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R1 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl CopyYellowMonsterNametoBuffer
            ctx.R14 = 0x802FDF7u;
            // The second copy is made to 0x202E1C8. R4 keeps that address so that the strcpy
            // destination can be derived from it.
            Funcs.CopyYellowMonsterNametoBuffer(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FDF6u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // add r0,r5,#0x0
            { var lhs = ctx.R5; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetMonSpecies
            ctx.R14 = 0x802FDFDu;
            // Returns in R0 a value that becomes the strcpy source.
            Funcs.GetMonSpecies(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FDFCu)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

            // mov r1,r0
            ctx.R1 = (ctx.R0);

            // sub r4,r4,#0x50
            ctx.R4 = (uint)((ctx.R4 + 0xFFFFFFB0u) & 0xFFFFFFFF);

            // add r0,r4,#0x0
            { var lhs = ctx.R4; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl strcpy
            ctx.R14 = 0x802FE07u;
            // strcpy copies from R1 to R0, so the source is the value returned by GetMonSpecies
            // and the destination is 0x202E1C8 - 0x50 = 0x202E178.
            Funcs.strcpy(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FE06u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // add r0,r5,#0x0
            { var lhs = ctx.R5; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetDialogueSpriteDataPtr
            ctx.R14 = 0x802FE0Du;
            // The returned pointer is stored at offset 0x58, and the word at that pointer plus 4
            // is copied to offset 0x5C. Bytes 0x64 to 0x66 are cleared, and halfwords 0x60 and
            // 0x62 are set to 2 and 8. The global is read again before each store because R0 and
            // R1 are reused.
            Funcs.GetDialogueSpriteDataPtr(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FE0Cu)) { return; }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 6, 6, 7, 1);

            // ldr r3,=0x203b318
            ctx.R3 = (0x203B318u);

            // ldr r1,[r3,#0x0]
            ctx.R1 = (Loads.Word(ctx.R3, 0x68406840u));

            // str r0,[r1,#0x58]
            Memory.Write32(ctx.R1 + 0x58u, ctx.R0);

            // ldr r0,[r0,#0x4]
            ctx.R0 = (Loads.Word(ctx.R0 + 0x4u, 0x31643164u));

            // str r0,[r1,#0x5c]
            Memory.Write32(ctx.R1 + 0x5cu, ctx.R0);

            // add r1,r1,#0x64
            ctx.R1 = (uint)((ctx.R1 + 0x64u) & 0xFFFFFFFF);

            // mov r2,#0x0
            ctx.R2 = (0x0u);

            // strb r2,[r1,#0x0]
            Memory.Write8(ctx.R1, (byte)(ctx.R2));

            // ldr r0,[r3,#0x0]
            ctx.R0 = (Loads.Word(ctx.R3, 0x70027002u));

            // add r0,r0,#0x65
            ctx.R0 = (uint)((ctx.R0 + 0x65u) & 0xFFFFFFFF);

            // strb r2,[r0,#0x0]
            Memory.Write8(ctx.R0, (byte)(ctx.R2));

            // ldr r0,[r3,#0x0]
            ctx.R0 = (Loads.Word(ctx.R3, 0x70027002u));

            // add r0,r0,#0x66
            ctx.R0 = (uint)((ctx.R0 + 0x66u) & 0xFFFFFFFF);

            // strb r2,[r0,#0x0]
            Memory.Write8(ctx.R0, (byte)(ctx.R2));

            // ldr r1,[r3,#0x0]
            ctx.R1 = (Loads.Word(ctx.R3, 0x32603260u));

            // add r2,r1,#0x0
            ctx.R2 = (uint)((ctx.R1 + 0x0u) & 0xFFFFFFFF);

            // add r2,r2,#0x60
            ctx.R2 = (uint)((ctx.R2 + 0x60u) & 0xFFFFFFFF);

            // mov r0,#0x2
            ctx.R0 = (0x2u);

            // strh r0,[r2,#0x0]
            Memory.Write16(ctx.R2, (ushort)(ctx.R0));

            // add r1,r1,#0x62
            ctx.R1 = (uint)((ctx.R1 + 0x62u) & 0xFFFFFFFF);

            // mov r0,#0x8
            ctx.R0 = (0x8u);

            // strh r0,[r1,#0x0]
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));

            // add r0,r6,#0x0
            { var lhs = ctx.R6; var rhs = 0x0u; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result; };

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl MakuhitaDojo_SetState
            ctx.R14 = 0x802FE3Fu;
            // The state number chosen by the switch, 0, 6, 7 or 8, is passed in R0.
            Funcs.MakuhitaDojo_SetState(ctx);
            if (IsUnwinding && !TryResumeAt(0x802FE3Eu)) { return; }
            // R0 is set to 1 before the pop, so New always reports 1 to its caller.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

            // mov r0,#0x1
            { uint result = 0x1u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R0 = result; };

            // pop {r4,r5,r6}
            { var __bp = ctx.R13; ctx.R4 = Memory.Read32(__bp, 0x47084708u); ctx.R5 = Memory.Read32(__bp + 4u, 0x47084708u); ctx.R6 = Memory.Read32(__bp + 8u, 0x47084708u); Scheduler.Cycles -= CPUTiming.SequentialSaving(__bp, 3); ctx.R13 = __bp + 12u; };

            // pop {r1}
            { var __bp = ctx.R13; ctx.R1 = Memory.Read32(__bp, 0x0u); ctx.R13 = __bp + 4u; };

            // The saved R14 is popped into R1 and used for the return, so the link register value
            // left by the calls above plays no part.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 0x1u) != 0);
            // bx r1
            {
                var __target = ctx.R1 & ~1u;
                if (__target != returnAddress) {
                    // The test uses unsigned wraparound, so only targets from 0x802FD16 to
                    // 0x802FE57 fall inside this routine and are treated as bad jumps. Other
                    // targets that differ from the entry return address are passed to
                    // IndirectJump.
                    if (__target - 0x802FD16u < 0x142u) { throw JumpError("MakuhitaDojo_New", 0x802FE44u, ctx.R1); }
                    IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Dispatches on the state word at offset 8 of the block and returns 0, or 3 for the one
        /// case that calls nothing. It reads the global without a zero check, so the block must
        /// already exist.
        /// </summary>
        public static void HandleMakuhitaDojoState(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // push {r14}
            { Memory.Write32(ctx.R13 - 4u, ctx.R14); ctx.R13 = ctx.R13 - 4u; };

            // ldr r0,=0x203b318
            ctx.R0 = (0x203B318u);

            // ldr r0,[r0,#0x0]
            ctx.R0 = (Loads.Word(ctx.R0, 0x280D280Du));

            // ldr r0,[r0,#0x8]
            ctx.R0 = (Loads.Word(ctx.R0 + 0x8u, 0xD830D830u));

            // cmp r0,#0xd
            { uint shifterOp; var lhs = ctx.R0; var rhs = 0xdu; shifterOp = rhs; uint result; result = (uint)(lhs - shifterOp); ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = lhs >= shifterOp; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0; };
            // Holds the dispatch target, as in MakuhitaDojo_New. States above 13 go straight to
            // the fallback case.
            uint __case;
            // bhi 0x802fec6
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                __case = 0x802FEC6u;
            }
            else {

                // The table at 0x802FE78 has one word for each state 0 to 13. State 2, for
                // example, reads the word at 0x802FE80.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // lsl r0,r0,#0x2
                ctx.R0 = (uint)(ctx.R0 << 2);

                // ldr r1,=0x802fe78
                ctx.R1 = (0x802FE78u);

                // add r0,r0,r1
                { var lhs = ctx.R0; var rhs = ctx.R1; uint result = lhs + rhs; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0; ctx.R0 = result; };

                // ldr r0,[r0,#0x0]
                ctx.R0 = (Loads.Word(ctx.R0, 0x0u));

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bx r0
                __case = ctx.R0 & ~1u;
            }

            switch (__case) {
                // Each of the first three cases calls one helper and then falls through to the
                // shared step that returns 0.
                case 0x802FEB0u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_8030208
                    ctx.R14 = 0x802FEB5u;
                    Funcs.sub_8030208(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802FEB4u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FEB6u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_8030258
                    ctx.R14 = 0x802FEBBu;
                    Funcs.sub_8030258(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802FEBAu)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                case 0x802FEBCu:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_80302A8
                    ctx.R14 = 0x802FEC1u;
                    Funcs.sub_80302A8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802FEC0u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // This case only sets R0 to 3 and is the one case excluded from the zeroing below,
                // so the caller receives 3.
                case 0x802FEC2u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r0,#0x3
                    { uint result = 0x3u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R0 = result; };

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                // This case is reached for out-of-range states, and possibly from the table as
                // well. After the fallback call it still returns 0.
                case 0x802FEC6u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl MakuhitaDojo_GoToFallbackState
                    ctx.R14 = 0x802FECBu;
                    Funcs.MakuhitaDojo_GoToFallbackState(ctx);
                    if (IsUnwinding && !TryResumeAt(0x802FECAu)) { return; }
                    break;
                default:
                    // Raised when the table yields an address outside the five known cases.
                    throw SwitchError("HandleMakuhitaDojoState", 0x802FE6Cu, ctx.R0);
            }

            // Any value left in R0 by the helpers is replaced here, so the result is 0 whenever a
            // helper was called.
            if (__case != 0x802FEC2u) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0,#0x0
                { uint result = 0x0u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R0 = result; };
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            { var __bp = ctx.R13; ctx.R1 = Memory.Read32(__bp, 0x48024802u); ctx.R13 = __bp + 4u; };

            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 0x1u) != 0);
            // bx r1
            {
                var __target = ctx.R1 & ~1u;
                if (__target != returnAddress) {
                    // Only targets from 0x802FE5A to 0x802FECF count as inside this routine.
                    if (__target - 0x802FE5Au < 0x76u) { throw JumpError("HandleMakuhitaDojoState", 0x802FECEu, ctx.R1); }
                    IndirectJump(ctx, ctx.R1);
                }
            }
        }

        /// <summary>
        /// Returns in R0 the halfword at offset 0x10 of the block, sign-extended. MakuhitaDojo_New
        /// writes 0xFFFF there, so until that halfword is changed the result is 0xFFFFFFFF, that is
        /// -1. The routine has no stack frame and returns through R14 directly, and it does not
        /// check whether the global is zero.
        /// </summary>
        public static void sub_802FED0(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // ldr r0,=0x203b318
            ctx.R0 = (0x203B318u);

            // ldr r0,[r0,#0x0]
            ctx.R0 = (Loads.Word(ctx.R0, 0x5E405E40u));

            // mov r1,#0x10
            { uint result = 0x10u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R1 = result; };

            // ldsh r0,[r0,r1]
            ctx.R0 = (Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x0u));

            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 0x1u) != 0);
            // bx r14
            {
                var __target = ctx.R14 & ~1u;
                if (__target != returnAddress) {
                    if (__target - 0x802FED2u < 0xEu) { throw JumpError("sub_802FED0", 0x802FED8u, ctx.R14); }
                    IndirectJump(ctx, ctx.R14);
                }
            }
        }

        /// <summary>
        /// Releases the block if the global is nonzero: the word at offset 0x58 goes to CloseFile,
        /// the block goes to MemoryFree, and the global is set to 0. When the global is already 0,
        /// nothing is done, so a second call is harmless.
        /// </summary>
        public static void MakuhitaDojo_Delete(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }

            // stmdb r13!, {r4,r14}
            { var __bp = ctx.R13 - 8u; Memory.Write32(__bp, ctx.R4); Memory.Write32(__bp + 4, ctx.R14); ctx.R13 = ctx.R13 - 8u; Scheduler.Cycles -= CPUTiming.SequentialSaving(__bp, 2); };

            // ldr r4,=0x203b318
            ctx.R4 = (0x203B318u);

            // ldr r0,[r4,#0x0]
            ctx.R0 = (Loads.Word(ctx.R4, 0xD007D007u));

            // cmp r0,#0x0
            { uint shifterOp; var lhs = ctx.R0; var rhs = 0x0u; shifterOp = rhs; uint result; result = (uint)(lhs - shifterOp); ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.C = lhs >= shifterOp; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0; };
            // beq
            if (ctx.Z) {
                // The global was zero, so only the cost of the taken branch is charged before the
                // shared epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // ldr r0,[r0,#0x58]
                ctx.R0 = (Loads.Word(ctx.R0 + 0x58u, 0xFD92FD92u));

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl CloseFile
                ctx.R14 = 0x802FEF1u;
                // The word at offset 0x58 is closed first, because after MemoryFree the block may
                // no longer be read.
                Funcs.CloseFile(ctx);
                if (IsUnwinding && !TryResumeAt(0x802FEF0u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);

                // ldr r0,[r4,#0x0]
                ctx.R0 = (Loads.Word(ctx.R4, 0xFA7BFA7Bu));

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl MemoryFree
                ctx.R14 = 0x802FEF7u;
                Funcs.MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x802FEF6u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // mov r0,#0x0
                { uint result = 0x0u; ctx.N = (int)(result) < 0; ctx.Z = result == 0; ctx.R0 = result; };

                // str r0,[r4,#0x0]
                Memory.Write32(ctx.R4, ctx.R0);
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4}
            { var __bp = ctx.R13; ctx.R4 = Memory.Read32(__bp, 0x47004700u); ctx.R13 = __bp + 4u; };

            // pop {r0}
            { var __bp = ctx.R13; ctx.R0 = Memory.Read32(__bp, 0xB318B318u); ctx.R13 = __bp + 4u; };

            // The saved return address is popped into R0 rather than R1, so on return R0 holds
            // that address and not a result.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 0x1u) != 0);
            // bx r0
            {
                var __target = ctx.R0 & ~1u;
                if (__target != returnAddress) {
                    // Targets from 0x802FEE2 to 0x802FF03 are treated as jumps back into this
                    // routine and raise an error.
                    if (__target - 0x802FEE2u < 0x22u) { throw JumpError("MakuhitaDojo_Delete", 0x802FEFEu, ctx.R0); }
                    IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
