/*
 * Plays a fixed cutscene script by driving the emulated Thumb CPU state in RecompContext and guest
 * memory. It saves R4–R6 and R8 on the guest stack, stores the results of CutsceneGetLeader,
 * CutsceneGetPartner and GetEntityFromMonsterBehavior(13) in R5, R6 and R8, and keeps them there
 * for the rest of the method. It then makes a long, branch-free series of calls that show
 * dialogue, wait frames, turn entities, play sounds, flash the screen, set boss HP and move the
 * camera. Arguments go in R0–R3 and results come back in R0. Every step adds its cost to
 * Scheduler.Cycles, and every call is followed by an unwinding check that can end the method
 * early. On exit it restores the saved registers and returns through the saved link value, or
 * hands off to Recomp.IndirectJump when that value no longer matches.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;
public static unsafe partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// All input comes from ctx and from guest memory at R13, and nothing is returned in C#. On
        /// a normal exit R4, R5, R6, R8 and R13 hold their entry values again. R0 holds the popped
        /// return address, R3 holds the restored R8 value, and R14 and the flags keep whatever the
        /// last call and the epilogue left.
        /// </summary>
        public static void ArticunoPreFightDialogue(RecompContext ctx)
        {
            // Bit 0 of the link register marks Thumb state, so it is cleared before the final
            // comparison. For example, an entry R14 of 134774979 gives lr 134774978, which matches
            // a popped value of either 134774978 or 134774979.
            uint lr = ctx.R14 & ~1u;
            // Entry fetch cost is charged first, so a due event is handled before any register or
            // memory is changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 0, 0);
            if ((Scheduler.Cycles >= Scheduler.NextEvent)) {
                // Pending scheduler work runs as soon as the cycle count reaches NextEvent. The
                // later per-instruction additions do not check again here.
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, r6, lr}
            uint addr134774974 = ctx.R13;
            // The frame is built below the current stack pointer, and R4 lands at the lowest
            // address. With R13 = 1000, R4 goes to 984, R5 to 988, R6 to 992 and R14 to 996, which
            // is the order the pops near the end read back.
            uint val134774974 = addr134774974 - 16u;
            Memory.Write32(val134774974, ctx.R4);
            Memory.Write32(val134774974 + 4u, ctx.R5);
            Memory.Write32(val134774974 + 8u, ctx.R6);
            Memory.Write32(val134774974 + 12u, ctx.R14);
            // The four stores are consecutive words, so the amount SequentialSaving reports for
            // four accesses is taken back off the charged cycles.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(val134774974, 4);
            // R13 is lowered only after all four writes, because every store address is computed
            // from the old value saved in addr134774974.
            ctx.R13 = addr134774974 - 16u;
            // mov r6, r8
            ctx.R6 = ctx.R8;
            // push {r6}
            uint addr134774980 = ctx.R13;
            // A Thumb push can only name low registers and LR, so R8 is copied into R6 and pushed
            // from there. Continuing the example, R13 goes from 984 to 980, giving a 20-byte frame
            // in total.
            Memory.Write32(addr134774980 - 4u, ctx.R6);
            ctx.R13 = addr134774980 - 4u;
            // This charge precedes every bl in the method.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08086388
            ctx.R14 = 134774979;
            Funcs.CutsceneGetLeader(ctx);
            // When a callee is unwinding and TryResumeAt does not accept this resume point, the
            // method returns at once. The pushed frame stays on the guest stack and the saved
            // registers are not restored, so nothing after this point runs on that path.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134774978u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r5, r0
            uint v134774978 = ctx.R0;
            uint b134774978 = 0u;
            uint r134774978 = v134774978 + b134774978;
            ctx.N = (int)r134774978 < 0;
            ctx.Z = r134774978 == 0;
            ctx.C = r134774978 < v134774978;
            ctx.V = (((v134774978 ^ r134774978) & (b134774978 ^ r134774978)) >> 31 & 1) != 0;
            // From here on R5 holds the value CutsceneGetLeader returned. The epilogue restores
            // the caller's R5, so R5 can be used freely here.
            ctx.R5 = r134774978;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08086378
            ctx.R14 = 134774985;
            Funcs.CutsceneGetPartner(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134774984u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r6, r0
            uint v134774984 = ctx.R0;
            uint b134774984 = 0u;
            uint r134774984 = v134774984 + b134774984;
            // Only C and V are written here. The next move to R0 sets N and Z, so the flags end up
            // as the two instructions together leave them.
            ctx.C = r134774984 < v134774984;
            ctx.V = (((v134774984 ^ r134774984) & (b134774984 ^ r134774984)) >> 31 & 1) != 0;
            ctx.R6 = r134774984;
            // mov r0, #13
            ctx.R0 = 13u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x0805545c
            ctx.R14 = 134774993;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134774992u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r8, r0
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_08086448
            ctx.R14 = 134774999;
            // No arguments are set for this call, so it starts with R0 still equal to the value
            // just copied into R8.
            Funcs.sub_8086448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134774998u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, r6
            uint v134774998 = ctx.R6;
            uint b134774998 = 0u;
            uint r134774998 = v134774998 + b134774998;
            ctx.N = (int)r134774998 < 0;
            ctx.Z = r134774998 == 0;
            ctx.C = r134774998 < v134774998;
            ctx.V = (((v134774998 ^ r134774998) & (b134774998 ^ r134774998)) >> 31 & 1) != 0;
            ctx.R0 = r134774998;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084cdc
            ctx.R14 = 134775005;
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775004u))
                return;
            // This charge includes the literal load. The PC-relative word is supplied directly as
            // a constant, so no guest memory read happens. That value is the only argument to
            // DisplayDungeonDialogue_Async.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x250]
            ctx.R0 = 135275640u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775011;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775010u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            // Both moves set N and Z, so only the last one (R1) is evaluated. With 70, N and Z
            // both end up false.
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775019;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775018u))
                return;
            // Two charges follow, one for the instruction after the call and one for the next bl,
            // with no register work between them.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_08086598
            ctx.R14 = 134775023;
            // This call takes no arguments set in this method and uses whatever R0–R3 the
            // preceding wait left.
            Funcs.sub_8086598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775022u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08054f30
            ctx.R14 = 134775027;
            // DungeonStopBGM is called between two dialogue lines, with no arguments set.
            Funcs.DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775026u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x238]
            ctx.R0 = 135275956u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775033;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775032u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775041;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775040u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r0, r6
            uint v134775040 = ctx.R6;
            uint b134775040 = 0u;
            uint r134775040 = v134775040 + b134775040;
            ctx.C = r134775040 < v134775040;
            ctx.V = (((v134775040 ^ r134775040) & (b134775040 ^ r134775040)) >> 31 & 1) != 0;
            ctx.R0 = r134775040;
            // mov r1, #4
            ctx.R1 = 4u;
            // mov r2, #1
            ctx.R2 = 1u;
            // mov r3, #2
            ctx.R3 = 2u;
            // The last immediate move is R3, so N and Z come from 2, and both are false.
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084c9c
            ctx.R14 = 134775053;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775052u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775052 = ctx.R5;
            uint b134775052 = 0u;
            uint r134775052 = v134775052 + b134775052;
            ctx.C = r134775052 < v134775052;
            ctx.V = (((v134775052 ^ r134775052) & (b134775052 ^ r134775052)) >> 31 & 1) != 0;
            ctx.R0 = r134775052;
            // mov r1, #4
            ctx.R1 = 4u;
            // mov r2, #2
            ctx.R2 = 2u;
            // mov r3, #6
            ctx.R3 = 6u;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084c9c
            ctx.R14 = 134775065;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775064u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x220]
            ctx.R0 = 135275988u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775071;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775070u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775079;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775078u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775078 = ctx.R5;
            uint b134775078 = 0u;
            uint r134775078 = v134775078 + b134775078;
            ctx.C = r134775078 < v134775078;
            ctx.V = (((v134775078 ^ r134775078) & (b134775078 ^ r134775078)) >> 31 & 1) != 0;
            ctx.R0 = r134775078;
            // mov r1, #6
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775087;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775086u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775095;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775094u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775094 = ctx.R5;
            uint b134775094 = 0u;
            uint r134775094 = v134775094 + b134775094;
            ctx.C = r134775094 < v134775094;
            ctx.V = (((v134775094 ^ r134775094) & (b134775094 ^ r134775094)) >> 31 & 1) != 0;
            ctx.R0 = r134775094;
            // mov r1, #5
            ctx.R1 = 5u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775103;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775102u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775111;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775110u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775110 = ctx.R5;
            uint b134775110 = 0u;
            uint r134775110 = v134775110 + b134775110;
            ctx.C = r134775110 < v134775110;
            ctx.V = (((v134775110 ^ r134775110) & (b134775110 ^ r134775110)) >> 31 & 1) != 0;
            ctx.R0 = r134775110;
            // mov r1, #6
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775119;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775118u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775127;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775126u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775126 = ctx.R5;
            uint b134775126 = 0u;
            uint r134775126 = v134775126 + b134775126;
            ctx.C = r134775126 < v134775126;
            ctx.V = (((v134775126 ^ r134775126) & (b134775126 ^ r134775126)) >> 31 & 1) != 0;
            ctx.R0 = r134775126;
            // mov r1, #7
            ctx.R1 = 7u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775135;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775134u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775143;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775142u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775142 = ctx.R5;
            uint b134775142 = 0u;
            uint r134775142 = v134775142 + b134775142;
            ctx.C = r134775142 < v134775142;
            ctx.V = (((v134775142 ^ r134775142) & (b134775142 ^ r134775142)) >> 31 & 1) != 0;
            ctx.R0 = r134775142;
            // mov r1, #6
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775151;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775150u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775159;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775158u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775158 = ctx.R5;
            uint b134775158 = 0u;
            uint r134775158 = v134775158 + b134775158;
            ctx.C = r134775158 < v134775158;
            ctx.V = (((v134775158 ^ r134775158) & (b134775158 ^ r134775158)) >> 31 & 1) != 0;
            ctx.R0 = r134775158;
            // mov r1, #5
            ctx.R1 = 5u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775167;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775166u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #4
            ctx.R0 = 4u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775175;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775174u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775174 = ctx.R5;
            uint b134775174 = 0u;
            uint r134775174 = v134775174 + b134775174;
            ctx.C = r134775174 < v134775174;
            ctx.V = (((v134775174 ^ r134775174) & (b134775174 ^ r134775174)) >> 31 & 1) != 0;
            ctx.R0 = r134775174;
            // mov r1, #6
            ctx.R1 = 6u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084dbc
            ctx.R14 = 134775183;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775182u))
                return;
            // The wait after the final turn goes back to 10 before the next dialogue line.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775191;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775190u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x1dc]
            ctx.R0 = 135276048u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775197;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775196u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775205;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775204u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x1c8]
            ctx.R0 = 135276228u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775211;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775210u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775219;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775218u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r0, r5
            uint v134775218 = ctx.R5;
            uint b134775218 = 0u;
            uint r134775218 = v134775218 + b134775218;
            ctx.C = r134775218 < v134775218;
            ctx.V = (((v134775218 ^ r134775218) & (b134775218 ^ r134775218)) >> 31 & 1) != 0;
            ctx.R0 = r134775218;
            // mov r1, #4
            ctx.R1 = 4u;
            // mov r2, #1
            ctx.R2 = 1u;
            // mov r3, #4
            ctx.R3 = 4u;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084c9c
            ctx.R14 = 134775231;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775230u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r0, r6
            uint v134775230 = ctx.R6;
            uint b134775230 = 0u;
            uint r134775230 = v134775230 + b134775230;
            ctx.C = r134775230 < v134775230;
            ctx.V = (((v134775230 ^ r134775230) & (b134775230 ^ r134775230)) >> 31 & 1) != 0;
            ctx.R0 = r134775230;
            // mov r1, #4
            ctx.R1 = 4u;
            // mov r2, #2
            ctx.R2 = 2u;
            // mov r3, #4
            ctx.R3 = 4u;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084c9c
            ctx.R14 = 134775243;
            Funcs.CutsceneLookDir_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775242u))
                return;
            // This charge covers the load of 469 into R4, which has no instruction comment of its
            // own.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 was saved on entry, so it can hold 469 across CutsceneLookAroundEffect_Async and
            // feed the second PlaySoundEffect without reloading it.
            ctx.R4 = 469u;
            // mov r0, r4
            uint v134775246 = ctx.R4;
            uint b134775246 = 0;
            uint r134775246 = v134775246 + b134775246;
            ctx.N = (int)r134775246 < 0;
            ctx.Z = r134775246 == 0;
            ctx.C = r134775246 < v134775246;
            ctx.V = (((v134775246 ^ r134775246) & (b134775246 ^ r134775246)) >> 31 & 1) != 0;
            ctx.R0 = r134775246;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775251;
            // PlaySoundEffect takes its argument in R0, here 469.
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775250u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, r6
            ctx.R0 = ctx.R6;
            // R0 is set from R6 just above and then set again to the same value through the
            // add-zero flag model. N and Z come from the partner value, and C and V end up false.
            uint v134775254 = ctx.R0;
            uint b134775254 = 0u;
            uint r134775254 = v134775254 + b134775254;
            ctx.N = (int)r134775254 < 0;
            ctx.Z = r134775254 == 0;
            ctx.C = r134775254 < v134775254;
            ctx.V = (((v134775254 ^ r134775254) & (b134775254 ^ r134775254)) >> 31 & 1) != 0;
            ctx.R0 = r134775254;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084cdc
            ctx.R14 = 134775257;
            // The partner's look-around comes between two plays of sound 469. After that, the
            // leader gets the same effect.
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775256u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, r4
            ctx.R0 = ctx.R4;
            // The flags come from R4, which still holds 469, so N, Z, C and V all end up false.
            uint v134775260 = ctx.R4;
            uint b134775260 = 0u;
            uint r134775260 = v134775260 + b134775260;
            ctx.N = (int)r134775260 < 0;
            ctx.Z = r134775260 == 0;
            ctx.C = r134775260 < v134775260;
            ctx.V = (((v134775260 ^ r134775260) & (b134775260 ^ r134775260)) >> 31 & 1) != 0;
            ctx.R0 = r134775260;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775263;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775262u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, r5
            ctx.R0 = ctx.R5;
            uint v134775266 = ctx.R0;
            uint b134775266 = 0u;
            uint r134775266 = v134775266 + b134775266;
            ctx.N = (int)r134775266 < 0;
            ctx.Z = r134775266 == 0;
            ctx.C = r134775266 < v134775266;
            ctx.V = (((v134775266 ^ r134775266) & (b134775266 ^ r134775266)) >> 31 & 1) != 0;
            ctx.R0 = r134775266;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084cdc
            ctx.R14 = 134775269;
            // The leader's value is passed to CutsceneLookAroundEffect_Async, mirroring the
            // partner call above.
            Funcs.CutsceneLookAroundEffect_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775268u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x154]
            ctx.R0 = 135276300u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775275;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775274u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775283;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775282u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0x148]
            ctx.R0 = 135276332u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775289;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775288u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775297;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775296u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, #0
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775303;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775302u))
                return;
            // This one charge covers the literal loads, the add and the byte store that follow.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
            ctx.R0 = 33797144u;
            // R0 becomes the word at the fixed address 33797144, read through Loads.Word. The
            // second argument is passed exactly as written.
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            // The offset 57957 is added to the loaded word. For example, a loaded 1000 gives
            // 58957, and the byte store below writes there.
            ctx.R1 = 57957u;
            // add r0, r0, r1
            uint v134775310 = ctx.R0;
            uint b134775310 = ctx.R1;
            uint r134775310 = v134775310 + b134775310;
            // The 32-bit add can wrap. For example, 4294967295 + 57957 gives 57956 with C true. N
            // and Z are left for the later move of 1 to set.
            ctx.C = r134775310 < v134775310;
            ctx.V = (((v134775310 ^ r134775310) & (b134775310 ^ r134775310)) >> 31 & 1) != 0;
            ctx.R0 = r134775310;
            // mov r1, #7
            ctx.R1 = 7u;
            // strb r1, [r0]
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            // mov r0, #0
            ctx.R0 = 0u;
            // mov r1, #1
            ctx.R1 = 1u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_0807eaa0
            ctx.R14 = 134775323;
            Funcs.sub_807EAA0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775322u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #247
            ctx.R0 = 247u;
            // lsl r0, r0, #0x1
            uint v134775326 = ctx.R0;
            ctx.R0 = v134775326 << 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // C is the bit shifted out, which is bit 31 of the value before the shift. For 247
            // that bit is 0.
            ctx.C = (v134775326 & 2147483648u) != 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775331;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775330u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_08088574
            ctx.R14 = 134775335;
            // sub_8088574 is called between the sound and the next dialogue line, with no
            // arguments set.
            Funcs.sub_8088574(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775334u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0xec]
            ctx.R0 = 135276476u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775341;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775340u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775349;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775348u))
                return;
            // No instruction comment marks the ArticunoScreenFlash call. It follows the same R14
            // and resume pattern as every other call.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134775353;
            Funcs.ArticunoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775352u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_08086738
            ctx.R14 = 134775357;
            Funcs.sub_8086738(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775356u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #237
            ctx.R0 = 237u;
            // lsl r0, r0, #0x1
            uint v134775360 = ctx.R0;
            ctx.R0 = v134775360 << 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = (v134775360 & 2147483648u) != 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775365;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775364u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0xd0]
            ctx.R0 = 135276560u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775371;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775370u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #10
            ctx.R0 = 10u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775379;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775378u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #245
            ctx.R0 = 245u;
            // lsl r0, r0, #0x1
            uint v134775384 = ctx.R0;
            ctx.R0 = v134775384 << 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = (v134775384 & 2147483648u) != 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08006c54
            ctx.R14 = 134775387;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775386u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0, r8
            ctx.R0 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_08088484
            ctx.R14 = 134775393;
            Funcs.sub_8088484(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775392u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl FUN_080865e8
            ctx.R14 = 134775397;
            // Three rounds follow, each made of a flash and a dialogue line, with the first round
            // preceded by a call to sub_80865E8. The rounds end with sub_806CDD4(R8, 15, 0), then
            // (R8, 16, 0), then (R8, 15, 0).
            Funcs.sub_80865E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775396u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134775401;
            Funcs.ArticunoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775400u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0xb0]
            ctx.R0 = 135276608u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775407;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775406u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // mov r1, #15
            ctx.R1 = 15u;
            // mov r2, #0
            ctx.R2 = 0u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x0806cdd4
            ctx.R14 = 134775417;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775416u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134775421;
            Funcs.ArticunoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775420u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0xa8]
            ctx.R0 = 135276652u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775427;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775426u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // mov r1, #16
            ctx.R1 = 16u;
            // mov r2, #0
            ctx.R2 = 0u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x0806cdd4
            ctx.R14 = 134775437;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775436u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134775441;
            Funcs.ArticunoScreenFlash(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775440u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // ldr r0, [pc, 0xa0]
            ctx.R0 = 135276728u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08084f68
            ctx.R14 = 134775447;
            Funcs.DisplayDungeonDialogue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775446u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // mov r1, #15
            ctx.R1 = 15u;
            // mov r2, #0
            ctx.R2 = 0u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x0806cdd4
            ctx.R14 = 134775457;
            Funcs.sub_806CDD4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775456u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // mov r0, #16
            ctx.R0 = 16u;
            // mov r1, #70
            ctx.R1 = 70u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x080817ac
            ctx.R14 = 134775465;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775464u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // mov r1, #225
            ctx.R1 = 225u;
            // lsl r1, r1, #0x1
            uint v134775469 = ctx.R1;
            ctx.C = (v134775469 & 2147483648u) != 0;
            ctx.R1 = v134775469 << 1;
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // mov r2, #11
            ctx.R2 = 11u;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x0805b238
            ctx.R14 = 134775477;
            Funcs.SetupBossFightHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775476u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // add r5, #12
            ctx.R5 = ctx.R5 + 12u;
            // mov r0, r5
            uint v134775481 = ctx.R5;
            uint b134775481 = 0u;
            uint r134775481 = v134775481 + b134775481;
            ctx.C = r134775481 < v134775481;
            ctx.V = (((v134775481 ^ r134775481) & (b134775481 ^ r134775481)) >> 31 & 1) != 0;
            ctx.R0 = r134775481;
            // mov r1, #16
            ctx.R1 = 16u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl 0x08089dec
            ctx.R14 = 134775487;
            Funcs.ShiftCameraToPosition(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134775486u))
                return;
            // This is the epilogue cost for the three pops and the indirect return.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // pop {r3}
            uint sp134775488 = ctx.R13;
            uint addr134775488 = sp134775488;
            // The first pop reads the word pushed last, which is the copy of R8 stored 20 bytes
            // below the entry R13.
            ctx.R3 = Memory.Read32(addr134775488, 3161504880u);
            ctx.R13 = sp134775488 + 4u;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // pop {r4, r5, r6}
            uint sp134775490 = ctx.R13;
            uint addr134775490 = sp134775490;
            // These three words are the R4, R5 and R6 stored on entry, read back from the same
            // consecutive slots.
            ctx.R4 = Memory.Read32(addr134775490, 1191200512u);
            ctx.R5 = Memory.Read32(addr134775490 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(addr134775490 + 8u, 1191200512u);
            // As on entry, the three sequential reads take back the amount SequentialSaving
            // reports.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr134775490, 3);
            ctx.R13 = sp134775490 + 12u;
            // pop {r0}
            uint sp134775498 = ctx.R13;
            // The last pop reads the R14 value saved on entry. After it, R13 is 20 bytes higher,
            // which is back at its entry value.
            ctx.R0 = Memory.Read32(sp134775498, 611853432u);
            ctx.R13 = sp134775498 + 4u;
            uint targetAddr134775502 = ctx.R0;
            // The jump cost depends on the target and on bit 0, which selects Thumb state.
            Scheduler.Cycles += CPUTiming.JumpCycles(targetAddr134775502, ((targetAddr134775502 & 1) != 0));
            // When the popped word matches the entry link register (bit 0 ignored), the method
            // just ends and control returns to its C# caller. Otherwise the target is treated as a
            // jump.
            if ((targetAddr134775502 & ~1u) != lr)
            {
                // The unsigned subtraction lets one comparison test the 586-byte window starting
                // at 134774970, which contains every resume address used in this method. An
                // address below the start wraps to a huge number and fails the test. A target
                // inside the window throws JumpError instead of being dispatched.
                if ((targetAddr134775502 & ~1u) - 134774970 < 586)
                    throw Recomp.JumpError("ArticunoPreFightDialogue", 134775494u, targetAddr134775502);
                // Any other mismatched target is passed to Recomp.IndirectJump with the full
                // value, bit 0 included.
                Recomp.IndirectJump(ctx, targetAddr134775502);
            }
        }
    }
}
