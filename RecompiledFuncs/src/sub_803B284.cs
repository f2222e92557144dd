/*
 * Two routines work on the register context ctx and on emulated memory. They add cycle costs to
 * the shared Cycles counter and run scheduled events whenever it reaches NextEvent. sub_803B284
 * saves R4–R6 and R14 on the stack and reads a structure pointer from address 0x203B3FC. It passes
 * the word at offset 52 of that structure to CallPrepareTextbox_8008C54 and sub_80073B8, prints a
 * fixed string and a number, and prints one string per entry counted by the halfword at offset 26.
 * It then calls sub_80073E0 and returns. sub_803B344 turns the low byte of R0 into an address in a
 * table of 28-byte records.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Expects R13 as the stack pointer and R14 as the caller's link value; R4–R6 are
            /// restored before exit, and R0 ends up holding the popped link value.
            /// </summary>
            public static void sub_803B284(RecompContext ctx) {
                // Bit 0 is cleared so the final jump target can be compared with the caller's
                // address whatever state bit it carries.
                uint return_address = ctx.R14 & ~1u;
                // Entry cost is added before the event check, so HandleEvents runs against an
                // up-to-date Cycles count.
                Cycles += 3 + CPUTiming.ROMFetch(1, 2, 3, 2, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4, R5, R6 and R14 as one 16-byte block, lowest register at the lowest
                // address; the SequentialSaving subtraction credits back the cheaper cost of
                // consecutive writes.
                uint temp_r13_61 = ctx.R13;
                uint temp_r13_62 = temp_r13_61 - 16;
                Write32(temp_r13_62, ctx.R4);
                Write32(temp_r13_62 + 4, ctx.R5);
                Write32(temp_r13_62 + 8, ctx.R6);
                Write32(temp_r13_62 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(temp_r13_62, 4);
                ctx.R13 = temp_r13_61 - 16;
                // Another 8 bytes are reserved below the saved block for the stack arguments
                // written at R13 and R13+4 before the print calls.
                ctx.R13 = ctx.R13 - 8;
                // R6 keeps this fixed address for the whole routine, so each later Word(ctx.R6,
                // ...) rereads the pointer stored there instead of reusing an earlier value.
                ctx.R6 = 0x203B3FC;
                ctx.R0 = Word(ctx.R6, 0xF7CDF7CD);
                // Offset 52 of the structure holds the word passed in R0 to the two calls that
                // follow.
                ctx.R0 = Word(ctx.R0 + 52, 0xFCE1FCE1);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the address after the call with bit 0 set; the resume check below uses
                // the same address with that bit cleared.
                ctx.R14 = 0x803B293;
                CallPrepareTextbox_8008C54(ctx);
                // If the callee left the context unwinding and resuming at the next address fails,
                // the routine returns at once, skipping everything after, including the stack
                // restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B292)) return;
                Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
                ctx.R0 = Word(ctx.R6, 0xF7CCF7CC);
                ctx.R0 = Word(ctx.R0 + 52, 0xF88FF88F);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803B29B;
                sub_80073B8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B29A)) return;
                Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
                // Arguments: R0 = 10, R1 = 0, R2 = 0x80E7F6C, R3 = the word at offset 52, and 0 as
                // the first stack argument.
                ctx.R2 = 0x80E7F6C;
                ctx.R0 = Word(ctx.R6, 0x20002000);
                ctx.R3 = Word(ctx.R0 + 52, 0x90009000);
                ctx.R0 = 0;
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = 10;
                // R1 is zeroed with a flag-setting move, which clears N and sets Z.
                uint temp_r1_24 = 0;
                ctx.N = (int)temp_r1_24 < 0;
                ctx.Z = temp_r1_24 == 0;
                ctx.R1 = temp_r1_24;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803B2AD;
                PrintStringOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B2AC)) return;
                Cycles += 4 + CPUTiming.ROMFetch(8, 1, 4, 2, 3);
                // R4 becomes the byte at offset 158 times 8 minus 2, so a byte of 3 gives 22; it
                // is then passed in R0.
                ctx.R1 = Word(ctx.R6, 0x309E309E);
                ctx.R0 = ctx.R1;
                ctx.R0 = ctx.R0 + 158;
                ctx.R4 = Read8(ctx.R0, 0x3C023C02);
                ctx.R4 = ctx.R4 << 3;
                ctx.R4 = ctx.R4 - 2;
                ctx.R0 = 30;
                // R2 is the signed halfword at offset 30 plus 1; the same halfword is a multiplier
                // in the loop below.
                ctx.R2 = SignedHalfword(ctx.R1 + ctx.R0, 0x20072007);
                ctx.R2 = ctx.R2 + 1;
                ctx.R0 = 7;
                // Two stack arguments: 7 at R13 and the offset-52 word at R13+4.
                Write32(ctx.R13, ctx.R0);
                ctx.R0 = Word(ctx.R1 + 52, 0x1C201C20);
                Write32(ctx.R13 + 4, ctx.R0);
                // Adding zero copies R4 into R0 and clears C and V, leaving N and Z unchanged.
                uint temp_r4_14 = ctx.R4;
                uint temp_r0_64 = temp_r4_14 + 0;
                ctx.C = temp_r0_64 < temp_r4_14;
                ctx.V = (int)((temp_r4_14 ^ temp_r0_64) & (0 ^ temp_r0_64)) < 0;
                ctx.R0 = temp_r0_64;
                ctx.R1 = 0;
                uint temp_r3 = 2;
                ctx.N = (int)temp_r3 < 0;
                ctx.Z = temp_r3 == 0;
                ctx.R3 = temp_r3;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803B2D1;
                PrintNumOnWindow(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B2D0)) return;
                Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                // R5 counts entries from 0; the loop runs while R5 is below the signed halfword at
                // offset 26, so a count of 0 or less skips it.
                ctx.R5 = 0;
                ctx.R0 = Word(ctx.R6, 0x5E405E40);
                ctx.R1 = 26;
                ctx.R0 = SignedHalfword(ctx.R0 + ctx.R1, 0xDA23DA23);
                uint temp_r1_26 = ctx.R5;
                uint temp_r0_65 = ctx.R0;
                uint temp_r7 = temp_r1_26 - temp_r0_65;
                ctx.N = (int)temp_r7 < 0;
                ctx.Z = temp_r7 == 0;
                ctx.C = temp_r1_26 >= temp_r0_65;
                ctx.V = (int)((temp_r1_26 ^ temp_r0_65) & (temp_r1_26 ^ temp_r7)) < 0;
                // After the subtraction, N == V means R5 >= count in signed terms, so the loop is
                // entered only when R5 < count.
                if (ctx.N == ctx.V) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    while (true) {
                        Cycles += 5 + CPUTiming.ROMFetch(11, 1, 5, 1, 5);
                        if (Cycles >= NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // Entry index is the halfword at p + 160 + 2 * (h28 * h30 + R5), where h28
                        // and h30 are the signed halfwords at offsets 28 and 30; with h28 = 4, h30
                        // = 2 and R5 = 1 that reads p + 178.
                        ctx.R0 = Word(ctx.R6, 0x5EC25EC2);
                        ctx.R3 = 30;
                        ctx.R2 = SignedHalfword(ctx.R0 + ctx.R3, 0x5EC15EC1);
                        ctx.R3 = 28;
                        ctx.R1 = SignedHalfword(ctx.R0 + ctx.R3, 0x19521952);
                        // Multiply cost depends on the value in R2, so it is charged before the
                        // product is formed.
                        Cycles += CPUTiming.Multiply(ctx.R2);
                        uint temp_r0_66 = ctx.R1 * ctx.R2;
                        ctx.R2 = temp_r0_66;
                        ctx.R2 = ctx.R2 + ctx.R5;
                        ctx.R2 = ctx.R2 << 1;
                        ctx.R1 = ctx.R0;
                        ctx.R1 = ctx.R1 + 160;
                        ctx.R1 = ctx.R1 + ctx.R2;
                        ctx.R2 = 0;
                        ctx.R1 = SignedHalfword(ctx.R1 + ctx.R2, 0x18641864);
                        // R4 = index * 12 + 0x812F1F8 by shifts and an add: index 5 gives
                        // 0x812F234, the start of that 12-byte record.
                        ctx.R4 = ctx.R1 << 1;
                        ctx.R4 = ctx.R4 + ctx.R1;
                        ctx.R4 = ctx.R4 << 2;
                        ctx.R1 = 0x812F1F8;
                        ctx.R4 = ctx.R4 + ctx.R1;
                        // R1 = R5 with flags set, while R0 still holds the structure pointer, so
                        // GetMenuEntryYCoord gets the pointer and the entry number.
                        uint temp_r2 = ctx.R5;
                        uint temp_r1_27 = 0;
                        uint temp_r0_67 = temp_r2 + temp_r1_27;
                        ctx.N = (int)temp_r0_67 < 0;
                        ctx.Z = temp_r0_67 == 0;
                        ctx.C = temp_r0_67 < temp_r2;
                        ctx.V = (int)((temp_r2 ^ temp_r0_67) & (temp_r1_27 ^ temp_r0_67)) < 0;
                        ctx.R1 = temp_r0_67;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803B307;
                        GetMenuEntryYCoord(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B306)) return;
                        Cycles += 3 + CPUTiming.ROMFetch(3, 1, 2, 2, 1);
                        // The value returned in R0 moves to R1; R2 is taken from the word at
                        // offset 4 of the 12-byte record.
                        uint temp_r0_68 = ctx.R0;
                        uint temp_r1_28 = 0;
                        uint temp_r0_69 = temp_r0_68 + temp_r1_28;
                        ctx.C = temp_r0_69 < temp_r0_68;
                        ctx.V = (int)((temp_r0_68 ^ temp_r0_69) & (temp_r1_28 ^ temp_r0_69)) < 0;
                        ctx.R1 = temp_r0_69;
                        ctx.R2 = Word(ctx.R4 + 4, 0x6B436B43);
                        ctx.R0 = Word(ctx.R6, 0x20002000);
                        ctx.R3 = Word(ctx.R0 + 52, 0x90009000);
                        // Stack argument 0 and R0 = 8 complete the arguments, where the first
                        // print used 10 in R0.
                        ctx.R0 = 0;
                        Write32(ctx.R13, ctx.R0);
                        uint temp_r0_70 = 8;
                        ctx.N = (int)temp_r0_70 < 0;
                        ctx.Z = temp_r0_70 == 0;
                        ctx.R0 = temp_r0_70;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x803B319;
                        PrintStringOnWindow(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B318)) return;
                        Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                        // The counter advances and is compared with the offset-26 count, reread
                        // through R6 after each pass; the loop ends once R5 >= count.
                        ctx.R5 = ctx.R5 + 1;
                        ctx.R0 = Word(ctx.R6, 0x5EC05EC0);
                        ctx.R3 = 26;
                        ctx.R0 = SignedHalfword(ctx.R0 + ctx.R3, 0xDBDBDBDB);
                        uint temp_r1_29 = ctx.R5;
                        uint temp_r0_71 = ctx.R0;
                        uint temp_r7_2 = temp_r1_29 - temp_r0_71;
                        ctx.N = (int)temp_r7_2 < 0;
                        ctx.Z = temp_r7_2 == 0;
                        ctx.C = temp_r1_29 >= temp_r0_71;
                        ctx.V = (int)((temp_r1_29 ^ temp_r0_71) & (temp_r1_29 ^ temp_r7_2)) < 0;
                        if (ctx.N == ctx.V) break;
                        // The cost of the backward branch is charged only when the loop repeats.
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                // The last call again receives the offset-52 word, reaching the pointer through
                // the literal address instead of R6.
                ctx.R0 = 0x203B3FC;
                ctx.R0 = Word(ctx.R0, 0xF7CCF7CC);
                ctx.R0 = Word(ctx.R0 + 52, 0xF859F859);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x803B32F;
                sub_80073E0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803B32E)) return;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Releases the 8 argument bytes, pops R4–R6 in push order, then pops the saved
                // link value into R0 as the return target.
                ctx.R13 = ctx.R13 + 8;
                uint temp_r4_15 = ctx.R13;
                uint temp_r0_72 = temp_r4_15;
                ctx.R4 = Read32(temp_r0_72, 0x47004700);
                ctx.R5 = Read32(temp_r0_72 + 4, 0x47004700);
                ctx.R6 = Read32(temp_r0_72 + 8, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(temp_r0_72, 3);
                ctx.R13 = temp_r4_15 + 12;
                uint temp_r0_73 = ctx.R13;
                uint temp_r3_2 = temp_r0_73;
                ctx.R0 = Read32(temp_r3_2, 0);
                ctx.R13 = temp_r0_73 + 4;
                uint jump_address_1 = ctx.R0;
                Cycles += CPUTiming.JumpCycles(jump_address_1, (jump_address_1 & 0x1) != 0);
                // A target equal to the entry return address just returns. A target from 0x803B286
                // up to 0x803B343 raises JumpError. The unsigned subtraction wraps lower addresses
                // to large values, so those fall through to IndirectJump with any other target.
                if ((jump_address_1 & ~1u) != return_address) {
                    if ((jump_address_1 & ~1u) - 0x803B286u < 0xBEu) {
                        throw Recomp.JumpError("sub_803B284", 0x803B334, jump_address_1);
                    } else {
                        Recomp.IndirectJump(ctx, jump_address_1);
                    }
                }
            }
            
            /// <summary>
            /// Takes no stack space and calls nothing. It returns in R0 the address 0x80E7F94 + 28
            /// * (R0 &amp; 0xFF), and R1 keeps the masked byte.
            /// </summary>
            public static void sub_803B344(RecompContext ctx) {
                uint return_address = ctx.R14 & ~1u;
                Cycles += 1 + CPUTiming.ROMFetch(8, 1, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = ctx.R0;
                // Shifting an unsigned value left then right by 24 keeps only the low byte, so
                // 0x105 becomes 5.
                ctx.R1 = ctx.R1 << 24;
                ctx.R1 = ctx.R1 >> 24;
                // (x << 3) - x gives 7x, and << 2 makes it 28x; for 5 that is 140, giving
                // 0x80E8020 after the add below.
                ctx.R0 = ctx.R1 << 3;
                ctx.R0 = ctx.R0 - ctx.R1;
                ctx.R0 = ctx.R0 << 2;
                ctx.R1 = 0x80E7F94;
                uint temp_r0_74 = ctx.R0;
                uint temp_r1_30 = ctx.R1;
                uint temp_r0_75 = temp_r0_74 + temp_r1_30;
                // The flags describe the final add and are left set on return.
                ctx.N = (int)temp_r0_75 < 0;
                ctx.Z = temp_r0_75 == 0;
                ctx.C = temp_r0_75 < temp_r0_74;
                ctx.V = (int)((temp_r0_74 ^ temp_r0_75) & (temp_r1_30 ^ temp_r0_75)) < 0;
                ctx.R0 = temp_r0_75;
                // The return target is R14 itself, compared with its entry value; a target from
                // 0x803B346 to 0x803B35B raises JumpError, and any other mismatch goes to
                // IndirectJump.
                uint jump_address_2 = ctx.R14;
                Cycles += CPUTiming.JumpCycles(jump_address_2, (jump_address_2 & 0x1) != 0);
                if ((jump_address_2 & ~1u) != return_address) {
                    if ((jump_address_2 & ~1u) - 0x803B346u < 0x16u) {
                        throw Recomp.JumpError("sub_803B344", 0x803B354, jump_address_2);
                    } else {
                        Recomp.IndirectJump(ctx, jump_address_2);
                    }
                }
            }
        }
    }
}
