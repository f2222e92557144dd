/*
 * Two routines that work on guest CPU state in a RecompContext and charge cycle costs to Scheduler
 * throughout. Each reads a signed halfword from a table at 135227488+50, indexed by a halfword
 * 1632 bytes into the structure whose address is the word at 33797144. The second routine uses
 * that index plus one. A zero entry sends either routine straight to its epilogue. Otherwise
 * TrySpawnMonsterAndActivatePlusMinus_Async resets flags and scans 20 slots using AbilityIsActive,
 * while sub_8044AB4 scans until EntityIsValid accepts a slot. Both then call TryForcedLoss_Async
 * and return through a popped return address checked against R14 from entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs come only from ctx and results show only in ctx registers, flags and guest
        /// memory. R14 must hold the caller's return address on entry, because the epilogue
        /// compares the popped return address against it.
        /// </summary>
        public static void TrySpawnMonsterAndActivatePlusMinus_Async(RecompContext ctx)
        {
            // The low bit is cleared so that the final comparison ignores it.
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 4, 4, 3, 2);
            // Pending scheduler events run before any register is saved.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var _old_r13 = ctx.R13;
            // Pushes R4, R5, R6, R7 and R14 as five consecutive words below SP, with R4 at the
            // lowest address. SequentialSaving then credits back part of the cost of that burst.
            Memory.Write32(_old_r13 - 20, ctx.R4);
            Memory.Write32(_old_r13 - 16, ctx.R5);
            Memory.Write32(_old_r13 - 12, ctx.R6);
            Memory.Write32(_old_r13 - 8, ctx.R7);
            Memory.Write32(_old_r13 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_old_r13 - 20, 5);
            ctx.R13 = _old_r13 - 20;
            // R8 is pushed through R7, giving a 24-byte frame. The epilogue must pop in reverse
            // order: R8 first, then R4 to R7, then the return address.
            ctx.R7 = ctx.R8;
            var _old_r13_1 = ctx.R13;
            Memory.Write32(_old_r13_1 - 4, ctx.R7);
            ctx.R13 = _old_r13_1 - 4;
            ctx.R1 = 135227488;
            // R4 keeps the address 33797144 until the loop setup copies it into R7.
            ctx.R4 = 33797144;
            ctx.R0 = Loads.Word(ctx.R4, 13762770);
            ctx.R2 = 204;
            // 204 << 3 = 1632, the offset of the index halfword inside the pointed-to structure.
            ctx.R2 <<= 3;
            ctx.R0 += ctx.R2;
            ctx.R3 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 825372978);
            // Index times 2 plus base+50: an index of 3 reads the halfword at 135227488+56.
            ctx.R0 <<= 1;
            ctx.R1 += 50;
            ctx.R0 += ctx.R1;
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3496530024);
            var arg0 = ctx.R0;
            var arg1_0 = 0u;
            // The compare is a subtraction of zero. Only Z decides the branch, and C, V and N are
            // left in ctx for whatever runs next.
            var arg2_0 = arg0 - arg1_0;
            ctx.N = (int)arg2_0 < 0;
            ctx.Z = arg2_0 == 0;
            ctx.C = arg0 >= arg1_0;
            ctx.V = (int)((arg0 ^ arg1_0) & (arg0 ^ arg2_0)) < 0;
            uint a0, a1, a2;
            if (ctx.Z)
            {
                // Zero entry: only the branch cost is charged before falling to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the odd continuation address. If unwinding is in progress and
                // TryResumeAt with that address minus one fails, the method returns at once and
                // skips its epilogue.
                ctx.R14 = 134498749;
                TrySpawnWildMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498748))
                    return;
                Scheduler.Cycles += 10 + CPUTiming.ROMFetch(9, 11, 7, 9, 1);
                ctx.R0 = Loads.Word(ctx.R4, 411048064);
                // Clears four consecutive bytes at offsets 0x37f8 to 0x37fb of the structure the
                // word at R4 points to. Each store reloads that pointer first.
                ctx.R2 = 0x37f8;
                ctx.R0 += ctx.R2;
                ctx.R2 = 0;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 415242432);
                ctx.R3 = 0x37f9;
                ctx.R0 += ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 406853696);
                ctx.R1 = 0x37fa;
                ctx.R0 += ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 415242432);
                // R3 goes from 0x37f9 to 0x37fb, the last of the four bytes.
                ctx.R3 += 2;
                ctx.R0 += ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 415307969);
                // Resets the word at +0x17b2c to 0 and the word at +0x17b38 to 2. A slot that
                // passes the ability-50 test below may overwrite both.
                ctx.R3 = 0x17b2c;
                ctx.R1 = ctx.R0 + ctx.R3;
                Memory.Write32(ctx.R1, ctx.R2);
                ctx.R1 = 0x17b38;
                ctx.R0 += ctx.R1;
                ctx.R1 = 2;
                Memory.Write32(ctx.R0, ctx.R1);
                // R8 is the slot index, starting at 0 because R2 still holds 0. R7 keeps the
                // pointer holder address, since R4 is reused inside the loop.
                ctx.R8 = ctx.R2;
                ctx.R7 = ctx.R4;
                // Runs for R8 = 0 through 19, 20 iterations in all. A slot is processed whether or
                // not earlier slots passed.
                while (true)
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    // Slot address is the pointer plus 0x135cc plus R8*4. For example, R8 = 5
                    // gives pointer+0x135e0. R5 keeps the slot's word for the whole iteration.
                    ctx.R0 = Loads.Word(ctx.R7, 9502865);
                    ctx.R2 = ctx.R8;
                    ctx.R1 = ctx.R2 << 2;
                    ctx.R3 = 0x135cc;
                    ctx.R0 += ctx.R3;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R5 = Loads.Word(ctx.R0, 4026593280);
                    // Adding zero copies R5 into R0 with flags. C and V always come out false, and
                    // N and Z follow the value.
                    a0 = ctx.R5;
                    a1 = 0;
                    a2 = a0 + a1;
                    ctx.N = (int)a2 < 0;
                    ctx.Z = a2 == 0;
                    ctx.C = a2 < a0;
                    ctx.V = (int)((a0 ^ a2) & (a1 ^ a2)) < 0;
                    ctx.R0 = a2;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134498823;
                    // EntityIsValid receives the slot word in R0.
                    EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498822))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low 8 bits of the result count. A result of 0x100 shifts to 0 and
                    // is treated as false.
                    ctx.R0 <<= 24;
                    var arg0_2 = ctx.R0;
                    ctx.Z = arg0_2 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 2, 1, 1);
                        // R4 now holds the word at slot+112. Its byte at +328 (164 << 1) is
                        // cleared for every valid slot.
                        ctx.R0 = Loads.Word(ctx.R5 + 112, 547627172);
                        ctx.R4 = ctx.R0;
                        ctx.R0 = 164;
                        ctx.R0 <<= 1;
                        ctx.R1 = ctx.R4 + ctx.R0;
                        ctx.R0 = 0;
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // R6 becomes 1 when the byte at R4+6 is zero, else 0. It picks which byte
                        // of each flag pair is set below. For example, a zero byte makes the
                        // writes land at 0x37fb and 0x37f9.
                        ctx.R0 = Memory.Read8(ctx.R4 + 6, 671098880);
                        ctx.R6 = 1;
                        var arg0_3 = ctx.R0;
                        ctx.Z = arg0_3 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R6 = 0;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Sets up AbilityIsActive(R0 = slot word, R1 = 50). N and Z come from the
                        // immediate, so Z is false, while C and V come from the add.
                        a0 = ctx.R5;
                        a1 = 0;
                        a2 = a0 + a1;
                        ctx.C = a2 < a0;
                        ctx.V = (int)((a0 ^ a2) & (a1 ^ a2)) < 0;
                        ctx.R0 = a2;
                        var arg1 = 50u;
                        ctx.N = (int)arg1 < 0;
                        ctx.Z = arg1 == 0;
                        ctx.R1 = arg1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134498861;
                        AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498860))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // As before, only the low byte of the returned value decides.
                        ctx.R0 <<= 24;
                        var arg0_5 = ctx.R0;
                        ctx.Z = arg0_5 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 2, 3, 2);
                            // Stores the slot word at +0x17b2c and the word at R4+152 at +0x17b38.
                            // A later passing slot overwrites an earlier one, so the last one in
                            // slot order wins.
                            ctx.R1 = Loads.Word(ctx.R7, 411572360);
                            ctx.R2 = 0x17b2c;
                            ctx.R0 = ctx.R1 + ctx.R2;
                            Memory.Write32(ctx.R0, ctx.R5);
                            ctx.R3 = 0x17b38;
                            ctx.R1 += ctx.R3;
                            ctx.R0 = ctx.R4;
                            ctx.R0 += 152;
                            ctx.R0 = Loads.Word(ctx.R0, 472390696);
                            Memory.Write32(ctx.R1, ctx.R0);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        a0 = ctx.R5;
                        a1 = 0;
                        a2 = a0 + a1;
                        ctx.C = a2 < a0;
                        ctx.V = (int)((a0 ^ a2) & (a1 ^ a2)) < 0;
                        ctx.R0 = a2;
                        // Same call pattern, now asking with 63.
                        arg1 = 63;
                        ctx.N = (int)arg1 < 0;
                        ctx.Z = arg1 == 0;
                        ctx.R1 = arg1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134498895;
                        AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498894))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        var arg0_7 = ctx.R0;
                        ctx.Z = arg0_7 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                            // Sets the byte at +0x37fa+R6 to 1, which is 0x37fa or 0x37fb.
                            ctx.R0 = Loads.Word(ctx.R7, 406853696);
                            ctx.R1 = 0x37fa;
                            ctx.R0 = ctx.R0 + ctx.R1 + ctx.R6;
                            ctx.R1 = 1;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        a0 = ctx.R5;
                        a1 = 0;
                        a2 = a0 + a1;
                        ctx.C = a2 < a0;
                        ctx.V = (int)((a0 ^ a2) & (a1 ^ a2)) < 0;
                        ctx.R0 = a2;
                        // Third query, with 56.
                        arg1 = 56;
                        ctx.N = (int)arg1 < 0;
                        ctx.Z = arg1 == 0;
                        ctx.R1 = arg1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134498921;
                        AbilityIsActive(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498920))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        var arg0_9 = ctx.R0;
                        ctx.Z = arg0_9 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 1, 1);
                            // Sets the byte at +0x37f8+R6 to 1, which is 0x37f8 or 0x37f9.
                            ctx.R0 = Loads.Word(ctx.R7, 411048064);
                            ctx.R2 = 0x37f8;
                            ctx.R0 += ctx.R2 + ctx.R6;
                            ctx.R1 = 1;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Advances the index, then tests it against 0x13. The signed greater-than
                    // condition (!Z and N == V) exits once R8 reaches 20.
                    ctx.R3 = 1;
                    ctx.R8 += ctx.R3;
                    ctx.R0 = ctx.R8;
                    var arg0_10 = ctx.R0;
                    var arg1_1 = 0x13u;
                    var arg2 = arg0_10 - arg1_1;
                    ctx.N = (int)arg2 < 0;
                    ctx.Z = arg2 == 0;
                    ctx.C = arg0_10 >= arg1_1;
                    ctx.V = (int)((arg0_10 ^ arg1_1) & (arg0_10 ^ arg2)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                        break;
                    // Cost of the backward branch, charged only when the loop repeats.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // TryForcedLoss_Async runs once with R0 = 0, after all 20 slots are scanned.
                var arg0_11 = 0u;
                ctx.N = (int)arg0_11 < 0;
                ctx.Z = arg0_11 == 0;
                ctx.R0 = arg0_11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134498955;
                TryForcedLoss_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134498954))
                    return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            var _old_r13_2 = ctx.R13;
            var _base_addr = _old_r13_2;
            // Pops R8 through R3 first, matching the last push.
            ctx.R3 = Memory.Read32(_base_addr, 3169893616);
            ctx.R13 = _old_r13_2 + 4;
            ctx.R8 = ctx.R3;
            var _old_r13_3 = ctx.R13;
            var _base_addr_1 = _old_r13_3;
            // Restores R4 to R7 from four consecutive words. SP has then risen 20 bytes in total.
            ctx.R4 = Memory.Read32(_base_addr_1 + 0, 1191200512);
            ctx.R5 = Memory.Read32(_base_addr_1 + 4, 1191200512);
            ctx.R6 = Memory.Read32(_base_addr_1 + 8, 1191200512);
            ctx.R7 = Memory.Read32(_base_addr_1 + 12, 1191200512);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_base_addr_1, 4);
            ctx.R13 = _old_r13_3 + 16;
            var _old_r13_4 = ctx.R13;
            var _base_addr_2 = _old_r13_4;
            // The return address is popped into R0, so R0 carries no result to the caller.
            ctx.R0 = Memory.Read32(_base_addr_2, 1751148640);
            ctx.R13 = _old_r13_4 + 4;
            var _t0 = ctx.R0;
            // JumpCycles receives the target's low bit as a mode flag.
            Scheduler.Cycles += CPUTiming.JumpCycles(_t0, (_t0 & 1u) != 0);
            // A target equal to the entry return address simply returns. Otherwise, a target in
            // [134498710, 134498996) throws JumpError, and any other target is dispatched through
            // IndirectJump.
            if ((_t0 & ~1u) != _returnAddress)
            {
                if ((_t0 & ~1u) >= 134498710 && (_t0 & ~1u) < 134498996)
                    throw Recomp.JumpError(nameof(TrySpawnMonsterAndActivatePlusMinus_Async), 134498962, _t0);
                Recomp.IndirectJump(ctx, _t0);
            }
        }
        /// <summary>
        /// Only R4 and the return address are saved, and R4 serves as the loop index.
        /// </summary>
        public static void sub_8044AB4(RecompContext ctx)
        {
            var _returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(10, 3, 3, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var _old_r13 = ctx.R13;
            // Two-word push: R4 at SP-8 and R14 at SP-4, then SP drops by 8.
            Memory.Write32(_old_r13 - 8, ctx.R4);
            Memory.Write32(_old_r13 - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_old_r13 - 8, 2);
            ctx.R13 = _old_r13 - 8;
            ctx.R1 = 135227488;
            ctx.R0 = 33797144;
            ctx.R0 = Loads.Word(ctx.R0, 13762770);
            ctx.R2 = 204;
            ctx.R2 <<= 3;
            ctx.R0 += ctx.R2;
            ctx.R2 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4194368);
            // Same lookup as the other routine, but with the index plus one. An index of 3 reads
            // (3+1)*2 = 8, that is, 135227488+58.
            ctx.R0 += 1;
            ctx.R0 <<= 1;
            ctx.R1 += 50;
            ctx.R0 += ctx.R1;
            ctx.R1 = 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3491876897);
            var arg0 = ctx.R0;
            var arg1_0 = 0u;
            var arg2_0 = arg0 - arg1_0;
            ctx.N = (int)arg2_0 < 0;
            ctx.Z = arg2_0 == 0;
            ctx.C = arg0 >= arg1_0;
            ctx.V = (int)((arg0 ^ arg1_0) & (arg0 ^ arg2_0)) < 0;
            uint a0, a1, a2;
            if (ctx.Z)
            {
                // Zero entry goes straight to the epilogue.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R4 counts slots from 0. At most 20 are examined (R4 = 0 to 19).
                ctx.R4 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The bound is tested at the top of the loop. Exhausting all 20 slots exits
                    // here, paying the branch cost.
                    var arg0_1 = ctx.R4;
                    var arg1 = 0x13u;
                    var arg2 = arg0_1 - arg1;
                    ctx.N = (int)arg2 < 0;
                    ctx.Z = arg2 == 0;
                    ctx.C = arg0_1 >= arg1;
                    ctx.V = (int)((arg0_1 ^ arg1) & (arg0_1 ^ arg2)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }

                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 4, 1, 3);
                    // The pointer holder is reloaded every pass, since R0 is overwritten by the
                    // call. For example, R4 = 2 reads the word at pointer+0x135d4.
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 1242319372);
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R2 = 0x135cc;
                    ctx.R0 += ctx.R2;
                    a0 = ctx.R0;
                    a1 = ctx.R1;
                    a2 = a0 + a1;
                    ctx.N = (int)a2 < 0;
                    ctx.Z = a2 == 0;
                    ctx.C = a2 < a0;
                    ctx.V = (int)((a0 ^ a2) & (a1 ^ a2)) < 0;
                    ctx.R0 = a2;
                    ctx.R0 = Loads.Word(ctx.R0, 4210227954);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134499069;
                    EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499068))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result is tested, as a compare against
                    // zero.
                    ctx.R0 <<= 24;
                    var arg0_2 = ctx.R0;
                    var arg1_1 = 0u;
                    var arg2_1 = arg0_2 - arg1_1;
                    ctx.Z = arg2_1 == 0;
                    ctx.C = arg0_2 >= arg1_1;
                    ctx.V = (int)((arg0_2 ^ arg1_1) & (arg0_2 ^ arg2_1)) < 0;
                    // The first slot that passes triggers DisplayActions_Async with R0 = 0 and
                    // ends the scan. If no slot passes, it is never called.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        var arg0_3 = 0u;
                        ctx.N = (int)arg0_3 < 0;
                        ctx.Z = arg0_3 == 0;
                        ctx.R0 = arg0_3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134499081;
                        DisplayActions_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499080))
                            return;
                        break;
                    }

                    // For a rejected slot, the event check comes before the increment.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R4 += 1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // sub_807EAA0 is called with R0 = 1 and R1 = 0. It runs after the scan whether or
                // not a slot passed.
                ctx.R0 = 1;
                var arg0_4 = 0u;
                ctx.N = (int)arg0_4 < 0;
                ctx.Z = arg0_4 == 0;
                ctx.R1 = arg0_4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134499089;
                sub_807EAA0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499088))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_8086AC0 receives registers as sub_807EAA0 left them.
                ctx.R14 = 134499093;
                sub_8086AC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499092))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // TryForcedLoss_Async with R0 = 0 is the last call on the nonzero-entry path.
                var arg0_5 = 0u;
                ctx.N = (int)arg0_5 < 0;
                ctx.Z = arg0_5 == 0;
                ctx.R0 = arg0_5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134499099;
                TryForcedLoss_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499098))
                    return;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var _old_r13_1 = ctx.R13;
            var _base_addr = _old_r13_1;
            // Pops R4, then pops the return address into R0 in a separate step.
            ctx.R4 = Memory.Read32(_base_addr, 1191200512);
            ctx.R13 = _old_r13_1 + 4;
            var _old_r13_2 = ctx.R13;
            var _base_addr_1 = _old_r13_2;
            ctx.R0 = Memory.Read32(_base_addr_1, 3021517848);
            ctx.R13 = _old_r13_2 + 4;
            var _t0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_t0, (_t0 & 1u) != 0);
            // A matching return address simply returns. Targets in [134498998, 134499112) throw
            // JumpError, and others go through IndirectJump.
            if ((_t0 & ~1u) != _returnAddress)
            {
                if ((_t0 & ~1u) >= 134498998 && (_t0 & ~1u) < 134499112)
                    throw Recomp.JumpError(nameof(sub_8044AB4), 134499102, _t0);
                Recomp.IndirectJump(ctx, _t0);
            }
        }
    }
}
