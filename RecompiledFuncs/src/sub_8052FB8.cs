/*
 * Two routines work on a RecompContext's registers, flags and stack the way the Thumb instructions
 * in the trailing comments do, charging each block to Scheduler.Cycles and handling events once
 * the count reaches Scheduler.NextEvent. sub_8052FB8 clears 29 halfwords and opens a menu dialogue
 * box with its R0 argument. It then runs a per-frame loop that passes a rising level to
 * SetBGPaletteBufferColorRGB for entries 240–247 and blinks a sprite until a halfword at 0x20255f2
 * has a low bit set. Afterwards it passes a falling level, shows windows and reloads the palette
 * entries before waiting frames. GetCurrentDungeonName chooses a byte from a structure reached
 * through the pointer at 0x203b418 and hands it to GetDungeonName1.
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
            /// Takes its argument in R0 and ends with R0 holding the popped return target, so it
            /// leaves no result in R0; R4–R10 and R13 are restored to their values on entry.
            /// </summary>
            public static void sub_8052FB8(RecompContext ctx)
            {
                // R14 with bit 0 cleared; the word popped at the end is compared with it to choose
                // between a plain return and an indirect jump.
                uint __retaddr = ctx.R14 & ~1u;
                // Each block adds its fetch cost before it runs, and once the total reaches
                // Scheduler.NextEvent, pending events are handled before execution continues.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 3, 3, 0, 1); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Pushes r4–r7 and R14 as five words, with the lowest register at the lowest
                    // address, so the pops at the end read them back in the same order;
                    // SequentialSaving is subtracted because the five stores are consecutive.
                    uint tmp = ctx.R13;
                    uint addr = (tmp - 20);
                    Memory.Write32(addr, ctx.R4);
                    Memory.Write32(addr + 4, ctx.R5);
                    Memory.Write32(addr + 8, ctx.R6);
                    Memory.Write32(addr + 12, ctx.R7);
                    Memory.Write32(addr + 16, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 5);
                    ctx.R13 = tmp - 20;
                };
                // r8–r10 are copied into r5–r7 and pushed as three more words, because this push
                // takes only low registers; the epilogue pops them into r3–r5 and moves them back.
                ctx.R7 = ctx.R10;
                ctx.R6 = ctx.R9;
                ctx.R5 = ctx.R8;
                {
                    uint tmp = ctx.R13;
                    uint addr = (tmp - 12);
                    Memory.Write32(addr, ctx.R5);
                    Memory.Write32(addr + 4, ctx.R6);
                    Memory.Write32(addr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 3);
                    ctx.R13 = tmp - 12;
                };
                // The 20 bytes reserved here hold the five stack-passed words written before
                // CreateMenuDialogueBoxAndPortrait; the add near the end releases them.
                ctx.R13 -= 20; // sub sp,#20
                // Holds the incoming argument until it is passed back in R0 to
                // CreateMenuDialogueBoxAndPortrait.
                ctx.R3 = ctx.R0; // mov r3,r0
                ctx.R0 = 0; // movs r0,#0
                // R8 becomes the level counter for the rising and falling phases, starting at 0.
                ctx.R8 = ctx.R0; // mov r8,r0
                ctx.R0 = 33730616u; // ldr r0,=0x202b038
                ctx.R2 = 0; // movs r2,#0
                // Clearing starts two bytes past 0x202b038, so the first halfword there is left as
                // it was.
                ctx.R0 += 2; // adds r0,#2
                ctx.R1 = 28; // movs r1,#28
                // Stores zero, steps two bytes, decrements R1 and exits once R1 goes negative:
                // starting from 28 that is 29 stores, covering 0x202b03a through 0x202b072.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    Memory.Write16(ctx.R0, (ushort)(ctx.R2)); // strh r2,[r0]
                    ctx.R0 += 2; // adds r0,#2
                    ctx.R1 -= 1; // subs r1,#1
                    {
                        uint _op1 = ctx.R1; uint _op2 = 0; uint _result = _op1 - _op2;
                        ctx.N = (int)_result < 0; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0;
                    };
                    // N differing from V means R1 is below zero as a signed value after the
                    // decrement.
                    if ((ctx.N != ctx.V)) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 3, 3, 2, 0);
                ctx.R0 = 0; // movs r0,#0
                // The words 0, 2, 0, 0 and 48 at R13+0 through R13+16 are the arguments past the
                // fourth; R0 gets the saved argument, and R1–R3 are zero.
                Memory.Write32(ctx.R13, (ctx.R0)); // str r0,[sp]
                ctx.R1 = 2; // movs r1,#2
                Memory.Write32(ctx.R13 + 4, (ctx.R1)); // str r1,[sp,#4]
                Memory.Write32(ctx.R13 + 8, (ctx.R0)); // str r0,[sp,#8]
                Memory.Write32(ctx.R13 + 12, (ctx.R0)); // str r0,[sp,#12]
                ctx.R0 = 48; // movs r0,#48
                Memory.Write32(ctx.R13 + 16, (ctx.R0)); // str r0,[sp,#16]
                {
                    // Copies R3 into R0 with the flags of adding zero, which leaves C and V clear.
                    uint _op1 = ctx.R3; uint _op2 = 0; uint _result = _op1 + _op2;
                    ctx.C = _result < _op1; ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    ctx.R0 = _result;
                };
                ctx.R1 = 0; // movs r1,#0
                ctx.R2 = 0; // movs r2,#0
                ctx.R3 = 0; // movs r3,#0
                ctx.N = (((int)(ctx.R3)) < 0); ctx.Z = ctx.R3 == (0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is loaded before each call; afterwards, if Recomp.IsUnwinding is set and
                // TryResumeAt fails for that value minus one, the method returns at once and skips
                // everything after the call.
                ctx.R14 = 134557689u;
                Funcs.CreateMenuDialogueBoxAndPortrait(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557688u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 1, 1);
                ctx.R1 = 0; // movs r1,#0
                // R9 counts passes of the blink phase, R7 points to the four halfwords at
                // 0x202f1f0 that are rebuilt before AddSprite, and R10 keeps the mask 0xf3ff used
                // twice below.
                ctx.R9 = ctx.R1; // mov r9,r1
                ctx.R7 = 33747440u; // ldr r7,=0x202f1f0
                ctx.R2 = 62463u; // ldr r2,=0xf3ff
                ctx.R10 = ctx.R2; // mov r10,r2
                // One pass per frame, each ending with DrawDialogueBoxString_Async and
                // DungeonRunFrameActions; the only exit is the break inside the branch taken when
                // R8 is above 61.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R3 = ctx.R8; // mov r3,r8
                    {
                        uint _op1 = ctx.R3; uint _op2 = 61; uint _result = _op1 - _op2;
                        ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r3,#61
                    };
                    // Taken when R8 is above 61 as a signed value; R8 starts at 0 and the else
                    // branch adds 1, so the else branch runs 62 times, leaving R8 at 62, before
                    // this branch is first taken.
                    if ((!ctx.Z && (ctx.N == ctx.V))) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        ctx.R2 = 1; // movs r2,#1
                        // R9 is raised before the test, so bit 3 is set for R9 values 8–15, 24–31
                        // and so on, and the sprite is drawn on eight passes out of every sixteen,
                        // starting with the eighth.
                        ctx.R9 += ctx.R2; // add r9,r2
                        ctx.R0 = 8; // movs r0,#8
                        ctx.R3 = ctx.R9; // mov r3,r9
                        ctx.R0 &= ctx.R3; // ands r0,r3
                        ctx.Z = (ctx.R0 == 0);
                        if (ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += 9 + CPUTiming.ROMFetch(37, 10, 12, 1, 8);
                            // The six AND masks together clear bits 8–15, then 128 << 7 = 0x4000
                            // is ORed in, so this halfword becomes (old & 0x00ff) | 0x4000.
                            ctx.R0 = Loads.Halfword(ctx.R7, 471931937u); // ldrh r0,[r7]
                            ctx.R4 = 65279u; // ldr r4,=0x0000feff
                            ctx.R1 = ctx.R4; // mov r1,r4
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R2 = 65023u; // ldr r2,=0x0000fdff
                            ctx.R1 = ctx.R2; // mov r1,r2
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R3 = ctx.R10; // mov r3,r10
                            ctx.R0 &= ctx.R3; // ands r0,r3
                            ctx.R4 = 61439u; // ldr r4,=0x0000efff
                            ctx.R1 = ctx.R4; // mov r1,r4
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R2 = 57343u; // ldr r2,=0x0000dfff
                            ctx.R1 = ctx.R2; // mov r1,r2
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R3 = 16383u; // ldr r3,=0x00003fff
                            ctx.R0 &= ctx.R3; // ands r0,r3
                            ctx.R4 = 128u; // movs r4,#128
                            ctx.R4 = (uint)(ctx.R4 << 7); // lsls r4,r4,#7
                            ctx.R0 |= ctx.R4; // orrs r0,r4
                            Memory.Write16(ctx.R7, (ushort)(ctx.R0)); // strh r0,[r7]
                            ctx.R2 = 252; // movs r2,#252
                            ctx.R2 = (uint)(ctx.R2 << 2); // lsls r2,r2,#2
                            // old & 0xfc00 & 0xf3ff & 0x0fff is zero, 0x3f0 from 252 << 2 passes
                            // both later masks, and 240 << 8 = 0xf000 is ORed in, so the halfword
                            // at R7+4 becomes 0xf3f0 whatever it held.
                            ctx.R0 = Loads.Halfword(ctx.R7 + 4, 35324443u); // ldrh r0,[r7,#4]
                            ctx.R3 = 252; // movs r3,#252
                            ctx.R3 = (uint)(ctx.R3 << 8); // lsls r3,r3,#8
                            ctx.R1 = ctx.R3; // mov r1,r3
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R0 |= ctx.R2; // orrs r0,r2
                            ctx.R4 = 0; // movs r4,#0
                            ctx.R0 |= ctx.R4; // orrs r0,r4
                            ctx.R1 = ctx.R10; // mov r1,r10
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R2 = 15u; // ldr r2,=0x0000000f
                            ctx.R3 = 240u; // movs r3,#240
                            ctx.R3 = (uint)(ctx.R3 << 8); // lsls r3,r3,#8
                            ctx.R4 = 4095u; // ldr r4,=0x00000fff
                            ctx.R1 = ctx.R4; // mov r1,r4
                            ctx.R0 &= ctx.R1; // ands r0,r1
                            ctx.R0 |= ctx.R3; // orrs r0,r3
                            Memory.Write16(ctx.R7 + 4, (ushort)(ctx.R0)); // strh r0,[r7,#4]
                            ctx.R1 = 240u; // movs r1,#240
                            ctx.R1 = (uint)(ctx.R1 << 3); // lsls r1,r1,#3
                            // Keeps the low four bits of the halfword at R7+6 and ORs in 240 << 3
                            // = 0x780.
                            ctx.R0 = Loads.Halfword(ctx.R7 + 6, 1124745994u); // ldrh r0,[r7,#6]
                            ctx.R2 &= ctx.R0; // ands r2,r0
                            ctx.R2 |= ctx.R1; // orrs r2,r1
                            Memory.Write16(ctx.R7 + 6, (ushort)(ctx.R2)); // strh r2,[r7,#6]
                            ctx.R0 = 112; // movs r0,#112
                            Memory.Write16(ctx.R7 + 2, (ushort)(ctx.R0)); // strh r0,[r7,#2]
                            {
                                // AddSprite gets R0 = 0x202f1f0, R1 = 128 << 1 = 256 and R2 = R3 =
                                // 0; C is clear because bit 31 of 128 is zero.
                                ctx.R0 = ctx.R7;
                                uint _op1 = ctx.R0; uint _op2 = 0; uint _value = _op1 + _op2;
                                ctx.V = (int)((_op1 ^ _value) & (_op2 ^ _value)) < 0;
                            }; // mov r0,r7 / adds r0,#0
                            ctx.R1 = 128u; // movs r1,#128
                            ctx.C = (ctx.R1 & (1u << 31)) != 0;
                            ctx.R1 = (uint)(ctx.R1 << 1); // lsls r1,r1,#1
                            ctx.R2 = 0; // movs r2,#0
                            ctx.R3 = 0; // movs r3,#0
                            ctx.N = (((int)(ctx.R3)) < 0); ctx.Z = ctx.R3 == (0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134557887u;
                            Funcs.AddSprite(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557886u)) return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // Reads the halfword at 0x20255f0 + 2; the loop ends only when either of
                        // its two low bits is set, otherwise the blinking continues.
                        ctx.R0 = 33707504u; // ldr r0,=0x20255f0
                        ctx.R0 += 2; // adds r0,#2
                        ctx.R1 = Loads.Halfword(ctx.R0, 1074282504u); // ldrh r1,[r0]
                        ctx.R0 = 3; // movs r0,#3
                        ctx.R0 &= ctx.R1; // ands r0,r1
                        {
                            uint _op1 = ctx.R0; uint _op2 = 0; uint _result = _op1 - _op2;
                            ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r0,#0
                        };
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            break;
                        }
                    }
                    else
                    {
                        // R8 rises by one each pass of the rising phase.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 1, 0, 0, 1);
                        ctx.R4 = 1; // movs r4,#1
                        ctx.R8 += ctx.R4; // add r8,r4
                        ctx.R5 = 0; // movs r5,#0
                        ctx.R1 = ctx.R8; // mov r1,r8
                        // The unsigned shift gives R8's sign bit, added before the arithmetic
                        // shift so that R2 = R8 / 2 rounded toward zero; for R8 = 7, R6 = 7 and R2
                        // = 3.
                        ctx.R0 = ctx.R1 << 0 >> 31;
                        ctx.R6 = ctx.R1 + ctx.R0; // adds r6,r1,r0
                        ctx.R4 = 33738808u; // ldr r4,=0x202d038
                        // Eight calls with R5 = 0..7: R0 = 240 + R5, R1 = 0x202d038 + 4 × R5, R2 =
                        // the level, R3 = 0; over the 62 passes R2 runs 0, 1, 1, 2, 2, …, 31.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R5; // mov r0,r5
                            ctx.R0 += 240; // adds r0,#240
                            {
                                ctx.R1 = ctx.R4;
                                uint _op1 = ctx.R1; uint _op2 = 0; uint _value = _op1 + _op2;
                                ctx.V = (int)((_op1 ^ _value) & (_op2 ^ _value)) < 0;
                            }; // mov r1,r4 / adds r1,#0
                            // The level is recomputed from R6 on every iteration rather than kept
                            // in R2 across the call.
                            ctx.R2 = ((uint)(((int)(ctx.R6)) >> 1)); // asrs r2,r6,#1
                            ctx.C = ((ctx.R6 & 1) != 0);
                            {
                                ctx.R3 = 0; // movs r3,#0
                                ctx.N = (((int)(ctx.R3)) < 0); ctx.Z = ctx.R3 == (0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134557733u;
                                Funcs.SetBGPaletteBufferColorRGB(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557732u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            };
                            ctx.R4 += 4; // adds r4,#4
                            ctx.R5 += 1; // adds r5,#1
                            {
                                uint _op1 = ctx.R5; uint _op2 = 7; uint _result = _op1 - _op2;
                                ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r5,#7
                            };
                            // Z clear and N equal to V means R5 is above 7, so the loop stops
                            // after the call with R0 = 247.
                            if ((!ctx.Z && (ctx.N == ctx.V))) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    };
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134557903u;
                    // Both branches meet here, so a frame is drawn on every pass of the rising and
                    // blinking phases.
                    Funcs.DrawDialogueBoxString_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557902u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // DungeonRunFrameActions gets R0 = 9 on every frame; N and Z follow the movs
                    // of 9, so both are clear.
                    ctx.R0 = 9u;
                    {
                        uint _value = ctx.R0;
                        ctx.N = (((int)(_value)) < 0); ctx.Z = _value == (0); // movs r0,#9
                    };
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134557909u;
                    Funcs.DungeonRunFrameActions(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557908u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R8; // mov r0,r8
                {
                    uint _op1 = ctx.R0; uint _op2 = 0; uint _result = _op1 - _op2;
                    ctx.N = (int)_result < 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r0,#0
                };
                // A negative R8 skips the falling phase; the loop above leaves only from its
                // branch taken with R8 above 61.
                if ((ctx.N != ctx.V)) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    // R9 no longer counts blink passes and now holds the 0x202d038 table base for
                    // the inner loop.
                    ctx.R1 = 33738808u; // ldr r1,=0x202d038
                    ctx.R9 = ctx.R1; // mov r9,r1
                    // Each pass computes R7 = R8 − 1 first, passes R8 / 2 to eight palette calls,
                    // draws a frame and then sets R8 = R7; from R8 = 62 that is 63 passes with
                    // levels 31, 30, 30, …, 0, 0.
                    while (true)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                        ctx.R5 = 0; // movs r5,#0
                        // R7 carries the next counter value across the calls and is copied into R8
                        // after the frame.
                        ctx.R7 = ctx.R8; // mov r7,r8
                        ctx.R7 -= 1; // subs r7,#1
                        ctx.R2 = ctx.R8; // mov r2,r8
                        ctx.R0 = ctx.R2 << 0 >> 31;
                        ctx.R6 = ctx.R2 + ctx.R0; // adds r6,r2,r0
                        ctx.R4 = ctx.R9; // mov r4,r9
                        // Same pattern as the rising phase: R0 = 240..247, R1 = R9 + 4 × R5, R3 =
                        // 0.
                        while (true)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            ctx.R0 = ctx.R5; // mov r0,r5
                            ctx.R0 += 240; // adds r0,#240
                            {
                                ctx.R1 = ctx.R4;
                                uint _op1 = ctx.R1; uint _op2 = 0; uint _value = _op1 + _op2;
                                ctx.V = (int)((_op1 ^ _value) & (_op2 ^ _value)) < 0;
                            }; // mov r1,r4 / adds r1,#0
                            ctx.R2 = ((uint)(((int)(ctx.R6)) >> 1)); // asrs r2,r6,#1
                            ctx.C = ((ctx.R6 & 1) != 0);
                            {
                                ctx.R3 = 0; // movs r3,#0
                                ctx.N = (((int)(ctx.R3)) < 0); ctx.Z = ctx.R3 == (0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134557979u;
                                Funcs.SetBGPaletteBufferColorRGB(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557978u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            };
                            ctx.R4 += 4; // adds r4,#4
                            ctx.R5 += 1; // adds r5,#1
                            {
                                uint _op1 = ctx.R5; uint _op2 = 7; uint _result = _op1 - _op2;
                                ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r5,#7
                            };
                            if ((!ctx.Z && (ctx.N == ctx.V))) break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134557991u;
                        Funcs.DrawDialogueBoxString_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557990u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = 9u;
                        {
                            uint _value = ctx.R0;
                            ctx.N = (((int)(_value)) < 0); ctx.Z = _value == (0); // movs r0,#9
                        };
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134557997u;
                        Funcs.DungeonRunFrameActions(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134557996u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R8 = ctx.R7; // mov r8,r7
                        ctx.R3 = ctx.R8; // mov r3,r8
                        {
                            uint _op1 = ctx.R3; uint _op2 = 0; uint _result = _op1 - _op2;
                            ctx.N = (int)_result < 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r3,#0
                        };
                        // Exits when R8 is negative, that is after the pass run with R8 = 0.
                        if ((ctx.N != ctx.V)) break;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // ShowWindows gets R0 = 0, R1 = 1 and R2 = 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = 0u;
                {
                    ctx.R1 = 1u;
                    ctx.R2 = 1u;
                    ctx.N = (((int)(ctx.R2)) < 0); ctx.Z = ctx.R2 == (0); // movs r1,#1, movs r2,#1
                };
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558015u;
                Funcs.ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558014u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 9u;
                {
                    uint _value = ctx.R0;
                    ctx.N = (((int)(_value)) < 0); ctx.Z = _value == (0); // movs r0,#9
                };
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558021u;
                // One more frame is run before LoadDungeonMapPalette.
                Funcs.DungeonRunFrameActions(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558020u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558025u;
                Funcs.LoadDungeonMapPalette(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558024u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                ctx.R5 = 0; // movs r5,#0
                ctx.R4 = 33738808u; // ldr r4,=0x202d038
                // For R5 = 0..7, SetBGPaletteBufferColorArray gets R0 = 240 + R5 and R1 =
                // 0x202d038 + 4 × R5, the same entry indices and table slots used in both level
                // phases.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R5; // mov r0,r5
                    ctx.R0 += 240; // adds r0,#240
                    {
                        ctx.R1 = ctx.R4;
                        uint _op1 = ctx.R1; uint _op2 = 0; uint _result = _op1 + _op2;
                        // Mirrors mov r1,r4 with the flags of adding zero, so N and Z come from
                        // the table pointer and C and V are clear.
                        ctx.N = (((int)(_result)) < 0); ctx.Z = _result == (0); ctx.C = _result < _op1; ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0;
                    };
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134558039u;
                    Funcs.SetBGPaletteBufferColorArray(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558038u)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R4 += 4; // adds r4,#4
                    ctx.R5 += 1; // adds r5,#1
                    {
                        uint _op1 = ctx.R5; uint _op2 = 7; uint _result = _op1 - _op2;
                        ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r5,#7
                    };
                    if ((!ctx.Z && (ctx.N == ctx.V))) break;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // DungeonWaitFrames_Async gets R0 = 8 and R1 = 9.
                ctx.R0 = 8;
                ctx.R1 = 9u;
                {
                    ctx.N = (((int)(ctx.R1)) < 0); ctx.Z = ctx.R1 == (0);
                }; // movs r0,#8 / movs r1,#9
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134558055u;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558054u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                // The epilogue follows the prologue in reverse: it releases the argument area,
                // pops three words into r3–r5 and moves them to r8–r10, pops r4–r7 and then pops
                // the saved R14 word.
                ctx.R13 += 20; // add sp,#20
                {
                    uint _tmp = ctx.R13;
                    uint _addr = _tmp;
                    ctx.R3 = Memory.Read32(_addr, 1184974497u); ctx.R4 = Memory.Read32(_addr + 4, 1184974497u); ctx.R5 = Memory.Read32(_addr + 8, 1184974497u); // pop {r3,r4,r5}
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
                    ctx.R13 = _tmp + 12;
                };
                ctx.R8 = ctx.R3; // mov r8,r3
                ctx.R9 = ctx.R4; // mov r9,r4
                ctx.R10 = ctx.R5; // mov r10,r5
                {
                    uint _tmp = ctx.R13;
                    uint _addr = _tmp;
                    ctx.R4 = Memory.Read32(_addr, 1191200512u); ctx.R5 = Memory.Read32(_addr + 4, 1191200512u); ctx.R6 = Memory.Read32(_addr + 8, 1191200512u); ctx.R7 = Memory.Read32(_addr + 12, 1191200512u); // pop {r4,r5,r6,r7}
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                    ctx.R13 = _tmp + 16;
                };
                {
                    uint _tmp = ctx.R13;
                    uint _addr = _tmp;
                    // If the popped word matches __retaddr with bit 0 ignored, the method simply
                    // returns. A target whose offset from 134557626 is below 450 (the unsigned
                    // subtraction makes lower targets wrap to large values) throws JumpError. Any
                    // other target goes to Recomp.IndirectJump.
                    ctx.R0 = Memory.Read32(_addr, 0u); // pop {r0}
                    ctx.R13 = _tmp + 4;
                    uint _target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                    if ((_target & ~1u) != __retaddr) {
                        if ((_target & ~1u) - 134557626u < 450u) throw Recomp.JumpError("sub_8052FB8", 134558068u, _target);
                        Recomp.IndirectJump(ctx, _target);
                    }
                };
            }

            /// <summary>
            /// Leaves in R0 whatever GetDungeonName1 returns there, since nothing after that call
            /// writes R0; the saved R14 is popped into R1 instead.
            /// </summary>
            public static void GetCurrentDungeonName(RecompContext ctx)
            {
                // R14 with bit 0 cleared, compared at the end with the popped word to decide how
                // to return.
                uint __retaddr = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                {
                    // Only R14 is pushed, as one word, and it is popped into R1 at the end.
                    uint _tmp = ctx.R13;
                    uint _addr = _tmp - 4;
                    Memory.Write32(_addr, ctx.R14);
                    ctx.R13 = _addr;
                }; // push {lr}
                // The word at 0x203b418 is used as a base pointer in R1; 207 << 3 gives the offset
                // 1656.
                ctx.R0 = 33797144u; // ldr r0,=0x203b418
                ctx.R1 = Loads.Word(ctx.R0, 13762770u); // ldr r1,[r0]
                ctx.R2 = 207; // movs r2,#207
                ctx.R2 = (uint)(ctx.R2 << 3); // lsls r2,r2,#3
                ctx.R0 = ctx.R1 + ctx.R2; // adds r0,r1,r2
                ctx.R0 = Memory.Read8(ctx.R0, 3490107398u); // ldrb r0,[r0]
                {
                    uint _op1 = ctx.R0; uint _op2 = 1; uint _result = _op1 - _op2;
                    ctx.Z = _result == 0; ctx.C = _op1 >= _op2; ctx.V = (int)((_op1 ^ _op2) & (_op1 ^ _result)) < 0; // cmp r0,#1
                };
                // When the byte at base + 1656 equals 1, GetDungeonName1 gets 63 instead of a byte
                // read from the structure.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 63u;
                    {
                        ctx.N = (((int)(ctx.R0)) < 0); ctx.Z = ctx.R0 == (0); // movs r0,#63
                    };
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Otherwise R2 becomes 1656 − 52 = 1604 and the byte at base + 1604 is passed;
                    // for example, a 0 at offset 1656 leads here.
                    ctx.R2 -= 52; // subs r2,#52
                    {
                        uint _op1 = ctx.R1; uint _op2 = ctx.R2; uint _result = _op1 + _op2;
                        ctx.N = (int)_result < 0; ctx.Z = _result == 0; ctx.C = _result < _op1; ctx.V = (int)((_op1 ^ _result) & (_op2 ^ _result)) < 0; // adds r0,r1,r2
                        ctx.R0 = _result;
                    };
                    ctx.R0 = Memory.Read8(ctx.R0, 0u); // ldrb r0,[r0]
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                };
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // As in sub_8052FB8, a failed resume during unwinding makes the method return
                // before the pop.
                ctx.R14 = 134558115u;
                Funcs.GetDungeonName1(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134558114u)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint _tmp = ctx.R13;
                    uint _addr = _tmp;
                    // Returns plainly when the popped word matches __retaddr; a target whose
                    // offset from 134558078 is below 40 throws JumpError, and any other target
                    // goes to Recomp.IndirectJump.
                    ctx.R1 = Memory.Read32(_addr, 0u); // pop {r1}
                    ctx.R13 = _tmp + 4;
                    uint _target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                    if ((_target & ~1u) != __retaddr) {
                        if ((_target & ~1u) - 134558078u < 40u) throw Recomp.JumpError("GetCurrentDungeonName", 134558116u, _target);
                        Recomp.IndirectJump(ctx, _target);
                    }
                };
            }
        }
    }
}
