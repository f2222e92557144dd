/*
 * Prepares the structure in R1 for the signed value in R2's low halfword. It sets a message
 * argument, copies a name, stores GetSpriteData's result at offset 100 and a GetLvlUpEntry word at
 * offset 24 of the structure read from offset 112, then runs reset, follow-up and message calls.
 * Only for the value 316 does it scan an eight-entry offset table around the halfwords at offsets
 * 4 and 6, stopping at the first tile sub_807034C rejects. It then calls SpawnWildMon if
 * CanMonsterBeSpawnedHere accepts 317. R4–R8 and R14 are saved on entry and restored on exit.
 */
using AGBModern;
using LibRecomp;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void sub_8072B78(RecompContext ctx)
        {
            // Caller's return target with bit 0 cleared, compared with the popped link word at the
            // end.
            ulong _return = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(9, 3, 3, 1, 1);

            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // Pushes R4–R7 and R14 as five consecutive words from R13 - 20 upward;
            // SequentialSaving takes back cycles for the sequential stores, and the epilogue pops
            // them in the same order.
            uint ea = ctx.R13 - 20U;
            Memory.Write32(ea, ctx.R4);
            Memory.Write32(ea + 4U, ctx.R5);
            Memory.Write32(ea + 8U, ctx.R6);
            Memory.Write32(ea + 12U, ctx.R7);
            Memory.Write32(ea + 16U, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea, 5);
            ctx.R13 = ea;
            // R8 is saved through R7 in its own slot below the others, then 32 bytes are reserved:
            // the GetLvlUpEntry buffer at R13 and the spawn request at R13 + 12.
            ctx.R7 = ctx.R8;
            uint tmp_4 = ctx.R13;
            Memory.Write32(tmp_4 - 4U, ctx.R7);
            ctx.R13 = tmp_4 - 4U;
            ctx.R13 = ctx.R13 - 32U;
            // R8 keeps the caller's R0 for the later message call and R7 keeps the R1 structure;
            // R5 is the sign-extended halfword, e.g. 0xFFFF gives 0xFFFFFFFF and 0x013C gives 316.
            ctx.R8 = ctx.R0;
            ctx.R7 = ctx.R1;
            ctx.R5 = (uint)(short)(ctx.R2 & 0xFFFFU);
            // R6 is the word at offset 112 of the R1 structure, used as the base of a structure
            // written at offsets 2, 4 and 24 and read at offset 9.
            ctx.R6 = Word(ctx.R7 + 112U, 471866400U);
            ctx.R4 = 33742744U;
            // R4 holds the constant so that R4 + 80 can be formed as the name buffer address after
            // the call.
            ctx.R0 = (uint)(ctx.R4 & 0xFFFFFFFFUL);
            // Adding 0 copies a register while setting flags as an add, so C and V always come out
            // false; here N and Z then come from the zero loaded into R2, leaving Z true.
            uint ez = (uint)(ctx.R6 & 0xFFFFFFFFUL);
            uint fa = 0U;
            uint fb = (ez + fa) & 0xFFFFFFFFU;
            ctx.C = fb < ez;
            ctx.V = (((ez ^ fb) & (fa ^ fb)) >> 31) != 0U;
            ctx.R1 = fb;
            uint fc = 0U;
            ctx.N = (fc >> 31) != 0U;
            ctx.Z = fc == 0U;
            ctx.R2 = fc;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687639U;
            Funcs.SetMessageArgument_2(ctx);
            // After each call, if an unwind has begun and this frame cannot resume at the given
            // point, the method returns at once without restoring registers or stack.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687638U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            ctx.R4 = (uint)(ctx.R4 & 0xFFFFFFFFUL) + 80U;
            ctx.R0 = (uint)(ctx.R4 & 0xFFFFFFFFUL);
            // CopyCyanMonsterNametoBuffer receives the buffer in R0 and the value in R1.
            uint fd = (uint)(ctx.R5 & 0xFFFFFFFFUL);
            uint fe = 0U;
            uint ff = (fd + fe) & 0xFFFFFFFFU;
            ctx.N = (ff >> 31) != 0U;
            ctx.Z = ff == 0U;
            ctx.C = ff < fd;
            ctx.V = (((fd ^ ff) & (fe ^ ff)) >> 31) != 0U;
            ctx.R1 = ff;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687649U;
            Funcs.CopyCyanMonsterNametoBuffer(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687648U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint fg = (uint)(ctx.R5 & 0xFFFFFFFFUL);
            uint fh = 0U;
            uint fi = (fg + fh) & 0xFFFFFFFFU;
            ctx.N = (fi >> 31) != 0U;
            ctx.Z = fi == 0U;
            ctx.C = fi < fg;
            ctx.V = (((fg ^ fi) & (fh ^ fi)) >> 31) != 0U;
            ctx.R0 = fi;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687655U;
            Funcs.GetSpriteData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687654U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 1, 1, 2, 0);
            // GetSpriteData's result waits in R4 until it is stored at offset 100 of the R7
            // structure.
            ctx.R4 = (uint)(ctx.R0 & 0xFFFFFFFFUL);
            // Zero-extends R5's low halfword, e.g. R5 = 0xFFFFFFFF stores 0xFFFF at both offsets 4
            // and 2 of R6.
            ctx.R0 = (uint)((ctx.R5 & 0xFFFFFFFFUL) << 16);
            ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFFUL) >> 16);
            Memory.Write16((uint)(ctx.R6 + 4U), (ushort)(ctx.R0 & 0xFFFFUL));
            Memory.Write16((uint)(ctx.R6 + 2U), (ushort)(ctx.R0 & 0xFFFFUL));
            // GetLvlUpEntry receives the stack buffer in R0, the value in R1 and the byte at R6
            // offset 9 in R2.
            ctx.R2 = Memory.Read8(ctx.R6 + 9U, 472456233U);
            ctx.R0 = (uint)(ctx.R13 & 0xFFFFFFFFUL);
            uint fj = (uint)(ctx.R5 & 0xFFFFFFFFUL);
            uint fk = 0U;
            uint fl = (fj + fk) & 0xFFFFFFFFU;
            ctx.N = (fl >> 31) != 0U;
            ctx.Z = fl == 0U;
            ctx.C = fl < fj;
            ctx.V = (((fj ^ fl) & (fk ^ fl)) >> 31) != 0U;
            ctx.R1 = fl;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687675U;
            Funcs.GetLvlUpEntry(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687674U)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 2, 1);
            // Takes the first word of that stack buffer and stores it at R6 offset 24.
            ctx.R0 = Word(ctx.R13, 1719428732U);
            Memory.Write32((uint)(ctx.R6 + 24U), (uint)(ctx.R0 & 0xFFFFFFFFUL));
            Memory.Write32((uint)(ctx.R7 + 100U), (uint)(ctx.R4 & 0xFFFFFFFFUL));
            // ResetMonEntityData receives R6 and 0; the next two calls receive the R7 structure,
            // the second with 7 in R1.
            uint fm = (uint)(ctx.R6 & 0xFFFFFFFFUL);
            uint fn = 0U;
            uint fo = (fm + fn) & 0xFFFFFFFFU;
            ctx.C = fo < fm;
            ctx.V = (((fm ^ fo) & (fn ^ fo)) >> 31) != 0U;
            ctx.R0 = fo;
            uint fp = 0U;
            ctx.N = (fp >> 31) != 0U;
            ctx.Z = fp == 0U;
            ctx.R1 = fp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687689U;
            Funcs.ResetMonEntityData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687688U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint fq = (uint)(ctx.R7 & 0xFFFFFFFFUL);
            uint fr = 0U;
            uint fs = (fq + fr) & 0xFFFFFFFFU;
            ctx.N = (fs >> 31) != 0U;
            ctx.Z = fs == 0U;
            ctx.C = fs < fq;
            ctx.V = (((fq ^ fs) & (fr ^ fs)) >> 31) != 0U;
            ctx.R0 = fs;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687695U;
            Funcs.sub_8069E0C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687694U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            uint ft = (uint)(ctx.R7 & 0xFFFFFFFFUL);
            uint fu = 0U;
            uint fv = (ft + fu) & 0xFFFFFFFFU;
            ctx.C = fv < ft;
            ctx.V = (((ft ^ fv) & (fu ^ fv)) >> 31) != 0U;
            ctx.R0 = fv;
            uint fw = 7U;
            ctx.N = (fw >> 31) != 0U;
            ctx.Z = fw == 0U;
            ctx.R1 = fw;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687703U;
            Funcs.sub_806CCB4(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687702U)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
            // R2 is loaded from a fixed word; the message call receives the caller's R0 from R8
            // and the R7 structure in R1.
            ctx.R0 = 135258860U;
            ctx.R2 = Word(ctx.R0, 473504825U);
            ctx.R0 = (uint)(ctx.R8 & 0xFFFFFFFFUL);
            uint fx = (uint)(ctx.R7 & 0xFFFFFFFFUL);
            uint fy = 0U;
            uint fz = (fx + fy) & 0xFFFFFFFFU;
            ctx.N = (fz >> 31) != 0U;
            ctx.Z = fz == 0U;
            ctx.C = fz < fx;
            ctx.V = (((fx ^ fz) & (fy ^ fz)) >> 31) != 0U;
            ctx.R1 = fz;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687715U;
            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687714U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint ga = (uint)(ctx.R7 & 0xFFFFFFFFUL);
            uint gb = 0U;
            uint gc = (ga + gb) & 0xFFFFFFFFU;
            ctx.N = (gc >> 31) != 0U;
            ctx.Z = gc == 0U;
            ctx.C = gc < ga;
            ctx.V = (((ga ^ gc) & (gb ^ gc)) >> 31) != 0U;
            ctx.R0 = gc;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687721U;
            Funcs.sub_8042A44(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687720U)) { return; }
            // sub_8083D78 receives the registers exactly as sub_8042A44 left them; nothing is set
            // up for it here.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134687725U;
            Funcs.sub_8083D78(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687724U)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // 158 shifted left once is 316; any other value skips to the epilogue, so no tile scan
            // or spawn happens.
            ctx.R0 = 158U;
            ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFFUL) << 1);
            uint gd = (uint)(ctx.R5 & 0xFFFFFFFFUL);
            uint ge = (uint)(ctx.R0 & 0xFFFFFFFFUL);
            uint gf = gd - ge;
            ctx.N = (gf >> 31) != 0U;
            ctx.Z = gf == 0U;
            ctx.C = gd >= ge;
            ctx.V = (((gd ^ ge) & (gd ^ gf)) >> 31) != 0U;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 1, 0, 1);
                // R5 is the table index and R4 walks the table four bytes per entry, each entry
                // being two signed halfwords.
                ctx.R5 = 0U;
                ctx.R4 = 135218248U;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint gg = (uint)(ctx.R5 & 0xFFFFFFFFUL);
                    uint gh = 7U;
                    uint gi = gg - gh;
                    ctx.N = (gi >> 31) != 0U;
                    ctx.Z = gi == 0U;
                    ctx.C = gg >= gh;
                    ctx.V = (((gg ^ gh) & (gg ^ gi)) >> 31) != 0U;
                    // Signed greater-than: the loop leaves once R5 exceeds 7, so at most eight
                    // entries, indices 0 to 7, are tried.
                    if (!ctx.Z && ctx.N == ctx.V)
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    }
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 0, 4, 0, 4);
                    ctx.R1 = 0U;
                    uint gj = (uint)(ctx.R1 & 0xFFFFFFFFUL);
                    // GetTile gets the entry's first halfword plus the signed halfword at R7
                    // offset 4 in R0, and the second plus offset 6 in R1; entry (-1, 2) with
                    // values (10, 20) gives (9, 22).
                    ctx.R0 = SignedHalfword(ctx.R4 + gj, 1589206713U);
                    ctx.R2 = 4U;
                    uint gk = (uint)(ctx.R2 & 0xFFFFFFFFUL);
                    ctx.R1 = SignedHalfword(ctx.R7 + gk, 587342594U);
                    ctx.R0 = (uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + (uint)(ctx.R1 & 0xFFFFFFFFUL)) & 0xFFFFFFFFU;
                    ctx.R3 = 2U;
                    uint gl = (uint)(ctx.R3 & 0xFFFFFFFFUL);
                    ctx.R1 = SignedHalfword(ctx.R4 + gl, 1593466618U);
                    ctx.R3 = 6U;
                    uint gm = (uint)(ctx.R3 & 0xFFFFFFFFUL);
                    ctx.R2 = SignedHalfword(ctx.R7 + gm, 4158060502U);
                    uint gn = (uint)(ctx.R1 & 0xFFFFFFFFUL);
                    uint go = (uint)(ctx.R2 & 0xFFFFFFFFUL);
                    uint gp = (gn + go) & 0xFFFFFFFFU;
                    ctx.N = (gp >> 31) != 0U;
                    ctx.Z = gp == 0U;
                    ctx.C = gp < gn;
                    ctx.V = (((gn ^ gp) & (go ^ gp)) >> 31) != 0U;
                    ctx.R1 = gp;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134687785U;
                    Funcs.GetTile(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687784U)) { return; }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    uint gq = (uint)(ctx.R0 & 0xFFFFFFFFUL);
                    uint gr = 0U;
                    uint gs = (gq + gr) & 0xFFFFFFFFU;
                    ctx.N = (gs >> 31) != 0U;
                    ctx.Z = gs == 0U;
                    ctx.C = gs < gq;
                    ctx.V = (((gq ^ gs) & (gr ^ gs)) >> 31) != 0U;
                    ctx.R1 = gs;
                    // sub_807034C receives 317 in R0 and the GetTile result in R1.
                    ctx.R0 = 317U;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134687793U;
                    Funcs.sub_807034C(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687792U)) { return; }
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // Only the low byte of the result counts: a result of 0x100 shifts to zero and
                    // ends the scan with R5 still naming the current entry.
                    ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFFUL) << 24);
                    uint gt = (uint)(ctx.R0 & 0xFFFFFFFFUL);
                    uint gu = 0U;
                    uint gv = gt - gu;
                    ctx.N = (gv >> 31) != 0U;
                    ctx.Z = gv == 0U;
                    ctx.C = gt >= gu;
                    ctx.V = (((gt ^ gu) & (gt ^ gv)) >> 31) != 0U;
                    if (ctx.Z)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // Events are serviced on every pass, so a long scan does not hold back
                    // scheduled events.
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    ctx.R4 = (uint)(ctx.R4 & 0xFFFFFFFFUL) + 4U;
                    ctx.R5 = (uint)(ctx.R5 & 0xFFFFFFFFUL) + 1U;
                }
                // Both exits arrive here: after all eight entries with R5 at 8, or early with R5
                // at the entry that stopped the scan.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                ctx.R0 = 317U;
                // 317 is kept in R8 so it can be written into the request after the call; the
                // caller's R8 comes back from the stack in the epilogue.
                ctx.R8 = (uint)(ctx.R0 & 0xFFFFFFFFUL);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134687807U;
                Funcs.CanMonsterBeSpawnedHere(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687806U)) { return; }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = (uint)((ctx.R0 & 0xFFFFFFFFUL) << 24);
                uint gw = (uint)(ctx.R0 & 0xFFFFFFFFUL);
                uint gx = 0U;
                uint gy = gw - gx;
                ctx.N = (gy >> 31) != 0U;
                ctx.Z = gy == 0U;
                ctx.C = gw >= gx;
                ctx.V = (((gw ^ gx) & (gw ^ gy)) >> 31) != 0U;
                // A zero low byte from CanMonsterBeSpawnedHere skips building the request.
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += 6 + CPUTiming.ROMFetch(8, 4, 4, 9, 1);
                    // Builds the request at R13 + 12: halfword 317 at +0, byte 0 at +2, word 0 at
                    // +4, the R6 offset-9 byte as a halfword at +8, coordinates at +12 and +14,
                    // byte 0 at +16.
                    ctx.R0 = (uint)(ctx.R13 & 0xFFFFFFFFUL) + 12U;
                    ctx.R3 = 0U;
                    ctx.R4 = 0U;
                    ctx.R1 = (uint)(ctx.R8 & 0xFFFFFFFFUL);
                    Memory.Write16((uint)(ctx.R0 & 0xFFFFFFFFUL), (ushort)(ctx.R1 & 0xFFFFUL));
                    ctx.R1 = Memory.Read8(ctx.R6 + 9U, 1887662211U);
                    Memory.Write16((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 8U), (ushort)(ctx.R1 & 0xFFFFUL));
                    Memory.Write8((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 2U), (byte)(ctx.R3 & 0xFFUL));
                    ctx.R1 = 135218248U;
                    // R2 = table base + R5 × 4, e.g. R5 = 3 selects the entry at base + 12.
                    ctx.R2 = (uint)(ctx.R5 & 0xFFFFFFFFUL) << 2;
                    ctx.R2 = (uint)(ctx.R2 & 0xFFFFFFFFUL) + (uint)(ctx.R1 & 0xFFFFFFFFUL);
                    // These reads are unsigned where the loop's were signed; the low 16 bits of
                    // each sum, the only part stored, match either way.
                    ctx.R1 = Halfword(ctx.R7 + 4U, 424221001U);
                    ctx.R5 = Halfword(ctx.R2, 2172748161U);
                    ctx.R1 = (uint)((uint)(ctx.R1 & 0xFFFFFFFFUL) + (uint)(ctx.R5 & 0xFFFFFFFFUL));
                    Memory.Write16((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 12U), (ushort)(ctx.R1 & 0xFFFFUL));
                    ctx.R1 = Halfword(ctx.R7 + 6U, 411637897U);
                    ctx.R2 = Halfword(ctx.R2 + 2U, 2176942529U);
                    uint gz = (uint)(ctx.R1 & 0xFFFFFFFFUL);
                    uint ha = (uint)(ctx.R2 & 0xFFFFFFFFUL);
                    uint hb = (gz + ha) & 0xFFFFFFFFU;
                    ctx.C = hb < gz;
                    ctx.V = (((gz ^ hb) & (ha ^ hb)) >> 31) != 0U;
                    ctx.R1 = hb;
                    Memory.Write16((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 14U), (ushort)(ctx.R1 & 0xFFFFUL));
                    Memory.Write32((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 4U), (uint)(ctx.R4 & 0xFFFFFFFFUL));
                    Memory.Write8((uint)((uint)(ctx.R0 & 0xFFFFFFFFUL) + 16U), (byte)(ctx.R3 & 0xFFUL));
                    uint hc = 1U;
                    ctx.N = (hc >> 31) != 0U;
                    ctx.Z = hc == 0U;
                    // SpawnWildMon receives the request address in R0 and 1 in R1.
                    ctx.R1 = hc;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134687861U;
                    Funcs.SpawnWildMon(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134687860U)) { return; }
                }
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 32-byte area, pops the saved R8 through R3, then R4–R7, then the pushed
            // R14 value into R0 as the jump target.
            ctx.R13 = ctx.R13 + 32U;
            uint hd = ctx.R13;
            uint he = hd;
            ctx.R3 = Memory.Read32(he, 3169893616U);
            ctx.R13 = hd + 4U;
            ctx.R8 = (uint)(ctx.R3 & 0xFFFFFFFFUL);
            uint hf = ctx.R13;
            uint hg = hf;
            ctx.R4 = Memory.Read32(hg, 1191200512U);
            ctx.R5 = Memory.Read32(hg + 4U, 1191200512U);
            ctx.R6 = Memory.Read32(hg + 8U, 1191200512U);
            ctx.R7 = Memory.Read32(hg + 12U, 1191200512U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(hg, 4);
            ctx.R13 = hf + 16U;
            uint hh = ctx.R13;
            uint hi = hh;
            ctx.R0 = Memory.Read32(hi, 20775229U);
            ctx.R13 = hh + 4U;
            uint hj = (uint)(ctx.R0 & 0xFFFFFFFFUL);
            Scheduler.Cycles += CPUTiming.JumpCycles(hj, (hj & 1U) != 0U);
            if ((hj & ~1U) != _return)
            {
                // Unsigned wrap means only targets in the 270-byte window starting at the constant
                // throw; other mismatches go to IndirectJump.
                if ((hj & ~1U) - 134687610U < 270U)
                {
                    throw Recomp.JumpError(nameof(sub_8072B78), 134687870U, hj);
                }
                Recomp.IndirectJump(ctx, hj);
            }
        }
    }
}
