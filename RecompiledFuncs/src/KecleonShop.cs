/*
 * Fills and orders an eight-slot shop list held in a structure whose address is the word stored at
 * a fixed address, running each routine against the ARM-style register file in RecompContext and
 * charging Scheduler.Cycles as it goes. ChooseKecleonShopInventory clears the slots, then eight
 * times draws two RandInt results and passes them, together with a word chosen by its byte
 * argument, to GetRandomItemForSet. It hands the low byte of each pick to AddKecleonShopItem,
 * which builds an entry with InitBulkItem and stores it in the first slot whose first byte is
 * zero. It then calls SortKecleonShopInventory and finally ChooseKecleonWareInventory with the
 * same byte. Each method saves the registers it uses on the emulated stack in R13 and ends by
 * returning or jumping to the saved link value.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Exchange sort over eight 4-byte slots at offset 560 of the base structure. For i from 0
        /// to 6 and j from i+1 to 7, it swaps slots i and j when the signed GetItemOrder result for
        /// slot i's first byte is greater than slot j's, or when the two are equal and slot i's
        /// second byte is lower, compared unsigned. The result is ascending by GetItemOrder, with
        /// ties in descending second-byte order.
        /// </summary>
        public static void SortKecleonShopInventory(RecompContext ctx)
        {
            // Entry link value with the low bit cleared; the epilogue compares the popped return
            // address against it to decide whether a plain C# return is enough.
            uint r14 = ctx.R14 & ~1u;

            // Cycle cost is charged before the instructions run, and pending scheduler events are
            // handled once the total reaches NextEvent; each loop head repeats this check.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // Pushes R4–R7 and the link register as one five-word block, lowest address first;
            // SequentialSaving credits back cycles for the burst transfer.
            ulong tmp_0 = ctx.R13;

            ctx.R13 -= 20;

            Memory.Write32((uint)(tmp_0 - 20), ctx.R4);

            Memory.Write32((uint)(tmp_0 - 16), ctx.R5);

            Memory.Write32((uint)(tmp_0 - 12), ctx.R6);

            Memory.Write32((uint)(tmp_0 - 8), ctx.R7);

            Memory.Write32((uint)(tmp_0 - 4), ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(tmp_0 - 20), 5);


            // R8–R10 are copied through R5–R7 and pushed as a second three-word block, because the
            // loops below use R8–R10 as working registers across the GetItemOrder calls; the
            // epilogue pops the two blocks in reverse order.
            ctx.R7 = ctx.R10;

            ctx.R6 = ctx.R9;

            ctx.R5 = ctx.R8;

            ulong tmp_14 = ctx.R13;

            ctx.R13 -= 12;

            Memory.Write32((uint)(tmp_14 - 12), ctx.R5);

            Memory.Write32((uint)(tmp_14 - 8), ctx.R6);

            Memory.Write32((uint)(tmp_14 - 4), ctx.R7);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(tmp_14 - 12), 3);


            // R0 is the outer index i. Between iterations it is kept in R8 as i+1, because R0 is
            // overwritten by every call.
            ctx.R0 = 0;

            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // R8 keeps i+1 for the outer loop test, and R6 starts the inner index j at i+1.
                ctx.R1 = (uint)ctx.R0 + 1u;

                ctx.R8 = ctx.R1;

                ctx.R6 = ctx.R8;

                uint alu_tmp_0 = ctx.R1;

                uint alu_tmp_1 = 7u;

                // N, Z and V follow ARM subtraction rules, and !Z && N == V is the signed
                // greater-than test, so the inner loop is skipped only when i+1 exceeds 7.
                uint alu_tmp_2 = alu_tmp_0 - alu_tmp_1;

                ctx.N = (int)alu_tmp_2 < 0;

                ctx.Z = alu_tmp_2 == 0;

                ctx.V = (int)(((alu_tmp_0 ^ alu_tmp_1) & (alu_tmp_0 ^ alu_tmp_2))) < 0;

                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);

                    // R9 holds the fixed address whose word is the base pointer; that word is read
                    // again on every use rather than cached.
                    ctx.R1 = 33797216u;

                    ctx.R9 = ctx.R1;

                    // R7 is slot i's byte offset (i*4), and R10 is 560 (140 shifted left by 2),
                    // the offset of slot 0 from the base pointer.
                    ctx.R7 = (uint)ctx.R0 << 2;

                    ctx.R0 = 140u;

                    ctx.R0 = (uint)ctx.R0 << 2;

                    ctx.R10 = ctx.R0;

                    while (true)
                    {
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 3, 0, 2);

                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                            Recomp.HandleEvents(ctx);

                        ctx.R1 = ctx.R9;

                        // Slot i's first byte is read at base + i*4 + 560 and passed in R0 to
                        // GetItemOrder.
                        ctx.R0 = Loads.Word(ctx.R1, 1146111056u);

                        uint alu_tmp_3 = ctx.R0;

                        uint alu_tmp_4 = (uint)ctx.R7;

                        uint alu_tmp_5 = alu_tmp_3 + alu_tmp_4;

                        ctx.N = (int)alu_tmp_5 < 0;

                        ctx.Z = alu_tmp_5 == 0;

                        ctx.C = alu_tmp_5 < alu_tmp_3;

                        ctx.V = (int)(((alu_tmp_3 ^ alu_tmp_5) & (alu_tmp_4 ^ alu_tmp_5))) < 0;

                        ctx.R0 = alu_tmp_5;

                        ctx.R0 = ctx.R0 + ctx.R10;

                        ctx.R0 = Memory.Read8(ctx.R0, 4195678740u);

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                        // R14 gets the return value before the call. Afterwards, if an unwind is
                        // in progress and TryResumeAt does not accept this site, the method
                        // returns at once without restoring registers or the emulated stack.
                        ctx.R14 = 134813981u;
                        Funcs.GetItemOrder(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134813980))
                        {
                            return;
                        }

                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 0, 3, 0, 2);

                        // GetItemOrder's result for slot i is kept in R4 while the same lookup
                        // runs for slot j; j*4 is held in R5 for the later tie-break and swap.
                        ctx.R4 = ctx.R0;

                        ctx.R1 = ctx.R9;

                        ctx.R0 = Loads.Word(ctx.R1, 423631168u);

                        ctx.R5 = (uint)ctx.R6 << 2;

                        uint alu_tmp_6 = ctx.R0;

                        uint alu_tmp_7 = (uint)ctx.R5;

                        uint alu_tmp_8 = alu_tmp_6 + alu_tmp_7;

                        ctx.N = (int)alu_tmp_8 < 0;

                        ctx.Z = alu_tmp_8 == 0;

                        ctx.C = alu_tmp_8 < alu_tmp_6;

                        ctx.V = (int)(((alu_tmp_6 ^ alu_tmp_8) & (alu_tmp_7 ^ alu_tmp_8))) < 0;

                        ctx.R0 = alu_tmp_8;

                        ctx.R0 = ctx.R0 + ctx.R10;

                        ctx.R0 = Memory.Read8(ctx.R0, 4195088907u);

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                        ctx.R14 = 134813999u;
                        Funcs.GetItemOrder(ctx);

                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134813998))
                        {
                            return;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                        uint alu_tmp_9 = ctx.R4;

                        uint alu_tmp_10 = ctx.R0;

                        uint alu_tmp_11 = alu_tmp_9 - alu_tmp_10;

                        ctx.N = (int)alu_tmp_11 < 0;

                        ctx.Z = alu_tmp_11 == 0;

                        ctx.V = (int)(((alu_tmp_9 ^ alu_tmp_10) & (alu_tmp_9 ^ alu_tmp_11))) < 0;

                        // swapEntries starts true and is cleared only by the two no-swap outcomes
                        // below: order(i) below order(j), or equal orders with slot i's second
                        // byte at least slot j's.
                        bool swapEntries = true;

                        // Signed order(i) > order(j) goes straight to the swap. Example: orders 5
                        // and 3 are swapped, putting the lower order at slot i.
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                            // Only Z of the repeated subtraction is used here, separating equal
                            // orders from order(i) < order(j).
                            uint alu_tmp_12 = ctx.R4 - ctx.R0;

                            ctx.Z = alu_tmp_12 == 0;

                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                swapEntries = false;
                            }
                            else
                            {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);

                                // On a tie, each slot's second byte at offset 561 is read through
                                // the freshly loaded base pointer.
                                ctx.R1 = ctx.R9;

                                ctx.R0 = Loads.Word(ctx.R1, 1225738511u);

                                ctx.R2 = (uint)((int)ctx.R0 + (int)ctx.R7);

                                ctx.R1 = 561u;

                                ctx.R2 = (uint)ctx.R2 + ctx.R1;

                                ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R5);

                                ctx.R0 = ctx.R0 + ctx.R1;

                                ctx.R1 = Memory.Read8(ctx.R2, 1115767425u);

                                ctx.R0 = Memory.Read8(ctx.R0, 3523793416u);

                                uint alu_tmp_20 = ctx.R1;

                                uint alu_tmp_21 = ctx.R0;

                                // C set means slot i's byte is at least slot j's, so the pair
                                // stays. Example: bytes 2 and 9 leave C clear, and the swap moves
                                // the 9 entry to slot i.
                                ctx.C = alu_tmp_20 >= alu_tmp_21;

                                if (ctx.C)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    swapEntries = false;
                                }
                            }
                        }

                        if (swapEntries)
                        {
                            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 2, 3);

                            // The swap exchanges the full 4-byte words of slots i and j, so every
                            // byte of each entry moves together.
                            ctx.R1 = ctx.R9;

                            ctx.R0 = Loads.Word(ctx.R1, 432150978u);

                            ctx.R0 = ctx.R0 + ctx.R10;

                            ctx.R2 = (uint)((int)ctx.R0 + (int)ctx.R7);

                            ctx.R3 = Loads.Word(ctx.R2, 1744922625u);

                            ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R5);

                            ctx.R1 = Loads.Word(ctx.R0, 1610833923u);

                            Memory.Write32((uint)ctx.R2, ctx.R1);

                            Memory.Write32((uint)ctx.R0, ctx.R3);
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                        // j counts up to 7 inclusive; the signed greater-than test exits once j
                        // reaches 8.
                        ctx.R6 = (uint)ctx.R6 + 1;

                        uint alu_tmp_26 = ctx.R6;

                        uint alu_tmp_27 = 7u;

                        uint alu_tmp_28 = alu_tmp_26 - alu_tmp_27;

                        ctx.N = (int)alu_tmp_28 < 0;

                        ctx.Z = alu_tmp_28 == 0;

                        ctx.V = (int)(((alu_tmp_26 ^ alu_tmp_27) & (alu_tmp_26 ^ alu_tmp_28))) < 0;

                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }

                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // The outer test uses i+1 from R8 and ends when it exceeds 6. So i runs 0 through
                // 6, and each pair i<j of the eight slots is compared once.
                ctx.R0 = ctx.R8;

                uint alu_tmp_29 = ctx.R0;

                uint alu_tmp_30 = 6u;

                uint alu_tmp_31 = alu_tmp_29 - alu_tmp_30;

                ctx.N = (int)alu_tmp_31 < 0;

                ctx.Z = alu_tmp_31 == 0;

                ctx.C = alu_tmp_29 >= alu_tmp_30;

                ctx.V = (int)(((alu_tmp_29 ^ alu_tmp_30) & (alu_tmp_29 ^ alu_tmp_31))) < 0;

                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // The second pushed block is popped first into R3–R5 and copied back to R8–R10, then
            // R4–R7 are popped, mirroring the prologue.
            ulong tmp_171 = ctx.R13;

            ctx.R3 = Memory.Read32((uint)tmp_171, 1184974497u);

            ctx.R4 = Memory.Read32((uint)(tmp_171 + 4), 1184974497u);

            ctx.R5 = Memory.Read32((uint)(tmp_171 + 8), 1184974497u);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_171, 3);


            ctx.R13 += 12;

            ctx.R8 = ctx.R3;

            ctx.R9 = ctx.R4;

            ctx.R10 = ctx.R5;

            ulong tmp_335 = ctx.R13;

            ctx.R4 = Memory.Read32((uint)tmp_335, 1191200512u);

            ctx.R5 = Memory.Read32((uint)(tmp_335 + 4), 1191200512u);

            ctx.R6 = Memory.Read32((uint)(tmp_335 + 8), 1191200512u);

            ctx.R7 = Memory.Read32((uint)(tmp_335 + 12), 1191200512u);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_335, 4);


            ctx.R13 += 16;

            ulong tmp_395 = ctx.R13;

            // The saved link value is popped into R0 and becomes the jump target.
            ctx.R0 = Memory.Read32((uint)tmp_395, 3026236512u);

            ctx.R13 += 4;

            uint tmp_410 = ctx.R0;

            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_410, (tmp_410 & 1u) != 0u);

            // A target equal to the entry link value needs no action. A target inside this
            // method's own address span raises JumpError; the unsigned subtraction makes that
            // range check a single comparison. Any other target goes through IndirectJump.
            if ((tmp_410 & ~1u) != r14)
            {
                if ((tmp_410 & ~1u) - 134813934u < 146u)
                    throw Recomp.JumpError("SortKecleonShopInventory", 134814070u, tmp_410);

                Recomp.IndirectJump(ctx, tmp_410);
            }
        }

        /// <summary>
        /// Builds the shop list for the set chosen by the byte in R0. It clears slots 0–7 with
        /// InitKecleonShopItem, adds eight items picked by GetRandomItemForSet, sorts the slots,
        /// then calls ChooseKecleonWareInventory with the same byte.
        /// </summary>
        public static void ChooseKecleonShopInventory(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5, 3, 3, 4, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            ulong tmp_0 = ctx.R13;

            ctx.R13 -= 20;

            Memory.Write32((uint)(tmp_0 - 20), ctx.R4);

            Memory.Write32((uint)(tmp_0 - 16), ctx.R5);

            Memory.Write32((uint)(tmp_0 - 12), ctx.R6);

            Memory.Write32((uint)(tmp_0 - 8), ctx.R7);

            Memory.Write32((uint)(tmp_0 - 4), ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(tmp_0 - 20), 5);


            // R8 is saved by pushing it through R7 so it can hold the argument byte across every
            // call below.
            ctx.R7 = ctx.R8;

            Memory.Write32((uint)(ctx.R13 - 4), ctx.R7);

            ctx.R13 -= 4;

            // Sixteen bytes of stack become a local four-word table.
            ctx.R13 -= 16;

            // Shifting left and then right by 24 keeps only the low byte of the argument; for
            // example, 0x00000102 becomes 2.
            ctx.R0 <<= 24;

            ctx.R0 >>= 24;

            ctx.R8 = ctx.R0;

            ctx.R1 = ctx.R13;

            // Copies four words from the fixed address into the local table: three by a block load
            // and store, and the fourth by a separate word load at offset 12.
            ctx.R0 = 135305192u;

            ulong tmp_73 = ctx.R0;

            ctx.R2 = Memory.Read32((uint)tmp_73, 1744857088u);

            ctx.R3 = Memory.Read32((uint)(tmp_73 + 4), 1744857088u);

            ctx.R4 = Memory.Read32((uint)(tmp_73 + 8), 1744857088u);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_73, 3);


            ctx.R0 += 12;

            ulong tmp_109 = ctx.R1;

            Memory.Write32((uint)tmp_109, ctx.R2);

            Memory.Write32((uint)(tmp_109 + 4), ctx.R3);

            Memory.Write32((uint)(tmp_109 + 8), ctx.R4);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_109, 3);


            ctx.R1 += 12;

            ctx.R0 = Loads.Word(ctx.R0, 620766464u);

            Memory.Write32((uint)ctx.R1, ctx.R0);

            ctx.R5 = 0u;

            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // Each pass calls InitKecleonShopItem with slot index 0 through 7 in R0; R5 is the
                // counter and is held across the calls.
                ctx.R0 = (uint)ctx.R5 << 24;

                uint alu_tmp_32 = ctx.R0 >> 24;

                ctx.N = (int)alu_tmp_32 < 0;

                ctx.Z = alu_tmp_32 == 0;

                // C takes bit 23 of the shifted value, the last bit moved out by a logical right
                // shift of 24.
                ctx.C = (ctx.R0 & 0x800000u) != 0u;

                ctx.R0 = alu_tmp_32;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                ctx.R14 = 134814117u;
                Funcs.InitKecleonShopItem(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814116))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                ctx.R5 = (uint)ctx.R5 + 1;

                uint alu_tmp_33 = ctx.R5;

                uint alu_tmp_34 = 7u;

                uint alu_tmp_35 = alu_tmp_33 - alu_tmp_34;

                ctx.N = (int)alu_tmp_35 < 0;

                ctx.Z = alu_tmp_35 == 0;

                ctx.V = (int)(((alu_tmp_33 ^ alu_tmp_34) & (alu_tmp_33 ^ alu_tmp_35))) < 0;

                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);

            ctx.R0 = ctx.R8;

            // R7 is the argument times 4, the byte offset of the chosen word in the local table.
            // R6 holds 9999 for both RandInt calls, and R5 counts down from 7.
            ctx.R7 = (uint)ctx.R0 << 2;

            ctx.R6 = 9999u;

            ctx.R5 = 7u;

            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // Adding zero moves 9999 into R0 as the RandInt argument, setting flags the way an
                // ARM add does.
                uint alu_tmp_36 = (uint)ctx.R6;

                uint alu_tmp_37 = 0u;

                uint alu_tmp_38 = alu_tmp_36 + alu_tmp_37;

                ctx.N = (int)alu_tmp_38 < 0;

                ctx.Z = alu_tmp_38 == 0;

                ctx.C = alu_tmp_38 < alu_tmp_36;

                ctx.V = (int)(((alu_tmp_36 ^ alu_tmp_38) & (alu_tmp_37 ^ alu_tmp_38))) < 0;

                ctx.R0 = alu_tmp_38;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                ctx.R14 = 134814137u;
                Funcs.RandInt(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814136))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // The first RandInt result is kept in R4 and the second goes to R2. R1 later
                // receives R4, so GetRandomItemForSet gets the table word in R0 and the two
                // results in R1 and R2.
                ctx.R4 = ctx.R0;

                uint alu_tmp_39 = (uint)ctx.R6;

                uint alu_tmp_40 = 0u;

                uint alu_tmp_41 = alu_tmp_39 + alu_tmp_40;

                ctx.N = (int)alu_tmp_41 < 0;

                ctx.Z = alu_tmp_41 == 0;

                ctx.C = alu_tmp_41 < alu_tmp_39;

                ctx.V = (int)(((alu_tmp_39 ^ alu_tmp_41) & (alu_tmp_40 ^ alu_tmp_41))) < 0;

                ctx.R0 = alu_tmp_41;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                ctx.R14 = 134814145u;
                Funcs.RandInt(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814144))
                {
                    return;
                }

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);

                ctx.R2 = ctx.R0;

                ctx.R1 = ctx.R13;

                // The table word is read at SP + argument*4; the table holds four words, at
                // offsets 0, 4, 8 and 12.
                ctx.R0 = (uint)ctx.R1 + ctx.R7;

                ctx.R0 = Loads.Word(ctx.R0, 4026593280u);

                uint alu_tmp_42 = (uint)ctx.R4;

                uint alu_tmp_43 = 0u;

                uint alu_tmp_44 = alu_tmp_42 + alu_tmp_43;

                ctx.N = (int)alu_tmp_44 < 0;

                ctx.Z = alu_tmp_44 == 0;

                ctx.C = alu_tmp_44 < alu_tmp_42;

                ctx.V = (int)(((alu_tmp_42 ^ alu_tmp_44) & (alu_tmp_43 ^ alu_tmp_44))) < 0;

                ctx.R1 = alu_tmp_44;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                ctx.R14 = 134814159u;
                Funcs.GetRandomItemForSet(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814158))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                // Only the low byte of the chosen item is passed to AddKecleonShopItem.
                ctx.R0 <<= 24;

                uint alu_tmp_45 = ctx.R0 >> 24;

                ctx.N = (int)alu_tmp_45 < 0;

                ctx.Z = alu_tmp_45 == 0;

                ctx.C = (ctx.R0 & 0x800000u) != 0u;

                ctx.R0 = alu_tmp_45;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


                ctx.R14 = 134814167u;
                Funcs.AddKecleonShopItem(ctx);

                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814166))
                {
                    return;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                // The loop exits on signed less-than (N != V) once R5 drops below zero, so the
                // body runs for R5 = 7 down to 0, eight times.
                ctx.R5 = (uint)ctx.R5 - 1;

                uint alu_tmp_46 = ctx.R5;

                uint alu_tmp_47 = 0u;

                uint alu_tmp_48 = alu_tmp_46 - alu_tmp_47;

                ctx.N = (int)alu_tmp_48 < 0;

                ctx.Z = alu_tmp_48 == 0;

                ctx.C = alu_tmp_46 >= alu_tmp_47;

                ctx.V = (int)(((alu_tmp_46 ^ alu_tmp_47) & (alu_tmp_46 ^ alu_tmp_48))) < 0;

                if (ctx.N != ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);


            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


            // Sorting follows all eight additions. The argument byte saved in R8 is then passed to
            // ChooseKecleonWareInventory.
            ctx.R14 = 134814177u;
            Funcs.SortKecleonShopInventory(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814176))
            {
                return;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            ctx.R0 = ctx.R8;


            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


            ctx.R14 = 134814183u;
            Funcs.ChooseKecleonWareInventory(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814182))
            {
                return;
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);

            // The epilogue drops the 16-byte table, pops the saved R8 through R3, then pops R4–R7,
            // and pops the link value into R0 as the jump target.
            ctx.R13 += 16;

            ulong tmp_438 = ctx.R13;

            ctx.R3 = Memory.Read32((uint)tmp_438, 3169893616u);

            ctx.R13 += 4;

            ctx.R8 = ctx.R3;

            ulong tmp_451 = ctx.R13;

            ctx.R4 = Memory.Read32((uint)tmp_451, 1191200512u);

            ctx.R5 = Memory.Read32((uint)(tmp_451 + 4), 1191200512u);

            ctx.R6 = Memory.Read32((uint)(tmp_451 + 8), 1191200512u);

            ctx.R7 = Memory.Read32((uint)(tmp_451 + 12), 1191200512u);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_451, 4);


            ctx.R13 += 16;

            ulong tmp_511 = ctx.R13;

            ctx.R0 = Memory.Read32((uint)tmp_511, 0u);

            ctx.R13 += 4;

            uint tmp_526 = ctx.R0;

            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_526, (tmp_526 & 1u) != 0u);

            // Uses the same exit rule as the sort routine, checked against this method's own
            // address span.
            if ((tmp_526 & ~1u) != r14)
            {
                if ((tmp_526 & ~1u) - 134814082u < 122u)
                    throw Recomp.JumpError("ChooseKecleonShopInventory", 134814192u, tmp_526);

                Recomp.IndirectJump(ctx, tmp_526);
            }
        }

        /// <summary>
        /// Stores one item in the first free slot. R0 returns 0 after a write, or 1 when none of
        /// the eight slots has a zero first byte.
        /// </summary>
        public static void AddKecleonShopItem(RecompContext ctx)
        {
            uint r14 = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            ulong tmp_0 = ctx.R13;

            ctx.R13 -= 12;

            Memory.Write32((uint)(tmp_0 - 12), ctx.R4);

            Memory.Write32((uint)(tmp_0 - 8), ctx.R5);

            Memory.Write32((uint)(tmp_0 - 4), ctx.R14);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)(tmp_0 - 12), 3);


            // Four bytes of stack hold the entry that InitBulkItem fills in; R0 points at them and
            // R1 carries the item byte.
            ctx.R13 -= 4;

            uint alu_tmp_49 = ctx.R0;

            uint alu_tmp_50 = 0u;

            uint alu_tmp_51 = alu_tmp_49 + alu_tmp_50;

            ctx.V = (int)(((alu_tmp_49 ^ alu_tmp_51) & (alu_tmp_50 ^ alu_tmp_51))) < 0;

            ctx.R1 = alu_tmp_51;

            // Shifting left and then right by 24 leaves only the low byte of the item value in R1.
            ctx.R1 <<= 24;

            uint alu_tmp_52 = ctx.R1 >> 24;

            ctx.N = (int)alu_tmp_52 < 0;

            ctx.Z = alu_tmp_52 == 0;

            ctx.C = (ctx.R1 & 0x800000u) != 0u;

            ctx.R1 = alu_tmp_52;

            ctx.R0 = ctx.R13;

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);


            ctx.R14 = 134814221u;
            Funcs.InitBulkItem(ctx);

            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134814220))
            {
                return;
            }

            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);

            // R3 is the slot index, R5 the fixed address whose word is the base pointer, and R4
            // the offset 560 of slot 0.
            ctx.R3 = 0u;

            ctx.R5 = 33797216u;

            ctx.R4 = 140u;

            ctx.R4 = (uint)ctx.R4 << 2;

            bool slotFound = false;

            while (true)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                ctx.R1 = Loads.Word(ctx.R5, 411572360u);

                ctx.R2 = (uint)ctx.R3 << 2;

                ctx.R0 = (uint)((int)ctx.R1 + (int)ctx.R2);

                ctx.R0 = (uint)((int)ctx.R0 + (int)ctx.R4);

                // A slot counts as free when its first byte is zero. Example: slot 3 is tested at
                // base + 12 + 560.
                ctx.R0 = Memory.Read8(ctx.R0, 3507147018u);

                uint alu_tmp_53 = ctx.R0;

                ctx.Z = alu_tmp_53 == 0;

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);

                    // R3 is reused for 560 here, so the slot's offset comes from R2 (index*4).
                    ctx.R3 = 140u;

                    ctx.R3 = (uint)ctx.R3 << 2;

                    ctx.R0 = (uint)((int)ctx.R1 + (int)ctx.R3);

                    uint alu_tmp_54 = ctx.R0;

                    uint alu_tmp_55 = (uint)ctx.R2;

                    uint alu_tmp_56 = alu_tmp_54 + alu_tmp_55;

                    ctx.C = alu_tmp_56 < alu_tmp_54;

                    ctx.V = (int)(((alu_tmp_54 ^ alu_tmp_56) & (alu_tmp_55 ^ alu_tmp_56))) < 0;

                    ctx.R0 = alu_tmp_56;

                    // The local word filled by InitBulkItem is copied into the free slot, then R0
                    // = 0 reports success and the search ends.
                    ctx.R1 = Loads.Word(ctx.R13, 536879104u);

                    Memory.Write32((uint)ctx.R0, ctx.R1);

                    ctx.N = (int)0u < 0;

                    ctx.Z = 0u == 0;

                    ctx.R0 = 0u;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    slotFound = true;

                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                ctx.R3 = (uint)ctx.R3 + 1;

                uint alu_tmp_57 = ctx.R3;

                uint alu_tmp_58 = 7u;

                uint alu_tmp_59 = alu_tmp_57 - alu_tmp_58;

                ctx.N = (int)alu_tmp_59 < 0;

                ctx.Z = alu_tmp_59 == 0;

                ctx.C = alu_tmp_57 >= alu_tmp_58;

                ctx.V = (int)(((alu_tmp_57 ^ alu_tmp_58) & (alu_tmp_57 ^ alu_tmp_59))) < 0;

                // After index 7 has been tested, the signed greater-than test ends the search.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    break;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            // R0 = 1 reports that no slot had a zero first byte and nothing was stored.
            if (!slotFound)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);

                ctx.N = (int)1u < 0;

                ctx.Z = 1u == 0;

                ctx.R0 = 1u;
            }


            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);

            // Drops the local word, restores R4 and R5, and pops the saved link value into R1 as
            // the jump target.
            ctx.R13 += 4;

            ulong tmp_709 = ctx.R13;

            ctx.R4 = Memory.Read32((uint)tmp_709, 1191724808u);

            ctx.R5 = Memory.Read32((uint)(tmp_709 + 4), 1191724808u);

            Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)tmp_709, 2);


            ctx.R13 += 8;

            ulong tmp_734 = ctx.R13;

            ctx.R1 = Memory.Read32((uint)tmp_734, 3036722432u);

            ctx.R13 += 4;

            uint tmp_749 = ctx.R1;

            Scheduler.Cycles += CPUTiming.JumpCycles(tmp_749, (tmp_749 & 1u) != 0u);

            if ((tmp_749 & ~1u) != r14)
            {
                if ((tmp_749 & ~1u) - 134814206u < 74u)
                    throw Recomp.JumpError("AddKecleonShopItem", 134814278u, tmp_749);

                Recomp.IndirectJump(ctx, tmp_749);
            }
        }
    }
}
