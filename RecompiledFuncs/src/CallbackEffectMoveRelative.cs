/*
 * Runs a group of Thumb-style routines against the shared register context and emulated memory,
 * charging cycle costs to Scheduler and handling pending events when the cycle count reaches
 * Scheduler.NextEvent. GroundEffect_Action and sub_80AD7AC each walk 16 slots, 452 bytes apart,
 * starting from a base pointer read from 0x03001B8C, and skip any slot whose signed halfword at
 * offset 6 is -1. Both can clear the byte at slot+316 and pass the halfword at slot+318 to
 * sub_80A6EFC. The word at 0x0203B4B8 is shared state: GroundLink_Select stores a pointer there,
 * sub_80AD868 and sub_80AD874 zero it, and GetCurrentGroundLink indexes it in 8-byte steps. Every
 * routine ends by comparing its return target with the entry link address to choose between a
 * plain C# return and an indirect jump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Saves the link register, calls sub_80AD430 with the caller's registers unchanged, and
        /// returns through the saved address. Because that address is popped into R1, whatever
        /// sub_80AD430 left in R0 reaches the caller untouched.
        /// </summary>
        public static void CallbackEffectMoveRelative(RecompContext ctx) {
            // The entry link address with its Thumb bit cleared. If the final branch target
            // matches it, the routine simply returns to its C# caller instead of dispatching an
            // indirect jump.
            uint _start = ctx.R14 & ~1u;

            // Cycles for this block are charged before any of its work runs, so HandleEvents sees
            // a count that already includes the block.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {lr}
            {
                uint _addr = ctx.R13;
                Memory.Write32(_addr - 4u, ctx.R14);
                ctx.R13 = _addr - 4u;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address is this call site plus one, with the Thumb bit set. The callee
            // records it as its own _start, which lets it return normally when it pops this value
            // back.
            ctx.R14 = 0x080AD70Fu;
            Funcs.sub_80AD430(ctx);
            // If an unwind is in progress and cannot resume at this call site (the return address
            // without its Thumb bit), the routine exits at once and the unwind propagates upward.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD70Eu))
                return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
            {
                uint _addr = ctx.R13;
                ctx.R1 = Memory.Read32(_addr, 0u);
                ctx.R13 = _addr + 4u;
            }

            uint _target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            // Targets inside this routine's own address range throw. The unsigned subtraction
            // wraps lower addresses to huge values, so only targets in the range 0x080AD70A to
            // 0x080AD711 fall under 8. Other mismatches go through IndirectJump.
            if ((_target & ~1u) != _start) {
                if ((_target & ~1u) - 0x080AD70Au < 8u)
                    throw Recomp.JumpError("CallbackEffectMoveRelative", 0x080AD710u, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// Runs an action step for each of 16 slots. A result of 0 from HandleAction runs a
        /// predefined script, a result of 4 deletes the effect by its index, and for any other
        /// result, or after the script, a pending flag at slot+316 triggers sub_80A6EFC. R8 is
        /// saved on entry and restored on exit, because the loop uses it to hold the -1 marker.
        /// </summary>
        public static void GroundEffect_Action(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {r4-r7, lr}
            {
                uint _addr = ctx.R13 - 20u;
                Memory.Write32(_addr, ctx.R4);
                Memory.Write32(_addr + 4u, ctx.R5);
                Memory.Write32(_addr + 8u, ctx.R6);
                Memory.Write32(_addr + 12u, ctx.R7);
                Memory.Write32(_addr + 16u, ctx.R14);
                // Five consecutive word stores are charged as one sequential burst, so the saving
                // for sequential access is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = _addr;
            }

            // High registers cannot be pushed directly, so R8 is copied into R7 and pushed. The
            // pop {r3} at exit reads it back into R8, which keeps the push and pop in reverse
            // order.
            ctx.R7 = ctx.R8;

            // push {r7}
            {
                uint _addr = ctx.R13;
                Memory.Write32(_addr - 4u, ctx.R7);
                ctx.R13 = _addr - 4u;
            }

            ctx.R0 = 0x03001B8Cu;
            ctx.R5 = Loads.Word(ctx.R0, 536944641u);
            ctx.R7 = 0u;
            ctx.R0 = 1u;
            // 0 minus 1 gives 0xFFFFFFFF, i.e. -1. This is compared against each slot's signed
            // halfword at offset 6.
            ctx.R0 = 0u - ctx.R0;
            ctx.R8 = ctx.R0;
            ctx.R1 = 158u;
            ctx.R1 = ctx.R1 << 1;
            // 158 shifted left by 1 is 316, so R6 points at byte slot+316 and R5 at the slot base.
            // Both pointers advance together.
            ctx.R6 = ctx.R5 + ctx.R1;

            // R7 counts slot indices from 0. The loop exits once R7 is greater than 15, so exactly
            // 16 slots are visited.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R3 = 6u;
                // Signed halfword load: a stored 0xFFFF becomes 0xFFFFFFFF and matches R8, which
                // marks the slot to be skipped.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 3492466730u);
                uint _difference = ctx.R0 - ctx.R8;
                ctx.Z = _difference == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                    ctx.R4 = ctx.R5;
                    ctx.R4 = ctx.R4 + 56u;
                    {
                        // A flag-setting register copy. R0 receives slot+56, and the condition
                        // flags mirror that move as a side effect.
                        uint _lhs = ctx.R4, _rhs = 0u, _sum = _lhs + _rhs;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0u;
                        ctx.C = _sum < _lhs;
                        ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                        ctx.R0 = _sum;
                    }
                    ctx.R1 = 0x0811874Cu;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080AD741u;
                    // Called with R0 = slot+56 and R1 = 0x0811874C. Its R0 result decides the
                    // branch below.
                    Funcs.HandleAction(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD740u))
                        return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 16;
                    // Only the low 16 bits of the HandleAction result count, read as a signed
                    // value. For example, 0x00010004 becomes 4.
                    ctx.R0 = (uint)((int)ctx.R0 >> 16);
                    ctx.Z = ctx.R0 == 0u;

                    bool effectDeleted = false;
                    // For a zero result, ExecutePredefinedScript gets R0 = slot+56, R1 = 0, R2 =
                    // 1, R3 = 0x08118758. Afterwards the flag check at slot+316 still runs,
                    // because effectDeleted stays false.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                        {
                            uint _lhs = ctx.R4, _rhs = 0u, _sum = _lhs + _rhs;
                            ctx.C = _sum < _lhs;
                            ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                            ctx.R0 = _sum;
                        }
                        ctx.R1 = 0u;
                        {
                            uint _value = 1u;
                            ctx.N = (int)_value < 0;
                            ctx.Z = _value == 0u;
                            ctx.R2 = _value;
                        }
                        ctx.R3 = 0x08118758u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080AD769u;
                        Funcs.ExecutePredefinedScript(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD768u))
                            return;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Only a result of exactly 4 leads to deletion. Any other nonzero value
                        // falls through to the flag check.
                        uint _remainder = ctx.R0 - 4u;
                        ctx.Z = _remainder == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                // R7 holds the current slot index, and GroundEffect_Delete
                                // receives it in R0.
                                uint _lhs = ctx.R7, _rhs = 0u, _sum = _lhs + _rhs;
                                ctx.N = (int)_sum < 0;
                                ctx.Z = _sum == 0u;
                                ctx.C = _sum < _lhs;
                                ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                                ctx.R0 = _sum;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080AD753u;
                            Funcs.GroundEffect_Delete(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD752u))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // After a deletion, the flag check at slot+316 is skipped for this
                            // slot.
                            effectDeleted = true;
                        }
                    }

                    if (!effectDeleted) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // A nonzero byte here requests the sub_80A6EFC call. It is zeroed before
                        // the call, so each request is served once.
                        ctx.R0 = Memory.Read8(ctx.R6, 3490566157u);
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 1, 2, 0, 1);
                            ctx.R0 = 0u;
                            Memory.Write8(ctx.R6, (byte)ctx.R0);
                            ctx.R1 = 162u;
                            ctx.R1 = ctx.R1 << 1;
                            // 162 shifted left by 1 is 324, so sub_80A6EFC gets R0 = slot+324.
                            ctx.R0 = ctx.R5 + ctx.R1;
                            ctx.R2 = Loads.Halfword(ctx.R6 + 2u, 22741339u);
                            ctx.R3 = 248u;
                            // 248 shifted left by 5 is 0x1F00, which masks bits 8 to 12 of the
                            // halfword at slot+318.
                            ctx.R3 = ctx.R3 << 5;
                            {
                                uint _lhs = ctx.R3, _rhs = 0u, _sum = _lhs + _rhs;
                                ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                                ctx.R1 = _sum;
                            }
                            ctx.R1 = ctx.R1 & ctx.R2;
                            // The low byte of the halfword is sign-extended into R2. For example,
                            // 0x03FF gives R1 = 0x0300 and R2 = -1, while 0x0305 gives R1 = 0x0300
                            // and R2 = 5.
                            ctx.R2 = ctx.R2 << 24;
                            {
                                uint _shifted = (uint)((int)ctx.R2 >> 24);
                                ctx.N = (int)_shifted < 0;
                                ctx.Z = _shifted == 0u;
                                ctx.C = (ctx.R2 & 0x800000u) != 0u;
                                ctx.R2 = _shifted;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080AD78Bu;
                            Funcs.sub_80A6EFC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD78Au))
                                return;
                        }
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(9, 0, 0, 0, 0);
                // The index is incremented and sign-extended from 16 bits. 226 shifted left by 1
                // is 452, the stride that advances both slot pointers.
                ctx.R0 = ctx.R7 + 1u;
                ctx.R0 = ctx.R0 << 16;
                ctx.R7 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = 226u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R6 = ctx.R6 + ctx.R0;
                ctx.R5 = ctx.R5 + ctx.R0;
                {
                    uint _lhs = ctx.R7, _rhs = 15u, _result = _lhs - _rhs;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                }
                // A signed greater-than test: the loop breaks only when R7 is greater than 15, so
                // the pass with R7 = 15 still runs.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);

            // pop {r3}
            {
                uint _addr = ctx.R13;
                ctx.R3 = Memory.Read32(_addr, 3169893616u);
                ctx.R13 = _addr + 4u;
            }
            // Restores the R8 saved on entry, which overwrites the -1 marker.
            ctx.R8 = ctx.R3;

            // pop {r4-r7}
            {
                uint _addr = ctx.R13;
                ctx.R4 = Memory.Read32(_addr, 1191200512u);
                ctx.R5 = Memory.Read32(_addr + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_addr + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(_addr + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _addr + 16u;
            }

            // pop {r0}
            {
                uint _addr = ctx.R13;
                ctx.R0 = Memory.Read32(_addr, 0u);
                ctx.R13 = _addr + 4u;
            }

            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                // Wrapped unsigned subtraction limits the throw to targets from 0x080AD716 to
                // 0x080AD7AB. For example, 0x080AD720 gives 10, which is under 150, so it throws.
                if ((_target & ~1u) - 0x080AD716u < 150u)
                    throw Recomp.JumpError("GroundEffect_Action", 0x080AD7A4u, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// For each of 16 slots that are not marked -1, builds a two-word stack local from paired
        /// slot words and calls sub_80A66D4. It optionally serves a pending flag and a halfword
        /// request, then passes the local's address to sub_80A7720. R8 and R9 are saved through R6
        /// and R7 and restored through R3 and R4, because the loop uses R8 as its counter and R9 as
        /// the -1 marker.
        /// </summary>
        public static void sub_80AD7AC(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {r4-r7, lr}
            {
                uint _addr = ctx.R13 - 20u;
                Memory.Write32(_addr, ctx.R4);
                Memory.Write32(_addr + 4u, ctx.R5);
                Memory.Write32(_addr + 8u, ctx.R6);
                Memory.Write32(_addr + 12u, ctx.R7);
                Memory.Write32(_addr + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = _addr;
            }

            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;

            // push {r6, r7}
            {
                uint _addr = ctx.R13 - 8u;
                Memory.Write32(_addr, ctx.R6);
                Memory.Write32(_addr + 4u, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _addr;
            }

            // Reserves 8 bytes at SP for the two-word local. They are released before the register
            // pops.
            ctx.R13 = ctx.R13 - 8u;

            ctx.R0 = 0x03001B8Cu;
            ctx.R6 = Loads.Word(ctx.R0, 1182811776u);
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            ctx.R1 = 1u;
            ctx.R1 = 0u - ctx.R1;
            ctx.R9 = ctx.R1;
            ctx.R2 = 144u;
            ctx.R2 = ctx.R2 << 1;
            // 144 shifted left by 1 is 288, so R4 = slot+288. From there, R4+28 and R4+30 reach
            // slot+316 and slot+318, the same flag byte and halfword that GroundEffect_Action
            // uses.
            ctx.R4 = ctx.R6 + ctx.R2;

            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 6u;
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 68158480u);
                ctx.R2 = ctx.R9;
                // R9 holds 0xFFFFFFFF, and sign-extending its low 16 bits keeps it at -1 for the
                // comparison.
                ctx.R0 = ctx.R2 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                uint _difference = ctx.R1 - ctx.R0;
                ctx.Z = _difference == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 2, 3, 5, 1);

                    // local[0] = word at slot+292 + word at slot+20, and local[1] = word at
                    // slot+296 + word at slot+24. Both sums wrap modulo 2^32.
                    ctx.R0 = Loads.Word(ctx.R4 + 4u, 406853696u);
                    ctx.R1 = Loads.Word(ctx.R6 + 20u, 2415955968u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13, ctx.R0);

                    ctx.R0 = Loads.Word(ctx.R4 + 8u, 406853696u);
                    ctx.R1 = Loads.Word(ctx.R6 + 24u, 2416021505u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 4u, ctx.R0);

                    ctx.R1 = Loads.Word(ctx.R4 + 20u, 403642383u);
                    ctx.R0 = Loads.Word(ctx.R4 + 24u, 547496098u);
                    // R7 = word at slot+308 + word at slot+312. It is kept across the calls below
                    // and passed as R2 to sub_80A7720.
                    ctx.R7 = ctx.R1 + ctx.R0;
                    ctx.R0 = 162u;
                    ctx.R0 = ctx.R0 << 1;
                    // R5 = slot+324 is the R0 argument for every call in this slot's pass.
                    ctx.R5 = ctx.R6 + ctx.R0;
                    {
                        uint _lhs = ctx.R5, _rhs = 0u, _sum = _lhs + _rhs;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0u;
                        ctx.C = _sum < _lhs;
                        ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                        ctx.R0 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080AD7FBu;
                    Funcs.sub_80A66D4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD7FAu))
                        return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the sub_80A66D4 result is tested. For example, 0x100
                    // counts as zero and skips the flag handling.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 1, 1, 0);
                        ctx.R0 = 0u;
                        // The pending byte at slot+316 is cleared. Its halfword at slot+318 is
                        // then split into R1 (bits 8 to 12) and R2 (the signed low byte), as in
                        // GroundEffect_Action.
                        Memory.Write8(ctx.R4 + 28u, (byte)ctx.R0);
                        ctx.R2 = Loads.Halfword(ctx.R4 + 30u, 20971840u);
                        ctx.R0 = 248u;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 & ctx.R2;
                        ctx.R2 = ctx.R2 << 24;
                        ctx.R2 = (uint)((int)ctx.R2 >> 24);
                        {
                            uint _lhs = ctx.R5, _rhs = 0u, _sum = _lhs + _rhs;
                            ctx.N = (int)_sum < 0;
                            ctx.Z = _sum == 0u;
                            ctx.C = _sum < _lhs;
                            ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                            ctx.R0 = _sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080AD819u;
                        Funcs.sub_80A6EFC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD818u))
                            return;
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 32u;
                    // A nonzero signed halfword at slot+320 is passed as R1 to sub_80A7040,
                    // together with the signed byte at slot+288 as R2 and R3 = 0.
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3490238472u);
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R1 = ctx.R0;
                        ctx.R2 = 0u;
                        ctx.R2 = (uint)(sbyte)Memory.Read8(ctx.R4 + ctx.R2, 587211520u);
                        {
                            uint _lhs = ctx.R5, _rhs = 0u, _sum = _lhs + _rhs;
                            ctx.C = _sum < _lhs;
                            ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                            ctx.R0 = _sum;
                        }
                        {
                            uint _value = 0u;
                            ctx.N = (int)_value < 0;
                            ctx.Z = _value == 0u;
                            ctx.R3 = _value;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080AD82Fu;
                        Funcs.sub_80A7040(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD82Eu))
                            return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 0u;
                        // The halfword at slot+320 is cleared after the call, so each request is
                        // made once.
                        Memory.Write16(ctx.R4 + 32u, (ushort)ctx.R0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5;
                    // R1 points at the two-word local on the stack, and R2 carries the sum
                    // computed into R7.
                    ctx.R1 = ctx.R13;
                    {
                        uint _lhs = ctx.R7, _rhs = 0u, _sum = _lhs + _rhs;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0u;
                        ctx.C = _sum < _lhs;
                        ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                        ctx.R2 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080AD83Du;
                    Funcs.sub_80A7720(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD83Cu))
                        return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(12, 0, 0, 0, 0);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 1u;
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.R8 = ctx.R0;
                ctx.R0 = 226u;
                ctx.R0 = ctx.R0 << 1;
                ctx.R4 = ctx.R4 + ctx.R0;
                ctx.R6 = ctx.R6 + ctx.R0;
                // The counter in R8 is copied to R1 for the test. The loop stops after index 15
                // has been processed, just as in GroundEffect_Action.
                ctx.R1 = ctx.R8;
                {
                    uint _lhs = ctx.R1, _rhs = 15u, _result = _lhs - _rhs;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _result)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            ctx.R13 = ctx.R13 + 8u;

            // pop {r3, r4}
            {
                uint _addr = ctx.R13;
                ctx.R3 = Memory.Read32(_addr, 1184974497u);
                ctx.R4 = Memory.Read32(_addr + 4u, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                ctx.R13 = _addr + 8u;
            }
            // Restores R8 and R9 in the order they were pushed via R6 and R7.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;

            // pop {r4-r7}
            {
                uint _addr = ctx.R13;
                ctx.R4 = Memory.Read32(_addr, 1191200512u);
                ctx.R5 = Memory.Read32(_addr + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(_addr + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(_addr + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _addr + 16u;
            }

            // pop {r0}
            {
                uint _addr = ctx.R13;
                ctx.R0 = Memory.Read32(_addr, 0u);
                ctx.R13 = _addr + 4u;
            }

            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                // Throws only for targets from 0x080AD7AE to 0x080AD867. Lower addresses wrap to
                // large unsigned values.
                if ((_target & ~1u) - 0x080AD7AEu < 186u)
                    throw Recomp.JumpError("sub_80AD7AC", 0x080AD860u, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// A leaf routine that clears the word at 0x0203B4B8 and returns straight through R14,
        /// pushing nothing. It leaves R0 = 0.
        /// </summary>
        public static void sub_80AD868(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            ctx.R1 = 0x0203B4B8u;
            {
                uint _value = 0u;
                ctx.N = (int)_value < 0;
                ctx.Z = _value == 0u;
                ctx.R0 = _value;
            }
            Memory.Write32(ctx.R1, ctx.R0);

            uint _target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                if ((_target & ~1u) - 0x080AD86Au < 10u)
                    throw Recomp.JumpError("sub_80AD868", 0x080AD86Eu, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// Does the same as sub_80AD868: it zeroes the shared word at 0x0203B4B8 and returns 0 in
        /// R0.
        /// </summary>
        public static void sub_80AD874(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            ctx.R1 = 0x0203B4B8u;
            {
                uint _value = 0u;
                ctx.N = (int)_value < 0;
                ctx.Z = _value == 0u;
                ctx.R0 = _value;
            }
            Memory.Write32(ctx.R1, ctx.R0);

            uint _target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                if ((_target & ~1u) - 0x080AD876u < 10u)
                    throw Recomp.JumpError("sub_80AD874", 0x080AD87Au, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// Looks up a ground script for the signed 16-bit value in R0, using the table pointer in
        /// R1. It then stores the word at offset 8 of the returned record into 0x0203B4B8, where
        /// GetCurrentGroundLink reads it.
        /// </summary>
        public static void GroundLink_Select(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // push {lr}
            {
                uint _addr = ctx.R13;
                Memory.Write32(_addr - 4u, ctx.R14);
                ctx.R13 = _addr - 4u;
            }

            // Only the low 16 bits of the argument count, sign-extended. For example, 0x0001FFFF
            // becomes -1.
            ctx.R0 = ctx.R0 << 16;
            {
                uint _shifted = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)_shifted < 0;
                ctx.Z = _shifted == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0u;
                ctx.R0 = _shifted;
            }
            ctx.R1 = 0x08118798u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AD88Du;
            Funcs.GetGroundScript(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AD88Cu))
                return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 3, 1);
            ctx.R1 = 0x0203B4B8u;
            // R0 is the pointer returned by GetGroundScript, and its word at +8 becomes the new
            // base at 0x0203B4B8.
            ctx.R0 = Loads.Word(ctx.R0 + 8u, 3154230273u);
            Memory.Write32(ctx.R1, ctx.R0);

            // pop {r0}
            {
                uint _addr = ctx.R13;
                // The saved link address is popped into R0 and used as the branch target.
                ctx.R0 = Memory.Read32(_addr, 0u);
                ctx.R13 = _addr + 4u;
            }

            uint _target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                if ((_target & ~1u) - 0x080AD882u < 30u)
                    throw Recomp.JumpError("GroundLink_Select", 0x080AD894u, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }

        /// <summary>
        /// Returns in R0 the address of the 8-byte entry chosen by the signed 16-bit index in R0,
        /// counted from the base stored at 0x0203B4B8. Nothing is dereferenced beyond reading that
        /// base.
        /// </summary>
        public static void GetCurrentGroundLink(RecompContext ctx) {
            uint _start = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0x0203B4B8u;
            // Shifting left by 16 and then arithmetically right by 13 sign-extends the index and
            // multiplies it by 8. For example, 3 gives 24, and 0xFFFF gives -8, which reaches the
            // entry just before the base.
            ctx.R0 = (uint)((int)ctx.R0 >> 13);
            ctx.R1 = Loads.Word(ctx.R1, 470293512u);
            ctx.R1 = ctx.R1 + ctx.R0;
            {
                // A flag-setting copy of the computed address into R0, the routine's result.
                uint _lhs = ctx.R1, _rhs = 0u, _sum = _lhs + _rhs;
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0u;
                ctx.C = _sum < _lhs;
                ctx.V = (int)((_lhs ^ _sum) & (_rhs ^ _sum)) < 0;
                ctx.R0 = _sum;
            }

            uint _target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1u) != 0u);
            if ((_target & ~1u) != _start) {
                if ((_target & ~1u) - 0x080AD8A2u < 18u)
                    throw Recomp.JumpError("GetCurrentGroundLink", 0x080AD8ACu, _target);
                Recomp.IndirectJump(ctx, _target); // lr
            }
        }
    }
}
