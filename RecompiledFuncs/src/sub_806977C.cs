/*
 * Emulates a guest routine that works out a 16-bit x,y pair from the structure whose address
 * arrives in R0, then checks that position with GetTile and sub_80705F0, passing registers and the
 * stack through the shared ctx and charging every block to AGBModern.Scheduler.Cycles. The x,y
 * pair is the structure's halfwords at +4 and +6, each plus an offset from a 4-byte-per-entry
 * table picked by the byte at (word at R0+112)+70. The pair is kept in one local stack word, and
 * R1 points at that word for sub_80705F0. Only when sub_80705F0 returns a zero low byte does a
 * second round run, with each offset doubled. The routine returns in R0 either the word at (second
 * GetTile result)+16, when that word is nonzero and points at the value 1, or 0.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_806977C(LibRecomp.RecompContext ctx) {
                // Return address with the Thumb bit cleared, compared against the popped address
                // at exit to decide between a plain C# return and an indirect jump.
                uint link = ctx.R14 & ~1U;
                AGBModern.Scheduler.Cycles += 12 + LibRecomp.CPUTiming.ROMFetch(15, 6, 10, 5, 7);
                // Pending scheduler events run before any guest work once the cycle count reaches
                // NextEvent.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
                uint sp = ctx.R13;
                // Push of R4-R7 and R14: five words stored upward from SP-20, lowest register at
                // the lowest address.
                uint ea = sp - 20;
                AGBModern.Memory.Write32(ea + 0, ctx.R4);
                AGBModern.Memory.Write32(ea + 4, ctx.R5);
                AGBModern.Memory.Write32(ea + 8, ctx.R6);
                AGBModern.Memory.Write32(ea + 12, ctx.R7);
                AGBModern.Memory.Write32(ea + 16, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ea, 5);
                ctx.R13 = sp - 20;
                // Reserves one extra word at [SP] for the packed x,y pair; the epilogue drops it
                // before popping.
                ctx.R13 -= 4;
                // R4 keeps the structure pointer across both calls, because each callee may
                // overwrite R0-R3.
                ctx.R4 = ctx.R0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112, 470096901u);
                // Base of the offset table; an index byte i selects the entry at base + i*4, whose
                // halfword at +0 is the x offset and at +2 the y offset. For example, i = 3 reads
                // halfwords at base+12 and base+14.
                ctx.R7 = 135218248;
                ctx.R5 = ctx.R0;
                ctx.R5 = ctx.R5 + 70;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 432019904u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0, 406853696u);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 67109888u);
                ctx.R0 = ctx.R0 + ctx.R1;
                // Shifting left then right by 16 keeps only the low 16 bits, so 0xFFFF + 0x0002
                // gives 0x0001.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = ctx.R0 >> 16;
                ctx.R1 = 4294901760u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13, 1124221698u);
                // Mask 0xFFFF0000 keeps the old high half of the local word, so only bits 0-15 are
                // replaced by x.
                ctx.R2 = ctx.R2 & ctx.R1;
                ctx.R2 = ctx.R2 | ctx.R0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R2);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 432019904u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R0 + 2, 406853696u);
                ctx.R1 = LibRecomp.Loads.Halfword(ctx.R4 + 6, 67109888u);
                { uint x = ctx.R0; uint y = ctx.R1; uint r = x + y; ctx.V = (int)((x ^ r) & (y ^ r)) < 0; ctx.R0 = r; }
                // Shifting y left by 16 drops any carry past bit 15 and moves y into bits 16-31
                // above x.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = 65535;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                AGBModern.Memory.Write32(ctx.R13, ctx.R1);
                ctx.R0 = ctx.R13;
                ctx.R2 = 0;
                // GetTile receives x sign-extended from the low half in R0 and y in R1; the
                // arithmetic shift on the following line sign-extends the high half, so 0xFFFE
                // becomes 0xFFFFFFFE, which is -2.
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 4158650335u);
                { uint r = (uint)((int)ctx.R1 >> 16); ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = (ctx.R1 & 0x00008000) != 0; ctx.R1 = r; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set so the callee returns to the next block; after the call, if an unwind
                // is in progress and cannot resume here, the routine returns at once.
                ctx.R14 = 134649799U;
                Funcs.GetTile(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080697C6u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R6 keeps the address of the local pair so the second round can write y at R6+2.
                ctx.R6 = ctx.R13;
                { uint x = ctx.R4; uint y = 0; uint r = x + y; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < x; ctx.V = (int)((x ^ r) & (y ^ r)) < 0; ctx.R0 = r; }
                ctx.R1 = ctx.R13;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134649809U;
                // sub_80705F0 receives the structure pointer in R0 and the address of the local
                // x,y pair in R1.
                Funcs.sub_80705F0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x080697D0u)) { return; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result matters; shifting it to bits 24-31 makes Z mean
                // that byte is zero.
                ctx.R0 = ctx.R0 << 24;
                { uint x = ctx.R0; uint y = 0; uint r = x - y; ctx.Z = r == 0u; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ r)) < 0; }
                bool matched = false;
                // A nonzero low byte skips the second round and leaves matched false, so the
                // routine returns 0.
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 8 + LibRecomp.CPUTiming.ROMFetch(6, 2, 10, 1, 7);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 432019904u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R1 = 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 2292353186u);
                    // Second round: each table offset is read signed and doubled, so an offset of
                    // -2 becomes -4 before the structure's halfword is added.
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = LibRecomp.Loads.Halfword(ctx.R4 + 4, 1181304425u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R1 = ctx.R13;
                    // Here the halves are stored as separate halfwords at [SP] and [SP+2] rather
                    // than merged into one word.
                    AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R5, 432019904u);
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R0 = ctx.R0 + ctx.R7;
                    ctx.R1 = 2;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 2296547554u);
                    ctx.R0 = ctx.R0 << 1;
                    ctx.R2 = LibRecomp.Loads.Halfword(ctx.R4 + 6, 2154856560u);
                    { uint x = ctx.R0; uint y = ctx.R2; uint r = x + y; ctx.C = r < x; ctx.V = (int)((x ^ r) & (y ^ r)) < 0; ctx.R0 = r; }
                    AGBModern.Memory.Write16(ctx.R6 + 2, (ushort)ctx.R0);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = 0;
                    ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 1588682417u);
                    ctx.R2 = 2;
                    { uint r = ctx.R2; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R2 = r; }
                    ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R6 + ctx.R2, 4272029345u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649867U;
                    Funcs.GetTile(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0806980Au)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // R5 now holds GetTile's result; the table-index pointer it held before is no
                    // longer needed.
                    ctx.R5 = ctx.R0;
                    { uint x = ctx.R4; uint y = 0; uint r = x + y; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < x; ctx.V = (int)((x ^ r) & (y ^ r)) < 0; ctx.R0 = r; }
                    ctx.R1 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134649877U;
                    // The check repeats on the doubled position with the same two arguments as the
                    // first call.
                    Funcs.sub_80705F0(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x08069814u)) { return; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    { uint x = ctx.R0; uint y = 0; uint r = x - y; ctx.Z = r == 0u; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ r)) < 0; }
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // The word at offset 16 of GetTile's result is treated as a pointer; zero
                        // means nothing to return.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R5 + 16, 3490435083u);
                        { uint x = ctx.R1; uint y = 0; uint r = x - y; ctx.Z = r == 0u; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ r)) < 0; }
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The pointer is returned only when the word it points at equals
                            // exactly 1.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3507015944u);
                            { uint x = ctx.R0; uint y = 1; uint r = x - y; ctx.Z = r == 0u; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ r)) < 0; }
                            if (!ctx.Z) {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                { uint x = ctx.R1; uint y = 0; uint r = x + y; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.C = r < x; ctx.V = (int)((x ^ r) & (y ^ r)) < 0; ctx.R0 = r; }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                matched = true;
                            }
                        }
                    }
                }
                // All paths that fail a check reach this point and return 0 in R0.
                if (!matched) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    { uint r = 0; ctx.N = (int)r < 0; ctx.Z = r == 0u; ctx.R0 = r; }
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the local word, then pops R4-R7 in the same order they were pushed.
                ctx.R13 = ctx.R13 + 4;
                uint sp_3 = ctx.R13;
                uint ea_1 = sp_3;
                ctx.R4 = AGBModern.Memory.Read32(ea_1 + 0, 1191724808u);
                ctx.R5 = AGBModern.Memory.Read32(ea_1 + 4, 1191724808u);
                ctx.R6 = AGBModern.Memory.Read32(ea_1 + 8, 1191724808u);
                ctx.R7 = AGBModern.Memory.Read32(ea_1 + 12, 1191724808u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ea_1, 4);
                ctx.R13 = sp_3 + 16;
                uint sp_4 = ctx.R13;
                // The saved R14 is popped into R1 rather than PC, so the exit jump is decided
                // below.
                ctx.R1 = AGBModern.Memory.Read32(sp_4, 0u);
                ctx.R13 = sp_4 + 4;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0u);
                // A popped address equal to the entry link is a normal return to the C# caller;
                // any other address leaves through IndirectJump.
                if ((ctx.R1 & ~1u) != link) {
                    // A target inside this routine's own 196-byte span cannot be dispatched from
                    // here and raises JumpError.
                    if ((ctx.R1 & ~1U) - 0x0806977EU < 196U) { throw LibRecomp.Recomp.JumpError("sub_806977C", 0x08069840U, ctx.R1); }
                    LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
        }
    }
}
