/*
 * Two routines that each lay out a grid by emulating a run of ARM Thumb instructions on the shared
 * RecompContext registers, the Memory bus and the Scheduler cycle counter. Each routine saves
 * callee-saved registers and reserves a 7328-byte stack frame. It writes two short ascending lists
 * into that frame and then calls a fixed series of grid routines, passing the grid at sp+8 in R0,
 * two counts in R1 and R2, and further arguments in R3 and in the words at sp+0 and sp+4. After
 * every call an unwinding check can end the routine early. Otherwise it frees the frame, restores
 * registers and returns through the saved link value.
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
            /// Builds a grid with counts 5 and 1. R0 on entry points to a record whose bytes at
            /// offsets 1, 13 and 19 become arguments to later calls. R6 keeps that pointer for the
            /// whole routine. R4 and R5 hold the two list addresses, and R8 holds the constant 1.
            /// </summary>
            public static void GenerateLineFloor(RecompContext ctx)
            {
                // Captured before any call overwrites R14, so it can be compared with the popped
                // return value at the end. Bit 0 is cleared because it only marks Thumb state.
                uint ret = ctx.R14 & ~1u;
                // Charges the entry block's cycles and lets pending scheduler events run before
                // any guest memory is touched.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(12, 13, 11, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Emulates PUSH {R4-R6, LR}: four words go just below sp, in ascending register
                // order. The saving for a sequential burst is then subtracted from the cycle
                // count.
                uint t0 = ctx.R13;
                uint t1 = t0 - 16;
                Memory.Write32(t1 + 0, ctx.R4);
                Memory.Write32(t1 + 4, ctx.R5);
                Memory.Write32(t1 + 8, ctx.R6);
                Memory.Write32(t1 + 12, ctx.R14);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t1, 4);
                ctx.R13 = t0 - 16;
                // Thumb PUSH cannot name R8. R8 is therefore copied into the already-saved R6 and
                // pushed as a separate word. It is popped back into R8 through R3 before the final
                // pop.
                ctx.R6 = ctx.R8;
                uint t3 = ctx.R13;
                uint t4 = t3 - 4;
                Memory.Write32(t4 + 0, ctx.R6);
                ctx.R13 = t3 - 4;
                // 4294959968 is 0xFFFFE360, which is -7328 as a signed 32-bit value. Adding it
                // wraps sp down by 7328 bytes, and the 229 << 5 = 7328 added near the end releases
                // exactly that amount.
                ctx.R4 = 4294959968;
                ctx.R13 = ctx.R13 + ctx.R4;
                // Emulates a flag-setting move of R0 into R6. With a zero addend, C and V always
                // come out false. R6 is used because it survives the calls that follow.
                uint t5 = ctx.R0;
                uint t6 = 0;
                uint t7 = t5 + t6;
                ctx.C = t7 < t5;
                ctx.V = (int)((t5 ^ t7) & (t6 ^ t7)) < 0;
                ctx.R6 = t7;
                // Writes six ascending words, 0, 11, 22, 33, 44 and 56, at sp+7208. That is one
                // more entry than the count 5 later passed in R1. R4 keeps this address for the
                // later R3 arguments.
                ctx.R4 = 7208;
                ctx.R4 = ctx.R4 + ctx.R13;
                ctx.R0 = 0;
                Memory.Write32(ctx.R4 + 0, ctx.R0);
                ctx.R0 = 11;
                Memory.Write32(ctx.R4 + 4, ctx.R0);
                ctx.R0 = 22;
                Memory.Write32(ctx.R4 + 8, ctx.R0);
                ctx.R0 = 33;
                Memory.Write32(ctx.R4 + 12, ctx.R0);
                ctx.R0 = 44;
                Memory.Write32(ctx.R4 + 16, ctx.R0);
                ctx.R0 = 56;
                Memory.Write32(ctx.R4 + 20, ctx.R0);
                // Writes two words, 4 and 15, at sp+7268. That is one more entry than the count 1
                // passed in R2. R5 keeps the address, which is stored at sp+0 before several
                // calls.
                ctx.R5 = 7268;
                ctx.R5 = ctx.R5 + ctx.R13;
                ctx.R0 = 4;
                Memory.Write32(ctx.R5 + 0, ctx.R0);
                ctx.R0 = 15;
                Memory.Write32(ctx.R5 + 4, ctx.R0);
                // R8 = 1 is held across the calls and later stored at sp+4 as a stack argument for
                // CreateGridCellConnections.
                ctx.R0 = 1;
                ctx.R8 = ctx.R0;
                // The same argument shape is used for every call: R0 = sp+8 (the grid, just past
                // the two outgoing stack-argument words), R1 = 5 and R2 = 1. R2 is set by a
                // flag-setting move, so N and Z reflect the value 1.
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t11 = 1;
                ctx.N = (int)t11 < 0;
                ctx.Z = t11 == 0;
                ctx.R2 = t11;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address carries bit 0 to mark Thumb code. The resume check below uses
                // the same address with that bit cleared.
                ctx.R14 = 0x0804C0EB;
                Funcs.InitDungeonGrid(ctx);
                // If the callee left the runtime unwinding and it cannot resume at the instruction
                // after this call, the routine returns at once. It then skips every later step,
                // including the stack release and the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C0EA)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R3 = 1;
                // R3 is the byte at offset 1 of the record, sign-extended, so a stored 0xFF
                // arrives as 0xFFFFFFFF (-1).
                ctx.R3 = (uint)(sbyte)Memory.Read8(ctx.R6 + ctx.R3, 0x21052105);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t12 = 1;
                ctx.N = (int)t12 < 0;
                ctx.Z = t12 == 0;
                ctx.R2 = t12;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C0F9;
                Funcs.AssignRooms(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C0F8)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 2, 0);
                // The fifth argument (sp+0) is the two-word list and the sixth (sp+4) is the
                // unsigned byte at offset 13 of the record. R3 is the six-word list, passed
                // through a flag-setting move.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R0 = Memory.Read8(ctx.R6 + 13, 0xA802A802);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                ctx.R2 = 1;
                uint t13 = ctx.R4;
                uint t14 = 0;
                uint t15 = t13 + t14;
                ctx.N = (int)t15 < 0;
                ctx.Z = t15 == 0;
                ctx.C = t15 < t13;
                ctx.V = (int)((t13 ^ t15) & (t14 ^ t15)) < 0;
                ctx.R3 = t15;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C10B;
                Funcs.CreateRoomsAndAnchors(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C10A)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                ctx.R2 = 1;
                // Here R3 is the record pointer itself. No stack words are written before this
                // call.
                uint t16 = ctx.R6;
                uint t17 = 0;
                uint t18 = t16 + t17;
                ctx.N = (int)t18 < 0;
                ctx.Z = t18 == 0;
                ctx.C = t18 < t16;
                ctx.V = (int)((t16 ^ t18) & (t17 ^ t18)) < 0;
                ctx.R3 = t18;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C117;
                Funcs.AssignRandomGridCellConnections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C116)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                // sp+0 again gets the two-word list, and sp+4 now gets the 1 held in R8 instead of
                // the record byte.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R1 = ctx.R8;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                ctx.R2 = 1;
                uint t19 = ctx.R4;
                uint t20 = 0;
                uint t21 = t19 + t20;
                ctx.N = (int)t21 < 0;
                ctx.Z = t21 == 0;
                ctx.C = t21 < t19;
                ctx.V = (int)((t19 ^ t21) & (t20 ^ t21)) < 0;
                ctx.R3 = t21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C129;
                Funcs.CreateGridCellConnections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C128)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Only sp+0 is rewritten before this call. R3 is again the six-word list.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                ctx.R2 = 1;
                uint t22 = ctx.R4;
                uint t23 = 0;
                uint t24 = t22 + t23;
                ctx.N = (int)t24 < 0;
                ctx.Z = t24 == 0;
                ctx.C = t24 < t22;
                ctx.V = (int)((t22 ^ t24) & (t23 ^ t24)) < 0;
                ctx.R3 = t24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C137;
                Funcs.EnsureConnectedGrid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C136)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R3 is a sign-extended halfword read from a fixed RAM address. The next call
                // reads the halfword two bytes further on in the same way.
                ctx.R0 = 0x0202F1B0;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x21052105);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t25 = 1;
                ctx.N = (int)t25 < 0;
                ctx.Z = t25 == 0;
                ctx.R2 = t25;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C147;
                Funcs.GenerateKecleonShop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C146)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R0 = 0x0202F1B2;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x21052105);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t26 = 1;
                ctx.N = (int)t26 < 0;
                ctx.Z = t26 == 0;
                ctx.R2 = t26;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C157;
                Funcs.GenerateMonsterHouse(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C156)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                // R3 is the unsigned byte at offset 19 of the record.
                ctx.R3 = Memory.Read8(ctx.R6 + 19, 0x21052105);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t27 = 1;
                ctx.N = (int)t27 < 0;
                ctx.Z = t27 == 0;
                ctx.R2 = t27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C163;
                Funcs.GenerateExtraHallways(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C162)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 5;
                uint t28 = 1;
                ctx.N = (int)t28 < 0;
                ctx.Z = t28 == 0;
                ctx.R2 = t28;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C16D;
                Funcs.GenerateRoomImperfections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C16C)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // 229 << 5 = 7328 frees the whole frame. The LSL's carry is bit 27 of 229, which
                // is 0.
                ctx.R3 = 229;
                uint t29 = ctx.R3 << 5;
                ctx.N = (int)t29 < 0;
                ctx.Z = t29 == 0;
                ctx.C = (ctx.R3 & 0x08000000) != 0;
                ctx.R3 = t29;
                ctx.R13 = ctx.R13 + ctx.R3;
                uint t30 = ctx.R13;
                uint t31 = t30;
                // Pops the word saved from R8 at entry and moves it back into R8, undoing the
                // pushes in reverse order.
                ctx.R3 = Memory.Read32(t31 + 0, 0xBC70BC70);
                ctx.R13 = t30 + 4;
                ctx.R8 = ctx.R3;
                uint t32 = ctx.R13;
                uint t33 = t32;
                // Emulates POP {R4-R6}, restoring the values the caller had before entry.
                ctx.R4 = Memory.Read32(t33 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(t33 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(t33 + 8, 0x47004700);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t33, 3);
                ctx.R13 = t32 + 12;
                uint t34 = ctx.R13;
                uint t35 = t34;
                // Pops the saved link value into R0 and emulates BX R0. The jump cost depends on
                // whether bit 0 selects Thumb state.
                ctx.R0 = Memory.Read32(t35 + 0, 0xE360E360);
                ctx.R13 = t34 + 4;
                uint t36 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t36, (t36 & 1) != 0);
                // A target equal to the entry value of R14 is the normal case, and the C# method
                // simply returns. A target inside this routine's own 230-byte code range raises a
                // jump error; the unsigned subtraction makes lower addresses wrap high and fail
                // that test. Any other target goes through IndirectJump.
                if ((t36 & ~1u) != ret) {
                    if ((t36 & ~1u) - 0x0804C0AA < 230) {
                        throw Recomp.JumpError("GenerateLineFloor", 0x0804C17A, t36);
                    } else {
                        Recomp.IndirectJump(ctx, t36);
                    }
                }
            }

            /// <summary>
            /// Builds a grid with counts 3 and 3, keeping the incoming R0 record pointer in R10.
            /// Grid cells are 32 bytes apart and each outer index step is 480 bytes. Before the
            /// room call it sets byte 10 of all nine cells and byte 8 of the four corner cells.
            /// After it, it sets paired bytes at offsets 19 to 22 linking the middle cell to its
            /// four neighbours. Unlike the other routine, this one passes the count held in R7 as
            /// R2 through flag-setting moves.
            /// </summary>
            public static void GenerateCrossFloor(RecompContext ctx)
            {
                // Captured before calls overwrite R14, and bit 0 is cleared so it can be compared
                // with the final return target.
                uint ret = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(15, 12, 10, 3, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Emulates PUSH {R4-R7, LR}: five words, 20 bytes, below sp.
                uint t0 = ctx.R13;
                uint t1 = t0 - 20;
                Memory.Write32(t1 + 0, ctx.R4);
                Memory.Write32(t1 + 4, ctx.R5);
                Memory.Write32(t1 + 8, ctx.R6);
                Memory.Write32(t1 + 12, ctx.R7);
                Memory.Write32(t1 + 16, ctx.R14);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t1, 5);
                ctx.R13 = t0 - 20;
                // R8, R9 and R10 are copied through R5 to R7 and pushed as three words. Thumb PUSH
                // cannot take high registers directly, and these three are used below as
                // call-surviving storage.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                uint t3 = ctx.R13;
                uint t4 = t3 - 12;
                Memory.Write32(t4 + 0, ctx.R5);
                Memory.Write32(t4 + 4, ctx.R6);
                Memory.Write32(t4 + 8, ctx.R7);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t4, 3);
                ctx.R13 = t3 - 12;
                // The same -7328 adjustment as a wrapped unsigned add, reserving the frame that
                // 229 << 5 releases at the end.
                ctx.R4 = 4294959968;
                ctx.R13 = ctx.R13 + ctx.R4;
                // R10 holds the record pointer, whose bytes at offsets 13 and 19 are read later.
                ctx.R10 = ctx.R0;
                // Writes four words, 11, 22, 33 and 44, at sp+7208: one more entry than the count
                // 3. The 11 left in R2 is reused for the second list.
                ctx.R1 = 7208;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R2 = 11;
                Memory.Write32(ctx.R1 + 0, ctx.R2);
                ctx.R0 = 22;
                Memory.Write32(ctx.R1 + 4, ctx.R0);
                ctx.R0 = 33;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 44;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                // Writes four words, 2, 11, 20 and 30, at sp+7268. The 11 comes from R2.
                ctx.R1 = 7268;
                ctx.R1 = ctx.R1 + ctx.R13;
                ctx.R0 = 2;
                Memory.Write32(ctx.R1 + 0, ctx.R0);
                Memory.Write32(ctx.R1 + 4, ctx.R2);
                ctx.R0 = 20;
                Memory.Write32(ctx.R1 + 8, ctx.R0);
                ctx.R0 = 30;
                Memory.Write32(ctx.R1 + 12, ctx.R0);
                // R8 = 3 and R7 = 3 are the two counts, kept in call-surviving registers for every
                // later call and for the marking loop.
                ctx.R0 = 3;
                ctx.R8 = ctx.R0;
                ctx.R7 = 3;
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = 3;
                uint t10 = 3;
                ctx.N = (int)t10 < 0;
                ctx.Z = t10 == 0;
                ctx.R2 = t10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C1D7;
                Funcs.InitDungeonGrid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C1D6)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                // R1 starts the outer index at 0. R5 (sp+80) and R9 (sp+62) are cell-byte
                // addresses used after the loop. R12 takes the byte at offset 13 of the record for
                // the later sp+4 argument.
                ctx.R1 = 0;
                ctx.R5 = ctx.R13 + 80;
                ctx.R0 = 62;
                ctx.R0 = ctx.R0 + ctx.R13;
                ctx.R9 = ctx.R0;
                ctx.R0 = ctx.R10;
                ctx.R0 = Memory.Read8(ctx.R0 + 13, 0x1C4B1C4B);
                ctx.R12 = ctx.R0;
                // Outer loop over index R1, emulating a do-while. The body runs before the exit
                // test, so it runs once even if R8 were not positive; with R8 = 3 it covers
                // indices 0, 1 and 2.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R3 = ctx.R1 + 1;
                    uint t11 = ctx.R7;
                    ctx.Z = t11 == 0;
                    // When R7 is zero the inner loop is skipped. Because that loop decrements
                    // before testing, entering it with zero would wrap the counter and repeat
                    // about 2^32 times.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        // Computes the first cell of row R1 as sp + 8 + (R1*16 - R1)*32 = R1*480.
                        // For example, R1 = 2 gives sp+968.
                        ctx.R0 = ctx.R1 << 4;
                        ctx.R0 = ctx.R0 - ctx.R1;
                        ctx.R2 = 1;
                        ctx.R0 = ctx.R0 << 5;
                        ctx.R0 = ctx.R0 + ctx.R13;
                        ctx.R0 = ctx.R0 + 8;
                        ctx.R1 = ctx.R7;
                        // Writes 1 to byte 10 of R7 consecutive cells, stepping 32 bytes at a time
                        // and stopping when the countdown reaches zero.
                        while (true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                            Memory.Write8(ctx.R0 + 10, (byte)ctx.R2);
                            ctx.R0 = ctx.R0 + 32;
                            ctx.R1 = ctx.R1 - 1;
                            uint t14 = ctx.R1;
                            ctx.Z = t14 == 0;
                            if (ctx.Z) { break; }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = ctx.R3;
                    uint t16 = ctx.R1;
                    uint t17 = ctx.R8;
                    uint t18 = t16 - t17;
                    ctx.N = (int)t18 < 0;
                    ctx.V = (int)((t16 ^ t17) & (t16 ^ t18)) < 0;
                    // Leaves once R1+1 is at least R8, using a signed comparison: N equal to V
                    // means not less.
                    if (ctx.N == ctx.V) { break; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Sets byte 8 to 1 in the four corner cells. sp+8 is cell (0,0); sp+976 = 8+960+8
                // is (2,0); sp+80 = 8+64+8 is (0,2); 0x82 << 3 = 1040 = 8+960+64+8 is (2,2).
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 7, 6, 2, 1);
                ctx.R0 = ctx.R13 + 8;
                ctx.R4 = 1;
                Memory.Write8(ctx.R0 + 8, (byte)ctx.R4);
                ctx.R0 = ctx.R13 + 976;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                Memory.Write8(ctx.R5 + 0, (byte)ctx.R4);
                ctx.R0 = 0x82;
                ctx.R0 = ctx.R0 << 3;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R6 = 7208;
                ctx.R6 = ctx.R6 + ctx.R13;
                ctx.R5 = 7268;
                ctx.R5 = ctx.R5 + ctx.R13;
                // The fifth argument is the second list and the sixth is the record byte saved in
                // R12. R3 is the first list and R1/R2 are the counts.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R1 = ctx.R12;
                Memory.Write32(ctx.R13 + 4, ctx.R1);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R7;
                uint t19 = ctx.R6;
                uint t20 = 0;
                uint t21 = t19 + t20;
                ctx.N = (int)t21 < 0;
                ctx.Z = t21 == 0;
                ctx.C = t21 < t19;
                ctx.V = (int)((t19 ^ t21) & (t20 ^ t21)) < 0;
                ctx.R3 = t21;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C239;
                Funcs.CreateRoomsAndAnchors(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C238)) { return; }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(11, 13, 8, 7, 0);
                // Marks pairs between neighbours along the outer index. sp+62 = 8+32+22 is byte 22
                // of (0,1); sp+541 and sp+542 are bytes 21 and 22 of (1,1); sp+1021 = 8+960+32+21
                // is byte 21 of (2,1). The lower cell of each pair gets byte 22 and the higher
                // cell gets byte 21.
                ctx.R0 = ctx.R9;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = 541;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = 542;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = 1021;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                // Marks pairs along the inner index. sp+508 = 8+480+20 is byte 20 of (1,0); sp+539
                // and sp+540 are bytes 19 and 20 of (1,1); sp+571 = 8+480+64+19 is byte 19 of
                // (1,2).
                ctx.R0 = ctx.R13 + 508;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = 539;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = ctx.R13 + 540;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                ctx.R0 = 571;
                ctx.R0 = ctx.R0 + ctx.R13;
                Memory.Write8(ctx.R0 + 0, (byte)ctx.R4);
                // The sixth argument is now the constant 1 from R4 rather than the record byte.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                Memory.Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R7;
                uint t22 = ctx.R6;
                uint t23 = 0;
                uint t24 = t22 + t23;
                ctx.N = (int)t24 < 0;
                ctx.Z = t24 == 0;
                ctx.C = t24 < t22;
                ctx.V = (int)((t22 ^ t24) & (t23 ^ t24)) < 0;
                ctx.R3 = t24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C273;
                Funcs.CreateGridCellConnections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C272)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // Only sp+0 is rewritten, and R3 is again the first list.
                Memory.Write32(ctx.R13 + 0, ctx.R5);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                ctx.R2 = ctx.R7;
                uint t25 = ctx.R6;
                uint t26 = 0;
                uint t27 = t25 + t26;
                ctx.N = (int)t27 < 0;
                ctx.Z = t27 == 0;
                ctx.C = t27 < t25;
                ctx.V = (int)((t25 ^ t27) & (t26 ^ t27)) < 0;
                ctx.R3 = t27;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C281;
                Funcs.EnsureConnectedGrid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C280)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                // R3 is the sign-extended halfword at a fixed RAM address. The following call
                // reads the next halfword two bytes on.
                ctx.R0 = 0x0202F1B0;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x46414641);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                uint t28 = ctx.R7;
                uint t29 = 0;
                uint t30 = t28 + t29;
                ctx.N = (int)t30 < 0;
                ctx.Z = t30 == 0;
                ctx.C = t30 < t28;
                ctx.V = (int)((t28 ^ t30) & (t29 ^ t30)) < 0;
                ctx.R2 = t30;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C291;
                Funcs.GenerateKecleonShop(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C290)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
                ctx.R0 = 0x0202F1B2;
                ctx.R1 = 0;
                ctx.R3 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x46414641);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                uint t31 = ctx.R7;
                uint t32 = 0;
                uint t33 = t31 + t32;
                ctx.N = (int)t33 < 0;
                ctx.Z = t33 == 0;
                ctx.C = t33 < t31;
                ctx.V = (int)((t31 ^ t33) & (t32 ^ t33)) < 0;
                ctx.R2 = t33;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C2A1;
                Funcs.GenerateMonsterHouse(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C2A0)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                ctx.R0 = ctx.R10;
                // R3 is the unsigned byte at offset 19 of the record held in R10.
                ctx.R3 = Memory.Read8(ctx.R0 + 19, 0x46414641);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                uint t34 = ctx.R7;
                uint t35 = 0;
                uint t36 = t34 + t35;
                ctx.N = (int)t36 < 0;
                ctx.Z = t36 == 0;
                ctx.C = t36 < t34;
                ctx.V = (int)((t34 ^ t36) & (t35 ^ t36)) < 0;
                ctx.R2 = t36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C2AF;
                Funcs.GenerateExtraHallways(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C2AE)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 8;
                ctx.R1 = ctx.R8;
                uint t37 = ctx.R7;
                uint t38 = 0;
                uint t39 = t37 + t38;
                ctx.N = (int)t39 < 0;
                ctx.Z = t39 == 0;
                ctx.C = t39 < t37;
                ctx.V = (int)((t37 ^ t39) & (t38 ^ t39)) < 0;
                ctx.R2 = t39;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0804C2B9;
                Funcs.GenerateRoomImperfections(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0804C2B8)) { return; }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 0, 2, 1, 2);
                // 229 << 5 = 7328 releases the frame reserved at entry.
                ctx.R3 = 229;
                uint t40 = ctx.R3 << 5;
                ctx.N = (int)t40 < 0;
                ctx.Z = t40 == 0;
                ctx.C = (ctx.R3 & 0x08000000) != 0;
                ctx.R3 = t40;
                ctx.R13 = ctx.R13 + ctx.R3;
                uint t41 = ctx.R13;
                uint t42 = t41;
                // Pops three words into R3 to R5 and moves them into R8 to R10, matching the order
                // they were pushed.
                ctx.R3 = Memory.Read32(t42 + 0, 0x46A146A1);
                ctx.R4 = Memory.Read32(t42 + 4, 0x46A146A1);
                ctx.R5 = Memory.Read32(t42 + 8, 0x46A146A1);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t42, 3);
                ctx.R13 = t41 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint t43 = ctx.R13;
                uint t44 = t43;
                // Emulates POP {R4-R7}.
                ctx.R4 = Memory.Read32(t44 + 0, 0x47004700);
                ctx.R5 = Memory.Read32(t44 + 4, 0x47004700);
                ctx.R6 = Memory.Read32(t44 + 8, 0x47004700);
                ctx.R7 = Memory.Read32(t44 + 12, 0x47004700);
                Scheduler.Cycles += -CPUTiming.SequentialSaving(t44, 4);
                ctx.R13 = t43 + 16;
                uint t45 = ctx.R13;
                uint t46 = t45;
                // Pops the saved link value into R0, then emulates BX R0 and charges its jump
                // cost.
                ctx.R0 = Memory.Read32(t46 + 0, 0xE360E360);
                ctx.R13 = t45 + 4;
                uint t47 = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(t47, (t47 & 1) != 0);
                // The normal return path is when the target matches the entry value of R14. A
                // target inside this routine's 354-byte range raises a jump error, and any other
                // target goes through IndirectJump.
                if ((t47 & ~1u) != ret) {
                    if ((t47 & ~1u) - 0x0804C192 < 354) {
                        throw Recomp.JumpError("GenerateCrossFloor", 0x0804C2CA, t47);
                    } else {
                        Recomp.IndirectJump(ctx, t47);
                    }
                }
            }
        }
    }
}
