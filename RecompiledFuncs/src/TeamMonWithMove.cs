/*
 * Four routines run against an emulated register file (ctx.R0 to R14 plus the N, Z, C and V flags)
 * and a shared Memory. Each step adds its cost to Scheduler.Cycles, and Recomp.HandleEvents runs
 * whenever the count reaches Scheduler.NextEvent. Each routine takes arguments in R0 and R1, saves
 * the registers it uses on the emulated stack and leaves its result in R0. It then pops the saved
 * return address and either simply returns or, if that address differs from the incoming R14,
 * passes it to Recomp.IndirectJump. Before calling another routine, each one sets R14 and stops
 * early when an unwind cannot resume at that point.
 */
namespace RecompiledFuncs {

using System;
using System.Runtime.CompilerServices;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;
using LibRecomp;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;

public static partial class Funcs {

// Translated functions
public static partial class Original {

/// <summary>
/// Returns 1 in R0 if any of 413 records (indices 0 to 412) meets three tests, otherwise 0. The two
/// low bits of the record's first halfword must both be set. One of its four 8-byte slots, starting
/// 44 bytes in, must have bit 0 of its first byte set. That slot's halfword at offset 2 must equal
/// the low 16 bits of R0.
/// </summary>
public static void TeamMonWithMove(RecompContext ctx) {
  uint _lr_masked = (ctx.R14 & ~1u);
  Scheduler.Cycles += 2 + ROMFetch(4, 2, 2, 1, 1);
  if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
  }
  // Pushes R4 to R7 and R14 as five words below R13 (32 − 12 = 20 bytes), lowest register at the
  // lowest address, matching the pop order at the end. SequentialSaving then refunds cycles
  // because the five writes run back to back.
  Memory.Write32((ctx.R13 - (32u - 12u)), ctx.R4);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 4, ctx.R5);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 8, ctx.R6);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 12, ctx.R7);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 16, ctx.R14);
  Scheduler.Cycles -= SequentialSaving((ctx.R13 - (32u - 12u)), 5);
  ctx.R13 = ctx.R13 - (32u - 12u);
  // Shifting left then right by 16 keeps only the low halfword, so 0x00010123 becomes 0x0123, and
  // only those bits are compared with slot values.
  ctx.R0 = ctx.R0<<(16);
  ctx.R6 = ctx.R0>>(16);
  ctx.R4 = 0u;
  // R12 holds the table base, read as a word from a fixed address; it stays fixed while R4 counts
  // records.
  ctx.R0 = 33797212u;
  ctx.R0 = Word(ctx.R0, 654386945u);
  ctx.R12 = ctx.R0;
  // R7 = 1 is the bit mask for both flag tests on each record's first halfword.
  ctx.R7 = 1u;
  uint prospective;
  uint ra;
  uint rb;
  uint rc;
  uint rd;
  uint re;
  uint rf;
  uint rg;
  uint rh;
  uint ri;
  uint rj;
  uint rk;
  uint rl;
  uint rm;
  bool found = false;
  while (true) {
    Scheduler.Cycles += 1 + ROMFetch(5, 0, 2, 0, 2);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
      Recomp.HandleEvents(ctx);
    }
    ctx.R0 = 88u;
    Scheduler.Cycles += Multiply(ctx.R0);
    // Record address = base + R4 × 88; for R4 = 2 that is base + 176.
    prospective = ctx.R4 * ctx.R0;
    ctx.R0 = prospective;
    ctx.R2 = ctx.R12;
    ctx.R1 = ctx.R2 + ctx.R0;
    // R1 keeps the record address while R2 gets the record's first halfword.
    ctx.R2 = Halfword(ctx.R1, 1074806800u);
    ctx.R0 = ctx.R7;
    ctx.R0 = ctx.R0 & ctx.R2;
    ra = ctx.R0;
    ctx.Z = ra == 0u;
    if (ctx.Z) {
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
      // Second test: bit 1 of the same halfword, reached by shifting right once and masking with
      // R7.
      ctx.R0 = ctx.R2>>(1);
      ctx.R0 = ctx.R0 & ctx.R7;
      rb = ctx.R0;
      ctx.Z = rb == 0u;
      if (ctx.Z) {
        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
      } else {
        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
        ctx.R3 = 0u;
        ctx.R5 = 1u;
        // R2 walks the slots at record + 44, + 52, + 60 and + 68, while R3 counts them.
        ctx.R2 = ctx.R1;
        ctx.R2 = ctx.R2 + 44u;
        while (true) {
          Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
          if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
          }
          ctx.R1 = Memory.Read8(ctx.R2, 1074282504u);
          ctx.R0 = ctx.R5;
          ctx.R0 = ctx.R0 & ctx.R1;
          rc = ctx.R0;
          ctx.Z = rc == 0u;
          if (ctx.Z) {
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
          } else {
            Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            // Compares the slot's halfword at offset 2 with the target. C and V are set as a CPU
            // compare would set them, but only Z picks the branch.
            ctx.R0 = Halfword(ctx.R2 + 2u, 3506753796u);
            rd = ctx.R0;
            re = ctx.R6;
            rf = (uint)(rd - re);
            ctx.Z = rf == 0u;
            ctx.C = rd >= re;
            ctx.V = (int)((rd ^ re) & (rd ^ rf)) < 0;
            if (!ctx.Z) {
              Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
              Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
              rg = 1u;
              ctx.N = (int)(rg) < 0;
              ctx.Z = rg == 0u;
              ctx.R0 = rg;
              Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
              // found skips the outer loop's counter step and the zero result after the loop, so
              // R0 stays 1.
              found = true;
              break;
            }
          }
          Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
          ctx.R2 = ctx.R2 + 8u;
          ctx.R3 = ctx.R3 + 1u;
          rh = ctx.R3;
          ri = 3u;
          rj = (uint)(rh - ri);
          ctx.N = (int)(rj) < 0;
          ctx.Z = rj == 0u;
          ctx.V = (int)((rh ^ ri) & (rh ^ rj)) < 0;
          // Signed greater-than (Z clear and N equal to V): the inner loop stops once R3 reaches
          // 4, after slots 0 to 3.
          if (!ctx.Z && ctx.N == ctx.V) break;
          Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
        }
      }
    }
    if (found) break;
    Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
    ctx.R4 = ctx.R4 + 1u;
    ctx.R0 = 206u;
    // 206 << 1 = 412, so the outer loop ends once R4 passes 412, giving 413 records.
    ctx.R0 = ctx.R0<<(1);
    rk = ctx.R4;
    rl = ctx.R0;
    rm = (uint)(rk - rl);
    ctx.N = (int)(rm) < 0;
    ctx.Z = rm == 0u;
    ctx.C = rk >= rl;
    ctx.V = (int)((rk ^ rl) & (rk ^ rm)) < 0;
    if (!ctx.Z && ctx.N == ctx.V) break;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  }
  // Reached without a match only after every record has been scanned; R0 becomes 0 and Z is set.
  if (!found) {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    uint rn = 0u;
    ctx.N = (int)(rn) < 0;
    ctx.Z = rn == 0u;
    ctx.R0 = rn;
  }
  Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
  uint _sp = ctx.R13;
  // Restores R4 to R7 from the four words pushed on entry, then pops the saved return address into
  // R1.
  ctx.R4 = Memory.Read32(_sp, 1191724808u);
  ctx.R5 = Memory.Read32(_sp + 4, 1191724808u);
  ctx.R6 = Memory.Read32(_sp + 8, 1191724808u);
  ctx.R7 = Memory.Read32(_sp + 12, 1191724808u);
  Scheduler.Cycles -= SequentialSaving(_sp, 4);
  ctx.R13 = _sp + 16;
  ctx.R1 = Memory.Read32(ctx.R13, 0u);
  ctx.R13 += 4;
  uint ___target = ctx.R1;
  Scheduler.Cycles += JumpCycles(___target, (___target & 1u) != 0);
  // A return to the incoming R14 ends the method normally. Otherwise unsigned subtraction makes
  // the test true only for targets from 134809634 up to 100 bytes past it, which raise JumpError;
  // any other target goes to IndirectJump.
  if ((___target & ~1u) != _lr_masked) {
    if (((___target & ~1u) - 134809634u) < 100u) throw Recomp.JumpError("TeamMonWithMove", 134809732u, ___target);
    Recomp.IndirectJump(ctx, ___target);
  }
}

/// <summary>
/// Treats R0 as a zero-terminated destination string and R1 as a source string. It counts newline
/// bytes (value 10) in the destination and appends newlines until that count is a multiple of 3. It
/// then copies the source after them and writes a new terminator.
/// </summary>
public static void AppendWithNewLines(RecompContext ctx) {
  uint _lr_masked = (ctx.R14 & ~1u);
  Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
  if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
  }
  Memory.Write32((ctx.R13 - (32u - 12u)), ctx.R4);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 4, ctx.R5);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 8, ctx.R6);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 12, ctx.R7);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 16, ctx.R14);
  Scheduler.Cycles -= SequentialSaving((ctx.R13 - (32u - 12u)), 5);
  ctx.R13 = ctx.R13 - (32u - 12u);
  // R4 becomes the write cursor, R5 the source cursor and R6 the newline count.
  ctx.R4 = ctx.R0;
  ctx.R5 = ctx.R1;
  ctx.R6 = 0u;
  Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  uint ra;
  uint rd;
  uint rg;
  uint rh;
  uint ri;
  uint rj;
  uint rk;
  uint rl;
  uint rm;
  uint rn;
  uint ro;
  uint rp;
  uint rq;
  uint rr;
  while (true) {
    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    // Stops at the terminator, leaving R4 on it so later writes overwrite it; an empty destination
    // leaves R6 at 0.
    ctx.R0 = Memory.Read8(ctx.R4, 3522679287u);
    rd = ctx.R0;
    ctx.Z = rd == 0u;
    if (ctx.Z) break;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
      Recomp.HandleEvents(ctx);
    }
    // The same byte is read a second time for the newline test.
    ctx.R0 = Memory.Read8(ctx.R4, 3506491648u);
    ra = (uint)(ctx.R0 - 10u);
    ctx.Z = ra == 0u;
    if (!ctx.Z) {
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
      ctx.R6 = ctx.R6 + 1u;
    }
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    ctx.R4 = ctx.R4 + 1u;
  }
  Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
  // R7 keeps the source's first byte; if it is zero the source is empty and the copy loop is
  // skipped.
  ctx.R7 = Memory.Read8(ctx.R5, 537534474u);
  Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  while (true) {
    Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
    rg = ctx.R6;
    ri = 0u;
    rh = (uint)(rg + ri);
    ctx.C = rh < rg;
    ctx.V = (int)((rg ^ rh) & (ri ^ rh)) < 0;
    ctx.R0 = rh;
    rj = 3u;
    ctx.N = (int)(rj) < 0;
    ctx.Z = rj == 0u;
    ctx.R1 = rj;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    // R14 carries the resume point for __modsi3, which returns R6 modulo 3 in R0 with R1 = 3.
    ctx.R14 = 134809783u;
    Funcs.__modsi3(ctx);
    // If an unwind is in progress and cannot resume here, the method returns at once without its
    // restore steps.
    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134809782u)) return;
    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
    rk = ctx.R0;
    ctx.Z = rk == 0u;
    // Example: 4 newlines gives 4 mod 3 = 1, so one is written; 5 gives 2, so another; 6 gives 0
    // and the loop ends, with two added in all. A count already divisible by 3, including 0, adds
    // none.
    if (ctx.Z) break;
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    Scheduler.Cycles += ROMFetch(2, 1, 1, 0, 0);
    if (Scheduler.Cycles >= Scheduler.NextEvent) {
      Recomp.HandleEvents(ctx);
    }
    ctx.R0 = 10u;
    Memory.Write8(ctx.R4, (byte)ctx.R0);
    ctx.R4 = ctx.R4 + 1u;
    ctx.R6 = ctx.R6 + 1u;
  }
  Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
  ctx.R1 = ctx.R7;
  // Shifting the saved byte left by 24 makes the zero test look only at its low 8 bits.
  ctx.R0 = ctx.R1<<(24);
  rl = ctx.R0;
  rm = 0u;
  rn = (uint)(rl - rm);
  ctx.Z = rn == 0u;
  ctx.C = rl >= rm;
  ctx.V = (int)((rl ^ rm) & (rl ^ rn)) < 0;
  if (ctx.Z) {
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  } else {
    while (true) {
      Scheduler.Cycles += 1 + ROMFetch(2, 1, 2, 0, 1);
      if (Scheduler.Cycles >= Scheduler.NextEvent) {
        Recomp.HandleEvents(ctx);
      }
      // Writes the byte already in R1 before reading the next one, so the source terminator is not
      // copied here; the closing zero is written after the loop.
      Memory.Write8(ctx.R4, (byte)ctx.R1);
      ctx.R4 = ctx.R4 + 1u;
      ctx.R5 = ctx.R5 + 1u;
      ctx.R1 = Memory.Read8(ctx.R5, 3522810361u);
      ro = ctx.R1;
      rp = 0u;
      rq = (uint)(ro - rp);
      ctx.Z = rq == 0u;
      ctx.C = ro >= rp;
      ctx.V = (int)((ro ^ rp) & (ro ^ rq)) < 0;
      if (ctx.Z) break;
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    }
  }
  Scheduler.Cycles += 2 + ROMFetch(1, 1, 1, 2, 0);
  rr = 0u;
  ctx.N = (int)(rr) < 0;
  ctx.Z = rr == 0u;
  ctx.R0 = rr;
  // Writes the closing terminator at the cursor, whether or not anything was appended.
  Memory.Write8(ctx.R4, (byte)ctx.R0);
  uint ____sp = ctx.R13;
  ctx.R4 = Memory.Read32(____sp, 1191200512u);
  ctx.R5 = Memory.Read32(____sp + 4, 1191200512u);
  ctx.R6 = Memory.Read32(____sp + 8, 1191200512u);
  ctx.R7 = Memory.Read32(____sp + 12, 1191200512u);
  Scheduler.Cycles -= SequentialSaving(____sp, 4);
  ctx.R13 = ____sp + 16;
  // The return address is popped into R0, so R0 holds that address when the method ends.
  ctx.R0 = Memory.Read32(ctx.R13, 3036722432u);
  ctx.R13 += 4;
  uint __target = ctx.R0;
  Scheduler.Cycles += JumpCycles(__target, (__target & 1u) != 0);
  if ((__target & ~1u) != _lr_masked) {
    // Same return check as in TeamMonWithMove, with a window of 78 bytes from 134809738.
    if (((__target & ~1u) - 134809738u) < 78u) throw Recomp.JumpError("AppendWithNewLines", 134809814u, __target);
    Recomp.IndirectJump(ctx, __target);
  }
}

/// <summary>
/// Takes a pointer to a two-byte record in R0 and returns in R0 a byte looked up through it, or 1
/// when the record fails either range check.
/// </summary>
public static void GetDungeonLocMissionDifficulty(RecompContext ctx) {
  uint _lr_masked = (ctx.R14 & ~1u);
  Scheduler.Cycles += 1 + ROMFetch(1, 1, 2, 0, 1);
  if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
  }
  Memory.Write32((ctx.R13 - 4), ctx.R14);
  ctx.R13 = ctx.R13 - 4;
  ctx.R2 = ctx.R0;
  // Compares the first byte with 62 unsigned. Values above 62 (C set, Z clear) go straight to the
  // fallback 1, so only 0 to 62 continue.
  ctx.R0 = Memory.Read8(ctx.R2, 3625113618u);
  uint ra = ctx.R0;
  uint rb = 62u;
  uint rc = (uint)(ra - rb);
  ctx.Z = rc == 0u;
  ctx.C = ra >= rb;
  ctx.V = (int)((ra ^ rb) & (ra ^ rc)) < 0;
  uint ri;
  uint rj;
  uint rk;
  uint rl;
  uint rm;
  uint rn;
  bool found = false;
  if (ctx.C && !ctx.Z) {
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  } else {
    Scheduler.Cycles += 4 + ROMFetch(2, 1, 2, 2, 2);
    ctx.R0 = 135296936u;
    ctx.R3 = Memory.Read8(ctx.R2, 2018605137u);
    ctx.R0 = ctx.R3 + ctx.R0;
    ctx.R1 = Memory.Read8(ctx.R2 + 1u, 1115767425u);
    // Reads a per-first-byte limit from a byte table at a fixed address, indexed by the first
    // byte.
    ctx.R0 = Memory.Read8(ctx.R0, 3523990027u);
    ri = ctx.R1;
    rj = ctx.R0;
    rk = (uint)(ri - rj);
    ctx.C = ri >= rj;
    ctx.V = (int)((ri ^ rj) & (ri ^ rk)) < 0;
    // Unsigned compare: the second byte must be below that limit. Example: with a limit of 3, a
    // second byte of 2 passes, while 3 fails and returns 1.
    if (ctx.C) {
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += 4 + ROMFetch(2, 1, 3, 1, 3);
      ctx.R1 = 135299204u;
      // First byte × 4 indexes a table of word pointers; the result is the byte at that pointer
      // plus the second byte.
      ctx.R0 = ctx.R3<<(2);
      ctx.R0 = ctx.R0 + ctx.R1;
      ctx.R1 = Memory.Read8(ctx.R2 + 1u, 406853696u);
      ctx.R0 = Word(ctx.R0, 2013296640u);
      rl = ctx.R0;
      rm = ctx.R1;
      rn = (uint)(rl + rm);
      ctx.N = (int)(rn) < 0;
      ctx.Z = rn == 0u;
      ctx.C = rn < rl;
      ctx.V = (int)((rl ^ rn) & (rm ^ rn)) < 0;
      ctx.R0 = rn;
      ctx.R0 = Memory.Read8(ctx.R0, 2007529384u);
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
      found = true;
    }
  }
  if (!found) {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    uint ro = 1u;
    ctx.N = (int)(ro) < 0;
    ctx.Z = ro == 0u;
    ctx.R0 = ro;
  }
  Scheduler.Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
  uint _sp = ctx.R13;
  // Only R14 was pushed, so a single word is popped as the return address.
  ctx.R1 = Memory.Read32(_sp, 0u);
  ctx.R13 = _sp + 4;
  uint ___target = ctx.R1;
  Scheduler.Cycles += JumpCycles(___target, (___target & 1u) != 0);
  if ((___target & ~1u) != _lr_masked) {
    // Target check window: 52 bytes from 134809818.
    if (((___target & ~1u) - 134809818u) < 52u) throw Recomp.JumpError("GetDungeonLocMissionDifficulty", 134809868u, ___target);
    Recomp.IndirectJump(ctx, ___target);
  }
}

/// <summary>
/// Takes a two-byte record pointer in R0 and a value in R1. If the record passes the same range
/// checks as GetDungeonLocMissionDifficulty, it returns the byte result of GetRandomItemForSet;
/// otherwise it returns 70.
/// </summary>
public static void GetRandomItemForValidDungeonLoc(RecompContext ctx) {
  uint _lr_masked = (ctx.R14 & ~1u);
  Scheduler.Cycles += 1 + ROMFetch(4, 2, 2, 0, 1);
  if (Scheduler.Cycles >= Scheduler.NextEvent) {
    Recomp.HandleEvents(ctx);
  }
  Memory.Write32((ctx.R13 - (32u - 12u)), ctx.R4);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 4, ctx.R5);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 8, ctx.R6);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 12, ctx.R7);
  Memory.Write32((ctx.R13 - (32u - 12u)) + 16, ctx.R14);
  Scheduler.Cycles -= SequentialSaving((ctx.R13 - (32u - 12u)), 5);
  ctx.R13 = ctx.R13 - (32u - 12u);
  ctx.R5 = ctx.R0;
  ctx.R7 = ctx.R1;
  // R4 = 9999 is the argument to both RandInt calls; each add of zero copies it into R0 and sets
  // flags.
  ctx.R4 = 9999u;
  uint rl = ctx.R4;
  uint rm = 0u;
  uint rn = (uint)(rl + rm);
  ctx.N = (int)(rn) < 0;
  ctx.Z = rn == 0u;
  ctx.C = rn < rl;
  ctx.V = (int)((rl ^ rn) & (rm ^ rn)) < 0;
  ctx.R0 = rn;
  Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 134809887u;
  Funcs.RandInt(ctx);
  if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134809886u)) return;
  Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
  // The first random result is kept in R6 as the second argument to GetRandomItemForSet.
  ctx.R6 = ctx.R0;
  uint ro = ctx.R4;
  uint rp = 0u;
  uint rq = (uint)(ro + rp);
  ctx.N = (int)(rq) < 0;
  ctx.Z = rq == 0u;
  ctx.C = rq < ro;
  ctx.V = (int)((ro ^ rq) & (rp ^ rq)) < 0;
  ctx.R0 = rq;
  Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  ctx.R14 = 134809895u;
  Funcs.RandInt(ctx);
  if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134809894u)) return;
  Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
  ctx.R2 = ctx.R0;
  // Same bounds test as GetDungeonLocMissionDifficulty: the first byte must be at most 62 and the
  // second below the table limit. A failure on either returns 70.
  ctx.R0 = Memory.Read8(ctx.R5, 3625113618u);
  uint ri = ctx.R0;
  uint rj = 62u;
  uint rk = (uint)(ri - rj);
  ctx.Z = rk == 0u;
  ctx.C = ri >= rj;
  ctx.V = (int)((ri ^ rj) & (ri ^ rk)) < 0;
  uint ra;
  uint rb;
  uint rc;
  uint re;
  uint rf;
  uint rg;
  uint rh;
  bool found = false;
  if (ctx.C && !ctx.Z) {
    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
  } else {
    Scheduler.Cycles += 4 + ROMFetch(2, 1, 2, 2, 2);
    ctx.R0 = 135296936u;
    ctx.R1 = Memory.Read8(ctx.R5, 2020112488u);
    ctx.R1 = ctx.R1 + ctx.R0;
    ctx.R0 = Memory.Read8(ctx.R5 + 1u, 1116226184u);
    ctx.R1 = Memory.Read8(ctx.R1, 3523990027u);
    ra = ctx.R0;
    rb = ctx.R1;
    rc = (uint)(ra - rb);
    ctx.C = ra >= rb;
    ctx.V = (int)((ra ^ rb) & (ra ^ rc)) < 0;
    if (ctx.C) {
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
    } else {
      Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
      // Arguments: R0 = the caller's R1 and R1 = the first random value.
      ctx.R0 = ctx.R7;
      re = ctx.R6;
      rf = 0u;
      rg = (uint)(re + rf);
      ctx.N = (int)(rg) < 0;
      ctx.Z = rg == 0u;
      ctx.C = rg < re;
      ctx.V = (int)((re ^ rg) & (rf ^ rg)) < 0;
      ctx.R1 = rg;
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
      ctx.R14 = 134809925u;
      Funcs.GetRandomItemForSet(ctx);
      if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134809924u)) return;
      Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
      // Truncates the result to its low byte, so 0x1A5 becomes 0xA5. C takes bit 23 of the shifted
      // value, the last bit a 24-bit right shift moves out.
      ctx.R0 = ctx.R0<<(24);
      rh = ctx.R0>>(24);
      ctx.N = (int)(rh) < 0;
      ctx.Z = rh == 0u;
      ctx.C = (ctx.R0 & 8388608u) != 0;
      ctx.R0 = rh;
      Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
      found = true;
    }
  }
  if (!found) {
    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
    uint rt = 70u;
    ctx.N = (int)(rt) < 0;
    ctx.Z = rt == 0u;
    ctx.R0 = rt;
  }
  Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
  uint _sp = ctx.R13;
  ctx.R4 = Memory.Read32(_sp, 1191724808u);
  ctx.R5 = Memory.Read32(_sp + 4, 1191724808u);
  ctx.R6 = Memory.Read32(_sp + 8, 1191724808u);
  ctx.R7 = Memory.Read32(_sp + 12, 1191724808u);
  Scheduler.Cycles -= SequentialSaving(_sp, 4);
  ctx.R13 = _sp + 16;
  ctx.R1 = Memory.Read32(ctx.R13, 3037771024u);
  ctx.R13 += 4;
  uint ___target = ctx.R1;
  Scheduler.Cycles += JumpCycles(___target, (___target & 1u) != 0);
  if ((___target & ~1u) != _lr_masked) {
    // Target check window: 74 bytes from 134809874.
    if (((___target & ~1u) - 134809874u) < 74u) throw Recomp.JumpError("GetRandomItemForValidDungeonLoc", 134809946u, ___target);
    Recomp.IndirectJump(ctx, ___target);
  }
}

};
};
};
