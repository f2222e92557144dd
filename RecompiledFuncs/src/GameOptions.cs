/*
 * Emulates three Thumb routines that work on a block of option bytes found through a pointer word
 * stored at 0x203B46C: one resets the bytes, one compares them with a second block, and one passes
 * them to WriteBits. Each method takes its arguments and returns its result in the RecompContext
 * registers. Each keeps its stack in emulated memory through R13 and charges its work to the
 * shared Cycles counter, handing off to Recomp.HandleEvents once NextEvent is reached. On exit
 * each pops the saved link value and returns to the C# caller only when it equals the R14 it was
 * entered with; any other target goes through Recomp.IndirectJump.
 */
namespace RecompiledFuncs;

using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Clears and sets fixed bytes of the option block: offsets 0x8, 0x9, 0xA, 0x0 and 0xC
        /// become 0, offsets 0x1 to 0x4 become 1, and 0xB becomes 0 only when the low byte of R0 is
        /// nonzero. It then calls SetWindowBGColor and returns through the saved link value.
        /// </summary>
        public static void InitializeGameOptions(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; it is compared against the
            // popped value at the end to choose between a plain C# return and an indirect jump.
            uint retaddr = ctx.R14 & ~1u;
            // The entry cost is charged, then pending scheduler events are serviced if the counter
            // has reached NextEvent, before any register or memory change.
            Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 1, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R14 onto the descending emulated stack, decrementing the address by 4 first;
            // it is popped into R0 at the end as the return target.
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // Shifting left by 24 keeps only the low byte of the argument for the zero test below:
            // R0 = 0x101 gives 0x01000000 (nonzero), while R0 = 0x100 gives 0 (Z set).
            ctx.R0 <<= 24;
            ctx.R2 = 0x203B46C;
            // R1 receives the pointer word held at 0x203B46C. Every store in this method is made
            // relative to such a loaded pointer, and R3 stays 0 as the cleared value.
            ctx.R1 = Loads.Word(ctx.R2, 0x720B720B);
            ctx.R3 = 0x0;
            Write8(ctx.R1 + 0x8, (byte)ctx.R3);
            var tmp_0 = ctx.R0;
            uint tmp_1 = 0x0;
            // This compares with zero, so C is always set and V always clear; only Z decides the
            // branch.
            var tmp_2 = tmp_0 - tmp_1;
            ctx.Z = tmp_2 == 0x0;
            ctx.C = tmp_0 >= tmp_1;
            ctx.V = (int)((tmp_0 ^ tmp_1) & (tmp_0 ^ tmp_2)) < 0x0;
            // Z set means the argument's low byte was zero, and the store to offset 0xB is
            // skipped; each branch charges its own fetch cost.
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
                Write8(ctx.R0 + 0xB, (byte)ctx.R3);
            }
            // The cost of all remaining stores up to the call is charged here as one amount,
            // before they run.
            Cycles += 8 + CPUTiming.ROMFetch(0, 1, 3, 14, 1);
            // The pointer is reread from 0x203B46C before each store instead of reusing R1, so
            // every write goes through whatever value the word holds at that moment.
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0x9, (byte)ctx.R3);
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0xA, (byte)ctx.R3);
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0x0, (byte)ctx.R3);
            ctx.R0 = Loads.Word(ctx.R2, 0x70417041);
            // Moving the constant 1 sets N and Z like a Thumb flag-setting move; R1 then carries 1
            // for the stores at offsets 0x1 through 0x4.
            uint tmp_3 = 0x1;
            ctx.N = (int)tmp_3 < 0x0;
            ctx.Z = tmp_3 == 0x0;
            ctx.R1 = tmp_3;
            Write8(ctx.R0 + 0x1, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0x2, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0x3, (byte)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R2, 0x68106810);
            Write8(ctx.R0 + 0x4, (byte)ctx.R1);
            // The last pointer load is left in R0, so SetWindowBGColor is entered with R0 = the
            // pointer, R1 = 1, R2 = 0x203B46C and R3 = 0.
            ctx.R0 = Loads.Word(ctx.R2, 0xF000F000);
            Write8(ctx.R0 + 0xC, (byte)ctx.R3);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call SetWindowBGColor */
            ctx.R14 = 0x80949D3;
            // If the callee left Recomp unwinding and execution cannot resume at this point, the
            // method returns at once without running the stack pop below.
            Funcs.SetWindowBGColor(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80949D2)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr = ctx.R13;
            // Pops the saved link value into R0 and moves R13 back up, so the stack pointer again
            // equals its value on entry.
            ctx.R0 = Read32(addr, 0x0);
            ctx.R13 = addr + 0x4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A popped address equal to retaddr ends with an ordinary C# return. Otherwise the
            // unsigned subtraction is a one-compare range test: target 0x80949B0 gives 0x16 < 0x42
            // and throws a JumpError, while any target below 0x809499A wraps to a large value and
            // goes to IndirectJump.
            if ((target & ~1u) != retaddr) {
                if ((target & ~1u) - 0x809499Au < 0x42) {
                    throw Recomp.JumpError("InitializeGameOptions", 0x80949D4, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Returns R0 = 1 when ten bytes of the option block (offsets 0x8, 0x9, 0xA, 0xB, 0x0 to
        /// 0x4, then 0xC) equal the bytes at the same offsets of the block R0 points to. It returns
        /// R0 = 0 at the first mismatch. Offsets are compared in that order, and no later byte is
        /// read once one differs.
        /// </summary>
        public static void GameOptionsNotChange(RecompContext ctx) {
            uint retaddr = ctx.R14 & ~1u;
            Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 3, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            Write32(sp - 4, ctx.R14);
            ctx.R13 = sp - 4;
            // The argument pointer moves to R2 so R0 can hold the address 0x203B46C and then each
            // byte read from the option block.
            ctx.R2 = ctx.R0;
            ctx.R0 = 0x203B46C;
            ctx.R1 = Loads.Word(ctx.R0, 0x7A137A13);
            ctx.R0 = Read8(ctx.R1 + 0x8, 0x42984298);
            ctx.R3 = Read8(ctx.R2 + 0x8, 0xD127D127);
            var tmp_4 = ctx.R0;
            var tmp_5 = ctx.R3;
            // The difference is zero exactly when the two bytes match; C and V are set as a Thumb
            // compare sets them, but only Z is tested.
            var tmp_6 = tmp_4 - tmp_5;
            ctx.Z = tmp_6 == 0x0;
            ctx.C = tmp_4 >= tmp_5;
            ctx.V = (int)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0x0;
            // unchanged is set only on the path that passes all ten comparisons. The
            // do/while(false) lets each mismatch charge its fetch cost and break straight to the
            // zero result below. For example, if offset 0x8 matches but 0x9 differs, the second
            // test breaks, unchanged stays false and R0 becomes 0.
            bool unchanged = false;
            do {
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x9, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x9, 0xD123D123);
                var tmp_7 = ctx.R0;
                var tmp_8 = ctx.R3;
                var tmp_9 = tmp_7 - tmp_8;
                ctx.Z = tmp_9 == 0x0;
                ctx.C = tmp_7 >= tmp_8;
                ctx.V = (int)((tmp_7 ^ tmp_8) & (tmp_7 ^ tmp_9)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0xA, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0xA, 0xD11FD11F);
                var tmp_10 = ctx.R0;
                var tmp_11 = ctx.R3;
                var tmp_12 = tmp_10 - tmp_11;
                ctx.Z = tmp_12 == 0x0;
                ctx.C = tmp_10 >= tmp_11;
                ctx.V = (int)((tmp_10 ^ tmp_11) & (tmp_10 ^ tmp_12)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0xB, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0xB, 0xD11BD11B);
                var tmp_13 = ctx.R0;
                var tmp_14 = ctx.R3;
                var tmp_15 = tmp_13 - tmp_14;
                ctx.Z = tmp_15 == 0x0;
                ctx.C = tmp_13 >= tmp_14;
                ctx.V = (int)((tmp_13 ^ tmp_14) & (tmp_13 ^ tmp_15)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x0, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x0, 0xD117D117);
                var tmp_16 = ctx.R0;
                var tmp_17 = ctx.R3;
                var tmp_18 = tmp_16 - tmp_17;
                ctx.Z = tmp_18 == 0x0;
                ctx.C = tmp_16 >= tmp_17;
                ctx.V = (int)((tmp_16 ^ tmp_17) & (tmp_16 ^ tmp_18)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x1, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x1, 0xD113D113);
                var tmp_19 = ctx.R0;
                var tmp_20 = ctx.R3;
                var tmp_21 = tmp_19 - tmp_20;
                ctx.Z = tmp_21 == 0x0;
                ctx.C = tmp_19 >= tmp_20;
                ctx.V = (int)((tmp_19 ^ tmp_20) & (tmp_19 ^ tmp_21)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x2, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x2, 0xD10FD10F);
                var tmp_22 = ctx.R0;
                var tmp_23 = ctx.R3;
                var tmp_24 = tmp_22 - tmp_23;
                ctx.Z = tmp_24 == 0x0;
                ctx.C = tmp_22 >= tmp_23;
                ctx.V = (int)((tmp_22 ^ tmp_23) & (tmp_22 ^ tmp_24)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x3, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x3, 0xD10BD10B);
                var tmp_25 = ctx.R0;
                var tmp_26 = ctx.R3;
                var tmp_27 = tmp_25 - tmp_26;
                ctx.Z = tmp_27 == 0x0;
                ctx.C = tmp_25 >= tmp_26;
                ctx.V = (int)((tmp_25 ^ tmp_26) & (tmp_25 ^ tmp_27)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0x4, 0x42984298);
                ctx.R3 = Read8(ctx.R2 + 0x4, 0xD107D107);
                var tmp_28 = ctx.R0;
                var tmp_29 = ctx.R3;
                var tmp_30 = tmp_28 - tmp_29;
                ctx.Z = tmp_30 == 0x0;
                ctx.C = tmp_28 >= tmp_29;
                ctx.V = (int)((tmp_28 ^ tmp_29) & (tmp_28 ^ tmp_30)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R1 + 0xC, 0x42904290);
                // This last read overwrites R2, the second block's pointer, with its byte; nothing
                // after this point uses that pointer.
                ctx.R2 = Read8(ctx.R2 + 0xC, 0xD103D103);
                var tmp_31 = ctx.R0;
                var tmp_32 = ctx.R2;
                var tmp_33 = tmp_31 - tmp_32;
                ctx.Z = tmp_33 == 0x0;
                ctx.C = tmp_31 >= tmp_32;
                ctx.V = (int)((tmp_31 ^ tmp_32) & (tmp_31 ^ tmp_33)) < 0x0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // All ten bytes matched, so R0 = 1, with N and Z set from the constant as a
                // flag-setting move does.
                uint tmp_34 = 0x1;
                ctx.N = (int)tmp_34 < 0x0;
                ctx.Z = tmp_34 == 0x0;
                ctx.R0 = tmp_34;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                unchanged = true;
            } while (false);
            // Reached only after a break: R0 = 0, with Z set.
            if (!unchanged) {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint tmp_35 = 0x0;
                ctx.N = (int)tmp_35 < 0x0;
                ctx.Z = tmp_35 == 0x0;
                ctx.R0 = tmp_35;
            }
            Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint addr = ctx.R13;
            // The saved link value is popped into R1, so the result in R0 reaches the caller
            // untouched.
            ctx.R1 = Read32(addr, 0x0);
            ctx.R13 = addr + 0x4;
            uint target = ctx.R1;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                // The same return rule as the other methods applies, with the error window
                // starting at 0x80949DE and spanning 0x64 bytes; for example, target 0x8094A00
                // gives 0x22 < 0x64 and throws.
                if ((target & ~1u) - 0x80949DEu < 0x64) {
                    throw Recomp.JumpError("GameOptionsNotChange", 0x8094A40, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Makes ten WriteBits calls, each with R0 = the incoming argument. The first passes R1 =
        /// option pointer + 8 and R2 = 2. Seven calls follow for the bytes at offsets 0x9, 0xA,
        /// 0xB, 0x0, 0x1, 0x2 and 0x3 with R2 = 1. Two final calls pass pointer + 4 with R2 = 3,
        /// then pointer + 0xC with R2 = 2.
        /// </summary>
        public static void WriteGameOptionsBits(RecompContext ctx) {
            uint retaddr = ctx.R14 & ~1u;
            Cycles += 2 + CPUTiming.ROMFetch(10, 4, 3, 2, 0);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R4 to R7 and R14 as five consecutive words below R13, lowest register at the
            // lowest address; SequentialSaving then reduces the charged cycles for these
            // sequential stores.
            uint tmp_36 = sp - 0x14;
            Write32(tmp_36, ctx.R4);
            Write32(tmp_36 + 0x4, ctx.R5);
            Write32(tmp_36 + 0x8, ctx.R6);
            Write32(tmp_36 + 0xC, ctx.R7);
            Write32(tmp_36 + 0x10, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(tmp_36, 5);
            ctx.R13 = sp - 0x14;
            // Reserves four more bytes of stack as scratch: byte 0 holds 0xFF and byte 1 holds 0.
            // R13 and R7 (= R13 + 1) serve as pointers to those two bytes.
            ctx.R13 = ctx.R13 - 4;
            // R4 keeps the caller's argument for every WriteBits call. R4 to R7 are read after
            // each call without being reloaded, so the calls must return them unchanged.
            ctx.R4 = ctx.R0;
            ctx.R1 = 0xFF;
            ctx.R0 = ctx.R13;
            Write8(ctx.R0, (byte)ctx.R1);
            ctx.R7 = ctx.R13;
            ctx.R7 = ctx.R7 + 1;
            ctx.R0 = 0x0;
            Write8(ctx.R7, (byte)ctx.R0);
            ctx.R5 = 0x203B46C;
            ctx.R1 = Loads.Word(ctx.R5, 0x1C201C20);
            ctx.R1 = ctx.R1 + 0x8;
            // Adding zero copies R4 into R0 and leaves C and V both clear, as a Thumb flag-setting
            // add of zero does.
            var tmp_37 = ctx.R4;
            uint tmp_38 = 0x0;
            var tmp_39 = tmp_37 + tmp_38;
            ctx.C = tmp_39 < tmp_37;
            ctx.V = (int)((tmp_37 ^ tmp_39) & (tmp_38 ^ tmp_39)) < 0x0;
            ctx.R0 = tmp_39;
            uint tmp_40 = 0x2;
            ctx.N = (int)tmp_40 < 0x0;
            ctx.Z = tmp_40 == 0x0;
            ctx.R2 = tmp_40;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094A67;
            // As with every call below, an unwinding that cannot resume here returns at once
            // without running the pops at the end.
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094A66)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x46694669);
            // Each of the next seven sections tests one option byte. When the byte is nonzero, R1
            // points at the scratch 0xFF byte (R13); when it is zero, R1 points at the 0 byte
            // (R6). A value of 5 at offset 0x9 gives R1 = R13, and a value of 0 gives R1 = R13 +
            // 1.
            ctx.R0 = Read8(ctx.R0 + 0x9, 0x1C3E1C3E);
            ctx.R1 = ctx.R13;
            ctx.R6 = ctx.R7;
            uint tmp_41 = ctx.R0;
            ctx.Z = tmp_41 == 0x0;
            // This first section starts from R1 = R13 and switches to R6 on zero, while the later
            // ones start from R6 and switch to R13 on nonzero; both give the same choice.
            if (!ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R6;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_42 = ctx.R4;
            uint tmp_43 = 0x0;
            var tmp_44 = tmp_42 + tmp_43;
            ctx.C = tmp_44 < tmp_42;
            ctx.V = (int)((tmp_42 ^ tmp_44) & (tmp_43 ^ tmp_44)) < 0x0;
            ctx.R0 = tmp_44;
            uint tmp_45 = 0x1;
            ctx.N = (int)tmp_45 < 0x0;
            ctx.Z = tmp_45 == 0x0;
            // R2 = 1 for each of the seven single-byte calls.
            ctx.R2 = tmp_45;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094A7D;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094A7C)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C311C31);
            ctx.R0 = Read8(ctx.R0 + 0xA, 0x28002800);
            ctx.R1 = ctx.R6;
            uint tmp_46 = ctx.R0;
            ctx.Z = tmp_46 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_47 = ctx.R4;
            uint tmp_48 = 0x0;
            var tmp_49 = tmp_47 + tmp_48;
            ctx.C = tmp_49 < tmp_47;
            ctx.V = (int)((tmp_47 ^ tmp_49) & (tmp_48 ^ tmp_49)) < 0x0;
            ctx.R0 = tmp_49;
            uint tmp_50 = 0x1;
            ctx.N = (int)tmp_50 < 0x0;
            ctx.Z = tmp_50 == 0x0;
            ctx.R2 = tmp_50;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094A91;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094A90)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C311C31);
            ctx.R0 = Read8(ctx.R0 + 0xB, 0x28002800);
            ctx.R1 = ctx.R6;
            uint tmp_51 = ctx.R0;
            ctx.Z = tmp_51 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_52 = ctx.R4;
            uint tmp_53 = 0x0;
            var tmp_54 = tmp_52 + tmp_53;
            ctx.C = tmp_54 < tmp_52;
            ctx.V = (int)((tmp_52 ^ tmp_54) & (tmp_53 ^ tmp_54)) < 0x0;
            ctx.R0 = tmp_54;
            uint tmp_55 = 0x1;
            ctx.N = (int)tmp_55 < 0x0;
            ctx.Z = tmp_55 == 0x0;
            ctx.R2 = tmp_55;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094AA5;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094AA4)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C311C31);
            ctx.R0 = Read8(ctx.R0 + 0x0, 0x28002800);
            ctx.R1 = ctx.R6;
            uint tmp_56 = ctx.R0;
            ctx.Z = tmp_56 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_57 = ctx.R4;
            uint tmp_58 = 0x0;
            var tmp_59 = tmp_57 + tmp_58;
            ctx.C = tmp_59 < tmp_57;
            ctx.V = (int)((tmp_57 ^ tmp_59) & (tmp_58 ^ tmp_59)) < 0x0;
            ctx.R0 = tmp_59;
            uint tmp_60 = 0x1;
            ctx.N = (int)tmp_60 < 0x0;
            ctx.Z = tmp_60 == 0x0;
            ctx.R2 = tmp_60;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094AB9;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094AB8)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C311C31);
            ctx.R0 = Read8(ctx.R0 + 0x1, 0x28002800);
            ctx.R1 = ctx.R6;
            uint tmp_61 = ctx.R0;
            ctx.Z = tmp_61 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_62 = ctx.R4;
            uint tmp_63 = 0x0;
            var tmp_64 = tmp_62 + tmp_63;
            ctx.C = tmp_64 < tmp_62;
            ctx.V = (int)((tmp_62 ^ tmp_64) & (tmp_63 ^ tmp_64)) < 0x0;
            ctx.R0 = tmp_64;
            uint tmp_65 = 0x1;
            ctx.N = (int)tmp_65 < 0x0;
            ctx.Z = tmp_65 == 0x0;
            ctx.R2 = tmp_65;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094ACD;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094ACC)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C311C31);
            ctx.R0 = Read8(ctx.R0 + 0x2, 0x28002800);
            ctx.R1 = ctx.R6;
            uint tmp_66 = ctx.R0;
            ctx.Z = tmp_66 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_67 = ctx.R4;
            uint tmp_68 = 0x0;
            var tmp_69 = tmp_67 + tmp_68;
            ctx.C = tmp_69 < tmp_67;
            ctx.V = (int)((tmp_67 ^ tmp_69) & (tmp_68 ^ tmp_69)) < 0x0;
            ctx.R0 = tmp_69;
            uint tmp_70 = 0x1;
            ctx.N = (int)tmp_70 < 0x0;
            ctx.Z = tmp_70 == 0x0;
            ctx.R2 = tmp_70;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094AE1;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094AE0)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5, 0x1C391C39);
            ctx.R0 = Read8(ctx.R0 + 0x3, 0x28002800);
            // R7 is used here where the other sections use R6; both hold R13 + 1, so the choice is
            // the same.
            ctx.R1 = ctx.R7;
            uint tmp_71 = ctx.R0;
            ctx.Z = tmp_71 == 0x0;
            if (ctx.Z) {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = ctx.R13;
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_72 = ctx.R4;
            uint tmp_73 = 0x0;
            var tmp_74 = tmp_72 + tmp_73;
            ctx.C = tmp_74 < tmp_72;
            ctx.V = (int)((tmp_72 ^ tmp_74) & (tmp_73 ^ tmp_74)) < 0x0;
            ctx.R0 = tmp_74;
            uint tmp_75 = 0x1;
            ctx.N = (int)tmp_75 < 0x0;
            ctx.Z = tmp_75 == 0x0;
            ctx.R2 = tmp_75;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094AF5;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094AF4)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 0x1C201C20);
            // After the per-byte calls, R1 points 4 bytes into the option block, and R2 = 3 for
            // this call.
            ctx.R1 = ctx.R1 + 0x4;
            var tmp_76 = ctx.R4;
            uint tmp_77 = 0x0;
            var tmp_78 = tmp_76 + tmp_77;
            ctx.C = tmp_78 < tmp_76;
            ctx.V = (int)((tmp_76 ^ tmp_78) & (tmp_77 ^ tmp_78)) < 0x0;
            ctx.R0 = tmp_78;
            uint tmp_79 = 0x3;
            ctx.N = (int)tmp_79 < 0x0;
            ctx.Z = tmp_79 == 0x0;
            ctx.R2 = tmp_79;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094B01;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094B00)) { return; }
            Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 0x1C201C20);
            // The final call passes the pointer plus 0xC with R2 = 2.
            ctx.R1 = ctx.R1 + 0xC;
            var tmp_80 = ctx.R4;
            uint tmp_81 = 0x0;
            var tmp_82 = tmp_80 + tmp_81;
            ctx.C = tmp_82 < tmp_80;
            ctx.V = (int)((tmp_80 ^ tmp_82) & (tmp_81 ^ tmp_82)) < 0x0;
            ctx.R0 = tmp_82;
            uint tmp_83 = 0x2;
            ctx.N = (int)tmp_83 < 0x0;
            ctx.Z = tmp_83 == 0x0;
            ctx.R2 = tmp_83;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* Call WriteBits */
            ctx.R14 = 0x8094B0D;
            Funcs.WriteBits(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094B0C)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            /* Pop registers */
            ctx.R13 = ctx.R13 + 4;
            uint addr = ctx.R13;
            ctx.R4 = Read32(addr, 0x47004700);
            ctx.R5 = Read32(addr + 0x4, 0x47004700);
            ctx.R6 = Read32(addr + 0x8, 0x47004700);
            ctx.R7 = Read32(addr + 0xC, 0x47004700);
            Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 = ctx.R13 + 0x10;
            /* Pop r14 */
            addr = ctx.R13;
            // The saved R14 is popped into R0 and used as the return target, so the value R0 held
            // after the last WriteBits call is replaced.
            ctx.R0 = Read32(addr, 0xB46CB46C);
            ctx.R13 = ctx.R13 + 4;
            uint target = ctx.R0;
            Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != retaddr) {
                // The same return rule applies, with the error window starting at 0x8094A46 and
                // spanning 0xD2 bytes; a target of 0x8094B20 gives 0xDA, which is outside the
                // window, so it goes to IndirectJump.
                if ((target & ~1u) - 0x8094A46u < 0xD2) {
                    throw Recomp.JumpError("WriteGameOptionsBits", 0x8094B12, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
