/*
 * Runs a set of Thumb routines on an emulated CPU held in ctx, which carries the guest registers,
 * flags and stack. Each routine charges its ROM-fetch and jump cycles to Scheduler.Cycles and
 * calls Recomp.HandleEvents when the count reaches NextEvent. OpenDungeonPaletteFile stores the
 * result of OpenFileAndGetFileDataPtr at offset 0x181e4 of the block whose address is kept at
 * 0x203b418. CloseDungeonPaletteFile reads that same word back and hands it to CloseFile, so the
 * open has to run before the close. LoadDungeonPokemonSprites zeroes a word table in the block and
 * then feeds species values from several tables to LoadPokemonSprite, and
 * LoadDungeonActivePokemonSprites does the same for entity slots that pass EntityIsValid.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Calls OpenFileAndGetFileDataPtr with the two constants in R0 and R1, then saves the
            /// R0 it returns into block+0x181e4, where block is the word read from 0x203b418.
            /// </summary>
            public static void OpenDungeonPaletteFile(RecompContext ctx) {
                    // The expected return target is LR with the Thumb bit (bit 0) cleared; the
                    // exit compares the popped address against it to choose between a plain C#
                    // return and an indirect jump.
                    uint __return = (ctx.R14 & 4294967294u);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 3, 2, 2, 0);
                    // Pending scheduler events are serviced after the entry cost is charged and
                    // before any guest register or memory is changed.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint __sp = ctx.R13;
                // LR is pushed because the call below overwrites R14; this saved value is what the
                // exit pops into R0.
                Memory.Write32(__sp - 4u, ctx.R14);
                ctx.R13 = __sp - 4u;
                ctx.R0 = 0x8106e98u;
                ctx.R1 = 0x8510000u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the return point with bit 0 set to mark Thumb state; the resume check
                // after the call uses the same address with bit 0 clear.
                ctx.R14 = 0x806861fu;
                Funcs.OpenFileAndGetFileDataPtr(ctx);
                        // If the callee left unwinding in progress and this routine cannot resume
                        // at its return point, it leaves at once without popping its stack slot.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806861eu)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 2, 3, 1);
                ctx.R1 = 0x203b418u;
                // R1 first holds the address 0x203b418 and is then replaced by the word stored
                // there, so that address holds a pointer to the block, not the block itself.
                ctx.R1 = Word(ctx.R1, 0x18891889u);
                // The following add forms block+0x181e4 and sets N, Z, C and V like a flag-setting
                // Thumb ADD: C is unsigned carry (r < a), V is signed overflow; only R1 is used
                // afterwards.
                ctx.R2 = 0x181e4u;
                { uint __a = ctx.R1; uint __b = ctx.R2; uint __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((((__a ^ __r) & (__b ^ __r)) >> 31) != 0); ctx.R1 = __r; }
                // R0 still holds what OpenFileAndGetFileDataPtr left in it, and that value is what
                // lands in the slot.
                Memory.Write32(ctx.R1, ctx.R0);
                {
                    // Pops the saved LR into R0 and moves SP back to its value on entry.
                    uint __addr = ctx.R13;
                    ctx.R0 = Memory.Read32(__addr, 0x6e986e98u);
                    ctx.R13 = __addr + 4u;
                }
                {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                // A popped address equal to __return means a normal return; one inside this
                // routine's own range 0x08068616–0x0806863C throws JumpError, and any other target
                // goes to Recomp.IndirectJump before returning.
                if ((__t & 0xFFFFFFFEu) != __return) { if ((__t & 0xFFFFFFFEu) >= 0x08068616u && (__t & 0xFFFFFFFEu) < 0x0806863Cu) throw Recomp.JumpError("OpenDungeonPaletteFile", 0x806862Au, __t); Recomp.IndirectJump(ctx, __t); return; }
            }
            }
            /// <summary>
            /// Reads the slot at block+0x181e4 that OpenDungeonPaletteFile fills and passes its
            /// contents to CloseFile in R0.
            /// </summary>
            public static void CloseDungeonPaletteFile(RecompContext ctx) {
                    uint __return = (ctx.R14 & 4294967294u);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 3, 3, 3, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint __sp = ctx.R13;
                Memory.Write32(__sp - 4u, ctx.R14);
                ctx.R13 = __sp - 4u;
                ctx.R0 = 0x203b418u;
                // Replaces the address with the block pointer stored at 0x203b418.
                ctx.R0 = Word(ctx.R0, 0x18401840u);
                ctx.R1 = 0x181e4u;
                { uint __a = ctx.R0; uint __b = ctx.R1; uint __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((((__a ^ __r) & (__b ^ __r)) >> 31) != 0); ctx.R0 = __r; }
                // Dereferences block+0x181e4, so CloseFile receives the stored value rather than
                // the slot's address.
                ctx.R0 = Word(ctx.R0, 0xf9e4f9e4u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Return point with the Thumb bit set; the unwinding check below uses it with bit
                // 0 clear.
                ctx.R14 = 0x806864du;
                Funcs.CloseFile(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806864cu)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                {
                    uint __addr = ctx.R13;
                    // Pops the LR saved on entry into R0 and restores SP.
                    ctx.R0 = Memory.Read32(__addr, 0xb418b418u);
                    ctx.R13 = __addr + 4u;
                }
                {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                // Same exit rule as the open routine, with this routine's own range
                // 0x0806863E–0x08068658 counted as an invalid target.
                if ((__t & 0xFFFFFFFEu) != __return) { if ((__t & 0xFFFFFFFEu) >= 0x0806863Eu && (__t & 0xFFFFFFFEu) < 0x08068658u) throw Recomp.JumpError("CloseDungeonPaletteFile", 0x806864Eu, __t); Recomp.IndirectJump(ctx, __t); return; }
            }
            }
            /// <summary>
            /// Zeroes 424 words at block+0x17b44 and loads sprite 0x1a5 with R1 = 1. It then calls
            /// LoadPokemonSprite(species in R0, flag in R1) for each passing entry of a counted
            /// table at block+0x343c, a halfword at block+0x688 and two four-entry tables reached
            /// through the pointer at 0x203b45c.
            /// </summary>
            public static void LoadDungeonPokemonSprites(RecompContext ctx) {
                    uint __return = (ctx.R14 & 4294967294u);
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 4, 2, 2, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    uint __sp = ctx.R13;
                // Reserves 16 bytes and stores R4, R5, R6 and LR at ascending addresses; the loops
                // below keep their counters and bases in R4–R6 and reload everything else after
                // each call.
                ctx.R13 = __sp - 16u; __sp -= 16u;
                Memory.Write32(__sp, ctx.R4);
                Memory.Write32(__sp + 4u, ctx.R5);
                Memory.Write32(__sp + 8u, ctx.R6);
                Memory.Write32(__sp + 12u, ctx.R14);
                // Takes back the saving for the four stores being sequential accesses, after the
                // full instruction cost was charged above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 4);
                // Setup for the zeroing loop: R4 is the index, R6 the last index 423, R3 the table
                // offset and R2 the zero to store.
                ctx.R4 = 0u;
                ctx.R6 = 0x1a7u;
                ctx.R5 = 0x203b418u;
                ctx.R3 = 0x17b44u;
                ctx.R2 = 0u;
                // Each pass recomputes block+0x17b44+R4*4 from the pointer at 0x203b418 and stores
                // zero; for example R4 = 2 writes at block+0x17b4c.
                while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 2, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = Word(ctx.R5, 0x18c018c0u);
                ctx.R1 = ctx.R4 << 2;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                Memory.Write32(ctx.R0, ctx.R2);
                ctx.R4 = ctx.R4 + 1u;
                { uint __a = ctx.R4; uint __b = ctx.R6; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                // Breaks on signed greater-than (Z clear and N == V) of R4 against 423, so the
                // last store is at index 423 and 424 words are zeroed in all.
                if (!ctx.Z && ctx.N == ctx.V) {
                break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 0x1a5u;
                // R1 = 1 is the second argument; the flag update mirrors a MOVS and nothing reads
                // it.
                ctx.R1 = 1u;
                { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x806867du;
                Funcs.LoadPokemonSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x806867cu)) return;
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // R0 becomes the entry count read from block+0x37e4, while R1 keeps the address
                // 0x203b418 for the loop.
                ctx.R4 = 0u;
                ctx.R1 = 0x203b418u;
                ctx.R0 = Word(ctx.R1, 0x18801880u);
                ctx.R2 = 0x37e4u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = Word(ctx.R0, 0xda12da12u);
                {
                uint __a = ctx.R4;
                uint __b = ctx.R0;
                uint __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0);
                }
                // The compare is 0 - count; N == V means 0 >= count as signed values, so a zero or
                // negative count skips this table entirely.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // R6 keeps 0x203b418 so every pass rereads the block pointer; R5 is the offset of
                // the current 8-byte entry, starting at 0x343c.
                ctx.R6 = ctx.R1;
                ctx.R5 = 0x343cu;
                while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // R0 = block + R5 is passed to ExtractSpeciesIndex, which therefore gets the
                // entry's address rather than its contents.
                ctx.R0 = Word(ctx.R6, 0xf026f026u);
                {
                    uint __a = ctx.R0;
                    uint __b = ctx.R5;
                    uint __r = __a + __b;
                    ctx.N = (int)__r < 0;
                    ctx.Z = __r == 0;
                    ctx.C = __r < __a;
                    ctx.V = ((((__a ^ __r) & (__b ^ __r)) >> 31) != 0);
                    ctx.R0 = __r;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068699u;
                Funcs.ExtractSpeciesIndex(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068698u)) return;
                // The next step sign-extends the low 16 bits of the result (shift left 16,
                // arithmetic shift right 16), so 0x0001FFFF becomes 0xFFFFFFFF before
                // LoadPokemonSprite sees it.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                { uint __v = ctx.R0 << 16; ctx.R0 = (uint)((int)__v >> 16); ctx.C = (__v & 0x8000u) != 0; }
                ctx.R1 = 1u;
                { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80686a3u;
                Funcs.LoadPokemonSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80686a2u)) return;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                // Moves to the next 8-byte entry; with a count of 3 the entries at offsets 0x343c,
                // 0x3444 and 0x344c are read.
                ctx.R5 = ctx.R5 + 8u;
                ctx.R4 = ctx.R4 + 1u;
                // The count is reread from block+0x37e4 on every pass, so a count changed by the
                // callees takes effect at the next check.
                ctx.R0 = Word(ctx.R6, 0x18401840u);
                ctx.R1 = 0x37e4u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R0 = Word(ctx.R0, 0xdbeedbeeu);
                {
                uint __a = ctx.R4;
                uint __b = ctx.R0;
                uint __r = __a - __b;
                ctx.N = (int)__r < 0;
                ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0);
                }
                // Stops once R4 >= count as signed values.
                if (ctx.N == ctx.V) {
                break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 0x203b418u;
                ctx.R0 = Word(ctx.R0, 0x00d200d2u);
                ctx.R2 = 0xd1u;
                // 0xd1 << 3 is 0x688, so the signed halfword is read from block+0x688 with a zero
                // register offset.
                ctx.R2 = ctx.R2 << 3;
                ctx.R1 = ctx.R0 + ctx.R2;
                ctx.R2 = 0u;
                ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xd002d002u);
                { uint __a = ctx.R0; uint __b = 0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                // A zero halfword skips the call; any other value, negative ones included, is
                // loaded with R1 = 1.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R1 = 1u;
                    { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x80686cbu;
                    Funcs.LoadPokemonSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80686cau)) return;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R6 keeps the address 0x203b45c, whose word is a second base pointer reread every
                // pass; R5 = 1 serves as the bit mask.
                ctx.R4 = 0u;
                ctx.R6 = 0x203b45cu;
                ctx.R5 = 1u;
                while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Entry address is base + 0x8df8 + R4*100, so R4 = 2 gives base+0x8ec0;
                // CPUTiming.Multiply charges the multiply from the multiplier value.
                ctx.R0 = 0x64u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                { uint __t = ctx.R4 * ctx.R0; ctx.R0 = __t; }
                ctx.R1 = 0x8df8u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Word(ctx.R6, 0x880a880au);
                ctx.R1 = ctx.R1 + ctx.R0;
                {
                    uint __addr = ctx.R1;
                    // R2 holds the entry's first halfword, whose low two bits decide whether a
                    // sprite is loaded.
                    ctx.R2 = Halfword(__addr, 0x40104010u);
                }
                ctx.R0 = ctx.R5;
                ctx.R0 = ctx.R0 & ctx.R2;
                { uint __v = ctx.R0; ctx.Z = __v == 0; ctx.R0 = __v; }

                // Bit 0 clear skips the entry.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else { Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0); ctx.R0 = ctx.R2 >> 1;
                ctx.R0 = ctx.R0 & ctx.R5;
                { uint __a = ctx.R0; uint __b = 0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The species is the signed halfword at entry+0xe, passed with R1 = 0.
                ctx.R2 = 0xeu;
                {
                    uint __addr = ctx.R1 + ctx.R2;
                    ctx.R0 = SignedHalfword(__addr, 0xf000f000u);
                }
                ctx.R1 = 0u;
                { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80686f9u;
                Funcs.LoadPokemonSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80686f8u)) return;
                }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                { uint __a = ctx.R4; uint __b = 3u; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                // Breaks when R4 > 3 signed, so indices 0 to 3 are visited: four entries at
                // offsets 0x8df8, 0x8e5c, 0x8ec0 and 0x8f24.
                if (!ctx.Z && ctx.N == ctx.V) {
                break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 2, 2, 2);
                // Reads the signed halfword at block+0x3a14 and compares it with 0x31; only an
                // exact match runs the loop below.
                ctx.R0 = 0x203b418u;
                ctx.R0 = Word(ctx.R0, 0x18401840u);
                ctx.R1 = 0x3a14u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R2 = 0u;
                {
                    uint __addr = ctx.R0 + ctx.R2;
                    ctx.R0 = SignedHalfword(__addr, 0xd114d114u);
                }
                ctx.R1 = 0x31u;
                {
                uint __a0 = ctx.R0;
                uint __b0 = ctx.R1;
                uint __r0 = __a0 - __b0;
                ctx.N = (int)__r0 < 0;
                ctx.Z = (__r0 == 0);
                ctx.C = (__a0 >= __b0);
                ctx.V = ((((__a0 ^ __b0) & (__a0 ^ __r0)) >> 31) != 0);
                }
                if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 0, 0, 1);
                // R5 keeps 0x203b45c so the base pointer is reread on each pass.
                ctx.R4 = 0u;
                ctx.R5 = 0x203b45cu;
                while (true) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Entries are 0x58 bytes apart from base+0x8f88: 0x8f88, 0x8fe0, 0x9038 and 0x9090
                // for R4 = 0 to 3; R2 keeps the entry address for the halfword read.
                ctx.R0 = 0x58u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                { uint __t = ctx.R4 * ctx.R0; ctx.R0 = __t; }
                ctx.R1 = 0x8f88u;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = Word(ctx.R5, 0x78117811u);
                ctx.R2 = ctx.R1 + ctx.R0;
                {
                    uint __addr = ctx.R2;
                    // Only bit 0 of the entry's first byte is tested before loading.
                    ctx.R1 = Memory.Read8(__addr, 0x40084008u);
                }
                ctx.R0 = 1u;
                ctx.R0 = ctx.R0 & ctx.R1;
                { uint __a = ctx.R0; uint __b = 0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }

                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else { Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The species is the signed halfword at entry+8, loaded with R1 = 1.
                ctx.R1 = 8u;
                {
                    uint __addr = ctx.R2 + ctx.R1;
                    ctx.R0 = SignedHalfword(__addr, 0xf000f000u);
                }
                ctx.R1 = 1u;
                { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8068733u;
                Funcs.LoadPokemonSprite(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068732u)) return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 = ctx.R4 + 1u;
                { uint __a = ctx.R4; uint __b = 3u; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                // Same R4 > 3 exit as the previous loop, giving four passes.
                if (!ctx.Z && ctx.N == ctx.V) {
                break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            }

                // Pops R4–R6 in the order they were pushed, giving the caller its values back, and
                // drops 12 bytes.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
                {
                    uint __addr = ctx.R13;
                    ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                    ctx.R5 = Memory.Read32(__addr + 4u, 0x47004700u);
                    ctx.R6 = Memory.Read32(__addr + 8u, 0x47004700u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 3);
                    ctx.R13 = __addr + 12u;
                }
                {
                    uint __addr = ctx.R13;
                    // The saved LR comes off last into R0 and becomes the jump target.
                    ctx.R0 = Memory.Read32(__addr, 0x00000000u);
                    ctx.R13 = __addr + 4u;
                }
                {
                uint __t = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                // Any target other than __return inside this routine's range 0x0806865A–0x08068768
                // is an error; other targets go to Recomp.IndirectJump.
                if ((__t & 0xFFFFFFFEu) != __return) { if ((__t & 0xFFFFFFFEu) >= 0x0806865Au && (__t & 0xFFFFFFFEu) < 0x08068768u) throw Recomp.JumpError("LoadDungeonPokemonSprites", 0x806873Cu, __t); Recomp.IndirectJump(ctx, __t); return; }
            }
            }
            /// <summary>
            /// Walks 20 word slots at block+0x0x135cc; each nonzero slot is passed to
            /// EntityIsValid. When the low byte of the result is nonzero, the signed halfword at
            /// offset 4 of the structure pointed to by the entity's word at +0x70 is loaded with R1
            /// = 0.
            /// </summary>
            public static void LoadDungeonActivePokemonSprites(RecompContext ctx) {
                    uint __return = (ctx.R14 & 4294967294u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);

                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    
                    uint __sp = ctx.R13;
                    // Saves R4, R5 and LR; R5 is the slot index and R4 the current slot's word,
                    // and both must survive the calls.
                    ctx.R13 = __sp - 12u; __sp -= 12u;
                    Memory.Write32(__sp, ctx.R4);
                    Memory.Write32(__sp + 4u, ctx.R5);
                    Memory.Write32(__sp + 8u, ctx.R14);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__sp, 3);

                    ctx.R5 = 0u;
                    while (true) {
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 2, 3, 1, 3);

                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The slot address is block + 0x135cc + R5*4, so R5 = 5 reads block+0x135e0.
                    ctx.R0 = 0x203b418u;
                    ctx.R0 = Word(ctx.R0, 0x4a0d4a0du);
                    ctx.R1 = ctx.R5 << 2;
                    ctx.R2 = 0x135ccu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Word(ctx.R0, 0xd00bd00bu);
                    {
                    uint __v = ctx.R4;
                    ctx.Z = (__v == 0);
                    }
                    // Zero slots skip straight to the counter without calling EntityIsValid.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    // The flag-setting add of zero below only copies R4 into R0 as the argument.
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    { uint __a = ctx.R4; uint __b = 0u; uint __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = ((((__a ^ __r) & (__b ^ __r)) >> 31) != 0); ctx.R0 = __r; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068785u;
                    Funcs.EntityIsValid(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068784u)) return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of EntityIsValid's result counts: shifting left by 24
                    // leaves zero unless one of bits 0–7 was set.
                    ctx.R0 = ctx.R0 << 24;
                    { uint __a = ctx.R0; uint __b = 0u; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R4 still points at the entity, so its word at +0x70 is fetched and the
                    // signed halfword at that pointer +4 becomes the species argument.
                    ctx.R0 = Word(ctx.R4 + 0x70u, 0x5e405e40u);
                    ctx.R1 = 4u;
                    {
                        uint __addr = ctx.R0 + ctx.R1;
                        ctx.R0 = SignedHalfword(__addr, 0xf000f000u);
                    }
                    ctx.R1 = 0u;
                    { uint __v = ctx.R1; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R1 = __v; }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8068797u;
                    Funcs.LoadPokemonSprite(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8068796u)) return;

                    }
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R5 = ctx.R5 + 1u;
                    { uint __a = ctx.R5; uint __b = 19u; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = ((((__a ^ __b) & (__a ^ __r)) >> 31) != 0); }
                    // Breaks when R5 > 19 signed, so slots 0 through 19 are visited.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

                    {
                    uint __addr = ctx.R13;
                    // Restores R4 and R5 from the order they were pushed in and drops 8 bytes.
                    ctx.R4 = Memory.Read32(__addr, 0x47004700u);
                    ctx.R5 = Memory.Read32(__addr + 4u, 0x47004700u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(__addr, 2);
                    ctx.R13 = __addr + 8u;
                    }
                    {
                    uint __addr = ctx.R13;
                    // The LR saved on entry is popped into R0 for the return check.
                    ctx.R0 = Memory.Read32(__addr, 0x00000000u);
                    ctx.R13 = __addr + 4u;
                    }
                    {
                    uint __t = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                    // Targets inside 0x0806876A–0x080687AC other than __return throw; anything
                    // else outside goes to Recomp.IndirectJump.
                    if ((__t & 0xFFFFFFFEu) != __return) { if ((__t & 0xFFFFFFFEu) >= 0x0806876Au && (__t & 0xFFFFFFFEu) < 0x080687ACu) throw Recomp.JumpError("LoadDungeonActivePokemonSprites", 0x80687A0u, __t); Recomp.IndirectJump(ctx, __t); return; }
                }
            }
            /// <summary>
            /// Leaf routine: it writes 0x80 &lt;&lt; 3 = 0x400 to block+0x37f0 and 10 to
            /// block+0x37f4, pushes nothing and returns through R14 as it was on entry.
            /// </summary>
            public static void sub_80687AC(RecompContext ctx) {
                    uint __return = (ctx.R14 & 4294967294u);
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(6, 5, 3, 3, 1);

                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x203b418u;
                // R1 keeps the block pointer so both stores use the same base.
                ctx.R1 = Word(ctx.R0, 0x180a180au);
                ctx.R0 = 0x37f0u;
                ctx.R2 = ctx.R1 + ctx.R0;
                ctx.R0 = 0x80u;
                ctx.R0 = ctx.R0 << 3;
                Memory.Write32(ctx.R2, ctx.R0);
                // The add below updates only C and V and turns R1 into the second slot's address.
                ctx.R0 = 0x37f4u;
                {
                    uint __a = ctx.R1;
                    uint __b = ctx.R0;
                    uint __r = __a + __b;
                    ctx.C = __r < __a;
                    ctx.V = ((((__a ^ __r) & (__b ^ __r)) >> 31) != 0);
                    ctx.R1 = __r;
                }
                ctx.R0 = 0xau;
                { uint __v = ctx.R0; ctx.N = (int)__v < 0; ctx.Z = __v == 0; ctx.R0 = __v; }
                Memory.Write32(ctx.R1, ctx.R0);
                {
                uint __t = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(__t, (__t & 1) != 0);
                // Returns when R14 matches __return; a target inside 0x080687AE–0x080687D0 throws,
                // and any other target goes to Recomp.IndirectJump.
                if ((__t & 0xFFFFFFFEu) != __return) { if ((__t & 0xFFFFFFFEu) >= 0x080687AEu && (__t & 0xFFFFFFFEu) < 0x080687D0u) throw Recomp.JumpError("sub_80687AC", 0x80687C2u, __t); Recomp.IndirectJump(ctx, __t); return; }
            }
            }
        }
    }
}
