/*
 * Two routines operate on emulated memory through the RecompContext register file. Both load a
 * structure pointer from the fixed word at 0x203B214, write fields of that structure and of one
 * 24-byte entry it holds, then call ResetUnusedInputStruct and ShowWindows. sub_801A010 also
 * copies 24 bytes from ROM into the entry, passes the pointer to MemoryFree and zeroes the stored
 * word. Each routine saves registers on the emulated stack, adds cycle costs to Scheduler.Cycles,
 * and after every call stops early when IsUnwinding is set and TryResumeAt fails.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// When the word at 0x203B214 is zero, this only restores registers and returns; otherwise
        /// it fills the current entry, shows windows and releases the structure.
        /// </summary>
        public static void sub_801A010(RecompContext ctx) {
            // The return address is kept with its Thumb bit cleared so the popped target can be
            // compared with it at the end.
            uint lr = ctx.R14 & ~1u;
            // The cost is added before the event check, so the check also counts this block's
            // cycles.
            Cycles += LibRecomp.CPUTiming.ROMFetch(2,2,1,2,0)+2;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // If scheduled events are ready to fire, handle it
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // R4, R5 and R14 go into a 12-byte frame below SP; R5 is saved because the block
            // copies below use it as scratch.
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R14);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            ctx.R4 = 0x203B214u;
            // R4 keeps 0x203B214 for the whole routine, so the pointer can be reloaded after calls
            // that may change R0 to R3.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 3491418138u);
            uint cmpLhs = ctx.R2;
            uint cmpRhs = 0u;
            // Comparing with zero sets Z only for a null pointer, and C is always set because
            // every unsigned value is at least zero.
            uint cmpResult = cmpLhs - cmpRhs;
            ctx.N = ((int)cmpResult) < 0;
            ctx.Z = cmpResult == 0U;
            ctx.C = cmpLhs >= cmpRhs;
            ctx.V = (int)((cmpLhs ^ cmpRhs) & (cmpLhs ^ cmpResult)) < 0;
            // A null pointer skips all writes and calls and goes straight to the epilogue.
            if (ctx.Z) {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
            } else {
                Cycles += LibRecomp.CPUTiming.ROMFetch(6,2,3,7,2)+6;
                ctx.R1 = 0x203B218u;
                // The halfword at offset 24 of the structure is copied to 0x203B218, next to the
                // pointer word.
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2 + 24u, 1800432464u);
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // The index at offset 52 is scaled by 24: shifting left 1 and adding gives 3x,
                // shifting left 3 gives 24x, so index 2 gives 48 and the entry starts at pointer +
                // 48 + 60.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 52u, 403249161u);
                ctx.R1 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                uint entryBase = ctx.R1;
                uint entryOffset = 60u;
                uint entryAddr = entryBase + entryOffset;
                // The flags follow the addition as an add that sets flags would leave them.
                ctx.N = ((int)entryAddr) < 0;
                ctx.Z = entryAddr == 0U;
                ctx.C = entryAddr < entryBase;
                ctx.V = (int)((entryBase ^ entryAddr) & (entryOffset ^ entryAddr)) < 0;
                ctx.R1 = entryAddr;
                // Two 12-byte block copies move 24 bytes from ROM 0x80DB8B4 into the entry; R0 and
                // R1 each advance by 12 so the second copy continues where the first stopped.
                ctx.R0 = 0x80DB8B4u;
                uint firstSrc = ctx.R0;
                uint firstSrcAddr = firstSrc;
                ctx.R2 = Memory.Read32(firstSrcAddr, 3358378028u);
                ctx.R3 = Memory.Read32(firstSrcAddr + 4u, 3358378028u);
                ctx.R5 = Memory.Read32(firstSrcAddr + 8u, 3358378028u);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(firstSrcAddr, 3);
                ctx.R0 = firstSrc + 12u;
                uint firstDst = ctx.R1;
                uint firstDstAddr = firstDst;
                Memory.Write32(firstDstAddr, ctx.R2);
                Memory.Write32(firstDstAddr + 4u, ctx.R3);
                Memory.Write32(firstDstAddr + 8u, ctx.R5);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(firstDstAddr, 3);
                ctx.R1 = firstDst + 12u;
                uint secondSrc = ctx.R0;
                uint secondSrcAddr = secondSrc;
                ctx.R2 = Memory.Read32(secondSrcAddr, 4159371242u);
                ctx.R3 = Memory.Read32(secondSrcAddr + 4u, 4159371242u);
                ctx.R5 = Memory.Read32(secondSrcAddr + 8u, 4159371242u);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(secondSrcAddr, 3);
                ctx.R0 = secondSrc + 12u;
                uint secondDst = ctx.R1;
                uint secondDstAddr = secondDst;
                Memory.Write32(secondDstAddr, ctx.R2);
                Memory.Write32(secondDstAddr + 4u, ctx.R3);
                Memory.Write32(secondDstAddr + 8u, ctx.R5);
                Cycles -= LibRecomp.CPUTiming.SequentialSaving(secondDstAddr, 3);
                ctx.R1 = secondDst + 12u;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
                // R14 gets the resume address with bit 0 set, marking a Thumb return.
                ctx.R14 = 0x0801A03Bu;
                Funcs.ResetUnusedInputStruct(ctx);
                // While unwinding, control continues here only if TryResumeAt accepts this
                // address; otherwise the routine returns at once.
                if (IsUnwinding && !TryResumeAt(0x0801A03AU)) {
                    return;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(4,0,1,0,1)+1;
                // ShowWindows receives pointer + 60 in R0 and 1 in both R1 and R2.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
                uint windowBase = ctx.R0;
                uint windowOffset = 60u;
                uint windowAddr = windowBase + windowOffset;
                ctx.C = windowAddr < windowBase;
                ctx.V = (int)((windowBase ^ windowAddr) & (windowOffset ^ windowAddr)) < 0;
                ctx.R0 = windowAddr;
                ctx.R1 = 1u;
                uint one = 1u;
                ctx.N = ((int)one) < 0;
                ctx.Z = one == 0U;
                ctx.R2 = one;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x0801A047u;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x0801A046U)) {
                    return;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(0,0,2,0,1)+1;
                // The structure pointer is reloaded and passed to MemoryFree.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4191222224u);
                Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
                ctx.R14 = 0x0801A04Du;
                Funcs.MemoryFree(ctx);
                if (IsUnwinding && !TryResumeAt(0x0801A04CU)) {
                    return;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
                uint zero = 0u;
                ctx.N = ((int)zero) < 0;
                ctx.Z = zero == 0U;
                ctx.R0 = zero;
                // Zeroing the word after the free makes a later call take the null path above.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            // R4 and R5 are restored, then the saved R14 is popped into R0; SP ends 12 bytes
            // higher, back at its value on entry.
            Cycles += LibRecomp.CPUTiming.ROMFetch(0,0,1,1,1)+2;
            uint restoreSp = ctx.R13;
            uint restoreAddr = restoreSp;
            ctx.R4 = Memory.Read32(restoreAddr, 1191200512u);
            ctx.R5 = Memory.Read32(restoreAddr + 4u, 1191200512u);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreAddr, 2);
            ctx.R13 = restoreSp + 8u;
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R0 = Memory.Read32(popAddr, 0u);
            ctx.R13 = popSp + 4u;
            uint target = ctx.R0;
            Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry return address just returns to the C# caller; a target
            // inside this routine's own range throws JumpError; any other target goes through
            // IndirectJump.
            if ((target & ~1u) != lr) {
                if ((target & ~1u) >= 0x801a012u && (target & ~1u) <= 0x801a063u) {
                    throw LibRecomp.Recomp.JumpError("sub_801A010", 0x0801A054u, target);
                }
                IndirectJump(ctx, target);
            }
        }
        
        /// <summary>
        /// Unlike sub_801A010, this reads the pointer at 0x203B214 without a null check and keeps
        /// the structure.
        /// </summary>
        public static void sub_801A064(RecompContext ctx) {
            uint lr = ctx.R14 & ~1u;
            Cycles += LibRecomp.CPUTiming.ROMFetch(5,6,6,8,1)+9;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                // If scheduled events are ready to fire, handle it
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint sp = ctx.R13;
            // Only R4 and R14 are saved, an 8-byte frame.
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            ctx.R4 = 0x203B214u;
            // The halfwords at offsets 32 and 30 are stored as their low bytes at offsets 156 and
            // 157; the pointer is reloaded before each store.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 815542428u);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 32u, 570434048u);
            ctx.R0 = ctx.R0 + 156u;
            // R2 stays zero through the next stores and is written as the byte at offset 159.
            ctx.R2 = 0u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 815607965u);
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R0 + 30u, 1879142401u);
            ctx.R0 = ctx.R0 + 157u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 554311946u);
            ctx.R0 = ctx.R0 + 158u;
            ctx.R1 = 10u;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1879207938u);
            uint fieldBase = ctx.R0;
            uint fieldOffset = 159u;
            uint fieldAddr = fieldBase + fieldOffset;
            ctx.C = fieldAddr < fieldBase;
            ctx.V = (int)((fieldBase ^ fieldAddr) & (fieldOffset ^ fieldAddr)) < 0;
            ctx.R0 = fieldAddr;
            Memory.Write8(ctx.R0, (byte)ctx.R2);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1581276736u);
            ctx.R1 = 26u;
            // The signed halfword at offset 26 and the constant 12 are the two arguments to
            // CalcEntriesTotalHeight, whose result comes back in R0.
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4159698927u);
            uint entryHeight = 12u;
            ctx.N = ((int)entryHeight) < 0;
            ctx.Z = entryHeight == 0U;
            ctx.R1 = entryHeight;
            Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x0801A095u;
            Funcs.CalcEntriesTotalHeight(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801A094U)) {
                return;
            }
            Cycles += LibRecomp.CPUTiming.ROMFetch(13,2,4,2,1)+3;
            // Shifting the sum left 16 and back right 16 keeps its low 16 bits; the arithmetic
            // shift gives R3 the sign-extended value and the logical shift gives R0 the
            // zero-extended one, so 0xFFFF becomes 0xFFFFFFFF in R3 and stays 0xFFFF in R0.
            ctx.R0 = ctx.R0 + 2u;
            ctx.R0 = ctx.R0 << 16;
            // The entry address is pointer + 24 × index (index at offset 52) + 74, built by the
            // same 3x-then-8x scaling as above.
            ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 5832793u);
            ctx.R3 = LibRecomp.Loads.Word(ctx.R2 + 52u, 415832265u);
            ctx.R1 = ctx.R3 << 1;
            ctx.R1 = ctx.R1 + ctx.R3;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R2 + ctx.R1;
            ctx.R1 = ctx.R1 + 74u;
            ctx.R3 = (uint)((int)ctx.R0 >> 16);
            ctx.R0 = ctx.R0 >> 16;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // The index is read again and the entry address rebuilt, this time for offset 76.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 52u, 406853696u);
            ctx.R0 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 3;
            ctx.R2 = ctx.R2 + ctx.R0;
            // Offset 76 gets the value 2 above offset 74, so a returned height of 46 stores 48 at
            // 74 and 50 at 76.
            ctx.R3 = ctx.R3 + 2u;
            uint entryBase = ctx.R2;
            uint entryOffset = 76u;
            uint entryAddr = entryBase + entryOffset;
            ctx.N = ((int)entryAddr) < 0;
            ctx.Z = entryAddr == 0U;
            ctx.C = entryAddr < entryBase;
            ctx.V = (int)((entryBase ^ entryAddr) & (entryOffset ^ entryAddr)) < 0;
            ctx.R2 = entryAddr;
            Memory.Write16(ctx.R2, (ushort)ctx.R3);
            Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x0801A0C1u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801A0C0U)) {
                return;
            }
            Cycles += LibRecomp.CPUTiming.ROMFetch(4,0,1,0,1)+1;
            // These are the same ShowWindows arguments as in sub_801A010: pointer + 60, then 1 and
            // 1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
            uint windowBase = ctx.R0;
            uint windowOffset = 60u;
            uint windowAddr = windowBase + windowOffset;
            ctx.C = windowAddr < windowBase;
            ctx.V = (int)((windowBase ^ windowAddr) & (windowOffset ^ windowAddr)) < 0;
            ctx.R0 = windowAddr;
            ctx.R1 = 1u;
            uint one = 1u;
            ctx.N = ((int)one) < 0;
            ctx.Z = one == 0U;
            ctx.R2 = one;
            Cycles += LibRecomp.CPUTiming.ROMFetch(1,1,0,0,0);
            ctx.R14 = 0x0801A0CDu;
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x0801A0CCU)) {
                return;
            }
            Cycles += LibRecomp.CPUTiming.ROMFetch(0,0,1,1,1)+2;
            // R4 is restored and the saved R14 popped into R0, lifting SP by 8 in total.
            uint restoreSp = ctx.R13;
            uint restoreAddr = restoreSp;
            ctx.R4 = Memory.Read32(restoreAddr, 1191200512u);
            ctx.R13 = restoreSp + 4u;
            uint popSp = ctx.R13;
            uint popAddr = popSp;
            ctx.R0 = Memory.Read32(popAddr, 0u);
            ctx.R13 = popSp + 4u;
            uint target = ctx.R0;
            Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // The return dispatch matches sub_801A010's, with the range check covering this
            // routine's own addresses.
            if ((target & ~1u) != lr) {
                if ((target & ~1u) >= 0x801a066u && (target & ~1u) <= 0x801a0d7u) {
                    throw LibRecomp.Recomp.JumpError("sub_801A064", 0x0801A0D0u, target);
                }
                IndirectJump(ctx, target);
            }
        }
    }
    
}
