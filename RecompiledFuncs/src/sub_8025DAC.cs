/*
 * Five guest routines run here as C# methods on a shared RecompContext, and all of them share one
 * frame shape. Each records the return address from R14 with bit 0 cleared, charges fetch cycles
 * to Scheduler.Cycles, services pending events once the count reaches NextEvent, and pushes R14 to
 * guest memory. It then branches on values that called routines return in R0. Before every call
 * R14 is loaded with the address just past the call with bit 0 set, and afterwards the method
 * returns at once if an unwind is under way and TryResumeAt refuses the matching even address.
 * Four of the routines call SetFriendListMenuState depending on a called routine's result, and two
 * read the structure whose address is stored at 0x203b2b4. Each epilogue pops the saved R14 into
 * R0 and ends normally only when it equals the recorded return address; otherwise it raises
 * JumpError for a target inside the routine or hands the target to Recomp.IndirectJump.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_801EF38 with R0 = 1 and dispatches on its result: 3 or 4 run the sub_801F194
        /// path, 2 runs the sub_801F214 path, and any other value returns with no further calls.
        /// </summary>
        public static void sub_8025DAC(RecompContext ctx)
        {
            // Captured before anything is pushed; bit 0 is the Thumb flag and is dropped so the
            // epilogue can compare it with the popped word, which is masked the same way.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            // Events are serviced only at entry here, once the accumulated cycle count has reached
            // the scheduler's next event time.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_sp = ctx.R13;
            // Pushes R14 the way a Thumb PUSH {lr} does: the word goes just below the old SP and
            // SP is then lowered by 4; the epilogue pops this same word.
            Memory.Write32(_temp_sp - 4, ctx.R14);
            ctx.R13 = _temp_sp - 4;
            // Flags are set as a MOVS of the constant sets them, so for 1 both N and Z are false.
            ctx.N = 1 < 0;
            ctx.Z = 1 == 0;
            ctx.R0 = (uint)1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address of the call with bit 0 set for Thumb state; the resume check after
            // the call uses the same address with bit 0 clear.
            ctx.R14 = 0x8025db5;
            sub_801EF38(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025db4)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_1 = ctx.R0;
            uint temp2 = 3;
            uint temp_r1_1 = temp_r0_1 - temp2;
            ctx.N = (temp_r1_1 & (1u << 31)) != 0;
            ctx.Z = temp_r1_1 == 0;
            ctx.C = temp_r0_1 >= temp2;
            ctx.V = (((temp_r0_1 ^ temp2) & (temp_r0_1 ^ temp_r1_1)) & (1u << 31)) != 0;
            // A result of exactly 3 goes straight to the sub_801F194 path.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025DC6;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_2 = ctx.R0;
            uint temp3 = 3;
            uint temp_r1_2 = temp_r0_2 - temp3;
            ctx.Z = temp_r1_2 == 0;
            ctx.C = temp_r0_2 >= temp3;
            // Unsigned greater-than (carry set and not zero): every value above 3, including those
            // that would be negative read as signed, goes on to the test for 4.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025DC2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_3 = ctx.R0;
            uint temp4 = 2;
            uint temp_r1_3 = temp_r0_3 - temp4;
            ctx.N = (temp_r1_3 & (1u << 31)) != 0;
            ctx.Z = temp_r1_3 == 0;
            ctx.C = temp_r0_3 >= temp4;
            ctx.V = (((temp_r0_3 ^ temp4) & (temp_r0_3 ^ temp_r1_3)) & (1u << 31)) != 0;
            // Exactly 2 takes the sub_801F214 path.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025DE4;
            }
            // Only 0 and 1 reach this point, and they skip every further call.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08025DFE;
            L_08025DC2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_5 = ctx.R0;
            uint temp5 = 4;
            uint temp_r1_5 = temp_r0_5 - temp5;
            ctx.N = (temp_r1_5 & (1u << 31)) != 0;
            ctx.Z = temp_r1_5 == 0;
            ctx.C = temp_r0_5 >= temp5;
            ctx.V = (((temp_r0_5 ^ temp5) & (temp_r0_5 ^ temp_r1_5)) & (1u << 31)) != 0;
            // Only 4 falls into the path shared with 3; for example 4 - 4 = 0 sets Z and execution
            // continues at L_08025DC6, while 5 and above go to the epilogue.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025DFE;
            }
            L_08025DC6:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025dcb;
            // The R0 returned here is both stored in the structure and used as an index into it
            // below.
            sub_801F194(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025dca)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 3, 2);
            ctx.R1 = 0x203b2b4;
            // R1 becomes the structure address held in memory at 0x203b2b4, not the constant
            // itself.
            ctx.R1 = Word(ctx.R1, 0xc000c0);
            // The sub_801F194 result is stored at offset 32 of that structure.
            Memory.Write32(ctx.R1 + 32, ctx.R0);
            // The result is scaled by 8 and added to the base, then the halfword 42 bytes further
            // on is read: entry n's halfword lies at base + 8n + 42, so n = 2 reads base + 58.
            ctx.R0 = ctx.R0 << 3;
            uint original_r1 = ctx.R1;
            uint original_r0 = ctx.R0;
            uint temp_r0_4 = original_r1 + original_r0;
            ctx.C = temp_r0_4 < original_r1;
            ctx.V = (((original_r1 ^ temp_r0_4) & (original_r0 ^ temp_r0_4)) & (1u << 31)) != 0;
            ctx.R0 = temp_r0_4;
            ctx.R0 = Halfword(ctx.R0 + 42, 0x20112011);
            // That halfword is copied to offset 36 of the structure, beside the result stored at
            // offset 32.
            Memory.Write16(ctx.R1 + 36, (ushort)ctx.R0);
            ctx.N = 17 < 0;
            ctx.Z = 17 == 0;
            // 17 is the state passed to SetFriendListMenuState on the path taken for 3 and 4.
            ctx.R0 = (uint)17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025ddf;
            SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025dde)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_08025DFE;
            L_08025DE4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025de9;
            sub_801F214(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025de8)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            // The structure pointer is loaded again; R0 = pointer + 40 and R1 = (word at pointer +
            // 28) + 44 become the two arguments to sub_8094060, e.g. a word of 0x02000000 gives R1
            // = 0x0200002C.
            ctx.R0 = 0x203b2b4;
            ctx.R1 = Word(ctx.R0, 0x30283028);
            ctx.R0 = ctx.R1;
            ctx.R0 = ctx.R0 + 40;
            ctx.R1 = Word(ctx.R1 + 28, 0xf06ef06e);
            uint original_r11 = ctx.R1;
            uint original_r01 = 44;
            uint temp_r02 = original_r11 + original_r01;
            ctx.N = (temp_r02 & (1u << 31)) != 0;
            ctx.Z = temp_r02 == 0;
            ctx.C = temp_r02 < original_r11;
            ctx.V = (((original_r11 ^ temp_r02) & (original_r01 ^ temp_r02)) & (1u << 31)) != 0;
            ctx.R1 = temp_r02;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025df9;
            sub_8094060(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025df8)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = 2 < 0;
            ctx.Z = 2 == 0;
            // After sub_8094060 returns, state 2 is set and the return from that call falls
            // straight into the epilogue.
            ctx.R0 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025dff;
            SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025dfe)) { return; }
            L_08025DFE:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _temp_sp1 = ctx.R13;
            uint temp_r13 = _temp_sp1;
            ctx.R0 = (uint)Memory.Read32(temp_r13, 0);
            ctx.R13 = _temp_sp1 + 4;
            uint jump_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            // A matching address is an ordinary return to the caller, so the method simply ends.
            if (((jump_addr & ~1u)) != returnAddress)
            {
                // Unsigned subtraction wraps for addresses below 0x08025dae, so this one
                // comparison tests the half-open range 0x08025dae to 0x08025e08; a target inside
                // this routine's own body cannot be continued from here and raises JumpError.
                if (((jump_addr & ~1u)) - 0x08025daeu < 0x5a)
                {
                    throw Recomp.JumpError("sub_8025DAC", 0x08025e00, jump_addr);
                }
                // Any other target is handed to Recomp.IndirectJump with the context as it stands,
                // R0 holding that target.
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }

        /// <summary>
        /// Calls sub_801F890 and, only when it returns 2 or 3, calls sub_801F8D0 and then sets menu
        /// state 16; every other result returns at once.
        /// </summary>
        public static void sub_8025E08(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_sp = ctx.R13;
            Memory.Write32(_temp_sp - 4, ctx.R14);
            ctx.R13 = _temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e0f;
            sub_801F890(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e0e)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_1 = ctx.R0;
            uint temp2 = 1;
            uint temp_r1_1 = temp_r0_1 - temp2;
            ctx.N = (temp_r1_1 & (1u << 31)) != 0;
            ctx.Z = temp_r1_1 == 0;
            ctx.C = temp_r0_1 >= temp2;
            ctx.V = (((temp_r0_1 ^ temp2) & (temp_r0_1 ^ temp_r1_1)) & (1u << 31)) != 0;
            // Unsigned at most 1 (carry clear or zero) skips to the epilogue; for 0, 0 - 1 wraps
            // to 0xFFFFFFFF with carry clear.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025E20;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_2 = ctx.R0;
            uint temp3 = 3;
            uint temp_r1_2 = temp_r0_2 - temp3;
            ctx.N = (temp_r1_2 & (1u << 31)) != 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.C = temp_r0_2 >= temp3;
            ctx.V = (((temp_r0_2 ^ temp3) & (temp_r0_2 ^ temp_r1_2)) & (1u << 31)) != 0;
            // Results above 3 also skip, which leaves only 2 and 3 to continue.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025E20;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e1b;
            sub_801F8D0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e1a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = 16 < 0;
            ctx.Z = 16 == 0;
            ctx.R0 = (uint)16;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e21;
            SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e20)) { return; }
            L_08025E20:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _temp_sp1 = ctx.R13;
            uint temp_r13 = _temp_sp1;
            ctx.R0 = (uint)Memory.Read32(temp_r13, 0xb500b500);
            ctx.R13 = _temp_sp1 + 4;
            uint jump_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if (((jump_addr & ~1u)) != returnAddress)
            {
                // Rejects popped targets from 0x08025e0a up to 0x08025e24, this routine's own
                // range, using the same wrapping unsigned test.
                if (((jump_addr & ~1u)) - 0x08025e0au < 0x1a)
                {
                    throw Recomp.JumpError("sub_8025E08", 0x08025e22, jump_addr);
                }
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }

        /// <summary>
        /// Calls sub_8016080 and, for a result of 2 or 3, runs CleanConfirmNameMenu and nullsub_104
        /// in that order before setting menu state 2.
        /// </summary>
        public static void sub_8025E24(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_sp = ctx.R13;
            Memory.Write32(_temp_sp - 4, ctx.R14);
            ctx.R13 = _temp_sp - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e2b;
            sub_8016080(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e2a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_1 = ctx.R0;
            uint temp2 = 3;
            uint temp_r1_1 = temp_r0_1 - temp2;
            ctx.N = (temp_r1_1 & (1u << 31)) != 0;
            ctx.Z = temp_r1_1 == 0;
            ctx.C = temp_r0_1 >= temp2;
            ctx.V = (((temp_r0_1 ^ temp2) & (temp_r0_1 ^ temp_r1_1)) & (1u << 31)) != 0;
            // Results above 3 skip to the epilogue.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025E40;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_2 = ctx.R0;
            uint temp3 = 2;
            uint temp_r1_2 = temp_r0_2 - temp3;
            ctx.N = (temp_r1_2 & (1u << 31)) != 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.C = temp_r0_2 >= temp3;
            ctx.V = (((temp_r0_2 ^ temp3) & (temp_r0_2 ^ temp_r1_2)) & (1u << 31)) != 0;
            // Carry clear means R0 is below 2 unsigned, so 0 and 1 skip as well.
            if (!ctx.C)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025E40;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e37;
            CleanConfirmNameMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e36)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e3b;
            nullsub_104(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e3a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.N = 2 < 0;
            ctx.Z = 2 == 0;
            ctx.R0 = (uint)2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e41;
            SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e40)) { return; }
            L_08025E40:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _temp_sp1 = ctx.R13;
            uint temp_r13 = _temp_sp1;
            ctx.R0 = (uint)Memory.Read32(temp_r13, 0xb500b500);
            ctx.R13 = _temp_sp1 + 4;
            uint jump_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if (((jump_addr & ~1u)) != returnAddress)
            {
                // Rejects popped targets from 0x08025e26 up to 0x08025e44, the routine's own
                // range.
                if (((jump_addr & ~1u)) - 0x08025e26u < 0x1e)
                {
                    throw Recomp.JumpError("sub_8025E24", 0x08025e42, jump_addr);
                }
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }

        /// <summary>
        /// Reserves a 4-byte stack slot, passes its address to sub_80144A4, and only when that call
        /// returns 0 sets the menu state to the word at offset 8 of the structure whose address is
        /// stored at 0x203b2b4.
        /// </summary>
        public static void FriendListMenu_GotoFallbackState(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_sp = ctx.R13;
            Memory.Write32(_temp_sp - 4, ctx.R14);
            ctx.R13 = _temp_sp - 4;
            // A second 4-byte drop below the saved R14 makes the local slot, and R0 receives its
            // address as the argument.
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = (uint)(int)ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e4f;
            sub_80144A4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e4e)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint temp_r0_1 = ctx.R0;
            uint temp2 = 0;
            uint temp_r1_1 = temp_r0_1 - temp2;
            ctx.N = (temp_r1_1 & (1u << 31)) != 0;
            ctx.Z = temp_r1_1 == 0;
            ctx.C = temp_r0_1 >= temp2;
            ctx.V = (((temp_r0_1 ^ temp2) & (temp_r0_1 ^ temp_r1_1)) & (1u << 31)) != 0;
            // Any non-zero result skips the state change.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_08025E5C;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            ctx.R0 = 0x203b2b4;
            // Two loads: first the structure address stored at 0x203b2b4, then the word at its
            // offset 8, which becomes the state argument in R0.
            ctx.R0 = Word(ctx.R0, 0xf7fff7ff);
            ctx.R0 = Word(ctx.R0 + 8, 0xfaecfaec);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e5d;
            SetFriendListMenuState(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e5c)) { return; }
            L_08025E5C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local slot is released first so that SP points at the saved R14 before the pop.
            ctx.R13 = ctx.R13 + 4;
            uint _temp_sp1 = ctx.R13;
            uint temp_r13 = _temp_sp1;
            ctx.R0 = (uint)Memory.Read32(temp_r13, 0);
            ctx.R13 = _temp_sp1 + 4;
            uint jump_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if (((jump_addr & ~1u)) != returnAddress)
            {
                // Rejects popped targets from 0x08025e46 up to 0x08025e68, the routine's own
                // range.
                if (((jump_addr & ~1u)) - 0x08025e46u < 0x22)
                {
                    throw Recomp.JumpError("FriendListMenu_GotoFallbackState", 0x08025e60, jump_addr);
                }
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }

        /// <summary>
        /// Takes two arguments in R0 and R1, keeps them in R6 and R5, and runs a fixed sequence
        /// with no branches: CallPrepareTextbox_8008C54, sub_80073B8 on the first argument,
        /// BulkItemToItem into a stack area, sub_8090E14, PrintFormattedStringOnWindow, then
        /// sub_80073E0 on the first argument.
        /// </summary>
        public static void sub_8025E68(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            uint _temp_sp = ctx.R13;
            // Pushes R4, R5, R6 and R14 as one block with the lowest register at the lowest
            // address, matching the order in which the epilogue reads them back.
            uint _temp_sp1 = _temp_sp - 16;
            uint temp_r13 = _temp_sp1;
            Memory.Write32(temp_r13, ctx.R4);
            Memory.Write32(temp_r13 + 4, ctx.R5);
            Memory.Write32(temp_r13 + 8, ctx.R6);
            Memory.Write32(temp_r13 + 12, ctx.R14);
            // Cycles are reduced by the amount CPUTiming.SequentialSaving returns for these four
            // consecutive words starting at the frame address.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r13, 4);
            ctx.R13 = _temp_sp - 16;
            // 20 bytes of locals: SP+0 holds a word passed on the stack, SP+4 onward is a block
            // whose address goes to sub_8090E14 in R2, and SP+16 is the area given to
            // BulkItemToItem.
            ctx.R13 = ctx.R13 - 20;
            // The arguments are copied into R6 and R5 so they survive the calls below; R0 and R1
            // still hold the entry values when CallPrepareTextbox_8008C54 runs, and the flags set
            // by these adds of 0 are never read.
            ctx.R6 = ctx.R0;
            uint original_r1 = ctx.R1;
            uint original_r0 = 0;
            uint temp_r01 = original_r1 + original_r0;
            ctx.N = (temp_r01 & (1u << 31)) != 0;
            ctx.Z = temp_r01 == 0;
            ctx.C = temp_r01 < original_r1;
            ctx.V = (((original_r1 ^ temp_r01) & (original_r0 ^ temp_r01)) & (1u << 31)) != 0;
            ctx.R5 = temp_r01;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e75;
            CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e74)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint original_r02 = ctx.R6;
            uint original_r11 = 0;
            uint temp_r03 = original_r02 + original_r11;
            ctx.N = (temp_r03 & (1u << 31)) != 0;
            ctx.Z = temp_r03 == 0;
            ctx.C = temp_r03 < original_r02;
            ctx.V = (((original_r02 ^ temp_r03) & (original_r11 ^ temp_r03)) & (1u << 31)) != 0;
            ctx.R0 = temp_r03;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e7b;
            sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e7a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // R4 keeps the address SP+16 across the later calls; it is BulkItemToItem's R0, and
            // the saved second argument is its R1.
            ctx.R4 = ctx.R13 + 16;
            ctx.R0 = (uint)(int)ctx.R4;
            uint original_r12 = ctx.R5;
            uint original_r01 = 0;
            uint temp_r04 = original_r12 + original_r01;
            ctx.N = (temp_r04 & (1u << 31)) != 0;
            ctx.Z = temp_r04 == 0;
            ctx.C = temp_r04 < original_r12;
            ctx.V = (((original_r12 ^ temp_r04) & (original_r01 ^ temp_r04)) & (1u << 31)) != 0;
            ctx.R1 = temp_r04;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e85;
            BulkItemToItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e84)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);
            // R5 now serves as a zero source, since the second argument is not used again.
            ctx.R5 = 0;
            // Builds the block at SP+4: word 0 at offset 4, byte 0 at offset 8 and byte 1 at
            // offset 12.
            Memory.Write32(ctx.R13 + 4, ctx.R5);
            ctx.R0 = ctx.R13 + 4;
            Memory.Write8(ctx.R0 + 4, (byte)ctx.R5);
            ctx.R1 = ctx.R0;
            ctx.R0 = 1;
            Memory.Write8(ctx.R1 + 8, (byte)ctx.R0);
            // Byte 1 also overwrites the first byte at SP+16, the area given to BulkItemToItem.
            Memory.Write8(ctx.R4, (byte)ctx.R0);
            // sub_8090E14 receives R0 = 0x202de58, R1 = SP+16 and R2 = SP+4.
            ctx.R0 = 0x202de58;
            uint original_r13 = ctx.R4;
            uint original_r05 = 0;
            uint temp_r05 = original_r13 + original_r05;
            ctx.N = (temp_r05 & (1u << 31)) != 0;
            ctx.Z = temp_r05 == 0;
            ctx.C = temp_r05 < original_r13;
            ctx.V = (((original_r13 ^ temp_r05) & (original_r05 ^ temp_r05)) & (1u << 31)) != 0;
            ctx.R1 = temp_r05;
            ctx.R2 = ctx.R13 + 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025e9f;
            sub_8090E14(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025e9e)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // PrintFormattedStringOnWindow receives R0 = 4, R1 = 3, R2 = 0x80dd2f8, R3 = the first
            // argument, and zero in the word at SP, the slot the ARM procedure call standard uses
            // for a fifth argument.
            ctx.R2 = 0x80dd2f8;
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = 4;
            ctx.R1 = 3;
            uint original_r03 = ctx.R6;
            uint original_r14 = 0;
            uint temp_r06 = original_r03 + original_r14;
            ctx.N = (temp_r06 & (1u << 31)) != 0;
            ctx.Z = temp_r06 == 0;
            ctx.C = temp_r06 < original_r03;
            ctx.V = (((original_r03 ^ temp_r06) & (original_r14 ^ temp_r06)) & (1u << 31)) != 0;
            ctx.R3 = temp_r06;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025ead;
            PrintFormattedStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025eac)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint original_r04 = ctx.R6;
            uint original_r15 = 0;
            uint temp_r07 = original_r04 + original_r15;
            ctx.N = (temp_r07 & (1u << 31)) != 0;
            ctx.Z = temp_r07 == 0;
            ctx.C = temp_r07 < original_r04;
            ctx.V = (((original_r04 ^ temp_r07) & (original_r15 ^ temp_r07)) & (1u << 31)) != 0;
            ctx.R0 = temp_r07;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8025eb3;
            sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8025eb2)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Locals are released before the register pop so that SP again points at the saved R4.
            ctx.R13 = ctx.R13 + 20;
            uint _temp_sp2 = ctx.R13;
            uint temp_r131 = _temp_sp2;
            // R4 to R6 are restored from the block pushed at entry, with the same
            // sequential-access cycle reduction for three words; the saved R14 is then popped
            // separately into R0.
            ctx.R4 = (uint)Memory.Read32(temp_r131, 0x47004700);
            ctx.R5 = (uint)Memory.Read32(temp_r131 + 4, 0x47004700);
            ctx.R6 = (uint)Memory.Read32(temp_r131 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_r131, 3);
            ctx.R13 = _temp_sp2 + 12;
            uint _temp_sp3 = ctx.R13;
            uint temp_r132 = _temp_sp3;
            ctx.R0 = (uint)Memory.Read32(temp_r132, 0);
            ctx.R13 = _temp_sp3 + 4;
            uint jump_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jump_addr, (jump_addr & 1) != 0);
            if (((jump_addr & ~1u)) != returnAddress)
            {
                // Rejects popped targets from 0x08025e6a up to 0x08025ec4, the routine's own
                // range.
                if (((jump_addr & ~1u)) - 0x08025e6au < 0x5a)
                {
                    throw Recomp.JumpError("sub_8025E68", 0x08025eb8, jump_addr);
                }
                Recomp.IndirectJump(ctx, jump_addr);
            }
        }
    }
}
