/*
 * Runs a fixed series of end-of-turn checks for the entity whose address arrives in R0. All work
 * goes through the register context ctx (R0–R14 and the N, Z, C, V flags) and the memory helpers,
 * and each stretch of code adds its timing charge to Scheduler.Cycles. After saving R4–R10 and R14
 * and reserving 48 bytes of locals, it keeps the entity in R5 and loads the word at R5+112 into
 * R8. It then walks stages keyed on bytes at offsets from R8, each of which may call damage, heal,
 * message, display or status helpers, and after many of them it calls EntityIsValid and
 * IsFloorOver and leaves through L_Exit when the first returns zero in its low byte or the second
 * returns non-zero. Every helper call is followed by an unwinding test that returns at once unless
 * Recomp.TryResumeAt accepts the resume point, and L_Exit undoes the frame and jumps to the saved
 * return target.
 */
using AGBModern;
using LibRecomp;
using System;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes its input from ctx, with R0 holding the entity address as the ARM calling
            /// convention passes the first argument. It yields no useful value in R0, because
            /// L_Exit overwrites R0 with the popped return target. The callee-saved R4–R10 are
            /// restored on the normal path, so callers may rely on them. R1–R3 and the flags are
            /// left as the last step set them. An early return caused by unwinding skips L_Exit
            /// entirely, so the frame and saved registers stay on the stack in that case.
            /// </summary>
            public static void DoEndOfTurnEffects_Async(RecompContext ctx) {
                // In ARM interworking, bit 0 of an address marks Thumb state, so it is cleared
                // here to keep only the address. L_Exit compares the popped target against this
                // value, with the same bit cleared, to decide whether any jump is needed at all.
                uint returnAddress = ctx.R14 & 0xFFFFFFFE;
                // The entry charge is added before any work, and pending scheduler events are
                // handled only here at entry. Every later timing line in this method only adds to
                // or subtracts from Scheduler.Cycles, without testing NextEvent again.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Builds a 20-byte save area below the incoming stack pointer, holding R4, R5, R6,
                // R7 and R14 at offsets 0, 4, 8, 12 and 16. L_Exit reads them back in exactly this
                // layout, so the order and offsets here must stay in step with it.
                uint sp = ctx.R13 - 20;
                Write32(sp, ctx.R4);
                Write32(sp + 4, ctx.R5);
                Write32(sp + 8, ctx.R6);
                Write32(sp + 12, ctx.R7);
                Write32(sp + 16, ctx.R14);
                // Reduces the charge by whatever SequentialSaving returns for five stores starting
                // at sp. The new stack pointer is committed to R13 only after the stores and this
                // adjustment.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
                ctx.R13 = sp;
                // R10, R9 and R8 are copied into R7, R6 and R5, whose own values are already
                // saved, so that the next three-word store can save them. L_Exit reverses this by
                // loading the three words into R3–R5 and moving those into R8–R10.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                // Second save area of 12 bytes, holding old R8 at sp, old R9 at sp+4 and old R10
                // at sp+8.
                sp = ctx.R13 - 12;
                Write32(sp, ctx.R5);
                Write32(sp + 4, ctx.R6);
                Write32(sp + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
                // Reserves 48 bytes of locals. sp and sp+4 carry fifth and sixth call arguments,
                // and sp+8 and sp+12 hold the two words passed to F48_16_SMul. The eight bytes
                // from sp+16 receive its result. sp+24, sp+28, sp+32 and sp+36 receive fixed-point
                // helper outputs, and sp+40 is the buffer given to InitPokemonMove. L_Exit adds
                // exactly 48 back before popping.
                ctx.R13 = ctx.R13 - 48;
                // The entity address is kept in R5 for the whole method, because R5 is
                // callee-saved and survives every helper call. Each later call that needs the
                // entity reloads R0, and often R1, from R5.
                ctx.R5 = ctx.R0;
                // The flags copy a flag-setting move: N from the sign bit, Z for zero, C forced
                // true and V false. Only Z is tested, so a zero entity address exits at once
                // without calling any helper.
                ctx.N = (int)ctx.R5 < 0; ctx.Z = ctx.R5 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is overwritten before the jump to L_Exit. That does no harm inside the
                    // method, because L_Exit takes the return target from the stack and never
                    // reads R14. ctx.R14 is still left holding this value after return.
                    ctx.R14 = 134693035;
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693039;
                // First guard. EntityIsValid receives the entity in R0, which still equals R5, and
                // returns its result in R0.
                Funcs.EntityIsValid(ctx);
                // If the callee began unwinding, TryResumeAt is asked to resume at this call site.
                // The value it receives is the R14 set just before the call minus one, which is
                // the call's return address with the Thumb bit cleared. If it refuses, this method
                // returns at once without restoring registers or the stack, so nothing after the
                // call can be assumed to run. Every call in this method is followed by the same
                // test with its own address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693038)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The left shift by 24 keeps only the low byte of the result, moved to the top
                // bits, so Z is set exactly when that byte is zero. For example, a return of 0x100
                // counts as zero, while 0x01 does not.
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693049;
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693053;
                // No argument is set up here: R0 still holds the shifted EntityIsValid result. The
                // low byte of IsFloorOver goes to R6, and any non-zero value exits. Past this test
                // R6 is always zero, and that zero is what the next two byte stores write.
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693052)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R6 = ctx.R0 >> 24;
                ctx.N = (int)ctx.R6 < 0; ctx.Z = ctx.R6 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693065;
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 3, 0, 1);
                // R8 receives the word stored at R5+112 and stays fixed for the rest of the
                // method. Every later field offset, such as +7, +168, +172 or +316, is taken from
                // this base, and R8 is callee-saved, so helper calls do not disturb it.
                ctx.R0 = Loads.Word(ctx.R5 + 112, 547561635);
                ctx.R8 = ctx.R0;
                ctx.R0 = 163;
                {
                    // Shifting 163 left once gives 326, so the byte cleared next sits at R8+326. C
                    // takes the bit shifted out, which is zero for this constant.
                    uint shifted = ctx.R0 << 1;
                    ctx.N = (int)shifted < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = shifted;
                }
                ctx.R0 = ctx.R0 + ctx.R8;
                // Stores the low byte of R6, which is zero here, so the byte at R8+326 is cleared.
                // R0 still holds the address R8+326 when sub_805229C is called.
                Write8(ctx.R0, (byte)ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693081;
                // sub_805229C receives R0 = R8+326 from the address calculation above. R1–R3 carry
                // whatever earlier steps left in them.
                Funcs.sub_805229C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693080)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693087;
                // sub_807E8F0 receives the entity in R0. Its result is not read, because R0 is
                // reloaded from R5 right after the call.
                Funcs.sub_807E8F0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693086)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                // Calls HasHeldItem(entity, 22). A non-zero low byte in the result runs the
                // counter and random check below. Zero skips straight to the shared test of the
                // byte at R8+7.
                ctx.R1 = 22;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693095;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693094)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                    // R4 = 361 + R8 addresses a one-byte counter. It is raised by one on each pass
                    // through this branch and survives the later calls, because R4 is
                    // callee-saved.
                    ctx.R4 = 361;
                    ctx.R4 = ctx.R4 + ctx.R8;
                    ctx.R0 = Read8(ctx.R4, 1881174048);
                    // The increment is stored as a byte, so 255 becomes 0 in memory. The shifts
                    // that follow reduce R0 to that same stored byte before the limit test.
                    ctx.R0 = ctx.R0 + 1;
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    // C and Z come from comparing the new count with 19, and 19 is stored back
                    // only when the count is above 19. Example: a stored 19 becomes 20, fails the
                    // !C || Z test, and is written back as 19. A count of 5 becomes 6 and is left
                    // alone.
                    ctx.Z = ctx.R0 == 19; ctx.C = ctx.R0 >= 19; ctx.V = (int)((ctx.R0 ^ 19) & (ctx.R0 ^ (ctx.R0 - 19))) < 0;
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 19;
                        Write8(ctx.R4, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRandInt is called with 100 in R0, and its result stays in R0 for the
                    // comparison below.
                    ctx.R0 = 100;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693129;
                    Funcs.DungeonRandInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693128)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // Table lookup. The counter byte is re-read, doubled and added to the base
                    // 135222676, and a signed halfword is loaded from there, so a counter of 3
                    // reads base+6. The value just stored is at most 19, so the index stays in
                    // 0–19 unless DungeonRandInt changes that byte.
                    ctx.R2 = 135222676;
                    ctx.R1 = Read8(ctx.R4, 411637897);
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R2 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3660306987);
                    // Signed compare of the random value against the table entry. N equals V when
                    // R0 ≥ R1, and that case skips the effect. The effect runs only when the
                    // random value is strictly smaller: with an entry of 25, a random 24 triggers
                    // it and 25 does not.
                    ctx.N = (int)(ctx.R0 - ctx.R1) < 0; ctx.V = (int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // Resets the counter at R8+361 to zero, using R6, which is still zero from
                        // the first IsFloorOver test.
                        Write8(ctx.R4, (byte)ctx.R6);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693153;
                        // sub_80444F4_Async(entity) and then DisplayActions_Async with R0 = 0 are
                        // called in this order. The same pair appears again in the zero-value
                        // branch and in the R8+208 stage.
                        Funcs.sub_80444F4_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693152)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693159;
                        Funcs.DisplayActions_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693158)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693165;
                        // After those helpers, EntityIsValid and IsFloorOver are checked again.
                        // The method leaves through L_Exit if the entity result is zero or the
                        // floor result is non-zero.
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693164)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134693175;
                            goto L_Exit;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693179;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693178)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        // The IsFloorOver byte goes to R4. Past the exit test it is zero, and that
                        // zero is the byte later written at the global base pointer plus 1.
                        ctx.R4 = ctx.R0 >> 24;
                        ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134693191;
                            goto L_Exit;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 0;
                        ctx.R3 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693203;
                        // WarpTarget receives R0 = R1 = entity, R2 = 0 and R3 = 0. Its result is
                        // not examined.
                        Funcs.WarpTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693202)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        ctx.R3 = ctx.R8;
                        // Reads the byte at R8+7 through R3. Zero jumps to L_AfterMessage, which
                        // skips the global writes here and the whole fixed-point block that
                        // follows this branch.
                        ctx.R0 = Read8(ctx.R3 + 7, 3506491648);
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterMessage;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 1, 3, 1);
                        // Loads the base pointer stored at address 33797144 and writes R4, which
                        // is zero here, to the byte at that pointer plus 1.
                        ctx.R1 = 33797144;
                        ctx.R0 = Loads.Word(ctx.R1, 1745381384);
                        Write8(ctx.R0 + 1, (byte)ctx.R4);
                        // Reloads the same base pointer and adds 184 shifted left by 3, which is
                        // 1472, to form the address of the next word store.
                        ctx.R0 = Loads.Word(ctx.R1, 14942436);
                        ctx.R4 = 184;
                        ctx.R4 = ctx.R4 << 3;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 1;
                        // 0 minus 1 wraps to 0xFFFFFFFF, and that full word is written at
                        // base+1472. Execution then falls through to the shared R8+7 test below,
                        // which reads the same byte again.
                        ctx.R1 = 0u - ctx.R1;
                        Write32(ctx.R0, ctx.R1);
                    }
                }
                // Reached both from the no-item path and after the random effect. It re-reads the
                // byte at R8+7, and when that byte is zero it jumps to L_AfterMessage, skipping
                // the whole fixed-point block and its message.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R0 = Read8(ctx.R1 + 7, 3506491648);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_AfterMessage;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                ctx.R2 = 0;
                // R9 is cleared so that L_ShowMessage sees zero, and shows nothing, unless a
                // threshold test below loads a message word. R4 starts at 10 as the table row
                // index that the item and skill checks adjust.
                ctx.R9 = ctx.R2;
                ctx.R4 = 10;
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 23;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693257;
                // HasHeldItem with 23 sets R4 to 0 outright instead of adjusting it. The later
                // checks still move R4 from there, so it can reach -2 before the clamp.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693256)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 31;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693273;
                // HasHeldItem with 31 lowers R4 by one when its low byte is non-zero.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693272)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 16;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693289;
                // IqSkillIsEnabled(entity, 16) lowers R4 by one more when its low byte is
                // non-zero. It is independent of the item checks before and after it.
                Funcs.IqSkillIsEnabled(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693288)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 - 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 27;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693305;
                // HasHeldItem with 27, then 10, then 43 each raise R4 by one. With none of the six
                // checks triggering, R4 stays 10, and with all three raises it reaches 13.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693304)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 10;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693321;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693320)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 43;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693337;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693336)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = ctx.R4 + 1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Lower clamp. V is forced false, so N != V means R4 is negative as a signed
                // value, and it is then set to 0. Example: item 23 plus both decrements gives 0 -
                // 1 - 1 = -2, which becomes 0.
                ctx.N = (int)ctx.R4 < 0; ctx.V = false;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Upper clamp at 19 using a signed compare: only values above 19 are replaced.
                // With the adjustments above R4 cannot exceed 13 here, and with both clamps the
                // row index stays in 0–19.
                ctx.N = (int)(ctx.R4 - 19) < 0; ctx.Z = ctx.R4 == 19; ctx.V = (int)((ctx.R4 ^ 19) & (ctx.R4 ^ (ctx.R4 - 19))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 19;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 3, 2, 2, 1);
                ctx.R3 = ctx.R9;
                // Writes the two words passed to F48_16_SMul through R1: R9, which is zero, at
                // sp+8 and 6554 at sp+12.
                Write32(ctx.R13 + 8, ctx.R3);
                ctx.R0 = 6554;
                Write32(ctx.R13 + 12, ctx.R0);
                ctx.R6 = ctx.R13 + 16;
                // Each table row is 8 bytes, so the row address is 135222516 + R4*8. For example,
                // R4 = 13 selects base+104.
                ctx.R2 = ctx.R4 << 3;
                ctx.R0 = 135222516;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R0 = ctx.R6;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                ctx.R1 = ctx.R13 + 8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693381;
                // F48_16_SMul receives R0 = sp+16, which later code reads back through R6 as an
                // eight-byte result, R1 = sp+8 and R2 = the row address.
                Funcs.F48_16_SMul(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693380)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                ctx.R2 = 339;
                ctx.R2 = ctx.R2 + ctx.R8;
                // R2 = R8+339 is left untouched through the next branch and is used afterwards to
                // clear this byte.
                ctx.R0 = Read8(ctx.R2, 3641170183);
                // C && !Z means the byte is greater than 1, and only then does the adjustment run.
                // Values 0 and 1 skip it.
                ctx.Z = ctx.R0 == 1; ctx.C = ctx.R0 >= 1;
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 0, 3);
                    ctx.R1 = 135225564;
                    // For a byte value v ≥ 2, the word at 135225564 + 4v is shifted left by 16 and
                    // added to the word at sp+20, the second word of the product. For example, v =
                    // 3 reads base+12.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, 1752197232);
                    ctx.R1 = ctx.R1 << 16;
                    ctx.R0 = Loads.Word(ctx.R6 + 4, 1617977456);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Write32(ctx.R6 + 4, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                ctx.R4 = ctx.R9;
                // Clears the byte at R8+339 with R9, which is zero, whether or not the adjustment
                // ran. R2 still points at that byte because neither branch changed R2.
                Write8(ctx.R2, (byte)ctx.R4);
                ctx.R4 = 158;
                ctx.R4 = ctx.R4 << 1;
                ctx.R4 = ctx.R4 + ctx.R8;
                // R4 = R8+316, from 158 shifted left once, addresses a fixed-point word. Its value
                // before the subtraction is kept in R7 for the two threshold tests.
                ctx.R7 = Loads.Word(ctx.R4, 472980529);
                ctx.R0 = ctx.R13 + 24;
                ctx.R1 = ctx.R6;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693427;
                // FixedPoint_SetFromS48_16 reads the product at sp+16 and writes one word at
                // sp+24. R2 then takes that word as the amount to subtract.
                Funcs.FixedPoint_SetFromS48_16(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693426)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = Loads.Word(ctx.R13 + 24, 473504825);
                ctx.R0 = ctx.R13 + 28;
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693437;
                // FixedPoint_Subtract receives R0 = sp+28 as its output, R1 = the old value from
                // R7 and R2 = the converted amount. The word at sp+28 is then stored back at
                // R8+316.
                Funcs.FixedPoint_Subtract(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693436)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 28, 637609473);
                Write32(ctx.R4, ctx.R0);
                // R6 = 1 makes L_ShowMessage call PlaySoundEffect if a message is shown. The
                // count-2 and count-3 cases in the zero branch set it back to 0.
                ctx.R6 = 1;
                ctx.R0 = ctx.R7;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693449;
                // Converts the old value to an integer. The message word at 135255444 is loaded
                // into R9 only when the old integer is above 19 and the new value at R8+316,
                // converted the same way, is 19 or less. Example: old 20 and new 18 loads it,
                // while old 19 does not.
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693448)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R0 - 19) < 0; ctx.Z = ctx.R0 == 19; ctx.C = ctx.R0 >= 19; ctx.V = (int)((ctx.R0 ^ 19) & (ctx.R0 ^ (ctx.R0 - 19))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 4177524991);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693459;
                    Funcs.FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693458)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R0 - 19) < 0; ctx.Z = ctx.R0 == 19; ctx.V = (int)((ctx.R0 ^ 19) & (ctx.R0 ^ (ctx.R0 - 19))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        ctx.R0 = 135255444;
                        ctx.R0 = Loads.Word(ctx.R0, 473439288);
                        ctx.R9 = ctx.R0;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R7;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693475;
                // Same crossing test at 9, with the message word at 135255480. Both tests can fire
                // on one pass, and because this one runs second its word replaces the first: old
                // 25 and new 7 ends with this message in R9.
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693474)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)(ctx.R0 - 9) < 0; ctx.Z = ctx.R0 == 9; ctx.V = (int)((ctx.R0 ^ 9) & (ctx.R0 ^ (ctx.R0 - 9))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    ctx.R0 = 158;
                    {
                        uint shifted = ctx.R0 << 1;
                        ctx.N = (int)shifted < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R0 & 0x80000000) != 0; ctx.R0 = shifted;
                    }
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Loads.Word(ctx.R0, 4176476399);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693491;
                    Funcs.FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693490)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R0 - 9) < 0; ctx.Z = ctx.R0 == 9; ctx.V = (int)((ctx.R0 ^ 9) & (ctx.R0 ^ (ctx.R0 - 9))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        ctx.R0 = 135255480;
                        ctx.R0 = Loads.Word(ctx.R0, 614343838);
                        ctx.R9 = ctx.R0;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                ctx.R4 = 158;
                {
                    uint shifted = ctx.R4 << 1;
                    ctx.N = (int)shifted < 0; ctx.Z = shifted == 0; ctx.C = (ctx.R4 & 0x80000000) != 0; ctx.R4 = shifted;
                }
                ctx.R4 = ctx.R4 + ctx.R8;
                // Third pass over R8+316. If the value converts to integer zero, the stored word
                // is replaced by the result of IntToFixedPoint(0), written at sp+32, so the field
                // then holds exactly the fixed-point form of zero.
                ctx.R0 = Loads.Word(ctx.R4, 4175755492);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693513;
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693512)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 32;
                    ctx.R1 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693525;
                    // IntToFixedPoint receives the output address sp+32 in R0 and the integer 0 in
                    // R1. The word it writes is then stored at R8+316 through R4.
                    Funcs.IntToFixedPoint(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693524)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 32, 1746954272);
                    Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 4175034585);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693535;
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693534)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                // With V false, N != V means the converted integer is negative. The stored word is
                // then replaced by IntToFixedPoint(0), written at sp+36, which clamps the field at
                // zero.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13 + 36;
                    ctx.R1 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693547;
                    Funcs.IntToFixedPoint(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693546)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 36, 1746954272);
                    Write32(ctx.R4, ctx.R0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 4174313678);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693557;
                Funcs.FixedPointToInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693556)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                // Final conversion of the field. Zero enters the long block that calls helpers,
                // raises a global count and may pick another message. A non-zero value skips that
                // block, clears the count, and goes to L_ShowMessage.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693565;
                    // sub_805E804 is called with R0 still 0 from the conversion result.
                    Funcs.sub_805E804(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693564)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693571;
                    Funcs.sub_80444F4_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693570)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693577;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693576)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693583;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693582)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693593;
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693597;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693596)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693607;
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    // R3 keeps the address 33797144 and R2 the offset 1657 across the branch. The
                    // byte at base+1657 is raised by one only while it is 9 or less, so it stops
                    // at 10.
                    ctx.R3 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R3, 411113601);
                    ctx.R2 = 1657;
                    ctx.R1 = ctx.R0 + ctx.R2;
                    ctx.R0 = Read8(ctx.R1, 3623999489);
                    ctx.Z = ctx.R0 == 9; ctx.C = ctx.R0 >= 9;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = ctx.R0 + 1;
                        Write8(ctx.R1, (byte)ctx.R0);
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R3, 2013427714);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // The byte is re-read into R2 after the possible increment. A stored 0 is
                    // therefore 1 here and selects the first of the three messages.
                    ctx.R2 = Read8(ctx.R0, 3506622722);
                    ctx.Z = ctx.R2 == 1;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // R2 == 1 loads the message word at 135255516 into R9 and leaves R6 as set
                        // earlier, so the sound plays.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                        ctx.R0 = 135255516;
                        ctx.R0 = Loads.Word(ctx.R0, 704784898);
                        ctx.R9 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 == 2;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // R2 == 2 and R2 == 3 each load their own message word and clear R6, so
                        // L_ShowMessage skips PlaySoundEffect for them. Values 4 to 10 keep
                        // whatever R9 the threshold tests set.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 135255560;
                        ctx.R0 = Loads.Word(ctx.R0, 637543936);
                        ctx.R9 = ctx.R0;
                        ctx.R6 = 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R2 == 3;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R0 = 135255592;
                        ctx.R0 = Loads.Word(ctx.R0, 637543936);
                        ctx.R9 = ctx.R0;
                        ctx.R6 = 0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693673;
                    // TrySendImmobilizeSleepEndMsg receives the entity as both R0 and R1. The same
                    // call comes before the damage call in most timed stages below.
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693672)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R3 = 529;
                    ctx.R0 = ctx.R5;
                    ctx.C = false; ctx.V = false;
                    ctx.R1 = 1;
                    ctx.R2 = 14;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693685;
                    // DealDamageToEntity_Async(entity, 1, 14, 529), with all four arguments in
                    // registers and none on the stack.
                    Funcs.DealDamageToEntity_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693684)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 1, 0);
                    // Writes 1 to the byte at R8+326, the byte cleared to 0 at the start of the
                    // method.
                    ctx.R1 = 163;
                    {
                        uint shifted = ctx.R1 << 1;
                        ctx.C = (ctx.R1 & 0x80000000) != 0; ctx.R1 = shifted;
                    }
                    ctx.R1 = ctx.R1 + ctx.R8;
                    ctx.R0 = 1;
                    ctx.N = false; ctx.Z = false;
                    Write8(ctx.R1, (byte)ctx.R0);
                    // R4 still addresses R8+316 because it is callee-saved. If the field still
                    // converts to zero, the message is shown. Otherwise the method jumps to
                    // L_AfterMessage without showing anything.
                    ctx.R0 = Loads.Word(ctx.R4, 4169595014);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693701;
                    Funcs.FixedPointToInt(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693700)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_ShowMessage;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_AfterMessage;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Non-zero path: clears the byte at base+1657, the count that the zero path
                // raises, and then falls into L_ShowMessage.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 = 1657;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0;
                Write8(ctx.R0, (byte)ctx.R1);
            // R9 holds the chosen message word, or zero, in which case nothing is shown. Otherwise
            // PlaySoundEffect(339) runs first if R6 is non-zero, then the message is logged for
            // the entity, and DungeonWaitFrames_Async(30, 50) follows.
            L_ShowMessage:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R9;
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)ctx.R6 < 0; ctx.Z = ctx.R6 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R0 = 339;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693793;
                        Funcs.PlaySoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693792)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    ctx.R1 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693801;
                    // LogMessageByIdWithPopupCheckUser_Async receives R0 = entity and R1 = the
                    // message word from R9.
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693800)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 30;
                    ctx.R1 = 50;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693809;
                    Funcs.DungeonWaitFrames_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693808)) return;
                }
            // Every path out of the first section joins here. The entity and floor guards run
            // again before the next stage.
            L_AfterMessage:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693815;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693814)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134693827;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693826)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // Reads the byte at the base pointer plus 57958. Any non-zero value skips the
                // GetApparentWeather and MonsterIsType stage and goes straight to the random roll.
                ctx.R0 = 33797144;
                ctx.R0 = Loads.Word(ctx.R0, 415242432);
                ctx.R3 = 57958;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Read8(ctx.R0, 3511931219);
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693855;
                    // The low byte of GetApparentWeather is compared with 5. On a match the second
                    // query never runs: a non-zero MonsterIsType(entity, 6) goes straight to
                    // L_AfterWeather, and a zero result deals damage and then also goes there.
                    Funcs.GetApparentWeather(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693854)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.Z = ctx.R0 == 5;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R1 = 6;
                        ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693871;
                        Funcs.MonsterIsType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693870)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterWeather;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                        // Damage arguments are R1 = the signed halfword at 135221134, R2 = 18 and
                        // R3 = 136 shifted left by 2, which is 544. The other damage case of this
                        // stage uses the same four values.
                        ctx.R0 = 135221134;
                        ctx.R4 = 0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 10158235);
                        ctx.R3 = 136;
                        ctx.R3 = ctx.R3 << 2;
                        ctx.R0 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 18;
                        ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693895;
                        Funcs.DealDamageToEntity_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693894)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_AfterWeather;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693923;
                    // Reached only when the first result was not 5. GetApparentWeather is called
                    // again, and its low byte is compared with 2.
                    Funcs.GetApparentWeather(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693922)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.Z = ctx.R0 == 2;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R1 = 9;
                        ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134693939;
                        // For a result of 2, MonsterIsType is tried with 9, then 13, then 17. The
                        // first non-zero answer ends the chain, and damage is dealt only when all
                        // three return zero.
                        Funcs.MonsterIsType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693938)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.C = false; ctx.V = false;
                            ctx.R1 = 13;
                            ctx.N = false; ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134693953;
                            Funcs.MonsterIsType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693952)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.C = false; ctx.V = false;
                                ctx.R1 = 17;
                                ctx.N = false; ctx.Z = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134693967;
                                Funcs.MonsterIsType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693966)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                                    ctx.R0 = 135221134;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 10158235);
                                    ctx.R3 = 136;
                                    ctx.R3 = ctx.R3 << 2;
                                    ctx.R0 = ctx.R5;
                                    ctx.C = false; ctx.V = false;
                                    ctx.R2 = 18;
                                    ctx.N = false; ctx.Z = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134693991;
                                    Funcs.DealDamageToEntity_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693990)) return;
                                }
                            }
                        }
                    }
                // Reached from every outcome of the block above, whether or not damage was dealt,
                // and the guards run in each case.
                L_AfterWeather:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134693997;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134693996)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694009;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694008)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The random value is drawn before the ability check. DungeonRandInt is therefore
                // called once on every pass that reaches this point, whether or not the ability is
                // active and the value is used.
                ctx.R0 = 100;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694023;
                Funcs.DungeonRandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694022)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R4 = ctx.R0;
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 33;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694033;
                // AbilityIsActive(entity, 33). R4 keeps the random value across this call.
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694032)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 135220748;
                    ctx.R3 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3659258395);
                    // Signed compare of the random value with the halfword at 135220748. Only a
                    // smaller random value continues, as in the earlier table check.
                    ctx.N = (int)(ctx.R4 - ctx.R0) < 0; ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134694055;
                        // MonsterHasNegativeStatus must return a non-zero low byte for the action
                        // display, the guards and sub_8079F20 to run.
                        Funcs.MonsterHasNegativeStatus(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694054)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134694067;
                            Funcs.DisplayActions_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694066)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134694073;
                            Funcs.EntityIsValid(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694072)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_Exit;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134694085;
                            Funcs.IsFloorOver(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694084)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L_Exit;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R1 = ctx.R5;
                            ctx.C = false; ctx.V = false;
                            ctx.R2 = 1;
                            ctx.R3 = 0;
                            ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134694105;
                            // sub_8079F20 receives R0 = R1 = entity, R2 = 1 and R3 = 0.
                            Funcs.sub_8079F20(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694104)) return;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 11;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694113;
                // AbilityIsActive(entity, 11) gates a counter stage. This check runs whatever
                // happened in the previous ability stage.
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694112)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 3, 4, 2, 3);
                    // R2 = R8+275 addresses a byte counter raised by one on each pass with the
                    // ability. The incremented byte is re-read before the compare.
                    ctx.R2 = 275;
                    ctx.R2 = ctx.R2 + ctx.R8;
                    ctx.R0 = Read8(ctx.R2, 1880125456);
                    ctx.R0 = ctx.R0 + 1;
                    Write8(ctx.R2, (byte)ctx.R0);
                    ctx.R1 = Read8(ctx.R2, 603988992);
                    ctx.R0 = 135221040;
                    ctx.R4 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 3674725127);
                    // The counter is compared, signed, with the halfword at 135221040. Below that
                    // limit nothing more happens. At or past it, the counter is cleared and
                    // BoostSpeed(entity, entity, 127, 0) is called, so with a limit L the first
                    // call comes on the L-th pass after a reset.
                    ctx.N = (int)(ctx.R1 - ctx.R0) < 0; ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R0 = 0;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 127;
                        ctx.R3 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134694157;
                        Funcs.BoostSpeed(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694156)) return;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 168;
                // The byte at R8+168 equal to 4 runs the action display, the guards and
                // sub_80420B8(entity). Any other value skips all of them.
                ctx.R0 = Read8(ctx.R0, 3507671314);
                ctx.Z = ctx.R0 == 4; ctx.C = ctx.R0 >= 4; ctx.V = (int)((ctx.R0 ^ 4) & (ctx.R0 ^ (ctx.R0 - 4))) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694173;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694172)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694179;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694178)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694191;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694190)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694205;
                    // sub_80420B8 receives only the entity. Its result is not read before the next
                    // stage.
                    Funcs.sub_80420B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694204)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                // R6 = R8+172 is kept so the byte can be read again after this stage. This first
                // branch handles the value 1.
                ctx.R0 = ctx.R0 + 172;
                ctx.R1 = Read8(ctx.R0, 687941889);
                ctx.R6 = ctx.R0;
                ctx.Z = ctx.R1 == 1;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 174;
                    // Countdown used by each timed stage below. A timer of zero triggers the
                    // effect at once. A non-zero timer is decremented and stored, and only
                    // reaching zero triggers the effect; any other result jumps past it. Example:
                    // 3 becomes 2 and skips, while 1 becomes 0 and triggers.
                    ctx.R0 = Read8(ctx.R4, 3489976324);
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterStatus172Damage;
                        }
                    }
                    // Effect for value 1, in this order: action display and guards, then the timer
                    // reload, then TrySendImmobilizeSleepEndMsg, then the damage call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694243;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694242)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694249;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694248)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694261;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694260)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                    ctx.R0 = 135221042;
                    // The timer at R8+174 is reloaded with the low byte of the halfword at
                    // 135221042.
                    ctx.R0 = Loads.Halfword(ctx.R0, 472390696);
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694283;
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694282)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 0, 2);
                    ctx.R0 = 135221104;
                    ctx.R2 = 0;
                    // Damage arguments are R1 = the signed halfword at 135221104, R2 = 1 and R3 =
                    // 130 shifted left by 2, which is 520.
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 10158235);
                    ctx.R3 = 130;
                    ctx.R3 = ctx.R3 << 2;
                    ctx.R0 = ctx.R5;
                    ctx.C = false; ctx.V = false;
                    ctx.R2 = 1;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694301;
                    Funcs.DealDamageToEntity_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694300)) return;
                // Reached after the damage or straight from a countdown that is still running, and
                // the guards run in both cases.
                L_AfterStatus172Damage:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694307;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694306)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694319;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694318)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The byte at R8+172 is read again through R6 instead of reusing R1, so a value
                // changed during the value-1 stage is seen here.
                ctx.R0 = Read8(ctx.R6, 3509965109);
                ctx.Z = ctx.R0 == 2;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 174;
                    ctx.R0 = Read8(ctx.R4, 3489976324);
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterStatusDamage;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694359;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694358)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694365;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694364)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694377;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694376)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Value 2 uses the same timer at R8+174, reloaded from the halfword at
                    // 135221044, and loads its damage amount before jumping to the shared damage
                    // call.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                    ctx.R0 = 135221044;
                    ctx.R0 = Loads.Halfword(ctx.R0, 472390696);
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694399;
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694398)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 0, 2);
                    ctx.R0 = 135221106;
                    ctx.R3 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_DealStatusDamage;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Values other than 2 and 3 skip to L_CheckStatus176. Value 3 runs the timer at
                // R8+174 through R2.
                ctx.Z = ctx.R0 == 3;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckStatus176;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = ctx.R8;
                ctx.R2 = ctx.R2 + 174;
                ctx.R0 = Read8(ctx.R2, 3489976324);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Write8(ctx.R2, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_AfterStatusDamage;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 175;
                // The byte at R8+175 is a step counter. It is stored back plus one only while it
                // is 28 or less, so it stops at 29, and R4 keeps the value read before the
                // increment.
                ctx.R4 = Read8(ctx.R1, 3623999489);
                ctx.Z = ctx.R4 == 28; ctx.C = ctx.R4 >= 28;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = ctx.R4 + 1;
                    Write8(ctx.R1, (byte)ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                ctx.R0 = 135221046;
                // Unlike values 1 and 2, value 3 reloads the timer here, before the action display
                // and guards.
                ctx.R0 = Loads.Halfword(ctx.R0, 740043804);
                Write8(ctx.R2, (byte)ctx.R0);
                // An R4 above 28 becomes 29, so the table index runs from 0 to 29. Example: a
                // stored 5 becomes 6 in memory while index 5 is used, and a stored 29 or more uses
                // index 29.
                ctx.N = (int)(ctx.R4 - 28) < 0; ctx.Z = ctx.R4 == 28; ctx.C = ctx.R4 >= 28; ctx.V = (int)((ctx.R4 ^ 28) & (ctx.R4 ^ (ctx.R4 - 28))) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 29;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694497;
                Funcs.DisplayActions_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694496)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694503;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694502)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694515;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694514)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R5;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694531;
                Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694530)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
                ctx.R1 = 135221192;
                // The value-3 damage amount is the signed halfword at 135221192 + 2*R4, so index
                // 29 reads base+58.
                ctx.R0 = ctx.R4 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 472390696);
            // Shared damage call for values 2 and 3. R1 comes from whichever path arrives, R2 = 3
            // and R3 = 522.
            L_DealStatusDamage:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R3 = 522;
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 3;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694551;
                Funcs.DealDamageToEntity_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694550)) return;
            // Reached after that damage or while a countdown is still running. A value-1 pass
            // reaches L_CheckStatus176 through the value tests instead.
            L_AfterStatusDamage:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694557;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694556)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694569;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694568)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R10 = R8+176 stays set for the byte test in the R8+208 stage. Values 7, 4 and 5 of
            // this byte share the countdown timer at R8+185.
            L_CheckStatus176:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 176;
                ctx.R1 = Read8(ctx.R0, 688335111);
                ctx.R10 = ctx.R0;
                ctx.Z = ctx.R1 == 7;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 185;
                    // Value 7 runs the countdown on R8+185. While it is still running, the method
                    // goes to L_AfterStatus176Damage.
                    ctx.R0 = Read8(ctx.R4, 3489976324);
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterStatus176Damage;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694615;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694614)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694621;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694620)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694633;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694632)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                    ctx.R0 = 135221048;
                    ctx.R0 = Loads.Halfword(ctx.R0, 472390696);
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694655;
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694654)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R0 = ctx.R0 + 180;
                    // For value 7, sub_8041C4C receives the entity and the word at R8+180 before
                    // the damage arguments are set.
                    ctx.R1 = Loads.Word(ctx.R0, 4157470669);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694667;
                    Funcs.sub_8041C4C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694666)) return;
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                    ctx.R0 = 135221108;
                    ctx.R2 = 0;
                    // Value-7 damage uses the signed halfword at 135221108, R2 = 2 and R3 = 521,
                    // then jumps to the shared call.
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 472390696);
                    ctx.R3 = 521;
                    ctx.R0 = ctx.R5;
                    ctx.C = false; ctx.V = false;
                    ctx.R2 = 2;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_DealStatus176Damage;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R1 still holds the byte read from R8+176, because the value-7 path did not
                // change it when it did not match.
                ctx.Z = ctx.R1 == 4;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckHealStatus176;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R4 = ctx.R8;
                ctx.R4 = ctx.R4 + 185;
                ctx.R0 = Read8(ctx.R4, 3489976324);
                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_AfterStatus176Damage;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694735;
                Funcs.DisplayActions_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694734)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694741;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694740)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694753;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694752)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 2, 1);
                ctx.R0 = 135221050;
                ctx.R0 = Loads.Halfword(ctx.R0, 472390696);
                Write8(ctx.R4, (byte)ctx.R0);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R5;
                ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694775;
                Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694774)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
                ctx.R0 = 135221110;
                ctx.R3 = 0;
                // Value-4 damage uses the signed halfword at 135221110, R2 = 5 and R3 = 523, and
                // falls straight into the shared call.
                ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 472390696);
                ctx.R3 = 523;
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 5;
                ctx.N = false; ctx.Z = false;
            // Shared damage call for values 7 and 4. R0–R3 were all set by the path that arrives
            // here.
            L_DealStatus176Damage:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694791;
                Funcs.DealDamageToEntity_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694790)) return;
            L_AfterStatus176Damage:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694797;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694796)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134694809;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694808)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Values 7 and 4 jump past the value-5 heal to L_CheckStatus200.
                goto L_CheckStatus200;
            L_CheckHealStatus176:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Value 5 runs the same countdown on R8+185. While it is still running, the method
                // goes straight to L_CheckStatus200.
                ctx.Z = ctx.R1 == 5;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 185;
                    ctx.R0 = Read8(ctx.R4, 3489976324);
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        Write8(ctx.R4, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_CheckStatus200;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694863;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694862)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694869;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694868)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694881;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694880)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 3, 3, 2);
                    ctx.R0 = 135221052;
                    ctx.R0 = Loads.Halfword(ctx.R0, 1211779130);
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = 135221170;
                    ctx.R4 = 0;
                    // HealTargetHP receives R0 = R1 = entity, R2 = the signed halfword at
                    // 135221170, R3 = 0, and a fifth argument of 1 stored at sp.
                    ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 2415955968);
                    ctx.R0 = 1;
                    Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.C = false; ctx.V = false;
                    ctx.R3 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694915;
                    Funcs.HealTargetHP(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694914)) return;
                }
            // The byte at R8+200 equal to 1 runs a countdown on R8+204.
            L_CheckStatus200:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 200;
                ctx.R0 = Read8(ctx.R0, 3510554942);
                ctx.Z = ctx.R0 == 1;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = ctx.R8;
                    ctx.R2 = ctx.R2 + 204;
                    ctx.R0 = Read8(ctx.R2, 3489976324);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R0 - 1;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterStatus200Damage;
                        }
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R8;
                    ctx.R3 = 16;
                    // The damage amount is a quarter of the signed halfword at R8+16, rounded
                    // toward zero. Negative values get 3 added before the arithmetic shift by 2.
                    // Example: 10 gives 2, and -5 becomes -2 and then -1.
                    ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 3657488896);
                    ctx.N = (int)ctx.R1 < 0; ctx.V = false;
                    if (ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = ctx.R1 + 3;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = (uint)((int)ctx.R1 >> 2);
                    ctx.Z = ctx.R4 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // A quotient of zero, for example from 3 or -3, is raised to 1. Negative
                        // quotients are passed on unchanged.
                        ctx.R4 = 1;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 2, 1);
                    ctx.R0 = 135221054;
                    // Timer reload from the halfword at 135221054, done before the action display
                    // and guards.
                    ctx.R0 = Loads.Halfword(ctx.R0, 536879104);
                    Write8(ctx.R2, (byte)ctx.R0);
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694977;
                    Funcs.DisplayActions_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694976)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694983;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694982)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134694995;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134694994)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695011;
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695010)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R3 = 131;
                    ctx.R3 = ctx.R3 << 2;
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R4;
                    ctx.C = false; ctx.V = false;
                    ctx.R2 = 7;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695025;
                    // DealDamageToEntity_Async(entity, R4, 7, 524), where 524 is 131 shifted left
                    // by 2.
                    Funcs.DealDamageToEntity_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695024)) return;
                L_AfterStatus200Damage:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695031;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695030)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695043;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695042)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_Exit;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R3 = ctx.R8;
                ctx.R3 = ctx.R3 + 208;
                ctx.R4 = Read8(ctx.R3, 738274305);
                // R9 takes the byte at R8+208. Only the value 1 continues past the next test, so
                // R9 is 1 when it is later used as the heal's fifth argument.
                ctx.R9 = ctx.R4;
                ctx.Z = ctx.R4 == 1;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckStatus253;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = ctx.R8;
                // Countdown on the byte at R8+218. While it is still running, the method goes to
                // L_AfterStatus208.
                ctx.R2 = ctx.R2 + 218;
                ctx.R0 = Read8(ctx.R2, 3489976324);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 - 1;
                    Write8(ctx.R2, (byte)ctx.R0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_AfterStatus208;
                    }
                }
                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(7, 4, 5, 5, 5);
                ctx.R0 = 135221172;
                ctx.R1 = 0;
                // R6 = the signed halfword at 135221172 is the amount for the damage and heal
                // below. R6 is callee-saved, so it survives the calls.
                ctx.R6 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 1744922625);
                ctx.R0 = 33797144;
                ctx.R1 = Loads.Word(ctx.R0, 819474648);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 216;
                ctx.R0 = Read8(ctx.R0, 1275743242);
                ctx.R0 = ctx.R0 << 2;
                ctx.R4 = 79308;
                ctx.R1 = ctx.R1 + ctx.R4;
                ctx.R1 = ctx.R1 + ctx.R0;
                // R4 is loaded from a word array at the base pointer plus 79308, indexed by the
                // byte at R8+216 times 4. For example, index 2 reads base+79316.
                ctx.R4 = Loads.Word(ctx.R1, 2281736192);
                ctx.R0 = 135221056;
                ctx.R0 = Loads.Halfword(ctx.R0, 738208768);
                // The timer at R8+218 is reloaded from the halfword at 135221056 before the
                // pointer test, so both early exits below still leave it reset.
                Write8(ctx.R2, (byte)ctx.R0);
                ctx.Z = ctx.R4 == 0;
                // A zero R4 clears the byte at R8+208 through R3, writing R4, which is zero, and
                // skips the rest of the stage.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Write8(ctx.R3, (byte)ctx.R4);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_AfterStatus208;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R4 + 112, 1178682945);
                ctx.R0 = ctx.R0 + 152;
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 212;
                // Compares the word at (word at R4+112)+152 with the word at R8+212. Any
                // difference clears the byte at R8+208 and skips the rest of the stage.
                ctx.R2 = Loads.Word(ctx.R0, 1115832962);
                ctx.R0 = Loads.Word(ctx.R1, 3489845250);
                ctx.Z = ctx.R2 == ctx.R0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = 0;
                    Write8(ctx.R3, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_AfterStatus208;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.C = false; ctx.V = false;
                ctx.R1 = 58;
                ctx.N = false; ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695183;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695182)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // R7 keeps the low byte of AbilityIsActive(entity, 58). It later decides whether
                // the R4 entity is damaged or healed.
                ctx.R7 = ctx.R0 >> 24;
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695193;
                Funcs.sub_80444F4_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695192)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695199;
                Funcs.DisplayActions_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695198)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695205;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695204)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695219;
                // The R4 entity is checked with EntityIsValid as well, and a zero result exits the
                // method.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695218)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695231;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695230)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R10;
                // If the byte at R8+176, read through R10, is 1, both the damage and the heal are
                // skipped.
                ctx.R0 = Read8(ctx.R1, 3491942434);
                ctx.Z = ctx.R0 == 1;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695255;
                    Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695254)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                    ctx.R3 = 525;
                    ctx.R0 = ctx.R5;
                    ctx.R1 = ctx.R6;
                    ctx.C = false; ctx.V = false;
                    ctx.R2 = 9;
                    ctx.N = false; ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695267;
                    // DealDamageToEntity_Async(entity, R6, 9, 525).
                    Funcs.DealDamageToEntity_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695266)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // If R7 is non-zero, the R4 entity gets TrySendImmobilizeSleepEndMsg and
                    // damage with (R4, R6, 13, 506), where 506 is 253 shifted left once. Otherwise
                    // it is healed by R6.
                    ctx.Z = ctx.R7 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R4;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695279;
                        Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695278)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R3 = 253;
                        ctx.R3 = ctx.R3 << 1;
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R6;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 13;
                        ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695293;
                        Funcs.DealDamageToEntity_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695292)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_AfterStatus208;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R2 = ctx.R9;
                    // The fifth HealTargetHP argument at sp is R9, which is 1 on this path, so the
                    // call is HealTargetHP(R4, R4, R6, 0, 1).
                    Write32(ctx.R13, ctx.R2);
                    ctx.R0 = ctx.R4;
                    ctx.R1 = ctx.R4;
                    ctx.R2 = ctx.R6;
                    ctx.C = false; ctx.V = false;
                    ctx.R3 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695317;
                    Funcs.HealTargetHP(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695316)) return;
                }
            // Guards for every way out of the R8+208 stage, including the early clears.
            L_AfterStatus208:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695323;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695322)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695335;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695334)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_Exit;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            L_CheckStatus253:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R4 = ctx.R8;
                ctx.R4 = ctx.R4 + 253;
                // If the byte at R8+253 is non-zero, sub_80838EC receives its address and the byte
                // is read again. The message and damage run only if it is now zero.
                ctx.R0 = Read8(ctx.R4, 3494301766);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695359;
                    Funcs.sub_80838EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695358)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R4, 3510686016);
                    ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695371;
                        Funcs.DisplayActions_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695370)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695377;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695376)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695389;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695388)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742824;
                        ctx.R1 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695407;
                        // SubstitutePlaceholderStringTags receives R0 = 33742824, R1 = entity and
                        // R2 = 0, before the message whose word is at 135260976 is logged.
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695406)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                        ctx.R0 = 135260976;
                        ctx.R1 = Loads.Word(ctx.R0, 4158519261);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695417;
                        Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695416)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R5;
                        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695425;
                        Funcs.TrySendImmobilizeSleepEndMsg(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695424)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R0 = ctx.R8;
                        ctx.R0 = ctx.R0 + 196;
                        // If the byte at R8+196 is 7, a second message, with the word at
                        // 135268188, is logged and the damage is skipped. Other values deal 9999
                        // damage with R2 = 11 and R3 = 526.
                        ctx.R0 = Read8(ctx.R0, 3507278092);
                        ctx.Z = ctx.R0 == 7;
                        if (ctx.Z) {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                            ctx.R0 = 135268188;
                            ctx.R1 = Loads.Word(ctx.R0, 4158519261);
                            ctx.R0 = ctx.R5;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134695445;
                            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695444)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_AfterStatus253Damage;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                        ctx.R1 = 9999;
                        ctx.R3 = 526;
                        ctx.R0 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R2 = 11;
                        ctx.N = false; ctx.Z = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695473;
                        Funcs.DealDamageToEntity_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695472)) return;
                    L_AfterStatus253Damage:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695479;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695478)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695489;
                        Funcs.IsFloorOver(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695488)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_Exit;
                        }
                    }
                }
                // R7 = R8+192 stays set for the rest of the method. A byte value of 1 here runs
                // this stage, which passes R8+193 to sub_80838EC and continues only if that byte
                // is zero afterwards.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 192;
                ctx.R1 = Read8(ctx.R0, 687941889);
                ctx.R7 = ctx.R0;
                ctx.Z = ctx.R1 == 1;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R4 = ctx.R8;
                    ctx.R4 = ctx.R4 + 193;
                    ctx.R0 = ctx.R4;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695517;
                    Funcs.sub_80838EC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695516)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R4, 3510161720);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        // The byte at R8+192 is cleared with R0, which holds the zero just read
                        // from R8+193.
                        Write8(ctx.R7, (byte)ctx.R0);
                        ctx.R0 = ctx.R5;
                        ctx.C = false; ctx.V = false;
                        ctx.R1 = 0;
                        ctx.N = false; ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695533;
                        // Three checks must all return zero in their low bytes:
                        // CheckVariousStatuses2(entity, 0), then CannotAttack(entity, 0), then
                        // CheckVariousStatuses(entity). The byte from the last one, held in R6, is
                        // later passed as a stack argument.
                        Funcs.CheckVariousStatuses2(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695532)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.C = false; ctx.V = false;
                            ctx.R1 = 0;
                            ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134695547;
                            Funcs.CannotAttack(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695546)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134695559;
                                Funcs.CheckVariousStatuses(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695558)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R6 = ctx.R0 >> 24;
                                ctx.Z = ctx.R6 == 0; ctx.C = true; ctx.V = false;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0;
                                    ctx.N = false; ctx.Z = true;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134695573;
                                    Funcs.DisplayActions_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695572)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                    // R4 = sp+40 is the local buffer that InitPokemonMove fills,
                                    // with 357 as its second argument.
                                    ctx.R4 = ctx.R13 + 40;
                                    ctx.R1 = 357;
                                    ctx.R0 = ctx.R4;
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134695583;
                                    Funcs.InitPokemonMove(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695582)) return;
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 2, 1);
                                    ctx.R0 = Read8(ctx.R4, 1124614920);
                                    ctx.R1 = 16;
                                    // Sets bit 4, value 16, in the first byte of the buffer and
                                    // keeps its other bits.
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Write8(ctx.R4, (byte)ctx.R0);
                                    // Stack arguments: sp holds R6, which is zero, and sp+4 holds
                                    // the buffer address. The call is therefore
                                    // TryUseChosenMove(entity, 0, 0, 0, 0, buffer).
                                    Write32(ctx.R13, ctx.R6);
                                    Write32(ctx.R13 + 4, ctx.R4);
                                    ctx.R0 = ctx.R5;
                                    ctx.C = false; ctx.V = false;
                                    ctx.R1 = 0;
                                    ctx.R2 = 0;
                                    ctx.R3 = 0;
                                    ctx.N = false; ctx.Z = true;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134695607;
                                    Funcs.TryUseChosenMove(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695606)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R5;
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134695613;
                                    Funcs.EntityIsValid(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695612)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_Exit;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134695623;
                                    Funcs.IsFloorOver(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695622)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    // The IsFloorOver byte goes to R1. Past the test it is zero,
                                    // and that zero is stored as a full word at R8+160.
                                    ctx.R1 = ctx.R0 >> 24;
                                    ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0; ctx.C = true; ctx.V = false;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto L_Exit;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                    ctx.R0 = ctx.R8;
                                    ctx.R0 = ctx.R0 + 160;
                                    Write32(ctx.R0, ctx.R1);
                                }
                            }
                        }
                    }
                }
                // The last stage runs only if EntityIsValid returns non-zero and IsFloorOver
                // returns zero. Unlike the earlier guards, failing them does not jump to L_Exit
                // early; the block is simply skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134695643;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695642)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134695653;
                    Funcs.IsFloorOver(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695652)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // If the byte at R8+192, read through R7, is 12, a countdown through
                        // sub_80838EC runs on R8+193, as in the value-1 stage above.
                        ctx.R0 = Read8(ctx.R7, 3507933462);
                        ctx.Z = ctx.R0 == 12;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R4 = ctx.R8;
                            ctx.R4 = ctx.R4 + 193;
                            ctx.R0 = ctx.R4;
                            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134695675;
                            Funcs.sub_80838EC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695674)) return;
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Read8(ctx.R4, 3507409166);
                            ctx.Z = ctx.R0 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 2, 1, 0);
                                // R0 is zero here, so this clears both the byte at R8+192 and the
                                // byte at R8+330, which is 165 shifted left once.
                                Write8(ctx.R7, (byte)ctx.R0);
                                ctx.R1 = 165;
                                ctx.R1 = ctx.R1 << 1;
                                ctx.R1 = ctx.R1 + ctx.R8;
                                Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R0 = 33742744;
                                ctx.R1 = ctx.R5;
                                ctx.C = false; ctx.V = false;
                                ctx.R2 = 0;
                                ctx.N = false; ctx.Z = true;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134695701;
                                // SubstitutePlaceholderStringTags(33742744, entity, 0) runs, and
                                // then the message with the word at 135244760 is logged for the
                                // entity.
                                Funcs.SubstitutePlaceholderStringTags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695700)) return;
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                                ctx.R0 = 135244760;
                                ctx.R1 = Loads.Word(ctx.R0, 4158519261);
                                ctx.R0 = ctx.R5;
                                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134695711;
                                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695710)) return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = false; ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134695717;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695716)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134695727;
                            // This last IsFloorOver result is not tested, and execution reaches
                            // L_Exit either way.
                            Funcs.IsFloorOver(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134695726)) return;
                        }
                    }
                }
            // Every normal path ends here, including each guard exit. Returns taken during
            // unwinding never reach this point.
            L_Exit:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Drops the 48 bytes of locals, then reads the second save area first, because it
                // lies lower on the stack.
                ctx.R13 = ctx.R13 + 48;
                sp = ctx.R13;
                ctx.R3 = Read32(sp, 1184974497);
                ctx.R4 = Read32(sp + 4, 1184974497);
                ctx.R5 = Read32(sp + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
                // Moves the three saved words back into R8, R9 and R10. R3 is left holding the old
                // R8.
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                sp = ctx.R13;
                // Restores R4–R7 from the first save area and then moves past it.
                ctx.R4 = Read32(sp, 1191200512);
                ctx.R5 = Read32(sp + 4, 1191200512);
                ctx.R6 = Read32(sp + 8, 1191200512);
                ctx.R7 = Read32(sp + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
                sp = ctx.R13;
                // The saved R14 is read into R0, so R0 holds the return target on exit, not a
                // result value.
                ctx.R0 = Read32(sp, 0);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                // JumpCycles is charged with the target and a flag saying whether bit 0 of the
                // target is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A target equal to the entry return address needs no jump, because returning from
                // this method already reaches the caller.
                if ((target & 0xFFFFFFFE) != returnAddress) {
                    // The unsigned subtraction makes this a single range test. Targets from
                    // 134693014 up to 2749 above it throw JumpError naming this method, while
                    // lower targets wrap to large values and pass. The window covers every
                    // call-site address set in R14 above.
                    if ((target & 0xFFFFFFFE) - 134693014 < 2750) throw Recomp.JumpError("DoEndOfTurnEffects_Async", 134695740, target);
                    // Any other target is handed to Recomp.IndirectJump together with the full
                    // context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
