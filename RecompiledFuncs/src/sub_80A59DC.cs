/*
 * Runs one emulated routine on a shared register context. It saves R4–R7, R8, R9 and the return
 * address on the emulated stack, opens an 88-byte local frame, and does its main work only when
 * the word at 0x03001b70 is nonzero. That work first fills or clears a two-word pair at the frame
 * base through sub_809D248. It then reads a signed halfword selector at offset 0xE4 from the base
 * address stored at 0x03001b6c and picks one of several regions. These regions update words at
 * offsets 0xE8–0xFC of that base and call sub_80A4580 and SetCameraPositionForLayer with pointers
 * to frame pairs. Both paths then call sub_80A60D8, restore the saved registers and jump to the
 * saved return word, while cycle costs go to AGBModern.Scheduler.Cycles throughout.
 */
namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
    /// <summary>
    /// All inputs and outputs pass through ctx. R13 is the emulated stack pointer, the incoming R14
    /// is the address this method expects to come back to, and memory is reached through
    /// LibRecomp.Loads and AGBModern.Memory. On the normal exit path R4–R9 and R13 return to their
    /// entry values; R0 and R3 do not.
    /// </summary>
    public static void sub_80A59DC(LibRecomp.RecompContext ctx) {
        {
            // Bit 0 of the entry return address is cleared and kept for the exit test. If the
            // popped return word, with bit 0 cleared, equals mask, the method simply returns to
            // its C# caller instead of dispatching a jump. Example: R14 = 0x08001235 gives mask
            // 0x08001234.
            uint mask = ctx.R14 & ~1u;
            // Every cycle charge in this method goes to the single shared counter
            // AGBModern.Scheduler.Cycles, so it is their total that matters. Here the constant 2
            // is added on top of what ROMFetch returns for the given arguments.
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 1, 1);
            // This is the only point in this method where the counter is compared with NextEvent.
            // Charges made later here are not checked against it by this method.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            {
                // R4, R5, R6, R7 and R14 are stored as five consecutive words ending just below
                // the current stack pointer, with the lowest register at the lowest address. The
                // epilogue reads them back from the same addresses in the same order, after the
                // frame and the R8/R9 pair have been released.
                uint addr = sp - 20u;
                AGBModern.Memory.Write32(addr, ctx.R4);
                AGBModern.Memory.Write32(addr + 4u, ctx.R5);
                AGBModern.Memory.Write32(addr + 8u, ctx.R6);
                AGBModern.Memory.Write32(addr + 12u, ctx.R7);
                AGBModern.Memory.Write32(addr + 16u, ctx.R14);
                // The five stores form one sequential run, so the amount SequentialSaving reports
                // for that run is taken back off the counter after the stores.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 5);
            }
            // R13 is lowered only after all five stores, so the stores above use the old pointer
            // minus 20 as their base.
            ctx.R13 = sp - 20;
            // R9 and R8 are copied into R7 and R6, which are already saved above, so they can be
            // stored through the same word-store path. R9 lands at the higher address and R8 at
            // the lower one.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            var sp2 = ctx.R13;
            {
                // Two more words go below the first five: R8's value at addr and R9's value at
                // addr + 4.
                uint addr = sp2 - 8u;
                AGBModern.Memory.Write32(addr, ctx.R6);
                AGBModern.Memory.Write32(addr + 4u, ctx.R7);
                // Same cycle adjustment as for the first run, here for a run of two words.
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
            }
            ctx.R13 = sp2 - 8;
            // This opens the 88-byte local frame. Offsets 0 and 4 hold the pair handled around
            // sub_809D248. Each selector region below builds its own eight-byte pair at a distinct
            // offset from 8 to 80, so the highest pair at 80–87 fits exactly.
            ctx.R13 = (ctx.R13) - (88u);
            // R7 keeps this fixed address for the rest of the body. Most regions below load the
            // first argument of each call from [R7]. Regions 0 and 1 reach the same word through
            // R5, and region 15 and the final call reach it through R0.
            ctx.R7 = 0x03001b70u;
            // Only a zero test is made on this word here. Every later use loads it from memory
            // again rather than keeping this copy.
            ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xd100d100u);
            {
                // This models a compare with zero. Only Z is tested next: a nonzero word takes the
                // main path and a zero word goes straight to the shared exit. N, C and V are
                // written as well, so ctx carries the full flag state of that compare.
                uint a = ctx.R0;
                uint b = 0u;
                uint result = a - b;
                ctx.N = (result & 0x80000000u) != 0u;
                ctx.Z = result == 0u;
                ctx.C = a >= b;
                ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
            }
            ;
            // The else branch near the end charges only its branch costs and then joins the
            // sub_80A60D8 call that both paths share.
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R9 holds the frame base for the whole body. Region 4 later reads the second
                // frame word through R9 + 4 rather than R13 + 4. That is the same address, because
                // R13 does not move between here and there.
                ctx.R9 = ctx.R13;
                // sub_809D248 receives the frame base in R0. The low byte of its R0 result decides
                // below whether the words at R13 + 0 and R13 + 4 are kept or overwritten with
                // zero.
                ctx.R0 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the resume address plus one, the value with bit 0 set that the
                // callee sees as its return address. The TryResumeAt below uses the same address
                // with bit 0 clear. Every call in this method follows this pattern.
                ctx.R14 = 0x080a59f9u;
                Funcs.sub_809D248(ctx);
                // If the runtime is unwinding after the call and cannot resume at this address,
                // the method returns at once. This leaves R13 lowered and the saved registers
                // still on the emulated stack.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a59f8u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Shifting left then right by 24 keeps only the low byte of the result,
                // zero-extended. Example: 0x00000100 becomes 0 and takes the clearing path, while
                // 0x12345601 becomes 1 and keeps the words.
                ctx.R0 = (ctx.R0) << (24);
                ctx.R0 = (ctx.R0) >> (24);
                {
                    uint result = ctx.R0;
                    ctx.Z = result == 0u;
                }
                // Z reflects only the truncated byte, so any nonzero low byte leaves both frame
                // words as sub_809D248 left them.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 1, 0);
                    // Both frame words are cleared by storing R0, which is zero on this branch.
                    // Later regions therefore read a defined pair at the frame base either way.
                    AGBModern.Memory.Write32((ctx.R13) + (0), ctx.R0);
                    AGBModern.Memory.Write32((ctx.R13) + (4u), ctx.R0);
                }
                // This charge covers the common code between the clearing test and the selector
                // dispatch.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                // R8 keeps this address through all selector regions and across calls. After each
                // call the regions load the base word from it again instead of reusing R3.
                ctx.R0 = 0x03001b6cu;
                ctx.R8 = ctx.R0;
                // R3 holds the base address read from 0x03001b6c. Regions 2 and 5 use this R3
                // directly without loading it again, so it must stay unchanged up to the dispatch.
                ctx.R3 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x30e430e4u);
                ctx.R0 = ctx.R3;
                ctx.R0 = (ctx.R0) + (0xe4u);
                ctx.R1 = 0u;
                // This reads a sign-extended halfword at base + 0xE4; R1 is zero, so the address
                // is just R0. Because the value is signed and every ordering test below is signed,
                // a stored 0xFFFF arrives as -1 and falls to region 15.
                ctx.R0 = LibRecomp.Loads.SignedHalfword((ctx.R0) + (ctx.R1), 0x28ab28abu);
                // R6 is a copy of R8 that regions 0 and 1 use to load the base address again.
                // Region 5 overwrites R6 and uses R8 afterwards.
                ctx.R6 = ctx.R8;

                // block names the next code region to run. The compare tree assigns it, and the
                // chain of if statements below then runs each region whose number matches. A
                // region ends by setting block to a higher number, so control only moves forward
                // and regions 8 to 11 and 14 act as shared tails. No region 16 exists, so a value
                // of 16 skips to the sub_80A4764 call.
                int block;
                {
                    // Equality tests and signed greater-than tests form a binary search over the
                    // selector. 162, 163 and 223 run region 0; 168 and 170 run 1; 174 runs 2; 171
                    // runs 3; 175 runs 4; 176 runs 5; 186 runs 6; 4 runs 7; 224 runs 12; 161 runs
                    // 13. Any other value runs region 15.
                    uint result = ctx.R0 - 171u;
                    ctx.Z = result == 0u;
                }
                // Only Z is computed by the test above, because no other flag is read after an
                // equality test.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 3;
                }
                else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint a = ctx.R0;
                        uint b = 171u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        // N and V from this subtraction feed the next test. !Z together with N ==
                        // V is a signed greater-than, and including V keeps the ordering right
                        // even if the subtraction overflows.
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    // Selectors above 171 go on to the split at 176; selectors below 171 go to the
                    // split at 163.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint result = ctx.R0 - 176u;
                            ctx.Z = result == 0u;
                        }
                        // A selector of exactly 176 ends the search here with region 5.
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            block = 5;
                        }
                        else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 176u;
                                uint result = a - b;
                                ctx.N = (result & 0x80000000u) != 0u;
                                ctx.Z = result == 0u;
                                ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                            }
                            ;
                            // Only selectors above 176 reach this split at 223.
                            if (!ctx.Z && ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint result = ctx.R0 - 223u;
                                    ctx.Z = result == 0u;
                                }
                                // 223 shares region 0 with 162 and 163.
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    block = 0;
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint a = ctx.R0;
                                        uint b = 223u;
                                        uint result = a - b;
                                        ctx.N = (result & 0x80000000u) != 0u;
                                        ctx.Z = result == 0u;
                                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                    }
                                    ;
                                    // Above 223 only 224 has its own region (12); 225 and higher
                                    // go to region 15.
                                    if (!ctx.Z && ctx.N == ctx.V) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint a = ctx.R0;
                                            uint b = 224u;
                                            uint result = a - b;
                                            ctx.Z = result == 0u;
                                            // C is written along with Z and V, but only Z decides
                                            // the branch below.
                                            ctx.C = a >= b;
                                            ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                        }
                                        ;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            block = 12;
                                        }
                                        else {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            block = 15;
                                        }
                                    }
                                    else {
                                        // Selectors from 177 to 222 come here, and of them only
                                        // 186 has a region (6).
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        {
                                            uint a = ctx.R0;
                                            uint b = 186u;
                                            uint result = a - b;
                                            ctx.Z = result == 0u;
                                            ctx.C = a >= b;
                                            ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                        }
                                        ;
                                        if (ctx.Z) {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            block = 6;
                                        }
                                        else {
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            block = 15;
                                        }
                                    }
                                }
                            }
                            else {
                                // Selectors from 172 to 175 come here. 174 selects region 2 and
                                // 175 selects region 4, while 172 and 173 go to region 15.
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint result = ctx.R0 - 174u;
                                    ctx.Z = result == 0u;
                                }
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    block = 2;
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint a = ctx.R0;
                                        uint b = 175u;
                                        uint result = a - b;
                                        ctx.Z = result == 0u;
                                        ctx.C = a >= b;
                                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                    }
                                    ;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        block = 4;
                                    }
                                    else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        block = 15;
                                    }
                                }
                            }
                        }
                    }
                    else {
                        // Selectors below 171 come here and are split again at 163.
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            uint a = ctx.R0;
                            uint b = 163u;
                            uint result = a - b;
                            ctx.N = (result & 0x80000000u) != 0u;
                            ctx.Z = result == 0u;
                            ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                        }
                        ;
                        // Selectors from 164 to 170 go on. 168 and 170 both select region 1, and
                        // the rest of that range goes to region 15.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint result = ctx.R0 - 168u;
                                ctx.Z = result == 0u;
                            }
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                block = 1;
                            }
                            else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint a = ctx.R0;
                                    uint b = 170u;
                                    uint result = a - b;
                                    ctx.Z = result == 0u;
                                    ctx.C = a >= b;
                                    ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                }
                                ;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    block = 1;
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    block = 15;
                                }
                            }
                        }
                        else {
                            // Only N and V are computed. N == V means selector ≥ 162, and since
                            // values above 163 were handled earlier, this catches exactly 162 and
                            // 163 for region 0.
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                uint a = ctx.R0;
                                uint b = 162u;
                                uint result = a - b;
                                ctx.N = (result & 0x80000000u) != 0u;
                                ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                            }
                            ;
                            if (ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                block = 0;
                            }
                            else {
                                // Below 162 only 4 and 161 have regions. Every negative selector
                                // also reaches this point and goes to region 15.
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                {
                                    uint a = ctx.R0;
                                    uint b = 4u;
                                    uint result = a - b;
                                    ctx.Z = result == 0u;
                                    ctx.C = a >= b;
                                    ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                }
                                ;
                                if (ctx.Z) {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    block = 7;
                                }
                                else {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    {
                                        uint a = ctx.R0;
                                        uint b = 161u;
                                        uint result = a - b;
                                        ctx.Z = result == 0u;
                                        ctx.C = a >= b;
                                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                                    }
                                    ;
                                    if (ctx.Z) {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        block = 13;
                                    }
                                    else {
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        block = 15;
                                    }
                                }
                            }
                        }
                    }
                }

                // Region 0 (selector 162, 163 or 223) adds 2 to the word at base + 0xF4, moves
                // whole quarters of it into base + 0xFC and keeps the low two bits at 0xF4. It
                // then passes base + 0xF8 to sub_80A4580. Finally it builds at frame + 8 the
                // frame-base pair with base + 0xFC first added to, then subtracted from, its
                // second word, and hands each version on.
                if (block == 0) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                    // R3 is loaded again through R6 rather than reusing R3 from before the
                    // dispatch; both read the same word.
                    ctx.R3 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x32f432f4u);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (ctx.R2) + (0xf4u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    // The incremented value is stored before the division. base + 0xF4 briefly
                    // holds the full sum and is trimmed to its low two bits only after the
                    // quotient has been added to base + 0xFC.
                    ctx.R0 = (ctx.R1) + (2u);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    ctx.R4 = ctx.R3;
                    ctx.R4 = (ctx.R4) + (0xfcu);
                    {
                        uint a = ctx.R0;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    // This is signed division by 4 rounding toward zero: a negative sum gets 3
                    // added before the arithmetic shift, since R1 + 5 equals the sum + 3. Example:
                    // an old 5 gives a sum of 7, 7 >> 2 = 1 is added to 0xFC, and 7 & 3 = 3 stays
                    // at 0xF4. An old -8 gives -6, and -3 >> 2 = -1.
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (5u);
                    }
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(7, 3, 3, 3, 1);
                    ctx.R1 = (uint)((int)ctx.R0 >> 2);
                    // The quarter count is added to the word at base + 0xFC, which R4 points to.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x60206020u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    // The value is read back from memory and masked with 3. For a negative sum the
                    // mask keeps the two's-complement low bits, so -6 leaves 2 rather than a
                    // negative remainder.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x40084008u);
                    ctx.R1 = 3u;
                    ctx.R0 = (ctx.R0) & (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    // R5 takes the address 0x03001b70 for the rest of this region, and each call's
                    // first argument is loaded from it again.
                    ctx.R5 = 0x03001b70u;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x32f832f8u);
                    // R2 becomes base + 0xF8, the third argument to sub_80A4580. The C and V
                    // values written with it are not tested later in this region.
                    ctx.R2 = ctx.R3;
                    {
                        uint a = ctx.R2;
                        uint b = 0xf8u;
                        uint result = a + b;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    {
                        // This is a flag-setting move of 0 into R1, which becomes the second
                        // argument for this call; N and Z follow from the zero.
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5aabu;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5aaau)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 4, 2);
                    // Offset 8 gets the first frame word unchanged. Offset 12 gets the second
                    // frame word plus the value now at base + 0xFC, which the division step above
                    // has just updated.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x68306830u);
                    AGBModern.Memory.Write32((ctx.R13) + (8u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x99019901u);
                    ctx.R0 = (ctx.R0) + (0xfcu);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0xac02ac02u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    // R4 = frame + 8 stays the pair pointer through region 0 and the shared tail
                    // region 11, which passes it again as R2.
                    ctx.R4 = (ctx.R13) + (8u);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        // Adding zero to R4 moves the pair pointer into R2 with flags from that
                        // add. Every pair pointer in the regions below reaches R2 this way.
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5ac7u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5ac6u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // The same pair at frame + 8, still holding the added value, goes to
                    // SetCameraPositionForLayer with second argument 0.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5ad1u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5ad0u)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 4, 2);
                    // The pair is rebuilt. Offset 8 gets the first frame word again, and offset 12
                    // gets the second frame word minus base + 0xFC, mirroring the earlier sum. The
                    // base is loaded through R6 again after the calls.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x68306830u);
                    AGBModern.Memory.Write32((ctx.R13) + (8u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x99019901u);
                    ctx.R0 = (ctx.R0) + (0xfcu);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x1a091a09u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x60616061u);
                    ctx.R1 = (ctx.R1) - (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x1c221c22u);
                    // This sub_80A4580 call uses second argument 1, unlike the two calls before
                    // it.
                    ctx.R1 = 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5aebu;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5aeau)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                    // R0 is loaded here and region 10 supplies R1 = 1. Region 11 then calls
                    // SetCameraPositionForLayer with the subtracted pair and second argument 1.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x00000000u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 10;
                }

                // Region 1 (selector 168 or 170) adds the word at base + 0xE8 into base + 0xF0,
                // moves whole eighths of the total into base + 0xF8 and leaves the truncated
                // remainder at 0xF0. It passes base + 0xF8 to sub_80A4580. It then builds a frame
                // + 16 pair whose first word is the first frame word plus base + 0xF8, with the
                // second word copied, and ends in region 11 with second argument 0.
                if (block == 1) {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 1, 2);
                    ctx.R2 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x33f033f0u);
                    ctx.R3 = ctx.R2;
                    ctx.R3 = (ctx.R3) + (0xf0u);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = (ctx.R0) + (0xe8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x60196019u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R1);
                    // R2 is advanced to base + 0xF8 and still points there at the first
                    // sub_80A4580 call.
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    // This is division by 8 rounding toward zero: a negative total gets 7 added
                    // before the arithmetic shift. Example: 0xF0 = 5 and 0xE8 = 20 give 25, and 25
                    // >> 3 = 3 is added to 0xF8. A total of -11 becomes -4 >> 3 = -1.
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    // The remainder is total − (total / 8) × 8 with the same rounding, so it keeps
                    // the sign of the total. Example: 25 leaves 1, and -11 leaves -11 − (-8) = -3.
                    // The total is read back from memory, not taken from the register used above.
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 2, 1, 2, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    // R5 is set to 0x03001b70 in this region even though R7 already holds that
                    // address.
                    ctx.R5 = 0x03001b70u;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0xf7fef7feu);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5b33u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5b32u)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 2, 4, 3, 2);
                    // The base is loaded through R6 after the call, and the sum uses the freshly
                    // updated word at base + 0xF8.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x99009900u);
                    ctx.R0 = (ctx.R0) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x91049104u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R13) + (16u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x60606060u);
                    ctx.R4 = (ctx.R13) + (16u);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5b4fu;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5b4eu)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // R0 and R1 = 0 are prepared, and region 11 adds R2 = R4 (frame + 16) for the
                    // last SetCameraPositionForLayer call of this path.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0xe13ee13eu);
                    ctx.R1 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 11;
                }

                // Region 2 (selector 174) does the same accumulate, carry and remainder steps as
                // region 1 and builds the same kind of pair at frame + 24. It differs in three
                // ways: it uses R3 as left before the dispatch, it uses R7 for the fixed address,
                // and it calls SetCameraPositionForLayer twice on the same pair, first with second
                // argument 0 and then, through regions 9 to 11, with 1.
                if (block == 2) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(7, 1, 2, 1, 1);
                    ctx.R4 = ctx.R3;
                    ctx.R4 = (ctx.R4) + (0xf0u);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = (ctx.R0) + (0xe8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x60216021u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R1);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xf7fef7feu);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5b95u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5b94u)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 2, 4, 3, 2);
                    // After the call the base is loaded again through R8, copied into R1 first.
                    ctx.R1 = ctx.R8;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x99009900u);
                    ctx.R0 = (ctx.R0) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x91069106u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    // Offset 24 gets the first frame word plus base + 0xF8, and offset 28 a copy
                    // of the second frame word.
                    AGBModern.Memory.Write32((ctx.R13) + (24u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x60606060u);
                    ctx.R4 = (ctx.R13) + (24u);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5bb3u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5bb2u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5bbdu;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5bbcu)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The path continues through region 9, which loads R0 again, and region 10,
                    // which sets R1 to 1, so the frame + 24 pair is passed a second time.
                    block = 9;
                }

                // Region 3 (selector 171) changes nothing in the structure. It copies the
                // frame-base pair to frame + 32 and passes that copy to sub_80A4580 and then,
                // through region 11, to SetCameraPositionForLayer, both with second argument 0.
                if (block == 3) {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 4, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x90089008u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x91099109u);
                    AGBModern.Memory.Write32((ctx.R13) + (32u), ctx.R0);
                    AGBModern.Memory.Write32((ctx.R13) + (36u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x21002100u);
                    ctx.R4 = (ctx.R13) + (32u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5bd3u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5bd2u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xe0fce0fcu);
                    ctx.R1 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 11;
                }

                // Region 4 (selector 175) first calls SetCameraPositionForLayer with the frame
                // base and second argument 0. It then adds base + 0xE8 into 0xF0 and base + 0xEC
                // into 0xF4, moves whole eighths into 0xF8 and 0xFC and keeps the remainders.
                // Last, it passes base + 0xF8 to sub_80A4580 and builds at frame + 40 the frame
                // words plus base + 0xF8 and base + 0xFC, which region 8 completes.
                if (block == 4) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x466a466au);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    // R2 = R13 passes the frame-base pair itself, as filled or cleared after
                    // sub_809D248.
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5be3u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5be2u)) return;
                    AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(9, 2, 6, 2, 4);
                    ctx.R0 = ctx.R8;
                    ctx.R3 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x34f034f0u);
                    ctx.R4 = ctx.R3;
                    ctx.R4 = (ctx.R4) + (0xf0u);
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (ctx.R1) + (0xe8u);
                    // Both running totals are written back before either is divided, so the
                    // division steps below read the updated values from memory.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x60206020u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    ctx.R5 = ctx.R3;
                    ctx.R5 = (ctx.R5) + (0xf4u);
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (ctx.R1) + (0xecu);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x60286028u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R5) + (0), ctx.R0);
                    // R2 = base + 0xF8 is set once and stays unchanged through the sub_80A4580
                    // call below, which receives it as its third argument.
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0xda00da00u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    // R3 moves from the base to base + 0xFC. From here on the base is reached only
                    // through R8.
                    ctx.R3 = (ctx.R3) + (0xfcu);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R5) + (0), 0xda00da00u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x60186018u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    // This is the same remainder step as in region 1, first for 0xF0 through R4
                    // and then for 0xF4 through R5, and it runs only after both quotients have
                    // been added.
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    ctx.R0 = (ctx.R1) - (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    {
                        uint a = ctx.R1;
                        uint b = ctx.R0;
                        uint result = a - b;
                        ctx.C = a >= b;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R5) + (0), ctx.R0);
                    // The first argument comes from [R7] and R1 = 0; R2 still holds base + 0xF8
                    // from above.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xf7fef7feu);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5c59u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5c58u)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(5, 1, 4, 2, 3);
                    ctx.R1 = ctx.R8;
                    ctx.R2 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x31f831f8u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = (ctx.R1) + (0xf8u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x900a900au);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R13) + (40u), ctx.R0);
                    ctx.R2 = (ctx.R2) + (0xfcu);
                    // R0 ends as the second frame word plus base + 0xFC. Region 8 stores it at R4
                    // + 4, which completes the pair at frame + 40.
                    ctx.R1 = ctx.R9;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1) + (4u), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R2) + (0), 0xac0aac0au);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    ctx.R4 = (ctx.R13) + (40u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 8;
                }

                // Region 5 (selector 176) does region 4's two-total update without the leading
                // SetCameraPositionForLayer call, using R3 from before the dispatch. It passes
                // base + 0xF8 to sub_80A4580, then a frame + 48 pair of the frame words plus base
                // + 0xF8 and 0xFC. It ends in region 11 with second argument 0.
                if (block == 5) {
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(9, 2, 5, 2, 3);
                    ctx.R4 = ctx.R3;
                    ctx.R4 = (ctx.R4) + (0xf0u);
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (ctx.R1) + (0xe8u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x60206020u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    ctx.R5 = ctx.R3;
                    ctx.R5 = (ctx.R5) + (0xf4u);
                    ctx.R1 = ctx.R3;
                    ctx.R1 = (ctx.R1) + (0xecu);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x60286028u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R5) + (0), ctx.R0);
                    // R6 is repurposed to hold base + 0xF8 up to the first sub_80A4580 call; later
                    // loads of the base go through R8.
                    ctx.R6 = ctx.R3;
                    ctx.R6 = (ctx.R6) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0xda00da00u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 3, 0, 2);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R6) + (0), 0x60306030u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R6) + (0), ctx.R0);
                    ctx.R2 = ctx.R3;
                    ctx.R2 = (ctx.R2) + (0xfcu);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R5) + (0), 0xda00da00u);
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 1, 1);
                    ctx.R1 = (uint)((int)ctx.R1 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R4) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    ctx.R0 = (ctx.R1) - (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R4) + (0), ctx.R0);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R5) + (0), 0x29002900u);
                    ctx.R0 = ctx.R1;
                    {
                        uint a = ctx.R1;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R1) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 1, 1, 1, 0);
                    ctx.R0 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = (ctx.R0) << (3);
                    ctx.R0 = (ctx.R1) - (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R5) + (0), ctx.R0);
                    // The pointer passed here is R6 = base + 0xF8, with second argument 0.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c321c32u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R6;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5cedu;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5cecu)) return;
                    AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(6, 2, 5, 3, 3);
                    ctx.R0 = ctx.R8;
                    ctx.R2 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x31f831f8u);
                    ctx.R1 = ctx.R2;
                    ctx.R1 = (ctx.R1) + (0xf8u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x900c900cu);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    // Offset 48 gets the first frame word plus base + 0xF8, and offset 52 the
                    // second frame word plus base + 0xFC.
                    AGBModern.Memory.Write32((ctx.R13) + (48u), ctx.R0);
                    ctx.R2 = (ctx.R2) + (0xfcu);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x18401840u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R2) + (0), 0xac0cac0cu);
                    ctx.R0 = (ctx.R0) + (ctx.R1);
                    ctx.R4 = (ctx.R13) + (48u);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5d13u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5d12u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xe05ce05cu);
                    ctx.R1 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 11;
                }

                // Region 6 (selector 186) calls SetCameraPositionForLayer with the frame base and
                // second argument 1. It then adds 1 to base + 0xF0, moves whole quarters into base
                // + 0xF8 and keeps the low two bits. It passes base + 0xF8 to sub_80A4580 with 1
                // and a frame + 56 pair with 0, and ends in region 11 with 0.
                if (block == 6) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x466a466au);
                    {
                        uint result = 1u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5d23u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5d22u)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x33f033f0u);
                    ctx.R3 = ctx.R1;
                    ctx.R3 = (ctx.R3) + (0xf0u);
                    ctx.R4 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x60186018u);
                    // The incremented value is stored first. Example: 7 becomes 8, 8 >> 2 = 2 is
                    // added to base + 0xF8, and 8 & 3 = 0 stays at 0xF0. For a negative new value,
                    // R4 + 4 (the new value + 3) is shifted instead, so the quotient rounds toward
                    // zero.
                    ctx.R0 = (ctx.R4) + (1u);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    {
                        uint a = ctx.R0;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R4) + (4u);
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 2, 1);
                    ctx.R1 = (uint)((int)ctx.R0 >> 2);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R1;
                        uint result = a + b;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    // The value is read back from memory and cut to its low two bits.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x40084008u);
                    ctx.R1 = 3u;
                    ctx.R0 = (ctx.R0) & (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xf7fef7feu);
                    {
                        uint result = 1u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5d53u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5d52u)) return;
                    AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(4, 2, 4, 3, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x99009900u);
                    ctx.R0 = (ctx.R0) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x910e910eu);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    // Offset 56 gets the first frame word plus base + 0xF8, and offset 60 a copy
                    // of the second frame word.
                    AGBModern.Memory.Write32((ctx.R13) + (56u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x60606060u);
                    ctx.R4 = (ctx.R13) + (56u);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    ctx.R1 = 0u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5d71u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5d70u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xe02de02du);
                    ctx.R1 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 11;
                }

                // Region 7 (selector 4) calls SetCameraPositionForLayer with the frame base and
                // second argument 0. It adds 1 to base + 0xF0, moves whole eighths into base +
                // 0xF8 and keeps the low three bits. It then passes base + 0xF8 to sub_80A4580
                // with 1 and prepares a frame + 64 pair that region 8 completes.
                if (block == 7) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x466a466au);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5d81u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5d80u)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x33f033f0u);
                    ctx.R3 = ctx.R1;
                    ctx.R3 = (ctx.R3) + (0xf0u);
                    ctx.R4 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x60186018u);
                    ctx.R0 = (ctx.R4) + (1u);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    {
                        uint a = ctx.R0;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // Example: 15 becomes 16, 16 >> 3 = 2 is added to base + 0xF8, and 16 & 7
                        // = 0 remains. A negative new value gets 7 added before the shift.
                        ctx.R0 = (ctx.R0) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 2, 1);
                    ctx.R1 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R1;
                        uint result = a + b;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x40084008u);
                    ctx.R1 = 7u;
                    ctx.R0 = (ctx.R0) & (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xf7fef7feu);
                    {
                        uint result = 1u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5db1u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5db0u)) return;
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                    ctx.R1 = ctx.R8;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x99009900u);
                    ctx.R0 = (ctx.R0) + (0xf8u);
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R13) + (0), 0x18091809u);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x91109110u);
                    ctx.R1 = (ctx.R1) + (ctx.R0);
                    AGBModern.Memory.Write32((ctx.R13) + (64u), ctx.R1);
                    // R0 = second frame word and R4 = frame + 64 are the two inputs region 8
                    // expects.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x60606060u);
                    ctx.R4 = (ctx.R13) + (64u);
                    block = 8;
                }

                // Region 8 is the shared end of regions 4 and 7. It stores R0 as the second word
                // of the pair at R4, passes that pair to sub_80A4580 with second argument 1, and
                // continues into region 9.
                if (block == 8) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    AGBModern.Memory.Write32((ctx.R4) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    ctx.R1 = 1u;
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5dcfu;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5dceu)) return;
                    block = 9;
                }

                // Region 9 loads the first argument from [R7] again; it is entered from regions 2
                // and 8.
                if (block == 9) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x1c221c22u);
                    block = 10;
                }

                // Region 10 sets the second argument to 1 for region 11; it is entered from region
                // 0 and from region 9.
                if (block == 10) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    block = 11;
                }

                // Region 11 is the common last step of regions 0 to 8. It passes R4 as the pair
                // pointer to SetCameraPositionForLayer, with whatever R0 and R1 the region before
                // it left.
                if (block == 11) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint a = ctx.R4;
                        uint b = 0u;
                        uint result = a + b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R2 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5dd9u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5dd8u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 16;
                }

                // Region 12 (selector 224) repeats region 7's update of base + 0xF0 and 0xF8. The
                // pair it builds at frame + 72 takes base + 0xF8 alone as its first word, not
                // added to the frame word, and copies the second frame word. Region 14 then passes
                // that pair with second argument 1.
                if (block == 12) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x466a466au);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5de5u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5de4u)) return;
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                    ctx.R0 = ctx.R8;
                    ctx.R1 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x33f033f0u);
                    ctx.R3 = ctx.R1;
                    ctx.R3 = (ctx.R3) + (0xf0u);
                    ctx.R4 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x60186018u);
                    ctx.R0 = (ctx.R4) + (1u);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R2 = ctx.R1;
                    ctx.R2 = (ctx.R2) + (0xf8u);
                    {
                        uint a = ctx.R0;
                        uint b = 0u;
                        uint result = a - b;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.V = (((a ^ b) & (a ^ result) & 0x80000000u) != 0u);
                    }
                    ;
                    if (ctx.N == ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = (ctx.R0) + (7u);
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 2, 1);
                    ctx.R1 = (uint)((int)ctx.R0 >> 3);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R2) + (0), 0x60106010u);
                    {
                        uint a = ctx.R0;
                        uint b = ctx.R1;
                        uint result = a + b;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    AGBModern.Memory.Write32((ctx.R2) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R3) + (0), 0x40084008u);
                    ctx.R1 = 7u;
                    ctx.R0 = (ctx.R0) & (ctx.R1);
                    AGBModern.Memory.Write32((ctx.R3) + (0), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0xf7fef7feu);
                    {
                        uint result = 1u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5e15u;
                    Funcs.sub_80A4580(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e14u)) return;
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(1, 1, 3, 3, 2);
                    ctx.R1 = ctx.R8;
                    // The value at base + 0xF8 is stored unchanged as the first word of the pair.
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R1) + (0), 0x68006800u);
                    {
                        uint a = ctx.R0;
                        uint b = 0xf8u;
                        uint result = a + b;
                        ctx.C = result < a;
                        ctx.V = (((a ^ result) & (b ^ result) & 0x80000000u) != 0u);
                        ctx.R0 = result;
                    }
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x98019801u);
                    AGBModern.Memory.Write32((ctx.R13) + (72u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R13) + (4u), 0x60506050u);
                    // The pointer goes into R2 directly, because region 14 does not copy R4.
                    ctx.R2 = (ctx.R13) + (72u);
                    AGBModern.Memory.Write32((ctx.R2) + (4u), ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x68386838u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 14;
                }

                // Region 13 (selector 161) leaves the structure untouched. After calling
                // SetCameraPositionForLayer with the frame base and 0, it passes a pair of two
                // zero words at frame + 80 through region 14 with second argument 1.
                if (block == 13) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x466a466au);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5e33u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e32u)) return;
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 0);
                    ctx.R0 = 0u;
                    ctx.R1 = 0u;
                    AGBModern.Memory.Write32((ctx.R13) + (80u), ctx.R0);
                    AGBModern.Memory.Write32((ctx.R13) + (84u), ctx.R1);
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R7) + (0), 0x21012101u);
                    ctx.R2 = (ctx.R13) + (80u);
                    block = 14;
                }

                // Region 14 is the shared end of regions 12 and 13 and supplies only R1 = 1; R0
                // and R2 come from the region before it.
                if (block == 14) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint result = 1u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5e45u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e44u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    block = 16;
                }

                // Region 15 serves every selector without its own region. It makes a single
                // SetCameraPositionForLayer call with the frame base and second argument 0,
                // loading the fixed address afresh through R0.
                if (block == 15) {
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x03001b70u;
                    ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0x466a466au);
                    {
                        uint result = 0u;
                        ctx.N = (result & 0x80000000u) != 0u;
                        ctx.Z = result == 0u;
                        ctx.R1 = result;
                    }
                    ctx.R2 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080a5e53u;
                    Funcs.SetCameraPositionForLayer(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e52u)) return;
                }

                // All selector paths meet here and call sub_80A4764 with the word at 0x03001b70. A
                // path that returned early while unwinding never reaches this call.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                ctx.R0 = 0x03001b70u;
                ctx.R0 = LibRecomp.Loads.Word((ctx.R0) + (0), 0xfc85fc85u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080a5e5bu;
                Funcs.sub_80A4764(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e5au)) return;
            }
            else {
                // With a zero word at 0x03001b70 only branch costs are charged. R0 still holds
                // that zero when sub_80A60D8 is called.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080a5e5fu;
            // sub_80A60D8 is the one call made on both paths. On the main path its R0 is whatever
            // is left after sub_80A4764.
            Funcs.sub_80A60D8(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080a5e5eu)) return;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // This releases the 88-byte frame; none of the pairs in it is read again.
            ctx.R13 = (ctx.R13) + (88u);
            var sp3 = ctx.R13;
            {
                uint addr = sp3;
                // The two words stored from R8 and R9 at entry are read into R3 and R4 and then
                // moved back to R8 and R9. R3 keeps the restored R8 value on exit.
                ctx.R3 = AGBModern.Memory.Read32(addr, 0x46a146a1u);
                ctx.R4 = AGBModern.Memory.Read32(addr + 4u, 0x46a146a1u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 2);
            }
            ctx.R13 = sp3 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            var sp4 = ctx.R13;
            {
                uint addr = sp4;
                // R4 to R7 are restored from the first run of stores. R4, overwritten just above,
                // gets its own saved value back here.
                ctx.R4 = AGBModern.Memory.Read32(addr, 0x47004700u);
                ctx.R5 = AGBModern.Memory.Read32(addr + 4u, 0x47004700u);
                ctx.R6 = AGBModern.Memory.Read32(addr + 8u, 0x47004700u);
                ctx.R7 = AGBModern.Memory.Read32(addr + 12u, 0x47004700u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(addr, 4);
            }
            ctx.R13 = sp4 + 16;
            var sp5 = ctx.R13;
            {
                uint addr = sp5;
                // The fifth stored word, the entry R14, becomes the jump target in R0, and R13 is
                // then back at its value on entry.
                ctx.R0 = AGBModern.Memory.Read32(addr, 0x1b701b70u);
            }
            ctx.R13 = sp5 + 4;
            {
                var bits = ctx.R0;
                // The jump cost is charged, with bit 0 of the target passed separately to
                // JumpCycles.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(bits, (bits & 1u) != 0u);
                // A target equal to mask is the normal return, so the method just ends and its C#
                // caller continues.
                if ((bits & ~1u) != mask) {
                    // A different target inside this method's own address range is treated as an
                    // error and raised through JumpError. Any other target is handed to
                    // IndirectJump, and this method returns after it.
                    if ((bits & ~1u) >= 0x080a59deu && (bits & ~1u) <= 0x080a5e6fu) {
                        throw LibRecomp.Recomp.JumpError("sub_80A59DC", 0x080a5e6au, bits);
                    }
                    else {
                        LibRecomp.Recomp.IndirectJump(ctx, bits);
                        return;
                    }
                }
            }
        }
    }

    }
}
