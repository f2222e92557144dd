/*
 * Recompiled Thumb routines that work on data reached through a base pointer stored at 0x0203B460.
 * One scans 20 four-byte entries at that pointer, one updates a per-id halfword counter table at
 * base+0x50 and caps it at 999, and the rest count, clear, address and compact an eight-slot table
 * of four-byte entries at base+0x230. Arguments and results pass through ctx registers. Each
 * routine charges emulated cycles to Scheduler and lets pending events run once Cycles reaches
 * NextEvent. Before a call into another routine, R14 is set to the guest return address. Each
 * routine ends by comparing its return target with the R14 it was entered with, and returns
 * normally on a match or dispatches an indirect jump otherwise.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Returns 1 in R0 if any of the 20 entries (indices 0 through 19) at the base pointer
            /// has bit 0 of its first byte set and IsGummiItem gives a nonzero low byte for that
            /// entry's third byte, else 0. It stops at the first match, so entries after it are
            /// never examined.
            /// </summary>
            public static void HasGummiItem(RecompContext ctx)
            {
                // Entry return address with the Thumb bit cleared; the epilogue compares the
                // popped target against it to choose between a plain C# return and an indirect
                // jump.
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Models PUSH {r4, lr}: r4 goes to sp-8 and lr to sp-4, then sp drops by 8; r4
                    // is saved because it holds the loop index across the IsGummiItem call.
                    uint kspSave = ctx.R13;
                    uint kspTop = kspSave - 8U;
                    Write32(kspTop, ctx.R4);
                    Write32(kspTop + 4U, ctx.R14);
                    // The SequentialSaving amount for the two-word store is subtracted from Cycles
                    // after the store is made.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(kspTop, 2);
                    ctx.R13 = kspSave - 8U;
                }
                // MOVS r4, #0
                ctx.R4 = 0u;
                // R4 is the entry index; each pass examines the four bytes at base+R4*4.
                do
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                    // The event check runs on every pass, so pending events are serviced inside
                    // the loop as well as at entry.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = ctx.R4 << 2;
                    ctx.R0 = 0x0203B460u;
                    // R0 becomes the pointer read from 0x0203B460, not the constant itself; every
                    // entry address is relative to that loaded value.
                    ctx.R0 = Word(ctx.R0, 0x78117811u);
                    ctx.R2 = ctx.R1 + ctx.R0;
                    ctx.R1 = Read8(ctx.R2, 0x40084008u);
                    // ANDS r0, r1
                    ctx.R0 = 1u;
                    // Only bit 0 of the entry's first byte is tested; an entry with that bit clear
                    // is skipped without calling IsGummiItem.
                    ctx.R0 &= ctx.R1;
                    { uint a = ctx.R0, b = 0u, d; d = a - b;
                      ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = a >= b;
                      ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The entry's byte at offset 2 is the argument passed to IsGummiItem.
                        ctx.R0 = Read8(ctx.R2 + 0x0002u, 0xFFE6FFE6u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Guest return address with the Thumb bit set, so the callee's own return
                        // check matches it and returns normally to this method.
                        ctx.R14 = 0x08091799u;
                        RecompiledFuncs.Funcs.IsGummiItem(ctx);
                        // If an unwind is in progress and cannot resume at the instruction after
                        // the call, this method leaves at once without running its epilogue.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08091798u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // LSLS r0, r0, #24
                        ctx.R0 <<= 24;
                        { uint a = ctx.R0, b = 0u, d; d = a - b;
                          ctx.Z = d == 0; ctx.C = a >= b;
                          ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                        // The shift by 24 keeps only the low byte of the callee's result, so 0x100
                        // counts as false and 0x01 as true.
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // MOVS r0, #1
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 1u;
                            { uint r = ctx.R0; ctx.N = (int)r < 0; ctx.Z = r == 0; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Skips the "return 0" block and goes straight to the epilogue with R0
                            // = 1.
                            goto after;
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R4 += 1U;
                    // CMP r4, #0x13
                    { uint a = ctx.R4, b = 0x13u, d; d = a - b;
                      ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = a >= b;
                      ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                    // Signed greater-than test: the loop ends when R4 reaches 20 (20 - 19 = 1,
                    // nonzero and non-negative), so index 19 is the last one checked.
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // No entry matched, so the result is 0.
                ctx.R0 = 0u;
                { uint r = ctx.R0; ctx.N = (int)r < 0; ctx.Z = r == 0; }
            after:
                // Epilogue: POP {r4}; POP {r1}; BX r1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    // Models POP {r4} then POP {r1}: restores the caller's r4 and takes the saved
                    // lr into R1 as the return target.
                    ctx.R4 = Read32(kspR0, 0x47084708u);
                    ctx.R13 = kspSave + 4U;
                }
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    ctx.R1 = Read32(kspR0, 0u);
                    ctx.R13 = kspSave + 4U;
                }
                uint kejTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(kejTarget, (kejTarget & 1u) != 0);
                // A target equal to the entry R14 means a normal return to the C# caller; any
                // other target is dispatched.
                if ((kejTarget & ~1u) != kejPc)
                {
                    // A target inside this routine's own guest address range raises JumpError
                    // instead of being dispatched.
                    if ((kejTarget & ~1u) >= 0x0809177Eu && (kejTarget & ~1u) < 0x080917B6u) throw Recomp.JumpError(nameof(HasGummiItem), 0x080917B4u, kejTarget);
                    Recomp.IndirectJump(ctx, kejTarget);
                }
            }
            /// <summary>
            /// Takes an item pointer in R0; the item's byte at offset 2 is an id that selects a
            /// halfword counter at base+0x50+id*2. If IsThrownItem gives a nonzero low byte, the
            /// item's byte at offset 1 is added to that counter; otherwise the counter goes up by
            /// one. The stored counter is then capped at 999.
            /// </summary>
            public static void MoveToStorage(RecompContext ctx)
            {
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 3, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    uint kspSave = ctx.R13;
                    uint kspTop = kspSave - 8U;
                    Write32(kspTop, ctx.R4);
                    Write32(kspTop + 4U, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(kspTop, 2);
                    ctx.R13 = kspSave - 8U;
                }
                { uint a = ctx.R0, b = 0x00000000u, d; d = b + a;
                  ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = d < b;
                  ctx.V = (int)((a ^ d) & (b ^ d)) < 0; }
                // R4 keeps the item pointer across the IsThrownItem call, which is why r4 was
                // pushed first.
                ctx.R4 = ctx.R0;
                // The id at offset 2 is both the argument to IsThrownItem and the index into the
                // counter table.
                ctx.R0 = Read8(ctx.R4 + 0x0002u, 0xF94FF94Fu);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080917C3u;
                RecompiledFuncs.Funcs.IsThrownItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080917C2u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of IsThrownItem's result decides which branch runs.
                ctx.R0 <<= 24;
                { uint r = ctx.R0; ctx.Z = r == 0; }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // Nonzero branch: the counter gains the item's byte at offset 1. For example,
                    // id 3 gives address base+0x50+6 = base+0x56, and a counter of 10 plus a byte
                    // of 5 becomes 15.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
                    // R2 gets 0x0203B460 in both branches because the shared code at "stored"
                    // reads the base pointer through R2.
                    ctx.R2 = 0x0203B460u;
                    ctx.R1 = Word(ctx.R2, 0x00400040u);
                    ctx.R0 = Read8(ctx.R4 + 0x0002u, 0x31503150u);
                    ctx.R0 <<= 1;
                    ctx.R1 = ctx.R1 + 0x00000050u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Halfword(ctx.R1, 0x18C018C0u);
                    ctx.R3 = Read8(ctx.R4 + 0x0001u, 0xE009E009u);
                    ctx.R0 = ctx.R0 + ctx.R3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto stored;
                }
                // Zero branch: the counter at the same address is incremented by one.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 2, 2, 2);
                ctx.R2 = 0x0203B460u;
                ctx.R1 = Word(ctx.R2, 0x00400040u);
                ctx.R0 = Read8(ctx.R4 + 0x0002u, 0x31503150u);
                ctx.R0 <<= 1;
                ctx.R1 = ctx.R1 + 0x00000050u;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = Halfword(ctx.R1, 0x80088008u);
                ctx.R0 += 0x00000001U;
            stored:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 3, 1);
                // Only the low 16 bits of R0 are stored, so the cap test below is made against the
                // stored halfword, not the full sum.
                Write16(ctx.R1, (ushort)ctx.R0);
                // The base pointer and counter address are recomputed and the halfword is read
                // back, rather than reusing R0.
                ctx.R0 = Word(ctx.R2, 0x00490049u);
                ctx.R1 = Read8(ctx.R4 + 0x0002u, 0x30503050u);
                ctx.R1 <<= 1;
                ctx.R0 = ctx.R0 + 0x00000050u;
                ctx.R2 = ctx.R0 + ctx.R1;
                ctx.R0 = Halfword(ctx.R2, 0x42884288u);
                ctx.R1 = 0x000003E7u;
                { uint a = ctx.R0, b = ctx.R1, d; d = a - b;
                  ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = a >= b;
                  ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                // Unsigned test: values up to 999 are left alone. For example, 1003 is above 999,
                // so the counter is overwritten with 999.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Write16(ctx.R2, (ushort)ctx.R1);
                }
                // Epilogue: POP {r4}; POP {r0}; BX r0
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    ctx.R4 = Read32(kspR0, 0x47004700u);
                    ctx.R13 = kspSave + 4U;
                }
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    // The saved lr is popped into R0, so when this routine returns R0 holds the
                    // return address rather than a result.
                    ctx.R0 = Read32(kspR0, 0xB460B460u);
                    ctx.R13 = kspSave + 4U;
                }
                uint kejTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(kejTarget, (kejTarget & 1u) != 0);
                if ((kejTarget & ~1u) != kejPc)
                {
                    if ((kejTarget & ~1u) >= 0x080917BAu && (kejTarget & ~1u) < 0x08091814u) throw Recomp.JumpError(nameof(MoveToStorage), 0x0809180Au, kejTarget);
                    Recomp.IndirectJump(ctx, kejTarget);
                }
            }
            /// <summary>
            /// Returns in R0 how many of the eight four-byte slots at base+0x230 have a nonzero
            /// first byte, a value from 0 to 8.
            /// </summary>
            public static void CountKecleonShopItems(RecompContext ctx)
            {
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Only lr is pushed, because the routine uses only r0-r3 and calls nothing.
                    uint kspSave = ctx.R13;
                    uint kspTop = kspSave - 4U;
                    Write32(kspTop, ctx.R14);
                    ctx.R13 = kspSave - 4U;
                }
                ctx.R3 = 0u;
                ctx.R0 = 0x0203B460u;
                ctx.R0 = Word(ctx.R0, 0x00920092u);
                ctx.R2 = 0x0000008Cu;
                // 0x8C << 2 = 0x230, the slot table's offset from the base pointer; the other slot
                // routines build it the same way.
                ctx.R2 = ctx.R2 << 2;
                ctx.R1 = ctx.R0 + ctx.R2;
                // R2 counts down from 7 and the loop exits once it goes negative, so the loop runs
                // 8 times, covering slots 0 through 7.
                ctx.R2 = 7u;
                do
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = Read8(ctx.R1, 0xD000D000u);
                    { uint r = ctx.R0; ctx.Z = r == 0; }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R3 += 1U;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 0x00000004u;
                    ctx.R2 -= 1U;
                    { uint a = ctx.R2, b = 0x00000000u, d; d = a - b;
                      ctx.N = (int)d < 0;
                      ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                    // N != V after comparing with 0 means R2 is now negative as a signed value,
                    // i.e. it has just stepped from 0 to 0xFFFFFFFF.
                    if (ctx.N != ctx.V) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } while (true);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = ctx.R3;
                // Adding 0 sets N and Z from the count and clears C and V.
                ctx.R0 = ctx.R0 + 0x00000000u;
                { uint r = ctx.R0; ctx.N = (int)r < 0; ctx.Z = r == 0; ctx.C = false; ctx.V = false; }
                // Epilogue: POP {r1}; BX r1
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    ctx.R1 = Read32(kspR0, 0u);
                    ctx.R13 = kspSave + 4U;
                }
                uint kejTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(kejTarget, (kejTarget & 1u) != 0);
                if ((kejTarget & ~1u) != kejPc)
                {
                    if ((kejTarget & ~1u) >= 0x08091816u && (kejTarget & ~1u) < 0x08091840u) throw Recomp.JumpError(nameof(CountKecleonShopItems), 0x08091838u, kejTarget);
                    Recomp.IndirectJump(ctx, kejTarget);
                }
            }
            /// <summary>
            /// Clears bytes 0 and 1 of slot R0 in the table at base+0x230 and leaves bytes 2 and 3
            /// as they were. As a leaf routine it pushes nothing and returns through R14 directly.
            /// </summary>
            public static void InitKecleonShopItem(RecompContext ctx)
            {
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Shifting left 24 then right 22 keeps the index's low byte and multiplies it by
                // 4. Index 3 gives 12, so the slot is at base+0x230+12 = base+0x23C, and index
                // 0x103 gives the same slot.
                ctx.R0 <<= 24;
                ctx.R1 = 0x0203B460u;
                ctx.R0 >>= 22;
                ctx.R2 = 0x0000008Cu;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R1 = Word(ctx.R1, 0x20002000u);
                { uint a = ctx.R1, b = ctx.R0, d; d = b + a;
                  ctx.C = d < b;
                  ctx.V = (int)((a ^ d) & (b ^ d)) < 0; }
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = 0x00000000u;
                { uint r = ctx.R0; ctx.N = (int)r < 0; ctx.Z = r == 0; }
                // Zeroing the first byte marks the slot empty for the counting and compaction
                // routines, which test only that byte.
                Write8(ctx.R1, (byte)ctx.R0);
                Write8(ctx.R1 + 0x0001, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0u);
                if ((ctx.R14 & ~1u) != kejPc)
                {
                    if ((ctx.R14 & ~1u) >= 0x08091842u && (ctx.R14 & ~1u) < 0x0809185Cu) throw Recomp.JumpError(nameof(InitKecleonShopItem), 0x08091856u, ctx.R14);
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Returns in R0 the address of slot (R0 &amp; 0xFF) at base+0x230, computed as in
            /// InitKecleonShopItem; nothing is read from the slot itself.
            /// </summary>
            public static void GetKecleonShopItem(RecompContext ctx)
            {
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 <<= 24;
                ctx.R1 = 0x0203B460u;
                ctx.R0 >>= 22;
                ctx.R2 = 0x0000008Cu;
                ctx.R2 = ctx.R2 << 2;
                ctx.R0 = ctx.R0 + ctx.R2;
                // Only the pointer at 0x0203B460 is loaded, and the result is that pointer plus
                // the slot offset.
                ctx.R1 = Word(ctx.R1, 0x1C081C08u);
                ctx.R1 = ctx.R1 + ctx.R0;
                { uint a = ctx.R1, b = 0x00000000u, d; d = b + a;
                  ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = d < b;
                  ctx.V = (int)((a ^ d) & (b ^ d)) < 0; }
                ctx.R0 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0u);
                if ((ctx.R14 & ~1u) != kejPc)
                {
                    if ((ctx.R14 & ~1u) >= 0x0809185Eu && (ctx.R14 & ~1u) < 0x08091874u) throw Recomp.JumpError(nameof(GetKecleonShopItem), 0x0809186Eu, ctx.R14);
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Compacts the eight-slot table so that occupied slots (nonzero first byte) move to
            /// the front in their original order. It then clears bytes 0 and 1 of every slot after
            /// them through InitKecleonShopItem.
            /// </summary>
            public static void FillKecleonShopGaps(RecompContext ctx)
            {
                uint kejPc = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Saves r4-r7 and lr (20 bytes): r4 must survive the InitKecleonShopItem
                    // calls, and r5-r7 are overwritten below.
                    uint kspSave = ctx.R13;
                    uint kspTop = kspSave - 20U;
                    Write32(kspTop, ctx.R4);
                    Write32(kspTop + 4U, ctx.R5);
                    Write32(kspTop + 8U, ctx.R6);
                    Write32(kspTop + 12U, ctx.R7);
                    Write32(kspTop + 16U, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(kspTop, 5);
                    ctx.R13 = kspSave - 20U;
                }
                // R2 is the read index and R3 its byte offset (R2*4), R4 is the write index, R6
                // the 0x230 table offset, and R7 the address holding the base pointer.
                ctx.R2 = 0u;
                ctx.R4 = 0u;
                ctx.R7 = 0x0203B460u;
                ctx.R6 = 0x0000008Cu;
                ctx.R6 = ctx.R6 << 2;
                ctx.R3 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The first pass skips the copy-and-advance block and starts at the slot test,
                // like a guest loop entered at its condition.
                bool firstPass = true;
                // Example with slots A,0,B,0,0,0,0,C: pass 1 finds A at slot 0. Pass 2 leaves A in
                // place (R2 = R4 = 0), advances to slot 1 and skips ahead to B at slot 2. Pass 3
                // copies B to slot 1 and skips from slot 3 to C at slot 7. Pass 4 copies C to slot
                // 2 and ends with R2 = 8 and R4 = 3, after which slots 3 to 7 are cleared.
                do
                {
                    if (!firstPass)
                    {
                        // CMP r2, r4
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        { uint a = ctx.R2, b = ctx.R4, d; d = a - b;
                          ctx.N = (int)d < 0; ctx.Z = d == 0;
                          ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                        // The copy happens only when the read index is ahead of the write index;
                        // while the two are equal, the slot is already in place.
                        if (ctx.Z || ctx.N != ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // The whole four-byte slot R2 is copied into slot R4 as a single word.
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 2);
                            ctx.R0 = Word(ctx.R7, 0x19801980u);
                            ctx.R1 = ctx.R4 << 2;
                            ctx.R0 = ctx.R0 + ctx.R6;
                            ctx.R1 = ctx.R0 + ctx.R1;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = Word(ctx.R0, 0x33043304u);
                            Write32(ctx.R1, ctx.R0);
                        }
                        // ADDS r3 += 4; ADDS r2 += 1; ADDS r4 += 1
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Both indices advance once the slot at R2 has been placed.
                        ctx.R3 = ctx.R3 + 0x00000004u;
                        ctx.R2 = ctx.R2 + 0x00000001u;
                        ctx.R4 = ctx.R4 + 0x00000001u;
                    }
                    firstPass = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint a = ctx.R2, b = 0x00000007u, d; d = a - b;
                      ctx.N = (int)d < 0; ctx.Z = d == 0;
                      ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                    // When R2 is past 7 there is no slot left to test; R2 is then exactly 8 and
                    // the outer loop ends.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        ctx.R0 = Word(ctx.R7, 0x19801980u);
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        // An occupied slot at R2 falls through to the next pass, which places it.
                        ctx.R0 = Read8(ctx.R0, 0xD10CD10Cu);
                        { uint r = ctx.R0; ctx.Z = r == 0; }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // MOVS r1, #0x8C; LSLS r1, r1, #2
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                            ctx.R5 = 0x0203B460u;
                            ctx.R1 = 0x0000008Cu;
                            ctx.R1 = ctx.R1 << 2;
                            // Skips empty slots: R2 advances until it passes 7 or lands on a slot
                            // whose first byte is nonzero.
                            while (true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                // ADDS r3 += 4; ADDS r2 += 1
                                ctx.R3 = ctx.R3 + 0x00000004u;
                                ctx.R2 = ctx.R2 + 0x00000001u;
                                // CMP r2, #7
                                { uint a = ctx.R2, b = 0x00000007u, d; d = a - b;
                                  ctx.N = (int)d < 0; ctx.Z = d == 0;
                                  ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                                if (!ctx.Z && ctx.N == ctx.V)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                ctx.R0 = Word(ctx.R5, 0x18401840u);
                                ctx.R0 = ctx.R0 + ctx.R3;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = Read8(ctx.R0, 0xD0F5D0F5u);
                                { uint r = ctx.R0; ctx.Z = r == 0; }
                                if (!ctx.Z)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint r = ctx.R2 - 0x00000008u; ctx.Z = r == 0; }
                    // R2 only ever grows by one from values of 7 or less, so reaching exactly 8 is
                    // the exit condition.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        continue;
                    }
                    break;
                } while (true);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r4, #7
                { uint a = ctx.R4, b = 0x00000007u, d; d = a - b;
                  ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = a >= b;
                  ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                // R4 now equals the number of occupied slots; when it is 8, no slot is cleared.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    do
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        // The shifts by 24 pass only the low byte of R4 as the slot index.
                        ctx.R0 = ctx.R4 << 24;
                        {
                            uint s = ctx.R0 >> 24;
                            ctx.N = (int)s < 0; ctx.Z = s == 0; ctx.C = (ctx.R0 & (1U << 23)) != 0;
                            ctx.R0 = s;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080918DBu;
                        // Clears slot R4. The loop keeps its index in R4 because
                        // InitKecleonShopItem overwrites R0-R2.
                        RecompiledFuncs.Funcs.InitKecleonShopItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080918DAu)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R4 + 0x00000001u;
                        { uint a = ctx.R4, b = 0x00000007u, d; d = a - b;
                          ctx.N = (int)d < 0; ctx.Z = d == 0; ctx.C = a >= b;
                          ctx.V = (int)((a ^ b) & (a ^ d)) < 0; }
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while (true);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    // Restores r4-r7 from the four words pushed at entry, lowest address first.
                    ctx.R4 = Read32(kspR0, 0x47004700u);
                    ctx.R5 = Read32(kspR0 + 4U, 0x47004700u);
                    ctx.R6 = Read32(kspR0 + 8U, 0x47004700u);
                    ctx.R7 = Read32(kspR0 + 12U, 0x47004700u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(kspR0, 4);
                    ctx.R13 = kspSave + 16U;
                }
                {
                    uint kspSave = ctx.R13;
                    uint kspR0 = kspSave;
                    // The saved lr is popped into R0 and used as the return target, so R0 carries
                    // no result out of this routine.
                    ctx.R0 = Read32(kspR0, 0u);
                    ctx.R13 = kspSave + 4U;
                }
                uint kejTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(kejTarget, (kejTarget & 1u) != 0);
                if ((kejTarget & ~1u) != kejPc)
                {
                    // A target inside this routine's own guest address range raises JumpError
                    // instead of being dispatched.
                    if ((kejTarget & ~1u) >= 0x08091876u && (kejTarget & ~1u) < 0x080918ECu) throw Recomp.JumpError(nameof(FillKecleonShopGaps), 0x080918E4u, kejTarget);
                    Recomp.IndirectJump(ctx, kejTarget);
                }
            }
        }
    }
}
