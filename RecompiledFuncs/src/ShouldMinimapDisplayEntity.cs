/*
 * Emulates two Thumb routines that decide whether the entity whose address arrives in R0 is
 * displayed, and return 1 or 0 in R0. Each routine pushes registers and the link value onto the
 * emulated stack through Memory. It then reads entity fields, and fields of a base structure whose
 * pointer is stored at 0x20383D8, and pops everything before returning through the popped link
 * value. Every block charges CPUTiming fetch costs to Scheduler.Cycles, and at entry and at some
 * join points Recomp.HandleEvents runs once Cycles reaches NextEvent. Calls to GetEntityType,
 * IsPositionActuallyInSight and sub_803F428 pass arguments and results in context registers, and
 * an unwinding check after each call can end the routine early.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 1 in R0 when the entity at R0 passes the minimap checks and 0 otherwise.
            /// Type 1 goes through the flag checks; types 0 and 5 yield 0; every other type yields
            /// 1 without reading entity fields. For type 1, a zero byte at entity+32 gives 0, a
            /// zero byte at offset 6 of the object behind entity+112 gives 1, and otherwise the
            /// mode byte, two override bytes, a word and the sight call decide. R4, R5 and R6 are
            /// restored before returning.
            /// </summary>
            public static void ShouldMinimapDisplayEntity(LibRecomp.RecompContext ctx) {
                // The caller's return address is captured with the Thumb bit cleared so the popped
                // link value can be compared with it at the end; a match means an ordinary return
                // to the caller.
                uint returnAddress = ctx.R14 & ~1u;
                // push { r4, r5, r6, r14 }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Pending events are serviced as soon as the accumulated cycle count reaches the
                // next scheduled event, before any stack write happens.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint oldSp = ctx.R13;
                // Four 4-byte registers make a 16-byte frame with R4 at the lowest address and the
                // link value at newSp+12; the epilogue relies on this layout, reading R4, R5, R6
                // and then the link value into R1.
                uint newSp = oldSp - 16u;
                Memory.Write32(newSp, ctx.R4);
                Memory.Write32(newSp + 4u, ctx.R5);
                Memory.Write32(newSp + 8u, ctx.R6);
                Memory.Write32(newSp + 12u, ctx.R14);
                // Cycles are reduced by SequentialSaving for the four consecutive writes at newSp,
                // and R13 is lowered only after all writes, so every store uses the base computed
                // from the old pointer.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 4);
                ctx.R13 = oldSp - 16u;
                // add r4, r0, #0
                uint entity = ctx.R0;
                uint entityAddend = 0u;
                uint entityCopy = entity + entityAddend;
                ctx.N = (int)entityCopy < 0;
                ctx.Z = entityCopy == 0u;
                ctx.C = entityCopy < entity;
                ctx.V = (int)((entity ^ entityCopy) & (entityAddend ^ entityCopy)) < 0;
                ctx.R4 = entityCopy;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetEntityType
                ctx.R14 = 0x804580C | 1;
                GetEntityType(ctx);
                // A callee may leave the context unwinding; unless TryResumeAt accepts 0x804580C
                // as the resume point, this routine returns at once and leaves its frame on the
                // emulated stack untouched.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804580C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #1
                uint typeMinusOne = ctx.R0 - 1u;
                ctx.Z = typeMinusOne == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _checkEntityFlags;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #1
                uint lowType = ctx.R0;
                uint lowLimit = 1u;
                uint lowDiff = lowType - lowLimit;
                ctx.C = lowType >= lowLimit;
                ctx.V = (int)((lowType ^ lowLimit) & (lowType ^ lowDiff)) < 0;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnFalse;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #5
                uint entityType = ctx.R0;
                uint hiddenType = 5u;
                uint typeDiff = entityType - hiddenType;
                ctx.Z = typeDiff == 0u;
                ctx.C = entityType >= hiddenType;
                ctx.V = (int)((entityType ^ hiddenType) & (entityType ^ typeDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnFalse;
                }
            // Besides fall-through, this block is entered by jumps from the later checks on the
            // object byte and the two override bytes, so pending events are serviced again here.
            _returnTrue:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // mov r0, #1
                uint trueValue = 1u;
                ctx.N = (int)trueValue < 0;
                ctx.Z = trueValue == 0u;
                ctx.R0 = trueValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _epilogue;
            _checkEntityFlags:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 32u;
                ctx.R0 = Memory.Read8(ctx.R0, 3492597804u);
                // cmp r0, #0
                uint activeFlag = ctx.R0;
                uint activeZero = 0u;
                uint activeDiff = activeFlag - activeZero;
                ctx.Z = activeDiff == 0u;
                ctx.C = activeFlag >= activeZero;
                ctx.V = (int)((activeFlag ^ activeZero) & (activeFlag ^ activeDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnFalse;
                }
                Scheduler.Cycles += 6 + CPUTiming.ROMFetch(3, 2, 2, 4, 2);
                // ldr r0, =0x20383D8
                ctx.R0 = 0x20383D8u;
                // R1 receives the word stored at 0x20383D8 and serves as a base. R2 = base + 98792
                // stays live for the override bytes and the sight call, while R5 keeps the word at
                // R2+16, which is tested only after the mode and override checks.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R0, 403314698u);
                ctx.R0 = 98792u;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R5 = LibRecomp.Loads.Word(ctx.R2 + 16u, 2040035736u);
                // R3 holds the word at entity+112, used as a pointer whose byte at offset 6 and,
                // conditionally, offset 228 are read.
                ctx.R3 = LibRecomp.Loads.Word(ctx.R4 + 112u, 671098880u);
                ctx.R0 = Memory.Read8(ctx.R3 + 6u, 3505377519u);
                // cmp r0, #0
                uint visibleFlag = ctx.R0;
                uint visibleZero = 0u;
                uint visibleDiff = visibleFlag - visibleZero;
                ctx.Z = visibleDiff == 0u;
                ctx.C = visibleFlag >= visibleZero;
                ctx.V = (int)((visibleFlag ^ visibleZero) & (visibleFlag ^ visibleDiff)) < 0;
                // A zero byte at R3+6 short-circuits to returning 1 and skips every remaining
                // check.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnTrue;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // The byte at base+98831 decides whether the R3+228 check runs. Nonzero skips it;
                // zero reads that byte and returns 0 when it equals exactly 1. R6 is only a
                // scratch offset here and is restored in the epilogue.
                ctx.R6 = 98831u;
                ctx.R0 = ctx.R1 + ctx.R6;
                ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
                uint modeFlag = ctx.R0;
                ctx.Z = modeFlag == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 228u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3491352601u);
                    // cmp r0, #1
                    uint stateValue = ctx.R0;
                    uint stateOne = 1u;
                    uint stateDiff = stateValue - stateOne;
                    ctx.Z = stateDiff == 0u;
                    ctx.C = stateValue >= stateOne;
                    ctx.V = (int)((stateValue ^ stateOne) & (stateValue ^ stateDiff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _returnFalse;
                    }
                }
                // R2+35 is base+98827 and R2+37 below is base+98829; a nonzero value at either
                // returns 1 without the sight call.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 35u;
                ctx.R0 = Memory.Read8(ctx.R0, 3521171936u);
                // cmp r0, #0
                uint firstOverride = ctx.R0;
                uint firstZero = 0u;
                uint firstDiff = firstOverride - firstZero;
                ctx.Z = firstDiff == 0u;
                ctx.C = firstOverride >= firstZero;
                ctx.V = (int)((firstOverride ^ firstZero) & (firstOverride ^ firstDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnTrue;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R2;
                ctx.R0 = ctx.R0 + 37u;
                ctx.R0 = Memory.Read8(ctx.R0, 3520844251u);
                // cmp r0, #0
                uint secondOverride = ctx.R0;
                uint secondZero = 0u;
                uint secondDiff = secondOverride - secondZero;
                ctx.Z = secondDiff == 0u;
                ctx.C = secondOverride >= secondZero;
                ctx.V = (int)((secondOverride ^ secondZero) & (secondOverride ^ secondDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnTrue;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r5, #0
                uint sightCheck = ctx.R5;
                uint sightZero = 0u;
                uint sightDiff = sightCheck - sightZero;
                ctx.Z = sightDiff == 0u;
                ctx.C = sightCheck >= sightZero;
                ctx.V = (int)((sightCheck ^ sightZero) & (sightCheck ^ sightDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _returnFalse;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // add r1, r4, #4
                ctx.R1 = ctx.R4 + 4u;
                // add r0, r2, #0
                uint sightBase = ctx.R2;
                uint sightAddend = 0u;
                uint sightArgument = sightBase + sightAddend;
                ctx.N = (int)sightArgument < 0;
                ctx.Z = sightArgument == 0u;
                ctx.C = sightArgument < sightBase;
                ctx.V = (int)((sightBase ^ sightArgument) & (sightAddend ^ sightArgument)) < 0;
                ctx.R0 = sightArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl IsPositionActuallyInSight
                ctx.R14 = 0x804586C | 1;
                IsPositionActuallyInSight(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804586C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
                // lsr r0, r0, #24
                uint inSight = ctx.R0 >> 24;
                ctx.N = (int)inSight < 0;
                ctx.Z = inSight == 0u;
                ctx.C = (ctx.R0 & 0x800000u) != 0u;
                ctx.R0 = inSight;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The sight result goes straight to the epilogue, skipping the block that loads 0.
                goto _epilogue;
            // Reached for types 0 and 5, a zero byte at entity+32, a state byte equal to 1, and a
            // zero word in R5.
            _returnFalse:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0, #0
                uint falseValue = 0u;
                ctx.N = (int)falseValue < 0;
                ctx.Z = falseValue == 0u;
                ctx.R0 = falseValue;
            // Shared exit; R0 already holds 1, 0 or the sight byte.
            _epilogue:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop { r4, r5, r6 }
                uint _r13 = ctx.R13;
                // The restored registers are read in push order, and R13 rises by 12 before the
                // link value is read from the next word.
                ctx.R4 = Memory.Read32(_r13, 1191724808u);
                ctx.R5 = Memory.Read32(_r13 + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(_r13 + 8u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13, 3);
                ctx.R13 = _r13 + 12u;
                // pop { r1 }
                uint returnSp = ctx.R13;
                ctx.R1 = Memory.Read32(returnSp, 3039868208u);
                ctx.R13 = returnSp + 4u;
                // bx r1
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // A popped value equal to the captured return address needs no action, because
                // returning from this method resumes the caller. Other values are dispatched
                // through IndirectJump, except targets within 130 bytes from 0x8045806, which
                // throw JumpError. Example: 0x8045810 - 0x8045806 = 10 < 130 throws; an address
                // below 0x8045806 wraps to a huge unsigned value and is dispatched.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x8045806u < 130u) {
                        throw Recomp.JumpError("ShouldMinimapDisplayEntity", 0x8045886u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            /// <summary>
            /// Returns 1 in R0 when the entity at R0 is active, its scaled position lies within
            /// -32..272 horizontally and -32..192 vertically, and its type case allows it;
            /// otherwise returns 0. Types above 5 return 1 after the bounds test. Types 0 to 5 are
            /// routed through a table of word targets at 0x8045904.
            /// </summary>
            public static void ShouldDisplayEntity(LibRecomp.RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                // push { r4, r5, r14 }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint oldSp = ctx.R13;
                // Three registers make a 12-byte frame: R4 at the base, R5 at +4 and the link
                // value at +8, matching the pop order at the end.
                uint newSp = oldSp - 12u;
                Memory.Write32(newSp, ctx.R4);
                Memory.Write32(newSp + 4u, ctx.R5);
                Memory.Write32(newSp + 8u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(newSp, 3);
                ctx.R13 = oldSp - 12u;
                // mov r4, r0
                ctx.R4 = ctx.R0;
                // add r0, r0, #32
                ctx.R0 = ctx.R0 + 32u;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3497644153u);
                // cmp r0, #0
                uint activeFlag = ctx.R0;
                uint activeZero = 0u;
                uint activeDiff = activeFlag - activeZero;
                ctx.Z = activeDiff == 0u;
                ctx.C = activeFlag >= activeZero;
                ctx.V = (int)((activeFlag ^ activeZero) & (activeFlag ^ activeDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045988;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The word at entity+12 is the horizontal coordinate; it and the word at entity+16
                // are divided by 256 the same way.
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 12u, 3657488896u);
                // cmp r1, #0
                uint posX = ctx.R1;
                uint posXZero = 0u;
                uint posXDiff = posX - posXZero;
                ctx.N = (int)posXDiff < 0;
                ctx.V = (int)((posX ^ posXZero) & (posX ^ posXDiff)) < 0;
                // N equal to V after comparing with zero means the value is non-negative, so the
                // add is skipped. Negative values get 255 added first, so the arithmetic shift by
                // 8 rounds toward zero. Example: -300 + 255 = -45, and shifting gives -1, the same
                // as -300 / 256 truncated; without the add, -300 >> 8 would give -2.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // add r1, #255
                    ctx.R1 = ctx.R1 + 255u;
                }
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 2, 3, 2, 3);
                // asr r1, r1, #8
                ctx.R1 = (uint)((int)ctx.R1 >> 8);
                // ldr r0, =0x20383D8
                ctx.R0 = 0x20383D8u;
                // R2 keeps the word read from 0x20383D8 as a base. The signed halfword at
                // base+98800 is subtracted from the scaled horizontal value into R3; R5 is zeroed
                // only as an index register.
                ctx.R2 = LibRecomp.Loads.Word(ctx.R0, 416291024u);
                ctx.R3 = 98800u;
                ctx.R0 = ctx.R2 + ctx.R3;
                ctx.R5 = 0u;
                ctx.R0 = LibRecomp.Loads.SignedHalfword(ctx.R0 + ctx.R5, 1763731744u);
                // sub r3, r1, r0
                ctx.R3 = ctx.R1 - ctx.R0;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4 + 16u, 3657488896u);
                // cmp r0, #0
                uint posY = ctx.R0;
                uint posYZero = 0u;
                uint posYDiff = posY - posYZero;
                ctx.N = (int)posYDiff < 0;
                ctx.V = (int)((posY ^ posYZero) & (posY ^ posYDiff)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // add r0, #255
                    ctx.R0 = ctx.R0 + 255u;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
                // asr r0, r0, #8
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                // R1 becomes the scaled vertical value minus the signed halfword at base+98802.
                ctx.R5 = 98802u;
                ctx.R1 = ctx.R2 + ctx.R5;
                ctx.R5 = 0u;
                ctx.R1 = LibRecomp.Loads.SignedHalfword(ctx.R1 + ctx.R5, 538976288u);
                // sub r1, r0, r1
                ctx.R1 = ctx.R0 - ctx.R1;
                // mov r0, #32
                ctx.R0 = 32u;
                // neg r0, r0
                ctx.R0 = 0u - ctx.R0;
                // cmp r3, r0
                uint screenX = ctx.R3;
                // R0 is -32 here, and signed less-than (N not equal to V) rejects a horizontal
                // value below -32. Example: -33 - (-32) = -1 sets N with V clear, so it returns 0;
                // -32 itself passes. The next compare applies the same limit vertically.
                uint leftLimit = ctx.R0;
                uint leftDiff = screenX - leftLimit;
                ctx.N = (int)leftDiff < 0;
                ctx.C = screenX >= leftLimit;
                ctx.V = (int)((screenX ^ leftLimit) & (screenX ^ leftDiff)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045988;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1, r0
                uint screenY = ctx.R1;
                uint topLimit = ctx.R0;
                uint topDiff = screenY - topLimit;
                ctx.N = (int)topDiff < 0;
                ctx.C = screenY >= topLimit;
                ctx.V = (int)((screenY ^ topLimit) & (screenY ^ topDiff)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045988;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // mov r0, #136
                ctx.R0 = 136u;
                // lsl r0, r0, #1
                ctx.R0 = ctx.R0 << 1;
                // cmp r3, r0
                uint rightX = ctx.R3;
                // R0 = 136 << 1 = 272. Signed greater-than (Z clear and N equal to V) rejects
                // horizontal values above 272, so 272 itself passes; the vertical limit of 192
                // below is inclusive the same way.
                uint rightLimit = ctx.R0;
                uint rightDiff = rightX - rightLimit;
                ctx.N = (int)rightDiff < 0;
                ctx.Z = rightDiff == 0u;
                ctx.C = rightX >= rightLimit;
                ctx.V = (int)((rightX ^ rightLimit) & (rightX ^ rightDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045988;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1, #192
                uint bottomY = ctx.R1;
                uint bottomLimit = 192u;
                uint bottomDiff = bottomY - bottomLimit;
                ctx.N = (int)bottomDiff < 0;
                ctx.Z = bottomDiff == 0u;
                ctx.C = bottomY >= bottomLimit;
                ctx.V = (int)((bottomY ^ bottomLimit) & (bottomY ^ bottomDiff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045988;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                // R5 = base + 98792, kept for the case blocks that read bytes at R5+37 and R5+38.
                ctx.R0 = 98792u;
                ctx.R5 = ctx.R2 + ctx.R0;
                // add r0, r4, #0
                uint entity = ctx.R4;
                uint entityAddend = 0u;
                uint entityArgument = entity + entityAddend;
                ctx.N = (int)entityArgument < 0;
                ctx.Z = entityArgument == 0u;
                ctx.C = entityArgument < entity;
                ctx.V = (int)((entity ^ entityArgument) & (entityAddend ^ entityArgument)) < 0;
                ctx.R0 = entityArgument;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl GetEntityType
                ctx.R14 = 0x80458E2 | 1;
                GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80458E2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, #5
                uint entityType = ctx.R0;
                // Unsigned higher-than (C set, Z clear) sends types above 5 straight to returning
                // 1. Because the compare is unsigned, a value with the top bit set lands there
                // too, leaving only 0 to 5 for the table.
                uint maxType = 5u;
                uint typeDiff = entityType - maxType;
                ctx.Z = typeDiff == 0u;
                ctx.C = entityType >= maxType;
                ctx.V = (int)((entityType ^ maxType) & (entityType ^ typeDiff)) < 0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045984;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                // lsl r0, r0, #2
                ctx.R0 = ctx.R0 << 2;
                // ldr r1, =0x8045904
                ctx.R1 = 0x8045904u;
                // add r0, r0, r1
                uint tableOffset = ctx.R0;
                // Each table entry is a four-byte word, so type 3 reads the word at 0x8045904 + 12
                // = 0x8045910; the loaded word is the branch target.
                uint tableBase = ctx.R1;
                uint tableEntry = tableOffset + tableBase;
                ctx.C = tableEntry < tableOffset;
                ctx.V = (int)((tableOffset ^ tableEntry) & (tableBase ^ tableEntry)) < 0;
                ctx.R0 = tableEntry;
                // ldr r0, [r0]
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 3021517848u);
                uint caseTarget = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // mov pc, r0
                switch (caseTarget & ~1u) {
                    // The target's Thumb bit is cleared and matched against the five blocks the
                    // table may name; any other word throws SwitchError carrying the address of
                    // the table jump.
                    case 0x804591Cu:
                        goto _804591C;
                    case 0x8045934u:
                        goto _8045934;
                    case 0x8045964u:
                        goto _8045964;
                    case 0x8045984u:
                        goto _8045984;
                    case 0x8045988u:
                        goto _8045988;
                }
                throw Recomp.SwitchError("ShouldDisplayEntity", 0x80458EEu, caseTarget);
            _804591C:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Case at 0x804591C tests the byte at R5+38. The case at 0x8045934 joins at the
                // next label with R5+37 instead.
                ctx.R0 = ctx.R5;
                // add r0, #38
                ctx.R0 = ctx.R0 + 38u;
            // Shared test: a nonzero byte at R0 returns 1. On zero, sub_803F428 is called with
            // entity+4 in R0, and the low byte of its result decides.
            _8045920:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 3509506350u);
                // cmp r0, #0
                uint overrideFlag = ctx.R0;
                uint overrideZero = 0u;
                uint overrideDiff = overrideFlag - overrideZero;
                ctx.Z = overrideDiff == 0u;
                ctx.C = overrideFlag >= overrideZero;
                ctx.V = (int)((overrideFlag ^ overrideZero) & (overrideFlag ^ overrideDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045984;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, r4, #4
                uint positionBase = ctx.R4;
                uint positionOffset = 4u;
                uint positionAddress = positionBase + positionOffset;
                ctx.N = (int)positionAddress < 0;
                ctx.Z = positionAddress == 0u;
                ctx.C = positionAddress < positionBase;
                ctx.V = (int)((positionBase ^ positionAddress) & (positionOffset ^ positionAddress)) < 0;
                ctx.R0 = positionAddress;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl sub_803F428
                ctx.R14 = 0x804592C | 1;
                Funcs.sub_803F428(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x804592C)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // lsl r0, r0, #24
                ctx.R0 = ctx.R0 << 24;
            // Shared zero test on R0: nonzero returns 1 and zero returns 0. It is reached after
            // the sub_803F428 call, whose low byte was shifted to the top, and from the 0x8045964
            // case with the byte at entity+32.
            _804592E:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // cmp r0, #0
                uint resultValue = ctx.R0;
                uint resultZero = 0u;
                uint resultDiff = resultValue - resultZero;
                ctx.Z = resultDiff == 0u;
                ctx.C = resultValue >= resultZero;
                ctx.V = (int)((resultValue ^ resultZero) & (resultValue ^ resultDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045984;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _8045988;
            // Case at 0x8045934: a zero byte at offset 6 of the object behind entity+112 returns
            // 1. Otherwise, when the byte at base+98831 is zero and the object's byte at offset
            // 228 equals 1, it returns 0. All remaining cases test the byte at R5+37 at the shared
            // label.
            _8045934:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // ldr r1, [r4, #112]
                ctx.R1 = LibRecomp.Loads.Word(ctx.R4 + 112u, 671098880u);
                // ldrb r0, [r1, #6]
                ctx.R0 = Memory.Read8(ctx.R1 + 6u, 3492007971u);
                // cmp r0, #0
                uint visibleFlag = ctx.R0;
                uint visibleZero = 0u;
                uint visibleDiff = visibleFlag - visibleZero;
                ctx.Z = visibleDiff == 0u;
                ctx.C = visibleFlag >= visibleZero;
                ctx.V = (int)((visibleFlag ^ visibleZero) & (visibleFlag ^ visibleDiff)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _8045984;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // ldr r0, =0x20383D8
                ctx.R0 = 0x20383D8u;
                // The base word at 0x20383D8 is read again because R0 was overwritten; R1 still
                // holds the object pointer for the offset-228 read.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 98831u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
                uint modeFlag = ctx.R0;
                ctx.Z = modeFlag == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 228u;
                    ctx.R0 = Memory.Read8(ctx.R0, 3491352601u);
                    // cmp r0, #1
                    uint stateValue = ctx.R0;
                    uint stateOne = 1u;
                    uint stateDiff = stateValue - stateOne;
                    ctx.Z = stateDiff == 0u;
                    ctx.C = stateValue >= stateOne;
                    ctx.V = (int)((stateValue ^ stateOne) & (stateValue ^ stateDiff)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto _8045988;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5;
                // add r0, #37
                ctx.R0 = ctx.R0 + 37u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _8045920;
            // Case at 0x8045964: a nonzero byte at base+98831 falls through to returning 1, while
            // a zero byte leaves the result to the byte at entity+32 via the shared zero test.
            _8045964:
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                // ldr r0, =0x20383D8
                ctx.R0 = 0x20383D8u;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 415242432u);
                ctx.R3 = 98831u;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = Memory.Read8(ctx.R0, 3507015944u);
                // cmp r0, #0
                uint altModeFlag = ctx.R0;
                uint altModeZero = 0u;
                uint altModeDiff = altModeFlag - altModeZero;
                ctx.Z = altModeDiff == 0u;
                ctx.C = altModeFlag >= altModeZero;
                ctx.V = (int)((altModeFlag ^ altModeZero) & (altModeFlag ^ altModeDiff)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R0 = ctx.R4;
                    ctx.R0 = ctx.R0 + 32u;
                    ctx.R0 = Memory.Read8(ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto _804592E;
                }
            // Return-1 block, reached from types above 5, from the table and from the nonzero
            // tests.
            _8045984:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0, #1
                uint trueValue = 1u;
                ctx.N = (int)trueValue < 0;
                ctx.Z = trueValue == 0u;
                ctx.R0 = trueValue;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto _804598A;
            _8045988:
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0, #0
                uint falseValue = 0u;
                ctx.N = (int)falseValue < 0;
                ctx.Z = falseValue == 0u;
                ctx.R0 = falseValue;
            _804598A:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                // pop { r4, r5 }
                uint _r13 = ctx.R13;
                // R4 and R5 come back from the two lowest frame words and R13 rises by 8; the link
                // value is then popped into R1.
                ctx.R4 = Memory.Read32(_r13, 1191724808u);
                ctx.R5 = Memory.Read32(_r13 + 4u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_r13, 2);
                ctx.R13 = _r13 + 8u;
                // pop { r1 }
                uint returnSp = ctx.R13;
                ctx.R1 = Memory.Read32(returnSp, 3039868208u);
                ctx.R13 = returnSp + 4u;
                // bx r1
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                // Same return handling as in ShouldMinimapDisplayEntity, except the span that
                // throws JumpError is 262 bytes from 0x804588A.
                if ((target & ~1u) != returnAddress) {
                    if ((target & ~1u) - 0x804588Au < 262u) {
                        throw Recomp.JumpError("ShouldDisplayEntity", 0x804598Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
