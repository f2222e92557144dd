/*
 * Four routines run on an emulated ARM register file (RecompContext) and emulated memory. Each
 * block carries out the Thumb instruction named in the comment above it and adds its cost to the
 * shared Cycles counter. Every routine has the same shape: charge entry fetch cycles and service
 * due events, push registers and the return address onto the emulated stack, run its body, pop,
 * then leave through a bx that either returns from the C# method, throws JumpError, or dispatches
 * through IndirectJump. Before each call to another routine, arguments go in R0–R3 and R14 is set,
 * and after it an unwinding check decides whether to continue. ReadBellyBits and WriteBellyBits
 * each make two calls with R2 = 16, the second with R1 advanced by 2; WriteDeathText and
 * HasDefeatedByPrefix branch on whether a sign-extended 16-bit id exceeds 499.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Keeps the incoming R0 in R5 and R1 in R4 so both survive ReadBits, which under the
            /// ARM calling convention may change R0–R3. It calls ReadBits(R0, R1, 16), then
            /// ReadBits(R5, R4 + 2, 16), and restores R4 and R5 from the stack before leaving.
            /// </summary>
            public static void ReadBellyBits(RecompContext ctx)
            {
                // The caller's return address with the Thumb bit cleared; the final bx compares
                // against it to decide whether a plain C# return completes the branch.
                uint bx_lr = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                // Events are serviced after the entry fetch is charged and before the stack is
                // touched, so a handler sees the registers exactly as the caller left them.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint bx_frame = ctx.R13;
                // The frame is 12 bytes below the incoming SP: R4 at +0, R5 at +4 and the caller's
                // LR at +8. The pops at the end read them back in this order and leave SP at its
                // entry value.
                uint bx_sp = bx_frame - 12 /*frame size*/;
                Write32(bx_sp + 0 /*saved r4*/, ctx.R4);
                Write32(bx_sp + 4 /*saved r5*/, ctx.R5);
                Write32(bx_sp + 8 /*caller lr*/, ctx.R14);
                // The three stores are consecutive words, so the sequential-access discount is
                // subtracted.
                Cycles -= CPUTiming.SequentialSaving(bx_sp, 3);
                ctx.R13 = bx_frame - 12;
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    uint source = ctx.R1;
                    uint addend = 0u;
                    uint sum = source + addend;
                    // With an addend of 0 the sum equals the source, so C and V always come out
                    // false here.
                    ctx.C = sum < source;
                    ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R4 = sum;
                }
                // mov r2, #0x10
                {
                    uint value = 0x10u;
                    // Only N and Z change; 0x10 is positive and nonzero, so both become false
                    // while C and V keep their earlier values.
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address handed to the callee has the Thumb bit set; the resume
                // address checked after the call is the same value with that bit cleared.
                ctx.R14 = 134825097u;
                Funcs.ReadBits(ctx);
                // If the call chain is unwinding and this routine cannot resume at that point, it
                // returns at once and leaves its stack frame in place.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825096u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // add r4, #2
                ctx.R4 = ctx.R4 + 2u;
                // mov r0, r5
                ctx.R0 = ctx.R5;
                // add r1, r4, #0
                {
                    uint source = ctx.R4;
                    uint addend = 0u;
                    uint sum = source + addend;
                    ctx.C = sum < source;
                    ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // mov r2, #0x10
                {
                    uint value = 0x10u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134825109u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825108u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop r4, r5
                uint restoreBase = ctx.R13;
                // Restores R4 and R5 from frame offsets +0 and +4.
                ctx.R4 = Read32(restoreBase, 1191200512u);
                ctx.R5 = Read32(restoreBase + 4u, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(restoreBase, 2);
                ctx.R13 = restoreBase + 8u;
                // pop r0
                uint popBase = ctx.R13;
                // The caller's LR saved at frame offset +8 is popped into R0 and used as the
                // branch target, so R0 holds that address when the caller resumes.
                ctx.R0 = Read32(popBase, 0u);
                ctx.R13 = popBase + 4u;
                // bx r0
                uint bx_target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1u) != 0u);
                // Normal exit: the target is the address the caller passed in R14.
                if ((bx_target & 0xFFFFFFFEu) == bx_lr) return;
                // Unsigned subtraction wraps any address below 134825086 to a large value, so one
                // comparison covers both bounds of the 28-byte span. For example, 134825100 gives
                // 14 and throws, while 134825080 wraps to 4294967290 and does not.
                if ((bx_target & 0xFFFFFFFEu) - 134825086u < 28u) throw Recomp.JumpError("ReadBellyBits", 134825112u, bx_target);
                // Any other target is dispatched through IndirectJump.
                Recomp.IndirectJump(ctx, bx_target);
            }

            /// <summary>
            /// Follows ReadBellyBits step for step, with WriteBits in place of ReadBits:
            /// WriteBits(R0, R1, 16), then WriteBits(R5, R4 + 2, 16), with R4 and R5 restored on
            /// exit.
            /// </summary>
            public static void WriteBellyBits(RecompContext ctx)
            {
                uint bx_lr = ctx.R14 & 0xFFFFFFFEu;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint bx_frame = ctx.R13;
                uint bx_sp = bx_frame - 12 /*frame size*/;
                Write32(bx_sp + 0 /*saved r4*/, ctx.R4);
                Write32(bx_sp + 4 /*saved r5*/, ctx.R5);
                Write32(bx_sp + 8 /*caller lr*/, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(bx_sp, 3);
                ctx.R13 = bx_frame - 12;
                // mov r5, r0
                ctx.R5 = ctx.R0;
                // add r4, r1, #0
                {
                    uint source = ctx.R1;
                    uint addend = 0u;
                    uint sum = source + addend;
                    ctx.C = sum < source;
                    ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R4 = sum;
                }
                // mov r2, #0x10
                {
                    uint value = 0x10u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address has the Thumb bit set; the resume check uses it with that bit
                // cleared.
                ctx.R14 = 134825129u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825128u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // add r4, #2
                ctx.R4 = ctx.R4 + 2u;
                // mov r0, r5
                ctx.R0 = ctx.R5;
                // add r1, r4, #0
                {
                    uint source = ctx.R4;
                    uint addend = 0u;
                    uint sum = source + addend;
                    ctx.C = sum < source;
                    ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                    ctx.R1 = sum;
                }
                // mov r2, #0x10
                {
                    uint value = 0x10u;
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R2 = value;
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134825141u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825140u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop r4, r5
                uint restoreBase = ctx.R13;
                ctx.R4 = Read32(restoreBase, 1191200512u);
                ctx.R5 = Read32(restoreBase + 4u, 1191200512u);
                Cycles -= CPUTiming.SequentialSaving(restoreBase, 2);
                ctx.R13 = restoreBase + 8u;
                // pop r0
                uint popBase = ctx.R13;
                ctx.R0 = Read32(popBase, 0u);
                ctx.R13 = popBase + 4u;
                // bx r0
                uint bx_target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1u) != 0u);
                if ((bx_target & 0xFFFFFFFEu) == bx_lr) return;
                // The span checked here is the 28 bytes starting at 134825118.
                if ((bx_target & 0xFFFFFFFEu) - 134825118u < 28u) throw Recomp.JumpError("WriteBellyBits", 134825144u, bx_target);
                Recomp.IndirectJump(ctx, bx_target);
            }

            /// <summary>
            /// Takes a 16-bit id in R0 and a destination pointer in R1, which is kept in R4. Ids
            /// above 499 strncpy up to 200 bytes from a word taken from an 8-byte table entry.
            /// Other ids build an 8-byte stack object, pass it to BufferMoveName, and then call
            /// FormatString.
            /// </summary>
            public static void WriteDeathText(RecompContext ctx)
            {
                uint bx_lr = ctx.R14 & 0xFFFFFFFEu;
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint bx_frame = ctx.R13;
                // The frame is 8 bytes (R4 at +0, caller's LR at +4). The following sub sp
                // reserves another 8-byte local area, so SP is 16 below its entry value while the
                // body runs.
                uint bx_sp = bx_frame - 8 /*frame size*/;
                Write32(bx_sp + 0 /*saved r4*/, ctx.R4);
                Write32(bx_sp + 4 /*caller lr*/, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(bx_sp, 2);
                ctx.R13 = bx_frame - 8;
                // sub sp, #8
                ctx.R13 = ctx.R13 - 8u;
                // mov r4, r1
                ctx.R4 = ctx.R1;
                // lsl r0, r0, #0x10
                ctx.R0 = ctx.R0 << 16;
                // asr r1, r0, #0x10
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                // ldr r0, =0x1F3
                ctx.R0 = 499u;
                // cmp r1, r0
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint d = a - b;
                    ctx.N = (int)d < 0;
                    ctx.Z = d == 0u;
                    ctx.V = (int)((a ^ b) & (a ^ d)) < 0;
                }
                // Z clear with N equal to V is the signed greater-than test, so this branch runs
                // for ids of 500 and up; negative ids fall to the else branch.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 3 + CPUTiming.ROMFetch(8, 2, 2, 1, 2);
                    ctx.R0 = 135344256u;
                    // 4294966796 is -500 as a 32-bit value, so adding it subtracts 500. The result
                    // times 8 picks an 8-byte entry, and the +4 selects its second word. Id 500
                    // reads base+4 and id 501 reads base+12.
                    ctx.R2 = 4294966796u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R0 = ctx.R0 + 4u;
                    ctx.R1 = ctx.R1 + ctx.R0;
                    ctx.R1 = Loads.Word(ctx.R1, 583541448u);
                    // add r0, r4, #0
                    {
                        uint source = ctx.R4;
                        uint addend = 0u;
                        uint sum = source + addend;
                        ctx.C = sum < source;
                        ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                        // strncpy receives the destination R4 in R0, the loaded word in R1 and a
                        // limit of 200 in R2.
                        ctx.R0 = sum;
                    }
                    // mov r2, #0xc8
                    {
                        uint value = 200u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R2 = value;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134825239u;
                    Funcs.strncpy(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825238u)) return;
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // lsl r1, r1, #0x10
                    ctx.R1 = ctx.R1 << 16;
                    // lsr r1, r1, #0x10
                    {
                        // The shift pair keeps only the low halfword, zero-extended, so -1 becomes
                        // 65535. C takes bit 15 of the value after the lsl, which that shift has
                        // already cleared.
                        uint shifted = ctx.R1 >> 16;
                        ctx.N = (int)shifted < 0;
                        ctx.Z = shifted == 0u;
                        ctx.C = (ctx.R1 & 0x8000u) != 0u;
                        ctx.R1 = shifted;
                    }
                    // R0 gets the address of the 8-byte local area; the same address goes to
                    // BufferMoveName as R1.
                    ctx.R0 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134825175u;
                    Funcs.InitPokemonMoveOrNullObject(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825174u)) return;
                    Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 33742424u;
                    ctx.R1 = ctx.R13;
                    // mov r2, #0
                    {
                        uint value = 0u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R2 = value;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134825185u;
                    Funcs.BufferMoveName(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825184u)) return;
                    Cycles += 2 + CPUTiming.ROMFetch(6, 1, 1, 1, 1);
                    // FormatString receives the word loaded here as R0, the destination R4 as R1,
                    // R4 + 200 as R2 and 0 as R3.
                    ctx.R0 = 135346236u;
                    ctx.R0 = Loads.Word(ctx.R0, 851981000u);
                    // mov r2, r4
                    ctx.R2 = ctx.R4;
                    // add r2, #0xc8
                    ctx.R2 = ctx.R2 + 200u;
                    // add r1, r4, #0
                    {
                        uint source = ctx.R4;
                        uint addend = 0u;
                        uint sum = source + addend;
                        ctx.C = sum < source;
                        ctx.V = (int)((source ^ sum) & (addend ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    // mov r3, #0
                    {
                        uint value = 0u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R3 = value;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134825201u;
                    Funcs.FormatString(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134825200u)) return;
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Both branches join here; add sp releases the local area before R4 and the
                // caller's LR are popped.
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // add sp, #8
                ctx.R13 = ctx.R13 + 8u;
                // pop r4
                uint restoreBase = ctx.R13;
                ctx.R4 = Read32(restoreBase, 1191200512u);
                ctx.R13 = restoreBase + 4u;
                // pop r0
                uint popBase = ctx.R13;
                ctx.R0 = Read32(popBase, 0u);
                ctx.R13 = popBase + 4u;
                // bx r0
                uint bx_target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1u) != 0u);
                if ((bx_target & 0xFFFFFFFEu) == bx_lr) return;
                // The span checked here is the 106 bytes starting at 134825150.
                if ((bx_target & 0xFFFFFFFEu) - 134825150u < 106u) throw Recomp.JumpError("WriteDeathText", 134825244u, bx_target);
                Recomp.IndirectJump(ctx, bx_target);
            }

            /// <summary>
            /// Returns 1 in R0 for ids up to 499, and otherwise one byte read from the id's 8-byte
            /// table entry. It pushes only LR because it calls nothing and uses only R0–R2.
            /// </summary>
            public static void HasDefeatedByPrefix(RecompContext ctx)
            {
                uint bx_lr = ctx.R14 & 0xFFFFFFFEu;
                Cycles += 1 + CPUTiming.ROMFetch(3, 2, 2, 0, 1);
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                uint bx_frame = ctx.R13;
                Write32(bx_frame - 4u, ctx.R14);
                ctx.R13 = bx_frame - 4u;
                // lsl r0, r0, #0x10
                ctx.R0 = ctx.R0 << 16;
                // asr r1, r0, #0x10
                ctx.R1 = (uint)((int)ctx.R0 >> 16);
                // ldr r0, =0x1F3
                ctx.R0 = 499u;
                // cmp r1, r0
                {
                    uint a = ctx.R1;
                    uint b = ctx.R0;
                    uint d = a - b;
                    ctx.N = (int)d < 0;
                    ctx.Z = d == 0u;
                    ctx.C = a >= b;
                    ctx.V = (int)((a ^ b) & (a ^ d)) < 0;
                }
                // Z set or N different from V is the signed less-or-equal test, so ids of 499 and
                // below, including negatives after sign extension, get the constant 1.
                if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // mov r0, #1
                    {
                        uint value = 1u;
                        ctx.N = (int)value < 0;
                        ctx.Z = value == 0u;
                        ctx.R0 = value;
                    }
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 1, 2);
                    // Uses the same table base as WriteDeathText but adds no 4, so it reads offset
                    // 0 of the entry: id 500 reads base+0 and id 502 reads base+16.
                    ctx.R0 = 135344256u;
                    ctx.R2 = 4294966796u;
                    ctx.R1 = ctx.R1 + ctx.R2;
                    ctx.R1 = ctx.R1 << 3;
                    // add r1, r1, r0
                    {
                        uint left = ctx.R1;
                        uint right = ctx.R0;
                        uint sum = left + right;
                        ctx.N = (int)sum < 0;
                        ctx.Z = sum == 0u;
                        ctx.C = sum < left;
                        ctx.V = (int)((left ^ sum) & (right ^ sum)) < 0;
                        ctx.R1 = sum;
                    }
                    // ldrb r0, [r1]
                    ctx.R0 = Read8(ctx.R1, 0u);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop r1
                uint popBase = ctx.R13;
                // The caller's LR is popped into R1, leaving R0 free for the result.
                ctx.R1 = Read32(popBase, 0u);
                ctx.R13 = popBase + 4u;
                // bx r1
                uint bx_target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(bx_target, (bx_target & 1u) != 0u);
                if ((bx_target & 0xFFFFFFFEu) == bx_lr) return;
                // The span checked here is the 44 bytes starting at 134825258.
                if ((bx_target & 0xFFFFFFFEu) - 134825258u < 44u) throw Recomp.JumpError("HasDefeatedByPrefix", 134825300u, bx_target);
                Recomp.IndirectJump(ctx, bx_target);
            }
        }
    }
}
