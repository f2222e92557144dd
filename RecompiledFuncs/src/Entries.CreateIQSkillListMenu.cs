/*
 * Exposes a flat set of static entry points on the shared Funcs class. Each takes a RecompContext
 * and hands that same object straight to the Patches method of the identical name, with no checks,
 * no work before or after, and no value of its own returned. Because every wrapper is void, any
 * result or changed state must reach the caller through the context object itself. The class is
 * partial, so these entry points sit alongside other Funcs members, and the order in which these
 * routines are called is left entirely to callers.
 */
using LibRecomp;

namespace RecompiledFuncs;
public static partial class Funcs {
    /// <summary>
    /// Like every line below, the body is a single forward and the wrapper keeps no state of its
    /// own. Renaming or changing the signature of the Patches counterpart breaks this wrapper at
    /// build time. Changing what the counterpart does changes behaviour for every caller that
    /// reaches it through Funcs.
    /// </summary>
    public static void CreateIQSkillListMenu(RecompContext ctx) { Patches.CreateIQSkillListMenu(ctx); }
    public static void HandleIQSkillListMenuInput(RecompContext ctx) { Patches.HandleIQSkillListMenuInput(ctx); }
    public static void GetIQSkillSelection(RecompContext ctx) { Patches.GetIQSkillSelection(ctx); }
    public static void RedrawIQSkillListMenu(RecompContext ctx) { Patches.RedrawIQSkillListMenu(ctx); }
    public static void CleanIQSkillListMenu(RecompContext ctx) { Patches.CleanIQSkillListMenu(ctx); }
    /// <summary>
    /// Entries with opaque names are forwarded exactly like the named ones. The shared name is the
    /// only link between the two classes, so both sides must stay spelled identically.
    /// </summary>
    public static void sub_801C440(RecompContext ctx) { Patches.sub_801C440(ctx); }
    public static void BuildIQSkillList(RecompContext ctx) { Patches.BuildIQSkillList(ctx); }
    public static void HasNoAvailIQSkills(RecompContext ctx) { Patches.HasNoAvailIQSkills(ctx); }
    public static void CreateIQSkillInfoMenu(RecompContext ctx) { Patches.CreateIQSkillInfoMenu(ctx); }
    public static void HandleIQSkillInfoMenuState(RecompContext ctx) { Patches.HandleIQSkillInfoMenuState(ctx); }
    public static void CleanIQSkillInfoMenu(RecompContext ctx) { Patches.CleanIQSkillInfoMenu(ctx); }
    public static void SetIQSkillInfoMenuState(RecompContext ctx) { Patches.SetIQSkillInfoMenuState(ctx); }
    public static void sub_801C6E4(RecompContext ctx) { Patches.sub_801C6E4(ctx); }
    public static void sub_801C7D4(RecompContext ctx) { Patches.sub_801C7D4(ctx); }
    public static void sub_801C848(RecompContext ctx) { Patches.sub_801C848(ctx); }
    public static void sub_801C8C4(RecompContext ctx) { Patches.sub_801C8C4(ctx); }
    public static void sub_801CA08(RecompContext ctx) { Patches.sub_801CA08(ctx); }
    public static void sub_801CB24(RecompContext ctx) { Patches.sub_801CB24(ctx); }
    public static void sub_801CB5C(RecompContext ctx) { Patches.sub_801CB5C(ctx); }
    public static void sub_801CBB8(RecompContext ctx) { Patches.sub_801CBB8(ctx); }
    public static void sub_801CC38(RecompContext ctx) { Patches.sub_801CC38(ctx); }
    public static void sub_801CCD8(RecompContext ctx) { Patches.sub_801CCD8(ctx); }
    public static void sub_801CE58(RecompContext ctx) { Patches.sub_801CE58(ctx); }
    public static void sub_801CF14(RecompContext ctx) { Patches.sub_801CF14(ctx); }
    public static void sub_801CF50(RecompContext ctx) { Patches.sub_801CF50(ctx); }
    public static void sub_801CF94(RecompContext ctx) { Patches.sub_801CF94(ctx); }
    public static void sub_801CFB8(RecompContext ctx) { Patches.sub_801CFB8(ctx); }
    public static void sub_801CFE0(RecompContext ctx) { Patches.sub_801CFE0(ctx); }
    public static void sub_801CFF4(RecompContext ctx) { Patches.sub_801CFF4(ctx); }
    public static void sub_801D008(RecompContext ctx) { Patches.sub_801D008(ctx); }
    public static void sub_801D014(RecompContext ctx) { Patches.sub_801D014(ctx); }
    public static void sub_801D0DC(RecompContext ctx) { Patches.sub_801D0DC(ctx); }
    public static void sub_801D178(RecompContext ctx) { Patches.sub_801D178(ctx); }
    public static void sub_801D1D4(RecompContext ctx) { Patches.sub_801D1D4(ctx); }
    public static void sub_801D1E0(RecompContext ctx) { Patches.sub_801D1E0(ctx); }
    public static void sub_801D208(RecompContext ctx) { Patches.sub_801D208(ctx); }
    public static void sub_801D220(RecompContext ctx) { Patches.sub_801D220(ctx); }
    public static void sub_801D3A8(RecompContext ctx) { Patches.sub_801D3A8(ctx); }
    public static void sub_801D4C0(RecompContext ctx) { Patches.sub_801D4C0(ctx); }
    public static void sub_801D680(RecompContext ctx) { Patches.sub_801D680(ctx); }
    public static void sub_801D760(RecompContext ctx) { Patches.sub_801D760(ctx); }
    public static void sub_801D77C(RecompContext ctx) { Patches.sub_801D77C(ctx); }
    public static void sub_801D798(RecompContext ctx) { Patches.sub_801D798(ctx); }
    public static void sub_801D7CC(RecompContext ctx) { Patches.sub_801D7CC(ctx); }
    public static void sub_801D808(RecompContext ctx) { Patches.sub_801D808(ctx); }
    public static void sub_801D824(RecompContext ctx) { Patches.sub_801D824(ctx); }
    public static void sub_801D840(RecompContext ctx) { Patches.sub_801D840(ctx); }
    public static void sub_801D85C(RecompContext ctx) { Patches.sub_801D85C(ctx); }
    public static void sub_801D878(RecompContext ctx) { Patches.sub_801D878(ctx); }
    public static void sub_801D894(RecompContext ctx) { Patches.sub_801D894(ctx); }
    /// <summary>
    /// Sits among the numbered entries but is forwarded the same way; its position in the list
    /// carries no meaning for how or when it is called.
    /// </summary>
    public static void LoadTeamRankBadge(RecompContext ctx) { Patches.LoadTeamRankBadge(ctx); }
    /// <summary>
    /// The six DebugFieldMapWindow_ entries belong together only by name. Nothing here ties their
    /// calls to one another or checks the sequence in which they arrive, so any required order is
    /// up to the Patches side or the callers.
    /// </summary>
    public static void DebugFieldMapWindow_Init(RecompContext ctx) { Patches.DebugFieldMapWindow_Init(ctx); }
    public static void DebugFieldMapWindow_MoveMenuTo(RecompContext ctx) { Patches.DebugFieldMapWindow_MoveMenuTo(ctx); }
    public static void DebugFieldMapWindow_GetInput(RecompContext ctx) { Patches.DebugFieldMapWindow_GetInput(ctx); }
    public static void DebugFieldMapWindow_GetCurrentIndex(RecompContext ctx) { Patches.DebugFieldMapWindow_GetCurrentIndex(ctx); }
    public static void ShowDebugFieldMapWindow(RecompContext ctx) { Patches.ShowDebugFieldMapWindow(ctx); }
    public static void DebugFieldMapWindow_Free(RecompContext ctx) { Patches.DebugFieldMapWindow_Free(ctx); }
    public static void ShowWindowsWithHeader(RecompContext ctx) { Patches.ShowWindowsWithHeader(ctx); }
    public static void PrintCurrentPageText(RecompContext ctx) { Patches.PrintCurrentPageText(ctx); }
    public static void sub_801DCC4(RecompContext ctx) { Patches.sub_801DCC4(ctx); }
    public static void sub_801DCE8(RecompContext ctx) { Patches.sub_801DCE8(ctx); }
    public static void sub_801DD50(RecompContext ctx) { Patches.sub_801DD50(ctx); }
    public static void SetOptionsMenuState(RecompContext ctx) { Patches.SetOptionsMenuState(ctx); }
    public static void sub_801DD84(RecompContext ctx) { Patches.sub_801DD84(ctx); }
    public static void sub_801DED0(RecompContext ctx) { Patches.sub_801DED0(ctx); }
    public static void CreateOthersMenu(RecompContext ctx) { Patches.CreateOthersMenu(ctx); }
    public static void CreateChangeSettingsConfirmMenu(RecompContext ctx) { Patches.CreateChangeSettingsConfirmMenu(ctx); }
    public static void HandleOthersMenu(RecompContext ctx) { Patches.HandleOthersMenu(ctx); }
    public static void sub_801E088(RecompContext ctx) { Patches.sub_801E088(ctx); }
    public static void sub_801E0E0(RecompContext ctx) { Patches.sub_801E0E0(ctx); }
    public static void sub_801E0FC(RecompContext ctx) { Patches.sub_801E0FC(ctx); }
    public static void HandleChangeSettingsMenu(RecompContext ctx) { Patches.HandleChangeSettingsMenu(ctx); }
    public static void sub_801E198(RecompContext ctx) { Patches.sub_801E198(ctx); }
    public static void sub_801E218(RecompContext ctx) { Patches.sub_801E218(ctx); }
    public static void sub_801E2C4(RecompContext ctx) { Patches.sub_801E2C4(ctx); }
    /// <summary>
    /// Still a real forward: whatever the Patches method of this name does runs on every call. The
    /// wrapper itself adds nothing beyond that call.
    /// </summary>
    public static void nullsub_38(RecompContext ctx) { Patches.nullsub_38(ctx); }
    public static void CreateOptionsMenu(RecompContext ctx) { Patches.CreateOptionsMenu(ctx); }
    public static void sub_801E3F0(RecompContext ctx) { Patches.sub_801E3F0(ctx); }
    public static void sub_801E474(RecompContext ctx) { Patches.sub_801E474(ctx); }
    public static void GetChosenHintIndex(RecompContext ctx) { Patches.GetChosenHintIndex(ctx); }
    public static void CreateHintSelectionScreen(RecompContext ctx) { Patches.CreateHintSelectionScreen(ctx); }
    public static void sub_801E54C(RecompContext ctx) { Patches.sub_801E54C(ctx); }
    public static void sub_801E594(RecompContext ctx) { Patches.sub_801E594(ctx); }
    public static void DrawHintSelectionMenu(RecompContext ctx) { Patches.DrawHintSelectionMenu(ctx); }
    public static void CreateHintDisplayScreen(RecompContext ctx) { Patches.CreateHintDisplayScreen(ctx); }
    public static void HandleHintDisplayScreenInput(RecompContext ctx) { Patches.HandleHintDisplayScreenInput(ctx); }
    public static void sub_801E714(RecompContext ctx) { Patches.sub_801E714(ctx); }
    public static void DestroyHintDisplayScreen(RecompContext ctx) { Patches.DestroyHintDisplayScreen(ctx); }
    public static void sub_801E76C(RecompContext ctx) { Patches.sub_801E76C(ctx); }
    public static void DisplayChosenHint(RecompContext ctx) { Patches.DisplayChosenHint(ctx); }
    /// <summary>
    /// The Gulpin-named entries here and further down are interleaved with numbered ones. Each is
    /// still routed independently, so regrouping or reordering these lines has no effect on
    /// behaviour.
    /// </summary>
    public static void CreateGulpinShop(RecompContext ctx) { Patches.CreateGulpinShop(ctx); }
    public static void sub_801E8C0(RecompContext ctx) { Patches.sub_801E8C0(ctx); }
    public static void GulpinIsNextMoveLinked(RecompContext ctx) { Patches.GulpinIsNextMoveLinked(ctx); }
    public static void DestroyGulpinShop(RecompContext ctx) { Patches.DestroyGulpinShop(ctx); }
    public static void SetGulpinShopState(RecompContext ctx) { Patches.SetGulpinShopState(ctx); }
    public static void sub_801E980(RecompContext ctx) { Patches.sub_801E980(ctx); }
    public static void sub_801EA28(RecompContext ctx) { Patches.sub_801EA28(ctx); }
    public static void sub_801EBC4(RecompContext ctx) { Patches.sub_801EBC4(ctx); }
    public static void sub_801EC7C(RecompContext ctx) { Patches.sub_801EC7C(ctx); }
    public static void sub_801ECBC(RecompContext ctx) { Patches.sub_801ECBC(ctx); }
    public static void sub_801ED28(RecompContext ctx) { Patches.sub_801ED28(ctx); }
    public static void sub_801EDA4(RecompContext ctx) { Patches.sub_801EDA4(ctx); }
    public static void sub_801EDC0(RecompContext ctx) { Patches.sub_801EDC0(ctx); }
    public static void sub_801EE10(RecompContext ctx) { Patches.sub_801EE10(ctx); }
    public static void sub_801EF38(RecompContext ctx) { Patches.sub_801EF38(ctx); }
    public static void sub_801F194(RecompContext ctx) { Patches.sub_801F194(ctx); }
    public static void sub_801F1A4(RecompContext ctx) { Patches.sub_801F1A4(ctx); }
    public static void sub_801F1B0(RecompContext ctx) { Patches.sub_801F1B0(ctx); }
    public static void sub_801F214(RecompContext ctx) { Patches.sub_801F214(ctx); }
    public static void sub_801F280(RecompContext ctx) { Patches.sub_801F280(ctx); }
    public static void sub_801F3F8(RecompContext ctx) { Patches.sub_801F3F8(ctx); }
    public static void sub_801F428(RecompContext ctx) { Patches.sub_801F428(ctx); }
    public static void sub_801F520(RecompContext ctx) { Patches.sub_801F520(ctx); }
    public static void sub_801F5B4(RecompContext ctx) { Patches.sub_801F5B4(ctx); }
    public static void sub_801F5F0(RecompContext ctx) { Patches.sub_801F5F0(ctx); }
    public static void sub_801F63C(RecompContext ctx) { Patches.sub_801F63C(ctx); }
    public static void sub_801F690(RecompContext ctx) { Patches.sub_801F690(ctx); }
    public static void sub_801F700(RecompContext ctx) { Patches.sub_801F700(ctx); }
    public static void sub_801F7E4(RecompContext ctx) { Patches.sub_801F7E4(ctx); }
    public static void sub_801F808(RecompContext ctx) { Patches.sub_801F808(ctx); }
    public static void sub_801F890(RecompContext ctx) { Patches.sub_801F890(ctx); }
    public static void sub_801F8D0(RecompContext ctx) { Patches.sub_801F8D0(ctx); }
    public static void sub_801F918(RecompContext ctx) { Patches.sub_801F918(ctx); }
    public static void sub_801F930(RecompContext ctx) { Patches.sub_801F930(ctx); }
    public static void sub_801F9A4(RecompContext ctx) { Patches.sub_801F9A4(ctx); }
    public static void sub_801FA58(RecompContext ctx) { Patches.sub_801FA58(ctx); }
    public static void sub_801FAD4(RecompContext ctx) { Patches.sub_801FAD4(ctx); }
    public static void sub_801FB50(RecompContext ctx) { Patches.sub_801FB50(ctx); }
    public static void sub_801FC40(RecompContext ctx) { Patches.sub_801FC40(ctx); }
    public static void sub_801FD7C(RecompContext ctx) { Patches.sub_801FD7C(ctx); }
    public static void sub_801FDA8(RecompContext ctx) { Patches.sub_801FDA8(ctx); }
    public static void sub_801FDC0(RecompContext ctx) { Patches.sub_801FDC0(ctx); }
    public static void sub_801FF28(RecompContext ctx) { Patches.sub_801FF28(ctx); }
    public static void CreateGulpinShopMenu(RecompContext ctx) { Patches.CreateGulpinShopMenu(ctx); }
    public static void sub_80205D0(RecompContext ctx) { Patches.sub_80205D0(ctx); }
    public static void sub_802069C(RecompContext ctx) { Patches.sub_802069C(ctx); }
    public static void CreateGulpinLinkMenu(RecompContext ctx) { Patches.CreateGulpinLinkMenu(ctx); }
    public static void sub_80208B0(RecompContext ctx) { Patches.sub_80208B0(ctx); }
    public static void sub_8020900(RecompContext ctx) { Patches.sub_8020900(ctx); }
    public static void sub_8020950(RecompContext ctx) { Patches.sub_8020950(ctx); }
    public static void sub_80209AC(RecompContext ctx) { Patches.sub_80209AC(ctx); }
    public static void sub_80209FC(RecompContext ctx) { Patches.sub_80209FC(ctx); }
    public static void sub_8020A34(RecompContext ctx) { Patches.sub_8020A34(ctx); }
    public static void sub_8020A80(RecompContext ctx) { Patches.sub_8020A80(ctx); }
    public static void sub_8020B38(RecompContext ctx) { Patches.sub_8020B38(ctx); }
    public static void sub_8020C2C(RecompContext ctx) { Patches.sub_8020C2C(ctx); }
    public static void sub_8020C48(RecompContext ctx) { Patches.sub_8020C48(ctx); }
    public static void sub_8020C64(RecompContext ctx) { Patches.sub_8020C64(ctx); }
    public static void sub_8020CC0(RecompContext ctx) { Patches.sub_8020CC0(ctx); }
    public static void sub_8020D74(RecompContext ctx) { Patches.sub_8020D74(ctx); }
    public static void sub_8020D90(RecompContext ctx) { Patches.sub_8020D90(ctx); }
    public static void sub_8020DCC(RecompContext ctx) { Patches.sub_8020DCC(ctx); }
    public static void sub_8020EB4(RecompContext ctx) { Patches.sub_8020EB4(ctx); }
    public static void sub_80210C8(RecompContext ctx) { Patches.sub_80210C8(ctx); }
    public static void sub_80210E4(RecompContext ctx) { Patches.sub_80210E4(ctx); }
    public static void sub_8021130(RecompContext ctx) { Patches.sub_8021130(ctx); }
    public static void sub_8021154(RecompContext ctx) { Patches.sub_8021154(ctx); }
    public static void sub_8021178(RecompContext ctx) { Patches.sub_8021178(ctx); }
    public static void sub_80211AC(RecompContext ctx) { Patches.sub_80211AC(ctx); }
    public static void sub_8021274(RecompContext ctx) { Patches.sub_8021274(ctx); }
    public static void sub_802132C(RecompContext ctx) { Patches.sub_802132C(ctx); }
    public static void sub_8021354(RecompContext ctx) { Patches.sub_8021354(ctx); }
    public static void sub_80213A0(RecompContext ctx) { Patches.sub_80213A0(ctx); }
    public static void sub_8021410(RecompContext ctx) { Patches.sub_8021410(ctx); }
    public static void sub_8021494(RecompContext ctx) { Patches.sub_8021494(ctx); }
    public static void sub_8021664(RecompContext ctx) { Patches.sub_8021664(ctx); }
    public static void sub_8021700(RecompContext ctx) { Patches.sub_8021700(ctx); }
    /// <summary>
    /// The Wigglytuff-named entries follow the same one-call pattern. Any shared state between
    /// create, handle and clean steps can only live in the context or on the Patches side, never in
    /// these wrappers.
    /// </summary>
    public static void CreateWigglytuffShopFriendAreaMenu(RecompContext ctx) { Patches.CreateWigglytuffShopFriendAreaMenu(ctx); }
    public static void HandleWigglytuffShopFriendAreaMenuInput(RecompContext ctx) { Patches.HandleWigglytuffShopFriendAreaMenuInput(ctx); }
    public static void sub_8021820(RecompContext ctx) { Patches.sub_8021820(ctx); }
    public static void CleanWigglytuffShopFriendAreaInfoMenu(RecompContext ctx) { Patches.CleanWigglytuffShopFriendAreaInfoMenu(ctx); }
    public static void sub_8021878(RecompContext ctx) { Patches.sub_8021878(ctx); }
    public static void PopulateWigglytuffShopFriendAreaInfoScreen(RecompContext ctx) { Patches.PopulateWigglytuffShopFriendAreaInfoScreen(ctx); }
    public static void sub_8021A60(RecompContext ctx) { Patches.sub_8021A60(ctx); }
    public static void CheckSpeciesinWigglytuffFriendArea(RecompContext ctx) { Patches.CheckSpeciesinWigglytuffFriendArea(ctx); }
    public static void CreateWigglytuffShop(RecompContext ctx) { Patches.CreateWigglytuffShop(ctx); }
    public static void sub_8021C5C(RecompContext ctx) { Patches.sub_8021C5C(ctx); }
    public static void CleanWigglytuffShop(RecompContext ctx) { Patches.CleanWigglytuffShop(ctx); }
    public static void SetWigglytuffState(RecompContext ctx) { Patches.SetWigglytuffState(ctx); }
    public static void sub_8021D5C(RecompContext ctx) { Patches.sub_8021D5C(ctx); }
    public static void UpdateWigglytuffDialogue(RecompContext ctx) { Patches.UpdateWigglytuffDialogue(ctx); }
    public static void BuildWigglytuffMainMenu(RecompContext ctx) { Patches.BuildWigglytuffMainMenu(ctx); }
    public static void sub_8022380(RecompContext ctx) { Patches.sub_8022380(ctx); }
    public static void CreateWigglytuffConfirmFriendAreaMenu(RecompContext ctx) { Patches.CreateWigglytuffConfirmFriendAreaMenu(ctx); }
    public static void HandleWigglytuffMainMenu(RecompContext ctx) { Patches.HandleWigglytuffMainMenu(ctx); }
    public static void HandleWigglytuffConfirmFriendAreaMenu(RecompContext ctx) { Patches.HandleWigglytuffConfirmFriendAreaMenu(ctx); }
    public static void sub_8022538(RecompContext ctx) { Patches.sub_8022538(ctx); }
    public static void sub_80225C8(RecompContext ctx) { Patches.sub_80225C8(ctx); }
    public static void sub_8022668(RecompContext ctx) { Patches.sub_8022668(ctx); }
    public static void sub_8022684(RecompContext ctx) { Patches.sub_8022684(ctx); }
    public static void WigglytuffShop_GoToFallbackState(RecompContext ctx) { Patches.WigglytuffShop_GoToFallbackState(ctx); }
    public static void sub_80226F0(RecompContext ctx) { Patches.sub_80226F0(ctx); }
    public static void sub_8022790(RecompContext ctx) { Patches.sub_8022790(ctx); }
    public static void sub_80227B8(RecompContext ctx) { Patches.sub_80227B8(ctx); }
    public static void sub_8022860(RecompContext ctx) { Patches.sub_8022860(ctx); }
    public static void sub_8022908(RecompContext ctx) { Patches.sub_8022908(ctx); }
    public static void sub_8022924(RecompContext ctx) { Patches.sub_8022924(ctx); }
    public static void sub_802293C(RecompContext ctx) { Patches.sub_802293C(ctx); }
    public static void sub_8022A10(RecompContext ctx) { Patches.sub_8022A10(ctx); }
    public static void sub_8022D2C(RecompContext ctx) { Patches.sub_8022D2C(ctx); }
    public static void sub_8022E78(RecompContext ctx) { Patches.sub_8022E78(ctx); }
    public static void sub_8022EF4(RecompContext ctx) { Patches.sub_8022EF4(ctx); }
    public static void sub_8023068(RecompContext ctx) { Patches.sub_8023068(ctx); }
    public static void sub_80230E8(RecompContext ctx) { Patches.sub_80230E8(ctx); }
    public static void sub_8023104(RecompContext ctx) { Patches.sub_8023104(ctx); }
    /// <summary>
    /// The last entry, like the rest, returns only after the Patches call does. Any exception
    /// thrown there passes straight through to the caller unhandled.
    /// </summary>
    public static void sub_8023120(RecompContext ctx) { Patches.sub_8023120(ctx); }
}
