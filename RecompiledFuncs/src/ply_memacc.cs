/*
 * Four handlers that work on emulated CPU registers held in a RecompContext and on emulated memory
 * through Read8/Read32/Write8/Write32, charging every step to the shared Cycles counter. They read
 * operands from a byte stream whose cursor is the word at offset 64 of the structure passed in R1.
 * Each method runs events that are due once Cycles reaches NextEvent, pushes the registers it
 * changes plus R14 at R13, does its work, and pops them back. It then returns to its C# caller if
 * the popped address equals the R14 it was entered with, and otherwise hands that address to
 * IndirectJump. Calls to other handlers go through _call_via_r2 with R14 set to a resume point; if
 * the callee unwinds, the method continues only when TryResumeAt accepts that point.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {

            /// <summary>
            /// Decodes a three-byte operation from the stream of the structure in R1. It either
            /// changes one byte, or tests that byte and then calls a handler or skips four more
            /// stream bytes.
            /// </summary>
            public static void ply_memacc(RecompContext ctx) {
                // The caller's return address with bit 0 cleared; the address popped at the end is
                // compared with it to decide whether a plain C# return is enough.
                uint entry = ctx.R14 & ~(uint)1;
                // Charges the entry cost before any work, then lets the scheduler run events that
                // are due, so they see the cycle count up to this point.
                Cycles += 5 + CPUTiming.ROMFetch(3, 4, 5, 4, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);


                // Pushes R4, R5, R6 and R14 as four consecutive words just below R13, lowest
                // register at the lowest address, then lowers R13 by 16; the epilogue pops them in
                // the same layout.
                uint __pri_0 = ctx.R13;
                uint __pbase_0 = __pri_0 - 16;
                Write32(__pbase_0, ctx.R4);
                Write32(__pbase_0 + 4, ctx.R5);
                Write32(__pbase_0 + 8, ctx.R6);
                Write32(__pbase_0 + 12, ctx.R14);
                // Four sequential stores cost less than four separate ones, so the saving
                // CPUTiming computes for this address is subtracted from Cycles.
                Cycles -= CPUTiming.SequentialSaving(__pbase_0, 4);
                ctx.R13 = __pri_0 - 16;


                // R4 keeps the first argument and R6 the second for the whole method, because R0
                // and R1 are reused as scratch; the word at R6+64 is the stream cursor and the
                // word at R4+24 a base address.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                // The first stream byte, the operation number, goes to R5. The cursor is written
                // back after each byte is consumed, so three bytes are used whatever happens next.
                ctx.R1 = Loads.Word(ctx.R6 + 64, 474618954u);
                ctx.R5 = Read8(ctx.R1, 1681024050u);
                ctx.R2 = (uint)ctx.R1 + 1;
                Write32(ctx.R6 + 64, ctx.R2);

                // The second stream byte is added to the base at R4+24, so R3 addresses the target
                // byte; e.g. base 0x100 with offset 5 gives 0x105.
                ctx.R0 = Loads.Word(ctx.R4 + 24, 403380235u);

                ctx.R1 = Read8(ctx.R1 + 1, 475012176u);
                ctx.R3 = (uint)ctx.R1 + (uint)ctx.R0;

                ctx.R0 = (uint)ctx.R2 + 1;
                Write32(ctx.R6 + 64, ctx.R0);

                // The third stream byte is the operand, kept in R2 for the cases below; the cursor
                // now stands three bytes further on.
                ctx.R2 = Read8(ctx.R2 + 1, 1680892976u);
                ctx.R0 = (uint)ctx.R0 + 1;
                Write32(ctx.R6 + 64, ctx.R0);

                {
                    // Compares the operation number with 17 as a subtraction would; only C and Z
                    // are read next.
                    uint __lhs = ctx.R5;
                    uint __rhs_cmp = 17;
                    uint __diff_cmp = (uint)(__lhs - __rhs_cmp);
                    ctx.N = (int)__diff_cmp < 0;
                    ctx.Z = __diff_cmp == 0;
                    ctx.C = __lhs >= __rhs_cmp;
                    ctx.V = ((int)(((__lhs ^ __rhs_cmp) & (__lhs ^ __diff_cmp))) < 0);
                }

                // At most one of these becomes true; both stay false for the write cases and for
                // operation numbers above 17, so then only the cursor has moved.
                bool callHandler = false;
                bool skipArgument = false;

                // Unsigned lower-or-same, so only operation numbers 0 through 17 are dispatched;
                // larger numbers take the else branch, which only adds timing.
                if (!ctx.C || ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);

                    // Scales the operation number to a word offset into the table at 134939088 and
                    // loads the entry; e.g. operation 3 reads the word at 134939100. Bit 0 of the
                    // entry is cleared before it is matched against the case addresses.
                    ctx.R0 = ctx.R5 << 2;
                    ctx.R1 = 134939088;
                    {
                        uint __op0 = ctx.R0;
                        uint __op1 = ctx.R1;
                        uint __result = __op0 + __op1;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op0;
                        ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);

                    uint __dest6_raw = ctx.R0;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint __dest6 = __dest6_raw & ~(uint)1;

                    bool compared = false;
                    bool condition = false;

                    // Each case is one operation. The first six write a new value to the target
                    // byte at R3; the other twelve only read it and compare it, either with the
                    // operand R2 or with the byte at base+R2, and record the outcome.
                    switch (__dest6) {
                        // Stores the operand's low byte into the target byte.
                        case 134939160: {
                            Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                            Write8(ctx.R3, (byte)ctx.R2);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Adds the operand to the target byte; Write8 keeps only the low byte, so
                        // the sum wraps, e.g. 250 + 10 stores 4.
                        case 134939164: {
                            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                            ctx.R1 = Read8(ctx.R3, 1880649752u);
                            uint __op0 = ctx.R1;
                            uint __op1 = ctx.R2;
                            uint __result = __op0 + __op1;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0;
                            ctx.C = __result < __op0;
                            ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                            ctx.R0 = __result;
                            Write8(ctx.R3, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Subtracts the operand from the target byte; a negative result wraps
                        // within the stored byte, e.g. 3 - 5 stores 254.
                        case 134939172: {
                            Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                            ctx.R1 = Read8(ctx.R3, 1880649752u);
                            uint __lhs = ctx.R1;
                            uint __rhs_cmp = ctx.R2;
                            uint __diff_cmp = (uint)(__lhs - __rhs_cmp);
                            ctx.N = (int)__diff_cmp < 0;
                            ctx.Z = __diff_cmp == 0;
                            ctx.C = __lhs >= __rhs_cmp;
                            ctx.V = ((int)(((__lhs ^ __rhs_cmp) & (__lhs ^ __diff_cmp))) < 0);
                            ctx.R0 = __diff_cmp;
                            Write8(ctx.R3, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Copies into the target the byte at base+R2, reloading the base from
                        // R4+24, so the operand acts as a second offset.
                        case 134939180: {
                            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2013296640u);
                            uint __op0 = ctx.R0;
                            uint __op1 = ctx.R2;
                            uint __result = __op0 + __op1;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0;
                            ctx.C = __result < __op0;
                            ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                            ctx.R0 = __result;
                            ctx.R0 = Read8(ctx.R0, 3764117595u);
                            Write8(ctx.R3, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Adds the byte at base+R2 to the target byte, with the same 8-bit wrap as
                        // the plain add.
                        case 134939190: {
                            Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2014935065u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R1 = Read8(ctx.R3, 403183624u);
                            ctx.R0 = Read8(ctx.R0, 1880649752u);
                            uint __op0 = ctx.R1;
                            uint __op1 = ctx.R0;
                            uint __result = __op0 + __op1;
                            ctx.N = (int)__result < 0;
                            ctx.Z = __result == 0;
                            ctx.C = __result < __op0;
                            ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                            ctx.R0 = __result;
                            Write8(ctx.R3, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Subtracts the byte at base+R2 from the target byte, wrapping within 8
                        // bits.
                        case 134939204: {
                            Cycles += 3 + CPUTiming.ROMFetch(0, 1, 3, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2014935065u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R1 = Read8(ctx.R3, 436738568u);
                            ctx.R0 = Read8(ctx.R0, 1880649752u);
                            uint __lhs = ctx.R1;
                            uint __rhs_cmp = ctx.R0;
                            uint __diff_cmp = (uint)(__lhs - __rhs_cmp);
                            ctx.N = (int)__diff_cmp < 0;
                            ctx.Z = __diff_cmp == 0;
                            ctx.C = __lhs >= __rhs_cmp;
                            ctx.V = ((int)(((__lhs ^ __rhs_cmp) & (__lhs ^ __diff_cmp))) < 0);
                            ctx.R0 = __diff_cmp;
                            Write8(ctx.R3, (byte)ctx.R0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // This case and the next five compare the target byte with the operand:
                        // equal, not equal, higher, higher or same, lower or same, lower. Both
                        // values are bytes, so these are unsigned tests on 0..255. R3 is
                        // overwritten by the byte read.
                        case 134939218: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3493711933u);
                            ctx.Z = ctx.R3 - ctx.R2 == 0;
                            compared = true;
                            condition = ctx.Z;
                            break;
                        }
                        case 134939226: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3510227257u);
                            ctx.Z = ctx.R3 - ctx.R2 == 0;
                            compared = true;
                            condition = !ctx.Z;
                            break;
                        }
                        case 134939234: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3627407413u);
                            ctx.Z = ctx.R3 - ctx.R2 == 0;
                            ctx.C = ctx.R3 >= ctx.R2;
                            compared = true;
                            condition = ctx.C && !ctx.Z;
                            break;
                        }
                        case 134939242: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3526480433u);
                            ctx.C = ctx.R3 >= ctx.R2;
                            compared = true;
                            condition = ctx.C;
                            break;
                        }
                        case 134939250: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3643660589u);
                            ctx.Z = ctx.R3 - ctx.R2 == 0;
                            ctx.C = ctx.R3 >= ctx.R2;
                            compared = true;
                            condition = !ctx.C || ctx.Z;
                            break;
                        }
                        case 134939258: {
                            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R3 = Read8(ctx.R3, 3542733609u);
                            ctx.C = ctx.R3 >= ctx.R2;
                            compared = true;
                            condition = !ctx.C;
                            break;
                        }
                        // This case and the next five apply the same six tests, but against the
                        // byte at base+R2 instead of the operand; the last of them settles its
                        // outcome inline.
                        case 134939266: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3491942434u);
                            ctx.Z = ctx.R3 - ctx.R0 == 0;
                            compared = true;
                            condition = ctx.Z;
                            break;
                        }
                        case 134939280: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3508261147u);
                            ctx.Z = ctx.R3 - ctx.R0 == 0;
                            compared = true;
                            condition = !ctx.Z;
                            break;
                        }
                        case 134939294: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3625244692u);
                            ctx.Z = ctx.R3 - ctx.R0 == 0;
                            ctx.C = ctx.R3 >= ctx.R0;
                            compared = true;
                            condition = ctx.C && !ctx.Z;
                            break;
                        }
                        case 134939308: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3524121101u);
                            ctx.C = ctx.R3 >= ctx.R0;
                            compared = true;
                            condition = ctx.C;
                            break;
                        }
                        case 134939322: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3641104646u);
                            ctx.Z = ctx.R3 - ctx.R0 == 0;
                            ctx.C = ctx.R3 >= ctx.R0;
                            compared = true;
                            condition = !ctx.C || ctx.Z;
                            break;
                        }
                        case 134939336: {
                            Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R4 + 24, 2015066139u);
                            ctx.R0 = (uint)ctx.R0 + (uint)ctx.R2;
                            ctx.R3 = Read8(ctx.R3, 1115898499u);
                            ctx.R0 = Read8(ctx.R0, 3523858953u);
                            ctx.C = ctx.R3 >= ctx.R0;
                            // Lower test: when the target is not lower than the other byte, the
                            // four stream bytes are skipped; otherwise the handler is called.
                            if (ctx.C) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                skipArgument = true;
                            } else {
                                callHandler = true;
                            }
                            break;
                        }
                        // An entry that matches no case address stops with SwitchError, carrying
                        // the raw loaded value.
                        default:
                            throw SwitchError("ply_memacc", 134939080u, __dest6_raw);
                    }

                    // Turns a test outcome into one action: true calls the handler, false skips
                    // four stream bytes. Each side adds its own timing.
                    if (compared) {
                        if (condition) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            callHandler = true;
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            skipArgument = true;
                        }
                    }
                } else {
                    // Operation numbers above 17 only pay for the untaken path; callHandler and
                    // skipArgument stay false.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // Calls the handler whose address is stored at 33795716, passing R4 and R6 back as
                // R0 and R1. The add with zero copies R6 into R1 and also sets the flags.
                if (callHandler) {
                    Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 33795716;

                    ctx.R2 = Loads.Word(ctx.R0, 472980529u);

                    ctx.R0 = ctx.R4;
                    {
                        uint __op0 = ctx.R6;
                        uint __op1 = 0;
                        uint __result = __op0 + __op1;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op0;
                        ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                        ctx.R1 = __result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 is set to the point just past the call, so the callee's return comes
                    // back here.
                    ctx.R14 = 134939361;
                    Funcs._call_via_r2(ctx);
                    // If the callee is unwinding and the runtime cannot resume here, leave at once
                    // without the epilogue.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134939360)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (skipArgument) {
                    Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R6 + 64, 1680892976u);
                    {
                        uint __op0 = ctx.R0;
                        uint __op1 = 4;
                        uint __result = __op0 + __op1;
                        ctx.N = (int)__result < 0;
                        ctx.Z = __result == 0;
                        ctx.C = __result < __op0;
                        ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                        ctx.R0 = __result;
                    }
                    Write32(ctx.R6 + 64, ctx.R0);
                }


                // Pops R4, R5 and R6 from the three words the prologue wrote and raises R13 by 12,
                // leaving the saved return address on top.
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint __pri_1 = ctx.R13;
                uint __pbase_1 = __pri_1;
                ctx.R4 = Read32(__pbase_1, 1191200512u);
                ctx.R5 = Read32(__pbase_1 + 4, 1191200512u);
                ctx.R6 = Read32(__pbase_1 + 8, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(__pbase_1, 3);
                ctx.R13 = __pri_1 + 12;


                // Pops the saved R14 into R0 as the branch target; bit 0 is cleared for the
                // address and passed to JumpCycles separately.
                uint __pri_2 = ctx.R13;
                uint __pbase_2 = __pri_2;
                ctx.R0 = Read32(__pbase_2, 3036722432u);
                ctx.R13 = __pri_2 + 4;
                uint __dest7_raw = ctx.R0;
                uint __dest7 = __dest7_raw & ~(uint)1;
                Cycles += CPUTiming.JumpCycles(__dest7_raw, (__dest7_raw & 1) != 0);
                // A target equal to the entry return address needs only a C# return. Otherwise a
                // target inside this method's span, 342 bytes from 134939038, is an error, and any
                // other address goes to IndirectJump.
                if (__dest7 != entry) {
                    // The unsigned subtraction turns addresses below the start into large values,
                    // so this one comparison checks both ends of the span.
                    if (__dest7 - 134939038u < 342) throw LibRecomp.Recomp.JumpError("ply_memacc", 134939378u, __dest7_raw);
                    LibRecomp.Recomp.IndirectJump(ctx, __dest7_raw);
                }


            }

            /// <summary>
            /// Reads one stream byte at the cursor in R1+64, advances the cursor by one, and calls
            /// the handler stored at 136772660 + 4 × byte; e.g. byte 2 selects the word at
            /// 136772668. R0 and R1 reach the handler unchanged. The byte is not range-checked, so
            /// any value 0..255 indexes the table.
            /// </summary>
            public static void ply_xcmd(RecompContext ctx) {
                uint entry = ctx.R14 & ~(uint)1;
                Cycles += 4 + CPUTiming.ROMFetch(2, 3, 4, 3, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);


                // Pushes only R14; the method changes no other register that it saves.
                uint __pri_3 = ctx.R13;
                uint __pbase_3 = __pri_3 - 4;
                Write32(__pbase_3, ctx.R14);
                ctx.R13 = __pri_3 - 4;

                ctx.R2 = Loads.Word(ctx.R1 + 64, 838939137u);
                ctx.R3 = Read8(ctx.R2, 1678402570u);
                ctx.R2 = (uint)ctx.R2 + 1;
                Write32(ctx.R1 + 64, ctx.R2);

                ctx.R2 = 136772660;
                ctx.R3 = ctx.R3 << 2;
                {
                    uint __op0 = ctx.R3;
                    uint __op1 = ctx.R2;
                    uint __result = __op0 + __op1;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __result < __op0;
                    ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                    ctx.R3 = __result;
                }
                ctx.R2 = Loads.Word(ctx.R3, 4240571585u);

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134939403;
                Funcs._call_via_r2(ctx);
                // Leaves immediately if the callee is unwinding and this point cannot be resumed.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134939402)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the return address and applies the same return test as ply_memacc, with a
                // 30-byte span from 134939382.
                uint __pri_4 = ctx.R13;
                uint __pbase_4 = __pri_4;
                ctx.R0 = Read32(__pbase_4, 0u);
                ctx.R13 = __pri_4 + 4;
                uint __dest8_raw = ctx.R0;
                uint __dest8 = __dest8_raw & ~(uint)1;
                Cycles += CPUTiming.JumpCycles(__dest8_raw, (__dest8_raw & 1) != 0);
                if (__dest8 != entry) {
                    if (__dest8 - 134939382u < 30) throw LibRecomp.Recomp.JumpError("ply_xcmd", 134939404u, __dest8_raw);
                    LibRecomp.Recomp.IndirectJump(ctx, __dest8_raw);
                }


            }

            /// <summary>
            /// Calls the handler whose address is stored at 33795712, with R0 and R1 passed through
            /// unchanged, then returns the same way as the other methods.
            /// </summary>
            public static void ply_xxx(RecompContext ctx) {
                uint entry = ctx.R14 & ~(uint)1;
                Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);


                uint __pri_5 = ctx.R13;
                uint __pbase_5 = __pri_5 - 4;
                Write32(__pbase_5, ctx.R14);
                ctx.R13 = __pri_5 - 4;

                ctx.R2 = 33795712;
                ctx.R2 = Loads.Word(ctx.R2, 4239916215u);

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134939423;
                Funcs._call_via_r2(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134939422)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint __pri_6 = ctx.R13;
                uint __pbase_6 = __pri_6;
                ctx.R0 = Read32(__pbase_6, 0u);
                ctx.R13 = __pri_6 + 4;
                uint __dest9_raw = ctx.R0;
                uint __dest9 = __dest9_raw & ~(uint)1;
                Cycles += CPUTiming.JumpCycles(__dest9_raw, (__dest9_raw & 1) != 0);
                if (__dest9 != entry) {
                    // Same return test, with an 18-byte span from 134939414.
                    if (__dest9 - 134939414u < 18) throw LibRecomp.Recomp.JumpError("ply_xxx", 134939424u, __dest9_raw);
                    LibRecomp.Recomp.IndirectJump(ctx, __dest9_raw);
                }


            }

            /// <summary>
            /// Reads four bytes at the stream cursor in R1+64, assembles them into a word with the
            /// first byte lowest, stores it at R1+40 and advances the cursor by four. R4 is the
            /// work register, so it is pushed first and restored at the end.
            /// </summary>
            public static void ply_xwave(RecompContext ctx) {
                uint entry = ctx.R14 & ~(uint)1;
                Cycles += 11 + CPUTiming.ROMFetch(7, 7, 10, 4, 7);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);


                uint __pri_7 = ctx.R13;
                uint __pbase_7 = __pri_7 - 8;
                Write32(__pbase_7, ctx.R4);
                Write32(__pbase_7 + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(__pbase_7, 2);
                ctx.R13 = __pri_7 - 8;

                ctx.R2 = Loads.Word(ctx.R1 + 64, 1074020356u);

                // Each step clears one byte lane of R4 with a mask (0xFFFFFF00, 0xFFFF00FF,
                // 0xFF00FFFF, 0x00FFFFFF) and ORs in the next byte shifted into that lane, so none
                // of R4's old bits remain. E.g. bytes 0x10, 0x20, 0x30, 0x08 give 0x08302010.
                ctx.R0 = 4294967040;
                ctx.R4 = ctx.R4 & ctx.R0;
                // Reading single bytes lets the cursor sit at any alignment.
                ctx.R0 = Read8(ctx.R2, 2018539600u);

                ctx.R4 = ctx.R4 | ctx.R0;

                ctx.R0 = Read8(ctx.R2 + 1, 1208633354u);

                ctx.R3 = ctx.R0 << 8;
                ctx.R0 = 4294902015;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R3;

                ctx.R0 = Read8(ctx.R2 + 2, 1208567817u);

                ctx.R3 = ctx.R0 << 16;
                ctx.R0 = 4278255615;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R3;

                ctx.R0 = Read8(ctx.R2 + 3, 1208436743u);

                ctx.R3 = ctx.R0 << 24;
                ctx.R0 = 16777215;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R4 = ctx.R4 | ctx.R3;

                // The assembled word goes to offset 40 of the structure in R1.
                Write32(ctx.R1 + 40, ctx.R4);

                {
                    uint __op0 = ctx.R2;
                    uint __op1 = 4;
                    uint __result = __op0 + __op1;
                    ctx.N = (int)__result < 0;
                    ctx.Z = __result == 0;
                    ctx.C = __result < __op0;
                    ctx.V = (int)((__op0 ^ __result) & (__op1 ^ __result)) < 0;
                    ctx.R2 = __result;
                }
                // The cursor moves past the four consumed bytes.
                Write32(ctx.R1 + 64, ctx.R2);

                uint __pri_8 = ctx.R13;
                uint __pbase_8 = __pri_8;
                // Restores the caller's R4, then pops the return address and applies the same
                // return test, with a 70-byte span from 134939434.
                ctx.R4 = Read32(__pbase_8, 1191200512u);
                ctx.R13 = __pri_8 + 4;

                uint __pri_9 = ctx.R13;
                uint __pbase_9 = __pri_9;
                ctx.R0 = Read32(__pbase_9, 0u);
                ctx.R13 = __pri_9 + 4;
                uint __dest10_raw = ctx.R0;
                uint __dest10 = __dest10_raw & ~(uint)1;
                Cycles += CPUTiming.JumpCycles(__dest10_raw, (__dest10_raw & 1) != 0);
                if (__dest10 != entry) {
                    if (__dest10 - 134939434u < 70) throw LibRecomp.Recomp.JumpError("ply_xwave", 134939484u, __dest10_raw);
                    LibRecomp.Recomp.IndirectJump(ctx, __dest10_raw);
                }


            }
        }

    }
}
