/*
 * Runs a guest routine on the shared register context, with R0 pointing at a record that is read
 * at offsets 4 and 8. The routine first adds up byte-sized results of GetBodySize over the
 * occupied entries of a four-entry table, plus one for the record itself. If that sum exceeds 6,
 * it calls PrintColoredPokeNameToBuffer and then DisplayDungeonMessage_Async with a message word
 * chosen by the record's byte at offset 4. Otherwise it fills the first unoccupied entry through
 * PokemonToDungeonMon, marks it, and picks a message the same way, or shows none when that byte is
 * 0x47. Cycles grows as blocks run, and events are serviced at entry and at each loop head.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 to hold the record address, R13 a usable guest stack and R14 the return
        /// address. R0–R2 and the flags come back changed, while R4–R7 and R13 are restored.
        /// </summary>
        public static void sub_8068A84(RecompContext ctx)
        {
            // The return address with bit 0 cleared, kept for comparison with the popped value at
            // the end so that a normal return needs no indirect jump.
            var targetLR = ctx.R14 & 0xFFFFFFFE;
            // Each block adds its fetch cost to Cycles, and once Cycles reaches NextEvent, pending
            // events are handled before the guest code continues.
            Cycles += 1 + ROMFetch(3, 2, 1, 0, 1);
            if (Cycles >= NextEvent)
                HandleEvents( ctx);
            // Pushes R4–R7 and R14 as five words (20 bytes). The epilogue reads them back at the
            // same offsets, so both sides must stay in step.
            var temp_SP = ctx.R13;
            ctx.R13 = temp_SP - 20;
            Write32(ctx.R13, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            // The five-word store is counted as one sequential burst, so its saving is taken back
            // off Cycles.
            Cycles -= SequentialSaving(ctx.R13, 5);
            ctx.R13 = temp_SP - 20;
            // R6 keeps the record pointer for the whole routine, R4 is the running total, R5 the
            // table index and R7 the address that holds the table base pointer.
            ctx.R6 = ctx.R0;
            ctx.R4 = 0x0;
            ctx.R5 = 0x0;
            ctx.R7 = 0x0203B45C;
            // The first pass visits indices 0 to 3, because the exit test breaks only once R5
            // exceeds 3, so four entries are read.
            while(true){
                Cycles += 3 + ROMFetch(5, 1, 3, 1, 3);
                if (Cycles >= NextEvent)
                    HandleEvents( ctx);
                // An entry's address is base + 0x8DF8 + index*100. For example, index 2 gives base
                // + 200 + 0x8DF8 = base + 0x8EC0, and the second loop uses the same formula.
                ctx.R0 = 0x64;
                Cycles += Multiply(ctx.R0);
                var temp_r0 = ctx.R5 * ctx.R0;
                ctx.R0 = temp_r0;
                ctx.R1 = 0x8DF8;
                ctx.R0 = ctx.R0 + ctx.R1;
                // The base pointer is reloaded from 0x0203B45C on every pass rather than cached.
                ctx.R1 = Word(ctx.R7, 0x78117811);
                ctx.R2 = ctx.R1 + ctx.R0;
                // Only bit 0 of the entry's first byte is tested, and entries with it clear add
                // nothing to R4.
                ctx.R1 = Read8(ctx.R2, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                var temp_r0_2 = ctx.R0;
                ctx.Z = temp_r0_2 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z){
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                    ctx.R1 = 0xE;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    // Passes the signed halfword at entry+14 (R1 = 0xE) to GetBodySize.
                    ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0xF810F810);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the address after the call with bit 0 set, and TryResumeAt receives
                    // the same address without it. If unwinding cannot resume there, the method
                    // returns at once.
                    ctx.R14 = 0x08068AAD;
                    GetBodySize(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08068AAC))
                    {
                        return;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting an unsigned register left and then right by 24 keeps only the low
                    // byte, so a result of 0x1234 adds 0x34.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R0 = ctx.R0 >> 24;
                    ctx.R4 = ctx.R4 + ctx.R0;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                var temp_r5 = ctx.R5;
                var temp_r0_3 = temp_r5 - 3;
                ctx.N = (int)temp_r0_3 < 0;
                ctx.Z = temp_r0_3 == 0;
                ctx.C = temp_r5 >= 3;
                ctx.V = (int)((temp_r5 ^ 3) & (temp_r5 ^ temp_r0_3)) < 0;
                // This is a signed greater-than test: R5 = 4 breaks, while R5 = 3 still runs one
                // more pass.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
            ctx.R1 = 0x8;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            // The record's own signed halfword at offset 8 goes through GetBodySize and is added
            // the same way, so R4 ends as the entries' bytes plus the record's byte.
            ctx.R0 = SignedHalfword(ctx.R6 + ctx.R1, 0xF806F806);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08068AC1;
            GetBodySize(ctx);
            if (IsUnwinding && !TryResumeAt(0x08068AC0))
            {
                return;
            }
            Cycles += ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R4 = ctx.R4 + ctx.R0;
            var temp_r4 = ctx.R4;
            var temp_r0_4 = temp_r4 - 6;
            ctx.N = (int)temp_r0_4 < 0;
            ctx.Z = temp_r0_4 == 0;
            ctx.V = (int)((temp_r4 ^ 6) & (temp_r4 ^ temp_r0_4)) < 0;
            // A total of 6 or less (signed) goes on to the slot search. A total above 6 takes the
            // branch that shows a message and changes no entry.
            if (ctx.Z || ctx.N != ctx.V)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98;
                // Adding 0 copies R6 into R1 and clears C and V, since x + 0 can neither carry nor
                // overflow.
                var tmpU32 = ctx.R6;
                var temp_r1 = tmpU32 + 0;
                ctx.C = temp_r1 < tmpU32;
                ctx.V = (int)((tmpU32 ^ temp_r1) & (0 ^ temp_r1)) < 0;
                ctx.R1 = temp_r1;
                ctx.R2 = 0x0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08068AD5;
                PrintColoredPokeNameToBuffer(ctx);
                if (IsUnwinding && !TryResumeAt(0x08068AD4))
                {
                    return;
                }
                Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // The byte at record+4 picks the message word address: 0x4A gives 0x080FE0F4, 0x47
                // gives 0x080FE0F8 and any other value gives 0x080FE0AC. All three reach block_0.
                ctx.R0 = Read8(ctx.R6 + 4, 0xD10AD10A);
                var temp_r0_6 = ctx.R0 - 0x4A;
                ctx.Z = temp_r0_6 == 0;
                ctx.C = ctx.R0 >= 0x4A;
                ctx.V = (int)((ctx.R0 ^ 0x4A) & (ctx.R0 ^ temp_r0_6)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080FE0F4;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_0;
                }
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                var temp_r0_5 = ctx.R0 - 0x47;
                ctx.Z = temp_r0_5 == 0;
                ctx.C = ctx.R0 >= 0x47;
                ctx.V = (int)((ctx.R0 ^ 0x47) & (ctx.R0 ^ temp_r0_5)) < 0;
                if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080FE0F8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_0;
                }
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080FE0AC;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_0;
            }
            // The second pass searches indices 0 to 3 for the first entry whose bit 0 is clear. R2
            // holds the base-pointer address and is overwritten only on the path that never
            // returns to the loop.
            Cycles += 1 + ROMFetch(2, 1, 0, 0, 1);
            ctx.R5 = 0x0;
            ctx.R2 = 0x0203B45C;
            while(true){
                Cycles += 3 + ROMFetch(5, 1, 3, 1, 3);
                if (Cycles >= NextEvent)
                    HandleEvents( ctx);
                ctx.R0 = 0x64;
                Cycles += Multiply(ctx.R0);
                var temp_r0_7 = ctx.R5 * ctx.R0;
                ctx.R0 = temp_r0_7;
                ctx.R1 = 0x8DF8;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Word(ctx.R2, 0x78217821);
                ctx.R4 = ctx.R1 + ctx.R0;
                ctx.R1 = Read8(ctx.R4, 0x40084008);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                // The test is inverted from the first loop: a set bit skips the entry, and a clear
                // bit claims it.
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z){
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Calls PokemonToDungeonMon with R0 = the entry, R1 = the record and R2 =
                    // 0x55AA.
                    Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
                    ctx.R0 = ctx.R4;
                    var tmpU32_2 = ctx.R6;
                    var temp_r1_2 = tmpU32_2 + 0;
                    ctx.N = (int)temp_r1_2 < 0;
                    ctx.Z = temp_r1_2 == 0;
                    ctx.C = temp_r1_2 < tmpU32_2;
                    ctx.V = (int)((tmpU32_2 ^ temp_r1_2) & (0 ^ temp_r1_2)) < 0;
                    ctx.R1 = temp_r1_2;
                    ctx.R2 = 0x55AA;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08068B29;
                    PokemonToDungeonMon(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08068B28))
                    {
                        return;
                    }
                    Cycles += 2 + ROMFetch(3, 1, 3, 0, 2);
                    // Sets bit 0 of the entry's first halfword, the bit both loops test, so a
                    // later run counts this entry as occupied.
                    ctx.R0 = Halfword(ctx.R4, 0x22002200);
                    ctx.R1 = 0x1;
                    ctx.R2 = 0x0;
                    ctx.R1 = ctx.R1 | ctx.R0;
                    Write16(ctx.R4, (ushort)ctx.R1);
                    ctx.R1 = 0x8;
                    // The signed halfword at entry+8 is raised to 0x1A when it is 0x19 or less.
                    // For example, 10 becomes 26, while 30 stays unchanged.
                    ctx.R0 = SignedHalfword(ctx.R4 + ctx.R1, 0xDC01DC01);
                    var temp_r0_8 = ctx.R0 - 0x19;
                    ctx.N = (int)temp_r0_8 < 0;
                    ctx.Z = temp_r0_8 == 0;
                    ctx.V = (int)((ctx.R0 ^ 0x19) & (ctx.R0 ^ temp_r0_8)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R0 = 0x1A;
                        Write16(ctx.R4 + 8, (ushort)ctx.R0);
                    }
                    Cycles += 2 + ROMFetch(6, 3, 3, 4, 1);
                    ctx.R0 = Halfword(ctx.R4, 0x43084308);
                    ctx.R1 = 0x2;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    Write16(ctx.R4, (ushort)ctx.R0);
                    Write16(ctx.R4 + 12, (ushort)ctx.R5);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 64;
                    Write8(ctx.R0 + 2, (byte)ctx.R2);
                    Write8(ctx.R0 + 1, (byte)ctx.R2);
                    Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R0 = 0x0202DF98;
                    var tmpU32_3 = ctx.R6;
                    var temp_r1_3 = tmpU32_3 + 0;
                    ctx.C = temp_r1_3 < tmpU32_3;
                    ctx.V = (int)((tmpU32_3 ^ temp_r1_3) & (0 ^ temp_r1_3)) < 0;
                    ctx.R1 = temp_r1_3;
                    // This name call passes R2 = 6, whereas the over-limit path passes 0.
                    ctx.R2 = 0x6;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08068B5D;
                    PrintColoredPokeNameToBuffer(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08068B5C))
                    {
                        return;
                    }
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // After a slot is filled, 0x4A leads through block_26 to word 0x080FE168, 0x47
                    // jumps straight to block_end with no message, and any other value uses
                    // 0x080FE134.
                    ctx.R0 = Read8(ctx.R6 + 4, 0xD026D026);
                    var temp_r0_10 = ctx.R0 - 0x4A;
                    ctx.Z = temp_r0_10 == 0;
                    ctx.C = ctx.R0 >= 0x4A;
                    ctx.V = (int)((ctx.R0 ^ 0x4A) & (ctx.R0 ^ temp_r0_10)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_26;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    var temp_r0_9 = ctx.R0 - 0x47;
                    ctx.N = (int)temp_r0_9 < 0;
                    ctx.Z = temp_r0_9 == 0;
                    ctx.C = ctx.R0 >= 0x47;
                    ctx.V = (int)((ctx.R0 ^ 0x47) & (ctx.R0 ^ temp_r0_9)) < 0;
                    if (ctx.Z)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_end;
                    }
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080FE134;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_0;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1;
                var temp_r5_2 = ctx.R5;
                var temp_r0_11 = temp_r5_2 - 3;
                ctx.N = (int)temp_r0_11 < 0;
                ctx.Z = temp_r0_11 == 0;
                ctx.V = (int)((temp_r5_2 ^ 3) & (temp_r5_2 ^ temp_r0_11)) < 0;
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Reached only when all four entries had bit 0 set. The name call and the three
            // message words match the over-limit path, except that the fallback runs through
            // block_27.
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 0x0202DF98;
            var tmpU32_4 = ctx.R6;
            var temp_r1_4 = tmpU32_4 + 0;
            ctx.C = temp_r1_4 < tmpU32_4;
            ctx.V = (int)((tmpU32_4 ^ temp_r1_4) & (0 ^ temp_r1_4)) < 0;
            ctx.R1 = temp_r1_4;
            ctx.R2 = 0x6;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08068B91;
            PrintColoredPokeNameToBuffer(ctx);
            if (IsUnwinding && !TryResumeAt(0x08068B90))
            {
                return;
            }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Read8(ctx.R6 + 4, 0xD106D106);
            var temp_r0_14 = ctx.R0 - 0x4A;
            ctx.Z = temp_r0_14 == 0;
            ctx.C = ctx.R0 >= 0x4A;
            ctx.V = (int)((ctx.R0 ^ 0x4A) & (ctx.R0 ^ temp_r0_14)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080FE0F4;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_0;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            var temp_r0_13 = ctx.R0 - 0x47;
            ctx.Z = temp_r0_13 == 0;
            ctx.C = ctx.R0 >= 0x47;
            ctx.V = (int)((ctx.R0 ^ 0x47) & (ctx.R0 ^ temp_r0_13)) < 0;
            if (!ctx.Z)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto block_27;
            }
            Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x080FE0F8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_0;

            // block_26 only loads the word address into R0 and then falls through into block_0.
            block_26:
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080FE168;

            // This is the shared message step: R0 holds the address of a word, that word becomes
            // R1, and DisplayDungeonMessage_Async runs with R0 = 0 and R2 = 1.
            block_0:
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R0, 0x22012201);
            ctx.R0 = 0x0;
            ctx.R2 = 0x1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08068BBD;
            DisplayDungeonMessage_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08068BBC))
            {
                return;
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto block_end;

            // This repeats block_0's call with the word read from 0x080FE0AC, then falls into the
            // epilogue.
            block_27:
            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x080FE0AC;
            ctx.R1 = Word(ctx.R0, 0x22012201);
            ctx.R0 = 0x0;
            ctx.R2 = 0x1;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08068BD1;
            DisplayDungeonMessage_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08068BD0))
            {
                return;
            }

            // Pops R4–R7 from the first 16 bytes and then the saved return address into R0, so R0
            // is changed on return. R13 ends 20 bytes higher, which undoes the prologue.
            block_end:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var temp_SP_2 = ctx.R13;
            var r13 = temp_SP_2;
            ctx.R4 = Read32(r13, 0x47004700);
            ctx.R5 = Read32(r13 + 4, 0x47004700);
            ctx.R6 = Read32(r13 + 8, 0x47004700);
            ctx.R7 = Read32(r13 + 12, 0x47004700);
            Cycles -= SequentialSaving(r13, 4);
            ctx.R13 = temp_SP_2 + 16;
            var currSp = ctx.R13;
            var spData = currSp;
            ctx.R0 = Read32(spData, 0);
            ctx.R13 = currSp + 4;
            var lr = ctx.R0;
            Cycles += JumpCycles(lr, (lr & 1u) != 0);
            // When the popped address matches the entry return address, the method simply returns.
            // Otherwise, an address from 0x08068A86 up to, but not including, 0x08068BDC (inside
            // this routine) raises JumpError, and any other address goes through IndirectJump.
            if ((lr & ~1u) != targetLR)
            {
                if ((lr & ~1u) - 0x08068A86 < 0x156)
                {
                    throw JumpError("sub_8068A84", 0x08068BD4, lr);
                }
                IndirectJump(ctx, lr);
            }
        }
    }
}
