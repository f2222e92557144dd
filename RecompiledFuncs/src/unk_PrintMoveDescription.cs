/*
 * Three Thumb routines rebuilt as C# that share the RecompContext registers, the emulated Memory
 * and the Scheduler cycle counter. unk_PrintMoveDescription saves registers and reserves an
 * 804-byte stack frame. It then calls several routines that receive its third argument (kept in
 * r5), including two PrintFormattedStringOnWindow calls and unk_MovePrintData, copies a string
 * into the frame and passes that copy to PrepareStatusStringArrays before restoring registers.
 * unk_MovePrintData draws a highlight, prints several strings and stores GetMoveBasePower's result
 * at a fixed address. CopyAndResetMove fills a small destination record from a source record when
 * bit 0 of the source's first byte is set; otherwise it zeroes only the destination's first byte.
 */
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Of the four arguments in r0..r3, the first goes to r4, the second to r6, the third
            /// to r5 and the fourth to r8, and each stays there for the whole body; the caller's r8
            /// is pushed on its own and restored from the stack just before the return.
            /// </summary>
            public static void unk_PrintMoveDescription(RecompContext ctx)
            {
                // Holds the caller's return address with the Thumb bit cleared, so the final bx
                // can tell a normal return to the same address from a redirected one.
                uint orgIndirAddr = ctx.R14 & ~1u;
                // Charges this entry block's cycles; pending scheduler events run once the counter
                // reaches NextEvent, before anything is pushed.
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(8, 3, 2, 1));
                // HandleEvents
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push stack
                uint _sp = ctx.R13;
                // Five words go down in register order, r4 at the lowest address and the link
                // register at the highest, the same order the epilogue pops them back.
                _sp -= 20;
                Memory.Write32(_sp, ctx.R4);
                Memory.Write32(_sp + 4, ctx.R5);
                Memory.Write32(_sp + 8, ctx.R6);
                Memory.Write32(_sp + 12, ctx.R7);
                Memory.Write32(_sp + 16, ctx.R14);
                // Sequential word stores cost less than separate ones, so the saving for five
                // words is taken back off the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 5);
                ctx.R13 = _sp;
                // push {r4, r5, r6, r7, r14}
                ctx.R7 = ctx.R8;
                // push stack
                _sp = ctx.R13;
                // Thumb push takes only low registers and the link register, so r8 is copied into
                // r7 and pushed as its own word below the first five.
                _sp -= 4;
                Memory.Write32(_sp, ctx.R7);
                ctx.R13 = _sp;
                // push {r7}
                ctx.R4 = 4294966492u;
                ctx.R13 = ctx.R13 + ctx.R4;
                // The arguments are copied into callee-saved registers so they survive the calls
                // that follow.
                ctx.R4 = ctx.R0;
                ctx.R6 = ctx.R1;
                ctx.R5 = ctx.R2;
                ctx.R8 = ctx.R3;
                {
                    // adds r0, r5, #0x0
                    uint lhs = ctx.R5;
                    // Adding zero acts as a flag-setting move: r0 gets r5 unchanged, C and V come
                    // out false, and N and Z follow r5's sign and zero-ness.
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                // Cycle cost of the branch-with-link, charged before control leaves for the
                // callee.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl sub_80073B8
                ctx.R14 = 134823425u;
                Funcs.sub_80073B8(ctx);
                // While the emulated stack is unwinding, execution carries on here only if
                // TryResumeAt accepts this point; otherwise the method returns at once and skips
                // everything after it, including its own epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823424u)) return;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1));
                // BufferMoveName receives a fixed address in r0, the second argument in r1 and
                // zero in r2.
                ctx.R0 = 33742744u;
                {
                    // adds r1, r6, #0x0
                    uint lhs = ctx.R6;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R1 = res;
                }
                {
                    // movs r2, #0x0
                    uint res = 0u;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.R2 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl BufferMoveName
                ctx.R14 = 134823435u;
                Funcs.BufferMoveName(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823434u)) return;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(7, 2, 2, 0, 1));
                // The first argument times 8 plus 16 is kept in r4 and becomes the first argument
                // of the print call; for example 2 gives 2 * 8 + 16 = 32.
                ctx.R4 = ctx.R4 << 3;
                // adds r4, #0x10
                ctx.R4 = ctx.R4 + 0x10;
                // The fixed address in r2 is the string that this print call receives.
                ctx.R2 = 135305520u;
                // movs r7, #0x0
                ctx.R7 = 0;
                // An ARM call reads its fifth argument from the word at the stack pointer, so this
                // print call gets zero there; r7 stays zero and supplies the same value again for
                // the second print.
                Memory.Write32(ctx.R13, ctx.R7);
                // adds r0, r4, #0x0
                ctx.R0 = ctx.R4;
                // movs r1, #0x0
                ctx.R1 = 0;
                {
                    // adds r3, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    // r3 carries the third argument into the print call, as it does for the later
                    // prints.
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrintFormattedStringOnWindow
                ctx.R14 = 134823455u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823454u)) return;
                // r3 starts at 19 and changes to 16 only when the byte test below matches.
                Scheduler.Cycles += (5 + CPUTiming.ROMFetch(6, 1, 2, 3, 2));
                // movs r3, #0x13
                ctx.R3 = 19;
                // ldrh r1, [r6, #0x2]
                ctx.R1 = Loads.Halfword(ctx.R6 + 0x2, 1747085346u);
                // The halfword at offset 2 of the second argument indexes a table whose base
                // pointer is stored at this fixed address. ((x << 3) + x) << 2 is 36x, so entries
                // are 36 bytes: index 3 gives 108. The word at offset 0x1C of the entry is then
                // read as a pointer to the string.
                ctx.R4 = 33786984u;
                // ldr r2, [r4, #0x0]
                ctx.R2 = Loads.Word(ctx.R4, 406853696u);
                // lsls r0, r1, #0x3
                ctx.R0 = ctx.R1 << 3;
                // adds r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // lsls r0, #0x2
                ctx.R0 = ctx.R0 << 2;
                // adds r0, r2
                ctx.R0 = ctx.R0 + ctx.R2;
                // ldr r2, [r0, #0x1C]
                ctx.R2 = Loads.Word(ctx.R0 + 0x1C, 673851434u);
                // ldrb r0, [r2, #0x0]
                ctx.R0 = Memory.Read8(ctx.R2, 3506557185u);
                {
                    // cmp r0, #0x2A
                    uint res = ctx.R0 - 0x2A;
                    // Only Z is updated because the branch below needs nothing else from this
                    // compare.
                    ctx.Z = (res == 0);
                }
                // When the string's first byte is 0x2A, the print gets 16 instead of 19 as its
                // second argument and starts one byte later, so that byte is skipped; any other
                // first byte keeps 19 and the whole string.
                if (!ctx.Z)
                {
                    // The two paths run different numbers of instructions, so each charges its own
                    // fetch cost.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0);
                    // movs r3, #0x10
                    ctx.R3 = 16;
                    // adds r2, #0x1
                    ctx.R2 = ctx.R2 + 0x1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1);
                // The stack argument is set back to zero from r7 before the second print.
                Memory.Write32(ctx.R13, ctx.R7);
                // movs r0, #0x4
                ctx.R0 = 4;
                // adds r1, r3, #0x0
                ctx.R1 = ctx.R3;
                {
                    // adds r3, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrintFormattedStringOnWindow
                ctx.R14 = 134823495u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823494u)) return;
                // unk_MovePrintData gets the second argument in r0 and the third in r1.
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                // adds r0, r6, #0x0
                ctx.R0 = ctx.R6;
                {
                    // adds r1, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl unk_MovePrintData
                ctx.R14 = 134823503u;
                Funcs.unk_MovePrintData(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823502u)) return;
                // sub_80073E0 receives only the third argument.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                {
                    // adds r0, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl sub_80073E0
                ctx.R14 = 134823509u;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823508u)) return;
                // The table lookup is done again here, reloading both the halfword and the table
                // base instead of reusing earlier values; r4 still holds the fixed address of the
                // base pointer.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2));
                // ldrh r1, [r6, #0x2]
                ctx.R1 = Loads.Halfword(ctx.R6 + 0x2, 13107400u);
                // ldr r2, [r4, #0x0]
                ctx.R2 = Loads.Word(ctx.R4, 406853696u);
                // lsls r0, r1, #0x3
                ctx.R0 = ctx.R1 << 3;
                // adds r0, r1
                ctx.R0 = ctx.R0 + ctx.R1;
                // lsls r0, #0x2
                ctx.R0 = ctx.R0 << 2;
                {
                    // adds r0, r2
                    uint lhs = ctx.R0;
                    // Unlike the earlier lookup, this addition updates all four flags.
                    uint rhs = ctx.R2;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                // ldr r1, [r0, #0x1C]
                ctx.R1 = Loads.Word(ctx.R0 + 0x1C, 4028559390u);
                // add r0, sp, #0x4
                ctx.R0 = ctx.R13 + 0x4;
                // bl strcpy
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                ctx.R14 = 134823529u;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823528u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0);
                // add r0, sp, #0x4
                ctx.R0 = ctx.R13 + 0x4;
                // mov r1, r8
                ctx.R1 = ctx.R8;
                // PrepareStatusStringArrays receives the copied string and the fourth argument,
                // which was kept in r8.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrepareStatusStringArrays
                ctx.R14 = 134823537u;
                Funcs.PrepareStatusStringArrays(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823536u)) return;
                // From here the epilogue undoes the prologue in reverse order.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2));
                // movs r3, #0xC9
                ctx.R3 = 201;
                {
                    // lsls r3, #0x2
                    uint res = ctx.R3 << 2;
                    ctx.N = (((int)res) < 0);
                    ctx.Z = (res == 0);
                    // The carry from lsls #2 is bit 30 of the old value; for 201 that bit is
                    // clear, so C ends false.
                    ctx.C = ((ctx.R3 & (1u << (32 - 2))) != 0);
                    ctx.R3 = res;
                }
                // add sp, r3
                ctx.R13 = ctx.R13 + ctx.R3;
                // pop {r3}
                ctx.R3 = Memory.Read32(ctx.R13, 3169893616u);
                ctx.R13 += 0x4;
                // The word pushed from r7 in the prologue is popped into r3 and moved back into
                // r8.
                ctx.R8 = ctx.R3;
                // pop {r4, r5, r6, r7}
                ctx.R4 = Memory.Read32(ctx.R13, 1191724808u);
                ctx.R5 = Memory.Read32(ctx.R13 + 0x4, 1191724808u);
                ctx.R6 = Memory.Read32(ctx.R13 + 0x8, 1191724808u);
                ctx.R7 = Memory.Read32(ctx.R13 + 0xC, 1191724808u);
                // Sequential-read saving for the four popped words, matching the saving taken in
                // the prologue.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 4);
                ctx.R13 += 0x10;
                // pop {r1}
                ctx.R1 = Memory.Read32(ctx.R13, 4242341084u);
                // This pops the saved link register, the last of the six words pushed.
                ctx.R13 += 0x4;
                // bx r1
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
                // If the popped address matches the entry link address, this is a normal return
                // and the method simply returns to its C# caller; any other address is sent
                // through IndirectJump.
                if ((ctx.R1 & ~1u) != orgIndirAddr)
                {
                    // Unsigned subtraction makes this a range test: it holds only for targets from
                    // 134823402 to 134823567, a window that contains every return address this
                    // method sets. Lower targets wrap to large values and fail the test. A target
                    // inside the window throws a JumpError instead of being dispatched.
                    if ((ctx.R1 & ~1u) - 134823402u < 166u)
                    {
                        throw Recomp.JumpError("unk_PrintMoveDescription", 134823550u, ctx.R1);
                    }
                    Recomp.IndirectJump(ctx, ctx.R1);
                }
            }

            /// <summary>
            /// Takes r0, kept in r6, and r1, kept in r5. It reserves one stack word for the fifth
            /// argument of each call it makes and removes that word before popping.
            /// </summary>
            public static void unk_MovePrintData(RecompContext ctx)
            {
                // Same return-address capture as in unk_PrintMoveDescription, checked against the
                // popped word at the end.
                uint orgIndirAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(8, 2, 2);
                // HandleEvents
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push stack
                uint _sp = ctx.R13;
                // Four words are pushed: r4, r5, r6 and the link register.
                _sp -= 16;
                Memory.Write32(_sp, ctx.R4);
                Memory.Write32(_sp + 4, ctx.R5);
                Memory.Write32(_sp + 8, ctx.R6);
                Memory.Write32(_sp + 12, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
                ctx.R13 = _sp;
                // push {r4, r5, r6, r14}
                ctx.R13 = ctx.R13 - 0x4;
                // adds r6, r0, #0x0
                ctx.R6 = ctx.R0;
                // adds r5, r1, #0x0
                ctx.R5 = ctx.R1;
                // movs r0, #0x7
                ctx.R0 = 7;
                // The reserved word holds 7 as the fifth argument of AddDoubleUnderScoreHighlight,
                // which also gets r5, 4, 72 and 200.
                Memory.Write32(ctx.R13, ctx.R0);
                {
                    // adds r0, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    // N and Z are left as they were, and C and V both come out false.
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                // movs r1, #0x4
                ctx.R1 = 4;
                // movs r2, #0x48
                ctx.R2 = 72;
                {
                    // movs r3, #0xC8
                    uint res = 200;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl AddDoubleUnderScoreHighlight
                ctx.R14 = 134823593u;
                Funcs.AddDoubleUnderScoreHighlight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823592u)) return;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1));
                // sub_8092D54 receives the same fixed address that BufferMoveName received, with
                // the first argument in r1.
                ctx.R0 = 33742744u;
                {
                    // adds r1, r6, #0x0
                    uint lhs = ctx.R6;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R1 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl sub_8092D54
                ctx.R14 = 134823601u;
                Funcs.sub_8092D54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823600u)) return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 2, 2, 1, 1));
                // The next two prints read their string pointers from fixed addresses 12 bytes
                // apart. Both use r0 = 4 and r3 = r5, with r1 = 74 for the first and 86 for the
                // second.
                ctx.R0 = 135319296u;
                // ldr r2, [r0, #0x0]
                ctx.R2 = Loads.Word(ctx.R0, 2483065856u);
                // movs r4, #0x0
                ctx.R4 = 0;
                // r4 is set to zero and holds that value for every stack argument stored after
                // this point.
                Memory.Write32(ctx.R13, ctx.R4);
                // movs r0, #0x4
                ctx.R0 = 4;
                // movs r1, #0x4A
                ctx.R1 = 74;
                {
                    // adds r3, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrintFormattedStringOnWindow
                ctx.R14 = 134823619u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823618u)) return;
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(5, 1, 1, 2, 1));
                ctx.R0 = 135319308u;
                // ldr r2, [r0, #0x0]
                ctx.R2 = Loads.Word(ctx.R0, 537141252u);
                Memory.Write32(ctx.R13, ctx.R4);
                // movs r0, #0x4
                ctx.R0 = 4;
                // movs r1, #0x56
                ctx.R1 = 86;
                {
                    // adds r3, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrintFormattedStringOnWindow
                ctx.R14 = 134823635u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823634u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                {
                    // adds r0, r6, #0x0
                    uint lhs = ctx.R6;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl GetMoveType
                ctx.R14 = 134823641u;
                Funcs.GetMoveType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823640u)) return;
                // Shifting left and then right by 24 keeps only the low byte of GetMoveType's
                // result, so 0x1234 becomes 0x34 before it reaches GetUnformattedTypeString.
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(4, 0, 0, 0));
                // lsls r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                {
                    // lsrs r0, #0x18
                    uint res = ctx.R0 >> 24;
                    ctx.N = (((int)res) < 0);
                    ctx.Z = (res == 0);
                    // The value was just shifted left by 24, so its bit 23 is always zero and C
                    // always comes out false here.
                    ctx.C = ((ctx.R0 & (1u << (24 - 1))) != 0);
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl GetUnformattedTypeString
                ctx.R14 = 134823649u;
                Funcs.GetUnformattedTypeString(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823648u)) return;
                // The string pointer returned by GetUnformattedTypeString is printed with r0 = 64
                // and the same r1 = 86 as the print before it.
                Scheduler.Cycles += (0 + CPUTiming.ROMFetch(5, 1, 1, 0));
                // adds r2, r0, #0x0
                ctx.R2 = ctx.R0;
                Memory.Write32(ctx.R13, ctx.R4);
                // movs r0, #0x40
                ctx.R0 = 64;
                // movs r1, #0x56
                ctx.R1 = 86;
                {
                    // adds r3, r5, #0x0
                    uint lhs = ctx.R5;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R3 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl PrintFormattedStringOnWindow
                ctx.R14 = 134823663u;
                Funcs.PrintFormattedStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823662u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0);
                {
                    // adds r0, r6, #0x0
                    uint lhs = ctx.R6;
                    uint rhs = 0u;
                    uint res = (lhs + rhs);
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = res < lhs;
                    ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                    ctx.R0 = res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                // bl GetMoveBasePower
                ctx.R14 = 134823669u;
                Funcs.GetMoveBasePower(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134823668u)) return;
                // GetMoveBasePower's result in r0 is stored as a full word at this fixed address.
                Scheduler.Cycles += (3 + CPUTiming.ROMFetch(1, 1, 2, 2, 2));
                ctx.R1 = 33742384u;
                // str r0, [r1, #0x0]
                Memory.Write32(ctx.R1, ctx.R0);
                // add sp, #0x4
                ctx.R13 = ctx.R13 + 0x4;
                // pop {r4, r5, r6}
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                // Removing the argument slot first leaves r13 pointing at the saved r4, so the
                // three pops line up with the prologue.
                ctx.R5 = Memory.Read32(ctx.R13 + 0x4, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 + 0x8, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
                ctx.R13 += 0xC;
                // pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 3751337880u);
                ctx.R13 += 0x4;
                // bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // An address equal to the entry link address returns straight to the C# caller.
                if ((ctx.R0 & ~1u) != orgIndirAddr)
                {
                    // The window is 134823570 to 134823695 and contains every return address set
                    // in unk_MovePrintData; targets inside it throw instead of jumping.
                    if ((ctx.R0 & ~1u) - 134823570u < 126u)
                    {
                        throw Recomp.JumpError("unk_MovePrintData", 134823678u, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// r0 is the destination record, kept in r3, and r1 is the source record, kept in r4.
            /// Only the destination is written.
            /// </summary>
            public static void CopyAndResetMove(RecompContext ctx)
            {
                uint orgIndirAddr = ctx.R14 & ~1u;
                Scheduler.Cycles += (1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1));
                // HandleEvents
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // push stack
                uint _sp = ctx.R13;
                _sp -= 8;
                Memory.Write32(_sp, ctx.R4);
                Memory.Write32(_sp + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
                ctx.R13 = _sp;
                // push {r4, r14}
                ctx.R3 = ctx.R0;
                // After this point r1 is reused for the source's first byte, so r4 is the only
                // remaining pointer to the source.
                ctx.R4 = ctx.R1;
                // ldrb r1, [r4, #0x0]
                ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
                // movs r0, #0x1
                ctx.R0 = 1;
                // ands r0, r1
                ctx.R0 = ctx.R0 & ctx.R1;
                {
                    // cmp r0, #0x0
                    uint lhs = ctx.R0;
                    // Compare with zero: Z is set exactly when bit 0 of the source's first byte is
                    // clear.
                    uint rhs = 0;
                    uint res = lhs - rhs;
                    ctx.N = ((int)res < 0);
                    ctx.Z = (res == 0);
                    ctx.C = (lhs >= rhs);
                    ctx.V = (((int)((lhs ^ rhs) & (lhs ^ res))) < 0);
                }
                // Bit 0 set: destination byte 0 gets the whole source byte, byte 1 gets 0, bytes
                // 2–3 get the source halfword at offset 2, byte 4 gets byte 0xC of the 36-byte
                // table entry for that halfword, and byte 5 gets source byte 4.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += (6 + CPUTiming.ROMFetch(5, 2, 2, 9, 1));
                    // movs r0, #0x0
                    ctx.R0 = 0;
                    // strb r1, [r3, #0x0]
                    Memory.Write8(ctx.R3, (byte)ctx.R1);
                    // strb r0, [r3, #0x1]
                    Memory.Write8(ctx.R3 + 1, (byte)ctx.R0);
                    // ldrh r0, [r4, #0x2]
                    ctx.R0 = Loads.Halfword(ctx.R4 + 0x2, 2288093281u);
                    // strh r0, [r3, #0x2]
                    Memory.Write16(ctx.R3 + 2, (ushort)ctx.R0);
                    // ldrh r1, [r4, #0x2]
                    ctx.R1 = Loads.Halfword(ctx.R4 + 0x2, 1744988162u);
                    // Same table base pointer as in unk_PrintMoveDescription; for example,
                    // halfword 10 selects the entry at 360, so the byte comes from offset 372.
                    ctx.R0 = 33786984u;
                    // ldr r2, [r0, #0x0]
                    ctx.R2 = Loads.Word(ctx.R0, 406853696u);
                    // lsls r0, r1, #0x3
                    ctx.R0 = ctx.R1 << 3;
                    // adds r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // lsls r0, #0x2
                    ctx.R0 = ctx.R0 << 2;
                    {
                        // adds r0, r2
                        uint lhs = ctx.R0;
                        uint rhs = ctx.R2;
                        uint res = (lhs + rhs);
                        ctx.N = ((int)res < 0);
                        ctx.Z = (res == 0);
                        ctx.C = res < lhs;
                        ctx.V = (((int)((lhs ^ res) & (rhs ^ res))) < 0);
                        ctx.R0 = res;
                    }
                    // ldrb r0, [r0, #0xC]
                    ctx.R0 = Memory.Read8(ctx.R0 + 0xC, 2032171296u);
                    // strb r0, [r3, #0x4]
                    Memory.Write8(ctx.R3 + 4, (byte)ctx.R0);
                    // ldrb r0, [r4, #0x4]
                    ctx.R0 = Memory.Read8(ctx.R4 + 0x4, 3758350339u);
                    // strb r0, [r3, #0x5]
                    Memory.Write8(ctx.R3 + 5, (byte)ctx.R0);
                    // The set-bit path charges its closing fetch here, before both paths meet
                    // again.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                }
                else
                {
                    // With bit 0 clear, r0 is still 0 from the AND, so only destination byte 0 is
                    // zeroed and all other destination bytes keep their values.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0);
                    Scheduler.Cycles += (0 + CPUTiming.ROMFetch(0, 1, 0));
                    // strb r0, [r3, #0x0]
                    Memory.Write8(ctx.R3, (byte)ctx.R0);
                }
                // Both paths join here, and r4 is restored before the saved link register is
                // popped.
                Scheduler.Cycles += (2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1));
                // pop {r4}
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R13 += 0x4;
                // pop {r0}
                ctx.R0 = Memory.Read32(ctx.R13, 3052451312u);
                ctx.R13 += 0x4;
                // bx r0
                Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A popped address equal to the entry link address means the method simply
                // returns.
                if ((ctx.R0 & ~1u) != orgIndirAddr)
                {
                    // Targets from 134823698 to 134823759 fall inside the window that contains
                    // JumpError's address and throw; any other target is dispatched through
                    // IndirectJump.
                    if ((ctx.R0 & ~1u) - 134823698u < 62u)
                    {
                        throw Recomp.JumpError("CopyAndResetMove", 134823758u, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
