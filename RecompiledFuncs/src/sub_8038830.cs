/*
 * Two Thumb routines share a word counter stored 432 bytes past a base pointer, and both load that
 * base pointer from the same fixed address. The first rewrites the four halfwords at base+424 to
 * base+430, zeroes the counter and calls ResetSprites. The second calls AddSprite only when bit 3
 * of the counter is set, then increments the counter. Each routine pushes R4, R5 and R14 onto the
 * emulated stack and charges cycles to Scheduler. On exit each pops the saved return address and
 * returns normally if it matches the caller's R14, otherwise it jumps indirectly. After one reset,
 * repeated updates call AddSprite on eight of every sixteen calls.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

#pragma warning disable IDE0060
#pragma warning disable IDE1006
#pragma warning disable IDE0078
#pragma warning disable IDE0049
#pragma warning disable IDE0048
#pragma warning disable IDE1005
#pragma warning disable CS0649
#pragma warning disable IDE0044

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8038830(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped return address with it to choose between a plain C# return and an indirect
            // jump.
            uint origSubFunc = ctx.R14 & ~1u;

            uint funcAddress;
            Scheduler.Cycles += 12 + CPUTiming.ROMFetch(29, 14, 16, 2, 10);
            // Pending scheduler events are handled once at entry, after the fetch cost of the
            // whole block has been charged.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            // Pushes R4, R5 and R14 into the 12 bytes below R13, with the lowest register at the
            // lowest address; the epilogue pops them in the same order.
            uint address = r13 - 12;
            Memory.Write32(address, ctx.R4);
            Memory.Write32(address + 4, ctx.R5);
            Memory.Write32(address + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            ctx.R13 = r13 - 12;
            ctx.R5 = 0u;
            ctx.R0 = 33796964u;
            ctx.R0 = Loads.Word(ctx.R0, 601105364u);
            // R12 keeps the base pointer for the counter write at base+432 further down, because
            // R0 is reused for the mask arithmetic.
            ctx.R12 = ctx.R0;
            ctx.R3 = 212u;
            ctx.R3 = (ctx.R3) << (1);
            // R3 = base + 424 (212 << 1); the halfwords at R3, R3+2, R3+4 and R3+6 are rewritten
            // below.
            ctx.R3 = (ctx.R3) + (ctx.R12);
            ctx.R1 = Loads.Halfword(ctx.R3, 1074282504u);
            // The chain of ANDs clears bits 8 to 15 of the loaded halfword, then bit 14 is set
            // (128 << 7 = 0x4000); for example 0xFFFF becomes 0x40FF.
            ctx.R0 = 65279u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R1 = 65023u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R4 = 62463u;
            ctx.R0 = (ctx.R0) & (ctx.R4);
            ctx.R1 = 61439u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R1 = 57343u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R2 = 128u;
            ctx.R2 = (ctx.R2) << (7);
            ctx.R1 = 16383u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R0 = (ctx.R0) | (ctx.R2);
            Memory.Write16(ctx.R3, (ushort)(ctx.R0));
            ctx.R2 = 252u;
            ctx.R2 = (ctx.R2) << (2);
            // The old bits 10 to 15 kept by the 0xFC00 mask are later cleared by the 0xF3FF and
            // 0x0FFF masks, so the stored halfword is always 0xF3F0 (0x3F0 | 0xF000), whatever was
            // read.
            ctx.R1 = Loads.Halfword((ctx.R3 + 4), 33554944u);
            ctx.R0 = 252u;
            ctx.R0 = (ctx.R0) << (8);
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R0 = (ctx.R0) | (ctx.R2);
            ctx.R0 = (ctx.R0) & (ctx.R4);
            ctx.R2 = 15u;
            ctx.R4 = 240u;
            ctx.R4 = (ctx.R4) << (8);
            ctx.R1 = 4095u;
            ctx.R0 = (ctx.R0) & (ctx.R1);
            ctx.R0 = (ctx.R0) | (ctx.R4);
            Memory.Write16((ctx.R3 + 4), (ushort)(ctx.R0));
            // The halfword at +2 is overwritten with the constant 112 without being read first.
            ctx.R0 = 112u;
            Memory.Write16((ctx.R3 + 2), (ushort)(ctx.R0));
            ctx.R1 = 208u;
            ctx.R1 = (ctx.R1) << (3);
            // Only the low four bits of the halfword at +6 survive, and 0x680 (208 << 3) is ORed
            // in, so 0x1234 becomes 0x0684.
            ctx.R0 = Loads.Halfword((ctx.R3 + 6), 1124745994u);
            ctx.R2 = (ctx.R2) & (ctx.R0);
            ctx.R2 = (ctx.R2) | (ctx.R1);
            Memory.Write16((ctx.R3 + 6), (ushort)(ctx.R2));
            ctx.R0 = 216u;
            uint shifted = (ctx.R0) << (1);
            // The carry takes bit 31 of 216, so it is cleared.
            ctx.C = (ctx.R0 & (1u << 31)) != 0u;
            ctx.R0 = shifted;
            ctx.R0 = (ctx.R0) + (ctx.R12);
            // R5 is still zero from the prologue, so this zeroes the counter at base+432 that
            // sub_80388C4 tests and increments.
            Memory.Write32(ctx.R0, ctx.R5);
            uint zero = 0u;
            ctx.N = ((int)(zero)) < 0;
            ctx.Z = zero == 0u;
            ctx.R0 = zero;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries the Thumb bit, and TryResumeAt gets the same value with
            // bit 0 cleared. If an unwind cannot resume here, the method returns at once without
            // popping its frame.
            ctx.R14 = 134449311u;
            ResetSprites(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449310u)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13_3 = ctx.R13;
            uint address_2 = (r13_3);
            // Restores R4 and R5, then pops the saved R14 into R0, which leaves R13 at its value
            // on entry.
            ctx.R4 = Memory.Read32(address_2, 1191200512u);
            ctx.R5 = Memory.Read32((address_2 + 4), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_2, 2);
            ctx.R13 = r13_3 + 8;
            uint r13_4 = ctx.R13;
            uint address_3 = (r13_4);
            ctx.R0 = Memory.Read32(address_3, 3009721188u);
            ctx.R13 = r13_4 + 4;
            funcAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcAddress, (funcAddress & 1) != 0);
            // A matching return address ends in a plain C# return. Any other target goes through
            // Recomp.IndirectJump, except targets inside the checked address window, which throw a
            // JumpError.
            if ((funcAddress & ~1u) != origSubFunc) {
                if ((funcAddress & ~1u) - (134449202 & ~1u) < 146) throw Recomp.JumpError("sub_8038830", 134449314, funcAddress);
                Recomp.IndirectJump(ctx, funcAddress);
            }
        }

        public static void sub_80388C4(RecompContext ctx) {
            uint origSubFunc = ctx.R14 & ~1u;

            uint funcAddress;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint r13 = ctx.R13;
            uint address = r13 - 12;
            Memory.Write32(address, ctx.R4);
            Memory.Write32(address + 4, ctx.R5);
            Memory.Write32(address + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address, 3);
            ctx.R13 = r13 - 12;
            // R5 holds the address of the base pointer across the AddSprite call, so the base can
            // be reloaded afterwards.
            ctx.R5 = 33796964u;
            ctx.R2 = Loads.Word(ctx.R5, 6553700u);
            ctx.R4 = 216u;
            ctx.R4 = (ctx.R4) << (1);
            ctx.R0 = (ctx.R2) + (ctx.R4);
            ctx.R0 = Loads.Word(ctx.R0, 1074282504u);
            ctx.R1 = 8u;
            // Bit 3 of the counter picks the branch: counts 0 to 7 skip AddSprite, counts 8 to 15
            // call it, and the pattern repeats every 16.
            ctx.R0 = (ctx.R0) & (ctx.R1);
            uint masked = (ctx.R0);
            ctx.Z = masked == 0u;
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
                // AddSprite is called with R0 = base + 424, R1 = 424 - 168 = 256, and R2 = R3 = 0.
                ctx.R1 = 212u;
                ctx.R1 = (ctx.R1) << (1);
                ctx.R0 = (ctx.R2) + (ctx.R1);
                uint minuend = ctx.R1;
                uint subtrahend = 168u;
                uint difference = (minuend) - (subtrahend);
                ctx.C = (minuend) >= (subtrahend);
                ctx.V = (int)(((minuend) ^ (subtrahend)) & ((minuend) ^ (difference))) < 0;
                ctx.R1 = difference;
                ctx.R2 = 0u;
                uint zero = 0u;
                ctx.N = ((int)(zero)) < 0;
                ctx.Z = zero == 0u;
                ctx.R3 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // As in sub_8038830, the resume address is this return address with bit 0 cleared.
                ctx.R14 = 134449387u;
                AddSprite(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449386u)) {
                    return;
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 1, 3, 2, 2);
            // The base is reloaded through R5 because R2 was set to zero on the AddSprite path.
            ctx.R1 = Loads.Word(ctx.R5, 1745381384u);
            ctx.R1 = (ctx.R1) + (ctx.R4);
            ctx.R0 = Loads.Word(ctx.R1, 1611161608u);
            uint r0_5 = ctx.R0;
            uint r2_2 = 1u;
            // The bit 3 test above saw the value before this increment. A counter of 0xFFFFFFFF
            // wraps to 0 and sets Z and C.
            uint r0_6 = (r0_5) + ((r2_2));
            ctx.N = (int)(r0_6) < 0;
            ctx.Z = r0_6 == 0u;
            ctx.C = (r0_6) < ((r0_5));
            ctx.V = (int)(((r0_5) ^ (r0_6)) & ((r2_2) ^ (r0_6))) < 0;
            ctx.R0 = r0_6;
            Memory.Write32(ctx.R1, ctx.R0);
            uint r13_3 = ctx.R13;
            uint address_2 = (r13_3);
            ctx.R4 = Memory.Read32(address_2, 1191200512u);
            ctx.R5 = Memory.Read32((address_2 + 4), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address_2, 2);
            ctx.R13 = r13_3 + 8;
            uint r13_4 = ctx.R13;
            uint address_3 = (r13_4);
            // The same epilogue as in sub_8038830: R4 and R5 are restored, and the saved return
            // address is popped and checked against the caller's R14.
            ctx.R0 = Memory.Read32(address_3, 0u);
            ctx.R13 = r13_4 + 4;
            funcAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(funcAddress, (funcAddress & 1) != 0);
            if ((funcAddress & ~1u) != origSubFunc) {
                if ((funcAddress & ~1u) - (134449350 & ~1u) < 58) throw Recomp.JumpError("sub_80388C4", 134449400, funcAddress);
                Recomp.IndirectJump(ctx, funcAddress);
            }
        }

    }
}
