/*
 * Initializes 64 records of 0x44 bytes through a base pointer read from address 0x203B0E8, and
 * picks which records to set from flag bytes in the structure whose pointer arrives in R0. It then
 * initializes one more block, stores a word from the table at 0x80D3F14 with two adjusted
 * halfwords, and calls UpdateMonSpritePosition and UpdateBg, all on the emulated register context
 * ctx. A prologue pushes R4–R7, LR and R8–R10, a loop calls AxResInitFile for each enabled record,
 * and the epilogue pops everything and returns or jumps. Each block charges Scheduler.Cycles, and
 * HandleEvents runs whenever the count reaches Scheduler.NextEvent.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static LibRecomp.Recomp;
#pragma warning disable CS0219
#pragma warning disable CS0240
#pragma warning disable CS0649
#pragma warning disable CS1522

namespace RecompiledFuncs;

public static unsafe partial class Funcs {

    public static partial class Original {

        public static void sub_8010494(RecompContext ctx) {
            // Entry return address with the Thumb bit cleared; the epilogue compares the popped
            // target with it to choose between a plain return and an indirect jump.
            uint __rfuncAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 3, 3, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
            {
                // Pushes R4–R7 and LR as five words below SP, with the lowest register at the
                // lowest address, then lowers SP by 20.
                uint __sp = ctx.R13, __spTemp;
                Memory.Write32(__spTemp = __sp - 20, ctx.R4);
                Memory.Write32(__spTemp + 4, ctx.R5);
                Memory.Write32(__spTemp + 8, ctx.R6);
                Memory.Write32(__spTemp + 12, ctx.R7);
                Memory.Write32(__spTemp + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__spTemp, 5);
                ctx.R13 = __sp - 20u;
            }
            // Thumb PUSH cannot take R8–R10, so they are copied to R5–R7 and pushed as a second
            // 12-byte group, which the epilogue undoes in reverse.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                uint __sp = ctx.R13, __spTemp;
                Memory.Write32(__spTemp = __sp - 12, ctx.R5);
                Memory.Write32(__spTemp + 4, ctx.R6);
                Memory.Write32(__spTemp + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(__spTemp, 3);
                ctx.R13 = __sp - 12u;
            }
            // Reserves the 12 bytes at SP that are filled with three words before each
            // AxResInitFile call.
            ctx.R13 = ctx.R13 - 12u;
            // R9 keeps the incoming R0 pointer, R5 is the record index i, R10 holds the address
            // whose word is the base pointer, and R8 is the byte offset of record i.
            ctx.R9 = ctx.R0;
            ctx.R5 = (0x0u);
            ctx.R0 = (0x203B0E8u);
            ctx.R10 = ctx.R0;
            ctx.R8 = ctx.R5;

            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
                ctx.R1 = ctx.R10;
                // The base pointer is read again on every pass, and R4 becomes base + i*0x44; for
                // example, record 2 is at base+0x88.
                ctx.R0 = Loads.Word(ctx.R1, (0x18C418C4u));
                ctx.R3 = ctx.R8;
                ctx.R4 = ctx.R0 + ctx.R3;
                { uint __a = ctx.R5, __b = (0x3Eu), __r = __a - __b;
                  // Signed compare of i with 0x3E; the branch below is taken when i > 0x3E, which
                  // inside the loop happens only for i = 0x3F.
                  ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; }
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The last record, i = 0x3F, is treated as enabled without reading a flag
                    // byte.
                    ctx.R0 = (0x1u);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // For i up to 0x3E the flag is the byte at R9 + 0x6D + i; for example, i = 2
                    // reads R9 + 0x6F.
                    ctx.R0 = ctx.R9;
                    ctx.R0 = ctx.R0 + (0x6Du);
                    ctx.R0 = ctx.R0 + ctx.R5;
                    ctx.R0 = Memory.Read8(ctx.R0, (0xB0E8B0E8u));
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                { uint __a = ctx.R0, __b = (0x0u), __r = __a - __b;
                  ctx.Z = __r == 0; }
                // A zero flag writes 0 to the record's first byte and skips its initialization.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    Memory.Write8(ctx.R4, (byte)ctx.R0);
                } else {
                    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                    // An enabled record gets 1 in its first byte, then the AxResInitFile
                    // arguments: R0 = record+8, R1 = word at base+0x1108, R2 = 1 (0xC for i =
                    // 0x3F), R3 = 0, and stack words 0x40, 0, 1.
                    ctx.R7 = (0x0u);
                    ctx.R6 = (0x1u);
                    Memory.Write8(ctx.R4, (byte)ctx.R6);
                    ctx.R3 = ctx.R4;
                    ctx.R3 = ctx.R3 + 8u;
                    ctx.R1 = ctx.R10;
                    ctx.R0 = Loads.Word(ctx.R1, (0x18401840u));
                    ctx.R1 = (0x1108u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R1 = Loads.Word(ctx.R0, (0x2D3F2D3Fu));
                    ctx.R2 = (0x1u);
                    { uint __a = ctx.R5, __b = (0x3Fu), __r = __a - __b;
                      // Only i = 0x3F selects R2 = 0xC; every other index keeps 1.
                      ctx.Z = __r == 0; }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R2 = (0xCu);
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 2, 0);
                    ctx.R0 = (0x40u);
                    Memory.Write32(ctx.R13, ctx.R0);
                    Memory.Write32(ctx.R13 + 4, ctx.R7);
                    Memory.Write32(ctx.R13 + 8, ctx.R6);
                    { uint __a = ctx.R3, __b = 0u, __r = __a + __b; ctx.C = __r < __a; ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0; ctx.R0 = __r; }
                    { uint __r = (0x0u); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R3 = __r; }
                    // The two flag-setting operations just before this moved record+8 into R0 and
                    // cleared R3.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 gets the resume address with bit 0 set for Thumb; if the context is
                    // unwinding and resuming there fails, the method exits at once and skips its
                    // epilogue.
                    ctx.R14 = 0x80104F7u;
                    { AxResInitFile(ctx); if (IsUnwinding && !TryResumeAt(0x80104F6u)) return; }
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                    ctx.R1 = (0x80D3F14u);
                    // Entry i of the word table at 0x80D3F14 is stored at record+4; for example, i
                    // = 3 reads 0x80D3F20.
                    ctx.R0 = (ctx.R5 << 2);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R0 = Loads.Word(ctx.R0, (0xE005E005u));
                    Memory.Write32(ctx.R4 + 4, ctx.R0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // R8 advances by the 0x44 record size and i by 1, and the loop exits once i >
                // 0x3F, so it covers i = 0..0x3F, 64 records.
                ctx.R3 = (0x44u);
                { uint __a = ctx.R8, __b = ctx.R3, __r = __a + __b; ctx.R8 = __r; }
                { uint __a = ctx.R5, __r = __a + 1u; ctx.R5 = __r; }
                { uint __a = ctx.R5, __b = (0x3Fu), __r = __a - __b;
                  ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = (int)((__a ^ __b) & (__a ^ __r)) < 0; }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(7, 4, 4, 4, 3);
            // A last AxResInitFile call takes R0 = base+0x5114, R1 = word at base+0x110C, R2 = R3
            // = 0 and stack words 0, 0, 1.
            ctx.R2 = (0x0u);
            ctx.R4 = (0x203B0E8u);
            ctx.R1 = Loads.Word(ctx.R4, (0x18C818C8u));
            ctx.R3 = (0x5114u);
            ctx.R0 = ctx.R1 + ctx.R3;
            ctx.R3 = (0x110Cu);
            { uint __a = ctx.R1, __b = ctx.R3, __r = __a + __b; ctx.C = __r < __a; ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0; ctx.R1 = __r; }
            ctx.R1 = Loads.Word(ctx.R1, (0x92019201u));
            Memory.Write32(ctx.R13, ctx.R2);
            Memory.Write32(ctx.R13 + 4, ctx.R2);
            ctx.R2 = (0x1u);
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            ctx.R2 = (0x0u);
            { uint __r = (0x0u); ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.R3 = __r; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x8010539u;
            { AxResInitFile(ctx); if (IsUnwinding && !TryResumeAt(0x8010538u)) return; }
            Scheduler.Cycles += 10 + CPUTiming.ROMFetch(6, 7, 10, 4, 7);
            // The base pointer is read again through R4, which was set to 0x203B0E8 before the
            // call.
            ctx.R2 = Loads.Word(ctx.R4, (0x19131913u));
            ctx.R4 = (0x52DCu);
            ctx.R3 = ctx.R2 + ctx.R4;
            ctx.R1 = (0x80D3F14u);
            ctx.R4 = ctx.R9;
            // The first byte at R9 indexes the same word table, and the word it selects is stored
            // at base+0x52DC.
            ctx.R0 = Memory.Read8(ctx.R4, (0x18401840u));
            ctx.R0 = (ctx.R0 << 2);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Loads.Word(ctx.R0, (0x88188818u));
            Memory.Write32(ctx.R3, ctx.R0);
            // On little-endian GBA memory, the low halfword minus 120 goes to base+0x52D8 and the
            // high halfword minus 80 to base+0x52DA. For example, the word 0x00600080 gives 8 and
            // 16, and smaller values wrap modulo 2^16.
            ctx.R0 = Loads.Halfword(ctx.R3, (0x4B0F4B0Fu));
            ctx.R0 = ctx.R0 - 120u;
            ctx.R3 = (0x52D8u);
            ctx.R1 = ctx.R2 + ctx.R3;
            Memory.Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R4 = (0x52DEu);
            ctx.R0 = ctx.R2 + ctx.R4;
            ctx.R0 = Loads.Halfword(ctx.R0, (0x490E490Eu));
            ctx.R0 = ctx.R0 - 80u;
            ctx.R1 = (0x52DAu);
            { uint __a = ctx.R2, __b = ctx.R1, __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = (int)((__a ^ __r) & (__b ^ __r)) < 0; ctx.R2 = __r; }
            Memory.Write16(ctx.R2, (ushort)ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Both update calls run back to back on whatever R0–R3 hold; for the first call these
            // are the last halfword, base+0x52D8, base+0x52DA and base+0x52DC.
            ctx.R14 = 0x8010569u;
            { UpdateMonSpritePosition(ctx); if (IsUnwinding && !TryResumeAt(0x8010568u)) return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x801056Du;
            { UpdateBg(ctx); if (IsUnwinding && !TryResumeAt(0x801056Cu)) return; }
            // The epilogue frees the 12 argument bytes, pops the saved R8–R10 through R3–R5 and
            // moves them back, then restores R4–R7.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
            { uint __a = ctx.R13, __r = __a + 12u; ctx.R13 = __r; }
            { uint __sp = ctx.R13, __spTemp;
              ctx.R3 = Memory.Read32(__spTemp = __sp, (0x46A146A1u));
              ctx.R4 = Memory.Read32(__spTemp + 4, (0x46A146A1u));
              ctx.R5 = Memory.Read32(__spTemp + 8, (0x46A146A1u));
              Scheduler.Cycles -= CPUTiming.SequentialSaving(__spTemp, 3);
              ctx.R13 = __sp + 12u; }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            { uint __sp = ctx.R13, __spTemp;
              ctx.R4 = Memory.Read32(__spTemp = __sp, (0x47004700u));
              ctx.R5 = Memory.Read32(__spTemp + 4, (0x47004700u));
              ctx.R6 = Memory.Read32(__spTemp + 8, (0x47004700u));
              ctx.R7 = Memory.Read32(__spTemp + 12, (0x47004700u));
              Scheduler.Cycles -= CPUTiming.SequentialSaving(__spTemp, 4);
              ctx.R13 = __sp + 16u; }
            { uint __sp = ctx.R13, __spTemp;
              // The saved LR is popped into R0 and used as the jump target.
              ctx.R0 = Memory.Read32(__spTemp = __sp, (0xB0E8B0E8u));
              ctx.R13 = __sp + 4u; }
            { uint __target = ctx.R0; Scheduler.Cycles += CPUTiming.JumpCycles(__target, (__target & 1) != 0); if ((__target & ~1u) != __rfuncAddr) { if ((__target & ~1u) - 0x8010496u < 0x106u) { throw JumpError("sub_8010494", 0x801057Au, __target); } IndirectJump(ctx, __target); return; } }
            return;
        }
    }
}
