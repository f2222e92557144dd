/*
 * Runs the hint display screen's lifecycle against an emulated register context. Each method
 * executes the Thumb instructions named in its comments and charges their cycle costs to
 * Scheduler.Cycles. CreateHintDisplayScreen allocates a 0xA0-byte block and keeps its pointer in
 * the word at 0x203B268. HandleHintDisplayScreenInput, sub_801E714 and DestroyHintDisplayScreen
 * reach the block only through that slot, so Create must run first. Destroy does nothing while the
 * slot is zero, and it zeroes the slot after MemoryFree. Arguments travel in R0-R3, and Create and
 * the input handler return a status in R0.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // Function at 0x801E658
            public static void CreateHintDisplayScreen(RecompContext ctx) {
                // The caller's return address with bit 0 cleared. The closing bx compares its
                // target against this value to choose between a plain C# return and IndirectJump.
                // For example, R14 = 0x801E667 gives 0x801E666.
                uint return_address = ctx.R14 & ~1u;
                
                // 0x0801E658: push {r4, r5, r6, lr}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 2, 0, 1);
                // Pending scheduler events are serviced here, once the accumulated cycle count
                // reaches NextEvent. In this method the check happens only at entry.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // The stack grows downward. R13 drops by 16, then R4, R5, R6 and the incoming R14
                // are stored from lowest to highest address. The pops at the end read them back in
                // the same order.
                ctx.R13 -= 16;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R6);
                Memory.Write32(ctx.R13 + 12, ctx.R14);
                // A multi-word transfer is first charged as fetches, then the total is reduced by
                // SequentialSaving(address, word count). The same pattern follows every push, pop,
                // ldm and stm in this file.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                
                // 0x0801E65A: adds r5, r0, #0x0
                {
                    // R5 keeps the caller's R0 across the calls below, and its low 16 bits are
                    // stored at block offset +0x1E later. Only C and V are computed here because
                    // the movs below overwrites N and Z before anything reads them.
                    uint lhs = ctx.R0;
                    uint rhs = 0x0u;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                    ctx.R5 = res;
                }
                
                // 0x0801E65C: ldr r4, =0x203B268
                ctx.R4 = 0x203B268u;
                
                // 0x0801E65E: movs r0, #0xa0
                ctx.R0 = 0xA0u;
                
                // 0x0801E660: movs r1, #0x8
                ctx.R1 = 0x8u;
                // movs of 8, which is nonzero and non-negative, clears both N and Z. R0 = 0xA0 and
                // R1 = 8 are the two arguments to MemoryAlloc.
                ctx.N = false;
                ctx.Z = false;
                
                // 0x0801E662: bl MemoryAlloc
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has bit 0 set, so 0x801E667 marks the instruction at
                // 0x801E666 in Thumb state. The callee's closing bx compares its target against
                // this value.
                ctx.R14 = 0x801E667u;
                Funcs.MemoryAlloc(ctx);
                // During an unwind, this frame continues only if TryResumeAt accepts 0x801E666.
                // Otherwise it returns at once without running the pops, so the saved words stay
                // on the emulated stack.
                if (IsUnwinding && !TryResumeAt(0x801E666u)) return;
                
                // 0x0801E666: str r0, [r4, #0x0]
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 3, 3, 0, 0);
                // R0 holds the pointer MemoryAlloc returned, and storing it in the slot at
                // 0x203B268 makes the block reachable to the other three methods. The next writes
                // set +0x34 to 0 and +0x38 to base+0x3C.
                Memory.Write32(ctx.R4, ctx.R0);
                
                // 0x0801E668: movs r1, #0x0
                ctx.R1 = 0x0u;
                
                // 0x0801E66A: str r1, [r0, #0x34]
                Memory.Write32(ctx.R0 + 52, ctx.R1);
                
                // 0x0801E66C: movs r1, r0
                ctx.R1 = ctx.R0;
                
                // 0x0801E66E: adds r1, #0x3c
                ctx.R1 = ctx.R1 + 60u;
                
                // 0x0801E670: str r1, [r0, #0x38]
                Memory.Write32(ctx.R0 + 56, ctx.R1);
                
                // 0x0801E672: adds r0, r1, #0x0
                {
                    // R0 becomes base+0x3C, the same pointer just stored at +0x38, and is passed
                    // to RestoreSavedWindows. This adds sets all four flags, but nothing reads
                    // them before the call.
                    uint lhs = ctx.R1;
                    uint rhs = 0x0u;
                    uint res = lhs + rhs;
                    ctx.N = (res & 0x80000000u) != 0u;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                    ctx.R0 = res;
                }
                
                // 0x0801E674: bl RestoreSavedWindows
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E679u;
                Funcs.RestoreSavedWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E678u)) return;
                
                // 0x0801E678: ldr r1, [r4, #0x0]
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 7, 2);
                // R0-R3 are not relied on across calls, so the block pointer is reloaded from the
                // slot. The shifts and adds that follow compute base + 0x3C + index*24, using the
                // index at +0x34, since (i*2 + i)*8 = 24i. Index 0 gives base+0x3C and index 3
                // gives base+0x84. The span from +0x3C to +0x9C holds exactly four 24-byte
                // entries.
                ctx.R1 = Word(ctx.R4, 0x500050u);
                
                // 0x0801E67A: ldr r2, [r1, #0x34]
                ctx.R2 = Word(ctx.R1 + 52, 0x18801880u);
                
                // 0x0801E67C: lsls r0, r2, #0x1
                ctx.R0 = ctx.R2 << 1;
                
                // 0x0801E67E: adds r0, r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                
                // 0x0801E680: lsls r0, r0, #0x3
                ctx.R0 = ctx.R0 << 3;
                
                // 0x0801E682: adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                
                // 0x0801E684: adds r1, #0x3c
                ctx.R1 = ctx.R1 + 60u;
                
                // 0x0801E686: ldr r0, =0x80DC0FC
                ctx.R0 = 0x80DC0FCu;
                
                // 0x0801E688: ldm r0!, { r2, r3, r6 }
                ctx.R2 = Memory.Read32(ctx.R0, 0xC84CC84Cu);
                // Two ldm/stm pairs copy 24 bytes (six words) from the table at 0x80DC0FC into the
                // entry computed above. Each pair advances both R0 and R1 by 12.
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xC84CC84Cu);
                ctx.R6 = Memory.Read32(ctx.R0 + 8, 0xC84CC84Cu);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 += 12;
                
                // 0x0801E68A: stm r1!, { r2, r3, r6 }
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 += 12;
                
                // 0x0801E68C: ldm r0!, { r2, r3, r6 }
                ctx.R2 = Memory.Read32(ctx.R0, 0x68206820u);
                ctx.R3 = Memory.Read32(ctx.R0 + 4, 0x68206820u);
                ctx.R6 = Memory.Read32(ctx.R0 + 8, 0x68206820u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                ctx.R0 += 12;
                
                // 0x0801E68E: stm r1!, { r2, r3, r6 }
                Memory.Write32(ctx.R1, ctx.R2);
                Memory.Write32(ctx.R1 + 4, ctx.R3);
                Memory.Write32(ctx.R1 + 8, ctx.R6);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                ctx.R1 += 12;
                
                // 0x0801E690: ldr r0, [r4, #0x0]
                ctx.R0 = Word(ctx.R4, 0x309C309Cu);
                
                // 0x0801E692: ldr r1, [r0, #0x38]
                ctx.R1 = Word(ctx.R0 + 56, 0x61486148u);
                
                // 0x0801E694: adds r0, #0x9c
                {
                    // R0 becomes base+0x9C and is written at offset 0x14 of the entry that +0x38
                    // points to. That is base+0x50 while +0x38 still holds base+0x3C. This write
                    // must come after the 24-byte copy, because with index 0 the copy covers
                    // base+0x3C through base+0x53 and would overwrite it.
                    uint lhs = ctx.R0;
                    uint rhs = 156u;
                    uint res = lhs + rhs;
                    ctx.N = (res & 0x80000000u) != 0u;
                    ctx.Z = res == 0u;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                    ctx.R0 = res;
                }
                
                // 0x0801E696: str r0, [r1, #0x14]
                Memory.Write32(ctx.R1 + 20, ctx.R0);
                
                // 0x0801E698: bl ResetUnusedInputStruct
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // ResetUnusedInputStruct is called with R0 holding base+0x9C, left over from the
                // step above.
                ctx.R14 = 0x801E69Du;
                Funcs.ResetUnusedInputStruct(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E69Cu)) return;
                
                // 0x0801E69C: ldr r0, [r4, #0x0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // The pointer is reloaded after the call. ShowWindows then receives base+0x3C in
                // R0 and 1 in both R1 and R2.
                ctx.R0 = Word(ctx.R4, 0x21012101u);
                
                // 0x0801E69E: adds r0, #0x3c
                {
                    uint lhs = ctx.R0;
                    uint rhs = 60u;
                    uint res = lhs + rhs;
                    ctx.C = res < lhs;
                    ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                    ctx.R0 = res;
                }
                
                // 0x0801E6A0: movs r1, #0x1
                ctx.R1 = 0x1u;
                
                // 0x0801E6A2: movs r2, #0x1
                ctx.R2 = 0x1u;
                // movs of 1 clears N and Z. The C and V values computed by the adds above are left
                // unchanged.
                ctx.N = false;
                ctx.Z = false;
                
                // 0x0801E6A4: bl ShowWindows
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E6A9u;
                Funcs.ShowWindows(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E6A8u)) return;
                
                // 0x0801E6A8: ldr r0, [r4, #0x0]
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                // CreateMenuOnWindow receives the block base in R0, 5 in R1, 1 in R2, and the
                // index read from +0x34 in R3.
                ctx.R0 = Word(ctx.R4, 0x21052105u);
                
                // 0x0801E6AA: ldr r3, [r0, #0x34]
                ctx.R3 = Word(ctx.R0 + 52, 0x22012201u);
                
                // 0x0801E6AC: movs r1, #0x5
                ctx.R1 = 0x5u;
                
                // 0x0801E6AE: movs r2, #0x1
                ctx.R2 = 0x1u;
                ctx.N = false;
                ctx.Z = false;
                
                // 0x0801E6B0: bl CreateMenuOnWindow
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E6B5u;
                Funcs.CreateMenuOnWindow(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E6B4u)) return;
                
                // 0x0801E6B4: ldr r0, [r4, #0x0]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // strh stores only the low 16 bits of the caller's original R0 at +0x1E. For
                // example, an input of 0x12345 is stored as 0x2345.
                ctx.R0 = Word(ctx.R4, 0xF000F000u);
                
                // 0x0801E6B6: strh r5, [r0, #0x1e]
                Memory.Write16(ctx.R0 + 30, (ushort)ctx.R5);
                
                // 0x0801E6B8: bl sub_801E714
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_801E714 ends by popping its return address into R0. R0 therefore carries no
                // result after this call, and it is set explicitly below.
                ctx.R14 = 0x801E6BDu;
                Funcs.sub_801E714(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E6BCu)) return;
                
                // 0x0801E6BC: movs r0, #0x1
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The method returns 1 in R0 on this path. The flags match a movs of a nonzero,
                // non-negative value.
                ctx.R0 = 0x1u;
                ctx.N = false;
                ctx.Z = false;
                
                // 0x0801E6BE: pop {r4, r5, r6}
                ctx.R4 = Memory.Read32(ctx.R13, 0x47084708u);
                // These pops restore R4, R5 and R6 from the words stored at entry, then R1 takes
                // the saved R14. R0 is not touched, so the 1 survives as the result.
                ctx.R5 = Memory.Read32(ctx.R13 + 4, 0x47084708u);
                ctx.R6 = Memory.Read32(ctx.R13 + 8, 0x47084708u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 = ctx.R13 + 12;
                
                // 0x0801E6C0: pop {r1}
                ctx.R1 = Memory.Read32(ctx.R13, 0xB268B268u);
                ctx.R13 = ctx.R13 + 4;
                
                // 0x0801E6C2: bx r1
                uint lr = ctx.R1;
                // JumpCycles charges for the branch and is told whether bit 0 of the target
                // selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(lr, (lr & 1u) != 0u);
                // When the popped target with bit 0 cleared equals return_address, the method
                // simply returns to its C# caller. Other targets are handled below.
                if ((lr & ~1u) != return_address) {
                    // A target inside this function after its first instruction throws JumpError.
                    // For example, 0x801E6A9 masks to 0x801E6A8, which lies inside the range. The
                    // start address 0x801E658 is outside the range and goes to IndirectJump.
                    if ((lr & ~1u) is >= 0x801E65A and <= 0x801E6CB) throw JumpError("CreateHintDisplayScreen", 0x801E6C2, lr);
                    IndirectJump(ctx, lr);
                }
            }
            
            // Function at 0x801E6CC
            public static void HandleHintDisplayScreenInput(RecompContext ctx) {
                // Reads input for the block stored at 0x203B268 and returns a code in R0. A
                // GetKeyPress result of 1 plays sound 0 and returns 3. A result of 2 plays sound 1
                // and returns 2. Any other result lets MenuCursorUpdateOnlyLeftRight run: if its
                // low byte is nonzero, sub_801E714 refreshes the display and 1 is returned;
                // otherwise 0 is returned.
                uint return_address = ctx.R14 & ~1u;
                
                // 0x0801E6CC: push {r4, lr}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
                // Events are serviced at entry only, once Scheduler.Cycles reaches NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Pushes R4 and the return address. Every path ends at 0x801E70C, which pops them
                // in the same order.
                ctx.R13 -= 8;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                
                // 0x0801E6CE: ldr r4, =0x203B268
                ctx.R4 = 0x203B268u;
                
                // 0x0801E6D0: ldr r0, [r4, #0x0]
                ctx.R0 = Word(ctx.R4, 0xF9E5F9E5u);
                
                // 0x0801E6D2: bl GetKeyPress
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // GetKeyPress receives the block pointer in R0. Its result is then compared as a
                // full 32-bit value against 1 and 2.
                ctx.R14 = 0x801E6D7u;
                Funcs.GetKeyPress(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E6D6u)) return;
                
                // 0x0801E6D6: cmp r0, #0x1
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // N is not computed here. On the equal path movs overwrites it, and on the
                    // other path the next cmp recomputes it.
                    uint lhs = ctx.R0;
                    uint rhs = 0x1u;
                    uint res = lhs - rhs;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) & 0x80000000u) != 0u;
                }
                
                // 0x0801E6D8: beq 0x801E6EC
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    
                    // 0x0801E6EC: movs r0, #0x0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Result 1: PlayMenuSoundEffect is called with 0, then return code 3 is
                    // loaded.
                    ctx.R0 = 0x0u;
                    ctx.N = false;
                    ctx.Z = true;
                    
                    // 0x0801E6EE: bl PlayMenuSoundEffect
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801E6F3u;
                    Funcs.PlayMenuSoundEffect(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801E6F2u)) return;
                    
                    // 0x0801E6F2: movs r0, #0x3
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x3u;
                    ctx.N = false;
                    ctx.Z = false;
                    
                    // 0x0801E6F4: b 0x801E70C
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The taken and not-taken branch paths have different fetch costs, so each arm
                    // adds its own charge.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    
                    // 0x0801E6DA: cmp r0, #0x2
                    {
                        // Any result other than 1 and 2, including 0, fails this compare and
                        // reaches the cursor update.
                        uint lhs = ctx.R0;
                        uint rhs = 0x2u;
                        uint res = lhs - rhs;
                        ctx.N = (res & 0x80000000u) != 0u;
                        ctx.Z = res == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = (((lhs ^ rhs) & (lhs ^ res)) & 0x80000000u) != 0u;
                    }
                    
                    // 0x0801E6DC: bne 0x801E6F6
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        
                        // 0x0801E6F6: ldr r0, [r4, #0x0]
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                        // The block pointer is reloaded from the slot because R0 now holds the
                        // GetKeyPress result.
                        ctx.R0 = Word(ctx.R4, 0xF91EF91Eu);
                        
                        // 0x0801E6F8: bl MenuCursorUpdateOnlyLeftRight
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801E6FDu;
                        Funcs.MenuCursorUpdateOnlyLeftRight(ctx);
                        if (IsUnwinding && !TryResumeAt(0x801E6FCu)) return;
                        
                        // 0x0801E6FC: lsls r0, r0, #0x18
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Shifting left by 24 keeps only the low byte. The test below therefore
                        // treats 0x100 as zero and 0x1FF as nonzero.
                        ctx.R0 = ctx.R0 << 24;
                        
                        // 0x0801E6FE: cmp r0, #0x0
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 0x0u;
                            uint res = lhs - rhs;
                            ctx.N = (res & 0x80000000u) != 0u;
                            ctx.Z = res == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = (((lhs ^ rhs) & (lhs ^ res)) & 0x80000000u) != 0u;
                        }
                        
                        // 0x0801E700: bne 0x801E706
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            
                            // 0x0801E706: bl sub_801E714
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x801E70Bu;
                            // The cursor routine reported a change, so the display is refreshed
                            // through sub_801E714. R0 from that call is discarded and replaced by
                            // return code 1.
                            Funcs.sub_801E714(ctx);
                            if (IsUnwinding && !TryResumeAt(0x801E70Au)) return;
                            
                            // 0x0801E70A: movs r0, #0x1
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R0 = 0x1u;
                            ctx.N = false;
                            ctx.Z = false;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            
                            // 0x0801E702: movs r0, #0x0
                            ctx.R0 = 0x0u;
                            // The cursor routine reported no change, so 0 is returned without
                            // refreshing the display.
                            ctx.N = false;
                            ctx.Z = true;
                            
                            // 0x0801E704: b 0x801E70C
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        
                        // 0x0801E6DE: movs r0, #0x1
                        ctx.R0 = 0x1u;
                        // Result 2: PlayMenuSoundEffect is called with 1, then return code 2 is
                        // loaded.
                        ctx.N = false;
                        ctx.Z = false;
                        
                        // 0x0801E6E0: bl PlayMenuSoundEffect
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x801E6E5u;
                        Funcs.PlayMenuSoundEffect(ctx);
                        if (IsUnwinding && !TryResumeAt(0x801E6E4u)) return;
                        
                        // 0x0801E6E4: movs r0, #0x2
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x2u;
                        ctx.N = false;
                        ctx.Z = false;
                        
                        // 0x0801E6E6: b 0x801E70C
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                
                // 0x0801E70C: pop {r4}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // The locals r0, r1 and r2 here hold the stack and target addresses and do not
                // alias ctx.R0. The return code in ctx.R0 passes through unchanged.
                uint r0 = ctx.R13;
                ctx.R4 = Memory.Read32(r0, 0x47084708u);
                ctx.R13 = r0 + 4;
                
                // 0x0801E70E: pop {r1}
                uint r1 = ctx.R13;
                ctx.R1 = Memory.Read32(r1, 0x0u);
                ctx.R13 = r1 + 4;
                
                // 0x0801E710: bx r1
                uint r2 = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(r2, (r2 & 1u) != 0u);
                if ((r2 & ~1u) != return_address) {
                    // Same exit rule as CreateHintDisplayScreen. Targets from 0x801E6CE to
                    // 0x801E711 throw JumpError, and other targets go to IndirectJump.
                    if ((r2 & ~1u) is >= 0x801E6CE and <= 0x801E711) throw JumpError("HandleHintDisplayScreenInput", 0x801E710, r2);
                    IndirectJump(ctx, r2);
                }
            }
            
            // Function at 0x801E714
            public static void sub_801E714(RecompContext ctx) {
                // Calls sub_801E76C and then DisplayChosenHint. R0-R3 are passed through exactly
                // as the caller left them, so both callees see whatever the caller put there.
                uint return_address = ctx.R14 & ~1u;
                
                // 0x0801E714: push {lr}
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                // Only LR is pushed. Writing below R13 and then lowering it produces the same
                // stack layout as a pre-decrement.
                Memory.Write32(ctx.R13 - 4, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
                
                // 0x0801E716: bl sub_801E76C
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801E71Bu;
                Funcs.sub_801E76C(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E71Au)) return;
                
                // 0x0801E71A: bl DisplayChosenHint
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // DisplayChosenHint receives whatever registers sub_801E76C left, because nothing
                // is reloaded between the two calls.
                ctx.R14 = 0x801E71Fu;
                Funcs.DisplayChosenHint(ctx);
                if (IsUnwinding && !TryResumeAt(0x801E71Eu)) return;
                
                // 0x0801E71E: pop {r0}
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                uint r0 = ctx.R13;
                // The saved return address is popped into R0. The caller therefore finds its own
                // return address in R0, not any result of DisplayChosenHint.
                ctx.R0 = Memory.Read32(r0, 0x0u);
                ctx.R13 = r0 + 4;
                
                // 0x0801E720: bx r0
                uint r1 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r1, (r1 & 1u) != 0u);
                if ((r1 & ~1u) != return_address) {
                    // Targets from 0x801E716 to 0x801E721 throw JumpError. Any other target that
                    // does not match the return address goes to IndirectJump.
                    if ((r1 & ~1u) is >= 0x801E716 and <= 0x801E721) throw JumpError("sub_801E714", 0x801E720, r1);
                    IndirectJump(ctx, r1);
                }
            }
            
            // Function at 0x801E724
            public static void DestroyHintDisplayScreen(RecompContext ctx) {
                // When the slot at 0x203B268 is nonzero, this method tears the block down in four
                // steps. It copies a template from 0x80DC0E4, 24 bytes before the table Create
                // uses, over the block's window entry. It then shows the windows, frees the block,
                // and zeroes the slot.
                uint return_address = ctx.R14 & ~1u;
                
                // 0x0801E724: push {r4, r5, lr}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R13 -= 12;
                Memory.Write32(ctx.R13, ctx.R4);
                Memory.Write32(ctx.R13 + 4, ctx.R5);
                Memory.Write32(ctx.R13 + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                
                // 0x0801E726: ldr r4, =0x203B268
                ctx.R4 = 0x203B268u;
                
                // 0x0801E728: ldr r2, [r4, #0x0]
                ctx.R2 = Word(ctx.R4, 0xD017D017u);
                
                // 0x0801E72A: cmp r2, #0x0
                {
                    // A zero slot branches straight to the pops. Calling Destroy twice therefore
                    // frees the block only once.
                    uint lhs = ctx.R2;
                    uint rhs = 0x0u;
                    uint res = lhs - rhs;
                    ctx.N = (res & 0x80000000u) != 0u;
                    ctx.Z = res == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = (((lhs ^ rhs) & (lhs ^ res)) & 0x80000000u) != 0u;
                }
                
                // 0x0801E72C: beq 0x801E75E
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // 0x0801E72E: ldr r0, [r2, #0x34]
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 4, 2);
                    // Same entry arithmetic as in Create: base + 0x3C + 24*index, with the index
                    // read from +0x34. If the index is unchanged, this targets the entry Create
                    // filled.
                    ctx.R0 = Word(ctx.R2 + 52, 0x18091809u);
                    
                    // 0x0801E730: lsls r1, r0, #0x1
                    ctx.R1 = ctx.R0 << 1;
                    
                    // 0x0801E732: adds r1, r1, r0
                    ctx.R1 = ctx.R1 + ctx.R0;
                    
                    // 0x0801E734: lsls r1, r1, #0x3
                    ctx.R1 = ctx.R1 << 3;
                    
                    // 0x0801E736: adds r1, r2, r1
                    ctx.R1 = ctx.R2 + ctx.R1;
                    
                    // 0x0801E738: adds r1, #0x3c
                    {
                        // R1 becomes the entry address. Example: with index 1, R1 = base + 24 +
                        // 0x3C = base+0x54.
                        uint lhs = ctx.R1;
                        uint rhs = 60u;
                        uint res = lhs + rhs;
                        ctx.N = (res & 0x80000000u) != 0u;
                        ctx.Z = res == 0u;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                        ctx.R1 = res;
                    }
                    
                    // 0x0801E73A: ldr r0, =0x80DC0E4
                    ctx.R0 = 0x80DC0E4u;
                    
                    // 0x0801E73C: ldm r0!, { r2, r3, r5 }
                    ctx.R2 = Memory.Read32(ctx.R0, 0xC82CC82Cu);
                    // Copies 24 bytes from 0x80DC0E4 into that entry. R5 serves as scratch for the
                    // copy, which is why it was pushed at entry.
                    ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xC82CC82Cu);
                    ctx.R5 = Memory.Read32(ctx.R0 + 8, 0xC82CC82Cu);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                    ctx.R0 += 12;
                    
                    // 0x0801E73E: stm r1!, { r2, r3, r5 }
                    Memory.Write32(ctx.R1, ctx.R2);
                    Memory.Write32(ctx.R1 + 4, ctx.R3);
                    Memory.Write32(ctx.R1 + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 += 12;
                    
                    // 0x0801E740: ldm r0!, { r2, r3, r5 }
                    ctx.R2 = Memory.Read32(ctx.R0, 0xF7E6F7E6u);
                    ctx.R3 = Memory.Read32(ctx.R0 + 4, 0xF7E6F7E6u);
                    ctx.R5 = Memory.Read32(ctx.R0 + 8, 0xF7E6F7E6u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                    ctx.R0 += 12;
                    
                    // 0x0801E742: stm r1!, { r2, r3, r5 }
                    Memory.Write32(ctx.R1, ctx.R2);
                    Memory.Write32(ctx.R1 + 4, ctx.R3);
                    Memory.Write32(ctx.R1 + 8, ctx.R5);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 += 12;
                    
                    // 0x0801E744: bl ResetUnusedInputStruct
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801E749u;
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801E748u)) return;
                    
                    // 0x0801E748: ldr r0, [r4, #0x0]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // The pointer is reloaded after ResetUnusedInputStruct. ShowWindows receives
                    // base+0x3C, 1 and 1, just as in Create.
                    ctx.R0 = Word(ctx.R4, 0x21012101u);
                    
                    // 0x0801E74A: adds r0, #0x3c
                    {
                        uint lhs = ctx.R0;
                        uint rhs = 60u;
                        uint res = lhs + rhs;
                        ctx.C = res < lhs;
                        ctx.V = (((lhs ^ res) & (rhs ^ res)) & 0x80000000u) != 0u;
                        ctx.R0 = res;
                    }
                    
                    // 0x0801E74C: movs r1, #0x1
                    ctx.R1 = 0x1u;
                    
                    // 0x0801E74E: movs r2, #0x1
                    ctx.R2 = 0x1u;
                    ctx.N = false;
                    ctx.Z = false;
                    
                    // 0x0801E750: bl ShowWindows
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801E755u;
                    Funcs.ShowWindows(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801E754u)) return;
                    
                    // 0x0801E754: ldr r0, [r4, #0x0]
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block pointer is reloaded once more and passed to MemoryFree. No field
                    // of the block is read after this point.
                    ctx.R0 = Word(ctx.R4, 0xFE49FE49u);
                    
                    // 0x0801E756: bl MemoryFree
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801E75Bu;
                    Funcs.MemoryFree(ctx);
                    if (IsUnwinding && !TryResumeAt(0x801E75Au)) return;
                    
                    // 0x0801E75A: movs r0, #0x0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Zeroing the slot after the free is what the check at entry relies on to skip
                    // later calls.
                    ctx.R0 = 0x0u;
                    ctx.N = false;
                    ctx.Z = true;
                    
                    // 0x0801E75C: str r0, [r4, #0x0]
                    Memory.Write32(ctx.R4, ctx.R0);
                }
                
                // 0x0801E75E: pop {r4, r5}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // Restores R4 and R5 from the two words pushed at entry. The local r0 holds the
                // stack address, not the register.
                uint r0 = ctx.R13;
                ctx.R4 = Memory.Read32(r0, 0x47004700u);
                ctx.R5 = Memory.Read32(r0 + 4, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(r0, 2);
                ctx.R13 = r0 + 8;
                
                // 0x0801E760: pop {r0}
                uint r1 = ctx.R13;
                // R0 takes the saved return address, so Destroy returns no value in R0.
                ctx.R0 = Memory.Read32(r1, 0xB268B268u);
                ctx.R13 = r1 + 4;
                
                // 0x0801E762: bx r0
                uint r2 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(r2, (r2 & 1u) != 0u);
                if ((r2 & ~1u) != return_address) {
                    // Targets from 0x801E726 to 0x801E76B throw JumpError. Any other target
                    // besides the return address goes to IndirectJump.
                    if ((r2 & ~1u) is >= 0x801E726 and <= 0x801E76B) throw JumpError("DestroyHintDisplayScreen", 0x801E762, r2);
                    IndirectJump(ctx, r2);
                }
            }
        }
    }
}
