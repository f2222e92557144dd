/*
 * Runs a group of textbox routines on emulated CPU state. Each method reads its arguments from ctx
 * registers, adds cycle costs to the shared Cycles counter and runs HandleEvents once Cycles
 * reaches NextEvent. The word at guest address 0x3001B64 holds a pointer to a heap block shared by
 * these routines. TextboxInit allocates the block and stores the pointer there, TextboxResetAll,
 * SetTextboxType and SetAutoPressTextboxFrames write fields through it, and TextboxFree releases
 * it and zeroes the slot. The halfwords at 0x20399DC and 0x20399DE are a second shared area: init
 * and reset clear them, and the three small accessors set, clear or read bits of the first one.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Allocates the shared block, fills its known fields with 0 or 0xFFFFFFFF, resets
            /// dialogue and textbox state through the helpers and marks the halfword at block+0x5A4
            /// with 0xFFFF; R4-R6 are saved on the guest stack and restored before returning.
            /// </summary>
            public static void TextboxInit(RecompContext ctx)
            {
                // The caller's return address with bit 0 cleared; the epilogue compares the popped
                // address against it to choose between a plain C# return and an indirect jump.
                uint returnAddress = ctx.R14 & ~1u;
                // The entry fetch cost is charged before the event check, so any event that falls
                // due on entry is handled before the body runs.
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Saves R4, R5, R6 and LR upward from SP-16, with R4 at the lowest address, so
                    // the pops at the end read them back in the same order.
                    uint _lr = ctx.R14;
                    uint _sp_base = ctx.R13;
                    uint _sp = _sp_base - 16;
                    Write32(_sp, ctx.R4);
                    Write32(_sp + 4, ctx.R5);
                    Write32(_sp + 8, ctx.R6);
                    Write32(_sp + 12, _lr);
                    Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                    // SP moves down only after all four stores, so each store uses the pre-push
                    // base.
                    ctx.R13 = _sp_base - 16;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is given the odd form of the address after the call, and TryResumeAt below
                // is given the even form; every call site in this file uses this same pairing.
                ctx.R14 = 0x809A567u;
                Funcs.ResetDialogueBox(ctx);
                // If an unwind is in progress and this call site is not where it resumes, the
                // method returns at once so the unwind passes on to its own caller.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A566)) return;
                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R6 = 0x3001B64u;
                // Size argument: 0xB5 << 3 = 0x5A8 (1448 bytes); the carry is bit 29 of 0xB5,
                // which is 0.
                ctx.R0 = 0xB5u;
                {
                    uint _val = ctx.R0;
                    uint _shift = 3u;
                    uint _result = _val << (int)_shift;
                    ctx.C = ((_val << (int)(_shift - 1)) & 0x80000000) != 0;
                    ctx.R0 = _result;
                }
                {
                    // Second MemoryAlloc argument is 6; N and Z follow the constant, so both come
                    // out false.
                    uint _val = 6u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R1 = _val;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A573u;
                // MemoryAlloc returns the new block address in R0, and the code below uses it as
                // the block pointer.
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A572)) return;
                Cycles += 2 + CPUTiming.ROMFetch(6, 5, 3, 5, 0);
                // Publishes the block pointer in the slot at 0x3001B64 (held in R6) before any
                // field is written.
                Write32(ctx.R6, ctx.R0);
                ctx.R4 = 0x0;
                // R4 stays 0 through the calls below and supplies every zero store that follows.
                Write32(ctx.R0, ctx.R4);
                ctx.R5 = 0x1;
                {
                    // Negation 0 - 1 gives R5 = 0xFFFFFFFF; C is false because 0 >= 1 fails, and V
                    // is false.
                    uint _result = 0u - ctx.R5;
                    ctx.C = 0u >= ctx.R5;
                    ctx.V = (int)((0u ^ ctx.R5) & (0u ^ _result)) < 0;
                    ctx.R5 = _result;
                }
                // Block words at +4 and +8 both start at 0xFFFFFFFF; TextboxResetAll writes the
                // same values and SetAutoPressTextboxFrames overwrites both.
                Write32(ctx.R0 + 4, ctx.R5);
                Write32(ctx.R0 + 8, ctx.R5);
                ctx.R0 = 0x20399DCu;
                // Both shared halfwords start at 0, so the bit operations in sub_809A6E4 and
                // sub_809A6F8 begin from an empty mask.
                Write16(ctx.R0, (ushort)ctx.R4);
                ctx.R0 = 0x20399DEu;
                Write16(ctx.R0, (ushort)ctx.R4);
                // Arguments for sub_80095CC: R0 = 0, R1 = 20.
                ctx.R0 = 0x0;
                {
                    uint _val = 20u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R1 = _val;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A591u;
                Funcs.sub_80095CC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A590)) return;
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows gets R0 = 0, R1 = 1, R2 = 1, the same arguments SetTextboxType
                // passes.
                ctx.R0 = 0x0;
                ctx.R1 = 0x1;
                {
                    uint _val = 1u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R2 = _val;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A59Bu;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A59A)) return;
                Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Arguments for sub_8009408: R0 = 0, R1 = 20.
                ctx.R0 = 0x0;
                {
                    uint _val = 20u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R1 = _val;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A5A3u;
                Funcs.sub_8009408(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A5A2)) return;
                // Two fetch charges with nothing between them count only cycles; ResetTextbox
                // takes no argument set here.
                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A5A7u;
                Funcs.ResetTextbox(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A5A6)) return;
                Cycles += 3 + CPUTiming.ROMFetch(9, 11, 11, 2, 1);
                // R0 was used for call arguments, so the block pointer is loaded again through R6,
                // which the calls leave holding 0x3001B64.
                ctx.R0 = Loads.Word(ctx.R6, 0x18811881u);
                // R2 steps from 0x414 by 4 per store, so block words at 0x414, 0x418, 0x41C,
                // 0x420, 0x424, 0x428 and 0x42C get 0 from R4.
                ctx.R2 = 0x414u;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                Write32(ctx.R1, ctx.R4);
                ctx.R2 = ctx.R2 + 0x4;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.R1 = _result;
                }
                // At offset 0x430 the stored value is R5 = 0xFFFFFFFF, not 0.
                Write32(ctx.R1, ctx.R5);
                // R0 itself moves to block+0x434 with full flags, and that word is also set to
                // 0xFFFFFFFF.
                ctx.R1 = 0x434u;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R1;
                    uint _result = _val1 + _val2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _val1;
                    ctx.V = (int)((_val1 ^ _result) & (_val2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                Write32(ctx.R0, ctx.R5);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A5E3u;
                Funcs.ResetAllTextboxPortraits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A5E2)) return;
                Cycles += 5 + CPUTiming.ROMFetch(2, 2, 2, 4, 2);
                // Pointer reloaded after the call; the halfword at block+0x5A4 covers bytes
                // 0x5A4-0x5A5, inside the 0x5A8-byte allocation.
                ctx.R0 = Loads.Word(ctx.R6, 0x18801880u);
                ctx.R2 = 0x5A4u;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R2;
                    uint _result = _val1 + _val2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _val1;
                    ctx.V = (int)((_val1 ^ _result) & (_val2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = 0xFFFFu;
                Write16(ctx.R0, (ushort)ctx.R1);
                {
                    // Restores R4, R5 and R6 from the three lowest stack words and moves SP up by
                    // 12.
                    uint _val = ctx.R13;
                    uint _rd = _val;
                    ctx.R4 = Read32(_rd, 1191200512u);
                    ctx.R5 = Read32(_rd + 4, 1191200512u);
                    ctx.R6 = Read32(_rd + 8, 1191200512u);
                    Cycles -= CPUTiming.SequentialSaving(_rd, 3);
                    ctx.R13 = _val + 12;
                }
                {
                    // The saved LR is popped into R0, which brings SP back to its value on entry.
                    uint _addr = ctx.R13;
                    ctx.R0 = Read32(_addr, 0u);
                    ctx.R13 = _addr + 4;
                }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A popped address equal to the entry return address means a normal return, and
                // the method just ends.
                if ((ctx.R0 & ~1u) != returnAddress)
                {
                    // A target inside this method's own address range cannot be reached by an
                    // indirect jump here, so it throws; any other target goes through
                    // IndirectJump.
                    if ((ctx.R0 & 0xFFFFFFFE) >= 0x0809A562 && (ctx.R0 & 0xFFFFFFFE) <= 0x0809A60F)
                        throw Recomp.JumpError("TextboxInit", 0x0809A5F0, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Resets all textboxes, frees the shared block and then zeroes the pointer slot,
            /// saving and restoring only R4 and LR.
            /// </summary>
            public static void TextboxFree(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    uint _lr = ctx.R14;
                    uint _sp_base = ctx.R13;
                    uint _sp = _sp_base - 8;
                    Write32(_sp, ctx.R4);
                    Write32(_sp + 4, _lr);
                    Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _sp_base - 8;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A617u;
                // TextboxResetAll reads the pointer slot and writes through it, so it runs before
                // the block is freed.
                Funcs.TextboxResetAll(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A616)) return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // R4 holds the slot address across MemoryFree because R4 is preserved through this
                // routine's push and pop.
                ctx.R4 = 0x3001B64u;
                // The block pointer goes to MemoryFree as its R0 argument.
                ctx.R0 = Loads.Word(ctx.R4, 0xFEE7FEE7u);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A61Fu;
                Funcs.MemoryFree(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A61E)) return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                {
                    // After freeing, the slot is set to 0, so a later load of 0x3001B64 reads 0
                    // and not the old address.
                    uint _val = 0u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R0 = _val;
                }
                Write32(ctx.R4, ctx.R0);
                {
                    // Pops R4, then the saved LR into R0 for the return check below.
                    uint _val = ctx.R13;
                    uint _rd = _val;
                    ctx.R4 = Read32(_rd, 1191200512u);
                    ctx.R13 = _val + 4;
                }
                {
                    uint _addr = ctx.R13;
                    ctx.R0 = Read32(_addr, 459545444u);
                    ctx.R13 = _addr + 4;
                }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) != returnAddress)
                {
                    if ((ctx.R0 & 0xFFFFFFFE) >= 0x0809A612 && (ctx.R0 & 0xFFFFFFFE) <= 0x0809A62B)
                        throw Recomp.JumpError("TextboxFree", 0x0809A626, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Writes the same start values as TextboxInit to the first three block words and both
            /// shared halfwords, resets portraits 0 through 9 one by one, zeroes block+0x414 and
            /// finally calls SetTextboxType(0, 1).
            /// </summary>
            public static void TextboxResetAll(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                // Fetch cycles for the whole straight-line prologue and setup are charged
                // together, before the event check.
                Cycles += 4 + CPUTiming.ROMFetch(4, 6, 3, 7, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    uint _lr = ctx.R14;
                    uint _sp_base = ctx.R13;
                    uint _sp = _sp_base - 8;
                    Write32(_sp, ctx.R4);
                    Write32(_sp + 4, _lr);
                    Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _sp_base - 8;
                }
                ctx.R0 = 0x3001B64u;
                // Writes go through the pointer currently in the slot; they land on the allocated
                // block only if TextboxInit has run and TextboxFree has not.
                ctx.R0 = Loads.Word(ctx.R0, 0x60026002u);
                ctx.R2 = 0x0;
                Write32(ctx.R0, ctx.R2);
                ctx.R1 = 0x1;
                {
                    // R1 = 0 - 1 = 0xFFFFFFFF for the +4 and +8 words; here only V is recomputed.
                    uint _result = 0u - ctx.R1;
                    ctx.V = (int)((0u ^ ctx.R1) & (0u ^ _result)) < 0;
                    ctx.R1 = _result;
                }
                Write32(ctx.R0 + 4, ctx.R1);
                Write32(ctx.R0 + 8, ctx.R1);
                ctx.R0 = 0x20399DCu;
                Write16(ctx.R0, (ushort)ctx.R2);
                ctx.R0 = 0x20399DEu;
                Write16(ctx.R0, (ushort)ctx.R2);
                // R4 is the portrait index, starting at 0 and kept across each
                // ResetTextboxPortrait call.
                ctx.R4 = 0x0;
                while (true)
                {
                    // Each pass charges cycles and checks for events, so events can run between
                    // portrait resets.
                    Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent)
                        Recomp.HandleEvents(ctx);
                    {
                        // Shifting left 16 and then arithmetically right 16 sign-extends the low
                        // halfword of the index; for example 3 becomes 0x30000 and then 3, so
                        // indices 0-9 pass through unchanged.
                        uint _val = ctx.R4;
                        uint _shift = 0x10u;
                        uint _result = _val << (int)_shift;
                        ctx.C = ((_val << (int)(_shift - 1)) & 0x80000000) != 0;
                        ctx.R0 = _result;
                    }
                    {
                        ulong _ext = (ulong)((uint)ctx.R0);
                        uint _result = (uint)((int)_ext >> 16);
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = (_ext & 0x8000) != 0;
                        ctx.R0 = _result;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x809A651u;
                    Funcs.ResetTextboxPortrait(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A650)) return;
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Increment and compare with 9; the loop stops on signed greater-than (Z clear
                    // and N equal to V). Index 9 becomes 10, 10 - 9 = 1, so it stops after ten
                    // calls with R0 = 0 through 9.
                    ctx.R4 = ctx.R4 + 0x1;
                    {
                        uint _val = ctx.R4;
                        uint _val2 = 0x9;
                        uint _result = _val - _val2;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.V = (int)((_val ^ _val2) & (_val ^ _result)) < 0;
                    }
                    if (ctx.Z == false && ctx.N == ctx.V)
                        break;
                    // The cost of the backward branch is charged only when the loop goes round
                    // again.
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 3 + CPUTiming.ROMFetch(6, 3, 2, 2, 1);
                ctx.R0 = 0x3001B64u;
                // Pointer reloaded from the slot because R0 was used for the loop arguments.
                ctx.R0 = Loads.Word(ctx.R0, 0x18401840u);
                ctx.R1 = 0x414u;
                {
                    uint _val1 = ctx.R0;
                    uint _val2 = ctx.R1;
                    uint _result = _val1 + _val2;
                    ctx.C = _result < _val1;
                    ctx.V = (int)((_val1 ^ _result) & (_val2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                ctx.R1 = 0x0;
                Write32(ctx.R0, ctx.R1);
                // SetTextboxType is called with R0 = 0 and R1 = 1, so it also writes 0 into the
                // first block word.
                ctx.R0 = 0x0;
                {
                    uint _val = 1u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R1 = _val;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A66Bu;
                Funcs.SetTextboxType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A66A)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Pops R4 and then the saved LR into R0; SP ends 8 higher, matching the entry
                    // push.
                    uint _val = ctx.R13;
                    uint _rd = _val;
                    ctx.R4 = Read32(_rd, 1191200512u);
                    ctx.R13 = _val + 4;
                }
                {
                    uint _addr = ctx.R13;
                    ctx.R0 = Read32(_addr, 459545444u);
                    ctx.R13 = _addr + 4;
                }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) != returnAddress)
                {
                    if ((ctx.R0 & 0xFFFFFFFE) >= 0x0809A62E && (ctx.R0 & 0xFFFFFFFE) <= 0x0809A67F)
                        throw Recomp.JumpError("TextboxResetAll", 0x0809A66E, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
            /// <summary>
            /// Takes a type in R0. Values above 4, compared unsigned, get ResetTextbox followed by
            /// ShowWindows(0, 1, 1). Values 0 to 4 index a word table at 0x809A698 whose entry
            /// picks one of two paths. The type is then stored in the first block word and 1 is
            /// returned in R0.
            /// </summary>
            public static void SetTextboxType(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    uint _lr = ctx.R14;
                    uint _sp_base = ctx.R13;
                    uint _sp = _sp_base - 8;
                    Write32(_sp, ctx.R4);
                    Write32(_sp + 4, _lr);
                    Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                    ctx.R13 = _sp_base - 8;
                }
                // R4 keeps the type through the helper calls so it can be stored at the end.
                ctx.R4 = ctx.R0;
                {
                    // The compare is unsigned, so an input of 0xFFFFFFFF counts as above 4 and
                    // takes the first branch.
                    uint _val = ctx.R4;
                    uint _val2 = 0x4;
                    uint _result = _val - _val2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _val >= _val2;
                    ctx.V = (int)((_val ^ _val2) & (_val ^ _result)) < 0;
                }
                // C set and Z clear means type > 4 unsigned; for example 5 - 4 = 1 sets C and
                // clears Z, while 4 - 4 = 0 sets Z and goes to the table.
                if (ctx.C == true && ctx.Z == false)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x809A6C7u;
                    Funcs.ResetTextbox(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A6C6)) return;
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = 0x0;
                    ctx.R1 = 0x1;
                    {
                        uint _val = 1u;
                        ctx.N = (int)_val < 0;
                        ctx.Z = _val == 0;
                        ctx.R2 = _val;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x809A6D1u;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A6D0)) return;
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    {
                        // Table offset is type * 4; for example type 2 reads the word at 0x809A698
                        // + 8 = 0x809A6A0, and type 4 reads 0x809A6A8.
                        uint _val = ctx.R4;
                        uint _shift = 0x2u;
                        uint _result = _val << (int)_shift;
                        ctx.C = ((_val << (int)(_shift - 1)) & 0x80000000) != 0;
                        ctx.R0 = _result;
                    }
                    ctx.R1 = 0x809A698u;
                    {
                        uint _val1 = ctx.R0;
                        uint _val2 = ctx.R1;
                        uint _result = _val1 + _val2;
                        ctx.N = (int)_result < 0;
                        ctx.Z = _result == 0;
                        ctx.C = _result < _val1;
                        ctx.V = (int)((_val1 ^ _result) & (_val2 ^ _result)) < 0;
                        ctx.R0 = _result;
                    }
                    // The loaded table word is used as a branch target, not as data.
                    ctx.R0 = Loads.Word(ctx.R0, 0x0u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Bit 0 is cleared before matching, so a table entry with either value of bit
                    // 0 matches its case.
                    switch (ctx.R0 & ~1u)
                    {
                        // This target runs ResetTextbox and then ShowWindows(0, 1, 1), the same
                        // calls as the out-of-range branch.
                        case 0x809A6AC:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x809A6B1u;
                            Funcs.ResetTextbox(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A6B0)) return;
                            Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = 0x0;
                            ctx.R1 = 0x1;
                            {
                                uint _val = 1u;
                                ctx.N = (int)_val < 0;
                                ctx.Z = _val == 0;
                                ctx.R2 = _val;
                            }
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x809A6BBu;
                            Funcs.ShowWindows(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A6BA)) return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // This target runs ResetTextbox only and shows no windows.
                        case 0x809A6BC:
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x809A6C1u;
                            Funcs.ResetTextbox(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A6C0)) return;
                            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        default:
                            // Any table word that is neither known target throws, rather than
                            // jumping to an unknown address.
                            throw Recomp.SwitchError("SetTextboxType", 0x809A690, ctx.R0);
                    }
                }
                Cycles += 4 + CPUTiming.ROMFetch(1, 1, 2, 3, 2);
                ctx.R0 = 0x3001B64u;
                // The pointer is loaded again after the calls, and the type is stored in the first
                // block word, replacing the 0 that init and reset wrote there.
                ctx.R0 = Loads.Word(ctx.R0, 0x20012001u);
                Write32(ctx.R0, ctx.R4);
                {
                    // The return value is 1; N and Z come from that constant.
                    uint _val = 1u;
                    ctx.N = (int)_val < 0;
                    ctx.Z = _val == 0;
                    ctx.R0 = _val;
                }
                {
                    uint _val = ctx.R13;
                    uint _rd = _val;
                    ctx.R4 = Read32(_rd, 1191724808u);
                    ctx.R13 = _val + 4;
                }
                {
                    uint _addr = ctx.R13;
                    // The saved LR is popped into R1 because R0 already holds the return value.
                    ctx.R1 = Read32(_addr, 0u);
                    ctx.R13 = _addr + 4;
                }
                Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                if ((ctx.R1 & ~1u) != returnAddress)
                {
                    if ((ctx.R1 & 0xFFFFFFFE) >= 0x809A682 && (ctx.R1 & 0xFFFFFFFE) <= 0x809A6E3)
                        throw Recomp.JumpError("SetTextboxType", 0x809A6DC, ctx.R1);
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }
            /// <summary>
            /// Keeps only the low 16 bits of R0 and ORs them into the halfword at 0x20399DC,
            /// without using the stack; for example R0 = 0x12345 becomes 0x2345 before the OR.
            /// </summary>
            public static void sub_809A6E4(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    uint _val = ctx.R0;
                    uint _shift = 0x10u;
                    uint _result = _val << (int)_shift;
                    ctx.C = ((_val << (int)(_shift - 1)) & 0x80000000) != 0;
                    ctx.R0 = _result;
                }
                {
                    // A logical right shift gives zero-extension here, unlike the arithmetic shift
                    // in the TextboxResetAll loop.
                    uint _val = ctx.R0;
                    uint _result = _val >> 16;
                    ctx.C = (_val & 0x8000) != 0;
                    ctx.R0 = _result;
                }
                ctx.R2 = 0x20399DCu;
                ctx.R1 = Loads.Halfword(ctx.R2, 0x80108010u);
                {
                    uint _result = ctx.R0 | ctx.R1;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R0 = _result;
                }
                // Only the low 16 bits of the OR result are written back, matching the halfword
                // load.
                Write16(ctx.R2, (ushort)ctx.R0);
                Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
                if ((ctx.R14 & ~1u) != returnAddress)
                {
                    if ((ctx.R14 & 0xFFFFFFFE) >= 0x0809A6E6 && (ctx.R14 & 0xFFFFFFFE) <= 0x0809A6F7)
                        throw Recomp.JumpError("sub_809A6E4", 0x0809A6F0, ctx.R14);
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Clears the bits given by the low 16 bits of R0 in the halfword at 0x20399DC; for
            /// example a stored 0x0007 with R0 = 0x0002 becomes 0x0005.
            /// </summary>
            public static void sub_809A6F8(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    uint _val = ctx.R0;
                    uint _shift = 0x10u;
                    uint _result = _val << (int)_shift;
                    ctx.C = ((_val << (int)(_shift - 1)) & 0x80000000) != 0;
                    ctx.R0 = _result;
                }
                {
                    uint _val = ctx.R0;
                    uint _result = _val >> 16;
                    ctx.C = (_val & 0x8000) != 0;
                    ctx.R0 = _result;
                }
                ctx.R2 = 0x20399DCu;
                ctx.R1 = Loads.Halfword(ctx.R2, 0x80118011u);
                {
                    // The stored value is ANDed with the complement of the mask, and the result
                    // stays in R1 for the write.
                    uint _result = ctx.R1 & ~ctx.R0;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.R1 = _result;
                }
                Write16(ctx.R2, (ushort)ctx.R1);
                Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
                if ((ctx.R14 & ~1u) != returnAddress)
                {
                    if ((ctx.R14 & 0xFFFFFFFE) >= 0x0809A6FA && (ctx.R14 & 0xFFFFFFFE) <= 0x0809A70B)
                        throw Recomp.JumpError("sub_809A6F8", 0x0809A704, ctx.R14);
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Returns the halfword at 0x20399DC, zero-extended, in R0, and leaves it unchanged.
            /// </summary>
            public static void sub_809A70C(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 0x20399DCu;
                ctx.R0 = Loads.Halfword(ctx.R0, 0x0u);
                Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
                if ((ctx.R14 & ~1u) != returnAddress)
                {
                    if ((ctx.R14 & 0xFFFFFFFE) >= 0x0809A70E && (ctx.R14 & 0xFFFFFFFE) <= 0x0809A717)
                        throw Recomp.JumpError("sub_809A70C", 0x0809A710, ctx.R14);
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Only charges one fetch, checks for events and returns through R14.
            /// </summary>
            public static void nullsub_209(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                Cycles += CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1u) != 0);
                // Unlike the other methods, a differing target here goes straight to IndirectJump,
                // with no range check or JumpError.
                if ((ctx.R14 & ~1u) != returnAddress)
                {
                    Recomp.IndirectJump(ctx, ctx.R14);
                }
            }
            /// <summary>
            /// Takes a frame count in R0, stores it in block words +4 and +8 (the ones init and
            /// reset set to 0xFFFFFFFF) and passes the same value to SetDialogueBoxAutoPressFrames.
            /// </summary>
            public static void SetAutoPressTextboxFrames(RecompContext ctx)
            {
                uint returnAddress = ctx.R14 & ~1u;
                Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 3, 1);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                {
                    // Pushes only LR, because no callee-saved register is used here.
                    Write32(ctx.R13 - 4, ctx.R14);
                    ctx.R13 = ctx.R13 - 4;
                }
                // R1 keeps the argument while R0 is reused to load the block pointer.
                ctx.R1 = ctx.R0;
                ctx.R0 = 0x3001B64u;
                ctx.R0 = Loads.Word(ctx.R0, 0x60816081u);
                Write32(ctx.R0 + 4, ctx.R1);
                Write32(ctx.R0 + 8, ctx.R1);
                {
                    // Adding 0 copies R1 back into R0 and sets the flags; the value is unchanged,
                    // and C and V always come out false.
                    uint _val1 = ctx.R1;
                    uint _val2 = 0x0u;
                    uint _result = _val1 + _val2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _val1;
                    ctx.V = (int)((_val1 ^ _result) & (_val2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809A72Fu;
                Funcs.SetDialogueBoxAutoPressFrames(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809A72E)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint _val = ctx.R13;
                    uint _rd = _val;
                    // The saved LR is popped into R0, which overwrites any value the callee left
                    // there.
                    ctx.R0 = Read32(_rd, 0u);
                    ctx.R13 = _val + 4;
                }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                if ((ctx.R0 & ~1u) != returnAddress)
                {
                    if ((ctx.R0 & 0xFFFFFFFE) >= 0x0809A71E && (ctx.R0 & 0xFFFFFFFE) <= 0x0809A737)
                        throw Recomp.JumpError("SetAutoPressTextboxFrames", 0x809A730, ctx.R0);
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

        }
    }
}
