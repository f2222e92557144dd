/*
 * Each method steps an emulated Thumb CPU through one routine by updating the registers, flags,
 * stack and memory in a shared RecompContext. Every method charges cycles to the shared Cycles
 * counter and runs pending events once Cycles reaches NextEvent. All four methods reach one
 * structure through a pointer word at 0x203b2e8. sub_802C6DC sets bytes at 0xA4–0xA7 and two
 * halfwords in a 24-byte entry picked by the word at 0x3C. CountAcceptedJobs fills a byte list at
 * offset 0 that DrawJobListMenu indexes when it draws one line per entry. HasNoAcceptedJobs tests
 * the same eight slots and returns a flag.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Copies two halfwords of the structure into bytes, sets two more bytes to constants, then
        /// writes two heights into the entry picked by the word at offset 0x3C. Its final step
        /// calls ShowWindows with a pointer 0x44 bytes into the structure.
        /// </summary>
        public static void sub_802C6DC(RecompContext ctx) {
            // The entry link register without its Thumb bit; the closing BX compares its target
            // against this value to tell a normal return from any other jump.
            uint return_address = ctx.R14 & ~1u;
            // Entry cost is charged before the event check, so events due during the prologue run
            // before any state is touched.
            Cycles += 9 + ROMFetch(5, 6, 6, 8, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // Pushes R4 and then the link register, so R4 ends up at the lower address; the
                // POPs at the end read them back in the same order. SequentialSaving takes cycles
                // off because the second store is sequential.
                uint value = ctx.R14;
                uint address = ctx.R13 - 8u;
                Write32(address, ctx.R4); Write32(address + 4u, value);
                Cycles -= SequentialSaving(address, 2);
                ctx.R13 = ctx.R13 - 8u;
            }
            /* LDR R4, =0x203b2e8 */
            ctx.R4 = 0x203b2e8u;
            /* LDR R0, [R4] */
            ctx.R0 = Loads.Word(ctx.R4, 0x30a430a4u);
            /* LDRH R1, [R0, 0x28] */
            ctx.R1 = Loads.Halfword(ctx.R0 + 40u, 0x22002200u);
            /* ADD R0, #0xa4 */
            ctx.R0 = ctx.R0 + 164u;
            /* MOVS R2, 0 */
            ctx.R2 = 0u;
            /* STRB R1, [R0] */
            Write8(ctx.R0, (byte)(ctx.R1));
            /* LDR R0, [R4] */
            ctx.R0 = Loads.Word(ctx.R4, 0x30a530a5u);
            /* LDRH R1, [R0, 0x26] */
            ctx.R1 = Loads.Halfword(ctx.R0 + 38u, 0x70017001u);
            /* ADD R0, #0xa5 */
            ctx.R0 = ctx.R0 + 165u;
            /* STRB R1, [R0] */
            Write8(ctx.R0, (byte)(ctx.R1));
            /* LDR R0, [R4] */
            ctx.R0 = Loads.Word(ctx.R4, 0x210c210cu);
            /* ADD R0, #0xa6 */
            ctx.R0 = ctx.R0 + 166u;
            /* MOVS R1, 0xc */
            ctx.R1 = 12u;
            /* STRB R1, [R0] */
            Write8(ctx.R0, (byte)(ctx.R1));
            /* LDR R0, [R4] */
            ctx.R0 = Loads.Word(ctx.R4, 0x70027002u);
            /* ADDS R0, #0xa7 */
            {
                // ADDS updates only C and V at this point; N and Z are left as they were until the
                // MOVS steps below set them.
                uint left = ctx.R0;
                uint right = 167u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R0 = result;
            }
            /* STRB R2, [R0] */
            Write8(ctx.R0, (byte)(ctx.R2));
            /* LDR R0, [R4] */
            ctx.R0 = Loads.Word(ctx.R4, 0x5e405e40u);
            /* MOVS R1, 0x22 */
            ctx.R1 = 34u;
            /* LDSH R0, [R0, R1] */
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xf7dcf7dcu);
            /* MOVS R1, 0x18 */
            ctx.N = false;
            // MOVS with a nonzero immediate clears N and Z, and C and V keep their values.
            ctx.Z = false;
            ctx.R1 = 24u;
            /* BL CalcTwoLinesEntriesTotalHeight */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The link value carries the Thumb bit, so it is one more than the resume address
            // passed to TryResumeAt below.
            ctx.R14 = 0x802c70du;
            Funcs.CalcTwoLinesEntriesTotalHeight(ctx);
            // If the callee leaves an unwind in progress, execution continues here only when
            // TryResumeAt accepts the next address; otherwise this method returns at once and the
            // unwind passes up to its caller.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c70cu)) {
                return;
            }
            /* ADD R0, 0x2 */
            Cycles += 3 + ROMFetch(13, 2, 4, 2, 1);
            // The height result plus 2 is shifted into the top half. The arithmetic shift below
            // sign-extends it into R3, and the logical shift gives the unsigned 16 bits for the
            // first store.
            ctx.R0 = ctx.R0 + 2u;
            /* LSL R0, R0, 16 */
            ctx.R0 = ctx.R0 << 16;
            /* LDR R2, [R4] */
            ctx.R2 = Loads.Word(ctx.R4, 0x590059u);
            /* LDR R3, [R2, 0x3c] */
            ctx.R3 = Loads.Word(ctx.R2 + 60u, 0x18c918c9u);
            /* LSL R1, R3, 1 */
            ctx.R1 = ctx.R3 << 1;
            /* ADD R1, R3 */
            ctx.R1 = ctx.R1 + ctx.R3;
            /* LSL R1, R1, 3 */
            ctx.R1 = ctx.R1 << 3;
            /* ADD R1, R2, R1 */
            ctx.R1 = ctx.R2 + ctx.R1;
            /* ADD R1, 0x52 */
            ctx.R1 = ctx.R1 + 82u;
            /* ASR R3, R0, 16 */
            ctx.R3 = (uint)((int)(ctx.R0) >> 16);
            /* LSR R0, R0, 16 */
            ctx.R0 = ctx.R0 >> 16;
            /* STRH R0, [R1] */
            Write16(ctx.R1, (ushort)(ctx.R0));
            /* LDR R1, [R2, 0x3c] */
            ctx.R1 = Loads.Word(ctx.R2 + 60u, 0x18401840u);
            /* LSL R0, R1, 1 */
            ctx.R0 = ctx.R1 << 1;
            /* ADD R0, R1 */
            ctx.R0 = ctx.R0 + ctx.R1;
            /* LSL R0, R0, 3 */
            ctx.R0 = ctx.R0 << 3;
            /* ADD R2, R0 */
            ctx.R2 = ctx.R2 + ctx.R0;
            /* ADD R3, 0x2 */
            ctx.R3 = ctx.R3 + 2u;
            /* ADDS R2, 0x54 */
            {
                // The entry address is ptr + index*24, built as ((index<<1)+index)<<3. For
                // example, index 1 with result 30 stores 32 at ptr+0x6A and 34 at ptr+0x6C. The
                // second value is the sign-extended copy plus 2, cut to 16 bits on the store.
                uint left = ctx.R2;
                uint right = 84u;
                uint result = left + right;
                ctx.N = ((int)(result) < 0);
                ctx.Z = (result == 0u);
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R2 = result;
            }
            /* STRH R3, [R2] */
            Write16(ctx.R2, (ushort)(ctx.R3));
            /* BL ResetUnusedInputStruct */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The argument registers are not reloaded before this call, so ResetUnusedInputStruct
            // receives whatever R0–R3 hold after the stores above.
            ctx.R14 = 0x802c737u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c736u)) {
                return;
            }
            /* LDR R0, [R4] */
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 0x21012101u);
            /* ADD R0, #0x44 */
            {
                // R0 becomes the structure pointer plus 0x44 and is the first argument to
                // ShowWindows; R1 and R2 are both 1.
                uint left = ctx.R0;
                uint right = 68u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R0 = result;
            }
            /* MOVS R1, 0x1 */
            ctx.R1 = 1u;
            /* MOVS R2, 0x1 */
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 1u;
            /* BL ShowWindows */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802c743u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c742u)) {
                return;
            }
            /* POP R4 */
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // R4 is restored before the return address is read, which matches the push order
                // in the prologue.
                uint address = ctx.R13;
                ctx.R4 = Read32(address, 0x47004700u); address += 4u;
                ctx.R13 = address;
            }
            /* POP R0 */
            {
                uint address = ctx.R13;
                ctx.R0 = Read32(address, 0u); address += 4u;
                ctx.R13 = address;
            }
            /* BX R0 */
            {
                // A target equal to the entry return address just returns. A target inside this
                // routine's own address range throws JumpError, and any other target goes to
                // IndirectJump.
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) >= 0x802c6deu && (target & ~1u) <= 0x802c74fu) {
                        throw Recomp.JumpError(nameof(sub_802C6DC), 0x802c748u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            return;
        }

        /// <summary>
        /// Prepares and clears the window whose word sits at offset 0x3C and prints a string and a
        /// number into it. It then draws one entry per list element, reading slot numbers from the
        /// byte list that CountAcceptedJobs fills, and finally calls sub_80073E0 on the same window
        /// word.
        /// </summary>
        public static void DrawJobListMenu(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(1, 2, 3, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint value = ctx.R14;
                uint address = ctx.R13 - 16u;
                // Saves R4–R6 and the link register, then reserves 96 bytes below them. The word
                // at SP+0 and SP+4 holds stack arguments, and the block from SP+8 is a local
                // record.
                Write32(address, ctx.R4); Write32(address + 4u, ctx.R5); Write32(address + 8u, ctx.R6); Write32(address + 12u, value);
                Cycles -= SequentialSaving(address, 4);
                ctx.R13 = ctx.R13 - 16u;
            }
            /* SUB SP, SP#0x60 */
            ctx.R13 = ctx.R13 - 96u;
            /* LDR R6, =0x203b2e8 */
            ctx.R6 = 0x203b2e8u;
            /* LDR R0, [R6] */
            ctx.R0 = Loads.Word(ctx.R6, 0xf7dcf7dcu);
            /* LDR R0, [R0, 0x3c] */
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 0xfa7bfa7bu);
            /* BL CallPrepareTextbox_8008C54 */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Both setup calls get only the word at offset 0x3C of the structure in R0. R6 keeps
            // the address 0x203b2e8 through the whole method, so the pointer is read fresh before
            // each use.
            ctx.R14 = 0x802c75fu;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c75eu)) {
                return;
            }
            /* LDR R0, [R6] */
            Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R6, 0xf7daf7dau);
            /* LDR R0, [R0, 0x3c] */
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 0xfe29fe29u);
            /* BL sub_80073B8 */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802c767u;
            Funcs.sub_80073B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c766u)) {
                return;
            }
            /* LDR R0, [R6] */
            Cycles += 4 + ROMFetch(6, 2, 4, 1, 3);
            // The signed halfword at 0x26 times 8 gives a base column. For example, a value of 1
            // gives R4 = 8 and R5 = 18 as the string's first argument, and a zero stack word is
            // passed as the fifth argument.
            ctx.R0 = Loads.Word(ctx.R6, 0x5e445e44u);
            /* MOVS R1, 0x26 */
            ctx.R1 = 38u;
            /* LDSH R4, [R0, R1] */
            ctx.R4 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0x1c251c25u);
            /* LSL R4, R4, 3 */
            ctx.R4 = ctx.R4 << 3;
            /* MOV R5, R4 */
            ctx.R5 = ctx.R4;
            /* ADD R5, 0xa */
            ctx.R5 = ctx.R5 + 10u;
            /* LDR R2, =0x80dfd14 */
            ctx.R2 = 0x80dfd14u;
            /* LDR R3, [R0, 0x3c] */
            ctx.R3 = Loads.Word(ctx.R0 + 60u, 0x90009000u);
            /* MOVS R0, 0x0 */
            ctx.R0 = 0u;
            /* STR R0, [SP, 0x0] */
            Write32(ctx.R13, ctx.R0);
            /* ADD R0, R5, 0x0 */
            {
                uint left = ctx.R5;
                uint right = 0u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R0 = result;
            }
            /* MOVS R1, 0x0 */
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            /* BL PrintStringOnWindow */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802c783u;
            Funcs.PrintStringOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c782u)) {
                return;
            }
            /* ADD R4, 0x4 */
            Cycles += 4 + ROMFetch(9, 1, 4, 2, 3);
            // The number's first argument is 8*h26 + 4 + 8*(byte at 0xA6). sub_802C6DC sets that
            // byte to 12, so with h26 = 1 it is 12 + 96 = 108. The printed value in R2 is h26 + 1;
            // the stack words are 7 and the window word.
            ctx.R4 = ctx.R4 + 4u;
            /* LDR R1, [R6] */
            ctx.R1 = Loads.Word(ctx.R6, 0x30a630a6u);
            /* ADD R0, R1, 0x0 */
            ctx.R0 = ctx.R1;
            /* ADD R0, 0xa6 */
            ctx.R0 = ctx.R0 + 166u;
            /* LDRB R0, [R0] */
            ctx.R0 = Read8(ctx.R0, 0x18251825u);
            /* LSL R0, R0, 3 */
            ctx.R0 = ctx.R0 << 3;
            /* ADD R5, R4, R0 */
            ctx.R5 = ctx.R4 + ctx.R0;
            /* MOVS R3, 0x26 */
            ctx.R3 = 38u;
            /* LDSH R2, [R1, R3] */
            ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x20072007u);
            /* ADD R2, 0x1 */
            ctx.R2 = ctx.R2 + 1u;
            /* MOVS R0, 0x7 */
            ctx.R0 = 7u;
            /* STR R0, [SP, 0x0] */
            Write32(ctx.R13, ctx.R0);
            /* LDR R0, [R1, 0x3c] */
            ctx.R0 = Loads.Word(ctx.R1 + 60u, 0x1c281c28u);
            /* STR R0, [SP, 0x4] */
            Write32(ctx.R13 + 4u, ctx.R0);
            /* ADD R0, R5, 0x0 */
            {
                uint left = ctx.R5;
                uint right = 0u;
                uint result = left + right;
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R0 = result;
            }
            /* MOVS R1, 0x0 */
            ctx.R1 = 0u;
            /* MOVS R3, 0x2 */
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 2u;
            /* BL PrintNumOnWindow */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802c7a9u;
            Funcs.PrintNumOnWindow(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c7a8u)) {
                return;
            }
            /* MOVS R5, 0x0 */
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R5 counts the list entries drawn, starting at 0; the branch jumps straight to the
            // loop test.
            ctx.R5 = 0u;
            /* B to the loop condition */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            while (true) {
                /* LDR R0, [R6] */
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                ctx.R0 = Loads.Word(ctx.R6, 0x5e405e40u);
                /* MOVS R1, 0x22 */
                ctx.R1 = 34u;
                /* LDSH R0, [R0, R1] */
                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xdbdedbdeu);
                /* CMP R5, R0 */
                {
                    // The loop runs while R5 is less than the signed halfword at 0x22. The count
                    // is reread every pass, so a zero or negative count draws nothing.
                    uint left = ctx.R5;
                    uint right = ctx.R0;
                    uint result = left - right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.C = left >= right;
                    ctx.V = ((int)(((left ^ right) & (left ^ result))) < 0);
                }
                /* BLT to the loop body */
                if (ctx.N == ctx.V) {
                    // BLT is taken while N differs from V, so equal flags mean R5 ≥ count and the
                    // loop ends.
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                /* LDR R1, [R6] */
                Cycles += 4 + ROMFetch(1, 0, 5, 1, 4);
                // The event check inside the loop keeps a long list from holding back scheduled
                // events.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The byte index is h24*h26 + R5 into the list at the start of the structure. For
                // example, h24 = 4, h26 = 1 and R5 = 2 read the byte at ptr+6, which is the
                // seventh entry stored by CountAcceptedJobs.
                ctx.R1 = Loads.Word(ctx.R6, 0x5eca5ecau);
                /* MOVS R3, 0x26 */
                ctx.R3 = 38u;
                /* LDSH R2, [R1, R3] */
                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x5ec85ec8u);
                /* MOVS R3, 0x24 */
                ctx.R3 = 36u;
                /* LDSH R0, [R1, R3] */
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3, 0x19401940u);
                /* MUL R0, R2 */
                {
                    // Multiply timing is charged from R0's value before the product overwrites it.
                    Cycles += Multiply(ctx.R0);
                    ctx.R0 = ctx.R2 * ctx.R0;
                }
                /* ADD R0, R5 */
                ctx.R0 = ctx.R0 + ctx.R5;
                /* ADDS R1, R1, R0 */
                {
                    uint left = ctx.R1;
                    uint right = ctx.R0;
                    uint result = left + right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.C = result < left;
                    ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                    ctx.R1 = result;
                }
                /* LDRB R0, [R1] */
                ctx.R0 = Read8(ctx.R1, 0xf975f975u);
                /* BL GetJobSlotInfo */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The slot byte read from the list is the only argument; the result is kept in R4
                // for sub_803B35C.
                ctx.R14 = 0x802c7cbu;
                Funcs.GetJobSlotInfo(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c7cau)) {
                    return;
                }
                /* MOV R4, R0 */
                Cycles += 2 + ROMFetch(4, 0, 1, 2, 1);
                // The window word is stored at SP+8, the first word of the local record, before
                // the record's address is passed on.
                ctx.R4 = ctx.R0;
                /* LDR R0, [R6] */
                ctx.R0 = Loads.Word(ctx.R6, 0x91029102u);
                /* LDR R1, [R0, 0x3c] */
                ctx.R1 = Loads.Word(ctx.R0 + 60u, 0x30083008u);
                /* STR R1, [SP, 0x8] */
                Write32(ctx.R13 + 8u, ctx.R1);
                /* ADD R0, 0x8 */
                ctx.R0 = ctx.R0 + 8u;
                /* ADDS R1, R5, 0x0 */
                {
                    uint left = ctx.R5;
                    uint right = 0u;
                    uint result = left + right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.C = result < left;
                    ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                    ctx.R1 = result;
                }
                /* BL GetMenuEntryYCoord */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // GetMenuEntryYCoord gets a pointer 8 bytes into the structure and the entry
                // number. Its result goes to SP+0x50, which is offset 0x48 in the local record.
                ctx.R14 = 0x802c7dbu;
                Funcs.GetMenuEntryYCoord(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c7dau)) {
                    return;
                }
                /* STR R0, [SP, 0x50] */
                Cycles += ROMFetch(3, 1, 1, 0, 0);
                Write32(ctx.R13 + 80u, ctx.R0);
                /* ADDS R0, R4, 0x0 */
                {
                    // sub_803B35C receives the GetJobSlotInfo result and the record address SP+8,
                    // and CreateRescueTitle then gets that same address.
                    uint left = ctx.R4;
                    uint right = 0u;
                    uint result = left + right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.C = result < left;
                    ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                    ctx.R0 = result;
                }
                /* ADD R1, SP, 0x8 */
                ctx.R1 = ctx.R13 + 8u;
                /* BL sub_803B35C */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802c7e5u;
                Funcs.sub_803B35C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c7e4u)) {
                    return;
                }
                /* ADD R0, SP, 0x8 */
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 8u;
                /* BL CreateRescueTitle */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802c7ebu;
                Funcs.CreateRescueTitle(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c7eau)) {
                    return;
                }
                /* ADD R5, 0x1 */
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R5 + 1u;
            }
            /* LDR R0, =0x203b2e8 */
            Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);
            // The structure pointer is reloaded through the literal address, and its window word
            // at 0x3C is passed to sub_80073E0 after every entry is drawn.
            ctx.R0 = 0x203b2e8u;
            /* LDR R0, [R0] */
            ctx.R0 = Loads.Word(ctx.R0, 0xf7daf7dau);
            /* LDR R0, [R0, 0x3c] */
            ctx.R0 = Loads.Word(ctx.R0 + 60u, 0xfdf0fdf0u);
            /* BL sub_80073E0 */
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802c801u;
            Funcs.sub_80073E0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c800u)) {
                return;
            }
            /* ADD SP, 0x60 */
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // The 96-byte frame is released before the pops, so SP points again at the saved
            // R4–R6.
            ctx.R13 = ctx.R13 + 96u;
            /* POP R4-R6 */
            {
                uint address = ctx.R13;
                ctx.R4 = Read32(address, 0x47004700u);
                ctx.R5 = Read32(address + 4u, 0x47004700u);
                ctx.R6 = Read32(address + 8u, 0x47004700u);
                Cycles -= SequentialSaving(address, 3);
                ctx.R13 = address + 12u;
            }
            /* POP R0 */
            {
                uint address = ctx.R13;
                ctx.R0 = Read32(address, 0xb2e8b2e8u); address += 4u;
                ctx.R13 = address;
            }
            /* BX R0 */
            {
                // The return target is checked against this method's own address range, which
                // differs from the range sub_802C6DC uses.
                uint target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) >= 0x802c752u && (target & ~1u) <= 0x802c80bu) {
                        throw Recomp.JumpError(nameof(DrawJobListMenu), 0x802c806u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            return;
        }

        /// <summary>
        /// Walks slots 0 to 7 and appends the number of each slot whose IsJobSlotEmpty result has a
        /// zero low byte to the byte list at the start of the structure. It returns how many were
        /// stored. For example, if only slots 2 and 5 give zero, bytes 0 and 1 become 2 and 5 and
        /// R0 returns 2. Later list bytes are left unchanged.
        /// </summary>
        public static void CountAcceptedJobs(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                // R4 (slot index) and R5 (count) are callee-saved, so both are pushed with the
                // link register and kept across the IsJobSlotEmpty calls.
                uint value = ctx.R14;
                uint address = ctx.R13 - 12u;
                Write32(address, ctx.R4); Write32(address + 4u, ctx.R5); Write32(address + 8u, value);
                Cycles -= SequentialSaving(address, 3);
                ctx.R13 = ctx.R13 - 12u;
            }
            /* MOVS R5, 0x0 */
            ctx.R5 = 0u;
            /* MOVS R4, 0x0 */
            ctx.R4 = 0u;
            // The loop body always runs at least once; the test at the bottom repeats it while the
            // index is at most 7, so exactly eight slots are checked.
            while (true) {
                /* LSL R0, R4, 24 */
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Shifting left 24 and right 24 keeps only the low byte of the index as the
                // argument.
                ctx.R0 = ctx.R4 << 24;
                /* LSRS R0, R0, 24 */
                {
                    uint value = ctx.R0 >> 24;
                    ctx.N = ((int)(value) < 0);
                    ctx.Z = (value == 0u);
                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                    ctx.R0 = value;
                }
                /* BL IsJobSlotEmpty */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802c81bu;
                Funcs.IsJobSlotEmpty(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c81au)) {
                    return;
                }
                /* LSLS R0, R0, 24 */
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                {
                    // Only the low byte of the result is tested: shifting it to the top makes Z
                    // set exactly when that byte is zero.
                    uint value = ctx.R0 << 24;
                    ctx.R0 = value;
                    ctx.Z = (value == 0u);
                }
                /* BNE */
                if (!ctx.Z) {
                // A nonzero low byte skips the store, so the count does not grow for that slot.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                /* LDR R0, =0x203b2e8 */
                Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);
                // The pointer is reread on each store, and R5 is the next free list position, so
                // slot numbers land in ascending order.
                ctx.R0 = 0x203b2e8u;
                /* LDR R0, [R0] */
                ctx.R0 = Loads.Word(ctx.R0, 0x70047004u);
                /* ADD R0, R5 */
                ctx.R0 = ctx.R0 + ctx.R5;
                /* STRB R4, [R0] */
                Write8(ctx.R0, (byte)(ctx.R4));
                /* ADD R5, 0x1 */
                ctx.R5 = ctx.R5 + 1u;
                }
                /* ADD R4, 0x1 */
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                /* CMP R4, 0x7 */
                {
                    uint left = ctx.R4;
                    uint right = 7u;
                    uint result = left - right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.V = ((int)(((left ^ right) & (left ^ result))) < 0);
                }
                /* BLE */
                if (!ctx.Z && ctx.N == ctx.V) {
                    // The exit is taken once the index exceeds 7, which happens after slot 7 is
                    // checked.
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            /* ADDS R0, R5, 0x0 */
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            {
                // ADDS with zero copies the count into R0 as the return value and sets N and Z
                // from it, so a caller can branch on zero.
                uint left = ctx.R5;
                uint right = 0u;
                uint result = left + right;
                ctx.N = ((int)(result) < 0);
                ctx.Z = (result == 0u);
                ctx.C = result < left;
                ctx.V = ((int)(((left ^ result) & (right ^ result))) < 0);
                ctx.R0 = result;
            }
            /* POP R4, R5 */
            {
                // Both saved registers are restored before the return address, which is popped
                // into R1 so that R0 keeps the count.
                uint address = ctx.R13;
                ctx.R4 = Read32(address, 0x47084708u);
                ctx.R5 = Read32(address + 4u, 0x47084708u);
                Cycles -= SequentialSaving(address, 2);
                ctx.R13 = address + 8u;
            }
            /* POP R1 */
            {
                uint address = ctx.R13;
                ctx.R1 = Read32(address, 0xb2e8b2e8u); address += 4u;
                ctx.R13 = address;
            }
            /* BX R1 */
            {
                // BX R1 returns through the popped address, with the same range check as the other
                // methods.
                uint target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) >= 0x802c80eu && (target & ~1u) <= 0x802c83bu) {
                        throw Recomp.JumpError(nameof(CountAcceptedJobs), 0x802c836u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            return;
        }

        /// <summary>
        /// Returns 0 as soon as any of slots 0 to 7 gives an IsJobSlotEmpty result with a zero low
        /// byte, and returns 1 only when all eight give a nonzero low byte. A slot that
        /// CountAcceptedJobs would record therefore makes this method return 0.
        /// </summary>
        public static void HasNoAcceptedJobs(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {
                uint value = ctx.R14;
                uint address = ctx.R13 - 8u;
                Write32(address, ctx.R4); Write32(address + 4u, value);
                Cycles -= SequentialSaving(address, 2);
                ctx.R13 = ctx.R13 - 8u;
            }
            /* MOVS R4, 0x0 */
            ctx.R4 = 0u;
            // R4 walks the slots from 0. Unlike CountAcceptedJobs, no list is written, and the
            // loop stops at the first slot with a zero result.
            while (true) {
                /* LSL R0, R4, 24 */
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = ctx.R4 << 24;
                /* LSRS R0, R0, 24 */
                {
                    uint value = ctx.R0 >> 24;
                    ctx.N = ((int)(value) < 0);
                    ctx.Z = (value == 0u);
                    ctx.C = (ctx.R0 & 0x800000u) != 0u;
                    ctx.R0 = value;
                }
                /* BL IsJobSlotEmpty */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802c849u;
                Funcs.IsJobSlotEmpty(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802c848u)) {
                    return;
                }
                /* LSL R0, R0, 24 */
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // CMP against zero after shifting left 24 tests only the low byte of the call's
                // result.
                ctx.R0 = ctx.R0 << 24;
                /* CMP R0, 0x0 */
                {
                    uint left = ctx.R0;
                    uint right = 0u;
                    uint result = left - right;
                    ctx.Z = (result == 0u);
                    ctx.C = left >= right;
                    ctx.V = ((int)(((left ^ right) & (left ^ result))) < 0);
                }
                /* BNE */
                if (!ctx.Z) {
                // A nonzero low byte means this slot does not stop the search, so the index
                // advances.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                /* MOVS R0, 0x0 */
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // A zero low byte gives the answer 0 at once, and the slots after it are not
                // checked.
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0u;
                /* B to the return */
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                break;
                }
                /* ADD R4, 0x1 */
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                // After slot 7, the index becomes 8 and the test below ends the search with R0 =
                // 1.
                ctx.R4 = ctx.R4 + 1u;
                /* CMP R4, 0x7 */
                {
                    uint left = ctx.R4;
                    uint right = 7u;
                    uint result = left - right;
                    ctx.N = ((int)(result) < 0);
                    ctx.Z = (result == 0u);
                    ctx.C = left >= right;
                    ctx.V = ((int)(((left ^ right) & (left ^ result))) < 0);
                }
                /* BLE */
                if (!ctx.Z && ctx.N == ctx.V) {
                    /* MOVS R0, 0x1 */
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // All eight slots gave nonzero low bytes, so the result is 1.
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R0 = 1u;
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            /* POP R4 */
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Both exits join here: R4 is restored and the return address is popped into R1,
                // so R0 keeps the result.
                uint address = ctx.R13;
                ctx.R4 = Read32(address, 0x47084708u); address += 4u;
                ctx.R13 = address;
            }
            /* POP R1 */
            {
                uint address = ctx.R13;
                ctx.R1 = Read32(address, 0xb570b570u); address += 4u;
                ctx.R13 = address;
            }
            /* BX R1 */
            {
                // The same return check applies, with this method's own address range used for
                // JumpError.
                uint target = ctx.R1;
                Cycles += JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) >= 0x802c83eu && (target & ~1u) <= 0x802c85fu) {
                        throw Recomp.JumpError(nameof(HasNoAcceptedJobs), 0x802c85eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
            return;
        }
    }
}
