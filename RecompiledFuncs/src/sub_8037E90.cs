/*
 * Three methods in Funcs.Original take two addresses in R0 and R1 and call sub_800D588. They
 * continue with the first address when the low byte of its result is zero, and with the second
 * otherwise. sub_8037E90 tags that record and passes it to two helpers, while sub_8037EBC and
 * sub_8037F4C copy 48 bytes of it into the address that GetMailIndex and GetMailatIndex yield,
 * then make more stores and calls; nullsub_53 only charges a fetch and returns. State lives in
 * ctx's registers and flags and in emulated memory, with Scheduler.Cycles charged as steps run.
 * After every call, a set unwinding state with a refused TryResumeAt makes the method return at
 * once, and the three larger methods end by popping their saved return address and comparing it
 * with entry R14.
 */
using LibRecomp;
using AGBModern;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.Recomp;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Stores 2 in the first byte of the chosen record, passes the record to sub_80951BC, then
        /// passes the word at its offset 16 to sub_8095274, restoring R4 and R5 before returning.
        /// </summary>
        public static void sub_8037E90(RecompContext ctx) {
            // reg_LR is the entry return address with bit 0 cleared; the exit check compares the
            // popped address against it, so an ordinary return ends the method without
            // IndirectJump.
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
            // This method checks Scheduler.NextEvent only here at entry, after charging the fetch
            // of the push.
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint reg_SP = ctx.R13;
            // push {r4, r5, lr}: three words go from SP-12 upward, lowest register at lowest
            // address, and SP drops only after the stores; e.g. SP 0x1000 gives stores at 0xFF4,
            // 0xFF8 and 0xFFC and a new SP of 0xFF4.
            uint addr_0x8037e90 = reg_SP - 12;
            Write32(addr_0x8037e90 + 0, ctx.R4);
            Write32(addr_0x8037e90 + 4, ctx.R5);
            Write32(addr_0x8037e90 + 8, ctx.R14);
            // Every multi-word transfer in this file is followed by subtracting SequentialSaving
            // for its start address and word count from the cycle total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037e90,3);
            ctx.R13 = reg_SP - 12;
            // R5 keeps the first argument across sub_800D588, whose result overwrites R0.
            ctx.R5 = ctx.R0; // mov r5, r0
            uint imm; // for conversions
            uint reg_Rs; // Rs for register ops
            uint reg_tmp; // tmp for ALU ops
            uint reg_d; // Rd for ALU ops
            // adds r4, r1, #0x0
            reg_Rs = 0u;
            reg_d = ctx.R1;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            // With zero added, reg_tmp equals reg_d, so C and V always come out false and N and Z
            // reflect the copied value: a flag-setting copy of R1 into R4.
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            ctx.R4 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            // R14 holds the return address with bit 0 set; the resume check below uses the same
            // address with bit 0 clear.
            ctx.R14 = 0x8037e9bu;
            sub_800D588(ctx);
            // When unwinding is under way and TryResumeAt refuses the address after the call, the
            // method returns at once, skipping the rest of its body and the register restore.
            if (IsUnwinding && !TryResumeAt(0x08037e9a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // lsls r0, r0, #24
            imm = 24u;
            // Shifting by 24 keeps only the low byte of sub_800D588's result, in the top bits, so
            // Z is set exactly when that byte is zero; e.g. 0x100 becomes 0 and sets Z, 0xFF
            // becomes 0xFF000000. Only Z is updated here.
            ctx.R0 <<= (int)imm;
            reg_tmp = ctx.R0;
            ctx.Z = reg_tmp == 0u;
            uint temp_4;
            // A zero low byte selects the first argument saved in R5; any other value keeps the
            // second argument already in R4. The two arms charge different fetch costs.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                temp_4 = ctx.R5;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                temp_4 = ctx.R4;
            }
            ctx.R4 = temp_4;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
            ctx.R0 = 2;
            // The byte is written before the call, so sub_80951BC receives a record whose first
            // byte is already 2.
            Write8(ctx.R4 + 0, (byte)ctx.R0);
            // adds r0, r4, #0x0
            reg_Rs = 0u;
            reg_d = ctx.R4;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            // R0 becomes the chosen record address as the argument of sub_80951BC.
            ctx.R0 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037eadu;
            sub_80951BC(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037eac)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,2,0,1);
            // The code relies on R4 still holding the chosen record after sub_80951BC; the word at
            // its offset 16 is the only argument set up for sub_8095274.
            ctx.R0 = Word(ctx.R4 + 16u, 0xf9e1f9e1u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037eb3u;
            sub_8095274(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037eb2)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            // pop {r4, r5}
            uint addr_0x8037eb2 = ctx.R13;
            // pop {r4, r5}: restores the caller's R4 and R5 from the words pushed at entry, then
            // moves SP up 8.
            ctx.R4 = Read32(addr_0x8037eb2 + 0, 0x47004700u);
            ctx.R5 = Read32(addr_0x8037eb2 + 4, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037eb2,2);
            ctx.R13 = addr_0x8037eb2 + 8;
            uint addr_0x8037eb4 = ctx.R13;
            // The saved LR is popped into R0 rather than straight into PC, so the return goes
            // through R0 and overwrites whatever sub_8095274 left there.
            ctx.R0 = Read32(addr_0x8037eb4 + 0, 0x47704770u);
            ctx.R13 = addr_0x8037eb4 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 != (ctx.R0 & ~1u));
            // A normal return pops the same address that R14 held on entry, and nothing more
            // happens; any other address has to be reached through the checks below.
            if ((ctx.R0 & ~1u) != reg_LR) {
                // Unsigned wraparound turns this into a range test: only targets 0x08037e92
                // through 0x08037eb7 raise JumpError, e.g. 0x08037eb7 gives 37 and throws,
                // 0x08037eb8 gives 38 and is jumped to, and any lower address wraps to a huge
                // value.
                if ((ctx.R0 & ~1u) - 0x08037e92u < 38u) { throw JumpError("sub_8037E90", 0x08037eb6, ctx.R0); }
                // All other targets continue through IndirectJump with the full R0, bit 0
                // included.
                IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Charges one fetch, runs pending events and returns; both sides of the jump check come
        /// from ctx.R14, so IndirectJump runs only if HandleEvents changed R14 in between.
        /// </summary>
        public static void nullsub_53(RecompContext ctx) {
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint reg_LR_tmp = ctx.R14;
            Scheduler.Cycles += CPUTiming.JumpCycles(reg_LR_tmp, reg_LR_tmp != (reg_LR_tmp & ~1u));
            if ((reg_LR_tmp & ~1u) != reg_LR) {
                IndirectJump(ctx, ctx.R14);
            }
        }
        public static void sub_8037EBC(RecompContext ctx) {
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint reg_SP = ctx.R13;
            // push {r4, r5, r6, lr}: four words from SP-16; R6 is saved because this method uses
            // it for the first argument and then as scratch.
            uint addr_0x8037ebc = reg_SP - 16;
            Write32(addr_0x8037ebc + 0, ctx.R4);
            Write32(addr_0x8037ebc + 4, ctx.R5);
            Write32(addr_0x8037ebc + 8, ctx.R6);
            Write32(addr_0x8037ebc + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037ebc,4);
            ctx.R13 = reg_SP - 16;
            // R6 keeps the first argument across sub_800D588.
            ctx.R6 = ctx.R0; // mov r6, r0
            uint imm; // for conversions
            uint reg_Rs; // Rs for register ops
            uint reg_tmp; // tmp for ALU ops
            uint reg_d; // Rd for ALU ops
            // adds r4, r1, #0x0
            reg_Rs = 0u;
            reg_d = ctx.R1;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            ctx.R4 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037ec7u;
            sub_800D588(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037ec6)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // lsls r0, r0, #24
            imm = 24u;
            // This shift sets no flags; the compare with zero below sets Z, C and V and leaves N
            // as it was.
            ctx.R0 <<= (int)imm;
            // movs r5, r4
            ctx.R5 = ctx.R4;
            reg_tmp = ctx.R0;
            reg_Rs = 0u;
            reg_d = reg_tmp - reg_Rs;
            ctx.Z = reg_d == 0;
            // Comparing with zero always sets C, since every unsigned value is at least 0, and
            // always clears V; only Z steers the choice below.
            ctx.C = reg_tmp >= reg_Rs;
            ctx.V = (((int)reg_tmp ^ (int)reg_Rs) & ((int)reg_tmp ^ (int)reg_d)) < 0;
            uint temp_5;
            uint temp_6;
            uint temp_7;
            uint temp_8;
            // A zero low byte makes R5 the first argument through adds #0, which also clears C and
            // V; otherwise R5 keeps the second argument. R5 is the source record from here on.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                temp_5 = ctx.R6;
                temp_6 = 0u;
                temp_7 = temp_5 + temp_6;
                ctx.C = temp_7 < temp_5;
                ctx.V = (((int)temp_5 ^ (int)temp_7) & ((int)temp_6 ^ (int)temp_7)) < 0;
                temp_8 = temp_7;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                temp_8 = ctx.R5;
            }
            ctx.R5 = temp_8;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
            // The word at offset 16 of the source record goes in R1, with R0 set to 1 below, as
            // the arguments of GetMailIndex.
            ctx.R1 = Word(ctx.R5 + 16u, 0xf05df05du);
            // movs r0, #0x1
            imm = 1u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037ed9u;
            GetMailIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037ed8)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // lsls r0, r0, #24
            imm = 24u;
            ctx.R0 <<= (int)imm;
            // lsrs r0, r0, #24
            imm = 24u;
            // The lsls/lsrs pair by 24 zero-extends the low byte of GetMailIndex's result, e.g.
            // 0x12345 becomes 0x45; C takes bit 23 of the left-shifted value, the last bit shifted
            // out.
            reg_tmp = ctx.R0 >> (int)imm;
            ctx.N = ((int)reg_tmp) < 0;
            ctx.Z = reg_tmp == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R0 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037ee1u;
            GetMailatIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037ee0)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5,1,2,7,1);
            // R4 keeps GetMailatIndex's result as the destination, R1 becomes the moving write
            // pointer and R0 the moving read pointer from the source record.
            ctx.R4 = ctx.R0;
            ctx.R1 = ctx.R4;
            ctx.R0 = ctx.R5;
            // ldm r0!, {r2, r3, r6}
            uint temp_9 = ctx.R0;
            // Four ldm/stm pairs of three words copy 48 bytes from source to destination, each
            // pair advancing both pointers by 12; R2, R3 and R6 are scratch, so the first argument
            // in R6 is dropped.
            ctx.R2 = Read32(temp_9 + 0, 0xc84cc84cu);
            ctx.R3 = Read32(temp_9 + 4, 0xc84cc84cu);
            ctx.R6 = Read32(temp_9 + 8, 0xc84cc84cu);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_9,3);
            ctx.R0 += 12;
            // stm r1!, {r2, r3, r6}
            uint temp_10 = ctx.R1;
            Write32(temp_10 + 0, ctx.R2);
            Write32(temp_10 + 4, ctx.R3);
            Write32(temp_10 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_10,3);
            ctx.R1 += 12;
            // ldm r0!, {r2, r3, r6}
            uint temp_11 = ctx.R0;
            ctx.R2 = Read32(temp_11 + 0, 0xc84cc84cu);
            ctx.R3 = Read32(temp_11 + 4, 0xc84cc84cu);
            ctx.R6 = Read32(temp_11 + 8, 0xc84cc84cu);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_11,3);
            ctx.R0 += 12;
            // stm r1!, {r2, r3, r6}
            uint temp_12 = ctx.R1;
            Write32(temp_12 + 0, ctx.R2);
            Write32(temp_12 + 4, ctx.R3);
            Write32(temp_12 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_12,3);
            ctx.R1 += 12;
            // ldm r0!, {r2, r3, r6}
            uint temp_13 = ctx.R0;
            ctx.R2 = Read32(temp_13 + 0, 0xc84cc84cu);
            ctx.R3 = Read32(temp_13 + 4, 0xc84cc84cu);
            ctx.R6 = Read32(temp_13 + 8, 0xc84cc84cu);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_13,3);
            ctx.R0 += 12;
            // stm r1!, {r2, r3, r6}
            uint temp_14 = ctx.R1;
            Write32(temp_14 + 0, ctx.R2);
            Write32(temp_14 + 4, ctx.R3);
            Write32(temp_14 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_14,3);
            ctx.R1 += 12;
            // ldm r0!, {r2, r3, r6}
            uint temp_15 = ctx.R0;
            ctx.R2 = Read32(temp_15 + 0, 0x20052005u);
            ctx.R3 = Read32(temp_15 + 4, 0x20052005u);
            ctx.R6 = Read32(temp_15 + 8, 0x20052005u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_15,3);
            ctx.R0 += 12;
            // stm r1!, {r2, r3, r6}
            uint temp_16 = ctx.R1;
            Write32(temp_16 + 0, ctx.R2);
            Write32(temp_16 + 4, ctx.R3);
            Write32(temp_16 + 8, ctx.R6);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_16,3);
            ctx.R1 += 12;
            // movs r0, #0x5
            imm = 5u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;
            // Setting the first byte to 5 after the copy overwrites the first copied byte.
            Write8(ctx.R4 + 0, (byte)ctx.R0);
            // adds r0, r4, #0x0
            reg_Rs = 0u;
            reg_d = ctx.R4;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            // R0 carries the destination address into sub_80951FC.
            ctx.R0 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037f01u;
            sub_80951FC(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037f00)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,1,2,0,1);
            // movs r0, #0x7
            imm = 7u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;
            // After sub_80951FC the same byte becomes 7; the code relies on R4 and R5 still
            // holding destination and source across that call.
            Write8(ctx.R4 + 0, (byte)ctx.R0);
            // ldrsh r6, [r5, r0]
            ctx.R0 = 56u;
            // R0 = 56 acts as the register offset, so R6 is the halfword at source + 56,
            // sign-extended; e.g. 0xFFFE reads as 0xFFFFFFFE. Z is set only when it is zero.
            ctx.R6 = SignedHalfword(ctx.R5 + ctx.R0, 0xd011d011u);
            reg_tmp = ctx.R6;
            reg_Rs = 0u;
            reg_d = reg_tmp - reg_Rs;
            ctx.Z = reg_d == 0;
            ctx.C = reg_tmp >= reg_Rs;
            ctx.V = (((int)reg_tmp ^ (int)reg_Rs) & ((int)reg_tmp ^ (int)reg_d)) < 0;
            // A non-zero halfword takes this copy path and zero takes the clearing path; both load
            // R4 with 0x0203B484 and use the word stored there as a block address.
            if (!ctx.Z) {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(5,1,1,3,1);
                // ldr r4, =0x0203B484
                ctx.R4 = 0x203b484u;
                // ldr r0, [r4, #0]
                ctx.R0 = Word(ctx.R4 + 0, 0xc002c002u);
                // ldr r1, [r5, #16]
                ctx.R1 = Word(ctx.R5 + 16u, 0x1c291c29u);
                // Stores the source's word at offset 16 at the start of the block and advances R0
                // by 4, so the memcpy destination begins just after that word.
                uint temp_19 = ctx.R0;
                Write32(temp_19, ctx.R1);
                ctx.R0 = temp_19 + 4u;
                // movs r1, r5
                ctx.R1 = ctx.R5;
                // adds r1, #48
                reg_Rs = 48u;
                reg_d = ctx.R1;
                reg_tmp = reg_d + reg_Rs;
                ctx.N = (int)reg_tmp < 0;
                ctx.Z = reg_tmp == 0;
                ctx.C = reg_tmp < reg_d;
                ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
                ctx.R1 = reg_tmp;
                // movs r2, #0x58
                imm = 88u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
                ctx.R14 = 0x8037f1fu;
                // memcpy is entered with R0 = block + 4, R1 = source + 48 and R2 = 88.
                memcpy(ctx);
                if (IsUnwinding && !TryResumeAt(0x08037f1e)) { return; }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,2,3,1,1);
                // ldr r1, [r4, #0]
                ctx.R1 = Word(ctx.R4 + 0, 0x72087208u);
                // movs r0, #0x42
                imm = 66u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
                // The block address is reloaded from 0x0203B484 after the call because R1 was used
                // for memcpy's arguments; bytes 66 and 1 go to offsets 8 and 9 of the block.
                Write8(ctx.R1 + 8, (byte)ctx.R0);
                // ldr r1, [r4, #0]
                ctx.R1 = Word(ctx.R4 + 0, 0x72487248u);
                // movs r0, #0x1
                imm = 1u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
                Write8(ctx.R1 + 9, (byte)ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                // The taken-branch fetch and this arm's own cost are both charged, one after the
                // other.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4,1,1,1,1);
                // ldr r4, =0x0203B484
                ctx.R4 = 0x203b484u;
                // ldr r0, [r4, #0]
                ctx.R0 = Word(ctx.R4 + 0, 0x225c225cu);
                // movs r1, #0x0
                ctx.R1 = 0u;
                // movs r2, #0x5c
                imm = 92u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R2 = imm;
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
                ctx.R14 = 0x8037f3du;
                // MemoryFill8 is entered with R0 = block address, R1 = 0 and R2 = 92.
                MemoryFill8(ctx);
                if (IsUnwinding && !TryResumeAt(0x08037f3c)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0,0,0,1,1);
                // ldr r0, [r4, #0]
                ctx.R0 = Word(ctx.R4 + 0, 0xbc70bc70u);
                // Writes the low 16 bits of R6 at block + 12; on this path R6 was just tested as
                // zero, so 0 is written.
                Write16(ctx.R0 + 12, (ushort)ctx.R6);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            // pop {r4, r5, r6}
            uint addr_0x8037f40 = ctx.R13;
            // Restores the R4, R5 and R6 pushed at entry.
            ctx.R4 = Read32(addr_0x8037f40 + 0, 0x47004700u);
            ctx.R5 = Read32(addr_0x8037f40 + 4, 0x47004700u);
            ctx.R6 = Read32(addr_0x8037f40 + 8, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037f40,3);
            ctx.R13 = addr_0x8037f40 + 12;
            uint addr_0x8037f42 = ctx.R13;
            // The saved return address is popped into R0 as in sub_8037E90, overwriting any result
            // in R0.
            ctx.R0 = Read32(addr_0x8037f42 + 0, 0u);
            ctx.R13 = addr_0x8037f42 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 != (ctx.R0 & ~1u));
            if ((ctx.R0 & ~1u) != reg_LR) {
                // Same range test over this method's body: only targets 0x08037ebe through
                // 0x08037f4b raise JumpError, since 0x08037ebe + 142 is 0x08037f4c.
                if ((ctx.R0 & ~1u) - 0x08037ebeu < 142u) { throw JumpError("sub_8037EBC", 0x08037f44, ctx.R0); }
                IndirectJump(ctx, ctx.R0);
            }
        }
        /// <summary>
        /// Fetches an address through GetMailIndex(4, word at record + 16) and GetMailatIndex,
        /// copies 48 bytes of the chosen record into it, sets its first byte to 6, then calls
        /// GetMainMenu and, on a non-zero result, stores 1 at offset 58 of that result.
        /// </summary>
        public static void sub_8037F4C(RecompContext ctx) {
            uint reg_LR = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3,1,1,0,0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { HandleEvents(ctx); }
            uint reg_SP = ctx.R13;
            uint addr_0x8037f4c = reg_SP - 12;
            Write32(addr_0x8037f4c + 0, ctx.R4);
            Write32(addr_0x8037f4c + 4, ctx.R5);
            Write32(addr_0x8037f4c + 8, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037f4c,3);
            ctx.R13 = reg_SP - 12;
            // R5 keeps the first argument across sub_800D588 and R4 receives the second.
            ctx.R5 = ctx.R0; // mov r5, r0
            uint imm; // for conversions
            uint reg_Rs; // Rs for register ops
            uint reg_tmp; // tmp for ALU ops
            uint reg_d; // Rd for ALU ops
            // adds r4, r1, #0x0
            reg_Rs = 0u;
            reg_d = ctx.R1;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            ctx.R4 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037f57u;
            sub_800D588(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037f56)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3,0,0,0,0);
            // lsls r0, r0, #24
            imm = 24u;
            ctx.R0 <<= (int)imm;
            reg_tmp = ctx.R0;
            reg_Rs = 0u;
            reg_d = reg_tmp - reg_Rs;
            ctx.Z = reg_d == 0;
            ctx.C = reg_tmp >= reg_Rs;
            ctx.V = (((int)reg_tmp ^ (int)reg_Rs) & ((int)reg_tmp ^ (int)reg_d)) < 0;
            uint temp_0;
            uint temp_1;
            uint temp_2;
            uint temp_3;
            // A zero low byte makes R4 the first argument from R5, otherwise R4 keeps the second,
            // so the source record sits in R4 here rather than R5 as in sub_8037EBC.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,0,0,0,0);
                temp_0 = ctx.R5;
                temp_1 = 0u;
                temp_2 = temp_0 + temp_1;
                ctx.C = temp_2 < temp_0;
                ctx.V = (((int)temp_0 ^ (int)temp_2) & ((int)temp_1 ^ (int)temp_2)) < 0;
                temp_3 = temp_2;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
                temp_3 = ctx.R4;
            }
            ctx.R4 = temp_3;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2,0,1,0,1);
            // R1 is the word at offset 16 of the source record and R0 is set to 4 below, as
            // GetMailIndex's arguments.
            ctx.R1 = Word(ctx.R4 + 16u, 0xf05df05du);
            // movs r0, #0x4
            imm = 4u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R0 = imm;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037f67u;
            GetMailIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037f66)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(4,0,0,0,0);
            // lsls r0, r0, #24
            imm = 24u;
            ctx.R0 <<= (int)imm;
            // lsrs r0, r0, #24
            imm = 24u;
            reg_tmp = ctx.R0 >> (int)imm;
            ctx.N = ((int)reg_tmp) < 0;
            ctx.Z = reg_tmp == 0u;
            ctx.C = (ctx.R0 & 0x800000u) != 0u;
            ctx.R0 = reg_tmp;
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037f6fu;
            GetMailatIndex(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037f6e)) { return; }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2,1,3,7,1);
            // R2 is a copy of the destination used as the moving write pointer, so R0 keeps the
            // unmoved address for the byte store and for GetMainMenu.
            ctx.R2 = ctx.R0;
            // adds r1, r4, #0
            reg_Rs = 0u;
            reg_d = ctx.R4;
            reg_tmp = reg_d + reg_Rs;
            ctx.N = (int)reg_tmp < 0;
            ctx.Z = reg_tmp == 0;
            ctx.C = reg_tmp < reg_d;
            ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
            ctx.R1 = reg_tmp;
            // ldm r1!, {r3, r4, r5}
            uint temp_4 = ctx.R1;
            // Here R3, R4 and R5 are the scratch registers, so the record address and first
            // argument are lost; both are restored from the stack at exit. Four three-word
            // transfers copy 48 bytes.
            ctx.R3 = Read32(temp_4 + 0, 0xc938c938u);
            ctx.R4 = Read32(temp_4 + 4, 0xc938c938u);
            ctx.R5 = Read32(temp_4 + 8, 0xc938c938u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_4,3);
            ctx.R1 += 12;
            // stm r2!, {r3, r4, r5}
            uint temp_5 = ctx.R2;
            Write32(temp_5 + 0, ctx.R3);
            Write32(temp_5 + 4, ctx.R4);
            Write32(temp_5 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_5,3);
            ctx.R2 += 12;
            // ldm r1!, {r3, r4, r5}
            uint temp_6 = ctx.R1;
            ctx.R3 = Read32(temp_6 + 0, 0xc938c938u);
            ctx.R4 = Read32(temp_6 + 4, 0xc938c938u);
            ctx.R5 = Read32(temp_6 + 8, 0xc938c938u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_6,3);
            ctx.R1 += 12;
            // stm r2!, {r3, r4, r5}
            uint temp_7 = ctx.R2;
            Write32(temp_7 + 0, ctx.R3);
            Write32(temp_7 + 4, ctx.R4);
            Write32(temp_7 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_7,3);
            ctx.R2 += 12;
            // ldm r1!, {r3, r4, r5}
            uint temp_8 = ctx.R1;
            ctx.R3 = Read32(temp_8 + 0, 0xc938c938u);
            ctx.R4 = Read32(temp_8 + 4, 0xc938c938u);
            ctx.R5 = Read32(temp_8 + 8, 0xc938c938u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_8,3);
            ctx.R1 += 12;
            // stm r2!, {r3, r4, r5}
            uint temp_9 = ctx.R2;
            Write32(temp_9 + 0, ctx.R3);
            Write32(temp_9 + 4, ctx.R4);
            Write32(temp_9 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_9,3);
            ctx.R2 += 12;
            // ldm r1!, {r3, r4, r5}
            uint temp_10 = ctx.R1;
            ctx.R3 = Read32(temp_10 + 0, 0x21062106u);
            ctx.R4 = Read32(temp_10 + 4, 0x21062106u);
            ctx.R5 = Read32(temp_10 + 8, 0x21062106u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_10,3);
            ctx.R1 += 12;
            // stm r2!, {r3, r4, r5}
            uint temp_11 = ctx.R2;
            Write32(temp_11 + 0, ctx.R3);
            Write32(temp_11 + 4, ctx.R4);
            Write32(temp_11 + 8, ctx.R5);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(temp_11,3);
            ctx.R2 += 12;
            // movs r1, #0x6
            imm = 6u;
            ctx.N = (int)imm < 0;
            ctx.Z = imm == 0;
            ctx.R1 = imm;
            // The first byte of the destination becomes 6, overwriting the first copied byte.
            Write8(ctx.R0 + 0, (byte)ctx.R1);
            Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0); // segment end
            ctx.R14 = 0x8037f8bu;
            // GetMainMenu is entered with R0 still the destination, R1 = record + 48 and R2 =
            // destination + 48, as the copy left them.
            GetMainMenu(ctx);
            if (IsUnwinding && !TryResumeAt(0x08037f8a)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2,0,0,0,0);
            uint temp_12 = ctx.R0;
            reg_tmp = temp_12;
            reg_Rs = 0u;
            reg_d = reg_tmp - reg_Rs;
            ctx.N = ((int)reg_d) < 0;
            ctx.Z = reg_d == 0;
            ctx.C = reg_tmp >= reg_Rs;
            ctx.V = (((int)reg_tmp ^ (int)reg_Rs) & ((int)reg_tmp ^ (int)reg_d)) < 0;
            // Only a non-zero result leads to the store of byte 1 at result + 58, e.g. 0x02001000
            // gives 0x0200103A; a zero result skips it.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3,1,0,0,0);
                // movs r1, r0
                ctx.R1 = ctx.R0;
                // adds r1, #58
                reg_Rs = 58u;
                reg_d = ctx.R1;
                reg_tmp = reg_d + reg_Rs;
                ctx.N = (int)reg_tmp < 0;
                ctx.Z = reg_tmp == 0;
                ctx.C = reg_tmp < reg_d;
                ctx.V = (((int)reg_d ^ (int)reg_tmp) & ((int)reg_Rs ^ (int)reg_tmp)) < 0;
                ctx.R1 = reg_tmp;
                // movs r0, #0x1
                imm = 1u;
                ctx.N = (int)imm < 0;
                ctx.Z = imm == 0;
                ctx.R0 = imm;
                Write8(ctx.R1 + 0, (byte)ctx.R0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1,1,0,0,0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0,0,1,1,1);
            // pop {r4, r5}
            uint addr_0x8037f96 = ctx.R13;
            // Restores the caller's R4 and R5, which the copy overwrote.
            ctx.R4 = Read32(addr_0x8037f96 + 0, 0x47004700u);
            ctx.R5 = Read32(addr_0x8037f96 + 4, 0x47004700u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr_0x8037f96,2);
            ctx.R13 = addr_0x8037f96 + 8;
            uint addr_0x8037f98 = ctx.R13;
            ctx.R0 = Read32(addr_0x8037f98 + 0, 0xb500b500u);
            ctx.R13 = addr_0x8037f98 + 4;
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R0, ctx.R0 != (ctx.R0 & ~1u));
            if ((ctx.R0 & ~1u) != reg_LR) {
                // Same range test: only targets 0x08037f4e through 0x08037f9b raise JumpError,
                // since 0x08037f4e + 78 is 0x08037f9c.
                if ((ctx.R0 & ~1u) - 0x08037f4eu < 78u) { throw JumpError("sub_8037F4C", 0x08037f9a, ctx.R0); }
                IndirectJump(ctx, ctx.R0);
            }
        }
    }
}
