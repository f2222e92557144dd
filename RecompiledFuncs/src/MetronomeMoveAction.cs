/*
 * Three move handlers written as straight-line code over emulated registers. Each takes its
 * arguments in ctx.R0–R3 and saves callee-saved registers and its return address on an emulated
 * stack in Memory. It then calls other Funcs handlers with R14 set to a return address, and at the
 * end pops the saved address to either fall back to the caller or jump there through
 * Recomp.IndirectJump. Cycle costs are added to Scheduler.Cycles block by block, and pending
 * events are handled only at entry when the count reaches NextEvent. After each call, a set
 * Recomp.IsUnwinding ends the method unless TryResumeAt accepts the even return address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Runs the move at the index loaded from a fixed word. Each table entry is 8 bytes, and
        /// the halfword at entry offset 0 and the word at offset 4 are both read from it. The result is the low
        /// byte of that routine's return value, given back in R0.
        /// </summary>
        public static void MetronomeMoveAction(RecompContext ctx)
        {
            // The return address with bit 0 cleared; the popped address is compared with it at the
            // end, so a normal return just falls out of the method instead of making an indirect
            // jump.
            uint savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(9, 4, 4, 2, 2);
            // Pending scheduler events are handled only here at entry; later cycle additions in
            // this method are not checked against NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and the return address (16 bytes, lowest register at the lowest
            // address) so the epilogue can pop them in the same order; SequentialSaving is
            // subtracted because the stores are consecutive.
            uint value3 = ctx.R13;
            uint address4 = value3 - 16;
            Memory.Write32(address4, ctx.R4);
            Memory.Write32(address4 + 4, ctx.R5);
            Memory.Write32(address4 + 8, ctx.R6);
            Memory.Write32(address4 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address4, 4);
            ctx.R13 = value3 - 16;
            // R8 and R9 are first copied to R5 and R6 and pushed as a second 8-byte block, so 24
            // bytes are now saved.
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            uint value12 = ctx.R13;
            uint address13 = value12 - 8;
            Memory.Write32(address13, ctx.R5);
            Memory.Write32(address13 + 4, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address13, 2);
            ctx.R13 = value12 - 8;
            // Reserves 8 bytes below the saved registers; this address is handed to
            // InitPokemonMove as the buffer to fill and later to the routine called through R4.
            ctx.R13 -= 8;
            // The incoming R0, R1 and R3 are kept in R6, R8 and R9 so they survive InitPokemonMove
            // and can be passed on; the incoming R2 is not kept.
            ctx.R6 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R9 = ctx.R3;
            ctx.R0 = 33747496u;
            ctx.R4 = Loads.Word(ctx.R0 + 0u, 14942436u);
            ctx.R5 = 135223752u;
            // Scales the loaded index by the 8-byte entry size; index 5, for example, gives byte
            // offset 40 from the table base held in R5.
            ctx.R4 <<= 3;
            uint value19 = ctx.R4;
            uint value20 = ctx.R5;
            uint value22 = value19 + value20;
            // The flags mirror an add instruction; nothing in this method reads them before they
            // are overwritten.
            ctx.N = (int)value22 < 0;
            ctx.Z = value22 == 0;
            ctx.C = value22 < value19;
            ctx.V = (int)((value19 ^ value22) & (value20 ^ value22)) < 0;
            ctx.R0 = value22;
            // The halfword at entry offset 0 becomes the second argument to InitPokemonMove, with
            // the stack buffer as the first.
            ctx.R1 = Loads.Halfword(ctx.R0 + 0u, 4030197815u);
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set; the resume check after the call uses the same address
            // with bit 0 cleared.
            ctx.R14 = 0x0805B63B;
            Funcs.InitPokemonMove(ctx);
            // If a callee began unwinding, the method leaves at once, skipping its epilogue,
            // unless TryResumeAt accepts this return point.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B63A))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            // R4 still holds index*8, so adding base+4 addresses the word at entry offset 4, which
            // is loaded as the routine to call; index 5 reads base+44.
            ctx.R5 += 4;
            ctx.R4 += ctx.R5;
            ctx.R4 = Loads.Word(ctx.R4 + 0u, 1178682945u);
            uint value57 = ctx.R6;
            uint value58 = 0;
            uint value59 = value57 + value58;
            ctx.N = (int)value59 < 0;
            ctx.Z = value59 == 0;
            ctx.C = value59 < value57;
            ctx.V = (int)((value57 ^ value59) & (value58 ^ value59)) < 0;
            // Arguments for the routine: R0 and R1 are the caller's first two arguments, R2 is the
            // filled 8-byte buffer and R3 is the caller's fourth argument.
            ctx.R0 = value59;
            ctx.R1 = ctx.R8;
            ctx.R2 = ctx.R13;
            ctx.R3 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B64D;
            // _call_via_r4 transfers control to the address now in R4, with R14 as its return
            // point.
            Funcs._call_via_r4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B64C))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 0, 2, 1, 2);
            // Shifting left then right by 24 keeps only the low byte, so a return of 0x1FF becomes
            // 0xFF; C takes bit 23 of the shifted value, the last bit shifted out.
            ctx.R0 <<= 24;
            uint value72 = ctx.R0 >> 24;
            ctx.N = (int)value72 < 0;
            ctx.Z = value72 == 0;
            ctx.C = (ctx.R0 & 0x00800000u) != 0;
            ctx.R0 = value72;
            // Epilogue in reverse push order: drop the 8-byte buffer, pop the R8/R9 copies through
            // R3/R4 and restore them, pop R4–R6, then pop the return address into R1.
            ctx.R13 += 8;
            uint value74 = ctx.R13;
            uint address77 = value74;
            ctx.R3 = Memory.Read32(address77, 1184974497u);
            ctx.R4 = Memory.Read32(address77 + 4, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address77, 2);
            ctx.R13 = value74 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint value81 = ctx.R13;
            uint address84 = value81;
            ctx.R4 = Memory.Read32(address84, 1191724808u);
            ctx.R5 = Memory.Read32(address84 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(address84 + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address84, 3);
            ctx.R13 = value81 + 12;
            uint value88 = ctx.R13;
            uint address91 = value88;
            ctx.R1 = Memory.Read32(address91, 0u);
            ctx.R13 = value88 + 4;
            uint value94 = ctx.R1;
            // Only bits above bit 0 are compared with the saved return address; a match means a
            // plain return to the caller.
            Scheduler.Cycles += CPUTiming.JumpCycles(value94, (value94 & 1u) != 0);
            if ((value94 & ~1u) != savedReturnAddress)
            {
                // Unsigned subtraction folds the range test into one compare: a target below
                // 134592026 wraps to a huge value and fails, so only targets in the 78 bytes from
                // 134592026 raise JumpError.
                if ((value94 & ~1u) - 134592026 < 78)
                {
                    throw Recomp.JumpError("MetronomeMoveAction", 0x0805B65C, value94);
                }
                // Any other target is reached through IndirectJump instead of returning.
                Recomp.IndirectJump(ctx, value94);
            }
        }

        /// <summary>
        /// Returns 1 in R0 when HandleDamagingMove gives a nonzero result and 0 otherwise. The four
        /// arguments are kept in R5, R4, R7 and R6 across the calls.
        /// </summary>
        public static void DreamEaterMoveAction(RecompContext ctx)
        {
            uint savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(11, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4–R7 and the return address (20 bytes), then R8/R9 through R6/R7 (8 bytes),
            // then reserves 4 bytes at R13 for a fifth argument passed on the stack.
            uint value3 = ctx.R13;
            uint address4 = value3 - 20;
            Memory.Write32(address4, ctx.R4);
            Memory.Write32(address4 + 4, ctx.R5);
            Memory.Write32(address4 + 8, ctx.R6);
            Memory.Write32(address4 + 12, ctx.R7);
            Memory.Write32(address4 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address4, 5);
            ctx.R13 = value3 - 20;
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint value14 = ctx.R13;
            uint address15 = value14 - 8;
            Memory.Write32(address15, ctx.R6);
            Memory.Write32(address15 + 4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address15, 2);
            ctx.R13 = value14 - 8;
            ctx.R13 -= 4;
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R7 = ctx.R2;
            ctx.R6 = ctx.R3;
            // R8 holds the result and starts at 0; it becomes 1 only on the path where
            // HandleDamagingMove returns nonzero.
            ctx.R0 = 0u;
            ctx.R8 = ctx.R0;
            // The flag updates reproduce a copy followed by a move; N and Z end up reflecting the
            // constant 58 and no branch reads them.
            uint value25 = ctx.R4;
            uint value26 = 0;
            uint value28 = value25 + value26;
            ctx.C = value28 < value25;
            ctx.V = (int)((value25 ^ value28) & (value26 ^ value28)) < 0;
            ctx.R0 = value28;
            // AbilityIsActive is called with the second argument and 58; only the low byte of its
            // answer is kept in R9 for the later heal-or-damage choice.
            uint value29 = 58u;
            ctx.N = (int)value29 < 0;
            ctx.Z = value29 == 0;
            ctx.R1 = value29;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B687;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B686))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            ctx.R9 = ctx.R0;
            uint value38 = ctx.R4;
            uint value39 = 0;
            uint value41 = value38 + value39;
            ctx.N = (int)value41 < 0;
            ctx.Z = value41 == 0;
            ctx.C = value41 < value38;
            ctx.V = (int)((value38 ^ value41) & (value39 ^ value41)) < 0;
            ctx.R0 = value41;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B693;
            // IsMonsterSleeping is asked about the same entity, the second argument in R4.
            Funcs.IsMonsterSleeping(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B692))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the answer decides the branch: zero takes the message path,
            // anything else the damage path.
            ctx.R0 <<= 24;
            uint value51 = ctx.R0;
            ctx.Z = value51 == 0;
            uint value64, value65, value66, value67, value68, value69, value70, value71, value72, value73, value74, value75, value76, value77, value78, value79, value80, value81, value82, value83, value84, value85, value86, value87, value88, value89, value90, value91, value92, value93, value94, value95, value96;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                // Message path: a word loaded from a fixed address is the third argument, with the
                // first two arguments unchanged; R8 stays 0.
                ctx.R0 = 135266892u;
                ctx.R2 = Loads.Word(ctx.R0 + 0u, 471931937u);
                ctx.R0 = ctx.R5;
                uint value44 = ctx.R4;
                uint value45 = 0;
                uint value47 = value44 + value45;
                ctx.N = (int)value47 < 0;
                ctx.Z = value47 == 0;
                ctx.C = value47 < value44;
                ctx.V = (int)((value44 ^ value47) & (value45 ^ value47)) < 0;
                ctx.R1 = value47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B71F;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B71E))
                {
                    return;
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                // 128 shifted left by 1 gives 256 as the fourth argument, and the caller's fourth
                // argument is stored at R13 as the fifth.
                ctx.R3 = 128u;
                ctx.R3 <<= 1;
                Memory.Write32(ctx.R13, ctx.R6);
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R4;
                value64 = ctx.R7;
                value65 = 0;
                value66 = value64 + value65;
                ctx.N = (int)value66 < 0;
                ctx.Z = value66 == 0;
                ctx.C = value66 < value64;
                ctx.V = (int)((value64 ^ value66) & (value65 ^ value66)) < 0;
                ctx.R2 = value66;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805B6A9;
                Funcs.HandleDamagingMove(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B6A8))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero result from HandleDamagingMove skips everything below, leaving R8 at 0.
                ctx.R1 = ctx.R0;
                value67 = ctx.R1;
                value68 = 0u;
                value69 = value67 - value68;
                ctx.N = (int)value69 < 0;
                ctx.Z = value69 == 0;
                ctx.C = value67 >= value68;
                ctx.V = (int)((value67 ^ value68) & (value67 ^ value69)) < 0;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.R8 = ctx.R0;
                    // Halves the result rounding toward zero: adding the sign bit before the
                    // arithmetic shift makes -5 give -2 instead of -3, while 7 gives 3.
                    ctx.R0 = ctx.R1 >> 31;
                    ctx.R0 = ctx.R1 + ctx.R0;
                    ctx.R4 = (uint)((int)ctx.R0 >> 1);
                    value70 = ctx.R4;
                    value71 = 0u;
                    value72 = value70 - value71;
                    ctx.N = (int)value72 < 0;
                    ctx.Z = value72 == 0;
                    ctx.V = (int)((value70 ^ value71) & (value70 ^ value72)) < 0;
                    // The signed greater-than test (Z clear and N equal to V) keeps a positive
                    // half; a half of 0 or less, as when the result was 1, is raised to 1.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = 1u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    value73 = ctx.R5;
                    value74 = 0u;
                    value75 = value73 + value74;
                    ctx.C = value75 < value73;
                    ctx.V = (int)((value73 ^ value75) & (value74 ^ value75)) < 0;
                    ctx.R0 = value75;
                    value76 = 0u;
                    ctx.N = (int)value76 < 0;
                    ctx.Z = value76 == 0;
                    ctx.R1 = value76;
                    // First RollSecondaryEffect(first argument, 0); a zero low byte skips the byte
                    // update, the second roll and the heal or damage step.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805B6C7;
                    Funcs.RollSecondaryEffect(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B6C6))
                    {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    value77 = ctx.R0;
                    value78 = 0u;
                    value79 = value77 - value78;
                    ctx.N = (int)value79 < 0;
                    ctx.Z = value79 == 0;
                    ctx.C = value77 >= value78;
                    ctx.V = (int)((value77 ^ value78) & (value77 ^ value79)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // Reads a pointer at offset 112 of the first argument's object and tests
                        // the byte 251 past it; a zero byte is set to R8, which is 1 here, and a
                        // nonzero byte is left alone.
                        ctx.R0 = Loads.Word(ctx.R5 + 112u, 838545915u);
                        ctx.R1 = ctx.R0;
                        ctx.R1 += 251u;
                        ctx.R0 = Memory.Read8(ctx.R1 + 0u, 3506557185u);
                        value80 = ctx.R0;
                        ctx.Z = value80 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R0 = ctx.R8;
                            Memory.Write8(ctx.R1 + 0u, (byte)ctx.R0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        value81 = ctx.R5;
                        value82 = 0u;
                        value83 = value81 + value82;
                        ctx.C = value83 < value81;
                        ctx.V = (int)((value81 ^ value83) & (value82 ^ value83)) < 0;
                        ctx.R0 = value83;
                        value84 = 0u;
                        ctx.N = (int)value84 < 0;
                        ctx.Z = value84 == 0;
                        ctx.R1 = value84;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805B6E5;
                        // A second roll with the same arguments; only if it also succeeds does the
                        // heal or damage step run.
                        Funcs.RollSecondaryEffect(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B6E4))
                        {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        value85 = ctx.R0;
                        value86 = 0u;
                        value87 = value85 - value86;
                        ctx.N = (int)value87 < 0;
                        ctx.Z = value87 == 0;
                        ctx.C = value85 >= value86;
                        ctx.V = (int)((value85 ^ value86) & (value85 ^ value87)) < 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // R9, the saved AbilityIsActive answer, picks the step: zero heals,
                            // nonzero deals damage.
                            ctx.R0 = ctx.R9;
                            value88 = ctx.R0;
                            ctx.Z = value88 == 0;
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                                // Heal path: R8, which is 1, goes on the stack as the fifth
                                // argument; R0 and R1 both get the first argument, R2 the halved
                                // amount and R3 zero.
                                ctx.R0 = ctx.R8;
                                Memory.Write32(ctx.R13, ctx.R0);
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R5;
                                value93 = ctx.R4;
                                value94 = 0;
                                value95 = value93 + value94;
                                ctx.C = value95 < value93;
                                ctx.V = (int)((value93 ^ value95) & (value94 ^ value95)) < 0;
                                ctx.R2 = value95;
                                value96 = 0u;
                                ctx.N = (int)value96 < 0;
                                ctx.Z = value96 == 0;
                                ctx.R3 = value96;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0805B711;
                                Funcs.HealTargetHP(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B710))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                                // Damage path: 253 shifted left by 1 puts 506 in R3; R0 is the
                                // first argument, R1 the halved amount and R2 is 13.
                                ctx.R3 = 253u;
                                ctx.R3 <<= 1;
                                ctx.R0 = ctx.R5;
                                value89 = ctx.R4;
                                value90 = 0;
                                value91 = value89 + value90;
                                ctx.C = value91 < value89;
                                ctx.V = (int)((value89 ^ value91) & (value90 ^ value91)) < 0;
                                ctx.R1 = value91;
                                value92 = 13u;
                                ctx.N = (int)value92 < 0;
                                ctx.Z = value92 == 0;
                                ctx.R2 = value92;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x0805B6FF;
                                Funcs.DealDamageToEntity_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B6FE))
                                {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                }
            }
            // Common exit for every path: R8 becomes the return value, then the 4-byte slot is
            // dropped and registers are popped in reverse push order.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R0 = ctx.R8;
            ctx.R13 += 4;
            uint value177 = ctx.R13;
            uint address180 = value177;
            ctx.R3 = Memory.Read32(address180, 1184974497u);
            ctx.R4 = Memory.Read32(address180 + 4, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address180, 2);
            ctx.R13 = value177 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint value184 = ctx.R13;
            uint address187 = value184;
            ctx.R4 = Memory.Read32(address187, 1191724808u);
            ctx.R5 = Memory.Read32(address187 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(address187 + 8, 1191724808u);
            ctx.R7 = Memory.Read32(address187 + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(address187, 4);
            ctx.R13 = value184 + 16;
            uint value191 = ctx.R13;
            uint address194 = value191;
            // The saved return address is popped into R1, overwriting whatever R1 held, and then
            // checked like in the method above.
            ctx.R1 = Memory.Read32(address194, 0u);
            ctx.R13 = value191 + 4;
            uint value197 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(value197, (value197 & 1u) != 0);
            if ((value197 & ~1u) != savedReturnAddress)
            {
                // Same wrapped range test as above, here over the 202 bytes from 134592106.
                if ((value197 & ~1u) - 134592106 < 202)
                {
                    throw Recomp.JumpError("DreamEaterMoveAction", 0x0805B72C, value197);
                }
                Recomp.IndirectJump(ctx, value197);
            }
        }

        /// <summary>
        /// Calls SnatchStatusTarget with the incoming R0–R3 untouched and, once that call returns
        /// normally, returns 1 in R0.
        /// </summary>
        public static void SnatchMoveAction(RecompContext ctx)
        {
            uint savedReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint value3 = ctx.R13;
            // Only the return address is pushed (4 bytes), since no callee-saved register is
            // changed here.
            Memory.Write32(value3 - 4, ctx.R14);
            ctx.R13 = value3 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805B73B;
            Funcs.SnatchStatusTarget(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805B73A))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The result 1 is set whatever SnatchStatusTarget left in R0.
            uint value12 = 1u;
            ctx.N = (int)value12 < 0;
            ctx.Z = value12 == 0;
            ctx.R0 = value12;
            uint value13 = ctx.R13;
            uint address14 = value13;
            // Pops the saved return address into R1 and restores R13 to its value at entry.
            ctx.R1 = Memory.Read32(address14, 3052451312u);
            ctx.R13 = value13 + 4;
            uint value17 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(value17, (value17 & 1u) != 0);
            if ((value17 & ~1u) != savedReturnAddress)
            {
                // Same wrapped range test, here over the 10 bytes from 134592310; other targets
                // that differ from the caller's go through IndirectJump.
                if ((value17 & ~1u) - 134592310 < 10)
                {
                    throw Recomp.JumpError("SnatchMoveAction", 0x0805B73E, value17);
                }
                Recomp.IndirectJump(ctx, value17);
            }
        }
    }
}
