/*
 * Removes an item entity from a map tile and returns 1, or returns 0 when the tile holds no item.
 * It looks up the tile from two signed halfword coordinates. It charges or credits a price,
 * depending on flags on the tile and the item, then unlinks the entity. It then recounts how many
 * of the 64 entity slots are in use. Every step adds to the shared Cycles counter and runs
 * HandleEvents once it reaches NextEvent. After each nested call, the method returns at once if
 * IsUnwinding is set and TryResumeAt fails. GetItemIconId reads a per-item byte from a table of
 * 32-byte records.
 */
using System;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Expects R0 to point at a pair of signed halfword coordinates and R1 to hold a byte-sized
        /// flag. Its result comes back in R0 (1 if removed, 0 if not), and the N and Z flags are
        /// set from it.
        /// </summary>
        public static void RemoveGroundItem(RecompContext ctx) {
            // The saved return address is compared in the epilogue with the address popped from
            // the stack. Bit 0 is cleared so that the Thumb bit does not cause a mismatch.
            uint savedReturn = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(3, 1, 4, 0, 2); if (Cycles >= NextEvent) HandleEvents(ctx);
            uint sp = ctx.R13;
            // R4 to R7 and R14 are stored at increasing addresses below the current stack pointer
            // before R13 is lowered by 20. The epilogue reads them back in this same order: R4 to
            // R7, then the saved R14 into R1.
            Write32(sp - 20, ctx.R4); 
            Write32(sp - 20 + 4, ctx.R5); 
            Write32(sp - 20 + 8, ctx.R6); 
            Write32(sp - 20 + 12, ctx.R7); 
            Write32(sp - 20 + 16, ctx.R14); 
            Cycles -= SequentialSaving(sp - 20, 5);
            ctx.R13 = ctx.R13 - 20;
            { var tmp = ctx.R0; uint op = 0; var res = tmp + op; ctx.V = (int)((tmp ^ res) & (op ^ res)) < 0; ctx.R2 = res; }
            // The shift left by 24 and the shift right by 24 keep only the low byte of R1. For
            // example, 0x1234 becomes 0x34. That byte is parked in R7 because R1 is reused for the
            // second coordinate.
            ctx.R1 = ctx.R1 << 24;
            { var rm = ctx.R1 >> 24; ctx.C = (ctx.R1 & 0x800000u) != 0; ctx.R1 = rm; }
            ctx.R7 = ctx.R1;
            ctx.R1 = 0;
            // R0 and R1 receive the signed halfwords at R2 and R2+2, which are the arguments
            // passed to GetTileMut.
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R1, 0x5ED15ED1);
            ctx.R3 = 2;
            ctx.N = (int)(ctx.R3) < 0; ctx.Z = ctx.R3 == 0;
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 0xF9DAF9DA);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080461DD;
            GetTileMut(ctx);
            if (IsUnwinding && !TryResumeAt(0x080461DC)) return;
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // R6 keeps the tile pointer returned by GetTileMut for the rest of the method.
            ctx.R6 = ctx.R0;
            // The word at tile+20 is treated as an entity pointer; zero means the tile is empty.
            // R5 keeps this pointer so it can be cleared later.
            ctx.R5 = Word(ctx.R6 + 20, 0xD004D004);
            { var tmp = ctx.R5;     uint op = 0;     var res = tmp - op; ctx.Z = res == 0; ctx.C = tmp >= op; ctx.V = (int)((tmp ^ op) & (tmp ^ res)) < 0; }
            bool isItem = false;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                { var tmp = ctx.R0; uint op = 0; var res = tmp + op; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (op ^ res)) < 0; ctx.R0 = res; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080461EB;
                GetEntityType(ctx);
                if (IsUnwinding && !TryResumeAt(0x080461EA)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp = ctx.R0;
                    uint op = 3;
                    { var res = tmp - op; ctx.Z = res == 0; ctx.C = tmp >= op; ctx.V = (int)((tmp ^ op) & (tmp ^ res)) < 0; }
                }
                // Only an entity type of exactly 3 takes the removal path. Any other type falls
                // through to the return-0 path.
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    isItem = true;
                }
            }
            if (!isItem) {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // On the not-an-item path nothing is written to memory, and R0 = 0 is returned.
                ctx.R0 = 0;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                { var tmp = ctx.R0; uint op = 0; var res = tmp + op; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (op ^ res)) < 0; ctx.R0 = res; }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080461F9;
                GetItemInfo(ctx);
                if (IsUnwinding && !TryResumeAt(0x080461F8)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R4 = ctx.R0;
                ctx.R1 = Halfword(ctx.R6, 0x40084008);
                ctx.R0 = 32;
                // Bit 0x20 of the tile's first halfword decides whether any price handling
                // happens. If it is clear, the code skips straight to unlinking the item.
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    var tmp = ctx.R0;
                    uint op = 0;
                    { var res = tmp - op; ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = tmp >= op; ctx.V = (int)((tmp ^ op) & (tmp ^ res)) < 0; }
                }
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(0, 0, 2, 0, 1);
                    ctx.R0 = Read8(ctx.R4 + 2, 0xF96DF96D);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804620B;
                    IsShoppableItem(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804620A)) return;
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    // Shifting left by 24 means only the low byte of the IsShoppableItem result
                    // counts. A result of 0x100 would therefore read as false.
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = Read8(ctx.R4, 0x40084008);
                        ctx.R0 = 2;
                        // Bit 2 of the first byte of the item info picks the branch. When it is
                        // clear, the price from GetActualSellPrice is used. When it is set, the
                        // price from GetActualBuyPrice is used, but only if the R7 flag byte is
                        // nonzero.
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        bool adjustFunds = true;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R4;
                            { var tmp = ctx.R0; uint op = 0; var res = tmp + op; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (op ^ res)) < 0; ctx.R0 = res; }
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0804623F;
                            GetActualSellPrice(ctx);
                            if (IsUnwinding && !TryResumeAt(0x0804623E)) return;
                            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
                            ctx.R1 = 0x0203B418;
                            ctx.R2 = Word(ctx.R1, 0x00DB00DB);
                            ctx.R3 = 210;
                            // 210 shifted left by 3 is 1680, so R2 points 1680 bytes past the base
                            // read from the pointer at 0x0203B418.
                            ctx.R3 = ctx.R3 << 3;
                            ctx.R2 = ctx.R2 + ctx.R3;
                        } else {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R7 == 0;
                            if (ctx.Z) {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                // When the flag byte saved in R7 is zero, no price is subtracted
                                // and the item is still removed.
                                adjustFunds = false;
                            } else {
                                Cycles += ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R4;
                                { var tmp = ctx.R0; uint op = 0; var res = tmp + op; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < tmp; ctx.V = (int)((tmp ^ res) & (op ^ res)) < 0; ctx.R0 = res; }
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x08046225;
                                GetActualBuyPrice(ctx);
                                if (IsUnwinding && !TryResumeAt(0x08046224)) return;
                                Cycles += 3 + ROMFetch(3, 2, 1, 2, 1);
                                ctx.R1 = 0x0203B418;
                                ctx.R2 = Word(ctx.R1, 0x18521852);
                                // 0x68C is 1676, four bytes below the 1680 offset used by the sell
                                // branch. Both branches use the same base pointer.
                                ctx.R1 = 0x68C;
                                ctx.R2 = ctx.R2 + ctx.R1;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        if (adjustFunds) {
                            Cycles += 1 + ROMFetch(0, 1, 1, 0, 1);
                            ctx.R1 = Word(ctx.R2, 0x60116011);
                            // The price returned in R0 is subtracted from the word at R2 as
                            // unsigned 32-bit arithmetic. A price larger than the stored value
                            // wraps around instead of stopping at zero.
                            ctx.R1 = ctx.R1 - ctx.R0;
                            Write32(ctx.R2, ctx.R1);
                        }
                    }
                }
                Cycles += ROMFetch(2, 1, 1, 1, 0);
                ctx.R0 = 0;
                // The tile's entity pointer and the first word of the entity are both zeroed
                // before the recount. This means the recount no longer sees this entity as valid.
                Write32(ctx.R6 + 20, ctx.R0);
                Write32(ctx.R5, ctx.R0);
                ctx.R6 = 0;
                ctx.R4 = 0;
                // Scans slots 0 to 63 of a pointer array at base+0x1361C, using R4 as the index.
                // R6 ends as one more than the highest index whose entity is valid, or 0 if none
                // are valid. For example, if only slots 2 and 9 are valid, R6 is 10.
                while (true) {
                    Cycles += 4 + ROMFetch(3, 2, 4, 1, 3); if (Cycles >= NextEvent) HandleEvents(ctx);
                    ctx.R5 = 0x0203B418;
                    ctx.R0 = Word(ctx.R5, 0x4A0C4A0C);
                    // Each slot holds a 4-byte pointer, so the index is multiplied by 4 to get the
                    // byte offset.
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R2 = 0x1361C;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    {
                        uint rm; var a = ctx.R0; var b = ctx.R1; rm = a + b; ctx.N = (int)rm < 0; ctx.Z = rm == 0; ctx.C = rm < a; ctx.V = (int)((a ^ rm) & (b ^ rm)) < 0; ctx.R0 = rm;
                    }
                    ctx.R0 = Word(ctx.R0, 0xFF3BFF3B);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0804626B;
                    EntityIsValid(ctx);
                    if (IsUnwinding && !TryResumeAt(0x0804626A)) return;
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R1 = ctx.R4 + 1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = ctx.R1;
                    }
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 = ctx.R1;
                    {
                        var tmp = ctx.R4;
                        uint op = 63;
                        {
                            var res = tmp - op; ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.V = (int)((tmp ^ op) & (tmp ^ res)) < 0;
                        }
                    }
                    // The flags come from R4 minus 63, so the condition "not zero and N equals V"
                    // means R4 > 63 as a signed value. The loop therefore exits after index 63.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
                ctx.R0 = Word(ctx.R5, 0x18C018C0);
                ctx.R3 = 0x3904;
                { var tmp = ctx.R0; var op = ctx.R3; { var rm = tmp + op; ctx.C = rm < tmp; ctx.V = (int)((tmp ^ rm) & (op ^ rm)) < 0; ctx.R0 = rm; } }
                // The recount result is stored as a halfword at base+0x3904. Only the low 16 bits
                // of R6 are written.
                Write16(ctx.R0, (ushort)ctx.R6);
                ctx.R0 = 1;
                ctx.N = (int)(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
            }
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // The epilogue restores R4 to R7 from the four words at R13, then pops the saved R14
            // into R1 as the jump target.
            uint _restore = ctx.R13;
            uint _stack_cache = _restore;
            ctx.R4 = Read32(_stack_cache, 0x47084708);
            ctx.R5 = Read32(_stack_cache + 4, 0x47084708);
            ctx.R6 = Read32(_stack_cache + 8, 0x47084708);
            ctx.R7 = Read32(_stack_cache + 12, 0x47084708);
            Cycles -= SequentialSaving(_stack_cache, 4);
            ctx.R13 = _restore + 16;
            uint _restore1 = ctx.R13;
            uint _stack_cache1 = _restore1;
            ctx.R1 = Read32(_stack_cache1, 0x00000000);
            ctx.R13 = _restore1 + 4;
            uint target = ctx.R1;
            Cycles += JumpCycles(target, (target & 1) != 0);
            // The code jumps only when the popped address differs from the saved return. A target
            // inside this method's own address range raises JumpError instead of being followed.
            if ((target & ~1u) != savedReturn) {
                // Because the subtraction is unsigned, any address below 0x080461CA wraps to a
                // large value and passes this check. Only the 206 bytes starting at that address
                // are rejected.
                if ((target & ~1u) - 0x080461CA < 206) throw JumpError("RemoveGroundItem", 0x08046288, target);
                IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Takes a pointer to an item record in R0 and returns one byte in R0. It uses the byte at
        /// offset 2 of the record as an index into a table of 32-byte records, whose base is read
        /// from 0x020389A4.
        /// </summary>
        public static void GetItemIconId(RecompContext ctx) {
            uint savedReturn = ctx.R14 & ~1u;
            Cycles += 4 + ROMFetch(2, 1, 2, 2, 2); if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R0 = Read8(ctx.R0 + 2, 0x68096809);
            ctx.R1 = Word(0x020389A4, 0x18401840);
            // Shifting left by 5 multiplies the index by 32. For example, index 5 gives offset
            // 160, and the byte read two lines down comes from table+173.
            ctx.R0 = ctx.R0 << 5;
            {
                var a = ctx.R0;
                var b = ctx.R1;
                var rm = a + b;
                ctx.N = (int)rm < 0;
                ctx.Z = rm == 0;
                ctx.C = rm < a;
                ctx.V = (int)((a ^ rm) & (b ^ rm)) < 0;
                ctx.R0 = rm;
            }
            ctx.R0 = Read8(ctx.R0 + 13, 0x00000000);
            // A leaf routine: it saves no registers and returns directly through R14, with the
            // same range check as the method above.
            uint target = ctx.R14;
            Cycles += JumpCycles(target, (target & 1) != 0);
            if ((target & ~1u) != savedReturn) {
                if ((target & ~1u) - 0x0804629A < 18) throw JumpError("GetItemIconId", 0x080462A4, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
}
