/*
 * Five guest routines run over one shared register context. Each charges CPU cycles to the
 * scheduler, saves registers on the emulated stack and calls other routines with a link value in
 * R14. Each returns by popping a saved link value and comparing it with the R14 it was entered
 * with. sub_809C5C4 allocates a block, records its pointer in the word at 50338664 and writes
 * starting values into it; sub_809C63C resets two of its fields, and sub_809C618 resets them,
 * frees the block and zeroes the pointer word. sub_809C504 stores -1 or 1, and sub_809C550 stores
 * 0 to 3, at offset 1072 of a structure whose base is loaded from 50338660.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Calls sub_80282DC with R0 pointing at a 4-byte scratch slot on the stack, then tests
        /// whether it returned 1. On 1, the first byte of that slot goes to sub_809927C, and R4
        /// (the result) is stored at offset 1072; on any other result, -1 is stored there.
        /// sub_80282FC runs on both paths before the slot is released and R4 and the link value are
        /// popped.
        /// </summary>
        public static void sub_809C504(RecompContext ctx)
        {
            // Entry link value with bit 0 cleared; the epilogue compares the popped target against
            // it to choose between a plain return and an indirect jump.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Pending scheduler events are handled only here, at entry, once the cycle count
            // reaches NextEvent.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            // Pushes R4 and R14 as an 8-byte frame, R4 at the lower address, so the epilogue pops
            // R4 first and then the link value.
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            // Reserves 4 more bytes below the saved pair; R0 then points at that slot and becomes
            // the argument to sub_80282DC.
            ctx.R13 -= 4u;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Link value for the call; the resume point checked afterwards is this value minus
            // one.
            ctx.R14 = 134857999u;
            Funcs.sub_80282DC(ctx);
            // If an unwind is in progress and cannot resume at this call site, the method returns
            // at once, skipping the rest of its body, including the stack restore.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134857998u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            uint value = ctx.R4;
            uint expected = 1u;
            // Compares R4 with 1, and only Z decides the branch. With R4 = 1 the difference is 0,
            // so Z and C are set and N and V clear; with R4 = 0 it wraps to 4294967295, so Z is
            // clear, N set and C clear.
            uint difference = value - expected;
            ctx.N = (int)difference < 0;
            ctx.Z = difference == 0u;
            ctx.C = value >= expected;
            ctx.V = (int)((value ^ expected) & (value ^ difference)) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 1, 1);
                ctx.R0 = 50338660u;
                ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                ctx.R1 = 134u;
                // 134 << 3 = 1072, the byte offset added to the loaded base to form the store
                // address.
                ctx.R1 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = 1u;
                uint subtrahend = ctx.R1;
                uint minuend = 0u;
                // 0 - 1 wraps to 4294967295, which is -1 as a signed word; C ends clear because 0
                // is below 1.
                uint negated = minuend - subtrahend;
                ctx.N = (int)negated < 0;
                ctx.Z = negated == 0u;
                ctx.C = minuend >= subtrahend;
                ctx.V = (int)((minuend ^ subtrahend) & (minuend ^ negated)) < 0;
                ctx.R1 = negated;
                Memory.Write32(ctx.R0, ctx.R1);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R0 = ctx.R13;
                // Reads the first byte of the scratch slot whose address sub_80282DC received, as
                // the argument for sub_809927C.
                ctx.R0 = Memory.Read8(ctx.R0, 4273012400u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134858013u;
                Funcs.sub_809927C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858012u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                ctx.R0 = 50338660u;
                ctx.R0 = Loads.Word(ctx.R0, 13172937u);
                ctx.R1 = 134u;
                ctx.R1 = ctx.R1 << 3;
                uint augend = ctx.R0;
                uint addend = ctx.R1;
                uint sum = augend + addend;
                ctx.N = (int)sum < 0;
                ctx.Z = sum == 0u;
                ctx.C = sum < augend;
                ctx.V = (int)((augend ^ sum) & (addend ^ sum)) < 0;
                ctx.R0 = sum;
                // Stores R4 rather than a constant. R4 was set from the sub_80282DC result, which
                // this branch requires to be 1.
                Memory.Write32(ctx.R0, ctx.R4);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858053u;
            // Runs on both paths, after the store and before the scratch slot is dropped.
            Funcs.sub_80282FC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858052u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the 4-byte scratch slot so R13 points back at the saved R4.
            ctx.R13 += 4u;
            uint savedSlot = ctx.R13;
            ctx.R4 = Memory.Read32(savedSlot, 1191200512u);
            ctx.R13 = savedSlot + 4u;
            uint returnSlot = ctx.R13;
            // The popped link value lands in R0, replacing whatever R0 held.
            ctx.R0 = Memory.Read32(returnSlot, 459545444u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // When the popped value matches the entry link, ignoring bit 0, the method simply
            // returns to its C# caller.
            if ((target & ~1u) != returnAddress)
            {
                // Unsigned subtraction makes this a range test: targets from 134857990 to
                // 134858063 raise a jump error. A target below 134857990 wraps to a large value
                // and goes to IndirectJump. Example: 134858000 gives 10, which is under 74, so it
                // throws.
                if ((target & ~1u) - 134857990u < 74u) throw Recomp.JumpError("sub_809C504", 134858058u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Picks a value in R5 from the result of sub_802E90C, held in R4 as the mode, and stores
        /// it at offset 1072 of the structure. R5 starts at 0. Modes 1, 2 and 3 each call
        /// ScriptVarScenarioBefore with their own R0, R1, R2 triple and set R5 to the mode only if
        /// the call's low byte is nonzero. sub_802E918 runs between reading the mode and testing
        /// it.
        /// </summary>
        public static void sub_809C550(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 12u;
            // Pushes R4, R5 and R14 as a 12-byte frame; R4 and R5 are both popped before
            // returning.
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R5);
            Memory.Write32(frame + 8u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 3);
            ctx.R13 = sp - 12u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858071u;
            Funcs.sub_802E90C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858070u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint source = ctx.R0;
            uint zero = 0u;
            // Adding zero copies R0 into R4 while setting flags; C and V always end clear, because
            // the sum equals the source.
            uint copied = source + zero;
            ctx.C = copied < source;
            ctx.V = (int)((source ^ copied) & (zero ^ copied)) < 0;
            ctx.R4 = copied;
            // R5 defaults to 0, the value stored when no branch replaces it. N and Z are taken
            // from this 0, so Z is set and N clear.
            uint initial = 0u;
            ctx.N = (int)initial < 0;
            ctx.Z = initial == 0u;
            ctx.R5 = initial;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858079u;
            // The tests below use R4 as it was set before this call.
            Funcs.sub_802E918(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858078u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint mode = ctx.R4;
            uint modeTwo = 2u;
            uint modeDiff = mode - modeTwo;
            ctx.Z = modeDiff == 0u;
            ctx.C = mode >= modeTwo;
            ctx.V = (int)((mode ^ modeTwo) & (mode ^ modeDiff)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.R1 = 31u;
                uint flagCount = 2u;
                ctx.N = (int)flagCount < 0;
                ctx.Z = flagCount == 0u;
                ctx.R2 = flagCount;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134858129u;
                Funcs.ScriptVarScenarioBefore(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858128u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte of the returned R0, so only that
                // byte decides. A return of 256 shifts to 0 and counts as zero.
                ctx.R0 = ctx.R0 << 24;
                uint shifted = ctx.R0;
                ctx.Z = shifted == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Mode 2 with a nonzero low byte makes the stored value 2.
                    ctx.R5 = 2u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint current = ctx.R4;
                uint limit = 2u;
                uint limitDiff = current - limit;
                ctx.Z = limitDiff == 0u;
                ctx.C = current >= limit;
                // C set with Z clear is an unsigned greater-than, so modes above 2 go to the test
                // for 3, and modes 0 and 1 go to the test for 1. Example: mode 5 passes here,
                // fails the test for 3 and leaves R5 at 0.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint upper = ctx.R4;
                    uint modeThree = 3u;
                    uint upperDiff = upper - modeThree;
                    ctx.Z = upperDiff == 0u;
                    ctx.C = upper >= modeThree;
                    ctx.V = (int)((upper ^ modeThree) & (upper ^ upperDiff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Mode 3 passes 11, 51 and 8 in R0, R1 and R2.
                        ctx.R0 = 11u;
                        ctx.R1 = 51u;
                        uint upperCount = 8u;
                        ctx.N = (int)upperCount < 0;
                        ctx.Z = upperCount == 0u;
                        ctx.R2 = upperCount;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858149u;
                        Funcs.ScriptVarScenarioBefore(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858148u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint upperShifted = ctx.R0;
                        ctx.Z = upperShifted == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Mode 3 with a nonzero low byte makes the stored value 3.
                            ctx.R5 = 3u;
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint lower = ctx.R4;
                    uint modeOne = 1u;
                    uint lowerDiff = lower - modeOne;
                    ctx.Z = lowerDiff == 0u;
                    ctx.C = lower >= modeOne;
                    ctx.V = (int)((lower ^ modeOne) & (lower ^ lowerDiff)) < 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // Mode 1 passes 4, 29 and 3; mode 0 fails this test and keeps R5 at 0.
                        ctx.R0 = 4u;
                        ctx.R1 = 29u;
                        uint lowerCount = 3u;
                        ctx.N = (int)lowerCount < 0;
                        ctx.Z = lowerCount == 0u;
                        ctx.R2 = lowerCount;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134858109u;
                        Funcs.ScriptVarScenarioBefore(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858108u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint lowerShifted = ctx.R0;
                        ctx.Z = lowerShifted == 0u;
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // Mode 1 with a nonzero low byte makes the stored value 1.
                            ctx.R5 = 1u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
            ctx.R0 = 50338660u;
            ctx.R0 = Loads.Word(ctx.R0, 13172937u);
            ctx.R1 = 134u;
            // Same 1072-byte offset as in sub_809C504; R5 is written there on every path.
            ctx.R1 = ctx.R1 << 3;
            uint augend = ctx.R0;
            uint addend = ctx.R1;
            uint sum = augend + addend;
            ctx.N = (int)sum < 0;
            ctx.Z = sum == 0u;
            ctx.C = sum < augend;
            ctx.V = (int)((augend ^ sum) & (addend ^ sum)) < 0;
            ctx.R0 = sum;
            Memory.Write32(ctx.R0, ctx.R5);
            uint savedSlot = ctx.R13;
            ctx.R4 = Memory.Read32(savedSlot, 1191200512u);
            ctx.R5 = Memory.Read32(savedSlot + 4u, 1191200512u);
            // Pops R4 and R5 and reduces the cycle count by SequentialSaving for the two-word
            // read, as the prologue does for its three-word write.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(savedSlot, 2);
            ctx.R13 = savedSlot + 8u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 134858066 to 134858179 throw. Any other target that differs from
                // the entry link goes to IndirectJump.
                if ((target & ~1u) - 134858066u < 114u) throw Recomp.JumpError("sub_809C550", 134858172u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Calls MemoryAlloc with 36 in R0 and 6 in R1 and treats the returned R0 as the block
        /// base. It stores that base in the word at 50338664, then writes starting values at fixed
        /// offsets. R4 holds 50338664 throughout so the base can be reloaded. Afterwards
        /// nullsub_107 and sub_809C63C run, and the latter rewrites offsets 28 and 32 to zero.
        /// </summary>
        public static void sub_809C5C4(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            ctx.R4 = 50338664u;
            ctx.R0 = 36u;
            uint tag = 6u;
            ctx.N = (int)tag < 0;
            ctx.Z = tag == 0u;
            ctx.R1 = tag;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858193u;
            Funcs.MemoryAlloc(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858192u)) return;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 7, 7, 13, 0);
            // The pointer is saved before any field is written; later stores reload it from this
            // word through Loads.Word instead of keeping it in R0.
            Memory.Write32(ctx.R4, ctx.R0);
            ctx.R2 = 0u;
            // Offsets 0 and 4 get word 0, offsets 8 and 10 get halfword 0, and offset 13 gets byte
            // 0; R2 and R3 both hold 0 for these stores.
            Memory.Write32(ctx.R0, ctx.R2);
            Memory.Write32(ctx.R0 + 4u, ctx.R2);
            ctx.R3 = 0u;
            Memory.Write16(ctx.R0 + 8u, (ushort)ctx.R2);
            Memory.Write16(ctx.R0 + 10u, (ushort)ctx.R2);
            Memory.Write8(ctx.R0 + 13u, (byte)ctx.R3);
            ctx.R0 = Loads.Word(ctx.R4, 1747019809u);
            Memory.Write8(ctx.R0 + 14u, (byte)ctx.R3);
            ctx.R1 = Loads.Word(ctx.R4, 1208633354u);
            Memory.Write32(ctx.R1 + 16u, ctx.R2);
            // Offset 20 gets 65535, all halfword bits set, and offset 22 gets 35.
            ctx.R0 = 65535u;
            Memory.Write16(ctx.R1 + 20u, (ushort)ctx.R0);
            ctx.R0 = 35u;
            Memory.Write16(ctx.R1 + 22u, (ushort)ctx.R0);
            Memory.Write8(ctx.R1 + 24u, (byte)ctx.R3);
            ctx.R1 = Loads.Word(ctx.R4, 1984460360u);
            // Offset 25 gets byte 63 after offset 24 was zeroed.
            ctx.R0 = 63u;
            Memory.Write8(ctx.R1 + 25u, (byte)ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4, 807415840u);
            Memory.Write32(ctx.R0 + 28u, ctx.R2);
            uint basePointer = ctx.R0;
            uint offset = 32u;
            // Offset 32 is reached by an add that also sets flags; a zero byte is written there.
            uint fieldAddress = basePointer + offset;
            ctx.N = (int)fieldAddress < 0;
            ctx.Z = fieldAddress == 0u;
            ctx.C = fieldAddress < basePointer;
            ctx.V = (int)((basePointer ^ fieldAddress) & (offset ^ fieldAddress)) < 0;
            ctx.R0 = fieldAddress;
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858245u;
            Funcs.nullsub_107(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858244u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858249u;
            // sub_809C63C reads the block pointer from 50338664, so it must come after the store
            // of that pointer above.
            Funcs.sub_809C63C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858248u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint savedSlot = ctx.R13;
            ctx.R4 = Memory.Read32(savedSlot, 1191200512u);
            ctx.R13 = savedSlot + 4u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 134858182 to 134858263 throw; other mismatches go to IndirectJump.
                if ((target & ~1u) - 134858182u < 82u) throw Recomp.JumpError("sub_809C5C4", 134858252u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Tears down the block. sub_809C63C first resets its fields, then nullsub_107 and
        /// nullsub_108 run, and the pointer stored at 50338664 goes to MemoryFree before that word
        /// is set to 0. The field resets come before the free because sub_809C63C writes through
        /// the pointer. Zeroing the word afterwards leaves 0 there in place of the released
        /// pointer.
        /// </summary>
        public static void sub_809C618(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            uint frame = sp - 8u;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
            ctx.R13 = sp - 8u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858271u;
            Funcs.sub_809C63C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858270u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858275u;
            Funcs.nullsub_107(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858274u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858279u;
            Funcs.nullsub_108(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858278u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
            ctx.R4 = 50338664u;
            // Loads the block pointer into R0 as the MemoryFree argument, while R4 keeps the
            // word's address so it can be cleared after the call.
            ctx.R0 = Loads.Word(ctx.R4, 4276092639u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858287u;
            Funcs.MemoryFree(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858286u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            uint cleared = 0u;
            ctx.N = (int)cleared < 0;
            ctx.Z = cleared == 0u;
            ctx.R0 = cleared;
            Memory.Write32(ctx.R4, ctx.R0);
            uint savedSlot = ctx.R13;
            ctx.R4 = Memory.Read32(savedSlot, 1191200512u);
            ctx.R13 = savedSlot + 4u;
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 459807592u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 134858266 to 134858299 throw; other mismatches go to IndirectJump.
                if ((target & ~1u) - 134858266u < 34u) throw Recomp.JumpError("sub_809C618", 134858294u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Runs nullsub_108, then writes word 0 at offset 28 and byte 0 at offset 32 of the block
        /// whose pointer is in the word at 50338664. That pointer must already be set: sub_809C5C4
        /// stores it before calling here, and sub_809C618 calls here before freeing. Only R14 is
        /// pushed; besides R13 and R14, only R0, R1 and the flags change.
        /// </summary>
        public static void sub_809C63C(RecompContext ctx)
        {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp = ctx.R13;
            Memory.Write32(sp - 4u, ctx.R14);
            ctx.R13 = sp - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134858307u;
            Funcs.nullsub_108(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134858306u)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 3, 3, 2, 1);
            ctx.R0 = 50338664u;
            ctx.R0 = Loads.Word(ctx.R0, 1640063425u);
            ctx.R1 = 0u;
            Memory.Write32(ctx.R0 + 28u, ctx.R1);
            uint basePointer = ctx.R0;
            uint offset = 32u;
            uint fieldAddress = basePointer + offset;
            ctx.N = (int)fieldAddress < 0;
            ctx.Z = fieldAddress == 0u;
            ctx.C = fieldAddress < basePointer;
            ctx.V = (int)((basePointer ^ fieldAddress) & (offset ^ fieldAddress)) < 0;
            ctx.R0 = fieldAddress;
            Memory.Write8(ctx.R0, (byte)ctx.R1);
            uint returnSlot = ctx.R13;
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & ~1u) != returnAddress)
            {
                // Targets from 134858302 to 134858327 throw; other mismatches go to IndirectJump.
                if ((target & ~1u) - 134858302u < 26u) throw Recomp.JumpError("sub_809C63C", 134858320u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
