/*
 * Exposes a flat set of static entry points on Funcs. Each one takes a RecompContext, hands that
 * same context straight to the Patches method with the identical name, and returns nothing. No
 * entry inspects or replaces the context, so all inputs and outputs of a call travel through the
 * context and through what Patches does with it. The class has no fields, so the entries share no
 * state of their own. Any order in which calls must happen comes from the callers and from
 * Patches, not from this class.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Every entry below has the same shape: public, static, void, one RecompContext parameter, and
    /// an expression body that calls Patches with the same name. Keeping that signature lets each
    /// entry convert to an Action&lt;RecompContext&gt; delegate. The matching name is what ties an
    /// entry to its Patches counterpart. Renaming one side without the other breaks the build
    /// rather than failing at run time.
    /// </summary>
    public static void nullsub_14(RecompContext ctx) => Patches.nullsub_14(ctx);
    public static void nullsub_146(RecompContext ctx) => Patches.nullsub_146(ctx);
    public static void nullsub_147(RecompContext ctx) => Patches.nullsub_147(ctx);
    public static void nullsub_148(RecompContext ctx) => Patches.nullsub_148(ctx);
    public static void nullsub_149(RecompContext ctx) => Patches.nullsub_149(ctx);
    /// <summary>
    /// Address-style names are used unchanged on both sides of the call, just like the descriptive
    /// ones, so Funcs.sub_80057D8 and Patches.sub_80057D8 must be renamed together.
    /// </summary>
    public static void sub_80057D8(RecompContext ctx) => Patches.sub_80057D8(ctx);
    public static void sub_80057DC(RecompContext ctx) => Patches.sub_80057DC(ctx);
    public static void nullsub_150(RecompContext ctx) => Patches.nullsub_150(ctx);
    public static void nullsub_151(RecompContext ctx) => Patches.nullsub_151(ctx);
    /// <summary>
    /// No entry checks ctx for null, so a null context reaches Patches as it is, and whatever
    /// Patches does on null is what the caller sees.
    /// </summary>
    public static void WindowBgBufferInit(RecompContext ctx) => Patches.WindowBgBufferInit(ctx);
    public static void CopyWindowBgBuffer(RecompContext ctx) => Patches.CopyWindowBgBuffer(ctx);
    public static void sub_80060A8(RecompContext ctx) => Patches.sub_80060A8(ctx);
    public static void ToggleWindowBgBuffer(RecompContext ctx) => Patches.ToggleWindowBgBuffer(ctx);
    /// <summary>
    /// These expression-bodied wrappers do not catch exceptions thrown inside Patches; such
    /// exceptions propagate straight to the code that called the Funcs entry.
    /// </summary>
    public static void SeedRng(RecompContext ctx) => Patches.SeedRng(ctx);
    public static void Rand16Bit(RecompContext ctx) => Patches.Rand16Bit(ctx);
    /// <summary>
    /// Nothing is added around the forwarded call, so entries that sit next to each other here,
    /// such as this one and the entries above and below, are independent of each other at this
    /// layer.
    /// </summary>
    public static void Rand32Bit(RecompContext ctx) => Patches.Rand32Bit(ctx);
    public static void RandInt(RecompContext ctx) => Patches.RandInt(ctx);
    public static void RandRange(RecompContext ctx) => Patches.RandRange(ctx);
    public static void GetRNGState(RecompContext ctx) => Patches.GetRNGState(ctx);
    public static void SetRNGSeed(RecompContext ctx) => Patches.SetRNGSeed(ctx);
    /// <summary>
    /// Because the wrappers return void, any result a Patches method produces has to be left in the
    /// context for the caller to read after the call returns.
    /// </summary>
    public static void LoadCharmaps(RecompContext ctx) => Patches.LoadCharmaps(ctx);
    public static void UpdateFadeInTile(RecompContext ctx) => Patches.UpdateFadeInTile(ctx);
    public static void sub_80063B0(RecompContext ctx) => Patches.sub_80063B0(ctx);
    public static void UnusedSetTextShadow(RecompContext ctx) => Patches.UnusedSetTextShadow(ctx);
    public static void SelectCharmap(RecompContext ctx) => Patches.SelectCharmap(ctx);
    public static void SetCharacterMask(RecompContext ctx) => Patches.SetCharacterMask(ctx);
    public static void ShowWindows(RecompContext ctx) => Patches.ShowWindows(ctx);
    /// <summary>
    /// Declaration order in this class has no effect on behavior, so an entry can be moved without
    /// changing what any call does.
    /// </summary>
    public static void sub_803A8B8(RecompContext ctx) => Patches.sub_803A8B8(ctx);
    public static void sub_803A908(RecompContext ctx) => Patches.sub_803A908(ctx);
    public static void sub_803A924(RecompContext ctx) => Patches.sub_803A924(ctx);
    public static void sub_803A93C(RecompContext ctx) => Patches.sub_803A93C(ctx);
    public static void sub_803A9AC(RecompContext ctx) => Patches.sub_803A9AC(ctx);
    public static void sub_803AA34(RecompContext ctx) => Patches.sub_803AA34(ctx);
    public static void sub_803AAC4(RecompContext ctx) => Patches.sub_803AAC4(ctx);
    public static void sub_803AB34(RecompContext ctx) => Patches.sub_803AB34(ctx);
    public static void sub_803ABAC(RecompContext ctx) => Patches.sub_803ABAC(ctx);
    public static void sub_803ABC8(RecompContext ctx) => Patches.sub_803ABC8(ctx);
    public static void sub_803AC24(RecompContext ctx) => Patches.sub_803AC24(ctx);
    public static void sub_803AC48(RecompContext ctx) => Patches.sub_803AC48(ctx);
    public static void sub_803ACB4(RecompContext ctx) => Patches.sub_803ACB4(ctx);
    public static void sub_803ACD0(RecompContext ctx) => Patches.sub_803ACD0(ctx);
    public static void sub_803ACE8(RecompContext ctx) => Patches.sub_803ACE8(ctx);
    public static void sub_803AD88(RecompContext ctx) => Patches.sub_803AD88(ctx);
    public static void sub_803AE58(RecompContext ctx) => Patches.sub_803AE58(ctx);
    public static void sub_803AEB0(RecompContext ctx) => Patches.sub_803AEB0(ctx);
    public static void sub_803AF38(RecompContext ctx) => Patches.sub_803AF38(ctx);
    public static void sub_803AF88(RecompContext ctx) => Patches.sub_803AF88(ctx);
    public static void sub_803AFE8(RecompContext ctx) => Patches.sub_803AFE8(ctx);
    public static void sub_803B034(RecompContext ctx) => Patches.sub_803B034(ctx);
    public static void sub_803B050(RecompContext ctx) => Patches.sub_803B050(ctx);
    public static void sub_803B100(RecompContext ctx) => Patches.sub_803B100(ctx);
    public static void sub_803B120(RecompContext ctx) => Patches.sub_803B120(ctx);
    public static void sub_803B168(RecompContext ctx) => Patches.sub_803B168(ctx);
    public static void sub_803B18C(RecompContext ctx) => Patches.sub_803B18C(ctx);
    public static void sub_803B1BC(RecompContext ctx) => Patches.sub_803B1BC(ctx);
    public static void sub_803B204(RecompContext ctx) => Patches.sub_803B204(ctx);
    public static void sub_803B284(RecompContext ctx) => Patches.sub_803B284(ctx);
    public static void sub_803B344(RecompContext ctx) => Patches.sub_803B344(ctx);
    public static void sub_803B35C(RecompContext ctx) => Patches.sub_803B35C(ctx);
    public static void sub_803B600(RecompContext ctx) => Patches.sub_803B600(ctx);
    public static void sub_803B628(RecompContext ctx) => Patches.sub_803B628(ctx);
    public static void sub_803B66C(RecompContext ctx) => Patches.sub_803B66C(ctx);
    public static void sub_803B6B0(RecompContext ctx) => Patches.sub_803B6B0(ctx);
    /// <summary>
    /// Entries with descriptive names and entries with address-style names are forwarded in exactly
    /// the same way; nothing in this class treats either kind differently.
    /// </summary>
    public static void CreateRescueTitle(RecompContext ctx) => Patches.CreateRescueTitle(ctx);
    public static void CreateRescueDescription(RecompContext ctx) => Patches.CreateRescueDescription(ctx);
    public static void sub_803C0DC(RecompContext ctx) => Patches.sub_803C0DC(ctx);
    public static void sub_803C110(RecompContext ctx) => Patches.sub_803C110(ctx);
    public static void GetPokemonMailHeadline(RecompContext ctx) => Patches.GetPokemonMailHeadline(ctx);
    public static void GetPokemonMailText(RecompContext ctx) => Patches.GetPokemonMailText(ctx);
    public static void sub_803C1B4(RecompContext ctx) => Patches.sub_803C1B4(ctx);
    public static void sub_803C1D0(RecompContext ctx) => Patches.sub_803C1D0(ctx);
    public static void GetMissionRankText(RecompContext ctx) => Patches.GetMissionRankText(ctx);
    public static void GetDungeonTeamRankPts(RecompContext ctx) => Patches.GetDungeonTeamRankPts(ctx);
    public static void sub_803C21C(RecompContext ctx) => Patches.sub_803C21C(ctx);
    public static void sub_803C37C(RecompContext ctx) => Patches.sub_803C37C(ctx);
    public static void sub_803C3E0(RecompContext ctx) => Patches.sub_803C3E0(ctx);
    public static void sub_803C45C(RecompContext ctx) => Patches.sub_803C45C(ctx);
    public static void sub_803C4F0(RecompContext ctx) => Patches.sub_803C4F0(ctx);
    public static void sub_803C580(RecompContext ctx) => Patches.sub_803C580(ctx);
    public static void sub_803C610(RecompContext ctx) => Patches.sub_803C610(ctx);
    /// <summary>
    /// The entries from here down to DeleteTestTracker are separate forwarders, and this class does
    /// not enforce that they are called in the order listed.
    /// </summary>
    public static void CreateTestTracker(RecompContext ctx) => Patches.CreateTestTracker(ctx);
    public static void InitializeTestStats(RecompContext ctx) => Patches.InitializeTestStats(ctx);
    public static void HandleTestTrackerState(RecompContext ctx) => Patches.HandleTestTrackerState(ctx);
    public static void DeleteTestTracker(RecompContext ctx) => Patches.DeleteTestTracker(ctx);
    public static void GenerateNewQuestionOrGender(RecompContext ctx) => Patches.GenerateNewQuestionOrGender(ctx);
    public static void CallPromptNewQuestion(RecompContext ctx) => Patches.CallPromptNewQuestion(ctx);
    public static void UpdateNatureTotals(RecompContext ctx) => Patches.UpdateNatureTotals(ctx);
    public static void SetPlayerGender(RecompContext ctx) => Patches.SetPlayerGender(ctx);
    public static void RevealPersonality(RecompContext ctx) => Patches.RevealPersonality(ctx);
    public static void RevealStarter(RecompContext ctx) => Patches.RevealStarter(ctx);
    public static void AdvanceToPickPartnerPrompt(RecompContext ctx) => Patches.AdvanceToPickPartnerPrompt(ctx);
    public static void PromptPickPartner(RecompContext ctx) => Patches.PromptPickPartner(ctx);
    public static void AdvanceToPartnerSelection(RecompContext ctx) => Patches.AdvanceToPartnerSelection(ctx);
    public static void CallCreatePartnerSelectionMenu(RecompContext ctx) => Patches.CallCreatePartnerSelectionMenu(ctx);
    public static void PromptForPartnerNickname(RecompContext ctx) => Patches.PromptForPartnerNickname(ctx);
    public static void AdvanceToPartnerNicknameScreen(RecompContext ctx) => Patches.AdvanceToPartnerNicknameScreen(ctx);
    public static void NicknamePartner(RecompContext ctx) => Patches.NicknamePartner(ctx);
    public static void PrintEndIntroText(RecompContext ctx) => Patches.PrintEndIntroText(ctx);
    public static void AdvanceToTestEnd(RecompContext ctx) => Patches.AdvanceToTestEnd(ctx);
    public static void PromptNewQuestion(RecompContext ctx) => Patches.PromptNewQuestion(ctx);
    public static void PrintPersonalityTypeDescription(RecompContext ctx) => Patches.PrintPersonalityTypeDescription(ctx);
    public static void PersonalityTest_DisplayStarterSprite(RecompContext ctx) => Patches.PersonalityTest_DisplayStarterSprite(ctx);
    public static void CreatePartnerSelectionMenu(RecompContext ctx) => Patches.CreatePartnerSelectionMenu(ctx);
    public static void HandlePartnerSelectionInput(RecompContext ctx) => Patches.HandlePartnerSelectionInput(ctx);
    public static void sub_803CE34(RecompContext ctx) => Patches.sub_803CE34(ctx);
    public static void sub_803CE6C(RecompContext ctx) => Patches.sub_803CE6C(ctx);
    public static void sub_803CEAC(RecompContext ctx) => Patches.sub_803CEAC(ctx);
    public static void nullsub_135(RecompContext ctx) => Patches.nullsub_135(ctx);
    public static void sub_803CECC(RecompContext ctx) => Patches.sub_803CECC(ctx);
    public static void RedrawPartnerSelectionMenu(RecompContext ctx) => Patches.RedrawPartnerSelectionMenu(ctx);
    public static void PersonalityTest_DisplayPartnerSprite(RecompContext ctx) => Patches.PersonalityTest_DisplayPartnerSprite(ctx);
    public static void GetValidPartners(RecompContext ctx) => Patches.GetValidPartners(ctx);
    public static void sub_803D0D8(RecompContext ctx) => Patches.sub_803D0D8(ctx);
    public static void sub_803D0E4(RecompContext ctx) => Patches.sub_803D0E4(ctx);
    public static void sub_803D0F0(RecompContext ctx) => Patches.sub_803D0F0(ctx);
    public static void sub_803D100(RecompContext ctx) => Patches.sub_803D100(ctx);
    public static void sub_803D110(RecompContext ctx) => Patches.sub_803D110(ctx);
    public static void sub_803D1A8(RecompContext ctx) => Patches.sub_803D1A8(ctx);
    public static void sub_803D204(RecompContext ctx) => Patches.sub_803D204(ctx);
    public static void sub_803D2C0(RecompContext ctx) => Patches.sub_803D2C0(ctx);
    /// <summary>
    /// Only the context reference is passed along; no extra arguments, defaults or constants are
    /// added on the way to Patches.
    /// </summary>
    public static void DecodeWonderMailPassword(RecompContext ctx) => Patches.DecodeWonderMailPassword(ctx);
    public static void sub_803D414(RecompContext ctx) => Patches.sub_803D414(ctx);
    public static void sub_803D4AC(RecompContext ctx) => Patches.sub_803D4AC(ctx);
    public static void SetFloorItemMonsterSpawns(RecompContext ctx) => Patches.SetFloorItemMonsterSpawns(ctx);
    public static void GetRandomFloorTrap(RecompContext ctx) => Patches.GetRandomFloorTrap(ctx);
    public static void GetRandomFloorItem(RecompContext ctx) => Patches.GetRandomFloorItem(ctx);
    public static void SetMonsterSpawnsArray(RecompContext ctx) => Patches.SetMonsterSpawnsArray(ctx);
    public static void GetAvailableMonsToTransform(RecompContext ctx) => Patches.GetAvailableMonsToTransform(ctx);
    public static void SetCurrentMonsterSpawns(RecompContext ctx) => Patches.SetCurrentMonsterSpawns(ctx);
    public static void CanMonsterBeSpawnedHere(RecompContext ctx) => Patches.CanMonsterBeSpawnedHere(ctx);
    public static void GetRandomFloorMonsterId(RecompContext ctx) => Patches.GetRandomFloorMonsterId(ctx);
    public static void GetSpawnedMonsterLevel(RecompContext ctx) => Patches.GetSpawnedMonsterLevel(ctx);
    /// <summary>
    /// The _Async suffix is part of the name only. The wrapper itself is synchronous and returns as
    /// soon as the Patches call returns, with no task or callback involved here.
    /// </summary>
    public static void ShowDungeonNameBanner_Async(RecompContext ctx) => Patches.ShowDungeonNameBanner_Async(ctx);
    public static void DisplayStringOnScreen(RecompContext ctx) => Patches.DisplayStringOnScreen(ctx);
    public static void DisplayCharOnScreen(RecompContext ctx) => Patches.DisplayCharOnScreen(ctx);
    public static void sub_803DD30(RecompContext ctx) => Patches.sub_803DD30(ctx);
    public static void CalcStringWidth(RecompContext ctx) => Patches.CalcStringWidth(ctx);
    public static void sub_803DEC8(RecompContext ctx) => Patches.sub_803DEC8(ctx);
    public static void sub_803DF60(RecompContext ctx) => Patches.sub_803DF60(ctx);
    public static void sub_803E02C(RecompContext ctx) => Patches.sub_803E02C(ctx);
    public static void sub_803E13C(RecompContext ctx) => Patches.sub_803E13C(ctx);
    public static void sub_803E178(RecompContext ctx) => Patches.sub_803E178(ctx);
    public static void sub_803E214(RecompContext ctx) => Patches.sub_803E214(ctx);
    public static void nullsub_56(RecompContext ctx) => Patches.nullsub_56(ctx);
    public static void sub_803E250(RecompContext ctx) => Patches.sub_803E250(ctx);
    /// <summary>
    /// To change what an entry does, edit the Patches method it calls; the wrapper has no body
    /// beyond that single call.
    /// </summary>
    public static void DungeonRunFrameActions(RecompContext ctx) => Patches.DungeonRunFrameActions(ctx);
    public static void sub_803E490(RecompContext ctx) => Patches.sub_803E490(ctx);
    public static void sub_803E668(RecompContext ctx) => Patches.sub_803E668(ctx);
    public static void DungeonWaitFrames_Async(RecompContext ctx) => Patches.DungeonWaitFrames_Async(ctx);
    public static void sub_803E724(RecompContext ctx) => Patches.sub_803E724(ctx);
    public static void sub_803E748(RecompContext ctx) => Patches.sub_803E748(ctx);
    public static void sub_803E7C8(RecompContext ctx) => Patches.sub_803E7C8(ctx);
    public static void sub_803E830(RecompContext ctx) => Patches.sub_803E830(ctx);
    public static void sub_803E874(RecompContext ctx) => Patches.sub_803E874(ctx);
    public static void BgColorCallNullsub4(RecompContext ctx) => Patches.BgColorCallNullsub4(ctx);
    public static void sub_803EA10(RecompContext ctx) => Patches.sub_803EA10(ctx);
    public static void sub_803EAF0(RecompContext ctx) => Patches.sub_803EAF0(ctx);
    public static void sub_803EC94(RecompContext ctx) => Patches.sub_803EC94(ctx);
    public static void DungeonShowWindows(RecompContext ctx) => Patches.DungeonShowWindows(ctx);
    public static void sub_803ECE0(RecompContext ctx) => Patches.sub_803ECE0(ctx);
    public static void sub_803ED30(RecompContext ctx) => Patches.sub_803ED30(ctx);
    public static void sub_803EDF0(RecompContext ctx) => Patches.sub_803EDF0(ctx);
    public static void sub_803EF90(RecompContext ctx) => Patches.sub_803EF90(ctx);
    public static void sub_803F27C(RecompContext ctx) => Patches.sub_803F27C(ctx);
    public static void sub_803F38C(RecompContext ctx) => Patches.sub_803F38C(ctx);
    public static void sub_803F428(RecompContext ctx) => Patches.sub_803F428(ctx);
    public static void sub_803F4A0(RecompContext ctx) => Patches.sub_803F4A0(ctx);
    /// <summary>
    /// Related entries, such as the camera ones below, share nothing inside Funcs. Any value one of
    /// them leaves for another has to be kept outside this class, for example in the context.
    /// </summary>
    public static void PointCameraToMonster(RecompContext ctx) => Patches.PointCameraToMonster(ctx);
    public static void UpdateCamera(RecompContext ctx) => Patches.UpdateCamera(ctx);
    public static void sub_803F7BC(RecompContext ctx) => Patches.sub_803F7BC(ctx);
    public static void sub_803F878(RecompContext ctx) => Patches.sub_803F878(ctx);
    public static void GetCameraXPos(RecompContext ctx) => Patches.GetCameraXPos(ctx);
    public static void GetCameraYPos(RecompContext ctx) => Patches.GetCameraYPos(ctx);
    public static void sub_803F9CC(RecompContext ctx) => Patches.sub_803F9CC(ctx);
    public static void sub_803FA4C(RecompContext ctx) => Patches.sub_803FA4C(ctx);
    public static void sub_803FB74(RecompContext ctx) => Patches.sub_803FB74(ctx);
    public static void sub_803FE30(RecompContext ctx) => Patches.sub_803FE30(ctx);
    public static void sub_803FF18(RecompContext ctx) => Patches.sub_803FF18(ctx);
    public static void HandleLuminousOrbAction(RecompContext ctx) => Patches.HandleLuminousOrbAction(ctx);
    public static void sub_8040094(RecompContext ctx) => Patches.sub_8040094(ctx);
    public static void sub_80400D4(RecompContext ctx) => Patches.sub_80400D4(ctx);
    /// <summary>
    /// Because Funcs holds no state, calling an entry twice simply calls the Patches method twice,
    /// and whether a repeat is harmless is decided there.
    /// </summary>
    public static void SetDungeonMapToNotShown(RecompContext ctx) => Patches.SetDungeonMapToNotShown(ctx);
    public static void OpenDungeonMapFile(RecompContext ctx) => Patches.OpenDungeonMapFile(ctx);
    public static void InitDungeonMap(RecompContext ctx) => Patches.InitDungeonMap(ctx);
    public static void CloseDungeonMapFile(RecompContext ctx) => Patches.CloseDungeonMapFile(ctx);
    public static void nullsub_203(RecompContext ctx) => Patches.nullsub_203(ctx);
    public static void LoadDungeonMapPalette(RecompContext ctx) => Patches.LoadDungeonMapPalette(ctx);
    public static void DrawMinimapTile(RecompContext ctx) => Patches.DrawMinimapTile(ctx);
    public static void CopyDungeonMapToVram(RecompContext ctx) => Patches.CopyDungeonMapToVram(ctx);
    public static void FlashLeaderIcon(RecompContext ctx) => Patches.FlashLeaderIcon(ctx);
    public static void ResetMapPlayerDotFrames(RecompContext ctx) => Patches.ResetMapPlayerDotFrames(ctx);
    /// <summary>
    /// A caller holding a delegate to one of these entries keeps working when the body of the
    /// matching Patches method changes, as long as that method's name and signature stay the same.
    /// </summary>
    public static void UpdateMinimap(RecompContext ctx) => Patches.UpdateMinimap(ctx);
    public static void UpdateBgTilemapForDungeonMap(RecompContext ctx) => Patches.UpdateBgTilemapForDungeonMap(ctx);
    public static void TryResetDungeonMapTilesScheduledForCopy(RecompContext ctx) => Patches.TryResetDungeonMapTilesScheduledForCopy(ctx);
    public static void sub_8040BB0(RecompContext ctx) => Patches.sub_8040BB0(ctx);
    public static void sub_8040C4C(RecompContext ctx) => Patches.sub_8040C4C(ctx);
    public static void sub_8040DA0(RecompContext ctx) => Patches.sub_8040DA0(ctx);
    public static void sub_8041038(RecompContext ctx) => Patches.sub_8041038(ctx);
    public static void sub_8041108(RecompContext ctx) => Patches.sub_8041108(ctx);
    public static void sub_8041168(RecompContext ctx) => Patches.sub_8041168(ctx);
    /// <summary>
    /// The entries are static, so they are called through the class name, with no instance to
    /// create or dispose first.
    /// </summary>
    public static void GetEffectiveMoveId(RecompContext ctx) => Patches.GetEffectiveMoveId(ctx);
    public static void sub_8041400(RecompContext ctx) => Patches.sub_8041400(ctx);
    public static void MoveHasSineWobble(RecompContext ctx) => Patches.MoveHasSineWobble(ctx);
    public static void MoveHasSpecialEffect(RecompContext ctx) => Patches.MoveHasSpecialEffect(ctx);
    public static void sub_80414C0(RecompContext ctx) => Patches.sub_80414C0(ctx);
    public static void sub_8041500(RecompContext ctx) => Patches.sub_8041500(ctx);
    /// <summary>
    /// This is the last forwarder. A new entry should follow the same one-line pattern and name a
    /// matching Patches method, or the call will not compile.
    /// </summary>
    public static void sub_804151C(RecompContext ctx) => Patches.sub_804151C(ctx);
}
