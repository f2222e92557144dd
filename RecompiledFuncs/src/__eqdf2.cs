/*
 * Four routines that each take two 64-bit arguments in R0:R1 and R2:R3, spill them into a 56-byte
 * stack frame, and pass each one through __unpack_d. The first result lands at SP and the second
 * at SP+20. Each routine then reads the first word of both unpacked records. If either word is 0
 * or 1 (unsigned), it skips further work and returns a fixed R0: 1 for __eqdf2 and __nedf2, -1 for
 * __gtdf2 and __gedf2. Otherwise it returns whatever __fpcmp_parts_d(SP, SP+20) leaves in R0.
 * Guest cycles are charged per fetch, events are checked once at entry, and each call is followed
 * by an unwind check.
 */
using AGBModern;
using LibRecomp;


namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Returns 1 in R0 when either unpacked operand's first word is at most 1, otherwise
            /// the result of __fpcmp_parts_d on the two unpacked records; R4 and SP are restored
            /// before returning.
            /// </summary>
            public static void __eqdf2(RecompContext ctx) {
                // Captured before anything else because R14 is overwritten as the link register
                // for each nested call below; bit 0 is cleared so a Thumb return address compares
                // equal to the popped PC at the end.
                uint ret = ctx.R14 & ~1u;
                // Fetch 32b 1S+2I
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
                // This is the only point in the routine where pending scheduler events are
                // serviced; later cycle charges only accumulate until the next check in some other
                // routine.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // push {r4,lr}
                    uint _old_sp = ctx.R13;
                    // Frame layout after both subtractions: SP+0..19 first unpacked record,
                    // SP+20..39 second, SP+40..47 first argument, SP+48..55 second argument, then
                    // the saved R4 and LR above that.
                    uint _push_addr = _old_sp - 8;
                    Memory.Write32(_push_addr + 0, ctx.R4);
                    Memory.Write32(_push_addr + 4, ctx.R14);
                    // The two pushed words are charged as one multi-word transfer, so the amount
                    // CPUTiming.SequentialSaving reports for two words at this address is taken
                    // back from the cycle count.
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 2);
                    ctx.R13 = _old_sp - 8;
                }
                // 56 bytes are reserved: 40 for the two unpacked records and 16 for the four
                // argument registers stored just below.
                ctx.R13 -= 56;
                // R0:R1 is stored at SP+40 and R2:R3 at SP+48 so each 64-bit argument becomes
                // addressable through a pointer for __unpack_d.
                Memory.Write32(ctx.R13 + 40, ctx.R0);
                Memory.Write32(ctx.R13 + 44, ctx.R1);
                Memory.Write32(ctx.R13 + 48, ctx.R2);
                Memory.Write32(ctx.R13 + 52, ctx.R3);
                // __unpack_d receives the source pointer in R0 and the destination pointer in R1;
                // here the first argument is unpacked into the record at SP.
                ctx.R0 = ctx.R13 + 40;
                ctx.R1 = ctx.R13;
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value has bit 0 set to mark a Thumb return; the matching resume address
                // passed to TryResumeAt below is the same value with that bit cleared.
                ctx.R14 = 0x80B233DU;
                Funcs.__unpack_d(ctx);
                // If the callee left an unwind in progress, execution tries to continue at the
                // instruction after the call; when that cannot be done, the routine returns at
                // once without popping its frame or restoring R4.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B233CU)) return;
                // Fetch 32b 2S+1I
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // The second argument at SP+48 is unpacked into SP+20; R4 keeps that destination
                // pointer because it is needed again as the second operand of __fpcmp_parts_d.
                ctx.R0 = ctx.R13 + 48;
                ctx.R4 = ctx.R13 + 20;
                // add r1,r4,#0
                {
                    // With b fixed at 0, C (result < a) and V both come out false; N and Z simply
                    // reflect R4. None of these flags are read before the next flag-setting
                    // compare.
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B2347U;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2346U)) return;
                // Fetch 16b 1S+1I+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                // R1 acts as a 0/1 marker that becomes 1 when the first word of the record is 0 or
                // 1.
                ctx.R1 = 0;
                // Reads the first word of the first unpacked record at SP.
                ctx.R0 = Loads.Word(ctx.R13, 0xD800D800u);
                // cmp r0,#1
                {
                    // Only Z and C are needed for the HI test that follows. HI holds when R0 > 1
                    // unsigned: R0=0 gives C false, R0=1 gives Z true, so both set R1=1; R0=2 or
                    // 0xFFFFFFFF leaves R1 at 0.
                    uint a = ctx.R0;
                    uint b = 1;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                }
                // Branch if HI
                if (ctx.C && !ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1N
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = 1;
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1,#0
                {
                    // R1 is 1 when the first record's word was 0 or 1; NE then takes the
                    // fixed-result path directly without looking at the second record.
                    uint a = ctx.R1;
                    uint b = 0;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                // Branch if NE
                if (!ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1I+1N
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    // Reached only when the first record's word was above 1; the same test is
                    // applied to the first word of the second record at SP+20.
                    ctx.R1 = 0;
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 0xD800D800u);
                    // cmp r0,#1
                    {
                        uint a = ctx.R0;
                        uint b = 1;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                    }
                    // Branch if HI
                    if (ctx.C && !ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Fetch 16b 1S+1N
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The second record's word is 0 or 1, so the EQ branch below is not taken
                        // and control falls through to the fixed result.
                        ctx.R1 = 1;
                    }
                    // Fetch 16b 2S
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r1,#0
                    {
                        uint a = ctx.R1;
                        uint b = 0;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                    }
                    // Branch if EQ
                    if (ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Both first words exceeded 1, so the full comparison at L0 is performed.
                        goto L0;
                    }
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,#1
                {
                    // Fixed result 1; only N and Z are updated, and nothing after L1 changes R0,
                    // so this is the return value.
                    uint result = 1;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Branch
                goto L1;
                // Both unpacked records passed the first-word test; both are handed to
                // __fpcmp_parts_d.
                L0:;
                // Fetch 32b 1S+2N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // __fpcmp_parts_d receives pointers to the first record (SP) in R0 and to the
                // second (R4 = SP+20) in R1.
                ctx.R0 = ctx.R13;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B236FU;
                // Nothing after L1 writes R0, so the value left in R0 by __fpcmp_parts_d becomes
                // this routine's result.
                Funcs.__fpcmp_parts_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B236EU)) return;
                // Join point for both paths; R0 already holds the result, and only the frame
                // teardown and return remain.
                L1:;
                // Fetch 16b 2S+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Releases the 56-byte area so SP points at the saved R4 and LR again.
                ctx.R13 += 56;
                {
                    // pop {r4,pc}
                    uint _pop_addr = ctx.R13;
                    // R4 is restored because the routine used it to hold SP+20 across the calls.
                    ctx.R4 = Memory.Read32(_pop_addr + 0, 0xB510B510u);
                    // The saved LR is popped directly into the program counter, as with a pop of
                    // PC.
                    uint new_ret = Memory.Read32(_pop_addr + 4, 0xB510B510u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr, 2);
                    // SP is back to its value on entry, 8 + 56 bytes higher than inside the body.
                    ctx.R13 = _pop_addr + 8;
                    // bx = 3S+3N
                    Scheduler.Cycles += CPUTiming.JumpCycles(new_ret, true);
                    // Only a PC that differs from the entry return address needs extra handling;
                    // when it matches, returning from this C# method is the guest return.
                    if ((new_ret & ~1u) != ret) {
                        // Allow potential indirect calls to loop back to this function, unless we know it is never called indirectly.
                        // Otherwise, throw an exception if the jump location isn't a known label.
                        if ((new_ret & ~1u) >= 0x80B232AU && (new_ret & ~1u) < 0x80B2372U)
                            throw Recomp.JumpError("__eqdf2", 0x80B2370u, new_ret);
                        // Any other target outside this routine's own address range is dispatched
                        // through the indirect jump handler.
                        Recomp.IndirectJump(ctx, new_ret);
                    }
                }
            }
            /// <summary>
            /// Same steps as __eqdf2 with its own guest addresses. The result is 1 when either
            /// unpacked operand's first word is at most 1, otherwise whatever __fpcmp_parts_d
            /// returns.
            /// </summary>
            public static void __nedf2(RecompContext ctx) {
                // Taken before R14 is reused for the nested calls; compared with the popped PC on
                // exit.
                uint ret = ctx.R14 & ~1u;
                // Fetch 32b 1S+2I
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // push {r4,lr}
                    uint _old_sp = ctx.R13;
                    uint _push_addr = _old_sp - 8;
                    Memory.Write32(_push_addr + 0, ctx.R4);
                    Memory.Write32(_push_addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 2);
                    ctx.R13 = _old_sp - 8;
                }
                // Same 56-byte frame as __eqdf2: records at SP and SP+20, arguments at SP+40 and
                // SP+48.
                ctx.R13 -= 56;
                Memory.Write32(ctx.R13 + 40, ctx.R0);
                Memory.Write32(ctx.R13 + 44, ctx.R1);
                Memory.Write32(ctx.R13 + 48, ctx.R2);
                Memory.Write32(ctx.R13 + 52, ctx.R3);
                ctx.R0 = ctx.R13 + 40;
                ctx.R1 = ctx.R13;
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return link for the first unpack, with the Thumb bit set; 0x80B2388 is the
                // matching resume point.
                ctx.R14 = 0x80B2389U;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2388U)) return;
                // Fetch 32b 2S+1I
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 48;
                ctx.R4 = ctx.R13 + 20;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B2393U;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2392U)) return;
                // Fetch 16b 1S+1I+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // First word of the record at SP; a value of 0 or 1 sets the R1 marker below.
                ctx.R0 = Loads.Word(ctx.R13, 0xD800D800u);
                // cmp r0,#1
                {
                    uint a = ctx.R0;
                    uint b = 1;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                }
                // Branch if HI
                if (ctx.C && !ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1N
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // For example, a first word of 0 or 1 reaches here and makes R1 = 1, which
                    // sends control straight to the fixed result.
                    ctx.R1 = 1;
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1,#0
                {
                    uint a = ctx.R1;
                    uint b = 0;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                }
                // Branch if NE
                if (!ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1I+1N
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    // First word of the second record; examined only because the first record's
                    // word was above 1.
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 0xD800D800u);
                    // cmp r0,#1
                    {
                        uint a = ctx.R0;
                        uint b = 1;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                    }
                    // Branch if HI
                    if (ctx.C && !ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Fetch 16b 1S+1N
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                    }
                    // Fetch 16b 2S
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r1,#0
                    {
                        uint a = ctx.R1;
                        uint b = 0;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                        ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                    }
                    // Branch if EQ
                    if (ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Both words were above 1, so the result comes from __fpcmp_parts_d.
                        goto L0;
                    }
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0,#1
                {
                    // Same fixed return of 1 used by __eqdf2 when either word is 0 or 1.
                    uint result = 1;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.R0 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Branch
                goto L1;
                L0:;
                // Fetch 32b 1S+2N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // First operand pointer is SP; R4 still holds SP+20 from before the second unpack.
                ctx.R0 = ctx.R13;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B23BBU;
                // Result returned in R0 unchanged; the unwind check uses resume address 0x80B23BA.
                Funcs.__fpcmp_parts_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B23BAU)) return;
                // Both the fixed-result path and the comparison path meet here with R0 set.
                L1:;
                // Fetch 16b 2S+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R13 += 56;
                {
                    // pop {r4,pc}
                    uint _pop_addr = ctx.R13;
                    ctx.R4 = Memory.Read32(_pop_addr + 0, 0xB510B510u);
                    uint new_ret = Memory.Read32(_pop_addr + 4, 0xB510B510u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr, 2);
                    ctx.R13 = _pop_addr + 8;
                    // bx = 3S+3N
                    Scheduler.Cycles += CPUTiming.JumpCycles(new_ret, true);
                    // An equal target means a normal return to the caller recorded at entry.
                    if ((new_ret & ~1u) != ret) {
                        // Allow potential indirect calls to loop back to this function, unless we know it is never called indirectly.
                        // Otherwise, throw an exception if the jump location isn't a known label.
                        if ((new_ret & ~1u) >= 0x80B2376u && (new_ret & ~1u) < 0x80B23BEU)
                            throw Recomp.JumpError("__nedf2", 0x80B23BCu, new_ret);
                        // A target that is neither the recorded return nor inside this routine is
                        // handed to the indirect jump handler.
                        Recomp.IndirectJump(ctx, new_ret);
                    }
                }
            }
            /// <summary>
            /// Same structure as __eqdf2, but when either unpacked operand's first word is 0 or 1
            /// the fixed result is -1 instead of 1.
            /// </summary>
            public static void __gtdf2(RecompContext ctx) {
                uint ret = ctx.R14 & ~1u;
                // Fetch 32b 1S+2I
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // push {r4,lr}
                    uint _old_sp = ctx.R13;
                    uint _push_addr = _old_sp - 8;
                    Memory.Write32(_push_addr + 0, ctx.R4);
                    Memory.Write32(_push_addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 2);
                    ctx.R13 = _old_sp - 8;
                }
                // Same frame layout: records at SP and SP+20, first argument at SP+40, second at
                // SP+48.
                ctx.R13 -= 56;
                Memory.Write32(ctx.R13 + 40, ctx.R0);
                Memory.Write32(ctx.R13 + 44, ctx.R1);
                Memory.Write32(ctx.R13 + 48, ctx.R2);
                Memory.Write32(ctx.R13 + 52, ctx.R3);
                ctx.R0 = ctx.R13 + 40;
                ctx.R1 = ctx.R13;
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B23D5U;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B23D4U)) return;
                // Fetch 32b 2S+1I
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 48;
                ctx.R4 = ctx.R13 + 20;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B23DFU;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B23DEU)) return;
                // Fetch 16b 1S+1I+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // First word of the first unpacked record; as in the other routines, the test
                // below treats it as unsigned.
                ctx.R0 = Loads.Word(ctx.R13, 0xD800D800u);
                // cmp r0,#1
                {
                    uint a = ctx.R0;
                    uint b = 1;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                }
                // Branch if HI
                if (ctx.C && !ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1N
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // First word was 0 or 1; R1 = 1 makes the NE branch below skip straight to the
                    // -1 result.
                    ctx.R1 = 1;
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1,#0
                {
                    // Only Z is computed here; the NE and EQ branches that read it need nothing
                    // else.
                    uint a = ctx.R1;
                    uint b = 0;
                    uint result = a - b;
                    ctx.Z = result == 0;
                }
                // Branch if NE
                if (!ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1I+1N
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 0xD800D800u);
                    // cmp r0,#1
                    {
                        uint a = ctx.R0;
                        uint b = 1;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                    }
                    // Branch if HI
                    if (ctx.C && !ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Fetch 16b 1S+1N
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R1 = 1;
                    }
                    // Fetch 16b 2S
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r1,#0
                    {
                        uint a = ctx.R1;
                        uint b = 0;
                        uint result = a - b;
                        ctx.Z = result == 0;
                    }
                    // Branch if EQ
                    if (ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Both first words exceeded 1, so control goes to the full comparison at
                        // L0.
                        goto L0;
                    }
                }
                // Fetch 16b 3S
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0,#1
                ctx.R0 = 1;
                // neg r0,r0
                {
                    // Builds -1 as 0 - 1 = 0xFFFFFFFF: N is set, Z clear, C = (0 >= 1) false, and
                    // V = ((0^1) & (0^0xFFFFFFFF)) >> 31 = 1 >> 31 = 0, so false.
                    uint b = ctx.R0;
                    uint a = 0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                    ctx.R0 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Branch
                goto L1;
                L0:;
                // Fetch 32b 1S+2N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // __fpcmp_parts_d receives SP in R0 and SP+20 in R1, the two unpacked records.
                ctx.R0 = ctx.R13;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B2409U;
                // R0 after this call is the routine's result because nothing from L1 onward
                // assigns R0.
                Funcs.__fpcmp_parts_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2408U)) return;
                // Both paths join here with R0 holding either -1 or the comparison result.
                L1:;
                // Fetch 16b 2S+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R13 += 56;
                {
                    // pop {r4,pc}
                    uint _pop_addr = ctx.R13;
                    // Restores the R4 pushed at entry; the second argument is only a default
                    // passed to Memory.Read32.
                    ctx.R4 = Memory.Read32(_pop_addr + 0, 0xB08EB08Eu);
                    uint new_ret = Memory.Read32(_pop_addr + 4, 0xB08EB08Eu);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr, 2);
                    ctx.R13 = _pop_addr + 8;
                    // bx = 3S+3N
                    Scheduler.Cycles += CPUTiming.JumpCycles(new_ret, true);
                    // Matching the address recorded at entry ends the routine with a plain C#
                    // return.
                    if ((new_ret & ~1u) != ret) {
                        // Allow potential indirect calls to loop back to this function, unless we know it is never called indirectly.
                        // Otherwise, throw an exception if the jump location isn't a known label.
                        if ((new_ret & ~1u) >= 0x80B23C2u && (new_ret & ~1u) < 0x80B240CU)
                            throw Recomp.JumpError("__gtdf2", 0x80B240Au, new_ret);
                        Recomp.IndirectJump(ctx, new_ret);
                    }
                }
            }
            /// <summary>
            /// Same steps as __gtdf2 with its own addresses: -1 when either unpacked operand's
            /// first word is at most 1, otherwise the result of __fpcmp_parts_d.
            /// </summary>
            public static void __gedf2(RecompContext ctx) {
                uint ret = ctx.R14 & ~1u;
                // Fetch 32b 1S+2I
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // push {r4,lr}
                    uint _old_sp = ctx.R13;
                    uint _push_addr = _old_sp - 8;
                    Memory.Write32(_push_addr + 0, ctx.R4);
                    Memory.Write32(_push_addr + 4, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_push_addr, 2);
                    ctx.R13 = _old_sp - 8;
                }
                // 56-byte frame again: 40 bytes for the two records and 16 for the spilled R0..R3.
                ctx.R13 -= 56;
                Memory.Write32(ctx.R13 + 40, ctx.R0);
                Memory.Write32(ctx.R13 + 44, ctx.R1);
                Memory.Write32(ctx.R13 + 48, ctx.R2);
                Memory.Write32(ctx.R13 + 52, ctx.R3);
                ctx.R0 = ctx.R13 + 40;
                ctx.R1 = ctx.R13;
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B2421U;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2420U)) return;
                // Fetch 32b 2S+1I
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R0 = ctx.R13 + 48;
                // R4 keeps SP+20, the second record's address, so it can be reused as the second
                // operand of __fpcmp_parts_d after the unpack call.
                ctx.R4 = ctx.R13 + 20;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B242BU;
                Funcs.__unpack_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B242AU)) return;
                // Fetch 16b 1S+1I+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = 0;
                // First word of the record unpacked from R0:R1.
                ctx.R0 = Loads.Word(ctx.R13, 0xD800D800u);
                // cmp r0,#1
                {
                    uint a = ctx.R0;
                    uint b = 1;
                    uint result = a - b;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                }
                // Branch if HI
                if (ctx.C && !ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1N
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // A first word of 0 or 1 ends up here and forces the -1 result.
                    ctx.R1 = 1;
                }
                // Fetch 16b 2S
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r1,#0
                {
                    uint a = ctx.R1;
                    uint b = 0;
                    uint result = a - b;
                    ctx.Z = result == 0;
                }
                // Branch if NE
                if (!ctx.Z) {
                    // Fetch 16b 1S
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Fetch 16b 1S+1I+1N
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    ctx.R1 = 0;
                    // Second record's first word, read only when the first one was above 1.
                    ctx.R0 = Loads.Word(ctx.R13 + 20, 0xD800D800u);
                    // cmp r0,#1
                    {
                        uint a = ctx.R0;
                        uint b = 1;
                        uint result = a - b;
                        ctx.Z = result == 0;
                        ctx.C = a >= b;
                    }
                    // Branch if HI
                    if (ctx.C && !ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Fetch 16b 1S+1N
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        // The second word being 0 or 1 also leads to -1, through the fall-through
                        // after the EQ test.
                        ctx.R1 = 1;
                    }
                    // Fetch 16b 2S
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r1,#0
                    {
                        uint a = ctx.R1;
                        uint b = 0;
                        uint result = a - b;
                        ctx.Z = result == 0;
                    }
                    // Branch if EQ
                    if (ctx.Z) {
                        // Fetch 16b 1S
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // Neither word is 0 or 1, so the routine defers to __fpcmp_parts_d.
                        goto L0;
                    }
                }
                // Fetch 16b 3S
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r0,#1
                ctx.R0 = 1;
                // neg r0,r0
                {
                    // 0 - 1 wraps to 0xFFFFFFFF, which is -1 as a signed value, and it stays in R0
                    // through L1 to the return.
                    uint b = ctx.R0;
                    uint a = 0;
                    uint result = a - b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = a >= b;
                    ctx.V = ((a ^ b) & (a ^ result)) >> 31 != 0;
                    ctx.R0 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Branch
                goto L1;
                // Comparison path: R0 and R1 are set up as pointers to the two unpacked records.
                L0:;
                // Fetch 32b 1S+2N
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R13;
                // add r1,r4,#0
                {
                    uint a = ctx.R4;
                    uint b = 0;
                    uint result = a + b;
                    ctx.N = ((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < a;
                    ctx.V = ((a ^ result) & (b ^ result)) >> 31 != 0;
                    ctx.R1 = result;
                }
                // Fetch 16b 1S
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80B2455U;
                // Return link 0x80B2455 carries the Thumb bit; the unwind check below resumes at
                // 0x80B2454.
                Funcs.__fpcmp_parts_d(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80B2454U)) return;
                L1:;
                // Fetch 16b 2S+1N
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // Frees the 56-byte area before popping the saved R4 and return address.
                ctx.R13 += 56;
                {
                    // pop {r4,pc}
                    uint _pop_addr = ctx.R13;
                    // Saved R4 and the return target are read as two consecutive words starting at
                    // SP.
                    ctx.R4 = Memory.Read32(_pop_addr + 0, 0xB08EB08Eu);
                    uint new_ret = Memory.Read32(_pop_addr + 4, 0xB08EB08Eu);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(_pop_addr, 2);
                    ctx.R13 = _pop_addr + 8;
                    // bx = 3S+3N
                    Scheduler.Cycles += CPUTiming.JumpCycles(new_ret, true);
                    // Only a target that differs from the entry return address is checked further;
                    // the throw covers targets inside this routine's own address range.
                    if ((new_ret & ~1u) != ret) {
                        // Allow potential indirect calls to loop back to this function, unless we know it is never called indirectly.
                        // Otherwise, throw an exception if the jump location isn't a known label.
                        if ((new_ret & ~1u) >= 0x80B240Eu && (new_ret & ~1u) < 0x80B2458u)
                            throw Recomp.JumpError("__gedf2", 0x80B2456u, new_ret);
                        // Otherwise the popped target is handed to the indirect jump handler after
                        // the cycle charge for the jump.
                        Recomp.IndirectJump(ctx, new_ret);
                    }
                }
            }
        }
    }
}
