/*
 * Runs three routines on a CPU model whose registers and N/Z/C/V flags live in RecompContext,
 * adding each step's cost to Scheduler.Cycles and handling due events once the count reaches
 * Scheduler.NextEvent. sub_803A5A0 reads a value from the structure whose address is stored at
 * 33797104. For values 0 to 5 it jumps through a word table at 134456772 to one of several call
 * sequences, and for larger values it does nothing. Those sequences and the two helpers,
 * sub_803A6F0 and sub_803A690, read and write fields of that same structure. Each routine pushes
 * its return address and checks for unwinding after every call. On exit it returns normally only
 * when the popped address matches the caller's R14; otherwise it raises JumpError for targets
 * inside a fixed range or hands the target to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// The frame is 16 bytes: the saved R14 at the top and 12 reserved bytes below it. [sp]
            /// and [sp+4] carry the stacked arguments for sub_8012D60, and [sp+8] is the output
            /// buffer shared by ItemIdToItem and InitItemDescriptionWindow.
            /// </summary>
            public static void sub_803A5A0(RecompContext ctx) {
                // Bit 0 of R14 only marks the instruction set, so it is cleared here and again on
                // the popped address before the two are compared at exit; e.g. an R14 of 134456809
                // is stored as 134456808.
                uint savedCaller = ctx.R14 & 0xFFFFFFFEu;
                // The entry cost is charged first, then any due event is handled before the
                // routine changes a register or memory.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R14, then lowers R13 by 12 more; the epilogue undoes these in reverse
                // order, adding 12 back before it pops the return address.
                uint _sp = ctx.R13;
                Memory.Write32(_sp - 4u, ctx.R14);
                ctx.R13 = _sp - 4u;
                ctx.R13 -= 12u;
                ctx.R1 = 33797104u;
                ctx.R0 = Loads.Word(ctx.R1, 470424586u);
                ctx.R0 = Loads.Word(ctx.R0, 671426565u);
                // R2 keeps 33797104 because R1 is overwritten at the table lookup; two of the
                // cases below load the structure pointer through R2.
                ctx.R2 = ctx.R1;
                {
                    // Unsigned compare of R0 with 5: C is set when R0 >= 5, and Z when it equals
                    // 5.
                    uint _result = ctx.R0 - 5u;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = ctx.R0 >= 5u;
                    ctx.V = (int)((ctx.R0 ^ 5u) & (ctx.R0 ^ _result)) < 0;
                }
                // C && !Z means R0 > 5 unsigned, which skips the dispatch. For example, R0 = 7
                // skips it, while R0 = 5 or R0 = 0 reaches the table. Values with the top bit set
                // read as large unsigned numbers and also skip.
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Scales the value to a word offset into the table at 134456772; e.g. R0 = 3
                    // gives 12, so the entry is read from 134456784.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134456772u;
                    {
                        uint _a = ctx.R0;
                        uint _b = ctx.R1;
                        uint _result = _a + _b;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0u;
                        ctx.C = _result < _a;
                        ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded entry is matched as a code address with bit 0 cleared, and only
                    // the six listed targets are accepted. Any other value throws the exception
                    // built by Recomp.SwitchError, which is given the loaded value.
                    switch (ctx.R0 & 0xFFFFFFFEu) {
                        case 134456796u: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            // Calls sub_801C8C4 with R0 = 2, R1 = 3, R2 = 0 and R3 = 10; the N and
                            // Z updates reproduce the flag effect of the move into R3.
                            ctx.R0 = 2u;
                            ctx.R1 = 3u;
                            ctx.R2 = 0u;
                            ctx.R3 = 10u;
                            ctx.N = (int)ctx.R3 < 0;
                            ctx.Z = ctx.R3 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Every call follows this pattern: R14 gets the resume address with
                            // bit 0 set. If an unwind is in progress afterwards and cannot resume
                            // at the same address with bit 0 cleared (here 134456808), the routine
                            // returns at once without running its epilogue.
                            ctx.R14 = 134456809u;
                            Funcs.sub_801C8C4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456808u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134456810u: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // Calls sub_801CB5C with R0 = 1; R1 and R2 still hold the table base
                            // and 33797104 from before the dispatch.
                            ctx.R0 = 1u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456817u;
                            Funcs.sub_801CB5C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456816u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134456818u: {
                            // Calls sub_801CCD8, then sub_803A6F0, which fills fields +8 to +32 of
                            // the structure. It then passes parts of that same block to
                            // sub_8012D60.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456823u;
                            Funcs.sub_801CCD8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456822u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456827u;
                            Funcs.sub_803A6F0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456826u)) {
                                return;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
                            // Reloads the structure pointer; R0 becomes pointer + 76, and R1
                            // becomes pointer + 12, the start of the block sub_803A6F0 just wrote.
                            ctx.R0 = 33797104u;
                            ctx.R2 = Loads.Word(ctx.R0, 810299468u);
                            ctx.R0 = ctx.R2;
                            ctx.R0 += 76u;
                            ctx.R1 = ctx.R2;
                            {
                                uint _a = ctx.R1;
                                uint _b = 12u;
                                uint _result = _a + _b;
                                ctx.C = _result < _a;
                                ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                                ctx.R1 = _result;
                            }
                            // The word at pointer + 8, which sub_803A6F0 sets to 2 or 3, goes into
                            // [sp] and the constant 2 into [sp+4]. These are the two stack slots
                            // sub_8012D60 receives beyond R0 to R3, with R2 = R3 = 0.
                            ctx.R2 = Loads.Word(ctx.R2 + 8u, 570565122u);
                            Memory.Write32(ctx.R13, ctx.R2);
                            ctx.R2 = 2u;
                            Memory.Write32(ctx.R13 + 4u, ctx.R2);
                            ctx.R2 = 0u;
                            ctx.R3 = 0u;
                            ctx.N = (int)ctx.R3 < 0;
                            ctx.Z = ctx.R3 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456855u;
                            Funcs.sub_8012D60(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456854u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134456860u: {
                            // Initialises fields +156 to +188 of the structure, hands pointer +
                            // 156 to sub_8013AA0, then calls sub_803A690. R2 still holds 33797104
                            // from before the dispatch.
                            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(17, 8, 10, 4, 4);
                            ctx.R3 = Loads.Word(ctx.R2, 833368492u);
                            ctx.R1 = ctx.R3;
                            ctx.R1 += 172u;
                            // Stores 3 at +172, 0 at +164 and 999 at +168; R1 steps down 8 and
                            // then up 4 between the stores.
                            ctx.R0 = 3u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R1 -= 8u;
                            ctx.R0 = 0u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R1 += 4u;
                            ctx.R0 = 999u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R2 = ctx.R3;
                            ctx.R2 += 160u;
                            // Reads a halfword from a table reached through the word at 33797216.
                            // The byte at structure + 4 is doubled and 80 is added, so a byte of 3
                            // selects the halfword at table + 86. That halfword is stored as a
                            // full word at +160, which R2 points to.
                            ctx.R0 = 33797216u;
                            ctx.R1 = Loads.Word(ctx.R0, 4194368u);
                            ctx.R0 = Memory.Read8(ctx.R3 + 4u, 827339088u);
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 += 80u;
                            ctx.R1 += ctx.R0;
                            ctx.R0 = Loads.Halfword(ctx.R1, 471407641u);
                            Memory.Write32(ctx.R2, ctx.R0);
                            // Stores 1 at +176, the address pointer + 240 at +180, 44 at +184 and
                            // 18 at +188. sub_803A690 reads +176 back through the same pointer.
                            ctx.R1 = ctx.R3;
                            ctx.R1 += 176u;
                            ctx.R0 = 1u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R1 += 4u;
                            ctx.R0 = ctx.R3;
                            ctx.R0 += 240u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R1 += 4u;
                            ctx.R0 = 44u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            ctx.R1 += 4u;
                            ctx.R0 = 18u;
                            Memory.Write32(ctx.R1, ctx.R0);
                            // R0 = pointer + 156 for sub_8013AA0; sub_803A690 later passes the
                            // same address to sub_8013C68.
                            ctx.R0 = ctx.R3;
                            {
                                uint _a = ctx.R0;
                                uint _b = 156u;
                                uint _result = _a + _b;
                                ctx.N = (int)_result < 0;
                                ctx.Z = _result == 0u;
                                ctx.C = _result < _a;
                                ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                                ctx.R0 = _result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456939u;
                            Funcs.sub_8013AA0(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456938u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456943u;
                            Funcs.sub_803A690(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456942u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 134456952u: {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                            // Passes the byte at structure + 4 as R1, the buffer at [sp+8] as R0
                            // and R2 = 0 to ItemIdToItem. The same buffer then goes unchanged to
                            // InitItemDescriptionWindow. It lies in the 12 reserved bytes, so it
                            // is only valid until the epilogue releases them.
                            ctx.R0 = Loads.Word(ctx.R2, 2818746370u);
                            ctx.R1 = Memory.Read8(ctx.R0 + 4u, 570434048u);
                            ctx.R0 = ctx.R13 + 8u;
                            ctx.R2 = 0u;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456965u;
                            Funcs.ItemIdToItem(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456964u)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R13 + 8u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134456971u;
                            Funcs.InitItemDescriptionWindow(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456970u)) {
                                return;
                            }
                            break;
                        }
                        // This target is also the resume point after InitItemDescriptionWindow, so
                        // a table entry equal to it goes straight to the epilogue.
                        case 134456970u:
                            break;
                        default:
                            throw Recomp.SwitchError("sub_803A5A0", 134456760u, ctx.R0);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Releases the 12-byte area, then pops the saved return address into R0 rather
                // than into the program counter.
                ctx.R13 += 12u;
                uint _spp = ctx.R13;
                ctx.R0 = Memory.Read32(_spp, 3037771024u);
                ctx.R13 = _spp + 4u;
                // JumpCycles receives the target and whether its bit 0 is set.
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A popped address equal to the caller's R14, with bit 0 ignored, is the normal
                // case and returns to the C# caller.
                if ((ctx.R0 & 0xFFFFFFFEu) == savedCaller) {
                    return;
                }
                // The subtraction is unsigned, so targets below 134456738 wrap to large values.
                // Only targets from 134456738 up to 134456975 throw JumpError; e.g. 134456800
                // gives 62 < 238. Any other target goes to Recomp.IndirectJump.
                if ((ctx.R0 & 0xFFFFFFFEu) - 134456738u < 238u) {
                    throw Recomp.JumpError("sub_803A5A0", 134456974u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
            /// <summary>
            /// Makes a fixed series of calls using the structure reached through 33797104. The word
            /// at +176 goes to CallPrepareTextbox_8008C54, sub_80073B8, PrintStringOnWindow (as R3)
            /// and sub_80073E0, and +156 goes to sub_8013C68. It ends with sub_801CCD8 and with +76
            /// passed to sub_8012EA4. R4 holds 33797104 and is reloaded from after each call,
            /// relying on the callees to leave it intact; R4 itself is saved at entry and restored
            /// at exit.
            /// </summary>
            public static void sub_803A690(RecompContext ctx) {
                uint savedCaller = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 4, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes R4 and R14 as one 8-byte block with R4 at the lower address. The
                    // cycles SequentialSaving reports for the two stores are subtracted, and the
                    // pops at the end read the words back in this order.
                    uint _spv = ctx.R13;
                    uint _sp = _spv - 8u;
                    Memory.Write32(_sp, ctx.R4);
                    Memory.Write32(_sp + 4u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _spv - 8u;
                }
                // Reserves one word at [sp] for the stacked argument of PrintStringOnWindow.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R4 = 33797104u;
                // R0 = the word at structure + 176, which sub_803A5A0 sets to 1 before calling
                // here. The load is repeated before each call that needs it instead of being kept
                // in a register across calls.
                ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
                {
                    uint _a = ctx.R0;
                    uint _b = 176u;
                    uint _result = _a + _b;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4208655066u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134456993u;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134456992u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
                {
                    uint _a = ctx.R0;
                    uint _b = 176u;
                    uint _result = _a + _b;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4270325383u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457003u;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457002u)) {
                    return;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 1, 2);
                // PrintStringOnWindow receives R0 = 4, R1 = 0, R2 = 135167612, R3 = the word at
                // +176, and 0 in the stacked slot. sub_803A6F0 stores the same constant 135167612
                // at structure + 12.
                ctx.R2 = 135167612u;
                ctx.R0 = Loads.Word(ctx.R4, 1745053699u);
                {
                    uint _a = ctx.R0;
                    uint _b = 176u;
                    uint _result = _a + _b;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R3 = Loads.Word(ctx.R0, 2415955968u);
                ctx.R0 = 0u;
                Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 4u;
                ctx.R1 = 0u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457023u;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457022u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R0 = structure + 156, the address sub_803A5A0 passes to sub_8013AA0 before
                // calling here.
                ctx.R0 = Loads.Word(ctx.R4, 4158257113u);
                {
                    uint _a = ctx.R0;
                    uint _b = 156u;
                    uint _result = _a + _b;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457031u;
                Funcs.sub_8013C68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457030u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 3, 0, 2);
                ctx.R0 = Loads.Word(ctx.R4, 1744857088u);
                {
                    uint _a = ctx.R0;
                    uint _b = 176u;
                    uint _result = _a + _b;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0u;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R0 = Loads.Word(ctx.R0, 4270390920u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457041u;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457040u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457045u;
                Funcs.sub_801CCD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457044u)) {
                    return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R0 = structure + 76 and R1 = 0 for sub_8012EA4; sub_803A5A0 passes the same +76
                // address to sub_8012D60.
                ctx.R0 = Loads.Word(ctx.R4, 553656576u);
                {
                    uint _a = ctx.R0;
                    uint _b = 76u;
                    uint _result = _a + _b;
                    ctx.C = _result < _a;
                    ctx.V = (int)((_a ^ _result) & (_b ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = 0u;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457055u;
                Funcs.sub_8012EA4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457054u)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drops the argument slot, pops R4, then pops the return address into R0.
                ctx.R13 += 4u;
                uint _spp = ctx.R13;
                ctx.R4 = Memory.Read32(_spp, 1191200512u);
                ctx.R13 = _spp + 4u;
                uint _sppx = ctx.R13;
                ctx.R0 = Memory.Read32(_sppx, 0u);
                ctx.R13 = _sppx + 4u;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & 0xFFFFFFFEu) == savedCaller) {
                    return;
                }
                // The guarded range here is 134456978 to 134457071; any target outside it goes to
                // Recomp.IndirectJump.
                if ((ctx.R0 & 0xFFFFFFFEu) - 134456978u < 94u) {
                    throw Recomp.JumpError("sub_803A690", 134457060u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
            /// <summary>
            /// Fills fields +8 to +32 of the structure reached through 33797104. The values at +8
            /// and +16 depend on what IsNotMoneyOrUsedTMItem returns for the byte at +4. Nothing is
            /// reserved on the stack beyond the pushed R4 and R14.
            /// </summary>
            public static void sub_803A6F0(RecompContext ctx) {
                uint savedCaller = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 4, 3, 6, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    uint _spv = ctx.R13;
                    uint _sp = _spv - 8u;
                    Memory.Write32(_sp, ctx.R4);
                    Memory.Write32(_sp + 4u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _spv - 8u;
                }
                // R4 keeps 33797104 so the structure pointer can be reloaded after the call.
                ctx.R4 = 33797104u;
                ctx.R1 = Loads.Word(ctx.R4, 1623744712u);
                ctx.R0 = 135167612u;
                // Writes 135167612 at +12, and 2 at both +16 and +8, as defaults that the branch
                // below may overwrite.
                Memory.Write32(ctx.R1 + 12u, ctx.R0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Memory.Write32(ctx.R1 + 16u, ctx.R0);
                Memory.Write32(ctx.R1 + 8u, ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R1 + 4u, 4279238415u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134457095u;
                Funcs.IsNotMoneyOrUsedTMItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134457094u)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the returned value, so Z is set
                // exactly when that byte is 0; e.g. a return of 256 counts as zero.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint _result = ctx.R0;
                    ctx.Z = _result == 0u;
                    ctx.C = true;
                    ctx.V = false;
                }
                // A nonzero low byte keeps the defaults. A zero byte replaces +16 with 0 - 1 =
                // 4294967295 (all bits set) and +8 with 3.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 1112097353u);
                    ctx.R1 = 1u;
                    {
                        uint _a = 0u;
                        uint _b = ctx.R1;
                        uint _result = _a - _b;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _result)) < 0;
                        ctx.R1 = _result;
                    }
                    Memory.Write32(ctx.R0 + 16u, ctx.R1);
                    ctx.R1 = 3u;
                    Memory.Write32(ctx.R0 + 8u, ctx.R1);
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 4, 5, 2);
                // Writes the word read from 135088496 at +20, 3 at +24, 0 at +28 and 1 at +32, on
                // both paths.
                ctx.R1 = Loads.Word(ctx.R4, 1208436743u);
                ctx.R2 = 1u;
                ctx.R0 = 135088496u;
                ctx.R0 = Loads.Word(ctx.R0, 537075715u);
                Memory.Write32(ctx.R1 + 20u, ctx.R0);
                ctx.R0 = 3u;
                Memory.Write32(ctx.R1 + 24u, ctx.R0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Memory.Write32(ctx.R1 + 28u, ctx.R0);
                Memory.Write32(ctx.R1 + 32u, ctx.R2);
                // No area was reserved, so the epilogue pops R4 directly and then the return
                // address into R0.
                uint _spr = ctx.R13;
                ctx.R4 = Memory.Read32(_spr, 1191200512u);
                ctx.R13 = _spr + 4u;
                uint _spp = ctx.R13;
                ctx.R0 = Memory.Read32(_spp, 0u);
                ctx.R13 = _spp + 4u;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & 0xFFFFFFFEu) == savedCaller) {
                    return;
                }
                // The guarded range here is 134457074 to 134457151; any target outside it goes to
                // Recomp.IndirectJump.
                if ((ctx.R0 & 0xFFFFFFFEu) - 134457074u < 78u) {
                    throw Recomp.JumpError("sub_803A6F0", 134457136u, ctx.R0);
                }
                Recomp.IndirectJump(ctx, ctx.R0);
                return;
            }
        }
    }
}
