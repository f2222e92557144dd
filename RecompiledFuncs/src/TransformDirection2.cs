/*
 * Direction and vector helpers that work on a shared RecompContext register set, charging every
 * step to Scheduler.Cycles and handling due events on entry once Cycles reaches NextEvent.
 * TransformDirection2 reads a value in R0, a target in R1 and a mode byte in R2; for modes 1 to 11
 * it dispatches through a word table, where some modes add a fixed offset and wrap into 0..7 and
 * others call sub_8002B04 once or twice. sub_8002B04 and sub_8002B5C move a value one or two
 * positions around an eight-position ring toward a target. SetVecFromDirectionSpeed scales a pair
 * of table words by R2 and stores the two products. Each method keeps its pushes and pops on R13
 * balanced, returns its result in R0, and returns by comparing the popped address with the R14
 * captured at entry, using Recomp.IndirectJump when they differ.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
/// <summary>
/// Takes sign-extended bytes from R0 and R1 and a mode byte from R2, and returns the result in R0;
/// R4 is restored before return, while R1 to R3 are overwritten.
/// </summary>
public static void TransformDirection2(RecompContext ctx) {
    // Keeps the caller's return address with bit 0 cleared, so the epilogue can compare the popped
    // address with it and choose between a plain return and an indirect jump.
    uint _threadRet = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _tmp12, _tmp13, _tmp14, _tmp15, _tmp16, _tmp17, _tmp18, _tmp19, _tmp20, _tmp21, _tmp22, _tmp32, _tmp33, _tmp34, _tmp35, _tmp36, _tmp37, _tmp38, _tmp39, _tmp40, _tmp41, _tmp42, _tmp43, _tmp44, _tmp45;
    // Pushes R4 and R14 as two consecutive words below R13; R13 is lowered only after both writes,
    // and the epilogue pops them in the same order.
    _tmp12 = ctx.R13;
    _tmp13 = _tmp12 - 8u;
    Memory.Write32(_tmp13, ctx.R4);
    Memory.Write32(_tmp13 + 4u, ctx.R14);
    // Credits back the SequentialSaving amount for the two back-to-back stores.
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp13, 2);
    ctx.R13 = _tmp12 - 8u;
    // Shifting left 24 and then arithmetic right 24 sign-extends the low byte, so byte 0xFF
    // becomes -1 in R3 and R4. R0 gets the R2 byte zero-extended, so the mode is always 0..255.
    ctx.R0 = ctx.R0 << 24;
    ctx.R3 = (uint)((int)ctx.R0 >> 24);
    ctx.R1 = ctx.R1 << 24;
    ctx.R4 = (uint)((int)ctx.R1 >> 24);
    ctx.R2 = ctx.R2 << 24;
    ctx.R0 = ctx.R2 >> 24;
    // When the two signed bytes are equal, no transform runs and R3, the first argument, is
    // returned as it is.
    _tmp14 = ctx.R3 - ctx.R4;
    ctx.Z = _tmp14 == 0u;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);      // 1S+1N
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);      // 3S
        // Mode minus one is compared unsigned against 10. Mode 0 wraps to 0xFFFFFFFF and modes 12
        // and above exceed 10, so both go straight to the epilogue with R3 unchanged; only modes 1
        // to 11 reach the table.
        ctx.R0 = ctx.R0 - 1u;                                       // - 1
        _tmp15 = ctx.R0;
        _tmp16 = 10u;
        _tmp17 = _tmp15 - _tmp16;
        ctx.Z = _tmp17 == 0u;
        ctx.C = _tmp15 >= _tmp16;
        if (ctx.C && !ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);    // 2 + 2S+1N+2I+2N
            // Mode minus one times 4 is added to a fixed base to read one word per mode, and that
            // word with bit 0 cleared picks a case below. Example: mode 3 reads the word at base +
            // 8.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 134228632u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0u);
            _tmp18 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
            _tmp19 = _tmp18 & ~1u;
            bool wrapDirection = false;
            // A loaded word that matches no case throws SwitchError with the raw value.
            switch (_tmp19) {
                case 134228676u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   // 2S
                    _tmp20 = ctx.R3;
                    _tmp21 = 0u;
                    _tmp22 = _tmp20 - _tmp21;
                    // Comparing with zero leaves V false, so N != V just means R3 is negative; a
                    // negative value skips both the add and the wrap and is returned untouched.
                    ctx.N = unchecked((int)_tmp22) < 0;
                    ctx.V = unchecked((int)((_tmp20 ^ _tmp21) & (_tmp20 ^ _tmp22))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
                        // Adding 7 and masking to three bits is one step back modulo 8. Example:
                        // R3 = 3 gives 10, which the wrap below turns into 2.
                        ctx.R3 = ctx.R3 + 7u;                                     // + 7
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                        wrapDirection = true;
                    }
                    break;
                case 134228684u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   // 2S
                    _tmp20 = ctx.R3;
                    _tmp21 = 0u;
                    _tmp22 = _tmp20 - _tmp21;
                    ctx.N = unchecked((int)_tmp22) < 0;
                    ctx.V = unchecked((int)((_tmp20 ^ _tmp21) & (_tmp20 ^ _tmp22))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
                        // Example: R3 = 7 becomes 8, which the wrap below turns into 0.
                        ctx.R3 = ctx.R3 + 1u;                                     // + 1
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                        wrapDirection = true;
                    }
                    break;
                case 134228692u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   // 2S
                    _tmp20 = ctx.R3;
                    _tmp21 = 0u;
                    _tmp22 = _tmp20 - _tmp21;
                    ctx.N = unchecked((int)_tmp22) < 0;
                    ctx.V = unchecked((int)((_tmp20 ^ _tmp21) & (_tmp20 ^ _tmp22))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
                        // Adding 6 is two steps back modulo 8. Example: R3 = 1 becomes 7.
                        ctx.R3 = ctx.R3 + 6u;                                     // + 6
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                        wrapDirection = true;
                    }
                    break;
                case 134228700u:
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);   // 2S
                    _tmp20 = ctx.R3;
                    _tmp21 = 0u;
                    _tmp22 = _tmp20 - _tmp21;
                    ctx.N = unchecked((int)_tmp22) < 0;
                    ctx.V = unchecked((int)((_tmp20 ^ _tmp21) & (_tmp20 ^ _tmp22))) < 0;
                    if (ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // 1S
                        // Example: R3 = 7 becomes 9, which the wrap below turns into 1.
                        ctx.R3 = ctx.R3 + 2u;                                     // + 2
                        wrapDirection = true;
                    }
                    break;
                case 134228712u:
                case 134228722u:
                    // The two case values share code. The first runs one extra sub_8002B04 step
                    // and then falls into the second, so it can move R3 up to two positions toward
                    // R4, while the second moves it at most one.
                    if (_tmp19 == 134228712u) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);   // 4S
                        ctx.R0 = ctx.R3;
                        // R1 receives R4 through an ADD of zero, which also sets flags; R0 carries
                        // the current value, and sub_8002B04 returns the stepped value in R0.
                        _tmp32 = ctx.R4;
                        _tmp33 = 0u;
                        _tmp34 = _tmp32 + _tmp33;
                        ctx.N = unchecked((int)_tmp34) < 0;
                        ctx.Z = _tmp34 == 0u;
                        ctx.C = _tmp34 < _tmp32;
                        ctx.V = unchecked((int)((_tmp32 ^ _tmp34) & (_tmp33 ^ _tmp34))) < 0;
                        ctx.R1 = _tmp34;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);   // 1S+1N
                        // R14 is set to the address after the call with bit 0 set, so the callee's
                        // own return check matches and it returns normally.
                        ctx.R14 = 134228721u;
                        Funcs.sub_8002B04(ctx);
                        // If unwinding is in progress and resuming at the address after the call
                        // fails, this method returns at once, skipping the remaining steps and the
                        // stack pops.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134228720u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);   // 1S
                        ctx.R3 = ctx.R0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);       // 4S
                    ctx.R0 = ctx.R3;
                    _tmp35 = ctx.R4;
                    _tmp36 = 0u;
                    _tmp37 = _tmp35 + _tmp36;
                    ctx.N = unchecked((int)_tmp37) < 0;
                    ctx.Z = _tmp37 == 0u;
                    ctx.C = _tmp37 < _tmp35;
                    ctx.V = unchecked((int)((_tmp35 ^ _tmp37) & (_tmp36 ^ _tmp37))) < 0;
                    ctx.R1 = _tmp37;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);       // 1S+1N
                    ctx.R14 = 134228731u;
                    Funcs.sub_8002B04(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134228730u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);       // 1S
                    ctx.R3 = ctx.R0;
                    break;
                // This case returns R3 unchanged without wrapping it.
                case 134228732u:
                    break;
                default: throw Recomp.SwitchError("TransformDirection2", 0x08002A90, _tmp18);
            }
            // The mask keeps only the low three bits, so the offset sums above land in 0..7.
            if (wrapDirection) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);     // 3S
                ctx.R0 = 7u;
                ctx.R3 = ctx.R3 & ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);     // 1S+1N
            }
        }
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);     // 2 + 1S+1I+1N
    // Moves the result into R0 through an ADD of zero, which sets N and Z from it and leaves C and
    // V false.
    _tmp38 = ctx.R3;
    _tmp39 = 0u;
    _tmp40 = _tmp38 + _tmp39;
    ctx.N = unchecked((int)_tmp40) < 0;
    ctx.Z = _tmp40 == 0u;
    ctx.C = _tmp40 < _tmp38;
    ctx.V = unchecked((int)((_tmp38 ^ _tmp40) & (_tmp39 ^ _tmp40))) < 0;
    ctx.R0 = _tmp40;
    _tmp41 = ctx.R13;
    _tmp42 = _tmp41;
    // Pops R4 and then the return address into R1, raising R13 by 4 each time to undo the 8-byte
    // push.
    ctx.R4 = Memory.Read32(_tmp42, 1191724808u);
    ctx.R13 = _tmp41 + 4u;                                           // + 4
    _tmp43 = ctx.R13;
    _tmp44 = _tmp43;
    ctx.R1 = Memory.Read32(_tmp44, 3036722432u);
    ctx.R13 = _tmp43 + 4u;                                           // + 4
    _tmp45 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_tmp45, (_tmp45 & 1u) != 0u);
    // A differing target is range-checked by unsigned subtraction, so one compare covers both
    // bounds. A target below the base wraps to a huge number and passes; one inside the 0x92-byte
    // range throws JumpError, and any other goes to IndirectJump.
    if ((_tmp45 & ~1u) != _threadRet) {
        uint _check = _tmp45 & ~1u;
        if (_check - (134228594u) < 0x92u) throw Recomp.JumpError("TransformDirection2", 0x08002B02, _tmp45);
        Recomp.IndirectJump(ctx, _tmp45);
    }
}

public static void sub_8002B04(RecompContext ctx) {
    uint _threadRet = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _tmp46, _tmp47, _tmp48, _tmp49, _tmp50, _tmp51, _tmp52, _tmp53, _tmp54, _tmp55, _tmp56, _tmp57, _tmp58, _tmp59, _tmp60, _tmp61, _tmp62, _tmp63, _tmp64, _tmp65, _tmp66, _tmp67;
    // Pushes only R14, so the epilogue pops a single word.
    _tmp46 = ctx.R13;
    _tmp47 = _tmp46 - 4u;
    Memory.Write32(_tmp47, ctx.R14);
    ctx.R13 = _tmp46 - 4u;                                          // -4
    // R2 is the current value and R1 the target, both sign-extended bytes. A target of -1 (byte
    // 0xFF) skips all stepping and returns R2 unchanged.
    ctx.R0 = ctx.R0 << 24;
    ctx.R2 = (uint)((int)ctx.R0 >> 24);
    ctx.R1 = ctx.R1 << 24;
    ctx.R1 = (uint)((int)ctx.R1 >> 24);
    ctx.R0 = 1u;
    ctx.R0 = 0u - ctx.R0;
    _tmp48 = ctx.R1 - ctx.R0;
    ctx.Z = _tmp48 == 0u;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);      // 1S+1N
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);      // 6S
        // Computes R1 = target - current + 8, then takes its remainder by 8 below by shifting
        // right 3 and left 3 and subtracting.
        ctx.R0 = ctx.R2;
        ctx.R0 = ctx.R0 - 8u;
        ctx.R1 = ctx.R1 - ctx.R0;
        ctx.R0 = ctx.R1;
        _tmp49 = ctx.R1;
        _tmp50 = 0u;
        _tmp51 = _tmp49 - _tmp50;
        ctx.N = unchecked((int)_tmp51) < 0;
        ctx.V = unchecked((int)((_tmp49 ^ _tmp50) & (_tmp49 ^ _tmp51))) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
        } else {
            // Adding 7 to a negative value first makes the arithmetic shift truncate toward zero,
            // so the remainder keeps the sign of R1.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // 1S
            ctx.R0 = ctx.R1 + 7u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);      // 5S
        // Example: target 7 and current 2 give R1 = 13; 13 >> 3 << 3 is 8, so the remainder is 5.
        ctx.R0 = (uint)((int)ctx.R0 >> 3);
        ctx.R0 = ctx.R0 << 3;
        ctx.R0 = ctx.R1 - ctx.R0;
        _tmp52 = ctx.R0;
        // A remainder of 0 means current and target already agree modulo 8, so R2 is returned
        // unchanged.
        ctx.Z = _tmp52 == 0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
            _tmp53 = ctx.R0;
            _tmp54 = 3u;
            _tmp55 = _tmp53 - _tmp54;
            ctx.N = unchecked((int)_tmp55) < 0;
            ctx.Z = _tmp55 == 0u;
            ctx.V = unchecked((int)((_tmp53 ^ _tmp54) & (_tmp53 ^ _tmp55))) < 0;
            // Remainders 4 to 7 step backward by adding 7; remainders 1 to 3, and the negative
            // remainders that come from targets far below the current value, step forward by
            // adding 1.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // 4S
                // Example: current 2 and target 7 give remainder 5, so R1 = 9 and the result is 9
                // mod 8 = 1; current 0 would go to 7.
                ctx.R1 = ctx.R2 + 7u;
                ctx.R0 = ctx.R1;
                _tmp59 = ctx.R1;
                _tmp60 = 0u;
                _tmp61 = _tmp59 - _tmp60;
                ctx.N = unchecked((int)_tmp61) < 0;
                ctx.V = unchecked((int)((_tmp59 ^ _tmp60) & (_tmp59 ^ _tmp61))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
                    ctx.R0 = ctx.R2;
                    // Adding 14 here is R1 + 7, the same truncate-toward-zero adjustment for a
                    // negative R1.
                    ctx.R0 = ctx.R0 + 14u;                                   // + 14
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // 4S
                // Example: current 6 and target 1 give remainder 3, so R1 = 7 and the result is 7.
                ctx.R1 = ctx.R2 + 1u;
                ctx.R0 = ctx.R1;
                _tmp56 = ctx.R1;
                _tmp57 = 0u;
                _tmp58 = _tmp56 - _tmp57;
                ctx.N = unchecked((int)_tmp58) < 0;
                ctx.V = unchecked((int)((_tmp56 ^ _tmp57) & (_tmp56 ^ _tmp58))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);  // 3S
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 8u;                                    // + 8
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);  // 5S
            // Takes the stepped value's remainder by 8 and sign-extends its low byte into R2. A
            // negative current value can give a negative result: -3 + 1 stays -2.
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R1 - ctx.R0;
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = (uint)((int)ctx.R0 >> 24);
        }
    }
    // Returns R2 in R0 through an ADD of zero, then pops the return address into R1 and returns or
    // jumps under the same rules as TransformDirection2.
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);     // 1 + 1S+1I+1N
    _tmp62 = ctx.R2;
    _tmp63 = 0u;
    _tmp64 = _tmp62 + _tmp63;
    ctx.N = unchecked((int)_tmp64) < 0;
    ctx.Z = _tmp64 == 0u;
    ctx.C = _tmp64 < _tmp62;
    ctx.V = unchecked((int)((_tmp62 ^ _tmp64) & (_tmp63 ^ _tmp64))) < 0;
    ctx.R0 = _tmp64;
    _tmp65 = ctx.R13;
    _tmp66 = _tmp65;
    ctx.R1 = Memory.Read32(_tmp66, 3036722432u);
    ctx.R13 = _tmp65 + 4u;                                          // + 4
    _tmp67 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_tmp67, (_tmp67 & 1u) != 0u);
    if ((_tmp67 & ~1u) != _threadRet) {
        uint _check = _tmp67 & ~1u;
        if (_check - (134228742u) < 0x56u) throw Recomp.JumpError("sub_8002B04", 0x08002B5A, _tmp67);
        Recomp.IndirectJump(ctx, _tmp67);
    }
}

public static void sub_8002B5C(RecompContext ctx) {
    uint _threadRet = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _tmp68, _tmp69, _tmp70, _tmp71, _tmp72, _tmp73, _tmp74, _tmp75, _tmp76, _tmp77, _tmp78, _tmp79, _tmp80, _tmp81, _tmp82, _tmp83, _tmp84, _tmp85, _tmp86, _tmp87, _tmp88, _tmp89;
    _tmp68 = ctx.R13;
    _tmp69 = _tmp68 - 4u;
    Memory.Write32(_tmp69, ctx.R14);
    ctx.R13 = _tmp68 - 4u;                                          // -4
    // Uses the same remainder of target - current + 8 as sub_8002B04, but steps by two positions:
    // +6 for remainders 4 to 7 and +2 otherwise. The negative adjustments +13 and +9 below are R1
    // + 7 for those two sums.
    ctx.R0 = ctx.R0 << 24;
    ctx.R2 = (uint)((int)ctx.R0 >> 24);
    ctx.R1 = ctx.R1 << 24;
    ctx.R1 = (uint)((int)ctx.R1 >> 24);
    ctx.R0 = 1u;
    ctx.R0 = 0u - ctx.R0;
    _tmp70 = ctx.R1 - ctx.R0;
    ctx.Z = _tmp70 == 0u;
    if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);      // 1S+1N
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);      // 6S
        ctx.R0 = ctx.R2;
        ctx.R0 = ctx.R0 - 8u;
        ctx.R1 = ctx.R1 - ctx.R0;
        ctx.R0 = ctx.R1;
        _tmp71 = ctx.R1;
        _tmp72 = 0u;
        _tmp73 = _tmp71 - _tmp72;
        ctx.N = unchecked((int)_tmp73) < 0;
        ctx.V = unchecked((int)((_tmp71 ^ _tmp72) & (_tmp71 ^ _tmp73))) < 0;
        if (ctx.N == ctx.V) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);  // 1S
            ctx.R0 = ctx.R1 + 7u;
        }
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);      // 5S
        ctx.R0 = (uint)((int)ctx.R0 >> 3);
        ctx.R0 = ctx.R0 << 3;
        ctx.R0 = ctx.R1 - ctx.R0;
        _tmp74 = ctx.R0;
        ctx.Z = _tmp74 == 0u;
        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
            _tmp75 = ctx.R0;
            _tmp76 = 3u;
            _tmp77 = _tmp75 - _tmp76;
            ctx.N = unchecked((int)_tmp77) < 0;
            ctx.Z = _tmp77 == 0u;
            ctx.V = unchecked((int)((_tmp75 ^ _tmp76) & (_tmp75 ^ _tmp77))) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // 4S
                // Example: current 4 and target 0 give remainder 4, so R1 = 10 and the stepped
                // value is 2.
                ctx.R1 = ctx.R2 + 6u;
                ctx.R0 = ctx.R1;
                _tmp81 = ctx.R1;
                _tmp82 = 0u;
                _tmp83 = _tmp81 - _tmp82;
                ctx.N = unchecked((int)_tmp83) < 0;
                ctx.V = unchecked((int)((_tmp81 ^ _tmp82) & (_tmp81 ^ _tmp83))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);  // 2S
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 13u;                                   // + 13
                }
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);  // 4S
                // Example: current 1 and target 2 give remainder 1, so R1 = 3, which the mask
                // below turns into 2.
                ctx.R1 = ctx.R2 + 2u;
                ctx.R0 = ctx.R1;
                _tmp78 = ctx.R1;
                _tmp79 = 0u;
                _tmp80 = _tmp78 - _tmp79;
                ctx.N = unchecked((int)_tmp80) < 0;
                ctx.V = unchecked((int)((_tmp78 ^ _tmp79) & (_tmp78 ^ _tmp80))) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);  // 3S
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 9u;                                    // + 9
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);  // 1S+1N
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);  // 5S
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            ctx.R0 = ctx.R0 << 3;
            ctx.R0 = ctx.R1 - ctx.R0;
            ctx.R0 = ctx.R0 << 24;
            ctx.R2 = (uint)((int)ctx.R0 >> 24);
        }
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);     // 1 + 3S+1I+1N
    // The mask with 6 runs on every path, including a -1 target or a zero remainder, so the result
    // is always 0, 2, 4 or 6. An odd input such as 3 comes back as 2, and -2 becomes 6.
    ctx.R0 = 6u;
    ctx.R2 = ctx.R2 & ctx.R0;
    _tmp84 = ctx.R2;
    _tmp85 = 0u;
    _tmp86 = _tmp84 + _tmp85;
    ctx.N = unchecked((int)_tmp86) < 0;
    ctx.Z = _tmp86 == 0u;
    ctx.C = _tmp86 < _tmp84;
    ctx.V = unchecked((int)((_tmp84 ^ _tmp86) & (_tmp85 ^ _tmp86))) < 0;
    ctx.R0 = _tmp86;
    _tmp87 = ctx.R13;
    _tmp88 = _tmp87;
    // Pops only the return address, matching the single-word push, then returns or jumps the same
    // way.
    ctx.R1 = Memory.Read32(_tmp88, 3039868208u);
    ctx.R13 = _tmp87 + 4u;                                          // + 4
    _tmp89 = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(_tmp89, (_tmp89 & 1u) != 0u);
    if ((_tmp89 & ~1u) != _threadRet) {
        uint _check = _tmp89 & ~1u;
        if (_check - (134228830u) < 0x5au) throw Recomp.JumpError("sub_8002B5C", 0x08002BB6, _tmp89);
        Recomp.IndirectJump(ctx, _tmp89);
    }
}

public static void SetVecFromDirectionSpeed(RecompContext ctx) {
    uint _threadRet = ctx.R14 & ~1u;
    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 5, 5, 4);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
    }
    uint _tmp1, _tmp2, _tmp3, _tmp4, _tmp5, _tmp6, _tmp7, _tmp8, _tmp9, _tmp10, _tmp11, _tmp12, _tmp13;
    // Pushes R4, R5 and R14 as three consecutive words; R4 and R5 serve as scratch and are
    // restored before return.
    _tmp1 = ctx.R13;
    _tmp2 = _tmp1 - 12u;
    Memory.Write32(_tmp2, ctx.R4);
    Memory.Write32(_tmp2 + 4u, ctx.R5);
    Memory.Write32(_tmp2 + 8u, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp2, 3);
    ctx.R13 = _tmp1 - 12u;                                          // -12
    // Shifting left 24 and then arithmetic right 21 sign-extends the R1 byte and multiplies it by
    // 8, giving the offset of an 8-byte entry of two words. Example: index 3 gives 24, while byte
    // 0xFF gives -8, the entry before the base.
    ctx.R1 = ctx.R1 << 24;
    ctx.R1 = (uint)((int)ctx.R1 >> 21);
    ctx.R3 = 134970940u;
    ctx.R1 = ctx.R1 + ctx.R3;
    // The first entry word times R2 goes to R3, with the product wrapping at 32 bits; the multiply
    // cost is charged from the table word's value.
    ctx.R5 = Loads.Word(ctx.R1, 1129530195u);
    ctx.R3 = ctx.R5;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
    _tmp3 = ctx.R2 * ctx.R3;
    ctx.R3 = _tmp3;
    // The second word is copied into R4 through an ADD of zero, which sets C and V, then
    // multiplied by R2; N and Z come from that product.
    ctx.R1 = Loads.Word(ctx.R1 + 4u, 1129595732u);
    _tmp4 = ctx.R1;                                                // ADD R4, R1, #0
    _tmp5 = 0u;
    _tmp6 = _tmp4 + _tmp5;
    ctx.C = _tmp6 < _tmp4;
    ctx.V = unchecked((int)((_tmp4 ^ _tmp6) & (_tmp5 ^ _tmp6))) < 0;
    ctx.R4 = _tmp6;
    Scheduler.Cycles += CPUTiming.Multiply(ctx.R4);
    _tmp7 = ctx.R2 * ctx.R4;
    ctx.R4 = _tmp7;
    ctx.N = unchecked((int)_tmp7) < 0;
    ctx.Z = _tmp7 == 0u;
    // Stores the two products as consecutive words at R0. R0 itself is not changed, so the caller
    // gets the destination pointer back in R0.
    Memory.Write32(ctx.R0, ctx.R3);
    Memory.Write32(ctx.R0 + 4u, ctx.R4);                           // +4
    _tmp8 = ctx.R13;
    _tmp9 = _tmp8;
    // Pops R4 and R5 together and credits sequential cycles, then pops the return address into R2.
    // R1 is left holding the second table word and R3 the first product.
    ctx.R4 = Memory.Read32(_tmp9, 1192249104u);
    _tmp10 = Memory.Read32(_tmp9 + 4u, 1192249104u);
    ctx.R5 = _tmp10;
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp9, 2);
    ctx.R13 = _tmp8 + 8u;                                           // +8
    _tmp11 = ctx.R13;
    _tmp12 = _tmp11;
    ctx.R2 = Memory.Read32(_tmp12, 2117893692u);
    ctx.R13 = _tmp11 + 4u;                                          // +4
    _tmp13 = ctx.R2;
    Scheduler.Cycles += CPUTiming.JumpCycles(_tmp13, (_tmp13 & 1u) != 0u);
    if ((_tmp13 & ~1u) != _threadRet) {
        uint _check = _tmp13 & ~1u;
        // Applies the same unsigned range check on the return target as the other methods, here
        // over 0x22 bytes.
        if (_check - (134228922u) < 0x22u) throw Recomp.JumpError("SetVecFromDirectionSpeed", 0x08002BD6, _tmp13);
        Recomp.IndirectJump(ctx, _tmp13);
    }
}
        }
    }
}
