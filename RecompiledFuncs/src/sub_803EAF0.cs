/*
 * Moves a stored state word to the value passed in R0 and runs the work for that value. When R0
 * already equals the word at 33746384 it returns at once. Otherwise a binary-search compare tree
 * on the values 0 to 10 picks a handler, and then the new value is stored. Most handlers test the
 * byte at 33797132 and then call routines such as sub_8052210, ResetUnusedInputStruct,
 * sub_803EC94, ShowWindows, and sound, minimap, tilemap or menu routines. Values above 10 are only
 * stored. Cycles are charged for each fetched instruction, and the return goes through the saved
 * link register with a range check.
 */
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        // 803eaf0 sub_803EAF0
        public static void sub_803EAF0(LibRecomp.RecompContext ctx) {
            // Holds this routine's own entry address. Each synthetic link value below is this base
            // plus the offset of the instruction after the call, so TryResumeAt receives the same
            // address that the link register carries.
            const uint returnAddress = 0x803eaf0u;
            // Holds the caller's return address with the Thumb bit cleared. The epilogue compares
            // it with the popped link value to choose between a plain C# return and IndirectJump.
            var RA = ctx.R14 & ~1u;
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(3, 2, 2, 1, 1);
            // Pending scheduler events are serviced only here, at entry. None of the later cycle
            // additions in this routine are checked against NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) HandleEvents(ctx);
            // Reserves 12 bytes for R4, R5 and the link register, with the lowest address first,
            // matching push order. The epilogue reads them back from the same offsets.
            ctx.R13 = ctx.R13 - 12u;
            Write32(ctx.R13, ctx.R4); // str r4, [r13]
            Write32(ctx.R13 + 4u, ctx.R5); // str r5, [r13, #0x4]
            Write32(ctx.R13 + 8u, ctx.R14); // str lr, [r13, #0x8]
            // The three stores hit consecutive words, so the sequential-access saving is taken
            // back off the cycle count.
            AGBModern.Scheduler.Cycles -= SequentialSaving(ctx.R13, 3);
            // R4 and R5 are saved here and restored before return, and callees preserve them under
            // the ARM calling convention. They therefore carry the requested value and the second
            // argument across every call below.
            ctx.R4 = ctx.R0;
            // R5 is read only on the value-8 path, where it becomes the second argument to
            // CreateConfirmNameMenu.
            ctx.R5 = ctx.R1;
            ctx.R0 = 33746384u | 0u;
            // Loads the currently stored value. The request is compared against it, and
            // L_StoreState overwrites it.
            ctx.R0 = Word(ctx.R0, 3506491648u); // ldr r0, [r0]
            // These flags reproduce cmp R4, R0, but only Z is read by the next branch.
            var diff = ctx.R4 - ctx.R0;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.C = ctx.R4 >= ctx.R0;
            // Signed overflow of R4 - R0 is set when the operands differ in sign and the result's
            // sign differs from R4. For example, 0x80000000 - 1 gives 0x7FFFFFFF and sets V.
            ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ diff)) < 0;
            // A request equal to the stored value skips every handler call and the store, and goes
            // straight to the epilogue.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // Each outcome of a compare adds its own fetch cost, so the taken and fall-through
            // paths of every branch are charged differently.
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The dispatch is a binary search on R4. It tests 5 first, then splits the lower half
            // (0 to 4) and the upper half (6 to 10) again.
            ctx.Z = ctx.R4 == 5u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_State5;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 == 5u;
            ctx.C = ctx.R4 >= 5u;
            // This is an unsigned compare, so C && !Z means R4 > 5. Any larger value, including
            // ones with the top bit set, continues at the upper-half tests after this if.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                // R4 is below 5 here. 2 is tested next, and 2 and 4 share one handler.
                ctx.Z = ctx.R4 == 2u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_State2Or4;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 2u;
                ctx.C = ctx.R4 >= 2u;
                // R4 > 2 leaves this inner if to test 3 and 4. Otherwise R4 is 0 or 1 at this
                // point.
                if (ctx.C && !ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0u;
                    // A compare with zero always sets C and clears V, because every unsigned value
                    // is at least 0 and subtracting 0 cannot overflow.
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_State0;
                    }
                    AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // These are the flags of cmp R4, #1, but only Z decides the branch.
                    ctx.N = (int)(ctx.R4 - 1u) < 0;
                    ctx.Z = ctx.R4 == 1u;
                    ctx.C = ctx.R4 >= 1u;
                    ctx.V = (int)((ctx.R4 ^ 1u) & (ctx.R4 ^ (ctx.R4 - 1u))) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L_State1;
                    }
                    // Any other value falls to the store without running a handler.
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_StoreState;
                }
                // R4 is 3 or 4 here, being above 2 and below 5.
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 3u;
                ctx.C = ctx.R4 >= 3u;
                ctx.V = (int)((ctx.R4 ^ 3u) & (ctx.R4 ^ (ctx.R4 - 3u))) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_State3;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R4 - 4u) < 0;
                ctx.Z = ctx.R4 == 4u;
                ctx.C = ctx.R4 >= 4u;
                ctx.V = (int)((ctx.R4 ^ 4u) & (ctx.R4 ^ (ctx.R4 - 4u))) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_State2Or4;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_StoreState;
            }
            // This is the upper half, where R4 is above 5 as an unsigned value.
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 == 8u;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_State8;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 == 8u;
            ctx.C = ctx.R4 >= 8u;
            // A value above 8 leaves this if to reach the 9 and 10 tests. Otherwise only 6 and 7
            // remain as handled values.
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 6u;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_State6;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R4 - 7u) < 0;
                ctx.Z = ctx.R4 == 7u;
                ctx.C = ctx.R4 >= 7u;
                ctx.V = (int)((ctx.R4 ^ 7u) & (ctx.R4 ^ (ctx.R4 - 7u))) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_State7;
                }
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_StoreState;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R4 > 8 here. Exactly 10 goes to L_State10, and anything above 10 is only stored.
            ctx.N = (int)(ctx.R4 - 10u) < 0;
            ctx.Z = ctx.R4 == 10u;
            ctx.C = ctx.R4 >= 10u;
            ctx.V = (int)((ctx.R4 ^ 10u) & (ctx.R4 ^ (ctx.R4 - 10u))) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_State10;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)(ctx.R4 - 10u) < 0;
            ctx.Z = ctx.R4 == 10u;
            ctx.C = ctx.R4 >= 10u;
            ctx.V = (int)((ctx.R4 ^ 10u) & (ctx.R4 ^ (ctx.R4 - 10u))) < 0;
            // !C means R4 < 10 unsigned, and since R4 > 8 this is only 9. For example, R4 = 11
            // sets C and reaches L_StoreState with no handler.
            if (!ctx.C) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_State9;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_StoreState;
        // The value-1 handler makes the same calls as L_State2Or4. It calls sub_8052210(0) only
        // when the byte is nonzero, then calls ResetUnusedInputStruct and sub_803EC94, then
        // ShowWindows(0, 1, 1) through the shared tail.
        L_State1:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            // The byte at 33797132 is tested only for zero. A zero byte skips the sub_8052210
            // call.
            ctx.R0 = Read8(ctx.R0, 3489845250u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R0 = 0 is the argument to sub_8052210. The N and Z updates mirror the
                // flag-setting move.
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // Operator precedence makes the link value (returnAddress + 0x6e) | 1. That is the
                // address after this call, with bit 0 set to mark Thumb state.
                ctx.R14 = returnAddress + 0x6eu | 1u; Funcs.sub_8052210(ctx);
                // If an unwind is in progress and cannot resume at this call's return point, the
                // routine returns at once. It then skips the remaining calls, the state store and
                // the register restore.
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x6eu)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x72u | 1u; Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x72u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x76u | 1u; Funcs.sub_803EC94(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x76u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // R0 and R1 are the first two ShowWindows arguments, and L_ShowWindows supplies R2 =
            // 1.
            ctx.R0 = 0u;
            ctx.R1 = 1u;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowWindows;
        // The value-0 handler runs sub_803EC94 and ShowWindows(0, 1, 1) before testing the byte. A
        // nonzero byte then adds a minimap update and a tilemap update.
        L_State0:
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x84u | 1u; Funcs.sub_803EC94(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x84u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.R1 = 1u;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x8eu | 1u; Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x8eu)) return;
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            // The byte is reloaded because the ShowWindows arguments overwrote R0.
            ctx.R0 = Read8(ctx.R0, 3506491648u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            // A zero byte stores the state without touching the minimap or the tilemap.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_StoreState;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x9cu | 1u; Funcs.UpdateMinimap(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x9cu)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // UpdateBgTilemapForDungeonMap receives 0 here, while the value-3 handler passes 1.
            ctx.R0 = 0u;
            ctx.N = false;
            ctx.Z = true;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0xa2u | 1u; Funcs.UpdateBgTilemapForDungeonMap(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0xa2u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_StoreState;
        // The value-3 handler shows windows and, when the byte is nonzero, updates the tilemap
        // with argument 1. It never calls sub_8052210, ResetUnusedInputStruct or sub_803EC94.
        L_State3:
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // This constant is the first ShowWindows argument here, where the handlers for values
            // 0, 1, 2, 4 and 5 pass 0.
            ctx.R0 = 135226032u;
            ctx.R1 = 1u;
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0xb2u | 1u; Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0xb2u)) return;
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3496792172u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_StoreState;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0xc0u | 1u; Funcs.UpdateBgTilemapForDungeonMap(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0xc0u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_StoreState;
        // The handlers for values 6 and 7 differ only in the first ShowWindows argument, 135226128
        // versus 135226224. Both skip sub_803EC94.
        L_State6:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489845250u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0xdau | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0xdau)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0xdeu | 1u; Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0xdeu)) return;
            // R1 = 1 is loaded with the constant, so the shared tail shows windows with arguments
            // (constant, 1, 1).
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 135226128u;
            ctx.R1 = 1u;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowWindows;
        L_State7:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489845250u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0xfau | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0xfau)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0xfeu | 1u; Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0xfeu)) return;
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 135226224u;
            ctx.R1 = 1u;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowWindows;
        // The dispatch tree reaches this handler for both 2 and 4.
        L_State2Or4:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489845250u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x11au | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x11au)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x11eu | 1u; Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x11eu)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x122u | 1u; Funcs.sub_803EC94(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x122u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.R1 = 1u;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowWindows;
        // The value-5 handler skips ResetUnusedInputStruct and sub_803EC94. It goes straight from
        // the optional sub_8052210(0) call to ShowWindows(0, 1, 1).
        L_State5:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489845250u); // ldrb r0, [r0]
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x13au | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x13au)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0u;
            ctx.R1 = 1u;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowWindows;
        // For value 8, a nonzero byte plays the start-button sound and then calls sub_8052210(0).
        // In every case it then calls CreateConfirmNameMenu with R0 = 2 and R1 set to the caller's
        // second argument, and it shows no windows itself.
        L_State8:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489976324u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x150u | 1u; Funcs.PlayDungeonStartButtonSE(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x150u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x156u | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x156u)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 2u;
            // This is adds r1, r5, #0, which copies R5 and sets N and Z from it. Adding zero
            // cannot carry or overflow, so C and V come out false.
            ctx.R1 = ctx.R5 + 0u;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = ctx.R1 < ctx.R5;
            ctx.V = (int)((ctx.R5 ^ ctx.R1) & (0u ^ ctx.R1)) < 0;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x15eu | 1u; Funcs.CreateConfirmNameMenu(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x15eu)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_StoreState;
        // The value-9 handler reverses the value-8 order on a nonzero byte, calling sub_8052210(0)
        // before the sound. It then calls ResetUnusedInputStruct and ShowWindows(135226320, 0, 1),
        // and it is the only handler that passes R1 = 0.
        L_State9:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 33797132u | 0u;
            ctx.R0 = Read8(ctx.R0, 3489976324u); // ldrb r0, [r0]
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = false;
                ctx.Z = true;
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x172u | 1u; Funcs.sub_8052210(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x172u)) return;
                AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = returnAddress + 0x176u | 1u; Funcs.PlayDungeonStartButtonSE(ctx);
                if (IsUnwinding && !TryResumeAt(returnAddress + 0x176u)) return;
            }
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x17au | 1u; Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x17au)) return;
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            // No jump is needed here because the shared ShowWindows tail directly follows.
            ctx.R0 = 135226320u;
            ctx.R1 = 0u;
        // The shared tail serves values 1, 2, 4, 5, 6, 7 and 9. Callers set R0 and R1, this block
        // adds R2 = 1 and calls ShowWindows, and then the state is stored.
        L_ShowWindows:
            AGBModern.Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R2 = 1u;
            ctx.N = false;
            ctx.Z = false;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x184u | 1u; Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x184u)) return;
            AGBModern.Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_StoreState;
        // The value-10 handler only plays the start-button sound, then falls through to the store.
        L_State10:
            AGBModern.Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = returnAddress + 0x194u | 1u; Funcs.PlayDungeonStartButtonSE(ctx);
            if (IsUnwinding && !TryResumeAt(returnAddress + 0x194u)) return;
        // Every handled or unhandled new value ends here unless an unwind returned early. A later
        // call with the same value then does nothing.
        L_StoreState:
            AGBModern.Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 1, 1);
            ctx.R0 = 33746384u | 0u;
            // All handler calls have already run, so any read of this word during them saw the
            // previous value.
            Write32(ctx.R0, ctx.R4); // str r4, [r0]
        // Equal-value requests join here, with nothing stored.
        L_Return:
            AGBModern.Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var temp_r13_2 = ctx.R13;
            // Restores the caller's R4 and R5 from the slots written at entry.
            ctx.R4 = Read32(temp_r13_2, 1191200512u); // ldr r4, [r13]
            ctx.R5 = Read32(temp_r13_2 + 4u, 1191200512u); // ldr r5, [r13, #0x4]
            AGBModern.Scheduler.Cycles -= SequentialSaving(temp_r13_2, 2);
            uint temp_pc;
            ctx.R13 = temp_r13_2 + 8u;
            var temp_r13_3 = ctx.R13;
            // The saved link register is popped into R0 and used as the branch target. R0
            // therefore holds that address on exit rather than any result.
            ctx.R0 = Read32(temp_r13_3, 0u); // pop {r0}
            ctx.R13 = temp_r13_3 + 4u;
            temp_pc = ctx.R0;
            AGBModern.Scheduler.Cycles += JumpCycles(temp_pc, (temp_pc & 1) != 0);
            // A popped address that matches the caller's return address, ignoring bit 0, ends with
            // a normal C# return.
            if ((temp_pc & ~1u) != RA) {
                // This is an unsigned range test for a target inside this routine's body,
                // 0x0803eaf2 through 0x0803ec93, because lower addresses wrap to huge values. For
                // example, 0x0803eb00 gives 0xe, which is below 0x1a2, so it throws.
                if ((temp_pc & ~1u) - 0x0803eaf2u < 0x1a2u) {
                    throw JumpError("sub_803EAF0", 0x0803ec8cu, temp_pc);
                }
                // Any other mismatched target is handed to IndirectJump, and then this method
                // returns.
                IndirectJump(ctx, temp_pc); // bx r0
                return;
            }
        }
    }
}
