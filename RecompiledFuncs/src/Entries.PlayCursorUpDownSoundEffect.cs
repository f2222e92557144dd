/*
 * Exposes a flat set of static entry points on Funcs, each taking a RecompContext and passing that
 * same context straight to the method of the same name under Funcs.Patches. No entry reads or
 * changes the context, keeps state, checks anything or catches exceptions, so behavior, results
 * and failures all come from the Patches targets. Every entry returns void and takes only the
 * context, so any input and output must travel through the context or through other state the
 * targets reach.
 */
using System.Runtime.CompilerServices;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
	/// <summary>
	/// To change what this or any entry does, edit its Patches target. This line only routes the
	/// call, so pointing it at another target reroutes every caller of PlayCursorUpDownSoundEffect
	/// at once.
	/// </summary>
	public static void PlayCursorUpDownSoundEffect(RecompContext ctx) => Funcs.Patches.PlayCursorUpDownSoundEffect(ctx);

	public static void ResetSoundEffectCounters(RecompContext ctx) => Funcs.Patches.ResetSoundEffectCounters(ctx);

	/// <summary>
	/// StopBGMResetSoundEffectCounters does not call ResetSoundEffectCounters here. Each routes to
	/// its own Patches method, so any reset work they share is shared only if their targets share
	/// it.
	/// </summary>
	public static void StopBGMResetSoundEffectCounters(RecompContext ctx) => Funcs.Patches.StopBGMResetSoundEffectCounters(ctx);

	public static void StartBGMusic(RecompContext ctx) => Funcs.Patches.StartBGMusic(ctx);

	public static void UpdateSoundEffectCounters(RecompContext ctx) => Funcs.Patches.UpdateSoundEffectCounters(ctx);

	/// <summary>
	/// The _1 suffix is part of the identifier on both sides. C# binds the call by exact name, so
	/// renaming either this entry or its target alone breaks the build rather than reaching a
	/// different method.
	/// </summary>
	public static void StopAllMusic_1(RecompContext ctx) => Funcs.Patches.StopAllMusic_1(ctx);

	public static void FadeOutAllMusic(RecompContext ctx) => Funcs.Patches.FadeOutAllMusic(ctx);

	/// <summary>
	/// StartNewBGM_, FadeInNewBGM_, QueueBGM_ and FadeOutBGM_ keep a trailing underscore and are
	/// separate from StartBGMusic and StopBGMusic. Each reaches only the Patches method with the
	/// identical name, underscore included.
	/// </summary>
	public static void StartNewBGM_(RecompContext ctx) => Funcs.Patches.StartNewBGM_(ctx);

	public static void FadeInNewBGM_(RecompContext ctx) => Funcs.Patches.FadeInNewBGM_(ctx);

	public static void QueueBGM_(RecompContext ctx) => Funcs.Patches.QueueBGM_(ctx);

	public static void StopBGMusic(RecompContext ctx) => Funcs.Patches.StopBGMusic(ctx);

	public static void FadeOutBGM_(RecompContext ctx) => Funcs.Patches.FadeOutBGM_(ctx);

	/// <summary>
	/// Although the name reads like a test, the entry returns void. Whatever the comparison yields
	/// has to be left by Funcs.Patches.IsEqualtoBGTrack in the context or other state, and the
	/// caller must read it from there after the call.
	/// </summary>
	public static void IsEqualtoBGTrack(RecompContext ctx) => Funcs.Patches.IsEqualtoBGTrack(ctx);

	public static void PlaySoundWithVolume(RecompContext ctx) => Funcs.Patches.PlaySoundWithVolume(ctx);

	public static void PlaySound(RecompContext ctx) => Funcs.Patches.PlaySound(ctx);

	public static void StopSound(RecompContext ctx) => Funcs.Patches.StopSound(ctx);

	/// <summary>
	/// FadeOutSound and StopSound are independent forwards. Neither calls the other here, so a
	/// caller picks between the two behaviors only by picking the entry.
	/// </summary>
	public static void FadeOutSound(RecompContext ctx) => Funcs.Patches.FadeOutSound(ctx);

	/// <summary>
	/// Returns void like every entry here, so whether a sound is playing is not handed back by this
	/// method. The caller reads it from wherever the Patches target stores it.
	/// </summary>
	public static void IsSoundPlaying(RecompContext ctx) => Funcs.Patches.IsSoundPlaying(ctx);

	public static void PlayMenuSoundEffect(RecompContext ctx) => Funcs.Patches.PlayMenuSoundEffect(ctx);

	public static void PlayDialogueTextSound(RecompContext ctx) => Funcs.Patches.PlayDialogueTextSound(ctx);

	/// <summary>
	/// sub_8011A2C and the other sub_ entries carry no behavior of their own in this file. What
	/// they do is set only by their Patches namesakes.
	/// </summary>
	public static void sub_8011A2C(RecompContext ctx) => Funcs.Patches.sub_8011A2C(ctx);

	public static void NDS_DebugInit(RecompContext ctx) => Funcs.Patches.NDS_DebugInit(ctx);

	/// <summary>
	/// Nothing in this line makes the call a no-op despite the name. The entry still invokes
	/// Funcs.Patches.nullsub_25 and does whatever that method does, and the same holds for every
	/// nullsub entry below.
	/// </summary>
	public static void nullsub_25(RecompContext ctx) => Funcs.Patches.nullsub_25(ctx);

	public static void nullsub_26(RecompContext ctx) => Funcs.Patches.nullsub_26(ctx);

	/// <summary>
	/// PrintFuncFileLineOrNotEntry, PrintFuncFileLine and PrintMessageWithFuncFileLine do not chain
	/// to one another here. Each forwards alone, so any choice between printing and skipping is
	/// made inside the targets.
	/// </summary>
	public static void PrintFuncFileLineOrNotEntry(RecompContext ctx) => Funcs.Patches.PrintFuncFileLineOrNotEntry(ctx);

	public static void PrintFuncFileLine(RecompContext ctx) => Funcs.Patches.PrintFuncFileLine(ctx);

	public static void PrintMessageWithFuncFileLine(RecompContext ctx) => Funcs.Patches.PrintMessageWithFuncFileLine(ctx);

	public static void nullsub_199(RecompContext ctx) => Funcs.Patches.nullsub_199(ctx);

	public static void nullsub_27(RecompContext ctx) => Funcs.Patches.nullsub_27(ctx);

	public static void sub_8011B08(RecompContext ctx) => Funcs.Patches.sub_8011B08(ctx);

	public static void sub_8011B14(RecompContext ctx) => Funcs.Patches.sub_8011B14(ctx);

	public static void sub_8011B20(RecompContext ctx) => Funcs.Patches.sub_8011B20(ctx);

	public static void sub_8011B3C(RecompContext ctx) => Funcs.Patches.sub_8011B3C(ctx);

	public static void nullsub_137(RecompContext ctx) => Funcs.Patches.nullsub_137(ctx);

	/// <summary>
	/// FatalErrorPrintFuncFileLine and FatalErrorFormatMessage are separate from FatalError below.
	/// Calling one of them does not by itself reach FatalError, because this file links no entry to
	/// another.
	/// </summary>
	public static void FatalErrorPrintFuncFileLine(RecompContext ctx) => Funcs.Patches.FatalErrorPrintFuncFileLine(ctx);

	public static void FatalErrorFormatMessage(RecompContext ctx) => Funcs.Patches.FatalErrorFormatMessage(ctx);

	public static void sub_8011B88(RecompContext ctx) => Funcs.Patches.sub_8011B88(ctx);

	public static void nullsub_28(RecompContext ctx) => Funcs.Patches.nullsub_28(ctx);

	/// <summary>
	/// ScriptLoggingEnabled returns void, so a caller that needs the enabled state has to read it
	/// after the call from wherever the target puts it.
	/// </summary>
	public static void ScriptLoggingEnabled(RecompContext ctx) => Funcs.Patches.ScriptLoggingEnabled(ctx);

	public static void sub_8011BA8(RecompContext ctx) => Funcs.Patches.sub_8011BA8(ctx);

	public static void GetNotMountText(RecompContext ctx) => Funcs.Patches.GetNotMountText(ctx);

	/// <summary>
	/// The wrapper does nothing after the call. Whether control ever comes back to the caller is
	/// decided entirely by Funcs.Patches.UnusedHang, and the same holds for FatalErrorHang and
	/// FatalError below.
	/// </summary>
	public static void UnusedHang(RecompContext ctx) => Funcs.Patches.UnusedHang(ctx);

	/// <summary>
	/// Log takes no message parameter of its own. Any text or format arguments must already be in
	/// the context or other state the target reads before this is called.
	/// </summary>
	public static void Log(RecompContext ctx) => Funcs.Patches.Log(ctx);

	public static void sub_8011BC8(RecompContext ctx) => Funcs.Patches.sub_8011BC8(ctx);

	public static void nullsub_29(RecompContext ctx) => Funcs.Patches.nullsub_29(ctx);

	public static void nullsub_30(RecompContext ctx) => Funcs.Patches.nullsub_30(ctx);

	public static void nullsub_31(RecompContext ctx) => Funcs.Patches.nullsub_31(ctx);

	public static void nullsub_32(RecompContext ctx) => Funcs.Patches.nullsub_32(ctx);

	public static void FatalErrorHang(RecompContext ctx) => Funcs.Patches.FatalErrorHang(ctx);

	public static void FatalError(RecompContext ctx) => Funcs.Patches.FatalError(ctx);

	public static void sub_8011C1C(RecompContext ctx) => Funcs.Patches.sub_8011C1C(ctx);

	public static void sub_8011C28(RecompContext ctx) => Funcs.Patches.sub_8011C28(ctx);

	public static void sub_8011C34(RecompContext ctx) => Funcs.Patches.sub_8011C34(ctx);

	public static void sub_8011C40(RecompContext ctx) => Funcs.Patches.sub_8011C40(ctx);

	/// <summary>
	/// GetGameInternalName hands nothing back directly. Any name it produces is left by the target
	/// for the caller to read after the call.
	/// </summary>
	public static void GetGameInternalName(RecompContext ctx) => Funcs.Patches.GetGameInternalName(ctx);

	public static void CalculateChecksum(RecompContext ctx) => Funcs.Patches.CalculateChecksum(ctx);

	/// <summary>
	/// ValidateChecksum does not call CalculateChecksum here. If validation depends on a freshly
	/// computed checksum, that link exists only inside the Patches targets.
	/// </summary>
	public static void ValidateChecksum(RecompContext ctx) => Funcs.Patches.ValidateChecksum(ctx);

	public static void sub_8011CA8(RecompContext ctx) => Funcs.Patches.sub_8011CA8(ctx);

	public static void WriteSaveSector(RecompContext ctx) => Funcs.Patches.WriteSaveSector(ctx);

	/// <summary>
	/// ReadSaveSector and WriteSaveSector forward independently. No buffer, sector index or success
	/// value passes through this layer except by way of the context.
	/// </summary>
	public static void ReadSaveSector(RecompContext ctx) => Funcs.Patches.ReadSaveSector(ctx);

	public static void sub_8011DA8(RecompContext ctx) => Funcs.Patches.sub_8011DA8(ctx);

	public static void ReadSaveFromPak(RecompContext ctx) => Funcs.Patches.ReadSaveFromPak(ctx);

	public static void sub_8011F9C(RecompContext ctx) => Funcs.Patches.sub_8011F9C(ctx);

	public static void sub_8011FA8(RecompContext ctx) => Funcs.Patches.sub_8011FA8(ctx);

	/// <summary>
	/// IsSaveCorrupted returns void. A caller learns the verdict only through state the target
	/// updates, not from this method.
	/// </summary>
	public static void IsSaveCorrupted(RecompContext ctx) => Funcs.Patches.IsSaveCorrupted(ctx);

	/// <summary>
	/// WriteSavetoPak uses a lowercase "to" while ReadSaveFromPak uses "From". Identifiers are
	/// case-sensitive, so the spelling must match the target exactly.
	/// </summary>
	public static void WriteSavetoPak(RecompContext ctx) => Funcs.Patches.WriteSavetoPak(ctx);

	public static void sub_80121D4(RecompContext ctx) => Funcs.Patches.sub_80121D4(ctx);

	public static void sub_80121E0(RecompContext ctx) => Funcs.Patches.sub_80121E0(ctx);

	public static void sub_8012240(RecompContext ctx) => Funcs.Patches.sub_8012240(ctx);

	public static void sub_8012284(RecompContext ctx) => Funcs.Patches.sub_8012284(ctx);

	public static void sub_8012298(RecompContext ctx) => Funcs.Patches.sub_8012298(ctx);

	public static void sub_80122A8(RecompContext ctx) => Funcs.Patches.sub_80122A8(ctx);

	public static void nullsub_33(RecompContext ctx) => Funcs.Patches.nullsub_33(ctx);

	public static void sub_80122C4(RecompContext ctx) => Funcs.Patches.sub_80122C4(ctx);

	public static void sub_80122D0(RecompContext ctx) => Funcs.Patches.sub_80122D0(ctx);

	public static void sub_80122F4(RecompContext ctx) => Funcs.Patches.sub_80122F4(ctx);

	public static void InitializePlayerData(RecompContext ctx) => Funcs.Patches.InitializePlayerData(ctx);

	public static void nullsub_200(RecompContext ctx) => Funcs.Patches.nullsub_200(ctx);

	public static void sub_8012334(RecompContext ctx) => Funcs.Patches.sub_8012334(ctx);

	/// <summary>
	/// PrepareSavePakRead, ReadSavePak and FinishReadSavePak are three independent forwards. No
	/// flag here records that the prepare step ran, so calling ReadSavePak first reaches its target
	/// just the same, and any order the targets rely on is kept by callers.
	/// </summary>
	public static void PrepareSavePakRead(RecompContext ctx) => Funcs.Patches.PrepareSavePakRead(ctx);

	public static void ReadSavePak(RecompContext ctx) => Funcs.Patches.ReadSavePak(ctx);

	public static void FinishReadSavePak(RecompContext ctx) => Funcs.Patches.FinishReadSavePak(ctx);

	public static void PrepareSavePakWrite(RecompContext ctx) => Funcs.Patches.PrepareSavePakWrite(ctx);

	public static void WriteSavePak(RecompContext ctx) => Funcs.Patches.WriteSavePak(ctx);

	/// <summary>
	/// GetSavePakStatus returns void. The status is available only through whatever the target
	/// writes.
	/// </summary>
	public static void GetSavePakStatus(RecompContext ctx) => Funcs.Patches.GetSavePakStatus(ctx);

	public static void FinishWriteSavePak(RecompContext ctx) => Funcs.Patches.FinishWriteSavePak(ctx);

	public static void PrepareQuickSaveRead(RecompContext ctx) => Funcs.Patches.PrepareQuickSaveRead(ctx);

	public static void ReadQuickSave(RecompContext ctx) => Funcs.Patches.ReadQuickSave(ctx);

	/// <summary>
	/// IsQuickSaveValid returns void. Its answer is read from state after the call, the same as the
	/// other query-named entries.
	/// </summary>
	public static void IsQuickSaveValid(RecompContext ctx) => Funcs.Patches.IsQuickSaveValid(ctx);

	public static void FinishQuickSaveRead(RecompContext ctx) => Funcs.Patches.FinishQuickSaveRead(ctx);

	public static void PrepareQuickSaveWrite(RecompContext ctx) => Funcs.Patches.PrepareQuickSaveWrite(ctx);

	public static void WriteQuickSave(RecompContext ctx) => Funcs.Patches.WriteQuickSave(ctx);

	public static void FinishQuickSaveWrite(RecompContext ctx) => Funcs.Patches.FinishQuickSaveWrite(ctx);

	public static void sub_8012A18(RecompContext ctx) => Funcs.Patches.sub_8012A18(ctx);

	public static void sub_8012A64(RecompContext ctx) => Funcs.Patches.sub_8012A64(ctx);

	public static void GetKeyPress(RecompContext ctx) => Funcs.Patches.GetKeyPress(ctx);

	/// <summary>
	/// GetKeyPress and GetMenuInput return nothing directly. Input values reach callers only
	/// through what their targets store.
	/// </summary>
	public static void GetMenuInput(RecompContext ctx) => Funcs.Patches.GetMenuInput(ctx);

	public static void PrintNumOnWindow(RecompContext ctx) => Funcs.Patches.PrintNumOnWindow(ctx);

	public static void DrawCharOnWindowWidth12(RecompContext ctx) => Funcs.Patches.DrawCharOnWindowWidth12(ctx);

	public static void sub_8012CAC(RecompContext ctx) => Funcs.Patches.sub_8012CAC(ctx);

	public static void sub_8012D08(RecompContext ctx) => Funcs.Patches.sub_8012D08(ctx);

	public static void sub_8012D34(RecompContext ctx) => Funcs.Patches.sub_8012D34(ctx);

	public static void sub_8012D60(RecompContext ctx) => Funcs.Patches.sub_8012D60(ctx);

	public static void sub_8012E04(RecompContext ctx) => Funcs.Patches.sub_8012E04(ctx);

	public static void sub_8012EA4(RecompContext ctx) => Funcs.Patches.sub_8012EA4(ctx);

	public static void sub_8012EBC(RecompContext ctx) => Funcs.Patches.sub_8012EBC(ctx);

	public static void sub_8012FD8(RecompContext ctx) => Funcs.Patches.sub_8012FD8(ctx);

	public static void sub_80130A8(RecompContext ctx) => Funcs.Patches.sub_80130A8(ctx);

	public static void sub_8013114(RecompContext ctx) => Funcs.Patches.sub_8013114(ctx);

	public static void sub_8013134(RecompContext ctx) => Funcs.Patches.sub_8013134(ctx);

	/// <summary>
	/// ResetTouchScreenMenuInput, GetTouchScreenMenuInput and GetTouchScreenArrowPress share no
	/// state in this file. Any reset that affects later reads happens inside the targets.
	/// </summary>
	public static void ResetTouchScreenMenuInput(RecompContext ctx) => Funcs.Patches.ResetTouchScreenMenuInput(ctx);

	public static void AddMenuCursorSprite(RecompContext ctx) => Funcs.Patches.AddMenuCursorSprite(ctx);

	/// <summary>
	/// AddMenuCursorSprite_ is a separate method from AddMenuCursorSprite. Each reaches only its
	/// own Patches target, so the two can differ in behavior even though they forward the same way.
	/// </summary>
	public static void AddMenuCursorSprite_(RecompContext ctx) => Funcs.Patches.AddMenuCursorSprite_(ctx);

	public static void GetTouchScreenMenuInput(RecompContext ctx) => Funcs.Patches.GetTouchScreenMenuInput(ctx);

	public static void ShowDarkerArrow(RecompContext ctx) => Funcs.Patches.ShowDarkerArrow(ctx);

	public static void ShowLeftRightArrows(RecompContext ctx) => Funcs.Patches.ShowLeftRightArrows(ctx);

	public static void sub_8013660(RecompContext ctx) => Funcs.Patches.sub_8013660(ctx);

	public static void UpdateMenuCursorSpriteCoords(RecompContext ctx) => Funcs.Patches.UpdateMenuCursorSpriteCoords(ctx);

	public static void MoveMenuCursorDown(RecompContext ctx) => Funcs.Patches.MoveMenuCursorDown(ctx);

	/// <summary>
	/// Wrapping versus non-wrapping cursor movement is chosen by which entry the caller uses.
	/// Nothing here passes a wrap option, so the difference lives only in the two targets.
	/// </summary>
	public static void MoveMenuCursorDownWrapAround(RecompContext ctx) => Funcs.Patches.MoveMenuCursorDownWrapAround(ctx);

	public static void MoveMenuCursorUp(RecompContext ctx) => Funcs.Patches.MoveMenuCursorUp(ctx);

	public static void MoveMenuCursorUpWrapAround(RecompContext ctx) => Funcs.Patches.MoveMenuCursorUpWrapAround(ctx);

	public static void sub_8013780(RecompContext ctx) => Funcs.Patches.sub_8013780(ctx);

	/// <summary>
	/// GetCurrMenuIndex returns void. The index has to be read from the context or menu state after
	/// the call.
	/// </summary>
	public static void GetCurrMenuIndex(RecompContext ctx) => Funcs.Patches.GetCurrMenuIndex(ctx);

	public static void sub_80137B0(RecompContext ctx) => Funcs.Patches.sub_80137B0(ctx);

	public static void SetEntryHeight(RecompContext ctx) => Funcs.Patches.SetEntryHeight(ctx);

	public static void GetMenuEntryYCoord(RecompContext ctx) => Funcs.Patches.GetMenuEntryYCoord(ctx);

	public static void CreateMenuOnWindow(RecompContext ctx) => Funcs.Patches.CreateMenuOnWindow(ctx);

	/// <summary>
	/// CreateMenuOnWindowTwoLinesEntry is not a parameterized form of CreateMenuOnWindow here. The
	/// two are distinct targets chosen by name.
	/// </summary>
	public static void CreateMenuOnWindowTwoLinesEntry(RecompContext ctx) => Funcs.Patches.CreateMenuOnWindowTwoLinesEntry(ctx);

	public static void MoveMenuToEntryId(RecompContext ctx) => Funcs.Patches.MoveMenuToEntryId(ctx);

	public static void MenuCursorUpdate(RecompContext ctx) => Funcs.Patches.MenuCursorUpdate(ctx);

	public static void MenuCursorUpdateOnlyLeftRight(RecompContext ctx) => Funcs.Patches.MenuCursorUpdateOnlyLeftRight(ctx);

	public static void MenuUpdatePagesData(RecompContext ctx) => Funcs.Patches.MenuUpdatePagesData(ctx);

	public static void MenuScrollRight(RecompContext ctx) => Funcs.Patches.MenuScrollRight(ctx);

	/// <summary>
	/// MenuScrollLeft and MenuScrollRight forward independently. Any page bounds they respect are
	/// checked only by their targets.
	/// </summary>
	public static void MenuScrollLeft(RecompContext ctx) => Funcs.Patches.MenuScrollLeft(ctx);

	public static void sub_8013AA0(RecompContext ctx) => Funcs.Patches.sub_8013AA0(ctx);

	public static void sub_8013BBC(RecompContext ctx) => Funcs.Patches.sub_8013BBC(ctx);

	public static void sub_8013C68(RecompContext ctx) => Funcs.Patches.sub_8013C68(ctx);

	public static void sub_8013D10(RecompContext ctx) => Funcs.Patches.sub_8013D10(ctx);

	public static void sub_8013DD0(RecompContext ctx) => Funcs.Patches.sub_8013DD0(ctx);

	public static void sub_8013E54(RecompContext ctx) => Funcs.Patches.sub_8013E54(ctx);

	public static void sub_8013F84(RecompContext ctx) => Funcs.Patches.sub_8013F84(ctx);

	public static void sub_80140B4(RecompContext ctx) => Funcs.Patches.sub_80140B4(ctx);

	public static void sub_80140DC(RecompContext ctx) => Funcs.Patches.sub_80140DC(ctx);

	public static void sub_80140F8(RecompContext ctx) => Funcs.Patches.sub_80140F8(ctx);

	public static void sub_8014114(RecompContext ctx) => Funcs.Patches.sub_8014114(ctx);

	public static void nullsub_201(RecompContext ctx) => Funcs.Patches.nullsub_201(ctx);

	public static void sub_8014128(RecompContext ctx) => Funcs.Patches.sub_8014128(ctx);

	public static void sub_801413C(RecompContext ctx) => Funcs.Patches.sub_801413C(ctx);

	public static void GetTouchScreenArrowPress(RecompContext ctx) => Funcs.Patches.GetTouchScreenArrowPress(ctx);

	public static void ResetDialogueBox(RecompContext ctx) => Funcs.Patches.ResetDialogueBox(ctx);

	public static void SetDialogueBoxAutoPressFrames(RecompContext ctx) => Funcs.Patches.SetDialogueBoxAutoPressFrames(ctx);

	public static void CreateDialogueBoxAndPortrait(RecompContext ctx) => Funcs.Patches.CreateDialogueBoxAndPortrait(ctx);

	public static void CreateYesNoDialogueBoxAndPortrait_DefaultYes(RecompContext ctx) => Funcs.Patches.CreateYesNoDialogueBoxAndPortrait_DefaultYes(ctx);

	/// <summary>
	/// The default answer is not passed as an argument. It is chosen by calling either the
	/// DefaultYes or the DefaultNo entry, each forwarding to its own target.
	/// </summary>
	public static void CreateYesNoDialogueBoxAndPortrait_DefaultNo(RecompContext ctx) => Funcs.Patches.CreateYesNoDialogueBoxAndPortrait_DefaultNo(ctx);

	public static void CreateMenuDialogueBoxAndPortrait(RecompContext ctx) => Funcs.Patches.CreateMenuDialogueBoxAndPortrait(ctx);

	public static void sub_8014490(RecompContext ctx) => Funcs.Patches.sub_8014490(ctx);

	public static void sub_80144A4(RecompContext ctx) => Funcs.Patches.sub_80144A4(ctx);

	/// <summary>
	/// Despite the Async suffix, this is an ordinary synchronous void call. It returns when the
	/// target returns, with no task or callback created in this layer.
	/// </summary>
	public static void DrawDialogueBoxString_Async(RecompContext ctx) => Funcs.Patches.DrawDialogueBoxString_Async(ctx);

	public static void sub_8014A88(RecompContext ctx) => Funcs.Patches.sub_8014A88(ctx);

	public static void sub_8014B94(RecompContext ctx) => Funcs.Patches.sub_8014B94(ctx);

	public static void nullsub_35(RecompContext ctx) => Funcs.Patches.nullsub_35(ctx);

	public static void FormatString(RecompContext ctx) => Funcs.Patches.FormatString(ctx);

	public static void AppendString(RecompContext ctx) => Funcs.Patches.AppendString(ctx);

	public static void PrintFormattedStringOnWindow(RecompContext ctx) => Funcs.Patches.PrintFormattedStringOnWindow(ctx);

	/// <summary>
	/// PrintFormattedStringOnWindow2 and PrintFormattedStringOnWindow are distinct targets.
	/// FormatString and AppendString are not called by either entry in this file.
	/// </summary>
	public static void PrintFormattedStringOnWindow2(RecompContext ctx) => Funcs.Patches.PrintFormattedStringOnWindow2(ctx);

	public static void sub_8015080(RecompContext ctx) => Funcs.Patches.sub_8015080(ctx);

	public static void sub_801516C(RecompContext ctx) => Funcs.Patches.sub_801516C(ctx);

	public static void sub_8015198(RecompContext ctx) => Funcs.Patches.sub_8015198(ctx);

	public static void sub_80151A4(RecompContext ctx) => Funcs.Patches.sub_80151A4(ctx);

	public static void NamingScreen_Init(RecompContext ctx) => Funcs.Patches.NamingScreen_Init(ctx);

	public static void NamingScreen_HandleInput(RecompContext ctx) => Funcs.Patches.NamingScreen_HandleInput(ctx);

	/// <summary>
	/// NamingScreen_Free does not check that NamingScreen_Init ran. Pairing setup with release is
	/// up to callers and the targets.
	/// </summary>
	public static void NamingScreen_Free(RecompContext ctx) => Funcs.Patches.NamingScreen_Free(ctx);

	public static void HandleAPress(RecompContext ctx) => Funcs.Patches.HandleAPress(ctx);

	public static void HandleBPress(RecompContext ctx) => Funcs.Patches.HandleBPress(ctx);

	public static void SetLetterCursorSpritePosition(RecompContext ctx) => Funcs.Patches.SetLetterCursorSpritePosition(ctx);

	public static void HandleInputCursor(RecompContext ctx) => Funcs.Patches.HandleInputCursor(ctx);

	public static void UpdateInputWindow(RecompContext ctx) => Funcs.Patches.UpdateInputWindow(ctx);

	public static void UpdateNameWindow(RecompContext ctx) => Funcs.Patches.UpdateNameWindow(ctx);

	public static void UpdatePassword1Window(RecompContext ctx) => Funcs.Patches.UpdatePassword1Window(ctx);

	public static void UpdatePassword2Window(RecompContext ctx) => Funcs.Patches.UpdatePassword2Window(ctx);

	public static void GetEnteredNameLength(RecompContext ctx) => Funcs.Patches.GetEnteredNameLength(ctx);

	public static void UpdateLetterWidths(RecompContext ctx) => Funcs.Patches.UpdateLetterWidths(ctx);

	public static void GetStrWidth(RecompContext ctx) => Funcs.Patches.GetStrWidth(ctx);

	/// <summary>
	/// GetEnteredNameLength, GetStrWidth and GetMaxPokeNameWidth return void. Any length or width
	/// they compute reaches callers only through state the targets update.
	/// </summary>
	public static void GetMaxPokeNameWidth(RecompContext ctx) => Funcs.Patches.GetMaxPokeNameWidth(ctx);

	public static void CreateConfirmNameMenu(RecompContext ctx) => Funcs.Patches.CreateConfirmNameMenu(ctx);

	public static void sub_8016080(RecompContext ctx) => Funcs.Patches.sub_8016080(ctx);

	public static void CleanConfirmNameMenu(RecompContext ctx) => Funcs.Patches.CleanConfirmNameMenu(ctx);

	public static void SetConfirmNameMenuState(RecompContext ctx) => Funcs.Patches.SetConfirmNameMenuState(ctx);

	public static void nullsub_36(RecompContext ctx) => Funcs.Patches.nullsub_36(ctx);

	public static void sub_8016110(RecompContext ctx) => Funcs.Patches.sub_8016110(ctx);

	public static void BuildConfirmNameMenu(RecompContext ctx) => Funcs.Patches.BuildConfirmNameMenu(ctx);

	public static void sub_80161F8(RecompContext ctx) => Funcs.Patches.sub_80161F8(ctx);

	/// <summary>
	/// The confirm-name menu entries (Create, Build, Handle, SetState, Clean) forward
	/// independently. Any state they share lives behind the targets, not in this class.
	/// </summary>
	public static void HandleConfirmNameMenu(RecompContext ctx) => Funcs.Patches.HandleConfirmNameMenu(ctx);

	public static void sub_8016280(RecompContext ctx) => Funcs.Patches.sub_8016280(ctx);

	public static void sub_801629C(RecompContext ctx) => Funcs.Patches.sub_801629C(ctx);

	/// <summary>
	/// IsNameEmpty returns void, so its result must be read after the call from whatever the target
	/// sets.
	/// </summary>
	public static void IsNameEmpty(RecompContext ctx) => Funcs.Patches.IsNameEmpty(ctx);

	public static void CreateFelicityBank(RecompContext ctx) => Funcs.Patches.CreateFelicityBank(ctx);

	/// <summary>
	/// FelicityBankCallback has the same signature as every other entry, so it can be referenced as
	/// a method group wherever a RecompContext-taking void method is expected.
	/// </summary>
	public static void FelicityBankCallback(RecompContext ctx) => Funcs.Patches.FelicityBankCallback(ctx);

	public static void DestroyFelicityBank(RecompContext ctx) => Funcs.Patches.DestroyFelicityBank(ctx);

	public static void UpdateFelicityBankState(RecompContext ctx) => Funcs.Patches.UpdateFelicityBankState(ctx);

	public static void sub_801645C(RecompContext ctx) => Funcs.Patches.sub_801645C(ctx);

	/// <summary>
	/// UpdateFelicityBankDialogue, like UpdateFelicityBankState, only forwards. Any state advancing
	/// between calls is held by the targets, not by this class.
	/// </summary>
	public static void UpdateFelicityBankDialogue(RecompContext ctx) => Funcs.Patches.UpdateFelicityBankDialogue(ctx);
}
