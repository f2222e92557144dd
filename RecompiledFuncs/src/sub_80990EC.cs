/*
 * Three routines share state at fixed addresses: a 0x88-byte block at 0x20398C8, a halfword at
 * 0x20398C4 and flag bytes at 0x203B49C and 0x203B49D. sub_8099220 writes that state. With a
 * non-null pointer it sets the first flag, stores its halfword and copies 0x88 bytes in; with null
 * it clears both flags and stores 0xFFFF. sub_80991E0 writes the stored halfword to its second
 * argument. It then either copies the stored block into its first argument and returns 1, or, with
 * the flag clear, returns sub_80990EC's result for that halfword. sub_80990EC fills the record at
 * R0 from lookups keyed by its halfword argument.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Fills the record at R0 for the signed 16-bit value in R1 and returns in R0 the byte
            /// at offset 0x11 of the structure GetScriptDungeonInfo returned. It saves R4–R8 and LR
            /// and reserves 0x80 bytes of stack for scratch buffers. Every path writes record bytes
            /// 0, 1, 4, 12 and 13. Byte 11 is written only when sub_80A2750 yields 1, 2 or 4, and
            /// offset 0x18 is filled only in the 1 case with R1 in 0x25..0x27.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public unsafe static void sub_80990EC(RecompContext ctx)
            {
                // Keeps the entry link value without bit 0; the exit compares the popped return
                // address against it to choose between a plain return and a dispatched jump.
                uint r14_14 = ctx.R14 & ~(1U);
                Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0);
                // Runs due scheduler events before the body once the accumulated cycle count has
                // reached NextEvent.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint r13_5 = ctx.R13;
                // Push of R4–R7 and LR: five words stored upward from SP-0x14, with LR ending at
                // SP-4; the pops at the exit read them back in the same order.
                uint r13_8 = r13_5 - 0x14;
                Write32(r13_8, ctx.R4);
                Write32((r13_8 + 4), ctx.R5);
                Write32((r13_8 + 8), ctx.R6);
                Write32((r13_8 + 12), ctx.R7);
                Write32((r13_8 + 16), ctx.R14);
                // Subtracts the cycle saving SequentialSaving reports for the five consecutive
                // words just stored.
                Cycles -= CPUTiming.SequentialSaving(r13_8, 5);
                ctx.R13 = (r13_5 - 0x14);
                // R8 is saved by way of R7 into the word below the pushed block, and the exit
                // reads it back through R3. Restoring the caller's R8 is what lets this method
                // keep the GetScriptDungeonInfo result in R8 across the later calls.
                ctx.R7 = ctx.R8;
                uint r13_12 = ctx.R13;
                Write32((r13_12 - 4), ctx.R7);
                ctx.R13 = (r13_12 - 4);
                // Reserves 0x80 bytes of scratch. Offsets 0x00, 0x18, 0x30 and 0x58 used below all
                // lie inside it, and 0x58 plus the 0x28-byte block ends exactly at 0x80.
                ctx.R13 = (ctx.R13 - 0x80);
                // R7 keeps the record pointer from R0 for all the record writes below.
                ctx.R7 = ctx.R0;
                // Sign-extends the low halfword of R1 into R4 by shifting left 16, then arithmetic
                // right 16. So 0x0001FFFF becomes 0xFFFFFFFF (-1), while 0x00000025 stays 0x25.
                ctx.R1 = (ctx.R1 << 0x10);
                ctx.R4 = (uint)((int)ctx.R1 >> 16);
                {
                    // Flag-setting move of R4 into R0 as the call argument. Adding zero never
                    // carries or overflows, so C and V end false while N and Z follow R4.
                    uint op2_18 = ctx.R4;
                    uint r0_10 = (((uint)op2_18) + ((uint)(0U)));
                    ctx.N = ((int)(((int)r0_10)) < 0);
                    ctx.Z = (((uint)(((int)r0_10))) == ((uint)(0U)));
                    ctx.C = (((((uint)r0_10)) < ((uint)op2_18)));
                    ctx.V = ((((int)((op2_18 ^ r0_10) & ((0U) ^ r0_10)))) < 0);
                    ctx.R0 = r0_10;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Link value for the call. When the callee ends by popping this value, its exit
                // check matches its own entry R14 and it returns normally to here.
                ctx.R14 = (uint)(134844673U);
                GetScriptDungeonInfo(ctx);
                // If the call left the recompiler unwinding and TryResumeAt does not accept this
                // resume address, the rest of the method is skipped.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099100U)) return;
                Cycles += (1 + CPUTiming.ROMFetch(3, 2, 3, 1, 1));
                // R8 holds the structure pointer returned by GetScriptDungeonInfo until the exit,
                // where its byte 0x11 becomes the return value.
                ctx.R8 = ctx.R0;
                // Record byte 0 gets byte 0x0C of that structure, byte 1 gets 1 and byte 12 gets 0
                // from R5. R5 stays 0 for the byte 11 writes on the paths for 1 and 4.
                ctx.R0 = Read8((ctx.R0 + 0xc), 0x70387038U);
                ctx.R5 = 0U;
                Write8(ctx.R7, (byte)ctx.R0);
                ctx.R0 = 1U;
                Write8((ctx.R7 + 1), (byte)ctx.R0);
                Write8((ctx.R7 + 12), (byte)ctx.R5);
                {
                    // Same flag-setting move, passing the sign-extended value in R4 to sub_80A2750
                    // as well.
                    uint op2_37 = ctx.R4;
                    uint r0_22 = (((uint)op2_37) + ((uint)(0U)));
                    ctx.N = ((int)(((int)r0_22)) < 0);
                    ctx.Z = (((uint)(((int)r0_22))) == ((uint)(0U)));
                    ctx.C = (((((uint)r0_22)) < ((uint)op2_37)));
                    ctx.V = ((((int)((op2_37 ^ r0_22) & ((0U) ^ r0_22)))) < 0);
                    ctx.R0 = r0_22;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844693U);
                sub_80A2750(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099114U)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sign-extends the halfword result into R6, which picks the path. 2 goes to L3;
                // values above 2 go to L0, where only 4 is taken; 1 goes to L1; anything else goes
                // straight to L4.
                ctx.R0 = (ctx.R0 << 0x10);
                ctx.R6 = (uint)((int)ctx.R0 >> 16);
                uint op1_48 = ctx.R6;
                const uint imm_48 = (uint)(0x2U);
                uint r0_33 = (((uint)op1_48) - ((uint)imm_48));
                ctx.Z = (((uint)(((int)r0_33))) == ((uint)(0U)));
                ctx.C = ((((uint)imm_48) <= ((uint)op1_48)));
                ctx.V = ((((int)((op1_48 ^ imm_48) & (op1_48 ^ r0_33)))) < 0);
                // Equal to 2: record byte 11 becomes 2 at L3.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op1_57 = ctx.R6;
                const uint imm_57 = (uint)(0x2U);
                uint r0_41 = (((uint)op1_57) - ((uint)imm_57));
                ctx.N = ((int)(((int)r0_41)) < 0);
                ctx.Z = (((uint)(((int)r0_41))) == ((uint)(0U)));
                ctx.V = ((((int)((op1_57 ^ imm_57) & (op1_57 ^ r0_41)))) < 0);
                // Signed greater-than test (Z clear and N equal to V). For R6 = 3, 3-2 = 1 gives Z
                // false and N = V = false, so it branches. For R6 = -1, N is true and V false, so
                // it falls through.
                if (!((((bool)ctx.Z)) || ((ctx.N != ctx.V))))
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op1_63 = ctx.R6;
                const uint imm_63 = (uint)(0x1U);
                uint r0_47 = (((uint)op1_63) - ((uint)imm_63));
                ctx.Z = (((uint)(((int)r0_47))) == ((uint)(0U)));
                ctx.C = ((((uint)imm_63) <= ((uint)op1_63)));
                ctx.V = ((((int)((op1_63 ^ imm_63) & (op1_63 ^ r0_47)))) < 0);
                // Equal to 1 goes to L1; 0 and negative values end at L4 with byte 11 left as it
                // was.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // Reached only for values above 2; only 4 writes byte 11 (as 0, at L2), and other
                // values leave it.
                L0:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op1_68 = ctx.R6;
                const uint imm_68 = (uint)(0x4U);
                uint r0_51 = (((uint)op1_68) - ((uint)imm_68));
                ctx.Z = (((uint)(((int)r0_51))) == ((uint)(0U)));
                ctx.C = ((((uint)imm_68) <= ((uint)op1_68)));
                ctx.V = ((((int)((op1_68 ^ imm_68) & (op1_68 ^ r0_51)))) < 0);
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // Value 1: byte 11 becomes 0, and R1 becomes a flag telling whether the halfword
                // argument in R4 lies in 0x25..0x27.
                L1:
                Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R1 = 0U;
                Write8((ctx.R7 + 11), (byte)ctx.R5);
                ctx.R0 = ctx.R4;
                // Unsigned range test: subtracting 0x25 and keeping 16 bits maps 0x25, 0x26 and
                // 0x27 to 0, 1 and 2. Anything below 0x25 wraps high; for example 0x10 gives
                // 0xFFEB, so it fails the test just as 0x28 (giving 3) does.
                ctx.R0 = (ctx.R0 - 0x25);
                ctx.R0 = (ctx.R0 << 0x10);
                ctx.R0 = (ctx.R0 >> 0x10);
                uint op1_74 = ctx.R0;
                const uint imm_74 = (uint)(0x2U);
                uint r0_55 = (((uint)op1_74) - ((uint)imm_74));
                ctx.Z = (((uint)(((int)r0_55))) == ((uint)(0U)));
                ctx.C = ((((uint)imm_74) <= ((uint)op1_74)));
                // Unsigned higher than 2 (C set and Z clear) leaves R1 at 0. A result of 0
                // borrows, so C is false and, like 1 or 2, it sets R1 to 1.
                if (((bool)ctx.C) && (!((bool)ctx.Z)))
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1U;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint op1_79 = ctx.R1;
                const uint imm_79 = (uint)(0x0U);
                uint r0_58 = (((uint)op1_79) - ((uint)imm_79));
                ctx.Z = (((uint)(((int)r0_58))) == ((uint)(0U)));
                ctx.C = ((((uint)imm_79) <= ((uint)op1_79)));
                ctx.V = ((((int)((op1_79 ^ imm_79) & (op1_79 ^ r0_58)))) < 0);
                // R1 of 0 skips the conversion and goes to L4.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                // In range: record byte 12 is overwritten with R6, which is 1 here, then
                // sub_80A8EC0 is called with the scratch base SP in R0 and 0x5B in R1.
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                Write8((ctx.R7 + 12), (byte)ctx.R6);
                ctx.R0 = ctx.R13;
                const uint imm_85 = (uint)(0x5BU);
                ctx.N = (int)imm_85 < 0;
                ctx.Z = imm_85 == 0;
                ctx.R1 = imm_85;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844749U);
                sub_80A8EC0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809914CU)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 now points at SP+0x18. BoundedCopyStringtoBuffer is called with SP+0x18, SP
                // and 10 in R0–R2, and R4 is kept because the block built below stores it.
                ctx.R4 = ((uint)(ctx.R13 + 0x18U));
                {
                    uint op2_84 = ctx.R4;
                    uint r0_66 = (((uint)op2_84) + ((uint)(0U)));
                    ctx.C = ((((uint)r0_66)) < ((uint)op2_84));
                    ctx.V = ((((int)((op2_84 ^ r0_66) & ((0U) ^ r0_66)))) < 0);
                    ctx.R0 = r0_66;
                }
                ctx.R1 = ctx.R13;
                const uint imm_90 = (uint)(0xAU);
                ctx.N = (int)imm_90 < 0;
                ctx.Z = imm_90 == 0;
                ctx.R2 = imm_90;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844761U);
                BoundedCopyStringtoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099158U)) return;
                Cycles += (1 + CPUTiming.ROMFetch(16, 14, 13, 5, 0));
                // R5 = SP+0x30 is the memcpy destination. The block built next at SP+0x58 has word
                // 0x58 = SP+0x18, fixed halfwords and bytes, halfword 0x70 = R6 (1) and word 0x7C
                // = 0x61A8.
                ctx.R5 = ((uint)(ctx.R13 + 0x30U));
                Write32((ctx.R13 + 0x58), ctx.R4);
                ctx.R1 = (ctx.R13 + 0x5C);
                ctx.R2 = 0U;
                ctx.R0 = 0x5EU;
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = (ctx.R0 + 0x5E);
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = (ctx.R13 + 0x60);
                ctx.R1 = 0x47U;
                Write8(ctx.R0, (byte)ctx.R1);
                Write8((ctx.R0 + 1), (byte)ctx.R2);
                ctx.R1 = (ctx.R13 + 0x64);
                ctx.R0 = 0x82U;
                // 0x82 shifted left once stores 0x104 in halfword 0x64.
                ctx.R0 = (ctx.R0 << 1);
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 0xE0U;
                Write16((ctx.R1 + 2), (ushort)ctx.R0);
                ctx.R0 = 0xACU;
                Write16((ctx.R1 + 4), (ushort)ctx.R0);
                ctx.R0 = 0xBEU;
                Write16((ctx.R1 + 6), (ushort)ctx.R0);
                ctx.R1 = (ctx.R13 + 0x6C);
                ctx.R0 = 0x50U;
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = ctx.R13;
                ctx.R0 = (ctx.R0 + 0x6E);
                ctx.R2 = 0xFU;
                Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 = (ctx.R13 + 0x70);
                Write16(ctx.R0, (ushort)ctx.R6);
                // R0 steps to 0x72 and then 0x76, so R1 (0x19) fills halfwords 0x72 and 0x74 and
                // R2 (0xF) fills 0x76 and 0x78.
                ctx.R0 = (ctx.R0 + 0x2);
                ctx.R1 = 0x19U;
                Write16(ctx.R0, (ushort)ctx.R1);
                Write16((ctx.R0 + 2), (ushort)ctx.R1);
                ctx.R0 = (ctx.R0 + 0x4);
                Write16(ctx.R0, (ushort)ctx.R2);
                Write16((ctx.R0 + 2), (ushort)ctx.R2);
                ctx.R0 = 0x61A8U;
                Write32((ctx.R13 + 0x7C), ctx.R0);
                ctx.R1 = (ctx.R13 + 0x58);
                {
                    // memcpy copies the 0x28 bytes from SP+0x58 to SP+0x30, with R0 = R5 as
                    // destination, R1 as source and R2 = 0x28 as length.
                    uint op2_129 = ctx.R5;
                    uint r0_116 = (((uint)op2_129) + ((uint)(0U)));
                    ctx.C = ((((uint)r0_116)) < ((uint)op2_129));
                    ctx.V = ((((int)((op2_129 ^ r0_116) & ((0U) ^ r0_116)))) < 0);
                    ctx.R0 = r0_116;
                }
                const uint imm_135 = (uint)(0x28U);
                ctx.N = (int)imm_135 < 0;
                ctx.Z = imm_135 == 0;
                ctx.R2 = imm_135;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844853U);
                memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80991B4U)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ConvertStoryMonToPokemon gets the record's offset 0x18 in R0 and the copy at
                // SP+0x30 in R1.
                ctx.R0 = ctx.R7;
                ctx.R0 = (ctx.R0 + 0x18);
                {
                    uint op2_140 = ctx.R5;
                    uint r0_121 = (((uint)op2_140) + ((uint)(0U)));
                    ctx.N = ((int)(((int)r0_121)) < 0);
                    ctx.Z = (((uint)(((int)r0_121))) == ((uint)(0U)));
                    ctx.C = (((((uint)r0_121)) < ((uint)op2_140)));
                    ctx.V = ((((int)((op2_140 ^ r0_121) & ((0U) ^ r0_121)))) < 0);
                    ctx.R1 = r0_121;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844863U);
                ConvertStoryMonToPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80991BEU)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // Value 4: byte 11 becomes 0 from R5.
                L2:
                Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Write8((ctx.R7 + 11), (byte)ctx.R5);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
                // Value 2: byte 11 becomes R6, that is 2.
                L3:
                Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write8((ctx.R7 + 11), (byte)ctx.R6);
                // Common exit: every path clears record bytes 4 and 13 and returns byte 0x11 of
                // the structure still held in R8.
                L4:
                Cycles += (4 + CPUTiming.ROMFetch(1, 1, 4, 2, 3));
                uint r0_144 = (uint)(0U);
                ctx.N = (int)r0_144 < 0;
                ctx.Z = r0_144 == 0;
                ctx.R0 = r0_144;
                Write8((ctx.R7 + 4), (byte)ctx.R0);
                Write8((ctx.R7 + 13), (byte)ctx.R0);
                ctx.R1 = ctx.R8;
                ctx.R0 = Read8((ctx.R1 + 0x11), 0xBC08BC08U);
                // Frees the scratch area, restores R8 through R3, then R4–R7 in push order, and
                // finally pops the return address into R1.
                ctx.R13 = (ctx.R13 + 0x80);
                uint r13_221 = ctx.R13;
                uint r13_222 = r13_221;
                ctx.R3 = Read32(r13_222, 0xBCF0BCF0U);
                ctx.R13 = (r13_221 + 0x4);
                ctx.R8 = ctx.R3;
                uint r13_229 = ctx.R13;
                uint r13_230 = r13_229;
                ctx.R4 = Read32(r13_230, 0x47084708U);
                ctx.R5 = Read32((r13_230 + 4), 0x47084708U);
                ctx.R6 = Read32((r13_230 + 8), 0x47084708U);
                ctx.R7 = Read32((r13_230 + 12), 0x47084708U);
                // Subtracts the sequential-access saving for the four consecutive words just read.
                Cycles -= CPUTiming.SequentialSaving(r13_230, 4);
                ctx.R13 = (r13_229 + 0x10);
                uint r13_238 = ctx.R13;
                uint r13_239 = r13_238;
                ctx.R1 = Read32(r13_239, 0xB500B500U);
                ctx.R13 = (r13_238 + 0x4);
                uint r1_243 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(r1_243, (r1_243 & (1U)) != 0);
                // A popped address equal to the entry R14, with bit 0 ignored on both, means a
                // normal return to the caller that set it.
                if ((r1_243 & ~(1U)) == r14_14) return;
                // Unsigned subtract-and-compare: targets in the 0xF2 bytes from 0x80990EE raise
                // JumpError. A target below that start wraps to a huge value and, like any other
                // outside target, goes to IndirectJump.
                if ((r1_243 & ~(1U)) - 0x80990EEU < 0xF2U)
                {
                    throw Recomp.JumpError("sub_80990EC", 0x80991DEU, r1_243);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r1_243);
                    return;
                }
            }

            /// <summary>
            /// Writes the halfword at 0x20398C4 to the address in R1, then fills the buffer at R0.
            /// If byte 0x203B49C is nonzero it copies 0x88 bytes from 0x20398C8 and returns 1.
            /// Otherwise it passes the halfword, read as signed, to sub_80990EC and returns the low
            /// byte of its result.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public unsafe static void sub_80991E0(RecompContext ctx)
            {
                uint r14_14 = ctx.R14 & ~(1U);
                Cycles += (4 + CPUTiming.ROMFetch(3, 3, 2, 4, 1));
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint r13_7 = ctx.R13;
                Write32((r13_7 - 4), ctx.R14);
                ctx.R13 = (r13_7 - 4);
                // R2 keeps the buffer pointer because R0 is reused for the loads that follow.
                ctx.R2 = ctx.R0;
                ctx.R3 = 0x20398C4U;
                ctx.R0 = Loads.Halfword(ctx.R3, 0x48074807U);
                // Stored before the branch, so the halfword reaches the R1 address on both paths.
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = 0x203B49CU;
                ctx.R0 = Read8(ctx.R0, 0xD10CD10CU);
                uint r0_11 = ctx.R0;
                ctx.Z = r0_11 == 0;
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += (1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1));
                ctx.R0 = 0U;
                // Reloads the same halfword, now sign-extended, as sub_80990EC's second argument;
                // a stored 0xFFFF arrives as -1.
                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 0xF7FFF7FFU);
                {
                    uint op2_38 = ctx.R2;
                    uint r0_26 = (((uint)op2_38) + ((uint)(0U)));
                    ctx.N = ((int)(((int)r0_26)) < 0);
                    ctx.Z = (((uint)(((int)r0_26))) == ((uint)(0U)));
                    ctx.C = (((((uint)r0_26)) < ((uint)op2_38)));
                    ctx.V = ((((int)((op2_38 ^ r0_26) & ((0U) ^ r0_26)))) < 0);
                    ctx.R0 = r0_26;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Link value for sub_80990EC, which treats its entry R14 as the address it returns
                // to normally.
                ctx.R14 = (uint)(134844925U);
                sub_80990EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80991FCU)) return;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Keeps only the low byte of the result by shifting left 24 and logically right
                // 24, so 0x1234 becomes 0x34.
                ctx.R0 = (ctx.R0 << 0x18);
                uint r0_39 = (ctx.R0 >> 24);
                ctx.N = (int)r0_39 < 0;
                ctx.Z = r0_39 == 0;
                ctx.C = ((((uint)ctx.R0) & (0x800000U)) != 0);
                ctx.R0 = r0_39;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
                L0:
                Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                // Flag set: memcpy gets the buffer in R0, 0x20398C8 in R1 and 0x88 in R2.
                ctx.R1 = 0x20398C8U;
                {
                    uint op2_43 = ctx.R2;
                    uint r0_30 = (((uint)op2_43) + ((uint)(0U)));
                    ctx.C = ((((uint)r0_30)) < ((uint)op2_43));
                    ctx.V = ((((int)((op2_43 ^ r0_30) & ((0U) ^ r0_30)))) < 0);
                    ctx.R0 = r0_30;
                }
                const uint imm_45 = (uint)(0x88U);
                ctx.N = (int)imm_45 < 0;
                ctx.Z = imm_45 == 0;
                ctx.R2 = imm_45;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844951U);
                memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099216U)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // This path returns 1.
                uint imm_52 = (uint)(0x1U);
                ctx.N = (int)imm_52 < 0;
                ctx.Z = imm_52 == 0;
                ctx.R0 = imm_52;
                L1:
                Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                uint r13_63 = ctx.R13;
                uint r13_64 = r13_63;
                ctx.R1 = Read32(r13_64, 0x98C898C8U);
                ctx.R13 = (r13_63 + 0x4);
                uint r1_69 = ctx.R1;
                Cycles += CPUTiming.JumpCycles(r1_69, (r1_69 & (1U)) != 0);
                // A popped address matching the entry R14 returns normally to the caller.
                if ((r1_69 & ~(1U)) == r14_14) return;
                // Targets in the 0x3E bytes from 0x80991E2 raise JumpError; any other target is
                // dispatched through IndirectJump.
                if ((r1_69 & ~(1U)) - 0x80991E2U < 0x3EU)
                {
                    throw Recomp.JumpError("sub_80991E0", 0x809921AU, r1_69);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r1_69);
                    return;
                }
            }

            /// <summary>
            /// Writes the shared state. R0 is a source pointer and R1's low halfword is
            /// sign-extended. A non-null pointer sets byte 0x203B49C to 1 and 0x203B49D to 0,
            /// stores the halfword at 0x20398C4 and copies 0x88 bytes to 0x20398C8. A null pointer
            /// clears both bytes and stores 0xFFFF.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public unsafe static void sub_8099220(RecompContext ctx)
            {
                uint r14_14 = ctx.R14 & ~(1U);
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint r13_7 = ctx.R13;
                Write32((r13_7 - 4), ctx.R14);
                ctx.R13 = (r13_7 - 4);
                ctx.R2 = ctx.R0;
                ctx.R1 = (ctx.R1 << 0x10);
                ctx.R3 = (uint)((int)ctx.R1 >> 16);
                uint r0_4 = ctx.R2;
                ctx.Z = r0_4 == 0;
                // A null pointer goes to L0 and skips the copy.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += (4 + CPUTiming.ROMFetch(7, 6, 3, 4, 1));
                ctx.R1 = 0x203B49CU;
                ctx.R0 = 0x1U;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = 0x203B49DU;
                ctx.R0 = 0U;
                Write8(ctx.R1, (byte)ctx.R0);
                ctx.R0 = 0x20398C4U;
                // Storing the sign-extended value as a halfword keeps its low 16 bits, which
                // sub_80991E0 reads back sign-extended.
                Write16(ctx.R0, (ushort)ctx.R3);
                ctx.R0 = 0x20398C8U;
                {
                    // memcpy arguments: destination 0x20398C8 in R0, source R2 in R1, and 0x88
                    // bytes in R2.
                    uint op2_30 = ctx.R2;
                    uint r0_27 = (((uint)op2_30) + ((uint)(0U)));
                    ctx.C = ((((uint)r0_27)) < ((uint)op2_30));
                    ctx.V = ((((int)((op2_30 ^ r0_27) & ((0U) ^ r0_27)))) < 0);
                    ctx.R1 = r0_27;
                }
                const uint imm_32 = (uint)(0x88U);
                ctx.N = (int)imm_32 < 0;
                ctx.Z = imm_32 == 0;
                ctx.R2 = imm_32;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)(134844999U);
                memcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099246U)) return;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
                L0:
                Cycles += (3 + CPUTiming.ROMFetch(5, 4, 1, 4, 1));
                ctx.R0 = 0x203B49CU;
                // R2 is 0 on this path, so both flag bytes are cleared.
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = 0x203B49DU;
                Write8(ctx.R0, (byte)ctx.R2);
                ctx.R1 = 0x20398C4U;
                ctx.R2 = 0x1U;
                // 0 - 1 gives 0xFFFFFFFF, and its low half 0xFFFF is stored; sub_80991E0 reads
                // that back as -1.
                ctx.R2 = (0U - ctx.R2);
                uint op2_42 = ctx.R2;
                uint r0_35 = (((uint)op2_42) + ((uint)(0U)));
                ctx.N = ((int)(((int)r0_35)) < 0);
                ctx.Z = (((uint)(((int)r0_35))) == ((uint)(0U)));
                ctx.C = (((((uint)r0_35)) < ((uint)op2_42)));
                ctx.V = ((((int)((op2_42 ^ r0_35) & ((0U) ^ r0_35)))) < 0);
                ctx.R0 = r0_35;
                Write16(ctx.R1, (ushort)ctx.R0);
                L1:
                Cycles += (1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1));
                uint r13_48 = ctx.R13;
                uint r13_49 = r13_48;
                // The return address is popped into R0, overwriting it, and then checked like the
                // other exits.
                ctx.R0 = Read32(r13_49, 0U);
                ctx.R13 = (r13_48 + 0x4);
                uint r0_55 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(r0_55, (r0_55 & (1U)) != 0);
                if ((r0_55 & ~(1U)) == r14_14) return;
                // Targets in the 0x5A bytes from 0x8099222 raise JumpError; any other target is
                // dispatched through IndirectJump.
                if ((r0_55 & ~(1U)) - 0x8099222U < 0x5AU)
                {
                    throw Recomp.JumpError("sub_8099220", 0x809926CU, r0_55);
                }
                else
                {
                    Recomp.IndirectJump(ctx, r0_55);
                    return;
                }
            }

        }
    }
}
