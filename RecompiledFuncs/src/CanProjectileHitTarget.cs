/*
 * Decides, for two entity pointers passed in R0 and R1, whether the result in R0 is 1 or 0. It
 * does this by running a translated Thumb routine over the shared ctx registers, Memory and
 * Scheduler.Cycles. It first rejects the case by reading two status bytes through the pointer at
 * offset 0x70 of the second entity. Otherwise it draws a random value and compares it with a
 * signed halfword at a fixed address to set a provisional flag in R6. That flag is then overridden
 * by GetEntityType and HasHeldItem checks on the first entity and then the second, so the later
 * check wins. R4, R5 and R6 are saved on the emulated stack and restored before returning through
 * the saved link address.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void CanProjectileHitTarget(RecompContext ctx) {
                // Keeps the caller's return address with the Thumb bit cleared, so the final bx
                // can tell a plain return from a redirected one.
                uint r14_first = ctx.R14 & ~0x1u;
                // Charges the entry cost, then lets pending scheduler events run; this body checks
                // NextEvent only here, before any register is touched.
                Scheduler.Cycles += 2u + CPUTiming.ROMFetch(2u, 1u, 2u, 1u, 1u);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push	{r4, r5, r6, lr}
                uint sp_0001B89E_1 = ctx.R13 - 16u;
                // Stores R4, R5, R6 and LR from lowest to highest address in the 16 bytes below
                // SP; PopRegisters reads them back in this order, and the LR slot at SP+12 is
                // popped into R1.
                Memory.Write32(sp_0001B89E_1, ctx.R4);
                Memory.Write32(sp_0001B89E_1 + 4u, ctx.R5);
                Memory.Write32(sp_0001B89E_1 + 8u, ctx.R6);
                Memory.Write32(sp_0001B89E_1 + 12u, ctx.R14);
                // The four stores are to consecutive addresses, so SequentialSaving is subtracted
                // for a run of 4, the same pattern the pop uses with a count of 3.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_0001B89E_1, 4);

                // SP is lowered only after the stores, which therefore use the precomputed address
                // rather than ctx.R13.
                ctx.R13 = ctx.R13 - 16u;
                // adds	r4, r0, #0
                ctx.R4 = ctx.R0;

                // adds	r5, r1, #0
                ctx.R5 = ctx.R1;

                // ldr	r1, [r5, #0x70]
                ctx.R1 = Loads.Word(ctx.R5 + 112u, 0x28012801u);

                // ldrb	r0, [r1, #0x8]
                ctx.R0 = Memory.Read8(ctx.R1 + 8u, 0xD006D006u);

                // cmp r0, #0x1
                {
                    // A value of 1 in the byte at offset 8 of that block ends the routine with
                    // result 0; only Z is consumed by the branch.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(1);
                    uint _result = _op1 - _op2;
                    ctx.Z = _result == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // beq .ReturnZero
                if (ctx.Z) {
                    // Taken and not-taken arms charge different fetch costs, so each arm adds its
                    // own cycles before control moves on.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto ReturnZero;
                } else {
                    Scheduler.Cycles += 1u + CPUTiming.ROMFetch(3u, 0u, 1u, 0u, 1u);
                }

                // adds	r0, r1, #0
                ctx.R0 = ctx.R1;

                // adds	r0, #0xa4
                ctx.R0 = ctx.R0 + 164u;

                // ldrb	r0, [r0, #0x0]
                ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001u);

                // cmp r0, #0x4
                {
                    // The byte at offset 0xA4 (164) of the same block is tested twice: 4 and 1
                    // both give result 0, and any other value goes on to the random check.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(4);
                    uint _result = _op1 - _op2;
                    ctx.Z = _result == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // beq .ReturnZero
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto ReturnZero;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2u, 0u, 0u, 0u, 0u);
                }

                // cmp r0, #0x1
                {
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(1);
                    uint _result = _op1 - _op2;
                    ctx.Z = _result == 0u;
                    ctx.C = _op1 >= _op2;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // bne .HandlePokemonChance
                if (!ctx.Z) {
                    // A value of 1 does not branch and falls through into ReturnZero, which is how
                    // the second rejection is reached.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto HandlePokemonChance;
                }

            ReturnZero:
                Scheduler.Cycles += CPUTiming.ROMFetch(2u, 0u, 0u, 0u, 0u);
                // movs	r0, #0x0
                {
                    // movs also sets N and Z (here Z=1, N=0); nothing after this point reads them.
                    uint res = 0u;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0u;
                    ctx.R0 = res;
                }

                // b .PopRegisters
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                // Skips the end block, so R0 stays 0 and R6 is never copied in.
                goto PopRegisters;

            HandlePokemonChance:
                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // movs	r0, #0x64
                {
                    // 100 is the argument to DungeonRandInt, whose result comes back in R0.
                    uint res = 100u;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0u;
                    ctx.R0 = res;
                }

                // bl	DungeonRandInt
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                // R14 gets the odd return address, with the Thumb bit set as bl would leave it,
                // while TryResumeAt is given the same address with bit 0 cleared.
                ctx.R14 = 134510935u;
                Funcs.DungeonRandInt(ctx);
                // If the callee leaves Recomp unwinding and this resume point is not accepted, the
                // method returns at once, with SP still lowered and R4 to R6 not restored in ctx.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134510934u)) {
                    return;
                }

                Scheduler.Cycles += 2u + CPUTiming.ROMFetch(3u, 1u, 2u, 0u, 2u);
                // ldr	r1, =gPokemonChanceX1000
                ctx.R1 = 0x080F4FA2u;

                // ldrsh	r1, [r1, r2]
                ctx.R2 = 0u;
                // R2 is zeroed so the indexed load reads exactly the halfword at 0x080F4FA2,
                // sign-extended to 32 bits for the signed compare.
                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x42884288u);

                // movs	r6, #0x0
                ctx.R6 = 0u;

                // cmp r0, r1
                {
                    // Signed compare of the random value against the loaded threshold; only N and
                    // V are produced because bge tests N == V. Example: random 30 against
                    // threshold 70 gives 0xFFFFFFD8, N=1, V=0, so the branch is not taken and R6
                    // becomes 1; a random value of 70 or more leaves R6 at 0.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(ctx.R1);
                    uint _result = _op1 - _op2;
                    ctx.N = (int)(_result) < 0;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // bge	.IgnorePokemonChance
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto IgnorePokemonChance;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
                }

                // movs	r6, #0x1
                ctx.R6 = 1u;

            // From here R6 holds the provisional result, and the held-item checks below may
            // overwrite it.
            IgnorePokemonChance:
                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // adds	r0, r4, #0
                {
                    // Moves the first entity into R0 as the argument; the flags set here are not
                    // read before the call.
                    uint _op1 = (uint)(ctx.R4);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // bl	GetEntityType
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134510955u;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134510954u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2u, 0u, 0u, 0u, 0u);
                // cmp r0, #0x1
                {
                    // Only a type of 1 gets the first entity's HasHeldItem checks; any other value
                    // skips to the second entity's check with R6 unchanged.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(1);
                    uint _result = _op1 - _op2;
                    ctx.Z = _result == 0u;
                }

                // bne	.UseDefaultChance
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto UseDefaultChance;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
                }

                // adds	r0, r4, #0
                {
                    uint _op1 = (uint)(ctx.R4);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // movs	r1, #0x28
                {
                    // HasHeldItem receives the entity in R0 and 40 in R1.
                    uint res = 40u;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0u;
                    ctx.R1 = res;
                }

                // bl	HasHeldItem
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134510967u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134510966u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // lsls	r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;

                // cmp r0, #0x0
                {
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 - _op2;
                    uint result = _result;
                    ctx.Z = result == 0u;
                }

                // beq	.HandleActorHeldItemChance
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    // A false result for 40 goes on to test 42; a true result forces R6 to 0, and
                    // 42 is never checked.
                    goto HandleActorHeldItemChance;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2u, 0u, 0u, 0u, 0u);
                }

                // movs	r6, #0x0
                ctx.R6 = 0u;

                // b .UseDefaultChance
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                // R6 has already been cleared for the true case, so control jumps past the test
                // with 42.
                goto UseDefaultChance;

            HandleActorHeldItemChance:
                Scheduler.Cycles += CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
                // adds	r0, r4, #0
                {
                    uint _op1 = (uint)(ctx.R4);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // movs	r1, #0x2a
                {
                    // HasHeldItem with 42 being true sets R6 to 1 whatever the random draw gave;
                    // false leaves R6 as the draw set it.
                    uint res = 42u;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0u;
                    ctx.R1 = res;
                }

                // bl	HasHeldItem
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134510989u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134510988u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // lsls	r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;

                // cmp r0, #0x0
                {
                    // The same low-byte test as above is applied to the result for 42.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 - _op2;
                    uint result = _result;
                    ctx.Z = result == 0u;
                }

                // beq	.UseDefaultChance
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto UseDefaultChance;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
                }

                // movs	r6, #0x1
                ctx.R6 = 1u;

            // Every path that was not rejected reaches this point; the second entity's test runs
            // last, so its outcome overrides anything set above.
            UseDefaultChance:
                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // adds	r0, r5, #0
                {
                    uint _op1 = (uint)(ctx.R5);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // bl	GetEntityType
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134511003u;
                // GetEntityType on the second entity in R5; a value other than 1 goes straight to
                // the end with R6 as it is.
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134511002u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2u, 0u, 0u, 0u, 0u);
                // cmp r0, #0x1
                {
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(1);
                    uint _result = _op1 - _op2;
                    ctx.Z = _result == 0u;
                }

                // bne	.end
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto reach_return_1;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4u, 0u, 0u, 0u, 0u);
                }

                // adds	r0, r5, #0
                {
                    uint _op1 = (uint)(ctx.R5);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // movs	r1, #0x25
                {
                    // HasHeldItem on the second entity with 37; true forces R6 to 0, false keeps
                    // R6.
                    uint res = 37u;
                    ctx.N = (int)(res) < 0;
                    ctx.Z = res == 0u;
                    ctx.R1 = res;
                }

                // bl	HasHeldItem
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                ctx.R14 = 134511015u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134511014u)) {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3u, 0u, 0u, 0u, 0u);
                // lsls	r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;

                // cmp r0, #0x0
                {
                    // Low-byte test again: only a nonzero low byte counts as true.
                    uint _op1 = (uint)(ctx.R0);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 - _op2;
                    uint result = _result;
                    ctx.Z = result == 0u;
                }

                // beq	.end
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 1u, 0u, 0u, 0u);
                    goto reach_return_1;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
                }

                // movs	r6, #0x0
                ctx.R6 = 0u;

            reach_return_1: // :end
                Scheduler.Cycles += CPUTiming.ROMFetch(1u, 0u, 0u, 0u, 0u);
                // adds	r0, r6, #0
                {
                    // Copies R6 into R0 as the result, 0 or 1; ReturnZero is the only path that
                    // enters PopRegisters without passing here.
                    uint _op1 = (uint)(ctx.R6);
                    uint _op2 = (uint)(0);
                    uint _result = _op1 + _op2;
                    ctx.N = (int)(_result) < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

            PopRegisters:
                // pop	{r4, r5, r6}
                {
                    // Restores R4 to R6 from the three lowest words written at entry and raises SP
                    // by 12.
                    Scheduler.Cycles += 2u + CPUTiming.ROMFetch(0u, 0u, 1u, 1u, 1u);
                    uint sp_00050C74 = ctx.R13;
                    uint val = sp_00050C74;
                    ctx.R4 = Memory.Read32(val, 0x47084708u);
                    ctx.R5 = Memory.Read32(val + 4u, 0x47084708u);
                    ctx.R6 = Memory.Read32(val + 8u, 0x47084708u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(val, 3);
                    ctx.R13 = sp_00050C74 + 12u;
                }

                // pop	{r1}
                {
                    // The saved LR is popped into R1, not PC, so R1 is overwritten on return and
                    // SP ends at its entry value.
                    uint sp_00050C80 = ctx.R13;
                    uint val = sp_00050C80;
                    ctx.R1 = Memory.Read32(val, 0u);
                    ctx.R13 = sp_00050C80 + 4u;
                }

                // bx	r1
                var _lr_value = ctx.R1;
                // Bit 0 of the popped address selects Thumb state for the jump cost.
                var _lr_thumb = (_lr_value & 1u) != 0u;
                Scheduler.Cycles += CPUTiming.JumpCycles(_lr_value, _lr_thumb);
                // If the popped address equals the entry return address (bit 0 ignored), the C#
                // method simply returns to its caller. Otherwise the unsigned subtraction checks
                // the 132 bytes from 0x08047932, which hold this routine's own resume points such
                // as 0x08047956. An address there throws JumpError; lower addresses wrap to large
                // values and fail the test, and any address outside the span goes through
                // IndirectJump.
                if ((_lr_value & ~0x1u) != r14_first) {
                    if (((_lr_value & ~0x1u) - 0x08047932u) < 132u) {
                        throw Recomp.JumpError("CanProjectileHitTarget", 134511028u, _lr_value);
                    }
                    Recomp.IndirectJump(ctx, _lr_value);
                }
            }
        }
    }
}
