/*
 * Three routines scan a table of 8-byte entries, with the base address in R0 and an index in R1.
 * Each tests bit 0 and bit 1 of an entry's first byte, and returns a matching index in R0, or 0
 * when the scan gives up. Each keeps the emulated CPU registers and condition flags in the
 * RecompContext and charges bus cycles to the shared Cycles counter. Each runs pending scheduler
 * events whenever Cycles reaches NextEvent. On entry each pushes callee-saved registers and R14 on
 * the emulated stack; on exit it pops them and leaves through the popped address, either as a
 * plain return or as an indirect jump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The scan runs downward from entry R1-1. An entry with bit 0 clear ends the scan with 0.
        /// An entry with bit 0 set and bit 1 clear returns its index. Entries with both bits set
        /// are counted, and the result is 0 once the count passes 7. Below index 0 the scan wraps
        /// to a second pass over entries 7 down to 1. That pass skips entries with bit 0 clear and
        /// returns 0 after entry 1.
        /// </summary>
        public static void unk_FindMoveEnabledForAIBefore8(RecompContext ctx)
        {
            // Bit 0 is the Thumb state bit. Clearing it lets the exit compare the popped address
            // with the caller's address whatever that bit holds.
            uint returnAddress = ctx.R14 &~1u;
            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 as four words below the stack pointer, lowest register at
            // the lowest address, and credits back cycles for the sequential stores. The pop at
            // label_0 reads them back in the same order.
            uint r13 = ctx.R13; uint _v0 = r13 - 16; Write32(_v0, ctx.R4); Write32(_v0 + 0x4, ctx.R5); Write32(_v0 + 0x8, ctx.R6); Write32(_v0 + 0xC, ctx.R14); Cycles -= CPUTiming.SequentialSaving(_v0, 4);
            ctx.R13 = r13 - 16;
            // R6 keeps the table base for the wrap pass, and R5 counts entries with both bits set.
            // R3 starts one entry past index R1: base 0x100 and R1 = 2 give 0x110, so the first
            // decrement lands on index 1 at 0x108.
            ctx.R6 = ctx.R0;
            ctx.R5 = 0;
            ctx.R0 = ctx.R1 << 3;
            ctx.R3 = ctx.R0 + ctx.R6;
            while (true)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R3 = ctx.R3 - 8;
                ctx.R1 = ctx.R1 - 1;
                        // Sets N and V as a compare of R1 with 0 would. N == V means R1 >= 0 as a
                        // signed value, so R1 = 0 decremented to 0xFFFFFFFF takes the wrap branch
                        // at once.
                        uint _v4 = ctx.R1; uint _v5 = 0; uint _v6 = _v4 - _v5; ctx.N = (int)_v6 < 0; ctx.V = (int)((_v4 ^ _v5) & (_v4 ^ _v6)) < 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Wrap pass: R3 holds the index, counting down from 7, and R2 points at entry
                    // 7, which is 56 bytes (7 × 8) past the base.
                    ctx.R3 = 7;
                    ctx.R4 = 1;
                    ctx.R2 = ctx.R6;
                    ctx.R2 = ctx.R2 + 56;
                    while (true)
                    {
Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R1 = Read8(ctx.R2, 0x40084008);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 & ctx.R1;
                                        uint _v7 = ctx.R0; ctx.Z = _v7 == 0;
                        if (ctx.Z == true)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // Bit 0 is set here, so this tests bit 1; only an entry with bit 1
                            // clear is a match.
                            ctx.R0 = ctx.R1 >> 1;
                            ctx.R0 = ctx.R0 & ctx.R4;
                                            uint _v10 = ctx.R0; ctx.Z = _v10 == 0;
                            if (ctx.Z != true)
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // Adding 0 with flags acts as a flag-setting move. The index in R3
                                // becomes the result in R0, and N, Z, C and V are left as that
                                // instruction leaves them.
                                uint _v13 = ctx.R3; uint _v14 = 0; uint _v15 = _v13 + _v14; ctx.N = (int)_v15 < 0; ctx.Z = _v15 == 0; ctx.C = _v15 < _v13; ctx.V = (int)((_v13 ^ _v15) & (_v14 ^ _v15)) < 0;
                                ctx.R0 = _v15;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label_0;
                            }
                        }
                        Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 - 8;
                        ctx.R3 = ctx.R3 - 1;
                        // The pass stops when R3 reaches 0 or goes below, so entry 0 is never
                        // examined here. For example, no match among entries 7 to 1 ends with R3 =
                        // 0.
                        uint _v16 = ctx.R3; uint _v17 = 0; uint _v18 = _v16 - _v17; ctx.N = (int)_v18 < 0; ctx.Z = _v18 == 0; ctx.C = _v16 >= _v17; ctx.V = (int)((_v16 ^ _v17) & (_v16 ^ _v18)) < 0;
                        if (ctx.Z == true || ctx.N != ctx.V)
                        {
                            break;
                        }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
                // Leaving the wrap pass without a match also leaves the outer loop, so the result
                // is 0.
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
            
// Forward pass: reads the first byte of the current entry, whose address R3 holds.
Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = Read8(ctx.R3, 0x1c201c20);
                ctx.R4 = 1;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                        uint _v19 = ctx.R0; uint _v20 = 0; uint _v21 = _v19 - _v20; ctx.Z = _v21 == 0; ctx.C = _v19 >= _v20; ctx.V = (int)((_v19 ^ _v20) & (_v19 ^ _v21)) < 0;
                // An entry with bit 0 clear ends the whole scan, and the code after the loop
                // returns 0.
                if (ctx.Z == true)
                {
Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R4;
                        uint _v22 = ctx.R0; ctx.Z = _v22 == 0;
                if (ctx.Z != true)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // A flag-setting move puts the current index R1 into R0 as the result.
                    uint _v25 = ctx.R1; uint _v26 = 0; uint _v27 = _v25 + _v26; ctx.N = (int)_v27 < 0; ctx.Z = _v27 == 0; ctx.C = _v27 < _v25; ctx.V = (int)((_v25 ^ _v27) & (_v26 ^ _v27)) < 0;
                    ctx.R0 = _v27;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0;
                }
            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // With both bits set, R5 counts the entry. On the eighth such entry R5 = 8 is
                // greater than 7 and the scan returns 0; otherwise it moves to the next lower
                // index.
                ctx.R5 = ctx.R5 + 1;
                        uint _v28 = ctx.R5; uint _v29 = 7; uint _v30 = _v28 - _v29; ctx.N = (int)_v30 < 0; ctx.Z = _v30 == 0; ctx.C = _v28 >= _v29; ctx.V = (int)((_v28 ^ _v29) & (_v28 ^ _v30)) < 0;
                if (ctx.Z != true && ctx.N == ctx.V)
                {
                    break;
                }
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
            // Shared no-match exit: R0 = 0, with N cleared and Z set as a flag-setting move of 0
            // leaves them.
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint _v31 = 0; ctx.N = (int)_v31 < 0; ctx.Z = _v31 == 0;
                    ctx.R0 = _v31;
        label_0:
            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Both exits meet here with the result in R0. This restores R4, R5 and R6 from the
            // three lowest saved words and raises the stack pointer past them.
            uint _v32 = ctx.R13; uint _v33 = _v32; ctx.R4 = Read32(_v33, 0x47084708); ctx.R5 = Read32(_v33 + 0x4, 0x47084708); ctx.R6 = Read32(_v33 + 0x8, 0x47084708); Cycles -= CPUTiming.SequentialSaving(_v33, 3);
            ctx.R13 = _v32 + 12;
            uint _v34 = ctx.R13;
            uint _v35 = _v34;
            // Pops the saved R14 into R1, which becomes the exit target.
            ctx.R1 = Read32(_v35, 0xB570B570);
            ctx.R13 = _v34 + 4;
    uint _target36 = ctx.R1;
    Cycles += LibRecomp.CPUTiming.JumpCycles(_target36, (_target36 & 1u) != 0);
    // A target equal to the caller's address is a plain return. Because the subtraction is
    // unsigned, only targets from 0x08092e8e up to 0x5e bytes beyond it raise JumpError; any other
    // target goes to IndirectJump.
    if ((_target36 & ~1u) != returnAddress)
    {if ((_target36 & ~1u) - 0x08092e8e < 0x5e)
{ throw Recomp.JumpError("unk_FindMoveEnabledForAIBefore8", 0x08092eea, _target36); }
Recomp.IndirectJump(ctx, _target36);
    }
        }        public static void unk_FindMoveEnabledForAIBefore8_v2(RecompContext ctx)
        {
            // Runs the same steps as unk_FindMoveEnabledForAIBefore8 on the same registers, with
            // the same results. It differs only in the address window of the exit jump guard and
            // in the last argument of the Read32 that pops the return address.
            uint returnAddress = ctx.R14 &~1u;
            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Same four-word push of R4, R5, R6 and R14, matched by the pops at label_0.
            uint r13 = ctx.R13; uint _v0 = r13 - 16; Write32(_v0, ctx.R4); Write32(_v0 + 0x4, ctx.R5); Write32(_v0 + 0x8, ctx.R6); Write32(_v0 + 0xC, ctx.R14); Cycles -= CPUTiming.SequentialSaving(_v0, 4);
            ctx.R13 = r13 - 16;
            ctx.R6 = ctx.R0;
            ctx.R5 = 0;
            ctx.R0 = ctx.R1 << 3;
            ctx.R3 = ctx.R0 + ctx.R6;
            while (true)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
                ctx.R3 = ctx.R3 - 8;
                ctx.R1 = ctx.R1 - 1;
                        uint _v4 = ctx.R1; uint _v5 = 0; uint _v6 = _v4 - _v5; ctx.N = (int)_v6 < 0; ctx.V = (int)((_v4 ^ _v5) & (_v4 ^ _v6)) < 0;
                if (ctx.N == ctx.V)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Wrap pass over entries 7 down to 1, starting 56 bytes past the base held in
                    // R6.
                    ctx.R3 = 7;
                    ctx.R4 = 1;
                    ctx.R2 = ctx.R6;
                    ctx.R2 = ctx.R2 + 56;
                    while (true)
                    {
Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                        ctx.R1 = Read8(ctx.R2, 0x40084008);
                        ctx.R0 = ctx.R4;
                        ctx.R0 = ctx.R0 & ctx.R1;
                                        uint _v7 = ctx.R0; ctx.Z = _v7 == 0;
                        if (ctx.Z == true)
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R1 >> 1;
                            ctx.R0 = ctx.R0 & ctx.R4;
                                            uint _v10 = ctx.R0; ctx.Z = _v10 == 0;
                            if (ctx.Z != true)
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                uint _v13 = ctx.R3; uint _v14 = 0; uint _v15 = _v13 + _v14; ctx.N = (int)_v15 < 0; ctx.Z = _v15 == 0; ctx.C = _v15 < _v13; ctx.V = (int)((_v13 ^ _v15) & (_v14 ^ _v15)) < 0;
                                ctx.R0 = _v15;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto label_0;
                            }
                        }
                        Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R2 = ctx.R2 - 8;
                        ctx.R3 = ctx.R3 - 1;
                        uint _v16 = ctx.R3; uint _v17 = 0; uint _v18 = _v16 - _v17; ctx.N = (int)_v18 < 0; ctx.Z = _v18 == 0; ctx.C = _v16 >= _v17; ctx.V = (int)((_v16 ^ _v17) & (_v16 ^ _v18)) < 0;
                        if (ctx.Z == true || ctx.N != ctx.V)
                        {
                            break;
                        }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
            
Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // Forward pass: bit 0 clear in this byte ends the scan with 0.
                ctx.R2 = Read8(ctx.R3, 0x1c201c20);
                ctx.R4 = 1;
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 & ctx.R2;
                        uint _v19 = ctx.R0; uint _v20 = 0; uint _v21 = _v19 - _v20; ctx.Z = _v21 == 0; ctx.C = _v19 >= _v20; ctx.V = (int)((_v19 ^ _v20) & (_v19 ^ _v21)) < 0;
                if (ctx.Z == true)
                {
Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    break;
                }
                Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R4;
                        uint _v22 = ctx.R0; ctx.Z = _v22 == 0;
                if (ctx.Z != true)
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint _v25 = ctx.R1; uint _v26 = 0; uint _v27 = _v25 + _v26; ctx.N = (int)_v27 < 0; ctx.Z = _v27 == 0; ctx.C = _v27 < _v25; ctx.V = (int)((_v25 ^ _v27) & (_v26 ^ _v27)) < 0;
                    ctx.R0 = _v27;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_0;
                }
            Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                        // The scan gives up with 0 on the eighth entry that has both bits set.
                        uint _v28 = ctx.R5; uint _v29 = 7; uint _v30 = _v28 - _v29; ctx.N = (int)_v30 < 0; ctx.Z = _v30 == 0; ctx.C = _v28 >= _v29; ctx.V = (int)((_v28 ^ _v29) & (_v28 ^ _v30)) < 0;
                if (ctx.Z != true && ctx.N == ctx.V)
                {
                    break;
                }
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        }
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint _v31 = 0; ctx.N = (int)_v31 < 0; ctx.Z = _v31 == 0;
                    ctx.R0 = _v31;
        label_0:
            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _v32 = ctx.R13; uint _v33 = _v32; ctx.R4 = Read32(_v33, 0x47084708); ctx.R5 = Read32(_v33 + 0x4, 0x47084708); ctx.R6 = Read32(_v33 + 0x8, 0x47084708); Cycles -= CPUTiming.SequentialSaving(_v33, 3);
            ctx.R13 = _v32 + 12;
            uint _v34 = ctx.R13;
            uint _v35 = _v34;
            ctx.R1 = Read32(_v35, 0xB510B510);
            ctx.R13 = _v34 + 4;
    uint _target36 = ctx.R1;
    Cycles += LibRecomp.CPUTiming.JumpCycles(_target36, (_target36 & 1u) != 0);
    // The guard window here starts at 0x08092eee and spans 0x5e bytes; a target inside it raises
    // JumpError.
    if ((_target36 & ~1u) != returnAddress)
    {if ((_target36 & ~1u) - 0x08092eee < 0x5e)
{ throw Recomp.JumpError("unk_FindMoveEnabledForAIBefore8_v2", 0x08092f4a, _target36); }
Recomp.IndirectJump(ctx, _target36);
    }
        }        public static void sub_8092F4C(RecompContext ctx)
        {
            // The scan runs from index R1 down to 1, starting at entry R1 itself rather than one
            // below. Bit 0 clear gives 0, bit 0 set with bit 1 clear returns the index, and both
            // bits set moves on. For example, R1 = 3 examines base+24, +16 and +8, and returns 0
            // if all three have both bits set.
            uint returnAddress = ctx.R14 &~1u;
            Cycles += LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // Saves only R4 and R14, because R4 is the one callee-saved register this routine
            // changes.
            uint r13 = ctx.R13; uint _v0 = r13 - 8; Write32(_v0, ctx.R4); Write32(_v0 + 0x4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(_v0, 2);
            ctx.R13 = r13 - 8;
            ctx.R2 = ctx.R0;
                    uint _v1 = ctx.R1; uint _v2 = 0; uint _v3 = _v1 - _v2; ctx.N = (int)_v3 < 0; ctx.Z = _v3 == 0; ctx.C = _v1 >= _v2; ctx.V = (int)((_v1 ^ _v2) & (_v1 ^ _v3)) < 0;
            // A count of 0, or one that is negative as a signed value, skips the scan and returns
            // 0.
            if (ctx.Z == true || ctx.N != ctx.V)
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = 1;
                ctx.R0 = ctx.R1 << 3;
                // R3 = base + 8 × R1 points at entry R1 itself, with no initial decrement.
                ctx.R3 = ctx.R0 + ctx.R2;
                while (true)
                {
Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1); if (Cycles >= NextEvent) HandleEvents(ctx);
                    ctx.R2 = Read8(ctx.R3, 0x40104010);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 & ctx.R2;
                                uint _v4 = ctx.R0; uint _v5 = 0; uint _v6 = _v4 - _v5; ctx.Z = _v6 == 0; ctx.C = _v4 >= _v5; ctx.V = (int)((_v4 ^ _v5) & (_v4 ^ _v6)) < 0;
                    // Bit 0 clear ends the scan, and the no-match exit returns 0.
                    if (ctx.Z == true)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R2 >> 1;
                    ctx.R0 = ctx.R0 & ctx.R4;
                                uint _v7 = ctx.R0; ctx.Z = _v7 == 0;
                    if (ctx.Z != true)
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // A flag-setting move returns the current index R1 in R0.
                        uint _v10 = ctx.R1; uint _v11 = 0; uint _v12 = _v10 + _v11; ctx.N = (int)_v12 < 0; ctx.Z = _v12 == 0; ctx.C = _v12 < _v10; ctx.V = (int)((_v10 ^ _v12) & (_v11 ^ _v12)) < 0;
                        ctx.R0 = _v12;
                Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto label_0;
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 - 8;
                    ctx.R1 = ctx.R1 - 1;
                            uint _v13 = ctx.R1; uint _v14 = 0; uint _v15 = _v13 - _v14; ctx.N = (int)_v15 < 0; ctx.Z = _v15 == 0; ctx.C = _v13 >= _v14; ctx.V = (int)((_v13 ^ _v14) & (_v13 ^ _v15)) < 0;
                    // The loop stops once R1 reaches 0, so entry 0 is never examined.
                    if (ctx.Z == true || ctx.N != ctx.V)
                    {
                        break;
                    }
                    Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // No-match exit: R0 = 0, with N cleared and Z set.
            Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint _v16 = 0; ctx.N = (int)_v16 < 0; ctx.Z = _v16 == 0;
                    ctx.R0 = _v16;
        label_0:
            Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Only R4 and the return address were pushed, so two single-word pops restore the
            // stack pointer to its value on entry.
            uint _v17 = ctx.R13; uint _v18 = _v17; ctx.R4 = Read32(_v18, 0x47084708);
            ctx.R13 = _v17 + 4;
            uint _v19 = ctx.R13;
            uint _v20 = _v19;
            ctx.R1 = Read32(_v20, 0xB5F0B5F0);
            ctx.R13 = _v19 + 4;
    uint _target21 = ctx.R1;
    Cycles += LibRecomp.CPUTiming.JumpCycles(_target21, (_target21 & 1u) != 0);
    // Same exit logic as above; the guard window starts at 0x08092f4e and spans 0x32 bytes.
    if ((_target21 & ~1u) != returnAddress)
    {if ((_target21 & ~1u) - 0x08092f4e < 0x32)
{ throw Recomp.JumpError("sub_8092F4C", 0x08092f7e, _target21); }
Recomp.IndirectJump(ctx, _target21);
    }
        }
    }
}
