/*
 * Runs two game routines on a shared CPU register context, `ctx`. `SendThawedMessage` clears an
 * entity's status bytes and shows a message about it. `TryWakeSleepingWildPokemon` compares every
 * wild slot with the team slots and wakes the sleepers that qualify. Both methods add their
 * instruction timing to `Scheduler.Cycles` and let pending events run once `Cycles` reaches
 * `NextEvent`. They save callee-kept registers in emulated stack memory and pass arguments and
 * results in R0–R3, with R14 holding the return address. After every nested call they return at
 * once if an unwind is in progress and cannot resume at that call's return point; they end by
 * popping the saved return word and comparing it with the R14 seen at entry.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // R0 and R1 are saved to R5 and R4. If the entity in R4 is valid and
        // the status byte at info+0xB0 equals 1, that byte and the bytes at
        // info+0xB8/0xB9 are cleared, the message is formatted and shown, and
        // the status icons are refreshed.
        public static void SendThawedMessage(RecompContext ctx)
        {
            // The caller's R14 with bit 0 cleared. The exit path compares the popped return word
            // against this value to choose between a plain C# return and an indirect jump.
            uint returnAddr = ctx.R14 & ~1u;

            // Charges the fetch cost of the entry instructions, then lets any due scheduler events
            // run before registers are pushed.
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // Pushes R4, R5 and R14 as three words at SP-12, SP-8 and SP-4, lowest register
            // lowest, so the exit can pop R4, R5 and then the return word from consecutive
            // offsets. `SequentialSaving` takes back cycles for the three-word burst.
            uint _savedSp = ctx.R13;
            uint _savedBase = _savedSp - 12;
            Memory.Write32(_savedBase + 0, ctx.R4);
            Memory.Write32(_savedBase + 4, ctx.R5);
            Memory.Write32(_savedBase + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedBase + 0, 3);
            ctx.R13 = _savedSp - 12;

            // The caller's R0 is kept in R5 and the entity from R1 in R4. The calls below clobber
            // R0–R3, and both values are needed after them.
            ctx.R5 = ctx.R0;
            ctx.R4 = ctx.R1;

            {
                // Copies the entity into R0 by adding zero, which also sets the flags. C and V
                // always come out clear, and N and Z follow the pointer value itself.
                uint _s0 = ctx.R4;
                uint _s1 = 0u;
                uint _res = _s0 + _s1;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _res < _s0;
                ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                ctx.R0 = _res;
            }

            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

            // EntityIsValid
            ctx.R14 = 0x0807A9E5u;
            // R14 is loaded with the return point with bit 0 set. `TryResumeAt` receives the same
            // address with bit 0 cleared.
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807A9E4u))
                return;

            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

            // `EntityIsValid` leaves its answer in R0. Shifting left by 24 keeps only the low
            // byte, so for example 0x00000100 becomes 0 and counts as invalid.
            ctx.R0 <<= 24;
            {
                // Compares against zero. Only Z drives the branch below; C is always set, because
                // any unsigned value is at least 0.
                uint cmp = ctx.R0 - 0u;
                ctx.N = (int)cmp < 0;
                ctx.Z = cmp == 0u;
                ctx.C = ctx.R0 >= 0u;
                ctx.V = (int)((ctx.R0 ^ 0u) & (ctx.R0 ^ cmp)) < 0;
            }

            // Z set means the entity is not valid, so the whole body is skipped and control goes
            // straight to the register restore.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);

                // R2 keeps the info pointer read from entity+0x70, so that offsets 0xB8 and 0xB9
                // can be formed from it later. R3 points at the status byte at info+0xB0.
                ctx.R2 = Loads.Word(ctx.R4 + 0x70, 0x33B033B0);
                ctx.R3 = ctx.R2;
                ctx.R3 = ctx.R3 + 0xB0;

                // ---- status byte at info+0xB0 == 1 ---
                ctx.R0 = Memory.Read8(ctx.R3 + 0, 0xD114D114);
                {
                    // CMP with 1: Z is set only when the byte is exactly 1. Any other value,
                    // including 0, leaves the bytes, the message and the icons untouched.
                    uint _s0 = ctx.R0;
                    uint _s1 = 1u;
                    uint cmp = _s0 - _s1;
                    ctx.N = (int)cmp < 0;
                    ctx.Z = cmp == 0;
                    ctx.C = _s0 >= _s1;
                    ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ cmp)) < 0;
                }

                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles +=
                        1 + CPUTiming.ROMFetch(6, 4, 3, 1, 0);

                    // ---- zero [info+0xB0], [info+0xB8] and [info+0xB9] ---
                    ctx.R1 = 0u;
                    // Writes the zero from R1 into the status byte first, then into info+0xB8 and
                    // info+0xB9. R1 is overwritten with the entity right afterwards.
                    Memory.Write8(ctx.R3 + 0, (byte)ctx.R1);
                    ctx.R0 = ctx.R2;
                    ctx.R0 = ctx.R0 + 0xB8;
                    Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);
                    // Steps R0 from info+0xB8 to info+0xB9.
                    ctx.R0 = ctx.R0 + 1;
                    Memory.Write8(ctx.R0 + 0, (byte)ctx.R1);

                    // The first argument to `SubstitutePlaceholderStringTags` is a fixed address.
                    // The entity goes in R1 and zero in R2.
                    ctx.R0 = 33742744u;

                    // ---- SubstitutePlaceholderStringTags (ADDS R1,R4,#0) ---
                    {
                        // This add updates only C and V (both end clear). N and Z are set from the
                        // zero placed in R2 just below, so all four flags are defined before the
                        // call.
                        uint _s0 = ctx.R4;
                        uint _s1 = 0u;
                        uint _res = _s0 + _s1;
                        ctx.C = _res < _s0;
                        ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                        ctx.R1 = _res;
                    }

                    ctx.R2 = 0u;
                    ctx.N = (int)ctx.R2 < 0;
                    ctx.Z = ctx.R2 == 0;

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = 0x0807AA0Fu;
                    Funcs.SubstitutePlaceholderStringTags(ctx);
                    // If the unwind cannot resume here, the method returns at once, skipping the
                    // display, the icon refresh and the register restore.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA0Eu))
                        return;

                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);

                    // ---- TryDisplayDungeonLoggableMessage3_Async(R5, R4, message) ---
                    ctx.R0 = 135243964u;
                    // R2 receives the word stored at a fixed address as the third argument. R0
                    // gets back the caller's value that was saved in R5, and R1 the entity.
                    ctx.R2 = Loads.Word(ctx.R0, 0x1C211C21);
                    ctx.R0 = ctx.R5;
                    {
                        uint _s0 = ctx.R4;
                        uint _s1 = 0u;
                        uint _res = _s0 + _s1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _s0;
                        ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                        ctx.R1 = _res;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = 0x0807AA1Bu;
                    // R14 again carries the return point with bit 0 set. Because R4 and R5 are
                    // callee-kept, the entity survives this call for the icon refresh.
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA1Au))
                        return;

                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                    // ---- UpdateStatusIconFlags(R4) ---
                    {
                        // `UpdateStatusIconFlags` takes only the entity, copied into R0 with
                        // flag-setting add-zero semantics.
                        uint _s0 = ctx.R4;
                        uint _s1 = 0u;
                        uint _res = _s0 + _s1;
                        ctx.N = (int)_res < 0;
                        ctx.Z = _res == 0;
                        ctx.C = _res < _s0;
                        ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                        ctx.R0 = _res;
                    }

                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                    ctx.R14 = 0x0807AA21u;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA20u))
                        return;
                }
            }

            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);

            // Pops R4 and R5 from the two lowest saved words, then the saved R14 into R0. R13 ends
            // 12 bytes higher, which is its value at entry.
            uint _savedSp2 = ctx.R13;
            ctx.R4 = Memory.Read32(_savedSp2 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(_savedSp2 + 4, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedSp2 + 0, 2);
            ctx.R13 = _savedSp2 + 8;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;

            // The jump target is the popped word with bit 0 cleared. `JumpCycles` receives the
            // full word and that bit, so it can price the branch for the state the bit selects.
            uint _target2 = ctx.R0 & ~1u;

            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);

            // A popped word equal to `returnAddr` means a normal return to the C# caller.
            // Otherwise the method dispatches through `IndirectJump` instead of returning
            // directly.
            if (_target2 != returnAddr)
            {
                // The checked range covers every return point used in this method. A target inside
                // it cannot be reached by an indirect jump, so `JumpError` is thrown with the exit
                // address and the raw word.
                if (_target2 >= 0x0807A9DA && _target2 < 0x0807AA30)
                    throw Recomp.JumpError("SendThawedMessage", 0x0807AA24, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }

        // For each of the 16 wild slots: if the entity is valid, the byte at
        // info+0xA8 is 1 and the byte at info+0xA9 is 127, the team slots 0..3
        // are checked. A valid team member without item 24 that stands within
        // one tile, or one holding item 29 in the same room, wakes it up.
        public static void TryWakeSleepingWildPokemon(RecompContext ctx)
        {
            // Same return-address capture as above; the exit compares the final popped word
            // against it.
            uint returnAddr = ctx.R14 & ~1u;

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);

            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);

            // Pushes R4–R7 and R14, five words or 20 bytes, with R4 at the lowest address.
            uint _savedSp = ctx.R13;
            uint _savedBase = _savedSp - 20;
            Memory.Write32(_savedBase + 0, ctx.R4);
            Memory.Write32(_savedBase + 4, ctx.R5);
            Memory.Write32(_savedBase + 8, ctx.R6);
            Memory.Write32(_savedBase + 12, ctx.R7);
            Memory.Write32(_savedBase + 16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedBase + 0, 5);
            ctx.R13 = _savedSp - 20;

            // R8–R10 are copied through R5–R7 and saved as a second 12-byte block because the body
            // uses them. R8 and R9 serve as wake flags and R10 as the next wild index.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;

            uint _savedSp2 = ctx.R13;
            uint _savedBase2 = _savedSp2 - 12;
            Memory.Write32(_savedBase2 + 0, ctx.R5);
            Memory.Write32(_savedBase2 + 4, ctx.R6);
            Memory.Write32(_savedBase2 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedBase2 + 0, 3);
            ctx.R13 = _savedSp2 - 12;

            // R4 is the wild slot index. It starts at 0 and is stored back from R10 at the bottom
            // of each pass.
            ctx.R4 = 0u;

            while (true)
            {
                // Charges the cost of one outer pass and lets due events run on each iteration.
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);

                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);

                // Slot address = word read from a fixed address + 79244 + index*4. For example,
                // index 3 reads base+79256. R5 then holds that slot's wild entity for the rest of
                // the pass.
                ctx.R0 = 33797144u;
                ctx.R0 = Loads.Word(ctx.R0, 0x4A264A26);
                ctx.R1 = ctx.R4 << 2;
                ctx.R2 = 79244u;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R5 = Loads.Word(ctx.R0, 0xF7CAF7CA);

                // ---- EntityIsValid(pokemon) ---
                {
                    uint _s0 = ctx.R5;
                    uint _s1 = 0u;
                    uint _res = _s0 + _s1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.C = _res < _s0;
                    ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                    ctx.R0 = _res;
                }

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                ctx.R14 = 0x0807AA51u;
                // `EntityIsValid` receives the wild entity in R0. R5 is callee-kept, so the entity
                // survives the call.
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA50u))
                    return;

                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);

                // Tests the low byte of the result as before. The index is incremented now and
                // parked in R10, because R4 is reused for team members in the inner loop.
                ctx.R0 <<= 24;
                ctx.R4 = ctx.R4 + 1;
                ctx.R10 = ctx.R4;

                uint _validResult = ctx.R0;
                ctx.Z = _validResult == 0;

                // An invalid wild entity goes straight to the loop tail, which reads the already
                // incremented index back from R10.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);

                    // R1 holds the info pointer from entity+0x70. Both condition bytes, at 0xA8
                    // and 0xA9, are read relative to it.
                    ctx.R1 = Loads.Word(ctx.R5 + 0x70, 0x30A830A8);

                    ctx.R0 = ctx.R1;
                    ctx.R0 = ctx.R0 + 0xA8;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD15DD15D);

                    // ---- byte at info+0xA8 == 1 ---
                    {
                        // Only Z is computed, so the byte must equal exactly 1; every other value
                        // goes to the loop tail.
                        uint _res = ctx.R0 - 1u;
                        ctx.Z = _res == 0;
                    }

                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);

                        // ---- byte at info+0xA9 == 127 ---
                        ctx.R0 = ctx.R1;
                        ctx.R0 = ctx.R0 + 0xA9;
                        ctx.R0 = Memory.Read8(ctx.R0, 0xD158D158);

                        {
                            // The second byte must be exactly 127, again tested with Z only.
                            uint _res = ctx.R0 - 127u;
                            ctx.Z = _res == 0;
                        }

                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);

                            // R8 and R9 both start at 0 for each candidate. R9 is set when an
                            // adjacent team member is found and is copied into R8 after the team
                            // loop; R8 being nonzero triggers the wake.
                            ctx.R0 = 0u;
                            ctx.R9 = ctx.R0;
                            ctx.R8 = ctx.R0;

                            {
                                uint _s0 = ctx.R5;
                                uint _s1 = 0u;
                                uint _res = _s0 + _s1;
                                ctx.N = (int)_res < 0;
                                ctx.Z = _res == 0;
                                ctx.C = _res < _s0;
                                ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                ctx.R0 = _res;
                            }

                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                            ctx.R14 = 0x0807AA7Du;
                            // `GetEntityRoom` is called with the wild entity. R7 keeps its result
                            // across the team loop, since R7 was saved at entry.
                            Funcs.GetEntityRoom(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA7Cu))
                                return;

                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                            // Keeps the low byte of the room number, zero-extended. For example,
                            // 0x000002FF becomes 0xFF, so it compares equal to a team member's
                            // room reduced the same way.
                            ctx.R0 <<= 24;
                            ctx.R7 = ctx.R0 >> 24;

                            // R6 is the team slot index, starting at 0.
                            ctx.R6 = 0u;

                            // `wake` is set directly by a same-room match for item 29, or after
                            // the loop when R8 ends nonzero.
                            bool wake = false;

                            // ---- team slots 0..3 ---
                            while (true)
                            {
                                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);

                                if (Scheduler.Cycles >= Scheduler.NextEvent)
                                    Recomp.HandleEvents(ctx);

                                // The team slot address uses offset 79228, which is 16 bytes (four
                                // word slots) below the wild offset. For example, slot 2 reads
                                // base+79236. R4 now holds the team member; the wild index lives
                                // only in R10.
                                ctx.R0 = 33797144u;
                                ctx.R0 = Loads.Word(ctx.R0, 0x4A154A15);
                                ctx.R1 = ctx.R6 << 2;
                                ctx.R2 = 79228u;
                                ctx.R0 = ctx.R0 + ctx.R2;
                                ctx.R0 = ctx.R0 + ctx.R1;
                                ctx.R4 = Loads.Word(ctx.R0, 0xF7CAF7CA);

                                // ---- EntityIsValid(teamMember) ---
                                {
                                    uint _s0 = ctx.R4;
                                    uint _s1 = 0u;
                                    uint _res = _s0 + _s1;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _res < _s0;
                                    ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                ctx.R14 = 0x0807AA97u;
                                // `EntityIsValid` receives the team member. An invalid member
                                // skips straight to the slot increment.
                                Funcs.EntityIsValid(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AA96u))
                                    return;

                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                ctx.R0 <<= 24;
                                ctx.Z = ctx.R0 == 0;

                                if (ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                                    // ---- HasHeldItem(teamMember, 24) ---
                                    {
                                        // Sets up `HasHeldItem(member, 24)`. N and Z come from
                                        // loading 24, as a flag-setting move would set them.
                                        uint _s0 = ctx.R4;
                                        uint _s1 = 0u;
                                        uint _res = _s0 + _s1;
                                        ctx.C = _res < _s0;
                                        ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                        ctx.R0 = _res;
                                    }

                                    ctx.R1 = 24u;
                                    ctx.N = (int)ctx.R1 < 0;
                                    ctx.Z = ctx.R1 == 0;

                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                    ctx.R14 = 0x0807AAA5u;
                                    Funcs.HasHeldItem(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AAA4u))
                                        return;

                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                    // A nonzero low byte means the member holds item 24. Such a
                                    // member gets neither the distance nor the item-29 test and is
                                    // simply passed over.
                                    ctx.R0 <<= 24;
                                    ctx.Z = ctx.R0 == 0;

                                    if (!ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);

                                        // ---- |teamMember.x - pokemon.x| <= 1 ---
                                        ctx.R0 = 4u;
                                        // Reads the signed halfword at offset 4 of each entity and
                                        // subtracts the wild one's from the member's. The signed
                                        // load keeps negative values intact for the 32-bit
                                        // difference.
                                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EA85EA8);
                                        ctx.R2 = 4u;
                                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x29002900);
                                        ctx.R1 = ctx.R1 - ctx.R0;

                                        {
                                            // N equal to V means the difference is zero or
                                            // positive and is kept; otherwise it is negated,
                                            // leaving the absolute x distance. For example, member
                                            // x=5 and wild x=7 give R1=-2; N is set and V clear,
                                            // so R1 becomes 2.
                                            uint _s0 = ctx.R1;
                                            uint _s1 = 0u;
                                            uint _res = _s0 - _s1;
                                            ctx.N = (int)_res < 0;
                                            ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ _res)) < 0;
                                        }

                                        if (ctx.N == ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                            ctx.R1 = 0u - ctx.R1;
                                        }

                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                        {
                                            // Signed greater-than against 1: not Z and N equal to
                                            // V means distance > 1. For example, 2-1=1 is nonzero
                                            // and non-negative, so the member is too far and
                                            // control drops to the item-29 test below. Distances
                                            // of 0 or 1 go on to the y test.
                                            uint _s0 = ctx.R1;
                                            uint _s1 = 1u;
                                            uint _res = _s0 - _s1;
                                            ctx.N = (int)_res < 0;
                                            ctx.Z = _res == 0;
                                            ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ _res)) < 0;
                                        }

                                        if (!ctx.Z && ctx.N == ctx.V)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);

                                            // ---- |teamMember.y - pokemon.y| <= 1 ---
                                            ctx.R0 = 6u;
                                            // Applies the same absolute-difference steps to the
                                            // signed halfwords at offset 6.
                                            ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x5EA85EA8);
                                            ctx.R2 = 6u;
                                            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 0x29002900);
                                            ctx.R1 = ctx.R1 - ctx.R0;

                                            {
                                                uint _s0 = ctx.R1;
                                                uint _s1 = 0u;
                                                uint _res = _s0 - _s1;
                                                ctx.N = (int)_res < 0;
                                                ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ _res)) < 0;
                                            }

                                            if (ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                                ctx.R1 = 0u - ctx.R1;
                                            }

                                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                            {
                                                // A y distance over 1 also falls to the item-29
                                                // test. Only when both distances are at most 1 (the
                                                // same tile or one of the eight around it) is R9 set
                                                // and the team loop left early.
                                                uint _s0 = ctx.R1;
                                                uint _s1 = 1u;
                                                uint _res = _s0 - _s1;
                                                ctx.N = (int)_res < 0;
                                                ctx.Z = _res == 0;
                                                ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ _res)) < 0;
                                            }

                                            if (!ctx.Z && ctx.N == ctx.V)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            }
                                            else
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                                ctx.R0 = 1u;
                                                ctx.R9 = ctx.R0;

                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                break;
                                            }
                                        }

                                        // Reached only when the member is valid, lacks item 24 and
                                        // is not adjacent.
                                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                                        // ---- HasHeldItem(teamMember, 29) ---
                                        {
                                            uint _s0 = ctx.R4;
                                            uint _s1 = 0u;
                                            uint _res = _s0 + _s1;
                                            ctx.C = _res < _s0;
                                            ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                            ctx.R0 = _res;
                                        }

                                        // Sets up `HasHeldItem(member, 29)`, with flags set from
                                        // the constant as before.
                                        ctx.R1 = 29u;
                                        ctx.N = (int)ctx.R1 < 0;
                                        ctx.Z = ctx.R1 == 0;

                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                        ctx.R14 = 0x0807AAEDu;
                                        Funcs.HasHeldItem(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AAECu))
                                            return;

                                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                        // A zero low byte means item 29 is not held, and the
                                        // member is passed over.
                                        ctx.R0 <<= 24;
                                        ctx.Z = ctx.R0 == 0;

                                        if (ctx.Z)
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        }
                                        else
                                        {
                                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                            // ---- GetEntityRoom(teamMember) == room of pokemon ---
                                            {
                                                uint _s0 = ctx.R4;
                                                uint _s1 = 0u;
                                                uint _res = _s0 + _s1;
                                                ctx.N = (int)_res < 0;
                                                ctx.Z = _res == 0;
                                                ctx.C = _res < _s0;
                                                ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                                ctx.R0 = _res;
                                            }

                                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                            ctx.R14 = 0x0807AAF9u;
                                            // `GetEntityRoom` is called with the team member. The
                                            // result is reduced to its low byte, matching how R7
                                            // was formed.
                                            Funcs.GetEntityRoom(ctx);
                                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AAF8u))
                                                return;

                                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);

                                            ctx.R0 <<= 24;
                                            ctx.R0 >>= 24;

                                            {
                                                // Equal rooms set `wake` and leave the team loop at
                                                // once, bypassing the R8/R9 handling after it.
                                                uint _res = ctx.R7 - ctx.R0;
                                                ctx.Z = _res == 0;
                                            }

                                            if (ctx.Z)
                                            {
                                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                wake = true;
                                                break;
                                            }
                                        }
                                    }
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                // Advances to the next team slot. The loop stops when R6 exceeds 3
                                // in a signed compare, so slots 0 to 3 are each visited once
                                // unless an earlier break fires.
                                ctx.R6 = ctx.R6 + 1;

                                {
                                    uint _s0 = ctx.R6;
                                    uint _s1 = 3u;
                                    uint _res = _s0 - _s1;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.V = (int)((_s0 ^ _s1) & (_s0 ^ _res)) < 0;
                                }

                                if (!ctx.Z && ctx.N == ctx.V)
                                    break;

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }

                            // After an adjacency break or a full scan, R8 is tested first. Then R9
                            // is copied into R8 if set, and a nonzero R8 sets `wake`, so any
                            // adjacent member found in the loop wakes the wild entity.
                            if (!wake)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                ctx.R2 = ctx.R8;
                                ctx.Z = ctx.R2 == 0;

                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    wake = true;
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                    ctx.R0 = ctx.R9;
                                    ctx.Z = ctx.R0 == 0;

                                    if (ctx.Z)
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    }
                                    else
                                    {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);

                                        ctx.R2 = 1u;
                                        ctx.R8 = ctx.R2;
                                    }

                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                    ctx.R0 = ctx.R8;
                                    ctx.Z = ctx.R0 == 0;

                                    if (ctx.Z)
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    else
                                        wake = true;
                                }
                            }

                            if (wake)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                                // ---- WakeUpPokemon(pokemon) ---
                                {
                                    // `WakeUpPokemon` receives the wild entity from R5.
                                    uint _s0 = ctx.R5;
                                    uint _s1 = 0u;
                                    uint _res = _s0 + _s1;
                                    ctx.N = (int)_res < 0;
                                    ctx.Z = _res == 0;
                                    ctx.C = _res < _s0;
                                    ctx.V = (int)((_s0 ^ _res) & (_s1 ^ _res)) < 0;
                                    ctx.R0 = _res;
                                }

                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);

                                ctx.R14 = 0x0807AB23u;
                                Funcs.WakeUpPokemon(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0807AB22u))
                                    return;
                            }
                        }
                    }
                }

                // Reloads R4 from R10, which already holds the next index.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);

                ctx.R4 = ctx.R10;

                {
                    // Signed greater-than against 15, so slots 0 to 15 are scanned. For example,
                    // R4=16 gives 16-15=1, which is nonzero and non-negative, so the loop ends.
                    uint _r4 = ctx.R4;
                    uint _cmp = 15u;
                    uint _diff = _r4 - _cmp;
                    ctx.N = (int)_diff < 0;
                    ctx.Z = _diff == 0;
                    ctx.C = _r4 >= _cmp;
                    ctx.V = (int)((_r4 ^ _cmp) & (_r4 ^ _diff)) < 0;
                }

                if (!ctx.Z && ctx.N == ctx.V)
                    break;

                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }

            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);

            // Pops the second saved block into R3–R5 and moves it back into R8–R10, restoring the
            // caller's values of the registers used as flags and counter.
            uint _savedSp3 = ctx.R13;
            ctx.R3 = Memory.Read32(_savedSp3 + 0, 0x46A146A1);
            ctx.R4 = Memory.Read32(_savedSp3 + 4, 0x46A146A1);
            ctx.R5 = Memory.Read32(_savedSp3 + 8, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedSp3 + 0, 3);
            ctx.R13 = _savedSp3 + 12;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;

            uint _savedSp4 = ctx.R13;
            // Then pops R4–R7 and the saved R14 into R0. R13 ends 32 bytes above its lowest point,
            // back at its entry value.
            ctx.R4 = Memory.Read32(_savedSp4 + 0, 0x47004700);
            ctx.R5 = Memory.Read32(_savedSp4 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_savedSp4 + 8, 0x47004700);
            ctx.R7 = Memory.Read32(_savedSp4 + 12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_savedSp4 + 0, 4);
            ctx.R13 = _savedSp4 + 16;
            ctx.R0 = Memory.Read32(ctx.R13 + 0, 0u);
            ctx.R13 = ctx.R13 + 4;

            uint _target = ctx.R0 & ~1u;

            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);

            // Same exit rule as the first method: a matching return word returns normally. A
            // target inside this method's span of return points throws `JumpError`, and any other
            // target goes through `IndirectJump`.
            if (_target != returnAddr)
            {
                if (_target >= 0x0807AA32 && _target < 0x0807AB36)
                    throw Recomp.JumpError("TryWakeSleepingWildPokemon",
                                           0x0807AB34, ctx.R0);
                Recomp.IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
