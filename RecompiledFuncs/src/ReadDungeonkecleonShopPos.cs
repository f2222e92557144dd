/*
 * Four routines that work on an emulated CPU's registers (ctx) and guest memory, adding to Cycles
 * for each stretch of work and calling Recomp.HandleEvents once Cycles reaches NextEvent. Two of
 * them fill a caller-supplied record: they zero it, then call Funcs.ReadBytes once per field with
 * R0 passed through, R1 pointing at the field and R2 = 1. ReadSpeedCounters forwards R0-R2 to
 * ReadBytes unchanged, and IsPositionActuallyInSight compares two positions using Funcs.GetTile
 * and a table reached through a pointer stored at 0x0203B418. All four push the registers they use
 * plus R14 onto the guest stack at R13, set R14 to an odd resume address before each helper call,
 * and return early when an unwind is under way and TryResumeAt refuses that address minus one. On
 * exit, a popped target equal to the entry link returns to the C# caller, a target inside the
 * method's own address range throws Recomp.JumpError, and any other target goes to
 * Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R0 to pass through to ReadBytes and R1 to point at four 32-bit words; zeroes
            /// all four, then calls ReadBytes for the words at offsets 0, 4, 8 and 12 with R2 = 1.
            /// On return R0 holds the popped return address, not a result.
            /// </summary>
            public static void ReadDungeonkecleonShopPos(RecompContext ctx) {
                // link is the caller's return address with bit 0 cleared; the exit path compares
                // the popped target against it to tell a plain return from a jump elsewhere.
                uint link = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(5, 2, 2, 3, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                // Pushes R4, R5 and R14 as one 12-byte block, lowest address first, so the pop at
                // the end reads R4 at SP, R5 at SP+4 and the saved R14 at SP+8.
                uint sp = ctx.R13;
                uint newSp = sp - 12u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 3);
                ctx.R13 = sp - 12u;
                // R5 keeps the first argument and R4 the destination across the helper calls; both
                // were pushed above, so the caller gets its own values back.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                // All 16 bytes are zeroed before any read, so each word starts at 0 ahead of its
                // ReadBytes call.
                ctx.R0 = 0;
                Write32(ctx.R4, ctx.R0);
                Write32(ctx.R4 + 4, ctx.R0);
                Write32(ctx.R4 + 8, ctx.R0);
                Write32(ctx.R4 + 12, ctx.R0);
                ctx.R0 = ctx.R5 + 0u;
                // C and V are cleared and N and Z follow R2 = 1, as a flag-setting move would
                // leave them; the helper gets R0 = first argument, R1 = current field, R2 = 1.
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // 0x08083239 is the resume point with bit 0 set; during an unwind the next line
                // asks to resume at 0x08083238 and leaves the method if that is refused.
                ctx.R14 = 0x08083239u; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083238u)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R1 and R0 are rebuilt from R4 and R5 before every call because the ARM calling
                // convention does not keep R0-R3 across calls.
                ctx.R1 = ctx.R4 + 4;
                ctx.R0 = ctx.R5 + 0u;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08083243u; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083242u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 8;
                ctx.R0 = ctx.R5 + 0u;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808324Fu; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808324Eu)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R4 itself is advanced to the last field here; the pop restores the caller's R4
                // anyway.
                ctx.R4 = ctx.R4 + 12;
                ctx.R0 = ctx.R5 + 0u;
                ctx.R1 = ctx.R4 + 0u;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808325Bu; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808325Au)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 and R5, then the saved R14 into R0, leaving R13 at its entry value after
                // 12 bytes in total.
                uint popSp = ctx.R13;
                ctx.R4 = Read32(popSp + 0, 0x47004700u); ctx.R5 = Read32(popSp + 4, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(popSp, 2);
                ctx.R13 = popSp + 8;
                uint popSp2 = ctx.R13;
                ctx.R0 = Read32(popSp2 + 0, 0xB530B530u);
                ctx.R13 = popSp2 + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to link is the normal return and simply falls out of the method.
                // Otherwise a target from 0x08083222 up to, but not including, 0x08083260, the
                // span holding this method's own resume addresses, throws JumpError; any other
                // target is passed to IndirectJump.
                if ((target & ~1u) != link) {
                    if ((target & ~1u) >=  0x08083222u && (target & ~1u) <  0x08083260u) {
                        throw Recomp.JumpError("ReadDungeonkecleonShopPos", 0x0808325Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Same shape as ReadDungeonkecleonShopPos but for two 16-bit fields: zeroes the
            /// halfwords at R1 and R1+2, then calls ReadBytes for each in turn with R0 passed
            /// through and R2 = 1.
            /// </summary>
            public static void ReadDungeonUnkE260(RecompContext ctx) {
                uint link = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(5, 2, 2, 1, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint newSp = sp - 12u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 3);
                ctx.R13 = sp - 12u;
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R0 = 0;
                // Write16 stores the low half of R0, which is 0, so both fields start cleared.
                Write16(ctx.R4, (ushort)ctx.R0);
                Write16(ctx.R4 + 2, (ushort)ctx.R0);
                ctx.R0 = ctx.R5 + 0u;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08083275u; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083274u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // Advancing R4 by 2 points it at the second halfword; the pop restores the
                // caller's R4.
                ctx.R4 = ctx.R4 + 2;
                ctx.R0 = ctx.R5 + 0u;
                ctx.R1 = ctx.R4 + 0u;
                ctx.C = false; ctx.V = false;
                ctx.R2 = 1; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08083281u; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08083280u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popSp = ctx.R13;
                ctx.R4 = Read32(popSp + 0, 0x47004700u); ctx.R5 = Read32(popSp + 4, 0x47004700u);
                Cycles -= CPUTiming.SequentialSaving(popSp, 2);
                ctx.R13 = popSp + 8;
                uint popSp2 = ctx.R13;
                ctx.R0 = Read32(popSp2 + 0, 0u);
                ctx.R13 = popSp2 + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != link) {
                    if ((target & ~1u) >=  0x08083262u && (target & ~1u) <  0x08083286u) {
                        throw Recomp.JumpError("ReadDungeonUnkE260", 0x08083284u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Pushes only R14 and calls ReadBytes with R0, R1 and R2 exactly as the caller left
            /// them; afterwards the return address is popped into R0 and jumped to.
            /// </summary>
            public static void ReadSpeedCounters(RecompContext ctx) {
                uint link = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // A single 4-byte push; the pop below reads this same word back from SP.
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0808328Fu; Funcs.ReadBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808328Eu)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint popSp = ctx.R13;
                ctx.R0 = Read32(popSp + 0, 0u);
                ctx.R13 = popSp + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != link) {
                    if ((target & ~1u) >=  0x0808328Au && (target & ~1u) <  0x08083292u) {
                        throw Recomp.JumpError("ReadSpeedCounters", 0x08083290u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns R0 = 1 or 0 after comparing two positions, R0 pointing at the first and R1
            /// at the second, each read as a signed 16-bit x at offset 0 and y at offset 2. GetTile
            /// looks up the first position's tile. If byte 9 of that tile is 0xFF, the result is 1
            /// only when |dx| and |dy| are both at most a limit read from a byte. Otherwise byte 9
            /// indexes a 28-byte record, and the result is 1 only when the second position lies
            /// within bounds taken from that record.
            /// </summary>
            public static void IsPositionActuallyInSight(RecompContext ctx) {
                uint link = ctx.R14 & ~1u;
                Cycles += 4 + CPUTiming.ROMFetch(4, 3, 3, 2, 2);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                uint newSp = sp - 20u;
                Write32(newSp, ctx.R4);
                Write32(newSp + 4u, ctx.R5);
                Write32(newSp + 8u, ctx.R6);
                Write32(newSp + 12u, ctx.R7);
                Write32(newSp + 16u, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(newSp, 5);
                ctx.R13 = sp - 20u;
                // R4 = first position, R6 = second, R7 = 0x0203B418, whose stored word is a base
                // pointer read twice below; R4-R7 were pushed, so the caller keeps its values.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R7 = 0x0203B418u;
                // Loads the base pointer through R7 and reads the byte at base + 0x18209 into R5;
                // that byte is the distance limit for the 0xFF case.
                ctx.R0 = Loads.Word(ctx.R7, 0x18401840u);
                ctx.R1 = 0x18209u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R5 = Read8(ctx.R0, 0xD100D100u);
                // A zero byte is replaced by 2, so the limit is never 0: byte 0 gives R5 = 2, and
                // byte 4 keeps R5 = 4.
                uint diff = ctx.R5 - 0u;
                ctx.Z = diff == 0;
                ctx.C = ctx.R5 >= 0;
                ctx.V = (int)((ctx.R5 ^ 0u) & (ctx.R5 ^ diff)) < 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0x02u;
                }
                // GetTile receives the first position's x in R0 and y in R1, both sign-extended;
                // R2 and R3 only hold offsets.
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 3, 0, 2);
                ctx.R2 = 0x0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 0x5EE15EE1u);
                ctx.R3 = 0x2u;
                ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0xF94BF94Bu);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080832B7u; Funcs.GetTile(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080832B6u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // GetTile returns a pointer in R0, and byte 9 behind it picks the path: any value
                // other than 0xFF goes to checkRoomBounds with that byte still in R1, and 0xFF
                // falls through to the distance test.
                ctx.R1 = Read8(ctx.R0 + 9, 0xD119D119u);
                uint tileDiff = ctx.R1 - 0xFFu;
                ctx.Z = tileDiff == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkRoomBounds;
                }
                // R1 = first x minus second x; the next branch negates it when negative, giving
                // |dx|. V always comes out false here, so N alone decides the negation.
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R0 = 0x0u;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EB05EB0u);
                ctx.R2 = 0x0u;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 0x29002900u);
                ctx.R1 = ctx.R1 - ctx.R0;
                ctx.N = (int)ctx.R1 < 0; ctx.V = (int)((ctx.R1 ^ 0u) & (ctx.R1 ^ ctx.R1 - 0u)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 0 - ctx.R1;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint dxDiff = ctx.R1 - ctx.R5;
                ctx.N = (int)dxDiff < 0;
                ctx.Z = dxDiff == 0;
                ctx.C = ctx.R1 >= ctx.R5;
                ctx.V = (int)((ctx.R1 ^ ctx.R5) & (ctx.R1 ^ dxDiff)) < 0;
                // Taken only when |dx| is greater than R5 as signed values, so a distance equal to
                // the limit still passes: with R5 = 2, x values 5 and 7 pass, while 10 and 7 fail.
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto notInSight;
                }
                // The same test for y; R4 is reused as an offset register because the first
                // position is not read again.
                Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                ctx.R3 = 0x2u;
                ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R3, 0x5F305F30u);
                ctx.R4 = 0x2u;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 0x28002800u);
                ctx.R0 = ctx.R1 - ctx.R0;
                ctx.N = (int)ctx.R0 < 0; ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ ctx.R0 - 0u)) < 0;
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 0 - ctx.R0;
                }
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint dyDiff = ctx.R0 - ctx.R5;
                ctx.N = (int)dyDiff < 0;
                ctx.Z = dyDiff == 0;
                ctx.C = ctx.R0 >= ctx.R5;
                ctx.V = (int)((ctx.R0 ^ ctx.R5) & (ctx.R0 ^ dyDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto notInSight;
                }
                // Falling through here means both |dx| and |dy| are within R5. The last
                // room-bounds test also branches here; R0 is set to 1 and the zero store is
                // skipped.
                inSight:
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Pending events are handled again on this path, which both the distance test and
                // the room-bounds branch reach.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x1u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto restoreRegisters;
                // R1 holds the tile byte, 0 to 254 since 0xFF was ruled out. The record address is
                // base + 0x104C4 + index * 28, built as ((index << 3) - index) << 2; for index 3
                // that is 24 - 3 = 21, then times 4 = 84.
                checkRoomBounds:
                Cycles += 4 + CPUTiming.ROMFetch(7, 1, 4, 0, 4);
                ctx.R0 = ctx.R1 << 0x3;
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R0 = ctx.R0 << 0x2;
                ctx.R1 = 0x104C4u;
                ctx.R0 = ctx.R0 + ctx.R1;
                // R7 still holds 0x0203B418 because it is preserved across GetTile, so the base
                // pointer is read again from the same place.
                ctx.R1 = Loads.Word(ctx.R7, 0x22022202u);
                ctx.R1 = ctx.R1 + ctx.R0;
                // First bound: the halfword at record + 2, minus 1, checked against the second x,
                // which is kept in R3 for the third test; the position fails if the bound is
                // greater.
                ctx.R2 = 0x2u;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x24002400u);
                ctx.R0 = ctx.R0 - 0x1u;
                ctx.R4 = 0x0u;
                ctx.R3 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 0xDC10DC10u);
                ctx.N = (int)ctx.R0 - (int)ctx.R3 < 0; ctx.Z = ctx.R0 == ctx.R3; ctx.C = ctx.R0 >= ctx.R3; ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ (ctx.R0 - ctx.R3))) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Second bound: the halfword at record + 4, minus 1, checked against the
                    // second y, which is kept in R2 for the fourth test.
                    Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R2 = 0x4u;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 0x24022402u);
                    ctx.R0 = ctx.R0 - 0x1u;
                    ctx.R4 = 0x2u;
                    ctx.R2 = Loads.SignedHalfword(ctx.R6 + ctx.R4, 0xDC09DC09u);
                    ctx.N = (int)ctx.R0 - (int)ctx.R2 < 0; ctx.Z = ctx.R0 == ctx.R2; ctx.C = ctx.R0 >= ctx.R2; ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ (ctx.R0 - ctx.R2))) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Third bound: the halfword at record + 6, plus 1; the position fails when
                        // this is less than or equal to x, so x must be at most the stored value.
                        Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R4 = 0x6u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 0x42984298u);
                        ctx.R0 = ctx.R0 + 0x1u;
                        ctx.N = (int)ctx.R0 - (int)ctx.R3 < 0; ctx.Z = ctx.R0 == ctx.R3; ctx.C = ctx.R0 >= ctx.R3; ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ (ctx.R0 - ctx.R3))) < 0;
                        if (ctx.Z || ctx.N != ctx.V) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Fourth bound: the halfword at record + 8, plus 1; control jumps to
                            // inSight only when it exceeds y. Together the tests accept x from
                            // record[+2] - 1 to record[+6] and y from record[+4] - 1 to
                            // record[+8]; stored values 5 and 10 accept x from 4 through 10.
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            ctx.R3 = 0x8u;
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x42904290u);
                            ctx.R0 = ctx.R0 + 0x1u;
                            ctx.N = (int)ctx.R0 - (int)ctx.R2 < 0; ctx.Z = ctx.R0 == ctx.R2; ctx.C = ctx.R0 >= ctx.R2; ctx.V = (int)((ctx.R0 ^ ctx.R2) & (ctx.R0 ^ (ctx.R0 - ctx.R2))) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto inSight;
                            }
                        }
                    }
                }
                // Reached by each failed distance or bound test; sets R0 = 0.
                notInSight:
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0x0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                // Pops R4-R7, then pops the return address into R1 rather than R0, so the 0 or 1
                // in R0 reaches the caller.
                restoreRegisters:
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint popSp = ctx.R13;
                ctx.R4 = Read32(popSp + 0, 0x47084708u); ctx.R5 = Read32(popSp + 4, 0x47084708u); ctx.R6 = Read32(popSp + 8, 0x47084708u); ctx.R7 = Read32(popSp + 12, 0x47084708u);
                Cycles -= CPUTiming.SequentialSaving(popSp, 4);
                ctx.R13 = popSp + 16;
                uint popSp2 = ctx.R13;
                ctx.R1 = Read32(popSp2 + 0, 0u);
                ctx.R13 = popSp2 + 4;
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != link) {
                    // The self-range runs from 0x08083296 to 0x0808333C and holds this method's
                    // GetTile resume address, 0x080832B7.
                    if ((target & ~1u) >=  0x08083296u && (target & ~1u) <  0x0808333Cu) {
                        throw Recomp.JumpError("IsPositionActuallyInSight", 0x08083334u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
