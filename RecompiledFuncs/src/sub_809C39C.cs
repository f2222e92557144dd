/*
 * Carries out six guest-CPU routines on the shared RecompContext register file, Memory and the
 * Scheduler cycle counter, one static method per routine. Every method uses the same frame: it
 * records the incoming R14, charges fetch cycles and services due events, pushes R14 onto the
 * emulated stack, and calls other routines by loading R14 with an odd return address first. After
 * each call it returns early during an unwind unless TryResumeAt accepts the matching even
 * address. On exit it pops the saved link value into R0, and only if that differs from the
 * recorded one does it go through IndirectJump or raise JumpError. Four of the routines read or
 * write a 32-bit slot 1072 bytes past a pointer stored at the fixed address 50338660.
 */
using System.Runtime.CompilerServices;

namespace RecompiledFuncs;

using LibRecomp;
using AGBModern;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_801D178 and stores its R0 result in the base + 1072 slot. Only when that
        /// result equals 3 does it run sub_801D1D4, FriendAreaIdToMapId and
        /// GroundMainGroundRequest, and it then makes the shared closing call to sub_801D1E0.
        /// </summary>
        public static void sub_809C39C(RecompContext ctx)
        {
            // Bit 0 is cleared so the exit comparison ignores the state bit: an incoming 0x8001235
            // and a popped 0x8001234 count as the same return.
            uint before_func_ret = ctx.R14 & ~1u;
            // Events are serviced only here at entry, once the cycle total reaches
            // Scheduler.NextEvent; later charges in this body are not checked against NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // The write goes below the current stack pointer before R13 is lowered by 4, a
            // descending push whose slot the epilogue reads back.
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4u, ctx.R14);
            ctx.R13 = sp - 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C3A3u; // call return
            Funcs.sub_801D178(ctx);
            // During an unwind, the method returns here unless TryResumeAt accepts this call site,
            // so none of the later stores or calls run.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3A2u))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            // R1 becomes the word stored at 50338660, which is then used as a base address; the
            // second argument to Loads.Word is passed through unchanged.
            ctx.R1 = 50338660u;
            ctx.R1 = Loads.Word(ctx.R1, 13762770u);

            // 134 << 3 is 1072 (0x430), so R1 ends up pointing 1072 bytes past that base.
            ctx.R2 = 134u;
            ctx.R2 = ctx.R2 << 3;
            ctx.R1 = ctx.R1 + ctx.R2;
            // The callee's result is stored before it is tested, so the slot is updated whether or
            // not the branch below is taken.
            Memory.Write32(ctx.R1, ctx.R0);
            // Flags come from R0 - 3, as in a compare, but only Z decides the branch, so the inner
            // sequence runs exactly when R0 is 3; R0 = 3 gives result 0 with Z and C set.
            uint op1 = ctx.R0;
            uint op2 = 0x00000003;
            uint result = op1 - op2;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = (op1 >= op2);
            ctx.V = ((int)((op1 ^ op2) & (op1 ^ result)) < 0);
            if (!ctx.Z)
            {
                // Not-equal path: only the fetch cost of the skipped branch is charged.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C3B7u; // call return
                Funcs.sub_801D1D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3B6u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Keeps the low byte of sub_801D1D4's result, zero-extended: 0x1234 becomes
                // 0x34000000 after the left shift and 0x34 after the right one. C takes bit 23 of
                // the shifted value, the last bit moved out by the right shift.
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0 >> 24;
                ctx.N = (int)(shifted) < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R0 & (1 << 23)) != 0;
                ctx.R0 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C3BFu; // call return
                Funcs.FriendAreaIdToMapId(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3BEu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Sign-extends the low halfword returned by FriendAreaIdToMapId: 0x0000FFFF
                // becomes 0xFFFFFFFF (-1), while 0x00007FFF stays 32767.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // R2 is set to 0 - 1 = 0xFFFFFFFF; C is false because 0 is below 1, and V stays
                // false.
                ctx.R2 = 0x00000001;
                op1 = ctx.R2;
                op2 = 0x00000000;
                result = op2 - op1;
                ctx.C = op2 >= op1;
                ctx.V = ((int)((op2 ^ op1) & (op2 ^ result)) < 0);
                ctx.R2 = result;
                // R1 is cleared with N false and Z true, so GroundMainGroundRequest is entered
                // with R0 = the sign-extended id, R1 = 0 and R2 = -1.
                uint zero = 0x00000000;
                ctx.N = (int)(zero) < 0;
                ctx.Z = zero == 0;
                ctx.R1 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C3CDu; // call return
                Funcs.GroundMainGroundRequest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3CCu))
                    return;
            }
            // Both branches meet here, so sub_801D1E0 is called on every path that an unwind has
            // not cut short.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C3D1u; // call return
            Funcs.sub_801D1E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3D0u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The saved R14 is popped into R0 rather than R14, so R0 holds the return address on
            // exit; the second Read32 argument is passed as given.
            sp = ctx.R13;
            uint pop_addr = sp;
            ctx.R0 = Memory.Read32(pop_addr, 459545444u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            // JumpCycles is given the address and whether its bit 0 is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            // When the popped address matches the link value recorded at entry, the method just
            // returns to its C# caller.
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // A mismatched address inside this routine's own span, 0x809C39E to 0x809C3D7,
                // raises JumpError; any other address is handed to IndirectJump.
                if ((ret_addr & ~1u) >= 0x809C39Eu && (ret_addr & ~1u) <= 0x809C3D7u)
                    throw Recomp.JumpError("sub_809C39C", 0x809C3D2u, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
        /// <summary>
        /// Performs the same sequence as sub_809C39C: it stores the sub_801D178 result at base +
        /// 1072, runs sub_801D1D4, FriendAreaIdToMapId and GroundMainGroundRequest only when that
        /// result is 3, and then calls sub_801D1E0. Its return addresses and self-range check are
        /// shifted to its own location.
        /// </summary>
        public static void sub_809C3D8(RecompContext ctx)
        {
            uint before_func_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4u, ctx.R14);
            ctx.R13 = sp - 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C3DFu; // call return
            Funcs.sub_801D178(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3DEu))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            ctx.R1 = 50338660u;
            ctx.R1 = Loads.Word(ctx.R1, 13762770u);

            ctx.R2 = 134u;
            ctx.R2 = ctx.R2 << 3;
            ctx.R1 = ctx.R1 + ctx.R2;
            // As in sub_809C39C, the value is written before it is compared with 3.
            Memory.Write32(ctx.R1, ctx.R0);
            uint op1 = ctx.R0;
            uint op2 = 0x00000003;
            uint result = op1 - op2;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = (op1 >= op2);
            ctx.V = ((int)((op1 ^ op2) & (op1 ^ result)) < 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C3F3u; // call return
                Funcs.sub_801D1D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3F2u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Keeps the low byte zero-extended; C receives bit 23 of the left-shifted R0.
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0 >> 24;
                ctx.N = (int)(shifted) < 0;
                ctx.Z = shifted == 0;
                ctx.C = (ctx.R0 & (1 << 23)) != 0;
                ctx.R0 = shifted;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C3FBu; // call return
                Funcs.FriendAreaIdToMapId(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C3FAu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Sign-extends the halfword result, which then stays in R0 for
                // GroundMainGroundRequest.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // R2 = -1 here, and R1 = 0 below, complete the register values that
                // GroundMainGroundRequest receives.
                ctx.R2 = 0x00000001;
                op1 = ctx.R2;
                op2 = 0x00000000;
                result = op2 - op1;
                ctx.C = op2 >= op1;
                ctx.V = ((int)((op2 ^ op1) & (op2 ^ result)) < 0);
                ctx.R2 = result;
                uint zero = 0x00000000;
                ctx.N = (int)(zero) < 0;
                ctx.Z = zero == 0;
                ctx.R1 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C409u; // call return
                Funcs.GroundMainGroundRequest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C408u))
                    return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C40Du; // call return
            // Runs on both paths unless an unwind stopped the method earlier.
            Funcs.sub_801D1E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C40Cu))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            uint pop_addr = sp;
            ctx.R0 = Memory.Read32(pop_addr, 459545444u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // This routine's self-range is 0x809C3DA to 0x809C413.
                if ((ret_addr & ~1u) >= 0x809C3DAu && (ret_addr & ~1u) <= 0x809C413u)
                    throw Recomp.JumpError("sub_809C3D8", 0x809C40Eu, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
        /// <summary>
        /// Decides what goes into the base + 1072 slot from the low byte returned by sub_802540C. A
        /// zero byte stores -1; any other byte is stored as is and also drives a
        /// FriendAreaIdToMapId and GroundMainGroundRequest pair. CleanFriendListMenu is called on
        /// both paths before returning.
        /// </summary>
        public static void sub_809C414(RecompContext ctx)
        {
            uint before_func_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4u, ctx.R14);
            ctx.R13 = sp - 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C41Bu; // call return
            Funcs.sub_802540C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C41Au))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Only the low byte of the result survives in R1, and only Z is updated by the test;
            // 0x00000100 gives R1 = 0 and takes the -1 branch.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint value = ctx.R1;
            ctx.Z = value == 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                // The base pointer is loaded from the same fixed address as in the other branch;
                // only the pass-through second argument to Loads.Word differs.
                ctx.R0 = 50338660u;
                ctx.R0 = Loads.Word(ctx.R0, 13172937u);

                ctx.R1 = 134u;
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                // Computes 0 - 1 with full flags, so the slot receives 0xFFFFFFFF, with N set and
                // Z, C and V clear.
                uint one = 0x00000001;
                ctx.R1 = one;
                uint zero_base = 0x00000000;
                uint minus_one = zero_base - one;
                ctx.N = (int)(minus_one) < 0;
                ctx.Z = minus_one == 0;
                ctx.C = (zero_base >= one);
                ctx.V = ((int)((zero_base ^ one) & (zero_base ^ minus_one)) < 0);
                ctx.R1 = minus_one;
                Memory.Write32(ctx.R0, ctx.R1);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1);
                ctx.R0 = 50338660u;
                ctx.R0 = Loads.Word(ctx.R0, 13762770u);

                ctx.R2 = 134u;
                ctx.R2 = ctx.R2 << 3;
                ctx.R0 = ctx.R0 + ctx.R2;
                // The non-zero byte is stored as a 32-bit word, so a byte of 5 writes 0x00000005.
                Memory.Write32(ctx.R0, ctx.R1);
                // Adding 0 copies R1 into R0 and sets flags from it; C and V always come out false
                // because nothing can carry or overflow.
                uint add_lhs = ctx.R1;
                uint add_rhs = 0x00000000;
                uint sum = add_lhs + add_rhs;
                ctx.N = (int)(sum) < 0;
                ctx.Z = sum == 0;
                ctx.C = (sum < add_lhs);
                ctx.V = ((int)((add_lhs ^ sum) & (add_rhs ^ sum)) < 0);
                ctx.R0 = sum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C435u; // call return
                Funcs.FriendAreaIdToMapId(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C434u))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Sign-extends the halfword map id, as in the routines above.
                ctx.R0 = ctx.R0 << 16;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                // R2 = 0 - 1 = 0xFFFFFFFF and R1 = 0 complete the values GroundMainGroundRequest
                // receives.
                ctx.R2 = 0x00000001;
                value = ctx.R2;
                uint sub_lhs = 0x00000000;
                uint difference = sub_lhs - value;
                ctx.C = sub_lhs >= value;
                ctx.V = ((int)((sub_lhs ^ value) & (sub_lhs ^ difference)) < 0);
                ctx.R2 = difference;
                uint zero = 0x00000000;
                ctx.N = (int)(zero) < 0;
                ctx.Z = zero == 0;
                ctx.R1 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C443u; // call return
                Funcs.GroundMainGroundRequest(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C442u))
                    return;
                // Extra fetch charges on this path only, before the shared tail.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C45Du; // call return
            // CleanFriendListMenu runs after either branch unless an unwind returned earlier.
            Funcs.CleanFriendListMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C45Cu))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            uint pop_addr = sp;
            ctx.R0 = Memory.Read32(pop_addr, 459545444u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // This routine's self-range is 0x809C416 to 0x809C463.
                if ((ret_addr & ~1u) >= 0x809C416u && (ret_addr & ~1u) <= 0x809C463u)
                    throw Recomp.JumpError("sub_809C414", 0x809C45Eu, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
        /// <summary>
        /// Runs DeleteTestTracker, sub_8001064 and sub_809965C in that order, with no branching and
        /// no register setup in between, so each callee starts with whatever the previous one left
        /// in the context.
        /// </summary>
        public static void sub_809C464(RecompContext ctx)
        {
            uint before_func_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4u, ctx.R14);
            ctx.R13 = sp - 0x4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C46Bu; // call return
            Funcs.DeleteTestTracker(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C46Au))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C46Fu; // call return
            Funcs.sub_8001064(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C46Eu))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C473u; // call return
            Funcs.sub_809965C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C472u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            sp = ctx.R13;
            uint pop_addr = sp;
            // Here the pass-through argument to Read32 is 0.
            ctx.R0 = Memory.Read32(pop_addr, 0x0u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // This routine's self-range is 0x809C466 to 0x809C475.
                if ((ret_addr & ~1u) >= 0x809C466u && (ret_addr & ~1u) <= 0x809C475u)
                    throw Recomp.JumpError("sub_809C464", 0x809C474u, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
        /// <summary>
        /// Reserves two stack words and calls sub_80356A0; only when that returns 3 does it call
        /// PlaySound with R0 = 0x313, then InitFlash and ClearFlashData. It then calls sub_8035758,
        /// GetScriptVarScenario with 3 and the addresses of the two reserved words, and sub_80993C0
        /// with 0, before releasing the space.
        /// </summary>
        public static void sub_809C478(RecompContext ctx)
        {
            uint before_func_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 0x4u, ctx.R14);
            ctx.R13 = sp - 0x4u;
            // After the push, 8 more bytes are reserved. R13 then points at the first of the two
            // words whose addresses GetScriptVarScenario receives, and it must be raised by the
            // same 8 before the pop.
            ctx.R13 = ctx.R13 - 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C481u; // call return
            Funcs.sub_80356A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C480u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Compare with 3; only Z picks the branch.
            uint op1 = ctx.R0;
            uint op2 = 0x00000003;
            uint result = op1 - op2;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = (op1 >= op2);
            ctx.V = ((int)((op1 ^ op2) & (op1 ^ result)) < 0);
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // R0 = 0x313 is the only register set before PlaySound.
                ctx.R0 = 0x313u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C48Bu; // call return
                Funcs.PlaySound(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C48Au))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C48Fu; // call return
                // InitFlash and ClearFlashData run only on the result-3 path, in that order.
                Funcs.InitFlash(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C48Eu))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C493u; // call return
                Funcs.ClearFlashData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C492u))
                    return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C497u; // call return
            Funcs.sub_8035758(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C496u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // GetScriptVarScenario is entered with R0 = 3, R1 = R13 (first reserved word) and R2 =
            // R13 + 4 (second reserved word); R13 does not change in between.
            ctx.R2 = ctx.R13 + 4u;
            uint first_arg = 0x00000003;
            ctx.N = (int)(first_arg) < 0;
            ctx.Z = first_arg == 0;
            ctx.R0 = first_arg;
            ctx.R1 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C4A1u; // call return
            Funcs.GetScriptVarScenario(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C4A0u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // R0 = 0, with N false and Z true, is the value sub_80993C0 receives.
            uint zero = 0x00000000;
            ctx.N = (int)(zero) < 0;
            ctx.Z = zero == 0;
            ctx.R0 = zero;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C4A7u; // call return
            Funcs.sub_80993C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C4A6u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Releases the 8 reserved bytes so R13 points at the saved R14 again; otherwise the
            // pop would read the first reserved word.
            ctx.R13 = ctx.R13 + 8u;
            sp = ctx.R13;
            uint pop_addr = sp;
            ctx.R0 = Memory.Read32(pop_addr, 51577619u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // This routine's self-range is 0x809C47A to 0x809C4AF.
                if ((ret_addr & ~1u) >= 0x809C47Au && (ret_addr & ~1u) <= 0x809C4AFu)
                    throw Recomp.JumpError("sub_809C478", 0x809C4AAu, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
        /// <summary>
        /// Reads the base + 1072 slot. If it is non-zero, the slot is overwritten with -1 and no
        /// event runs. If it is zero, a halfword from sub_803B168 goes to base + 1444 and,
        /// sign-extended, into the slot. sub_803B1BC is called on both paths; afterwards, any slot
        /// value other than -1 is passed to GroundMap_ExecuteEvent with R1 = 0.
        /// </summary>
        public static void sub_809C4B0(RecompContext ctx)
        {
            uint before_func_ret = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 2, 3, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4, R5 and R14 as one block, with R4 at the lowest address sp - 12 and R14 at
            // sp - 4. SequentialSaving is subtracted from the cycle total for the three
            // consecutive stores.
            uint push_base = sp - 12u;
            Memory.Write32(push_base, ctx.R4);
            Memory.Write32(push_base + 4u, ctx.R5);
            Memory.Write32(push_base + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(push_base, 3);
            ctx.R13 = sp - 12u;
            // R4 = 0 - 1 = 0xFFFFFFFF, the value kept when the slot is already non-zero.
            ctx.R4 = 0x00000001;
            ctx.R4 = 0x00000000u - ctx.R4;
            // R5 keeps the fixed address 50338660 so the base pointer can be loaded again after
            // the call below.
            ctx.R5 = 50338660u;
            ctx.R0 = Loads.Word(ctx.R5, 13762770u);

            // R1 = base + 1072 (134 << 3), and R0 reads the current contents of that slot.
            ctx.R2 = 134u;
            ctx.R2 = ctx.R2 << 3;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R1, 3507212555u);
            uint op1 = ctx.R0;
            uint op2 = 0x00000000;
            uint result = op1 - op2;
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = (op1 >= op2);
            ctx.V = ((int)((op1 ^ op2) & (op1 ^ result)) < 0);
            if (!ctx.Z)
            {
                // Non-zero slot: R4 stays -1 and R1 still points at the slot, so the shared store
                // below overwrites it with -1.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C4CBu; // call return
                Funcs.sub_803B168(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C4CAu))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 1, 1);
                // R5 was set before sub_803B168 and is read after it, so the code relies on that
                // callee leaving R5 unchanged; the base pointer is reloaded through it.
                ctx.R0 = ctx.R0 << 16;
                ctx.R1 = Loads.Word(ctx.R5, 415897802u);
                ctx.R3 = 1444u;
                ctx.R2 = ctx.R1 + ctx.R3;
                // The low halfword is kept twice. R4 gets it sign-extended for the slot and the -1
                // test, and R0 gets it zero-extended and stored as 16 bits at base + 1444. For
                // example, 0xFFFF gives R4 = -1, so no event runs later, while 0x0012 gives R4 =
                // 18.
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = ctx.R0 >> 16;
                Memory.Write16(ctx.R2, (ushort)ctx.R0);
                // R1 = base + 1072 again, with flags from the add, so both branches reach the
                // store with R1 at the slot.
                ctx.R0 = 134u;
                ctx.R0 = ctx.R0 << 3;
                uint add_lhs = ctx.R1;
                uint add_rhs = ctx.R0;
                uint sum = add_lhs + add_rhs;
                ctx.N = (int)(sum) < 0;
                ctx.Z = sum == 0;
                ctx.C = (sum < add_lhs);
                ctx.V = ((int)((add_lhs ^ sum) & (add_rhs ^ sum)) < 0);
                ctx.R1 = sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            // Stores R4 into the slot on both paths: either -1 or the sign-extended halfword.
            Memory.Write32(ctx.R1, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809C4E5u; // call return
            Funcs.sub_803B1BC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C4E4u))
                return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Compares R4 with 0xFFFFFFFF, and equality skips the event call; R4 is read after
            // sub_803B1BC, so the code relies on that callee preserving R4.
            ctx.R0 = 0x00000001;
            ctx.R0 = 0x00000000u - ctx.R0;
            uint cmp_lhs = ctx.R4;
            uint cmp_rhs = ctx.R0;
            uint cmp_result = cmp_lhs - cmp_rhs;
            ctx.N = (int)(cmp_result) < 0;
            ctx.Z = cmp_result == 0;
            ctx.C = (cmp_lhs >= cmp_rhs);
            ctx.V = ((int)((cmp_lhs ^ cmp_rhs) & (cmp_lhs ^ cmp_result)) < 0);
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 = R4 (an add of 0, so C and V are always false) and R1 = 0 are the values
                // GroundMap_ExecuteEvent receives.
                uint copy_src = ctx.R4;
                uint copy_zero = 0x00000000;
                uint copy_result = copy_src + copy_zero;
                ctx.C = (copy_result < copy_src);
                ctx.V = ((int)((copy_src ^ copy_result) & (copy_zero ^ copy_result)) < 0);
                ctx.R0 = copy_result;
                uint zero = 0x00000000;
                ctx.N = (int)(zero) < 0;
                ctx.Z = zero == 0;
                ctx.R1 = zero;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809C4F5u; // call return
                Funcs.GroundMap_ExecuteEvent(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809C4F4u))
                    return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            sp = ctx.R13;
            // Restores R4 and R5 from the two lowest pushed words and raises R13 by 8, leaving the
            // saved R14 on top for the separate pop that follows.
            uint pop_base = sp;
            ctx.R4 = Memory.Read32(pop_base, 1191200512u);
            ctx.R5 = Memory.Read32(pop_base + 4u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pop_base, 2);
            ctx.R13 = sp + 8u;
            sp = ctx.R13;
            uint pop_addr = sp;
            // The saved R14 lands in R0, which therefore holds the return address on exit.
            ctx.R0 = Memory.Read32(pop_addr, 0x0u);
            ctx.R13 = sp + 0x4;
            uint ret_addr = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(ret_addr, (ret_addr & 1u) != 0u);
            if ((ret_addr & ~1u) != before_func_ret)
            {
                // This routine's self-range is 0x809C4B2 to 0x809C503.
                if ((ret_addr & ~1u) >= 0x809C4B2u && (ret_addr & ~1u) <= 0x809C503u)
                    throw Recomp.JumpError("sub_809C4B0", 0x809C4F8u, ret_addr);
                Recomp.IndirectJump(ctx, ret_addr);
            }
        }
    }
}
