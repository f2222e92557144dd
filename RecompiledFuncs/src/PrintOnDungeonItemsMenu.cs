/*
 * Builds and prints the dungeon items menu for one menu slot, working entirely on the guest
 * registers and flags in RecompContext, on guest memory through Memory and Loads, and on the
 * Scheduler cycle count. The slot index in R0 selects a signed kind from the halfword table at
 * 0x0202F248. That kind first picks the window layout. After DungeonShowWindows and the
 * positioning helpers run, the kind picks what to print: a list of up to ten entries for kinds 0
 * and 1, or at most one entry for every other kind. Each printed entry bumps the halfword at
 * 0x0202EE10+0x1A, and the halfword at +0x18 is cleared afterwards when it is not below that
 * count. Callee-saved registers are pushed on entry and popped at the end, and the popped return
 * address is checked against the one captured on entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes every input from ctx: the slot index in R0, a pointer in R1, two byte flags in
            /// R2 and R3, and two more words on the caller's stack. No result is returned, and R0
            /// is left holding the popped return address.
            /// </summary>
            public static void PrintOnDungeonItemsMenu(RecompContext ctx)
            {
                // Captured before anything else so the epilogue can tell whether the address it
                // pops still matches the caller's link register. Bit 0 is cleared because it only
                // marks the instruction set and is not part of the address.
                var return_addr = ctx.R14 & 0xFFFFFFFE;
                // Charges the cycles of the opening block up front, and services any events
                // already due before guest state changes.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(11, 5, 7, 6, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes R4-R7 and the link register as five consecutive words below SP. The
                // epilogue pops them in the same order, so these writes and the later reads must
                // stay paired.
                var Addr = ctx.R13 - 0x14;
                Memory.Write32(Addr, ctx.R4);
                Memory.Write32(Addr + 4, ctx.R5);
                Memory.Write32(Addr + 8, ctx.R6);
                Memory.Write32(Addr + 12, ctx.R7);
                Memory.Write32(Addr + 16, ctx.R14);
                // Sequential word transfers cost less than separate ones, so the saving for the
                // five-word burst is taken back off the cycle count. The same is done after each
                // multi-word transfer below.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 5);
                ctx.R13 = Addr;
                // R8-R10 are moved through R5-R7 and pushed as a second three-word block, because
                // the epilogue restores R8-R10 from this block.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                Addr = ctx.R13 - 0xC;
                Memory.Write32(Addr, ctx.R5);
                Memory.Write32(Addr + 4, ctx.R6);
                Memory.Write32(Addr + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R13 = Addr;
                // Reserves 0x78 bytes of locals. With the 0x14 and 0xC bytes pushed above, the
                // frame is 0x98 bytes, so SP+0x98 and SP+0x9C below are the first two words the
                // caller left on its stack.
                ctx.R13 -= 0x78;
                // R7 keeps the slot index from R0 and R9 keeps the pointer from R1 for the rest of
                // the method. R6 and R8 receive the two stack-passed words and are used as
                // pointers; R8 is only a pointer until it is reset to 0 after DungeonShowWindows.
                ctx.R7 = ctx.R0;
                ctx.R9 = ctx.R1;
                ctx.R6 = Loads.Word(ctx.R13 + 0x98, 1182811776u);
                ctx.R0 = Loads.Word(ctx.R13 + 0x9C, 101844498u);
                ctx.R8 = ctx.R0;
                // Shifting left and then right by 24 keeps only the low byte of R2, so any upper
                // bits the caller left are ignored. The flag stored at SP+0x6C is tested twice
                // later: once to pick the title area and once to decide on the footer.
                ctx.R2 <<= 24;
                ctx.R2 >>= 24;
                Memory.Write32(ctx.R13 + 0x6C, ctx.R2);
                // Same low-byte masking for R3. The flag stored at SP+0x70 is read only by the
                // kind-2 path.
                ctx.R3 <<= 24;
                ctx.R3 >>= 24;
                Memory.Write32(ctx.R13 + 0x70, ctx.R3);
                // Copies 24 bytes from the ROM table at 0x08106B6C into the local block at SP+4,
                // as two 12-byte bursts through R2-R4. When the SP+0x6C flag is non-zero, this
                // local copy is what later goes into R6+0x18.
                ctx.R1 = ctx.R13 + 0x4;
                ctx.R0 = 0x08106B6C;
                Addr = ctx.R0;
                ctx.R2 = Memory.Read32(Addr, 3357329436u);
                ctx.R3 = Memory.Read32(Addr + 0x4, 3357329436u);
                ctx.R4 = Memory.Read32(Addr + 0x8, 3357329436u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R0 += 0xC;
                Addr = ctx.R1;
                Memory.Write32(Addr, ctx.R2);
                Memory.Write32(Addr + 0x4, ctx.R3);
                Memory.Write32(Addr + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R1 += 0xC;
                Addr = ctx.R0;
                ctx.R2 = Memory.Read32(Addr, 1179141704u);
                ctx.R3 = Memory.Read32(Addr + 0x4, 1179141704u);
                ctx.R4 = Memory.Read32(Addr + 0x8, 1179141704u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R0 += 0xC;
                Addr = ctx.R1;
                Memory.Write32(Addr, ctx.R2);
                Memory.Write32(Addr + 0x4, ctx.R3);
                Memory.Write32(Addr + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R1 += 0xC;
                // The word at R9+0x70 is saved at SP+0x74, and the kind-3 path hands this saved
                // copy to SetMessageArgument_2.
                ctx.R0 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R0 + 0x70, 1178617408u);
                Memory.Write32(ctx.R13 + 0x74, ctx.R0);
                // sub_8060800 receives the sixth-argument pointer in R0 and the slot index in R1.
                // Its R0 result is parked in R10 and later offsets the header position.
                ctx.R0 = ctx.R8;
                ctx.R1 = ctx.R7 + 0;
                // The flags follow the add of zero that moves R7 into R1, so they describe the
                // slot index: N from its sign, Z when it is zero, and C and V cleared.
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address just after the call, with bit 0 set. If the callee
                // leaves Recomp unwinding, this frame continues only when TryResumeAt accepts that
                // address; otherwise the method returns at once and none of the remaining steps
                // run. Every later call uses the same pattern.
                ctx.R14 = 0x08060415;
                Funcs.sub_8060800(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060414)) return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 4, 2, 10, 1);
                ctx.R10 = ctx.R0;
                // Initialises the block at 0x0202EE10 through R5. The fields are set as follows:
                // +0x18 gets the low half of the word at 0x0202F240, +0x1A is cleared to count
                // printed entries, +0x1E gets the slot index, +0x20 gets the low half of the word
                // at 0x0202F258, and +0x0, +0x4 and +0x14 are zeroed.
                ctx.R5 = 0x0202EE10;
                ctx.R0 = 0x0202F240;
                ctx.R0 = Loads.Word(ctx.R0, 553656576u);
                ctx.R4 = 0;
                ctx.R1 = 0;
                Memory.Write16(ctx.R5 + 0x18, (ushort)ctx.R0);
                Memory.Write16(ctx.R5 + 0x1A, (ushort)ctx.R1);
                Memory.Write16(ctx.R5 + 0x1E, (ushort)ctx.R7);
                ctx.R0 = 0x0202F258;
                ctx.R0 = Loads.Word(ctx.R0, 2158592169u);
                Memory.Write16(ctx.R5 + 0x20, (ushort)ctx.R0);
                Memory.Write16(ctx.R5 + 0x4, (ushort)ctx.R1);
                Memory.Write32(ctx.R5, ctx.R1);
                Memory.Write16(ctx.R5 + 0x14, (ushort)ctx.R1);
                // ResetTouchScreenMenuInput receives the address 0x28 bytes into that block. The
                // flags are those of that add, with C from the unsigned carry and V from the
                // signed-overflow formula.
                ctx.R0 = ctx.R5 + 0x28;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (0x28 ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0806043B;
                Funcs.ResetTouchScreenMenuInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806043A)) return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 4, 3, 3, 2);
                // Clears the byte 0x18212 past the pointer stored at 0x0203B418, using R4, which
                // is still 0. R3 and R2 keep that word's address and the offset, so the kind 0 and
                // 1 layout can set the same byte to 1.
                ctx.R3 = 0x0203B418;
                ctx.R0 = Loads.Word(ctx.R3, 411048064u);
                ctx.R2 = 0x18212;
                ctx.R0 = ctx.R0 + ctx.R2;
                Memory.Write8(ctx.R0, (byte)ctx.R4);
                ctx.R1 = 0x0202F248;
                // Reads this slot's signed kind from the halfword table at 0x0202F248, indexed by
                // slot*2. For slot 3 the entry is at 0x0202F24E.
                ctx.R0 = ctx.R7 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3491811360u);
                // Kind 2 gets its own layout: 4 in both R6 halfwords at +0xE and +0x10, byte 6 at
                // R8+2, and 0x12 and 1 in the block's +0x6 and +0x1C fields.
                ctx.Z = ctx.R0 - 2 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 4, 4, 1, 0);
                    ctx.R0 = 4;
                    Memory.Write16(ctx.R6 + 0x10, (ushort)ctx.R0);
                    Memory.Write16(ctx.R6 + 0xE, (ushort)ctx.R0);
                    ctx.R0 = 6;
                    ctx.R1 = ctx.R8;
                    Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                    ctx.R0 = 0x12;
                    Memory.Write16(ctx.R5 + 0x6, (ushort)ctx.R0);
                    ctx.R0 = 1;
                    Memory.Write16(ctx.R5 + 0x1C, (ushort)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // singleColumn starts true only for kinds above 2. The flags are those of
                    // kind-2, and greater-than means Z is clear and N equals V. For kind 5, 5-2=3
                    // leaves N, V and Z clear, so singleColumn is true.
                    ctx.N = (int)(ctx.R0 - 2) < 0;
                    ctx.Z = ctx.R0 - 2 == 0;
                    ctx.V = (int)((ctx.R0 ^ 2) & (ctx.R0 ^ (ctx.R0 - 2))) < 0;
                    var singleColumn = !ctx.Z && ctx.N == ctx.V;
                    if (!singleColumn)
                    {
                        // For kinds below 2, a second test sets singleColumn when the kind is
                        // negative. Only kinds 0 and 1 fall through to the wide layout.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.V = false;
                        singleColumn = ctx.N != ctx.V;
                        if (!singleColumn)
                        {
                            // Kinds 0 and 1 get 0x10 in both R6 halfwords, byte 0xC at R8+2, and
                            // 0x10 and 0xA in the block's +0x6 and +0x1C fields. The byte at
                            // pointer+0x18212 is also set to 1, reloading the pointer through R3
                            // and reusing the offset in R2.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 4, 4, 3, 0);
                            ctx.R1 = 0x10;
                            Memory.Write16(ctx.R6 + 0x10, (ushort)ctx.R1);
                            Memory.Write16(ctx.R6 + 0xE, (ushort)ctx.R1);
                            ctx.R0 = 0xC;
                            ctx.R4 = ctx.R8;
                            Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);
                            Memory.Write16(ctx.R5 + 0x6, (ushort)ctx.R1);
                            ctx.R0 = 0xA;
                            Memory.Write16(ctx.R5 + 0x1C, (ushort)ctx.R0);
                            ctx.R0 = Loads.Word(ctx.R3, 553722113u);
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = 1;
                            Memory.Write8(ctx.R0, (byte)ctx.R1);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    // Kinds above 2 or below 0 use the same values as kind 2, except byte 0xC at
                    // R8+2. R1 is loaded again with 0x0202EE10 here instead of using R5.
                    if (singleColumn)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 5, 3, 2, 0);
                        ctx.R0 = 4;
                        Memory.Write16(ctx.R6 + 0x10, (ushort)ctx.R0);
                        Memory.Write16(ctx.R6 + 0xE, (ushort)ctx.R0);
                        ctx.R0 = 0xC;
                        ctx.R2 = ctx.R8;
                        Memory.Write8(ctx.R2 + 2, (byte)ctx.R0);
                        ctx.R1 = 0x0202EE10;
                        ctx.R0 = 0x12;
                        Memory.Write16(ctx.R1 + 0x6, (ushort)ctx.R0);
                        ctx.R0 = 1;
                        Memory.Write16(ctx.R1 + 0x1C, (ushort)ctx.R0);
                    }
                }
                // The SP+0x6C flag picks the title area. When it is zero, 2 is written to R6+8 and
                // the 24 bytes at R6+0x48 are the copy source. When it is non-zero, 0x40 is added
                // to the block's +0xC halfword, 10 is written to R6+8, and the local table at SP+4
                // is the source.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R3 = Loads.Word(ctx.R13 + 0x6C, 3490500620u);
                ctx.Z = ctx.R3 == 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = 2;
                    Memory.Write16(ctx.R6 + 8, (ushort)ctx.R0);
                    ctx.R1 = ctx.R6;
                    ctx.R1 += 0x18;
                    ctx.R0 = ctx.R6;
                    ctx.R0 += 0x48;
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 3, 1, 1);
                    ctx.R1 = 0x0202EE10;
                    ctx.R0 = Loads.Halfword(ctx.R1 + 0x0C, 2173206920u);
                    // The add is done in 32 bits and truncated on store, so 0xFFF0 plus 0x40 wraps
                    // to 0x30.
                    ctx.R0 = ctx.R0 + 0x40;
                    Memory.Write16(ctx.R1 + 0x0C, (ushort)ctx.R0);
                    ctx.R0 = 10;
                    Memory.Write16(ctx.R6 + 8, (ushort)ctx.R0);
                    ctx.R1 = ctx.R6;
                    ctx.R1 += 0x18;
                    ctx.R0 = ctx.R13 + 4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Shared 24-byte copy from the source chosen above in R0 to R6+0x18, again as two
                // 12-byte bursts.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 3, 1);
                Addr = ctx.R0;
                ctx.R2 = Memory.Read32(Addr, 3357329436u);
                ctx.R3 = Memory.Read32(Addr + 0x4, 3357329436u);
                ctx.R4 = Memory.Read32(Addr + 0x8, 3357329436u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R0 += 0xC;
                Addr = ctx.R1;
                Memory.Write32(Addr, ctx.R2);
                Memory.Write32(Addr + 0x4, ctx.R3);
                Memory.Write32(Addr + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R1 += 0xC;
                Addr = ctx.R0;
                ctx.R2 = Memory.Read32(Addr, 472914992u);
                ctx.R3 = Memory.Read32(Addr + 0x4, 472914992u);
                ctx.R4 = Memory.Read32(Addr + 0x8, 472914992u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R0 += 0xC;
                Addr = ctx.R1;
                Memory.Write32(Addr, ctx.R2);
                Memory.Write32(Addr + 0x4, ctx.R3);
                Memory.Write32(Addr + 0x8, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr, 3);
                ctx.R1 += 0xC;
                // DungeonShowWindows gets the window data at R6 and 1 in R1, after the +8 field
                // and the copied 24 bytes are in place.
                ctx.R0 = ctx.R6;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = 1;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080604FD;
                Funcs.DungeonShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080604FC)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 4, 5, 1, 3);
                // Positions the block from two signed halfwords at 0x02027370. +0xC becomes (first
                // + 0x10) * 8 and +0xE becomes (second + 1) * 8 - 2, so values 4 and 2 give 160
                // and 22. This store to +0xC replaces the value set before DungeonShowWindows.
                ctx.R1 = 0x02027370;
                ctx.R5 = 0x0202EE10;
                ctx.R4 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 12583104u);
                ctx.R0 += 0x10;
                ctx.R0 <<= 3;
                // R8 is reset to 0 here, so it no longer holds the sixth-argument pointer. Every
                // later store of R8, to [SP] or to the block, writes zero.
                ctx.R2 = 0;
                ctx.R8 = ctx.R2;
                Memory.Write16(ctx.R5 + 0xC, (ushort)ctx.R0);
                ctx.R3 = 2;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 12583104u);
                ctx.R0 += 1;
                ctx.R0 <<= 3;
                ctx.R0 -= 2;
                Memory.Write16(ctx.R5 + 0xE, (ushort)ctx.R0);
                // sub_80137B0 receives the block and 0x70. sub_80073B8 is then called with 0, and
                // sub_80073E0 is called with 0 after the content is printed.
                ctx.R0 = ctx.R5;
                ctx.C = false;
                ctx.V = false;
                ctx.R1 = 0x70;
                ctx.N = false;
                ctx.Z = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08060523;
                Funcs.sub_80137B0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060522)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08060529;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060528)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(10, 1, 2, 0, 2);
                // R6 becomes the header coordinate (slot - R10) * 8 + 0xC, where R10 is the result
                // of sub_8060800. Slot 3 with R10 = 1 gives 28. The subtraction is unsigned, so an
                // R10 larger than the slot wraps.
                ctx.R4 = ctx.R10;
                ctx.R0 = ctx.R7 - ctx.R4;
                ctx.R0 <<= 3;
                ctx.R6 = ctx.R0;
                ctx.R6 += 0xC;
                // The kind is reloaded from 0x0202F248 because the calls above overwrite R0. R2
                // keeps slot*2 so the last branch can read the kind again.
                ctx.R0 = 0x0202F248;
                ctx.R1 = ctx.R7 << 1;
                ctx.R0 = ctx.R1 + ctx.R0;
                ctx.R2 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 671164417u);
                ctx.R2 = ctx.R1;
                // This compare chain only charges the fetch cycles of the per-kind tests and
                // updates flags. The branch actually taken is chosen from entryKind below.
                ctx.Z = ctx.R0 - 1 == 0;
                var entryKind = (int)ctx.R0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)(ctx.R0 - 1) < 0;
                    ctx.Z = ctx.R0 - 1 == 0;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 2 == 0;
                        ctx.C = ctx.R0 >= 2;
                        ctx.V = (int)((ctx.R0 ^ 2) & (ctx.R0 ^ (ctx.R0 - 2))) < 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R0 - 3 == 0;
                            if (!ctx.Z)
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                if (entryKind == 0)
                {
                    // Kind 0 prints the header text whose pointer is stored at 0x080FE90C at
                    // position R6, with R1, R3 and the stack word all zero, and then lists
                    // entries.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    ctx.R0 = 0x080FE90C;
                    ctx.R2 = Loads.Word(ctx.R0, 2466288384u);
                    ctx.R3 = ctx.R8;
                    Memory.Write32(ctx.R13, ctx.R3);
                    ctx.R0 = ctx.R6;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 0;
                    ctx.R3 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08060577;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060576)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Loop setup: R4 is the entry index, R6 is now the block at 0x0202EE10, R7 is
                    // the zero stack argument, and R5 points at the local text buffer at SP+0x1C.
                    ctx.R4 = 0;
                    ctx.R6 = ctx.R5;
                    ctx.R7 = 0;
                    ctx.R5 = ctx.R13 + 0x1C;
                    while (true)
                    {
                        // Events are checked at the top of every pass, so scheduled events still
                        // run while a long list is printed.
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // Entry i is the i-th 4-byte slot in the array whose pointer is stored at
                        // 0x0203B460. The list stops at the first slot whose first byte has bit 0
                        // clear.
                        ctx.R1 = ctx.R4 << 2;
                        ctx.R0 = 0x0203B460;
                        ctx.R0 = Loads.Word(ctx.R0, 2014410769u);
                        ctx.R2 = ctx.R1 + ctx.R0;
                        ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
                        // Counts the entry in the block's +0x1A halfword before it is printed.
                        ctx.R0 = Loads.Halfword(ctx.R6 + 0x1A, 2205188976u);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write16(ctx.R6 + 0x1A, (ushort)ctx.R0);
                        // sub_8090E14 receives the buffer, the slot address and 0x08106B60. The
                        // buffer is then printed at x 8, on the row GetMenuEntryYCoord returns for
                        // the block and index i.
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R2 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R2 = 0x08106B60;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080605A3;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080605A2)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6;
                        ctx.R1 = ctx.R4 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080605AB;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080605AA)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        ctx.R1 = ctx.R0;
                        // The stack word passed to PrintFormattedStringOnWindow is R7, which stays
                        // 0 for the whole loop.
                        Memory.Write32(ctx.R13, ctx.R7);
                        ctx.R0 = 8;
                        ctx.R2 = ctx.R5;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080605B9;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080605B8)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The loop continues while the incremented index is at most 9, so at most
                        // ten slots (indices 0 to 9) are listed. After index 9, 10-9 leaves Z, N
                        // and V clear, and the greater-than break is taken.
                        ctx.R4 = ctx.R4 + 1;
                        ctx.N = (int)(ctx.R4 - 9) < 0;
                        ctx.Z = ctx.R4 == 9;
                        ctx.V = (int)((ctx.R4 ^ 9) & (ctx.R4 ^ (ctx.R4 - 9))) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (entryKind == 1)
                {
                    // Kind 1 mirrors kind 0. The header pointer comes from 0x080FE920, and the
                    // slots start 0x28 bytes into the same array, so entry i is at array + 0x28 +
                    // i*4.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    ctx.R0 = 0x080FE920;
                    ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                    ctx.R4 = ctx.R8;
                    Memory.Write32(ctx.R13, ctx.R4);
                    ctx.R0 = ctx.R6;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 0;
                    ctx.R3 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080605DF;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080605DE)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 = 0;
                    ctx.R6 = ctx.R5;
                    ctx.R7 = 0;
                    ctx.R5 = ctx.R13 + 0x1C;
                    while (true)
                    {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);
                        // R3 keeps i*4 and R2 keeps the array pointer, so the slot address can be
                        // rebuilt for sub_8090E14 after R0 and R1 are reused.
                        ctx.R3 = ctx.R4 << 2;
                        ctx.R0 = 0x0203B460;
                        ctx.R2 = Loads.Word(ctx.R0, 807940136u);
                        ctx.R0 = ctx.R3 + ctx.R2;
                        ctx.R0 = ctx.R0 + 0x28;
                        ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 4, 0, 2);
                        ctx.R0 = Loads.Halfword(ctx.R6 + 0x1A, 2205188976u);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write16(ctx.R6 + 0x1A, (ushort)ctx.R0);
                        ctx.R1 = ctx.R3;
                        ctx.R1 += 0x28;
                        ctx.R1 = ctx.R2 + ctx.R1;
                        ctx.R0 = ctx.R5 + 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R2 = 0x08106B60;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060611;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060610)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6;
                        ctx.R1 = ctx.R4 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060619;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060618)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                        ctx.R1 = ctx.R0;
                        Memory.Write32(ctx.R13, ctx.R7);
                        ctx.R0 = 8;
                        ctx.R2 = ctx.R5;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060627;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060626)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 1;
                        ctx.N = (int)(ctx.R4 - 9) < 0;
                        ctx.Z = ctx.R4 == 9;
                        ctx.V = (int)((ctx.R4 ^ 9) & (ctx.R4 ^ (ctx.R4 - 9))) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else if (entryKind == 2)
                {
                    // Kind 2 calls GetTile with the signed halfwords at R9+4 and R9+6. The word at
                    // +0x14 of the result goes to GetItemInfo, and the returned item pointer is
                    // kept in R7.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                    ctx.R1 = ctx.R9;
                    ctx.R2 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 1590255305u);
                    ctx.R3 = 6;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 4286709633u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0806064B;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806064A)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R0 + 0x14, 4250729820u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08060651;
                    Funcs.GetItemInfo(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060650)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                    ctx.R7 = ctx.R0;
                    // Header text pointer for kind 2, read from 0x080FE92C.
                    ctx.R0 = 0x080FE92C;
                    ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                    ctx.R4 = ctx.R8;
                    Memory.Write32(ctx.R13, ctx.R4);
                    ctx.R0 = ctx.R6;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 0;
                    ctx.R3 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08060665;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060664)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // At most one entry can be listed here. If bit 0 of the item's first byte is
                    // clear, nothing is listed and +0x1A stays 0.
                    ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                        // R5 still holds 0x0202EE10 from the positioning step, so this increments
                        // the same +0x1A counter.
                        ctx.R0 = Loads.Halfword(ctx.R5 + 0x1A, 2204664680u);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write16(ctx.R5 + 0x1A, (ushort)ctx.R0);
                        // The text is formatted into the local buffer at SP+0x1C by sub_8090E14
                        // and printed at x 8, on the row GetMenuEntryYCoord gives for entry 0.
                        ctx.R4 = ctx.R13 + 0x1C;
                        ctx.R2 = 0x08106B60;
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060681;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060680)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060689;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060688)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R0 = ctx.R8;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 8;
                        ctx.R2 = ctx.R4;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060699;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060698)) return;
                    }
                    // When the low byte saved from R3 at SP+0x70 is non-zero, the block's +0x8 and
                    // +0xA halfwords are set to R8, which is 0 at this point.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13 + 0x70, 3497709690u);
                    ctx.Z = ctx.R1 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                        ctx.R2 = ctx.R8;
                        Memory.Write16(ctx.R5 + 0xA, (ushort)ctx.R2);
                        Memory.Write16(ctx.R5 + 0x8, (ushort)ctx.R2);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else if (entryKind == 3)
                {
                    // Kind 3 uses the word at R9+0x70. R7 becomes that word + 0x60 and is the
                    // entry tested below, while the copy saved at SP+0x74 goes to
                    // SetMessageArgument_2 with R0 = 0x0202DF98 and R2 = 0.
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    ctx.R3 = ctx.R9;
                    ctx.R0 = Loads.Word(ctx.R3 + 0x70, 929052512u);
                    ctx.R7 = ctx.R0 + 0x60;
                    ctx.C = ctx.R7 < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ ctx.R7) & (0x60 ^ ctx.R7)) < 0;
                    ctx.R0 = 0x0202DF98;
                    ctx.R1 = Loads.Word(ctx.R13 + 0x74, 4027641872u);
                    ctx.R2 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080606C3;
                    Funcs.SetMessageArgument_2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080606C2)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    // This header pointer at 0x080FE940 is the same one the entity branch prints.
                    ctx.R0 = 0x080FE940;
                    ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                    ctx.R4 = ctx.R8;
                    Memory.Write32(ctx.R13, ctx.R4);
                    ctx.R0 = ctx.R6;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 0;
                    ctx.R3 = 0;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080606D5;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080606D4)) return;
                    // Same single-entry rule as kind 2, testing bit 0 of the byte at R7.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 &= ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
                        ctx.R0 = Loads.Halfword(ctx.R5 + 0x1A, 2204664680u);
                        ctx.R0 = ctx.R0 + 1;
                        Memory.Write16(ctx.R5 + 0x1A, (ushort)ctx.R0);
                        ctx.R4 = ctx.R13 + 0x1C;
                        ctx.R2 = 0x08106B60;
                        ctx.R0 = ctx.R4;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080606F1;
                        Funcs.sub_8090E14(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080606F0)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080606F9;
                        Funcs.GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080606F8)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R0 = ctx.R8;
                        Memory.Write32(ctx.R13, ctx.R0);
                        ctx.R0 = 8;
                        ctx.R2 = ctx.R4;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08060709;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060708)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    // Any other kind, including a negative one, reads a word table 0x1357C bytes
                    // past the pointer at 0x0203B418, at offset (kind - 4) * 4. The kind is
                    // re-read through the slot*2 kept in R2. Kind 5 reads pointer + 0x13580, and a
                    // negative kind makes the offset wrap below the table start.
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 3, 4, 2, 4);
                    ctx.R0 = 0x0203B418;
                    ctx.R1 = Loads.Word(ctx.R0, 403707920u);
                    ctx.R0 = 0x0202F248;
                    ctx.R0 = ctx.R2 + ctx.R0;
                    ctx.R2 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 8388736u);
                    ctx.R0 -= 4;
                    ctx.R0 <<= 2;
                    ctx.R3 = 0x1357C;
                    ctx.R1 = ctx.R1 + ctx.R3;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R4 = Loads.Word(ctx.R1, 4158978020u);
                    ctx.R0 = ctx.R4 + 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = false;
                    ctx.V = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08060737;
                    // Only the low byte of EntityIsValid's result counts; shifting it into the top
                    // bits tests it. Zero skips all printing for this slot.
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060736)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                        // R1 keeps the word at entity+0x70 as the second argument to
                        // SetMessageArgument_2. R7 becomes that word + 0x60 and is the entry
                        // tested below, as in kind 3.
                        ctx.R1 = Loads.Word(ctx.R4 + 0x70, 929052512u);
                        ctx.R7 = ctx.R1 + 0x60;
                        ctx.C = ctx.R7 < ctx.R1;
                        ctx.V = (int)((ctx.R1 ^ ctx.R7) & (0x60 ^ ctx.R7)) < 0;
                        ctx.R0 = 0x0202DF98;
                        ctx.R2 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806074B;
                        Funcs.SetMessageArgument_2(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806074A)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                        ctx.R0 = 0x080FE940;
                        // R4 and R8 are set to 0, and 0 is stored as the stack argument of the
                        // header print.
                        ctx.R2 = Loads.Word(ctx.R0, 1184908960u);
                        ctx.R4 = 0;
                        ctx.R8 = ctx.R4;
                        Memory.Write32(ctx.R13, ctx.R4);
                        ctx.R0 = ctx.R6;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R1 = 0;
                        ctx.R3 = 0;
                        ctx.N = false;
                        ctx.Z = true;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0806075F;
                        Funcs.PrintFormattedStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806075E)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // Same single-entry rule. R4 and R5 are reloaded with the block and the
                        // buffer because this branch overwrote them.
                        ctx.R1 = Memory.Read8(ctx.R7, 1074282504u);
                        ctx.R0 = 1;
                        ctx.R0 &= ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 1, 2);
                            ctx.R4 = 0x0202EE10;
                            ctx.R0 = Loads.Halfword(ctx.R4 + 0x1A, 2204140384u);
                            ctx.R0 = ctx.R0 + 1;
                            Memory.Write16(ctx.R4 + 0x1A, (ushort)ctx.R0);
                            ctx.R5 = ctx.R13 + 0x1C;
                            ctx.R2 = 0x08106B60;
                            ctx.R0 = ctx.R5;
                            ctx.R1 = ctx.R7 + 0;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0806077D;
                            Funcs.sub_8090E14(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0806077C)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R1 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08060785;
                            Funcs.GetMenuEntryYCoord(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060784)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                            ctx.R1 = ctx.R0;
                            ctx.R0 = ctx.R8;
                            Memory.Write32(ctx.R13, ctx.R0);
                            ctx.R0 = 8;
                            ctx.R2 = ctx.R5;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R3 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08060795;
                            Funcs.PrintFormattedStringOnWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08060794)) return;
                        }
                    }
                }
                // Compares the signed +0x18 halfword with the count of printed entries in +0x1A,
                // and clears +0x18 when it is not below that count. With 3 and 2, 3-2 leaves N
                // equal to V, so +0x18 becomes 0; with 1 and 2 it is kept.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 3, 0, 3);
                ctx.R2 = 0x0202EE10;
                ctx.R3 = 0x18;
                ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 1594908432u);
                ctx.R4 = 0x1A;
                ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R4, 3674331905u);
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                if (ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0;
                    Memory.Write16(ctx.R2 + 0x18, (ushort)ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0;
                ctx.N = false;
                ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080607AD;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080607AC)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // When the SP+0x6C flag is set, a footer is printed between sub_80073B8(1) and
                // sub_80073E0(1). It uses the text whose pointer is at 0x080FE94C, with R0 = 4, R1
                // = 2, R3 = 1 and a stack word of 0.
                ctx.R0 = Loads.Word(ctx.R13 + 0x6C, 3490631694u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080607B9;
                    Funcs.sub_80073B8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080607B8)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                    ctx.R0 = 0x080FE94C;
                    ctx.R2 = Loads.Word(ctx.R0, 2415955968u);
                    ctx.R0 = 0;
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = 4;
                    ctx.R1 = 2;
                    ctx.R3 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080607CB;
                    Funcs.PrintFormattedStringOnWindow(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080607CA)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080607D1;
                    Funcs.sub_80073E0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080607D0)) return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // Frees the 0x78 bytes of locals, then pops the three-word block into R8-R10, then
                // R4-R7, then the saved link register into R0. The offsets must match the two
                // pushes in the prologue.
                ctx.R13 += 0x78;
                var Addr2 = ctx.R13;
                ctx.R3 = Memory.Read32(Addr2, 1184974497u);
                ctx.R4 = Memory.Read32(Addr2 + 0x4, 1184974497u);
                ctx.R5 = Memory.Read32(Addr2 + 0x8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr2, 3);
                ctx.R13 += 0xC;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                Addr2 = ctx.R13;
                ctx.R4 = Memory.Read32(Addr2, 1191200512u);
                ctx.R5 = Memory.Read32(Addr2 + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(Addr2 + 0x8, 1191200512u);
                ctx.R7 = Memory.Read32(Addr2 + 0xC, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(Addr2, 4);
                ctx.R13 += 0x10;
                Addr2 = ctx.R13;
                ctx.R0 = Memory.Read32(Addr2, 3021517848u);
                ctx.R13 += 4;
                var ReturnAddress = ctx.R0;
                // Jump cycles depend on the target and on its bit 0. When the popped address
                // matches the one captured on entry, the method simply returns to its C# caller.
                Scheduler.Cycles += CPUTiming.JumpCycles(ReturnAddress, (ReturnAddress & 1) != 0);
                if ((ReturnAddress & 0xFFFFFFFE) != return_addr)
                {
                    // The subtraction is unsigned, so only addresses from 0x080603DA up to 0x426
                    // bytes past it raise a jump error. Any other mismatched address, including
                    // one below 0x080603DA, is passed to IndirectJump.
                    if ((ReturnAddress & 0xFFFFFFFE) - 0x080603DA < 0x426)
                        throw Recomp.JumpError("PrintOnDungeonItemsMenu", 0x080607DE, ReturnAddress);
                    Recomp.IndirectJump(ctx, ReturnAddress);
                }
            }
        }
    }
}
