/*
 * Reads a fixed record of fields out of a bit stream and writes the same record back, on an
 * emulated ARM context whose registers, flags and stack live in RecompContext and emulated Memory.
 * sub_8095774 and sub_8095824 mirror each other. Both keep the stream handle and record pointer in
 * R4/R5, then make one call per field in the same offset order with the same R2 counts, so the two
 * must change together to stay compatible. Each routine adds fetch costs to Scheduler.Cycles,
 * services pending events on entry, and after every call stops early if an unwind is in progress.
 * The two short routines each store one word and return.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Takes R0 as the stream handle and R1 as the record base. It saves R4, R5 and the
            /// link register, reserves one scratch word, then fills record offsets 0 through 45 in
            /// order. The one-bit field at offset 45 is read into the scratch word first and masked
            /// to bit 0 before being stored, so that byte always ends as 0 or 1.
            /// </summary>
            public static void sub_8095774(RecompContext ctx)
            {
                // Return address the caller expects, with bit 0 (the Thumb marker) cleared so it
                // can be compared with the value popped at the end.
                uint ra = ctx.R14 & 4294967294u;
                // Entry cost is charged before the event check, so a call that crosses NextEvent
                // services events before touching the stack.
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 1, 1, 0, 0);
                // This is the only event check in this method; cycles added later in the body are
                // not tested against NextEvent before it returns.
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                // Push of R4, R5 and R14 as three consecutive words below the stack pointer, R4 at
                // the lowest address; the pop at the end reads them back in the same layout.
                uint rb = ctx.R13;
                uint ec = rb - 12u;
                Memory.Write32(ec, ctx.R4);
                Memory.Write32(ec + 4u, ctx.R5);
                Memory.Write32(ec + 8u, ctx.R14);
                // The three stores are charged as one sequential burst, with the SequentialSaving
                // amount taken off the running count.
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ec, 3);
                ctx.R13 = rb - 12u;
                // Extra 4-byte scratch slot, leaving the stack 16 bytes below its entry value; the
                // one-bit read near the end lands here.
                ctx.R13 = ctx.R13 - 4u;
                // R4 and R5 carry the handle and record base across all the calls, while R0 to R2
                // are reloaded before each one.
                ctx.R4 = ctx.R0;
                uint rd = ctx.R1;
                uint re = 0u;
                // Adding zero is a flag-setting move: the sum equals rd, so rf < rd is false and
                // rd ^ rf is 0, which forces V false too; e.g. rd = 0x80000000 gives C = false, V
                // = false.
                uint rf = rd + re;
                ctx.C = rf < rd;
                ctx.V = ((rd ^ rf) & (re ^ rf)) >> 31 != 0u;
                ctx.R5 = rf;
                uint rg = 4u;
                // N and Z are taken from the count just loaded, 4, so both end false; no branch in
                // this method reads them.
                ctx.N = (int)rg < 0;
                ctx.Z = rg == 0u;
                ctx.R2 = rg;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Link value for the call, odd to mark Thumb; the resume check below uses the same
                // value minus one, 134829954.
                ctx.R14 = 134829955u;
                // First field: R0 = handle, R1 = record base + 0, R2 = 4.
                Funcs.ReadBits(ctx);
                // If an unwind is in progress and cannot resume at this call site, return at once,
                // skipping every later field and the register restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829954u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Offset 4 goes through ReadDungeonLocationBits instead of ReadBits, and R2 is not
                // reloaded for this call.
                ctx.R1 = ctx.R5 + 4u;
                uint rh = ctx.R4;
                uint ri = 0u;
                uint rj = rh + ri;
                ctx.N = (int)rj < 0;
                ctx.Z = rj == 0u;
                ctx.C = rj < rh;
                ctx.V = ((rh ^ rj) & (ri ^ rj)) >> 31 != 0u;
                ctx.R0 = rj;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829963u;
                Funcs.ReadDungeonLocationBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829962u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                // Offset 8 with count 24. Each later block repeats this shape: R1 = record base +
                // offset, R0 = handle copied from R4, R2 = count.
                ctx.R1 = ctx.R1 + 8u;
                uint rk = ctx.R4;
                uint rl = 0u;
                uint rm = rk + rl;
                ctx.C = rm < rk;
                ctx.V = ((rk ^ rm) & (rl ^ rm)) >> 31 != 0u;
                ctx.R0 = rm;
                uint rn = 24u;
                ctx.N = (int)rn < 0;
                ctx.Z = rn == 0u;
                ctx.R2 = rn;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829975u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829974u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 12u;
                uint ro = ctx.R4;
                uint rp = 0u;
                uint rq = ro + rp;
                ctx.C = rq < ro;
                ctx.V = ((ro ^ rq) & (rp ^ rq)) >> 31 != 0u;
                ctx.R0 = rq;
                // Offsets and counts line up if the count is read as bits that fit before the next
                // offset: 9 at offset 12 fits in the 4 bytes up to offset 16.
                uint rr = 9u;
                ctx.N = (int)rr < 0;
                ctx.Z = rr == 0u;
                ctx.R2 = rr;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829987u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829986u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 16u;
                uint rs = ctx.R4;
                uint rt = 0u;
                uint ru = rs + rt;
                ctx.C = ru < rs;
                ctx.V = ((rs ^ ru) & (rt ^ ru)) >> 31 != 0u;
                ctx.R0 = ru;
                uint rv = 32u;
                ctx.N = (int)rv < 0;
                ctx.Z = rv == 0u;
                ctx.R2 = rv;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134829999u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134829998u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 20u;
                uint rw = ctx.R4;
                uint rx = 0u;
                uint ry = rw + rx;
                ctx.C = ry < rw;
                ctx.V = ((rw ^ ry) & (rx ^ ry)) >> 31 != 0u;
                ctx.R0 = ry;
                // Count 80 at offset 20 is the widest field; 80 bits are 10 bytes, which fit in
                // the 12 bytes before offset 32.
                uint rz = 80u;
                ctx.N = (int)rz < 0;
                ctx.Z = rz == 0u;
                ctx.R2 = rz;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830011u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830010u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 32u;
                uint sa = ctx.R4;
                uint sb = 0u;
                uint sc = sa + sb;
                ctx.C = sc < sa;
                ctx.V = ((sa ^ sc) & (sb ^ sc)) >> 31 != 0u;
                ctx.R0 = sc;
                // Offsets 32, 33 and 34 are single bytes, each with count 8.
                uint sd = 8u;
                ctx.N = (int)sd < 0;
                ctx.Z = sd == 0u;
                ctx.R2 = sd;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830023u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830022u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 33u;
                uint se = ctx.R4;
                uint sf = 0u;
                uint sg = se + sf;
                ctx.C = sg < se;
                ctx.V = ((se ^ sg) & (sf ^ sg)) >> 31 != 0u;
                ctx.R0 = sg;
                uint sh = 8u;
                ctx.N = (int)sh < 0;
                ctx.Z = sh == 0u;
                ctx.R2 = sh;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830035u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830034u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 34u;
                uint si = ctx.R4;
                uint sj = 0u;
                uint sk = si + sj;
                ctx.C = sk < si;
                ctx.V = ((si ^ sk) & (sj ^ sk)) >> 31 != 0u;
                ctx.R0 = sk;
                uint sl = 8u;
                ctx.N = (int)sl < 0;
                ctx.Z = sl == 0u;
                ctx.R2 = sl;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830047u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830046u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 36u;
                uint sm = ctx.R4;
                uint sn = 0u;
                uint so = sm + sn;
                ctx.C = so < sm;
                ctx.V = ((sm ^ so) & (sn ^ so)) >> 31 != 0u;
                ctx.R0 = so;
                // Offsets 36 and 40 each take count 32, a full word.
                uint sp = 32u;
                ctx.N = (int)sp < 0;
                ctx.Z = sp == 0u;
                ctx.R2 = sp;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830059u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830058u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 40u;
                uint sq = ctx.R4;
                uint sr = 0u;
                uint ss = sq + sr;
                ctx.C = ss < sq;
                ctx.V = ((sq ^ ss) & (sr ^ ss)) >> 31 != 0u;
                ctx.R0 = ss;
                uint st = 32u;
                ctx.N = (int)st < 0;
                ctx.Z = st == 0u;
                ctx.R2 = st;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830071u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830070u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R5;
                ctx.R1 = ctx.R1 + 44u;
                uint su = ctx.R4;
                uint sv = 0u;
                uint sw = su + sv;
                ctx.C = sw < su;
                ctx.V = ((su ^ sw) & (sv ^ sw)) >> 31 != 0u;
                ctx.R0 = sw;
                // Offset 44 takes count 8, leaving offset 45 for the one-bit flag handled below.
                uint sx = 8u;
                ctx.N = (int)sx < 0;
                ctx.Z = sx == 0u;
                ctx.R2 = sx;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830083u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830082u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                uint sy = ctx.R4;
                uint sz = 0u;
                uint ta = sy + sz;
                ctx.C = ta < sy;
                ctx.V = ((sy ^ ta) & (sz ^ ta)) >> 31 != 0u;
                ctx.R0 = ta;
                // The one-bit read targets the scratch slot at the current stack pointer instead
                // of the record, so the bit can be masked before it is stored.
                ctx.R1 = ctx.R13;
                uint tb = 1u;
                ctx.N = (int)tb < 0;
                ctx.Z = tb == 0u;
                ctx.R2 = tb;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830093u;
                Funcs.ReadBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830092u))
                {
                    return;
                }
                Scheduler.Cycles += 3 + LibRecomp.CPUTiming.ROMFetch(4, 1, 3, 1, 2);
                ctx.R0 = ctx.R13;
                // Reload the scratch byte just filled by the one-bit read.
                ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                ctx.R0 = 1u;
                // Keep only bit 0; e.g. a scratch byte of 3 stores 1 and a scratch byte of 2
                // stores 0.
                ctx.R0 = ctx.R0 & ctx.R1;
                ctx.R1 = ctx.R5;
                uint tc = ctx.R1;
                uint td = 45u;
                // Record offset 45 receives the flag; the N, Z, C and V values set by this add are
                // not read afterwards in this method.
                uint te = tc + td;
                ctx.N = (int)te < 0;
                ctx.Z = te == 0u;
                ctx.C = te < tc;
                ctx.V = ((tc ^ te) & (td ^ te)) >> 31 != 0u;
                ctx.R1 = te;
                Memory.Write8(ctx.R1, (byte)ctx.R0);
                // Drop the scratch slot, then restore R4 and R5 from the two words pushed at
                // entry.
                ctx.R13 = ctx.R13 + 4u;
                uint tf = ctx.R13;
                uint tg = tf;
                ctx.R4 = Memory.Read32(tg, 1191200512u);
                ctx.R5 = Memory.Read32(tg + 4u, 1191200512u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(tg, 2);
                ctx.R13 = tf + 8u;
                uint th = ctx.R13;
                uint ti = th;
                // The saved link register is popped into R0, so on exit R0 holds the return
                // address rather than any result.
                ctx.R0 = Memory.Read32(ti, 0u);
                ctx.R13 = th + 4u;
                uint tj = ctx.R0;
                // JumpCycles charges the return jump, told whether bit 0 of the target is set.
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(tj, (tj & 1u) != 0u);
                // Normal return: the popped target matches the entry link register, so the C#
                // method simply returns to its caller.
                if ((tj & 4294967294u) != ra)
                {
                    // A different target is tested against a 172-value window starting at
                    // 134829942. The unsigned subtraction makes targets below that start wrap and
                    // fail. A target inside the window raises JumpError; any other goes to
                    // IndirectJump.
                    if ((tj & 4294967294u) - 134829942u < 172u)
                    {
                        throw Recomp.JumpError("sub_8095774", 134830112u, tj);
                    }
                    Recomp.IndirectJump(ctx, tj);
                }
            }

            /// <summary>
            /// Inverse of sub_8095774: R0 is the stream handle (kept in R5), R1 the record base
            /// (kept in R4). The same offsets go out through WriteBits and WriteDungeonLocationBits
            /// with the same counts. It saves R4, R5, R6 and the link register and reserves one
            /// scratch word holding two constant bytes, 255 and 0, used for the final flag.
            /// </summary>
            public static void sub_8095824(RecompContext ctx)
            {
                uint ra = ctx.R14 & 4294967294u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(10, 3, 3, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                uint rb = ctx.R13;
                uint ec = rb - 16u;
                Memory.Write32(ec, ctx.R4);
                Memory.Write32(ec + 4u, ctx.R5);
                Memory.Write32(ec + 8u, ctx.R6);
                Memory.Write32(ec + 12u, ctx.R14);
                // The four stores are charged as one sequential burst, with the SequentialSaving
                // amount subtracted.
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(ec, 4);
                ctx.R13 = rb - 16u;
                ctx.R13 = ctx.R13 - 4u;
                // Roles are swapped relative to the reader: here R5 is the handle and R4 the
                // record base, so code copied between the two must swap them back.
                ctx.R5 = ctx.R0;
                ctx.R4 = ctx.R1;
                // Scratch byte at sp becomes 255 and the byte at sp + 1 becomes 0, with R6 left
                // pointing at the 0; the last WriteBits takes its one bit from one of these two
                // bytes.
                ctx.R1 = 255u;
                ctx.R0 = ctx.R13;
                Memory.Write8(ctx.R0, (byte)ctx.R1);
                ctx.R6 = ctx.R13;
                ctx.R6 = ctx.R6 + 1u;
                ctx.R0 = 0u;
                Memory.Write8(ctx.R6, (byte)ctx.R0);
                // First field: R0 = handle, R1 = record + 0, R2 = 4, matching the reader's first
                // call.
                ctx.R0 = ctx.R5;
                uint rd = ctx.R4;
                uint re = 0u;
                uint rf = rd + re;
                ctx.C = rf < rd;
                ctx.V = ((rd ^ rf) & (re ^ rf)) >> 31 != 0u;
                ctx.R1 = rf;
                uint rg = 4u;
                ctx.N = (int)rg < 0;
                ctx.Z = rg == 0u;
                ctx.R2 = rg;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830149u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830148u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Offset 4 goes through WriteDungeonLocationBits, and R2 is not reloaded for this
                // call.
                ctx.R1 = ctx.R4 + 4u;
                uint rh = ctx.R5;
                uint ri = 0u;
                uint rj = rh + ri;
                ctx.N = (int)rj < 0;
                ctx.Z = rj == 0u;
                ctx.C = rj < rh;
                ctx.V = ((rh ^ rj) & (ri ^ rj)) >> 31 != 0u;
                ctx.R0 = rj;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830157u;
                Funcs.WriteDungeonLocationBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830156u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                // Remaining fields follow the reader's table exactly: offsets 8, 12, 16, 20, 32,
                // 33, 34, 36, 40, 44 with counts 24, 9, 32, 80, 8, 8, 8, 32, 32, 8.
                ctx.R1 = ctx.R1 + 8u;
                uint rk = ctx.R5;
                uint rl = 0u;
                uint rm = rk + rl;
                ctx.C = rm < rk;
                ctx.V = ((rk ^ rm) & (rl ^ rm)) >> 31 != 0u;
                ctx.R0 = rm;
                uint rn = 24u;
                ctx.N = (int)rn < 0;
                ctx.Z = rn == 0u;
                ctx.R2 = rn;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830169u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830168u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 12u;
                uint ro = ctx.R5;
                uint rp = 0u;
                uint rq = ro + rp;
                ctx.C = rq < ro;
                ctx.V = ((ro ^ rq) & (rp ^ rq)) >> 31 != 0u;
                ctx.R0 = rq;
                uint rr = 9u;
                ctx.N = (int)rr < 0;
                ctx.Z = rr == 0u;
                ctx.R2 = rr;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830181u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830180u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 16u;
                uint rs = ctx.R5;
                uint rt = 0u;
                uint ru = rs + rt;
                ctx.C = ru < rs;
                ctx.V = ((rs ^ ru) & (rt ^ ru)) >> 31 != 0u;
                ctx.R0 = ru;
                uint rv = 32u;
                ctx.N = (int)rv < 0;
                ctx.Z = rv == 0u;
                ctx.R2 = rv;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830193u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830192u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 20u;
                uint rw = ctx.R5;
                uint rx = 0u;
                uint ry = rw + rx;
                ctx.C = ry < rw;
                ctx.V = ((rw ^ ry) & (rx ^ ry)) >> 31 != 0u;
                ctx.R0 = ry;
                uint rz = 80u;
                ctx.N = (int)rz < 0;
                ctx.Z = rz == 0u;
                ctx.R2 = rz;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830205u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830204u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 32u;
                uint sa = ctx.R5;
                uint sb = 0u;
                uint sc = sa + sb;
                ctx.C = sc < sa;
                ctx.V = ((sa ^ sc) & (sb ^ sc)) >> 31 != 0u;
                ctx.R0 = sc;
                uint sd = 8u;
                ctx.N = (int)sd < 0;
                ctx.Z = sd == 0u;
                ctx.R2 = sd;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830217u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830216u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 33u;
                uint se = ctx.R5;
                uint sf = 0u;
                uint sg = se + sf;
                ctx.C = sg < se;
                ctx.V = ((se ^ sg) & (sf ^ sg)) >> 31 != 0u;
                ctx.R0 = sg;
                uint sh = 8u;
                ctx.N = (int)sh < 0;
                ctx.Z = sh == 0u;
                ctx.R2 = sh;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830229u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830228u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 34u;
                uint si = ctx.R5;
                uint sj = 0u;
                uint sk = si + sj;
                ctx.C = sk < si;
                ctx.V = ((si ^ sk) & (sj ^ sk)) >> 31 != 0u;
                ctx.R0 = sk;
                uint sl = 8u;
                ctx.N = (int)sl < 0;
                ctx.Z = sl == 0u;
                ctx.R2 = sl;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830241u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830240u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 36u;
                uint sm = ctx.R5;
                uint sn = 0u;
                uint so = sm + sn;
                ctx.C = so < sm;
                ctx.V = ((sm ^ so) & (sn ^ so)) >> 31 != 0u;
                ctx.R0 = so;
                uint sp = 32u;
                ctx.N = (int)sp < 0;
                ctx.Z = sp == 0u;
                ctx.R2 = sp;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830253u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830252u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 40u;
                uint sq = ctx.R5;
                uint sr = 0u;
                uint ss = sq + sr;
                ctx.C = ss < sq;
                ctx.V = ((sq ^ ss) & (sr ^ ss)) >> 31 != 0u;
                ctx.R0 = ss;
                uint st = 32u;
                ctx.N = (int)st < 0;
                ctx.Z = st == 0u;
                ctx.R2 = st;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830265u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830264u))
                {
                    return;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                ctx.R1 = ctx.R4;
                ctx.R1 = ctx.R1 + 44u;
                uint su = ctx.R5;
                uint sv = 0u;
                uint sw = su + sv;
                ctx.C = sw < su;
                ctx.V = ((su ^ sw) & (sv ^ sw)) >> 31 != 0u;
                ctx.R0 = sw;
                uint sx = 8u;
                ctx.N = (int)sx < 0;
                ctx.Z = sx == 0u;
                ctx.R2 = sx;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830277u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830276u))
                {
                    return;
                }
                Scheduler.Cycles += 1 + LibRecomp.CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R0 = ctx.R4;
                ctx.R0 = ctx.R0 + 45u;
                // Load the flag byte at record offset 45; it only selects which scratch byte
                // supplies the bit and is not written itself.
                ctx.R0 = Memory.Read8(ctx.R0, 671098880u);
                ctx.R1 = ctx.R13;
                uint sy = ctx.R0;
                ctx.Z = sy == 0u;
                // A nonzero flag keeps R1 at sp, the 255 byte; a zero flag switches R1 to R6, the
                // 0 byte. The written source depends only on whether the flag is zero, so a flag
                // of 2 goes out from the 255 byte just as a flag of 1 would.
                if (!ctx.Z)
                {
                    // The two paths are charged different fetch costs, matching the taken and
                    // not-taken forms of the conditional branch.
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R1 = ctx.R6;
                }
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint sz = ctx.R5;
                uint ta = 0u;
                uint tb = sz + ta;
                ctx.C = tb < sz;
                ctx.V = ((sz ^ tb) & (ta ^ tb)) >> 31 != 0u;
                ctx.R0 = tb;
                // Count 1 for the flag, with R0 reset to the handle from R5.
                uint tc = 1u;
                ctx.N = (int)tc < 0;
                ctx.Z = tc == 0u;
                ctx.R2 = tc;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134830299u;
                Funcs.WriteBits(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134830298u))
                {
                    return;
                }
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                // Drop the scratch slot and restore R4, R5 and R6 from the words pushed at entry.
                // Then pop the saved link register into R0 and jump to it.
                ctx.R13 = ctx.R13 + 4u;
                uint td = ctx.R13;
                uint te = td;
                ctx.R4 = Memory.Read32(te, 1191200512u);
                ctx.R5 = Memory.Read32(te + 4u, 1191200512u);
                ctx.R6 = Memory.Read32(te + 8u, 1191200512u);
                Scheduler.Cycles -= LibRecomp.CPUTiming.SequentialSaving(te, 3);
                ctx.R13 = td + 12u;
                uint tf = ctx.R13;
                uint tg = tf;
                ctx.R0 = Memory.Read32(tg, 0u);
                ctx.R13 = tf + 4u;
                uint th = ctx.R0;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(th, (th & 1u) != 0u);
                // Same return rule as the reader: a matching target returns normally. Otherwise,
                // targets in the 188-value window starting at 134830118 raise JumpError, and
                // others go to IndirectJump.
                if ((th & 4294967294u) != ra)
                {
                    if ((th & 4294967294u) - 134830118u < 188u)
                    {
                        throw Recomp.JumpError("sub_8095824", 134830304u, th);
                    }
                    Recomp.IndirectJump(ctx, th);
                }
            }

            /// <summary>
            /// Stores the word in R1 at the address in R0 and returns through R14, without building
            /// a stack frame or changing any register.
            /// </summary>
            public static void sub_80958E4(RecompContext ctx)
            {
                uint ra = ctx.R14 & 4294967294u;
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                Memory.Write32(ctx.R0, ctx.R1);
                uint rb = ctx.R14;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(rb, (rb & 1u) != 0u);
                if ((rb & 4294967294u) != ra)
                {
                    // A mismatched link register inside the two-value window starting at 134830310
                    // raises JumpError instead of being dispatched.
                    if ((rb & 4294967294u) - 134830310u < 2u)
                    {
                        throw Recomp.JumpError("sub_80958E4", 134830310u, rb);
                    }
                    Recomp.IndirectJump(ctx, rb);
                }
            }

            /// <summary>
            /// Writes the fixed word 33789000 to the fixed address 33797264, leaving those two
            /// constants in R0 and R1. No incoming register is read apart from R14 for the return.
            /// </summary>
            public static void LoadMailInfo(RecompContext ctx)
            {
                uint ra = ctx.R14 & 4294967294u;
                Scheduler.Cycles += 2 + LibRecomp.CPUTiming.ROMFetch(2, 2, 1, 2, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                {
                    Recomp.HandleEvents(ctx);
                }
                ctx.R1 = 33797264u;
                ctx.R0 = 33789000u;
                Memory.Write32(ctx.R1, ctx.R0);
                uint rb = ctx.R14;
                Scheduler.Cycles += LibRecomp.CPUTiming.JumpCycles(rb, (rb & 1u) != 0u);
                if ((rb & 4294967294u) != ra)
                {
                    // Mismatched targets in the 14-value window starting at 134830314 raise
                    // JumpError; others go to IndirectJump.
                    if ((rb & 4294967294u) - 134830314u < 14u)
                    {
                        throw Recomp.JumpError("LoadMailInfo", 134830318u, rb);
                    }
                    Recomp.IndirectJump(ctx, rb);
                }
            }
        }
    }
}
