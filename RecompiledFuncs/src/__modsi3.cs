using System;
using LibRecomp;
using static LibRecomp.Shifter;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Signed remainder of R0 by R1, returned in R0. The result takes the dividend's sign
            /// and the divisor's sign is ignored, so -7 % 3 gives -1 and 7 % -3 gives 1. A zero
            /// divisor calls __div0 and returns 0.
            /// </summary>
            public static void __modsi3(RecompContext ctx)
            {
                // The caller's return address, without the Thumb bit. A return to this same
                // address just leaves this method; any other target goes through IndirectJump.
                uint ___entry = ctx.R14 & ~1u;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // entry prefetch
                // Scheduled events are checked here and on every loop pass, so hardware events
                // still run during long divisions.
                if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

                // R3 is the quotient bit that moves in step with the shifted divisor in R1.
                ctx.R3 = 1u; // 00003f40: mov r3, #1
                { uint __a=ctx.R1; uint __b=0u; uint __r=__a-__b; ctx.N=((int)__r)<0; ctx.Z=__r==0; ctx.C=__a>=__b; ctx.V=(int)((__a^__b)&(__a^__r))<0; } // 00003f44: cmp r1, #0

                // A zero divisor skips the whole body and falls to the __div0 path at the end.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f48: beq 24
                }
                else
                {
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00003f48: beq 24
                    if (!ctx.N) // 00003f4c: bpl 24
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f4c: bpl 24
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00003f4c: bpl 24
                        // The divisor is reduced to its unsigned magnitude. 0x80000000 stays as it
                        // is and is read as 2^31 by the unsigned compares below.
                        ctx.R1 = 0u - ctx.R1; // 00003f50: rsbs r1, r1, #0
                    }
                    
                    // R4 is pushed first and R0 last. R0 therefore sits on top of the stack, and
                    // the first pop below returns the original signed dividend.
                    Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0); // 00003f54: push {r0, r4}
                    { ctx.R13 -= 4u; Write32(ctx.R13, ctx.R4); }
                    { ctx.R13 -= 4u; Write32(ctx.R13, ctx.R0); }
                    { uint __r=ctx.R0; ctx.N=((int)__r)<0; } // 00003f58: movs r0, r0
                    // The movs models only the N flag, because the bpl is the only thing that
                    // reads it.
                    if (!ctx.N) // 00003f5a: bpl 28
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f5a: bpl 28
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00003f5a: bpl 28
                        ctx.R0 = 0u - ctx.R0; // 00003f5e: rsbs r0, r0, #0
                    }
                    
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f62: cmp r0, r1
                    { uint __a=ctx.R0; uint __b=ctx.R1; ctx.C=__a>=__b; } // 00003f62: cmp r0, r1
                    // When the dividend's magnitude is below the divisor's, the remainder is the
                    // dividend itself and all the division steps are skipped.
                    if (!ctx.C) // 00003f64: bcc 68
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f64: bcc 68
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f64: bcc 68
                        ctx.R4 = 1u; // 00003f68: mov r4, #1

                        // The 1<<28 bound stops the 4-bit shifts before the divisor's top nibble
                        // can overflow.
                        ctx.R4 <<= 28; // 00003f6a: lsls r4, r4, #28
                        while (true)
                        {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f72: cmp r1, r4
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            { uint __a=ctx.R1; uint __b=ctx.R4; ctx.C=__a>=__b; } // 00003f72: cmp r1, r4
                            if (ctx.C)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f74: bcs 94
                                break;
                            }
                            
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f76: cmp r1, r0
                            { uint __a=ctx.R1; uint __b=ctx.R0; ctx.C=__a>=__b; } // 00003f76: cmp r1, r0
                            if (ctx.C)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f78: bcs 94
                                break;
                            }
                            
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003f7a: lsls r1, r1, #4
                            ctx.R1 <<= 4; // 00003f7a: lsls r1, r1, #4
                            ctx.R3 <<= 4; // 00003f7e: lsls r3, r3, #4
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f82: b 76
                        }


                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00003f84: lsls r4, r4, #3
                        // The bound is now 1<<31, so the 1-bit shifts cannot overflow. Both loops
                        // stop once the divisor is at least the dividend.
                        ctx.R4 <<= 3; // 00003f84: lsls r4, r4, #3
                        while (true)
                        {
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f8e: cmp r1, r4
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            { uint __a=ctx.R1; uint __b=ctx.R4; ctx.C=__a>=__b; } // 00003f8e: cmp r1, r4
                            if (ctx.C)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f90: bcs 108
                                break;
                            }
                            
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003f92: cmp r1, r0
                            { uint __a=ctx.R1; uint __b=ctx.R0; ctx.C=__a>=__b; } // 00003f92: cmp r1, r0
                            if (ctx.C)
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f94: bcs 108
                                break;
                            }
                            
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003f96: lsls r1, r1, #1
                            ctx.R1 <<= 1; // 00003f96: lsls r1, r1, #1
                            ctx.R3 <<= 1; // 00003f9a: lsls r3, r3, #1
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003f9e: b 96
                        }
                        while (true)
                        {
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003fa0: cmp r0, r1
                            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                            // R2 is cleared on every pass. Only the final pass's subtraction bits
                            // are used by the fix-up after the loop.
                            ctx.R2 = 0u; // 00003fa0: cmp r0, r1
                            { uint __a=ctx.R0; uint __b=ctx.R1; ctx.C=__a>=__b; } // 00003fa0: cmp r0, r1
                            if (!ctx.C) // 00003fa2: bcc 120
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003fa2: bcc 120
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00003fa2: bcc 120
                                ctx.R0 -= ctx.R1; // 00003fa6: subs r0, r0, r1
                            }
                            
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003fa8: lsrs r4, r1, #1
                            ctx.R4 = ctx.R1 >> 1; // 00003fa8: lsrs r4, r1, #1
                            { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; } // 00003fac: cmp r0, r4
                            if (!ctx.C) // 00003fae: bcc 128
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003fae: bcc 128
                            }
                            else
                            {
                                // R3 is saved in R12 before the rotate and restored afterwards.
                                // This keeps R3 as the bit for the unshifted R1 for the rest of
                                // the pass.
                                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // 00003fae: bcc 128
                                { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; ctx.R0=__r; ctx.R12 = ctx.R3; } // 00003fb2: subs r0, r0, r4
                                ctx.R4 = 1u; // 00003fb6: movs r4, #1
                                // When R3 is below 8, the rotate wraps its bit into bits 29-31.
                                // This marks subtractions of R1>>1..3 that lie below the real
                                // divisor.
                                ctx.R3 = ROR(ctx.R3,(ctx.R4&0xFF)); // 00003fb8: rors r3, r4
                                ctx.R2 |= ctx.R3; // 00003fba: orrs r2, r3
                                ctx.R3 = ctx.R12; // 00003fbc: mov r3, r12
                            }
                            
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003fbe: lsrs r4, r1, #2
                            ctx.R4 = ctx.R1 >> 2; // 00003fbe: lsrs r4, r1, #2
                            { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; } // 00003fc2: cmp r0, r4
                            if (!ctx.C) // 00003fc4: bcc 138
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003fc4: bcc 138
                            }
                            else
                            {
                                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // 00003fc4: bcc 138
                                { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; ctx.R0=__r; ctx.R12 = ctx.R3; } // 00003fc8: subs r0, r0, r4
                                ctx.R4 = 2u; // 00003fcc: movs r4, #2
                                ctx.R3 = ROR(ctx.R3,(ctx.R4&0xFF)); // 00003fce: rors r3, r4
                                ctx.R2 |= ctx.R3; // 00003fd0: orrs r2, r3
                                ctx.R3 = ctx.R12; // 00003fd2: mov r3, r12
                            }
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003fd4: lsrs r4, r1, #3
                            ctx.R4 = ctx.R1 >> 3; // 00003fd4: lsrs r4, r1, #3
                            { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; } // 00003fd8: cmp r0, r4
                            if (!ctx.C) // 00003fda: bcc 148
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003fda: bcc 148
                            }
                            else
                            {
                                Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1); // 00003fda: bcc 148
                                { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a-__b; ctx.C=__a>=__b; ctx.R0=__r; ctx.R12 = ctx.R3; } // 00003fde: subs r0, r0, r4
                                ctx.R4 = 3u; // 00003fe2: movs r4, #3
                                ctx.R3 = ROR(ctx.R3,(ctx.R4&0xFF)); // 00003fe4: rors r3, r4
                                ctx.R2 |= ctx.R3; // 00003fe6: orrs r2, r3
                                ctx.R3 = ctx.R12; // 00003fe8: mov r3, r12
                            }
                            // R12 keeps this pass's R3, and the fix-up below rotates it again.
                            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 00003fea: mov r12, r3
                            ctx.R12 = ctx.R3; // 00003fea: mov r12, r3
                            // The loop ends when the remainder reaches zero or when the quotient
                            // bit has shifted out. Otherwise the divisor steps down by 4 bits.
                            ctx.Z = ctx.R0 == 0; // 00003fee: cmp r0, #0
                            if (ctx.Z) // 00003fee: cmp r0, #0
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003fee: beq 166
                                break;
                            }
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003ff0: lsrs r3, r3, #4
                            ctx.R3 >>= 4; // 00003ff0: lsrs r3, r3, #4
                            ctx.Z = ctx.R3 == 0; // 00003ff2: cmp r3, #0
                            if (ctx.Z) // 00003ff2: cmp r3, #0
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003ff2: beq 166
                                break;
                            }
                            
                            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00003ff4: lsrs r1, r1, #4
                            ctx.R1 >>= 4; // 00003ff4: lsrs r1, r1, #4
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00003ff8: b 162
                        }
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); // 00003ffc: movs r4, #14
                        ctx.R4 = 14u; // 00003ffc: movs r4, #14
                        { uint __t=ctx.R4; ctx.C=(__t&0x10)!=0; ctx.R4=__t<<28; } // 00003ffe: lsls r4, r4, #28
                        ctx.R2 &= ctx.R4; // 00004002: ands r2, r4
                        { uint __r=ctx.R2; ctx.Z=__r==0; ctx.R2=__r; } // 00004004: beq 188
                        // If none of the wrapped bits is set, every subtraction was a true
                        // multiple of the divisor and the remainder is already correct.
                        if (ctx.Z) // 00004004: beq 188
                        {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004004: beq 188
                        }
                        else
                        {
                            // Each subtraction that went below the divisor is added back, checking
                            // shifts 3, 2 and 1 in that order. For -7 % 3 the last pass ends with
                            // R0=0 and R2=0xE0000000. This adds back 3>>3=0, 3>>2=0 and 3>>1=1,
                            // which gives 1.
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // 00004004: beq 188
                            ctx.R3 = ctx.R12; // 00004008: mov r3, r12
                            ctx.R4 = 3u; // 0000400a: movs r4, #3
                            uint __sr = ROR(ctx.R3,(ctx.R4&0xFF)); // 0000400c: rors r3, r4
                            ctx.C = RORCarry(ctx.R3,(ctx.R4&0xFF), ctx.C); // 0000400c: rors r3, r4
                            ctx.R3 = __sr; // 0000400c: rors r3, r4
                            ctx.Z = (ctx.R2 & ctx.R3) == 0; // 0000400e: tst r2, r3
                            if (ctx.Z) // 00004012: beq 200
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004012: beq 200
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00004014: lsrs r4, r1, #3
                                ctx.R4 = ctx.R1 >> 3; // 00004014: lsrs r4, r1, #3
                                { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a+__b; ctx.C=__r<__a; ctx.R0=__r; } // 00004018: add r0, r0, r4
                            }
                            
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // 0000401a: mov r3, r12
                            ctx.R3 = ctx.R12; // 0000401a: mov r3, r12
                            ctx.R4 = 2u; // 0000401c: movs r4, #2
                            __sr = ROR(ctx.R3,(ctx.R4&0xFF)); // 0000401e: rors r3, r4
                            ctx.C = RORCarry(ctx.R3,(ctx.R4&0xFF), ctx.C); // 0000401e: rors r3, r4
                            ctx.R3 = __sr; // 0000401e: rors r3, r4
                            ctx.Z = (ctx.R2 & ctx.R3) == 0; // 00004020: tst r2, r3
                            if (ctx.Z) // 00004024: beq 214
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004024: beq 214
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00004026: lsrs r4, r1, #2
                                ctx.R4 = ctx.R1 >> 2; // 00004026: lsrs r4, r1, #2
                                { uint __a=ctx.R0; uint __b=ctx.R4; uint __r=__a+__b; ctx.C=__r<__a; ctx.R0=__r; } // 0000402a: add r0, r0, r4
                            }
                            
                            Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // 0000402c: mov r3, r12
                            ctx.R3 = ctx.R12; // 0000402c: mov r3, r12
                            ctx.R4 = 1u; // 0000402e: movs r4, #1
                            ctx.R3 = ROR(ctx.R3,(ctx.R4&0xFF)); // 00004030: rors r3, r4
                            ctx.Z = (ctx.R2 & ctx.R3) == 0; // 00004032: tst r2, r3
                            if (ctx.Z) // 00004034: beq 228
                            {
                                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004034: beq 228
                            }
                            else
                            {
                                Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 00004036: lsrs r4, r1, #1
                                ctx.R4 = ctx.R1 >> 1; // 00004036: lsrs r4, r1, #1
                                ctx.R0 += ctx.R4; // 0000403a: add r0, r0, r4
                            }
                        }
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // 0000403c: pop {r4}
                    {
                        // This pop reads the dividend that was pushed before it was negated. Its
                        // sign decides the sign of the result.
                        uint __v = Read32(ctx.R13, 3573601536u);
                        ctx.R13 += 4u;
                        ctx.R4 = __v; // 0000403c: pop {r4}
                    }
                    { uint __a=ctx.R4; uint __b=0u; uint __r=__a-__b; ctx.N=((int)__r)<0; ctx.Z=__r==0; ctx.C=__a>=__b; ctx.V=(int)((__a^__b)&(__a^__r))<0; } // 0000403e: cmp r4, #0
                    if (!ctx.N) // 00004040: bpl 262
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004040: bpl 262
                    }
                    else
                    {
                        // A negative dividend makes the remainder negative, so 1 becomes -1 for -7
                        // % 3.
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 00004040: bpl 262
                        { uint __a=0u; uint __b=ctx.R0; uint __r=__a-__b; ctx.N=((int)__r)<0; ctx.Z=__r==0; ctx.C=__a>=__b; ctx.V=(int)((__a^__b)&(__a^__r))<0; ctx.R0=__r; } // 00004044: negs r0, r0
                    }
                    
                    Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1); // 00004048: pop {r4}
                    {
                        // The second pop restores the caller's R4.
                        uint __v = Read32(ctx.R13, 3036722432u);
                        ctx.R13 += 4u;
                        ctx.R4 = __v; // 00004048: pop {r4}
                    }
                    uint __target = ctx.R14; // bx lr
                    Cycles += CPUTiming.JumpCycles(__target, true); // bx lr
                    if ((__target & ~1u) != ___entry) // bx lr
                    {
                        uint __t = __target & ~1u;
                        // A return target inside this checked range raises JumpError instead of
                        // being dispatched.
                        if (__t - 134942094u < 204u) throw Recomp.JumpError("__modsi3", 134942286u, __target); // bx lr
                        Recomp.IndirectJump(ctx,__target); // bx lr
                    }
                    return;
                }

                Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0); // 00004050: bl __div0
                {
                    // LR is pushed so that the pop {pc} below can return to the caller after
                    // __div0.
                    ctx.R13 -= 4u;
                    Write32(ctx.R13, ctx.R14);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 00004050: __div0
                    // The return address for __div0 is the instruction after the bl, with the
                    // Thumb bit set.
                    ctx.R14 = 134942295u; // 0000546e
                    Funcs.__div0(ctx);
                    // If an unwind is in progress and cannot resume at the continuation after the
                    // bl, the rest of this path is abandoned.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134942294u)) return; // 0000546e
                }
                // After __div0 returns, the remainder for a zero divisor is 0.
                Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 000040d8: movs r0, #0
                { uint __r=0u; ctx.N=((int)__r)<0; ctx.Z=__r==0; ctx.R0=__r; } // 000040d8: movs r0, #0
                uint __ret = Read32(ctx.R13, 687876352u); // pop {pc}
                ctx.R13 += 4u;
                Cycles += CPUTiming.JumpCycles(__ret, true); // pop {pc}
                if ((__ret & ~1u) != ___entry) // pop {pc}
                {
                    uint __t = __ret & ~1u;
                    if (__t - 134942094u < 204u) throw Recomp.JumpError("__modsi3", 134942296u, __ret); // pop {pc}
                    Recomp.IndirectJump(ctx,__ret); // pop {pc}
                }
            }

        }
    }
}
