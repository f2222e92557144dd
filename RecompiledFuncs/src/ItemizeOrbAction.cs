/*
 * Runs the itemize orb effect, with the user in R0 and the target in R1. It saves R4, R5 and the
 * return address and reserves 8 bytes of locals. It then follows the target's word at offset 112
 * and reads the byte 164 bytes past that address. If the byte is zero, it clears a byte in the
 * target, builds an item from GetRandomFloorItem, spawns it and calls HandleFaint_Async, returning
 * 1 in R0. Otherwise it shows a message and returns 0.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using AGBModern;

namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ItemizeOrbAction(LibRecomp.RecompContext ctx){
            // __pf0 is the caller's return address with bit 0 cleared, compared against the popped
            // address at the end.
            var __pf0 = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 1, 3, 2, 2);
if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var __sp1 = ctx.R13;
            var __sp0 = __sp1 - 0xC;
            Memory.Write32(__sp0, ctx.R4);
            Memory.Write32(__sp0 + 4, ctx.R5);
            Memory.Write32(__sp0 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp0, 3);
            ctx.R13 = ctx.R13 - 0xC;
            // The 8-byte local area holds two things. sp+0 is passed to CreateItemWithStickyChance
            // and later to SpawnDroppedItemWrapper. sp+4 receives a copy of the target's word at
            // offset 4.
            ctx.R13 = ctx.R13 - 8;
            // The user moves to R5 and the target to R4 so both outlive the calls below, which is
            // why R4 and R5 were pushed first.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R0 = Loads.Word(ctx.R4 + 4u, 1864396576u);
                Memory.Write32(ctx.R13 + 4, ctx.R0);
            ctx.R0 = Loads.Word(ctx.R4 + 112u, 2013362177u);
            ctx.R0 = ctx.R0 + 164u;
            // Only this byte picks the branch: zero leads to the item path, any other value leads
            // to the message path.
            ctx.R1 = Memory.Read8(ctx.R0, 3508130073u);
                var flagValue = ctx.R1;
            ctx.Z = flagValue == 0u;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
                ctx.R0 = ctx.R4;
                var baseAddr = ctx.R0;
                var flagOffset = 32u;
                var flagAddr = baseAddr + flagOffset;
                ctx.C = flagAddr < baseAddr;
                ctx.V = (int)((baseAddr ^ flagAddr) & (flagOffset ^ flagAddr)) < 0;
                ctx.R0 = flagAddr;
                // R1 is known to be zero here, so this stores 0 at target+32. C and V come from
                // the add that formed the address.
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                var cleared = 0u;
                ctx.N = (int)cleared < 0;
                ctx.Z = cleared == 0u;
                ctx.R0 = cleared;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C41Bu;
                // R14 is the return address with the Thumb bit set; each resume check uses it
                // minus one and returns if the unwind cannot resume there.
                Funcs.GetRandomFloorItem(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C41Au)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(7, 0, 0, 0, 0);
                var itemId = ctx.R0;
                var itemAddend = 0u;
                var itemSum = itemId + itemAddend;
                ctx.V = (int)((itemId ^ itemSum) & (itemAddend ^ itemSum)) < 0;
                ctx.R1 = itemSum;
                // The shift pair keeps only the low 8 bits of the item id, so 0x1234 becomes 0x34.
                ctx.R1 = ctx.R1 << 24;
                var itemByte = ctx.R1 >> 24;
                ctx.C = (ctx.R1 & 0x800000u) != 0u;
                ctx.R1 = itemByte;
                ctx.R0 = ctx.R13;
                // R0 points at the local slot sp+0, R1 holds the item byte and R2 is 0 for
                // CreateItemWithStickyChance.
                var stickyArg = 0u;
                ctx.N = (int)stickyArg < 0;
                ctx.Z = stickyArg == 0u;
                ctx.R2 = stickyArg;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C429u;
                Funcs.CreateItemWithStickyChance(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C428u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // SpawnDroppedItemWrapper gets the user in R0, a pointer to the saved word at sp+4
                // in R1, and the local item at sp+0 in R2.
                ctx.R1 = ctx.R13 + 4u;
                var user = ctx.R5;
                var userAddend = 0u;
                var userSum = user + userAddend;
                ctx.N = (int)userSum < 0;
                ctx.Z = userSum == 0u;
                ctx.C = userSum < user;
                ctx.V = (int)((user ^ userSum) & (userAddend ^ userSum)) < 0;
                ctx.R0 = userSum;
                ctx.R2 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C433u;
                Funcs.SpawnDroppedItemWrapper(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C432u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // R1 becomes 0x86 << 2 = 0x218 (536). It goes to HandleFaint_Async along with the
                // target in R0 and the user in R2.
                ctx.R1 = 0x86u;
                ctx.R1 = ctx.R1 << 2;
                ctx.R0 = ctx.R4;
                var attacker = ctx.R5;
                var attackerAddend = 0u;
                var attackerSum = attacker + attackerAddend;
                ctx.N = (int)attackerSum < 0;
                ctx.Z = attackerSum == 0u;
                ctx.C = attackerSum < attacker;
                ctx.V = (int)((attacker ^ attackerSum) & (attackerAddend ^ attackerSum)) < 0;
                ctx.R2 = attackerSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C43Fu;
                Funcs.HandleFaint_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C43Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // R0 = 1 is the value returned on the item path.
                var success = 1u;
                ctx.N = (int)success < 0;
                ctx.Z = success == 0u;
                ctx.R0 = success;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Both cycle charges apply on this path: one for the taken branch and one for the
                // literal load.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                ctx.R0 = 0x80FF678u;
                // R2 is the word read from fixed address 0x80FF678. It is passed with the user in
                // R0 and the target in R1 to TryDisplayDungeonLoggableMessage3_Async.
                ctx.R2 = Loads.Word(ctx.R0, 471931937u);
                ctx.R0 = ctx.R5;
                var targetEntity = ctx.R4;
                var targetAddend = 0u;
                var targetSum = targetEntity + targetAddend;
                ctx.N = (int)targetSum < 0;
                ctx.Z = targetSum == 0u;
                ctx.C = targetSum < targetEntity;
                ctx.V = (int)((targetEntity ^ targetSum) & (targetAddend ^ targetSum)) < 0;
                ctx.R1 = targetSum;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x805C44Fu;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x805C44Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R0 = 0 is the value returned on the message path.
                var failure = 0u;
                ctx.N = (int)failure < 0;
                ctx.Z = failure == 0u;
                ctx.R0 = failure;
            }
            // Shared epilogue: it frees the 8 local bytes, restores R4 and R5, then pops the
            // return address into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 = ctx.R13 + 8u;
            var __sp2 = ctx.R13;
            ctx.R4 = Memory.Read32(__sp2, 1191724808u);
            ctx.R5 = Memory.Read32(__sp2 + 4u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp2, 2);
            ctx.R13 = __sp2 + 8u;
            var __sp3 = ctx.R13;
            ctx.R1 = Memory.Read32(__sp3, 4135122552u);
            ctx.R13 = __sp3 + 4u;
                    var target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                    if ((target & ~1u) != __pf0)
                    {
                        // A target from 0x805C3FA to 0x805C45B lies inside this routine and
                        // throws; other addresses go through IndirectJump.
                        if ((target & ~1u) - 0x805C3FAu < 98u) throw Recomp.JumpError("ItemizeOrbAction", 0x805C456u, target);
                        Recomp.IndirectJump(ctx, target);
                    }
        }

    }
}
