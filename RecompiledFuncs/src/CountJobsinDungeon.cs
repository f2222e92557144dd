using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Counts job slots 0 through 7 whose byte +4 equals the dungeon id in the low byte of R0
        /// and whose byte +0 is 6, 8 or 9. The count comes back in R0. R4 to R6 are saved and
        /// restored, and R0 to R3 are clobbered.
        /// </summary>
        public static void CountJobsinDungeon(RecompContext ctx) {
            // The caller's return address with the Thumb bit cleared. The final bx compares
            // against it to choose between a plain C# return and an indirect jump.
            uint intReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); // ThumbFunc_Start + prefetch

            // Pending scheduler events are serviced on entry and on every loop pass, so the loop
            // can't run past an event's due cycle unchecked.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // insn: push { r4, r5, r6, lr }
            uint _fsst = ctx.R13;
            // The frame is four words: R4 at sp+0, R5 at +4, R6 at +8 and the return address at
            // +12. The pops at the end read them back in that order.
            uint _fsSP = _fsst - 0x10;
            Memory.Write32(_fsSP + 0x0, (ctx.R4));
            Memory.Write32(_fsSP + 0x4, (ctx.R5));
            Memory.Write32(_fsSP + 0x8, (ctx.R6));
            Memory.Write32(_fsSP + 0xc, (ctx.R14));
            // This cycle correction uses the same base and word count as the four stores above and
            // must stay paired with them.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsSP, 4);
            ctx.R13 = _fsst - 0x10;

            // insn: lsls r0, r0, #24
            ctx.R0 = (ctx.R0 << 24);
            // insn: lsrs r6, r0, #24
            ctx.R6 = (ctx.R0 >> 24);
            // insn: movs r5, #0
            ctx.R5 = 0;
            // insn: movs r4, #0
            ctx.R4 = 0;
            // Each pass handles one slot. R4 is the slot index and R5 the running count.
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Instruction + prefetch
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // insn: lsls r0, r4, #24
                ctx.R0 = (ctx.R4 << 24);
                // insn: lsrs r0, r0, #24
                {
                    uint t = ctx.R0 >> 24;
                    ctx.N = ((int)t) < 0;
                    ctx.Z = t == 0;
                    // The carry is the last bit shifted out, which is bit 23 of the value before
                    // the shift. N is always false here because the result is below 256.
                    ctx.C = (ctx.R0 & (1U << 23)) != 0;
                    ctx.R0 = t;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Instructions + prefetch
                // bl GetJobSlotInfo
                ctx.R14 = 0x80969e3;
                Funcs.GetJobSlotInfo(ctx);
                // If the callee is unwinding and execution can't resume at this call site, this
                // method returns at once. R4 to R6 and the stack pointer are then not restored
                // here.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x80969e2))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); // Instruction + read u8
                // insn: mov r1, r0
                ctx.R1 = ctx.R0;

                // insn: ldrb r0, [r1, #4]
                ctx.R0 = (Memory.Read8(ctx.R1 + 4, 3506950407u));
                // insn: cmp r0, r6
                {
                    // Only Z is computed because only the equality branch reads the flags.
                    uint r = ctx.R0 - ctx.R6;
                    ctx.Z = r == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // Instruction + read u8

                    // insn: ldrb r0, [r1]
                    ctx.R0 = (Memory.Read8(ctx.R1, 3489910787u));
                    // Starts true and is cleared only when the status byte is none of 6, 8 or 9.
                    // This models the three branches that all land on the increment. For example,
                    // status 8 is counted and status 7 is not.
                    bool counted = true;
                    // insn: cmp r0, #6
                    {
                        uint r = ctx.R0 - 6;
                        ctx.Z = r == 0;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Instruction
                        // insn: cmp r0, #8
                        {
                            uint r = ctx.R0 - 8;
                            ctx.Z = r == 0;
                        }
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Instruction
                            // insn: cmp r0, #9
                            {
                                uint r = ctx.R0 - 9;
                                ctx.Z = r == 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                                counted = false;
                            }
                        }
                    }
                    if (counted) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Instruction
                        // insn: adds r5, #1
                        ctx.R5 = ctx.R5 + 1;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // Instruction + prefetch
                // insn: adds r4, #1
                ctx.R4 = ctx.R4 + 1;
                // insn: cmp r4, #7
                {
                    uint a = ctx.R4; uint b = 7;
                    uint r = a - b;
                    ctx.N = ((int)r) < 0; ctx.Z = r == 0;
                    ctx.V = (((a ^ b) & (a ^ r)) >> 31) != 0;
                }
                // This is a signed greater-than test, so the loop exits only once R4 reaches 8.
                // Slots 0 through 7 are all visited, eight in total.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // Instruction + MemoryInternalCycle
            // insn: adds r0, r5, #0
            {
                // This moves the count into R0. Carry and overflow always come out clear because
                // the addend is zero.
                uint a = ctx.R5, b = 0;
                uint r = a + b;
                ctx.N = ((int)r) < 0; ctx.Z = r == 0;
                ctx.C = r < a; ctx.V = ((((~(a ^ b)) & (a ^ r)) >> 31) != 0);
                ctx.R0 = r;
            }
            // insn: pop { r4, r5, r6 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R4 = Memory.Read32(_fgbase + 0x0, 1191724808u);
                ctx.R5 = Memory.Read32(_fgbase + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(_fgbase + 0x8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fgbase, 3);
                ctx.R13 = _fgst + 12;
            }
            // insn: pop { r1 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R1 = Memory.Read32(_fgbase + 0x0, 3044062576u);
                ctx.R13 = _fgst + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // bx r1
            {
                uint _fb = ctx.R1;
                // A jump to the caller's own return address ends the C# method normally. Any other
                // target goes through IndirectJump.
                if ((_fb & ~1u) != intReturn) {
                    uint _fbt = _fb & ~1u;
                    // Hack: C_slide - Fallthrough detection
                    if (_fbt - 0x080969d2U < 0x36U)
                        throw LibRecomp.Recomp.JumpError(nameof(CountJobsinDungeon), 0x8096a06, _fb);
                    LibRecomp.Recomp.IndirectJump(ctx, _fb);
                }
            }
        }
        /// <summary>
        /// Scans slots 0 through 7 for the first one whose byte +4 equals the dungeon id in the low
        /// byte of R0, whose byte +0 is 6 and whose byte +1 is 2. For that slot it calls
        /// CreateLevel1Pokemon with the caller's R1 as the first argument and returns 1. If nothing
        /// matches it returns 0. Only the first match creates anything.
        /// </summary>
        public static void sub_8096A08(RecompContext ctx) {
            uint intReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0); // ThumbFunc_Start + prefetch

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // insn: push { r4, r5, r6, lr }
            uint _fsst = ctx.R13;
            uint _fsSP = _fsst - 0x10;
            Memory.Write32(_fsSP + 0x0, (ctx.R4));
            Memory.Write32(_fsSP + 0x4, (ctx.R5));
            Memory.Write32(_fsSP + 0x8, (ctx.R6));
            Memory.Write32(_fsSP + 0xc, (ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsSP, 4);
            ctx.R13 = _fsst - 0x10;

            // insn: sub sp, #12
            ctx.R13 = ctx.R13 - 12;
            // insn: adds r6, r1, #0
            {
                uint a = ctx.R1, b = 0;
                uint r = a + b;
                ctx.V = ((((~(a ^ b)) & (a ^ r)) >> 31) != 0);
                // R6 keeps the caller's R1, because GetJobSlotInfo overwrites R1 on every pass.
                ctx.R6 = r;
            }
            // insn: lsls r0, r0, #24
            ctx.R0 = (ctx.R0 << 24);
            // insn: lsrs r5, r0, #24
            ctx.R5 = (ctx.R0 >> 24);
            // insn: movs r4, #0
            ctx.R4 = 0;
            // Set only on the path that calls CreateLevel1Pokemon. It skips the post-loop step
            // that puts 0 in R0.
            bool created = false;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Instruction + prefetch
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // insn: lsls r0, r4, #24
                ctx.R0 = (ctx.R4 << 24);
                // insn: lsrs r0, r0, #24
                {
                    uint t = ctx.R0 >> 24;
                    ctx.N = ((int)t) < 0;
                    ctx.Z = t == 0;
                    ctx.C = (ctx.R0 & (1U << 23)) != 0;
                    ctx.R0 = t;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Instructions + prefetch
                // bl GetJobSlotInfo
                ctx.R14 = 0x8096a1d;
                Funcs.GetJobSlotInfo(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8096a1c))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1); // Instruction + read u8
                // insn: mov r2, r0
                ctx.R2 = ctx.R0;

                // insn: ldrb r0, [r2, #4]
                ctx.R0 = (Memory.Read8(ctx.R2 + 4, 3508654369u));
                // insn: cmp r0, r5
                {
                    uint r = ctx.R0 - ctx.R5;
                    ctx.Z = r == 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // Instruction + read u8

                    // insn: ldrb r0, [r2]
                    ctx.R0 = (Memory.Read8(ctx.R2, 3508457758u));
                    // insn: cmp r0, #6
                    {
                        uint r = ctx.R0 - 6;
                        ctx.Z = r == 0;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // Instruction + read u8

                        // insn: ldrb r0, [r2, #1]
                        ctx.R0 = (Memory.Read8(ctx.R2 + 1, 3508261147u));
                        // insn: cmp r0, #2
                        {
                            uint r = ctx.R0 - 2;
                            ctx.Z = r == 0;
                        }
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                        } else {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 5, 6, 1, 3); // Instructions + prefetch + memops
                            // insn: ldr r1, =0xffffff00
                            ctx.R1 = 4294967040;

                            // insn: ldr r0, [sp, #8]
                            ctx.R0 = (LibRecomp.Loads.Word(ctx.R13 + 0x8, 558506314u));
                            // insn: ands r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // insn: movs r1, #74
                            ctx.R1 = 74;
                            // insn: orrs r0, r1
                            ctx.R0 = (ctx.R0 | ctx.R1);
                            // insn: ldr r1, =0xffff00ff
                            ctx.R1 = 4294902015;

                            // insn: ands r0, r1
                            ctx.R0 = ctx.R0 & ctx.R1;
                            // insn: movs r1, #128
                            ctx.R1 = 128;
                            // insn: lsls r1, r1, #1
                            ctx.R1 = (ctx.R1 << 1);
                            // insn: orrs r0, r1
                            ctx.R0 = (ctx.R0 | ctx.R1);
                            // insn: str r0, [sp, #8]
                            Memory.Write32(ctx.R13 + 0x8, ctx.R0);
                            // insn: movs r0, #12
                            ctx.R0 = 12;
                            // insn: ldrsh r1, [r2, r0]
                            ctx.R1 = (LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R0, 2415955968u));
                            // insn: add r0, sp, #8
                            ctx.R0 = ctx.R13 + 0x8;
                            // insn: str r0, [sp]
                            Memory.Write32(ctx.R13, ctx.R0);
                            // insn: movs r0, #0
                            ctx.R0 = 0;
                            // insn: str r0, [sp, #4]
                            Memory.Write32(ctx.R13 + 0x4, ctx.R0);
                            // insn: adds r0, r6, #0
                            {
                                uint a = ctx.R6, b = 0;
                                uint r = a + b;
                                ctx.C = r < a; ctx.V = ((((~(a ^ b)) & (a ^ r)) >> 31) != 0);
                                ctx.R0 = r;
                            }
                            // insn: movs r2, #0
                            ctx.R2 = 0;
                            // insn: movs r3, #0
                            ctx.R3 = 0;
                            // These are the flags left by movs r3, #0.
                            ctx.N = false; ctx.Z = true;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Instructions + prefetch
                            // bl CreateLevel1Pokemon
                            ctx.R14 = 0x8096a5d;
                            Funcs.CreateLevel1Pokemon(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x8096a5c))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Instruction
                            // insn: movs r0, #1
                            ctx.R0 = 1;
                            ctx.N = false; ctx.Z = false;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                            // The return value 1 is already in R0. This flag makes the code after
                            // the loop leave it alone.
                            created = true;
                            break;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // Instruction + prefetch
                // insn: adds r4, #1
                ctx.R4 = ctx.R4 + 1;
                // insn: cmp r4, #7
                {
                    uint a = ctx.R4; uint b = 7;
                    uint r = a - b;
                    ctx.N = ((int)r) < 0; ctx.Z = r == 0;
                    ctx.C = a >= b; ctx.V = (((a ^ b) & (a ^ r)) >> 31) != 0;
                }
                // Same exit rule as the counting loop: slots 0 through 7 are checked unless a
                // match breaks out early.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
            }
            if (!created) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Instruction
                // insn: movs r0, #0
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // Instruction + MemoryInternalCycle
            // insn: add sp, #12
            ctx.R13 = ctx.R13 + 12;
            // insn: pop { r4, r5, r6 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R4 = Memory.Read32(_fgbase + 0x0, 1191724808u);
                ctx.R5 = Memory.Read32(_fgbase + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(_fgbase + 0x8, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fgbase, 3);
                ctx.R13 = _fgst + 12;
            }
            // insn: pop { r1 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R1 = Memory.Read32(_fgbase + 0x0, 3039868208u);
                ctx.R13 = _fgst + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // bx r1
            {
                uint _fb = ctx.R1;
                if ((_fb & ~1u) != intReturn) {
                    uint _fbt = _fb & ~1u;
                    // Hack: C_slide - Fallthrough detection
                    if (_fbt - 0x08096a0aU < 0x6eU)
                        throw LibRecomp.Recomp.JumpError(nameof(sub_8096A08), 0x8096a76, _fb);
                    LibRecomp.Recomp.IndirectJump(ctx, _fb);
                }
            }
        }
        /// <summary>
        /// Copies the 20-byte job at R0 into the first of slots 0 through 7 whose byte +0 is zero,
        /// and returns 0. If all eight slots are occupied it writes nothing and returns 1. Slots
        /// are 20 bytes apart, starting 240 bytes past the pointer stored at 0x02033870.
        /// </summary>
        public static void AcceptJob(RecompContext ctx) {
            uint intReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 0, 1); // ThumbFunc_Start + prefetch

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // insn: push { r4, r5, lr }
            uint _fsst = ctx.R13;
            uint _fsSP = _fsst - 0xc;
            Memory.Write32(_fsSP + 0x0, (ctx.R4));
            Memory.Write32(_fsSP + 0x4, (ctx.R5));
            Memory.Write32(_fsSP + 0x8, (ctx.R14));
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsSP, 3);
            ctx.R13 = _fsst - 0xc;

            // insn: adds r4, r0, #0
            ctx.R4 = ctx.R0;
            // insn: movs r3, #0
            ctx.R3 = 0;
            // insn: ldr r5, =0x02033870
            ctx.R5 = 33797264;

            // insn: movs r2, #0
            ctx.R2 = 0;
            bool accepted = false;
            while (true) {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2); // Instruction + prefetch
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // insn: ldr r0, [r5]
                ctx.R0 = (LibRecomp.Loads.Word(ctx.R5, 469834753u));
                // insn: adds r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // insn: mov r1, r0;
                ctx.R1 = ctx.R0;
                // insn: adds r1, #240
                ctx.R1 = ctx.R1 + 240;
                // insn: ldrb r0, [r1]
                ctx.R0 = (Memory.Read8(ctx.R1, 3507081481u));
                // insn: cmp r0, #0
                {
                    uint c = ctx.R0;
                    ctx.Z = c == 0;
                }
                // A non-zero first byte marks the slot as taken, so the scan moves on.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 3, 1); // Instruction + 3 cycle load

                    // insn: adds r0, r4, #0
                    {
                        uint a = ctx.R4, b = 0;
                        uint r = a + b;
                        ctx.C = r < a; ctx.V = ((((~(a ^ b)) & (a ^ r)) >> 31) != 0);
                        ctx.R0 = r;
                    }
                    // insn: ldm r0!, { r2, r3, r4 }
                    {
                        // The copy is done as 12 bytes and then 8. The first load overwrites R4,
                        // the source pointer, which is why the source was moved into R0 first.
                        uint _fsbase = ctx.R0;
                        uint _fsi = _fsbase;
                        ctx.R2 = Memory.Read32(_fsi + 0, 3356280844u);
                        ctx.R3 = Memory.Read32(_fsi + 4, 3356280844u);
                        ctx.R4 = Memory.Read32(_fsi + 8, 3356280844u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsi, 3);
                        ctx.R0 = _fsbase + 12;
                    }
                    // insn: stm r1!, { r2, r3, r4 }
                    {
                        uint _fsbase = ctx.R1;
                        uint _fsi = _fsbase;
                        Memory.Write32(_fsi, ctx.R2);
                        Memory.Write32(_fsi + 4, ctx.R3);
                        Memory.Write32(_fsi + 8, ctx.R4);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsi, 3);
                        ctx.R1 = _fsbase + 12;
                    }
                    // insn: ldm r0!, { r2, r3 }
                    {
                        uint _fsbase = ctx.R0;
                        uint _fsi = _fsbase;
                        ctx.R2 = Memory.Read32(_fsi + 0, 536879104u);
                        ctx.R3 = Memory.Read32(_fsi + 4, 536879104u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsi, 2);
                        ctx.R0 = _fsbase + 8;
                    }
                    // insn: stm r1!, { r2, r3 }
                    {
                        uint _fsbase = ctx.R1;
                        uint _fsi = _fsbase;
                        Memory.Write32(_fsi, ctx.R2);
                        Memory.Write32(_fsi + 4, ctx.R3);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_fsi, 2);
                        ctx.R1 = _fsbase + 8;
                    }
                    // insn: movs r0, #0
                    ctx.R0 = 0;
                    ctx.N = false; ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                    accepted = true;
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // Instruction + prefetch
                // insn: adds r2, #20
                ctx.R2 = ctx.R2 + 20;
                // insn: adds r3, #1
                ctx.R3 = ctx.R3 + 1;
                // insn: cmp r3, #7
                {
                    uint a = ctx.R3; uint b = 7;
                    uint r = a - b;
                    ctx.N = ((int)r) < 0; ctx.Z = r == 0;
                    ctx.C = a >= b; ctx.V = (((a ^ b) & (a ^ r)) >> 31) != 0;
                }
                // The last slot visited is index 7, at offset 140.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
            }
            if (!accepted) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Instruction
                // insn: movs r0, #1
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = false;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1); // Instruction + MemoryInternalCycle

            // insn: pop { r4, r5 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R4 = Memory.Read32(_fgbase + 0x0, 1191724808u);
                ctx.R5 = Memory.Read32(_fgbase + 0x4, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_fgbase, 2);
                ctx.R13 = _fgst + 8;
            }
            // insn: pop { r1 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R1 = Memory.Read32(_fgbase + 0x0, 100664832u);
                ctx.R13 = _fgst + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // bx r1
            {
                uint _fb = ctx.R1;
                if ((_fb & ~1u) != intReturn) {
                    uint _fbt = _fb & ~1u;
                    // Hack: C_slide - Fallthrough detection
                    if (_fbt - 0x08096a7aU < 0x3aU)
                        throw LibRecomp.Recomp.JumpError(nameof(AcceptJob), 0x8096ab2, _fb);
                    LibRecomp.Recomp.IndirectJump(ctx, _fb);
                }
            }
        }
        /// <summary>
        /// Returns in R0 the address of job slot (R0 &amp; 0xFF): the pointer stored at 0x02033870,
        /// plus 240, plus 20 times the index. For example, index 3 gives the pointer plus 300. This
        /// is a leaf routine: nothing is pushed, it returns through LR, and it clobbers R1 and R2.
        /// </summary>
        public static void GetJobSlotInfo(RecompContext ctx) {
            uint intReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2); // ThumbFunc_Start + prefetch

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // insn: lsls r0, r0, #24
            ctx.R0 = (ctx.R0 << 24);
            // insn: lsrs r0, r0, #24
            ctx.R0 = (ctx.R0 >> 24);
            // insn: ldr r2, =0x02033870
            ctx.R2 = 33797264;

            // insn: lsls r1, r0, #2
            ctx.R1 = (ctx.R0 << 2);
            // insn: adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // insn: lsls r1, r1, #2
            ctx.R1 = (ctx.R1 << 2);
            // insn: adds r1, #240
            ctx.R1 = ctx.R1 + 240;
            // insn: ldr r0, [r2]
            ctx.R0 = (LibRecomp.Loads.Word(ctx.R2, 1198540656u));
            // insn: adds r0, r0, r1
            {
                uint a = ctx.R0, b = ctx.R1;
                uint r = a + b;
                ctx.N = ((int)r) < 0; ctx.Z = r == 0;
                ctx.C = r < a; ctx.V = ((((~(a ^ b)) & (a ^ r)) >> 31) != 0);
                ctx.R0 = r;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
            // bx lr
            {
                uint _fb = ctx.R14;
                if ((_fb & ~1u) != intReturn) {
                    uint _fbt = _fb & ~1u;
                    // Hack: C_slide - Fallthrough detection
                    if (_fbt - 0x08096ab6U < 0x16U)
                        throw LibRecomp.Recomp.JumpError(nameof(GetJobSlotInfo), 0x8096ac6, _fb);
                    LibRecomp.Recomp.IndirectJump(ctx, _fb);
                }
            }
        }
        /// <summary>
        /// Returns 1 in R0 when byte +0 of slot (R0 &amp; 0xFF) is zero, and 0 otherwise. It
        /// computes the same slot address as GetJobSlotInfo, but inline.
        /// </summary>
        public static void IsJobSlotEmpty(RecompContext ctx) {
            uint intReturn = ctx.R14 & ~1U;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2); // ThumbFunc_Start + prefetch

            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // insn: push { lr }
            uint _fsst = ctx.R13;
            uint _fsSP = _fsst - 0x4;
            Memory.Write32(_fsSP + 0x0, (ctx.R14));
            ctx.R13 = _fsst - 0x4;

            // insn: lsls r0, r0, #24
            ctx.R0 = (ctx.R0 << 24);
            // insn: lsrs r0, r0, #24
            ctx.R0 = (ctx.R0 >> 24);
            // insn: ldr r1, =0x02033870
            ctx.R1 = 33797264;

            // insn: ldr r2, [r1]
            ctx.R2 = (LibRecomp.Loads.Word(ctx.R1, 403249161u));
            // insn: lsls r1, r0, #2
            ctx.R1 = (ctx.R0 << 2);
            // insn: adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // insn: lsls r1, r1, #2
            ctx.R1 = (ctx.R1 << 2);
            // insn: adds r2, r2, r1
            ctx.R2 = ctx.R2 + ctx.R1;
            // insn: adds r2, #240
            ctx.R2 = ctx.R2 + 240;
            // insn: ldrb r0, [r2]
            ctx.R0 = (Memory.Read8(ctx.R2, 3489976324u));
            // insn: cmp r0, #0
            {
                uint a = ctx.R0; uint b = 0;
                uint r = a - b;
                ctx.Z = r == 0;
                ctx.C = a >= b; ctx.V = (((a ^ b) & (a ^ r)) >> 31) != 0;
            }
            // Z set means the status byte is zero, so the slot is reported empty.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // Instruction
                // insn: movs r0, #1
                ctx.R0 = 1;
                ctx.N = false; ctx.Z = false;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // Instruction
                // insn: movs r0, #0
                ctx.R0 = 0;
                ctx.N = false; ctx.Z = true;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // Branch instruction + prefetch
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // Instruction + read u32

            // insn: pop { r1 }
            {
                uint _fgst = ctx.R13;
                uint _fgbase = _fgst;
                ctx.R1 = Memory.Read32(_fgbase + 0x0, 0u);
                ctx.R13 = _fgst + 4;
            }
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // bx r1
            {
                uint _fb = ctx.R1;
                if ((_fb & ~1u) != intReturn) {
                    uint _fbt = _fb & ~1u;
                    // Hack: C_slide - Fallthrough detection
                    if (_fbt - 0x08096aceU < 0x28U)
                        throw LibRecomp.Recomp.JumpError(nameof(IsJobSlotEmpty), 0x8096af4, _fb);
                    LibRecomp.Recomp.IndirectJump(ctx, _fb);
                }
            }
        }
    }
}
