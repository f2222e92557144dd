/*
 * Two routines each run Thumb code on RecompContext registers, Memory and a Scheduler cycle count.
 * Each calls sub_80144A4 with a pointer to a small stack buffer and then branches on the result. A
 * nonzero return goes straight to the epilogue. Otherwise the buffer's first word picks the
 * action: 4 runs the main work, 1 or 5 calls UpdateKangaskhanStorageState with a fallback state,
 * and any other value just returns. sub_8017928's main work lowers a halfword counter and passes a
 * packed word to AddHeldItemToInventory. sub_80179A8's main work sweeps 20 four-byte entries
 * through MoveToStorage and then calls FillInventoryGaps and sub_801AE84.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// <para>.text</para>
        /// <para>Original address: 0x8017928-0x80179A8</para>
        /// </summary>
        public static void sub_8017928(RecompContext ctx) {
            // Records the caller's return address with the Thumb bit cleared. The epilogue
            // compares the popped address to it to decide whether a plain C# return is enough or
            // the jump must be dispatched.
            uint ClearPhysicalAddressBits = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Once the cycle count reaches NextEvent, pending scheduler events are serviced before
            // the first guest instruction runs.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x8017928: push {lr}
            uint u18 = ctx.R13;
            // push {lr} writes LR one word below SP and then lowers SP, so the saved return
            // address sits just above the 8-byte buffer reserved next.
            Memory.Write32(u18 - 4, ctx.R14);
            ctx.R13 = u18 - 4;
            // Reserves an 8-byte stack buffer, and R0 points at its start as the only argument to
            // sub_80144A4. The word at offset 0 is later read as a selector, and the word at
            // offset 4 is rebuilt and passed on.
            ctx.R13 = ctx.R13 - 8 /*0x8*/;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
            // The low bit set marks a Thumb return address.
            ctx.R14 = 134314291u /*0x8017933*/; // Set return address (r14) just after current instruction
            Funcs.sub_80144A4(ctx);
            // If the runtime is unwinding and cannot resume at this call site, the method returns
            // at once and skips the rest of its body, the epilogue included.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314290u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
            uint u19 = ctx.R0;
            uint u20 = 0;
            uint u21 = u19 - u20;
            // Same flags as ARM CMP r0,#0: N and Z come from the result, C is set when there is no
            // borrow, and V is set on signed overflow.
            ctx.N = (int)u21 < 0;
            ctx.Z = u21 == 0;
            ctx.C = u19 >= u20;
            ctx.V = (int)((u19 ^ u20) & (u19 ^ u21)) < 0;
            uint u22;
            uint u23;
            uint u24;
            uint u25;
            uint u26;
            uint u27;
            uint u28;
            uint u29;
            uint u30;
            uint u31;
            uint u32;
            uint u33;
            uint u34;
            uint u35;
            uint u36;
            uint u37;
            uint u38;
            // A nonzero result from sub_80144A4 does nothing more and goes to the epilogue.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // Jump
                // The selector is the first word of the buffer.
                ctx.R0 = Loads.Word(ctx.R13, 3490172935);
                // Only Z is updated because the branch reads nothing else. Selector 4 skips the
                // nested tests and runs the main path at the end of this block.
                u22 = ctx.R0 - 4;
                ctx.Z = u22 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2
                    u23 = ctx.R0;
                    u24 = 4;
                    u25 = u23 - u24;
                    ctx.N = (int)u25 < 0;
                    ctx.Z = u25 == 0;
                    ctx.V = (int)((u23 ^ u24) & (u23 ^ u25)) < 0;
                    // Signed greater-than (Z clear and N equal to V). Selectors above 4 go on to
                    // the test against 5, and those below 4 are tested against 1.
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2
                        u26 = ctx.R0;
                        u27 = 1;
                        u28 = u26 - u27;
                        ctx.N = (int)u28 < 0;
                        ctx.Z = u28 == 0;
                        ctx.C = u26 >= u27;
                        ctx.V = (int)((u26 ^ u27) & (u26 ^ u28)) < 0;
                        // Selector 1 goes to L0. Any other value below 4, such as 0, 2, 3 or a
                        // negative word, returns through L1.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                            goto L0;
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
                    u29 = ctx.R0;
                    u30 = 5;
                    u31 = u29 - u30;
                    ctx.N = (int)u31 < 0;
                    ctx.Z = u31 == 0;
                    ctx.C = u29 >= u30;
                    ctx.V = (int)((u29 ^ u30) & (u29 ^ u31)) < 0;
                    // Selector 5 goes to L0. For example, selector 7 passes the greater-than test,
                    // fails this one and returns through L1.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                        goto L0;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    goto L1;
                }
                // Main path for selector 4. R1 and R3 are pointers loaded from fixed addresses.
                // The byte at R3+14, doubled, indexes a halfword array at offset 80 of R1's block,
                // and the byte at R3+13 is subtracted from that entry. Example: with byte14=3 and
                // byte13=2, the halfword at R1+86 goes from 10 to 8.
                Scheduler.Cycles += 12 + CPUTiming.ROMFetch(10, 7, 6, 9, 3); // 12 + 7w + 6s + 9i + 3n
                ctx.R0 = 33797216u;
                ctx.R1 = Loads.Word(ctx.R0, 1745053699);
                ctx.R0 = 33796616u;
                ctx.R3 = Loads.Word(ctx.R0, 4194368);
                ctx.R0 = Memory.Read8(ctx.R3 + 14, 827339088u);
                ctx.R0 = ctx.R0 << 1;
                ctx.R1 = ctx.R1 + 80 /*0x50*/;
                ctx.R1 = ctx.R1 + ctx.R0;
                ctx.R2 = Memory.Read8(ctx.R3 + 13, 444603008u);
                ctx.R0 = Loads.Halfword(ctx.R1, 2148040712);
                u32 = ctx.R0;
                u33 = ctx.R2;
                u34 = u32 - u33;
                ctx.V = (int)((u32 ^ u33) & (u32 ^ u34)) < 0;
                ctx.R0 = u34;
                // Only the low 16 bits are stored, so a difference below zero wraps; for example,
                // 1 minus 2 stores 0xFFFF.
                Memory.Write16(ctx.R1, (ushort)ctx.R0);
                // Rebuilds the word at SP+4 so that its low byte becomes byte 14, the same index,
                // and its upper three bytes are kept.
                ctx.R2 = Memory.Read8(ctx.R3 + 14, 2550241281u);
                ctx.R1 = 4294967040u; // 0xFFFFFF00
                ctx.R0 = Loads.Word(ctx.R13 + 4, 1125139216);
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R0 = ctx.R0 | ctx.R2;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                // The second byte becomes byte 13, the amount subtracted, through mask 0xFFFF00FF.
                // Example: 0xAABBCCDD with bytes 3 and 2 becomes 0xAABB0203.
                ctx.R1 = Memory.Read8(ctx.R3 + 13, 1242057224u);
                u35 = ctx.R1 << 8;
                // The carry out of LSL #8 is bit 24 of the value before the shift.
                ctx.C = (ctx.R1 & 16777216u) != 0;
                ctx.R1 = u35 /*r1*/;
                ctx.R2 = 4294902015u; // 0xFFFF00FF
                ctx.R0 = ctx.R0 & ctx.R2;
                u36 = ctx.R0 | ctx.R1;
                ctx.N = (int)u36 < 0;
                ctx.Z = u36 == 0;
                ctx.R0 = u36 /*r0*/;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                // AddHeldItemToInventory receives the address of the packed word, not its value.
                ctx.R0 = ctx.R13 + 4 /*0x4*/;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314371u /*0x8017983*/; // Set return address (r14) just after current instruction
                Funcs.AddHeldItemToInventory(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314370u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                // After the item is added, state 29 goes to UpdateKangaskhanStorageState. R0 is
                // loaded by a flag-setting move, which is why N and Z change.
                u37 = 29 /*0x1D*/;
                ctx.N = (int)u37 < 0;
                ctx.Z = u37 == 0;
                ctx.R0 = u37 /*r0*/;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314377u /*0x8017989*/; // Set return address (r14) just after current instruction
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314376u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                goto L1;
            // Selectors 1 and 5 pass state 23 and then fall into the shared epilogue.
            L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                u38 = 23 /*0x17*/;
                ctx.N = (int)u38 < 0;
                ctx.Z = u38 == 0;
                ctx.R0 = u38 /*r0*/;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314403u /*0x80179A3*/; // Set return address (r14) just after current instruction
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314402u)) { return; }
            }
        // Epilogue shared by all paths: it releases the 8-byte buffer and pops the saved return
        // address.
        L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // 1 + 1s + 1n
            ctx.R13 = ctx.R13 + 8 /*0x8*/;
            uint u43 = ctx.R13;
            uint u44 = u43;
            ctx.R0 = Memory.Read32(u44, 3052451312u);
            ctx.R13 = u43 + 4;
            uint u45 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(u45, (u45 & 1) != 0);
            // A popped address equal to the one recorded at entry needs only a C# return. Any
            // other address is treated as a jump.
            if ((u45 & 0xFFFFFFFEu) != ClearPhysicalAddressBits) {
                // Unsigned subtraction makes addresses below the body start wrap to huge values,
                // so one compare covers the whole body. For example, 0x8017930 gives 6, which is
                // below 0x7E, and throws, while 0x8017920 wraps and goes to IndirectJump.
                if (((u45 & 0xFFFFFFFEu) - 0x801792A) < 0x7E) { // 126 function instructions
                    throw Recomp.JumpError("sub_8017928", 134314406u, u45);
                }
                Recomp.IndirectJump(ctx, u45);
            }
        }

        /// <summary>
        /// <para>.text</para>
        /// <para>Original address: 0x80179A8-0x8017A2C</para>
        /// </summary>
        public static void sub_80179A8(RecompContext ctx) {
            // Caller's return address with the Thumb bit cleared, compared with the popped address
            // in the epilogue.
            uint ClearPhysicalAddressBits = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // 0x80179A8: push {r4-r7,lr} - Push the link register and general-purpose registers 4-r7 to the stack. (Store Registers to memory.)
            uint u46 = ctx.R13;
            uint u47 = u46 - 20;
            // push {r4-r7,lr} stores five words from the lowest register up, so R4 lands at the
            // lowest address and LR at the top. SequentialSaving then adjusts the cycle charge for
            // the consecutive stores.
            Memory.Write32(u47, ctx.R4);
            Memory.Write32(u47 + 4, ctx.R5);
            Memory.Write32(u47 + 8, ctx.R6);
            Memory.Write32(u47 + 12, ctx.R7);
            Memory.Write32(u47 + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(u47, 5);
            ctx.R13 = u46 - 20;
            // Reserves one 4-byte word, passed by address to sub_80144A4. Its contents are read
            // back as the selector.
            ctx.R13 = ctx.R13 - 4 /*0x4*/;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
            ctx.R14 = 134314419u /*0x80179B3*/; // Set return address (r14) just after current instruction
            Funcs.sub_80144A4(ctx);
            // While unwinding, returns here unless the runtime can resume at this call site.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314418u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
            uint u48 = ctx.R0;
            uint u49 = 0;
            uint u50 = u48 - u49;
            ctx.N = (int)u50 < 0;
            ctx.Z = u50 == 0;
            ctx.C = u48 >= u49;
            ctx.V = (int)((u48 ^ u49) & (u48 ^ u50)) < 0;
            uint u51;
            uint u52;
            uint u53;
            uint u54;
            uint u55;
            uint u56;
            uint u57;
            uint u58;
            uint u59;
            uint u60;
            uint u61;
            uint u62;
            uint u63;
            uint u64;
            uint u65;
            uint u66;
            uint u67;
            uint u68;
            uint u69;
            uint u70;
            uint u71;
            uint u72;
            // Same dispatch as sub_8017928. A nonzero result returns, selector 4 runs the sweep, 1
            // or 5 go to L0, and any other value returns.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1); // Jump
                ctx.R0 = Loads.Word(ctx.R13, 3490172935);
                u51 = ctx.R0 - 4;
                ctx.Z = u51 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2
                    u52 = ctx.R0;
                    u53 = 4;
                    u54 = u52 - u53;
                    ctx.N = (int)u54 < 0;
                    ctx.Z = u54 == 0;
                    ctx.V = (int)((u52 ^ u53) & (u52 ^ u54)) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 2
                        u55 = ctx.R0;
                        u56 = 1;
                        u57 = u55 - u56;
                        ctx.N = (int)u57 < 0;
                        ctx.Z = u57 == 0;
                        ctx.C = u55 >= u56;
                        ctx.V = (int)((u55 ^ u56) & (u55 ^ u57)) < 0;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                            goto L0;
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                        goto L1;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
                    u58 = ctx.R0;
                    u59 = 5;
                    u60 = u58 - u59;
                    ctx.N = (int)u60 < 0;
                    ctx.Z = u60 == 0;
                    ctx.C = u58 >= u59;
                    ctx.V = (int)((u58 ^ u59) & (u58 ^ u60)) < 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                        goto L0;
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    goto L1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R5 is the entry index, R6 holds the fixed address of a pointer to the entry
                // array, and R7 is the zero written into entries. They live in R4–R7, which the
                // entry push saves and the epilogue restores, so the code expects them to survive
                // the calls below.
                ctx.R5 = 0 /*0x0*/;
                ctx.R6 = 33797216u;
                ctx.R7 = 0 /*0x0*/;
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // adds r0,r5,#0 copies the index into R0, setting flags, as the argument to
                    // sub_801AED0.
                    u61 = ctx.R5;
                    u62 = 0;
                    u63 = u61 + u62;
                    ctx.N = (int)u63 < 0;
                    ctx.Z = u63 == 0;
                    ctx.C = u63 < u61;
                    ctx.V = (int)((u61 ^ u63) & (u62 ^ u63)) < 0;
                    ctx.R0 = u63;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    ctx.R14 = 134314457u /*0x80179D9*/; // Set return address (r14) just after current instruction
                    Funcs.sub_801AED0(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314456u)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
                    u64 = ctx.R0;
                    ctx.Z = u64 == 0;
                    // A zero result leaves this entry alone. A nonzero result moves the entry and
                    // clears two of its bytes.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1); // Jump
                        // Entry address is the array base plus index times 4; for example, index 3
                        // gives base+12.
                        ctx.R4 = ctx.R5 << 2;
                        ctx.R0 = Loads.Word(ctx.R6, 4034523257u);
                        u65 = ctx.R0;
                        u66 = ctx.R4;
                        u67 = u65 + u66;
                        ctx.N = (int)u67 < 0;
                        ctx.Z = u67 == 0;
                        ctx.C = u67 < u65;
                        ctx.V = (int)((u65 ^ u67) & (u66 ^ u67)) < 0;
                        ctx.R0 = u67 /*r0*/;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                        ctx.R14 = 134314471u /*0x80179E7*/; // Set return address (r14) just after current instruction
                        Funcs.MoveToStorage(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314470u)) { return; }
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 2, 2, 1, 1);
                        // The base is reloaded from R6 because the call overwrote R0. Bytes 2 and
                        // 0 of the same entry are then set to zero.
                        ctx.R0 = Loads.Word(ctx.R6, 1887924359u);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Memory.Write8(ctx.R0 + 2, (byte)ctx.R7);
                        ctx.R0 = Loads.Word(ctx.R6, 1879535623u);
                        ctx.R0 = ctx.R0 + ctx.R4;
                        Memory.Write8(ctx.R0, (byte)ctx.R7);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                    // The loop exits only when the index is greater than 19 (signed). At 19, Z is
                    // set and the loop runs once more; at 20 it breaks. Indices 0 through 19 are
                    // visited, 20 entries in all.
                    ctx.R5 = ctx.R5 + 1 /*0x1*/;
                    u68 = ctx.R5;
                    u69 = 19 /*0x13*/;
                    u70 = u68 - u69;
                    ctx.N = (int)u70 < 0;
                    ctx.Z = u70 == 0;
                    ctx.C = u68 >= u69;
                    ctx.V = (int)((u68 ^ u69) & (u68 ^ u70)) < 0;
                    if (!ctx.Z && (ctx.N == ctx.V)) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314493u /*0x80179FD*/; // Set return address (r14) just after current instruction
                // After the sweep, FillInventoryGaps runs, then sub_801AE84, then
                // UpdateKangaskhanStorageState with state 19.
                Funcs.FillInventoryGaps(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314492u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0); // 1 + 1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314497u /*0x8017A01*/; // Set return address (r14) just after current instruction
                Funcs.sub_801AE84(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314496u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                u71 = 19 /*0x13*/;
                ctx.N = (int)u71 < 0;
                ctx.Z = u71 == 0;
                ctx.R0 = u71;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314503u /*0x8017A07*/; // Set return address (r14) just after current instruction
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314502u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); // 1
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                goto L1;
            // Selectors 1 and 5 pass state 14 and then fall into the epilogue.
            L0:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0); // 2 + 1n
                u72 = 14 /*0xE*/;
                ctx.N = (int)u72 < 0;
                ctx.Z = u72 == 0;
                ctx.R0 = u72;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); // 1
                ctx.R14 = 134314515u /*0x8017A13*/; // Set return address (r14) just after current instruction
                Funcs.UpdateKangaskhanStorageState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134314514u)) { return; }
            }
        // Epilogue shared by all paths. It releases the 4-byte buffer, reloads R4–R7 in push
        // order, then pops the saved return address.
        L1:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1); // 2 + 1s + 1n + 1i
            ctx.R13 = ctx.R13 + 4 /*0x4*/;
            uint u73 = ctx.R13;
            uint u74 = u73;
            ctx.R4 = Memory.Read32(u74, 1191200512u);
            ctx.R5 = Memory.Read32(u74 + 4, 1191200512u);
            ctx.R6 = Memory.Read32(u74 + 8, 1191200512u);
            ctx.R7 = Memory.Read32(u74 + 12, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(u74, 4);
            ctx.R13 = u73 + 16;
            uint u75 = ctx.R13;
            uint u76 = u75;
            ctx.R0 = Memory.Read32(u76, 0u);
            ctx.R13 = u75 + 4;
            uint u77 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(u77, (u77 & 1) != 0);
            if ((u77 & 0xFFFFFFFEu) != ClearPhysicalAddressBits) {
                // Same wrap-around range test over this body, starting at 0x80179AA with length
                // 0x70. An address inside it throws, and any other address goes to IndirectJump.
                if (((u77 & 0xFFFFFFFEu) - 0x80179AA) < 0x70) { // 112 function instructions
                    throw Recomp.JumpError("sub_80179A8", 134314520u, u77);
                }
                Recomp.IndirectJump(ctx, u77);
            }
        }
    }
}
