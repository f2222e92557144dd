/*
 * Each method here carries out, on the registers in RecompContext, the Thumb routine spelled out
 * in its comments, adding cycle costs to the shared Cycles counter and using emulated memory for
 * the stack and for loads. All six have the same shape. They save R4, R5 and R14, keep the
 * incoming R0 in R5 and the incoming R1 pointer in R4, and call WriteBytes with R2 = 1. They then
 * read fields at fixed offsets from that pointer and pass each one in R1, with R0 reset from R5,
 * to WriteU8 or WriteU32. Every callee return is followed by an unwind check. The epilogue pops
 * the saved link value into R0 and either returns to the C# caller or dispatches an indirect jump.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// After WriteBytes, only the byte at offset 1 of the R1 record goes to WriteU8. On
            /// return R13 is back at its entry value, because the 12 pushed bytes are popped as 8
            /// and then 4.
            /// </summary>
            public static void WriteSleepClassStatus(RecompContext ctx)
            {
                // Bit 0 of the incoming link is cleared so the final bx target can be compared
                // with it whatever Thumb bit either value carries. A match means an ordinary C#
                // return is enough.
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Pending scheduler events are handled once, at entry, after the push's fetch cost
                // has been added. This method makes no further event check of its own.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    // The three registers go to SP-12, SP-8 and SP-4, lowest register at the
                    // lowest address. With R13 = 1000 they land at 988, 992 and 996, and R13
                    // becomes 988.
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    // Cycles are refunded because the three stores are sequential accesses. R13 is
                    // lowered only after all three writes.
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    // R4 and R5 are callee-saved under the ARM procedure call convention, while
                    // R0–R3 are not. Copying the pointer and the first argument into them keeps
                    // both across WriteBytes and WriteU8, which may overwrite R0–R3.
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    // Adding zero gives _sum == _rn, so C and V always come out false. N and Z are
                    // not written here because the following mov r2, #1 sets them anyway.
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address passed to TryResumeAt plus one (134748461 =
                // 134748460 + 1), so bit 0 is set as for a Thumb return.
                ctx.R14 = 134748461u;
                WriteBytes(ctx);
                // If an unwind is under way and TryResumeAt does not accept this resume address,
                // the method returns at once. R4, R5 and the 12 pushed bytes are left as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748460u)) return;
                // ldrb r1, [r4, #1]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Reads the byte one past the R4 pointer. R4 still holds the incoming R1, since a
                // callee keeps callee-saved registers.
                ctx.R1 = Read8(ctx.R4 + 1u, 0xF001F001u);
                // add r0, r5, #0
                {
                    // WriteBytes may have changed R0, so it is reloaded from R5 before WriteU8
                    // sees it. Unlike the first add, all four flags are set here, because no later
                    // instruction overwrites them before the call.
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748469u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748468u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // These two loads read back the words saved from R4 and R5 at entry. The third
                    // saved word, the incoming R14, is popped separately into R0 below, which
                    // brings R13 back to its entry value.
                    var r13 = ctx.R13; var _addr = r13;
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                // The branch cost depends on the target and on whether its bit 0 selects Thumb
                // state.
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    // When the popped value equals the entry link, the C# return delivers control.
                    // Otherwise the target goes through IndirectJump before this method returns.
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The unsigned subtraction tests both bounds at once. Targets 134748450 to
                        // 134748473 give 0 to 23 and throw. A lower target wraps to a huge value
                        // and falls through to IndirectJump. The window contains this method's
                        // resume points, 134748460 and 134748468.
                        if ((ctx.R0 & ~1u) - 134748450u < 24u) throw Recomp.JumpError("WriteSleepClassStatus", 134748472u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
            /// <summary>
            /// Same prologue and epilogue as WriteSleepClassStatus. After WriteBytes it passes
            /// three bytes, at offsets 1, 2 and 3 of the R1 record, to three WriteU8 calls in that
            /// order, reloading R0 from R5 before each call.
            /// </summary>
            public static void WriteBurnClassStatus(RecompContext ctx)
            {
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // As in each method here, this is the only event check; the four calls that follow
                // run without one in between.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    // C and V come out false because the added value is zero. N and Z are left
                    // alone since mov r2, #1 sets them next.
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R2 = 1 and both incoming arguments are in place when WriteBytes runs; R14
                // carries resume address 134748488 plus one.
                ctx.R14 = 134748489u;
                WriteBytes(ctx);
                // Each of the four callee returns is followed by this same check with its own
                // resume address, so an unwind can end the method after any call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748488u)) return;
                // ldrb r1, [r4, #1]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Read8(ctx.R4 + 1u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748497u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748496u)) return;
                // ldrb r1, [r4, #2]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Offset 2 is read after the first WriteU8. R4 still points at the record because
                // nothing in this method writes R4 after entry.
                ctx.R1 = Read8(ctx.R4 + 2u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748505u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748504u)) return;
                // ldrb r1, [r4, #3]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The last of the three bytes, at offset 3. It is written third, so the bytes
                // reach WriteU8 in ascending offset order.
                ctx.R1 = Read8(ctx.R4 + 3u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748513u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748512u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var r13 = ctx.R13; var _addr = r13;
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    // Refunds cycles for the two sequential stack reads, as the push did for its
                    // three writes.
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The window is 40 addresses from 134748478, covering all four resume
                        // points, 134748488 through 134748512. For example, a target of 134748500
                        // gives 22 and throws.
                        if ((ctx.R0 & ~1u) - 134748478u < 40u) throw Recomp.JumpError("WriteBurnClassStatus", 134748516u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
            /// <summary>
            /// After WriteBytes it passes the bytes at offsets 8 and 9 to WriteU8, then the 32-bit
            /// word at offset 4 to WriteU32. The word is written last even though it lies before
            /// the two bytes in the record.
            /// </summary>
            public static void WriteFrozenClassStatus(RecompContext ctx)
            {
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Events are handled here before any stack write, so an event handler sees R13 as
                // it was at entry.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748533u;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748532u)) return;
                // ldrb r1, [r4, #8]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Offset 8 is the first field read in this method; nothing before offset 4 in the
                // record is used.
                ctx.R1 = Read8(ctx.R4 + 8u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748541u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748540u)) return;
                // ldrb r1, [r4, #9]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Offset 9 comes straight after offset 8, and it is written second.
                ctx.R1 = Read8(ctx.R4 + 9u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748549u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748548u)) return;
                // ldr r1, [r4, #4]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // A full word is loaded through Loads.Word rather than Read8. R4 + 4 is 4-aligned
                // only when R4 itself is.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 4u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU32
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748557u;
                // WriteU32 receives R0 from R5 and the loaded word in R1, the same register layout
                // the byte writers get.
                WriteU32(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748556u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var r13 = ctx.R13; var _addr = r13;
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The window is 40 addresses from 134748522 and holds the resume points
                        // 134748532 to 134748556. A target of 134748521 wraps to 4294967295 and
                        // goes to IndirectJump.
                        if ((ctx.R0 & ~1u) - 134748522u < 40u) throw Recomp.JumpError("WriteFrozenClassStatus", 134748560u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
            /// <summary>
            /// Same single-field pattern as WriteSleepClassStatus: WriteBytes with R2 = 1, then the
            /// byte at offset 1 to WriteU8.
            /// </summary>
            public static void WriteCringeClassStatus(RecompContext ctx)
            {
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    // Only C and V are written, both false for a zero addend. mov r2, #1 supplies
                    // N and Z.
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748577u;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748576u)) return;
                // ldrb r1, [r4, #1]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R4 + 1 addresses the only record field this method reads.
                ctx.R1 = Read8(ctx.R4 + 1u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748585u;
                WriteU8(ctx);
                // A refused resume here returns before the pops, so R13 stays 12 below its entry
                // value.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748584u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var r13 = ctx.R13; var _addr = r13;
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The window is 24 addresses from 134748566: 134748566 gives 0 and throws,
                        // while 134748590 gives 24 and does not.
                        if ((ctx.R0 & ~1u) - 134748566u < 24u) throw Recomp.JumpError("WriteCringeClassStatus", 134748588u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
            /// <summary>
            /// After WriteBytes it passes two bytes, at offsets 1 and 2 of the R1 record, to
            /// WriteU8 in that order, reloading R0 from R5 before each call.
            /// </summary>
            public static void WriteBideClassStatus(RecompContext ctx)
            {
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748605u;
                WriteBytes(ctx);
                // Each of the three callee returns is followed by an unwind check with its own
                // resume address.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748604u)) return;
                // ldrb r1, [r4, #1]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = Read8(ctx.R4 + 1u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748613u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748612u)) return;
                // ldrb r1, [r4, #2]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The second byte, at offset 2. R4 is unchanged since entry.
                ctx.R1 = Read8(ctx.R4 + 2u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748621u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748620u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var r13 = ctx.R13; var _addr = r13;
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The window is 32 addresses from 134748594 and holds the resume points
                        // 134748604, 134748612 and 134748620.
                        if ((ctx.R0 & ~1u) - 134748594u < 32u) throw Recomp.JumpError("WriteBideClassStatus", 134748624u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
            /// <summary>
            /// Another single-field method: WriteBytes with R2 = 1, then the byte at offset 1 of
            /// the R1 record to WriteU8.
            /// </summary>
            public static void WriteReflectClassStatus(RecompContext ctx)
            {
                var lr_caller = ctx.R14 & ~1u;
                // push {r4, r5, lr}
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                {
                    var _addr = unchecked(ctx.R13 - 12u);
                    Write32(_addr, ctx.R4);
                    Write32(_addr + 4u, ctx.R5);
                    Write32(_addr + 8u, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = unchecked(ctx.R13 - 12u);
                }
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    var _rn = ctx.R1;
                    var _sum = _rn + 0u;
                    ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R4 = _sum;
                }
                // mov r2, #1
                { var _v = 1u; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.R2 = _v; }
                // bl WriteBytes
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748641u;
                WriteBytes(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748640u)) return;
                // ldrb r1, [r4, #1]
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // Only offset 1 is read, after WriteBytes has returned.
                ctx.R1 = Read8(ctx.R4 + 1u, 0xF001F001u);
                // add r0, r5, #0
                {
                    var _rn = ctx.R5;
                    var _sum = _rn + 0u;
                    ctx.N = (int)_sum < 0; ctx.Z = _sum == 0; ctx.C = (_sum < _rn);
                    ctx.V = (int)((_rn ^ _sum) & (0u ^ _sum)) < 0;
                    ctx.R0 = _sum;
                }
                // bl WriteU8
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134748649u;
                WriteU8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134748648u)) return;
                // pop {r4, r5}
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    var r13 = ctx.R13; var _addr = r13;
                    // Restores the R4 and R5 values the caller had, so the caller sees them
                    // unchanged after the return.
                    ctx.R4 = Read32(_addr, 0x47004700u);
                    ctx.R5 = Read32(_addr + 4u, 0x47004700u);
                    Cycles -= CPUTiming.SequentialSaving(_addr, 2);
                    ctx.R13 = r13 + 8u;
                }
                // pop {r0}
                { uint _sp = ctx.R13; ctx.R0 = Read32(_sp, 0u); ctx.R13 = _sp + 4; }
                Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0u);
                // bx r0
                {
                    if ((ctx.R0 & ~1u) != lr_caller)
                    {
                        // The window is 24 addresses from 134748630. A target of 134748652 gives
                        // 22 and throws, because it lies inside this method's own range.
                        if ((ctx.R0 & ~1u) - 134748630u < 24u) throw Recomp.JumpError("WriteReflectClassStatus", 134748652u, ctx.R0);
                        Recomp.IndirectJump(ctx, ctx.R0);
                    }
                    return;
                }
            }
        }
    }
}
