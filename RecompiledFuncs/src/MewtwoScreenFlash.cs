/*
 * Three methods that each run a fixed routine over the shared RecompContext registers, stack
 * memory reached through Write32/Read32, and the static Cycles/NextEvent counters. Each one pushes
 * R4, R5 and R14, charges fetch cycles, and services scheduler events when Cycles reaches
 * NextEvent. It passes arguments to helper calls in R0-R3, with an extra stack word where needed.
 * After every call it stops early if an unwind cannot resume at that call's return point. At the
 * end it pops R4, R5 and the saved R14, and returns normally only when that word still matches the
 * R14 seen at entry. MewtwoScreenFlash plays a sound and drives three stepped loops of
 * SetDungeonBGColorRGB; the other two methods look up the cutscene leader and an entity, then
 * share most of their call sequence.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Scheduler;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Plays sound 0x1F6, then runs three loops that step R4 down from 250 by 10, calling
        /// SetDungeonBGColorRGB and then DungeonRunFrameActions(70) per step. Each loop is followed
        /// by DungeonWaitFrames_Async(10, 70), and the method ends with a call to sub_8085EB0.
        /// </summary>
        public static void MewtwoScreenFlash(RecompContext ctx)
{
// The entry return address with bit 0 cleared is kept so the final pop can tell a normal return
// from a changed saved R14.
uint addr0800DC1A = unchecked(ctx.R14 & 0xFFFFFFFEu);
Cycles += ROMFetch(4, 1, 1, 0, 0);
// Pending scheduler events are serviced once the cycle count reaches NextEvent, here and at the
// top of each loop iteration.
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
// push rlist
{
    uint cur = ctx.R13;
    {
        // R4, R5 and R14 go to ascending addresses from sp-12, the layout the pops at the end read
        // back; SequentialSaving takes back cycles for the three-word burst.
        uint addr = unchecked(cur - 12u);
        Write32(unchecked(addr + 0u), ctx.R4);
        Write32(unchecked(addr + 4u), ctx.R5);
        Write32(unchecked(addr + 8u), ctx.R14);
        Cycles -= SequentialSaving(addr, 3);
    }
    ctx.R13 = unchecked(cur - 12u);
}
// Reserves one word below the saved registers; each loop stores R5 (1) there as the fifth,
// stack-passed argument of SetDungeonBGColorRGB.
ctx.R13 = unchecked(ctx.R13 - 4u);
ctx.R0 = 0xFBu;
{
    // Shift left by one: 0xFB becomes 0x1F6 (502), the value PlaySoundEffect receives in R0; C
    // takes the old bit 31, which is 0 here.
    uint a = ctx.R0;
    uint res = unchecked(a << 1);
    ctx.N = (int)res < 0;
    ctx.Z = res == 0;
    ctx.C = (a & 0x80000000u) != 0u;
    ctx.R0 = res;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
// R14 carries the return address with bit 0 set, while TryResumeAt is given the same address
// without it.
ctx.R14 = 0x08089BC5;
Funcs.PlaySoundEffect(ctx);
// If an unwind is in progress and TryResumeAt cannot resume at this return point, the method
// returns at once and skips everything after the call; every later call repeats this check.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089BC4))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
// R4 is the stepped value and R5 the constant stack argument, both reset before each loop.
ctx.R4 = 0xFA;
ctx.R5 = 1;
while (true)
{
Cycles += ROMFetch(5, 1, 1, 0, 0);
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
Write32(ctx.R13, ctx.R5);
ctx.R0 = ctx.R4;
ctx.R1 = ctx.R4;
{
    // Adding 0 copies R4 unchanged and clears C and V, because res equals a so both tests are
    // false; N and Z keep their earlier values.
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R2 = res;
}
{
    uint t = 0x1u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R3 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089BD7;
Funcs.SetDungeonBGColorRGB(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089BD6))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089BDD;
Funcs.DungeonRunFrameActions(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089BDC))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Steps down by 10, then makes a signed comparison with 149 and exits on less-or-equal (Z set, or
// N unlike V). Trace: 250, 240 … 150 are passed, giving 11 iterations; 150 then becomes 140 and
// the loop ends.
ctx.R4 = unchecked(ctx.R4 - 10u);
{
    uint a = ctx.R4;
    const uint b = 0x95u;
    uint res = unchecked(a - b);
    ctx.N = (int)res < 0;
    ctx.Z = res == 0;
    ctx.C = a >= b;
    ctx.V = (int)((a ^ b) & (a ^ res)) < 0;
}
if ((ctx.Z || (ctx.N != ctx.V)))
{
    break;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
// R0 = 10 and R1 = 70 for the wait between loops.
ctx.R0 = 0xA;
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089BEB;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089BEA))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
ctx.R4 = 0xFA;
ctx.R5 = 1;
while (true)
{
Cycles += ROMFetch(5, 1, 1, 0, 0);
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
Write32(ctx.R13, ctx.R5);
ctx.R0 = ctx.R4;
{
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R1 = res;
}
// This loop passes R4 in R0 and R1 but 0 in R2, unlike the other two loops, which pass R4 in all
// three.
ctx.R2 = 0u;
{
    uint t = 0x1u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R3 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089BFD;
Funcs.SetDungeonBGColorRGB(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089BFC))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C03;
Funcs.DungeonRunFrameActions(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C02))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Exits once R4 <= 199, so 250 down to 200 are passed in six iterations, leaving R4 = 190.
ctx.R4 = unchecked(ctx.R4 - 10u);
{
    uint a = ctx.R4;
    const uint b = 0xC7u;
    uint res = unchecked(a - b);
    ctx.N = (int)res < 0;
    ctx.Z = res == 0;
    ctx.C = a >= b;
    ctx.V = (int)((a ^ b) & (a ^ res)) < 0;
}
if ((ctx.Z || (ctx.N != ctx.V)))
{
    break;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 0xA;
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C11;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C10))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
ctx.R4 = 0xFA;
ctx.R5 = 1;
while (true)
{
Cycles += ROMFetch(5, 1, 1, 0, 0);
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
Write32(ctx.R13, ctx.R5);
ctx.R0 = ctx.R4;
ctx.R1 = ctx.R4;
{
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R2 = res;
}
{
    uint t = 0x1u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R3 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C23;
Funcs.SetDungeonBGColorRGB(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C22))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C29;
Funcs.DungeonRunFrameActions(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C28))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
ctx.R4 = unchecked(ctx.R4 - 10u);
{
    // Only N, C and V are set because the exit test is N != V alone, meaning signed R4 < 0. Zero
    // is therefore still passed: 26 iterations from 250 to 0, after which R4 becomes -10
    // (0xFFFFFFF6) and the loop stops.
    uint a = ctx.R4;
    const uint b = 0u;
    uint res = unchecked(a - b);
    ctx.N = (int)res < 0;
    ctx.C = a >= b;
    ctx.V = (int)((a ^ b) & (a ^ res)) < 0;
}
if ((ctx.N != ctx.V))
{
    break;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = 0xA;
{
    uint t = 0x46u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C37;
Funcs.DungeonWaitFrames_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C36))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C3B;
Funcs.sub_8085EB0(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C3A))
{
    return;
}
Cycles += 2 + ROMFetch(1, 0, 1, 1, 1);
// Releases the argument slot reserved at entry so the pop finds R4, R5 and the saved R14 at sp.
ctx.R13 = unchecked(ctx.R13 + 4u);
// pop rlist
{
    uint addr = ctx.R13;
    ctx.R4 = Read32(unchecked(addr + 0u), 0x47004700u);
    ctx.R5 = Read32(unchecked(addr + 4u), 0x47004700u);
    Cycles -= SequentialSaving(addr, 2);
    ctx.R13 = unchecked(addr + 8u);
}
// pop pc
ctx.R0 = Read32(ctx.R13, 0u);
ctx.R13 = unchecked(ctx.R13 + 4u);
{
    uint target = ctx.R0;
    // The saved R14 word is now in R0; JumpCycles is told the target's state by its bit 0.
    Cycles += JumpCycles(target, (target & 1u) != 0u);
    // A matching target falls through to an ordinary return. Any other target inside this method's
    // range 0x08089BBA to 0x08089C41 raises JumpError. Because the unsigned subtraction wraps
    // lower addresses to large values, one compare checks both bounds; every other target goes
    // through IndirectJump.
    if ((target & ~1u) != addr0800DC1A)
    {
        if (((target & ~1u) - 0x08089BBAu) < 0x88u)
        {
            throw Recomp.JumpError("MewtwoScreenFlash", 0x08089C40u, target);
        }

        Recomp.IndirectJump(ctx, target);
        return;
    }
}
        }
        /// <summary>
        /// Gets the cutscene leader into R5 and an entity into R4, starts BGM 0x72, then calls
        /// sub_80854D4 and sub_8085930(4). It then sets the entity's facing direction to 0, calls
        /// sub_8085860 with two halfwords read from the leader, and finishes with
        /// CopyMonsterNameToBuffer.
        /// </summary>
        public static void sub_8089C44(RecompContext ctx)
{
uint addr08089C7E = unchecked(ctx.R14 & 0xFFFFFFFEu);
Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
// push rlist
{
    uint cur = ctx.R13;
    {
        uint addr = unchecked(cur - 12u);
        Write32(unchecked(addr + 0u), ctx.R4);
        Write32(unchecked(addr + 4u), ctx.R5);
        Write32(unchecked(addr + 8u), ctx.R14);
        Cycles -= SequentialSaving(addr, 3);
    }
    ctx.R13 = unchecked(cur - 12u);
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C4B;
// R5 keeps CutsceneGetLeader's result through the later calls, since R5 was pushed at entry and is
// restored at exit.
Funcs.CutsceneGetLeader(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C4A))
{
    return;
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    uint a = ctx.R0;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R5 = res;
}
{
    // R0 = 0x12 (18) for GetEntityFromMonsterBehavior; the result is copied into R4.
    uint t = 0x12u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C53;
Funcs.GetEntityFromMonsterBehavior(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C52))
{
    return;
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    uint a = ctx.R0;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R4 = res;
}
{
    uint t = 0x72u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C5B;
Funcs.DungeonStartNewBGM(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C5A))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
// sub_80854D4 gets whatever R0 DungeonStartNewBGM returned; this method loads no argument for it.
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C5F;
Funcs.sub_80854D4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C5E))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
{
    uint t = 0x4u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C65;
Funcs.sub_8085930(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C64))
{
    return;
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    // SetFacingDirection receives the entity from R4 and 0.
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R0 = res;
}
{
    uint t = 0x0u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C6D;
Funcs.SetFacingDirection(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C6C))
{
    return;
}
Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
ctx.R1 = 4u;
// R0 and R1 become sign-extended 16-bit values read at offsets 4 and 6 from the pointer in R5, and
// they are the arguments of sub_8085860.
ctx.R0 = SignedHalfword(unchecked(ctx.R5 + ctx.R1), 0x5EA95EA9u);
{
    uint t = 0x6u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R2 = t;
}
ctx.R1 = SignedHalfword(unchecked(ctx.R5 + ctx.R2), 0xFDF4FDF4u);
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C79;
Funcs.sub_8085860(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C78))
{
    return;
}
Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
// R0 = 0x0202E038 and R1 = 269 for CopyMonsterNameToBuffer.
ctx.R0 = 0x0202E038;
ctx.R1 = 269u;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C81;
Funcs.CopyMonsterNameToBuffer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C80))
{
    return;
}
// No argument slot was reserved here, so the pop starts directly at sp.
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
// pop rlist
{
    uint addr = ctx.R13;
    ctx.R4 = Read32(unchecked(addr + 0u), 0x47004700u);
    ctx.R5 = Read32(unchecked(addr + 4u), 0x47004700u);
    Cycles -= SequentialSaving(addr, 2);
    ctx.R13 = unchecked(addr + 8u);
}
// pop pc
ctx.R0 = Read32(ctx.R13, 0u);
ctx.R13 = unchecked(ctx.R13 + 4u);
{
    uint target = ctx.R0;
    Cycles += JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != addr08089C7E)
    {
        // Same return check, with this method's own range 0x08089C46 to 0x08089C8F.
        if (((target & ~1u) - 0x08089C46u) < 0x4Au)
        {
            throw Recomp.JumpError("sub_8089C44", 0x08089C84u, target);
        }

        Recomp.IndirectJump(ctx, target);
        return;
    }
}
        }
        /// <summary>
        /// Follows the sub_8089C44 sequence up to sub_8085930(4), then calls HasRecruitedMon(269).
        /// If that returns true, HandleFaint_Async runs on the entity instead of
        /// SetFacingDirection; the final halfword call and name copy are the same in both paths.
        /// </summary>
        public static void sub_8089C90(RecompContext ctx)
{
uint addr08089CCA = unchecked(ctx.R14 & 0xFFFFFFFEu);
Cycles += ROMFetch(0, 1, 2, 0, 0);
if (Cycles >= NextEvent)
{
    Recomp.HandleEvents(ctx);
}
// push rlist
{
    uint cur = ctx.R13;
    {
        uint addr = unchecked(cur - 12u);
        Write32(unchecked(addr + 0u), ctx.R4);
        Write32(unchecked(addr + 4u), ctx.R5);
        Write32(unchecked(addr + 8u), ctx.R14);
        Cycles -= SequentialSaving(addr, 3);
    }
    ctx.R13 = unchecked(cur - 12u);
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C97;
Funcs.CutsceneGetLeader(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C96))
{
    return;
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    uint a = ctx.R0;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R5 = res;
}
{
    uint t = 0x12u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089C9F;
Funcs.GetEntityFromMonsterBehavior(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089C9E))
{
    return;
}
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    uint a = ctx.R0;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R4 = res;
}
{
    uint t = 0x72u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CA7;
Funcs.DungeonStartNewBGM(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CA6))
{
    return;
}
Cycles += ROMFetch(2, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CAB;
Funcs.sub_80854D4(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CAA))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
{
    uint t = 0x4u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R0 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CB1;
Funcs.sub_8085930(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CB0))
{
    return;
}
Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
ctx.R0 = 0x10du;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CB7;
// 0x10D is 269, the same number later passed to CopyMonsterNameToBuffer.
Funcs.HasRecruitedMon(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CB6))
{
    return;
}
Cycles += ROMFetch(3, 0, 0, 0, 0);
// Only the low byte of the result decides the branch, because shifting left by 24 drops bits 8-31;
// 0x100, for example, counts as false.
ctx.R0 = unchecked(ctx.R0 << 24);
{
    uint t = ctx.R0;
    ctx.Z = t == 0; ctx.R0 = t;
}
if (!ctx.Z)
{
Cycles += ROMFetch(6, 0, 0, 0, 0);
ctx.R1 = 0x87u;
// 0x87 << 2 gives 0x21C (540), the second argument; R0 is the entity and R2 is 0.
ctx.R1 = unchecked(ctx.R1 << 2);
{
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R0 = res;
}
{
    uint t = 0x0u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R2 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CC9;
Funcs.HandleFaint_Async(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CC8))
{
    return;
}
Cycles += ROMFetch(1, 0, 0, 0, 0);
Cycles += ROMFetch(1, 1, 0, 0, 0);
}
else
{
// A false result sets the entity's facing direction to 0, as sub_8089C44 does unconditionally.
Cycles += ROMFetch(1, 1, 0, 0, 0);
Cycles += ROMFetch(4, 0, 0, 0, 0);
{
    uint a = ctx.R4;
    uint res = unchecked(a + 0u);
    ctx.C = res < a;
    ctx.V = (int)((a ^ res) & res) < 0;
    ctx.R0 = res;
}
{
    uint t = 0x0u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R1 = t;
}
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CD9;
Funcs.SetFacingDirection(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CD8))
{
    return;
}
}
// Both branches rejoin here with R4 and R5 unchanged, because they are callee-saved across the
// calls.
Cycles += 2 + ROMFetch(1, 0, 3, 0, 2);
ctx.R1 = 4u;
ctx.R0 = SignedHalfword(unchecked(ctx.R5 + ctx.R1), 0x5EA95EA9u);
{
    uint t = 0x6u;
    ctx.N = (int)t < 0; ctx.Z = t == 0; ctx.R2 = t;
}
ctx.R1 = SignedHalfword(unchecked(ctx.R5 + ctx.R2), 0xFDBEFDBEu);
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CE5;
Funcs.sub_8085860(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CE4))
{
    return;
}
Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
ctx.R0 = 0x0202E038;
ctx.R1 = 269u;
Cycles += ROMFetch(1, 1, 0, 0, 0);
ctx.R14 = 0x08089CED;
Funcs.CopyMonsterNameToBuffer(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08089CEC))
{
    return;
}
Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
// pop rlist
{
    uint addr = ctx.R13;
    ctx.R4 = Read32(unchecked(addr + 0u), 0x47004700u);
    ctx.R5 = Read32(unchecked(addr + 4u), 0x47004700u);
    Cycles -= SequentialSaving(addr, 2);
    ctx.R13 = unchecked(addr + 8u);
}
// pop pc
ctx.R0 = Read32(ctx.R13, 0u);
ctx.R13 = unchecked(ctx.R13 + 4u);
{
    uint target = ctx.R0;
    Cycles += JumpCycles(target, (target & 1u) != 0u);
    if ((target & ~1u) != addr08089CCA)
    {
        // Same return check, with this method's own range 0x08089C92 to 0x08089CFB.
        if (((target & ~1u) - 0x08089C92u) < 0x6Au)
        {
            throw Recomp.JumpError("sub_8089C90", 0x08089CF0u, target);
        }

        Recomp.IndirectJump(ctx, target);
        return;
    }
}
        }
    }
}
