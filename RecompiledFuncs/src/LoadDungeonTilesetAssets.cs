/*
 * Loads a set of assets chosen by a signed halfword stored at offset 0x3A0E of the structure whose
 * address is kept at 0x0203B418. For each asset it uses sprintf to write a name into a 12-byte
 * guest stack buffer, then passes that buffer to OpenFileAndGetFileDataPtr with 0x083B0000 as the
 * second argument. Each opened file is then decompressed and closed, kept open with its data
 * pointer stored in a global, or read with ReadAnimatedColorData. Guest registers, flags and stack
 * in ctx change the way the Thumb instructions would, and each block charges Scheduler.Cycles. A
 * halfword above 63 selects a different format and size for the fourth file, and a byte table
 * entry selects the last two flag bytes written at 0x0202F314.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Reads no incoming arguments from R0-R3; all of its inputs come from fixed guest
        /// addresses. R13 must point at a stack with at least 36 bytes free below it: 20 bytes for
        /// R4-R7 and LR, 4 for R8, and 12 for the name buffer.
        /// </summary>
        public static void LoadDungeonTilesetAssets(RecompContext ctx) {
            uint R15t;
            // BASE and SIZE give the guest address range of this function. They are used to build
            // link values for calls and to reject a return target that lands inside the function.
            const uint BASE = 0x0804966EU;
            const uint SIZE = 0x1B2U;
            // The epilogue compares the popped target against this value, with the Thumb bit
            // cleared, to decide whether the function can simply return to its C# caller.
            R15t = ctx.R14 & ~1U;  // Return address (caller, normalized)
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(7, 6, 6, 3, 4);
            // Pending events are handled once the entry cost reaches the next scheduled event,
            // before any guest state changes.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Prologue push {r4-r7,lr}
            {
                // R4 goes to the lowest address and LR to the highest, matching the order of a
                // Thumb push. The saving for the five sequential stores is then taken back off the
                // cycle count.
                var addr2 = ctx.R13 - 20;  // 5 regs
                Memory.Write32(addr2, ctx.R4);
                Memory.Write32(addr2 + 4, ctx.R5);
                Memory.Write32(addr2 + 8, ctx.R6);
                Memory.Write32(addr2 + 12, ctx.R7);
                Memory.Write32(addr2 + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr2, 5);
            }
            ctx.R13 -= 20;
            // R8 cannot be pushed directly in Thumb code, so it is copied through R7 and pushed on
            // its own. The epilogue restores it through R3.
            ctx.R7 = ctx.R8;
            {
                Memory.Write32(ctx.R13 - 4, ctx.R7);
                ctx.R13 -= 4;
            }
            // These 12 bytes are the name buffer. R13 is passed as the sprintf destination and
            // then as the name given to each open call.
            ctx.R13 -= 12;
            ctx.R1 = 0x080F6A04U;
            ctx.R0 = 0x08108EC0U;
            // R8 holds the table base 0x08108EC0 for the rest of the function, and the later table
            // lookups rely on it surviving every call.
            ctx.R8 = ctx.R0;
            ctx.R6 = 0x0203B418U;
            // R6 keeps the address 0x0203B418. The pointer stored there is read again after calls
            // instead of being kept in a register.
            ctx.R0 = Loads.Word(ctx.R6, 0x19401940U);
            ctx.R5 = 0x00003A0EU;  // 14862
            {
                // N and Z are not computed for this add because the move of zero on the next lines
                // overwrites them.
                uint ra = ctx.R0;
                uint rb = ctx.R5;
                uint rc = unchecked((uint)(ra + rb));
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            ctx.R2 = 0x00000000U;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 0x78027802U);
            ctx.R0 = unchecked(ctx.R0 + ctx.R8);
            // The table byte becomes the third sprintf argument, with R1 holding the format
            // address and R0 the buffer.
            ctx.R2 = Memory.Read8(ctx.R0, 0xF069F069U);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The link value is odd so that it carries the Thumb bit. TryResumeAt is given the
            // same address with that bit cleared.
            ctx.R14 = BASE + 0x23;
            Funcs.sprintf(ctx);
            // If the call leaves the context unwinding and resuming here fails, the method returns
            // at once. The epilogue does not run, and the saved registers stay on the guest stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x22)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // R7 holds 0x083B0000 so that it can serve as the second argument to each open call
            // that follows.
            ctx.R7 = 0x083B0000U;
            ctx.R0 = ctx.R13;
            {
                // This is a flag-setting move, so C and V always come out false because adding
                // zero never carries or overflows.
                uint ra = ctx.R7;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R1 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x2D;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x2C)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R4 keeps the value returned by the open call through the decompress call so that it
            // can then be passed to CloseFile.
            ctx.R4 = ctx.R0;
            // DecompressATGlobalFile receives 0x06008000 in R0, zero in R1 and the opened file in
            // R2.
            ctx.R0 = 0x06008000U;
            ctx.R1 = 0x00000000U;
            {
                uint ra = ctx.R4;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R2 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x39;
            Funcs.DecompressATGlobalFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x38)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint ra = ctx.R4;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x3F;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x3E)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R1 = 0x080F6A10U;
            // For this name the sprintf argument is the halfword itself, not a byte looked up in
            // the table.
            ctx.R0 = Loads.Word(ctx.R6, 0x23002300U);
            {
                uint ra = ctx.R0;
                uint rb = ctx.R5;
                uint rc = unchecked((uint)(ra + rb));
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            ctx.R3 = 0x00000000U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0xF069F069U);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x4F;
            Funcs.sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x4E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            {
                uint ra = ctx.R7;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R1 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x57;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x56)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 3, 3, 3);
            ctx.R1 = 0x0202EE88U;
            // The data pointer from this open is stored at 0x0202EE88, and this file is not closed
            // in this method.
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R1 = 0x080F6A1CU;
            ctx.R0 = Loads.Word(ctx.R6, 0x24002400U);
            {
                uint ra = ctx.R0;
                uint rb = ctx.R5;
                uint rc = unchecked((uint)(ra + rb));
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            ctx.R4 = 0x00000000U;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0x78027802U);
            ctx.R0 = unchecked(ctx.R0 + ctx.R8);
            ctx.R2 = Memory.Read8(ctx.R0, 0xF069F069U);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x6F;
            Funcs.sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x6E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            {
                uint ra = ctx.R7;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R1 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x77;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x76)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 2, 1, 2);
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R6, 0x18401840U);
            // DecompressATFile receives pointer+0x11884 as the destination, 4500 in R1 and the
            // opened file in R2.
            ctx.R1 = 0x00011884U;
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            ctx.R1 = 0x00001194U;  // 4500
            {
                uint ra = ctx.R4;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R2 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x87;
            Funcs.DecompressATFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x86)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint ra = ctx.R4;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x8D;
            Funcs.CloseFile(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x8C)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = Loads.Word(ctx.R6, 0x23002300U);
            // R2 keeps the address pointer+0x3A0E so that the taken branch can read the same
            // halfword again as its sprintf argument.
            ctx.R2 = unchecked(ctx.R0 + ctx.R5);
            ctx.R3 = 0x00000000U;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xDC30DC30U);
            {
                // A compare with 63 that sets the flags only; R0 still holds the halfword
                // afterwards.
                uint ra = ctx.R0;
                uint rb = 0x3FU;  // 63
                uint rc = unchecked(ra - rb);
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = ra >= rb;
                ctx.V = (int)((ra ^ rb) & (ra ^ rc)) < 0;
            }
            // This is a signed greater-than test. A halfword of 64 gives a difference of 1 with Z,
            // N and V all clear, so this branch runs. A halfword of 63 sets Z, and -1 gives N set
            // with V clear, so both of those take the else branch.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R1 = 0x080F6A34U;
                ctx.R3 = 0x00000000U;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 0xF069F069U);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0x107;
                Funcs.sprintf(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x106)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                {
                    uint ra = ctx.R7;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R1 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0x10F;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x10E)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R6, 0x18401840U);
                // The destination is pointer+0x12C24, and the size argument is 144 shifted left by
                // 2, which is 576.
                ctx.R1 = 0x00012C24U;
                ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                ctx.R1 = 0x00000090U;  // 144
                ctx.R1 = ctx.R1 << 2;
                {
                    uint ra = ctx.R4;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R2 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0x121;
                Funcs.DecompressATFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x120)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint ra = ctx.R4;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R0 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0x127;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x126)) {
                    return;
                }
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                ctx.R1 = 0x080F6A28U;
                // R0 still holds the halfword compared above, so this reads the R8 table byte at
                // that signed offset for the name.
                ctx.R0 = unchecked(ctx.R0 + ctx.R8);
                ctx.R2 = Memory.Read8(ctx.R0, 0xF069F069U);
                ctx.R0 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0xA5;
                Funcs.sprintf(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0xA4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                {
                    uint ra = ctx.R7;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R1 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0xAD;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0xAC)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                ctx.R4 = ctx.R0;
                ctx.R0 = Loads.Word(ctx.R6, 0x18401840U);
                // The destination is the same as in the other branch, but the size argument is 147
                // shifted left by 4, which is 2352.
                ctx.R1 = 0x00012C24U;
                ctx.R0 = unchecked(ctx.R0 + ctx.R1);
                ctx.R1 = 0x00000093U;  // 147
                ctx.R1 = ctx.R1 << 4;
                {
                    uint ra = ctx.R4;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R2 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0xBF;
                Funcs.DecompressATFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0xBE)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    uint ra = ctx.R4;
                    uint rb = 0x00000000U;
                    uint rc = unchecked((uint)(ra + rb));
                    ctx.N = (int)rc < 0;
                    ctx.Z = rc == 0;
                    ctx.C = rc < ra;
                    ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                    ctx.R0 = rc;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = BASE + 0xC5;
                Funcs.CloseFile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0xC4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 3, 2, 3, 2);
            ctx.R1 = 0x080F6A40U;
            // The structure address and the 0x3A0E offset are loaded again, now into R5 and R4,
            // and the rest of the method uses these copies.
            ctx.R5 = 0x0203B418U;
            ctx.R0 = Loads.Word(ctx.R5, 0x19001900U);
            ctx.R4 = 0x00003A0EU;  // 14862
            {
                uint ra = ctx.R0;
                uint rb = ctx.R4;
                uint rc = unchecked((uint)(ra + rb));
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R0 = rc;
            }
            ctx.R3 = 0x00000000U;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 0xF069F069U);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x13B;
            Funcs.sprintf(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x13A)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // This open call loads 0x083B0000 directly into R1 instead of copying it from R7.
            ctx.R1 = 0x083B0000U;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x143;
            Funcs.OpenFileAndGetFileDataPtr(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x142)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 1);
            {
                // The file data pointer is copied into R1. N and Z are skipped because the move of
                // 32 below overwrites them.
                uint ra = ctx.R0;
                uint rb = 0x00000000U;
                uint rc = unchecked((uint)(ra + rb));
                ctx.C = rc < ra;
                ctx.V = (int)((ra ^ rc) & (rb ^ rc)) < 0;
                ctx.R1 = rc;
            }
            ctx.R0 = 0x0202F18CU;
            // The pointer is stored at 0x0202F18C and is also the second argument to
            // ReadAnimatedColorData, with R0 set to 0x0202EE8C and R2 to 32.
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R0 = 0x0202EE8CU;
            ctx.R2 = 0x00000020U;  // 32
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = BASE + 0x151;
            Funcs.ReadAnimatedColorData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(BASE + 0x150)) {
                return;
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 6, 7, 2, 3);
            // Bytes 0, 1, 2 and 3 are written to 0x0202F314 through 0x0202F317. R6 stays 0 and R3
            // stays 1 for the two bytes written after the test.
            ctx.R2 = 0x0202F314U;
            ctx.R6 = 0x00000000U;
            Memory.Write8(ctx.R2, (byte)ctx.R6);
            ctx.R3 = 0x00000001U;
            Memory.Write8(ctx.R2 + 1, (byte)ctx.R3);
            ctx.R0 = 0x00000002U;
            Memory.Write8(ctx.R2 + 2, (byte)ctx.R0);
            ctx.R0 = 0x00000003U;
            Memory.Write8(ctx.R2 + 3, (byte)ctx.R0);
            // The signed halfword is used again, this time as an index into the byte table at
            // 0x0810ACC0.
            ctx.R1 = 0x0810ACC0U;
            ctx.R0 = Loads.Word(ctx.R5, 0x24002400U);
            ctx.R0 = unchecked(ctx.R0 + ctx.R4);
            ctx.R4 = 0x00000000U;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 0x78007800U);
            ctx.R0 = unchecked(ctx.R0 + ctx.R1);
            ctx.R0 = Memory.Read8(ctx.R0, 0xD116D116U);
            {
                uint ra = ctx.R0;
                uint rb = 0x00000001U;
                uint rc = unchecked(ra - rb);
                ctx.N = (int)rc < 0;
                ctx.Z = rc == 0;
                ctx.C = ra >= rb;
                ctx.V = (int)((ra ^ rb) & (ra ^ rc)) < 0;
            }
            // When the table byte is not 1, bytes 4 and 5 become 0 and 1. When it equals 1, they
            // become 1 and 0.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                Memory.Write8(ctx.R2 + 4, (byte)ctx.R6);
                Memory.Write8(ctx.R2 + 5, (byte)ctx.R3);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 1, 0);
                Memory.Write8(ctx.R2 + 4, (byte)ctx.R3);
                Memory.Write8(ctx.R2 + 5, (byte)ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // The name buffer is released, and the saved values are popped in the reverse of the
            // order they were pushed.
            ctx.R13 = ctx.R13 + 12;
            {
                var addr = ctx.R13;
                ctx.R3 = Memory.Read32(addr, 0xBCF0BCF0U);
                ctx.R13 = addr + 4;
            }
            // R8 is restored through R3, so R3 ends up holding the caller's R8 value.
            ctx.R8 = ctx.R3;
            {
                var addr = ctx.R13;
                ctx.R4 = Memory.Read32(addr, 0x47004700U);
                ctx.R5 = Memory.Read32(addr + 4, 0x47004700U);
                ctx.R6 = Memory.Read32(addr + 8, 0x47004700U);
                ctx.R7 = Memory.Read32(addr + 12, 0x47004700U);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                var addr = ctx.R13;
                // The saved LR is popped into R0, so R0 holds the return target rather than any
                // result when the method ends.
                ctx.R0 = Memory.Read32(addr, 0xB500B500U);
                ctx.R13 = addr + 4;
            }
            {
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
                // A target that matches the caller's return address ends the method normally.
                // Because the subtraction is unsigned, targets below BASE wrap to large values and
                // do not throw. Only a target inside BASE to BASE+SIZE raises a jump error; any
                // other target goes through IndirectJump.
                if ((target & ~1U) != R15t) {
                    if ((target & ~1U) - BASE < SIZE) throw Recomp.JumpError("LoadDungeonTilesetAssets", BASE + 0x1B0, target);
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
