/*
 * Emulates a group of small guest routines on a shared RecompContext holding the registers and
 * flags, together with a global Cycles counter and emulated memory. Each method first adds fetch
 * cycles and calls Recomp.HandleEvents once Cycles reaches NextEvent, then does its register and
 * memory work. Each normally ends by comparing its return target with the entry link address. A
 * match is a plain C# return, a target inside the method's own range throws Recomp.JumpError, and
 * any other target goes to Recomp.IndirectJump. ReadKeyInput builds an inverted bit mask,
 * SetBldAlphaReg clamps and packs two values, and SetBGRegOffsets passes an x/y pair to one of
 * four per-background setters.
 */
using LibRecomp;

using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes an output address in R0 and writes there the low ten bits of the halfword at
        /// 0x4000130, inverted and copied in one bit at a time. It also stores the whole inverted
        /// halfword at 0x203B0BC. R4 is used as scratch, so R4 and the link register are saved on
        /// the guest stack and restored before returning.
        /// </summary>
        public static void ReadKeyInput(RecompContext ctx) {
            // Entry link address with the Thumb bit cleared. The popped return target is compared
            // against it at the end to choose between a plain return and an indirect jump.
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += 3 + ROMFetch(9, 4, 3, 2, 1);
            // Cycles for the entry fetches are charged first. Once they reach NextEvent, pending
            // events run before any register or memory work.
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp;
            uint temp0;
            uint temp1;
            uint temp2;
            // Pushes R4 and R14 as one block. Both words are written below R13, SequentialSaving
            // credits cycles back for the two consecutive stores, and only then is R13 lowered by
            // 8. That leaves R4 at the new top with R14 above it.
            Write32(ctx.R13 - 8, (uint)ctx.R4); Write32(ctx.R13 - 4, (uint)ctx.R14); Cycles -= SequentialSaving(ctx.R13 - 8, 2); ctx.R13 = (uint)(ctx.R13 - 8);
            // R2 keeps the caller's output pointer for every store below, because R0 becomes a
            // work register.
            ctx.R2 = ctx.R0;
            ctx.R0 = 0x4000130;
            ctx.R1 = Halfword(ctx.R0, 0x1C181C18);
            ctx.R3 = 0x3FF;
            // Gives R3 = 0x3FF XOR raw value. The low ten bits are inverted and the bits above
            // them pass through unchanged. Example: a raw 0x03FE gives R3 = 0x0001.
            ctx.R0 = ctx.R3;
            ctx.R3 = ctx.R0;
            ctx.R3 ^= ctx.R1;
            // ANDing with 0 yields 0, so the next store clears the output halfword before any bit
            // is set.
            ctx.R0 = (uint)(ctx.R0 & 0 & 0xFFFF);
            Write16(ctx.R2, (ushort)ctx.R0);
            // Bit 6 is tested first. The output is still zero at this point, so its branch stores
            // 64 directly instead of reading back and ORing.
            ctx.R1 = 64;
            ctx.R0 = ctx.R3;
            ctx.R0 = (uint)(ctx.R0 & ctx.R1);
            ctx.Z = ((uint)ctx.R0 == 0);
            // Z means the tested bit is clear. That path only adds fetch cycles and leaves the
            // output as it is.
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += ROMFetch(0, 1, 0, 0, 0);
                Write16(ctx.R2, (ushort)ctx.R1);
            }
            // Each following block repeats the test for one more bit of R3, in the order 128, 32,
            // 16, 1, 2, 8, 4. When the bit is set, the output halfword is read back, the bit is
            // ORed in and the result is stored, so bits set by earlier blocks are kept.
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 128;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 128;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 32;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 32;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 16;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 16;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 1;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 2;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 2;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 8;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 8;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 4;
            ctx.R0 = (uint)(ctx.R0 & ctx.R3);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = Halfword(ctx.R2, 0x43084308);
                ctx.R1 = 4;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = 128;
            // The mask 256 is built as 128 shifted left once. It stays in R4 so the same value
            // serves as both the test mask and the bit ORed in.
            ctx.R4 = ctx.R4 << 1;
            ctx.R0 = ctx.R3;
            ctx.R0 = (uint)(ctx.R0 & ctx.R4);
            ctx.Z = ((uint)ctx.R0 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = Halfword(ctx.R2, 0x43084308);
                ctx.R0 = ctx.R4;
                ctx.R0 = (uint)(ctx.R0 | ctx.R1);
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            Cycles += ROMFetch(6, 0, 0, 0, 0);
            ctx.R4 = 128;
            // Bit 9 uses 128 << 2 = 512. This test sets N, Z, C and V as a comparison with zero,
            // but only Z decides the branch.
            ctx.R4 = ctx.R4 << 2;
            ctx.R0 = ctx.R3;
            ctx.R0 = (uint)(ctx.R0 & ctx.R4);
            temp0 = ctx.R0;
            temp2 = 0;
            temp1 = temp0 - temp2;
            ctx.N = ((int)temp1 < 0);
            ctx.Z = (temp1 == 0);
            ctx.C = (temp0 >= temp2);
            ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } else {
                Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                ctx.R1 = Halfword(ctx.R2, 0x43084308);
                // Adding zero copies R4 into R0 while setting C and V. N and Z are then taken from
                // the OR result.
                temp0 = ctx.R4;
                temp2 = 0;
                temp1 = temp0 + temp2;
                ctx.C = (temp1 < temp0);
                ctx.V = ((int)((temp0 ^ temp1) & (temp2 ^ temp1)) < 0);
                ctx.R0 = temp1;
                temp1 = ctx.R0 | ctx.R1;
                ctx.N = ((int)temp1 < 0);
                ctx.Z = (temp1 == 0);
                ctx.R0 = temp1;
                Write16(ctx.R2, (ushort)ctx.R0);
            }
            // The caller's output received only bits 0 to 9. The halfword stored at 0x203B0BC is
            // all of R3, including bits 10 to 15 passed through from the raw read. Example: raw
            // 0x03FE stores 0x0001 at both places.
            Cycles += 3 + ROMFetch(1, 1, 1, 3, 1);
            ctx.R0 = 0x203B0BC;
            Write16(ctx.R0, (ushort)ctx.R3);
            // Pops R4, then pops the saved link value into R0, which leaves R13 as it was on
            // entry.
            ctx.R4 = Read32(sp = ctx.R13, 0x47004700); ctx.R13 = (uint)(sp + 4);
            ctx.R0 = Read32(sp = ctx.R13, 0x0); ctx.R13 = (uint)(sp + 4);
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            // The popped target is compared with the entry link address, ignoring bit 0.
            if (((uint)ctx.R0 & ~1u) != retAddr) {
                // The unsigned subtraction makes one comparison a range test. A target below
                // 0x800CB76 wraps to a huge value and fails, so only targets in [0x800CB76,
                // 0x800CC44) throw.
                if (((uint)ctx.R0 & ~1u) - 0x800CB76 < (0x800CC44 - 0x800CB76)) {
                    throw Recomp.JumpError("ReadKeyInput", 0x800CC34, (uint)ctx.R0);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R0);
            }
        }
        /// <summary>
        /// Clamps R0 and R1 each to 0..16 as signed values and stores them as bytes at 0x202D6B8
        /// and 0x202D6B9. It then writes the two bytes combined as low | high &lt;&lt; 8 to the
        /// halfword at 0x202D7FA. Example: R0 = 20 and R1 = -3 clamp to 16 and 0, giving 0x0010. R0
        /// = 5 and R1 = 12 give 0x0C05.
        /// </summary>
        public static void SetBldAlphaReg(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += ROMFetch(2, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp;
            uint temp0;
            uint temp1;
            uint temp2;
            // Only the link register is pushed. It is later popped straight into R0 for the return
            // check.
            Write32(ctx.R13 - 4, (uint)ctx.R14); ctx.R13 = (uint)(ctx.R13 - 4);
            // R1 moves to R2 because R1 later holds the first byte's address.
            ctx.R2 = ctx.R1;
            temp0 = ctx.R0;
            temp2 = 0;
            temp1 = temp0 - temp2;
            ctx.N = ((int)temp1 < 0);
            // Comparing with 0 leaves V false, so N == V holds exactly when R0 is non-negative as
            // a signed 32-bit value. Negative inputs take the else branch and become 0.
            ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                temp0 = ctx.R0;
                temp2 = 16;
                temp1 = temp0 - temp2;
                ctx.N = ((int)temp1 < 0);
                ctx.Z = (temp1 == 0);
                ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
                // A signed result of at most 16 keeps the value. Anything larger, up to
                // 0x7FFFFFFF, is replaced by 16.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = 16;
                }
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // The second value, now in R2, goes through the same signed clamp to 0..16.
            temp0 = ctx.R2;
            temp2 = 0;
            temp1 = temp0 - temp2;
            ctx.N = ((int)temp1 < 0);
            ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
            if (ctx.N == ctx.V) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                temp0 = ctx.R2;
                temp2 = 16;
                temp1 = temp0 - temp2;
                ctx.N = ((int)temp1 < 0);
                ctx.Z = (temp1 == 0);
                ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = 16;
                }
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R2 = 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 6 + ROMFetch(4, 4, 2, 7, 1);
            ctx.R1 = 0x202D6B8;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = 0x202D6B9;
            Write8(ctx.R0, (byte)ctx.R2);
            ctx.R2 = 0x202D7FA;
            // The two bytes are read back from memory rather than taken from the registers, so the
            // halfword reflects what those byte locations hold after the stores.
            ctx.R1 = Read8(ctx.R1, 0x2000200);
            ctx.R0 = Read8(ctx.R0, 0x43014301);
            temp1 = ctx.R0 << 8;
            // C receives bit 24 of the value before shifting, which is the last bit moved out by a
            // left shift of 8.
            ctx.C = ((ctx.R0 & 0x1000000) != 0);
            ctx.R0 = temp1;
            ctx.N = ((int)(ctx.R1 | ctx.R0) < 0);
            ctx.Z = ((ctx.R1 | ctx.R0) == 0);
            // The second byte lands in bits 8 to 15 and the first in bits 0 to 7, and N and Z
            // follow the combined value.
            ctx.R1 = (ctx.R1 | ctx.R0);
            Write16(ctx.R2, (ushort)ctx.R1);
            ctx.R0 = Read32(sp = ctx.R13, 0xD6B8D6B8); ctx.R13 = (uint)(sp + 4);
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (((uint)ctx.R0 & ~1u) != retAddr) {
                // Same wrap-around range test as in ReadKeyInput, here with this method's span
                // 0x800CC46 to 0x800CC88.
                if (((uint)ctx.R0 & ~1u) - 0x800CC46 < (0x800CC88 - 0x800CC46)) {
                    throw Recomp.JumpError("SetBldAlphaReg", 0x800CC7A, (uint)ctx.R0);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R0);
            }
        }
        /// <summary>
        /// Leaf routine that stores R0 and R1 as halfwords at 0x202D69C and 0x202D69E (base + 4 and
        /// + 6). It returns through R14 without touching the stack, and R2 is overwritten with the
        /// base.
        /// </summary>
        public static void SetBG0RegOffsets(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += 1 + ROMFetch(1, 1, 1, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x202D698;
            Write16(ctx.R2 + 4, (ushort)ctx.R0);
            Write16(ctx.R2 + 6, (ushort)ctx.R1);
            // The return target is the link register itself, checked against this method's own
            // span 0x800CC8A to 0x800CC94.
            Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if (((uint)ctx.R14 & ~1u) != retAddr) {
                if (((uint)ctx.R14 & ~1u) - 0x800CC8A < (0x800CC94 - 0x800CC8A)) {
                    throw Recomp.JumpError("SetBG0RegOffsets", 0x800CC8E, (uint)ctx.R14);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R14);
            }
        }
        /// <summary>
        /// Same pattern with base 0x202D6A0. The four setters' bases step by 8 bytes, so the pairs
        /// sit at 0x202D6A4/6A6 here, 0x202D6AC/6AE for BG2 and 0x202D6B4/6B6 for BG3.
        /// </summary>
        public static void SetBG1RegOffsets(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += 1 + ROMFetch(1, 1, 1, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x202D6A0;
            Write16(ctx.R2 + 4, (ushort)ctx.R0);
            Write16(ctx.R2 + 6, (ushort)ctx.R1);
            Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if (((uint)ctx.R14 & ~1u) != retAddr) {
                if (((uint)ctx.R14 & ~1u) - 0x800CC96 < (0x800CCA0 - 0x800CC96)) {
                    throw Recomp.JumpError("SetBG1RegOffsets", 0x800CC9A, (uint)ctx.R14);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R14);
            }
        }
        /// <summary>
        /// Same store pattern with base 0x202D6A8, writing R0 and R1 at 0x202D6AC and 0x202D6AE.
        /// </summary>
        public static void SetBG2RegOffsets(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += 1 + ROMFetch(1, 1, 1, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x202D6A8;
            Write16(ctx.R2 + 4, (ushort)ctx.R0);
            Write16(ctx.R2 + 6, (ushort)ctx.R1);
            Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if (((uint)ctx.R14 & ~1u) != retAddr) {
                if (((uint)ctx.R14 & ~1u) - 0x800CCA2 < (0x800CCAC - 0x800CCA2)) {
                    throw Recomp.JumpError("SetBG2RegOffsets", 0x800CCA6, (uint)ctx.R14);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R14);
            }
        }
        /// <summary>
        /// Same store pattern with base 0x202D6B0. Its pair ends right below 0x202D6B8, where
        /// SetBldAlphaReg stores its bytes.
        /// </summary>
        public static void SetBG3RegOffsets(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += 1 + ROMFetch(1, 1, 1, 2, 1);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R2 = 0x202D6B0;
            Write16(ctx.R2 + 4, (ushort)ctx.R0);
            Write16(ctx.R2 + 6, (ushort)ctx.R1);
            Cycles += JumpCycles(ctx.R14, (ctx.R14 & 1) != 0);
            if (((uint)ctx.R14 & ~1u) != retAddr) {
                if (((uint)ctx.R14 & ~1u) - 0x800CCAE < (0x800CCB8 - 0x800CCAE)) {
                    throw Recomp.JumpError("SetBG3RegOffsets", 0x800CCB2, (uint)ctx.R14);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R14);
            }
        }
        /// <summary>
        /// Selects a setter from R0 and passes it R1 and R2 as its R0 and R1. R0 = 1, 2 or 3
        /// selects the BG1, BG2 or BG3 setter, and every other value, negative or above 3, selects
        /// BG0. Example: R0 = 2, R1 = 10, R2 = 20 stores 10 and 20 at 0x202D6AC and 0x202D6AE.
        /// </summary>
        public static void SetBGRegOffsets(RecompContext ctx) {
            ulong retAddr = ctx.R14 & ~(ulong)1;
            Cycles += ROMFetch(1, 1, 1, 0, 0);
            if (Cycles >= NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            uint sp;
            uint temp0;
            uint temp1;
            uint temp2;
            int bg;
            Write32(ctx.R13 - 4, (uint)ctx.R14); ctx.R13 = (uint)(ctx.R13 - 4);
            // Equality with 1 is checked before the signed compare, so 1 itself selects BG1.
            ctx.Z = (ctx.R0 - 1 == 0);
            if (ctx.Z) {
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                bg = 1;
            } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                temp0 = ctx.R0;
                temp2 = 1;
                temp1 = temp0 - temp2;
                ctx.N = ((int)temp1 < 0);
                ctx.Z = (temp1 == 0);
                ctx.V = ((int)((temp0 ^ temp2) & (temp0 ^ temp1)) < 0);
                // bg is preset to 0, so a value above 1 that matches neither 2 nor 3 falls through
                // to BG0.
                bg = 0;
                // A signed R0 of at most 1, meaning 0 or negative on this path, selects BG0
                // directly.
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = (ctx.R0 - 2 == 0);
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        bg = 2;
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = (ctx.R0 - 3 == 0);
                        if (ctx.Z) {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                            bg = 3;
                        }
                    }
                }
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            // Arguments shift down one register: R1 goes to R0 and, by adding zero with flags, R2
            // goes to R1.
            ctx.R0 = ctx.R1;
            temp0 = ctx.R2;
            temp2 = 0;
            temp1 = temp0 + temp2;
            ctx.N = ((int)temp1 < 0);
            ctx.Z = (temp1 == 0);
            ctx.C = (temp1 < temp0);
            ctx.V = ((int)((temp0 ^ temp1) & (temp2 ^ temp1)) < 0);
            ctx.R1 = temp1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            if (bg == 0) {
                // R14 gets the guest address just past the call with bit 0 set. A callee returning
                // through it therefore compares equal to its own retAddr.
                ctx.R14 = (uint)0x800CCD3;
                Funcs.SetBG0RegOffsets(ctx);
                // If an unwind is in progress and resuming at the address after the call fails,
                // this method returns at once and skips its stack pop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CCD2)) return;
            } else if (bg == 1) {
                ctx.R14 = (uint)0x800CCDD;
                Funcs.SetBG1RegOffsets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CCDC)) return;
            } else if (bg == 2) {
                ctx.R14 = (uint)0x800CCE7;
                Funcs.SetBG2RegOffsets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CCE6)) return;
            } else {
                ctx.R14 = (uint)0x800CCF1;
                Funcs.SetBG3RegOffsets(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x800CCF0)) return;
            }
            // Paths other than BG3 pay extra fetch cycles here, and bg = 3 pays none.
            if (bg != 3) {
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + ROMFetch(0, 0, 1, 0, 1);
            // Pops the saved link value into R0 for the usual return check, with this method's
            // span being 0x800CCBA to 0x800CCF4.
            ctx.R0 = Read32(sp = ctx.R13, 0xB500B500); ctx.R13 = (uint)(sp + 4);
            Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);
            if (((uint)ctx.R0 & ~1u) != retAddr) {
                if (((uint)ctx.R0 & ~1u) - 0x800CCBA < (0x800CCF4 - 0x800CCBA)) {
                    throw Recomp.JumpError("SetBGRegOffsets", 0x800CCF2, (uint)ctx.R0);
                }
                Recomp.IndirectJump(ctx, (uint)ctx.R0);
            }
        }
    }
}
