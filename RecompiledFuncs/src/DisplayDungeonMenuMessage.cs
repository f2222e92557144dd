/*
 * Three routines run Thumb code on the registers and flags of a RecompContext, and each step's
 * fetch and memory cost is added to Scheduler.Cycles. Pending events are handled when the count
 * reaches NextEvent at entry and on each loop pass. Each call out puts a Thumb return address in
 * R14, and afterwards the routine returns early if an unwind is in progress and TryResumeAt
 * rejects the resume address. DisplayDungeonMenuMessage may build a portrait record on its stack,
 * opens a dialogue box, runs frames until a poll returns zero, then tears down.
 * BufferCutsceneProtagonists fills two name buffers and two halfword slots from two entities, and
 * sub_8052DC0 narrows another routine's result to a byte.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Arguments come in R0 (a record pointer, possibly null), R1, R2 and R3 (only its low
            /// halfword is used), and the result is returned in R0.
            /// </summary>
            public static void DisplayDungeonMenuMessage(RecompContext ctx)
            {
                // At entry R14 holds the caller's return address; with bit 0 cleared it is later
                // compared with the popped return address to tell a plain return from a jump
                // elsewhere.
                uint funcStart = ctx.R14 & ~1u;

// The entry fetch cost is added and any due event is serviced before the stack is touched.
Scheduler.Cycles += ROMFetch(8, 2, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
// Pushes R4 to R7 and R14 as five consecutive words with R4 lowest and moves R13 down 20 bytes;
// the pops at the end depend on this layout.
uint r13_2 = ctx.R13; Write32(r13_2 - 20, ctx.R4); Write32(r13_2 - 16, ctx.R5); Write32(r13_2 - 12, ctx.R6); Write32(r13_2 - 8, ctx.R7); Write32(r13_2 - 4, ctx.R14); Scheduler.Cycles -= SequentialSaving(r13_2 - 20, 5); ctx.R13 = r13_2 - 20;
// R8 is also preserved by copying it through R7 and pushing it below the first five words; the
// epilogue pops it into R3 and copies it back.
ctx.R7 = ctx.R8;
uint r13_3 = ctx.R13; Write32(r13_3 - 4, ctx.R7); ctx.R13 = r13_3 - 4;
// Reserves 0x28 bytes: offsets 0 to 16 hold the five stack arguments for the dialogue-box call, 20
// to 34 a portrait record, and 36 a word that the wait loop polls and the function returns.
ctx.R13 -= 0x28;
// Incoming R0 stays in R4 and is read as a signed halfword at offset 0 and a byte at offset 2;
// incoming R1 goes to R7 and R2 to R8.
ctx.R4 = ctx.R0;
{ uint r1val = ctx.R1; uint rnval = 0; uint result = r1val + rnval; ctx.V = (int)((r1val ^ result) & (rnval ^ result)) < 0; ctx.R7 = result; }
ctx.R8 = ctx.R2;
// The shift pair keeps only the low halfword of R3 in R6, e.g. 0x12345678 becomes 0x5678; it is
// later passed as the fifth stack argument.
ctx.R3 <<= 16;
{ uint result_c = ctx.R3 >> 16; ctx.C = (ctx.R3 & 0x8000u) != 0; ctx.R6 = result_c; }
// movs r0, #0xa
{ uint result = 0xAu; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052C81;
// Called with R0 = 0xA; the return address 0x08052C81 is the resume point 0x08052C80 with the
// Thumb bit set.
Funcs.sub_8052740(ctx);
// If an unwind is in progress and this routine cannot resume at 0x08052C80, it returns at once and
// leaves registers and stack as they are.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052C80)) { return; }
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 0x2u;
{ uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R1 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052C89;
// Called with R0 = 2 and R1 = 0; the same routine is called again with 0 and 0 after the wait
// loop.
Funcs.sub_803EAF0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052C88)) { return; }
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
{ uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052C8F;
Funcs.sub_8052210(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052C8E)) { return; }
Scheduler.Cycles += 4 + ROMFetch(4, 3, 2, 4, 1);
// R5 and both words at sp+20 and sp+24 start at zero, so if any check below fails, the
// dialogue-box call gets a null record pointer and the CloseFile step is skipped.
ctx.R5 = 0x0u;
Write32(ctx.R13 + 20, ctx.R5);
Write32(ctx.R13 + 24, ctx.R5);
ctx.R0 = 0x0203B418u;
// The word at 0x0203B418 is used as a base pointer; the bytes at base+0x1820A and base+0x18210
// must both be zero for the portrait path.
ctx.R1 = Loads.Word(ctx.R0, 411572360u);
ctx.R2 = 0x1820Au;
ctx.R0 = ctx.R1 + ctx.R2;
ctx.R0 = Read8(ctx.R0, 3508654369u);
ctx.Z = ctx.R0 == 0;
if (!ctx.Z)
{
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
    // R2 goes from 0x1820A to 0x18210 to address the second byte.
    ctx.R2 += 6;
    ctx.R0 = ctx.R1 + ctx.R2;
    ctx.R0 = Read8(ctx.R0, 3508326684u);
    ctx.Z = ctx.R0 == 0;
    if (!ctx.Z)
    {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
        // cmp r4, #0
        { uint result = ctx.R4 - 0x0u; ctx.Z = result == 0; ctx.C = ctx.R4 >= 0x0u; ctx.V = (int)((ctx.R4 ^ 0x0u) & (ctx.R4 ^ result)) < 0; }
        // A null R4 skips the portrait path.
        if (ctx.Z)
        {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else
        {
            Scheduler.Cycles += 2 + ROMFetch(1, 0, 2, 1, 1);
            { uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R1 = result; }
            // R0 gets the signed halfword at R4+0 and R1 the byte at R4+2 as arguments to the
            // availability check.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 4030459963u);
            ctx.R1 = Read8(ctx.R4 + 2, 4172019883u);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08052CBB;
            Funcs.IsPokemonDialogueSpriteAvail(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052CBA)) { return; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the returned value is tested, because the shift by 24 drops the
            // upper bits.
            ctx.R0 <<= 24;
            // cmp r0, #0
            { uint result = ctx.R0 - 0x0u; ctx.Z = result == 0; ctx.C = ctx.R0 >= 0x0u; ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ result)) < 0; }
            if (ctx.Z)
            {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 2, 0, 1);
                { uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result; }
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 4169463940u);
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08052CC9;
                // Called with the same signed halfword from R4+0; the returned pointer is stored
                // at sp+20 and the word at pointer+4 at sp+24.
                Funcs.GetDialogueSpriteDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052CC8)) { return; }
                Scheduler.Cycles += 2 + ROMFetch(2, 4, 4, 5, 0);
                Write32(ctx.R13 + 20, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R0 + 4, 2835720453u);
                Write32(ctx.R13 + 24, ctx.R0);
                ctx.R1 = ctx.R13 + 20;
                ctx.R2 = 0x0u;
                ctx.R0 = 0x2u;
                // Completes the record at sp+20: halfword 2 at +8, halfword 9 at +10, the byte
                // from R4+2 at +12, and zero bytes at +13 and +14; R5 then points at the record.
                Write16(ctx.R1 + 8, (ushort)ctx.R0);
                ctx.R0 = 0x9u;
                Write16(ctx.R1 + 10, (ushort)ctx.R0);
                ctx.R0 = Read8(ctx.R4 + 2, 470293512u);
                Write8(ctx.R1 + 12, (byte)ctx.R0);
                ctx.R0 = ctx.R1;
                Write8(ctx.R0 + 13, (byte)ctx.R2);
                Write8(ctx.R0 + 14, (byte)ctx.R2);
                ctx.R5 = ctx.R0;
            }
        }
    }
}
Scheduler.Cycles += ROMFetch(6, 2, 2, 3, 0);
// movs r2, #1
// negs r2, r2
ctx.R2 = 0x1u;
// 0 minus 1 wraps to 0xFFFFFFFF, which is passed in R2.
ctx.R2 = 0x0u - ctx.R2;
ctx.R1 = 0x0u;
// Stack arguments: sp+0 = 0, sp+4 = 3, sp+8 = 0, sp+12 = the record pointer or zero, sp+16 = the
// halfword kept in R6.
Write32(ctx.R13, ctx.R1);
ctx.R0 = 0x3u;
Write32(ctx.R13 + 4, ctx.R0);
Write32(ctx.R13 + 8, ctx.R1);
Write32(ctx.R13 + 12, ctx.R5);
Write32(ctx.R13 + 16, ctx.R6);
{ uint r0val = ctx.R7; uint rnval = 0; uint result = r0val + rnval; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < r0val; ctx.V = (int)((r0val ^ result) & (rnval ^ result)) < 0; ctx.R0 = result; }
// Register arguments are R0 = incoming R1, R1 = 0, R2 = 0xFFFFFFFF, and R3 = incoming R2.
ctx.R3 = ctx.R8;
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052D01;
Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D00)) { return; }
Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
// R4 = sp+36 is reused as the polling argument on every pass.
ctx.R4 = ctx.R13 + 36;
// Each pass checks pending events, draws a string step, runs frame actions with R0 = 9, then calls
// sub_80144A4 with the address of sp+36; the loop ends only when that call returns zero.
while (true)
{
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08052D07;
    Funcs.DrawDialogueBoxString_Async(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D06)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    // movs r0, #9
    { uint result = 0x9u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R0 = result; }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08052D0D;
    Funcs.DungeonRunFrameActions(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D0C)) { return; }
    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
    {
        uint result = ctx.R4 + 0x0;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = result < ctx.R4;
        ctx.V = (int)((ctx.R4 ^ result) & (0x0 ^ result)) < 0;
        ctx.R0 = result;
    }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08052D13;
    Funcs.sub_80144A4(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D12)) { return; }
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    // cmp r0, #0
    {
        uint result = ctx.R0 - 0x0u;
        ctx.N = (int)result < 0;
        ctx.Z = result == 0;
        ctx.C = ctx.R0 >= 0x0u;
        ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ result)) < 0;
    }
    if (ctx.Z) { break; }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
// The pointer at sp+20 is nonzero only when the portrait path ran, and in that case it is passed
// in R0 to CloseFile.
Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
// ldr r0, [sp, #0x14]
ctx.R0 = Loads.Word(ctx.R13 + 20, 3489779713u);
// cmp r0, #0
{
    uint result = ctx.R0 - 0x0u;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0;
    ctx.C = ctx.R0 >= 0x0u;
    ctx.V = (int)((ctx.R0 ^ 0x0u) & (ctx.R0 ^ result)) < 0;
}
if (ctx.Z)
{
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08052D21;
    Funcs.CloseFile(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D20)) { return; }
}
Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052D25;
// After the wait loop, teardown runs in a fixed order: LoadDungeonMapPalette, then sub_803EAF0
// with 0 and 0.
Funcs.LoadDungeonMapPalette(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D24)) { return; }
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
// movs r0, #0
ctx.R0 = 0x0u;
// movs r1, #0
{ uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R1 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052D2D;
Funcs.sub_803EAF0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D2C)) { return; }
// The epilogue frees the 0x28-byte frame, restores R8 through R3 and then R4 to R7, and pops the
// return address; if it equals funcStart the method returns, an address inside 0x08052C6A to
// 0x08052D44 throws JumpError, and any other address goes to IndirectJump.
Scheduler.Cycles += 4 + ROMFetch(0, 0, 3, 1, 3);
// The word at sp+36, last written through the polling call, becomes the return value in R0.
ctx.R0 = Loads.Word(ctx.R13 + 36, 3154689032u);
// add sp, #0x28
ctx.R13 += 0x28;
// pop {r3}
{ uint r13_22 = ctx.R13; ctx.R3 = Read32(r13_22, 3169893616u); ctx.R13 = r13_22 + 4; }
// mov r8, r3
ctx.R8 = ctx.R3;
// pop {r4,r5,r6,r7}
{ uint r13_23 = ctx.R13; uint tmp_r4 = Read32(r13_23, 1191724808u); uint tmp_r5 = Read32(r13_23 + 4, 1191724808u); uint tmp_r6 = Read32(r13_23 + 8, 1191724808u); uint tmp_r7 = Read32(r13_23 + 12, 1191724808u); Scheduler.Cycles -= SequentialSaving(r13_23, 4); ctx.R13 = r13_23 + 4*4; ctx.R4 = tmp_r4; ctx.R5 = tmp_r5; ctx.R6 = tmp_r6; ctx.R7 = tmp_r7; }
// pop {r1}
// bx r1
{ uint r13_24 = ctx.R13; ctx.R1 = Read32(r13_24, 0); ctx.R13 = r13_24 + 4; uint popTemp = ctx.R1; Scheduler.Cycles += JumpCycles(popTemp, (popTemp & 1) == 1); if ((popTemp & ~1u) != funcStart) { if ((popTemp & ~1u) - 0x08052C6Au < (0x08052D44u - 0x08052C6Au)) { throw Recomp.JumpError("DisplayDungeonMenuMessage", 0x08052D38, popTemp); } Recomp.IndirectJump(ctx, popTemp); return; } }
            }

            /// <summary>
            /// R0 points at two halfword slots, and R1 and R2 point at two entities; each entity is
            /// handled the same way with its own name buffer and slot.
            /// </summary>
            public static void BufferCutsceneProtagonists(RecompContext ctx)
            {
                uint funcStart = ctx.R14 & ~1u;

Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
uint r13_2 = ctx.R13; Write32(r13_2 - 20, ctx.R4); Write32(r13_2 - 16, ctx.R5); Write32(r13_2 - 12, ctx.R6); Write32(r13_2 - 8, ctx.R7); Write32(r13_2 - 4, ctx.R14); Scheduler.Cycles -= SequentialSaving(r13_2 - 20, 5); ctx.R13 = r13_2 - 20;
// R7, R4 and R6 keep the three arguments across the calls.
ctx.R7 = ctx.R0;
ctx.R4 = ctx.R1;
ctx.R6 = ctx.R2;
// adds r0, r4, #0
{ uint r0val = ctx.R4; uint rnval = 0; uint result = r0val + rnval; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < r0val; ctx.V = (int)((r0val ^ result) & (rnval ^ result)) < 0; ctx.R0 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052D53;
Funcs.EntityIsValid(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D52)) { return; }
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
// EntityIsValid's result is reduced to its low byte, e.g. 0x00000100 becomes 0 and takes the
// invalid path.
ctx.R0 <<= 24;
ctx.R5 = ctx.R0 >> 24;
// cmp r5, #0
{ uint result = ctx.R5 - 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = ctx.R5 >= 0x0u; ctx.V = (int)((ctx.R5 ^ 0x0u) & (ctx.R5 ^ result)) < 0; }
if (ctx.Z)
{
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
    // For an invalid entity, the fixed string at 0x080F7AF8 is copied into the buffer at
    // 0x0202DF98, and slot 0 gets R5, which is zero on this path.
    ctx.R0 = 0x0202DF98;
    ctx.R1 = 0x080F7AF8;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // bl strcpy
    {
        ctx.R14 = 0x08052D79;
        Funcs.strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D78)) { return; }
    }
    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
    // strh r5, [r7]
    Write16(ctx.R7, (ushort)ctx.R5);
}
else
{
    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    // For a valid entity, SubstitutePlaceholderStringTags writes into the same buffer with R1 =
    // entity and R2 = 0, then the halfword at offset 4 of the structure that entity+0x70 points to
    // is stored in slot 0.
    ctx.R0 = 0x0202DF98;
    { uint r0val = ctx.R4; uint rnval = 0; uint result = r0val + rnval; ctx.C = result < r0val; ctx.V = (int)((r0val ^ result) & (rnval ^ result)) < 0; ctx.R1 = result; }
    // movs r2, #0
    { uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result; }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // bl SubstitutePlaceholderStringTags
    {
        ctx.R14 = 0x08052D65;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D64)) { return; }
    }
    Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
    // ldr r0, [r4, #0x70]
    ctx.R0 = Loads.Word(ctx.R4 + 0x70, 2151186488u);
    // ldrh r0, [r0, #4]
    ctx.R0 = Loads.Halfword(ctx.R0 + 4, 3758546950u);
    // strh r0, [r7]
    Write16(ctx.R7, (ushort)ctx.R0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
// The second entity follows the same steps with the buffer at 0x0202DFE8, 0x50 bytes after the
// first, and with slot R7+2.
Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
// adds r0, r6, #0
{ uint r0val = ctx.R6; uint rnval = 0; uint result = r0val + rnval; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = result < r0val; ctx.V = (int)((r0val ^ result) & (rnval ^ result)) < 0; ctx.R0 = result; }
Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08052D81;
Funcs.EntityIsValid(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D80)) { return; }
Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 <<= 24;
ctx.R4 = ctx.R0 >> 24;
// cmp r4, #0
{ uint result = ctx.R4 - 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.C = ctx.R4 >= 0x0u; ctx.V = (int)((ctx.R4 ^ 0x0u) & (ctx.R4 ^ result)) < 0; }
if (ctx.Z)
{
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
    ctx.R0 = 0x0202DFE8;
    ctx.R1 = 0x080F7AF8;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // bl strcpy
    {
        ctx.R14 = 0x08052DB1;
        Funcs.strcpy(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052DB0)) { return; }
    }
    Scheduler.Cycles += ROMFetch(0, 1, 0, 0, 0);
    // strh r4, [r7, #2]
    Write16(ctx.R7 + 2, (ushort)ctx.R4);
}
else
{
    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
    ctx.R0 = 0x0202DFE8;
    { uint r0val = ctx.R6; uint rnval = 0; uint result = r0val + rnval; ctx.C = result < r0val; ctx.V = (int)((r0val ^ result) & (rnval ^ result)) < 0; ctx.R1 = result; }
    // movs r2, #0
    { uint result = 0x0u; ctx.N = (int)result < 0; ctx.Z = result == 0; ctx.R2 = result; }
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // bl SubstitutePlaceholderStringTags
    {
        ctx.R14 = 0x08052D93;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052D92)) { return; }
    }
    Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 2, 1);
    // ldr r0, [r6, #0x70]
    ctx.R0 = Loads.Word(ctx.R6 + 0x70, 2155380856u);
    // ldrh r0, [r0, #4]
    ctx.R0 = Loads.Halfword(ctx.R0 + 4, 3758874635u);
    // strh r0, [r7, #2]
    Write16(ctx.R7 + 2, (ushort)ctx.R0);
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
}
// Four words are popped into R4 to R7; the fifth, the return address, goes into R0 and is compared
// with funcStart, and on a mismatch a target inside 0x08052D46 to 0x08052DC0 throws JumpError
// while any other goes to IndirectJump.
Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
// pop {r4,r5,r6,r7}
{ uint r13_18 = ctx.R13; ctx.R4 = Read32(r13_18, 1191200512u); ctx.R5 = Read32(r13_18 + 4, 1191200512u); ctx.R6 = Read32(r13_18 + 8, 1191200512u); ctx.R7 = Read32(r13_18 + 12, 1191200512u); Scheduler.Cycles -= SequentialSaving(r13_18, 4); ctx.R13 = r13_18 + 16; }
// pop {r0}
// bx r0
{ uint r13_19 = ctx.R13; ctx.R0 = Read32(r13_19, 3756580840u); ctx.R13 = r13_19 + 4; uint popTemp = ctx.R0; Scheduler.Cycles += JumpCycles(popTemp, (popTemp & 1) == 1); if ((popTemp & ~1u) != funcStart) { if ((popTemp & ~1u) - 0x08052D46u < (0x08052DC0u - 0x08052D46u)) { throw Recomp.JumpError("BufferCutsceneProtagonists", 0x08052DB6, popTemp); } Recomp.IndirectJump(ctx, popTemp); return; } }
            }

            /// <summary>
            /// Passes its registers unchanged to ShouldDisplayEntity and returns the low byte of
            /// that result.
            /// </summary>
            public static void sub_8052DC0(RecompContext ctx)
            {
                uint funcStart = ctx.R14 & ~1u;

// 0x08052dc0
Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
// Only R14 is pushed, because no other register is saved here.
uint r13_2 = ctx.R13; Write32(r13_2 - 4, ctx.R14); ctx.R13 = r13_2 - 4;
{
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x08052dc7;
    Funcs.ShouldDisplayEntity(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08052dc6)) { return; }
}
// Shifting left then right by 24 zero-extends the low byte, e.g. 0x00000201 gives 1, and sets N
// and Z from it; the popped return address is then checked against funcStart in the same way as in
// the other routines.
Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
// lsls r0, r0, #0x18
ctx.R0 <<= 24;
// lsrs r0, r0, #0x18
{ uint result_8 = ctx.R0 >> 24; ctx.N = (int)result_8 < 0; ctx.Z = result_8 == 0; ctx.C = (ctx.R0 & 0x800000u) != 0; ctx.R0 = result_8; }
// pop {r1}
// bx r1
{ uint r13_3 = ctx.R13; ctx.R1 = Read32(r13_3, 0); ctx.R13 = r13_3 + 4; uint popTemp = ctx.R1; Scheduler.Cycles += JumpCycles(popTemp, (popTemp & 1) == 1); if ((popTemp & ~1u) != funcStart) { if ((popTemp & ~1u) - 0x08052dc2u < (0x08052dceu - 0x08052dc2u)) { throw Recomp.JumpError("sub_8052DC0", 0x08052dcc, popTemp); } Recomp.IndirectJump(ctx, popTemp); return; } }
            }
        }
    }
}
