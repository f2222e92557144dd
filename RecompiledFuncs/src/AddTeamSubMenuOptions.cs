/*
 * Two routines run guest code against an emulated ARM register context: they read and write guest
 * memory through Memory and Loads, add cycle costs to Scheduler.Cycles, and update the condition
 * flags in ctx the way each arithmetic step would. AddTeamSubMenuOptions finds a record through a
 * chain of loads, then calls AddActionToDungeonSubMenu with several action ids, each call gated on
 * bytes of that record and of a shared structure. Under some conditions it then marks some of
 * those ids unusable, calls sub_8045064 and returns. ChosenSubMenuToAction_080615B4 calls
 * SetMonsterActionFields and then copies one table entry's low byte into the object passed in R0.
 * Both routines pop their saved registers and compare the popped return address with the one
 * captured at entry, falling back to an indirect jump when they differ.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Expects R0 to point at a table whose word entries start at offset 4. The selected entry,
        /// times 4, is a byte offset into a word array at offset 79228 of the structure whose
        /// address is stored at 33797144. That array element gives the record kept in R6, and the
        /// word at R6+112 gives the pointer kept in R4.
        /// </summary>
        public static void AddTeamSubMenuOptions(LibRecomp.RecompContext ctx)
        {
            // The low bit is cleared so this value can be compared with the popped link value at
            // exit, whose low bit is masked the same way.
            uint returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(10, 6, 6, 5, 4);
            // Pending scheduler events are serviced before the body runs, so the body always
            // starts with Scheduler.Cycles below NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            // Pushes R4, R5, R6 and R14 in ascending order from SP-16, so R14 sits highest, at
            // SP-4. The pop at exit reads them back in the same layout.
            uint tmp0 = ctx.R13;
            uint ea1 = tmp0 - 16;
            Memory.Write32(ea1 + 0u, ctx.R4);
            Memory.Write32(ea1 + 4u, ctx.R5);
            Memory.Write32(ea1 + 8u, ctx.R6);
            Memory.Write32(ea1 + 12u, ctx.R14);
            // Takes back part of the cost of the four stores, because they are sequential accesses
            // starting at ea1.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1, 4);
            ctx.R13 = tmp0 - 16;
            ctx.R2 = 33746540u;
            ctx.R1 = 0u;
            // Stores zero to the word at 33746540 before any action is added.
            Memory.Write32(ctx.R2, ctx.R1);
            // R5 keeps this address until R5 is reused as a flag, and the word it points to is
            // reloaded from here later.
            ctx.R5 = 33797144u;
            ctx.R2 = Loads.Word(ctx.R5, 588784408u);
            ctx.R1 = 33746448u;
            ctx.R3 = 24u;
            // The signed halfword at 33746448+24 is the index. It is scaled by 4 into a word
            // offset. For example, index 3 gives R0 = base + 4 + 12.
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 805580804u);
            ctx.R1 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + 4u;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 1228687676u);
            // The loaded entry is scaled by 4 again, this time to index the word array reached
            // through R2.
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 79228u;
            // Adds offset 79228 to the structure pointer, so R2 points at the start of the word
            // array.
            ctx.R2 = ctx.R2 + ctx.R1;
            {
                uint val1 = ctx.R2;
                uint val2 = ctx.R0;
                uint tmp3 = val1 + val2;
                ctx.C = tmp3 < val1;
                ctx.V = (int)((val1 ^ tmp3) & (val2 ^ tmp3)) < 0;
                ctx.R2 = tmp3;
            }
            // R6 and R4 are read again after the calls below, so their values are preserved in the
            // registers this routine saved on entry.
            ctx.R6 = Loads.Word(ctx.R2, 538648603u);
            ctx.R4 = Loads.Word(ctx.R6 + 112u, 553656576u);
            // Sets up the call arguments: R0 is the action id and R1 is 0. N and Z are set as a
            // move of the immediate would set them, which gives Z true and N false.
            ctx.R0 = 27u;
            {
                uint val4 = 0u;
                ctx.N = (int)val4 < 0; ctx.Z = val4 == 0;
                ctx.R1 = val4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with its low bit set, here 134616202 + 1. If
            // unwinding is in progress and TryResumeAt cannot resume at this call site, the
            // routine returns at once.
            ctx.R14 = 134616203u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616202u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 25u;
            {
                uint val5 = 0u;
                ctx.N = (int)val5 < 0; ctx.Z = val5 == 0;
                ctx.R1 = val5;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616211u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616210u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Only Z from this compare is used. A zero byte at R4+7 enters the block that adds
            // actions 52, 28 and 26 and runs the further checks. A nonzero byte adds only 48
            // before the final checks.
            ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3507998999u);
            {
                uint val6 = ctx.R0;
                uint val7 = 0u;
                uint tmp8 = val6 - val7;
                ctx.Z = tmp8 == 0u;
                ctx.C = (uint)val6 >= val7;
                ctx.V = (int)((val6 ^ val7) & (val6 ^ tmp8)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // Reloads the same structure pointer through R5. R2 keeps this value and is used
                // again below for offset 1628.
                ctx.R2 = Loads.Word(ctx.R5, 416291024u);
                ctx.R3 = 1629u;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0, 3507343629u);
                {
                    uint val9 = ctx.R0;
                    uint val10 = 0u;
                    uint tmp11 = val9 - val10;
                    ctx.Z = tmp11 == 0u;
                    ctx.C = (uint)val9 >= val10;
                    ctx.V = (int)((val9 ^ val10) & (val9 ^ tmp11)) < 0;
                }
                // When the byte at offset 1629 is zero, action 52 is added unless the byte at
                // R4+64 equals 65 and the byte at offset 1628 is zero.
                if (ctx.Z)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 64u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
                    {
                        uint val12 = ctx.R0;
                        uint val13 = 65u;
                        uint tmp14 = val12 - val13;
                        ctx.Z = tmp14 == 0u;
                        ctx.C = (uint)val12 >= val13;
                        ctx.V = (int)((val12 ^ val13) & (val12 ^ tmp14)) < 0;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                        ctx.R1 = 1628u;
                        ctx.R0 = ctx.R2 + ctx.R1;
                        ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                        {
                            uint val15 = ctx.R0;
                            uint val16 = 0u;
                            uint tmp17 = val15 - val16;
                            ctx.Z = tmp17 == 0u;
                            ctx.C = (uint)val15 >= val16;
                            ctx.V = (int)((val15 ^ val16) & (val15 ^ tmp17)) < 0;
                        }
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Skips action 52 and goes straight on to add action 28.
                            goto lbl_0806165C;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 52u;
                    {
                        uint val18 = 0u;
                        ctx.N = (int)val18 < 0; ctx.Z = val18 == 0;
                        ctx.R1 = val18;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134616257u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616256u)) { return; }
                }
                else
                {
                    // When the byte at offset 1629 is nonzero, action 52 is skipped and the code
                    // goes on to add action 28.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached on all three paths, so action 28 is added whenever the byte at R4+7 was
                // zero.
                lbl_0806165C:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 28u;
                {
                    uint val19 = 0u;
                    ctx.N = (int)val19 < 0; ctx.Z = val19 == 0;
                    ctx.R1 = val19;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616265u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616264u)) { return; }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Action 48 is added on both paths of the first test of the byte at R4+7.
            ctx.R0 = 48u;
            {
                uint val20 = 0u;
                ctx.N = (int)val20 < 0; ctx.Z = val20 == 0;
                ctx.R1 = val20;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616273u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616272u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The byte is read again rather than reused, because R0 was overwritten by the
            // argument setup for the calls.
            ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3510292794u);
            {
                uint val21 = ctx.R0;
                uint val22 = 0u;
                uint tmp23 = val21 - val22;
                ctx.Z = tmp23 == 0u;
                ctx.C = (uint)val21 >= val22;
                ctx.V = (int)((val21 ^ val22) & (val21 ^ tmp23)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 26u;
                {
                    uint val68 = 0u;
                    ctx.N = (int)val68 < 0; ctx.Z = val68 == 0;
                    ctx.R1 = val68;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616287u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616286u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Checks the byte at R4+7 again after the call that adds action 26. If it is
                // nonzero, the code skips straight to the final test of the byte at R4+64.
                ctx.R0 = Memory.Read8(ctx.R4 + 7u, 3509834035u);
                {
                    uint val69 = ctx.R0;
                    ctx.Z = val69 == 0u;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto lbl_080616C8;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // Loads the structure pointer from the literal address, not through R5, and tests
                // its byte at offset 1628. A zero byte skips the leader-switch checks.
                ctx.R0 = 33797144u;
                ctx.R1 = Loads.Word(ctx.R0, 411572360u);
                ctx.R2 = 1628u;
                ctx.R0 = ctx.R1 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3492597804u);
                {
                    uint val24 = ctx.R0;
                    ctx.Z = val24 == 0u;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto lbl_080616C8;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 3, 0, 2);
                // The byte at offset 1604 of the same structure becomes the argument to
                // CanLeaderSwitch.
                ctx.R3 = 1604u;
                {
                    uint val27 = ctx.R1;
                    uint val28 = ctx.R3;
                    uint tmp29 = val27 + val28;
                    ctx.N = (int)tmp29 < 0; ctx.Z = tmp29 == 0; ctx.C = (uint)tmp29 < (uint)val27; ctx.V = (int)((val27 ^ tmp29) & (val28 ^ tmp29)) < 0;
                    ctx.R0 = tmp29;
                }
                ctx.R0 = Memory.Read8(ctx.R0, 4264492590u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616317u; Funcs.CanLeaderSwitch(ctx); if (IsUnwinding && !TryResumeAt(134616316u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only bits 0 to 7 of the result. For example, a result
                // of 0x100 becomes 0 and counts as false, which skips action 59.
                ctx.R0 = ctx.R0 << 24;
                {
                    uint val30 = ctx.R0;
                    uint val31 = 0u;
                    uint tmp32 = val30 - val31;
                    ctx.Z = tmp32 == 0u;
                    ctx.C = (uint)val30 >= val31;
                    ctx.V = (int)((val30 ^ val31) & (val30 ^ tmp32)) < 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto lbl_080616C8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 59u;
                {
                    uint val33 = 0u;
                    ctx.N = (int)val33 < 0; ctx.Z = val33 == 0;
                    ctx.R1 = val33;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616331u; Funcs.AddActionToDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616330u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R5 starts at 1 and decides whether action 59 stays usable. Each failing check
                // below clears it to 0.
                ctx.R5 = 1u;
                ctx.R0 = Memory.Read8(ctx.R4 + 10u, 3624851470u);
                {
                    uint val34 = ctx.R0;
                    uint val35 = 3u;
                    uint tmp36 = val34 - val35;
                    ctx.Z = tmp36 == 0u;
                    ctx.C = (uint)val34 >= val35;
                }
                // The branch is taken when the byte at R4+10 is 3 or less, unsigned. For 2, C is
                // false; for 3, Z is true. Both go on to query sub_806A538, while 4 falls through
                // to clear R5.
                if (!ctx.C || ctx.Z)
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 5, 2, 4);
                    ctx.R2 = 33797212u;
                    // Computes the record offset as byte * 100 + 36344 from the word at 33797212.
                    // For example, byte 2 gives 36544, and the signed halfword is read 10 bytes
                    // further on.
                    ctx.R1 = Memory.Read8(ctx.R4 + 10u, 1128350529u);
                    ctx.R0 = 100u;
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                    uint __product37 = ctx.R0 * ctx.R1;
                    ctx.R1 = __product37;
                    ctx.R0 = 36344u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R0 = Loads.Word(ctx.R2, 554311946u);
                    {
                        uint val38 = ctx.R0;
                        uint val39 = ctx.R1;
                        uint tmp40 = val38 + val39;
                        ctx.C = tmp40 < val38;
                        ctx.V = (int)((val38 ^ tmp40) & (val39 ^ tmp40)) < 0;
                        ctx.R0 = tmp40;
                    }
                    {
                        uint val41 = 10u;
                        ctx.N = (int)val41 < 0; ctx.Z = val41 == 0;
                        ctx.R1 = val41;
                    }
                    ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4161271815u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134616363u; Funcs.sub_806A538(ctx); if (IsUnwinding && !TryResumeAt(134616362u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of sub_806A538's result counts. A zero result skips past
                    // the clearing of R5, which keeps R5 at 1.
                    ctx.R0 = ctx.R0 << 24;
                    {
                        uint val42 = ctx.R0;
                        ctx.Z = val42 == 0u;
                    }
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto lbl_080619D4;
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Reached when the byte at R4+10 is above 3 or when sub_806A538 returned a nonzero
                // low byte.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0u;
                lbl_080619D4:
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                {
                    // Passes the record pointer from R6 in R0 and 0 in R1. Adding 0 leaves C and V
                    // false.
                    uint val43 = ctx.R6;
                    uint val44 = 0u;
                    uint tmp45 = val43 + val44;
                    ctx.C = tmp45 < val43;
                    ctx.V = (int)((val43 ^ tmp45) & (val44 ^ tmp45)) < 0;
                    ctx.R0 = tmp45;
                }
                {
                    uint val46 = 0u;
                    ctx.N = (int)val46 < 0; ctx.Z = val46 == 0;
                    ctx.R1 = val46;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134616379u; Funcs.CheckVariousStatuses2(ctx); if (IsUnwinding && !TryResumeAt(134616378u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                {
                    uint val47 = ctx.R0;
                    ctx.Z = val47 == 0u;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // A nonzero low byte from CheckVariousStatuses2 also clears R5.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint val48 = ctx.R5;
                    uint val49 = 0u;
                    uint tmp50 = val48 - val49;
                    ctx.Z = tmp50 == 0u;
                    ctx.C = (uint)val48 >= val49;
                    ctx.V = (int)((val48 ^ val49) & (val48 ^ tmp50)) < 0;
                }
                // Action 59 was already added at this point, so a zero R5 only marks it unusable
                // and does not remove it.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        uint val51 = 59u;
                        ctx.N = (int)val51 < 0; ctx.Z = val51 == 0;
                        ctx.R0 = val51;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134616397u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616396u)) { return; }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            lbl_080616C8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Sets R0 to 1 when the byte at R4+64 is 74 or 71 and to 0 otherwise. For example, 71
            // fails the first compare, matches the second and falls through to R0 = 1.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 + 64u;
            ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
            {
                uint val52 = ctx.R0;
                uint tmp54 = val52 - 74u;
                ctx.Z = tmp54 == 0u;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __comparison55 = ctx.R0 - 71u;
                    ctx.Z = __comparison55 == 0u;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Any value other than 74 or 71 leads to R0 = 0.
                    goto lbl_08061AA8;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto lbl_08061AAA;
            lbl_08061AA8:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0u;
            lbl_08061AAA:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint val56 = ctx.R0;
                uint val57 = 0u;
                uint tmp58 = val56 - val57;
                ctx.N = (int)tmp58 < 0;
                ctx.Z = tmp58 == 0u;
                ctx.C = (uint)val56 >= val57;
                ctx.V = (int)((val56 ^ val57) & (val56 ^ tmp58)) < 0;
            }
            // With R0 at 0, none of the actions is marked unusable.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto lbl_08061B30;
            }
            // Marks ids 25, 59, 26, 48 and 52 unusable, passing only R0 to each call. Ids 59, 26
            // and 52 may not have been added on this pass.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val59 = 25u;
                ctx.N = (int)val59 < 0; ctx.Z = val59 == 0;
                ctx.R0 = val59;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616465u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616464u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val60 = 59u;
                ctx.N = (int)val60 < 0; ctx.Z = val60 == 0;
                ctx.R0 = val60;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616471u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616470u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val61 = 26u;
                ctx.N = (int)val61 < 0; ctx.Z = val61 == 0;
                ctx.R0 = val61;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616477u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616476u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val62 = 48u;
                ctx.N = (int)val62 < 0; ctx.Z = val62 == 0;
                ctx.R0 = val62;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616483u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616482u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint val63 = 52u;
                ctx.N = (int)val63 < 0; ctx.Z = val63 == 0;
                ctx.R0 = val63;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134616489u; Funcs.SetActionUnusableInDungeonSubMenu(ctx); if (IsUnwinding && !TryResumeAt(134616488u)) { return; }
            lbl_08061B30:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This call gets no argument setup of its own. R0 is whatever the preceding path left
            // in it.
            ctx.R14 = 134616493u; Funcs.sub_8045064(ctx); if (IsUnwinding && !TryResumeAt(134616492u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint tmp64 = ctx.R13;
            uint ea65 = tmp64;
            // Pops R4 to R6 from the slots written on entry, after which SP points at the saved
            // link value.
            ctx.R4 = Memory.Read32(ea65 + 0u, 1191200512u);
            ctx.R5 = Memory.Read32(ea65 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(ea65 + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea65, 3);
            ctx.R13 = tmp64 + 12u;
            uint tmp66 = ctx.R13;
            uint ea67 = tmp66;
            // The link value is popped into R0 rather than used as a return directly, so it can be
            // checked below. This also overwrites R0, so callers receive the return address in R0
            // and no result.
            ctx.R0 = Memory.Read32(ea67 + 0u, 0u);
            ctx.R13 = tmp66 + 4u;
            uint ret0080616E = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret0080616E, (ret0080616E & 1u) != 0u);
            // A normal return matches returnAddress and simply leaves this method. A different
            // target inside this routine's own 340-byte range throws JumpError, and any other
            // target is dispatched through IndirectJump.
            if ((ret0080616E & ~1u) != returnAddress) { if ((ret0080616E & ~1u) >= 134616158u && (ret0080616E & ~1u) < 134616158u + 340) throw LibRecomp.Recomp.JumpError(nameof(AddTeamSubMenuOptions), 134616496u, ret0080616E); LibRecomp.Recomp.IndirectJump(ctx, ret0080616E); }
        }

        /// <summary>
        /// Takes an object pointer in R0 and a table pointer in R1. The first word of the table
        /// selects a later word, and the low byte of that word is stored at R0+4.
        /// </summary>
        public static void ChosenSubMenuToAction_080615B4(LibRecomp.RecompContext ctx)
        {
            uint returnAddress = ctx.R14 &~ 1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 3, 4, 1, 3);
            // Services due scheduler events before the body runs, as on entry to the other
            // routine.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { LibRecomp.Recomp.HandleEvents(ctx); }
            uint tmp0 = ctx.R13;
            // Pushes R4, R5 and R14 with R14 highest. Only R4 and R5 are restored before the link
            // value is popped.
            uint ea1 = tmp0 - 12;
            Memory.Write32(ea1 + 0u, ctx.R4);
            Memory.Write32(ea1 + 4u, ctx.R5);
            Memory.Write32(ea1 + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1, 3);
            ctx.R13 = tmp0 - 12;
            // The inputs are moved into R5 and R4 because R0 and R1 are reused for the call
            // arguments.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R1 = 33746500u;
            ctx.R0 = 33746448u;
            ctx.R2 = 24u;
            // Uses the same signed halfword index at 33746448+24, scaled by 4. For example, index
            // 2 reads the unsigned halfword at 33746500 + 8.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Halfword(ctx.R0, 4158912483u);
            {
                // Copies the object pointer into R0 as the first argument. Adding 0 sets N and Z
                // from the pointer and leaves C and V false.
                uint val2 = ctx.R5;
                uint val3 = 0u;
                uint tmp4 = val2 + val3;
                ctx.N = (int)tmp4 < 0; ctx.Z = tmp4 == 0; ctx.C = (uint)tmp4 < (uint)val2; ctx.V = (int)((val2 ^ tmp4) & (val3 ^ tmp4)) < 0;
                ctx.R0 = tmp4;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // SetMonsterActionFields receives the object pointer in R0 and the halfword in R1.
            ctx.R14 = 134616527u; Funcs.SetMonsterActionFields(ctx); if (IsUnwinding && !TryResumeAt(134616526u)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 2, 3, 2);
            uint tmp5 = ctx.R4;
            uint ea6 = tmp5;
            // Reads the table's first word and moves R4 past it, the same as a load with
            // write-back.
            ctx.R0 = Memory.Read32(ea6 + 0u, 405018660u);
            ctx.R4 = tmp5 + 4u;
            // Scales the first word by 4 and adds it to R4. For example, a first word of 3 selects
            // the word at table + 4 + 12.
            ctx.R0 = ctx.R0 << 2;
            {
                uint val7 = ctx.R4;
                uint val8 = ctx.R0;
                uint tmp9 = val7 + val8;
                ctx.N = (int)tmp9 < 0; ctx.Z = tmp9 == 0; ctx.C = (uint)tmp9 < (uint)val7; ctx.V = (int)((val7 ^ tmp9) & (val8 ^ tmp9)) < 0;
                ctx.R4 = tmp9;
            }
            ctx.R0 = Loads.Word(ctx.R4, 3157310512u);
            // Only the low byte of the selected word is stored, at offset 4 of the object.
            Memory.Write8(ctx.R5 + 4u, (byte)ctx.R0);
            uint tmp10 = ctx.R13;
            uint ea11 = tmp10;
            // Restores R4 and R5 from their slots. The link value stays above them for the pop
            // below.
            ctx.R4 = Memory.Read32(ea11 + 0u, 1191200512u);
            ctx.R5 = Memory.Read32(ea11 + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea11, 2);
            ctx.R13 = tmp10 + 8u;
            uint tmp12 = ctx.R13;
            uint ea13 = tmp12;
            // Pops the link value into R0, so R0 holds the return address on exit.
            ctx.R0 = Memory.Read32(ea13 + 0u, 0u);
            ctx.R13 = tmp12 + 4u;
            uint retp = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(retp, (retp & 1u) != 0u);
            // A target different from the entry link value but inside this routine's 50-byte range
            // throws JumpError. Other targets go through IndirectJump.
            if ((retp & ~1u) != returnAddress) { if ((retp & ~1u) >= 134616502u && (retp & ~1u) < 134616502u + 50) throw LibRecomp.Recomp.JumpError("ChosenSubMenuToAction", 134616540u, retp); LibRecomp.Recomp.IndirectJump(ctx, retp); }
        }
    }
}
