/*
 * Runs a status routine on the emulated register file in ctx, adding ROM fetch costs to
 * Scheduler.Cycles and servicing events at entry and on each loop pass. On entry, R0 is kept in
 * R7, the entity pointer R1 in R5, and the low byte of R2 in R10; these are the arguments to every
 * later call. It ends early unless EntityIsValid is nonzero and SafeguardIsActive is zero.
 * AbilityIsActive with 22 then picks either a message-only exit or the status path, which may
 * write 4 at offset 0xAC of the structure pointed to by R5+0x70. After a fresh write, a nonzero
 * AbilityIsActive with 25 starts an eight-entry tile scan that can call this method recursively.
 * Every path ends in the Epilogue, which restores R4–R10 from the stack and returns through the
 * popped link value.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void TryInflictParalysisStatus(RecompContext ctx) { unchecked {
            // Adds with full N, Z, C and V flag updates. Called with right = 0, it copies a
            // register and clears C and V. Example: 0xFFFFFFFF + 1 gives 0, so Z and C are set.
            static uint AddSet(RecompContext context, uint left, uint right)
            {
                uint result = left + right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = result < left;
                context.V = (int)((left ^ result) & (right ^ result)) < 0;
                return result;
            }

            // Sets flags from left minus right without keeping the result. C means no unsigned
            // borrow, so against 0 it is always set and V is always clear.
            static void CmpSet(RecompContext context, uint left, uint right)
            {
                uint result = left - right;
                context.N = (int)result < 0;
                context.Z = result == 0u;
                context.C = left >= right;
                context.V = (int)((left ^ right) & (left ^ result)) < 0;
            }

            // Updates only N and Z, so C and V keep the values left by earlier steps.
            static uint MovSet(RecompContext context, uint value)
            {
                context.N = (int)value < 0;
                context.Z = value == 0u;
                return value;
            }

            // Link register with bit 0 cleared. At the end it is compared with the popped target
            // to tell a normal return from any other jump.
            uint returnAddress = ctx.R14 & 0xFFFFFFFE;

            // push {r4, r5, r6, r7, lr}
            Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
            // Events are checked once, before the first stack write.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Five words go down in register order, with R4 at the lowest address and the link
                // value at sp+16. The pops in the Epilogue depend on this layout.
                uint sp = ctx.R13 - 20;
                Memory.Write32(sp, ctx.R4); Memory.Write32(sp + 4, ctx.R5); Memory.Write32(sp + 8, ctx.R6); Memory.Write32(sp + 12, ctx.R7); Memory.Write32(sp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 5);
                ctx.R13 = sp;
            }

            // R8–R10 are staged through R5–R7 because the Thumb push list only takes R0–R7 and LR.
            // The low copies of R5–R7 are already safe on the stack.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            // push {r5, r6, r7}
            {
                uint sp = ctx.R13 - 12;
                Memory.Write32(sp, ctx.R5); Memory.Write32(sp + 4, ctx.R6); Memory.Write32(sp + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
            }

            // R7 and R5 are callee-saved here. The entry arguments survive every nested call
            // because the Epilogue restores them.
            ctx.R7 = ctx.R0;
            ctx.R5 = ctx.R1;
            // The left-then-right shift by 24 keeps only the low byte. For example, 0x1234 becomes
            // 0x34 before it is stored in R10.
            ctx.R2 <<= 24;
            ctx.R2 >>= 24;
            ctx.R10 = ctx.R2;

            // Each AddSet with 0 is a flag-setting copy of R5 into the first argument register.
            ctx.R0 = AddSet(ctx, ctx.R5, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x807779B;
            // After each call, if Recomp reports unwinding and cannot resume at this call site,
            // the method returns at once. The Epilogue is skipped and the stack is left as pushed.
            Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807779A)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the result counts. For example, 0x100 shifts to 0, which is
            // treated as false.
            ctx.R0 <<= 24;
            CmpSet(ctx, ctx.R0, 0);
            // A nonzero byte continues. A zero byte goes straight to the Epilogue, so
            // UpdateStatusIconFlags is not called.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }

            // SafeguardIsActive receives the same three saved entry values: R7, R5 and the byte in
            // R10.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            ctx.R1 = AddSet(ctx, ctx.R5, 0);
            ctx.R2 = ctx.R10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80777AD;
            Funcs.SafeguardIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80777AC)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            CmpSet(ctx, ctx.R0, 0);
            // The opposite test from the previous check: only a zero low byte lets the routine go
            // on.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddSet(ctx, ctx.R5, 0);
            // The constant 22 is the second argument. The returned low byte is kept in R4.
            ctx.R1 = MovSet(ctx, 22);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80777BD;
            Funcs.AbilityIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80777BC)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            // R4 is zero whenever control reaches the status-writing branch. That branch later
            // stores it as two zero bytes.
            ctx.R4 = ctx.R0 >> 24;
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // With a nonzero result, this branch prints a message and jumps to the Epilogue.
                // It skips both the ability 25 scan and UpdateStatusIconFlags.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                ctx.R0 = 0x0202DF98;
                ctx.R1 = AddSet(ctx, ctx.R5, 0);
                ctx.R2 = MovSet(ctx, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80777CF;
                // Called with 0x0202DF98, the entity and 0. The same call comes before each
                // message that is shown.
                Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80777CE)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The message is shown only when the saved low byte of the entry R2 is nonzero.
                ctx.R0 = ctx.R10;
                CmpSet(ctx, ctx.R0, 0);
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto Epilogue;
                }

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FCBF8;
                // The word stored at 0x080FCBF8 is the third argument to
                // TryDisplayDungeonLoggableMessage3_Async.
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                ctx.R1 = AddSet(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80777E3;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80777E2)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto Epilogue;
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            // R6 = 1 blocks the later scan. Only the branch that writes the status clears it.
            ctx.R6 = 1;
            ctx.R1 = Loads.Word(ctx.R5 + 0x70, 1209288724u);
            // R8 keeps the pointer read from R5+0x70 across calls. Offsets 0xAC–0xAF and
            // SetMessageArgument_2 use it.
            ctx.R8 = ctx.R1;
            ctx.R0 = 0x0202DF98;
            ctx.R1 = AddSet(ctx, ctx.R5, 0);
            ctx.R2 = MovSet(ctx, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80777FD;
            Funcs.SubstitutePlaceholderStringTags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80777FC)) return;

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = ctx.R8;
            ctx.R1 += 0xAC;
            ctx.R0 = Memory.Read8(ctx.R1, 3492073508u);
            // Checks whether the byte at R8+0xAC already equals 4.
            ctx.Z = ctx.R0 - 4 == 0;
            if (ctx.Z)
            {
                // When it already is 4, this branch only shows the message from the word at
                // 0x080FB2CC. R6 stays 1, so the scan below is skipped.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x080FB2CC;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                ctx.R1 = AddSet(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807785D;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807785C)) return;
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
                ctx.R0 = 4;
                // R1 still holds R8+0xAC from the read above, so this overwrites the byte that was
                // just tested.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                ctx.R1 = 0x080F4E50;
                ctx.R0 = AddSet(ctx, ctx.R5, 0);
                ctx.R2 = MovSet(ctx, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077815;
                // Called with the entity, 0x080F4E50 and 1. Its R0 result sets the byte at 0xAD.
                Funcs.CalculateStatusTurns(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077814)) return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 4, 4, 1, 1);
                // Only the low byte is stored. For example, a result of 0xFF becomes 0x100 and is
                // stored as 0x00.
                ctx.R0 += 1;
                ctx.R1 = ctx.R8;
                ctx.R1 += 0xAD;
                Memory.Write8(ctx.R1, (byte)ctx.R0);

                ctx.R0 = ctx.R8;
                ctx.R0 += 0xAE;
                // R4 is zero on this path, so the bytes at 0xAE and 0xAF are both cleared.
                Memory.Write8(ctx.R0, (byte)ctx.R4);

                ctx.R0 += 1;
                Memory.Write8(ctx.R0, (byte)ctx.R4);

                // Clearing R6 allows the ability 25 scan to run.
                ctx.R6 = 0;

                ctx.R0 = 0x080FB2AC;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R7;
                ctx.R1 = AddSet(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077835;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077834)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSet(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x807783B;
                // PlayParalysisEffect and then CalcSpeedStage each take only the entity in R0.
                Funcs.PlayParalysisEffect(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807783A)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSet(ctx, ctx.R5, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8077841;
                Funcs.CalcSpeedStage(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077840)) return;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = AddSet(ctx, ctx.R5, 0);
            // The constant 25 is the second argument, and the zero test again looks only at the
            // low byte.
            ctx.R1 = MovSet(ctx, 25);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8077865;
            Funcs.AbilityIsActive(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077864)) return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The scan runs only when R6 was cleared by a fresh status write in this call.
                ctx.Z = ctx.R6 == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R3 = 0;
                    // R9 is a shown-once flag for the scan message. R6 becomes the table index.
                    ctx.R9 = ctx.R3;
                    ctx.R6 = 0;
                    while (true)
                    {
                        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 1, 4, 1, 4);
                        // Events are checked on every pass so that a long scan still lets the
                        // scheduler run.
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                        ctx.R1 = 4;
                        // Each entry at 0x080F4448 is four bytes. For R6 = 2 it sits at
                        // 0x080F4450; its halfword at +0 is added to the entity halfword at +4,
                        // and its halfword at +2 to the one at +6. The two sums are passed to
                        // GetTile.
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 11665586u);
                        ctx.R1 = 0x080F4448;
                        ctx.R2 = ctx.R6 << 2;
                        ctx.R2 += ctx.R1;
                        ctx.R3 = 0;
                        ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 587604742u);
                        ctx.R0 += ctx.R1;
                        ctx.R3 = 6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 1590845138u);
                        ctx.R3 = 2;
                        ctx.R2 = Loads.SignedHalfword(ctx.R2 + ctx.R3, 4157732817u);
                        ctx.R1 = AddSet(ctx, ctx.R1, ctx.R2);

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8077893;
                        Funcs.GetTile(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8077892)) return;

                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // The word at offset 0x10 of the tile result is the candidate entity. It
                        // is kept in R4 for the checks below.
                        ctx.R4 = Loads.Word(ctx.R0 + 0x10, 4157470669u);
                        ctx.R0 = AddSet(ctx, ctx.R4, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807789B;
                        Funcs.EntityIsValid(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807789A)) return;

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = AddSet(ctx, ctx.R4, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80778A7;
                            Funcs.GetEntityType(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778A6)) return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // The candidate continues only when GetEntityType returns exactly 1.
                            ctx.Z = ctx.R0 - 1 == 0;
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R9;
                                ctx.Z = ctx.R0 == 0;
                                // C and V are set as a compare with 0 would leave them. The branch
                                // only reads Z.
                                ctx.C = true;
                                ctx.V = false;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                                    ctx.R1 = 1;
                                    // R9 is set before the message, so later candidates in the
                                    // same scan do not print it again.
                                    ctx.R9 = ctx.R1;
                                    ctx.R0 = 0x0202DF98;
                                    ctx.R1 = ctx.R8;
                                    // Called with 0x0202DF98 and the R8 structure pointer, not the
                                    // entity.
                                    ctx.R2 = MovSet(ctx, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80778BF;
                                    Funcs.SetMessageArgument_2(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778BE)) return;

                                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                    ctx.R0 = 0x080FF01C;
                                    ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                                    ctx.R0 = ctx.R7;
                                    ctx.R1 = AddSet(ctx, ctx.R5, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80778CB;
                                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778CA)) return;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 = ctx.R5;
                                // Called with the current entity in R0 and the candidate in R1.
                                // The low byte of the result must equal 1.
                                ctx.R1 = AddSet(ctx, ctx.R4, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x80778D3;
                                Funcs.GetTreatmentBetweenMonstersIgnoreStatus(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778D2)) return;

                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                ctx.R0 <<= 24;
                                ctx.R0 >>= 24;
                                ctx.Z = ctx.R0 - 1 == 0;
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R7;
                                    ctx.R1 = AddSet(ctx, ctx.R4, 0);
                                    ctx.R2 = ctx.R10;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x80778E5;
                                    // Recursive call with the candidate as the entity and the same
                                    // R7 and R10 arguments. The callee saves and restores R4–R10,
                                    // so the loop index, flag and pointers here survive it.
                                    Funcs.TryInflictParalysisStatus(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778E4)) return;
                                }
                            }
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R6 += 1;
                        // These flags form a signed greater-than test against 7, so the loop stops
                        // once R6 reaches 8. Indices 0 through 7 are each visited.
                        uint difference = ctx.R6 - 7;
                        ctx.N = (int)difference < 0;
                        ctx.Z = difference == 0;
                        ctx.V = (int)((ctx.R6 ^ 7u) & (ctx.R6 ^ difference)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = AddSet(ctx, ctx.R5, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80778F1;
            // Runs on every path that did not jump straight to the Epilogue, including when the
            // scan was skipped.
            Funcs.UpdateStatusIconFlags(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80778F0)) return;

        // Pops happen in reverse order of the pushes. The three words saved from R8–R10 come back
        // through R3–R5, which leaves R3 overwritten.
        Epilogue:
            // pop {r3, r4, r5}
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            {
                uint sp = ctx.R13;
                ctx.R3 = Memory.Read32(sp, 1184974497u);
                ctx.R4 = Memory.Read32(sp + 4, 1184974497u);
                ctx.R5 = Memory.Read32(sp + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            // pop {r4, r5, r6, r7}
            {
                uint sp = ctx.R13;
                // Restores the caller's R4–R7 from the first push.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                ctx.R6 = Memory.Read32(sp + 8, 1191200512u);
                ctx.R7 = Memory.Read32(sp + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
                ctx.R13 = sp + 16;
            }

            // pop {r0}; bx r0
            {
                uint sp = ctx.R13;
                // The saved link value is popped into R0, so R0 no longer holds any earlier
                // result.
                ctx.R0 = Memory.Read32(sp, 0u);
                ctx.R13 = sp + 4;
            }
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // Any target other than the saved return address is treated as a jump. Unsigned
            // subtraction lets one compare reject targets from 0x8077782 up to 0x18E bytes beyond
            // it; all other targets go through IndirectJump.
            if ((target & 0xFFFFFFFE) != returnAddress)
            {
                if ((target & 0xFFFFFFFE) - 0x8077782 < 0x18E)
                    throw Recomp.JumpError("TryInflictParalysisStatus", 0x80778FC, target);
                Recomp.IndirectJump(ctx, target);
            }
        }}
    }
}
