/*
 * Four routines that work on CPU state held in a RecompContext: registers R0–R14, the N/Z/C/V
 * flags, and memory reached through the Read/Write and Loads helpers. Each routine charges cycles
 * to Scheduler.Cycles and lets pending events run through Recomp.HandleEvents once the count
 * reaches Scheduler.NextEvent. Each one pushes the registers it uses plus R14 onto the stack
 * addressed by R13, and calls other Funcs routines after setting R14 to a return address. It then
 * pops the saved R14 and either returns to its caller or hands the target to Recomp.IndirectJump.
 * CreateJirachiWishWarpTile and EnableJirachiWishWarpTile edit the same halfword of a tile from
 * GetTileMut. JirachiFriendAreaSearch collects qualifying indices from 1 to 57 and picks one of
 * them.
 */
using AGBModern;
using LibRecomp;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Finds a tile through GetTileMut and rewrites its flag bits to low two bits clear, bit 4
        /// set and bit 9 clear. It then runs four update routines in a fixed order and pops its
        /// return address into R0, so R0 does not carry a result back.
        /// </summary>
        public static void CreateJirachiWishWarpTile(RecompContext ctx)
        {
            // Entry R14 with the low bit cleared; the exit code compares the popped address
            // against it to detect a plain return to the caller.
            uint rsBackup = ctx.R14 & ~1u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(5, 4, 4, 4, 2);
            // Pending scheduler events run before any register or memory work, so they see the
            // state as it was on entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // Pushes only R14, because this routine changes no other register that has to be
                // preserved.
                uint sp = ctx.R13;
                Write32(sp - 4, ctx.R14);
                ctx.R13 = sp - 4;
            }
            ctx.R0 = 33797144u;
            // R1 holds the word stored at this fixed address, used as a base pointer; the two
            // fields read next sit at offsets 57916 and 57918 from it.
            ctx.R1 = Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 57916u;
            ctx.R0 = ctx.R1 + ctx.R2;
            ctx.R2 = 0u;
            // First argument for GetTileMut: the sign-extended halfword at base+57916.
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R2, 411637897u);
            ctx.R2 = 57918u;
            {
                // R1 becomes base+57918, the address of the second sign-extended halfword, which
                // becomes GetTileMut's second argument in R1.
                uint a = ctx.R1;
                uint b = ctx.R2;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R1 = c;
            }
            ctx.R2 = 0u;
            ctx.N = (int)ctx.R2 < 0; ctx.Z = ctx.R2 == 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 4232707145u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd address. The resume check after the call uses the same address with
            // the low bit cleared (134790399 versus 134790398).
            ctx.R14 = 134790399u;
            Funcs.GetTileMut(ctx);
            // If the callee started an unwind and TryResumeAt cannot resume here, this routine
            // stops at once without touching the stack or registers further.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790398u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 3, 4, 1, 2);
            // R0 from GetTileMut is the address of the halfword to edit. Example: 0x0213 & 0xFFFC
            // = 0x0210, | 0x10 = 0x0210, & 0xFDFF = 0x0010, so bits 0, 1 and 9 end clear and bit 4
            // set.
            ctx.R2 = Loads.Halfword(ctx.R0, 1074872337u);
            ctx.R1 = 65532u;
            ctx.R1 &= ctx.R2;
            ctx.R2 = 16u;
            ctx.R1 |= ctx.R2;
            ctx.R2 = 65023u;
            {
                uint v = ctx.R1 & ctx.R2;
                ctx.N = (int)v < 0; ctx.Z = v == 0;
                ctx.R1 = v;
            }
            // Only the low 16 bits are stored back, matching the halfword read above.
            Write16(ctx.R0, (ushort)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790419u;
            // These four calls run in this order after the tile write, so each one sees the tile
            // already changed.
            Funcs.sub_8049884(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790418u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790423u;
            Funcs.sub_8049B8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790422u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790427u;
            Funcs.UpdateTrapsVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790426u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790431u;
            Funcs.UpdateMinimap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790430u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                uint sp = ctx.R13;
                uint a = sp;
                // Pops the saved return address into R0; the stack pointer returns to its value on
                // entry.
                ctx.R0 = Read32(a + 0, 0u);
                ctx.R13 = sp + 4;
            }
            uint __pcTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__pcTarget, (__pcTarget & 1u) != 0u);
            // Same address as the caller's R14: an ordinary return.
            if ((__pcTarget & ~1u) == rsBackup) return;
            // Unsigned subtraction places any target inside this routine's own 82-byte range
            // (start 134790374) below 82, and a return into the routine's own body throws a
            // JumpError. Targets below the start wrap to large values and pass through.
            if ((__pcTarget & ~1u) - 134790374u < 82u) throw Recomp.JumpError("CreateJirachiWishWarpTile", 134790432u, __pcTarget);
            // Any other target is dispatched through Recomp.IndirectJump.
            Recomp.IndirectJump(ctx, __pcTarget);
        }

        /// <summary>
        /// Counterpart of CreateJirachiWishWarpTile on the same tile halfword: it sets bit 0,
        /// clears bits 1 and 4, sets bit 9, and also stores 1 in the byte at tile+8. It then runs
        /// the same four update calls in the same order.
        /// </summary>
        public static void EnableJirachiWishWarpTile(RecompContext ctx)
        {
            uint rsBackup = ctx.R14 & ~1u;
            Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 3, 4, 3, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                // Pushes R4 and R14 as two consecutive words; SequentialSaving takes back cycles
                // for the second, sequential store.
                uint lr = sp - 8;
                Write32(lr + 0, ctx.R4);
                Write32(lr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr, 2);
                ctx.R13 = sp - 8;
            }
            ctx.R0 = 33797144u;
            ctx.R1 = Loads.Word(ctx.R0, 411572360u);
            ctx.R2 = 57916u;
            ctx.R0 = ctx.R1 + ctx.R2;
            // R4 serves as a zero index register here, which is why it is saved on entry and
            // restored at exit.
            ctx.R4 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R4, 411637897u);
            // R2 goes from 57916 to 57918, the second field's offset, without loading a new
            // constant.
            ctx.R2 += 2u;
            {
                uint a = ctx.R1;
                uint b = ctx.R2;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R1 = c;
            }
            ctx.R4 = 0u;
            ctx.N = (int)ctx.R4 < 0; ctx.Z = ctx.R4 == 0;
            ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R4, 4229954591u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790483u;
            Funcs.GetTileMut(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790482u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 4, 2, 2);
            // Example: 0x0012 & 0xFFFC = 0x0010, | 1 = 0x0011, & 0xFFEF = 0x0001, | 0x200 =
            // 0x0201.
            ctx.R2 = Loads.Halfword(ctx.R0, 1074872337u);
            ctx.R1 = 65532u;
            ctx.R1 &= ctx.R2;
            ctx.R3 = 1u;
            ctx.R1 |= ctx.R3;
            ctx.R2 = 65519u;
            ctx.R1 &= ctx.R2;
            // 128 << 2 = 512 (0x200), the bit-9 mask ORed in below.
            ctx.R4 = 128u;
            ctx.R4 <<= 2;
            {
                uint ca = ctx.R4;
                uint cb = 0u;
                uint cc = ca + cb;
                ctx.C = cc < ca;
                ctx.V = (int)((ca ^ cc) & (cb ^ cc)) < 0;
                ctx.R2 = cc;
            }
            {
                uint v = ctx.R1 | ctx.R2;
                ctx.N = (int)v < 0; ctx.Z = v == 0;
                ctx.R1 = v;
            }
            Write16(ctx.R0, (ushort)ctx.R1);
            // R3 still holds 1 from the OR step, so the byte at tile+8 becomes 1.
            Write8(ctx.R0 + 8u, (byte)ctx.R3);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790513u;
            Funcs.sub_8049884(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790512u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790517u;
            Funcs.sub_8049B8C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790516u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790521u;
            Funcs.UpdateTrapsVisibility(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790520u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790525u;
            Funcs.UpdateMinimap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790524u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                uint a = sp;
                // Restores R4 first, then pops the return address in a separate read, in the
                // reverse order of the pushes.
                ctx.R4 = Read32(a + 0, 1191200512u);
                ctx.R13 = sp + 4;
            }
            {
                uint sp = ctx.R13;
                uint a = sp;
                ctx.R0 = Read32(a + 0, 0u);
                ctx.R13 = sp + 4;
            }
            uint __pcTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__pcTarget, (__pcTarget & 1u) != 0u);
            if ((__pcTarget & ~1u) == rsBackup) return;
            if ((__pcTarget & ~1u) - 134790458u < 90u) throw Recomp.JumpError("EnableJirachiWishWarpTile", 134790528u, __pcTarget);
            Recomp.IndirectJump(ctx, __pcTarget);
        }

        /// <summary>
        /// Scans indices 1 to 57 and keeps those whose GetFriendAreaUnlockCondition result is
        /// neither 2 nor 3 and whose table byte is zero. It stores them in a 60-byte stack buffer
        /// and returns one of them chosen through DungeonRandInt, or 58 when none qualify.
        /// </summary>
        public static void JirachiFriendAreaSearch(RecompContext ctx)
        {
            uint rsBackup = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                uint sp = ctx.R13;
                uint lr = sp - 12;
                Write32(lr + 0, ctx.R4);
                Write32(lr + 4, ctx.R5);
                Write32(lr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr, 3);
                ctx.R13 = sp - 12;
            }
            // Reserves 60 bytes below the saved registers; at most 57 indices are ever stored, so
            // the buffer is large enough.
            ctx.R13 -= 60u;
            // R5 counts the stored entries and is also the next free offset; R4 is the index under
            // test, starting at 1.
            ctx.R5 = 0u;
            ctx.R4 = 1u;
            while (true)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // Shifting left then right by 24 passes only the low byte of R4; with R4 in 1..57
                // the value is unchanged.
                ctx.R0 = ctx.R4 << 24;
                {
                    uint a = ctx.R0 >> 24;
                    ctx.N = (int)a < 0; ctx.Z = a == 0;
                    ctx.C = (ctx.R0 & 0x00800000u) != 0;
                    ctx.R0 = a;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134790565u;
                Funcs.GetFriendAreaUnlockCondition(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790564u)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Only the low byte of the returned condition is compared.
                ctx.R0 = ctx.R0 << 24;
                ctx.R0 = ctx.R0 >> 24;
                {
                    uint a = ctx.R0 - 3u;
                    ctx.Z = a == 0;
                }
                // Conditions 3 and 2 both skip the index without storing it.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_808BEC8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint a = ctx.R0 - 2u;
                    ctx.Z = a == 0;
                }
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_808BEC8;
                }
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
                ctx.R0 = 33797224u;
                // Reads the byte at (word stored at this fixed address) + R4; a nonzero byte also
                // skips the index.
                ctx.R0 = Loads.Word(ctx.R0, 2013296640u);
                ctx.R0 += ctx.R4;
                ctx.R0 = Read8(ctx.R0, 3506688259u);
                {
                    uint a = ctx.R0;
                    ctx.Z = a == 0;
                }
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label_808BEC8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                // Appends R4 at sp+R5 and advances the count, so entries stay packed from offset
                // 0.
                ctx.R1 = ctx.R13;
                ctx.R0 = ctx.R1 + ctx.R5;
                Write8(ctx.R0, (byte)ctx.R4);
                ++ctx.R5;
                label_808BEC8:
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R4 += 1u;
                {
                    uint a = ctx.R4;
                    uint b = 57u;
                    uint c = a - b;
                    ctx.N = (int)c < 0; ctx.Z = c == 0;
                    ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                }
                // Signed greater-than test: the loop ends only after R4 becomes 58, so index 57 is
                // still checked. For example, R4 = 58 gives 1, which is nonzero and non-negative.
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R5;
                uint b = 0u;
                uint c = a - b;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
            }
            // With no stored entries DungeonRandInt is not called, and the result is 58.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_808BF02;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5;
                uint b = 0u;
                uint c = a + b;
                ctx.N = (int)c < 0; ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                // R0 = entry count, passed to DungeonRandInt.
                ctx.R0 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790613u;
            Funcs.DungeonRandInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790612u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The value DungeonRandInt leaves in R0 is used as a byte offset into the buffer, and
            // the stored index becomes the result.
            ctx.R0 = ctx.R0 + ctx.R13;
            ctx.R0 = Read8(ctx.R0, 0u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label_808BF08;
            label_808BF02:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            {
                // 58 lies one past the last scanned index, so it cannot collide with a stored
                // entry.
                uint a = 58u;
                ctx.N = (int)a < 0; ctx.Z = a == 0;
                ctx.R0 = a;
            }
            label_808BF08:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Frees the 60-byte buffer before popping, so R13 again points at the saved R4.
            ctx.R13 += 60u;
            {
                uint sp = ctx.R13;
                uint a = sp;
                ctx.R4 = Read32(a + 0, 1191724808u);
                ctx.R5 = Read32(a + 4, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 2);
                ctx.R13 = sp + 8;
            }
            {
                uint sp = ctx.R13;
                uint a = sp;
                // The return address is popped into R1, not R0, so the chosen index in R0 survives
                // as the result.
                ctx.R1 = Read32(a + 0, 0u);
                ctx.R13 = sp + 4;
            }
            uint __pcTarget = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(__pcTarget, (__pcTarget & 1u) != 0u);
            if ((__pcTarget & ~1u) == rsBackup) return;
            if ((__pcTarget & ~1u) - 134790550u < 84u) throw Recomp.JumpError("JirachiFriendAreaSearch", 134790632u, __pcTarget);
            Recomp.IndirectJump(ctx, __pcTarget);
        }

        /// <summary>
        /// Gets the cutscene leader into R5 and the entity for behavior 27 into R4, stops the
        /// music, and runs three setup routines. It then branches on HasRecruitedMon(274): if the
        /// low byte is nonzero, it starts BGM 35 and calls HandleFaint_Async on R4; otherwise it
        /// stores 1 at offset 7 of the shared base structure and calls SetFacingDirection on R4.
        /// Both paths then call sub_8085860 with values from the leader and copy name 274 into a
        /// buffer.
        /// </summary>
        public static void sub_808BDEC(RecompContext ctx)
        {
            uint rsBackup = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            {
                // R4 and R5 are saved because they hold the two entities across the later calls.
                uint sp = ctx.R13;
                uint lr = sp - 12;
                Write32(lr + 0, ctx.R4);
                Write32(lr + 4, ctx.R5);
                Write32(lr + 8, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(lr, 3);
                ctx.R13 = sp - 12;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790643u;
            Funcs.CutsceneGetLeader(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790642u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            {
                uint a = ctx.R0;
                uint b = 0u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                // Copies the leader pointer into R5 with the flag effects of adding zero.
                ctx.R5 = c;
            }
            // Argument 27 for GetEntityFromMonsterBehavior.
            ctx.R0 = 27u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790651u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790650u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R0;
                uint b = 0u;
                uint c = a + b;
                ctx.N = (int)c < 0; ctx.Z = c == 0;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                // R4 keeps the returned entity for the faint or facing call on either branch.
                ctx.R4 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790657u;
            Funcs.DungeonStopBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790656u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790661u;
            Funcs.sub_80854D4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790660u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 4u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790667u;
            Funcs.sub_8085930(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790666u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Constant argument passed in R0 to sub_80855E4.
            ctx.R0 = 134769213u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790673u;
            Funcs.sub_80855E4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790672u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 137u;
            // 137 << 1 = 274; the same value is passed again to CopyMonsterNameToBuffer at the
            // end.
            ctx.R0 <<= 1;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            ctx.C = (ctx.R0 & 0x80000000u) != 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790681u;
            Funcs.HasRecruitedMon(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790680u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 leaves only the low byte of the result, so the zero test ignores
            // the upper 24 bits.
            ctx.R0 = ctx.R0 << 24;
            {
                uint a = ctx.R0;
                uint b = 0u;
                uint c = a - b;
                ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
            }
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label_808BF78;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Nonzero path: argument 35 for DungeonStartNewBGM.
            ctx.R0 = 35u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790693u;
            Funcs.DungeonStartNewBGM(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790692u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            ctx.R1 = 135u;
            // R1 = 135 << 2 = 540, with R0 = the behavior-27 entity and R2 = 0, as the arguments
            // to HandleFaint_Async.
            ctx.R1 <<= 2;
            {
                uint a = ctx.R4;
                uint b = 0u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R0 = c;
            }
            {
                uint a = 0u;
                ctx.N = (int)a < 0; ctx.Z = a == 0;
                ctx.R2 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790705u;
            Funcs.HandleFaint_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790704u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Skips the zero path and rejoins at the shared tail.
            goto label_808BFAA;
            label_808BF78:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 2, 2, 1, 1);
            ctx.R0 = 33797144u;
            // Zero path: writes 1 into the byte at offset 7 of the structure pointed to by the
            // word at this fixed address, the same base that the tile routines read.
            ctx.R1 = Loads.Word(ctx.R0, 1908961736u);
            ctx.R0 = 1u;
            Write8(ctx.R1 + 7u, (byte)ctx.R0);
            {
                uint a = ctx.R4;
                uint b = 0u;
                uint c = a + b;
                ctx.C = c < a;
                ctx.V = (int)((a ^ c) & (b ^ c)) < 0;
                ctx.R0 = c;
            }
            {
                uint a = 0u;
                ctx.N = (int)a < 0; ctx.Z = a == 0;
                // SetFacingDirection gets the behavior-27 entity in R0 and 0 in R1.
                ctx.R1 = a;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790729u;
            Funcs.SetFacingDirection(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790728u)) { return; }
            label_808BFAA:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // Both paths meet here: R0 is the sign-extended halfword at leader+4 and R1 the one at
            // leader+6.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160354297u);
            {
                uint a = ctx.R1;
                uint b = 3u;
                // Subtracts 3 from the second halfword before the call; for example, 10 becomes 7,
                // and a value below 3 goes negative.
                uint c = a - b;
                ctx.N = (int)c < 0; ctx.Z = c == 0;
                ctx.C = a >= b;
                ctx.V = (int)((a ^ b) & (a ^ c)) < 0;
                ctx.R1 = c;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790743u;
            Funcs.sub_8085860(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790742u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
            // Destination buffer address in R0 and 274 in R1 for CopyMonsterNameToBuffer.
            ctx.R0 = 33742904u;
            ctx.R1 = 137u;
            ctx.R1 <<= 1;
            ctx.N = (int)ctx.R1 < 0; ctx.Z = ctx.R1 == 0;
            ctx.C = (ctx.R1 & 0x80000000u) != 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134790753u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134790752u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                uint sp = ctx.R13;
                uint a = sp;
                ctx.R4 = Read32(a + 0, 1191200512u);
                ctx.R5 = Read32(a + 4, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(a, 2);
                ctx.R13 = sp + 8;
            }
            {
                uint sp = ctx.R13;
                uint a = sp;
                // R4 and R5 are restored first; the return address is then popped into R0.
                ctx.R0 = Read32(a + 0, 0u);
                ctx.R13 = sp + 4;
            }
            uint __pcTarget = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(__pcTarget, (__pcTarget & 1u) != 0u);
            if ((__pcTarget & ~1u) == rsBackup) return;
            // Same self-range guard as the other routines: targets within 130 bytes of 134790638
            // throw, and other addresses go to IndirectJump.
            if ((__pcTarget & ~1u) - 134790638u < 130u) throw Recomp.JumpError("sub_808BDEC", 134790756u, __pcTarget);
            Recomp.IndirectJump(ctx, __pcTarget);
        }
    }
}
