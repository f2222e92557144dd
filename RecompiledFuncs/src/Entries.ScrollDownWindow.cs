/*
 * Each public static method here takes a RecompContext and passes that same object, unchanged, to
 * the Patches method of the identical name. Funcs adds no logic of its own: it declares no fields,
 * checks nothing, catches nothing and returns nothing. Any inputs, results or shared state can
 * therefore move only through ctx or through state that Patches reaches, never through this class.
 * No method in this class calls another, so the only link between a wrapper and its pair is the
 * name they share.
 */
using LibRecomp;
namespace RecompiledFuncs;
public static partial class Funcs {
    /// <summary>
    /// The pattern used by every method below: ctx goes to Patches.ScrollDownWindow as is. There is
    /// no null check, so a null ctx reaches the target unchanged. There is no try block, so any
    /// exception the target throws passes straight to the caller of this wrapper.
    /// </summary>
    public static void ScrollDownWindow(RecompContext ctx) {
        Patches.ScrollDownWindow(ctx);
    }

    /// <summary>
    /// Forwards to Patches.ScrollDownWindowInternal, not to ScrollDownWindow above. The plain and
    /// Internal wrappers do not call each other here, so changing which target one of them uses
    /// leaves the other untouched.
    /// </summary>
    public static void ScrollDownWindowInternal(RecompContext ctx) {
        Patches.ScrollDownWindowInternal(ctx);
    }

    /// <summary>
    /// The scroll-up pair follows the same rule as the scroll-down pair. Each name reaches only its
    /// own Patches target, and the wrapper does nothing to keep the two directions in step.
    /// </summary>
    public static void ScrollUpWindow(RecompContext ctx) {
        Patches.ScrollUpWindow(ctx);
    }

    public static void ScrollUpWindowInternal(RecompContext ctx) {
        Patches.ScrollUpWindowInternal(ctx);
    }

    /// <summary>
    /// The wrapper keeps the odd name exactly as Patches declares it. The C# compiler binds each
    /// wrapper to the Patches member with the same spelling, so renaming either side on its own
    /// breaks that pairing.
    /// </summary>
    public static void sub_82729A4(RecompContext ctx) {
        Patches.sub_82729A4(ctx);
    }

    public static void sub_82729B8(RecompContext ctx) {
        Patches.sub_82729B8(ctx);
    }

    public static void sub_8272A78(RecompContext ctx) {
        Patches.sub_8272A78(ctx);
    }

    public static void sub_8272A8C(RecompContext ctx) {
        Patches.sub_8272A8C(ctx);
    }

    /// <summary>
    /// Forwards the call as soon as it is made. The wrappers enforce no order among themselves, so
    /// callers must keep any call order the Patches targets rely on.
    /// </summary>
    public static void Init(RecompContext ctx) {
        Patches.Init(ctx);
    }

    public static void IntrMain(RecompContext ctx) {
        Patches.IntrMain(ctx);
    }

    public static void sub_80001DC(RecompContext ctx) {
        Patches.sub_80001DC(ctx);
    }

    public static void sub_80001E0(RecompContext ctx) {
        Patches.sub_80001E0(ctx);
    }

    public static void sub_80001E8(RecompContext ctx) {
        Patches.sub_80001E8(ctx);
    }

    public static void sub_8000228(RecompContext ctx) {
        Patches.sub_8000228(ctx);
    }

    /// <summary>
    /// The _Async suffix changes nothing in the wrapper. This is a plain synchronous void call: it
    /// returns only when Patches.GameLoop_Async returns, and it creates no Task and awaits nothing.
    /// </summary>
    public static void GameLoop_Async(RecompContext ctx) {
        Patches.GameLoop_Async(ctx);
    }

    public static void MainLoops_RunFrameActions(RecompContext ctx) {
        Patches.MainLoops_RunFrameActions(ctx);
    }

    public static void LoadTitleScreen(RecompContext ctx) {
        Patches.LoadTitleScreen(ctx);
    }

    public static void GetMainLoopsUnk(RecompContext ctx) {
        Patches.GetMainLoopsUnk(ctx);
    }

    public static void QuickSave_Async(RecompContext ctx) {
        Patches.QuickSave_Async(ctx);
    }

    public static void sub_80008C0_Async(RecompContext ctx) {
        Patches.sub_80008C0_Async(ctx);
    }

    /// <summary>
    /// As with the other _Async names, control stays on the caller's thread for the whole forwarded
    /// call, because the wrapper neither starts nor schedules work.
    /// </summary>
    public static void RunGameMode_Async(RecompContext ctx) {
        Patches.RunGameMode_Async(ctx);
    }

    public static void LoadAndRunQuickSaveDungeon_Async(RecompContext ctx) {
        Patches.LoadAndRunQuickSaveDungeon_Async(ctx);
    }

    /// <summary>
    /// The read wrapper takes only ctx. Any source or destination the target needs must already be
    /// in ctx, or reachable from it, before the call. Anything the target produces is left there
    /// for the caller to read afterwards, because the wrapper returns void.
    /// </summary>
    public static void ReadTeamBasicInfo(RecompContext ctx) {
        Patches.ReadTeamBasicInfo(ctx);
    }

    /// <summary>
    /// The write wrapper is the counterpart of the read wrapper above. Neither wrapper caches data
    /// between calls, so a read after a write sees only what the Patches targets themselves stored.
    /// </summary>
    public static void WriteTeamBasicInfo(RecompContext ctx) {
        Patches.WriteTeamBasicInfo(ctx);
    }

    public static void sub_8001064(RecompContext ctx) {
        Patches.sub_8001064(ctx);
    }

    public static void sub_8001170(RecompContext ctx) {
        Patches.sub_8001170(ctx);
    }

    public static void sub_80011CC(RecompContext ctx) {
        Patches.sub_80011CC(ctx);
    }

    public static void sub_80011E8(RecompContext ctx) {
        Patches.sub_80011E8(ctx);
    }

    public static void RemoveMoneyAndRandomItems(RecompContext ctx) {
        Patches.RemoveMoneyAndRandomItems(ctx);
    }

    public static void RemoveAllMoneyAndItems(RecompContext ctx) {
        Patches.RemoveAllMoneyAndItems(ctx);
    }

    public static void NDS_LoadOverlay_GroundMain(RecompContext ctx) {
        Patches.NDS_LoadOverlay_GroundMain(ctx);
    }

    /// <summary>
    /// Despite its name, this wrapper still makes a real call to Patches.nullsub_2. Whatever that
    /// target does, including doing nothing, happens there and not here.
    /// </summary>
    public static void nullsub_2(RecompContext ctx) {
        Patches.nullsub_2(ctx);
    }

    public static void xxx_script_related_8001334_Async(RecompContext ctx) {
        Patches.xxx_script_related_8001334_Async(ctx);
    }

    public static void LoadAndRunDungeon_Async(RecompContext ctx) {
        Patches.LoadAndRunDungeon_Async(ctx);
    }

    public static void nullsub_3(RecompContext ctx) {
        Patches.nullsub_3(ctx);
    }

    /// <summary>
    /// The reset wrappers here clear nothing themselves. Any reset of variable storage happens in
    /// the Patches target reached through ctx.
    /// </summary>
    public static void ThoroughlyResetScriptVars(RecompContext ctx) {
        Patches.ThoroughlyResetScriptVars(ctx);
    }

    public static void sub_8001564(RecompContext ctx) {
        Patches.sub_8001564(ctx);
    }

    public static void ResetScriptVarArray(RecompContext ctx) {
        Patches.ResetScriptVarArray(ctx);
    }

    public static void ClearScriptVarArray(RecompContext ctx) {
        Patches.ClearScriptVarArray(ctx);
    }

    /// <summary>
    /// The getter wrappers from here on return void, so each value must be left by its Patches
    /// target in ctx or in shared state. The wrapper neither copies nor inspects that value before
    /// returning.
    /// </summary>
    public static void GetScriptVarRef(RecompContext ctx) {
        Patches.GetScriptVarRef(ctx);
    }

    public static void GetScriptVarValue(RecompContext ctx) {
        Patches.GetScriptVarValue(ctx);
    }

    public static void GetScriptVarArrayValue(RecompContext ctx) {
        Patches.GetScriptVarArrayValue(ctx);
    }

    /// <summary>
    /// The setter wrappers mirror the getters. Because Funcs holds no copy of any value, a Get
    /// after a Set returns whatever the Patches targets stored, with no caching in between.
    /// </summary>
    public static void SetScriptVarValue(RecompContext ctx) {
        Patches.SetScriptVarValue(ctx);
    }

    public static void SetScriptVarArrayValue(RecompContext ctx) {
        Patches.SetScriptVarArrayValue(ctx);
    }

    public static void GetScriptVarPointer(RecompContext ctx) {
        Patches.GetScriptVarPointer(ctx);
    }

    public static void GetScriptVarArrayLength(RecompContext ctx) {
        Patches.GetScriptVarArrayLength(ctx);
    }

    public static void GetScriptVarArraySum(RecompContext ctx) {
        Patches.GetScriptVarArraySum(ctx);
    }

    public static void GetScriptVarString(RecompContext ctx) {
        Patches.GetScriptVarString(ctx);
    }

    /// <summary>
    /// A call that changes a string stored elsewhere takes effect in the target. Calling it twice
    /// forwards twice, since nothing here guards against repeated calls.
    /// </summary>
    public static void ScriptVarStringPopFirstChar(RecompContext ctx) {
        Patches.ScriptVarStringPopFirstChar(ctx);
    }

    public static void GetScriptVarScenario(RecompContext ctx) {
        Patches.GetScriptVarScenario(ctx);
    }

    public static void ScenarioCalc(RecompContext ctx) {
        Patches.ScenarioCalc(ctx);
    }

    public static void ScriptVarScenarioBefore(RecompContext ctx) {
        Patches.ScriptVarScenarioBefore(ctx);
    }

    public static void ScriptVarScenarioEqual(RecompContext ctx) {
        Patches.ScriptVarScenarioEqual(ctx);
    }

    public static void ScriptVarScenarioAfter(RecompContext ctx) {
        Patches.ScriptVarScenarioAfter(ctx);
    }

    public static void sub_8001D88(RecompContext ctx) {
        Patches.sub_8001D88(ctx);
    }

    /// <summary>
    /// _FlagCalc and FlagCalc further down are separate wrappers with separate targets. The leading
    /// underscore is part of the name, so each one reaches a different Patches member.
    /// </summary>
    public static void _FlagCalc(RecompContext ctx) {
        Patches._FlagCalc(ctx);
    }

    /// <summary>
    /// _FlagJudge and FlagJudge follow the same split as the Calc pair. Neither wrapper calls the
    /// other, so any link between them exists only in Patches.
    /// </summary>
    public static void _FlagJudge(RecompContext ctx) {
        Patches._FlagJudge(ctx);
    }

    public static void FlagCalc(RecompContext ctx) {
        Patches.FlagCalc(ctx);
    }

    public static void UpdateScriptVarWithImmediate(RecompContext ctx) {
        Patches.UpdateScriptVarWithImmediate(ctx);
    }

    public static void UpdateScriptVarWithVar(RecompContext ctx) {
        Patches.UpdateScriptVarWithVar(ctx);
    }

    public static void FlagJudge(RecompContext ctx) {
        Patches.FlagJudge(ctx);
    }

    public static void JudgeVarWithImmediate(RecompContext ctx) {
        Patches.JudgeVarWithImmediate(ctx);
    }

    public static void JudgeVarWithVar(RecompContext ctx) {
        Patches.JudgeVarWithVar(ctx);
    }

    public static void sub_8002354(RecompContext ctx) {
        Patches.sub_8002354(ctx);
    }

    public static void sub_8002374(RecompContext ctx) {
        Patches.sub_8002374(ctx);
    }

    public static void sub_8002394(RecompContext ctx) {
        Patches.sub_8002394(ctx);
    }

    public static void sub_80023C4(RecompContext ctx) {
        Patches.sub_80023C4(ctx);
    }

    public static void CheckQuest(RecompContext ctx) {
        Patches.CheckQuest(ctx);
    }

    public static void MapIdToFriendAreaId(RecompContext ctx) {
        Patches.MapIdToFriendAreaId(ctx);
    }

    public static void FriendAreaIdToMapId(RecompContext ctx) {
        Patches.FriendAreaIdToMapId(ctx);
    }

    public static void sub_80026CC(RecompContext ctx) {
        Patches.sub_80026CC(ctx);
    }

    public static void ScriptUnlockFriendArea(RecompContext ctx) {
        Patches.ScriptUnlockFriendArea(ctx);
    }

    public static void SaveGlobalScriptVars(RecompContext ctx) {
        Patches.SaveGlobalScriptVars(ctx);
    }

    public static void RestoreGlobalScriptVars(RecompContext ctx) {
        Patches.RestoreGlobalScriptVars(ctx);
    }

    public static void SetConditionBit(RecompContext ctx) {
        Patches.SetConditionBit(ctx);
    }

    public static void sub_800276C(RecompContext ctx) {
        Patches.sub_800276C(ctx);
    }

    public static void nullsub_140(RecompContext ctx) {
        Patches.nullsub_140(ctx);
    }

    /// <summary>
    /// The conversion from RGB and the one back to RGB above are independent calls. A round trip
    /// means two separate forwards, with the value held in ctx between them.
    /// </summary>
    public static void RGBToGbaColor(RecompContext ctx) {
        Patches.RGBToGbaColor(ctx);
    }

    public static void GbaColorToRGB(RecompContext ctx) {
        Patches.GbaColorToRGB(ctx);
    }

    public static void ScaleRGBColor(RecompContext ctx) {
        Patches.ScaleRGBColor(ctx);
    }

    public static void InterpolateRGBColorGradient(RecompContext ctx) {
        Patches.InterpolateRGBColorGradient(ctx);
    }

    /// <summary>
    /// This wrapper clamps nothing itself. Any limits applied to the position are set by
    /// Patches.ClampPixelPos through ctx.
    /// </summary>
    public static void ClampPixelPos(RecompContext ctx) {
        Patches.ClampPixelPos(ctx);
    }

    public static void InterpolatePixelPos(RecompContext ctx) {
        Patches.InterpolatePixelPos(ctx);
    }

    public static void TransformDirection1(RecompContext ctx) {
        Patches.TransformDirection1(ctx);
    }

    public static void TransformDirection2(RecompContext ctx) {
        Patches.TransformDirection2(ctx);
    }

    public static void sub_8002B04(RecompContext ctx) {
        Patches.sub_8002B04(ctx);
    }

    public static void sub_8002B5C(RecompContext ctx) {
        Patches.sub_8002B5C(ctx);
    }

    /// <summary>
    /// The vector and direction wrappers from here on forward their input unchanged. Any rounding,
    /// sign handling or range they apply belongs to the target alone.
    /// </summary>
    public static void SetVecFromDirectionSpeed(RecompContext ctx) {
        Patches.SetVecFromDirectionSpeed(ctx);
    }

    public static void VecDirection8Sign(RecompContext ctx) {
        Patches.VecDirection8Sign(ctx);
    }

    public static void VecDirection4SignYX(RecompContext ctx) {
        Patches.VecDirection4SignYX(ctx);
    }

    public static void VecDirection8Radial(RecompContext ctx) {
        Patches.VecDirection8Radial(ctx);
    }

    public static void VecDirection4Radial(RecompContext ctx) {
        Patches.VecDirection4Radial(ctx);
    }

    public static void SizedDeltaDirection4(RecompContext ctx) {
        Patches.SizedDeltaDirection4(ctx);
    }

    public static void SizedDeltaDirection8(RecompContext ctx) {
        Patches.SizedDeltaDirection8(ctx);
    }

    /// <summary>
    /// InitHeap is forwarded like any other call. The memory clear and fill wrappers below check no
    /// address or length before forwarding, so any range rules live only in their targets.
    /// </summary>
    public static void InitHeap(RecompContext ctx) {
        Patches.InitHeap(ctx);
    }

    public static void MemoryClear8(RecompContext ctx) {
        Patches.MemoryClear8(ctx);
    }

    public static void MemoryClear16(RecompContext ctx) {
        Patches.MemoryClear16(ctx);
    }

    public static void MemoryClear32(RecompContext ctx) {
        Patches.MemoryClear32(ctx);
    }

    public static void MemoryFill8(RecompContext ctx) {
        Patches.MemoryFill8(ctx);
    }

    public static void MemoryFill16(RecompContext ctx) {
        Patches.MemoryFill16(ctx);
    }

    /// <summary>
    /// The formatting wrapper adds no buffer of its own. The destination, format and arguments must
    /// reach the target through ctx.
    /// </summary>
    public static void sprintfStatic(RecompContext ctx) {
        Patches.sprintfStatic(ctx);
    }

    public static void sub_800D16C(RecompContext ctx) {
        Patches.sub_800D16C(ctx);
    }

    public static void sub_800D10A(RecompContext ctx) {
        Patches.sub_800D10A(ctx);
    }

    /// <summary>
    /// The nullsub_183 to nullsub_198 wrappers each forward to a different target even though their
    /// names share a prefix. Merging them would change which Patches member runs.
    /// </summary>
    public static void nullsub_183(RecompContext ctx) {
        Patches.nullsub_183(ctx);
    }

    public static void nullsub_188(RecompContext ctx) {
        Patches.nullsub_188(ctx);
    }

    public static void nullsub_184(RecompContext ctx) {
        Patches.nullsub_184(ctx);
    }

    public static void sub_800D1B4(RecompContext ctx) {
        Patches.sub_800D1B4(ctx);
    }

    public static void sub_800D1B8(RecompContext ctx) {
        Patches.sub_800D1B8(ctx);
    }

    public static void nullsub_187(RecompContext ctx) {
        Patches.nullsub_187(ctx);
    }

    public static void sub_800D1C0(RecompContext ctx) {
        Patches.sub_800D1C0(ctx);
    }

    public static void sub_800D1E0(RecompContext ctx) {
        Patches.sub_800D1E0(ctx);
    }

    public static void sub_800D224(RecompContext ctx) {
        Patches.sub_800D224(ctx);
    }

    public static void sub_800D2EC(RecompContext ctx) {
        Patches.sub_800D2EC(ctx);
    }

    public static void sub_800D33C(RecompContext ctx) {
        Patches.sub_800D33C(ctx);
    }

    public static void sub_800D414(RecompContext ctx) {
        Patches.sub_800D414(ctx);
    }

    public static void sub_800D494(RecompContext ctx) {
        Patches.sub_800D494(ctx);
    }

    public static void sub_800D510(RecompContext ctx) {
        Patches.sub_800D510(ctx);
    }

    public static void sub_800D520(RecompContext ctx) {
        Patches.sub_800D520(ctx);
    }

    public static void sub_800D570(RecompContext ctx) {
        Patches.sub_800D570(ctx);
    }

    public static void sub_800D57C(RecompContext ctx) {
        Patches.sub_800D57C(ctx);
    }

    public static void sub_800D588(RecompContext ctx) {
        Patches.sub_800D588(ctx);
    }

    public static void sub_800D59C(RecompContext ctx) {
        Patches.sub_800D59C(ctx);
    }

    public static void sub_800D600(RecompContext ctx) {
        Patches.sub_800D600(ctx);
    }

    public static void sub_800D670(RecompContext ctx) {
        Patches.sub_800D670(ctx);
    }

    public static void sub_800D68C(RecompContext ctx) {
        Patches.sub_800D68C(ctx);
    }

    public static void sub_800D6AC(RecompContext ctx) {
        Patches.sub_800D6AC(ctx);
    }

    public static void sub_800D7B8(RecompContext ctx) {
        Patches.sub_800D7B8(ctx);
    }

    public static void sub_800D7D0(RecompContext ctx) {
        Patches.sub_800D7D0(ctx);
    }

    public static void sub_800D820(RecompContext ctx) {
        Patches.sub_800D820(ctx);
    }

    public static void sub_800D944(RecompContext ctx) {
        Patches.sub_800D944(ctx);
    }

    public static void sub_800D9B8(RecompContext ctx) {
        Patches.sub_800D9B8(ctx);
    }

    /// <summary>
    /// This run of numbered nullsub wrappers behaves like nullsub_2 above: each one always makes
    /// its forwarded call.
    /// </summary>
    public static void nullsub_189(RecompContext ctx) {
        Patches.nullsub_189(ctx);
    }

    public static void nullsub_190(RecompContext ctx) {
        Patches.nullsub_190(ctx);
    }

    public static void nullsub_191(RecompContext ctx) {
        Patches.nullsub_191(ctx);
    }

    public static void nullsub_192(RecompContext ctx) {
        Patches.nullsub_192(ctx);
    }

    public static void nullsub_193(RecompContext ctx) {
        Patches.nullsub_193(ctx);
    }

    public static void nullsub_194(RecompContext ctx) {
        Patches.nullsub_194(ctx);
    }

    public static void nullsub_195(RecompContext ctx) {
        Patches.nullsub_195(ctx);
    }

    public static void sub_800DA94(RecompContext ctx) {
        Patches.sub_800DA94(ctx);
    }

    public static void sub_800DA98(RecompContext ctx) {
        Patches.sub_800DA98(ctx);
    }

    public static void sub_800DA9C(RecompContext ctx) {
        Patches.sub_800DA9C(ctx);
    }

    public static void nullsub_196(RecompContext ctx) {
        Patches.nullsub_196(ctx);
    }

    public static void nullsub_197(RecompContext ctx) {
        Patches.nullsub_197(ctx);
    }

    public static void nullsub_198(RecompContext ctx) {
        Patches.nullsub_198(ctx);
    }

    public static void sub_800DAAC(RecompContext ctx) {
        Patches.sub_800DAAC(ctx);
    }

    public static void sub_800DAB0(RecompContext ctx) {
        Patches.sub_800DAB0(ctx);
    }

    public static void sub_800DAB4(RecompContext ctx) {
        Patches.sub_800DAB4(ctx);
    }

    public static void sub_800DAB8(RecompContext ctx) {
        Patches.sub_800DAB8(ctx);
    }

    public static void sub_800DABC(RecompContext ctx) {
        Patches.sub_800DABC(ctx);
    }

    public static void sub_800DAC0(RecompContext ctx) {
        Patches.sub_800DAC0(ctx);
    }

    /// <summary>
    /// The add and delete wrappers keep no record of effects created or removed. Lifetime tracking,
    /// duplicate handling and deleting an unknown entry are all left to the Patches targets.
    /// </summary>
    public static void GroundEffect_Add(RecompContext ctx) {
        Patches.GroundEffect_Add(ctx);
    }

    public static void GroundEffect_Delete(RecompContext ctx) {
        Patches.GroundEffect_Delete(ctx);
    }

    public static void sub_80AD0C8(RecompContext ctx) {
        Patches.sub_80AD0C8(ctx);
    }

    public static void sub_80AD10C(RecompContext ctx) {
        Patches.sub_80AD10C(ctx);
    }

    public static void sub_80AD158(RecompContext ctx) {
        Patches.sub_80AD158(ctx);
    }

    public static void sub_80AD18C(RecompContext ctx) {
        Patches.sub_80AD18C(ctx);
    }

    public static void GroundEffect_ExecuteScript(RecompContext ctx) {
        Patches.GroundEffect_ExecuteScript(ctx);
    }

    /// <summary>
    /// The notify-all and cancel-all wrappers do not loop over anything themselves. Any iteration
    /// happens inside the single forwarded call.
    /// </summary>
    public static void GroundEffectsNotifyAll(RecompContext ctx) {
        Patches.GroundEffectsNotifyAll(ctx);
    }

    public static void GroundEffectsCancelAll(RecompContext ctx) {
        Patches.GroundEffectsCancelAll(ctx);
    }

    public static void sub_80AD2D8(RecompContext ctx) {
        Patches.sub_80AD2D8(ctx);
    }

    public static void GroundEffect_GetFlags(RecompContext ctx) {
        Patches.GroundEffect_GetFlags(ctx);
    }

    public static void sub_80AD320(RecompContext ctx) {
        Patches.sub_80AD320(ctx);
    }

    public static void sub_80AD360(RecompContext ctx) {
        Patches.sub_80AD360(ctx);
    }

    public static void sub_80AD3B4(RecompContext ctx) {
        Patches.sub_80AD3B4(ctx);
    }

    public static void sub_80AD3E0(RecompContext ctx) {
        Patches.sub_80AD3E0(ctx);
    }

    public static void sub_80AD430(RecompContext ctx) {
        Patches.sub_80AD430(ctx);
    }

    /// <summary>
    /// The CallbackEffect getters and setters share no field in Funcs, because the class has none.
    /// Any value a Set stores for a later Get must live outside this class, in ctx or in state that
    /// Patches reaches.
    /// </summary>
    public static void CallbackEffectGetIndex(RecompContext ctx) {
        Patches.CallbackEffectGetIndex(ctx);
    }

    public static void CallbackEffectGetSize(RecompContext ctx) {
        Patches.CallbackEffectGetSize(ctx);
    }

    public static void CallbackEffectSetHitboxPos(RecompContext ctx) {
        Patches.CallbackEffectSetHitboxPos(ctx);
    }

    public static void CallbackEffectSetPositionBounds(RecompContext ctx) {
        Patches.CallbackEffectSetPositionBounds(ctx);
    }

    public static void CallbackEffectGetHitboxCenter(RecompContext ctx) {
        Patches.CallbackEffectGetHitboxCenter(ctx);
    }

    public static void CallbackEffectMoveReal(RecompContext ctx) {
        Patches.CallbackEffectMoveReal(ctx);
    }

    public static void CallbackEffectGetPosHeightAndUnk(RecompContext ctx) {
        Patches.CallbackEffectGetPosHeightAndUnk(ctx);
    }

    public static void CallbackEffectSetPosHeight(RecompContext ctx) {
        Patches.CallbackEffectSetPosHeight(ctx);
    }

    public static void CallbackEffectGetDirection(RecompContext ctx) {
        Patches.CallbackEffectGetDirection(ctx);
    }

    public static void CallbackEffectSetDirection(RecompContext ctx) {
        Patches.CallbackEffectSetDirection(ctx);
    }

    public static void CallbackEffectSetEventIndex(RecompContext ctx) {
        Patches.CallbackEffectSetEventIndex(ctx);
    }

    public static void CallbackEffectSetUnk_80AD670(RecompContext ctx) {
        Patches.CallbackEffectSetUnk_80AD670(ctx);
    }

    public static void CallbackEffectSpriteRelatedCheck_80AD690(RecompContext ctx) {
        Patches.CallbackEffectSpriteRelatedCheck_80AD690(ctx);
    }

    public static void CallbackEffectSpriteRelated_80AD6B4(RecompContext ctx) {
        Patches.CallbackEffectSpriteRelated_80AD6B4(ctx);
    }

    public static void CallbackEffectGetFlags(RecompContext ctx) {
        Patches.CallbackEffectGetFlags(ctx);
    }

    /// <summary>
    /// The set and clear flag wrappers are separate forwards with no masking here. Whatever bit
    /// arithmetic applies happens in each target.
    /// </summary>
    public static void CallbackEffectSetFlags(RecompContext ctx) {
        Patches.CallbackEffectSetFlags(ctx);
    }

    public static void CallbackEffectClearFlags(RecompContext ctx) {
        Patches.CallbackEffectClearFlags(ctx);
    }

    public static void CallbackEffectMoveRelative(RecompContext ctx) {
        Patches.CallbackEffectMoveRelative(ctx);
    }

    public static void GroundEffect_Action(RecompContext ctx) {
        Patches.GroundEffect_Action(ctx);
    }

    public static void sub_80AD7AC(RecompContext ctx) {
        Patches.sub_80AD7AC(ctx);
    }

    public static void sub_80AD868(RecompContext ctx) {
        Patches.sub_80AD868(ctx);
    }

    public static void sub_80AD874(RecompContext ctx) {
        Patches.sub_80AD874(ctx);
    }

    /// <summary>
    /// The GroundLink selection and query wrappers hold no current-selection state. Which link
    /// counts as current after a select depends entirely on Patches.
    /// </summary>
    public static void GroundLink_Select(RecompContext ctx) {
        Patches.GroundLink_Select(ctx);
    }

    public static void GetCurrentGroundLink(RecompContext ctx) {
        Patches.GetCurrentGroundLink(ctx);
    }

    public static void GroundLink_GetPos(RecompContext ctx) {
        Patches.GroundLink_GetPos(ctx);
    }

    public static void GroundLink_GetArea(RecompContext ctx) {
        Patches.GroundLink_GetArea(ctx);
    }

    /// <summary>
    /// Alloc, Delete and Free are three independent forwards. Nothing here enforces that Alloc
    /// comes before the others or that Free runs only once, so a repeated or early call reaches
    /// Patches unchanged.
    /// </summary>
    public static void AllocGroundEvents(RecompContext ctx) {
        Patches.AllocGroundEvents(ctx);
    }

    public static void DeleteGroundEvents(RecompContext ctx) {
        Patches.DeleteGroundEvents(ctx);
    }

    public static void FreeGroundEvents(RecompContext ctx) {
        Patches.FreeGroundEvents(ctx);
    }

    public static void GroundEvent_Select(RecompContext ctx) {
        Patches.GroundEvent_Select(ctx);
    }

    public static void GroundEvent_Cancel(RecompContext ctx) {
        Patches.GroundEvent_Cancel(ctx);
    }

    public static void GroundEvent_Add(RecompContext ctx) {
        Patches.GroundEvent_Add(ctx);
    }

    public static void GroundEvent_Delete(RecompContext ctx) {
        Patches.GroundEvent_Delete(ctx);
    }

    public static void sub_80ADC64(RecompContext ctx) {
        Patches.sub_80ADC64(ctx);
    }

    /// <summary>
    /// The two find wrappers return void, so any found entry or not-found marker must be read from
    /// ctx after the call.
    /// </summary>
    public static void FindGroundEvent(RecompContext ctx) {
        Patches.FindGroundEvent(ctx);
    }

    public static void UnusedFindGroundEvent(RecompContext ctx) {
        Patches.UnusedFindGroundEvent(ctx);
    }

    /// <summary>
    /// The last wrapper in the class follows the same pattern as every one above: it forwards ctx
    /// and nothing more.
    /// </summary>
    public static void nullsub_124(RecompContext ctx) {
        Patches.nullsub_124(ctx);
    }

}
