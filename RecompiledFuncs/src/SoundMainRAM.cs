/*
 * Mixes one buffer period of sound, working only on the register fields and N, Z, C and V flags of
 * a RecompContext and on memory reached through Memory and Loads. It charges every step to
 * Scheduler.Cycles and calls Recomp.HandleEvents whenever that count reaches Scheduler.NextEvent.
 * The method first runs the pass at ReverbStart over two byte buffers, or zero-fills them when its
 * byte factor is zero. It then walks a table of channel records. For each record it advances the
 * status byte and envelope through the Attack, CheckDecay, CheckRelease and StartEcho paths,
 * derives two volumes, and adds the channel's signed 8-bit samples into both buffers one word at a
 * time, either by plain stepping or by linear interpolation. Frame count, channels left, loop
 * start and loop length are kept in an emulated stack at R13, so its pushes and pops must stay
 * paired.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On entry the method reads these registers. R0 points at a structure; its byte at +5 is
        /// the factor used by the first pass. R5 is the first buffer and R6 the distance to the
        /// second. R8 is the byte count, R4 is a value compared with 2, and R14 is the return
        /// address. R13 is a stack whose words at +8, +20 and +24 hold the buffer start, a limit
        /// and the main structure pointer.
        /// </summary>
        public static void SoundMainRAM(RecompContext ctx) {
            // The low bit is cleared so the target popped in Finish can be compared with it
            // whatever that target's low bit is; a match ends the method instead of jumping.
            uint returnAddress = ctx.R14 & 0xFFFFFFFEu;
            // Each block charges a fixed count plus CopiedToRAMFetch for its instructions, then
            // services pending events once the total reaches NextEvent. The same check is repeated
            // inside every loop below, so events that fall due during a long mix are handled there
            // rather than only at the end.
            Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(3, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R3 is the factor read from byte +5 of the structure in R0. A factor of zero skips
            // the pass at ReverbStart, and both buffers are only zero-filled.
            ctx.R3 = Memory.Read8(ctx.R0 + 5u, Recomp.IsCopyInEWRAM ? 3492597804u : 721473580u);
            ctx.Z = ctx.R3 == 0u;
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            if (ctx.Z) {
                goto ClearBuffer;
            }
            ctx.R1 = 134931200u + Recomp.CopyOffset + 4u;
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
            ReverbStart: ;
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(8, 4);
            // When R4 equals 2, the source row starts at R0 + 848. Otherwise it is the bytes R8
            // past R5 in the first buffer.
            ctx.Z = ctx.R4 - 2u == 0u;
            if (ctx.Z) {
                ctx.R7 = ctx.R0 + 848u;
            } else {
                ctx.R7 = ctx.R5 + ctx.R8;
            }
            // R4 becomes the loop counter. The body runs before the count is tested, so an R8 of 0
            // still processes one byte.
            ctx.R4 = ctx.R8;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.CopiedToRAMFetch(30, 15);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Adds four signed bytes: R5+R6 and R5 from the two buffers, and R7+R6 and R7 from
                // the source row. The sum ranges from -512 to 508.
                ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R5 + ctx.R6, Recomp.IsCopyInEWRAM ? 3766484993u : 3766484993u);
                ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R5, Recomp.IsCopyInEWRAM ? 3784773846u : 3784773846u);
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R7 + ctx.R6, Recomp.IsCopyInEWRAM ? 3772190929u : 3772190929u);
                ctx.R0 = ctx.R0 + ctx.R1;
                uint reverbAddress = ctx.R7;
                ctx.R7 = reverbAddress + 1u;
                ctx.R1 = (uint)(sbyte)Memory.Read8(reverbAddress, Recomp.IsCopyInEWRAM ? 3758162832u : 3758162832u);
                ctx.R0 = ctx.R0 + ctx.R1;
                // Scales the sum by the factor and shifts it right 9 bits, keeping the sign.
                // Example: a sum of -3 with factor 128 gives -384, which shifts to -1.
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
                ctx.R1 = ctx.R0 * ctx.R3;
                ctx.R0 = (uint)((int)ctx.R1 >> 9);
                // Any result with bit 7 set, which includes every value from -128 to -1, gets 1
                // added. The -1 above becomes 0, while a result of 100 is kept as it is.
                ctx.Z = (ctx.R0 & 128u) == 0u;
                if (!ctx.Z) {
                    ctx.R0 = ctx.R0 + 1u;
                }
                // The same byte is written to both buffers at the current position before R5 moves
                // on.
                Memory.Write8(ctx.R5 + ctx.R6, (byte)ctx.R0);
                Memory.Write8(ctx.R5, (byte)ctx.R0);
                ctx.R5 = ctx.R5 + 1u;
                uint reverbCount = ctx.R4;
                uint reverbRemaining = reverbCount - 1u;
                ctx.N = (int)reverbRemaining < 0;
                ctx.Z = reverbRemaining == 0u;
                // V is the signed overflow of count minus 1. Breaking on Z, or on N differing from
                // V, therefore stops the loop once the count is zero or below as a signed value,
                // even if the subtraction wrapped. The same test ends the other counted loops.
                ctx.V = (int)((reverbCount ^ 1u) & (reverbCount ^ reverbRemaining)) < 0;
                ctx.R4 = reverbRemaining;
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
            }
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
            ctx.R0 = 134931288u + Recomp.CopyOffset + 47u;
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            goto MixerSetup;
            ClearBuffer: ;
            // Zero-fills both buffers for R8 bytes in word units; the low two bits of the count
            // are ignored. R6 becomes the absolute address of the second buffer. Bit 2 of the
            // count selects one word per buffer and bit 3 selects two words; the loop then writes
            // four words per buffer on each pass.
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(5, 5);
            ctx.R0 = 0u;
            ctx.R1 = ctx.R8;
            ctx.R6 = ctx.R6 + ctx.R5;
            ctx.C = (ctx.R1 & 4u) != 0u;
            // Here R1 is the count divided by 8. After the next shift it is the count divided by
            // 16, which is the number of 16-byte passes.
            ctx.R1 = ctx.R1 >> 3;
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            if (ctx.C) {
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
            }
            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            ctx.C = (ctx.R1 & 1u) != 0u;
            ctx.R1 = ctx.R1 >> 1;
            if (!ctx.C) {
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            } else {
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 4);
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
            }
            // Example: an R8 of 28 clears 4 bytes, then 8, then one 16-byte pass, 28 bytes in all.
            // Each pass runs before its count is tested, so when the count divided by 16 is 0, one
            // 16-byte pass is still written per buffer after the smaller steps.
            while (true) {
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(10, 10);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
                Memory.Write32(ctx.R5, ctx.R0);
                ctx.R5 = ctx.R5 + 4u;
                Memory.Write32(ctx.R6, ctx.R0);
                ctx.R6 = ctx.R6 + 4u;
                uint clearCount = ctx.R1;
                uint clearRemaining = clearCount - 1u;
                ctx.N = (int)clearRemaining < 0;
                ctx.Z = clearRemaining == 0u;
                ctx.V = (int)((clearCount ^ 1u) & (clearCount ^ clearRemaining)) < 0;
                ctx.R1 = clearRemaining;
                if (ctx.Z || ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
            }
            MixerSetup: ;
            // Normal flow leaves this loop through the break in Finish. The loop exists so that
            // the unwind handling at the end can restart mixing here with continue.
            while (true) {
                Scheduler.Cycles += 3 + CPUTiming.CopiedToRAMFetch(5, 5);
                // R4 is the main structure pointer saved at R13+24. Its word at +24 goes to R12,
                // which the interpolated path multiplies into its step, and its byte at +6 is the
                // channel count. Channel records start 80 bytes into the structure and, as
                // NextChannel shows, are 64 bytes apart.
                ctx.R4 = Loads.Word(ctx.R13 + 24u, Recomp.IsCopyInEWRAM ? 1183073924u : 1183082912u);
                ctx.R0 = Loads.Word(ctx.R4 + 24u, Recomp.IsCopyInEWRAM ? 2040560032u : 1183087008u);
                ctx.R12 = ctx.R0;
                ctx.R0 = Memory.Read8(ctx.R4 + 6u, Recomp.IsCopyInEWRAM ? 2416021505u : 877694977u);
                ctx.R4 = ctx.R4 + 80u;
                ChannelLoop: ;
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(5, 5);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // The count of channels left is kept at R13+4 because R0 is reused for everything
                // else while a channel is handled.
                Memory.Write32(ctx.R13 + 4u, ctx.R0);
                // R3 is the record's word at +36, used as a header base. The code below reads its
                // byte at +3 and its words at +8 and +12, and its sample bytes start 16 bytes in.
                ctx.R3 = Loads.Word(ctx.R4 + 36u, Recomp.IsCopyInEWRAM ? 671098880u : 671127557u);
                // A nonzero word at R13+20 acts as a limit for the rest of the channels.
                ctx.R0 = Loads.Word(ctx.R13 + 20u, Recomp.IsCopyInEWRAM ? 3490369546u : 671141898u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(6, 5);
                    // A byte is read from fixed address 0x04000006, and values below 160 get 228
                    // added. If the result is at least the limit, every remaining channel is
                    // skipped by going to Finish. Example: with a limit of 200, a read of 150
                    // becomes 378 and ends mixing, while a read of 170 stays 170 and mixing
                    // continues.
                    ctx.R1 = 0x04000006u;
                    ctx.R1 = Memory.Read8(ctx.R1, Recomp.IsCopyInEWRAM ? 3523269120u : 698405376u);
                    ctx.C = ctx.R1 >= 160u;
                    if (ctx.C) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    } else {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(1, 1);
                        ctx.R1 = ctx.R1 + 228u;
                    }
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    uint scanlineDiff = ctx.R1 - ctx.R0;
                    ctx.N = (int)scanlineDiff < 0;
                    ctx.Z = scanlineDiff == 0u;
                    ctx.C = ctx.R1 >= ctx.R0;
                    ctx.V = (int)((ctx.R1 ^ ctx.R0) & (ctx.R1 ^ scanlineDiff)) < 0;
                    if (!ctx.C) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    } else {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(1, 1);
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                        goto Finish;
                    }
                }
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(4, 4);
                // R6 is the status byte. If none of the bits in 199 (bits 0, 1, 2, 6 and 7) is
                // set, the channel is idle and goes straight to NextChannel.
                ctx.R6 = Memory.Read8(ctx.R4, Recomp.IsCopyInEWRAM ? 1110458928u : 549929520u);
                ctx.R0 = 199u;
                ctx.Z = (ctx.R0 & ctx.R6) == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(1, 1);
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto NextChannel;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                // Bit 7 starts the channel, unless bit 6 is also set, in which case the channel is
                // stopped at once.
                ctx.R0 = 128u;
                ctx.Z = (ctx.R0 & ctx.R6) == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                    ctx.R0 = 64u;
                    ctx.Z = (ctx.R0 & ctx.R6) == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                        goto ChannelStop;
                    }
                    // Starts the channel. The status becomes 3, the sample pointer at +40 becomes
                    // header plus 16, and the remaining count at +24 is taken from header word
                    // +12. The envelope byte at +9 and the word at +28 are cleared. If header byte
                    // +3 has bit 6 or 7 set, status bit 4 is added, which StoreEnvelope later
                    // turns into a loop.
                    Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(14, 14);
                    ctx.R6 = 3u;
                    Memory.Write8(ctx.R4, (byte)ctx.R6);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 16u;
                    Memory.Write32(ctx.R4 + 40u, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R3 + 12u, Recomp.IsCopyInEWRAM ? 620766464u : 1637885184u);
                    Memory.Write32(ctx.R4 + 24u, ctx.R0);
                    ctx.R5 = 0u;
                    Memory.Write8(ctx.R4 + 9u, (byte)ctx.R5);
                    Memory.Write32(ctx.R4 + 28u, ctx.R5);
                    ctx.R2 = Memory.Read8(ctx.R3 + 3u, Recomp.IsCopyInEWRAM ? 1108361744u : 1108353216u);
                    ctx.R0 = 192u;
                    ctx.Z = (ctx.R0 & ctx.R2) == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                        goto Attack;
                    }
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 4);
                    ctx.R0 = 16u;
                    ctx.R6 = ctx.R6 | ctx.R0;
                    Memory.Write8(ctx.R4, (byte)ctx.R6);
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto Attack;
                }
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(4, 4);
                // R5 is the current envelope byte at +9. Whichever path below applies updates it,
                // and StoreEnvelope writes it back.
                ctx.R5 = Memory.Read8(ctx.R4 + 9u, Recomp.IsCopyInEWRAM ? 1110458928u : 1110450180u);
                ctx.R0 = 4u;
                ctx.Z = (ctx.R0 & ctx.R6) == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto CheckRelease;
                }
                // With bit 2 set, the byte at +13 is decremented on each call. The channel keeps
                // its envelope while the old value was 2 or more, and falls into ChannelStop when
                // the old value was 1 or 0.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(4, 4);
                ctx.R0 = Memory.Read8(ctx.R4 + 13u, Recomp.IsCopyInEWRAM ? 1935700832u : 1935685633u);
                ctx.Z = ctx.R0 - 1u == 0u;
                ctx.C = ctx.R0 >= 1u;
                ctx.R0 = ctx.R0 - 1u;
                Memory.Write8(ctx.R4 + 13u, (byte)ctx.R0);
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto StoreEnvelope;
                }
                ChannelStop: ;
                // Clearing the status byte makes the 199 test skip this channel from now on.
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = 0u;
                Memory.Write8(ctx.R4, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                goto NextChannel;
                CheckRelease: ;
                // With bit 6 set, the envelope is multiplied by byte +7 and shifted right 8. It is
                // kept while it stays above byte +12. Example: 200 with a byte +7 of 128 gives
                // 100, which is kept if byte +12 is 40.
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                ctx.R0 = 64u;
                ctx.Z = (ctx.R0 & ctx.R6) == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto CheckDecay;
                }
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(6, 6);
                ctx.R0 = Memory.Read8(ctx.R4 + 7u, Recomp.IsCopyInEWRAM ? 170723885u : 170738501u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                ctx.R5 = ctx.R0 * ctx.R5;
                ctx.R5 = ctx.R5 >> 8;
                ctx.R0 = Memory.Read8(ctx.R4 + 12u, Recomp.IsCopyInEWRAM ? 3625900062u : 1116067870u);
                ctx.Z = ctx.R5 == ctx.R0;
                ctx.C = ctx.R5 >= ctx.R0;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto StoreEnvelope;
                }
                StartEcho: ;
                // Once the envelope is at or below byte +12, it takes that byte's value and status
                // bit 2 is set, so the countdown path takes over on later calls. Example: 100 with
                // a byte +12 of 120 becomes 120. A byte +12 of 0 stops the channel instead.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(3, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R5 = Memory.Read8(ctx.R4 + 12u, Recomp.IsCopyInEWRAM ? 3505443056u : 3505401088u);
                ctx.Z = ctx.R5 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto ChannelStop;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 4);
                ctx.R0 = 4u;
                ctx.R6 = ctx.R6 | ctx.R0;
                Memory.Write8(ctx.R4, (byte)ctx.R6);
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                goto StoreEnvelope;
                CheckDecay: ;
                // The low two status bits select what happens next. A value of 2 scales the
                // envelope by byte +5 over 256 toward the level in byte +6, 3 goes to Attack, and
                // 0 or 1 keep the envelope unchanged.
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 4);
                ctx.R2 = 3u;
                ctx.R2 = ctx.R2 & ctx.R6;
                ctx.Z = ctx.R2 - 2u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(6, 6);
                    ctx.R0 = Memory.Read8(ctx.R4 + 5u, Recomp.IsCopyInEWRAM ? 170723885u : 1128598061u);
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R5);
                    ctx.R5 = ctx.R0 * ctx.R5;
                    ctx.R5 = ctx.R5 >> 8;
                    ctx.R0 = Memory.Read8(ctx.R4 + 6u, Recomp.IsCopyInEWRAM ? 3624785933u : 3624747653u);
                    ctx.Z = ctx.R5 == ctx.R0;
                    ctx.C = ctx.R5 >= ctx.R0;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                        goto StoreEnvelope;
                    }
                    // Once the envelope is at or below the level, it takes byte +6 and the low
                    // status bits drop from 2 to 1. A level of 0 goes to StartEcho instead.
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    ctx.Z = ctx.R0 == 0u;
                    ctx.R5 = ctx.R0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                        goto StartEcho;
                    }
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                    ctx.R6 = ctx.R6 - 1u;
                    Memory.Write8(ctx.R4, (byte)ctx.R6);
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto StoreEnvelope;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                ctx.Z = ctx.R2 - 3u == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto StoreEnvelope;
                }
                Attack: ;
                // Adds byte +4 to the envelope. At 255 or above it is capped to 255 and the low
                // status bits drop from 3 to 2. Example: 240 + 20 = 260, which is capped to 255. A
                // channel just started arrives here with an envelope of 0.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(4, 4);
                ctx.R0 = Memory.Read8(ctx.R4 + 4u, Recomp.IsCopyInEWRAM ? 771698175u : 771692589u);
                ctx.R5 = ctx.R5 + ctx.R0;
                ctx.C = ctx.R5 >= 255u;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(3, 3);
                    ctx.R5 = 255u;
                    ctx.R6 = ctx.R6 - 1u;
                    Memory.Write8(ctx.R4, (byte)ctx.R6);
                }
                StoreEnvelope: ;
                // Stores the envelope at +9. It is then multiplied by main structure byte +7 plus
                // 1 and shifted right 4, and by the channel's bytes +2 and +3 shifted right 8,
                // giving the two volumes at +10 and +11. Example: envelope 255 with a main byte of
                // 15 gives 255 × 16 >> 4 = 255, and a byte +2 of 128 then gives a volume of 127.
                Scheduler.Cycles += 4 + CPUTiming.CopiedToRAMFetch(18, 18);
                Memory.Write8(ctx.R4 + 9u, (byte)ctx.R5);
                ctx.R0 = Loads.Word(ctx.R13 + 24u, Recomp.IsCopyInEWRAM ? 805384193u : 805403072u);
                ctx.R0 = Memory.Read8(ctx.R0 + 7u, Recomp.IsCopyInEWRAM ? 1130906472u : 805389160u);
                ctx.R0 = ctx.R0 + 1u;
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R5 * ctx.R0;
                ctx.R5 = ctx.R0 >> 4;
                ctx.R0 = Memory.Read8(ctx.R4 + 2u, Recomp.IsCopyInEWRAM ? 167774720u : 1130891776u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R5 * ctx.R0;
                ctx.R0 = ctx.R0 >> 8;
                Memory.Write8(ctx.R4 + 10u, (byte)ctx.R0);
                ctx.R0 = Memory.Read8(ctx.R4 + 3u, Recomp.IsCopyInEWRAM ? 167774720u : 1130891776u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R0 = ctx.R5 * ctx.R0;
                ctx.R0 = ctx.R0 >> 8;
                Memory.Write8(ctx.R4 + 11u, (byte)ctx.R0);
                // R13+16 gets 0 for a channel without status bit 4. With bit 4 set, R13+16 gets
                // the loop length (header word +12 minus word +8) and R13+12 gets the loop start
                // (header + 16 + word +8). A zero at R13+16 is what stops the channel when its
                // samples run out.
                ctx.R0 = 16u;
                ctx.R0 = ctx.R0 & ctx.R6;
                ctx.Z = ctx.R0 == 0u;
                Memory.Write32(ctx.R13 + 16u, ctx.R0);
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(8, 8);
                    ctx.R0 = ctx.R3;
                    ctx.R0 = ctx.R0 + 16u;
                    ctx.R1 = Loads.Word(ctx.R3 + 8u, Recomp.IsCopyInEWRAM ? 2416152579u : 406884355u);
                    ctx.R0 = ctx.R0 + ctx.R1;
                    Memory.Write32(ctx.R13 + 12u, ctx.R0);
                    ctx.R0 = Loads.Word(ctx.R3 + 12u, Recomp.IsCopyInEWRAM ? 2416218116u : 2416187968u);
                    ctx.R0 = ctx.R0 - ctx.R1;
                    Memory.Write32(ctx.R13 + 16u, ctx.R0);
                }
                Scheduler.Cycles += 3 + CPUTiming.CopiedToRAMFetch(5, 5);
                // R5 is the buffer start from R13+8. R2 is the number of samples remaining and R3
                // the sample pointer, both taken from the channel record.
                ctx.R5 = Loads.Word(ctx.R13 + 8u, Recomp.IsCopyInEWRAM ? 1789094563u : 1772251811u);
                ctx.R2 = Loads.Word(ctx.R4 + 24u, Recomp.IsCopyInEWRAM ? 2684461057u : 2684447395u);
                ctx.R3 = Loads.Word(ctx.R4 + 40u, Recomp.IsCopyInEWRAM ? 1191200512u : 2684438272u);
                ctx.R0 = 134931596u + Recomp.CopyOffset + 4u;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                ChannelMixStart: ;
                Scheduler.Cycles += 3 + CPUTiming.CopiedToRAMFetch(16, 8);
                // The frame count R8 is saved at [R13] because the mixing loops use it up;
                // RestoreFrameCount reloads it for the next channel.
                Memory.Write32(ctx.R13, ctx.R8);
                ctx.R10 = Memory.Read8(ctx.R4 + 10u, Recomp.IsCopyInEWRAM ? 3785402378u : 3785402378u);
                ctx.R11 = Memory.Read8(ctx.R4 + 11u, Recomp.IsCopyInEWRAM ? 3785406475u : 3785406475u);
                // Shifting the volumes left 16 bits makes volume × signed sample carry its high
                // byte in bits 24 to 31. Masking with 0xFF00FFFF then keeps only that byte above
                // the low 16 bits, which are zero.
                ctx.R10 = ctx.R10 << 16;
                ctx.R11 = ctx.R11 << 16;
                // If bit 3 of byte +1 is set, plain stepping is used, one sample per output byte;
                // if it is clear, the interpolated path is used.
                ctx.R0 = Memory.Read8(ctx.R4 + 1u, Recomp.IsCopyInEWRAM ? 167772231u : 167772231u);
                ctx.Z = (ctx.R0 & 8u) == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto InterpolatedMix;
                }
                FixedMixLoop: ;
                // When more than 4 samples remain, a block pass mixes whole words without checking
                // for the sample end on each sample. If the remaining count exceeds the frames,
                // R14 = 0 and all R8 frames go through the block pass. Otherwise R8 is cut to
                // remaining minus 4, R14 holds the frames held back, and R2 keeps 1 to 4 samples
                // for the per-sample loop.
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint fixedCheck = ctx.R2 - 4u;
                ctx.N = (int)fixedCheck < 0;
                ctx.Z = fixedCheck == 0u;
                ctx.V = (int)((ctx.R2 ^ 4u) & (ctx.R2 ^ fixedCheck)) < 0;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                } else {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                    uint frameRemainder = ctx.R2 - ctx.R8;
                    ctx.N = (int)frameRemainder < 0;
                    ctx.Z = frameRemainder == 0u;
                    ctx.V = (int)((ctx.R2 ^ ctx.R8) & (ctx.R2 ^ frameRemainder)) < 0;
                    ctx.R2 = frameRemainder;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        ctx.R14 = 0u;
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    } else {
                        // Example: 30 samples remain and there are 64 frames, giving R8 = 26, R14
                        // = 38 and R2 = 2. The block pass mixes 28 samples and leaves R8 at -2.
                        // Then R8 + R14 = 36 frames remain, and the per-sample loop mixes the last
                        // 2, reaching the end with all 30 used.
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(12, 6);
                        ctx.R14 = ctx.R8;
                        ctx.R2 = ctx.R2 + ctx.R8;
                        ctx.R8 = ctx.R2 - 4u;
                        ctx.R14 = ctx.R14 - ctx.R8;
                        ctx.R2 = ctx.R2 & 3u;
                        ctx.Z = ctx.R2 == 0u;
                        // A remainder of 0 becomes 4. Example: 32 remaining leaves 28 for the
                        // block pass and 4 for the per-sample loop.
                        if (ctx.Z) {
                            ctx.R2 = 4u;
                        }
                    }
                    while (true) {
                        Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(4, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // R6 and R7 each hold one word, from the first buffer and from the second
                        // buffer 1584 bytes after it.
                        ctx.R6 = Loads.Word(ctx.R5, Recomp.IsCopyInEWRAM ? 3771924689u : 3771924689u);
                        ctx.R7 = Loads.Word(ctx.R5 + 1584u, Recomp.IsCopyInEWRAM ? 3758162074u : 3758162074u);
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(18, 9);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                Recomp.HandleEvents(ctx);
                            }
                            uint blockSampleAddress = ctx.R3;
                            ctx.R3 = blockSampleAddress + 1u;
                            ctx.R0 = (uint)(sbyte)Memory.Read8(blockSampleAddress, Recomp.IsCopyInEWRAM ? 3821082879u : 3821082879u);
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            // Each step adds (volume × sample) >> 8 into the top byte and rotates
                            // the word right by 8. After four samples every byte has received one
                            // sample and the word is back in its original order. Carries out of
                            // bit 31 are lost, so no byte spills into its neighbour. Example:
                            // volume 128 and sample -64 give a top byte of 0xE0, which adds -32.
                            ctx.R1 = ctx.R10 * ctx.R0;
                            ctx.R1 = ctx.R1 & 0xFF00FFFFu;
                            ctx.R6 = ctx.R1 + uint.RotateRight(ctx.R6, 8);
                            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                            ctx.R1 = ctx.R11 * ctx.R0;
                            ctx.R1 = ctx.R1 & 0xFF00FFFFu;
                            ctx.R7 = ctx.R1 + uint.RotateRight(ctx.R7, 8);
                            // The top two bits of R5 count the bytes already filled in the current
                            // word. Adding 0x40000000 carries out on the fourth sample, which
                            // closes the word and leaves the low 30 bits unchanged.
                            uint blockAdvanced = ctx.R5 + 0x40000000u;
                            ctx.C = blockAdvanced < ctx.R5;
                            ctx.R5 = blockAdvanced;
                            if (ctx.C) {
                                break;
                            }
                            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        }
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(8, 4);
                        Memory.Write32(ctx.R5 + 1584u, ctx.R7);
                        Memory.Write32(ctx.R5, ctx.R6);
                        ctx.R5 = ctx.R5 + 4u;
                        // Each completed word uses 4 frames; the loop ends when the count is at
                        // zero or below.
                        uint blockFramesLeft = ctx.R8 - 4u;
                        ctx.N = (int)blockFramesLeft < 0;
                        ctx.Z = blockFramesLeft == 0u;
                        ctx.V = (int)((ctx.R8 ^ 4u) & (ctx.R8 ^ blockFramesLeft)) < 0;
                        ctx.R8 = blockFramesLeft;
                        if (ctx.Z || ctx.N != ctx.V) {
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    }
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    // Adds back the frames held back. A result of zero means the buffer is
                    // finished while the channel still has samples left.
                    ctx.R8 = ctx.R8 + ctx.R14;
                    ctx.Z = ctx.R8 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        goto SaveChannelState;
                    }
                }
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(4, 2);
                ctx.R6 = Loads.Word(ctx.R5, Recomp.IsCopyInEWRAM ? 3771924689u : 3771924689u);
                ctx.R7 = Loads.Word(ctx.R5 + 1584u, Recomp.IsCopyInEWRAM ? 3758162074u : 3758162074u);
                // Per-sample mixing, used near the sample end or after a loop wrap. R2 counts down
                // on each sample, and reaching 0 goes to FixedSampleEnd before R5 is advanced.
                FixedSampleLoop: ;
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(18, 9);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint fixedSampleAddress = ctx.R3;
                ctx.R3 = fixedSampleAddress + 1u;
                ctx.R0 = (uint)(sbyte)Memory.Read8(fixedSampleAddress, Recomp.IsCopyInEWRAM ? 3821082879u : 3821082879u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R1 = ctx.R10 * ctx.R0;
                ctx.R1 = ctx.R1 & 0xFF00FFFFu;
                ctx.R6 = ctx.R1 + uint.RotateRight(ctx.R6, 8);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                ctx.R1 = ctx.R11 * ctx.R0;
                ctx.R1 = ctx.R1 & 0xFF00FFFFu;
                ctx.R7 = ctx.R1 + uint.RotateRight(ctx.R7, 8);
                ctx.R2 = ctx.R2 - 1u;
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto FixedSampleEnd;
                }
                FixedNextSample: ;
                // FixedSampleEnd jumps back here after reloading a looped channel, so mixing
                // continues into the same word.
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint fixedAdvanced = ctx.R5 + 0x40000000u;
                ctx.C = fixedAdvanced < ctx.R5;
                ctx.R5 = fixedAdvanced;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto FixedSampleLoop;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(8, 4);
                Memory.Write32(ctx.R5 + 1584u, ctx.R7);
                Memory.Write32(ctx.R5, ctx.R6);
                ctx.R5 = ctx.R5 + 4u;
                // After each full word, if frames remain, control returns to FixedMixLoop, which
                // again chooses between the block pass and per-sample mixing.
                uint fixedFramesLeft = ctx.R8 - 4u;
                ctx.N = (int)fixedFramesLeft < 0;
                ctx.Z = fixedFramesLeft == 0u;
                ctx.V = (int)((ctx.R8 ^ 4u) & (ctx.R8 ^ fixedFramesLeft)) < 0;
                ctx.R8 = fixedFramesLeft;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto FixedMixLoop;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 1);
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                goto SaveChannelState;
                LoopWave: ;
                // Reached from the interpolated path when R2 drops to 0 or below. The stack is 8
                // bytes deeper at this point, so R13+24 and R13+20 are the loop length and loop
                // start stored earlier at R13+16 and R13+12.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R0 = Loads.Word(ctx.R13 + 24u, Recomp.IsCopyInEWRAM ? 167772165u : 167772165u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(4, 2);
                    ctx.R3 = Loads.Word(ctx.R13 + 20u, Recomp.IsCopyInEWRAM ? 3767541762u : 3767541762u);
                    // R9 is the number of samples overshot past the end. The loop length is added
                    // to R2 until R2 is positive, and R9 is reduced by the length on each extra
                    // round. Example: R2 = -1 with length 100 gives R2 = 99 and R9 = 1, so the
                    // fetch reads from loop start + 1. Z is false on this exit, which makes
                    // InterpolatedFetch re-read the current sample.
                    ctx.R9 = 0u - ctx.R2;
                    while (true) {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        uint wrappedPosition = ctx.R0 + ctx.R2;
                        ctx.N = (int)wrappedPosition < 0;
                        ctx.Z = wrappedPosition == 0u;
                        ctx.V = (int)((ctx.R0 ^ wrappedPosition) & (ctx.R2 ^ wrappedPosition)) < 0;
                        ctx.R2 = wrappedPosition;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                            goto InterpolatedFetch;
                        }
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        ctx.R9 = ctx.R9 - ctx.R0;
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    }
                }
                // Without a loop, the registers pushed at InterpolatedMix are popped so that R4 is
                // the channel record again. R2 = 0 then becomes the status byte in StopAndFlush.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                uint loopEndStack = ctx.R13;
                ctx.R4 = Memory.Read32(loopEndStack, Recomp.IsCopyInEWRAM ? 3925868547u : 3925868547u);
                ctx.R12 = Memory.Read32(loopEndStack + 4u, Recomp.IsCopyInEWRAM ? 3925868547u : 3925868547u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(loopEndStack, 2);
                ctx.R13 = loopEndStack + 8u;
                ctx.R2 = 0u;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                goto StopAndFlush;
                FixedSampleEnd: ;
                // End of samples in the plain path. If R13+16 holds a loop length, R2 is reloaded
                // with it, R3 is set to the loop start, and mixing continues. Otherwise R2 is 0
                // and control falls into StopAndFlush.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(8, 4);
                ctx.R2 = Loads.Word(ctx.R13 + 16u, Recomp.IsCopyInEWRAM ? 362622988u : 362622988u);
                ctx.Z = ctx.R2 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles++;
                    ctx.R3 = Loads.Word(ctx.R13 + 12u, Recomp.IsCopyInEWRAM ? 3854835712u : 3854835712u);
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto FixedNextSample;
                }
                StopAndFlush: ;
                // Writes R2 as the status byte, which is 0 on both paths that reach here, so the
                // channel stops. It then finishes the partly filled word, and goes to
                // RestoreFrameCount without saving the position.
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(20, 10);
                Memory.Write8(ctx.R4, (byte)ctx.R2);
                // With k = R5 >> 30, k + 1 samples have rotated the word by 8(k+1) bits, so
                // rotating by (3 − k) × 8 more makes 32 in all. Example: k = 1 means the word has
                // been rotated 16 bits and needs 16 more.
                ctx.R0 = ctx.R5 >> 30;
                ctx.R5 = ctx.R5 & 0x3FFFFFFFu;
                ctx.R0 = 3u - ctx.R0;
                ctx.R0 = ctx.R0 << 3;
                ctx.R6 = Shifter.ROR(ctx.R6, ctx.R0 & 255u);
                ctx.R7 = Shifter.ROR(ctx.R7, ctx.R0 & 255u);
                Memory.Write32(ctx.R5 + 1584u, ctx.R7);
                Memory.Write32(ctx.R5, ctx.R6);
                ctx.R5 = ctx.R5 + 4u;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                goto RestoreFrameCount;
                InterpolatedMix: ;
                // R4 and R12 are pushed because both are reused here. R14 gets the 23-bit fraction
                // from +28, and R4 becomes the step, R12 times the record's word at +32. R0 is the
                // current sample and R1 the difference to the next one, with R3 left pointing at
                // the next sample.
                Scheduler.Cycles += 4 + CPUTiming.CopiedToRAMFetch(14, 7);
                uint pushStack = ctx.R13 - 8u;
                Memory.Write32(pushStack, ctx.R4);
                Memory.Write32(pushStack + 4u, ctx.R12);
                // Cycles for the two-word stack transfer are reduced by SequentialSaving, as with
                // the other multi-word transfers.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(pushStack, 2);
                ctx.R13 = pushStack;
                ctx.R14 = Loads.Word(ctx.R4 + 28u, Recomp.IsCopyInEWRAM ? 3758358940u : 3758358940u);
                ctx.R1 = Loads.Word(ctx.R4 + 32u, Recomp.IsCopyInEWRAM ? 3788701904u : 3788701904u);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                ctx.R4 = ctx.R12 * ctx.R1;
                ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R3, Recomp.IsCopyInEWRAM ? 3762360320u : 3762360320u);
                ctx.R3 = ctx.R3 + 1u;
                ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R3, Recomp.IsCopyInEWRAM ? 3851771904u : 3851771904u);
                ctx.R1 = ctx.R1 - ctx.R0;
                InterpolatedMixLoop: ;
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(4, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R6 = Loads.Word(ctx.R5, Recomp.IsCopyInEWRAM ? 3758686622u : 3758686622u);
                ctx.R7 = Loads.Word(ctx.R5 + 1584u, Recomp.IsCopyInEWRAM ? 3766524873u : 3766524873u);
                InterpolatedSampleLoop: ;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(22, 11);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R1);
                // Linear interpolation: current + (fraction × difference) >> 23. Example: current
                // 10, next 30 and fraction 0x400000 (one half) give 10 + 10 = 20.
                ctx.R9 = ctx.R14 * ctx.R1;
                ctx.R9 = ctx.R0 + (uint)((int)ctx.R9 >> 23);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R9);
                ctx.R12 = ctx.R10 * ctx.R9;
                ctx.R12 = ctx.R12 & 0xFF00FFFFu;
                ctx.R6 = ctx.R12 + uint.RotateRight(ctx.R6, 8);
                Scheduler.Cycles += CPUTiming.Multiply(ctx.R9);
                ctx.R12 = ctx.R11 * ctx.R9;
                ctx.R12 = ctx.R12 & 0xFF00FFFFu;
                ctx.R7 = ctx.R12 + uint.RotateRight(ctx.R7, 8);
                // The step is added to the fraction, and the bits from 23 upward count the whole
                // samples passed. If none were passed, the same pair of samples is used for the
                // next output.
                ctx.R14 = ctx.R14 + ctx.R4;
                ctx.R9 = ctx.R14 >> 23;
                ctx.Z = ctx.R9 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto InterpolatedNextSample;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                // Clears bits 23 to 29, dropping the whole part counted in R9, and subtracts that
                // count from R2. If R2 reaches 0 or below, control goes to LoopWave.
                ctx.R14 = ctx.R14 & 0xC07FFFFFu;
                uint stepsLeft = ctx.R2 - ctx.R9;
                ctx.N = (int)stepsLeft < 0;
                ctx.Z = stepsLeft == 0u;
                ctx.V = (int)((ctx.R2 ^ ctx.R9) & (ctx.R2 ^ stepsLeft)) < 0;
                ctx.R2 = stepsLeft;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto LoopWave;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                // On an advance of exactly 1, the old next sample becomes the current one through
                // R0 + R1 without reading memory. Z stays set, so InterpolatedFetch skips its
                // re-read.
                ctx.R9 = ctx.R9 - 1u;
                ctx.Z = ctx.R9 == 0u;
                if (ctx.Z) {
                    ctx.R0 = ctx.R0 + ctx.R1;
                }
                InterpolatedFetch: ;
                // For larger advances, R3, which points at the old next sample, moves R9 (the
                // advance minus 1) further, landing on old current + advance. Example: an advance
                // of 3 adds 2 to R3. R3 then steps to the new next sample and R1 is refreshed.
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                if (!ctx.Z) {
                    Scheduler.Cycles++;
                    ctx.R3 = ctx.R3 + ctx.R9;
                    ctx.R0 = (uint)(sbyte)Memory.Read8(ctx.R3, Recomp.IsCopyInEWRAM ? 3762360320u : 3762360320u);
                }
                ctx.R3 = ctx.R3 + 1u;
                ctx.R1 = (uint)(sbyte)Memory.Read8(ctx.R3, Recomp.IsCopyInEWRAM ? 3801436417u : 3801436417u);
                ctx.R1 = ctx.R1 - ctx.R0;
                InterpolatedNextSample: ;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                uint interpolatedAdvanced = ctx.R5 + 0x40000000u;
                ctx.C = interpolatedAdvanced < ctx.R5;
                ctx.R5 = interpolatedAdvanced;
                if (!ctx.C) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto InterpolatedSampleLoop;
                }
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(8, 4);
                Memory.Write32(ctx.R5 + 1584u, ctx.R7);
                Memory.Write32(ctx.R5, ctx.R6);
                ctx.R5 = ctx.R5 + 4u;
                uint interpolatedFramesLeft = ctx.R8 - 4u;
                ctx.N = (int)interpolatedFramesLeft < 0;
                ctx.Z = interpolatedFramesLeft == 0u;
                ctx.V = (int)((ctx.R8 ^ 4u) & (ctx.R8 ^ interpolatedFramesLeft)) < 0;
                ctx.R8 = interpolatedFramesLeft;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    goto InterpolatedMixLoop;
                }
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                // R3 is moved back to the current sample, because the next call reads R3 and R3 +
                // 1 again. Then R4 and R12 are popped and the fraction is saved in the record.
                ctx.R3 = ctx.R3 - 1u;
                uint popStack = ctx.R13;
                ctx.R4 = Memory.Read32(popStack, Recomp.IsCopyInEWRAM ? 3850641432u : 3850641432u);
                ctx.R12 = Memory.Read32(popStack + 4u, Recomp.IsCopyInEWRAM ? 3850641432u : 3850641432u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(popStack, 2);
                ctx.R13 = popStack + 8u;
                Memory.Write32(ctx.R4 + 28u, ctx.R14);
                SaveChannelState: ;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                // The remaining count and sample pointer are stored so the next call continues
                // where this one stopped.
                Memory.Write32(ctx.R4 + 24u, ctx.R2);
                Memory.Write32(ctx.R4 + 40u, ctx.R3);
                RestoreFrameCount: ;
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(6, 3);
                // Reloads the frame count that ChannelMixStart saved at [R13].
                ctx.R8 = Loads.Word(ctx.R13, Recomp.IsCopyInEWRAM ? 3778019088u : 3778019088u);
                ctx.R0 = 134932088u + Recomp.CopyOffset + 1u;
                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                NextChannel: ;
                Scheduler.Cycles += 1 + CPUTiming.CopiedToRAMFetch(3, 3);
                // Decrements the count of channels left at R13+4. While it stays positive, R4
                // moves on to the next 64-byte record.
                ctx.R0 = Loads.Word(ctx.R13 + 4u, Recomp.IsCopyInEWRAM ? 3707886849u : 939646209u);
                uint channelsLeft = ctx.R0 - 1u;
                ctx.N = (int)channelsLeft < 0;
                ctx.Z = channelsLeft == 0u;
                ctx.C = ctx.R0 >= 1u;
                ctx.V = (int)((ctx.R0 ^ 1u) & (ctx.R0 ^ channelsLeft)) < 0;
                ctx.R0 = channelsLeft;
                if (ctx.Z || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                } else {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    ctx.R4 = ctx.R4 + 64u;
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 2);
                    goto ChannelLoop;
                }
                Finish: ;
                // Reached after the last channel, or when the limit check ends mixing early. A
                // constant is written to the first word of the main structure and the 28-byte
                // local frame is dropped. Eight words are then popped into R0 to R7, and the first
                // four are copied to R8 to R11.
                Scheduler.Cycles += 4 + CPUTiming.CopiedToRAMFetch(13, 12);
                ctx.R0 = Loads.Word(ctx.R13 + 24u, Recomp.IsCopyInEWRAM ? 1610833923u : 1610828548u);
                ctx.R3 = 0x68736D53u;
                Memory.Write32(ctx.R0, ctx.R3);
                ctx.R13 = ctx.R13 + 28u;
                uint registerStack = ctx.R13;
                ctx.R0 = Memory.Read32(registerStack, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R1 = Memory.Read32(registerStack + 4u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R2 = Memory.Read32(registerStack + 8u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R3 = Memory.Read32(registerStack + 12u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R4 = Memory.Read32(registerStack + 16u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R5 = Memory.Read32(registerStack + 20u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R6 = Memory.Read32(registerStack + 24u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                ctx.R7 = Memory.Read32(registerStack + 28u, Recomp.IsCopyInEWRAM ? 1183401609u : 1183401600u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(registerStack, 8);
                ctx.R13 = registerStack + 32u;
                ctx.R8 = ctx.R0;
                ctx.R9 = ctx.R1;
                ctx.R10 = ctx.R2;
                ctx.R11 = ctx.R3;
                uint returnStack = ctx.R13;
                // The next word popped from the stack is the return target.
                ctx.R3 = Memory.Read32(returnStack, Recomp.IsCopyInEWRAM ? 1834184019u : 1192783187u);
                ctx.R13 = returnStack + 4u;
                uint target = ctx.R3;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & 0xFFFFFFFEu) == returnAddress) {
                    break;
                }
                // Targets in the 930 bytes from this routine's base plus CopyOffset, which covers
                // the resume addresses below, are not passed to IndirectJump; they throw JumpError
                // instead.
                if ((target & 0xFFFFFFFEu) - Recomp.CopyOffset - 134931194u < 930u) {
                    throw Recomp.JumpError("SoundMainRAM", 134932118u, target);
                }
                // Any other target is passed to Recomp.IndirectJump. If Recomp.IsUnwinding is then
                // set, TryResumeAt is tried with four addresses, each paired with a label:
                // ReverbStart, the top of this loop at MixerSetup, ChannelMixStart and
                // NextChannel. A true result continues at the paired label; otherwise the method
                // returns.
                Recomp.IndirectJump(ctx, target);
                if (Recomp.IsUnwinding) {
                    if (Recomp.TryResumeAt(134931204u + Recomp.CopyOffset)) {
                        goto ReverbStart;
                    }
                    if (Recomp.TryResumeAt(134931334u + Recomp.CopyOffset)) {
                        continue;
                    }
                    if (Recomp.TryResumeAt(134931600u + Recomp.CopyOffset)) {
                        goto ChannelMixStart;
                    }
                    if (Recomp.TryResumeAt(134932088u + Recomp.CopyOffset)) {
                        goto NextChannel;
                    }
                }
                break;
            }
        }
    }
}
