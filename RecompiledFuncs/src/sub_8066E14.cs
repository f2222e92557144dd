/*
 * Runs one Thumb routine on the shared RecompContext. It keeps the incoming R0 pointer in R9 and
 * the word at offset 112 of it in R10, and gets two pointers from sub_8044D90 with the argument
 * pairs (0, 5) and (1, 6). A chain of checks can pick a message-table address and jump to L0,
 * which logs that message and leaves. The checks look at bytes of the R10 structure, at the first
 * byte behind the second pointer, and at the tile found from the halfwords at R9+4 and R9+6. If
 * every check passes, the item path copies both pointed-to words to the stack, calls
 * RemoveGroundItem and SpawnItem, then either stores or adds the item, calls sub_8045BF8 twice,
 * plays a sound, logs a message and calls TriggerMonsterHouse_Async. Each path not cut short by
 * unwinding ends at L3, which restores R4-R10 and returns through the popped address.
 */
using LibRecomp;
using AGBModern;

using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_8066E14(RecompContext ctx) {
            // Every call below overwrites R14, so the caller's return address is kept here, with
            // the Thumb bit cleared, for the check at the end.
            uint returnAddress = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(8, 2, 3, 0, 1);
            // Pending scheduler events are handled once on entry if Cycles has already reached
            // NextEvent.
            if (Cycles >= NextEvent) HandleEvents(ctx);

            {
                // Pushes R4-R7 and LR as five words below SP, lowest register at the lowest
                // address; SP is lowered only after the stores.
                Memory.Write32(ctx.R13 - 20, ctx.R4);
                Memory.Write32(ctx.R13 - 16, ctx.R5);
                Memory.Write32(ctx.R13 - 12, ctx.R6);
                Memory.Write32(ctx.R13 - 8, ctx.R7);
                Memory.Write32(ctx.R13 - 4, ctx.R14);
            }
            Cycles -= SequentialSaving(ctx.R13 - 20, 5);
            ctx.R13 -= 20;
            // R8-R10 are pushed by way of R5-R7, whose own values were saved by the block above.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            { // r8-r10
                 Memory.Write32(ctx.R13 - 12, ctx.R5);
                 Memory.Write32(ctx.R13 - 8, ctx.R6);
                 Memory.Write32(ctx.R13 - 4, ctx.R7);
            }
            Cycles -= SequentialSaving(ctx.R13 - 12, 3);
            ctx.R13 -= 12;

            // Reserves 12 bytes of locals, for a 44-byte frame in all: SP+0 and SP+4 later hold
            // the copied item words, and SP+8 holds the address R10+80.
            ctx.R13 -= 12;
            // R9 keeps the incoming argument for the whole routine, because R0 is reused for every
            // call's argument and result.
            ctx.R9 = ctx.R0;
            ctx.R0 = Word(ctx.R0 + 112, 1179141704u);
            ctx.R10 = ctx.R0;
            ctx.R0 = ctx.R9;
            ctx.R1 = 0;
            {
                // The flags set here are not read before the call; only R0=R9, R1=0 and R2=5 feed
                // sub_8044D90.
                var tmp = (ctx.R2 = 5);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
            }

            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set. If the scheduler is unwinding,
            // TryResumeAt is given the same address with bit 0 clear, and a refusal makes the
            // routine return at once without restoring registers.
            ctx.R14 = 0x08066E31;
            Funcs.sub_8044D90(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066E30)) return;
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            {
                // Moves the first result to R6; adding zero can set neither carry (tmp < R0) nor
                // overflow (R0 ^ tmp is 0).
                var tmp = (ctx.R6 = (ctx.R0 + 0));
                ctx.C = tmp < ctx.R0;
                ctx.V = (int)((ctx.R0 ^ tmp) & (0 ^ tmp)) < 0;
            }
            // Second call with (R9, 1, 6); its result is kept in both R2 and R7.
            ctx.R0 = ctx.R9;
            ctx.R1 = 1;
            {
                var tmp = (ctx.R2 = 6);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
            }

            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066E3D;
            Funcs.sub_8044D90(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066E3C)) return;
            Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R2 = ctx.R0;
            ctx.R7 = ctx.R2;
            ctx.R0 = ctx.R10;
            // The byte at R10+72 must equal 128; any other value loads message address 0x080F8E2C
            // and goes to L0.
            ctx.R0 += 72;
            ctx.R0 = Memory.Read8(ctx.R0, 3489976324u);
            {
                var tmp = (ctx.R0 - 128);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 128;
                ctx.V = (int)((ctx.R0 ^ 128) & (ctx.R0 ^ tmp)) < 0;
            }
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x080F8E2C;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 1, 1);
            ctx.R0 = ctx.R10;
            ctx.R0 += 80;
            ctx.R1 = Memory.Read8(ctx.R0, 689187092u);
            // The address R10+80 is saved at SP+8 so it can be read again after later calls.
            Memory.Write32(ctx.R13 + 8, ctx.R0);
            {
                var tmp = (ctx.R1 - 20);
                ctx.Z = tmp == 0;
                // The check below is skipped only when R1 > 20 unsigned (C set, Z clear). For
                // example, 20 sets Z, so the check runs, while 21 skips it.
                ctx.C = ctx.R1 >= 20;
            }
            if (ctx.C && !ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = 0x18;
                // Only when both bits 0x08 and 0x10 of the first byte at R2 are set (masked value
                // 24) does this branch run. It calls sub_8045BF8 with 0x0202DE58 and that pointer,
                // then logs message 0x080F8BE0 through L0. Example: 0x1A masks to 0x18 and takes
                // the branch; 0x0A masks to 0x08 and does not.
                ctx.R0 &= ctx.R1;
                {
                    var tmp = (ctx.R0 - 24);
                    ctx.Z = tmp == 0;
                }

                if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
                else {
                    Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 0x0202DE58;
                    {
                        var tmp = (ctx.R1 = (ctx.R2 + 0));
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp < ctx.R2;
                        ctx.V = (int)((ctx.R2 ^ tmp) & (0 ^ tmp)) < 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08066E73;
                    Funcs.sub_8045BF8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08066E72)) return;
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080F8BE0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Reads R10+80 again through the pointer at SP+8; only the value 129 leads to the bit
            // test below.
            ctx.R1 = Word(ctx.R13 + 8, 679553153u);
            ctx.R0 = Memory.Read8(ctx.R1, 3507474703u);
            {
                var tmp = (ctx.R0 - 129);
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 129;
                ctx.V = (int)((ctx.R0 ^ 129) & (ctx.R0 ^ tmp)) < 0;
            }
            if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                ctx.R2 = ctx.R7;
                ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
                ctx.R0 = 0x8;
                // A set bit 0x08 in the first byte at R7 calls sub_8045BF8 with 0x0202DEA8 and R7,
                // then logs 0x080F8C48 through L0; a clear bit continues.
                ctx.R0 &= ctx.R1;
                {
                    var tmp = (ctx.R0 - 0);
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R0 >= 0;
                    ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
                }
                if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
                else {
                    Cycles += 1 + ROMFetch(3, 1, 1, 0, 1);
                    ctx.R0 = 0x0202DEA8;
                    {
                        var tmp = (ctx.R1 = (ctx.R2 + 0));
                        ctx.N = (int)tmp < 0;
                        ctx.Z = tmp == 0;
                        ctx.C = tmp < ctx.R2;
                        ctx.V = (int)((ctx.R2 ^ tmp) & (0 ^ tmp)) < 0;
                    }
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08066E9D;
                    Funcs.sub_8045BF8(ctx);
                    if (IsUnwinding && !TryResumeAt(0x08066E9C)) return;
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080F8C48;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            Cycles += 2 + ROMFetch(2, 0, 3, 0, 2);
            ctx.R2 = ctx.R9;
            ctx.R3 = 4;
            // GetTile receives sign-extended halfwords from R9+4 and R9+6 in R0 and R1, so a
            // stored 0xFFFF arrives as 0xFFFFFFFF (-1).
            ctx.R0 = SignedHalfword(ctx.R2 + ctx.R3, 1590779601u);
            {
                var tmp = (ctx.R3 = 6);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
            }
            ctx.R1 = SignedHalfword(ctx.R2 + ctx.R3, 4216060747u);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066EB7;
            Funcs.GetTile(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066EB6)) return;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // A zero word at offset 20 of the returned tile skips the type check. A nonzero word
            // is passed to GetEntityType, and any result other than 3 logs 0x080F8E54 through L0.
            ctx.R0 = Word(ctx.R0 + 20, 3490172935u);
            {
                var tmp = (ctx.R0 - 0);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
            }
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08066EC1;
                Funcs.GetEntityType(ctx);
                if (IsUnwinding && !TryResumeAt(0x08066EC0)) return;
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                {
                    var tmp = (ctx.R0 - 3);
                    ctx.N = (int)tmp < 0;
                    ctx.Z = tmp == 0;
                    ctx.C = ctx.R0 >= 3;
                    ctx.V = (int)((ctx.R0 ^ 3) & (ctx.R0 ^ tmp)) < 0;
                }
                if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
                else {
                    Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 0x080F8E54;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // The item path starts: the words behind the first and second results go to SP+0 and
            // SP+4, and R4 keeps the second pointer.
            Cycles += 5 + ROMFetch(12, 4, 8, 1, 5);
            ctx.R0 = ctx.R6;
            ctx.R5 = Word(ctx.R0, 473701436u);
            Memory.Write32(ctx.R13 + 0, ctx.R5);
            ctx.R4 = ctx.R7;
            ctx.R6 = Word(ctx.R4, 2516686337u);
            ctx.R8 = ctx.R13;
            Memory.Write32(ctx.R13 + 4, ctx.R6);
            // 239 is 0xEF. Each copied word keeps its upper 24 bits and gets bit 4 of its lowest
            // byte cleared; Read8 at SP returns that lowest byte, as memory is little-endian.
            // Example: 0x00001234 becomes 0x00001224.
            ctx.R3 = 239;
            ctx.R0 = ctx.R13;
            ctx.R2 = Memory.Read8(ctx.R0, 1225869585u);
            ctx.R2 &= ctx.R3;
            ctx.R1 = 0xFFFFFF00;
            ctx.R0 = ctx.R1;
            ctx.R0 &= ctx.R5;
            ctx.R0 |= ctx.R2;
            Memory.Write32(ctx.R13, ctx.R0);
            // R8 was set to SP above, so R8+4 reads the lowest byte of the SP+4 copy.
            ctx.R2 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R2 + 4, 1076969521u);
            ctx.R0 &= ctx.R3;
            ctx.R1 &= ctx.R6;
            ctx.R1 |= ctx.R0;
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            // R5 = R10+76 is passed to RemoveGroundItem (with R1 = 1) and again to SpawnItem.
            ctx.R5 = ctx.R10;
            ctx.R5 += 76;
            {
                var tmp = (ctx.R0 = (ctx.R5 + 0));
                ctx.C = tmp < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ tmp) & (0 ^ tmp)) < 0;
            }
            {
                var tmp = (ctx.R1 = 1);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
            }

            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F05;
            Funcs.RemoveGroundItem(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F04)) return;
            Cycles += ROMFetch(5, 1, 1, 2, 0);
            ctx.R0 = 0;
            // After the removal call, the first three bytes at the second pointer are zeroed, byte
            // 2 first.
            Memory.Write8(ctx.R4 + 2, (byte)ctx.R0);
            Memory.Write8(ctx.R4 + 1, (byte)ctx.R0);
            Memory.Write8(ctx.R4 + 0, (byte)ctx.R0);
            // SpawnItem gets R0 = R10+76, R1 = SP+4 (the adjusted copy) and R2 = 1.
            ctx.R1 = ctx.R13 + 4;
            {
                var tmp = (ctx.R0 = (ctx.R5 + 0));
                ctx.C = tmp < ctx.R5;
                ctx.V = (int)((ctx.R5 ^ tmp) & (0 ^ tmp)) < 0;
            }
            {
                var tmp = (ctx.R2 = 1);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
            }

            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F17;
            Funcs.SpawnItem(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F16)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // The shift keeps only the low byte of SpawnItem's result. For example, 0x100 becomes
            // 0 and fails, loading 0x080F8E78 for L0, while any nonzero low byte goes to L1.
            ctx.R0 = ctx.R0 << 24;
            {
                var tmp = (ctx.R0 - 0);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
            }
            if (!ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080F8E78;
        // R0 holds a table address on every jump here; the word read from it is passed in R1, with
        // R9 in R0, to the logging call, and control then goes to L3.
        L0:
            Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = Word(ctx.R0, 4159436779u);
            ctx.R0 = ctx.R9;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F27;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F26)) return;
            Cycles += 0 + ROMFetch(1, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto L3;
        L1:
            Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
            // Reads R10+80 through SP+8 again. A value of 129 stores the SP+0 copy at R10+96 and
            // skips AddItemToInventory; any other value calls AddItemToInventory with SP.
            ctx.R3 = Word(ctx.R13 + 8, 679553153u);
            ctx.R0 = Memory.Read8(ctx.R3, 3506688259u);
            {
                var tmp = (ctx.R0 - 129);
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = ctx.R0 >= 129;
                ctx.V = (int)((ctx.R0 ^ 129) & (ctx.R0 ^ tmp)) < 0;
            }
            if (!ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); }
            else {
                Cycles += 1 + ROMFetch(0, 1, 2, 0, 1);
                ctx.R0 = Word(ctx.R13 + 0, 1711826440u);
                ctx.R1 = ctx.R10;
                Memory.Write32(ctx.R1 + 96, ctx.R0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Cycles += 0 + ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F47;
            Funcs.AddItemToInventory(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F46)) return;
        // Both the store branch and the AddItemToInventory branch meet here before
        // FillInventoryGaps.
        L2:
            Cycles += 0 + ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F4B;
            Funcs.FillInventoryGaps(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F4A)) return;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            // The addresses tested earlier are used again: 0x0202DE58 with the SP+4 copy, then
            // 0x0202DE58+80 = 0x0202DEA8 with the SP+0 copy.
            ctx.R4 = 0x0202DE58;
            ctx.R1 = ctx.R13 + 4;
            {
                var tmp = (ctx.R0 = (ctx.R4 + 0));
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ tmp) & (0 ^ tmp)) < 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F55;
            Funcs.sub_8045BF8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F54)) return;
            Cycles += 0 + ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 += 80;
            {
                var tmp = (ctx.R0 = (ctx.R4 + 0));
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < ctx.R4;
                ctx.V = (int)((ctx.R4 ^ tmp) & (0 ^ tmp)) < 0;
            }
            ctx.R1 = ctx.R13;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F5F;
            Funcs.sub_8045BF8(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F5E)) return;
            Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
            // PlaySoundEffect gets 0x14D in R0. After it, the word stored at 0x080F8EAC is logged
            // for R9.
            ctx.R0 = 0x14D;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F65;
            Funcs.PlaySoundEffect(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F64)) return;
            Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            ctx.R0 = 0x080F8EAC;
            ctx.R1 = Word(ctx.R0, 4159436779u);
            ctx.R0 = ctx.R9;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F6F;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F6E)) return;
            Cycles += 4 + ROMFetch(4, 2, 2, 2, 2);
            // TriggerMonsterHouse_Async gets R9 and the byte at offset 14856 of the structure
            // whose address is stored at 0x0203B418.
            ctx.R0 = 0x0203B418;
            ctx.R0 = Word(ctx.R0, 411048064u);
            ctx.R2 = 14856;
            {
                var old = ctx.R0;
                var tmp = (ctx.R0 = (old + ctx.R2));
                ctx.N = (int)tmp < 0;
                ctx.Z = tmp == 0;
                ctx.C = tmp < old;
                ctx.V = (int)((old ^ tmp) & (ctx.R2 ^ tmp)) < 0;
            }
            ctx.R1 = Memory.Read8(ctx.R0, 4027838483u);
            ctx.R0 = ctx.R9;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08066F7F;
            Funcs.TriggerMonsterHouse_Async(ctx);
            if (IsUnwinding && !TryResumeAt(0x08066F7E)) return;
        // Epilogue shared by the message exits and the item path.
        L3:
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            // Frees the 12-byte locals. The saved R8-R10 are then read into R3-R5 in push order
            // and moved back to the high registers.
            ctx.R13 += 12;
            { // r8-r10
                 ctx.R3 = Memory.Read32(ctx.R13, 1184974497u);
                 ctx.R4 = Memory.Read32(ctx.R13 + 4, 1184974497u);
                 ctx.R5 = Memory.Read32(ctx.R13 + 8, 1184974497u);
            }
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 += 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                // SP is raised before the reads, so the saved R4-R7 are read at negative offsets
                // from the new SP.
                ctx.R4 = Memory.Read32((ctx.R13 = ctx.R13 + 16) - 16, 1191200512u);
                ctx.R5 = Memory.Read32(ctx.R13 - 12, 1191200512u);
                ctx.R6 = Memory.Read32(ctx.R13 - 8, 1191200512u);
                ctx.R7 = Memory.Read32(ctx.R13 - 4, 1191200512u);
            }
            Cycles -= SequentialSaving(ctx.R13 - 16, 4);
            {
                // Pops the saved LR into R0 and charges jump cycles by its Thumb bit. A match with
                // returnAddress returns normally. Any other target inside this routine's range
                // throws JumpError, and a target outside it goes through IndirectJump.
                var tmp = (ctx.R0 = Memory.Read32((ctx.R13 = ctx.R13 + 4) - 4, 0u));
                Cycles += JumpCycles(tmp, (tmp & 1) != 0);
                if ((tmp & ~1u) != returnAddress) {
                    if ((tmp & ~1u) is >= 0x08066E16 and <= 0x08066FA3)
                        throw Recomp.JumpError(nameof(sub_8066E14), 0x08066F8C, tmp);
                    Recomp.IndirectJump(ctx, tmp);
                }
                return;
            }
        }
    }
}
