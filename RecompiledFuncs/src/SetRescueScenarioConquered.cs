/*
 * Runs guest routines that share one RecompContext register file, the emulated Memory and the
 * Scheduler cycle counter, with arguments and results passed in R0–R3. Each method charges fetch
 * cycles, services any due events, and builds its stack frame in Memory. It then calls other
 * routines in Funcs after loading R14 with a return address whose bit 0 marks Thumb state.
 * SetRescueScenarioConquered writes script variable arrays 44 and 45 and may set temporary
 * cutscene flags from a table of 8-byte entries; GetCurrentMissionText reads the first word of an
 * entry in that same table. On exit, each method compares the popped address with the R14 it was
 * entered with and jumps elsewhere only when they differ.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static unsafe partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes a signed 16-bit scenario value in R0 and a byte in R1. For the value 13 it
            /// changes no script state. For any other value it calls SetScriptVarArrayValue on
            /// array 45 with the byte. Before that, when the byte is nonzero, it also sets array 44
            /// to 0 and, for values up to 30, processes that value's table entry.
            /// </summary>
            public static void SetRescueScenarioConquered(RecompContext ctx)
            {
                // Clearing bit 0 drops the Thumb marker, so the exit check compares plain
                // addresses.
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                // Cycles are charged before the event check, so an event that comes due during
                // these first fetches runs before any register is touched.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4,r5,r6,r7,lr}
                var tmp = ctx.R13;
                // The five registers are stored at ascending addresses below R13, R4 lowest and
                // R14 highest, and the exit code reads them back in that order.
                Memory.Write32(tmp - 20, ctx.R4);
                Memory.Write32(tmp - 20 + 4, ctx.R5);
                Memory.Write32(tmp - 20 + 8, ctx.R6);
                Memory.Write32(tmp - 20 + 12, ctx.R7);
                Memory.Write32(tmp - 20 + 16, ctx.R14);
                // The five stores go to consecutive words, so CPUTiming.SequentialSaving is
                // deducted from the cycles already charged for them.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 20, 5);
                ctx.R13 -= 20;
                // A left shift followed by an arithmetic right shift sign-extends the low 16 bits:
                // R0 = 0x0001FFFF gives R5 = 0xFFFFFFFF (-1), and R0 = 0x1E gives 30.
                ctx.R0 <<= 16;
                ctx.R5 = unchecked((uint)((int)ctx.R0 >> 16));
                // Logical shifts zero-extend the low byte: R1 = 0x1FF gives R7 = 0xFF.
                ctx.R1 <<= 24;
                ctx.R7 = ctx.R1 >> 24;
                {
                    // Compares R5 with 13 and sets all four flags as a subtraction would; V is set
                    // when the operands differ in sign and the result's sign differs from R5.
                    var tmp2 = ctx.R5;
                    var tmp3 = 13u;
                    var tmp4 = tmp2 - tmp3;
                    ctx.N = unchecked((int)tmp4 < 0);
                    ctx.Z = tmp4 == 0;
                    ctx.C = tmp2 >= tmp3;
                    ctx.V = unchecked((int)((tmp2 ^ tmp3) & (tmp2 ^ tmp4))) < 0;
                }
                // A scenario value of exactly 13 skips every call and goes straight to the exit,
                // which still pops the frame.
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R6 holds R5 in its top half, so R6 >> 16 later yields the low 16 bits
                    // zero-extended; for example, R5 = -1 gives 0xFFFF.
                    ctx.R6 = ctx.R5 << 16;
                    {
                        // Only Z and V are updated here; comparing with zero tests whether the
                        // byte in R7 is zero.
                        var tmp5 = ctx.R7;
                        var tmp6 = 0u;
                        var tmp7 = tmp5 - tmp6;
                        ctx.Z = tmp7 == 0;
                        ctx.V = unchecked((int)((tmp5 ^ tmp6) & (tmp5 ^ tmp7))) < 0;
                    }
                    // A zero byte skips both the array-44 write and the table section and goes
                    // straight to the array-45 write.
                    if (ctx.Z == true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        var tmp8 = ctx.R6 >> 16;
                        // C takes bit 15, the last bit moved out by the logical right shift of 16.
                        ctx.C = (ctx.R6 & 0x8000) != 0;
                        // Arguments for SetScriptVarArrayValue: R0 = 0, R1 = 44, R2 = the low 16
                        // bits of the scenario value, R3 = 0.
                        ctx.R2 = tmp8;
                        ctx.R0 = 0u;
                        ctx.R1 = 44u;
                        var tmp9 = 0u;
                        ctx.N = unchecked((int)tmp9 < 0);
                        ctx.Z = tmp9 == 0;
                        ctx.R3 = tmp9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // 134837305 has bit 0 set to mark Thumb state, and TryResumeAt receives
                        // the same address with that bit cleared, 134837304.
                        ctx.R14 = 134837305u;
                        SetScriptVarArrayValue(ctx);
                        // When the callee leaves Recomp unwinding, this method stops unless
                        // TryResumeAt accepts its return point. The same check follows every call
                        // below.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837304u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            var tmp10 = ctx.R5;
                            var tmp11 = 30u;
                            var tmp12 = tmp10 - tmp11;
                            ctx.N = unchecked((int)tmp12 < 0);
                            ctx.Z = tmp12 == 0;
                            ctx.V = unchecked((int)((tmp10 ^ tmp11) & (tmp10 ^ tmp12))) < 0;
                        }
                        // Z clear with N equal to V is a signed greater-than, so the table section
                        // is skipped only for values above 30. Any value up to 30, including
                        // negatives, takes the table section.
                        if (ctx.Z == false && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                            // Each table entry is 8 bytes, so R4 = R5 * 8 + 135305620; for
                            // example, R5 = 9 gives 135305692.
                            ctx.R0 = ctx.R5 << 3;
                            ctx.R1 = 135305620u;
                            ctx.R4 = ctx.R0 + ctx.R1;
                            // Byte 4 of the entry is read into R0 and is passed as the argument to
                            // SetTempCutsceneFlag when it is not 255.
                            ctx.R0 = Memory.Read8(ctx.R4 + 4u, 3489779713u);
                            {
                                var tmp13 = ctx.R0;
                                var tmp14 = 255u;
                                var tmp15 = tmp13 - tmp14;
                                ctx.N = unchecked((int)tmp15 < 0);
                                ctx.Z = tmp15 == 0;
                                ctx.C = tmp13 >= tmp14;
                                ctx.V = unchecked((int)((tmp13 ^ tmp14) & (tmp13 ^ tmp15))) < 0;
                            }
                            // A byte equal to 255 skips the flag call.
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134837325u;
                                SetTempCutsceneFlag(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837324u)) { return; }
                            }
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // Byte 5 of the same entry, read through R4, is handled the same way
                            // as byte 4.
                            ctx.R0 = Memory.Read8(ctx.R4 + 5u, 3489779713u);
                            {
                                var tmp16 = ctx.R0;
                                var tmp17 = 255u;
                                var tmp18 = tmp16 - tmp17;
                                ctx.N = unchecked((int)tmp18 < 0);
                                ctx.Z = tmp18 == 0;
                                ctx.C = tmp16 >= tmp17;
                                ctx.V = unchecked((int)((tmp16 ^ tmp17) & (tmp16 ^ tmp18))) < 0;
                            }
                            if (ctx.Z == true)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134837335u;
                                SetTempCutsceneFlag(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837334u)) { return; }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            {
                                var tmp19 = ctx.R5;
                                var tmp20 = 9u;
                                var tmp21 = tmp19 - tmp20;
                                ctx.N = unchecked((int)tmp21 < 0);
                                ctx.Z = tmp21 == 0;
                                ctx.C = tmp19 >= tmp20;
                                ctx.V = unchecked((int)((tmp19 ^ tmp20) & (tmp19 ^ tmp21))) < 0;
                            }
                            // Only scenario 9 also sets flag 31, after both entry bytes have been
                            // handled.
                            if (ctx.Z == false)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                var tmp22 = 31u;
                                ctx.N = unchecked((int)tmp22 < 0);
                                ctx.Z = tmp22 == 0;
                                ctx.R0 = tmp22;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134837345u;
                                SetTempCutsceneFlag(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837344u)) { return; }
                            }
                            // FlushTempCutsceneFlags runs on every pass through the table section,
                            // whether or not a flag was set.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134837349u;
                            FlushTempCutsceneFlags(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837348u)) { return; }
                        }
                    }
                    // Reached for every scenario value other than 13, after either the zero-byte
                    // shortcut or the table section.
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R2 = ctx.R6 >> 16;
                    ctx.R0 = 0u;
                    ctx.R1 = 45u;
                    // Adding zero copies R7 into R3 and sets N and Z from it; C and V always end
                    // up false.
                    var tmp23 = ctx.R7;
                    var tmp24 = 0u;
                    var tmp25 = tmp23 + tmp24;
                    ctx.N = unchecked((int)tmp25 < 0);
                    ctx.Z = tmp25 == 0;
                    ctx.C = tmp25 < tmp23;
                    ctx.V = unchecked((int)((tmp23 ^ tmp25) & (tmp24 ^ tmp25))) < 0;
                    ctx.R3 = tmp25;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Array 45 gets R2 = the low 16 bits of the scenario value and R3 = the byte;
                    // for example, R5 = 9 and R7 = 3 give R2 = 9 and R3 = 3.
                    ctx.R14 = 134837361u;
                    SetScriptVarArrayValue(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837360u)) { return; }
                }

                // pop {r4,r5,r6,r7,pc}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                var tmp32 = ctx.R13;
                // The saved R4–R7 are restored from the four lowest words of the frame.
                ctx.R4 = Memory.Read32(tmp32, 1191200512u);
                ctx.R5 = Memory.Read32(tmp32 + 4, 1191200512u);
                ctx.R6 = Memory.Read32(tmp32 + 8, 1191200512u);
                ctx.R7 = Memory.Read32(tmp32 + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp32, 4);
                ctx.R13 = tmp32 + 16;
                var tmp33 = ctx.R13;
                // The fifth word, the R14 stored at entry, is read into R0 as the return target.
                ctx.R0 = Memory.Read32(tmp33, 0u);
                ctx.R13 = tmp33 + 4;
                var jumpAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                // A target equal to the entry R14 ends in a plain C# return; any other target goes
                // through the checks below.
                if ((jumpAddress & ~1u) != _savedReturnAddress)
                {
                    // The unchecked difference is below 98 only for addresses from 134837274 to
                    // 134837371, and these raise Recomp.JumpError. For example, 134837280 gives 6
                    // and throws. Lower addresses wrap to large values and go to IndirectJump.
                    if (unchecked((jumpAddress & ~1u) - 134837274u) < 98u)
                        throw Recomp.JumpError("SetRescueScenarioConquered", 134837364u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
                return;
            }

            /// <summary>
            /// Takes a signed 16-bit value in R0. For 13 it returns the constant 135306408 in R0.
            /// Otherwise it returns whatever GetDungeonName1 leaves in R0 for the dungeon id
            /// produced by RescueDungeonToDungeonId.
            /// </summary>
            public static void UnusedGetRescueDungeonName(RecompContext ctx)
            {
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                var stackPointer = ctx.R13;
                // Only R14 is saved, because R0 carries the result out; the exit therefore pops
                // into R1.
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                // Sign-extends the low 16 bits; for example, 0xFFFF becomes -1.
                ctx.R0 <<= 16;
                ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
                {
                    var left = ctx.R0;
                    var right = 13u;
                    var result = left - right;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked((int)((left ^ right) & (left ^ result))) < 0;
                }
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    // For 13 the constant is returned without any call.
                    ctx.R0 = 135306408u;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134837387u;
                    RescueDungeonToDungeonId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837386u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Only the low byte of RescueDungeonToDungeonId's result is kept, so 0x1234
                    // becomes 0x34.
                    ctx.R0 <<= 24;
                    var dungeonId = ctx.R0 >> 24;
                    ctx.N = unchecked((int)dungeonId < 0);
                    ctx.Z = dungeonId == 0;
                    // C takes bit 23, the last bit moved out by the right shift of 24.
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = dungeonId;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134837395u;
                    GetDungeonName1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837394u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // pop {r1}; bx r1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var framePointer = ctx.R13;
                ctx.R1 = Memory.Read32(framePointer, 0u);
                ctx.R13 = framePointer + 4;
                var jumpAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                if ((jumpAddress & ~1u) != _savedReturnAddress)
                {
                    // Addresses from 134837374 to 134837407 raise JumpError; all others go to
                    // IndirectJump.
                    if (unchecked((jumpAddress & ~1u) - 134837374u) < 34u)
                        throw Recomp.JumpError("UnusedGetRescueDungeonName", 134837400u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
                return;
            }

            /// <summary>
            /// Follows the same steps as UnusedGetRescueDungeonName, with its own return addresses,
            /// error address and range check.
            /// </summary>
            public static void GetRescueDungeonName(RecompContext ctx)
            {
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                var stackPointer = ctx.R13;
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R0 <<= 16;
                ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
                {
                    var left = ctx.R0;
                    var right = 13u;
                    var result = left - right;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked((int)((left ^ right) & (left ^ result))) < 0;
                }
                if (ctx.Z == true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 135306408u;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134837423u;
                    RescueDungeonToDungeonId(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837422u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 <<= 24;
                    var dungeonId = ctx.R0 >> 24;
                    ctx.N = unchecked((int)dungeonId < 0);
                    ctx.Z = dungeonId == 0;
                    ctx.C = (ctx.R0 & 0x800000) != 0;
                    ctx.R0 = dungeonId;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134837431u;
                    GetDungeonName1(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837430u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // pop {r1}; bx r1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var framePointer = ctx.R13;
                ctx.R1 = Memory.Read32(framePointer, 0u);
                ctx.R13 = framePointer + 4;
                var jumpAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                if ((jumpAddress & ~1u) != _savedReturnAddress)
                {
                    // Addresses from 134837410 to 134837443 raise JumpError.
                    if (unchecked((jumpAddress & ~1u) - 134837410u) < 34u)
                        throw Recomp.JumpError("GetRescueDungeonName", 134837436u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
                return;
            }

            /// <summary>
            /// Takes a signed 16-bit index in R0. For an index of 30 or less it returns in R0 the
            /// first word of that index's 8-byte entry in the table at 135305620; for larger values
            /// it returns the constant 135306432.
            /// </summary>
            public static void GetCurrentMissionText(RecompContext ctx)
            {
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                var stackPointer = ctx.R13;
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R0 <<= 16;
                ctx.R0 = unchecked((uint)((int)ctx.R0 >> 16));
                {
                    var left = ctx.R0;
                    var right = 30u;
                    var result = left - right;
                    ctx.N = unchecked((int)result < 0);
                    ctx.Z = result == 0;
                    ctx.C = left >= right;
                    ctx.V = unchecked((int)((left ^ right) & (left ^ result))) < 0;
                }
                // Z set or N differing from V is a signed less-or-equal, so negative values also
                // take the table path.
                if (ctx.Z == true || ctx.N != ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 0, 2);
                    // For example, R0 = 2 gives offset 16 and entry address 135305636, and
                    // Loads.Word reads the word at that address.
                    ctx.R0 <<= 3;
                    ctx.R1 = 135305620u;
                    var offset = ctx.R0;
                    var table = ctx.R1;
                    var entry = offset + table;
                    // The flags follow an addition: C is set on an unsigned carry out, and V when
                    // both operands share a sign that the result lacks.
                    ctx.N = unchecked((int)entry < 0);
                    ctx.Z = entry == 0;
                    ctx.C = entry < offset;
                    ctx.V = unchecked((int)((offset ^ entry) & (table ^ entry))) < 0;
                    ctx.R0 = entry;
                    ctx.R0 = Loads.Word(ctx.R0, 1191724808u);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135306432u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // pop {r1}; bx r1
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var framePointer = ctx.R13;
                // The saved R14 is popped into R1 so that the result in R0 is left intact.
                ctx.R1 = Memory.Read32(framePointer, 2576652692u);
                ctx.R13 = framePointer + 4;
                var jumpAddress = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                if ((jumpAddress & ~1u) != _savedReturnAddress)
                {
                    // Addresses from 134837446 to 134837479 raise JumpError.
                    if (unchecked((jumpAddress & ~1u) - 134837446u) < 34u)
                        throw Recomp.JumpError("GetCurrentMissionText", 134837474u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
                return;
            }

            /// <summary>
            /// Clears script variable arrays 46 and 47, in that order, by calling
            /// ClearScriptVarArray twice with R0 = 0.
            /// </summary>
            public static void sub_80974E8(RecompContext ctx)
            {
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                var stackPointer = ctx.R13;
                Memory.Write32(stackPointer - 4, ctx.R14);
                ctx.R13 = stackPointer - 4;
                ctx.R0 = 0u;
                // N and Z are set from the moved constant, as a flag-setting move does; 46 leaves
                // both false.
                var firstArray = 46u;
                ctx.N = unchecked((int)firstArray < 0);
                ctx.Z = firstArray == 0;
                ctx.R1 = firstArray;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134837491u;
                ClearScriptVarArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837490u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 is set to 0 again instead of relying on its value after the first call.
                ctx.R0 = 0u;
                var secondArray = 47u;
                ctx.N = unchecked((int)secondArray < 0);
                ctx.Z = secondArray == 0;
                ctx.R1 = secondArray;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134837499u;
                ClearScriptVarArray(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134837498u)) { return; }

                // pop {r0}; bx r0
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                var framePointer = ctx.R13;
                // The return address is popped into R0, because this routine returns no value.
                ctx.R0 = Memory.Read32(framePointer, 0u);
                ctx.R13 = framePointer + 4;
                var jumpAddress = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                if ((jumpAddress & ~1u) != _savedReturnAddress)
                {
                    // Addresses from 134837482 to 134837501 raise JumpError.
                    if (unchecked((jumpAddress & ~1u) - 134837482u) < 20u)
                        throw Recomp.JumpError("sub_80974E8", 134837500u, jumpAddress);
                    Recomp.IndirectJump(ctx, jumpAddress);
                }
                return;
            }

            /// <summary>
            /// Does no work of its own: it charges one fetch, services due events, and returns
            /// through R14.
            /// </summary>
            public static void nullsub_208(RecompContext ctx)
            {
                uint _savedReturnAddress = ctx.R14 & 0xFFFFFFFE;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }

                // bx lr
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
                {
                    var tmp = ctx.R14;
                    // IndirectJump is called only if R14, ignoring bit 0, now differs from its
                    // value at entry.
                    if ((tmp & 0xFFFFFFFE) != _savedReturnAddress)
                    {
                        Recomp.IndirectJump(ctx, tmp);
                    }
                }
                return;
            }
        }
    }
}
