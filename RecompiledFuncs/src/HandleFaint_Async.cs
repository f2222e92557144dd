/*
 * Runs a routine that works entirely through a RecompContext of registers R0–R14 and flags N, Z, C
 * and V, with memory accessed through AGBModern.Memory and LibRecomp.Loads and with
 * Scheduler.Cycles advanced block by block. The first argument, an entity pointer, stays in R8 for
 * the whole method. The low halfword of R1, sign-extended, stays in R9 and selects paths. The word
 * at entity+0x70 becomes R7, and most field tests read relative to it. The steps run in order:
 * unlink the entity from stored references; run a chain of checks, prompts and messages;
 * optionally set up exit data and update a record table; clear byte ranges and flags; delete the
 * sprite; and call sub_8045ACC. Every call to another Funcs method sets R14 first and returns
 * early if the runtime is unwinding and cannot resume there. All exits share one epilogue, which
 * compares the popped return address with the LR captured on entry.
 */
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes its inputs in ctx.R0 (entity pointer, copied to R8), ctx.R1 (only the low 16
            /// bits matter, sign-extended into R9) and ctx.R2 (a pointer saved in frame slot
            /// SP+0x74, replaced by the frame address SP when it is zero). Nothing is returned in
            /// C#. Results are written to emulated memory. Control leaves by a normal return, by
            /// throwing JumpError, or through IndirectJump when the popped return address differs
            /// from the entry LR.
            /// </summary>
            public static void HandleFaint_Async(LibRecomp.RecompContext ctx)
            {
                // Captures the caller's return address with the Thumb bit cleared before the
                // prologue touches anything, because the epilogue compares the address it pops
                // against this value to tell a normal return from a redirected one. Example: R14 =
                // 0x1235 gives LR = 0x1234.
                uint LR = ctx.R14 & 0xFFFFFFFE;
                // Charges the entry block's cycles before any work; when the running count reaches
                // Scheduler.NextEvent, pending events are serviced first. The same check appears
                // at the top of each loop, so events are also serviced between iterations.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 3, 5, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                {
                    // Pushes R4–R7 and R14 as five words below SP, lowest register at the lowest
                    // address; the second pop block in the epilogue reads them back in this exact
                    // layout, so the store order and the later read order must match.
                    uint __sp = ctx.R13;
                    uint __addr = __sp - 20u;
                    AGBModern.Memory.Write32(__addr, ctx.R4);
                    AGBModern.Memory.Write32(__addr + 4u, ctx.R5);
                    AGBModern.Memory.Write32(__addr + 8u, ctx.R6);
                    AGBModern.Memory.Write32(__addr + 12u, ctx.R7);
                    AGBModern.Memory.Write32(__addr + 16u, ctx.R14);
                    // Subtracts what CPUTiming.SequentialSaving returns for a five-word run
                    // starting at the block's lowest address, applied once for the whole block
                    // after the writes.
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 5);
                    // SP is lowered only after all five stores, so each store uses the captured
                    // __sp rather than a moving pointer.
                    ctx.R13 = __sp - 20u;
                }
                // High registers R8–R10 are copied into R5–R7 so they can be pushed as a second
                // block; the epilogue pops them into R3–R5 and moves them back, which lets R8–R10
                // serve as long-lived locals in the body.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    // Pushes the copies of R8, R9 and R10 as three words under the first block,
                    // for 32 saved bytes in total.
                    uint __sp = ctx.R13;
                    uint __addr = __sp - 12u;
                    AGBModern.Memory.Write32(__addr, ctx.R5);
                    AGBModern.Memory.Write32(__addr + 4u, ctx.R6);
                    AGBModern.Memory.Write32(__addr + 8u, ctx.R7);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R13 = __sp - 12u;
                }
                // Reserves a 0x84-byte (132-byte) frame. The bottom of it is a buffer whose
                // address may be passed to sub_80457DC, and slots 0x74, 0x78, 0x7C and 0x80 hold
                // pointers reloaded after calls that may overwrite R0–R3.
                ctx.R13 = ctx.R13 - 0x84;
                // R8 keeps the first argument for the whole method; it is passed to several calls,
                // compared against stored pointers to unlink them, and has its first word zeroed
                // near the end.
                ctx.R8 = ctx.R0;
                // Saves the third argument in slot 0x74; it is reloaded after GetTileAtEntitySafe
                // because that call may overwrite R2.
                AGBModern.Memory.Write32(ctx.R13 + 0x74, ctx.R2);
                // Shifting left 16 and then arithmetically right 16 sign-extends the low halfword.
                // Example: R1 = 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF (-1), while
                // 0x0000021F stays 0x21F.
                ctx.R1 = ctx.R1 << 16;
                { uint __res = (uint)((int)ctx.R1 >> 16); ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = (ctx.R1 & 0x8000u) != 0u; ctx.R1 = __res; }
                // R9 keeps this value for the later compares against 540, 542, 546, 0x21F (543)
                // and 500; it is only replaced when the epilogue restores the caller's R9.
                ctx.R9 = ctx.R1;
                // R7 becomes the word at entity+0x70; nearly every later byte and halfword test
                // reads relative to this pointer, so R7 must stay unchanged until the epilogue
                // restores it.
                ctx.R7 = LibRecomp.Loads.Word(ctx.R0 + 0x70, 4170643606u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call follows one pattern: R14 gets a return address with bit 0 set, the
                // callee runs, and if LibRecomp.Recomp.IsUnwinding is set the method returns
                // unless TryResumeAt accepts the matching address with bit 0 cleared (here
                // 134647804 for 134647805).
                ctx.R14 = 134647805u;
                // Called with R0 still holding the entity pointer; its result is moved to R4, and
                // the word at result+0x10 is examined next.
                Funcs.GetTileAtEntitySafe(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647804u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R4 = ctx.R0;
                // Reloads the saved third argument and compares it with zero. The flag blocks in
                // this method follow ARM rules, and only the flags a branch reads matter: Z for
                // equality, N != V for signed less-than, !Z with N == V for signed greater-than, C
                // with !Z for unsigned higher.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 0x74, 3506753796u);
                { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    // When the third argument is zero, SP (the start of the 132-byte frame) is
                    // passed to sub_80457DC and then stored into slot 0x74, so
                    // SetUpDungeonExitData later receives this stack buffer instead of a zero
                    // pointer.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R13;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134647819u;
                    Funcs.sub_80457DC(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647818u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R1 = ctx.R13;
                    AGBModern.Memory.Write32(ctx.R13 + 0x74, ctx.R1);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // If the word at offset 0x10 of the GetTileAtEntitySafe result equals the entity
                // pointer, that word is cleared to zero; any other value is left as it is.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0x10, 3506557185u);
                { uint __lhs = ctx.R0, __rhs = ctx.R8, __res = __lhs - __rhs; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 0u;
                    AGBModern.Memory.Write32(ctx.R4 + 0x10, ctx.R0);
                }
                // DrawMinimapTile receives the signed halfwords at entity+4 (R0) and entity+6
                // (R1); the flags set by loading the immediate 6 are not read before the call.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 3, 0, 2);
                ctx.R2 = ctx.R8;
                ctx.R3 = 4u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 1590779601u);
                { uint __imm = 6u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R3 = __imm; }
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R3, 4181981507u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134647847u;
                Funcs.DrawMinimapTile(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647846u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(10, 3, 2, 0, 0);
                // Sets up values that must outlive the calls in the coming loop. R5 = 0 is the
                // loop index, R6 = R7+0xC8 and R10 = R7+0xB0 are held in registers the code
                // expects to find unchanged afterwards, and entity+0x22, entity+0x20 and R7+0x40
                // go into slots 0x80, 0x7C and 0x78.
                ctx.R5 = 0u;
                ctx.R6 = ctx.R7;
                ctx.R6 = ctx.R6 + 0xC8;
                ctx.R0 = 0xB0;
                ctx.R0 = ctx.R0 + ctx.R7;
                ctx.R10 = ctx.R0;
                ctx.R1 = ctx.R8;
                ctx.R1 = ctx.R1 + 0x22;
                AGBModern.Memory.Write32(ctx.R13 + 0x80, ctx.R1);
                ctx.R2 = ctx.R8;
                ctx.R2 = ctx.R2 + 0x20;
                AGBModern.Memory.Write32(ctx.R13 + 0x7C, ctx.R2);
                ctx.R3 = ctx.R7;
                ctx.R3 = ctx.R3 + 0x40;
                AGBModern.Memory.Write32(ctx.R13 + 0x78, ctx.R3);
                // Walks 20 table slots, with R5 running from 0 to 19. Each slot is the word at
                // (pointer stored at 0x203B418) + 0x135CC + R5*4. Example: R5 = 3 reads
                // base+0x135D8.
                while (true)
                {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 2, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                    // The base pointer is reloaded from 0x203B418 on every pass instead of being
                    // kept in a register, because the call inside the loop may overwrite R0–R3.
                    ctx.R0 = 0x203B418;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1244088871u);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 0x135CC;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 3490566157u);
                    // A zero slot is skipped without calling EntityIsValid.
                    ctx.Z = ctx.R4 == 0u;
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        { uint __lhs = ctx.R4, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134647901u;
                        Funcs.EntityIsValid(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647900u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of EntityIsValid's result counts: shifting left 24
                        // drops the upper bits, so 0x100 tests as false and 0x01 as true.
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                            // For a valid slot, R1 = (word at slot+0x70) + 0x80; if the word at R1
                            // equals the entity pointer it is cleared, removing that reference to
                            // this entity.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 830484864u);
                            ctx.R1 = ctx.R0;
                            ctx.R1 = ctx.R1 + 0x80;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 3506557185u);
                            ctx.Z = (ctx.R0 - ctx.R8) == 0u;
                            if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else
                            {
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R0 = 0u;
                                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R5 is incremented before the compare with 0x13, and the loop ends when R5 -
                    // 19 is positive (signed greater-than). Example: when R5 becomes 19 the loop
                    // runs once more for slot 19; when it becomes 20 it stops, giving 20 passes.
                    ctx.R5 = ctx.R5 + 1;
                    { uint __lhs = ctx.R5, __rhs = 0x13u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    // Cycle cost of the backward branch, charged only when the loop continues.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // If the byte at R7+0xC8 (held in R6) equals 2, the byte at base+0x37FC is
                // cleared; other values leave it untouched.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R6, 3506819333u);
                ctx.Z = (ctx.R0 - 2u) == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 3, 1, 2, 1);
                    ctx.R0 = 0x203B418;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
                    ctx.R3 = 0x37FC;
                    ctx.R0 = ctx.R0 + ctx.R3;
                    ctx.R1 = 0u;
                    AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R1 = ctx.R10;
                // Tests whether the byte at R7+0xB0 is 3 or 4. Subtracting 3 and truncating to 8
                // bits maps 3 to 0 and 4 to 1, and the unsigned higher-than-1 test rejects
                // everything else. Example: byte 2 gives 0xFF, which is higher, so sub_8076CB4 is
                // skipped; byte 4 gives 1, so it runs.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 100664832u);
                ctx.R0 = ctx.R0 - 3u;
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                { uint __lhs = ctx.R0, __rhs = 1u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (ctx.C && !ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                    // For a byte of 3 or 4, the word at R7+0x9C is passed to sub_8076CB4.
                    ctx.R0 = ctx.R7;
                    { uint __lhs = ctx.R0, __rhs = 0x9Cu, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 4262067721u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134647971u;
                    Funcs.sub_8076CB4(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647970u)) return;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // sub_8078084 is called with the entity pointer on every path that reaches this
                // point.
                ctx.R0 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134647977u;
                Funcs.sub_8078084(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134647976u)) return;
                AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 1, 1, 7, 1);
                // Clears the bytes at entity+0x22 and entity+0x20 through the saved frame slots,
                // and the word at 0x203B450, before the byte at R7+0x40 chooses the next branch.
                ctx.R0 = 0u;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R13 + 0x80, 2602539807u);
                AGBModern.Memory.Write8(ctx.R2, (byte)ctx.R0);
                ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 0x7C, 1225738511u);
                AGBModern.Memory.Write8(ctx.R3, (byte)ctx.R0);
                ctx.R1 = 0x203B450;
                AGBModern.Memory.Write32(ctx.R1, ctx.R0);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x78, 675358785u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3508457758u);
                // A byte of 0x41 at R7+0x40, together with a zero byte at base+0x65C, selects an
                // early exit. Byte 1 is stored at base+0x10, a halfword at R7+0xE is cleared, and
                // SubstitutePlaceholderStringTags runs; then control jumps straight to L8,
                // skipping every later clean-up step.
                ctx.Z = (ctx.R0 - 0x41u) == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                    ctx.R3 = 0x203B418;
                    ctx.R2 = LibRecomp.Loads.Word(ctx.R3, 407902288u);
                    ctx.R1 = 0x65C;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 3507998999u);
                    ctx.Z = ctx.R1 == 0u;
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(6, 2, 1, 3, 0);
                        ctx.R0 = 1u;
                        AGBModern.Memory.Write8(ctx.R2 + 0x10, (byte)ctx.R0);
                        // R1 still holds the byte just read from base+0x65C, which is zero on this
                        // path, so this stores halfword 0.
                        AGBModern.Memory.Write16(ctx.R7 + 0xE, (ushort)ctx.R1);
                        // Arguments for SubstitutePlaceholderStringTags: R0 = base+0x5F4, R1 = the
                        // entity pointer, R2 = 0. The flags set by the add and by the zero load
                        // are not read.
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R3, 411048064u);
                        ctx.R2 = 0x5F4;
                        { uint __lhs = ctx.R0, __rhs = ctx.R2, __res = __lhs + __rhs; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                        ctx.R1 = ctx.R8;
                        { uint __imm = 0u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648033u;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648032u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A zero byte at R7+7 skips the wait, the message log, the prompt chain and
                // SetUpDungeonExitData, continuing at L3.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 7, 3506491648u);
                { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async is called with R0 = 0x3C (60) and R1 = 0x49;
                // DisplayMessageLog follows with no arguments set up.
                ctx.R0 = 0x3C;
                { uint __imm = 0x49u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R1 = __imm; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648077u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648076u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648081u;
                Funcs.DisplayMessageLog(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648080u)) return;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                // R5 holds the address 0x203B418 itself through the following calls, so each later
                // access reloads the current base pointer through it.
                ctx.R5 = 0x203B418;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 671098880u);
                // A nonzero byte at base+6 bypasses the whole chain below and goes to the block
                // that sets bytes at base+4, base+6 and base+0x654 to 1 and returns through L8.
                ctx.R0 = AGBModern.Memory.Read8(ctx.R2 + 6, 3512127830u);
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    // Each test in this chain that fails jumps to L0. The failing cases are: a
                    // nonzero byte at base+0x66E; R9 equal to 540, 546 or 542; a nonzero byte at
                    // base+0x3A0D; a negative signed byte at base+0x67B; or a byte equal to 1 at
                    // base+0x678.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R3 = 0x66E;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3512586589u);
                    { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // 0x87 << 2 is 0x21C (540); adding 6 gives 0x222 (546) and subtracting 4 then
                    // gives 0x21E (542), so one register supplies all three constants in turn.
                    ctx.R0 = 0x87;
                    ctx.R0 = ctx.R0 << 2;
                    { uint __lhs = ctx.R9, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 6u;
                    { uint __lhs = ctx.R9, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 - 4u;
                    { uint __lhs = ctx.R9, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R1 = 0x3A0D;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3511603534u);
                    { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
                    // R6 keeps offset 0x67B because the byte there is decremented after the yes/no
                    // prompt. It is read sign-extended, so stored values 0x80 to 0xFF count as
                    // negative and go to L0.
                    ctx.R6 = 0x67B;
                    ctx.R0 = ctx.R2 + ctx.R6;
                    ctx.R1 = 0u;
                    ctx.R1 = (uint)(sbyte)AGBModern.Memory.Read8(ctx.R0 + ctx.R1, 3678985032u);
                    { uint __lhs = ctx.R1, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // R3 still holds 0x66E from earlier, so adding 0xA gives offset 0x678.
                    ctx.R3 = ctx.R3 + 0xA;
                    ctx.R0 = ctx.R2 + ctx.R3;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3494105155u);
                    { uint __lhs = ctx.R0, __rhs = 1u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                    // By this point the signed byte in R1 is zero or positive. A zero shows the
                    // message whose pointer is stored at 0x80FE2D0 and then continues at L0. A
                    // positive value asks the yes/no question using the pointer stored at
                    // 0x80FE268.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint __lhs = ctx.R1, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (ctx.Z || ctx.N != ctx.V) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        // DisplayDungeonYesNoMessage_Async receives R0 = 0, R1 = the word loaded
                        // from 0x80FE268 and R2 = 1. Its result goes to R4, and only the value 1
                        // continues this path; any other value goes to L0.
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FE268;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585u);
                        ctx.R0 = 0u;
                        { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648169u;
                        Funcs.DisplayDungeonYesNoMessage_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648168u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R4 = ctx.R0;
                        { uint __lhs = ctx.R4, __rhs = 1u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                        if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L0; }
                        // After a result of 1, a second message (pointer stored at 0x80FE28C) is
                        // shown. Then R4, expected to still hold 1, is stored as a byte at base+4,
                        // base+6 and base+0x654.
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FE28C;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585u);
                        ctx.R0 = 0u;
                        { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648187u;
                        Funcs.DisplayDungeonMessage_Async(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648186u)) return;
                        AGBModern.Scheduler.Cycles += 6 + LibRecomp.CPUTiming.ROMFetch(1, 3, 4, 6, 2);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1747478568u);
                        AGBModern.Memory.Write8(ctx.R0 + 4, (byte)ctx.R4);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1747478568u);
                        AGBModern.Memory.Write8(ctx.R0 + 6, (byte)ctx.R4);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 406853696u);
                        ctx.R1 = 0x654;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R4);
                        // Decrements the byte at base+0x67B (addressed through R6), so a stored 2
                        // becomes 1. The path then returns through L8 without calling
                        // SetUpDungeonExitData.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 2013820936u);
                        ctx.R1 = ctx.R1 + ctx.R6;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 1879601160u);
                        { uint __lhs = ctx.R0, __rhs = 1u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; ctx.R0 = __res; }
                        AGBModern.Memory.Write8(ctx.R1, (byte)ctx.R0);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L8;
                    }
                    // With a zero byte at base+0x67B, the other message is shown and control joins
                    // L0, unlike the yes path, which returns.
                    AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FE2D0;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 570499585u);
                    ctx.R0 = 0u;
                    { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134648257u;
                    Funcs.DisplayDungeonMessage_Async(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648256u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                // Reached when the byte at base+6 is nonzero. R2 still holds the base pointer, and
                // bytes at base+4, base+6 and base+0x654 are set to 1 before returning through L8,
                // skipping exit setup and everything after it.
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 3, 2, 4, 0);
                ctx.R1 = 1u;
                AGBModern.Memory.Write8(ctx.R2 + 4, (byte)ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 1747478568u);
                AGBModern.Memory.Write8(ctx.R0 + 6, (byte)ctx.R1);
                ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 411048064u);
                ctx.R2 = 0x654;
                { uint __lhs = ctx.R0, __rhs = ctx.R2, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            // L0 collects every path where the prompt chain did not apply or was declined.
            // SetUpDungeonExitData gets R0 = R9, R1 = the pointer in slot 0x74 (the caller's third
            // argument or the stack buffer) and R2 = the entity pointer.
            L0: ;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R9;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x74, 4028297242u);
                ctx.R2 = ctx.R8;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648299u;
                Funcs.SetUpDungeonExitData(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648298u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // Only when R9 equals 0x21F (543) does the code search the four slots at
                // base+0x1357C + R5*4 for a valid entry whose +0x70 pointer has byte 0x41 at
                // offset 0x40.
                ctx.R0 = 0x21F;
                ctx.Z = (ctx.R9 - ctx.R0) == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    // R6 and R5 start at zero, and entry goes straight to the bound check at L2,
                    // so R5 = 0 is tested before the first slot is read.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = 0u;
                    ctx.R5 = 0u;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L2;
                // L1 advances to the next slot; L2 leaves the loop once R5 exceeds 3 (signed
                // greater-than), so indices 0 through 3 are examined.
                L1: ;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                    ctx.R5 = ctx.R5 + 1;
                L2: ;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint __lhs = ctx.R5, __rhs = 3u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (!ctx.Z && ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                        ctx.R0 = 0x203B418;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 1261390639u);
                        ctx.R1 = ctx.R5 << 2;
                        ctx.R3 = 0x1357C;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // Each slot value is passed to EntityIsValid as it stands; the add of zero
                        // only copies it into R0.
                        ctx.R4 = LibRecomp.Loads.Word(ctx.R0, 4158388187u);
                        { uint __lhs = ctx.R4, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648343u;
                        Funcs.EntityIsValid(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648342u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // R6 is overwritten with the +0x70 pointer of each valid slot before its
                        // byte is tested. So when the loop runs out, R6 holds the pointer of the
                        // last valid slot examined, and it stays zero only if no slot was valid.
                        ctx.R6 = LibRecomp.Loads.Word(ctx.R4 + 0x70, 809513024u);
                        ctx.R0 = ctx.R6;
                        ctx.R0 = ctx.R0 + 0x40;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3521761769u);
                        ctx.Z = (ctx.R0 - 0x41u) == 0u;
                        if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L1; }
                    }
                    // A nonzero R6 runs the record update below; a zero R6 goes on to L3.
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R6 == 0u;
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 2, 3);
                        // Locates a record in the table whose pointer is stored at 0x203B45C, at
                        // offset (byte at R6+0xA) * 100 + 0x8DF8. Example: byte 2 gives 200 +
                        // 0x8DF8 = 0x8EC0. R4 keeps this record address across the calls that
                        // follow.
                        ctx.R5 = 0x203B45C;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R6 + 0xA, 1128350529u);
                        ctx.R1 = 0x64;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R2 = 0x8DF8;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R2 = LibRecomp.Loads.Word(ctx.R5, 472980529u);
                        ctx.R4 = ctx.R2 + ctx.R1;
                        { uint __lhs = ctx.R6, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R1 = __res; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648387u;
                        Funcs.sub_806C264(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648386u)) return;
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                        { uint __imm = 0xAu; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R3 = __imm; }
                        // The signed halfword at R4+0xA goes to sub_806A58C. A zero low byte in
                        // its result skips the level-reset, recruit and training-maze steps, but
                        // not the final clearing of the record's first halfword.
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 4188141985u);
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648395u;
                        Funcs.sub_806A58C(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648394u)) return;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 2, 3, 2, 2);
                            ctx.R0 = 0x203B418;
                            // IsLevelResetDungeon receives the byte at base+0x644; only a zero
                            // low-byte result calls DungeonMonToRecruitedPokemon with R0 = the
                            // signed halfword at R4+0xA and R1 = R4.
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 406853696u);
                            ctx.R1 = 0x644;
                            { uint __lhs = ctx.R0, __rhs = ctx.R1, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4283694931u);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134648415u;
                            Funcs.IsLevelResetDungeon(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648414u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                            if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                ctx.R2 = 0xA;
                                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4028952612u);
                                { uint __lhs = ctx.R4, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R1 = __res; }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134648431u;
                                Funcs.DungeonMonToRecruitedPokemon(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648430u)) return;
                            }
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134648435u;
                            // When IsMakuhitaTrainingMaze returns a zero low byte, R2 (that zero)
                            // is written as a byte at table + index*0x58 + 0x28. Here index is the
                            // signed halfword at R4+0xA and table is the word at 0x203B45C.
                            // Example: index 3 gives 264 + 0x28 = 0x130 past the table start.
                            Funcs.IsMakuhitaTrainingMaze(ctx);
                            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648434u)) return;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R2 = ctx.R0 >> 24;
                            ctx.Z = ctx.R2 == 0u;
                            if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else
                            {
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                                ctx.R3 = 0xA;
                                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 1128809288u);
                                ctx.R0 = 0x58;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
                                ctx.R0 = ctx.R1 * ctx.R0;
                                ctx.R1 = LibRecomp.Loads.Word(ctx.R5, 807940136u);
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R0 = ctx.R0 + 0x28;
                                AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                            }
                        }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Clears the first halfword of the located record whenever R6 was nonzero,
                        // regardless of the results of the checks above.
                        ctx.R0 = 0u;
                        AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
                    }
                }
            // Both branches of this byte test at R7+6 compute the same addresses: R0 = R7+0x168
            // and R10 = R7+0x98. They differ only in the byte base, 0x202EE76 when the byte is
            // nonzero and 0x202EE70 when it is zero. The R10 set here is read at L7.
            L3: ;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 6, 3492007971u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    ctx.R5 = 0u;
                    ctx.R1 = 0xB4;
                    // 0xB4 << 1 = 0x168. The number of bytes to clear is read from R7+0x168, and
                    // the start index from R7+0x167, reached as R1 - 1.
                    ctx.R1 = ctx.R1 << 1;
                    ctx.R0 = ctx.R7 + ctx.R1;
                    ctx.R2 = 0x98;
                    ctx.R2 = ctx.R2 + ctx.R7;
                    ctx.R10 = ctx.R2;
                    ctx.R3 = AGBModern.Memory.Read8(ctx.R0, 3660634672u);
                    { uint __lhs = ctx.R5, __rhs = ctx.R3, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    // A count of zero (0 >= count, signed) skips the clearing loop. Since the
                    // count is read as an unsigned byte, any count from 1 to 255 enters it.
                    if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L4; }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R4 = 0x202EE76;
                    ctx.R1 = ctx.R1 - 1u;
                    ctx.R2 = ctx.R7 + ctx.R1;
                    ctx.R3 = 0u;
                    ctx.R1 = ctx.R0;
                    // Clears count consecutive bytes starting at base + start index, and re-reads
                    // both the start byte and the count from R7 on every pass. Example: start 5,
                    // count 3 and base 0x202EE70 zero 0x202EE75, 0x202EE76 and 0x202EE77.
                    while (true)
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 419436800u);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R3);
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3690454007u);
                        { uint __lhs = ctx.R5, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                        // Stops once R5 is at least the count (signed greater-or-equal).
                        if (ctx.N == ctx.V) break;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                // Same address setup as the nonzero branch; only the base loaded into R4 inside
                // differs.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                ctx.R5 = 0u;
                ctx.R1 = 0xB4;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R7 + ctx.R1;
                ctx.R2 = 0x98;
                ctx.R2 = ctx.R2 + ctx.R7;
                ctx.R10 = ctx.R2;
                ctx.R3 = AGBModern.Memory.Read8(ctx.R0, 3658275340u);
                { uint __lhs = ctx.R5, __rhs = ctx.R3, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (ctx.N == ctx.V) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R4 = 0x202EE70;
                    ctx.R1 = ctx.R1 - 1u;
                    ctx.R2 = ctx.R7 + ctx.R1;
                    ctx.R3 = 0u;
                    ctx.R1 = ctx.R0;
                    // Same clearing loop as the one above, with base 0x202EE70.
                    while (true)
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 3, 0, 2);
                        if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R2, 419436800u);
                        ctx.R0 = ctx.R0 + ctx.R5;
                        ctx.R0 = ctx.R0 + ctx.R4;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R3);
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3690454007u);
                        { uint __lhs = ctx.R5, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                        if (ctx.N == ctx.V) break;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            // The byte at R7+0x40 selects a value for base+0x10: 0x4A stores 2 and 0x47 stores 3,
            // each followed by SubstitutePlaceholderStringTags with base+0x5F4, the entity and 0.
            // Any other byte leaves base+0x10 alone and skips the call.
            L4: ;
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 0x78, 675948618u);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R1, 3507671314u);
                ctx.Z = (ctx.R0 - 0x4Au) == 0u;
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 3, 2, 3, 1);
                    ctx.R2 = 0x203B418;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 1946711048u);
                    ctx.R0 = 2u;
                    AGBModern.Memory.Write8(ctx.R1 + 0x10, (byte)ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 411048064u);
                    ctx.R2 = 0x5F4;
                    { uint __lhs = ctx.R0, __rhs = ctx.R2, __res = __lhs + __rhs; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                    ctx.R1 = ctx.R8;
                    { uint __imm = 0u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134648617u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648616u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint __lhs = ctx.R0, __rhs = 0x47u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(6, 3, 2, 3, 1);
                    ctx.R2 = 0x203B418;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R2, 1946711048u);
                    ctx.R0 = 3u;
                    AGBModern.Memory.Write8(ctx.R1 + 0x10, (byte)ctx.R0);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 415242432u);
                    ctx.R3 = 0x5F4;
                    { uint __lhs = ctx.R0, __rhs = ctx.R3, __res = __lhs + __rhs; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                    ctx.R1 = ctx.R8;
                    { uint __imm = 0u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134648659u;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648658u)) return;
                }
            L5: ;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648663u;
                // The boss-faint block runs only if GetLeader returns nonzero, R9 is not 540, the
                // byte at R7+7 is zero and the byte at base+0x10 is zero. Failing any of these
                // skips to the byte test at R7+6.
                Funcs.GetLeader(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648662u)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = 0x87;
                    ctx.R0 = ctx.R0 << 2;
                    ctx.Z = (ctx.R9 - ctx.R0) == 0u;
                    if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 7, 3509506350u);
                        ctx.Z = ctx.R0 == 0u;
                        if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                        else
                        {
                            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                            ctx.R4 = 0x203B418;
                            ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 671098880u);
                            ctx.R0 = AGBModern.Memory.Read8(ctx.R0 + 0x10, 3509178665u);
                            ctx.Z = ctx.R0 == 0u;
                            if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                            else
                            {
                                // HandleBossFaint_Async receives R0 = the entity, R1 = the byte at
                                // R7+0xA4, and R2 = 1 only when R9 equals 0xFA << 1 (500),
                                // otherwise 0.
                                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                                ctx.R0 = ctx.R7;
                                ctx.R0 = ctx.R0 + 0xA4;
                                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 553263354u);
                                ctx.R2 = 0u;
                                ctx.R0 = 0xFA;
                                ctx.R0 = ctx.R0 << 1;
                                { uint __lhs = ctx.R9, __rhs = ctx.R0, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R2 = __imm; }
                                }
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R8;
                                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134648715u;
                                Funcs.HandleBossFaint_Async(ctx);
                                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648714u)) return;
                                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                                // Adding 0xFFFFFE5F and keeping 16 bits computes (halfword at
                                // R7+4) - 417, and the unsigned higher-than-2 test keeps only 417,
                                // 418 and 419. Example: 419 gives 2 and continues, while 420 gives
                                // 3 and 416 gives 0xFFFF, and both of those skip.
                                ctx.R1 = 0xFFFFFE5F;
                                ctx.R0 = ctx.R1;
                                ctx.R2 = LibRecomp.Loads.Halfword(ctx.R7 + 4, 67109888u);
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = ctx.R0 << 16;
                                ctx.R0 = ctx.R0 >> 16;
                                { uint __lhs = ctx.R0, __rhs = 2u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                                if (ctx.C && !ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                else
                                {
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 134648735u;
                                    // After a zero low byte from IsFloorwideFixedRoom, a zero byte
                                    // at R7+6 jumps directly to L6. A nonzero byte stores 1 at
                                    // base+0x37FE and shows the loggable message whose pointer is
                                    // stored at 0x80FA580 for the entity. Then sub_803E178 and
                                    // UpdateTrapsVisibility run.
                                    Funcs.IsFloorwideFixedRoom(ctx);
                                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648734u)) return;
                                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.Z = ctx.R0 == 0u;
                                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                                    else
                                    {
                                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                        ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 6, 3490762768u);
                                        ctx.Z = ctx.R0 == 0u;
                                        if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L6; }
                                        AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 3, 2, 3, 1);
                                        ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 415242432u);
                                        ctx.R3 = 0x37FE;
                                        { uint __lhs = ctx.R0, __rhs = ctx.R3, __res = __lhs + __rhs; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                                        { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R1 = __imm; }
                                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R1);
                                        ctx.R0 = 0x80FA580;
                                        ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 4159240168u);
                                        ctx.R0 = ctx.R8;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134648767u;
                                        Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648766u)) return;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134648771u;
                                        Funcs.sub_803E178(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648770u)) return;
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 134648775u;
                                        Funcs.UpdateTrapsVisibility(ctx);
                                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648774u)) return;
                                    }
                                }
                            }
                        }
                    }
                }
                // Re-reads the byte at R7+6: nonzero jumps to L7 and skips the record update,
                // while zero falls into L6. The path that just called UpdateTrapsVisibility found
                // this byte nonzero, so it reaches L7 unless those calls changed the byte.
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 6, 3511472460u);
                { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); goto L7; }
            // Repeats the record lookup of the 0x21F path, keyed on R7: R4 = (table at 0x203B45C)
            // + (byte at R7+0xA) * 100 + 0x8DF8, and sub_806C264 gets that byte and R1 = R7.
            L6: ;
                AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 2, 3);
                ctx.R6 = 0x203B45C;
                ctx.R0 = AGBModern.Memory.Read8(ctx.R7 + 0xA, 1128350529u);
                ctx.R1 = 0x64;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R1);
                ctx.R1 = ctx.R0 * ctx.R1;
                ctx.R2 = 0x8DF8;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R2 = LibRecomp.Loads.Word(ctx.R6, 473504825u);
                ctx.R4 = ctx.R2 + ctx.R1;
                { uint __lhs = ctx.R7, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R1 = __res; }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648803u;
                Funcs.sub_806C264(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648802u)) return;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                { uint __imm = 0xAu; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R3 = __imm; }
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 4174510289u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648811u;
                Funcs.sub_806A58C(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648810u)) return;
                // A zero low byte from sub_806A58C skips everything up to the clearing of the
                // record's first halfword.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                if (ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                else
                {
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(2, 2, 3, 2, 2);
                    // R5 now holds the address 0x203B418 for the reads below, including the
                    // base+0x65C test.
                    ctx.R5 = 0x203B418;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 406853696u);
                    ctx.R1 = 0x644;
                    { uint __lhs = ctx.R0, __rhs = ctx.R1, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R0 = __res; }
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 4270063235u);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134648831u;
                    Funcs.IsLevelResetDungeon(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648830u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    { uint __lhs = ctx.R0, __rhs = 0u, __res = __lhs - __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        // Same pair as before: DungeonMonToRecruitedPokemon runs only when
                        // IsLevelResetDungeon returned a zero low byte, and the training-maze byte
                        // at table + index*0x58 + 0x28 is cleared only when IsMakuhitaTrainingMaze
                        // returned zero.
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        ctx.R2 = 0xA;
                        ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R2, 4028952612u);
                        { uint __lhs = ctx.R4, __rhs = 0u, __res = __lhs + __rhs; ctx.N = (int)__res < 0; ctx.Z = __res == 0u; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R1 = __res; }
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134648847u;
                        Funcs.DungeonMonToRecruitedPokemon(ctx);
                        if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648846u)) return;
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134648851u;
                    Funcs.IsMakuhitaTrainingMaze(ctx);
                    if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648850u)) return;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R2 = ctx.R0 >> 24;
                    ctx.Z = ctx.R2 == 0u;
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                        ctx.R3 = 0xA;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R3, 1128809288u);
                        ctx.R0 = 0x58;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R0);
                        ctx.R0 = ctx.R1 * ctx.R0;
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R6, 807940136u);
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R0 = ctx.R0 + 0x28;
                        AGBModern.Memory.Write8(ctx.R0, (byte)ctx.R2);
                    }
                    // Computes R1 = 1 when the byte at R7+7 is nonzero and 0 when it is zero: (0 -
                    // x) | x has its top bit set for any nonzero x, and shifting right 31 keeps
                    // only that bit. Example: x = 5 gives 0xFFFFFFFB | 5 = 0xFFFFFFFF, so R1 = 1.
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 1, 3);
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R7 + 7, 1124614920u);
                    ctx.R0 = 0u - ctx.R1;
                    ctx.R0 = ctx.R0 | ctx.R1;
                    ctx.R1 = ctx.R0 >> 31;
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R5, 411048064u);
                    ctx.R2 = 0x65C;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506753796u);
                    ctx.Z = ctx.R0 == 0u;
                    // R1 is also forced to 1 when the byte at base+0x65C is zero and the byte at
                    // R7+0x40 is 0x41.
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                        ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 0x78, 675358785u);
                        ctx.R0 = AGBModern.Memory.Read8(ctx.R3, 3506491648u);
                        ctx.Z = (ctx.R0 - 0x41u) == 0u;
                        if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                        else
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R1 = 1u;
                        }
                    }
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    { uint __lhs = ctx.R1, __rhs = 0u, __res = __lhs - __rhs; ctx.Z = __res == 0u; ctx.C = __lhs >= __rhs; ctx.V = (int)((__lhs ^ __rhs) & (__lhs ^ __res)) < 0; }
                    // When R1 is still 0, bit 1 is cleared in the halfword at table + index*0x58,
                    // with index the signed halfword at R4+0xA. Example: 0x0007 becomes 0x0005,
                    // and a halfword without bit 1 is written back unchanged.
                    if (!ctx.Z) { AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0); }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 5 + LibRecomp.CPUTiming.ROMFetch(3, 3, 3, 3, 3);
                        ctx.R0 = 0xA;
                        ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R4 + ctx.R0, 1128350529u);
                        ctx.R0 = 0x58;
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = 0x203B45C;
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 2282391562u);
                        { uint __lhs = ctx.R1, __rhs = ctx.R0, __res = __lhs + __rhs; ctx.C = __res < __lhs; ctx.V = (int)((__lhs ^ __res) & (__rhs ^ __res)) < 0; ctx.R1 = __res; }
                        ctx.R2 = LibRecomp.Loads.Halfword(ctx.R1, 1074806800u);
                        ctx.R0 = 0xFFFD;
                        ctx.R0 = ctx.R0 & ctx.R2;
                        AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
                    }
                }
                // On the L6 path the record's first halfword is cleared whether or not sub_806A58C
                // returned nonzero.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                { uint __imm = 0u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R0 = __imm; }
                AGBModern.Memory.Write16(ctx.R4, (ushort)ctx.R0);
            // Every path that did not return early arrives here. The word at R10 (R7+0x98, set at
            // L3) goes to DeletePokemonDungeonSprite. Then the word at 0x203B450 is cleared, byte
            // 1 is stored at base+0xC, and the entity's first word is cleared before sub_8045ACC
            // runs.
            L7: ;
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                ctx.R1 = ctx.R10;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 4200856163u);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134648943u;
                Funcs.DeletePokemonDungeonSprite(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648942u)) return;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(2, 5, 5, 2, 1);
                ctx.R0 = 0x203B450;
                ctx.R2 = 0u;
                AGBModern.Memory.Write32(ctx.R0, ctx.R2);
                ctx.R0 = 0x203B418;
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 1929933576u);
                { uint __imm = 1u; ctx.N = (int)__imm < 0; ctx.Z = __imm == 0u; ctx.R0 = __imm; }
                AGBModern.Memory.Write8(ctx.R1 + 0xC, (byte)ctx.R0);
                ctx.R3 = ctx.R8;
                AGBModern.Memory.Write32(ctx.R3, ctx.R2);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // sub_8045ACC is entered with R0 = 1, R1 = the base pointer, R2 = 0 and R3 = the
                // entity pointer left over from the stores above.
                ctx.R14 = 134648965u;
                Funcs.sub_8045ACC(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134648964u)) return;
            // Shared epilogue for every exit: the 0x84-byte frame is released first, so SP points
            // back at the three saved high-register words.
            L8: ;
                AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                ctx.R13 = ctx.R13 + 0x84;
                {
                    uint __addr = ctx.R13;
                    // Pops the saved R8, R9 and R10 into R3–R5 and then copies them back up, the
                    // reverse of the second push, so these three must be read before the R4–R7
                    // block.
                    ctx.R3 = AGBModern.Memory.Read32(__addr, 1184974497u);
                    ctx.R4 = AGBModern.Memory.Read32(__addr + 4u, 1184974497u);
                    ctx.R5 = AGBModern.Memory.Read32(__addr + 8u, 1184974497u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R13 = __addr + 12u;
                }
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                {
                    uint __addr = ctx.R13;
                    // Restores R4–R7 from the first pushed block, above the high-register words.
                    ctx.R4 = AGBModern.Memory.Read32(__addr, 1191200512u);
                    ctx.R5 = AGBModern.Memory.Read32(__addr + 4u, 1191200512u);
                    ctx.R6 = AGBModern.Memory.Read32(__addr + 8u, 1191200512u);
                    ctx.R7 = AGBModern.Memory.Read32(__addr + 12u, 1191200512u);
                    AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(__addr, 4);
                    ctx.R13 = __addr + 16u;
                }
                {
                    uint __addr = ctx.R13;
                    // The saved R14 is popped into R0, so R0 holds the return address when the
                    // method ends.
                    ctx.R0 = AGBModern.Memory.Read32(__addr, 3021517848u);
                    ctx.R13 = __addr + 4u;
                }
                uint target = ctx.R0;
                // Charges branch cycles for the target, passing whether bit 0 (Thumb state) is
                // set.
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A target equal to the entry LR is a normal return and simply ends the method.
                // Otherwise, a target inside the 1246-byte span starting at 134647778, which holds
                // this method's resume addresses such as 134647804, throws JumpError. Any other
                // target is handed to IndirectJump.
                if ((target & 0xFFFFFFFE) != LR)
                {
                    if ((target & 0xFFFFFFFE) - 134647778u < 1246u)
                    {
                        throw LibRecomp.Recomp.JumpError(nameof(HandleFaint_Async), 134648978u, target);
                    }
                    LibRecomp.Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
