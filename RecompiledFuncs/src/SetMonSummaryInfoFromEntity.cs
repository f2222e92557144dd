/*
 * Fills a summary record whose address arrives in R0 from the entity whose address arrives in R1,
 * working only on emulated registers, emulated memory and the shared cycle counter. It reads a
 * second pointer from entity+0x70 and copies fields from that block into fixed offsets of the
 * record. It then adjusts four bytes at record+0x39..0x3C from a byte table when flag bits and a
 * one-byte code allow, and builds a byte list at record+0x58 of up to 12 slots: one code is
 * appended for each condition that holds, and any remaining slots are padded with zeros. Five
 * calls into other Funcs methods share state with this one only through ctx and memory, and after
 * each call the method checks Recomp.IsUnwinding. Each block adds to Scheduler.Cycles, and
 * Recomp.HandleEvents runs whenever the count reaches Scheduler.NextEvent. The epilogue restores
 * R4–R8 and R13 and returns to the C# caller only if the popped address matches the R14 seen on
 * entry.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

using LibRecomp;

using static LibRecomp.RecompContext;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

using AGBModern;

using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Contract on ctx: R0 = destination record, R1 = source entity, R13 = emulated stack
            /// pointer, R14 = return address with bit 0 set. On a normal return R4–R8 and R13 hold
            /// their entry values. R0–R3 and R12 are left holding scratch values, and R14 keeps the
            /// last return address set before a call.
            /// </summary>
            public static void SetMonSummaryInfoFromEntity(RecompContext ctx)
            {
                // The entry R14 with bit 0 masked off is the only return address the epilogue
                // accepts as a plain C# return. Any other popped value is routed through the jump
                // checks at the end.
                uint ctx_r14_saved_thunk = ctx.R14 & 0xFFFFFFFEu;
                // Entry cost is charged before any work, and pending scheduler events are serviced
                // at once if this charge crosses NextEvent.
                Scheduler.Cycles += 1 + ROMFetch(5, 2, 3, 0, 1);
                if(Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as five words, 20 bytes in all, with the lowest address
                // holding R4. The epilogue pops them in the same layout, so the order of these
                // stores and the later reads must stay matched.
                ctx.R13 = ctx.R13 - 0x14u;
                Memory.Write32(ctx.R13 + 0x0u, ctx.R4);
                Memory.Write32(ctx.R13 + 0x4u, ctx.R5);
                Memory.Write32(ctx.R13 + 0x8u, ctx.R6);
                Memory.Write32(ctx.R13 + 0xCu, ctx.R7);
                Memory.Write32(ctx.R13 + 0x10u, ctx.R14);
                // The five stores go to consecutive addresses, so SequentialSaving credits back
                // part of the cycle cost charged above.
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 5);
                // R8 has no direct store here, so it is copied through R7 and pushed as a sixth
                // word below the first five. It is popped first in the epilogue.
                ctx.R7 = ctx.R8;
                ctx.R13 = ctx.R13 - 0x4u;
                Memory.Write32(ctx.R13 + 0x0u, ctx.R7);
                // From here on R6 is the destination record and R8 keeps the entity. Both survive
                // every call below because they are only read after each call returns.
                ctx.R6 = ctx.R0;
                ctx.R8 = ctx.R1;
                // R5 becomes the pointer stored at entity+0x70, and every source field read below
                // is relative to it. A null or bad pointer here affects every later read.
                ctx.R5 = Loads.Word(ctx.R1 + 0x70u, 472456233u);
                // Arguments for SetMessageArgument_2: R0 = record+2, R1 = the block pointer in R5,
                // R2 = 0. The add of zero only moves R5 into R1 and sets C and V.
                ctx.R0 = ctx.R6 + 0x2u;
                {uint left = ctx.R5;
                uint right = 0x0u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R1 = result;}
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0x0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set. The resume check after the call uses the same
                // address with bit 0 cleared.
                ctx.R14 = 0x806985Bu;
                // If the callee left the runtime unwinding and TryResumeAt cannot resume at this
                // site, the method returns immediately. That skips the epilogue, so R4–R8 and R13
                // are not restored on that path.
                Funcs.SetMessageArgument_2(ctx); if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806985Au)) return;
                Scheduler.Cycles += 5 + ROMFetch(0, 0, 3, 7, 3);
                // Plain field copies: the halfword at block+2 goes to record+0, and the halfwords
                // at block+0xE and block+0x10 go to record+0x24 and record+0x28.
                ctx.R0 = Loads.Halfword(ctx.R5 + 0x2u, 554574094u);
                Memory.Write16(ctx.R6 + 0x0u, (ushort)ctx.R0);
                ctx.R1 = 0xEu;
                // The halfword loads are sign-extended and then stored as full words. A source
                // value of 0xFFFF therefore becomes 0xFFFFFFFF in the record, not 0x0000FFFF.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 571482640u);
                Memory.Write32(ctx.R6 + 0x24u, ctx.R0);
                ctx.R2 = 0x10u;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 2053667432u);
                Memory.Write32(ctx.R6 + 0x28u, ctx.R0);
                // The byte at block+9 is zero-extended into a word at record+0x2C, and the word at
                // block+0x18 is copied to record+0x30.
                ctx.R0 = Memory.Read8(ctx.R5 + 0x9u, 1772644776u);
                Memory.Write32(ctx.R6 + 0x2Cu, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R5 + 0x18u, 570434048u);
                Memory.Write32(ctx.R6 + 0x30u, ctx.R0);
                // R2 is the loop index and starts at 0. The loop below handles two byte positions
                // per field.
                ctx.R2 = 0x0u;
                // Runs exactly twice. After the first pass R2 = 1, and 1 − 1 = 0 sets Z, so the
                // loop continues. After the second pass R2 = 2, and 2 − 1 = 1 is positive and not
                // zero, so the break fires.
                while(true) {
                    // The per-iteration cost is charged before the body, and events are serviced
                    // inside the loop so that long runs cannot pass NextEvent unchecked.
                    Scheduler.Cycles += 4 + ROMFetch(23, 0, 4, 4, 4);
                    if(Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // Each iteration copies byte i of four two-byte fields: block+0x14 to
                    // record+0x34, block+0x16 to record+0x36, block+0x5C to record+0x16, and
                    // block+0x5E to record+0x18.
                    ctx.R1 = ctx.R6 + 0x34u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R5 + 0x14u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 472980529u);
                    Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                    ctx.R1 = ctx.R6 + 0x36u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R5 + 0x16u;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 472980529u);
                    Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                    // The destination offsets are not in the same order as the source offsets: the
                    // bytes from 0x5C/0x5E land below the bytes from 0x14/0x16 in the record.
                    ctx.R1 = ctx.R6 + 0x16u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R5 + 0x5Cu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 472980529u);
                    Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                    ctx.R1 = ctx.R6 + 0x18u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R0 = ctx.R5 + 0x5Eu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = Memory.Read8(ctx.R0, 838939137u);
                    Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                    // The increment comes before the compare, so the break test sees the next
                    // index. This is what limits the loop to indexes 0 and 1.
                    ctx.R2 = ctx.R2 + 0x1u;
                    {uint left = ctx.R2;
                    uint right = 0x1u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                    // The break fires on a signed "greater than 1" (not Z and N equal to V), which
                    // is the test that produces the two-pass count traced above.
                    if(!ctx.Z && ctx.N == ctx.V) break;}
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 2 + ROMFetch(11, 5, 7, 0, 2);
                // The byte at block+7 goes to record+0x38, and the next four record bytes
                // (0x39..0x3C) are cleared. The adjustments below only add to these four bytes, so
                // this clearing sets their starting value.
                ctx.R2 = Memory.Read8(ctx.R5 + 0x7u, 825766200u);
                ctx.R1 = ctx.R6 + 0x38u;
                ctx.R0 = 0x0u;
                Memory.Write8(ctx.R1, (byte)ctx.R2);
                ctx.R2 = ctx.R6 + 0x39u;
                Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R3 = ctx.R6 + 0x3Au;
                Memory.Write8(ctx.R3, (byte)ctx.R0);
                ctx.R4 = ctx.R6 + 0x3Bu;
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                // R2, R3 and R4 keep the addresses of record+0x39, 0x3A and 0x3B for the additions
                // below. The address of record+0x3C is kept in R12 because R7 is reused as scratch
                // inside those branches.
                ctx.R7 = 0x3Cu;
                ctx.R7 = ctx.R7 + ctx.R6;
                ctx.R12 = ctx.R7;
                Memory.Write8(ctx.R7, (byte)ctx.R0);
                // Byte block+0x60 gates the adjustments. Bit 0 must be set and bit 3 must be
                // clear, otherwise all of them are skipped.
                ctx.R0 = ctx.R5 + 0x60u;
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 0x1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // With bit 0 set, this tests bit 3. A nonzero result (bit 3 set) skips every
                    // adjustment, just as bit 0 clear does.
                    ctx.R0 = 0x8u;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0u;
                    if(!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        // R1 keeps the address block+0x62, and the code byte is reread before each
                        // comparison. The six tests are independent, so one code can match more
                        // than one of them.
                        ctx.R1 = ctx.R5 + 0x62u;
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                        // Code 0x13 adds the table byte at 0x810AC60 to record+0x39.
                        ctx.Z = ctx.R0 == 0x13u;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(1, 2, 1, 2, 1);
                            ctx.R0 = 0x810AC60u;
                            ctx.R0 = Memory.Read8(ctx.R0, 432019904u);
                            ctx.R7 = Memory.Read8(ctx.R2, 1880125456u);
                            ctx.R0 = ctx.R0 + ctx.R7;
                            // The store keeps only the low 8 bits. For example, a stored 0xF0 plus
                            // a table byte of 0x20 gives 0x110, which is written back as 0x10.
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                        // Code 0x2B adds the byte at 0x810AC68 to record+0x39. The same code is
                        // tested again below and also adds that byte to record+0x3A.
                        ctx.Z = ctx.R0 == 0x2Bu;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(1, 2, 1, 2, 1);
                            ctx.R0 = 0x810AC68u;
                            ctx.R0 = Memory.Read8(ctx.R0, 432019904u);
                            ctx.R7 = Memory.Read8(ctx.R2, 1880125456u);
                            ctx.R0 = ctx.R0 + ctx.R7;
                            Memory.Write8(ctx.R2, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                        // Code 0x21 adds the table byte at 0x810AC62 to record+0x3A.
                        ctx.Z = ctx.R0 == 0x21u;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(1, 2, 1, 2, 1);
                            ctx.R0 = 0x810AC62u;
                            ctx.R0 = Memory.Read8(ctx.R0, 411048064u);
                            // R2 is overwritten here with the byte at record+0x3A and no longer
                            // holds the record+0x39 address. None of the later branches in this
                            // block use R2.
                            ctx.R2 = Memory.Read8(ctx.R3, 1880649752u);
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                        ctx.Z = ctx.R0 == 0x2Bu;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(1, 2, 1, 2, 1);
                            ctx.R0 = 0x810AC68u;
                            ctx.R0 = Memory.Read8(ctx.R0, 432019904u);
                            ctx.R7 = Memory.Read8(ctx.R3, 1880649752u);
                            ctx.R0 = ctx.R0 + ctx.R7;
                            Memory.Write8(ctx.R3, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506753796u);
                        // Code 0x1E adds the byte at 0x810AC64 to record+0x3B, using the address
                        // kept in R4.
                        ctx.Z = ctx.R0 == 0x1Eu;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(1, 2, 1, 2, 1);
                            ctx.R0 = 0x810AC64u;
                            ctx.R0 = Memory.Read8(ctx.R0, 411048064u);
                            ctx.R2 = Memory.Read8(ctx.R4, 1881174048u);
                            ctx.R0 = ctx.R0 + ctx.R2;
                            Memory.Write8(ctx.R4, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R1, 3506884870u);
                        // Code 0x22 adds the byte at 0x810AC66 to record+0x3C. The address comes
                        // from R12 because R7 and R1 are used as scratch in this branch.
                        ctx.Z = ctx.R0 == 0x22u;
                        if(!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 3 + ROMFetch(2, 2, 2, 1, 2);
                            ctx.R0 = 0x810AC66u;
                            ctx.R0 = Memory.Read8(ctx.R0, 2017425471u);
                            ctx.R7 = ctx.R12;
                            ctx.R7 = Memory.Read8(ctx.R7, 1180780129u);
                            ctx.R0 = ctx.R0 + ctx.R7;
                            ctx.R1 = ctx.R12;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                        }
                    }
                }
                // All paths rejoin here. Further copies: byte block+0x94 to record+0x54, word
                // block+0x60 to record+0x20, halfword block+0xC to record+0x3E, and word
                // block+0x40 to record+0x1C.
                Scheduler.Cycles += 9 + ROMFetch(8, 6, 7, 9, 3);
                ctx.R0 = ctx.R5 + 0x94u;
                ctx.R1 = Memory.Read8(ctx.R0, 810823764u);
                ctx.R0 = ctx.R6 + 0x54u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Loads.Word(ctx.R5 + 0x60u, 2309523880u);
                Memory.Write32(ctx.R6 + 0x20u, ctx.R0);
                ctx.R0 = Loads.Halfword(ctx.R5 + 0xCu, 2280687600u);
                ctx.R1 = 0x0u;
                Memory.Write16(ctx.R6 + 0x3Eu, (ushort)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R5 + 0x40u, 472914992u);
                Memory.Write32(ctx.R6 + 0x1Cu, ctx.R0);
                // R1 is 0 here, so bytes record+0x44 and record+0x48 are cleared. R0 is advanced
                // by 4 between the two stores. The word at block+0x8C is then copied to
                // record+0x50.
                ctx.R0 = ctx.R6 + 0x44u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = ctx.R0 + 0x4u;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = ctx.R5 + 0x8Cu;
                ctx.R0 = Loads.Word(ctx.R0, 1208698891u);
                Memory.Write32(ctx.R6 + 0x50u, ctx.R0);
                // The word at fixed address 0x203B418 is read as a pointer, and the byte at that
                // pointer + 0x65A selects how record+0x4C is filled.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 0x65Au;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3491024916u);
                ctx.Z = ctx.R0 == 0u;
                // Zero byte: record+0x4C receives the constant 3 and no call is made.
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R6 + 0x4Cu;
                    ctx.R0 = 0x3u;
                } else {
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    {uint left = ctx.R5;
                    uint right = 0x0u;
                    uint result = left + right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < left;
                    ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                    ctx.R0 = result;}
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806999Du;
                    // The same unwind rule as the first call applies: on a failed resume the
                    // method returns without running its epilogue.
                    Funcs.sub_806A4DC(ctx); if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806999Cu)) return;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R6 + 0x4Cu;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                // Both paths arrive with R1 = record+0x4C and R0 = the value, and only the low
                // byte of R0 is stored.
                Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                // R4 counts the entries written to the byte list at record+0x58, and each append
                // writes at record+0x58+R4 and then increments R4. The appends before the first
                // capacity check add at most six entries, so the list cannot exceed 12 before that
                // check.
                ctx.R4 = 0x0u;
                ctx.R7 = 0x10u;
                // Signed halfword at block+0x10. Together with the halfword at block+0xE it
                // decides whether the first list entry is 6.
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 3657488896u);
                {uint left = ctx.R0;
                uint right = 0x0u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                // A negative value gets 3 added before the arithmetic shift. The shift then rounds
                // toward zero, as a signed division by 4 does, instead of toward minus infinity.
                if(ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 0x3u;
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = 0xEu;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 1115767425u);
                // Worked example: 100 shifts to 25. For −7, the code adds 3 to get −4, and
                // shifting gives −1, matching −7/4 truncated.
                ctx.R0 = (uint)((int)ctx.R0 >> 2);
                {uint left = ctx.R1;
                uint right = ctx.R0;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                // Signed compare of block+0xE against the quarter. The entry is skipped only when
                // the first value is strictly greater. For example, 25 against 100/4 = 25 appends,
                // while 26 does not.
                if(!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                    // This is always the first entry written (index 0), and R4 becomes 1.
                    ctx.R1 = ctx.R6 + 0x58u;
                    ctx.R0 = 0x6u;
                    Memory.Write8(ctx.R1 + 0x0u, (byte)ctx.R0);
                    ctx.R4 = 0x1u;
                }
                Scheduler.Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
                // The same global pointer is reread. A nonzero byte at pointer + 0x676 appends
                // entry 0xB at the current index.
                ctx.R0 = 0x203B418u;
                ctx.R0 = Loads.Word(ctx.R0, 432019904u);
                ctx.R7 = 0x676u;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R6 + 0x58u;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = 0xBu;
                    Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1u;
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 2, 0, 1);
                // 0x9E << 1 is 0x13C, so the word at block+0x13C is the argument for
                // FixedPointToInt. The add also sets N, Z, C and V, but no flag is read before the
                // call.
                ctx.R1 = 0x9Eu;
                ctx.R1 = ctx.R1 << 1;
                {uint left = ctx.R5;
                uint right = ctx.R1;
                uint result = left + right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < left;
                ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                ctx.R0 = result;}
                ctx.R0 = Loads.Word(ctx.R0, 4246863137u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069A0Fu;
                // Only a zero result adds an entry. Any nonzero converted value leaves the list
                // unchanged here.
                Funcs.FixedPointToInt(ctx); if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069A0Eu)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0u;
                if(!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // On a zero result, byte block+7 (the same byte copied to record+0x38) chooses
                    // the entry: 0x3B when it is zero, and 0x13 otherwise.
                    ctx.R0 = Memory.Read8(ctx.R5 + 0x7u, 3490304009u);
                    ctx.Z = ctx.R0 == 0u;
                    if(ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x3Bu;
                    } else {
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x13u;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Both choices share this single store and increment, with R0 already pointing
                    // at the next slot.
                    Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1u;
                }
                Scheduler.Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                // The block pointer is read again from entity+0x70 through R8 rather than taken
                // from R5. R2 then holds block+0x104 (0x82 << 1) for the next two tests.
                ctx.R2 = ctx.R8;
                ctx.R0 = Loads.Word(ctx.R2 + 0x70u, 8323199u);
                ctx.R7 = 0x82u;
                ctx.R7 = ctx.R7 << 1;
                ctx.R2 = ctx.R0 + ctx.R7;
                ctx.R0 = Loads.Word(ctx.R2, 3708148997u);
                {uint left = ctx.R0;
                uint right = 0x1u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                // The word at block+0x104 appends 0x1B only when it is signed greater than 1. The
                // values 1, 0 and any negative value skip it.
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R6 + 0x58u;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = 0x1Bu;
                    Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1u;
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The same word is reread. It appends 0x28 when it is signed less than or equal to
                // 0, so a given value adds at most one of 0x1B and 0x28.
                ctx.R0 = Loads.Word(ctx.R2, 3691371525u);
                {uint left = ctx.R0;
                uint right = 0x0u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                if(!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R6 + 0x58u;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = 0x28u;
                    Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1u;
                }
                // addLowStatIcon stops the chain at the first true test, and the remaining reads
                // are skipped. The flag alone decides whether entry 0x37 is appended once.
                bool addLowStatIcon = false;
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // Four words at block+0x2C, 0x30, 0x34 and 0x38 are each tested for signed ≤ 0xFF.
                // For example, 256 fails, while 255 or any negative value sets the flag.
                ctx.R0 = Loads.Word(ctx.R5 + 0x2Cu, 3709918496u);
                {uint left = ctx.R0;
                uint right = 0xFFu;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    addLowStatIcon = true;
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 0x30u, 3709721885u);
                    {uint left = ctx.R0;
                    uint right = 0xFFu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 0x34u, 3709525274u);
                    {uint left = ctx.R0;
                    uint right = 0xFFu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5 + 0x38u, 3709328663u);
                    {uint left = ctx.R0;
                    uint right = 0xFFu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0x1Cu;
                    // Next come six signed halfwords at block+0x1C through block+0x26, step 2,
                    // each tested for ≤ 9. The test is signed, so a negative halfword also sets
                    // the flag.
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3709066515u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 0x1Eu;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3708804367u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R7 = 0x20u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 3708542219u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0x22u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 3708280071u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R2 = 0x24u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 3708017923u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        addLowStatIcon = true;
                    }
                }
                if(!addLowStatIcon) {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    ctx.R7 = 0x26u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R7, 3691371525u);
                    {uint left = ctx.R0;
                    uint right = 0x9u;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    // The last test has its branches swapped but checks the same condition: a
                    // value of 9 or less sets the flag, and only a value above 9 leaves it false.
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        addLowStatIcon = true;
                    }
                }
                // Entry 0x37 is appended at most once, no matter how many of the ten values would
                // pass.
                if(addLowStatIcon) {
                    Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                    ctx.R0 = ctx.R6 + 0x58u;
                    ctx.R0 = ctx.R0 + ctx.R4;
                    ctx.R1 = 0x37u;
                    Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                    ctx.R4 = ctx.R4 + 0x1u;
                }
                // From here on every append first checks R4: a signed "greater than 11" skips it.
                // The last writable index is therefore 11 (record+0x63). For example, R4 = 11
                // gives 11 − 11 = 0, which sets Z, so the entry is written and R4 becomes 12.
                // After that, every later append is skipped.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xA8u;
                // A nonzero byte at block+0xA8 is appended as its own value, unchanged.
                ctx.R1 = Memory.Read8(ctx.R0, 3490107398u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // The following twelve blocks follow one pattern: a nonzero byte at a fixed block
                // offset is appended as byte + a constant. The pairs are 0xAC:+6, 0xB0:+0xB,
                // 0xBC:+0x13, 0xC0:+0x1B, 0xC4:+0x28, 0xC8:+0x37, 0xD0:+0x3B, 0xDC:+0x3E,
                // 0xE0:+0x43, 0xE4:+0x46, 0xE8:+0x4A, 0xEC:+0x4E.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xACu;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        // Worked example: a byte of 3 at block+0xAC is stored as 9. The sum is cut
                        // to 8 bits, so a byte of 0xFD would be stored as 3.
                        ctx.R1 = ctx.R1 + 0x6u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xB0u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0xBu;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xBCu;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x13u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xC0u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x1Bu;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xC4u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x28u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xC8u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x37u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xD0u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x3Bu;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xDCu;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x3Eu;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xE0u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x43u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xE4u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x46u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xE8u;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x4Au;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xECu;
                ctx.R1 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R1 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = ctx.R1 + 0x4Eu;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // From here on the entries are fixed codes rather than byte sums: a nonzero byte
                // at block+0x112 (0x89 << 1) appends 0x50.
                Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = 0x89u;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R5 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x50u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // A nonzero byte at block+0xF0 appends 0x51, at block+0xF1 appends 0x52, and at
                // block+0xF4 appends 0x53.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xF0u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x51u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xF1u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x52u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xF4u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x53u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // A nonzero byte at block+0xF5 appends 0x54. The C flag set by this compare is not
                // read before it is overwritten.
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xF5u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                {uint left = ctx.R0;
                uint right = 0x0u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x54u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        {uint left = ctx.R4;
                        uint right = 0x1u;
                        uint result = left + right;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R4 = result;}
                    }
                }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // ShouldMonsterRunAway receives the entity in R0, not the block pointer.
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069C95u;
                Funcs.ShouldMonsterRunAway(ctx); if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069C94u)) return;
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low 8 bits of the result for the zero test.
                // For example, a return of 0x100 counts as zero and appends nothing, while any
                // nonzero low byte appends 0x55.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x55u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                // A nonzero byte at block+0xFD appends 0x56.
                ctx.R0 = ctx.R5 + 0xFDu;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                {uint left = ctx.R0;
                uint right = 0x0u;
                uint result = left - right;
                ctx.Z = result == 0;
                ctx.C = left >= right;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x56u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        {uint left = ctx.R4;
                        uint right = 0x1u;
                        uint result = left + right;
                        ctx.C = result < left;
                        ctx.V = (int)((left ^ result) & (right ^ result)) < 0;
                        ctx.R4 = result;}
                    }
                }
                Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                // sub_8070828 is called with R0 = the entity and R1 = 0. N and Z are set to fixed
                // values before the call.
                ctx.R0 = ctx.R8;
                ctx.N = false;
                ctx.Z = true;
                ctx.R1 = 0x0u;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8069CCDu;
                Funcs.sub_8070828(ctx); if(Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8069CCCu)) return;
                Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                {uint left = ctx.R0;
                uint right = 0x1u;
                uint result = left - right;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                // A signed result greater than 1 appends 0x57. The values 1, 0 and negative
                // results do not.
                if(ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x57u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // iconListFull marks that the list was already at 12 entries when the last code,
                // 0x58 for a nonzero byte at block+0xF2, was refused. It then skips the zero
                // padding.
                bool iconListFull = false;
                Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R5 + 0xF2u;
                ctx.R0 = Memory.Read8(ctx.R0, 3490172935u);
                ctx.Z = ctx.R0 == 0u;
                if(ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        iconListFull = true;
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 1, 1, 0, 0);
                        ctx.R0 = ctx.R6 + 0x58u;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        ctx.R1 = 0x58u;
                        Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R1);
                        ctx.R4 = ctx.R4 + 0x1u;
                    }
                }
                // When the block+0xF2 byte is zero, the capacity check is made again here, so the
                // padding is skipped whenever R4 is already above 11, whichever path led here.
                if(!iconListFull) {
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    {uint left = ctx.R4;
                    uint right = 0xBu;
                    uint result = left - right;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ result)) < 0;}
                    if(!ctx.Z && ctx.N == ctx.V) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R1 = ctx.R6 + 0x58u;
                        ctx.R2 = 0x0u;
                        // The loop writes zero at the current index before testing, so it is
                        // entered only with R4 ≤ 11 and it stops at R4 = 12. For example, with 3
                        // entries it clears indexes 3 through 11, which is nine bytes.
                        while(true) {
                            // Events are checked on each padding iteration, just as in the copy
                            // loop near the top.
                            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
                            if(Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = ctx.R1 + ctx.R4;
                            Memory.Write8(ctx.R0 + 0x0u, (byte)ctx.R2);
                            ctx.R4 = ctx.R4 + 0x1u;
                            {uint left = ctx.R4;
                            uint right = 0xBu;
                            uint result = left - right;
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = left >= right;
                            ctx.V = (int)((left ^ right) & (left ^ result)) < 0;
                            if(!ctx.Z && ctx.N == ctx.V) break;}
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                }
                Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
                // The saved R8 is popped first, through R3, because it was pushed last. This
                // undoes the extra 4-byte push from the prologue.
                ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
                ctx.R13 = ctx.R13 + 0x4u;
                ctx.R8 = ctx.R3;
                // R4–R7 are restored from the four words that follow, and their sequential reads
                // earn the same SequentialSaving credit as the prologue stores.
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 + 0x4u, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 + 0x8u, 1191200512u);
                ctx.R7 = Memory.Read32(ctx.R13 + 0xCu, 1191200512u);
                Scheduler.Cycles -= SequentialSaving(ctx.R13, 4);
                ctx.R13 = ctx.R13 + 0x10u;
                // The saved return address is popped into R0, not R14. It is then checked against
                // the entry value instead of being trusted.
                ctx.R0 = Memory.Read32(ctx.R13, 3039868208u);
                ctx.R13 = ctx.R13 + 0x4u;
                uint returnTarget = ctx.R0;
                // JumpCycles receives the target and whether its bit 0 is set. The cost is charged
                // before the target is checked.
                Scheduler.Cycles += JumpCycles(returnTarget, (returnTarget & 1u) != 0u);
                // A match with the entry R14 (bit 0 ignored) ends the method with an ordinary C#
                // return to the caller.
                if((returnTarget & 0xFFFFFFFEu) != ctx_r14_saved_thunk) {
                    // A mismatched target from 0x8069846 through 0x8069D17 throws JumpError. That
                    // span holds every resume address used by the calls in this method, and
                    // 0x8069D16 is passed as the failing location.
                    if((returnTarget & 0xFFFFFFFEu) - 0x8069846u < 1234u) {
                        throw Recomp.JumpError("SetMonSummaryInfoFromEntity", 0x8069D16u, returnTarget);
                    }
                    // Any other mismatched target is handed to Recomp.IndirectJump with the
                    // current ctx, so control continues at the popped address rather than
                    // returning to the C# caller.
                    Recomp.IndirectJump(ctx, returnTarget);
                }
            }
        }
    }
}
