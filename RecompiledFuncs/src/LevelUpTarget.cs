/*
 * Emulates one Thumb routine on the shared RecompContext. It takes R0, R1 (an entity that must
 * pass EntityIsValid), R2 (an amount added to a field), R3 and one stack word as arguments. For a
 * valid entity whose record byte at offset 64 is neither 0x4A nor 0x47, it adds R2 to the record
 * byte at offset 9 and caps the sum at 100; if the capped value differs from the current byte, it
 * calls GetLvlUpEntry and LevelUp and writes stat differences to a fixed memory block. Two
 * tactic-flag snapshots, taken before and after, are compared so that one message is posted for
 * each newly set flag. Every step charges Scheduler.Cycles, and every call site checks Recomp
 * unwinding before it goes on.
 */
using System;
using System.Runtime.CompilerServices;

using LibRecomp;

using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static unsafe void LevelUpTarget(LibRecomp.RecompContext ctx) {
                // init_R14 keeps the caller's return address with the Thumb bit cleared; the
                // epilogue compares the popped return word against it to choose between a plain C#
                // return and Recomp.IndirectJump.
                var init_R14 = ctx.R14 & ~1u;
                // The entry cost is charged first, and pending scheduler events run as soon as the
                // count reaches NextEvent, so they fire on the emulated timeline before the
                // routine touches memory.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 3, 4, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and the link register as five words, with R4 at the lowest address
                // and R14 at the top; the epilogue pops the same layout.
                ctx.R13 = (uint)(ctx.R13 -20);
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 +4, ctx.R5);
                Memory.Write32(ctx.R13 +8, ctx.R6);
                Memory.Write32(ctx.R13 +12, ctx.R7);
                Memory.Write32(ctx.R13 +16, ctx.R14);
                // The five stores are charged as one burst, so the amount from
                // CPUTiming.SequentialSaving is subtracted from Scheduler.Cycles instead of each
                // word being charged alone.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 5);
                // R8–R10 are copied through R5–R7 and stored as a second 12-byte group; the
                // epilogue pops that group into R3–R5 and moves it back to R8–R10.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                ctx.R13 = (uint)(ctx.R13 -12);
                Memory.Write32(ctx.R13, ctx.R5);
                Memory.Write32(ctx.R13 +4, ctx.R6);
                Memory.Write32(ctx.R13 +8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                // Reserves 56 bytes of locals. sp+0 receives GetLvlUpEntry output, sp+12 and sp+24
                // are two 12-byte flag buffers, sp+36 holds the truncated stack argument, sp+40
                // holds the LevelUp result, and sp+44 to sp+52 hold stat snapshots.
                ctx.R13 = (uint)(ctx.R13 -56);
                // R9, R8 and R10 hold the first, second and fourth arguments for the rest of the
                // routine, because these are the registers this routine saved and restores on
                // exit.
                ctx.R9 = ctx.R0;
                ctx.R8 = ctx.R1;
                {
                    // Adding zero copies the third argument into R4 and clears V; R4 is later
                    // added to the byte at offset 9.
                    uint RnNUM = (uint)ctx.R2; uint RmNUM = 0; var res = (uint)(RnNUM + RmNUM); ctx.V = (int)((RnNUM ^ res) & (RmNUM ^ res)) < 0; ctx.R4 = res;
                }
                // The offset 88 is the 56 bytes of locals plus the 12 and 20 pushed bytes, so this
                // load reads the first word the caller placed on the stack, which is the fifth
                // argument.
                ctx.R0 = (uint)Loads.Word(ctx.R13 +88, 236654107);//[sp, #0x58]
                // A left shift by 24 followed by a right shift by 24 keeps only the low byte; for
                // example, 0x1234 becomes 0x34. R10 therefore holds the fourth argument as an
                // unsigned byte.
                ctx.R3 = ctx.R3 << 24;
                ctx.R3 = ctx.R3 >> 24;
                ctx.R10 = ctx.R3;
                ctx.R0 = ctx.R0 << 24;
                {
                    // The same byte truncation, this time setting flags: C takes bit 23 of the
                    // shifted value, the last bit shifted out. The result is spilled to sp+36 for
                    // the later LevelUp call.
                    uint res = ctx.R0 >> 24; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = (ctx.R0 & 8388608) != 0; ctx.R0 = res;
                }
                Memory.Write32(ctx.R13 +36, ctx.R0);
                // EntityIsValid receives the entity in R0. R14 holds its return address with the
                // low bit set, and the resume check after the call uses the same address with that
                // bit cleared.
                ctx.R0 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134684719u;
                EntityIsValid(ctx);
                // If the callee left Recomp unwinding and TryResumeAt rejects this point, the
                // routine returns at once and skips both its epilogue and the rest of its work.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684718u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result is tested. A zero byte jumps straight to L_0, so
                // an invalid entity does nothing except take down the frame.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint RnNUM = (uint)ctx.R0; uint RmNUM = (uint)0; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_0;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                // sp+40 starts at zero and collects LevelUp's result byte; it stays zero when no
                // level change happens.
                ctx.R0 = 0;
                Memory.Write32(ctx.R13 +40, ctx.R0);
                ctx.R1 = ctx.R8;
                // R5 holds the record pointer loaded from offset 0x70 of the entity for the rest
                // of the routine; every field offset below is relative to it.
                ctx.R5 = (uint)Loads.Word(ctx.R1 +112, 671098880);//[r1, #0x70]
                ctx.R0 = Memory.Read8(ctx.R5 +7, 3489910787);//[r5, #0x7]
                {
                    uint RnNUM = (uint)ctx.R0; uint RmNUM = 0; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                }
                // A nonzero byte at offset 7 makes GetUnlockedTacticFlags fill the 12-byte buffer
                // at sp+12 for the current byte at offset 9. The same byte is read again later to
                // decide whether the flag comparison runs.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    ctx.R0 = ctx.R13 +12;
                    ctx.R1 = Memory.Read8(ctx.R5 +9, 4252958078);//[r5, #0x9]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134684749u;
                    GetUnlockedTacticFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684748u)) return;
                }
                // Snapshots the fields before any change: the signed halfword at 16 goes to sp+44,
                // bytes 20 and 21 go to R6 and R7, and bytes 22 and 23 go to sp+48 and sp+52.
                // These are subtracted from the new values after LevelUp.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 0, 2, 7, 2);
                ctx.R0 = 16;
                ctx.R2 = Loads.SignedHalfword(ctx.R5 +ctx.R0, 2100198702);//[r5, r0]
                Memory.Write32(ctx.R13 +44, ctx.R2);
                ctx.R6 = Memory.Read8(ctx.R5 +20, 2108259753);//[r5, #0x14]
                ctx.R7 = Memory.Read8(ctx.R5 +21, 2433519884);//[r5, #0x15]
                ctx.R1 = Memory.Read8(ctx.R5 +22, 2112519658);//[r5, #0x16]
                Memory.Write32(ctx.R13 +48, ctx.R1);
                ctx.R2 = Memory.Read8(ctx.R5 +23, 472390696);//[r5, #0x17]
                Memory.Write32(ctx.R13 +52, ctx.R2);
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 +64;
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713);//[r0]
                {
                    // R0 becomes 1 when the byte at offset 64 is 0x4A or 0x47 and 0 otherwise; at
                    // L_2 a value of 1 skips the whole level change.
                    uint RnNUM = (uint)ctx.R0; uint RmNUM = 0x4a; uint res = (uint)(RnNUM - RmNUM); ctx.Z = res == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint RnNUM = (uint)ctx.R0; uint RmNUM = 0x47; uint res = (uint)(RnNUM - RmNUM); ctx.Z = res == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_2;
L_1:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 0;
L_2:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint RnNUM = (uint)ctx.R0; uint RmNUM = 0; uint res = (uint)(RnNUM - RmNUM); ctx.Z = res == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 +9, 711141987);//[r5, #0x9]
                    // The add is unsigned, but the compare with 99 is signed: sums up to 99 are
                    // kept and anything above becomes 100. For example, 98 + 5 = 103 gives 100,
                    // while 40 + 3 = 43 stays 43.
                    ctx.R2 = ctx.R0 + ctx.R4;
                    {
                        uint RnNUM = (uint)ctx.R2; uint RmNUM = 0x63; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                    }
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = 0x64;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        // When the capped value equals the current byte (for example 100 already
                        // at 100), the level-up block is skipped and sp+40 stays zero.
                        uint RnNUM = (uint)ctx.R2; uint RmNUM = (uint)ctx.R0; uint res = (uint)(RnNUM - RmNUM); ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        {
                            // GetLvlUpEntry receives the buffer at sp in R0, the signed halfword
                            // at offset 2 in R1 and the capped value still in R2; its first output
                            // word is then stored at offset 24 of the record.
                            uint res = (uint)0x2; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R0 = res;
                        }
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 +ctx.R0, 4028362779);//[r5, r0]
                        ctx.R0 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134684815u;
                        GetLvlUpEntry(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684814u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 1, 2);
                        ctx.R0 = (uint)Loads.Word(ctx.R13, 1179141704);//[sp, #0x0]
                        Memory.Write32(ctx.R5 +24, ctx.R0);
                        // LevelUp receives the first argument, the entity, the fourth-argument
                        // byte and the truncated fifth argument, in that order.
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R8;
                        ctx.R2 = ctx.R10;
                        ctx.R3 = (uint)Loads.Word(ctx.R13 +36, 4187617689);//[sp, #0x24]
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134684831u;
                        LevelUp(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684830u)) return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                        ctx.R1 = (uint)Loads.Word(ctx.R13 +40, 101189128);//[sp, #0x28]
                        // LevelUp's result is ORed into sp+40 and cut to a byte; only a nonzero
                        // result leads on to the stat report.
                        ctx.R1 = ctx.R1 | ctx.R0;
                        ctx.R0 = ctx.R1 << 24;
                        ctx.R0 = ctx.R0 >> 24;
                        Memory.Write32(ctx.R13 +40, ctx.R0);
                        {
                            uint res = (uint)ctx.R0; ctx.Z = res == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // The stat report is written only when the byte at offset 6 is zero.
                            ctx.R0 = Memory.Read8(ctx.R5 +6, 3508130073);//[r5, #0x6]
                            {
                                uint res = (uint)ctx.R0; ctx.Z = res == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Writes five words to the fixed block at R1, each being a current
                                // field minus its snapshot, in the order halfword 16, byte 20,
                                // byte 22, byte 21, byte 23. For example, byte 20 going from 12 to
                                // 14 stores 2 at R1+4.
                                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(3, 6, 7, 7, 2);
                                ctx.R1 = 33742384;
                                ctx.R2 = 16;
                                ctx.R0 = Loads.SignedHalfword(ctx.R5 +ctx.R2, 444603008);//[r5, r2]
                                ctx.R2 = (uint)Loads.Word(ctx.R13 +44, 1611161608);//[sp, #0x2c]
                                ctx.R0 = ctx.R0 - ctx.R2;
                                Memory.Write32(ctx.R1, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R5 +20, 1615355976);//[r5, #0x14]
                                ctx.R0 = ctx.R0 - ctx.R6;
                                Memory.Write32(ctx.R1 +4, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R5 +22, 444603008);//[r5, #0x16]
                                ctx.R2 = (uint)Loads.Word(ctx.R13 +48, 1619550344);//[sp, #0x30]
                                ctx.R0 = ctx.R0 - ctx.R2;
                                Memory.Write32(ctx.R1 +8, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R5 +21, 1623744712);//[r5, #0x15]
                                ctx.R0 = ctx.R0 - ctx.R7;
                                Memory.Write32(ctx.R1 +12, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R5 +23, 444603008);//[r5, #0x17]
                                ctx.R2 = (uint)Loads.Word(ctx.R13 +52, 1627939080);//[sp, #0x34]
                                ctx.R0 = ctx.R0 - ctx.R2;
                                Memory.Write32(ctx.R1 +16, ctx.R0);
                                // sub_807218C runs with the entity in R0, and only when the
                                // fourth-argument byte in R10 is nonzero.
                                ctx.R0 = ctx.R10;
                                {
                                    uint RnNUM = (uint)ctx.R0; uint RmNUM = (uint)0; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R8;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134684903u;
                                    sub_807218C(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684902u)) return;
                                }
                            }
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Byte 7 is read again here, so the second snapshot and the comparison depend on
                // its value after the level change.
                ctx.R0 = Memory.Read8(ctx.R5 +7, 3491876897);//[r5, #0x7]
                {
                    uint res = (uint)ctx.R0; ctx.Z = res == 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // GetUnlockedTacticFlags fills the second buffer at sp+24 for the byte at
                    // offset 9 as it stands now; R4 keeps that buffer's base for the loop.
                    ctx.R4 = ctx.R13 +24;
                    ctx.R1 = Memory.Read8(ctx.R5 +9, 4028428316);//[r5, #0x9]
                    // Adding zero only copies R4 to R0 and sets flags; nothing reads those flags
                    // before the call.
                    ctx.R0 = (uint)(ctx.R4 + 0);  {
                        uint res = (uint)ctx.R0; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < ctx.R4; ctx.V = (int)((ctx.R4 ^ res) & (0 ^ res)) < 0; ctx.R0 = res;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134684919u;
                    GetUnlockedTacticFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684918u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R6 = 0;
                    ctx.R7 = ctx.R13 +12;
                    // Pending events are handled on every pass, so the scheduler keeps up even
                    // when several messages are posted in a row.
                    do {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = ctx.R7 + ctx.R6;
                        ctx.R0 = Memory.Read8(ctx.R0, 3507736851);//[r7, r6]
                        {
                            uint res = (uint)ctx.R0; ctx.Z = res == 0;
                        }
                        // An entry counts as new only when its byte at sp+12 is 0 and its byte at
                        // sp+24 is exactly 1; any other pair of values is passed over.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R0 = ctx.R4 + ctx.R6;
                            ctx.R0 = Memory.Read8(ctx.R0, 3507474703);//[r4, r6]
                            {
                                uint RnNUM = (uint)ctx.R0; uint RmNUM = 0x1; uint res = (uint)(RnNUM - RmNUM); ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                // For each new entry, SubstitutePlaceholderStringTags receives a
                                // fixed buffer, the entity and 0; CopyTacticsNameToBuffer receives
                                // another fixed buffer and the entry index as a byte; then
                                // TryDisplayDungeonLoggableMessage3_Async receives the first
                                // argument, the entity and a word loaded from a fixed address.
                                ctx.R0 = 33742744;
                                ctx.R1 = ctx.R8;
                                {
                                    uint res = 0; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R2 = res;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684949u;
                                SubstitutePlaceholderStringTags(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684948u)) return;
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 0, 1);
                                ctx.R1 = ctx.R6 << 24;
                                {
                                    uint res = ctx.R1 >> 24; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = (ctx.R1 & 8388608) != 0; ctx.R1 = res;
                                }
                                ctx.R0 = 33742424;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684959u;
                                CopyTacticsNameToBuffer(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684958u)) return;
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                ctx.R0 = 135264048;
                                ctx.R2 = (uint)Loads.Word(ctx.R0, 1178682945);//[r0]
                                ctx.R0 = ctx.R9;
                                ctx.R1 = ctx.R8;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134684971u;
                                TryDisplayDungeonLoggableMessage3_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134684970u)) return;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // The exit test is signed greater than 11 after the increment, so the body
                        // runs for R6 = 0 to 11, twelve entries, which matches the 12-byte spacing
                        // between the two buffers.
                        ctx.R6 = ctx.R6 + 1;
                        {
                            uint RnNUM = (uint)ctx.R6; uint RmNUM = 0xb; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                        }
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } while(true);
                }
                // These two clears run whenever the entity was valid, whether or not anything
                // changed: 254 << 1 = 508 selects the word at offset 508, and the byte at offset
                // 329 is also zeroed.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 3, 2, 2, 0);
                ctx.R1 = 254;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R5 + ctx.R1;
                ctx.R1 = 0;
                Memory.Write32(ctx.R0, ctx.R1);
                ctx.R2 = 329;
                ctx.R0 = ctx.R5 + ctx.R2;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                // When sp+40 is still zero (LevelUp reported nothing or was never called) and the
                // fourth-argument byte is nonzero, a different message is posted using the word at
                // another fixed address.
                ctx.R0 = (uint)Loads.Word(ctx.R13 +40, 3507343629);//[sp, #0x28]
                {
                    uint RnNUM = (uint)ctx.R0; uint RmNUM = 0; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R10;
                    {
                        uint RnNUM = (uint)ctx.R1; uint RmNUM = (uint)0; uint res = (uint)(RnNUM - RmNUM); ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = RnNUM >= RmNUM; ctx.V = (int)((RnNUM ^ RmNUM) & (RnNUM ^ res)) < 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 33742744;
                        ctx.R1 = ctx.R8;
                        {
                            uint res = 0; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R2 = res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134685015u;
                        SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685014u)) return;
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 135240564;
                        ctx.R2 = (uint)Loads.Word(ctx.R0, 1178682945);//[r0]
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134685027u;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134685026u)) return;
                    }
                }
// Shared exit for every path, including the invalid-entity jump: it frees the 56 bytes of locals,
// then pops in the reverse order of the pushes.
L_0:
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 +56;
                {
                    var addr = ctx.R13;
                    // The 12-byte group comes back through R3–R5 and is moved into R8–R10,
                    // restoring the caller's values.
                    ctx.R3 = Memory.Read32(addr, 1184974497);
                    ctx.R4 = Memory.Read32(addr +4, 1184974497); ctx.R5 = Memory.Read32(addr +8, 1184974497); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3); 
                }
                ctx.R13 = ctx.R13 +12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    var addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr, 1191200512);
                    ctx.R5 = Memory.Read32(addr +4, 1191200512); ctx.R6 = Memory.Read32(addr +8, 1191200512); ctx.R7 = Memory.Read32(addr +12, 1191200512); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4); 
                }
                ctx.R13 = ctx.R13 +16;
                {
                    var addr = ctx.R13;
                    // The saved link register is popped into R0, so on exit R0 holds that address
                    // rather than a result.
                    ctx.R0 = Memory.Read32(addr, 0);
                }
                ctx.R13 = ctx.R13 +4;
                {
                    uint _table1 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_table1, (_table1 & 1) != 0);
                    // A popped address equal to the entry return address simply returns from this
                    // C# method. Otherwise, a target from 0x807200A up to but not including
                    // 0x807218C raises JumpError, and any other target goes through
                    // Recomp.IndirectJump with the full value, Thumb bit included.
                    if ((_table1 & ~1u) != init_R14) {
                        if ((_table1 & ~1u) >= 0x807200A && (_table1 & ~1u) < 0x807218C) {
                            throw Recomp.JumpError(nameof(LevelUpTarget), 134685040u, _table1);
                        }
                        Recomp.IndirectJump(ctx, _table1);
                    }
                }
                return;
            }
        }
    }
}
