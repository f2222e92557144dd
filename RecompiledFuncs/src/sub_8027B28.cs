/*
 * Two routines run here as C# over a shared register context. Each one saves R4 and the link
 * register on the guest stack, charges fetch cycles to Scheduler.Cycles, and calls other routines
 * in Funcs with R14 set to a Thumb return address. Each ends by popping the saved link value and
 * either returning or jumping through Recomp.IndirectJump. sub_8027B28 gets a value from
 * sub_801A6E8. For values 0 to 4 it dispatches through a table of code addresses inside its own
 * address range, reaching one of four handlers that copy record bytes into a structure and set a
 * friend area action menu state. sub_8027BD8 runs a similar query and then acts on a result code
 * left in a stack local. Codes 4, 1 and 10 lead to distinct work, and every other code leads to
 * nothing. Both routines reach that structure through the pointer word at address 33796796.
 */
using System.Runtime.CompilerServices;

using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // 0x8027B28
        public static void sub_8027B28(RecompContext ctx)
        {
            // RA is the caller's return address with the Thumb bit cleared. The epilogue compares
            // the popped link value against it to choose between a plain C# return and an indirect
            // jump.
            uint RA = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Pending scheduler events are serviced once at entry. The prologue's fetch cost is
            // charged first, and no guest register or memory has been changed yet.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // R4 goes to the lower word and R14 to the word above it. This matches the epilogue,
            // which restores R4 first and then loads the saved link value into R0.
            uint SP = ctx.R13;
            uint NSP = SP - 8u;
            Memory.Write32(NSP, ctx.R4);
            Memory.Write32(NSP + 4u, ctx.R14);
            // The cycle count is reduced by CPUTiming.SequentialSaving for the two-word store at
            // NSP, applied after both writes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(NSP, 2);
            ctx.R13 = SP - 8u;
            // N and Z are updated as a flag-setting move would update them; with R0 = 1 both end
            // up clear. R0 = 1 is the argument to sub_801A6E8.
            uint R1 = 1u;
            ctx.N = (int)R1 < 0;
            ctx.Z = R1 == 0u;
            ctx.R0 = R1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the next instruction's address with bit 0 set, so the callee returns in
            // Thumb state. The same address, 134380336, is the one passed to TryResumeAt below.
            ctx.R14 = 0x08027B30 | 1;
            Funcs.sub_801A6E8(ctx);
            // If the callee left Recomp.IsUnwinding set, execution carries on here only when
            // TryResumeAt accepts this return address. Otherwise the method returns at once and
            // skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380336u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // The value returned by sub_801A6E8 is compared with 4 as an unsigned subtraction, and
            // all four flags are kept in ctx.
            uint R04 = ctx.R0;
            uint R15 = 4u;
            uint R14 = R04 - R15;
            ctx.N = (int)R14 < 0;
            ctx.Z = R14 == 0u;
            ctx.C = R04 >= R15;
            ctx.V = (int)((R04 ^ R15) & (R04 ^ R14)) < 0;
            // C set with Z clear means R0 is above 4 unsigned, so only 0 through 4 reach the table
            // dispatch. A negative result such as 0xFFFFFFFF also counts as above 4 and skips it.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The index is scaled by 4 and added to the table base 134380356 to read one word.
                // For example, index 3 reads the word at 134380368.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 134380356u;
                uint R01 = ctx.R0;
                uint R11 = ctx.R1;
                uint R02 = R01 + R11;
                ctx.N = (int)R02 < 0;
                ctx.Z = R02 == 0u;
                ctx.C = R02 < R01;
                ctx.V = (int)((R01 ^ R02) & (R11 ^ R02)) < 0;
                ctx.R0 = R02;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint R03 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Bit 0 of the loaded entry is ignored when matching. An entry that names none of
                // the four handled addresses raises Recomp.SwitchError instead of continuing.
                switch (R03 & 0xFFFFFFFEu)
                {
                    // 0x8027B58
                    case 134380376:
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027B5C | 1;
                        // The result of sub_801A8AC in R0 is used as a record index by the writes
                        // that follow.
                        Funcs.sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380380u)) { return; }
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3);
                        // The word at 33796796 is a structure pointer, and the word at 33797216 is
                        // the base of 4-byte records. The index is stored at offset 12 of the
                        // structure, and byte 2 of record R0 is copied to offset 16; index 5, for
                        // instance, uses the record at base plus 20.
                        ctx.R4 = 33796796u;
                        ctx.R2 = Loads.Word(ctx.R4, 1258900233u);
                        Memory.Write32(ctx.R2 + 12u, ctx.R0);
                        ctx.R3 = 33797216u;
                        ctx.R1 = Loads.Word(ctx.R3, 403249161u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1 + 2u, 1747085346u);
                        Memory.Write8(ctx.R2 + 16u, (byte)ctx.R0);
                        // Both pointers are read again, and the index is re-read from offset 12
                        // before byte 1 of the same record is copied to offset 17. ctx.R2 still
                        // holds the structure pointer here, because the sum below goes only to a
                        // local and to ctx.R1.
                        ctx.R2 = Loads.Word(ctx.R4, 1758488784u);
                        ctx.R1 = Loads.Word(ctx.R3, 8388736u);
                        ctx.R0 = Loads.Word(ctx.R2 + 12u, 403249161u);
                        ctx.R0 = ctx.R0 << 2;
                        uint R12 = ctx.R1;
                        uint R0 = ctx.R0;
                        uint R2 = R12 + R0;
                        ctx.C = R2 < R12;
                        ctx.V = (int)((R12 ^ R2) & (R0 ^ R2)) < 0;
                        ctx.R1 = R2;
                        ctx.R0 = Memory.Read8(ctx.R1 + 1u, 537665548u);
                        Memory.Write8(ctx.R2 + 17u, (byte)ctx.R0);
                        // This handler finishes by calling SetFriendAreaActionMenuState with 12.
                        ctx.R0 = 12u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027B82 | 1;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380418u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // 0x8027B8C
                    case 134380428:
                    {
                        // This handler repeats the record copy of the previous case. It then calls
                        // sub_8099690 and sets menu state 13 instead of 12.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027B90 | 1;
                        Funcs.sub_801A8AC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380432u)) { return; }
                        Scheduler.Cycles += 9 + CPUTiming.ROMFetch(6, 2, 3, 9, 3);
                        ctx.R4 = 33796796u;
                        ctx.R2 = Loads.Word(ctx.R4, 1259031307u);
                        Memory.Write32(ctx.R2 + 12u, ctx.R0);
                        ctx.R3 = 33797216u;
                        ctx.R1 = Loads.Word(ctx.R3, 403249161u);
                        ctx.R0 = ctx.R0 << 2;
                        ctx.R1 = ctx.R1 + ctx.R0;
                        ctx.R0 = Memory.Read8(ctx.R1 + 2u, 1747085346u);
                        Memory.Write8(ctx.R2 + 16u, (byte)ctx.R0);
                        ctx.R2 = Loads.Word(ctx.R4, 1758488784u);
                        ctx.R1 = Loads.Word(ctx.R3, 8388736u);
                        ctx.R0 = Loads.Word(ctx.R2 + 12u, 403249161u);
                        ctx.R0 = ctx.R0 << 2;
                        uint R13 = ctx.R1;
                        uint R05 = ctx.R0;
                        uint R20 = R13 + R05;
                        ctx.C = R20 < R13;
                        ctx.V = (int)((R13 ^ R20) & (R05 ^ R20)) < 0;
                        ctx.R1 = R20;
                        ctx.R0 = Memory.Read8(ctx.R1 + 1u, 536879104u);
                        Memory.Write8(ctx.R2 + 17u, (byte)ctx.R0);
                        // R0 = 0 is the argument to sub_8099690.
                        ctx.R0 = 0u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027BB6 | 1;
                        Funcs.sub_8099690(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380470u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 13u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027BBC | 1;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380476u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    // 0x8027BC8
                    case 134380488:
                    {
                        // This handler leaves the structure untouched: it calls sub_801A928 and
                        // then sets menu state 2.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027BCC | 1;
                        Funcs.sub_801A928(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380492u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027BD2 | 1;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380498u)) { return; }
                        break;
                    }
                    // 0x8027BD2
                    case 134380498:
                        // This table entry points at the shared exit, so only the pop below runs.
                        break;
                    default:
                        throw Recomp.SwitchError("sub_8027B28", 134380348u, R03);
                }
            }
            // Every path of this routine ends here. The pop restores R4 and loads the saved link
            // value into R0, which becomes the return target.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint POSP = ctx.R13;
            ctx.R4 = Memory.Read32(POSP, 1191200512u);
            ctx.R13 = POSP + 4u;
            POSP = ctx.R13;
            ctx.R0 = Memory.Read32(POSP, 3037771024u);
            ctx.R13 = POSP + 4u;
            uint R00 = ctx.R0;
            // JumpCycles is charged using bit 0 of the popped value, which selects Thumb or ARM
            // state.
            Scheduler.Cycles += CPUTiming.JumpCycles(R00, (R00 & 1u) != 0u);
            // When the popped address equals RA, control simply returns to the C# caller.
            if ((R00 & 0xFFFFFFFEu) != RA)
            {
                // The unsigned difference catches any target from 134380330 to 134380503, which
                // lies inside this routine after its first instruction. For example, 134380400
                // gives 70, which is below 174, so it throws Recomp.JumpError. A target below the
                // range wraps to a huge value and goes to Recomp.IndirectJump.
                if ((R00 & 0xFFFFFFFEu) - 134380330u < 174u)
                {
                    throw Recomp.JumpError("sub_8027B28", 134380502u, R00);
                }
                Recomp.IndirectJump(ctx, R00);
            }
        }
        // 0x8027BD8
        public static void sub_8027BD8(RecompContext ctx)
        {
            // The entry sequence matches sub_8027B28: RA without the Thumb bit, fetch cycles, an
            // event check, then a push of R4 and R14.
            uint RA = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint SP = ctx.R13;
            uint NSP = SP - 8u;
            Memory.Write32(NSP, ctx.R4);
            Memory.Write32(NSP + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(NSP, 2);
            ctx.R13 = SP - 8u;
            // Another 4 bytes are reserved below the saved registers and set to 0; this word at
            // R13 is the result code read later. Because it starts at 0, skipping sub_8013114
            // leaves a code that matches none of 1, 4 or 10, so control falls through to the exit.
            ctx.R13 = ctx.R13 - 4u;
            // R0 = 0 is both the value stored into the local and the argument to sub_801A6E8.
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08027BE4 | 1;
            Funcs.sub_801A6E8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380516u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // The structure pointer is read from 33796796, and the address of its offset 124 is
            // passed to sub_8012FD8.
            ctx.R4 = 33796796u;
            ctx.R0 = Loads.Word(ctx.R4, 4159436779u);
            uint R00 = ctx.R0;
            uint R10 = 124u;
            uint R01 = R00 + R10;
            ctx.N = (int)R01 < 0;
            ctx.Z = R01 == 0u;
            ctx.C = R01 < R00;
            ctx.V = (int)((R00 ^ R01) & (R10 ^ R01)) < 0;
            ctx.R0 = R01;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08027BEE | 1;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380526u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the returned value, so Z is set
            // exactly when that byte is 0. A return of 0x100, for instance, counts as zero.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0u;
            // A nonzero byte skips the query below and leaves both the local and offset 116
            // unchanged.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // For a zero byte, sub_8013114 is called with the same offset-124 address in R0
                // and the address of the local in R1. The local is then read back as the result
                // code.
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint R02 = ctx.R0;
                uint R11 = 124u;
                uint R03 = R02 + R11;
                ctx.N = (int)R03 < 0;
                ctx.Z = R03 == 0u;
                ctx.C = R03 < R02;
                ctx.V = (int)((R02 ^ R03) & (R11 ^ R03)) < 0;
                ctx.R0 = R03;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08027BFE | 1;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380542u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                // A code of 1 is not stored. Any other code, including 0, is written to offset 116
                // of the structure.
                uint R04 = ctx.R1 - 1u;
                ctx.Z = R04 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 116u, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local is reloaded and dispatched three ways: equal to 4, signed greater than 4
            // (where only 10 acts), or otherwise (where only 1 acts). Every other value goes
            // straight to the exit.
            ctx.R0 = Loads.Word(ctx.R13, 3492597804u);
            uint R21 = ctx.R0;
            uint R30 = 4u;
            uint R22 = R21 - R30;
            ctx.Z = R22 == 0u;
            ctx.C = R21 >= R30;
            ctx.V = (int)((R21 ^ R30) & (R21 ^ R22)) < 0;
            // Code 4 calls sub_8099690 with R0 = 0 and sets menu state 13, as the second table
            // handler of sub_8027B28 does.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08027C6E | 1;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380654u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 13u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08027C74 | 1;
                Funcs.SetFriendAreaActionMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380660u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint R05 = ctx.R0;
                uint R14 = 4u;
                uint R06 = R05 - R14;
                ctx.N = (int)R06 < 0;
                ctx.Z = R06 == 0u;
                ctx.V = (int)((R05 ^ R14) & (R05 ^ R06)) < 0;
                // Z clear with N equal to V is a signed greater-than test. So 5 qualifies, while a
                // negative code such as 0xFFFFFFFF takes the else branch and is then compared only
                // with 1.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint R09 = ctx.R0;
                    uint R16 = 10u;
                    uint R010 = R09 - R16;
                    ctx.N = (int)R010 < 0;
                    ctx.Z = R010 == 0u;
                    ctx.C = R09 >= R16;
                    ctx.V = (int)((R09 ^ R16) & (R09 ^ R010)) < 0;
                    // Among codes above 4, only 10 does anything; 5 to 9 and values above 10 go
                    // straight to the exit.
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // Code 10 plays sound 333 before changing any item data.
                        ctx.R0 = 333u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C26 | 1;
                        Funcs.PlaySound(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380582u)) { return; }
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                        // The structure pointer is read again, and its word at offset 12 is passed
                        // to ShiftItemsDownFrom. FillInventoryGaps runs right after.
                        ctx.R4 = 33796796u;
                        ctx.R0 = Loads.Word(ctx.R4, 4033474665u);
                        ctx.R0 = Loads.Word(ctx.R0 + 12u, 4209310436u);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C30 | 1;
                        Funcs.ShiftItemsDownFrom(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380592u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C34 | 1;
                        Funcs.FillInventoryGaps(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380596u)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        // The byte at offset 20 of the structure is tested. Only when it is
                        // nonzero is AddHeldItemToInventory called, with the address of that byte
                        // in R0.
                        ctx.R1 = Loads.Word(ctx.R4, 671098880u);
                        ctx.R0 = Memory.Read8(ctx.R1 + 20u, 3489910787u);
                        uint R17 = ctx.R0;
                        ctx.Z = R17 == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R1;
                            uint R011 = ctx.R0;
                            uint R18 = 20u;
                            uint R012 = R011 + R18;
                            ctx.N = (int)R012 < 0;
                            ctx.Z = R012 == 0u;
                            ctx.C = R012 < R011;
                            ctx.V = (int)((R011 ^ R012) & (R18 ^ R012)) < 0;
                            ctx.R0 = R012;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08027C44 | 1;
                            Funcs.AddHeldItemToInventory(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380612u)) { return; }
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // GivePokemonItem receives the signed halfword at offset 8 in R0 and the
                        // address of offset 16 in R1. Both are taken from a fresh read of the
                        // pointer at 33796796.
                        ctx.R1 = Loads.Word(ctx.R4, 1585995400u);
                        ctx.R2 = 8u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4033212517u);
                        uint R111 = ctx.R1;
                        uint R19 = 16u;
                        uint R112 = R111 + R19;
                        ctx.N = (int)R112 < 0;
                        ctx.Z = R112 == 0u;
                        ctx.C = R112 < R111;
                        ctx.V = (int)((R111 ^ R112) & (R19 ^ R112)) < 0;
                        ctx.R1 = R112;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C50 | 1;
                        Funcs.GivePokemonItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380624u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C54 | 1;
                        // The sequence ends with sub_801A928, nullsub_104 and menu state 2. Its
                        // first and last calls match the third table handler of sub_8027B28.
                        Funcs.sub_801A928(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380628u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C58 | 1;
                        Funcs.nullsub_104(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380632u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 2u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C5E | 1;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380638u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint R07 = ctx.R0;
                    uint R15 = 1u;
                    uint R08 = R07 - R15;
                    ctx.N = (int)R08 < 0;
                    ctx.Z = R08 == 0u;
                    ctx.C = R07 >= R15;
                    ctx.V = (int)((R07 ^ R15) & (R07 ^ R08)) < 0;
                    // Among codes that are not above 4 and not equal to 4, only 1 sets menu state
                    // 11. Codes 0, 2, 3 and negatives do nothing.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 11u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x08027C7C | 1;
                        Funcs.SetFriendAreaActionMenuState(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134380668u)) { return; }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // The epilogue first drops the 4-byte local, so that the pops find the saved R4 and
            // link value.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 4u;
            uint POSP = ctx.R13;
            ctx.R4 = Memory.Read32(POSP, 1191200512u);
            ctx.R13 = POSP + 4u;
            POSP = ctx.R13;
            ctx.R0 = Memory.Read32(POSP, 3036722432u);
            ctx.R13 = POSP + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != RA)
            {
                // Targets from 134380506 to 134380675, inside this routine after its first
                // instruction, raise Recomp.JumpError. Other targets that differ from RA go to
                // Recomp.IndirectJump.
                if ((target & 0xFFFFFFFEu) - 134380506u < 170u)
                {
                    throw Recomp.JumpError("sub_8027BD8", 134380674u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
