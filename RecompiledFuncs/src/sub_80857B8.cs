/*
 * Walks 20 word entries found through the pointer stored at 0x203B418, at offset 0x135CC. For each
 * entry EntityIsValid accepts, it reads the structure that same pointer names and continues only
 * when that structure's bytes at +4 and +2 are both zero. It then calls UpdateEntityPixelPos,
 * writes three fields into the object named by the entry's word at +112, and calls sub_806CE68. R8
 * and R9 carry the global address and a table base through the whole loop. For that reason they
 * are saved along with R4-R7 and R14, and restored in reverse order at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static unsafe partial class Funcs {
    public static partial class Original {
        public static void sub_80857B8(RecompContext ctx)
        {
            uint restoreAddr = ctx.R14 & ~1u;
            Scheduler.Cycles += 2+CPUTiming.ROMFetch(3, 4, 4, 0, 2);
            if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            uint sp848 = ctx.R13;
            // Pushes R4-R7 and R14, 20 bytes in total.
            uint ea804 = (uint)(sp848 - 20);
            Memory.Write32(ea804, ctx.R4);
            Memory.Write32(ea804+4, ctx.R5);
            Memory.Write32(ea804+8, ctx.R6);
            Memory.Write32(ea804+12, ctx.R7);
            Memory.Write32(ea804+16, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea804, 5);
            ctx.R13 = (uint)(sp848 - 20);
            // R8 and R9 are copied through R6 and R7 and pushed as a second 8-byte block. The
            // epilogue pops this block first to mirror that order.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint sp850 = ctx.R13;
            uint ea812 = (uint)(sp850 - 8);
            Memory.Write32(ea812, ctx.R6);
            Memory.Write32(ea812+4, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea812, 2);
            ctx.R13 = (uint)(sp850 - 8);
            ctx.R7 = 0;
            ctx.R0 = 0x203B418;
            // R9 holds the global address and R8 the base of a table of 4-byte records. Both are
            // reused on every pass without reloading.
            ctx.R9 = ctx.R0;
            ctx.R1 = 0x80F4448;
            ctx.R8 = ctx.R1;
            while(true) {
                Scheduler.Cycles += 3+CPUTiming.ROMFetch(5, 1, 3, 0, 3);
                if ((long)Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R2 = ctx.R9;
                ctx.R0 = Loads.Word(ctx.R2, 0x4B224B22);
                // Entry address = word at R9 + 0x135CC + index * 4.
                ctx.R1 = ctx.R7 << 2;
                ctx.R3 = 0x135CC;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R6 = Loads.Word(ctx.R0, 0xF7BFF7BF);
                uint op850 = ctx.R6;
                uint op1021 = (uint)0;
                uint sum1062 = (uint)(op850 + op1021);
                ctx.N = (int)sum1062 < 0;
                ctx.Z = sum1062 == 0;
                ctx.C = sum1062 < op850;
                ctx.V = (int)((op850 ^ sum1062) & (op1021 ^ sum1062)) < 0;
                ctx.R0 = sum1062;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x80857DF;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80857DE)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of EntityIsValid's result decides the branch.
                ctx.R0 = ctx.R0 << 24;
                uint masked850 = ctx.R0;
                ctx.Z = masked850 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 3+CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                    // R5 becomes the object at entry+112, and R1 the structure pointed to by
                    // 0x203B418.
                    ctx.R5 = Loads.Word(ctx.R6+112, 0x68016801);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = Loads.Word(ctx.R0, 0x28002800);
                    // The bytes at +4 and then +2 of that structure must both be zero. R4 keeps
                    // the +2 byte, so it is zero when it is stored further down.
                    ctx.R0 = Memory.Read8(ctx.R1+4, 0xD127D127);
                    uint op874 = ctx.R0;
                    ctx.Z = op874 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        ctx.R4 = Memory.Read8(ctx.R1+2, 0xD124D124);
                        uint op880 = ctx.R4;
                        ctx.Z = op880 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            uint op886 = ctx.R6;
                            uint op887 = 0;
                            uint sum928 = op886 + op887;
                            ctx.C = sum928 < op886;
                            ctx.V = (int)((op886 ^ sum928) & (op887 ^ sum928)) < 0;
                            ctx.R0 = sum928;
                            uint op890 = 0;
                            ctx.N = (int)op890 < 0;
                            ctx.Z = op890 == 0;
                            // UpdateEntityPixelPos gets the entry in R0 and zero in R1. The flags
                            // are set from that zero.
                            ctx.R1 = op890;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x80857FF;
                            Funcs.UpdateEntityPixelPos(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80857FE)) return;
                            Scheduler.Cycles += 7+CPUTiming.ROMFetch(15, 4, 7, 4, 3);
                            // 174 << 1 = 348. R4, which is zero on this path, is stored as a byte
                            // at object+348, then 99 is stored at object+254.
                            ctx.R1 = 174;
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R5 + ctx.R1;
                            Memory.Write8(ctx.R0, (byte)ctx.R4);
                            ctx.R1 = ctx.R5;
                            ctx.R1 = ctx.R1 + 254;
                            ctx.R0 = 99;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R2 = ctx.R5;
                            ctx.R2 = ctx.R2 + 70;
                            // The byte at object+70 indexes the R8 table in 4-byte steps. For
                            // example, the value 5 reads the halfwords at R8+20 and R8+22.
                            ctx.R0 = Memory.Read8(ctx.R2, 0x44444440);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            // The halfword at entry+4 plus the record's first halfword, truncated
                            // to 16 bits, is stored at object+364 (182 << 1).
                            ctx.R1 = Loads.Halfword(ctx.R6+4, 0x18091809);
                            ctx.R0 = Loads.Halfword(ctx.R0, 0x23B623B6);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R3 = 182;
                            ctx.R3 = ctx.R3 << 1;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            ctx.R0 = Memory.Read8(ctx.R2, 0x44444440);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R0 = ctx.R0 + ctx.R8;
                            // The halfword at entry+6 plus the record's second halfword is stored
                            // two bytes further, at object+366.
                            ctx.R1 = Loads.Halfword(ctx.R6+6, 0x18091809);
                            ctx.R0 = Loads.Halfword(ctx.R0+2, 0x33023302);
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R3 = ctx.R3 + 2;
                            ctx.R0 = ctx.R5 + ctx.R3;
                            Memory.Write16(ctx.R0, (ushort)ctx.R1);
                            // sub_806CE68 receives the entry in R0 and the re-read byte from
                            // object+70 in R1.
                            ctx.R1 = Memory.Read8(ctx.R2, 0xF7E7F7E7);
                            uint ld1088 = ctx.R6;
                            uint op1089 = 0;
                            uint sum1090 = ld1088 + op1089;
                            ctx.N = (int)sum1090 < 0;
                            ctx.Z = sum1090 == 0;
                            ctx.C = sum1090 < ld1088;
                            ctx.V = (int)((ld1088 ^ sum1090) & (op1089 ^ sum1090)) < 0;
                            ctx.R0 = sum1090;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x8085841;
                            Funcs.sub_806CE68(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8085840)) return;
                        }
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R7 = ctx.R7 + 1;
                uint op1102 = ctx.R7;
                uint op1103 = 19;
                // Break when the index exceeds 19 (signed), so indices 0-19 run. R7 = 20 gives 1
                // and ends the loop.
                uint sum1135 = op1102 - op1103;
                ctx.N = (int)sum1135 < 0;
                ctx.Z = sum1135 == 0;
                ctx.C = op1102 >= op1103;
                ctx.V = (int)((op1102 ^ op1103) & (op1102 ^ sum1135)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 3+CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            uint ld1149 = ctx.R13;
            uint ea1152 = ld1149;
            // The saved R8 and R9 come off first through R3 and R4, because they were pushed last.
            // R4-R7 follow, then the return word.
            ctx.R3 = Memory.Read32(ea1152, 0x46A146A1);
            ctx.R4 = Memory.Read32(ea1152+4, 0x46A146A1);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1152, 2);
            ctx.R13 = (uint)(ld1149+8);
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint ld1155 = ctx.R13;
            uint ea1158 = ld1155;
            ctx.R4 = Memory.Read32(ea1158, 0x47004700);
            ctx.R5 = Memory.Read32(ea1158+4, 0x47004700);
            ctx.R6 = Memory.Read32(ea1158+8, 0x47004700);
            ctx.R7 = Memory.Read32(ea1158+12, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(ea1158, 4);
            ctx.R13 = (uint)(ld1155+16);
            uint ld1160 = ctx.R13;
            uint ea1162 = ld1160;
            ctx.R0 = Memory.Read32(ea1162, 0);
            ctx.R13 = (uint)(ld1160+4);
            uint restoreTgt = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(restoreTgt, (restoreTgt & 1) != 0);
            if ((restoreTgt & ~1u) == restoreAddr) return;
            // Targets inside the 0xA6 bytes starting at 0x80857BA throw. Any other target besides
            // the caller's return address goes through IndirectJump.
            if (((restoreTgt & ~1u) - 0x80857BA) < 0xA6) throw Recomp.JumpError("sub_80857B8", 0x8085850, restoreTgt);
            Recomp.IndirectJump(ctx, restoreTgt);
        }
    }
}
