/*
 * Refreshes eight slot bytes held in a block reached through the pointer word at address 33797144,
 * then picks the slot with the largest value. The same block holds several single-byte fields: a
 * chosen-index byte, a countdown byte, and two flag bytes. GetApparentWeather is called before and
 * after this update, and sub_807E698 is called with the first argument if the two results differ
 * or the second argument is nonzero. The two flag bytes are each passed to sub_80838EC, and when
 * one then reads zero, a message is logged for the GetLeader result. Cycle costs are added to
 * Scheduler.Cycles throughout, and pending events are serviced at entry and on every loop pass.
 * After every call the function leaves at once if the runtime is unwinding and will not resume
 * here.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes two byte-sized arguments in R0 and R1 and returns 0 or 1 in R0. R4 through R10 are
        /// restored before the closing jump.
        /// </summary>
        public static void sub_807EAA0(RecompContext ctx) {
            // Entry return address with bit 0 cleared. The popped return address is compared
            // against it at the end to choose between a plain return and a jump.
            uint localJumpTarget = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(10, 5, 6, 0, 0);
            // Any scheduler event already due is serviced before the body runs. The same check is
            // repeated at the top of each loop pass.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Stores R4-R7 and the return address upward from sp-20. The epilogue pops them back
            // in the same order.
            uint pushBase = ctx.R13 - 20;
            Memory.Write32(pushBase + 0 /* -0x14 */, ctx.R4);
            Memory.Write32(pushBase + 4 /* -0x10 */, ctx.R5);
            Memory.Write32(pushBase + 8 /* -0xC */, ctx.R6);
            Memory.Write32(pushBase + 12 /* -0x8 */, ctx.R7);
            Memory.Write32(pushBase + 16 /* -0x4 */, ctx.R14);
            // The five stores form one sequential burst, so the saving for that burst is taken off
            // the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase + 0 /* -0x14 */, 5);
            ctx.R13 = pushBase;
            // R8-R10 are passed through R5-R7 and stored as a second three-word block. The
            // epilogue brings them back through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            pushBase = ctx.R13 - 12;
            Memory.Write32(pushBase + 0 /* -0xC */, ctx.R5);
            Memory.Write32(pushBase + 4 /* -0x8 */, ctx.R6);
            Memory.Write32(pushBase + 8 /* -0x4 */, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase + 0 /* -0xC */, 3);
            ctx.R13 = pushBase;
            // Reserves a 12-byte frame. sp+0 holds the first argument's low byte, sp+4 the
            // second's, and sp+8 the return flag, which starts at 0.
            ctx.R13 = ctx.R13 - 12;
            // A rotate left by 24 followed by a shift right by 24 keeps only bits 0-7. For
            // example, 0x00000123 rotates to 0x23000001, which shifts down to 0x23.
            ctx.R0 = (uint)((ctx.R0 << 24) | (ctx.R0 >> (32 - 24)));
            ctx.R0 = (uint)((ctx.R0 >> 24));
            Memory.Write32(ctx.R13 + 0 /* 0x0 */, ctx.R0);
            ctx.R1 = (uint)((ctx.R1 << 24) | (ctx.R1 >> (32 - 24)));
            ctx.R1 = (uint)((ctx.R1 >> 24));
            Memory.Write32(ctx.R13 + 4 /* 0x4 */, ctx.R1);
            ctx.R0 = (uint)(0);
            // R8 is the running maximum of the slot values and starts at 0.
            ctx.R8 = ctx.R0;
            // The subtraction 0 - 1 gives 0xFFFFFFFF, so R9 starts at -1. R9 stays at -1 unless
            // some slot ends the loop with a value above 0.
            ctx.R1 = (uint)(1);
            {
                var tmpRd = ctx.R1;
                var tmpOp1 = 0u;
                var tmpOp2 = tmpRd;
                var tmpResult = tmpOp1 - tmpOp2;
                ctx.C = (uint)tmpOp1 >= (uint)tmpOp2;
                ctx.V = (int)((tmpOp1 ^ tmpOp2) & (tmpOp1 ^ tmpResult)) < 0;
                ctx.R1 = tmpResult;
            }
            ctx.R9 = ctx.R1;
            {
                var tmpRd = (uint)(0);
                ctx.N = (int)tmpRd < 0;
                ctx.Z = tmpRd == 0;
                ctx.R2 = tmpRd;
            }
            Memory.Write32(ctx.R13 + 8 /* 0x8 */, ctx.R2);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return value for the call. The resume address checked afterwards is one
            // less than this value.
            ctx.R14 = 134736587u;
            // Called with R0 = 0. The low byte of the result is kept in R10 for comparison with a
            // second identical call near the end.
            Funcs.GetApparentWeather(ctx);
            // If the runtime is unwinding and refuses to resume at this point, the function
            // returns straight away, skipping its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736586u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 0, 1, 1);
            ctx.R0 = (uint)((ctx.R0 << 24) | (ctx.R0 >> (32 - 24)));
            ctx.R0 = (uint)((ctx.R0 >> 24));
            ctx.R10 = ctx.R0;
            ctx.R5 = (uint)(0);
            // R7 holds the address of the base pointer word, R6 the offset of the slot array, and
            // R5 the slot index. The index starts at 0.
            ctx.R7 = (uint)(33797144);
            ctx.R6 = (uint)(57959);
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The base pointer is read again on every pass rather than kept, including after
                // sub_80838EC may have run.
                ctx.R3 = Loads.Word(ctx.R7 + 0 /* 0x0 */, 423893316u);
                ctx.R0 = (uint)(ctx.R3 + ctx.R6);
                // R4 is the address of slot i (base+57959+i). The target byte for slot i is read
                // from base+57967+i, eight bytes further on.
                ctx.R4 = (uint)(ctx.R0 + ctx.R5);
                ctx.R1 = (uint)(57967);
                ctx.R0 = (uint)(ctx.R3 + ctx.R1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                ctx.R0 = (uint)Memory.Read8(ctx.R0 + 0x0, 469834753u);
                ctx.R2 = (uint)Memory.Read8(ctx.R4 + 0x0, 1116357258u);
                ctx.R1 = ctx.R0;
                {
                    var tmpRd = ctx.R2;
                    var tmpOp2 = ctx.R1;
                    ctx.C = tmpRd >= tmpOp2;
                }
                // C is set when the slot value is greater than or equal to its target byte,
                // compared unsigned.
                if (ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        var tmpRd = ctx.R2;
                        var tmpOp2 = ctx.R1;
                        {
                            var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                            ctx.Z = tmpResult == 0;
                            ctx.C = tmpRd >= tmpOp2;
                        }
                    }
                    // An equal slot is left unchanged.
                    if (!ctx.C || ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // A slot above its target is handed to sub_80838EC: R0 receives
                        // base+57959+i, the same address as R4.
                        ctx.R0 = (uint)(ctx.R5 + ctx.R6);
                        {
                            var tmpRd = ctx.R3;
                            var tmpOp1 = tmpRd;
                            var tmpOp2 = (ctx.R0);
                            var tmpResult = tmpOp1 + tmpOp2;
                            ctx.N = (int)tmpResult < 0;
                            ctx.Z = tmpResult == 0;
                            ctx.C = (uint)tmpResult < (uint)tmpOp1;
                            ctx.V = (int)((tmpOp1 ^ tmpResult) & (tmpOp2 ^ tmpResult)) < 0;
                            ctx.R0 = tmpResult;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134736649u;
                        Funcs.sub_80838EC(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736648u)) return;
                    }
                } else {
                    // A slot below its target is raised to it. For example, slot 2 with target 5
                    // becomes 5.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    Memory.Write8(ctx.R4 + 0 /* 0x0 */, (byte)ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // The slot byte is read again after any change, so the maximum is tracked on
                // updated values.
                ctx.R0 = Loads.Word(ctx.R7 + 0 /* 0x0 */, 411048064u);
                ctx.R2 = (uint)(57959);
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                ctx.R0 = (uint)(ctx.R0 + ctx.R5);
                ctx.R1 = (uint)Memory.Read8(ctx.R0 + 0x0, 1166558600u);
                // R0 is left holding the pointer address; the code after the loop loads the base
                // through it.
                ctx.R0 = (uint)(33797144);
                {
                    var tmpRd = ctx.R8;
                    var tmpOp2 = ctx.R1;
                    {
                        var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                        ctx.N = (int)tmpResult < 0;
                        ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
                    }
                }
                // A signed compare of R8 against the slot value. Only a strictly larger value
                // replaces the maximum, so ties keep the earliest index. For values 0, 3, 3, the
                // loop ends with R8 = 3 and R9 = 1.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R8 = ctx.R1;
                    ctx.R9 = ctx.R5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // The loop exits once R5 exceeds 7 in a signed compare. That gives indices 0
                // through 7: eight passes.
                ctx.R5 = (uint)((ctx.R5 + 1));
                {
                    var tmpRd = ctx.R5;
                    var tmpOp2 = 7;
                    var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                    ctx.N = (int)tmpResult < 0;
                    ctx.Z = tmpResult == 0;
                    ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R9;
            {
                var tmpRd = ctx.R1;
                var tmpOp2 = 0;
                var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                ctx.N = (int)tmpResult < 0;
                ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
            }
            // R9 >= 0 means some slot ended above 0. That slot's index is written to base+57956.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 1, 1);
                ctx.R0 = Loads.Word(ctx.R0 + 0 /* 0x0 */, 406853696u);
                ctx.R1 = (uint)(57956);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R2 = ctx.R9;
                Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R2);
            } else {
                // When no slot ended above 0, the byte at base+57957 is copied into base+57956. R2
                // goes from 57957 to 57956 to address the destination.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 1, 2);
                ctx.R0 = Loads.Word(ctx.R0 + 0 /* 0x0 */, 411113601u);
                ctx.R2 = (uint)(57957);
                ctx.R1 = (uint)(ctx.R0 + ctx.R2);
                ctx.R1 = (uint)Memory.Read8(ctx.R1 + 0x0, 411048064u);
                ctx.R2 = (uint)(ctx.R2 - 1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R2);
                Memory.Write8(ctx.R0 + 0x0, (byte)ctx.R1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = (uint)(33797144);
            ctx.R1 = Loads.Word(ctx.R0 + 0 /* 0x0 */, 411572360u);
            ctx.R2 = (uint)(57977);
            ctx.R0 = (uint)(ctx.R1 + ctx.R2);
            // A nonzero byte at base+57977 clears base+57956 to 0, whichever value was written
            // just before.
            ctx.R0 = (uint)Memory.Read8(ctx.R0 + 0x0, 3489910787u);
            {
                var tmpRd = ctx.R0;
                var tmpOp2 = 0;
                var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                ctx.Z = tmpResult == 0;
                ctx.C = tmpRd >= tmpOp2;
                ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                ctx.R0 = (uint)(57956);
                {
                    var tmpRd = ctx.R1;
                    var tmpOp1 = tmpRd;
                    var tmpOp2 = (ctx.R0);
                    var tmpResult = tmpOp1 + tmpOp2;
                    ctx.C = (uint)tmpResult < (uint)tmpOp1;
                    ctx.V = (int)((tmpOp1 ^ tmpResult) & (tmpOp2 ^ tmpResult)) < 0;
                    ctx.R1 = tmpResult;
                }
                ctx.R0 = (uint)(0);
                Memory.Write8(ctx.R1 + 0x0, (byte)ctx.R0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                var tmpRd = (uint)(0);
                ctx.N = (int)tmpRd < 0;
                ctx.Z = tmpRd == 0;
                ctx.R0 = tmpRd;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134736747u;
            // Repeats the first call with R0 = 0. The low byte of its result is compared with the
            // one kept in R10.
            Funcs.GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736746u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = (uint)((ctx.R0 << 24) | (ctx.R0 >> (32 - 24)));
            ctx.R0 = (uint)((ctx.R0 >> 24));
            {
                var tmpRd = ctx.R10;
                var tmpOp2 = ctx.R0;
                var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                ctx.Z = tmpResult == 0;
                ctx.C = tmpRd >= tmpOp2;
                ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
            }
            // skipSave is set only when both results match and the second argument is zero. In
            // every other case sub_807E698 runs.
            bool skipSave = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R13 + 4 /* 0x4 */, 3489976324u);
                {
                    var tmpRd = ctx.R1;
                    var tmpOp2 = 0;
                    var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                    ctx.Z = tmpResult == 0;
                    ctx.C = tmpRd >= tmpOp2;
                    ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    skipSave = true;
                }
            }
            if (!skipSave) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 0);
                {
                    var tmpRd = (uint)(1);
                    ctx.N = (int)tmpRd < 0;
                    ctx.Z = tmpRd == 0;
                    ctx.R2 = tmpRd;
                }
                // sp+8 is set to 1 before sub_807E698 is called with the first argument in R0. The
                // function therefore returns 1 exactly when that call is made.
                Memory.Write32(ctx.R13 + 8 /* 0x8 */, ctx.R2);
                ctx.R0 = Loads.Word(ctx.R13 + 0 /* 0x0 */, 4253810059u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134736771u;
                Funcs.sub_807E698(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736770u)) return;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = (uint)(33797144);
            ctx.R0 = Loads.Word(ctx.R0 + 0 /* 0x0 */, 411113601u);
            ctx.R2 = (uint)(57958);
            ctx.R1 = (uint)(ctx.R0 + ctx.R2);
            ctx.R0 = (uint)Memory.Read8(ctx.R1 + 0x0, 3490304009u);
            {
                var tmpRd = ctx.R0;
                var tmpResult = unchecked((uint)(tmpRd - 0));
                ctx.Z = tmpResult == 0;
            }
            // The byte at base+57958 counts down and wraps: 0 becomes 9, and 4 becomes 3. Its
            // stored value therefore cycles through 9 down to 0.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = (uint)(9);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 - 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 2, 3, 1);
            Memory.Write8(ctx.R1 + 0x0, (byte)ctx.R0);
            ctx.R4 = (uint)(33797144);
            ctx.R0 = Loads.Word(ctx.R4 + 0 /* 0x0 */, 411113601u);
            ctx.R2 = (uint)(57975);
            ctx.R1 = (uint)(ctx.R0 + ctx.R2);
            ctx.R0 = (uint)Memory.Read8(ctx.R1 + 0x0, 3490631694u);
            {
                var tmpRd = ctx.R0;
                var tmpOp2 = 0;
                var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                ctx.Z = tmpResult == 0;
            }
            // A nonzero byte at base+57975 is handed to sub_80838EC, with R0 set to that byte's
            // address.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var tmpRd = (uint)(ctx.R1 + 0);
                    ctx.N = (int)tmpRd < 0;
                    ctx.Z = tmpRd == 0;
                    ctx.C = (uint)tmpRd < (uint)ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ tmpRd) & ((uint)(0) ^ tmpRd)) < 0;
                    ctx.R0 = (uint)(tmpRd);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134736829u;
                Funcs.sub_80838EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736828u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                // R4 is read after the call without being reloaded, on the expectation that it
                // still holds the pointer address set just before. The flag byte is then read
                // again.
                ctx.R0 = Loads.Word(ctx.R4 + 0 /* 0x0 */, 406853696u);
                ctx.R1 = (uint)(57975);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = (uint)Memory.Read8(ctx.R0 + 0x0, 3506819333u);
                {
                    var tmpRd = ctx.R0;
                    var tmpOp2 = 0;
                    var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                    ctx.N = (int)tmpResult < 0;
                    ctx.Z = tmpResult == 0;
                    ctx.C = tmpRd >= tmpOp2;
                    ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
                }
                // If sub_80838EC left the byte at zero, GetLeader's result in R0 and the word
                // loaded from 135243640 in R1 are passed to
                // LogMessageByIdWithPopupCheckUser_Async.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134736845u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736844u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    ctx.R1 = (uint)(135243640);
                    ctx.R1 = Loads.Word(ctx.R1 + 0 /* 0x0 */, 4218092394u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134736853u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736852u)) return;
                }
            }
            // Same sequence for the byte at base+57976, using the word loaded from 135243608 as
            // the second argument.
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R4 = (uint)(33797144);
            ctx.R0 = Loads.Word(ctx.R4 + 0 /* 0x0 */, 411113601u);
            ctx.R2 = (uint)(57976);
            ctx.R1 = (uint)(ctx.R0 + ctx.R2);
            ctx.R0 = (uint)Memory.Read8(ctx.R1 + 0x0, 3490631694u);
            {
                var tmpRd = ctx.R0;
                var tmpOp2 = 0;
                var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                ctx.N = (int)tmpResult < 0;
                ctx.Z = tmpResult == 0;
                ctx.C = tmpRd >= tmpOp2;
                ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
            }
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                {
                    var tmpRd = (uint)(ctx.R1 + 0);
                    ctx.N = (int)tmpRd < 0;
                    ctx.Z = tmpRd == 0;
                    ctx.C = (uint)tmpRd < (uint)ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ tmpRd) & ((uint)(0) ^ tmpRd)) < 0;
                    ctx.R0 = (uint)(tmpRd);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134736873u;
                Funcs.sub_80838EC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736872u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                ctx.R0 = Loads.Word(ctx.R4 + 0 /* 0x0 */, 406853696u);
                ctx.R1 = (uint)(57976);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R0 = (uint)Memory.Read8(ctx.R0 + 0x0, 3506819333u);
                {
                    var tmpRd = ctx.R0;
                    var tmpOp2 = 0;
                    var tmpResult = unchecked((uint)(tmpRd - tmpOp2));
                    ctx.N = (int)tmpResult < 0;
                    ctx.Z = tmpResult == 0;
                    ctx.C = tmpRd >= tmpOp2;
                    ctx.V = (int)((tmpRd ^ tmpOp2) & (tmpRd ^ tmpResult)) < 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134736889u;
                    Funcs.GetLeader(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736888u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    ctx.R1 = (uint)(135243608);
                    ctx.R1 = Loads.Word(ctx.R1 + 0 /* 0x0 */, 4216650580u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134736897u;
                    Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134736896u)) return;
                }
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 0, 3, 1, 3);
            // The return flag is read from sp+8 before the 12-byte frame is released.
            ctx.R0 = Loads.Word(ctx.R13 + 8 /* 0x8 */, 3157834808u);
            ctx.R13 = ctx.R13 + 12;
            uint popBase = ctx.R13;
            // The second saved block comes back through R3-R5 and is then copied into R8-R10.
            ctx.R3 = Memory.Read32(popBase + 0 /* 0x0 */, 1184974497u);
            ctx.R4 = Memory.Read32(popBase + 4 /* 0x4 */, 1184974497u);
            ctx.R5 = Memory.Read32(popBase + 8 /* 0x8 */, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase + 0 /* 0x0 */, 3);
            ctx.R13 = popBase + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase + 0 /* 0x0 */, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4 /* 0x4 */, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8 /* 0x8 */, 1191724808u);
            ctx.R7 = Memory.Read32(popBase + 12 /* 0xC */, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase + 0 /* 0x0 */, 4);
            ctx.R13 = popBase + 16;
            popBase = ctx.R13;
            // The saved return address is popped into R1, completing the reverse of the two
            // pushes.
            ctx.R1 = Memory.Read32(popBase + 0 /* 0x0 */, 0u);
            ctx.R13 = popBase + 4;
            uint cpsrRestoreValue54 = ctx.R1;
            // The jump cost is charged from the target address and its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(cpsrRestoreValue54, (cpsrRestoreValue54 & 1u) != 0u);
            // A popped address equal to the entry return address needs nothing more; returning
            // resumes the caller. Any other target inside this function's own address range raises
            // JumpError; targets outside it go through IndirectJump.
            if ((cpsrRestoreValue54 & 0xFFFFFFFEu) != localJumpTarget) {
                if ((cpsrRestoreValue54 & 0xFFFFFFFEu) >= (134736546) && (cpsrRestoreValue54 & 0xFFFFFFFEu) <= (134736935)) {
                    throw Recomp.JumpError(nameof(sub_807EAA0), 134736912u, cpsrRestoreValue54);
                }
                Recomp.IndirectJump(ctx, cpsrRestoreValue54);
            }
        }
    }
}
