/*
 * Implements three guest routines that keep a ring of 20 message-log entries. The entries are 64
 * bytes apart, starting at offset 114800 from a base pointer read through the address held in the
 * literal 33797144u. The same structure holds a signed 16-bit write index at +22 and a byte at +11
 * that each routine sets to 1. ResetMessageLog clears the index and the first four bytes of every
 * entry. CopyStringToMessageLog fills the entry at the index and then advances it, wrapping back
 * to 0 after 19. Each routine charges guest cycles, runs pending events once Cycles reaches
 * NextEvent, mirrors the guest stack pushes and pops, and returns by comparing its popped or link
 * target with the caller's R14.
 */
using LibRecomp;
using Unsafe = System.Runtime.CompilerServices.Unsafe;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original{
        public static void ResetMessageLog(RecompContext ctx) {
            // ret is the caller's return address with the Thumb bit cleared; the closing jump
            // compares against it to choose between a plain return and an IndirectJump.
            uint ret = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(3, 5, 3, 2, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4-R6 and LR as a 16-byte frame below SP; the pops near the end restore R4-R6
            // and load the saved LR into R0 as the return target.
            uint frame = (uint)(sp - 16);
            Write32(frame, ctx.R4);
            Write32((uint)(frame + 4), ctx.R5);
            Write32((uint)(frame + 8), ctx.R6);
            Write32((uint)(frame + 12), ctx.R14);
            Cycles -= SequentialSaving(frame, 4);
            ctx.R13 = sp - 16;
            ctx.R2 = 33797144u;
            ctx.R1 = Word(ctx.R2, 2194178760u);
            ctx.R0 = 0u;
            // Zeroing the index at +22 makes the next CopyStringToMessageLog call fill entry 0.
            Write16((uint)(ctx.R1 + 22), (ushort)(ctx.R0));
            ctx.R0 = 1u;
            Write8((uint)(ctx.R1 + 11), (byte)(ctx.R0));
            // R4 counts entries and R3 is the zero to store; R5 is the offset of each entry's
            // fourth byte, where CopyStringToMessageLog starts writing text.
            ctx.R4 = 0u;
            ctx.R3 = 0u;
            ctx.R5 = 114803u;
            do {
                Cycles += 6 + ROMFetch(8, 6, 7, 3, 3);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R0 = Word(ctx.R2, 406853696u);
                // R1 is the entry number times 64, the stride between entries; for entry 3 the
                // four stores land at offsets 192+114800 through 192+114803.
                ctx.R1 = ctx.R4 << 6;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 + ctx.R5;
                Write8(ctx.R0, (byte)(ctx.R3));
                ctx.R0 = Word(ctx.R2, 1309363723u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R6 = 114800u;
                ctx.R0 = ctx.R0 + ctx.R6;
                Write8(ctx.R0, (byte)(ctx.R3));
                ctx.R0 = Word(ctx.R2, 906049025u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R6 = ctx.R6 + 1u;
                ctx.R0 = ctx.R0 + ctx.R6;
                Write8(ctx.R0, (byte)(ctx.R3));
                ctx.R0 = Word(ctx.R2, 1225214215u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 114802u;
                ctx.R0 = ctx.R0 + ctx.R1;
                Write8(ctx.R0, (byte)(ctx.R3));
                ctx.R4 = ctx.R4 + 1u;
                { uint _ra = ctx.R4; uint _rb = 19u; uint _r = _ra - _rb; ctx.N = ((int)_r) < 0; ctx.Z = _r == 0u; ctx.C = _ra >= _rb; ctx.V = ((int)((_ra ^ _rb) & (_ra ^ _r))) < 0; }
                // Signed greater-than test against 19: the loop exits once R4 reaches 20, so
                // entries 0 through 19 are cleared, 20 in all.
                if (!ctx.Z && (ctx.N == ctx.V)) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            uint lr_0 = ctx.R13;
            uint addr_1 = lr_0;
            // Pops R4-R6 from the frame pushed at entry, then pops the saved LR into R0 as the
            // jump target.
            ctx.R4 = Read32(addr_1, 1191200512u);
            ctx.R5 = Read32((uint)(addr_1 + 4), 1191200512u);
            ctx.R6 = Read32((uint)(addr_1 + 8), 1191200512u);
            Cycles -= SequentialSaving(addr_1, 3);
            ctx.R13 = lr_0 + 12u;
            uint addr_2 = ctx.R13;
            ctx.R0 = Read32(addr_2, 3021517848u);
            ctx.R13 = addr_2 + 4u;
            uint target_3 = ctx.R0;
            Cycles += JumpCycles(target_3, (target_3 & 1) != 0);
            // A target equal to ret is a normal return; a target inside this routine's own address
            // range throws; any other address is dispatched through IndirectJump.
            if ((target_3 & ~1u) != ret) {
                if ((target_3 & ~1u) - 134558122u < 86u) { throw JumpError("ResetMessageLog", 134558190u, target_3); }
                IndirectJump(ctx, target_3);
            }
        }

        /// <summary>
        /// Sets the byte at +11 of the log structure to 1 and returns through R14 without touching
        /// the stack; N and Z are updated as a flag-setting move would update them.
        /// </summary>
        public static void sub_8053200(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = 33797144u;
            ctx.R1 = Word(ctx.R0, 1925739208u);
            { uint _v = 1u; ctx.N = ((int)_v) < 0; ctx.Z = _v == 0u; ctx.R0 = _v; }
            Write8((uint)(ctx.R1 + 11), (byte)(ctx.R0));
            uint target_4 = ctx.R14;
            Cycles += JumpCycles(target_4, (target_4 & 1) != 0);
            if ((target_4 & ~1u) != ret) {
                if ((target_4 & ~1u) - 134558210u < 14u) { throw JumpError("sub_8053200", 134558216u, target_4); }
                IndirectJump(ctx, target_4);
            }
        }

        /// <summary>
        /// Takes R0 as the source string and stores R1 and R2 as bytes at offsets 114801 and 114802
        /// of the current entry, with offset 114800 set to 1.
        /// </summary>
        public static void CopyStringToMessageLog(RecompContext ctx) {
            uint ret = ctx.R14 & ~1u;
            Cycles += 11 + ROMFetch(15, 9, 15, 1, 10);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = (uint)(sp - 20);
            Write32(frame, ctx.R4);
            Write32((uint)(frame + 4), ctx.R5);
            Write32((uint)(frame + 8), ctx.R6);
            Write32((uint)(frame + 12), ctx.R7);
            Write32((uint)(frame + 16), ctx.R14);
            Cycles -= SequentialSaving(frame, 5);
            ctx.R13 = sp - 20;
            // R8 is saved by copying it to R7 and pushing one more word below the five-word frame;
            // the exit pops that word back into R8 before restoring R4-R7.
            ctx.R7 = ctx.R8;
            uint sp_1 = ctx.R13;
            Write32((uint)(sp_1 - 4), ctx.R7);
            ctx.R13 = sp_1 - 4u;
            ctx.R6 = ctx.R0;
            ctx.R0 = 33797144u;
            ctx.R12 = ctx.R0;
            ctx.R3 = Word(ctx.R0, 1578917404u);
            ctx.R0 = 22u;
            // The index at +22 is read as a signed halfword; shifting it left by 6 gives the
            // entry's byte offset.
            ctx.R4 = SignedHalfword(ctx.R3 + ctx.R0, 1292913936u);
            ctx.R4 = ctx.R4 << 6;
            ctx.R5 = 114800u;
            ctx.R0 = ctx.R4 + ctx.R5;
            ctx.R0 = ctx.R3 + ctx.R0;
            // R7 is the write cursor at the entry's fourth byte and R8 the bound at byte 62. Bytes
            // 3 through 61 can hold text, 59 in all, which leaves room for the terminator.
            ctx.R7 = ctx.R0 + 3u;
            ctx.R0 = ctx.R0 + 62u;
            ctx.R8 = ctx.R0;
            ctx.R3 = ctx.R3 + ctx.R4;
            ctx.R3 = ctx.R3 + ctx.R5;
            ctx.R0 = 1u;
            Write8(ctx.R3, (byte)(ctx.R0));
            ctx.R4 = ctx.R12;
            ctx.R3 = Word(ctx.R4, 1595432728u);
            ctx.R4 = 22u;
            ctx.R0 = SignedHalfword(ctx.R3 + ctx.R4, 404428827u);
            ctx.R0 = ctx.R0 << 6;
            ctx.R3 = ctx.R3 + ctx.R0;
            ctx.R0 = 114801u;
            ctx.R3 = ctx.R3 + ctx.R0;
            Write8(ctx.R3, (byte)(ctx.R1));
            ctx.R3 = ctx.R12;
            ctx.R1 = Word(ctx.R3, 1594384136u);
            ctx.R4 = 22u;
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4, 403249161u);
            ctx.R0 = ctx.R0 << 6;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = 114802u;
            ctx.R1 = ctx.R1 + ctx.R0;
            Write8(ctx.R1, (byte)(ctx.R2));
            // R2 and R0 hold the current source byte. R12 is copied to R1 so the code after the
            // loop can reach the structure again.
            ctx.R2 = Read8(ctx.R6, 1180780129u);
            ctx.R0 = ctx.R2;
            ctx.R1 = ctx.R12;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L1_5;
            L0_5:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            { uint _ra = ctx.R7; uint _rb = ctx.R8; ctx.C = _ra >= _rb; }
            // Once the cursor reaches the bound, the remaining source bytes are still scanned up
            // to the stop byte but are not stored.
            if (ctx.C) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(0, 1, 1, 0, 0);
                Write8(ctx.R7, (byte)(ctx.R2));
                ctx.R7 = ctx.R7 + 1u;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R6 = ctx.R6 + 1u;
            ctx.R2 = Read8(ctx.R6, 671098880u);
            ctx.R0 = ctx.R2;

            L1_5:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint _v = ctx.R0; ctx.Z = _v == 0u; }
            // Copying stops at a zero byte or a byte of 13; neither stop byte is copied.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto after_6;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint _ra = ctx.R0; uint _rb = 13u; uint _r = _ra - _rb; ctx.Z = _r == 0u; }
            if (ctx.Z) {
                goto after_6;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L0_5;
            after_6:

            Cycles += 2 + ROMFetch(4, 2, 2, 2, 0);
            ctx.R0 = 0u;
            // Terminates the text at the cursor, which is never past byte 62 of the entry.
            Write8(ctx.R7, (byte)(ctx.R0));
            ctx.R2 = Word(ctx.R1, 805384193u);
            ctx.R0 = Halfword(ctx.R2 + 22u, 2194703056u);
            ctx.R0 = ctx.R0 + 1u;
            Write16((uint)(ctx.R2 + 22), (ushort)(ctx.R0));
            // Sign-extends the incremented index to match the signed read. For example, index 19
            // becomes 20, fails the at-most-19 test and is stored back as 0, so writes cycle
            // through 20 entries.
            ctx.R0 = ctx.R0 << 16; ctx.R0 = (uint)((int)ctx.R0 >> 16);
            { uint _ra = ctx.R0; uint _rb = 19u; uint _r = _ra - _rb; ctx.N = ((int)_r) < 0; ctx.Z = _r == 0u; ctx.C = _ra >= _rb; ctx.V = ((int)((_ra ^ _rb) & (_ra ^ _r))) < 0; }
            if (ctx.Z || (ctx.N != ctx.V)) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto after_7;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R0 = 0u;
            Write16((uint)(ctx.R2 + 22), (ushort)(ctx.R0));

            after_7:
            Cycles += 4 + ROMFetch(0, 1, 3, 2, 2);
            ctx.R1 = Word(ctx.R1, 1925739208u);
            { uint _v = 1u; ctx.N = ((int)_v) < 0; ctx.Z = _v == 0u; ctx.R0 = _v; }
            Write8((uint)(ctx.R1 + 11), (byte)(ctx.R0));
            uint lr_8 = ctx.R13;
            uint addr_9 = lr_8;
            // Pops in reverse push order: first the saved R8, then R4-R7, then the return address
            // into R0.
            ctx.R3 = Read32(addr_9, 3169893616u);
            ctx.R13 = lr_8 + 4u;
            ctx.R8 = ctx.R3;
            uint addr_10 = ctx.R13;
            ctx.R4 = Read32(addr_10, 1191200512u);
            ctx.R5 = Read32((uint)(addr_10 + 4), 1191200512u);
            ctx.R6 = Read32((uint)(addr_10 + 8), 1191200512u);
            ctx.R7 = Read32((uint)(addr_10 + 12), 1191200512u);
            Cycles -= SequentialSaving(addr_10, 4);
            ctx.R13 = addr_10 + 16u;
            uint addr_11 = ctx.R13;
            ctx.R0 = Read32(addr_11, 0u);
            ctx.R13 = addr_11 + 4u;
            uint target_11 = ctx.R0;
            Cycles += JumpCycles(target_11, (target_11 & 1) != 0);
            // Uses the same return dispatch as ResetMessageLog, with the range check covering this
            // routine's own addresses.
            if ((target_11 & ~1u) != ret) {
                if ((target_11 & ~1u) - 134558226u < 160u) { throw JumpError("CopyStringToMessageLog", 134558384u, target_11); }
                IndirectJump(ctx, target_11);
            }
        }
    }
}
