/*
 * Builds and tears down a load screen by driving an emulated CPU register context. Each step
 * charges cycles to the shared Scheduler, runs pending events once the count reaches NextEvent,
 * and calls other routines through Funcs, passing arguments in R0–R3 plus four stack words.
 * CreateLoadScreen allocates a 636-byte block only when the global word at 33796980 is zero,
 * records the pointer there, stores its incoming R0 in the block's first word, then sets up
 * windows, menu items and text based on that value. CleanLoadScreen frees the block and zeroes the
 * same word, so a later CreateLoadScreen allocates again.
 */
using LibRecomp;
using AGBModern;
using Scheduler = AGBModern.Scheduler;
using Memory = AGBModern.Memory;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
public static void CreateLoadScreen(RecompContext ctx) {
// lr_1 keeps the caller's return address with bit 0 cleared so the final pop can be compared with
// it, because R14 is overwritten before each call.
uint lr_1 = ctx.R14 & ~1u;
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 3, 3, 1, 1);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}

{
    // Pushes R4–R7 and the return link as five words below the stack pointer, lowest register at
    // the lowest address. SequentialSaving credits back cycles for the burst, and R13 moves only
    // after all writes.
    uint newBase = ctx.R13 - 20;
    Memory.Write32(newBase, ctx.R4);
    Memory.Write32(newBase + 4, ctx.R5);
    Memory.Write32(newBase + 8, ctx.R6);
    Memory.Write32(newBase + 12, ctx.R7);
    Memory.Write32(newBase + 16, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(newBase, 5);
    ctx.R13 = ctx.R13 - 20;
}

// R8 is saved by copying it into the already-saved R7 and pushing one extra word; the epilogue
// undoes this through R3 in reverse order.
ctx.R7 = ctx.R8;
{
    uint newBase = ctx.R13 - 4;
    Memory.Write32(newBase, ctx.R7);
    ctx.R13 = ctx.R13 - 4;
}

// Reserves 16 bytes; the four words at R13 to R13+12 are the stack arguments written before each
// SetMenuItems call.
ctx.R13 = ctx.R13 - 16;
ctx.R6 = ctx.R0;
ctx.R5 = 33796980;
// A nonzero word at 33796980 means a block already exists, and it is reused without allocating or
// filling.
ctx.R0 = Loads.Word(ctx.R5, 3507147018u);
ctx.Z = ctx.R0 == 0;
if (!ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
// 159 << 2 = 636 is the size passed in R0; it is kept in R4 so it can be reused as MemoryFill8's
// length.
ctx.R4 = 159 << 2;
ctx.R0 = ctx.R4;
ctx.C = false;
ctx.V = false;
ctx.R1 = 8;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// Each call sets R14 to a return link with bit 0 set. After the call, if the context is unwinding
// and cannot resume at the matching even address, this method returns at once, skipping all
// remaining steps and its own stack restore.
ctx.R14 = 134451827;
Funcs.MemoryAlloc(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451826)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
// The pointer returned in R0 is stored at the global word before filling, and R0 still holds it as
// MemoryFill8's first argument, with 0 and 636.
Memory.Write32(ctx.R5, ctx.R0);
ctx.R1 = 0;
ctx.R2 = ctx.R4;
ctx.N = (int)ctx.R2 < 0;
ctx.Z = ctx.R2 == 0;
ctx.C = false;
ctx.V = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134451837;
Funcs.MemoryFill8(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451836)) return;
}

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
// R6 still holds the caller's R0; it is written into the block's first word, which the branches
// further down read back.
ctx.R0 = Loads.Word(ctx.R5, 1185695404u);
Memory.Write32(ctx.R0, ctx.R6);
ctx.R12 = ctx.R5;
// 162 << 1 = 324 is the block offset where the copied records start; R8 keeps it through the loop.
ctx.R0 = 162;
ctx.R0 = ctx.R0 << 1;
ctx.R8 = ctx.R0;
ctx.R4 = 135165432;
ctx.R3 = 0;
ctx.R2 = 3;
// The counter starts at 3 and the loop exits only when it goes negative, so it runs four times: 3,
// 2, 1 and 0 continue, and -1 breaks. Each pass copies the same 24 bytes from the constant address
// in R4 to block + 324 + R3, so the copies land at offsets 324, 348, 372 and 396.
while (true)
{
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}

ctx.R5 = ctx.R12;
// The block pointer is reloaded from the global on every pass, so the destination follows the
// stored pointer rather than a register.
ctx.R1 = Loads.Word(ctx.R5, 1145128001u);
ctx.R1 = ctx.R1 + ctx.R3;
ctx.R1 = ctx.R1 + ctx.R8;
ctx.R0 = ctx.R4;
{
uint source = ctx.R0;
ctx.R5 = Memory.Read32(source, 3370174688u);
ctx.R6 = Memory.Read32(source + 4, 3370174688u);
ctx.R7 = Memory.Read32(source + 8, 3370174688u);
// Two three-word bursts per pass move 24 bytes. R0 and R1 advance by 12 after each burst, so the
// second burst continues where the first ended.
Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
ctx.R0 = source + 12;
}

{
uint dest = ctx.R1;
Memory.Write32(dest, ctx.R5);
Memory.Write32(dest + 4, ctx.R6);
Memory.Write32(dest + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 3);
ctx.R1 = dest + 12;
}

{
uint source = ctx.R0;
ctx.R5 = Memory.Read32(source, 857223960u);
ctx.R6 = Memory.Read32(source + 4, 857223960u);
ctx.R7 = Memory.Read32(source + 8, 857223960u);
Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
ctx.R0 = source + 12;
}

{
uint dest = ctx.R1;
Memory.Write32(dest, ctx.R5);
Memory.Write32(dest + 4, ctx.R6);
Memory.Write32(dest + 8, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(dest, 3);
ctx.R1 = dest + 12;
}

ctx.R3 = ctx.R3 + 24;
ctx.R2 = ctx.R2 - 1;
ctx.N = (int)ctx.R2 < 0;
ctx.Z = ctx.R2 == 0;
ctx.C = true;
// With V cleared, the N != V test below reduces to "the counter is negative".
ctx.V = false;
if (ctx.N != ctx.V)
{
break;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}

Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134451885;
Funcs.ResetUnusedInputStruct(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451884)) return;

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
ctx.R6 = 33796980;
// R0 and R1 for ShowWindows and the following SetMenuItems are block + 4 and block + 324; the add
// also sets C and V.
ctx.R0 = Loads.Word(ctx.R6, 7143533u);
ctx.R5 = 162;
ctx.R5 = ctx.R5 << 1;
{
uint left = ctx.R0;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
// V flags signed overflow. It is set only when both inputs share a sign and the sum's sign
// differs: 0x7FFFFFFF + 1 gives 0x80000000, which sets V and leaves C clear.
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R0 = sum;
}
ctx.R1 = 1;
ctx.R2 = 1;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134451903;
Funcs.ShowWindows(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451902)) return;

Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 4, 4, 3, 2);
ctx.R1 = Loads.Word(ctx.R6, 424221001u);
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165456;
ctx.R2 = 33796984;
// Fills the four stack arguments. R4 = 0 and R7 = 6 stay in registers because later SetMenuItems
// calls write them into the same slots again, which relies on the called functions preserving
// R4–R7.
Memory.Write32(ctx.R13, ctx.R2);
ctx.R4 = 0;
Memory.Write32(ctx.R13 + 4, ctx.R4);
ctx.R7 = 6;
Memory.Write32(ctx.R13 + 8, ctx.R7);
Memory.Write32(ctx.R13 + 12, ctx.R4);
ctx.R2 = 0;
ctx.N = false;
ctx.Z = true;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134451931;
Funcs.SetMenuItems(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451930)) return;

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
ctx.R1 = Loads.Word(ctx.R6, 671557639u);
// Reads back the block's first word, which holds the caller's R0, and dispatches on it. The values
// 6, 7, 8 and 9 each pick a different menu table; any other value skips the second SetMenuItems
// call.
ctx.R0 = Loads.Word(ctx.R1, 3490828305u);
{
uint value = ctx.R0;
uint difference = value - 7;
ctx.N = (int)difference < 0;
ctx.Z = difference == 0;
ctx.C = value >= 7;
ctx.V = (((value ^ 7) & (value ^ difference)) & 0x80000000U) != 0;
}
// The 6, 7 and 8 cases set this flag to share the single SetMenuItems call below, which takes its
// table from R2. Case 9 makes its own call with the same stack layout.
bool setVariantItems = false;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134451979;
Funcs.IsQuickSave(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134451978)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
// Shifting left by 24 keeps only the low byte of IsQuickSave's result, so only bits 0–7 decide the
// branch.
ctx.R0 = ctx.R0 << 24;
ctx.Z = ctx.R0 == 0;
// A zero low byte chooses 135165572 for R2, and a nonzero one chooses 135165508; R3 is the same in
// both.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
ctx.R1 = Loads.Word(ctx.R6, 424221001u);
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165484;
ctx.R2 = 135165572;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 2, 1, 2);
ctx.R1 = Loads.Word(ctx.R6, 424221001u);
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165484;
ctx.R2 = 135165508;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
setVariantItems = true;
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
{
uint value = ctx.R0;
ctx.Z = value - 7 == 0;
ctx.C = value >= 7;
}
// C set with Z clear means unsigned greater than 7, so 8 and 9 are tested here, while values below
// 7 go to the else branch that checks 6.
if (ctx.C && !ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
ctx.Z = ctx.R0 - 8 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 0, 1, 1);
// R1 still holds the block pointer loaded before the compare, unlike the case 7 paths, which
// reload it after the IsQuickSave call.
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165484;
ctx.R2 = 135165672;
setVariantItems = true;
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
ctx.Z = ctx.R0 - 9 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 5, 1);
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165484;
ctx.R2 = 135165744;
Memory.Write32(ctx.R13, ctx.R2);
Memory.Write32(ctx.R13 + 4, ctx.R4);
Memory.Write32(ctx.R13 + 8, ctx.R7);
Memory.Write32(ctx.R13 + 12, ctx.R4);
ctx.R2 = 1;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452099;
Funcs.SetMenuItems(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452098)) return;
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
ctx.Z = ctx.R0 - 6 == 0;
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
ctx.R0 = ctx.R1 + 4;
{
uint left = ctx.R1;
uint right = ctx.R5;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165484;
ctx.R2 = 135165624;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
setVariantItems = true;
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
}
}

// The chosen case has already set R0, R1, R2 and R3. R2 is written as the first stack argument and
// then replaced by 1 before the call.
if (setVariantItems)
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 3, 0);
Memory.Write32(ctx.R13, ctx.R2);
Memory.Write32(ctx.R13 + 4, ctx.R4);
Memory.Write32(ctx.R13 + 8, ctx.R7);
Memory.Write32(ctx.R13 + 12, ctx.R4);
ctx.R2 = 1;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452067;
Funcs.SetMenuItems(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452066)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}

Scheduler.Cycles += 4 + CPUTiming.ROMFetch(8, 6, 5, 3, 2);
ctx.R4 = 33796980;
// The third SetMenuItems call runs on every path that has not unwound, with R2 = 2 and stack words
// [table, 1, 2, 0].
ctx.R1 = Loads.Word(ctx.R4, 648160930u);
ctx.R0 = ctx.R1 + 4;
ctx.R6 = 162;
ctx.R6 = ctx.R6 << 1;
{
uint left = ctx.R1;
uint right = ctx.R6;
uint sum = left + right;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (right ^ sum)) & 0x80000000U) != 0;
ctx.R1 = sum;
}
ctx.R3 = 135165828;
ctx.R2 = 135165852;
Memory.Write32(ctx.R13, ctx.R2);
ctx.R2 = 1;
Memory.Write32(ctx.R13 + 4, ctx.R2);
ctx.R2 = 2;
Memory.Write32(ctx.R13 + 8, ctx.R2);
ctx.R2 = 0;
Memory.Write32(ctx.R13 + 12, ctx.R2);
ctx.R2 = 2;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452135;
Funcs.SetMenuItems(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452134)) return;

Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
// Three sub_8035CF4 calls each pass block + 4 in R0, with (R1, R2) of (0, 0), (1, 0) and (2, 1).
// R4 holds the global's address, so each reload reads the current pointer.
ctx.R0 = Loads.Word(ctx.R4, 553656576u);
{
uint left = ctx.R0;
uint sum = left + 4;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (4 ^ sum)) & 0x80000000U) != 0;
ctx.R0 = sum;
}
ctx.R1 = 0;
ctx.R2 = 0;
ctx.N = false;
ctx.Z = true;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452147;
Funcs.sub_8035CF4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452146)) return;

Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
ctx.R0 = Loads.Word(ctx.R4, 553722113u);
{
uint left = ctx.R0;
uint sum = left + 4;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (4 ^ sum)) & 0x80000000U) != 0;
ctx.R0 = sum;
}
ctx.R1 = 1;
ctx.R2 = 0;
ctx.N = false;
ctx.Z = true;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452159;
Funcs.sub_8035CF4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452158)) return;

Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
ctx.R0 = Loads.Word(ctx.R4, 553787650u);
{
uint left = ctx.R0;
uint sum = left + 4;
ctx.C = sum < left;
ctx.V = (((left ^ sum) & (4 ^ sum)) & 0x80000000U) != 0;
ctx.R0 = sum;
}
ctx.R1 = 2;
ctx.R2 = 1;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452171;
Funcs.sub_8035CF4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452170)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452175;
Funcs.DrawLoadScreenText(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452174)) return;

Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
// Releases the 16-byte argument area, then pops in reverse order of the prologue: first the R8
// word through R3, then R4–R7.
ctx.R13 = ctx.R13 + 16;
{
    uint oldBase = ctx.R13;
    ctx.R3 = Memory.Read32(oldBase, 3169893616U);
    ctx.R13 = oldBase + 4;
}

ctx.R8 = ctx.R3;
{
    uint oldBase = ctx.R13;
    ctx.R4 = Memory.Read32(oldBase, 1191200512U);
    ctx.R5 = Memory.Read32(oldBase + 4, 1191200512U);
    ctx.R6 = Memory.Read32(oldBase + 8, 1191200512U);
    ctx.R7 = Memory.Read32(oldBase + 12, 1191200512U);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(oldBase, 4);
    ctx.R13 = oldBase + 16;
}

{
    uint oldBase = ctx.R13;
    // The pushed return link is popped into R0, and a match with lr_1 simply returns to the
    // caller. A target inside the 410-byte window starting at 134451798 throws JumpError; any
    // other target goes through IndirectJump. The unsigned subtraction wraps addresses below the
    // window to large values, so one comparison checks both bounds.
    ctx.R0 = Memory.Read32(oldBase, 0U);
    ctx.R13 = oldBase + 4;
    uint temp_pc = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
    if ((temp_pc & ~1u) != lr_1) {
        if ((temp_pc & ~1u) - 134451798U < 410U) {
            throw Recomp.JumpError("CreateLoadScreen", 134452184U, temp_pc);
        }
        Recomp.IndirectJump(ctx, temp_pc);
    }
}
}

/// <summary>
/// Resets input state, calls ShowWindows with (0, 1, 1), then frees the block whose pointer
/// CreateLoadScreen stored at the shared global word.
/// </summary>
public static void CleanLoadScreen(RecompContext ctx) {
uint lr_0 = ctx.R14 & ~1u;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent)
{
Recomp.HandleEvents(ctx);
}

{
    // Saves R4 and the return link; R4 then holds the global's address across the MemoryFree call.
    uint newBase = ctx.R13 - 8;
    Memory.Write32(newBase, ctx.R4);
    Memory.Write32(newBase + 4, ctx.R14);
    Scheduler.Cycles -= CPUTiming.SequentialSaving(newBase, 2);
    ctx.R13 = ctx.R13 - 8;
}

Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452215;
Funcs.ResetUnusedInputStruct(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452214)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
ctx.R0 = 0;
ctx.R1 = 1;
ctx.R2 = 1;
ctx.N = false;
ctx.Z = false;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452225;
Funcs.ShowWindows(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452224)) return;

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
ctx.R4 = 33796980;
ctx.R0 = Loads.Word(ctx.R4, 3489910787u);
ctx.N = (int)ctx.R0 < 0;
ctx.Z = ctx.R0 == 0;
ctx.C = true;
ctx.V = false;
// Zero means no block is recorded, so MemoryFree is skipped; a second call in a row frees nothing.
if (ctx.Z)
{
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
else
{
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 134452237;
Funcs.MemoryFree(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134452236)) return;

Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// Clearing the global after the free makes the next CreateLoadScreen allocate a fresh block
// instead of reusing the freed pointer.
ctx.R0 = 0;
ctx.N = false;
ctx.Z = true;
Memory.Write32(ctx.R4, ctx.R0);
}

Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
{
    uint oldBase = ctx.R13;
    ctx.R4 = Memory.Read32(oldBase, 1191200512U);
    ctx.R13 = oldBase + 4;
}

{
    uint oldBase = ctx.R13;
    // Uses the same return check as CreateLoadScreen, with a 42-byte window starting at 134452210.
    ctx.R0 = Memory.Read32(oldBase, 0U);
    ctx.R13 = oldBase + 4;
    uint temp_pc = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(temp_pc, (temp_pc & 1) != 0);
    if ((temp_pc & ~1u) != lr_0) {
        if ((temp_pc & ~1u) - 134452210U < 42U) {
            throw Recomp.JumpError("CleanLoadScreen", 134452244U, temp_pc);
        }
        Recomp.IndirectJump(ctx, temp_pc);
    }
}
}
}    }
}
