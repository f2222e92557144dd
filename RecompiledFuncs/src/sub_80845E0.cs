/*
 * Runs a dungeon routine on the entity pointer passed in R0. It fills slots of the text buffer at
 * 0x202DF98 with the GetLeader result and the entity, then checks the entity with sub_8070BC0. It
 * then scans four entity pointers stored at offset 0x1357C of the block that 0x203B418 points to,
 * looking for a valid one whose info byte at +0x40 is 0x47 or 0x4A. A zero result from any check
 * ends at one shared DisplayDungeonMessage_Async call. Success shows a message, updates both
 * entities, and repeats DisplayDungeonYesNoMessage_Async prompts until an exit answer, relying on
 * callees leaving R4–R9 unchanged. Every call is followed by an unwinding check, and
 * Scheduler.Cycles is charged per block, with events handled at entry and at loop heads.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
public static partial class Funcs {
public static partial class Original {
    /// <summary>
    /// Takes the entity pointer in ctx.R0 and the return address in ctx.R14. R4–R9 are pushed on
    /// entry and popped at label_80847B0, which every path reaches unless a callee unwinds; an
    /// unwinding path returns early and skips the restore.
    /// </summary>
    public static void sub_80845E0(RecompContext ctx) {
        // Keeps the entry return address with the Thumb bit cleared, because ctx.R14 is
        // overwritten by each call. The exit compares the popped address against it to choose a
        // plain return or an indirect jump.
        uint r15_target = (ctx.R14 & ~1u);
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 5, 0, 2);
        // Events are serviced before any guest state changes, so a pending event runs with the
        // caller's registers intact.
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // push {r4-r7, lr}
        { uint a = ctx.R13; uint addr = a - 20; Memory.Write32(addr, ctx.R4); Memory.Write32(addr + 4, ctx.R5); Memory.Write32(addr + 8, ctx.R6); Memory.Write32(addr + 12, ctx.R7); Memory.Write32(addr + 16, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5); ctx.R13 = a - 20; }
        // mov r7,r9
        ctx.R7 = ctx.R9;
        // mov r6,r8
        ctx.R6 = ctx.R8;
        // push {r6-r7}
        { uint a = ctx.R13; uint addr = a - 8; Memory.Write32(addr, ctx.R6); Memory.Write32(addr + 4, ctx.R7); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); ctx.R13 = a - 8; }
        // adds r6,r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R6 = cr; }
        // ldr r0,[r6,#0x70]
        ctx.R0 = Loads.Word(ctx.R6 + 0x70u, 654321408u);
        // mov r8,r0
        ctx.R8 = ctx.R0;
        // movs r7,#0x0
        ctx.R7 = 0;
        // movs r1,#0x0
        ctx.R1 = 0;
        // A movs with zero always leaves N false and Z true. R9 is cleared from this R1, so R7 and
        // R9 both start at 0, meaning no partner has been recorded yet.
        ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
        // mov r9,r1
        ctx.R9 = ctx.R1;
        // ldr r4,[pc,#0xd8]
        ctx.R4 = 0x202DF98u;
        // bl GetLeader
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // The odd return address carries the Thumb bit. GetLeader's R0 result becomes R1 for the
        // next call, whose destination is the 0x202DF98 buffer held in R4, with R2 = 0.
        ctx.R14 = 0x80845FBu; Funcs.GetLeader(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80845FAu)) return;
        // Reached only when no unwinding is in progress, or after TryResumeAt accepted the resume
        // point just after the call.
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // adds r1,r0,#0
        ctx.R1 = ctx.R0;
        // adds r0,r4,#0
        { uint a = ctx.R4; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // bl SubstitutePlaceholderStringTags
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Fills the first buffer slot at 0x202DF98. R4 then steps by 0x50, so the second call
        // writes 0x202DFE8 using the entity in R6.
        ctx.R14 = 0x8084605u; Funcs.SubstitutePlaceholderStringTags(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084604u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
        // adds r4,#0x50
        ctx.R4 = ctx.R4 + 0x50;
        // mov r0,r4
        ctx.R0 = ctx.R4;
        // adds r1,r6,#0
        { uint a = ctx.R6; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R1 = cr; }
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // bl SubstitutePlaceholderStringTags
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8084611u; Funcs.SubstitutePlaceholderStringTags(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084610u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r0,r6,#0
        { uint a = ctx.R6; uint b = 0u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // bl sub_8070BC0
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Only the low byte of sub_8070BC0's result counts, because of the shift by 24 before the
        // compare. For example, 0x100 becomes 0 and takes the failure message.
        ctx.R14 = 0x8084617u; Funcs.sub_8070BC0(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084616u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsls r0,r0,#24
        ctx.R0 = ctx.R0 << 24;
        // cmp r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_808466C
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808466C;
         }
        // Zero result: R0 gets 0x80FA530, a table entry that holds the message pointer, and
        // control jumps to the shared display tail.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        // ldr r0,[pc,#0x130]
        ctx.R0 = 0x80FA530u;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80846EA;
// Reached from the scan on the first match only. The partner goes into R7 and its info pointer,
// read from +0x70, into R9, and the remaining slots are skipped.
label_8084666:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // mov r7,r4
        ctx.R7 = ctx.R4;
        // ldr r2,[r7,#0x70]
        ctx.R2 = Loads.Word(ctx.R7 + 0x70u, 3760316449u);
        // mov r9,r2
        ctx.R9 = ctx.R2;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80846AA;
// R5 is the slot index for the scan and starts at 0.
label_808466C:
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // movs r5,#0x0
        ctx.R5 = 0;
// Loop head, where events are checked on each pass. The slot address is *(0x203B418) + 0x1357C +
// R5*4; for R5 = 2 that is base + 0x13584.
label_808466E:
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // ldr r0,[pc,#0x120]
        ctx.R0 = 0x203B418u;
        // ldr r0,[r0]
        ctx.R0 = Loads.Word(ctx.R0, 1242188298u);
        // lsls r1,r5,#2
        ctx.R1 = ctx.R5 << 2;
        // ldr r2,[pc,#0x120]
        ctx.R2 = 0x1357Cu;
        // adds r0,r0,r2
        ctx.R0 = ctx.R0 + ctx.R2;
        // adds r0,r0,r1
        ctx.R0 = ctx.R0 + ctx.R1;
        // ldr r4,[r0]
        ctx.R4 = Loads.Word(ctx.R0, 4156618688u);
        // adds r0,r4,#0
        { uint a = ctx.R4; uint b = 0u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // bl EntityIsValid
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // A zero low byte from EntityIsValid means an empty or invalid slot, which goes straight
        // to the increment without reading its info.
        ctx.R14 = 0x8084647u; Funcs.EntityIsValid(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084646u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsls r0,r0,#24
        ctx.R0 = ctx.R0 << 24;
        // cmp r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; }
        // beq label_80846A2
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80846A2;
         }
        // Reads the slot's info pointer at +0x70 and tests the byte at +0x40. A value of 0x4A or
        // 0x47 counts as a match.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
        // ldr r0,[r4,#0x70]
        ctx.R0 = Loads.Word(ctx.R4 + 0x70u, 2013296640u);
        // adds r0,#0x40
        ctx.R0 = ctx.R0 + 0x40;
        // ldrb r0,[r0]
        ctx.R0 = Memory.Read8(ctx.R0, 3489779713u);
        // cmp r0,#0x4a
        { uint a = ctx.R0; uint b = 0x4au; uint cr = a - b; ctx.Z = cr == 0; }
        // beq label_808469E
        if (ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808469E;
         }
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0,#0x47
        { uint a = ctx.R0; uint b = 0x47u; uint cr = a - b; ctx.Z = cr == 0; }
        // bne label_808469A
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808469A;
         }
// The match test is turned into R0 = 1 or 0 here and retested at label_80846A0, so both paths join
// before the branch.
label_808469E:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // movs r0,#0x1
        ctx.R0 = 1;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80846A0;
label_808469A:
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        // movs r0,#0x0
        ctx.R0 = 0;
label_80846A0:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; }
        // bne label_8084666
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8084666;
         }
// The ble is a signed compare, so the loop runs while R5 <= 3 and covers slots 0 to 3. When R5
// becomes 4 it falls through with R7 still 0 if no slot matched.
label_80846A2:
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r5,r5,#1
        ctx.R5 = ctx.R5 + 1;
        // cmp r5,#0x3
        { uint a = ctx.R5; uint b = 0x3u; uint cr = a - b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // ble label_808466E
        if (ctx.Z || (ctx.N != ctx.V)) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808466E;
         }
// R7 is zero only when the scan found no match, which leads to message 0x80FA52C.
label_80846AA:
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r7,#0
        { uint a = ctx.R7; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_80846B6
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80846B6;
         }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        // ldr r0,[pc,#0xd8]
        ctx.R0 = 0x80FA52Cu;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80846EA;
// Writes the partner into the buffer at 0x202E038, which is 0x202DF98 + 0xA0, the third 0x50-byte
// step after the two earlier slots.
label_80846B6:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
        // ldr r0,[pc,#0xd8]
        ctx.R0 = 0x202E038u;
        // adds r1,r7,#0
        { uint a = ctx.R7; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R1 = cr; }
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // bl SubstitutePlaceholderStringTags
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x808468Bu; Funcs.SubstitutePlaceholderStringTags(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808468Au)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r0,r7,#0
        { uint a = ctx.R7; uint b = 0u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // bl sub_8070BC0
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Runs the same low-byte sub_8070BC0 test on the partner; zero leads to message 0x80FA54C.
        ctx.R14 = 0x8084691u; Funcs.sub_8070BC0(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084690u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsls r0,r0,#24
        ctx.R0 = ctx.R0 << 24;
        // cmp r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_80846D2
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80846D2;
         }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
        // ldr r0,[pc,#0xc0]
        ctx.R0 = 0x80FA54Cu;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80846EA;
label_80846D2:
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
        // mov r0,r6
        ctx.R0 = ctx.R6;
        // adds r1,r7,#0
        { uint a = ctx.R7; uint b = 0u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R1 = cr; }
        // bl CanSeeTarget
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // CanSeeTarget gets the entity in R0 and the partner in R1. A nonzero low byte continues
        // at label_80846F2; zero falls to message 0x80FA500.
        ctx.R14 = 0x80846ADu; Funcs.CanSeeTarget(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846ACu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // lsls r0,r0,#24
        ctx.R0 = ctx.R0 << 24;
        // cmp r0,#0
        { uint a = ctx.R0; uint b = 0u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_80846F2
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_80846F2;
         }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
        // ldr r0,[pc,#0x4c]
        ctx.R0 = 0x80FA500u;
// Shared tail for the four zero-result cases. R1 is loaded from the word at the table address in
// R0, R0 and R2 are set to 0 and 1, and the method then exits.
label_80846EA:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        // ldr r1,[r0,#0]
        ctx.R1 = Loads.Word(ctx.R0, 570499585u);
        // movs r0,#0
        ctx.R0 = 0;
        // movs r2,#0x1
        ctx.R2 = 1;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl DisplayDungeonMessage_Async
        ctx.R14 = 0x80846BFu; Funcs.DisplayDungeonMessage_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846BEu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80847B0;
// Success path: shows the message from 0x80FA4D4 with the same R0 = 0 and R2 = 1 arguments as the
// shared tail.
label_80846F2:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // ldr r0,[pc,#0x38]
        ctx.R0 = 0x80FA4D4u;
        // ldr r1,[r0,#0]
        ctx.R1 = Loads.Word(ctx.R0, 570499585u);
        // movs r0,#0
        ctx.R0 = 0;
        // movs r2,#0x1
        ctx.R2 = 1;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl DisplayDungeonMessage_Async
        ctx.R14 = 0x80846D1u; Funcs.DisplayDungeonMessage_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846D0u)) return;
        // R8 still holds the entity's info pointer loaded at entry. The halfword at +2 is
        // sign-extended, so 0xFFFF reaches sub_80843BC as 0xFFFFFFFF.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
        // mov r1,r8
        ctx.R1 = ctx.R8;
        // movs r2,#0x2
        ctx.R2 = 2;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // ldrsh r0,[r1,r2]
        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4268883569u);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl sub_80843BC
        ctx.R14 = 0x80846DBu; Funcs.sub_80843BC(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846DAu)) return;
        // R5 keeps 0x203B418 for the stores after the prompts. The byte at *(0x203B418) + 0x644 is
        // written to the partner's info +0x40, the byte the scan matched against 0x47 and 0x4A.
        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 3, 3, 2, 2);
        // ldr r5,[pc,#0x48]
        ctx.R5 = 0x203B418u;
        // ldr r0,[r5,#0]
        ctx.R0 = Loads.Word(ctx.R5, 406853696u);
        // ldr r1,[pc,#0x4c]
        ctx.R1 = 0x644u;
        // adds r0,r0,r1
        ctx.R0 = ctx.R0 + ctx.R1;
        // ldrb r1,[r0]
        ctx.R1 = Memory.Read8(ctx.R0, 809513024u);
        // mov r0,r9
        ctx.R0 = ctx.R9;
        // adds r0,#0x40
        ctx.R0 = ctx.R0 + 0x40;
        // strb r1,[r0]
        Memory.Write8(ctx.R0, (byte)ctx.R1);
        // adds r0,r6,#4
        { uint a = ctx.R6; uint b = 4u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // bl sub_8042A34
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // Both sub_8042A34 calls get the entity address plus 4, first for the entity in R6 and
        // then for the partner in R7.
        ctx.R14 = 0x80846F1u; Funcs.sub_8042A34(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846F0u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // adds r0,r7,#4
        { uint a = ctx.R7; uint b = 4u; uint cr = a + b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R0 = cr; }
        // bl sub_8042A34
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80846F7u; Funcs.sub_8042A34(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80846F6u)) return;
        // 0x87 << 2 = 0x21C (540). It is kept in R4 so that both HandleFaint_Async calls, for the
        // entity and then the partner, get the same R1 with R2 = 0.
        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
        // movs r4,#0x87
        ctx.R4 = 0x87u;
        // lsls r4,r4,#2
        ctx.R4 = ctx.R4 << 2;
        // movs r0,r6
        ctx.R0 = ctx.R6;
        // adds r1,r4,#0
        { uint a = ctx.R4; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R1 = cr; }
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // bl HandleFaint_Async
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8084705u; Funcs.HandleFaint_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084704u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
        // movs r0,r7
        ctx.R0 = ctx.R7;
        // adds r1,r4,#0
        { uint a = ctx.R4; uint b = 0u; uint cr = a + b; ctx.C = cr < a; ctx.V = ((a ^ cr) & (b ^ cr)) >> 31 != 0; ctx.R1 = cr; }
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        // bl HandleFaint_Async
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x808470Fu; Funcs.HandleFaint_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808470Eu)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // movs r0,#0x1
        ctx.R0 = 1;
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        // bl sub_804178C_Async
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8084715u; Funcs.sub_804178C_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084714u)) return;
        // R4 holds the prompt table entry for the whole loop, and [R4] is reloaded on every pass.
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
        // ldr r4,[pc,#0x24]
        ctx.R4 = 0x80FA4D8u;
// Loop head with an event check, because the loop ends only when a prompt result lets it exit.
label_808474E:
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
        // movs r0,#0
        ctx.R0 = 0;
        // ldr r1,[r4,#0]
        ctx.R1 = Loads.Word(ctx.R4, 4157536206u);
        // movs r2,#0x1
        ctx.R2 = 1;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl DisplayDungeonYesNoMessage_Async
        ctx.R14 = 0x8084721u; Funcs.DisplayDungeonYesNoMessage_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084720u)) return;
        // A first-prompt result of 1 leads to the confirmation at 0x80FA394; any other value leads
        // to the alternative prompt at label_8084790.
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0,#0x1
        { uint a = ctx.R0; uint b = 0x1u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_8084790
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_8084790;
         }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // ldr r0,[pc,#0x6c]
        ctx.R0 = 0x80FA394u;
        // ldr r1,[r0,#0]
        ctx.R1 = Loads.Word(ctx.R0, 570434048u);
        // movs r0,#0
        ctx.R0 = 0;
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl DisplayDungeonYesNoMessage_Async
        ctx.R14 = 0x8084731u; Funcs.DisplayDungeonYesNoMessage_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084730u)) return;
        // If the confirmation result is not 1, the first prompt repeats. If it is 1, that value
        // and then 2 are stored as bytes at +4 and +0x11 of the block at *(0x203B418), through R5.
        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        // mov r1,r0
        ctx.R1 = ctx.R0;
        // cmp r1,#0x1
        { uint a = ctx.R1; uint b = 0x1u; uint cr = a - b; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // bne label_808474E
        if (!ctx.Z) { Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808474E;
         }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
        // ldr r0,[r5,#0]
        ctx.R0 = Loads.Word(ctx.R5, 1747544105u);
        // strb r1,[r0,#0x4]
        Memory.Write8(ctx.R0 + 4, (byte)ctx.R1);
        // ldr r1,[r5,#0]
        ctx.R1 = Loads.Word(ctx.R5, 1950905416u);
        // movs r0,#0x2
        ctx.R0 = 2;
        ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
        // strb r0,[r1,#0x11]
        Memory.Write8(ctx.R1 + 17, (byte)ctx.R0);
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_80847B0;
// Alternative prompt at 0x80FA3B8. A result of 1 exits without any stores; anything else repeats
// the first prompt. For example, 0 then 1 exits with nothing written.
label_8084790:
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
        // ldr r0,[pc,#0xa4]
        ctx.R0 = 0x80FA3B8u;
        // ldr r1,[r0,#0]
        ctx.R1 = Loads.Word(ctx.R0, 570434048u);
        // movs r0,#0
        ctx.R0 = 0;
        // movs r2,#0x0
        ctx.R2 = 0;
        ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        // bl DisplayDungeonYesNoMessage_Async
        ctx.R14 = 0x8084765u; Funcs.DisplayDungeonYesNoMessage_Async(ctx);
        // vram: suspend
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8084764u)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
        // cmp r0,#0x1
        { uint a = ctx.R0; uint b = 0x1u; uint cr = a - b; ctx.N = (int)cr < 0; ctx.Z = cr == 0; ctx.C = a >= b; ctx.V = ((a ^ b) & (a ^ cr)) >> 31 != 0; }
        // beq label_80847B0
        if (ctx.Z) goto label_80847B0;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        goto label_808474E;
// Pops in reverse push order: R3 and R4 receive the pushed copies of R8 and R9, then R4–R7 and the
// return address are restored. R0 and R3 are not preserved.
label_80847B0:
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
        // pop {r3-r4}
        { uint a = ctx.R13; uint addr = a;
            ctx.R3 = Memory.Read32(addr, 1184974497u);
            // Multi-register transfers subtract a sequential-access saving, matching the pushes on
            // entry.
            ctx.R4 = Memory.Read32(addr + 4, 1184974497u); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 2); ctx.R13 = a + 8; }
        // mov r8,r3
        ctx.R8 = ctx.R3;
        // mov r9,r4
        ctx.R9 = ctx.R4;
        // pop {r4-r7}
        { uint a = ctx.R13; uint addr = a;
            ctx.R4 = Memory.Read32(addr, 1191200512u);
            ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
            ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
            ctx.R7 = Memory.Read32(addr + 12, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4); ctx.R13 = a + 16; }
        // pop {r0}
        { uint a = ctx.R13; uint addr = a;
            ctx.R0 = Memory.Read32(addr, 2746786744u); ctx.R13 = a + 4; }
        // R0 holds the popped return address, so the jump cost depends on its target and its Thumb
        // bit.
        Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
        // A matching address simply returns to the caller. Otherwise, a target in the 0x196-byte
        // window from 0x80845E2 throws Recomp.JumpError, and any other target goes through
        // Recomp.IndirectJump.
        if ((ctx.R0 & ~1u) != r15_target) {
        if ((ctx.R0 & ~1u) - 0x80845E2u < 0x196u) throw Recomp.JumpError("sub_80845E0", 0x8084772u, ctx.R0); Recomp.IndirectJump(ctx, ctx.R0); }
    }
}
}
}
