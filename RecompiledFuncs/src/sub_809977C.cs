/*
 * Sets up and updates a group of fixed-address records for code that runs on a simulated CPU. One
 * routine resets the records at 0x2039958, 0x2039968 and 0x2039980, some fields next to them and a
 * 33-slot halfword table at 0x2039998. Another stores into that table and marks each of the three
 * records, and a third reads from the table. The other routines either put a record into its
 * starting state or fill its state word and halfword fields from register arguments. Every method
 * works on the shared RecompContext registers and flags, writes through Memory, adds cycle costs
 * to Scheduler and services events once Cycles reaches NextEvent. Callers pass arguments in R0–R3
 * and set R14 to the resume address with bit 0 set; each method ends by jumping to that return
 * address.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Resets the shared state. It initialises the three records through sub_8099838 and clears
        /// the word at 0x2039978. It sets halfwords at 0x203998C, 0x2039964 and 0x2039974, calls
        /// sub_8099DD0 and sub_8099E58, then zeroes the halfword table. R4–R6 and R8 are saved on
        /// the stack and reloaded before the return.
        /// </summary>
        public static void sub_809977C(RecompContext ctx)
        {
            // Entry R14 with bit 0 cleared; the final jump compares its target with this to tell a
            // plain return from a jump elsewhere.
            var return_address = ctx.R14 & 0xFFFFFFFE;
            // Charges the entry block's cycles before any work; pending events run as soon as the
            // running total reaches NextEvent.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 7, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            // Pushes R4, R5, R6 and R14 as one 16-byte block, lowest register at the lowest
            // address, matching the pop order at the end.
            var temp_address = temp_r13 - 16;
            Memory.Write32(temp_address, ctx.R4);
            Memory.Write32(temp_address + 4, ctx.R5);
            Memory.Write32(temp_address + 8, ctx.R6);
            Memory.Write32(temp_address + 12, ctx.R14);
            // The block store is costed as sequential accesses, so the saving reported for the
            // four words is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_address, 4);
            ctx.R13 = temp_r13 - 16;
            // R8 is pushed by way of R6; the epilogue pops it first, through R3, before reloading
            // R4–R6.
            ctx.R6 = ctx.R8;
            var temp_r13_2 = ctx.R13;
            Memory.Write32(temp_r13_2 - 4, ctx.R6);
            ctx.R13 = temp_r13_2 - 4;
            // Clears the byte at 0x2039990 and the halfword at 0x2039992.
            ctx.R1 = 0x2039990;
            ctx.R0 = 0;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R1 = 0x2039992;
            ctx.R0 = 0;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            // R0 = R6 + 0 copies the first record address into R0 while setting N and Z from it; C
            // and V come out false because the addend is zero.
            ctx.R6 = 0x2039958;
            var temp_r6 = ctx.R6;
            var temp_r0 = 0;
            var temp_r0_2 = (temp_r6 + (uint)temp_r0);
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0_2 < temp_r6;
            ctx.V = (((temp_r6 ^ temp_r0_2) & (temp_r0 ^ temp_r0_2)) >> 31) != 0;
            ctx.R0 = temp_r0_2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            // R14 holds the resume address with bit 0 set. After the call, if an unwind is under
            // way and cannot resume at that address with bit 0 cleared, this method returns at
            // once and skips the rest of its work.
            ctx.R14 = 0x8099797;
            Funcs.sub_8099838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099796)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // The second record's address is also kept in R8 so the record can be reached again
            // after sub_8099DD0 returns.
            ctx.R0 = 0x2039968;
            ctx.R8 = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x809979F;
            Funcs.sub_8099838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809979E)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R4 keeps the third record's address so it can be turned into 0x2039978 once the call
            // returns.
            ctx.R4 = 0x2039980;
            var temp_r4 = ctx.R4;
            var temp_r0_3 = 0;
            var temp_r0_4 = (temp_r4 + (uint)temp_r0_3);
            ctx.N = (int)temp_r0_4 < 0;
            ctx.Z = temp_r0_4 == 0;
            ctx.C = temp_r0_4 < temp_r4;
            ctx.V = (((temp_r4 ^ temp_r0_4) & (temp_r0_3 ^ temp_r0_4)) >> 31) != 0;
            ctx.R0 = temp_r0_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x80997A7;
            Funcs.sub_8099838(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80997A6)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 3, 1);
            var temp_r4_2 = ctx.R4;
            var temp_r1 = 8;
            // 0x2039980 - 8 gives 0x2039978, where a zero word is stored next.
            var temp_r4_3 = (temp_r4_2 - (uint)temp_r1);
            ctx.V = (((temp_r4_2 ^ temp_r1) & (temp_r4_2 ^ temp_r4_3)) >> 31) != 0;
            ctx.R4 = temp_r4_3;
            ctx.R0 = 0;
            Memory.Write32(ctx.R4, ctx.R0);
            // 0x80 << 1 gives 0x100 in R5. It is stored at 0x2039978 + 20 = 0x203998C and, after
            // sub_8099DD0, at offset 12 of the second record. C takes bit 31 of 0x80, which is
            // clear.
            ctx.R5 = 0x80;
            var temp_r1_2 = (ctx.R5 << 1);
            ctx.N = (int)temp_r1_2 < 0;
            ctx.Z = temp_r1_2 == 0;
            ctx.C = (ctx.R5 & 0x80000000) != 0;
            ctx.R5 = temp_r1_2;
            Memory.Write16(ctx.R4 + 20, (ushort)ctx.R5);
            // R0 is still 0 here, so offset 12 of the first record (0x2039964) is cleared.
            Memory.Write16(ctx.R6 + 12, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x80997B9;
            Funcs.sub_8099DD0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80997B8)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
            // R8 still holds 0x2039968, so offset 12 of the second record, 0x2039974, receives the
            // low 16 bits of R5 as left after the call.
            ctx.R0 = ctx.R8;
            Memory.Write16(ctx.R0 + 12, (ushort)ctx.R5);
            var temp_r1_3 = ctx.R5;
            // R0 = R5 + 0 passes R5 to sub_8099E58 and sets N and Z from it; C and V stay false.
            var temp_r0_5 = 0;
            var temp_r0_6 = (temp_r1_3 + (uint)temp_r0_5);
            ctx.N = (int)temp_r0_6 < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.C = temp_r0_6 < temp_r1_3;
            ctx.V = (((temp_r1_3 ^ temp_r0_6) & (temp_r0_5 ^ temp_r0_6)) >> 31) != 0;
            ctx.R0 = temp_r0_6;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x80997C3;
            Funcs.sub_8099E58(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80997C2)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Table clear: R1 is the base 0x2039998, R2 is the zero to store, and R0 starts at
            // base + 64 and walks down in steps of 2.
            ctx.R1 = 0x2039998;
            ctx.R2 = 0;
            ctx.R0 = ctx.R1;
            var temp_r0_7 = ctx.R0;
            var temp_r0_8 = temp_r0_7 + 64;
            ctx.R0 = temp_r0_8;
            // Stores halfwords at offsets 64, 62 and so on down to 0, 33 in all. After the store
            // at offset 0, R0 becomes base - 2, R0 - R1 is negative and the loop ends. Events are
            // checked once per pass.
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                Memory.Write16(ctx.R0, (ushort)ctx.R2);
                var temp_r0_9 = (ctx.R0 - 2);
                ctx.R0 = temp_r0_9;
                var temp_r0_10 = ctx.R0;
                var temp_r1_4 = ctx.R1;
                var temp_r0_11 = (temp_r0_10 - temp_r1_4);
                ctx.N = (int)temp_r0_11 < 0;
                ctx.Z = temp_r0_11 == 0;
                ctx.C = temp_r0_10 >= temp_r1_4;
                ctx.V = (((temp_r0_10 ^ temp_r1_4) & (temp_r0_10 ^ temp_r0_11)) >> 31) != 0;
                // N != V is the signed less-than test: the loop stops once R0 falls below the
                // base.
                if (ctx.N != ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            // Epilogue: pops the saved R8 first (via R3), then R4–R6, then the saved R14 into R0,
            // reversing the push order.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
            var temp_r13_3 = ctx.R13;
            var temp_address_2 = temp_r13_3;
            var read_value = Memory.Read32(temp_address_2, 0xBC70BC70);
            ctx.R3 = read_value;
            ctx.R13 = temp_r13_3 + 4;
            ctx.R8 = ctx.R3;
            var temp_r13_4 = ctx.R13;
            var temp_address_3 = temp_r13_4;
            ctx.R4 = (uint)Memory.Read32(temp_address_3, 0x47004700);
            ctx.R5 = (uint)Memory.Read32(temp_address_3 + 4, 0x47004700);
            ctx.R6 = (uint)Memory.Read32(temp_address_3 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_address_3, 3);
            ctx.R13 = temp_r13_4 + 12;
            var temp_r13_5 = ctx.R13;
            var temp_address_4 = temp_r13_5;
            ctx.R0 = Memory.Read32(temp_address_4, 0x99909990);
            ctx.R13 = temp_r13_5 + 4;
            var temp_r0_12 = ctx.R0;
            // The jump cost is charged from the target address together with its bit 0.
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_12, (temp_r0_12 & 1) != 0);
            // A target equal to the entry return address is a plain return. Any other target
            // inside this routine's own address range raises JumpError, and targets outside it are
            // dispatched through IndirectJump.
            if ((temp_r0_12 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_12 & 0xFFFFFFFE) >= 0x809977E && (temp_r0_12 & 0xFFFFFFFE) < 0x80997F4)
                    throw Recomp.JumpError(nameof(sub_809977C), 0x80997DA, temp_r0_12);
                Recomp.IndirectJump(ctx, temp_r0_12);
            }
        }
        /// <summary>
        /// Stores R1's low 16 bits into the halfword table at 0x2039998, in the slot picked by the
        /// low 16 bits of R0. It then runs sub_8099848 on each of the three records, which sets a
        /// record's state word to 1 only when it is 0. Only R14 is saved on the stack; R0–R2 are
        /// left changed.
        /// </summary>
        public static void sub_80997F4(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 4, 4, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            var temp_r0 = ctx.R0;
            // On an unsigned value, (R0 << 16) >> 15 keeps the low 16 bits and doubles them,
            // giving a byte offset. R0 = 3 gives 6 and slot 0x203999E; R0 = 0x10005 gives 10.
            // Slots 0 to 32 are the ones sub_809977C clears.
            var temp_r0_2 = (temp_r0 << 16);
            ctx.R0 = temp_r0_2;
            ctx.R2 = 0x2039998;
            var temp_r0_3 = ctx.R0;
            var temp_r0_4 = (temp_r0_3 >> 15);
            ctx.R0 = temp_r0_4;
            var temp_r0_5 = ctx.R0;
            var temp_r2 = ctx.R2;
            var temp_r0_6 = (temp_r0_5 + (uint)temp_r2);
            ctx.N = (int)temp_r0_6 < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.C = temp_r0_6 < temp_r0_5;
            ctx.V = (((temp_r0_5 ^ temp_r0_6) & (temp_r2 ^ temp_r0_6)) >> 31) != 0;
            ctx.R0 = temp_r0_6;
            Memory.Write16(ctx.R0, (ushort)ctx.R1);
            // The three record addresses are passed in turn, and R14 is set to a new resume
            // address before each call.
            ctx.R0 = 0x2039958;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x8099807;
            Funcs.sub_8099848(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099806)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x2039968;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x809980D;
            Funcs.sub_8099848(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809980C)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = 0x2039980;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            ctx.R14 = 0x8099813;
            Funcs.sub_8099848(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8099812)) return;
            // Pops the saved R14 into R0 and jumps to it, returning normally when it matches the
            // entry return address.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_r13_2 = ctx.R13;
            var temp_address = temp_r13_2;
            var read_value = Memory.Read32(temp_address, 0);
            ctx.R0 = read_value;
            ctx.R13 = temp_r13_2 + 4;
            var temp_r0_7 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_7, (temp_r0_7 & 1) != 0);
            if ((temp_r0_7 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_7 & 0xFFFFFFFE) >= 0x80997F6 && (temp_r0_7 & 0xFFFFFFFE) < 0x8099828)
                    throw Recomp.JumpError(nameof(sub_80997F4), 0x8099814, temp_r0_7);
                Recomp.IndirectJump(ctx, temp_r0_7);
            }
        }
        /// <summary>
        /// Reads the halfword table slot picked by the low 16 bits of R0 and returns the loaded
        /// value in R0. It uses no stack and returns through R14 directly; R1 is left holding the
        /// table base.
        /// </summary>
        public static void sub_8099828(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 2, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r0 = ctx.R0;
            // Same index arithmetic as sub_80997F4: the low 16 bits of R0 times 2, added to
            // 0x2039998. For example, R0 = 32 reads the last cleared slot, 0x20399D8.
            var temp_r0_2 = (temp_r0 << 16);
            ctx.R0 = temp_r0_2;
            ctx.R1 = 0x2039998;
            var temp_r0_3 = ctx.R0;
            var temp_r0_4 = (temp_r0_3 >> 15);
            ctx.R0 = temp_r0_4;
            var temp_r0_5 = ctx.R0;
            var temp_r1 = ctx.R1;
            var temp_r0_6 = (temp_r0_5 + (uint)temp_r1);
            ctx.N = (int)temp_r0_6 < 0;
            ctx.Z = temp_r0_6 == 0;
            ctx.C = temp_r0_6 < temp_r0_5;
            ctx.V = (((temp_r0_5 ^ temp_r0_6) & (temp_r1 ^ temp_r0_6)) >> 31) != 0;
            ctx.R0 = temp_r0_6;
            var read_value = Loads.Halfword(ctx.R0, 0x99989998);
            ctx.R0 = read_value;
            var temp_r0_7 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_7, (temp_r0_7 & 1) != 0);
            if ((temp_r0_7 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_7 & 0xFFFFFFFE) >= 0x809982A && (temp_r0_7 & 0xFFFFFFFE) < 0x8099838)
                    throw Recomp.JumpError(nameof(sub_8099828), 0x8099832, temp_r0_7);
                Recomp.IndirectJump(ctx, temp_r0_7);
            }
        }
        /// <summary>
        /// Puts the record at R0 into its starting state: word 1 at offset 0 and zero halfwords at
        /// offsets 12, 4 and 6. R0 still points at the record afterwards and R1 ends as 0, with Z
        /// set and N clear from loading that 0.
        /// </summary>
        public static void sub_8099838(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 2, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = 1;
            Memory.Write32(ctx.R0, ctx.R1);
            var temp_r1 = 0u;
            ctx.N = (int)temp_r1 < 0;
            ctx.Z = temp_r1 == 0;
            ctx.R1 = temp_r1;
            Memory.Write16(ctx.R0 + 12, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 4, (ushort)ctx.R1);
            Memory.Write16(ctx.R0 + 6, (ushort)ctx.R1);
            var temp_r0 = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0, (temp_r0 & 1) != 0);
            if ((temp_r0 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0 & 0xFFFFFFFE) >= 0x809983A && (temp_r0 & 0xFFFFFFFE) < 0x8099846)
                    throw Recomp.JumpError(nameof(sub_8099838), 0x8099844, temp_r0);
                Recomp.IndirectJump(ctx, temp_r0);
            }
        }
        /// <summary>
        /// Sets the word at the record address in R0 to 1 when it reads 0 and leaves any other
        /// value as it is. R1 keeps the record address, while R0 is overwritten by the popped
        /// return address.
        /// </summary>
        public static void sub_8099848(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R1 = ctx.R0;
            var read_value = Loads.Word(ctx.R1, 0xD101D101);
            ctx.R0 = read_value;
            var temp_r0 = ctx.R0;
            var temp_r1 = 0;
            var temp_r0_2 = (temp_r0 - (uint)temp_r1);
            ctx.N = (int)temp_r0_2 < 0;
            ctx.Z = temp_r0_2 == 0;
            ctx.C = temp_r0 >= temp_r1;
            ctx.V = (((temp_r0 ^ temp_r1) & (temp_r0 ^ temp_r0_2)) >> 31) != 0;
            // Z from R0 - 0 is set only when the stored word is zero: a record in state 0 becomes
            // 1, while one in state 2 is left untouched.
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                var temp_r0_3 = 1u;
                ctx.N = (int)temp_r0_3 < 0;
                ctx.Z = temp_r0_3 == 0;
                ctx.R0 = temp_r0_3;
                Memory.Write32(ctx.R1, ctx.R0);
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            var temp_r13_2 = ctx.R13;
            var temp_address = temp_r13_2;
            var read_value_2 = Memory.Read32(temp_address, 0);
            ctx.R0 = read_value_2;
            ctx.R13 = temp_r13_2 + 4;
            var temp_r0_4 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_4, (temp_r0_4 & 1) != 0);
            if ((temp_r0_4 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_4 & 0xFFFFFFFE) >= 0x809984A && (temp_r0_4 & 0xFFFFFFFE) < 0x809985A)
                    throw Recomp.JumpError(nameof(sub_8099848), 0x8099858, temp_r0_4);
                Recomp.IndirectJump(ctx, temp_r0_4);
            }
        }
        /// <summary>
        /// Fills the record at R0 from the count in R1. A negative R1 (signed) is replaced by 30
        /// and gives state 2, and a positive R1 gives state 2 with R1 kept. R1 = 0 gives state 1
        /// and also sets offset 12 to 0x100. The state goes to offset 0 and the low 16 bits of R1
        /// to offsets 4 and 6.
        /// </summary>
        public static void sub_809985C(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            // R2 keeps the record pointer because R0 is reused for the state value.
            ctx.R2 = ctx.R0;
            var temp_r1 = ctx.R1;
            var temp_r1_2 = 0;
            var temp_r1_3 = (temp_r1 - (uint)temp_r1_2);
            ctx.N = (int)temp_r1_3 < 0;
            ctx.C = temp_r1 >= temp_r1_2;
            ctx.V = (((temp_r1 ^ temp_r1_2) & (temp_r1 ^ temp_r1_3)) >> 31) != 0;
            var result_set = false;
            // Comparing with 0 leaves V false, so N != V holds exactly when bit 31 of R1 is set;
            // for example, R1 = 0xFFFFFFFF becomes 30.
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                ctx.R1 = 30;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2);
                var temp_r1_4 = ctx.R1;
                var temp_r0 = 0;
                var temp_r0_2 = (temp_r1_4 - (uint)temp_r0);
                ctx.Z = temp_r0_2 == 0;
                ctx.C = temp_r1_4 >= temp_r0;
                ctx.V = (((temp_r1_4 ^ temp_r0) & (temp_r1_4 ^ temp_r0_2)) >> 31) != 0;
                // Only R1 == 0 reaches the branch that writes offset 12 and picks state 1;
                // result_set then skips the default state below.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1);
                    ctx.R0 = 0x80;
                    var temp_r1_5 = (ctx.R0 << 1);
                    ctx.C = (ctx.R0 & 0x80000000) != 0;
                    ctx.R0 = temp_r1_5;
                    Memory.Write16(ctx.R2 + 12, (ushort)ctx.R0);
                    var temp_r0_3 = 1u;
                    ctx.N = (int)temp_r0_3 < 0;
                    ctx.Z = temp_r0_3 == 0;
                    ctx.R0 = temp_r0_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    result_set = true;
                }
            }
            // Default for both the negative and the positive case: state 2.
            if (!result_set)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                var temp_r0_4 = 2u;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0;
                ctx.R0 = temp_r0_4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 3);
            // Common tail. R1 = 5 stores word 2 and halfwords 5 and 5; R1 = -1 stores 2, 30 and
            // 30; R1 = 0 stores 1, 0 and 0.
            Memory.Write32(ctx.R2, ctx.R0);
            Memory.Write16(ctx.R2 + 4, (ushort)ctx.R1);
            Memory.Write16(ctx.R2 + 6, (ushort)ctx.R1);
            var temp_r13_2 = ctx.R13;
            var temp_address = temp_r13_2;
            var read_value = Memory.Read32(temp_address, 0xB500B500);
            ctx.R0 = read_value;
            ctx.R13 = temp_r13_2 + 4;
            var temp_r0_5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_5, (temp_r0_5 & 1) != 0);
            if ((temp_r0_5 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_5 & 0xFFFFFFFE) >= 0x809985E && (temp_r0_5 & 0xFFFFFFFE) < 0x8099880)
                    throw Recomp.JumpError(nameof(sub_809985C), 0x809987E, temp_r0_5);
                Recomp.IndirectJump(ctx, temp_r0_5);
            }
        }
        /// <summary>
        /// Same layout and branches as sub_809985C, with two differences: the default state is 3
        /// instead of 2, and for R1 = 0 offset 12 receives R1, that is 0, rather than 0x100.
        /// </summary>
        public static void sub_8099880(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            Memory.Write32(temp_r13 - 4, ctx.R14);
            ctx.R13 = temp_r13 - 4;
            ctx.R2 = ctx.R0;
            var temp_r1 = ctx.R1;
            var temp_r1_2 = 0;
            var temp_r1_3 = (temp_r1 - (uint)temp_r1_2);
            ctx.N = (int)temp_r1_3 < 0;
            ctx.C = temp_r1 >= temp_r1_2;
            ctx.V = (((temp_r1 ^ temp_r1_2) & (temp_r1 ^ temp_r1_3)) >> 31) != 0;
            var result_set = false;
            if (ctx.N != ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                ctx.R1 = 30;
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2);
                var temp_r1_4 = ctx.R1;
                var temp_r0 = 0;
                var temp_r0_2 = (temp_r1_4 - (uint)temp_r0);
                ctx.Z = temp_r0_2 == 0;
                ctx.C = temp_r1_4 >= temp_r0;
                ctx.V = (((temp_r1_4 ^ temp_r0) & (temp_r1_4 ^ temp_r0_2)) >> 31) != 0;
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1);
                    Memory.Write16(ctx.R2 + 12, (ushort)ctx.R1);
                    var temp_r0_3 = 1u;
                    ctx.N = (int)temp_r0_3 < 0;
                    ctx.Z = temp_r0_3 == 0;
                    ctx.R0 = temp_r0_3;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    result_set = true;
                }
            }
            if (!result_set)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                // Default for negative and positive R1: state 3, so R1 = 7 stores 3, 7 and 7.
                var temp_r0_4 = 3u;
                ctx.N = (int)temp_r0_4 < 0;
                ctx.Z = temp_r0_4 == 0;
                ctx.R0 = temp_r0_4;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 1, 3);
            Memory.Write32(ctx.R2, ctx.R0);
            Memory.Write16(ctx.R2 + 4, (ushort)ctx.R1);
            Memory.Write16(ctx.R2 + 6, (ushort)ctx.R1);
            var temp_r13_2 = ctx.R13;
            var temp_address = temp_r13_2;
            var read_value = Memory.Read32(temp_address, 0xB510B510);
            ctx.R0 = read_value;
            ctx.R13 = temp_r13_2 + 4;
            var temp_r0_5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_5, (temp_r0_5 & 1) != 0);
            if ((temp_r0_5 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_5 & 0xFFFFFFFE) >= 0x8099882 && (temp_r0_5 & 0xFFFFFFFE) < 0x80998A0)
                    throw Recomp.JumpError(nameof(sub_8099880), 0x809989E, temp_r0_5);
                Recomp.IndirectJump(ctx, temp_r0_5);
            }
        }
        /// <summary>
        /// Fills the record at R0 from R1 and two 16-bit values in R2 and R3, choosing the state
        /// word from their order: 5 when R2 &gt; R3, 4 when R2 &lt; R3, 1 when they are equal. The
        /// unsigned gap goes to offset 10, R1 to offsets 4 and 6, R2 to offset 12 and R3 to offset
        /// 8. A negative R1 is replaced by 30 first. R4 and R14 are saved on the stack, and R4 is
        /// reloaded before the return.
        /// </summary>
        public static void sub_80998A0(RecompContext ctx)
        {
            var return_address = ctx.R14 & 0xFFFFFFFE;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var temp_r13 = ctx.R13;
            var temp_address = temp_r13 - 8;
            Memory.Write32(temp_address, ctx.R4);
            Memory.Write32(temp_address + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_address, 2);
            ctx.R13 = temp_r13 - 8;
            ctx.R4 = ctx.R0;
            var temp_r2 = ctx.R2;
            // Shifting left 16 and then unsigned right 16 keeps only the low 16 bits, so R2 =
            // 0x12345 becomes 0x2345. R3 is treated the same way below.
            var temp_r2_2 = (temp_r2 << 16);
            ctx.R2 = temp_r2_2;
            var temp_r2_3 = ctx.R2;
            var temp_r2_4 = (temp_r2_3 >> 16);
            ctx.R2 = temp_r2_4;
            var temp_r3 = ctx.R3;
            var temp_r3_2 = (temp_r3 << 16);
            ctx.R3 = temp_r3_2;
            var temp_r3_3 = ctx.R3;
            var temp_r3_4 = (temp_r3_3 >> 16);
            ctx.R3 = temp_r3_4;
            var temp_r1 = ctx.R1;
            var temp_r1_2 = 0;
            var temp_r1_3 = (temp_r1 - (uint)temp_r1_2);
            ctx.N = (int)temp_r1_3 < 0;
            ctx.V = (((temp_r1 ^ temp_r1_2) & (temp_r1 ^ temp_r1_3)) >> 31) != 0;
            // Comparing R1 with 0 leaves V false, so N == V means R1 is not negative and is kept;
            // otherwise R1 becomes 30.
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1);
                ctx.R1 = 30;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2);
            var temp_r2_5 = ctx.R2;
            var temp_r3_5 = ctx.R3;
            var temp_r0 = (temp_r2_5 - (uint)temp_r3_5);
            ctx.Z = temp_r0 == 0;
            ctx.C = temp_r2_5 >= temp_r3_5;
            // Unsigned test: !C || Z means R2 <= R3, and the else side handles R2 > R3.
            if (!ctx.C || ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                Scheduler.Cycles += CPUTiming.ROMFetch(2);
                var temp_r2_7 = ctx.R2;
                var temp_r3_7 = ctx.R3;
                var temp_r0_3 = (temp_r2_7 - (uint)temp_r3_7);
                ctx.C = temp_r2_7 >= temp_r3_7;
                ctx.V = (((temp_r2_7 ^ temp_r3_7) & (temp_r2_7 ^ temp_r0_3)) >> 31) != 0;
                // Reached only with R2 <= R3, so C here means the two are equal: state 1 and a gap
                // of 0.
                if (ctx.C)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1);
                    ctx.R0 = 0x01;
                    Memory.Write32(ctx.R4, ctx.R0);
                    var temp_r0_5 = 0u;
                    ctx.N = (int)temp_r0_5 < 0;
                    ctx.Z = temp_r0_5 == 0;
                    ctx.R0 = temp_r0_5;
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
                    // R2 < R3: state 4 and gap R3 - R2, so R2 = 4 and R3 = 10 give 6.
                    ctx.R0 = 0x04;
                    Memory.Write32(ctx.R4, ctx.R0);
                    var temp_r3_8 = ctx.R3;
                    var temp_r2_8 = ctx.R2;
                    var temp_r0_4 = (temp_r3_8 - (uint)temp_r2_8);
                    ctx.N = (int)temp_r0_4 < 0;
                    ctx.Z = temp_r0_4 == 0;
                    ctx.C = temp_r3_8 >= temp_r2_8;
                    ctx.V = (((temp_r3_8 ^ temp_r2_8) & (temp_r3_8 ^ temp_r0_4)) >> 31) != 0;
                    ctx.R0 = temp_r0_4;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
                }
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1);
                // R2 > R3: state 5 and gap R2 - R3, so R2 = 10 and R3 = 4 give 6.
                ctx.R0 = 0x05;
                Memory.Write32(ctx.R4, ctx.R0);
                var temp_r2_6 = ctx.R2;
                var temp_r3_6 = ctx.R3;
                var temp_r0_2 = (temp_r2_6 - (uint)temp_r3_6);
                ctx.N = (int)temp_r0_2 < 0;
                ctx.Z = temp_r0_2 == 0;
                ctx.C = temp_r2_6 >= temp_r3_6;
                ctx.V = (((temp_r2_6 ^ temp_r3_6) & (temp_r2_6 ^ temp_r0_2)) >> 31) != 0;
                ctx.R0 = temp_r0_2;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 1, 1, 6);
            // Offset 10 receives the gap left in R0 by whichever branch ran.
            Memory.Write16(ctx.R4 + 10, (ushort)ctx.R0);
            Memory.Write16(ctx.R4 + 4, (ushort)ctx.R1);
            Memory.Write16(ctx.R4 + 6, (ushort)ctx.R1);
            Memory.Write16(ctx.R4 + 12, (ushort)ctx.R2);
            Memory.Write16(ctx.R4 + 8, (ushort)ctx.R3);
            var temp_r13_2 = ctx.R13;
            var temp_address_2 = temp_r13_2;
            // Pops R4 back first, then the saved R14 into R0 for the return jump.
            ctx.R4 = (uint)Memory.Read32(temp_address_2, 0x47004700);
            ctx.R13 = (uint)(temp_r13_2 + 4);
            var temp_r13_3 = ctx.R13;
            var temp_address_3 = temp_r13_3;
            var read_value = Memory.Read32(temp_address_3, 0xB510B510);
            ctx.R0 = read_value;
            ctx.R13 = temp_r13_3 + 4;
            var temp_r0_6 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(temp_r0_6, (temp_r0_6 & 1) != 0);
            if ((temp_r0_6 & 0xFFFFFFFE) != return_address)
            {
                if ((temp_r0_6 & 0xFFFFFFFE) >= 0x80998A2 && (temp_r0_6 & 0xFFFFFFFE) < 0x80998E0)
                    throw Recomp.JumpError(nameof(sub_80998A0), 0x80998DE, temp_r0_6);
                Recomp.IndirectJump(ctx, temp_r0_6);
            }
        }
    }
}
