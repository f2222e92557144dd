/*
 * Implements seven guest routines as static methods that share one RecompContext register file,
 * emulated Memory and the Scheduler cycle counter. Each method charges fetch cycles and services
 * pending events when Cycles reaches NextEvent. Most then save registers on the emulated stack at
 * R13 and do their work with explicit N/Z/C/V flag updates. All seven end by comparing the branch
 * target with the return address captured from R14 on entry. Calls between routines go through
 * Funcs: R14 is set first, and the method returns early when Recomp.IsUnwinding is set and
 * TryResumeAt fails. IsFloorOver and sub_8044B84 read a structure reached through the pointer
 * stored at 0x0203B418, while the leader and monster routines fill action fields in a structure
 * from GetLeaderInfo or passed in R0.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static RecompiledFuncs.Funcs.Original;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 0 or 1 in R0. It returns 1 when the byte at offset 4 of the structure pointed to
        /// from 0x0203B418 is nonzero. It also returns 1 when GetLeader returns zero, after storing
        /// 1 at offset 0x654, or when the byte at offset 2 is 1 or 2, after storing 2 at offset
        /// 0x654. Any other offset-2 value returns 0 and writes nothing.
        /// </summary>
        public static void IsFloorOver(RecompContext ctx) {
            // Used only by JumpError, so a bad branch target is reported together with this
            // routine's fixed return point.
            const uint returnAddress = 134499196u;
            // Bit 0 is cleared here and on the popped target, so the final comparison ignores the
            // Thumb state bit and matches whether or not the caller set it.
            var savedReturnAddress = ctx.R14 & ~1u;
            // PUSH {R4,R14}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            // Events are serviced here once per entry, after the push cost is counted; later
            // charges in this method are not checked against NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4 goes to SP-8 and R14 to SP-4, the order the POPs read them back, and SP is
            // lowered only after both writes.
            var value = ctx.R13;
            Memory.Write32(value - 8, ctx.R4);
            Memory.Write32(value - 4, ctx.R14);
            // The two stores are consecutive words, so the SequentialSaving adjustment for that
            // base and count of 2 is taken back off the cycles charged above.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(value - 8, 2);
            ctx.R13 = value - 8;
            // LDR R4,=0x0203B418
            ctx.R4 = 33797144u;
            // LDR R0,[R4]
            ctx.R0 = Loads.Word(ctx.R4, 671098880u);
            // LDRB R0,[R0,#4]
            ctx.R0 = Memory.Read8(ctx.R0 + 4, 3508588832u);
            // CMP R0,#0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            // Comparing with zero subtracts nothing, so C is set (no borrow) and V is clear; only
            // N and Z depend on the byte.
            ctx.C = true;
            ctx.V = false;
            // Tracks whether control reaches the shared MOVS R0,#1 tail; only the path where the
            // offset-2 byte is neither 1 nor 2 clears it.
            var returnsTrue = true;
            // A nonzero flag byte skips straight to returning 1 without calling GetLeader.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // BL GetLeader
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address is the resume point plus one, bit 0 set as for a Thumb BL:
                // 134499128 + 1 = 134499129.
                ctx.R14 = 134499129u;
                Funcs.GetLeader(ctx);
                // When GetLeader is unwinding and the unwind cannot resume at this call's return
                // point, the method exits at once, leaving the pushed frame and the registers as
                // GetLeader left them.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499128u)) {
                    return;
                }
                // CMP R0,#0
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The branch below depends only on Z, which is set when GetLeader returned zero.
                ctx.Z = ctx.R0 == 0u;
                // R4 still holds 0x0203B418 here because it is reused across the call, so this
                // path relies on GetLeader leaving R4 intact before reloading the pointer.
                if (ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                    // LDR R0,[R4]
                    ctx.R0 = Loads.Word(ctx.R4, 406853696u);
                    // LDR R1,=0x654
                    ctx.R1 = 1620u;
                    // ADDS R0,R0,R1
                    var leaderBase = ctx.R0;
                    var leaderOffset = ctx.R1;
                    var leaderSum = leaderBase + leaderOffset;
                    // C is set when the unsigned sum wraps, and V is set when both operands share
                    // a sign that the sum lacks; base 0x02000000 + 0x654 gives neither.
                    ctx.C = leaderSum < leaderBase;
                    ctx.V = (int)((leaderBase ^ leaderSum) & (leaderOffset ^ leaderSum)) < 0;
                    ctx.R0 = leaderSum;
                    // MOVS R1,#1
                    ctx.R1 = 1u;
                    // STRB R1,[R0]
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    // LDR R0,[R4]
                    ctx.R0 = Loads.Word(ctx.R4, 704719361u);
                    // LDRB R2,[R0,#2]
                    ctx.R2 = Memory.Read8(ctx.R0 + 2, 3506950407u);
                    // CMP R2,#1
                    ctx.Z = ctx.R2 - 1u == 0u;
                    // An offset-2 byte equal to 1 stores the constant 2, not R2, at offset 0x654
                    // and then returns 1.
                    if (ctx.Z) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1);
                        // LDR R2,=0x654
                        ctx.R2 = 1620u;
                        // ADDS R1,R0,R2
                        var floorBase = ctx.R0;
                        var floorOffset = ctx.R2;
                        var floorSum = floorBase + floorOffset;
                        ctx.C = floorSum < floorBase;
                        ctx.V = (int)((floorBase ^ floorSum) & (floorOffset ^ floorSum)) < 0;
                        ctx.R1 = floorSum;
                        // MOVS R0,#2
                        ctx.R0 = 2u;
                        // STRB R0,[R1]
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // CMP R2,#2
                        var state = ctx.R2;
                        var stateDifference = state - 2u;
                        ctx.Z = stateDifference == 0u;
                        // CMP R2,#2 as a subtraction: C means no borrow (R2 >= 2). For example, R2
                        // = 0 gives difference 0xFFFFFFFE, with Z false and C false.
                        ctx.C = state >= 2u;
                        ctx.V = (int)((state ^ 2u) & (state ^ stateDifference)) < 0;
                        // Any value other than 1 and 2 clears R0, sets Z and skips the shared
                        // tail, so the method returns 0 and stores nothing.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // MOVS R0,#0
                            ctx.N = false;
                            ctx.Z = true;
                            ctx.R0 = 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            returnsTrue = false;
                        } else {
                            // Value 2 stores R2 itself at offset 0x654, so the stored byte is 2 on
                            // this path too.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                            // LDR R1,=0x654
                            ctx.R1 = 1620u;
                            // ADDS R0,R0,R1
                            var stateBase = ctx.R0;
                            var stateOffset = ctx.R1;
                            var stateSum = stateBase + stateOffset;
                            ctx.C = stateSum < stateBase;
                            ctx.V = (int)((stateBase ^ stateSum) & (stateOffset ^ stateSum)) < 0;
                            ctx.R0 = stateSum;
                            // STRB R2,[R0]
                            Memory.Write8(ctx.R0, (byte)ctx.R2);
                        }
                    }
                }
            }
            // MOVS R0,#1 clears N and Z and leaves C and V from the last flag-setting step on the
            // path taken.
            if (returnsTrue) {
                // MOVS R0,#1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
            }
            // POP {R4}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // R4 is restored from the lower pushed slot, and the saved R14 is popped into R1; the
            // two 4-byte pops return SP to its entry value.
            var value2 = ctx.R13;
            ctx.R4 = Memory.Read32(value2, 1191724808u);
            ctx.R13 = value2 + 4;
            // POP {R1}
            var value3 = ctx.R13;
            ctx.R1 = Memory.Read32(value3, 0u);
            ctx.R13 = value3 + 4;
            // BX R1
            var nextAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            // A target equal to the entry R14 is a normal return, so the C# method simply returns
            // to its caller.
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // The unsigned subtraction wraps targets below 134499114 to huge values, so this
                // one comparison tests 134499114 <= target < 134499204. Such targets raise
                // JumpError, and all other mismatches go through IndirectJump.
                if ((nextAddress & ~1u) - 134499114u < 90u) {
                    throw Recomp.JumpError("IsFloorOver", returnAddress, nextAddress);
                }
                // Reached only when the popped word differs from the entry return address and lies
                // outside the window above; control continues at that address.
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Returns 1 in R0 when the byte at offset 16 of the structure pointed to from 0x0203B418
        /// is nonzero; otherwise it returns the low byte of IsFloorOver's result.
        /// </summary>
        public static void sub_8044B84(RecompContext ctx) {
            const uint returnAddress = 134499236u;
            var savedReturnAddress = ctx.R14 & ~1u;
            // PUSH {R14}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var value = ctx.R13;
            // Only R14 is saved, because no register value of this routine has to survive the
            // IsFloorOver call.
            Memory.Write32(value - 4, ctx.R14);
            ctx.R13 = value - 4;
            // LDR R0,=0x0203B418
            ctx.R0 = 33797144u;
            // LDR R0,[R0]
            ctx.R0 = Loads.Word(ctx.R0, 671098880u);
            // LDRB R0,[R0,#16]
            ctx.R0 = Memory.Read8(ctx.R0 + 16, 3506950407u);
            // CMP R0,#0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            // A nonzero byte returns 1 directly and never calls IsFloorOver.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // MOVS R0,#1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = false;
                ctx.R0 = 1u;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // BL IsFloorOver
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 134499220 + 1 marks the resume point with bit 0 set, matching the masking done
                // at return.
                ctx.R14 = 134499221u;
                Funcs.IsFloorOver(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499220u)) {
                    return;
                }
                // LSLS R0,R0,#24
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The shift pair zero-extends the low byte: 0x00000101 becomes 0x01000000 and then
                // 0x01. C takes bit 23 of the shifted value, the last bit shifted out by LSRS #24.
                ctx.R0 = ctx.R0 << 24;
                // LSRS R0,R0,#24
                var result = ctx.R0 >> 24;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = (ctx.R0 & 8388608u) != 0u;
                ctx.R0 = result;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // POP {R1}
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The saved R14 is popped into R1 so it can be compared with the entry return address
            // before branching.
            var value2 = ctx.R13;
            ctx.R1 = Memory.Read32(value2, 0u);
            ctx.R13 = value2 + 4;
            // BX R1
            var nextAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499206 up to 134499237 raise JumpError; wrap-around of the
                // unsigned subtraction rejects lower addresses in the same test.
                if ((nextAddress & ~1u) - 134499206u < 32u) {
                    throw Recomp.JumpError("sub_8044B84", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Returns a word in R0 loaded from one of three places. If the action (low 16 bits of R0)
        /// is 38 and GetFloorType gives 2, it loads from 0x080F91EC. Otherwise it takes the
        /// action's 8-byte entry in the table at 0x080F7C50 and passes the entry's first word to
        /// strcmp against 0x080F697C. Unequal strings return that first word; equal strings return
        /// the word at 0x080F7B18 plus eight times GetItemActionType of the R1 byte.
        /// </summary>
        public static void sub_8044BA8(RecompContext ctx) {
            const uint returnAddress = 134499336u;
            var savedReturnAddress = ctx.R14 & ~1u;
            // PUSH {R4-R5,R14}
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var value = ctx.R13;
            // R4 and R5 are saved because they carry the action number and item byte across the BL
            // calls below.
            Memory.Write32(value - 12, ctx.R4);
            Memory.Write32(value - 8, ctx.R5);
            Memory.Write32(value - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(value - 12, 3);
            ctx.R13 = value - 12;
            // LSLS R0,R0,#16
            ctx.R0 = ctx.R0 << 16;
            // LSRS       R4,R0,#16
            ctx.R4 = ctx.R0 >> 16;
            // LSLS R1,R1,#24
            ctx.R1 = ctx.R1 << 24;
            // LSRS       R5,R1,#24
            ctx.R5 = ctx.R1 >> 24;
            // CMP R4,#38
            var action = ctx.R4;
            // Only Z from this compare is tested below; an action of exactly 38 is the only value
            // that consults GetFloorType.
            var actionDifference = action - 38u;
            ctx.N = (int)actionDifference < 0;
            ctx.Z = actionDifference == 0u;
            ctx.C = action >= 38u;
            ctx.V = (int)((action ^ 38u) & (action ^ actionDifference)) < 0;
            // addressReady skips the table lookup and strcmp, and valueLoaded skips the final LDR
            // R0,[R0]; each is set on exactly one path.
            var addressReady = false;
            var valueLoaded = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // BL GetFloorType
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // GetFloorType gets whatever R0 holds after the shifts, which is the masked action
                // value 38.
                ctx.R14 = 134499259u;
                Funcs.GetFloorType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499258u)) {
                    return;
                }
                // LSLS R0,R0,#24
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Zero-extends the GetFloorType result to a byte before comparing it with 2.
                ctx.R0 = ctx.R0 << 24;
                // LSRS R0,R0,#24
                ctx.R0 = ctx.R0 >> 24;
                // CMP R0,#2
                var floorType = ctx.R0;
                var floorDifference = floorType - 2u;
                ctx.N = (int)floorDifference < 0;
                ctx.Z = floorDifference == 0u;
                ctx.C = floorType >= 2u;
                ctx.V = (int)((floorType ^ 2u) & (floorType ^ floorDifference)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // LDR R0,=0x080F91EC
                    ctx.R0 = 135238124u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R0 already holds the address to dereference, so only the shared final load
                    // runs.
                    addressReady = true;
                }
            }
            if (!addressReady) {
                // Reached when the action is not 38 or the floor type is not 2.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 3, 1, 2);
                // LDR R1,=0x080F7C50
                ctx.R1 = 135232592u;
                // LSLS R0,R4,#3
                ctx.R0 = ctx.R4 << 3;
                // ADDS R4,R0,R1
                var entryOffset = ctx.R0;
                var tableBase = ctx.R1;
                // Entries are 8 bytes: action 5 gives offset 40 and entry address 0x080F7C50 +
                // 0x28 = 0x080F7C78, kept in R4 for use after strcmp.
                var entryAddress = entryOffset + tableBase;
                ctx.N = (int)entryAddress < 0;
                ctx.Z = entryAddress == 0u;
                ctx.C = entryAddress < entryOffset;
                ctx.V = (int)((entryOffset ^ entryAddress) & (tableBase ^ entryAddress)) < 0;
                ctx.R4 = entryAddress;
                // LDR R0,[R4]
                ctx.R0 = Loads.Word(ctx.R4, 4033736813u);
                // LDR R1,=0x080F697C
                ctx.R1 = 135227772u;
                // BL strcmp
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134499291u;
                // strcmp receives the entry's first word in R0 and 0x080F697C in R1, and its
                // result comes back in R0.
                Funcs.strcmp(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499290u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Any nonzero strcmp result is collapsed to 1, so the following shift and compare
                // only tell equal strings from unequal ones.
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                }
                // LSLS R0,R0,#24
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                // CMP R0,#0
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                ctx.C = true;
                ctx.V = false;
                // Equal strings: the item path uses R5, the byte saved from R1 on entry, as
                // GetItemActionType's argument.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    // LDR R4,=0x080F7B14
                    ctx.R4 = 135232276u;
                    // ADDS R0,R5,#0
                    var itemId = ctx.R5;
                    ctx.N = (int)itemId < 0;
                    ctx.Z = itemId == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R0 = itemId;
                    // BL GetItemActionType
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134499325u;
                    Funcs.GetItemActionType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499324u)) {
                        return;
                    }
                    // LSLS R0,R0,#3
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 3;
                    // ADDS R4,#4
                    ctx.R4 = ctx.R4 + 4u;
                    // ADDS R0,R0,R4
                    var itemOffset = ctx.R0;
                    var itemTable = ctx.R4;
                    // Entries are again 8 bytes and are read from their second word: action type 3
                    // gives 24 + 0x080F7B18 = 0x080F7B30, which the final LDR dereferences.
                    var itemAddress = itemOffset + itemTable;
                    ctx.N = (int)itemAddress < 0;
                    ctx.Z = itemAddress == 0u;
                    ctx.C = itemAddress < itemOffset;
                    ctx.V = (int)((itemOffset ^ itemAddress) & (itemTable ^ itemAddress)) < 0;
                    ctx.R0 = itemAddress;
                } else {
                    // Unequal strings: the entry's first word is returned directly, so R4 must
                    // still hold the entry address after strcmp.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // LDR R0,[R4]
                    ctx.R0 = Loads.Word(ctx.R4, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    valueLoaded = true;
                }
            }
            if (!valueLoaded) {
                // LDR R0,[R0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                // Shared final load for the floor-type path and the item path.
                ctx.R0 = Loads.Word(ctx.R0, 3154295810u);
            }
            // POP {R4-R5}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var value2 = ctx.R13;
            // Restores R4 and R5 from two consecutive words in push order, with the same
            // sequential adjustment as the push.
            ctx.R4 = Memory.Read32(value2, 1191724808u);
            ctx.R5 = Memory.Read32(value2 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(value2, 2);
            ctx.R13 = value2 + 8;
            // POP {R1}
            var value3 = ctx.R13;
            ctx.R1 = Memory.Read32(value3, 0u);
            ctx.R13 = value3 + 4;
            // BX R1
            var nextAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499242 up to 134499343 raise JumpError; others that differ from
                // the entry return address go through IndirectJump.
                if ((nextAddress & ~1u) - 134499242u < 102u) {
                    throw Recomp.JumpError("sub_8044BA8", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Calls GetLeaderInfo with R0 unchanged, then clears the halfword at offset 0x44 of the
        /// returned structure. When the low byte of the argument is nonzero, it also zeroes the
        /// bytes at 0x48 and 0x50 and sets the halfwords at 0x58 and 0x5A to 0xFFFF.
        /// </summary>
        public static void SetLeaderActionToNothing(RecompContext ctx) {
            const uint returnAddress = 134499400u;
            var savedReturnAddress = ctx.R14 & ~1u;
            // PUSH {R4,R14}
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var value = ctx.R13;
            Memory.Write32(value - 8, ctx.R4);
            Memory.Write32(value - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(value - 8, 2);
            ctx.R13 = value - 8;
            // ADDS R4,R0,#0
            ctx.V = false;
            // Only V is written for the ADDS, because the LSRS that follows sets N, Z and C before
            // any test reads them.
            ctx.R4 = ctx.R0;
            // LSLS R4,R4,#24
            ctx.R4 = ctx.R4 << 24;
            // LSRS       R4,R4,#24
            var source = ctx.R4 >> 24;
            ctx.N = (int)source < 0;
            ctx.Z = source == 0u;
            // C takes bit 23 of the shifted value, the last bit shifted out; argument 0x1FF
            // becomes 0xFF000000 and then 0xFF, with carry clear.
            ctx.C = (ctx.R4 & 8388608u) != 0u;
            ctx.R4 = source;
            // BL GetLeaderInfo
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134499357u;
            // R0 is still the full argument here, and only R4 holds the masked byte.
            Funcs.GetLeaderInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499356u)) {
                return;
            }
            // MOV R2,R0
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R2 keeps the structure pointer while R0 and R1 walk the field offsets.
            ctx.R2 = ctx.R0;
            // MOV R1,R2
            ctx.R1 = ctx.R2;
            // ADDS R1,#0x44
            ctx.R1 = ctx.R1 + 68u;
            // MOVS R3,#0
            ctx.R3 = 0u;
            // MOVS R0,#0
            ctx.R0 = 0u;
            // STRH R0,[R1]
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // CMP R4,#0
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0u;
            ctx.C = true;
            ctx.V = false;
            // A zero byte argument stops after clearing the 0x44 halfword.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Offsets from the base: bytes go to 0x48 and 0x48 + 8 = 0x50, then R1 = 0x44 +
                // 0x14 = 0x58 and 0x5A receive halfwords.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 4, 3, 1, 1);
                // MOV R0,R2
                ctx.R0 = ctx.R2;
                // ADDS R0,#0x48
                ctx.R0 = ctx.R0 + 72u;
                // STRB R3,[R0]
                Memory.Write8(ctx.R0, (byte)(ctx.R3));
                // ADDS       R0,#8
                ctx.R0 = ctx.R0 + 8u;
                // STRB R3,[R0]
                Memory.Write8(ctx.R0, (byte)(ctx.R3));
                // ADDS R1,#0x14
                ctx.R1 = ctx.R1 + 20u;
                // LDR R0,=0x0000FFFF
                ctx.R0 = 65535u;
                // STRH R0,[R1]
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
                // ADDS R1,#2
                ctx.R1 = ctx.R1 + 2u;
                // MOVS R0,#1
                ctx.R0 = 1u;
                // RSBS       R0,R0,#0
                var operand = ctx.R0;
                var negated = 0u - operand;
                ctx.N = (int)negated < 0;
                ctx.Z = negated == 0u;
                ctx.C = 0u >= operand;
                ctx.V = (int)((0u ^ operand) & (0u ^ negated)) < 0;
                // RSBS from zero: 0 - 1 = 0xFFFFFFFF, so N is set and Z, C and V are clear; the
                // STRH keeps 0xFFFF, the same value as the 0x58 halfword.
                ctx.R0 = negated;
                // STRH R0,[R1]
                Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            }
            // POP {R4}
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            var value2 = ctx.R13;
            var address = value2;
            // The saved R14 is popped into R0 and used as the branch target.
            ctx.R4 = Memory.Read32(address, 1191200512u);
            ctx.R13 = value2 + 4;
            // POP {R0}
            var value3 = ctx.R13;
            var address2 = value3;
            ctx.R0 = Memory.Read32(address2, 0u);
            ctx.R13 = value3 + 4;
            // BX R0
            var nextAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499346 up to 134499407 raise JumpError; other mismatches are
                // dispatched through IndirectJump.
                if ((nextAddress & ~1u) - 134499346u < 62u) {
                    throw Recomp.JumpError("SetLeaderActionToNothing", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Works like SetLeaderActionToNothing with a nonzero flag, but stores the low 16 bits of
        /// the argument at 0x44 instead of zero. It writes the 0x48 and 0x50 bytes and the 0x58 and
        /// 0x5A halfwords unconditionally.
        /// </summary>
        public static void SetLeaderActionFields(RecompContext ctx) {
            const uint returnAddress = 134499456u;
            var savedReturnAddress = ctx.R14 & ~1u;
            // PUSH {R4,R14}
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            var value = ctx.R13;
            Memory.Write32(value - 8, ctx.R4);
            Memory.Write32(value - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(value - 8, 2);
            ctx.R13 = value - 8;
            // ADDS R4,R0,#0
            ctx.V = false;
            ctx.R4 = ctx.R0;
            // LSLS R4,R4,#16
            ctx.R4 = ctx.R4 << 16;
            // LSRS R4,R4,#16
            var source = ctx.R4 >> 16;
            ctx.N = (int)source < 0;
            ctx.Z = source == 0u;
            // C takes bit 15, the last bit shifted out by LSRS #16; 0x18000 shifts to 0x80000000
            // and back to 0x8000, with C clear.
            ctx.C = (ctx.R4 & 32768u) != 0u;
            ctx.R4 = source;
            // BL GetLeaderInfo
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134499421u;
            Funcs.GetLeaderInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134499420u)) {
                return;
            }
            // MOV R2,R0
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 5, 5, 3, 1);
            // R0 walks 0x44, 0x48 and 0x50, while R2 keeps the base for the 0x58 and 0x5A
            // halfwords.
            ctx.R2 = ctx.R0;
            // ADDS R0,#0x44
            ctx.R0 = ctx.R0 + 68u;
            // MOVS R1,#0
            ctx.R1 = 0u;
            // STRH R4,[R0]
            Memory.Write16(ctx.R0, (ushort)(ctx.R4));
            // ADDS R0,#4
            ctx.R0 = ctx.R0 + 4u;
            // STRB R1,[R0]
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            // ADDS R0,#8
            ctx.R0 = ctx.R0 + 8u;
            // STRB R1,[R0]
            Memory.Write8(ctx.R0, (byte)(ctx.R1));
            // MOV R1,R2
            ctx.R1 = ctx.R2;
            // ADDS R1,#0x58
            ctx.R1 = ctx.R1 + 88u;
            // LDR R0,=0x0000FFFF
            ctx.R0 = 65535u;
            // STRH R0,[R1]
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // ADDS R1,#2
            ctx.R1 = ctx.R1 + 2u;
            // MOVS R0,#1
            ctx.R0 = 1u;
            // RSBS       R0,R0,#0
            var operand = ctx.R0;
            var negated = 0u - operand;
            ctx.N = (int)negated < 0;
            ctx.Z = negated == 0u;
            ctx.C = 0u >= operand;
            ctx.V = (int)((0u ^ operand) & (0u ^ negated)) < 0;
            // Gives 0xFFFFFFFF, of which the STRH keeps 0xFFFF, matching the halfword at 0x58.
            ctx.R0 = negated;
            // STRH R0,[R1]
            Memory.Write16(ctx.R1, (ushort)(ctx.R0));
            // POP {R4}
            var value2 = ctx.R13;
            var address = value2;
            ctx.R4 = Memory.Read32(address, 1191200512u);
            ctx.R13 = value2 + 4;
            // POP {R0}
            var value3 = ctx.R13;
            var address2 = value3;
            ctx.R0 = Memory.Read32(address2, 0u);
            ctx.R13 = value3 + 4;
            // BX R0
            var nextAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499410 up to 134499463 raise JumpError; other mismatches are
                // dispatched through IndirectJump.
                if ((nextAddress & ~1u) - 134499410u < 54u) {
                    throw Recomp.JumpError("SetLeaderActionFields", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Zeroes the halfword at R0 and the bytes at R0+4 and R0+12, the same relative layout
        /// SetLeaderActionFields writes at 0x44, 0x48 and 0x50. With no calls and no stack use, it
        /// branches straight through R14.
        /// </summary>
        public static void ClearMonsterActionFields(RecompContext ctx) {
            const uint returnAddress = 134499474u;
            var savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // MOVS R2,#0
            ctx.R2 = 0u;
            // MOVS       R1,#0
            ctx.N = false;
            ctx.Z = true;
            // Only this MOVS updates flags, since its result overrides those of the MOVS before
            // it.
            ctx.R1 = 0u;
            // STRH R1,[R0]
            Memory.Write16(ctx.R0, (ushort)(ctx.R1));
            // STRB R2,[R0,#4]
            Memory.Write8(ctx.R0 + 4, (byte)(ctx.R2));
            // STRB R2,[R0,#12]
            Memory.Write8(ctx.R0 + 12, (byte)(ctx.R2));
            // BX R14
            var nextAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499466 up to 134499475 raise JumpError; other mismatches are
                // dispatched through IndirectJump.
                if ((nextAddress & ~1u) - 134499466u < 10u) {
                    throw Recomp.JumpError("ClearMonsterActionFields", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
        /// <summary>
        /// Stores the low halfword of R1 at R0 and zeroes the bytes at R0+4 and R0+12, the same
        /// fields ClearMonsterActionFields clears, with R1 supplying the first value instead of
        /// zero.
        /// </summary>
        public static void SetMonsterActionFields(RecompContext ctx) {
            const uint returnAddress = 134499484u;
            var savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // MOVS R2,#0
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0u;
            // STRH R1,[R0]
            Memory.Write16(ctx.R0, (ushort)(ctx.R1));
            // STRB R2,[R0,#4]
            Memory.Write8(ctx.R0 + 4, (byte)(ctx.R2));
            // STRB R2,[R0,#12]
            Memory.Write8(ctx.R0 + 12, (byte)(ctx.R2));
            // BX R14
            var nextAddress = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(nextAddress, (nextAddress & 1) != 0);
            if ((nextAddress & ~1u) != savedReturnAddress) {
                // Targets from 134499478 up to 134499485 raise JumpError; other mismatches are
                // dispatched through IndirectJump.
                if ((nextAddress & ~1u) - 134499478u < 8u) {
                    throw Recomp.JumpError("SetMonsterActionFields", returnAddress, nextAddress);
                }
                Recomp.IndirectJump(ctx, nextAddress);
            }
        }
    }
}
