/*
 * Runs one guest routine on the shared register context ctx and emulated memory, and adds each
 * block's cost to Scheduler.Cycles. The structure passed in R0 stays in R6 throughout, and the
 * structure whose pointer is stored at R6+112 stays in R8. The routine first checks whether the
 * bytes at R6+106 to R6+111 show a change; if they do, it reloads a resource through
 * AxResInitFile. It then runs animation steps, stores new positions, updates sprite state through
 * several callees and may add one more sprite through AddSprite. Scratch values live in an 80-byte
 * stack frame, and any callee can make the method return early while unwinding.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its arguments in ctx: R0 is the structure to work on and R14 is the return
        /// address. Results go only to memory and to the registers that later code reads. The same
        /// ctx object is passed to every callee, so any register a callee changes is seen here when
        /// control comes back.
        /// </summary>
        public static void UpdateMonsterSprite(RecompContext ctx) {
            // Bit 0 of a code address marks the instruction set, so it is masked off. The epilogue
            // masks the popped return address the same way before it compares the two.
            uint reentryPoint = (uint)(ctx.R14 & ~1u);
            // Each block charges a fixed count plus ROMFetch for its own fetches. The check
            // against NextEvent happens only once, here at entry; later blocks only add to the
            // count.
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 5, 2, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as five words just below the current stack pointer, with the
            // lowest register at the lowest address. R13 is moved only after the stores, so R4
            // ends up at the new R13 and R14 at R13+16.
            uint _stackAddr3 = ctx.R13;
            uint _stackAddr2 = (uint)(_stackAddr3 - 20u);
            Memory.Write32(_stackAddr2, ctx.R4);
            Memory.Write32((uint)(_stackAddr2 + 4u), ctx.R5);
            Memory.Write32((uint)(_stackAddr2 + 8u), ctx.R6);
            Memory.Write32((uint)(_stackAddr2 + 12u), ctx.R7);
            Memory.Write32((uint)(_stackAddr2 + 16u), ctx.R14);
            // A five-word sequential store costs less than five separate ones, so the amount
            // SequentialSaving returns for this block is taken back off the count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr2, 5);
            ctx.R13 = (uint)(_stackAddr3 - 20u);
            // The high registers R8-R10 are copied into R5-R7 and pushed as a second three-word
            // block, which puts R8 at the lowest address. The epilogue pops this block first and
            // moves it back into R8-R10, so any change to either push needs the matching change to
            // the pops.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint _stackAddr0 = ctx.R13;
            uint _stackAddr = (uint)(_stackAddr0 - 12u);
            Memory.Write32(_stackAddr, ctx.R5);
            Memory.Write32((uint)(_stackAddr + 4u), ctx.R6);
            Memory.Write32((uint)(_stackAddr + 8u), ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr, 3);
            ctx.R13 = (uint)(_stackAddr0 - 12u);
            // Reserves an 80-byte frame. Offsets 0, 4 and 8 hold stacked call arguments. R13+12 is
            // passed to two callees, 28 to 39 hold six halfwords, 40 holds two packed 16-bit
            // values, 44 and 48 hold adjusted values, 52, 56 and 60 hold flags, and 64, 68, 72 and
            // 76 hold saved addresses.
            ctx.R13 = (uint)(ctx.R13 - 80u);
            // R6 and R8 must survive every call below. They can, because the ARM calling
            // convention has callees keep R4-R11, which is also why this method saves them itself
            // on entry.
            ctx.R6 = ctx.R0;
            ctx.R0 = Loads.Word((ctx.R6) + 112u, 1208305669u);
            ctx.R8 = ctx.R0;
            // Loads the pointer stored at the fixed address 33797144 and compares the word at
            // offset 98808 of that block with R6. R1 keeps the block's base, so the no-match path
            // can read offset 98832 without loading the pointer again.
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word((ctx.R0), 411572360u);
            ctx.R2 = 98808u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R0 = Loads.Word((ctx.R0), 3506950407u);
            uint reg0 = (uint)(ctx.R0 - ctx.R6);
            ctx.Z = reg0 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // On a match, local 56 is set to 0. Later that value selects the word at R6+100
                // for AxResInitFile and the signed halfword at R8+4 for
                // GetPokemonOverworldPalette.
                ctx.R3 = 0u;
                Memory.Write32((ctx.R13 + 56u), ctx.R3);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_blk_0;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 2);
            // With no match, local 56 takes the byte at offset 98832. Any nonzero byte there later
            // selects the fixed value 421 for both GetSpriteData and GetPokemonOverworldPalette.
            ctx.R4 = 98832u;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R0 = Memory.Read8((ctx.R0), 1178617408u);
            Memory.Write32((ctx.R13 + 56u), ctx.R0);
        next_blk_0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
            // Keeps the address R8+200 in local 64 so the byte there can be read again later. If
            // that byte is 2, local 56 is forced to 1, whatever the previous step chose.
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 200u;
            ctx.R1 = Memory.Read8((ctx.R0), 688007426u);
            Memory.Write32((ctx.R13 + 64u), ctx.R0);
            uint reg1 = (uint)(ctx.R1 - 2u);
            ctx.Z = reg1 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R7 = 1u;
                Memory.Write32((ctx.R13 + 56u), ctx.R7);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 2, 4, 1, 2);
            // Sets up the addresses used by the change check: R9 = R6+106, local 72 = R6+107,
            // local 76 = R6+108, R5 = R6+109, R4 = R6+111, and local 68 = R6+35 (that is, 106
            // minus 71). Byte 107 mirrors byte 106 and byte 109 mirrors byte 108 once a reload has
            // copied them.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 107u;
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 106u;
            ctx.R2 = Memory.Read8((ctx.R0), 1183401609u);
            Memory.Write32((ctx.R13 + 72u), ctx.R0);
            ctx.R9 = ctx.R1;
            ctx.R5 = ctx.R6;
            ctx.R5 = ctx.R5 + 109u;
            ctx.R0 = ctx.R0 + 1u;
            Memory.Write32((ctx.R13 + 76u), ctx.R0);
            ctx.R4 = ctx.R6;
            ctx.R4 = ctx.R4 + 111u;
            ctx.R1 = ctx.R1 - 71u;
            Memory.Write32((ctx.R13 + 68u), ctx.R1);
            ctx.R3 = ctx.R9;
            ctx.R3 = Memory.Read8((ctx.R3), 3514159477u);
            uint reg2 = (uint)(ctx.R2 - ctx.R3);
            ctx.Z = reg2 == 0u;
            uint reg3, reg4, reg5, reg6, reg7, reg8, reg9, reg10, reg11, reg12, reg13, reg14, reg15, reg16, reg17, reg18, reg19, reg20, reg21, reg22, reg23, reg24, reg25, reg26;
            // If byte 107 differs from byte 106, this whole branch is skipped and control goes
            // straight to the reload. Otherwise the nested tests run and then the same bytes are
            // checked again.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                // The update block runs only when byte 109 also equals byte 108 and byte 111 is
                // zero. Any other case goes directly to the recheck, which finds the same mismatch
                // and reloads.
                ctx.R0 = Memory.Read8((ctx.R5), 2017425471u);
                ctx.R7 = Loads.Word((ctx.R13 + 76u), 1119371960u);
                ctx.R7 = Memory.Read8((ctx.R7), 3512717663u);
                reg3 = ctx.R0 - ctx.R7;
                ctx.Z = reg3 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8((ctx.R4), 3512521052u);
                    reg4 = ctx.R0;
                    ctx.Z = reg4 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Computes a gate R2 from the halfword at R6+40. If bit 13 is set, R0
                        // becomes 0; otherwise R0 is bit 15. R2 becomes 1 when R0 is 0. Examples:
                        // 0x2000 gives R2 = 1, 0x8000 gives R2 = 0, and 0 gives R2 = 1.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        ctx.R2 = 0u;
                        ctx.R1 = Loads.Halfword((ctx.R6 + 40u), 25166208u);
                        ctx.R0 = 128u;
                        ctx.R0 = (uint)(ctx.R0 << 6);
                        ctx.R0 = ctx.R0 & ctx.R1;
                        reg5 = ctx.R0;
                        ctx.Z = reg5 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto next_blk_1;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The halfword load zero-extends, so shifting right by 15 leaves exactly
                        // bit 15 as 0 or 1.
                        ctx.R0 = ctx.R1 >> 15;
                    next_blk_1:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        reg6 = ctx.R0;
                        ctx.Z = reg6 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 1u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 35u;
                        Memory.Write32((ctx.R13 + 68u), ctx.R0);
                        reg7 = ctx.R2;
                        ctx.Z = reg7 == 0u;
                        // When R2 is 0, the new-value logic is skipped. The recheck then finds
                        // bytes 106 to 111 unchanged and skips the reload on this pass.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Copies R6 into R0 with flag updates, adding zero, so N, Z, C and V
                            // end up as the guest instruction sets them. The same pattern appears
                            // before several later calls.
                            reg8 = ctx.R6;
                            reg9 = 0u;
                            reg10 = reg8 + reg9;
                            ctx.N = (int)reg10 < 0;
                            ctx.Z = reg10 == 0u;
                            ctx.C = reg10 < reg8;
                            ctx.V = (int)((reg8 ^ reg10) & (reg9 ^ reg10)) < 0;
                            ctx.R0 = reg10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Each call puts an odd return address in R14. After the callee, if
                            // Recomp.IsUnwinding is set, execution continues only when TryResumeAt
                            // accepts this site's address (the return address minus one).
                            // Otherwise the method returns at once without releasing its frame or
                            // restoring saved registers.
                            ctx.R14 = 134661577u;
                            Funcs.sub_806CEBC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661576u)) {
                                return;
                            }
                            // The low byte of the sub_806CEBC result stays in R3 as a fallback
                            // value. In this path, byte R6+33 is set to 1 unconditionally.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
                            ctx.R0 = (uint)(ctx.R0 << 24);
                            ctx.R3 = (uint)(ctx.R0 >> 24);
                            ctx.R1 = ctx.R6;
                            ctx.R1 = ctx.R1 + 33u;
                            ctx.R0 = 1u;
                            Memory.Write8((ctx.R1), (byte)(ctx.R0));
                            // Chooses R0, the candidate new value for byte 106. If the byte at
                            // R8+254 is not 99, that byte is used directly. If it is 99, a table
                            // lookup decides, and the value 99 itself means no change.
                            ctx.R1 = ctx.R8;
                            ctx.R1 = ctx.R1 + 254u;
                            ctx.R0 = Memory.Read8((ctx.R1), 3508588832u);
                            reg11 = ctx.R0 - 99u;
                            ctx.Z = reg11 == 0u;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // A value of byte 107 above 12 (unsigned) gives 99, so the table
                                // is only ever indexed with columns 0 to 12.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                                ctx.R1 = Loads.Word((ctx.R13 + 72u), 671885324u);
                                ctx.R0 = Memory.Read8((ctx.R1), 3625637914u);
                                reg12 = ctx.R0;
                                reg13 = 12u;
                                reg14 = reg12 - reg13;
                                ctx.Z = reg14 == 0u;
                                ctx.C = reg12 >= reg13;
                                if (ctx.C && !ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Picks the table row. If byte R8+192 is 1, the row is 2.
                                    // Otherwise R2 starts at 1 and drops to 0 when byte R6+35,
                                    // read through local 68, is 2 or less.
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                    ctx.R0 = ctx.R8;
                                    ctx.R0 = ctx.R0 + 192u;
                                    ctx.R0 = Memory.Read8((ctx.R0), 3506557185u);
                                    reg15 = ctx.R0 - 1u;
                                    ctx.Z = reg15 == 0u;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        ctx.R2 = 2u;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto next_blk_2;
                                    }
                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                    ctx.R2 = Loads.Word((ctx.R13 + 68u), 570499585u);
                                    ctx.R0 = Memory.Read8((ctx.R2), 671229954u);
                                    ctx.R2 = 1u;
                                    reg16 = ctx.R0;
                                    reg17 = 2u;
                                    reg18 = reg16 - reg17;
                                    ctx.Z = reg18 == 0u;
                                    ctx.C = reg16 >= reg17;
                                    if (ctx.C && !ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R2 = 0u;
                                    }
                                next_blk_2:
                                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 3, 2, 3);
                                    ctx.R1 = 135294664u;
                                    ctx.R0 = 13u;
                                    // The multiply cost depends on its operand, so
                                    // CPUTiming.Multiply is charged with R0 (13) before the
                                    // product is formed.
                                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                                    reg19 = ctx.R2 * ctx.R0;
                                    ctx.R0 = reg19;
                                    ctx.R7 = Loads.Word((ctx.R13 + 72u), 432019904u);
                                    ctx.R7 = Memory.Read8((ctx.R7), 406853696u);
                                    ctx.R0 = ctx.R0 + ctx.R7;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R0 = Memory.Read8((ctx.R0), 3506884870u);
                                    // A table value of 7 is replaced by the sub_806CEBC result
                                    // kept in R3. Every other value, including 99, passes through
                                    // unchanged.
                                    reg20 = ctx.R0 - 7u;
                                    ctx.Z = reg20 == 0u;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        goto next_blk_3;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R3;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto next_blk_3;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R0 = 99u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto next_blk_3;
                            }
                            // R1 still points at R8+254, so that byte is read again and used as
                            // the candidate value.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                            ctx.R0 = Memory.Read8((ctx.R1), 3491155990u);
                        next_blk_3:
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // A value of 99 keeps the current state. Any other value becomes the
                            // new byte 106, byte 108 takes the low three bits of byte 109, and
                            // byte 111 is set to 1. Since the recheck needs byte 111 to be zero,
                            // this forces the reload.
                            reg21 = ctx.R0 - 99u;
                            ctx.Z = reg21 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 4, 2, 2);
                                ctx.R1 = ctx.R9;
                                Memory.Write8((ctx.R1), (byte)(ctx.R0));
                                ctx.R1 = Memory.Read8((ctx.R5), 1074282504u);
                                ctx.R0 = 7u;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R2 = Loads.Word((ctx.R13 + 76u), 536944641u);
                                Memory.Write8((ctx.R2), (byte)(ctx.R0));
                                ctx.R0 = 1u;
                                Memory.Write8((ctx.R4), (byte)(ctx.R0));
                                ctx.R7 = ctx.R9;
                                ctx.R0 = Memory.Read8((ctx.R7), 3507081481u);
                                // When the new byte 106 is 6, byte R6+110 goes up by one. When its
                                // byte-truncated value reaches 16, byte 106 is overwritten with
                                // the sub_806CEBC result. A stored 255 wraps to 0 instead.
                                reg22 = ctx.R0 - 6u;
                                ctx.Z = reg22 == 0u;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
                                    ctx.R1 = ctx.R6;
                                    ctx.R1 = ctx.R1 + 110u;
                                    ctx.R0 = Memory.Read8((ctx.R1), 1879601160u);
                                    ctx.R0 = ctx.R0 + 1u;
                                    Memory.Write8((ctx.R1), (byte)(ctx.R0));
                                    ctx.R0 = (uint)(ctx.R0 << 24);
                                    ctx.R0 = (uint)(ctx.R0 >> 24);
                                    reg23 = ctx.R0 - 16u;
                                    ctx.Z = reg23 == 0u;
                                    if (!ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                        Memory.Write8((ctx.R7), (byte)(ctx.R3));
                                    }
                                }
                            }
                        }
                    }
                }
                // The recheck after the update. Only when 107 still equals 106, 109 equals 108 and
                // 111 is zero does control jump past the reload. In that case R10 is set to R6+40,
                // the address later given to RunAxAnimationFrame, sub_8005700 and
                // DoAxFrame_800558C.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                ctx.R1 = Loads.Word((ctx.R13 + 72u), 1179272778u);
                ctx.R0 = Memory.Read8((ctx.R1), 2014476306u);
                ctx.R2 = ctx.R9;
                ctx.R2 = Memory.Read8((ctx.R2), 3507147018u);
                reg24 = ctx.R0 - ctx.R2;
                ctx.Z = reg24 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                    ctx.R0 = Memory.Read8((ctx.R5), 2015066139u);
                    ctx.R3 = Loads.Word((ctx.R13 + 76u), 1117274776u);
                    ctx.R3 = Memory.Read8((ctx.R3), 3506819333u);
                    reg25 = ctx.R0 - ctx.R3;
                    ctx.Z = reg25 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8((ctx.R4), 431954367u);
                        ctx.R7 = 40u;
                        ctx.R7 = ctx.R7 + ctx.R6;
                        ctx.R10 = ctx.R7;
                        reg26 = ctx.R0;
                        ctx.Z = reg26 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto next_blk_5;
                        }
                    }
                }
            }
            // The reload path. It copies byte 106 into 107 and byte 108 into 109, so the next pass
            // sees them as equal, and clears byte 111. R10 briefly holds R6+108 so its byte can be
            // passed as R3.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 1, 7, 4, 5);
            ctx.R1 = ctx.R9;
            ctx.R0 = Memory.Read8((ctx.R1), 1880125456u);
            ctx.R2 = Loads.Word((ctx.R13 + 72u), 2601753363u);
            Memory.Write8((ctx.R2), (byte)(ctx.R0));
            ctx.R3 = Loads.Word((ctx.R13 + 76u), 2014869528u);
            ctx.R10 = ctx.R3;
            ctx.R0 = Memory.Read8((ctx.R3), 654321408u);
            Memory.Write8((ctx.R5), (byte)(ctx.R0));
            ctx.R7 = 0u;
            Memory.Write8((ctx.R4), (byte)(ctx.R7));
            // R7 starts as the signed halfword at R6+104. sub_808DA44 receives the signed halfword
            // at R8+4 in R0 and byte 106 in R1. A nonzero low byte in its result sets R7 to zero;
            // R7 is the first stacked argument of AxResInitFile.
            ctx.R0 = ctx.R6;
            uint reg27 = ctx.R0;
            uint reg28 = 104u;
            uint reg29 = reg27 + reg28;
            ctx.C = reg29 < reg27;
            ctx.V = (int)((reg27 ^ reg29) & (reg28 ^ reg29)) < 0;
            ctx.R0 = reg29;
            ctx.R1 = 0u;
            ctx.R7 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 587473668u);
            ctx.R2 = ctx.R8;
            uint reg30 = 4u;
            ctx.N = (int)reg30 < 0;
            ctx.Z = reg30 == 0u;
            ctx.R3 = reg30;
            ctx.R0 = Loads.SignedHalfword((ctx.R2 + ctx.R3), 2015459361u);
            ctx.R4 = ctx.R9;
            ctx.R1 = Memory.Read8((ctx.R4), 4191353298u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134661793u;
            Funcs.sub_808DA44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661792u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = (uint)(ctx.R0 << 24);
            uint reg31 = ctx.R0;
            ctx.Z = reg31 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R7 = 0u;
            }
            // Local 56 chooses the resource source. When it is zero, R1 is the word at R6+100, and
            // the third stacked word is local 56 itself, which is therefore 0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word((ctx.R13 + 56u), 3507736851u);
            uint reg32 = ctx.R0;
            uint reg33 = 0u;
            uint reg34 = reg32 - reg33;
            ctx.N = (int)reg34 < 0;
            ctx.Z = reg34 == 0u;
            ctx.C = reg32 >= reg33;
            ctx.V = (int)((reg32 ^ reg33) & (reg32 ^ reg34)) < 0;
            uint reg35, reg36, reg37;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134661811u;
                Funcs.Rand32Bit(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661810u)) {
                    return;
                }
                // Both AxResInitFile calls take R0 = R6+40, R2 = byte 106 and R3 = byte 108. They
                // also take three stacked words at R13, R13+4 and R13+8: R7, the low two bits of
                // Rand32Bit (0 to 3), and 0. These words must be written before the call, because
                // they are the callee's fifth to seventh arguments.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 0, 3, 4, 3);
                ctx.R4 = 3u;
                ctx.R4 = ctx.R4 & ctx.R0;
                ctx.R5 = ctx.R6;
                ctx.R5 = ctx.R5 + 40u;
                ctx.R1 = Loads.Word((ctx.R6 + 100u), 2015000602u);
                ctx.R3 = ctx.R9;
                ctx.R2 = Memory.Read8((ctx.R3), 2013493251u);
                // R10 still holds R6+108 from the reload step, so this reads byte 108 into R3.
                ctx.R0 = ctx.R10;
                ctx.R3 = Memory.Read8((ctx.R0), 2483131393u);
                Memory.Write32((ctx.R13), ctx.R7);
                Memory.Write32((ctx.R13 + 4u), ctx.R4);
                ctx.R4 = Loads.Word((ctx.R13 + 56u), 472390696u);
                Memory.Write32((ctx.R13 + 8u), ctx.R4);
                reg35 = ctx.R5;
                reg36 = 0u;
                reg37 = reg35 + reg36;
                ctx.N = (int)reg37 < 0;
                ctx.Z = reg37 == 0u;
                ctx.C = reg37 < reg35;
                ctx.V = (int)((reg35 ^ reg37) & (reg36 ^ reg37)) < 0;
                ctx.R0 = reg37;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134661843u;
                Funcs.AxResInitFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661842u)) {
                    return;
                }
                // After the call, R10 becomes R6+40 (the R0 passed in) for the calls that follow.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R10 = ctx.R5;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_blk_4;
            }
            // When local 56 is nonzero, R1 is instead the value GetSpriteData returns for 421.
            // That value is kept in R5 across the Rand32Bit call, because R0 to R3 may be
            // overwritten.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 421u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134661853u;
            Funcs.GetSpriteData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661852u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint reg38 = ctx.R0;
            uint reg39 = 0u;
            uint reg40 = reg38 + reg39;
            ctx.N = (int)reg40 < 0;
            ctx.Z = reg40 == 0u;
            ctx.C = reg40 < reg38;
            ctx.V = (int)((reg38 ^ reg40) & (reg39 ^ reg40)) < 0;
            ctx.R5 = reg40;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134661859u;
            Funcs.Rand32Bit(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661858u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 2, 4, 1);
            ctx.R1 = 3u;
            ctx.R1 = ctx.R1 & ctx.R0;
            ctx.R4 = ctx.R6;
            ctx.R4 = ctx.R4 + 40u;
            ctx.R0 = ctx.R9;
            ctx.R2 = Memory.Read8((ctx.R0), 2013493251u);
            ctx.R0 = Loads.Word((ctx.R13 + 76u), 2533398272u);
            ctx.R3 = Memory.Read8((ctx.R0), 2432798977u);
            Memory.Write32((ctx.R13), ctx.R7);
            Memory.Write32((ctx.R13 + 4u), ctx.R1);
            ctx.R1 = 0u;
            Memory.Write32((ctx.R13 + 8u), ctx.R1);
            ctx.R0 = ctx.R4;
            uint reg41 = ctx.R5;
            uint reg42 = 0u;
            uint reg43 = reg41 + reg42;
            ctx.N = (int)reg43 < 0;
            ctx.Z = reg43 == 0u;
            ctx.C = reg43 < reg41;
            ctx.V = (int)((reg41 ^ reg43) & (reg42 ^ reg43)) < 0;
            ctx.R1 = reg43;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134661891u;
            Funcs.AxResInitFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661890u)) {
                return;
            }
            // Both reload paths leave R10 = R6+40, the same value the no-reload path set.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R10 = ctx.R4;
        next_blk_4:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R2 = ctx.R9;
            ctx.R0 = Memory.Read8((ctx.R2), 3489910787u);
            uint reg44 = ctx.R0 - 6u;
            ctx.Z = reg44 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 + 110u;
                ctx.R0 = 0u;
                Memory.Write8((ctx.R1), (byte)(ctx.R0));
            }
        next_blk_5:
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word((ctx.R0), 415766728u);
            ctx.R3 = 79212u;
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R0 = Memory.Read8((ctx.R0), 3492859952u);
            uint reg45 = ctx.R0;
            ctx.Z = reg45 == 0u;
            uint reg46, reg47, reg48, reg49, reg50, reg51, reg52, reg53, reg54, reg55, reg56, reg57;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // When the global byte is nonzero and byte 107 is 7, GetMovementType is called on
                // the signed halfword at R8+4. Its low byte must be 2, or no step runs.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R4 = Loads.Word((ctx.R13 + 72u), 671557639u);
                ctx.R0 = Memory.Read8((ctx.R4), 3507015944u);
                reg46 = ctx.R0;
                reg47 = 7u;
                reg48 = reg46 - reg47;
                ctx.Z = reg48 == 0u;
                ctx.C = reg46 >= reg47;
                ctx.V = (int)((reg46 ^ reg47) & (reg46 ^ reg48)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    ctx.R7 = ctx.R8;
                    reg49 = 4u;
                    ctx.N = (int)reg49 < 0;
                    ctx.Z = reg49 == 0u;
                    ctx.R1 = reg49;
                    ctx.R0 = Loads.SignedHalfword((ctx.R7 + ctx.R1), 4193319408u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134661941u;
                    Funcs.GetMovementType(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661940u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = (uint)(ctx.R0 << 24);
                    ctx.R0 = (uint)(ctx.R0 >> 24);
                    reg50 = ctx.R0 - 2u;
                    ctx.Z = reg50 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto next_blk_7;
                    }
                }
                // Step count in this branch: byte R8+348 zero gives one step. If it is nonzero and
                // byte R8+352 is nonzero, no step runs. If it is nonzero and 352 is zero, three
                // steps run when byte R8+351 is nonzero, else one.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = 174u;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R0 = Memory.Read8((ctx.R0), 3490762768u);
                reg51 = ctx.R0;
                reg52 = 0u;
                reg53 = reg51 - reg52;
                ctx.N = (int)reg53 < 0;
                ctx.Z = reg53 == 0u;
                ctx.C = reg51 >= reg52;
                ctx.V = (int)((reg51 ^ reg52) & (reg51 ^ reg53)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = 176u;
                    ctx.R0 = (uint)(ctx.R0 << 1);
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Memory.Read8((ctx.R0), 3511079238u);
                    reg54 = ctx.R0;
                    ctx.Z = reg54 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto next_blk_7;
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 = 351u;
                    ctx.R0 = ctx.R0 + ctx.R8;
                    ctx.R0 = Memory.Read8((ctx.R0), 3490041861u);
                    reg55 = ctx.R0;
                    reg56 = 0u;
                    reg57 = reg55 - reg56;
                    ctx.N = (int)reg57 < 0;
                    ctx.Z = reg57 == 0u;
                    ctx.C = reg55 >= reg56;
                    ctx.V = (int)((reg55 ^ reg56) & (reg55 ^ reg57)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134661989u;
                        // Each RunAxAnimationFrame call reloads R0 from R10, because R0 may come
                        // back changed from the previous call.
                        Funcs.RunAxAnimationFrame(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661988u)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134661995u;
                        Funcs.RunAxAnimationFrame(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134661994u)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134662001u;
                Funcs.RunAxAnimationFrame(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662000u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_blk_7;
            }
            // When the global byte is zero, byte R8+176 equal to 1 or 6 runs no step. R1 still
            // holds the global block's base from the load above, so offsets 1644 and 114783 are
            // read from it next.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 176u;
            ctx.R0 = Memory.Read8((ctx.R0), 3492401193u);
            uint reg58 = ctx.R0 - 1u;
            ctx.Z = reg58 == 0u;
            uint reg59, reg60, reg61, reg62, reg63, reg64, reg65, reg66, reg67, reg68, reg69, reg70;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                reg59 = ctx.R0 - 6u;
                ctx.Z = reg59 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // When the byte at offset 1644 is nonzero and the byte at offset 114783 is
                    // zero, two steps run here and one more at the shared final step: three in
                    // all.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R2 = 1644u;
                    ctx.R0 = ctx.R1 + ctx.R2;
                    ctx.R0 = Memory.Read8((ctx.R0), 3490697231u);
                    reg60 = ctx.R0;
                    ctx.Z = reg60 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R3 = 114783u;
                        ctx.R0 = ctx.R1 + ctx.R3;
                        ctx.R0 = Memory.Read8((ctx.R0), 3507147018u);
                        reg61 = ctx.R0;
                        reg62 = 0u;
                        reg63 = reg61 - reg62;
                        ctx.N = (int)reg63 < 0;
                        ctx.Z = reg63 == 0u;
                        ctx.C = reg61 >= reg62;
                        ctx.V = (int)((reg61 ^ reg62) & (reg61 ^ reg63)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134662061u;
                            Funcs.RunAxAnimationFrame(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662060u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R10;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134662067u;
                            Funcs.RunAxAnimationFrame(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662066u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto next_blk_6;
                        }
                    }
                    // Otherwise byte 107 decides. Values other than 0 and 7 go to the single final
                    // step. For 0 or 7, the word at offset 260 of the structure at R6+112 is
                    // tested, and a signed value above 1 adds one step first.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R4 = Loads.Word((ctx.R13 + 72u), 671098880u);
                    ctx.R0 = Memory.Read8((ctx.R4), 3489779713u);
                    reg64 = ctx.R0;
                    ctx.Z = reg64 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        reg65 = ctx.R0;
                        reg66 = 7u;
                        reg67 = reg65 - reg66;
                        ctx.N = (int)reg67 < 0;
                        ctx.Z = reg67 == 0u;
                        ctx.C = reg65 >= reg66;
                        ctx.V = (int)((reg65 ^ reg66) & (reg65 ^ reg67)) < 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto next_blk_6;
                        }
                    }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word((ctx.R6 + 112u), 8323199u);
                    ctx.R7 = 130u;
                    ctx.R7 = (uint)(ctx.R7 << 1);
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R0 = Loads.Word((ctx.R0), 3707952386u);
                    reg68 = ctx.R0;
                    reg69 = 1u;
                    reg70 = reg68 - reg69;
                    ctx.N = (int)reg70 < 0;
                    ctx.Z = reg70 == 0u;
                    ctx.C = reg68 >= reg69;
                    ctx.V = (int)((reg68 ^ reg69) & (reg68 ^ reg70)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R10;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134662109u;
                        Funcs.RunAxAnimationFrame(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662108u)) {
                            return;
                        }
                    }
                // The shared final step. Every path through this branch reaches it unless it was
                // excluded at the start by byte R8+176.
                next_blk_6:
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R10;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134662115u;
                    Funcs.RunAxAnimationFrame(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662114u)) {
                        return;
                    }
                }
            }
        next_blk_7:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Compares the words at R6+12 and R6+16 with their copies at R6+20 and R6+24 from the
            // previous pass. If both pairs match, byte R6+35 goes up by one and stops at 10. If
            // either differs, it is reset to 0. Example: 9 becomes 10, and 10 stays 10.
            ctx.R1 = Loads.Word((ctx.R6 + 12u), 1115767425u);
            ctx.R0 = Loads.Word((ctx.R6 + 20u), 3507147018u);
            uint reg71 = ctx.R1 - ctx.R0;
            ctx.Z = reg71 == 0u;
            uint reg72, reg73, reg74, reg75;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = Loads.Word((ctx.R6 + 16u), 1115767425u);
                ctx.R0 = Loads.Word((ctx.R6 + 24u), 3506884870u);
                reg72 = ctx.R1 - ctx.R0;
                ctx.Z = reg72 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Loads.Word((ctx.R13 + 68u), 671688713u);
                    ctx.R0 = Memory.Read8((ctx.R1), 3624261637u);
                    reg73 = ctx.R0;
                    reg74 = 9u;
                    reg75 = reg73 - reg74;
                    ctx.Z = reg75 == 0u;
                    ctx.C = reg73 >= reg74;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto next_blk_8;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    ctx.R0 = ctx.R0 + 1u;
                    Memory.Write8((ctx.R1), (byte)(ctx.R0));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_8;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 1, 1);
            ctx.R0 = 0u;
            ctx.R2 = Loads.Word((ctx.R13 + 68u), 1760585968u);
            Memory.Write8((ctx.R2), (byte)(ctx.R0));
        next_blk_8:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 3, 1);
            // Copies the current words at R6+12 and R6+16 into R6+20 and R6+24, so the next pass
            // compares against them. This happens only after the comparison above.
            ctx.R0 = Loads.Word((ctx.R6 + 12u), 1764911410u);
            Memory.Write32((ctx.R6 + 20u), ctx.R0);
            ctx.R2 = Loads.Word((ctx.R6 + 16u), 671098880u);
            Memory.Write32((ctx.R6 + 24u), ctx.R2);
            // Signed division by 256, rounding toward zero: a negative value gets 255 added before
            // the arithmetic shift right by 8. Example: -300 gives -45 >> 8 = -1, where a plain
            // shift would give -2. The same pattern is used several times below.
            uint reg76 = ctx.R0;
            uint reg77 = 0u;
            uint reg78 = reg76 - reg77;
            ctx.N = (int)reg78 < 0;
            ctx.V = (int)((reg76 ^ reg77) & (reg76 ^ reg78)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(9, 3, 4, 3, 3);
            // Local 44 = word R6+12 divided by 256, minus the signed halfword at offset 98800 of
            // the global block.
            ctx.R1 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = 33797144u;
            ctx.R3 = Loads.Word((ctx.R0), 421009688u);
            ctx.R4 = 98800u;
            ctx.R0 = ctx.R3 + ctx.R4;
            ctx.R7 = 0u;
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R7), 2433454347u);
            ctx.R1 = ctx.R1 - ctx.R0;
            Memory.Write32((ctx.R13 + 44u), ctx.R1);
            // Local 48 = (word R6+16 minus word R6+28 minus the word at R8+372) divided by 256,
            // minus the signed halfword at offset 98802. R3 keeps that halfword for the next
            // value.
            ctx.R0 = Loads.Word((ctx.R6 + 28u), 565846458u);
            ctx.R0 = ctx.R2 - ctx.R0;
            ctx.R1 = 186u;
            ctx.R1 = (uint)(ctx.R1 << 1);
            ctx.R1 = ctx.R1 + ctx.R8;
            ctx.R1 = Loads.Word((ctx.R1), 671098880u);
            ctx.R0 = ctx.R0 - ctx.R1;
            uint reg79 = ctx.R0;
            uint reg80 = 0u;
            uint reg81 = reg79 - reg80;
            ctx.N = (int)reg81 < 0;
            ctx.V = (int)((reg79 ^ reg80) & (reg79 ^ reg81)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 3, 0, 2);
            ctx.R1 = (uint)((int)ctx.R0 >> 8);
            ctx.R4 = 98802u;
            ctx.R0 = ctx.R3 + ctx.R4;
            ctx.R7 = 0u;
            ctx.R3 = Loads.SignedHalfword((ctx.R0 + ctx.R7), 2433519884u);
            ctx.R1 = ctx.R1 - ctx.R3;
            Memory.Write32((ctx.R13 + 48u), ctx.R1);
            // R9 = word R6+16 divided by 256, minus the same halfword. It is then halved, rounding
            // toward zero, by adding its sign bit before the arithmetic shift. Example: -5 gives
            // (-5 + 1) >> 1 = -2.
            ctx.R0 = ctx.R2;
            uint reg82 = ctx.R0;
            uint reg83 = 0u;
            uint reg84 = reg82 - reg83;
            ctx.N = (int)reg84 < 0;
            ctx.V = (int)((reg82 ^ reg83) & (reg82 ^ reg84)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 0, 1, 0, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R0 = ctx.R0 - ctx.R3;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R0 >> 31;
            ctx.R0 = ctx.R0 + ctx.R9;
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            ctx.R9 = ctx.R0;
            // When the byte at R8+342 is zero, R9 is lowered by one more, by adding the two's
            // complement of 1.
            ctx.R0 = 171u;
            ctx.R0 = (uint)(ctx.R0 << 1);
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R0), 3506622722u);
            uint reg85 = ctx.R0;
            ctx.Z = reg85 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.R0 = 0u - ctx.R0;
                ctx.R9 = ctx.R9 + ctx.R0;
            }
            // Local 52 decides whether the later shadow, palette and frame work runs. When byte
            // R8+348 is zero, it is the low byte of sub_8042768(R6).
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 174u;
            ctx.R0 = (uint)(ctx.R0 << 1);
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R0), 3507343629u);
            uint reg86 = ctx.R0;
            ctx.Z = reg86 == 0u;
            uint reg87, reg88, reg89;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                reg87 = ctx.R6;
                reg88 = 0u;
                reg89 = reg87 + reg88;
                ctx.N = (int)reg89 < 0;
                ctx.Z = reg89 == 0u;
                ctx.C = reg89 < reg87;
                ctx.V = (int)((reg87 ^ reg89) & (reg88 ^ reg89)) < 0;
                ctx.R0 = reg89;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134662275u;
                Funcs.sub_8042768(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662274u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.R0 = (uint)(ctx.R0 >> 24);
                Memory.Write32((ctx.R13 + 52u), ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_blk_10;
            }
            // When byte R8+348 is nonzero and byte R8+349 is nonzero, local 44 moves by one: up
            // when bit 2 of the word at the fixed address 33746380 is set, down when it is clear.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = 349u;
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R0), 3490828305u);
            uint reg90 = ctx.R0;
            ctx.Z = reg90 == 0u;
            uint reg91;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 33746380u;
                ctx.R0 = Loads.Word((ctx.R0), 1074282504u);
                ctx.R1 = 4u;
                ctx.R0 = ctx.R0 & ctx.R1;
                reg91 = ctx.R0;
                ctx.Z = reg91 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                    ctx.R1 = Loads.Word((ctx.R13 + 44u), 2433454347u);
                    ctx.R1 = ctx.R1 + 1u;
                    Memory.Write32((ctx.R13 + 44u), ctx.R1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_9;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 0, 1);
                ctx.R2 = Loads.Word((ctx.R13 + 44u), 2450231819u);
                ctx.R2 = ctx.R2 - 1u;
                Memory.Write32((ctx.R13 + 44u), ctx.R2);
            }
        next_blk_9:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = 0u;
            ctx.R0 = 175u;
            ctx.R0 = (uint)(ctx.R0 << 1);
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R0), 3506491648u);
            uint reg92 = ctx.R0;
            ctx.Z = reg92 == 0u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32((ctx.R13 + 52u), ctx.R1);
        next_blk_10:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word((ctx.R6 + 12u), 3657488896u);
            uint reg93 = ctx.R0;
            uint reg94 = 0u;
            uint reg95 = reg93 - reg94;
            ctx.N = (int)reg95 < 0;
            ctx.V = (int)((reg93 ^ reg94) & (reg93 ^ reg95)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(9, 2, 3, 3, 2);
            ctx.R0 = (uint)(ctx.R0 << 8);
            ctx.R0 = (uint)(ctx.R0 >> 16);
            ctx.R1 = 4294901760u;
            ctx.R2 = Loads.Word((ctx.R13 + 40u), 1124221698u);
            ctx.R2 = ctx.R2 & ctx.R1;
            ctx.R2 = ctx.R2 | ctx.R0;
            Memory.Write32((ctx.R13 + 40u), ctx.R2);
            // The high half takes the same quotient of (word R6+16 minus word R6+28 minus the word
            // at R8+372), shifted up 16 bits, while mask 65535 keeps the low half. C takes bit 16
            // of the value before the shift, as the guest shift leaves it.
            ctx.R1 = Loads.Word((ctx.R6 + 16u), 436804105u);
            ctx.R0 = Loads.Word((ctx.R6 + 28u), 632956346u);
            ctx.R1 = ctx.R1 - ctx.R0;
            ctx.R5 = 186u;
            ctx.R5 = (uint)(ctx.R5 << 1);
            ctx.R5 = ctx.R5 + ctx.R8;
            ctx.R0 = Loads.Word((ctx.R5), 671098880u);
            ctx.R0 = ctx.R1 - ctx.R0;
            uint reg96 = ctx.R0;
            uint reg97 = 0u;
            uint reg98 = reg96 - reg97;
            ctx.N = (int)reg98 < 0;
            ctx.V = (int)((reg96 ^ reg97) & (reg96 ^ reg98)) < 0;
            uint reg99, reg100, reg101;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                reg99 = ctx.R0;
                reg100 = 255u;
                reg101 = reg99 + reg100;
                ctx.V = (int)((reg99 ^ reg101) & (reg100 ^ reg101)) < 0;
                ctx.R0 = reg101;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 2, 0, 1);
            ctx.R0 = (uint)(ctx.R0 << 8);
            ctx.R0 = (uint)(ctx.R0 >> 16);
            uint reg102 = ctx.R0 << 16;
            ctx.C = (ctx.R0 & 0x10000u) != 0;
            ctx.R0 = reg102;
            ctx.R1 = 65535u;
            ctx.R2 = ctx.R2 & ctx.R1;
            uint reg103 = ctx.R2 | ctx.R0;
            ctx.N = (int)reg103 < 0;
            ctx.Z = reg103 == 0u;
            ctx.R2 = reg103;
            Memory.Write32((ctx.R13 + 40u), ctx.R2);
            // sub_8005700 receives the frame address R13+12 and R10. That same address is then
            // passed to UpdateDungeonPokemonSprite2 in R2.
            ctx.R0 = ctx.R13 + 12u;
            ctx.R1 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662427u;
            Funcs.sub_8005700(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662426u)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 2, 3, 2, 3);
            // UpdateDungeonPokemonSprite2 receives the word at R8+152, the address of local 40,
            // R13+12, and the byte at offset 98824 of the global block. R4 keeps the address
            // R8+152 so the word can be reloaded after EntityGetStatusSprites.
            ctx.R4 = ctx.R8;
            ctx.R4 = ctx.R4 + 152u;
            ctx.R0 = Loads.Word((ctx.R4), 1243564575u);
            ctx.R1 = ctx.R13 + 40u;
            ctx.R2 = 33797144u;
            ctx.R2 = Loads.Word((ctx.R2), 416422098u);
            ctx.R3 = 98824u;
            uint reg104 = ctx.R2;
            uint reg105 = ctx.R3;
            uint reg106 = reg104 + reg105;
            ctx.N = (int)reg106 < 0;
            ctx.Z = reg106 == 0u;
            ctx.C = reg106 < reg104;
            ctx.V = (int)((reg104 ^ reg106) & (reg105 ^ reg106)) < 0;
            ctx.R2 = reg106;
            ctx.R3 = Memory.Read8((ctx.R2), 4154718115u);
            ctx.R2 = ctx.R13 + 12u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662451u;
            Funcs.UpdateDungeonPokemonSprite2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662450u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint reg107 = ctx.R6;
            uint reg108 = 0u;
            uint reg109 = reg107 + reg108;
            ctx.N = (int)reg109 < 0;
            ctx.Z = reg109 == 0u;
            ctx.C = reg109 < reg107;
            ctx.V = (int)((reg107 ^ reg109) & (reg108 ^ reg109)) < 0;
            ctx.R0 = reg109;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662457u;
            Funcs.EntityGetStatusSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662456u)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 3, 0, 3);
            // R3 for UpdateDungeonPokemonSprite is 0 unless local 52 is set. In that case it is 1
            // when byte R8+332 is nonzero, because (0 - b) | b has bit 31 set for any nonzero b.
            // Example: b = 5 gives 1, b = 0 gives 0.
            ctx.R2 = ctx.R0;
            ctx.R4 = Loads.Word((ctx.R4), 553918724u);
            ctx.R0 = ctx.R8;
            ctx.R1 = 4u;
            ctx.R7 = Loads.SignedHalfword((ctx.R0 + ctx.R1), 2551027725u);
            ctx.R3 = 0u;
            ctx.R0 = Loads.Word((ctx.R13 + 52u), 3490107398u);
            uint reg110 = ctx.R0;
            ctx.Z = reg110 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = 166u;
                ctx.R0 = (uint)(ctx.R0 << 1);
                ctx.R0 = ctx.R0 + ctx.R8;
                ctx.R1 = Memory.Read8((ctx.R0), 1124614920u);
                ctx.R0 = 0u - ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R1;
                ctx.R3 = ctx.R0 >> 31;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // UpdateDungeonPokemonSprite takes the reloaded word at R8+152 in R0, the signed
            // halfword at R8+4 in R1, and the EntityGetStatusSprites result in R2.
            ctx.R0 = ctx.R4;
            uint reg111 = ctx.R7;
            uint reg112 = 0u;
            uint reg113 = reg111 + reg112;
            ctx.N = (int)reg113 < 0;
            ctx.Z = reg113 == 0u;
            ctx.C = reg113 < reg111;
            ctx.V = (int)((reg111 ^ reg113) & (reg112 ^ reg113)) < 0;
            ctx.R1 = reg113;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662497u;
            Funcs.UpdateDungeonPokemonSprite(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662496u)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint reg114 = ctx.R6;
            uint reg115 = 0u;
            uint reg116 = reg114 + reg115;
            ctx.N = (int)reg116 < 0;
            ctx.Z = reg116 == 0u;
            ctx.C = reg116 < reg114;
            ctx.V = (int)((reg114 ^ reg116) & (reg115 ^ reg116)) < 0;
            ctx.R0 = reg116;
            // sub_8042EC8 receives R6 and the R9 value computed above, including the halving and
            // the optional minus one.
            ctx.R1 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662505u;
            Funcs.sub_8042EC8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662504u)) {
                return;
            }
            // When byte R8+348 is zero, the word at R8+372 (address in R5) moves toward a bound.
            // If byte R8+255 is 1, it rises by 2048 unless it is already above 51199, and it is
            // capped at 51200. Otherwise it falls by 3072 and is floored at 0. Examples: 50000
            // becomes 51200, 2000 becomes 0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = 174u;
            ctx.R0 = (uint)(ctx.R0 << 1);
            ctx.R0 = ctx.R0 + ctx.R8;
            ctx.R1 = Memory.Read8((ctx.R0), 3508719906u);
            uint reg117 = ctx.R1;
            ctx.Z = reg117 == 0u;
            uint reg118, reg119, reg120, reg121, reg122, reg123, reg124, reg125, reg126, reg127;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 255u;
                ctx.R0 = Memory.Read8((ctx.R0), 3507933462u);
                reg118 = ctx.R0 - 1u;
                ctx.Z = reg118 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    ctx.R1 = Loads.Word((ctx.R5), 1115767425u);
                    ctx.R0 = 51199u;
                    reg119 = ctx.R1;
                    reg120 = ctx.R0;
                    reg121 = reg119 - reg120;
                    ctx.N = (int)reg121 < 0;
                    ctx.Z = reg121 == 0u;
                    ctx.V = (int)((reg119 ^ reg120) & (reg119 ^ reg121)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto next_blk_12;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                    ctx.R2 = 128u;
                    ctx.R2 = (uint)(ctx.R2 << 4);
                    ctx.R0 = ctx.R1 + ctx.R2;
                    Memory.Write32((ctx.R5), ctx.R0);
                    ctx.R1 = 200u;
                    ctx.R1 = (uint)(ctx.R1 << 8);
                    reg122 = ctx.R0;
                    reg123 = ctx.R1;
                    reg124 = reg122 - reg123;
                    ctx.N = (int)reg124 < 0;
                    ctx.Z = reg124 == 0u;
                    ctx.V = (int)((reg122 ^ reg123) & (reg122 ^ reg124)) < 0;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto next_blk_12;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_11;
                }
                // 4294964224 is -3072 as a 32-bit value. A negative result is replaced by R1,
                // which is 0 here, because this path runs only when the byte at R8+348 read into
                // R1 was zero.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                ctx.R0 = Loads.Word((ctx.R5), 415242432u);
                ctx.R3 = 4294964224u;
                ctx.R0 = ctx.R0 + ctx.R3;
                Memory.Write32((ctx.R5), ctx.R0);
                reg125 = ctx.R0;
                reg126 = 0u;
                reg127 = reg125 - reg126;
                ctx.N = (int)reg127 < 0;
                ctx.V = (int)((reg125 ^ reg126) & (reg125 ^ reg127)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_12;
                }
            next_blk_11:
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32((ctx.R5), ctx.R1);
            }
        next_blk_12:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // If local 52 is zero, everything below is skipped and control goes straight to the
            // epilogue.
            ctx.R4 = Loads.Word((ctx.R13 + 52u), 3506491648u);
            uint reg128 = ctx.R4;
            uint reg129 = 0u;
            uint reg130 = reg128 - reg129;
            ctx.N = (int)reg130 < 0;
            ctx.Z = reg130 == 0u;
            ctx.C = reg128 >= reg129;
            ctx.V = (int)((reg128 ^ reg129) & (reg128 ^ reg130)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto next_blk_20;
            }
            // R7 keeps the low byte of GetEntityShadowIndex(R6). It selects a 12-byte row in the
            // table used before AddSprite, and the value 6 disables that sprite.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R4 = 0u;
            uint reg131 = ctx.R6;
            uint reg132 = 0u;
            uint reg133 = reg131 + reg132;
            ctx.N = (int)reg133 < 0;
            ctx.Z = reg133 == 0u;
            ctx.C = reg133 < reg131;
            ctx.V = (int)((reg131 ^ reg133) & (reg132 ^ reg133)) < 0;
            ctx.R0 = reg133;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134662603u;
            Funcs.GetEntityShadowIndex(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662602u)) {
                return;
            }
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(9, 5, 4, 9, 3);
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R7 = (uint)(ctx.R0 >> 24);
            // Fills six halfwords at R13+28: 62463, 65535, 62463, 0, 0, and the byte at offset
            // 98824 of the global block shifted left by 10. R5 keeps R13+28, which becomes the
            // second stacked argument to DoAxFrame_800558C.
            ctx.R1 = ctx.R13 + 28u;
            ctx.R2 = 62463u;
            Memory.Write16((ctx.R1), (ushort)(ctx.R2));
            ctx.R0 = 65535u;
            Memory.Write16((ctx.R1 + 2u), (ushort)(ctx.R0));
            Memory.Write16((ctx.R1 + 4u), (ushort)(ctx.R2));
            Memory.Write16((ctx.R1 + 6u), (ushort)(ctx.R4));
            Memory.Write16((ctx.R1 + 8u), (ushort)(ctx.R4));
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word((ctx.R0), 411048064u);
            ctx.R2 = 98824u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8((ctx.R0), 2169012552u);
            ctx.R0 = (uint)(ctx.R0 << 10);
            Memory.Write16((ctx.R1 + 10u), (ushort)(ctx.R0));
            ctx.R3 = ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R3 + 6u), 671098880u);
            ctx.R5 = ctx.R1;
            uint reg134 = ctx.R0;
            ctx.Z = reg134 == 0u;
            uint reg135, reg136, reg137;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R4 (cleared above) becomes 1 when byte R8+6 is nonzero and the halfword at R8+4
                // is 417 or 418. Adding 4294966879 subtracts 417, and the 16-bit result is at most
                // 1 only for those two values. Example: 416 gives 65535.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R1 = 4294966879u;
                ctx.R0 = ctx.R1;
                ctx.R2 = Loads.Halfword((ctx.R3 + 4u), 67109888u);
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = (uint)(ctx.R0 << 16);
                ctx.R0 = (uint)(ctx.R0 >> 16);
                reg135 = ctx.R0;
                reg136 = 2u;
                reg137 = reg135 - reg136;
                ctx.Z = reg137 == 0u;
                ctx.C = reg135 >= reg136;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                }
            }
            // R4 also becomes 1 when byte R8+228 is 1 and the byte at offset 98831 of the global
            // block is 0.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 228u;
            ctx.R0 = Memory.Read8((ctx.R0), 3506950407u);
            uint reg138 = ctx.R0 - 1u;
            ctx.Z = reg138 == 0u;
            uint reg139;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word((ctx.R0), 415242432u);
                ctx.R3 = 98831u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Memory.Read8((ctx.R0), 3506491648u);
                reg139 = ctx.R0;
                ctx.Z = reg139 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R4 = 1u;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint reg140 = ctx.R4;
            ctx.Z = reg140 == 0u;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // When R4 is set, 1024 (bit 10) is ORed into the fourth halfword at R13+34, which
                // was just written as 0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R1 = Loads.Halfword((ctx.R5 + 6u), 14942436u);
                ctx.R4 = 128u;
                ctx.R4 = (uint)(ctx.R4 << 3);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 | ctx.R1;
                Memory.Write16((ctx.R5 + 6u), (ushort)(ctx.R0));
            }
            // Local 60 chooses the row block (0 or 1) for the AddSprite table. It becomes 1 when
            // any of these holds: byte R8+6 is zero, the byte at R8+200 (read through local 64) is
            // 2, byte R8+64 is 74 or 71, or byte R8+164 is 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            ctx.R0 = 0u;
            Memory.Write32((ctx.R13 + 60u), ctx.R0);
            ctx.R1 = ctx.R8;
            ctx.R0 = Memory.Read8((ctx.R1 + 6u), 3489910787u);
            uint reg141 = ctx.R0;
            ctx.Z = reg141 == 0u;
            uint reg142;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R2 = Loads.Word((ctx.R13 + 64u), 671229954u);
                ctx.R0 = Memory.Read8((ctx.R2), 3506557185u);
                reg142 = ctx.R0 - 2u;
                ctx.Z = reg142 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_13;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R3 = 1u;
            Memory.Write32((ctx.R13 + 60u), ctx.R3);
        next_blk_13:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 64u;
            ctx.R0 = Memory.Read8((ctx.R0), 3489779713u);
            uint reg143 = ctx.R0 - 74u;
            ctx.Z = reg143 == 0u;
            uint reg144;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                reg144 = ctx.R0 - 71u;
                ctx.Z = reg144 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_14;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto next_blk_15;
        next_blk_14:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
        next_blk_15:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint reg145 = ctx.R0;
            ctx.Z = reg145 == 0u;
            uint reg146;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 164u;
                ctx.R0 = Memory.Read8((ctx.R0), 3506557185u);
                reg146 = ctx.R0 - 1u;
                ctx.Z = reg146 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_16;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R4 = 1u;
            Memory.Write32((ctx.R13 + 60u), ctx.R4);
        next_blk_16:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 + 255u;
            ctx.R0 = Memory.Read8((ctx.R0), 3493843007u);
            uint reg147 = ctx.R0 - 2u;
            ctx.Z = reg147 == 0u;
            uint reg148, reg149, reg150, reg151, reg152, reg153, reg154, reg155, reg156, reg157, reg158, reg159, reg160, reg161;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // When byte R8+176 is 6 or 2, or byte R8+172 is 4, local 44 gains bit 1 of the
                // word at 33746380, so it moves by 0 or 2.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + 176u;
                ctx.R1 = Memory.Read8((ctx.R0), 3490041861u);
                reg148 = ctx.R1 - 6u;
                ctx.Z = reg148 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R0 - 4u;
                    ctx.R0 = Memory.Read8((ctx.R0), 3489779713u);
                    reg149 = ctx.R0 - 4u;
                    ctx.Z = reg149 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        reg150 = ctx.R1 - 2u;
                        ctx.Z = reg150 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto next_blk_17;
                        }
                    }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 2, 1, 2);
                ctx.R0 = 33746380u;
                ctx.R0 = Loads.Word((ctx.R0), 1074282504u);
                ctx.R1 = 2u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = Loads.Word((ctx.R13 + 44u), 2433454347u);
                ctx.R1 = ctx.R1 + ctx.R0;
                Memory.Write32((ctx.R13 + 44u), ctx.R1);
            next_blk_17:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R2 = Loads.Word((ctx.R13 + 56u), 3490041861u);
                reg151 = ctx.R2;
                reg152 = 0u;
                reg153 = reg151 - reg152;
                ctx.Z = reg153 == 0u;
                ctx.C = reg151 >= reg152;
                ctx.V = (int)((reg151 ^ reg152) & (reg151 ^ reg153)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 421u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_18;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
                ctx.R3 = ctx.R8;
                ctx.R4 = 4u;
                ctx.R0 = Loads.SignedHalfword((ctx.R3 + ctx.R4), 4028756001u);
            next_blk_18:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                reg154 = 0u;
                ctx.N = (int)reg154 < 0;
                ctx.Z = reg154 == 0u;
                ctx.R1 = reg154;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134662873u;
                Funcs.GetPokemonOverworldPalette(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662872u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = (uint)(ctx.R0 << 24);
                ctx.R2 = (uint)(ctx.R0 >> 24);
                // Byte R6+34 gates the DoAxFrame_800558C call. With 0 the call runs every pass;
                // with 1 only when bit 0 of the word at 33746380 is set; any other value skips it.
                // The arguments are R0 = R10, R1 = local 44, R2 = local 48, R3 = R9, and on the
                // stack the palette byte and R13+28.
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 34u;
                ctx.R1 = Memory.Read8((ctx.R0), 3507015944u);
                reg155 = ctx.R1;
                reg156 = 0u;
                reg157 = reg155 - reg156;
                ctx.N = (int)reg157 < 0;
                ctx.Z = reg157 == 0u;
                ctx.C = reg155 >= reg156;
                ctx.V = (int)((reg155 ^ reg156) & (reg155 ^ reg157)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                    Memory.Write32((ctx.R13), ctx.R2);
                    Memory.Write32((ctx.R13 + 4u), ctx.R5);
                    ctx.R0 = ctx.R10;
                    ctx.R1 = Loads.Word((ctx.R13 + 44u), 1179338315u);
                    ctx.R2 = Loads.Word((ctx.R13 + 48u), 4153997208u);
                    ctx.R3 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134662903u;
                    Funcs.DoAxFrame_800558C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662902u)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto next_blk_19;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                reg158 = ctx.R1 - 1u;
                ctx.Z = reg158 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                    ctx.R0 = 33746380u;
                    ctx.R0 = Loads.Word((ctx.R0), 671098880u);
                    ctx.R0 = ctx.R0 & ctx.R1;
                    reg159 = ctx.R0;
                    reg160 = 0u;
                    reg161 = reg159 - reg160;
                    ctx.N = (int)reg161 < 0;
                    ctx.Z = reg161 == 0u;
                    ctx.C = reg159 >= reg160;
                    ctx.V = (int)((reg159 ^ reg160) & (reg159 ^ reg161)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                        Memory.Write32((ctx.R13), ctx.R2);
                        Memory.Write32((ctx.R13 + 4u), ctx.R5);
                        ctx.R0 = ctx.R10;
                        ctx.R1 = Loads.Word((ctx.R13 + 44u), 1179338315u);
                        ctx.R2 = Loads.Word((ctx.R13 + 48u), 4153997208u);
                        ctx.R3 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134662935u;
                        Funcs.DoAxFrame_800558C(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134662934u)) {
                            return;
                        }
                    }
                }
            }
        next_blk_19:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word((ctx.R6 + 12u), 3657488896u);
            uint reg162 = ctx.R0;
            uint reg163 = 0u;
            uint reg164 = reg162 - reg163;
            ctx.N = (int)reg164 < 0;
            ctx.V = (int)((reg162 ^ reg163) & (reg162 ^ reg164)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 1);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R1 = Loads.Halfword((ctx.R6 + 56u), 565715384u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 184u;
            ctx.R1 = (uint)(ctx.R1 << 1);
            ctx.R1 = ctx.R1 + ctx.R8;
            Memory.Write16((ctx.R1), (ushort)(ctx.R0));
            ctx.R0 = Loads.Word((ctx.R6 + 16u), 3657488896u);
            uint reg165 = ctx.R0;
            uint reg166 = 0u;
            uint reg167 = reg165 - reg166;
            ctx.N = (int)reg167 < 0;
            ctx.V = (int)((reg165 ^ reg166) & (reg165 ^ reg167)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 + 255u;
            }
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(14, 4, 6, 4, 5);
            ctx.R0 = (uint)((int)ctx.R0 >> 8);
            ctx.R2 = Loads.Halfword((ctx.R6 + 58u), 599335865u);
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R3 = 185u;
            ctx.R3 = (uint)(ctx.R3 << 1);
            ctx.R3 = ctx.R3 + ctx.R8;
            Memory.Write16((ctx.R3), (ushort)(ctx.R0));
            // R4 and R5 are those stored halfwords, read back as signed, minus the signed
            // halfwords at offsets 98800 and 98802 of the global block.
            ctx.R4 = 0u;
            ctx.R2 = Loads.SignedHalfword((ctx.R1 + ctx.R4), 1744922625u);
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word((ctx.R0), 419961096u);
            ctx.R4 = 98800u;
            ctx.R0 = ctx.R1 + ctx.R4;
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword((ctx.R0 + ctx.R4), 536879104u);
            ctx.R4 = ctx.R2 - ctx.R0;
            ctx.R0 = 0u;
            ctx.R2 = Loads.SignedHalfword((ctx.R3 + ctx.R0), 415832265u);
            ctx.R3 = 98802u;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R3 = 0u;
            ctx.R0 = Loads.SignedHalfword((ctx.R1 + ctx.R3), 538976288u);
            ctx.R5 = ctx.R2 - ctx.R0;
            // The extra sprite is added only when all of these hold: -32 <= R4 <= 271 and -32 <=
            // R5 <= 191 as signed values, R7 is not 6, byte R6+34 is 0, and byte R8+342 is
            // nonzero.
            ctx.R0 = 32u;
            ctx.R0 = 0u - ctx.R0;
            uint reg168 = ctx.R4;
            uint reg169 = ctx.R0;
            uint reg170 = reg168 - reg169;
            ctx.N = (int)reg170 < 0;
            ctx.Z = reg170 == 0u;
            ctx.C = reg168 >= reg169;
            ctx.V = (int)((reg168 ^ reg169) & (reg168 ^ reg170)) < 0;
            uint reg171, reg172, reg173, reg174, reg175, reg176, reg177, reg178, reg179, reg180, reg181, reg182, reg183, reg184, reg185, reg186, reg187, reg188, reg189, reg190, reg191, reg192;
            if (ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                reg171 = ctx.R5;
                reg172 = ctx.R0;
                reg173 = reg171 - reg172;
                ctx.N = (int)reg173 < 0;
                ctx.Z = reg173 == 0u;
                ctx.C = reg171 >= reg172;
                ctx.V = (int)((reg171 ^ reg172) & (reg171 ^ reg173)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    ctx.R0 = 271u;
                    reg174 = ctx.R4;
                    reg175 = ctx.R0;
                    reg176 = reg174 - reg175;
                    ctx.N = (int)reg176 < 0;
                    ctx.Z = reg176 == 0u;
                    ctx.C = reg174 >= reg175;
                    ctx.V = (int)((reg174 ^ reg175) & (reg174 ^ reg176)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        reg177 = ctx.R5;
                        reg178 = 191u;
                        reg179 = reg177 - reg178;
                        ctx.N = (int)reg179 < 0;
                        ctx.Z = reg179 == 0u;
                        ctx.C = reg177 >= reg178;
                        ctx.V = (int)((reg177 ^ reg178) & (reg177 ^ reg179)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            reg180 = ctx.R7;
                            reg181 = 6u;
                            reg182 = reg180 - reg181;
                            ctx.N = (int)reg182 < 0;
                            ctx.Z = reg182 == 0u;
                            ctx.C = reg180 >= reg181;
                            ctx.V = (int)((reg180 ^ reg181) & (reg180 ^ reg182)) < 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R0 = ctx.R6;
                                ctx.R0 = ctx.R0 + 34u;
                                ctx.R0 = Memory.Read8((ctx.R0), 3509309739u);
                                reg183 = ctx.R0;
                                reg184 = 0u;
                                reg185 = reg183 - reg184;
                                ctx.N = (int)reg185 < 0;
                                ctx.Z = reg185 == 0u;
                                ctx.C = reg183 >= reg184;
                                ctx.V = (int)((reg183 ^ reg184) & (reg183 ^ reg185)) < 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // Row address = 33746216 + local 60 * 72 + R7 * 12, built from
                                    // shifts and adds: ((x << 3) + x) << 3 is x * 72, and ((x <<
                                    // 1) + x) << 2 is x * 12. Example: local 60 = 1 and R7 = 2
                                    // give 33746216 + 96.
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(11, 1, 3, 0, 3);
                                    ctx.R0 = Loads.Word((ctx.R13 + 60u), 403838994u);
                                    ctx.R2 = (uint)(ctx.R0 << 3);
                                    ctx.R2 = ctx.R2 + ctx.R0;
                                    ctx.R2 = (uint)(ctx.R2 << 3);
                                    ctx.R0 = (uint)(ctx.R7 << 1);
                                    ctx.R0 = ctx.R0 + ctx.R7;
                                    ctx.R0 = (uint)(ctx.R0 << 2);
                                    ctx.R1 = 33746216u;
                                    ctx.R0 = ctx.R0 + ctx.R1;
                                    ctx.R3 = ctx.R2 + ctx.R0;
                                    ctx.R0 = 171u;
                                    ctx.R0 = (uint)(ctx.R0 << 1);
                                    ctx.R0 = ctx.R0 + ctx.R8;
                                    ctx.R0 = Memory.Read8((ctx.R0), 3491483675u);
                                    reg186 = ctx.R0;
                                    reg187 = 0u;
                                    reg188 = reg186 - reg187;
                                    ctx.N = (int)reg188 < 0;
                                    ctx.Z = reg188 == 0u;
                                    ctx.C = reg186 >= reg187;
                                    ctx.V = (int)((reg186 ^ reg187) & (reg186 ^ reg188)) < 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // The halfword at row offset 2 keeps bits 9 to 15 (mask
                                        // 65024) and takes (R4 + signed halfword at offset 8) &
                                        // 511 in bits 0 to 8.
                                        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(14, 4, 8, 0, 6);
                                        ctx.R2 = 8u;
                                        ctx.R1 = Loads.SignedHalfword((ctx.R3 + ctx.R2), 1209419798u);
                                        ctx.R1 = ctx.R4 + ctx.R1;
                                        ctx.R0 = 511u;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R2 = Loads.Halfword((ctx.R3 + 2u), 33554944u);
                                        ctx.R0 = 254u;
                                        ctx.R0 = (uint)(ctx.R0 << 8);
                                        ctx.R0 = ctx.R0 & ctx.R2;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16((ctx.R3 + 2u), (ushort)(ctx.R0));
                                        // The halfword at row offset 6 keeps bits 0 to 3 and takes
                                        // ((R5 + signed halfword at offset 10) & 4095) << 4.
                                        // AddSprite then receives the row address, with R1, R2 and
                                        // R3 set to 0.
                                        ctx.R4 = 10u;
                                        ctx.R1 = Loads.SignedHalfword((ctx.R3 + ctx.R4), 1209157650u);
                                        ctx.R1 = ctx.R5 + ctx.R1;
                                        ctx.R0 = 4095u;
                                        ctx.R1 = ctx.R1 & ctx.R0;
                                        ctx.R1 = (uint)(ctx.R1 << 4);
                                        ctx.R2 = Loads.Halfword((ctx.R3 + 6u), 1074806800u);
                                        ctx.R0 = 15u;
                                        ctx.R0 = ctx.R0 & ctx.R2;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16((ctx.R3 + 6u), (ushort)(ctx.R0));
                                        reg189 = ctx.R3;
                                        reg190 = 0u;
                                        reg191 = reg189 + reg190;
                                        ctx.C = reg191 < reg189;
                                        ctx.V = (int)((reg189 ^ reg191) & (reg190 ^ reg191)) < 0;
                                        ctx.R0 = reg191;
                                        ctx.R1 = 0u;
                                        ctx.R2 = 0u;
                                        reg192 = 0u;
                                        ctx.N = (int)reg192 < 0;
                                        ctx.Z = reg192 == 0u;
                                        ctx.R3 = reg192;
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134663135u;
                                        Funcs.AddSprite(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134663134u)) {
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        next_blk_20:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // The epilogue releases the 80-byte frame and pops the three saved words back into R8
            // to R10, then R4 to R7, then the return address into R0. This order is the reverse of
            // the two pushes at entry.
            ctx.R13 = ctx.R13 + 80u;
            {
                uint _stack3 = ctx.R13;
                uint _stackAddr4 = _stack3;
                ctx.R3 = Memory.Read32((_stackAddr4), 1184974497u);
                ctx.R4 = Memory.Read32((uint)(_stackAddr4 + 4u), 1184974497u);
                ctx.R5 = Memory.Read32((uint)(_stackAddr4 + 8u), 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr4, 3);
                ctx.R13 = (uint)(_stack3 + 12u);
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint _stack2 = ctx.R13;
                uint _stackAddr5 = _stack2;
                ctx.R4 = Memory.Read32((_stackAddr5), 1191200512u);
                ctx.R5 = Memory.Read32((uint)(_stackAddr5 + 4u), 1191200512u);
                ctx.R6 = Memory.Read32((uint)(_stackAddr5 + 8u), 1191200512u);
                ctx.R7 = Memory.Read32((uint)(_stackAddr5 + 12u), 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_stackAddr5, 4);
                ctx.R13 = (uint)(_stack2 + 16u);
                uint _stack = ctx.R13;
                uint _stackAddr6 = _stack;
                ctx.R0 = Memory.Read32((_stackAddr6), 0u);
                ctx.R13 = (uint)(_stack + 4u);
                // A return address equal to reentryPoint ends the method normally. Any other
                // address inside the fixed range that also contains every resume address used
                // above throws JumpError. Anything outside that range is handed to
                // Recomp.IndirectJump.
                uint branchAddr = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(branchAddr, (branchAddr & 1) != 0);
                if ((branchAddr & ~1u) != reentryPoint) {
                    if ((branchAddr & ~1u) >= 134661406u && (branchAddr & ~1u) < 134663184u) {
                        throw Recomp.JumpError("UpdateMonsterSprite", 134663148u, branchAddr);
                    }
                    Recomp.IndirectJump(ctx, branchAddr);
                } else {
                    return;
                }
            }
        }
    }
}
