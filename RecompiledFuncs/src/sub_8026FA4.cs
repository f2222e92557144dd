/*
 * Two routines act on an emulated ARM register file in RecompContext, charging each step's timing
 * to AGBModern.Scheduler.Cycles and setting N, Z, C and V as the instructions would. sub_8026FA4
 * saves R4 and R14, then calls sub_8026F04 on a word from the structure whose pointer is stored at
 * 0x203B2B8. On a result of 1 or 2 it plays sound 0x14D, updates the inventory or a halfword
 * counter, gives an item and sets party menu state 10 or 11; any other result sets state 25.
 * sub_8027074 allocates a 480-byte block, zeroes three words in it, stores its pointer at
 * 0x203B2BC and returns 1. Both return through the popped address, checked against their entry
 * return address.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Every emulated call inside is followed by the same unwinding check, and every path ends
        /// in the shared epilogue that pops R4 and the return address.
        /// </summary>
        public static void sub_8026FA4(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared; the epilogue compares the
            // popped target against it to decide whether control simply returns to the C# caller.
            uint local_addr       = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            // Pending scheduler events are serviced only here at entry, once the charged cycles
            // reach NextEvent; the calls below run without another check in this method.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Pushes R4 then R14 as two words below the old stack pointer, so R4 sits at the lower
            // address and is popped first in the epilogue.
            uint new_sp = ctx.R13 - 8;
            uint save_addr = new_sp;
            Memory.Write32(save_addr + 0, ctx.R4);
            Memory.Write32(save_addr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(save_addr, 2);
            ctx.R13 = new_sp;
            // R4 holds the address 0x203B2B8 until the epilogue; every later Loads.Word(ctx.R4, …)
            // in the result-1 and result-2 paths reads the structure pointer stored there.
            ctx.R4 = 0x203B2B8u;
            ctx.R0 = Loads.Word(ctx.R4, 4160747519u);
            // R0 becomes the word at offset 0x18 of that structure and is the argument to
            // sub_8026F04.
            ctx.R0 = Loads.Word(ctx.R0 + 0x18u, 4289396650u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Each call sets R14 to the return address with the low bit set; afterwards, while
            // unwinding, execution continues only if TryResumeAt accepts that address without the
            // bit, otherwise this method returns at once.
            ctx.R14 = 0x8026FB1u;
            Funcs.sub_8026F04(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FB0u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint cmpvalue = ctx.R0;
            uint cmpoperand = 1;
            // Compares the result with 1 as CMP would: 1 takes the first branch; 0 clears C below
            // and falls to state 25; 2 takes the second branch; any other value, such as 5 or
            // 0xFFFFFFFF, also reaches state 25.
            uint cmpres = cmpvalue - cmpoperand;
            ctx.N = (int)cmpres < 0;
            ctx.Z = (cmpres == 0);
            ctx.C = cmpvalue >= cmpoperand;
            ctx.V = (((cmpvalue ^ cmpoperand) & (cmpvalue ^ cmpres)) >> 31) > 0;
            bool default_state = false;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1,1,2,0,1));
                // 0x14D is passed in R0 as PlaySound's argument.
                ctx.R0 = 0x14D;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026FCBu;
                Funcs.PlaySound(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FCAu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(2,0,1,0,1));
                // R0 becomes the structure pointer plus 20, the address of its offset 0x14, passed
                // to AddHeldItemToInventory; flags follow ADDS, so a pointer 0x02001000 gives
                // 0x02001014 with C and V clear.
                ctx.R0 = Loads.Word(ctx.R4, 4033540202u);
                uint ivalue = ctx.R0;
                uint jvalue = 20;
                uint unsignedres1 = (ivalue + jvalue);
                ctx.N = (int)unsignedres1 < 0;
                ctx.Z = (unsignedres1 == 0);
                ctx.C = unsignedres1 < (uint)ivalue;
                ctx.V = (((ivalue ^ unsignedres1) & (jvalue ^ unsignedres1)) >> 31) > 0;
                ctx.R0 = unsignedres1;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026FD3u;
                Funcs.AddHeldItemToInventory(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FD2u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026FD7u;
                Funcs.FillInventoryGaps(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FD6u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += (4 + CPUTiming.ROMFetch(2,1,3,3,2));
                // Clears bytes 0x14 and 0x15 of the structure, reloading the pointer before each
                // write because R0 is reused as the base.
                ctx.R0 = Loads.Word(ctx.R4, 1963029761u);
                ctx.R1 = 0x0u;
                Memory.Write8(ctx.R0 + 0x14u, unchecked((byte)(ctx.R1)));
                ctx.R0 = Loads.Word(ctx.R4, 1747019809u);
                Memory.Write8(ctx.R0 + 0x15u, unchecked((byte)(ctx.R1)));
                // GivePokemonItem receives R0 = the sign-extended halfword at offset 0xA and R1 =
                // the address of offset 0x14, the bytes just zeroed.
                ctx.R1 = Loads.Word(ctx.R4, 1585995400u);
                ctx.R2 = 0xAu;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033278054u);
                uint ivalue2 = ctx.R1;
                uint jvalue2 = 20;
                uint unsignedres2 = (ivalue2 + jvalue2);
                ctx.N = (int)unsignedres2 < 0;
                ctx.Z = (unsignedres2 == 0);
                ctx.C = unsignedres2 < (uint)ivalue2;
                ctx.V = (((ivalue2 ^ unsignedres2) & (jvalue2 ^ unsignedres2)) >> 31) > 0;
                ctx.R1 = unsignedres2;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026FEDu;
                Funcs.GivePokemonItem(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FECu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The menu state goes in R0 with only N and Z updated, as MOVS does; C and V keep
                // the values left by the last add.
                uint menu_state = 10;
                ctx.N = ((int)menu_state < 0);
                ctx.Z = (menu_state == 0);
                ctx.R0 = menu_state;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026FF3u;
                Funcs.SetPartyListMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FF2u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Only C and V are set by this subtraction; C is false only when R0 is 0, since
                // every unsigned value of at least 1 leaves no borrow.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint lowvalue = ctx.R0;
                uint lowoperand = 1;
                uint lowres = lowvalue - lowoperand;
                ctx.C = lowvalue >= lowoperand;
                ctx.V = (((lowvalue ^ lowoperand) & (lowvalue ^ lowres)) >> 31) > 0;
                if (!ctx.C) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    default_state = true;
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint twovalue = ctx.R0;
                    uint twooperand = 2;
                    uint twores = twovalue - twooperand;
                    ctx.N = (int)twores < 0;
                    ctx.Z = (twores == 0);
                    ctx.C = twovalue >= twooperand;
                    ctx.V = (((twovalue ^ twooperand) & (twovalue ^ twores)) >> 31) > 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += (1 + CPUTiming.ROMFetch(1,1,2,0,1));
                        ctx.R0 = 0x14D;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8026FFFu;
                        Funcs.PlaySound(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8026FFEu)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0,0,2,1,1));
                        ctx.R0 = Loads.Word(ctx.R4, 4033474665u);
                        ctx.R0 = Memory.Read8(ctx.R0 + 0x14u, 4247649581u);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8027007u;
                        Funcs.IsThrownItem(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8027006u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte of IsThrownItem's result, so
                        // a return of 0x100 counts as zero and 0x01 as non-zero.
                        ctx.R0 = ctx.R0 << 24;
                        uint check = ctx.R0;
                        ctx.Z = (check == 0);
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += (5 + CPUTiming.ROMFetch(3,1,2,3,2));
                            // Zero low byte: the halfword at (word at 0x203B460) + 0x50 + 2 ×
                            // (byte 0x14 of the structure) is incremented by one; with index 3 it
                            // sits 0x56 past that word.
                            ctx.R0 = 0x203B460u;
                            ctx.R1 = Loads.Word(ctx.R0, 2097184000u);
                            ctx.R0 = Loads.Word(ctx.R4, 4194368u);
                            ctx.R0 = Memory.Read8(ctx.R0 + 0x14u, 827339088u);
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 = ctx.R1 + 0x50u;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 2148040712u);
                            ctx.R0 = ctx.R0 + 1;
                        } else {
                            // Non-zero low byte: the same halfword is increased by byte 0x15 of
                            // the structure instead of by one; R2 keeps the structure pointer so
                            // both bytes can be read.
                            AGBModern.Scheduler.Cycles += (6 + CPUTiming.ROMFetch(4,1,2,4,2));
                            ctx.R0 = 0x203B460u;
                            ctx.R1 = Loads.Word(ctx.R0, 2098232592u);
                            ctx.R2 = Loads.Word(ctx.R4, 4194368u);
                            ctx.R0 = Memory.Read8(ctx.R2 + 0x14u, 827339088u);
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 = ctx.R1 + 0x50u;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 411048064u);
                            ctx.R2 = Memory.Read8(ctx.R2 + 0x15u, 3759005709u);
                            ctx.R0 = ctx.R0 + ctx.R2;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        AGBModern.Scheduler.Cycles += (5 + CPUTiming.ROMFetch(3,3,3,5,1));
                        // R1 still holds the counter address from either branch; the ushort cast
                        // stores only the low 16 bits, so 0xFFFF plus 1 writes 0.
                        Memory.Write16(ctx.R1, unchecked((ushort)(ctx.R0)));
                        // R1 is reloaded with 0x203B2B8 because it was overwritten by the counter
                        // address; the steps then mirror the result-1 branch, clearing bytes 0x14
                        // and 0x15 and passing the same two arguments to GivePokemonItem.
                        ctx.R1 = 0x203B2B8u;
                        ctx.R0 = Loads.Word(ctx.R1, 1963095298u);
                        ctx.R2 = 0x0u;
                        Memory.Write8(ctx.R0 + 0x14u, unchecked((byte)(ctx.R2)));
                        ctx.R0 = Loads.Word(ctx.R1, 1745446921u);
                        Memory.Write8(ctx.R0 + 0x15u, unchecked((byte)(ctx.R2)));
                        ctx.R1 = Loads.Word(ctx.R1, 1585995400u);
                        ctx.R2 = 0xAu;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033278054u);
                        uint ivalue3 = ctx.R1;
                        uint jvalue3 = 20;
                        uint unsignedres3 = (ivalue3 + jvalue3);
                        ctx.N = (int)unsignedres3 < 0;
                        ctx.Z = (unsignedres3 == 0);
                        ctx.C = unsignedres3 < (uint)ivalue3;
                        ctx.V = (((ivalue3 ^ unsignedres3) & (jvalue3 ^ unsignedres3)) >> 31) > 0;
                        ctx.R1 = unsignedres3;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8027059u;
                        Funcs.GivePokemonItem(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8027058u)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // State 11 marks this result-2 path, where the result-1 path sets state
                        // 10.
                        uint thrown_state = 11;
                        ctx.N = ((int)thrown_state < 0);
                        ctx.Z = (thrown_state == 0);
                        ctx.R0 = thrown_state;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x802705Fu;
                        Funcs.SetPartyListMenuState(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802705Eu)) {
                            return;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        default_state = true;
                    }
                }
            }
            // Reached for a result of 0 or of any value other than 1 or 2.
            if (default_state) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint other_state = 25;
                ctx.N = ((int)other_state < 0);
                ctx.Z = (other_state == 0);
                ctx.R0 = other_state;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802706Fu;
                Funcs.SetPartyListMenuState(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802706Eu)) {
                    return;
                }
            }
            AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0,0,1,1,1));
            uint pop_addr = ctx.R13;
            // Pops R4 first, then the saved R14 into R0, matching the push order; R0 therefore
            // ends holding the return address rather than any earlier value.
            ctx.R4 = Memory.Read32(pop_addr, 1191200512u);
            ctx.R13 = pop_addr + 4;
            pop_addr = ctx.R13;
            ctx.R0 = Memory.Read32(pop_addr, 3037771024u);
            ctx.R13 = pop_addr + 4;
            uint jump_target = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1u) != 0);
            // If the popped address, Thumb bit aside, equals the entry return address, the method
            // just returns to its C# caller.
            if ((jump_target & ~(uint)1) != local_addr) {
                // The unsigned subtraction wraps for addresses below 0x8026FA6, so only targets
                // from 0x8026FA6 up to 0x8027073 count as inside this body and raise JumpError;
                // any other target goes to IndirectJump.
                if ((jump_target & ~(uint)1) - 0x8026FA6u < 0xCEu) {
                    throw LibRecomp.Recomp.JumpError("sub_8026FA4", 0x8027072u, jump_target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, jump_target);
            }
        }

        /// <summary>
        /// Entry, unwinding checks and the exit jump check follow the same pattern as sub_8026FA4,
        /// using the same event check, R4 and R14 push and stack layout.
        /// </summary>
        public static void sub_8027074(RecompContext ctx) {
            uint local_addr       = ctx.R14 & ~(uint)1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint new_sp = ctx.R13 - 8;
            uint save_addr = new_sp;
            Memory.Write32(save_addr + 0, ctx.R4);
            Memory.Write32(save_addr + 4, ctx.R14);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(save_addr, 2);
            ctx.R13 = new_sp;
            // ResetSprites is called with 0 in R0.
            uint reset_arg = 0;
            ctx.N = ((int)reset_arg < 0);
            ctx.Z = (reset_arg == 0);
            ctx.R0 = reset_arg;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802707Du;
            Funcs.ResetSprites(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x802707Cu)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R4 = 0x203B2BCu;
            // 0xF0 shifted left by one gives a size of 0x1E0 (480) in R0; C takes bit 31 of 0xF0,
            // which is 0. R1 = 8 is MemoryAlloc's second argument.
            ctx.R0 = 0xF0u;
            uint shifted = ctx.R0 << 1;
            ctx.C = (ctx.R0 & 0x80000000u) != 0;
            ctx.R0 = shifted;
            uint alloc_flags = 8;
            ctx.N = ((int)alloc_flags < 0);
            ctx.Z = (alloc_flags == 0);
            ctx.R1 = alloc_flags;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027089u;
            Funcs.MemoryAlloc(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8027088u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 2, 0);
            // The pointer MemoryAlloc returns in R0 is stored at 0x203B2BC, held in R4, and the
            // words at offsets 0x70, 0x74 and 0x78 of the block are zeroed; no other part of it is
            // written here.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R1 = 0x0u;
            Memory.Write32(ctx.R0 + 0x70u, ctx.R1);
            Memory.Write32(ctx.R0 + 0x74u, ctx.R1);
            Memory.Write32(ctx.R0 + 0x78u, ctx.R1);
            // SetFriendAreaActionMenuState is called with 0 in R0.
            uint menu_state = 0;
            ctx.N = ((int)menu_state < 0);
            ctx.Z = (menu_state == 0);
            ctx.R0 = menu_state;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8027099u;
            Funcs.SetFriendAreaActionMenuState(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8027098u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += (2 + CPUTiming.ROMFetch(1,0,1,1,1));
            // The method returns 1 in R0; the saved return address is popped into R1 instead, so
            // R0 keeps this value for the caller.
            uint result = 1;
            ctx.N = ((int)result < 0);
            ctx.Z = (result == 0);
            ctx.R0 = result;
            uint pop_addr = ctx.R13;
            ctx.R4 = Memory.Read32(pop_addr, 1191724808u);
            ctx.R13 = pop_addr + 4;
            pop_addr = ctx.R13;
            ctx.R1 = Memory.Read32(pop_addr, 2998710972u);
            ctx.R13 = pop_addr + 4;
            uint jump_target = ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(jump_target, (jump_target & 1u) != 0);
            if ((jump_target & ~(uint)1) != local_addr) {
                // Only targets from 0x8027076 up to 0x80270A3 count as inside this body; lower
                // addresses wrap to large unsigned differences and go to IndirectJump.
                if ((jump_target & ~(uint)1) - 0x8027076u < 0x2Eu) {
                    throw LibRecomp.Recomp.JumpError("sub_8027074", 0x802709Eu, jump_target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, jump_target);
            }
        }
    }
}
