/*
 * Four routines drive a modelled CPU through a RecompContext: registers R0–R14, flags N/Z/C/V, a
 * stack at R13 in emulated memory, and cycle costs charged to Scheduler. Each one charges entry
 * cycles and runs pending events once Cycles reaches NextEvent. It then pushes its saved registers
 * and R14, and calls helpers by setting R14 and checking Recomp.IsUnwinding afterwards. To return,
 * it pops the return address and compares it with the caller's R14. One lays a pending trap from a
 * shared record, two act on the object linked from a tile, and one copies a name from a word table
 * with strcpy.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Returns 0 if the gate byte at base+79216 is zero. Otherwise it clears that byte, calls
        /// LayTrap, logs one of two messages chosen by LayTrap's low byte, refreshes trap
        /// visibility, and returns that low byte in R0.
        /// </summary>
        public static void sub_807FD84(RecompContext ctx) {
            // Caller's return address with bit 0 cleared; the epilogue compares the popped address
            // with it to tell a plain return from a jump elsewhere.
            uint bl8 = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 3, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5, R6 and R14 as four words at R13-16, with R4 at the lowest address;
            // the epilogue pops them in the same order, and SequentialSaving refunds cycles for
            // the burst.
            uint t3 = ctx.R13;
            uint t4 = t3 - 16;
            Memory.Write32(t4, ctx.R4);
            Memory.Write32(t4 + 4, ctx.R5);
            Memory.Write32(t4 + 8, ctx.R6);
            Memory.Write32(t4 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t4, 4);
            ctx.R13 = t3 - 16;
            // R6 is a saved register, so it carries the incoming R0 across LayTrap to the later
            // log call.
            ctx.R6 = ctx.R0;
            ctx.R5 = 0u;
            // R4 holds a fixed address and is not changed afterwards, so every later
            // Loads.Word(R4) rereads the same base pointer.
            ctx.R4 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R4, 411113601u);
            ctx.R2 = 79216u;
            ctx.R1 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R1, 3506819333u);
            uint nx20 = (uint)ctx.R0;
            uint ny20 = 0u;
            // Subtracting zero leaves C set and V clear; only Z, meaning the gate byte is zero,
            // decides the branch.
            uint result21 = nx20 - ny20;
            ctx.Z = result21 == 0u;
            ctx.C = nx20 >= ny20;
            ctx.V = (int)((nx20 ^ ny20) & (nx20 ^ result21)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // Zero gate byte: R0 becomes 0 and control skips straight to the epilogue without
                // writing memory or calling anything.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint rb22 = (uint)0;
                ctx.N = (int)rb22 < 0;
                ctx.Z = rb22 == 0u;
                ctx.R0 = (uint)rb22;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_807fe68;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 4, 2, 2);
            // R5 is 0 here, so this clears the gate byte before laying the trap; a repeat call
            // returns 0 unless something sets the byte again.
            Memory.Write8(ctx.R1, (byte)(ctx.R5 << (int)0));
            ctx.R2 = Loads.Word(ctx.R4, 416291024u);
            // R3 steps from 79220 to 79224 and then 79225. LayTrap receives R0 = base+79220, R1 =
            // byte at base+79224 and R2 = byte at base+79225.
            ctx.R3 = 79220u;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R3 = ctx.R3 + 4;
            ctx.R1 = ctx.R2 + ctx.R3;
            ctx.R1 = Memory.Read8(ctx.R1, 416422098u);
            ctx.R3 = ctx.R3 + 1;
            uint x40 = ctx.R2;
            uint y40 = ctx.R3;
            uint result41 = x40 + y40;
            ctx.N = (int)result41 < 0;
            ctx.Z = result41 == 0u;
            ctx.C = result41 < x40;
            ctx.V = (int)((x40 ^ result41) & (y40 ^ result41)) < 0;
            ctx.R2 = result41;
            ctx.R2 = Memory.Read8(ctx.R2, 4287430540u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd marker address, and the resume check uses the same address with bit
            // 0 cleared. If unwinding and resuming fails, the method returns at once, leaving R13
            // lowered and the pushed words in place.
            ctx.R14 = 134741437u;
            Funcs.LayTrap(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741436u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Shift left 24, then logical shift right 24, zero-extends the low byte: 0x00000105
            // becomes 5 in R5, which is also the method's result.
            ctx.R0 = (uint)((int)ctx.R0 << 24);
            ctx.R5 = ((uint)(ctx.R0)) >> 24;
            uint fv40 = ctx.R5;
            ctx.Z = fv40 == 0u;
            // Zero result falls through to the second log block, which reads R2 from 135251452; a
            // nonzero result uses 135251448. Otherwise the two blocks match: R0 = R6, R1 =
            // base+79220.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                ctx.R1 = Loads.Word(ctx.R4, 403249161u);
                ctx.R0 = 79220u;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R0 = 135251448u;
                ctx.R2 = Loads.Word(ctx.R0, 4157798354u);
                // Adding zero just copies R6 into R0; the flags set here are not read before being
                // overwritten.
                uint x46 = ctx.R6;
                uint y46 = 0u;
                uint result47 = x46 + y46;
                ctx.N = (int)result47 < 0;
                ctx.Z = result47 == 0u;
                ctx.C = result47 < x46;
                ctx.V = (int)((x46 ^ result47) & (y46 ^ result47)) < 0;
                ctx.R0 = result47;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134741461u;
                Funcs.LogMessageByIdWithPopupCheckUserUnknown_Async(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741460u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_807fea4;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
            ctx.R1 = Loads.Word(ctx.R4, 411637897u);
            ctx.R2 = 79220u;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R0 = 135251452u;
            ctx.R2 = Loads.Word(ctx.R0, 4157798354u);
            uint x52 = ctx.R6;
            uint y52 = 0u;
            uint result53 = x52 + y52;
            ctx.N = (int)result53 < 0;
            ctx.Z = result53 == 0u;
            ctx.C = result53 < x52;
            ctx.V = (int)((x52 ^ result53) & (y52 ^ result53)) < 0;
            ctx.R0 = result53;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134741489u;
            Funcs.LogMessageByIdWithPopupCheckUserUnknown_Async(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741488u)) return;
            // Both log paths join here, so UpdateTrapsVisibility runs after either message, and R0
            // is then set to R5.
            loc_807fea4:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134741493u;
            Funcs.UpdateTrapsVisibility(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741492u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint x58 = ctx.R5;
            uint y58 = 0u;
            uint result59 = x58 + y58;
            ctx.N = (int)result59 < 0;
            ctx.Z = result59 == 0u;
            ctx.C = result59 < x58;
            ctx.V = (int)((x58 ^ result59) & (y58 ^ result59)) < 0;
            ctx.R0 = result59;
            // Shared epilogue, also reached by the early zero-gate return with R0 = 0.
            loc_807fe68:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, R5 and R6 (12 bytes), then the return address into R1, leaving R13 at its
            // entry value; R1 does not survive the return.
            uint t5 = ctx.R13;
            uint t6 = t5;
            ctx.R4 = Memory.Read32(t6, 1191724808u);
            ctx.R5 = Memory.Read32(t6 + 4, 1191724808u);
            ctx.R6 = Memory.Read32(t6 + 8, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t6, 3);
            ctx.R13 = t5 + 12;
            uint t0 = ctx.R13;
            uint t1 = t0;
            ctx.R1 = Memory.Read32(t1, 896808308u);
            ctx.R13 = t0 + 4;
            uint jumpAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // A target equal to bl8 is an ordinary return. A different target inside the fixed
            // window checked next throws JumpError; any other goes through Recomp.IndirectJump.
            if ((jumpAddress & ~1u) != bl8) {
                if ((jumpAddress & ~1u) >= 134741382u && (jumpAddress & ~1u) - 134741382u < 126u) {
                    throw Recomp.JumpError("sub_807FD84", 134741498u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }

        }

        /// <summary>
        /// Uses two signed halfwords at R0 and R0+2 to fetch a tile with GetTileMut. If the word at
        /// tile+20 is nonzero and GetEntityType gives 2, it zeroes that object's first word and
        /// tile+20, optionally refreshes trap visibility, and returns 1; otherwise it returns 0.
        /// </summary>
        public static void sub_807FE04(RecompContext ctx) {
            uint bl9 = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4, R5 and R14 as three words at R13-12.
            uint t7 = ctx.R13;
            uint t8 = t7 - 12;
            Memory.Write32(t8, ctx.R4);
            Memory.Write32(t8 + 4, ctx.R5);
            Memory.Write32(t8 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t8, 3);
            ctx.R13 = t7 - 12;
            // Adding zero copies the pointer argument into R2 so R0 and R1 can be reloaded from
            // it.
            uint x68 = ctx.R0;
            uint y68 = 0u;
            uint result69 = x68 + y68;
            ctx.V = (int)((x68 ^ result69) & (y68 ^ result69)) < 0;
            ctx.R2 = result69;
            // R5 keeps only the low byte of the incoming R1; a nonzero byte later triggers
            // UpdateTrapsVisibility. For example, 0x00000201 gives 1.
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            uint rb70 = (uint)(((uint)(ctx.R1)) >> 24);
            ctx.C = (ctx.R1 & (1 << 23)) != 0;
            ctx.R5 = (uint)rb70;
            ctx.R1 = 0u;
            // Halfwords are sign-extended, so 0xFFFF at R2 becomes 0xFFFFFFFF in R0.
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R1, 1590779601u);
            uint rb71 = (uint)2;
            ctx.N = (int)rb71 < 0;
            ctx.Z = rb71 == 0u;
            ctx.R3 = (uint)rb71;
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R3, 4223466428u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134741529u;
            Funcs.GetTileMut(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741528u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // R4 holds the tile pointer returned in R0; offset 20 is the link word tested next.
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 20, 3490566157u);
            uint x73 = ctx.R0;
            uint y73 = 0u;
            uint result74 = x73 - y73;
            ctx.N = (int)result74 < 0;
            ctx.Z = result74 == 0u;
            ctx.C = x73 >= y73;
            ctx.V = (int)((x73 ^ y73) & (x73 ^ result74)) < 0;
            // A zero link means no object to act on, so control falls to the return-0 path.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134741541u;
                Funcs.GetEntityType(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741540u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint x76 = ctx.R0;
                uint y76 = 2u;
                uint result77 = x76 - y76;
                ctx.Z = result77 == 0u;
                ctx.C = x76 >= y76;
                ctx.V = (int)((x76 ^ y76) & (x76 ^ result77)) < 0;
                // Any type other than 2 also falls through to the return-0 path.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 1, 1);
                    // The link is read again before tile+20 is cleared, because its value is the
                    // address the first store needs.
                    ctx.R1 = Loads.Word(ctx.R4 + 20, 1611161608u);
                    ctx.R0 = 0u;
                    Memory.Write32(ctx.R1, ctx.R0);
                    Memory.Write32(ctx.R4 + 20, ctx.R0);
                    uint x78 = ctx.R5;
                    uint y78 = 0u;
                    uint result79 = x78 - y78;
                    ctx.N = (int)result79 < 0;
                    ctx.Z = result79 == 0u;
                    ctx.C = x78 >= y78;
                    ctx.V = (int)((x78 ^ y78) & (x78 ^ result79)) < 0;
                    // With R5 zero the visibility refresh is skipped, but the method still returns
                    // 1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134741561u;
                        Funcs.UpdateTrapsVisibility(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741560u)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint rb86 = (uint)1;
                    ctx.N = (int)rb86 < 0;
                    ctx.Z = rb86 == 0u;
                    ctx.R0 = (uint)rb86;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_807ff28;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint rb89 = (uint)0;
            ctx.N = (int)rb89 < 0;
            ctx.Z = rb89 == 0u;
            ctx.R0 = (uint)rb89;
            // Pops R4 and R5, then the return address into R1, restoring R13 to its entry value.
            loc_807ff28:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint t9 = ctx.R13;
            uint t10 = t9;
            ctx.R4 = Memory.Read32(t10, 1191724808u);
            ctx.R5 = Memory.Read32(t10 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t10, 2);
            ctx.R13 = t9 + 8;
            uint t2 = ctx.R13;
            uint t3 = t2;
            ctx.R1 = Memory.Read32(t3, 3039868208u);
            ctx.R13 = t2 + 4;
            uint jumpAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // Same return check as the other routines, using bl9 and this method's own window.
            if ((jumpAddress & ~1u) != bl9) {
                if ((jumpAddress & ~1u) >= 134741510u && (jumpAddress & ~1u) - 134741510u < 62u) {
                    throw Recomp.JumpError("sub_807FE04", 134741570u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }

        }

        /// <summary>
        /// Same lookup as the GetTileMut routine but through GetTile. For an object of type 2 it
        /// writes byte 1 at link+32 and leaves tile+20 untouched. It then optionally refreshes trap
        /// visibility and returns 1; every other case returns 0.
        /// </summary>
        public static void sub_807FE44(RecompContext ctx) {
            uint bl10 = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint t11 = ctx.R13;
            uint t12 = t11 - 12;
            Memory.Write32(t12, ctx.R4);
            Memory.Write32(t12 + 4, ctx.R5);
            Memory.Write32(t12 + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t12, 3);
            ctx.R13 = t11 - 12;
            uint x98 = ctx.R0;
            uint y98 = 0u;
            uint result99 = x98 + y98;
            ctx.V = (int)((x98 ^ result99) & (y98 ^ result99)) < 0;
            ctx.R2 = result99;
            // R5 = low byte of incoming R1, deciding whether UpdateTrapsVisibility runs.
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            uint rb100 = (uint)(((uint)(ctx.R1)) >> 24);
            ctx.C = (ctx.R1 & (1 << 23)) != 0;
            ctx.R5 = (uint)rb100;
            ctx.R1 = 0u;
            ctx.R0 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R1, 1590779601u);
            uint rb101 = (uint)2;
            ctx.N = (int)rb101 < 0;
            ctx.Z = rb101 == 0u;
            ctx.R3 = (uint)rb101;
            ctx.R1 = (uint)Loads.SignedHalfword(ctx.R2 + ctx.R3, 4219140986u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134741593u;
            Funcs.GetTile(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741592u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R4 = ctx.R0;
            ctx.R0 = Loads.Word(ctx.R4 + 20, 3490566157u);
            uint x103 = ctx.R0;
            uint y103 = 0u;
            uint result104 = x103 - y103;
            ctx.N = (int)result104 < 0;
            ctx.Z = result104 == 0u;
            ctx.C = x103 >= y103;
            ctx.V = (int)((x103 ^ y103) & (x103 ^ result104)) < 0;
            // Zero link word at tile+20 returns 0 without calling GetEntityType.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134741605u;
                Funcs.GetEntityType(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741604u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint x106 = ctx.R0;
                uint y106 = 2u;
                uint result107 = x106 - y106;
                ctx.Z = result107 == 0u;
                ctx.C = x106 >= y106;
                ctx.V = (int)((x106 ^ y106) & (x106 ^ result107)) < 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The link is loaded again here because R0 was overwritten by GetEntityType's
                    // result.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4 + 20, 553722113u);
                    ctx.R0 = ctx.R0 + 32;
                    ctx.R1 = 1u;
                    Memory.Write8(ctx.R0, (byte)(ctx.R1 << (int)0));
                    uint x108 = ctx.R5;
                    uint y108 = 0u;
                    uint result109 = x108 - y108;
                    ctx.N = (int)result109 < 0;
                    ctx.Z = result109 == 0u;
                    ctx.C = x108 >= y108;
                    ctx.V = (int)((x108 ^ y108) & (x108 ^ result109)) < 0;
                    // Nonzero R5 refreshes visibility; either way R0 becomes 1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134741625u;
                        Funcs.UpdateTrapsVisibility(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741624u)) return;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint rb116 = (uint)1;
                    ctx.N = (int)rb116 < 0;
                    ctx.Z = rb116 == 0u;
                    ctx.R0 = (uint)rb116;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loc_807ff68;
                }
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint rb119 = (uint)0;
            ctx.N = (int)rb119 < 0;
            ctx.Z = rb119 == 0u;
            ctx.R0 = (uint)rb119;
            loc_807ff68:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and R5 (8 bytes), then the return address into R1.
            uint t13 = ctx.R13;
            uint t14 = t13;
            ctx.R4 = Memory.Read32(t14, 1191724808u);
            ctx.R5 = Memory.Read32(t14 + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(t14, 2);
            ctx.R13 = t13 + 8;
            uint t4 = ctx.R13;
            uint t5 = t4;
            ctx.R1 = Memory.Read32(t5, 3036722432u);
            ctx.R13 = t4 + 4;
            uint jumpAddress = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // Return check against bl10: a mismatch inside the fixed window throws JumpError, and
            // any other mismatch is passed to IndirectJump.
            if ((jumpAddress & ~1u) != bl10) {
                if ((jumpAddress & ~1u) >= 134741574u && (jumpAddress & ~1u) - 134741574u < 62u) {
                    throw Recomp.JumpError("sub_807FE44", 134741634u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }

        }

        /// <summary>
        /// Copies a name string into the buffer passed in R0. The low byte of R1 indexes a table of
        /// 32-bit string pointers at a fixed address, and strcpy does the copy.
        /// </summary>
        public static void GetTrapName(RecompContext ctx) {
            uint bl11 = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint t15 = ctx.R13;
            // Only R14 is saved, since R0 passes straight to strcpy and no other saved register is
            // used.
            Memory.Write32(t15 - 4, ctx.R14);
            ctx.R13 = t15 - 4;
            ctx.R1 = (uint)((int)ctx.R1 << 24);
            ctx.R2 = 135238128u;
            // (R1 << 24) >> 22 keeps the low byte and multiplies it by 4: an index of 0x103 gives
            // 3 × 4 = 12 bytes into the table.
            ctx.R1 = ((uint)(ctx.R1)) >> 22;
            uint x116 = ctx.R1;
            uint y116 = ctx.R2;
            uint result117 = x116 + y116;
            ctx.N = (int)result117 < 0;
            ctx.Z = result117 == 0u;
            ctx.C = result117 < x116;
            ctx.V = (int)((x116 ^ result117) & (y116 ^ result117)) < 0;
            ctx.R1 = result117;
            // The table entry is a pointer and becomes strcpy's source in R1.
            ctx.R1 = Loads.Word(ctx.R1, 4244700416u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134741653u;
            Funcs.strcpy(ctx);if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134741652u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint t16 = ctx.R13;
            uint t17 = t16;
            // The return address is popped into R0, so R0 on exit holds that address, not strcpy's
            // result.
            ctx.R0 = Memory.Read32(t17, 2448462320u);
            ctx.R13 = t16 + 4;
            uint jumpAddress = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jumpAddress, (jumpAddress & 1) != 0);
            // Return check against bl11; a mismatch inside the fixed window throws JumpError, and
            // any other goes through IndirectJump.
            if ((jumpAddress & ~1u) != bl11) {
                if ((jumpAddress & ~1u) >= 134741638u && (jumpAddress & ~1u) - 134741638u < 22u) {
                    throw Recomp.JumpError("GetTrapName", 134741654u, jumpAddress);
                }
                Recomp.IndirectJump(ctx, jumpAddress);
            }

        }
    }
}
