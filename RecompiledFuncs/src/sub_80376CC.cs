/*
 * Four recompiled Thumb routines work on a structure whose address is stored as a word at
 * 0x203B35C. Each routine charges scheduler cycles, runs any due events and saves registers on the
 * emulated stack before its body, then returns through a popped link value. sub_80376CC and
 * sub_8037748 rewrite bit fields of halfwords at offsets 12 to 18; sub_8037748 also calls
 * AddSprite and DrawDialogueBoxString_Async and then bumps the word at offset 20. sub_8037798 maps
 * the structure's first word through a jump table to a result code in R0, and sub_8037810 passes a
 * run of offsets from 0x1BC to MemoryFill8 and makes direct zero stores. The code reads R13 as the
 * stack pointer and R14 as the return address, so both must be set on entry.
 */
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Masks the halfword at pointer+12 down to its low byte plus bit 14, forces pointer+16 to
        /// 0xF3F0, zeroes pointer+14 and keeps only the low nibble of pointer+18 with 0xC00 added;
        /// R4 is pushed and popped around the work.
        /// </summary>
        public static void sub_80376CC(RecompContext ctx)
        {
            // Bit 0 of R14 marks a Thumb return; it is cleared so the popped target can be
            // compared with the plain address at exit.
            uint __retaddr = ctx.R14 & ~1u;
            // Charges the routine's fixed cost up front, then lets the scheduler run any event
            // that is now due before the body touches memory.
            Scheduler.Cycles += 14 + CPUTiming.ROMFetch(22, 13, 13, 6, 8);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4 and R14 as one 8-byte block below the stack pointer; R13 is lowered
                // after the block, and the SequentialSaving credit reduces the charge for the two
                // consecutive stores.
                uint __addr = ctx.R13 - 8;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
            }
            ctx.R13 = ctx.R13 - 8;
            ctx.R0 = 0x203B35C;
            // R3 now holds the structure address read from 0x203B35C, and every following access
            // is an offset from it.
            ctx.R3 = Loads.Word(ctx.R0, 0x48154815u);
            ctx.R1 = Loads.Halfword(ctx.R3 + 12, 0x40084008u);
            // The six AND masks (0xFEFF, 0xFDFF, 0xF3FF, 0xEFFF, 0xDFFF, 0x3FFF) together clear
            // bits 8 to 15, and the OR with 0x80 << 7 = 0x4000 then sets bit 14; for example
            // 0xABCD becomes 0x40CD.
            ctx.R0 = 0xfeff;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0xfdff;
            ctx.R0 = ctx.R0 & ctx.R1;
            // R4 keeps 0xF3FF after this because it is used again as a mask for the field at
            // offset 16.
            ctx.R4 = 0xf3ff;
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R1 = 0xefff;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0xdfff;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R2 = 0x80;
            ctx.R2 = ctx.R2 << 7;
            ctx.R1 = 0x3fff;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write16(ctx.R3 + 12, (ushort)ctx.R0);
            // For offset 16 the loaded bits survive only through the 0xFC00 mask, and the later
            // 0xF3FF and 0x0FFF masks clear those bits as well, so the stored value is 0x3F0 |
            // 0xF000 = 0xF3F0 whatever was read.
            ctx.R2 = 0xfc;
            ctx.R2 = ctx.R2 << 2;
            ctx.R1 = Loads.Halfword(ctx.R3 + 16, 0x2000200u);
            ctx.R0 = 0xfc;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            ctx.R0 = ctx.R0 & ctx.R4;
            ctx.R2 = 0xf;
            ctx.R4 = 0xF0;
            ctx.R4 = ctx.R4 << 8;
            ctx.R1 = 0xfff;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R4;
            Memory.Write16(ctx.R3 + 16, (ushort)ctx.R0);
            ctx.R0 = 0;
            Memory.Write16(ctx.R3 + 14, (ushort)ctx.R0);
            ctx.R1 = 0xc0;
            // The shift yields 0xC00; the carry flag takes bit 28 of the unshifted value, the last
            // bit shifted out, which is 0 here.
            var __sh0 = ctx.R1 << 4;
            ctx.C = (ctx.R1 & 0x10000000u) != 0;
            ctx.R1 = __sh0;
            ctx.R0 = Loads.Halfword(ctx.R3 + 18, 0x430A430Au);
            // Keeps the low nibble of the offset-18 halfword and adds 0xC00, setting N and Z from
            // the result; 0x1237 becomes 0x0C07.
            ctx.R2 = ctx.R2 & ctx.R0;
            var __v0 = ctx.R2 | ctx.R1;
            ctx.N = (int)__v0 < 0;
            ctx.Z = __v0 == 0;
            ctx.R2 = __v0;
            Memory.Write16(ctx.R3 + 18, (ushort)ctx.R2);
            {
                // Pops R4, then pops the saved R14 into R0 as the branch target, so the stack
                // pointer ends where it was on entry.
                uint __addr = ctx.R13;
                ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                ctx.R13 = __addr + 4;
            }
            {
                uint __addr = ctx.R13;
                ctx.R0 = Memory.Read32(__addr, 0xB35CB35Cu);
                ctx.R13 = __addr + 4;
            }
            {
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                // A target equal to the caller's return address is an ordinary C# return; a target
                // inside this routine's own range throws JumpError, and any other target goes to
                // Recomp.IndirectJump.
                if ((__target & ~1u) != __retaddr)
                {
                    if ((__target & ~1u) >= 0x80376ce && (__target & ~1u) <= 0x8037747u)
                        throw Recomp.JumpError("sub_80376CC", 0x8037726u, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

        /// <summary>
        /// Clears the low nine bits of pointer+14 and sets 0x70, replaces all but the low nibble of
        /// pointer+18 with 0x680, calls AddSprite only when bit 3 of the word at pointer+20 is set,
        /// always calls DrawDialogueBoxString_Async, and then adds one to the word at pointer+20.
        /// </summary>
        public static void sub_8037748(RecompContext ctx)
        {
            uint __retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 4, 4, 4, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint __addr = ctx.R13 - 8;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
            }
            ctx.R13 = ctx.R13 - 8;
            // R4 holds the address 0x203B35C rather than the structure pointer so the pointer can
            // be read again after the calls; R4 is pushed above and restored at exit.
            ctx.R4 = 0x203B35C;
            ctx.R3 = Loads.Word(ctx.R4, 0x20FE20FEu);
            ctx.R1 = Loads.Halfword(ctx.R3 + 14, 0x2000200u);
            // 0xFE00 keeps the high seven bits and 0x70 is ORed in, so 0x1234 becomes 0x1270.
            ctx.R0 = 0xfe;
            ctx.R0 = ctx.R0 << 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R1 = 0x70;
            ctx.R0 = ctx.R0 | ctx.R1;
            Memory.Write16(ctx.R3 + 14, (ushort)ctx.R0);
            // 0xD0 << 3 gives 0x680; with the 0xF mask, 0x0C07 becomes 0x0687.
            ctx.R2 = 0xd0;
            ctx.R2 = ctx.R2 << 3;
            ctx.R1 = Loads.Halfword(ctx.R3 + 18, 0x40084008u);
            ctx.R0 = 0xf;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.R0 = ctx.R0 | ctx.R2;
            Memory.Write16(ctx.R3 + 18, (ushort)ctx.R0);
            // Only bit 3 of the word at offset 20 is tested; subtracting zero sets Z when that bit
            // is clear, and C is always set by the >= 0 test.
            ctx.R0 = Loads.Word(ctx.R3 + 20, 0x40084008u);
            ctx.R1 = 8;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint __val = ctx.R0 - 0;
                ctx.N = (int)__val < 0;
                ctx.Z = __val == 0;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ __val)) < 0;
            }
            // Bit clear skips AddSprite and goes straight to the dialogue call with R0 = 0 and R1
            // = 8 still in place.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                // Arguments for AddSprite: R0 is pointer+12, R1 is 8 + 0xF8 = 0x100 (C and V from
                // that add are both clear), and R2 and R3 are zero, so R3 no longer holds the
                // pointer on this path.
                ctx.R0 = ctx.R3;
                ctx.R0 = ctx.R0 + 12;
                var __v1 = ctx.R1 + 0xF8u;
                ctx.C = __v1 < ctx.R1;
                ctx.V = (int)((ctx.R1 ^ __v1) & (0xF8u ^ __v1)) < 0;
                ctx.R1 = __v1;
                ctx.R2 = 0;
                ctx.R3 = 0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the resume address with bit 0 set for Thumb; TryResumeAt receives the
                // same address with bit 0 cleared.
                ctx.R14 = 0x8037783u;
                Funcs.AddSprite(ctx);
                // When Recomp.IsUnwinding is set after the call, the body continues only if
                // TryResumeAt accepts this return point; otherwise the routine returns at once,
                // without popping R4 and R14 from the emulated stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037782u))
                    return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037787u;
            Funcs.DrawDialogueBoxString_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037786u))
                return;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(0, 1, 2, 3, 1);
            // The pointer is read again through R4 because R0-R3 may differ after the calls; the
            // word at offset 20 is then incremented, wrapping 0xFFFFFFFF to 0 with C set.
            ctx.R1 = Loads.Word(ctx.R4, 0x30013001u);
            ctx.R0 = Loads.Word(ctx.R1 + 20, 0x61486148u);
            var __v529 = ctx.R0 + 1u;
            ctx.N = (int)__v529 < 0;
            ctx.Z = __v529 == 0;
            ctx.C = __v529 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v529) & (1u ^ __v529)) < 0;
            ctx.R0 = __v529;
            Memory.Write32(ctx.R1 + 20, ctx.R0);
            {
                uint __addr = ctx.R13;
                ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                ctx.R13 = __addr + 4;
            }
            {
                uint __addr = ctx.R13;
                ctx.R0 = Memory.Read32(__addr, 0xB35CB35Cu);
                ctx.R13 = __addr + 4;
            }
            {
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __retaddr)
                {
                    if ((__target & ~1u) >= 0x803774a && (__target & ~1u) <= 0x8037797u)
                        throw Recomp.JumpError("sub_8037748", 0x8037792u, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

        /// <summary>
        /// Returns in R0 a code chosen from the structure's first word: values above 10 give
        /// 0xFFDC, and values 0 to 10 pick a handler through a table of words at 0x80377C0.
        /// </summary>
        public static void sub_8037798(RecompContext ctx)
        {
            uint __retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 1, 4, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint __addr = ctx.R13 - 4;
                Memory.Write32(__addr, ctx.R14);
                ctx.R13 = ctx.R13 - 4;
            }
            // 0xFFDC is the default result, kept when the index is out of range or the table
            // target is 0x803780A.
            ctx.R2 = 0xffdc;
            ctx.R1 = 0x203B35C;
            ctx.R0 = Loads.Word(ctx.R1, 0x1C0B1C0Bu);
            ctx.R0 = Loads.Word(ctx.R0, 0x280A280Au);
            // R3 keeps the address 0x203B35C, not the pointer, so the handlers read the pointer
            // again through it.
            ctx.R3 = ctx.R1;
            {
                uint __val = ctx.R0 - 10;
                ctx.Z = __val == 0;
                ctx.C = ctx.R0 >= 10;
            }
            // C set and Z clear is an unsigned greater-than test: 10 goes to the table, while 11
            // and anything larger, including values that are negative as signed, skip it.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // Table entries are four bytes, so index 3 reads the word at 0x80377C0 + 12 =
                // 0x80377CC; that word is a code address, and the switch matches it with bit 0
                // cleared.
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80377C0;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                switch (__target & ~1u)
                {
                    // Yields 1 unconditionally.
                    case 0x80377ECu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R2 = 1;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    case 0x80377F0u:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        // Yields 1 when the word at pointer+4 is nonzero and 42 when it is zero.
                        ctx.R0 = Loads.Word(ctx.R3, 0x22012201u);
                        ctx.R0 = Loads.Word(ctx.R0 + 4, 0x28002800u);
                        ctx.R2 = 1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R2 = 42;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        break;
                    case 0x80377FEu:
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                        // Yields 13 when the word at pointer+4 is nonzero and 43 when it is zero.
                        ctx.R0 = Loads.Word(ctx.R3, 0x220D220Du);
                        ctx.R0 = Loads.Word(ctx.R0 + 4, 0x28002800u);
                        ctx.R2 = 13;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R2 = 43;
                        }
                        break;
                    // Leaves the 0xFFDC default in R2.
                    case 0x803780Au:
                        break;
                    default:
                        // A table word matching none of the four handler addresses throws
                        // SwitchError instead of running unknown code.
                        throw Recomp.SwitchError("sub_8037798", 0x80377B0u, __target);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            {
                // Copies the result into R0 with an add of zero, which sets N and Z from it and
                // clears C and V.
                uint __val = ctx.R2 + 0;
                ctx.N = (int)__val < 0;
                ctx.Z = __val == 0;
                ctx.C = __val < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ __val) & (0u ^ __val)) < 0;
                ctx.R0 = __val;
            }
            {
                uint __addr = ctx.R13;
                // Only R14 was pushed, so one pop restores R13, and the saved return address goes
                // into R1, leaving the result in R0 untouched.
                ctx.R1 = Memory.Read32(__addr, 0xB570B570u);
                ctx.R13 = __addr + 4;
            }
            {
                uint __target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __retaddr)
                {
                    if ((__target & ~1u) >= 0x803779a && (__target & ~1u) <= 0x803780fu)
                        throw Recomp.JumpError("sub_8037798", 0x803780Eu, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }

        /// <summary>
        /// Calls MemoryFill8 twelve times with R0 = pointer+offset, R1 = 0 and R2 = 8, 0x30, 0x58
        /// or 0xB4, then stores two zero halfwords; the offset and R2 pairs run end to end from
        /// 0x1BC to 0x504 (0x2BC + 0x58 = 0x314, 0x314 + 0x30 = 0x344), though not in call order.
        /// </summary>
        public static void sub_8037810(RecompContext ctx)
        {
            uint __retaddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 2, 1, 2, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes R4-R6 and R14 as 16 bytes, which lets R4-R6 hold values across the
                // MemoryFill8 calls and be restored at exit.
                uint __addr = ctx.R13 - 16;
                Memory.Write32(__addr, ctx.R4);
                Memory.Write32(__addr + 4, ctx.R5);
                Memory.Write32(__addr + 8, ctx.R6);
                Memory.Write32(__addr + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 4);
            }
            ctx.R13 = ctx.R13 - 16;
            // R6 holds 0x203B35C for the whole routine; the pointer is read from it again before
            // each call because R0-R2 are rewritten as arguments.
            ctx.R6 = 0x203B35C;
            ctx.R0 = Loads.Word(ctx.R6, 0x6D006Du);
            // R5 = 0xDE << 1 = 0x1BC and, further down, R4 = 0xE2 << 1 = 0x1C4 survive the first
            // two calls so the direct stores below can reuse them.
            ctx.R5 = 0xde;
            ctx.R5 = ctx.R5 << 1;
            var __v0 = ctx.R0 + ctx.R5;
            ctx.C = __v0 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v0) & (ctx.R5 ^ __v0)) < 0;
            ctx.R0 = __v0;
            ctx.R1 = 0;
            ctx.R2 = 8;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037825u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037824u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x640064u);
            ctx.R4 = 0xe2;
            ctx.R4 = ctx.R4 << 1;
            var __v2 = ctx.R0 + ctx.R4;
            ctx.C = __v2 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v2) & (ctx.R4 ^ __v2)) < 0;
            ctx.R0 = __v2;
            ctx.R1 = 0;
            ctx.R2 = 8;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037835u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037834u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 2, 3, 2, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x21002100u);
            // R5 and R4 become the absolute addresses pointer+0x1BC and pointer+0x1C4, and two
            // zero words are written at each, covering the same 8-byte areas passed to the first
            // two calls.
            ctx.R5 = ctx.R0 + ctx.R5;
            ctx.R1 = 0;
            ctx.R2 = 0;
            Memory.Write32(ctx.R5, ctx.R1);
            Memory.Write32(ctx.R5 + 4, ctx.R2);
            ctx.R4 = ctx.R0 + ctx.R4;
            Memory.Write32(ctx.R4, ctx.R1);
            Memory.Write32(ctx.R4 + 4, ctx.R2);
            // 0xE6 << 1 = 0x1CC, which is the 0x1C4 block plus 8.
            ctx.R2 = 0xe6;
            ctx.R2 = ctx.R2 << 1;
            var __v4 = ctx.R0 + ctx.R2;
            ctx.C = __v4 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v4) & (ctx.R2 ^ __v4)) < 0;
            ctx.R0 = __v4;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037855u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037854u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x5B005Bu);
            ctx.R3 = 0xfe;
            ctx.R3 = ctx.R3 << 1;
            var __v5 = ctx.R0 + ctx.R3;
            ctx.C = __v5 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v5) & (ctx.R3 ^ __v5)) < 0;
            ctx.R0 = __v5;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037865u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037864u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x890089u);
            // Offsets in this stretch are 0x8B << 2 = 0x22C, 0x97 << 2 = 0x25C, 0xA3 << 2 = 0x28C
            // and 0xC5 << 2 = 0x314, each paired with R2 = 0x30.
            ctx.R1 = 0x8b;
            ctx.R1 = ctx.R1 << 2;
            var __vb = ctx.R0 + ctx.R1;
            ctx.C = __vb < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __vb) & (ctx.R1 ^ __vb)) < 0;
            ctx.R0 = __vb;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037875u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037874u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x920092u);
            ctx.R2 = 0x97;
            ctx.R2 = ctx.R2 << 2;
            var __vd = ctx.R0 + ctx.R2;
            ctx.C = __vd < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __vd) & (ctx.R2 ^ __vd)) < 0;
            ctx.R0 = __vd;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037885u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037884u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x9B009Bu);
            ctx.R3 = 0xa3;
            ctx.R3 = ctx.R3 << 2;
            var __vf = ctx.R0 + ctx.R3;
            ctx.C = __vf < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __vf) & (ctx.R3 ^ __vf)) < 0;
            ctx.R0 = __vf;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8037895u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8037894u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x890089u);
            ctx.R1 = 0xc5;
            ctx.R1 = ctx.R1 << 2;
            var __v11 = ctx.R0 + ctx.R1;
            ctx.C = __v11 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v11) & (ctx.R1 ^ __v11)) < 0;
            ctx.R0 = __v11;
            ctx.R1 = 0;
            ctx.R2 = 0x30;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80378A5u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80378A4u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x920092u);
            // 0xAF << 2 = 0x2BC and 0xD1 << 2 = 0x344 get R2 = 0x58; 0xE7 << 2 = 0x39C and 0x8A <<
            // 3 = 0x450 get 0xB4, the last ending at 0x450 + 0xB4 = 0x504.
            ctx.R2 = 0xaf;
            ctx.R2 = ctx.R2 << 2;
            var __v13 = ctx.R0 + ctx.R2;
            ctx.C = __v13 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v13) & (ctx.R2 ^ __v13)) < 0;
            ctx.R0 = __v13;
            ctx.R1 = 0;
            ctx.R2 = 0x58;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80378B5u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80378B4u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x9B009Bu);
            ctx.R3 = 0xd1;
            ctx.R3 = ctx.R3 << 2;
            var __v15 = ctx.R0 + ctx.R3;
            ctx.C = __v15 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v15) & (ctx.R3 ^ __v15)) < 0;
            ctx.R0 = __v15;
            ctx.R1 = 0;
            ctx.R2 = 0x58;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80378C5u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80378C4u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0x890089u);
            ctx.R1 = 0xe7;
            ctx.R1 = ctx.R1 << 2;
            var __v17 = ctx.R0 + ctx.R1;
            ctx.C = __v17 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v17) & (ctx.R1 ^ __v17)) < 0;
            ctx.R0 = __v17;
            ctx.R1 = 0;
            ctx.R2 = 0xb4;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80378D5u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80378D4u))
                return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0xD200D2u);
            ctx.R2 = 0x8a;
            ctx.R2 = ctx.R2 << 3;
            var __v19 = ctx.R0 + ctx.R2;
            ctx.C = __v19 < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ __v19) & (ctx.R2 ^ __v19)) < 0;
            ctx.R0 = __v19;
            ctx.R1 = 0;
            ctx.R2 = 0xb4;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80378E5u;
            Funcs.MemoryFill8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80378E4u))
                return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 3, 2, 1);
            ctx.R2 = Loads.Word(ctx.R6, 0x9B009Bu);
            // Zero halfwords go to pointer+0xB1*4 = pointer+0x2C4 and, after adding 0x88, to
            // pointer+0x34C.
            ctx.R3 = 0xb1;
            ctx.R3 = ctx.R3 << 2;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R1 = 0;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            ctx.R3 = ctx.R3 + 0x88;
            var __ve = ctx.R2 + ctx.R3;
            ctx.N = (int)__ve < 0;
            ctx.Z = __ve == 0;
            ctx.C = __ve < ctx.R2;
            ctx.V = (int)((ctx.R2 ^ __ve) & (ctx.R3 ^ __ve)) < 0;
            ctx.R0 = __ve;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            {
                // Pops R4-R6 with one SequentialSaving credit, then pops the saved R14 into R0 as
                // the return target.
                uint __addr = ctx.R13;
                ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                ctx.R5 = Memory.Read32(__addr + 4, 0x47004700u);
                ctx.R6 = Memory.Read32(__addr + 8, 0x47004700u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                ctx.R13 = __addr + 12;
            }
            {
                uint __addr = ctx.R13;
                ctx.R0 = Memory.Read32(__addr, 0xB35CB35Cu);
                ctx.R13 = __addr + 4;
            }
            {
                uint __target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0);
                if ((__target & ~1u) != __retaddr)
                {
                    if ((__target & ~1u) >= 0x8037812 && (__target & ~1u) <= 0x80378ffu)
                        throw Recomp.JumpError("sub_8037810", 0x80378FAu, __target);
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }
    }
}
