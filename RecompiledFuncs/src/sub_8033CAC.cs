/*
 * Models a group of Thumb routines on a shared RecompContext: the register fields R0 to R14 and
 * the N, Z, C, V flags stand for the CPU state, and Memory holds the stack. Each routine adds
 * fetch time to the shared Scheduler.Cycles counter, runs pending events through
 * Recomp.HandleEvents once that counter reaches NextEvent, and then runs its body. The four
 * stack-using routines reserve a 4-byte slot and pass its address in R0 to sub_80144A4. Only when
 * that call leaves R0 zero do they go on to choose a value for SetFriendRescueMenuState or drive
 * the save-pak calls. After every nested call the code checks Recomp.IsUnwinding and returns
 * unless TryResumeAt accepts the return address. Each routine ends by comparing its return target
 * with the R14 it saw at entry: a match returns to the C# caller, and any other target goes
 * through Recomp.IndirectJump, with the stack-using routines first throwing if the target falls
 * inside their own body.
 */
using System;
using LibRecomp;
using AGBModern;
using System.Runtime.CompilerServices;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Saves R4 and the return address, reserves a 4-byte slot and passes its address to
            /// sub_80144A4. Only a zero R0 from that call leads into the decision tree below. The
            /// tree reads words through the pointer stored at 0x0203B33C and makes at most one
            /// state choice. Example: if the word at pointer+68 is 0 and the word at pointer+1320
            /// is 3, the routine calls SetFriendRescueMenuState with 22.
            /// </summary>
            public static void sub_8033CAC(LibRecomp.RecompContext ctx) {
                    // Bit 0 of the link register only marks Thumb mode, so it is cleared to get
                    // the address the epilogue compares the popped return target against.
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(3, 1, 1, 0, 0); // should be ldm/stm
                    // Pending scheduler events are serviced once, before the body runs, if the
                    // cycle count has already reached the next event time.
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                
                    // Push {r4, lr}: R4 goes to SP-8 and the return address to SP-4, the lower
                    // register at the lower address, and SP drops by 8 only after both stores.
                    uint addrSP_0_0 = ctx.R13;
                    uint addrSP_0_1 = addrSP_0_0 - 8; 
                    Memory.Write32(addrSP_0_1, ctx.R4);
                    Memory.Write32(addrSP_0_1 + 4, ctx.R14);             
                    // The two stores are charged as one sequential burst by subtracting the saving
                    // from the cost already added at entry.
                    Cycles -= CPUTiming.SequentialSaving(addrSP_0_1, 2); // ld/st multiple optimisation  
                    ctx.R13 = addrSP_0_0 - 8;
                
                    // Reserves a 4-byte local slot, leaving SP 12 bytes below its entry value; the
                    // epilogue undoes the slot and the push in reverse order.
                    ctx.R13 = ctx.R13 - 4 ;			/* sub sp,#4 */   
                
                    // R0 carries the slot's address into sub_80144A4. R14 is set to the return
                    // address with bit 0 set, and the resume address checked after the call is
                    // that value with bit 0 cleared (0x08033CB7 becomes 0x08033CB6).
                    ctx.R0 = ctx.R13;				/* mov r0,sp */ 
                    Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08033CB7; 
                    Funcs.sub_80144A4(ctx); // bl sub_80144A4
                    // If the call left the runtime unwinding and TryResumeAt rejects this address,
                    // the routine returns at once without running its epilogue, so SP and R4 are
                    // not restored here.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033CB6u)) return;
                
                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Only Z decides the branch, so any non-zero result from sub_80144A4 goes
                    // straight to the epilogue and the routine does nothing else.
                    ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                    if (!ctx.Z) {
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                        // R4 keeps the address 0x0203B33C across the calls below because the
                        // sub_800D588 path reloads the pointer through it; R1 holds the loaded
                        // pointer itself.
                        ctx.R4 = 0x0203B33C;			/* ldr r4,=0x0203B33C */ 
                        ctx.R1 = Loads.Word(ctx.R4, 0x28002800u);			/* ldr r1,[r4,#0] */
                        ctx.R0 = Loads.Word(ctx.R1 + 68u, 0xD138D138u);			/* ldr r0,[r1,#68] */
                        ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                        // A non-zero word at pointer+68 takes the error path:
                        // PrintFriendRescueError, then SetFriendRescueMenuState with 8. A zero
                        // word goes on to the field at pointer+1320.
                        if (!ctx.Z) {
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                            Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // PrintFriendRescueError receives R0 still holding the non-zero word
                            // from pointer+68 and R1 holding the pointer.
                            ctx.R14 = 0x08033D3B; 
                            Funcs.PrintFriendRescueError(ctx); // bl PrintFriendRescueError
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D3Au)) return;
                
                            Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // movs with a non-zero immediate clears N and Z and leaves C and V as
                            // they were, so only those two flags are written.
                            ctx.R0 = 8;			/* movs r0,#8 */
                            ctx.N = false; ctx.Z = false;
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08033D41; 
                            Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D40u)) return;
                        } else {
                            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                            // 165 shifted left by 3 gives the offset 1320, so R0 is loaded from
                            // pointer+1320 and then tested against 4, 3, 17 and 18.
                            ctx.R2 = 165;			/* movs r2,#165 */
                            ctx.R2 = ctx.R2 << 3;			/* lsls r2,r2,#3 */
                            ctx.R0 = ctx.R1 + ctx.R2;			/* adds r0,r1,r2 */
                            ctx.R0 = Loads.Word(ctx.R0, 0xD02ED02Eu);			/* ldr r0,[r0,#0] */
                            // A value of exactly 4 chooses SetFriendRescueMenuState with 43.
                            ctx.Z = (ctx.R0 - 4u) == 0; ctx.C = ctx.R0 >= 4u; ctx.V = (int)((ctx.R0 ^ 4u) & (ctx.R0 ^ (ctx.R0 - 4u))) < 0;			/* cmp r0,#4 */ 
                            if (ctx.Z) {
                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 43;			/* movs r0,#43 */
                                ctx.N = false; ctx.Z = false;
                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08033D35; 
                                Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D34u)) return;
                                Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The test below is the unsigned "higher" condition: C set and Z
                                // clear means R0 > 4 unsigned. Values 0 to 3 take the first
                                // branch; 5 and up take the second, including values that would be
                                // negative as signed.
                                ctx.Z = (ctx.R0 - 4u) == 0; ctx.C = ctx.R0 >= 4u;			/* cmp r0,#4 */ 
                                if (!(ctx.C && !ctx.Z)) {
                                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Below 4, only 3 chooses a state (22); 0, 1 and 2 fall
                                    // through to the epilogue with just the skipped branch's fetch
                                    // cost charged.
                                    ctx.N = ((int)(ctx.R0 - 3u)) < 0; ctx.Z = (ctx.R0 - 3u) == 0; ctx.C = ctx.R0 >= 3u; ctx.V = (int)((ctx.R0 ^ 3u) & (ctx.R0 ^ (ctx.R0 - 3u))) < 0;			/* cmp r0,#3 */ 
                                    if (ctx.Z) {
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 22;			/* movs r0,#22 */
                                        ctx.N = false; ctx.Z = false;
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08033CF1; 
                                        Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033CF0u)) return;
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                } else {
                                    Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    // Above 4, the value 17 chooses state 55 and the value 18
                                    // takes the sub_800D588 path; every other value falls through.
                                    ctx.Z = (ctx.R0 - 17u) == 0; ctx.C = ctx.R0 >= 17u; ctx.V = (int)((ctx.R0 ^ 17u) & (ctx.R0 ^ (ctx.R0 - 17u))) < 0;			/* cmp r0,#17 */ 
                                    if (ctx.Z) {
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 55;			/* movs r0,#55 */
                                        ctx.N = false; ctx.Z = false;
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x08033CF9; 
                                        Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033CF8u)) return;
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        // For 18, the state is chosen between 63 and 64 from a
                                        // halfword field whose offset depends on sub_800D588's
                                        // result.
                                        ctx.N = ((int)(ctx.R0 - 18u)) < 0; ctx.Z = (ctx.R0 - 18u) == 0; ctx.C = ctx.R0 >= 18u; ctx.V = (int)((ctx.R0 ^ 18u) & (ctx.R0 ^ (ctx.R0 - 18u))) < 0;			/* cmp r0,#18 */ 
                                        if (ctx.Z) {
                                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                            Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            ctx.R14 = 0x08033CFF; 
                                            // sub_800D588 receives the registers as they stand,
                                            // with R0 still 18 and R1 the pointer; its return
                                            // value in R0 chooses which halfword is read next.
                                            Funcs.sub_800D588(ctx); // bl sub_800D588
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033CFEu)) return;
                
                                            Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0); 
                                            // Shifting left by 24 keeps only the low byte, so Z
                                            // shows whether that byte is zero. For example, a
                                            // return of 0x100 counts as zero here.
                                            ctx.R0 = ctx.R0 << 24;			/* lsls r0,r0,#24 */
                                            ctx.Z = ctx.R0 == 0; 
                                            if (ctx.Z) {
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 0, 2);
                                                // Low byte zero: the pointer is reloaded through R4
                                                // and the sign-extended halfword at pointer+224 is
                                                // read (offset register R1 is 0).
                                                ctx.R0 = Loads.Word(ctx.R4, 0x21002100u);   /* ldr r0,[r4,#0] */
                                                ctx.R0 = ctx.R0 + 224;			/* adds r0,#224 */
                                                ctx.R1 = 0x0;			/* movs r1,#0 */
                                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD003D003u); // ldrsh r0,[r0,r1]
                                            } else {
                                                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                                                // Low byte non-zero: the halfword comes from
                                                // pointer+360 instead, since 180 shifted left by 1
                                                // is 360.
                                                ctx.R0 = Loads.Word(ctx.R4, 0x00490049u);   /* ldr r0,[r4,#0] */
                                                ctx.R1 = 0xB4;			/* movs r1,#180 */
                                                ctx.R1 = ctx.R1 << 1;			/* lsls r1,r1,#1 */
                                                ctx.R0 = ctx.R0 + ctx.R1;			/* adds r0,r0,r1 */
                                                ctx.R2 = 0x0;			/* movs r2,#0 */
                                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x68206820u); // ldrsh r0,[r0,r2]
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                
                                            Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            // The halfword is sign-extended, so any non-zero
                                            // value, negative ones included, chooses state 63;
                                            // only zero chooses 64.
                                            ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                                            if (ctx.Z) {
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                
                                                Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = 64;			/* movs r0,#64 */
                                                ctx.N = false; ctx.Z = false;
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x08033D2D; 
                                                Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D2Cu)) return;
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            } else {
                                                Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                                ctx.R0 = 63;			/* movs r0,#63 */
                                                ctx.N = false; ctx.Z = false;
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                ctx.R14 = 0x08033D25; 
                                                Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D24u)) return;
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                        } else {
                                            Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Epilogue: add 4 drops the local slot, then the two pops restore R4 and load
                    // the saved return address into R0, leaving SP at its entry value.
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R13 = ctx.R13 + 4 * 1;			/* add sp,#4 */ 
                    uint addrSP_9_0 = ctx.R13; 
                    // R4 is restored from the prologue's slot, so the caller gets back the R4 it
                    // had before the body used R4 for the pointer address.
                    ctx.R4 = Memory.Read32(addrSP_9_0, 0x47004700u);			/* pop {r4} */ 
                    ctx.R13 = addrSP_9_0 + 4; 
                    uint addrSP_9_1 = ctx.R13; 
                    ctx.R0 = Memory.Read32(addrSP_9_1, 0xB500B500u);			/* pop {r0} */ 
                    ctx.R13 = addrSP_9_1 + 4;			/* bx r0 */ 
                    uint target = ctx.R0;
                    // Bit 0 of the target is passed to JumpCycles as the Thumb flag.
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    // A popped target equal to the entry return address lets the C# method simply
                    // return to its caller. Any other target is handed to IndirectJump, unless it
                    // lies from 0x08033CAE up to the start of sub_8033D48, inside this routine,
                    // where JumpError is thrown.
                    if ((target & ~(1u)) != startAddress) {
                        if (((target & ~(1u)) >= 0x08033CAEu) && ((target & ~(1u)) < 0x08033D48u)) {
                            throw Recomp.JumpError("sub_8033CAC", 0x08033D46u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Pushes only the return address, reserves a 4-byte slot whose address goes to
            /// sub_80144A4 in R0, and calls SetFriendRescueMenuState with 1 only when that call
            /// leaves R0 zero. The epilogue undoes the frame and returns through the popped
            /// address.
            /// </summary>
            public static void sub_8033D48(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(3, 1, 1, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    // Push {lr} writes one word at SP-4; with the 4-byte slot below it, SP ends 8
                    // bytes under its entry value until the epilogue.
                    uint addrSP_0_0 = ctx.R13; 
                    Memory.Write32(addrSP_0_0 - 4, ctx.R14);
                    ctx.R13 = addrSP_0_0 - 4;
                
                    ctx.R13 = ctx.R13 - 4 ;			/* sub sp,#4 */   
                
                    ctx.R0 = ctx.R13;				/* mov r0,sp */ 
                    Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08033D53; 
                    Funcs.sub_80144A4(ctx); // bl sub_80144A4
                    // Same unwinding rule as the other calls: the resume address is R14 with bit 0
                    // cleared (0x08033D52).
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D52u)) return;
                
                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                    if (!ctx.Z) {
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {				
                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x1;			/* movs r0,#1 */
                        ctx.N = false; ctx.Z = false;
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08033D5D; 
                        Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D5Cu)) return;
                    }

                    // The adjustments are undone in reverse: add 4 skips the slot, then the saved
                    // return address is popped into R0 and used as the branch target.
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R13 = ctx.R13 + 4 * 1;			/* add sp,#4 */ 
                    uint addrSP_9_0 = ctx.R13; 
                    ctx.R0 = Memory.Read32(addrSP_9_0, 0u);			/* pop {r0} */ 
                    ctx.R13 = addrSP_9_0 + 4;			/* bx r0 */ 
                    uint target = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        // Targets from 0x08033D4A up to the start of the next routine at
                        // 0x08033D62 lie inside this routine and throw; other non-matching targets
                        // go to IndirectJump.
                        if (((target & ~(1u)) >= 0x08033D4Au) && ((target & ~(1u)) < 0x08033D62u)) {
                            throw Recomp.JumpError("sub_8033D48", 0x08033D60u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Charges one fetch, services due events and returns through R14. Because startAddress
            /// is R14 with bit 0 cleared, the comparison matches unless event handling changed R14,
            /// so IndirectJump is reached only in that case.
            /// </summary>
            public static void nullsub_42(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    uint target = ctx.R14;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Same sequence as nullsub_42: one fetch charge, an event check, then a return through
            /// R14.
            /// </summary>
            public static void nullsub_43(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    uint target = ctx.R14;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Same sequence as nullsub_42: one fetch charge, an event check, then a return through
            /// R14.
            /// </summary>
            public static void nullsub_44(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    uint target = ctx.R14;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Same sequence as nullsub_42: one fetch charge, an event check, then a return through
            /// R14.
            /// </summary>
            public static void nullsub_45(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(1, 0, 0, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    uint target = ctx.R14;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Uses the same frame and sub_80144A4 check as sub_8033D48. On a zero result it calls
            /// SetFriendRescueMenuState with 23 and then PrepareSavePakWrite with R0 set to 0; a
            /// non-zero result skips both.
            /// </summary>
            public static void sub_8033D74(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(3, 1, 1, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    // Only the return address is saved; R4 is not used, so it needs no saving.
                    uint addrSP_0_0 = ctx.R13; 
                    Memory.Write32(addrSP_0_0 - 4, ctx.R14);
                    ctx.R13 = addrSP_0_0 - 4;
                
                    ctx.R13 = ctx.R13 - 4 ;			/* sub sp,#4 */   
                
                    ctx.R0 = ctx.R13;				/* mov r0,sp */ 
                    Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08033D7F; 
                    Funcs.sub_80144A4(ctx); // bl sub_80144A4
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D7Eu)) return;
                
                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                    if (!ctx.Z) {
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {				
                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0x17;			/* movs r0,#23 */
                        ctx.N = false; ctx.Z = false;
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08033D89; 
                        Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D88u)) return;
                
                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // movs r0,#0 sets Z, unlike the non-zero immediates used elsewhere, and R0
                        // = 0 is the argument PrepareSavePakWrite receives.
                        ctx.R0 = 0x0;			/* movs r0,#0 */
                        ctx.N = false; ctx.Z = true;
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08033D8F; 
                        Funcs.PrepareSavePakWrite(ctx); // bl PrepareSavePakWrite
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D8Eu)) return;
                    }

                    // The slot is dropped and the return address popped into R0; SP then equals
                    // its entry value.
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R13 = ctx.R13 + 4 * 1;			/* add sp,#4 */ 
                    uint addrSP_9_0 = ctx.R13; 
                    ctx.R0 = Memory.Read32(addrSP_9_0, 0xB500B500u);			/* pop {r0} */ 
                    ctx.R13 = addrSP_9_0 + 4;			/* bx r0 */ 
                    uint target = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        if (((target & ~(1u)) >= 0x08033D76u) && ((target & ~(1u)) < 0x08033D94u)) {
                            throw Recomp.JumpError("sub_8033D74", 0x08033D92u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }

            /// <summary>
            /// Uses the same frame and sub_80144A4 check. On a zero result it calls WriteSavePak.
            /// Only when the low byte of WriteSavePak's result is zero does it call
            /// FinishWriteSavePak and then SetFriendRescueMenuState with 24.
            /// </summary>
            public static void sub_8033D94(LibRecomp.RecompContext ctx) {
                    uint startAddress = ctx.R14 & ~(1u);                 
                    Scheduler.Cycles += 1 * CPUTiming.ROMFetch(3, 1, 1, 0, 0); // should be ldm/stm
                    if (Cycles >= NextEvent){
                        Recomp.HandleEvents(ctx);
                    }   
                    uint addrSP_0_0 = ctx.R13; 
                    Memory.Write32(addrSP_0_0 - 4, ctx.R14);
                    ctx.R13 = addrSP_0_0 - 4;
                
                    ctx.R13 = ctx.R13 - 4 ;			/* sub sp,#4 */   
                
                    ctx.R0 = ctx.R13;				/* mov r0,sp */ 
                    Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08033D9F; 
                    Funcs.sub_80144A4(ctx); // bl sub_80144A4
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033D9Eu)) return;
                
                    Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                    if (!ctx.Z) {
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {				
                        Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08033DA7; 
                        Funcs.WriteSavePak(ctx); // bl WriteSavePak
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033DA6u)) return;
                
                        Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of WriteSavePak's result is tested. For example,
                        // 0x0100 shifts to 0 and counts as zero, while 0x01 becomes 0x01000000 and
                        // skips the finishing calls.
                        ctx.R0 = ctx.R0 << 24;			/* lsls r0,r0,#24 */
                        ctx.N = ((int)(ctx.R0 - 0u)) < 0; ctx.Z = (ctx.R0 - 0u) == 0; ctx.C = ctx.R0 >= 0u; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ (ctx.R0 - 0u))) < 0;			/* cmp r0,#0 */ 
                        if (!ctx.Z) {
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {				
                            Cycles += 1 * CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08033DB1; 
                            // FinishWriteSavePak and the state change to 24 run back to back, each
                            // followed by its own unwinding check.
                            Funcs.FinishWriteSavePak(ctx); // bl FinishWriteSavePak
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033DB0u)) return;
                
                            Cycles += 1 * CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0x18;			/* movs r0,#24 */
                            ctx.N = false; ctx.Z = false;
                            Cycles += 1 * CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08033DB7; 
                            Funcs.SetFriendRescueMenuState(ctx); // bl SetFriendRescueMenuState
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08033DB6u)) return;
                        }
                    }

                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R13 = ctx.R13 + 4 * 1;			/* add sp,#4 */ 
                    uint addrSP_9_0 = ctx.R13; 
                    ctx.R0 = Memory.Read32(addrSP_9_0, 0xB510B510u);			/* pop {r0} */ 
                    ctx.R13 = addrSP_9_0 + 4;			/* bx r0 */ 
                    uint target = ctx.R0;
                    Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);                
                    if ((target & ~(1u)) != startAddress) {
                        // Targets from 0x08033D96 up to 0x08033DBC lie inside this routine and
                        // throw JumpError; any other target that differs from the entry return
                        // address goes to IndirectJump.
                        if (((target & ~(1u)) >= 0x08033D96u) && ((target & ~(1u)) < 0x08033DBCu)) {
                            throw Recomp.JumpError("sub_8033D94", 0x08033DBAu, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
        }
    }
}
