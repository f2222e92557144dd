/*
 * Three routines run on an emulated CPU whose registers and flags live in RecompContext, with
 * memory reached through Memory and Loads, and elapsed time counted in Scheduler.Cycles. Each
 * routine pushes its callee-saved registers and return address on the emulated stack and keeps the
 * incoming R0 in R5. It hands R0 to a chain of Funcs readers in turn, and after each call stores
 * the value returned in R0 at a fixed offset from a base pointer read from the word at 0x0203B418.
 * After every call the routine checks for an unwind in progress. On exit it pops the saved return
 * address and either returns to the C# caller or passes control to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls ReadBlame once, clears one word, then makes eleven reader calls, two through
        /// ReadU8 and nine through ReadBool8, and stores each result as one byte. Since R5 is
        /// callee-saved, every reader sees the same R0 the routine was given.
        /// </summary>
        public static void ReadDungeonVisibility(RecompContext ctx)
        {
            // The caller's link register with bit 0 cleared is kept here so the epilogue can tell
            // whether the address it pops is an ordinary return to whoever called this method.
            var returnAddress = ctx.R14 & ~1u;
            // Time is charged before the body runs, and pending scheduler events are handled at
            // entry once the cycle count reaches NextEvent.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5 and R14 in ascending address order, which the epilogue relies on: it
            // pops R4 and R5 from sp and sp+4, then the return address from sp+8.
            var prevSp = ctx.R13;
            var sp = prevSp - 12u;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4u, ctx.R5);
            Memory.Write32(sp + 8u, ctx.R14);
            // The three stores are one multi-word transfer, so the saving that SequentialSaving
            // reports is taken off the running cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = prevSp - 12u;

            // A flag-setting register move is modelled as adding zero. The result equals the
            // source, so C and V always end up false and only N and Z depend on the value.
            var movSource0 = ctx.R0; var movZero0 = 0u; var movResult0 = movSource0 + movZero0;
            ctx.N = (int)movResult0 < 0; ctx.Z = movResult0 == 0u; ctx.C = movResult0 < movSource0; ctx.V = (int)((movSource0 ^ movResult0) & (movZero0 ^ movResult0)) < 0;
            ctx.R5 = movResult0;
            // This constant is the second argument to ReadBlame; the same value is passed in
            // ReadDungeonItems.
            ctx.R1 = 0x081071E0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address handed to the callee has bit 0 set to mark Thumb state; the
            // resume address checked just after the call is the same value with bit 0 cleared.
            ctx.R14 = 0x08081F37u;
            Funcs.ReadBlame(ctx);

            // If an unwind is in progress and TryResumeAt does not accept this address, the method
            // returns at once, so none of the later reads or stores run and the unwind carries on
            // into the caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F36u)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 2, 2, 1);
            // R4 holds the address of the base-pointer word for the whole body; being
            // callee-saved, it survives every reader call.
            ctx.R4 = 0x0203B418u;
            // Reads the base pointer and zeroes the 32-bit field at base + 0x181F8 before any
            // reader call is made.
            ctx.R0 = Loads.Word(ctx.R4, 0x18401840u);
            ctx.R1 = 0x000181F8u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = 0u;
            Memory.Write32(ctx.R0, ctx.R1);

            var movSource1 = ctx.R5; var movZero1 = 0u; var movResult1 = movSource1 + movZero1;
            ctx.N = (int)movResult1 < 0; ctx.Z = movResult1 == 0u; ctx.C = movResult1 < movSource1; ctx.V = (int)((movSource1 ^ movResult1) & (movZero1 ^ movResult1)) < 0;
            ctx.R0 = movResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F49u;
            Funcs.ReadU8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F48u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            // The base pointer is loaded again after each call because R1 and R2 are not preserved
            // across calls; only R4, which holds its address, is. The reader's byte result in R0
            // goes to base + 0x18208.
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x00018208u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource2 = ctx.R5; var movZero2 = 0u; var movResult2 = movSource2 + movZero2;
            ctx.N = (int)movResult2 < 0; ctx.Z = movResult2 == 0u; ctx.C = movResult2 < movSource2; ctx.V = (int)((movSource2 ^ movResult2) & (movZero2 ^ movResult2)) < 0;
            ctx.R0 = movResult2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F57u;
            Funcs.ReadU8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F56u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x00018209u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource3 = ctx.R5; var movZero3 = 0u; var movResult3 = movSource3 + movZero3;
            ctx.N = (int)movResult3 < 0; ctx.Z = movResult3 == 0u; ctx.C = movResult3 < movSource3; ctx.V = (int)((movSource3 ^ movResult3) & (movZero3 ^ movResult3)) < 0;
            ctx.R0 = movResult3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F65u;
            // Results from ReadBool8 are truncated to one byte and stored at consecutive offsets
            // 0x1820A through 0x18211.
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F64u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Au;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource4 = ctx.R5; var movZero4 = 0u; var movResult4 = movSource4 + movZero4;
            ctx.N = (int)movResult4 < 0; ctx.Z = movResult4 == 0u; ctx.C = movResult4 < movSource4; ctx.V = (int)((movSource4 ^ movResult4) & (movZero4 ^ movResult4)) < 0;
            ctx.R0 = movResult4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F73u;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F72u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Bu;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource5 = ctx.R5; var movZero5 = 0u; var movResult5 = movSource5 + movZero5;
            ctx.N = (int)movResult5 < 0; ctx.Z = movResult5 == 0u; ctx.C = movResult5 < movSource5; ctx.V = (int)((movSource5 ^ movResult5) & (movZero5 ^ movResult5)) < 0;
            ctx.R0 = movResult5;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F81u;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F80u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Cu;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource6 = ctx.R5; var movZero6 = 0u; var movResult6 = movSource6 + movZero6;
            ctx.N = (int)movResult6 < 0; ctx.Z = movResult6 == 0u; ctx.C = movResult6 < movSource6; ctx.V = (int)((movSource6 ^ movResult6) & (movZero6 ^ movResult6)) < 0;
            ctx.R0 = movResult6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F8Fu;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F8Eu)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Du;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource7 = ctx.R5; var movZero7 = 0u; var movResult7 = movSource7 + movZero7;
            ctx.N = (int)movResult7 < 0; ctx.Z = movResult7 == 0u; ctx.C = movResult7 < movSource7; ctx.V = (int)((movSource7 ^ movResult7) & (movZero7 ^ movResult7)) < 0;
            ctx.R0 = movResult7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081F9Du;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F9Cu)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Eu;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource8 = ctx.R5; var movZero8 = 0u; var movResult8 = movSource8 + movZero8;
            ctx.N = (int)movResult8 < 0; ctx.Z = movResult8 == 0u; ctx.C = movResult8 < movSource8; ctx.V = (int)((movSource8 ^ movResult8) & (movZero8 ^ movResult8)) < 0;
            ctx.R0 = movResult8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081FABu;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081FAAu)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001820Fu;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource9 = ctx.R5; var movZero9 = 0u; var movResult9 = movSource9 + movZero9;
            ctx.N = (int)movResult9 < 0; ctx.Z = movResult9 == 0u; ctx.C = movResult9 < movSource9; ctx.V = (int)((movSource9 ^ movResult9) & (movZero9 ^ movResult9)) < 0;
            ctx.R0 = movResult9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081FB9u;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081FB8u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x00018210u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource10 = ctx.R5; var movZero10 = 0u; var movResult10 = movSource10 + movZero10;
            ctx.N = (int)movResult10 < 0; ctx.Z = movResult10 == 0u; ctx.C = movResult10 < movSource10; ctx.V = (int)((movSource10 ^ movResult10) & (movZero10 ^ movResult10)) < 0;
            ctx.R0 = movResult10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081FC7u;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081FC6u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x00018211u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            var movSource11 = ctx.R5; var movZero11 = 0u; var movResult11 = movSource11 + movZero11;
            ctx.N = (int)movResult11 < 0; ctx.Z = movResult11 == 0u; ctx.C = movResult11 < movSource11; ctx.V = (int)((movSource11 ^ movResult11) & (movZero11 ^ movResult11)) < 0;
            ctx.R0 = movResult11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08081FD5u;
            Funcs.ReadBool8(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081FD4u)) return;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            // The ninth ReadBool8 result goes to 0x18213, so offset 0x18212 is left unwritten
            // here.
            ctx.R2 = 0x00018213u;
            // This final add sets the flags, unlike the earlier ones. N, Z, C and V reflect base +
            // 0x18213 on exit.
            var addLeft = ctx.R1; var addRight = ctx.R2; var addResult = addLeft + addRight;
            ctx.N = (int)addResult < 0; ctx.Z = addResult == 0u; ctx.C = addResult < addLeft; ctx.V = (int)((addLeft ^ addResult) & (addRight ^ addResult)) < 0;
            ctx.R1 = addResult;
            Memory.Write8(ctx.R1, (byte)ctx.R0);

            // Restores R4 and R5 from the two lowest pushed slots and moves SP past them.
            var prevSp1 = ctx.R13;
            var sp1 = prevSp1;
            ctx.R4 = Memory.Read32(sp1, 0x47004700u);
            ctx.R5 = Memory.Read32(sp1 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 2);
            ctx.R13 = prevSp1 + 8u;
            // The saved R14 is popped into R0, so R0 no longer holds the last reader's result when
            // the method returns.
            var prevSp2 = ctx.R13;
            var sp2 = prevSp2;
            ctx.R0 = Memory.Read32(sp2, 0u);
            ctx.R13 = prevSp2 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped address, ignoring bit 0, matches the one captured at entry,
            // returning from the C# method is enough to continue the caller.
            if ((target & ~1u) != returnAddress)
            {
                // The unsigned subtraction tests whether the target lies inside this routine,
                // 0x08081F2E up to but not including 0x0808201C. Any such target throws JumpError.
                // For example, 0x08081F00 yields 0xFFFFFFD2, which is not below 0xEE, so it goes
                // to IndirectJump instead.
                if ((target & ~1u) - 0x08081F2Eu < 0xEEu)
                    throw Recomp.JumpError("ReadDungeonVisibility", 0x08081FE0u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Makes three ReadS16 calls with the incoming R0 and stores each result as a 16-bit value
        /// at base + 0x1CED6, 0x1CED8 and 0x1CEDA. Unlike its neighbours, it makes no ReadBlame
        /// call first.
        /// </summary>
        public static void ReadDungeonMusic(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var prevSp = ctx.R13;
            var sp = prevSp - 12u;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4u, ctx.R5);
            Memory.Write32(sp + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = prevSp - 12u;

            var movSource0 = ctx.R0; var movZero0 = 0u; var movResult0 = movSource0 + movZero0;
            ctx.N = (int)movResult0 < 0; ctx.Z = movResult0 == 0u; ctx.C = movResult0 < movSource0; ctx.V = (int)((movSource0 ^ movResult0) & (movZero0 ^ movResult0)) < 0;
            ctx.R5 = movResult0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08082025u;
            // The first reader call comes straight after the prologue. R5 keeps the argument so it
            // can be put back in R0 before each later call.
            Funcs.ReadS16(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082024u)) return;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 2, 2, 1);
            // R4 is set only after the first call returns, so that call receives the caller's R4
            // rather than the base-pointer address.
            ctx.R4 = 0x0203B418u;
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001CED6u;
            ctx.R1 = ctx.R1 + ctx.R2;
            // Only the low 16 bits of R0 are written, so sign bits above bit 15 are dropped.
            Memory.Write16(ctx.R1, (ushort)ctx.R0);

            var movSource1 = ctx.R5; var movZero1 = 0u; var movResult1 = movSource1 + movZero1;
            ctx.N = (int)movResult1 < 0; ctx.Z = movResult1 == 0u; ctx.C = movResult1 < movSource1; ctx.V = (int)((movSource1 ^ movResult1) & (movZero1 ^ movResult1)) < 0;
            ctx.R0 = movResult1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08082035u;
            Funcs.ReadS16(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082034u)) return;

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001CED8u;
            ctx.R1 = ctx.R1 + ctx.R2;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);

            var movSource2 = ctx.R5; var movZero2 = 0u; var movResult2 = movSource2 + movZero2;
            ctx.N = (int)movResult2 < 0; ctx.Z = movResult2 == 0u; ctx.C = movResult2 < movSource2; ctx.V = (int)((movSource2 ^ movResult2) & (movZero2 ^ movResult2)) < 0;
            ctx.R0 = movResult2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08082043u;
            Funcs.ReadS16(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082042u)) return;

            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 2, 2, 3, 1);
            ctx.R1 = Loads.Word(ctx.R4, 0x18891889u);
            ctx.R2 = 0x0001CEDAu;
            // As in ReadDungeonVisibility, only the last address computation sets the flags, here
            // from base + 0x1CEDA.
            var addLeft = ctx.R1; var addRight = ctx.R2; var addResult = addLeft + addRight;
            ctx.N = (int)addResult < 0; ctx.Z = addResult == 0u; ctx.C = addResult < addLeft; ctx.V = (int)((addLeft ^ addResult) & (addRight ^ addResult)) < 0;
            ctx.R1 = addResult;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);

            var prevSp1 = ctx.R13;
            var sp1 = prevSp1;
            ctx.R4 = Memory.Read32(sp1, 0x47004700u);
            ctx.R5 = Memory.Read32(sp1 + 4u, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 2);
            ctx.R13 = prevSp1 + 8u;
            var prevSp2 = ctx.R13;
            var sp2 = prevSp2;
            // Pops the saved link register into R0 as the jump target, overwriting the last
            // ReadS16 result.
            ctx.R0 = Memory.Read32(sp2, 0xB418B418u);
            ctx.R13 = prevSp2 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // This routine covers 0x0808201E up to 0x0808205F. A target such as 0x08082040
                // gives 0x22, which is below 0x42, so JumpError is thrown rather than jumping back
                // into the middle of this code.
                if ((target & ~1u) - 0x0808201Eu < 0x42u)
                    throw Recomp.JumpError("ReadDungeonMusic", 0x0808204Eu, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

        /// <summary>
        /// Calls ReadBlame, then runs a loop of 64 passes. Each pass calls ReadItem and ReadTilePos
        /// on the incoming R0 and calls SpawnItem when bit 0 of the first local byte is set. Eight
        /// bytes of stack serve as scratch space shared by these calls.
        /// </summary>
        public static void ReadDungeonItems(RecompContext ctx)
        {
            var returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var prevSp = ctx.R13;
            // Five registers are saved here (R4 to R7 and R14), taking 20 bytes; the epilogue pops
            // four of them and then the return address.
            var sp = prevSp - 20u;
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4u, ctx.R5);
            Memory.Write32(sp + 8u, ctx.R6);
            Memory.Write32(sp + 12u, ctx.R7);
            Memory.Write32(sp + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = prevSp - 20u;
            // Reserves an 8-byte local area at the new SP. R1 points to its start and R4 to its
            // second word during the loop.
            ctx.R13 = ctx.R13 - 8u;

            var movSource0 = ctx.R0; var movZero0 = 0u; var movResult0 = movSource0 + movZero0;
            ctx.N = (int)movResult0 < 0; ctx.Z = movResult0 == 0u; ctx.C = movResult0 < movSource0; ctx.V = (int)((movSource0 ^ movResult0) & (movZero0 ^ movResult0)) < 0;
            ctx.R5 = movResult0;
            ctx.R1 = 0x081071E0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0808206Du;
            Funcs.ReadBlame(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808206Cu)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R4 = SP+4 and R7 = SP stay fixed for the whole loop, because SP does not move inside
            // it and both registers are callee-saved. R6 starts the pass counter at 63.
            ctx.R4 = ctx.R13 + 4u;
            ctx.R7 = ctx.R13;
            ctx.R6 = 63u;
            // R6 is decremented at the end of each pass, and the loop leaves only when it becomes
            // negative. Trace: 63 becomes 62 on the first pass, 0 stays 0 on pass 63, and pass 64
            // takes it to -1 and breaks, so there are 64 passes.
            while (true)
            {
                // Scheduler events are checked once per pass as well as at entry, so a long loop
                // cannot starve them.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                var movSource1 = ctx.R5; var movZero1 = 0u; var movResult1 = movSource1 + movZero1;
                ctx.N = (int)movResult1 < 0; ctx.Z = movResult1 == 0u; ctx.C = movResult1 < movSource1; ctx.V = (int)((movSource1 ^ movResult1) & (movZero1 ^ movResult1)) < 0;
                ctx.R0 = movResult1;
                // ReadItem gets the incoming R0 again and SP, the start of the local area, as its
                // second argument.
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808207Bu;
                Funcs.ReadItem(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808207Au)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                // ReadTilePos gets SP+4, the second word of the local area. The flag-setting move
                // only affects flags, which the following code overwrites.
                var movSource2 = ctx.R4; var movZero2 = 0u; var movResult2 = movSource2 + movZero2;
                ctx.N = (int)movResult2 < 0; ctx.Z = movResult2 == 0u; ctx.C = movResult2 < movSource2; ctx.V = (int)((movSource2 ^ movResult2) & (movZero2 ^ movResult2)) < 0;
                ctx.R1 = movResult2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08082083u;
                Funcs.ReadTilePos(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082082u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // Reads the first byte of the local area at R7 and tests bit 0. When the bit is
                // clear, the spawn call is skipped and only the branch is timed.
                ctx.R1 = Memory.Read8(ctx.R7, 0x40084008u);
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                var maskResult = ctx.R0;
                ctx.Z = maskResult == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // SpawnItem receives R0 = SP+4, R1 = SP and R2 = 0. The move of R2 sets N and
                    // Z last, leaving Z true and N false, with C and V taken from the earlier
                    // move.
                    var movSource3 = ctx.R4; var movZero3 = 0u; var movResult3 = movSource3 + movZero3;
                    ctx.C = movResult3 < movSource3; ctx.V = (int)((movSource3 ^ movResult3) & (movZero3 ^ movResult3)) < 0;
                    ctx.R0 = movResult3;
                    ctx.R1 = ctx.R13;
                    var zero = 0u;
                    ctx.N = (int)zero < 0; ctx.Z = zero == 0u;
                    ctx.R2 = zero;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08082097u;
                    Funcs.SpawnItem(ctx);

                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08082096u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The decrement itself leaves the flags alone; the compare with zero sets them,
                // and N != V means R6 is signed-less-than zero.
                ctx.R6 = ctx.R6 - 1u;
                var cmpLeft = ctx.R6; var cmpRight = 0u; var cmpResult = cmpLeft - cmpRight;
                ctx.N = (int)cmpResult < 0; ctx.Z = cmpResult == 0u; ctx.C = cmpLeft >= cmpRight; ctx.V = (int)((cmpLeft ^ cmpRight) & (cmpLeft ^ cmpResult)) < 0;
                if (ctx.N != ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Runs once after the loop ends. Releasing the 8-byte local area must come before the
            // pops, or the saved registers would be read from the wrong slots.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8u;

            var prevSp1 = ctx.R13;
            var sp1 = prevSp1;
            ctx.R4 = Memory.Read32(sp1, 0x47004700u);
            ctx.R5 = Memory.Read32(sp1 + 4u, 0x47004700u);
            ctx.R6 = Memory.Read32(sp1 + 8u, 0x47004700u);
            ctx.R7 = Memory.Read32(sp1 + 12u, 0x47004700u);
            // Four registers come back in one sequential transfer, so the cycle saving is computed
            // for a count of 4.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp1, 4);
            ctx.R13 = prevSp1 + 16u;
            var prevSp2 = ctx.R13;
            var sp2 = prevSp2;
            // The saved return address is popped into R0, so the caller does not get a result in
            // R0 from this routine.
            ctx.R0 = Memory.Read32(sp2, 0x71E071E0u);
            ctx.R13 = prevSp2 + 4u;
            var target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 0x08082062 up to 0x080820A7 are inside this routine and raise
                // JumpError naming 0x080820A2. Any other mismatching target goes to IndirectJump.
                if ((target & ~1u) - 0x08082062u < 0x46u)
                    throw Recomp.JumpError("ReadDungeonItems", 0x080820A2u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
