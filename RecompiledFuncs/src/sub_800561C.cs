using System.Diagnostics.CodeAnalysis;
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
namespace RecompiledFuncs;

[SuppressMessage("ReSharper", "RedundantAssignment")]
public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Takes the record in R0 and an index in R1, and passes the caller's R2 and R3 unchanged
        /// to every SetBGPaletteBufferColorRGB call. When the word at +0x14 is nonzero it runs
        /// CpuCopy first. When the word at +0x18 is nonzero it then makes 16 calls, one for each
        /// 4-byte step through the table that word points to.
        /// </summary>
        public static void sub_800561C(RecompContext ctx)
        {
            // Bit 0 of R14 is the Thumb state bit, so clearing it gives the plain return address
            // the exit compares against. It must be captured here, before the calls below
            // overwrite R14.
            uint ra = ctx.R14 & 0xfffffffeU;
                // The entry cost is charged first, and pending scheduled events are serviced as
                // soon as the counter passes NextEvent.
                Cycles += 1 + ROMFetch(4, 1, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r5, r6, r7, r14}
                var tmp = ctx.R13;
                // Registers go to ascending addresses below the old stack pointer, lowest register
                // lowest. The pops at the exit read them back in the same order.
                Write32(tmp - 20, ctx.R4);
                Write32(tmp - 16, ctx.R5);
                Write32(tmp - 12, ctx.R6);
                Write32(tmp - 8, ctx.R7);
                Write32(tmp - 4, ctx.R14);
                // The five stores form one burst, so SequentialSaving returns the cycles saved
                // compared with charging each store separately, and that amount is subtracted.
                Cycles -= SequentialSaving(tmp - 20, 5);
                ctx.R13 = tmp - 20;     // subs r13, #0x14
            // The record pointer moves to R5 and the caller's R2 and R3 move to R7 and R6, which
            // this method saved at entry, because R0–R3 are rewritten for each call below.
            ctx.R5 = ctx.R0;    // mov r5, r0
            ctx.R0 = ctx.R1;    // mov r0, r1
            ctx.R7 = ctx.R2;    // mov r7, r2
            ctx.R6 = ctx.R3;    // mov r6, r3
            // The word at +0x14 serves both as the zero test and, later, as the CpuCopy source in
            // R1.
            ctx.R1 = Word(ctx.R5 + 0x00000014,3490107398); // ldr r1, [r5, #0x14]
            // cmp r1, #0
            ctx.Z = ctx.R1 == (0);
            // A zero word skips the copy entirely and goes straight to the table check at +0x18.
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056AE;
                }
            Cycles += 2 + ROMFetch(4, 1, 2, 0, 2);
            // The copy destination is the caller's R1 times 32 plus 0x06010000; for example, R1 =
            // 3 gives 0x06010060.
            ctx.R0 = ctx.R0 << 5;   // lsls r0, r0, #5
            ctx.R2 = 0x06010000;    // ldr r2, =0x06010000
            // adds r0, r0, r2
            {
                var x = ctx.R0;
                var y = ctx.R2;
                var res = x + y;
                ctx.V = (int)((x ^ res) & (y ^ res)) < 0;
                ctx.R0 = res;
            }
            // The length argument for CpuCopy is the word at +28 shifted left by 5, so a stored 2
            // becomes 64.
            ctx.R2 = Word(ctx.R5 + 28,4027052039); // ldr r2, [r5, #28]
            // lsls r2, r2, #5
            {
                var res = ctx.R2 << 5;
                ctx.N = (int)res < 0;
                ctx.Z = res == 0;
                // C receives bit 27, which is the last bit shifted out by a left shift of 5.
                ctx.C = (ctx.R2 & 0x8000000U) != 0;
                ctx.R2 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set, the form a Thumb BL leaves.
            // The methods here compare their exit target against the R14 they receive.
            ctx.R14 = 0x0800563B;
            Funcs.CpuCopy(ctx);
            // During an unwind, execution continues here only when TryResumeAt accepts this call
            // site's address (the R14 value with bit 0 clear). Otherwise the method returns at
            // once and the unwind keeps moving up.
            if (IsUnwinding && !TryResumeAt(0x0800563A))
                return;
            
        L_80056AE:
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // The word at +0x18 is the base of a table of 4-byte items; if it is zero, the loop is
            // skipped.
            ctx.R0 = Word(ctx.R5 + 0x00000018,3490566157); // ldr r0, [r5, #24]
            // These flags model cmp r0, #0 for the beq, and only Z decides the branch.
            ctx.N = ((int)((ctx.R0 - 0) & 0x80000000U)) != 0;
            ctx.Z = (ctx.R0 - 0) == 0;
            ctx.C = (uint)(ctx.R0 - 0) <= (uint)ctx.R0;
            // beq
            ctx.V = (int)((ctx.R0 ^ 0U) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056E6;
                }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            // The loop counter lives in R4, which is read back after every call and restored from
            // the stack at exit.
            ctx.R4 = 0;             // movs r4, #0
            
        L_80056BE:
            Cycles += 1 + ROMFetch(8, 0, 1, 0, 1);
            // Events are checked on every pass, so a long loop cannot run past NextEvent without
            // servicing them.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            // 240 shifted left once is 480, so the first argument runs 480, 481 ... 495 as R4 goes
            // from 0 to 15.
            ctx.R1 = 240;           // movs r1, #0xf0
            ctx.R1 = ctx.R1 << 1;   // lsls r1, r1, #1
            ctx.R0 = ctx.R4 + ctx.R1;
            ctx.R2 = ctx.R4 << 2;   // lsls r2, r4, #2
            // The table base is reloaded on each pass because the call overwrites R1. Item R4 sits
            // at base + R4*4; for example, R4 = 5 is at base + 20.
            ctx.R1 = Word(ctx.R5 + 0x00000018,473570362); // ldr r1, [r5, #24]
            ctx.R1 = ctx.R1 + ctx.R2;   // adds r1, r1, r2
            // R7 and R6 carry the caller's R2 and R3 unchanged into every call.
            ctx.R2 = ctx.R7;        // mov r2, r7
            // adds r3, r6, #0
            {
                var x = ctx.R6;
                uint y = 0U;
                var res = x + y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = res < x; ctx.V = (int)((x ^ res) & (y ^ res)) < 0;
                ctx.R3 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08005657;
            Funcs.SetBGPaletteBufferColorRGB(ctx);
            if (IsUnwinding && !TryResumeAt(0x08005656))
                return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 1; // adds r4, r4, #1
            // cmp r4, #0xf
            {
                // The signed compare with 15 and the ble repeat the loop while R4 <= 15, giving
                // exactly 16 calls; at R4 = 16 the code falls through.
                var x = ctx.R4;
                const uint y = 0xfU;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            // ble
            if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056BE;
                }
            
        L_80056E6:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            // The pops mirror the entry push: R4–R7 come from the four lowest slots, then the
            // saved R14 goes into R0 for the return jump.
            tmp = ctx.R13;          // pop {r4, r5, r6, r7}
            ctx.R4 = Read32(tmp + 0, 1191200512);
            ctx.R5 = Read32(tmp + 4, 1191200512);
            ctx.R6 = Read32(tmp + 8, 1191200512);
            ctx.R7 = Read32(tmp + 12, 1191200512);
            Cycles -= SequentialSaving(tmp + 0, 4);
            ctx.R13 = tmp + 16;
            var tmp1 = ctx.R13;     // pop {r0}
            ctx.R0 = Read32(tmp1, 0);
            ctx.R13 = tmp1 + 4;
            var tar = ctx.R0;       // bx r0
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            // Reaching the address the caller supplied is the normal exit, handled as a C# return.
            if ((tar & 0xfffffffeU) == ra) return;
            // Unsigned subtraction lets one compare cover the method's own body, from 0x0800561E
            // up to just below 0x08005668, because any address below the start wraps to a large
            // value. A target inside that span cannot be entered mid-method, so it raises
            // JumpError.
            if ((tar & 0xfffffffeU) - 0x0800561E < 0x4AU) throw JumpError("sub_800561C", 0x08005660, tar);
            // Any other target is dispatched through IndirectJump.
            IndirectJump(ctx, tar);
        }

        /// <summary>
        /// Replaces R0 with the word at offset 4 of the record R0 points to, then calls sub_8005674
        /// with R1 passed through. Whatever sub_8005674 leaves in R0 becomes this method's result.
        /// </summary>
        public static void sub_8005668(RecompContext ctx)
        {
            uint ra = ctx.R14 & 0xfffffffeU;
                Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r14}
                var tmp = ctx.R13;
                Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;      // subs r13, #4
            ctx.R0 = Word(ctx.R0 + 0x00000004,4160944130); // ldr r0, [r0, #4]
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08005671;
            Funcs.sub_8005674(ctx);
            if (IsUnwinding && !TryResumeAt(0x08005670))
                return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // pop {r1}
                tmp = ctx.R13;
                // The return address is popped into R1 rather than R0, so the callee's R0 result
                // passes through to the caller.
                ctx.R1 = Read32(tmp, 3037771024);
                ctx.R13 = tmp + 4;
            var tar = ctx.R1;
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            if ((tar & 0xfffffffeU) == ra) return;
            // The span checked runs from 0x0800566A up to just below 0x08005674.
            if ((tar & 0xfffffffeU) - 0x0800566A < 0x0AU) throw JumpError("sub_8005668", 0x08005672, tar);
            IndirectJump(ctx, tar);
        }

        /// <summary>
        /// Performs the same copy step as the start of sub_800561C on a record in R0 with the index
        /// in R1. Instead of looping afterwards, it returns the word at +24 in R0. The record
        /// pointer is moved to R4 so it is still available after the CpuCopy call.
        /// </summary>
        public static void sub_8005674(RecompContext ctx)
        {
            uint ra = ctx.R14 & 0xfffffffeU;
                Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r14}
                var tmp = ctx.R13;
                Write32(tmp - 8, ctx.R4);
                Write32(tmp - 4, ctx.R14);
                Cycles -= SequentialSaving(tmp - 8, 2);
                ctx.R13 = tmp - 8;      // subs r13, #8
            ctx.R4 = ctx.R0;        // mov r4, r0
            // The word at +20 serves both as the skip test and as the CpuCopy source.
            ctx.R3 = Word(ctx.R4 + 0x00000014,3490172935); // ldr r3, [r4, #20]
            // cmp r3, #0
            {
                var x = ctx.R3;
                const uint y = 0U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056C4;
                }
            Cycles += 2 + ROMFetch(5, 1, 2, 0, 2);
            // The destination is R1*32 + 0x06010000; for example, R1 = 0x10 gives 0x06010200.
            ctx.R0 = ctx.R1 << 5;   // lsls r0, r1, #5
            ctx.R1 = 0x06010000;    // ldr r1, =0x06010000
            ctx.R0 = ctx.R0 + ctx.R1;   // adds r0, r0, r1
            // The length is the word at +28 shifted left by 5.
            ctx.R2 = Word(ctx.R4 + 28,471407641); // ldr r2, [r4, #28]
            ctx.R2 = ctx.R2 << 5;   // lsls r2, r2, #5
            // adds r1, r3, #0
            {
                var x = ctx.R3;
                uint y = 0U;
                var res = x + y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = res < x; ctx.V = (int)((x ^ res) & (y ^ res)) < 0;
                ctx.R1 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800568F;
            Funcs.CpuCopy(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800568E))
                return;
            
        L_80056C4:
            Cycles += 3 + ROMFetch(0, 0, 1, 2, 1);
            // This load happens before R4 is restored, because R4 still holds the record pointer
            // here. The loaded word is the value handed back in R0.
            ctx.R0 = Word(ctx.R4 + 0x00000018,3154295810); // ldr r0, [r4, #24]
            var tmp1 = ctx.R13;     // pop {r4}
            ctx.R4 = Read32(tmp1, 1191724808);
            ctx.R13 = tmp1 + 4;
            // The return address goes to R1 so that R0 keeps the loaded word.
            var tmp2 = ctx.R13;     // pop {r1}
            ctx.R1 = Read32(tmp2, 0);
            ctx.R13 = tmp2 + 4;
            var tar = ctx.R1;       // bx r1
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            if ((tar & 0xfffffffeU) == ra) return;
            // The span checked runs from 0x08005676 up to just below 0x0800569C.
            if ((tar & 0xfffffffeU) - 0x08005676 < 0x26U) throw JumpError("sub_8005674", 0x08005694, tar);
            IndirectJump(ctx, tar);
        }

        /// <summary>
        /// Fills the two halfwords at R0 from pair R2 of the current entry in the record at R1.
        /// Both halfwords stay 0 when bit 15 of the record's first halfword is clear or when R2 is
        /// above 3. Both become 99 when the word at +48 is zero or the selected pair is 99,99.
        /// Otherwise each becomes the pair's halfword plus the offset at +12 or +14.
        /// </summary>
        public static void sub_800569C(RecompContext ctx)
        {
            uint ra = ctx.R14 & 0xfffffffeU;
                Cycles += 1 + ROMFetch(6, 2, 2, 2, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r5, r6, r14}
                var tmp = ctx.R13;
                Write32(tmp - 16, ctx.R4);
                Write32(tmp - 12, ctx.R5);
                Write32(tmp - 8, ctx.R6);
                Write32(tmp - 4, ctx.R14);
                Cycles -= SequentialSaving(tmp - 16, 4);
                ctx.R13 = tmp - 16;     // subs r13, #0x10
            ctx.R3 = ctx.R0;        // mov r3, r0
            ctx.R4 = ctx.R1;        // mov r4, r1
            // Shifting left and then right by 24 keeps only the low byte, so R2 = 0x104 becomes 4,
            // which the bound check below then rejects.
            ctx.R2 = ctx.R2 << 24;  // lsls r2, r2, #0x18
            ctx.R2 = ctx.R2 >> 24;
            // movs r0, #0
            ctx.R0 = 0;
            // The output is zeroed first so that every early exit below leaves 0,0.
            Write16(ctx.R3, (ushort)ctx.R0);  // strh r0,[r3+0]
            Write16(ctx.R3 + 2, (ushort)ctx.R0);  // strh r0,[r3+2]
            // ldrh r0, [r4, #0]
            ctx.R0 = Halfword(ctx.R4,671098880);
            // Only bit 15 of the halfword remains, so R0 is either 0 or 1.
            ctx.R0 = ctx.R0 >> 15;
            // cmp r0, #0
            {
                var x = ctx.R0;
                const uint y = 0U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056B6;
                }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // cmp r2, #3
            {
                // This is an unsigned higher-than test: indexes 0 to 3 proceed, while 4 and above
                // leave the zeros in place, matching the four 4-byte pairs in each 16-byte entry.
                var x = ctx.R2;
                const uint y = 3U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            // bhi
            if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056B6;
                }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // If the table word at +48 is zero, both outputs become 99.
            ctx.R1 = Word(ctx.R4 + 0x00000030,3491352601); // ldr r1, [r4, #48]
            // cmp r1, #0
            {
                var x = ctx.R1;
                const uint y = 0U;
                var res = x - y;
                ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056C8;
                }
            Cycles += 2 + ROMFetch(6, 0, 2, 0, 2);
            ctx.R5 = 0x20;          // movs r5, #0x20
            // The entry number at +0x20 is read as signed and scaled by 16, and the pair address
            // is table + entry*16 + index*4; for example, entry 2 with index 1 gives table + 36.
            ctx.R0 = SignedHalfword(ctx.R4 + ctx.R5,403511309); // ldrsh r0, [r4, r5]
            ctx.R0 = ctx.R0 << 4;   // lsls r0, r0, #4
            ctx.R5 = ctx.R1 + ctx.R0;   // adds r5, r1, r0
            ctx.R0 = ctx.R2 << 2;   // lsls r0, r2, #2
            ctx.R2 = ctx.R5 + ctx.R0;   // adds r2, r5, r0
            ctx.R6 = 0;             // movs r6, #0
            // The pair is copied as-is only when both halfwords are 99; if either differs, both
            // are offset.
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R6,3506884870); // ldrsh r1, [r2, r6]
            // cmp r1, #0x63
            ctx.Z = (ctx.R1 - 99) == 0;
            // bne
            if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8005660;
                }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R6 = 2;             // movs r6, #2
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R6,3506622722); // ldrsh r1, [r2, r6]
            // cmp r1, #0x63
            {
                var x = ctx.R1;
                const uint y = 0x63U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            // bne
            if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8005660;
                }
            Cycles += ROMFetch(0, 1, 1, 1, 0);
            // R1 holds 99 here, so the output becomes 99,99.
            Write16(ctx.R3, (ushort)ctx.R1);  // strh r1, [r3, #0]
            Write16(ctx.R3 + 2, (ushort)ctx.R1);  // strh r1, [r3, #2]
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_80056B6;
            
        L_8005660:
            Cycles += 4 + ROMFetch(2, 1, 2, 3, 1);
            // R5 + R0 rebuilds the same pair address that R2 held.
            ctx.R0 = ctx.R5 + ctx.R0;   // adds r0, r5, r0
            // Plain halfword loads combined with 16-bit stores make the sums wrap at 16 bits; for
            // example, 0xFFF0 + 0x20 stores 0x0010.
            ctx.R1 = Halfword(ctx.R0,411637897); // ldrh r1, [r0, #0]
            ctx.R2 = Halfword(ctx.R4 + 12,2149154841); // ldrh r2, [r4, #0xC]
            ctx.R1 = ctx.R1 + ctx.R2;   // adds r1, r1, r2
            Write16(ctx.R3, (ushort)ctx.R1);  // strh r1, [r3, #0]
            ctx.R0 = Halfword(ctx.R0 + 2,419436800); // ldrh r0, [r0, #2]
            // R4 is overwritten with the +14 offset, since the record pointer is no longer needed
            // and R4 is restored from the stack at exit.
            ctx.R4 = Halfword(ctx.R4 + 14,3758219265); // ldrh r4, [r4, #0xE]
            // adds r0, r0, r4
            {
                var x = ctx.R0;
                var y = ctx.R4;
                var res = x + y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = res < x; ctx.V = (int)((x ^ res) & (y ^ res)) < 0;
                ctx.R0 = res;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8005670;
            
        L_80056C8:
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // movs r0, #0x63
            {
                // With no table both halfwords get 99: this block stores the first one and falls
                // into L_8005670 for the second.
                var res = 99U;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0;
                ctx.R0 = res;
            }
            Write16(ctx.R3, (ushort)ctx.R0);  // strh r0, [r3, #0]
            
        L_8005670:
            Cycles += ROMFetch(0, 1, 0, 0, 0);
            // This store of R0 into the second halfword is shared by the offset path and the 99
            // path.
            Write16(ctx.R3 + 2, (ushort)ctx.R0);  // strh r0, [r3, #2]
            
        L_80056B6:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp1 = ctx.R13;     // pop {r4, r5, r6}
            ctx.R4 = Read32(tmp1 + 0, 1191200512);
            ctx.R5 = Read32(tmp1 + 4, 1191200512);
            ctx.R6 = Read32(tmp1 + 8, 1191200512);
            Cycles -= SequentialSaving(tmp1 + 0, 3);
            ctx.R13 = tmp1 + 12;
            var tmp2 = ctx.R13;     // pop {r0}
            ctx.R0 = Read32(tmp2, 0);
            ctx.R13 = tmp2 + 4;
            var tar = ctx.R0;       // bx r0
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            if ((tar & 0xfffffffeU) == ra) return;
            // The span checked runs from 0x0800569E up to just below 0x080056FE.
            if ((tar & 0xfffffffeU) - 0x0800569E < 0x60U) throw JumpError("sub_800569C", 0x080056FC, tar);
            IndirectJump(ctx, tar);
        }
        
        /// <summary>
        /// Fills four halfword pairs at R0 from all four pairs of the current entry of the record
        /// at R1, applying the same rule as sub_800569C to each pair. Unlike that method, it writes
        /// nothing when bit 15 of the record's first halfword is clear. With a zero table word at
        /// +48, it writes 99 to all eight halfwords.
        /// </summary>
        public static void sub_8005700(RecompContext ctx)
        {
            uint ra = ctx.R14 & 0xfffffffeU;
                Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r4, r5, r14}
                var tmp = ctx.R13;
                Write32(tmp - 12, ctx.R4);
                Write32(tmp - 8, ctx.R5);
                Write32(tmp - 4, ctx.R14);
                Cycles -= SequentialSaving(tmp - 12, 3);
                ctx.R13 = tmp - 12;     // subs r13, #0xC
            ctx.R3 = ctx.R0;        // mov r3, r0
            // ldrh r0, [r1, #0]
            ctx.R0 = Halfword(ctx.R1,671098880);
            ctx.R0 = ctx.R0 >> 15;
            // cmp r0, #0
            {
                var x = ctx.R0;
                const uint y = 0U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8005730;
                }
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            ctx.R2 = Word(ctx.R1 + 0x00000030,3491549212); // ldr r2, [r1, #48]
            // cmp r2, #0
            ctx.Z = ctx.R2 == (0);
            if (ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056F0;
                }
            Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = 0x20;          // movs r4, #0x20
            // R2 becomes the entry start, table + entry*16. R4 = R2 + 12 is the address of the
            // last pair and serves as the loop bound.
            ctx.R0 = SignedHalfword(ctx.R1 + ctx.R4,403838994); // ldrsh r0, [r1, r4]
            ctx.R0 = ctx.R0 << 4;   // lsls r0, r0, #4
            ctx.R2 = ctx.R2 + ctx.R0;   // adds r2, r2, r0
            ctx.R4 = ctx.R2;        // mov r4, r2
            ctx.R4 = ctx.R4 + 12;   // adds r4, r4, #0xC
            
        L_8005726:
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            if (Cycles >= NextEvent) HandleEvents(ctx);
            ctx.R5 = 0;             // movs r5, #0
            // Each pass handles the pair at R2: 99,99 is copied unchanged, and anything else has
            // the offsets at +12 and +14 added.
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R5,3506819333); // ldrsh r0, [r2, r5]
            // cmp r0, #0x63
            ctx.Z = (ctx.R0 - 99) == 0;
            // bne
            if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056F8;
                }
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R5 = 2;             // movs r5, #2
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R5,3506557185); // ldrsh r0, [r2, r5]
            // cmp r0, #0x63
            ctx.Z = (ctx.R0 - 99) == 0;
            // bne
            if (!ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_80056F8;
                }
            Cycles += ROMFetch(0, 1, 1, 0, 0);
            // R0 is 99 here, and the jump to L_A005700 stores it again into the second halfword.
            Write16(ctx.R3, (ushort)ctx.R0);  // strh r0, [r3]
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_A005700;
            
        L_80056F8:
            Cycles += 4 + ROMFetch(0, 1, 2, 3, 1);
            // R5 is free scratch here, while R1 still holds the record, so the offsets are
            // reloaded on each pass.
            ctx.R0 = Halfword(ctx.R2,423631168); // ldrh r0, [r2, #0]
            ctx.R5 = Halfword(ctx.R1 + 12,2149089304); // ldrh r5, [r1, #0xC]
            ctx.R0 = ctx.R0 + ctx.R5;   // adds r0, r0, r5
            Write16(ctx.R3, (ushort)ctx.R0);  // strh r0, [r3, #0]
            ctx.R0 = Halfword(ctx.R2 + 2,423631168); // ldrh r0, [r2, #2]
            ctx.R5 = Halfword(ctx.R1 + 14,2153283672); // ldrh r5, [r1, #0xE]
            ctx.R0 = ctx.R0 + ctx.R5;   // adds r0, r0, r5
            
        L_A005700:
            Cycles += ROMFetch(3, 1, 1, 0, 0);
            // Both paths meet here to store the second halfword, then the output and source each
            // advance by one 4-byte pair.
            Write16(ctx.R3 + 2, (ushort)ctx.R0);  // strh r0, [r3, #2]
            ctx.R3 = ctx.R3 + 4;    // adds r3, r3, #4
            ctx.R2 = ctx.R2 + 4;    // adds r2, r2, #4
            // cmp r2, r4
            {
                // The signed ble repeats the loop while R2 <= R4, so R2 takes the entry start, +4,
                // +8 and +12: four pairs in all.
                var x = ctx.R2;
                var y = ctx.R4;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            // ble
            if (ctx.Z || ctx.N != ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8005726;
                }
            // The loop exit jumps over the 99-fill block that follows.
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L_8005730;
            
        L_80056F0:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R0 counts down from 3 under a bge test, so the block runs for R0 = 3, 2, 1 and 0 and
            // leaves at -1: four pairs, or 16 bytes.
            ctx.R0 = 3;             // movs r0, #3
            ctx.R1 = 99;            // movs r1, #0x63
            
        L_8005702:
            Cycles += ROMFetch(3, 1, 1, 1, 0);
            // Events are checked on each fill pass, just as in the copy loop.
            if (Cycles >= NextEvent) HandleEvents(ctx);
            Write16(ctx.R3, (ushort)ctx.R1);  // strh r1,[r3+0]
            Write16(ctx.R3 + 2, (ushort)ctx.R1);  // strh r1,[r3+2]
            ctx.R3 = ctx.R3 + 4;    // adds r3, r3, #4
            ctx.R0 = ctx.R0 - 1;    // subs r0, r0, #1
            {
                var x = ctx.R0;
                const uint y = 0U;
                var res = x - y;
                ctx.N = (int)(res) < 0; ctx.Z = res == 0; ctx.C = x >= y; ctx.V = (int)((x ^ y) & (x ^ res)) < 0;
            }
            // bge
            if (ctx.N == ctx.V)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L_8005702;
                }
            
        L_8005730:
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            var tmp1 = ctx.R13;     // pop {r4, r5}
            ctx.R4 = Read32(tmp1 + 0, 1191200512);
            ctx.R5 = Read32(tmp1 + 4, 1191200512);
            Cycles -= SequentialSaving(tmp1 + 0, 2);
            ctx.R13 = tmp1 + 8;
            var tmp2 = ctx.R13;     // pop {r0}
            ctx.R0 = Read32(tmp2, 0);
            ctx.R13 = tmp2 + 4;
            var tar = ctx.R0;       // bx r0
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            if ((tar & 0xfffffffeU) == ra) return;
            // The span checked runs from 0x08005702 up to just below 0x08005762.
            if ((tar & 0xfffffffeU) - 0x08005702 < 0x60U) throw JumpError("sub_8005700", 0x08005760, tar);
            IndirectJump(ctx, tar);
        }

        /// <summary>
        /// Replaces R1 with the word at offset 4 of the record R1 points to, then calls sub_8005770
        /// with R0 unchanged. The exit pops the return address into R0 before jumping.
        /// </summary>
        public static void sub_8005764(RecompContext ctx)
        {
            uint ra = ctx.R14 & 0xfffffffeU;
                Cycles += 1 + ROMFetch(0, 1, 2, 1, 0);
                if (Cycles >= NextEvent) HandleEvents(ctx);
            // push {r14}
                var tmp = ctx.R13;
                Write32(tmp - 4, ctx.R14);
                ctx.R13 = tmp - 4;      // subs r13, #4
            ctx.R1 = Word(ctx.R1 + 0x00000004,4160944130); // ldr r1, [r1, #4]
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800576D;
            Funcs.sub_8005770(ctx);
            if (IsUnwinding && !TryResumeAt(0x0800576C))
                return;
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // pop {r0}
                tmp = ctx.R13;
                ctx.R0 = Read32(tmp, 3052451312);
                ctx.R13 = tmp + 4;
            var tar = ctx.R0;
            Cycles += JumpCycles(tar, (tar & 1) != 0);
            if ((tar & 0xfffffffeU) == ra) return;
            // The span checked runs from 0x08005766 up to just below 0x08005770.
            if ((tar & 0xfffffffeU) - 0x08005766 < 0x0AU) throw JumpError("sub_8005764", 0x0800576E, tar);
            IndirectJump(ctx, tar);
        }
    }
}
