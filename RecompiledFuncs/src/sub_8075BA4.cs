/*
 * Three routines work on an emulated CPU context. Each one charges instruction timing to
 * Scheduler.Cycles and services pending events once the count reaches Scheduler.NextEvent. Each
 * saves its callee-saved registers on the emulated stack at R13 and restores them before returning
 * through the stacked link value. sub_8075BA4 adjusts a byte at offset 70 of the structure whose
 * address is the word at R0+112, then calls TargetTileInFront. sub_8075BF4 checks R0 with
 * EntityIsValid, then reads or sets a state byte at offset 168 of that structure and returns a
 * code in R0. SleepStatusTarget calls sub_8075BF4 after CannotSleep and sub_8041AF4, and uses its
 * code to pick a word for TryDisplayDungeonLoggableMessage3_Async.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes a pointer in R0 and a flag in the low byte of R1, and works on the structure
            /// whose address is the word at R0+112. It may rewrite that structure's byte at offset
            /// 70 and then calls TargetTileInFront with the pointer. R4 and R5 are preserved, but
            /// R0 is overwritten by the popped return value, so the method leaves no computed
            /// result in R0.
            /// </summary>
            public static void sub_8075BA4(RecompContext ctx)
            {
                // The caller's link register with bit 0 cleared. The epilogue compares the popped
                // return value against it to choose between a plain return and an indirect jump.
                var ModelFuncAddr = ctx.R14 & ~1u;
                // Entry timing is charged first, so pending scheduler events are serviced before
                // any emulated memory access in the body.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                // R4, R5 and R14 are pushed as three consecutive words below the stack pointer,
                // lowest address first. SequentialSaving then takes back cycles for the sequential
                // accesses.
                uint var_R13_4 = ctx.R13 - 12u;
                Memory.Write32(var_R13_4 + 0u, ctx.R4);
                Memory.Write32(var_R13_4 + 4u, ctx.R5);
                Memory.Write32(var_R13_4 + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_4, 3);
                ctx.R13 = (uint)(var_R13 - 12u);
                // R5 keeps the incoming pointer across the calls, because R0 is reused as an
                // argument and result register.
                ctx.R5 = ctx.R0;
                // Shifting left by 24 keeps only bits 0-7, so the zero test below checks the low
                // byte of R1. For example, 0x100 becomes zero and takes the EQ path.
                ctx.R1 <<= 24;
                // R4 holds the word loaded from R5+112 and is the base for the byte fields at
                // offsets 70 and 188 below.
                ctx.R4 = Loads.Word(ctx.R5 + 112u, 3490697231u);
                ctx.Z = ctx.R1 == 0u;
                bool tileTargeted = false;
                // A zero low byte skips the check for 4 at offset 188 and goes straight to the
                // shared check for 2 after this block.
                if (ctx.Z) // On: EQ
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 += 188u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3507147018u);
                    // Z is set only when the byte equals 4. Any other value leaves tileTargeted
                    // false and falls through to the check for 2, which reads the same byte again.
                    ctx.Z = unchecked(ctx.R0 - 4u) == 0u;
                    if (ctx.Z) // On: EQ
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 2, 0, 1);
                        ctx.R0 = ctx.R4;
                        ctx.R0 += 70u;
                        // Adds 4 to the byte at offset 70 and keeps the low three bits, so the
                        // value stays in 0..7. For example, 6 becomes 10 & 7 = 2, and 1 becomes 5.
                        ctx.R1 = Memory.Read8(ctx.R0, 570892807u);
                        ctx.R1 += 4u;
                        ctx.R2 = 7u;
                        ctx.R1 &= ctx.R2;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        // Copies R5 into R0 as an add of zero that also sets the flags. With a
                        // zero operand, C and V always end up false.
                        uint op1 = ctx.R5;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // R14 gets the resume value with bit 0 set. After the call, TryResumeAt
                        // must match the even value one below it.
                        ctx.R14 = 134699983u;
                        Funcs.TargetTileInFront(ctx);
                        // If the runtime is unwinding and cannot resume at this call site, the
                        // method returns at once. The epilogue does not run, so R13 is not
                        // restored here.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134699982u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Records that TargetTileInFront has already run, so the check for 2 below
                        // is skipped.
                        tileTargeted = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                if (!tileTargeted)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 += 188u;
                    // Reads the byte at R4+188 again; only the value 2 leads to the random path.
                    ctx.R0 = Memory.Read8(ctx.R0, 3507015944u);
                    {
                        // Compares against 2 as a subtraction. C is set when the byte is at least
                        // 2, and V stays false for any byte-sized value.
                        uint op1 = ctx.R0;
                        uint op2 = 2u;
                        uint result = unchecked(op1 - op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = op1 >= op2;
                        ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                    }
                    if (ctx.Z) // On: EQ
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // R0 = 8 is the argument to DungeonRandInt. Its result in R0 is written to
                        // offset 70 below, replacing the stored value instead of adjusting it as
                        // the path for 4 does.
                        ctx.R0 = 8u;
                        ctx.N = ((int)ctx.R0) < 0; // Set N
                        ctx.Z = ctx.R0 == 0; // Set Z
                        ctx.R0 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700001u;
                        Funcs.DungeonRandInt(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700000u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                        ctx.R1 = ctx.R4;
                        ctx.R1 += 70u;
                        // The (byte) cast keeps only the low 8 bits of the DungeonRandInt result.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        // Passes the preserved pointer to TargetTileInFront in R0, as the path for
                        // 4 does.
                        uint op1 = ctx.R5;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R0 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700013u;
                        Funcs.TargetTileInFront(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700012u)) return;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // The epilogue runs on every path that does not return early. R4 and R5 are
                // reloaded from the two lowest stacked words, and the third word, the saved R14,
                // is popped into R0.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var var_R13_6 = ctx.R13;
                var var_R13_2 = ctx.R13 + 8u;
                ctx.R4 = Memory.Read32(var_R13_6 + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(var_R13_6 + 4u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_6, 2);
                ctx.R13 = (uint)(var_R13_6 + 8u);
                ctx.R0 = Memory.Read32(var_R13_2 + 0u, 0u);
                ctx.R13 = var_R13_2 + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // A target equal to the caller's link ends the method normally. A target inside
                // this method's own address range raises Recomp.JumpError, and any other target
                // goes to Recomp.IndirectJump.
                switch (jumpTarget & ~1u)
                {
                    case var target when target == ModelFuncAddr: break;
                    case >= 134699942u and <= 134700017u: throw Recomp.JumpError("sub_8075BA4", 134700016u, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }

            }

            /// <summary>
            /// Takes a pointer in R0 and a value in R1, and returns a code in R0. The code is 0
            /// when EntityIsValid fails, 2 when the byte at offset 168 of the structure at word
            /// R0+112 is 3, and 1 when that byte is 1. In every other case the byte is set to 1, a
            /// value derived from R1 goes to offset 169, and the code is 0. R4 through R7 are
            /// preserved.
            /// </summary>
            public static void sub_8075BF4(RecompContext ctx)
            {
                var ModelFuncAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                // Five words (R4-R7 and R14) are pushed, so R13 drops by 20.
                uint var_R13_4 = ctx.R13 - 20u;
                Memory.Write32(var_R13_4 + 0u, ctx.R4);
                Memory.Write32(var_R13_4 + 4u, ctx.R5);
                Memory.Write32(var_R13_4 + 8u, ctx.R6);
                Memory.Write32(var_R13_4 + 12u, ctx.R7);
                Memory.Write32(var_R13_4 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_4, 5);
                ctx.R13 = (uint)(var_R13 - 20u);
                ctx.R5 = ctx.R0;
                {
                    // R5 keeps the pointer and R4 keeps the incoming R1 for use after the calls.
                    // The add of zero copies R1 and clears C and V.
                    uint op1 = ctx.R1;
                    uint op2 = 0u;
                    uint result = unchecked(op1 + op2);
                    ctx.C = result < op1;
                    ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                    ctx.R4 = result;
                }
                // R7 holds the return code and starts at 0; only the branches for state 3 and
                // state 1 change it.
                ctx.R7 = 0u;
                ctx.N = ((int)ctx.R7) < 0; // Set N
                ctx.Z = ctx.R7 == 0; // Set Z
                ctx.R7 = ctx.R7;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700033u;
                // EntityIsValid receives the incoming R0 unchanged.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700032u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result counts. A zero byte returns 0
                // without touching the structure.
                ctx.R0 <<= 24;
                {
                    uint op1 = (uint)ctx.R0;
                    uint op2 = 0u;
                    uint result = unchecked(op1 - op2);
                    ctx.Z = result == 0u;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                }
                if (ctx.Z) // On: EQ
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // The result for a pointer that fails the check; UpdateStatusIconFlags is not
                    // called on this path.
                    ctx.R0 = 0u;
                    ctx.N = ((int)ctx.R0) < 0; // Set N
                    ctx.Z = ctx.R0 == 0; // Set Z
                    ctx.R0 = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R6 keeps the structure address for the later write at offset 169, and R1
                    // points at offset 168.
                    ctx.R6 = Loads.Word(ctx.R5 + 112u, 833106344u);
                    ctx.R1 = ctx.R6;
                    ctx.R1 += 168u;
                    ctx.R0 = Memory.Read8(ctx.R1, 3491287064u);
                    // A byte of 3 gives code 2 and a byte of 1 gives code 1. In both cases the
                    // bytes at offsets 168 and 169 are left as they are.
                    ctx.Z = unchecked(ctx.R0 - 3u) == 0u;
                    if (ctx.Z) // On: EQ
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R7 = 2u;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = unchecked(ctx.R0 - 1u) == 0u;
                        if (ctx.Z) // On: EQ
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R7 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = 1u;
                            // Any other value, including 0 and 2, is replaced with 1 before the
                            // value for offset 169 is worked out.
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            // An incoming R1 of exactly 127 is stored unchanged, and the
                            // AbilityIsActive check is skipped.
                            ctx.Z = unchecked(ctx.R4 - 127u) == 0u;
                            if (ctx.Z) // On: EQ
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                {
                                    uint op1 = ctx.R5;
                                    uint op2 = 0u;
                                    uint result = unchecked(op1 + op2);
                                    ctx.C = result < op1;
                                    ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                                    ctx.R0 = result;
                                }
                                // AbilityIsActive gets the pointer in R0 and 47 in R1; only the
                                // low byte of its result is tested.
                                ctx.R1 = 47u;
                                ctx.N = ((int)ctx.R1) < 0; // Set N
                                ctx.Z = ctx.R1 == 0; // Set Z
                                ctx.R1 = ctx.R1;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134700075u;
                                Funcs.AbilityIsActive(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700074u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 <<= 24;
                                ctx.Z = ctx.R0 == 0u;
                                // When the low byte of the ability check is zero, R4 is stored as
                                // it came in, with no halving and no floor of 1.
                                if (ctx.Z) // On: EQ
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    // Signed halving that rounds toward zero: adding the sign bit
                                    // before the arithmetic shift turns -3 into (-3 + 1) >> 1 = -1
                                    // instead of -2, while 5 becomes 2.
                                    ctx.R0 = ctx.R4 >> 31;
                                    ctx.R0 = ctx.R4 + ctx.R0;
                                    ctx.R4 = (uint)((int)ctx.R0 >> 1);
                                    {
                                        uint op1 = ctx.R4;
                                        uint op2 = 0u;
                                        uint result = unchecked(op1 - op2);
                                        ctx.N = (int)result < 0;
                                        ctx.Z = result == 0u;
                                        ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                                    }
                                    // R4 is kept when it is greater than zero and otherwise set to
                                    // 1. So an input of 1 halves to 0 and is stored as 1, and any
                                    // negative input also becomes 1.
                                    if (!ctx.Z && ctx.N == ctx.V) // On: GT
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                        ctx.R4 = 1u;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            ctx.R0 = ctx.R6;
                            ctx.R0 += 169u;
                            // Only the low 8 bits of R4 reach offset 169. For example, 300 halved
                            // to 150 is stored as 150, but an unhalved 300 is stored as 44.
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    {
                        // UpdateStatusIconFlags runs on every path that passes EntityIsValid,
                        // after any change to offsets 168 and 169, with the pointer in R0.
                        uint op1 = ctx.R5;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134700113u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700112u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    {
                        // The add of zero moves the code in R7 into R0 as the return value.
                        uint op1 = ctx.R7;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R0 = result;
                    }
                }
                // R4-R7 are restored from the four lowest stacked words, and the saved R14 is
                // popped into R1, so R0 keeps the return code.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var var_R13_10 = ctx.R13;
                var var_R13_2 = ctx.R13 + 16u;
                ctx.R4 = Memory.Read32(var_R13_10 + 0u, 1191724808u);
                ctx.R5 = Memory.Read32(var_R13_10 + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(var_R13_10 + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(var_R13_10 + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_10, 4);
                ctx.R13 = (uint)(var_R13_10 + 16u);
                ctx.R1 = Memory.Read32(var_R13_2 + 0u, 3052451312u);
                ctx.R13 = var_R13_2 + 4u;
                uint jumpTarget = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // Same return dispatch as the other methods, checked against this method's own
                // address range.
                switch (jumpTarget & ~1u)
                {
                    case var target when target == ModelFuncAddr: break;
                    case >= 134700022u and <= 134700119u: throw Recomp.JumpError("sub_8075BF4", 134700118u, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }

            }

            /// <summary>
            /// Takes R0, a pointer R1 whose word at offset 112 gives the state structure, R2, and a
            /// flag in the low byte of R3. If CannotSleep returns zero in its low byte, it may load
            /// a word from one of five fixed addresses and pass it, with the incoming R0 and R1, to
            /// TryDisplayDungeonLoggableMessage3_Async. R4-R8 are preserved.
            /// </summary>
            public static void SleepStatusTarget(RecompContext ctx)
            {
                var ModelFuncAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(9, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint var_R13 = ctx.R13;
                uint var_R13_4 = ctx.R13 - 20u;
                Memory.Write32(var_R13_4 + 0u, ctx.R4);
                Memory.Write32(var_R13_4 + 4u, ctx.R5);
                Memory.Write32(var_R13_4 + 8u, ctx.R6);
                Memory.Write32(var_R13_4 + 12u, ctx.R7);
                Memory.Write32(var_R13_4 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_4, 5);
                ctx.R13 = (uint)(var_R13 - 20u);
                // R8 is saved by copying it to R7 and pushing it as a separate word below the
                // other five.
                ctx.R7 = ctx.R8;
                var var_R13_8 = ctx.R13 - 4u;
                Memory.Write32(var_R13_8 + 0u, ctx.R7);
                ctx.R13 = var_R13_8;
                // R6 keeps R0, R4 keeps R1, and R8 keeps R2 across the calls.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R8 = ctx.R2;
                // The shift pair puts the low byte of R3, zero-extended, in R5 and a copy in R7.
                // For example, 0x1FF gives 0xFF.
                ctx.R3 <<= 24;
                ctx.R5 = ctx.R3 >> 24;
                ctx.R7 = ctx.R5;
                // CannotSleep receives the incoming R0 and R1 unchanged, 1 in R2, and the flag
                // byte in R3 through the add of zero below.
                ctx.R2 = 1u;
                {
                    uint op1 = ctx.R5;
                    uint op2 = 0u;
                    uint result = unchecked(op1 + op2);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = result < op1;
                    ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                    ctx.R3 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134700147u;
                Funcs.CannotSleep(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700146u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A nonzero low byte from CannotSleep skips all message selection and goes
                // straight to the epilogue.
                ctx.R0 <<= 24;
                {
                    uint op1 = (uint)ctx.R0;
                    uint op2 = 0u;
                    uint result = unchecked(op1 - op2);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0u;
                    ctx.C = op1 >= op2;
                    ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                }
                if (!ctx.Z) // On: NE
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    bool showMessage = false;
                    bool showDefaultMessage = false;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                    // Reads the state byte at offset 168 of the structure whose address is the
                    // word at R4+112. States 2 and 5 are handled without further calls.
                    ctx.R0 = Loads.Word(ctx.R4 + 112u, 2013296640u);
                    ctx.R0 += 168u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3506884870u);
                    ctx.Z = unchecked(ctx.R0 - 2u) == 0u;
                    if (ctx.Z) // On: EQ
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // For state 2, a message is chosen only when the flag byte is nonzero.
                            uint op1 = ctx.R5;
                            uint op2 = 0u;
                            uint result = unchecked(op1 - op2);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0u;
                            ctx.C = op1 >= op2;
                            ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                        }
                        if (ctx.Z) // On: EQ
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                            // R0 holds a fixed address whose word is loaded as the third argument
                            // in the showMessage block below.
                            ctx.R0 = 135246720u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            showMessage = true;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = unchecked(ctx.R0 - 5u) == 0u;
                        if (ctx.Z) // On: EQ
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                // State 5 tests the same flag through its copy in R7 and uses a
                                // different fixed address.
                                uint op1 = ctx.R7;
                                uint op2 = 0u;
                                uint result = unchecked(op1 - op2);
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = op1 >= op2;
                                ctx.V = (int)(((uint)op1 ^ (uint)op2) & ((uint)op1 ^ result)) < 0;
                            }
                            if (ctx.Z) // On: EQ
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = 135246724u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                showMessage = true;
                            }
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            {
                                // For any other state, sub_8041AF4 is called with R4 in R0, then
                                // sub_8075BF4 with R4 and the saved R2, then sub_806CE68 with R4
                                // and 8.
                                uint op1 = ctx.R4;
                                uint op2 = 0u;
                                uint result = unchecked(op1 + op2);
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < op1;
                                ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134700199u;
                            Funcs.sub_8041AF4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700198u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            {
                                uint op1 = ctx.R4;
                                uint op2 = 0u;
                                uint result = unchecked(op1 + op2);
                                ctx.N = (int)result < 0;
                                ctx.Z = result == 0u;
                                ctx.C = result < op1;
                                ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            ctx.R1 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134700207u;
                            Funcs.sub_8075BF4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700206u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            // From here R5 holds the low byte of sub_8075BF4's code instead of the
                            // flag. That code is 2 when the state byte was 3, 1 when it was 1, and
                            // 0 otherwise.
                            ctx.R5 = ctx.R0 >> 24;
                            {
                                uint op1 = ctx.R4;
                                uint op2 = 0u;
                                uint result = unchecked(op1 + op2);
                                ctx.C = result < op1;
                                ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                                ctx.R0 = result;
                            }
                            ctx.R1 = 8u;
                            ctx.N = ((int)ctx.R1) < 0; // Set N
                            ctx.Z = ctx.R1 == 0; // Set Z
                            ctx.R1 = ctx.R1;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134700219u;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700218u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Codes 1 and 2 each select their own fixed address. Any other code
                            // selects the default address, which is used whatever the flag byte
                            // is.
                            ctx.Z = unchecked(ctx.R5 - 1u) == 0u;
                            if (ctx.Z) // On: EQ
                            {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                ctx.R0 = 135246648u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                showMessage = true;
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = unchecked(ctx.R5 - 2u) == 0u;
                                if (ctx.Z) // On: EQ
                                {
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                                    ctx.R0 = 135246684u;
                                    showMessage = true;
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    showDefaultMessage = true;
                                }
                            }
                        }
                    }
                    // The two display blocks differ only in where the address in R0 comes from.
                    // Both load R2 from that address, put the incoming R0 back from R6, and pass
                    // R4 as R1.
                    if (showMessage)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint op1 = ctx.R4;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700249u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700248u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else if (showDefaultMessage)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Fixed address used for the default message when the code is neither 1
                        // nor 2.
                        ctx.R0 = 135246616u;
                        ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                        ctx.R0 = ctx.R6;
                        uint op1 = ctx.R4;
                        uint op2 = 0u;
                        uint result = unchecked(op1 + op2);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0u;
                        ctx.C = result < op1;
                        ctx.V = (int)(((uint)op1 ^ result) & ((uint)op2 ^ result)) < 0;
                        ctx.R1 = result;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134700269u;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134700268u)) return;
                    }
                }
                // The saved R8 is popped first through R3, since it was pushed last, then R4-R7,
                // and finally the saved R14 into R0. These pops overwrite R3 and R0.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                var var_R13_6 = ctx.R13;
                ctx.R3 = Memory.Read32(var_R13_6 + 0u, 3169893616u);
                ctx.R13 = var_R13_6 + 4u;
                ctx.R8 = ctx.R3;
                var var_R13_11 = ctx.R13;
                var var_R13_2 = ctx.R13 + 16u;
                ctx.R4 = Memory.Read32(var_R13_11 + 0u, 1191200512u);
                ctx.R5 = Memory.Read32(var_R13_11 + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(var_R13_11 + 8u, 1191200512u);
                ctx.R7 = Memory.Read32(var_R13_11 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(var_R13_11, 4);
                ctx.R13 = (uint)(var_R13_11 + 16u);
                ctx.R0 = Memory.Read32(var_R13_2 + 0u, 0u);
                ctx.R13 = var_R13_2 + 4u;
                uint jumpTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpTarget, (jumpTarget & 1) != 0);
                // Returns normally when the target matches the caller's link, raises JumpError for
                // a target inside this method, and otherwise jumps indirectly.
                switch (jumpTarget & ~1u)
                {
                    case var target when target == ModelFuncAddr: break;
                    case >= 134700122u and <= 134700283u: throw Recomp.JumpError("SleepStatusTarget", 134700276u, jumpTarget);
                    default: Recomp.IndirectJump(ctx, jumpTarget); break;
                }

            }
        }
    }
}
