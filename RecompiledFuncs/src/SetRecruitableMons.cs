/*
 * Builds two lists of index values from 1 to 419 in a buffer supplied by the caller, using a
 * 424-byte scratch table held in this method's own stack frame. Everything runs against a
 * RecompContext holding ARM registers R0–R14 and the N, Z, C, V flags. Locals live in emulated
 * memory through Memory and Loads, and each step is charged to Scheduler.Cycles, with
 * Recomp.HandleEvents taking over once NextEvent is reached. The table is first zeroed, then
 * marked 1 or 2 from a list reached through the word at 0x0203B418, using the index that
 * ExtractSpeciesIndex returns for each entry. The first output pass keeps marked values that pass
 * IsMonsterRecruitable, IsExclusivePokemonUnlocked, GetRecruitRate and, for value 151 only,
 * ItemInInventoryOrHeld; the second keeps marked values found in records reached through the word
 * at 0x0203B45C.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes the output buffer address in R0 and the return address in R14. The output is two
        /// blocks of 0x4FC (1276) bytes, each with halfword values from offset 0, one tag byte per
        /// value from 0x350 and a word count at 0x4F8, as the address math further down works out.
        /// </summary>
        public static void SetRecruitableMons(RecompContext ctx) {
            // Bit 0 is cleared so that an odd return address in R14 compares equal to the same
            // address popped at the end; it is used only in the check just before the final jump.
            uint ReturnAddress = ctx.R14 & ~1U;
            // The entry cost is charged first, and whenever the running count reaches
            // Scheduler.NextEvent the pending events are handled here and again at the top of
            // every loop pass, so each pass of a long loop gives events a chance to run.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 5, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            // Pushes R4–R7 and R14 as five words below the stack pointer, lowest register at the
            // lowest address; R14 sits at the top of this group and is the word popped as the jump
            // target in the epilogue.
            uint stackBase = stackTop - 0x14;
            Memory.Write32(stackBase, ctx.R4);
            Memory.Write32(stackBase + 4, ctx.R5);
            Memory.Write32(stackBase + 8, ctx.R6);
            Memory.Write32(stackBase + 12, ctx.R7);
            Memory.Write32(stackBase + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase, 5);
            ctx.R13 = stackTop - 0x14;
            // R8–R10 are copied into R5–R7 and pushed through them as three more words; the
            // epilogue pops them through R3–R5 and copies them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            stackTop = ctx.R13;
            stackBase = stackTop - 0xC;
            Memory.Write32(stackBase, ctx.R5);
            Memory.Write32(stackBase + 4, ctx.R6);
            Memory.Write32(stackBase + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackBase, 3);
            ctx.R13 = stackTop - 0xC;
            // Reserves 0x1C0 (448) bytes: offsets 0 to 0x1A7 are the scratch table indexed by
            // value; 0x1A8 holds the output pointer, 0x1AC the next pass number, 0x1B0 the pass
            // number times four, 0x1B4 the next candidate, and 0x1B8 and 0x1BC hold R2 and R3
            // across calls.
            ctx.R13 = ctx.R13 - 0x1C0;
            // The output pointer is saved here and reloaded each time an entry or count is
            // written, because R0 is reused as scratch and as the return register of every call.
            Memory.Write32(ctx.R13 + 0x1A8, ctx.R0);
            // R2 is the clear limit, R3 the fixed address whose word is the base of the marked
            // list, and R1 the zero byte to store.
            ctx.R7 = 0x00000000;
            ctx.R2 = 0x000001A7;
            ctx.R3 = 0x0203B418;
            ctx.R1 = 0x00000000;
            uint left, right, result;
            // The store uses the old R7, then R7 grows, and the loop stops once R7 is
            // signed-greater than 0x1A7 (423): the last pass stores at offset 423 and moves R7 to
            // 424, so offsets 0 to 423 are cleared, ending just below the saved output pointer at
            // 0x1A8.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R4 = ctx.R13;
                ctx.R0 = ctx.R4 + ctx.R7;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R7 = ctx.R7 + 0x1;
                left = ctx.R7;
                right = ctx.R2;
                result = left - right;
                // N, Z and V are set as for a subtraction; !Z && N == V is the signed test left >
                // right, N == V alone is left >= right and N != V is left < right, the forms used
                // by every loop exit in this method.
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // The entry count is the word at (word at 0x0203B418) + 0x37E4. The flags of 0 minus
            // count decide the branch below: N == V means 0 >= count as signed, so a zero or
            // negative count skips the marking loop entirely.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            ctx.R4 = 0x00000000;
            ctx.R1 = ctx.R3;
            ctx.R0 = Loads.Word(ctx.R3, 432019904u);
            ctx.R7 = 0x000037E4;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = Loads.Word(ctx.R0, 3659848228u);
            left = ctx.R4;
            right = ctx.R0;
            result = left - right;
            ctx.N = (int)result < 0;
            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                // R4 is the entry number i and R6 is 0x343C + 8*i, kept in step with it, since
                // entries sit 8 bytes apart starting at base + 0x343C.
                ctx.R6 = 0x0000343C;
                while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 1, 4, 0, 4);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R5 = 0x00000001;
                    // The base word is read again on every pass (R1 holds 0x0203B418 from R3 on
                    // the first pass and from the reset at the loop end later), so a change to
                    // that word during the loop is seen on the next pass.
                    ctx.R2 = Loads.Word(ctx.R1, 403707920u);
                    // Reads two signed halfwords of entry i: R1 from base + 8*i + 0x343E and R0
                    // from base + 8*i + 0x3440 (0xD1 << 6 = 0x3440); for i = 2 these are base +
                    // 0x344E and base + 0x3450.
                    ctx.R0 = ctx.R4 << 3;
                    ctx.R0 = ctx.R2 + ctx.R0;
                    ctx.R7 = 0x0000343E;
                    ctx.R1 = ctx.R0 + ctx.R7;
                    ctx.R7 = 0x00000000;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R7, 29295039u);
                    ctx.R7 = 0x000000D1;
                    ctx.R7 = ctx.R7 << 0x6;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R7 = 0x00000000;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R7, 3506622722u);
                    // Mark 1 if the halfword at +0x343E is nonzero, whatever the other holds;
                    // otherwise mark 2 if the halfword at +0x3440 is nonzero; if both are zero the
                    // entry leaves no mark and the call is skipped.
                    bool hasSpecies = true;
                    left = ctx.R1;
                    ctx.Z = left == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R0;
                        ctx.Z = left == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            hasSpecies = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R5 = 0x00000002;
                        }
                    }
                    if (hasSpecies) {
                        // R0 = base + R6, the address of entry i at base + 0x343C + 8*i, is the
                        // argument passed to ExtractSpeciesIndex.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 2, 0, 0);
                        left = ctx.R2;
                        right = ctx.R6;
                        result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R0 = result;
                        // R3 is parked at sp+0x1BC because a called routine may change it, and it
                        // is still needed for the flag-byte read after this loop.
                        Memory.Write32(ctx.R13 + 0x1BC, ctx.R3);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the return address with bit 0 set. After the call, if
                        // Recomp.IsUnwinding is set and TryResumeAt does not accept this call site
                        // (the same address with bit 0 clear), the method returns at once, leaving
                        // registers and the emulated stack as they are; every call below follows
                        // the same pattern.
                        ctx.R14 = 0x0806655D;
                        Funcs.ExtractSpeciesIndex(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806655C)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 0, 1, 0);
                        // Sign-extends the low 16 bits of the result and uses it as a byte offset
                        // into the scratch table, storing the mark there; a later entry that
                        // yields the same index overwrites the earlier mark.
                        ctx.R0 = ctx.R0 << 0x10;
                        ctx.R0 = (uint)((int)ctx.R0 >> 0x10);
                        ctx.R0 = ctx.R0 + ctx.R13;
                        Memory.Write8(ctx.R0, (byte)ctx.R5);
                        ctx.R3 = Loads.Word(ctx.R13 + 0x1BC, 872494081u);
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 2, 2, 2);
                    // Advances to the next entry and reads the count again; the loop goes on while
                    // i < count as signed and stops when N == V, i.e. i >= count.
                    ctx.R6 = ctx.R6 + 0x8;
                    ctx.R4 = ctx.R4 + 0x1;
                    ctx.R1 = 0x0203B418;
                    ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                    ctx.R2 = 0x000037E4;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Loads.Word(ctx.R0, 3688618971u);
                    left = ctx.R4;
                    right = ctx.R0;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
            // R3 still holds 0x0203B418 here, either from before the loop or restored from
            // sp+0x1BC after each call. If the byte at (word at 0x0203B418) + 0x66E is nonzero,
            // table slot 0x17C (380) is set to 1 whatever the loop left there, replacing a 2 if
            // one was stored.
            ctx.R0 = Loads.Word(ctx.R3, 419436800u);
            ctx.R4 = 0x0000066E;
            ctx.R0 = ctx.R0 + ctx.R4;
            ctx.R0 = Memory.Read8(ctx.R0, 3489845250u);
            left = ctx.R0;
            ctx.Z = left == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                ctx.R1 = ctx.R13 + 0x17C;
                ctx.R0 = 1;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Counts R0 down from 5 and stops once it is signed-negative, so it makes six passes
            // (R0 = 4, 3, 2, 1, 0, -1); its only effects are cycle charges and event checks.
            ctx.R0 = 5;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = ctx.R0 - 1;
                left = ctx.R0;
                right = 0;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Two output passes, R7 = 0 then 1; each writes block R7 at out + 1276*R7 and counts
            // its entries in R8 from 0. The next pass number goes to sp+0x1AC and R7*4 to sp+0x1B0
            // because R2 and R4 are reused as scratch inside.
            ctx.R7 = 0x00000000;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x00000000;
                ctx.R8 = ctx.R0;
                ctx.R1 = 0x00000001;
                ctx.R2 = ctx.R7 + 0x1;
                Memory.Write32(ctx.R13 + 0x1AC, ctx.R2);
                ctx.R4 = ctx.R7 << 0x2;
                Memory.Write32(ctx.R13 + 0x1B0, ctx.R4);
                while (true) {
                    // Walks candidates R6 = 1 to 419: R1 is sign-extended from 16 bits into R6,
                    // then incremented and stored at sp+0x1B4, and the loop end stops once that
                    // stored value is signed-greater than 0x1A3 (419), so 419 is the last
                    // candidate checked.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 1, 2, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R1 << 0x10;
                    ctx.R6 = (uint)((int)ctx.R0 >> 0x10);
                    // Each candidate starts with tag R10 = 7 and found flag R9 = 0, and R0 gets
                    // its mark byte from the scratch table.
                    ctx.R0 = 0x00000007;
                    ctx.R10 = ctx.R0;
                    ctx.R2 = 0x00000000;
                    ctx.R9 = ctx.R2;
                    ctx.R4 = ctx.R13;
                    ctx.R0 = ctx.R4 + ctx.R6;
                    ctx.R0 = Memory.Read8(ctx.R0, 2439876973u);
                    ctx.R1 = ctx.R1 + 0x1;
                    Memory.Write32(ctx.R13 + 0x1B4, ctx.R1);
                    // The do/while(false) block lets each rejection break out to the shared loop
                    // end; a zero mark means the candidate was never marked, and it is skipped on
                    // both passes.
                    do {
                        left = ctx.R0;
                        ctx.Z = left == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R7;
                        ctx.Z = left == 0;
                        // Second pass: searches records at (word at 0x0203B45C) + 0x58*k for one
                        // whose first byte has bit 0 set and whose signed halfword at +8 equals
                        // the candidate. R5 stops after k = 412 (R3 = 0xCE << 1 = 0x19C), so 413
                        // records are checked and a miss leaves R5 = 0x19D.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                            ctx.R5 = 0x00000000;
                            ctx.R0 = 0x0203B45C;
                            ctx.R2 = Loads.Word(ctx.R0, 600712142u);
                            ctx.R4 = 0x00000001;
                            ctx.R3 = 0x000000CE;
                            ctx.R3 = ctx.R3 << 0x1;
                            while (true) {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                left = ctx.R0;
                                ctx.Z = left == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R1 = 0x00000008;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 3489910787u);
                                    result = ctx.R0 - ctx.R6;
                                    ctx.Z = result == 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R2 = ctx.R2 + 0x58;
                                ctx.R5 = ctx.R5 + 0x1;
                                left = ctx.R5;
                                right = ctx.R3;
                                result = left - right;
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0;
                                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                if (!ctx.Z && ctx.N == ctx.V) break;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // R5 = 0x19D means no record matched; any other value is the matching
                            // record number and sets R9 = 1, keeping tag 7.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R0 = 0x0000019D;
                            result = ctx.R5 - ctx.R0;
                            ctx.Z = result == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R2 = 0x00000001;
                                ctx.R9 = ctx.R2;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Only when the first search misses, a second one checks four slots at
                            // (word at 0x0203B45C) + 0x8DF8 + 100*k for k = 0 to 3, i.e. offsets
                            // 0x8DF8, 0x8E5C, 0x8EC0 and 0x8F24.
                            ctx.R4 = ctx.R9;
                            left = ctx.R4;
                            ctx.Z = left == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                                ctx.R5 = 0x00000000;
                                ctx.R2 = 0x0203B45C;
                                while (true) {
                                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 3, 1, 3);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                    ctx.R0 = 0x00000064;
                                    ctx.R1 = ctx.R5;
                                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                                    result = ctx.R0 * ctx.R1;
                                    ctx.R1 = result;
                                    ctx.R0 = 0x00008DF8;
                                    ctx.R1 = ctx.R1 + ctx.R0;
                                    // The base word is read again each pass because R0 and R1
                                    // serve as scratch; R4 ends up pointing at slot k.
                                    ctx.R0 = Loads.Word(ctx.R2, 2015459361u);
                                    ctx.R4 = ctx.R0 + ctx.R1;
                                    ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                                    ctx.R0 = 0x00000001;
                                    ctx.R0 = ctx.R0 & ctx.R1;
                                    left = ctx.R0;
                                    right = 0x00000000;
                                    result = left - right;
                                    ctx.Z = result == 0;
                                    ctx.C = left >= right;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    } else {
                                        // For a slot whose first byte has bit 0 set, its signed
                                        // halfword at +0xA goes to sub_806A564, and only when the
                                        // low byte of the result is zero is the halfword at +0xE
                                        // compared with the candidate. R2 is parked at sp+0x1B8
                                        // across the call.
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 1, 1);
                                        left = 0x0000000A;
                                        ctx.N = (int)left < 0;
                                        ctx.Z = left == 0;
                                        ctx.R1 = left;
                                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4026789891u);
                                        Memory.Write32(ctx.R13 + 0x1B8, ctx.R2);
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x0806667D;
                                        Funcs.sub_806A564(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806667C)) return;
                                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                        ctx.R0 = ctx.R0 << 0x18;
                                        ctx.R2 = Loads.Word(ctx.R13 + 0x1B8, 3506688259u);
                                        left = ctx.R0;
                                        ctx.Z = left == 0;
                                        if (!ctx.Z) {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        } else {
                                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                            ctx.R1 = 0x0000000E;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 3489845250u);
                                            result = ctx.R0 - ctx.R6;
                                            ctx.Z = result == 0;
                                            if (ctx.Z) {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                break;
                                            }
                                        }
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R5 = ctx.R5 + 0x1;
                                    left = ctx.R5;
                                    right = 0x00000003;
                                    result = left - right;
                                    ctx.N = (int)result < 0;
                                    ctx.Z = result == 0;
                                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                                    if (!ctx.Z && ctx.N == ctx.V) break;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // A miss leaves R5 = 4; any other value means slot R5 matched,
                                // which sets R9 = 1 and tag R10 = 6.
                                result = ctx.R5 - 0x4;
                                ctx.Z = result == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    ctx.R2 = 0x00000001;
                                    ctx.R9 = ctx.R2;
                                    ctx.R4 = 0x00000006;
                                    ctx.R10 = ctx.R4;
                                }
                            }
                        } else {
                            // First pass: the candidate goes in R0 to each check in turn, and each
                            // result is judged by its low byte only, since the shift left by 24
                            // drops the rest before the zero test. A zero from
                            // IsMonsterRecruitable or IsExclusivePokemonUnlocked rejects the
                            // candidate.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R6;
                            right = 0x00000000;
                            result = left + right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080665C9;
                            Funcs.IsMonsterRecruitable(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080665C8)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 0x18;
                            left = ctx.R0;
                            ctx.Z = left == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R6;
                            right = 0x00000000;
                            result = left + right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080665D7;
                            Funcs.IsExclusivePokemonUnlocked(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080665D6)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 0x18;
                            left = ctx.R0;
                            ctx.Z = left == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            left = ctx.R6;
                            right = 0x00000000;
                            result = left + right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = result < left;
                            ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                            ctx.R0 = result;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080665E5;
                            Funcs.GetRecruitRate(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080665E4)) return;
                            // Moves the low 16 bits of the GetRecruitRate result into the top half
                            // and compares with 0xFC19 there; 0xFC19 is -999 as a signed 16-bit
                            // value, so a result of exactly -999 rejects the candidate and any
                            // other value passes.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                            ctx.R0 = ctx.R0 << 0x10;
                            ctx.R1 = 0xFC190000;
                            result = ctx.R0 - ctx.R1;
                            ctx.Z = result == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Only candidate 0x97 (151) gets one more check: ItemInInventoryOrHeld
                            // is called with 0x7A (122) in R0, and a zero low byte rejects it;
                            // every other value goes straight on to be written.
                            left = ctx.R6;
                            right = 0x00000097;
                            result = left - right;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                left = 0x0000007A;
                                ctx.N = (int)left < 0;
                                ctx.Z = left == 0;
                                ctx.R0 = left;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080665F9;
                                Funcs.ItemInInventoryOrHeld(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080665F8)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 0x18;
                                left = ctx.R0;
                                ctx.Z = left == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // Shared write step: on the second pass an entry is written only if one of
                        // the two searches set R9, while on the first pass every candidate that
                        // got this far is written.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        left = ctx.R7;
                        ctx.Z = left == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R1 = ctx.R9;
                            left = ctx.R1;
                            ctx.Z = left == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 4, 0, 2);
                                // Block offset from R7: ((4*R7 + R7) << 6 - R7) << 2 = 1276*R7, so
                                // 0 on the first pass and 0x4FC on the second, plus the output
                                // pointer from sp+0x1A8. The value goes to halfword R8 at block +
                                // 2*R8 and its tag to byte R8 at block + 0x350 (0xD4 << 2).
                                ctx.R2 = Loads.Word(ctx.R13 + 0x1B0, 25166208u);
                                ctx.R0 = ctx.R2 + ctx.R7;
                                ctx.R0 = ctx.R0 << 0x6;
                                ctx.R0 = ctx.R0 - ctx.R7;
                                ctx.R0 = ctx.R0 << 0x2;
                                ctx.R4 = Loads.Word(ctx.R13 + 0x1A8, 1178748482u);
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R2 = ctx.R8;
                                ctx.R1 = ctx.R2 << 0x1;
                                ctx.R1 = ctx.R0 + ctx.R1;
                                Memory.Write16(ctx.R1, (ushort)ctx.R6);
                                ctx.R4 = 0x000000D4;
                                ctx.R4 = ctx.R4 << 0x2;
                                ctx.R0 = ctx.R0 + ctx.R4;
                                ctx.R0 = ctx.R0 + ctx.R8;
                                ctx.R1 = ctx.R10;
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                                ctx.R2 = 0x00000001;
                                ctx.R8 = ctx.R8 + ctx.R2;
                            }
                        } else {
                            // First-pass tag: 2 when the table mark is 2, otherwise the default 7,
                            // which covers a mark of 1 from the +0x343E halfword or from the 0x66E
                            // flag byte.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R1 = ctx.R13;
                            ctx.R0 = ctx.R1 + ctx.R6;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506557185u);
                            result = ctx.R0 - 0x2;
                            ctx.Z = result == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.R2 = 0x00000002;
                                ctx.R10 = ctx.R2;
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 0, 1);
                            // With R7 = 0 the block offset is zero, so the value goes to out +
                            // 2*R8 and the tag to out + 0x350 + R8. At most 419 entries are
                            // written per block, within its 424 halfword slots (0x350 / 2) and 424
                            // tag bytes.
                            ctx.R4 = ctx.R8;
                            ctx.R0 = ctx.R4 << 0x1;
                            ctx.R1 = Loads.Word(ctx.R13 + 0x1A8, 2147909638u);
                            ctx.R0 = ctx.R1 + ctx.R0;
                            Memory.Write16(ctx.R0, (ushort)ctx.R6);
                            ctx.R2 = 0x000000D4;
                            ctx.R2 = ctx.R2 << 0x2;
                            ctx.R0 = ctx.R1 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            ctx.R4 = ctx.R10;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R0 = 0x00000001;
                            ctx.R8 = ctx.R8 + ctx.R0;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } while (false);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // The next candidate is reloaded from sp+0x1B4 because R1 was reused as
                    // scratch inside the block.
                    ctx.R1 = Loads.Word(ctx.R13 + 0x1B4, 1115767425u);
                    ctx.R0 = 0x000001A3;
                    left = ctx.R1;
                    right = ctx.R0;
                    result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 1, 3, 1, 2);
                // Stores the final count R8 as a word at block + 0x4F8 (0x9F << 3), just after the
                // 424 tag bytes, then reloads the next pass number from sp+0x1AC; the loop ends
                // after the pass with R7 = 1.
                ctx.R4 = Loads.Word(ctx.R13 + 0x1B0, 25166208u);
                ctx.R0 = ctx.R4 + ctx.R7;
                ctx.R0 = ctx.R0 << 0x6;
                ctx.R0 = ctx.R0 - ctx.R7;
                ctx.R0 = ctx.R0 << 0x2;
                ctx.R7 = Loads.Word(ctx.R13 + 0x1A8, 564076959u);
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R1 = 0x0000009F;
                ctx.R1 = ctx.R1 << 0x3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = ctx.R8;
                Memory.Write32(ctx.R0, ctx.R2);
                ctx.R7 = Loads.Word(ctx.R13 + 0x1AC, 3691043840u);
                left = ctx.R7;
                right = 0x00000001;
                result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Frees the 0x1C0-byte frame and pops in the reverse order of the pushes: three words
            // through R3–R5 back into R8–R10, then R4–R7, then the saved R14 into R0, so R0 leaves
            // holding the return address and not a result.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 0x1C0;
            stackTop = ctx.R13;
            ctx.R3 = Memory.Read32(stackTop, 1184974497u);
            ctx.R4 = Memory.Read32(stackTop + 4, 1184974497u);
            ctx.R5 = Memory.Read32(stackTop + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 3);
            ctx.R13 = stackTop + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            stackTop = ctx.R13;
            ctx.R4 = Memory.Read32(stackTop, 1191200512u);
            ctx.R5 = Memory.Read32(stackTop + 4, 1191200512u);
            ctx.R6 = Memory.Read32(stackTop + 8, 1191200512u);
            ctx.R7 = Memory.Read32(stackTop + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(stackTop, 4);
            ctx.R13 = stackTop + 16;
            stackTop = ctx.R13;
            ctx.R0 = Memory.Read32(stackTop, 0u);
            ctx.R13 = stackTop + 4;
            uint JumpTarget = ctx.R0;
            // After the jump is charged, a popped address that matches the entry R14 with bit 0
            // ignored is a normal return.
            Scheduler.Cycles += CPUTiming.JumpCycles(JumpTarget, (JumpTarget & 1) != 0);
            if ((JumpTarget & ~1U) == ReturnAddress) return;
            // A target from 0x080664FE to 0x08066743, the range that holds every call-site address
            // used above, is raised as an error through Recomp.JumpError; any other address is
            // handed to Recomp.IndirectJump.
            if ((JumpTarget & ~1U) - 0x080664FE < 0x246) {
                throw Recomp.JumpError("SetRecruitableMons", 0x0806673C, JumpTarget);
            }
            Recomp.IndirectJump(ctx, JumpTarget);
        }
    }
}
