/*
 * Tries to move the object lying under an entity into a storage slot. It runs as a register-level
 * model of ARM Thumb code: ctx holds the registers and the N/Z/C/V flags, Memory and Loads reach
 * the emulated address space, and Scheduler.Cycles adds up timing. It takes the entity pointer in
 * R0 and leaves early when the tile has no object, when a floor test or the entity's info block
 * rules it out, or when the item is flagged. After that it credits money items, merges items into
 * a matching slot, or places them in a free slot. Each outcome ends in one logged message.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects the entity pointer in R0 and the return address in R14. It keeps R4-R10 intact
        /// for the caller by saving them on entry and restoring them at L_Return. R0 and R3 are
        /// left changed on exit. A 0xB0-byte local frame holds four things: a 21-word index array
        /// at sp+0, a 21-word slot-pointer array at sp+0x54, a byte copy of the item's byte 2 at
        /// sp+0xA8, and the best count found so far at sp+0xAC.
        /// </summary>
        public static void MonTryPickUpItem(RecompContext ctx)
        {
            // Keeps the caller's link value with the Thumb bit cleared, so the exit jump can tell
            // a plain return apart from any other target popped off the stack.
            uint returnAddress = ctx.R14 & ~1u;
            uint diff;
            // Picks which slot list is built later. When true, the list has the 20 team slots plus
            // the slot at R10+0x60. When false, the list has only that one slot. It is set in one
            // place only, when both inventory conditions hold.
            bool fillFromInventory = false;

            // Charges the entry fetch cost first. Events that fall due are handled before any
            // register or memory changes, so they see the caller's state.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }

            // push {r4-r7, lr}
            uint sp = ctx.R13 - 20u;
            // Saves R4-R7 and LR at descending addresses. L_Return pops these words in reverse
            // order, so this layout and the later push below must stay in step with the exit code.
            Memory.Write32(sp, ctx.R4);
            Memory.Write32(sp + 4u, ctx.R5);
            Memory.Write32(sp + 8u, ctx.R6);
            Memory.Write32(sp + 12u, ctx.R7);
            Memory.Write32(sp + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
            ctx.R13 = sp;
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5-r7}
            sp = ctx.R13 - 12u;
            // R8-R10 cannot be pushed directly in this instruction set, so they were copied into
            // R5-R7 above. L_Return pops them into R3-R5 and moves them back.
            Memory.Write32(sp, ctx.R5);
            Memory.Write32(sp + 4u, ctx.R6);
            Memory.Write32(sp + 8u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp;
            // sub sp, 0xB0
            ctx.R13 = ctx.R13 - 0xB0u;

            // R6 holds the entity pointer for the rest of the method. It is passed again to
            // SubstitutePlaceholderStringTags and ShouldMonsterRunAwayAndShowEffect, and as R6+4
            // to RemoveGroundItem. It becomes R0 for the message call.
            ctx.R6 = ctx.R0;
            // The flags are set the way the register move sets them, so any later read of
            // ctx.N/Z/C/V sees the same state.
            ctx.N = (int)ctx.R6 < 0;
            ctx.Z = ctx.R6 == 0u;
            ctx.C = false;
            ctx.V = false;
            // R4 becomes the block pointer stored at entity+0x70. Its bytes at +7, +8, +0x40 and
            // +0xA4 decide below whether the pickup goes ahead at all.
            ctx.R4 = Loads.Word(ctx.R6 + 0x70u, 4194368000u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetTileAtEntitySafe
            ctx.R14 = 0x8073D29u;
            // R0 still holds the entity pointer as the argument. The pointer it returns is used as
            // a base, and the word at +20 from it is the object reference.
            Funcs.GetTileAtEntitySafe(ctx);
            // If an unwind is in progress and this call site cannot be resumed, the method returns
            // at once, without restoring registers or the stack. The same pattern follows every
            // call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073D28u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // R5 is the object reference. When it is zero there is nothing to pick up, and control
            // goes straight to L_Return.
            ctx.R5 = Loads.Word(ctx.R0 + 20u, 3506491648u);
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0u;
            ctx.C = true;
            ctx.V = false;
            // The taken and not-taken branches charge different fetch costs. This is why every
            // conditional below adds cycles in both arms.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl IsFloorOver
            ctx.R14 = 0x8073D35u;
            // No register is set up for this call, so it receives whatever R0 GetTileAtEntitySafe
            // returned.
            Funcs.IsFloorOver(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073D34u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result. Any non-zero byte ends
            // the method.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Calls SubstitutePlaceholderStringTags(0x202DF98, entity, 0) before the remaining
            // checks. The call happens even if a later check returns without picking anything up.
            ctx.R0 = 0x202DF98u;
            ctx.R1 = ctx.R6;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SubstitutePlaceholderStringTags
            ctx.R14 = 0x8073D47u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073D46u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A non-zero byte at info+7 stops the pickup.
            ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3489714176u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A byte equal to 1 at info+8 stops the pickup. The C and V values copy what comparing
            // against 1 would set.
            ctx.R0 = Memory.Read8(ctx.R4 + 8u, 3506491648u);
            ctx.N = (int)(ctx.R0 - 1u) < 0;
            ctx.Z = ctx.R0 == 1u;
            ctx.C = ctx.R0 >= 1u;
            ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64u;
            // Reads the byte at info+0x40. If it is 0x4A, or 0x47 on the second test, R0 becomes 1
            // and the method returns. For example, 0x47 fails the first compare, matches the
            // second and ends the method; 0x30 gives R0 = 0 and continues.
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
            ctx.Z = ctx.R0 == 0x4Au;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0x47u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // Z now holds the result of whichever compare ran last. Either match counts as a hit.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x0u;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 0xA4u;
            // A byte equal to 1 at info+0xA4 stops the pickup.
            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
            ctx.N = (int)(ctx.R0 - 1u) < 0;
            ctx.Z = ctx.R0 == 1u;
            ctx.C = ctx.R0 >= 1u;
            ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ (ctx.R0 - 1u))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R10 reloads the same entity+0x70 pointer as R4. It lives in a callee-saved register,
            // so it stays valid across the calls below. From here on it supplies the byte at +6
            // and the slot at +0x60.
            ctx.R0 = Loads.Word(ctx.R6 + 0x70u, 472390696u);
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl GetItemInfo
            ctx.R14 = 0x8073D8Bu;
            // Turns the object reference in R5 into an item record pointer, which replaces R5. The
            // code below uses byte 0 as flag bits 0, 1 and 3, byte 1 as a count, byte 2 as a
            // category and match key, and word 0 as the value copied into a slot.
            Funcs.GetItemInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073D8Au))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R5 = ctx.R0;
            // If bit 1 of the item's byte 0 is set, the item is left where it is and the method
            // returns.
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            ctx.R0 = 0x2u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_Return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R6;
            ctx.C = false;
            ctx.V = false;
            // Calls ShouldMonsterRunAwayAndShowEffect(entity, 1). A non-zero low byte in the
            // result skips every storage step. Only sub_8045BF8 and
            // SubstitutePlaceholderStringTags run, then message 0x80F8F88 is shown, and nothing is
            // removed from the ground.
            ctx.R1 = 0x1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl ShouldMonsterRunAwayAndShowEffect
            ctx.R14 = 0x8073DA1u;
            Funcs.ShouldMonsterRunAwayAndShowEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DA0u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x202DE58u;
                ctx.R1 = ctx.R5;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8045BF8
                ctx.R14 = 0x8073DAFu;
                // Receives 0x202DE58 and the item record. Every message path except the
                // AddItemToInventory success path makes this same call.
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DAEu))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x202DF98u;
                ctx.R1 = ctx.R6;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0x0u;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl SubstitutePlaceholderStringTags
                ctx.R14 = 0x8073DB9u;
                Funcs.SubstitutePlaceholderStringTags(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DB8u))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                // R0 holds the address of a word, not the message itself. L_ShowMessage loads the
                // word at that address into R1.
                ctx.R0 = 0x80F8F88u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            // A zero byte at R10+6 allows the category test below. A non-zero byte goes straight
            // to the slot logic.
            ctx.R0 = Memory.Read8(ctx.R1 + 6u, 3509178665u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // Passes the item's byte 2 to GetItemCategory. The result is masked to its low
                // byte and compared with 6, and only a match takes the credit path.
                ctx.R0 = Memory.Read8(ctx.R5 + 2u, 4278058749u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetItemCategory
                ctx.R14 = 0x8073DD7u;
                Funcs.GetItemCategory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DD6u))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                ctx.Z = ctx.R0 == 0x6u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R7 = ctx.R10;
                    // Reads R10+6 again to choose the sound. Zero plays 0x14C and non-zero plays
                    // 0x14B.
                    ctx.R0 = Memory.Read8(ctx.R7 + 6u, 3490107398u);
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // 0xA6 shifted left once gives 0x14C. The sound id is built with a shift
                        // because it does not fit an 8-bit move immediate.
                        ctx.R0 = 0xA6u << 1;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.C = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // bl PlaySoundEffect
                        ctx.R14 = 0x8073DFDu;
                        Funcs.PlaySoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DFCu))
                        {
                            return; // Return early to allow unwinding.
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        ctx.R0 = 0x14Bu;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // bl PlaySoundEffect
                        ctx.R14 = 0x8073DEDu;
                        Funcs.PlaySoundEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073DECu))
                        {
                            return; // Return early to allow unwinding.
                        }

                        // This is the cost of branching past the other sound arm to the shared
                        // code after it.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Passes the item record to GetMoneyValue. Its R0 result goes unchanged as the
                    // argument to AddToTeamMoney.
                    ctx.R0 = ctx.R5;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl GetMoneyValue
                    ctx.R14 = 0x8073E03u;
                    Funcs.GetMoneyValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073E02u))
                    {
                        return; // Return early to allow unwinding.
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl AddToTeamMoney
                    ctx.R14 = 0x8073E07u;
                    Funcs.AddToTeamMoney(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073E06u))
                    {
                        return; // Return early to allow unwinding.
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 0x202DE58u;
                    ctx.R1 = ctx.R5;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl sub_8045BF8
                    ctx.R14 = 0x8073E0Fu;
                    Funcs.sub_8045BF8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073E0Eu))
                    {
                        return; // Return early to allow unwinding.
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // RemoveGroundItem receives entity+4 and 1. The carry and overflow flags
                    // follow the add that forms entity+4.
                    ctx.R0 = ctx.R6 + 0x4u;
                    ctx.C = ctx.R0 < ctx.R6;
                    ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0x4u ^ ctx.R0)) < 0;
                    ctx.R1 = 0x1u;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl RemoveGroundItem
                    ctx.R14 = 0x8073E17u;
                    Funcs.RemoveGroundItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073E16u))
                    {
                        return; // Return early to allow unwinding.
                    }

                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // After crediting, the path ends with message 0x80F9054 and never touches a
                    // slot.
                    ctx.R0 = 0x80F9054u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_ShowMessage;
                }
            }

            // Reads the byte at offset 0x65B from the structure whose pointer is stored at
            // 0x203B418. A non-zero byte, together with a zero byte at R10+6, selects the 21-slot
            // list. Every other combination falls to the single-slot list.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 0x203B418u;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = 0x65Bu;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3491680286u);
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // This copy of R10 in R7 is also what the list-building code offsets by 0x60.
                ctx.R7 = ctx.R10;
                ctx.R0 = Memory.Read8(ctx.R7 + 6u, 3508195610u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // The only place fillFromInventory becomes true. A non-zero byte at R10+6
                    // leaves it false.
                    fillFromInventory = true;
                }
            }

            if (fillFromInventory)
            {
                // Builds slot entries 0 to 19. Index i goes to sp+4i and the pointer goes to
                // sp+0x54+4i, starting from the word stored at 0x203B460.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                ctx.R4 = 0x0u;
                ctx.R2 = ctx.R13 + 0x54u;
                // R7 becomes R10+0x60. That slot pointer goes into entry 20.
                ctx.R7 = ctx.R7 + 0x60u;
                ctx.R0 = 0x203B460u;
                ctx.R1 = ctx.R13;
                ctx.R0 = Loads.Word(ctx.R0, 3271672577u);
                ctx.R3 = ctx.R2;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 1, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // Each team slot is 4 bytes apart. The pointer advances by 4 while the index
                    // advances by 1, so entry i always pairs index i with its slot.
                    Memory.Write32(ctx.R3, ctx.R0);
                    ctx.R3 = ctx.R3 + 0x4u;
                    Memory.Write32(ctx.R1, ctx.R4);
                    ctx.R1 = ctx.R1 + 0x4u;
                    ctx.R0 = ctx.R0 + 0x4u;
                    ctx.R4 = ctx.R4 + 0x1u;
                    diff = ctx.R4 - 0x13u;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = (int)((ctx.R4 ^ 0x13u) & (ctx.R4 ^ diff)) < 0;
                    // !Z together with N == V is a signed "greater than" test. After the increment
                    // R4 reaches 20 on the twentieth pass, 20 is greater than 19, and the loop
                    // ends with entries 0-19 filled.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                // R2+80 is sp+0xA4, which is pointer entry 20 and holds R10+0x60. sp+80 is index
                // entry 20 and holds -1. The -1 marks the R10 slot so later code can tell it apart
                // from team slots. R8 becomes 21, the entry count.
                Memory.Write32(ctx.R2 + 80u, ctx.R7);
                ctx.R0 = 0x1u;
                ctx.R0 = 0u - ctx.R0;
                Memory.Write32(ctx.R13 + 80u, ctx.R0);
                ctx.R0 = 0x15u;
                ctx.R8 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Single-slot list: pointer entry 0 (sp+84 is sp+0x54) holds R10+0x60, index entry
                // 0 holds -1, and R8 is 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                ctx.R0 = ctx.R10;
                ctx.R0 = ctx.R0 + 0x60u;
                Memory.Write32(ctx.R13 + 84u, ctx.R0);
                ctx.R0 = 0x1u;
                ctx.R0 = 0u - ctx.R0;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R1 = 0x1u;
                ctx.R8 = ctx.R1;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
            // Copies the item's byte 2 to sp+0xA8 and reads it back. An unsigned value above 8
            // skips merging and goes to L_AddToInventory. For example, 9 sets C and clears Z, so
            // it jumps; 8 sets Z and stays.
            ctx.R0 = Memory.Read8(ctx.R5 + 2u, 1882746936u);
            ctx.R7 = ctx.R13 + 0xA8u;
            Memory.Write8(ctx.R7, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = Memory.Read8(ctx.R0, 3640711424u);
            ctx.Z = ctx.R0 == 0x8u;
            ctx.C = ctx.R0 >= 0x8u;
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_AddToInventory;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // If bit 1 of the item's byte 0 is set, merging is skipped and the item goes to the
            // free-slot search.
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            ctx.R0 = 0x2u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_AddToInventory;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // R12 holds the best entry index and sp+0xAC (172) holds the best count. Both start at
            // -1, which means nothing has been found yet.
            ctx.R1 = 0x1u;
            ctx.R1 = 0u - ctx.R1;
            ctx.R12 = ctx.R1;
            ctx.R7 = ctx.R12;
            Memory.Write32(ctx.R13 + 172u, ctx.R7);
            ctx.R4 = 0x0u;
            // N == V after R4 - R8 means signed R4 >= R8. R8 is 1 or 21 here, so the loop body
            // runs at least once.
            diff = ctx.R4 - ctx.R8;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // The mask 0xFF0008 keeps bit 3 and bits 16-23 of a little-endian word. That is
                // bit 3 of byte 0 plus all of byte 2, so the first pass needs both to match.
                ctx.R0 = 0xFF0008u;
                ctx.R9 = ctx.R0;
                ctx.R3 = ctx.R13 + 0x54u;
                while (true)
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                    {
                        Recomp.HandleEvents(ctx);
                    }

                    // A slot counts as a candidate only when bit 0 of its byte 0 is set and bit 1
                    // is clear.
                    ctx.R2 = Loads.Word(ctx.R3, 536944641u);
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = 0x1u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x2u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R5, 1077493817u);
                            ctx.R7 = ctx.R9;
                            ctx.R1 = ctx.R1 & ctx.R7;
                            ctx.R0 = Loads.Word(ctx.R2, 1115767425u);
                            ctx.R0 = ctx.R0 & ctx.R7;
                            ctx.Z = ctx.R1 == ctx.R0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // Byte 1 of the slot is its count. A slot whose count is exactly
                                // 0x63 is never chosen.
                                ctx.R0 = Memory.Read8(ctx.R2 + 1u, 3489976324u);
                                ctx.Z = ctx.R0 == 0x63u;
                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    // A slot is recorded when the best count is smaller than this
                                    // slot's count. Since the best starts at -1, the first
                                    // candidate is always taken. Because the test is strict, ties
                                    // keep the earlier entry. For example, counts 5, 12, 12 choose
                                    // entry 1.
                                    ctx.R1 = Loads.Word(ctx.R13 + 172u, 3657554433u);
                                    diff = ctx.R1 - ctx.R0;
                                    ctx.N = (int)diff < 0;
                                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ diff)) < 0;
                                    if (ctx.N == ctx.V)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                        Memory.Write32(ctx.R13 + 172u, ctx.R0);
                                        ctx.R12 = ctx.R4;
                                    }
                                }
                            }
                        }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 0x4u;
                    ctx.R4 = ctx.R4 + 0x1u;
                    diff = ctx.R4 - ctx.R8;
                    ctx.N = (int)diff < 0;
                    ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
                    if (ctx.N == ctx.V)
                    {
                        break;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            // If R12 is still -1, no slot matched under the mask, so a second pass runs with a
            // looser key.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x1u;
            ctx.R0 = 0u - ctx.R0;
            ctx.Z = ctx.R12 == ctx.R0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                ctx.R7 = ctx.R12;
                Memory.Write32(ctx.R13 + 172u, ctx.R7);
                ctx.R4 = 0x0u;
                diff = ctx.R4 - ctx.R8;
                ctx.N = (int)diff < 0;
                ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
                if (ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // R9 now holds the item's byte 2, read from sp+0xA8, replacing the mask.
                    ctx.R0 = ctx.R13 + 0xA8u;
                    ctx.R0 = Memory.Read8(ctx.R0, 2870323989u);
                    ctx.R9 = ctx.R0;
                    ctx.R3 = ctx.R13 + 0x54u;
                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        ctx.R2 = Loads.Word(ctx.R3, 536944641u);
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 0x1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = 0x2u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // The second pass matches a slot's byte 2 against R9 alone. The
                                // flag, count and best-count rules are the same as in the first
                                // pass.
                                ctx.R1 = Memory.Read8(ctx.R2 + 2u, 3506950407u);
                                ctx.Z = ctx.R9 == ctx.R1;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                    ctx.R0 = Memory.Read8(ctx.R2 + 1u, 3489976324u);
                                    ctx.Z = ctx.R0 == 0x63u;
                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R7 = Loads.Word(ctx.R13 + 172u, 3657554433u);
                                        diff = ctx.R7 - ctx.R0;
                                        ctx.N = (int)diff < 0;
                                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (ctx.R7 ^ diff)) < 0;
                                        if (ctx.N == ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                            Memory.Write32(ctx.R13 + 172u, ctx.R0);
                                            ctx.R12 = ctx.R4;
                                        }
                                    }
                                }
                            }
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R3 = ctx.R3 + 0x4u;
                        ctx.R4 = ctx.R4 + 0x1u;
                        diff = ctx.R4 - ctx.R8;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x1u;
                ctx.R0 = 0u - ctx.R0;
                // If neither pass found a slot, the item goes to the free-slot search.
                ctx.Z = ctx.R12 == ctx.R0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_AddToInventory;
                }
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 1, 2, 1);
            // R4 becomes R12*4 and stays in a callee-saved register across the three calls below.
            // It is read again to index the index array.
            ctx.R0 = ctx.R13 + 0x54u;
            ctx.R1 = ctx.R12;
            ctx.R4 = ctx.R1 << 2;
            ctx.R3 = ctx.R0 + ctx.R4;
            ctx.R2 = Loads.Word(ctx.R3, 2020112488u);
            ctx.R1 = Memory.Read8(ctx.R2 + 1u, 403249161u);
            ctx.R0 = Memory.Read8(ctx.R5 + 1u, 694298978u);
            // The new count is the slot count plus the item's byte 1. A sum above 0x62 is set to
            // 0x63. For example, 60 + 50 = 110 is above 98, so it becomes 99, while 40 + 50 = 90
            // is stored as is.
            ctx.R1 = ctx.R1 + ctx.R0;
            diff = ctx.R1 - 0x62u;
            ctx.N = (int)diff < 0;
            ctx.Z = diff == 0u;
            ctx.V = (int)((ctx.R1 ^ 0x62u) & (ctx.R1 ^ diff)) < 0;
            if (ctx.Z || ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0x63u;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 0);
            // Writes the clamped count back into the chosen slot's byte 1.
            Memory.Write8(ctx.R2 + 1u, (byte)ctx.R1);
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            // Bit 3 of the item's byte 0 is ORed into the slot's byte 0. A clear bit leaves the
            // slot's flag as it was.
            ctx.R0 = 0x8u;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R3, 570958344u);
                ctx.R1 = Memory.Read8(ctx.R0, 1125204753u);
                ctx.R2 = 0x8u;
                ctx.R1 = ctx.R1 | ctx.R2;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x202DE58u;
            ctx.R1 = ctx.R5;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8045BF8
            ctx.R14 = 0x8073F75u;
            Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073F74u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The merged item is removed from the ground before the sound and the message.
            ctx.R0 = ctx.R6 + 0x4u;
            ctx.C = ctx.R0 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0x4u ^ ctx.R0)) < 0;
            ctx.R1 = 0x1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RemoveGroundItem
            ctx.R14 = 0x8073F7Du;
            Funcs.RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073F7Cu))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 0xA5 shifted left once gives sound 0x14A.
            ctx.R0 = 0xA5u << 1;
            ctx.N = false;
            ctx.Z = false;
            ctx.C = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl PlaySoundEffect
            ctx.R14 = 0x8073F85u;
            Funcs.PlaySoundEffect(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073F84u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Reads the index entry for the chosen slot. A negative value, the -1 of the R10 slot,
            // gives message 0x80F9018; any team index gives 0x80F9050.
            ctx.R7 = ctx.R13;
            ctx.R0 = ctx.R7 + ctx.R4;
            ctx.R0 = Loads.Word(ctx.R0, 3658013192u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80F9018u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x80F9050u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_ShowMessage;

        // Finds the first entry whose slot has bit 0 of byte 0 clear. R4 ends as that entry's
        // index, or as R8 when every slot has the bit set. For example, with R8 = 21 and entries
        // 0-3 set but entry 4 clear, R4 = 4.
        L_AddToInventory:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = 0x0u;
            diff = ctx.R4 - ctx.R8;
            ctx.N = (int)diff < 0;
            ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // Entry 0 is tested before the loop. If its bit is clear, R4 stays 0 and the loop
                // is skipped.
                ctx.R0 = Loads.Word(ctx.R13 + 84u, 536944641u);
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 0x1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R3 = 0x1u;
                    ctx.R2 = ctx.R13 + 0x54u;
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }

                        // Each pass advances the pointer and index first, checks the bound, then
                        // tests the new entry's bit. This keeps R4 from passing R8.
                        ctx.R2 = ctx.R2 + 0x4u;
                        ctx.R4 = ctx.R4 + 0x1u;
                        diff = ctx.R4 - ctx.R8;
                        ctx.N = (int)diff < 0;
                        ctx.V = (int)((ctx.R4 ^ ctx.R8) & (ctx.R4 ^ diff)) < 0;
                        if (ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }

                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R2, 471342104u);
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = ctx.R3;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // R4 equal to R8 means no free slot was found. The path calls sub_8045BF8 and shows
            // 0x80F8F54, but does not call RemoveGroundItem.
            ctx.Z = ctx.R4 == ctx.R8;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x202DE58u;
                ctx.R1 = ctx.R5;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8045BF8
                ctx.R14 = 0x8073FDFu;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073FDEu))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80F8F54u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            // The sound depends on R10+6 again. Zero plays 0x14A and non-zero plays 0x14B.
            ctx.R0 = Memory.Read8(ctx.R1 + 6u, 3490041861u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0xA5u << 1;
                ctx.N = false;
                ctx.Z = false;
                ctx.C = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlaySoundEffect
                ctx.R14 = 0x8074009u;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074008u))
                {
                    return; // Return early to allow unwinding.
                }
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                ctx.R0 = 0x14Bu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl PlaySoundEffect
                ctx.R14 = 0x8073FFBu;
                Funcs.PlaySoundEffect(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8073FFAu))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Looks up the index entry for the free slot. A negative entry means the R10 slot:
            // word 0 of the item record is written to R10+96 (0x60), then the item is removed from
            // the ground and message 0x80F9018 is shown.
            ctx.R0 = ctx.R4 << 2;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Loads.Word(ctx.R0, 3658537488u);
            ctx.N = (int)ctx.R0 < 0;
            ctx.V = false;
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                ctx.R0 = Loads.Word(ctx.R5, 1714972216u);
                ctx.R7 = ctx.R10;
                Memory.Write32(ctx.R7 + 96u, ctx.R0);
                ctx.R0 = 0x202DE58u;
                ctx.R1 = ctx.R5;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_8045BF8
                ctx.R14 = 0x8074021u;
                Funcs.sub_8045BF8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074020u))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R6 + 0x4u;
                ctx.C = ctx.R0 < ctx.R6;
                ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0x4u ^ ctx.R0)) < 0;
                ctx.R1 = 0x1u;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl RemoveGroundItem
                ctx.R14 = 0x8074029u;
                Funcs.RemoveGroundItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074028u))
                {
                    return; // Return early to allow unwinding.
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80F9018u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_ShowMessage;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // For a team slot, the item is handed to AddItemToInventory instead of being written
            // to the slot directly.
            ctx.R0 = ctx.R5;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl AddItemToInventory
            ctx.R14 = 0x807403Bu;
            Funcs.AddItemToInventory(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807403Au))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte in the result sends control to L_InventoryFull.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_InventoryFull;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // On success it calls SubstitutePlaceholderStringTags and shows 0x80F8FAC. This path
            // makes no RemoveGroundItem call.
            ctx.R0 = 0x202DF98u;
            ctx.R1 = ctx.R6;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0x0u;
            ctx.N = false;
            ctx.Z = true;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl SubstitutePlaceholderStringTags
            ctx.R14 = 0x807404Bu;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807404Au))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80F8FACu;

        // All message paths meet here. The word at R0's address becomes R1 and the entity pointer
        // becomes R0 for DisplayDungeonLoggableMessageTrue_Async.
        L_ShowMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R0, 4158584798u);
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DisplayDungeonLoggableMessageTrue_Async
            ctx.R14 = 0x8074055u;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074054u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Jumps over L_InventoryFull so that block runs only when AddItemToInventory returns
            // zero.
            goto L_Return;

        // This path calls sub_8045BF8, then RemoveGroundItem(entity+4, 1), then shows 0x80F9050.
        // It then falls through to L_Return.
        L_InventoryFull:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R0 = 0x202DE58u;
            ctx.R1 = ctx.R5;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sub_8045BF8
            ctx.R14 = 0x8074069u;
            Funcs.sub_8045BF8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074068u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R6 + 0x4u;
            ctx.C = ctx.R0 < ctx.R6;
            ctx.V = (int)((ctx.R6 ^ ctx.R0) & (0x4u ^ ctx.R0)) < 0;
            ctx.R1 = 0x1u;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl RemoveGroundItem
            ctx.R14 = 0x8074071u;
            Funcs.RemoveGroundItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8074070u))
            {
                return; // Return early to allow unwinding.
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x80F9050u;
            ctx.R1 = Loads.Word(ctx.R0, 4158584798u);
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl DisplayDungeonLoggableMessageTrue_Async
            ctx.R14 = 0x807407Bu;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807407Au))
            {
                return; // Return early to allow unwinding.
            }

        // Releases the 0xB0 locals, then pops the saved R8-R10 through R3-R5, then R4-R7, then the
        // saved link value into R0. This is the exact reverse of the two pushes at entry.
        L_Return:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // add sp, 0xB0
            ctx.R13 = ctx.R13 + 0xB0u;
            // pop {r3-r5}
            sp = ctx.R13;
            ctx.R3 = Memory.Read32(sp, 1184974497u);
            ctx.R4 = Memory.Read32(sp + 4u, 1184974497u);
            ctx.R5 = Memory.Read32(sp + 8u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
            ctx.R13 = sp + 12u;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop {r4-r7}
            sp = ctx.R13;
            ctx.R4 = Memory.Read32(sp, 1191200512u);
            ctx.R5 = Memory.Read32(sp + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(sp + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(sp + 12u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
            ctx.R13 = sp + 16u;
            // pop {r0}
            sp = ctx.R13;
            ctx.R0 = Memory.Read32(sp, 0u);
            ctx.R13 = sp + 4u;
            // bx r0
            uint target = ctx.R0;
            // Bit 0 of the target selects the state whose jump cost is charged.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry link value simply returns to the C# caller. Otherwise a
            // target between 0x8073D16 and 0x8074093 throws JumpError (0x8073D16 + 0x37E =
            // 0x8074094, exclusive), and any other target goes to Recomp.IndirectJump. The
            // unsigned subtraction wraps addresses below the start to large values, so a single
            // compare covers both ends.
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 0x8073D16u < 0x37Eu)
                {
                    throw Recomp.JumpError("MonTryPickUpItem", 0x8074088u, target);
                }

                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
