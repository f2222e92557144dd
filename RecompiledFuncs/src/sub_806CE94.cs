/*
 * Six routines carry out Thumb instruction sequences against a shared LibRecomp.RecompContext,
 * reading and writing emulated memory through AGBModern.Memory and LibRecomp.Loads and charging
 * instruction fetches and memory accesses to AGBModern.Scheduler.Cycles. Most take an entity
 * address in R0 and read or set single bytes in that entity or in the structure whose address is
 * stored at entity+0x70. Routines that call others save registers on the emulated stack and call
 * with BL, setting R14 to the following address with bit 0 set. After each call they return early
 * if the runtime is unwinding and cannot resume there. Each routine ends by comparing its branch
 * target with the return address captured at entry: a match returns normally, a target inside the
 * routine's own span throws JumpError, and any other target goes to IndirectJump.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes an entity address in R0 and a value in R1. If GetEntityType returns 1 for the
            /// entity, it writes 6 to the byte at entity+0x6A, and when R1 is 7 or less as an
            /// unsigned number it also writes R1's low byte to entity+0x6C. Example: with R0 = E,
            /// type 1 and R1 = 3, it leaves 6 at E+0x6A and 3 at E+0x6C. With R1 = 9 only the 6 is
            /// stored.
            /// </summary>
            public static void sub_806CE94(LibRecomp.RecompContext ctx) {
                /* 806CE94 PUSH	{R4,R5,LR} */
                uint _return = ctx.R14 & ~1u;
                // Charges the entry block's fetch cost. If the cycle count has reached the next
                // event, pending scheduler events run before any register or memory state changes.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // PUSH stores R4, R5 and R14 at ascending addresses below the current stack
                // pointer. R4 therefore ends up in the lowest word, which is the first word the
                // final POP reads back.
                uint tmp = ctx.R13;
                AGBModern.Memory.Write32(tmp - 0xC, ctx.R4);
                AGBModern.Memory.Write32(tmp - 0x8, ctx.R5);
                AGBModern.Memory.Write32(tmp - 0x4, ctx.R14);
                // The three stores are consecutive words, so the amount SequentialSaving returns
                // for them is taken back off the cycles charged above.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp - 0xC, 3);
                ctx.R13 = tmp - 0xC;
                /* 806CE96 ADDS	R4, R0, #0x0 */
                ctx.R4 = ctx.R0;
                /* 806CE98 ADDS	R5, R1, #0x0 */
                {
                    // R4 and R5 keep the entity and the R1 value across the GetEntityType call,
                    // because the call's result replaces R0. Adding zero leaves C and V false and
                    // sets N and Z from R1 alone.
                    uint val1 = ctx.R1;
                    uint val2 = 0;
                    uint sum = val1 + val2;
                    ctx.N = ((int)sum) < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < val1;
                    ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                    ctx.R5 = sum;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 806CE9A BL	GetEntityType */
                ctx.R14 = (0x806CE9Au + 4) | 1u;
                // R14 was set to 0x806CE9E with bit 0 set, which is the address after the
                // four-byte BL in Thumb state. GetEntityType receives the entity, still in R0, and
                // its result in R0 is what the CMP below tests.
                GetEntityType(ctx);
                // If the callee started an unwind, execution continues here only when TryResumeAt
                // accepts the address after the call. Otherwise the method returns at once,
                // without restoring R4, R5 or the stack pointer.
                if (LibRecomp.Recomp.IsUnwinding) {
                    if (!LibRecomp.Recomp.TryResumeAt(0x806CE9Au + 4)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /* 806CE9E CMP	R0, #0x1 */
                {
                    // Z is set only when GetEntityType returned exactly 1. Any other value takes
                    // the BNE path straight to the register restore and writes nothing.
                    uint val1 = ctx.R0;
                    uint val2 = (uint)0x1;
                    uint diff = val1 - val2;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                }
                /* 806CEA0 BNE	.L806CEB4 */
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Type-1 path: the byte at entity+0x6A is set to 6 whatever R5 holds. Only the
                    // second store depends on R5.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    /* 806CEA2 ADDS	R1, R4, #0x0 */
                    ctx.R1 = ctx.R4;
                    /* 806CEA4 ADDS	R1, #0x6A */
                    ctx.R1 = ctx.R1 + 0x6A;
                    /* 806CEA6 MOVS	R0, #0x6 */
                    ctx.R0 = 0x6;
                    /* 806CEA8 STRB	R0, [R1, #0x0] */
                    AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                    /* 806CEAA CMP	R5, #0x7 */
                    {
                        // BHI is taken when C is set and Z is clear, meaning R5 > 7 unsigned. A
                        // negative R5 reads as a large unsigned number and also skips the store.
                        // Example: R5 = 7 gives a diff of 0 with Z set, so the store happens. R5 =
                        // 8 gives C set and Z clear, so the store is skipped.
                        uint val1 = ctx.R5;
                        uint val2 = 0x7;
                        uint diff = val1 - val2;
                        ctx.N = ((int)diff) < 0;
                        ctx.Z = diff == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                    }
                    /* 806CEAC BHI	.L806CEB4 */
                    if (ctx.C && !ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                        /* 806CEAE ADDS	R0, R4, #0x0 */
                        ctx.R0 = ctx.R4;
                        /* 806CEB0 ADDS	R0, #0x6C */
                        {
                            // Forms the address entity+0x6C. The flags this ADDS sets are not read
                            // before the POP.
                            uint val1 = ctx.R0;
                            uint val2 = 0x6C;
                            uint sum = val1 + val2;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < val1;
                            ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                            ctx.R0 = sum;
                        }
                        /* 806CEB2 STRB	R5, [R0, #0x0] */
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R5);
                    }
                }
                /* 806CEB4 POPS	{R4,R5,R0} */
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // POP reads R4 and R5 back from the two lowest words, then loads the saved R14
                // into R0. The return address therefore ends up in R0 and serves as the BX target.
                uint tmp2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(tmp2 + 0x0, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(tmp2 + 0x4, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp2 + 0x0, 2);
                ctx.R13 = tmp2 + 0x8;
                uint tmp3 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(tmp3 + 0x0, 0x0);
                ctx.R13 = tmp3 + 0x4;
                /* 806CEB6 BX	R0 */
                uint target = ctx.R0;
                // JumpCycles is charged with bit 0 of the target, the Thumb state bit that BX
                // uses.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                // _return is the entry R14 with bit 0 cleared. A match means control goes back to
                // the caller simply by returning from the C# method.
                if ((target & ~1u) != _return) {
                    // Unsigned subtraction wraps addresses below 0x806CE96 to large values, so
                    // this test covers only 0x806CE96 through 0x806CEB9. A target in that span
                    // throws JumpError. Any other target is handed to IndirectJump.
                    if (((target & ~1u) - 0x806CE96u) < 0x24u) {
                        throw LibRecomp.Recomp.JumpError("sub_806CE94", 0x806CEB8u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Reads the structure pointer at entity+0x70 and returns 5, 7 or 0xB in R0, chosen
            /// from fields of that structure. If the byte at +0xA8 is 1, 3 or 5, the result is 7
            /// when the signed halfword at +4 is 0xB9 and the byte at +0xA9 is 0x7F, and 5
            /// otherwise. For any other byte at +0xA8, the result is 0xB when the byte at +0xC0 is
            /// 1, and 7 otherwise.
            /// </summary>
            public static void sub_806CEBC(LibRecomp.RecompContext ctx) {
                /* 806CEBC PUSH	{LR} */
                uint _return = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Only R14 is saved. The final POP loads it into R1 as the branch target, while R0
                // carries the result.
                uint tmp = ctx.R13;
                AGBModern.Memory.Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;
                /* 806CEBE LDR	R0, [R0, #0x70] */
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 0x30A830A8u);
                /* 806CEC0 ADDS	R1, R0, #0x0 */
                ctx.R1 = ctx.R0;
                /* 806CEC2 ADDS	R0, #0xA8 */
                ctx.R0 = ctx.R0 + 0xA8;
                /* 806CEC4 LDRB	R0, [R0, #0x0] */
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD003D003u);
                /* 806CEC6 CMP	R0, #0x1 */
                {
                    // Only Z is computed for these three compares, because the BEQ and BNE that
                    // follow read nothing else. Example: a byte of 3 fails the tests against 1 and
                    // 5 and matches the third, so _matched becomes true.
                    uint diff = ctx.R0 - 0x1;
                    ctx.Z = diff == 0;
                }
                // _matched records whether the byte at structure+0xA8 was 1, 5 or 3. The three
                // tests branch to the same label, so they are merged into one flag that selects
                // the block below.
                bool _matched;
                /* 806CEC8 BEQ	.L806CED2 */
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _matched = true;
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 806CECA CMP	R0, #0x5 */
                    {
                        uint diff = ctx.R0 - 0x5;
                        ctx.Z = diff == 0;
                    }
                    /* 806CECC BEQ	.L806CED2 */
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _matched = true;
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        /* 806CECE CMP	R0, #0x3 */
                        {
                            uint diff = ctx.R0 - 0x3;
                            ctx.Z = diff == 0;
                        }
                        /* 806CED0 BNE	.L806CEE8 */
                        _matched = ctx.Z;
                        // Only the failing third compare charges the taken-branch fetch here. The
                        // matched case charges its cost in the block below.
                        if (!ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                // _result selects which of the three final MOVS blocks runs: 5, 7 or 0xB.
                uint _result;
                if (_matched) {
                    // Matched path: R2 = 4 is the register offset that makes the LDRSH read the
                    // halfword at structure+4, using the pointer kept in R1.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    /* 806CED2 MOVS	R2, #0x4 */
                    ctx.R2 = 0x4;
                    /* 806CED4 LDRSH	R0, [R1, R2] */
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R2, 0xD104D104u);
                    /* 806CED6 CMP	R0, #0xB9 */
                    {
                        // R0 is the halfword at structure+4, sign-extended to 32 bits. A negative
                        // halfword therefore never equals 0xB9.
                        uint val1 = ctx.R0;
                        uint val2 = 0xB9;
                        uint diff = val1 - val2;
                        ctx.Z = diff == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                    }
                    /* 806CED8 BNE	.L806CEE4 */
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Any halfword other than 0xB9 gives 5 without reading structure+0xA9.
                        _result = 0x5;
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        /* 806CEDA ADDS	R0, R1, #0x0 */
                        ctx.R0 = ctx.R1;
                        /* 806CEDC ADDS	R0, #0xA9 */
                        ctx.R0 = ctx.R0 + 0xA9;
                        /* 806CEDE LDRB	R0, [R0, #0x0] */
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD006D006u);
                        /* 806CEE0 CMP	R0, #0x7F */
                        {
                            // A byte at structure+0xA9 equal to 0x7F gives 7. Any other byte falls
                            // through to the MOVS 5 block. Example: a halfword of 0xB9 with a byte
                            // of 0x7E gives 5.
                            uint val1 = ctx.R0;
                            uint val2 = 0x7F;
                            uint diff = val1 - val2;
                            ctx.Z = diff == 0;
                            ctx.C = val1 >= val2;
                            ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                        }
                        /* 806CEE2 BEQ	.L806CEF2 */
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _result = 0x7;
                        } else {
                            // This path falls through into MOVS R0,#5 with no branch, so its fetch
                            // is charged in the shared block below and nothing is added here.
                            _result = 0x5;
                        }
                    }
                } else {
                    // The byte at structure+0xA8 is not 1, 3 or 5, so the byte at structure+0xC0
                    // decides the result.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    /* 806CEE8 ADDS	R0, R1, #0x0 */
                    ctx.R0 = ctx.R1;
                    /* 806CEEA ADDS	R0, #0xC0 */
                    ctx.R0 = ctx.R0 + 0xC0;
                    /* 806CEEC LDRB	R0, [R0, #0x0] */
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xD001D001u);
                    /* 806CEEE CMP	R0, #0x1 */
                    {
                        // A byte of 1 selects 0xB. Any other value, including 0, falls through to
                        // the MOVS R0,#7 block.
                        uint val1 = ctx.R0;
                        uint val2 = 0x1;
                        uint diff = val1 - val2;
                        ctx.Z = diff == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                    }
                    /* 806CEF0 BEQ	.L806CEF6 */
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _result = 0xB;
                    } else {
                        _result = 0x7;
                    }
                }
                // Each result block sets N and Z from its constant. None of 5, 7 or 0xB is zero or
                // negative, so Z and N are clear on return.
                if (_result == 0x5) {
                    // Reached when the byte at +0xA8 matched and either the halfword at +4 was not
                    // 0xB9 or the byte at +0xA9 was not 0x7F. The B that follows skips the other
                    // two blocks.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 806CEE4 MOVS	R0, #0x5 */
                    unchecked {
                        uint val = 0x5;
                        ctx.N = ((int)val) < 0;
                        ctx.Z = val == 0;
                        ctx.R0 = val;
                    }
                    /* 806CEE6 B	.L806CEF8 */
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else if (_result == 0x7) {
                    // Reached when the byte at +0xA9 was 0x7F after a 0xB9 halfword, or when the
                    // byte at +0xC0 was not 1.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /* 806CEF2 MOVS	R0, #0x7 */
                    unchecked {
                        uint val = 0x7;
                        ctx.N = ((int)val) < 0;
                        ctx.Z = val == 0;
                        ctx.R0 = val;
                    }
                    /* 806CEF4 B	.L806CEF8 */
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The 0xB block sits directly before the common POP, so it charges a single
                    // fetch and needs no branch.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /* 806CEF6 MOVS	R0, #0xB */
                    unchecked {
                        uint val = 0xB;
                        ctx.N = ((int)val) < 0;
                        ctx.Z = val == 0;
                        ctx.R0 = val;
                    }
                }
                /* 806CEF8 POP	{R1} */
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // R1 is free to hold the branch target because the result lives in R0.
                uint tmp2 = ctx.R13;
                ctx.R1 = AGBModern.Memory.Read32(tmp2 + 0x0, 0xB510B510u);
                ctx.R13 = tmp2 + 0x4;
                /* 806CEFA BX	R1 */
                uint target = ctx.R1;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                if ((target & ~1u) != _return) {
                    // The span tested here is 0x806CEBE through 0x806CEFB.
                    if (((target & ~1u) - 0x806CEBEu) < 0x3Eu) {
                        throw LibRecomp.Recomp.JumpError("sub_806CEBC", 0x806CEFAu, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Takes an entity in R0 and a value in R1. It stores the low three bits of R1 as a
            /// byte at offset 0x46 of the structure pointed to by entity+0x70. It then calls
            /// sub_806CE68 with the entity still in R0 and the same masked value in R1. Example: R1
            /// = 0x0A stores 2 at structure+0x46 and passes R1 = 2 to the call.
            /// </summary>
            public static void sub_806CEFC(LibRecomp.RecompContext ctx) {
                /* 806CEFC PUSH	{R4,LR} */
                uint _return = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint tmp = ctx.R13;
                // R4 is saved because it holds the unmasked R1 while R1 is being masked. R14 is
                // saved because the BL overwrites it.
                AGBModern.Memory.Write32(tmp - 8, ctx.R4);
                AGBModern.Memory.Write32(tmp - 4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp - 8, 2);
                ctx.R13 = tmp - 8;
                /* 806CEFE ADDS	R4, R1, #0x0 */
                ctx.R4 = ctx.R1;
                /* 806CF00 LDR	R2, [R0, #0x70] */
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 0x40194019u);
                /* 806CF02 MOVS	R3, #0x7 */
                ctx.R3 = 0x7;
                /* 806CF04 ANDS	R1, R3 */
                ctx.R1 = ctx.R1 & ctx.R3;
                /* 806CF06 ADDS	R2, #0x46 */
                {
                    // Forms the byte address structure+0x46 from the pointer loaded from
                    // entity+0x70.
                    uint val1 = ctx.R2;
                    uint val2 = 0x46;
                    uint sum = val1 + val2;
                    ctx.C = sum < val1;
                    ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                    ctx.R2 = sum;
                }
                /* 806CF08 STRB	R1, [R2, #0x0] */
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R1);
                /* 806CF0A MOVS	R1, #0x7 */
                ctx.R1 = 0x7;
                /* 806CF0C ANDS	R1, R4 */
                unchecked {
                    // R1 was reused for the store, so it is recomputed as 7 & R4, the same masked
                    // value just stored. N and Z follow it, with Z set when the low three bits are
                    // all zero.
                    uint val = ctx.R1 & ctx.R4;
                    ctx.N = ((int)val) < 0;
                    ctx.Z = val == 0;
                    ctx.R1 = val;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 806CF0E BL	sub_806CE68 */
                ctx.R14 = (0x806CF0Eu + 4) | 1u;
                // R0 has not changed since entry, so sub_806CE68 receives the same entity. Its
                // result in R0 is then replaced by the POP.
                sub_806CE68(ctx);
                if (LibRecomp.Recomp.IsUnwinding) {
                    if (!LibRecomp.Recomp.TryResumeAt(0x806CF0Eu + 4)) {
                        return;
                    }
                }
                /* 806CF12 POPS	{R4,R0} */
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // R4 is restored first, then the saved R14 is popped into R0 as the branch target.
                uint tmp2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(tmp2 + 0x0, 0x47004700u);
                ctx.R13 = tmp2 + 0x4;
                uint tmp3 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(tmp3 + 0x0, 0xB570B570u);
                ctx.R13 = tmp3 + 0x4;
                /* 806CF14 BX	R0 */
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                if ((target & ~1u) != _return) {
                    // The span tested here is 0x806CEFE through 0x806CF17.
                    if (((target & ~1u) - 0x806CEFEu) < 0x1Au) {
                        throw LibRecomp.Recomp.JumpError("sub_806CEFC", 0x806CF16u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// If EntityIsValid accepts the entity in R0, runs a loop of at most 100 passes. Each
            /// pass calls DungeonRunFrameActions with 0x21, then calls sub_808DA44 with the signed
            /// halfword at structure+4 (the structure being the pointer at entity+0x70) and the
            /// byte at entity+0x6B. The loop stops as soon as the low byte of that call's result is
            /// zero.
            /// </summary>
            public static void sub_806CF18(LibRecomp.RecompContext ctx) {
                /* 806CF18 PUSH	{R4,R5,R6,LR} */
                uint _return = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint tmp = ctx.R13;
                // R4, R5 and R6 hold the entity, the pass counter and the structure pointer across
                // the calls, so all three are saved along with R14.
                AGBModern.Memory.Write32(tmp - 0x10, ctx.R4);
                AGBModern.Memory.Write32(tmp - 0xC, ctx.R5);
                AGBModern.Memory.Write32(tmp - 0x8, ctx.R6);
                AGBModern.Memory.Write32(tmp - 0x4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp - 0x10, 4);
                ctx.R13 = tmp - 0x10;
                /* 806CF1A ADDS	R4, R0, #0x0 */
                {
                    // R4 keeps the entity, and R0 still holds it for EntityIsValid.
                    uint val1 = ctx.R0;
                    uint val2 = 0;
                    uint sum = val1 + val2;
                    ctx.N = ((int)sum) < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < val1;
                    ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                    ctx.R4 = sum;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* 806CF1C BL	EntityIsValid */
                ctx.R14 = (0x806CF1Cu + 4) | 1u;
                EntityIsValid(ctx);
                if (LibRecomp.Recomp.IsUnwinding) {
                    if (!LibRecomp.Recomp.TryResumeAt(0x806CF1Cu + 4)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                /* 806CF20 LSLS	R0, R0, #24 */
                ctx.R0 = ctx.R0 << 24;
                /* 806CF22 CMP	R0, #0x0 */
                {
                    // LSLS #24 moves the low byte of EntityIsValid's result into the top bits, so
                    // only that byte decides and bits 8 to 31 are ignored. Example: a result of
                    // 0x100 becomes 0 and skips the loop.
                    uint val1 = ctx.R0;
                    uint val2 = (uint)0x0;
                    uint diff = val1 - val2;
                    ctx.N = ((int)diff) < 0;
                    ctx.Z = diff == 0;
                    ctx.C = val1 >= val2;
                    ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                }
                /* 806CF24 BEQ	.L806CF4C */
                if (ctx.Z) {
                    // Invalid entity: control goes straight to the register restore without any
                    // further calls.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The structure pointer is read once, before the loop. The halfword at
                    // structure+4 is reread on every pass.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    /* 806CF26 LDR	R6, [R4, #0x70] */
                    ctx.R6 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 0xE000E000u);
                    /* 806CF28 MOVS	R5, #0x0 */
                    ctx.R5 = 0x0;
                    /* 806CF2A B	.L806CF2E */
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R5 counts passes from 0. The test sits at the loop top, so passes run with
                    // R5 = 0 through 0x63 (99), at most 100 in all. When R5 reaches 100 the BGT
                    // exits. BGT is a signed greater-than: Z clear and N equal to V.
                    while (true) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        /* 806CF2E CMP	R5, #0x63 */
                        {
                            uint val1 = ctx.R5;
                            uint val2 = 0x63;
                            uint diff = val1 - val2;
                            ctx.N = ((int)diff) < 0;
                            ctx.Z = diff == 0;
                            ctx.C = val1 >= val2;
                            ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                        }
                        /* 806CF30 BGT	.L806CF4C */
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* 806CF32 MOVS	R0, #0x21 */
                        unchecked {
                            // R0 is set to 0x21 as the argument for DungeonRunFrameActions on each
                            // pass.
                            uint val = 0x21;
                            ctx.N = ((int)val) < 0;
                            ctx.Z = val == 0;
                            ctx.R0 = val;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 806CF34 BL	DungeonRunFrameActions */
                        ctx.R14 = (0x806CF34u + 4) | 1u;
                        DungeonRunFrameActions(ctx);
                        // An unwind inside either call that cannot resume here ends the method
                        // without restoring R4 to R6 or popping the stack.
                        if (LibRecomp.Recomp.IsUnwinding) {
                            if (!LibRecomp.Recomp.TryResumeAt(0x806CF34u + 4)) {
                                return;
                            }
                        }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                        /* 806CF38 MOVS	R1, #0x4 */
                        ctx.R1 = 0x4;
                        /* 806CF3A LDRSH	R0, [R6, R1] */
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R1, 0x316B316Bu);
                        /* 806CF3C ADDS	R1, R4, #0x0 */
                        ctx.R1 = ctx.R4;
                        /* 806CF3E ADDS	R1, #0x6B */
                        {
                            // Forms the address entity+0x6B. The flags this ADDS sets are not read
                            // before the next compare.
                            uint val1 = ctx.R1;
                            uint val2 = 0x6B;
                            uint sum = val1 + val2;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < val1;
                            ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                            ctx.R1 = sum;
                        }
                        /* 806CF40 LDRB	R1, [R1, #0x0] */
                        ctx.R1 = AGBModern.Memory.Read8(ctx.R1, 0xFD7FFD7Fu);
                        // sub_808DA44 receives R0 = the signed halfword at structure+4 and R1 =
                        // the byte at entity+0x6B. Both are reloaded after DungeonRunFrameActions
                        // on every pass.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 806CF42 BL	sub_808DA44 */
                        ctx.R14 = (0x806CF42u + 4) | 1u;
                        sub_808DA44(ctx);
                        if (LibRecomp.Recomp.IsUnwinding) {
                            if (!LibRecomp.Recomp.TryResumeAt(0x806CF42u + 4)) {
                                return;
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* 806CF46 LSLS	R0, R0, #24 */
                        ctx.R0 = ctx.R0 << 24;
                        /* 806CF48 CMP	R0, #0x0 */
                        {
                            // As with EntityIsValid, only the low byte of sub_808DA44's result
                            // counts. Zero ends the loop; a nonzero value goes on to the next
                            // pass.
                            uint val1 = ctx.R0;
                            uint val2 = (uint)0x0;
                            uint diff = val1 - val2;
                            ctx.N = ((int)diff) < 0;
                            ctx.Z = diff == 0;
                            ctx.C = val1 >= val2;
                            ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                        }
                        /* 806CF4A BNE	.L806CF2C */
                        if (ctx.Z) {
                            break;
                        }
                        // Charges the taken BNE and the increment, then lets due scheduler events
                        // run between passes of a loop that can repeat up to 100 times.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                            LibRecomp.Recomp.HandleEvents(ctx);
                        }
                        /* 806CF2C ADDS	R5, R5, #0x1 */
                        ctx.R5 = ctx.R5 + 0x1;
                    }
                }
                /* 806CF4C POPS	{R4,R5,R6,R0} */
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // POP restores R4, R5 and R6 from the three lowest words and moves the saved R14
                // into R0 for the BX.
                uint tmp2 = ctx.R13;
                ctx.R4 = AGBModern.Memory.Read32(tmp2 + 0x0, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(tmp2 + 0x4, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(tmp2 + 0x8, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp2 + 0x0, 3);
                ctx.R13 = tmp2 + 0xC;
                uint tmp3 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(tmp3 + 0x0, 0x0);
                ctx.R13 = tmp3 + 0x4;
                /* 806CF4E BX	R0 */
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                if ((target & ~1u) != _return) {
                    // The span tested here is 0x806CF1A through 0x806CF51.
                    if (((target & ~1u) - 0x806CF1Au) < 0x38u) {
                        throw LibRecomp.Recomp.JumpError("sub_806CF18", 0x806CF50u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Leaf routine: returns in R0 the byte at offset 0x204 of the structure whose address
            /// is stored at entity+0x70. It uses no stack and returns directly with BX LR.
            /// </summary>
            public static void GetEntityShadowIndex(LibRecomp.RecompContext ctx) {
                /* 806CF54 LDR	R0, [R0, #0x70] */
                uint _return = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // R14 is never overwritten here, so the BX at the end uses the caller's return
                // address directly.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 0x00890089u);
                /* 806CF56 MOVS	R1, #0x81 */
                ctx.R1 = 0x81;
                /* 806CF58 LSLS	R1, R1, #2 */
                ctx.R1 = ctx.R1 << 2;
                /* 806CF5A ADDS	R0, R0, R1 */
                {
                    // R1 = 0x81 << 2 = 0x204 is added to the structure pointer to address the byte
                    // read next.
                    uint val1 = ctx.R0;
                    uint val2 = ctx.R1;
                    uint sum = val1 + val2;
                    ctx.N = ((int)sum) < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < val1;
                    ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                    ctx.R0 = sum;
                }
                /* 806CF5C LDRB	R0, [R0, #0x0] */
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0xB530B530u);
                /* 806CF5E BX	LR */
                uint target = ctx.R14;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                if ((target & ~1u) != _return) {
                    // The span tested here is 0x806CF56 through 0x806CF5F.
                    if (((target & ~1u) - 0x806CF56u) < 0xAu) {
                        throw LibRecomp.Recomp.JumpError("GetEntityShadowIndex", 0x806CF5Eu, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Walks 20 entity slots and calls DetermineMonsterShadow for each slot entity that
            /// EntityIsValid accepts. Slot i is the word at (word at 0x0203B418) + 0x135CC + 4·i,
            /// so i = 0 to 19 covers offsets 0x135CC through 0x13618.
            /// </summary>
            public static void DetermineAllMonsterShadow(LibRecomp.RecompContext ctx) {
                /* 806CF60 PUSH	{R4,R5,LR} */
                uint _return = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint tmp = ctx.R13;
                AGBModern.Memory.Write32(tmp - 0xC, ctx.R4);
                AGBModern.Memory.Write32(tmp - 0x8, ctx.R5);
                AGBModern.Memory.Write32(tmp - 0x4, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp - 0xC, 3);
                ctx.R13 = tmp - 0xC;
                /* 806CF62 MOVS	R5, #0x0 */
                ctx.R5 = 0x0;
                // R5 is the slot index, starting at 0. The loop exits after the pass for R5 = 19,
                // when the increment makes it 20 and BGT (signed greater than 0x13) is taken.
                while (true) {
                    // Each pass charges its fetch cost and lets due scheduler events run, so
                    // events are handled once per slot.
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    /* 806CF64 LDR	R0, [PC, #0x28] */
                    ctx.R0 = 0x0203B418u;
                    /* 806CF66 LDR	R0, [R0, #0x0] */
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x4A0A4A0Au);
                    /* 806CF68 LSLS	R1, R5, #2 */
                    ctx.R1 = ctx.R5 << 2;
                    /* 806CF6A LDR	R2, [PC, #0x28] */
                    ctx.R2 = 0x135CCu;
                    /* 806CF6C ADDS	R0, R0, R2 */
                    ctx.R0 = ctx.R0 + ctx.R2;
                    /* 806CF6E ADDS	R0, R0, R1 */
                    ctx.R0 = ctx.R0 + ctx.R1;
                    /* 806CF70 LDR	R4, [R0, #0x0] */
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 0xF7D8F7D8u);
                    /* 806CF72 ADDS	R0, R4, #0x0 */
                    {
                        // The base pointer is reloaded from 0x0203B418 on every pass. R4 holds
                        // this slot's entity, and R0 gets a copy for EntityIsValid. R4 is passed
                        // again to DetermineMonsterShadow after the call.
                        uint val1 = ctx.R4;
                        uint val2 = 0;
                        uint sum = val1 + val2;
                        ctx.N = ((int)sum) < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < val1;
                        ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                        ctx.R0 = sum;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /* 806CF74 BL	EntityIsValid */
                    ctx.R14 = (0x806CF74u + 4) | 1u;
                    EntityIsValid(ctx);
                    if (LibRecomp.Recomp.IsUnwinding) {
                        if (!LibRecomp.Recomp.TryResumeAt(0x806CF74u + 4)) {
                            return;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 806CF78 LSLS	R0, R0, #24 */
                    ctx.R0 = ctx.R0 << 24;
                    /* 806CF7A CMP	R0, #0x0 */
                    {
                        // CMP R0,#0 subtracts zero, so Z only tells whether the shifted value is
                        // zero. Only the low byte of EntityIsValid's result decides, and a low
                        // byte of 0 skips DetermineMonsterShadow for this slot.
                        uint diff = ctx.R0;
                        ctx.Z = diff == 0;
                    }
                    /* 806CF7C BEQ	.L806CF84 */
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* 806CF7E ADDS	R0, R4, #0x0 */
                        {
                            uint val1 = ctx.R4;
                            uint val2 = 0;
                            uint sum = val1 + val2;
                            ctx.N = ((int)sum) < 0;
                            ctx.Z = sum == 0;
                            ctx.C = sum < val1;
                            ctx.V = (((val1 ^ sum) & (val2 ^ sum)) & 0x80000000) != 0;
                            ctx.R0 = sum;
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* 806CF80 BL	DetermineMonsterShadow */
                        ctx.R14 = (0x806CF80u + 4) | 1u;
                        // DetermineMonsterShadow gets the slot's entity in R0. The slot index in
                        // R5 must carry across this call and EntityIsValid, because the next pass
                        // relies on it.
                        DetermineMonsterShadow(ctx);
                        if (LibRecomp.Recomp.IsUnwinding) {
                            if (!LibRecomp.Recomp.TryResumeAt(0x806CF80u + 4)) {
                                return;
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /* 806CF84 ADDS	R5, R5, #0x1 */
                    ctx.R5 = ctx.R5 + 0x1;
                    /* 806CF86 CMP	R5, #0x13 */
                    {
                        // Example: after the pass for slot 18, R5 becomes 19, the diff is 0 and Z
                        // is set, so slot 19 still runs. After that pass R5 becomes 20: 20 − 19 is
                        // positive with no overflow, so Z is clear, N equals V, and the loop ends.
                        uint val1 = ctx.R5;
                        uint val2 = (uint)0x13;
                        uint diff = val1 - val2;
                        ctx.N = ((int)diff) < 0;
                        ctx.Z = diff == 0;
                        ctx.C = val1 >= val2;
                        ctx.V = (((val1 ^ val2) & (val1 ^ diff)) & 0x80000000) != 0;
                    }
                    /* 806CF88 BGT	.L806CF8C */
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    /* 806CF8A B	.L806CF64 */
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Charges the POP and BX cost once, after the last pass.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                /* 806CF8C POPS	{R4,R5,R0} */
                uint tmp2 = ctx.R13;
                // R4 and R5 are restored from the two lowest words, and the saved R14 goes into R0
                // as the branch target.
                ctx.R4 = AGBModern.Memory.Read32(tmp2 + 0x0, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(tmp2 + 0x4, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tmp2 + 0x0, 2);
                ctx.R13 = tmp2 + 0x8;
                uint tmp3 = ctx.R13;
                ctx.R0 = AGBModern.Memory.Read32(tmp3 + 0x0, 0xB418B418u);
                ctx.R13 = tmp3 + 0x4;
                /* 806CF8E BX	R0 */
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 0x1) != 0u);
                if ((target & ~1u) != _return) {
                    // The span tested here is 0x806CF62 through 0x806CF97.
                    if (((target & ~1u) - 0x806CF62u) < 0x36u) {
                        throw LibRecomp.Recomp.JumpError("DetermineAllMonsterShadow", 0x806CF8Eu, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
