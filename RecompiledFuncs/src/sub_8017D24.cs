/*
 * Four emulated Thumb routines that choose the next value passed to UpdateKangaskhanStorageState
 * from the results of other routines. Guest registers and flags live in ctx, guest memory is
 * reached through Memory and Loads, and instruction timing is charged to Scheduler.Cycles. Each
 * routine checks for due scheduler events on entry and saves the link register on the guest stack.
 * Before each call it sets ctx.R14 to a return address with the Thumb bit set, and it returns at
 * once if the call left Recomp unwinding and it cannot resume there. Several read a pointer stored
 * at guest address 0x203b208 and use fields at offsets 0x8, 0xE, 0x20 and 0x58 of the structure it
 * points to. At exit each pops the saved return address, returning directly when it equals the
 * entry R14 and otherwise handing it to Recomp.IndirectJump.
 */
#pragma warning disable CS8981
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Fills a stack status word, optionally copies it into the structure at 0x203b208,
            /// then maps it to a storage state. A value of 1 gives 23 and 6 gives 26. A value of 3
            /// gives 6, 24 or 27, depending on the inventory count and an item check. Any other
            /// value leaves the state unchanged. Traced: a local of 6 fails the equals-3 test,
            /// passes the signed greater-than-3 test to ChargeCycles_8017D64, matches 6 and calls
            /// UpdateKangaskhanStorageState with 26.
            /// </summary>
            public static void sub_8017D24(RecompContext ctx) { // 8017D24
                // Entry link address with the Thumb bit cleared; the exit compares the popped
                // return address against it to tell an ordinary return from a jump elsewhere.
                uint reg_save_r14_8017D24 = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                // Lets scheduled events run before the body once the cycle count has reached the
                // next event deadline.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint reg_r13_orig_8017D24 = ctx.R13;
                uint addr_8017D28 = reg_r13_orig_8017D24 - 8;
                // push {r4, lr}: R4 goes to sp-8 and the return address to sp-4; R4 is restored
                // from here at exit because the body overwrites it with the pointer address.
                Memory.Write32((uint)((ctx.R13 - 8)) + 0, ctx.R4);
                Memory.Write32((uint)((ctx.R13 - 8)) + 4, ctx.R14);
                // Adjusts the charge for the two-word store by the amount
                // CPUTiming.SequentialSaving gives for that address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_8017D28, 2);
                ctx.R13 -= 8;
                // Reserves one word at [sp] as the status local, cleared to 0 just below; if no
                // callee writes it, the selection later matches no case and only exits.
                ctx.R13 -= 4;
                uint reg_w_8017D30 = 0;
                // movs sets N and Z as well as R0, so the flags in ctx reflect the zero before the
                // first call.
                ctx.N = ((int)(reg_w_8017D30)) < 0;
                ctx.Z = (reg_w_8017D30) == 0;
                ctx.R0 = reg_w_8017D30;
                Memory.Write32(ctx.R13 + 0, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the address after the call with bit 0 set for Thumb state; TryResumeAt
                // below is given the same address with the bit cleared.
                ctx.R14 = 134315313; // 0x8017D31
                Funcs.sub_801CA08(ctx);
                // After a callee starts unwinding, execution continues here only if Recomp can
                // resume at this return point; otherwise the method returns at once, leaving the
                // pushed words and stack pointer as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315312)) {return;} // 8017D30
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                // R4 keeps the address 0x203b208 for the rest of the routine, so the pointer
                // stored there is reloaded from memory after each call rather than kept in a
                // register.
                ctx.R4 = 33796616; // 203b208
                ctx.R0 = Loads.Word(ctx.R4 + 0, 4160485371u); // [203b208]+0
                uint reg_r0_8017D32C = ctx.R0;
                uint reg_imm_8017D32E = 88;
                uint reg_rb_8017D32E = reg_r0_8017D32C;
                // Adds 0x58 to the loaded pointer to form the argument for sub_8012FD8.
                uint reg_w_8017D32E = reg_rb_8017D32E + reg_imm_8017D32E;
                ctx.N = ((int)(reg_w_8017D32E)) < 0;
                ctx.Z = (reg_w_8017D32E) == 0;
                // C is the unsigned carry: 0xFFFFFFC0 + 88 wraps to 0x18, which is below the
                // operand, so C is set.
                ctx.C = ((uint)(reg_w_8017D32E)) < reg_rb_8017D32E;
                // V is signed overflow: it is set only when both inputs share a sign that the
                // result lacks.
                ctx.V = ((((int)(reg_rb_8017D32E ^ reg_w_8017D32E)) & ((int)(reg_imm_8017D32E ^ reg_w_8017D32E))) < 0);
                ctx.R0 = reg_w_8017D32E;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315323; // 0x8017D3B
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315322)) {return;} // 8017D3A
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result counts as a boolean. Shifting it into the top
                // byte makes Z depend on that byte alone, so a return of 0x100 reads as false.
                ctx.R0 <<= 24;
                uint reg_w_8017D340 = ctx.R0;
                ctx.Z = (reg_w_8017D340) == 0;
                // A nonzero byte skips both the query and the store, and goes straight to the
                // selection with the local as it stands.
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017D54;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Reloads the pointer from 0x203b208 through R4 and again adds 0x58 to form the
                // first argument for sub_8013114.
                ctx.R0 = Loads.Word(ctx.R4 + 0, 1181304425u); // [203b208]+0
                uint reg_r0_8017D344 = ctx.R0;
                uint reg_imm_8017D346 = 88;
                uint reg_rb_8017D346 = reg_r0_8017D344;
                uint reg_w_8017D346 = reg_rb_8017D346 + reg_imm_8017D346;
                ctx.N = ((int)(reg_w_8017D346)) < 0;
                ctx.Z = (reg_w_8017D346) == 0;
                ctx.C = ((uint)(reg_w_8017D346)) < reg_rb_8017D346;
                ctx.V = ((((int)(reg_rb_8017D346 ^ reg_w_8017D346)) & ((int)(reg_imm_8017D346 ^ reg_w_8017D346))) < 0);
                ctx.R0 = reg_w_8017D346;
                // R1 points sub_8013114 at the status local, so the callee receives the local's
                // address.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315339; // 0x8017D4B
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315338)) {return;} // 8017D4A
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Reads the local back after the call. The subtraction sets only Z, so a value of
                // exactly 1 skips the store.
                ctx.R1 = Loads.Word(ctx.R13 + 0, 3489779713u); // [sp, #0]
                uint reg_r1_8017D34E = ctx.R1;
                uint reg_imm_8017D34E = 1;
                uint reg_rb_8017D34E = reg_r1_8017D34E;
                uint reg_w_8017D34E = reg_rb_8017D34E - reg_imm_8017D34E;
                ctx.Z = (reg_w_8017D34E) == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017D54;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                // Stores the local to offset 0x20 of the structure pointed to by 0x203b208, for
                // every value other than 1.
                ctx.R0 = Loads.Word((ctx.R4 + 0), 2550175744u); // [203b208]+0
                uint reg_r0_8017D354 = ctx.R0;
                uint reg_imm_8017D356 = 32;
                Memory.Write32((uint)(reg_r0_8017D354 + reg_imm_8017D356), ctx.R1); // [var+Imm]
                // Both paths join here. R0 gets the local, then a chain of compares picks the
                // target state.
                ChargeCycles_8017D54: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 0, 3490304009u); // [sp, #0]
                uint reg_r0_8017D366 = ctx.R0;
                uint reg_imm_8017D368 = 3;
                uint reg_w_8017D368 = (reg_r0_8017D366 - reg_imm_8017D368);
                ctx.N = ((int)(reg_w_8017D368)) < 0;
                ctx.Z = (reg_w_8017D368) == 0;
                // Unsigned no-borrow carry, as Thumb CMP sets it; only Z is tested at this step,
                // so exactly 3 goes to the inventory check.
                ctx.C = reg_r0_8017D366 >= reg_imm_8017D368;
                ctx.V = ((((int)(reg_r0_8017D366 ^ reg_imm_8017D368)) & ((int)(reg_r0_8017D366 ^ reg_w_8017D368))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017D6A;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017D372 = ctx.R0;
                uint reg_imm_8017D374 = 3;
                uint reg_w_8017D374 = (reg_r0_8017D372 - reg_imm_8017D374);
                ctx.N = ((int)(reg_w_8017D374)) < 0;
                ctx.Z = (reg_w_8017D374) == 0;
                ctx.V = ((((int)(reg_r0_8017D372 ^ reg_imm_8017D374)) & ((int)(reg_r0_8017D372 ^ reg_w_8017D374))) < 0);
                // Signed greater-than, meaning Z clear and N equal to V. Values above 3, such as
                // 6, go on to the equals-6 test. A negative local fails because the compare is
                // signed: for -1, -1 - 3 = -4 gives N set and V clear.
                if (ctx.Z == false && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017D64;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017D37A = ctx.R0;
                uint reg_imm_8017D37C = 1;
                uint reg_w_8017D37C = (reg_r0_8017D37A - reg_imm_8017D37C);
                ctx.N = ((int)(reg_w_8017D37C)) < 0;
                ctx.Z = (reg_w_8017D37C) == 0;
                ctx.C = reg_r0_8017D37A >= reg_imm_8017D37C;
                ctx.V = ((((int)(reg_r0_8017D37A ^ reg_imm_8017D37C)) & ((int)(reg_r0_8017D37A ^ reg_w_8017D37C))) < 0);
                // Exactly 1 selects state 23 at ChargeCycles_8017DB0.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DB0;
                }
                // Values 0, 2 and negative values reach here and leave without changing the state.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                ChargeCycles_8017D64: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017D384 = ctx.R0;
                uint reg_imm_8017D386 = 6;
                uint reg_w_8017D386 = (reg_r0_8017D384 - reg_imm_8017D386);
                ctx.N = ((int)(reg_w_8017D386)) < 0;
                ctx.Z = (reg_w_8017D386) == 0;
                ctx.C = reg_r0_8017D384 >= reg_imm_8017D386;
                ctx.V = ((((int)(reg_r0_8017D384 ^ reg_imm_8017D386)) & ((int)(reg_r0_8017D384 ^ reg_w_8017D386))) < 0);
                // Only 6 selects state 26; 4, 5 and anything above 6 leave the state unchanged.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DA8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                ChargeCycles_8017D6A: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315379; // 0x8017D73
                // For a local of 3, the count of filled inventory slots returned in R0 decides the
                // next step.
                Funcs.GetNumberOfFilledInventorySlots(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315378)) {return;} // 8017D72
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017D72 = ctx.R0;
                uint reg_imm_8017D72 = 19;
                uint reg_w_8017D72 = (reg_r0_8017D72 - reg_imm_8017D72);
                ctx.N = ((int)(reg_w_8017D72)) < 0;
                ctx.Z = (reg_w_8017D72) == 0;
                ctx.C = reg_r0_8017D72 >= reg_imm_8017D72;
                ctx.V = ((((int)(reg_r0_8017D72 ^ reg_imm_8017D72)) & ((int)(reg_r0_8017D72 ^ reg_w_8017D72))) < 0);
                // Signed less-or-equal: a count of 19 or fewer goes to the item check (19 - 19
                // sets Z). A count of 20 or more calls sub_801CBB8 and then sets state 6.
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017D82;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315387; // 0x8017D7B
                Funcs.sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315386)) {return;} // 8017D7A
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // State 6 is set after sub_801CBB8 returns, in that order.
                uint reg_imm_8017D7A = 6;
                ctx.N = ((int)(reg_imm_8017D7A)) < 0;
                ctx.Z = (reg_imm_8017D7A) == 0;
                ctx.R0 = reg_imm_8017D7A;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315393; // 0x8017D81
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315392)) {return;} // 8017D80
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                ChargeCycles_8017D82: ;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 33796616; // 203b208
                ctx.R0 = Loads.Word(ctx.R0 + 0, 4034457720u); // [203b208]+0
                // Loads the byte at offset 0xE of the structure as IsThrownItem's argument.
                ctx.R0 = Memory.Read8(ctx.R0 + 0xe, 4268424810u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315405; // 0x8017D8D
                Funcs.IsThrownItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315404)) {return;} // 8017D8C
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Again only the low byte of the returned value is tested: zero jumps to state 27,
                // and nonzero falls through to state 24.
                ctx.R0 <<= 24;
                uint reg_r0_8017D3D2 = ctx.R0;
                uint reg_imm_8017D3D4 = 0;
                uint reg_w_8017D3D4 = (reg_r0_8017D3D2 - reg_imm_8017D3D4);
                ctx.Z = (reg_w_8017D3D4) == 0;
                ctx.C = reg_r0_8017D3D2 >= reg_imm_8017D3D4;
                ctx.V = ((((int)(reg_r0_8017D3D2 ^ reg_imm_8017D3D4)) & ((int)(reg_r0_8017D3D2 ^ reg_w_8017D3D4))) < 0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DA0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017D3DC = 24;
                ctx.N = ((int)(reg_imm_8017D3DC)) < 0;
                ctx.Z = (reg_imm_8017D3DC) == 0;
                ctx.R0 = reg_imm_8017D3DC;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315417; // 0x8017D99
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315416)) {return;} // 8017D98
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                ChargeCycles_8017DA0: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017D3E4 = 27;
                ctx.N = ((int)(reg_imm_8017D3E4)) < 0;
                ctx.Z = (reg_imm_8017D3E4) == 0;
                ctx.R0 = reg_imm_8017D3E4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315431; // 0x8017DA7
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315430)) {return;} // 8017DA6
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                ChargeCycles_8017DA8: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017DA8 = 26;
                ctx.N = ((int)(reg_imm_8017DA8)) < 0;
                ctx.Z = (reg_imm_8017DA8) == 0;
                ctx.R0 = reg_imm_8017DA8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315439; // 0x8017DAF
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315438)) {return;} // 8017DAE
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ChargeCycles_8017DB6;
                // State 23, for a local of 1; after the call, control falls straight into the
                // shared exit.
                ChargeCycles_8017DB0: ;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017D3A6 = 23;
                ctx.N = ((int)(reg_imm_8017D3A6)) < 0;
                ctx.Z = (reg_imm_8017D3A6) == 0;
                ctx.R0 = reg_imm_8017D3A6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315447; // 0x8017DB7
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315446)) {return;} // 8017DB6
                // Shared exit: drops the one-word local, pops R4, then pops the saved return
                // address into R0 for the branch.
                ChargeCycles_8017DB6: ;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 4;
                uint reg_r13_before_8017D414 = ctx.R13;
                uint addr_before_8017D414 = reg_r13_before_8017D414;
                uint popValue_8017D414 = Memory.Read32(addr_before_8017D414, 1191200512u); // [sp, #0x4]
                ctx.R4 = popValue_8017D414;
                ctx.R13 = reg_r13_before_8017D414 + 4;
                #pragma warning disable CS0219
                uint addr_before_8017D416 = ctx.R13;
                // The word read here is the link register pushed at entry, at the old sp-4.
                uint popValue_8017D416 = Memory.Read32(addr_before_8017D416, 0u); // [sp, #0x8]
                ctx.R0 = popValue_8017D416;
                ctx.R13 = addr_before_8017D416 + 4;
                #pragma warning restore CS0219
                uint reg_jump_8017D418 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(reg_jump_8017D418, (reg_jump_8017D418 & 1) != 0);
                // A return address equal to the entry R14 means an ordinary return to the C#
                // caller; any other address must be dispatched.
                if ((reg_jump_8017D418 & ~1u) != reg_save_r14_8017D24) {
                    // The range starts 2 bytes into this routine and covers its 0x9A-byte size
                    // minus 2, so a target inside its own body is reported as an error rather than
                    // jumped to.
                    if ((reg_jump_8017D418 & ~1u) >= 134315302 && (reg_jump_8017D418 & ~1u) < 134315302 + 152u) {
                        throw Recomp.JumpError(nameof(sub_8017D24), 134315452, reg_jump_8017D418);
                    }
                    // Any other target is handed to Recomp.IndirectJump with ctx as it stands
                    // after the pops.
                    Recomp.IndirectJump(ctx, reg_jump_8017D418);
                }
                return;
            } // size: 0x009A

            /// <summary>
            /// Calls sub_801B410 and acts only when it returns 2 or 3: it frees the item
            /// description window and sets storage state 14, and any other result just returns.
            /// Traced: 0 - 1 borrows and clears C, so it exits; 1 gives Z and exits; 4 passes the
            /// first test but is higher than 3 unsigned and exits.
            /// </summary>
            public static void sub_8017DC0(RecompContext ctx) { // 8017DC0
                uint reg_save_r14_8017DC0 = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint reg_r13_orig_8017DC0 = ctx.R13;
                // push {lr}: only the return address is saved, and no local is reserved.
                Memory.Write32((uint)((ctx.R13 - 4)) + 0, ctx.R14);
                ctx.R13 -= 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315463; // 0x8017DC7
                Funcs.sub_801B410(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315462)) {return;} // 8017DC6
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017DC8 = ctx.R0;
                uint reg_imm_8017DCA = 1;
                uint reg_w_8017DCA = (reg_r0_8017DC8 - reg_imm_8017DCA);
                ctx.N = ((int)(reg_w_8017DCA)) < 0;
                ctx.Z = (reg_w_8017DCA) == 0;
                ctx.C = reg_r0_8017DC8 >= reg_imm_8017DCA;
                ctx.V = ((((int)(reg_r0_8017DC8 ^ reg_imm_8017DCA)) & ((int)(reg_r0_8017DC8 ^ reg_w_8017DCA))) < 0);
                // Unsigned lower-or-same, meaning C clear or Z set: results 0 and 1 exit.
                if (ctx.C == false || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DD8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017DCC = ctx.R0;
                uint reg_imm_8017DCE = 3;
                uint reg_w_8017DCE = (reg_r0_8017DCC - reg_imm_8017DCE);
                ctx.N = ((int)(reg_w_8017DCE)) < 0;
                ctx.Z = (reg_w_8017DCE) == 0;
                ctx.C = reg_r0_8017DCC >= reg_imm_8017DCE;
                ctx.V = ((((int)(reg_r0_8017DCC ^ reg_imm_8017DCE)) & ((int)(reg_r0_8017DCC ^ reg_w_8017DCE))) < 0);
                // Unsigned higher, meaning C set and Z clear: results above 3 exit, including
                // values that would be negative when read as signed.
                if (ctx.C && ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DD8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315475; // 0x8017DD3
                // Reached only for results 2 and 3; the window is freed before the state is
                // changed.
                Funcs.FreeItemDescriptionWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315474)) {return;} // 8017DD2
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017DD6 = 14;
                ctx.N = ((int)(reg_imm_8017DD6)) < 0;
                ctx.Z = (reg_imm_8017DD6) == 0;
                ctx.R0 = reg_imm_8017DD6;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315481; // 0x8017DD9
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315480)) {return;} // 8017DD8
                ChargeCycles_8017DD8: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint reg_r13_before_8017DD8 = ctx.R13;
                uint addr_before_8017DD8 = reg_r13_before_8017DD8;
                // pop {r0} reads the return address pushed at entry and moves the stack pointer
                // back to its entry value.
                uint popValue_8017DD8 = Memory.Read32(addr_before_8017DD8, 3036722432u); // [sp], #0x4
                ctx.R0 = popValue_8017DD8;
                ctx.R13 = reg_r13_before_8017DD8 + 4;
                uint reg_jump_8017DDA = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(reg_jump_8017DDA, (reg_jump_8017DDA & 1) != 0);
                if ((reg_jump_8017DDA & ~1u) != reg_save_r14_8017DC0) {
                    // Self-jump guard over the body from 2 bytes past the start, spanning the
                    // 0x1C-byte size minus 2.
                    if ((reg_jump_8017DDA & ~1u) >= 134315458 && (reg_jump_8017DDA & ~1u) < 134315458 + 26u) {
                        throw Recomp.JumpError(nameof(sub_8017DC0), 134315482, reg_jump_8017DDA);
                    }
                    Recomp.IndirectJump(ctx, reg_jump_8017DDA);
                }
                return;
            } // size: 0x001C

            /// <summary>
            /// Same shape as sub_8017DC0: it acts only when sub_801B410 returns 2 or 3, freeing the
            /// item description window and then setting storage state 23.
            /// </summary>
            public static void sub_8017DDC(RecompContext ctx) { // 8017DDC
                uint reg_save_r14_8017DDC = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint reg_r13_orig_8017DDC = ctx.R13;
                Memory.Write32((uint)((ctx.R13 - 4)) + 0, ctx.R14);
                ctx.R13 -= 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315491; // 0x8017DE3
                Funcs.sub_801B410(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315490)) {return;} // 8017DE2
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017DE4 = ctx.R0;
                uint reg_imm_8017DE6 = 1;
                uint reg_w_8017DE6 = (reg_r0_8017DE4 - reg_imm_8017DE6);
                ctx.N = ((int)(reg_w_8017DE6)) < 0;
                ctx.Z = (reg_w_8017DE6) == 0;
                ctx.C = reg_r0_8017DE4 >= reg_imm_8017DE6;
                ctx.V = ((((int)(reg_r0_8017DE4 ^ reg_imm_8017DE6)) & ((int)(reg_r0_8017DE4 ^ reg_w_8017DE6))) < 0);
                // Results 0 and 1 exit, by the unsigned lower-or-same test.
                if (ctx.C == false || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DF4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_8017DE8 = ctx.R0;
                uint reg_imm_8017DEA = 3;
                uint reg_w_8017DEA = (reg_r0_8017DE8 - reg_imm_8017DEA);
                ctx.N = ((int)(reg_w_8017DEA)) < 0;
                ctx.Z = (reg_w_8017DEA) == 0;
                ctx.C = reg_r0_8017DE8 >= reg_imm_8017DEA;
                ctx.V = ((((int)(reg_r0_8017DE8 ^ reg_imm_8017DEA)) & ((int)(reg_r0_8017DE8 ^ reg_w_8017DEA))) < 0);
                // Results above 3 unsigned exit, leaving only 2 and 3 to reach the calls below.
                if (ctx.C && ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017DF4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315503; // 0x8017DEF
                Funcs.FreeItemDescriptionWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315502)) {return;} // 8017DEE
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint reg_imm_8017DF2 = 23;
                ctx.N = ((int)(reg_imm_8017DF2)) < 0;
                ctx.Z = (reg_imm_8017DF2) == 0;
                ctx.R0 = reg_imm_8017DF2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315509; // 0x8017DF5
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315508)) {return;} // 8017DF4
                ChargeCycles_8017DF4: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint reg_r13_before_8017DF4 = ctx.R13;
                uint addr_before_8017DF4 = reg_r13_before_8017DF4;
                // Pops the return address pushed at entry into R0 and restores the stack pointer.
                uint popValue_8017DF4 = Memory.Read32(addr_before_8017DF4, 3036722432u); // [sp], #0x4
                ctx.R0 = popValue_8017DF4;
                ctx.R13 = reg_r13_before_8017DF4 + 4;
                uint reg_jump_8017DF6 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(reg_jump_8017DF6, (reg_jump_8017DF6 & 1) != 0);
                if ((reg_jump_8017DF6 & ~1u) != reg_save_r14_8017DDC) {
                    // Same self-jump guard as the other routines, sized to this 0x1C-byte body.
                    if ((reg_jump_8017DF6 & ~1u) >= 134315486 && (reg_jump_8017DF6 & ~1u) < 134315486 + 26u) {
                        throw Recomp.JumpError(nameof(sub_8017DDC), 134315510, reg_jump_8017DF6);
                    }
                    Recomp.IndirectJump(ctx, reg_jump_8017DF6);
                }
                return;
            } // size: 0x001C

            /// <summary>
            /// Passes the address of a stack word to sub_80144A4. If it returns 0, the storage
            /// state is set to the word at offset 8 of the structure pointed to by 0x203b208. A
            /// nonzero result returns without a change.
            /// </summary>
            public static void AdvanceToKangaskhanStorageFallbackState(RecompContext ctx) {
                uint reg_save_r14_AdvanceToKangaskhanStorageFallbackState = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint reg_r13_orig_AdvanceToKangaskhanStorageFallbackState = ctx.R13;
                Memory.Write32((uint)((ctx.R13 - 4)) + 0, ctx.R14);
                ctx.R13 -= 4;
                // Reserves one local word and passes its address in R0 as the argument to
                // sub_80144A4.
                ctx.R13 -= 4;
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315523; // 0x8017E03
                Funcs.sub_80144A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315522)) {return;} // 8017E02
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint reg_r0_AdvanceToKangaskhanStorageFallbackState = ctx.R0;
                uint reg_imm_AdvanceToKangaskhanStorageFallbackState_0 = 0;
                uint reg_w_AdvanceToKangaskhanStorageFallbackState = (reg_r0_AdvanceToKangaskhanStorageFallbackState - reg_imm_AdvanceToKangaskhanStorageFallbackState_0);
                ctx.N = ((int)(reg_w_AdvanceToKangaskhanStorageFallbackState)) < 0;
                ctx.Z = (reg_w_AdvanceToKangaskhanStorageFallbackState) == 0;
                ctx.C = reg_r0_AdvanceToKangaskhanStorageFallbackState >= reg_imm_AdvanceToKangaskhanStorageFallbackState_0;
                ctx.V = ((((int)(reg_r0_AdvanceToKangaskhanStorageFallbackState ^ reg_imm_AdvanceToKangaskhanStorageFallbackState_0)) & ((int)(reg_r0_AdvanceToKangaskhanStorageFallbackState ^ reg_w_AdvanceToKangaskhanStorageFallbackState))) < 0);
                // Any nonzero R0 skips the state change. Comparing against 0 always sets C and
                // never sets V, so Z alone decides.
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ChargeCycles_8017E12;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 33796616; // 203b208
                ctx.R0 = Loads.Word(ctx.R0 + 0, 4160747519u); // [203b208]+0
                // The new state is read through the pointer at 0x203b208, at offset 8, just before
                // the call.
                ctx.R0 = Loads.Word(ctx.R0 + 8, 4163696684u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134315537; // 0x8017E11
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134315536)) {return;} // 8017E10
                ChargeCycles_8017E12: ;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Drops the local, then pops the return address pushed at entry into R0.
                ctx.R13 += 4;
                uint reg_r13_before_AdvanceToKangaskhanStorageFallbackState = ctx.R13;
                uint addr_before_AdvanceToKangaskhanStorageFallbackState = reg_r13_before_AdvanceToKangaskhanStorageFallbackState;
                uint popValue_AdvanceToKangaskhanStorageFallbackState = Memory.Read32(addr_before_AdvanceToKangaskhanStorageFallbackState, 0u); // [sp, #0x4]
                ctx.R0 = popValue_AdvanceToKangaskhanStorageFallbackState;
                ctx.R13 = reg_r13_before_AdvanceToKangaskhanStorageFallbackState + 4;
                uint reg_jump_AdvanceToKangaskhanStorageFallbackState = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(reg_jump_AdvanceToKangaskhanStorageFallbackState, (reg_jump_AdvanceToKangaskhanStorageFallbackState & 1) != 0);
                if ((reg_jump_AdvanceToKangaskhanStorageFallbackState & ~1u) != reg_save_r14_AdvanceToKangaskhanStorageFallbackState) {
                    // Guard range covers this routine's 0x24-byte body starting 2 bytes past its
                    // first instruction.
                    if ((reg_jump_AdvanceToKangaskhanStorageFallbackState & ~1u) >= 134315514 && (reg_jump_AdvanceToKangaskhanStorageFallbackState & ~1u) < 134315514 + 34u) {
                        throw Recomp.JumpError(nameof(AdvanceToKangaskhanStorageFallbackState), 134315540, reg_jump_AdvanceToKangaskhanStorageFallbackState);
                    }
                    Recomp.IndirectJump(ctx, reg_jump_AdvanceToKangaskhanStorageFallbackState);
                }
                return;
            } // size: 0x0024

        }
    }
}
