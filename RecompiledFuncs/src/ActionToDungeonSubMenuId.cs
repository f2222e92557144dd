/*
 * Operates on a shared list of 4-byte entries that starts at 0x0202EE44, whose length is the
 * signed word at 0x0202EE6C, and on a few fields read through entity pointers.
 * ActionToDungeonSubMenuId finds the index of the entry whose leading halfword matches a 16-bit
 * id. SetActionUnusableInDungeonSubMenu clears byte 3 of that entry. sub_8045064 reorders the
 * entries by a signed key taken from a table at 0x080F7C54, indexed by each id. IsNotAttacking,
 * EntityIsValid, GetEntityType and GetEntityRoom read entity fields through the pointer in R0.
 * Every method works only on the register context ctx (arguments in R0 and R1, results in R0, R13
 * as stack pointer, R14 as return address), adds its cost to AGBModern.Scheduler.Cycles, and calls
 * HandleEvents once that total reaches NextEvent.
 */
namespace RecompiledFuncs {
public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns in R0 the zero-based position of the first entry whose halfword at offset 0
        /// equals the low 16 bits of R0. It returns -1 (0xFFFFFFFF) when nothing matches or when
        /// the count is zero or negative. Example: with count 3, ids 5, 9 and 7, and R0 = 0x10009,
        /// masking gives 9, which matches at index 1, so R0 = 1.
        /// </summary>
        public static void ActionToDungeonSubMenuId(LibRecomp.RecompContext ctx) {
            // rec_lr keeps the caller's return address with bit 0 cleared, so the exit can tell a
            // plain return from a jump elsewhere.
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            {uint sp = ctx.R13;uint _a = sp - 8;AGBModern.Memory.Write32(_a, ctx.R4);AGBModern.Memory.Write32(_a + 4, ctx.R14);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);}
            // R4 and then R14 were stored in the two words below the old stack pointer, so the
            // pointer drops by 8 to cover them; the exit pops them in the same order.
            ctx.R13 = ctx.R13 - 8;
            // Shifting an unsigned value left and then right by 16 zero-extends the low halfword,
            // so ids are compared in the range 0 to 65535.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = ctx.R0 >> 16;
            // R1 is the running index and becomes the result on a match.
            ctx.R1 = 0;
            ctx.R0 = 0x0202EE6C;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xDA0FDA0F);
            // N and V describe 0 minus count, and N equal to V means 0 >= count as signed
            // integers. A zero or negative count therefore skips the search and returns -1.
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            if(ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // The count is read once here and kept in R3 as the loop bound, and R2 walks the
                // entries 4 bytes at a time.
                ctx.R3 = ctx.R0;
                ctx.R2 = 0x0202EE44;
                GOTO001:
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Each pass re-checks the scheduler, so pending events still run during a long
                // search.
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0xD106D106);
                // Only Z is tested, so the match is exact equality with the zero-extended id.
                ctx.Z = (ctx.R0 ^ ctx.R4) == 0;
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // On a match the index is copied to R0 as the result, and adding 0 also
                    // refreshes the flags. The jump then bypasses the -1 path.
                    ctx.R0 = ctx.R1 + 0;
                    ctx.Z = ctx.R0 == 0;
                    ctx.N = (int)ctx.R0 < 0;
                    ctx.C = ctx.R0 < ctx.R1;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO000;
                }
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 = ctx.R2 + 4;
                ctx.R1 = ctx.R1 + 1;
                // The loop continues while index < count as signed integers, that is, while N
                // differs from V.
                ctx.N = (int)(ctx.R1 - ctx.R3) < 0;
                ctx.V = (int)((ctx.R1 ^ ctx.R3) & (ctx.R1 ^ (ctx.R1 - ctx.R3))) < 0;
                if(ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO001;
                }
            }
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // Reached only when no entry matched: computing 0 - 1 leaves R0 = 0xFFFFFFFF, which is
            // -1 to a signed reader, with the flags of that subtraction.
            ctx.R0 = 1;
            ctx.Z = (0u - ctx.R0) == 0;
            ctx.N = (int)(0u - ctx.R0) < 0;
            ctx.C = 0u >= ctx.R0;
            ctx.V = (int)((0u ^ ctx.R0) & (0u ^ (0u - ctx.R0))) < 0;
            ctx.R0 = 0u - ctx.R0;
            // Common exit: it restores R4 from the stack and pops the saved return address into
            // R1, so R0 still holds the result.
            GOTO000:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint _a = ctx.R13;ctx.R4 = AGBModern.Memory.Read32(_a, 0x47084708);}
            ctx.R13 = ctx.R13 + 4;
            ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 = ctx.R13 + 4;
            // A popped address equal to rec_lr ends the method as an ordinary return. An address
            // from 0x8044fb6 up to 0x8044fee raises JumpError, and any other address is handed to
            // IndirectJump.
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & 0xFFFFFFFE) != rec_lr) {
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x8044fb6 && (ctx.R1 & 0xFFFFFFFE) < 0x8044fee) { throw LibRecomp.Recomp.JumpError("ActionToDungeonSubMenuId", 0x8044fec, ctx.R1); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Finds the first entry whose halfword id equals the low 16 bits of R0 and writes 0 to
        /// byte 3 of that entry. Later entries with the same id are left unchanged. Nothing is
        /// written when there is no match or when the count is zero or negative.
        /// </summary>
        public static void SetActionUnusableInDungeonSubMenu(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            {uint sp = ctx.R13;uint _a = sp - 12;AGBModern.Memory.Write32(_a, ctx.R4);AGBModern.Memory.Write32(_a + 4, ctx.R5);AGBModern.Memory.Write32(_a + 8, ctx.R14);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 3);}
            // Three words (R4, R5, R14) were saved, hence the 12-byte drop.
            ctx.R13 = ctx.R13 - 12;
            ctx.R0 = ctx.R0 << 16;
            ctx.R3 = ctx.R0 >> 16;
            ctx.R2 = 0;
            ctx.R1 = 0x0202EE6C;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R1, 0xDA10DA10);
            ctx.Z = ctx.R2 == ctx.R0;
            ctx.C = ctx.R2 >= ctx.R0;
            ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ (ctx.R2 - ctx.R0))) < 0;
            ctx.N = (int)(ctx.R2 - ctx.R0) < 0;
            // N equal to V means 0 >= count as signed integers, which jumps straight to the exit
            // without writing memory.
            if(ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 1, 0, 0, 1);
                // R5 holds the constant 0 to store, R4 keeps the address of the count, and R1
                // becomes the pointer to the current entry.
                ctx.R5 = 0;
                ctx.R4 = ctx.R1;
                ctx.R1 = 0x0202EE44;
                GOTO001:
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                ctx.R0 = LibRecomp.Loads.Halfword(ctx.R1, 0xD105D105);
                ctx.Z = (ctx.R0 ^ ctx.R3) == 0;
                ctx.C = ctx.R0 >= ctx.R3;
                ctx.V = (int)((ctx.R0 ^ ctx.R3) & (ctx.R0 ^ (ctx.R0 - ctx.R3))) < 0;
                ctx.N = (int)(ctx.R0 - ctx.R3) < 0;
                if(!ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                    // Clears the byte at offset 3 of the matched 4-byte entry and leaves at once,
                    // so only the first match changes.
                    AGBModern.Memory.Write8(ctx.R1 + 3, (byte)ctx.R5);
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO000;
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R1 = ctx.R1 + 4;
                ctx.R2 = ctx.R2 + 1;
                // Unlike ActionToDungeonSubMenuId, this loop re-reads the count from memory on
                // every pass, so the bound is the current value of the word at 0x0202EE6C rather
                // than a copy taken before the loop.
                ctx.R0 = LibRecomp.Loads.Word(ctx.R4, 0xDBF1DBF1);
                ctx.Z = ctx.R2 == ctx.R0;
                ctx.N = (int)(ctx.R2 - ctx.R0) < 0;
                ctx.C = ctx.R2 >= ctx.R0;
                ctx.V = (int)((ctx.R2 ^ ctx.R0) & (ctx.R2 ^ (ctx.R2 - ctx.R0))) < 0;
                if(ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO001;
                }
            }
            // The exit restores R4 and R5, then pops the return address into R0, so R0 holds that
            // address rather than a result when the method finishes.
            GOTO000:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint _a = ctx.R13;ctx.R4 = AGBModern.Memory.Read32(_a, 0x47004700);ctx.R5 = AGBModern.Memory.Read32(_a + 4, 0x47004700);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);}
            ctx.R13 = ctx.R13 + 8;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0xB510B510);
            ctx.R13 = ctx.R13 + 4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != rec_lr) {
                // Uses the same return handling as the other methods, with JumpError raised for
                // targets from 0x8044ff2 up to 0x8045028.
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x8044ff2 && (ctx.R0 & 0xFFFFFFFE) < 0x8045028) { throw LibRecomp.Recomp.JumpError("SetActionUnusableInDungeonSubMenu", 0x8045026, ctx.R0); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Returns 1 or 0 in R0 for the entity pointer in R0, using the low byte of R1 as a switch.
        /// The word at offset 0x70 of the entity is treated as a pointer, and the halfword 0x44
        /// bytes past it is a state value: states 0, 1, 2 and 5 give 1, and any other state gives
        /// 0. When the switch byte is nonzero, ShouldDisplayEntity is called first, and a zero low
        /// byte from it gives 1 without reading the state.
        /// </summary>
        public static void IsNotAttacking(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 1, 2, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            {uint sp = ctx.R13;uint _a = sp - 8;AGBModern.Memory.Write32(_a, ctx.R4);AGBModern.Memory.Write32(_a + 4, ctx.R14);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);}
            ctx.R13 = ctx.R13 - 8;
            ctx.R2 = ctx.R0;
            // Only the low byte of R1 survives the shift by 24, so R1 = 0x100, for example, counts
            // as zero and skips the ShouldDisplayEntity check.
            ctx.R1 = ctx.R1 << 24;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R2 + 0x70, 0x34443444);
            ctx.R4 = ctx.R0;
            // R4 is the address of the state halfword tested after the optional call: the pointer
            // read from offset 0x70, plus 0x44.
            ctx.R4 = ctx.R4 + 0x44;
            ctx.Z = ctx.R1 == 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R2 + 0;
                ctx.Z = ctx.R0 == 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.C = ctx.R0 < ctx.R2;
                ctx.V = (int)((ctx.R2 ^ ctx.R0) & (0 ^ ctx.R0)) < 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 holds the return address for the call, 0x804503f, and the resume check after
                // the call uses the same address with bit 0 cleared.
                ctx.R14 = 0x804503f;
                Funcs.ShouldDisplayEntity( ctx);
                // If the call left the context unwinding and TryResumeAt does not accept
                // 0x804503e, this method returns at once with no further work.
                if(LibRecomp.Recomp.IsUnwinding && !LibRecomp.Recomp.TryResumeAt(0x804503e)) return;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of ShouldDisplayEntity's result counts, and a zero there jumps
                // to the exit with R0 = 1.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 >= 0;
                ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ ctx.R0)) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO000;
                }
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The state halfword is compared with 0, 2, 1 and 5 in turn, and each match falls
            // through to the R0 = 1 path. Only a state outside these four sets R0 to 0, so state 3
            // gives 0 and state 5 gives 1.
            ctx.R0 = LibRecomp.Loads.Halfword(ctx.R4, 0xD007D007);
            ctx.Z = ctx.R0 == 0;
            ctx.C = (ctx.R0 >= 0);
            ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ ctx.R0)) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.Z = ctx.R0 == 2;
                ctx.C = ctx.R0 >= 2;
                ctx.V = (int)((ctx.R0 ^ 2) & (ctx.R0 ^ (ctx.R0 - 2))) < 0;
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 == 1;
                    ctx.C = ctx.R0 >= 1;
                    ctx.V = (int)((ctx.R0 ^ 1) & (ctx.R0 ^ (ctx.R0 - 1))) < 0;
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 5;
                        ctx.C = ctx.R0 >= 5;
                        ctx.V = (int)((ctx.R0 ^ 5) & (ctx.R0 ^ (ctx.R0 - 5))) < 0;
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            ctx.R0 = 0;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0;
                            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto GOTO001;
                        }
                    }
                }
            }
            GOTO000:
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // This success path is reached when the state is 0, 1, 2 or 5, or when the switch byte
            // was nonzero and ShouldDisplayEntity returned a zero low byte.
            ctx.R0 = 1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0;
            // The exit pops R4 and then the return address into R1, so R0 still holds the result.
            GOTO001:
            AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {uint _a = ctx.R13;ctx.R4 = AGBModern.Memory.Read32(_a, 0x47084708);}
            ctx.R13 = ctx.R13 + 4;
            ctx.R1 = AGBModern.Memory.Read32(ctx.R13, 0x00000000);
            ctx.R13 = ctx.R13 + 4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & 0xFFFFFFFE) != rec_lr) {
                // Return targets from 0x804502a up to 0x8045062, a range that contains the
                // 0x804503e resume address, raise JumpError instead of an indirect jump.
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x804502a && (ctx.R1 & 0xFFFFFFFE) < 0x8045062) { throw LibRecomp.Recomp.JumpError("IsNotAttacking", 0x8045060, ctx.R1); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Sorts the entries in place into ascending order of a signed key, where the key for id k
        /// is the word at 0x080F7C54 + k * 8. For each slot i it compares every later slot j and
        /// swaps the two whole entries when key(i) &gt; key(j), so slot i ends with the smallest
        /// remaining key. Example with keys 30, 10, 20: i = 0 swaps with j = 1, giving 10, 30, 20;
        /// i = 1 swaps with j = 2, giving 10, 20, 30.
        /// </summary>
        public static void sub_8045064(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 3, 4, 0, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            {uint sp = ctx.R13;uint _a = sp - 20;AGBModern.Memory.Write32(_a, ctx.R4);AGBModern.Memory.Write32(_a + 4, ctx.R5);AGBModern.Memory.Write32(_a + 8, ctx.R6);AGBModern.Memory.Write32(_a + 12, ctx.R7);AGBModern.Memory.Write32(_a + 16, ctx.R14);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 5);}
            ctx.R13 = ctx.R13 - 20;
            // R8 and R9 are used below as extra holders, so their old values are moved through R6
            // and R7 and pushed after R4 to R7 and R14. The exit restores them in reverse order.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            {uint sp = ctx.R13;uint _a = sp - 8;AGBModern.Memory.Write32(_a, ctx.R6);AGBModern.Memory.Write32(_a + 4, ctx.R7);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);}
            ctx.R13 = ctx.R13 - 8;
            ctx.R1 = 0;
            ctx.R0 = 0x0202EE6C;
            // R8 keeps the address of the count, which is re-read from memory before every bound
            // check in both loops.
            ctx.R8 = ctx.R0;
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xDA27DA27);
            ctx.Z = ctx.R1 == ctx.R0;
            ctx.C = ctx.R1 >= ctx.R0;
            ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
            ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
            if(ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(3, 2, 2, 0, 2);
                ctx.R7 = ctx.R8;
                // R9 holds the key table base and R12 the entry base, and R7 is a further copy of
                // the count address.
                ctx.R2 = 0x080F7C54;
                ctx.R9 = ctx.R2;
                ctx.R0 = 0x0202EE44;
                ctx.R12 = ctx.R0;
                GOTO002:
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                // R4 and R5 both start at i + 1: R4 serves as j in the inner loop, and R5 keeps i
                // + 1 to become the next i.
                ctx.R4 = ctx.R1 + 1;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 0x42854285);
                ctx.R5 = ctx.R4;
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (ctx.R5 ^ (ctx.R5 - ctx.R0))) < 0;
                ctx.N = (int)(ctx.R5 - ctx.R0) < 0;
                // When i + 1 is already >= count as signed values, the inner loop is skipped and
                // the outer test ends the sort.
                if(ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // R3 becomes the address of slot i and R2 the address of slot i + 1, each
                    // computed as base + index * 4.
                    ctx.R0 = ctx.R1 << 2;
                    ctx.R1 = ctx.R12;
                    ctx.R3 = ctx.R0 + ctx.R1;
                    ctx.R6 = ctx.R9;
                    ctx.R0 = ctx.R5 << 2;
                    ctx.R2 = ctx.R0 + ctx.R1;
                    GOTO000:
                    AGBModern.Scheduler.Cycles += 4 + LibRecomp.CPUTiming.ROMFetch(3, 0, 3, 1, 3);
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
                    // The id in slot i is re-read from R3 on every pass, because a swap may have
                    // placed a different entry there.
                    ctx.R1 = LibRecomp.Loads.Halfword(ctx.R3, 0x19891989);
                    // Ids are scaled by 8, so each key is the first word of an 8-byte table
                    // record; for example, id 3 reads the word at 0x080F7C54 + 24.
                    ctx.R1 = ctx.R1 << 3;
                    ctx.R1 = ctx.R1 + ctx.R6;
                    ctx.R0 = LibRecomp.Loads.Halfword(ctx.R2, 0x19801980);
                    ctx.R0 = ctx.R0 << 3;
                    ctx.R0 = ctx.R0 + ctx.R6;
                    ctx.R1 = LibRecomp.Loads.Word(ctx.R1, 0x42814281);
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xDD03DD03);
                    ctx.Z = ctx.R1 == ctx.R0;
                    ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                    // Z set or N differing from V means key(i) <= key(j) as signed values, so
                    // equal keys cause no swap and no write.
                    if (ctx.Z || ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(0, 0, 0, 3, 1);
                        // The swap moves all 4 bytes of each entry, so the id halfword and byte 3
                        // travel together.
                        ctx.R1 = LibRecomp.Loads.Word(ctx.R3, 0x60186018);
                        ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 0x60116011);
                        AGBModern.Memory.Write32(ctx.R3, ctx.R0);
                        AGBModern.Memory.Write32(ctx.R2, ctx.R1);
                    }
                    AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = ctx.R2 + 4;
                    ctx.R4 = ctx.R4 + 1;
                    // j advances one slot, and the inner loop runs while j < the current count.
                    ctx.R0 = LibRecomp.Loads.Word(ctx.R7, 0xDBECDBEC);
                    ctx.N = (int)(ctx.R4 - ctx.R0) < 0;
                    ctx.V = (int)((ctx.R4 ^ ctx.R0) & (ctx.R4 ^ (ctx.R4 - ctx.R0))) < 0;
                    if(ctx.N != ctx.V) {
                        AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto GOTO000;
                    }
                }
                AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // R1 = i + 1 becomes the new i, and the outer loop continues while it is below the
                // current count.
                ctx.R1 = ctx.R5;
                ctx.R2 = ctx.R8;
                ctx.R0 = LibRecomp.Loads.Word(ctx.R2, 0xDBDCDBDC);
                ctx.Z = ctx.R1 == ctx.R0;
                ctx.C = ctx.R1 >= ctx.R0;
                ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ (ctx.R1 - ctx.R0))) < 0;
                ctx.N = (int)(ctx.R1 - ctx.R0) < 0;
                if(ctx.N != ctx.V) {
                    AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto GOTO002;
                }
            }
            // The exit pops the saved R8 and R9 through R3 and R4 and restores them, then restores
            // R4 to R7 and pops the return address into R0.
            AGBModern.Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            {uint _a = ctx.R13;ctx.R3 = AGBModern.Memory.Read32(_a, 0x46A146A1);ctx.R4 = AGBModern.Memory.Read32(_a + 4, 0x46A146A1);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 2);}
            ctx.R13 = ctx.R13 + 8;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            {uint _a = ctx.R13;ctx.R4 = AGBModern.Memory.Read32(_a, 0x47004700);ctx.R5 = AGBModern.Memory.Read32(_a + 4, 0x47004700);ctx.R6 = AGBModern.Memory.Read32(_a + 8, 0x47004700);ctx.R7 = AGBModern.Memory.Read32(_a + 12, 0x47004700);AGBModern.Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(_a, 4);}
            ctx.R13 = ctx.R13 + 16;
            ctx.R0 = AGBModern.Memory.Read32(ctx.R13, 0xEE6CEE6C);
            ctx.R13 = ctx.R13 + 4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if ((ctx.R0 & 0xFFFFFFFE) != rec_lr) {
                if ((ctx.R0 & 0xFFFFFFFE) >= 0x8045066 && (ctx.R0 & 0xFFFFFFFE) < 0x80450e0) { throw LibRecomp.Recomp.JumpError("sub_8045064", 0x80450d2, ctx.R0); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Returns 1 when R0 is non-null and the word it points to is nonzero, and 0 otherwise. The
        /// null test comes first, so address 0 is never read here. GetEntityType returns that same
        /// word.
        /// </summary>
        public static void EntityIsValid(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            {uint sp = ctx.R13;uint _a = sp - 4;AGBModern.Memory.Write32(_a, ctx.R14);}
            ctx.R13 = ctx.R13 - 4;
            ctx.Z = ctx.R0 == 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = (int)((ctx.R0 ^ 0) & (ctx.R0 ^ ctx.R0)) < 0;
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // For a null pointer, R0 is set to 0 explicitly before the jump to the exit.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto GOTO000;
            }
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // A zero word leaves R0 at 0 and falls to the exit, while any nonzero word becomes 1.
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0xD000D000);
            ctx.Z = ctx.R0 == 0;
            ctx.N = (int)ctx.R0 < 0;
            ctx.C = ctx.R0 >= 0;
            ctx.V = (int)((ctx.R0 ^ ctx.R0) & (ctx.R0 ^ (ctx.R0 - ctx.R0))) < 0;
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            // Only the return address was pushed, so it is popped into R1 and R0 keeps the result.
            GOTO000:
            AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {uint _a = ctx.R13;ctx.R1 = AGBModern.Memory.Read32(_a, 0x00000000);}
            ctx.R13 = ctx.R13 + 4;
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            if ((ctx.R1 & 0xFFFFFFFE) != rec_lr) {
                if ((ctx.R1 & 0xFFFFFFFE) >= 0x80450e2 && (ctx.R1 & 0xFFFFFFFE) < 0x80450f6) { throw LibRecomp.Recomp.JumpError("EntityIsValid", 0x80450f4, ctx.R1); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
        /// <summary>
        /// Returns in R0 the word at offset 0 of the record R0 points to, using no stack and
        /// returning through R14 directly. R14 is not assigned here, so the comparison is against
        /// the value the method started with.
        /// </summary>
        public static void GetEntityType(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            ctx.R0 = LibRecomp.Loads.Word(ctx.R0, 0x30253025);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if ((ctx.R14 & 0xFFFFFFFE) != rec_lr) {
                if ((ctx.R14 & 0xFFFFFFFE) >= 0x80450fa && (ctx.R14 & 0xFFFFFFFE) < 0x80450fc) { throw LibRecomp.Recomp.JumpError("GetEntityType", 0x80450fa, ctx.R14); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
        /// <summary>
        /// Returns in R0 the byte at offset 37 (0x25) of the record R0 points to, zero-extended;
        /// for example, R0 = 0x02000000 reads the byte at 0x02000025. The flags left behind come
        /// from adding 37, not from the loaded value.
        /// </summary>
        public static void GetEntityRoom(LibRecomp.RecompContext ctx) {
            uint rec_lr = ctx.R14 & 0xFFFFFFFE;AGBModern.Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) {LibRecomp.Recomp.HandleEvents(ctx);}
            ctx.N = (int)(ctx.R0 + 37) < 0;
            ctx.Z = (ctx.R0 + 37) == 0;
            ctx.C = (ctx.R0 + 37) < ctx.R0;
            ctx.V = (int)((ctx.R0 ^ (ctx.R0 + 37)) & (37 ^ (ctx.R0 + 37))) < 0;
            ctx.R0 = ctx.R0 + 37;
            ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 0);
            AGBModern.Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if ((ctx.R14 & 0xFFFFFFFE) != rec_lr) {
                if ((ctx.R14 & 0xFFFFFFFE) >= 0x80450fe && (ctx.R14 & 0xFFFFFFFE) < 0x8045102) { throw LibRecomp.Recomp.JumpError("GetEntityRoom", 0x8045100, ctx.R14); }
                LibRecomp.Recomp.IndirectJump(ctx, ctx.R14);
            }
        }
    }
}
}
