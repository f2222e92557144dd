/*
 * Three routines run Thumb-style instruction sequences against a RecompContext register file,
 * charging Scheduler.Cycles as they go and servicing due events on entry. sub_806773C takes the
 * pointer that sub_80696A8 returns for the R0 argument and passes it back only when GetEntityType
 * yields 1 and a flag byte reached through the argument's +0x70 pointer is zero; otherwise it
 * returns 0. sub_8067768 picks a pointer from a table indexed by a byte of its argument, gets
 * GetLeader's result and hands both to sub_8067794. sub_8067794 prepares a message and asks a
 * yes/no question whose prompt and follow-up text depend on a 100-byte record and on sub_806A564,
 * sub_806A58C and IsMakuhitaTrainingMaze. On a yes answer it calls HandleFaint_Async while keeping
 * a 64-byte buffer intact. Every routine saves registers on the emulated stack in R13 and returns
 * through the saved R14, falling back to Recomp.IndirectJump when that address differs from the
 * one it was entered with.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{

    public static partial class Original
    {

        /// <summary>
        /// Function at 0x0806773C
        /// </summary>
        
        public static void sub_806773C(RecompContext ctx) {
            // Return address the caller expects, with bit 0 (the Thumb state bit) cleared; the
            // final bx compares the popped address against it to choose between a plain C# return
            // and an indirect jump.
            uint ra = ctx.R14 & 0xFFFFFFFEu;
            // Charges this entry block's fetch cost first, then lets the scheduler run any event
            // that has come due before the body runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // push {r4, r5, lr}: three words are stored upward from R13-12, so R4 lands lowest and
            // the return address highest, matching the order of the pops at the end.
            uint r13_0 = ctx.R13;
            uint t = r13_0 - 12u;
            Memory.Write32(t + 0, ctx.R4);
            Memory.Write32(t + 4, ctx.R5);
            Memory.Write32(t + 8, ctx.R14);
            // SequentialSaving credits back cycles for the three back-to-back stores; the same
            // pattern follows every multi-word push and pop here.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 3);
            ctx.R13 = r13_0 - 12u;
            /* add r5, r0, #0x0 */
            uint r1d = 0u;
            // R0 is copied to R5 so the argument survives the call below; it is needed again for
            // the +0x70 load.
            uint r1m = ctx.R0;
            uint r1r = r1m + r1d;
            // Adding zero still updates the flags as the instruction does: C and V always come out
            // false, while N and Z follow the copied value.
            ctx.N = (int)r1r < 0; ctx.Z = r1r == 0u; ctx.C = r1r < r1m; ctx.V = (int)((r1m ^ r1r) & (r1d ^ r1r)) < 0;
            ctx.R5 = r1r;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl 0x080696A8 */
            ctx.R14 = 134641477u;
            // R14 was set to the resume address plus one for the Thumb bit; the check below
            // resumes at that address without the bit, 134641476.
            Funcs.sub_80696A8(ctx);
            // While the runtime is unwinding, execution goes on only if TryResumeAt accepts this
            // resume point; otherwise the method returns at once and the rest of the body is not
            // run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641476u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* mov r4, r0 */
            ctx.R4 = ctx.R0;
            /* cmp r4, #0 */
            uint r0r = 0u;
            // Null test on the returned pointer; zero skips to L_0 and the method returns 0.
            uint r0b = ctx.R4 - r0r;
            ctx.Z = r0b == 0u; ctx.C = ctx.R4 >= r0r; ctx.V = (int)((ctx.R4 ^ r0r) & (ctx.R4 ^ r0b)) < 0;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* add r0, r4, #0x0 */
            uint r1d_2 = 0u;
            uint r1m_2 = ctx.R4;
            uint r1r_2 = r1m_2 + r1d_2;
            ctx.N = (int)r1r_2 < 0; ctx.Z = r1r_2 == 0u; ctx.C = r1r_2 < r1m_2; ctx.V = (int)((r1m_2 ^ r1r_2) & (r1d_2 ^ r1r_2)) < 0;
            ctx.R0 = r1r_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <GetEntityType> */
            ctx.R14 = 134641489u;
            // GetEntityType receives the non-zero pointer in R0; only a result of exactly 1 keeps
            // this path going, and any other value goes to L_0.
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641488u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r0, #0x1 */
            uint r1m_4 = ctx.R0;
            uint r1d_4 = 1u;
            uint r1r_4 = r1m_4 - r1d_4;
            ctx.Z = r1r_4 == 0u; ctx.C = r1m_4 >= r1d_4; ctx.V = (int)((r1m_4 ^ r1d_4) & (r1m_4 ^ r1r_4)) < 0;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0;
            }
            // Reached only for type 1: reads the pointer at offset 0x70 of the original argument
            // kept in R5, then the byte at offset 6 of that block; a non-zero byte makes the
            // result 0.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            /* ldr r0, [r5, #0x70] */
            ctx.R0 = Loads.Word(ctx.R5 + 0x70u, 671098880u);
            /* ldrb r0, [r0, #0x6] */
            ctx.R0 = Memory.Read8(ctx.R0 + 0x6u, 3506557185u);
            /* cmp r0, #0 */
            uint r0r_3 = 0u;
            uint r0m_3 = ctx.R0;
            uint r0b_3 = r0m_3 - r0r_3;
            ctx.Z = r0b_3 == 0u; ctx.C = r0m_3 >= r0r_3; ctx.V = (int)((r0m_3 ^ r0r_3) & (r0m_3 ^ r0b_3)) < 0;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* add r0, r4, #0x0 */
            uint r1d_6 = 0u;
            // All three checks passed: the pointer from sub_80696A8 is returned in R0, jumping
            // past L_0 so it is not replaced by 0.
            uint r1m_6 = ctx.R4;
            uint r1r_6 = r1m_6 + r1d_6;
            ctx.N = (int)r1r_6 < 0; ctx.Z = r1r_6 == 0u; ctx.C = r1r_6 < r1m_6; ctx.V = (int)((r1m_6 ^ r1r_6) & (r1d_6 ^ r1r_6)) < 0;
            ctx.R0 = r1r_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0_j;
// Shared failure exit for a null pointer, a type other than 1 or a non-zero flag byte.
L_0:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /* mov r0, #0 */
            ctx.R0 = 0u;
            // mov with an immediate sets only N and Z, so C and V keep whatever the last compare
            // left.
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0u;
L_0_j:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* pop {r4, r5} */
            uint r13_1 = ctx.R13;
            // pop {r4, r5} reads back the first two words pushed at entry; the saved return
            // address is popped separately into R1 so the result in R0 is returned intact.
            uint t_1 = r13_1;
            ctx.R4 = Memory.Read32(t_1 + 0, 1191724808u);
            ctx.R5 = Memory.Read32(t_1 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_1, 2);
            ctx.R13 = r13_1 + 8u;
            /* pop {r1} */
            uint r13_2 = ctx.R13;
            uint t_2 = r13_2;
            ctx.R1 = Memory.Read32(t_2 + 0, 3037771024u);
            ctx.R13 = r13_2 + 4u;
            /* bx r1 */
            uint ra_3 = ctx.R1;
            // bx to the popped address; when it equals ra the method simply returns to its C#
            // caller.
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_3, (ra_3 & 1u) != 0u);
            if ((ra_3 & ~1u) != ra) {
                // Unsigned subtraction lets one compare cover both bounds: targets from 134641470
                // through 134641511 throw JumpError, while a lower target wraps to a huge value
                // and goes to IndirectJump like any other mismatch. Example: target 134641480
                // gives 10, which is below 42, so it throws.
                if ((ra_3 & ~1u) - 134641470u < 42u) throw Recomp.JumpError("sub_806773C", 134641510u, ra_3);
                Recomp.IndirectJump(ctx, ra_3);
            }
        }


        /// <summary>
        /// Function at 0x08067768
        /// </summary>
        
        public static void sub_8067768(RecompContext ctx) {
            // Same entry pattern as sub_806773C: remember the expected return address, charge this
            // block's whole fetch cost up front, then service due events.
            uint ra = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 4, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // R4 is saved because it carries the table entry across the GetLeader call.
            uint r13_0 = ctx.R13;
            uint t = r13_0 - 8u;
            Memory.Write32(t + 0, ctx.R4);
            Memory.Write32(t + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 2);
            ctx.R13 = r13_0 - 8u;
            /* ldr r1, [pc, #0x154] */
            ctx.R1 = 33797144u;
            /* ldr r1, [r1] */
            ctx.R1 = Loads.Word(ctx.R1, 8388736u);
            /* ldrb r0, [r0, #0x4] */
            ctx.R0 = Memory.Read8(ctx.R0 + 0x4u, 1241991687u);
            /* lsl r0, r0, #0x2 */
            ctx.R0 = ctx.R0 << 2;
            /* ldr r2, [pc, #0x14c] */
            ctx.R2 = 79228u;
            /* add r1, r1, r2 */
            ctx.R1 = ctx.R1 + ctx.R2;
            /* add r1, r1, r0 */
            uint r1d_5 = ctx.R0;
            // Entry address = word at 33797144 + 79228 + 4 * byte at offset 4 of the R0 argument.
            // Example: byte 3 gives offset 12, so the load reads base + 79240.
            uint r1m_5 = ctx.R1;
            uint r1r_5 = r1m_5 + r1d_5;
            ctx.N = (int)r1r_5 < 0; ctx.Z = r1r_5 == 0u; ctx.C = r1r_5 < r1m_5; ctx.V = (int)((r1m_5 ^ r1r_5) & (r1d_5 ^ r1r_5)) < 0;
            ctx.R1 = r1r_5;
            /* ldr r4, [r1] */
            ctx.R4 = Loads.Word(ctx.R1, 4282515265u);
            // GetLeader is called with R0 still holding the scaled index; its R0 result becomes
            // the first argument to sub_8067794.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <GetLeader> */
            ctx.R14 = 134641535u;
            Funcs.GetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641534u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            /* add r1, r4, #0x0 */
            uint r0m_7 = ctx.R4;
            // R1 = the table entry kept in R4 across the call and R2 = 0, while R0 passes through
            // unchanged from GetLeader.
            uint r0d_7 = 0u;
            uint r0r_7 = r0m_7 + r0d_7;
            // Only C and V are written here; the mov r2 that follows sets N and Z.
            ctx.C = r0r_7 < r0m_7; ctx.V = (int)((r0m_7 ^ r0r_7) & (r0d_7 ^ r0r_7)) < 0;
            ctx.R1 = r0r_7;
            /* mov r2, #0 */
            ctx.R2 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl 0x08067794 */
            ctx.R14 = 134641543u;
            Funcs.sub_8067794(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641542u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            /* pop {r4} */
            uint r13_1 = ctx.R13;
            uint t_1 = r13_1;
            ctx.R4 = Memory.Read32(t_1 + 0, 1191200512u);
            ctx.R13 = r13_1 + 4u;
            /* pop {r0} */
            uint r13_2 = ctx.R13;
            // Popping the return address into R0 leaves R0 holding that address on return, not the
            // value sub_8067794 left there.
            uint t_2 = r13_2;
            ctx.R0 = Memory.Read32(t_2 + 0, 3021517848u);
            ctx.R13 = r13_2 + 4u;
            /* bx r0 */
            uint ra_4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_4, (ra_4 & 1u) != 0u);
            if ((ra_4 & ~1u) != ra) {
                // Same range test as in the other routines: targets from 134641514 through
                // 134641555 throw, and other mismatches jump indirectly.
                if ((ra_4 & ~1u) - 134641514u < 42u) throw Recomp.JumpError("sub_8067768", 134641546u, ra_4);
                Recomp.IndirectJump(ctx, ra_4);
            }
        }


        /// <summary>
        /// Function at 0x08067794
        /// </summary>
        
        public static void sub_8067794(RecompContext ctx) {
            // Entry saves R4-R7 and the return address (20 bytes), then reserves 64 more bytes of
            // stack that serve as a scratch copy of the 64-byte buffer at 33742744.
            uint ra = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint r13_0 = ctx.R13;
            uint t = r13_0 - 20u;
            Memory.Write32(t + 0, ctx.R4);
            Memory.Write32(t + 4, ctx.R5);
            Memory.Write32(t + 8, ctx.R6);
            Memory.Write32(t + 12, ctx.R7);
            Memory.Write32(t + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t, 5);
            ctx.R13 = r13_0 - 20u;
            /* sub sp, #0x40 */
            ctx.R13 = ctx.R13 - 64u;
            /* mov r7, r1 */
            ctx.R7 = ctx.R1;
            /* ldr r4, [r7, #0x70] */
            ctx.R4 = Loads.Word(ctx.R7 + 0x70u, 3507081481u);
            /* cmp r7, #0 */
            uint r0r_2 = 0u;
            // R4 is read through R7+0x70 before R7 is tested against zero; a zero R7 takes the
            // short path that shows one message and returns.
            uint r0b_2 = ctx.R7 - r0r_2;
            ctx.Z = r0b_2 == 0u; ctx.C = ctx.R7 >= r0r_2; ctx.V = (int)((ctx.R7 ^ r0r_2) & (ctx.R7 ^ r0b_2)) < 0;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            /* ldr r0, [pc, #0x148] */
            ctx.R0 = 135237384u;
            /* ldr r1, [r0] */
            ctx.R1 = Loads.Word(ctx.R0, 570499585u);
            /* mov r0, #0 */
            ctx.R0 = 0u;
            /* mov r2, #1 */
            ctx.R2 = 1u;
            // The message pointer read from 135237384 goes in R1, with 0 in R0 and 1 in R2 as the
            // other arguments to DisplayDungeonMessage_Async.
            ctx.N = (int)1u < 0; ctx.Z = 1u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <DisplayDungeonMessage_Async> */
            ctx.R14 = 134641581u;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641580u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // After that message the routine leaves through L_4 without asking anything.
            goto L_4;
// Non-zero R1 path: SubstitutePlaceholderStringTags gets the buffer at 33742744, the R1 argument
// and 0; the same buffer is saved and restored later around HandleFaint_Async.
L_0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            /* ldr r0, [pc, #0x124] */
            ctx.R0 = 33742744u;
            /* add r1, r7, #0x0 */
            uint r0m_4 = ctx.R7;
            uint r0d_4 = 0u;
            uint r0r_4 = r0m_4 + r0d_4;
            ctx.C = r0r_4 < r0m_4; ctx.V = (int)((r0m_4 ^ r0r_4) & (r0d_4 ^ r0r_4)) < 0;
            ctx.R1 = r0r_4;
            /* mov r2, #0 */
            ctx.R2 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <SubstitutePlaceholderStringTags> */
            ctx.R14 = 134641599u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641598u)) return;
            // Default prompt pointer (R5) and follow-up text pointer (R6); later branches may
            // replace one or both.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 1, 4, 1);
            /* ldr r0, [pc, #0x114] */
            ctx.R0 = 135237780u;
            /* ldr r5, [r0, #0x0] */
            ctx.R5 = Loads.Word(ctx.R0, 1745250310u);
            /* ldr r0, [pc, #0x114] */
            ctx.R0 = 135237948u;
            /* ldr r6, [r0, #0x0] */
            ctx.R6 = Loads.Word(ctx.R0, 704653824u);
            /* ldrb r2, [r4, #0xA] */
            ctx.R2 = Memory.Read8(ctx.R4 + 0xAu, 3677608755u);
            /* cmp r2, #0 */
            uint r0m_9 = ctx.R2;
            // The byte at offset 0xA of the +0x70 block is the record index used below.
            uint r0d_9 = 0u;
            uint r0r_9 = r0m_9 - r0d_9;
            ctx.N = (int)r0r_9 < 0; ctx.V = (int)((r0m_9 ^ r0d_9) & (r0m_9 ^ r0r_9)) < 0;
            /* blt */
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_3;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 5, 1, 4);
            /* ldr r1, [pc, #0x10C] */
            ctx.R1 = 33797212u;
            /* mov r0, #0x64 */
            ctx.R0 = 0x64u;
            /* mul r0, r2, r0 */
            uint d_11 = ctx.R0;
            // Multiply cycles are computed from the operand and charged apart from the fetch cost.
            Scheduler.Cycles += CPUTiming.Multiply(d_11);
            uint r2_11 = ctx.R2;
            // Record address = word at 33797212 + index * 100 + 36344. Example: index 2 gives 200
            // + 36344 = 36544 bytes past that base.
            ctx.R0 = r2_11 * d_11;
            /* ldr r2, [pc, #0xFC] */
            ctx.R2 = 36344u;
            /* add r0, r0, r2 */
            ctx.R0 = ctx.R0 + ctx.R2;
            /* ldr r1, [r1, #0x0] */
            ctx.R1 = Loads.Word(ctx.R1, 554311946u);
            /* add r4, r1, r0 */
            uint r0d_13 = ctx.R0;
            uint r0m_13 = ctx.R1;
            uint r0r_13 = r0m_13 + r0d_13;
            ctx.C = r0r_13 < r0m_13; ctx.V = (int)((r0m_13 ^ r0r_13) & (r0d_13 ^ r0r_13)) < 0;
            ctx.R4 = r0r_13;
            /* mov r1, #0xA */
            ctx.R1 = 0xAu;
            ctx.N = (int)0xAu < 0; ctx.Z = 0xAu == 0u;
            /* ldrsh r0, [r4, r1] */
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4274126529u);
            // The signed halfword at record offset 10 is the only argument of sub_806A564.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl 0x0806A564 */
            ctx.R14 = 134641635u;
            Funcs.sub_806A564(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641634u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, #0x18 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, #0 */
            uint r0r_16 = 0u;
            // Shifting left by 24 keeps only the low byte of the result, so 0x100 counts as false
            // and 0x01 as true; the same test follows each later call.
            uint r0m_16 = ctx.R0;
            uint r0b_16 = r0m_16 - r0r_16;
            ctx.Z = r0b_16 == 0u; ctx.C = r0m_16 >= r0r_16; ctx.V = (int)((r0m_16 ^ r0r_16) & (r0m_16 ^ r0b_16)) < 0;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1;
            }
            // sub_806A564 true: R5 comes from 135237908 and R6 from 135237972 through the shared
            // load at L_3_j.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            /* ldr r0, [pc, #0xE0] */
            ctx.R0 = 135237908u;
            /* ldr r5, [r0, #0x0] */
            ctx.R5 = Loads.Word(ctx.R0, 3760250912u);
            /* ldr r0, [pc, #0xE0] */
            ctx.R0 = 135237972u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_3_j;
// sub_806A564 false: the halfword at offset 10 is reloaded for sub_806A58C because R0 now holds
// the previous result.
L_1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            /* mov r2, #0xA */
            ctx.R2 = 0xAu;
            ctx.N = (int)0xAu < 0; ctx.Z = 0xAu == 0u;
            /* ldrsh r0, [r4, r2] */
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4273798844u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl 0x0806A58C */
            ctx.R14 = 134641685u;
            Funcs.sub_806A58C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641684u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, #0x18 */
            ctx.R0 = ctx.R0 << 24;
            /* cmp r0, #0 */
            uint r0r_18 = 0u;
            uint r0m_18 = ctx.R0;
            uint r0b_18 = r0m_18 - r0r_18;
            ctx.N = (int)r0b_18 < 0; ctx.Z = r0b_18 == 0u; ctx.C = r0m_18 >= r0r_18; ctx.V = (int)((r0m_18 ^ r0r_18) & (r0m_18 ^ r0b_18)) < 0;
            /* beq */
            if (ctx.Z) {
                // sub_806A58C false keeps the default R5 and R6 read from 135237780 and 135237948.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_3;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <IsMakuhitaTrainingMaze> */
            ctx.R14 = 134641695u;
            // IsMakuhitaTrainingMaze picks the prompt: true reads it from 135237852, false from
            // 135237832, and both then take the follow-up text from 135237968.
            Funcs.IsMakuhitaTrainingMaze(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641694u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* lsl r0, r0, #0x18 */
            ctx.R0 = ctx.R0 << 24;
            uint r0m_21 = ctx.R0;
            ctx.Z = r0m_21 == 0u;
            /* beq */
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            /* ldr r0, [pc, #0xB4] */
            ctx.R0 = 135237852u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0_j;
L_2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            /* ldr r0, [pc, #0xB0] */
            ctx.R0 = 135237832u;
// Both maze outcomes meet here with R0 holding the address of the chosen prompt pointer.
L_0_j:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
            /* ldr r5, [r0, #0x0] */
            ctx.R5 = Loads.Word(ctx.R0, 1745250310u);
            /* ldr r0, [pc, #0xB0] */
            ctx.R0 = 135237968u;
L_3_j:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            /* ldr r6, [r0, #0x0] */
            ctx.R6 = Loads.Word(ctx.R0, 472456233u);
// All paths meet here with R5 as the yes/no prompt and R6 as the follow-up message.
L_3:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* mov r0, #0 */
            ctx.R0 = 0u;
            /* add r1, r5, #0x0 */
            uint r0m_25 = ctx.R5;
            uint r0d_25 = 0u;
            uint r0r_25 = r0m_25 + r0d_25;
            ctx.C = r0r_25 < r0m_25; ctx.V = (int)((r0m_25 ^ r0r_25) & (r0d_25 ^ r0r_25)) < 0;
            ctx.R1 = r0r_25;
            /* mov r2, #0 */
            ctx.R2 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <DisplayDungeonYesNoMessage_Async> */
            ctx.R14 = 134641727u;
            // Only a return value of exactly 1 continues; any other value goes straight to
            // cleanup.
            Funcs.DisplayDungeonYesNoMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641726u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            /* cmp r0, #0x1 */
            uint r0m_27 = ctx.R0;
            uint r0d_27 = 1u;
            uint r0r_27 = r0m_27 - r0d_27;
            ctx.N = (int)r0r_27 < 0; ctx.Z = r0r_27 == 0u; ctx.C = r0m_27 >= r0d_27; ctx.V = (int)((r0m_27 ^ r0d_27) & (r0m_27 ^ r0r_27)) < 0;
            /* bne */
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_4;
            }
            // Copies up to 64 bytes from 33742744 into the scratch area at R13 so the buffer's
            // contents survive HandleFaint_Async.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            /* ldr r4, [pc, #0x94] */
            ctx.R4 = 33742744u;
            /* add r0, sp, #0x0 */
            ctx.R0 = ctx.R13;
            /* add r1, r4, #0x0 */
            uint r1m_29 = ctx.R4;
            uint r1d_29 = 0u;
            uint r1r_29 = r1m_29 + r1d_29;
            ctx.C = r1r_29 < r1m_29; ctx.V = (int)((r1m_29 ^ r1r_29) & (r1d_29 ^ r1r_29)) < 0;
            ctx.R1 = r1r_29;
            /* mov r2, #0x40 */
            ctx.R2 = 0x40u;
            ctx.N = (int)0x40u < 0; ctx.Z = 0x40u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <strncpy> */
            ctx.R14 = 134641743u;
            Funcs.strncpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641742u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // HandleFaint_Async gets the R1 argument kept in R7 as R0, the constant 541 as R1 and
            // 0 as R2.
            ctx.R1 = 541u;
            /* add r0, r7, #0x0 */
            uint r0m_35 = ctx.R7;
            uint r0d_35 = 0u;
            uint r0r_35 = r0m_35 + r0d_35;
            ctx.C = r0r_35 < r0m_35; ctx.V = (int)((r0m_35 ^ r0r_35) & (r0d_35 ^ r0r_35)) < 0;
            ctx.R0 = r0r_35;
            /* mov r2, #0 */
            ctx.R2 = 0u;
            ctx.N = (int)0u < 0; ctx.Z = 0u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <HandleFaint_Async> */
            ctx.R14 = 134641753u;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641752u)) return;
            // Copies the 64 saved bytes back to 33742744, so the follow-up message sees the saved
            // contents whatever HandleFaint_Async wrote there.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* add r0, r4, #0x0 */
            uint r0m_38 = ctx.R4;
            uint r0d_38 = 0u;
            uint r0r_38 = r0m_38 + r0d_38;
            ctx.C = r0r_38 < r0m_38; ctx.V = (int)((r0m_38 ^ r0r_38) & (r0d_38 ^ r0r_38)) < 0;
            ctx.R0 = r0r_38;
            /* add r1, sp, #0x0 */
            ctx.R1 = ctx.R13;
            /* mov r2, #0x40 */
            ctx.R2 = 0x40u;
            ctx.N = (int)0x40u < 0; ctx.Z = 0x40u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <strncpy> */
            ctx.R14 = 134641763u;
            Funcs.strncpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641762u)) return;
            // The follow-up text from R6 is shown with the same 0 and 1 arguments as the message
            // on the null path.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* mov r0, #0 */
            ctx.R0 = 0u;
            /* add r1, r6, #0x0 */
            uint r1m_41 = ctx.R6;
            uint r1d_41 = 0u;
            uint r1r_41 = r1m_41 + r1d_41;
            ctx.C = r1r_41 < r1m_41; ctx.V = (int)((r1m_41 ^ r1r_41) & (r1d_41 ^ r1r_41)) < 0;
            ctx.R1 = r1r_41;
            /* mov r2, #0x1 */
            ctx.R2 = 1u;
            ctx.N = (int)1u < 0; ctx.Z = 1u == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl <DisplayDungeonMessage_Async> */
            ctx.R14 = 134641773u;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134641772u)) return;
// Common exit: releases the 64-byte scratch area before popping R4-R7, so the pops read the words
// pushed at entry.
L_4:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            /* add sp, #0x40 */
            ctx.R13 = ctx.R13 + 64u;
            /* pop {r4-r7} */
            uint r13_1 = ctx.R13;
            uint t_1 = r13_1;
            ctx.R4 = Memory.Read32(t_1 + 0, 1191200512u);
            ctx.R5 = Memory.Read32(t_1 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(t_1 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(t_1 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t_1, 4);
            ctx.R13 = r13_1 + 16u;
            /* pop {r0} */
            uint r13_2 = ctx.R13;
            uint t_2 = r13_2;
            // The return address is popped into R0, so R0 holds that address on return rather than
            // any result.
            ctx.R0 = Memory.Read32(t_2 + 0, 2429063368u);
            ctx.R13 = r13_2 + 4u;
            /* bx r0 */
            uint ra_7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ra_7, (ra_7 & 1u) != 0u);
            if ((ra_7 & ~1u) != ra) {
                // Targets from 134641558 through 134641795 throw JumpError; any other mismatch
                // goes to IndirectJump.
                if ((ra_7 & ~1u) - 134641558u < 238u) throw Recomp.JumpError("sub_8067794", 134641778u, ra_7);
                Recomp.IndirectJump(ctx, ra_7);
            }
        }
    }

}
