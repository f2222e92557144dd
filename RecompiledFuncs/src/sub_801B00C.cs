/*
 * Runs ARM-style routines against an emulated register context (R0–R14 plus N, Z, C, V flags) and
 * emulated memory. Each routine adds its cost to the shared Cycles counter and services scheduler
 * events once Cycles reaches NextEvent. On exit it pops the saved return address and either
 * returns from the C# method or hands control to IndirectJump. Three routines share the pointer
 * stored at 0x203B22C: sub_801B064 writes R0 into the first word of the block it points to,
 * sub_801B00C dispatches on that word, and sub_801B048 frees the block and zeroes the pointer. The
 * fill and copy loops take a destination in R0, a value or source in R1 and a signed byte count in
 * R2.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Loads the pointer stored at 0x203B22C, reads the word it points to, and maps that
            /// value to an action. A value of 1 calls sub_801B2AC, 0 calls sub_801B200, and 4
            /// returns 3 with no call. Any other value, whether negative or above 1, calls
            /// sub_801B2D8. After any of these calls R0 is 0.
            /// </summary>
            public static void sub_801B00C(RecompContext ctx) {
                // Captured at entry because each nested call overwrites R14. The low bit is
                // cleared so the exit comparison ignores it.
                uint ra = ctx.R14 & ~1u;
                Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                // Pending events are serviced before the body runs, so scheduled work is never
                // deferred past this call's first instructions.
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                // Pushes the link register. The matching pop at the end returns R13 to its entry
                // value on every path that reaches it.
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R0 = 0x203B22Cu;
                // The first load fetches the pointer kept at 0x203B22C. The second load reads the
                // value stored at the address that pointer holds.
                ctx.R0 = Word(ctx.R0, 0x28012801u);
                ctx.R0 = Word(ctx.R0, 0xD00ED00Eu);
                uint cmp_val = ctx.R0;
                uint cmp_val2 = 1u;
                uint res = cmp_val - cmp_val2;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= cmp_val2;
                // V is set only when the operands differ in sign and the result's sign differs
                // from the minuend's. Together with N this gives the signed tests below.
                ctx.V = (((cmp_val ^ cmp_val2) & (cmp_val ^ res)) >> 31) != 0;
                // 0: sub_801B2AC, 1: sub_801B200, 2: sub_801B2D8, 3: return 3
                int target;
                if(ctx.Z){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    target = 0;
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint cmp_val3 = ctx.R0;
                    uint cmp_val4 = 1u;
                    uint res2 = cmp_val3 - cmp_val4;
                    ctx.N = 0 > (int)res2;
                    ctx.Z = res2 == 0;
                    ctx.V = (((cmp_val3 ^ cmp_val4) & (cmp_val3 ^ res2)) >> 31) != 0;
                    // This is a signed "greater than 1" test. For R0 = 2, res2 = 1, so N = V = 0
                    // and Z is clear, and the branch is taken. For R0 = 0xFFFFFFFF (-1), res2 =
                    // 0xFFFFFFFE, so N = 1 and V = 0, and it goes to the else branch.
                    if(!ctx.Z && ctx.N == ctx.V){
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmp_val7 = ctx.R0;
                        uint cmp_val8 = 4u;
                        uint res4 = cmp_val7 - cmp_val8;
                        ctx.N = 0 > (int)res4;
                        ctx.Z = res4 == 0;
                        ctx.C = cmp_val7 >= cmp_val8;
                        ctx.V = (((cmp_val7 ^ cmp_val8) & (cmp_val7 ^ res4)) >> 31) != 0;
                        // Only an exact 4 reaches the else branch. Values 2, 3 and 5 upward all
                        // pick target 2.
                        if(!ctx.Z){
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            target = 2;
                        } else {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            uint imm_val = 3u;
                            ctx.N = 0 > (int)imm_val;
                            ctx.Z = imm_val == 0;
                            // R0 = 3 is the result for value 4. Target 3 skips the whole call
                            // block, so nothing overwrites it.
                            ctx.R0 = imm_val;

                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            target = 3;
                        }
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint cmp_val5 = ctx.R0;
                        uint cmp_val6 = 0u;
                        uint res3 = cmp_val5 - cmp_val6;
                        ctx.N = 0 > (int)res3;
                        ctx.Z = res3 == 0;
                        ctx.C = cmp_val5 >= cmp_val6;
                        ctx.V = (((cmp_val5 ^ cmp_val6) & (cmp_val5 ^ res3)) >> 31) != 0;
                        // Reached only for values below 1. Zero picks target 1, and a negative
                        // value such as -1 picks target 2.
                        if(ctx.Z){
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            target = 1;
                        } else {
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            target = 2;
                        }
                    }
                }

                if(target != 3){
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    if(target == 0){
                        // The return address carries the low bit set. TryResumeAt receives the
                        // same address with that bit cleared.
                        ctx.R14 = 0x801B03Bu;
                        Funcs.sub_801B2AC(ctx);
                        // While unwinding, if execution cannot resume at this call site, the
                        // method returns immediately. That skips the stack pop, so R13 stays 4
                        // below its entry value.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B03Au)) return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else if(target == 1){
                        ctx.R14 = 0x801B035u;
                        Funcs.sub_801B200(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B034u)) return;
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        ctx.R14 = 0x801B041u;
                        Funcs.sub_801B2D8(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B040u)) return;
                    }

                    // Every call path ends with R0 = 0, so a caller sees either 0 or 3.
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint imm_val2 = 0u;
                    ctx.N = 0 > (int)imm_val2;
                    ctx.Z = imm_val2 == 0;
                    ctx.R0 = imm_val2;
                }

                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp2 = ctx.R13;
                uint addr = sp2;
                // The return address is popped into R1 rather than R0, so the 0 or 3 in R0 reaches
                // the caller.
                ctx.R1 = Read32(addr, 0u);
                ctx.R13 = sp2 + 4u;
                uint ret = ctx.R1;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                // A matching address ends the method as a normal return. An address inside this
                // routine's own body raises JumpError, and any other address is dispatched through
                // IndirectJump.
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x801B00Eu && (ret & ~1u) < 0x801B046u) throw Recomp.JumpError("sub_801B00C", 0x801B044u, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// If the pointer at 0x203B22C is nonzero, it is passed in R0 to MemoryFree and the
            /// pointer is then zeroed. A second call finds zero and skips the free. R4 is saved and
            /// restored around the body.
            /// </summary>
            public static void sub_801B048(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 8u, ctx.R4);
                Write32(sp - 4u, ctx.R14);
                // The two pushed words go to consecutive addresses, so the sequential-store
                // discount is taken back off Cycles.
                Cycles -= CPUTiming.SequentialSaving(sp - 8u, 2);
                ctx.R13 = sp - 8u;
                ctx.R4 = 0x203B22Cu;
                ctx.R0 = Word(ctx.R4, 0xD003D003u);
                uint cmp_val = ctx.R0;
                uint cmp_val2 = 0u;
                uint res = cmp_val - cmp_val2;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= cmp_val2;
                ctx.V = (((cmp_val ^ cmp_val2) & (cmp_val ^ res)) >> 31) != 0;
                // A zero pointer jumps straight to the pops with R0 still 0.
                if(ctx.Z){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801B057u;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B056u)) return;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    uint imm_val = 0u;
                    ctx.N = 0 > (int)imm_val;
                    ctx.Z = imm_val == 0;
                    ctx.R0 = imm_val;

                    // This store relies on R4 still holding 0x203B22C after MemoryFree returns. It
                    // clears the pointer so sub_801B00C and this routine no longer see the freed
                    // block.
                    Write32(ctx.R4, ctx.R0);
                }
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint sp2 = ctx.R13;
                uint addr = sp2;
                // R4 is popped first from the lower address, matching the push order, and the
                // return word follows at sp + 4.
                ctx.R4 = Read32(addr, 0x47004700u);
                ctx.R13 = sp2 + 4u;
                uint sp3 = ctx.R13;
                uint addr2 = sp3;
                // The return address lands in R0, so R0 carries no result back to the caller.
                ctx.R0 = Read32(addr2, 0xB22CB22Cu);
                ctx.R13 = sp3 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x801B04Au && (ret & ~1u) < 0x801B064u) throw Recomp.JumpError("sub_801B048", 0x801B05Eu, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Stores R0 into the first word of the block pointed to by 0x203B22C, then calls
            /// nullsub_37 and sub_801B080 in that order. If that word is left unchanged, a later
            /// sub_801B00C dispatches on the value stored here. For example, storing 4 makes it
            /// return 3 without calling a handler.
            /// </summary>
            public static void sub_801B064(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R1 = 0x203B22Cu;
                ctx.R1 = Word(ctx.R1, 0xF000F000u);
                // R1 holds the block address loaded just above. The write goes through the
                // pointer, not to 0x203B22C itself.
                Write32(ctx.R1, ctx.R0);

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801B071u;
                Funcs.nullsub_37(ctx);
                // On an unwind that cannot resume here, the method returns before sub_801B080
                // runs.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B070u)) return;
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801B075u;
                Funcs.sub_801B080(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801B074u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp2 = ctx.R13;
                uint addr = sp2;
                // The popped return address replaces R0, so the argument in R0 is not preserved
                // for the caller.
                ctx.R0 = Read32(addr, 0xB22CB22Cu);
                ctx.R13 = sp2 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x801B066u && (ret & ~1u) < 0x801B07Cu) throw Recomp.JumpError("sub_801B064", 0x801B076u, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Charges one fetch, services events if due, and returns through R14 without touching
            /// the stack or any register.
            /// </summary>
            public static void nullsub_37(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint ret = ctx.R14;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Writes the 32-bit value in R1 to successive words from R0 while the signed byte
            /// count in R2 stays above 0. Because the count drops by 4 per store, a count that is
            /// not a multiple of 4 rounds up.
            /// </summary>
            public static void MemoryFill32(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                uint cmp_val = ctx.R2;
                uint imm_val = 0u;
                uint res = cmp_val - imm_val;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= imm_val;
                ctx.V = (((cmp_val ^ imm_val) & (cmp_val ^ res)) >> 31) != 0;
                // The count is read as signed: with 0 compared against, V is always 0, so the test
                // reduces to zero or negative. A count of 0, or one of 0x80000000 and above,
                // writes nothing.
                if(ctx.Z || ctx.N != ctx.V){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    do {
                        Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                        // Events are checked on every iteration, so a long fill cannot hold back
                        // scheduled events until it finishes.
                        if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // The count is reduced before the store. With R2 = 10 the stores go to R0,
                        // R0+4 and R0+8, leaving 6, 2, then -2, which ends the loop after 12
                        // bytes.
                        ctx.R2 = ctx.R2 - 4u;
                        uint addr = ctx.R0;
                        Write32(addr, ctx.R1);
                        ctx.R0 = addr + 4u;
                        uint cmp_val2 = ctx.R2;
                        uint imm_val2 = 0u;
                        uint res2 = cmp_val2 - imm_val2;
                        ctx.N = 0 > (int)res2;
                        ctx.Z = res2 == 0;
                        ctx.C = cmp_val2 >= imm_val2;
                        ctx.V = (((cmp_val2 ^ imm_val2) & (cmp_val2 ^ res2)) >> 31) != 0;
                        if(ctx.Z || ctx.N != ctx.V){
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while(true);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_1 = ctx.R13;
                uint addr_1 = sp_1;
                // R0 receives the return address, so the advanced destination pointer is lost on
                // return.
                ctx.R0 = Read32(addr_1, 0u);
                ctx.R13 = sp_1 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x8002F06u && (ret & ~1u) < 0x8002F16u) throw Recomp.JumpError("MemoryFill32", 0x8002F14u, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Copies R2 bytes one at a time from R1 to R0, treating the count as signed in the
            /// same way as MemoryFill32. R3 serves as the destination cursor because R0 carries
            /// each byte in transit.
            /// </summary>
            public static void MemoryCopy8(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R3 = ctx.R0;
                uint cmp_val = ctx.R2;
                uint imm_val = 0u;
                uint res = cmp_val - imm_val;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= imm_val;
                ctx.V = (((cmp_val ^ imm_val) & (cmp_val ^ res)) >> 31) != 0;
                if(ctx.Z || ctx.N != ctx.V){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    do {
                        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                        if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // Each pass moves exactly one byte, so the copy length equals the count,
                        // with no rounding.
                        ctx.R2 = ctx.R2 - 1u;
                        ctx.R0 = Read8(ctx.R1, 0x31013101u);
                        Write8(ctx.R3, (byte)ctx.R0);
                        ctx.R1 = ctx.R1 + 1u;
                        ctx.R3 = ctx.R3 + 1u;
                        uint cmp_val2 = ctx.R2;
                        uint imm_val2 = 0u;
                        uint res2 = cmp_val2 - imm_val2;
                        ctx.N = 0 > (int)res2;
                        ctx.Z = res2 == 0;
                        ctx.C = cmp_val2 >= imm_val2;
                        ctx.V = (((cmp_val2 ^ imm_val2) & (cmp_val2 ^ res2)) >> 31) != 0;
                        if(ctx.Z || ctx.N != ctx.V){
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while(true);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_1 = ctx.R13;
                uint addr = sp_1;
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = sp_1 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x8002F1Au && (ret & ~1u) < 0x8002F32u) throw Recomp.JumpError("MemoryCopy8", 0x8002F30u, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Copies halfwords from R1 to R0 while the signed byte count in R2 stays positive. An
            /// odd count rounds up: R2 = 5 goes 3, 1, -1, copying three halfwords, which is 6
            /// bytes.
            /// </summary>
            public static void MemoryCopy16(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R3 = ctx.R0;
                uint cmp_val = ctx.R2;
                uint imm_val = 0u;
                uint res = cmp_val - imm_val;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= imm_val;
                ctx.V = (((cmp_val ^ imm_val) & (cmp_val ^ res)) >> 31) != 0;
                if(ctx.Z || ctx.N != ctx.V){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    do {
                        Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
                        if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        // The count is reduced before the copy, so the final partial halfword is
                        // still transferred.
                        ctx.R2 = ctx.R2 - 2u;
                        ctx.R0 = Halfword(ctx.R1, 0x31023102u);
                        Write16(ctx.R3, (ushort)ctx.R0);
                        ctx.R1 = ctx.R1 + 2u;
                        ctx.R3 = ctx.R3 + 2u;
                        uint cmp_val2 = ctx.R2;
                        uint imm_val2 = 0u;
                        uint res2 = cmp_val2 - imm_val2;
                        ctx.N = 0 > (int)res2;
                        ctx.Z = res2 == 0;
                        ctx.C = cmp_val2 >= imm_val2;
                        ctx.V = (((cmp_val2 ^ imm_val2) & (cmp_val2 ^ res2)) >> 31) != 0;
                        if(ctx.Z || ctx.N != ctx.V){
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while(true);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_1 = ctx.R13;
                uint addr = sp_1;
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = sp_1 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x8002F36u && (ret & ~1u) < 0x8002F4Eu) throw Recomp.JumpError("MemoryCopy16", 0x8002F4Cu, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Copies 32-bit words from R1 to R0 while the signed byte count stays positive,
            /// reducing it by 4 each pass. R2 = 1 still copies one whole word.
            /// </summary>
            public static void MemoryCopy32(RecompContext ctx) {
                uint ra = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                ctx.R3 = ctx.R0;
                uint cmp_val = ctx.R2;
                uint imm_val = 0u;
                uint res = cmp_val - imm_val;
                ctx.N = 0 > (int)res;
                ctx.Z = res == 0;
                ctx.C = cmp_val >= imm_val;
                ctx.V = (((cmp_val ^ imm_val) & (cmp_val ^ res)) >> 31) != 0;
                if(ctx.Z || ctx.N != ctx.V){
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    do {
                        Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R2 = ctx.R2 - 4u;
                        uint addr = ctx.R1;
                        // R0 holds the word in transit only until the exit pop overwrites it with
                        // the return address.
                        ctx.R0 = Read32(addr, 0x2A002A00u);
                        ctx.R1 = addr + 4u;
                        uint addr2 = ctx.R3;
                        Write32(addr2, ctx.R0);
                        ctx.R3 = addr2 + 4u;
                        uint cmp_val2 = ctx.R2;
                        uint imm_val2 = 0u;
                        uint res2 = cmp_val2 - imm_val2;
                        ctx.N = 0 > (int)res2;
                        ctx.Z = res2 == 0;
                        ctx.C = cmp_val2 >= imm_val2;
                        ctx.V = (((cmp_val2 ^ imm_val2) & (cmp_val2 ^ res2)) >> 31) != 0;
                        if(ctx.Z || ctx.N != ctx.V){
                            break;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } while(true);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint sp_1 = ctx.R13;
                uint addr_1 = sp_1;
                ctx.R0 = Read32(addr_1, 0u);
                ctx.R13 = sp_1 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x8002F52u && (ret & ~1u) < 0x8002F66u) throw Recomp.JumpError("MemoryCopy32", 0x8002F64u, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }

            /// <summary>
            /// Builds the arguments for DoInitHeap. Two words go into an 8-byte stack area,
            /// 0x02000EA8 is zeroed, and R0, R2 and R3 are set along with R1. The stack area is
            /// released after the call, before the return address is popped.
            /// </summary>
            public static void InitHeapInternal(RecompContext ctx) { 
                uint ra = ctx.R14 & ~1u;
                Cycles += 4 + CPUTiming.ROMFetch(8, 7, 4, 4, 1);
                if(Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint sp = ctx.R13;
                Write32(sp - 4u, ctx.R14);
                ctx.R13 = sp - 4u;
                uint sp2 = ctx.R13;
                // Reserves 8 bytes below the saved link register for the two-word record that R1
                // points at.
                ctx.R13 = sp2 - 8u;
                ctx.R0 = 0x020011D0u;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 144u;
                // 144 << 10 gives 147456 (0x24000), which is stored as the record's second word at
                // sp + 4.
                uint shifted = ctx.R0 << 10;
                // C takes the last bit shifted out, bit 22 of the original value. For 144 that bit
                // is clear, so C ends false.
                ctx.C = (ctx.R0 & 0x00400000u) != 0;
                ctx.R0 = shifted;
                Write32(ctx.R13 + 4u, ctx.R0);
                ctx.R1 = 0x02000EA8u;
                uint imm_val2 = 0u;
                ctx.R0 = imm_val2;

                // The word at 0x02000EA8 is zeroed before DoInitHeap runs.
                Write32(ctx.R1, ctx.R0);
                ctx.R0 = 0x02000EB0u;
                ctx.R2 = 0x02000ED0u;
                // R1 points at the record on the emulated stack, so the record exists only until
                // the sp + 8 release after the call.
                ctx.R1 = ctx.R13;
                uint imm_val3 = 32u;
                ctx.N = 0 > (int)imm_val3;
                ctx.Z = imm_val3 == 0;
                ctx.R3 = imm_val3;

                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8002F89u;
                Funcs.DoInitHeap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8002F88u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                uint sp3 = ctx.R13;
                // Discards the record first, so the following read at the new R13 finds the saved
                // return address.
                ctx.R13 = sp3 + 8u;
                uint sp4 = ctx.R13;
                uint addr = sp4;
                ctx.R0 = Read32(addr, 0u);
                ctx.R13 = sp4 + 4u;
                uint ret = ctx.R0;
                Cycles += CPUTiming.JumpCycles(ret, (ret & 1u) != 0);
                if((ret & ~1u) != ra){
                    if ((ret & ~1u) >= 0x8002F6Au && (ret & ~1u) < 0x8002FA0u) throw Recomp.JumpError("InitHeapInternal", 0x8002F8Cu, ret);
                    Recomp.IndirectJump(ctx, ret);
                }
            }
        }
    }
}
