/*
 * Reproduces a set of small routines that work on a RecompContext's registers and flags. They pack
 * and unpack a 7-bit field in a halfword, fill a stat record with table-based bonuses, look up
 * table words or bytes by an 8-bit index, pass a table string to strncpy, and list the table
 * indices that fall under a limit. Each routine first adds its fetch cost to Scheduler.Cycles and
 * calls Recomp.HandleEvents once the count reaches Scheduler.NextEvent, so pending events run
 * before guest memory is touched. Arguments arrive in R0–R2, and routines that push registers pop
 * them from R13 before leaving. Every exit runs the same link check: a target equal to the entry
 * R14 returns to the C# caller, a target inside the routine's own span throws, and any other
 * target goes to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Stores the low 16 bits of (R1 &lt;&lt; 9) | sign-extended R2 into the halfword at R0. If
        /// R2 fits in 9 bits, bits 0–8 come from R2 and bits 9–15 come from R1's low seven bits.
        /// Example: R1 = 5 and R2 = 12 give 0x0A00 | 0x000C = 0x0A0C. ExtractLevel reads this field
        /// back.
        /// </summary>
        public static void SetSpeciesLevelToExtract(RecompContext ctx)
        {
            // calleeSavedRegs holds the entry return address with bit 0 cleared. The exit check
            // compares the final jump target against it to tell a plain return from any other
            // jump.
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            // The fetch cost is charged before the event check, so an event that falls due during
            // this routine is handled first.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Shifting left 16 and then arithmetic right 16 sign-extends R2's low halfword. For
            // example, 0x0001FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF.
            ctx.R2 = (uint)(ctx.R2 << 16);
            ctx.R2 = (uint)((int)ctx.R2 >> 16);
            var tmp = (uint)(ctx.R1 << 9);
            // Carry is the last bit shifted out, bit 23 of the old R1, so it has to be read before
            // R1 is overwritten.
            ctx.C = (ctx.R1 & (1u << (32 - 9))) != 0;
            ctx.R1 = tmp;
            tmp = (uint)(ctx.R2 | ctx.R1);
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.R2 = tmp;
            // Only the low 16 bits reach memory, so R1 bits above bit 6 and any sign-extension
            // bits of R2 above bit 15 are dropped.
            Memory.Write16(ctx.R0, (ushort)ctx.R2);
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            // When the target matches the entry return address, nothing further happens and
            // control comes back to the C# caller. Any other target is checked against this
            // routine's span and then dispatched.
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // The unsigned subtraction makes addresses below 0x0808E9DA wrap to huge values,
                // so this holds only for 0x0808E9DA through 0x0808E9E3.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808E9DAu) < 10)
                {
                    throw Recomp.JumpError(nameof(SetSpeciesLevelToExtract), 0x0808E9E2u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Returns in R0 bits 9–15 of the halfword at R0, a value from 0 to 127. Example: 0x0A0C
        /// &gt;&gt; 9 = 5, which inverts SetSpeciesLevelToExtract. Carry receives bit 8, the last
        /// bit shifted out.
        /// </summary>
        public static void ExtractLevel(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Halfword(ctx.R0, 0x47704770u);
            var tmp = ctx.R0 >> 9;
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.C = (ctx.R0 & (1u << (9 - 1))) != 0;
            ctx.R0 = tmp;
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // This throws only for targets 0x0808E9E6 through 0x0808E9E9.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808E9E6u) < 4)
                {
                    throw Recomp.JumpError(nameof(ExtractLevel), 0x0808E9E8u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Fills the record at R1. The words at +0, +4, +8 and +12 get the bytes at R0+0x18 to
        /// 0x1B, and the bytes at +16 to +19 are cleared. Then the byte at R0+0x28 selects at most
        /// one bonus block: 0x13 sets +0/+16, 0x21 adds to +4/+17, 0x2B adds to both of those
        /// pairs, 0x1E to +8/+18 and 0x22 to +12/+19. A zero byte skips every check.
        /// </summary>
        public static void GetMonOffenseStats(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 4, 10, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 as four words below R13, lowest address first, and then
            // lowers R13 by 16. The epilogue pops them in the same order.
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4 * 4, ctx.R4);
            Memory.Write32(tmp - 4 * 3, ctx.R5);
            Memory.Write32(tmp - 4 * 2, ctx.R6);
            Memory.Write32(tmp - 4 * 1, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 4 * 4, 4);
            ctx.R13 = tmp - 4 * 4;
            // R3 keeps the output pointer for the whole routine, because R1 is reused as scratch
            // from here on.
            ctx.R3 = ctx.R1;
            // R2 keeps this first byte, and the 0x13 block adds its bonus to R2 instead of
            // rereading the record.
            ctx.R2 = Memory.Read8(ctx.R0 + 0x18, 0x7E417E41u);
            Memory.Write32(ctx.R3, ctx.R2);
            ctx.R1 = Memory.Read8(ctx.R0 + 0x19, 0x7E817E81u);
            Memory.Write32(ctx.R3 + 4, ctx.R1);
            ctx.R1 = Memory.Read8(ctx.R0 + 0x1a, 0x7EC17EC1u);
            Memory.Write32(ctx.R3 + 8, ctx.R1);
            ctx.R1 = Memory.Read8(ctx.R0 + 0x1b, 0x21002100u);
            Memory.Write32(ctx.R3 + 12, ctx.R1);
            // Clearing the four byte fields lets the later blocks add to them.
            ctx.R1 = 0;
            Memory.Write8(ctx.R3 + 16, (byte)ctx.R1);
            Memory.Write8(ctx.R3 + 17, (byte)ctx.R1);
            Memory.Write8(ctx.R3 + 18, (byte)ctx.R1);
            Memory.Write8(ctx.R3 + 19, (byte)ctx.R1);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0x28u;
            // Comparing with zero only sets flags, and only Z decides whether any bonus block
            // runs.
            ctx.R0 = Memory.Read8(ctx.R1, 0xD040D040u);
            tmp = ctx.R0;
            tmp = tmp - (uint)0;
            ctx.N = (int)tmp < 0;
            ctx.Z = tmp == 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ tmp)) < 0;
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // R4 and R5 both hold the selector byte. R4 serves the first four comparisons and
                // R5 the last, and neither changes inside a block, so one byte never triggers two
                // blocks.
                ctx.R4 = ctx.R0;
                ctx.R5 = ctx.R4;
                tmp = ctx.R4 - (uint)0x13;
                ctx.Z = tmp == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 2, 2);
                    ctx.R1 = 0x0810AC60u;
                    // The halfword read here is cut to its low byte when stored at +16. The same
                    // address read as a signed halfword is added to the first word. Example: a
                    // table halfword of 0xFFFE stores 0xFE and subtracts 2 from the word.
                    ctx.R0 = Loads.Halfword(ctx.R1, 0x26002600u);
                    Memory.Write8(ctx.R3 + 16, (byte)ctx.R0);
                    ctx.R6 = 0;
                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x60186018u);
                    ctx.R0 = ctx.R2 + ctx.R0;
                    Memory.Write32(ctx.R3, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R4 - (uint)0x21;
                ctx.Z = tmp == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 3, 3, 2);
                    ctx.R1 = 0x0810AC62u;
                    // The table byte is added to the byte at +17, and the store keeps only 8 bits.
                    // For example, 250 + 10 stores 4.
                    ctx.R0 = Memory.Read8(ctx.R1, 0x18801880u);
                    ctx.R2 = Memory.Read8(ctx.R3 + 17, 0x74587458u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R3 + 17, (byte)ctx.R0);
                    ctx.R6 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x18401840u);
                    ctx.R0 = Loads.Word(ctx.R3 + 4, 0x60586058u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R3 + 4, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R4 - (uint)0x2b;
                ctx.Z = tmp == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    // This block adds one table byte to both +16 and +17, and one signed halfword
                    // to both the first and the second word.
                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(1, 5, 5, 5, 2);
                    ctx.R2 = 0x0810AC68u;
                    ctx.R0 = Memory.Read8(ctx.R2, 0x19811981u);
                    ctx.R6 = Memory.Read8(ctx.R3 + 16, 0x74197419u);
                    ctx.R1 = ctx.R0 + ctx.R6;
                    Memory.Write8(ctx.R3 + 16, (byte)ctx.R1);
                    ctx.R1 = Memory.Read8(ctx.R3 + 17, 0x74587458u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write8(ctx.R3 + 17, (byte)ctx.R0);
                    ctx.R6 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R6, 0x18401840u);
                    ctx.R0 = Loads.Word(ctx.R3, 0x60186018u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R3, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R3 + 4, 0x60586058u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R3 + 4, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                tmp = ctx.R4 - (uint)0x1e;
                ctx.Z = tmp == 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 3, 3, 2);
                    ctx.R1 = 0x0810AC64u;
                    ctx.R0 = Memory.Read8(ctx.R1, 0x18801880u);
                    ctx.R2 = Memory.Read8(ctx.R3 + 18, 0x74987498u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R3 + 18, (byte)ctx.R0);
                    ctx.R6 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x18401840u);
                    ctx.R0 = Loads.Word(ctx.R3 + 8, 0x60986098u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R3 + 8, ctx.R0);
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // This comparison uses R5, the copy of the selector, and sets all four flags, but
                // only Z picks the branch.
                tmp = ctx.R5;
                var rhs = 0x22u;
                var diff = tmp - rhs;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.C = tmp >= rhs;
                ctx.V = (int)((tmp ^ rhs) & (tmp ^ diff)) < 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 3, 3, 2);
                    ctx.R1 = 0x0810AC66u;
                    ctx.R0 = Memory.Read8(ctx.R1, 0x18801880u);
                    ctx.R2 = Memory.Read8(ctx.R3 + 19, 0x74D874D8u);
                    ctx.R0 = ctx.R0 + ctx.R2;
                    Memory.Write8(ctx.R3 + 19, (byte)ctx.R0);
                    ctx.R6 = 0;
                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0x18401840u);
                    ctx.R0 = Loads.Word(ctx.R3 + 12, 0x60D860D8u);
                    tmp = ctx.R0;
                    var tmp2 = ctx.R1;
                    var result = tmp + tmp2;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < tmp;
                    ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
                    ctx.R0 = result;
                    Memory.Write32(ctx.R3 + 12, ctx.R0);
                }
            }

            // Pops R4, R5 and R6 in push order and raises R13 by 12.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            tmp = ctx.R13;
            ctx.R4 = Memory.Read32(tmp, 0x47004700u);
            ctx.R5 = Memory.Read32(tmp + 0x04, 0x47004700u);
            ctx.R6 = Memory.Read32(tmp + 0x08, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp + 3 * 4;
            tmp = ctx.R13;
            // The saved R14 is popped into R0 and becomes the jump target, so R0 leaves holding
            // the return address rather than a result.
            ctx.R0 = Memory.Read32(tmp, 0xAC60AC60u);
            ctx.R13 = tmp + 4;
            var jmpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // This throws only for targets 0x0808E9EE through 0x0808EAAF, the 194-byte span.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808E9EEu) < 194)
                {
                    throw Recomp.JumpError(nameof(GetMonOffenseStats), 0x0808EA9Au, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Returns in R0 the word at 0x08112234 + 4 × (low byte of R0). Shifting left 24 and then
        /// logically right 22 keeps the low byte and multiplies it by 4. Example: R0 = 0x105 gives
        /// offset 20, so the word at 0x08112248 is read.
        /// </summary>
        public static void GetIQSkillName(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R1 = 0x08112234u;
            ctx.R0 = ctx.R0 >> 22;
            var tmp = ctx.R0;
            var tmp2 = ctx.R1;
            var result = tmp + tmp2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < tmp;
            ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R0 = Loads.Word(ctx.R0, 0x22342234u);
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // This throws only for targets 0x0808EAB2 through 0x0808EABF.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EAB2u) < 14)
                {
                    throw Recomp.JumpError(nameof(GetIQSkillName), 0x0808EABAu, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Calls strncpy with R0 unchanged, R2 = 20 and R1 set to the word at 0x08112C14 + 4 × (low
        /// byte of R1). Example: R1 = 2 reads the word at 0x08112C1C. The routine's own return
        /// address stays on the guest stack across the call.
        /// </summary>
        public static void CopyTacticsNameToBuffer(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 3, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            // R14 has to be saved here because the call below overwrites it.
            Memory.Write32(tmp - 4 * 1, ctx.R14);
            ctx.R13 = tmp - 1 * 4;
            ctx.R1 = (uint)(ctx.R1 << 24);
            ctx.R2 = 0x08112C14u;
            ctx.R1 = ctx.R1 >> 22;
            var tmp2 = ctx.R1;
            var tmp3 = ctx.R2;
            var result = tmp2 + tmp3;
            ctx.C = result < tmp2;
            ctx.V = (int)((tmp2 ^ result) & (tmp3 ^ result)) < 0;
            ctx.R1 = result;
            ctx.R1 = Loads.Word(ctx.R1, 0xF023F023u);
            // Loading the constant 20 sets N and Z from it, so both become false. C and V keep
            // their values from the add above.
            ctx.N = (int)20 < 0;
            ctx.Z = 20 == 0;
            ctx.R2 = 20;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // The return address has bit 0 set. With that bit masked off it is 0x0808EAD2, the
            // same address TryResumeAt uses below.
            ctx.R14 = 0x0808EAD3u;
            strncpy(ctx);
            // If unwinding is in progress and it cannot resume at this call site, the routine
            // returns at once and leaves its saved word on the stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0808EAD2u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            tmp = ctx.R13;
            // Pops the saved R14 into R0, which becomes the jump target.
            ctx.R0 = Memory.Read32(tmp, 0u);
            ctx.R13 = tmp + 4;
            var jmpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // This throws only for targets 0x0808EAC2 through 0x0808EADB.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EAC2u) < 26)
                {
                    throw Recomp.JumpError(nameof(CopyTacticsNameToBuffer), 0x0808EAD4u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Uses the same byte-times-4 lookup as GetIQSkillName, but on the table at 0x0811240C.
        /// Example: R0 = 2 reads the word at 0x08112414.
        /// </summary>
        public static void GetIQSkillDescription(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R1 = 0x0811240Cu;
            ctx.R0 = ctx.R0 >> 22;
            var tmp = ctx.R0;
            var tmp2 = ctx.R1;
            var result = tmp + tmp2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < tmp;
            ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R0 = Loads.Word(ctx.R0, 0x240C240Cu);
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EADEu) < 14)
                {
                    throw Recomp.JumpError(nameof(GetIQSkillDescription), 0x0808EAE6u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Uses the same byte-times-4 lookup on the table at 0x08112CFC. Example: R0 = 1 reads the
        /// word at 0x08112D00.
        /// </summary>
        public static void GetTacticsDescription(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R1 = 0x08112CFCu;
            ctx.R0 = ctx.R0 >> 22;
            var tmp = ctx.R0;
            var tmp2 = ctx.R1;
            var result = tmp + tmp2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < tmp;
            ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R0 = Loads.Word(ctx.R0, 0x2CFC2CFCu);
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EAEEu) < 14)
                {
                    throw Recomp.JumpError(nameof(GetTacticsDescription), 0x0808EAF6u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Returns in R0 the byte at 0x0810A36B + (low byte of R0), a value from 0 to 255. The
        /// index is not scaled, so R0 = 3 reads 0x0810A36E.
        /// </summary>
        public static void TacticsTargetLeader(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            ctx.R0 = (uint)(ctx.R0 << 24);
            ctx.R0 = ctx.R0 >> 24;
            ctx.R1 = 0x0810A36Bu;
            var tmp = ctx.R0;
            var tmp2 = ctx.R1;
            var result = tmp + tmp2;
            ctx.N = (int)result < 0;
            ctx.Z = result == 0;
            ctx.C = result < tmp;
            ctx.V = (int)((tmp ^ result) & (tmp2 ^ result)) < 0;
            ctx.R0 = result;
            ctx.R0 = Memory.Read8(ctx.R0, 0xA36BA36Bu);
            var jmpTarget = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EAFEu) < 14)
                {
                    throw Recomp.JumpError(nameof(TacticsTargetLeader), 0x0808EB06u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }


        /// <summary>
        /// Builds a 12-byte list at R0. It walks 12 signed halfwords starting at 0x0810A378 and
        /// appends the index of each entry that is not greater than R1 (signed). Any remaining
        /// slots are filled with 11. Example: if only entries 0, 1 and 4 are at most R1, the buffer
        /// becomes 0, 1, 4 followed by nine 11s.
        /// </summary>
        public static void GetAvailTacticsforLvl(RecompContext ctx)
        {
            var calleeSavedRegs = (uint)(ctx.R14 & 0xFFFFFFFEu);
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            var tmp = ctx.R13;
            Memory.Write32(tmp - 4 * 4, ctx.R4);
            Memory.Write32(tmp - 4 * 3, ctx.R5);
            Memory.Write32(tmp - 4 * 2, ctx.R6);
            Memory.Write32(tmp - 4 * 1, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp - 4 * 4, 4);
            ctx.R13 = tmp - 4 * 4;
            // R4 holds the buffer and R5 the limit. R2 counts the bytes written, R3 is the entry
            // index, and R1 walks the table two bytes at a time.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R2 = 0;
            ctx.R3 = 0;
            ctx.R1 = 0x0810A378u;
            while (true)
            {
                // Events are checked on every pass of the loop, not only on entry.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                ctx.R6 = 0;
                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R6, 0xDC02DC02u);
                var Ra = ctx.R0;
                var Rb = ctx.R5;
                var diff = Ra - Rb;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0;
                ctx.V = (((Ra ^ Rb) & (Ra ^ diff)) & 0x8000_0000) != 0;
                // !Z together with N == V means signed greater-than. An entry larger than R5 is
                // skipped and an equal one is kept.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                    // The index R3 is written to the next free slot and R2 advances, so indices
                    // are stored in rising order.
                    ctx.R0 = ctx.R4 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R3);
                    ctx.R2 = ctx.R2 + 1;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R1 = ctx.R1 + 2;
                ctx.R3 = ctx.R3 + 1;
                {
                    var Ru = ctx.R3;
                    var Rv = 0xb;
                    var diff2 = Ru - Rv;
                    ctx.N = (int)diff2 < 0;
                    ctx.Z = diff2 == 0;
                    ctx.V = (((Ru ^ Rv) & (Ru ^ diff2)) & 0x8000_0000) != 0;
                }

                // The loop stops once R3 exceeds 11, so indices 0 through 11 are examined and
                // table bytes 0x0810A378 to 0x0810A38F are read.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                var Rw = ctx.R2;
                var Rx2 = 0xb;
                var diff3 = Rw - Rx2;
                ctx.N = (int)diff3 < 0;
                ctx.Z = diff3 == 0;
                ctx.C = Rw >= Rx2;
                ctx.V = (((Rw ^ Rx2) & (Rw ^ diff3)) & 0x8000_0000) != 0;
            }

            // If all 12 entries qualified, R2 is 12 and padding is skipped. Otherwise the loop
            // below writes 11 into slots R2 through 11.
            if (!ctx.Z && ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R1 = 0xb;
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent)
                        Recomp.HandleEvents(ctx);
                    ctx.R0 = ctx.R4 + ctx.R2;
                    Memory.Write8(ctx.R0, (byte)ctx.R1);
                    ctx.R2 = ctx.R2 + 1;
                    {
                        var Ry = ctx.R2;
                        var Rz = 0xb;
                        var diff4 = Ry - Rz;
                        ctx.N = (int)diff4 < 0;
                        ctx.Z = diff4 == 0;
                        ctx.C = Ry >= Rz;
                        ctx.V = (((Ry ^ Rz) & (Ry ^ diff4)) & 0x8000_0000) != 0;
                    }

                    // Padding stops once R2 passes 11, so the buffer never grows beyond 12 bytes.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            tmp = ctx.R13;
            ctx.R4 = Memory.Read32(tmp, 0x47004700u);
            ctx.R5 = Memory.Read32(tmp + 0x04, 0x47004700u);
            ctx.R6 = Memory.Read32(tmp + 0x08, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(tmp, 3);
            ctx.R13 = tmp + 3 * 4;
            tmp = ctx.R13;
            // The saved R14 is popped into R0 as the jump target, so the list is returned only
            // through memory.
            ctx.R0 = Memory.Read32(tmp, 0xA378A378u);
            ctx.R13 = tmp + 4;
            var jmpTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(jmpTarget, (jmpTarget & 1) != 0);
            if (((jmpTarget & 0xFFFFFFFEu)) != calleeSavedRegs)
            {
                // This throws only for targets 0x0808EB0E through 0x0808EB47.
                if (((jmpTarget & 0xFFFFFFFEu) - 0x0808EB0Eu) < 58)
                {
                    throw Recomp.JumpError(nameof(GetAvailTacticsforLvl), 0x0808EB42u, jmpTarget);
                }
                Recomp.IndirectJump(ctx, jmpTarget);
            }
        }

    }
}
