/*
 * Two input handlers for a friend list: each calls FriendList_HandleInput, picks a branch from a
 * table of code addresses, and passes a code to sub_801FDA8. They share one RecompContext holding
 * the guest registers, flags and stack pointer, add modeled cycles to Scheduler.Cycles, and reach
 * guest memory through Memory and Loads. Both read the word at 0x203B27C as a pointer to a shared
 * structure whose fields they read or fill. Each saves R4 and the return address on the guest
 * stack on entry and restores them in its epilogue. Before every nested call R14 is set to the
 * resume address, and afterwards the method returns early if an unwind is under way that cannot
 * resume there.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics.X86;
using System.Runtime.Intrinsics;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls FriendList_HandleInput with R0 = 1. A result from 0 to 4 picks a branch
            /// through the five-word table at 0x8020A9C; a larger result goes straight to the
            /// epilogue.
            /// </summary>
            public static void sub_8020A80(RecompContext ctx) {
                // Caller's return address with the Thumb bit cleared, kept so the epilogue can
                // tell a plain return from a jump elsewhere.
                uint __r14__val = ctx.R14 & ~1u;
                // Charges the entry fetch; if the cycle count has reached the next scheduled
                // event, events are handled before any guest state changes.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Pushes R4 at the lower address and R14 above it; the epilogue pops them in that
                // order, so this 8-byte layout must match the reads at the end.
                ctx.R13 -= 8u;
                Memory.Write32(ctx.R13 + 0u, ctx.R4);
                Memory.Write32(ctx.R13 + 4u, ctx.R14);
                // Takes back cycles for the two consecutive stores, as computed by
                // CPUTiming.SequentialSaving from the new stack address.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R0 = 1u; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return address with the low bit set for Thumb state; the same address without
                // that bit is what TryResumeAt gets below.
                ctx.R14 = (uint)0x8020A89u;
                FriendList_HandleInput(ctx);
                // During an unwind that cannot resume just after the call, the method returns at
                // once without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020A88u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Unsigned compare of the handler's result with 4; C set with Z clear means R0 is
                // above 4.
                ctx.N = ((int)(ctx.R0 - 4u)) < 0; ctx.Z = ctx.R0 == 4u; ctx.C = ctx.R0 >= 4u; ctx.V = ((int)((ctx.R0 ^ 4u) & (ctx.R0 ^ (ctx.R0 - 4u))) < 0);
                // Taken for R0 <= 4 unsigned, so a negative result such as 0xFFFFFFFF counts as
                // out of range and skips dispatch.
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    // Turns the index into a byte offset: R0 = 3 gives offset 12, so the target is
                    // the word at 0x8020AA8.
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x8020A9Cu;
                    ctx.N = ((int)(ctx.R0 + ctx.R1)) < 0; ctx.Z = ctx.R0 + ctx.R1 == 0; ctx.C = ctx.R0 + ctx.R1 < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + ctx.R1)) & (ctx.R1 ^ (ctx.R0 + ctx.R1))) < 0); ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0x0u);
                    uint _val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The loaded target, Thumb bit cleared, must equal one of the cases; several
                    // slots may share a case, and any other value throws SwitchError naming the
                    // table load at 0x8020A94.
                    switch (_val & ~1u) {
                        // Stores the id from FriendList_GetCurrId into the structure, derives an
                        // entry address from it, caches that address and one byte of the entry,
                        // prints a name into the buffer at 0x202E128, and passes 0x11 to
                        // sub_801FDA8.
                        case 0x8020AB0u: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020AB5u;
                                FriendList_GetCurrId(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020AB4u)) return;
                                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(3, 4, 5, 9, 3);
                                ctx.R4 = 0x203B27Cu;
                                ctx.R1 = Loads.Word(ctx.R4, 0x4B0A4B0Au);
                                Memory.Write16(ctx.R1 + 0xcu, (ushort)ctx.R0);
                                ctx.R3 = 0x203B45Cu;
                                ctx.R0 = 0xcu;
                                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x43424342u);
                                ctx.R0 = 0x58u;
                                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                                // Entry offset is id times 0x58: id 3 gives 0x108; id -1 gives
                                // 0xFFFFFFA8, which the 32-bit add below turns into base minus
                                // 0x58.
                                ctx.R0 *= ctx.R2;
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Loads.Word(ctx.R3, 0x61086108u);
                                // Adds the offset to the base address stored as a word at
                                // 0x203B45C, setting flags from the sum.
                                ctx.N = ((int)(ctx.R0 + ctx.R2)) < 0; ctx.Z = ctx.R0 + ctx.R2 == 0; ctx.C = ctx.R0 + ctx.R2 < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + ctx.R2)) & (ctx.R2 ^ (ctx.R0 + ctx.R2))) < 0); ctx.R0 = ctx.R0 + ctx.R2;
                                Memory.Write32(ctx.R1 + 0x10u, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R0 + 0x2u, 0x48064806u);
                                // Copies byte 2 of the entry into offset 0x16 of the structure.
                                Memory.Write8(ctx.R1 + 0x16u, (byte)ctx.R0);
                                // Arguments for PrintPokeNameToBuffer: R0 is the buffer address,
                                // R1 becomes the cached entry address.
                                ctx.R0 = 0x202E128u;
                                ctx.R1 = Loads.Word(ctx.R4, 0xF06CF06Cu);
                                ctx.R1 = Loads.Word(ctx.R1 + 0x10u, 0xFFAEFFAEu);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020AD9u;
                                PrintPokeNameToBuffer(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020AD8u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Code passed to sub_801FDA8 in R0; this is the only place the
                                // first two cases differ from each other besides the resume
                                // addresses.
                                ctx.R0 = 0x11u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020ADFu;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020ADEu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Same steps as the case above but passes 0x12 to sub_801FDA8, so any
                        // change to how the entry is derived applies to both.
                        case 0x8020AECu: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020AF1u;
                                FriendList_GetCurrId(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020AF0u)) return;
                                Scheduler.Cycles += 9 + CPUTiming.ROMFetch(3, 4, 5, 9, 3);
                                ctx.R4 = 0x203B27Cu;
                                ctx.R1 = Loads.Word(ctx.R4, 0x4B0A4B0Au);
                                Memory.Write16(ctx.R1 + 0xcu, (ushort)ctx.R0);
                                ctx.R3 = 0x203B45Cu;
                                ctx.R0 = 0xcu;
                                ctx.R2 = Loads.SignedHalfword(ctx.R1 + ctx.R0, 0x43424342u);
                                ctx.R0 = 0x58u;
                                Scheduler.Cycles += CPUTiming.Multiply(ctx.R2);
                                ctx.R0 *= ctx.R2;
                                ctx.R2 = ctx.R0;
                                ctx.R0 = Loads.Word(ctx.R3, 0x61086108u);
                                ctx.N = ((int)(ctx.R0 + ctx.R2)) < 0; ctx.Z = ctx.R0 + ctx.R2 == 0; ctx.C = ctx.R0 + ctx.R2 < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + ctx.R2)) & (ctx.R2 ^ (ctx.R0 + ctx.R2))) < 0); ctx.R0 = ctx.R0 + ctx.R2;
                                Memory.Write32(ctx.R1 + 0x10u, ctx.R0);
                                ctx.R0 = Memory.Read8(ctx.R0 + 0x2u, 0x48064806u);
                                Memory.Write8(ctx.R1 + 0x16u, (byte)ctx.R0);
                                ctx.R0 = 0x202E128u;
                                ctx.R1 = Loads.Word(ctx.R4, 0xF06CF06Cu);
                                ctx.R1 = Loads.Word(ctx.R1 + 0x10u, 0xFF90FF90u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020B15u;
                                PrintPokeNameToBuffer(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B14u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0x12u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020B1Bu;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B1Au)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Releases the list through FriendList_Free, then passes 7 to sub_801FDA8.
                        case 0x8020B28u: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020B2Du;
                                FriendList_Free(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B2Cu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 7u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020B33u;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B32u)) return;
                                break;
                            }
                        // A slot aimed straight at the epilogue, so nothing runs before the pops.
                        case 0x8020B32u:
                            break;
                        default:
                            throw Recomp.SwitchError("sub_8020A80", 0x8020A94u, _val);
                    }
                }
                else {
                    // Result above 4: only the skipped branch's fetch is charged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Epilogue pops R4, then the saved return address into R0, releasing the 8-byte
                // frame.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                uint _sp = ctx.R13;
                uint _addr = _sp;
                ctx.R4 = Memory.Read32(_addr, 0x47004700u);
                ctx.R13 += 4;
                _sp = ctx.R13; _addr = _sp;
                ctx.R0 = Memory.Read32(_addr, 0xB510B510u);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                // If the popped address equals the caller's R14, returning from this C# method is
                // the guest return; otherwise a target inside this method's own range throws
                // JumpError and any other goes through IndirectJump.
                if ((_target & ~1u) != __r14__val) {
                    // The unsigned subtraction makes addresses below 0x8020A82 wrap to large
                    // values, so only 0x8020A82 through 0x8020B37 match.
                    if ((_target & ~1u) - 0x8020A82u < 0xb6u) throw Recomp.JumpError("sub_8020A80", 0x8020B36u, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
            /// <summary>
            /// Reserves a 4-byte local set to 0, calls FriendList_HandleInput with R0 = 0, may
            /// update the local via sub_8013114, and uses the local minus 1 to pick one of 17 slots
            /// at 0x8020B84; most slots end by passing a code to sub_801FDA8.
            /// </summary>
            public static void sub_8020B38(RecompContext ctx) {
                uint __r14__val = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R13 -= 8u;
                // Same push of R4 and R14 as the first method; the local is then placed below
                // them.
                Memory.Write32(ctx.R13 + 0u, ctx.R4);
                Memory.Write32(ctx.R13 + 4u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
                ctx.R13 = ctx.R13 - 4;
                ctx.R0 = 0u; ctx.N = ((int)ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                Memory.Write32(ctx.R13, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x8020B45u;
                FriendList_HandleInput(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B44u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R4 = 0x203B27Cu;
                ctx.R0 = Loads.Word(ctx.R4, 0xF7F2F7F2u);
                // Argument for sub_8012FD8 is the address stored at 0x203B27C plus 0xCC.
                ctx.N = ((int)(ctx.R0 + 0xccu)) < 0; ctx.Z = ctx.R0 + 0xccu == 0; ctx.C = ctx.R0 + 0xccu < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + 0xccu)) & (0xccu ^ (ctx.R0 + 0xccu))) < 0); ctx.R0 = ctx.R0 + 0xccu;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = (uint)0x8020B4Fu;
                sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B4Eu)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left 24 keeps only the low byte, so Z means the returned byte was 0,
                // and only then is sub_8013114 called.
                ctx.R0 <<= 24; ctx.Z = ctx.R0 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 0x46694669u);
                    ctx.N = ((int)(ctx.R0 + 0xccu)) < 0; ctx.Z = ctx.R0 + 0xccu == 0; ctx.C = ctx.R0 + 0xccu < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + 0xccu)) & (0xccu ^ (ctx.R0 + 0xccu))) < 0); ctx.R0 = ctx.R0 + 0xccu;
                    ctx.R1 = ctx.R13;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = (uint)0x8020B5Fu;
                    sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020B5Eu)) return;
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R13, 0xD001D001u);
                    // A local of 1 is not stored; any other value, including 0 if left unchanged,
                    // is written to offset 0x70 of the structure.
                    ctx.Z = ctx.R1 == 1u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Loads.Word(ctx.R4, 0x98009800u);
                        Memory.Write32(ctx.R0 + 0x70u, ctx.R1);
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // The local is read on every path, so when sub_8012FD8's byte was nonzero it is
                // still 0 and the dispatch is skipped.
                ctx.R0 = Loads.Word(ctx.R13, 0x28102810u);
                ctx.R0 = ctx.R0 - 1;
                // Local values 1 to 17 give indexes 0 to 16: a local of 3 gives index 2 and loads
                // the word at 0x8020B84 + 8 = 0x8020B8C.
                ctx.N = ((int)(ctx.R0 - 0x10u)) < 0; ctx.Z = ctx.R0 == 0x10u; ctx.C = ctx.R0 >= 0x10u; ctx.V = ((int)((ctx.R0 ^ 0x10u) & (ctx.R0 ^ (ctx.R0 - 0x10u))) < 0);
                if (!ctx.C || ctx.Z) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                    ctx.R0 <<= 2;
                    ctx.R1 = 0x8020B84u;
                    ctx.N = ((int)(ctx.R0 + ctx.R1)) < 0; ctx.Z = ctx.R0 + ctx.R1 == 0; ctx.C = ctx.R0 + ctx.R1 < ctx.R0; ctx.V = ((int)((ctx.R0 ^ (ctx.R0 + ctx.R1)) & (ctx.R1 ^ (ctx.R0 + ctx.R1))) < 0); ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, 0x0u);
                    uint _val = ctx.R0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // The target, Thumb bit cleared, must be one of the cases below; any other
                    // value throws SwitchError naming the load at 0x8020B78.
                    switch (_val & ~1u) {
                        // Passes 0x10 to sub_801FDA8 and nothing else.
                        case 0x8020BC8u: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0x10u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020BCFu;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020BCEu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Reads a signed halfword at offset 8 of the entry cached at offset 0x10
                        // of the structure, passes it to GetBaseSpeciesNoUnown, and from the
                        // outcome passes 0x1C, 0x1B or 0x14 to sub_801FDA8.
                        case 0x8020BD0u: {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 1, 3, 2, 2);
                                ctx.R0 = 0x203B27Cu;
                                ctx.R0 = Loads.Word(ctx.R0, 0x21082108u);
                                ctx.R0 = Loads.Word(ctx.R0 + 0x10u, 0x5E405E40u);
                                ctx.R1 = 0x8u; ctx.N = (((int)ctx.R1) < 0); ctx.Z = ctx.R1 == 0;
                                // R1 = 8 is added to the entry address by the load, and the
                                // halfword is sign-extended into R0.
                                ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFE3DFE3Du);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020BDFu;
                                GetBaseSpeciesNoUnown(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020BDEu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                                ctx.R0 <<= 16;
                                ctx.R1 = 0xcfu;
                                ctx.R1 <<= 17;
                                // Both sides are shifted so only the low 16 bits are compared:
                                // 0xCF << 17 equals 0x19E << 16, so Z holds when the result's low
                                // halfword is 0x19E.
                                ctx.N = ((int)(ctx.R0 - ctx.R1)) < 0; ctx.Z = ctx.R0 == ctx.R1; ctx.C = ctx.R0 >= ctx.R1; ctx.V = ((int)((ctx.R0 ^ ctx.R1) & (ctx.R0 ^ (ctx.R0 - ctx.R1))) < 0);
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0x1cu; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = (uint)0x8020BEFu;
                                    sub_801FDA8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020BEEu)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // Leaves the switch at once, so sub_8021178 is not called on
                                    // this path.
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020BF9u;
                                // Called only when the low halfword from GetBaseSpeciesNoUnown is
                                // not 0x19E.
                                sub_8021178(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020BF8u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Keeps the low byte of sub_8021178's result: nonzero selects code
                                // 0x1B, zero falls through to code 0x14.
                                ctx.R0 <<= 24;
                                ctx.Z = ctx.R0 == 0; ctx.C = true; ctx.V = false;
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = 0x1bu; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = (uint)0x8020C05u;
                                    sub_801FDA8(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C04u)) return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                // Reached only when both earlier tests fail.
                                ctx.R0 = 0x14u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020C0Du;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C0Cu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Passes 0x1E to sub_801FDA8.
                        case 0x8020C0Eu: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0x1eu; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020C15u;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C14u)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Passes 0x12 to sub_801FDA8.
                        case 0x8020C16u: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0x12u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020C1Du;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C1Cu)) return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                break;
                            }
                        // Passes 0x13 to sub_801FDA8; the next case is its resume address, where
                        // the epilogue begins.
                        case 0x8020C1Eu: {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = 0x13u; ctx.N = (((int)ctx.R0) < 0); ctx.Z = ctx.R0 == 0;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = (uint)0x8020C25u;
                                sub_801FDA8(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8020C24u)) return;
                                break;
                            }
                        // A slot aimed straight at the epilogue.
                        case 0x8020C24u:
                            break;
                        default:
                            throw Recomp.SwitchError("sub_8020B38", 0x8020B78u, _val);
                    }
                }
                else {
                    // Local outside 1 to 17: only the skipped branch's fetch is charged.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Drops the 4-byte local first, then pops R4 and the return address, undoing all
                // 12 bytes reserved on entry.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 += 4;
                uint _sp = ctx.R13;
                uint _addr = _sp;
                ctx.R4 = Memory.Read32(_addr, 0x47004700u);
                ctx.R13 += 4;
                _sp = ctx.R13; _addr = _sp;
                ctx.R0 = Memory.Read32(_addr, 0xB500B500u);
                ctx.R13 += 4;
                uint _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(_target, (_target & 1) != 0);
                if ((_target & ~1u) != __r14__val) {
                    // Same return check as the first method, here rejecting targets from 0x8020B3A
                    // through 0x8020C2B.
                    if ((_target & ~1u) - 0x8020B3Au < 0xf2u) throw Recomp.JumpError("sub_8020B38", 0x8020C2Au, _target);
                    Recomp.IndirectJump(ctx, _target);
                }
            }
        }
    }
}
