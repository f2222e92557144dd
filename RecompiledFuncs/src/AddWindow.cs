/*
 * AddWindow fills one 72-byte record, picked from an array by the fifth argument, using values
 * from a template (sixth argument) and a two-halfword position offset (ninth argument). It then
 * draws a window through the Put*Tilemap helpers unless the template's first byte says not to: a
 * top border, then for each row a left border, a run of fill cells and a right border, and finally
 * a bottom border. It may also call PrepareTextbox_8008C6C. All work goes through the shared
 * RecompContext registers and Memory, with a stack frame built and torn down the way Thumb push
 * and pop lay it out. Arguments after the fourth are read from that emulated stack. Cycle costs go
 * into the shared Scheduler counter, and HandleEvents runs whenever Cycles reaches NextEvent.
 * After each helper call the method returns early if an unwind cannot resume there.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {public static void AddWindow(RecompContext ctx) {
            // The link register is kept with its Thumb bit cleared. At exit the popped return
            // target is compared with it, and any mismatch leads to an indirect jump or an error
            // instead of a plain return.
            uint _savedReturn = ctx.R14 & ~1u;
            Cycles += 18 + ROMFetch(9, 7, 14, 18, 7);
            // Events are checked here at entry and again at the top of each loop pass, so a long
            // drawing run still lets scheduled events run.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4-r7,lr}
            {
                  // The five registers fill the 20 bytes below the incoming stack pointer, lowest
                  // register at the lowest address; the matching pops at the end read them back in
                  // that order.
                  Memory.Write32(ctx.R13 - 20, ctx.R4);
                  Memory.Write32(ctx.R13 - 16, ctx.R5);
                  Memory.Write32(ctx.R13 - 12, ctx.R6);
                  Memory.Write32(ctx.R13 - 8, ctx.R7);
                  Memory.Write32(ctx.R13 - 4, ctx.R14);
                  // SequentialSaving is subtracted to give back the cheaper cost of the sequential
                  // words in a multi-word store.
                  Cycles -= SequentialSaving(ctx.R13 - 20, 5);
            }
            // Adding 0xFFFFFFEC wraps to subtracting 20, so the stack pointer drops below the five
            // saved words.
            ctx.R13 += 0xFFFFFFEC;
            // r8 to r10 go through r5 to r7 to be pushed; the epilogue pops them into r3 to r5 and
            // moves them back.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // push {r5,r6,r7}
            {
                  Memory.Write32(ctx.R13 - 12, ctx.R5);
                  Memory.Write32(ctx.R13 - 8, ctx.R6);
                  Memory.Write32(ctx.R13 - 4, ctx.R7);
                  Cycles -= SequentialSaving(ctx.R13 - 12, 3);
            }
            ctx.R13 += 0xFFFFFFF4;
            // The frame is now 20 + 12 + 36 = 68 bytes, so the caller's stack arguments start at
            // sp+0x44: the fifth argument is at 0x44, the sixth at 0x48, and so on up to the tenth
            // at 0x58.
            ctx.R13 -= 36; // sub sp,#0x24
            // r0 (the array base) is spilled to sp+4, and r1 and r2 stay in r7 and r6 for later
            // offset sums. r3 goes to sp+8 because every Put*Tilemap call takes it at sp+0 as its
            // stack argument.
            Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R7 = ctx.R1;
            ctx.R6 = ctx.R2;
            Memory.Write32(ctx.R13 + 8, ctx.R3);
            // The seventh argument becomes a byte flag at sp+12, the eighth stays in r3, the ninth
            // points to two signed halfword offsets, and the tenth becomes a byte at sp+16.
            ctx.R1 = Word(ctx.R13 + 76, 2585106965u);
            ctx.R3 = Word(ctx.R13 + 80, 2551617558u);
            ctx.R2 = Word(ctx.R13 + 84, 101254665u);
            ctx.R0 = Word(ctx.R13 + 88, 235474441u);
            // Shifting left then right by 24 keeps only the low byte, so 0x1234 becomes 0x34.
            // sp+12 is only ever tested for zero, and sp+16 is passed as r3 to the top and bottom
            // border calls.
            ctx.R1 <<= 24;
            ctx.R1 >>= 24;
            Memory.Write32(ctx.R13 + 12, ctx.R1);
            ctx.R0 <<= 24;
            ctx.R0 >>= 24;
            Memory.Write32(ctx.R13 + 16, ctx.R0);
            ctx.R1 = Word(ctx.R13 + 68, 406853696u); // ldr r1,[sp,#0x44]
            // mov r0,r1
            ctx.R0 = ctx.R1;
            // The record address is base + index*72, built as index*9*8 without a multiply. For
            // index 3: 3<<3 = 24, plus 3 = 27, and 27<<3 = 216.
            ctx.R0 <<= 3;
            ctx.R0 += ctx.R1;
            ctx.R0 <<= 3;
            // ldr r4,[sp,#4]
            ctx.R4 = Word(ctx.R13 + 4, 2551355410u);
            ctx.R5 = ctx.R4 + ctx.R0;
            ctx.R0 = Word(ctx.R13 + 72, 1593925377u); // ldr r0,[sp,#0x48]
            ctx.R4 = 8;
            // The column (x) is the template halfword at +8 plus the offset halfword at +0; for
            // example 2 + 5 gives 7. It stays at sp+20 for the left border calls in the row loop.
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R4, 1594908432u); // ldrsh r1, [r0, r4]
            ctx.R4 = 0;
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R4, 2433061125u); // ldrsh r0, [r2, r4]
            ctx.R1 += ctx.R0;
            Memory.Write32(ctx.R13 + 20, ctx.R1);
            ctx.R0 = Word(ctx.R13 + 72, 1593925377u); // ldr r0,[sp,#0x48]
            ctx.R4 = 10;
            ctx.R1 = SignedHalfword(ctx.R0 + ctx.R4, 1594908432u); // ldrsh r1, [r0, r4]
            ctx.R4 = 2;
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R4, 1181238888u); // ldrsh r0, [r2, r4]
            // The row (y) is the template halfword at +10 plus the offset halfword at +2. It stays
            // in r4 until drawing starts.
            ctx.R4 = ctx.R1 + ctx.R0;
            ctx.R0 = ctx.R13;
            // Reading the sum back from sp+20 as a halfword stores only its low 16 bits at record
            // +0.
            ctx.R0 = Halfword(ctx.R0 + 20, 2154594412u); // ldrh r0, [r0, #0x14]
            Memory.Write16(ctx.R5, (ushort)ctx.R0);
            Memory.Write16(ctx.R5 + 2, (ushort)ctx.R4);
            ctx.R1 = Word(ctx.R13 + 72, 2158526632u); // ldr r1,[sp,#0x48]
            // Record halfwords +4, +6 and +8 come from template +12, +14 and +16. +4 is later the
            // number of fill columns, +6 sets the row count, and +8 decides whether anything is
            // drawn.
            ctx.R0 = Halfword(ctx.R1 + 12, 2315815432u); // ldrh r0, [r1, #0xc]
            Memory.Write16(ctx.R5 + 4, (ushort)ctx.R0);
            ctx.R0 = Halfword(ctx.R1 + 16, 2311621064u); // ldrh r0, [r1, #0x10]
            Memory.Write16(ctx.R5 + 8, (ushort)ctx.R0);
            ctx.R0 = Halfword(ctx.R1 + 14, 1749575752u); // ldrh r0, [r1, #0xe]
            Memory.Write16(ctx.R5 + 6, (ushort)ctx.R0);
            // Template word +4 is copied to record +12. Comparisons of this value with 6 choose
            // the header layout, and r0 still holds it for the compare just below.
            ctx.R0 = Word(ctx.R1 + 4, 1630232875u); // ldr r0,[r1,#4]
            Memory.Write32(ctx.R5 + 12, ctx.R0);
            // The eighth argument goes to +16, and it is also the value +20 gets when +12 equals
            // 6.
            Memory.Write32(ctx.R5 + 16, ctx.R3);
            // cmp r0,#6
            ctx.Z = (ctx.R0 - 6) == 0u;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(0, 1, 1, 0, 0);
                Memory.Write32(ctx.R5 + 20, ctx.R3);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += 3 + ROMFetch(0, 1, 3, 1, 3);
            ctx.R2 = Word(ctx.R13 + 72, 1578196497u); // ldr r2,[sp,#0x48]
            ctx.R0 = 18;
            // In the other case, +20 = template halfword +18 * record halfword +4 + eighth
            // argument; for example 2*10 + 100 = 120. Multiply charges a cost that depends on the
            // operand.
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R0, 1588092584u);
            ctx.R2 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 404232216u);
            Cycles += Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
            ctx.R0 += ctx.R3;
            Memory.Write32(ctx.R5 + 20, ctx.R0);
        L0:
            Cycles += 5 + ROMFetch(3, 3, 5, 4, 2);
            // ldr r0,[r5,#0x10]
            ctx.R0 = Word(ctx.R5 + 16, 405805104u);
            // lsl r0,r0,#5
            ctx.R0 <<= 5;
            // add r0,r6,r0
            ctx.R0 += ctx.R6;
            // +24 = arg2 + (+16 << 5), so each unit of +16 is 32 bytes; for example 100 gives arg2
            // + 3200.
            Memory.Write32(ctx.R5 + 24, ctx.R0);
            ctx.R0 = Word(ctx.R5 + 20, 405870641u); // ldr r0,[r5,#0x14]
            ctx.R0 <<= 5;
            // r0 keeps +20*32 so that +28 (from arg2) and +40 (from arg1, below) use the same
            // offset from different bases.
            ctx.R1 = ctx.R6 + ctx.R0;
            Memory.Write32(ctx.R5 + 28, ctx.R1);
            ctx.R3 = Word(ctx.R13 + 72, 1603887001u); // ldr r3,[sp,#0x48]
            ctx.R6 = 18;
            ctx.R1 = SignedHalfword(ctx.R3 + ctx.R6, 406329400u);
            // Template halfword +18 is copied to record +36; the same value feeds the +20 and +44
            // sizes.
            Memory.Write32(ctx.R5 + 36, ctx.R1);
            ctx.R0 += ctx.R7;
            Memory.Write32(ctx.R5 + 40, ctx.R0);
            // r3 keeps the +12 value through the zero test that sets byte +69.
            ctx.R3 = Word(ctx.R5 + 12, 3507081481u); // ldr r3,[r5,#0xc]
            // cmp r3,#6
            ctx.Z = (ctx.R3 - 6) == 0u;
            // In the header case the product is width * (halfword +6 + template +18); otherwise it
            // is width * halfword +6. Both paths join at L1 with the product in r0.
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 4 + ROMFetch(1, 0, 4, 1, 4);
                ctx.R7 = 4;
                ctx.R2 = SignedHalfword(ctx.R5 + ctx.R7, 1583898216u);
                ctx.R1 = 6;
                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 655501074u);
                ctx.R6 = Word(ctx.R13 + 72, 1609654257u); // ldr r6,[sp,#0x48]
                ctx.R7 = 18;
                ctx.R1 = SignedHalfword(ctx.R6 + ctx.R7, 1129333584u);
                ctx.R0 += ctx.R1;
                Cycles += Multiply(ctx.R0);
                ctx.R0 = ctx.R2 * ctx.R0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 2);
            ctx.R0 = 4;
            ctx.R1 = SignedHalfword(ctx.R5 + ctx.R0, 1588092584u);
            ctx.R2 = 6;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R2, 20971840u);
            Cycles += Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
        L1:
            Cycles += 1 + ROMFetch(4, 3, 4, 2, 1);
            // +44 is that product times 32; for example width 10 and height 4 in the plain case
            // gives 40*32 = 1280.
            ctx.R0 <<= 5;
            Memory.Write32(ctx.R5 + 44, ctx.R0);
            // Record words +48, +52 and +56 start at zero.
            ctx.R0 = 0;
            Memory.Write32(ctx.R5 + 48, ctx.R0);
            Memory.Write32(ctx.R5 + 52, ctx.R0);
            Memory.Write32(ctx.R5 + 56, ctx.R0);
            ctx.R6 = 4;
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R6, 940062728u);
            // +32 = width*8 - 8; width 10 gives 72, and width 0 wraps to 0xFFFFFFF8.
            ctx.R0 <<= 3;
            ctx.R0 -= 8;
            Memory.Write32(ctx.R5 + 32, ctx.R0);
            ctx.R1 = 0;
            // cmp r3,#0
            ctx.Z = (ctx.R3 - 0) == 0u;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 1;
            }
            Cycles += 1 + ROMFetch(3, 1, 2, 0, 1);
            ctx.R0 = ctx.R5;
            ctx.R0 += 69;
            Memory.Write8(ctx.R0, (byte)ctx.R1); // strb r1, [r0]
            ctx.R7 = 8;
            // When halfword +8 is zero, the code jumps straight to the epilogue. Nothing is drawn,
            // PrepareTextbox_8008C6C is not called, and byte +70 is not cleared.
            ctx.R0 = SignedHalfword(ctx.R5 + ctx.R7, 3506491648u);
            // cmp r0,#0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            // These flags copy a compare with zero; only Z is read.
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L4;
            }
            Cycles += 2 + ROMFetch(4, 1, 2, 1, 1);
            ctx.R0 = Word(ctx.R13 + 72, 547365024u); // ldr r0,[sp,#0x48]
            // The template's first byte is masked with 0xA0. Drawing is skipped only when bit 7 is
            // set and bit 5 is clear (value 0x80); any other mix draws.
            ctx.R1 = Memory.Read8(ctx.R0, 1074282504u); // ldrb r1, [r0]
            ctx.R0 = 160;
            ctx.R0 &= ctx.R1;
            ctx.R1 = ctx.R5;
            ctx.R1 = ctx.R1 + 70;
            // The address of record byte +70 is kept at sp+28 so that it can be cleared after
            // drawing, whether drawing happens or not.
            Memory.Write32(ctx.R13 + 28, ctx.R1);
            // cmp r0,#0x80
            ctx.Z = (ctx.R0 - 128) == 0u;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                // sub r7,r4,#1
                ctx.R7 = ctx.R4 + 0xFFFFFFFF;
                ctx.R0 = Word(ctx.R5 + 12, 3508850980u); // ldr r0,[r5,#0xc]
                // cmp r0,#6
                ctx.Z = (ctx.R0 - 6) == 0u;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    // r8 is the starting fill value: 0 when the sp+12 flag is zero, otherwise
                    // record word +20.
                    ctx.R2 = 0;
                    // mov r8,r2
                    ctx.R8 = ctx.R2;
                    ctx.R3 = Word(ctx.R13 + 12, 3489779713u); // ldr r3,[sp,#0xc]
                    // cmp r3,#0
                    ctx.Z = (ctx.R3 - 0) == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                        ctx.R6 = Word(ctx.R5 + 20, 2551355410u); // ldr r6,[r5,#0x14]
                        // mov r8,r6
                        ctx.R8 = ctx.R6;
                    }
                    Cycles += 3 + ROMFetch(4, 0, 1, 3, 1);
                    ctx.R0 = Word(ctx.R13 + 72, 2567084290u); // ldr r0,[sp,#0x48]
                    // The header top border is called with r0 = record, r1 = y - 1, r2 = r8, r3 =
                    // template word +20, and the third argument at sp+0.
                    ctx.R3 = Word(ctx.R0 + 20, 2432733440u); // ldr r3, [r0, #0x14]
                    ctx.R1 = Word(ctx.R13 + 8, 472390696u); // ldr r1,[sp,#8]
                    Memory.Write32(ctx.R13 + 0, ctx.R1);
                    // mov r0,r5
                    ctx.R0 = ctx.R5;
                    // mov r1,r7
                    ctx.R1 = ctx.R7;
                    // These flags copy the register move and are not read before the call.
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0u;
                    ctx.C = false;
                    ctx.V = false;
                    // mov r2,r8
                    ctx.R2 = ctx.R8;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134243967u; // 0x8005ff7f
                    Funcs.PutHeaderWindowTopBorderTilemap(ctx);
                    // If an unwind is in progress and cannot resume at this call site, the method
                    // returns at once and its frame is left unpopped.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134243966u)) return;
                    Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // add r7,r4,#2
                    ctx.R7 = ctx.R4 + 2;
                    ctx.R2 = Word(ctx.R13 + 12, 3490304009u); // ldr r2,[sp,#0xc]
                    // cmp r2,#0
                    ctx.Z = (ctx.R2 - 0) == 0u;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // When the flag is set, the fill start is +20 + (template +18 + 2) *
                        // width. For example, 120 + 4*10 = 160. When the flag is clear, the start
                        // is 0.
                        Cycles += 4 + ROMFetch(2, 0, 3, 2, 3);
                        ctx.R3 = 4;
                        // ldrsh r1, [r5, r3]
                        ctx.R1 = SignedHalfword(ctx.R5 + ctx.R3, 638723602u);
                        ctx.R4 = Word(ctx.R13 + 72, 1604345760u); // ldr r4,[sp,#0x48]
                        ctx.R6 = 18;
                        ctx.R0 = SignedHalfword(ctx.R4 + ctx.R6, 1128350529u);
                        ctx.R0 += 2;
                        Cycles += Multiply(ctx.R1);
                        ctx.R1 = ctx.R0 * ctx.R1;
                        ctx.R0 = Word(ctx.R5 + 20, 3758153728u); // ldr r0,[r5,#0x14]
                        ctx.R0 += ctx.R1;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // mov r0,#0
                    ctx.R0 = 0;
                L2:
                    Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                    // mov r8,r0
                    ctx.R8 = ctx.R0;
                    ctx.R1 = 6;
                    ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 2416349190u);
                    // In the header layout the row count is halfword +6 minus 2; a height of 1
                    // gives -1, and the row loop then never runs.
                    ctx.R0 -= 2;
                    // str r0,[sp,#0x18]
                    Memory.Write32(ctx.R13 + 24, ctx.R0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                // In the plain layout, the top border is called with r0 = record, r1 = y - 1, r2 =
                // the third argument, and r3 = the tenth argument's low byte.
                Cycles += 2 + ROMFetch(2, 0, 2, 1, 1);
                // mov r0,r5
                ctx.R0 = ctx.R5;
                // mov r1,r7
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = Word(ctx.R13 + 8, 4026593280u); // ldr r2,[sp,#8]
                ctx.R3 = Word(ctx.R13 + 16, 4167366756u); // ldr r3,[sp,#0x10]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134244021u; // 0x800603b5
                Funcs.PutWindowTopBorderTilemap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244020u)) return;
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                // In the plain layout, fill rows start at y itself. r8 follows the same flag rule
                // as in the header layout, and the row count is the full halfword +6.
                ctx.R7 = ctx.R4;
                ctx.R2 = 0;
                // mov r8,r2
                ctx.R8 = ctx.R2;
                ctx.R3 = Word(ctx.R13 + 12, 3489779713u); // ldr r3,[sp,#0xc]
                // cmp r3,#0
                ctx.Z = (ctx.R3 - 0) == 0u;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
                    ctx.R4 = Word(ctx.R5 + 20, 537272326u); // ldr r4,[r5,#0x14]
                    // mov r8,r4
                    ctx.R8 = ctx.R4;
                }
                Cycles += 1 + ROMFetch(1, 0, 0, 1, 1);
                ctx.R0 = 6;
                ctx.R6 = SignedHalfword(ctx.R5 + ctx.R0, 553656576u);
                // str r6,[sp,#0x18]
                Memory.Write32(ctx.R13 + 24, ctx.R6);
            L3:
                Cycles += 1 + ROMFetch(5, 1, 1, 1, 0);
                // r9 is the row index, counting from 0. sp+28 is rewritten with the same record
                // +70 address.
                ctx.R1 = 0;
                // mov r9,r1
                ctx.R9 = ctx.R1;
                ctx.R2 = ctx.R5;
                ctx.R2 = ctx.R2 + 70;
                Memory.Write32(ctx.R13 + 28, ctx.R2);
                ctx.R3 = Word(ctx.R13 + 24, 3660962357u); // ldr r3,[sp,#0x18]
                {
                    var lhs = ctx.R9;
                    var rhs = ctx.R3;
                    var res = lhs - rhs;
                    ctx.N = (int)res < 0;
                    ctx.V = ((int)lhs < 0 != (int)rhs < 0) && ((int)res < 0 != (int)lhs < 0);
                }
                // The signed test N == V means 0 >= count, so the row loop is skipped when the
                // count is zero or negative.
                if (ctx.N == ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Window fill loop
                    while (true) {
                        Cycles += 2 + ROMFetch(5, 0, 2, 1, 2);
                        if (Cycles >= NextEvent) HandleEvents(ctx);
                        // The left border goes at column x - 1, on row r7, with row index r9 in
                        // r3.
                        ctx.R4 = Word(ctx.R13 + 20, 2650971650u); // ldr r4,[sp,#0x14]
                        ctx.R4 -= 1;
                        ctx.R6 = Word(ctx.R13 + 8, 472390696u); // ldr r6,[sp,#8]
                        Memory.Write32(ctx.R13 + 0, ctx.R6);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R4;
                        ctx.R2 = ctx.R7;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = ctx.R9;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134244079u; // 0x800603ef
                        Funcs.PutWindowLeftBorderTilemap(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244078u)) return;
                        // After the call, r4 restarts at x and r6 counts columns. The next row
                        // (r10) and next row index (sp+32) are saved here and read back after the
                        // right border call.
                        Cycles += 2 + ROMFetch(5, 1, 3, 0, 2);
                        ctx.R4 = Word(ctx.R13 + 20, 553918724u); // ldr r4,[sp,#0x14]
                        ctx.R6 = 0;
                        ctx.R1 = 4;
                        ctx.R0 = SignedHalfword(ctx.R5 + ctx.R1, 1183991442u);
                        ctx.R2 = ctx.R7 + 1;
                        // mov r10,r2
                        ctx.R10 = ctx.R2;
                        ctx.R3 = ctx.R9;
                        ctx.R3 = ctx.R3 + 1;
                        // str r3,[sp,#0x20]
                        Memory.Write32(ctx.R13 + 32, ctx.R3);
                        // cmp r6,r0
                        {
                            var lhs = ctx.R6;
                            var rhs = ctx.R0;
                            var res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = ((int)lhs < 0 != (int)rhs < 0) && ((int)res < 0 != (int)lhs < 0);
                        }
                        // The inner loop runs only while the column counter is below width, which
                        // is reread from record +4 on each pass; a width of 0 or less draws no
                        // fill cells.
                        if (ctx.N == ctx.V) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // Inner window fill loop
                            while (true) {
                                Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
                                if (Cycles >= NextEvent) HandleEvents(ctx);
                                ctx.R0 = Word(ctx.R13 + 8, 472390696u); // ldr r0,[sp,#8]
                                Memory.Write32(ctx.R13 + 0, ctx.R0);
                                ctx.R0 = ctx.R5;
                                ctx.R1 = ctx.R4;
                                ctx.R2 = ctx.R7;
                                ctx.N = (int)ctx.R2 < 0;
                                ctx.Z = ctx.R2 == 0u;
                                ctx.C = false;
                                ctx.V = false;
                                ctx.R3 = ctx.R8;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134244117u; // 0x80060415
                                // Each fill cell is drawn with r0 = record, r1 = column r4, r2 =
                                // row r7, r3 = r8, and the third argument at sp+0.
                                Funcs.PutWindowFillTilemap(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244116u)) return;
                                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                                ctx.R4 += 1;
                                ctx.R1 = Word(ctx.R13 + 12, 3489779713u); // ldr r1,[sp,#0xc]
                                // cmp r1,#0
                                ctx.Z = (ctx.R1 - 0) == 0u;
                                // r8 goes up by one per cell only when the sp+12 flag is nonzero.
                                // For example, from 160 with width 10, one row uses 160 to 169 and
                                // the next row starts at 170; with the flag clear, every cell gets
                                // the same value.
                                if (ctx.Z) {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                                    ctx.R2 = 1;
                                    ctx.R8 = ctx.R8 + ctx.R2;
                                }
                                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                                ctx.R6 += 1;
                                ctx.R3 = 4;
                                // ldrsh r0, [r5, r3]
                                ctx.R0 = SignedHalfword(ctx.R5 + ctx.R3, 3689733100u);
                                {
                                    var lhs = ctx.R6;
                                    var rhs = ctx.R0;
                                    var res = lhs - rhs;
                                    ctx.N = (int)res < 0;
                                    ctx.V = ((int)lhs < 0 != (int)rhs < 0) && ((int)res < 0 != (int)lhs < 0);
                                }
                                if (ctx.N == ctx.V) break;
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        Cycles += 1 + ROMFetch(5, 0, 1, 1, 1);
                        ctx.R6 = Word(ctx.R13 + 8, 472390696u); // ldr r6,[sp,#8]
                        Memory.Write32(ctx.R13 + 0, ctx.R6);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R4;
                        ctx.R2 = ctx.R7;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0u;
                        ctx.C = false;
                        ctx.V = false;
                        ctx.R3 = ctx.R9;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134244155u; // 0x8006043b
                        // The right border lands at column x + width, because r4 was incremented
                        // once per fill cell.
                        Funcs.PutWindowRightBorderTilemap(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244154u)) return;
                        Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                        ctx.R7 = ctx.R10;
                        ctx.R0 = Word(ctx.R13 + 32, 2567346438u); // ldr r0,[sp,#0x20]
                        ctx.R9 = ctx.R0;
                        ctx.R1 = Word(ctx.R13 + 24, 3687439305u); // ldr r1,[sp,#0x18]
                        {
                            var lhs = ctx.R9;
                            var rhs = ctx.R1;
                            var res = lhs - rhs;
                            ctx.N = (int)res < 0;
                            ctx.V = ((int)lhs < 0 != (int)rhs < 0) && ((int)res < 0 != (int)lhs < 0);
                        }
                        // The loop stops once the next index reaches the count. r7 is left at
                        // start row + count, the row the bottom border uses; for example, start 5
                        // with 4 rows fills rows 5 to 8 and draws the bottom border on row 9.
                        if (ctx.N == ctx.V) break;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 2 + ROMFetch(2, 0, 2, 1, 1);
                // mov r0,r5
                ctx.R0 = ctx.R5;
                // mov r1,r7
                ctx.R1 = ctx.R7;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0u;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = Word(ctx.R13 + 8, 4026593280u); // ldr r2,[sp,#8]
                ctx.R3 = Word(ctx.R13 + 16, 4202297977u); // ldr r3,[sp,#0x10]
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134244179u; // 0x80060453
                // The bottom border is called with r0 = record, r1 = the row after the last fill
                // row, r2 = the third argument, and r3 = the tenth argument's low byte.
                Funcs.PutWindowBottomBorderTilemap(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244178u)) return;
            }
            Cycles += 2 + ROMFetch(3, 0, 1, 1, 1);
            ctx.R2 = Word(ctx.R13 + 72, 545267840u); // ldr r2,[sp,#0x48]
            // Separately from the 0xA0 test, PrepareTextbox_8008C6C is called with the array base
            // and the index only when bit 7 of the template byte is clear.
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u); // ldrb r1, [r2]
            ctx.R0 = 128;
            ctx.R0 &= ctx.R1;
            // cmp r0,#0
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0u;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 2 + ROMFetch(0, 0, 2, 1, 1);
                // ldr r0,[sp,#4]
                ctx.R0 = Word(ctx.R13 + 4, 4026724354u);
                // ldr r1,[sp,#0x44]
                ctx.R1 = Word(ctx.R13 + 68, 4202953347u);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134244199u; // 0x80060467
                Funcs.PrepareTextbox_8008C6C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134244198u)) return;
            }
            Cycles += 1 + ROMFetch(1, 0, 0, 1, 1);
            // mov r0,#0
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0;
            // Record byte +70 is cleared through the address saved at sp+28, on every path that
            // gets past the halfword +8 test.
            ctx.R3 = Word(ctx.R13 + 28, 2953424905u); // ldr r3,[sp,#0x1c]
            Memory.Write8(ctx.R3, (byte)ctx.R0); // strb r0, [r3]
        // The epilogue undoes the frame in reverse: the 0x24-byte area first, then the saved r8 to
        // r10, then r4 to r7, then the return address.
        L4:
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // add sp,#0x24
            ctx.R13 += 0x24;
            // pop r3,r4,r5
            {
                var _spBase = ctx.R13;
                var _addr = _spBase;
                ctx.R3 = Memory.Read32(_addr, 1184974497u); _addr += 4;
                ctx.R4 = Memory.Read32(_addr, 1184974497u); _addr += 4;
                ctx.R5 = Memory.Read32(_addr, 1184974497u); _addr += 4;
                Cycles -= SequentialSaving(_spBase, 3);
                ctx.R13 = _spBase + 12;
            }
            // The popped values in r3 to r5 are the r8 to r10 saved at entry; r3 keeps its copy
            // afterward.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            // pop r4,r5,r6,r7
            {
                var _spBase = ctx.R13;
                var _addr = _spBase;
                ctx.R4 = Memory.Read32(_addr, 1191200512u); _addr += 4;
                ctx.R5 = Memory.Read32(_addr, 1191200512u); _addr += 4;
                ctx.R6 = Memory.Read32(_addr, 1191200512u); _addr += 4;
                ctx.R7 = Memory.Read32(_addr, 1191200512u); _addr += 4;
                Cycles -= SequentialSaving(_spBase, 4);
                ctx.R13 = _spBase + 16;
            }
            // pop {r0}
            ctx.R0 = Memory.Read32(ctx.R13, 3052451312u); ctx.R13 += 4;
            {
                var __t = ctx.R0;
                // JumpCycles charges the branch. A target equal to the saved link register returns
                // normally. Any other target inside the 550-byte range starting at the constant
                // throws JumpError, and anything else is dispatched through Recomp.IndirectJump.
                Cycles += JumpCycles(__t, (__t & 1) != 0u);
                if ((__t & ~1u) != _savedReturn) { if ((__t & ~1u) - 134243670u < 550u) throw JumpError("AddWindow", 134244218u, __t); Recomp.IndirectJump(ctx, __t); }
            }
        }
    }
}
}
