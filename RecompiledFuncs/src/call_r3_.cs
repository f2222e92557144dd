/*
 * Reproduces a set of small Thumb routines on a shared RecompContext. Each method changes ctx
 * registers, the N/Z/C/V flags and Memory as its annotated instructions would, adds each block's
 * cost to Scheduler.Cycles, and calls Recomp.HandleEvents once Cycles reaches NextEvent. Calls
 * between routines mirror bl and b: a bl writes the link value into R14 before invoking the
 * callee, then checks Recomp.IsUnwinding to decide whether to continue. Methods with a return
 * check compare their exit target with the R14 captured on entry; a match returns normally, and
 * any other target goes to Recomp.IndirectJump. The routines clear 64 bytes, unlink and walk nodes
 * chained through words at 0x2c, 0x30 and 0x34, copy a 36-word table, and read or follow a byte
 * pointer kept at r1+0x40, screening loaded values by source address through chk_adr_r2.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Transfers control to the value in r3 and leaves r14 as the caller set it. If r3 with bit
        /// 0 cleared equals the entry return address, no jump is made and the C# return serves as
        /// the guest return.
        /// </summary>
        public static void call_r3_(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // The block's cost is charged before it runs, so pending events are serviced against
            // the register state from before the block.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*bx r3*/uint target = ctx.R3;
            // Bit 0 of a bx target selects Thumb state, so it goes to JumpCycles and is masked off
            // before every address comparison.
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // Example: R14 = 0x1235 on entry gives returnAddress 0x1234, and an r3 of either
            // 0x1235 or 0x1234 takes the plain-return path.
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The unsigned subtraction tests a window with a single compare: a masked target
                // of 134932122 gives 2 < 4 and throws, while any target below 134932120 wraps to a
                // huge value and falls through.
                if (((target & 0xFFFFFFFEu) - 134932120u) < 4u) { throw Recomp.JumpError("call_r3_", 134932118u, target); }
                // Every remaining target goes to Recomp.IndirectJump with bit 0 still set.
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Zeroes 64 bytes starting at r0 in four 16-byte stores, leaving r0 advanced by 64, r1-r3
        /// zero and flags N clear, Z set. r4 is parked in r12 so the caller keeps it, which
        /// clobbers r12. Example: r0 = 1000 clears bytes 1000 through 1063 and returns with r0 =
        /// 1064.
        /// </summary>
        public static void SoundMainBTM(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*mov r12, r4*/ctx.R12 = ctx.R4;
            /*movs r1, #0*/ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            /*movs r2, #0*/ctx.R2 = 0; ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            /*movs r3, #0*/ctx.R3 = 0; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
            /*movs r4, #0*/ctx.R4 = 0; ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0;
            {uint _addr = ctx.R0;
                /*stmia_writeback r0!, {r1, r2, r3, r4}*/
                Memory.Write32(_addr, ctx.R1);
                Memory.Write32(_addr + 4u, ctx.R2);
                Memory.Write32(_addr + 8u, ctx.R3);
                Memory.Write32(_addr + 12u, ctx.R4);
                // Each four-word burst subtracts its SequentialSaving from the cost already
                // charged up front.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                // Writeback moves the next burst 16 bytes on, so the four repeats cover 64
                // contiguous bytes rather than the same 16.
                ctx.R0 = _addr + 16;
                /*stmia_writeback r0!, {r1, r2, r3, r4}*/
                _addr = ctx.R0;
                Memory.Write32(_addr, ctx.R1);
                Memory.Write32(_addr + 4u, ctx.R2);
                Memory.Write32(_addr + 8u, ctx.R3);
                Memory.Write32(_addr + 12u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R0 = _addr + 16;
                /*stmia_writeback r0!, {r1, r2, r3, r4}*/
                _addr = ctx.R0;
                Memory.Write32(_addr, ctx.R1);
                Memory.Write32(_addr + 4u, ctx.R2);
                Memory.Write32(_addr + 8u, ctx.R3);
                Memory.Write32(_addr + 12u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R0 = _addr + 16;
                /*stmia_writeback r0!, {r1, r2, r3, r4}*/
                _addr = ctx.R0;
                Memory.Write32(_addr, ctx.R1);
                Memory.Write32(_addr + 4u, ctx.R2);
                Memory.Write32(_addr + 8u, ctx.R3);
                Memory.Write32(_addr + 12u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 4);
                ctx.R0 = _addr + 16;
            }
            /*mov r4, r12*/ctx.R4 = ctx.R12;
            /*bx lr*/uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Same return guard as call_r3_, with a 20-byte window starting at 134932126.
                if (((target & 0xFFFFFFFEu) - 134932126u) < 20u) { throw Recomp.JumpError("SoundMainBTM", 134932144u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Detaches the node at r0 from its chain. The word at r0+0x2c names the owning record, and
        /// zero there means the node is not linked. r0+0x30 and r0+0x34 hold the neighbours on
        /// either side, and the owner's word at +0x20 holds the first node. r0's own +0x30 and
        /// +0x34 words are never rewritten, which lets ply_fine keep walking from a node it has
        /// just detached.
        /// </summary>
        public static void RealClearChain(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*ldr r3, [r0, #0x2c]*/ctx.R3 = Loads.Word(ctx.R0 + 44u, 3490435083u);
            /*cmp r3, #0*/{uint _rd = ctx.R3; uint _rs = 0u; uint _res = _rd - _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
            /*beq*/
            if (ctx.Z) {
                // Not linked: only the taken-branch cost is charged before returning.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // r1 takes the +0x34 neighbour and r2 the +0x30 neighbour, and both are read
                // before either link is rewritten.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                /*ldr r1, [r0, #0x34]*/ctx.R1 = Loads.Word(ctx.R0 + 52u, 704653824u);
                /*ldr r2, [r0, #0x30]*/ctx.R2 = Loads.Word(ctx.R0 + 48u, 3489779713u);
                /*cmp r2, #0*/{uint _rd = ctx.R2; uint _rs = 0u; uint _res = _rd - _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
                /*beq*/
                if (ctx.Z) {
                    // No +0x30 neighbour, so the owner's +0x20 word gets the +0x34 neighbour; when
                    // that is zero too, the owner is left with an empty chain.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    /*str r1, [r3, #0x20]*/{uint _addr = ctx.R3 + 32u; uint _val = ctx.R1; Memory.Write32(_addr, _val); }
                } else {
                    // Otherwise the +0x30 neighbour's +0x34 word is set to skip over r0.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    /*str r1, [r2, #0x34]*/{uint _addr = ctx.R2 + 52u; uint _val = ctx.R1; Memory.Write32(_addr, _val); }
                    /*b*/
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                /*cmp r1, #0*/{uint _rd = ctx.R1; uint _rs = 0u; uint _res = _rd - _rs; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
                /*beq*/
                if (ctx.Z) {
                    // No +0x34 neighbour, so there is no back link to repair.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // The +0x34 neighbour's +0x30 word now holds r2, which is zero when r0 had no
                    // +0x30 neighbour.
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    /*str r2, [r1, #0x30]*/{uint _addr = ctx.R1 + 48u; uint _val = ctx.R2; Memory.Write32(_addr, _val); }
                }
                // Clearing +0x2c last marks the node detached; a second call on the same node
                // takes the first Z path and writes nothing.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /*movs r1, #0*/ctx.R1 = 0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                /*str r1, [r0, #0x2c]*/{uint _addr = ctx.R0 + 44u; uint _val = ctx.R1; Memory.Write32(_addr, _val); }
            }
            /*bx lr*/
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Return guard with a 30-byte window starting at 134932150.
                if (((target & 0xFFFFFFFEu) - 134932150u) < 30u) { throw Recomp.JumpError("RealClearChain", 134932178u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Detaches every node of the chain whose first node is the word at r1+0x20, then writes
        /// zero to the byte at r1. Before a node is detached, if its first byte has any bit of 0xC7
        /// set, bit 0x40 is ORed into that byte. The next node comes from the detached node's +0x34
        /// word. The nested bl rewrites R14, so lr is stacked and the return goes through the
        /// popped value in r0, which clobbers r0.
        /// </summary>
        public static void ply_fine(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*push {r4, r5, lr}*/ctx.R13 -= 12; {uint _a = ctx.R13; Memory.Write32(_a, ctx.R4); Memory.Write32(_a + 4u, ctx.R5); Memory.Write32(_a + 8u, ctx.R14); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 3); }
            /*mov r5, r1*/ctx.R5 = ctx.R1;
            /*ldr r4, [r5, #0x20]*/ctx.R4 = Loads.Word(ctx.R5 + 32u, 3490500620u);
            /*cmp r4, #0*/{uint _rd = ctx.R4; uint _rs = 0u; uint _res = _rd - _rs; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
            /*beq*/
            if (ctx.Z) {
                // Empty chain: the loop is skipped and only the byte at r1 is cleared.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                while (true) {
                    // Each pass charges its own cost and may service events, so events can run
                    // between nodes of a long chain.
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    /*ldrb r1, [r4, #0x0]*/ctx.R1 = Memory.Read8(ctx.R4, 1107837448u);
                    /*movs r0, #0xc7*/ctx.R0 = 199; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                    /*tst r0, r1*/{uint _v = ctx.R0 & ctx.R1; ctx.N = (int)_v < 0; ctx.Z = _v == 0;}
                    /*beq*/
                    if (ctx.Z) {
                        // byte & 0xC7 is zero, so the byte is left as it was.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // Example: 0x81 & 0xC7 = 0x81 is non-zero, so 0xC1 is written back; 0x38 &
                        // 0xC7 = 0 would have taken the other path.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                        /*movs r0, #0x40*/ctx.R0 = 64; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                        /*orrs r1, r0*/ctx.R1 = ctx.R1 | ctx.R0; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
                        /*strb r1, [r4, #0x0]*/{uint _addr = ctx.R4; uint _val = ctx.R1; Memory.Write8(_addr, (byte)_val); }
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    /*adds r0, r4, #0*/{uint _rd = ctx.R4; uint _rs = 0u; uint _res = _rd + _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rd; ctx.V = (int)((_rd ^ _res) & (_rs ^ _res)) < 0; ctx.R0 = _res; }
                    // R14 gets this bl's link value, so RealClearChain's entry returnAddress
                    // matches its final bx lr and it returns normally.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    /*bl RealClearChain*//*$UNRESOLVED_BRANCH*/ctx.R14 = 134932211u;
                    Funcs.RealClearChain(ctx);
                    // While unwinding, the walk continues only if TryResumeAt accepts the point
                    // after the call; otherwise this method returns at once and the pushed
                    // registers stay on the guest stack.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134932210u)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    /*ldr r4, [r4, #0x34]*/ctx.R4 = Loads.Word(ctx.R4 + 52u, 3522351602u);
                    /*cmp r4, #0*/{uint _rd = ctx.R4; uint _rs = 0u; uint _res = _rd - _rs; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
                    /*bne*/
                    if (ctx.Z) {
                        // bne is not taken on zero, which ends the walk after the last node.
                        break;
                    }
                    // Taken bne: its branch cost is charged before the next pass.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // Both paths join here, so the byte at r1 is zeroed even when the chain was empty.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            /*movs r0, #0*/ctx.R0 = 0; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*strb r0, [r5, #0x0]*/{uint _addr = ctx.R5; uint _val = ctx.R0; Memory.Write8(_addr, (byte)_val); }
            /*pop {r4, r5}*/{uint _a = ctx.R13; ctx.R4 = Memory.Read32(_a, 1191200512u); ctx.R5 = Memory.Read32(_a + 4u, 1191200512u); Scheduler.Cycles -= CPUTiming.SequentialSaving(_a, 2); ctx.R13 += 8;}
            /*pop {r0}*/{uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 0u); ctx.R13 += 4; }
            /*bx r0*/
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Return guard with a 44-byte window starting at 134932182.
                if (((target & 0xFFFFFFFEu) - 134932182u) < 44u) { throw Recomp.JumpError("ply_fine", 134932224u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Copies 36 words from the table at the word held in the literal at 134932276 to the
        /// buffer at r0. chk_adr_r2 screens each word using its source address in r2, so it may be
        /// stored as zero. r0 ends 144 bytes past its start. The return target is held in r12
        /// because every bl rewrites R14; r1, r2, r3 and r12 are clobbered.
        /// </summary>
        public static void MPlayJumpTableCopy(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*mov r12, lr*/ctx.R12 = ctx.R14;
            /*movs r1, #0x24*/ctx.R1 = 36; ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            /*ldr r2, [pc, #0x1c]*/ctx.R2 = Loads.Word(134932276u, 4026593280u);
            while (true) {
                // Per-pass cost, with an event check, so a scheduled event can run in the middle
                // of the copy.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                /*ldr r3, [r2, #0x0]*/ctx.R3 = Loads.Word(ctx.R2, 4161271815u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /*bl chk_adr_r2*//*$UNRESOLVED_BRANCH*/ctx.R14 = 134932241u;
                // chk_adr_r2 pushes and pops r0, so the destination pointer survives the call;
                // only r3 and the flags come back changed.
                Funcs.chk_adr_r2(ctx);
                // During unwinding the copy continues only if TryResumeAt accepts the point after
                // the call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134932240u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                /*stmia_writeback r0!, {r3}*/ {uint _addr = ctx.R0; Memory.Write32(_addr, ctx.R3); ctx.R0 = _addr + 4; }
                /*adds r2, #0x4*/{uint _rd = ctx.R2; uint _rs = 4u; uint _res = _rd + _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rd; ctx.V = (int)((_rd ^ _res) & (_rs ^ _res)) < 0; ctx.R2 = _res; }
                /*subs r1, #0x1*/{uint _rd = ctx.R1; uint _rs = 1u; uint _res = _rd - _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0; ctx.R1 = _res; }
                /*bgt*/
                if (ctx.Z || ctx.N != ctx.V) {
                    // bgt repeats while r1 stays positive; the break test Z or N != V is its
                    // negation. Trace: the 36th subs takes r1 from 1 to 0, Z sets, and the copy
                    // stops after exactly 36 words.
                    break;
                }
                // Taken bgt: branch cost for the next pass.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            /*bx r12*/
            uint target = ctx.R12;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // The return uses r12, the lr saved on entry; the guard window is 20 bytes from
                // 134932230.
                if (((target & 0xFFFFFFFEu) - 134932230u) < 20u) { throw Recomp.JumpError("MPlayJumpTableCopy", 134932248u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Loads the byte at r2 into r3 and screens it by r2's value. When r2 &gt;&gt; 25 is
        /// non-zero the byte is kept; otherwise r2 is compared with 136771980 and tested with
        /// &gt;&gt; 14, and r3 is cleared unless both checks take the keepByte route. r0 is pushed
        /// and popped, so r3, the flags and the word below r13 are the only lasting changes.
        /// Example: r2 = 0x08000000 shifts to 4 and keeps the byte; r2 = 0x01000000 shifts to 0, is
        /// below the constant, and ends with r3 = 0.
        /// </summary>
        public static void ldrb_r3_r2(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*ldrb r3, [r2, #0x0]*/ctx.R3 = Memory.Read8(ctx.R2, 240127568u);
            /*push {r0}*/ctx.R13 -= 4; {uint _addr = ctx.R13; Memory.Write32(_addr, ctx.R0); }
            /*mov r0, r2*/ctx.R0 = ctx.R2;
            /*lsrs r0, #25*/{ uint _rd = ctx.R2 >> 25; ctx.N = (int)_rd < 0; ctx.Z = _rd == 0; ctx.C = ((ctx.R2 >> (25 - 1)) & 1u) != 0; ctx.R0 = _rd;}
            /*bne*/
            if (!ctx.Z) {
                // Non-zero bits above bit 24: the loaded byte stays in r3.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // All bits above bit 24 are clear: r2 is compared unsigned with a pc-relative
                // constant.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                /*ldr r0, [pc, #0x64]*/ctx.R0 = 136771980u;
                /*cmp r2, r0*/{uint _rd = ctx.R2; uint _rs = ctx.R0; uint _res = _rd - _rs; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
                // keepByte marks the one path whose beq jumps past the clearing movs; every other
                // path falls into it.
                bool keepByte = false;
                /*blo*/
                if (!ctx.C) {
                    // blo taken, so r2 is below the constant and r3 will be cleared.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /*lsrs r0, r2, #14*/{ uint _rd = ctx.R2 >> 14; ctx.N = (int)_rd < 0; ctx.Z = _rd == 0; ctx.C = ((ctx.R2 >> (14 - 1)) & 1u) != 0; ctx.R0 = _rd;}
                    /*beq*/
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // r2 >> 14 is zero, so the clearing movs is skipped.
                        keepByte = true;
                    }
                }
                if (!keepByte) {
                    // Clears r3, leaving Z set and N clear.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /*movs r3, #0*/ctx.R3 = 0; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
                }
            }
            // The pop restores r0, undoing the shift results written into it.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            /*pop {r0}*/{uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 4186765708u); ctx.R13 += 4; }
            /*bx lr*/
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // A 26-byte window from 134932254; it ends at the same point as chk_adr_r2's
                // 24-byte window, which starts 2 bytes later.
                if (((target & 0xFFFFFFFEu) - 134932254u) < 26u) { throw Recomp.JumpError("ldrb_r3_r2", 134932274u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Applies the same screen as ldrb_r3_r2 to a value already in r3, using r2 as the address:
        /// r3 is kept or zeroed, r0 is preserved through the stack, and the flags are overwritten.
        /// ld_r3_tp_adr_i and _080AE73A branch here without a link, so its bx lr returns to their
        /// caller.
        /// </summary>
        public static void chk_adr_r2(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*push {r0}*/ctx.R13 -= 4; {uint _addr = ctx.R13; Memory.Write32(_addr, ctx.R0); }
            /*mov r0, r2*/ctx.R0 = ctx.R2;
            /*lsrs r0, #25*/{ uint _rd = ctx.R2 >> 25; ctx.N = (int)_rd < 0; ctx.Z = _rd == 0; ctx.C = ((ctx.R2 >> (25 - 1)) & 1u) != 0; ctx.R0 = _rd;}
            /*bne*/
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                /*ldr r0, [pc, #0x64]*/ctx.R0 = 136771980u;
                /*cmp r2, r0*/{uint _rd = ctx.R2; uint _rs = ctx.R0; uint _res = _rd - _rs; ctx.C = _rd >= _rs; ctx.V = (int)((_rd ^ _rs) & (_rd ^ _res)) < 0;}
                // keepByte is set only when the compare finds r2 not below the constant and r2 >>
                // 14 is zero.
                bool keepByte = false;
                /*blo*/
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    /*lsrs r0, r2, #14*/{ uint _rd = ctx.R2 >> 14; ctx.N = (int)_rd < 0; ctx.Z = _rd == 0; ctx.C = ((ctx.R2 >> (14 - 1)) & 1u) != 0; ctx.R0 = _rd;}
                    /*beq*/
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        keepByte = true;
                    }
                }
                if (!keepByte) {
                    // Clearing path: r3 becomes 0 and Z ends up set.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    /*movs r3, #0*/ctx.R3 = 0; ctx.N = (int)ctx.R3 < 0; ctx.Z = ctx.R3 == 0;
                }
            }
            // Restoring r0 here is what lets MPlayJumpTableCopy keep its destination pointer
            // across calls.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            /*pop {r0}*/{uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 4186765708u); ctx.R13 += 4; }
            /*bx lr*/
            uint target = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // A 24-byte window from 134932256; the JumpError values match ldrb_r3_r2's.
                if (((target & 0xFFFFFFFEu) - 134932256u) < 24u) { throw Recomp.JumpError("chk_adr_r2", 134932274u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Reads the next byte from a pointer kept at r1+0x40. The pointer is loaded into r2 and
        /// stored back plus one, then the byte at the old pointer goes to r3 and chk_adr_r2 screens
        /// it against r2. Example: a stored 5000 becomes 5001, and the byte at 5000 is read. There
        /// is no return check here; chk_adr_r2's return check uses the caller's R14.
        /// </summary>
        public static void ld_r3_tp_adr_i(RecompContext ctx) {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*ldr r2, [r1, #0x40]*/ctx.R2 = Loads.Word(ctx.R1 + 64u, 1678468107u);
            /*adds r3, r2, #0x1*/{uint _rd = ctx.R2; uint _rs = 1u; uint _res = _rd + _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rd; ctx.V = (int)((_rd ^ _res) & (_rs ^ _res)) < 0; ctx.R3 = _res; }
            /*str r3, [r1, #0x40]*/{uint _addr = ctx.R1 + 64u; uint _val = ctx.R3; Memory.Write32(_addr, _val); }
            /*ldrb r3, [r2, #0x0]*/ctx.R3 = Memory.Read8(ctx.R2, 0u);
            // b rather than bl leaves R14 untouched, so chk_adr_r2 returns straight to this
            // method's caller.
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /*b chk_adr_r2*/
            Funcs.chk_adr_r2(ctx);
        }
        /// <summary>
        /// Does what ld_r3_tp_adr_i does after its first load: the caller must already hold the
        /// pointer in r2, which is stored plus one at r1+0x40 before the byte at r2 is read and
        /// screened.
        /// </summary>
        public static void _080AE73A(RecompContext ctx) {
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*adds r3, r2, #0x1*/{uint _rd = ctx.R2; uint _rs = 1u; uint _res = _rd + _rs; ctx.N = (int)_res < 0; ctx.Z = _res == 0; ctx.C = _res < _rd; ctx.V = (int)((_rd ^ _res) & (_rs ^ _res)) < 0; ctx.R3 = _res; }
            /*str r3, [r1, #0x40]*/{uint _addr = ctx.R1 + 64u; uint _val = ctx.R3; Memory.Write32(_addr, _val); }
            /*ldrb r3, [r2, #0x0]*/ctx.R3 = Memory.Read8(ctx.R2, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /*b chk_adr_r2*/
            Funcs.chk_adr_r2(ctx);
        }
        /// <summary>
        /// Replaces the word at r1+0x40 with a little-endian word read from the four bytes it
        /// points to. Bytes 3, 2 and 1 are shifted into r0; byte 0 comes through ldrb_r3_r2 and may
        /// be screened to zero. Example: bytes 0x10, 0x20, 0x30, 0x08 at offsets 0 to 3 take r0
        /// through 0x830, 0x83020 and 0x8302000, and ORing byte 0 gives 0x08302010. lr is pushed
        /// because the bl rewrites R14.
        /// </summary>
        public static void ply_goto(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 3, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*push {lr}*/ctx.R13 -= 4; {uint _addr = ctx.R13; Memory.Write32(_addr, ctx.R14); }
            /*ldr r2, [r1, #0x40]*/ctx.R2 = Loads.Word(ctx.R1 + 64u, 33554944u);
            /*ldrb r0, [r2, #0x3]*/ctx.R0 = Memory.Read8(ctx.R2 + 3u, 2022930579u);
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            /*ldrb r3, [r2, #0x2]*/ctx.R3 = Memory.Read8(ctx.R2 + 2u, 33554944u);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            /*ldrb r3, [r2, #0x1]*/ctx.R3 = Memory.Read8(ctx.R2 + 1u, 33554944u);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /*bl ldrb_r3_r2*//*$UNRESOLVED_BRANCH*/ctx.R14 = 134932317u;
            // r0 is not touched by ldrb_r3_r2, since it pushes and pops r0, so the three bytes
            // shifted in so far survive the call.
            Funcs.ldrb_r3_r2(ctx);
            // During unwinding the rest of this method runs only if TryResumeAt accepts the point
            // after the bl.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134932316u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*str r0, [r1, #0x40]*/{uint _addr = ctx.R1 + 64u; uint _val = ctx.R0; Memory.Write32(_addr, _val); }
            /*pop {r0}*/{uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 2022340746u); ctx.R13 += 4; }
            /*bx r0*/
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                // Return guard with a 30-byte window from 134932294.
                if (((target & 0xFFFFFFFEu) - 134932294u) < 30u) { throw Recomp.JumpError("ply_goto", 134932322u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Runs ply_goto without its push {lr}: the word is built the same way, but the final pop
        /// takes a word this method never pushed, so the caller must leave the return target on top
        /// of the guest stack. Its guard window starts 2 bytes later than ply_goto's.
        /// </summary>
        public static void ply_goto_1(RecompContext ctx) {
            /*$RETURN_ADDRESS*/uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 0, 3, 1, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            /*ldr r2, [r1, #0x40]*/ctx.R2 = Loads.Word(ctx.R1 + 64u, 33554944u);
            /*ldrb r0, [r2, #0x3]*/ctx.R0 = Memory.Read8(ctx.R2 + 3u, 2022930579u);
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            /*ldrb r3, [r2, #0x2]*/ctx.R3 = Memory.Read8(ctx.R2 + 2u, 33554944u);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            /*ldrb r3, [r2, #0x1]*/ctx.R3 = Memory.Read8(ctx.R2 + 1u, 33554944u);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*lsls r0, #8*/{ uint _v = ctx.R0 << 8; ctx.N = (int)_v < 0; ctx.Z = _v == 0; ctx.C = ((ctx.R0 >> (32 - 8)) & 1u) != 0; ctx.R0 = _v; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /*bl ldrb_r3_r2*//*$UNRESOLVED_BRANCH*/ctx.R14 = 134932317u;
            Funcs.ldrb_r3_r2(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134932316u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            /*orrs r0, r3*/ctx.R0 = ctx.R0 | ctx.R3; ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            /*str r0, [r1, #0x40]*/{uint _addr = ctx.R1 + 64u; uint _val = ctx.R0; Memory.Write32(_addr, _val); }
            /*pop {r0}*/{uint _a = ctx.R13; ctx.R0 = Memory.Read32(_a, 2022340746u); ctx.R13 += 4; }
            /*bx r0*/
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & 0xFFFFFFFEu) != returnAddress) {
                if (((target & 0xFFFFFFFEu) - 134932296u) < 28u) { throw Recomp.JumpError("ply_goto_1", 134932322u, target); }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
