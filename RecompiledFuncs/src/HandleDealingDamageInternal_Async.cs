/*
 * Resolves one damage event on the emulated register context. It takes two entity pointers and a
 * record from R0–R2, plus the fourth register argument and three stack words. It may cancel the
 * hit, turn it into healing, print messages, or lower the halfword at offset 14 of the R7 entity's
 * data block. When that halfword reaches zero it either revives the entity in place or processes
 * its defeat, which ends in HandleFaint_Async or a join sequence. Every guest call sets R14 first
 * and goes through Funcs, and after each call the method returns at once if an unwind is in
 * progress and TryResumeAt refuses the site. Cycle costs accumulate in Scheduler.Cycles with
 * HandleEvents run at a few points. R0 comes back as 0 from the returnZero paths and 1 from
 * returnOne, after the epilogue restores R4–R10 from emulated stack memory.
 */
namespace RecompiledFuncs;

using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments arrive as guest registers: R0 is kept in R9, R1 in R7, R2 in R5 and R3 at
        /// [SP+76]. Three more words are read from the caller's stack at SP+120, SP+124 and SP+128
        /// once the 120-byte frame is built. R5–R10 hold their roles across the guest calls only
        /// because those callees follow the ARM procedure call standard and preserve R4–R11. R0–R3
        /// are rebuilt before every call.
        /// </summary>
        public static void HandleDealingDamageInternal_Async(RecompContext ctx) {
            // The caller's return address with bit 0 cleared. The epilogue compares the popped
            // return address with this value to choose between a plain C# return and a jump
            // elsewhere.
            uint re_entrance = ctx.R14 & 0xFFFFFFFE;
            uint r14tmp;
            uint srptmp;
            uint optmp;
            // Charges the entry fetch cost, then services a due scheduler event before any guest
            // state changes. The same test recurs at returnZero, healOnAbsorb and foundReviver,
            // and at the top of each loop.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(10, 6, 6, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Push of R4–R7 and R14: five words are stored upward from SP-20, with R14 at SP-4,
            // the highest address. This lets the epilogue's final single-word pop fetch it last.
            // SequentialSaving for a five-word run is then taken off the cycle count.
            r14tmp = ctx.R13;
            srptmp = r14tmp - 20;
            Memory.Write32(srptmp, ctx.R4);
            Memory.Write32(srptmp + 4, ctx.R5);
            Memory.Write32(srptmp + 8, ctx.R6);
            Memory.Write32(srptmp + 12, ctx.R7);
            Memory.Write32(srptmp + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(srptmp, 5);
            ctx.R13 = r14tmp - 20;
            // R8–R10 are copied into R5–R7 and pushed as three more words below the first five.
            // The epilogue reverses this by popping into R3–R5 and moving those into R8–R10, which
            // also clobbers R3.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            r14tmp = ctx.R13;
            srptmp = r14tmp - 12;
            Memory.Write32(srptmp, ctx.R5);
            Memory.Write32(srptmp + 4, ctx.R6);
            Memory.Write32(srptmp + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(srptmp, 3);
            ctx.R13 = r14tmp - 12;
            // Reserves 88 bytes of locals. The frame is then 88 + 12 + 20 = 120 bytes, so SP+120,
            // SP+124 and SP+128 address the caller's fifth, sixth and seventh argument words for
            // the rest of the routine.
            ctx.R13 = ctx.R13 - 88;
            // The comments below call these the R9 entity, the R7 entity and the R5 record. R5
            // keeps the record pointer until the faint handling, where it is repointed at offset
            // 0x60 of the R7 data block.
            ctx.R9 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R5 = ctx.R2;
            // [SP+76] keeps the fourth argument. After the store at storeHp, a value of exactly 1
            // here lets a halfword that reached zero be set back to 1.
            Memory.Write32(ctx.R13 + 76, ctx.R3);
            // Takes the sixth argument word and keeps only its low 16 bits, sign-extended by the
            // shift pair: 0x0001FFFE becomes 0xFFFFFFFE, that is -2. The value at [SP+80] is
            // compared with 0x20E before the ability-13 test and is passed as R1 to
            // HandleFaint_Async on the defeat paths.
            ctx.R0 = Loads.Word(ctx.R13 + 124, 335549440u);
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            Memory.Write32(ctx.R13 + 80, ctx.R0);
            // [SP+84] starts at 0 and is set to 1 only at the end of the block just before
            // applyDamage. Later it selects the 10-frame wait, the sub_806CE68 call and the
            // 30-frame path. R10 and R8 also start at 0, and R8 stays 0 unless the 0x270F path
            // stores a tile pointer in it.
            ctx.R0 = 0x0;
            Memory.Write32(ctx.R13 + 84, ctx.R0);
            ctx.R10 = ctx.R0;
            ctx.R8 = ctx.R0;
            ctx.R1 = ctx.R10;
            // Byte 15 of the R5 record is cleared on entry. The only later writes store 1, at
            // markNoDamage and on the R6+0xB0 path, so the byte is always 0 or 1 when the routine
            // leaves.
            Memory.Write8(ctx.R5 + 15, (byte)(ctx.R1 & 0xFF));
            // A flag-setting register move. srptmp equals r14tmp, so C and V always come out false
            // and only N and Z reflect the value. The same four-line pattern recurs before most
            // calls below.
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return point with bit 0 set. The site passed to TryResumeAt below is
            // the same address with bit 0 cleared: 0x806D557 becomes 0x806D556. Every call site in
            // this method follows that pairing.
            ctx.R14 = 0x806D557;
            Funcs.GetEntityType(ctx);
            // If a callee left an unwind in progress and TryResumeAt returns false for this site,
            // the method returns immediately. The 120-byte frame is then left in emulated memory
            // and none of the code after the call runs.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D556)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Only a GetEntityType result of exactly 1 for the R7 entity goes on. Any other type
            // jumps to markNoDamage, which sets byte 15 of the record and returns 0 without
            // touching the R7 data block.
            r14tmp = ctx.R0;
            srptmp = r14tmp - 1;
            ctx.Z = srptmp == 0;
            ctx.C = r14tmp >= 1;
            ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto markNoDamage;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // R6 becomes the word at offset 112 of the R7 entity, the data block used for the rest
            // of the routine. Offset 14 is the halfword applyDamage lowers, offset 16 is what
            // revival copies into it, and offset 0xA0 is a running total capped at 999.
            ctx.R6 = Loads.Word(ctx.R7 + 112, 473504825u);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D567;
            // Both calls get R9 in R0 and R7 in R1. They run before any test of the damage value,
            // so they happen even when the hit is cancelled or absorbed later.
            Funcs.TrySendImmobilizeSleepEndMsg(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D566)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D56F;
            Funcs.SetShopkeeperAggression(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D56E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // A second GetEntityType, this time on R9. For a type-1 R9 entity, three conditions
            // trigger a rewrite of the damage word at R5+0: the byte at offset 0xDC of its own
            // data block is 3, and byte 14 of the record is 0.
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D575;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D574)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // R2 points at the R9 entity; its data block is the word at offset 112, and offset
                // 0xDC of that block is the byte compared with 3.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                ctx.R2 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R2 + 112, 2013296640u);
                ctx.R0 = ctx.R0 + 0xDC;
                ctx.R0 = Memory.Read8(ctx.R0, 3506884870u);
                ctx.Z = ctx.R0 - 3 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 14, 3506688259u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 2);
                        ctx.R0 = 0x80F4F8C;
                        ctx.R3 = 0x0;
                        // R3 is 0, so this reads exactly the signed halfword at 0x80F4F8C and
                        // stores it as the whole damage word. A stored 0xFFFF would become
                        // 0xFFFFFFFF, that is -1.
                        ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 1208895502u);
                        Memory.Write32(ctx.R5, ctx.R0);
                    }
                }
            }
            // A [SP+80] value of 0x20E skips the ability-13 test entirely. With that value, a
            // 0x270F damage word is not cancelled here and goes on to the checks below.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 0x20E;
            ctx.R1 = Loads.Word(ctx.R13 + 80, 3491811360u);
            ctx.Z = ctx.R1 - ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R0 = srptmp;
                ctx.N = false;
                ctx.Z = false;
                // AbilityIsActive(R7, 13). The result is shifted left by 24, so only its low byte
                // decides: any nonzero low byte counts as true and higher bits are ignored. Every
                // boolean call result below is read the same way.
                ctx.R1 = 13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D5A3;
                Funcs.AbilityIsActive(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D5A2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                    // Ability 13 cancels only a damage word of exactly 0x270F (9999). Any other
                    // value falls through to the R6+0xB0 test with no message.
                    ctx.R1 = Loads.Word(ctx.R5, 1115767425u);
                    ctx.R0 = 0x270F;
                    ctx.Z = ctx.R1 - ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                        // Fills the buffer at 0x202DFE8 through SubstitutePlaceholderStringTags
                        // for the R7 entity with R2 = 0. The message whose pointer sits at
                        // 0x80FCA90 is then shown with R9 and R7 as its entities.
                        ctx.R0 = 0x202DFE8;
                        r14tmp = ctx.R7;
                        srptmp = r14tmp;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R1 = srptmp;
                        ctx.N = false;
                        ctx.Z = true;
                        ctx.R2 = 0x0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D5BB;
                        Funcs.SubstitutePlaceholderStringTags(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D5BA)) {
                            return;
                        }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FCA90;
                        // Message pointers are fetched indirectly here and at every single-message
                        // call below: the constant is the address of a word that holds the
                        // pointer, and that loaded word goes in R2.
                        ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                        ctx.R0 = ctx.R9;
                        r14tmp = ctx.R7;
                        srptmp = r14tmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R1 = srptmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D5C7;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D5C6)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Joins afterImmuneMessage, which calls sub_8042238(R9, R7) and then marks
                        // the hit as no damage. The halfword at R6+14 stays unchanged.
                        goto afterImmuneMessage;
                    }
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R10 keeps the address R6+0xB0 until afterFaintMessage, which reads the same byte
            // again. Every path that reaches applyDamage passes this line, so R10 is still valid
            // when that later read happens.
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xB0;
            ctx.R4 = Memory.Read8(ctx.R0, 738274305u);
            ctx.R10 = ctx.R0;
            // A byte value of 1 at R6+0xB0 cancels the hit through its own exit. It shows the
            // message at 0x80F9600, calls sub_8042238(R9, R7), stores R4 into byte 15 and returns
            // 0. It does not pass through markNoDamage.
            ctx.Z = ctx.R4 - 1 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkSleepState;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 0x202DFE8;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D5F3;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D5F2)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            ctx.R0 = 0x80F9600;
            ctx.R2 = Loads.Word(ctx.R0, 473504825u);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D5FF;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D5FE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D607;
            Funcs.sub_8042238(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D606)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            // Stores R4, which the comparison above proved is 1, then falls into returnZero.
            Memory.Write8(ctx.R5 + 15, (byte)(ctx.R4 & 0xFF));
        // returnZero: every path that does not reach returnOne ends here with R0 = 0, after a
        // scheduler check.
        returnZero:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.N = false;
            ctx.Z = true;
            ctx.R0 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // This R14 write has no effect on where control returns, because the epilogue pops the
            // saved return address into R1 and jumps on that value.
            ctx.R14 = 0x806D60F;
            goto epilogue;
        // checkSleepState: only byte values 1, 5 or 3 at R6+0xA8 go on to test R6+0xA9. Any other
        // value goes straight to checkAbility35.
        checkSleepState:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xA8;
            ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
            ctx.Z = ctx.R0 - 1 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 5 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 3 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkAbility35;
                    }
                }
            }
            // When the byte at R6+0xA9 is 0x7F, the R7 entity is passed to the wake call below;
            // any other value skips it. Both cases continue at checkAbility35.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xA9;
            ctx.R0 = Memory.Read8(ctx.R0, 3506622722u);
            ctx.Z = ctx.R0 - 0x7F == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R0 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D63B;
                Funcs.WakeUpPokemon(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D63A)) {
                    return;
                }
            }
        // checkAbility35: ability 35 on R7, together with byte 12 of the record equal to 5, turns
        // the hit into healing. checkAbility36 applies the same rule with ability 36 and byte 12
        // equal to 3.
        checkAbility35:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 35;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D643;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D642)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkAbility36;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Byte 12 of the record is compared with 5. Any other value falls through to
            // checkAbility36 even when ability 35 is active.
            ctx.R0 = Memory.Read8(ctx.R5 + 12, 3507015944u);
            ctx.Z = ctx.R0 - 5 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkAbility36;
            }
        // healOnAbsorb: the damage word becomes the amount for HealTargetHP with R0 = R9, R1 = R7
        // and R3 = 0. A fifth argument of 0 is written at [SP], the first outgoing stack slot. The
        // hit is then marked as no damage, so the halfword at R6+14 is not lowered.
        healOnAbsorb:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = Loads.Word(ctx.R5, 2415955968u);
            ctx.R0 = 0x0;
            Memory.Write32(ctx.R13, ctx.R0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R3 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D65F;
            Funcs.HealTargetHP(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D65E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto markNoDamage;
        // checkAbility36: a match jumps back into healOnAbsorb, which lies above this label.
        checkAbility36:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 36;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D669;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D668)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 12, 3505180908u);
                ctx.Z = ctx.R0 - 3 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto healOnAbsorb;
                }
            }
            // 0xA9 << 1 = 0x152. A nonzero byte at R6+0x152 suppresses both the byte-13 message
            // and the R5+8 message and goes straight to prepareDamageNames. The same byte gates
            // several later messages.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = 0xA9;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3509047591u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // A nonzero byte 13 in the record adds the message whose pointer is at 0x80F9614
                // before the R5+8 message.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R5 + 13, 3490041861u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80F9614;
                    ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                    ctx.R0 = ctx.R9;
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D693;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D692)) {
                        return;
                    }
                }
                // The word at R5+8 picks one message: 0 uses 0x80F9630, 1 uses 0x80F9654 and 3
                // uses 0x80F9670. A value of 2, or 4 and above, prints nothing. With R0 = 0 the
                // compare against 1 borrows, so C is false and 0 is told apart from the larger
                // values.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 8, 3490435083u);
                ctx.Z = ctx.R0 - 1 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.C = ctx.R0 >= 1;
                    if (!ctx.C) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 3 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto showType3Message;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto prepareDamageNames;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x80F9630;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto showTypeMessage;
                }
                // A value of 1 arrives here. This address and the 0x80F9630 load above both reach
                // showTypeMessage through R0.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                ctx.R0 = 0x80F9654;
            // showTypeMessage expects R0 to hold the address of the word containing the message
            // pointer.
            showTypeMessage:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D6BD;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D6BC)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto prepareDamageNames;
            // showType3Message: reached only when the word at R5+8 is exactly 3.
            showType3Message:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80F9670;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D6D1;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D6D0)) {
                    return;
                }
            }
        // prepareDamageNames: fills 0x202DF98 for the R9 entity, then 0x202DF98 + 0x50 = 0x202DFE8
        // for the R7 entity. The second is the same buffer the single-entity messages above use.
        // R4 serves as the buffer address until it is reloaded from a table.
        prepareDamageNames:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R4 = 0x202DF98;
            r14tmp = ctx.R4;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.R1 = ctx.R9;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D6DD;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D6DC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 0x50;
            ctx.R0 = ctx.R4;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D6E9;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D6E8)) {
                return;
            }
            // A zero damage word leads to the no-damage messages below. Any nonzero word, negative
            // values included, jumps to checkInstantKO.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R5, 3510161720u);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkInstantKO;
            }
            // With zero damage and both entities passing ShouldDisplayEntity, the message at
            // 0x80F9688 is shown when R6+0x152 is 0, and afterImmuneMessage then runs sub_8042238.
            // If either entity fails the display test, the path goes to noDamageMessage instead.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D6F5;
            Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D6F4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto noDamageMessage;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D701;
            Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D700)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto noDamageMessage;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R3 = 0xA9;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R6 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80F9688;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D71F;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D71E)) {
                    return;
                }
            }
        afterImmuneMessage:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D727;
            Funcs.sub_8042238(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D726)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto markNoDamage;
        // noDamageMessage: shows the same 0x80F9688 message under the same R6+0x152 test. Unlike
        // the displayed path it does not call sub_8042238; it waits 30 frames instead.
        noDamageMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 0xA9;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80F9688;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D74D;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D74C)) {
                    return;
                }
            }
            // DungeonWaitFrames_Async takes the frame count in R0 and 24 in R1. The same call
            // shape appears later with counts of 20 and 10.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 30;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D755;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D754)) {
                return;
            }
        // markNoDamage: sets byte 15 of the record to 1 and returns 0. Together with the R6+0xB0
        // exit, it is the only way out that never reaches applyDamage.
        markNoDamage:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 0x1;
            Memory.Write8(ctx.R5 + 15, (byte)(ctx.R0 & 0xFF));
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto returnZero;
        // checkInstantKO: R1 still holds the damage word. Exactly 0x270F takes the fixed path
        // below, which writes 999 to R6+0xA0 and skips the table message. Any other value is added
        // to that word with a cap of 999.
        checkInstantKO:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
            ctx.R0 = 0x270F;
            ctx.Z = ctx.R1 - ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The seventh argument word at [SP+128] enables the tile step. When it is nonzero
                // and the R7 entity is displayed, the tile pointer from GetTileAtEntitySafe is
                // kept in R8 through the frame wait, bit 2 of its halfword at +4 is set, and
                // UpdateTrapsVisibility runs.
                ctx.R0 = Loads.Word(ctx.R13 + 128, 3491024916u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R0 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D773;
                    Funcs.ShouldDisplayEntity(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D772)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        r14tmp = ctx.R7;
                        srptmp = r14tmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R0 = srptmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D77F;
                        Funcs.GetTileAtEntitySafe(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D77E)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        // From here on a nonzero R8 means a tile was marked. It adds waits on the
                        // later paths and has bit 2 cleared again before the routine returns.
                        ctx.R8 = ctx.R0;
                        ctx.R0 = 20;
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R1 = 24;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D789;
                        Funcs.DungeonWaitFrames_Async(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D788)) {
                            return;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 3, 0, 1);
                        ctx.R2 = ctx.R8;
                        // OR with 4 sets bit 2 of the tile halfword at +4: 0x0011 becomes 0x0015.
                        // Both the survival and the faint paths later AND it with 0xFFFB and call
                        // UpdateTrapsVisibility again.
                        ctx.R1 = Loads.Halfword(ctx.R2 + 4, 1124614920u);
                        ctx.R0 = 0x4;
                        srptmp = ctx.R0 | ctx.R1;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.R0 = srptmp;
                        Memory.Write16(ctx.R2 + 4, (ushort)(ctx.R0 & 0xFFFF));
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D797;
                        Funcs.UpdateTrapsVisibility(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D796)) {
                            return;
                        }
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R3 = 0xA9;
                ctx.R3 = ctx.R3 << 1;
                ctx.R0 = ctx.R6 + ctx.R3;
                // The message at 0x80F96A8 is shown only when R6+0x152 is 0. This test runs
                // whether or not the tile step happened.
                ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80F96A8;
                    ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                    ctx.R0 = ctx.R9;
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D7AF;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D7AE)) {
                        return;
                    }
                }
                // Stores 999 outright instead of adding, so this path always leaves the total at
                // its cap. It then skips the table message and goes to checkMoveType14.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R1 = ctx.R6;
                ctx.R1 = ctx.R1 + 0xA0;
                ctx.R0 = 999;
                Memory.Write32(ctx.R1, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkMoveType14;
            }
            // Stores the damage word at 0x202DE30 first. R4 becomes the entry of the word table at
            // 0x80F9764 indexed by the word at R5+4; index 3 reads 0x80F9764 + 12. A zero entry
            // means no message.
            Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 4, 4, 5, 3);
            ctx.R0 = 0x202DE30;
            Memory.Write32(ctx.R0, ctx.R1);
            ctx.R1 = 0x80F9764;
            ctx.R0 = Loads.Word(ctx.R5 + 4, 406853696u);
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R4 = Loads.Word(ctx.R0, 849359520u);
            ctx.R2 = ctx.R6;
            // The word at R6+0xA0 accumulates damage with a signed cap of 999. 990 + 25 = 1015 is
            // stored back as 999, while 990 + 9 = 999 stays as added.
            ctx.R2 = ctx.R2 + 0xA0;
            ctx.R0 = Loads.Word(ctx.R2, 406853696u);
            ctx.R1 = Loads.Word(ctx.R5, 1611685904u);
            ctx.R0 = ctx.R0 + ctx.R1;
            Memory.Write32(ctx.R2, ctx.R0);
            ctx.R1 = 999;
            r14tmp = ctx.R0;
            optmp = ctx.R1;
            srptmp = r14tmp - optmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.V = (int)((r14tmp ^ optmp) & (r14tmp ^ srptmp)) < 0;
            // Z or N != V means the new total is 999 or less as a signed value, so the clamp store
            // is skipped. A total that is negative as a signed value also counts as 999 or less
            // here.
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                Memory.Write32(ctx.R2, ctx.R1);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D7ED;
            // When the R7 entity is displayed and the word at R5+4 is not 14, sub_803ED30 is
            // called with R0 = the negated damage, R1 = R7, R2 = 1 and R3 = -1. A damage of 12 is
            // passed as 0xFFFFFFF4.
            Funcs.ShouldDisplayEntity(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D7EC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R5 + 4, 3490172935u);
                ctx.Z = ctx.R0 - 14 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R5, 587277057u);
                    ctx.R0 = 0u - ctx.R0;
                    ctx.R3 = 0x1;
                    ctx.R3 = 0u - ctx.R3;
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 0x1;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D809;
                    Funcs.sub_803ED30(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D808)) {
                        return;
                    }
                }
                // The table message in R4 is shown only when R6+0x152 is 0 and the entry is
                // nonzero. It is passed directly as R2 with R0 = R9 and R1 = R7.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = 0xA9;
                ctx.R1 = ctx.R1 << 1;
                ctx.R0 = ctx.R6 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3508195610u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkMoveType14;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkMoveType14;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                ctx.R1 = ctx.R7;
                r14tmp = ctx.R4;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R2 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D823;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D822)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkMoveType14;
            }
            // The undisplayed R7 entity gets the same two tests and the same message call. The
            // only difference is that sub_803ED30 is not called.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R2 = 0xA9;
            ctx.R2 = ctx.R2 << 1;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3506884870u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R4 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R7;
                    r14tmp = ctx.R4;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R2 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D84B;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D84A)) {
                        return;
                    }
                }
            }
        // checkMoveType14: when the word at R5+4 is 14 and the R6+14 halfword is above 1 as a
        // signed value, control jumps straight to applyDamage. That skips the block which sets
        // [SP+84]. Any other index, or a halfword of 1 or less, runs the block below.
        checkMoveType14:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 4, 3506688259u);
            ctx.Z = ctx.R0 - 14 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R3 = 14;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 3696483411u);
                r14tmp = ctx.R0;
                srptmp = r14tmp - 1;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto applyDamage;
                }
            }
            // The block runs only when R8 is 0, meaning no tile from the 0x270F path, and the R7
            // entity is displayed. It ends by setting [SP+84] to 1. If the words at offset 4 of
            // both entities are equal, the facing logic is skipped but sub_806CDD4 still runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R0 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D865;
                Funcs.ShouldDisplayEntity(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D864)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R2 = ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R2 + 4, 1115767425u);
                    ctx.R0 = Loads.Word(ctx.R7 + 4, 3493384248u);
                    r14tmp = ctx.R1;
                    optmp = ctx.R0;
                    srptmp = r14tmp - optmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = r14tmp >= optmp;
                    ctx.V = (int)((r14tmp ^ optmp) & (r14tmp ^ srptmp)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806D87B;
                        Funcs.GetEntityType(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D87A)) {
                            return;
                        }
                        // Only a type-1 R9 entity enters the facing logic. R4 is a 0/1 flag that
                        // ends as 1 only in one case: byte 7 of the R7 block is nonzero, byte 2 of
                        // the record pointed to by the word at 0x203B46C is nonzero,
                        // sub_806A458(R7) returns false, and CanSeeTarget(R7, R9) returns true.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 - 1 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                            ctx.R4 = 0x0;
                            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3491155990u);
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
                                ctx.R0 = 0x203B46C;
                                // The word at 0x203B46C holds a pointer, and byte 2 of the memory
                                // it points to is tested. A zero byte reaches checkFacing with R4
                                // still 0.
                                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                                ctx.R0 = Memory.Read8(ctx.R0 + 2, 3490893842u);
                                ctx.Z = ctx.R0 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto checkFacing;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                r14tmp = ctx.R7;
                                srptmp = r14tmp;
                                ctx.N = (int)srptmp < 0;
                                ctx.Z = srptmp == 0;
                                ctx.C = srptmp < r14tmp;
                                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                                ctx.R0 = srptmp;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806D897;
                                Funcs.sub_806A458(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D896)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                ctx.Z = ctx.R0 == 0;
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    goto checkFacing;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                r14tmp = ctx.R7;
                                srptmp = r14tmp;
                                ctx.N = (int)srptmp < 0;
                                ctx.Z = srptmp == 0;
                                ctx.C = srptmp < r14tmp;
                                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                                ctx.R0 = srptmp;
                                ctx.R1 = ctx.R9;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806D8A5;
                                // CanSeeTarget gets R7 in R0 and R9 in R1. Its low byte becomes
                                // the flag in the lines that follow.
                                Funcs.CanSeeTarget(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D8A4)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                                // Turns the low byte into 0 or 1 without a branch. For any R0 from
                                // 1 to 255, -R0 | R0 has bit 31 set, so the shift gives 1, while 0
                                // gives 0. For example R0 = 5: 0xFFFFFFFB | 5 = 0xFFFFFFFF, and >>
                                // 31 = 1.
                                ctx.R0 = ctx.R0 << 24;
                                ctx.R0 = ctx.R0 >> 24;
                                ctx.R1 = 0u - ctx.R0;
                                ctx.R1 = ctx.R1 | ctx.R0;
                                ctx.R4 = ctx.R1 >> 31;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto checkFacing;
                            }
                            // Byte 7 of the R7 block is zero, so the flag stays 0 going into
                            // checkFacing.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            ctx.R4 = 0x0;
                        // checkFacing: the byte at R6+0xE8 minus 1, kept to 8 bits, must be 2 or
                        // more for the flag to survive. Byte values 1 and 2 give 0 and 1 and clear
                        // it; 0 wraps to 0xFF and 3 gives 2, and both keep it.
                        checkFacing:
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 0xE8;
                            ctx.R0 = Memory.Read8(ctx.R0, 100664832u);
                            ctx.R0 = ctx.R0 - 0x1;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R0 = ctx.R0 >> 24;
                            ctx.Z = ctx.R0 - 1 == 0;
                            ctx.C = ctx.R0 >= 1;
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R4 = 0x0;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.Z = ctx.R4 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // With the flag set, R4 reloads the word at R7+112, the same block
                                // as R6. GetDirectionTowardsPosition gets the addresses of offset
                                // 4 in R7 and in R9. The low three bits of its result are stored
                                // at offset 0x46 of the block, so a result of 10 stores 2.
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                ctx.R4 = Loads.Word(ctx.R7 + 112, 1179207241u);
                                ctx.R0 = ctx.R7 + 4;
                                ctx.R1 = ctx.R9;
                                r14tmp = ctx.R1;
                                optmp = 4;
                                srptmp = r14tmp + optmp;
                                ctx.N = (int)srptmp < 0;
                                ctx.Z = srptmp == 0;
                                ctx.C = srptmp < r14tmp;
                                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                                ctx.R1 = srptmp;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x806D8D9;
                                Funcs.GetDirectionTowardsPosition(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D8D8)) {
                                    return;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                                ctx.R1 = 0x7;
                                ctx.R0 = ctx.R0 & ctx.R1;
                                ctx.R4 = ctx.R4 + 0x46;
                                Memory.Write8(ctx.R4, (byte)(ctx.R0 & 0xFF));
                            }
                            // TargetTileInFront(R7) runs for every type-1 R9 entity that reaches
                            // this point, whether or not the byte at 0x46 was just updated.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            r14tmp = ctx.R7;
                            srptmp = r14tmp;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.C = srptmp < r14tmp;
                            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                            ctx.R0 = srptmp;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806D8E7;
                            Funcs.TargetTileInFront(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D8E6)) {
                                return;
                            }
                        }
                    }
                    // Reads back the byte at offset 0x46 of the R7 block as the third argument to
                    // sub_806CDD4(R7, 6, …). Then sub_80420E8 is called with R7 and the record
                    // pointer R5.
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    ctx.R0 = Loads.Word(ctx.R7 + 112, 2013427714u);
                    ctx.R0 = ctx.R0 + 0x46;
                    ctx.R2 = Memory.Read8(ctx.R0, 554049798u);
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R0 = srptmp;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D8F5;
                    Funcs.sub_806CDD4(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D8F4)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R0 = ctx.R7;
                    r14tmp = ctx.R5;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D8FD;
                    Funcs.sub_80420E8(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D8FC)) {
                        return;
                    }
                    // [SP+84] = 1 records that this block ran. computeOverkill, checkFainted and
                    // the fainted path test it.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R3 = 0x1;
                    Memory.Write32(ctx.R13 + 84, ctx.R3);
                }
            }
        // applyDamage: R4 keeps the old signed halfword for computeOverkill. If the old value is
        // greater than the damage word (signed), the new value is old minus damage; otherwise it
        // is 0. Examples: 30 and 12 give 18; 10 and 15 give 0; 12 and 12 give 0.
        applyDamage:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = 14;
            ctx.R4 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1116488332u);
            ctx.R1 = Loads.Word(ctx.R5, 3707952386u);
            r14tmp = ctx.R4;
            optmp = ctx.R1;
            srptmp = r14tmp - optmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.V = (int)((r14tmp ^ optmp) & (r14tmp ^ srptmp)) < 0;
            if (ctx.Z || ctx.N != ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Uses the unsigned halfword load for the subtraction, but only the low 16 bits
                // are stored, so the result equals the signed difference.
                ctx.R0 = Loads.Halfword(ctx.R6 + 14, 3758153728u);
                ctx.R0 = ctx.R0 - ctx.R1;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto storeHp;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x0;
        // storeHp: writes the new value. Then, if the byte at R6+0xC4 is 9 and the new value is 0,
        // it is raised to 1 with the message at 0x8100548. Otherwise a fourth argument of 1 does
        // the same with the message at 0x810056C.
        storeHp:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
            Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R0 & 0xFFFF));
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xC4;
            ctx.R0 = Memory.Read8(ctx.R0, 3507409166u);
            ctx.Z = ctx.R0 - 9 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 14;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3508064536u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto computeOverkill;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                ctx.R0 = 0x1;
                // Only a zero result is raised to 1. A nonzero result goes straight to
                // computeOverkill with no message.
                Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R0 & 0xFFFF));
                ctx.R0 = 0x8100548;
                ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D937;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D936)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto computeOverkill;
            }
            // [SP+76] is the fourth register argument saved on entry. Any value other than 1
            // leaves a zero result as it is.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 76, 3507147018u);
            ctx.Z = ctx.R2 - 1 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R3 = 14;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 3506884870u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 1, 2, 0);
                    // Stores R2, which the test above proved equals 1.
                    Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R2 & 0xFFFF));
                    ctx.R0 = 0x810056C;
                    ctx.R2 = Loads.Word(ctx.R0, 473504825u);
                    ctx.R0 = ctx.R9;
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D959;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D958)) {
                        return;
                    }
                }
            }
        // computeOverkill: R4 becomes the amount actually removed, old minus new, with a floor of
        // 0. 30 down to 18 gives 12; 10 down to 0 and then raised to 1 gives 9. This amount is
        // what AddExpPoints receives on the survival path.
        computeOverkill:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R1 = 14;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 738208768u);
            ctx.R4 = ctx.R4 - ctx.R0;
            ctx.N = (int)ctx.R4 < 0;
            ctx.V = false;
            // V is forced false, so N == V means the difference is not negative. Only a negative
            // difference is replaced by 0.
            if (ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = 0x0;
            }
            // A 10-frame wait runs when [SP+84] is set or R8 holds a tile. With both zero it is
            // skipped.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R2 = Loads.Word(ctx.R13 + 84, 3506622722u);
            ctx.Z = ctx.R2 == 0;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R8;
                ctx.Z = ctx.R3 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkFainted;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 10;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806D979;
            Funcs.DungeonWaitFrames_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D978)) {
                return;
            }
        // checkFainted: a nonzero R6+14 halfword means the entity is still above zero, and this
        // branch always ends at returnZero. Zero continues to the faint handling after the block.
        checkFainted:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 14;
            ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 3492401193u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // sub_806CE68(R7, 8) is called only when the block before applyDamage ran.
                ctx.R2 = Loads.Word(ctx.R13 + 84, 3489910787u);
                ctx.Z = ctx.R2 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R0 = srptmp;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = 0x8;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806D98F;
                    Funcs.sub_806CE68(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D98E)) {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R0 = srptmp;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 0x10;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D997;
                // AddExpPoints(R9, R7, R4) needs three things: HasHeldItem(R7, 0x10) true, a
                // positive removed amount in R4, and a damage word other than 0x270F. A removed
                // amount of 0 never calls it.
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D996)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.N = (int)ctx.R4 < 0;
                    ctx.Z = ctx.R4 == 0;
                    ctx.V = false;
                    if (ctx.Z || ctx.N != ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        ctx.R1 = Loads.Word(ctx.R5, 1115767425u);
                        ctx.R0 = 0x270F;
                        ctx.Z = ctx.R1 - ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R9;
                            ctx.R1 = ctx.R7;
                            r14tmp = ctx.R4;
                            srptmp = r14tmp;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.C = srptmp < r14tmp;
                            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                            ctx.R2 = srptmp;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806D9B3;
                            Funcs.AddExpPoints(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D9B2)) {
                                return;
                            }
                        }
                    }
                }
                // With a tile in R8, bit 2 of its halfword is cleared again (0x0015 AND 0xFFFB =
                // 0x0011) and UpdateTrapsVisibility runs before the return of 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R3 = ctx.R8;
                ctx.Z = ctx.R3 == 0;
                ctx.C = true;
                ctx.V = false;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto returnZero;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 3, 1, 1);
                ctx.R1 = Loads.Halfword(ctx.R3 + 4, 1074282504u);
                ctx.R0 = 0xFFFB;
                srptmp = ctx.R0 & ctx.R1;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.R0 = srptmp;
                Memory.Write16(ctx.R3 + 4, (ushort)(ctx.R0 & 0xFFFF));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D9C7;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D9C6)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto returnZero;
            }
            // Fainted: a byte value of 2 at R6+0xE4 first calls SendTransformEndMessage(R9, R7).
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xE4;
            ctx.R0 = Memory.Read8(ctx.R0, 3506688259u);
            ctx.Z = ctx.R0 - 2 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D9E7;
                Funcs.SendTransformEndMessage(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D9E6)) {
                    return;
                }
            }
            // With a tile in R8 the sequence is: wait 20 frames, set byte 0x22 of the R7 entity to
            // 2, wait 10 frames, clear the tile bit and go to handleFaint. Without a tile but with
            // [SP+84] set, byte 0x22 becomes 1 and the wait is 30 frames. With neither,
            // handleFaint follows directly.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R8;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 20;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806D9F5;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806D9F4)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R1 = ctx.R7;
                r14tmp = ctx.R1;
                optmp = 0x22;
                srptmp = r14tmp + optmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                ctx.R1 = srptmp;
                ctx.R0 = 0x2;
                Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = 10;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DA05;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA04)) {
                    return;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);
                ctx.R2 = ctx.R8;
                ctx.R1 = Loads.Halfword(ctx.R2 + 4, 1074282504u);
                ctx.R0 = 0xFFFB;
                srptmp = ctx.R0 & ctx.R1;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.R0 = srptmp;
                Memory.Write16(ctx.R2 + 4, (ushort)(ctx.R0 & 0xFFFF));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DA13;
                Funcs.UpdateTrapsVisibility(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA12)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto handleFaint;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R3 = Loads.Word(ctx.R13 + 84, 3490172935u);
            ctx.Z = ctx.R3 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
                ctx.R1 = ctx.R7;
                r14tmp = ctx.R1;
                optmp = 0x22;
                srptmp = r14tmp + optmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                ctx.R1 = srptmp;
                ctx.R0 = 0x1;
                Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                ctx.R0 = 30;
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 24;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DA2F;
                Funcs.DungeonWaitFrames_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA2E)) {
                    return;
                }
            }
        // handleFaint: R8 is reused as the 0/1 index into the four-byte message tables, since the
        // tile pointer is no longer needed. It ends as 0 only for a valid type-1 R9 entity that is
        // not the R7 entity, and as 1 otherwise.
        handleFaint:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 0x1;
            ctx.R8 = ctx.R0;
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DA39;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA38)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DA45;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA44)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R9 - ctx.R7 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R1 = 0x0;
                        ctx.R8 = ctx.R1;
                    }
                }
            }
            // 0xA6 << 1 = 0x14C. This byte of the R7 block is cleared here, and every revival path
            // below sets it back to 1.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(9, 2, 1, 1, 0);
            ctx.R2 = 0xA6;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R0 = 0x0;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            // Refills the name buffers: 0x202DF98 for R9 and 0x202DFE8 for R7.
            ctx.R4 = 0x202DF98;
            r14tmp = ctx.R4;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.R1 = ctx.R9;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DA67;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA66)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 0x50;
            ctx.R0 = ctx.R4;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DA73;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DA72)) {
                return;
            }
            // Subtracting 19 and testing for an unsigned result below 2 selects the R5+4 values 19
            // and 20. 19 gives 0 and 20 gives 1; 21 gives 2 and 18 wraps to 0xFFFFFFFF, and both
            // skip. For 19 or 20 the pointer at 0x80F9E44 is used without any table index.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 4, 671164417u);
            ctx.R0 = ctx.R0 - 19;
            ctx.Z = ctx.R0 - 1 == 0;
            ctx.C = ctx.R0 >= 1;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // For 19 or 20, the byte at R6+6 picks the message call. Nonzero puts the pointer
                // in R2 for TryDisplayDungeonLoggableMessage3_Async with R9 and R7. Zero puts it
                // in R1 for DisplayDungeonLoggableMessageTrue_Async with R9 only.
                ctx.R0 = Memory.Read8(ctx.R6 + 6, 3490172935u);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                    ctx.R0 = 0x80F9E44;
                    ctx.R2 = Loads.Word(ctx.R0, 0u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto showFaintMessage2;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 1, 1);
                ctx.R0 = 0x80F9E44;
                ctx.R1 = Loads.Word(ctx.R0, 0u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto showFaintMessage;
            }
            // For other R5+4 values, a zero byte at R6+6 goes to checkFaintLocation. A nonzero
            // byte uses table 0x80F9DF0 with the one-entity call when the byte at R6+0xA4 is 1,
            // and table 0x80F9CC0 with the two-entity call otherwise.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 6, 3491155990u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkFaintLocation;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xA4;
            ctx.R0 = Memory.Read8(ctx.R0, 3506819333u);
            ctx.Z = ctx.R0 - 1 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x80F9DF0;
                ctx.R3 = ctx.R8;
                ctx.R1 = ctx.R3 << 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loadIndexedMessage;
            }
            // Loads the table entry at 0x80F9CC0 + R8 * 4; index 1 reads 0x80F9CC4.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 0, 2);
            ctx.R0 = 0x80F9CC0;
            ctx.R2 = ctx.R8;
            ctx.R1 = ctx.R2 << 2;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R2 = Loads.Word(ctx.R1, 473504825u);
        // showFaintMessage2: R2 already holds the message pointer, and R9 and R7 are passed as the
        // entities.
        showFaintMessage2:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DACB;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DACA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto afterFaintMessage;
        // checkFaintLocation: R3 becomes the word at 0x203B45C plus (byte 10 of the block × 100 +
        // 0x8DF8). Byte 10 = 2 gives an offset of 200 + 36344 = 36544. R3 is read again only at
        // the sub_806A58C call, as the signed halfword at R3+10.
        checkFaintLocation:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 2, 4, 2, 4);
            ctx.R2 = 0x203B45C;
            ctx.R1 = Memory.Read8(ctx.R6 + 10, 1128809288u);
            ctx.R0 = 100;
            // The multiply cost is charged separately through CPUTiming.Multiply, with the
            // multiplier value 100.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            ctx.R0 = ctx.R1 * ctx.R0;
            ctx.R3 = 0x8DF8;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R1 = Loads.Word(ctx.R2, 2045802992u);
            ctx.R3 = ctx.R1 + ctx.R0;
            // Table 0x80F9CEC is used in two cases: byte 7 of the block is nonzero, or byte 7 is
            // zero, the byte at R6+0x40 is 65 and byte 0x65C is 0. That last byte lives in the
            // memory pointed to by the word at 0x203B418, called the 0x203B418 block below. Every
            // other case reaches checkTileTerrain with R2 = R6+0x40.
            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3507278092u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 0x40;
                ctx.R1 = Memory.Read8(ctx.R0, 692136257u);
                ctx.R2 = ctx.R0;
                ctx.Z = ctx.R1 - 65 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkTileTerrain;
                }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x65C;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0, 3507212555u);
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto checkTileTerrain;
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x80F9CEC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto indexMessageTable;
        // checkTileTerrain: R2 must point at R6+0x40 here, and only the branch above sets it. Byte
        // values 74 and 71 give R0 = 1 and select table 0x80F9DAC; any other value gives 0.
        checkTileTerrain:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2, 3489779713u);
            ctx.Z = ctx.R0 - 74 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 71 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto notSpecialTerrain;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = 0x1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto testTerrainFlag;
        notSpecialTerrain:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x0;
        // testTerrainFlag: R0 is the 0/1 value produced just above.
        testTerrainFlag:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x80F9DAC;
                ctx.R3 = ctx.R8;
                ctx.R1 = ctx.R3 << 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loadIndexedMessage;
            }
            // A byte value of 1 at R6+0xA4 selects table 0x80F9DF0, the same table the R6+6 branch
            // can use. Otherwise sub_806A58C chooses between the default table and two tables
            // selected by byte 0x65D of the 0x203B418 block.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xA4;
            ctx.R0 = Memory.Read8(ctx.R0, 3506753796u);
            r14tmp = ctx.R0;
            srptmp = r14tmp - 1;
            ctx.Z = srptmp == 0;
            ctx.C = r14tmp >= 1;
            ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x80F9DF0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto indexMessageTable;
            }
            // sub_806A58C gets the signed halfword at R3+10, with R3 set at checkFaintLocation.
            // False uses the default table 0x80F9D28. True uses 0x80F9D8C when byte 0x65D is
            // nonzero, and 0x80F9D84 when it is zero.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 10;
            ctx.R0 = Loads.SignedHalfword(ctx.R3 + ctx.R1, 4246535452u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DB55;
            Funcs.sub_806A58C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DB54)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto showDefaultFaintMessage;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 0x203B418;
            ctx.R0 = Loads.Word(ctx.R0, 411048064u);
            ctx.R2 = 0x65D;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0, 3490304009u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x80F9D8C;
                ctx.R3 = ctx.R8;
                ctx.R1 = ctx.R3 << 2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loadIndexedMessage;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80F9D84;
        // indexMessageTable: R0 holds a table base and R1 becomes R8 * 4.
        indexMessageTable:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R2 = ctx.R8;
            ctx.R1 = ctx.R2 << 2;
        // loadIndexedMessage: adds the offset and loads the pointer into R1. With R8 = 1 and base
        // 0x80F9DAC it reads the word at 0x80F9DB0.
        loadIndexedMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
            r14tmp = ctx.R1;
            optmp = ctx.R0;
            srptmp = r14tmp + optmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
            ctx.R1 = srptmp;
            ctx.R1 = Loads.Word(ctx.R1, 4158978020u);
        // showFaintMessage: DisplayDungeonLoggableMessageTrue_Async receives only R9 and the
        // pointer in R1.
        showFaintMessage:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DB8D;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DB8C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto afterFaintMessage;
        // showDefaultFaintMessage: performs the same indexed load inline on table 0x80F9D28, then
        // makes the same one-entity call.
        showDefaultFaintMessage:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 0, 2);
            ctx.R0 = 0x80F9D28;
            ctx.R3 = ctx.R8;
            ctx.R1 = ctx.R3 << 2;
            r14tmp = ctx.R1;
            optmp = ctx.R0;
            srptmp = r14tmp + optmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
            ctx.R1 = srptmp;
            ctx.R1 = Loads.Word(ctx.R1, 4158978020u);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DBA5;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DBA4)) {
                return;
            }
        // afterFaintMessage: R10 still points at R6+0xB0. The byte minus 3, kept to 8 bits, is
        // below 2 only for byte values 3 and 4, and those call sub_8076CB4 with the word at
        // R6+0x9C. A value of 5 gives 2 and 2 wraps to 0xFF, and both skip the call.
        afterFaintMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R1 = ctx.R10;
            ctx.R0 = Memory.Read8(ctx.R1, 100664832u);
            ctx.R0 = ctx.R0 - 0x3;
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.Z = ctx.R0 - 1 == 0;
            ctx.C = ctx.R0 >= 1;
            if (ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = ctx.R6;
                r14tmp = ctx.R0;
                optmp = 0x9C;
                srptmp = r14tmp + optmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                ctx.R0 = srptmp;
                ctx.R0 = Loads.Word(ctx.R0, 4168939644u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DBBD;
                Funcs.sub_8076CB4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DBBC)) {
                    return;
                }
            }
            // R5 now points at the three-byte record at R6+0x60 and keeps that value through
            // processDefeat, since the argument record is not read again. R8 is set to 1 and is
            // used as a stored value below.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
            ctx.R1 = ctx.R6;
            ctx.R1 = ctx.R1 + 0x60;
            ctx.R3 = Memory.Read8(ctx.R1, 1183860368u);
            ctx.R2 = 0x1;
            ctx.R8 = ctx.R2;
            ctx.R0 = ctx.R8;
            ctx.R0 = ctx.R0 & ctx.R3;
            ctx.R5 = ctx.R1;
            ctx.Z = ctx.R0 == 0;
            // In-place revival from this record needs bit 0 set, bit 3 clear, bit 1 clear and byte
            // 2 equal to 210. R4 holds bit 1, so it is 0 when it is stored below.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x8;
                ctx.R0 = ctx.R0 & ctx.R3;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = 0x2;
                    ctx.R0 = ctx.R0 & ctx.R3;
                    ctx.R0 = ctx.R0 << 24;
                    ctx.R4 = ctx.R0 >> 24;
                    ctx.Z = ctx.R4 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R5 + 2, 3510161720u);
                        ctx.Z = ctx.R0 - 210 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // In-place revival: calls sub_8042148(R7), sets byte 0x22 of R7 to R4
                            // (0) and copies the halfword at offset 16 into offset 14. The byte at
                            // 0xAC << 1 = 0x158 is cleared, byte 0x14C is set to R8 (1), and the
                            // word at 0x9E << 1 = 0x13C is copied from 0xA0 << 1 = 0x140.
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            r14tmp = ctx.R7;
                            srptmp = r14tmp;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.C = srptmp < r14tmp;
                            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                            ctx.R0 = srptmp;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806DBF1;
                            Funcs.sub_8042148(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DBF0)) {
                                return;
                            }
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 4, 5, 3, 1);
                            ctx.R0 = ctx.R7;
                            ctx.R0 = ctx.R0 + 0x22;
                            Memory.Write8(ctx.R0, (byte)(ctx.R4 & 0xFF));
                            ctx.R0 = Loads.Halfword(ctx.R6 + 16, 2180022768u);
                            ctx.R2 = 0x0;
                            Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R0 & 0xFFFF));
                            ctx.R3 = 0xAC;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R0 = ctx.R6 + ctx.R3;
                            Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
                            ctx.R1 = 0xA6;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R6 + ctx.R1;
                            ctx.R3 = ctx.R8;
                            Memory.Write8(ctx.R0, (byte)(ctx.R3 & 0xFF));
                            ctx.R0 = 0x9E;
                            ctx.R0 = ctx.R0 << 1;
                            ctx.R1 = ctx.R6 + ctx.R0;
                            ctx.R3 = 0xA0;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R0 = ctx.R6 + ctx.R3;
                            ctx.R0 = Loads.Word(ctx.R0, 2045802992u);
                            Memory.Write32(ctx.R1, ctx.R0);
                            // When byte 7 of the block is nonzero, bytes 0x679 and 0x676 of the
                            // 0x203B418 block are cleared as well. R2 is 0 for every byte store in
                            // this branch.
                            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3490238472u);
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 5, 2, 4, 1);
                                ctx.R0 = 0x203B418;
                                ctx.R1 = Loads.Word(ctx.R0, 415832265u);
                                ctx.R3 = 0x679;
                                ctx.R1 = ctx.R1 + ctx.R3;
                                Memory.Write8(ctx.R1, (byte)(ctx.R2 & 0xFF));
                                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                                ctx.R1 = 0x676;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
                            }
                            // Zeroes all three bytes of the record at R6+0x60, so the same record
                            // cannot satisfy the test again.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 2, 1);
                            Memory.Write8(ctx.R5 + 2, (byte)(ctx.R2 & 0xFF));
                            Memory.Write8(ctx.R5 + 1, (byte)(ctx.R2 & 0xFF));
                            Memory.Write8(ctx.R5, (byte)(ctx.R2 & 0xFF));
                            // R0 keeps the byte at R6+0xC8 across the jump. 3 goes to endCurse3,
                            // and any other value goes to checkCurse2, which tests it for 2. Both
                            // then continue into finishReviverUse.
                            ctx.R0 = ctx.R6;
                            ctx.R0 = ctx.R0 + 0xC8;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                            ctx.Z = ctx.R0 - 3 == 0;
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto endCurse3;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto checkCurse2;
                        }
                    }
                }
            }
            // No in-place revival. A zero byte 7 goes straight to checkReviverSkill. Otherwise R10
            // takes the record address, and the entity scan below runs only when the record has
            // bit 0 set, bit 3 clear and byte 2 equal to 216.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3506491648u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkReviverSkill;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R10 = ctx.R5;
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkReviverSkill;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x8;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkReviverSkill;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R5 + 2, 3489714176u);
            ctx.Z = ctx.R0 - 216 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkReviverSkill;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Scans the four entity pointers at offset 0x1357C of the 0x203B418 block, with R4
            // running 0..3 over four-byte slots. It breaks on the first valid entity other than R7
            // that CanSeeTarget(R7, entity) accepts and whose signed halfwords at +4 and +6 each
            // differ from R7's by at most 1. R8 keeps that entity; with no match the loop exits
            // with R4 = 4.
            ctx.R4 = 0x0;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 1245530685u);
                ctx.R1 = ctx.R4 << 2;
                ctx.R2 = 0x1357C;
                ctx.R0 = ctx.R0 + ctx.R2;
                r14tmp = ctx.R0;
                optmp = ctx.R1;
                srptmp = r14tmp + optmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                ctx.R0 = srptmp;
                ctx.R0 = Loads.Word(ctx.R0, 4158126039u);
                ctx.R8 = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DC9B;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DC9A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R8 - ctx.R7 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        r14tmp = ctx.R7;
                        srptmp = r14tmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R0 = srptmp;
                        ctx.R1 = ctx.R8;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806DCAD;
                        Funcs.CanSeeTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DCAC)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = ctx.R0 == 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                            // Absolute difference of the halfwords at +4: a negative result is
                            // negated. Values 7 and 9 give 2 and fail; 8 and 9 give 1 and go on to
                            // test +6.
                            ctx.R3 = ctx.R8;
                            ctx.R0 = 0x4;
                            ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1589141176u);
                            ctx.R2 = 0x4;
                            ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 687876352u);
                            ctx.R1 = ctx.R1 - ctx.R0;
                            ctx.N = (int)ctx.R1 < 0;
                            ctx.V = false;
                            if (ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                ctx.R1 = 0u - ctx.R1;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            r14tmp = ctx.R1;
                            srptmp = r14tmp - 1;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // Same test on the halfwords at +6. A difference of at most 1
                                // here, after +4 passed, breaks out with R8 set.
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                                ctx.R3 = ctx.R8;
                                ctx.R0 = 0x6;
                                ctx.R1 = Loads.SignedHalfword(ctx.R3 + ctx.R0, 1589141176u);
                                ctx.R2 = 0x6;
                                ctx.R0 = Loads.SignedHalfword(ctx.R7 + ctx.R2, 687876352u);
                                ctx.R1 = ctx.R1 - ctx.R0;
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.V = false;
                                if (ctx.N == ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    ctx.R1 = 0u - ctx.R1;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                r14tmp = ctx.R1;
                                srptmp = r14tmp - 1;
                                ctx.N = (int)srptmp < 0;
                                ctx.Z = srptmp == 0;
                                ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
                                if (ctx.Z || ctx.N != ctx.V) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                            }
                        }
                    }
                }
                // Increments R4 and leaves when it is greater than 3 as a signed value, so the
                // exit value without a match is 4.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1;
                r14tmp = ctx.R4;
                srptmp = r14tmp - 3;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.V = (int)((r14tmp ^ 3) & (r14tmp ^ srptmp)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // R4 == 4 means no entity qualified and goes to checkReviverSkill. A break leaves R4
            // between 0 and 3.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 - 4 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkReviverSkill;
            }
            // Revival by the matched entity: sub_8042148(R7). The entity's word at offset 4 is
            // saved in R4 before HandleFaint_Async(R8, 0x221, R7) runs.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DCF1;
            Funcs.sub_8042148(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DCF0)) {
                return;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            ctx.R3 = ctx.R8;
            ctx.R4 = Loads.Word(ctx.R3 + 4, 1178617408u);
            ctx.R1 = 0x221;
            ctx.R0 = ctx.R8;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R2 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DCFF;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DCFE)) {
                return;
            }
            // Splits the saved word into two signed halves for sub_80694C0(R7, low, high, 1).
            // 0x00050003 gives R1 = 3 and R4 = 5, and 0xFFFF0002 gives 2 and -1.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 0, 0, 0, 0);
            ctx.R1 = ctx.R4 << 16;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.R4 = (uint)((int)ctx.R4 >> 16);
            ctx.R0 = ctx.R7;
            r14tmp = ctx.R4;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R2 = srptmp;
            ctx.N = false;
            ctx.Z = false;
            ctx.R3 = 0x1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DD0F;
            Funcs.sub_80694C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DD0E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DD17;
            // UpdateEntityPixelPos(R7, 0) runs after the move, followed by the same refill as the
            // in-place path: byte 0x22 of R7 set to 0 and the halfword at offset 14 copied from
            // offset 16.
            Funcs.UpdateEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DD16)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 1, 0);
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + 0x22;
            ctx.R0 = 0x0;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R0 = Loads.Halfword(ctx.R6 + 16, 2180022768u);
            // R4 = 0 must survive the sub_8042A24 call because it is the value stored into byte
            // 0x158, the two bytes of the 0x203B418 block and the record bytes below.
            ctx.R4 = 0x0;
            Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R0 & 0xFFFF));
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DD2B;
            Funcs.sub_8042A24(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DD2A)) {
                return;
            }
            // Clears byte 0x158 and sets byte 0x14C to 1. R2 = 0x14C minus 12 gives 0x140, so the
            // word at 0x13C is copied from 0x140, as in the other revival paths.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(11, 2, 3, 2, 1);
            ctx.R1 = 0xAC;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            Memory.Write8(ctx.R0, (byte)(ctx.R4 & 0xFF));
            ctx.R2 = 0xA6;
            ctx.R2 = ctx.R2 << 1;
            ctx.R1 = ctx.R6 + ctx.R2;
            ctx.R0 = 0x1;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R3 = 0x9E;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R6 + ctx.R3;
            ctx.R2 = ctx.R2 - 12;
            ctx.R0 = ctx.R6 + ctx.R2;
            ctx.R0 = Loads.Word(ctx.R0, 2045802992u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3490238472u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 5, 2, 4, 1);
                ctx.R0 = 0x203B418;
                ctx.R1 = Loads.Word(ctx.R0, 415832265u);
                ctx.R3 = 0x679;
                ctx.R1 = ctx.R1 + ctx.R3;
                Memory.Write8(ctx.R1, (byte)(ctx.R4 & 0xFF));
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x676;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)(ctx.R4 & 0xFF));
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
            // R10 was set to R6+0x60 at the start of this branch, and the three record bytes are
            // cleared through it. The byte at R6+0xC8 then picks EndCurseClassStatus(R9, R7, 3) or
            // (R9, R7, 2); other values skip both.
            ctx.R2 = ctx.R10;
            Memory.Write8(ctx.R2 + 2, (byte)(ctx.R4 & 0xFF));
            Memory.Write8(ctx.R2 + 1, (byte)(ctx.R4 & 0xFF));
            Memory.Write8(ctx.R2, (byte)(ctx.R4 & 0xFF));
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xC8;
            ctx.R0 = Memory.Read8(ctx.R0, 3507474703u);
            ctx.Z = ctx.R0 - 3 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0x3;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DD7F;
                Funcs.EndCurseClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DD7E)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto finishRevive;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 - 2 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0x2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DDA3;
                Funcs.EndCurseClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDA2)) {
                    return;
                }
            }
        // finishRevive: runs the same follow-up calls as finishReviverUse. It then fills both name
        // buffers, 0x202DF98 for R7 and 0x202DFE8 for the entity in R8, and shows the message at
        // 0x80FD484.
        finishRevive:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDA9;
            Funcs.sub_8078084(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDA8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R6;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDB1;
            // ResetMonEntityData receives the data block R6 itself, not the entity pointer, with
            // R1 = 0.
            Funcs.ResetMonEntityData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDB0)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // sub_800DBBC is called with whatever R0–R3 hold after ResetMonEntityData; no
            // arguments are prepared for it.
            ctx.R14 = 0x806DDB5;
            Funcs.sub_800DBBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDB4)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDBB;
            Funcs.sub_806A390(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDBA)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDC1;
            Funcs.sub_806CEBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDC0)) {
                return;
            }
            // The low byte of the sub_806CEBC result becomes R1 for sub_806CCB4(R7, …).
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDCD;
            Funcs.sub_806CCB4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDCC)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDD3;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDD2)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            ctx.R4 = 0x202DF98;
            ctx.R0 = ctx.R4;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDDF;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDDE)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = ctx.R4 + 0x50;
            r14tmp = ctx.R4;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.R1 = ctx.R8;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DDEB;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DDEA)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 0x80FD484;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto showReviveMessage;
        // foundReviver: reached from the 20-slot scan. R8 holds the address of the matching
        // four-byte slot, and that address becomes R4 for useReviver.
        foundReviver:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R4 = ctx.R8;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto testReviver;
        // checkReviverSkill: if IQ skill 22 is disabled on R7, control goes to processDefeat. If
        // it is enabled, R4 becomes the R6+0x60 record when bit 0 is set, bit 3 is clear and byte
        // 2 equals 58.
        checkReviverSkill:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = false;
            ctx.R1 = 22;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DE05;
            Funcs.IqSkillIsEnabled(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DE04)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto processDefeat;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R4 = 0x0;
            ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
            ctx.R0 = 0x1;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = 0x8;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R5 + 2, 3506491648u);
                    ctx.Z = ctx.R0 - 58 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R4 = ctx.R5;
                    }
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto useReviver;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // With no usable record, a zero byte 6 in the block searches the slots at the address
            // stored in 0x203B460 with the same test. A nonzero byte 6 leaves R4 at 0.
            ctx.R0 = Memory.Read8(ctx.R6 + 6, 3508064536u);
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Slot scan: R12 is the base, R2 walks the slots four bytes at a time and R3
                // counts 0..19, stopping once R3 reaches 20. R10 holds the bit-0 mask 1 until
                // processDefeat resets it. R8 is rebuilt each pass as R12 + R3 * 4, so it equals
                // R2 whenever a match jumps out.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R3 = 0x0;
                ctx.R0 = 0x203B460;
                ctx.R2 = Loads.Word(ctx.R0, 536944641u);
                ctx.R12 = ctx.R2;
                ctx.R0 = 0x1;
                ctx.R10 = ctx.R0;
                while (true) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    ctx.R0 = ctx.R3 << 2;
                    ctx.R0 = ctx.R0 + ctx.R12;
                    ctx.R8 = ctx.R0;
                    ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                    ctx.R0 = ctx.R10;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = 0x8;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            ctx.R0 = Memory.Read8(ctx.R2 + 2, 3503149261u);
                            ctx.Z = ctx.R0 - 58 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto foundReviver;
                            }
                        }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R3 = ctx.R3 + 1;
                    r14tmp = ctx.R3;
                    srptmp = r14tmp - 19;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.V = (int)((r14tmp ^ 19) & (r14tmp ^ srptmp)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
        // testReviver: a zero R4 goes to processDefeat. That covers three cases: no usable record,
        // byte 6 set, or no slot matching.
        testReviver:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R4 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto processDefeat;
            }
        // useReviver: calls sub_8042148(R7), then CreateItemWithStickyChance with R0 = the matched
        // record R4, R1 = 0x46 and R2 = 2.
        useReviver:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DE6F;
            Funcs.sub_8042148(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DE6E)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            r14tmp = ctx.R4;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.R1 = 0x46;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 0x2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DE79;
            Funcs.CreateItemWithStickyChance(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DE78)) {
                return;
            }
            // Same refill as the other revival paths: byte 0x22 to 0, halfword 14 from 16, byte
            // 0x158 to 0, byte 0x14C to 1, and the word at 0x13C from 0x140 (0x14C − 12). R2 = 0
            // is the value for the cleared bytes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(13, 4, 5, 3, 1);
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + 0x22;
            ctx.R0 = 0x0;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R0 = Loads.Halfword(ctx.R6 + 16, 2180022768u);
            ctx.R2 = 0x0;
            Memory.Write16(ctx.R6 + 14, (ushort)(ctx.R0 & 0xFFFF));
            ctx.R1 = 0xAC;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R6 + ctx.R1;
            Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
            ctx.R3 = 0xA6;
            ctx.R3 = ctx.R3 << 1;
            ctx.R1 = ctx.R6 + ctx.R3;
            ctx.R0 = 0x1;
            Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
            ctx.R0 = 0x9E;
            ctx.R0 = ctx.R0 << 1;
            ctx.R1 = ctx.R6 + ctx.R0;
            ctx.R3 = ctx.R3 - 12;
            ctx.R0 = ctx.R6 + ctx.R3;
            ctx.R0 = Loads.Word(ctx.R0, 2045802992u);
            Memory.Write32(ctx.R1, ctx.R0);
            ctx.R0 = Memory.Read8(ctx.R6 + 7, 3490238472u);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(3, 5, 2, 4, 1);
                ctx.R0 = 0x203B418;
                ctx.R1 = Loads.Word(ctx.R0, 415832265u);
                ctx.R3 = 0x679;
                ctx.R1 = ctx.R1 + ctx.R3;
                Memory.Write8(ctx.R1, (byte)(ctx.R2 & 0xFF));
                ctx.R0 = Loads.Word(ctx.R0, 406853696u);
                ctx.R1 = 0x676;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write8(ctx.R0, (byte)(ctx.R2 & 0xFF));
            }
            // R0 keeps the byte at R6+0xC8. A value of 3 falls into endCurse3, and other values
            // jump to checkCurse2.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xC8;
            ctx.R0 = Memory.Read8(ctx.R0, 3507343629u);
            ctx.Z = ctx.R0 - 3 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkCurse2;
            }
        // endCurse3: calls EndCurseClassStatus(R9, R7, 3), then goes to finishReviverUse.
        endCurse3:
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = false;
            ctx.R2 = 0x3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DED3;
            Funcs.EndCurseClassStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DED2)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto finishReviverUse;
        // checkCurse2: relies on R0 still holding the R6+0xC8 byte from whichever path jumped
        // here. A value of 2 calls EndCurseClassStatus with 2.
        checkCurse2:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 - 2 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                ctx.N = false;
                ctx.Z = false;
                ctx.R2 = 0x2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DEF3;
                Funcs.EndCurseClassStatus(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DEF2)) {
                    return;
                }
            }
        // finishReviverUse: calls sub_8078084(R7), ResetMonEntityData(R6, 0), sub_800DBBC,
        // sub_806A390(R7), then sub_806CEBC(R7) feeding sub_806CCB4, then
        // UpdateStatusIconFlags(R7). Unlike finishRevive, only 0x202DFE8 is filled, for R7, and
        // the pointer at 0x80FD46C is shown.
        finishReviverUse:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DEF9;
            Funcs.sub_8078084(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DEF8)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            r14tmp = ctx.R6;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF01;
            Funcs.ResetMonEntityData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF00)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF05;
            Funcs.sub_800DBBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF04)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF0B;
            Funcs.sub_806A390(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF0A)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF11;
            Funcs.sub_806CEBC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF10)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF1D;
            Funcs.sub_806CCB4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF1C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF23;
            Funcs.UpdateStatusIconFlags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF22)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            ctx.R0 = 0x202DFE8;
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R1 = srptmp;
            ctx.N = false;
            ctx.Z = true;
            ctx.R2 = 0x0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF2D;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF2C)) {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x80FD46C;
        // showReviveMessage: R0 holds the address of the pointer word. Both revival endings share
        // this call and sub_806F63C(R7), then return 0, so no defeat processing follows a revival.
        showReviveMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Loads.Word(ctx.R0, 4158978020u);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF37;
            Funcs.DisplayDungeonLoggableMessageTrue_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF36)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF3D;
            Funcs.sub_806F63C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF3C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF41;
            goto returnZero;
        // processDefeat: R5 still points at the R6+0x60 record. If byte 7 of the block is 0 and
        // the record has bit 0 set, SpawnDroppedItemWrapper(R7, R7 + 4, record) runs.
        processDefeat:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R4 = Memory.Read8(ctx.R6 + 7, 3507278092u);
            ctx.Z = ctx.R4 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R5, 1074282504u);
                ctx.R0 = 0x1;
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R1 = ctx.R7 + 4;
                    ctx.R0 = ctx.R7;
                    r14tmp = ctx.R5;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R2 = srptmp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806DF63;
                    Funcs.SpawnDroppedItemWrapper(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF62)) {
                        return;
                    }
                    // R4 holds byte 7, which is 0 on this path, so the record's three bytes are
                    // cleared after the spawn call.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 2, 0);
                    Memory.Write8(ctx.R5 + 2, (byte)(ctx.R4 & 0xFF));
                    Memory.Write8(ctx.R5 + 1, (byte)(ctx.R4 & 0xFF));
                    Memory.Write8(ctx.R5, (byte)(ctx.R4 & 0xFF));
                }
            }
            // A nonzero byte at R6+0xF7 writes 999 into the halfword at offset 0x66A of the
            // 0x203B418 block.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R6;
            ctx.R0 = ctx.R0 + 0xF7;
            ctx.R0 = Memory.Read8(ctx.R0, 3490041861u);
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 3, 1, 3, 2);
                ctx.R0 = 0x203B418;
                ctx.R0 = Loads.Word(ctx.R0, 411048064u);
                ctx.R2 = 0x66A;
                r14tmp = ctx.R0;
                optmp = ctx.R2;
                srptmp = r14tmp + optmp;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                ctx.R0 = srptmp;
                ctx.R1 = 999;
                Memory.Write16(ctx.R0, (ushort)(ctx.R1 & 0xFFFF));
            }
            // R10 starts at 0 and decides later whether recruitment is tried. It becomes 1 only
            // after the shared-exp loop.
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = true;
            ctx.R3 = 0x0;
            ctx.R10 = ctx.R3;
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806DF89;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF88)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            r14tmp = ctx.R0;
            srptmp = r14tmp - 1;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = r14tmp >= 1;
            ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Only a type-1 R9 entity continues here, and R4 becomes its data block.
                // CalculateEXPGain gets the signed halfword at R6+2 and byte 9 of the R7 block,
                // and its result goes to R5.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 3, 1, 2);
                ctx.R0 = ctx.R9;
                ctx.R4 = Loads.Word(ctx.R0 + 112, 1584422512u);
                ctx.N = false;
                ctx.Z = false;
                ctx.R1 = 0x2;
                ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R1, 4028624927u);
                ctx.R1 = Memory.Read8(ctx.R6 + 9, 4273995455u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806DF9B;
                Funcs.CalculateEXPGain(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DF9A)) {
                    return;
                }
                // The byte at R6+0xFB scales the gain: 0 halves it, 2 multiplies by 3 and then
                // halves, and any other value keeps it. Halving adds the sign bit before the
                // arithmetic shift, so it rounds toward zero: 7 gives 3, -7 gives -3, and 10 with
                // byte 2 gives 30, then 15.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R5 = ctx.R0;
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 0xFB;
                ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 - 2 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkExpZero;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = ctx.R5 << 1;
                    ctx.R5 = ctx.R0 + ctx.R5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R5 >> 31;
                ctx.R0 = ctx.R5 + ctx.R0;
                ctx.R5 = (uint)((int)ctx.R0 >> 1);
            // checkExpZero: a gain of 0 is raised to 1, so the amount passed to AddExpPoints is
            // never 0.
            checkExpZero:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R5 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R5 = 0x1;
                }
                // A nonzero byte 7 in the R9 block calls SetMonSeenFlag with the signed halfword
                // at R6+2.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R4 + 7, 3489910787u);
                ctx.Z = ctx.R0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R2 = 0x2;
                    ctx.R0 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 4168546422u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806DFC9;
                    Funcs.SetMonSeenFlag(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DFC8)) {
                        return;
                    }
                }
                // A nonzero byte at R6+0xF4 sets byte 0x14B of the R9 data block to 1.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = ctx.R6;
                ctx.R0 = ctx.R0 + 0xF4;
                ctx.R0 = Memory.Read8(ctx.R0, 3489910787u);
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 1, 0, 1);
                    ctx.R3 = 0x14B;
                    ctx.R1 = ctx.R4 + ctx.R3;
                    ctx.R0 = 0x1;
                    Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                }
                // The fifth argument word [SP+120] must be exactly 1 for the steps below. Byte 6
                // of the R9 block then decides: zero leads to the exp award, but only if byte 6 of
                // the R7 block is nonzero; nonzero leads to DoEnemiesEvolveWhenKOed.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 120, 3510817090u);
                r14tmp = ctx.R0;
                srptmp = r14tmp - 1;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = r14tmp >= 1;
                ctx.V = (int)((r14tmp ^ 1) & (r14tmp ^ srptmp)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 6, 3509375276u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R0 = Memory.Read8(ctx.R6 + 6, 3493646396u);
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = true;
                        ctx.V = false;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto checkRecruit;
                        }
                        // Calls AddExpPoints(R9, R9, gain) first, then the same gain for each
                        // valid entity in the four array slots at 0x1357C that is not R9. R6 is
                        // reused as the loop counter, so the R7 block pointer is gone from here
                        // on; code after checkRecruit does not read it.
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R9;
                        ctx.R1 = ctx.R9;
                        r14tmp = ctx.R5;
                        srptmp = r14tmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R2 = srptmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x806DFF7;
                        Funcs.AddExpPoints(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806DFF6)) {
                            return;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 0x0;
                        while (true) {
                            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Loads.Word(ctx.R0, 1242515983u);
                            ctx.R1 = ctx.R6 << 2;
                            ctx.R2 = 0x1357C;
                            ctx.R0 = ctx.R0 + ctx.R2;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R4 = Loads.Word(ctx.R0, 4158126039u);
                            r14tmp = ctx.R4;
                            srptmp = r14tmp;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.C = srptmp < r14tmp;
                            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                            ctx.R0 = srptmp;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x806E00D;
                            Funcs.EntityIsValid(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E00C)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                ctx.Z = ctx.R4 - ctx.R9 == 0;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R9;
                                    ctx.R1 = ctx.R4;
                                    r14tmp = ctx.R5;
                                    srptmp = r14tmp;
                                    ctx.N = (int)srptmp < 0;
                                    ctx.Z = srptmp == 0;
                                    ctx.C = srptmp < r14tmp;
                                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                                    ctx.R2 = srptmp;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x806E021;
                                    Funcs.AddExpPoints(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E020)) {
                                        return;
                                    }
                                }
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = ctx.R6 + 1;
                            r14tmp = ctx.R6;
                            srptmp = r14tmp - 3;
                            ctx.N = (int)srptmp < 0;
                            ctx.Z = srptmp == 0;
                            ctx.C = r14tmp >= 3;
                            ctx.V = (int)((r14tmp ^ 3) & (r14tmp ^ srptmp)) < 0;
                            if (!ctx.Z && ctx.N == ctx.V) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // R10 = 1 enables the recruitment attempt at checkRecruit, subject to the
                        // R9 test there.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.N = false;
                        ctx.Z = false;
                        ctx.R3 = 0x1;
                        ctx.R10 = ctx.R3;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto checkRecruit;
                    }
                    // R5 is reused to hold 0x203B418, since the gain is not needed on this branch.
                    // DoEnemiesEvolveWhenKOed gets byte 0x644 of the 0x203B418 block.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 3, 2, 2);
                    ctx.R5 = 0x203B418;
                    ctx.R0 = Loads.Word(ctx.R5, 406853696u);
                    ctx.R1 = 0x644;
                    r14tmp = ctx.R0;
                    optmp = ctx.R1;
                    srptmp = r14tmp + optmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                    ctx.R0 = srptmp;
                    ctx.R0 = Memory.Read8(ctx.R0, 4185389431u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E04F;
                    Funcs.DoEnemiesEvolveWhenKOed(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E04E)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // On a true result, the low byte of [SP+120] is written to byte 0x149 of
                        // the R9 block and to byte 13 of the 0x203B418 block. That word is 1 on
                        // this path, so the byte written is 1.
                        Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 1, 2, 3, 3);
                        ctx.R2 = 0x149;
                        r14tmp = ctx.R4;
                        optmp = ctx.R2;
                        srptmp = r14tmp + optmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & (optmp ^ srptmp)) < 0;
                        ctx.R0 = srptmp;
                        ctx.R3 = ctx.R13 + 120;
                        ctx.R3 = Memory.Read8(ctx.R3, 1747478568u);
                        Memory.Write8(ctx.R0, (byte)(ctx.R3 & 0xFF));
                        ctx.R0 = Loads.Word(ctx.R5, 2013886473u);
                        ctx.R1 = ctx.R13 + 120;
                        ctx.R1 = Memory.Read8(ctx.R1, 1179141704u);
                        Memory.Write8(ctx.R0 + 13, (byte)(ctx.R1 & 0xFF));
                    }
                }
            }
        // checkRecruit: for a valid type-1 R9 entity, a zero byte 7 in its data block clears R10,
        // so recruitment is not tried.
        checkRecruit:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806E06D;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E06C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E079;
                Funcs.GetEntityType(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E078)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 - 1 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                    ctx.R2 = ctx.R9;
                    ctx.R0 = Loads.Word(ctx.R2 + 112, 671098880u);
                    ctx.R0 = Memory.Read8(ctx.R0 + 7, 3506557185u);
                    ctx.Z = ctx.R0 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R3 = 0x0;
                        ctx.R10 = ctx.R3;
                    }
                }
            }
            // With R10 set, sub_8069D4C(SP + 4, R7) fills the local buffer at SP+4, then
            // TryRecruitMonster(R9, R7) runs. On success, MonsterJoinSequence_Async(R9, R7, SP +
            // 4) decides the next step. A failed recruitment falls to HandleFaint_Async(R7,
            // [SP+80], R9).
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R10;
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 4;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E099;
                Funcs.sub_8069D4C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E098)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R9;
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R1 = srptmp;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E0A1;
                Funcs.TryRecruitMonster(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E0A0)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    r14tmp = ctx.R7;
                    srptmp = r14tmp;
                    ctx.N = (int)srptmp < 0;
                    ctx.Z = srptmp == 0;
                    ctx.C = srptmp < r14tmp;
                    ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                    ctx.R1 = srptmp;
                    ctx.R2 = ctx.R13 + 4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x806E0B1;
                    // The join sequence reads the buffer that sub_8069D4C filled. R2 passes its
                    // address, which lies inside this frame's locals.
                    Funcs.MonsterJoinSequence_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E0B0)) {
                        return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0;
                    ctx.C = true;
                    ctx.V = false;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                        // Join sequence returned false: HandleFaint_Async gets R7 and 0x1F5 in
                        // place of the [SP+80] value.
                        ctx.R1 = 0x1F5;
                        r14tmp = ctx.R7;
                        srptmp = r14tmp;
                        ctx.N = (int)srptmp < 0;
                        ctx.Z = srptmp == 0;
                        ctx.C = srptmp < r14tmp;
                        ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                        ctx.R0 = srptmp;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto callHandleFaint;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 0, 1);
                    // Join sequence returned true: writes 1 to the byte at 0x202F221 and returns 1
                    // without calling HandleFaint_Async.
                    ctx.R1 = 0x202F221;
                    ctx.R0 = 0x1;
                    Memory.Write8(ctx.R1, (byte)(ctx.R0 & 0xFF));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto returnOne;
                }
                // Recruitment refused: R1 takes the sign-extended sixth argument from [SP+80].
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                r14tmp = ctx.R7;
                srptmp = r14tmp;
                ctx.N = (int)srptmp < 0;
                ctx.Z = srptmp == 0;
                ctx.C = srptmp < r14tmp;
                ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
                ctx.R0 = srptmp;
                ctx.R1 = Loads.Word(ctx.R13 + 80, 4160419834u);
            // callHandleFaint: R0 and R1 were set by the jumping path, so only R2 = R9 is added
            // here.
            callHandleFaint:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806E0E3;
                Funcs.HandleFaint_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E0E2)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto returnOne;
            }
            // R10 is zero: calls HandleFaint_Async(R7, [SP+80], R9) directly, then returnOne.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            r14tmp = ctx.R7;
            srptmp = r14tmp;
            ctx.N = (int)srptmp < 0;
            ctx.Z = srptmp == 0;
            ctx.C = srptmp < r14tmp;
            ctx.V = (int)((r14tmp ^ srptmp) & srptmp) < 0;
            ctx.R0 = srptmp;
            ctx.R1 = Loads.Word(ctx.R13 + 80, 4160419834u);
            ctx.R2 = ctx.R9;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x806E0EF;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806E0EE)) {
                return;
            }
        // returnOne: every path that processed a defeat returns 1.
        returnOne:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 0x1;
        // epilogue: drops the 88 bytes of locals and pops the three saved high registers through
        // R3–R5 into R8–R10. It then pops R4–R7 and finally the saved return address into R1. R1
        // and R3 are overwritten; R0 keeps the result.
        epilogue:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 88;
            r14tmp = ctx.R13;
            ctx.R3 = Memory.Read32(r14tmp, 1184974497u);
            ctx.R4 = Memory.Read32(r14tmp + 4, 1184974497u);
            ctx.R5 = Memory.Read32(r14tmp + 8, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r14tmp, 3);
            ctx.R13 = r14tmp + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            r14tmp = ctx.R13;
            ctx.R4 = Memory.Read32(r14tmp, 1191724808u);
            ctx.R5 = Memory.Read32(r14tmp + 4, 1191724808u);
            ctx.R6 = Memory.Read32(r14tmp + 8, 1191724808u);
            ctx.R7 = Memory.Read32(r14tmp + 12, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r14tmp, 4);
            ctx.R13 = r14tmp + 16;
            r14tmp = ctx.R13;
            ctx.R1 = Memory.Read32(r14tmp, 3052451312u);
            ctx.R13 = r14tmp + 4;
            r14tmp = ctx.R1;
            // The jump cost is charged with the low bit of the target, which ARM uses to select
            // the Thumb instruction state.
            Scheduler.Cycles += CPUTiming.JumpCycles(r14tmp, (r14tmp & 1) != 0);
            // A return address equal to the entry value means a plain return to the C# caller. An
            // address inside [0x806D52A, 0x806D52A + 0xBD6) throws a JumpError. Anything else goes
            // to IndirectJump, including addresses below 0x806D52A, whose unsigned difference
            // wraps to a huge value.
            if ((r14tmp & 0xFFFFFFFE) != re_entrance) {
                if ((r14tmp & 0xFFFFFFFE) - 0x806D52A < 0xBD6) {
                    throw Recomp.JumpError("HandleDealingDamageInternal_Async", 0x806E0FE, r14tmp);
                }
                Recomp.IndirectJump(ctx, r14tmp);
            }
        }
    }
}
