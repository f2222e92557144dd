/*
 * Each method runs a block of Thumb guest code against the emulated registers in RecompContext,
 * charging cycles to Scheduler and calling Recomp.HandleEvents whenever the counter reaches
 * NextEvent. WritePlayTimeBits and ReadPlayTimeBits push R4, R5 and LR, then make four calls to
 * WriteBits or ReadBits, building R1 from the word stored at 33797244 and setting R2 to 6, 6, 6
 * and 14. sub_80950BC stores four fixed addresses in the words from 33797248 to 33797260, and four
 * small getters return those same addresses in R0. sub_8095118 clears the regions those words
 * point to, and FindOpenMailSlot scans 48-byte records in the first region for one whose first
 * byte is zero. Each method ends by jumping to a return address: a match with the caller's saved
 * LR returns from the C# method, a target inside the checked range throws, and anything else goes
 * to Recomp.IndirectJump.
 */
using LibRecomp;
using static LibRecomp.CPUTiming;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics.Arm;
using System.Numerics;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // `WritePlayTimeBits` at 0x8095044
        public static void WritePlayTimeBits(RecompContext ctx) {
            // The caller's LR with the Thumb bit cleared, kept so the final jump can tell an
            // ordinary return from any other branch.
            uint _savedRet = ctx.R14 & ~1u;
            // Prologue cycles are charged and pending events are serviced before any guest memory
            // is touched.
            Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4, R5 and LR in ascending order with R4 at the lowest address, like a
                // Thumb PUSH. SP drops by 12 only after all three writes, and SequentialSaving
                // refunds cycles for the consecutive accesses.
                uint addr = ctx.R13 - 12u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = ctx.R13 - 12u;
            }
            // R5 keeps the incoming R0 and R4 keeps the table address, so both survive the calls
            // below; R0 itself is reloaded from R5 before each later call.
            ctx.R5 = ctx.R0;
            ctx.R4 = 33797244u;
            // R1 becomes the word stored at 33797244 plus 4. The first call passes R0 as it was
            // received, which still equals R5.
            ctx.R1 = Loads.Word(ctx.R4, 570827270u);
            {
                uint op1 = ctx.R1;
                uint op2 = 4u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R1 = result;
            }
            {
                // R2 = 6 for the first call. N and Z follow the constant, so both end up clear.
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // LR is set to the instruction after the call with bit 0 set for Thumb, and
            // TryResumeAt below uses the same address with bit 0 cleared.
            ctx.R14 = 134828117u;
            Funcs.WriteBits(ctx);
            // If the callee left an unwind in progress, execution continues here only when
            // TryResumeAt accepts this return point. Otherwise the method returns at once, so the
            // unwind passes on to this method's caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828116u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // Second call: the same base word plus 3, again with R2 = 6.
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            {
                uint result = ctx.R1 + 3u;
                ctx.R1 = result;
            }
            {
                // Copies R5 back into R0 by adding zero, so C and V always end up false.
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828129u;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828128u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            // Third call: the base word plus 2, with R2 = 6.
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            {
                uint result = ctx.R1 + 2u;
                ctx.R1 = result;
            }
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828141u;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828140u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // Fourth call: the base word with no offset, and R2 = 14 instead of 6.
            ctx.R1 = Loads.Word(ctx.R4, 571351566u);
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 14u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828151u;
            Funcs.WriteBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828150u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Pops R4 and R5 to restore the caller's values. The LR slot, pushed at offset 8,
                // is popped separately into R0 below.
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 + 8u;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr, 3028071548u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                // Bit 0 of the popped target selects Thumb or ARM timing. When the target with bit
                // 0 cleared equals _savedRet, nothing more happens and the C# method simply
                // returns.
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // Unsigned range check: subtracting the start makes any lower target wrap to a
                    // huge value, so only targets within 58 bytes from 134828102 throw. For
                    // example, 134828112 gives 10 < 58 and throws; any target outside the range
                    // goes to IndirectJump.
                    if ((target & ~1u) - 134828102u < 58u) {
                        throw Recomp.JumpError("WritePlayTimeBits", 134828154u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `ReadPlayTimeBits` at 0x8095080
        public static void ReadPlayTimeBits(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint addr = ctx.R13 - 12u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R5);
                Memory.Write32(addr + 8u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = ctx.R13 - 12u;
            }
            // Same layout as WritePlayTimeBits but with ReadBits, so the four fields (offsets 4,
            // 3, 2 and 0, with R2 = 6, 6, 6 and 14) are read in the same order they are written.
            ctx.R5 = ctx.R0;
            ctx.R4 = 33797244u;
            ctx.R1 = Loads.Word(ctx.R4, 570827270u);
            {
                uint op1 = ctx.R1;
                uint op2 = 4u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R1 = result;
            }
            {
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The return address after the first ReadBits call, with bit 0 set. The resume check
            // below uses it minus one.
            ctx.R14 = 134828177u;
            Funcs.ReadBits(ctx);
            // If an unwind is in progress and this point is not accepted for resuming, the method
            // returns without running the rest of the sequence.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828176u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            {
                uint result = ctx.R1 + 3u;
                ctx.R1 = result;
            }
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828189u;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828188u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R4, 472390696u);
            {
                uint result = ctx.R1 + 2u;
                ctx.R1 = result;
            }
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 6u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828201u;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828200u)) {
                return;
            }
            Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The last field again uses the base word unchanged and R2 = 14, matching the final
            // WriteBits call.
            ctx.R1 = Loads.Word(ctx.R4, 571351566u);
            {
                uint op1 = ctx.R5;
                uint op2 = 0u;
                uint result = op1 + op2;
                ctx.C = result < op1;
                ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                ctx.R0 = result;
            }
            {
                uint result = 14u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828211u;
            Funcs.ReadBits(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828210u)) {
                return;
            }
            // The epilogue restores R4 and R5, then pops the saved LR into R0 and uses it as the
            // jump target.
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R5 = Memory.Read32(addr + 4u, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 + 8u;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr, 3028071548u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // Targets within 58 bytes from 134828162 throw JumpError rather than being
                    // dispatched.
                    if ((target & ~1u) - 134828162u < 58u) {
                        throw Recomp.JumpError("ReadPlayTimeBits", 134828214u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_80950BC` at 0x80950BC
        public static void sub_80950BC(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 8 + ROMFetch(8, 8, 1, 11, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Stores four addresses into the consecutive words 33797248, 33797252, 33797256 and
            // 33797260. sub_8095118 and FindOpenMailSlot read these words back instead of using
            // the constants directly.
            ctx.R1 = 33797248u;
            ctx.R0 = 33787016u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33797252u;
            ctx.R0 = 33788552u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33797256u;
            ctx.R0 = 33788648u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 33797260u;
            ctx.R0 = 33788864u;
            Memory.Write32(ctx.R1, ctx.R0);
            {
                // A leaf with no push: it returns straight through R14 and changes only R0 and R1.
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // Targets within 58 bytes from 134828222 throw.
                    if ((target & ~1u) - 134828222u < 58u) {
                        throw Recomp.JumpError("sub_80950BC", 134828244u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_80950F8` at 0x80950F8
        public static void sub_80950F8(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Returns the same address that sub_80950BC stores at 33797248, without reading
            // memory.
            ctx.R0 = 33787016u;
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // This leaf's checked range is only 6 bytes, from 134828282.
                    if ((target & ~1u) - 134828282u < 6u) {
                        throw Recomp.JumpError("sub_80950F8", 134828282u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_8095100` at 0x8095100
        public static void sub_8095100(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Returns the value stored at 33797252. The gap from the first address is 33788552 -
            // 33787016 = 1536 bytes.
            ctx.R0 = 33788552u;
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    if ((target & ~1u) - 134828290u < 6u) {
                        throw Recomp.JumpError("sub_8095100", 134828290u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_8095108` at 0x8095108
        public static void sub_8095108(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Returns the value stored at 33797256, which lies 96 bytes after the second address.
            ctx.R0 = 33788648u;
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    if ((target & ~1u) - 134828298u < 6u) {
                        throw Recomp.JumpError("sub_8095108", 134828298u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_8095110` at 0x8095110
        public static void sub_8095110(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Returns the value stored at 33797260, which lies 216 bytes after the third address.
            ctx.R0 = 33788864u;
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    if ((target & ~1u) - 134828306u < 6u) {
                        throw Recomp.JumpError("sub_8095110", 134828306u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `sub_8095118` at 0x8095118
        public static void sub_8095118(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(5, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4 and LR. R4 is used below as the table base and later as the fill
                // value, and the pushed copy is restored at the end.
                uint addr = ctx.R13 - 8u;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4u, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(addr, 2);
                ctx.R13 = ctx.R13 - 8u;
            }
            // R4 = base of the address table. R0 = the first pointer, which is the destination of
            // the first fill.
            ctx.R4 = 33797248u;
            ctx.R0 = Loads.Word(ctx.R4, 13762770u);
            {
                uint result = 192u;
                ctx.R2 = result;
            }
            {
                uint op1 = ctx.R2;
                // R2 = 192 << 3 = 1536, exactly the distance from the first region to the second.
                // C takes bit 29 of 192, which is 0.
                uint result = op1 << 3;
                ctx.C = (op1 & (1 << (int)(32 - (3)))) != 0;
                ctx.R2 = result;
            }
            {
                // R1 = 0 is the fill byte; N and Z reflect it (Z set).
                uint result = 0u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R1 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828329u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828328u)) {
                return;
            }
            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            // Second fill: zeroes 92 bytes at the pointer stored at 33797252.
            ctx.R0 = 33797252u;
            ctx.R0 = Loads.Word(ctx.R0, 576463452u);
            {
                uint result = 0u;
                ctx.R1 = result;
            }
            {
                uint result = 92u;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R2 = result;
            }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134828341u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134828340u)) {
                return;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Loop setup: R2 is the zero byte to store, R1 is a byte offset stepping 48 per
            // record, and R3 is a countdown starting at 31.
            ctx.R2 = 0u;
            ctx.R1 = 0u;
            ctx.R3 = 31u;
            while (true) {
                Scheduler.Cycles += 3 + ROMFetch(5, 3, 4, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Each pass reloads the first pointer from R4 and adds the offset in R1. Zero
                // bytes are written at offsets 0, 34 and 45 of the current 48-byte record.
                ctx.R0 = Loads.Word(ctx.R4, 1879207938u);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint result = op1 + op2;
                    ctx.R0 = result;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 807546914u);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint result = op1 + op2;
                    ctx.R0 = result;
                }
                {
                    uint result = ctx.R0 + 34u;
                    ctx.R0 = result;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = Loads.Word(ctx.R4, 808267821u);
                {
                    uint op1 = ctx.R0;
                    uint op2 = ctx.R1;
                    uint result = op1 + op2;
                    ctx.R0 = result;
                }
                {
                    uint result = ctx.R0 + 45u;
                    ctx.R0 = result;
                }
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                {
                    // Advances R1 to the next record and decrements the counter.
                    uint result = ctx.R1 + 48u;
                    ctx.R1 = result;
                }
                {
                    uint result = ctx.R3 - 1u;
                    ctx.R3 = result;
                }
                // Compares R3 with 0 and exits when N != V, meaning R3 is signed negative. R3 goes
                // 30, 29 … 0, -1, so the loop makes 32 passes covering offsets 0 to 1488: 32 × 48
                // = 1536 bytes, the same span as the first fill.
                uint op38 = ctx.R3;
                uint op39 = 0u;
                uint result38 = op38 - op39;
                ctx.N = (int)result38 < 0;
                ctx.V = ((op38 ^ op39) & (op38 ^ result38)) >> 31 != 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(3, 2, 2, 1, 1);
            // R1 = the pointer stored at 33797260, and the word at that address is set to 0.
            ctx.R2 = 33797260u;
            ctx.R1 = Loads.Word(ctx.R2, 1611161608u);
            ctx.R0 = 0u;
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R3 = 0u;
            // R4 = 0 - 1 = 0xFFFFFFFF, the value written into each slot below.
            ctx.R4 = 1u;
            ctx.R4 = 0u - ctx.R4;
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Slot address = pointer + 4 + R3 × 4, with the pointer reloaded each pass. R3 = 0
                // writes offset 4 and R3 = 31 writes offset 128.
                ctx.R0 = Loads.Word(ctx.R2, 805580804u);
                ctx.R1 = ctx.R3 << 2;
                ctx.R0 = ctx.R0 + 4u;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R0, ctx.R4);
                ctx.R3 = ctx.R3 + 1u;
                uint op37 = ctx.R3;
                uint op38 = 31u;
                uint result38 = op37 - op38;
                ctx.N = (int)result38 < 0;
                ctx.Z = result38 == 0;
                ctx.C = op37 >= op38;
                ctx.V = ((op37 ^ op38) & (op37 ^ result38)) >> 31 != 0;
                // Exits when R3 > 31 as a signed value (Z clear and N == V). After index 31 is
                // written, R3 becomes 32 and the loop stops, giving 32 words after the zeroed
                // first word.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores the caller's R4, then pops the saved LR into R0 as the jump target.
                uint addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 1191200512u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint addr = ctx.R13;
                ctx.R0 = Memory.Read32(addr, 3028333696u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // Targets within 110 bytes from 134828314 throw.
                    if ((target & ~1u) - 134828314u < 110u) {
                        throw Recomp.JumpError("sub_8095118", 134828410u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        /// <summary>
        /// Does nothing but charge one fetch, service due events and return through R14. There is
        /// no range check here, so any target other than the caller's return goes straight to
        /// IndirectJump.
        /// </summary>
        public static void nullsub_206(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        /// <summary>
        /// Same behaviour as nullsub_206: one fetch, an event check and a return through R14 with
        /// no range check.
        /// </summary>
        public static void nullsub_207(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint target = ctx.R14;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }


        // `FindOpenMailSlot` at 0x8095190
        public static void FindOpenMailSlot(RecompContext ctx) {
            uint _savedRet = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Only LR is pushed, since the scan uses just R0 to R2.
                uint addr = ctx.R13 - 4u;
                Memory.Write32(addr, ctx.R14);
                ctx.R13 = ctx.R13 - 4u;
            }
            // R2 is the record index and starts at 2. R1 = first pointer + 96, which is record 2
            // of the 48-byte records (2 × 48).
            ctx.R2 = 2u;
            ctx.R0 = 33797248u;
            ctx.R0 = Loads.Word(ctx.R0, 828387680u);
            {
                uint result = ctx.R0;
                ctx.R1 = result;
            }
            {
                uint result = ctx.R1 + 96u;
                ctx.R1 = result;
            }
            bool found = false;
            while (true) {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Reads the byte at offset 0 of the record, the same byte that sub_8095118 clears
                // for every record.
                ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                uint op23 = ctx.R0;
                ctx.Z = op23 == 0;
                // A nonzero byte means the slot is taken, so the scan moves on. A zero byte copies
                // R2 into R0 by adding zero and returns that index.
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint op1 = ctx.R2;
                        uint op2 = 0u;
                        uint result = op1 + op2;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < op1;
                        ctx.V = ((op1 ^ result) & (op2 ^ result)) >> 31 != 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    found = true;
                    break;
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                {
                    // Moves to the next 48-byte record and the next index.
                    uint result = ctx.R1 + 48u;
                    ctx.R1 = result;
                }
                {
                    uint result = ctx.R2 + 1u;
                    ctx.R2 = result;
                }
                // Exits when R2 > 31 as a signed value; index 31 is still checked, so records 2 to
                // 31 (30 in all) are scanned. Example: if records 2 and 3 are nonzero and record 4
                // is zero, R0 = 4; right after sub_8095118 has cleared the region, the result is
                // 2.
                uint op31 = ctx.R2;
                uint op32 = 31u;
                uint result31 = op31 - op32;
                ctx.N = (int)result31 < 0;
                ctx.Z = result31 == 0;
                ctx.V = ((op31 ^ op32) & (op31 ^ result31)) >> 31 != 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // No zero byte was found: R0 = 0 - 1 = 0xFFFFFFFF, which is -1 as a signed value, and
            // N is set.
            if (!found) {
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1u;
                uint op2 = ctx.R0;
                uint op3 = 0u;
                uint result2 = op3 - op2;
                ctx.N = (int)result2 < 0;
                ctx.Z = result2 == 0;
                ctx.C = op3 >= op2;
                ctx.V = ((op3 ^ op2) & (op3 ^ result2)) >> 31 != 0;
                ctx.R0 = result2;
            }
            Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            {
                uint addr = ctx.R13;
                // The saved LR is popped into R1 rather than R0, so the index or -1 in R0 survives
                // as the result.
                ctx.R1 = Memory.Read32(addr, 3037771024u);
                ctx.R13 = ctx.R13 + 4u;
            }
            {
                uint target = ctx.R1;
                Scheduler.Cycles += JumpCycles(target, (target & 1u) != 0);
                if ((target & ~1u) != _savedRet) {
                    // Targets within 42 bytes from 134828434 throw; all others are dispatched
                    // through IndirectJump.
                    if ((target & ~1u) - 134828434u < 42u) {
                        throw Recomp.JumpError("FindOpenMailSlot", 134828474u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    };
};
