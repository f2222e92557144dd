/*
 * Runs two status-applying routines that read their arguments from R0–R2 of a shared guest
 * register context, keep guest memory current through the Memory helpers and charge each fetch and
 * access to the global Cycles counter. Each routine saves its callee-saved registers on the guest
 * stack and checks the R1 entity with EntityIsValid. When that check passes, it fills a
 * placeholder string, updates bytes in a data block reached through the word at offset 112 of an
 * entity, and shows a message. Calls pass arguments in R0–R2 with R14 set to a return address, and
 * an unwind in progress can end either routine after any call. Both routines end by popping the
 * saved registers and returning through the popped address.
 */
namespace RecompiledFuncs;
using System;
using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

public static partial class Funcs { // Recompiled functions
public static partial class Original {
    /// <summary>
    /// Takes entities in R0 (kept in R4) and R1 (kept in R5) and works on the block whose pointer
    /// is read from R4+112 (kept in R6). The status is applied only when R5 is valid and
    /// GetEntityType returns 1 for both entities. If the status byte at block+208 is already 2,
    /// only the message loaded from 0x80FBB78 is shown. Otherwise the byte is set to 2, the turn
    /// counters are filled and an index is searched for, followed by a message and
    /// UpdateStatusIconFlags.
    /// </summary>
    public static void DestinyBondStatusTarget(RecompContext ctx) {
        // Bit 0 is cleared so the epilogue can compare the popped return address with the caller's
        // return address.
        uint ctx_lr = ctx.R14 & 0xFFFFFFFEu;
        Cycles += ROMFetch(4, 2, 2, 0, 0);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        uint ctx_sp = ctx.R13;
        // Pushes R4–R7 and R14 as one 20-byte frame, lowest register at the lowest address, and
        // the epilogue pops them in that layout.
        uint ctx_temp_sp = ctx_sp - 20;
        Write32(ctx_temp_sp, ctx.R4);
        Write32(ctx_temp_sp + 4, ctx.R5);
        Write32(ctx_temp_sp + 8, ctx.R6);
        Write32(ctx_temp_sp + 12, ctx.R7);
        Write32(ctx_temp_sp + 16, ctx.R14);
        Cycles -= SequentialSaving(ctx_temp_sp, 5);
        ctx.R13 = ctx_sp - 20;
        // R8 is saved by way of R7 into a further 4-byte slot below the frame, because R8 is
        // cleared below and must be restored at exit.
        ctx.R7 = ctx.R8;
        uint ctx_temp_psp = ctx.R13;
        Write32((ctx_temp_psp - 4), ctx.R7);
        ctx.R13 = ctx_temp_psp - 4;
        ctx.R4 = ctx.R0;
        ctx.R5 = ctx.R1;
        {
            // Copies R5 into R0 as EntityIsValid's argument; the flags this sets are overwritten
            // before anything reads them.
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80780F5u;
        Funcs.EntityIsValid(ctx);
        // When an unwind is under way and TryResumeAt rejects this resume address, returning at
        // once passes the unwind on to this method's caller.
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80780F4u)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte of the result, so Z is set exactly when that
        // byte is zero; for example, a return of 0x100 counts as false.
        ctx.R0 <<= 24;
        {
            uint temp0 = ctx.R0;
            uint temp1 = 0;
            uint temp2 = temp0 - temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp0 >= temp1;
            ctx.V = (((temp0 ^ temp1) & (temp0 ^ temp2)) >> 31) != 0;
        }
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_80781C4;
        }
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078101u;
        Funcs.GetEntityType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078100u)) return;
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R0;
            uint temp1 = 1;
            uint temp2 = temp0 - temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp0 >= temp1;
            ctx.V = (((temp0 ^ temp1) & (temp0 ^ temp2)) >> 31) != 0;
        }
        // A type other than 1 for R4 skips straight to the epilogue, with no message and no state
        // change.
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_80781C4;
        }
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x807810Bu;
        Funcs.GetEntityType(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807810Au)) return;
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R0;
            uint temp1 = 1;
            uint temp2 = temp0 - temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp0 >= temp1;
            ctx.V = (((temp0 ^ temp1) & (temp0 ^ temp2)) >> 31) != 0;
        }
        // R5 must also have type 1; otherwise the routine exits without changes.
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_80781C4;
        }
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        ctx.R6 = Loads.Word(ctx.R4 + 112, 0x1C211C21u);
        // The string routine receives 0x202DF98 in R0, the R4 entity in R1 and 0 in R2.
        ctx.R0 = 0x202DF98u;
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        {
            uint temp0 = 0;
            ctx.N = (int)(temp0) < 0;
            ctx.Z = temp0 == 0;
            ctx.R2 = temp0;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x807811Bu;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807811Au)) return;
        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        // R7 keeps the address of the status byte at block+208 so the store at L_8078134 can write
        // it without recomputing.
        ctx.R7 = ctx.R6;
        ctx.R7 += 208;
        ctx.R0 = Read8(ctx.R7, 0xD029D029u);
        {
            uint temp0 = ctx.R0 - 2;
            ctx.Z = temp0 == 0;
        }
        // A value of 2 goes to the already-active message path; the 2 stored below marks the
        // status as set.
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8078178;
        }
        Cycles += ROMFetch(2, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R0 - 1;
            ctx.Z = temp0 == 0;
        }
        // Only a value of 1 shows the extra message from 0x80FA79C before falling through; any
        // other value besides 2 goes straight to L_8078134.
        if (!ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8078134;
        }
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x80FA79Cu;
        ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29u);
        ctx.R0 = ctx.R4;
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078135u;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078134u)) return;
        L_8078134:
        Cycles += 1 + ROMFetch(7, 2, 1, 1, 0);
        // R8 is used here as a scratch holder for 0, which is later stored at block+218.
        ctx.R0 = 0;
        ctx.R8 = ctx.R0;
        ctx.R0 = 2;
        Write8(ctx.R7, (byte)(ctx.R0 & 0xFF));
        // CalculateStatusTurns receives R5 in R0, 0x80F4EF0 in R1 and 1 in R2.
        ctx.R1 = 0x80F4EF0u;
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        {
            uint temp0 = 1;
            ctx.N = (int)(temp0) < 0;
            ctx.Z = temp0 == 0;
            ctx.R2 = temp0;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078147u;
        Funcs.CalculateStatusTurns(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078146u)) return;
        Cycles += ROMFetch(7, 2, 2, 0, 0);
        // The turn count is stored plus one and cut to a byte, so a result of 3 is stored as 4 and
        // 255 wraps to 0.
        ctx.R0 = ctx.R0 + 1;
        ctx.R1 = ctx.R6;
        ctx.R1 += 217;
        Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
        ctx.R0 = ctx.R6;
        ctx.R0 += 218;
        ctx.R1 = ctx.R8;
        Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x807815Du;
        Funcs.nullsub_74(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807815Cu)) return;
        Cycles += ROMFetch(5, 1, 1, 0, 0);
        ctx.R1 = ctx.R6;
        ctx.R1 += 216;
        // block+216 starts at 255 so that it stays 255 when no slot in the loop matches R5.
        ctx.R0 = 255;
        Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
        ctx.R2 = 0;
        // R2 is the loop index starting at 0, and R3 keeps the address of block+216 for the stores
        // inside the loop.
        ctx.R3 = ctx.R1;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_807818C;
        L_8078178:
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x80FBB78u;
        ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29u);
        ctx.R0 = ctx.R4;
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078185u;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078184u)) return;
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_80781C4;
        L_807818C:
        while (true) {
            Cycles += 4 + ROMFetch(4, 2, 3, 1, 3);
            // Checks pending events once per iteration because the loop itself adds cycles.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = 0x203B418u;
            ctx.R0 = Loads.Word(ctx.R0, 0x4F104F10u);
            // Each slot is 4 bytes, so index 5 reads the word at base + 79308 + 20.
            ctx.R1 = ctx.R2 << 2;
            ctx.R7 = 79308;
            ctx.R0 = ctx.R0 + ctx.R7;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 0xD106D106u);
            {
                uint temp0 = ctx.R5 - ctx.R0;
                ctx.Z = temp0 == 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L_80781AC;
            }
            Cycles += 2 + ROMFetch(2, 1, 1, 2, 1);
            Write8(ctx.R3, (byte)(ctx.R2 & 0xFF));
            // Reads the word at offset 152 of the block pointed to by R5+112 and stores it at
            // block+212.
            ctx.R0 = Loads.Word(ctx.R5 + 112, 0x31D431D4u);
            ctx.R1 = ctx.R6;
            ctx.R1 += 212;
            ctx.R0 += 152;
            ctx.R0 = Loads.Word(ctx.R0, 0x32013201u);
            Write32(ctx.R1, ctx.R0);
            L_80781AC:
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // The compare is taken after the increment. At R2 = 20, 20 − 19 = 1 gives Z clear and
            // N equal to V, which is a signed greater-than and ends the loop; at R2 = 19 the
            // result is zero and the loop continues.
            ctx.R2 = ctx.R2 + 1;
            {
                uint temp1 = ctx.R2;
                uint temp0 = 19;
                uint temp2 = temp1 - temp0;
                ctx.N = ((int)(temp2) < 0);
                ctx.Z = (temp2 == 0);
                ctx.V = (((temp1 ^ temp0) & (temp1 ^ temp2)) >> 31) != 0;
            }
            if (!ctx.Z && ctx.N == ctx.V)
                break;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // After the scan, the message loaded from 0x80FBB4C is shown with R4 and R5, and then R5's
        // status icons are updated.
        ctx.R0 = 0x80FBB4Cu;
        ctx.R2 = Loads.Word(ctx.R0, 0x1C291C29u);
        ctx.R0 = ctx.R4;
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80781BFu;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80781BEu)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R5;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80781C5u;
        Funcs.UpdateStatusIconFlags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80781C4u)) return;
        L_80781C4:
        Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
        ctx_sp = ctx.R13;
        ctx.R3 = Read32(ctx_sp, 0xBCF0BCF0u);
        ctx.R8 = ctx.R3;
        ctx_sp = ctx_sp + 4;
        ctx.R13 = ctx_sp;
        ctx.R4 = Read32(ctx_sp, 0x47004700u);
        ctx.R5 = Read32(ctx_sp + 4, 0x47004700u);
        ctx.R6 = Read32(ctx_sp + 8, 0x47004700u);
        ctx.R7 = Read32(ctx_sp + 12, 0x47004700u);
        Cycles -= SequentialSaving(ctx_sp, 4);
        ctx_sp = ctx_sp + 16;
        ctx.R13 = ctx_sp;
        // The saved R14 slot is read last and the stack ends 24 bytes above its position just
        // before the prologue pushes, which matches what was pushed.
        ctx.R0 = Read32(ctx_sp, 0x00000000u);
        ctx.R13 = ctx_sp + 4u;
        uint ctx_branch_target = ctx.R0;
        Cycles += JumpCycles(ctx_branch_target, (ctx_branch_target & 0x1) != 0);
        // When the popped target equals the entry return address, the method simply returns. A
        // target inside the window bounded by the two constants raises JumpError, and any other
        // target is dispatched through IndirectJump.
        if ((ctx_branch_target & ~1u) != ctx_lr) {
            if ((ctx_branch_target & ~1u) - (134709478 & ~1) < ((134709724 & ~1) - (134709478 & ~1))) {
                throw Recomp.JumpError("DestinyBondStatusTarget", 0x80781CCu, ctx_branch_target);
            }
            Recomp.IndirectJump(ctx, ctx_branch_target);
        }
        return;
    }
    /// <summary>
    /// Takes a message entity in R0 (kept in R7), a target in R1 (kept in R4) and a value in R2
    /// (kept in R6), and works on the block whose pointer is read from R4+112 (kept in R5). Unlike
    /// the routine above, there is no type check. If the byte at block+220 is already 1, only the
    /// message from 0x80FB764 is shown. Otherwise that byte is set to 1, R6+1 goes to block+221,
    /// sub_8041CDC runs and the message from 0x80FB73C is shown. Both paths end with
    /// UpdateStatusIconFlags on R4.
    /// </summary>
    public static void SureShotStatusTarget(RecompContext ctx) {
        uint ctx_lr = ctx.R14 & 0xFFFFFFFEu;
        Cycles += ROMFetch(5, 1, 1, 0, 0);
        if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
        uint ctx_sp = ctx.R13;
        uint ctx_temp_sp = ctx_sp - 20;
        Write32(ctx_temp_sp, ctx.R4);
        Write32(ctx_temp_sp + 4, ctx.R5);
        Write32(ctx_temp_sp + 8, ctx.R6);
        Write32(ctx_temp_sp + 12, ctx.R7);
        Write32(ctx_temp_sp + 16, ctx.R14);
        Cycles -= SequentialSaving(ctx_temp_sp, 5);
        ctx.R13 = ctx_sp - 20;
        // Only R4–R7 and R14 are pushed here, since this routine never changes R8.
        ctx.R7 = ctx.R0;
        ctx.R4 = ctx.R1;
        ctx.R6 = ctx.R2;
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80781EBu;
        Funcs.EntityIsValid(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80781EAu)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 <<= 24;
        {
            uint temp0 = ctx.R0;
            uint temp1 = 0;
            uint temp2 = temp0 - temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp0 >= temp1;
            ctx.V = (((temp0 ^ temp1) & (temp0 ^ temp2)) >> 31) != 0;
        }
        // A zero low byte from EntityIsValid skips straight to the epilogue, with no string,
        // message or state change.
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8078242;
        }
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        ctx.R5 = Loads.Word(ctx.R4 + 112, 0x1C211C21u);
        ctx.R0 = 0x202DF98u;
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        {
            uint temp0 = 0;
            ctx.N = (int)(temp0) < 0;
            ctx.Z = temp0 == 0;
            ctx.R2 = temp0;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x80781FDu;
        Funcs.SubstitutePlaceholderStringTags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80781FCu)) return;
        Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
        ctx.R1 = ctx.R5;
        ctx.R1 += 220;
        // R1 keeps the address of block+220 so the non-matching path can store 1 there directly.
        ctx.R0 = Read8(ctx.R1, 0xD014D014u);
        {
            uint temp0 = ctx.R0 - 1;
            ctx.Z = temp0 == 0;
        }
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8078230;
        }
        Cycles += ROMFetch(5, 2, 2, 0, 0);
        ctx.R0 = 1;
        Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
        // The R2 argument is stored plus one and cut to a byte, so R2 = 2 stores 3.
        ctx.R1 = ctx.R6 + 1;
        ctx.R0 = ctx.R5;
        ctx.R0 += 221;
        Write8(ctx.R0, (byte)(ctx.R1 & 0xFF));
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078219u;
        Funcs.sub_8041CDC(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078218u)) return;
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        ctx.R0 = 0x80FB73Cu;
        // TryDisplayDungeonLoggableMessage3_Async receives R7 in R0, R4 in R1 and the word loaded
        // from 0x80FB73C in R2.
        ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
        ctx.R0 = ctx.R7;
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078225u;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078224u)) return;
        Cycles += ROMFetch(1, 0, 0, 0, 0);
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        goto L_807823C;
        L_8078230:
        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
        // The message pointer here comes from 0x80FB764, while the arguments in R0 and R1 are the
        // same as on the other path.
        ctx.R0 = 0x80FB764u;
        ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21u);
        ctx.R0 = ctx.R7;
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R1 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x807823Du;
        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x807823Cu)) return;
        L_807823C:
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        {
            uint temp0 = ctx.R4;
            uint temp1 = 0;
            uint temp2 = temp0 + temp1;
            ctx.N = (int)(temp2) < 0;
            ctx.Z = temp2 == 0;
            ctx.C = temp2 < temp0;
            ctx.V = (((temp0 ^ temp2) & (temp1 ^ temp2)) >> 31) != 0;
            ctx.R0 = temp2;
        }
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        ctx.R14 = 0x8078243u;
        // Both message paths meet at L_807823C, so the icon flags are refreshed whether or not
        // block+220 was changed.
        Funcs.UpdateStatusIconFlags(ctx);
        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8078242u)) return;
        L_8078242:
        Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
        // Restores R4–R7 from the 16-byte block and then reads the saved R14 into R0 as the return
        // target.
        ctx_sp = ctx.R13;
        ctx.R4 = Read32(ctx_sp, 0x47004700u);
        ctx.R5 = Read32(ctx_sp + 4, 0x47004700u);
        ctx.R6 = Read32(ctx_sp + 8, 0x47004700u);
        ctx.R7 = Read32(ctx_sp + 12, 0x47004700u);
        Cycles -= SequentialSaving(ctx_sp, 4);
        ctx_sp = ctx_sp + 16;
        ctx.R13 = ctx_sp;
        ctx.R0 = Read32(ctx_sp, 0xB764B764u);
        ctx.R13 = ctx_sp + 4u;
        uint ctx_branch_target = ctx.R0;
        Cycles += JumpCycles(ctx_branch_target, (ctx_branch_target & 0x1) != 0);
        // Uses the same return check as the routine above, but with this routine's own pair of
        // window bounds in the JumpError test.
        if ((ctx_branch_target & ~1u) != ctx_lr) {
            if ((ctx_branch_target & ~1u) - (134709726 & ~1) < ((134709836 & ~1) - (134709726 & ~1))) {
                throw Recomp.JumpError("SureShotStatusTarget", 0x8078246u, ctx_branch_target);
            }
            Recomp.IndirectJump(ctx, ctx_branch_target);
        }
        return;
    }
}
}
