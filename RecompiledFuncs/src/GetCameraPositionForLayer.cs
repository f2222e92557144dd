/*
 * Each method carries out one routine on an emulated CPU. Arguments arrive in the ctx registers
 * R0–R3, and results go back through memory or R0. Every method first charges its cost to
 * Scheduler.Cycles and lets Recomp.HandleEvents run once NextEvent is reached. Between them the
 * methods copy an 8-byte word pair between a caller buffer and a table in the structure at R0,
 * clamp or wrap a word pair against per-record limits, scale the bytes at offsets 1096 and 1097
 * into word pairs, and scan a 256-byte-stride grid for a masked byte. Each ends with the same
 * return-target check.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Computes the slot address R0 + 1144 + R1*8 and copies the two words there into the
        /// buffer at R2. Example: R1 = 2 gives offset 1144 + 16 = 1160, so the words at R0+1160 and
        /// R0+1164 land at R2 and R2+4. R1 and R3 are left changed.
        /// </summary>
        public static void GetCameraPositionForLayer(RecompContext ctx) {
            // Return address captured at entry; the exit check compares the jump target against it
            // to decide whether a plain return is enough.
            var ra = ctx.R14 & ~1U;
            // Charges the routine's cost up front; if that reaches the next scheduled event,
            // pending events are handled before any register work.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Index times 8, the size of one two-word slot.
            ctx.R1 = ctx.R1 << 3;
            // 143 << 3 = 1144, the byte offset of the slot table within the structure at R0.
            ctx.R3 = 143;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R0 + ctx.R3;
            var lhs = ctx.R0;
            var rhs = ctx.R1;
            var sum = lhs + rhs;
            // Flags follow an ADDS: C is set on unsigned wrap (sum smaller than an operand), and V
            // is set when both operands share a sign the sum lacks.
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0U;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            // The word at +4 is read first because the next line replaces R0, the base of both
            // loads.
            ctx.R1 = Word(ctx.R0 + 4U, 1611685904U);
            ctx.R0 = Word(ctx.R0, 1615945809U);
            Write32(ctx.R2, ctx.R0);
            Write32(ctx.R2 + 4U, ctx.R1);
            var lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            // A target equal to the entry return address needs nothing further; control simply
            // returns to the caller.
            if ((lr & ~1U) != ra) {
                // Unsigned subtraction makes this a single range test: targets from 0x080A455A up
                // to 18 bytes past it, this routine's own code, raise a JumpError instead of being
                // dispatched.
                if ((lr & ~1U) - 0x080A455AU < 18U) {
                    throw Recomp.JumpError("GetCameraPositionForLayer", 0x080A456AU, lr);
                }
                // Any other target goes through the indirect-jump handler.
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Inverse of GetCameraPositionForLayer: same slot address R0 + 1144 + R1*8, but the two
        /// words are read from R2 and R2+4 and written into the slot. R2 is overwritten by the
        /// second load, so the caller's pointer does not survive in it.
        /// </summary>
        public static void SetCameraPositionForLayer(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 1, 3, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R1 = ctx.R1 << 3;
            ctx.R3 = 143;
            ctx.R3 = ctx.R3 << 3;
            ctx.R0 = ctx.R0 + ctx.R3;
            var lhs = ctx.R0;
            var rhs = ctx.R1;
            var sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0U;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            // Both words are read before either store, so the slot receives the buffer's values as
            // they were at entry.
            ctx.R1 = Word(ctx.R2, 1610702849U);
            ctx.R2 = Word(ctx.R2 + 4U, 1614962754U);
            Write32(ctx.R0, ctx.R1);
            Write32(ctx.R0 + 4U, ctx.R2);
            var lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                if ((lr & ~1U) - 0x080A456EU < 18U) {
                    throw Recomp.JumpError("SetCameraPositionForLayer", 0x080A457EU, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Adjusts the two words at R2 against limits in an 80-byte record, where R0 is the
        /// structure and R1 the record index. A word below zero, or at or above its limit, is
        /// either clamped (flag byte at record+6 is zero) or wrapped by repeatedly adding or
        /// subtracting the limit (flag nonzero). The first word uses the limit at record+16, the
        /// second the one at record+20.
        /// </summary>
        public static void sub_80A4580(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4 and the return address; R4 carries the second word across the handling of
            // the first.
            var sp = ctx.R13 - 8U;
            Write32(sp, ctx.R4);
            Write32(sp + 4U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
            ctx.R13 = sp;
            // R2 is reused for the record address, so the pair pointer moves to R3.
            ctx.R3 = ctx.R2;
            // R1*4 + R1 = R1*5, and shifting left by 4 gives R1*80; adding 145 << 3 = 1160 and R0
            // yields the record. Example: R1 = 2 gives R0 + 160 + 1160 = R0 + 1320.
            ctx.R2 = ctx.R1 << 2;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R2 = ctx.R2 << 4;
            ctx.R1 = 145;
            ctx.R1 = ctx.R1 << 3;
            ctx.R2 = ctx.R2 + ctx.R1;
            ctx.R2 = ctx.R0 + ctx.R2;
            uint lhs, rhs, diff;
            ctx.R0 = Word(ctx.R3, 3658144266U);
            // With V cleared, N == V below simply means the first word is non-negative.
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            var storeFirst = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Word(ctx.R2 + 16U, 1116226184U);
                // The second word is loaded into R4 on both paths, so the second half can test it
                // without reloading.
                ctx.R4 = Word(ctx.R3 + 4U, 3674921738U);
                lhs = ctx.R0;
                rhs = ctx.R1;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                // N != V after the subtraction is a signed less-than; a value already below the
                // limit is left untouched.
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R2 + 6U, 3490041861U);
                    ctx.Z = ctx.R0 == 0U;
                    // Flag byte zero means clamp: the stored value becomes limit - 1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1 - 1U;
                        storeFirst = true;
                    } else {
                        // Wrap downward: subtract the limit and store after each pass until the
                        // value drops below the limit. Example: limit 100 and value 250 store 150,
                        // then 50, then stop. With a positive limit this takes value/limit passes.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            // Events are also checked inside the loop, since the number of passes
                            // depends on the data.
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // The value is reread from memory on each pass rather than kept in R0.
                            ctx.R0 = Word(ctx.R3, 1612210200U);
                            ctx.R0 = ctx.R0 - ctx.R1;
                            Write32(ctx.R3, ctx.R0);
                            lhs = ctx.R0;
                            rhs = ctx.R1;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                // Negative path: R0 takes the flag byte, and R4 takes the second word.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R0 = Read8(ctx.R2 + 6U, 671098880U);
                ctx.R4 = Word(ctx.R3 + 4U, 3491024916U);
                ctx.Z = ctx.R0 == 0U;
                // Flag zero clamps to 0. R0 still holds that zero byte, and storeFirst writes it
                // back.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeFirst = true;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    // Wrap upward: add the limit until the value is non-negative. Example: limit
                    // 100 and value -30 store 70 and stop.
                    ctx.R1 = Word(ctx.R2 + 16U, 406853696U);
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Word(ctx.R3, 1612210200U);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R3, ctx.R0);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Shared store for both clamp cases, with R0 holding either limit - 1 or 0.
            if (storeFirst) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write32(ctx.R3, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The second word, held in R4, follows the same rules, with its limit at record+20 and
            // its value at R3+4.
            ctx.N = (int)ctx.R4 < 0;
            ctx.V = false;
            var storeSecond = false;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Word(ctx.R2 + 20U, 3674921738U);
                lhs = ctx.R4;
                rhs = ctx.R1;
                diff = lhs - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0U;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Read8(ctx.R2 + 6U, 3490041861U);
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // limit - 1 with full SUBS flags, stored as the clamped second word.
                        lhs = ctx.R1;
                        rhs = 1U;
                        diff = lhs - rhs;
                        ctx.N = (int)diff < 0;
                        ctx.Z = diff == 0U;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                        ctx.R0 = diff;
                        storeSecond = true;
                    } else {
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            // Each pass rereads, reduces and stores the second word until it is
                            // below the limit.
                            ctx.R0 = Word(ctx.R3 + 4U, 1616404568U);
                            ctx.R0 = ctx.R0 - ctx.R1;
                            Write32(ctx.R3 + 4U, ctx.R0);
                            lhs = ctx.R0;
                            rhs = ctx.R1;
                            diff = lhs - rhs;
                            ctx.N = (int)diff < 0;
                            ctx.Z = diff == 0U;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ diff)) < 0;
                            if (ctx.N != ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Negative second word: the flag byte selects clamping to 0 (R0 is that zero byte)
                // or wrapping upward.
                ctx.R0 = Read8(ctx.R2 + 6U, 3490959379U);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    storeSecond = true;
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R1 = Word(ctx.R2 + 20U, 406853696U);
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Word(ctx.R3 + 4U, 1616404568U);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        Write32(ctx.R3 + 4U, ctx.R0);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0U;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Shared store for the second word's clamp cases.
            if (storeSecond) {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write32(ctx.R3 + 4U, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, then pops the saved return address into R0, so R0 holds the return address
            // on exit rather than a result.
            ctx.R4 = Read32(ctx.R13, 1191200512U);
            ctx.R13 = ctx.R13 + 4U;
            ctx.R0 = Read32(ctx.R13, 0U);
            ctx.R13 = ctx.R13 + 4U;
            var lr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                // Targets within the 132 bytes from 0x080A4582, this routine's own code, are
                // reported as errors.
                if ((lr & ~1U) - 0x080A4582U < 132U) {
                    throw Recomp.JumpError("sub_80A4580", 0x080A4604U, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Reads the bytes at R0+1096 and R0+1097 and stores each, zero-extended to a word, at R1
        /// and R1+4. Example: bytes 12 and 7 become the words 12 and 7. R0 ends holding the second
        /// byte.
        /// </summary>
        public static void sub_80A4608(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 137 << 3 = 1096; the following byte at 1097 is addressed with the literal below.
            ctx.R3 = 137;
            ctx.R3 = ctx.R3 << 3;
            ctx.R2 = ctx.R0 + ctx.R3;
            ctx.R2 = Read8(ctx.R2, 1241664002U);
            Write32(ctx.R1, ctx.R2);
            ctx.R2 = 1097U;
            var lhs = ctx.R0;
            var rhs = ctx.R2;
            var sum = lhs + rhs;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0U;
            ctx.C = sum < lhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Read8(ctx.R0, 1198540656U);
            Write32(ctx.R1 + 4U, ctx.R0);
            var lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                if ((lr & ~1U) - 0x080A460AU < 22U) {
                    throw Recomp.JumpError("sub_80A4608", 0x080A461AU, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Reads the same two bytes as sub_80A4608 but multiplies each by 8 before storing it to R1
        /// and R1+4. Example: byte 20 becomes 160, and byte 3 becomes 24.
        /// </summary>
        public static void sub_80A4620(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 4, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = 137;
            ctx.R3 = ctx.R3 << 3;
            ctx.R2 = ctx.R0 + ctx.R3;
            ctx.R2 = Read8(ctx.R2, 1611292682U);
            ctx.R2 = ctx.R2 << 3;
            Write32(ctx.R1, ctx.R2);
            ctx.R2 = 1097U;
            var lhs = ctx.R0;
            var rhs = ctx.R2;
            var sum = lhs + rhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Read8(ctx.R0, 1615355976U);
            var shifted = ctx.R0 << 3;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0U;
            // C receives the last bit shifted out by a left shift of 3, which is bit 29 of the
            // loaded value.
            ctx.C = (ctx.R0 & 0x20000000U) != 0U;
            ctx.R0 = shifted;
            Write32(ctx.R1 + 4U, ctx.R0);
            var lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                if ((lr & ~1U) - 0x080A4622U < 26U) {
                    throw Recomp.JumpError("sub_80A4620", 0x080A4636U, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Zeroes the word pair at R1, then stores the bytes at R0+1096 and R0+1097, each
        /// multiplied by 2048 (shifted left by 11), at R2 and R2+4. Example: bytes 3 and 5 give
        /// 6144 and 10240. R1 is reused as scratch once its pair is cleared.
        /// </summary>
        public static void GetDungeonBounds(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 4, 5, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R3 = 0U;
            Write32(ctx.R1, ctx.R3);
            Write32(ctx.R1 + 4U, ctx.R3);
            ctx.R3 = 137;
            ctx.R3 = ctx.R3 << 3;
            ctx.R1 = ctx.R0 + ctx.R3;
            ctx.R1 = Read8(ctx.R1, 1611751441U);
            ctx.R1 = ctx.R1 << 11;
            Write32(ctx.R2, ctx.R1);
            ctx.R1 = 1097;
            var lhs = ctx.R0;
            var rhs = ctx.R1;
            var sum = lhs + rhs;
            ctx.V = (int)((lhs ^ sum) & (rhs ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R0 = Read8(ctx.R0, 1615880272U);
            var shifted = ctx.R0 << 11;
            ctx.N = (int)shifted < 0;
            ctx.Z = shifted == 0U;
            // C is bit 21 of the loaded value, the last bit a left shift of 11 pushes out.
            ctx.C = (ctx.R0 & 0x200000U) != 0U;
            ctx.R0 = shifted;
            Write32(ctx.R2 + 4U, ctx.R0);
            var lr = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                if ((lr & ~1U) - 0x080A463EU < 34U) {
                    throw Recomp.JumpError("GetDungeonBounds", 0x080A4658U, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }

        /// <summary>
        /// Scans a rectangle of bytes for one sharing a bit with the low byte of R1. It returns
        /// that masked byte in R0, or 0 if none matches. The grid pointer is the word at R0+1348,
        /// and rows are 256 bytes apart. The start comes from the words at R2 (column) and R2+4
        /// (row), and the width and height from the words at R3 and R3+4.
        /// </summary>
        public static void sub_80A4660(RecompContext ctx) {
            var ra = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Saves R4–R7 and the return address, since all four registers hold loop state.
            var sp = ctx.R13 - 20U;
            Write32(sp, ctx.R4);
            Write32(sp + 4U, ctx.R5);
            Write32(sp + 8U, ctx.R6);
            Write32(sp + 12U, ctx.R7);
            Write32(sp + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            ctx.R6 = ctx.R3;
            // Shifting left and then right by 24 keeps only the low byte of R1 as the mask.
            ctx.R1 = ctx.R1 << 24;
            ctx.R5 = ctx.R1 >> 24;
            ctx.R1 = 1348;
            ctx.R0 = ctx.R0 + ctx.R1;
            // A zero pointer skips the scan and returns 0.
            ctx.R4 = Word(ctx.R0, 3506753796U);
            ctx.Z = ctx.R4 == 0U;
            ctx.C = true;
            ctx.V = false;
            var done = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 4, 0, 4);
                // Start = pointer + row*256 + column + 1029. Example: column 2 and row 1 give
                // pointer + 256 + 2 + 1029 = pointer + 1287.
                ctx.R0 = Word(ctx.R2 + 4U, 1745971217U);
                ctx.R0 = ctx.R0 << 8;
                ctx.R1 = Word(ctx.R2, 1225607437U);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 1029;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = ctx.R4 + ctx.R0;
                // Row count; zero or negative skips the scan, and the fallback below returns 0.
                ctx.R3 = Word(ctx.R6 + 4U, 3708935441U);
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0U;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // 128 << 1 = 256, the row stride.
                    ctx.R7 = 128;
                    ctx.R7 = ctx.R7 << 1;
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Each row restarts with the full width in R1 and a cursor at the row
                        // start taken from R4.
                        ctx.R1 = Word(ctx.R6, 687876352U);
                        ctx.R2 = ctx.R4;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0U;
                        ctx.V = false;
                        // A width of zero or less reads no bytes in this row but still advances to
                        // the next row.
                        if (ctx.Z || ctx.N != ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = Read8(ctx.R2, 838939137U);
                                ctx.R0 = ctx.R0 & ctx.R5;
                                ctx.R2 = ctx.R2 + 1U;
                                ctx.N = (int)ctx.R0 < 0;
                                ctx.Z = ctx.R0 == 0U;
                                ctx.C = true;
                                ctx.V = false;
                                // A nonzero AND ends the whole scan, with the masked byte already
                                // in R0 as the result.
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    done = true;
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R1 = ctx.R1 - 1U;
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0U;
                                ctx.V = false;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // Leaves the outer loop without advancing the row, so R0 keeps the
                            // match.
                            if (done) {
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // Moves to the next row; the scan ends once the remaining row count
                        // reaches zero.
                        ctx.R4 = ctx.R4 + ctx.R7;
                        ctx.R3 = ctx.R3 - 1U;
                        ctx.N = (int)ctx.R3 < 0;
                        ctx.Z = ctx.R3 == 0U;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            } else {
                // Zero-pointer case: the result is 0, and done is set so the fallback below is
                // skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                done = true;
            }
            // No match in any row, or nothing to scan: return 0.
            if (!done) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0U;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            ctx.R4 = Read32(sp, 1191724808U);
            ctx.R5 = Read32(sp + 4U, 1191724808U);
            ctx.R6 = Read32(sp + 8U, 1191724808U);
            ctx.R7 = Read32(sp + 12U, 1191724808U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16U;
            // The saved return address is popped into R1, leaving R0 free to carry the result.
            ctx.R1 = Read32(ctx.R13, 67437573U);
            ctx.R13 = ctx.R13 + 4U;
            var lr = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1U) != 0U);
            if ((lr & ~1U) != ra) {
                // Targets within the 94 bytes from 0x080A4662, this routine's own code, raise a
                // JumpError.
                if ((lr & ~1U) - 0x080A4662U < 94U) {
                    throw Recomp.JumpError("sub_80A4660", 0x080A46BAU, lr);
                }
                Recomp.IndirectJump(ctx, lr);
            }
        }
    }
}
