/*
 * Sixteen static methods share one shape. Each saves ctx.R14 on the stack at ctx.R13 and loads
 * fixed values into R1 and R2. It then calls sub_804151C or sub_80416A4; sub_80429FC also calls
 * sub_80421C0 afterwards. Finally it pops the saved word into R0 and continues at that address.
 * Every method charges Scheduler.Cycles through CPUTiming and polls Recomp.HandleEvents once, at
 * entry. State moves through the shared RecompContext registers and flags and the static
 * Scheduler, Memory and Recomp members. Because the pop reads at R13 after the call, each callee
 * must leave R13 where it found it.
 */
using System;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls sub_804151C with R1 = 424 and R2 = 0. R0 is not touched beforehand, so the
            /// caller's R0 reaches the callee unchanged.
            /// </summary>
            public static void sub_8042968(RecompContext ctx) {
                // Captured before R14 is overwritten for the call. Bit 0 is cleared so that a link
                // value with bit 0 set still matches the popped target in the final comparison.
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                // This is the only event poll in the method. Cycles added after this point are not
                // checked against Scheduler.NextEvent here.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                // Push: the link value goes one word below R13 and R13 drops by 4. The pop after
                // the call reads at R13 and adds 4, which restores the entry value.
                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                // Worked value: 212 << 1 = 424. Bit 31 of 424 is clear, so C ends up false.
                ctx.R1 = 212;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = ctx.R1;

                // A zero in R2 sets Z and clears N. C keeps the value set just above.
                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // The link value handed to the callee is odd (134490485). The resume point checked
                // after the call is the same value with bit 0 cleared, 134490484.
                ctx.R14 = 134490485u; 
                Funcs.sub_804151C(ctx);

                // Suppose the callee leaves Recomp unwinding and TryResumeAt rejects this point.
                // The method then returns at once: the pushed word stays on the stack, R13 stays 4
                // lower, and no later cycles are charged. If IsUnwinding is false, execution
                // simply continues.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490484u)) return;

                // Pop: R0 receives the word saved at entry, so whatever R0 the callee produced is
                // replaced. The second Read32 argument is a constant passed through as written.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 3036722432u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                // The jump cost is charged before the target is compared, so it applies on both
                // the plain-return path and the dispatch path.
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                // Example: entry R14 = A|1 and popped word = A|1 both mask to A. The method then
                // just returns, and its C# caller continues.
                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // A differing target inside 134490474..134490486 (inclusive, bit 0 ignored)
                    // throws Recomp.JumpError with this method's name, 134490486 and the raw
                    // target. Any other target is handed, bit 0 included, to Recomp.IndirectJump.
                    if ((next_pc & 0xFFFFFFFE) >= 134490474u && (next_pc & 0xFFFFFFFE) <= 134490486u) {
                        throw Recomp.JumpError("sub_8042968", 134490486u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Same shape with R1 = 425 and R2 = 0, calling sub_804151C. R1 is loaded directly,
            /// with no shift, so C is not written and keeps whatever value the caller left.
            /// </summary>
            public static void sub_8042978(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                // Entry cost here is 1 + ROMFetch(3, 2, 1, 1, 0). Methods with a shifted R1 use
                // ROMFetch(4, 1, 1, 0, 0), and the small-constant ones use ROMFetch(3, 1, 1, 0,
                // 0).
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 425;
                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490499 with bit 0 set; the matching resume point is 134490498.
                ctx.R14 = 134490499u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490498u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490490..134490507. The address reported to JumpError is 134490500,
                    // which lies inside the window rather than at its upper end.
                    if ((next_pc & 0xFFFFFFFE) >= 134490490u && (next_pc & 0xFFFFFFFE) <= 134490507u) {
                        throw Recomp.JumpError("sub_8042978", 134490500u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 425 and R2 = 0, the same arguments as sub_8042978. Only
            /// the link value, the resume point and the jump window differ.
            /// </summary>
            public static void sub_804298C(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 425;
                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490519; resume point 134490518.
                ctx.R14 = 134490519u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490518u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490510..134490527; the reported address is 134490520.
                    if ((next_pc & 0xFFFFFFFE) >= 134490510u && (next_pc & 0xFFFFFFFE) <= 134490527u) {
                        throw Recomp.JumpError("sub_804298C", 134490520u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 409 and R2 = 0, giving Z set and N clear. C is left
            /// unchanged.
            /// </summary>
            public static void sub_80429A0(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 409;
                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490539; resume point 134490538.
                ctx.R14 = 134490539u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490538u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490530..134490547; the reported address is 134490540.
                    if ((next_pc & 0xFFFFFFFE) >= 134490530u && (next_pc & 0xFFFFFFFE) <= 134490547u) {
                        throw Recomp.JumpError("sub_80429A0", 134490540u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 427 and R2 = 0. The flags follow the same rule as the
            /// other zero-R2 methods.
            /// </summary>
            public static void sub_80429B4(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 427;
                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490559; resume point 134490558.
                ctx.R14 = 134490559u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490558u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490550..134490567; the reported address is 134490560.
                    if ((next_pc & 0xFFFFFFFE) >= 134490550u && (next_pc & 0xFFFFFFFE) <= 134490567u) {
                        throw Recomp.JumpError("sub_80429B4", 134490560u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 4 and R2 = 1. A value of 1 clears both Z and N, unlike
            /// the zero-R2 methods above.
            /// </summary>
            public static void sub_80429C8(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 4;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490579; resume point 134490578.
                ctx.R14 = 134490579u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490578u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490570..134490580. The reported address, 134490580, is the upper
                    // bound itself.
                    if ((next_pc & 0xFFFFFFFE) >= 134490570u && (next_pc & 0xFFFFFFFE) <= 134490580u) {
                        throw Recomp.JumpError("sub_80429C8", 134490580u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 286 and R2 = 1. The Read32 constant in the pop matches
            /// the one used by the other shifted-R1 methods.
            /// </summary>
            public static void sub_80429D8(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                // Worked value: 143 << 1 = 286. Bit 31 is clear, so C becomes false.
                ctx.R1 = 143;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = ctx.R1;

                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490597; resume point 134490596.
                ctx.R14 = 134490597u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490596u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 3036722432u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490586..134490598; the reported address is 134490598.
                    if ((next_pc & 0xFFFFFFFE) >= 134490586u && (next_pc & 0xFFFFFFFE) <= 134490598u) {
                        throw Recomp.JumpError("sub_80429D8", 134490598u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 285 and R2 = 1. The entry cost uses the 1 + ROMFetch(3,
            /// 2, 1, 1, 0) form.
            /// </summary>
            public static void sub_80429E8(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 1, 1, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 285;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490611; resume point 134490610.
                ctx.R14 = 134490611u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490610u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490602..134490619; the reported address is 134490612.
                    if ((next_pc & 0xFFFFFFFE) >= 134490602u && (next_pc & 0xFFFFFFFE) <= 134490619u) {
                        throw Recomp.JumpError("sub_80429E8", 134490612u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// This is the only method with two calls. First it calls sub_80416A4 with R1 = 414 and
            /// R2 = 1. Then it calls sub_80421C0 with R0 = 0 and R1 = 212. The single pushed word
            /// stays on the stack across both calls.
            /// </summary>
            public static void sub_80429FC(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                // Worked value: 207 << 1 = 414. Bit 31 is clear, so C becomes false.
                ctx.R1 = 207;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = ctx.R1;

                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490633 for the first call; resume point 134490632.
                ctx.R14 = 134490633u; 
                Funcs.sub_80416A4(ctx);

                // An early return here skips the second call as well as the pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490632u)) return;

                // This step is charged without the extra 1 cycle that the pop steps add.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R0 is zeroed explicitly here. In the other methods, the caller's R0 passes
                // straight through to the callee.
                ctx.R0 = 0;

                // N and Z come from 212, which is positive and nonzero, so both end up clear. C is
                // not touched here.
                uint temp_r1 = 212;
                ctx.N = ((int)temp_r1) < 0;
                ctx.Z = temp_r1 == 0;
                ctx.R1 = temp_r1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490641 for the second call; resume point 134490640. An unwinding
                // return here also leaves the pushed word unpopped.
                ctx.R14 = 134490641u; 
                Funcs.sub_80421C0(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490640u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 3036722432u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490622..134490642; the reported address is 134490642.
                    if ((next_pc & 0xFFFFFFFE) >= 134490622u && (next_pc & 0xFFFFFFFE) <= 134490642u) {
                        throw Recomp.JumpError("sub_80429FC", 134490642u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_80416A4 with R1 = 54 and R2 = 1.
            /// </summary>
            public static void sub_8042A14(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 54;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490655; resume point 134490654.
                ctx.R14 = 134490655u; 
                Funcs.sub_80416A4(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490654u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490646..134490656; the reported address is 134490656.
                    if ((next_pc & 0xFFFFFFFE) >= 134490646u && (next_pc & 0xFFFFFFFE) <= 134490656u) {
                        throw Recomp.JumpError("sub_8042A14", 134490656u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 21 and R2 = 1.
            /// </summary>
            public static void sub_8042A24(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 21;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490671; resume point 134490670.
                ctx.R14 = 134490671u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490670u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490662..134490672; the reported address is 134490672.
                    if ((next_pc & 0xFFFFFFFE) >= 134490662u && (next_pc & 0xFFFFFFFE) <= 134490672u) {
                        throw Recomp.JumpError("sub_8042A24", 134490672u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_80416A4 with R1 = 318 and R2 = 0. This is the only shifted-R1 method that
            /// passes zero in R2.
            /// </summary>
            public static void sub_8042A34(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                // Worked value: 159 << 1 = 318. Bit 31 is clear, so C becomes false.
                ctx.R1 = 159;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = ctx.R1;

                ctx.R2 = 0;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490689; resume point 134490688.
                ctx.R14 = 134490689u; 
                Funcs.sub_80416A4(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490688u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 3036722432u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490678..134490690; the reported address is 134490690.
                    if ((next_pc & 0xFFFFFFFE) >= 134490678u && (next_pc & 0xFFFFFFFE) <= 134490690u) {
                        throw Recomp.JumpError("sub_8042A34", 134490690u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 436 and R2 = 1.
            /// </summary>
            public static void sub_8042A44(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                // Worked value: 218 << 1 = 436. Bit 31 is clear, so C becomes false.
                ctx.R1 = 218;
                ctx.R1 = ctx.R1 << 1;
                ctx.C = (ctx.R1 & 0x80000000) != 0;
                ctx.R1 = ctx.R1;

                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490705; resume point 134490704.
                ctx.R14 = 134490705u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490704u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 3036722432u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490694..134490706; the reported address is 134490706.
                    if ((next_pc & 0xFFFFFFFE) >= 134490694u && (next_pc & 0xFFFFFFFE) <= 134490706u) {
                        throw Recomp.JumpError("sub_8042A44", 134490706u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_80416A4 with R1 = 55 and R2 = 1.
            /// </summary>
            public static void sub_8042A54(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 55;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490719; resume point 134490718.
                ctx.R14 = 134490719u; 
                Funcs.sub_80416A4(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490718u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490710..134490720; the reported address is 134490720.
                    if ((next_pc & 0xFFFFFFFE) >= 134490710u && (next_pc & 0xFFFFFFFE) <= 134490720u) {
                        throw Recomp.JumpError("sub_8042A54", 134490720u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_80416A4 with R1 = 41 and R2 = 1.
            /// </summary>
            public static void sub_8042A64(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 41;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490735; resume point 134490734.
                ctx.R14 = 134490735u; 
                Funcs.sub_80416A4(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490734u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490726..134490736; the reported address is 134490736.
                    if ((next_pc & 0xFFFFFFFE) >= 134490726u && (next_pc & 0xFFFFFFFE) <= 134490736u) {
                        throw Recomp.JumpError("sub_8042A64", 134490736u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }

            /// <summary>
            /// Calls sub_804151C with R1 = 24 and R2 = 1, using the same pop and dispatch steps as
            /// every method above.
            /// </summary>
            public static void sub_8042A74(RecompContext ctx) {
                uint ret_addr = ctx.R14 & 0xFFFFFFFE;

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

                uint addr = ctx.R13; 
                Memory.Write32(addr - 4u, ctx.R14); 
                ctx.R13 = addr - 4u;

                ctx.R1 = 24;
                ctx.R2 = 1;
                ctx.N = ((int)ctx.R2) < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.R2 = ctx.R2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                // Link value 134490751; resume point 134490750.
                ctx.R14 = 134490751u; 
                Funcs.sub_804151C(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134490750u)) return;

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                addr = ctx.R13; 
                ctx.R0 = Memory.Read32(addr, 0u); 
                ctx.R13 = addr + 4u;

                uint next_pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(next_pc, (next_pc & 1) != 0);

                if ((next_pc & 0xFFFFFFFE) != (ret_addr & 0xFFFFFFFE)) {
                    // Window 134490742..134490752; the reported address is 134490752. A target
                    // outside it that also differs from the entry R14 goes to Recomp.IndirectJump.
                    if ((next_pc & 0xFFFFFFFE) >= 134490742u && (next_pc & 0xFFFFFFFE) <= 134490752u) {
                        throw Recomp.JumpError("sub_8042A74", 134490752u, next_pc);
                    }
                    Recomp.IndirectJump(ctx, next_pc);
                }
            }
        }
    }
}
