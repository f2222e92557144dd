/*
 * Runs a fixed reset pass over emulated memory and charges CPU cycles for each step. It first sets
 * two flag bytes in a structure reached through a fixed pointer, then calls GetLeader and
 * LogMessageByIdWithPopupCheckUser_Async. It then walks a 56 by 32 grid through GetTile, a
 * 20-entry table and 20 slots of a pointer array, clearing bit 1 (mask 253) of selected bytes
 * along the way, and ends by zeroing three words in the structure. Calls follow the ARM
 * convention: arguments go in R0 and R1, results come back in R0, and loop state lives in R4 to
 * R7, which are saved on entry and restored at exit. Pending events are handled whenever
 * Scheduler.Cycles reaches Scheduler.NextEvent, including once per loop pass.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using uint32_t = System.UInt32;
using int32_t = System.Int32;
using uint16_t = System.UInt16;
using int16_t = System.Int16;
using uint8_t = System.Byte;
using int8_t = System.SByte;
using bool32_t = System.Int32;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void sub_807F33C(RecompContext ctx) {
            // Bit 0 of R14 is the Thumb state bit, so it is cleared to get the plain address that
            // the popped target is compared against at the end. It is captured here because every
            // call below overwrites R14.
            uint32_t lr = ctx.R14 & ~1u;
                // Charges the entry cost and services any event that is already due before memory
                // is touched.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(4, 6, 4, 5, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint32_t sp = ctx.R13;
                // Stores R4 to R7 and R14 as five words below SP, the lowest register at the
                // lowest address, so the pops at the end read them back in the same order.
                uint32_t _push_ea = (uint32_t)(sp - 20u);
            Memory.Write32(_push_ea, ctx.R4);
            Memory.Write32(_push_ea + 4u, ctx.R5);
            Memory.Write32(_push_ea + 8u, ctx.R6);
            Memory.Write32(_push_ea + 12u, ctx.R7);
            Memory.Write32(_push_ea + 16u, ctx.R14);
                // The five sequential writes cost less than five separate accesses, so the
                // difference is subtracted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_ea, 5);
                ctx.R13 = (uint32_t)(sp - 20u);
                ctx.R2 = 33797144u;
                // R2 keeps the pointer's address so the same word can be read again below; byte
                // 1646 of the structure it points to is set to 1.
                ctx.R0 = Loads.Word(ctx.R2, 406853696u);
                ctx.R1 = 1646u;
                ctx.R0 = (uint32_t)(ctx.R0 + ctx.R1);
                ctx.R1 = 1u;
            Memory.Write8(ctx.R0, (uint8_t)(ctx.R1));
                // The pointer is re-read because R0 was advanced by 1646; adding 1647 addresses
                // the next byte, which also gets the 1 still held in R1.
                ctx.R0 = Loads.Word(ctx.R2, 411048064u);
                ctx.R2 = 1647u;
                uint32_t t37 = ctx.R0;
                uint32_t t38 = ctx.R2;
                uint32_t t39 = (uint32_t)(t37 + t38);
                // Flags are set as a flag-setting add sets them: C on unsigned carry, and V when
                // both operands differ in sign from the result.
                ctx.Z = t39 == 0u;
                ctx.N = (int32_t)t39 < 0;
                ctx.C = unchecked(t39 < t37);
                ctx.V = ((((int32_t)t37 ^ (int32_t)t39) & ((int32_t)t38 ^ (int32_t)t39)) < 0);
                ctx.R0 = t39;
            Memory.Write8(ctx.R0, (uint8_t)(ctx.R1));
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set; the resume address checked
                // below is the same value with bit 0 cleared, 134738775 versus 134738774.
                ctx.R14 = 134738775u;
                Funcs.GetLeader(ctx);
                // If the callee is unwinding and resuming at this call site fails, the routine
                // returns at once without running its exit sequence.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738774u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                // Loads a word from a literal address into R1 as the second argument; R0 still
                // holds whatever GetLeader returned.
                ctx.R1 = 135259320u;
                ctx.R1 = Loads.Word(ctx.R1, 4289068965u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134738783u;
                Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738782u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R6 is the row counter. R4 to R7 survive calls under the ARM convention, which is
                // why the loops keep their state there rather than in R0 to R3.
                ctx.R6 = 0u;
                uint32_t t0, t1, t2, t3, t4, t5, t6, t7, t8, t9, t10, t11, t12, t13, t14;
                while (true) {
            // Each pass charges its branch cost and services due events, so long loops still let
            // scheduled events run.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
            ctx.R5 = 0u;
                    // R7 holds the next row value so it survives the calls made in the inner loop;
                    // the outer loop copies it back into R6.
                    ctx.R7 = (uint32_t)(ctx.R6 + 1u);
                    while (true) {
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
            // Passes (R6, R5) to GetTile; the add of zero copies R5 into R1 and sets flags the way
            // a flag-setting move would.
            ctx.R0 = ctx.R6;
                        t0 = ctx.R5;
                        t1 = 0u;
                        t2 = (uint32_t)(t0 + t1);
                        ctx.Z = t2 == 0u;
                        ctx.N = (int32_t)t2 < 0;
                        ctx.C = unchecked(t2 < t0);
                        ctx.V = ((((int32_t)t0 ^ (int32_t)t2) & ((int32_t)t1 ^ (int32_t)t2)) < 0);
                        ctx.R1 = t2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738797u;
                        Funcs.GetTile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738796u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                        // R4 keeps the returned tile pointer across the calls below. Only the word
                        // at offset 20 is tested, and a zero word skips the tile.
                        ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 20u, 3490369546u);
                        t3 = ctx.R0;
                        t4 = 0u;
                        t5 = (uint32_t)(t3 - t4);
                        ctx.Z = t5 == 0u;
                        ctx.N = (int32_t)t5 < 0;
                        ctx.C = t3 >= t4;
                        ctx.V = ((((int32_t)t3 ^ (int32_t)t4) & ((int32_t)t3 ^ (int32_t)t5)) < 0);
                        if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134738809u;
                            // R0 still holds the word from offset 20.
                            Funcs.GetEntityType(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738808u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            t6 = ctx.R0;
                            t7 = 3u;
                            t8 = (uint32_t)(t6 - t7);
                            ctx.Z = t8 == 0u;
                            ctx.N = (int32_t)t8 < 0;
                            ctx.C = t6 >= t7;
                            ctx.V = ((((int32_t)t6 ^ (int32_t)t7) & ((int32_t)t6 ^ (int32_t)t8)) < 0);
                            // Only a result of exactly 3 goes on; any other value just charges the
                            // branch.
                            if (ctx.Z == false) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
            // The word at offset 20 is read again because GetEntityType replaced R0 with its
            // result.
            ctx.R0 = Loads.Word(ctx.R4 + 20u, 4274257603u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134738819u;
                                Funcs.GetItemInfo(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738818u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                                // Reads the byte at the pointer GetItemInfo returned, clears bit 1
                                // and writes it back. For example, 0x07 & 253 gives 0x05; a byte
                                // without bit 1 is written back unchanged.
                                ctx.R2 = Memory.Read8(ctx.R0, 1074872337u);
                                ctx.R1 = 253u;
                                ctx.R1 = ctx.R1 & ctx.R2;
            Memory.Write8(ctx.R0, (uint8_t)(ctx.R1));
                            }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Signed greater-than test: the loop breaks once R5 passes 31, so columns
                        // 0 to 31 are visited, 32 per row.
                        ctx.R5 = (uint32_t)(ctx.R5 + 1u);
                        t9 = ctx.R5;
                        t10 = 31u;
                        t11 = (uint32_t)(t9 - t10);
                        ctx.Z = t11 == 0u;
                        ctx.N = (int32_t)t11 < 0;
                        ctx.V = ((((int32_t)t9 ^ (int32_t)t10) & ((int32_t)t9 ^ (int32_t)t11)) < 0);
                        if (ctx.Z == false && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The same test on R6 against 55 visits rows 0 to 55, so GetTile runs 56 × 32
                    // = 1792 times.
                    ctx.R6 = ctx.R7;
                    t12 = ctx.R6;
                    t13 = 55u;
                    t14 = (uint32_t)(t12 - t13);
                    ctx.Z = t14 == 0u;
                    ctx.N = (int32_t)t14 < 0;
                    ctx.V = ((((int32_t)t12 ^ (int32_t)t13) & ((int32_t)t12 ^ (int32_t)t14)) < 0);
                    if (ctx.Z == false && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R6 = 0u;
                // R4 holds the address of a table pointer, R5 the bit 0 mask and R3 the 253 mask
                // for the whole loop. The table pointer itself is re-read on every pass.
                ctx.R4 = 33797216u;
                ctx.R5 = 1u;
                ctx.R3 = 253u;
                uint32_t t15, t16, t17, t18;
                while (true) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 2, 0, 2);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
            // Entries are 4 bytes apart, so entry 3 starts at offset 12; only the first byte of
            // each entry is examined.
            ctx.R1 = (uint32_t)(ctx.R6 << 2);
            ctx.R0 = Loads.Word(ctx.R4, 2014410769u);
            ctx.R2 = (uint32_t)(ctx.R0 + ctx.R1);
            ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
            ctx.R0 = ctx.R5;
            ctx.R0 = ctx.R0 & ctx.R1;
            t15 = ctx.R0;
                    ctx.Z = t15 == 0u;
            // Bit 1 is cleared only in entries whose bit 0 is set; all other entries are left
            // alone.
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
            ctx.R0 = ctx.R3;
            ctx.R0 = ctx.R0 & ctx.R1;
            Memory.Write8(ctx.R2, (uint8_t)(ctx.R0));
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = (uint32_t)(ctx.R6 + 1u);
                    t16 = ctx.R6;
                    t17 = 19u;
                    t18 = (uint32_t)(t16 - t17);
                    ctx.Z = t18 == 0u;
                    ctx.N = (int32_t)t18 < 0;
                    ctx.V = ((((int32_t)t16 ^ (int32_t)t17) & ((int32_t)t16 ^ (int32_t)t18)) < 0);
                    // The loop breaks once R6 exceeds 19, so 20 entries are visited.
                    if (ctx.Z == false && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R6 = 0u;
                uint32_t t19, t20, t21, t22, t23, t24, t25, t26, t27, t28, t29;
                while (true) {
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
            // Reads slot R6 of a word array at offset 79308 of the structure behind the same
            // pointer used at the start. R5 keeps the loaded word for the calls below.
            ctx.R0 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R0, 1260079899u);
            ctx.R1 = (uint32_t)(ctx.R6 << 2);
                    ctx.R3 = 79308u;
            ctx.R0 = (uint32_t)(ctx.R0 + ctx.R3);
            ctx.R0 = (uint32_t)(ctx.R0 + ctx.R1);
            ctx.R5 = Loads.Word(ctx.R0, 4156946373u);
                    t19 = ctx.R5;
                    t20 = 0u;
                    t21 = (uint32_t)(t19 + t20);
                    ctx.Z = t21 == 0u;
                    ctx.N = (int32_t)t21 < 0;
                    ctx.C = unchecked(t21 < t19);
                    ctx.V = ((((int32_t)t19 ^ (int32_t)t21) & ((int32_t)t20 ^ (int32_t)t21)) < 0);
                    ctx.R0 = t21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134738897u;
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738896u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result decides the branch; for example, 0x100
                    // shifts to 0 and counts as false.
                    ctx.R0 = (uint32_t)(ctx.R0 << 24);
                    t22 = ctx.R0;
                    ctx.Z = t22 == 0u;
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                        // Follows the word at offset 112 of the slot's target to a second record
                        // and zeroes byte 8 of it. CalcSpeedStage then runs with the slot word in
                        // R0.
                        ctx.R4 = Loads.Word(ctx.R5 + 112u, 1914728992u);
                        ctx.R0 = 0u;
                        Memory.Write8(ctx.R4 + 8u, (uint8_t)(ctx.R0));
                        t23 = ctx.R5;
                        t24 = 0u;
                        t25 = (uint32_t)(t23 + t24);
                        ctx.Z = t25 == 0u;
                        ctx.N = (int32_t)t25 < 0;
                        ctx.C = unchecked(t25 < t23);
                        ctx.V = ((((int32_t)t23 ^ (int32_t)t25) & ((int32_t)t24 ^ (int32_t)t25)) < 0);
                        ctx.R0 = t25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134738915u;
                        Funcs.CalcSpeedStage(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134738914u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            // R4 survives the call, so this reads byte 96 of the same second record. As in the
            // table loop, bit 1 is cleared only when bit 0 is set.
            ctx.R4 = (uint32_t)(ctx.R4 + 96u);
            ctx.R1 = Memory.Read8(ctx.R4, 1074282504u);
            ctx.R0 = 1u;
                        ctx.R0 = ctx.R0 & ctx.R1;
                        t26 = ctx.R0;
                        ctx.Z = t26 == 0u;
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                            ctx.R0 = 253u;
                            ctx.R0 = ctx.R0 & ctx.R1;
                            Memory.Write8(ctx.R4, (uint8_t)(ctx.R0));
            }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R6 = (uint32_t)(ctx.R6 + 1u);
                    t27 = ctx.R6;
                    t28 = 19u;
                    t29 = (uint32_t)(t27 - t28);
                    ctx.Z = t29 == 0u;
                    ctx.N = (int32_t)t29 < 0;
                    ctx.V = ((((int32_t)t27 ^ (int32_t)t28) & ((int32_t)t27 ^ (int32_t)t29)) < 0);
                    // The loop breaks after slot 19, so 20 slots are visited.
                    if (ctx.Z == false && ctx.N == ctx.V) break;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 6, 4, 5, 1);
                ctx.R0 = 33797144u;
                // R1 keeps the structure pointer while three words are zeroed at offsets 1684,
                // 1676 and 210 << 3 = 1680, which together cover bytes 1676 to 1687.
                ctx.R1 = Loads.Word(ctx.R0, 411572360u);
                ctx.R2 = 1684u;
                ctx.R0 = (uint32_t)(ctx.R1 + ctx.R2);
                ctx.R2 = 0u;
            Memory.Write32(ctx.R0, ctx.R2);
                ctx.R3 = 1676u;
                ctx.R0 = (uint32_t)(ctx.R1 + ctx.R3);
            Memory.Write32(ctx.R0, ctx.R2);
                ctx.R0 = 210u;
                ctx.R0 = (uint32_t)(ctx.R0 << 3);
                uint32_t t30 = ctx.R1;
                uint32_t t31 = ctx.R0;
                uint32_t t32 = (uint32_t)(t30 + t31);
                ctx.Z = t32 == 0u;
                ctx.N = (int32_t)t32 < 0;
                ctx.C = unchecked(t32 < t30);
                ctx.V = ((((int32_t)t30 ^ (int32_t)t32) & ((int32_t)t31 ^ (int32_t)t32)) < 0);
                ctx.R1 = t32;
            Memory.Write32(ctx.R1, ctx.R2);
                uint32_t spPop = ctx.R13;
                uint32_t t33 = spPop;
                // Restores R4 to R7 from the first four pushed words. The fifth word, the entry
                // R14, is popped into R0 as the jump target, and SP ends 20 higher, matching the
                // push.
                ctx.R4 = Memory.Read32(t33, 1191200512u);
            ctx.R5 = Memory.Read32(t33 + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(t33 + 8u, 1191200512u);
            ctx.R7 = Memory.Read32(t33 + 12u, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(t33, 4);
                ctx.R13 = (uint32_t)(spPop + 16u);
                uint32_t t34 = ctx.R13;
                uint32_t t35 = t34;
                ctx.R0 = Memory.Read32(t35, 0u);
                ctx.R13 = (uint32_t)(t34 + 4u);
                // bx
                uint32_t t36 = ctx.R0;
                // The jump cost depends on the target and on its Thumb bit.
                Scheduler.Cycles += CPUTiming.JumpCycles(t36, (t36 & 1u) != 0u);
                // A target equal to the entry return address is a normal return.
                if ((t36 & ~1u) == lr) {
                    return;
                }
                else if ((t36 & ~1u) >= 134738750u && (t36 & ~1u) <= 134739003u) {
                    // A target inside this routine's own address range throws Recomp.JumpError,
                    // naming this routine and the target.
                    throw Recomp.JumpError("sub_807F33C", 134738968u, t36);
                }
                else {
                    // Any other target is dispatched through Recomp.IndirectJump, and this routine
                    // returns after it.
                    Recomp.IndirectJump(ctx, t36);
                    return;
                }
            }
        }
    }
}
