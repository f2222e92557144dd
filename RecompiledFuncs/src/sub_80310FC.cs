/*
 * Runs the Thumb routine at 0x080310FC against the register context ctx. It saves r4–r6 and lr on
 * the emulated stack and calls RestoreSavedWindows with the block 0xA8 past the pointer stored at
 * 0x0203B328. It then dispatches on the first word of that same block. Values 0 to 6 go through a
 * seven-word jump table at 0x08031124 to one of five labels: four branches that fill 24-byte slots
 * of the block from data near 0x080E0990, or the path taken for larger values. Paths that neither
 * throw nor unwind end by calling ResetUnusedInputStruct and ShowWindows, then return through the
 * saved lr.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// All inputs and outputs pass through ctx. On a normal return, r13 is back at its entry
        /// value and r4–r6 are reloaded from the stack slots written on entry. r0–r2 and the flags
        /// are left as the last call and the epilogue set them, and r14 holds the last call's link
        /// value.
        /// </summary>
        public static void sub_80310FC(RecompContext ctx)
        {
            // The caller's return address with bit 0 (the Thumb state bit) cleared. The final bx
            // compares its target against this to decide whether the method can simply return to
            // its C# caller.
            var return_address = ctx.R14 & ~1u;

            // 0x080310fc: push {r4, r5, r6, lr}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 1, 2, 0);
            // Pending scheduler events are serviced only here, at entry. Later cycle additions in
            // this method are never compared with NextEvent.
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // SP is read once, so all four stores below are addressed from the same base.
            uint temp_R13_1 = ctx.R13;
            // Push puts the lowest-numbered register at the lowest address: r4 at SP-16, r5 at
            // SP-12, r6 at SP-8 and lr at SP-4. The pops at the end read the same slots back in
            // the same order.
            uint pushBase = temp_R13_1 - 0x00000010u;
            AGBModern.Memory.Write32(pushBase, ctx.R4);
            AGBModern.Memory.Write32(pushBase + 0x00000004u, ctx.R5);
            AGBModern.Memory.Write32(pushBase + 0x00000008u, ctx.R6);
            AGBModern.Memory.Write32(pushBase + 0x0000000cu, ctx.R14);
            // Lowers the charged cycles by CPUTiming.SequentialSaving for the four-word burst at
            // pushBase. Each block load and store below applies the same adjustment with its own
            // base and word count.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            // SP moves only after all four writes, matching a full-descending push.
            ctx.R13 = temp_R13_1 - 0x00000010u;
            // r4 carries 0x0203B328 across the RestoreSavedWindows call. The reload after the call
            // reads through r4 without setting it again, so it depends on that call leaving r4
            // intact.
            ctx.R4 = 0x0203b328u;
            // Reads the pointer stored at 0x0203B328. Every branch below reloads it from there
            // rather than keeping it in a register.
            ctx.R0 = Loads.Word(ctx.R4, 4157994965u);
            {
                // adds r0, #0xA8 updates all four flags. With r0 = 0x02000000 the result is
                // 0x020000A8, and N, Z, C and V all end up clear.
                uint lhs = ctx.R0;
                uint rhs = 0x000000a8u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                // C is the unsigned carry: it is set only when the sum wrapped below lhs.
                ctx.C = result < lhs;
                // V is set when both operands share a sign that the result lacks.
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            // 0x08031104: bl RestoreSavedWindows
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // lr receives the next instruction's address with bit 0 set, so a return through it
            // stays in Thumb state. The same address with bit 0 cleared, 0x08031108, is the resume
            // point.
            ctx.R14 = 0x08031109u;
            Funcs.RestoreSavedWindows(ctx);
            // Leaves at once when an unwind is in progress and cannot resume at 0x08031108. The
            // epilogue is skipped, so r4–r6 and SP are not restored by this method. The same test
            // follows every call below.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031108u)) return;

            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Reloads the pointer from 0x0203B328 through r4, then reads the first word of the
            // block it points to. That word selects the branch.
            ctx.R0 = Loads.Word(ctx.R4, 671492102u);
            ctx.R0 = Loads.Word(ctx.R0, 3640711424u);
            {
                // cmp r0, #6 sets flags only. r0 keeps the selector so it can become the table
                // index.
                uint lhs = ctx.R0;
                uint rhs = 0x00000006u;
                uint result = lhs - rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                // C means no borrow, that is lhs >= rhs as unsigned values.
                ctx.C = lhs >= rhs;
                // V is set when the operands differ in sign and the result's sign differs from
                // lhs.
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
            }
            // Unsigned higher (C set, Z clear) means the selector exceeds 6. Because the compare
            // is unsigned, a selector that is negative as a signed value also lands here. For 7, 7
            // - 6 = 1 with no borrow gives C=1 and Z=0, so the table is skipped. For 6 the result
            // is 0, Z=1, and the table is used.
            if (ctx.C && !ctx.Z)
            {
                // The taken conditional branch is charged these two fetches; the not-taken path
                // below is charged one.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_0803122c;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // Scales the selector 0–6 to a byte offset into a table of 32-bit words. Selector 3
            // becomes 12, so the entry is read from 0x08031124 + 12 = 0x08031130.
            ctx.R0 <<= 2;
            ctx.R1 = 0x08031124u;
            {
                // adds r0, r1 forms the entry address with full flags. For selectors 0 to 6 the
                // sum runs from 0x08031124 to 0x0803113C, and all four flags clear.
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            // Loads the jump target from the table. The table's contents live in emulated memory,
            // so which label each selector reaches is decided by that data.
            ctx.R0 = Loads.Word(ctx.R0, 3005788968u);
            // 0x0803111a: mov pc, r0
            uint jumpValue = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is masked off before matching. Only the five addresses below are accepted as
            // targets.
            var jumpTarget = jumpValue & ~1u;
            switch (jumpTarget)
            {
                case 0x08031140u:
                    goto L_08031140;
                case 0x08031178u:
                    goto L_08031178;
                case 0x080311c0u:
                    goto L_080311c0;
                case 0x080311e8u:
                    goto L_080311e8;
                case 0x0803122cu:
                    goto L_0803122c;
            }
            // A table entry pointing anywhere else ends the method with the exception from
            // Recomp.SwitchError, which carries the unmasked value.
            throw Recomp.SwitchError("sub_80310FC", 0x0803111au, jumpValue);

        // Copies the 24 bytes at 0x080E0990 into three consecutive 0x18-byte slots of the block,
        // at offsets 0xC0, 0xD8 and 0xF0. It then joins the common exit.
        L_08031140:
            AGBModern.Scheduler.Cycles += 11 + CPUTiming.ROMFetch(4, 2, 4, 13, 4);
            // r3 holds 0x0203B328 so the block pointer can be reloaded before each slot. r2 keeps
            // the source address so every slot copy restarts at 0x080E0990.
            ctx.R3 = 0x0203b328u;
            ctx.R1 = Loads.Word(ctx.R3, 834679232u);
            ctx.R2 = 0x080e0990u;
            // Unlike the flag-setting adds in this method, this add leaves N, Z, C and V
            // unchanged.
            ctx.R1 = ctx.R1 + 0x000000c0u;
            ctx.R0 = ctx.R2;
            {
                // Each ldmia/stmia pair moves three words (12 bytes) and advances both cursors.
                // Two pairs therefore copy one 24-byte slot: r0 runs from 0x080E0990 to
                // 0x080E09A8, and r1 from the slot start to slot start + 24.
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                // Writeback of the advanced source cursor lets the next ldmia continue with the
                // second 12 bytes.
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                // The destination cursor r1 advances by 12 with each store, so the two stores fill
                // the slot back to back.
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746495513u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746495513u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746495513u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // Reloads the pointer because r1 has advanced. The second slot at 0xD8 starts exactly
            // where the first one ended.
            ctx.R1 = Loads.Word(ctx.R3, 470817808u);
            ctx.R1 = ctx.R1 + 0x000000d8u;
            ctx.R0 = ctx.R2;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // For the third slot, r0 becomes the destination cursor and r2 the source cursor. This
            // frees r1, r3 and r4 to carry the words.
            ctx.R0 = Loads.Word(ctx.R3, 3390753306u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0x000000f0u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                uint _ldmia_temp = ctx.R2;
                ctx.R1 = AGBModern.Memory.Read32(_ldmia_temp, 3395471970u);
                // r3 is overwritten with copied data here. The block pointer is not read again on
                // this branch; the common exit reloads it from 0x0203B328.
                ctx.R3 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3395471970u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3395471970u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R1);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R3);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R4);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R2;
                ctx.R1 = AGBModern.Memory.Read32(_ldmia_temp, 3764772965u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3764772965u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3764772965u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R1);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            // Unconditional branch to the common exit. It skips the extra calls that selectors
            // above 6 make.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0803123a;

        // Fills the slot at 0xC0 with the 24 bytes at 0x080E09A8, which directly follow the block
        // at 0x080E0990. Slots 0xD8 and 0xF0 get the block at 0x080E0990. Then sub_8012CAC is
        // called with r0 = block + 0xC0 and r1 = 0x080E0968.
        L_08031178:
            AGBModern.Scheduler.Cycles += 14 + CPUTiming.ROMFetch(5, 4, 6, 15, 5);
            ctx.R3 = 0x0203b328u;
            ctx.R1 = Loads.Word(ctx.R3, 1208829965u);
            ctx.R1 = ctx.R1 + 0x000000c0u;
            ctx.R0 = 0x080e09a8u;
            {
                uint _ldmia_temp = ctx.R0;
                // The register list differs from the other branches, but the same three words go
                // to the slot in the same order.
                ctx.R2 = AGBModern.Memory.Read32(_ldmia_temp, 3360999508u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3360999508u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3360999508u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R2);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R5);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R2 = AGBModern.Memory.Read32(_ldmia_temp, 1746495513u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746495513u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746495513u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R2);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // r2 is loaded with the source only now, because it carried copied data during the
            // first slot's transfers.
            ctx.R1 = Loads.Word(ctx.R3, 836252120u);
            ctx.R2 = 0x080e0990u;
            ctx.R1 = ctx.R1 + 0x000000d8u;
            ctx.R0 = ctx.R2;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // The third slot uses r2 as source cursor and r0 as destination. r2 is still
            // 0x080E0990 because only its copy in r0 advanced.
            ctx.R0 = Loads.Word(ctx.R3, 3395471970u);
            ctx.R0 = ctx.R0 + 0x000000f0u;
            {
                uint _ldmia_temp = ctx.R2;
                ctx.R1 = AGBModern.Memory.Read32(_ldmia_temp, 3396389488u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3396389488u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3396389488u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R1);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R2;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            // r0 = block + 0xC0, the first slot this branch wrote, with flags updated, as the
            // first argument for sub_8012CAC.
            ctx.R0 = Loads.Word(ctx.R3, 1225017604u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0x000000c0u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            // Second argument for sub_8012CAC.
            ctx.R1 = 0x080e0968u;
            // 0x080311aa: bl sub_8012CAC
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume point 0x080311AE is this lr with bit 0 cleared.
            ctx.R14 = 0x080311afu;
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080311aeu)) return;
            // Charges the instruction after the call and the branch to the common exit.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0803123a;

        // Writes only the slot at 0xD8, from the 24 bytes at 0x080E09C0 (0x18 past 0x080E09A8);
        // slots 0xC0 and 0xF0 keep their contents. Then sub_8012CAC receives r0 = block + 0xD8 and
        // r1 = 0x080E0948.
        L_080311c0:
            AGBModern.Scheduler.Cycles += 7 + CPUTiming.ROMFetch(3, 3, 4, 6, 3);
            // r2 holds 0x0203B328 here because r3 carries copied data in this branch's transfers.
            ctx.R2 = 0x0203b328u;
            ctx.R1 = Loads.Word(ctx.R2, 1208371206u);
            ctx.R1 = ctx.R1 + 0x000000d8u;
            ctx.R0 = 0x080e09c0u;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R3 = AGBModern.Memory.Read32(_ldmia_temp, 3361261656u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3361261656u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3361261656u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R3);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R5);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R3 = AGBModern.Memory.Read32(_ldmia_temp, 1745905680u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1745905680u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1745905680u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R3);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // Reloads the pointer so the call receives the slot's start rather than the advanced
            // cursor.
            ctx.R0 = Loads.Word(ctx.R2, 1224952067u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0x000000d8u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x080e0948u;
            // 0x080311d6: bl sub_8012CAC
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080311dbu;
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080311dau)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0803123a;

        // Copies the 24 bytes at 0x080E0990 into four consecutive slots at 0xA8, 0xC0, 0xD8 and
        // 0xF0, covering block offsets 0xA8 to 0x107. It then joins the common exit.
        L_080311e8:
            AGBModern.Scheduler.Cycles += 14 + CPUTiming.ROMFetch(5, 2, 5, 17, 5);
            ctx.R3 = 0x0203b328u;
            ctx.R1 = Loads.Word(ctx.R3, 833106344u);
            ctx.R2 = 0x080e0990u;
            ctx.R1 = ctx.R1 + 0x000000a8u;
            ctx.R0 = ctx.R2;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746495513u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746495513u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746495513u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // Each slot reloads the block pointer and restarts the source at r2, so every slot
            // receives the same 24 bytes.
            ctx.R1 = Loads.Word(ctx.R3, 470817808u);
            ctx.R1 = ctx.R1 + 0x000000c0u;
            ctx.R0 = ctx.R2;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746495513u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746495513u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746495513u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            ctx.R1 = Loads.Word(ctx.R3, 470817808u);
            ctx.R1 = ctx.R1 + 0x000000d8u;
            ctx.R0 = ctx.R2;
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 3362834544u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3362834544u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R0;
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp, 1746429976u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 1746429976u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 1746429976u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R0 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R1;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R1 = _stmia_temp + 12u;
            }
            // The fourth slot uses r2 and r0 as cursors, like the third slot of the first copy
            // branch.
            ctx.R0 = Loads.Word(ctx.R3, 3395471970u);
            {
                uint lhs = ctx.R0;
                uint rhs = 0x000000f0u;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0u;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            {
                uint _ldmia_temp = ctx.R2;
                ctx.R1 = AGBModern.Memory.Read32(_ldmia_temp, 3392719416u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3392719416u);
                ctx.R6 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3392719416u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R1);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R5);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            {
                uint _ldmia_temp = ctx.R2;
                // r3 is free to carry data because the block pointer is not read again on this
                // branch.
                ctx.R3 = AGBModern.Memory.Read32(_ldmia_temp, 3758809098u);
                ctx.R4 = AGBModern.Memory.Read32(_ldmia_temp + 4u, 3758809098u);
                ctx.R5 = AGBModern.Memory.Read32(_ldmia_temp + 8u, 3758809098u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_ldmia_temp, 3);
                ctx.R2 = _ldmia_temp + 12u;
            }
            {
                uint _stmia_temp = ctx.R0;
                AGBModern.Memory.Write32(_stmia_temp, ctx.R3);
                AGBModern.Memory.Write32(_stmia_temp + 4u, ctx.R4);
                AGBModern.Memory.Write32(_stmia_temp + 8u, ctx.R5);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(_stmia_temp, 3);
                ctx.R0 = _stmia_temp + 12u;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L_0803123a;

        // Reached for selectors above 6, or for a table entry of 0x0803122C. It calls
        // ResetUnusedInputStruct, then ShowWindows with r0 = 0, r1 = 1 and r2 = 1. It then falls
        // through into the common exit, so both calls run twice on this path.
        L_0803122c:
            // 0x0803122c: bl ResetUnusedInputStruct
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The resume point if ResetUnusedInputStruct unwinds is 0x08031230.
            ctx.R14 = 0x08031231u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08031230u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = 0x00000000u;
            ctx.R1 = 0x00000001u;
            // movs r2, #1 updates N and Z (both clear for 1). C and V keep the values they had
            // before.
            uint tmp0 = 0x00000001u;
            ctx.N = (int)tmp0 < 0;
            ctx.Z = tmp0 == 0u;
            ctx.R2 = tmp0;
            // 0x08031236: bl ShowWindows
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Arguments are r0 = 0, r1 = 1 and r2 = 1.
            ctx.R14 = 0x0803123bu;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803123au)) return;

        // Common exit reached by every branch that does not throw or unwind. It calls
        // ResetUnusedInputStruct, then ShowWindows with r0 = block + 0xA8, r1 = 1 and r2 = 1.
        L_0803123a:
            // 0x0803123a: bl ResetUnusedInputStruct
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0803123fu;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803123eu)) return;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R0 = 0x0203b328u;
            // Reloads the block pointer from 0x0203B328, since the copy branches load data into
            // r4.
            ctx.R0 = Loads.Word(ctx.R0, 553722113u);
            {
                // Only C and V are stored from this add. The movs that follows sets N and Z, so
                // their values from the add would never be read.
                uint lhs = ctx.R0;
                uint rhs = 0x000000a8u;
                uint result = lhs + rhs;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
            }
            ctx.R1 = 0x00000001u;
            uint tmp1 = 0x00000001u;
            ctx.N = (int)tmp1 < 0;
            ctx.Z = tmp1 == 0u;
            ctx.R2 = tmp1;
            // 0x08031248: bl ShowWindows
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Last call of the method; its lr value is what r14 holds when the method returns.
            ctx.R14 = 0x0803124du;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0803124cu)) return;

            // 0x0803124c: pop {r4, r5, r6}
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4, r5, r6} reads the three saved registers back from the slots written on
            // entry, in the same order.
            uint temp_R13_2 = ctx.R13;
            ctx.R4 = AGBModern.Memory.Read32(temp_R13_2, 1191200512u);
            ctx.R5 = AGBModern.Memory.Read32(temp_R13_2 + 0x00000004u, 1191200512u);
            ctx.R6 = AGBModern.Memory.Read32(temp_R13_2 + 0x00000008u, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_R13_2, 3);
            ctx.R13 = temp_R13_2 + 0x0000000cu;
            // 0x0803124e: pop {r0}
            uint temp_R13_3 = ctx.R13;
            // Loads the saved lr word into r0 rather than lr, so the return goes through bx r0.
            // Bit 0 of the saved value feeds the jump timing below.
            ctx.R0 = AGBModern.Memory.Read32(temp_R13_3, 0u);
            // SP is now back at its entry value: 16 bytes were pushed, and 12 + 4 were popped.
            ctx.R13 = temp_R13_3 + 0x00000004u;
            // 0x08031250: bx r0
            {
                uint target = ctx.R0;
                // The cycle cost depends on the target and on whether bit 0 requests Thumb state.
                AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
                // In the usual case the saved lr equals the caller's return address, and the
                // method just returns to its C# caller.
                if ((target & ~1u) != return_address)
                {
                    // Unsigned range check. Subtracting 0x080310FE makes lower addresses wrap to
                    // large values, so only targets from 0x080310FE to 0x08031257 throw. For
                    // example, 0x08031140 - 0x080310FE = 0x42, which is under 0x15A and throws.
                    if ((target & ~1u) - 0x080310feu < 0x15au)
                    {
                        throw Recomp.JumpError("sub_80310FC", 0x08031250u, target);
                    }
                    // Any other target is handed to Recomp.IndirectJump with the current context.
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
