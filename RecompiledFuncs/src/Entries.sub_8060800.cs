/*
 * Gives Funcs a flat set of static entry methods, each of which hands its RecompContext straight
 * to the same-named static method on Patches. None of them reads or changes ctx, checks arguments,
 * catches exceptions or keeps state. Every effect, result and failure therefore comes from the
 * Patches method and reaches the caller through the shared context object. Because the forwarders
 * keep no state and require no call order, only what Patches does with ctx decides how calls can
 * be ordered or repeated.
 */
using LibRecomp;
using System.Runtime.CompilerServices;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        /// <summary>
        /// Every forwarder has the same shape: static, void, one RecompContext parameter and one
        /// call. Results cannot come back as a return value, so callers read them from ctx after
        /// the call. A null ctx is passed on unchecked rather than rejected here, and any exception
        /// from Patches propagates unchanged.
        /// </summary>
        public static void sub_8060800(RecompContext ctx) { Patches.sub_8060800(ctx); }
        public static void sub_8060860(RecompContext ctx) { Patches.sub_8060860(ctx); }
        public static void sub_8060890(RecompContext ctx) { Patches.sub_8060890(ctx); }
        /// <summary>
        /// Each body binds to Patches by name and signature at compile time. Renaming a Patches
        /// method, or changing its parameters, breaks the matching line here as a build error
        /// rather than a failure at run time.
        /// </summary>
        public static void SetSubMenuActions(RecompContext ctx) { Patches.SetSubMenuActions(ctx); }
        public static void ChosenSubMenuToAction(RecompContext ctx) { Patches.ChosenSubMenuToAction(ctx); }
        public static void DungeonShowItemDescription(RecompContext ctx) { Patches.DungeonShowItemDescription(ctx); }
        public static void sub_8060D64(RecompContext ctx) { Patches.sub_8060D64(ctx); }
        public static void ShowDungeonTeamMenu(RecompContext ctx) { Patches.ShowDungeonTeamMenu(ctx); }
        public static void PrintOnDungeonTeamMenu(RecompContext ctx) { Patches.PrintOnDungeonTeamMenu(ctx); }
        public static void AddTeamSubMenuOptions(RecompContext ctx) { Patches.AddTeamSubMenuOptions(ctx); }
        public static void ChosenSubMenuToAction_080615B4(RecompContext ctx) { Patches.ChosenSubMenuToAction_080615B4(ctx); }
        public static void ShowDungeonTacticsMenu(RecompContext ctx) { Patches.ShowDungeonTacticsMenu(ctx); }
        public static void PrintMonTactics(RecompContext ctx) { Patches.PrintMonTactics(ctx); }
        public static void ShowDungeonSummaryOrIQMenu(RecompContext ctx) { Patches.ShowDungeonSummaryOrIQMenu(ctx); }
        public static void ShowUpArrowSprite(RecompContext ctx) { Patches.ShowUpArrowSprite(ctx); }
        public static void ShowDownArrowSprite(RecompContext ctx) { Patches.ShowDownArrowSprite(ctx); }
        public static void ShowStatusDescriptionMenuArrow(RecompContext ctx) { Patches.ShowStatusDescriptionMenuArrow(ctx); }
        public static void ShowStatusesDescriptionMenu(RecompContext ctx) { Patches.ShowStatusesDescriptionMenu(ctx); }
        public static void ShowIqDescriptionWindow(RecompContext ctx) { Patches.ShowIqDescriptionWindow(ctx); }
        public static void ShowTacticDescriptionWindow(RecompContext ctx) { Patches.ShowTacticDescriptionWindow(ctx); }
        public static void ShowStatusInfoWindow(RecompContext ctx) { Patches.ShowStatusInfoWindow(ctx); }
        public static void ShowDungeonToWhichMonMenu(RecompContext ctx) { Patches.ShowDungeonToWhichMonMenu(ctx); }
        public static void PrintMoveNamesOnBottomWindow(RecompContext ctx) { Patches.PrintMoveNamesOnBottomWindow(ctx); }
        public static void PrintItemNameOnBottomWindow(RecompContext ctx) { Patches.PrintItemNameOnBottomWindow(ctx); }
        public static void ResetDungeonMenu(RecompContext ctx) { Patches.ResetDungeonMenu(ctx); }
        public static void GetConfirmationButtons(RecompContext ctx) { Patches.GetConfirmationButtons(ctx); }
        public static void ShowMovesFromTeamMenu(RecompContext ctx) { Patches.ShowMovesFromTeamMenu(ctx); }
        public static void ShowDungeonMovesMenu(RecompContext ctx) { Patches.ShowDungeonMovesMenu(ctx); }
        public static void ShowMovesMenuWindows(RecompContext ctx) { Patches.ShowMovesMenuWindows(ctx); }
        public static void PrintMoveNamesOnWindow(RecompContext ctx) { Patches.PrintMoveNamesOnWindow(ctx); }
        public static void AddMovesSubMenuOptions(RecompContext ctx) { Patches.AddMovesSubMenuOptions(ctx); }
        public static void MenuChosenOptionToAction(RecompContext ctx) { Patches.MenuChosenOptionToAction(ctx); }
        public static void SetSubMenuOptionAction(RecompContext ctx) { Patches.SetSubMenuOptionAction(ctx); }
        public static void ActionShowMoveInfo(RecompContext ctx) { Patches.ActionShowMoveInfo(ctx); }
        public static void ShowMovesInfoWindow(RecompContext ctx) { Patches.ShowMovesInfoWindow(ctx); }
        public static void ShowStatusDescriptionMenu(RecompContext ctx) { Patches.ShowStatusDescriptionMenu(ctx); }
        public static void ActionSetOrUnsetMove(RecompContext ctx) { Patches.ActionSetOrUnsetMove(ctx); }
        public static void ActionToggleMoveUsableForAi(RecompContext ctx) { Patches.ActionToggleMoveUsableForAi(ctx); }
        public static void ActionLinkMoves(RecompContext ctx) { Patches.ActionLinkMoves(ctx); }
        public static void IsMoveLinkedAndNotCharging(RecompContext ctx) { Patches.IsMoveLinkedAndNotCharging(ctx); }
        public static void ActionDelinkMoves(RecompContext ctx) { Patches.ActionDelinkMoves(ctx); }
        public static void IsMoveLinked(RecompContext ctx) { Patches.IsMoveLinked(ctx); }
        public static void sub_8063E30(RecompContext ctx) { Patches.sub_8063E30(ctx); }
        public static void sub_8063E70(RecompContext ctx) { Patches.sub_8063E70(ctx); }
        public static void sub_8064228(RecompContext ctx) { Patches.sub_8064228(ctx); }
        public static void sub_8064310(RecompContext ctx) { Patches.sub_8064310(ctx); }
        public static void sub_8064358(RecompContext ctx) { Patches.sub_8064358(ctx); }
        public static void ShowDungeonTileMenu(RecompContext ctx) { Patches.ShowDungeonTileMenu(ctx); }
        public static void ShowAndPrintOnTileMenu(RecompContext ctx) { Patches.ShowAndPrintOnTileMenu(ctx); }
        public static void AddTileSubMenuOptions(RecompContext ctx) { Patches.AddTileSubMenuOptions(ctx); }
        public static void ShowTileDescription(RecompContext ctx) { Patches.ShowTileDescription(ctx); }
        public static void ShowDungeonStairsMenu(RecompContext ctx) { Patches.ShowDungeonStairsMenu(ctx); }
        public static void ShowAndPrintOnStairsMenu(RecompContext ctx) { Patches.ShowAndPrintOnStairsMenu(ctx); }
        public static void AddStairsSubMenuOptions(RecompContext ctx) { Patches.AddStairsSubMenuOptions(ctx); }
        public static void ShowStairsDescription(RecompContext ctx) { Patches.ShowStairsDescription(ctx); }
        public static void ShowDungeonOthersMenu(RecompContext ctx) { Patches.ShowDungeonOthersMenu(ctx); }
        public static void ShowGameOptionsMenu(RecompContext ctx) { Patches.ShowGameOptionsMenu(ctx); }
        public static void ShowDungeonOptions(RecompContext ctx) { Patches.ShowDungeonOptions(ctx); }
        public static void ShowOthersOptions(RecompContext ctx) { Patches.ShowOthersOptions(ctx); }
        /// <summary>
        /// TrySetNewGameOptions returns void, so whether the attempt succeeded is visible only
        /// through whatever the Patches method leaves in ctx.
        /// </summary>
        public static void TrySetNewGameOptions(RecompContext ctx) { Patches.TrySetNewGameOptions(ctx); }
        public static void AskToResetToDefault(RecompContext ctx) { Patches.AskToResetToDefault(ctx); }
        public static void sub_8008468(RecompContext ctx) { Patches.sub_8008468(ctx); }
        /// <summary>
        /// The nullsub_ forwarders still make the call into Patches; nothing here skips them.
        /// Whether they have any effect depends on the Patches side alone.
        /// </summary>
        public static void nullsub_164(RecompContext ctx) { Patches.nullsub_164(ctx); }
        public static void sub_80084A4(RecompContext ctx) { Patches.sub_80084A4(ctx); }
        /// <summary>
        /// GetCharacter, HexDigitValue and GetNextCharFromStr produce no C# return value. Whatever
        /// value they compute reaches the caller only through ctx.
        /// </summary>
        public static void GetCharacter(RecompContext ctx) { Patches.GetCharacter(ctx); }
        public static void HexDigitValue(RecompContext ctx) { Patches.HexDigitValue(ctx); }
        public static void GetNextCharFromStr(RecompContext ctx) { Patches.GetNextCharFromStr(ctx); }
        public static void nullsub_165(RecompContext ctx) { Patches.nullsub_165(ctx); }
        public static void nullsub_166(RecompContext ctx) { Patches.nullsub_166(ctx); }
        public static void nullsub_167(RecompContext ctx) { Patches.nullsub_167(ctx); }
        public static void nullsub_168(RecompContext ctx) { Patches.nullsub_168(ctx); }
        public static void sub_80086C8(RecompContext ctx) { Patches.sub_80086C8(ctx); }
        public static void sub_80087EC(RecompContext ctx) { Patches.sub_80087EC(ctx); }
        public static void nullsub_176(RecompContext ctx) { Patches.nullsub_176(ctx); }
        public static void sub_8008818(RecompContext ctx) { Patches.sub_8008818(ctx); }
        /// <summary>
        /// xxx_call_update_bg_vram and xxx_update_bg_vram are two separate forwarders to two
        /// separate Patches methods. Neither one calls the other here.
        /// </summary>
        public static void xxx_call_update_bg_vram(RecompContext ctx) { Patches.xxx_call_update_bg_vram(ctx); }
        public static void xxx_update_bg_vram(RecompContext ctx) { Patches.xxx_update_bg_vram(ctx); }
        public static void ResetWindowBgData(RecompContext ctx) { Patches.ResetWindowBgData(ctx); }
        public static void DrawWindowBg(RecompContext ctx) { Patches.DrawWindowBg(ctx); }
        public static void CallPrepareTextbox_8008C54(RecompContext ctx) { Patches.CallPrepareTextbox_8008C54(ctx); }
        public static void nullsub_169(RecompContext ctx) { Patches.nullsub_169(ctx); }
        public static void PrepareTextbox_8008C6C(RecompContext ctx) { Patches.PrepareTextbox_8008C6C(ctx); }
        public static void sub_8008D8C(RecompContext ctx) { Patches.sub_8008D8C(ctx); }
        public static void sub_8008DA8(RecompContext ctx) { Patches.sub_8008DA8(ctx); }
        public static void sub_8008DAC(RecompContext ctx) { Patches.sub_8008DAC(ctx); }
        public static void sub_8008DC8(RecompContext ctx) { Patches.sub_8008DC8(ctx); }
        public static void sub_8008DF4(RecompContext ctx) { Patches.sub_8008DF4(ctx); }
        public static void sub_8008E58(RecompContext ctx) { Patches.sub_8008E58(ctx); }
        /// <summary>
        /// GetStringLineWidth returns void, so the width it works out is available only through
        /// ctx, like every other result in this class.
        /// </summary>
        public static void GetStringLineWidth(RecompContext ctx) { Patches.GetStringLineWidth(ctx); }
        public static void PrintStringOnWindow2(RecompContext ctx) { Patches.PrintStringOnWindow2(ctx); }
        public static void PrintStringOnWindow(RecompContext ctx) { Patches.PrintStringOnWindow(ctx); }
        public static void nullsub_170(RecompContext ctx) { Patches.nullsub_170(ctx); }
        public static void UnusedPrintStringOnWindow(RecompContext ctx) { Patches.UnusedPrintStringOnWindow(ctx); }
        public static void nullsub_171(RecompContext ctx) { Patches.nullsub_171(ctx); }
        public static void DrawStringInternal(RecompContext ctx) { Patches.DrawStringInternal(ctx); }
        public static void sub_800915C(RecompContext ctx) { Patches.sub_800915C(ctx); }
        public static void HandleSpecialCharFormat(RecompContext ctx) { Patches.HandleSpecialCharFormat(ctx); }
        public static void sub_80091A8(RecompContext ctx) { Patches.sub_80091A8(ctx); }
        public static void HandleCharFormatInternal(RecompContext ctx) { Patches.HandleCharFormatInternal(ctx); }
        public static void sub_8009388(RecompContext ctx) { Patches.sub_8009388(ctx); }
        public static void sub_8009408(RecompContext ctx) { Patches.sub_8009408(ctx); }
        public static void sub_8009488(RecompContext ctx) { Patches.sub_8009488(ctx); }
        public static void nullsub_172(RecompContext ctx) { Patches.nullsub_172(ctx); }
        public static void sub_8009524(RecompContext ctx) { Patches.sub_8009524(ctx); }
        public static void nullsub_173(RecompContext ctx) { Patches.nullsub_173(ctx); }
        public static void sub_80095CC(RecompContext ctx) { Patches.sub_80095CC(ctx); }
        public static void nullsub_174(RecompContext ctx) { Patches.nullsub_174(ctx); }
        /// <summary>
        /// CalcEntriesTotalHeight and CalcTwoLinesEntriesTotalHeight hand back their computed
        /// heights, if any, through ctx rather than as return values.
        /// </summary>
        public static void CalcEntriesTotalHeight(RecompContext ctx) { Patches.CalcEntriesTotalHeight(ctx); }
        public static void CalcTwoLinesEntriesTotalHeight(RecompContext ctx) { Patches.CalcTwoLinesEntriesTotalHeight(ctx); }
        public static void InterpretColorChar(RecompContext ctx) { Patches.InterpretColorChar(ctx); }
        public static void InitGraphics(RecompContext ctx) { Patches.InitGraphics(ctx); }
        public static void ShowQuickSaveGiveUpMenu(RecompContext ctx) { Patches.ShowQuickSaveGiveUpMenu(ctx); }
        public static void ShowMissionObjectivesMenu(RecompContext ctx) { Patches.ShowMissionObjectivesMenu(ctx); }
        public static void AskToQuickSave(RecompContext ctx) { Patches.AskToQuickSave(ctx); }
        public static void AskToGiveUp(RecompContext ctx) { Patches.AskToGiveUp(ctx); }
        public static void PrintOthersMenuOptions(RecompContext ctx) { Patches.PrintOthersMenuOptions(ctx); }
        public static void PrintQuickSaveMenuOptions(RecompContext ctx) { Patches.PrintQuickSaveMenuOptions(ctx); }
        public static void PrintGameOptions(RecompContext ctx) { Patches.PrintGameOptions(ctx); }
        public static void PrintDungeonOptions(RecompContext ctx) { Patches.PrintDungeonOptions(ctx); }
        public static void PrintOthersOptions(RecompContext ctx) { Patches.PrintOthersOptions(ctx); }
        public static void ChangeGameOptionLeft(RecompContext ctx) { Patches.ChangeGameOptionLeft(ctx); }
        public static void ChangeGameOptionRight(RecompContext ctx) { Patches.ChangeGameOptionRight(ctx); }
        public static void UnknownDungeonOption(RecompContext ctx) { Patches.UnknownDungeonOption(ctx); }
        public static void UnknownOthersOption(RecompContext ctx) { Patches.UnknownOthersOption(ctx); }
        public static void ShowHintsMenu(RecompContext ctx) { Patches.ShowHintsMenu(ctx); }
        public static void PrintHintsMenu(RecompContext ctx) { Patches.PrintHintsMenu(ctx); }
        public static void ShowChosenHintWindow(RecompContext ctx) { Patches.ShowChosenHintWindow(ctx); }
        public static void ShowRecruitmentSearchMenu(RecompContext ctx) { Patches.ShowRecruitmentSearchMenu(ctx); }
        public static void PrintAvailableMons(RecompContext ctx) { Patches.PrintAvailableMons(ctx); }
        /// <summary>
        /// TryScrollUp and TryScrollDown report nothing through a return value. A caller that needs
        /// to know whether scrolling happened must inspect ctx afterwards.
        /// </summary>
        public static void TryScrollUp(RecompContext ctx) { Patches.TryScrollUp(ctx); }
        public static void TryScrollDown(RecompContext ctx) { Patches.TryScrollDown(ctx); }
        public static void CreateScrollingArrow(RecompContext ctx) { Patches.CreateScrollingArrow(ctx); }
        public static void SetRecruitableMons(RecompContext ctx) { Patches.SetRecruitableMons(ctx); }
        public static void HandlePickUpPlayerAction_Async(RecompContext ctx) { Patches.HandlePickUpPlayerAction_Async(ctx); }
        public static void HandleSetItemAction_Async(RecompContext ctx) { Patches.HandleSetItemAction_Async(ctx); }
        public static void HandleUnsetItemAction_Async(RecompContext ctx) { Patches.HandleUnsetItemAction_Async(ctx); }
        public static void HandleGiveItemAction_Async(RecompContext ctx) { Patches.HandleGiveItemAction_Async(ctx); }
        public static void HandleTakeItemAction_Async(RecompContext ctx) { Patches.HandleTakeItemAction_Async(ctx); }
        public static void sub_8066BD4_Async(RecompContext ctx) { Patches.sub_8066BD4_Async(ctx); }
        public static void HandleUseItemAction(RecompContext ctx) { Patches.HandleUseItemAction(ctx); }
        public static void HandlePlaceItemAction_Async(RecompContext ctx) { Patches.HandlePlaceItemAction_Async(ctx); }
        public static void sub_8066E14(RecompContext ctx) { Patches.sub_8066E14(ctx); }
        public static void sub_8066FA4(RecompContext ctx) { Patches.sub_8066FA4(ctx); }
        public static void sub_8067110(RecompContext ctx) { Patches.sub_8067110(ctx); }
        public static void sub_80671A0(RecompContext ctx) { Patches.sub_80671A0(ctx); }
        public static void HandleTalkFieldAction(RecompContext ctx) { Patches.HandleTalkFieldAction(ctx); }
        public static void sub_806752C(RecompContext ctx) { Patches.sub_806752C(ctx); }
        public static void sub_8067558(RecompContext ctx) { Patches.sub_8067558(ctx); }
        public static void sub_806773C(RecompContext ctx) { Patches.sub_806773C(ctx); }
        public static void sub_8067768(RecompContext ctx) { Patches.sub_8067768(ctx); }
        public static void sub_8067794(RecompContext ctx) { Patches.sub_8067794(ctx); }
        public static void HandleUseMovePlayerAction(RecompContext ctx) { Patches.HandleUseMovePlayerAction(ctx); }
        public static void UseTemporaryMove(RecompContext ctx) { Patches.UseTemporaryMove(ctx); }
        public static void ShowRecruitReleaseMenu(RecompContext ctx) { Patches.ShowRecruitReleaseMenu(ctx); }
        public static void sub_8067F00(RecompContext ctx) { Patches.sub_8067F00(ctx); }
        public static void ShowPokemonSummary(RecompContext ctx) { Patches.ShowPokemonSummary(ctx); }
        public static void sub_8068310(RecompContext ctx) { Patches.sub_8068310(ctx); }
        public static void ShowUpArrowSprite_08068344(RecompContext ctx) { Patches.ShowUpArrowSprite_08068344(ctx); }
        public static void ShowDownArrowSprite_080684C4(RecompContext ctx) { Patches.ShowDownArrowSprite_080684C4(ctx); }
        public static void OpenDungeonPaletteFile(RecompContext ctx) { Patches.OpenDungeonPaletteFile(ctx); }
        public static void CloseDungeonPaletteFile(RecompContext ctx) { Patches.CloseDungeonPaletteFile(ctx); }
        public static void LoadDungeonPokemonSprites(RecompContext ctx) { Patches.LoadDungeonPokemonSprites(ctx); }
        public static void LoadDungeonActivePokemonSprites(RecompContext ctx) { Patches.LoadDungeonActivePokemonSprites(ctx); }
        public static void sub_80687AC(RecompContext ctx) { Patches.sub_80687AC(ctx); }
        public static void GetSpriteData(RecompContext ctx) { Patches.GetSpriteData(ctx); }
        public static void EnsureSpriteLoaded(RecompContext ctx) { Patches.EnsureSpriteLoaded(ctx); }
        public static void LoadPokemonSprite(RecompContext ctx) { Patches.LoadPokemonSprite(ctx); }
        public static void EnsureCastformLoaded(RecompContext ctx) { Patches.EnsureCastformLoaded(ctx); }
        public static void EnsureDeoxysLoaded(RecompContext ctx) { Patches.EnsureDeoxysLoaded(ctx); }
        public static void CloseAllSpriteFiles(RecompContext ctx) { Patches.CloseAllSpriteFiles(ctx); }
        public static void SetDungeonMonsFromTeam(RecompContext ctx) { Patches.SetDungeonMonsFromTeam(ctx); }
        public static void sub_8068A84(RecompContext ctx) { Patches.sub_8068A84(ctx); }
        public static void sub_8068BDC(RecompContext ctx) { Patches.sub_8068BDC(ctx); }
        public static void sub_8068F28(RecompContext ctx) { Patches.sub_8068F28(ctx); }
        public static void sub_8068F80(RecompContext ctx) { Patches.sub_8068F80(ctx); }
        public static void HandleFaint_Async(RecompContext ctx) { Patches.HandleFaint_Async(ctx); }
        public static void sub_80694C0(RecompContext ctx) { Patches.sub_80694C0(ctx); }
        public static void sub_80695EC(RecompContext ctx) { Patches.sub_80695EC(ctx); }
        public static void sub_8069660(RecompContext ctx) { Patches.sub_8069660(ctx); }
        public static void sub_80696A8(RecompContext ctx) { Patches.sub_80696A8(ctx); }
        public static void sub_80696FC(RecompContext ctx) { Patches.sub_80696FC(ctx); }
        public static void sub_806977C(RecompContext ctx) { Patches.sub_806977C(ctx); }
        public static void SetMonSummaryInfoFromEntity(RecompContext ctx) { Patches.SetMonSummaryInfoFromEntity(ctx); }
        public static void sub_8069D18(RecompContext ctx) { Patches.sub_8069D18(ctx); }
        public static void sub_8069D4C(RecompContext ctx) { Patches.sub_8069D4C(ctx); }
        /// <summary>
        /// TargetTileInFront, like the other forwarders, passes ctx on unchanged. Any target it
        /// settles on is stored by the Patches side, not here.
        /// </summary>
        public static void TargetTileInFront(RecompContext ctx) { Patches.TargetTileInFront(ctx); }
        public static void sub_8069E0C(RecompContext ctx) { Patches.sub_8069E0C(ctx); }
        public static void TryActivateArtificialWeatherAbilities(RecompContext ctx) { Patches.TryActivateArtificialWeatherAbilities(ctx); }
        /// <summary>
        /// GetMonsterApparentID returns void; the ID it yields must be read from ctx after the
        /// call.
        /// </summary>
        public static void GetMonsterApparentID(RecompContext ctx) { Patches.GetMonsterApparentID(ctx); }
        public static void sub_8069F9C(RecompContext ctx) { Patches.sub_8069F9C(ctx); }
        public static void sub_806A120(RecompContext ctx) { Patches.sub_806A120(ctx); }
        public static void sub_806A1B0(RecompContext ctx) { Patches.sub_806A1B0(ctx); }
        public static void sub_806A1E8(RecompContext ctx) { Patches.sub_806A1E8(ctx); }
        public static void sub_806A240(RecompContext ctx) { Patches.sub_806A240(ctx); }
        /// <summary>
        /// TryPointCameraToMonster gives no success flag as a return value; any outcome is left in
        /// ctx by the Patches method.
        /// </summary>
        public static void TryPointCameraToMonster(RecompContext ctx) { Patches.TryPointCameraToMonster(ctx); }
        public static void nullsub_95(RecompContext ctx) { Patches.nullsub_95(ctx); }
        public static void ReevaluateSnatchMonster(RecompContext ctx) { Patches.ReevaluateSnatchMonster(ctx); }
        /// <summary>
        /// Adding an entry means adding a line here and a Patches method with the same name taking
        /// one RecompContext. Without the Patches method, the line does not compile.
        /// </summary>
        public static void sub_806A390(RecompContext ctx) { Patches.sub_806A390(ctx); }
    }
}
