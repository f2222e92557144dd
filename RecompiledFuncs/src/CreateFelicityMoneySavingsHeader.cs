/*
 * Three routines that drive a register-and-flag model of a CPU (ctx.R0 to R14, N/Z/C/V) over
 * emulated memory. Two of them draw text windows and the third allocates and fills a storage-state
 * block. Each routine follows the same sequence: it charges fetch cycles to the shared Cycles
 * counter and services pending events, then pushes the callee-saved registers and return address
 * onto the stack held in memory. It then passes arguments in R0 to R3 plus stack slots to other
 * Funcs members, and finally pops the saved values and returns through the popped address.
 */
using LibRecomp;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes a value in R0, kept in R4 for the whole body, and passes it to every call
            /// below, alongside fixed column/row pairs. R8 is zeroed and used as a zero source, so
            /// its caller value is pushed and restored at the end.
            /// </summary>
            public static void CreateFelicityMoneySavingsHeader(RecompContext ctx) {
                // The return address with bit 0 cleared; the epilogue compares the popped address
                // against it to decide between a plain return and an indirect jump.
                uint _savedReturn = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
                // Events are serviced once on entry, after the prologue fetch cost is charged, so
                // a scheduled event can run before any state is changed.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The pushes below go to emulated memory, not C# locals: 16 bytes hold R4, R5, R6
                // and R14 in ascending order, and the epilogue pops them in the same order.
                uint _savedSP = ctx.R13;
                uint frame = _savedSP - 16;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R5);
                Write32(frame + 8, ctx.R6);
                Write32(frame + 12, ctx.R14);
                // Cycles for a multi-register store are charged by subtraction through
                // SequentialSaving, so four words cost less than four separate stores.
                Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;
                // R8 cannot be stored directly alongside the low registers, so it is staged
                // through R6 and pushed as its own word at SP-4.
                ctx.R6 = ctx.R8;
                Write32(ctx.R13 - 4, ctx.R6);
                ctx.R13 -= 4;
                // Eight bytes of outgoing stack-argument space; PrintStringOnWindow and
                // PrintNumOnWindow read their fifth and sixth arguments from [SP] and [SP+4].
                ctx.R13 -= 8;
                // Adding 0 copies R0 into R4 and sets the flags as a side effect: with rhs 0, C
                // and V always end up false.
                ctx.R4 = AddSetFlags(ctx, ctx.R0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The return address handed to the callee is the resume point plus one, e.g.
                // 134310855 here versus the 134310854 checked just after the call.
                ctx.R14 = 134310855;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                // When the runtime is unwinding, execution continues only if TryResumeAt accepts
                // this resume point; otherwise the method returns at once, skipping the epilogue
                // and leaving SP and the pushed registers as they are.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310854)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310861;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310860)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, 0, 1);
                ctx.R2 = 135116580;
                ctx.R0 = 0;
                // R8 now holds 0 and is reused as the zero stack argument for the second string
                // print, which relies on the callee leaving R8 intact.
                ctx.R8 = ctx.R0;
                // Fifth argument at [SP] is 0; the call's first four arguments are column 16, row
                // 4, the constant in R2 and the value from R4.
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 16;
                ctx.R1 = 4;
                ctx.R3 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310879;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310878)) {
                    return;
                }
                Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
                // R6 keeps this constant across the following calls and is used again at the
                // second number print, so it must stay callee-saved.
                ctx.R6 = 33797216;
                ctx.R0 = Word(ctx.R6, 8978569);
                ctx.R1 = 152;
                // 152 << 2 = 608, the byte offset added to the loaded base; the second number uses
                // 153 << 2 = 612, the next word.
                ctx.R1 <<= 2;
                // Only C and V are updated here, so N and Z still reflect the last flag-setting
                // step before this addition.
                ctx.R0 = AddCarryOverflow(ctx, ctx.R0, ctx.R1);
                ctx.R2 = Word(ctx.R0, 2499843328);
                ctx.R5 = 5;
                // R5 = 5 is stored as the fifth argument and is read again for the second number
                // print, so the callee must not alter R5.
                Write32(ctx.R13, ctx.R5);
                Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = 96;
                ctx.R1 = 4;
                // R3 = 5 for this call; the later number print uses 7 with the same [SP] = 5 and
                // [SP+4] = R4.
                ctx.R3 = MoveSetNZ(ctx, 5);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310907;
                Funcs.PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310906)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                ctx.R2 = 135116588;
                // Copies the zero kept in R8 instead of loading 0 again, giving the same [SP] = 0
                // as the first string print.
                ctx.R0 = ctx.R8;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 112;
                ctx.R1 = 4;
                ctx.R3 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310923;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310922)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(6, 0, 2, 2, 2);
                ctx.R0 = Word(ctx.R6, 8978569);
                ctx.R1 = 153;
                ctx.R1 <<= 2;
                ctx.R0 = AddCarryOverflow(ctx, ctx.R0, ctx.R1);
                ctx.R2 = Word(ctx.R0, 2483131393);
                Write32(ctx.R13, ctx.R5);
                Write32(ctx.R13 + 4, ctx.R4);
                ctx.R0 = 200;
                ctx.R1 = 4;
                ctx.R3 = MoveSetNZ(ctx, 7);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310947;
                Funcs.PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310946)) {
                    return;
                }
                // The closing call receives the same R0 value as sub_80073B8 did at the start, so
                // the two calls bracket the printing.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310953;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310952)) {
                    return;
                }
                Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // Releases the 8-byte argument area; the next word is the R8 value pushed in the
                // prologue.
                ctx.R13 += 8;
                ctx.R3 = Read32(ctx.R13, 3161504880);
                ctx.R13 += 4;
                // R8 gets back its caller value by way of R3, mirroring how it was pushed through
                // R6.
                ctx.R8 = ctx.R3;
                uint popBase = ctx.R13;
                ctx.R4 = Read32(popBase, 1191200512);
                ctx.R5 = Read32(popBase + 4, 1191200512);
                ctx.R6 = Read32(popBase + 8, 1191200512);
                Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12;
                // The return address popped into R0 is the R14 value pushed first, so R0 carries
                // no result out of this routine.
                ctx.R0 = Read32(ctx.R13, 3072636708);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped address equal to the saved return needs no work: the method ends and
                // its C# caller continues.
                if ((target & ~1u) != _savedReturn) {
                    // A mismatching target inside the range holding this routine's own resume
                    // addresses cannot be reached from here, so it raises JumpError instead of
                    // jumping.
                    if ((target & ~1u) is >= 134310842 and < 134310976) {
                        throw Recomp.JumpError("CreateFelicityMoneySavingsHeader", 134310962, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                // Flag-setting add. Carry is unsigned overflow, e.g. 0xFFFFFFFF + 1 gives 0 with Z
                // and C set. V is set when both operands share a sign that differs from the
                // result's sign.
                static uint AddSetFlags(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.N = (int)result < 0;
                    c.Z = result == 0u;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                // Add that updates only C and V, leaving N and Z untouched.
                static uint AddCarryOverflow(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                // Move that sets N and Z from the value and keeps C and V.
                static uint MoveSetNZ(RecompContext c, uint value) {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    return value;
                }
            }
            /// <summary>
            /// Same shape as the header routine but with one string and one number. It saves only
            /// R4 and R14 (8 bytes) plus 8 bytes of argument space, so there are 16 bytes of stack
            /// in total.
            /// </summary>
            public static void DrawTeamMoneyBox(RecompContext ctx) {
                uint _savedReturn = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _savedSP = ctx.R13;
                uint frame = _savedSP - 8;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = frame;
                ctx.R13 -= 8;
                ctx.R4 = AddSetFlags(ctx, ctx.R0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310987;
                Funcs.CallPrepareTextbox_8008C54(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310986)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134310993;
                Funcs.sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134310992)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 0, 1);
                ctx.R2 = 135116600;
                ctx.R0 = 0;
                // [SP] = 0 for the string at column 6, row 0.
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 6;
                ctx.R1 = 0;
                ctx.R3 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311009;
                Funcs.PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311008)) {
                    return;
                }
                Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 2, 2);
                ctx.R0 = 33797216;
                ctx.R0 = Word(ctx.R0, 8978569);
                ctx.R1 = 152;
                ctx.R1 <<= 2;
                ctx.R0 = AddCarryOverflow(ctx, ctx.R0, ctx.R1);
                // Loads the word at base + 608, the same offset the header routine uses for its
                // first number.
                ctx.R2 = Word(ctx.R0, 2415955968);
                ctx.R0 = 5;
                Write32(ctx.R13, ctx.R0);
                Write32(ctx.R13 + 4, ctx.R4);
                // The number is drawn at column 42, row 12, with R3 = 5 and [SP] = 5, [SP+4] = R4.
                ctx.R0 = 42;
                ctx.R1 = 12;
                ctx.R3 = MoveSetNZ(ctx, 5);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311037;
                Funcs.PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311036)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311043;
                Funcs.sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311042)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 8;
                // Pops R4 after discarding the 8-byte argument area; the return address is the
                // next word.
                ctx.R4 = Read32(ctx.R13, 1191200512);
                ctx.R13 += 4;
                ctx.R0 = Read32(ctx.R13, 0);
                ctx.R13 += 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != _savedReturn) {
                    if ((target & ~1u) is >= 134310978 and < 134311060) {
                        throw Recomp.JumpError("DrawTeamMoneyBox", 134311048, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                static uint AddSetFlags(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.N = (int)result < 0;
                    c.Z = result == 0u;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                static uint AddCarryOverflow(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                static uint MoveSetNZ(RecompContext c, uint value) {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    return value;
                }
            }
            /// <summary>
            /// Allocates a block, records the R0 argument in it, and fills name and sprite fields.
            /// It then calls UpdateKangaskhanStorageState with 0 and returns 1 in R0. No argument
            /// area is reserved because no call here takes stack arguments.
            /// </summary>
            public static void CreateKangaskhanStorage(RecompContext ctx) {
                uint _savedReturn = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint _savedSP = ctx.R13;
                uint frame = _savedSP - 16;
                Write32(frame, ctx.R4);
                Write32(frame + 4, ctx.R5);
                Write32(frame + 8, ctx.R6);
                Write32(frame + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;
                ctx.R4 = AddSetFlags(ctx, ctx.R0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311069;
                Funcs.ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311068)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // ShowWindows is called with R0 = 0, R1 = 1, R2 = 1.
                ctx.R0 = 0;
                ctx.R1 = 1;
                ctx.R2 = MoveSetNZ(ctx, 1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311079;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311078)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                // R5 holds the address where the allocated block pointer is kept; it survives
                // MemoryAlloc because R5 is callee-saved.
                ctx.R5 = 33796616;
                ctx.R0 = 166;
                // A left shift by one moves bit 31 into C; 166 has bit 31 clear, so C is cleared
                // and R0 becomes 332, the requested size.
                ctx.C = (ctx.R0 & 0x80000000u) != 0u;
                ctx.R0 <<= 1;
                ctx.R1 = MoveSetNZ(ctx, 8);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311091;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311090)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(3, 3, 2, 4, 0);
                // The block pointer from MemoryAlloc is published at the address in R5 before any
                // field is written; later steps read it back from there instead of keeping it in a
                // register.
                Write32(ctx.R5, ctx.R0);
                ctx.R6 = 0;
                // R6 = 0 clears the words at offsets 24, 28 and 32; R6 also stays 0 for the
                // conditional store further down.
                Write32(ctx.R0 + 24, ctx.R6);
                Write32(ctx.R0 + 28, ctx.R6);
                Write32(ctx.R0 + 32, ctx.R6);
                // Offset 0 receives the caller's R0 argument; the branch below tests this field.
                Write32(ctx.R0, ctx.R4);
                ctx.R0 = 33744344;
                ctx.R1 = MoveSetNZ(ctx, 115);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311111;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311110)) {
                    return;
                }
                Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // This buffer address stays in R4 so it can be reused after the call, where the
                // strcpy destination is derived from it.
                ctx.R4 = 33743304;
                ctx.R0 = AddCarryOverflow(ctx, ctx.R4, 0);
                ctx.R1 = MoveSetNZ(ctx, 115);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311121;
                Funcs.CopyYellowMonsterNametoBuffer(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311120)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveSetNZ(ctx, 115);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311127;
                Funcs.GetMonSpecies(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311126)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = ctx.R0;
                // 33743304 - 80 = 33743224 is the strcpy destination; the source in R1 is the
                // result of GetMonSpecies(115).
                ctx.R4 -= 80;
                ctx.R0 = AddSetFlags(ctx, ctx.R4, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311137;
                Funcs.strcpy(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311136)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Reads back the block pointer stored at 33796616, then loads the field at offset
                // 0 (the original argument).
                ctx.R5 = Word(ctx.R5, 671164417);
                ctx.R0 = Word(ctx.R5, 3507081481);
                // Only Z is computed, from argument - 1; for an argument of 1 Z is set, and for
                // any other value it is clear.
                ctx.Z = ctx.R0 - 1u == 0u;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    // Argument 1: offset 232 is set to 0 from R6.
                    ctx.R0 = AddCarryOverflow(ctx, ctx.R5, 232);
                    Write32(ctx.R0, ctx.R6);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(4, 1, 0, 0, 0);
                    // Any other argument: offset 232 gets the address of offset 216 within the
                    // same block.
                    ctx.R1 = ctx.R5 + 232;
                    ctx.R0 = AddCarryOverflow(ctx, ctx.R5, 216);
                    Write32(ctx.R1, ctx.R0);
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = MoveSetNZ(ctx, 115);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311181;
                Funcs.GetDialogueSpriteDataPtr(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311180)) {
                    return;
                }
                Cycles += 6 + CPUTiming.ROMFetch(9, 7, 8, 5, 2);
                // The block pointer is reloaded from 33796616 for each field group, so the result
                // of GetDialogueSpriteDataPtr in R0 is not clobbered.
                ctx.R2 = 33796616;
                ctx.R3 = Word(ctx.R2, 836252120);
                ctx.R1 = ctx.R3 + 216;
                // Offset 216 stores the pointer GetDialogueSpriteDataPtr returned, and offset 220
                // gets the word found 4 bytes past that pointer.
                Write32(ctx.R1, ctx.R0);
                ctx.R1 += 4;
                ctx.R0 = Word(ctx.R0 + 4, 471342104);
                Write32(ctx.R1, ctx.R0);
                ctx.R0 = ctx.R3 + 228;
                ctx.R1 = 0;
                // Bytes at offsets 228, 229 and 230 are cleared one at a time, using the zero left
                // in R1.
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R2, 1879142401) + 229;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R0 = Word(ctx.R2, 1879142401) + 230;
                Write8(ctx.R0, (byte)ctx.R1);
                ctx.R1 = Word(ctx.R2, 853553888);
                ctx.R2 = ctx.R1 + 224;
                ctx.R0 = 2;
                // Halfwords at offset 224 = 2 and offset 226 = 8.
                Write16(ctx.R2, (ushort)ctx.R0);
                ctx.R1 = AddCarryOverflow(ctx, ctx.R1, 226);
                ctx.R0 = 8;
                Write16(ctx.R1, (ushort)ctx.R0);
                ctx.R0 = MoveSetNZ(ctx, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134311239;
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134311238)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R0 = 1 is the return value; the return address is therefore popped into R1 so
                // the value is not overwritten.
                ctx.R0 = MoveSetNZ(ctx, 1);
                uint popBase = ctx.R13;
                ctx.R4 = Read32(popBase, 1191724808);
                ctx.R5 = Read32(popBase + 4, 1191724808);
                ctx.R6 = Read32(popBase + 8, 1191724808);
                Cycles -= CPUTiming.SequentialSaving(popBase, 3);
                ctx.R13 = popBase + 12;
                ctx.R1 = Read32(ctx.R13, 0);
                ctx.R13 += 4;
                uint target = ctx.R1;
                Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != _savedReturn) {
                    // As in the other routines, a mismatching target inside this routine's own
                    // resume-address range raises JumpError, and any other mismatch goes through
                    // IndirectJump.
                    if ((target & ~1u) is >= 134311062 and < 134311252) {
                        throw Recomp.JumpError("CreateKangaskhanStorage", 134311244, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                static uint AddSetFlags(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.N = (int)result < 0;
                    c.Z = result == 0u;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                static uint AddCarryOverflow(RecompContext c, uint lhs, uint rhs) {
                    uint result = lhs + rhs;
                    c.C = result < lhs;
                    c.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    return result;
                }

                static uint MoveSetNZ(RecompContext c, uint value) {
                    c.N = (int)value < 0;
                    c.Z = value == 0u;
                    return value;
                }
            }
        }
    }
}
