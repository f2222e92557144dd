/*
 * Runs a guest Thumb routine on the emulated CPU state in ctx. It charges cycles to
 * Scheduler.Cycles as it goes and reads and writes emulated memory through Memory and Loads. It
 * takes R0 (kept in R4), the low byte of R1 (kept in R3) and the low byte of R2 (kept in R5). If
 * the R3 byte is zero it does nothing but return. Otherwise it reads a byte through a pointer held
 * at a fixed address, uses that byte to index a word table, and calls the one handler the table
 * entry selects with arguments built from R3, R4, R5 and a second byte read. Afterwards, when R5
 * is zero and another byte is nonzero, it calls DungeonStartNewBGM. It then pops the saved link
 * value and returns, or hands off through Recomp.IndirectJump when that value is not the address
 * it was entered with.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

#pragma warning disable CS8981

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Arguments arrive in ctx.R0 to ctx.R2 and the return address in ctx.R14, as in the ARM
        /// calling convention. Only R4 and R5 are saved and restored by this method. R0 to R3 and
        /// R14 are left changed; R0 ends up holding the popped link value.
        /// </summary>
        public static void HandleBossFaint_Async(RecompContext ctx)
        {
            // The entry link value is captured here because every handler call below overwrites
            // ctx.R14. The Thumb bit is cleared so the comparison in the epilogue ignores it. For
            // example, a link value of 201 gives 200.
            uint return_addr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // Pending scheduler events are handled only at this entry point. Cycles charged later
            // in this method are not checked against NextEvent here.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4, R5 and R14 as one 12-byte frame. From low to high it holds R4 at sp,
                // R5 at sp+4 and R14 at sp+8. The epilogue pops in the same order, so the layout
                // and the two pops must stay in step.
                uint sp = ctx.R13;
                sp -= 12;
                Memory.Write32(sp, ctx.R4);
                Memory.Write32(sp + 4, ctx.R5);
                Memory.Write32(sp + 8, ctx.R14);
                // SequentialSaving gives back the cycles saved by storing three consecutive words.
                // That amount is subtracted from the fetch charge made above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp;
            }
            // The first argument is copied into R4 because R4 is preserved across the handler
            // calls, while R0 is reused for loads and arguments.
            ctx.R4 = ctx.R0;
            // A left shift by 24 followed by a logical right shift by 24 zero-extends the low
            // byte. For example, R1 = 0x1234 becomes 0x34000000 and then 0x34 in R3. R1 keeps the
            // shifted value, and the same is done for R2 into R5.
            ctx.R1 = ctx.R1 << 24;
            ctx.R3 = ctx.R1 >> 24;
            ctx.R2 = ctx.R2 << 24;
            ctx.R5 = ctx.R2 >> 24;
            {
                // Compares R3 with zero. N, Z, C and V are all written, but only Z decides the
                // branch below.
                uint a = ctx.R3;
                uint b = (uint)0;
                uint result = a - b;
                ctx.N = (int)(result) < 0;
                ctx.Z = ((uint)(result)) == 0;
                ctx.C = a >= b;
                ctx.V = (int)(((a ^ b) & (a ^ result)) & 0x80000000u) != 0;
            }
            // When the R3 byte is zero, the whole body is skipped and control goes straight to the
            // epilogue. For example, an entry R1 of 0x100 has a low byte of 0 and takes this path.
            // Only the cycles for the taken branch are charged.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // R1 is set to a fixed address, and the word stored there is read as a base
                // pointer. The byte at that base plus 14861 becomes the table index in R0.
                ctx.R1 = 33797144;
                ctx.R0 = Loads.Word(ctx.R1, 411048064u);
                ctx.R2 = 14861;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 675031100u);
                // The fixed address is kept in R2 so each table case can reload the same base word
                // through ctx.R2.
                ctx.R2 = ctx.R1;
                {
                    // This compare writes only Z and C. N and V keep whatever the earlier compare
                    // left, since the branch below reads just these two.
                    uint a = ctx.R0;
                    uint b = (uint)60;
                    uint result = a - b;
                    ctx.Z = ((uint)(result)) == 0;
                    ctx.C = a >= b;
                }
                // C set and Z clear means R0 is unsigned-higher than 60, so indexes of 61 or more
                // skip the table and go to the common code after it. For example, 61 - 60 = 1
                // gives C true and Z false, so it skips. Index 60 gives Z true and is dispatched.
                if (ctx.C && !ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The table entry address is the base plus index × 4. For example, index 5
                    // gives 134762044 + 20 = 134762064, and the word read there is the dispatch
                    // target.
                    ctx.R0 = ctx.R0 << 2;
                    ctx.R1 = 134762044;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0u);
                    // The raw table word is kept in _jt so the default case can report it
                    // unchanged.
                    uint _jt = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The low bit of the entry is cleared before matching, so an entry with the
                    // Thumb bit set still matches the even case labels. A value that matches no
                    // label falls into default.
                    switch (_jt & ~1u)
                    {
                        // Each case block has the same shape. It reloads the base word through R2,
                        // adds 14861 and reads a byte from the resulting address. It sets up
                        // argument registers, stores an odd return point in R14 and calls its
                        // handler. In this case R0 = R3 and R1 = the byte read.
                        case 134762288:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026658817u);
                            {
                                // This block is an add of zero that sets flags, so it copies R3
                                // into R0. R3 lies in 1 to 255 here because zero was filtered out
                                // above, so every flag comes out false. A zero addend can produce
                                // no carry and no overflow.
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The return point is stored with its low bit set, as a Thumb-state
                            // link value. That value is this call's resume point plus one.
                            ctx.R14 = 134762303;
                            Funcs.HandleSkarmoryBossFaint(ctx);
                            // If the callee left an unwind in progress and resuming at this call's
                            // return point fails, the method returns at once. In that case it
                            // skips the epilogue, so R4, R5 and R13 are not restored. The resume
                            // address is the R14 value with its low bit cleared.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762302u)) return;
                            // These charges cover the branch from this case's return point to the
                            // shared code after the table.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // Same shape as the case above. Here the loaded pointer and R2 are
                        // overwritten with 14861; R2 is not read again after the table, so this
                        // loses nothing.
                        case 134762308:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026724354u);
                            {
                                // Copies R3 into R0 with flags set. As in the first case, R3 is in
                                // 1 to 255, so all flags are cleared.
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762323;
                            Funcs.HandleMeaniesBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762322u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762328:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026724354u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762343;
                            Funcs.HandleZapdosBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762342u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762348:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026724354u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762363;
                            Funcs.HandleMoltresBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762362u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762368:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026789891u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762383;
                            Funcs.HandleArticunoBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762382u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762388:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026789891u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762403;
                            Funcs.HandleGroudonBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762402u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762408:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026855428u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762423;
                            Funcs.HandleRayquazaBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762422u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // This case arranges arguments differently. R0 gets the first argument
                        // from R4, R1 gets the R3 byte, and R2 gets the byte read from memory.
                        case 134762428:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            // The byte read lands in R2, not R1, because R1 takes the copy of R3
                            // below.
                            ctx.R2 = Memory.Read8(ctx.R0, 471407641u);
                            ctx.R0 = ctx.R4;
                            {
                                // The flag-setting add copies R3 into R1, so Z, N, C and V are all
                                // cleared, as R3 is 1 to 255 here.
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R1 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762445;
                            Funcs.HandleMankeyBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762444u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762452:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026855428u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762467;
                            Funcs.HandleMewtwoBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762466u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762472:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026855428u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762487;
                            Funcs.HandleEnteiBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762486u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762492:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026855428u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762507;
                            Funcs.HandleRaikouBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762506u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762512:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026920965u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762527;
                            Funcs.HandleSuicuneBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762526u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762532:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026920965u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762547;
                            Funcs.HandleHoOhBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762546u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762552:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 4026920965u);
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762567;
                            Funcs.HandleLatiosBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762566u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // In this case and the two after it, R0 = R3, R1 = the byte read, and R2 =
                        // R4 + 4, which is the first argument offset by four.
                        case 134762572:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 471342104u);
                            // R4 is unchanged by this addition, so the original first argument is
                            // still available after the call.
                            ctx.R2 = ctx.R4 + 4;
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762589;
                            Funcs.HandleRegirockBossFaint_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762588u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762596:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 471342104u);
                            ctx.R2 = ctx.R4 + 4;
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762613;
                            Funcs.HandleRegiceBossFaint_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762612u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762620:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 471342104u);
                            ctx.R2 = ctx.R4 + 4;
                            {
                                uint a = ctx.R3;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762637;
                            Funcs.HandleRegisteelBossFaint_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762636u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // In this case and the three after it, R0 = R3, R1 = the byte read, and R2
                        // = the R5 byte.
                        case 134762644:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 472521770u);
                            // R3 is moved into R0 before the flag-setting add overwrites R2 with
                            // the R5 copy.
                            ctx.R0 = ctx.R3;
                            {
                                // R5 can be zero here, unlike R3, because only R3 was tested on
                                // entry. Z is therefore set when the third argument byte is zero,
                                // while N, C and V still come out false.
                                uint a = ctx.R5;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762661;
                            Funcs.HandleJirachiBossFaint_Async(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762660u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762668:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 472521770u);
                            ctx.R0 = ctx.R3;
                            {
                                uint a = ctx.R5;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762685;
                            Funcs.HandleLugiaBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762684u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762692:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 472521770u);
                            ctx.R0 = ctx.R3;
                            {
                                uint a = ctx.R5;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762709;
                            Funcs.HandleKyogreBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762708u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762716:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 472521770u);
                            ctx.R0 = ctx.R3;
                            {
                                uint a = ctx.R5;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762733;
                            Funcs.HandleDeoxysNormalBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762732u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        case 134762740:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                            ctx.R2 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R1 = Memory.Read8(ctx.R0, 472521770u);
                            ctx.R0 = ctx.R3;
                            {
                                uint a = ctx.R5;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R2 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134762757;
                            Funcs.HandleCelebiBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762756u)) return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        // In this case R0 gets the full first argument from R4 and R1 gets the
                        // byte read.
                        case 134762764:
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 1, 2);
                            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                            ctx.R1 = 14861;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R1 = Memory.Read8(ctx.R0, 4027052039u);
                            {
                                // R4 is not limited to a byte, so N and Z follow its value here.
                                // For example, R4 = 0 sets Z and R4 ≥ 0x80000000 sets N, while C
                                // and V stay false.
                                uint a = ctx.R4;
                                uint b = (uint)0;
                                uint result = a + b;
                                ctx.N = (int)(result) < 0;
                                ctx.Z = ((uint)(result)) == 0;
                                ctx.C = result < a;
                                ctx.V = (int)(((a ^ result) & (b ^ result)) & 0x80000000u) != 0;
                                ctx.R0 = result;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // The return point 134762779 resumes at 134762778, which is also the
                            // label of the empty case below. For that reason this case charges no
                            // branch cycles after the call and simply breaks.
                            ctx.R14 = 134762779;
                            Funcs.HandleMazeBossFaint(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762778u)) return;
                            break;
                        // A table entry equal to this label goes straight to the shared code after
                        // the table without calling any handler.
                        case 134762778:
                            break;
                        default:
                            // The error carries the method name, a fixed address and the raw table
                            // word for diagnosis. It is thrown for any entry, after its low bit is
                            // cleared, that matches none of the labels.
                            throw Recomp.SwitchError("HandleBossFaint_Async", 134762028u, _jt);
                    }
                }
                // Every path reaches this point: indexes above 60, each handler case and the empty
                // case. The R5 byte still holds its entry value here, because R5 is preserved
                // across the handler calls.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Compares the R5 byte with zero. A nonzero R5 takes the short path straight
                    // to the epilogue.
                    uint a = ctx.R5;
                    uint b = (uint)0;
                    uint result = a - b;
                    ctx.N = (int)(result) < 0;
                    ctx.Z = ((uint)(result)) == 0;
                    ctx.C = a >= b;
                    ctx.V = (int)(((a ^ b) & (a ^ result)) & 0x80000000u) != 0;
                }
                // The following check runs only when the third argument byte was zero.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                    // Reads the word at the same fixed address used for the table index, then
                    // reads the byte two past that pointer. Unlike the table path, no 14861 offset
                    // is added.
                    ctx.R0 = 33797144;
                    ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 2, 3489845250u);
                    {
                        uint a = ctx.R0;
                        uint b = (uint)0;
                        uint result = a - b;
                        ctx.N = (int)(result) < 0;
                        ctx.Z = ((uint)(result)) == 0;
                        ctx.C = a >= b;
                        ctx.V = (int)(((a ^ b) & (a ^ result)) & 0x80000000u) != 0;
                    }
                    // A zero byte ends the body here. Any nonzero value leads to the
                    // DungeonStartNewBGM call.
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                        // 999 is passed in R0 as the single argument to DungeonStartNewBGM.
                        ctx.R0 = 999;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134762799;
                        Funcs.DungeonStartNewBGM(ctx);
                        // As with the handler calls, a failed resume during unwinding returns
                        // without restoring the frame.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134762798u)) return;
                    }
                }
            }
            // This epilogue is reached by the R3-zero path, the nonzero-R5 path and both outcomes
            // of the byte check.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                // Restores the caller's R4 and R5 from the frame pushed at entry. Both were
                // overwritten with arguments at the start of the method. The stack then advances
                // by eight, leaving the saved link word on top.
                ctx.R4 = Memory.Read32(sp, 1191200512u);
                ctx.R5 = Memory.Read32(sp + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 2);
                ctx.R13 = sp + 8;
            }
            {
                uint sp = ctx.R13;
                // The saved link word is popped into R0 rather than R14, so after return R0 holds
                // that address and not any handler result. The Thumb bit decides how JumpCycles
                // charges the jump.
                ctx.R0 = Memory.Read32(sp, 973945357u);
                ctx.R13 = sp + 4;
                uint pc = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(pc, (pc & 1u) != 0);
                // In the usual case the popped value, with its low bit cleared, equals the entry
                // return address captured at the top. The method then just ends and the caller
                // continues.
                if ((pc & ~1u) != return_addr)
                {
                    // Unsigned subtraction makes this a range test for 134761986 ≤ target <
                    // 134761986 + 830. Any target below the base wraps to a huge value and fails
                    // the test. For example, a target of 134762000 gives 14, which is less than
                    // 830, so JumpError is thrown.
                    if ((pc & ~1u) - 134761986u < 830u)
                    {
                        throw Recomp.JumpError("HandleBossFaint_Async", 134762802u, pc);
                    }
                    // Any other mismatched target is handed to Recomp.IndirectJump with the
                    // current context. This method then returns without further work.
                    Recomp.IndirectJump(ctx, pc);
                    return;
                }
            }
        }
    }
}
