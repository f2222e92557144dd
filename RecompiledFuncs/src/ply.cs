/*
 * Runs a group of handlers over a shared register context. Each handler charges its steps to
 * Scheduler.Cycles and services pending events once on entry if the count has reached NextEvent.
 * It then reads and writes guest memory through the structures that R0 and R1 point to. Most
 * handlers get an operand from ld_r3_tp_adr_i and store it at a fixed offset from R1, often also
 * OR-ing bits into the byte at R1+0. ply_patt and ply_pend push and pop the word at R1+64 on a
 * stack of words at R1+68, indexed by the byte at R1+2, and ply_rept counts in the byte at R1+3.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs{
    public static partial class Original{
        /// <summary>
        /// Pushes the word at R1+64, plus 4, onto the word stack at R1+68 and bumps the depth byte
        /// at R1+2, then continues in ply_goto. If the depth is already 3 or more, it runs ply_fine
        /// instead and the stack is left untouched.
        /// </summary>
        public static void ply_patt(RecompContext ctx) {
            // Each handler charges its entry cost before the event check, so events already due,
            // including this handler's own fetch cost, are handled before any guest memory is
            // touched.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
/*@ply_patt*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
// Reads the depth byte. The subtraction below only sets flags, the way a compare does, and leaves
// R2 holding the depth.
ctx.R2 = Memory.Read8(ctx.R1 + 2, 3523793416);
{
    var lhs = ctx.R2;
    var rhs = 3u;
    var result = lhs - rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    // C is the unsigned "lhs >= rhs" result, so it is set for depths 3 through 255 and selects the
    // pend path.
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
}
if (ctx.C) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto pend;
}
Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 3, 1, 1);
/*lsl r2*/
ctx.R2 = ctx.R2 << 2;
// The depth times 4 gives the slot offset. For example, depth 1 gives R3 = R1+4, so the word is
// stored at R1+72.
ctx.R3 = ctx.R1 + ctx.R2;
ctx.R2 = Loads.Word(ctx.R1 + 64, 1683645530);
/*add r2*/
ctx.R2 = ctx.R2 + 4u;
// The value pushed is the pointer plus 4, so a later ply_pend restores a position 4 bytes past the
// one held here.
Memory.Write32(ctx.R3 + 68, ctx.R2);
ctx.R2 = Memory.Read8(ctx.R1 + 2, 1888120970);
/*add r2*/
{
    var lhs = ctx.R2;
    var rhs = 1u;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R2 = result;
}
// Only the low byte of the incremented depth is stored, which matches the 8-bit field read at
// R1+2.
Memory.Write8(ctx.R1 + 2, (byte)(ctx.R2));
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// Tail call: control leaves through ply_goto, and no return sequence runs in this method
// afterwards.
Funcs.ply_goto(ctx);
return;
pend:
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// The full depth path charges two fetch costs and hands control to ply_fine.
Funcs.ply_fine(ctx);
        }
        /// <summary>
        /// Pops the word stack that ply_patt fills. If the depth byte at R1+2 is nonzero, it is
        /// decremented and the word in the slot at that new depth is copied back to R1+64. At depth
        /// 0 nothing is written and the handler just returns.
        /// </summary>
        public static void ply_pend(RecompContext ctx) {
            // The link register is captured before any step can change it. The emulated return
            // below compares its target against this value, with the mode bit cleared.
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
/*@ply_pend*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
ctx.R2 = Memory.Read8(ctx.R1 + 2, 3490041861);
{
    var lhs = ctx.R2;
    var rhs = 0u;
    var result = lhs - rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
}
// Z comes from depth minus 0, so it is set only when the depth byte is zero.
if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto pend2;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
/*sub r2*/
ctx.R2 = ctx.R2 - 1u;
// The decremented depth is stored before it is scaled. For example, depth 2 becomes 1, and the
// slot read is R1+4+68 = R1+72, the slot ply_patt wrote at depth 1.
Memory.Write8(ctx.R1 + 2, (byte)(ctx.R2));
/*lsl r2*/
ctx.R2 = ctx.R2 << 2;
/*add r3, r1, r2*/
{
    var lhs = ctx.R1;
    var rhs = ctx.R2;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R3 = result;
}
/*ldr r2, [r3, 68]*/
ctx.R2 = Loads.Word(ctx.R3 + 68, 1198540656);
// Restores the popped word as the current pointer at R1+64.
Memory.Write32(ctx.R1 + 64, ctx.R2);
pend2:
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
/*bx lr*/
{
    var to = ctx.R14;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    // A target equal to the captured return address means an ordinary return, so the C# method
    // simply ends. Any other target is handed to Recomp.IndirectJump, except that a target inside
    // this handler's own checked address range raises a JumpError.
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae782 < 0x12) throw Recomp.JumpError("ply_pend", 0x80ae792, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Handles a counted repeat. It saves the link register on the guest stack and reads the
        /// byte at the current pointer (word at R1+64). A zero byte advances the pointer by 1 and
        /// continues in ply_goto_1. Otherwise it bumps the counter byte at R1+3 and compares it
        /// with the value ld_r3_tp_adr_i leaves in R3. Below that value it continues in ply_goto_1;
        /// once reached, the counter resets to 0, the pointer skips 5 bytes, and the saved link is
        /// popped and jumped to.
        /// </summary>
        public static void ply_rept(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
/*@ply_rept*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*push lr*/
{
    // Full-descending push: the link word goes to SP-4, and SP is lowered to that address.
    var addr = ctx.R13;
    Memory.Write32(addr - 4, ctx.R14);
    ctx.R13 = addr - 4;
}
/*@CTXBYTE_12*/
ctx.R2 = Loads.Word(ctx.R1 + 64, 721431296);
// R2 keeps the pointer while R3 takes the byte it points at. The zero test below decides between
// the plain path and the counting path.
ctx.R3 = Memory.Read8(ctx.R2, 3506622722);
/*cmp r3, 0*/
ctx.Z = ctx.R3 == 0u;
/*bne*/
if (!ctx.Z) {
    // A nonzero byte takes the counting path at fatal.
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto fatal;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
/*add r2*/
{
    var lhs = ctx.R2;
    var rhs = 1u;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R2 = result;
}
// On the zero path the pointer is stored advanced by one byte before control moves on.
Memory.Write32(ctx.R1 + 64, ctx.R2);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
// This exit leaves the word pushed at entry on the guest stack. Nothing in this method pops it on
// this path.
Funcs.ply_goto_1(ctx);
return;
fatal:
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
/*ldrb r3, [r1, 3]*/
ctx.R3 = Memory.Read8(ctx.R1 + 3, 1892380875);
{
    var lhs = ctx.R3;
    var rhs = 1u;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R3 = result;
}
// Only the low byte of the incremented counter is stored, so a count of 255 wraps to 0 in memory,
// while R12 keeps the unwrapped 256.
Memory.Write8(ctx.R1 + 3, (byte)(ctx.R3));
/*mov r12, r3*/
ctx.R12 = ctx.R3;
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae7b1;
// The link register is set to the return point with its low bit set, and the resume check below
// uses the same address with that bit cleared.
Funcs.ld_r3_tp_adr_i(ctx);
// If the runtime is unwinding and cannot resume at this call's return point, the method returns at
// once so the unwind continues outward.
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae7b0)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
/*cmp r12, r3*/
{
    var lhs = ctx.R12;
    var rhs = ctx.R3;
    var result = lhs - rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
}
// The branch is taken when the counter is at or above R3, unsigned. For example, with R3 = 3,
// counts 1 and 2 loop through ply_goto_1, and count 3 ends the repeat.
if (ctx.C) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto fatal2;
}
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
Funcs.ply_goto_1(ctx);
return;
fatal2:
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
/*mov r3, 0*/
ctx.R3 = (uint)0;
// Resets the counter so the next repeat command starts counting from zero.
Memory.Write8(ctx.R1 + 3, (byte)(ctx.R3));
/*add r2, 5*/
{
    // R2 here is whatever it holds after ld_r3_tp_adr_i returns. It is advanced by 5 and stored as
    // the new pointer at R1+64.
    var lhs = ctx.R2;
    var rhs = 5u;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R2 = result;
}
Memory.Write32(ctx.R1 + 64, ctx.R2);
/*pop r0*/
ctx.R0 = Memory.Read32(ctx.R13, 0);
ctx.R13 = ctx.R13 + 4;
/*bx r0*/
{
    // Returns through the link value popped from the guest stack, checked against the entry return
    // address as in the other handlers.
    var to = ctx.R0;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae796 < 0x2c) throw Recomp.JumpError("ply_rept", 0x80ae7c0, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Saves the link register in R12, fetches an operand through ld_r3_tp_adr_i, and stores
        /// its low byte at R1+29, then returns through R12.
        /// </summary>
        public static void ply_prio(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_prio*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX12*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae7cb;
// R12 holds the caller's link across this call, because R14 is overwritten with the return point
// before it.
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae7ca)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write8(ctx.R1 + 29, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae7c6 < 8) throw Recomp.JumpError("ply_prio", 0x80ae7cc, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Doubles the fetched operand and stores it as a halfword at R0+28. It then multiplies the
        /// operand by the halfword at R0+30, shifts right by 8, and stores the result at R0+32.
        /// This handler addresses R0, not R1. For example, an operand of 75 gives 150, and with 256
        /// at R0+30 the result is 38400 &gt;&gt; 8 = 150.
        /// </summary>
        public static void ply_tempo(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_tempo*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX0*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae7d7;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae7d6)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 2, 0);
/*lsl r3*/
ctx.R3 = ctx.R3 << 1;
Memory.Write16(ctx.R0 + 28, (ushort)(ctx.R3));
ctx.R2 = Loads.Halfword(ctx.R0 + 30, 169544219);
// The multiply cost depends on the value of R3, the multiplier, so it is charged before R3 is
// replaced by the product.
Scheduler.Cycles += CPUTiming.Multiply(ctx.R3);
{
    var product = ctx.R2 * ctx.R3;
    ctx.R3 = product;
}
/*lsr r3*/
{
    var b = 8;
    // C gets the last bit shifted out, bit 7 of the product, as a right shift by 8 sets it.
    ctx.C = (ctx.R3 >> (b - 1) & 1) != 0u;
    ctx.R3 = ctx.R3 >> b;
    ctx.N = (int)ctx.R3 < 0;
    ctx.Z = ctx.R3 == 0u;
}
Memory.Write16(ctx.R0 + 32, (ushort)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae7d2 < 0x12) throw Recomp.JumpError("ply_tempo", 0x80ae7e2, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Stores the fetched operand's low byte at R1+10 and ORs 12 into the byte at R1+0, leaving
        /// the other bits there unchanged.
        /// </summary>
        public static void ply_keysh(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_keysh*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX10*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae7eb;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae7ea)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
Memory.Write8(ctx.R1 + 10, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
/*mov r2, 12*/
ctx.R2 = (uint)12;
/*orr r3, r2*/
{
    var result = ctx.R3 | ctx.R2;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.R3 = result;
}
// The OR result is stored back as a byte. Bits 2 and 3 are set, and any bits already set stay set.
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae7e6 < 0x10) throw Recomp.JumpError("ply_keysh", 0x80ae7f4, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Reads an index byte at the current pointer and advances the pointer by one. It
        /// multiplies the index by 12 to select an entry in the table whose address is the word at
        /// R0+48. It then copies that entry's three words to R1+36, R1+40 and R1+44. Each word is
        /// loaded into R3 and checked by chk_adr_r2 before it is stored.
        /// </summary>
        public static void ply_voice(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(3, 1, 5, 1, 3);
/*@ply_voice*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@CTXBYTE_12*/
ctx.R2 = Loads.Word(ctx.R1 + 64, 838939137);
ctx.R3 = Memory.Read8(ctx.R2, 1678402570);
// The pointer is advanced and written back before the table lookup, so this handler moves the
// pointer forward by exactly one byte.
ctx.R2 = ctx.R2 + 1;
Memory.Write32(ctx.R1 + 64, ctx.R2);
/*lsl r2, r3, 1*/
ctx.R2 = ctx.R3 << 1;
/*add r2*/
ctx.R2 = ctx.R2 + ctx.R3;
/*lsl r2*/
ctx.R2 = ctx.R2 << 2;
// The shifts above give R2 = index × 12. For example, index 5 gives (5<<1)+5 = 15, then 15<<2 =
// 60.
ctx.R3 = Loads.Word(ctx.R0 + 48, 1746102291);
/*add r2*/
{
    var lhs = ctx.R2;
    var rhs = ctx.R3;
    var result = lhs + rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = result < lhs;
    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
    ctx.R2 = result;
}
ctx.R3 = Loads.Word(ctx.R2, 4287037318);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae813;
// The word stored at R1+36 is R3 as chk_adr_r2 leaves it, not necessarily the word just loaded.
Funcs.chk_adr_r2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae812)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
Memory.Write32(ctx.R1 + 36, ctx.R3);
// R2 is used as the entry base again for the second and third words, so these offsets depend on
// chk_adr_r2 leaving R2 unchanged.
ctx.R3 = Loads.Word(ctx.R2 + 4, 4286775170);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae81b;
Funcs.chk_adr_r2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae81a)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 1, 0);
Memory.Write32(ctx.R1 + 40, ctx.R3);
ctx.R3 = Loads.Word(ctx.R2 + 8, 4286513022);
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae823;
Funcs.chk_adr_r2(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae822)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write32(ctx.R1 + 44, ctx.R3);
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae7fa < 0x2c) throw Recomp.JumpError("ply_voice", 0x80ae824, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Stores the fetched operand's low byte at R1+18 and ORs 3 into the byte at R1+0.
        /// </summary>
        public static void ply_vol(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_vol*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX18*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae82f;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae82e)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
Memory.Write8(ctx.R1 + 18, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
/*mov r2, 3*/
ctx.R2 = (uint)3;
/*orr r3, r2*/
{
    var result = ctx.R3 | ctx.R2;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.R3 = result;
}
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae82a < 0x10) throw Recomp.JumpError("ply_vol", 0x80ae838, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Subtracts 64 from the fetched operand, stores the low byte at R1+20, and ORs 3 into the
        /// byte at R1+0. For example, an operand of 64 stores 0, and an operand of 0 gives
        /// 0xFFFFFFC0, so 0xC0 is stored.
        /// </summary>
        public static void ply_pan(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_pan*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX20*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae843;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae842)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
/*sub r3, 64*/
{
    var lhs = ctx.R3;
    var rhs = 64u;
    var result = lhs - rhs;
    // This subtraction updates only C and V. N and Z are set later by the OR.
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    ctx.R3 = result;
}
Memory.Write8(ctx.R1 + 20, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
ctx.R2 = 3;
ctx.R3 = ctx.R3 | ctx.R2;
ctx.N = (int)ctx.R3 < 0;
ctx.Z = ctx.R3 == 0u;
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae83e < 0x12) throw Recomp.JumpError("ply_pan", 0x80ae84e, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Works like ply_pan: it stores the operand minus 64 as a byte at R1+14, then ORs 12 into
        /// the byte at R1+0.
        /// </summary>
        public static void ply_bend(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_bend*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX14*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae857;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae856)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
/*sub r3, 64*/
{
    var lhs = ctx.R3;
    var rhs = 64u;
    var result = lhs - rhs;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
    ctx.R3 = result;
}
Memory.Write8(ctx.R1 + 14, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
ctx.R2 = 12;
ctx.R3 = ctx.R3 | ctx.R2;
ctx.N = (int)ctx.R3 < 0;
ctx.Z = ctx.R3 == 0u;
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae852 < 0x12) throw Recomp.JumpError("ply_bend", 0x80ae862, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Stores the fetched operand's low byte at R1+15 unchanged, with no offset of 64, then ORs
        /// 12 into the byte at R1+0.
        /// </summary>
        public static void ply_bendr(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_bendr*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX15*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae86b;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae86a)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 2, 1, 0);
Memory.Write8(ctx.R1 + 15, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
/*mov r2, 12*/
ctx.R2 = (uint)12;
/*orr r3, r2*/
{
    var result = ctx.R3 | ctx.R2;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.R3 = result;
}
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae866 < 0x10) throw Recomp.JumpError("ply_bendr", 0x80ae874, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Stores the fetched operand's low byte at R1+27. No bits are set at R1+0.
        /// </summary>
        public static void ply_lfodl(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_lfodl*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX27*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae87f;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae87e)) return;
Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
Memory.Write8(ctx.R1 + 27, (byte)(ctx.R3));
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        if ((to & ~1u) - 0x80ae87a < 8) throw Recomp.JumpError("ply_lfodl", 0x80ae880, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
        /// <summary>
        /// Compares the fetched operand with the byte at R1+24. If they are equal, nothing is
        /// written. Otherwise it stores the new byte and ORs 15 (3 | 12) into the byte at R1+0. R0
        /// is overwritten with the old byte in either case.
        /// </summary>
        public static void ply_modt(RecompContext ctx) {
            var __return_address = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
/*@ply_modt*/
if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
}
/*mov r12, lr*/
ctx.R12 = ctx.R14;
/*@RWSTORE_12_NIDX24*/
Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
/*mov lr, pc*/
ctx.R14 = (uint)0x80ae88b;
Funcs.ld_r3_tp_adr_i(ctx);
if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80ae88a)) return;
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
/*ldrb r0, [r1, 24]*/
ctx.R0 = Memory.Read8(ctx.R1 + 24, 3489976324);
{
    var lhs = ctx.R0;
    var rhs = ctx.R3;
    var result = lhs - rhs;
    ctx.N = (int)result < 0;
    ctx.Z = result == 0u;
    ctx.C = lhs >= rhs;
    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
}
// Z is set only when the old byte equals the new operand, so repeating the same value leaves R1+0
// untouched.
if (ctx.Z) {
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    goto nomod;
}
Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 1, 0);
Memory.Write8(ctx.R1 + 24, (byte)(ctx.R3));
ctx.R3 = Memory.Read8(ctx.R1, 1125335827);
ctx.R2 = 15;
ctx.R3 = ctx.R3 | ctx.R2;
ctx.N = (int)ctx.R3 < 0;
ctx.Z = ctx.R3 == 0u;
Memory.Write8(ctx.R1 + 0, (byte)(ctx.R3));
nomod:
Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
/*bx r12*/
{
    var to = ctx.R12;
    Scheduler.Cycles += CPUTiming.JumpCycles(to, (to & 1) != 0);
    if ((to & ~1u) != __return_address) {
        // Both the equal and the changed path reach this shared return, which uses the link value
        // saved in R12 on entry.
        if ((to & ~1u) - 0x80ae886 < 0x16) throw Recomp.JumpError("ply_modt", 0x80ae89a, to);
        Recomp.IndirectJump(ctx, to);
    }
}
        }
    }
}
