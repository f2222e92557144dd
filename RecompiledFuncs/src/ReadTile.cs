/*
 * Emulates two Thumb routines that each clear a 24-byte record and then fill it field by field
 * from a source. They work on the registers in a RecompContext and advance the shared Cycles
 * counter as they go. Each takes the source in R0 and the record address in R1, and saves R4–R6
 * and the link register on the emulated stack. It reloads the source into R0 before every call to
 * memset or to the ReadU16, ReadU8, ReadBytes and ReadBool8 helpers. After each call it checks
 * Recomp.IsUnwinding and may return early. At the end it restores the registers and returns
 * normally only when the popped address matches the link value it was entered with.
 */
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Uses R5 for the source and R4 for the record. It writes halfwords at offsets 0 and 4 and
        /// one byte each at 9 and 14 through ReadBytes, stores zero words at 16 and 20, and leaves
        /// every other byte as the initial memset cleared it.
        /// </summary>
        public static void ReadTile(RecompContext ctx) {
            // Bit 0 is cleared so this value can be compared with the popped target, which is
            // masked the same way at the end.
            uint returnAddress = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(6, 1, 1);
            // Pending scheduler events are serviced before the routine touches memory.
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint stackPointer = ctx.R13;
            // Push layout: R4 at SP-16, R5 at SP-12, R6 at SP-8 and the link value at SP-4,
            // matching the pop order at the end.
            uint frameBase = stackPointer - 16U;
            AGBModern.Memory.Write32(frameBase, ctx.R4);
            AGBModern.Memory.Write32(frameBase + 4U, ctx.R5);
            AGBModern.Memory.Write32(frameBase + 8U, ctx.R6);
            AGBModern.Memory.Write32(frameBase + 12U, ctx.R14);
            // The four stores hit consecutive words, so the sequential-access saving for that run
            // is taken back off the cycle count.
            Cycles -= CPUTiming.SequentialSaving(frameBase, 4);
            // SP is lowered only after all four stores, which are addressed from the old SP.
            ctx.R13 = stackPointer - 16U;
            // 0x08081E7E: mov r5, r0
            ctx.R5 = ctx.R0;
            // 0x08081E80: mov r4, r1
            ctx.R4 = ctx.R1;
            // 0x08081E82: mov r0, r4
            { uint value = ctx.R4; uint result = value + 0U;
              // Adding zero can never carry or overflow, so C and V always end up false here. N
              // and Z are not written because the move of 24 into R2 overwrites them before they
              // are read.
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            // 0x08081E84: mov r1, #0
            ctx.R1 = 0U;
            // 0x08081E86: mov r2, #24
            ctx.R2 = 24U;
            // R2 is 24 here, so both N and Z are false.
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081E88: bl memset
            ctx.R14 = 0x08081E8DU;
            Funcs.memset(ctx);
            // When a callee left the context unwinding, execution continues here only if
            // TryResumeAt accepts this address. Otherwise the method returns at once without
            // popping its frame.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081E8CU)) { return; }
            Cycles += CPUTiming.ROMFetch(3);
            // 0x08081E8C: mov r0, r5
            { uint value = ctx.R5; uint result = value + 0U;
              // Unlike the earlier moves, all four flags are written here because no later
              // instruction overwrites them before the call.
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081E8E: bl ReadU16
            ctx.R14 = 0x08081E93U;
            // ReadU16 takes the source in R0 and returns its value in R0. The store below keeps
            // only the low 16 bits.
            Funcs.ReadU16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081E92U)) { return; }
            // R6 is zeroed before the next call and is one of the saved registers, so it still
            // holds 0 for the two word stores at the end.
            Cycles += CPUTiming.ROMFetch(3, 1, 1);
            // 0x08081E92: mov r6, #0
            ctx.R6 = 0U;
            // 0x08081E94: strh r0, [r4]
            AGBModern.Memory.Write16(ctx.R4, (ushort)(ctx.R0));
            // 0x08081E96: mov r0, r5
            { uint value = ctx.R5; uint result = value + 0U;
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081E98: bl ReadU16
            ctx.R14 = 0x08081E9DU;
            Funcs.ReadU16(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081E9CU)) { return; }
            // The second halfword lands at offset 4; offsets 2 and 3 keep the zeros from memset.
            Cycles += CPUTiming.ROMFetch(5, 1, 1);
            // 0x08081E9C: strh r0, [r4, #4]
            AGBModern.Memory.Write16(ctx.R4 + 4U, (ushort)(ctx.R0));
            // 0x08081E9E: add r1, r4, #0
            ctx.R1 = ctx.R4;
            // 0x08081EA0: add r1, #9
            ctx.R1 = ctx.R1 + 9U;
            // 0x08081EA2: mov r0, r5
            { uint value = ctx.R5; uint result = value + 0U;
              // R1 was just set to record + 9 as the destination. C and V clear as in the earlier
              // move, and N and Z follow from the move of 1 into R2.
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            // 0x08081EA4: mov r2, #1
            ctx.R2 = 1U;
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081EA6: bl ReadBytes
            ctx.R14 = 0x08081EABU;
            // Called with R0 = source, R1 = record + 9, R2 = 1.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EAAU)) { return; }
            Cycles += CPUTiming.ROMFetch(6);
            // 0x08081EAA: add r1, r4, #0
            ctx.R1 = ctx.R4;
            // 0x08081EAC: add r1, #14
            ctx.R1 = ctx.R1 + 14U;
            // 0x08081EAE: mov r0, r5
            { uint value = ctx.R5; uint result = value + 0U;
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            // 0x08081EB0: mov r2, #1
            ctx.R2 = 1U;
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081EB2: bl ReadBytes
            ctx.R14 = 0x08081EB7U;
            // Same call shape as above, with the destination at record + 14.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EB6U)) { return; }
            // Both words at offsets 16 and 20 receive the R6 zero.
            Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 3);
            // 0x08081EB6: str r6, [r4, #16]
            AGBModern.Memory.Write32(ctx.R4 + 16U, ctx.R6);
            // 0x08081EB8: str r6, [r4, #20]
            AGBModern.Memory.Write32(ctx.R4 + 20U, ctx.R6);
            // 0x08081EBA: pop {r4, r5, r6}
            uint popSp = ctx.R13; uint popAddr = popSp;
            // Restores R4–R6 from the three lowest slots written at entry.
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 0x47004700U);
            ctx.R5 = AGBModern.Memory.Read32(popAddr + 4U, 0x47004700U);
            ctx.R6 = AGBModern.Memory.Read32(popAddr + 8U, 0x47004700U);
            Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
            ctx.R13 = popSp + 12U;
            // 0x08081EBC: pop {r0}
            uint retSp = ctx.R13; uint retAddr = retSp;
            // The saved link value is popped into R0, not into PC, and then used as the branch
            // target.
            ctx.R0 = AGBModern.Memory.Read32(retAddr, 0xB570B570U);
            ctx.R13 = retSp + 4U;
            // 0x08081EBE: bx r0
            { uint target = ctx.R0;
              // Bit 0 of the target is passed along, and the cost is charged whether or not a jump
              // follows.
              Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
              // A target equal to the entry return address means a normal return, so the method
              // simply ends.
              if (((target) & 0xFFFFFFFEU) != (returnAddress)) {
                // A target inside this routine's own range, 0x08081E7E–0x08081EBF, raises
                // Recomp.JumpError instead of jumping.
                if ((target & 0xFFFFFFFEU) >= 0x08081E7EU && (target & 0xFFFFFFFEU) <= 0x08081EBFU) { throw Recomp.JumpError("ReadTile", 0x08081EBEU, target); }
                // Any other target is dispatched through IndirectJump, and this method returns
                // right after.
                Recomp.IndirectJump(ctx, target); return;
              }
            }
        }

        /// <summary>
        /// Keeps the source in R6 and the record in R5. It fills bytes 0 and 1 through ReadBytes,
        /// eight bytes at 3–10 and eight at 11–18 in the loop, then bytes 2, 19 and 20 with ReadU8,
        /// and byte 21 with ReadBool8.
        /// </summary>
        public static void ReadWeather(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1U;
            Cycles += CPUTiming.ROMFetch(6, 1, 1);
            if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
            uint stackPointer = ctx.R13;
            uint frameBase = stackPointer - 16U;
            AGBModern.Memory.Write32(frameBase, ctx.R4);
            AGBModern.Memory.Write32(frameBase + 4U, ctx.R5);
            AGBModern.Memory.Write32(frameBase + 8U, ctx.R6);
            AGBModern.Memory.Write32(frameBase + 12U, ctx.R14);
            Cycles -= CPUTiming.SequentialSaving(frameBase, 4);
            // The frame layout and SP update match ReadTile's prologue.
            ctx.R13 = stackPointer - 16U;
            // 0x08081EC2: mov r6, r0
            ctx.R6 = ctx.R0;
            // 0x08081EC4: mov r5, r1
            ctx.R5 = ctx.R1;
            // 0x08081EC6: mov r0, r5
            { uint value = ctx.R5; uint result = value + 0U;
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            // 0x08081EC8: mov r1, #0
            ctx.R1 = 0U;
            // 0x08081ECA: mov r2, #24
            ctx.R2 = 24U;
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081ECC: bl memset
            ctx.R14 = 0x08081ED1U;
            Funcs.memset(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081ED0U)) { return; }
            Cycles += CPUTiming.ROMFetch(5);
            // 0x08081ED0: mov r0, r6
            ctx.R0 = ctx.R6;
            // 0x08081ED2: mov r1, r5
            { uint value = ctx.R5; uint result = value + 0U;
              // R1 is set to the record itself, so the first ReadBytes writes offset 0 and the
              // next one writes offset 1.
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R1 = result; }
            // 0x08081ED4: mov r2, #1
            ctx.R2 = 1U;
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081ED6: bl ReadBytes
            ctx.R14 = 0x08081EDBU;
            // Called with R0 = source, R1 = record, R2 = 1.
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EDAU)) { return; }
            Cycles += CPUTiming.ROMFetch(5);
            // 0x08081EDA: add r1, r5, #1
            ctx.R1 = ctx.R5 + 1U;
            // 0x08081EDC: mov r0, r6
            { uint value = ctx.R6; uint result = value + 0U;
              ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            // 0x08081EDE: mov r2, #1
            ctx.R2 = 1U;
            ctx.N = false; ctx.Z = ctx.R2 == 0;
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081EE0: bl ReadBytes
            ctx.R14 = 0x08081EE5U;
            Funcs.ReadBytes(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EE4U)) { return; }
            Cycles += CPUTiming.ROMFetch(1);
            // 0x08081EE4: mov r4, #0
            ctx.R4 = 0U;
            // R4 is the loop index, starting at 0.
            while (true) {
              Cycles += CPUTiming.ROMFetch(3);
              // Scheduler events are checked once per pass, as well as at entry.
              if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
              // 0x08081EE6: mov r0, r6
              { uint value = ctx.R6; uint result = value + 0U;
                ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
                ctx.R0 = result; }
              Cycles += CPUTiming.ROMFetch(1, 1, 0);
              // 0x08081EE8: bl ReadU8
              ctx.R14 = 0x08081EEDU;
              Funcs.ReadU8(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EECU)) { return; }
              // The first byte of each pass goes to record + 3 + R4.
              Cycles += CPUTiming.ROMFetch(4, 1, 1);
              // 0x08081EEC: add r1, r5, #3
              ctx.R1 = ctx.R5 + 3U;
              // 0x08081EEE: add r1, r1, r4
              ctx.R1 = ctx.R1 + ctx.R4;
              // 0x08081EF0: strb r0, [r1]
              AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
              // 0x08081EF2: mov r0, r6
              { uint value = ctx.R6; uint result = value + 0U;
                ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
                ctx.R0 = result; }
              Cycles += CPUTiming.ROMFetch(1, 1, 0);
              // 0x08081EF4: bl ReadU8
              ctx.R14 = 0x08081EF9U;
              Funcs.ReadU8(ctx);
              if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081EF8U)) { return; }
              // The second byte goes to record + 11 + R4, so the two runs sit side by side.
              Cycles += CPUTiming.ROMFetch(5, 1, 1);
              // 0x08081EF8: add r1, r5, #0
              ctx.R1 = ctx.R5;
              // 0x08081EFA: add r1, #11
              ctx.R1 = ctx.R1 + 11U;
              // 0x08081EFC: add r1, r1, r4
              ctx.R1 = ctx.R1 + ctx.R4;
              // 0x08081EFE: strb r0, [r1]
              AGBModern.Memory.Write8(ctx.R1, (byte)(ctx.R0));
              // 0x08081F00: add r4, #1
              ctx.R4 = ctx.R4 + 1U;
              // 0x08081F02: cmp r4, #7
              { uint value = ctx.R4; uint result = value - 7U;
                // Compare flags only; C is not written. Worked case: when R4 reaches 8, 8 - 7 = 1,
                // so Z is false and N = V = false. The loop then exits, which gives exactly eight
                // passes, with R4 running from 0 to 7.
                ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.V = (int)((value ^ 7U) & (value ^ result)) < 0; }
              // 0x08081F04: ble -34
              if (!ctx.Z && ctx.N == ctx.V) break;
              // The branch-back cost is charged only on passes that loop again.
              Cycles += CPUTiming.ROMFetch(1, 1, 0);
            }
            // Cost charged once after the loop exits.
            Cycles += CPUTiming.ROMFetch(3);
            // 0x08081F06: mov r0, r6
            { uint value = ctx.R6; uint result = value + 0U;
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081F08: bl ReadU8
            ctx.R14 = 0x08081F0DU;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F0CU)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 1, 1);
            // 0x08081F0C: strb r0, [r5, #2]
            AGBModern.Memory.Write8(ctx.R5 + 2U, (byte)(ctx.R0));
            // 0x08081F0E: mov r0, r6
            { uint value = ctx.R6; uint result = value + 0U;
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081F10: bl ReadU8
            ctx.R14 = 0x08081F15U;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F14U)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 1, 1);
            // 0x08081F14: strb r0, [r5, #19]
            AGBModern.Memory.Write8(ctx.R5 + 19U, (byte)(ctx.R0));
            // 0x08081F16: mov r0, r6
            { uint value = ctx.R6; uint result = value + 0U;
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081F18: bl ReadU8
            ctx.R14 = 0x08081F1DU;
            Funcs.ReadU8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F1CU)) { return; }
            Cycles += CPUTiming.ROMFetch(2, 1, 1);
            // 0x08081F1C: strb r0, [r5, #20]
            AGBModern.Memory.Write8(ctx.R5 + 20U, (byte)(ctx.R0));
            // 0x08081F1E: mov r0, r6
            { uint value = ctx.R6; uint result = value + 0U;
              ctx.N = (int)result < 0; ctx.Z = result == 0U; ctx.C = result < value; ctx.V = (int)((value ^ result) & (0U ^ result)) < 0;
              ctx.R0 = result; }
            Cycles += CPUTiming.ROMFetch(1, 1, 0);
            // 0x08081F20: bl ReadBool8
            ctx.R14 = 0x08081F25U;
            // ReadBool8's R0 result is truncated to one byte for the store at offset 21.
            Funcs.ReadBool8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08081F24U)) { return; }
            Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 2);
            // 0x08081F24: strb r0, [r5, #21]
            AGBModern.Memory.Write8(ctx.R5 + 21U, (byte)(ctx.R0));
            // 0x08081F26: pop {r4, r5, r6}
            uint popSp = ctx.R13; uint popAddr = popSp;
            // Restores R4–R6 from the slots written at entry.
            ctx.R4 = AGBModern.Memory.Read32(popAddr, 0x47004700U);
            ctx.R5 = AGBModern.Memory.Read32(popAddr + 4U, 0x47004700U);
            ctx.R6 = AGBModern.Memory.Read32(popAddr + 8U, 0x47004700U);
            Cycles -= CPUTiming.SequentialSaving(popAddr, 3);
            ctx.R13 = popSp + 12U;
            // 0x08081F28: pop {r0}
            uint retSp = ctx.R13; uint retAddr = retSp;
            // The saved link value comes back into R0 for the branch below.
            ctx.R0 = AGBModern.Memory.Read32(retAddr, 0xB530B530U);
            ctx.R13 = retSp + 4U;
            // 0x08081F2A: bx r0
            { uint target = ctx.R0;
              // Same return handling as ReadTile: a matching address returns normally, a target
              // inside 0x08081EC2–0x08081F2B throws JumpError, and anything else goes through
              // IndirectJump.
              Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
              if (((target) & 0xFFFFFFFEU) != (returnAddress)) {
                if ((target & 0xFFFFFFFEU) >= 0x08081EC2U && (target & 0xFFFFFFFEU) <= 0x08081F2BU) { throw Recomp.JumpError("ReadWeather", 0x08081F2AU, target); }
                Recomp.IndirectJump(ctx, target); return;
              }
            }
        }
    }
}
