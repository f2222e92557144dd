/*
 * Decides whether the entity whose address arrives in R0 should be drawn. If it should, the method
 * fills four 16-bit fields at a fixed memory address, passes that address to AddSprite and returns
 * 1 in R0; every rejection returns 0 instead. It works on an emulated register context: arguments
 * come in R0–R3 plus one word on the caller's stack, R4–R10 are saved and restored around the
 * body, and each step adds its cost to Scheduler.Cycles. Control runs through EntityIsValid, an
 * optional GetTile and ShouldDisplayEntity check, a position computation with range checks, item
 * icon and palette lookups, and finally AddSprite.
 */
using LibRecomp;
using Scheduler = AGBModern.Scheduler;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // Entry: 0x80462AC
        public static void sub_80462AC(RecompContext ctx) {
            // returnAddress is the caller's R14 with bit 0 cleared; the epilogue compares the
            // popped target with it to choose between a plain return and IndirectJump.
            uint returnAddress=ctx.R14&4294967294u;
            Scheduler.Cycles+=1+ROMFetch(14,4,5,0,1);
            // Pending scheduler events are handled before any work once the cycle count reaches
            // NextEvent.
            if(Scheduler.Cycles>=Scheduler.NextEvent)
                HandleEvents(ctx);
            // Pushes R4–R7 and R14 as a 20-byte block with the lowest register at the lowest
            // address, so the final pop reads them back in the same order.
            uint sp=ctx.R13;
            sp-=20;
            Write32(sp,ctx.R4);
            Write32(sp+4,ctx.R5);
            Write32(sp+8,ctx.R6);
            Write32(sp+12,ctx.R7);
            Write32(sp+16,ctx.R14);
            Scheduler.Cycles-=SequentialSaving(sp,5);
            ctx.R13 = sp;
            // R8–R10 are copied through R5–R7 and pushed as a second 12-byte block, because the
            // body overwrites them and the epilogue restores them from this block.
            ctx.R7=ctx.R10;
            ctx.R6=ctx.R9;
            ctx.R5=ctx.R8;
            uint tmp=ctx.R13;
            tmp-=12;
            Write32(tmp,ctx.R5);
            Write32(tmp+4,ctx.R6);
            Write32(tmp+8,ctx.R7);
            Scheduler.Cycles-=SequentialSaving(tmp,3);
            ctx.R13 = tmp;
            // Reserves two local words: [sp] holds the byte taken from the stacked argument and
            // [sp+4] a flag that starts at 0. With 20+12+8 bytes pushed, sp+40 is the caller's
            // stack pointer, so the word read there is the first argument passed on the stack.
            ctx.R13-=8;
            // R4 keeps the entity address for the whole body and is the argument given to
            // EntityIsValid and ShouldDisplayEntity.
            ctx.R4=ctx.R0;
            ctx.R0=Word(ctx.R13+40,235474441u);
            // Each shift left then right by 24 keeps only the low byte: R10 gets the second
            // argument's byte, R5 the third, R9 the fourth and R0 the stacked one. Example: 0x1234
            // becomes 0x34.
            ctx.R1<<=24;
            ctx.R1>>=24;
            ctx.R10=ctx.R1;
            ctx.R2<<=24;
            ctx.R5=ctx.R2>>24;
            ctx.R3<<=24;
            ctx.R3>>=24;
            ctx.R9=ctx.R3;
            ctx.R0<<=24;
            ctx.R0>>=24;
            Write32(ctx.R13,ctx.R0);
            ctx.R0=0;
            Write32(ctx.R13+4,ctx.R0);
            // drawn becomes true only when the body reaches AddSprite. Each break leaves it false,
            // so the tail returns 0, and the do/while(false) exists only to give those breaks a
            // target.
            bool drawn=false;
            do {
                {
                    // Adding zero copies R4 into R0 as the call argument while setting the flags
                    // as an add would.
                    uint lhs=ctx.R4;
                    uint rhs=0;
                    uint result=unchecked(lhs+rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0=result;
                }
                Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                // R14 gets the odd return point of the call. When the callee is unwinding,
                // TryResumeAt receives that value minus one, and a false result ends this method
                // at once.
                ctx.R14=134505181;
                EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(134505180)) return;
                Scheduler.Cycles+=ROMFetch(3,0,0,0,0);
                // Only the low byte of the result counts: after shifting left by 24, a zero value
                // rejects the entity.
                ctx.R0<<=24;
                {
                    uint lhs=ctx.R0;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.Z==false) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles+=ROMFetch(2,0,0,0,0);
                {
                    // A zero third-argument byte skips the tile and display checks and goes
                    // straight to the position computation.
                    uint lhs=ctx.R5;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.Z==true) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=2+ROMFetch(1,0,3,0,2);
                    // GetTile receives the signed halfwords at entity offsets 4 and 6 in R0 and
                    // R1. The halfword read from the address it returns then decides whether
                    // drawing continues.
                    ctx.R1=4;
                    ctx.R0=SignedHalfword(ctx.R4+ctx.R1,1587633825u);
                    ctx.R1=6;
                    ctx.N = (int)ctx.R1 < 0;
                    ctx.Z = ctx.R1 == 0;
                    ctx.R2=ctx.R1;
                    ctx.R1=SignedHalfword(ctx.R4+ctx.R2,4180474156u);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    ctx.R14=134505205;
                    GetTile(ctx);
                    if (IsUnwinding && !TryResumeAt(134505204)) return;
                    Scheduler.Cycles+=1+ROMFetch(3,0,1,0,1);
                    ctx.R0=Halfword(ctx.R0,1073823745u);
                    // The low two bits of that halfword decide the case: 0 rejects the entity, 2
                    // stores 1 into the flag at [sp+4], and 1 or 3 continue without changing the
                    // flag. The flag later becomes bit 10 of the field at offset 0.
                    ctx.R1=3;
                    ctx.R1&=ctx.R0;
                    {
                        uint lhs=ctx.R1;
                        uint rhs=0;
                        uint result=unchecked(lhs-rhs);
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if(ctx.Z==false) {
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                        break;
                    }
                    Scheduler.Cycles+=ROMFetch(2,0,0,0,0);
                    {
                        uint result=unchecked(ctx.R1-2);
                        ctx.Z = result == 0;
                    }
                    if(ctx.Z==false) {
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                        ctx.R3=1;
                        Write32(ctx.R13+4,ctx.R3);
                    }
                    Scheduler.Cycles+=ROMFetch(3,0,0,0,0);
                    {
                        uint lhs=ctx.R4;
                        uint rhs=0;
                        uint result=unchecked(lhs+rhs);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0=result;
                    }
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    ctx.R14=134505231;
                    // ShouldDisplayEntity is the last check on this branch; a zero low byte in its
                    // result returns 0 like the other rejections.
                    ShouldDisplayEntity(ctx);
                    if (IsUnwinding && !TryResumeAt(134505230)) return;
                    Scheduler.Cycles+=ROMFetch(3,0,0,0,0);
                    ctx.R0<<=24;
                    {
                        uint lhs=ctx.R0;
                        uint rhs=0;
                        uint result=unchecked(lhs-rhs);
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    if(ctx.Z==false) {
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                        break;
                    }
                }
                Scheduler.Cycles+=1+ROMFetch(1,0,1,0,1);
                // The word at entity offset 12 is divided by 256 rounding toward zero: 255 is
                // added to a negative value before the arithmetic shift by 8. Example: -300+255 =
                // -45, and -45>>8 = -1, where -300>>8 alone would give -2.
                ctx.R1=Word(ctx.R4+12,3657488896u);
                {
                    uint lhs=ctx.R1;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.N==ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    ctx.R1+=255;
                }
                Scheduler.Cycles+=6+ROMFetch(6,2,3,3,3);
                ctx.R1=(uint)(((int)ctx.R1)>>8);
                ctx.R0=33797144;
                // R2 holds the word read from a fixed address. The signed halfwords at R2+98800
                // and R2+98802 are subtracted from the two scaled coordinates, giving R6 =
                // word12/256 minus the first halfword.
                ctx.R2=Word(ctx.R0,424679760u);
                ctx.R5=98800;
                ctx.R0=ctx.R2+ctx.R5;
                ctx.R3=0;
                ctx.R0=SignedHalfword(ctx.R0+ctx.R3,1763928355u);
                ctx.R6=unchecked(ctx.R1-ctx.R0);
                // R8 becomes (word16 − word28)/256 minus the second halfword, using the same
                // round-toward-zero division; R3 keeps word16 for the next value.
                ctx.R3=Word(ctx.R4+16,437852697u);
                ctx.R0=Word(ctx.R4+28,687876352u);
                ctx.R1=unchecked(ctx.R3-ctx.R0);
                {
                    uint lhs=ctx.R1;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.N==ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    ctx.R1+=255;
                }
                Scheduler.Cycles+=2+ROMFetch(7,1,2,0,2);
                ctx.R1=(uint)(((int)ctx.R1)>>8);
                ctx.R5=98802;
                ctx.R0=ctx.R2+ctx.R5;
                ctx.R5=0;
                ctx.R2=SignedHalfword(ctx.R0+ctx.R5,1183336072u);
                ctx.R1=unchecked(ctx.R1-ctx.R2);
                ctx.R8=ctx.R1;
                // R7 becomes (word16/256 − second halfword + 8) / 2, rounding toward zero: the
                // sign bit (R7>>31) is added before the arithmetic shift by 1. Examples: 5 gives
                // 2, and −1 gives (−1+1)>>1 = 0.
                ctx.R0=ctx.R3;
                {
                    uint lhs=ctx.R0;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.N==ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    ctx.R0+=255;
                }
                Scheduler.Cycles+=ROMFetch(11,0,0,0,0);
                ctx.R0=(uint)(((int)ctx.R0)>>8);
                ctx.R0=unchecked(ctx.R0-ctx.R2);
                ctx.R7=ctx.R0;
                ctx.R7+=8;
                ctx.R0=ctx.R7>>31;
                ctx.R0=unchecked(ctx.R7+ctx.R0);
                ctx.R7=(uint)(((int)ctx.R0)>>1);
                ctx.R0=32;
                // R0 = −32 is the lower bound: R6 or R8 below −32, compared as signed values,
                // returns 0.
                ctx.R0=unchecked(0-ctx.R0);
                {
                    uint lhs=ctx.R6;
                    uint rhs=ctx.R0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.N==ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles+=ROMFetch(2,0,0,0,0);
                {
                    uint lhs=ctx.R8;
                    uint rhs=ctx.R0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.N==ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles+=ROMFetch(4,0,0,0,0);
                // The upper bounds are 272 (136<<1) for R6 and 192 for R8, both compared as signed
                // values. The accepted ranges are therefore R6 in [−32, 272] and R8 in [−32, 192];
                // for example, R6 = 273 rejects the entity.
                ctx.R0=136;
                ctx.R0<<=1;
                {
                    uint lhs=ctx.R6;
                    uint rhs=ctx.R0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.Z==true || ctx.N!=ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles+=ROMFetch(3,0,0,0,0);
                ctx.R0=ctx.R8;
                {
                    uint lhs=ctx.R0;
                    uint rhs=192;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                if(ctx.Z==true || ctx.N!=ctx.V) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    break;
                }
                Scheduler.Cycles+=3+ROMFetch(4,3,2,2,1);
                // The output is four halfwords at the fixed address 33746368, at offsets 0, 2, 4
                // and 6. The mask 0xC1FF (49663) first clears bits 9–13 of the halfword at offset
                // 2.
                ctx.R5=33746368;
                ctx.R1=Halfword(ctx.R5+2,1074282504u);
                ctx.R0=49663;
                ctx.R0&=ctx.R1;
                Write16(ctx.R5+2,(ushort)ctx.R0);
                ctx.R1=ctx.R10;
                {
                    uint lhs=ctx.R1;
                    uint rhs=0;
                    uint result=unchecked(lhs-rhs);
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // When the second-argument byte is nonzero, R10 becomes 23 and the top four bits
                // of the offset-4 halfword are set to 0xA (160<<8 = 0xA000), keeping its low 12
                // bits. The item lookups are skipped on this path.
                if(ctx.Z==false) {
                    Scheduler.Cycles+=2+ROMFetch(6,2,2,1,1);
                    ctx.R2=23;
                    ctx.R10=ctx.R2;
                    ctx.R2=160;
                    ctx.R2<<=8;
                    ctx.R1=Halfword(ctx.R5+4,1074282504u);
                    ctx.R0=4095;
                    ctx.R0&=ctx.R1;
                    ctx.R0|=ctx.R2;
                    Write16(ctx.R5+4,(ushort)ctx.R0);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    Scheduler.Cycles+=1+ROMFetch(0,0,2,0,1);
                    // Otherwise GetItemIconId receives the word at entity offset 112, and its
                    // result is kept in R10.
                    ctx.R0=Word(ctx.R4+112,4285267819u);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    ctx.R14=134505411;
                    GetItemIconId(ctx);
                    if (IsUnwinding && !TryResumeAt(134505410)) return;
                    Scheduler.Cycles+=ROMFetch(4,0,0,0,0);
                    ctx.R10=ctx.R0;
                    ctx.R3=ctx.R9;
                    {
                        uint lhs=ctx.R3;
                        uint rhs=255;
                        uint result=unchecked(lhs-rhs);
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // When the fourth-argument byte is not 255 and the icon id is zero, R10 is
                    // replaced by the byte at 33797152+R9. The byte at 33797160+R9 supplies bits
                    // 12–13 of the offset-2 halfword: shifting left by 3 and masking with 31 keeps
                    // its bits 0–1 at bits 3–4, and the shift by 9 moves them up. Example: 3 → 24
                    // → 24 → 0x3000.
                    if(ctx.Z==true) {
                        Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    } else {
                        Scheduler.Cycles+=ROMFetch(2,0,0,0,0);
                        {
                            uint lhs=ctx.R0;
                            uint rhs=0;
                            uint result=unchecked(lhs-rhs);
                            ctx.N = (int)result < 0;
                            ctx.Z = result == 0;
                            ctx.C = lhs >= rhs;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        if(ctx.Z==false) {
                            Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                        } else {
                            Scheduler.Cycles+=6+ROMFetch(7,4,5,1,5);
                            ctx.R0=33797152;
                            ctx.R0=unchecked(ctx.R0+ctx.R9);
                            ctx.R0=Read8(ctx.R0,1210665001u);
                            ctx.R10=ctx.R0;
                            ctx.R0=33797160;
                            ctx.R0=unchecked(ctx.R0+ctx.R9);
                            ctx.R1=Read8(ctx.R0,538910751u);
                            ctx.R1<<=3;
                            ctx.R0=31;
                            ctx.R1&=ctx.R0;
                            ctx.C = (ctx.R1 & 0x800000) != 0;
                            ctx.R1<<=9;
                            ctx.R2=Halfword(ctx.R5+2,1074806800u);
                            ctx.R0=49663;
                            ctx.R0&=ctx.R2;
                            ctx.R0|=ctx.R1;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            Write16(ctx.R5+2,(ushort)ctx.R0);
                        }
                    }
                    Scheduler.Cycles+=2+ROMFetch(0,0,2,1,1);
                    // The byte at offset 2 of the block pointed to by entity offset 112 goes to
                    // GetItemPalette. The low four bits of its result replace bits 12–15 of the
                    // offset-4 halfword.
                    ctx.R0=Word(ctx.R4+112,4031443018u);
                    ctx.R0=Read8(ctx.R0+2,4239522993u);
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                    ctx.R14=134505463;
                    GetItemPalette(ctx);
                    if (IsUnwinding && !TryResumeAt(134505462)) return;
                    Scheduler.Cycles+=3+ROMFetch(6,3,1,2,1);
                    ctx.R1=15;
                    ctx.R0&=ctx.R1;
                    ctx.R0<<=12;
                    ctx.R3=33746368;
                    ctx.R2=Halfword(ctx.R3+4,1074872337u);
                    ctx.R1=4095;
                    ctx.R1&=ctx.R2;
                    ctx.R1|=ctx.R0;
                    Write16(ctx.R3+4,(ushort)ctx.R1);
                }
                Scheduler.Cycles+=11+ROMFetch(26,9,10,5,6);
                ctx.R1=4095;
                // The offset-6 halfword gets R8's low 12 bits in bits 4–15 and keeps its own low
                // nibble. Example: R8 = −5 gives 0xFFB, shifted to 0xFFB0.
                ctx.R5=ctx.R8;
                ctx.R1&=ctx.R5;
                ctx.R1<<=4;
                ctx.R4=33746368;
                ctx.R2=Halfword(ctx.R4+6,1074806800u);
                ctx.R0=15;
                ctx.R0&=ctx.R2;
                ctx.R0|=ctx.R1;
                Write16(ctx.R4+6,(ushort)ctx.R0);
                // R6 is masked to 9 bits and placed in bits 0–8 of the offset-2 halfword. The mask
                // 0xFE00 (254<<8) keeps bits 9–15, including any bits set above. Example: R6 = −32
                // becomes 0x1E0.
                ctx.R0=511;
                ctx.R6&=ctx.R0;
                ctx.R1=Halfword(ctx.R4+2,33554944u);
                ctx.R0=254;
                ctx.R0<<=8;
                ctx.R0&=ctx.R1;
                ctx.R0|=ctx.R6;
                Write16(ctx.R4+2,(ushort)ctx.R0);
                // The flag from [sp+4] (0 or 1) is shifted to bit 10 of the offset-0 halfword
                // after bits 10–11 are cleared with 0xF3FF (62463).
                ctx.R0=Word(ctx.R13+4,2283964450u);
                ctx.R3=ctx.R0<<10;
                ctx.R2=Halfword(ctx.R4,470293512u);
                ctx.R1=62463;
                ctx.R0=ctx.R1;
                ctx.R0&=ctx.R2;
                ctx.R0|=ctx.R3;
                Write16(ctx.R4,(ushort)ctx.R0);
                // In the offset-4 halfword, bits 10–11 are forced to 1 (192<<4 = 0xC00), bits
                // 12–15 are kept, and the low 10 bits become (R10*4 + 416) & 1023, with 416 =
                // 208<<1. Example: R10 = 23 gives 92+416 = 508.
                ctx.R2=192;
                ctx.R2<<=4;
                ctx.R0=Halfword(ctx.R4+4,1125204753u);
                ctx.R1&=ctx.R0;
                ctx.R1|=ctx.R2;
                ctx.R2=ctx.R10;
                ctx.R0=ctx.R2<<2;
                ctx.R3=208;
                ctx.R3<<=1;
                ctx.R0=unchecked(ctx.R0+ctx.R3);
                ctx.R2=1023;
                ctx.R0&=ctx.R2;
                ctx.R2=252;
                ctx.R2<<=8;
                ctx.R1&=ctx.R2;
                ctx.R1|=ctx.R0;
                Write16(ctx.R4+4,(ushort)ctx.R1);
                // A zero stacked-argument byte forces R7 to 1; otherwise R7 keeps the value
                // computed from word16.
                ctx.R5=Word(ctx.R13,3506491648u);
                ctx.Z = ctx.R5 == 0;
                if(ctx.Z==false) {
                    Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                } else {
                    Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                    ctx.R7=1;
                }
                Scheduler.Cycles+=ROMFetch(6,0,0,0,0);
                // AddSprite receives the field block address in R0, R7 in R1, and zeros in R2 and
                // R3. After it returns, R0 = 1 marks success.
                ctx.R0=ctx.R4;
                {
                    uint lhs=ctx.R7;
                    uint rhs=0;
                    uint result=unchecked(lhs+rhs);
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1=result;
                }
                ctx.R2=0;
                ctx.R3=0;
                ctx.N = (int)ctx.R3 < 0;
                ctx.Z = ctx.R3 == 0;
                Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                ctx.R14=134505587;
                AddSprite(ctx);
                if (IsUnwinding && !TryResumeAt(134505586)) return;
                Scheduler.Cycles+=ROMFetch(2,0,0,0,0);
                ctx.R0=1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles+=ROMFetch(1,1,0,0,0);
                drawn=true;
            } while(false);
            if(!drawn) {
                // The rejection path returns 0 in R0.
                Scheduler.Cycles+=ROMFetch(1,0,0,0,0);
                ctx.R0=0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles+=3+ROMFetch(3,0,2,1,2);
            // The epilogue undoes the prologue in reverse order: it drops the two local words,
            // pops the three-word block into R3–R5 and moves it back to R8–R10, pops R4–R7, and
            // then pops the saved R14 into R1 as the jump target.
            ctx.R13+=8;
            {
                uint address=ctx.R13;
                ctx.R3=Read32(address,1184974497u);
                ctx.R4=Read32(address+4,1184974497u);
                ctx.R5=Read32(address+8,1184974497u);
                Scheduler.Cycles-=SequentialSaving(address,3);
                ctx.R13=unchecked(address+12);
            }
            ctx.R8=ctx.R3;
            ctx.R9=ctx.R4;
            ctx.R10=ctx.R5;
            {
                uint address=ctx.R13;
                ctx.R4=Read32(address,1191724808u);
                ctx.R5=Read32(address+4,1191724808u);
                ctx.R6=Read32(address+8,1191724808u);
                ctx.R7=Read32(address+12,1191724808u);
                Scheduler.Cycles-=SequentialSaving(address,4);
                ctx.R13=unchecked(address+16);
            }
            {
                uint address=ctx.R13;
                ctx.R1=Read32(address,0u);
                ctx.R13=unchecked(address+4);
            }
            // A target equal to returnAddress (ignoring bit 0) is a normal return. Any other
            // target within the 0x1FC bytes starting at 0x80462AE throws JumpError; the unsigned
            // subtraction wraps lower addresses, so only that window throws, and all remaining
            // targets go through IndirectJump.
            uint target = ctx.R1;
            Scheduler.Cycles+=JumpCycles(target,(target&1)!=0);
            if ((target & ~1u) != returnAddress)
            {
                if ((target & ~1u) - 0x80462ae < 0x1fc) throw JumpError("sub_80462AC", 134505640u, target);
                IndirectJump(ctx, target);
            }
        }
    }
}
