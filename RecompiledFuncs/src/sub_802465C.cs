/*
 * Runs a set of ARM Thumb routines that manage one work block whose pointer is kept in the global
 * slot at 0x0203B2B0. sub_802465C allocates the block, fills it and puts it in state 0 through
 * UpdateLuminousCaveState. sub_80246F0 dispatches on the state word at offset 0x20,
 * HasEvolutionCompleted reads the block's first byte, and CleanLuminousCave frees the block and
 * empties the slot. Every method works on the shared RecompContext registers and flags, adds its
 * costs to Scheduler.Cycles and runs pending events once the next event is due. Calls set R14 to a
 * return address first, and a method returns early when unwinding cannot resume at that address.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Builds the work block: it asks for 372 bytes, publishes the pointer in the global
            /// slot, fills fields from helper results and constants, sets state 0 and returns 1 in
            /// R0. R4 stays zero and R5 stays the slot address across every call, since both are
            /// callee-saved registers under the ARM calling convention.
            /// </summary>
            public static void sub_802465C(LibRecomp.RecompContext ctx) {
                // Entry return address with the Thumb bit cleared; the epilogue compares the
                // popped address with it to choose between a plain return and an indirect jump.
                uint _saved_r14 = ctx.R14 & ~1U;
                // Charges the fetch cost of the first instructions and, once the cycle count
                // reaches the next scheduled event, lets events run before any register work.
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Pushes three words: SP-12 gets R4, SP-8 gets R5 and SP-4 gets the return
                // address, the same order the epilogue pops them in.
                uint addr = ctx.R13; // push	{r4, r5, lr}
                Memory.Write32(addr - 12, ctx.R4);
                Memory.Write32(addr - 12 + 4, ctx.R5);
                Memory.Write32(addr - 12 + 8, ctx.R14);
                // SequentialSaving gives back cycles because the three stores go to consecutive
                // addresses.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 12, 3);
                ctx.R13 = addr - 12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address is the next instruction plus one, marking Thumb state;
                // TryResumeAt below gets the same address without that bit.
                ctx.R14 = 0x08024663;
                Funcs.ResetUnusedInputStruct(ctx);
                // While the context is unwinding, execution goes on here only if TryResumeAt
                // accepts this return point; otherwise the method returns at once and skips the
                // rest of its body.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024662))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows gets R0=0, R1=1 and R2=1; the last value comes from a flag-setting
                // move, so N and Z are updated too (both end up 0).
                ctx.R0 = 0;
                ctx.R1 = 1;
                uint value = 1;
                ctx.N = (int)value < 0;
                ctx.Z = value == 0;
                ctx.R2 = value;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802466D;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802466C))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // R5 holds the slot address for the rest of the method, so the block pointer can
                // be reread after each call.
                ctx.R5 = 0x0203B2B0;
                ctx.R0 = 0xBA;
                // 0xBA shifted left once is 0x174, so MemoryAlloc is called with 372 in R0 and 8
                // in R1.
                uint value_ = (uint)ctx.R0 << 1;
                // Carry takes the bit shifted out of bit 31; 0xBA has it clear, so C ends up 0.
                ctx.C = ((uint)ctx.R0 & 0x80000000) != 0;
                ctx.R0 = value_;
                uint value__ = 8;
                ctx.N = (int)value__ < 0;
                ctx.Z = value__ == 0;
                ctx.R1 = value__;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08024679;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024678))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 2, 0);
                // The returned block pointer is stored in the slot before any field is filled, so
                // every later reload through R5 sees it.
                Memory.Write32(ctx.R5, ctx.R0); // str r0, [r5]
                uint value___ = 0;
                ctx.N = (int)value___ < 0;
                ctx.Z = value___ == 0;
                // R4 becomes the zero source for every clearing store below and keeps that value
                // across the calls that follow.
                ctx.R4 = value___;
                // Clears the three words at offsets 0x28, 0x2C and 0x30 through the pointer still
                // in R0.
                Memory.Write32(ctx.R0 + 40, ctx.R4); // str r4, [r0, #0x28]
                Memory.Write32(ctx.R0 + 44, ctx.R4); // str r4, [r0, #0x2C]
                Memory.Write32(ctx.R0 + 48, ctx.R4); // str r4, [r0, #0x30]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08024687;
                Funcs.GetLeaderMon1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024686))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                // The block pointer is reread through R5 because R0 to R3 do not survive a call;
                // GetLeaderMon1's result in R0 goes to offset 0x0C.
                ctx.R1 = Loads.Word(ctx.R5, 4033474665u); // ldr r1, [r5]
                Memory.Write32(ctx.R1 + 12, ctx.R0); // str r0, [r1, #0xC]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802468F;
                Funcs.IsPokemonRenamed(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802468E))
                    return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 4, 1);
                // Only the low byte of IsPokemonRenamed's result is kept, at offset 0x10, and the
                // byte at offset 0 is then cleared; HasEvolutionCompleted reads that same byte.
                ctx.R1 = Loads.Word(ctx.R5, 1747478568u); // ldr r1, [r5]
                Memory.Write8(ctx.R1 + 16, (byte)ctx.R0); // strb r0, [r1, #0x10]
                ctx.R0 = Loads.Word(ctx.R5, 1209354261u); // ldr r0, [r5]
                Memory.Write8(ctx.R0, (byte)ctx.R4); // strb r4, [r0]
                // GetDialogueSpriteDataPtr is called with 0x155 in R0.
                ctx.R0 = 0x155;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0802469D;
                Funcs.GetDialogueSpriteDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802469C))
                    return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(14, 6, 8, 4, 2);
                // Offsets come from shifted constants: 0x82<<1 = 0x104 gets the returned pointer,
                // and R3 then steps to 0x108 for the next store.
                ctx.R2 = Loads.Word(ctx.R5, 5963867u); // ldr r2, [r5]
                ctx.R3 = 0x82;
                ctx.R3 = (uint)ctx.R3 << 1;
                ctx.R1 = ctx.R2 + ctx.R3;
                Memory.Write32(ctx.R1, ctx.R0); // str r0, [r1]
                ctx.R3 = ctx.R3 + 4;
                ctx.R1 = ctx.R2 + ctx.R3;
                // R0 still holds the returned pointer, so the word at its offset 4 is copied into
                // the block at 0x108.
                ctx.R0 = Loads.Word(ctx.R0 + 4, 562569608u); // ldr r0, [r0, #0x4]
                Memory.Write32(ctx.R1, ctx.R0); // str r0, [r1]
                // 0x88<<1 = 0x110; together with R3 = 0x108+9 = 0x111 and R1 = 0x110+2 = 0x112,
                // the bytes at 0x110, 0x111 and 0x112 are cleared with R4.
                ctx.R1 = 0x88;
                ctx.R1 = (uint)ctx.R1 << 1;
                ctx.R0 = ctx.R2 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R4); // strb r4, [r0]
                ctx.R0 = Loads.Word(ctx.R5, 415242432u); // ldr r0, [r5]
                ctx.R3 = ctx.R3 + 9;
                ctx.R0 = ctx.R0 + ctx.R3;
                Memory.Write8(ctx.R0, (byte)ctx.R4); // strb r4, [r0]
                ctx.R0 = Loads.Word(ctx.R5, 406853696u); // ldr r0, [r5]
                ctx.R1 = ctx.R1 + 2;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)ctx.R4); // strb r4, [r0]
                ctx.R2 = Loads.Word(ctx.R5, 416356561u); // ldr r2, [r5]
                // R3 = 0x111-5 = 0x10C gets the halfword 2, and next 0x87<<1 = 0x10E gets the
                // halfword 8; R2 still holds the block pointer loaded just before.
                ctx.R3 = ctx.R3 - 5;
                ctx.R1 = ctx.R2 + ctx.R3;
                ctx.R0 = 2;
                Memory.Write16(ctx.R1, (ushort)ctx.R0); // strh r0, [r1]
                ctx.R0 = 0x87;
                ctx.R0 = (uint)ctx.R0 << 1;
                uint tmp_0_ = ctx.R2;
                uint tmp_1_ = ctx.R0;
                uint value______ = tmp_0_ + tmp_1_;
                // Carry would be set only if the block address plus 0x10E wrapped past 32 bits;
                // only R1 is used afterwards.
                ctx.C = value______ < tmp_0_;
                ctx.V = (int)((tmp_0_ ^ value______) & (tmp_1_ ^ value______)) < 0;
                ctx.R1 = value______;
                ctx.R0 = 8;
                Memory.Write16(ctx.R1, (ushort)ctx.R0); // strh r0, [r1]
                // State 0 is passed in R0; UpdateLuminousCaveState writes it to offset 0x20 before
                // running its helpers.
                uint value______2 = 0;
                ctx.N = (int)value______2 < 0;
                ctx.Z = value______2 == 0;
                ctx.R0 = value______2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080246E1;
                Funcs.UpdateLuminousCaveState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080246E0))
                    return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // The result 1 is set after the last call, so no callee can overwrite it.
                uint value_______ = 1;
                ctx.N = (int)value_______ < 0;
                ctx.Z = value_______ == 0;
                ctx.R0 = value_______;
                // Restores R4 and R5 from the two lowest pushed slots and moves SP past them,
                // leaving the return address on top.
                uint addr_1 = ctx.R13; // pop	{r4-r5}
                ctx.R4 = Memory.Read32(addr_1, 1191724808u);
                ctx.R5 = Memory.Read32(addr_1 + 4, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_1, 2);
                ctx.R13 = addr_1 + 8;
                // The saved return address is popped into R1, not PC, so the return goes through
                // the comparison below.
                uint addr_2 = ctx.R13; // pop	{r1}
                uint value________ = Memory.Read32(addr_2, 2997924528u);
                ctx.R13 = addr_2 + 4;
                ctx.R1 = value________;
                uint value_________ = (uint)ctx.R1;
                // Adds branch cost for the return target; the low bit says whether the target is
                // Thumb code.
                Scheduler.Cycles += CPUTiming.JumpCycles(value_________, ((uint)(value_________) & 1) != 0);
                // A match with the entry return address is a normal return. A different address
                // inside this method's own range (0x0802465E up to 0x080246F0) throws JumpError;
                // any other target goes through IndirectJump.
                if ((value_________ & ~1U) != _saved_r14) {
                    if ((value_________ & ~1U) >= 0x0802465E && (value_________ & ~1U) < 0x080246F0) { throw Recomp.JumpError("sub_802465C", 0x080246E6, value_________); }
                    Recomp.IndirectJump(ctx, value_________);
                }
            }
            /// <summary>
            /// Dispatches on the state word at offset 0x20: states 0 to 21 read a 22-entry table of
            /// code addresses from 0x08024710, and larger states go to the fallback handler. The
            /// table entry 0x080247A4 returns 3 without a call; every other accepted entry calls
            /// its handler and returns 0.
            /// </summary>
            public static void sub_80246F0(LibRecomp.RecompContext ctx) {
                uint _saved_r14 = ctx.R14 & ~1U;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Only the return address is pushed; each path sets R0 before it is popped.
                uint addr = ctx.R13; // push	{lr}
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
                ctx.R0 = 0x0203B2B0;
                // Two loads: first the block pointer from the global slot, then the state word at
                // offset 0x20.
                ctx.R0 = Loads.Word(ctx.R0, 672475157u); // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0 + 32, 3629504597u); // ldr r0, [r0, #0x20]
                uint value = ctx.R0;
                uint value_ = 0x00000015;
                // Compares the state with 0x15 and keeps only the flags: C is set when state >= 21
                // unsigned, Z when it equals 21.
                uint value__ = value - value_;
                ctx.N = (int)value__ < 0;
                ctx.Z = value__ == 0;
                ctx.C = value >= value_;
                ctx.V = (int)((value ^ value_) & (value ^ value__)) < 0;
                // The fallback address is the target when the branch below is taken.
                uint target = 0x080247A8;
                uint value____ = 0;
                // Taken for state > 21 unsigned, so values that are negative as signed integers
                // also fall back. Example: 22 gives C=1, Z=0 and branches; 21 gives Z=1 and uses
                // the table.
                if (ctx.C && !ctx.Z) { // bhi
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // The entry address is state*4 + 0x08024710; state 3 reads the word at
                    // 0x0802471C and state 21 the last one at 0x08024764.
                    ctx.R0 = (uint)ctx.R0 << 2;
                    ctx.R1 = 0x08024710;
                    uint tmp_0 = ctx.R0;
                    uint tmp_1 = ctx.R1;
                    uint value___ = tmp_0 + tmp_1;
                    ctx.N = (int)value___ < 0;
                    ctx.Z = value___ == 0;
                    ctx.C = value___ < tmp_0;
                    ctx.V = (int)((tmp_0 ^ value___) & (tmp_1 ^ value___)) < 0;
                    ctx.R0 = value___;
                    ctx.R0 = Loads.Word(ctx.R0, 0u); // ldr r0, [r0]
                    // The raw entry is kept for the switch error message, while matching uses it
                    // with the Thumb bit cleared.
                    value____ = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    target = value____ & ~1U;
                }
                // This entry calls nothing; it only puts 3 in R0 and skips the zero result set
                // after the switch.
                if (target == 0x080247A4) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint value_____ = 3;
                    ctx.N = (int)value_____ < 0;
                    ctx.Z = value_____ == 0;
                    ctx.R0 = value_____;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Each case charges its fetch cycles, calls its handler with a return address
                    // inside this method, and breaks so that the common tail sets the result to 0.
                    switch (target) {
                        case 0x08024768: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802476D;
                            Funcs.sub_8024E9C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802476C))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0802476E: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08024773;
                            Funcs.sub_8024F00(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024772))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x08024774: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08024779;
                            Funcs.sub_8024FD4(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024778))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0802477A: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802477F;
                            Funcs.sub_80250EC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802477E))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x08024780: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08024785;
                            Funcs.sub_80251CC(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024784))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x08024786: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802478B;
                            Funcs.sub_8024F70(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802478A))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0802478C: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08024791;
                            Funcs.sub_8025058(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024790))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x08024792: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x08024797;
                            Funcs.sub_802515C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08024796))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x08024798: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0802479D;
                            Funcs.sub_80251E8(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0802479C))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        case 0x0802479E: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080247A3;
                            Funcs.sub_8025204(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247A2))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                        // Reached for states above 21 or from a table entry with this address;
                        // unlike the other cases it charges no fetch cost after the call before
                        // the common tail.
                        case 0x080247A8: {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080247AD;
                            Funcs.LuminousCave_AdvancetoFallbackState(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247AC))
                                return;
                            break;
                        }
                        // A table entry that matches none of the listed addresses throws
                        // SwitchError with the unmasked entry value.
                        default:
                            throw Recomp.SwitchError("sub_80246F0", 0x08024704, value____);
                    }
                    // Common tail for every handler call: R0 = 0, with N and Z set to match.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint value______ = 0;
                    ctx.N = (int)value______ < 0;
                    ctx.Z = value______ == 0;
                    ctx.R0 = value______;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // Pops the return address into R1 and returns through the same comparison as
                // sub_802465C, here with the range 0x080246F2 up to 0x080247B2.
                uint addr_1 = ctx.R13; // pop	{r1}
                uint value_______ = Memory.Read32(addr_1, 0u);
                ctx.R13 = addr_1 + 4;
                ctx.R1 = value_______;
                uint value________ = (uint)ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(value________, ((uint)(value________) & 1) != 0);
                if ((value________ & ~1U) != _saved_r14) {
                    if ((value________ & ~1U) >= 0x080246F2 && (value________ & ~1U) < 0x080247B2) { throw Recomp.JumpError("sub_80246F0", 0x080247B0, value________); }
                    Recomp.IndirectJump(ctx, value________);
                }
            }
            /// <summary>
            /// Leaf routine that returns in R0 the byte at offset 0 of the work block, a byte
            /// sub_802465C sets to 0. It pushes nothing and returns through R14 directly.
            /// </summary>
            public static void HasEvolutionCompleted(LibRecomp.RecompContext ctx) {
                uint _saved_r14 = ctx.R14 & ~1U;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0203B2B0;
                ctx.R0 = Loads.Word(ctx.R0, 1198540656u); // ldr r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 2997924528u); // ldrb r0, [r0]
                // With no call made, R14 still holds the entry return address, so the comparison
                // matches and the method simply returns.
                uint value = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(value, ((uint)(value) & 1) != 0);
                if ((value & ~1U) != _saved_r14) {
                    if ((value & ~1U) >= 0x080247B6 && (value & ~1U) < 0x080247C0) { throw Recomp.JumpError("HasEvolutionCompleted", 0x080247BA, value); }
                    Recomp.IndirectJump(ctx, value);
                }
            }
            /// <summary>
            /// Releases the work block if the slot holds one: the word at offset 0x104 goes to
            /// CloseFile, the block goes to MemoryFree, and the slot is set to 0. With an empty
            /// slot it only pops and returns, so a second call after cleanup does nothing.
            /// </summary>
            public static void CleanLuminousCave(LibRecomp.RecompContext ctx) {
                uint _saved_r14 = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // R4 is saved because it carries the slot address across both calls.
                uint addr = ctx.R13; // push	{r4, lr}
                Memory.Write32(addr - 8, ctx.R4);
                Memory.Write32(addr - 8 + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr - 8, 2);
                ctx.R13 = addr - 8;
                ctx.R4 = 0x0203B2B0;
                ctx.R0 = Loads.Word(ctx.R4, 3490369546u); // ldr r0, [r4]
                uint value = ctx.R0;
                uint value_ = 0;
                // Subtracting 0 only sets flags: Z marks an empty slot, and C is set because any
                // value is >= 0.
                uint value__ = value - value_;
                ctx.N = (int)value__ < 0;
                ctx.Z = value__ == 0;
                ctx.C = value >= value_;
                ctx.V = (int)((value ^ value_) & (value ^ value__)) < 0;
                // An empty slot skips the whole cleanup.
                if (ctx.Z) { // beq
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
                    // 0x82<<1 = 0x104, the offset where sub_802465C stored the
                    // GetDialogueSpriteDataPtr result; the word loaded from there is CloseFile's
                    // argument.
                    ctx.R1 = 0x82;
                    ctx.R1 = (uint)ctx.R1 << 1;
                    uint tmp_0 = ctx.R0;
                    uint tmp_1 = ctx.R1;
                    uint value_____ = tmp_0 + tmp_1;
                    ctx.N = (int)value_____ < 0;
                    ctx.Z = value_____ == 0;
                    ctx.C = value_____ < tmp_0;
                    ctx.V = (int)((tmp_0 ^ value_____) & (tmp_1 ^ value_____)) < 0;
                    ctx.R0 = value_____;
                    ctx.R0 = Loads.Word(ctx.R0, 4179622175u); // ldr r0, [r0]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080247D7;
                    Funcs.CloseFile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247D6))
                        return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                    // The block pointer is reread from the slot because R0 was replaced by the
                    // loaded word and then by CloseFile.
                    ctx.R0 = Loads.Word(ctx.R4, 4262002184u); // ldr r0, [r4]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080247DD;
                    Funcs.MemoryFree(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247DC))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Zeroing the slot after MemoryFree sends later cleanup calls down the empty
                    // branch.
                    uint value______ = 0;
                    ctx.N = (int)value______ < 0;
                    ctx.Z = value______ == 0;
                    ctx.R0 = value______;
                    Memory.Write32(ctx.R4, ctx.R0); // str r0, [r4]
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint addr_1 = ctx.R13; // pop	{r4}
                ctx.R4 = Memory.Read32(addr_1, 1191200512u);
                ctx.R13 = addr_1 + 4;
                // The return address is popped into R0, so R0 holds that address, not a result,
                // when the method returns.
                uint addr_2 = ctx.R13; // pop	{r0}
                ctx.R0 = Memory.Read32(addr_2, 0u);
                ctx.R13 = addr_2 + 4;
                uint value_______ = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(value_______, ((uint)(value_______) & 1) != 0);
                if ((value_______ & ~1U) != _saved_r14) {
                    if ((value_______ & ~1U) >= 0x080247C2 && (value_______ & ~1U) < 0x080247EC) { throw Recomp.JumpError("CleanLuminousCave", 0x080247E4, value_______); }
                    Recomp.IndirectJump(ctx, value_______);
                }
            }
            /// <summary>
            /// Writes the state passed in R0 to offset 0x20, then calls sub_8024804 and
            /// UpdateLuminousCaveDialogue in that order. The store leaves R0 unchanged, so
            /// sub_8024804 receives the new state in R0.
            /// </summary>
            public static void UpdateLuminousCaveState(LibRecomp.RecompContext ctx) {
                uint _saved_r14 = ctx.R14 & ~1U;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                uint addr = ctx.R13; // push	{lr}
                Memory.Write32(addr - 4, ctx.R14);
                ctx.R13 = addr - 4;
                ctx.R1 = 0x0203B2B0;
                ctx.R1 = Loads.Word(ctx.R1, 4026593280u); // ldr r1, [r1]
                // The store comes before the calls, so anything they read from offset 0x20 already
                // holds the new state.
                Memory.Write32(ctx.R1 + 32, ctx.R0); // str r0, [r1, #0x20]
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080247F9;
                Funcs.sub_8024804(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247F8))
                    return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080247FD;
                // No arguments are set between the two calls; UpdateLuminousCaveDialogue gets
                // whatever sub_8024804 left in R0 to R3.
                Funcs.UpdateLuminousCaveDialogue(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080247FC))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // As in CleanLuminousCave, the return address is popped into R0, so R0 carries
                // that address back to the caller.
                uint addr_1 = ctx.R13; // pop	{r0}
                uint value = Memory.Read32(addr_1, 2997924528u);
                ctx.R13 = addr_1 + 4;
                ctx.R0 = value;
                uint value_ = (uint)ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(value_, ((uint)(value_) & 1) != 0);
                if ((value_ & ~1U) != _saved_r14) {
                    if ((value_ & ~1U) >= 0x080247EE && (value_ & ~1U) < 0x08024804) { throw Recomp.JumpError("UpdateLuminousCaveState", 0x080247FE, value_); }
                    Recomp.IndirectJump(ctx, value_);
                }
            }
        }
    }
}
