/*
 * Implements routines that work on one register context: each takes its arguments in ctx.R0 to R2
 * and leaves its result in R0. Each adds a cycle charge to Scheduler.Cycles first and runs
 * Recomp.HandleEvents once Cycles reaches NextEvent. A four-word bit-stream state is shared by the
 * bit routines: the current byte pointer at +0, buffer start plus length at +4, the bit position
 * inside the current byte at +8, and a running bit count at +12. InitBitReader or InitBitWriter
 * fills that state, and then ReadBits, WriteBits and sub_80948E4 advance it. Every method returns
 * by comparing its jump target with the R14 it was entered with.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GetDungeonExitReasonFromMoveOrItemID(RecompContext ctx)
        {
            // Bit 0 is cleared so the exit check compares addresses only, whatever mode bit the
            // caller's R14 carried.
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            { uint _sp_s = ctx.R13; Memory.Write32(_sp_s - 4u, ctx.R14); ctx.R13 = _sp_s - 4u; }
            // The shift pairs zero-extend the arguments: R2 keeps the low 16 bits of the first and
            // R0 the low byte of the second. For example, R0=0x12345678 and R1=0x1FF give
            // R2=0x5678 and R0=0xFF.
            ctx.R0 = ctx.R0 << 16;
            ctx.R2 = ctx.R0 >> 16;
            ctx.R1 = ctx.R1 << 24;
            ctx.R0 = ctx.R1 >> 24;

            { uint _di_a = ctx.R0; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
            // A second argument whose low byte is zero selects the first argument; any other byte
            // is looked up with GetItemCategory.
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword
                // kept in R2, so 0xFFFF returns 0xFFFFFFFF and 0x0123 returns 0x123.
                ctx.R0 = ctx.R2 << 16;
                { uint _as_v = (uint)((int)ctx.R0 >> 16); ctx.N = (_as_v & 0x80000000u) != 0; ctx.Z = _as_v == 0; ctx.C = (ctx.R0 & 0x8000u) != 0; ctx.R0 = _as_v; }
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The resume address carries bit 0 set, while TryResumeAt below is given the even
                // form of the same address.
                ctx.R14 = 0x0809483B;

                // GetItemCategory receives the zero-extended byte in R0 and leaves its category in
                // R0.
                Funcs.GetItemCategory(ctx);

                // If an unwind is in progress and cannot resume at this point, the method returns
                // at once and skips the rest.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0809483A)) return;

                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Only the low byte of the returned category is compared.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;

                { uint _ci_a = ctx.R0; uint _ci_b = 9u; uint _ci_r = _ci_a - _ci_b; ctx.N = (_ci_r & 0x80000000u) != 0; ctx.Z = _ci_r == 0; ctx.C = _ci_a >= _ci_b; ctx.V = ((_ci_a ^ _ci_b) & (_ci_a ^ _ci_r) & 0x80000000u) != 0; }
                // Any category other than 9 yields 0x89 << 2 = 0x224; category 9 yields 0x223, one
                // less.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0x00000089;
                    { uint _ls_v = ctx.R0 << 2; ctx.N = (_ls_v & 0x80000000u) != 0; ctx.Z = _ls_v == 0; ctx.C = (ctx.R0 & 0x40000000u) != 0; ctx.R0 = _ls_v; }
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x00000223;
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // The saved return address is popped into R1 rather than R0, so the result computed
            // above survives the return.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { uint _si_a = ctx.R13; uint _si_n = _si_a; ctx.R1 = Memory.Read32(_si_n, 0u); ctx.R13 = _si_a + 4u; }
            uint _rj = ctx.R1;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_rj, (_rj & 1) != 0);
            // A target equal to the entry lr is a plain return. Any other target goes through
            // Recomp.IndirectJump, except one inside this method's own span [0x0809482A,
            // 0x0809485A), which throws JumpError.
            if ((_rj & ~1u) != lr)
            {
                if ((_rj & ~1u) - 0x0809482Au < 0x30u)
                    throw Recomp.JumpError("GetDungeonExitReasonFromMoveOrItemID", 0x08094858, _rj);
                Recomp.IndirectJump(ctx, _rj);
            }
            return;
        }

        /// <summary>
        /// Fills the bit-stream state at R0 for a buffer at R1 of R2 bytes. It makes no call, so it
        /// returns through R14 without using the stack.
        /// </summary>
        public static void InitBitReader(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 3, 3, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // +0 starts at the buffer itself, so the first bit read comes from its first byte.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = 0;
            // The bit position at +8 and the bit count at +12 both start at zero.
            Memory.Write32(ctx.R0 + 8u, ctx.R3);
            Memory.Write32(ctx.R0 + 12u, ctx.R3);

            { uint _ab_a = ctx.R1; uint _ab_b = ctx.R2; uint _ab_r = _ab_a + _ab_b; ctx.N = (_ab_r & 0x80000000u) != 0; ctx.Z = _ab_r == 0; ctx.C = _ab_r < _ab_a; ctx.V = ((_ab_a ^ _ab_r) & (_ab_b ^ _ab_r) & 0x80000000u) != 0; ctx.R1 = _ab_r; }
            // +4 gets the buffer start plus its length. For example, a buffer at 0x02000000 of 16
            // bytes stores 0x02000010.
            Memory.Write32(ctx.R0 + 4u, ctx.R1);
            uint p_rs = ctx.R14;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(p_rs, (p_rs & 1) != 0);
            if ((p_rs & ~1u) != lr)
            {
                // Targets inside [0x0809485E, 0x0809486A) throw JumpError.
                if ((p_rs & ~1u) - 0x0809485Eu < 0xCu)
                    throw Recomp.JumpError("InitBitReader", 0x08094868, p_rs);
                Recomp.IndirectJump(ctx, p_rs);
            }
            return;
        }

        /// <summary>
        /// Builds the same state layout as InitBitReader, then zeroes the buffer with MemoryClear8.
        /// This zeroing matters because WriteBits and sub_80948E4 only OR bits into the
        /// destination.
        /// </summary>
        public static void InitBitWriter(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            { uint _sp_s = ctx.R13; Memory.Write32(_sp_s - 4u, ctx.R14); ctx.R13 = _sp_s - 4u; }
            // R14 was pushed above because the nested call overwrites it.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R3 = 0;
            Memory.Write32(ctx.R0 + 8u, ctx.R3);
            Memory.Write32(ctx.R0 + 12u, ctx.R3);
            ctx.R3 = ctx.R1 + ctx.R2;
            Memory.Write32(ctx.R0 + 4u, ctx.R3);

            // MemoryClear8 takes the buffer in R0 and the byte count in R1, the same length that
            // went into +4.
            ctx.R0 = ctx.R1;

            { uint _ab_a = ctx.R2; uint _ab_b = 0u; uint _ab_r = _ab_a + _ab_b; ctx.N = (_ab_r & 0x80000000u) != 0; ctx.Z = _ab_r == 0; ctx.C = _ab_r < _ab_a; ctx.V = ((_ab_a ^ _ab_r) & (_ab_b ^ _ab_r) & 0x80000000u) != 0; ctx.R1 = _ab_r; }
            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume address carries bit 0 set; the unwind check below uses 0x08094882.
            ctx.R14 = 0x08094883;

            Funcs.MemoryClear8(ctx);
            // An unwind that cannot resume here abandons the method before its stack slot is
            // popped.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08094882)) return;

            // The return address is popped into R0 and used as the jump target, so R0 holds it on
            // exit.
            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R0 = Memory.Read32(_lsp_n, 0u); ctx.R13 = _lsp_a + 4u; }
            uint _rj = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_rj, (_rj & 1) != 0);
            if ((_rj & ~1u) != lr)
            {
                // Targets inside [0x0809486E, 0x08094886) throw JumpError.
                if ((_rj & ~1u) - 0x0809486Eu < 0x18u)
                    throw Recomp.JumpError("InitBitWriter", 0x08094884, _rj);
                Recomp.IndirectJump(ctx, _rj);
            }
            return;
        }

        /// <summary>
        /// Does nothing to any state. It returns through R14 and, unlike the other methods, has no
        /// own-span check before IndirectJump.
        /// </summary>
        public static void FinishBitSerializer(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            uint p_ib = ctx.R14;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(p_ib, (p_ib & 1) != 0);
            if ((p_ib & ~1u) != lr)
            {
                Recomp.IndirectJump(ctx, p_ib);
            }
            return;
        }

        /// <summary>
        /// Appends R2 bits, taken from the bytes at R1 lowest bit first, to the stream whose state
        /// is at R0.
        /// </summary>
        public static void WriteBits(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            { uint _sp_s = ctx.R13; Memory.Write32(_sp_s - 20u, ctx.R4); Memory.Write32(_sp_s - 16u, ctx.R5); Memory.Write32(_sp_s - 12u, ctx.R6); Memory.Write32(_sp_s - 8u, ctx.R7); Memory.Write32(_sp_s - 4u, ctx.R14); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_s - 20u, 5); ctx.R13 = _sp_s - 20u; }
            // R3 holds the state, R4 the bits left, R5 the bit index inside the current source
            // byte, and R6 the source byte pointer.
            ctx.R3 = ctx.R0;
            ctx.R4 = ctx.R2;
            ctx.R5 = 0;
            ctx.R6 = ctx.R1;

            { uint _di_a = ctx.R4; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
            // A count of zero skips the loop and leaves the state untouched.
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R7 stays 1 for the whole loop; it serves both as the mask that isolates one
                // source bit and as the bit that is shifted into place.
                ctx.R7 = 0x00000001;

                while (true)
                {
                    Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    // The source byte is shifted right by R5, which is always below 8, so its bits
                    // come out from bit 0 upward.
                    ctx.R0 = Memory.Read8(ctx.R6, 1077428280u);
                    ctx.R0 = Shifter.ASR(ctx.R0, ctx.R5 & 0xFF);
                    ctx.R0 = ctx.R0 & ctx.R7;

                    { uint _ts_v = ctx.R0; ctx.Z = _ts_v == 0; }
                    // A zero bit writes nothing; the destination bit keeps whatever value it
                    // already had.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(0, 1, 2, 2, 2);
                        // The destination pointer and bit position are reread from the state on
                        // every pass, because both are advanced in memory below.
                        ctx.R2 = Loads.Word(ctx.R3, 473439288u);
                        ctx.R1 = Loads.Word(ctx.R3 + 8u, 1082671240u);

                        { uint _ab_a = ctx.R7; uint _ab_b = 0u; uint _ab_r = _ab_a + _ab_b; ctx.C = _ab_r < _ab_a; ctx.R0 = _ab_r; }
                        // A set bit becomes 1 << position and is ORed into the current destination
                        // byte; for example, position 6 ORs 0x40.
                        ctx.R0 = Shifter.LSL(ctx.R0, ctx.R1 & 0xFF);
                        ctx.R1 = Memory.Read8(ctx.R2, 1880125456u);
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                    }

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // After eight source bits, R6 moves to the next source byte and R5 restarts at
                    // 0.
                    ctx.R5 = ctx.R5 + 1u;

                    { uint _di_r = ctx.R5 - 8u; ctx.Z = _di_r == 0; }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R6 = ctx.R6 + 1u;
                        ctx.R5 = 0x00000000;
                    }

                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                    // The destination bit position at +8 counts from 0 to 7. Reaching 8 advances
                    // the pointer at +0 by one byte and resets the position.
                    ctx.R0 = Loads.Word(ctx.R3 + 8u, 1620598936u);
                    ctx.R0 = ctx.R0 + 1u;
                    Memory.Write32(ctx.R3 + 8u, ctx.R0);

                    { uint _di_r = ctx.R0 - 8u; ctx.Z = _di_r == 0; }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 2, 2, 0, 1);
                        ctx.R0 = Loads.Word(ctx.R3, 1612210200u);
                        ctx.R0 = ctx.R0 + 1u;
                        Memory.Write32(ctx.R3, ctx.R0);
                        ctx.R0 = 0x00000000;
                        Memory.Write32(ctx.R3 + 8u, ctx.R0);
                    }

                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // +12 counts every bit written, whether it was 0 or 1.
                    ctx.R0 = Loads.Word(ctx.R3 + 12u, 1624793304u);
                    ctx.R0 = ctx.R0 + 1u;
                    Memory.Write32(ctx.R3 + 12u, ctx.R0);

                    // Trace for 3 bits from source byte 0b101 with position 6: bit 6 of the
                    // current byte is set, position goes to 7, then to 8, which rolls over to the
                    // next byte at position 0, where bit 0 is set. The count grows by 3.
                    ctx.R4 = ctx.R4 - 1u;
                    { uint _di_a = ctx.R4; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
                    if (ctx.Z) break;

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // R4 to R7 are restored from the stack, and then the return address is popped into R0.
            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R4 = Memory.Read32(_lsp_n, 1191200512u); ctx.R5 = Memory.Read32(_lsp_n + 4u, 1191200512u); ctx.R6 = Memory.Read32(_lsp_n + 8u, 1191200512u); ctx.R7 = Memory.Read32(_lsp_n + 12u, 1191200512u); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_lsp_n, 4); ctx.R13 = _lsp_a + 16u; }
            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R0 = Memory.Read32(_lsp_n, 3044062576u); ctx.R13 = _lsp_a + 4u; }
            uint _rj = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_rj, (_rj & 1) != 0);
            if ((_rj & ~1u) != lr)
            {
                // Targets inside [0x0809488E, 0x080948E4) throw JumpError.
                if ((_rj & ~1u) - 0x0809488Eu < 0x56u)
                    throw Recomp.JumpError("WriteBits", 0x080948E2, _rj);
                Recomp.IndirectJump(ctx, _rj);
            }
            return;
        }

        /// <summary>
        /// Writes R2 whole bytes from R1 into the stream at R0, at the current bit position,
        /// splitting each byte across two destination bytes.
        /// </summary>
        public static void sub_80948E4(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            { uint _sp_s = ctx.R13; Memory.Write32(_sp_s - 16u, ctx.R4); Memory.Write32(_sp_s - 12u, ctx.R5); Memory.Write32(_sp_s - 8u, ctx.R6); Memory.Write32(_sp_s - 4u, ctx.R14); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_s - 16u, 4); ctx.R13 = _sp_s - 16u; }
            // R4 holds the state, R5 the bytes left, and R6 the source pointer.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R2;
            ctx.R6 = ctx.R1;

            { uint _di_a = ctx.R5; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
            // A zero byte count skips the loop entirely.
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(3, 4, 7, 5, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    // The source byte is shifted left by the bit position at +8, so its low part
                    // lands in the current byte and its high part in the next.
                    ctx.R1 = Memory.Read8(ctx.R6, 1082212481u);
                    ctx.R0 = Loads.Word(ctx.R4 + 8u, 1747150883u);
                    // Example: 0xB5 at position 3 gives 0x5A8. The current byte is ORed with 0xA8
                    // and the next byte with 0x05.
                    ctx.R1 = Shifter.LSL(ctx.R1, ctx.R0 & 0xFF);
                    ctx.R3 = Loads.Word(ctx.R4, 470293512u);
                    ctx.R2 = Memory.Read8(ctx.R3, 1125139216u);

                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R2;
                    Memory.Write8(ctx.R3, (byte)ctx.R0);
                    // The pointer is reread before being advanced by one, so each source byte
                    // moves the stream exactly one byte forward.
                    ctx.R2 = Loads.Word(ctx.R4, 1612734496u);

                    ctx.R0 = ctx.R2 + 1u;
                    Memory.Write32(ctx.R4, ctx.R0);
                    // Only the bits pushed above bit 7 reach the next byte. At position 0 this is
                    // zero, yet that next byte is still read and written back.
                    ctx.R1 = (uint)((int)ctx.R1 >> 8);
                    ctx.R0 = Memory.Read8(ctx.R2 + 1u, 1884385361u);

                    ctx.R1 = ctx.R1 | ctx.R0;
                    Memory.Write8(ctx.R2 + 1u, (byte)ctx.R1);
                    ctx.R6 = ctx.R6 + 1u;
                    // The bit count grows by 8 per byte, while the position at +8 is never changed
                    // here.
                    ctx.R0 = Loads.Word(ctx.R4 + 12u, 1625317600u);

                    ctx.R0 = ctx.R0 + 8u;
                    Memory.Write32(ctx.R4 + 12u, ctx.R0);

                    // The loop ends when the remaining byte count reaches zero after its
                    // decrement.
                    ctx.R5 = ctx.R5 - 1u;
                    { uint _di_a = ctx.R5; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
                    if (ctx.Z) break;

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R4 = Memory.Read32(_lsp_n, 1191200512u); ctx.R5 = Memory.Read32(_lsp_n + 4u, 1191200512u); ctx.R6 = Memory.Read32(_lsp_n + 8u, 1191200512u); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_lsp_n, 3); ctx.R13 = _lsp_a + 12u; }
            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R0 = Memory.Read32(_lsp_n, 0u); ctx.R13 = _lsp_a + 4u; }
            uint _rj = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_rj, (_rj & 1) != 0);
            if ((_rj & ~1u) != lr)
            {
                // Targets inside [0x080948E6, 0x08094922) throw JumpError.
                if ((_rj & ~1u) - 0x080948E6u < 0x3Cu)
                    throw Recomp.JumpError("sub_80948E4", 0x08094920, _rj);
                Recomp.IndirectJump(ctx, _rj);
            }
            return;
        }

        /// <summary>
        /// Reads R2 bits from the stream whose state is at R0 into the bytes at R1, filling each
        /// destination byte from bit 0 upward.
        /// </summary>
        public static void ReadBits(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            { uint _sp_s = ctx.R13; Memory.Write32(_sp_s - 20u, ctx.R4); Memory.Write32(_sp_s - 16u, ctx.R5); Memory.Write32(_sp_s - 12u, ctx.R6); Memory.Write32(_sp_s - 8u, ctx.R7); Memory.Write32(_sp_s - 4u, ctx.R14); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_sp_s - 20u, 5); ctx.R13 = _sp_s - 20u; }
            // R3 holds the state, R5 the bits left, R6 the bit index inside the destination byte,
            // and R2 the destination pointer.
            ctx.R3 = ctx.R0;
            ctx.R5 = ctx.R2;
            ctx.R6 = 0;
            ctx.R2 = ctx.R1;

            { uint _di_a = ctx.R5; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
            // A count of zero writes nothing and leaves the state as it was.
            if (ctx.Z)
            {
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                while (true)
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                    { uint _cw_a = ctx.R6; uint _cw_b = 0u; uint _cw_r = _cw_a - _cw_b; ctx.Z = _cw_r == 0; ctx.C = _cw_a >= _cw_b; }
                    // A destination byte is zeroed when its first bit is about to be filled.
                    // Earlier contents therefore never mix in, and a final partial byte has zeros
                    // above its last bit.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        Memory.Write8(ctx.R2, (byte)ctx.R6);
                    }

                    Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 3, 1);
                    // R7 and R4 cache the source pointer and bit position; the updates below are
                    // computed from these copies.
                    ctx.R7 = Loads.Word(ctx.R3, 1755080860u);
                    ctx.R0 = Memory.Read8(ctx.R7, 1092632864u);
                    ctx.R4 = Loads.Word(ctx.R3 + 8u, 553722113u);
                    // The current source bit is isolated by shifting right by the position and
                    // masking with 1.
                    ctx.R0 = Shifter.ASR(ctx.R0, ctx.R4 & 0xFF);
                    ctx.R1 = 0x00000001;
                    ctx.R0 = ctx.R0 & ctx.R1;

                    { uint _ts_v = ctx.R0; ctx.Z = _ts_v == 0; }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 1, 1);

                        { uint _ab_a = ctx.R1; uint _ab_b = 0u; uint _ab_r = _ab_a + _ab_b; ctx.C = _ab_r < _ab_a; ctx.R0 = _ab_r; }
                        // A set bit is ORed in at destination position R6; a clear bit needs no
                        // write, because the byte was zeroed.
                        ctx.R0 = Shifter.LSL(ctx.R0, ctx.R6 & 0xFF);
                        ctx.R1 = Memory.Read8(ctx.R2, 1880125456u);
                        ctx.R0 = ctx.R0 | ctx.R1;
                        Memory.Write8(ctx.R2, (byte)ctx.R0);
                    }

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // After eight bits, the destination pointer moves on and R6 restarts at 0.
                    ctx.R6 = ctx.R6 + 1u;

                    { uint _di_r = ctx.R6 - 8u; ctx.Z = _di_r == 0; }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 + 1u;
                        ctx.R6 = 0x00000000;
                    }

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // The new position is the cached R4 plus one. At 8 it rolls over: the pointer
                    // becomes R7+1 and the position returns to 0.
                    ctx.R0 = ctx.R4 + 1u;
                    Memory.Write32(ctx.R3 + 8u, ctx.R0);

                    { uint _di_r = ctx.R0 - 8u; ctx.Z = _di_r == 0; }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 2, 1, 0, 0);
                        ctx.R0 = ctx.R7 + 1u;
                        Memory.Write32(ctx.R3, ctx.R0);
                        ctx.R0 = 0x00000000;
                        Memory.Write32(ctx.R3 + 8u, ctx.R0);
                    }

                    Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // +12 counts every bit consumed.
                    ctx.R0 = Loads.Word(ctx.R3 + 12u, 1624793304u);
                    ctx.R0 = ctx.R0 + 1u;
                    Memory.Write32(ctx.R3 + 12u, ctx.R0);

                    // Trace for 10 bits at source position 5: the first 8 bits fill destination
                    // byte 0, and 2 bits go to bits 0 and 1 of byte 1. The source pointer rolls
                    // over once, after 3 bits, ending at position 7, and the count grows by 10.
                    ctx.R5 = ctx.R5 - 1u;
                    { uint _di_a = ctx.R5; uint _di_b = 0u; uint _di_r = _di_a - _di_b; ctx.N = (_di_r & 0x80000000u) != 0; ctx.Z = _di_r == 0; ctx.C = _di_a >= _di_b; ctx.V = ((_di_a ^ _di_b) & (_di_a ^ _di_r) & 0x80000000u) != 0; }
                    if (ctx.Z) break;

                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R4 = Memory.Read32(_lsp_n, 1191200512u); ctx.R5 = Memory.Read32(_lsp_n + 4u, 1191200512u); ctx.R6 = Memory.Read32(_lsp_n + 8u, 1191200512u); ctx.R7 = Memory.Read32(_lsp_n + 12u, 1191200512u); Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_lsp_n, 4); ctx.R13 = _lsp_a + 16u; }
            { uint _lsp_a = ctx.R13; uint _lsp_n = _lsp_a; ctx.R0 = Memory.Read32(_lsp_n, 0u); ctx.R13 = _lsp_a + 4u; }
            uint _rj = ctx.R0;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(_rj, (_rj & 1) != 0);
            if ((_rj & ~1u) != lr)
            {
                // Targets inside [0x08094926, 0x0809497E) throw JumpError.
                if ((_rj & ~1u) - 0x08094926u < 0x58u)
                    throw Recomp.JumpError("ReadBits", 0x0809497C, _rj);
                Recomp.IndirectJump(ctx, _rj);
            }
            return;
        }

        /// <summary>
        /// Stores the address 0x02038C70 into the word at 0x0203B46C and returns through R14
        /// without using the stack.
        /// </summary>
        public static void LoadGameOptions(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Both addresses are left in R1 and R0 on return, because the method returns straight
            // through R14.
            ctx.R1 = 0x0203B46C;
            ctx.R0 = 0x02038C70;
            Memory.Write32(ctx.R1, ctx.R0);
            uint p_sl = ctx.R14;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(p_sl, (p_sl & 1) != 0);
            if ((p_sl & ~1u) != lr)
            {
                if ((p_sl & ~1u) - 0x08094982u < 0xEu)
                    throw Recomp.JumpError("LoadGameOptions", 0x08094986, p_sl);
                Recomp.IndirectJump(ctx, p_sl);
            }
            return;
        }

        /// <summary>
        /// Returns in R0 the same fixed address that LoadGameOptions stores, without reading
        /// memory.
        /// </summary>
        public static void GetGameOptions(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;

            Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            // Targets inside [0x08094992, 0x08094998) throw JumpError, and any other non-matching
            // target goes through IndirectJump.
            ctx.R0 = 0x02038C70;
            uint p_xl = ctx.R14;
            Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(p_xl, (p_xl & 1) != 0);
            if ((p_xl & ~1u) != lr)
            {
                if ((p_xl & ~1u) - 0x08094992u < 0x6u)
                    throw Recomp.JumpError("GetGameOptions", 0x08094992, p_xl);
                Recomp.IndirectJump(ctx, p_xl);
            }
            return;
        }

    }
}
