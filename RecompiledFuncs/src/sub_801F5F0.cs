/*
 * Three routines work on one block whose address is the word stored at the fixed address kept in
 * R5. In that block, 24-byte entries start at offset 900, and the word at offset 892 selects the
 * current entry. sub_801F5F0 shows the windows at offset 900, updates the data at offset 840 and
 * calls sub_801F690, which writes two heights into the current entry. sub_801F63C copies a 24-byte
 * template into the current entry, shows the windows, passes the block to MemoryFree and then
 * zeroes the stored pointer. Each routine keeps the register context ctx, adds to Scheduler.Cycles
 * as it goes, saves R4, R5 (and R6) and LR on the stack held in R13, and ends by popping the
 * return address into R0 and acting on it.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            // original: sub_801F5F0
            public static void sub_801F5F0(RecompContext ctx) {
                // The incoming LR with its low bit cleared is kept so the exit can tell a plain
                // return to the caller from a jump to somewhere else.
                uint ___invalid_reg_mask = ctx.R14 & 0xFFFFFFFEu;
                // The entry cost is charged first, so pending events run before any register or
                // memory work once the counter reaches NextEvent.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4,r5,lr}
                {
                    // The stack slots run from R4 at the lowest address to LR at the highest,
                    // which is the order the epilogue reads them back in; R13 is lowered only
                    // after all three writes.
                    uint b = ctx.R13 - 12;
                    Memory.Write32(b + 0, ctx.R4);
                    Memory.Write32(b + 4, ctx.R5);
                    Memory.Write32(b + 8, ctx.R14);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 3);
                    ctx.R13 = ctx.R13 - 12;
                }
                ctx.R4 = ctx.R0 + 0;
                ctx.V = false;
                // Shifting left by 24 and then right by 24 keeps only the low byte of the
                // argument, for example 0x1A5 becomes 0xA5. C takes bit 23 of the left-shifted
                // value, which is the last bit the right shift moves out.
                ctx.R4 = ctx.R4 << 24;
                {
                    uint shifted = ctx.R4 >> 24;
                    ctx.N = (int)shifted < 0;
                    ctx.Z = shifted == 0;
                    ctx.C = (ctx.R4 & 0x800000u) != 0;
                    ctx.R4 = shifted;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // LR gets the return point with its low bit set before each call. The following
                // check passes the same address with the bit clear. If the runtime is unwinding
                // and TryResumeAt refuses that address, the method returns at once and skips
                // everything after it, including the stack restore.
                ctx.R14 = 0x801F5FD;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F5FC)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                // R5 is pushed in the prologue, so it still holds this address after every call.
                // The block pointer is read again through it before each use because R0 to R3 are
                // not kept across calls.
                ctx.R5 = 33796724;
                ctx.R0 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = 225;
                // 225 << 2 = 900, so R0 points at offset 900 of the block; ShowWindows is then
                // called with R1 = 0 and R2 = 0.
                ctx.R1 = ctx.R1 << 2;
                {
                    uint sum = ctx.R0 + ctx.R1;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R1 = 0;
                // Moving 0 into R1 sets Z and clears N, while C and V keep the values from the
                // add.
                ctx.N = false;
                ctx.Z = true;
                ctx.R2 = 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F60F;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F60E)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = 210;
                // 210 << 2 = 840, so MenuUpdatePagesData gets the block address plus 840.
                ctx.R1 = ctx.R1 << 2;
                {
                    uint sum = ctx.R0 + ctx.R1;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F61B;
                Funcs.MenuUpdatePagesData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F61A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F61F;
                // sub_801F690 and sub_801F700 get no new arguments here and see whatever R0 to R3
                // the previous call left.
                Funcs.sub_801F690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F61E)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F623;
                Funcs.sub_801F700(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F622)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // This compares R4 with zero. C is set because subtracting zero never borrows. A
                // zero low byte skips the cursor step, and any other value calls
                // AddMenuCursorSprite with the block address plus 840.
                ctx.N = (int)ctx.R4 < 0;
                ctx.Z = ctx.R4 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 8978569);
                    ctx.R1 = 210;
                    ctx.R1 = ctx.R1 << 2;
                    {
                        uint sum = ctx.R0 + ctx.R1;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801F633;
                    Funcs.AddMenuCursorSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F632)) return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5,r0}
                {
                    uint b = ctx.R13;
                    // R4 and R5 are restored from the slots the prologue wrote. The saved LR is
                    // read separately into R0 instead of being loaded straight into the program
                    // counter.
                    ctx.R4 = Memory.Read32(b + 0, 1191200512u);
                    ctx.R5 = Memory.Read32(b + 4, 1191200512u);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 2);
                    ctx.R13 = ctx.R13 + 8;
                }
                {
                    uint b = ctx.R13;
                    ctx.R0 = Memory.Read32(b + 0, 2993992308u);
                    ctx.R13 = ctx.R13 + 4;

                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                // When the popped address, low bit cleared, equals the LR saved at entry, the
                // method just returns to its C# caller.
                if ((ctx.R0 & ~1u) != ___invalid_reg_mask) {
                    // The unsigned subtraction tests both bounds at once: addresses below
                    // 0x801F5F2 wrap to huge values and fail. For example, 0x801F600 gives 0xE <
                    // 0x4A, which raises JumpError for a target inside this routine, up to
                    // 0x801F63B. Any other address goes to IndirectJump.
                    if ((ctx.R0 & ~1u) - 0x801F5F2u < 0x4Au) {
                        throw Recomp.JumpError("sub_801F5F0", 0x801F636, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            // original: sub_801F63C
            public static void sub_801F63C(RecompContext ctx) {
                // Same entry pattern as sub_801F5F0: the LR is captured for the exit check and
                // events are handled before the prologue.
                uint ___invalid_reg_mask = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4,r5,r6,lr}
                {
                    uint b = ctx.R13 - 16;
                    Memory.Write32(b + 0, ctx.R4);
                    Memory.Write32(b + 4, ctx.R5);
                    // R6 is saved as well, because the template copy below uses it as a third
                    // transfer register.
                    Memory.Write32(b + 8, ctx.R6);
                    Memory.Write32(b + 12, ctx.R14);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 4);
                    ctx.R13 = ctx.R13 - 16;
                }
                ctx.R5 = 33796724;
                // R2 holds the block pointer. When it is zero, every step up to the epilogue is
                // skipped, so calling this a second time after the pointer has been cleared does
                // nothing.
                ctx.R2 = Loads.Word(ctx.R5, 3491549212);
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(10, 1, 3, 4, 2);
                    ctx.R1 = 223;
                    ctx.R1 = ctx.R1 << 2;
                    ctx.R0 = ctx.R2 + ctx.R1;
                    // R0 takes the entry index stored at block offset 892, since 223 << 2 = 892.
                    ctx.R0 = Loads.Word(ctx.R0, 403249161);
                    // (i*2 + i) << 3 = 24*i gives the entry's byte offset; for index 3 that is 72.
                    // Adding 900 puts R1 at block + 972. R4 keeps 900 for the later ShowWindows
                    // call.
                    ctx.R1 = ctx.R0 << 1;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R2 + ctx.R1;
                    ctx.R4 = 225;
                    ctx.R4 = ctx.R4 << 2;
                    {
                        uint sum = ctx.R1 + ctx.R4;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0;
                        ctx.C = sum < ctx.R1;
                        ctx.V = (int)((ctx.R1 ^ sum) & (ctx.R4 ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    // The 24 bytes at 0x80DC2AC are copied into the entry in two groups of three
                    // words through R2, R3 and R6. R0 and R1 each move on by 12 after each group,
                    // so both end 24 bytes past their start.
                    ctx.R0 = 0x80DC2AC;
                    ctx.R2 = Memory.Read32(ctx.R0+0, 3360475212u);
                    ctx.R3 = Memory.Read32(ctx.R0+4, 3360475212u);
                    ctx.R6 = Memory.Read32(ctx.R0+8, 3360475212u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                    ctx.R0 = ctx.R0 + 12;
                    Memory.Write32(ctx.R1+0, ctx.R2);
                    Memory.Write32(ctx.R1+4, ctx.R3);
                    Memory.Write32(ctx.R1+8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 = ctx.R1 + 12;
                    ctx.R2 = Memory.Read32(ctx.R0+0, 4159043557u);
                    ctx.R3 = Memory.Read32(ctx.R0+4, 4159043557u);
                    ctx.R6 = Memory.Read32(ctx.R0+8, 4159043557u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R0, 3);
                    ctx.R0 = ctx.R0 + 12;
                    Memory.Write32(ctx.R1+0, ctx.R2);
                    Memory.Write32(ctx.R1+4, ctx.R3);
                    Memory.Write32(ctx.R1+8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R1, 3);
                    ctx.R1 = ctx.R1 + 12;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801F66B;
                    // ResetUnusedInputStruct is reached with R0 and R1 still pointing just past
                    // the copied source and destination bytes.
                    Funcs.ResetUnusedInputStruct(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F66A)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // R4 still holds 900 here because it is callee-saved, so R0 becomes the block
                    // address plus 900; ShowWindows is then called with R1 = R2 = 1.
                    ctx.R0 = Loads.Word(ctx.R5, 553722113);
                    {
                        uint sum = ctx.R0 + ctx.R4;
                        ctx.C = sum < ctx.R0;
                        ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R4 ^ sum)) < 0;
                        ctx.R0 = sum;
                    }
                    ctx.R1 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801F677;
                    Funcs.ShowWindows(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F676)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block pointer is read again through R5 and passed to MemoryFree as its
                    // only argument.
                    ctx.R0 = Loads.Word(ctx.R5, 4273536696);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x801F67D;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F67C)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0;
                    // Zero is stored at the address in R5, which is what makes the zero test at
                    // entry skip the body on later calls.
                    Memory.Write32(ctx.R5, ctx.R0);
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5,r6,r0}
                {
                    uint b = ctx.R13;
                    // R4, R5 and R6 are restored in push order before the saved LR is read into
                    // R0.
                    ctx.R4 = Memory.Read32(b + 0, 1191200512u);
                    ctx.R5 = Memory.Read32(b + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(b + 8, 1191200512u);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 3);
                    ctx.R13 = ctx.R13 + 12;
                }
                {
                    uint b = ctx.R13;
                    ctx.R0 = Memory.Read32(b + 0, 0u);
                    ctx.R13 = ctx.R13 + 4;

                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != ___invalid_reg_mask) {
                    // This is the same exit logic as before, with the in-routine range running
                    // from 0x801F63E up to 0x801F68F.
                    if ((ctx.R0 & ~1u) - 0x801F63Eu < 0x52u) {
                        throw Recomp.JumpError("sub_801F63C", 0x801F684, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            // original: sub_801F690
            public static void sub_801F690(RecompContext ctx) {
                uint ___invalid_reg_mask = ctx.R14 & 0xFFFFFFFEu;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 2, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // push {r4,r5,lr}
                {
                    uint b = ctx.R13 - 12;
                    Memory.Write32(b + 0, ctx.R4);
                    Memory.Write32(b + 4, ctx.R5);
                    Memory.Write32(b + 8, ctx.R14);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 3);
                    ctx.R13 = ctx.R13 - 12;
                }
                ctx.R5 = 33796724;
                ctx.R0 = Loads.Word(ctx.R5, 406853696);
                ctx.R1 = 866;
                {
                    uint sum = ctx.R0 + ctx.R1;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R2 = 0;
                // R2 is 0, so this reads the signed halfword at block offset 866, where 0xFFF6
                // becomes -10. It is passed with R1 = 12 to CalcEntriesTotalHeight.
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4159305705);
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F6A5;
                Funcs.CalcEntriesTotalHeight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F6A4)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(17, 3, 6, 1, 3);
                // The result plus 2 is moved into the top half and shifted back. R0 keeps it as an
                // unsigned 16-bit value and R2 as a sign-extended one; for a result of 40, both
                // hold 42.
                ctx.R0 = ctx.R0 + 2;
                ctx.R0 = ctx.R0 << 16;
                ctx.R3 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = 223;
                ctx.R1 = ctx.R1 << 2;
                // R4 points at the index word at offset 892. R1 becomes block + 24*index + 914,
                // which is byte 14 of the current entry at block + 900 + 24*index. This is the
                // same layout that sub_801F63C fills.
                ctx.R4 = ctx.R3 + ctx.R1;
                ctx.R2 = Loads.Word(ctx.R4, 411637897);
                ctx.R1 = ctx.R2 << 1;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R1 = ctx.R1 << 3;
                ctx.R1 = ctx.R3 + ctx.R1;
                ctx.R2 = 914;
                ctx.R1 = ctx.R1 + ctx.R2;
                ctx.R2 = (uint)((int)ctx.R0 >> 16);
                ctx.R0 = ctx.R0 >> 16;
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // The index is read again after the halfword store. 229 << 2 = 916 then puts R3 at
                // byte 16 of the same entry. R2 + 2 is written there, so a result of 40 leaves 42
                // at byte 14 and 44 at byte 16.
                ctx.R1 = Loads.Word(ctx.R4, 406853696);
                ctx.R0 = ctx.R1 << 1;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = ctx.R0 << 3;
                ctx.R3 = ctx.R3 + ctx.R0;
                ctx.R2 = ctx.R2 + 2;
                ctx.R0 = 229;
                ctx.R0 = ctx.R0 << 2;
                {
                    uint sum = ctx.R3 + ctx.R0;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0;
                    ctx.C = sum < ctx.R3;
                    ctx.V = (int)((ctx.R3 ^ sum) & (ctx.R0 ^ sum)) < 0;
                    ctx.R3 = sum;
                }
                // Only the low 16 bits of R2 are written, so the sign extension from the shift has
                // no effect on the stored value.
                Memory.Write16(ctx.R3, (ushort)ctx.R2);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F6DD;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F6DC)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                // As in sub_801F63C, ShowWindows is called with the block address plus 900 and R1
                // = R2 = 1.
                ctx.R0 = Loads.Word(ctx.R5, 8978569);
                ctx.R1 = 225;
                ctx.R1 = ctx.R1 << 2;
                {
                    uint sum = ctx.R0 + ctx.R1;
                    ctx.C = sum < ctx.R0;
                    ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
                    ctx.R0 = sum;
                }
                ctx.R1 = 1;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x801F6ED;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x801F6EC)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4,r5,r0}
                {
                    uint b = ctx.R13;
                    ctx.R4 = Memory.Read32(b + 0, 1191200512u);
                    ctx.R5 = Memory.Read32(b + 4, 1191200512u);

                    Scheduler.Cycles -= CPUTiming.SequentialSaving(b, 2);
                    ctx.R13 = ctx.R13 + 8;
                }
                {
                    uint b = ctx.R13;
                    ctx.R0 = Memory.Read32(b + 0, 0u);
                    ctx.R13 = ctx.R13 + 4;

                }
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                if ((ctx.R0 & ~1u) != ___invalid_reg_mask) {
                    // The exit check matches the other routines; here the in-routine range runs
                    // from 0x801F692 up to 0x801F6FF, just before sub_801F700.
                    if ((ctx.R0 & ~1u) - 0x801F692u < 0x6Eu) {
                        throw Recomp.JumpError("sub_801F690", 0x801F6F0, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
