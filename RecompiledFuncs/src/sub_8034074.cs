/*
 * Two translated Thumb routines drive menu states through SetFriendRescueMenuState. Each pushes R4
 * and its return address on the emulated stack, adds instruction costs to Scheduler.Cycles, and
 * passes arguments to other routines in R0 to R2. At the end each pops the saved address into R0,
 * then returns, throws JumpError or jumps indirectly. Both reach a shared block through the
 * pointer stored at 33796924. On one path sub_8034074 writes 126 at offset 4 of that block, and
 * sub_8034130 picks state 30 only when that word is 126.
 */
using AGBModern;
using LibRecomp;
using static AGBModern.Memory;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs
{
    public static partial class Funcs
{
    public static partial class Original {
        /// <summary>
        /// Dispatches on a status code that sub_8013114 may write into a stack local. The local
        /// starts as -1, so without that write control goes straight to the epilogue.
        /// </summary>
        public static void sub_8034074(RecompContext ctx) {
    #pragma warning disable CS0219
    // t keeps the caller's return address with bit 0 cleared before any call overwrites R14, and
    // the epilogue compares against it. Pending scheduler events run before the body once the
    // entry cost brings Cycles to NextEvent.
    uint t=ctx.R14 &~ 1u;Scheduler.Cycles += ROMFetch(4, 2, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);uint addr=0x8034074;
    uint sp=ctx.R13;
    uint new_sp=sp-8;
    Write32(new_sp,ctx.R4);Write32(new_sp+4,ctx.R14);
    // The SequentialSaving amount for the two stacked words is subtracted, and R13 changes only
    // after both writes.
    Scheduler.Cycles -= SequentialSaving(new_sp,2);ctx.R13=new_sp;
    // Reserves one more word at the new stack top for the status local, which the epilogue
    // releases first.
    ctx.R13=ctx.R13-4;uint v155;uint v156;uint v157;bool negative;uint v165;uint v166;uint v167;bool negative1;uint v168;bool negative2;uint v169;uint v170;uint v171;bool negative3;uint v172;bool negative4;uint v175;uint v176;uint v177;bool negative29;uint v178;uint v179;uint v180;bool negative5;uint v181;uint v182;uint v183;bool negative7;uint v184;uint v185;uint v186;bool negative8;uint v187;bool negative9;uint v189;uint v190;uint v194;bool negative11;uint v195;bool negative13;uint v196;uint v197;uint v198;uint v199;bool negative14;uint v200;bool negative15;uint v201;uint v202;uint v203;uint v204;bool negative16;uint v205;bool negative17;uint v206;bool negative18;uint v207;uint v208;
    ctx.R0=1;
    // Negation as 0 - 1: R0 becomes 0xFFFFFFFF, C is false because 0 < 1, and V is false.
    v155=ctx.R0;v156=0;v157=v156-v155;ctx.C=(v156>=v155);ctx.V=(int)((v156^v155)&(v156^v157))<0;(ctx.R0)=v157;
    // Seeds the status local with -1.
    Write32(ctx.R13,ctx.R0);
    // Each call sets R14 to the address after the call with bit 0 set. If unwinding is under way
    // and TryResumeAt rejects that address, the method returns at once without the epilogue.
    // sub_8012FD8 receives the loaded pointer plus 780 (195 << 2).
    negative=(int)(0)<0;ctx.N=negative;ctx.Z=0==0;(ctx.R0)=(0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430853)|1);sub_8030768(ctx);if (IsUnwinding&&!TryResumeAt(0x8034084u)) return;Scheduler.Cycles+=2+ROMFetch(5,1,1,1,1);(ctx.R4)=(33796924);ctx.R0=Word(ctx.R4,8978569);ctx.R1=195;(ctx.R1)=(ctx.R1<<2);v165=ctx.R0;v166=ctx.R1;v167=v165+v166;negative1=(int)(v167)<0;ctx.N=negative1;ctx.Z=v167==0;ctx.C=(v167<v165);ctx.V=(int)((v165^v167)&(v166^v167))<0;(ctx.R0)=(v167);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430867)|1);sub_8012FD8(ctx);if (IsUnwinding&&!TryResumeAt(0x8034092u)) return;
    // Shifting left by 24 keeps only the low byte of sub_8012FD8's result. Only when that byte is
    // zero does sub_8013114 get pointer + 780 in R0 and the local's address in R1. For example, a
    // result of 0x100 gives 0 and makes the call, while 0x01 skips it and the local stays -1.
    Scheduler.Cycles+=ROMFetch(3,0,0,0,0);(ctx.R0)=(ctx.R0<<24);v168=ctx.R0;negative2=(int)(v168)<0;ctx.Z=v168==0;if(!ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{Scheduler.Cycles+=1+ROMFetch(5,0,1,0,1);ctx.R0=Word(ctx.R4,8978569);ctx.R1=195;(ctx.R1)=(ctx.R1<<2);v169=ctx.R0;v170=ctx.R1;v171=v169+v170;negative3=(int)(v171)<0;ctx.N=negative3;ctx.Z=v171==0;ctx.C=(v171<v169);ctx.V=(int)((v169^v171)&(v170^v171))<0;(ctx.R0)=(v171);ctx.R1=ctx.R13;Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430887)|1);sub_8013114(ctx);if (IsUnwinding&&!TryResumeAt(0x80340a6u)) return;}
    // Loads the local and tests it against 8. Equal skips this whole else block, which runs to the
    // end of L0, and lands on L1.
    Scheduler.Cycles+=1+ROMFetch(1,0,1,0,1);ctx.R0=Word(ctx.R13,3492663341);v172=ctx.R0-8;negative4=(int)(v172)<0;ctx.Z=v172==0;if(ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{
    // Signed greater-than (Z clear and N equal to V): values above 8 continue after this block,
    // and smaller ones are tested against 5.
    Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v175=ctx.R0;v176=8;v177=v175-v176;negative29=(int)(v177)<0;ctx.N=negative29;ctx.Z=v177==0;ctx.V=(int)((v175^v176)&(v175^v177))<0;if(ctx.Z==false&&negative29==ctx.V){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{
    // Below 8, a code of 5 takes L1 as 8 does. Anything else, including the -1 seed, goes to the
    // epilogue.
    Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v178=ctx.R0;v179=5;v180=v178-v179;negative5=(int)(v180)<0;ctx.N=negative5;ctx.Z=v180==0;ctx.C=(v178>=v179);ctx.V=(int)((v178^v179)&(v178^v180))<0;if(ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L1;}Scheduler.Cycles+=ROMFetch(1,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L2;}
    // Above 8, a code of 9 falls through to the next line and 10 goes to L0. A code of 11 or more
    // goes to the epilogue.
    Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v181=ctx.R0;v182=9;v183=v181-v182;negative7=(int)(v183)<0;ctx.N=negative7;ctx.Z=v183==0;ctx.C=(v181>=v182);ctx.V=(int)((v181^v182)&(v181^v183))<0;if(ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v184=ctx.R0;v185=10;v186=v184-v185;negative8=(int)(v186)<0;ctx.N=negative8;ctx.Z=v186==0;ctx.C=(v184>=v185);ctx.V=(int)((v184^v185)&(v184^v186))<0;if(ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L0;}Scheduler.Cycles+=ROMFetch(1,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L2;}
    // Code 9 calls sub_803084C, then sets menu state 32.
    Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430923)|1);sub_803084C(ctx);if (IsUnwinding&&!TryResumeAt(0x80340CAu)) return;Scheduler.Cycles+=ROMFetch(3,0,0,0,0);v187=32;negative9=(int)(v187)<0;ctx.N=negative9;ctx.Z=v187==0;(ctx.R0)=(v187);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430929)|1);SetFriendRescueMenuState(ctx);if (IsUnwinding&&!TryResumeAt(0x80340D0u)) return;Scheduler.Cycles+=ROMFetch(1,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L2;
    // Code 10 stores 126 at offset 4 of the shared block, the value sub_8034130 tests. It then
    // passes pointer + 956 (239 << 2) to RestoreSavedWindows and calls ShowWindows with R0=0,
    // R1=1, R2=1. Next it hands the byte at pointer + 536 (134 << 2), with R1=0, to sub_8030D40,
    // and sets state 31.
    L0:	;Scheduler.Cycles+=1+ROMFetch(4,1,2,0,1);ctx.R0=Word(ctx.R4,1614897217);ctx.R1=126;Write32(ctx.R0+4,ctx.R1);ctx.R1=239;(ctx.R1)=(ctx.R1<<2);v189=ctx.R0;v190=ctx.R1;v194=v189+v190;negative11=(int)(v194)<0;ctx.N=negative11;ctx.Z=v194==0;ctx.C=(v194<v189);ctx.V=(int)((v189^v194)&(v190^v194))<0;(ctx.R0)=(v194);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430947)|1);RestoreSavedWindows(ctx);if (IsUnwinding&&!TryResumeAt(0x80340e2u)) return;Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430951)|1);ResetUnusedInputStruct(ctx);if (IsUnwinding&&!TryResumeAt(0x80340e6u)) return;Scheduler.Cycles+=ROMFetch(5,0,0,0,0);(ctx.R0)=(0);(ctx.R1)=(1);v195=1;negative13=(int)(v195)<0;ctx.N=negative13;ctx.Z=v195==0;(ctx.R2)=(v195);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430961)|1);ShowWindows(ctx);if (IsUnwinding&&!TryResumeAt(0x80340f0u)) return;Scheduler.Cycles+=2+ROMFetch(4,0,2,0,2);ctx.R0=Word(ctx.R4,8978569);ctx.R1=134;(ctx.R1)=(ctx.R1<<2);v196=ctx.R0;v197=ctx.R1;v198=v196+v197;ctx.C=(v198<v196);ctx.V=(int)((v196^v198)&(v197^v198))<0;(ctx.R0)=(v198);ctx.R0=Read8(ctx.R0,4160550908);v199=0;negative14=(int)(v199)<0;ctx.N=negative14;ctx.Z=v199==0;(ctx.R1)=(v199);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430977)|1);sub_8030D40(ctx);if (IsUnwinding&&!TryResumeAt(0x8034100u)) return;Scheduler.Cycles+=ROMFetch(3,0,0,0,0);v200=31;negative15=(int)(v200)<0;ctx.N=negative15;ctx.Z=v200==0;(ctx.R0)=(v200);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134430983)|1);SetFriendRescueMenuState(ctx);if (IsUnwinding&&!TryResumeAt(0x8034106u)) return;Scheduler.Cycles+=ROMFetch(1,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L2;}
    // Codes 5 and 8 reload the pointer and call sub_8035CC0 with pointer + 860 (215 << 2) and 2,
    // then sub_8030810 with 1. They then set state 29 and fall into the epilogue.
    L1:	;Scheduler.Cycles+=2+ROMFetch(6,1,1,1,1);(ctx.R0)=(33796924);ctx.R0=Word(ctx.R0,8978569);ctx.R1=215;(ctx.R1)=(ctx.R1<<2);v201=ctx.R0;v202=ctx.R1;v203=v201+v202;ctx.C=(v203<v201);ctx.V=(int)((v201^v203)&(v202^v203))<0;(ctx.R0)=(v203);v204=2;negative16=(int)(v204)<0;ctx.N=negative16;ctx.Z=v204==0;(ctx.R1)=(v204);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431001)|1);sub_8035CC0(ctx);if (IsUnwinding&&!TryResumeAt(0x8034118u)) return;Scheduler.Cycles+=ROMFetch(3,0,0,0,0);v205=1;negative17=(int)(v205)<0;ctx.N=negative17;ctx.Z=v205==0;(ctx.R0)=(v205);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431007)|1);sub_8030810(ctx);if (IsUnwinding&&!TryResumeAt(0x803411Eu)) return;Scheduler.Cycles+=ROMFetch(3,0,0,0,0);v206=29;negative18=(int)(v206)<0;ctx.N=negative18;ctx.Z=v206==0;(ctx.R0)=(v206);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431013)|1);SetFriendRescueMenuState(ctx);if (IsUnwinding&&!TryResumeAt(0x8034124u)) return;
    // Frees the local and pops R4 and the saved return address into R0. A target equal to t is a
    // plain return. A target inside this function's body, below sub_8034130's start, cannot be
    // resumed and throws. Any other target goes to IndirectJump.
    L2:	;Scheduler.Cycles+=2+ROMFetch(1,0,1,1,1);(ctx.R13)=(ctx.R13+4);v207=(ctx.R13);(ctx.R4)=Read32(v207,1191200512);(ctx.R13)=(ctx.R13+4);v208=(ctx.R13);ctx.R0=Read32(v208,3007099708);(ctx.R13)=(ctx.R13+4);Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);if ((ctx.R0&~ 1u)==t) return;if ((ctx.R0&~ 1u)>=134430838 && (ctx.R0&~ 1u) < 134431024) throw JumpError("sub_8034074", 134431018, ctx.R0);IndirectJump(ctx, ctx.R0);
    }
    /// <summary>
    /// Acts only when sub_8030DA0 returns 2 or 3, compared unsigned; 0, 1 and values above 3 go
    /// straight to the epilogue.
    /// </summary>
    public static void sub_8034130(RecompContext ctx) {
    #pragma warning disable CS0219
    // Uses the same entry pattern as sub_8034074 but keeps no stack local, so the epilogue pops
    // only two words.
    uint t=ctx.R14 &~ 1u;Scheduler.Cycles += ROMFetch(0, 1, 2, 0, 0); if (Scheduler.Cycles >= Scheduler.NextEvent) HandleEvents(ctx);uint addr=0x8034130;
    uint sp=ctx.R13;
    uint new_sp=sp-8;
    Write32(new_sp,ctx.R4);Write32(new_sp+4,ctx.R14);
    Scheduler.Cycles -= SequentialSaving(new_sp,2);ctx.R13=new_sp;
    // For 2 or 3, runs sub_8030DE4 and ResetUnusedInputStruct, then calls ShowWindows with pointer
    // + 956, R1=1 and R2=1, then sub_803092C. It then reads the word at R4, which was set to
    // 33796924 before those calls, and loads offset 4 of the block it points to. If that word is
    // 126, sub_8035CF4 gets pointer + 540 (135 << 2), 3 and 1, and state 30 is set. Otherwise
    // SetFriendRescueMenuState receives the loaded word itself, because R0 still holds it.
    uint v155;bool negative;uint v156;uint v157;uint v158;uint v159;uint v160;bool negative6;uint v161;uint v164;uint v165;uint v166;bool negative10;uint v167;uint v168;uint v169;bool negative11;uint v170;uint v171;uint v172;uint v173;bool negative14;uint v177;bool negative15;uint v178;uint v179;Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431031)|1);sub_8030DA0(ctx);if (IsUnwinding&&!TryResumeAt(0x8034136u)) return;Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v155=ctx.R0;v156=3;v157=v155-v156;negative=(int)(v157)<0;ctx.N=negative;ctx.Z=v157==0;ctx.C=(v155>=v156);ctx.V=(int)((v155^v156)&(v155^v157))<0;if(ctx.C==true&&ctx.Z==false){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{Scheduler.Cycles+=ROMFetch(2,0,0,0,0);v158=ctx.R0;v159=2;v160=v158-v159;negative6=(int)(v160)<0;ctx.N=negative6;ctx.Z=v160==0;ctx.C=(v158>=v159);ctx.V=(int)((v158^v159)&(v158^v160))<0;if(ctx.C==false){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431043)|1);sub_8030DE4(ctx);if (IsUnwinding&&!TryResumeAt(0x8034142u)) return;Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431047)|1);ResetUnusedInputStruct(ctx);if (IsUnwinding&&!TryResumeAt(0x8034146u)) return;Scheduler.Cycles+=2+ROMFetch(7,1,1,1,1);(ctx.R4)=(33796924);ctx.R0=Word(ctx.R4,8978569);ctx.R1=239;(ctx.R1)=(ctx.R1<<2);v161=ctx.R0;v164=ctx.R1;v165=v161+v164;ctx.C=(v165<v161);ctx.V=(int)((v161^v165)&(v164^v165))<0;(ctx.R0)=(v165);ctx.R1=1;v166=1;negative10=(int)(v166)<0;ctx.N=negative10;ctx.Z=v166==0;(ctx.R2)=(v166);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431065)|1);ShowWindows(ctx);if (IsUnwinding&&!TryResumeAt(0x8034158u)) return;Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431069)|1);sub_803092C(ctx);if (IsUnwinding&&!TryResumeAt(0x803415Cu)) return;Scheduler.Cycles+=2+ROMFetch(1,0,1,1,1);(ctx.R4)=Word(ctx.R4,679356542);ctx.R0=Word(ctx.R4+4,3507343629);v167=ctx.R0;v168=126;v169=v167-v168;negative11=(int)(v169)<0;ctx.N=negative11;ctx.Z=v169==0;ctx.C=(v167>=v168);ctx.V=(int)((v167^v168)&(v167^v169))<0;if(!ctx.Z){Scheduler.Cycles+=ROMFetch(1,1,0,0,0);}else{Scheduler.Cycles+=ROMFetch(7,0,0,0,0);ctx.R1=135;(ctx.R1)=(ctx.R1<<2);v170=ctx.R4;v171=ctx.R1;v172=v170+v171;ctx.C=(v172<v170);ctx.V=(int)((v170^v172)&(v171^v172))<0;(ctx.R0)=(v172);ctx.R1=3;v173=1;negative14=(int)(v173)<0;ctx.N=negative14;ctx.Z=v173==0;(ctx.R2)=(v173);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431091)|1);sub_8035CF4(ctx);if (IsUnwinding&&!TryResumeAt(0x8034172u)) return;Scheduler.Cycles+=ROMFetch(3,0,0,0,0);v177=30;negative15=(int)(v177)<0;ctx.N=negative15;ctx.Z=v177==0;(ctx.R0)=(v177);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431097)|1);SetFriendRescueMenuState(ctx);if (IsUnwinding&&!TryResumeAt(0x8034178u)) return;Scheduler.Cycles+=ROMFetch(1,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);goto L0;}Scheduler.Cycles+=ROMFetch(2,0,0,0,0);Scheduler.Cycles+=ROMFetch(1,1,0,0,0);(ctx.R14)=((134431109)|1);SetFriendRescueMenuState(ctx);if (IsUnwinding&&!TryResumeAt(0x8034184u)) return;}}
    // Pops R4 and the return address. The throw range covers this function's body after its first
    // instruction.
    L0:	;Scheduler.Cycles+=2+ROMFetch(0,0,1,1,1);v178=(ctx.R13);(ctx.R4)=Read32(v178,1191200512);(ctx.R13)=(ctx.R13+4);v179=(ctx.R13);ctx.R0=Read32(v179,0);(ctx.R13)=(ctx.R13+4);Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1) != 0);if ((ctx.R0&~ 1u)==t) return;if ((ctx.R0&~ 1u)>=134431026 && (ctx.R0&~ 1u) < 134431114) throw JumpError("sub_8034130", 134431112, ctx.R0);IndirectJump(ctx, ctx.R0);
    }
}
}
};
