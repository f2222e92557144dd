/*
 * Reads a value described by a reference that GetScriptVarRef fills in, while keeping the emulated
 * Thumb registers, stack memory and cycle count in step with the CPU model. The method passes its
 * first argument and the sign-extended low halfword of R1 to GetScriptVarRef, together with an
 * 8-byte stack buffer to fill. The first buffer word points to a record whose halfword type picks
 * the read: a bit, a signed or unsigned byte or halfword, or a word at the address held in the
 * second buffer word. One type instead switches on the id to GetScriptMode, GetFriendSum_808D480,
 * GetUnitSum_808D544 or two fields behind a global pointer. The result comes back in R0, with zero
 * for any type or id outside its table.
 */
namespace RecompiledFuncs;

using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Shifter;
using static AGBModern.Memory;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// The stack frame is 16 bytes: R4 and the link register are pushed first, then the buffer
        /// below them. Both are released together at loc_800177A.
        /// </summary>
        public static void GetScriptVarValue(RecompContext ctx)
        {
            // The link register is captured at entry so the popped return address can be compared
            // with it at the end. Bit 0 marks Thumb state, so it is cleared on both sides of that
            // comparison.
            uint lr = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
            // This is the only point in the method where due scheduler events are handled.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);

            var tmp_0 = ctx.R13;
            var ptr_0 = tmp_0 - 8U;
            // These are the push slots that loc_800177A pops R4 and the return address from.
            Write32(ptr_0, ctx.R4);
            Write32((ptr_0 + 4), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ptr_0, 2);
            ctx.R13 = tmp_0 - 8;
            // This reserves the buffer at SP that GetScriptVarRef fills. SP+0 holds the record
            // pointer and SP+4 holds the value address.
            ctx.R13 = ctx.R13 - 8U;
            ctx.R2 = ctx.R0;
            ctx.R1 = ctx.R1 << 16;
            // This sign-extends the id. For example, R1 = 0x0001FFFF becomes 0xFFFF0000 and then
            // 0xFFFFFFFF (-1). R4 keeps it past the call for the id switch at loc_80016E6.
            ctx.R4 = (uint)((int)ctx.R1 >> 16);
            ctx.R0 = ctx.R13;
            ctx.R1 = ctx.R2;
            var tmp_1 = ctx.R4;
            var tmp_2 = 0U;
            // Adding zero copies R4 into R2 and sets the flags as that instruction does.
            var tmp_3 = tmp_1 + tmp_2;
            ctx.N = (int)(tmp_3) < 0;
            ctx.Z = tmp_3 == 0;
            ctx.C = tmp_3 < tmp_1;
            ctx.V = ((int)((tmp_1 ^ tmp_3) & (tmp_2 ^ tmp_3)) < 0);
            ctx.R2 = tmp_3;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Bit 0 is set in this return address to mark Thumb code. The address matches the
            // resume label below.
            ctx.R14 = 0x0800166D;
            Funcs.GetScriptVarRef(ctx);
            // While the runtime is unwinding, execution continues only if TryResumeAt accepts this
            // address. Otherwise the method returns at once and skips its epilogue.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800166C)) return;

        loc_800166C:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 1, 1, 1);
            // The type is read as a halfword at the record pointer. One is subtracted and the
            // result is sign-extended to form a table index. For example, type 3 gives index 2,
            // and type 0 gives 0xFFFFFFFF.
            ctx.R0 = Word(ctx.R13, 0x38013801);
            ctx.R0 = Halfword(ctx.R0, 0x04000400);
            ctx.R0 = ctx.R0 - 1U;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            var tmp_4 = ctx.R0;
            var tmp_5 = 7U;
            var tmp_6 = tmp_4 - tmp_5;
            ctx.Z = tmp_6 == 0;
            ctx.C = tmp_4 >= tmp_5;
            ctx.V = ((int)((tmp_4 ^ tmp_5) & (tmp_4 ^ tmp_6)) < 0);
            // C set with Z clear is the unsigned "higher" case, so only indices 0 to 7 reach the
            // table. Type 0, or any type above 8, returns zero.
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8001778;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x0800168C;
            var tmp_7 = ctx.R0;
            var tmp_8 = ctx.R1;
            var tmp_9 = tmp_7 + tmp_8;
            ctx.N = (int)(tmp_9) < 0;
            ctx.Z = tmp_9 == 0;
            ctx.C = tmp_9 < tmp_7;
            ctx.V = ((int)((tmp_7 ^ tmp_9) & (tmp_8 ^ tmp_9)) < 0);
            ctx.R0 = tmp_9;
            // An 8-word table at 0x0800168C in guest memory holds code addresses. The word read
            // there is matched against the labels below.
            ctx.R0 = Word(ctx.R0, 0x00000000);
            var tmp_10 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // Bit 0 is masked because entries carry the Thumb bit. An unlisted address throws,
            // reporting the dispatch address and the value.
            switch (tmp_10 & 0xFFFFFFFE)
            {
                case 0x080016AC: goto loc_80016AC; // 80016AC
                case 0x080016C2: goto loc_80016C2; // 80016C2
                case 0x080016C8: goto loc_80016C8; // 80016C8
                case 0x080016D2: goto loc_80016D2; // 80016D2
                case 0x080016D8: goto loc_80016D8; // 80016D8
                case 0x080016E0: goto loc_80016E0; // 80016E0
                case 0x080016E6: goto loc_80016E6; // 80016E6
                default: throw Recomp.SwitchError("GetScriptVarValue", 0x08001684, tmp_10);
            }

        loc_80016AC:
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 0, 4, 1, 4);
            ctx.R0 = Word(ctx.R13, 0x5E405E40);
            ctx.R1 = 6U;
            // The bit number is read as a signed halfword at offset 6 of the record.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x04490449);
            ctx.R1 = 128;
            // 0x01000000 is shifted left by the bit number, then shifted right by 24. For bit 3
            // this gives 0x08000000, then 8.
            var tmp_11 = ctx.R1 << 17;
            ctx.C = ((ctx.R1 & 0x00008000) != 0);
            ctx.R1 = tmp_11;
            ctx.R1 = LSL(ctx.R1, ctx.R0 & 0xFF);
            ctx.R1 = ctx.R1 >> 24;
            ctx.R0 = Word(ctx.R13 + 4, 0x40014001);
            ctx.R0 = Read8(ctx.R0, 0xE03DE03D);
            // The mask is ANDed with the byte at the value address. loc_800173E then turns the
            // result into 0 or 1.
            ctx.R1 = ctx.R1 & ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800173E;

        loc_80016C2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R13 + 4, 0xE058E058);
            // This case returns the byte unsigned.
            ctx.R0 = Read8(ctx.R0, 0x98019801);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_80016C8:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R13 + 4, 0x06000600);
            ctx.R0 = Read8(ctx.R0, 0x16001600);
            // This sign-extends the byte, so 0xFF returns 0xFFFFFFFF.
            ctx.R0 = ctx.R0 << 24;
            var tmp_12 = (uint)((int)ctx.R0 >> 24);
            ctx.N = (int)(tmp_12) < 0;
            ctx.Z = tmp_12 == 0;
            ctx.C = ((ctx.R0 & 0x00800000) != 0);
            ctx.R0 = tmp_12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_80016D2:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R13 + 4, 0xE050E050);
            // This case returns the halfword unsigned.
            ctx.R0 = Halfword(ctx.R0, 0x98019801);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_80016D8:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 0, 2);
            ctx.R0 = Word(ctx.R13 + 4, 0x5E405E40);
            var tmp_13 = 0U;
            ctx.N = (int)(tmp_13) < 0;
            ctx.Z = tmp_13 == 0;
            ctx.R1 = tmp_13;
            // R1 is zero, so this reads the signed halfword at the value address itself.
            ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0x98019801);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_80016E0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Word(ctx.R13 + 4, 0xE049E049);
            // This case returns the full word at the value address.
            ctx.R0 = Word(ctx.R0, 0x1C201C20);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_80016E6:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // This case ignores the buffer and uses the id kept in R4. Ids 23 to 35 map to indices
            // 0 to 12. For example, id 25 gives 2, while id 10 gives -13, which is out of range
            // and returns zero.
            ctx.R0 = ctx.R4;
            ctx.R0 = ctx.R0 - 23U;
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)((int)ctx.R0 >> 16);
            var tmp_14 = ctx.R0;
            var tmp_15 = 12U;
            var tmp_16 = tmp_14 - tmp_15;
            ctx.Z = tmp_16 == 0;
            ctx.C = tmp_14 >= tmp_15;
            ctx.V = ((int)((tmp_14 ^ tmp_15) & (tmp_14 ^ tmp_16)) < 0);
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loc_8001778;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            ctx.R0 = ctx.R0 << 2;
            ctx.R1 = 0x08001700;
            var tmp_17 = ctx.R0;
            var tmp_18 = ctx.R1;
            var tmp_19 = tmp_17 + tmp_18;
            ctx.N = (int)(tmp_19) < 0;
            ctx.Z = tmp_19 == 0;
            ctx.C = tmp_19 < tmp_17;
            ctx.V = ((int)((tmp_17 ^ tmp_19) & (tmp_18 ^ tmp_19)) < 0);
            ctx.R0 = tmp_19;
            // A 13-word table at 0x08001700 holds the targets. Entries pointing at loc_8001778
            // return zero.
            ctx.R0 = Word(ctx.R0, 0x17001700);
            var tmp_20 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            switch (tmp_20 & 0xFFFFFFFE)
            {
                case 0x08001734: goto loc_8001734; // 8001734
                case 0x08001746: goto loc_8001746; // 8001746
                case 0x0800174C: goto loc_800174C; // 800174C
                case 0x08001754: goto loc_8001754; // 8001754
                case 0x08001764: goto loc_8001764; // 8001764
                case 0x08001778: goto loc_8001778; // 8001778
                default: throw Recomp.SwitchError("GetScriptVarValue", 0x080016FA, tmp_20);
            }

        loc_8001734:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001739;
            Funcs.GetScriptMode(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001738)) return;

        loc_8001738:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of GetScriptMode's result counts before it becomes a flag.
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R1 = ctx.R1 >> 24;

        loc_800173E:
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            var tmp_21 = ctx.R1;
            var tmp_22 = 0U;
            // For any nonzero x below 2^31, (0 - x) | x has bit 31 set, so the shift by 31 yields
            // 1; zero yields 0. For example, x = 8 gives 0xFFFFFFF8, so the result is 1. R1 is at
            // most 0xFF on both paths here.
            var tmp_23 = tmp_22 - tmp_21;
            ctx.V = ((int)((tmp_22 ^ tmp_21) & (tmp_22 ^ tmp_23)) < 0);
            ctx.R0 = tmp_23;
            ctx.R0 = ctx.R0 | ctx.R1;
            var tmp_24 = ctx.R0 >> 31;
            ctx.N = (int)(tmp_24) < 0;
            ctx.Z = tmp_24 == 0;
            ctx.C = ((ctx.R0 & 0x40000000) != 0);
            ctx.R0 = tmp_24;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_8001746:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0800174B;
            // The callee's R0 is returned unchanged.
            Funcs.GetFriendSum_808D480(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800174A)) return;

        loc_800174A:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_800174C:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            var tmp_25 = 0U;
            ctx.N = (int)(tmp_25) < 0;
            ctx.Z = tmp_25 == 0;
            // GetUnitSum_808D544 is called with R0 cleared to zero, and its R0 is returned.
            ctx.R0 = tmp_25;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08001753;
            Funcs.GetUnitSum_808D544(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08001752)) return;

        loc_8001752:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_8001754:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // The word at 0x0203B460 is used as a base pointer. This case reads the field at
            // offset 152 * 4 = 608, and loc_8001764 reads offset 612.
            ctx.R0 = 0x0203B460;
            ctx.R0 = Word(ctx.R0, 0x00890089);
            ctx.R1 = 152;
            ctx.R1 = ctx.R1 << 2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800176C;

        loc_8001764:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R0 = 0x0203B460;
            ctx.R0 = Word(ctx.R0, 0x00890089);
            ctx.R1 = 153;
            ctx.R1 = ctx.R1 << 2;
            goto loc_800176C;

        loc_800176C:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            var tmp_26 = ctx.R0;
            var tmp_27 = ctx.R1;
            var tmp_28 = tmp_26 + tmp_27;
            ctx.N = (int)(tmp_28) < 0;
            ctx.Z = tmp_28 == 0;
            ctx.C = tmp_28 < tmp_26;
            ctx.V = ((int)((tmp_26 ^ tmp_28) & (tmp_27 ^ tmp_28)) < 0);
            ctx.R0 = tmp_28;
            // The word at base plus offset is the result.
            ctx.R0 = Word(ctx.R0, 0x00000000);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto loc_800177A;

        loc_8001778:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            var tmp_29 = 0U;
            ctx.N = (int)(tmp_29) < 0;
            ctx.Z = tmp_29 == 0;
            // This is the shared zero result for out-of-range types and ids and for table entries
            // that target this label.
            ctx.R0 = tmp_29;
            goto loc_800177A;

        loc_800177A:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Adding 8 frees the buffer, then R4 and the return address are popped, restoring SP
            // to its value at entry.
            ctx.R13 = ctx.R13 + 8U;
            var ptr_37 = ctx.R13;
            ctx.R4 = Read32(ptr_37, 0x47084708);
            ctx.R13 = ctx.R13 + 4;
            var ptr_38 = ctx.R13;
            ctx.R1 = Read32(ptr_38, 0x00000000);
            ctx.R13 = ctx.R13 + 4;
            var tmp_44 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_44, (tmp_44 & 1) != 0);
            // A popped address equal to the entry link register ends the method with a plain
            // return. Any other address is handled below.
            if ((tmp_44 & 0xFFFFFFFE) != lr)
            {
                // The unsigned subtraction wraps for lower addresses, so one comparison rejects
                // anything in 0x0800165A to 0x08001781 with JumpError. Other addresses go to
                // IndirectJump.
                if ((tmp_44 & 0xFFFFFFFE) - 0x0800165AU < 0x128U) throw Recomp.JumpError("GetScriptVarValue", 0x08001780, tmp_44);
                Recomp.IndirectJump(ctx, tmp_44);
            }
        }
    }
}
