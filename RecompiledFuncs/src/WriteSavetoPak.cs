/*
 * Builds a save image in a freshly allocated 22484-byte buffer and writes it out twice through
 * WriteSaveSector, working on the emulated register file in ctx and the shared Cycles counter.
 * WriteSavetoPak keeps the buffer base in R6 throughout. It fills a header area below offset 1096
 * with fixed words, the game's internal name and the values returned by each section saver. It
 * fills a running cursor in R5, starting at base+1096, with those sections, passing each one a
 * size in R1. After both sector writes it frees the buffer and returns the first nonzero write
 * result, or 0. sub_80121D4 is a thin wrapper that passes R0–R2 straight to WriteSaveSector and
 * returns its R0.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Register contract: incoming R0 is parked in R7 and later becomes R0 for both
            /// WriteSaveSector calls, and incoming R1 is parked in R4 and only used on the branch
            /// where the word at 33796484 reads zero. The result leaves in R0.
            /// </summary>
            public static void WriteSavetoPak(LibRecomp.RecompContext ctx) {
                // The low bit of the link register is cleared so the popped return address at the
                // end can be compared against it regardless of the Thumb bit.
                uint savedReturnTarget = ctx.R14 & ~1u;
                Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                // Events are serviced before any register or stack changes, so a handler sees the
                // caller's state intact.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4, r5, r6, r7, r14}
                uint stackTop = ctx.R13;
                // Full-descending push of five words: R4 lands at the lowest address and R14 at
                // the highest, matching the four-plus-one pop at the end.
                uint pushBase = stackTop - 20u;
                Memory.Write32(pushBase, ctx.R4);
                Memory.Write32(pushBase + 4u, ctx.R5);
                Memory.Write32(pushBase + 8u, ctx.R6);
                Memory.Write32(pushBase + 12u, ctx.R7);
                Memory.Write32(pushBase + 16u, ctx.R14);
                // Cycles returned by SequentialSaving for the five consecutive stores are credited
                // back, so they are not charged at full cost.
                Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
                ctx.R13 = stackTop - 20u;
                ctx.R7 = ctx.R0;
                // A mov expressed as add-zero: with an immediate of 0 the result always equals the
                // operand, so C and V always come out false. N and Z are left to the following
                // movs of allocKind.
                uint holdOperand = ctx.R1;
                uint holdImmediate = 0u;
                uint holdResult = holdOperand + holdImmediate;
                ctx.C = holdResult < holdOperand;
                ctx.V = (int)((holdOperand ^ holdResult) & (holdImmediate ^ holdResult)) < 0;
                ctx.R4 = holdResult;
                // MemoryAlloc receives the size 22484 in R0 and 5 in R1, and returns the buffer
                // address in R0.
                ctx.R0 = 22484u;
                uint allocKind = 5u;
                ctx.N = (int)allocKind < 0;
                ctx.Z = allocKind == 0u;
                ctx.R1 = allocKind;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address just after this call, so the callee's exit check sees
                // its expected return target and returns normally.
                ctx.R14 = 134291531u;
                Funcs.MemoryAlloc(ctx);
                // When the callee is unwinding and execution cannot resume inside this method, it
                // returns at once and the remaining steps, including the register restore, are
                // skipped. Every later call site repeats this pattern.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291530u)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                // R6 becomes the buffer base for the rest of the method. R5 = base + (137 << 3) =
                // base + 1096 is the section cursor, just past the header slots.
                ctx.R6 = ctx.R0;
                ctx.R0 = 137u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R5 = ctx.R6 + ctx.R0;
                ctx.R0 = 33796484u;
                // The word read here picks how header slots 1048, 1052 and 1056 get filled.
                // Nonzero goes to L0, which copies them from the structure it points to. Zero
                // fills them from incoming R1, sub_8011C34 and GetRNGState.
                ctx.R2 = Word(ctx.R0, 3507802388u);
                ctx.Z = ctx.R2 == 0u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 2, 3, 0, 1);
                // Zero path: incoming R1, held in R4, is stored at base+1052.
                ctx.R1 = 1052u;
                uint flagOperand = ctx.R6;
                uint flagImmediate = ctx.R1;
                uint flagResult = flagOperand + flagImmediate;
                ctx.N = (int)flagResult < 0;
                ctx.Z = flagResult == 0u;
                ctx.C = flagResult < flagOperand;
                ctx.V = (int)((flagOperand ^ flagResult) & (flagImmediate ^ flagResult)) < 0;
                ctx.R0 = flagResult;
                Memory.Write32(ctx.R0, ctx.R4);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291557u;
                Funcs.sub_8011C34(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291556u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 1, 2, 0, 0);
                // 131 << 3 = 1048, so sub_8011C34's result in R0 is stored at base+1048.
                ctx.R2 = 131u;
                ctx.R2 = ctx.R2 << 3;
                uint rngOperand = ctx.R6;
                uint rngImmediate = ctx.R2;
                uint rngResult = rngOperand + rngImmediate;
                ctx.N = (int)rngResult < 0;
                ctx.Z = rngResult == 0u;
                ctx.C = rngResult < rngOperand;
                ctx.V = (int)((rngOperand ^ rngResult) & (rngImmediate ^ rngResult)) < 0;
                ctx.R1 = rngResult;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291569u;
                Funcs.GetRNGState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291568u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // 132 << 3 = 1056. R1 is aimed at that slot and GetRNGState's result stays in R0,
                // and the store itself happens at L1, shared with the other path.
                ctx.R2 = 132u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R6 + ctx.R2;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
L0:
                Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 2, 4);
                ctx.R0 = 1052u;
                ctx.R1 = ctx.R6 + ctx.R0;
                ctx.R0 = Word(ctx.R2 + 84u, 545464451u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 131u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R6 + ctx.R0;
                ctx.R0 = Word(ctx.R2 + 80u, 545529988u);
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R0 = 132u;
                ctx.R0 = ctx.R0 << 3;
                ctx.R1 = ctx.R6 + ctx.R0;
                ctx.R0 = Word(ctx.R2 + 88u, 1242188298u);
// Both paths arrive with R1 = base+1056 and the value for that slot in R0, so this first store
// completes whichever path ran.
L1:
                Cycles += 2 + CPUTiming.ROMFetch(2, 3, 3, 2, 1);
                Memory.Write32(ctx.R1, ctx.R0);
                // Slot 1044 always receives the constant 84349970.
                ctx.R2 = 1044u;
                uint headerOperand = ctx.R6;
                uint headerImmediate = ctx.R2;
                uint headerResult = headerOperand + headerImmediate;
                ctx.N = (int)headerResult < 0;
                ctx.Z = headerResult == 0u;
                ctx.C = headerResult < headerOperand;
                ctx.V = (int)((headerOperand ^ headerResult) & (headerImmediate ^ headerResult)) < 0;
                ctx.R1 = headerResult;
                ctx.R0 = 84349970u;
                Memory.Write32(ctx.R1, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291629u;
                Funcs.GetGameInternalName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291628u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // GetGameInternalName's returned pointer becomes the source, and strncpy copies up
                // to 16 bytes into base+1028. That fills offsets 1028..1043, ending right where
                // the 1044 slot starts.
                ctx.R1 = ctx.R0;
                ctx.R2 = 1028u;
                uint nameOperand = ctx.R6;
                uint nameImmediate = ctx.R2;
                uint nameResult = nameOperand + nameImmediate;
                ctx.C = nameResult < nameOperand;
                ctx.V = (int)((nameOperand ^ nameResult) & (nameImmediate ^ nameResult)) < 0;
                ctx.R0 = nameResult;
                uint nameLength = 16u;
                ctx.N = (int)nameLength < 0;
                ctx.Z = nameLength == 0u;
                ctx.R2 = nameLength;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291641u;
                Funcs.strncpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291640u)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                // The same word at 33796484 is read again, this time into R1, and selects how the
                // 1024-byte block at base+4 is filled.
                ctx.R0 = 33796484u;
                ctx.R1 = Word(ctx.R0, 3507343629u);
                ctx.Z = ctx.R1 == 0u;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Zero case: SaveGlobalScriptVars gets only the destination base+4 in R0.
                uint scriptOperand = ctx.R6;
                uint scriptImmediate = 4u;
                uint scriptResult = scriptOperand + scriptImmediate;
                ctx.N = (int)scriptResult < 0;
                ctx.Z = scriptResult == 0u;
                ctx.C = scriptResult < scriptOperand;
                ctx.V = (int)((scriptOperand ^ scriptResult) & (scriptImmediate ^ scriptResult)) < 0;
                ctx.R0 = scriptResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291655u;
                Funcs.SaveGlobalScriptVars(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291654u)) {
                    return;
                }
                // Two fetch charges: one for the instruction after the call and one for the branch
                // to L3.
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
L2:
                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Nonzero case: MemoryCopy8(dest = base+4, src = word at pointer+76, size = 128 <<
                // 3 = 1024). This fills offsets 4..1027, directly below the name at 1028.
                uint copyOperand = ctx.R6;
                uint copyImmediate = 4u;
                uint copyResult = copyOperand + copyImmediate;
                ctx.V = (int)((copyOperand ^ copyResult) & (copyImmediate ^ copyResult)) < 0;
                ctx.R0 = copyResult;
                ctx.R1 = Word(ctx.R1 + 76u, 13762770u);
                ctx.R2 = 128u;
                uint copySize = ctx.R2 << 3;
                ctx.N = (int)copySize < 0;
                ctx.Z = copySize == 0u;
                // For a left shift by 3 the carry is the last bit shifted out, bit 29 of the
                // original R2.
                ctx.C = (ctx.R2 & 536870912u) != 0u;
                ctx.R2 = copySize;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291689u;
                Funcs.MemoryCopy8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291688u)) {
                    return;
                }
L3:
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // Sections are laid out back to back from the cursor, each saver getting the
                // cursor in R0 and a size in R1. Each returned R0 is stored in its header slot,
                // and the cursor then advances by the size. The first is 18000 bytes, moving the
                // cursor from offset 1096 to 19096.
                ctx.R4 = 18000u;
                ctx.R0 = ctx.R5;
                uint recruitedOperand = ctx.R4;
                uint recruitedImmediate = 0u;
                uint recruitedResult = recruitedOperand + recruitedImmediate;
                ctx.N = (int)recruitedResult < 0;
                ctx.Z = recruitedResult == 0u;
                ctx.C = recruitedResult < recruitedOperand;
                ctx.V = (int)((recruitedOperand ^ recruitedResult) & (recruitedImmediate ^ recruitedResult)) < 0;
                ctx.R1 = recruitedResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291699u;
                Funcs.SaveRecruitedPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291698u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1);
                // SaveRecruitedPokemon's result goes to slot 1060.
                ctx.R2 = 1060u;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + ctx.R4;
                // 150 << 2 = 600 bytes for SavePoke2s, at offsets 19096..19695.
                ctx.R4 = 150u;
                ctx.R4 = ctx.R4 << 2;
                ctx.R0 = ctx.R5;
                uint poke2Operand = ctx.R4;
                uint poke2Immediate = 0u;
                uint poke2Result = poke2Operand + poke2Immediate;
                ctx.N = (int)poke2Result < 0;
                ctx.Z = poke2Result == 0u;
                ctx.C = poke2Result < poke2Operand;
                ctx.V = (int)((poke2Operand ^ poke2Result) & (poke2Immediate ^ poke2Result)) < 0;
                ctx.R1 = poke2Result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291719u;
                Funcs.SavePoke2s(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291718u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                // 133 << 3 = 1064 holds SavePoke2s' result. The size then drops by 128 to 472 for
                // the inventory section.
                ctx.R2 = 133u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + ctx.R4;
                ctx.R4 = ctx.R4 - 128u;
                ctx.R0 = ctx.R5;
                uint inventoryOperand = ctx.R4;
                uint inventoryImmediate = 0u;
                uint inventoryResult = inventoryOperand + inventoryImmediate;
                ctx.N = (int)inventoryResult < 0;
                ctx.Z = inventoryResult == 0u;
                ctx.C = inventoryResult < inventoryOperand;
                ctx.V = (int)((inventoryOperand ^ inventoryResult) & (inventoryImmediate ^ inventoryResult)) < 0;
                ctx.R1 = inventoryResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291739u;
                Funcs.SaveTeamInventory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291738u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
                // 134 << 3 = 1072 holds SaveTeamInventory's result. The cursor reaches 19696 + 472
                // = 20168, and R4 keeps 472 while the next two sections use literal sizes.
                ctx.R2 = 134u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + ctx.R4;
                uint rescueOperand = ctx.R5;
                uint rescueImmediate = 0u;
                uint rescueResult = rescueOperand + rescueImmediate;
                ctx.C = rescueResult < rescueOperand;
                ctx.V = (int)((rescueOperand ^ rescueResult) & (rescueImmediate ^ rescueResult)) < 0;
                ctx.R0 = rescueResult;
                uint rescueCount = 16u;
                ctx.N = (int)rescueCount < 0;
                ctx.Z = rescueCount == 0u;
                ctx.R1 = rescueCount;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291757u;
                Funcs.SaveRescueTeamInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291756u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                // SaveRescueTeamInfo's result goes to slot 1076. The cursor advances by the
                // literal 16 to 20184, and SaveFriendAreas gets size 8.
                ctx.R2 = 1076u;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + 16u;
                uint friendOperand = ctx.R5;
                uint friendImmediate = 0u;
                uint friendResult = friendOperand + friendImmediate;
                ctx.C = friendResult < friendOperand;
                ctx.V = (int)((friendOperand ^ friendResult) & (friendImmediate ^ friendResult)) < 0;
                ctx.R0 = friendResult;
                uint friendCount = 8u;
                ctx.N = (int)friendCount < 0;
                ctx.Z = friendCount == 0u;
                ctx.R1 = friendCount;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291773u;
                Funcs.SaveFriendAreas(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291772u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
                // 135 << 3 = 1080 holds SaveFriendAreas' result. The cursor moves 8 to 20192, and
                // R4 = 472 − 216 = 256 for SaveAdventureData.
                ctx.R2 = 135u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + 8u;
                ctx.R4 = ctx.R4 - 216u;
                ctx.R0 = ctx.R5;
                uint adventureOperand = ctx.R4;
                uint adventureImmediate = 0u;
                uint adventureResult = adventureOperand + adventureImmediate;
                ctx.N = (int)adventureResult < 0;
                ctx.Z = adventureResult == 0u;
                ctx.C = adventureResult < adventureOperand;
                ctx.V = (int)((adventureOperand ^ adventureResult) & (adventureImmediate ^ adventureResult)) < 0;
                ctx.R1 = adventureResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291793u;
                Funcs.SaveAdventureData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291792u)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(5, 3, 3, 0, 2);
                // SaveAdventureData's result goes to slot 1084. The cursor reaches 20448, and
                // sub_8095624 gets 1428 bytes.
                ctx.R2 = 1084u;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + ctx.R4;
                ctx.R4 = 1428u;
                ctx.R0 = ctx.R5;
                uint extraOperand = ctx.R4;
                uint extraImmediate = 0u;
                uint extraResult = extraOperand + extraImmediate;
                ctx.N = (int)extraResult < 0;
                ctx.Z = extraResult == 0u;
                ctx.C = extraResult < extraOperand;
                ctx.V = (int)((extraOperand ^ extraResult) & (extraImmediate ^ extraResult)) < 0;
                ctx.R1 = extraResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291811u;
                Funcs.sub_8095624(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291810u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                // 136 << 3 = 1088 holds sub_8095624's result. The cursor reaches 21876, and
                // SaveMailInfo gets 545, ending at 22421, inside the 22484-byte buffer.
                ctx.R2 = 136u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R5 = ctx.R5 + ctx.R4;
                ctx.R1 = 545u;
                uint mailOperand = ctx.R5;
                uint mailImmediate = 0u;
                uint mailResult = mailOperand + mailImmediate;
                ctx.N = (int)mailResult < 0;
                ctx.Z = mailResult == 0u;
                ctx.C = mailResult < mailOperand;
                ctx.V = (int)((mailOperand ^ mailResult) & (mailImmediate ^ mailResult)) < 0;
                ctx.R0 = mailResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291829u;
                Funcs.SaveMailInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291828u)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 1, 1);
                // SaveMailInfo's result goes to slot 1092, the last header slot filled. R4 is
                // reloaded with the full buffer size for both sector writes.
                ctx.R2 = 1092u;
                ctx.R1 = ctx.R6 + ctx.R2;
                Memory.Write32(ctx.R1, ctx.R0);
                ctx.R4 = 22484u;
                // First WriteSaveSector call: R0 = original first argument, R1 = buffer, R2 =
                // 22484.
                ctx.R0 = ctx.R7;
                ctx.R1 = ctx.R6;
                uint firstWriteOperand = ctx.R4;
                uint firstWriteImmediate = 0u;
                uint firstWriteResult = firstWriteOperand + firstWriteImmediate;
                ctx.N = (int)firstWriteResult < 0;
                ctx.Z = firstWriteResult == 0u;
                ctx.C = firstWriteResult < firstWriteOperand;
                ctx.V = (int)((firstWriteOperand ^ firstWriteResult) & (firstWriteImmediate ^ firstWriteResult)) < 0;
                ctx.R2 = firstWriteResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291847u;
                Funcs.WriteSaveSector(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291846u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // The first write's result is kept in R5. R4 still holds 22484, so the second call
                // gets identical arguments.
                ctx.R5 = ctx.R0;
                ctx.R0 = ctx.R7;
                ctx.R1 = ctx.R6;
                uint secondWriteOperand = ctx.R4;
                uint secondWriteImmediate = 0u;
                uint secondWriteResult = secondWriteOperand + secondWriteImmediate;
                ctx.N = (int)secondWriteResult < 0;
                ctx.Z = secondWriteResult == 0u;
                ctx.C = secondWriteResult < secondWriteOperand;
                ctx.V = (int)((secondWriteOperand ^ secondWriteResult) & (secondWriteImmediate ^ secondWriteResult)) < 0;
                ctx.R2 = secondWriteResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291859u;
                Funcs.WriteSaveSector(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291858u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // The second write's result replaces the size in R4. The buffer is then freed
                // before the status is chosen, so both results must already sit in callee-saved
                // registers.
                ctx.R4 = ctx.R0;
                uint freeOperand = ctx.R6;
                uint freeImmediate = 0u;
                uint freeResult = freeOperand + freeImmediate;
                ctx.N = (int)freeResult < 0;
                ctx.Z = freeResult == 0u;
                ctx.C = freeResult < freeOperand;
                ctx.V = (int)((freeOperand ^ freeResult) & (freeImmediate ^ freeResult)) < 0;
                ctx.R0 = freeResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291867u;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291866u)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Status selection: a nonzero first result (R5) is returned as is. Otherwise a
                // nonzero second result (R4) is returned, and if both are zero the method returns
                // 0.
                ctx.Z = ctx.R5 == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint firstStatusOperand = ctx.R5;
                uint firstStatusImmediate = 0u;
                uint firstStatusResult = firstStatusOperand + firstStatusImmediate;
                ctx.N = (int)firstStatusResult < 0;
                ctx.Z = firstStatusResult == 0u;
                ctx.C = firstStatusResult < firstStatusOperand;
                ctx.V = (int)((firstStatusOperand ^ firstStatusResult) & (firstStatusImmediate ^ firstStatusResult)) < 0;
                ctx.R0 = firstStatusResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
L4:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // A cmp against zero: only Z decides the branch, and C is always true for a zero
                // immediate.
                uint compareOperand = ctx.R4;
                uint compareImmediate = 0u;
                uint compareDifference = compareOperand - compareImmediate;
                ctx.Z = compareDifference == 0u;
                ctx.C = compareOperand >= compareImmediate;
                ctx.V = (int)((compareOperand ^ compareImmediate) & (compareOperand ^ compareDifference)) < 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint zeroResult = 0u;
                ctx.N = (int)zeroResult < 0;
                ctx.Z = zeroResult == 0u;
                ctx.R0 = zeroResult;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
L5:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                uint secondStatusOperand = ctx.R4;
                uint secondStatusImmediate = 0u;
                uint secondStatusResult = secondStatusOperand + secondStatusImmediate;
                ctx.N = (int)secondStatusResult < 0;
                ctx.Z = secondStatusResult == 0u;
                ctx.C = secondStatusResult < secondStatusOperand;
                ctx.V = (int)((secondStatusOperand ^ secondStatusResult) & (secondStatusImmediate ^ secondStatusResult)) < 0;
                ctx.R0 = secondStatusResult;
L6:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Only R4–R7 are restored into their registers. The fifth pushed word, the saved
                // R14, is popped into R1 so R0 keeps the status.
                uint popBase = ctx.R13;
                ctx.R4 = Memory.Read32(popBase, 1191724808u);
                ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
                Cycles -= CPUTiming.SequentialSaving(popBase, 4);
                ctx.R13 = popBase + 16u;
                uint returnBase = ctx.R13;
                ctx.R1 = Memory.Read32(returnBase, 3036722432u);
                ctx.R13 = returnBase + 4u;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
// A return to the expected caller just ends this C# method. Any other target is an indirect jump,
// unless it falls inside this function's own address range.
if ((ctx.R1 & ~1u) != savedReturnTarget) {
// The unsigned subtraction wraps for targets below the base, so this is true only for addresses in
// [134291518, 134291518 + 406). A target in that range raises a jump error.
if ((ctx.R1 & ~1u) - 134291518u < 406u) {
throw Recomp.JumpError("WriteSavetoPak", 134291922u, ctx.R1);
}
Recomp.IndirectJump(ctx, ctx.R1);
}
            }
            /// <summary>
            /// Saves only R14 and leaves R0–R2 untouched, so the caller's arguments reach
            /// WriteSaveSector unchanged and its R0 result is returned as is.
            /// </summary>
            public static void sub_80121D4(LibRecomp.RecompContext ctx) {
                uint savedReturnTarget = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint stackTop = ctx.R13;
                Memory.Write32(stackTop - 4u, ctx.R14);
                ctx.R13 = stackTop - 4u;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134291931u;
                Funcs.WriteSaveSector(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134291930u)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint returnBase = ctx.R13;
                // The return address is popped into R1 rather than R14 and is checked against the
                // saved target in the same way as in WriteSavetoPak.
                ctx.R1 = Memory.Read32(returnBase, 0u);
                ctx.R13 = returnBase + 4u;
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
if ((ctx.R1 & ~1u) != savedReturnTarget) {
// Here the in-function range is 8 bytes wide, from 134291926 up to but not including 134291934.
if ((ctx.R1 & ~1u) - 134291926u < 8u) {
throw Recomp.JumpError("sub_80121D4", 134291932u, ctx.R1);
}
Recomp.IndirectJump(ctx, ctx.R1);
}
            }
        }
    }
}
