using System;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_804A49C(LibRecomp.RecompContext ctx)
        {
            // Entry return address with the Thumb bit cleared, kept so the epilogue can recognise
            // a plain return to the caller.
            uint recomp_T = ctx.R14 & 4294967294u;
            // push {r4, r5, r6, r7, lr}
            AGBModern.Scheduler.Cycles += 15 + LibRecomp.CPUTiming.ROMFetch(30, 8, 14, 8, 11);
            // Pending scheduler events are serviced once the cycle count reaches the next event.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            uint old_sp0_ = ctx.R13;
            uint SP_push0_ = old_sp0_ - 20u;
            AGBModern.Memory.Write32(SP_push0_, ctx.R4);
            AGBModern.Memory.Write32(SP_push0_ + 4u, ctx.R5);
            AGBModern.Memory.Write32(SP_push0_ + 8u, ctx.R6);
            AGBModern.Memory.Write32(SP_push0_ + 12u, ctx.R7);
            AGBModern.Memory.Write32(SP_push0_ + 16u, ctx.R14);
            // The sequential stores after the first cost less than the per-access charge, so the
            // difference is taken back.
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(SP_push0_, 5);
            ctx.R13 = old_sp0_ - 20u;
            // mov r7, r10
            ctx.R7 = ctx.R10;
            // mov r6, r9
            ctx.R6 = ctx.R9;
            // mov r5, r8
            ctx.R5 = ctx.R8;
            // push {r5, r6, r7}
            uint old_sp1_ = ctx.R13;
            uint SP_push1_ = old_sp1_ - 12u;
            AGBModern.Memory.Write32(SP_push1_, ctx.R5);
            AGBModern.Memory.Write32(SP_push1_ + 4u, ctx.R6);
            AGBModern.Memory.Write32(SP_push1_ + 8u, ctx.R7);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(SP_push1_, 3);
            // After this push sp drops another 24 bytes for locals: [sp] and [sp+4] hold the two
            // setting bytes, [sp+8] the entries left, [sp+0xc] the GetTile row argument, [sp+0x10]
            // the row offset inside a block and [sp+0x14] the destination row.
            ctx.R13 = old_sp1_ - 12u;
            // sub sp, #0x18
            ctx.R13 = ctx.R13 - 24u;
            // ldr r2, [pc, #0xb8] (=0x203b418)
            ctx.R2 = 33797144u;
            // ldr r7, [r2]
            ctx.R7 = LibRecomp.Loads.Word(ctx.R2, 419043578u);
            // ldr r3, [pc, #0xb8] (=0x18210)
            ctx.R3 = 98832u;
            // add r2, r7, r3
            ctx.R2 = ctx.R7 + ctx.R3;
            // ldrb r2, [r2]
            ctx.R2 = AGBModern.Memory.Read8(ctx.R2, 1277119519u);
            // str r2, [r13]
            AGBModern.Memory.Write32(ctx.R13, ctx.R2);
            // ldr r4, [pc, #0xb0] (=0x1820f)
            ctx.R4 = 98831u;
            // add r2, r7, r4
            ctx.R2 = ctx.R7 + ctx.R4;
            // ldrb r2, [r2]
            ctx.R2 = AGBModern.Memory.Read8(ctx.R2, 991968032u);
            // str r2, [r13, #4]
            AGBModern.Memory.Write32(ctx.R13 + 4u, ctx.R2);
            // sub r3, #0x20
            ctx.R3 = ctx.R3 - 32u;
            // add r2, r7, r3
            ctx.R2 = ctx.R7 + ctx.R3;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r2, [r2, r4]
            ctx.R2 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 855782146u);
            // adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;
            // adds r3, #2
            ctx.R3 = ctx.R3 + 2u;
            // add r0, r7, r3
            ctx.R0 = ctx.R7 + ctx.R3;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r0, [r0, r4]
            ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 282202322u);
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // asrs r2, r2, #3
            ctx.R2 = (uint)((int)ctx.R2 >> 3);
            // r8 is the tile column: camera x plus the r0 offset, divided by 8 with an arithmetic
            // shift so negatives round down. 100 + 20 gives 15 and -5 gives -1. Each coordinate
            // plus 30, times 2, indexes two halfword tables. The first gives the offset inside a
            // 3-wide group and the second the coordinate passed to GetTile. Column 15 reads 90
            // bytes in, column -1 reads 58.
            ctx.R8 = ctx.R2;
            // asrs r0, r0, #3
            ctx.R0 = (uint)((int)ctx.R0 >> 3);
            // str r0, [r13, #0x14]
            AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R0);
            // ldr r2, [pc, #0xa0] (=0x80f6a4a)
            ctx.R2 = 135227978u;
            // mov r0, r8
            ctx.R0 = ctx.R8;
            // adds r0, #0x1e
            ctx.R0 = ctx.R0 + 30u;
            // lsls r0, r0, #1
            ctx.R0 = ctx.R0 << 1;
            // adds r1, r0, r2
            ctx.R1 = ctx.R0 + ctx.R2;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r3, [r1, r4]
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R4, 1226066196u);
            // mov r9, r3
            ctx.R9 = ctx.R3;
            // ldr r1, [pc, #0x98] (=0x80f6c06)
            ctx.R1 = 135228422u;
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r3, [r0, r4]
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 2550503429u);
            // mov r10, r3
            ctx.R10 = ctx.R3;
            // ldr r0, [r13, #0x14]
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 20u, 4194368u);
            // adds r0, #0x1e
            ctx.R0 = ctx.R0 + 30u;
            // lsls r0, r0, #1
            ctx.R0 = ctx.R0 << 1;
            // adds r2, r0, r2
            ctx.R2 = ctx.R0 + ctx.R2;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r3, [r2, r4]
            ctx.R3 = LibRecomp.Loads.SignedHalfword(ctx.R2 + ctx.R4, 406853696u);
            // str r3, [r13, #0x10]
            AGBModern.Memory.Write32(ctx.R13 + 16u, ctx.R3);
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // movs r2, #0
            ctx.R2 = 0u;
            // ldrsh r1, [r0, r2]
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 5767256u);
            // str r1, [r13, #0xc]
            AGBModern.Memory.Write32(ctx.R13 + 12u, ctx.R1);
            // lsls r0, r3, #1
            ctx.R0 = ctx.R3 << 1;
            // adds r0, r0, r3
            ctx.R0 = ctx.R0 + ctx.R3;
            // mov r3, r9
            ctx.R3 = ctx.R9;
            // adds r6, r3, r0
            uint tmp83_ = ctx.R3;
            // r6 is the entry index inside a tile's 3x3 block: column offset r9 plus 3 times the
            // row offset. Offsets 1 and 2 give 7, so copying starts 14 bytes into the block. These
            // flags mirror the Thumb adds, and nothing here reads them before they are set again.
            uint tmp84_ = ctx.R0;
            uint recomp_sum85_ = tmp83_ + tmp84_;
            ctx.N = (int)recomp_sum85_ < 0;
            ctx.Z = recomp_sum85_ == 0u;
            ctx.C = recomp_sum85_ < tmp83_;
            ctx.V = (int)((tmp83_ ^ recomp_sum85_) & (tmp84_ ^ recomp_sum85_)) < 0;
            ctx.R6 = recomp_sum85_;
            // mov r0, r10
            ctx.R0 = ctx.R10;
            // bl GetTile
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Return address with bit 0 set marks Thumb state. TryResumeAt gets the same address
            // without that bit.
            ctx.R14 = 134522135;
            Funcs.GetTile(ctx);
            // If the callee started an unwind that does not resume at this call's return point,
            // leave at once so the unwind carries on to an outer frame.
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522134u))
            {
                return;
            }

            // mov r5, r0
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // r5 points to the tile record GetTile returned, and its first halfword holds the
            // flags. 0x20 is tested before 0x1000, and each selects a fixed block at r7+0x12bda or
            // r7+0x12bec that ignores every other rule.
            ctx.R5 = ctx.R0;
            // ldrh r1, [r5]
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5, 1074282504u);
            // movs r0, #0x20
            ctx.R0 = 32u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next351 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next351 == 0u;
            // beq 0x234
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // lsls r0, r6, #1
                ctx.R0 = ctx.R6 << 1;
                // ldr r4, [pc, #0x20] (=0x12bda)
                ctx.R4 = 76762u;
                // adds r0, r0, r4
                ctx.R0 = ctx.R0 + ctx.R4;
                // add r2, r7, r0
                ctx.R2 = ctx.R7 + ctx.R0;
                // b 0x28e
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // movs r0, #0x80
            ctx.R0 = 128u;
            // lsls r0, r0, #5
            ctx.R0 = ctx.R0 << 5;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next893 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next893 == 0u;
            // beq 0x258
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // lsls r0, r6, #1
                ctx.R0 = ctx.R6 << 1;
                // ldr r1, [pc, #0x30] (=0x12bec)
                ctx.R1 = 76780u;
                // adds r0, r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // add r2, r7, r0
                ctx.R2 = ctx.R7 + ctx.R0;
                // b 0x28e
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            // With neither flag set, a nonzero setting byte in [sp] forces the tile's own block
            // and skips any entity check.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r2, [r13]
            ctx.R2 = LibRecomp.Loads.Word(ctx.R13, 3490238472u);
            uint recomp_next358 = ctx.R2;
            // cmp r2, #0
            // beq 0x276
            ctx.Z = recomp_next358 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Tile block address = r7 + 0x11884 + byte at tile+8 times 18, built as (n*8 +
                // n)*2. Byte 4 gives 72 bytes past 0x11884.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                // ldrb r0, [r5, #8]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 403249161u);
                // lsls r1, r0, #3
                ctx.R1 = ctx.R0 << 3;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1, r1, #1
                ctx.R1 = ctx.R1 << 1;
                // ldr r3, [pc, #0x38] (=0x11884)
                ctx.R3 = 71812u;
                // adds r1, r1, r3
                ctx.R1 = ctx.R1 + ctx.R3;
                // b 0x29c
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            // The setting is zero, so the word at tile+0x14 is read as an entity pointer; zero
            // means the tile has no entity.
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r4, [r5, #0x14]
            ctx.R4 = LibRecomp.Loads.Word(ctx.R5 + 20u, 3490697231u);
            uint recomp_next366 = ctx.R4;
            // cmp r4, #0
            // beq 0x290
            ctx.Z = recomp_next366 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r4, #0
                uint tmp510_ = ctx.R4;
                uint tmp511_ = 0u;
                uint recomp_sum512_ = tmp510_ + tmp511_;
                ctx.N = (int)recomp_sum512_ < 0;
                ctx.Z = recomp_sum512_ == 0u;
                ctx.C = recomp_sum512_ < tmp510_;
                ctx.V = (int)((tmp510_ ^ recomp_sum512_) & (tmp511_ ^ recomp_sum512_)) < 0;
                ctx.R0 = recomp_sum512_;
                // bl GetEntityType
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134522241;
                Funcs.GetEntityType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522240u))
                {
                    return;
                }

                // cmp r0, #2
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Only entity type 2 can supply its own graphics; any other type falls back to the
                // tile's block at L1.
                uint recomp_next523 = ctx.R0 - 2u;
                ctx.Z = recomp_next523 == 0u;
                // bne 0x290
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // mov r0, r4
                ctx.R0 = ctx.R4;
                // adds r0, #0x20
                ctx.R0 = ctx.R0 + 32u;
                // ldrb r0, [r0]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506622722u);
                // A nonzero byte at entity+0x20 always uses the entity graphics. When it is zero,
                // they are used only if the second setting byte in [sp+4] is nonzero.
                uint recomp_next376 = ctx.R0;
                // cmp r0, #0
                ctx.Z = recomp_next376 == 0u;
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // ldr r0, [r13, #4]
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3491352601u);
                    uint recomp_next379 = ctx.R0;
                    // cmp r0, #0
                    // beq 0x290
                    ctx.Z = recomp_next379 == 0u;
                    if (ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L1;
                    }
                }
                // The entity graphics index is the byte reached through the pointer at
                // entity+0x70.
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // ldr r0, [r4, #0x70]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112u, 3758678024u);
                // ldrb r1, [r0]
                ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 545267840u);
                // b 0x2b6
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            // With no entity, flag 0x200 takes the index from the signed halfword at r7+0x3a12;
            // without it the tile's own block is used.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            // movs r0, #0x80
            ctx.R0 = 128u;
            // lsls r0, r0, #2
            ctx.R0 = ctx.R0 << 2;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next503 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next503 == 0u;
            // beq 0x290
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 1, 1, 0, 2);
            // ldr r3, [pc, #0x2c] (=0x3a12)
            ctx.R3 = 14866u;
            // add r0, r7, r3
            ctx.R0 = ctx.R7 + ctx.R3;
            // movs r4, #0
            ctx.R4 = 0u;
            // ldrsh r1, [r0, r4]
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R4, 406853696u);
        // Entity block address = r7 + 0x12a18 + index*18 + r6*2. Index 2 with r6 = 4 gives 36 + 8
        // bytes past 0x12a18.
        L0:
            // lsls r0, r1, #3
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(8, 1, 1, 0, 1);
            ctx.R0 = ctx.R1 << 3;
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // lsls r0, r0, #1
            ctx.R0 = ctx.R0 << 1;
            // ldr r1, [pc, #0x2c] (=0x12a18)
            ctx.R1 = 76312u;
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // add r0, r7, r0
            ctx.R0 = ctx.R7 + ctx.R0;
            // lsls r1, r6, #1
            ctx.R1 = ctx.R6 << 1;
            // adds r2, r0, r1
            ctx.R2 = ctx.R0 + ctx.R1;
            // b 0x28e
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        // Fallback for every path that does not pick special graphics: the tile's own block from
        // its byte at offset 8.
        L1:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            // ldrb r0, [r5, #8]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 403249161u);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #1
            ctx.R1 = ctx.R1 << 1;
            // ldr r2, [pc, #0x34] (=0x11884)
            ctx.R2 = 71812u;
            // adds r1, r1, r2
            ctx.R1 = ctx.R1 + ctx.R2;
        // Shared tail adding r7 and the entry offset r6*2 to a block offset already in r1.
        L2:
            // add r1, r7
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R7 + ctx.R1;
            // lsls r0, r6, #1
            ctx.R0 = ctx.R6 << 1;
            // adds r2, r1, r0
            ctx.R2 = ctx.R1 + ctx.R0;
        // Only the first tile comes through here. Every later tile's paths end at L9, so the
        // 30-entry count is set once per call and never reset per tile.
        L3:
            // movs r3, #0x1e
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R3 = 30u;
            // str r3, [r13, #8]
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R3);
        // Each pass writes one 16-bit map entry. r2 walks the chosen 18-byte graphics block, r8 is
        // the destination column and [sp+0x14] the destination row.
        L4:
            // movs r0, #0x1f
            AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(12, 2, 5, 1, 4);
            // Checked again on every pass so that long rows still let scheduled events run on
            // time.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) LibRecomp.Recomp.HandleEvents(ctx);
            // Column and row are masked to 0..31 on every pass, so a row that runs past column 31
            // wraps to column 0 of the same row. The destination is the buffer base + column*2 +
            // row*64; column 5, row 3 gives base + 10 + 192.
            ctx.R0 = 31u;
            // mov r4, r8
            ctx.R4 = ctx.R8;
            // ands r4, r0
            ctx.R4 = ctx.R4 & ctx.R0;
            // mov r8, r4
            ctx.R8 = ctx.R4;
            // ldr r1, [r13, #0x14]
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 20u, 2433061125u);
            // ands r1, r0
            ctx.R1 = ctx.R1 & ctx.R0;
            // str r1, [r13, #0x14]
            AGBModern.Memory.Write32(ctx.R13 + 20u, ctx.R1);
            // lsls r1, r4, #1
            ctx.R1 = ctx.R4 << 1;
            // ldr r3, [r13, #0x14]
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 20u, 403249161u);
            // lsls r0, r3, #6
            ctx.R0 = ctx.R3 << 6;
            // adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // ldr r4, [pc, #0x1ac] (=0x202c838)
            ctx.R4 = 33736760u;
            // adds r1, r1, r4
            ctx.R1 = ctx.R1 + ctx.R4;
            // ldrh r0, [r2]
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 839004674u);
            // strh r0, [r1]
            AGBModern.Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // adds r2, #2
            ctx.R2 = ctx.R2 + 2u;
            // movs r0, #1
            ctx.R0 = 1u;
            // add r8, r0
            ctx.R8 = ctx.R8 + ctx.R0;
            // add r9, r0
            ctx.R9 = ctx.R9 + ctx.R0;
            // mov r1, r9
            ctx.R1 = ctx.R9;
            // cmp r1, #3
            uint recomp_next645 = ctx.R1 - 3u;
            // r9 counts the entries already taken from the current tile's 3-wide group. When it
            // reaches 3 the next map cell is fetched; otherwise the same tile's next entry,
            // already addressed by r2, is copied.
            ctx.Z = recomp_next645 == 0u;
            // bne 0x2ee
            if (!ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(5, 0, 3, 0, 2);
            // movs r2, #0
            ctx.R2 = 0u;
            // mov r9, r2
            ctx.R9 = ctx.R2;
            // add r10, r0
            ctx.R10 = ctx.R10 + ctx.R0;
            // ldr r3, [r13, #0x10]
            ctx.R3 = LibRecomp.Loads.Word(ctx.R13 + 16u, 415635654u);
            // lsls r0, r3, #1
            ctx.R0 = ctx.R3 << 1;
            // adds r6, r0, r3
            uint tmp123_ = ctx.R0;
            uint tmp124_ = ctx.R3;
            uint recomp_sum125_ = tmp123_ + tmp124_;
            ctx.N = (int)recomp_sum125_ < 0;
            ctx.Z = recomp_sum125_ == 0u;
            ctx.C = recomp_sum125_ < tmp123_;
            ctx.V = (int)((tmp123_ ^ recomp_sum125_) & (tmp124_ ^ recomp_sum125_)) < 0;
            // r6 restarts at the first entry of the row inside the new tile's block, 3 times the
            // row offset in [sp+0x10]. The flags mirror the Thumb adds and are not read before
            // being set again.
            ctx.R6 = recomp_sum125_;
            // mov r0, r10
            ctx.R0 = ctx.R10;
            // ldr r1, [r13, #0xc]
            ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 12u, 4288085910u);
            // bl GetTile
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134522401;
            Funcs.GetTile(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522400u))
            {
                return;
            }

            // mov r5, r0
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // Same selection as for the first tile, but every path ends at L9 so the running count
            // carries on.
            ctx.R5 = ctx.R0;
            // ldrh r1, [r5]
            ctx.R1 = LibRecomp.Loads.Halfword(ctx.R5, 1074282504u);
            // movs r0, #0x20
            ctx.R0 = 32u;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next916 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next916 == 0u;
            // beq 0x376
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // lsls r0, r6, #1
                ctx.R0 = ctx.R6 << 1;
                // ldr r4, [pc, #0xe0] (=0x12bda)
                ctx.R4 = 76762u;
                // adds r0, r0, r4
                ctx.R0 = ctx.R0 + ctx.R4;
                // add r2, r7, r0
                ctx.R2 = ctx.R7 + ctx.R0;
                // b 0x3d0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // movs r2, #0x80
            ctx.R2 = 128u;
            // lsls r2, r2, #5
            ctx.R2 = ctx.R2 << 5;
            // mov r0, r2
            ctx.R0 = ctx.R2;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next947 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next947 == 0u;
            // beq 0x39a
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // lsls r0, r6, #1
                ctx.R0 = ctx.R6 << 1;
                // ldr r3, [pc, #0xb4] (=0x12bec)
                ctx.R3 = 76780u;
                // adds r0, r0, r3
                ctx.R0 = ctx.R0 + ctx.R3;
                // add r2, r7, r0
                ctx.R2 = ctx.R7 + ctx.R0;
                // b 0x3d0
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r4, [r13]
            ctx.R4 = LibRecomp.Loads.Word(ctx.R13, 3490238472u);
            uint recomp_next921 = ctx.R4;
            // cmp r4, #0
            // beq 0x3b8
            ctx.Z = recomp_next921 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                // ldrb r0, [r5, #8]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 403249161u);
                // lsls r1, r0, #3
                ctx.R1 = ctx.R0 << 3;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1, r1, #1
                ctx.R1 = ctx.R1 << 1;
                // ldr r0, [pc, #0xc0] (=0x11884)
                ctx.R0 = 71812u;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // b 0x3de
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldr r4, [r5, #0x14]
            ctx.R4 = LibRecomp.Loads.Word(ctx.R5 + 20u, 3491811360u);
            uint recomp_next904 = ctx.R4;
            // cmp r4, #0
            ctx.Z = recomp_next904 == 0u;
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // adds r0, r4, #0
                uint tmp905_ = ctx.R4;
                uint tmp906_ = 0u;
                uint recomp_sum907_ = tmp905_ + tmp906_;
                ctx.N = (int)recomp_sum907_ < 0;
                ctx.Z = recomp_sum907_ == 0u;
                ctx.C = recomp_sum907_ < tmp905_;
                ctx.V = (int)((tmp905_ ^ recomp_sum907_) & (tmp906_ ^ recomp_sum907_)) < 0;
                ctx.R0 = recomp_sum907_;
                // bl GetEntityType
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134522501;
                Funcs.GetEntityType(ctx);
                if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522500u))
                {
                    return;
                }

                // cmp r0, #2
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint recomp_next935 = ctx.R0 - 2u;
                ctx.Z = recomp_next935 == 0u;
                // bne
                if (!ctx.Z)
                {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // mov r0, r4
                    ctx.R0 = ctx.R4;
                    // adds r0, #0x20
                    ctx.R0 = ctx.R0 + 32u;
                    // ldrb r0, [r0]
                    ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3506622722u);
                    uint recomp_next928 = ctx.R0;
                    // cmp r0, #0
                    ctx.Z = recomp_next928 == 0u;
                    if (!ctx.Z)
                    {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // ldr r1, [r13, #4]
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R13 + 4u, 3490304009u);
                        uint recomp_next930 = ctx.R1;
                        // cmp r1, #0
                        ctx.Z = recomp_next930 == 0u;
                        if (ctx.Z)
                        {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L5;
                        }
                    }
                    // Entity graphics for a later tile, the same address rule as L0.
                    AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                    // ldr r0, [r4, #0x70]
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 112u, 13107400u);
                    // ldrb r1, [r0]
                    ctx.R1 = AGBModern.Memory.Read8(ctx.R0, 406853696u);
                    // lsls r0, r1, #3
                    ctx.R0 = ctx.R1 << 3;
                    // adds r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // lsls r0, r0, #1
                    ctx.R0 = ctx.R0 << 1;
                    // ldr r2, [pc, #0xb4] (=0x12a18)
                    ctx.R2 = 76312u;
                    // adds r0, r0, r2
                    ctx.R0 = ctx.R0 + ctx.R2;
                    // b 0x3ec
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
            // Fallback block for a later tile: an entity of another type, or one whose flag byte
            // and the [sp+4] setting are both zero.
            L5:
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 2);
                // ldrb r0, [r5, #8]
                ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 403249161u);
                // lsls r1, r0, #3
                ctx.R1 = ctx.R0 << 3;
                // adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;
                // lsls r1, r1, #1
                ctx.R1 = ctx.R1 << 1;
                // ldr r3, [pc, #0xf0] (=0x11884)
                ctx.R3 = 71812u;
                // adds r1, r1, r3
                ctx.R1 = ctx.R1 + ctx.R3;
                // b 0x3f2
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L8;
            }
            // No entity on this later tile: flag 0x200 decides between the r7+0x3a12 index and the
            // tile's own block.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // movs r4, #0x80
            ctx.R4 = 128u;
            // lsls r4, r4, #2
            ctx.R4 = ctx.R4 << 2;
            // mov r0, r4
            ctx.R0 = ctx.R4;
            // ands r0, r1
            ctx.R0 = ctx.R0 & ctx.R1;
            uint recomp_next951 = ctx.R0;
            // cmp r0, #0
            ctx.Z = recomp_next951 == 0u;
            // beq 0x3d8
            if (ctx.Z)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(5, 2, 3, 0, 3);
            // ldr r1, [pc, #0x60] (=0x3a12)
            ctx.R1 = 14866u;
            // add r0, r7, r1
            ctx.R0 = ctx.R7 + ctx.R1;
            // movs r2, #0
            ctx.R2 = 0u;
            // ldrsh r1, [r0, r2]
            ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R2, 406853696u);
            // lsls r0, r1, #3
            ctx.R0 = ctx.R1 << 3;
            // adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // lsls r0, r0, #1
            ctx.R0 = ctx.R0 << 1;
            // ldr r3, [pc, #0x60] (=0x12a18)
            ctx.R3 = 76312u;
            // adds r0, r0, r3
            ctx.R0 = ctx.R0 + ctx.R3;
        // Adds r7 and the entry offset to the entity block offset in r0.
        L6:
            // add r0, r7
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R7 + ctx.R0;
            // lsls r1, r6, #1
            ctx.R1 = ctx.R6 << 1;
            // adds r2, r0, r1
            ctx.R2 = ctx.R0 + ctx.R1;
            // b 0x3d0
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L9;
        // Tile's own block for a later tile whose flag 0x200 is clear.
        L7:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            // ldrb r0, [r5, #8]
            ctx.R0 = AGBModern.Memory.Read8(ctx.R5 + 8u, 403249161u);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // adds r1, r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #1
            ctx.R1 = ctx.R1 << 1;
            // ldr r4, [pc, #0xc0] (=0x11884)
            ctx.R4 = 71812u;
            // adds r1, r1, r4
            ctx.R1 = ctx.R1 + ctx.R4;
        // Adds r7 and the entry offset to the tile block offset in r1.
        L8:
            // add r1, r7
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R1 = ctx.R7 + ctx.R1;
            // lsls r0, r6, #1
            ctx.R0 = ctx.R6 << 1;
            // adds r2, r1, r0
            ctx.R2 = ctx.R1 + ctx.R0;
        // One entry fewer left in the row. The count is kept in the stack slot because every
        // register is busy across the GetTile and GetEntityType calls.
        L9:
            // ldr r0, [r13, #8]
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = LibRecomp.Loads.Word(ctx.R13 + 8u, 2416087042u);
            // subs r0, #1
            ctx.R0 = ctx.R0 - 1u;
            // str r0, [r13, #8]
            AGBModern.Memory.Write32(ctx.R13 + 8u, ctx.R0);
            // The compare with 0 is done on the decremented count, so the branch below tests the
            // value just stored.
            uint recomp_next864 = ctx.R0;
            uint recomp_next865 = 0u;
            uint recomp_next866 = recomp_next864 - recomp_next865;
            ctx.N = (int)recomp_next866 < 0;
            ctx.Z = recomp_next866 == 0u;
            ctx.C = recomp_next864 >= recomp_next865;
            ctx.V = (int)((recomp_next864 ^ recomp_next865) & (recomp_next864 ^ recomp_next866)) < 0;
            // bgt 0x2e6
            if (!ctx.Z && ctx.N == ctx.V)
            {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // movs r0, #3
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Thumb movs sets N and Z, so they are updated with the argument passed to
            // ScheduleBgTilemapCopy.
            uint recomp_next867 = 3u;
            ctx.N = (int)recomp_next867 < 0;
            ctx.Z = recomp_next867 == 0u;
            ctx.R0 = recomp_next867;
            // bl ScheduleBgTilemapCopy
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134522645;
            Funcs.ScheduleBgTilemapCopy(ctx);
            if (LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(134522644u))
            {
                return;
            }

            // add sp, #0x18
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            // Locals are released before the pops, so the pops read exactly the words pushed on
            // entry.
            ctx.R13 = ctx.R13 + 24u;
            // pop {r3, r4, r5}
            uint SP_pop0_ = ctx.R13;
            // r8 to r10 come back through r3 to r5, mirroring how they were pushed through r5 to
            // r7, so this order must match the prologue.
            uint SP_pop0a_ = SP_pop0_;
            ctx.R3 = AGBModern.Memory.Read32(SP_pop0a_, 1184974497u);
            ctx.R4 = AGBModern.Memory.Read32(SP_pop0a_ + 4u, 1184974497u);
            ctx.R5 = AGBModern.Memory.Read32(SP_pop0a_ + 8u, 1184974497u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(SP_pop0a_, 3);
            ctx.R13 = SP_pop0_ + 12u;
            // mov r8, r3
            ctx.R8 = ctx.R3;
            // mov r9, r4
            ctx.R9 = ctx.R4;
            // mov r10, r5
            ctx.R10 = ctx.R5;
            // pop {r4, r5, r6, r7}
            uint SP_pop1_ = ctx.R13;
            uint SP_pop1a_ = SP_pop1_;
            ctx.R4 = AGBModern.Memory.Read32(SP_pop1a_, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(SP_pop1a_ + 4u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(SP_pop1a_ + 8u, 1191200512u);
            ctx.R7 = AGBModern.Memory.Read32(SP_pop1a_ + 12u, 1191200512u);
            AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(SP_pop1a_, 4);
            ctx.R13 = SP_pop1_ + 16u;
            // pop {r0}
            uint SP_pop2_ = ctx.R13;
            uint SP_pop2a_ = SP_pop2_;
            ctx.R0 = AGBModern.Memory.Read32(SP_pop2a_, 411310212u);
            ctx.R13 = SP_pop2_ + 4u;
            // The saved link register is popped into r0 and used as the return target, as the
            // Thumb pop {pc} idiom does.
            uint recomp_returnTarget = ctx.R0;
            // bx r0
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(recomp_returnTarget, (recomp_returnTarget & 1u) != 0u);
            // The popped return address is compared with the link register saved on entry, bit 0
            // cleared. When they match, returning from this C# method is the return; otherwise
            // control has to be sent elsewhere.
            if ((recomp_returnTarget & 4294967294u) != recomp_T)
            {
                // A target within 650 bytes past this routine's start lies inside its own body.
                // Native code cannot enter that part by itself, so it is reported as a jump error
                // instead of redirected.
                if ((recomp_returnTarget & 4294967294u) - 134522014u < 650u)
                {
                    throw LibRecomp.Recomp.JumpError(nameof(sub_804A49C), 134522658u, recomp_returnTarget);
                }

                // Any other mismatched target is dispatched through the indirect-jump path, with
                // the context as it now stands.
                LibRecomp.Recomp.IndirectJump(ctx, recomp_returnTarget);
            }
        }
    }
}
