/*
 * Looks up records in a table of 496-byte entries whose base pointer is stored at 0x3001b84, using
 * a sign-extended 16-bit index, and turns them into strings or pairs of words. sub_80A8E9C and
 * sub_80A8F74 read the halfword at entry offset 2. The first passes it to sub_80A8D54; the second
 * passes it to sub_80A8EC0, which chooses among several string sources and writes into a caller
 * buffer. sub_80A8F50 runs sub_80A8EC0 into a 128-byte stack buffer and then makes a bounded copy
 * out of it. sub_80A8F9C and sub_80A8FD8 fill two words at a caller pointer from fields of the
 * entry, or with zeros when the halfword at offset 2 is -1. Each method models registers, flags
 * and stack on ctx, adds cycle costs to Scheduler.Cycles, and on return compares the popped
 * address with the entry link register to choose between a plain C# return and an indirect jump.
 */
using LibRecomp;
using AGBModern;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_80A8E9C(RecompContext ctx)
        {
            // The link register is masked of bit 0, the Thumb state bit, so it can be compared
            // with the popped return address at the end; a match means a plain C# return is
            // enough.
            uint savedLR = ctx.R14 & ~1u;
            // Cycle cost is charged up front, and pending scheduler events are serviced only here
            // at entry, once the running count reaches NextEvent.
            if ((Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(5, 2, 5, 0, 3)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // The pushed return address is later popped into R1, which leaves sub_80A8D54's result
            // in R0.
            Memory.Write32(ctx.R13 -= 0x4, ctx.R14);
            // Only the low 16 bits of the index count, and they are sign-extended, so 0x0001FFFF
            // becomes -1.
            ctx.R0 = (uint)(short)ctx.R0;
            ctx.R2 = 0x3001b84;
            // (R0<<5)-R0 is 31*R0, and the shift on the next line makes it 496*R0, the entry
            // stride; index 2 gives 62, then 992 (0x3E0).
            ctx.R1 = (ctx.R0 << 5) - ctx.R0;
            ctx.R1 <<= 0x4;
            // R0 becomes the table base pointer stored at 0x3001b84, not that address itself.
            ctx.R0 = Loads.Word(ctx.R2, 553787650u);
            uint sum = ctx.R0 + ctx.R1;
            ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
            ctx.R0 = sum;
            ctx.R1 = 0x2;
            ctx.N = false;
            ctx.Z = false;
            // The signed halfword at entry offset 2 becomes the argument for sub_80A8D54.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4283432783u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address carries bit 0 so the callee returns in Thumb state; the resume
            // check below uses the same address without that bit.
            ctx.R14 = 0x80a8eb7;
            Funcs.sub_80A8D54(ctx);
            // During an unwind, the method continues only if TryResumeAt accepts the address after
            // the call; otherwise it returns at once.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8eb6)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            ctx.R1 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            // A popped address that differs from the entry link register is not a normal return,
            // so it is dispatched by address.
            if ((ctx.R1 & ~1u) != savedLR)
            {
                // This is an unsigned range test: addresses below 134909598 wrap to large values,
                // so only the 0x22 bytes from that base throw, and every other target goes to
                // IndirectJump.
                if (((ctx.R1 & ~1u) - 134909598U) < 0x22)
                    throw Recomp.JumpError(nameof(sub_80A8E9C), 0x80a8eb8, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        
        /// <summary>
        /// Writes a string for the 16-bit value in R1 into the buffer at R0. sub_80A7DDC is called
        /// with pointers to two stack halfwords, the first preloaded with the value. sub_80A8D54 is
        /// then called on that first halfword: a nonzero result leads to a 10-byte copy from
        /// result+0x4c. A zero result lets the halfword itself choose the source: -1 gives a fixed
        /// string, 0x34 or 0x64 give a string pointer from a 12-byte-stride table, 0x20 sends the
        /// second stack halfword to CopyMonsterNameToBuffer, and any other value sends that table
        /// entry's offset-2 halfword there.
        /// </summary>
        public static void sub_80A8EC0(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~1u;
            if ((Scheduler.Cycles += CPUTiming.ROMFetch(6, 2, 2, 0, 0)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // R4, R5 and the return address are pushed as one 12-byte block; R4 (the destination)
            // and R5 (a local pointer) must survive the calls and are restored at l3.
            Memory.Write32(ctx.R13 -= 0xC, ctx.R4);
            Memory.Write32((ctx.R13 + 0x4), ctx.R5);
            Memory.Write32((ctx.R13 + 0x8), ctx.R14);
            // SequentialSaving is subtracted for the three consecutive word writes.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // Reserves 4 bytes: the halfword at sp holds the value, and the halfword at sp+2 is
            // reached by sub_80A7DDC through R1.
            ctx.R13 -= 0x4;
            ctx.R4 = ctx.R0;
            ctx.R0 = ctx.R13;
            // Only the low 16 bits of R1 are stored; every later read sign-extends them.
            Memory.Write16(ctx.R0, (ushort)(ctx.R1));
            ctx.R5 = ctx.R13;
            ctx.R5 += 0x2;
            ctx.R1 = ctx.R5 + 0x0;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8ed5;
            Funcs.sub_80A7DDC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8ed4)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0x0;
            ctx.N = false;
            ctx.Z = true;
            // The halfword is re-read after sub_80A7DDC, so any change that call made at sp is
            // seen.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 4282122043u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8edf;
            Funcs.sub_80A8D54(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8ede)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0x0;
            // A zero result from sub_80A8D54 falls back to the value-based choices at l0.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // StrncpyCustom gets source result+0x4c in R1, destination R4 in R0 and count 10 in
            // R2.
            ctx.R1 = ctx.R0 + 0x4c;
            ctx.R0 = ctx.R4 + 0x0;
            ctx.C = false;
            ctx.V = false;
            ctx.R2 = 0xa;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8eef;
            Funcs.StrncpyCustom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8eee)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l3;
        l0:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R13;
            ctx.R2 = 0x0;
            // The value is read from the stack again because the call to sub_80A8D54 may have
            // changed R0-R3.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 3506622722u);
            // Value 0x20 takes the second stack halfword as the argument for
            // CopyMonsterNameToBuffer.
            ctx.Z = ctx.R1 - 0x20 == 0x0;
            if (ctx.Z)
            {
                Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = 0x0;
                ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R0, 536944641u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x1;
            // 0 - 1 wraps to 0xFFFFFFFF, which matches a sign-extended halfword of -1; that case
            // copies the fixed string at 0x811825c.
            ctx.R0 = (uint)-ctx.R0;
            ctx.Z = ctx.R1 - ctx.R0 == 0x0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l2;
            }
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
            ctx.R0 = ctx.R13;
            ctx.R1 = 0x0;
            ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 411048064u);
            // Computes 0x811e63c + 12*value before testing the value; for 0x34 (52) that is
            // 0x811e63c + 0x270 = 0x811e8ac. The address is used at l0_1 or, for other values, at
            // l1.
            ctx.R0 = ctx.R2 << 0x1;
            ctx.R0 += ctx.R2;
            ctx.R0 <<= 0x2;
            ctx.R1 = 0x811e63c;
            ctx.R0 += ctx.R1;
            // Only 0x34 and 0x64 read a string pointer from the entry; every other value drops to
            // l1.
            ctx.Z = ctx.R2 - 0x34 == 0x0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l0_1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R2 - 0x64 == 0x0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1;
            }
        l0_1:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // The source pointer is the word at entry+4; for 0x34 it is read from 0x811e8b0.
            ctx.R1 = Loads.Word(ctx.R0 + 0x4, 4027183113u);
            ctx.R0 = ctx.R4 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f29;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f28)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l3;
        l1:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
            ctx.R2 = 0x2;
            // For the remaining values, the signed halfword at entry+2 becomes the argument to
            // CopyMonsterNameToBuffer.
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4158978020u);
        // Both halfword paths join here with R1 already set, so only the destination is loaded
        // into R0.
        l1_1:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R4 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f3b;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f3a)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l3;
        l2:
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            ctx.R1 = 0x811825c;
            ctx.R0 = ctx.R4 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f45;
            Funcs.strcpy(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f44)) return;
        // Every path joins here; the 4-byte local area is dropped before R4 and R5 are restored.
        l3:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R13 += 0x4;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R5 = Memory.Read32((ctx.R13 + 4), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 0x8;
            // The return address is popped into R0, so R0 holds that address rather than a copy
            // result on return.
            ctx.R0 = Memory.Read32(ctx.R13, 2187100764u);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != savedLR)
            {
                // Only addresses in the 0x8e bytes from 134909634 throw; other mismatches go to
                // IndirectJump.
                if (((ctx.R0 & ~1u) - 134909634U) < 0x8e)
                    throw Recomp.JumpError(nameof(sub_80A8EC0), 0x80a8f4a, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        
        /// <summary>
        /// Builds the string for the 16-bit value in R1 in a stack buffer via sub_80A8EC0. It then
        /// passes that buffer, the destination from R0 and the limit from R2 to
        /// BoundedCopyStringtoBuffer.
        /// </summary>
        public static void sub_80A8F50(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~1u;
            if ((Scheduler.Cycles += CPUTiming.ROMFetch(7, 1, 1, 0, 0)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 -= 0xC, ctx.R4);
            Memory.Write32((ctx.R13 + 0x4), ctx.R5);
            Memory.Write32((ctx.R13 + 0x8), ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 3);
            // 0x80 bytes of stack hold the intermediate string, while R4 and R5 keep the
            // destination and the limit across both calls.
            ctx.R13 -= 0x80;
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R2 + 0x0;
            ctx.V = false;
            // A left shift followed by an arithmetic right shift by 16 sign-extends the low
            // halfword, so 0x0001FFFF becomes 0xFFFFFFFF.
            ctx.R1 <<= 16;
            ctx.C = (ctx.R1 & 0x8000) != 0;
            ctx.R1 = (uint)((int)ctx.R1 >> 16);
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0x0;
            ctx.R0 = ctx.R13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f63;
            Funcs.sub_80A8EC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f62)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R13;
            ctx.R2 = ctx.R5 + 0x0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f6d;
            Funcs.BoundedCopyStringtoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f6c)) return;
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The scratch buffer is freed before R4 and R5 are restored.
            ctx.R13 += 0x80;
            ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
            ctx.R5 = Memory.Read32((ctx.R13 + 4), 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ctx.R13, 2);
            ctx.R13 += 0x8;
            ctx.R0 = Memory.Read32(ctx.R13, 3036722432u);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != savedLR)
            {
                // Addresses in the 0x22 bytes from 134909778 throw; others go to IndirectJump.
                if (((ctx.R0 & ~1u) - 134909778U) < 0x22)
                    throw Recomp.JumpError(nameof(sub_80A8F50), 0x80a8f72, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        
        /// <summary>
        /// Finds the entry for the 16-bit index in R0 and writes the string for its offset-2
        /// halfword into the buffer at R1 via sub_80A8EC0.
        /// </summary>
        public static void sub_80A8F74(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~1u;
            if ((Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(8, 2, 4, 0, 3)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 -= 0x4, ctx.R14);
            // R3 keeps the destination because R1 is overwritten by the index arithmetic.
            ctx.R3 = ctx.R1 + 0x0;
            ctx.R0 = (uint)(short)ctx.R0;
            ctx.R2 = 0x3001b84;
            ctx.R1 = (ctx.R0 << 5) - ctx.R0;
            ctx.R1 <<= 0x4;
            // Uses the same base-pointer load and 496*index offset as sub_80A8E9C.
            ctx.R0 = Loads.Word(ctx.R2, 570565122u);
            ctx.R0 += ctx.R1;
            ctx.R2 = 0x2;
            ctx.R1 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 4160747519u);
            ctx.R0 = ctx.R3 + 0x0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0x0;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x80a8f93;
            Funcs.sub_80A8EC0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80a8f92)) return;
            Scheduler.Cycles += 0x1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            // The return address is popped into R0, so R0 carries no result.
            ctx.R0 = Memory.Read32(ctx.R13, 0);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
            if ((ctx.R0 & ~1u) != savedLR)
            {
                if (((ctx.R0 & ~1u) - 134909814U) < 0x26)
                    throw Recomp.JumpError(nameof(sub_80A8F74), 0x80a8f94, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        
        /// <summary>
        /// For the 16-bit index in R0, copies the words at entry offsets 0xC and 0x10 to R1 and
        /// R1+4, or writes two zero words when the halfword at offset 2 is -1; that halfword is
        /// returned in R0.
        /// </summary>
        public static void sub_80A8F9C(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~1u;
            if ((Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 -= 0x4, ctx.R14);
            ctx.R3 = ctx.R1 + 0x0;
            ctx.R0 = (uint)(short)ctx.R0;
            ctx.R2 = 0x3001b84;
            ctx.R1 = (ctx.R0 << 5) - ctx.R0;
            ctx.R1 <<= 0x4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            // R2 keeps the entry address, which both branches and the final read use.
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R0 = 0x2;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            ctx.R0 = 0x1;
            ctx.R0 = (uint)-ctx.R0;
            // Only the -1 case takes the zero path; C and V are set as for a compare, but only Z
            // decides the branch.
            ctx.Z = ctx.R1 - ctx.R0 == 0x0;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l0_0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 1, 0);
            ctx.R0 = 0x0;
            Memory.Write32(ctx.R3 + 0x0, ctx.R0);
            Memory.Write32((ctx.R3 + 0x4), ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l0;
        l0_0:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 0, 0, 3, 1);
            ctx.R0 = Loads.Word(ctx.R2 + 0xc, 1612210200u);
            ctx.R1 = Loads.Word(ctx.R2 + 0x10, 1616470105u);
            Memory.Write32(ctx.R3 + 0x0, ctx.R0);
            Memory.Write32((ctx.R3 + 0x4), ctx.R1);
        l0:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R1 = 0x2;
            ctx.N = false;
            ctx.Z = false;
            // The return value is the signed halfword at entry+2, read again after the branch, so
            // it is -1 for an empty entry.
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 1191724808u);
            // The return address goes into R1, which leaves R0 as the result.
            ctx.R1 = Memory.Read32(ctx.R13, 3036722432u);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            if ((ctx.R1 & ~1u) != savedLR)
            {
                if (((ctx.R1 & ~1u) - 134909854U) < 0x3a)
                    throw Recomp.JumpError(nameof(sub_80A8F9C), 0x80a8fd6, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        
        /// <summary>
        /// Works like sub_80A8F9C, but each output word is the sum of two entry fields: word 0x144
        /// plus word 0x14 at R1, and word 0x148 plus word 0x18 at R1+4. A halfword of -1 at offset
        /// 2 writes zeros instead.
        /// </summary>
        public static void sub_80A8FD8(RecompContext ctx)
        {
            uint savedLR = ctx.R14 & ~1u;
            if ((Scheduler.Cycles += 0x3 + CPUTiming.ROMFetch(9, 2, 4, 0, 3)) >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            Memory.Write32(ctx.R13 -= 0x4, ctx.R14);
            ctx.R3 = ctx.R1 + 0x0;
            ctx.R0 = (uint)(short)ctx.R0;
            ctx.R2 = 0x3001b84;
            ctx.R1 = (ctx.R0 << 5) - ctx.R0;
            ctx.R1 <<= 0x4;
            ctx.R0 = Loads.Word(ctx.R2, 537010178u);
            ctx.R2 = ctx.R0 + ctx.R1;
            ctx.R0 = 0x2;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0, 1111507520u);
            ctx.R0 = 0x1;
            ctx.R0 = (uint)-ctx.R0;
            ctx.Z = ctx.R1 - ctx.R0 == 0x0;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto l1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 0x0;
            // Only the first word is written here; l1_2 writes R0, still 0, as the second.
            Memory.Write32(ctx.R3 + 0x0, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto l1_2;
        l1:
            Scheduler.Cycles += 0x4 + CPUTiming.ROMFetch(5, 1, 3, 2, 2);
            ctx.R1 = 0xa2;
            // 0xa2<<1 is 0x144 (324), inside the 496-byte entry; 0xa4<<1 below gives 0x148 (328).
            ctx.R1 <<= 0x1;
            ctx.R0 = ctx.R2 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = Loads.Word(ctx.R2 + 0x14, 1612210200u);
            // Both sums wrap modulo 2^32.
            ctx.R0 += ctx.R1;
            Memory.Write32(ctx.R3 + 0x0, ctx.R0);
            ctx.R1 = 0xa4;
            ctx.R1 <<= 0x1;
            ctx.R0 = ctx.R2 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, 406853696u);
            ctx.R1 = Loads.Word(ctx.R2 + 0x18, 1616404568u);
            // The second sum stays in R0 and is stored at l1_2, the same store the zero path uses.
            uint sum = ctx.R0 + ctx.R1;
            ctx.C = sum < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ sum) & (ctx.R1 ^ sum)) < 0;
            ctx.R0 = sum;
        l1_2:
            Scheduler.Cycles += 0x2 + CPUTiming.ROMFetch(0, 1, 2, 1, 1);
            Memory.Write32((ctx.R3 + 0x4), ctx.R0);
            ctx.R1 = 0x2;
            ctx.N = false;
            ctx.Z = false;
            // Returns the signed halfword at entry+2 in R0.
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1, 1191724808u);
            ctx.R1 = Memory.Read32(ctx.R13, 3037771024u);
            ctx.R13 += 0x4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1u) != 0);
            if ((ctx.R1 & ~1u) != savedLR)
            {
                // Addresses in the 0x4e bytes from 134909914 throw; others go to IndirectJump.
                if (((ctx.R1 & ~1u) - 134909914U) < 0x4e)
                    throw Recomp.JumpError(nameof(sub_80A8FD8), 0x80a9026, ctx.R1);
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
