/*
 * Builds and later tears down a hint selection menu whose block pointer is stored at 0x0203B264,
 * running guest code against a register context, emulated memory and a cycle scheduler.
 * CreateHintSelectionScreen calls ShowWindows with zero flags and updates page data. It then calls
 * sub_801E594 to store a computed height into the current window slot, and DrawHintSelectionMenu
 * to print a heading and five entries, adding a cursor sprite only when the low byte of its
 * argument is nonzero. sub_801E54C acts only while the pointer is nonzero: it copies a 24-byte
 * block from 0x080DC0A0 into the slot, calls ShowWindows, passes the pointer to MemoryFree and
 * zeroes it. Every method charges cycles and services due events, pushes registers below R13, sets
 * R14 before each call, returns early if unwinding cannot resume, and finally pops and returns or
 * jumps.
 */
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes its argument in R0 and keeps only its low byte in R4 across the calls that
            /// follow. R5 holds the address 0x0203B264 so each call can reload the menu pointer
            /// from there. It ends by popping R4 and R5, then popping the saved R14 word into R0 as
            /// the jump target.
            /// </summary>
            public static void CreateHintSelectionScreen(LibRecomp.RecompContext ctx) {
                // Bit 0 is cleared so the popped return word can be compared with the caller's
                // address whether or not bit 0 was set in it.
                uint returnAddress = ctx.R14 & ~1u;
                // Charges the fetch cost of the entry block first; if that brings Cycles to or
                // past NextEvent, pending events are handled before any register is pushed.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5 and R14 into the 12 bytes below R13, lowest address first, and
                // then lowers R13 to match. The SequentialSaving amount for the three-word burst
                // is subtracted from Cycles.
                uint stackTop = ctx.R13;
                uint frame = stackTop - 12u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 12u;
                // Adding zero reproduces R0 and sets V, which is always false here because with a
                // zero addend both XOR terms in the overflow test are zero.
                uint argument = ctx.R0;
                uint addend = 0u;
                uint sum = argument + addend;
                ctx.V = (int)((argument ^ sum) & (addend ^ sum)) < 0;
                ctx.R4 = sum;
                // Shifting left then right by 24 keeps only the low byte: an argument of 0x1FF
                // gives 0xFF, while 0x100 gives 0 and later skips the cursor sprite. C takes bit
                // 23 of the shifted value, the last bit moved out by the right shift.
                ctx.R4 = ctx.R4 << 24;
                uint cursorFlag = ctx.R4 >> 24;
                ctx.N = (int)cursorFlag < 0;
                ctx.Z = cursorFlag == 0u;
                ctx.C = (ctx.R4 & 0x00800000u) != 0u;
                ctx.R4 = cursorFlag;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is loaded with the address after this call with bit 0 set (0x0801E51C | 1).
                // The same address without bit 0 is what TryResumeAt receives if unwinding is in
                // progress afterwards.
                ctx.R14 = 0x0801E51Du;
                Funcs.ResetUnusedInputStruct(ctx);
                // While IsUnwinding is set, a false answer from TryResumeAt makes this method
                // return at once, without popping R4, R5 or the return word. The same check
                // follows every call in this file.
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E51Cu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                // R5 keeps the address 0x0203B264 rather than the pointer, so the pointer can be
                // read fresh after each call.
                ctx.R5 = 0x0203B264u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 553656576u);
                uint menuBase = ctx.R0;
                uint windowsOffset = 60u;
                // ShowWindows receives the address 60 bytes into the menu block, with R1 and R2
                // both zero; sub_801E54C and sub_801E594 make the same call with 1 in both.
                uint windowsAddress = menuBase + windowsOffset;
                ctx.C = windowsAddress < menuBase;
                ctx.V = (int)((menuBase ^ windowsAddress) & (windowsOffset ^ windowsAddress)) < 0;
                ctx.R0 = windowsAddress;
                ctx.R1 = 0u;
                uint showFlag = 0u;
                ctx.N = (int)showFlag < 0;
                ctx.Z = showFlag == 0u;
                ctx.R2 = showFlag;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E52Bu;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E52Au)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                // The pointer is read again rather than reused, since R0 was set to pointer + 60
                // for the previous call.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 4197120554u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E531u;
                Funcs.MenuUpdatePagesData(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E530u)) {
                    return;
                }
                // sub_801E594 and DrawHintSelectionMenu read the pointer themselves from
                // 0x0203B264, so no argument is set up for them and R0 is left as
                // MenuUpdatePagesData returned it.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E535u;
                Funcs.sub_801E594(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E534u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E539u;
                Funcs.DrawHintSelectionMenu(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E538u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Tests the saved low byte of the argument: zero skips the cursor sprite, any
                // other value calls AddMenuCursorSprite.
                uint compared = ctx.R4;
                uint comparand = 0u;
                uint difference = compared - comparand;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = compared >= comparand;
                ctx.V = (int)((compared ^ comparand) & (compared ^ difference)) < 0;
                // Each branch charges its own fetch cost, so the path that skips the sprite costs
                // fewer cycles than the one that calls it.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // AddMenuCursorSprite receives the menu pointer read from 0x0203B264; the byte
                    // kept in R4 is not passed to it.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 4264820275u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E543u;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E542u)) {
                        return;
                    }
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Pops R4 and R5 and raises R13 by 8, then pops the saved R14 word into R0 and
                // raises R13 by 4 more, leaving R13 where it was on entry.
                uint savedTop = ctx.R13;
                uint savedFrame = savedTop;
                ctx.R4 = AGBModern.Memory.Read32(savedFrame, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedFrame + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedFrame, 2);
                ctx.R13 = savedTop + 8u;
                uint returnSlotTop = ctx.R13;
                uint returnSlot = returnSlotTop;
                ctx.R0 = AGBModern.Memory.Read32(returnSlot, 2992943716u);
                ctx.R13 = returnSlotTop + 4u;
                uint target = ctx.R0;
                // JumpCycles is given the target together with whether its bit 0 is set.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // When the popped word matches the caller's address the method simply returns to
                // its C# caller; otherwise the target is range-checked before an indirect jump.
                if ((target & ~1u) != returnAddress) {
                    // The unsigned subtraction covers a range with one comparison: targets from
                    // 0x0801E512 through 0x0801E54B are inside this method and raise JumpError,
                    // while an address below 0x0801E512 wraps to a large value and goes on to
                    // IndirectJump.
                    if ((target & ~1u) - 0x0801E512u < 58u) {
                        throw LibRecomp.Recomp.JumpError("CreateHintSelectionScreen", 0x0801E546u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Does nothing beyond its cycle charge and frame handling while the word at 0x0203B264
            /// is zero. Otherwise it copies 24 bytes into the current window slot, calls
            /// ShowWindows, passes the pointer to MemoryFree and then stores zero at 0x0203B264, so
            /// a second call finds zero and skips the whole block.
            /// </summary>
            public static void sub_801E54C(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint stackTop = ctx.R13;
                uint frame = stackTop - 12u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 3);
                ctx.R13 = stackTop - 12u;
                // R4 keeps the address 0x0203B264 for the whole method; the pointer itself goes to
                // R2 and is compared with zero.
                ctx.R4 = 0x0203B264u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 3491221527u);
                uint compared = ctx.R2;
                uint comparand = 0u;
                uint difference = compared - comparand;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0u;
                ctx.C = compared >= comparand;
                ctx.V = (int)((compared ^ comparand) & (compared ^ difference)) < 0;
                // A zero pointer charges only the branch fetch and goes straight to the pops at
                // the end.
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                    // The word at offset 52 of the block is an index; the shift, add and shift
                    // scale it by 24 (x2, +x, x8). Index 2 gives 48, so the slot address becomes
                    // pointer + 48 + 60 = pointer + 108.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 52u, 403249161u);
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R2 + ctx.R1;
                    uint windowBase = ctx.R1;
                    uint windowOffset = 60u;
                    uint windowAddress = windowBase + windowOffset;
                    ctx.N = (int)windowAddress < 0;
                    ctx.Z = windowAddress == 0u;
                    ctx.C = windowAddress < windowBase;
                    ctx.V = (int)((windowBase ^ windowAddress) & (windowOffset ^ windowAddress)) < 0;
                    ctx.R1 = windowAddress;
                    // Copies 24 bytes from 0x080DC0A0 to the slot in two 12-byte bursts through
                    // R2, R3 and R5, advancing R0 and R1 by 12 after each burst; SequentialSaving
                    // is subtracted once per burst.
                    ctx.R0 = 0x080DC0A0u;
                    uint sourceFirst = ctx.R0;
                    uint sourceFirstBlock = sourceFirst;
                    ctx.R2 = AGBModern.Memory.Read32(sourceFirstBlock, 3358378028u);
                    ctx.R3 = AGBModern.Memory.Read32(sourceFirstBlock + 4u, 3358378028u);
                    ctx.R5 = AGBModern.Memory.Read32(sourceFirstBlock + 8u, 3358378028u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sourceFirstBlock, 3);
                    ctx.R0 = sourceFirst + 12u;
                    uint destFirst = ctx.R1;
                    uint destFirstBlock = destFirst;
                    AGBModern.Memory.Write32(destFirstBlock, ctx.R2);
                    AGBModern.Memory.Write32(destFirstBlock + 4u, ctx.R3);
                    AGBModern.Memory.Write32(destFirstBlock + 8u, ctx.R5);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(destFirstBlock, 3);
                    ctx.R1 = destFirst + 12u;
                    // The second burst starts where the first ended, at source + 12 and slot + 12,
                    // completing the 24 bytes.
                    uint sourceSecond = ctx.R0;
                    uint sourceSecondBlock = sourceSecond;
                    ctx.R2 = AGBModern.Memory.Read32(sourceSecondBlock, 4159109094u);
                    ctx.R3 = AGBModern.Memory.Read32(sourceSecondBlock + 4u, 4159109094u);
                    ctx.R5 = AGBModern.Memory.Read32(sourceSecondBlock + 8u, 4159109094u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(sourceSecondBlock, 3);
                    ctx.R0 = sourceSecond + 12u;
                    uint destSecond = ctx.R1;
                    uint destSecondBlock = destSecond;
                    AGBModern.Memory.Write32(destSecondBlock, ctx.R2);
                    AGBModern.Memory.Write32(destSecondBlock + 4u, ctx.R3);
                    AGBModern.Memory.Write32(destSecondBlock + 8u, ctx.R5);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(destSecondBlock, 3);
                    ctx.R1 = destSecond + 12u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E571u;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E570u)) {
                        return;
                    }
                    // The pointer is reloaded because R0 and R1 were used for the copy;
                    // ShowWindows then gets pointer + 60 with 1 in R1 and R2, whatever the slot
                    // index was.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
                    uint menuBase = ctx.R0;
                    uint windowsOffset = 60u;
                    uint windowsAddress = menuBase + windowsOffset;
                    ctx.C = windowsAddress < menuBase;
                    ctx.V = (int)((menuBase ^ windowsAddress) & (windowsOffset ^ windowsAddress)) < 0;
                    ctx.R0 = windowsAddress;
                    ctx.R1 = 1u;
                    uint showFlag = 1u;
                    ctx.N = (int)showFlag < 0;
                    ctx.Z = showFlag == 0u;
                    ctx.R2 = showFlag;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E57Du;
                    Funcs.ShowWindows(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E57Cu)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // MemoryFree receives the pointer itself, read once more from 0x0203B264.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4281728821u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E583u;
                    Funcs.MemoryFree(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E582u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Zero is stored only after MemoryFree returns, so the pointer is still
                    // readable for that call; afterwards later calls to this method take the early
                    // branch.
                    uint cleared = 0u;
                    ctx.N = (int)cleared < 0;
                    ctx.Z = cleared == 0u;
                    ctx.R0 = cleared;
                    AGBModern.Memory.Write32(ctx.R4, ctx.R0);
                }
                // R4 and R5 are popped, then the saved R14 word is popped into R0 as the jump
                // target.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedTop = ctx.R13;
                uint savedFrame = savedTop;
                ctx.R4 = AGBModern.Memory.Read32(savedFrame, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedFrame + 4u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedFrame, 2);
                ctx.R13 = savedTop + 8u;
                uint returnSlotTop = ctx.R13;
                uint returnSlot = returnSlotTop;
                ctx.R0 = AGBModern.Memory.Read32(returnSlot, 2992943716u);
                ctx.R13 = returnSlotTop + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets from 0x0801E54E through 0x0801E593 are inside this method and raise
                    // JumpError; any other target not equal to the caller's address goes to
                    // IndirectJump.
                    if ((target & ~1u) - 0x0801E54Eu < 70u) {
                        throw LibRecomp.Recomp.JumpError("sub_801E54C", 0x0801E58Au, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Passes the signed halfword at offset 0x1A of the block and 12 to
            /// CalcEntriesTotalHeight. It writes the result plus 2 and plus 4 as halfwords at
            /// offsets 74 and 76 of the current window slot, then calls ShowWindows. Only R4 and
            /// R14 are pushed, so its frame is 8 bytes.
            /// </summary>
            public static void sub_801E594(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint stackTop = ctx.R13;
                uint frame = stackTop - 8u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = stackTop - 8u;
                ctx.R4 = 0x0203B264u;
                // Reads a signed halfword, so a stored 0xFFFF arrives in R0 as -1; R1 = 12 is the
                // second argument.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 1581276736u);
                ctx.R1 = 0x1Au;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R1, 4159436779u);
                uint entryHeight = 12u;
                ctx.N = (int)entryHeight < 0;
                ctx.Z = entryHeight == 0u;
                ctx.R1 = entryHeight;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E5A5u;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E5A4u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(13, 2, 4, 2, 1);
                // The result plus 2 is shifted up by 16 so that R3 later takes a sign-extended
                // copy and R0 an unsigned copy of its low 16 bits. A result of 48 becomes 50,
                // stored at slot + 74.
                ctx.R0 = ctx.R0 + 2u;
                ctx.R0 = ctx.R0 << 16;
                // The menu pointer and the index at offset 52 are read again after the call; the
                // slot address is pointer + index * 24 + 74, built with the same x3 then x8 steps
                // as in sub_801E54C.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 5832793u);
                ctx.R3 = LibRecomp.Loads.Word(ctx.R2 + 52u, 415832265u);
                ctx.R1 = ctx.R3 << 1;
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R2 + ctx.R1;
                ctx.R1 = ctx.R1 + 74u;
                ctx.R3 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = ctx.R0 >> 16;
                AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // The index is read a second time to rebuild the slot base in R2, which then gets
                // 76 added for the second halfword.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R2 + 52u, 406853696u);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R3 = ctx.R3 + 2u;
                uint windowBase = ctx.R2;
                uint heightOffset = 76u;
                uint heightAddress = windowBase + heightOffset;
                ctx.N = (int)heightAddress < 0;
                ctx.Z = heightAddress == 0u;
                ctx.C = heightAddress < windowBase;
                ctx.V = (int)((windowBase ^ heightAddress) & (heightOffset ^ heightAddress)) < 0;
                ctx.R2 = heightAddress;
                // Writes the low 16 bits of R3; with a result of 48 this stores 52, two more than
                // the value at slot + 74.
                AGBModern.Memory.Write16(ctx.R2, (ushort)ctx.R3);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E5D1u;
                Funcs.ResetUnusedInputStruct(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E5D0u)) {
                    return;
                }
                // As in sub_801E54C, ShowWindows is called with pointer + 60 and 1 in R1 and R2.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 553722113u);
                uint menuBase = ctx.R0;
                uint windowsOffset = 60u;
                uint windowsAddress = menuBase + windowsOffset;
                ctx.C = windowsAddress < menuBase;
                ctx.V = (int)((menuBase ^ windowsAddress) & (windowsOffset ^ windowsAddress)) < 0;
                ctx.R0 = windowsAddress;
                ctx.R1 = 1u;
                uint showFlag = 1u;
                ctx.N = (int)showFlag < 0;
                ctx.Z = showFlag == 0u;
                ctx.R2 = showFlag;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E5DDu;
                Funcs.ShowWindows(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E5DCu)) {
                    return;
                }
                // Only R4 is popped before the return word, matching the two-word frame pushed on
                // entry.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint savedTop = ctx.R13;
                uint savedFrame = savedTop;
                ctx.R4 = AGBModern.Memory.Read32(savedFrame, 1191200512u);
                ctx.R13 = savedTop + 4u;
                uint returnSlotTop = ctx.R13;
                uint returnSlot = returnSlotTop;
                ctx.R0 = AGBModern.Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlotTop + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets from 0x0801E596 through 0x0801E5E7 are inside this method and raise
                    // JumpError.
                    if ((target & ~1u) - 0x0801E596u < 82u) {
                        throw LibRecomp.Recomp.JumpError("sub_801E594", 0x0801E5E0u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
            /// <summary>
            /// Draws into the window chosen by the index at offset 52 of the block. It calls
            /// CallPrepareTextbox_8008C54 and sub_80073B8 with that index, prints the string at
            /// 0x080DC0D4 at x 16, y 0, prints five entries at x 10 with y from GetMenuEntryYCoord,
            /// and ends with sub_80073E0. Besides the four pushed registers it reserves one word at
            /// R13, where a zero is written before each PrintStringOnWindow call.
            /// </summary>
            public static void DrawHintSelectionMenu(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                    LibRecomp.Recomp.HandleEvents(ctx);
                }
                uint stackTop = ctx.R13;
                uint frame = stackTop - 16u;
                AGBModern.Memory.Write32(frame, ctx.R4);
                AGBModern.Memory.Write32(frame + 4u, ctx.R5);
                AGBModern.Memory.Write32(frame + 8u, ctx.R6);
                AGBModern.Memory.Write32(frame + 12u, ctx.R14);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = stackTop - 16u;
                // The extra word stays reserved until R13 is raised by 4 just before the pops.
                ctx.R13 = ctx.R13 - 4u;
                ctx.R4 = 0x0203B264u;
                // Loads the index at offset 52 of the block as the only argument in R0.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4159371242u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52u, 4214225711u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E5F7u;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E5F6u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 4159240168u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52u, 4275961565u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E5FFu;
                Funcs.sub_80073B8(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E5FEu)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                // PrintStringOnWindow receives R0 = 16, R1 = 0, R2 = 0x080DC0D4, R3 = the slot
                // index and a zero in the reserved word at R13.
                ctx.R2 = 0x080DC0D4u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 536879104u);
                ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 52u, 2415955968u);
                ctx.R0 = 0u;
                AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                ctx.R0 = 16u;
                uint titleY = 0u;
                ctx.N = (int)titleY < 0;
                ctx.Z = titleY == 0u;
                ctx.R1 = titleY;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E611u;
                Funcs.PrintStringOnWindow(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E610u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                // Loop registers: R5 counts entries from 0, R6 takes over the address 0x0203B264
                // from R4, and R4 walks a table at 0x080DAA98 whose entries are 8 bytes apart.
                ctx.R5 = 0u;
                ctx.R6 = ctx.R4;
                ctx.R4 = 0x080DAA98u;
                while (true) {
                    // Cycles are checked against NextEvent on every pass, so events can be handled
                    // between entries.
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {
                        LibRecomp.Recomp.HandleEvents(ctx);
                    }
                    // GetMenuEntryYCoord gets the menu pointer in R0 and the entry number in R1;
                    // the value it returns in R0 becomes the y passed as R1 to
                    // PrintStringOnWindow.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 4160092149u);
                    uint entryIndex = ctx.R5;
                    uint indexAddend = 0u;
                    uint indexCopy = entryIndex + indexAddend;
                    ctx.N = (int)indexCopy < 0;
                    ctx.Z = indexCopy == 0u;
                    ctx.C = indexCopy < entryIndex;
                    ctx.V = (int)((entryIndex ^ indexCopy) & (indexAddend ^ indexCopy)) < 0;
                    ctx.R1 = indexCopy;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E61Fu;
                    Funcs.GetMenuEntryYCoord(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E61Eu)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                    uint entryY = ctx.R0;
                    uint yAddend = 0u;
                    uint yCopy = entryY + yAddend;
                    ctx.C = yCopy < entryY;
                    ctx.V = (int)((entryY ^ yCopy) & (yAddend ^ yCopy)) < 0;
                    ctx.R1 = yCopy;
                    // R2 takes the first word of the current 8-byte table entry; R3 is the slot
                    // index, read afresh from the block on each pass.
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R4, 1799580483u);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R6, 536879104u);
                    ctx.R3 = LibRecomp.Loads.Word(ctx.R0 + 52u, 2415955968u);
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write32(ctx.R13, ctx.R0);
                    uint entryX = 10u;
                    ctx.N = (int)entryX < 0;
                    ctx.Z = entryX == 0u;
                    ctx.R0 = entryX;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0801E631u;
                    Funcs.PrintStringOnWindow(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E630u)) {
                        return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // Advances the table pointer by one entry and the counter by one, then
                    // compares the counter with 4.
                    ctx.R4 = ctx.R4 + 8u;
                    ctx.R5 = ctx.R5 + 1u;
                    uint nextIndex = ctx.R5;
                    uint lastIndex = 4u;
                    uint remaining = nextIndex - lastIndex;
                    ctx.N = (int)remaining < 0;
                    ctx.Z = remaining == 0u;
                    ctx.C = nextIndex >= lastIndex;
                    ctx.V = (int)((nextIndex ^ lastIndex) & (nextIndex ^ remaining)) < 0;
                    // The loop ends once the counter is greater than 4 as a signed value (Z clear
                    // and N equal to V). After entry 3 the counter is 4, Z is set and the loop
                    // goes on; after entry 4 it is 5, so exactly entries 0 to 4 are printed, using
                    // table words from 0x080DAA98 through 0x080DAAB8.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // The pointer is read through a fresh literal rather than R6, and its index at
                // offset 52 goes to sub_80073E0.
                ctx.R0 = 0x0203B264u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4159240168u);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0 + 52u, 4275044047u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0801E643u;
                Funcs.sub_80073E0(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x0801E642u)) {
                    return;
                }
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the reserved word first so the pops below read the saved R4, R5 and R6
                // from the right addresses.
                ctx.R13 = ctx.R13 + 4u;
                uint savedTop = ctx.R13;
                uint savedFrame = savedTop;
                ctx.R4 = AGBModern.Memory.Read32(savedFrame, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(savedFrame + 4u, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(savedFrame + 8u, 1191200512u);
                AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(savedFrame, 3);
                ctx.R13 = savedTop + 12u;
                uint returnSlotTop = ctx.R13;
                uint returnSlot = returnSlotTop;
                ctx.R0 = AGBModern.Memory.Read32(returnSlot, 0u);
                ctx.R13 = returnSlotTop + 4u;
                uint target = ctx.R0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // Targets from 0x0801E5EA through 0x0801E657 are inside this method and raise
                    // JumpError; others not equal to the caller's address go to IndirectJump.
                    if ((target & ~1u) - 0x0801E5EAu < 110u) {
                        throw LibRecomp.Recomp.JumpError("DrawHintSelectionMenu", 0x0801E648u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
