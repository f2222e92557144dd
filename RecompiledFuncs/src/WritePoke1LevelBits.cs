/*
 * Runs three small Thumb routines on a shared RecompContext, using the Memory read/write helpers
 * and the Scheduler cycle counter. Each routine charges fetch cycles and handles pending events
 * once Cycles reaches NextEvent. It then saves registers on the emulated stack at R13, sets R2,
 * and calls WriteBits or ReadBits, keeping the caller's R0 and R1. WritePoke1LevelBits makes one
 * call with R2 = 7. The two HiddenPower routines make two calls each: the first with R2 = 10, the
 * second with R2 = 5 and R1 = R4 + 2. Each routine ends by popping its saved words and dispatching
 * on the popped return address.
 */
using System;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            // WritePoke1LevelBits @ 0x0808F41C
            public static void WritePoke1LevelBits(RecompContext ctx)
            {
                // The caller's return address is saved with bit 0 cleared before the bl below
                // overwrites R14, so the final dispatch can tell a normal return from any other
                // target.
                uint r14setup = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Events are checked once at entry, after the entry fetch cost is charged.
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // push {lr}
                {
                    // push {lr} stores below the current SP and only then lowers it, so R13 always
                    // points at the last word written.
                    uint new_addr = ctx.R13;
                    Write32(new_addr - 4, ctx.R14);
                    ctx.R13 = new_addr - 4;
                }
                // movs r2, #7
                {
                    uint result = 7u;
                    // movs sets only N and Z; for the constant 7 both end false, and C and V keep
                    // their values.
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.R2 = result;
                    
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl WriteBits
                ctx.R14 = 0x0808F425u;
                // R14 holds the address of the next instruction with bit 0 set to mark Thumb
                // state.
                WriteBits(ctx);
                // While unwinding, execution goes on here only if TryResumeAt accepts the return
                // point, which is R14 with bit 0 cleared. Otherwise the method returns at once and
                // leaves its pushed word on the stack.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F424u)) return;
                Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {pc}
                {
                    uint addr = ctx.R13;
                    // The word at SP is the LR saved by the push; it goes into R0, which the
                    // dispatch below uses as the branch target.
                    uint value = Read32(addr, 0xB530B530u);
                    ctx.R13 = addr + 4;
                    ctx.R0 = value;
                    
                }
                {
                    // PopPC: bx r0
                    Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                    // The target is handled in one of three ways. If it equals the entry R14, the
                    // method returns to its caller. If it lies inside this routine (0x0808F41E to
                    // 0x0808F427), a JumpError is thrown. Any other address goes through
                    // IndirectJump. Example: entering with R14 = 0x08001235 gives r14setup =
                    // 0x08001234, so a popped 0x08001235 matches and the method returns.
                    if ((ctx.R0 & ~1u) == r14setup) return;
                    else if ((ctx.R0 & ~1u) > 0x0808F41Du && (ctx.R0 & ~1u) <= 0x0808F427u)
                        throw Recomp.JumpError("WritePoke1LevelBits", 0x0808F426u, ctx.R0);
                    else
                        Recomp.IndirectJump(ctx, ctx.R0);

                }
            }
            // ReadHiddenPowerBits @ 0x0808F428
            public static void ReadHiddenPowerBits(RecompContext ctx)
            {
                uint r14setup = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // push {r4, r5, lr}
                {
                    // The lowest register goes to the lowest address: R4 at SP, R5 at SP+4, LR at
                    // SP+8. SP drops by 12.
                    uint new_addr = ctx.R13 - 12;
                    Write32(new_addr, ctx.R4);
                    Write32(new_addr + 4, ctx.R5);
                    Write32(new_addr + 8, ctx.R14);
                    // Three consecutive words are stored, so SequentialSaving refunds the cheaper
                    // sequential accesses.
                    Cycles -= CPUTiming.SequentialSaving(new_addr, 3);
                    ctx.R13 = new_addr;
                }
                // mov r5, r0
                {
                    // R5 keeps the entry R0 so it can be passed again as R0 to the second call.
                    ctx.R5 = ctx.R0;
                }
                // adds r4, r1, #0
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    // With rhs 0, result never drops below lhs and the sign never changes, so C
                    // and V always end false here. N and Z are not touched.
                    ctx.C = result < lhs; ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                    ctx.R4 = result;
                }
                // movs r2, #10
                {
                    uint result = 10u;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.R2 = result;
                    
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ReadBits
                ctx.R14 = 0x0808F435u;
                // First call: R0 and R1 unchanged from entry, R2 = 10.
                ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F434u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // adds r4, #2
                {
                    // This add updates no flags. R4 moves two bytes past its value, for example
                    // 0x02024000 becomes 0x02024002, and that value becomes R1 for the second
                    // call.
                    ctx.R4 += 2;
                }
                // mov r0, r5
                {
                    ctx.R0 = ctx.R5;
                }
                // adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs; ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // movs r2, #5
                {
                    uint result = 5u;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.R2 = result;
                    
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl ReadBits
                ctx.R14 = 0x0808F441u;
                ReadBits(ctx);
                // Second call: R0 = entry R0, R1 = R4 + 2, R2 = 5.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F440u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4, r5, pc}
                {
                    uint addr = ctx.R13;
                    // R4 and R5 are restored from SP and SP+4, undoing the push in reverse.
                    uint value = Read32(addr, 0x47004700u);
                    ctx.R4 = value;
                    value = Read32(addr + 4, 0x47004700u);
                    ctx.R5 = value;
                    Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = addr + 8;
                    // The saved LR at SP+8 lands in R0 and SP ends 12 bytes higher, matching the
                    // push exactly.
                    value = Read32(addr + 8, 0u);
                    ctx.R0 = value;
                    ctx.R13 = addr + 12;
                    
                }
                {
                    // PopPC: bx r0
                    Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                    // The range check covers 0x0808F42A to 0x0808F445, this routine's own span
                    // after its entry point.
                    if ((ctx.R0 & ~1u) == r14setup) return;
                    else if ((ctx.R0 & ~1u) > 0x0808F429u && (ctx.R0 & ~1u) <= 0x0808F445u)
                        throw Recomp.JumpError("ReadHiddenPowerBits", 0x0808F444u, ctx.R0);
                    else
                        Recomp.IndirectJump(ctx, ctx.R0);

                }
            }
            // WriteHiddenPowerBits @ 0x0808F448
            public static void WriteHiddenPowerBits(RecompContext ctx)
            {
                uint r14setup = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                if (Cycles >= NextEvent)
                    Recomp.HandleEvents(ctx);
                // push {r4, r5, lr}
                {
                    // Same frame layout as ReadHiddenPowerBits: R4, R5 and LR occupy SP, SP+4 and
                    // SP+8.
                    uint new_addr = ctx.R13 - 12;
                    Write32(new_addr, ctx.R4);
                    Write32(new_addr + 4, ctx.R5);
                    Write32(new_addr + 8, ctx.R14);
                    Cycles -= CPUTiming.SequentialSaving(new_addr, 3);
                    ctx.R13 = new_addr;
                }
                // mov r5, r0
                {
                    // R5 carries the entry R0 across the first WriteBits call.
                    ctx.R5 = ctx.R0;
                }
                // adds r4, r1, #0
                {
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs; ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                    ctx.R4 = result;
                }
                // movs r2, #10
                {
                    uint result = 10u;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.R2 = result;
                    
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl WriteBits
                ctx.R14 = 0x0808F455u;
                // First call: R2 = 10, R0 and R1 as received.
                WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F454u)) return;
                Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // adds r4, #2
                {
                    // R1 for the second call is two more than R4, for example 0x02024000 becomes
                    // 0x02024002.
                    ctx.R4 += 2;
                }
                // mov r0, r5
                {
                    ctx.R0 = ctx.R5;
                }
                // adds r1, r4, #0
                {
                    uint lhs = ctx.R4;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    ctx.C = result < lhs; ctx.V = ((lhs ^ result) & (rhs ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // movs r2, #5
                {
                    uint result = 5u;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.R2 = result;
                    
                }
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl WriteBits
                ctx.R14 = 0x0808F461u;
                // Second call with R2 = 5 and the advanced R1.
                WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808F460u)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop {r4, r5, pc}
                {
                    uint addr = ctx.R13;
                    uint value = Read32(addr, 0x47004700u);
                    ctx.R4 = value;
                    value = Read32(addr + 4, 0x47004700u);
                    ctx.R5 = value;
                    Cycles -= CPUTiming.SequentialSaving(addr, 2);
                    ctx.R13 = addr + 8;
                    // The return address comes from SP+8 into R0 after R4 and R5 are reloaded.
                    value = Read32(addr + 8, 0u);
                    ctx.R0 = value;
                    ctx.R13 = addr + 12;
                    
                }
                {
                    // PopPC: bx r0
                    Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
                    // A target inside 0x0808F44A to 0x0808F465 raises JumpError, a match with the
                    // entry R14 returns, and anything else is dispatched through IndirectJump.
                    if ((ctx.R0 & ~1u) == r14setup) return;
                    else if ((ctx.R0 & ~1u) > 0x0808F449u && (ctx.R0 & ~1u) <= 0x0808F465u)
                        throw Recomp.JumpError("WriteHiddenPowerBits", 0x0808F464u, ctx.R0);
                    else
                        Recomp.IndirectJump(ctx, ctx.R0);

                }
            }
        }
    }
}
