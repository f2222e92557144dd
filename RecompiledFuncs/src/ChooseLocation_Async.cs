/*
 * Two menu routines run against a shared register context. Each saves its callee registers on the
 * stack in memory, runs an input loop that calls other routines in this class, and returns a small
 * code in R0. Every step adds fetch and access cycles to Scheduler.Cycles, and due scheduler
 * events are handled at entry and at the top of each loop pass. Each call site stores a return
 * address in R14 and then checks Recomp.IsUnwinding, leaving at once unless TryResumeAt accepts
 * that address. The exit path pops the saved return address and returns normally if it matches R14
 * from entry; a target inside the routine's own address range throws, and any other target goes to
 * Recomp.IndirectJump.
 */
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Arithmetic;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using AGBModern;
namespace RecompiledFuncs;
public static partial class Funcs {
public static partial class Original {
/// <summary>
/// Loops until R5 becomes nonzero and returns that code in R0. The code is 1 when the chosen
/// direction leads to a nonnegative entry whose flag byte is nonzero, 2 after bit 0 of the halfword
/// at 0x020255F0 + 2, and 3 after bit 1 of it. Later checks in the same pass overwrite earlier
/// ones, so 3 beats 2 and 2 beats 1. Code 1 also writes results through the two pointers passed in
/// R0 and R1.
/// </summary>
public static void ChooseLocation_Async(RecompContext ctx) {
    // The entry return address with bit 0 cleared; at exit it is compared with the popped target
    // to tell a plain return from a jump elsewhere.
    uint savedLR = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(5, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
// Pushes R4–R7 and R14 as five words below the stack pointer, with the lowest register at the
// lowest address. The epilogue pops them in the same layout, so a change here must be mirrored
// there.
uint _addr_0300516c = ctx.R13;
uint _addr_03005150 = _addr_0300516c -20;
Write32(_addr_03005150, ctx.R4);
Write32(_addr_03005150 + 4, ctx.R5);
Write32(_addr_03005150 + 8, ctx.R6);
Write32(_addr_03005150 + 12, ctx.R7);
Write32(_addr_03005150 + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_03005150, 5);
ctx.R13 = _addr_0300516c -20;
// R8 and R9 are copied into R7 and R6 and pushed as two more words, making a 28-byte frame. This
// frees R8 and R9 to keep the caller's output pointers from R0 and R1 across the calls below.
ctx.R7 = ctx.R9;
ctx.R6 = ctx.R8;
uint _addr_03005158 = ctx.R13;
uint _addr_03005150_1 = _addr_03005158 -8;
Write32(_addr_03005150_1, ctx.R6);
Write32(_addr_03005150_1 + 4, ctx.R7);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_03005150_1, 2);
ctx.R13 = _addr_03005158 -8;
ctx.R8 = ctx.R0;
ctx.R9 = ctx.R1;
    // R5 is the result code; zero means no choice yet and keeps the loop running.
    uint _v000000e8_0 = 0u;
    ctx.N = (int)_v000000e8_0 < 0;
    ctx.Z = _v000000e8_0 == 0;
    ctx.R5 = _v000000e8_0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The return address stored in R14 is odd, and the check after the call passes the same
    // address with bit 0 cleared to TryResumeAt. If an unwind is active and cannot resume here,
    // the method returns without running the rest.
    ctx.R14 = (0x0800FABB);
    FriendAreasMap_ShowDirectionArrows(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FABA)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FABF);
    FriendAreasMap_PrintCurrAreaName(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FABE)) return;
    // Each pass handles due events, runs the per-pass actions, reads the chosen direction, then
    // tests two bits of the halfword at 0x020255F0 + 2.
    while (true) {
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FAC3);
    FriendAreasMap_RunFrameActions(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FAC2)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FAC7);
    GetChosenDirection(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FAC6)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
// Shifting left then right by 24 keeps only the low byte of the direction result in R3, so 0x1FF
// becomes 0xFF. A value of 255 skips the whole table lookup.
ctx.R0 = Shl(ctx.R0, 24);
ctx.R3 = Shr(ctx.R0, 24);
    uint _v000000f4_0 = Sub(ctx.R3, 255);
    ctx.Z = _v000000f4_0 == 0;
    if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += 6 + CPUTiming.ROMFetch(10, 3, 4, 2, 4);
// R2 is a base loaded through 0x0203B0E4, and R4 is the word at R2 + 0x4A18, used below as a row
// index.
ctx.R6 = (0x0203B0E4);
ctx.R2 = Word(ctx.R6, (0x18501850));
ctx.R1 = (0x00004a18);
ctx.R0 = Add(ctx.R2, ctx.R1);
ctx.R4 = Word(ctx.R0, (0x19001900));
// These steps compute ((R4 << 2) + R4) << 4 = R4 * 80, so rows are 80 bytes apart. The halfword
// read is at R2 + R4*80 + 0x401A + R3*2; for R4 = 2 and R3 = 3 that is R2 + 160 + 0x401A + 6.
ctx.R0 = Shl(ctx.R4, 2);
ctx.R0 = Add(ctx.R0, ctx.R4);
ctx.R0 = Shl(ctx.R0, 4);
ctx.R0 = Add(ctx.R0, ctx.R2);
ctx.R1 = Shl(ctx.R3, 1);
ctx.R7 = (0x0000401a);
ctx.R0 = Add(ctx.R0, ctx.R7);
ctx.R1 = Add(ctx.R0, ctx.R1);
ctx.R7 = (0x00000000);
// The read is sign-extended, so a stored 0xFFFF becomes -1.
ctx.R0 = Loads.SignedHalfword(Add(ctx.R1, ctx.R7), (0xDB15DB15));
        uint _v00000100_0 = ctx.R0;
        uint _v00000104_0 = 0u;
        uint _v00000108_0 = Sub(_v00000100_0, _v00000104_0);
        ctx.N = (int)_v00000108_0 < 0;
        ctx.V = (((int)_v00000100_0 ^ (int)_v00000104_0) & ((int)_v00000100_0 ^ (int)_v00000108_0)) < 0;
        // N differing from V after subtracting zero means the signed halfword is negative; in that
        // case nothing is recorded for this direction.
        if (ctx.N != ctx.V) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 2, 0, 2);
// The halfword value stays in R1 and serves as a second row index. The byte read is at R2 + R1*80
// + 0x4018, and a zero byte leaves R5 at its current value.
ctx.R1 = ctx.R0;
ctx.R0 = Shl(ctx.R1, 2);
ctx.R0 = Add(ctx.R0, ctx.R1);
ctx.R0 = Shl(ctx.R0, 4);
ctx.R7 = (0x00004018);
ctx.R0 = Add(ctx.R0, ctx.R7);
ctx.R0 = Add(ctx.R2, ctx.R0);
ctx.R0 = Read8(ctx.R0, 0xD00BD00B);
            uint _v0000010c_0 = ctx.R0;
            ctx.Z = _v0000010c_0 == 0;
            if (ctx.Z) {
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 6, 3, 3, 0);
// Sets result 1 and stores the outputs. The halfword value goes through the pointer kept in R8 and
// the direction byte through the pointer kept in R9. The direction byte and the first row index
// also go to offsets 0x4A28 and 0x4A1C from the word loaded again through R6.
ctx.R5 = (0x00000001);
ctx.R0 = ctx.R8;
Write32(ctx.R0, ctx.R1);
ctx.R1 = ctx.R9;
Write32(ctx.R1, ctx.R3);
ctx.R1 = Word(ctx.R6, (0x18881888));
ctx.R2 = (0x00004a28);
ctx.R0 = Add(ctx.R1, ctx.R2);
Write32(ctx.R0, ctx.R3);
ctx.R7 = (0x00004a1c);
ctx.R1 = Add(ctx.R1, ctx.R7);
Write32(ctx.R1, ctx.R4);
            }
        }
    }
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
// R4 holds 0x020255F0 for both bit tests, and the halfword at offset 2 is read again for the
// second test.
ctx.R4 = (0x020255F0);
ctx.R1 = Halfword(Add(ctx.R4, 2), (0x40084008));
ctx.R0 = (0x00000001);
// When bit 0 is set, the accept sound plays and R5 becomes 2, replacing any 1 from the direction
// step.
ctx.R0 = And(ctx.R0, ctx.R1);
    uint _v00000134_0 = ctx.R0;
    uint _v00000138_0 = 0u;
    uint _v0000013c_0 = Sub(_v00000134_0, _v00000138_0);
    ctx.N = (int)_v0000013c_0 < 0;
    ctx.Z = _v0000013c_0 == 0;
    ctx.C = _v00000134_0 >= _v00000138_0;
    ctx.V = (((int)_v00000134_0 ^ (int)_v00000138_0) & ((int)_v00000134_0 ^ (int)_v0000013c_0)) < 0;
    if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB2D);
    PlayAcceptSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB2C)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R5 = (0x00000002);
    }
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = Halfword(Add(ctx.R4, 2), (0x40084008));
ctx.R0 = (0x00000002);
// When bit 1 is set, the cancel sound plays and R5 becomes 3. This test runs after the bit 0 test,
// so both bits set leaves 3.
ctx.R0 = And(ctx.R0, ctx.R1);
    uint _v00000148_0 = ctx.R0;
    uint _v0000014c_0 = 0u;
    uint _v00000150_0 = Sub(_v00000148_0, _v0000014c_0);
    ctx.N = (int)_v00000150_0 < 0;
    ctx.Z = _v00000150_0 == 0;
    ctx.C = _v00000148_0 >= _v0000014c_0;
    ctx.V = (((int)_v00000148_0 ^ (int)_v0000014c_0) & ((int)_v00000148_0 ^ (int)_v00000150_0)) < 0;
    if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    } else {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB3D);
    PlayCancelSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB3C)) return;
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
ctx.R5 = (0x00000003);
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
    uint _v00000158_0 = ctx.R5;
    uint _v0000015c_0 = 0u;
    uint _v00000160_0 = Sub(_v00000158_0, _v0000015c_0);
    ctx.N = (int)_v00000160_0 < 0;
    ctx.Z = _v00000160_0 == 0;
    ctx.C = _v00000158_0 >= _v0000015c_0;
    ctx.V = (((int)_v00000158_0 ^ (int)_v0000015c_0) & ((int)_v00000158_0 ^ (int)_v00000160_0)) < 0;
    // Any nonzero R5 ends the loop; zero starts another pass.
    if (!ctx.Z) {
break;
    }
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    // Adding zero copies R5 into R0 as the return value and sets N and Z from it; C and V both
    // come out false.
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
    uint _v00000130_0 = ctx.R5;
    uint _v00000164_0 = 0u;
    uint _v00000168_0 = Add(_v00000130_0, _v00000164_0);
    ctx.N = (int)_v00000168_0 < 0;
    ctx.Z = _v00000168_0 == 0;
    ctx.C = _v00000168_0 < _v00000130_0;
    ctx.V = (((int)_v00000130_0 ^ (int)_v00000168_0) & ((int)_v00000164_0 ^ (int)_v00000168_0)) < 0;
    ctx.R0 = _v00000168_0;
// Pops the two words saved from R8 and R9 into R3 and R4 and restores R8 and R9 from them, then
// pops R4–R7.
uint _addr_03005174 = ctx.R13;
uint _addr_03005168 = _addr_03005174 ;
    ctx.R3 = Read32(_addr_03005168, (0x46A146A1));
    ctx.R4 = Read32(_addr_03005168 + 4, (0x46A146A1));
Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_03005168, 2);
    ctx.R13 = _addr_03005174 + 8;
ctx.R8 = ctx.R3;
ctx.R9 = ctx.R4;
uint _addr_0300516c_1 = ctx.R13;
uint _addr_03005150_2 = _addr_0300516c_1 ;
    ctx.R4 = Read32(_addr_03005150_2, (0x47084708));
    ctx.R5 = Read32(_addr_03005150_2 + 4, (0x47084708));
    ctx.R6 = Read32(_addr_03005150_2 + 8, (0x47084708));
    ctx.R7 = Read32(_addr_03005150_2 + 12, (0x47084708));
Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_03005150_2, 4);
    ctx.R13 = _addr_0300516c_1 + 16;
// The last saved word, R14 from entry, is popped into R1 as the jump target. R13 ends 28 bytes
// higher than after the prologue, which is its entry value.
uint _addr_03005150_3 = ctx.R13;
uint _addr_03005150_4 = _addr_03005150_3 ;
    ctx.R1 = Read32(_addr_03005150_4, (0xB0E4B0E4));
    ctx.R13 = _addr_03005150_3 + 4;
    uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
    // A target equal to the entry return address is a normal return. A target from 0x0800FAAA up
    // to but excluding 0x0800FB6C throws JumpError; unsigned wraparound makes lower targets fail
    // that range test. Any other target goes to IndirectJump.
    if ((target & ~1u) != savedLR) {
        if ((target & ~1u) - 0x0800FAAA < (0x0800FB6C - 0x0800FAAA)) {
            throw Recomp.JumpError("ChooseLocation_Async", 0x0800FB4E, target);
        }
        Recomp.IndirectJump(ctx, target);
    }
    return;
}

/// <summary>
/// Runs a cursor menu until accept or cancel and returns 1 in R0 on accept or 0 on cancel. Accept
/// comes from bit 0 of the halfword at 0x020255F0 + 2 or a nonzero byte at base + 0x4E25. Cancel
/// comes from bit 1 of that halfword or a nonzero byte at base + 0x4E26, where base is the word
/// loaded through 0x0203B0E4 at the start of each pass.
/// </summary>
public static void ChooseAreaInLocation_Async(RecompContext ctx) {
    uint savedLR = ctx.R14 & ~1u;
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 2, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
// Pushes R4–R7 and R14, then R8 by way of R7, six words (24 bytes) in all; the epilogue pops them
// in reverse.
uint _addr_03005104 = ctx.R13;
uint _addr_030050e8 = _addr_03005104 -20;
Write32(_addr_030050e8, ctx.R4);
Write32(_addr_030050e8 + 4, ctx.R5);
Write32(_addr_030050e8 + 8, ctx.R6);
Write32(_addr_030050e8 + 12, ctx.R7);
Write32(_addr_030050e8 + 16, ctx.R14);
Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_030050e8, 5);
ctx.R13 = _addr_03005104 -20;
ctx.R7 = ctx.R8;
uint _addr_03005100 = ctx.R13;
Write32(_addr_03005100 -4, ctx.R7);
ctx.R13 = _addr_03005100 -4;
    // R0 and R8 start at zero; R8 holds the result and stays 0 unless the accept branch sets it to
    // 1.
    uint _v0000018c_0 = 0u;
    ctx.N = (int)_v0000018c_0 < 0;
    ctx.Z = _v0000018c_0 == 0;
    ctx.R0 = _v0000018c_0;
ctx.R8 = ctx.R0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB7B);
    FriendAreasMap_PrintAvailableSubAreas(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB7A)) return;
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 0, 1, 1);
// R7 and R6 hold the two base addresses for the whole loop, while R5 and R4 are recomputed at the
// top of every pass.
ctx.R7 = (0x0203B0E4);
ctx.R6 = (0x020255F0);
    bool accepted = false;
    while (true) {
        // Each pass re-reads the base into R5, so a change made by a called routine takes effect
        // on the next pass. R4 = base + 0x4DFC is the address passed in R0 to AddMenuCursorSprite
        // and to both cursor move routines.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);
ctx.R5 = Word(ctx.R7, (0x186C186C));
ctx.R1 = (0x00004dfc);
ctx.R4 = Add(ctx.R5, ctx.R1);
        uint _v000001ae_0 = ctx.R4;
        uint _v000001b2_0 = 0u;
        uint _v000001b6_0 = Add(_v000001ae_0, _v000001b2_0);
        ctx.N = (int)_v000001b6_0 < 0;
        ctx.Z = _v000001b6_0 == 0;
        ctx.C = _v000001b6_0 < _v000001ae_0;
        ctx.V = (((int)_v000001ae_0 ^ (int)_v000001b6_0) & ((int)_v000001b2_0 ^ (int)_v000001b6_0)) < 0;
        ctx.R0 = _v000001b6_0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB8B);
    AddMenuCursorSprite(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB8A)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB8F);
    FriendAreasMap_RunFrameActions(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB8E)) return;
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
// Bit 0x80 of the halfword at 0x020255F0 + 4 moves the cursor down and plays the up-down sound,
// and bit 0x40 below moves it up. Both can act in the same pass, with down first.
ctx.R1 = Halfword(Add(ctx.R6, 4), (0x40084008));
ctx.R0 = (0x00000080);
ctx.R0 = And(ctx.R0, ctx.R1);
        uint _v000001d0_0 = ctx.R0;
        ctx.Z = _v000001d0_0 == 0;
        if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint _v000001d8_0 = ctx.R4;
        uint _v000001dc_0 = 0u;
        uint _v000001e0_0 = Add(_v000001d8_0, _v000001dc_0);
        ctx.N = (int)_v000001e0_0 < 0;
        ctx.Z = _v000001e0_0 == 0;
        ctx.C = _v000001e0_0 < _v000001d8_0;
        ctx.V = (((int)_v000001d8_0 ^ (int)_v000001e0_0) & ((int)_v000001dc_0 ^ (int)_v000001e0_0)) < 0;
        ctx.R0 = _v000001e0_0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FB9F);
    MoveMenuCursorDown(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FB9E)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FBA3);
    PlayCursorUpDownSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FBA2)) return;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
ctx.R1 = Halfword(Add(ctx.R6, 4), (0x40084008));
ctx.R0 = (0x00000040);
ctx.R0 = And(ctx.R0, ctx.R1);
        uint _v00000206_0 = ctx.R0;
        ctx.Z = _v00000206_0 == 0;
        if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        } else {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
        uint _v0000020b_0 = ctx.R4;
        uint _v0000020f_0 = 0u;
        uint _v00000213_0 = Add(_v0000020b_0, _v0000020f_0);
        ctx.N = (int)_v00000213_0 < 0;
        ctx.Z = _v00000213_0 == 0;
        ctx.C = _v00000213_0 < _v0000020b_0;
        ctx.V = (((int)_v0000020b_0 ^ (int)_v00000213_0) & ((int)_v0000020f_0 ^ (int)_v00000213_0)) < 0;
        ctx.R0 = _v00000213_0;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FBB3);
    MoveMenuCursorUp(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FBB2)) return;
    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FBB7);
    PlayCursorUpDownSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FBB6)) return;
        }
        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
// Accept is tested before either cancel condition, so when both hold in the same pass the accept
// branch wins.
ctx.R1 = Halfword(Add(ctx.R6, 2), (0x40084008));
ctx.R0 = (0x00000001);
ctx.R0 = And(ctx.R0, ctx.R1);
        uint _v0000022c_0 = ctx.R0;
        uint _v00000230_0 = 0u;
        uint _v00000234_0 = Sub(_v0000022c_0, _v00000230_0);
        ctx.N = (int)_v00000234_0 < 0;
        ctx.Z = _v00000234_0 == 0;
        ctx.C = _v0000022c_0 >= _v00000230_0;
        ctx.V = (((int)_v0000022c_0 ^ (int)_v00000230_0) & ((int)_v0000022c_0 ^ (int)_v00000234_0)) < 0;
        if (!ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Setting accepted also tells the code after the loop to skip the cancel sound.
            accepted = true;
        } else {
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        ctx.R2 = (0x00004E25);
ctx.R0 = Add(ctx.R5, ctx.R2);
ctx.R0 = Read8(ctx.R0, 0xD01AD01A);
            uint _v00000238_0 = ctx.R0;
            uint _v0000023c_0 = 0u;
            uint _v00000240_0 = Sub(_v00000238_0, _v0000023c_0);
            ctx.N = (int)_v00000240_0 < 0;
            ctx.Z = _v00000240_0 == 0;
            ctx.C = _v00000238_0 >= _v0000023c_0;
            ctx.V = (((int)_v00000238_0 ^ (int)_v0000023c_0) & ((int)_v00000238_0 ^ (int)_v00000240_0)) < 0;
            if (ctx.Z) {
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                accepted = true;
            }
        }
        if (accepted) {
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FBCF);
    PlayAcceptSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FBCE)) return;
        // After the accept sound, the signed halfword at R4 + 0x18 indexes bytes at base + 0x4DEC,
        // with base loaded again through R7. The byte found is copied to base + 0x4DF4; a halfword
        // of 2 copies the byte at base + 0x4DEE.
        Scheduler.Cycles += 5 + CPUTiming.ROMFetch(5, 3, 4, 2, 3);
ctx.R1 = Word(ctx.R7, (0x5EE25EE2));
ctx.R3 = (0x00000018);
ctx.R2 = Loads.SignedHalfword(Add(ctx.R4, ctx.R3), (0x18C818C8));
ctx.R3 = (0x00004dec);
ctx.R0 = Add(ctx.R1, ctx.R3);
ctx.R0 = Add(ctx.R0, ctx.R2);
ctx.R0 = Read8(ctx.R0, 0x18891889);
ctx.R2 = (0x00004df4);
            uint _v00000268_0 = ctx.R1;
            uint _v0000026c_0 = ctx.R2;
            uint _v00000270_0 = Add(_v00000268_0, _v0000026c_0);
            ctx.C = _v00000270_0 < _v00000268_0;
            ctx.V = (((int)_v00000268_0 ^ (int)_v00000270_0) & ((int)_v0000026c_0 ^ (int)_v00000270_0)) < 0;
            ctx.R1 = _v00000270_0;
Write8(ctx.R1, (byte)ctx.R0);
            uint _v00000274_0 = 1u;
            ctx.N = (int)_v00000274_0 < 0;
            ctx.Z = _v00000274_0 == 0;
            ctx.R3 = _v00000274_0;
            ctx.R8 = ctx.R3;
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            break;
        }
        // R1 still holds the halfword from offset 2 here, because the non-accept path does not
        // overwrite it, so this tests its bit 1 as cancel.
        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
ctx.R0 = (0x00000002);
ctx.R0 = And(ctx.R0, ctx.R1);
        uint _v00000244_0 = ctx.R0;
        uint _v00000248_0 = 0u;
        uint _v0000024c_0 = Sub(_v00000244_0, _v00000248_0);
        ctx.N = (int)_v0000024c_0 < 0;
        ctx.Z = _v0000024c_0 == 0;
        ctx.C = _v00000244_0 >= _v00000248_0;
        ctx.V = (((int)_v00000244_0 ^ (int)_v00000248_0) & ((int)_v00000244_0 ^ (int)_v0000024c_0)) < 0;
        if (!ctx.Z) {
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
break;
        }
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
// A nonzero byte at base + 0x4E26 also cancels; when neither cancel condition holds, the loop runs
// another pass.
ctx.R1 = (0x00004E26);
ctx.R0 = Add(ctx.R5, ctx.R1);
ctx.R0 = Read8(ctx.R0, 0xD0B5D0B5);
        uint _v00000250_0 = ctx.R0;
        uint _v00000254_0 = 0u;
        uint _v00000258_0 = Sub(_v00000250_0, _v00000254_0);
        ctx.N = (int)_v00000258_0 < 0;
        ctx.Z = _v00000258_0 == 0;
        ctx.C = _v00000250_0 >= _v00000254_0;
        ctx.V = (((int)_v00000250_0 ^ (int)_v00000254_0) & ((int)_v00000250_0 ^ (int)_v00000258_0)) < 0;
        if (!ctx.Z) {
break;
        }
	Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
}
    // Both cancel exits leave accepted false and play the cancel sound, with R8 still 0.
    if (!accepted) {
        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = (0x0800FC17);
    PlayCancelSoundEffect(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0800FC16)) return;
    }
        Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
// The result moves from R8 into R0 before R8 itself is restored from its pushed copy.
ctx.R0 = ctx.R8;
uint _addr_03005120 = ctx.R13;
uint _addr_03005114 = _addr_03005120 ;
        ctx.R3 = Read32(_addr_03005114, (0xBCF0BCF0));
        ctx.R13 = _addr_03005120 + 4;
ctx.R8 = ctx.R3;
uint _addr_03005110 = ctx.R13;
uint _addr_030050e8_1 = _addr_03005110 ;
        ctx.R4 = Read32(_addr_030050e8_1, (0x47084708));
        ctx.R5 = Read32(_addr_030050e8_1 + 4, (0x47084708));
        ctx.R6 = Read32(_addr_030050e8_1 + 8, (0x47084708));
        ctx.R7 = Read32(_addr_030050e8_1 + 12, (0x47084708));
    Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr_030050e8_1, 4);
        ctx.R13 = _addr_03005110 + 16;
// Pops R14 from entry as the target, which brings R13 back to its entry value after releasing 24
// bytes.
uint _addr_030050e8_2 = ctx.R13;
uint _addr_030050e8_3 = _addr_030050e8_2 ;
        ctx.R1 = Read32(_addr_030050e8_3, (0x00000000));
        ctx.R13 = _addr_030050e8_2 + 4;
        uint target = ctx.R1;
    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
        // Same return test as the first routine, with the throwing range from 0x0800FB6E up to but
        // excluding 0x0800FC28.
        if ((target & ~1u) != savedLR) {
            if ((target & ~1u) - 0x0800FB6E < (0x0800FC28 - 0x0800FB6E)) {
                throw Recomp.JumpError("ChooseAreaInLocation_Async", 0x0800FC20, target);
            }
            Recomp.IndirectJump(ctx, target);
        }
        return;}
}
}
