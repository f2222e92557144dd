/*
 * Two menu handlers that work on a shared RecompContext. Each takes arguments and returns results
 * in ctx.R0–R2, keeps callee-saved registers and the return address on a stack addressed by
 * ctx.R13, and adds the cost of each step to Scheduler.Cycles. sub_8025CB4 calls helpers to fill a
 * status word held in a stack slot, then branches on it: statuses 4, 10 and 1 each end by passing
 * a value to SetFriendListMenuState, and status 10 also moves item data through several inventory
 * calls. sub_8025D90 frees the item description window and sets menu state 0xC when sub_801B410
 * returns 2 or 3. Before each call, ctx.R14 is set to a return address; after it, the method
 * returns at once if unwinding is in progress and resumption fails. Both methods end by popping
 * the saved return address and then returning in C#, throwing, or handing off to
 * Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// The frame pushes R4–R6 and R14 (16 bytes), then reserves 0x14 bytes of locals: a
            /// word at sp+0, bytes at sp+4 and sp+8, the status word at sp+0xC and a buffer at
            /// sp+0x10. R4 holds 0x203B2B4, R5 gets the same address in the status-10 path, and R6
            /// carries the menu state chosen there.
            /// </summary>
            public static void sub_8025CB4(RecompContext ctx) {
                // This is the return address with bit 0 cleared. The epilogue compares the popped
                // target with it to tell a plain return from a jump elsewhere.
                uint addr_l30 = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                // This method checks pending scheduler events only here at entry, after the first
                // fetch cost is added.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // R4, R5, R6 and R14 are stored in ascending order from the new stack top, and the
                // epilogue reads them back from the same offsets.
                uint sp = ctx.R13;
                sp -= 0x10;
                Memory.Write32(sp + (0), ctx.R4);
                Memory.Write32(sp + (4), ctx.R5);
                Memory.Write32(sp + (8), ctx.R6);
                Memory.Write32(sp + (12), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp;
                // This reserves 0x14 bytes of locals below the saved registers; the epilogue adds
                // the same 0x14 back before popping them.
                ctx.R13 = unchecked(ctx.R13 - 0x14);
                // The status word at sp+0xC starts at 0. If it is still 0 at the dispatch, none of
                // the 4, 10 or 1 cases match: 0 - 4 gives N=1 and V=0, and 0 is not 1. Only the
                // epilogue runs.
                ctx.R0 = 0;
                ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R13 + 0xC, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with bit 0 set. When unwinding,
                // TryResumeAt gets the same address without that bit, and a false result makes
                // this method return at once.
                ctx.R14 = 0x8025CC1u;
                Funcs.sub_801A6E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025CC0u)) { return; };
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // 0x203B2B4 holds a pointer. The word loaded from it is used below with offsets
                // 0x78 (argument), 0x74 (status store), 0x10, 0x14, 0x18 and 0xE.
                ctx.R4 = 0x203B2B4u;
                ctx.R0 = Loads.Word(ctx.R4, 4159567853u);
                uint r0_m = ctx.R0;
                uint r1_m = 0x78;
                // The argument to sub_8012FD8 is that pointer plus 0x78.
                ctx.R0 = unchecked(r0_m + r1_m);
                ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_m; ctx.V = unchecked((int)((r0_m ^ ctx.R0) & (r1_m ^ ctx.R0))) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025CCBu;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025CCAu)) { return; };
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the result, so Z tests whether
                // that byte is zero. For example, 0x100 becomes 0 and takes the lookup branch,
                // while 0x01 skips it.
                ctx.R0 = unchecked(ctx.R0 << (int)(0x18));
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2835589379u);
                    uint r0_m2 = ctx.R0;
                    uint r1_m2 = 0x78;
                    ctx.R0 = unchecked(r0_m2 + r1_m2);
                    ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_m2; ctx.V = unchecked((int)((r0_m2 ^ ctx.R0) & (r1_m2 ^ ctx.R0))) < 0;
                    // sub_8013114 gets the pointer plus 0x78 in R0 and the address of the status
                    // word in R1.
                    ctx.R1 = unchecked(ctx.R13 + 0xC);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025CDBu;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025CDAu)) { return; };
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 0xC, 3489779713u);
                    uint r1_m3 = ctx.R1;
                    // Z is set only when the status equals 1. Any other value, for example 0 (0 -
                    // 1 = 0xFFFFFFFF), is written to offset 0x74 of the structure.
                    ctx.Z = unchecked(r1_m3 - 1) == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 2550372355u);
                        Memory.Write32(ctx.R0 + 0x74, ctx.R1);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The status is reloaded from the stack because the calls above may have changed
                // R0. This first test matches exactly 4.
                ctx.R0 = Loads.Word(ctx.R13 + 0xC, 3494170692u);
                uint r0_m3 = ctx.R0;
                uint r1_m4 = 0x4;
                uint r0_v = unchecked(r0_m3 - r1_m4);
                ctx.Z = r0_v == 0; ctx.C = r0_m3 >= r1_m4; ctx.V = unchecked((int)((r0_m3 ^ r1_m4) & (r0_m3 ^ r0_v))) < 0;
                // For status 4, this calls sub_8099690 with 0, then sets menu state 0xE.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x0;
                    ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025D7Bu;
                    Funcs.sub_8099690(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D7Au)) { return; };
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0xE;
                    ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8025D81u;
                    Funcs.SetFriendListMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D80u)) { return; };
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    r0_m3 = ctx.R0;
                    r1_m4 = 0x4;
                    // This repeats the subtraction but keeps N and V for a signed greater-than
                    // test. For 10 it gives 6 with N=V=0 and enters; for -1 it gives -5 with N=1
                    // and V=0, which falls to the test for 1.
                    r0_v = unchecked(r0_m3 - r1_m4);
                    ctx.N = unchecked((int)(r0_v)) < 0; ctx.Z = r0_v == 0; ctx.V = unchecked((int)((r0_m3 ^ r1_m4) & (r0_m3 ^ r0_v))) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        r0_m3 = ctx.R0;
                        r1_m4 = 0xA;
                        r0_v = unchecked(r0_m3 - r1_m4);
                        ctx.N = unchecked((int)(r0_v)) < 0; ctx.Z = r0_v == 0; ctx.C = r0_m3 >= r1_m4; ctx.V = unchecked((int)((r0_m3 ^ r1_m4) & (r0_m3 ^ r0_v))) < 0;
                        // Of the values above 4, only 10 does anything; the others go straight to
                        // the epilogue.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                            // R6 is the menu state passed at the end: 8 by default, or 9 if a held
                            // item is added back.
                            ctx.R6 = 0x8;
                            ctx.N = unchecked((int)(ctx.R6)) < 0; ctx.Z = ctx.R6 == 0;
                            // PlaySound receives 0x14D in R0.
                            ctx.R0 = 0x14D;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D05u;
                            Funcs.PlaySound(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D04u)) { return; };
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                            ctx.R5 = 0x203B2B4u;
                            // Two loads in a row: first the structure pointer, then the word at
                            // its offset 0x10, which is the argument to ShiftItemsDownFrom.
                            ctx.R0 = Loads.Word(ctx.R5, 4033605739u);
                            ctx.R0 = Loads.Word(ctx.R0 + 0x10, 4202035829u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D0Fu;
                            Funcs.ShiftItemsDownFrom(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D0Eu)) { return; };
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D13u;
                            // FillInventoryGaps is called with whatever ShiftItemsDownFrom left in
                            // the registers, since none are set between the two calls.
                            Funcs.FillInventoryGaps(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D12u)) { return; };
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // This reads the byte at offset 0x18 of the structure. When it is
                            // non-zero, the address structure+0x18 goes to AddHeldItemToInventory
                            // and R6 becomes 9.
                            ctx.R1 = Loads.Word(ctx.R5, 671098880u);
                            ctx.R0 = Memory.Read8(ctx.R1 + 0x18, 3489976324u);
                            ctx.Z = ctx.R0 == 0;
                            uint r0_m4;
                            uint r1_m5;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R1;
                                r0_m4 = ctx.R0;
                                r1_m5 = 0x18;
                                ctx.R0 = unchecked(r0_m4 + r1_m5);
                                ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_m4; ctx.V = unchecked((int)((r0_m4 ^ ctx.R0) & (r1_m5 ^ ctx.R0))) < 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x8025D23u;
                                Funcs.AddHeldItemToInventory(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D22u)) { return; };
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R6 = 0x9;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // R4 keeps sp+0x10. BulkItemToItem gets R0 = sp+0x10 and R1 =
                            // structure+0x14.
                            ctx.R4 = unchecked(ctx.R13 + 0x10);
                            ctx.R1 = Loads.Word(ctx.R5, 471866400u);
                            ctx.R1 = unchecked(ctx.R1 + 0x14);
                            r0_m4 = ctx.R4;
                            r1_m5 = 0x0;
                            ctx.R0 = unchecked(r0_m4 + r1_m5);
                            ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_m4; ctx.V = unchecked((int)((r0_m4 ^ ctx.R0) & (r1_m5 ^ ctx.R0))) < 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D31u;
                            Funcs.BulkItemToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D30u)) { return; };
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);
                            // These lines build the locals for sub_8090E14: word 0 at sp+0, byte 0
                            // at sp+4, byte 1 at sp+8, and byte 1 over the first byte of the
                            // buffer at sp+0x10, after BulkItemToItem has run.
                            ctx.R1 = 0x0;
                            Memory.Write32(ctx.R13 + 0x0, ctx.R1);
                            ctx.R0 = ctx.R13;
                            Memory.Write8(ctx.R0 + 0x4, unchecked((byte)(ctx.R1)));
                            ctx.R1 = ctx.R13;
                            ctx.R0 = 0x1;
                            Memory.Write8(ctx.R1 + 0x8, unchecked((byte)(ctx.R0)));
                            Memory.Write8(ctx.R4 + 0x0, unchecked((byte)(ctx.R0)));
                            // sub_8090E14 gets R0 = 0x202DEA8, R1 = the buffer at sp+0x10 and R2 =
                            // sp, the start of the locals just set.
                            ctx.R0 = 0x202DEA8u;
                            r0_m4 = ctx.R4;
                            r1_m5 = 0x0;
                            ctx.R1 = unchecked(r0_m4 + r1_m5);
                            ctx.N = unchecked((int)(ctx.R1)) < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < r0_m4; ctx.V = unchecked((int)((r0_m4 ^ ctx.R1) & (r1_m5 ^ ctx.R1))) < 0;
                            ctx.R2 = ctx.R13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D4Bu;
                            Funcs.sub_8090E14(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D4Au)) { return; };
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R5, 1585995400u);
                            ctx.R2 = 0xE;
                            // GivePokemonItem gets R0 = the signed halfword at structure+0xE, with
                            // R2 as the offset, and R1 = the address structure+0x14.
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033343591u);
                            r0_m4 = ctx.R1;
                            r1_m5 = 0x14;
                            ctx.R1 = unchecked(r0_m4 + r1_m5);
                            ctx.N = unchecked((int)(ctx.R1)) < 0; ctx.Z = ctx.R1 == 0; ctx.C = ctx.R1 < r0_m4; ctx.V = unchecked((int)((r0_m4 ^ ctx.R1) & (r1_m5 ^ ctx.R1))) < 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D57u;
                            Funcs.GivePokemonItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D56u)) { return; };
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D5Bu;
                            Funcs.sub_801A928(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D5Au)) { return; };
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D5Fu;
                            Funcs.nullsub_104(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D5Eu)) { return; };
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // This passes R6 (8 or 9) to SetFriendListMenuState; adding 0 only
                            // copies the value and sets flags.
                            r0_m4 = ctx.R6;
                            r1_m5 = 0x0;
                            ctx.R0 = unchecked(r0_m4 + r1_m5);
                            ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0; ctx.C = ctx.R0 < r0_m4; ctx.V = unchecked((int)((r0_m4 ^ ctx.R0) & (r1_m5 ^ ctx.R0))) < 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D65u;
                            Funcs.SetFriendListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D64u)) { return; };
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // The remaining statuses are below 4 as signed ints. Only 1 sets menu
                        // state 0xC; the rest do nothing.
                        r0_m3 = ctx.R0;
                        r1_m4 = 0x1;
                        r0_v = unchecked(r0_m3 - r1_m4);
                        ctx.N = unchecked((int)(r0_v)) < 0; ctx.Z = r0_v == 0; ctx.C = r0_m3 >= r1_m4; ctx.V = unchecked((int)((r0_m3 ^ r1_m4) & (r0_m3 ^ r0_v))) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0xC;
                            ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8025D89u;
                            Funcs.SetFriendListMenuState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D88u)) { return; };
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // The epilogue releases the 0x14 bytes of locals and restores R4–R6. It then pops
                // the saved R14 into R0 as the return target, so R0 on exit holds that address.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = unchecked(ctx.R13 + 0x14);
                uint new_sp4 = ctx.R13;
                ctx.R4 = Memory.Read32(new_sp4 + (0), 1191200512u);
                ctx.R5 = Memory.Read32(new_sp4 + (4), 1191200512u);
                ctx.R6 = Memory.Read32(new_sp4 + (8), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(new_sp4, 3);
                ctx.R13 = unchecked(new_sp4 + 12);
                uint ret_sp = ctx.R13;
                ctx.R0 = Memory.Read32(ret_sp, 3036722432u);
                ctx.R13 = unchecked(ret_sp + 4);
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // If the popped target with bit 0 cleared equals the entry return address, the C#
                // return completes the call; otherwise the target is treated as a jump.
                if ((target & ~1U) != addr_l30) {
                    // Targets from 0x8025CB6 through 0x8025D8F raise JumpError; for example,
                    // 0x8025D00 gives 0x4A, which is below 0xDA. Lower addresses wrap to large
                    // unsigned values and fail this test.
                    if (unchecked((target & ~1U) - 0x8025CB6u) < 0xDAu) {
                        throw Recomp.JumpError(nameof(sub_8025CB4), 0x8025D8Eu, target);
                    }
                    // Any other target goes to Recomp.IndirectJump with the current context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// This method saves only R14 and calls sub_801B410. On a result of 2 or 3 it frees the
            /// item description window and sets menu state 0xC; all other results leave the state
            /// alone.
            /// </summary>
            public static void sub_8025D90(RecompContext ctx) {
                uint addr_l74 = ctx.R14 & ~1U;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                // R14 is stored just below the stack top before R13 moves, a one-word push.
                Memory.Write32(sp - (4), ctx.R14);
                sp -= 0x4;
                ctx.R13 = sp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8025D97u;
                Funcs.sub_801B410(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025D96u)) { return; };
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint r0_m = ctx.R0;
                uint r1_m = 0x1;
                uint r0_v = unchecked(r0_m - r1_m);
                ctx.N = unchecked((int)(r0_v)) < 0; ctx.Z = r0_v == 0; ctx.C = r0_m >= r1_m; ctx.V = unchecked((int)((r0_m ^ r1_m) & (r0_m ^ r0_v))) < 0;
                // This is an unsigned test: C clear or Z set means R0 <= 1. For example, 0 gives
                // C=0 and 1 gives Z=1, and both skip.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint r0_m2 = ctx.R0;
                    uint r1_m2 = 0x3;
                    uint r0_v2 = unchecked(r0_m2 - r1_m2);
                    ctx.N = unchecked((int)(r0_v2)) < 0; ctx.Z = r0_v2 == 0; ctx.C = r0_m2 >= r1_m2; ctx.V = unchecked((int)((r0_m2 ^ r1_m2) & (r0_m2 ^ r0_v2))) < 0;
                    // This second unsigned test skips R0 > 3. For example, 4 - 3 = 1 gives C=1 and
                    // Z=0, which skips, while 2 - 3 wraps with C=0 and runs the calls.
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8025DA3u;
                        Funcs.FreeItemDescriptionWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025DA2u)) { return; };
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0xC;
                        ctx.N = unchecked((int)(ctx.R0)) < 0; ctx.Z = ctx.R0 == 0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8025DA9u;
                        Funcs.SetFriendListMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025DA8u)) { return; };
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint new_sp4 = ctx.R13;
                // The saved R14 is popped into R0 as the jump target, replacing sub_801B410's
                // result in R0.
                ctx.R0 = Memory.Read32(new_sp4 + (0), 3036722432u);
                ctx.R13 = unchecked(new_sp4 + 4);
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1U) != addr_l74) {
                    // This range check covers 0x8025D92 through 0x8025DAB (a difference below
                    // 0x1A). Matching targets throw JumpError; other targets that are not the
                    // return address go to IndirectJump.
                    if (unchecked((target & ~1U) - 0x8025D92u) < 0x1Au) {
                        throw Recomp.JumpError(nameof(sub_8025D90), 0x8025DAAu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
