/*
 * Models register-level routines on a shared RecompContext: each reads its inputs from ctx
 * registers, touches memory through AGBModern.Memory, and adds its cost to
 * AGBModern.Scheduler.Cycles, calling HandleEvents whenever the count reaches NextEvent. Routines
 * that loop or call out push R14 on the stack addressed by R13 and pop it back at exit, so pushes
 * and pops must stay balanced. At exit the jump target is compared with the return address
 * captured on entry: a match just leaves the C# method, anything else goes through IndirectJump.
 * The two routines that call vsprintf stop early when an unwind cannot resume.
 */
namespace RecompiledFuncs;
public static partial class Funcs {
    public static partial class Original {
        public static void MemoryFill8(LibRecomp.RecompContext ctx) {
            // Captured before anything runs, with the low bit cleared, so the final jump can be
            // recognised as an ordinary return and handled by simply leaving this method.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The entry cost is charged first, and the scheduler check right after lets pending
            // events run before any memory is touched.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // Pushes the link register; the matching pop at the end reads it back into R0, so R0
            // does not hold the fill pointer on return.
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // Shifting left then right by 24 keeps only the low byte of the fill value, e.g.
            // 0x1234 becomes 0x34.
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            uint count = ctx.R2;
            // Flags are set as for a compare of the count with zero; the skip test below treats
            // zero or a negative signed count as nothing to do, e.g. R2 = 0xFFFFFFFF writes no
            // bytes.
            ctx.N = (int)count < 0;
            ctx.Z = count == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // The count is decremented before the store, so R2 = 3 stores at R0, R0+1 and
                    // R0+2, and the loop stops when R2 reaches zero.
                    ctx.R2 = ctx.R2 - 1u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R0 = ctx.R0 + 1u;
                    uint remaining = ctx.R2;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    // This extra fetch cost is charged only when the loop goes round again, not on
                    // the final pass.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            // Pops the saved link register into R0 and returns R13 to its value on entry.
            ctx.R0 = AGBModern.Memory.Read32(top, 3036722432u);
            ctx.R13 = top + 4u;
            uint target = ctx.R0;
            // The low bit of the target is passed to JumpCycles on its own, while the comparisons
            // below use the target with that bit cleared.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Unsigned subtraction tests the masked target against a 22-byte window starting
                // at the first constant; addresses below it wrap to large values and fail, so only
                // a target inside the window raises JumpError instead of an indirect jump.
                if ((target & 0xFFFFFFFEu) - 134229718u < 22u) {
                    throw LibRecomp.Recomp.JumpError("MemoryFill8", 134229738u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void MemoryFill16(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // Keeps only the low 16 bits of the fill value.
            ctx.R1 = ctx.R1 << 16;
            ctx.R1 = ctx.R1 >> 16;
            uint count = ctx.R2;
            ctx.N = (int)count < 0;
            ctx.Z = count == 0u;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // R2 is a byte count reduced by 2 per halfword store, so an odd count rounds
                    // up: R2 = 3 stores at R0 and R0+2, then exits once R2 wraps to 0xFFFFFFFF,
                    // which reads as negative.
                    ctx.R2 = ctx.R2 - 2u;
                    AGBModern.Memory.Write16(ctx.R0, (ushort)ctx.R1);
                    ctx.R0 = ctx.R0 + 2u;
                    uint remaining = ctx.R2;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z || ctx.N != ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(top, 3036722432u);
            ctx.R13 = top + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Same window check as in MemoryFill8, using this routine's own bounds.
                if ((target & 0xFFFFFFFEu) - 134229742u < 22u) {
                    throw LibRecomp.Recomp.JumpError("MemoryFill16", 134229762u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sprintfStatic(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // R1 to R3 are stored just below the caller's stack pointer, so they sit directly
            // before whatever the caller's stack already holds, forming one contiguous run of
            // words.
            uint argsBase = stackPointer - 12u;
            AGBModern.Memory.Write32(argsBase, ctx.R1);
            AGBModern.Memory.Write32(argsBase + 4u, ctx.R2);
            AGBModern.Memory.Write32(argsBase + 8u, ctx.R3);
            // After the three consecutive stores, the amount returned by SequentialSaving is taken
            // back off the cycle count.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(argsBase, 3);
            ctx.R13 = stackPointer - 12u;
            uint argsTop = ctx.R13;
            AGBModern.Memory.Write32(argsTop - 4u, ctx.R14);
            ctx.R13 = argsTop - 4u;
            // After the R14 push, R13+4 is the stored R1, so R1 receives that first stacked value
            // again and R2 points at the stored R2, the start of the following words; R0 is passed
            // to vsprintf unchanged.
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 4037472422u);
            ctx.R2 = ctx.R13 + 8u;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the resume point before the call; the address later given to
            // TryResumeAt is this value with its low bit cleared.
            ctx.R14 = 134271333u;
            Funcs.vsprintf(ctx);
            // If vsprintf leaves an unwind in progress and this routine cannot resume at its call
            // site, it returns at once without popping its stack frame.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134271332u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            uint top = ctx.R13;
            // Pops the saved link register into R3, then drops the 12 bytes of stored arguments so
            // R13 is back at its entry value before the jump.
            ctx.R3 = AGBModern.Memory.Read32(top, 1192773400u);
            ctx.R13 = top + 4u;
            ctx.R13 = ctx.R13 + 12u;
            uint target = ctx.R3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271322u < 16u) {
                    throw LibRecomp.Recomp.JumpError("sprintfStatic", 134271336u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D16C(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(8, 3, 4, 1, 3);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // All four argument registers are stored here, so the original R0 heads a contiguous
            // block with R1 to R3 after it.
            uint argsBase = stackPointer - 16u;
            AGBModern.Memory.Write32(argsBase, ctx.R0);
            AGBModern.Memory.Write32(argsBase + 4u, ctx.R1);
            AGBModern.Memory.Write32(argsBase + 8u, ctx.R2);
            AGBModern.Memory.Write32(argsBase + 12u, ctx.R3);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(argsBase, 4);
            ctx.R13 = stackPointer - 16u;
            uint argsTop = ctx.R13;
            AGBModern.Memory.Write32(argsTop - 4u, ctx.R14);
            ctx.R13 = argsTop - 4u;
            // R4 is parked in R12 while it carries the constant and is restored right after, so
            // the caller's R4 survives.
            ctx.R12 = ctx.R4;
            // As an unsigned add, this moves R13 down by 1024, reserving a 1024-byte area on the
            // stack.
            ctx.R4 = 4294966272u;
            ctx.R13 = ctx.R13 + ctx.R4;
            ctx.R4 = ctx.R12;
            // With SP0 as the entry stack pointer, R13 is now SP0-1044, so R0 = R13+1028 = SP0-16,
            // the stored R0; R1 is loaded with that original first argument.
            ctx.R0 = 1028u;
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 13762770u);
            ctx.R2 = 129u;
            // 129 << 3 = 1032, so R2 becomes SP0-12, the stored R1 and start of the following
            // words; the carry comes from bit 29, the last bit shifted out.
            uint argsOffset = ctx.R2 << 3;
            ctx.N = (int)argsOffset < 0;
            ctx.Z = argsOffset == 0u;
            ctx.C = (ctx.R2 & 536870912u) != 0u;
            ctx.R2 = argsOffset;
            ctx.R2 = ctx.R2 + ctx.R13;
            // Setting R0 = R13 makes the reserved 1024-byte area the destination buffer for
            // vsprintf.
            ctx.R0 = ctx.R13;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134271371u;
            Funcs.vsprintf(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134271370u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // 128 << 3 = 1024 releases the reserved area, leaving R13 at the pushed link register.
            ctx.R3 = 128u;
            uint bufferSize = ctx.R3 << 3;
            ctx.N = (int)bufferSize < 0;
            ctx.Z = bufferSize == 0u;
            ctx.C = (ctx.R3 & 536870912u) != 0u;
            ctx.R3 = bufferSize;
            ctx.R13 = ctx.R13 + ctx.R3;
            uint top = ctx.R13;
            ctx.R3 = AGBModern.Memory.Read32(top, 1192773400u);
            ctx.R13 = top + 4u;
            // After the pop, adding 16 discards the four stored argument words, returning R13 to
            // its entry value.
            ctx.R13 = ctx.R13 + 16u;
            uint target = ctx.R3;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271342u < 50u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D16C", 134271380u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D10A(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            // R3 is stored below the stack and R13 is moved straight back without reading it, so
            // the only lasting effect is that memory write; the return goes through R14.
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R3);
            ctx.R13 = stackPointer - 4u;
            ctx.R13 = ctx.R13 + 4u;
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271394u < 4u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D10A", 134271396u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void nullsub_183(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Charges one fetch, services due events and returns through R14; unlike most routines
            // here there is no JumpError window check before IndirectJump.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void nullsub_188(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Behaves exactly like nullsub_183.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void nullsub_184(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Behaves exactly like nullsub_183.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D1B4(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Returns 0 in R0 with N cleared and Z set, as a move of zero would leave them; C and
            // V keep their previous values.
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0u;
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271414u < 2u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D1B4", 134271414u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D1B8(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            // Copies R2 to R0 and sets N and Z from it while clearing C and V, e.g. R2 = 0 gives
            // R0 = 0 with Z set.
            uint value = ctx.R2;
            ctx.N = (int)value < 0;
            ctx.Z = value == 0u;
            ctx.C = false;
            ctx.V = false;
            ctx.R0 = value;
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271418u < 2u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D1B8", 134271418u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void nullsub_187(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Behaves exactly like nullsub_183.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint target = ctx.R14;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D1C0(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            AGBModern.Memory.Write32(stackPointer - 4u, ctx.R14);
            ctx.R13 = stackPointer - 4u;
            // The word at this fixed address and the word 4 bytes after it are the same two words
            // that sub_800D1E0 writes through R7.
            ctx.R1 = 33741664u;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3506884870u);
            uint first = ctx.R0;
            // Flags follow a compare with 2, but only Z decides the branch.
            uint firstDiff = first - 2u;
            ctx.Z = firstDiff == 0u;
            ctx.C = first >= 2u;
            ctx.V = (int)((first ^ 2u) & (first ^ firstDiff)) < 0;
            // Set only when both words equal 2: (2, 2) returns 1, (2, 5) returns 0, and (3,
            // anything) returns 0 without reading the second word.
            bool bothMatch = false;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1 + 4u, 3506688259u);
                uint second = ctx.R0;
                uint secondDiff = second - 2u;
                ctx.Z = secondDiff == 0u;
                ctx.C = second >= 2u;
                ctx.V = (int)((second ^ 2u) & (second ^ secondDiff)) < 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    bothMatch = true;
                }
            }
            if (!bothMatch) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint top = ctx.R13;
            // The saved link register is popped into R1, which becomes the jump target, so R0
            // keeps the 0 or 1 result.
            ctx.R1 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R1;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271426u < 28u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D1C0", 134271452u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }

        public static void sub_800D1E0(LibRecomp.RecompContext ctx) {
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 4, 3, 1, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                LibRecomp.Recomp.HandleEvents(ctx);
            }
            uint stackPointer = ctx.R13;
            uint saveBase = stackPointer - 20u;
            // R4 to R7 and R14 are saved as one block because the loops below use R4 to R7 as
            // working registers.
            AGBModern.Memory.Write32(saveBase, ctx.R4);
            AGBModern.Memory.Write32(saveBase + 4u, ctx.R5);
            AGBModern.Memory.Write32(saveBase + 8u, ctx.R6);
            AGBModern.Memory.Write32(saveBase + 12u, ctx.R7);
            AGBModern.Memory.Write32(saveBase + 16u, ctx.R14);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(saveBase, 5);
            ctx.R13 = stackPointer - 20u;
            ctx.R0 = 0u;
            // R12 is the base of a table scanned 16 bytes per row, R6 is the halfword value
            // searched for, R7 is the base of one result word per row, and R5 is the value stored
            // on a match.
            ctx.R1 = 33741616u;
            ctx.R12 = ctx.R1;
            ctx.R6 = 65021u;
            ctx.R7 = 33741664u;
            ctx.R5 = 1u;
            while (true) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                ctx.R2 = 0u;
                // For row R0, R1 = R12 + R0*16 points at the row's first halfword and R3 = R7 +
                // R0*4 at its result word; R4 keeps R0+1 for the next row.
                ctx.R1 = ctx.R0 << 4;
                ctx.R4 = ctx.R0 + 1u;
                ctx.R0 = ctx.R0 << 2;
                ctx.R3 = ctx.R0 + ctx.R7;
                ctx.R1 = ctx.R1 + ctx.R12;
                while (true) {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 3506491648u);
                    // Only a match stores R5 into the row's result word; a row with no match
                    // leaves that word as it was rather than clearing it.
                    ctx.Z = ctx.R0 - ctx.R6 == 0u;
                    if (!ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                        AGBModern.Memory.Write32(ctx.R3, ctx.R5);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 2u;
                    ctx.R2 = ctx.R2 + 1u;
                    uint slot = ctx.R2;
                    // The inner loop exits once R2 passes 7, so it checks eight halfwords, 16
                    // bytes, per row.
                    ctx.Z = slot - 7u == 0u;
                    ctx.C = slot >= 7u;
                    if (ctx.C && !ctx.Z) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                uint row = ctx.R0;
                uint rowDiff = row - 1u;
                ctx.N = (int)rowDiff < 0;
                ctx.Z = rowDiff == 0u;
                ctx.C = row >= 1u;
                ctx.V = (int)((row ^ 1u) & (row ^ rowDiff)) < 0;
                // Exits when the next row index is greater than 1 as a signed value, so only rows
                // 0 and 1 are scanned: after row 0, R0 = 1 and the loop repeats; after row 1, R0 =
                // 2 and it stops.
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint restoreBase = ctx.R13;
            // Restores R4 to R7 from the save block, then pops the saved R14 into R0, so R0 holds
            // the return address rather than a result.
            ctx.R4 = AGBModern.Memory.Read32(restoreBase, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(restoreBase + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(restoreBase + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(restoreBase + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(restoreBase, 4);
            ctx.R13 = restoreBase + 16u;
            uint top = ctx.R13;
            ctx.R0 = AGBModern.Memory.Read32(top, 0u);
            ctx.R13 = top + 4u;
            uint target = ctx.R0;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if ((target & 0xFFFFFFFEu) - 134271458u < 66u) {
                    throw LibRecomp.Recomp.JumpError("sub_800D1E0", 134271508u, target);
                }
                LibRecomp.Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
