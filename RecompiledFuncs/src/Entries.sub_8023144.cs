/*
 * Exposes every routine listed here as a public static method on the partial Funcs class, and each
 * one passes its RecompContext straight to the Patches member with the same name. None of these
 * wrappers reads, checks or changes ctx, keeps fields of its own, or returns a value. As a result,
 * whatever a routine produces reaches its caller only through ctx or through state the Patches
 * member touches. The wrappers impose no call order, so any sequencing that the paired create,
 * input, show, clean and free routines need is left to their callers and to Patches.
 */
namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// Each entry has the same shape: an expression-bodied static void method taking only the
    /// context and calling one Patches member with it. Because the signature is fixed, all inputs
    /// must already be in ctx before the call, and all outputs must be read back from ctx
    /// afterwards. If a Patches member's name or parameter list changes, the matching line here
    /// stops compiling, which keeps the two sides paired one-to-one.
    /// </summary>
    public static void sub_8023144(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023144(ctx);
    /// <summary>
    /// Wrappers named only by sub_ and a hex suffix follow exactly the same pattern as the
    /// descriptive ones. The suffix is just part of the identifier, and nothing in this file
    /// derives behaviour from it.
    /// </summary>
    public static void sub_8023278(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023278(ctx);
    public static void sub_802331C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802331C(ctx);
    public static void sub_8023354(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023354(ctx);
    public static void sub_80233A0(LibRecomp.RecompContext ctx) =>
        Patches.sub_80233A0(ctx);
    public static void sub_8023420(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023420(ctx);
    public static void sub_80234BC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80234BC(ctx);
    public static void sub_80236A4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80236A4(ctx);
    public static void sub_8023704(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023704(ctx);
    public static void sub_8023730(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023730(ctx);
    public static void sub_8023758(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023758(ctx);
    public static void sub_80237E0(LibRecomp.RecompContext ctx) =>
        Patches.sub_80237E0(ctx);
    /// <summary>
    /// This is the first wrapper with a descriptive name. The descriptive and sub_ names share one
    /// body form, so the name alone decides which Patches member runs. Any code that looks these
    /// methods up or binds them by name depends on the wrapper name and the Patches name staying
    /// identical.
    /// </summary>
    public static void FriendList_Init(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_Init(ctx);
    public static void FriendList_HandleInput(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_HandleInput(ctx);
    /// <summary>
    /// Although the name reads like a getter, the method is void. Any id it yields has to be taken
    /// from ctx after the call returns, not from a return value.
    /// </summary>
    public static void FriendList_GetCurrId(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_GetCurrId(ctx);
    public static void sub_8023B7C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023B7C(ctx);
    public static void sub_8023BD8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023BD8(ctx);
    public static void FriendList_Free(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_Free(ctx);
    /// <summary>
    /// This wrapper has the same void shape as FriendList_GetCurrId above. Whatever pointer it
    /// produces lands in ctx rather than being returned.
    /// </summary>
    public static void FriendList_GetPtr(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_GetPtr(ctx);
    public static void SetUpWindowHeader(LibRecomp.RecompContext ctx) =>
        Patches.SetUpWindowHeader(ctx);
    public static void FriendList_ShowWindow(LibRecomp.RecompContext ctx) =>
        Patches.FriendList_ShowWindow(ctx);
    public static void sub_8023F8C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8023F8C(ctx);
    public static void sub_8024108(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024108(ctx);
    /// <summary>
    /// This and similar question-style names further down, such as HasEvolutionCompleted,
    /// LuminousCave_HasOnly1Member, FriendListMenu_isOnTeam and CanTakePokemonHeldItem, cannot
    /// return a bool from here. Their answer is left in ctx for the caller to inspect.
    /// </summary>
    public static void MonHasFriendArea(LibRecomp.RecompContext ctx) =>
        Patches.MonHasFriendArea(ctx);
    /// <summary>
    /// No comparison or reordering happens in this wrapper or the three Sortby wrappers below it.
    /// Each one hands ctx over untouched, so all ordering work is done inside the corresponding
    /// Patches member.
    /// </summary>
    public static void SortNames(LibRecomp.RecompContext ctx) =>
        Patches.SortNames(ctx);
    public static void SortbyInternalNo(LibRecomp.RecompContext ctx) =>
        Patches.SortbyInternalNo(ctx);
    public static void SortbyAlphabetNo(LibRecomp.RecompContext ctx) =>
        Patches.SortbyAlphabetNo(ctx);
    public static void SortbyName(LibRecomp.RecompContext ctx) =>
        Patches.SortbyName(ctx);
    public static void sub_80243E8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80243E8(ctx);
    /// <summary>
    /// The Create, Input, SetupAndShowWindows, Destroy and related wrappers in this group are
    /// independent calls. Nothing here prevents Destroy from being invoked before Create, so that
    /// order must be kept by the caller or checked in Patches.
    /// </summary>
    public static void RecruitedMonSummaryMenu_Create(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_Create(ctx);
    public static void RecruitedMonSummaryMenu_Input(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_Input(ctx);
    public static void RecruitedMonSummaryMenu_SetupAndShowWindows(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_SetupAndShowWindows(ctx);
    public static void RecruitedMonSummaryMenu_Destroy(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_Destroy(ctx);
    public static void RecruitedMonSummaryMenu_ResetAndShowWindows(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_ResetAndShowWindows(ctx);
    public static void RecruitedMonSummaryMenu_ShowSummaryWindow(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_ShowSummaryWindow(ctx);
    public static void RecruitedMonSummaryMenu_InitSummaryMenu(LibRecomp.RecompContext ctx) =>
        Patches.RecruitedMonSummaryMenu_InitSummaryMenu(ctx);
    public static void sub_802465C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802465C(ctx);
    public static void sub_80246F0(LibRecomp.RecompContext ctx) =>
        Patches.sub_80246F0(ctx);
    public static void HasEvolutionCompleted(LibRecomp.RecompContext ctx) =>
        Patches.HasEvolutionCompleted(ctx);
    /// <summary>
    /// This wrapper and UpdateLuminousCaveState just below it forward like the rest. Any state they
    /// read or advance lives outside Funcs, because this class holds no fields here.
    /// </summary>
    public static void CleanLuminousCave(LibRecomp.RecompContext ctx) =>
        Patches.CleanLuminousCave(ctx);
    public static void UpdateLuminousCaveState(LibRecomp.RecompContext ctx) =>
        Patches.UpdateLuminousCaveState(ctx);
    public static void sub_8024804(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024804(ctx);
    public static void UpdateLuminousCaveDialogue(LibRecomp.RecompContext ctx) =>
        Patches.UpdateLuminousCaveDialogue(ctx);
    public static void sub_8024CFC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024CFC(ctx);
    public static void sub_8024D48(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024D48(ctx);
    public static void sub_8024DBC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024DBC(ctx);
    public static void sub_8024E30(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024E30(ctx);
    public static void sub_8024E9C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024E9C(ctx);
    public static void sub_8024F00(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024F00(ctx);
    public static void sub_8024F70(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024F70(ctx);
    public static void sub_8024FD4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8024FD4(ctx);
    public static void sub_8025058(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025058(ctx);
    public static void sub_80250EC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80250EC(ctx);
    public static void sub_802515C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802515C(ctx);
    public static void sub_80251CC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80251CC(ctx);
    public static void sub_80251E8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80251E8(ctx);
    public static void sub_8025204(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025204(ctx);
    /// <summary>
    /// The fallback-state wrappers, here and for the friend list, party list and friend area action
    /// menus further down, do not choose a state themselves. They only trigger the Patches member,
    /// which decides what state to move to.
    /// </summary>
    public static void LuminousCave_AdvancetoFallbackState(LibRecomp.RecompContext ctx) =>
        Patches.LuminousCave_AdvancetoFallbackState(ctx);
    public static void sub_8025254(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025254(ctx);
    public static void LuminousCave_HasOnly1Member(LibRecomp.RecompContext ctx) =>
        Patches.LuminousCave_HasOnly1Member(ctx);
    /// <summary>
    /// Create, Clean and SetFriendListMenuState are grouped by name only. This file gives them no
    /// shared data, so anything that must survive between these calls has to be carried through ctx
    /// or held by Patches.
    /// </summary>
    public static void CreateFriendListMenu(LibRecomp.RecompContext ctx) =>
        Patches.CreateFriendListMenu(ctx);
    public static void sub_8025354(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025354(ctx);
    public static void sub_802540C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802540C(ctx);
    public static void CleanFriendListMenu(LibRecomp.RecompContext ctx) =>
        Patches.CleanFriendListMenu(ctx);
    /// <summary>
    /// Since the method accepts nothing but ctx, the target state for this setter must already be
    /// placed in ctx by the caller before it runs.
    /// </summary>
    public static void SetFriendListMenuState(LibRecomp.RecompContext ctx) =>
        Patches.SetFriendListMenuState(ctx);
    public static void sub_802544C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802544C(ctx);
    public static void sub_8025518(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025518(ctx);
    public static void sub_8025728(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025728(ctx);
    public static void sub_802591C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802591C(ctx);
    public static void sub_80259F0(LibRecomp.RecompContext ctx) =>
        Patches.sub_80259F0(ctx);
    public static void sub_8025A84(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025A84(ctx);
    public static void sub_8025BCC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025BCC(ctx);
    public static void sub_8025BE8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025BE8(ctx);
    public static void sub_8025C04(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025C04(ctx);
    public static void sub_8025CB4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025CB4(ctx);
    public static void sub_8025D90(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025D90(ctx);
    public static void sub_8025DAC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025DAC(ctx);
    public static void sub_8025E08(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025E08(ctx);
    public static void sub_8025E24(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025E24(ctx);
    public static void FriendListMenu_GotoFallbackState(LibRecomp.RecompContext ctx) =>
        Patches.FriendListMenu_GotoFallbackState(ctx);
    public static void sub_8025E68(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025E68(ctx);
    public static void FriendListMenu_isOnTeam(LibRecomp.RecompContext ctx) =>
        Patches.FriendListMenu_isOnTeam(ctx);
    public static void CreatePartyListMenu(LibRecomp.RecompContext ctx) =>
        Patches.CreatePartyListMenu(ctx);
    public static void sub_8025F68(LibRecomp.RecompContext ctx) =>
        Patches.sub_8025F68(ctx);
    public static void sub_802604C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802604C(ctx);
    public static void CleanPartyListMenu(LibRecomp.RecompContext ctx) =>
        Patches.CleanPartyListMenu(ctx);
    public static void SetPartyListMenuState(LibRecomp.RecompContext ctx) =>
        Patches.SetPartyListMenuState(ctx);
    public static void sub_802608C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802608C(ctx);
    /// <summary>
    /// A method used as a callback needs the same void(RecompContext) shape as every entry here.
    /// That shape lets each of these methods be converted to an Action&lt;RecompContext&gt;
    /// delegate without an adapter.
    /// </summary>
    public static void HandlePartyListMenuCallback(LibRecomp.RecompContext ctx) =>
        Patches.HandlePartyListMenuCallback(ctx);
    public static void PartyListMenu_CreateMenu1(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_CreateMenu1(ctx);
    public static void PartyListMenu_CreateMenu2(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_CreateMenu2(ctx);
    /// <summary>
    /// Building the yes/no menu here does not return the menu. The choice made in it is likewise
    /// not returned by any wrapper, so it has to be read back through ctx.
    /// </summary>
    public static void PartyListMenu_BuildYesNoMenu(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_BuildYesNoMenu(ctx);
    public static void PartyListMenu_HandleMenu1(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_HandleMenu1(ctx);
    public static void sub_8026A78(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026A78(ctx);
    public static void sub_8026A94(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026A94(ctx);
    public static void sub_8026AB0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026AB0(ctx);
    public static void sub_8026B10(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026B10(ctx);
    public static void sub_8026B48(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026B48(ctx);
    public static void sub_8026B64(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026B64(ctx);
    public static void PartyListMenu_HandleMenu2(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_HandleMenu2(ctx);
    public static void sub_8026CF0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026CF0(ctx);
    public static void sub_8026D0C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026D0C(ctx);
    public static void sub_8026D6C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026D6C(ctx);
    public static void PartyListMenu_GotoFallbackState(LibRecomp.RecompContext ctx) =>
        Patches.PartyListMenu_GotoFallbackState(ctx);
    public static void sub_8026DAC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026DAC(ctx);
    public static void sub_8026E08(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026E08(ctx);
    public static void sub_8026E88(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026E88(ctx);
    public static void sub_8026EB8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026EB8(ctx);
    public static void sub_8026F04(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026F04(ctx);
    public static void CanTakePokemonHeldItem(LibRecomp.RecompContext ctx) =>
        Patches.CanTakePokemonHeldItem(ctx);
    public static void sub_8026FA4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8026FA4(ctx);
    public static void sub_8027074(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027074(ctx);
    public static void sub_80270A4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80270A4(ctx);
    public static void sub_8027168(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027168(ctx);
    /// <summary>
    /// This is the same setter pattern as SetFriendListMenuState: the state value comes in through
    /// ctx rather than through a parameter of its own.
    /// </summary>
    public static void SetFriendAreaActionMenuState(LibRecomp.RecompContext ctx) =>
        Patches.SetFriendAreaActionMenuState(ctx);
    public static void sub_802719C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802719C(ctx);
    public static void sub_8027274(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027274(ctx);
    public static void CreateFriendActionMenu(LibRecomp.RecompContext ctx) =>
        Patches.CreateFriendActionMenu(ctx);
    public static void sub_80276A8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80276A8(ctx);
    public static void sub_8027794(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027794(ctx);
    public static void sub_80277FC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80277FC(ctx);
    public static void sub_80278B4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80278B4(ctx);
    public static void sub_8027A40(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027A40(ctx);
    public static void sub_8027A5C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027A5C(ctx);
    public static void sub_8027A78(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027A78(ctx);
    public static void sub_8027AE4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027AE4(ctx);
    public static void sub_8027B28(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027B28(ctx);
    public static void sub_8027BD8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027BD8(ctx);
    public static void sub_8027C84(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027C84(ctx);
    public static void sub_8027CA0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027CA0(ctx);
    public static void sub_8027D00(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027D00(ctx);
    public static void FriendAreaActionMenu_GotoFallbackState(LibRecomp.RecompContext ctx) =>
        Patches.FriendAreaActionMenu_GotoFallbackState(ctx);
    public static void sub_8027D40(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027D40(ctx);
    public static void sub_8027D9C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027D9C(ctx);
    public static void sub_8027DCC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027DCC(ctx);
    public static void sub_8027E18(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027E18(ctx);
    public static void sub_8027E4C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027E4C(ctx);
    public static void sub_8027EB8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027EB8(ctx);
    public static void sub_8027F88(LibRecomp.RecompContext ctx) =>
        Patches.sub_8027F88(ctx);
    public static void sub_8028078(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028078(ctx);
    public static void sub_80282DC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80282DC(ctx);
    public static void sub_80282FC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80282FC(ctx);
    /// <summary>
    /// Despite its name, this wrapper still makes the call to Patches.nullsub_130. Removing the
    /// call here would change behaviour if that member does anything with ctx.
    /// </summary>
    public static void nullsub_130(LibRecomp.RecompContext ctx) =>
        Patches.nullsub_130(ctx);
    public static void sub_8028348(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028348(ctx);
    public static void SetFriendRescueCounterState(LibRecomp.RecompContext ctx) =>
        Patches.SetFriendRescueCounterState(ctx);
    /// <summary>
    /// Printing the error is delegated whole. The wrapper neither inspects an error code nor
    /// formats anything, so the error details must already be in ctx.
    /// </summary>
    public static void PrintFriendRescueCounterError(LibRecomp.RecompContext ctx) =>
        Patches.PrintFriendRescueCounterError(ctx);
    public static void sub_8028BF0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028BF0(ctx);
    /// <summary>
    /// Exiting the menu is forwarded without any cleanup in this file. This wrapper does not
    /// release or reset anything that other wrappers rely on.
    /// </summary>
    public static void ExitFriendRescueCounterMenu(LibRecomp.RecompContext ctx) =>
        Patches.ExitFriendRescueCounterMenu(ctx);
    public static void sub_8028CFC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028CFC(ctx);
    public static void sub_8028D4C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028D4C(ctx);
    public static void sub_8028DE8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028DE8(ctx);
    public static void sub_8028E08(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028E08(ctx);
    public static void sub_8028E24(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028E24(ctx);
    public static void sub_8028E54(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028E54(ctx);
    public static void sub_8028E84(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028E84(ctx);
    public static void sub_8028EAC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028EAC(ctx);
    public static void sub_8028ED4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028ED4(ctx);
    public static void sub_8028F04(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028F04(ctx);
    public static void sub_8028F30(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028F30(ctx);
    public static void sub_8028F58(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028F58(ctx);
    public static void sub_8028F80(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028F80(ctx);
    public static void sub_8028FC0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028FC0(ctx);
    public static void sub_8028FDC(LibRecomp.RecompContext ctx) =>
        Patches.sub_8028FDC(ctx);
    public static void sub_8029044(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029044(ctx);
    public static void sub_80290D4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80290D4(ctx);
    public static void sub_80290F0(LibRecomp.RecompContext ctx) =>
        Patches.sub_80290F0(ctx);
    public static void sub_80291AC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80291AC(ctx);
    public static void sub_8029208(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029208(ctx);
    public static void sub_80292A4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80292A4(ctx);
    public static void sub_80292EC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80292EC(ctx);
    public static void sub_802933C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802933C(ctx);
    public static void sub_8029358(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029358(ctx);
    public static void sub_8029374(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029374(ctx);
    public static void sub_802939C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802939C(ctx);
    public static void sub_80293D8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80293D8(ctx);
    public static void sub_80293F4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80293F4(ctx);
    public static void sub_802955C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802955C(ctx);
    public static void sub_802958C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802958C(ctx);
    public static void sub_80295A8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80295A8(ctx);
    public static void sub_80295D8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80295D8(ctx);
    public static void sub_8029668(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029668(ctx);
    public static void sub_8029684(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029684(ctx);
    public static void sub_8029740(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029740(ctx);
    public static void sub_802979C(LibRecomp.RecompContext ctx) =>
        Patches.sub_802979C(ctx);
    public static void sub_80297B8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80297B8(ctx);
    public static void sub_80297D4(LibRecomp.RecompContext ctx) =>
        Patches.sub_80297D4(ctx);
    public static void sub_8029884(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029884(ctx);
    public static void sub_8029944(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029944(ctx);
    public static void sub_80299AC(LibRecomp.RecompContext ctx) =>
        Patches.sub_80299AC(ctx);
    public static void sub_80299D8(LibRecomp.RecompContext ctx) =>
        Patches.sub_80299D8(ctx);
    public static void sub_8029A18(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029A18(ctx);
    public static void sub_8029A6C(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029A6C(ctx);
    public static void sub_8029A88(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029A88(ctx);
    public static void sub_8029AB0(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029AB0(ctx);
    public static void sub_8029AD8(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029AD8(ctx);
    public static void sub_8029AF4(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029AF4(ctx);
    public static void sub_8029B34(LibRecomp.RecompContext ctx) =>
        Patches.sub_8029B34(ctx);
    /// <summary>
    /// CreateThankYouMailPelipper, its Callback and CleanThankYouMailPelipper are three separate
    /// forwards. A delegate bound to any of them calls straight through to Patches with whatever
    /// context it is given.
    /// </summary>
    public static void CreateThankYouMailPelipper(LibRecomp.RecompContext ctx) =>
        Patches.CreateThankYouMailPelipper(ctx);
    public static void ThankYouMailPelipperCallback(LibRecomp.RecompContext ctx) =>
        Patches.ThankYouMailPelipperCallback(ctx);
    public static void CleanThankYouMailPelipper(LibRecomp.RecompContext ctx) =>
        Patches.CleanThankYouMailPelipper(ctx);
    /// <summary>
    /// Returning from an error is forwarded like any other step. Deciding that an error occurred
    /// and which screen to resume is not done here.
    /// </summary>
    public static void ReturnToThankYouMainFromError(LibRecomp.RecompContext ctx) =>
        Patches.ReturnToThankYouMainFromError(ctx);
    public static void PrintThankYouMailLinkError(LibRecomp.RecompContext ctx) =>
        Patches.PrintThankYouMailLinkError(ctx);
    /// <summary>
    /// The outcome to display is not passed as an argument. The method takes only ctx, so the
    /// communication result must be in ctx when it is called.
    /// </summary>
    public static void DisplayThankYouMailCommsOutcome(LibRecomp.RecompContext ctx) =>
        Patches.DisplayThankYouMailCommsOutcome(ctx);
    public static void sub_802A050(LibRecomp.RecompContext ctx) =>
        Patches.sub_802A050(ctx);
    public static void sub_802A090(LibRecomp.RecompContext ctx) =>
        Patches.sub_802A090(ctx);
    /// <summary>
    /// This is the last entry in the list. Adding a routine means writing one more wrapper of this
    /// exact form, with a Patches member of the same name and signature for it to call.
    /// </summary>
    public static void sub_802A0C8(LibRecomp.RecompContext ctx) =>
        Patches.sub_802A0C8(ctx);
}
