/*
 * Handles one key press for a menu-like screen on the emulated Thumb CPU. It reads a key code,
 * picks an action through jump tables held in guest memory, plays menu sound effects, calls helper
 * routines, and returns a status in R0 (0, 1, 2, 3 or 4). State is shared through the
 * RecompContext registers and flags, guest memory reached from 0x0203B224 and 0x0203B460, and
 * Scheduler.Cycles, which each step charges with a CPUTiming cost. Each callee is entered with R14
 * set to the next instruction address plus the Thumb bit, and after it returns the frame checks
 * Recomp.IsUnwinding before going on. All normal exits meet at one epilogue that restores R4, R5
 * and the saved return address from the guest stack.
 */
using System.Buffers;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The input is only the low byte of R0, and the result is R0. R4 and R5 are restored
        /// before the method returns. R1 to R3 and the flags are left as the last step set them,
        /// and on exit R1 holds the popped return address.
        /// </summary>
        public static void sub_801A6E8(RecompContext ctx) {
            // This is the caller's return address with the Thumb bit cleared, so it can be
            // compared with the value popped at the end.
            uint ra = ctx.R14 & ~1U;
            uint lhs, rhs, res, target;

            // Charges the entry fetch cost and services any scheduler event that has come due
            // before guest state is touched.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }

            // The stores go below the current stack pointer: R4 at sp-12, R5 at sp-8 and R14 at
            // sp-4. This is the Thumb push layout, so the epilogue can pop the values from the
            // same slots.
            uint _r13_orig = ctx.R13;
            uint _r13 = (uint)(_r13_orig - 12);

            Memory.Write32(_r13, ctx.R4);
            Memory.Write32((uint)(_r13 + 4), ctx.R5);
            Memory.Write32((uint)(_r13 + 8), ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13, 3);

            // The stack pointer drops by 12 for the pushed registers and by 4 more for one local
            // word at R13. The sell-price case uses that word, and the epilogue removes it first.
            ctx.R13 -= 12;
            ctx.R13 = (uint)(ctx.R13 - 4);
            // Shifting left by 24 keeps only the low byte of the argument, so Z is set exactly
            // when that byte is zero. For example, 0x100 shifts to 0 and takes the else branch.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // On the zero-byte path, the word at 0x0203B224 plus 84 is passed to sub_8013660
                // and the method returns 0 without reading input.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R0 = 0x0203B224;
                ctx.R0 = Loads.Word(ctx.R0, 0xF7F8F7F8U);
                lhs = ctx.R0; rhs = 84; res = lhs + rhs;
                // The flags follow the Thumb ADD rules. C is the unsigned carry, seen when the sum
                // is smaller than an operand. V is set when both operands share a sign that the
                // sum lacks.
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A6FD;
                Funcs.sub_8013660(ctx);
                // If the callee started an unwind and the runtime cannot resume at 0x801A6FC, the
                // frame returns at once. It skips the epilogue and leaves its saved words on the
                // guest stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A6FCU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A8A2;
            }
            // On the non-zero path, the same pointer-plus-84 value is passed to GetKeyPress, and
            // its R0 result selects the action.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x0203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0xF7F8F7F8U);
            lhs = ctx.R0; rhs = 84; res = lhs + rhs;
            ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A70F;
            Funcs.GetKeyPress(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A70EU)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // The key code is made zero-based and compared unsigned with 5. Codes 1 to 6 become 0
            // to 5 and reach the table. Code 0 wraps to 0xFFFFFFFF and, like any code above 6,
            // goes to L_801A87C.
            ctx.R0 = (uint)(ctx.R0 - 1);
            lhs = ctx.R0; rhs = 5; res = lhs - rhs;
            ctx.Z = res == 0; ctx.C = lhs >= rhs;
            // The table is used when C is clear or Z is set, meaning the zero-based code is at
            // most 5. The else arm is the unsigned greater-than case.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A87C;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 <<= 2;
            // The entry address is 0x801A728 plus four times the index. Key code 3 gives index 2,
            // which reads the word at 0x801A730.
            ctx.R1 = 0x801A728;
            lhs = ctx.R0; rhs = ctx.R1; res = lhs + rhs;
            ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            ctx.R0 = Loads.Word(ctx.R0, 0xB224B224U);
            target = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The target is whatever code address the table word holds, with the Thumb bit masked
            // off before matching. Only these five targets are accepted; any other value throws
            // Recomp.SwitchError, naming this function and the dispatch address.
            switch (target & ~1U) {
                case 0x801A740: goto L_801A740;
                case 0x801A74A: goto L_801A74A;
                case 0x801A806: goto L_801A806;
                case 0x801A810: goto L_801A810;
                case 0x801A864: goto L_801A864;
                default: throw Recomp.SwitchError("sub_801A6E8", 0x801A71EU, target);
            }
            // Plays sound 1 and returns 2.
            L_801A740:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A747;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A746U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801A8A2;
            L_801A74A:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
            ctx.R1 = 0x0203B224;
            // R0 is first loaded with the structure pointer stored at 0x0203B224 and then with the
            // first word of that structure, a state value. R4 keeps the address 0x0203B224 for the
            // sub-cases.
            ctx.R0 = Loads.Word(ctx.R1, 0x1C0C1C0CU);
            ctx.R0 = Loads.Word(ctx.R0, 0x28052805U);
            ctx.R4 = ctx.R1;
            lhs = ctx.R0; rhs = 5; res = lhs - rhs;
            ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            // A state above 5 (unsigned) skips the inner table and returns 3 through L_801A802
            // without a sound. States 0 to 5 index a second table at 0x801A768, so state 4 reads
            // 0x801A778.
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R0 <<= 2;
                ctx.R1 = 0x801A768;
                lhs = ctx.R0; rhs = ctx.R1; res = lhs + rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                ctx.R0 = Loads.Word(ctx.R0, 0xB224B224U);
                target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The inner dispatch accepts four targets, and any other table word throws
                // Recomp.SwitchError.
                switch (target & ~1U) {
                    case 0x801A780: goto L_801A780;
                    case 0x801A794: goto L_801A794;
                    case 0x801A7AC: goto L_801A7AC;
                    case 0x801A7FC: goto L_801A7FC;
                    default: throw Recomp.SwitchError("sub_801A6E8", 0x801A75EU, target);
                }
                L_801A780:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // R4 becomes the structure pointer itself. The index returned by sub_801A8AC then
                // selects a word in the array that starts 4 bytes into the structure.
                ctx.R4 = Loads.Word(ctx.R4, 0xF893F893U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A787;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A786U)) {
                    return;
                }
                // The entry address is pointer + 4 + index*4, so index 2 reads offset 12. A
                // nonzero entry leads to sound 2 and a zero entry to sound 0, and both then return
                // 3.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 <<= 2;
                ctx.R4 += 4;
                ctx.R4 += ctx.R0;
                ctx.R0 = Loads.Word(ctx.R4, 0xD130D130U);
                lhs = ctx.R0; rhs = 0; res = lhs - rhs;
                ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A7F4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A7E2;
                L_801A794:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A799;
                // A nonzero R0 from sub_801AEA8 plays sound 0. Otherwise the index from
                // sub_801A8AC is passed unchanged in R0 to sub_801ADA0.
                Funcs.sub_801AEA8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A798U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                lhs = ctx.R0; rhs = 0; res = lhs - rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A7E2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7A1;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7A0U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7A5;
                Funcs.sub_801ADA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7A4U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the sub_801ADA0 result counts: a nonzero byte gives sound 0
                // and a zero byte gives sound 2.
                ctx.R0 <<= 24;
                lhs = ctx.R0; rhs = 0; res = lhs - rhs;
                ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A7E2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A7F4;
                L_801A7AC:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // This case works on the array pointed to by the word at 0x0203B460. R5 keeps that
                // address so it can be read again after the calls.
                ctx.R5 = 0x0203B460;
                ctx.R4 = Loads.Word(ctx.R5, 0xF87CF87CU);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7B5;
                Funcs.sub_801A8AC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7B4U)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 1, 2);
                ctx.R0 <<= 2;
                lhs = ctx.R4; rhs = ctx.R0; res = lhs + rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R4 = res;
                // The entry at array + index*4 is copied into the local stack word, so that a
                // single byte of it can be read back.
                ctx.R0 = Loads.Word(ctx.R4, 0x46684668U);
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R13;
                // Reads byte 2 of the stored word, which on the little-endian guest is bits 16 to
                // 23. For example, 0x00AB1234 gives 0xAB.
                ctx.R0 = Memory.Read8(ctx.R0 + 2, 0xFE90FE90U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7C5;
                Funcs.IsShoppableItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7C4U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                lhs = ctx.R0; rhs = 0; res = lhs - rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // A zero low byte from IsShoppableItem skips the price check and plays sound 2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A7F4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // GetActualSellPrice receives the address of the local word, not its value.
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7D1;
                Funcs.GetActualSellPrice(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7D0U)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 3, 0, 3);
                // The price is added to the word at offset 608 (152 shifted left by 2) of the
                // structure that 0x0203B460 points to.
                ctx.R1 = Loads.Word(ctx.R5, 0x00920092U);
                ctx.R2 = 152;
                ctx.R2 <<= 2;
                ctx.R1 += ctx.R2;
                ctx.R1 = Loads.Word(ctx.R1, 0x49044904U);
                ctx.R0 += ctx.R1;
                ctx.R1 = 99999;
                lhs = ctx.R0; rhs = ctx.R1; res = lhs - rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                // This is a signed greater-than test against 99999. A sum of 100100 (for example
                // 99600 + 500) plays sound 2. A sum of exactly 99999 or less falls through to
                // sound 0.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A7F4;
                }
                // Shared tail: plays sound 0 and returns 3.
                L_801A7E2:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7E9;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7E8U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A802;
                // Shared tail: plays sound 2 and returns 3.
                L_801A7F4:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 2;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A7FB;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A7FAU)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A802;
                // Plays sound 0 and then falls straight into the return-3 block that follows the
                // inner cases.
                L_801A7FC:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A803;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A802U)) {
                    return;
                }
            }
            // Every L_801A74A sub-case ends here and returns 3.
            L_801A802:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 3;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801A8A2;
            // Plays sound 4, then sets R0 to 4 again as the result.
            L_801A806:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A80D;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A80CU)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801A8A2;
            L_801A810:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R4 = 0x0203B224;
            ctx.R0 = Loads.Word(ctx.R4, 0x28032803U);
            ctx.R0 = Loads.Word(ctx.R0, 0xD130D130U);
            // This case acts only when the structure's state word is 3. Any other state goes
            // straight to the cursor update at L_801A87C.
            lhs = ctx.R0; rhs = 3; res = lhs - rhs;
            ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A87C;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A81F;
            Funcs.sub_801A8AC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A81EU)) {
                return;
            }
            // The index from sub_801A8AC is kept in R1, and four times the index is kept in R5.
            // This lets the same entry (pointer + 4 + R5) be addressed again after the sound call.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4, 0x30043004U);
            ctx.R5 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + 4;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = Loads.Word(ctx.R0, 0xD105D105U);
            lhs = ctx.R0; rhs = 0; res = lhs - rhs;
            ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            // A nonzero entry goes straight to sound 6 and the toggle. A zero entry first passes
            // the index to sub_801ADA0, and a zero low byte from that call plays sound 2 and ends
            // at L_801A87C.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Adding zero copies the index into R0 and sets the flags from it.
                lhs = ctx.R1; rhs = 0; res = lhs + rhs;
                ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
                ctx.R0 = res;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A835;
                Funcs.sub_801ADA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A834U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                lhs = ctx.R0; rhs = 0; res = lhs - rhs;
                ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_801A85C;
                }
            }
            // Plays sound 6, then reloads the structure pointer and rebuilds the entry address
            // from R5.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 6;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A841;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A840U)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
            ctx.R0 = Loads.Word(ctx.R4, 0x19521952U);
            ctx.R2 = ctx.R0 + 4;
            ctx.R2 = ctx.R2 + ctx.R5;
            ctx.R1 = Loads.Word(ctx.R2, 0x40594059U);
            ctx.R3 = 1;
            // XOR with 1 flips bit 0 of the selected entry and keeps the other bits: 4 becomes 5
            // and 5 becomes 4.
            ctx.R1 = ctx.R1 ^ ctx.R3;
            Memory.Write32(ctx.R2, ctx.R1);
            lhs = ctx.R0; rhs = 84; res = lhs + rhs;
            ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            ctx.R1 = 0;
            ctx.N = false; ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A857;
            // MenuCursorUpdate is called with pointer + 84 and R1 = 0, and its result is not
            // tested. Control then skips sub_801A998 and goes to sub_801A9E0, which leads to a
            // return of 1.
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A856U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801A89C;
            L_801A85C:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A863;
            Funcs.PlayMenuSoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A862U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_801A87C;
            L_801A864:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 0x0203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0x28022802U);
            ctx.R0 = Loads.Word(ctx.R0, 0xD006D006U);
            // When the state word is 2, nothing runs before the cursor update. Otherwise the code
            // plays sound 5, calls SortInventoryItems and then sub_801A9E0, and falls into
            // L_801A87C.
            lhs = ctx.R0; rhs = 2; res = lhs - rhs;
            ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 5;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A875;
                Funcs.PlayMenuSoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A874U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A879;
                Funcs.SortInventoryItems(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A878U)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801A87D;
                Funcs.sub_801A9E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A87CU)) {
                    return;
                }
            }
            // Common tail for key codes outside 1 to 6 and for several cases. It calls
            // MenuCursorUpdate with pointer + 84 and R1 = 1.
            L_801A87C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x0203B224;
            ctx.R0 = Loads.Word(ctx.R0, 0x21012101U);
            lhs = ctx.R0; rhs = 84; res = lhs + rhs;
            ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0;
            ctx.R0 = res;
            ctx.R1 = 1;
            ctx.N = false; ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A889;
            Funcs.MenuCursorUpdate(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A888U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte from the cursor update returns 0. Otherwise sub_801A998 runs, then
            // sub_801A9E0, and the result is 1.
            ctx.R0 <<= 24;
            lhs = ctx.R0; rhs = 0; res = lhs - rhs;
            ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_801A8A2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A89D;
            Funcs.sub_801A998(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A89CU)) {
                return;
            }
            // The toggle path also lands here, so sub_801A9E0 runs there without sub_801A998.
            L_801A89C:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801A8A1;
            Funcs.sub_801A9E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801A8A0U)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.N = false; ctx.Z = false;
            // Single epilogue for every normal exit; R0 already holds the status.
            L_801A8A2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 4-byte local word, then pops R4 and R5 from the next two words,
            // matching the layout written at entry.
            ctx.R13 += 4;
            uint sp = ctx.R13;
            uint pop = sp;
            ctx.R4 = Memory.Read32(pop, 0x47084708U);
            ctx.R5 = Memory.Read32((uint)(pop + 4), 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop, 2);
            ctx.R13 = (uint)(sp + 8);
            uint sp1 = ctx.R13;
            // The saved R14 is popped into R1 rather than straight into the program counter.
            ctx.R1 = Memory.Read32(sp1, 0);
            ctx.R13 = (uint)(sp1 + 4);
            uint ret = ctx.R1;

            // Charges the branch cost; a set low bit marks a Thumb target.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret, (ret & 1) != 0);
            // Normally the popped address equals the entry R14, and the method simply returns to
            // its C# caller.
            if ((ret & ~1U) != ra) {
                // An unexpected address inside the 448 bytes starting at 0x801A6EA throws
                // Recomp.JumpError. Any other address, such as 0x801A6E8 itself (which wraps to a
                // huge difference), is handed to Recomp.IndirectJump.
                if (((ret & ~1U) - 0x801A6EAU) < 448) {
                    throw Recomp.JumpError("sub_801A6E8", 0x801A8A8U, ret);
                }
                Recomp.IndirectJump(ctx, ret);
            }
        }
    }
}
