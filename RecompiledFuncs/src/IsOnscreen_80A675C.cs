/*
 * Three routines operate on an emulated ARM register file (ctx.R0–R14 and the N/Z/C/V flags) and
 * emulated memory, and charge the cost of every step to Scheduler.Cycles. IsOnscreen_80A675C
 * derives two signed coordinates and tests them against fixed ranges. sub_80A67CC fills a set of
 * fields in the structure passed in R0, and sub_80A68A0 later reads several of those same fields
 * (offsets 80, 84, 88 and 92) to decide what to release. Each routine follows the same pattern: it
 * saves registers below R13, makes calls with R14 set to the resume address plus the Thumb bit,
 * restores registers and then leaves through the popped return address.
 */
using LibRecomp;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 1 in R0 only when the first coordinate lies in -64..303 and the second in
        /// -16..207; R1 selects the two input words.
        /// </summary>
        public static void IsOnscreen_80A675C(RecompContext ctx)
        {
            // Holds the caller's return address with the Thumb bit cleared, so the epilogue can
            // tell a normal return from a redirected one.
            uint retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Pending scheduler events are serviced on entry, once the prologue fetch cost has
            // pushed Cycles to or past NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Saves R4, R5, R6 and LR as one 16-byte block, lowest register at the lowest
                // address, and charges the multi-word store through SequentialSaving.
                uint addr = (ctx.R13) - 16;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = (ctx.R13) - 16;
            }
            // Reserves 8 bytes of scratch space whose two words are read back after the call
            // below.
            ctx.R13 = (ctx.R13) - 8;
            ctx.R6 = ctx.R1;
            { uint a = ctx.R6; uint b = 0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R6 = r; }
            // R0 passes the address of the 8-byte scratch area to sub_809D248.
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A6769; sub_809D248(ctx);
            // If the callee is unwinding, execution continues here only when TryResumeAt accepts
            // this return address; otherwise the routine returns so the unwind keeps moving up.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A6768)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so a value of 0x100
            // counts as zero.
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The flag test on the loaded word checks its sign: for a negative word, 0xFF is
                // added before the arithmetic shift by 8.
                ctx.R1 = Loads.Word(ctx.R6, 0xDA00_DA00);
                { uint _t = ctx.R1, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // Adding 0xFF makes the later shift round toward zero; for example -384
                    // becomes -129, which shifts to -1 (that is, -1.5 truncated), whereas a plain
                    // shift would give -2.
                    ctx.R1 = (uint)(ctx.R1 + 0xFF);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R1 = (uint)(((int)ctx.R1) >> 8);
                // When the low byte is nonzero, each coordinate is the shifted word minus the
                // matching scratch word; for example 0x1280 >> 8 = 18, and with a scratch value of
                // 5 the result is 13.
                ctx.R0 = Loads.Word(ctx.R13, 0x6871_6871);
                ctx.R4 = ctx.R1 - ctx.R0;
                ctx.R1 = Loads.Word(ctx.R6 + 4, 0xDA00_DA00);
                { uint _t = ctx.R1, _i = 0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = (uint)(ctx.R1 + 0xFF);
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = (uint)(((int)ctx.R1) >> 8);
                // The second scratch word at SP+4 is paired with the second input word at R6+4.
                ctx.R0 = Loads.Word(ctx.R13 + 4, 0xE009_E009);
                ctx.R5 = ctx.R1 - ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Skips the branch that follows, which computes the same two shifts without
                // subtracting the scratch words.
                goto L_0x80A6720; //JUMP
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // This is the zero-result path: R4 and R5 receive the rounded shifts of the two input
            // words unchanged.
            ctx.R0 = Loads.Word(ctx.R6, 0xDA00_DA00);
            { uint _t = ctx.R0, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = (uint)(ctx.R0 + 0xFF);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R4 = (uint)(((int)ctx.R0) >> 8);
            ctx.R1 = Loads.Word(ctx.R6 + 4, 0xDA00_DA00);
            { uint _t = ctx.R1, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = (uint)(ctx.R1 + 0xFF);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R5 = (uint)(((int)ctx.R1) >> 8);
        // Both paths meet here with the first coordinate in R4 and the second in R5.
        L_0x80A6720:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R1 = ctx.R4;
            // Biasing by 0x40 and comparing unsigned against 0x16F checks -64..303 in a single
            // test, because a negative sum wraps to a large unsigned value.
            ctx.R1 = (uint)(ctx.R1 + 0x40);
            ctx.R0 = 0x16F;
            uint _t40 = ctx.R1, _i40 = ctx.R0, _r40 = (_t40 - _i40);
            ctx.Z = _r40 == 0; ctx.C = _t40 >= _i40; ctx.V = (int)((_t40 ^ _i40) & (_t40 ^ _r40)) < 0;
            // The higher-than condition (C set and Z clear) means the biased value exceeds 0x16F.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 is set to -16 as the lower bound for the signed test on R5.
                ctx.R0 = 16;
                ctx.R0 = (uint)(-ctx.R0);
                { uint _t = ctx.R5, _i = ctx.R0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                // A sign-versus-overflow mismatch means R5 is below -16 (signed), and in that case
                // the result falls through to 0.
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint _t = ctx.R5, _i = 0xCF, _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                    // This condition means R5 is greater than 0xCF (207) signed; both the equal
                    // case and the lower case return 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        { uint r = 1; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.R0 = r; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_0x80A673A; //JUMP
                    }
                }
                // Sets the zero result for a second coordinate that falls outside -16..207.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                { uint r = 0; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.R0 = r; }
            }
        L_0x80A673A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the scratch area and restores R4–R6; the saved LR is popped into R1 and
            // used as the branch target. A target other than retAddr goes to Recomp.IndirectJump,
            // unless it falls inside 0x80A675E up to 0x80A67CA, in which case it raises JumpError.
            // Because the unsigned subtraction wraps, addresses below the start also fail the
            // range test.
            ctx.R13 = (ctx.R13) + 8;
            { uint addr = (ctx.R13); ctx.R4 = Memory.Read32(addr, 0x4708_4708); ctx.R5 = Memory.Read32(addr + 4, 0x4708_4708); ctx.R6 = Memory.Read32(addr + 8, 0x4708_4708); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3); ctx.R13 = (ctx.R13) + 12; }
            { uint addr = (ctx.R13); ctx.R1 = Memory.Read32(addr, 0); ctx.R13 = (ctx.R13) + 4; }
            { uint _t = ctx.R1; Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1) != 0); if ((_t & ~1u) != retAddr) { if ((_t & ~1u) - 0x80A675Eu < 0x6Cu) throw Recomp.JumpError(nameof(IsOnscreen_80A675C), 0x80A67C8, _t); Recomp.IndirectJump(ctx, _t); } }
        }
        /// <summary>
        /// Takes the structure in R0, an optional source pointer in R1, and a value in R2 passed to
        /// sub_80A65E0. It resets many fields of the structure to zero or -1 and then fills the
        /// block at offset 72 in one of two ways.
        /// </summary>
        public static void sub_80A67CC(RecompContext ctx)
        {
            uint retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Saves R4–R7 and LR as a 20-byte block.
                uint addr = (ctx.R13) - 20;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R7);
                Memory.Write32(addr + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                ctx.R13 = (ctx.R13) - 20;
            }
            // R4 keeps the structure pointer and R5 keeps the optional source for the rest of the
            // routine.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // R7 becomes 1 only when R1 is non-null and the signed halfword at that address is
            // greater than 0; a null pointer or a value of 0 or less leaves it 0.
            ctx.R7 = 0;
            ctx.Z = ctx.R5 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 0xDD00_DD00);
                { uint _t = ctx.R0, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                // Branches when the value is zero or negative (Z set, or N differing from V).
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R7 = 1;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _t = ctx.R2, _i = 0, _r = (_t + _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _t; ctx.V = (int)(~(_t ^ _i) & (_t ^ _r)) < 0; ctx.R0 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The value from R2 is passed in R0 to sub_80A65E0.
            ctx.R14 = 0x80A67E9; sub_80A65E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A67E8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            // Shifting left then right by 16 zero-extends the result to 16 bits; for example
            // 0x12345 becomes 0x2345, which is passed to sub_80A65F0 together with the structure.
            ctx.R1 <<= 16;
            ctx.R1 >>= 16;
            ctx.R0 = ctx.R4;
            { uint a = ctx.R0; uint b = 0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R0 = r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80A67F5; sub_80A65F0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A67F4)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(12, 11, 11, 5, 1);
            // From here every default is written with R1 = 0 or R6 = -1, so the order of register
            // reuse below matters.
            ctx.R1 = 0;
            Memory.Write32(ctx.R4 + 116, ctx.R1);
            Memory.Write32(ctx.R4 + 120, ctx.R1);
            ctx.R6 = 1;
            // R6 becomes 0xFFFFFFFF; it is stored as a word, written as a halfword 0xFFFF, and
            // later passed as the third argument to sub_80A68F8.
            ctx.R6 = 0 - ctx.R6;
            Memory.Write32(ctx.R4 + 124, ctx.R6);
            ctx.R0 = ctx.R4;
            ctx.R0 += 112;
            // Clears the byte at offset 112, then the halfwords at offsets 108 and 110, by
            // stepping R0 back and forth.
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 -= 4;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 += 2;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            // Halfword 82 is set to 0xFFFF; R2 is then advanced by 20 to reach halfword 102, which
            // gets the low 16 bits of -1.
            ctx.R2 = ctx.R4 + 82;
            ctx.R0 = 0xFFFF;
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            Memory.Write32(ctx.R4 + 84, ctx.R1);
            ctx.R0 = ctx.R4 + 100;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R2 += 20;
            ctx.R0 = ctx.R6;
            ctx.R3 = ctx.R0;
            // R3 also holds -1 here, and the zero-flag path later ORs it into halfword 72.
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            ctx.R0 = ctx.R4;
            ctx.R0 += 104;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R0 -= 16;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R1 = ctx.R4;
            ctx.R1 += 90;
            ctx.R0 = 0xFF;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            // Words 92 and 96 start at -1; sub_80A68A0 skips its release call when word 92 still
            // holds -1.
            Memory.Write32(ctx.R4 + 92, ctx.R6);
            Memory.Write32(ctx.R4 + 96, ctx.R6);
            // R7 selects the path: 0 marks the block at 72 as empty, and 1 copies the source into
            // it and validates it.
            ctx.Z = ctx.R7 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 0, 1, 3, 1);
                // Copies the two source words into offsets 72 and 76; R5 then points at this copy
                // instead of at the source.
                ctx.R0 = Loads.Word(ctx.R5, 0x64A0_64A0);
                ctx.R1 = Loads.Word(ctx.R5 + 4, 0x64E1_64E1);
                Memory.Write32(ctx.R4 + 72, ctx.R0);
                Memory.Write32(ctx.R4 + 76, ctx.R1);
                ctx.R5 = ctx.R4 + 72;
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                { uint a = ctx.R6; uint b = (uint)0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R2 = r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_80A68F8 receives the structure, the copy at offset 72 and -1; a nonzero low
                // byte in its result ends the routine.
                ctx.R14 = 0x80A6857; sub_80A68F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A6856)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                { uint _t = ctx.R0, _i = 0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x80A6890; //JUMP
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                ctx.R0 = ctx.R4;
                ctx.R0 += 80;
                ctx.R1 = Loads.Halfword(ctx.R0, 0x0140_0140);
                ctx.R0 = 128;
                // 128 << 5 builds the mask 0x1000, which is tested against the halfword at offset
                // 80; if that bit is set, the routine exits.
                ctx.R0 <<= 5;
                ctx.R0 &= ctx.R1;
                { uint _t = ctx.R0, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x80A6890; //JUMP
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                { uint a = ctx.R5; uint b = 0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R0 = r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_80A6CF4 receives the copy at offset 72; a zero low byte ends the routine,
                // and a nonzero one leads to a second call to sub_80A68F8 with the same three
                // arguments.
                ctx.R14 = 0x80A6873; sub_80A6CF4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A6872)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                { uint _t = ctx.R0, _i = 0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0x80A6890; //JUMP
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R5;
                { uint a = ctx.R6; uint b = 0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R2 = r; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A6883; sub_80A68F8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A6882)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0x80A6890; //JUMP
            }
            // This is the empty path. ORing -1 into halfword 72 always leaves 0xFFFF, whatever was
            // there before.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = ctx.R4;
            ctx.R1 = (uint)(ctx.R1 + 0x48);
            ctx.R0 = Loads.Halfword(ctx.R1, 0x8008_8008);
            ctx.R0 |= ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R0 = ctx.R4;
            { uint a = ctx.R0; uint b = 74; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R0 = r; }
            // R7 is 0 on this path, so halfword 74 and word 76 are both cleared.
            Memory.Write16(ctx.R0, (ushort)ctx.R7);
            Memory.Write32(ctx.R4 + 76, ctx.R7);
        // The epilogue restores R4–R7 and pops the return address into R0, so R0 holds that
        // address and not any result. Targets inside 0x80A67CE up to 0x80A68A0 raise JumpError.
        L_0x80A6890:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            { uint addr = (ctx.R13); ctx.R4 = Memory.Read32(addr, 0x4700_4700); ctx.R5 = Memory.Read32(addr + 4, 0x4700_4700); ctx.R6 = Memory.Read32(addr + 8, 0x4700_4700); ctx.R7 = Memory.Read32(addr + 12, 0x4700_4700); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4); ctx.R13 = (ctx.R13) + 16; }
            { uint addr = (ctx.R13); ctx.R0 = Memory.Read32(addr, 0xB510_6510); ctx.R13 = (ctx.R13) + 4; }
            { uint _t = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1) != 0); if ((_t & ~1u) != retAddr) { if ((_t & ~1u) - 0x80A67CEu < 0xD2u) throw Recomp.JumpError(nameof(sub_80A67CC), 0x80A689E, _t); Recomp.IndirectJump(ctx, _t); } }
        }
        /// <summary>
        /// Releases what the structure in R0 holds, using fields set up by sub_80A67CC, and then
        /// passes the structure to sub_80A69FC.
        /// </summary>
        public static void sub_80A68A0(RecompContext ctx)
        {
            uint retAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint addr = (ctx.R13) - 8;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2);
                ctx.R13 = (ctx.R13) - 8;
            }
            // R4 keeps the structure pointer across the calls, since R0 is overwritten.
            ctx.R4 = ctx.R0;
            ctx.R0 += 80;
            ctx.R1 = Loads.Halfword(ctx.R0, 0x0080_0080);
            ctx.R0 = 128;
            // 128 << 2 builds the mask 0x200 for the halfword at offset 80; sub_800DC14 is reached
            // only when this bit is set.
            ctx.R0 <<= 2;
            ctx.R0 &= ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R4;
                ctx.R0 += 88;
                ctx.R1 = 0;
                // The signed halfword at offset 88 must also be nonzero.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xD007_D007);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R4 + 92, 0x4240_4240);
                    ctx.R0 = 1;
                    ctx.R0 = (uint)(-ctx.R0);
                    // Compares word 92 against -1; the -1 value that sub_80A67CC writes there
                    // skips the call.
                    ctx.Z = (ctx.R1 - ctx.R0) == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        { uint a = ctx.R1; uint b = 0; uint r = (a + b); ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = r < a; ctx.V = (int)(~(a ^ b) & (a ^ r)) < 0; ctx.R0 = r; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // sub_800DC14 receives the word from offset 92 in R0.
                        ctx.R14 = 0x80A68CF; sub_800DC14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A68CE)) return;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A nonzero word at offset 84 is passed to CloseFile in R0, which still holds the
            // loaded value because the compare changes only the flags.
            ctx.R0 = Loads.Word(ctx.R4 + 84, 0xD003_D003);
            { uint _t = ctx.R0, _i = (uint)0; uint _r = (_t - _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _t >= _i; ctx.V = (int)((_t ^ _i) & (_t ^ _r)) < 0; }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80A68D9; CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A68D8)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Clearing offset 84 after CloseFile means a second run of this routine sees 0 and
                // skips the close.
                ctx.R0 = 0;
                Memory.Write32(ctx.R4 + 84, ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            { uint _t = ctx.R4, _i = 0, _r = (_t + _i); ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _t; ctx.V = (int)(~(_t ^ _i) & (_t ^ _r)) < 0; ctx.R0 = _r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_80A69FC runs on every path, with the structure restored into R0.
            ctx.R14 = 0x80A68E3; sub_80A69FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80A68E2)) return;
            // Restores R4 and pops the return address into R0. Targets inside 0x80A68A2 up to
            // 0x80A68E8 raise JumpError, and any other mismatch is dispatched through
            // IndirectJump.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            { uint addr = (ctx.R13); ctx.R4 = Memory.Read32(addr, 0x4700_4700); ctx.R13 = (ctx.R13) + 4; }
            { uint addr = (ctx.R13); ctx.R0 = Memory.Read32(addr, 0xB500_6500); ctx.R13 = (ctx.R13) + 4; }
            { uint _t = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(_t, (_t & 1) != 0); if ((_t & ~1u) != retAddr) { if ((_t & ~1u) - 0x80A68A2u < 0x46u) throw Recomp.JumpError(nameof(sub_80A68A0), 0x80A68E6, _t); Recomp.IndirectJump(ctx, _t); } }
        }
    }
}
