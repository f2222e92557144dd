/*
 * Three routines drive game logic through an emulated Thumb CPU context: ctx holds registers
 * R0–R14 and the N, Z, C and V flags, and Cycles, NextEvent and IsUnwinding are shared scheduler
 * state. Each routine follows the same frame. It charges fetch cycles, lets pending events run,
 * and pushes R4 upward and R14 onto the stack at R13. It calls helpers with arguments in R0–R3 and
 * reads their result from R0, checking only the result's low byte. It then pops the saved
 * registers and returns through the saved link value, either by plain C# return or by
 * IndirectJump. After every helper call, an unwind that cannot resume at the recorded return
 * address abandons the routine at once.
 */
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static AGBModern.Memory;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
    /// <summary>
    /// Takes two entity pointers in R0 and R1 and a value in R2. It only acts when both entities
    /// pass EntityIsValid, they are different, and the byte at offset 196 of the second entity's
    /// pointed-to block equals 12. It then asks for a best resisting type against the first
    /// entity's move type and, when that is nonzero, stores it and shows a message built from that
    /// type's name.
    /// </summary>
    public static void sub_806A120(RecompContext ctx)
    {
        // The entry link address with bit 0 cleared. At exit the popped target is compared against
        // it to decide between a plain return and an indirect jump.
        uint old__lr = ctx.R14 & 0xfffffffe;
        Cycles += ROMFetch(4, 1, 1, 0, 0);
        // Events are only serviced here on entry, so a long helper chain relies on the callees to
        // service their own events.
        if (Cycles >= NextEvent) HandleEvents(ctx);
        // Stores R4–R7 and R14 below the current stack pointer in ascending order, which is the
        // layout the restore block at the end reads back.
        uint saveArea = ctx.R13;
        saveArea -= 20;
        Write32(saveArea + 0, ctx.R4);
        Write32(saveArea + 4, ctx.R5);
        Write32(saveArea + 8, ctx.R6);
        Write32(saveArea + 12, ctx.R7);
        Write32(saveArea + 16, ctx.R14);
        // The cycle charge is reduced by SequentialSaving for the five consecutive words just
        // stored.
        Cycles -= SequentialSaving(saveArea, 5);
        ctx.R13 -= 20;
        // Arguments are moved into callee-saved registers: R7 holds the first entity, R6 the
        // second, R4 the third argument. This keeps them alive across the helper calls that
        // clobber R0–R3.
        ctx.R7 = ctx.R0;
        ctx.R6 = ctx.R1;
        ctx.R4 = ctx.R2;
        ctx.N = (int)ctx.R4 < 0;
        ctx.Z = ctx.R4 == 0;
        ctx.C = false;
        ctx.V = false;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        const uint to__EntityIsValid = 0x806a12c;
        // The return address has bit 0 set to mark Thumb state. The same address without the bit
        // is what TryResumeAt receives during unwinding.
        ctx.R14 = 0x806a12c + 1;
        Funcs.EntityIsValid(ctx);
        // Trying to resume to a value not in the jump list.
        if (IsUnwinding && !TryResumeAt(to__EntityIsValid)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        // Shifting left by 24 keeps only the low byte of the result, so Z tests that byte alone.
        // For example, a result of 0x100 becomes 0 and counts as false.
        ctx.R0 <<= 24;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // The second entity is validated the same way as the first, with R6 passed as the
            // argument.
            ctx.R0 = ctx.R6;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            const uint to__EntityIsValid_1 = 0x806a138;
            ctx.R14 = 0x806a138 + 1;
            Funcs.EntityIsValid(ctx);
            // Trying to resume to a value not in the jump list.
            if (IsUnwinding && !TryResumeAt(to__EntityIsValid_1)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                // Subtracting the second entity from the first sets the flags of a compare, and Z
                // means both arguments are the same pointer, in which case nothing is done.
                uint difference = ctx.R7 - ctx.R6;
                ctx.N = (int)difference < 0;
                ctx.Z = difference == 0;
                ctx.C = ctx.R7 >= ctx.R6;
                ctx.V = (int)((ctx.R7 ^ ctx.R6) & (ctx.R7 ^ difference)) < 0;
                if (ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                    // R5 becomes the word at offset 112 of the second entity. It is kept for the
                    // byte test at offset 196 and the later stores at offsets 92 and 93.
                    ctx.R5 = Word(ctx.R6 + 112, 818163908u);
                    ctx.R0 = ctx.R5;
                    ctx.R0 += 196;
                    ctx.R0 = Read8(ctx.R0, 3508982054u);
                    uint moveDifference = ctx.R0 - 12;
                    ctx.N = (int)moveDifference < 0;
                    ctx.Z = moveDifference == 0;
                    ctx.C = ctx.R0 >= 12;
                    ctx.V = (int)((ctx.R0 ^ 12u) & (ctx.R0 ^ moveDifference)) < 0;
                    // Only a byte value of exactly 12 continues. Any other value, including 0,
                    // falls straight through to the epilogue.
                    if (!ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        // GetMoveTypeForMonster receives the first entity in R0 and the original
                        // third argument in R1.
                        ctx.R0 = ctx.R7;
                        ctx.R1 = ctx.R4;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = false;
                        ctx.V = false;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        const uint to__GetMoveTypeForMonster = 0x806a156;
                        ctx.R14 = 0x806a156 + 1;
                        Funcs.GetMoveTypeForMonster(ctx);
                        // Trying to resume to a value not in the jump list.
                        if (IsUnwinding && !TryResumeAt(to__GetMoveTypeForMonster)) return;
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        // Shifting left then right by 24 zero-extends the low byte. For example, a
                        // result of 0x1FF becomes 0xFF before it is passed on in R0.
                        uint moveType = ctx.R0 >> 24;
                        ctx.N = (int)moveType < 0;
                        ctx.Z = moveType == 0;
                        ctx.C = (ctx.R0 & 0x800000) != 0;
                        ctx.R0 = moveType;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        const uint to__GetBestResistingType = 0x806a15e;
                        ctx.R14 = 0x806a15e + 1;
                        Funcs.GetBestResistingType(ctx);
                        // Trying to resume to a value not in the jump list.
                        if (IsUnwinding && !TryResumeAt(to__GetBestResistingType)) return;
                        Cycles += ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 <<= 24;
                        // R4 is reused to hold the zero-extended resisting type. A zero type skips
                        // everything else, so nothing is written and no message appears.
                        ctx.R4 = ctx.R0 >> 24;
                        ctx.N = (int)ctx.R4 < 0;
                        ctx.Z = ctx.R4 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Cycles += ROMFetch(5, 2, 2, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R0 += 92;
                            ctx.R1 = 0;
                            // The type byte goes to offset 92 of the block in R5, and a zero byte
                            // is written to offset 93 immediately after it.
                            Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R0 += 1;
                            Write8(ctx.R0, (byte)ctx.R1);
                            ctx.R0 = ctx.R6;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            const uint to__sub_8041BBC = 0x806a178;
                            ctx.R14 = 0x806a178 + 1;
                            Funcs.sub_8041BBC(ctx);
                            // Trying to resume to a value not in the jump list.
                            if (IsUnwinding && !TryResumeAt(to__sub_8041BBC)) return;
                            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                            // SubstitutePlaceholderStringTags receives a fixed address in R0, the
                            // second entity in R1 and zero in R2.
                            ctx.R0 = 33742744;
                            ctx.R1 = ctx.R6;
                            ctx.C = false;
                            ctx.V = false;
                            ctx.R2 = 0;
                            ctx.N = false;
                            ctx.Z = true;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            const uint to__SubstitutePlaceholderStringTags = 0x806a182;
                            ctx.R14 = 0x806a182 + 1;
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            // Trying to resume to a value not in the jump list.
                            if (IsUnwinding && !TryResumeAt(to__SubstitutePlaceholderStringTags)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            // The stored type in R4 is passed to GetUnformattedTypeString, whose
                            // returned pointer becomes the strcpy source in R1.
                            ctx.R0 = ctx.R4;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            const uint to__GetUnformattedTypeString = 0x806a188;
                            ctx.R14 = 0x806a188 + 1;
                            Funcs.GetUnformattedTypeString(ctx);
                            // Trying to resume to a value not in the jump list.
                            if (IsUnwinding && !TryResumeAt(to__GetUnformattedTypeString)) return;
                            Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
                            ctx.R1 = ctx.R0;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            // strcpy copies the type string into a fixed buffer address. This must
                            // happen before the message call so the text is ready when the message
                            // is built.
                            ctx.R0 = 33742424;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            const uint to__strcpy = 0x806a190;
                            ctx.R14 = 0x806a190 + 1;
                            Funcs.strcpy(ctx);
                            // Trying to resume to a value not in the jump list.
                            if (IsUnwinding && !TryResumeAt(to__strcpy)) return;
                            Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            // R2 is loaded from a word at a fixed address and becomes the third
                            // argument to the message routine. The two entities are passed in R0
                            // and R1.
                            ctx.R0 = 135257288;
                            ctx.R2 = Word(ctx.R0, 472980529u);
                            ctx.R0 = ctx.R7;
                            ctx.R1 = ctx.R6;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.Z = ctx.R1 == 0;
                            ctx.C = false;
                            ctx.V = false;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            const uint to__TryDisplayDungeonLoggableMessage3_Async = 0x806a19c;
                            ctx.R14 = 0x806a19c + 1;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            // Trying to resume to a value not in the jump list.
                            if (IsUnwinding && !TryResumeAt(to__TryDisplayDungeonLoggableMessage3_Async)) return;
                        }
                    }
                }
            }
        }
        // Every path, including each early skip, converges here to restore R4–R7 in the order they
        // were pushed.
        Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
        uint restoreArea = ctx.R13;
        ctx.R4 = Read32(restoreArea + 0, 1191200512u);
        ctx.R5 = Read32(restoreArea + 4, 1191200512u);
        ctx.R6 = Read32(restoreArea + 8, 1191200512u);
        ctx.R7 = Read32(restoreArea + 12, 1191200512u);
        Cycles -= SequentialSaving(restoreArea, 4);
        ctx.R13 = restoreArea + 16;
        uint returnArea = ctx.R13;
        // The saved R14 value is popped into R0 and used as the jump target, so R0 no longer holds
        // any helper result after this routine ends.
        ctx.R0 = Read32(returnArea + 0, 0u);
        ctx.R13 = returnArea + 4;
        uint target = ctx.R0;
        Cycles += JumpCycles(target, (target & 1) != 0);
        // Unsigned subtraction means only targets from 0x806A122 up to but not including 0x806A1B0
        // throw. For example, 0x806A130 gives 0xE, which is below 0x8E. A target below the start
        // wraps to a huge value and is passed to IndirectJump instead.
        if ((target & 0xfffffffe) != old__lr) { if ((target & 0xfffffffe) - 0x806A122 < 0x8e) throw JumpError("sub_806A120", 0x806A1A0, target); IndirectJump(ctx, target); }
    }
    /// <summary>
    /// Takes an entity in R0. If it passes EntityIsValid and AbilityIsActive with 42 in R1, it
    /// calls PausedStatusTarget with the entity as both of the first two arguments.
    /// </summary>
    public static void sub_806A1B0(RecompContext ctx)
    {
        uint old__lr = ctx.R14 & 0xfffffffe;
        Cycles += ROMFetch(3, 1, 1, 0, 0);
        if (Cycles >= NextEvent) HandleEvents(ctx);
        uint saveArea = ctx.R13;
        saveArea -= 8;
        Write32(saveArea + 0, ctx.R4);
        Write32(saveArea + 4, ctx.R14);
        Cycles -= SequentialSaving(saveArea, 2);
        ctx.R13 -= 8;
        // Four extra bytes are reserved below the saved R4 and R14. This slot holds the stacked
        // fifth argument written before PausedStatusTarget.
        ctx.R13 -= 4;
        ctx.R4 = ctx.R0;
        ctx.N = (int)ctx.R4 < 0;
        ctx.Z = ctx.R4 == 0;
        ctx.C = false;
        ctx.V = false;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        const uint to__EntityIsValid = 0x806a1ba;
        ctx.R14 = 0x806a1ba + 1;
        Funcs.EntityIsValid(ctx);
        // Trying to resume to a value not in the jump list.
        if (IsUnwinding && !TryResumeAt(to__EntityIsValid)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 <<= 24;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // The flags are set to N and Z false, the state left by the register moves before the
            // call.
            ctx.R0 = ctx.R4;
            ctx.C = false;
            ctx.V = false;
            ctx.R1 = 42;
            ctx.N = false;
            ctx.Z = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            const uint to__AbilityIsActive = 0x806a1c8;
            ctx.R14 = 0x806a1c8 + 1;
            Funcs.AbilityIsActive(ctx);
            // Trying to resume to a value not in the jump list.
            if (IsUnwinding && !TryResumeAt(to__AbilityIsActive)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 <<= 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(6, 1, 1, 0, 0);
                ctx.R0 = 0;
                // A zero is stored in the reserved stack slot as the fifth argument, alongside R0
                // and R1 as the entity, R2 as 0 and R3 as 1.
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R4;
                ctx.C = false;
                ctx.V = false;
                ctx.R2 = 0;
                ctx.R3 = 1;
                ctx.N = false;
                ctx.Z = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                const uint to__PausedStatusTarget = 0x806a1de;
                ctx.R14 = 0x806a1de + 1;
                Funcs.PausedStatusTarget(ctx);
                // Trying to resume to a value not in the jump list.
                if (IsUnwinding && !TryResumeAt(to__PausedStatusTarget)) return;
            }
        }
        Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
        // The reserved slot must be released before reading back R4. Otherwise R4 and the return
        // address would be read one word too low.
        ctx.R13 += 4;
        uint restoreArea = ctx.R13;
        ctx.R4 = Read32(restoreArea + 0, 1191200512u);
        ctx.R13 = restoreArea + 4;
        uint returnArea = ctx.R13;
        ctx.R0 = Read32(returnArea + 0, 0u);
        ctx.R13 = returnArea + 4;
        uint target = ctx.R0;
        Cycles += JumpCycles(target, (target & 1) != 0);
        // Only popped targets inside 0x806A1B2 up to but not including 0x806A1E6 raise JumpError.
        // Any other mismatch with the entry link is forwarded to IndirectJump.
        if ((target & 0xfffffffe) != old__lr) { if ((target & 0xfffffffe) - 0x806A1B2 < 0x34) throw JumpError("sub_806A1B0", 0x806A1E4, target); IndirectJump(ctx, target); }
    }
    /// <summary>
    /// Takes an entity in R0. It computes a flag in R5, and when that flag is set and
    /// ShouldDisplayEntity returns false, it calls TryPointCameraToMonster with the entity and 1.
    /// </summary>
    public static void sub_806A1E8(RecompContext ctx)
    {
        uint old__lr = ctx.R14 & 0xfffffffe;
        Cycles += ROMFetch(3, 1, 1, 0, 0);
        if (Cycles >= NextEvent) HandleEvents(ctx);
        uint saveArea = ctx.R13;
        saveArea -= 12;
        Write32(saveArea + 0, ctx.R4);
        Write32(saveArea + 4, ctx.R5);
        Write32(saveArea + 8, ctx.R14);
        Cycles -= SequentialSaving(saveArea, 3);
        ctx.R13 -= 12;
        ctx.R4 = ctx.R0;
        ctx.C = false;
        ctx.V = false;
        // R5 starts at 0 so that any entity whose type is not 1 leaves the flag clear.
        ctx.R5 = 0;
        ctx.N = false;
        ctx.Z = true;
        Cycles += ROMFetch(1, 1, 0, 0, 0);
        const uint to__EntityIsValid = 0x806a1f2;
        ctx.R14 = 0x806a1f2 + 1;
        Funcs.EntityIsValid(ctx);
        // Trying to resume to a value not in the jump list.
        if (IsUnwinding && !TryResumeAt(to__EntityIsValid)) return;
        Cycles += ROMFetch(3, 0, 0, 0, 0);
        ctx.R0 <<= 24;
        ctx.N = (int)ctx.R0 < 0;
        ctx.Z = ctx.R0 == 0;
        ctx.C = true;
        ctx.V = false;
        if (ctx.Z) {
            Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
        else {
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = false;
            ctx.V = false;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            const uint to__GetEntityType = 0x806a1fe;
            ctx.R14 = 0x806a1fe + 1;
            Funcs.GetEntityType(ctx);
            // Trying to resume to a value not in the jump list.
            if (IsUnwinding && !TryResumeAt(to__GetEntityType)) return;
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // Only Z is updated, and it is set exactly when GetEntityType returned 1. All other
            // types skip the byte check below.
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                // The flag is set from the byte at offset 6 of the block that offset 112 of the
                // entity points to. A byte of 0 gives R5 = 1, and any nonzero byte gives R5 = 0.
                ctx.R0 = Word(ctx.R4 + 112, 2038462848u);
                ctx.R1 = 0;
                ctx.R0 = Read8(ctx.R0 + 6, 3506491648u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = ctx.R1;
            }
            Cycles += 3 + ROMFetch(2, 1, 1, 2, 1);
            // A byte at offset 1 of a block reached through a fixed global pointer can veto the
            // flag. If that byte is 0, R5 is forced to 0 whatever the entity check gave.
            ctx.R0 = 33797228;
            ctx.R0 = Word(ctx.R0, 671098880u);
            ctx.R0 = Read8(ctx.R0 + 1, 3506491648u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R5 = 0;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // For example, an entity of type 1 with a zero byte at offset 6, combined with a
            // nonzero global byte, leaves R5 = 1 and reaches ShouldDisplayEntity.
            ctx.N = (int)ctx.R5 < 0;
            ctx.Z = ctx.R5 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = false;
                ctx.V = false;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                const uint to__ShouldDisplayEntity = 0x806a226;
                ctx.R14 = 0x806a226 + 1;
                Funcs.ShouldDisplayEntity(ctx);
                // Trying to resume to a value not in the jump list.
                if (IsUnwinding && !TryResumeAt(to__ShouldDisplayEntity)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 <<= 24;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                // A nonzero low byte from ShouldDisplayEntity skips the camera call. Only a false
                // result leads to TryPointCameraToMonster.
                if (!ctx.Z) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R4;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 1;
                    ctx.N = false;
                    ctx.Z = false;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    const uint to__TryPointCameraToMonster = 0x806a234;
                    ctx.R14 = 0x806a234 + 1;
                    Funcs.TryPointCameraToMonster(ctx);
                    // Trying to resume to a value not in the jump list.
                    if (IsUnwinding && !TryResumeAt(to__TryPointCameraToMonster)) return;
                }
            }
        }
        Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
        uint restoreArea = ctx.R13;
        ctx.R4 = Read32(restoreArea + 0, 1191200512u);
        ctx.R5 = Read32(restoreArea + 4, 1191200512u);
        // Only R4 and R5 are restored here, matching the three-word frame of R4, R5 and R14 pushed
        // on entry.
        Cycles -= SequentialSaving(restoreArea, 2);
        ctx.R13 = restoreArea + 8;
        uint returnArea = ctx.R13;
        ctx.R0 = Read32(returnArea + 0, 0u);
        ctx.R13 = returnArea + 4;
        uint target = ctx.R0;
        Cycles += JumpCycles(target, (target & 1) != 0);
        // Targets from 0x806A1EA up to but not including 0x806A240 throw JumpError, since they
        // fall inside this routine. Other mismatched targets continue through IndirectJump.
        if ((target & 0xfffffffe) != old__lr) { if ((target & 0xfffffffe) - 0x806A1EA < 0x56) throw JumpError("sub_806A1E8", 0x806A238, target); IndirectJump(ctx, target); }
    }
    }
}
