/*
 * Runs a series of short ARM Thumb routines, one method each, on the registers and flags held in a
 * RecompContext: arguments arrive in R0–R3, results leave in R0, and stack frames live in emulated
 * memory addressed through R13. Each method adds its cost to Scheduler.Cycles and calls
 * Recomp.HandleEvents once Cycles reaches Scheduler.NextEvent. Three methods pass a source at R1
 * plus 88 or 76, with R2 = 10, to StrncpyCustom, and two of them then call sprintfStatic. One
 * searches a table of eight-byte entries for a key and value pair, and five index an array of
 * 72-byte records whose base pointer is stored at 0x202F3E0. Each method ends by comparing its
 * final jump target with the R14 it was entered with: a match returns to the C# caller, a target
 * inside its own body throws JumpError, and anything else goes to Recomp.IndirectJump.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using Memory = AGBModern.Memory;
using Loads = LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes R0 as the destination later given to sprintfStatic, R1 as a base whose offset 88
        /// is the StrncpyCustom source, and R2 as a number that becomes 6 when zero. It passes a
        /// 20-byte stack buffer to StrncpyCustom with a limit of 10 in R2. It then calls
        /// sprintfStatic with R0 = the entry R0, R1 = 0x810763C, R2 = the number and R3 = that
        /// buffer. R4 and R5 carry the entry R2 and R0 across the first call, which is why they are
        /// saved.
        /// </summary>
        public static void sub_808D9DC(RecompContext ctx) {
            // Entry return address with bit 0, the Thumb state bit, cleared; the final bx compares
            // the popped address with it to tell an ordinary return from any other jump.
            uint dest_masked = ctx.R14 & 4294967294;
            // The entry cost is charged before the event check, so the cost of the first
            // instructions can already push Cycles past NextEvent.
            Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, r5, lr}
            uint addr = ctx.R13;
            // push writes R4, R5 and LR upward from SP-12, with the lowest register at the lowest
            // address; SP is lowered only after all three stores.
            Memory.Write32(addr - 12, ctx.R4);
            Memory.Write32(addr - 8, ctx.R5);
            Memory.Write32(addr - 4, ctx.R14);
            // The three words go to consecutive addresses, so SequentialSaving for a run of 3 is
            // taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
            ctx.R13 = addr - 12;
            // sub sp, #5 * 4
            ctx.R13 = ctx.R13 - 20;
            // mov r5, r0
            ctx.R5 = ctx.R0;
            // mov r4, r2
            ctx.R4 = ctx.R2;
            // adds r1, #88
            {
                // C records unsigned wrap, e.g. R1 = 0xFFFFFFB0 plus 88 gives 0x00000008 with C
                // true; V records signed overflow, when both operands share a sign the result
                // lacks. No later step tests these flags before the next call.
                uint dest = ctx.R1;
                uint src = 88;
                ctx.R1 = dest + src;
                ctx.C = ctx.R1 < dest;
                ctx.V = (int)((dest ^ ctx.R1) & (src ^ ctx.R1)) < 0;
            }
            // add r0, sp, #0
            ctx.R0 = ctx.R13 + 0;
            // movs r2, #10
            ctx.R2 = 10;
            // movs sets only N and Z; with the constant 10 both come out false.
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl StrncpyCustom
            ctx.R14 = 0x808D9EF;
            // StrncpyCustom receives R0 = the stack buffer at SP, R1 = the entry R1 plus 88, and
            // R2 = 10.
            Funcs.StrncpyCustom(ctx);
            // When a callee is unwinding, this frame goes on only if TryResumeAt accepts the
            // address after the call; otherwise it returns at once, leaving the pushed registers
            // and the 20-byte buffer on the emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808D9EE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r4, #0
            ctx.Z = ctx.R4 == 0;
            // Only Z is needed here. A nonzero R4 is kept, and zero takes the movs branch, so an
            // entry R2 of 0 reaches sprintfStatic as 6 while an entry R2 of 3 stays 3.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // movs r4, #6
                ctx.R4 = 6;
            }
            // One combined charge covers the instructions up to the second call.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // ldr r1, =0x810763C
            ctx.R1 = 0x810763C;
            // mov r0, r5
            ctx.R0 = ctx.R5;
            // adds r2, r4, #0
            {
                // adds r2, r4, #0 copies R4 into R2; with an addend of 0, C and V always come out
                // false, and N and Z follow the copied value.
                uint value = ctx.R4;
                uint addend = 0;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R2 = res;
            }
            // add r3, sp, #0
            ctx.R3 = ctx.R13 + 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sprintfStatic
            ctx.R14 = 0x808DA01;
            // sprintfStatic receives R0 = the entry R0 kept in R5, R1 = 0x810763C, R2 = R4 and R3
            // = the stack buffer passed to StrncpyCustom. SP is raised only after this call
            // returns, so the buffer is still reserved while the call runs.
            Funcs.sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DA00)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #5 * 4
            ctx.R13 = ctx.R13 + 20;
            // pop {r4, r5}
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191200512);
            // The pops read from the same addresses the prologue wrote, because the 20 bytes taken
            // for the buffer were given back just before.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 2);
            ctx.R13 = ctx.R13 + 8;
            // pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 1983673916);
            // The saved LR is popped into R0, so R0 leaves this method holding the return address
            // rather than a value from sprintfStatic.
            ctx.R13 = ctx.R13 + 4;
            // bx r0
            uint raw_dest = ctx.R0;
            // JumpCycles gets the raw target and whether bit 0 selects Thumb state; the bit is
            // then cleared to form the address that is compared.
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint target = raw_dest & 4294967294;
            // Equal to the entry LR means an ordinary return: the C# method simply returns to its
            // caller.
            if (target != dest_masked) {
                // A target inside this method's own body, 0x808D9DE up to but not including
                // 0x808DA0C, throws JumpError naming the bx at 0x808DA06.
                if (target >= 0x808D9DE && target < 0x808DA0C) {
                    throw Recomp.JumpError("sub_808D9DC", 0x808DA06, (uint)raw_dest);
                } else {
                    // Any other target goes to IndirectJump with the unmasked address, so the
                    // Thumb bit is kept.
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as sub_808D9DC, but only R4 is saved and no default value is
        /// substituted. StrncpyCustom gets the 20-byte stack buffer, the entry R1 plus 88 and a
        /// limit of 10. sprintfStatic then gets three arguments: R0 = the entry R0, R1 = 0x8107638
        /// and R2 = the stack buffer.
        /// </summary>
        public static void sub_808DA0C(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4, lr}
            uint addr = ctx.R13;
            Memory.Write32(addr - 8, ctx.R4);
            Memory.Write32(addr - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 8, 2);
            // After the next subtraction the frame holds, from SP upward, 20 bytes of buffer, the
            // saved R4 and the saved LR.
            ctx.R13 = addr - 8;
            // sub sp, #5 * 4
            ctx.R13 = ctx.R13 - 20;
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // adds r1, #88
            {
                uint dest = ctx.R1;
                uint src = 88;
                ctx.R1 = dest + src;
                ctx.C = ctx.R1 < dest;
                ctx.V = (int)((dest ^ ctx.R1) & (src ^ ctx.R1)) < 0;
            }
            // add r0, sp, #0
            ctx.R0 = ctx.R13 + 0;
            // movs r2, #10
            ctx.R2 = 10;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl StrncpyCustom
            ctx.R14 = 0x808DA1D;
            // R4 keeps the entry R0 across this call; R0 is the SP buffer, R1 is the entry R1 plus
            // 88 and R2 is 10.
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DA1C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // ldr r1, =0x8107638
            ctx.R1 = 0x8107638;
            // adds r0, r4, #0
            {
                // adds r0, r4, #0 moves the saved destination back into R0; the zero addend leaves
                // C and V false.
                uint value = ctx.R4;
                uint addend = 0;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R0 = res;
            }
            // add r2, sp, #0
            ctx.R2 = ctx.R13 + 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl sprintfStatic
            ctx.R14 = 0x808DA27;
            // The buffer is passed in R2 rather than R3, so the constant in R1 is followed by a
            // single argument.
            Funcs.sprintfStatic(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DA26)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #5 * 4
            ctx.R13 = ctx.R13 + 20;
            // pop {r4}
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191200512);
            // SP ends at its entry value: adding 20 for the buffer and then 4 for each of the two
            // pops undoes the 28 bytes taken on entry.
            ctx.R13 = ctx.R13 + 4;
            // pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0);
            ctx.R13 = ctx.R13 + 4;
            // bx r0
            uint raw_dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint target = raw_dest & 4294967294;
            if (target != dest_masked) {
                // Range check for this method's own body, 0x808DA0E up to but not including
                // 0x808DA34; JumpError names the bx at 0x808DA2C.
                if (target >= 0x808DA0E && target < 0x808DA34) {
                    throw Recomp.JumpError("sub_808DA0C", 0x808DA2C, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Passes the caller's R0 straight through as the destination, advances R1 by 76 and sets
        /// R2 to 10 before calling StrncpyCustom. Only LR is pushed, because no register has to
        /// keep a value across the call.
        /// </summary>
        public static void PrintPokeNameToBuffer(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {lr}
            uint addr = ctx.R13;
            Memory.Write32(addr - 4, ctx.R14);
            // No stack buffer is reserved, so SP moves only by the 4 bytes of the saved LR.
            ctx.R13 = addr - 4;
            // adds r1, #76
            {
                uint dest = ctx.R1;
                uint src = 76;
                ctx.R1 = dest + src;
                ctx.C = ctx.R1 < dest;
                ctx.V = (int)((dest ^ ctx.R1) & (src ^ ctx.R1)) < 0;
            }
            // movs r2, #10
            ctx.R2 = 10;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // bl StrncpyCustom
            ctx.R14 = 0x808DA3F;
            Funcs.StrncpyCustom(ctx);
            // If the unwind cannot resume here, the method returns with the LR word still on the
            // emulated stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x808DA3E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0);
            // After this pop SP is back at its entry value, and R0 holds the return address rather
            // than a result from StrncpyCustom.
            ctx.R13 = ctx.R13 + 4;
            // bx r0
            uint raw_dest = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint target = raw_dest & 4294967294;
            if (target != dest_masked) {
                // Range check for this method's own body, 0x808DA36 up to but not including
                // 0x808DA42.
                if (target >= 0x808DA36 && target < 0x808DA42) {
                    throw Recomp.JumpError("PrintPokeNameToBuffer", 0x808DA40, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// The entry R0 is narrowed to a signed 16-bit key in R4, and R1 to an unsigned 8-bit value
        /// in R2. Values up to 12 return a byte from a table at 0x8107645. Larger values copy 48
        /// bytes from 0x8107654 to the stack and scan them as eight-byte entries, each a signed
        /// halfword key with a word at offset 4. The method returns 1 when an entry matches both
        /// the key and the value, and 0 otherwise.
        /// </summary>
        public static void sub_808DA44(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // push {r4-r6, lr}
            uint addr = ctx.R13;
            Memory.Write32(addr - 16, ctx.R4);
            Memory.Write32(addr - 12, ctx.R5);
            Memory.Write32(addr - 8, ctx.R6);
            Memory.Write32(addr - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 16, 4);
            // After the next subtraction the frame holds, from SP upward, the 48-byte table copy
            // and then the saved R4, R5, R6 and LR.
            ctx.R13 = addr - 16;
            // sub sp, #12 * 4
            ctx.R13 = ctx.R13 - 48;
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r4, r0, #16
            ctx.R4 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // lsls r1, r1, #24
            ctx.R1 = ctx.R1 << 24;
            // lsrs r2, r1, #24
            ctx.R2 = ctx.R1 >> 24;
            // cmp r2, #12
            {
                // Only Z and C are computed for this compare; C is set when R2 >= 12 unsigned.
                uint dest = ctx.R2;
                uint src = 12;
                uint res = dest - src;
                ctx.Z = res == 0;
                ctx.C = dest >= src;
            }
            // This is the lower-or-same test, taken when R2 <= 12. For example, R2 = 12 gives a
            // result of 0 with Z true and takes the table path, while R2 = 13 gives C true and Z
            // false and takes the search. Because R2 is a byte, the table path covers 0 to 12.
            if (!ctx.C || ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 0, 2);
                // ldr r0, =0x8107645
                ctx.R0 = 0x8107645;
                // adds r0, r2, r0
                {
                    // The byte address is 0x8107645 plus R2, so R2 = 5 reads 0x810764A; the byte
                    // comes back zero-extended in R0.
                    uint value = ctx.R2;
                    uint addend = ctx.R0;
                    uint res = value + addend;
                    ctx.N = (int)res < 0;
                    ctx.Z = res == 0;
                    ctx.C = res < value;
                    ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                    ctx.R0 = res;
                }
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3161504880);
            } else {
                // Four ldm/stm pairs of three words each copy 48 bytes from 0x8107654 to SP, with
                // R0 and R1 each advancing 12 bytes per pair. R3, R5 and R6 act as scratch
                // registers, which is why R5 and R6 are saved in the prologue.
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(4, 1, 2, 8, 2);
                // add r1, sp, #0
                ctx.R1 = ctx.R13;
                // ldr r0, =0x8107654
                ctx.R0 = 0x8107654;
                // ldm r0!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R0;
                    ctx.R3 = Memory.Read32(temp0, 3362310248);
                    ctx.R5 = Memory.Read32(temp0 + 4, 3362310248);
                    ctx.R6 = Memory.Read32(temp0 + 8, 3362310248);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R0 = temp0 + 12;
                }
                // stm r1!, {r3, r5, r6}
                {
                    // Each stm writes the three words the preceding ldm read, in the same order,
                    // so the stack copy keeps the source layout.
                    uint temp0 = ctx.R1;
                    Memory.Write32(temp0, ctx.R3);
                    Memory.Write32(temp0 + 4, ctx.R5);
                    Memory.Write32(temp0 + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R1 = temp0 + 12;
                }
                // ldm r0!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R0;
                    ctx.R3 = Memory.Read32(temp0, 3362310248);
                    ctx.R5 = Memory.Read32(temp0 + 4, 3362310248);
                    ctx.R6 = Memory.Read32(temp0 + 8, 3362310248);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R0 = temp0 + 12;
                }
                // stm r1!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R1;
                    Memory.Write32(temp0, ctx.R3);
                    Memory.Write32(temp0 + 4, ctx.R5);
                    Memory.Write32(temp0 + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R1 = temp0 + 12;
                }
                // ldm r0!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R0;
                    ctx.R3 = Memory.Read32(temp0, 3362310248);
                    ctx.R5 = Memory.Read32(temp0 + 4, 3362310248);
                    ctx.R6 = Memory.Read32(temp0 + 8, 3362310248);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R0 = temp0 + 12;
                }
                // stm r1!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R1;
                    Memory.Write32(temp0, ctx.R3);
                    Memory.Write32(temp0 + 4, ctx.R5);
                    Memory.Write32(temp0 + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R1 = temp0 + 12;
                }
                // ldm r0!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R0;
                    ctx.R3 = Memory.Read32(temp0, 1181238888);
                    ctx.R5 = Memory.Read32(temp0 + 4, 1181238888);
                    ctx.R6 = Memory.Read32(temp0 + 8, 1181238888);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R0 = temp0 + 12;
                }
                // stm r1!, {r3, r5, r6}
                {
                    uint temp0 = ctx.R1;
                    Memory.Write32(temp0, ctx.R3);
                    Memory.Write32(temp0 + 4, ctx.R5);
                    Memory.Write32(temp0 + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(temp0, 3);
                    ctx.R1 = temp0 + 12;
                }
                // add r0, sp, #0
                ctx.R0 = ctx.R13;
                // mov r1, #0
                ctx.R1 = 0;
                // ldrsh r0, [r0, r1]
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 3490697231);
                // cmp r0, #0
                {
                    // The first key of the copy is tested before the loop; if it is zero, the loop
                    // is skipped and the method returns 0.
                    uint dest = ctx.R0;
                    uint src = 0;
                    uint res = dest - src;
                    ctx.Z = res == 0;
                    ctx.C = dest >= src;
                    ctx.V = (int)((dest ^ src) & (dest ^ res)) < 0;
                }
                // found separates the matched exit of the loop from the two unmatched exits: going
                // past the end bound, or reaching a zero key.
                bool found = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // add r1, sp, #0
                    ctx.R1 = ctx.R13;
                    // add r3, sp, #18 * 4
                    ctx.R3 = ctx.R13 + 72;
                    // Each pass inspects the entry at R1, which starts at SP; the end bound in R3
                    // is SP plus 72. Events are checked on every pass, so HandleEvents can run
                    // during a scan.
                    while (true) {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // movs r5, #0
                        ctx.R5 = 0;
                        // ldrsh r0, [r1, r5]
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R5, 3506622722);
                        // cmp r0, r4
                        ctx.Z = ctx.R0 - ctx.R4 == 0;
                        // This compare computes only Z; a key mismatch skips the word comparison
                        // and goes straight to the advance step.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            // ldr r0, [r1, #4]
                            ctx.R0 = Loads.Word(ctx.R1 + 4, 3490435083);
                            // cmp r0, r2
                            {
                                uint dest = ctx.R0;
                                uint src = ctx.R2;
                                uint res = dest - src;
                                ctx.Z = res == 0;
                                ctx.C = dest >= src;
                                ctx.V = (int)((dest ^ src) & (dest ^ res)) < 0;
                            }
                            // A match needs both the signed key equal to R4 and the word at entry
                            // offset 4 equal to R2.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                found = true;
                                break;
                            }
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // adds r1, #8
                        ctx.R1 = ctx.R1 + 8;
                        // cmp r1, r3
                        {
                            uint dest = ctx.R1;
                            uint src = ctx.R3;
                            uint res = dest - src;
                            ctx.N = (int)res < 0;
                            ctx.Z = res == 0;
                            ctx.C = dest >= src;
                            ctx.V = (int)((dest ^ src) & (dest ^ res)) < 0;
                        }
                        // The scan ends on signed greater-than, when Z is clear and N equals V,
                        // that is once R1 is past R3. At SP plus 72 Z is set and that entry is
                        // still checked; at SP plus 80 the loop stops without a match.
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // movs r6, #0
                        ctx.R6 = 0;
                        // ldrsh r0, [r1, r6]
                        ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 3522286065);
                        // cmp r0, #0
                        {
                            uint dest = ctx.R0;
                            uint src = 0;
                            uint res = dest - src;
                            ctx.Z = res == 0;
                            ctx.C = dest >= src;
                            ctx.V = (int)((dest ^ src) & (dest ^ res)) < 0;
                        }
                        // A zero key at the new position also ends the scan without a match, so
                        // the scan stops at the first zero key or at the bound, whichever comes
                        // first.
                        if (ctx.Z) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // b loop
                    }
                }
                // Both results set N and Z from the value placed in R0: 1 for a match, 0
                // otherwise.
                if (found) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0, #1
                    ctx.R0 = 1;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // movs r0, #0
                    uint ret = 0;
                    ctx.N = (int)ret < 0;
                    ctx.Z = ret == 0;
                    ctx.R0 = ret;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The table-byte path and the search path meet here for the shared epilogue.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #12 * 4
            ctx.R13 = ctx.R13 + 48;
            // pop {r4-r6}
            ctx.R4 = Memory.Read32(ctx.R13 + 0, 1191724808);
            ctx.R5 = Memory.Read32(ctx.R13 + 4, 1191724808);
            ctx.R6 = Memory.Read32(ctx.R13 + 8, 1191724808);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13 + 0, 3);
            ctx.R13 = ctx.R13 + 12;
            // pop {r1}
            ctx.R1 = Memory.Read32(ctx.R13 + 0, 0);
            // The return address is popped into R1 so that the result already in R0 is kept.
            ctx.R13 = ctx.R13 + 4;
            // bx r1
            uint raw_dest = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint target = raw_dest & 4294967294;
            if (target != dest_masked) {
                // Range check for this method's own body, 0x808DA46 up to but not including
                // 0x808DAB4.
                if (target >= 0x808DA46 && target < 0x808DAB4) {
                    throw Recomp.JumpError("sub_808DA44", 0x808DAAC, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Takes the low halfword of R0, sign-extended, as an index into 72-byte records whose base
        /// address is the word stored at 0x202F3E0, and returns the word at offset 4 of that
        /// record. No stack frame is built, and R14 is used directly for the return.
        /// </summary>
        public static void GetCategoryString(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            // The whole body runs without branches, so its cost is charged once at entry.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r0, r0, #16
            ctx.R0 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // ldr r1, =0x202F3E0
            ctx.R1 = 0x202F3E0;
            // ldr r2, [r1]
            ctx.R2 = Loads.Word(ctx.R1, 403249161);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r1, r2
            {
                // The shifts and the add above compute index times 72. For index 3: 3 shifted left
                // by 3 is 24, plus 3 is 27, shifted left by 3 is 216, so the field is read at base
                // plus 220. Index 0xFFFF sign-extends to -1, giving -72, which wraps to base minus
                // 72 in unsigned arithmetic.
                uint value = ctx.R1;
                uint addend = ctx.R2;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R1 = res;
            }
            // ldr r0, [r1, #4]
            ctx.R0 = Loads.Word(ctx.R1 + 4, 4091605984);
            // bx lr
            uint raw_dest = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint dest = raw_dest & 4294967294;
            // R14 is never written by this method's own code, so the comparison can differ only if
            // HandleEvents changed R14.
            if (dest != dest_masked) {
                if (dest >= 0x808DAB6 && dest < 0x808DACC) {
                    throw Recomp.JumpError("GetCategoryString", 0x808DAC6, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Performs the same record lookup as GetCategoryString but returns the zero-extended byte
        /// at offset 9 of the record.
        /// </summary>
        public static void GetBodySize(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r0, r0, #16
            ctx.R0 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // ldr r1, =0x202F3E0
            ctx.R1 = 0x202F3E0;
            // ldr r2, [r1]
            ctx.R2 = Loads.Word(ctx.R1, 403249161);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r1, r2
            {
                // Index 0 selects the record at the base itself, so the byte is read at base plus
                // 9.
                uint value = ctx.R1;
                uint addend = ctx.R2;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R1 = res;
            }
            // ldrb r0, [r1, #9]
            ctx.R0 = Memory.Read8(ctx.R1 + 9, 4091605984);
            // bx lr
            uint raw_dest = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint dest = raw_dest & 4294967294;
            if (dest != dest_masked) {
                // Range check for this method's own body, 0x808DACE up to but not including
                // 0x808DAE4.
                if (dest >= 0x808DACE && dest < 0x808DAE4) {
                    throw Recomp.JumpError("GetBodySize", 0x808DADE, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Performs the same record lookup but returns the zero-extended byte at offset 25.
        /// </summary>
        public static void GetShadowSize(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r0, r0, #16
            ctx.R0 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // ldr r1, =0x202F3E0
            ctx.R1 = 0x202F3E0;
            // ldr r2, [r1]
            ctx.R2 = Loads.Word(ctx.R1, 403249161);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r1, r2
            {
                // Index 2 gives 2 times 72 = 144, so the byte is read at base plus 169.
                uint value = ctx.R1;
                uint addend = ctx.R2;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R1 = res;
            }
            // ldrb r0, [r1, #25]
            ctx.R0 = Memory.Read8(ctx.R1 + 25, 4091605984);
            // bx lr
            uint raw_dest = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint dest = raw_dest & 4294967294;
            if (dest != dest_masked) {
                if (dest >= 0x808DAE6 && dest < 0x808DAFC) {
                    throw Recomp.JumpError("GetShadowSize", 0x808DAF6, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Performs the same record lookup but returns the word at offset 12.
        /// </summary>
        public static void GetMovementSpeed(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r0, r0, #16
            ctx.R0 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // ldr r1, =0x202F3E0
            ctx.R1 = 0x202F3E0;
            // ldr r2, [r1]
            ctx.R2 = Loads.Word(ctx.R1, 403249161);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r1, r2
            {
                // Index 1 selects base plus 72, so the word is read at base plus 84.
                uint value = ctx.R1;
                uint addend = ctx.R2;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R1 = res;
            }
            // ldr r0, [r1, #12]
            ctx.R0 = Loads.Word(ctx.R1 + 12, 4091605984);
            // bx lr
            uint raw_dest = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint dest = raw_dest & 4294967294;
            if (dest != dest_masked) {
                if (dest >= 0x808DAFE && dest < 0x808DB14) {
                    throw Recomp.JumpError("GetMovementSpeed", 0x808DB0E, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }

        /// <summary>
        /// Performs the same record lookup but returns the zero-extended byte at offset 21.
        /// </summary>
        public static void GetMovementType(RecompContext ctx) {
            uint dest_masked = ctx.R14 & 4294967294;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 1, 2, 1, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;
            // asrs r0, r0, #16
            ctx.R0 = Unsafe.BitCast<int, uint>(Unsafe.BitCast<uint, int>(ctx.R0) >> 16);
            // ldr r1, =0x202F3E0
            ctx.R1 = 0x202F3E0;
            // ldr r2, [r1]
            ctx.R2 = Loads.Word(ctx.R1, 403249161);
            // lsls r1, r0, #3
            ctx.R1 = ctx.R0 << 3;
            // add r1, r0
            ctx.R1 = ctx.R1 + ctx.R0;
            // lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;
            // adds r1, r1, r2
            {
                // Index 10 gives 720, so the byte is read at base plus 741.
                uint value = ctx.R1;
                uint addend = ctx.R2;
                uint res = value + addend;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                ctx.C = res < value;
                ctx.V = (int)((value ^ res) & (addend ^ res)) < 0;
                ctx.R1 = res;
            }
            // ldrb r0, [r1, #21]
            ctx.R0 = Memory.Read8(ctx.R1 + 21, 4091605984);
            // bx lr
            uint raw_dest = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(raw_dest, (raw_dest & 1) != 0);
            uint dest = raw_dest & 4294967294;
            if (dest != dest_masked) {
                // Range check for this method's own body, 0x808DB16 up to but not including
                // 0x808DB2C; JumpError names the bx at 0x808DB26.
                if (dest >= 0x808DB16 && dest < 0x808DB2C) {
                    throw Recomp.JumpError("GetMovementType", 0x808DB26, (uint)raw_dest);
                } else {
                    Recomp.IndirectJump(ctx, (uint)raw_dest);
                }
            }
        }
    }
}
