/*
 * Gives each named routine a static entry point on the partial class Funcs. Each entry takes a
 * RecompContext and passes it, unchanged, to the member of Patches with the same name. Nothing is
 * held here: whatever state a call reads or changes travels in the ctx argument or lives behind
 * Patches. Each member is a one-line expression-bodied forward, so any rule about call order
 * belongs to Patches and the callers. Because Funcs is partial, other files can add members to the
 * same class.
 */
namespace RecompiledFuncs;

using LibRecomp;

public static partial class Funcs {
    /// <summary>
    /// Every member below has this shape. At compile time the call binds to a Patches member with
    /// this exact name that accepts a RecompContext. Renaming an entry here, or changing its
    /// parameter, only builds if Patches changes to match. The return type is void, so any result a
    /// caller needs must come back through ctx.
    /// </summary>
    public static void sub_802A158(RecompContext ctx) => Patches.sub_802A158(ctx);
    /// <summary>
    /// ctx is passed through without a null check and with no try/catch. A null context, and any
    /// exception thrown inside Patches, reaches the caller unchanged.
    /// </summary>
    public static void sub_802A174(RecompContext ctx) => Patches.sub_802A174(ctx);
    public static void sub_802A230(RecompContext ctx) => Patches.sub_802A230(ctx);
    public static void sub_802A28C(RecompContext ctx) => Patches.sub_802A28C(ctx);
    public static void sub_802A33C(RecompContext ctx) => Patches.sub_802A33C(ctx);
    public static void sub_802A39C(RecompContext ctx) => Patches.sub_802A39C(ctx);
    public static void sub_802A458(RecompContext ctx) => Patches.sub_802A458(ctx);
    /// <summary>
    /// Like the routines around it, this entry is independent and has no order of its own. Whether
    /// ExitThankYouMailMenu1 must run before ExitThankYouMailMenu2 is decided by whoever calls
    /// them.
    /// </summary>
    public static void ExitThankYouMailMenu1(RecompContext ctx) => Patches.ExitThankYouMailMenu1(ctx);
    public static void ExitThankYouMailMenu2(RecompContext ctx) => Patches.ExitThankYouMailMenu2(ctx);
    public static void sub_802A4AC(RecompContext ctx) => Patches.sub_802A4AC(ctx);
    public static void sub_802A4D4(RecompContext ctx) => Patches.sub_802A4D4(ctx);
    public static void AdvanceToThankYouPasswordProcessing(RecompContext ctx) => Patches.AdvanceToThankYouPasswordProcessing(ctx);
    public static void HandleThankYouMailPasswordMenu(RecompContext ctx) => Patches.HandleThankYouMailPasswordMenu(ctx);
    public static void sub_802A68C(RecompContext ctx) => Patches.sub_802A68C(ctx);
    public static void sub_802A6B4(RecompContext ctx) => Patches.sub_802A6B4(ctx);
    public static void sub_802A6F0(RecompContext ctx) => Patches.sub_802A6F0(ctx);
    public static void sub_802A718(RecompContext ctx) => Patches.sub_802A718(ctx);
    public static void sub_802A740(RecompContext ctx) => Patches.sub_802A740(ctx);
    public static void sub_802A75C(RecompContext ctx) => Patches.sub_802A75C(ctx);
    /// <summary>
    /// Each of these is a static method with the signature void(RecompContext). It can therefore be
    /// passed as a method group wherever an Action&lt;RecompContext&gt; is expected, for example in
    /// a lookup table of handlers.
    /// </summary>
    public static void HandleConfirmItemtoSendMenu(RecompContext ctx) => Patches.HandleConfirmItemtoSendMenu(ctx);
    public static void sub_802A828(RecompContext ctx) => Patches.sub_802A828(ctx);
    public static void sub_802A850(RecompContext ctx) => Patches.sub_802A850(ctx);
    public static void sub_802A8A0(RecompContext ctx) => Patches.sub_802A8A0(ctx);
    public static void sub_802A8BC(RecompContext ctx) => Patches.sub_802A8BC(ctx);
    public static void sub_802A910(RecompContext ctx) => Patches.sub_802A910(ctx);
    public static void sub_802A98C(RecompContext ctx) => Patches.sub_802A98C(ctx);
    public static void sub_802A9A8(RecompContext ctx) => Patches.sub_802A9A8(ctx);
    public static void sub_802A9FC(RecompContext ctx) => Patches.sub_802A9FC(ctx);
    public static void HandleMailCommunicationMenu(RecompContext ctx) => Patches.HandleMailCommunicationMenu(ctx);
    public static void ReturnToThankYouMailMainMenu(RecompContext ctx) => Patches.ReturnToThankYouMailMainMenu(ctx);
    public static void sub_802AAC8(RecompContext ctx) => Patches.sub_802AAC8(ctx);
    public static void HandleThankYouMailPelipperMainMenu(RecompContext ctx) => Patches.HandleThankYouMailPelipperMainMenu(ctx);
    public static void sub_802AB60(RecompContext ctx) => Patches.sub_802AB60(ctx);
    public static void sub_802AB7C(RecompContext ctx) => Patches.sub_802AB7C(ctx);
    public static void sub_802AB98(RecompContext ctx) => Patches.sub_802AB98(ctx);
    /// <summary>
    /// This forwards like every other entry. Whether Patches.nullsub_131 does anything with ctx is
    /// not decided in this class.
    /// </summary>
    public static void nullsub_131(RecompContext ctx) => Patches.nullsub_131(ctx);
    public static void UpdateThankYouMailText(RecompContext ctx) => Patches.UpdateThankYouMailText(ctx);
    public static void SetThankYouMailMenuState(RecompContext ctx) => Patches.SetThankYouMailMenuState(ctx);
    /// <summary>
    /// WM2_Create, WM2_Update and WM2_Destroy are separate forwards with no shared field. Nothing
    /// in this class stops Update from being called before Create or after Destroy. That sequencing
    /// has to be kept by the caller or checked inside Patches.
    /// </summary>
    public static void WM2_Create(RecompContext ctx) => Patches.WM2_Create(ctx);
    public static void WM2_Update(RecompContext ctx) => Patches.WM2_Update(ctx);
    public static void WM2_Destroy(RecompContext ctx) => Patches.WM2_Destroy(ctx);
    public static void WM2_InitStateWindows(RecompContext ctx) => Patches.WM2_InitStateWindows(ctx);
    public static void WM2_InitStateDialogue(RecompContext ctx) => Patches.WM2_InitStateDialogue(ctx);
    /// <summary>
    /// The WM2 entries here and further down share state only through ctx or Patches. A state set
    /// through WM2_SetState is visible to a later WM2_Update_* call only in those places, not in
    /// Funcs.
    /// </summary>
    public static void WM2_SetState(RecompContext ctx) => Patches.WM2_SetState(ctx);
    public static void WM2_Update_WelcomeBack(RecompContext ctx) => Patches.WM2_Update_WelcomeBack(ctx);
    public static void WM2_Update_Reward(RecompContext ctx) => Patches.WM2_Update_Reward(ctx);
    public static void WM2_Update_MustSave(RecompContext ctx) => Patches.WM2_Update_MustSave(ctx);
    public static void WM2_Update_Saving(RecompContext ctx) => Patches.WM2_Update_Saving(ctx);
    public static void ModulatePaletteSingle(RecompContext ctx) => Patches.ModulatePaletteSingle(ctx);
    public static void ModulatePaletteRow(RecompContext ctx) => Patches.ModulatePaletteRow(ctx);
    /// <summary>
    /// Whatever sequence or seed the random helpers keep lives outside this class. Calling these
    /// entries in a different order changes results exactly as calling the Patches members directly
    /// would.
    /// </summary>
    public static void OtherRandom16(RecompContext ctx) => Patches.OtherRandom16(ctx);
    public static void OtherRandInt(RecompContext ctx) => Patches.OtherRandInt(ctx);
    public static void OtherRandRange(RecompContext ctx) => Patches.OtherRandRange(ctx);
    public static void ReverseString(RecompContext ctx) => Patches.ReverseString(ctx);
    /// <summary>
    /// Each of the conversion entries is a single forward with no wrapping, so its input and output
    /// sit wherever Patches expects them in ctx.
    /// </summary>
    public static void ConvertToDecimal(RecompContext ctx) => Patches.ConvertToDecimal(ctx);
    public static void ConvertFromDecimal(RecompContext ctx) => Patches.ConvertFromDecimal(ctx);
    public static void ConvertFromBCD(RecompContext ctx) => Patches.ConvertFromBCD(ctx);
    public static void ConvertToBCD(RecompContext ctx) => Patches.ConvertToBCD(ctx);
    public static void InitBGPaletteBuffer(RecompContext ctx) => Patches.InitBGPaletteBuffer(ctx);
    public static void SetBGPaletteBufferColorRGB(RecompContext ctx) => Patches.SetBGPaletteBufferColorRGB(ctx);
    public static void SetBGPaletteBufferColorArray(RecompContext ctx) => Patches.SetBGPaletteBufferColorArray(ctx);
    public static void SetBGPaletteBufferColor(RecompContext ctx) => Patches.SetBGPaletteBufferColor(ctx);
    /// <summary>
    /// These three entries forward to separate Patches members. Their bodies are not merged here
    /// even if they happen to behave the same.
    /// </summary>
    public static void nullsub_4(RecompContext ctx) => Patches.nullsub_4(ctx);
    public static void nullsub_5(RecompContext ctx) => Patches.nullsub_5(ctx);
    public static void nullsub_143(RecompContext ctx) => Patches.nullsub_143(ctx);
    public static void TransferBGPaletteBuffer(RecompContext ctx) => Patches.TransferBGPaletteBuffer(ctx);
    /// <summary>
    /// InitInput, LoadBufferedInputs and UpdateInput are independent entries here. Any need to
    /// initialise before updating is kept by the caller.
    /// </summary>
    public static void InitInput(RecompContext ctx) => Patches.InitInput(ctx);
    public static void LoadBufferedInputs(RecompContext ctx) => Patches.LoadBufferedInputs(ctx);
    public static void sub_80048B8(RecompContext ctx) => Patches.sub_80048B8(ctx);
    public static void sub_80048BC(RecompContext ctx) => Patches.sub_80048BC(ctx);
    public static void sub_80048C0(RecompContext ctx) => Patches.sub_80048C0(ctx);
    public static void sub_80048C4(RecompContext ctx) => Patches.sub_80048C4(ctx);
    public static void sub_80048C8(RecompContext ctx) => Patches.sub_80048C8(ctx);
    public static void sub_80048CC(RecompContext ctx) => Patches.sub_80048CC(ctx);
    public static void ResetRepeatTimers(RecompContext ctx) => Patches.ResetRepeatTimers(ctx);
    public static void UnpressButtons(RecompContext ctx) => Patches.UnpressButtons(ctx);
    public static void ResetUnusedInputStruct(RecompContext ctx) => Patches.ResetUnusedInputStruct(ctx);
    public static void UpdateInput(RecompContext ctx) => Patches.UpdateInput(ctx);
    public static void nullsub_6(RecompContext ctx) => Patches.nullsub_6(ctx);
    public static void ReadAnimatedColorData(RecompContext ctx) => Patches.ReadAnimatedColorData(ctx);
    public static void UpdateAnimatedColors(RecompContext ctx) => Patches.UpdateAnimatedColors(ctx);
    public static void sub_8004B78(RecompContext ctx) => Patches.sub_8004B78(ctx);
    public static void sub_8004C00(RecompContext ctx) => Patches.sub_8004C00(ctx);
    public static void sub_8004CFC(RecompContext ctx) => Patches.sub_8004CFC(ctx);
    public static void sub_8004D14(RecompContext ctx) => Patches.sub_8004D14(ctx);
    public static void sub_8004D40(RecompContext ctx) => Patches.sub_8004D40(ctx);
    /// <summary>
    /// Entries are looked up by name, not by position. Reordering lines in this class has no effect
    /// on behaviour.
    /// </summary>
    public static void InitSprites(RecompContext ctx) => Patches.InitSprites(ctx);
    public static void ResetSprites(RecompContext ctx) => Patches.ResetSprites(ctx);
    public static void sub_8004E8C(RecompContext ctx) => Patches.sub_8004E8C(ctx);
    public static void AddAxSprite(RecompContext ctx) => Patches.AddAxSprite(ctx);
    public static void AddSprite(RecompContext ctx) => Patches.AddSprite(ctx);
    public static void sub_8005180(RecompContext ctx) => Patches.sub_8005180(ctx);
    public static void CopySpritesToOam(RecompContext ctx) => Patches.CopySpritesToOam(ctx);
    public static void SetSavingIconCoords(RecompContext ctx) => Patches.SetSavingIconCoords(ctx);
    public static void BlinkSavingIcon(RecompContext ctx) => Patches.BlinkSavingIcon(ctx);
    public static void RegisterSpriteParts_80052BC(RecompContext ctx) => Patches.RegisterSpriteParts_80052BC(ctx);
    public static void sub_8005304(RecompContext ctx) => Patches.sub_8005304(ctx);
    public static void sub_800533C(RecompContext ctx) => Patches.sub_800533C(ctx);
    /// <summary>
    /// This sits apart from the other WM2 entries, but membership in the same static class means it
    /// is called the same way: Funcs.WM2_Update_Seeya(ctx).
    /// </summary>
    public static void WM2_Update_Seeya(RecompContext ctx) => Patches.WM2_Update_Seeya(ctx);
    public static void sub_802B640(RecompContext ctx) => Patches.sub_802B640(ctx);
    public static void sub_802B720(RecompContext ctx) => Patches.sub_802B720(ctx);
    public static void GetPokemonNewsIndex(RecompContext ctx) => Patches.GetPokemonNewsIndex(ctx);
    public static void sub_802B7D0(RecompContext ctx) => Patches.sub_802B7D0(ctx);
    public static void sub_802B81C(RecompContext ctx) => Patches.sub_802B81C(ctx);
    public static void sub_802B880(RecompContext ctx) => Patches.sub_802B880(ctx);
    public static void CreatePKMNNewsMenu(RecompContext ctx) => Patches.CreatePKMNNewsMenu(ctx);
    public static void GetNumPKMNNews(RecompContext ctx) => Patches.GetNumPKMNNews(ctx);
    public static void HasNoPKMNNews(RecompContext ctx) => Patches.HasNoPKMNNews(ctx);
    public static void sub_802B9FC(RecompContext ctx) => Patches.sub_802B9FC(ctx);
    public static void sub_802BA8C(RecompContext ctx) => Patches.sub_802BA8C(ctx);
    public static void sub_802BACC(RecompContext ctx) => Patches.sub_802BACC(ctx);
    public static void sub_802BB14(RecompContext ctx) => Patches.sub_802BB14(ctx);
    public static void sub_802BB28(RecompContext ctx) => Patches.sub_802BB28(ctx);
    public static void sub_802BB98(RecompContext ctx) => Patches.sub_802BB98(ctx);
    public static void sub_802BC08(RecompContext ctx) => Patches.sub_802BC08(ctx);
    public static void sub_802BC7C(RecompContext ctx) => Patches.sub_802BC7C(ctx);
    public static void sub_802BCC4(RecompContext ctx) => Patches.sub_802BCC4(ctx);
    public static void sub_802BD14(RecompContext ctx) => Patches.sub_802BD14(ctx);
    public static void sub_802BDEC(RecompContext ctx) => Patches.sub_802BDEC(ctx);
    public static void sub_802BE74(RecompContext ctx) => Patches.sub_802BE74(ctx);
    public static void sub_802BE94(RecompContext ctx) => Patches.sub_802BE94(ctx);
    public static void sub_802BEDC(RecompContext ctx) => Patches.sub_802BEDC(ctx);
    public static void sub_802BF30(RecompContext ctx) => Patches.sub_802BF30(ctx);
    /// <summary>
    /// Entries beside each other here forward independently of one another. For example,
    /// CountEmptyMailSlots is not called by CreateMailMenu through this class; any such call
    /// happens inside Patches.
    /// </summary>
    public static void CreateMailMenu(RecompContext ctx) => Patches.CreateMailMenu(ctx);
    public static void CountEmptyMailSlots(RecompContext ctx) => Patches.CountEmptyMailSlots(ctx);
    public static void HasNoMailinMailbox(RecompContext ctx) => Patches.HasNoMailinMailbox(ctx);
    public static void sub_802C10C(RecompContext ctx) => Patches.sub_802C10C(ctx);
    public static void sub_802C1E4(RecompContext ctx) => Patches.sub_802C1E4(ctx);
    public static void sub_802C26C(RecompContext ctx) => Patches.sub_802C26C(ctx);
    public static void sub_802C28C(RecompContext ctx) => Patches.sub_802C28C(ctx);
    public static void sub_802C2D4(RecompContext ctx) => Patches.sub_802C2D4(ctx);
    public static void sub_802C328(RecompContext ctx) => Patches.sub_802C328(ctx);
    public static void DrawPelipperBoardJobMenu(RecompContext ctx) => Patches.DrawPelipperBoardJobMenu(ctx);
    public static void CountPelipperBoardSlots(RecompContext ctx) => Patches.CountPelipperBoardSlots(ctx);
    public static void HasNoPelipperBoardJobs(RecompContext ctx) => Patches.HasNoPelipperBoardJobs(ctx);
    public static void sub_802C4C8(RecompContext ctx) => Patches.sub_802C4C8(ctx);
    public static void sub_802C598(RecompContext ctx) => Patches.sub_802C598(ctx);
    public static void GetPelipperBoardSlotIndex(RecompContext ctx) => Patches.GetPelipperBoardSlotIndex(ctx);
    public static void sub_802C640(RecompContext ctx) => Patches.sub_802C640(ctx);
    public static void sub_802C688(RecompContext ctx) => Patches.sub_802C688(ctx);
    public static void sub_802C6DC(RecompContext ctx) => Patches.sub_802C6DC(ctx);
    public static void DrawJobListMenu(RecompContext ctx) => Patches.DrawJobListMenu(ctx);
    public static void CountAcceptedJobs(RecompContext ctx) => Patches.CountAcceptedJobs(ctx);
    public static void HasNoAcceptedJobs(RecompContext ctx) => Patches.HasNoAcceptedJobs(ctx);
    public static void InitializeJobListMenu(RecompContext ctx) => Patches.InitializeJobListMenu(ctx);
    public static void sub_802C898(RecompContext ctx) => Patches.sub_802C898(ctx);
    public static void sub_802C8F4(RecompContext ctx) => Patches.sub_802C8F4(ctx);
    public static void SetJobListState(RecompContext ctx) => Patches.SetJobListState(ctx);
    public static void sub_802C928(RecompContext ctx) => Patches.sub_802C928(ctx);
    public static void sub_802C9D8(RecompContext ctx) => Patches.sub_802C9D8(ctx);
    public static void sub_802CAA4(RecompContext ctx) => Patches.sub_802CAA4(ctx);
    public static void sub_802CBAC(RecompContext ctx) => Patches.sub_802CBAC(ctx);
    public static void sub_802CC00(RecompContext ctx) => Patches.sub_802CC00(ctx);
    public static void sub_802CC70(RecompContext ctx) => Patches.sub_802CC70(ctx);
    public static void sub_802CD38(RecompContext ctx) => Patches.sub_802CD38(ctx);
    public static void sub_802CDB8(RecompContext ctx) => Patches.sub_802CDB8(ctx);
    public static void sub_802CDD4(RecompContext ctx) => Patches.sub_802CDD4(ctx);
    public static void sub_802CE5C(RecompContext ctx) => Patches.sub_802CE5C(ctx);
    public static void sub_802CEBC(RecompContext ctx) => Patches.sub_802CEBC(ctx);
    public static void sub_802CED8(RecompContext ctx) => Patches.sub_802CED8(ctx);
    public static void sub_802CF14(RecompContext ctx) => Patches.sub_802CF14(ctx);
    public static void sub_802CF5C(RecompContext ctx) => Patches.sub_802CF5C(ctx);
    public static void sub_802CFD0(RecompContext ctx) => Patches.sub_802CFD0(ctx);
    public static void sub_802D098(RecompContext ctx) => Patches.sub_802D098(ctx);
    public static void sub_802D0E0(RecompContext ctx) => Patches.sub_802D0E0(ctx);
    /// <summary>
    /// The name reads as a query, but the entry still returns void. Any answer has to be read back
    /// from ctx after the call.
    /// </summary>
    public static void GetWonderMailAccepted(RecompContext ctx) => Patches.GetWonderMailAccepted(ctx);
    public static void sub_802D184(RecompContext ctx) => Patches.sub_802D184(ctx);
    public static void sub_802D1A0(RecompContext ctx) => Patches.sub_802D1A0(ctx);
    public static void sub_802D1B8(RecompContext ctx) => Patches.sub_802D1B8(ctx);
    public static void sub_802D2A8(RecompContext ctx) => Patches.sub_802D2A8(ctx);
    public static void sub_802D5A4(RecompContext ctx) => Patches.sub_802D5A4(ctx);
    public static void sub_802D63C(RecompContext ctx) => Patches.sub_802D63C(ctx);
    public static void sub_802D690(RecompContext ctx) => Patches.sub_802D690(ctx);
    public static void sub_802D73C(RecompContext ctx) => Patches.sub_802D73C(ctx);
    public static void sub_802D7D0(RecompContext ctx) => Patches.sub_802D7D0(ctx);
    public static void sub_802D82C(RecompContext ctx) => Patches.sub_802D82C(ctx);
    public static void sub_802D8CC(RecompContext ctx) => Patches.sub_802D8CC(ctx);
    public static void sub_802D940(RecompContext ctx) => Patches.sub_802D940(ctx);
    public static void sub_802D9F0(RecompContext ctx) => Patches.sub_802D9F0(ctx);
    public static void sub_802DA60(RecompContext ctx) => Patches.sub_802DA60(ctx);
    public static void AdvancetoFallbackWonderMailRescueState(RecompContext ctx) => Patches.AdvancetoFallbackWonderMailRescueState(ctx);
    public static void sub_802DAA8(RecompContext ctx) => Patches.sub_802DAA8(ctx);
    public static void sub_802DADC(RecompContext ctx) => Patches.sub_802DADC(ctx);
    /// <summary>
    /// TYM_Create, TYM_Update and TYM_Destroy follow the same pattern as the WM2 group. Each is a
    /// direct forward with no guard on lifecycle order.
    /// </summary>
    public static void TYM_Create(RecompContext ctx) => Patches.TYM_Create(ctx);
    public static void TYM_Update(RecompContext ctx) => Patches.TYM_Update(ctx);
    public static void TYM_Destroy(RecompContext ctx) => Patches.TYM_Destroy(ctx);
    public static void TYM_SetState(RecompContext ctx) => Patches.TYM_SetState(ctx);
    public static void TYM_InitStateWindows(RecompContext ctx) => Patches.TYM_InitStateWindows(ctx);
    public static void TYM_InitStateDialogue(RecompContext ctx) => Patches.TYM_InitStateDialogue(ctx);
    public static void sub_802DE44(RecompContext ctx) => Patches.sub_802DE44(ctx);
    public static void TYM_ProceedToNextState(RecompContext ctx) => Patches.TYM_ProceedToNextState(ctx);
    public static void sub_802DE84(RecompContext ctx) => Patches.sub_802DE84(ctx);
    public static void sub_802DEE0(RecompContext ctx) => Patches.sub_802DEE0(ctx);
    public static void sub_802DF14(RecompContext ctx) => Patches.sub_802DF14(ctx);
    public static void sub_802DF24(RecompContext ctx) => Patches.sub_802DF24(ctx);
    public static void sub_802DF6C(RecompContext ctx) => Patches.sub_802DF6C(ctx);
    public static void sub_802DF88(RecompContext ctx) => Patches.sub_802DF88(ctx);
    public static void sub_802DFB0(RecompContext ctx) => Patches.sub_802DFB0(ctx);
    public static void sub_802DFD8(RecompContext ctx) => Patches.sub_802DFD8(ctx);
    public static void sub_802E06C(RecompContext ctx) => Patches.sub_802E06C(ctx);
    /// <summary>
    /// SetMailboxState forwards ctx like the rest. Any state value it sets is stored through ctx or
    /// Patches and read by later mailbox entries there.
    /// </summary>
    public static void SetMailboxState(RecompContext ctx) => Patches.SetMailboxState(ctx);
    public static void sub_802E0A0(RecompContext ctx) => Patches.sub_802E0A0(ctx);
    public static void sub_802E1AC(RecompContext ctx) => Patches.sub_802E1AC(ctx);
    public static void CreateMailboxMenu(RecompContext ctx) => Patches.CreateMailboxMenu(ctx);
    public static void CreateMailActionMenu(RecompContext ctx) => Patches.CreateMailActionMenu(ctx);
    public static void HandleMailboxMenu(RecompContext ctx) => Patches.HandleMailboxMenu(ctx);
    /// <summary>
    /// This is the last forward in this part of Funcs. New entries added here need a matching
    /// Patches member with the same name and a RecompContext parameter, or the class will not
    /// build.
    /// </summary>
    public static void sub_802E578(RecompContext ctx) => Patches.sub_802E578(ctx);
}
