/*
 * Fills a table of 24-byte entries inside a structure found through the pointer stored at
 * 0x203B308, then shows that structure's windows again. It models each Thumb instruction on the
 * registers and flags in ctx and charges cycles to Scheduler as it goes. It first passes
 * base+0x10C to RestoreSavedWindows, then branches on the word at offset 0 of the structure. A
 * value of 1 copies a template into four entries, calls CreatePelipperBoardMenu and replaces the
 * third entry. A value of 6 calls sub_802EC10 and patches the third and fourth entries. Any other
 * value only fills the four entries. Every path then calls ResetUnusedInputStruct and ShowWindows
 * before returning through the saved link address.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original {
        /// <summary>
        /// On entry R13 is the stack pointer and R14 holds the caller's return address. R4-R8 are
        /// pushed here and popped back just before the return. Each callee is reached with R14 set
        /// to a Thumb return address. If a callee leaves Recomp unwinding and TryResumeAt refuses
        /// the matching even address, this method returns at once and skips the rest of its work.
        /// </summary>
        public static void sub_802E94C(RecompContext ctx)
        {
            // Bit 0 is cleared so that this value can be compared with the popped return target at
            // the end, whose Thumb bit may be set.
            var R14 = ctx.R14 & ~1u;
            // Charges the entry instructions. If the running cycle count has reached the next
            // scheduled event, HandleEvents runs before any memory is touched.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 3, 2, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // PUSH {r4-r7,lr}
            {
                var _old = ctx.R13;
                // Five registers of 4 bytes each make a 20-byte frame below the old stack pointer.
                // The lowest register goes to the lowest address and LR goes to the top, at
                // _addr+16, which is the layout the POPs at the end expect.
                var _addr = _old - 5 * 4;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R6);
                Write32(_addr + 12, ctx.R7);
                Write32(_addr + 16, ctx.R14);
                // SequentialSaving reduces the charged cycles because a burst of consecutive
                // stores costs less than separate ones.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 5);
                ctx.R13 = _addr;
            }
            // MOV r7, r8
            ctx.R7 = ctx.R8;
            // PUSH {r7}
            {
                // Thumb PUSH only accepts low registers and LR, so R8 was copied into R7 first.
                // The frame is now 24 bytes deep, and the POP {r3} at the end reads this slot
                // first.
                var _old = ctx.R13;
                var _addr = _old - 1 * 4;
                Write32(_addr, ctx.R7);
                ctx.R13 = _addr;
            }
            // LDR r4, =0x203B308
            ctx.R4 = 0x203B308;
            // R4 keeps the address 0x203B308 rather than the pointer itself. Later code re-reads
            // the pointer through R4 after calls instead of reusing this value.
            ctx.R0 = Loads.Word(ctx.R4, 7733366u);
            // MOVS r6, #0x86
            ctx.R6 = 0x86;
            // LSLS r6, r6, #1
            ctx.R6 = ctx.R6 << 1;
            // ADDS r0, r0, r6
            {
                // R0 becomes base + 0x10C, since 0x86 << 1 = 0x10C = 268. C is set on unsigned
                // wraparound. V is set when both operands share a sign that the result lacks.
                var _a = ctx.R0;
                var _b = ctx.R6;
                var _sum = _a + _b;
                ctx.N = (int)_sum < 0;
                ctx.Z = _sum == 0;
                ctx.C = _sum < _a;
                ctx.V = (int)((_a ^ _sum) & (_b ^ _sum)) < 0;
                ctx.R0 = _sum;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL RestoreSavedWindows
            ctx.R14 = 0x802E961;
            RestoreSavedWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E960)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 755051777u);
            // R5 takes the word at offset 0 of the structure, and this value selects the branch
            // below.
            ctx.R5 = Loads.Word(ctx.R0, 3490304009u);
            // Only Z is computed, because only Z is tested by the branch that follows.
            ctx.Z = ctx.R5 - 1u == 0;
            if (ctx.Z) {
                // This path is taken when R5 == 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // MOV r12, r6
                ctx.R12 = ctx.R6;
                // LDR r0, =0x80E0330
                ctx.R0 = 0x80E0330;
                // MOV r8, r0
                ctx.R8 = ctx.R0;
                // MOVS r2, #0
                ctx.R2 = 0x0;
                // MOVS r3, #3
                ctx.R3 = 0x3;
                // R3 is decremented and then tested, and the loop only breaks once R3 turns
                // negative. Traced, R3 goes 3→2, 1, 0, -1, so there are four passes with R2 = 0,
                // 24, 48 and 72. Together they write base+0x10C through base+0x16B.
                while (true) {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 3, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R1 = Loads.Word(ctx.R4, 1147225185u);
                    ctx.R1 = ctx.R1 + ctx.R2;
                    // Destination for this pass is the pointer plus R2 plus 0x10C. For example, on
                    // the third pass it is base + 48 + 0x10C = base + 0x13C.
                    ctx.R1 = ctx.R1 + ctx.R12;
                    // MOV r0, r8
                    ctx.R0 = ctx.R8;
                    {
                        // Each 24-byte entry is moved as two 12-byte load/store triples through
                        // R5-R7. R0 restarts from R8 on every pass, so every entry gets the same
                        // template.
                        var _ptr = ctx.R0;
                        ctx.R5 = Read32(_ptr, 3370174688u);
                        ctx.R6 = Read32(_ptr + 4, 3370174688u);
                        ctx.R7 = Read32(_ptr + 8, 3370174688u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R0 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R1;
                        Write32(_ptr, ctx.R5);
                        Write32(_ptr + 4, ctx.R6);
                        Write32(_ptr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R0;
                        ctx.R5 = Read32(_ptr, 840446488u);
                        ctx.R6 = Read32(_ptr + 4, 840446488u);
                        ctx.R7 = Read32(_ptr + 8, 840446488u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R0 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R1;
                        Write32(_ptr, ctx.R5);
                        Write32(_ptr + 4, ctx.R6);
                        Write32(_ptr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    // 0x18 = 24 bytes, the size of one entry.
                    ctx.R2 = ctx.R2 + 0x18;
                    ctx.R3 = ctx.R3 - 1;
                    // CMP r3, #0
                    {
                        var _a = ctx.R3;
                        var _b = 0u;
                        var _diff = _a - _b;
                        ctx.N = (int)_diff < 0;
                        ctx.Z = _diff == 0;
                        ctx.C = _a >= _b;
                        ctx.V = (int)((_a ^ _b) & (_a ^ _diff)) < 0;
                    }
                    // N != V after comparing with 0 means R3 is negative as a signed value.
                    if (ctx.N != ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // CreatePelipperBoardMenu is called with R0-R3 as the loop left them, and the
                // callee's use of them isn't shown.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL CreatePelipperBoardMenu
                ctx.R14 = 0x802E9A3;
                CreatePelipperBoardMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E9A2)) {
                    return;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(7, 2, 2, 6, 2);
                // LDR r3, =0x203B308
                ctx.R3 = 0x203B308;
                // R2 = base + 0x13C, since 0x9e << 1 = 316. That equals 0x10C + 2*24, so the copy
                // overwrites the third entry just written. It uses the 24 bytes at 0x80E0348,
                // which is 0x80E0330 + 0x18.
                ctx.R2 = Loads.Word(ctx.R3, 4194368u);
                // MOVS r0, #0x9e
                ctx.R0 = 0x9e;
                // LSLS r0, r0, #1
                ctx.R0 = ctx.R0 << 1;
                ctx.R2 = ctx.R2 + ctx.R0;
                // LDR r1, =0x80E0348
                ctx.R1 = 0x80E0348;
                {
                    // These two blocks have the same copy shape as in the loop, but they use R4-R7
                    // because R3 holds the pointer's address for the reload below.
                    var _ptr = ctx.R1;
                    ctx.R4 = Read32(_ptr, 3383806384u);
                    ctx.R5 = Read32(_ptr + 4, 3383806384u);
                    ctx.R6 = Read32(_ptr + 8, 3383806384u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                    ctx.R1 = _ptr + 12;
                }
                {
                    var _ptr = ctx.R2;
                    Write32(_ptr, ctx.R4);
                    Write32(_ptr + 4, ctx.R5);
                    Write32(_ptr + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                    ctx.R2 = _ptr + 12;
                }
                {
                    var _ptr = ctx.R1;
                    ctx.R4 = Read32(_ptr, 1746495513u);
                    ctx.R5 = Read32(_ptr + 4, 1746495513u);
                    ctx.R7 = Read32(_ptr + 8, 1746495513u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                    ctx.R1 = _ptr + 12;
                }
                {
                    var _ptr = ctx.R2;
                    Write32(_ptr, ctx.R4);
                    Write32(_ptr + 4, ctx.R5);
                    Write32(_ptr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                    ctx.R2 = _ptr + 12;
                }
                // R0 = base + 0x13C, because R0 still holds 0x13C from above, and R1 = base +
                // 0xBC. Both are passed to sub_8012CAC.
                ctx.R1 = Loads.Word(ctx.R3, 834417084u);
                ctx.R0 = ctx.R1 + ctx.R0;
                // ADDS r1, #0xbc
                {
                    var _a = ctx.R1;
                    var _b = 0xbcu;
                    var _sum = _a + _b;
                    ctx.N = (int)_sum < 0;
                    ctx.Z = _sum == 0;
                    ctx.C = _sum < _a;
                    ctx.V = (int)((_a ^ _sum) & (_b ^ _sum)) < 0;
                    ctx.R1 = _sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // BL sub_8012CAC
                ctx.R14 = 0x802E9C1;
                sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E9C0)) {
                    return;
                }
                // The two fetch charges cover the branch over the other cases to the shared tail.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Reached when R5 != 1, and R5 still holds the selector here.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // CMP r5, #6
                {
                    var _a = ctx.R5;
                    var _b = 6u;
                    var _diff = _a - _b;
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.C = _a >= _b;
                    ctx.V = (int)((_a ^ _b) & (_a ^ _diff)) < 0;
                }
                // This path is taken when R5 == 6.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL sub_802EC10
                    ctx.R14 = 0x802E9D5;
                    sub_802EC10(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E9D4)) {
                        return;
                    }
                    // The pointer is read through R4 as 0x203B308, which is where the entry code
                    // left it.
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(6, 1, 2, 5, 2);
                    ctx.R2 = Loads.Word(ctx.R4, 4194368u);
                    // MOVS r0, #0x9e
                    ctx.R0 = 0x9e;
                    // LSLS r0, r0, #1
                    ctx.R0 = ctx.R0 << 1;
                    // As in the R5 == 1 path, R2 = base + 0x13C, the third entry. This time it is
                    // filled from 0x80E0360.
                    ctx.R2 = ctx.R2 + ctx.R0;
                    // LDR r1, =0x80E0360
                    ctx.R1 = 0x80E0360;
                    {
                        var _ptr = ctx.R1;
                        ctx.R3 = Read32(_ptr, 3385379272u);
                        ctx.R6 = Read32(_ptr + 4, 3385379272u);
                        ctx.R7 = Read32(_ptr + 8, 3385379272u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R2;
                        Write32(_ptr, ctx.R3);
                        Write32(_ptr + 4, ctx.R6);
                        Write32(_ptr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R2 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R1;
                        ctx.R3 = Read32(_ptr, 1747019809u);
                        ctx.R6 = Read32(_ptr + 4, 1747019809u);
                        ctx.R7 = Read32(_ptr + 8, 1747019809u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R2;
                        Write32(_ptr, ctx.R3);
                        Write32(_ptr + 4, ctx.R6);
                        Write32(_ptr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R2 = _ptr + 12;
                    }
                    ctx.R1 = Loads.Word(ctx.R4, 834417084u);
                    // R0 = base + 0x13C and R1 = base + 0xBC are the arguments to sub_8012CAC, the
                    // same pair the R5 == 1 path uses.
                    ctx.R0 = ctx.R1 + ctx.R0;
                    // ADDS r1, #0xbc
                    {
                        var _a = ctx.R1;
                        var _b = 0xbcu;
                        var _sum = _a + _b;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _a;
                        ctx.V = (int)((_a ^ _sum) & (_b ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // BL sub_8012CAC
                    ctx.R14 = 0x802E9F1;
                    sub_8012CAC(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802E9F0)) {
                        return;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 4, 2);
                    // The pointer is reloaded after the call. R4 is then reused for the offset
                    // 0xa4 << 1 = 0x148, because the address in R4 is no longer needed.
                    ctx.R1 = Loads.Word(ctx.R4, 6553700u);
                    // MOVS r4, #0xa4
                    ctx.R4 = 0xa4;
                    // LSLS r4, r4, #1
                    ctx.R4 = ctx.R4 << 1;
                    // base + 0x148 is 0x13C + 12, so the halfword store lands 12 bytes into the
                    // third entry. It stores the low 16 bits of R5 as left by the call, and R5
                    // held 6 when this branch was chosen.
                    ctx.R0 = ctx.R1 + ctx.R4;
                    // STRH r5, [r0]
                    Write16(ctx.R0, (ushort)ctx.R5);
                    // MOVS r5, #0xaa
                    ctx.R5 = 0xaa;
                    // LSLS r5, r5, #1
                    ctx.R5 = ctx.R5 << 1;
                    // ADDS r1, r1, r5
                    {
                        // R1 = base + 0x154, since 0xaa << 1 = 340. That is 0x10C + 3*24, the
                        // fourth entry.
                        var _a = ctx.R1;
                        var _b = ctx.R5;
                        var _sum = _a + _b;
                        ctx.N = (int)_sum < 0;
                        ctx.Z = _sum == 0;
                        ctx.C = _sum < _a;
                        ctx.V = (int)((_a ^ _sum) & (_b ^ _sum)) < 0;
                        ctx.R1 = _sum;
                    }
                    // LDR r0, =0x80E0378
                    ctx.R0 = 0x80E0378;
                    {
                        var _ptr = ctx.R0;
                        ctx.R2 = Read32(_ptr, 3359164472u);
                        ctx.R6 = Read32(_ptr + 4, 3359164472u);
                        ctx.R7 = Read32(_ptr + 8, 3359164472u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R0 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R1;
                        Write32(_ptr, ctx.R2);
                        Write32(_ptr + 4, ctx.R6);
                        Write32(_ptr + 8, ctx.R7);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R0;
                        ctx.R3 = Read32(_ptr, 3759398931u);
                        ctx.R4 = Read32(_ptr + 4, 3759398931u);
                        ctx.R5 = Read32(_ptr + 8, 3759398931u);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R0 = _ptr + 12;
                    }
                    {
                        var _ptr = ctx.R1;
                        Write32(_ptr, ctx.R3);
                        Write32(_ptr + 4, ctx.R4);
                        Write32(_ptr + 8, ctx.R5);
                        Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                        ctx.R1 = _ptr + 12;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Reached for any selector value other than 1 or 6.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                    // MOVS r3, #0
                    ctx.R3 = 0x0;
                    // LDR r2, =0x80E0330
                    ctx.R2 = 0x80E0330;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R3 counts up from 0, and the loop only exits when R3 > 3 as a signed value.
                    // That gives passes for R3 = 0, 1, 2 and 3, covering the same four entries as
                    // the first path's loop. R2 stays at 0x80E0330, so every entry again gets the
                    // same template.
                    while (true) {
                        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 2, 3, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        ctx.R0 = Loads.Word(ctx.R4, 415832265u);
                        // R1 = ((R3 << 1) + R3) << 3 = R3 * 24. For example, R3 = 2 gives 48, so
                        // with the 0x10C added below the destination is base + 0x13C.
                        ctx.R1 = ctx.R3 << 1;
                        ctx.R1 = ctx.R1 + ctx.R3;
                        ctx.R1 = ctx.R1 << 3;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        // MOVS r6, #0x86
                        ctx.R6 = 0x86;
                        // LSLS r6, r6, #1
                        ctx.R6 = ctx.R6 << 1;
                        ctx.R0 = ctx.R0 + ctx.R6;
                        // MOV r1, r2
                        ctx.R1 = ctx.R2;
                        {
                            var _ptr = ctx.R1;
                            ctx.R5 = Read32(_ptr, 3386952160u);
                            ctx.R6 = Read32(_ptr + 4, 3386952160u);
                            ctx.R7 = Read32(_ptr + 8, 3386952160u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                            ctx.R1 = _ptr + 12;
                        }
                        {
                            var _ptr = ctx.R0;
                            Write32(_ptr, ctx.R5);
                            Write32(_ptr + 4, ctx.R6);
                            Write32(_ptr + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                            ctx.R0 = _ptr + 12;
                        }
                        {
                            var _ptr = ctx.R1;
                            ctx.R5 = Read32(_ptr, 855716609u);
                            ctx.R6 = Read32(_ptr + 4, 855716609u);
                            ctx.R7 = Read32(_ptr + 8, 855716609u);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                            ctx.R1 = _ptr + 12;
                        }
                        {
                            var _ptr = ctx.R0;
                            Write32(_ptr, ctx.R5);
                            Write32(_ptr + 4, ctx.R6);
                            Write32(_ptr + 8, ctx.R7);
                            Scheduler.Cycles -= CPUTiming.SequentialSaving(_ptr, 3);
                            ctx.R0 = _ptr + 12;
                        }
                        ctx.R3 = ctx.R3 + 1;
                        // CMP r3, #3
                        {
                            var _a = ctx.R3;
                            var _b = 3u;
                            var _diff = _a - _b;
                            ctx.N = (int)_diff < 0;
                            ctx.Z = _diff == 0;
                            ctx.C = _a >= _b;
                            ctx.V = (int)((_a ^ _b) & (_a ^ _diff)) < 0;
                        }
                        // !Z together with N == V after comparing with 3 means R3 > 3 as a signed
                        // value.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // All three paths join here.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL ResetUnusedInputStruct
            ctx.R14 = 0x802EA39;
            ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EA38)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            // LDR r0, =0x203B308
            ctx.R0 = 0x203B308;
            // R0 = base + 0x10C, the same address given to RestoreSavedWindows. R1 = 1 and R2 = 1
            // are passed with it to ShowWindows.
            ctx.R0 = Loads.Word(ctx.R0, 8323199u);
            // MOVS r7, #0x86
            ctx.R7 = 0x86;
            // LSLS r7, r7, #1
            ctx.R7 = ctx.R7 << 1;
            // ADDS r0, r0, r7
            {
                // N and Z for this add are not computed because the MOVS instructions that follow
                // set them. Moving the value 1 makes both false.
                var _a = ctx.R0;
                var _b = ctx.R7;
                var _sum = _a + _b;
                ctx.C = _sum < _a;
                ctx.V = (int)((_a ^ _sum) & (_b ^ _sum)) < 0;
                ctx.R0 = _sum;
            }
            // MOVS r1, #1
            ctx.R1 = 0x1;
            // MOVS r2, #1
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 0x1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // BL ShowWindows
            ctx.R14 = 0x802EA4B;
            ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802EA4A)) {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            // POP {r3}
            {
                // POPs run in reverse order of the pushes. The first word is the R8 saved through
                // R7, which is why it goes through R3.
                var _addr = ctx.R13;
                ctx.R3 = Read32(_addr, 3169893616u);
                ctx.R13 = _addr + 4;
            }
            // MOV r8, r3
            ctx.R8 = ctx.R3;
            // POP {r4-r7}
            {
                var _addr = ctx.R13;
                // Restores R4-R7 from the 20-byte frame pushed at entry. The frame's top word, the
                // saved LR, is popped next.
                ctx.R4 = Read32(_addr, 1191200512u);
                ctx.R5 = Read32(_addr + 4, 1191200512u);
                ctx.R6 = Read32(_addr + 8, 1191200512u);
                ctx.R7 = Read32(_addr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R13 = _addr + 4 * 4;
            }
            // POP {r0}
            {
                var _addr = ctx.R13;
                // R0 receives the saved LR, which becomes the return target.
                ctx.R0 = Read32(_addr, 3003691784u);
                ctx.R13 = _addr + 4;
            }
            // BX r0
            var _target = ctx.R0;
            // The charge for the jump depends on the target address and on whether its Thumb bit
            // is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
            // If the target matches the caller's return address from entry, the method simply
            // returns to its C# caller.
            if ((_target & ~1u) != R14) {
                // The unsigned subtraction selects targets from 0x802E94E up to 0x802EA57, which
                // is 0x802E94E + 0x10A - 1. Those throw JumpError naming 0x802EA52. Any other
                // target is handed to IndirectJump.
                if ((_target & ~1u) - 0x802E94E < 0x10A) {
                    throw Recomp.JumpError(nameof(sub_802E94C), 0x802EA52, _target);
                }
                Recomp.IndirectJump(ctx, _target);
                return;
            }
        }
    }
}
