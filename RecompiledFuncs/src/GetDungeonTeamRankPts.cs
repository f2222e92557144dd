using LibRecomp;
using AGBModern;
using static AGBModern.Memory;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
/// <summary>0x803C200</summary>
 public static void GetDungeonTeamRankPts(RecompContext ctx)
 {
    // The return checks at the end compare against this value, so it must be read before R14 is
    // overwritten by the call below.
    uint lr = ctx.R14 & ~1u; // LR with Thumb bit stripped, used to detect any return to this function
    // 0x803C200: push {lr}
    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
    // Pending scheduler events are serviced before the stack push, so the event handler sees the
    // stack pointer as it was on entry.
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    {
        uint sp = ctx.R13;
        // The word is stored before R13 moves, so the pushed LR sits at the new stack top, where
        // the pop below reads it.
        Write32(sp - 4u, ctx.R14);
        ctx.R13 = sp - 4u;
    }
    // 0x803C202: lsls r1, r1, #0x18
    ctx.R1 = ctx.R1 << 24;
    // 0x803C204: lsrs r1, r1, #0x18
    {
        // The left shift by 24 followed by this right shift keeps only the low byte of R1. For
        // example, 0x1234 becomes 0x34.
        uint _r = ctx.R1 >> 24;
        // C is the last bit shifted out, which is bit 23 of the shifted value.
        ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = (ctx.R1 & 0x800000u) != 0;
        ctx.R1 = _r;
    }
    // 0x803C206: bl sub_803C1B4
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // This is the return address 0x803C20A with the Thumb bit set. The callee compares its own
    // return target against it.
    ctx.R14 = 0x803C20Bu;
    Funcs.sub_803C1B4(ctx);
    // While unwinding, execution continues here only if resuming at 0x803C20A succeeds; otherwise
    // this method returns at once.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C20Au)) return;
    // 0x803C20A: ldr r1, =0x80E80A0
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 2, 1, 2);
    // This is the base of a table of 4-byte words, indexed by the value sub_803C1B4 returns in R0.
    // For example, index 3 reads 0x80E80AC.
    ctx.R1 = 0x80E80A0u;
    // 0x803C20C: lsls r0, r0, #2
    ctx.R0 = ctx.R0 << 2;
    // 0x803C20E: adds r0, r0, r1
    {
        uint _a = ctx.R0, _b = ctx.R1;
        uint _r = _a + _b;
        ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
        ctx.R0 = _r;
    }
    // 0x803C210: ldr r0, [r0]
    ctx.R0 = Loads.Word(ctx.R0, 1191724808u);
    // 0x803C212: pop {r1}
    {
        uint sp = ctx.R13; uint _after = sp + 4u;
        // The word is read at the old SP before SP is raised, mirroring the push.
        ctx.R1 = Read32(sp, 0u);
        ctx.R13 = _after;
    }
    // 0x803C214: bx r1
    {
        uint _lr = ctx.R1;
        Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0);
        // A return to the caller's address simply ends this method. Any other target is dispatched
        // by address instead.
        if ((_lr & ~1u) != lr)
        {
            // The unsigned subtraction wraps for addresses below 0x803C202, so only targets from
            // 0x803C202 to 0x803C21B count as jumps back into this body.
            if (((_lr & ~1u) - 0x803C202u) <= 25u) throw Recomp.JumpError("GetDungeonTeamRankPts", 0x803C214u, _lr);
            Recomp.IndirectJump(ctx, _lr);
            return;
        }
    }
 }

/// <summary>0x803C21C</summary>
 public static void sub_803C21C(RecompContext ctx)
 {
    // The return checks at the end compare against this value, so it must be read before R14 is
    // overwritten by any call.
    uint lr = ctx.R14 & ~1u; // LR with Thumb bit stripped, used to detect any return to this function
    // 0x803C21C: push {r4, r5, r6, r7, lr}
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 2, 4, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
    {
        uint sp = ctx.R13;
        // Registers are stored from the lowest address upward: R4 at the lowest, LR at the top.
        // The pops near the end rely on this order.
        uint _base = sp - 20u;
        Write32(_base, ctx.R4);
        Write32(_base + 4u, ctx.R5);
        Write32(_base + 8u, ctx.R6);
        Write32(_base + 12u, ctx.R7);
        Write32(_base + 16u, ctx.R14);
        // The five stores go to consecutive words, so the sequential-access saving for them is
        // taken off the cycle count.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(_base, 5);
        ctx.R13 = sp - 20u;
    }
    // 0x803C21E: mov r7, r8
    ctx.R7 = ctx.R8;
    // 0x803C220: push {r7}
    {
        uint sp = ctx.R13;
        // R8 is pushed below the others, through R7, so it must be popped first, into R3.
        Write32(sp - 4u, ctx.R7);
        ctx.R13 = sp - 4u;
    }
    // 0x803C222: movs r6, r0
    ctx.R6 = ctx.R0;
    // 0x803C224: movs r4, r1
    ctx.R4 = ctx.R1;
    // 0x803C226: adds r0, r6, #4
    {
        uint _a = ctx.R6, _b = 4u;
        uint _r = _a + _b;
        ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
        ctx.R0 = _r;
    }
    // 0x803C228: ldrb r1, [r6, #1]
    ctx.R1 = Read8(ctx.R6 + 1u, 4291952593u);
    // 0x803C22A: bl sub_803C1D0
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // The call receives R0 = R6 + 4 and R1 = the byte at R6 + 1.
    ctx.R14 = 0x803C22Fu;
    Funcs.sub_803C1D0(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C22Eu)) return;
    // 0x803C22E: lsls r0, r0, #0x18
    Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
    // Only the low byte of the result is kept in R2, where the threshold cases use it.
    ctx.R0 = ctx.R0 << 24;
    // 0x803C230: lsrs r2, r0, #0x18
    ctx.R2 = ctx.R0 >> 24;
    // 0x803C232: movs r0, #0
    ctx.R0 = 0u;
    // 0x803C234: str r0, [r4, #0x18]
    Write32(ctx.R4 + 24u, ctx.R0);
    // 0x803C236: movs r3, #0
    ctx.R3 = 0u;
    // 0x803C238: movs r1, #2
    ctx.R1 = 2u;
    {
        // 0x803C23A: adds r0, r4, #0
        ctx.R0 = ctx.R4;
        // 0x803C23C: adds r0, #0x1e
        ctx.R0 = ctx.R0 + 30u;
        // R1 counts 2, 1, 0, so zero is written to R4 + 0x1E, 0x1D and 0x1C. The loop ends when R1
        // becomes -1.
        while (true)
        {
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            // Events are checked on every pass so that looping never delays them.
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // 0x803C23E: strb r3, [r0]
            Write8(ctx.R0, (byte)ctx.R3);
            // 0x803C240: subs r0, #1
            ctx.R0 = ctx.R0 - 1u;
            // 0x803C242: subs r1, #1
            ctx.R1 = ctx.R1 - 1u;
            // 0x803C244: cmp r1, #0
            { uint _a = ctx.R1, _b = 0u, _r = _a - _b; ctx.N = (int)_r < 0; ctx.V = (int)((_a ^ _b) & (_a ^ _r)) < 0; }
            // 0x803C246: bge 0x803c23e
            if (ctx.N == ctx.V)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                continue;
            }
            break;
        }
    }
    // 0x803C248: adds r0, r4, #0
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 2, 1, 0);
    // These steps set the byte at R4 + 0x20 to 0 and the byte at R4 + 0x1F to 10. R3 keeps R4 +
    // 0x20 for case 0x803C34A.
    ctx.R0 = ctx.R4;
    // 0x803C24A: adds r0, #0x20
    ctx.R0 = ctx.R0 + 32u;
    // 0x803C24C: movs r1, #0
    ctx.R1 = 0u;
    // 0x803C24E: strb r1, [r0]
    Write8(ctx.R0, (byte)ctx.R1);
    // 0x803C250: movs r1, #0xa
    ctx.R1 = 10u;
    // 0x803C252: strb r1, [r4, #0x1f]
    Write8(ctx.R4 + 31u, (byte)ctx.R1);
    // 0x803C254: ldrb r1, [r6, #0x11]
    ctx.R1 = Read8(ctx.R6 + 17u, 688466185u);
    // 0x803C256: mov r3, r0
    ctx.R3 = ctx.R0;
    // This is the target for indexes above 9, and it stays in force unless a case changes it.
    uint resume = 0x803C354u;
    // 0x803C258: cmp r1, #9
    { uint _a = ctx.R1, _b = 9u, _r = _a - _b; ctx.Z = _r == 0; ctx.C = _a >= _b; }
    // 0x803C25A: bhi 0x803c354
    if (ctx.C && !ctx.Z)
    {
        // An unsigned "higher" comparison sends indexes 10 to 255 to the default path.
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    }
    else
    {
        // The jump table at 0x803C26C holds 10 words. For example, index 3 reads the entry at
        // 0x803C278.
        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
        // 0x803C25C: lsls r0, r1, #2
        ctx.R0 = ctx.R1 << 2;
        // 0x803C25E: ldr r1, =0x803C26C
        ctx.R1 = 0x803C26Cu;
        // 0x803C260: adds r0, r0, r1
        ctx.R0 = ctx.R0 + ctx.R1;
        // 0x803C262: ldr r0, [r0]
        ctx.R0 = Loads.Word(ctx.R0, 0u);
        // 0x803C264: mov pc, r0
        {
            uint _lr = ctx.R0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Only the listed targets are handled. Any other table entry throws at the default
            // case.
            switch (_lr & ~1u)
            {
                // This case sets type 0 at R4 + 0x16 and a threshold of (R2 + 1) * 100 at R4 +
                // 0x18. For example, R2 = 4 gives 500.
                case 0x803C294u:
                    // 0x803C294: movs r0, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                    ctx.R0 = 0u;
                    // 0x803C296: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C298: adds r1, r2, #1
                    ctx.R1 = ctx.R2 + 1u;
                    // 0x803C29A: movs r0, #0x64
                    ctx.R0 = 0x64u;
                    // 0x803C29C: muls r0, r1, r0
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    {
                        uint _a = ctx.R1, _b = ctx.R0;
                        uint _r = _a * _b;
                        ctx.R0 = _r;
                    }
                    // 0x803C29E: str r0, [r4, #0x18]
                    Write32(ctx.R4 + 24u, ctx.R0);
                    // 0x803C2A0: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // This case sets type 1 with the same 100-point step, then copies the byte at R6 +
                // 0x12 to R4 + 0x1C.
                case 0x803C2A2u:
                    // 0x803C2A2: movs r0, #1
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 3, 1);
                    ctx.R0 = 1u;
                    // 0x803C2A4: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C2A6: adds r1, r2, #1
                    ctx.R1 = ctx.R2 + 1u;
                    // 0x803C2A8: movs r0, #0x64
                    ctx.R0 = 0x64u;
                    // 0x803C2AA: muls r0, r1, r0
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    {
                        uint _a = ctx.R1, _b = ctx.R0;
                        uint _r = _a * _b;
                        ctx.R0 = _r;
                    }
                    // 0x803C2AC: str r0, [r4, #0x18]
                    Write32(ctx.R4 + 24u, ctx.R0);
                    // 0x803C2AE: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 3763462225u);
                    // 0x803C2B0: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C2B2: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // This case sets type 2 and copies the byte. The threshold word stays 0 from the
                // earlier clear.
                case 0x803C2B4u:
                    // 0x803C2B4: movs r0, #2
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                    ctx.R0 = 2u;
                    // 0x803C2B6: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C2B8: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 3763134540u);
                    // 0x803C2BA: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C2BC: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // This case sets type 3. The loop below repeats until the byte at R4 + 0x1D
                // differs from the byte at R4 + 0x1C.
                case 0x803C2BEu:
                    // 0x803C2BE: movs r0, #3
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 2, 0);
                    ctx.R0 = 3u;
                    // 0x803C2C0: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C2C2: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 490020149u);
                    // 0x803C2C4: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C2C6: adds r5, r6, #4
                    ctx.R5 = ctx.R6 + 4u;
                    // 0x803C2C8: adds r7, r4, #0
                    ctx.R7 = ctx.R4;
                    // 0x803C2CA: adds r7, #0x1d
                    ctx.R7 = ctx.R7 + 29u;
                    {
                        while (true)
                        {
                            // R0 to R2 are set again on each pass because the call may change
                            // them. R5, R6 and R7 carry the fixed inputs.
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // 0x803C2CC: ldrb r1, [r6, #1]
                            ctx.R1 = Read8(ctx.R6 + 1u, 473570362u);
                            // 0x803C2CE: adds r0, r5, #0
                            ctx.R0 = ctx.R5;
                            // 0x803C2D0: adds r2, r7, #0
                            {
                                uint _a = ctx.R7, _b = 0u;
                                uint _r = _a + _b;
                                ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                ctx.R2 = _r;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // 0x803C2D2: bl sub_803C37C
                            ctx.R14 = 0x803C2D7u;
                            Funcs.sub_803C37C(ctx);
                            // While unwinding, execution continues here only if resuming at
                            // 0x803C2D6 succeeds.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C2D6u)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // 0x803C2D6: ldrb r0, [r4, #0x1c]
                            ctx.R0 = Read8(ctx.R4 + 28u, 1116226184u);
                            // 0x803C2D8: ldrb r1, [r4, #0x1d]
                            ctx.R1 = Read8(ctx.R4 + 29u, 3505836278u);
                            // 0x803C2DA: cmp r0, r1
                            { uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b; ctx.Z = _r == 0; }
                            // 0x803C2DC: beq 0x803c2cc
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            }
                            break;
                        }
                    }
                    // 0x803C2DE: b 0x803c35a
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // Resuming at 0x803C35A skips setting R5 = R6 + 4, because R5 already holds
                    // that value.
                    resume = 0x803C35Au;
                    break;
                // This case sets type 0 with a 200-point step. For example, R2 = 4 gives 1000.
                case 0x803C2E0u:
                    // 0x803C2E0: movs r0, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 2, 1, 1);
                    ctx.R0 = 0u;
                    // 0x803C2E2: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C2E4: adds r1, r2, #1
                    ctx.R1 = ctx.R2 + 1u;
                    // 0x803C2E6: movs r0, #0xc8
                    ctx.R0 = 0xC8u;
                    // 0x803C2E8: muls r0, r1, r0
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    {
                        uint _a = ctx.R1, _b = ctx.R0;
                        uint _r = _a * _b;
                        ctx.R0 = _r;
                    }
                    // 0x803C2EA: str r0, [r4, #0x18]
                    Write32(ctx.R4 + 24u, ctx.R0);
                    // 0x803C2EC: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // This case sets type 1 with the 200-point step, plus the byte copied from R6 +
                // 0x12.
                case 0x803C2EEu:
                    // 0x803C2EE: movs r0, #1
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 3, 1);
                    ctx.R0 = 1u;
                    // 0x803C2F0: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C2F2: adds r1, r2, #1
                    ctx.R1 = ctx.R2 + 1u;
                    // 0x803C2F4: movs r0, #0xc8
                    ctx.R0 = 0xC8u;
                    // 0x803C2F6: muls r0, r1, r0
                    Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                    {
                        uint _a = ctx.R1, _b = ctx.R0;
                        uint _r = _a * _b;
                        ctx.R0 = _r;
                    }
                    // 0x803C2F8: str r0, [r4, #0x18]
                    Write32(ctx.R4 + 24u, ctx.R0);
                    // 0x803C2FA: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 3760971819u);
                    // 0x803C2FC: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C2FE: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                case 0x803C300u:
                    // 0x803C300: movs r0, #2
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                    ctx.R0 = 2u;
                    // 0x803C302: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C304: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 3760644134u);
                    // 0x803C306: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C308: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // This case sets type 3 with two picks. First, the byte at 0x1D must differ from
                // 0x1C. Then, the byte at 0x1E must differ from both.
                case 0x803C30Au:
                    // 0x803C30A: movs r0, #3
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 2, 0);
                    ctx.R0 = 3u;
                    // 0x803C30C: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C30E: ldrb r0, [r6, #0x12]
                    ctx.R0 = Read8(ctx.R6 + 18u, 490020149u);
                    // 0x803C310: strb r0, [r4, #0x1c]
                    Write8(ctx.R4 + 28u, (byte)ctx.R0);
                    // 0x803C312: adds r5, r6, #4
                    ctx.R5 = ctx.R6 + 4u;
                    // 0x803C314: adds r7, r4, #0
                    ctx.R7 = ctx.R4;
                    // 0x803C316: adds r7, #0x1d
                    ctx.R7 = ctx.R7 + 29u;
                    // 0x803C318: movs r0, #0x1e
                    ctx.R0 = 0x1Eu;
                    // 0x803C31A: adds r0, r0, r4
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // 0x803C31C: mov r8, r0
                    ctx.R8 = ctx.R0;
                    {
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // 0x803C31E: ldrb r1, [r6, #1]
                            ctx.R1 = Read8(ctx.R6 + 1u, 473570362u);
                            // 0x803C320: adds r0, r5, #0
                            ctx.R0 = ctx.R5;
                            // 0x803C322: adds r2, r7, #0
                            {
                                uint _a = ctx.R7, _b = 0u;
                                uint _r = _a + _b;
                                ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                ctx.R2 = _r;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // 0x803C324: bl sub_803C37C
                            ctx.R14 = 0x803C329u;
                            Funcs.sub_803C37C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C328u)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // 0x803C328: ldrb r0, [r4, #0x1c]
                            ctx.R0 = Read8(ctx.R4 + 28u, 1116226184u);
                            // 0x803C32A: ldrb r1, [r4, #0x1d]
                            ctx.R1 = Read8(ctx.R4 + 29u, 3505836278u);
                            // 0x803C32C: cmp r0, r1
                            { uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b; ctx.Z = _r == 0; }
                            // 0x803C32E: beq 0x803c31e
                            if (ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                continue;
                            }
                            break;
                        }
                    }
                    {
                        // The second loop keeps calling while the byte at 0x1E equals the byte at
                        // 0x1C or the byte at 0x1D. It breaks only when that byte differs from
                        // both.
                        while (true)
                        {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                            // 0x803C330: ldrb r1, [r6, #1]
                            ctx.R1 = Read8(ctx.R6 + 1u, 1178748482u);
                            // 0x803C332: adds r0, r5, #0
                            {
                                uint _a = ctx.R5, _b = 0u;
                                uint _r = _a + _b;
                                ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
                                ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
                                ctx.R0 = _r;
                            }
                            // 0x803C334: mov r2, r8
                            ctx.R2 = ctx.R8;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // 0x803C336: bl sub_803C37C
                            ctx.R14 = 0x803C33Bu;
                            Funcs.sub_803C37C(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C33Au)) return;
                            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                            // 0x803C33A: ldrb r0, [r4, #0x1c]
                            ctx.R0 = Read8(ctx.R4 + 28u, 1116226184u);
                            // 0x803C33C: ldrb r1, [r4, #0x1e]
                            ctx.R1 = Read8(ctx.R4 + 30u, 3505836278u);
                            // 0x803C33E: cmp r0, r1
                            { uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b; ctx.Z = _r == 0; }
                            // 0x803C340: beq 0x803c330
                            if (ctx.Z)
                            {
                                // Reaching the end of the loop body here repeats the call, just as
                                // the second equality test does.
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                // 0x803C342: ldrb r0, [r4, #0x1d]
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                ctx.R0 = Read8(ctx.R4 + 29u, 3505639667u);
                                // 0x803C344: cmp r0, r1
                                { uint _a = ctx.R0, _b = ctx.R1, _r = _a - _b; ctx.Z = _r == 0; }
                                // 0x803C346: beq 0x803c330
                                if (!ctx.Z)
                                {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                    }
                    // 0x803C348: b 0x803c35a
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C35Au;
                    break;
                // This case sets type 4 and stores the byte at R6 + 0x13 through R3, which is R4 +
                // 0x20.
                case 0x803C34Au:
                    // 0x803C34A: movs r0, #4
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
                    ctx.R0 = 4u;
                    // 0x803C34C: strb r0, [r4, #0x16]
                    Write8(ctx.R4 + 22u, (byte)ctx.R0);
                    // 0x803C34E: ldrb r0, [r6, #0x13]
                    ctx.R0 = Read8(ctx.R6 + 19u, 3758219265u);
                    // 0x803C350: strb r0, [r3]
                    Write8(ctx.R3, (byte)ctx.R0);
                    // 0x803C352: b 0x803c358
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resume = 0x803C358u;
                    break;
                // A table entry that points at the default path is treated like an index above 9.
                case 0x803C354u:
                    resume = 0x803C354u;
                    break;
                default: throw Recomp.SwitchError("sub_803C21C", 0x803C264u, _lr);
            }
        }
    }
    // This is the default path, which sets type 5. It is reached for an index above 9 or for that
    // table entry.
    if (resume == 0x803C354u)
    {
        // 0x803C354: movs r0, #5
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
        ctx.R0 = 5u;
        // 0x803C356: strb r0, [r4, #0x16]
        Write8(ctx.R4 + 22u, (byte)ctx.R0);
    }
    // Every path except the two type-3 cases sets R5 = R6 + 4 here.
    if (resume != 0x803C35Au)
    {
        // 0x803C358: adds r5, r6, #4
        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
        ctx.R5 = ctx.R6 + 4u;
    }
    // 0x803C35A: movs r0, #0xc
    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
    ctx.R0 = 0x0000000Cu;
    // 0x803C35C: ldrsh r1, [r6, r0]
    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 4031901777u);
    // 0x803C35E: adds r0, r4, #0
    {
        uint _a = ctx.R4, _b = 0u;
        uint _r = _a + _b;
        ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
        ctx.R0 = _r;
    }
    // 0x803C360: bl CopyYellowMonsterNametoBuffer
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    ctx.R14 = 0x803C365u;
    Funcs.CopyYellowMonsterNametoBuffer(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C364u)) return;
    // 0x803C364: ldrh r0, [r6, #0xc]
    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
    // The same halfword is read again, zero-extended, and then stored to R4 + 0x14.
    ctx.R0 = Loads.Halfword(ctx.R6 + 12u, 2020702321u);
    // 0x803C366: strh r0, [r4, #0x14]
    Write16(ctx.R4 + 20u, (ushort)ctx.R0);
    // 0x803C368: ldrb r1, [r6, #1]
    ctx.R1 = Read8(ctx.R6 + 1u, 4160747519u);
    // 0x803C36A: adds r0, r5, #0
    {
        uint _a = ctx.R5, _b = 0u;
        uint _r = _a + _b;
        ctx.N = (int)_r < 0; ctx.Z = _r == 0; ctx.C = _r < _a;
        ctx.V = (int)((_a ^ _r) & (_b ^ _r)) < 0;
        ctx.R0 = _r;
    }
    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
    // 0x803C36C: bl GetDungeonTeamRankPts
    ctx.R14 = 0x803C371u;
    Funcs.GetDungeonTeamRankPts(ctx);
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x803C370u)) return;
    // 0x803C370: str r0, [r4, #0x24]
    Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 1, 2, 2, 1);
    // The looked-up rank points are stored in the word at R4 + 0x24.
    Write32(ctx.R4 + 36u, ctx.R0);
    // 0x803C372: pop {r3}
    {
        uint sp = ctx.R13; uint _after = sp + 4u;
        // R8's saved value is popped first, since it was pushed last.
        ctx.R3 = Read32(sp, 3169893616u);
        ctx.R13 = _after;
    }
    // 0x803C374: mov r8, r3
    ctx.R8 = ctx.R3;
    // 0x803C376: pop {r4, r5, r6, r7}
    {
        uint sp = ctx.R13;
        ctx.R4 = Read32(sp, 1191200512u);
        ctx.R5 = Read32(sp + 4u, 1191200512u);
        ctx.R6 = Read32(sp + 8u, 1191200512u);
        ctx.R7 = Read32(sp + 12u, 1191200512u);
        // The four loads come from consecutive words, so the sequential-access saving is taken off
        // the cycle count.
        Scheduler.Cycles -= CPUTiming.SequentialSaving(sp, 4);
        ctx.R13 = sp + 16u;
    }
    // 0x803C378: pop {r0}
    {
        uint sp = ctx.R13; uint _after = sp + 4u;
        // The saved LR is popped into R0, which the bx below branches through.
        ctx.R0 = Read32(sp, 3052451312u);
        ctx.R13 = _after;
    }
    // 0x803C37A: bx r0
    {
        uint _lr = ctx.R0;
        Scheduler.Cycles += CPUTiming.JumpCycles(_lr, (_lr & 1u) != 0);
        // A return to the caller's address simply ends this method. Any other target is dispatched
        // by address.
        if ((_lr & ~1u) != lr)
        {
            // The unsigned subtraction wraps below 0x803C21E, so only targets from 0x803C21E to
            // 0x803C37B count as jumps into this body.
            if (((_lr & ~1u) - 0x803C21Eu) <= 349u) throw Recomp.JumpError("sub_803C21C", 0x803C37Au, _lr);
            Recomp.IndirectJump(ctx, _lr);
            return;
        }
    }
 }
    }
}
