/*
 * Maps a signed 16-bit value passed in R0 to a replacement value returned in R0, working on an
 * ARM-style register context whose cycle counter drives the shared scheduler. GetBaseSpecies
 * pushes the link register, sign-extends the argument into R1 and calls SelectBaseSpecies. It then
 * pops the saved return address and either returns or hands control to an indirect jump.
 * SelectBaseSpecies tests R1 against a fixed chain of values and stops at the first match, while
 * small helpers set R0 and the N, Z, C and V flags. Every step adds its ROM fetch cost to
 * AGBModern.Scheduler.Cycles.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void GetBaseSpecies(RecompContext ctx)
        {
            // Bit 0 is cleared so that the saved link register still compares equal to the popped
            // target when it carries the Thumb state bit.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 1);
            // Pending scheduler events are handled once the counter reaches NextEvent, before any
            // memory is touched.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // R14 is pushed below the stack pointer, and the epilogue reads it back from that slot
            // and restores R13, so SelectBaseSpecies must leave R13 unchanged.
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // The shift pair sign-extends the low 16 bits into R1: 0x0001FFFF becomes 0xFFFFFFFF,
            // and 0x179 stays 0x179. R0 keeps the shifted value, but SelectBaseSpecies overwrites
            // it on every path.
            ctx.R0 = ctx.R0 << 0x10;
            ctx.R1 = (uint)((int)ctx.R0 >> 0x10);

            SelectBaseSpecies(ctx);

            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint framePointer = ctx.R13;
            // The popped word goes into R1, not R0, so the result in R0 survives the return.
            ctx.R1 = AGBModern.Memory.Read32(framePointer, 3036722432U);
            ctx.R13 = framePointer + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // Returning to the caller's own address needs no jump; any other target is sent
            // through IndirectJump.
            if ((target & 0xFFFFFFFEu) != returnAddress)
            {
                // Targets inside the 0xE6-byte window that starts at 0x0808E772 are refused with
                // JumpError instead of being dispatched.
                if ((target & 0xFFFFFFFEu) - 0x0808E772u < 0xe6U)
                {
                    throw LibRecomp.Recomp.JumpError("GetBaseSpecies", 0x0808E856u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }

            // The tests run in a fixed order and the first match returns. 0x179, 0x17A and 0x17B
            // give 0x178. 202 to 226, 0x19F and 0x1A0 give 201. 0x1A1, 0x1A2 and 0x1A3 give 0x19E.
            // 0x1A7 gives 0x19C. Any other value, including 0x1A4 to 0x1A6 and negatives, is
            // returned unchanged.
            static void SelectBaseSpecies(RecompContext ctx)
            {
                ctx.R0 = 0x179;
                CompareZV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    LoadDoubled(ctx, 3, 0xbc);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0xBD doubled is 0x17A, and R0 already holds it, so subtracting 2 yields 0x178,
                // the same result as the neighbouring cases.
                ctx.R0 = 0xbd;
                ctx.R0 = ctx.R0 << 1;
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SubtractFromR0(ctx, 2);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x17b;
                CompareZV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    LoadDoubled(ctx, 3, 0xbc);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Each of the 25 values from 202 to 226 charges one more compare's cycles, so a
                // later match costs more than an earlier one.
                for (uint species = 202; species <= 226; species++)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    CompareZCV(ctx, ctx.R1, species);
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        LoadSpecies201(ctx);
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x19f;
                CompareZCV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    LoadSpecies201(ctx);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0xD0 doubled is 0x1A0.
                ctx.R0 = 0xd0;
                ctx.R0 = ctx.R0 << 1;
                CompareZCV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    LoadSpecies201(ctx);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x1a1;
                CompareZV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    LoadDoubled(ctx, 3, 207);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 0xD1 doubled is 0x1A2, and subtracting 4 gives 0x19E, which matches the 0x1A1
                // and 0x1A3 cases.
                ctx.R0 = 0xd1;
                ctx.R0 = ctx.R0 << 1;
                ctx.Z = ctx.R1 - ctx.R0 == 0U;
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SubtractFromR0(ctx, 4);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x1a3;
                CompareZV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    LoadDoubled(ctx, 3, 207);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R0 = 0x1a7;
                CompareZV(ctx, ctx.R1, ctx.R0);
                if (ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    LoadDoubled(ctx, 2, 206);
                    return;
                }
                // When no case matched, adding zero copies R1 into R0, so the sign-extended input
                // becomes the result. C and V always come out clear, and N and Z follow the value.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint temp_r1 = ctx.R1;
                uint temp_zero = 0;
                uint temp_sum = temp_r1 + temp_zero;
                ctx.N = (int)temp_sum < 0;
                ctx.Z = temp_sum == 0U;
                ctx.C = temp_sum < temp_r1;
                ctx.V = (int)((temp_r1 ^ temp_sum) & (temp_zero ^ temp_sum)) < 0;
                ctx.R0 = temp_sum;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // Sets only Z and V, so N and C keep whatever the previous step left; callers that
            // need C use CompareZCV.
            static void CompareZV(RecompContext ctx, uint left, uint right)
            {
                uint difference = left - right;
                ctx.Z = difference == 0U;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            static void CompareZCV(RecompContext ctx, uint left, uint right)
            {
                uint difference = left - right;
                ctx.Z = difference == 0U;
                // C follows the ARM subtract rule: it is set when no borrow occurs, that is, when
                // left is at least right as unsigned values.
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
            }

            // Subtracts amount from R0 and sets all four flags. For example, R0 = 0x1A2 and amount
            // 4 give 0x19E with C set and N, Z and V clear.
            static void SubtractFromR0(RecompContext ctx, uint amount)
            {
                uint temp_r0 = ctx.R0;
                uint difference = temp_r0 - amount;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0U;
                ctx.C = temp_r0 >= amount;
                ctx.V = (int)((temp_r0 ^ amount) & (temp_r0 ^ difference)) < 0;
                ctx.R0 = difference;
            }

            // Charges fetchCount fetches, then loads value into R0 and doubles it. C takes the bit
            // shifted out of bit 31, which is clear for the small values passed here, and V is
            // left untouched.
            static void LoadDoubled(RecompContext ctx, int fetchCount, uint value)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch((uint)fetchCount, 0, 0, 0, 0);
                ctx.R0 = value;
                uint doubled = ctx.R0 << 1;
                ctx.N = (int)doubled < 0;
                ctx.Z = doubled == 0U;
                ctx.C = (ctx.R0 & 0x80000000) != 0;
                ctx.R0 = doubled;
            }

            // Sets R0 to 201 with N and Z clear, leaving C and V as they were.
            static void LoadSpecies201(RecompContext ctx)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint species = 201;
                ctx.N = (int)species < 0;
                ctx.Z = species == 0U;
                ctx.R0 = species;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
        }
    }
}
