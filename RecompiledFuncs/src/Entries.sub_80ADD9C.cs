/*
 * Exposes a flat set of public static entry points on Funcs, each of which takes a
 * LibRecomp.RecompContext and passes it to the Patches method with exactly the same name. No entry
 * does any work of its own: it checks nothing, branches on nothing and adds no logic before or
 * after the call. Control goes from the caller to the Funcs entry, then to Patches, and back.
 * Every entry returns void, so no result comes back through these methods. The file declares no
 * fields and no shared state besides the context argument, and it imposes no order of calls; any
 * sequencing belongs to the callers or to Patches.
 */
using LibRecomp;
using System.Numerics;
using System.Runtime.CompilerServices;
namespace RecompiledFuncs;
public static partial class Funcs
{
    /// <summary>
    /// Every entry in this class has this one-line shape: one statement, no try/catch, no null test
    /// on ctx. Any exception the Patches method throws reaches the caller of this entry unchanged,
    /// and a null ctx is passed through as it is. To change what an entry does, edit its Patches
    /// counterpart; editing this body only changes where the call is routed.
    /// </summary>
    public static void sub_80ADD9C(LibRecomp.RecompContext ctx) { Patches.sub_80ADD9C(ctx); }
    /// <summary>
    /// The entries are static, so they are called as Funcs.name(ctx) with no instance. All of them
    /// share the signature void(LibRecomp.RecompContext), so any of them converts as a method group
    /// to an Action&lt;LibRecomp.RecompContext&gt; delegate.
    /// </summary>
    public static void sub_80ADF8C(LibRecomp.RecompContext ctx) { Patches.sub_80ADF8C(ctx); }
    /// <summary>
    /// The pairing of names is what keeps this file compiling. Each body calls Patches by the same
    /// identifier with a single RecompContext argument. If the Patches method is renamed, removed,
    /// or given a parameter list that no longer accepts ctx, this line fails to build. Renaming the
    /// Funcs entry breaks any caller that refers to it by its current name.
    /// </summary>
    public static void sub_80ADFB8(LibRecomp.RecompContext ctx) { Patches.sub_80ADFB8(ctx); }
    public static void umul3232H32(LibRecomp.RecompContext ctx) { Patches.umul3232H32(ctx); }
    public static void SoundMain(LibRecomp.RecompContext ctx) { Patches.SoundMain(ctx); }
    /// <summary>
    /// This is a separate entry from the one above it, even though one name is a prefix of the
    /// other. The two forward to two different Patches methods, so a change to one of those methods
    /// does not reach this entry.
    /// </summary>
    public static void SoundMainRAM(LibRecomp.RecompContext ctx) { Patches.SoundMainRAM(ctx); }
    /// <summary>
    /// The trailing underscore makes this a different identifier from call_r3 further down. Each
    /// forwards only to its own Patches method, so the two must not be merged or confused when
    /// editing either side.
    /// </summary>
    public static void call_r3_(LibRecomp.RecompContext ctx) { Patches.call_r3_(ctx); }
    public static void SoundMainBTM(LibRecomp.RecompContext ctx) { Patches.SoundMainBTM(ctx); }
    /// <summary>
    /// RealClearChain and ClearChain, further down, are distinct entries bound to distinct Patches
    /// methods. Nothing in this file links the two, so changing one leaves the other untouched.
    /// </summary>
    public static void RealClearChain(LibRecomp.RecompContext ctx) { Patches.RealClearChain(ctx); }
    public static void ply_fine(LibRecomp.RecompContext ctx) { Patches.ply_fine(ctx); }
    /// <summary>
    /// MPlayJumpTableCopy here and MusicPlayerJumpTableCopy further down are unrelated identifiers
    /// as far as this code goes. Each routes to the Patches member spelled the same way.
    /// </summary>
    public static void MPlayJumpTableCopy(LibRecomp.RecompContext ctx) { Patches.MPlayJumpTableCopy(ctx); }
    public static void ldrb_r3_r2(LibRecomp.RecompContext ctx) { Patches.ldrb_r3_r2(ctx); }
    public static void chk_adr_r2(LibRecomp.RecompContext ctx) { Patches.chk_adr_r2(ctx); }
    /// <summary>
    /// This entry and ld_r3_tp_adr_i_unchecked further down forward to two separate Patches
    /// methods. This file does not say how their behaviour differs, so that has to be checked in
    /// Patches.
    /// </summary>
    public static void ld_r3_tp_adr_i(LibRecomp.RecompContext ctx) { Patches.ld_r3_tp_adr_i(ctx); }
    /// <summary>
    /// A C# identifier cannot begin with a digit, so the leading underscore is what makes this name
    /// legal. Patches must declare a member spelled with the same underscore for the call to
    /// resolve.
    /// </summary>
    public static void _080AE73A(LibRecomp.RecompContext ctx) { Patches._080AE73A(ctx); }
    public static void ply_goto(LibRecomp.RecompContext ctx) { Patches.ply_goto(ctx); }
    /// <summary>
    /// ply_goto_1 is its own entry, separate from ply_goto. Both exist side by side, and each calls
    /// only the Patches method with its exact name.
    /// </summary>
    public static void ply_goto_1(LibRecomp.RecompContext ctx) { Patches.ply_goto_1(ctx); }
    public static void ply_patt(LibRecomp.RecompContext ctx) { Patches.ply_patt(ctx); }
    public static void ply_pend(LibRecomp.RecompContext ctx) { Patches.ply_pend(ctx); }
    public static void ply_rept(LibRecomp.RecompContext ctx) { Patches.ply_rept(ctx); }
    public static void ply_prio(LibRecomp.RecompContext ctx) { Patches.ply_prio(ctx); }
    public static void ply_tempo(LibRecomp.RecompContext ctx) { Patches.ply_tempo(ctx); }
    public static void ply_keysh(LibRecomp.RecompContext ctx) { Patches.ply_keysh(ctx); }
    public static void ply_voice(LibRecomp.RecompContext ctx) { Patches.ply_voice(ctx); }
    public static void ply_vol(LibRecomp.RecompContext ctx) { Patches.ply_vol(ctx); }
    public static void ply_pan(LibRecomp.RecompContext ctx) { Patches.ply_pan(ctx); }
    public static void ply_bend(LibRecomp.RecompContext ctx) { Patches.ply_bend(ctx); }
    public static void ply_bendr(LibRecomp.RecompContext ctx) { Patches.ply_bendr(ctx); }
    public static void ply_lfodl(LibRecomp.RecompContext ctx) { Patches.ply_lfodl(ctx); }
    public static void ply_modt(LibRecomp.RecompContext ctx) { Patches.ply_modt(ctx); }
    public static void ply_tune(LibRecomp.RecompContext ctx) { Patches.ply_tune(ctx); }
    public static void ply_port(LibRecomp.RecompContext ctx) { Patches.ply_port(ctx); }
    public static void m4aSoundVSync(LibRecomp.RecompContext ctx) { Patches.m4aSoundVSync(ctx); }
    /// <summary>
    /// Forwards like every other entry. Any calls this routine makes to other routines listed here
    /// happen inside Patches, not through this file, so this file shows no dependency order between
    /// them.
    /// </summary>
    public static void MPlayMain(LibRecomp.RecompContext ctx) { Patches.MPlayMain(ctx); }
    /// <summary>
    /// This is the form without the trailing underscore. Keep it distinct from call_r3_ when
    /// searching or renaming, because a partial text match on one name also finds the other.
    /// </summary>
    public static void call_r3(LibRecomp.RecompContext ctx) { Patches.call_r3(ctx); }
    public static void TrackStop(LibRecomp.RecompContext ctx) { Patches.TrackStop(ctx); }
    public static void ChnVolSetAsm(LibRecomp.RecompContext ctx) { Patches.ChnVolSetAsm(ctx); }
    public static void ply_note(LibRecomp.RecompContext ctx) { Patches.ply_note(ctx); }
    public static void ply_endtie(LibRecomp.RecompContext ctx) { Patches.ply_endtie(ctx); }
    /// <summary>
    /// C# identifiers are case-sensitive, so clear_modM here and ClearModM further down are two
    /// different methods. Each forwards to its own Patches counterpart, with the case matching
    /// exactly.
    /// </summary>
    public static void clear_modM(LibRecomp.RecompContext ctx) { Patches.clear_modM(ctx); }
    /// <summary>
    /// This is the counterpart of ld_r3_tp_adr_i declared earlier. The suffix makes it a separate
    /// identifier with its own Patches target.
    /// </summary>
    public static void ld_r3_tp_adr_i_unchecked(LibRecomp.RecompContext ctx) { Patches.ld_r3_tp_adr_i_unchecked(ctx); }
    public static void ply_lfos(LibRecomp.RecompContext ctx) { Patches.ply_lfos(ctx); }
    public static void ply_mod(LibRecomp.RecompContext ctx) { Patches.ply_mod(ctx); }
    public static void MidiKeyToFreq(LibRecomp.RecompContext ctx) { Patches.MidiKeyToFreq(ctx); }
    public static void UnusedDummyFunc(LibRecomp.RecompContext ctx) { Patches.UnusedDummyFunc(ctx); }
    public static void MPlayContinue(LibRecomp.RecompContext ctx) { Patches.MPlayContinue(ctx); }
    public static void MPlayFadeOut(LibRecomp.RecompContext ctx) { Patches.MPlayFadeOut(ctx); }
    public static void m4aSoundInit(LibRecomp.RecompContext ctx) { Patches.m4aSoundInit(ctx); }
    public static void m4aSoundMain(LibRecomp.RecompContext ctx) { Patches.m4aSoundMain(ctx); }
    public static void m4aSongNumStart(LibRecomp.RecompContext ctx) { Patches.m4aSongNumStart(ctx); }
    public static void m4aSongNumStartOrChange(LibRecomp.RecompContext ctx) { Patches.m4aSongNumStartOrChange(ctx); }
    public static void m4aSongNumStartOrContinue(LibRecomp.RecompContext ctx) { Patches.m4aSongNumStartOrContinue(ctx); }
    public static void m4aSongNumStop(LibRecomp.RecompContext ctx) { Patches.m4aSongNumStop(ctx); }
    public static void m4aSongNumContinue(LibRecomp.RecompContext ctx) { Patches.m4aSongNumContinue(ctx); }
    public static void m4aMPlayAllStop(LibRecomp.RecompContext ctx) { Patches.m4aMPlayAllStop(ctx); }
    public static void m4aMPlayContinue(LibRecomp.RecompContext ctx) { Patches.m4aMPlayContinue(ctx); }
    public static void m4aMPlayAllContinue(LibRecomp.RecompContext ctx) { Patches.m4aMPlayAllContinue(ctx); }
    public static void m4aMPlayFadeOut(LibRecomp.RecompContext ctx) { Patches.m4aMPlayFadeOut(ctx); }
    public static void m4aMPlayFadeOutTemporarily(LibRecomp.RecompContext ctx) { Patches.m4aMPlayFadeOutTemporarily(ctx); }
    public static void m4aMPlayFadeIn(LibRecomp.RecompContext ctx) { Patches.m4aMPlayFadeIn(ctx); }
    public static void m4aMPlayImmInit(LibRecomp.RecompContext ctx) { Patches.m4aMPlayImmInit(ctx); }
    public static void MPlayExtender(LibRecomp.RecompContext ctx) { Patches.MPlayExtender(ctx); }
    /// <summary>
    /// Spelled differently from MPlayJumpTableCopy, so it binds to a different Patches method. The
    /// two are not aliases of each other in this code.
    /// </summary>
    public static void MusicPlayerJumpTableCopy(LibRecomp.RecompContext ctx) { Patches.MusicPlayerJumpTableCopy(ctx); }
    /// <summary>
    /// Forwards to Patches.ClearChain, not to Patches.RealClearChain. Any connection between the
    /// two lives only in Patches, if it exists.
    /// </summary>
    public static void ClearChain(LibRecomp.RecompContext ctx) { Patches.ClearChain(ctx); }
    public static void Clear64byte(LibRecomp.RecompContext ctx) { Patches.Clear64byte(ctx); }
    public static void SoundInit(LibRecomp.RecompContext ctx) { Patches.SoundInit(ctx); }
    public static void SampleFreqSet(LibRecomp.RecompContext ctx) { Patches.SampleFreqSet(ctx); }
    public static void m4aSoundMode(LibRecomp.RecompContext ctx) { Patches.m4aSoundMode(ctx); }
    public static void SoundClear(LibRecomp.RecompContext ctx) { Patches.SoundClear(ctx); }
    public static void m4aSoundVSyncOff(LibRecomp.RecompContext ctx) { Patches.m4aSoundVSyncOff(ctx); }
    public static void m4aSoundVSyncOn(LibRecomp.RecompContext ctx) { Patches.m4aSoundVSyncOn(ctx); }
    public static void MPlayOpen(LibRecomp.RecompContext ctx) { Patches.MPlayOpen(ctx); }
    public static void MPlayStart(LibRecomp.RecompContext ctx) { Patches.MPlayStart(ctx); }
    public static void m4aMPlayStop(LibRecomp.RecompContext ctx) { Patches.m4aMPlayStop(ctx); }
    public static void FadeOutBody(LibRecomp.RecompContext ctx) { Patches.FadeOutBody(ctx); }
    public static void TrkVolPitSet(LibRecomp.RecompContext ctx) { Patches.TrkVolPitSet(ctx); }
    public static void MidiKeyToCgbFreq(LibRecomp.RecompContext ctx) { Patches.MidiKeyToCgbFreq(ctx); }
    public static void CgbOscOff(LibRecomp.RecompContext ctx) { Patches.CgbOscOff(ctx); }
    public static void CgbModVol(LibRecomp.RecompContext ctx) { Patches.CgbModVol(ctx); }
    public static void CgbSound(LibRecomp.RecompContext ctx) { Patches.CgbSound(ctx); }
    public static void m4aMPlayTempoControl(LibRecomp.RecompContext ctx) { Patches.m4aMPlayTempoControl(ctx); }
    public static void m4aMPlayVolumeControl(LibRecomp.RecompContext ctx) { Patches.m4aMPlayVolumeControl(ctx); }
    public static void m4aMPlayPitchControl(LibRecomp.RecompContext ctx) { Patches.m4aMPlayPitchControl(ctx); }
    public static void m4aMPlayPanpotControl(LibRecomp.RecompContext ctx) { Patches.m4aMPlayPanpotControl(ctx); }
    /// <summary>
    /// This is the capitalised form, distinct from clear_modM above. A case-insensitive search or
    /// rename would catch both and could wire one to the other's Patches method.
    /// </summary>
    public static void ClearModM(LibRecomp.RecompContext ctx) { Patches.ClearModM(ctx); }
    public static void m4aMPlayModDepthSet(LibRecomp.RecompContext ctx) { Patches.m4aMPlayModDepthSet(ctx); }
    public static void m4aMPlayLFOSpeedSet(LibRecomp.RecompContext ctx) { Patches.m4aMPlayLFOSpeedSet(ctx); }
    public static void ply_memacc(LibRecomp.RecompContext ctx) { Patches.ply_memacc(ctx); }
    public static void ply_xcmd(LibRecomp.RecompContext ctx) { Patches.ply_xcmd(ctx); }
    public static void ply_xxx(LibRecomp.RecompContext ctx) { Patches.ply_xxx(ctx); }
    public static void ply_xwave(LibRecomp.RecompContext ctx) { Patches.ply_xwave(ctx); }
    public static void ply_xtype(LibRecomp.RecompContext ctx) { Patches.ply_xtype(ctx); }
    public static void ply_xatta(LibRecomp.RecompContext ctx) { Patches.ply_xatta(ctx); }
    public static void ply_xdeca(LibRecomp.RecompContext ctx) { Patches.ply_xdeca(ctx); }
    public static void ply_xsust(LibRecomp.RecompContext ctx) { Patches.ply_xsust(ctx); }
    public static void ply_xrele(LibRecomp.RecompContext ctx) { Patches.ply_xrele(ctx); }
    public static void ply_xiecv(LibRecomp.RecompContext ctx) { Patches.ply_xiecv(ctx); }
    public static void ply_xiecl(LibRecomp.RecompContext ctx) { Patches.ply_xiecl(ctx); }
    public static void ply_xleng(LibRecomp.RecompContext ctx) { Patches.ply_xleng(ctx); }
    public static void ply_xswee(LibRecomp.RecompContext ctx) { Patches.ply_xswee(ctx); }
    public static void DummyFunc(LibRecomp.RecompContext ctx) { Patches.DummyFunc(ctx); }
    public static void CpuSet(LibRecomp.RecompContext ctx) { Patches.CpuSet(ctx); }
    public static void SoundBiasReset(LibRecomp.RecompContext ctx) { Patches.SoundBiasReset(ctx); }
    public static void SoundBiasSet(LibRecomp.RecompContext ctx) { Patches.SoundBiasSet(ctx); }
    public static void VBlankIntrWait(LibRecomp.RecompContext ctx) { Patches.VBlankIntrWait(ctx); }
    public static void SwitchFlashBank(LibRecomp.RecompContext ctx) { Patches.SwitchFlashBank(ctx); }
    public static void ReadFlashId(LibRecomp.RecompContext ctx) { Patches.ReadFlashId(ctx); }
    public static void FlashTimerIntr(LibRecomp.RecompContext ctx) { Patches.FlashTimerIntr(ctx); }
    public static void SetFlashTimerIntr(LibRecomp.RecompContext ctx) { Patches.SetFlashTimerIntr(ctx); }
    public static void StartFlashTimer(LibRecomp.RecompContext ctx) { Patches.StartFlashTimer(ctx); }
    public static void StopFlashTimer(LibRecomp.RecompContext ctx) { Patches.StopFlashTimer(ctx); }
    public static void ReadFlash1(LibRecomp.RecompContext ctx) { Patches.ReadFlash1(ctx); }
    public static void SetReadFlash1(LibRecomp.RecompContext ctx) { Patches.SetReadFlash1(ctx); }
    public static void ReadFlash_Core(LibRecomp.RecompContext ctx) { Patches.ReadFlash_Core(ctx); }
    public static void ReadFlash(LibRecomp.RecompContext ctx) { Patches.ReadFlash(ctx); }
    public static void VerifyFlashSector_Core(LibRecomp.RecompContext ctx) { Patches.VerifyFlashSector_Core(ctx); }
    public static void VerifyFlashSector(LibRecomp.RecompContext ctx) { Patches.VerifyFlashSector(ctx); }
    public static void VerifyFlashSectorNBytes(LibRecomp.RecompContext ctx) { Patches.VerifyFlashSectorNBytes(ctx); }
    public static void ProgramFlashSectorAndVerify(LibRecomp.RecompContext ctx) { Patches.ProgramFlashSectorAndVerify(ctx); }
    public static void ProgramFlashSectorAndVerifyNBytes(LibRecomp.RecompContext ctx) { Patches.ProgramFlashSectorAndVerifyNBytes(ctx); }
    public static void IdentifyFlash(LibRecomp.RecompContext ctx) { Patches.IdentifyFlash(ctx); }
    public static void WaitForFlashWrite_Common(LibRecomp.RecompContext ctx) { Patches.WaitForFlashWrite_Common(ctx); }
    public static void EraseFlashChip_MX(LibRecomp.RecompContext ctx) { Patches.EraseFlashChip_MX(ctx); }
    public static void EraseFlashSector_MX(LibRecomp.RecompContext ctx) { Patches.EraseFlashSector_MX(ctx); }
    public static void ProgramByte(LibRecomp.RecompContext ctx) { Patches.ProgramByte(ctx); }
    public static void ProgramFlashSector_MX(LibRecomp.RecompContext ctx) { Patches.ProgramFlashSector_MX(ctx); }
    /// <summary>
    /// This entry and the next fourteen form one family of _call_via_ entries that differ only in
    /// the suffix. Each forwards to the Patches method with the same suffix, so there are fifteen
    /// separate targets that all must exist in Patches.
    /// </summary>
    public static void _call_via_r0(LibRecomp.RecompContext ctx) { Patches._call_via_r0(ctx); }
    public static void _call_via_r1(LibRecomp.RecompContext ctx) { Patches._call_via_r1(ctx); }
    public static void _call_via_r2(LibRecomp.RecompContext ctx) { Patches._call_via_r2(ctx); }
    public static void _call_via_r3(LibRecomp.RecompContext ctx) { Patches._call_via_r3(ctx); }
    public static void _call_via_r4(LibRecomp.RecompContext ctx) { Patches._call_via_r4(ctx); }
    public static void _call_via_r5(LibRecomp.RecompContext ctx) { Patches._call_via_r5(ctx); }
    public static void _call_via_r6(LibRecomp.RecompContext ctx) { Patches._call_via_r6(ctx); }
    public static void _call_via_r7(LibRecomp.RecompContext ctx) { Patches._call_via_r7(ctx); }
    public static void _call_via_r8(LibRecomp.RecompContext ctx) { Patches._call_via_r8(ctx); }
    public static void _call_via_r9(LibRecomp.RecompContext ctx) { Patches._call_via_r9(ctx); }
    public static void _call_via_sl(LibRecomp.RecompContext ctx) { Patches._call_via_sl(ctx); }
    public static void _call_via_fp(LibRecomp.RecompContext ctx) { Patches._call_via_fp(ctx); }
    public static void _call_via_ip(LibRecomp.RecompContext ctx) { Patches._call_via_ip(ctx); }
    public static void _call_via_sp(LibRecomp.RecompContext ctx) { Patches._call_via_sp(ctx); }
    /// <summary>
    /// This is the last of the fifteen _call_via_ entries. The entries that follow switch to names
    /// that begin with a double underscore.
    /// </summary>
    public static void _call_via_lr(LibRecomp.RecompContext ctx) { Patches._call_via_lr(ctx); }
    /// <summary>
    /// The C# specification reserves identifiers containing two consecutive underscores for the
    /// implementation, but compilers are not required to report them. Names like this one therefore
    /// build, and they must match the Patches spelling exactly, underscore for underscore.
    /// </summary>
    public static void __divsi3(LibRecomp.RecompContext ctx) { Patches.__divsi3(ctx); }
    public static void __div0(LibRecomp.RecompContext ctx) { Patches.__div0(ctx); }
    public static void __fixunssfsi(LibRecomp.RecompContext ctx) { Patches.__fixunssfsi(ctx); }
    public static void __modsi3(LibRecomp.RecompContext ctx) { Patches.__modsi3(ctx); }
    public static void __umodsi3(LibRecomp.RecompContext ctx) { Patches.__umodsi3(ctx); }
    public static void __pack_f(LibRecomp.RecompContext ctx) { Patches.__pack_f(ctx); }
    public static void __unpack_f(LibRecomp.RecompContext ctx) { Patches.__unpack_f(ctx); }
    /// <summary>
    /// This entry and _fpadd_parts_080B1AF8 further down are separate identifiers. Each reaches
    /// only its own Patches method, so editing one Patches body has no effect through the other
    /// entry.
    /// </summary>
    public static void _fpadd_parts(LibRecomp.RecompContext ctx) { Patches._fpadd_parts(ctx); }
    public static void __addsf3(LibRecomp.RecompContext ctx) { Patches.__addsf3(ctx); }
    public static void __subsf3(LibRecomp.RecompContext ctx) { Patches.__subsf3(ctx); }
    public static void __mulsf3(LibRecomp.RecompContext ctx) { Patches.__mulsf3(ctx); }
    public static void __divsf3(LibRecomp.RecompContext ctx) { Patches.__divsf3(ctx); }
    public static void __fpcmp_parts_f(LibRecomp.RecompContext ctx) { Patches.__fpcmp_parts_f(ctx); }
    public static void __cmpsf2(LibRecomp.RecompContext ctx) { Patches.__cmpsf2(ctx); }
    public static void __eqsf2(LibRecomp.RecompContext ctx) { Patches.__eqsf2(ctx); }
    public static void __nesf2(LibRecomp.RecompContext ctx) { Patches.__nesf2(ctx); }
    public static void __gtsf2(LibRecomp.RecompContext ctx) { Patches.__gtsf2(ctx); }
    public static void __gesf2(LibRecomp.RecompContext ctx) { Patches.__gesf2(ctx); }
    public static void __ltsf2(LibRecomp.RecompContext ctx) { Patches.__ltsf2(ctx); }
    public static void __lesf2(LibRecomp.RecompContext ctx) { Patches.__lesf2(ctx); }
    public static void __floatsisf(LibRecomp.RecompContext ctx) { Patches.__floatsisf(ctx); }
    public static void __fixsfsi(LibRecomp.RecompContext ctx) { Patches.__fixsfsi(ctx); }
    public static void __negsf2(LibRecomp.RecompContext ctx) { Patches.__negsf2(ctx); }
    public static void __make_fp(LibRecomp.RecompContext ctx) { Patches.__make_fp(ctx); }
    public static void __extendsfdf2(LibRecomp.RecompContext ctx) { Patches.__extendsfdf2(ctx); }
    public static void __muldi3(LibRecomp.RecompContext ctx) { Patches.__muldi3(ctx); }
    public static void __pack_d(LibRecomp.RecompContext ctx) { Patches.__pack_d(ctx); }
    public static void __unpack_d(LibRecomp.RecompContext ctx) { Patches.__unpack_d(ctx); }
    /// <summary>
    /// The suffixed name keeps this entry apart from _fpadd_parts above. It forwards to the
    /// identically suffixed Patches member.
    /// </summary>
    public static void _fpadd_parts_080B1AF8(LibRecomp.RecompContext ctx) { Patches._fpadd_parts_080B1AF8(ctx); }
    public static void __adddf3(LibRecomp.RecompContext ctx) { Patches.__adddf3(ctx); }
    public static void __subdf3(LibRecomp.RecompContext ctx) { Patches.__subdf3(ctx); }
    public static void __muldf3(LibRecomp.RecompContext ctx) { Patches.__muldf3(ctx); }
    public static void __divdf3(LibRecomp.RecompContext ctx) { Patches.__divdf3(ctx); }
    public static void __fpcmp_parts_d(LibRecomp.RecompContext ctx) { Patches.__fpcmp_parts_d(ctx); }
    public static void __cmpdf2(LibRecomp.RecompContext ctx) { Patches.__cmpdf2(ctx); }
    public static void __eqdf2(LibRecomp.RecompContext ctx) { Patches.__eqdf2(ctx); }
    public static void __nedf2(LibRecomp.RecompContext ctx) { Patches.__nedf2(ctx); }
    public static void __gtdf2(LibRecomp.RecompContext ctx) { Patches.__gtdf2(ctx); }
    public static void __gedf2(LibRecomp.RecompContext ctx) { Patches.__gedf2(ctx); }
    public static void __ltdf2(LibRecomp.RecompContext ctx) { Patches.__ltdf2(ctx); }
    public static void __ledf2(LibRecomp.RecompContext ctx) { Patches.__ledf2(ctx); }
    public static void __floatsidf(LibRecomp.RecompContext ctx) { Patches.__floatsidf(ctx); }
    public static void __fixdfsi(LibRecomp.RecompContext ctx) { Patches.__fixdfsi(ctx); }
    public static void __negdf2(LibRecomp.RecompContext ctx) { Patches.__negdf2(ctx); }
    public static void __make_dp(LibRecomp.RecompContext ctx) { Patches.__make_dp(ctx); }
    public static void __truncdfsf2(LibRecomp.RecompContext ctx) { Patches.__truncdfsf2(ctx); }
    public static void __lshrdi3(LibRecomp.RecompContext ctx) { Patches.__lshrdi3(ctx); }
    public static void __negdi2(LibRecomp.RecompContext ctx) { Patches.__negdi2(ctx); }
    /// <summary>
    /// Although the name matches a C library routine, this is a C# method that only calls
    /// Patches.memcpy with the context. Nothing here invokes a native library or takes pointer or
    /// length parameters; any such values would have to travel inside ctx.
    /// </summary>
    public static void memcpy(LibRecomp.RecompContext ctx) { Patches.memcpy(ctx); }
    /// <summary>
    /// Like memcpy above, this takes only the context. Any destination, value or count reaches
    /// Patches.memset through ctx, not through C# parameters.
    /// </summary>
    public static void memset(LibRecomp.RecompContext ctx) { Patches.memset(ctx); }
    public static void _sprintf_r(LibRecomp.RecompContext ctx) { Patches._sprintf_r(ctx); }
    /// <summary>
    /// sprintf and _sprintf_r are separate entries with separate Patches targets. This file does
    /// not show one calling the other.
    /// </summary>
    public static void sprintf(LibRecomp.RecompContext ctx) { Patches.sprintf(ctx); }
    public static void strcat(LibRecomp.RecompContext ctx) { Patches.strcat(ctx); }
    public static void strcmp(LibRecomp.RecompContext ctx) { Patches.strcmp(ctx); }
    public static void strcpy(LibRecomp.RecompContext ctx) { Patches.strcpy(ctx); }
    /// <summary>
    /// Forwards unchanged. Because the return type is void, this entry does not return a length
    /// itself; a caller has to read any result from wherever Patches.strlen leaves it.
    /// </summary>
    public static void strlen(LibRecomp.RecompContext ctx) { Patches.strlen(ctx); }
    public static void strncpy(LibRecomp.RecompContext ctx) { Patches.strncpy(ctx); }
    public static void __sprint(LibRecomp.RecompContext ctx) { Patches.__sprint(ctx); }
    public static void __sbprintf(LibRecomp.RecompContext ctx) { Patches.__sbprintf(ctx); }
    /// <summary>
    /// vfprintf, _vfprintf_r and vsprintf each forward only to their own Patches method. Any
    /// chaining among them happens in Patches, not here.
    /// </summary>
    public static void vfprintf(LibRecomp.RecompContext ctx) { Patches.vfprintf(ctx); }
    public static void _vfprintf_r(LibRecomp.RecompContext ctx) { Patches._vfprintf_r(ctx); }
    public static void cvt(LibRecomp.RecompContext ctx) { Patches.cvt(ctx); }
    public static void exponent(LibRecomp.RecompContext ctx) { Patches.exponent(ctx); }
    public static void vsprintf(LibRecomp.RecompContext ctx) { Patches.vsprintf(ctx); }
    public static void __swsetup(LibRecomp.RecompContext ctx) { Patches.__swsetup(ctx); }
    public static void quorem(LibRecomp.RecompContext ctx) { Patches.quorem(ctx); }
    public static void _dtoa_r(LibRecomp.RecompContext ctx) { Patches._dtoa_r(ctx); }
    public static void fflush(LibRecomp.RecompContext ctx) { Patches.fflush(ctx); }
    public static void std(LibRecomp.RecompContext ctx) { Patches.std(ctx); }
    public static void __sfmoreglue(LibRecomp.RecompContext ctx) { Patches.__sfmoreglue(ctx); }
    public static void __sfp(LibRecomp.RecompContext ctx) { Patches.__sfp(ctx); }
    /// <summary>
    /// _cleanup_r and _cleanup below are distinct entries, each bound to its own Patches method.
    /// </summary>
    public static void _cleanup_r(LibRecomp.RecompContext ctx) { Patches._cleanup_r(ctx); }
    public static void _cleanup(LibRecomp.RecompContext ctx) { Patches._cleanup(ctx); }
    public static void __sinit(LibRecomp.RecompContext ctx) { Patches.__sinit(ctx); }
    /// <summary>
    /// This is the last entry. To add another, declare the Patches method with a parameter that
    /// accepts a LibRecomp.RecompContext and the same name, then add a line of the same shape here.
    /// Otherwise the call does not resolve and the class does not compile.
    /// </summary>
    public static void _free_r(LibRecomp.RecompContext ctx) { Patches._free_r(ctx); }
}
