/*
 * Runs one guest routine over the shared RecompContext registers, Memory and the Scheduler cycle
 * counter: it calls sub_801CA08 with 1 and dispatches on the value it returns. A value of 1 runs
 * sub_801AD34, and 2 runs sub_801CBB8 and sets storage state 1. A value of 4, or 3 when
 * sub_801CFB8 returns 0, picks an entry with sub_801CB24, converts it with ItemIdToItem and sets
 * state 14 or 13. Otherwise a value of 3 walks ids 0 to 239, builds a one-word record on the guest
 * stack for each id that sub_801CFE0 accepts, subtracts part of it from a halfword table and
 * passes it to AddHeldItemToInventory, then tidies the inventory and chooses state 1 or 11. Any
 * other value returns at once, and every exit restores R4–R7 and pops the saved return word.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

#pragma warning disable CS0164
#pragma warning disable CS0219
#pragma warning disable CS0162
#pragma warning disable CS0168

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_80186F8(RecompContext ctx) {
                // next_lr keeps the caller's return address with bit 0 cleared; the exit compares
                // the popped target against it to choose between a plain return and an indirect
                // jump.
                var next_lr = ctx.R14 & ~1u;
                // Each block adds the cost of its fetches to Scheduler.Cycles, and once the total
                // reaches NextEvent, pending events are handled before guest state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                var var_8818700 = ctx.R13;
                // Five words go below the incoming R13 in ascending order, R4, R5, R6, R7 and then
                // R14, which is the order the exit pops them back.
                var var_881870C = var_8818700 - 20u;
                Memory.Write32(var_881870C, ctx.R4);
                Memory.Write32(var_881870C + 4u, ctx.R5);
                Memory.Write32(var_881870C + 8u, ctx.R6);
                Memory.Write32(var_881870C + 12u, ctx.R7);
                Memory.Write32(var_881870C + 16u, ctx.R14);
                // The five stores form one burst, so SequentialSaving is credited back instead of
                // charging each word as a separate access.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_881870C, 5);
                ctx.R13 = var_8818700 - 20u;
                // The extra 4 bytes reserve one local word at [R13]; the id walk builds its record
                // there and hands its address to AddHeldItemToInventory.
                ctx.R13 -= 4u;
                var var_8818704 = 1u;
                // Flags are set the way the guest instruction would leave them, even where no
                // later step reads them before they are overwritten.
                ctx.N = ((int)(var_8818704) < 0);
                ctx.Z = (var_8818704) == 0u;
                ctx.R0 = var_8818704;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets a resume address for the call, and the value one below it is what
                // TryResumeAt is asked for if the callee begins an unwind.
                ctx.R14 = 134317827u;
                sub_801CA08(ctx);
                // While unwinding, failing to resume at this point means returning at once without
                // touching more state, so the unwind keeps travelling up the host stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317826u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var var_8818710 = ctx.R0;
                var var_8818708 = 2u;
                // Compares R0 with 2. V is set only when the operands differ in sign and the
                // result's sign differs from R0, so R0 = 2 sets Z and goes to labelCase2.
                var var_881870C_1 = var_8818710 - var_8818708;
                ctx.N = ((int)(var_881870C_1) < 0);
                ctx.Z = (var_881870C_1) == 0u;
                ctx.C = var_8818710 >= var_8818708;
                ctx.V = ((int)((var_8818710 ^ var_8818708) & (var_8818710 ^ var_881870C_1)) < 0);
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto labelCase2;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var var_8818710_1 = ctx.R0;
                var var_8818708_1 = 2u;
                var var_881870C_2 = var_8818710_1 - var_8818708_1;
                ctx.Z = (var_881870C_2) == 0u;
                ctx.C = var_8818710_1 >= var_8818708_1;
                // C set with Z clear is unsigned higher, so R0 = 3 or 4 or anything larger moves
                // on to the compare with 3, while R0 = 0 or 1 takes the else branch.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_8818710_2 = ctx.R0;
                    var var_8818708_2 = 1u;
                    var var_881870C_3 = var_8818710_2 - var_8818708_2;
                    ctx.N = ((int)(var_881870C_3) < 0);
                    ctx.Z = (var_881870C_3) == 0u;
                    ctx.C = var_8818710_2 >= var_8818708_2;
                    ctx.V = ((int)((var_8818710_2 ^ var_8818708_2) & (var_8818710_2 ^ var_881870C_3)) < 0);
                    // R0 = 1 goes to labelCase1, and R0 = 0 ends at labelReturn with nothing else
                    // done.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto labelCase1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto labelReturn;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var var_8818710_3 = ctx.R0;
                var var_8818708_3 = 3u;
                var var_881870C_4 = var_8818710_3 - var_8818708_3;
                ctx.N = ((int)(var_881870C_4) < 0);
                ctx.Z = (var_881870C_4) == 0u;
                ctx.C = var_8818710_3 >= var_8818708_3;
                ctx.V = ((int)((var_8818710_3 ^ var_8818708_3) & (var_8818710_3 ^ var_881870C_4)) < 0);
                // R0 = 3 falls through to the sub_801CFB8 call below; any other value is tested
                // against 4.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_8818710_4 = ctx.R0;
                    var var_8818708_4 = 4u;
                    var var_881870C_5 = var_8818710_4 - var_8818708_4;
                    ctx.N = ((int)(var_881870C_5) < 0);
                    ctx.Z = (var_881870C_5) == 0u;
                    ctx.C = var_8818710_4 >= var_8818708_4;
                    ctx.V = ((int)((var_8818710_4 ^ var_8818708_4) & (var_8818710_4 ^ var_881870C_5)) < 0);
                    // R0 = 4 takes labelCase4, and every value above 4 returns without further
                    // calls.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto labelCase4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto labelReturn;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134317859u;
                // The result of sub_801CFB8 picks the path: nonzero runs the id walk, and zero
                // skips to the sub_801CB24 sequence that ends in state 13.
                sub_801CFB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317858u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                var var_8818710_5 = ctx.R0;
                var var_8818708_5 = 0u;
                var var_881870C_6 = var_8818710_5 - var_8818708_5;
                ctx.N = ((int)(var_881870C_6) < 0);
                ctx.Z = (var_881870C_6) == 0u;
                ctx.C = var_8818710_5 >= var_8818708_5;
                ctx.V = ((int)((var_8818710_5 ^ var_8818708_5) & (var_8818710_5 ^ var_881870C_6)) < 0);
                // A zero result jumps past the whole walk and its follow-up calls and lands on the
                // sub_801CB24 call after this block.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                    // R6 counts ids from 0, and R5 snapshots R13 so it addresses the local record.
                    // R7 = 4294902015 is 0xFFFF00FF, a mask that clears bits 8–15 of the record.
                    ctx.R6 = 0u;
                    ctx.R5 = ctx.R13;
                    ctx.R7 = 4294902015u;
                    // The loop handles R6 = 0 through 239. After the increment, 240 is the first
                    // value that compares greater than 239, so exactly 240 ids are visited. Events
                    // are checked on every pass.
                    while (true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // Shifting left then right by 24 keeps only the low byte of R6, so R4 is
                        // the id. Adding 0 just sets flags and copies the id into R0 as the
                        // argument.
                        ctx.R0 = ctx.R6 << 24;
                        ctx.R4 = ctx.R0 >> 24;
                        var var_8818710_6 = ctx.R4;
                        var var_8818708_6 = 0u;
                        var var_881870C_7 = var_8818710_6 + var_8818708_6;
                        ctx.N = ((int)(var_881870C_7) < 0);
                        ctx.Z = (var_881870C_7) == 0u;
                        ctx.C = var_881870C_7 < var_8818710_6;
                        ctx.V = ((int)((var_8818710_6 ^ var_881870C_7) & (var_8818708_6 ^ var_881870C_7)) < 0);
                        ctx.R0 = var_881870C_7;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134317879u;
                        // sub_801CFE0 receives the id in R0; a zero result skips straight to the
                        // increment, so the record and table are left untouched for that id.
                        sub_801CFE0(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317878u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        var var_8818710_7 = ctx.R0;
                        var var_8818708_7 = 0u;
                        var var_881870C_8 = var_8818710_7 - var_8818708_7;
                        ctx.Z = (var_881870C_8) == 0u;
                        ctx.C = var_8818710_7 >= var_8818708_7;
                        ctx.V = ((int)((var_8818710_7 ^ var_8818708_7) & (var_8818710_7 ^ var_881870C_8)) < 0);
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 2, 1);
                            // R1 = 0xFFFFFF00 clears the record's low byte, and OR with R4 writes
                            // the id there, leaving the upper three bytes as they were.
                            ctx.R1 = 4294967040u;
                            ctx.R0 = Loads.Word(ctx.R13, 1126187808u);
                            ctx.R0 = ctx.R0 & ctx.R1;
                            var var_8818710_8 = ctx.R0 | ctx.R4;
                            ctx.N = ((int)(var_8818710_8) < 0);
                            ctx.Z = (var_8818710_8) == 0u;
                            ctx.R0 = var_8818710_8;
                            // After the record is written back, the byte at R5 is read back; R5
                            // equals R13 inside the loop, so this reads from the record's own
                            // address as IsThrownItem's argument.
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = Memory.Read8(ctx.R5, 4186700171u);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134317899u;
                            IsThrownItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134317898u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Only the low byte of IsThrownItem's result matters: shifting it left
                            // by 24 gives zero exactly when that byte is zero, which selects the
                            // branch setting bits 8–15 to 1.
                            ctx.R0 = ctx.R0 << 24;
                            var var_8818710_9 = ctx.R0;
                            ctx.Z = (var_8818710_9) == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 2, 2);
                                // The halfword for this id sits at the word loaded via 33797216,
                                // plus 80, plus 2 × id. For example, id 5 reads offset 90 from the
                                // loaded base.
                                ctx.R2 = 33797216u;
                                ctx.R1 = Loads.Word(ctx.R2, 4194368u);
                                ctx.R0 = Memory.Read8(ctx.R5, 827339088u);
                                ctx.R0 = ctx.R0 << 1;
                                ctx.R1 = ctx.R1 + 80u;
                                ctx.R1 = ctx.R1 + ctx.R0;
                                ctx.R1 = Loads.Halfword(ctx.R1, 3641366794u);
                                var var_8818710_10 = ctx.R1;
                                var var_8818708_8 = 99u;
                                var var_881870C_9 = var_8818710_10 - var_8818708_8;
                                ctx.Z = (var_881870C_9) == 0u;
                                ctx.C = var_8818710_10 >= var_8818708_8;
                                // This is an unsigned compare with 99. A halfword of 99 or less
                                // takes the copying branch, and anything above 99 takes the capped
                                // branch.
                                if (!ctx.C || ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    // 198 << 7 = 25344 = 0x6300, so after R7 masks the record and
                                    // the OR at labelStoreQuantity, bits 8–15 hold 99. A table
                                    // value of 150 is recorded as 99.
                                    ctx.R0 = Loads.Word(ctx.R13, 566632902u);
                                    ctx.R0 = ctx.R0 & ctx.R7;
                                    ctx.R1 = 198u;
                                    ctx.R1 = ctx.R1 << 7;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto labelStoreQuantity;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                // Shifting left by 24 and then right by 16 moves the halfword's
                                // low byte into bits 8–15. For example, a value of 42 becomes 42 ×
                                // 256 = 10752.
                                ctx.R1 = ctx.R1 << 24;
                                ctx.R1 = ctx.R1 >> 16;
                                ctx.R0 = Loads.Word(ctx.R13, 1124614920u);
                                ctx.R0 = ctx.R0 & ctx.R7;
                                // Both branches join here with R0 holding the masked record and R1
                                // the new bits 8–15. The merged word is stored before
                                // labelUpdateCount reads it back.
                                labelStoreQuantity:
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                ctx.R0 = ctx.R0 | ctx.R1;
                                Memory.Write32(ctx.R13, ctx.R0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto labelUpdateCount;
                            }
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                            // The path where IsThrownItem's byte is zero: 128 << 1 = 256 sets bits
                            // 8–15 of the record to 1. R2 is reloaded so the shared block below
                            // can fetch the table base.
                            ctx.R0 = Loads.Word(ctx.R13, 562045312u);
                            ctx.R0 = ctx.R0 & ctx.R7;
                            ctx.R1 = 128u;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R0 | ctx.R1;
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R2 = 33797216u;
                            labelUpdateCount:
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 1, 4, 1, 3);
                            // Recomputes the same halfword slot for the id. The >>8, <<24, >>24
                            // sequence extracts bits 8–15 of the record, and that value is
                            // subtracted from the halfword and stored as 16 bits. Examples: 150
                            // capped to 99 leaves 51, 42 copied leaves 0, and the value-1 path
                            // takes away 1.
                            ctx.R2 = Loads.Word(ctx.R2, 4194368u);
                            ctx.R0 = Memory.Read8(ctx.R5, 844116560u);
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R2 = ctx.R2 + 80u;
                            ctx.R2 = ctx.R2 + ctx.R0;
                            ctx.R0 = Loads.Word(ctx.R13, 100664832u);
                            ctx.R0 = ctx.R0 >> 8;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            ctx.R1 = Loads.Halfword(ctx.R2, 2148630545u);
                            var var_8818710_11 = ctx.R1;
                            var var_8818708_9 = ctx.R0;
                            var var_881870C_10 = var_8818710_11 - var_8818708_9;
                            ctx.N = ((int)(var_881870C_10) < 0);
                            ctx.Z = (var_881870C_10) == 0u;
                            ctx.C = var_8818710_11 >= var_8818708_9;
                            ctx.V = ((int)((var_8818710_11 ^ var_8818708_9) & (var_8818710_11 ^ var_881870C_10)) < 0);
                            ctx.R1 = var_881870C_10;
                            Memory.Write16(ctx.R2, (ushort)ctx.R1);
                            // AddHeldItemToInventory receives the address of the local record, not
                            // its value, so it sees the id in the low byte and the count in bits
                            // 8–15.
                            ctx.R0 = ctx.R13;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134318003u;
                            AddHeldItemToInventory(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318002u)) return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R6 is incremented before the compare, which is why 239 itself is still
                        // processed and the loop exits only at 240.
                        ctx.R6 = ctx.R6 + 1u;
                        var var_8818710_12 = ctx.R6;
                        var var_8818708_10 = 239u;
                        var var_881870C_11 = var_8818710_12 - var_8818708_10;
                        ctx.N = ((int)(var_881870C_11) < 0);
                        ctx.Z = (var_881870C_11) == 0u;
                        ctx.C = var_8818710_12 >= var_8818708_10;
                        ctx.V = ((int)((var_8818710_12 ^ var_8818708_10) & (var_8818710_12 ^ var_881870C_11)) < 0);
                        // Z clear together with N equal to V is signed greater-than, the only
                        // condition that ends the walk.
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318013u;
                    // Once the walk is done, FillInventoryGaps, sub_801CF94 and then sub_801CF14
                    // with R0 = 1 run in that order. Only sub_801CF14's result steers what
                    // follows.
                    FillInventoryGaps(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318012u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318017u;
                    sub_801CF94(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318016u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var var_8818714 = 1u;
                    ctx.N = ((int)(var_8818714) < 0);
                    ctx.Z = (var_8818714) == 0u;
                    ctx.R0 = var_8818714;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318023u;
                    sub_801CF14(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318022u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 tests only the low byte of sub_801CF14's result; if that
                    // byte is nonzero, control goes to labelCase2 and state 1.
                    ctx.R0 = ctx.R0 << 24;
                    var var_8818710_13 = ctx.R0;
                    var var_8818708_11 = 0u;
                    var var_881870C_12 = var_8818710_13 - var_8818708_11;
                    ctx.N = ((int)(var_881870C_12) < 0);
                    ctx.Z = (var_881870C_12) == 0u;
                    ctx.C = var_8818710_13 >= var_8818708_11;
                    ctx.V = ((int)((var_8818710_13 ^ var_8818708_11) & (var_8818710_13 ^ var_881870C_12)) < 0);
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto labelCase2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318033u;
                    // GetNumberOfFilledInventorySlots' count is compared signed with 19. A count
                    // of 20 goes to labelCase2, while a count of 19 or fewer sets state 11 and
                    // returns.
                    GetNumberOfFilledInventorySlots(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318032u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    var var_8818710_14 = ctx.R0;
                    var var_8818708_12 = 19u;
                    var var_881870C_13 = var_8818710_14 - var_8818708_12;
                    ctx.N = ((int)(var_881870C_13) < 0);
                    ctx.Z = (var_881870C_13) == 0u;
                    ctx.C = var_8818710_14 >= var_8818708_12;
                    ctx.V = ((int)((var_8818710_14 ^ var_8818708_12) & (var_8818710_14 ^ var_881870C_13)) < 0);
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto labelCase2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    var var_8818714_1 = 11u;
                    ctx.N = ((int)(var_8818714_1) < 0);
                    ctx.Z = (var_8818714_1) == 0u;
                    ctx.R0 = var_8818714_1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134318043u;
                    UpdateKangaskhanStorage2State(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318042u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto labelReturn;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318053u;
                // Reached when sub_801CFB8 returned 0 for value 3. It mirrors labelCase4 except
                // for the final state argument, 13 here and 14 there.
                sub_801CB24(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318052u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                // R4 holds the address of a pointer, and each use reloads the pointer through it,
                // including the use after ItemIdToItem returns.
                ctx.R4 = 33796620u;
                ctx.R1 = Loads.Word(ctx.R4, 1747019809u);
                // The low byte of sub_801CB24's result is stored at offset 16 of the pointed-to
                // block. ItemIdToItem then gets R0 = block + 8, R1 = that byte read back, and R2 =
                // 0.
                Memory.Write8(ctx.R1 + 16u, (byte)ctx.R0);
                ctx.R1 = Loads.Word(ctx.R4, 805842952u);
                ctx.R0 = ctx.R1;
                var var_8818710_15 = ctx.R0;
                var var_8818708_13 = 8u;
                var var_881870C_14 = var_8818710_15 + var_8818708_13;
                ctx.C = var_881870C_14 < var_8818710_15;
                ctx.V = ((int)((var_8818710_15 ^ var_881870C_14) & (var_8818708_13 ^ var_881870C_14)) < 0);
                ctx.R0 = var_881870C_14;
                ctx.R1 = Memory.Read8(ctx.R1 + 16u, 4034457720u);
                var var_8818718 = 0u;
                ctx.N = ((int)(var_8818718) < 0);
                ctx.Z = (var_8818718) == 0u;
                ctx.R2 = var_8818718;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318073u;
                ItemIdToItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318072u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1917350472u);
                ctx.R0 = 1u;
                // Offset 9 of the same block is set to 1 before UpdateKangaskhanStorage2State is
                // called with 13.
                Memory.Write8(ctx.R1 + 9u, (byte)ctx.R0);
                var var_8818714_2 = 13u;
                ctx.N = ((int)(var_8818714_2) < 0);
                ctx.Z = (var_8818714_2) == 0u;
                ctx.R0 = var_8818714_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318085u;
                UpdateKangaskhanStorage2State(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318084u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto labelReturn;
                // Entered from value 4: the same sub_801CB24, ItemIdToItem and offset-9 sequence
                // as the state-13 path, ending with state 14.
                labelCase4:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318097u;
                sub_801CB24(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318096u)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                ctx.R4 = 33796620u;
                ctx.R1 = Loads.Word(ctx.R4, 1747019809u);
                Memory.Write8(ctx.R1 + 16u, (byte)ctx.R0);
                ctx.R1 = Loads.Word(ctx.R4, 805842952u);
                ctx.R0 = ctx.R1;
                var var_8818710_16 = ctx.R0;
                var var_8818708_14 = 8u;
                var var_881870C_15 = var_8818710_16 + var_8818708_14;
                ctx.C = var_881870C_15 < var_8818710_16;
                ctx.V = ((int)((var_8818710_16 ^ var_881870C_15) & (var_8818708_14 ^ var_881870C_15)) < 0);
                ctx.R0 = var_881870C_15;
                ctx.R1 = Memory.Read8(ctx.R1 + 16u, 4034457720u);
                var var_8818718_1 = 0u;
                ctx.N = ((int)(var_8818718_1) < 0);
                ctx.Z = (var_8818718_1) == 0u;
                ctx.R2 = var_8818718_1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318117u;
                ItemIdToItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318116u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                ctx.R1 = Loads.Word(ctx.R4, 1917350472u);
                ctx.R0 = 1u;
                Memory.Write8(ctx.R1 + 9u, (byte)ctx.R0);
                var var_8818714_3 = 14u;
                ctx.N = ((int)(var_8818714_3) < 0);
                ctx.Z = (var_8818714_3) == 0u;
                ctx.R0 = var_8818714_3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318129u;
                UpdateKangaskhanStorage2State(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318128u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto labelReturn;
                // Reached from value 2, from a nonzero low byte of sub_801CF14's result, or from
                // more than 19 filled slots. All three run sub_801CBB8 and then set state 1.
                labelCase2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318141u;
                sub_801CBB8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318140u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var var_8818714_4 = 1u;
                ctx.N = ((int)(var_8818714_4) < 0);
                ctx.Z = (var_8818714_4) == 0u;
                ctx.R0 = var_8818714_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318147u;
                UpdateKangaskhanStorage2State(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318146u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto labelReturn;
                // Reached from value 1: sub_801AD34 is called with R0 = 0 and then falls directly
                // into the exit.
                labelCase1:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                var var_8818714_5 = 0u;
                ctx.N = ((int)(var_8818714_5) < 0);
                ctx.Z = (var_8818714_5) == 0u;
                ctx.R0 = var_8818714_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134318155u;
                sub_801AD34(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134318154u)) return;
                // Common exit: first the local record word is dropped, then R4–R7 are popped as
                // one burst, with SequentialSaving credited for the four reads.
                labelReturn:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 4u;
                var var_8818710_17 = ctx.R13;
                var var_8818710_18 = var_8818710_17;
                ctx.R4 = Memory.Read32(var_8818710_18, 1191200512u);
                ctx.R5 = Memory.Read32(var_8818710_18 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(var_8818710_18 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(var_8818710_18 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_8818710_18, 4);
                ctx.R13 = var_8818710_17 + 16u;
                var var_8818710_19 = ctx.R13;
                var var_8818710_20 = var_8818710_19;
                // The fifth saved word, R14 as it was on entry, is popped into R0 as the branch
                // target; JumpCycles charges according to whether bit 0 of the target is set.
                ctx.R0 = Memory.Read32(var_8818710_20, 0u);
                ctx.R13 = var_8818710_19 + 4u;
                var var_8818710_21 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(var_8818710_21, (var_8818710_21 & 1u) != 0u);
                // A target equal to next_lr is a plain return to the host caller. Otherwise, a
                // target within 344 bytes of 134317818 throws JumpError naming this routine, and
                // any other target is passed to IndirectJump.
                if ((var_8818710_21 & ~1u) != next_lr) {
                    if ((var_8818710_21 & ~1u) - 134317818u < 344u) throw Recomp.JumpError("sub_80186F8", 134318160u, var_8818710_21);
                    Recomp.IndirectJump(ctx, var_8818710_21);
                }
            }
        }
    }
}
