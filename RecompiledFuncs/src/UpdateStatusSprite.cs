/*
 * Runs one guest routine on the RecompContext registers, with a base pointer in R0, a slot index
 * in R1 and an extra value in R2. It keeps an 8-byte record per slot at base + 40 + index*8,
 * holding a status word and a countdown. When the countdown is no longer positive, it refreshes
 * the status word through GetNextStatusSymbol. When the byte at base+16 and the status word are
 * both nonzero, it passes the slot to StatusSymbolBitToIndex and then DrawStatusSprite. Every step
 * charges Scheduler.Cycles, and each nested call is followed by an unwind check.
 */
using LibRecomp;
using static AGBModern.Memory;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void UpdateStatusSprite(RecompContext ctx) {
            // Entry return address with the low bit cleared; the epilogue compares the popped
            // address against it to choose between a plain return and an indirect jump.
            uint symbolAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 2, 0, 1);
            // Pending scheduler events are serviced as soon as the cycle count reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and R14 as five words at sp-20, lowest register at the lowest address,
            // which is the layout the pops at L2 expect.
            uint spBase = ctx.R13;
            uint spAddr = spBase - 0x14 + 0x0;
            Write32(spAddr + 0x0, ctx.R4);
            Write32(spAddr + 0x4, ctx.R5);
            Write32(spAddr + 0x8, ctx.R6);
            Write32(spAddr + 0xc, ctx.R7);
            Write32(spAddr + 0x10, ctx.R14);
            // The five stores are consecutive, so the sequential-access saving is credited back.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(spAddr, 5);
            ctx.R13 = spBase - 20;
            // The extra 12 bytes hold three stack arguments for DrawStatusSprite; L2 releases them
            // before popping.
            ctx.R13 = ctx.R13 - 12;
            ctx.R5 = ctx.R0;
            ctx.R6 = ctx.R1;
            ctx.R7 = ctx.R2;
            // R4 points at this slot's record: with R1 = 2, R4 = base + 2*8 + 40 = base + 56.
            ctx.R0 = ctx.R6 << 3;
            ctx.R0 = ctx.R0 + 40;
            ctx.R4 = ctx.R5 + ctx.R0;
            // When the word at base+12 is zero, R0 is zero, so the slot's status word is cleared
            // and the refresh and drawing are both skipped.
            ctx.R0 = Loads.Word((uint)(ctx.R5 + 12) + 0x0, 3506557185u);
            {
                uint a = ctx.R0;
                uint b = (uint)(0);
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                Write32(ctx.R4 + 0x0, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero status word also zeroes the countdown, which forces a refresh below.
            ctx.R0 = Loads.Word((uint)(ctx.R4) + 0x0, 3506491648u);
            {
                uint result = ctx.R0;
                ctx.Z = result == 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write32(ctx.R4 + 0x4, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word((uint)(ctx.R4 + 4) + 0x0, 3691699210u);
            {
                uint a = ctx.R0;
                uint b = (uint)(0);
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            // Signed greater-than: a positive countdown is only decremented at L1, while zero or
            // negative falls through to the refresh.
            if (!(ctx.Z) && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Arguments for GetNextStatusSymbol: R0 = base and R1 = slot index.
            ctx.R0 = ctx.R5;
            {
                uint a = (uint)(ctx.R6);
                uint b = (uint)(0);
                var result = (ulong)(a) + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result > 0xffffffffUL;
                ctx.V = (int)(((a ^ result) & (b ^ result))) < 0;
                ctx.R1 = (uint)result;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with the low bit set; if the call is unwinding, this
            // frame continues only when TryResumeAt accepts that address and otherwise returns at
            // once.
            ctx.R14 = 0x800f31d;
            GetNextStatusSymbol(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x800f31c)) {
                    return;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The returned word is stored only when it differs from the current one.
            ctx.R1 = ctx.R0;
            ctx.R0 = Loads.Word((uint)(ctx.R4) + 0x0, 3489714176u);
            {
                uint a = ctx.R0;
                uint b = ctx.R1;
                uint result = a - b;
                ctx.Z = result == 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Write32(ctx.R4 + 0x0, ctx.R1);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The countdown is reloaded with 60 through the shared store at L0.
            ctx.R0 = 60;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L0;
// A positive countdown drops by one, for example 5 becomes 4, before the shared store.
L1:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 - 0x1;
// After storing the countdown, drawing needs both a nonzero byte at base+16 and a nonzero status
// word.
L0:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            Write32(ctx.R4 + 0x4, ctx.R0);
            ctx.R0 = Read8((uint)(ctx.R5 + 16) + 0x0, 3490959379u);
            {
                uint a = ctx.R0;
                uint b = (uint)(0);
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word((uint)(ctx.R4) + 0x0, 3490762768u);
            {
                uint a = ctx.R0;
                uint b = (uint)(0);
                uint result = a - b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ result)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            // R0 still holds the status word, so it becomes the argument to
            // StatusSymbolBitToIndex.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f33f;
            StatusSymbolBitToIndex(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x800f33e)) {
                    return;
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 4, 1);
            // Register arguments for DrawStatusSprite are R0 = signed halfword at base+8, R1 =
            // converted index, R2 = base+20 and R3 = base + 24 + index*4, so index 2 gives
            // base+32.
            ctx.R1 = ctx.R0;
            ctx.R2 = 8;
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2 + 0x0, 840184340u);
            ctx.R2 = ctx.R5;
            ctx.R2 = ctx.R2 + 20;
            ctx.R3 = ctx.R6 << 2;
            ctx.R3 = ctx.R3 + 24;
            {
                uint a = (uint)(ctx.R5);
                uint b = (uint)(ctx.R3);
                var result = (ulong)(a) + b;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result > 0xffffffffUL;
                ctx.V = (int)(((a ^ result) & (b ^ result))) < 0;
                ctx.R3 = (uint)result;
            }
            // The stack arguments at sp, sp+4 and sp+8 are the caller's R2, the byte at base+17
            // and the word at base+4.
            Write32(ctx.R13 + 0x0, ctx.R7);
            ctx.R4 = Read8((uint)(ctx.R5 + 17) + 0x0, 1751935084u);
            Write32(ctx.R13 + 0x4, ctx.R4);
            ctx.R4 = Loads.Word((uint)(ctx.R5 + 4) + 0x0, 4026593280u);
            Write32(ctx.R13 + 0x8, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x800f35d;
            DrawStatusSprite(ctx);
            if (Recomp.IsUnwinding) {
                if (!Recomp.TryResumeAt(0x800f35c)) {
                    return;
                }
            }
// Common exit: drops the 12-byte argument area, restores R4–R7, then pops the saved R14 into R0.
L2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 12;
            uint addr28 = ctx.R13;
            ctx.R4 = Read32(addr28 + 0x0, 1191200512u);
            ctx.R5 = Read32(addr28 + 0x4, 1191200512u);
            ctx.R6 = Read32(addr28 + 0x8, 1191200512u);
            ctx.R7 = Read32(addr28 + 0xc, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr28, 4);
            ctx.R13 = ctx.R13 + 16;
            uint addr32 = ctx.R13;
            ctx.R0 = Read32(addr32 + 0x0, 3052451312u);
            ctx.R13 = ctx.R13 + 4;
            var newAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(newAddress, (newAddress & 1) != 0);
            // A popped address equal to the entry one returns normally. One inside this routine's
            // own range throws a JumpError, and any other address goes through IndirectJump.
            if ((newAddress & ~1u) != symbolAddress) {
                if ((newAddress & ~1u) is >= 0x800f2eeu and <= 0x800f363u) {
                    throw Recomp.JumpError("UpdateStatusSprite", 0x800f362, newAddress);
                }
                Recomp.IndirectJump(ctx, newAddress);
            }
        }
    }
}
