using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        /// <summary>0x802C328</summary>
        public static void sub_802C328(RecompContext ctx) {
            // Sets up the job-board layout in the struct pointed to by the word at 0x203B2E0
            // ("base"). The return address is kept with bit 0 cleared so the final bx can tell a
            // plain return from a jump elsewhere.
            uint _returnAddr = ctx.R14 & ~1u;
            // Entry cost is charged before any work, and pending scheduler events run once it
            // reaches NextEvent.
            Cycles += 9 + ROMFetch(5, 6, 6, 8, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // 0x802C328: push {r4, lr}
            {
                uint _base = ctx.R13;
                uint _addr = _base - 8;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R14);
                // Two words go to consecutive addresses, so the cycle count is reduced by
                // SequentialSaving for the run.
                Cycles -= SequentialSaving(_addr, 2);
            }
            // SP moves only after both stores. The pops at the end read R4 and the saved LR back
            // from these two words.
            ctx.R13 = ctx.R13 - 8;

            // 0x802C32A: ldr r4, =0x203B2E0
            ctx.R4 = 0x203B2E0;

            // 0x802C32C: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x30A430A4);

            // 0x802C32E: ldrh r1, [r0, #40]
            ctx.R1 = Halfword(ctx.R0 + 40, 0x22002200);

            // 0x802C330: adds r0, #164
            ctx.R0 = ctx.R0 + 164;

            // 0x802C332: movs r2, #0
            ctx.R2 = 0;

            // 0x802C334: strb r1, [r0, #0]
            Write8(ctx.R0, (byte)ctx.R1);

            // 0x802C336: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x30A530A5);

            // 0x802C338: ldrh r1, [r0, #38]
            ctx.R1 = Halfword(ctx.R0 + 38, 0x70017001);

            // 0x802C33A: adds r0, #165
            ctx.R0 = ctx.R0 + 165;

            // 0x802C33C: strb r1, [r0, #0]
            Write8(ctx.R0, (byte)ctx.R1);

            // 0x802C33E: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x210C210C);

            // 0x802C340: adds r0, #166
            ctx.R0 = ctx.R0 + 166;

            // 0x802C342: movs r1, #12
            ctx.R1 = 12;

            // 0x802C344: strb r1, [r0, #0]
            Write8(ctx.R0, (byte)ctx.R1);

            // 0x802C346: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x70027002);

            // 0x802C348: adds r0, r0, #167
            {
                // This writes 0 to base+167. Before it, the halfwords at +40 and +38 went to the
                // bytes at +164 and +165, and 12 went to +166. strb keeps only the low 8 bits, so
                // a halfword of 300 is stored as 44.
                uint _op1 = ctx.R0;
                uint _op2 = 167;
                uint _result = _op1 + _op2;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R0 = _result;
            }

            // 0x802C34A: strb r2, [r0, #0]
            Write8(ctx.R0, (byte)ctx.R2);

            // 0x802C34C: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x5E405E40);

            // 0x802C34E: movs r1, #34
            ctx.R1 = 34;

            // 0x802C350: ldrsh r0, [r0, r1]
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xF7DDF7DD);

            // 0x802C352: movs r1, #24
            {
                // This sets the second argument to 24. The first is the sign-extended halfword at
                // base+34, the same field DrawPelipperBoardJobMenu uses as its entry count.
                uint _res = 24;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }

            // 0x802C354: bl CalcTwoLinesEntriesTotalHeight
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set to mark Thumb state. The resume point
            // passed on unwinding is the same address without that bit.
            ctx.R14 = 0x802C359;
            Funcs.CalcTwoLinesEntriesTotalHeight(ctx);
            // If the callee is unwinding and execution can't resume at 0x802C358 in this method,
            // leave at once without running the rest.
            if (IsUnwinding && !TryResumeAt(0x802C358)) return;
            // R0 holds the returned height, and +2 is added next. Shifting left by 16 lets lsrs
            // give it zero-extended for the first store and asrs give it sign-extended in R3. The
            // word at base+60 times 24 (x*2+x, then <<3) selects a 24-byte record.
            Cycles += 3 + ROMFetch(13, 2, 4, 2, 1);

            // 0x802C358: adds r0, #2
            ctx.R0 = ctx.R0 + 2;

            // 0x802C35A: lsls r0, r0, #16
            ctx.R0 = ctx.R0 << 16;

            // 0x802C35C: ldr r2, [r4, #0]
            ctx.R2 = Word(ctx.R4, 0x00590059);

            // 0x802C35E: ldr r3, [r2, #60]
            ctx.R3 = Word(ctx.R2 + 60, 0x18C918C9);

            // 0x802C360: lsls r1, r3, #1
            ctx.R1 = ctx.R3 << 1;

            // 0x802C362: adds r1, r1, r3
            ctx.R1 = ctx.R1 + ctx.R3;

            // 0x802C364: lsls r1, r1, #3
            ctx.R1 = ctx.R1 << 3;

            // 0x802C366: adds r1, r2, r1
            ctx.R1 = ctx.R2 + ctx.R1;

            // 0x802C368: adds r1, #82
            ctx.R1 = ctx.R1 + 82;

            // 0x802C36A: asrs r3, r0, #16
            ctx.R3 = (uint)((int)ctx.R0 >> 16);

            // 0x802C36C: lsrs r0, r0, #16
            ctx.R0 = ctx.R0 >> 16;

            // 0x802C36E: strh r0, [r1, #0]
            Write16(ctx.R1, (ushort)ctx.R0);

            // 0x802C370: ldr r1, [r2, #60]
            ctx.R1 = Word(ctx.R2 + 60, 0x18401840);

            // 0x802C372: lsls r0, r1, #1
            ctx.R0 = ctx.R1 << 1;

            // 0x802C374: adds r0, r0, r1
            ctx.R0 = ctx.R0 + ctx.R1;

            // 0x802C376: lsls r0, r0, #3
            ctx.R0 = ctx.R0 << 3;

            // 0x802C378: adds r2, r2, r0
            ctx.R2 = ctx.R2 + ctx.R0;

            // 0x802C37A: adds r3, #2
            ctx.R3 = ctx.R3 + 2;

            // 0x802C37C: adds r2, #84
            {
                // The second store lands 2 bytes after the first (84 vs 82) and holds height + 4.
                // For example, a height of 40 with index 1 writes 42 at base+106 and 44 at
                // base+108.
                uint _op1 = ctx.R2;
                uint _op2 = 84;
                uint _result = _op1 + _op2;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R2 = _result;
            }

            // 0x802C37E: strh r3, [r2, #0]
            Write16(ctx.R2, (ushort)ctx.R3);

            // 0x802C380: bl ResetUnusedInputStruct
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C385;
            Funcs.ResetUnusedInputStruct(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C384)) return;
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);

            // 0x802C384: ldr r0, [r4, #0]
            ctx.R0 = Word(ctx.R4, 0x21012101);

            // 0x802C386: adds r0, #68
            {
                // ShowWindows gets base+68 in R0 and 1 in both R1 and R2.
                uint _op1 = ctx.R0;
                uint _op2 = 68;
                uint _result = _op1 + _op2;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R0 = _result;
            }

            // 0x802C388: movs r1, #1
            ctx.R1 = 1;

            // 0x802C38A: movs r2, #1
            {
                uint _res = 1;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.R2 = _res;
            }

            // 0x802C38C: bl ShowWindows
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C391;
            Funcs.ShowWindows(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C390)) return;
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);

            // 0x802C390: pop {r4}
            {
                // R4 is callee-saved and held 0x203B2E0 across the calls, so the caller's value
                // must be restored here.
                uint _addr = ctx.R13;
                ctx.R4 = Read32(_addr, 0x47004700);
                ctx.R13 = _addr + 4;
            }

            // 0x802C392: pop {r0}
            {
                // The saved LR is popped into R0, not PC, and leaves through the bx below.
                uint _addr = ctx.R13;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _addr + 4;
            }

            // 0x802C394: bx r0
            {
                // A target equal to the return address falls through to a plain C# return. A
                // target inside this method's body throws, because no C# jump can reach it. Every
                // other target, including this method's entry address, goes to IndirectJump.
                uint _val = ctx.R0;
                Cycles += JumpCycles(_val, (_val & 1) != 0);
                if ((_val & ~1u) != _returnAddr) {
                    if ((_val & ~1u) >= 0x802C32A && (_val & ~1u) < 0x802C39C)
                        throw JumpError("sub_802C328", 0x802C394u, _val);
                    IndirectJump(ctx, _val);
                    return;
                }
            }
        }
        /// <summary>0x802C39C</summary>
        public static void DrawPelipperBoardJobMenu(RecompContext ctx) {
            // Draws the board: a header string, a number, then one title per visible entry. base
            // is the struct pointed to by the word at 0x203B2E0. R7 keeps 0x203B2E0 across all
            // calls.
            uint _returnAddr = ctx.R14 & ~1u;
            Cycles += 3 + ROMFetch(1, 2, 3, 2, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // 0x802C39C: push {r4, r5, r6, r7, lr}
            {
                uint _base = ctx.R13;
                uint _addr = _base - 20;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R6);
                Write32(_addr + 12, ctx.R7);
                Write32(_addr + 16, ctx.R14);
                Cycles -= SequentialSaving(_addr, 5);
            }
            // After the sub below, sp+0 and sp+4 carry the fifth and sixth call arguments, because
            // ARM calls pass more than four arguments on the stack. sp+8 starts the block handed
            // to sub_803B35C and CreateRescueTitle. In that block, +0 holds the word at base+60,
            // +72 (sp+80) holds the entry's Y coordinate, and byte +67 (sp+75) is set to 2 for
            // mail-in slots.
            ctx.R13 = ctx.R13 - 20;

            // 0x802C39E: sub sp, #0x60
            ctx.R13 = ctx.R13 - 96;

            // 0x802C3A0: ldr r7, =0x203B2E0
            ctx.R7 = 0x203B2E0;

            // 0x802C3A2: ldr r0, [r7, #0]
            ctx.R0 = Word(ctx.R7, 0xF7DCF7DC);

            // 0x802C3A4: ldr r0, [r0, #60]
            ctx.R0 = Word(ctx.R0 + 60, 0xFC55FC55);

            // 0x802C3A6: bl CallPrepareTextbox_8008C54
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // The word at base+60 is passed here, to sub_80073B8, and after the loop to
            // sub_80073E0.
            ctx.R14 = 0x802C3AB;
            Funcs.CallPrepareTextbox_8008C54(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C3AA)) return;
            Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);

            // 0x802C3AA: ldr r0, [r7, #0]
            ctx.R0 = Word(ctx.R7, 0xF7DBF7DB);

            // 0x802C3AC: ldr r0, [r0, #60]
            ctx.R0 = Word(ctx.R0 + 60, 0xF803F803);

            // 0x802C3AE: bl sub_80073B8
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C3B3;
            Funcs.sub_80073B8(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C3B2)) return;
            Cycles += 4 + ROMFetch(6, 2, 4, 1, 3);

            // 0x802C3B2: ldr r0, [r7, #0]
            ctx.R0 = Word(ctx.R7, 0x5E445E44);

            // 0x802C3B4: movs r1, #38
            ctx.R1 = 38;

            // 0x802C3B6: ldrsh r4, [r0, r1]
            ctx.R4 = SignedHalfword(ctx.R0 + ctx.R1, 0x1C251C25);

            // 0x802C3B8: lsls r4, r4, #3
            ctx.R4 = ctx.R4 << 3;

            // 0x802C3BA: adds r5, r4, #0
            ctx.R5 = ctx.R4;

            // 0x802C3BC: adds r5, #10
            ctx.R5 = ctx.R5 + 10;

            // 0x802C3BE: ldr r2, =0x80DFCCC
            ctx.R2 = 0x80DFCCC;

            // 0x802C3C0: ldr r3, [r0, #60]
            ctx.R3 = Word(ctx.R0 + 60, 0x90009000);

            // 0x802C3C2: movs r0, #0
            ctx.R0 = 0;

            // 0x802C3C4: str r0, [sp, #0]
            Write32(ctx.R13, ctx.R0);

            // 0x802C3C6: adds r0, r5, #0
            {
                // X for the header string is (halfword at base+38) * 8 + 10. For example, 2 gives
                // 26. 0 is passed on the stack.
                uint _op1 = ctx.R5;
                uint _op2 = 0;
                uint _result = _op1 + _op2;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R0 = _result;
            }

            // 0x802C3C8: movs r1, #0
            {
                uint _res = 0;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.R1 = _res;
            }

            // 0x802C3CA: bl PrintStringOnWindow
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C3CF;
            Funcs.PrintStringOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C3CE)) return;
            Cycles += 4 + ROMFetch(9, 1, 4, 2, 3);

            // 0x802C3CE: adds r4, #4
            ctx.R4 = ctx.R4 + 4;

            // 0x802C3D0: ldr r1, [r7, #0]
            ctx.R1 = Word(ctx.R7, 0x30A630A6);

            // 0x802C3D2: movs r0, r1
            ctx.R0 = ctx.R1;

            // 0x802C3D4: adds r0, #166
            ctx.R0 = ctx.R0 + 166;

            // 0x802C3D6: ldrb r0, [r0, #0]
            ctx.R0 = Read8(ctx.R0, 0x18251825);

            // 0x802C3D8: lsls r0, r0, #3
            ctx.R0 = ctx.R0 << 3;

            // 0x802C3DA: adds r5, r4, r0
            ctx.R5 = ctx.R4 + ctx.R0;

            // 0x802C3DC: movs r3, #38
            ctx.R3 = 38;

            // 0x802C3DE: ldrsh r2, [r1, r3]
            ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 0x20072007);

            // 0x802C3E0: adds r2, #1
            ctx.R2 = ctx.R2 + 1;

            // 0x802C3E2: movs r0, #7
            ctx.R0 = 7;

            // 0x802C3E4: str r0, [sp, #0]
            Write32(ctx.R13, ctx.R0);

            // 0x802C3E6: ldr r0, [r1, #60]
            ctx.R0 = Word(ctx.R1 + 60, 0x1C281C28);

            // 0x802C3E8: str r0, [sp, #4]
            Write32(ctx.R13 + 4, ctx.R0);

            // 0x802C3EA: adds r0, r5, #0
            {
                // X for the number is base+38 * 8 + 4 + (byte at base+166) * 8. With +166 set to
                // 12 by sub_802C328 and +38 = 2, that is 16 + 4 + 96 = 116. The value printed is
                // +38 plus one (3 here), and 7 and the word at base+60 go on the stack.
                uint _op1 = ctx.R5;
                uint _op2 = 0;
                uint _result = _op1 + _op2;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R0 = _result;
            }

            // 0x802C3EC: movs r1, #0
            ctx.R1 = 0;

            // 0x802C3EE: movs r3, #2
            {
                uint _res = 2;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.R3 = _res;
            }

            // 0x802C3F0: bl PrintNumOnWindow
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C3F5;
            Funcs.PrintNumOnWindow(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C3F4)) return;

            // 0x802C3F4: movs r6, #0
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R6 is the entry index i. It survives the calls because R6 is callee-saved.
            ctx.R6 = 0;

            // 0x802C3F6: b 0x802C452
            Cycles += ROMFetch(1, 1, 0, 0, 0);

            // The test at 0x802C452 runs first, and the count at base+34 is re-read on every pass.
            // A count of zero or below draws no entries.
            while (true) {
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);

                // 0x802C452: ldr r0, [r7, #0]
                ctx.R0 = Word(ctx.R7, 0x5E405E40);

                // 0x802C454: movs r1, #34
                ctx.R1 = 34;

                // 0x802C456: ldrsh r0, [r0, r1]
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDBD1DBD1);

                // 0x802C458: cmp r6, r0
                {
                    // Signed compare. The loop ends when N == V, that is when i >= count.
                    uint _op1 = ctx.R6;
                    uint _op2 = ctx.R0;
                    uint _result = _op1 - _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _op1 >= _op2;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // 0x802C45A: blt 0x802C400
                if (ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);

                // Scheduler events are serviced once per entry.
                Cycles += 4 + ROMFetch(3, 0, 4, 1, 4);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                // 0x802C400: ldr r1, [r7, #0]
                ctx.R1 = Word(ctx.R7, 0x5ECA5ECA);

                // 0x802C402: movs r3, #38
                ctx.R3 = 38;

                // 0x802C404: ldrsh r2, [r1, r3]
                ctx.R2 = SignedHalfword(ctx.R1 + ctx.R3, 0x5EC85EC8);

                // 0x802C406: movs r3, #36
                ctx.R3 = 36;

                // 0x802C408: ldrsh r0, [r1, r3]
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R3, 0x19801980);

                // 0x802C40A: muls r0, r2, r0
                {
                    // Slot number = byte at base + (halfword +38) * (halfword +36) + i, read from
                    // the packed list that CountPelipperBoardSlots writes from base+0. For
                    // example, 1, 4 and i = 2 read base+6. Multiply timing is taken from R0.
                    Cycles += Multiply(ctx.R0);
                    uint _result = ctx.R2 * ctx.R0;
                    ctx.R0 = _result;
                }

                // 0x802C40C: adds r0, r0, r6
                ctx.R0 = ctx.R0 + ctx.R6;

                // 0x802C40E: adds r1, r1, r0
                ctx.R1 = ctx.R1 + ctx.R0;

                // 0x802C410: ldrb r5, [r1, #0]
                ctx.R5 = Read8(ctx.R1, 0xF06AF06A);

                // 0x802C412: adds r0, r5, #0
                {
                    uint _op1 = ctx.R5;
                    uint _op2 = 0;
                    uint _result = _op1 + _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // 0x802C414: bl GetPelipperBoardSlotInfo
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // The info for slot R5 stays in R4 until sub_803B35C. R5 keeps the slot number for
                // the mail-in check below.
                ctx.R14 = 0x802C419;
                Funcs.GetPelipperBoardSlotInfo(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C418)) return;
                Cycles += 2 + ROMFetch(4, 0, 1, 2, 1);

                // 0x802C418: movs r4, r0
                ctx.R4 = ctx.R0;

                // 0x802C41A: ldr r0, [r7, #0]
                ctx.R0 = Word(ctx.R7, 0x91029102);

                // 0x802C41C: ldr r1, [r0, #60]
                ctx.R1 = Word(ctx.R0 + 60, 0x30083008);

                // 0x802C41E: str r1, [sp, #8]
                Write32(ctx.R13 + 8, ctx.R1);

                // 0x802C420: adds r0, #8
                ctx.R0 = ctx.R0 + 8;

                // 0x802C422: adds r1, r6, #0
                {
                    // GetMenuEntryYCoord gets base+8 and i, and its result goes to sp+80.
                    uint _op1 = ctx.R6;
                    uint _op2 = 0;
                    uint _result = _op1 + _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R1 = _result;
                }

                // 0x802C424: bl GetMenuEntryYCoord
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C429;
                Funcs.GetMenuEntryYCoord(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C428)) return;
                Cycles += ROMFetch(3, 1, 1, 0, 0);

                // 0x802C428: str r0, [sp, #80]
                Write32(ctx.R13 + 80, ctx.R0);

                // 0x802C42A: adds r0, r4, #0
                {
                    // sub_803B35C gets the slot info and the block at sp+8.
                    uint _op1 = ctx.R4;
                    uint _op2 = 0;
                    uint _result = _op1 + _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // 0x802C42C: add r1, sp, #8
                ctx.R1 = ctx.R13 + 8;

                // 0x802C42E: bl sub_803B35C
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C433;
                Funcs.sub_803B35C(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C432)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);

                // 0x802C432: adds r0, r5, #0
                {
                    // IsMailinJobSlot receives the info for the same slot number R5.
                    uint _op1 = ctx.R5;
                    uint _op2 = 0;
                    uint _result = _op1 + _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _result < _op1;
                    ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                }

                // 0x802C434: bl GetPelipperBoardSlotInfo
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C439;
                Funcs.GetPelipperBoardSlotInfo(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C438)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);

                // 0x802C438: bl IsMailinJobSlot
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C43D;
                Funcs.IsMailinJobSlot(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C43C)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);

                // 0x802C43C: lsls r0, r0, #24
                ctx.R0 = ctx.R0 << 24;

                // 0x802C43E: cmp r0, #0
                {
                    // Only the low byte of the result decides, so a value with only higher bits
                    // set counts as false.
                    uint _op1 = ctx.R0;
                    uint _op2 = 0;
                    uint _result = _op1 - _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.C = _op1 >= _op2;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // 0x802C440: beq 0x802C44A
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(3, 1, 0, 0, 0);

                    // 0x802C442: mov r1, sp
                    ctx.R1 = ctx.R13;

                    // 0x802C444: adds r1, #75
                    {
                        // sp+75 is byte 67 of the block. It is written after sub_803B35C and
                        // before CreateRescueTitle reads the block, and only for mail-in slots.
                        uint _op1 = ctx.R1;
                        uint _op2 = 75;
                        uint _result = _op1 + _op2;
                        ctx.C = _result < _op1;
                        ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                        ctx.R1 = _result;
                    }

                    // 0x802C446: movs r0, #2
                    {
                        uint _res = 2;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.R0 = _res;
                    }

                    // 0x802C448: strb r0, [r1, #0]
                    Write8(ctx.R1, (byte)ctx.R0);
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);

                // 0x802C44A: add r0, sp, #8
                ctx.R0 = ctx.R13 + 8;

                // 0x802C44C: bl CreateRescueTitle
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                // CreateRescueTitle reads the block prepared above for entry i.
                ctx.R14 = 0x802C451;
                Funcs.CreateRescueTitle(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C450)) return;

                // 0x802C450: adds r6, #1
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1;
            }
            Cycles += 3 + ROMFetch(1, 1, 2, 2, 1);

            // 0x802C45C: ldr r0, =0x203B2E0
            ctx.R0 = 0x203B2E0;

            // 0x802C45E: ldr r0, [r0, #0]
            ctx.R0 = Word(ctx.R0, 0xF7DAF7DA);

            // 0x802C460: ldr r0, [r0, #60]
            ctx.R0 = Word(ctx.R0 + 60, 0xFFBDFFBD);

            // 0x802C462: bl sub_80073E0
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802C467;
            Funcs.sub_80073E0(ctx);
            if (IsUnwinding && !TryResumeAt(0x802C466)) return;
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);

            // 0x802C466: add sp, #0x60
            ctx.R13 = ctx.R13 + 96;

            // 0x802C468: pop {r4, r5, r6, r7}
            {
                // Restores the four callee-saved registers after the 96-byte frame has been
                // released.
                uint _addr0 = ctx.R13;
                ctx.R4 = Read32(_addr0, 0x47004700);
                ctx.R5 = Read32(_addr0 + 4, 0x47004700);
                ctx.R6 = Read32(_addr0 + 8, 0x47004700);
                ctx.R7 = Read32(_addr0 + 12, 0x47004700);
                Cycles -= SequentialSaving(_addr0, 4);
                ctx.R13 = _addr0 + 16;
            }

            // 0x802C46A: pop {r0}
            {
                uint _addr = ctx.R13;
                ctx.R0 = Read32(_addr, 0);
                ctx.R13 = _addr + 4;
            }

            // 0x802C46C: bx r0
            {
                // This follows the same return rule as sub_802C328. Targets from 0x802C39E up to
                // 0x802C474 throw.
                uint _val = ctx.R0;
                Cycles += JumpCycles(_val, (_val & 1) != 0);
                if ((_val & ~1u) != _returnAddr) {
                    if ((_val & ~1u) >= 0x802C39E && (_val & ~1u) < 0x802C474)
                        throw JumpError("DrawPelipperBoardJobMenu", 0x802C46Cu, _val);
                    IndirectJump(ctx, _val);
                    return;
                }
            }
        }
        /// <summary>0x802C474</summary>
        public static void CountPelipperBoardSlots(RecompContext ctx) {
            // Scans slots 0-7 and writes the number of each non-empty slot to consecutive bytes
            // from base+0. It returns the count (0-8) in R0. Bytes past the count keep their old
            // values. For example, non-empty slots 1, 4, 6 give base[0..2] = 1, 4, 6 and return 3.
            uint _returnAddr = ctx.R14 & ~1u;
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent) HandleEvents(ctx);

            // 0x802C474: push {r4, r5, lr}
            {
                uint _base = ctx.R13;
                uint _addr = _base - 12;
                Write32(_addr, ctx.R4);
                Write32(_addr + 4, ctx.R5);
                Write32(_addr + 8, ctx.R14);
                Cycles -= SequentialSaving(_addr, 3);
            }
            ctx.R13 = ctx.R13 - 12;

            // 0x802C476: movs r5, #0
            ctx.R5 = 0;

            // 0x802C478: movs r4, #0
            ctx.R4 = 0;

            // R4 is the slot number and R5 the count so far. Both are callee-saved, so they
            // outlive each call.
            while (true) {
                Cycles += ROMFetch(4, 0, 0, 0, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);

                // 0x802C47A: lsls r0, r4, #24
                ctx.R0 = ctx.R4 << 24;

                // 0x802C47C: lsrs r0, r0, #24
                {
                    // The slot number is truncated to a byte before the call. Since it never
                    // exceeds 7, the value is unchanged.
                    uint _res = ctx.R0 >> 24;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = (ctx.R0 & 0x800000u) != 0;
                    ctx.R0 = _res;
                }

                // 0x802C47E: bl IsPelipperBoardSlotEmpty
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802C483;
                Funcs.IsPelipperBoardSlotEmpty(ctx);
                if (IsUnwinding && !TryResumeAt(0x802C482)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);

                // 0x802C482: lsls r0, r0, #24
                ctx.R0 = ctx.R0 << 24;

                // 0x802C484: cmp r0, #0
                ctx.Z = ctx.R0 == 0;

                // 0x802C486: bne 0x802C492
                if (!ctx.Z) {
                    // A nonzero low byte means the slot is empty and is skipped.
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The count doubles as the write offset, which keeps the list packed from
                    // base+0 with no gaps.
                    Cycles += 2 + ROMFetch(1, 2, 2, 1, 1);

                    // 0x802C488: ldr r0, =0x203B2E0
                    ctx.R0 = 0x203B2E0;

                    // 0x802C48A: ldr r0, [r0, #0]
                    ctx.R0 = Word(ctx.R0, 0x70047004);

                    // 0x802C48C: adds r0, r0, r5
                    ctx.R0 = ctx.R0 + ctx.R5;

                    // 0x802C48E: strb r4, [r0, #0]
                    Write8(ctx.R0, (byte)ctx.R4);

                    // 0x802C490: adds r5, #1
                    ctx.R5 = ctx.R5 + 1;
                }
                Cycles += ROMFetch(3, 0, 0, 0, 0);

                // 0x802C492: adds r4, #1
                ctx.R4 = ctx.R4 + 1;

                // 0x802C494: cmp r4, #7
                {
                    // ble repeats while i <= 7, so exactly 8 slots are checked.
                    uint _op1 = ctx.R4;
                    uint _op2 = 7;
                    uint _result = _op1 - _op2;
                    ctx.N = (int)_result < 0;
                    ctx.Z = _result == 0;
                    ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                }

                // 0x802C496: ble 0x802C47A
                if (!ctx.Z && ctx.N == ctx.V) break;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);

            // 0x802C498: adds r0, r5, #0
            {
                // The count is the return value in R0.
                uint _op1 = ctx.R5;
                uint _op2 = 0;
                uint _result = _op1 + _op2;
                ctx.N = (int)_result < 0;
                ctx.Z = _result == 0;
                ctx.C = _result < _op1;
                ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                ctx.R0 = _result;
            }

            // 0x802C49A: pop {r4, r5}
            {
                uint _addr0 = ctx.R13;
                ctx.R4 = Read32(_addr0, 0x47084708);
                ctx.R5 = Read32(_addr0 + 4, 0x47084708);
                Cycles -= SequentialSaving(_addr0, 2);
                ctx.R13 = _addr0 + 8;
            }

            // 0x802C49C: pop {r1}
            {
                // The saved LR is popped into R1, because R0 already carries the count.
                uint _addr = ctx.R13;
                ctx.R1 = Read32(_addr, 0xB2E0B2E0);
                ctx.R13 = _addr + 4;
            }

            // 0x802C49E: bx r1
            {
                // Targets from 0x802C476 up to 0x802C4A4 throw. Any other target besides the
                // return address goes to IndirectJump.
                uint _val = ctx.R1;
                Cycles += JumpCycles(_val, (_val & 1) != 0);
                if ((_val & ~1u) != _returnAddr) {
                    if ((_val & ~1u) >= 0x802C476 && (_val & ~1u) < 0x802C4A4)
                        throw JumpError("CountPelipperBoardSlots", 0x802C49Eu, _val);
                    IndirectJump(ctx, _val);
                    return;
                }
            }
        }
    }

}
