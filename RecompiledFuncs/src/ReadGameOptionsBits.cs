/*
 * Models a group of Thumb routines as C# methods that share one RecompContext register file, the
 * emulated Memory and the cycle-counting Scheduler. ReadGameOptionsBits reads small bit fields
 * from a stream with ReadBits and stores each masked value into bytes reached through the pointer
 * held at 0x203B46C. It then calls SetWindowBGColor, which uses the 2-bit field at offset 8 to
 * pick one of four table words for SetFontsBaseColor. The three minimap routines read or rewrite
 * the byte at offset 4 through the same pointer. Each routine adds its cycle costs, handles due
 * events on entry, and checks its final jump target against the link address it was entered with.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            public static void ReadGameOptionsBits(RecompContext ctx) {
                // The Thumb bit is cleared so the popped target can be compared with this address
                // no matter which bit it carries.
                uint returnAddress = ctx.R14 & ~1u;
                // Event handling happens once, at entry, after the first block's fetch cost is
                // added; later blocks only add cycles.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4, r5, r6, lr}
                uint frame = ctx.R13 - 16u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R5);
                Memory.Write32(frame + 8u, ctx.R6);
                Memory.Write32(frame + 12u, ctx.R14);
                // Four consecutive words were stored, so the SequentialSaving credit for that run
                // is taken back from the count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 4);
                ctx.R13 = frame;

                // mov r6, r8; push {r6}; sub sp, #4
                ctx.R6 = ctx.R8;
                // r8 is saved through r6, because Thumb push only takes low registers; the pop
                // near the end moves it back through r3.
                Memory.Write32(ctx.R13 - 4u, ctx.R6);
                ctx.R13 -= 4u;
                // This second 4-byte drop reserves the buffer that each ReadBits call fills, since
                // CallReadBits passes the stack pointer in R1; every field is then read back with
                // Memory.Read8 at ctx.R13.
                ctx.R13 -= 4u;

                // the bit stream stays in r6 for every read
                ctx.R6 = ctx.R0;
                ctx.C = false;
                ctx.V = false;
                // A false result means an unwind is under way and could not resume here, so the
                // method returns without storing anything more.
                if (!CallReadBits(2u, 0x8094B2Au)) return;

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 2, 3, 1, 2);
                ctx.R5 = 0x203B46Cu;
                ctx.R2 = Loads.Word(ctx.R5, 2013362177u);
                ctx.R0 = ctx.R13;
                ctx.R1 = Memory.Read8(ctx.R0, 1182811776u);
                ctx.R0 = 3u;
                // R8 keeps the 2-bit mask 3, which is used again for the last field, at offset 12.
                ctx.R8 = ctx.R0;
                ctx.R0 &= ctx.R1;
                // The first field, 2 bits, goes to offset 8 of the pointed-to data;
                // SetWindowBGColor later reads that same byte to choose a colour.
                Memory.Write8(ctx.R2 + 8u, (byte)ctx.R0);

                if (!ReadNextField(1u, 0x8094B44u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 1, 3, 0, 2);
                ctx.R2 = Loads.Word(ctx.R5, 2013362177u);
                ctx.R0 = ctx.R13;
                ctx.R1 = Memory.Read8(ctx.R0, 471866400u);
                // R4 = 1 is the mask for each 1-bit field, passed to StoreField and also used in
                // place at offset 3.
                ctx.R4 = 1u;
                ctx.R0 = ctx.R4 & ctx.R1;
                Memory.Write8(ctx.R2 + 9u, (byte)ctx.R0);

                if (!ReadNextField(1u, 0x8094B5Cu)) return;
                StoreField(10u, ctx.R4);
                if (!ReadNextField(1u, 0x8094B72u)) return;
                StoreField(11u, ctx.R4);
                if (!ReadNextField(1u, 0x8094B88u)) return;
                // The 1-bit fields fill offsets 9, 10, 11, 0, 1 and 2 in that order, and offset 3
                // comes after. Swapping any two reads would shift every later value into the wrong
                // byte.
                StoreField(0u, ctx.R4);
                if (!ReadNextField(1u, 0x8094B9Eu)) return;
                StoreField(1u, ctx.R4);
                if (!ReadNextField(1u, 0x8094BB4u)) return;
                StoreField(2u, ctx.R4);

                if (!ReadNextField(1u, 0x8094BCAu)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 3, 0, 2);
                ctx.R1 = Loads.Word(ctx.R5, 2013296640u);
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0, 1892446412u);
                // R4 is overwritten here by the masked value, so the mask 1 does not survive past
                // this store.
                ctx.R4 &= ctx.R0;
                Memory.Write8(ctx.R1 + 3u, (byte)ctx.R4);

                if (!ReadNextField(3u, 0x8094BDEu)) return;
                // A 3-bit read is masked with 7, so offset 4 takes values 0..7; the minimap
                // routines below read this byte.
                StoreField(4u, 7u);

                if (!ReadNextField(2u, 0x8094BF4u)) return;
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 4, 0, 2);
                ctx.R1 = Loads.Word(ctx.R5, 2013296640u);
                ctx.R0 = ctx.R13;
                ctx.R0 = Memory.Read8(ctx.R0, 1073889282u);
                // This is the 2-bit read, masked with the 3 saved in R8. The flags are set from
                // the result, as the Thumb ands does.
                ctx.R2 = ctx.R8 & ctx.R0;
                ctx.N = (int)ctx.R2 < 0;
                ctx.Z = ctx.R2 == 0u;
                Memory.Write8(ctx.R1 + 12u, (byte)ctx.R2);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link value is the resume address plus 1, so the callee returns in Thumb
                // state; TryResumeAt gets the even address.
                ctx.R14 = 0x8094C05u;
                Funcs.SetWindowBGColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094C04u)) return;

                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                // add sp, #4; pop {r3}; mov r8, r3
                ctx.R13 += 4u;
                ctx.R3 = Memory.Read32(ctx.R13, 3161504880u);
                ctx.R13 += 4u;
                ctx.R8 = ctx.R3;

                // pop {r4, r5, r6}
                uint saved = ctx.R13;
                ctx.R4 = Memory.Read32(saved, 1191200512u);
                ctx.R5 = Memory.Read32(saved + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(saved + 8u, 1191200512u);
                // Three consecutive words are loaded from the saved area, so the same sequential
                // credit is taken off as for the push.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(saved, 3);
                ctx.R13 = saved + 12u;

                // pop {r0}; bx r0
                ctx.R0 = Memory.Read32(ctx.R13, 3027022956u);
                ctx.R13 += 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // The subtraction is unsigned, so a target below 0x8094B1A wraps to a large
                    // value and fails the test. Only a target within 250 bytes after the start,
                    // landing in this routine's own body, throws; any other mismatch goes to
                    // IndirectJump.
                    if ((target & ~1u) - 0x8094B1Au < 250u) {
                        throw Recomp.JumpError("ReadGameOptionsBits", 0x8094C0Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                // This is used for every read after the first, and it reloads the stream from R6
                // so each read passes the same stream whatever the previous call left in R0.
                bool ReadNextField(uint bitCount, uint resumeAddress) {
                    ctx.R0 = ctx.R6;
                    ctx.C = false;
                    ctx.V = false;
                    return CallReadBits(bitCount, resumeAddress);
                }

                // This sets up the ReadBits arguments: R0 is the stream, R1 is the stack buffer
                // and R2 is the bit count. N and Z follow the count as a movs would. It returns
                // true when execution may go on after the call.
                bool CallReadBits(uint bitCount, uint resumeAddress) {
                    ctx.R1 = ctx.R13;
                    ctx.N = (int)bitCount < 0;
                    ctx.Z = bitCount == 0u;
                    ctx.R2 = bitCount;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = resumeAddress + 1u;
                    Funcs.ReadBits(ctx);
                    return !Recomp.IsUnwinding || Recomp.TryResumeAt(resumeAddress);
                }

                // Each use repeats the same steps: reload the base pointer through R5, read the
                // byte ReadBits left at the stack pointer, mask it, and write it at base+offset.
                // R0, R1 and R2 are clobbered.
                void StoreField(uint offset, uint mask) {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 3, 0, 2);
                    ctx.R2 = Loads.Word(ctx.R5, 2013362177u);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                    ctx.R0 = mask & ctx.R1;
                    Memory.Write8(ctx.R2 + offset, (byte)ctx.R0);
                }
            }

            public static void SetWindowBGColor(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(6, 3, 4, 7, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {r4, lr}
                uint frame = ctx.R13 - 8u;
                Memory.Write32(frame, ctx.R4);
                Memory.Write32(frame + 4u, ctx.R14);
                // Two words were stored back to back, so the sequential credit for two is
                // subtracted.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 2);
                ctx.R13 = frame;

                // sub sp, #0x10; copy the colour table onto the stack
                ctx.R13 -= 16u;
                ctx.R1 = ctx.R13;
                ctx.R0 = 0x8109954u;
                uint source = ctx.R0;
                ctx.R2 = Memory.Read32(source, 1744857088u);
                ctx.R3 = Memory.Read32(source + 4u, 1744857088u);
                ctx.R4 = Memory.Read32(source + 8u, 1744857088u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(source, 3);
                // The first three words move as a block load and store, with sequential credits on
                // both sides; the fourth word is copied on its own.
                ctx.R0 = source + 12u;

                uint destination = ctx.R1;
                Memory.Write32(destination, ctx.R2);
                Memory.Write32(destination + 4u, ctx.R3);
                Memory.Write32(destination + 8u, ctx.R4);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(destination, 3);
                ctx.R1 = destination + 12u;
                ctx.R0 = Loads.Word(ctx.R0, 1208436743u);
                Memory.Write32(ctx.R1, ctx.R0);

                // pick the colour chosen in the options
                ctx.R0 = 0x203B46Cu;
                ctx.R0 = Loads.Word(ctx.R0, 537075715u);
                ctx.R1 = Memory.Read8(ctx.R0 + 8u, 1074282504u);
                // Only the low 2 bits of the byte at offset 8 are used, so the index is always
                // 0..3 and stays inside the 16-byte copy.
                ctx.R0 = 3u & ctx.R1;
                uint index = ctx.R0 << 2;
                ctx.N = (int)index < 0;
                ctx.Z = index == 0u;
                // This models the carry out of a shift left by 2, which is bit 30. With R0 at most
                // 3, that bit is clear, so C ends false.
                ctx.C = (ctx.R0 & 0x40000000u) != 0u;
                ctx.R0 = index + ctx.R13;
                // Example: a stored byte of 6 gives 6 & 3 = 2, an index of 8, and so the third
                // table word, which SetFontsBaseColor receives in R0.
                ctx.R0 = Loads.Word(ctx.R0, 4275896028u);

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8094C39u;
                Funcs.SetFontsBaseColor(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8094C38u)) return;

                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // add sp, #0x10; pop {r4}; pop {r0}
                ctx.R13 += 16u;
                ctx.R4 = Memory.Read32(ctx.R13, 1191200512u);
                ctx.R13 += 4u;
                ctx.R0 = Memory.Read32(ctx.R13, 2572458324u);
                ctx.R13 += 4u;

                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // This applies the same guard as in ReadGameOptionsBits, with this routine's
                    // range: 50 bytes from 0x8094C16.
                    if ((target & ~1u) - 0x8094C16u < 50u) {
                        throw Recomp.JumpError("SetWindowBGColor", 0x8094C3Eu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }

            public static void GameOptions_ShowMiniMap(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 -= 4u;

                ctx.R0 = 0x203B46Cu;
                ctx.R0 = Loads.Word(ctx.R0, 671098880u);
                // This reads the byte at offset 4, written as a 3-bit field by
                // ReadGameOptionsBits, so values 0..7 are expected.
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3490041861u);

                // shown unless the setting is 0 or 3
                Compare(ctx, ctx.R0, 0u);
                bool hidden = ctx.Z;
                if (!hidden) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R0, 3u);
                    hidden = ctx.Z;
                }

                if (hidden) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // R0 = 0 means hidden; for example, a setting of 3 gives 0 and a setting of 4
                    // gives 1.
                    SetResult(ctx, 0u);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetResult(ctx, 1u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                // The cost of the shared return path is added after either branch.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {r1}; bx r1
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // This routine's own range is 28 bytes from 0x8094C4A.
                    if ((target & ~1u) - 0x8094C4Au < 28u) {
                        throw Recomp.JumpError("GameOptions_ShowMiniMap", 0x8094C64u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                // This models a Thumb cmp: Z for equal, C for no unsigned borrow, and V for signed
                // overflow. N is not updated here.
                static void Compare(RecompContext ctx, uint left, uint right) {
                    uint difference = left - right;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                // This models a movs of an immediate into R0, setting N and Z from the value.
                static void SetResult(RecompContext ctx, uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
            }

            public static void GameOptions_IsTransparentMiniMap(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 -= 4u;

                ctx.R0 = 0x203B46Cu;
                ctx.R0 = Loads.Word(ctx.R0, 671229954u);
                // This reads the same offset-4 byte as GameOptions_ShowMiniMap, with a different
                // pair of values giving 0.
                ctx.R0 = Memory.Read8(ctx.R0 + 4u, 3490041861u);

                // 1 unless the setting is 2 or 5
                Compare(ctx, ctx.R0, 2u);
                bool matched = ctx.Z;
                if (!matched) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Compare(ctx, ctx.R0, 5u);
                    matched = ctx.Z;
                }

                // For example, a setting of 5 returns 0 and a setting of 4 returns 1.
                if (matched) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    SetResult(ctx, 0u);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    SetResult(ctx, 1u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {r1}; bx r1
                ctx.R1 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4u;
                uint target = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // This guard covers 28 bytes from 0x8094C6A.
                    if ((target & ~1u) - 0x8094C6Au < 28u) {
                        throw Recomp.JumpError("GameOptions_IsTransparentMiniMap", 0x8094C84u, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                static void Compare(RecompContext ctx, uint left, uint right) {
                    uint difference = left - right;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                static void SetResult(RecompContext ctx, uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
            }

            public static void GameOptions_SetTransparentMiniMap(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                // push {lr}
                Memory.Write32(ctx.R13 - 4u, ctx.R14);
                ctx.R13 -= 4u;

                ctx.R0 = 0x203B46Cu;
                // R1 keeps the base pointer so that the store below writes to the same byte that
                // was read.
                ctx.R1 = Loads.Word(ctx.R0, 671229954u);
                ctx.R0 = Memory.Read8(ctx.R1 + 4u, 3624130563u);

                Compare(ctx, ctx.R0, 2u);
                bool store;
                // C set with Z clear is the unsigned "higher" test, so this branch is for settings
                // above 2.
                if (ctx.C && !ctx.Z) {
                    // settings 3..5 step to 4, anything above is left as it is
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                    // Subtracting 3 and truncating to a byte maps 3..5 to 0..2. A larger setting,
                    // such as 7, becomes 4 and so stays above 2.
                    ctx.R0 = ((ctx.R0 - 3u) << 24) >> 24;
                    Compare(ctx, ctx.R0, 2u);
                    // Compare leaves N alone, so N is set here from the same subtraction to match
                    // a full cmp.
                    ctx.N = (int)(ctx.R0 - 2u) < 0;
                    if (ctx.C && !ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // With no store, a setting of 6 or more stays as it is.
                        store = false;
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        SetResult(ctx, 4u);
                        store = true;
                    }
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Settings 0, 1 and 2 all become 1; for example, 2 is stored as 1.
                    SetResult(ctx, 1u);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    store = true;
                }

                if (store) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                    // Only the low byte of R0 is written, either the 1 or the 4 chosen above.
                    Memory.Write8(ctx.R1 + 4u, (byte)ctx.R0);
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
                // pop {r0}; bx r0
                ctx.R0 = Memory.Read32(ctx.R13, 0u);
                ctx.R13 += 4u;
                uint target = ctx.R0;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // This guard covers 36 bytes from 0x8094C8A.
                    if ((target & ~1u) - 0x8094C8Au < 36u) {
                        throw Recomp.JumpError("GameOptions_SetTransparentMiniMap", 0x8094CACu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }

                static void Compare(RecompContext ctx, uint left, uint right) {
                    uint difference = left - right;
                    ctx.Z = difference == 0u;
                    ctx.C = left >= right;
                    ctx.V = (int)((left ^ right) & (left ^ difference)) < 0;
                }

                static void SetResult(RecompContext ctx, uint value) {
                    ctx.N = (int)value < 0;
                    ctx.Z = value == 0u;
                    ctx.R0 = value;
                }
            }

            /// <summary>
            /// This writes 0xFFFF to both halfwords at R0 and R0+2, then returns directly through
            /// the link register, with no stack frame.
            /// </summary>
            public static void sub_8094CB0(RecompContext ctx) {
                uint returnAddress = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }

                ctx.R1 = 0xFFFFu;
                Memory.Write16(ctx.R0, (ushort)ctx.R1);

                // movs r1, #1; negs r1, r1
                ctx.R1 = 1u;
                uint operand = ctx.R1;
                // Negating 1 gives 0xFFFFFFFF, so the halfword stored at R0+2 is 0xFFFF, the same
                // as the first. The flags come out N set, Z clear, C clear and V clear.
                uint negated = 0u - operand;
                ctx.N = (int)negated < 0;
                ctx.Z = negated == 0u;
                ctx.C = 0u >= operand;
                ctx.V = (int)((0u ^ operand) & (0u ^ negated)) < 0;
                ctx.R1 = negated;
                Memory.Write16(ctx.R0 + 2u, (ushort)ctx.R1);

                // bx lr
                uint target = ctx.R14;
                Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                if ((target & ~1u) != returnAddress) {
                    // This guard covers 14 bytes from 0x8094CB2.
                    if ((target & ~1u) - 0x8094CB2u < 14u) {
                        throw Recomp.JumpError("sub_8094CB0", 0x8094CBAu, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
