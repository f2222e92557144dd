/*
 * Runs one status routine against the RecompContext registers. R0 holds a value passed on to every
 * message call, R1 holds the entity under test, and the low byte of R2 is a flag that decides
 * whether refusals are shown. A chain of calls either ends the routine, shows a refusal message,
 * or writes status bytes into the record whose address is read from entity + 112. When those bytes
 * are newly written and the 0x19 ability check passes, the routine scans eight table-driven
 * neighbour tiles and calls itself on qualifying entities. R4–R10 live on the emulated stack for
 * the whole call, and Cycles is charged at every block so scheduler events can fire.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        #region Scratch

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:Remove unused parameter")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0059:Unnecessary assignment of a value")]
        public static void PoisonedStatusTarget(RecompContext ctx) {
            // Bit 0 of R14 is the Thumb state bit, so it is cleared here. The word popped at the
            // end is compared with this address to choose between a plain C# return and
            // IndirectJump.
            var ret_address = ctx.R14 & ~1u;
            // The entry block's fetch cost is charged first. HandleEvents runs only once the
            // running Cycles count has reached NextEvent.
            Cycles += ROMFetch(9, 2, 2, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // First push: R4–R7 and R14 fill the 20 bytes below R13, lowest register at the lowest
            // address. R13 is lowered only after the stores, as on a full-descending stack.
            uint var_R13 = ctx.R13;
            uint tmp_address = var_R13 - 20u;
            Write32(tmp_address, ctx.R4);
            Write32(tmp_address + 4u, ctx.R5);
            Write32(tmp_address + 8u, ctx.R6);
            Write32(tmp_address + 12u, ctx.R7);
            Write32(tmp_address + 16u, ctx.R14);
            // Five consecutive word stores were made, so the SequentialSaving amount for that
            // burst is taken back off Cycles.
            Cycles -= SequentialSaving(tmp_address, 5);
            ctx.R13 -= 20u;
            // Thumb PUSH cannot name R8–R10, so they are copied into R5–R7 and pushed as a second
            // 12-byte block. The epilogue pops this block first and moves it back into R8–R10.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint var_R13_1 = ctx.R13;
            uint tmp_address_1 = var_R13_1 - 12u;
            Write32(tmp_address_1, ctx.R5);
            Write32(tmp_address_1 + 4u, ctx.R6);
            Write32(tmp_address_1 + 8u, ctx.R7);
            Cycles -= SequentialSaving(tmp_address_1, 3);
            ctx.R13 -= 12u;
            // From here on, R7 and R5 keep the first two arguments. Every later call reloads R0
            // and R1 from them, because callees may overwrite R0–R3.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            // Shifting left and then right by 24 keeps only the low byte, e.g. 0x000001FF becomes
            // 0xFF. R10 keeps this byte as the show-refusal flag.
            ctx.R2 <<= 24;
            ctx.R2 >>= 24;
            ctx.R10 = ctx.R2;
            // R0 = R5 + 0, with N, Z, C and V set as an ADDS sets them. V is set when both
            // operands differ in sign from the result. These flags are not read before the call,
            // and each later branch recomputes the flags it tests.
            uint var_R0_2 = ctx.R5;
            uint var_R1_jumptable = 0x0u;
            uint tmp_value_1 = var_R0_2 + var_R1_jumptable;
            ctx.N = (int)tmp_value_1 < 0;
            ctx.Z = tmp_value_1 == 0;
            ctx.C = tmp_value_1 < var_R0_2;
            ctx.V = ((int)((var_R0_2 ^ tmp_value_1) & (var_R1_jumptable ^ tmp_value_1)) < 0);
            ctx.R0 = tmp_value_1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set before each call. If the callee leaves an
            // unwinding state that TryResumeAt cannot resume at the matching even address, this
            // method returns at once and skips the register restore at L_Return.
            ctx.R14 = 0x8076413u;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076412u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of a call result counts. The shift by 24 turns any value whose low
            // byte is 0 into zero, so 0x100 reads as false. A false result here ends the routine
            // with no message.
            ctx.R0 <<= 24;
            uint var_R0_1 = ctx.R0;
            uint var_R1_jumptable_1 = 0x0u;
            uint tmp_value_2 = var_R0_1 - var_R1_jumptable_1;
            ctx.N = (int)tmp_value_2 < 0;
            ctx.Z = tmp_value_2 == 0;
            ctx.C = var_R0_1 >= var_R1_jumptable_1;
            ctx.V = ((int)((var_R0_1 ^ var_R1_jumptable_1) & (var_R0_1 ^ tmp_value_2)) < 0);
            // Both arms only charge fetch cycles. The zero arm adds the cost of the taken branch
            // and leaves through L_Return.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            // SafeguardIsActive receives R7, the entity and the R10 flag byte. A nonzero low byte
            // in its result sends control straight to L_Return.
            ctx.R0 = ctx.R7;
            uint var_R1 = ctx.R5;
            uint var_R1_jumptable_2 = 0x0u;
            uint tmp_value_3 = var_R1 + var_R1_jumptable_2;
            ctx.N = (int)tmp_value_3 < 0;
            ctx.Z = tmp_value_3 == 0;
            ctx.C = tmp_value_3 < var_R1;
            ctx.V = ((int)((var_R1 ^ tmp_value_3) & (var_R1_jumptable_2 ^ tmp_value_3)) < 0);
            ctx.R1 = tmp_value_3;
            ctx.R2 = ctx.R10;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076425u;
            Funcs.SafeguardIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076424u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint var_R0_3 = ctx.R0;
            uint var_R1_jumptable_3 = 0x0u;
            uint tmp_value_5 = var_R0_3 - var_R1_jumptable_3;
            ctx.N = (int)tmp_value_5 < 0;
            ctx.Z = tmp_value_5 == 0;
            ctx.C = var_R0_3 >= var_R1_jumptable_3;
            ctx.V = ((int)((var_R0_3 ^ var_R1_jumptable_3) & (var_R0_3 ^ tmp_value_5)) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            // R8 is loaded from the word at entity + 112 and stays fixed until the epilogue. The
            // status bytes at offsets 0xAC–0xAF are addressed relative to it.
            Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R5 + 112u, 1208502280u);
            ctx.R8 = ctx.R0;
            // SetMessageArgument_2 gets the fixed address 0x202DF98, the R8 value and 0. It runs
            // before every check that selects a message, so it precedes every message shown
            // outside the neighbour loop.
            ctx.R0 = 0x202DF98u;
            ctx.R1 = ctx.R8;
            uint var_R1_jumptable_4 = 0x0u;
            // R2 = 0, with N and Z set as a MOVS of zero sets them.
            ctx.N = (int)var_R1_jumptable_4 < 0;
            ctx.Z = var_R1_jumptable_4 == 0;
            ctx.R2 = var_R1_jumptable_4;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807643Bu;
            Funcs.SetMessageArgument_2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807643Au)) return;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // HasHeldItem(entity, 0x14): a nonzero low byte stops the routine. The word stored at
            // 0x80FD524 is shown only when R10 is nonzero; otherwise the routine returns silently.
            uint var_R0_5 = ctx.R5;
            uint var_R1_6 = 0x0u;
            uint tmp_value_6 = var_R0_5 + var_R1_6;
            ctx.C = tmp_value_6 < var_R0_5;
            ctx.V = ((int)((var_R0_5 ^ tmp_value_6) & (var_R1_6 ^ tmp_value_6)) < 0);
            ctx.R0 = tmp_value_6;
            uint var_R1_jumptable_6 = 0x14u;
            ctx.N = (int)var_R1_jumptable_6 < 0;
            ctx.Z = var_R1_jumptable_6 == 0;
            ctx.R1 = var_R1_jumptable_6;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076443u;
            Funcs.HasHeldItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076442u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint var_R0_7 = ctx.R0;
            ctx.Z = var_R0_7 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // R10 is compared with zero. With the flag clear, control goes to L_Return without
                // any message.
                ctx.R1 = ctx.R10;
                uint var_R0_29 = ctx.R1;
                uint var_R1_jumptable_25 = 0x0u;
                uint tmp_value_28 = var_R0_29 - var_R1_jumptable_25;
                ctx.N = (int)tmp_value_28 < 0;
                ctx.Z = tmp_value_28 == 0;
                ctx.C = var_R0_29 >= var_R1_jumptable_25;
                ctx.V = ((int)((var_R0_29 ^ var_R1_jumptable_25) & (var_R0_29 ^ tmp_value_28)) < 0);
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_Return;
                }
                // Loads the address of the word to display and joins the shared L_ShowMessage
                // tail.
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80FD524u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // AbilityIsActive(entity, 0x45) has the same two outcomes as the held-item check,
            // using the word at 0x80FCEB0 instead.
            uint var_R0_9 = ctx.R5;
            uint var_R1_8 = 0x0u;
            uint tmp_value_8 = var_R0_9 + var_R1_8;
            ctx.C = tmp_value_8 < var_R0_9;
            ctx.V = ((int)((var_R0_9 ^ tmp_value_8) & (var_R1_8 ^ tmp_value_8)) < 0);
            ctx.R0 = tmp_value_8;
            uint var_R1_jumptable_7 = 0x45u;
            ctx.N = (int)var_R1_jumptable_7 < 0;
            ctx.Z = var_R1_jumptable_7 == 0;
            ctx.R1 = var_R1_jumptable_7;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076465u;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076464u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint var_R0_11 = ctx.R0;
            ctx.Z = var_R0_11 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R10;
                uint var_R0_32 = ctx.R3;
                uint var_R1_jumptable_28 = 0x0u;
                uint tmp_value_31 = var_R0_32 - var_R1_jumptable_28;
                ctx.N = (int)tmp_value_31 < 0;
                ctx.Z = tmp_value_31 == 0;
                ctx.C = var_R0_32 >= var_R1_jumptable_28;
                ctx.V = ((int)((var_R0_32 ^ var_R1_jumptable_28) & (var_R0_32 ^ tmp_value_31)) < 0);
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_Return;
                }
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80FCEB0u;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // MonsterIsType is tried with 8 and, only if that returns zero, with 0x11. A nonzero
            // result from either falls through to the refusal block below. Only when both return
            // zero does control reach L_ApplyPoison.
            uint var_R0_13 = ctx.R5;
            uint var_R1_14 = 0x0u;
            uint tmp_value_14 = var_R0_13 + var_R1_14;
            ctx.C = tmp_value_14 < var_R0_13;
            ctx.V = ((int)((var_R0_13 ^ tmp_value_14) & (var_R1_14 ^ tmp_value_14)) < 0);
            ctx.R0 = tmp_value_14;
            uint var_R1_jumptable_11 = 0x8u;
            ctx.N = (int)var_R1_jumptable_11 < 0;
            ctx.Z = var_R1_jumptable_11 == 0;
            ctx.R1 = var_R1_jumptable_11;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076485u;
            Funcs.MonsterIsType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076484u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint var_R0_15 = ctx.R0;
            ctx.Z = var_R0_15 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                uint var_R0_17 = ctx.R5;
                uint var_R1_18 = 0x0u;
                uint tmp_value_18 = var_R0_17 + var_R1_18;
                ctx.C = tmp_value_18 < var_R0_17;
                ctx.V = ((int)((var_R0_17 ^ tmp_value_18) & (var_R1_18 ^ tmp_value_18)) < 0);
                ctx.R0 = tmp_value_18;
                uint var_R1_jumptable_15 = 0x11u;
                ctx.N = (int)var_R1_jumptable_15 < 0;
                ctx.Z = var_R1_jumptable_15 == 0;
                ctx.R1 = var_R1_jumptable_15;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8076493u;
                Funcs.MonsterIsType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076492u)) return;
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                // R4 keeps the second result's low byte. The branch is taken only when that byte
                // is zero, so R4 is always 0 on arrival at L_ApplyPoison. The later stores at 0xAE
                // and 0xAF write this zero.
                ctx.R4 = ctx.R0 >> 24;
                uint var_R4 = ctx.R4;
                ctx.Z = var_R4 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_ApplyPoison;
                }
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Shared refusal for the type checks: with R10 zero the routine returns silently,
            // otherwise it shows the word at 0x80FCEDC.
            ctx.R0 = ctx.R10;
            uint var_R0_34 = ctx.R0;
            uint var_R1_jumptable_31 = 0x0u;
            uint tmp_value_34 = var_R0_34 - var_R1_jumptable_31;
            ctx.N = (int)tmp_value_34 < 0;
            ctx.Z = tmp_value_34 == 0;
            ctx.C = var_R0_34 >= var_R1_jumptable_31;
            ctx.V = ((int)((var_R0_34 ^ var_R1_jumptable_31) & (var_R0_34 ^ tmp_value_34)) < 0);
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80FCEDCu;
            // L_ShowMessage: R0 holds an address whose word becomes the third argument, with R7
            // and the entity as the first two. Afterwards control goes straight to L_Return, so
            // UpdateStatusIconFlags is skipped on every refusal path.
            L_ShowMessage:;
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R7;
            uint var_R1_22 = ctx.R5;
            uint var_R1_jumptable_33 = 0x0u;
            uint tmp_value_38 = var_R1_22 + var_R1_jumptable_33;
            ctx.N = (int)tmp_value_38 < 0;
            ctx.Z = tmp_value_38 == 0;
            ctx.C = tmp_value_38 < var_R1_22;
            ctx.V = ((int)((var_R1_22 ^ tmp_value_38) & (var_R1_jumptable_33 ^ tmp_value_38)) < 0);
            ctx.R1 = tmp_value_38;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80764AFu;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80764AEu)) return;
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_Return;
            L_ApplyPoison:;
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // R6 starts at 1 and is cleared only on the path that writes fresh status bytes.
            // L_CheckAbility reads it to decide whether the neighbour loop runs.
            ctx.R6 = 0x1u;
            ctx.R1 = ctx.R8;
            ctx.R1 += 0xacu;
            // The byte at R8 + 0xAC selects the case. A value of 3 shows the word at 0x80FB5F8,
            // and 2 shows the word at 0x80FB5D4. Any other value is overwritten with 2 and
            // followed by the full setup below.
            ctx.R0 = Read8(ctx.R1, 3492794415u);
            uint tmp_value_39 = ctx.R0 - 0x3u;
            ctx.Z = tmp_value_39 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint tmp_value_40 = ctx.R0 - 0x2u;
                ctx.Z = tmp_value_40 == 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
                    // Writing 2 to R8 + 0xAC means a later call on the same record takes the
                    // value-2 branch instead of rewriting the bytes.
                    ctx.R0 = 0x2u;
                    Write8(ctx.R1, (byte)ctx.R0);
                    ctx.R1 = 0x80F4E34u;
                    // CalculateStatusTurns is called with the entity, the address 0x80F4E34 and 1.
                    // Its result plus one is stored at R8 + 0xAD, so a result of 3 stores 4. Only
                    // the low byte is written, so a result of 255 stores 0.
                    uint var_R0_39 = ctx.R5;
                    uint var_R1_38 = 0x0u;
                    uint tmp_value_41 = var_R0_39 + var_R1_38;
                    ctx.C = tmp_value_41 < var_R0_39;
                    ctx.V = ((int)((var_R0_39 ^ tmp_value_41) & (var_R1_38 ^ tmp_value_41)) < 0);
                    ctx.R0 = tmp_value_41;
                    uint var_R1_jumptable_38 = 0x1u;
                    ctx.N = (int)var_R1_jumptable_38 < 0;
                    ctx.Z = var_R1_jumptable_38 == 0;
                    ctx.R2 = var_R1_jumptable_38;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80764D3u;
                    Funcs.CalculateStatusTurns(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80764D2u)) return;
                    Cycles += ROMFetch(7, 3, 3, 0, 0);
                    ctx.R0 += 1;
                    ctx.R1 = ctx.R8;
                    ctx.R1 += 0xadu;
                    Write8(ctx.R1, (byte)ctx.R0);
                    // R0 still points at 0xAE after the first store, so the increment reaches
                    // 0xAF. Both bytes receive R4, which is 0 on this path.
                    ctx.R0 = ctx.R8;
                    ctx.R0 += 0xaeu;
                    Write8(ctx.R0, (byte)ctx.R4);
                    ctx.R0 += 1;
                    Write8(ctx.R0, (byte)ctx.R4);
                    // Clearing R6 here is the only thing that enables the neighbour loop at
                    // L_CheckAbility.
                    ctx.R6 = 0x0u;
                    // After sub_8041C6C(entity), the word at 0x80FB598 is shown, then sub_806CE94
                    // is called with the entity and 8 before joining L_CheckAbility.
                    uint var_R0_41 = ctx.R5;
                    uint var_R1_5 = 0x0u;
                    uint tmp_value_4 = var_R0_41 + var_R1_5;
                    ctx.N = (int)tmp_value_4 < 0;
                    ctx.Z = tmp_value_4 == 0;
                    ctx.C = tmp_value_4 < var_R0_41;
                    ctx.V = ((int)((var_R0_41 ^ tmp_value_4) & (var_R1_5 ^ tmp_value_4)) < 0);
                    ctx.R0 = tmp_value_4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80764EDu;
                    Funcs.sub_8041C6C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80764ECu)) return;
                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FB598u;
                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                    ctx.R0 = ctx.R7;
                    uint var_R1_27 = ctx.R5;
                    uint var_R1_jumptable_40 = 0x0u;
                    uint tmp_value_43 = var_R1_27 + var_R1_jumptable_40;
                    ctx.N = (int)tmp_value_43 < 0;
                    ctx.Z = tmp_value_43 == 0;
                    ctx.C = tmp_value_43 < var_R1_27;
                    ctx.V = ((int)((var_R1_27 ^ tmp_value_43) & (var_R1_jumptable_40 ^ tmp_value_43)) < 0);
                    ctx.R1 = tmp_value_43;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80764F9u;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80764F8u)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    uint var_R0_42 = ctx.R5;
                    uint var_R1_31 = 0x0u;
                    uint tmp_value_45 = var_R0_42 + var_R1_31;
                    ctx.C = tmp_value_45 < var_R0_42;
                    ctx.V = ((int)((var_R0_42 ^ tmp_value_45) & (var_R1_31 ^ tmp_value_45)) < 0);
                    ctx.R0 = tmp_value_45;
                    uint var_R1_jumptable_42 = 0x8u;
                    ctx.N = (int)var_R1_jumptable_42 < 0;
                    ctx.Z = var_R1_jumptable_42 == 0;
                    ctx.R1 = var_R1_jumptable_42;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8076501u;
                    Funcs.sub_806CE94(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076500u)) return;
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_CheckAbility;
                }
                // Reached only when the byte at 0xAC was already 2. R6 is still 1, so the later
                // loop is skipped.
                Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80FB5D4u;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                uint var_R1_25 = ctx.R5;
                uint var_R1_jumptable_39 = 0x0u;
                uint tmp_value_42 = var_R1_25 + var_R1_jumptable_39;
                ctx.N = (int)tmp_value_42 < 0;
                ctx.Z = tmp_value_42 == 0;
                ctx.C = tmp_value_42 < var_R1_25;
                ctx.V = ((int)((var_R1_25 ^ tmp_value_42) & (var_R1_jumptable_39 ^ tmp_value_42)) < 0);
                ctx.R1 = tmp_value_42;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8076519u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076518u)) return;
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_CheckAbility;
            }
            // Reached only when the byte at 0xAC was already 3. The bytes are left untouched and
            // R6 stays 1.
            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80FB5F8u;
            ctx.R2 = Loads.Word(ctx.R0, 472456233u);
            ctx.R0 = ctx.R7;
            uint var_R1_28 = ctx.R5;
            uint var_R1_jumptable_41 = 0x0u;
            uint tmp_value_44 = var_R1_28 + var_R1_jumptable_41;
            ctx.N = (int)tmp_value_44 < 0;
            ctx.Z = tmp_value_44 == 0;
            ctx.C = tmp_value_44 < var_R1_28;
            ctx.V = ((int)((var_R1_28 ^ tmp_value_44) & (var_R1_jumptable_41 ^ tmp_value_44)) < 0);
            ctx.R1 = tmp_value_44;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807652Du;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807652Cu)) return;
            // L_CheckAbility: AbilityIsActive(entity, 0x19). A zero result, or R6 still at 1,
            // leads directly to UpdateStatusIconFlags. The loop runs only when the check passes
            // and this call wrote the status bytes itself.
            L_CheckAbility:;
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            uint var_R0_43 = ctx.R5;
            uint var_R1_44 = 0x0u;
            uint tmp_value_46 = var_R0_43 + var_R1_44;
            ctx.C = tmp_value_46 < var_R0_43;
            ctx.V = ((int)((var_R0_43 ^ tmp_value_46) & (var_R1_44 ^ tmp_value_46)) < 0);
            ctx.R0 = tmp_value_46;
            uint var_R1_jumptable_44 = 0x19u;
            ctx.N = (int)var_R1_jumptable_44 < 0;
            ctx.Z = var_R1_jumptable_44 == 0;
            ctx.R1 = var_R1_jumptable_44;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8076535u;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076534u)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            uint var_R0_45 = ctx.R0;
            ctx.Z = var_R0_45 == 0;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                uint var_R6 = ctx.R6;
                ctx.Z = var_R6 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // R9 becomes a once-only flag for the loop's message, and R6 becomes the loop
                    // index. Both sit in registers the recursive call saves and restores, so they
                    // survive it.
                    ctx.R1 = 0x0u;
                    ctx.R9 = ctx.R1;
                    ctx.R6 = 0x0u;
                    while (true) {
                        // Each pass charges its cycles and gives the scheduler a chance to run
                        // events, so events are not held back for the whole loop, including its
                        // recursive calls.
                        Cycles += 5 + ROMFetch(7, 1, 4, 1, 4);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // First coordinate: the signed halfword at entity + 4 plus the signed
                        // halfword at 0x80F4448 + R6*4. The second coordinate pairs entity + 6
                        // with the halfword two bytes further on. For R6 = 3 the offsets come from
                        // 0x80F4454 and 0x80F4456.
                        ctx.R3 = 0x4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 11665586u);
                        ctx.R1 = 0x80F4448u;
                        ctx.R2 = ctx.R6 << 2;
                        ctx.R2 += ctx.R1;
                        ctx.R3 = 0x0u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R3 = 0x6u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1590845138u);
                        ctx.R3 = 0x2u;
                        ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4157798354u);
                        uint var_R1_37 = ctx.R1;
                        uint var_R2_30 = ctx.R2;
                        // The second coordinate is formed in R1 with an ADDS, so GetTile receives
                        // the first coordinate in R0 and the second in R1.
                        uint tmp_value_47 = var_R1_37 + var_R2_30;
                        ctx.N = (int)tmp_value_47 < 0;
                        ctx.Z = tmp_value_47 == 0;
                        ctx.C = tmp_value_47 < var_R1_37;
                        ctx.V = ((int)((var_R1_37 ^ tmp_value_47) & (var_R2_30 ^ tmp_value_47)) < 0);
                        ctx.R1 = tmp_value_47;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8076563u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076562u)) return;
                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        // R4 takes the word at offset 16 of the tile GetTile returned. If
                        // EntityIsValid rejects it, control skips to the loop counter.
                        ctx.R4 = Loads.Word(ctx.R0 + 16u, 4157536206u);
                        uint var_R4_1 = ctx.R4;
                        uint var_R1_jumptable_53 = 0x0u;
                        uint tmp_value_48 = var_R4_1 + var_R1_jumptable_53;
                        ctx.N = (int)tmp_value_48 < 0;
                        ctx.Z = tmp_value_48 == 0;
                        ctx.C = tmp_value_48 < var_R4_1;
                        ctx.V = ((int)((var_R4_1 ^ tmp_value_48) & (var_R1_jumptable_53 ^ tmp_value_48)) < 0);
                        ctx.R0 = tmp_value_48;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807656Bu;
                        Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807656Au)) return;
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        uint var_R0_47 = ctx.R0;
                        ctx.Z = var_R0_47 == 0;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint var_R0_48 = ctx.R4;
                            uint var_R1_jumptable_54 = 0x0u;
                            uint tmp_value_49 = var_R0_48 + var_R1_jumptable_54;
                            ctx.N = (int)tmp_value_49 < 0;
                            ctx.Z = tmp_value_49 == 0;
                            ctx.C = tmp_value_49 < var_R0_48;
                            ctx.V = ((int)((var_R0_48 ^ tmp_value_49) & (var_R1_jumptable_54 ^ tmp_value_49)) < 0);
                            ctx.R0 = tmp_value_49;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8076577u;
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8076576u)) return;
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // Only a GetEntityType result of exactly 1 goes further; any other
                            // value moves on to the next index.
                            uint tmp_value_54 = ctx.R0 - 0x1u;
                            ctx.Z = tmp_value_54 == 0;
                            if (!ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                // The first qualifying neighbour sets R9 to 1, reloads the message
                                // argument from R8 and shows the word at 0x80FF01C. Later
                                // neighbours skip this, so the message appears at most once per
                                // loop.
                                ctx.R0 = ctx.R9;
                                uint var_R0_54 = ctx.R0;
                                uint var_R1_jumptable_55 = 0x0u;
                                uint tmp_value_55 = var_R0_54 - var_R1_jumptable_55;
                                ctx.Z = tmp_value_55 == 0;
                                ctx.C = var_R0_54 >= var_R1_jumptable_55;
                                ctx.V = ((int)((var_R0_54 ^ var_R1_jumptable_55) & (var_R0_54 ^ tmp_value_55)) < 0);
                                if (!ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += 1 + ROMFetch(6, 1, 1, 0, 1);
                                    ctx.R1 = 0x1u;
                                    ctx.R9 = ctx.R1;
                                    ctx.R0 = 0x202DF98u;
                                    ctx.R1 = ctx.R8;
                                    uint var_R2_8 = 0x0u;
                                    ctx.N = (int)var_R2_8 < 0;
                                    ctx.Z = var_R2_8 == 0;
                                    ctx.R2 = var_R2_8;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807658Fu;
                                    Funcs.SetMessageArgument_2(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807658Eu)) return;
                                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                                    ctx.R0 = 0x80FF01Cu;
                                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                                    ctx.R0 = ctx.R7;
                                    uint var_R1_50 = ctx.R5;
                                    uint var_R1_jumptable_56 = 0x0u;
                                    uint tmp_value_56 = var_R1_50 + var_R1_jumptable_56;
                                    ctx.N = (int)tmp_value_56 < 0;
                                    ctx.Z = tmp_value_56 == 0;
                                    ctx.C = tmp_value_56 < var_R1_50;
                                    ctx.V = ((int)((var_R1_50 ^ tmp_value_56) & (var_R1_jumptable_56 ^ tmp_value_56)) < 0);
                                    ctx.R1 = tmp_value_56;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x807659Bu;
                                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807659Au)) return;
                                }
                                Cycles += ROMFetch(4, 0, 0, 0, 0);
                                // GetTreatmentBetweenMonstersIgnoreStatus(entity, neighbour) is
                                // tested on its low byte against 1. Only on a match does the
                                // routine call itself, with the same R7 and R10 and the neighbour
                                // in R1.
                                ctx.R0 = ctx.R5;
                                uint var_R1_52 = ctx.R4;
                                uint var_R1_jumptable_59 = 0x0u;
                                uint tmp_value_57 = var_R1_52 + var_R1_jumptable_59;
                                ctx.N = (int)tmp_value_57 < 0;
                                ctx.Z = tmp_value_57 == 0;
                                ctx.C = tmp_value_57 < var_R1_52;
                                ctx.V = ((int)((var_R1_52 ^ tmp_value_57) & (var_R1_jumptable_59 ^ tmp_value_57)) < 0);
                                ctx.R1 = tmp_value_57;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80765A3u;
                                Funcs.GetTreatmentBetweenMonstersIgnoreStatus(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80765A2u)) return;
                                Cycles += ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 <<= 24;
                                ctx.R0 >>= 24;
                                uint tmp_value_60 = ctx.R0 - 0x1u;
                                ctx.Z = tmp_value_60 == 0;
                                if (!ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R7;
                                    uint var_R1_53 = ctx.R4;
                                    uint var_R1_jumptable_60 = 0x0u;
                                    uint tmp_value_61 = var_R1_53 + var_R1_jumptable_60;
                                    ctx.N = (int)tmp_value_61 < 0;
                                    ctx.Z = tmp_value_61 == 0;
                                    ctx.C = tmp_value_61 < var_R1_53;
                                    ctx.V = ((int)((var_R1_53 ^ tmp_value_61) & (var_R1_jumptable_60 ^ tmp_value_61)) < 0);
                                    ctx.R1 = tmp_value_61;
                                    ctx.R2 = ctx.R10;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80765B5u;
                                    // The nested call saves and restores R4–R10, so this pass's
                                    // R5–R10 are intact afterwards. If the nested call reaches the
                                    // status bytes and finds 2 or 3 at 0xAC, its R6 stays 1 and it
                                    // does not loop, so only newly marked entities scan their
                                    // neighbours.
                                    Funcs.PoisonedStatusTarget(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80765B4u)) return;
                                }
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // R6 counts from 0 to 7. After the increment, the signed test R6 > 7 (Z
                        // clear and N equal to V) breaks out when R6 reaches 8, so a normal run
                        // visits eight table entries.
                        ctx.R6 += 1u;
                        uint var_R6_4 = ctx.R6;
                        uint var_R6_5 = 0x7u;
                        uint tmp_value_62 = var_R6_4 - var_R6_5;
                        ctx.N = (int)tmp_value_62 < 0;
                        ctx.Z = tmp_value_62 == 0;
                        ctx.V = ((int)((var_R6_4 ^ var_R6_5) & (var_R6_4 ^ tmp_value_62)) < 0);
                        if (!ctx.Z && (ctx.N == ctx.V)) {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // UpdateStatusIconFlags(entity) runs on every path through L_CheckAbility, whether or
            // not the loop ran.
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            uint var_R0_59 = ctx.R5;
            uint var_R1_55 = 0x0u;
            uint tmp_value_63 = var_R0_59 + var_R1_55;
            ctx.N = (int)tmp_value_63 < 0;
            ctx.Z = tmp_value_63 == 0;
            ctx.C = tmp_value_63 < var_R0_59;
            ctx.V = ((int)((var_R0_59 ^ tmp_value_63) & (var_R1_55 ^ tmp_value_63)) < 0);
            ctx.R0 = tmp_value_63;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80765C1u;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80765C0u)) return;
            // L_Return pops in reverse order of the prologue. The words pushed from R5–R7 land in
            // R3–R5 and are moved back into R8–R10, then R4–R7 are reloaded, overwriting the
            // temporary R4 and R5.
            L_Return:;
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            uint var_R13_2 = ctx.R13;
            uint stp = var_R13_2;
            ctx.R3 = Read32(stp, 1184974497u);
            ctx.R4 = Read32(stp + 4u, 1184974497u);
            ctx.R5 = Read32(stp + 8u, 1184974497u);
            Cycles -= SequentialSaving(stp, 3);
            ctx.R13 = var_R13_2 + 12u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            uint tmp_address_2 = ctx.R13;
            ctx.R4 = Read32(tmp_address_2, 1191200512u);
            ctx.R5 = Read32(tmp_address_2 + 4u, 1191200512u);
            ctx.R6 = Read32(tmp_address_2 + 8u, 1191200512u);
            ctx.R7 = Read32(tmp_address_2 + 12u, 1191200512u);
            Cycles -= SequentialSaving(tmp_address_2, 4);
            ctx.R13 = tmp_address_2 + 16u;
            uint tmp_address_3 = ctx.R13;
            // The saved entry R14 is popped into R0 and used as the return target. R13 ends 32
            // bytes above its value after the first push, restoring the caller's stack pointer.
            ctx.R0 = Read32(tmp_address_3, 0u);
            ctx.R13 = tmp_address_3 + 4u;
            uint next_pc = ctx.R0;
            // JumpCycles is charged using bit 0 of the target as the Thumb state.
            Cycles += JumpCycles(next_pc, (next_pc & 1u) != 0u);
            // The usual case, a target equal to the entry return address, simply returns from the
            // C# method. Any other target inside 0x80763FA–0x80765DF raises JumpError with
            // 0x80765CC, and one outside that range goes to IndirectJump.
            if ((next_pc & ~1u) != ret_address) {
                if ((next_pc & ~1u) >= 0x80763FAu && (next_pc & ~1u) <= 0x80765DFu) {
                    throw Recomp.JumpError("PoisonedStatusTarget", 0x80765CCu, next_pc);
                }
                Recomp.IndirectJump(ctx, next_pc);
            }
        }

        #endregion
    }
}
