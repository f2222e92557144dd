/*
 * Runs an ARM Thumb routine on the shared register context ctx, adding CPU cycles to Scheduler as
 * it goes and handling pending events whenever Cycles reaches NextEvent. It saves R4–R7 and the
 * link register on the stack and calls RestoreSavedWindows. It then reads a value through a
 * pointer held in a fixed data block and takes one of three paths. A value of 3 copies tables,
 * then calls CreateFriendActionMenu and sub_8012CAC. A value of 12 calls sub_80276A8 and
 * sub_8012CAC around similar copies, and any other value fills four 24-byte slots in a loop. All
 * paths then call ResetUnusedInputStruct and ShowWindows, restore the saved registers and leave
 * through the popped link value.
 */
using LibRecomp;
using AGBModern;
using SetFlags = LibRecomp.Flags;
namespace RecompiledFuncs
{
    static public partial class Funcs
    {
        static public partial class Original
        {
            public static void sub_802719C(RecompContext ctx)
            {
                // The link register carries the Thumb state in bit 0, so masking that bit gives
                // the plain address that the popped return target is compared against at the end.
                uint returnAddress = ctx.R14 & ~1u;
                // The entry instructions are charged before anything runs; if that brings Cycles
                // to or past NextEvent, pending events are handled before the body starts.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 1, 2, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Models a push of R4–R7 and R14 as five stores below the current stack pointer,
                // lowest address first, which matches the pop order at the end; R13 is lowered by
                // 20 only after the stores.
                var mempos = ctx.R13;
                Memory.Write32(mempos - 4u * 5u, ctx.R4);
                Memory.Write32(mempos - 4u * 4u, ctx.R5);
                Memory.Write32(mempos - 4u * 3u, ctx.R6);
                Memory.Write32(mempos - 4u * 2u, ctx.R7);
                Memory.Write32(mempos - 4u * 1u, ctx.R14);
                // The five stores are consecutive words, so the sequential-access saving for that
                // run is subtracted from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(mempos - 4u * 5u, 5);
                ctx.R13 = ctx.R13 - 4 * 5;
                // R4 is callee-saved under the ARM calling convention, so this block base survives
                // the calls below and is the base for every later Loads.Word on R4.
                ctx.R4 = 0x203b2bcu;
                // R0 becomes the loaded word plus 384 (192 shifted left once) and is the argument
                // passed to RestoreSavedWindows; the flag updates follow an adds instruction.
                ctx.R0 = Loads.Word(ctx.R4, 0x490049u);
                ctx.R1 = (uint)(192);
                ctx.R1 = (uint)(ctx.R1 << 1);
                unchecked {
                    var op1 = ctx.R0;
                    var op2 = ctx.R1;
                    var result = op1 + op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.AddCarry(op1, op2, result);
                    ctx.V = SetFlags.AddOverflow(op1, op2, result);
                    ctx.R0 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 is set to the address after the call with bit 0 set, so a callee that
                // returns through it resumes in Thumb state.
                ctx.R14 = 0x80271ad;
                RestoreSavedWindows(ctx);
                // If unwinding is in progress after the callee, this routine continues only when
                // TryResumeAt accepts this return point; otherwise it returns at once and skips
                // its register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80271acu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // R1 is a pointer read from the block, and R0 is the word it points to; that word
                // selects one of the three paths below.
                ctx.R1 = Loads.Word(ctx.R4, 0x28032803u);
                ctx.R0 = Loads.Word(ctx.R1, 0xd009d009u);
                unchecked {
                    var op1 = ctx.R0;
                    var op2 = (uint)3u;
                    var result = op1 - op2;
                    // Only Z is computed because the equality test on the next line is the only
                    // reader.
                    ctx.Z = SetFlags.Z(result);
                }
                if (ctx.Z)
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 4, 1);
                // R2 becomes 456 (228 shifted left once) and R1 becomes pointer + 456. The next
                // four blocks copy 24 bytes from a fixed table to that address in two 12-byte
                // chunks, and each chunk is read fully into registers before it is written.
                ctx.R2 = (uint)(228);
                ctx.R2 = (uint)(ctx.R2 << 1);
                unchecked {
                    var op1 = ctx.R1;
                    var op2 = ctx.R2;
                    var result = op1 + op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.AddCarry(op1, op2, result);
                    ctx.V = SetFlags.AddOverflow(op1, op2, result);
                    ctx.R1 = result;
                }
                ctx.R0 = 0x80dd74cu;
                {
                    var memoryAddr = ctx.R0;
                    var tmpx0 = Memory.Read32(memoryAddr, 3364669580);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 3364669580);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 3364669580);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R3 = tmpx0;
                    ctx.R5 = tmpx1;
                    ctx.R6 = tmpx2;
                }
                // Source and destination each advance 12 bytes per chunk, as the writeback of a
                // load/store-multiple would.
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    var memoryAddr = ctx.R1;
                    Memory.Write32(memoryAddr, ctx.R3);
                    Memory.Write32(memoryAddr + 4, ctx.R5);
                    Memory.Write32(memoryAddr + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R1 = memoryAddr + 12u;
                }
                {
                    var memoryAddr = ctx.R0;
                    var tmpx0 = Memory.Read32(memoryAddr, 4026593280);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 4026593280);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 4026593280);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R2 = tmpx0;
                    ctx.R3 = tmpx1;
                    ctx.R7 = tmpx2;
                }
                ctx.R0 = (uint)(ctx.R0 + 12);
                {
                    var memoryAddr = ctx.R1;
                    Memory.Write32(memoryAddr, ctx.R2);
                    Memory.Write32(memoryAddr + 4, ctx.R3);
                    Memory.Write32(memoryAddr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R1 = memoryAddr + 12u;
                }
                // CreateFriendActionMenu is entered with R0 and R1 pointing just past the copied
                // source and destination bytes.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80271dd;
                CreateFriendActionMenu(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80271dcu)) return;
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                // R2 = block word + 432 (216 shifted left once); R0 keeps 432 through the copies
                // below because they use only R1–R3 and R5–R7.
                ctx.R2 = Loads.Word(ctx.R4, 0x400040u);
                ctx.R0 = (uint)(216);
                ctx.R0 = (uint)(ctx.R0 << 1);
                unchecked {
                    var op1 = ctx.R2;
                    var op2 = ctx.R0;
                    var result = op1 + op2;
                    ctx.R2 = result;
                }
                // A second table of 24 bytes is copied to R2 in the same two-chunk pattern.
                ctx.R1 = 0x80dd704u;
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 3379087720);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 3379087720);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 3379087720);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R5 = tmpx0;
                    ctx.R6 = tmpx1;
                    ctx.R7 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R2;
                    Memory.Write32(memoryAddr, ctx.R5);
                    Memory.Write32(memoryAddr + 4, ctx.R6);
                    Memory.Write32(memoryAddr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R2 = memoryAddr + 12u;
                }
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 1747019809);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 1747019809);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 1747019809);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R3 = tmpx0;
                    ctx.R5 = tmpx1;
                    ctx.R6 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R2;
                    Memory.Write32(memoryAddr, ctx.R3);
                    Memory.Write32(memoryAddr + 4, ctx.R5);
                    Memory.Write32(memoryAddr + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R2 = memoryAddr + 12u;
                }
                // The two arguments for sub_8012CAC are R0 = loaded word + 432 and R1 = the same
                // word + 284 (142 shifted left once).
                ctx.R1 = Loads.Word(ctx.R4, 0x278e278eu);
                ctx.R0 = (uint)(ctx.R1 + ctx.R0);
                ctx.R7 = (uint)(142);
                ctx.R7 = (uint)(ctx.R7 << 1);
                unchecked {
                    var op1 = ctx.R1;
                    var op2 = ctx.R7;
                    var result = op1 + op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.AddCarry(op1, op2, result);
                    ctx.V = SetFlags.AddOverflow(op1, op2, result);
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80271fd;
                sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80271fcu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                // When the value is not 3, it is compared with 12; all four flags are set as cmp
                // would, though only Z is tested.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                unchecked {
                    var op1 = ctx.R0;
                    var op2 = (uint)12u;
                    var result = op1 - op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.NotBorrow(op1, op2);
                    ctx.V = SetFlags.SubOverflow(op1, op2, result);
                }
                if (ctx.Z)
                {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802720d;
                // sub_80276A8 is called with the registers left by the test, so R0 still holds 12
                // and R1 the pointer.
                sub_80276A8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802720cu)) return;
                // After the call, this path follows the value-3 path but uses a different source
                // table and a different block word: 24 bytes go to word + 432, then R0 = word +
                // 432 and R1 = word + 284 for sub_8012CAC.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(8, 1, 2, 5, 2);
                ctx.R2 = Loads.Word(ctx.R4, 0x400040u);
                ctx.R0 = (uint)(216);
                ctx.R0 = (uint)(ctx.R0 << 1);
                unchecked {
                    var op1 = ctx.R2;
                    var op2 = ctx.R0;
                    var result = op1 + op2;
                    ctx.R2 = result;
                }
                ctx.R1 = 0x80dd71cu;
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 3383282088);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 3383282088);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 3383282088);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R3 = tmpx0;
                    ctx.R5 = tmpx1;
                    ctx.R6 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R2;
                    Memory.Write32(memoryAddr, ctx.R3);
                    Memory.Write32(memoryAddr + 4, ctx.R5);
                    Memory.Write32(memoryAddr + 8, ctx.R6);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R2 = memoryAddr + 12u;
                }
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 1747019809);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 1747019809);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 1747019809);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R3 = tmpx0;
                    ctx.R5 = tmpx1;
                    ctx.R7 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R2;
                    Memory.Write32(memoryAddr, ctx.R3);
                    Memory.Write32(memoryAddr + 4, ctx.R5);
                    Memory.Write32(memoryAddr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R2 = memoryAddr + 12u;
                }
                ctx.R1 = Loads.Word(ctx.R4, 0x268e268eu);
                ctx.R0 = (uint)(ctx.R1 + ctx.R0);
                ctx.R6 = (uint)(142);
                ctx.R6 = (uint)(ctx.R6 << 1);
                unchecked {
                    var op1 = ctx.R1;
                    var op2 = ctx.R6;
                    var result = op1 + op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.AddCarry(op1, op2, result);
                    ctx.V = SetFlags.AddOverflow(op1, op2, result);
                    ctx.R1 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802722d;
                sub_8012CAC(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802722cu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                // For any other value, R2 is a slot index starting at 0 and R3 holds the fixed
                // source table.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                ctx.R2 = (uint)(0);
                ctx.R3 = (uint)(0x80dd6ec);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true)
                {
                // Every pass charges the loop body and may handle events, so the loop cannot delay
                // scheduled events past its own cost.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(9, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R0 = Loads.Word(ctx.R4, 0x18891889u);
                // Destination = loaded word + 384 + 24 * index: the index is tripled by a shift
                // and an add, then shifted left by 3. For index 2 that gives 2*3*8 = 48, so the
                // slot starts 432 bytes in.
                ctx.R1 = (uint)(ctx.R2 << 1);
                ctx.R1 = (uint)(ctx.R1 + ctx.R2);
                ctx.R1 = (uint)(ctx.R1 << 3);
                ctx.R0 = (uint)(ctx.R0 + ctx.R1);
                ctx.R7 = (uint)(192);
                ctx.R7 = (uint)(ctx.R7 << 1);
                ctx.R0 = (uint)(ctx.R0 + ctx.R7);
                // R1 is reset from R3 on every pass, so every slot receives the same 24 bytes from
                // the table.
                ctx.R1 = (uint)(ctx.R3);
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 3386952160);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 3386952160);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 3386952160);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R5 = tmpx0;
                    ctx.R6 = tmpx1;
                    ctx.R7 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R0;
                    Memory.Write32(memoryAddr, ctx.R5);
                    Memory.Write32(memoryAddr + 4, ctx.R6);
                    Memory.Write32(memoryAddr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R0 = memoryAddr + 12u;
                }
                {
                    var memoryAddr = ctx.R1;
                    var tmpx0 = Memory.Read32(memoryAddr, 838939137);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 838939137);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 838939137);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R5 = tmpx0;
                    ctx.R6 = tmpx1;
                    ctx.R7 = tmpx2;
                }
                ctx.R1 = (uint)(ctx.R1 + 12);
                {
                    var memoryAddr = ctx.R0;
                    Memory.Write32(memoryAddr, ctx.R5);
                    Memory.Write32(memoryAddr + 4, ctx.R6);
                    Memory.Write32(memoryAddr + 8, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 3);
                    ctx.R0 = memoryAddr + 12u;
                }
                // The index is incremented, then compared with 3 with full flags.
                unchecked {
                    var op1 = ctx.R2;
                    var op2 = (uint)(1u);
                    var result = op1 + op2;
                    ctx.R2 = result;
                }
                unchecked {
                    var op1 = ctx.R2;
                    var op2 = (uint)3u;
                    var result = op1 - op2;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.C = SetFlags.NotBorrow(op1, op2);
                    ctx.V = SetFlags.SubOverflow(op1, op2, result);
                }
                // Z clear with N equal to V is the signed greater-than condition, so the loop
                // exits once the index passes 3. Indices 0 through 3 are filled, which gives four
                // slots at offsets 384, 408, 432 and 456.
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                // The back-branch cost is charged only when the loop continues.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                }
                }
                // All three paths rejoin here before ResetUnusedInputStruct.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8027259;
                ResetUnusedInputStruct(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8027258u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
                // R0 is reloaded with the same block base that R4 holds. The argument becomes the
                // loaded word + 384, the same value given to RestoreSavedWindows at the start.
                ctx.R0 = (uint)(33796796);
                ctx.R0 = Loads.Word(ctx.R0, 0x490049u);
                ctx.R1 = (uint)(192);
                ctx.R1 = (uint)(ctx.R1 << 1);
                unchecked {
                    var op1 = ctx.R0;
                    var op2 = ctx.R1;
                    var result = op1 + op2;
                    ctx.C = SetFlags.AddCarry(op1, op2, result);
                    ctx.V = SetFlags.AddOverflow(op1, op2, result);
                    ctx.R0 = result;
                }
                // R1 and R2 are both 1 for ShowWindows; N and Z come from the move into R2, while
                // C and V keep the values from the add above.
                ctx.R1 = (uint)(1);
                unchecked {
                    var result = (uint)1u;
                    ctx.N = SetFlags.N((int)result);
                    ctx.Z = SetFlags.Z(result);
                    ctx.R2 = result;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802726b;
                ShowWindows(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802726au)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    // Pops R4–R7 from the four lowest saved words, then the saved link value into
                    // R0, which brings R13 back to its value at entry.
                    var memoryAddr = ctx.R13;
                    var tmpx0 = Memory.Read32(memoryAddr, 1191200512);
                    var tmpx1 = Memory.Read32(memoryAddr + 4, 1191200512);
                    var tmpx2 = Memory.Read32(memoryAddr + 8, 1191200512);
                    var tmpx3 = Memory.Read32(memoryAddr + 12, 1191200512);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(memoryAddr, 4);
                    ctx.R4 = tmpx0;
                    ctx.R5 = tmpx1;
                    ctx.R6 = tmpx2;
                    ctx.R7 = tmpx3;
                }
                ctx.R13 = ctx.R13 + 4 * 4;
                ctx.R0 = Memory.Read32(ctx.R13, 2998710972);
                ctx.R13 = ctx.R13 + 4;
                {
                    var jumpAddress = ctx.R0;
                    // The jump cost depends on the target and its Thumb bit.
                    Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
                    // A target equal to the entry return address needs no dispatch, since
                    // returning from this method resumes the caller.
                    if ((jumpAddress & ~1u) != returnAddress)
                    {
                        // The unsigned subtraction lets one comparison test whether the target
                        // lies within 214 bytes starting two bytes past this routine's entry. Such
                        // a target raises a jump error, and any other target is passed to
                        // IndirectJump.
                        if ((jumpAddress & ~1u) - 0x802719eu < 214 + 0)
                            throw Recomp.JumpError("sub_802719C", 0x802726eu, jumpAddress);
                        Recomp.IndirectJump(ctx, jumpAddress);
                    }
                }
            }
        }
    }
}
