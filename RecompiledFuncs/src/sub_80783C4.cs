/*
 * Runs one routine against the emulated CPU state in ctx. It takes a first argument in R0, an
 * entity in R1 and a byte in R2, and it charges Cycles for every stretch of code. When
 * EntityIsValid accepts the entity and SafeguardIsActive returns zero, it reads the byte at offset
 * 200 of the block that the entity's word at +112 points to. If that byte is already 2, it only
 * shows one message; otherwise it rewrites bytes 200 to 204, walks a 20-slot entity table twice
 * and ends with UpdateStatusIconFlags. Each helper call is followed by an unwind check, and the
 * epilogue restores R4 to R10 before returning through the popped address.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Register use: R0 is kept in R5, R1 (the entity given to most helpers) in R7, and the low
        /// byte of R2 in stack slot +24. On exit R0 holds the popped return address, not a result.
        /// </summary>
        public static void sub_80783C4(RecompContext ctx)
        {
            // Return address with bit 0 cleared; the epilogue compares the popped address against
            // it to tell a plain return from a jump elsewhere.
            uint bracket_pc = ctx.R14 & ~1u;
            // Each ROMFetch charge covers the instructions of the stretch that follows; once
            // Cycles reaches NextEvent, the scheduled events are handled before more work is done.
            Cycles += ROMFetch(8, 3, 3, 0, 0);
            if(Cycles >= NextEvent)
            {
                HandleEvents(ctx);
            }
            // Pushes R4-R7 and R14 as one five-word block at the new stack top and credits
            // SequentialSaving for the burst; the epilogue pops them in the same layout.
            ctx.R13 = ctx.R13 - 20;
            Write32(ctx.R13 + 0, ctx.R4);
            Write32(ctx.R13 + 4, ctx.R5);
            Write32(ctx.R13 + 8, ctx.R6);
            Write32(ctx.R13 + 12, ctx.R7);
            Write32(ctx.R13 + 16, ctx.R14);
            Cycles -= SequentialSaving(ctx.R13, 5);
            // R8-R10 are saved by way of R5-R7 and pushed as a three-word block below the first
            // one; the epilogue brings them back through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            ctx.R13 = ctx.R13 - 12;
            Write32(ctx.R13 + 0, ctx.R5);
            Write32(ctx.R13 + 4, ctx.R6);
            Write32(ctx.R13 + 8, ctx.R7);
            Cycles -= SequentialSaving(ctx.R13, 3);
            // Reserves 36 bytes of locals: +0..+23 is a scratch copy used around AIMovement, +24
            // holds the argument byte, and +28 and +32 hold two byte addresses.
            ctx.R13 = ctx.R13 - 36;
            ctx.R5 = ctx.R0;
            ctx.R7 = ctx.R1;
            // Shifting left then right by 24 keeps only the low byte, zero-extended: R2 = 0x1234
            // becomes 0x34.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            Write32(ctx.R13 + 24, ctx.R2);
            // R0 = entity is the only argument; the flags are set as for adding zero, so C and V
            // always come out false.
            ctx.R0 = ctx.R7 + 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 < ctx.R7;
            ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the return address with bit 0 set, and TryResumeAt gets the same address
            // with bit 0 clear. An unwind in progress either re-enters this method there or, if it
            // cannot, abandons it by returning.
            ctx.R14 = 0x80783E1;
            EntityIsValid(ctx);
            if(IsUnwinding && !TryResumeAt(0x80783E0)) return;
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the helper's result counts: 0x100 shifts to 0 and is treated as
            // false, while 0x01 is true. A zero result skips everything and goes to the epilogue.
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)(ctx.R0 - 0) < 0;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
            if(ctx.Z == false)
            {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                // SafeguardIsActive gets R0 = the first argument, R1 = the entity and R2 = 1.
                ctx.R0 = ctx.R5;
                ctx.R1 = ctx.R7 + 0;
                ctx.C = ctx.R1 < ctx.R7;
                ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                ctx.R2 = 1;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80783F3;
                SafeguardIsActive(ctx);
                if(IsUnwinding && !TryResumeAt(0x80783F2)) return;
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.N = (int)(ctx.R0 - 0) < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ (ctx.R0 - 0))) < 0;
                // Work continues only when the low byte of SafeguardIsActive's result is zero.
                if(ctx.Z == true)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    // R4 becomes the word at entity+112, a base pointer whose bytes 200 to 204 are
                    // rewritten further down.
                    ctx.R4 = Word(ctx.R7 + 112, 0x1C391C39);
                    // SubstitutePlaceholderStringTags is called with R0 = 0x202DF98, R1 = the
                    // entity and R2 = 0.
                    ctx.R0 = 0x202DF98;
                    ctx.R1 = ctx.R7 + 0;
                    ctx.C = ctx.R1 < ctx.R7;
                    ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                    ctx.R2 = 0;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8078407;
                    SubstitutePlaceholderStringTags(ctx);
                    if(IsUnwinding && !TryResumeAt(0x8078406)) return;
                    // R1 is set to the address of byte +200 here, and the full path later keeps
                    // that address in R8.
                    Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R4;
                    ctx.R1 = ctx.R1 + 200;
                    ctx.R0 = Read8(ctx.R1, 0xD10BD10B);
                    // A byte of exactly 2 takes the short path that only shows a message; any
                    // other value runs the full update.
                    ctx.Z = ctx.R0 == 2;
                    if(ctx.Z == false)
                    {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += ROMFetch(10, 2, 1, 0, 0);
                        // Before the loop, R8-R10 and stack slots +28 and +32 receive the
                        // addresses of bytes 200 to 204, so they are at hand after the loop. R6 is
                        // the table index and starts at 0.
                        ctx.R6 = 0;
                        ctx.R8 = ctx.R1;
                        ctx.R0 = 201 + ctx.R4;
                        ctx.R9 = ctx.R0;
                        ctx.R1 = 202 + ctx.R4;
                        ctx.R10 = ctx.R1;
                        ctx.R2 = ctx.R4 + 203;
                        Write32(ctx.R13 + 28, ctx.R2);
                        ctx.R4 = ctx.R4 + 204;
                        Write32(ctx.R13 + 32, ctx.R4);
                        do
                        {
                            // Each pass charges its fetch cost and handles due events, so a long
                            // loop does not run far past NextEvent.
                            Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                            if(Cycles >= NextEvent)
                            {
                                HandleEvents(ctx);
                            }
                            // Slot address = (word at 0x203B418) + 0x135CC + index*4; for index 3
                            // that is base + 0x135D8. The word stored in the slot is the entity
                            // checked next.
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Word(ctx.R0, 0x4B4D4B4D);
                            ctx.R1 = ctx.R6 << 2;
                            ctx.R3 = 0x135CC;
                            ctx.R0 = ctx.R0 + ctx.R3;
                            ctx.R0 = ctx.R0 + ctx.R1;
                            ctx.R4 = Word(ctx.R0, 0xF7CCF7CC);
                            ctx.R0 = ctx.R4 + 0;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            ctx.C = ctx.R0 < ctx.R4;
                            ctx.V = (int)((ctx.R4 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8078457;
                            EntityIsValid(ctx);
                            if(IsUnwinding && !TryResumeAt(0x8078456)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            // Entries that fail EntityIsValid (low result byte zero) go straight
                            // to the index step.
                            if(ctx.Z == true)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += ROMFetch(2, 0, 0, 0, 0);
                                // The entity passed in is skipped, so only other entries are
                                // changed here.
                                ctx.Z = ctx.R7 == ctx.R4;
                                if(ctx.Z == true)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(4, 0, 2, 0, 2);
                                    // Reads byte +200 of that entry's own base block, which its
                                    // word at +112 points to.
                                    ctx.R0 = Word(ctx.R4 + 112, 0x78007800);
                                    ctx.R0 = ctx.R0 + 200;
                                    ctx.R0 = Read8(ctx.R0, 0x06000600);
                                    // Subtracting 2 and keeping the low byte maps 2 to 0 and 3 to
                                    // 1, while 0 and 1 wrap to 0xFE and 0xFF. The unsigned test
                                    // below lets only results 0 and 1 through, so only entries
                                    // whose byte is 2 or 3 are handled.
                                    ctx.R0 = ctx.R0 - 2;
                                    ctx.R0 = ctx.R0 << 24;
                                    ctx.R0 = ctx.R0 >> 24;
                                    ctx.Z = ctx.R0 == 1;
                                    ctx.C = ctx.R0 >= 1;
                                    // C set with Z clear means the result is above 1 unsigned;
                                    // such entries are left alone.
                                    if(ctx.C && !ctx.Z)
                                    {
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Cycles += ROMFetch(5, 0, 0, 0, 0);
                                        // EndCurseClassStatus gets R0 = the first argument, R1 =
                                        // this entry and R2 = 0; DungeonRunFrameActions is then
                                        // called with R0 = 42.
                                        ctx.R0 = ctx.R5;
                                        ctx.R1 = ctx.R4 + 0;
                                        ctx.C = ctx.R1 < ctx.R4;
                                        ctx.V = (int)((ctx.R4 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                                        ctx.R2 = 0;
                                        ctx.N = (int)ctx.R2 < 0;
                                        ctx.Z = ctx.R2 == 0;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x807847B;
                                        EndCurseClassStatus(ctx);
                                        if(IsUnwinding && !TryResumeAt(0x807847A)) return;
                                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                                        ctx.R0 = 42;
                                        ctx.N = (int)ctx.R0 < 0;
                                        ctx.Z = ctx.R0 == 0;
                                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                                        ctx.R14 = 0x8078481;
                                        DungeonRunFrameActions(ctx);
                                        if(IsUnwinding && !TryResumeAt(0x8078480)) return;
                                    }
                                }
                            }
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = ctx.R6 + 1;
                            ctx.N = (int)(ctx.R6 - 19) < 0;
                            ctx.Z = ctx.R6 == 19;
                            ctx.V = (int)((ctx.R6 ^ 19) & (ctx.R6 ^ (ctx.R6 - 19))) < 0;
                            // The exit test is a signed greater-than against 19, so the loop
                            // leaves only once R6 reaches 20. Indexes 0 to 19 are visited, twenty
                            // slots in all.
                            if(ctx.Z == false && ctx.N == ctx.V) break;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } while(true);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // After the scan, sub_8041D38 gets the entity alone. The tag substitution
                        // is then repeated with the same three arguments as before.
                        ctx.R0 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807848D;
                        sub_8041D38(ctx);
                        if(IsUnwinding && !TryResumeAt(0x807848C)) return;
                        Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 0x202DF98;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.C = ctx.R1 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                        ctx.R2 = 0;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8078497;
                        SubstitutePlaceholderStringTags(ctx);
                        if(IsUnwinding && !TryResumeAt(0x8078496)) return;
                        Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                        // R8 still holds the address of byte +200. The byte is read before 2 is
                        // stored there below, so this check sees the value left by the calls
                        // above.
                        ctx.R4 = ctx.R8;
                        ctx.R0 = Read8(ctx.R4, 0xD004D004);
                        ctx.Z = ctx.R0 == 0;
                        if(ctx.Z == true)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // A nonzero byte first calls EndCurseClassStatus with R2 = 2 instead
                            // of 0.
                            Cycles += ROMFetch(5, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            ctx.R1 = ctx.R7 + 0;
                            ctx.C = ctx.R1 < ctx.R7;
                            ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                            ctx.R2 = 2;
                            ctx.N = (int)ctx.R2 < 0;
                            ctx.Z = ctx.R2 == 0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80784A9;
                            EndCurseClassStatus(ctx);
                            if(IsUnwinding && !TryResumeAt(0x80784A8)) return;
                        }
                        // Writes 2 to byte +200. A later call that finds 2 there takes the short,
                        // message-only path.
                        Cycles += 4 + ROMFetch(7, 4, 4, 3, 1);
                        ctx.R4 = 0;
                        ctx.R0 = 2;
                        ctx.R1 = ctx.R8;
                        Write8(ctx.R1, (byte)ctx.R0);
                        // Byte +201 gets byte 6 of the first argument's own base block (its word
                        // at +112), and byte +202 gets the argument byte saved at stack +24.
                        ctx.R0 = Word(ctx.R5 + 112, 0x464A464A);
                        ctx.R0 = Read8(ctx.R0 + 6, 0x70107010);
                        ctx.R2 = ctx.R9;
                        Write8(ctx.R2, (byte)ctx.R0);
                        ctx.R3 = ctx.R13;
                        ctx.R0 = Read8(ctx.R3 + 24, 0x70187018);
                        ctx.R3 = ctx.R10;
                        Write8(ctx.R3, (byte)ctx.R0);
                        // CalculateStatusTurns gets R0 = the entity, R1 = 0x80F4ED0 and R2 = 1.
                        ctx.R1 = 0x80F4ED0;
                        ctx.R0 = ctx.R7 + 0;
                        ctx.C = ctx.R0 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                        ctx.R2 = 1;
                        ctx.N = (int)ctx.R2 < 0;
                        ctx.Z = ctx.R2 == 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80784CB;
                        CalculateStatusTurns(ctx);
                        if(IsUnwinding && !TryResumeAt(0x80784CA)) return;
                        Cycles += 2 + ROMFetch(3, 0, 1, 3, 1);
                        // The result plus 1 is stored as a byte through the address saved at stack
                        // +28 (byte +203); a result of 0xFF wraps to 0.
                        ctx.R0 = ctx.R0 + 1;
                        ctx.R1 = Word(ctx.R13 + 28, 0x9A089A08);
                        Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R2 = Word(ctx.R13 + 32, 0x1C381C38);
                        // Byte +204, reached through stack slot +32, gets R4, which was set to 0
                        // at the start of this block.
                        Write8(ctx.R2, (byte)ctx.R4);
                        ctx.R0 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80784DB;
                        sub_806CEBC(ctx);
                        if(IsUnwinding && !TryResumeAt(0x80784DA)) return;
                        // The result of sub_806CEBC is cut to its low byte and passed as R1 to
                        // sub_806CCB4, with the entity in R0.
                        Cycles += ROMFetch(6, 0, 0, 0, 0);
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 << 24;
                        ctx.R1 = ctx.R1 >> 24;
                        ctx.R0 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80784E7;
                        sub_806CCB4(ctx);
                        if(IsUnwinding && !TryResumeAt(0x80784E6)) return;
                        Cycles += 5 + ROMFetch(7, 4, 2, 4, 1);
                        // Sets the byte at (word at 0x203B418) + 0x37FC to 1.
                        ctx.R0 = 0x203B418;
                        ctx.R0 = Word(ctx.R0, 0x18C018C0);
                        ctx.R3 = 0x37FC;
                        ctx.R0 = ctx.R0 + ctx.R3;
                        ctx.R1 = 1;
                        Write8(ctx.R0, (byte)ctx.R1);
                        // R2 is the word read from 0x80FB978. With R0 = the first argument and R1
                        // = the entity, it is the third argument of the message call.
                        ctx.R0 = 0x80FB978;
                        ctx.R2 = Word(ctx.R0, 0x1C391C39);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = ctx.R1 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x80784FF;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if(IsUnwinding && !TryResumeAt(0x80784FE)) return;
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // Second pass over the same twenty slots: R6 is again the index, and R8
                        // holds the zero that is written into each valid entry.
                        ctx.R6 = 0;
                        ctx.R8 = ctx.R6;
                        do
                        {
                            Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                            if(Cycles >= NextEvent)
                            {
                                HandleEvents(ctx);
                            }
                            ctx.R0 = 0x203B418;
                            ctx.R0 = Word(ctx.R0, 0x4C1D4C1D);
                            ctx.R1 = ctx.R6 << 2;
                            ctx.R4 = 0x135CC;
                            ctx.R0 = ctx.R0 + ctx.R4;
                            // entryAddress is the same slot address as in the first loop; the
                            // flags come from that addition.
                            uint entryAddress = ctx.R0 + ctx.R1;
                            ctx.N = (int)entryAddress < 0;
                            ctx.Z = entryAddress == 0;
                            ctx.C = entryAddress < ctx.R0;
                            ctx.V = (int)((ctx.R0 ^ entryAddress) & (ctx.R1 ^ entryAddress)) < 0;
                            ctx.R0 = entryAddress;
                            ctx.R0 = Word(ctx.R0, 0xF7CCF7CC);
                            // R9 keeps the slot's entity across EntityIsValid, because R0 is
                            // replaced by its result.
                            ctx.R9 = ctx.R0;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8078517;
                            EntityIsValid(ctx);
                            if(IsUnwinding && !TryResumeAt(0x8078516)) return;
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = ctx.R0 == 0;
                            if(ctx.Z == true)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // Unlike the first loop, this one does not skip the entity passed
                                // in. Every valid slot gets byte +120 = 6, word +128 = 0 and
                                // halfword +124 = 0 in its base block.
                                Cycles += 2 + ROMFetch(6, 3, 4, 1, 1);
                                ctx.R5 = ctx.R9;
                                ctx.R4 = Word(ctx.R5 + 112, 0x31783178);
                                ctx.R1 = ctx.R4;
                                ctx.R1 = ctx.R1 + 120;
                                ctx.R0 = 6;
                                Write8(ctx.R1, (byte)ctx.R0);
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 128;
                                ctx.R1 = ctx.R8;
                                Write32(ctx.R0, ctx.R1);
                                ctx.R0 = ctx.R0 - 4;
                                Write16(ctx.R0, (ushort)ctx.R1);
                                // Entries whose byte +7 is nonzero skip the AIMovement step.
                                ctx.R0 = Read8(ctx.R4 + 7, 0xD111D111);
                                ctx.Z = ctx.R0 == 0;
                                if(ctx.Z == false)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Cycles += 2 + ROMFetch(6, 0, 1, 3, 1);
                                    // Copies the 24 bytes at +68..+91 into stack +0..+23 as two
                                    // 12-byte bursts, each credited with SequentialSaving. R5
                                    // serves as scratch here, so it no longer holds the first
                                    // argument.
                                    ctx.R1 = ctx.R13;
                                    ctx.R0 = ctx.R4;
                                    ctx.R0 = ctx.R0 + 68;
                                    ctx.C = ctx.R0 < ctx.R4;
                                    ctx.V = (int)((ctx.R4 ^ ctx.R0) & (68 ^ ctx.R0)) < 0;
                                    ctx.R2 = Read32(ctx.R0 + 0, 0xC82CC82C);
                                    ctx.R3 = Read32(ctx.R0 + 4, 0xC82CC82C);
                                    ctx.R5 = Read32(ctx.R0 + 8, 0xC82CC82C);
                                    Cycles -= SequentialSaving(ctx.R0, 3);
                                    ctx.R0 = ctx.R0 + 12;
                                    Write32(ctx.R1 + 0, ctx.R2);
                                    Write32(ctx.R1 + 4, ctx.R3);
                                    Write32(ctx.R1 + 8, ctx.R5);
                                    Cycles -= SequentialSaving(ctx.R1, 3);
                                    ctx.R1 = ctx.R1 + 12;
                                    ctx.R2 = Read32(ctx.R0 + 0, 0x46484648);
                                    ctx.R3 = Read32(ctx.R0 + 4, 0x46484648);
                                    ctx.R5 = Read32(ctx.R0 + 8, 0x46484648);
                                    Cycles -= SequentialSaving(ctx.R0, 3);
                                    ctx.R0 = ctx.R0 + 12;
                                    Write32(ctx.R1 + 0, ctx.R2);
                                    Write32(ctx.R1 + 4, ctx.R3);
                                    Write32(ctx.R1 + 8, ctx.R5);
                                    Cycles -= SequentialSaving(ctx.R1, 3);
                                    ctx.R1 = ctx.R1 + 12;
                                    // AIMovement is called with R0 = the entity and R1 = 1.
                                    ctx.R0 = ctx.R9;
                                    ctx.R1 = 1;
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0;
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x8078551;
                                    AIMovement(ctx);
                                    if(IsUnwinding && !TryResumeAt(0x8078550)) return;
                                    Cycles += 2 + ROMFetch(3, 0, 0, 3, 1);
                                    // The stack copy is written back over +68..+91 through the
                                    // base pointer in R4, so those 24 bytes end up as they were
                                    // before AIMovement. R4 is reused for data only after the
                                    // destination address is already in R1.
                                    ctx.R1 = ctx.R4;
                                    ctx.R1 = ctx.R1 + 68;
                                    ctx.R0 = ctx.R13;
                                    ctx.R2 = Read32(ctx.R0 + 0, 0xC82CC82C);
                                    ctx.R3 = Read32(ctx.R0 + 4, 0xC82CC82C);
                                    ctx.R4 = Read32(ctx.R0 + 8, 0xC82CC82C);
                                    Cycles -= SequentialSaving(ctx.R0, 3);
                                    ctx.R0 = ctx.R0 + 12;
                                    Write32(ctx.R1 + 0, ctx.R2);
                                    Write32(ctx.R1 + 4, ctx.R3);
                                    Write32(ctx.R1 + 8, ctx.R4);
                                    Cycles -= SequentialSaving(ctx.R1, 3);
                                    ctx.R1 = ctx.R1 + 12;
                                    ctx.R2 = Read32(ctx.R0 + 0, 0x36013601);
                                    ctx.R3 = Read32(ctx.R0 + 4, 0x36013601);
                                    ctx.R5 = Read32(ctx.R0 + 8, 0x36013601);
                                    Cycles -= SequentialSaving(ctx.R0, 3);
                                    ctx.R0 = ctx.R0 + 12;
                                    Write32(ctx.R1 + 0, ctx.R2);
                                    Write32(ctx.R1 + 4, ctx.R3);
                                    Write32(ctx.R1 + 8, ctx.R5);
                                    Cycles -= SequentialSaving(ctx.R1, 3);
                                    ctx.R1 = ctx.R1 + 12;
                                }
                            }
                            // Same exit rule as the first loop: twenty passes, indexes 0 to 19.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            ctx.R6 = ctx.R6 + 1;
                            ctx.N = (int)(ctx.R6 - 19) < 0;
                            ctx.Z = ctx.R6 == 19;
                            ctx.V = (int)((ctx.R6 ^ 19) & (ctx.R6 ^ (ctx.R6 - 19))) < 0;
                            if(ctx.Z == false && ctx.N == ctx.V) break;
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } while(true);
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // UpdateStatusIconFlags, called with the entity alone, closes the full
                        // path.
                        ctx.R0 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0;
                        ctx.C = ctx.R0 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807856B;
                        UpdateStatusIconFlags(ctx);
                        if(IsUnwinding && !TryResumeAt(0x807856A)) return;
                    }
                    else
                    {
                        // Byte +200 was already 2, so the only action is a message call with R0 =
                        // the first argument, R1 = the entity and R2 = the word at 0x80FB994.
                        Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FB994;
                        ctx.R2 = Word(ctx.R0, 0x1C391C39);
                        ctx.R0 = ctx.R5;
                        ctx.R1 = ctx.R7 + 0;
                        ctx.N = (int)ctx.R1 < 0;
                        ctx.Z = ctx.R1 == 0;
                        ctx.C = ctx.R1 < ctx.R7;
                        ctx.V = (int)((ctx.R7 ^ ctx.R1) & (0 ^ ctx.R1)) < 0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x807841D;
                        TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if(IsUnwinding && !TryResumeAt(0x807841C)) return;
                        Cycles += ROMFetch(1, 0, 0, 0, 0);
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                else
                {
                    // SafeguardIsActive returned nonzero: only the branch cost is charged before
                    // the shared epilogue.
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            else
            {
                // EntityIsValid refused the entity, so nothing is changed and only the branch cost
                // is charged.
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            // Frees the 36 bytes of locals and pops the three saved words back into R8-R10 through
            // R3-R5. It then pops R4-R7 and finally the saved R14 into R0, mirroring the pushes
            // made on entry.
            Cycles += 3 + ROMFetch(3, 0, 2, 1, 2);
            ctx.R13 = ctx.R13 + 36;
            ctx.R3 = Read32(ctx.R13 + 0, 0x46A146A1);
            ctx.R4 = Read32(ctx.R13 + 4, 0x46A146A1);
            ctx.R5 = Read32(ctx.R13 + 8, 0x46A146A1);
            Cycles -= SequentialSaving(ctx.R13, 3);
            ctx.R13 = ctx.R13 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            ctx.R4 = Read32(ctx.R13 + 0, 0x47004700);
            ctx.R5 = Read32(ctx.R13 + 4, 0x47004700);
            ctx.R6 = Read32(ctx.R13 + 8, 0x47004700);
            ctx.R7 = Read32(ctx.R13 + 12, 0x47004700);
            Cycles -= SequentialSaving(ctx.R13, 4);
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = Read32(ctx.R13 + 0, 0);
            ctx.R13 = ctx.R13 + 4;
            // The return costs jump cycles. When the popped address equals the entry R14, with bit
            // 0 ignored, the method simply returns to its caller.
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if((ctx.R0 & ~1u) != bracket_pc)
            {
                // The unsigned subtraction acts as a range check: targets from 0x80783C6 up to,
                // but not including, 0x8078594 throw JumpError. An address below 0x80783C6 wraps
                // to a huge value and, like any other target, goes to IndirectJump.
                if((ctx.R0 & ~1u) - 0x80783C6 < 0x1CE)
                {
                    throw JumpError("sub_80783C4", 0x8078578, ctx.R0);
                }
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
