/*
 * Provides public static entry points on Funcs that take a RecompContext and pass it, as received,
 * to the member of the same name on Patches. Control goes from the caller to Funcs, then to
 * Patches, and back, with no branching, checking or return value added on the way. The only data
 * that moves is ctx. Funcs declares no fields here, so any state these calls share lives in ctx or
 * behind Patches. Nothing in this file orders the calls, so any create, update and clean sequence
 * for a menu is set by the callers and by Patches, not here.
 */
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    /// <summary>
    /// The body is a single call taking ctx, so this wrapper and Patches.nullsub_48 must keep a
    /// matching RecompContext parameter; changing the parameter on one side alone stops this line
    /// from compiling.
    /// </summary>
    public static void nullsub_48(RecompContext ctx)
    {
      // ctx is not checked here: whatever value arrives, null included, reaches Patches.nullsub_48
      // unchanged, so any guarding has to happen in the caller or the callee.
      Patches.nullsub_48(ctx);
    }
    public static void nullsub_49(RecompContext ctx)
    {
      Patches.nullsub_49(ctx);
    }
    /// <summary>
    /// There is no try or catch, so an exception thrown by Patches.sub_80352A4 passes straight
    /// through this frame to whoever called the entry point.
    /// </summary>
    public static void sub_80352A4(RecompContext ctx)
    {
      Patches.sub_80352A4(ctx);
    }
    public static void sub_8035300(RecompContext ctx)
    {
      Patches.sub_8035300(ctx);
    }
    public static void sub_8035374(RecompContext ctx)
    {
      Patches.sub_8035374(ctx);
    }
    public static void sub_80353BC(RecompContext ctx)
    {
      Patches.sub_80353BC(ctx);
    }
    /// <summary>
    /// No queuing happens in this method itself; its only step is the call below, so whatever is
    /// queued is done inside Patches.QueueNextFriendRescueState or through ctx.
    /// </summary>
    public static void QueueNextFriendRescueState(RecompContext ctx)
    {
      Patches.QueueNextFriendRescueState(ctx);
    }
    public static void sub_8035424(RecompContext ctx)
    {
      Patches.sub_8035424(ctx);
    }
    public static void sub_8035430(RecompContext ctx)
    {
      Patches.sub_8035430(ctx);
    }
    public static void nullsub_50(RecompContext ctx)
    {
      Patches.nullsub_50(ctx);
    }
    public static void nullsub_51(RecompContext ctx)
    {
      Patches.nullsub_51(ctx);
    }
    /// <summary>
    /// The method is void and adds no drawing step of its own, so any result of DrawCredits has to
    /// be left by the callee in ctx or in state outside this method.
    /// </summary>
    public static void DrawCredits(RecompContext ctx)
    {
      Patches.DrawCredits(ctx);
    }
    public static void sub_8035574(RecompContext ctx)
    {
      Patches.sub_8035574(ctx);
    }
    public static void sub_803565C(RecompContext ctx)
    {
      Patches.sub_803565C(ctx);
    }
    public static void sub_8035678(RecompContext ctx)
    {
      Patches.sub_8035678(ctx);
    }
    public static void sub_80356A0(RecompContext ctx)
    {
      Patches.sub_80356A0(ctx);
    }
    public static void sub_8035758(RecompContext ctx)
    {
      Patches.sub_8035758(ctx);
    }
    /// <summary>
    /// InitMainMenu keeps no record here of having run, so a second call is forwarded just like the
    /// first; repeat protection, if needed, belongs to the callee.
    /// </summary>
    public static void InitMainMenu(RecompContext ctx)
    {
      Patches.InitMainMenu(ctx);
    }
    /// <summary>
    /// DeleteMainMenu does not check that InitMainMenu ran first. A delete before any init, or two
    /// deletes in a row, reaches Patches.DeleteMainMenu without any check.
    /// </summary>
    public static void DeleteMainMenu(RecompContext ctx)
    {
      Patches.DeleteMainMenu(ctx);
    }
    /// <summary>
    /// SetUpMenu, UpdateMenu and CleanUpMenu are forwarded independently. Calling UpdateMenu before
    /// SetUpMenu, or after CleanUpMenu, is not blocked here.
    /// </summary>
    public static void SetUpMenu(RecompContext ctx)
    {
      Patches.SetUpMenu(ctx);
    }
    public static void UpdateMenu(RecompContext ctx)
    {
      Patches.UpdateMenu(ctx);
    }
    public static void CleanUpMenu(RecompContext ctx)
    {
      Patches.CleanUpMenu(ctx);
    }
    public static void sub_8035C00(RecompContext ctx)
    {
      Patches.sub_8035C00(ctx);
    }
    public static void sub_8035C10(RecompContext ctx)
    {
      Patches.sub_8035C10(ctx);
    }
    public static void sub_8035C1C(RecompContext ctx)
    {
      Patches.sub_8035C1C(ctx);
    }
    /// <summary>
    /// SetMenuItems passes ctx through as is, so any item data the callee reads must already be in
    /// ctx or reachable from Patches when this is called.
    /// </summary>
    public static void SetMenuItems(RecompContext ctx)
    {
      Patches.SetMenuItems(ctx);
    }
    public static void sub_8035CC0(RecompContext ctx)
    {
      Patches.sub_8035CC0(ctx);
    }
    public static void sub_8035CF4(RecompContext ctx)
    {
      Patches.sub_8035CF4(ctx);
    }
    public static void sub_8035D1C(RecompContext ctx)
    {
      Patches.sub_8035D1C(ctx);
    }
    public static void sub_8035D30(RecompContext ctx)
    {
      Patches.sub_8035D30(ctx);
    }
    public static void sub_8035D3C(RecompContext ctx)
    {
      Patches.sub_8035D3C(ctx);
    }
    /// <summary>
    /// GetMainMenu is void despite its name. A value it produces can reach the caller only through
    /// ctx or other shared state, never as a return value of this method.
    /// </summary>
    public static void GetMainMenu(RecompContext ctx)
    {
      Patches.GetMainMenu(ctx);
    }
    public static void sub_8035D58(RecompContext ctx)
    {
      Patches.sub_8035D58(ctx);
    }
    public static void sub_8035D68(RecompContext ctx)
    {
      Patches.sub_8035D68(ctx);
    }
    public static void sub_8035D74(RecompContext ctx)
    {
      Patches.sub_8035D74(ctx);
    }
    public static void sub_8035D80(RecompContext ctx)
    {
      Patches.sub_8035D80(ctx);
    }
    public static void sub_8035D94(RecompContext ctx)
    {
      Patches.sub_8035D94(ctx);
    }
    public static void sub_8035DA0(RecompContext ctx)
    {
      Patches.sub_8035DA0(ctx);
    }
    public static void sub_8035DB4(RecompContext ctx)
    {
      Patches.sub_8035DB4(ctx);
    }
    /// <summary>
    /// DrawMainMenu, CleanMainMenu and UpdateMainMenu each make exactly one call. Reordering the
    /// members within this class changes nothing about when they run, because only their callers
    /// decide that.
    /// </summary>
    public static void DrawMainMenu(RecompContext ctx)
    {
      Patches.DrawMainMenu(ctx);
    }
    public static void CleanMainMenu(RecompContext ctx)
    {
      Patches.CleanMainMenu(ctx);
    }
    public static void UpdateMainMenu(RecompContext ctx)
    {
      Patches.UpdateMainMenu(ctx);
    }
    /// <summary>
    /// The text SetMainMenuText sets, if any, is chosen entirely in Patches.SetMainMenuText; this
    /// method contributes no strings or indices of its own.
    /// </summary>
    public static void SetMainMenuText(RecompContext ctx)
    {
      Patches.SetMainMenuText(ctx);
    }
    public static void sub_803623C(RecompContext ctx)
    {
      Patches.sub_803623C(ctx);
    }
    public static void SetMainMenuItems(RecompContext ctx)
    {
      Patches.SetMainMenuItems(ctx);
    }
    public static void sub_80363E0(RecompContext ctx)
    {
      Patches.sub_80363E0(ctx);
    }
    /// <summary>
    /// CreateTradeItemsMenu and CleanTradeItemsMenu are not linked here. Creating twice without
    /// cleaning is forwarded both times, so any allocation balance is up to the callee.
    /// </summary>
    public static void CreateTradeItemsMenu(RecompContext ctx)
    {
      Patches.CreateTradeItemsMenu(ctx);
    }
    public static void UpdateTradeItemsMenu(RecompContext ctx)
    {
      Patches.UpdateTradeItemsMenu(ctx);
    }
    public static void TradeItem_MainMenu(RecompContext ctx)
    {
      Patches.TradeItem_MainMenu(ctx);
    }
    public static void sub_8036590(RecompContext ctx)
    {
      Patches.sub_8036590(ctx);
    }
    public static void sub_80365AC(RecompContext ctx)
    {
      Patches.sub_80365AC(ctx);
    }
    public static void sub_8036674(RecompContext ctx)
    {
      Patches.sub_8036674(ctx);
    }
    public static void sub_8036728(RecompContext ctx)
    {
      Patches.sub_8036728(ctx);
    }
    public static void sub_8036788(RecompContext ctx)
    {
      Patches.sub_8036788(ctx);
    }
    /// <summary>
    /// The confirm step is forwarded with the same ctx the caller holds. If the confirm outcome is
    /// written into ctx, the caller sees it once this method returns, since nothing here reads or
    /// resets ctx afterwards.
    /// </summary>
    public static void TradeItem_SendItemConfirm(RecompContext ctx)
    {
      Patches.TradeItem_SendItemConfirm(ctx);
    }
    public static void sub_803689C(RecompContext ctx)
    {
      Patches.sub_803689C(ctx);
    }
    public static void sub_80368D4(RecompContext ctx)
    {
      Patches.sub_80368D4(ctx);
    }
    public static void sub_8036934(RecompContext ctx)
    {
      Patches.sub_8036934(ctx);
    }
    public static void sub_8036950(RecompContext ctx)
    {
      Patches.sub_8036950(ctx);
    }
    /// <summary>
    /// TradeItem_AddItem adds nothing by itself and passes no item value explicitly; any item to
    /// add has to be supplied through ctx before the call.
    /// </summary>
    public static void TradeItem_AddItem(RecompContext ctx)
    {
      Patches.TradeItem_AddItem(ctx);
    }
    public static void sub_80369FC(RecompContext ctx)
    {
      Patches.sub_80369FC(ctx);
    }
    public static void sub_8036A18(RecompContext ctx)
    {
      Patches.sub_8036A18(ctx);
    }
    public static void sub_8036A34(RecompContext ctx)
    {
      Patches.sub_8036A34(ctx);
    }
    public static void sub_8036A54(RecompContext ctx)
    {
      Patches.sub_8036A54(ctx);
    }
    public static void sub_8036A7C(RecompContext ctx)
    {
      Patches.sub_8036A7C(ctx);
    }
    public static void sub_8036AA4(RecompContext ctx)
    {
      Patches.sub_8036AA4(ctx);
    }
    /// <summary>
    /// The name is used exactly as spelled, WriteandExitTradeItemsMenu, on both Funcs and Patches.
    /// Changing the spelling on one side breaks the call below.
    /// </summary>
    public static void WriteandExitTradeItemsMenu(RecompContext ctx)
    {
      Patches.WriteandExitTradeItemsMenu(ctx);
    }
    public static void CleanTradeItemsMenu(RecompContext ctx)
    {
      Patches.CleanTradeItemsMenu(ctx);
    }
    public static void nullsub_52(RecompContext ctx)
    {
      Patches.nullsub_52(ctx);
    }
    public static void sub_8036B28(RecompContext ctx)
    {
      Patches.sub_8036B28(ctx);
    }
    /// <summary>
    /// No error text or code is produced in this wrapper. PrintTradeItemsLinkError simply hands ctx
    /// on, so the error shown depends only on what ctx and Patches hold at that moment.
    /// </summary>
    public static void PrintTradeItemsLinkError(RecompContext ctx)
    {
      Patches.PrintTradeItemsLinkError(ctx);
    }
    public static void sub_8036ECC(RecompContext ctx)
    {
      Patches.sub_8036ECC(ctx);
    }
    public static void sub_8036F30(RecompContext ctx)
    {
      Patches.sub_8036F30(ctx);
    }
    public static void sub_8036F74(RecompContext ctx)
    {
      Patches.sub_8036F74(ctx);
    }
    /// <summary>
    /// SetTradeItemMenu is forwarded with no precondition checked here, such as whether the trade
    /// items menu was created first.
    /// </summary>
    public static void SetTradeItemMenu(RecompContext ctx)
    {
      Patches.SetTradeItemMenu(ctx);
    }
    public static void sub_8036FDC(RecompContext ctx)
    {
      Patches.sub_8036FDC(ctx);
    }
    public static void sub_80370D4(RecompContext ctx)
    {
      Patches.sub_80370D4(ctx);
    }
    public static void sub_80370F0(RecompContext ctx)
    {
      Patches.sub_80370F0(ctx);
    }
    public static void sub_80371B8(RecompContext ctx)
    {
      Patches.sub_80371B8(ctx);
    }
    public static void sub_80373C4(RecompContext ctx)
    {
      Patches.sub_80373C4(ctx);
    }
    public static void sub_80373F4(RecompContext ctx)
    {
      Patches.sub_80373F4(ctx);
    }
    public static void sub_8037400(RecompContext ctx)
    {
      Patches.sub_8037400(ctx);
    }
    public static void sub_80376CC(RecompContext ctx)
    {
      Patches.sub_80376CC(ctx);
    }
    public static void sub_8037748(RecompContext ctx)
    {
      Patches.sub_8037748(ctx);
    }
    public static void sub_8037798(RecompContext ctx)
    {
      Patches.sub_8037798(ctx);
    }
    public static void sub_8037810(RecompContext ctx)
    {
      Patches.sub_8037810(ctx);
    }
    public static void sub_8037900(RecompContext ctx)
    {
      Patches.sub_8037900(ctx);
    }
    /// <summary>
    /// Like every entry point in the class, nullsub_202 adds no work before or after its call, so
    /// the cost of calling it is one extra frame on top of Patches.nullsub_202.
    /// </summary>
    public static void nullsub_202(RecompContext ctx)
    {
      Patches.nullsub_202(ctx);
    }
    public static void sub_8037A48(RecompContext ctx)
    {
      Patches.sub_8037A48(ctx);
    }
    public static void sub_8037B28(RecompContext ctx)
    {
      Patches.sub_8037B28(ctx);
    }
    public static void sub_8037C10(RecompContext ctx)
    {
      Patches.sub_8037C10(ctx);
    }
    public static void sub_8037C44(RecompContext ctx)
    {
      Patches.sub_8037C44(ctx);
    }
    public static void sub_8037CC4(RecompContext ctx)
    {
      Patches.sub_8037CC4(ctx);
    }
    public static void sub_8037D64(RecompContext ctx)
    {
      Patches.sub_8037D64(ctx);
    }
    public static void sub_8037DF0(RecompContext ctx)
    {
      Patches.sub_8037DF0(ctx);
    }
    public static void sub_8037E38(RecompContext ctx)
    {
      Patches.sub_8037E38(ctx);
    }
    public static void sub_8037E90(RecompContext ctx)
    {
      Patches.sub_8037E90(ctx);
    }
    public static void nullsub_53(RecompContext ctx)
    {
      Patches.nullsub_53(ctx);
    }
    public static void sub_8037EBC(RecompContext ctx)
    {
      Patches.sub_8037EBC(ctx);
    }
    public static void sub_8037F4C(RecompContext ctx)
    {
      Patches.sub_8037F4C(ctx);
    }
    public static void sub_8037F9C(RecompContext ctx)
    {
      Patches.sub_8037F9C(ctx);
    }
    public static void sub_8038014(RecompContext ctx)
    {
      Patches.sub_8038014(ctx);
    }
    public static void sub_8038078(RecompContext ctx)
    {
      Patches.sub_8038078(ctx);
    }
    public static void sub_80380C4(RecompContext ctx)
    {
      Patches.sub_80380C4(ctx);
    }
    public static void sub_803812C(RecompContext ctx)
    {
      Patches.sub_803812C(ctx);
    }
    public static void sub_8038158(RecompContext ctx)
    {
      Patches.sub_8038158(ctx);
    }
    public static void sub_803815C(RecompContext ctx)
    {
      Patches.sub_803815C(ctx);
    }
    public static void sub_80381DC(RecompContext ctx)
    {
      Patches.sub_80381DC(ctx);
    }
    public static void sub_80381E8(RecompContext ctx)
    {
      Patches.sub_80381E8(ctx);
    }
    public static void sub_80381F4(RecompContext ctx)
    {
      Patches.sub_80381F4(ctx);
    }
    /// <summary>
    /// CreateAdventureLogMenu, CleanAdventureLogMenu and UpdateAdventureLogMenu are three separate
    /// forwards. Nothing here stops UpdateAdventureLogMenu from running after
    /// CleanAdventureLogMenu.
    /// </summary>
    public static void CreateAdventureLogMenu(RecompContext ctx)
    {
      Patches.CreateAdventureLogMenu(ctx);
    }
    public static void CleanAdventureLogMenu(RecompContext ctx)
    {
      Patches.CleanAdventureLogMenu(ctx);
    }
    public static void UpdateAdventureLogMenu(RecompContext ctx)
    {
      Patches.UpdateAdventureLogMenu(ctx);
    }
    public static void sub_80382E4(RecompContext ctx)
    {
      Patches.sub_80382E4(ctx);
    }
    public static void sub_80383A8(RecompContext ctx)
    {
      Patches.sub_80383A8(ctx);
    }
    public static void sub_80383D4(RecompContext ctx)
    {
      Patches.sub_80383D4(ctx);
    }
    public static void sub_8038440(RecompContext ctx)
    {
      Patches.sub_8038440(ctx);
    }
    public static void sub_80384D0(RecompContext ctx)
    {
      Patches.sub_80384D0(ctx);
    }
    /// <summary>
    /// The save menu entry points follow the same create, clean and update pattern. Any save
    /// performed happens in Patches, since this method touches no storage.
    /// </summary>
    public static void CreateSaveMenu(RecompContext ctx)
    {
      Patches.CreateSaveMenu(ctx);
    }
    public static void CleanSaveMenu(RecompContext ctx)
    {
      Patches.CleanSaveMenu(ctx);
    }
    public static void UpdateSaveMenu(RecompContext ctx)
    {
      Patches.UpdateSaveMenu(ctx);
    }
    public static void sub_8038830(RecompContext ctx)
    {
      Patches.sub_8038830(ctx);
    }
    public static void sub_80388C4(RecompContext ctx)
    {
      Patches.sub_80388C4(ctx);
    }
    /// <summary>
    /// CreateRescuePasswordMenu forwards ctx without reading it. Any password buffer involved must
    /// be set up by the callee or already exist in ctx.
    /// </summary>
    public static void CreateRescuePasswordMenu(RecompContext ctx)
    {
      Patches.CreateRescuePasswordMenu(ctx);
    }
    public static void CleanRescuePasswordMenu(RecompContext ctx)
    {
      Patches.CleanRescuePasswordMenu(ctx);
    }
    public static void UpdateRescuePasswordMenu(RecompContext ctx)
    {
      Patches.UpdateRescuePasswordMenu(ctx);
    }
    /// <summary>
    /// DisplayRescuePasswordError and DisplayPasswordAcceptScreen are not chosen between here.
    /// Deciding which one to call is left to the caller, not to either wrapper.
    /// </summary>
    public static void DisplayRescuePasswordError(RecompContext ctx)
    {
      Patches.DisplayRescuePasswordError(ctx);
    }
    public static void DisplayPasswordAcceptScreen(RecompContext ctx)
    {
      Patches.DisplayPasswordAcceptScreen(ctx);
    }
    /// <summary>
    /// ConvertMenutoRescuePasswordState keeps its spelling as is and changes no state here.
    /// Whatever state change happens is made through ctx by
    /// Patches.ConvertMenutoRescuePasswordState.
    /// </summary>
    public static void ConvertMenutoRescuePasswordState(RecompContext ctx)
    {
      Patches.ConvertMenutoRescuePasswordState(ctx);
    }
    public static void sub_8039068(RecompContext ctx)
    {
      Patches.sub_8039068(ctx);
    }
    public static void sub_8039174(RecompContext ctx)
    {
      Patches.sub_8039174(ctx);
    }
    public static void sub_80391F8(RecompContext ctx)
    {
      Patches.sub_80391F8(ctx);
    }
    /// <summary>
    /// The load screen entry points are plain forwards. Any file or slot that gets read is read
    /// inside Patches, not in this class.
    /// </summary>
    public static void CreateLoadScreen(RecompContext ctx)
    {
      Patches.CreateLoadScreen(ctx);
    }
    public static void CleanLoadScreen(RecompContext ctx)
    {
      Patches.CleanLoadScreen(ctx);
    }
    public static void UpdateLoadScreenMenu(RecompContext ctx)
    {
      Patches.UpdateLoadScreenMenu(ctx);
    }
    public static void DrawLoadScreenText(RecompContext ctx)
    {
      Patches.DrawLoadScreenText(ctx);
    }
    public static void DrawQuestIcons(RecompContext ctx)
    {
      Patches.DrawQuestIcons(ctx);
    }
    /// <summary>
    /// IsQuickSave is void, so it cannot return a true or false value directly. A caller wanting
    /// the answer must read it from ctx, or from wherever the callee stores it, after this call.
    /// </summary>
    public static void IsQuickSave(RecompContext ctx)
    {
      Patches.IsQuickSave(ctx);
    }
    public static void sub_8039880(RecompContext ctx)
    {
      Patches.sub_8039880(ctx);
    }
    /// <summary>
    /// The Wonder Mail entry points that follow each make one call and nothing more. Moving from
    /// one screen handler to another is not driven by this class.
    /// </summary>
    public static void CreateWonderMailMenu(RecompContext ctx)
    {
      Patches.CreateWonderMailMenu(ctx);
    }
    public static void UpdateWonderMailMenu(RecompContext ctx)
    {
      Patches.UpdateWonderMailMenu(ctx);
    }
    public static void CleanWonderMailMenu(RecompContext ctx)
    {
      Patches.CleanWonderMailMenu(ctx);
    }
    public static void HandleWonderMailMainScreen(RecompContext ctx)
    {
      Patches.HandleWonderMailMainScreen(ctx);
    }
    public static void HandleGameLinkCableMenu(RecompContext ctx)
    {
      Patches.HandleGameLinkCableMenu(ctx);
    }
    public static void sub_8039B14(RecompContext ctx)
    {
      Patches.sub_8039B14(ctx);
    }
    public static void sub_8039B20(RecompContext ctx)
    {
      Patches.sub_8039B20(ctx);
    }
    /// <summary>
    /// ReturnToReceiveWonderMailMainScreen changes no screen state in this method. Any return to
    /// the main screen is done through ctx by the matching Patches member.
    /// </summary>
    public static void ReturnToReceiveWonderMailMainScreen(RecompContext ctx)
    {
      Patches.ReturnToReceiveWonderMailMainScreen(ctx);
    }
    public static void sub_8039B58(RecompContext ctx)
    {
      Patches.sub_8039B58(ctx);
    }
    public static void PrintWonderMailMainMenuError(RecompContext ctx)
    {
      Patches.PrintWonderMailMainMenuError(ctx);
    }
    /// <summary>
    /// HandlePasswordEntryScreen and AdvanceToPasswordEntryScreen are independent here. Advancing
    /// first is not required before handling the screen, as far as this class is concerned.
    /// </summary>
    public static void HandlePasswordEntryScreen(RecompContext ctx)
    {
      Patches.HandlePasswordEntryScreen(ctx);
    }
    public static void AdvanceToPasswordEntryScreen(RecompContext ctx)
    {
      Patches.AdvanceToPasswordEntryScreen(ctx);
    }
    public static void HandlePasswordSuccess(RecompContext ctx)
    {
      Patches.HandlePasswordSuccess(ctx);
    }
    public static void HandlePrepareSaveScreen(RecompContext ctx)
    {
      Patches.HandlePrepareSaveScreen(ctx);
    }
    public static void ReturnToGameLinkCableMenu(RecompContext ctx)
    {
      Patches.ReturnToGameLinkCableMenu(ctx);
    }
    public static void HandleSaveAdventureScreen(RecompContext ctx)
    {
      Patches.HandleSaveAdventureScreen(ctx);
    }
    public static void HandleWonderMailAddedScreen(RecompContext ctx)
    {
      Patches.HandleWonderMailAddedScreen(ctx);
    }
    public static void HandleInvalidPasswordMenu(RecompContext ctx)
    {
      Patches.HandleInvalidPasswordMenu(ctx);
    }
    public static void nullsub_54(RecompContext ctx)
    {
      Patches.nullsub_54(ctx);
    }
    /// <summary>
    /// WonderMailMainMenuCallback is an ordinary static method taking ctx. If it is registered as a
    /// callback somewhere, that happens outside this class, and this body only forwards.
    /// </summary>
    public static void WonderMailMainMenuCallback(RecompContext ctx)
    {
      Patches.WonderMailMainMenuCallback(ctx);
    }
    public static void SetWonderMailMainMenuState(RecompContext ctx)
    {
      Patches.SetWonderMailMainMenuState(ctx);
    }
    /// <summary>
    /// The dual slot and wireless communications menus follow the same create, update and clean
    /// pattern as the other menus. Each step is one forwarding call with no order enforced here.
    /// </summary>
    public static void CreateDualSlotMenu(RecompContext ctx)
    {
      Patches.CreateDualSlotMenu(ctx);
    }
    public static void UpdateDualSlotMenu(RecompContext ctx)
    {
      Patches.UpdateDualSlotMenu(ctx);
    }
    public static void CleanDualSlotMenu(RecompContext ctx)
    {
      Patches.CleanDualSlotMenu(ctx);
    }
    public static void CreateWirelessCommsMenu(RecompContext ctx)
    {
      Patches.CreateWirelessCommsMenu(ctx);
    }
    public static void UpdateWirelessCommsMenu(RecompContext ctx)
    {
      Patches.UpdateWirelessCommsMenu(ctx);
    }
    public static void CleanWirelessCommsMenu(RecompContext ctx)
    {
      Patches.CleanWirelessCommsMenu(ctx);
    }
    /// <summary>
    /// CreateDebugMenu and DeleteDebugMenu are forwarded without any check that the debug menu
    /// exists, so pairing them correctly is left to callers.
    /// </summary>
    public static void CreateDebugMenu(RecompContext ctx)
    {
      Patches.CreateDebugMenu(ctx);
    }
    public static void DeleteDebugMenu(RecompContext ctx)
    {
      Patches.DeleteDebugMenu(ctx);
    }
    public static void UpdateDebugMenu(RecompContext ctx)
    {
      Patches.UpdateDebugMenu(ctx);
    }
    public static void SetDebugMenuItems(RecompContext ctx)
    {
      Patches.SetDebugMenuItems(ctx);
    }
    public static void sub_803A3A0(RecompContext ctx)
    {
      Patches.sub_803A3A0(ctx);
    }
    public static void sub_803A3BC(RecompContext ctx)
    {
      Patches.sub_803A3BC(ctx);
    }
    public static void sub_803A45C(RecompContext ctx)
    {
      Patches.sub_803A45C(ctx);
    }
    public static void sub_803A48C(RecompContext ctx)
    {
      Patches.sub_803A48C(ctx);
    }
    public static void sub_803A4E8(RecompContext ctx)
    {
      Patches.sub_803A4E8(ctx);
    }
    public static void sub_803A504(RecompContext ctx)
    {
      Patches.sub_803A504(ctx);
    }
    public static void sub_803A51C(RecompContext ctx)
    {
      Patches.sub_803A51C(ctx);
    }
    public static void sub_803A5A0(RecompContext ctx)
    {
      Patches.sub_803A5A0(ctx);
    }
    public static void sub_803A690(RecompContext ctx)
    {
      Patches.sub_803A690(ctx);
    }
    public static void sub_803A6F0(RecompContext ctx)
    {
      Patches.sub_803A6F0(ctx);
    }
    public static void sub_803A740(RecompContext ctx)
    {
      Patches.sub_803A740(ctx);
    }
    public static void sub_803A7B0(RecompContext ctx)
    {
      Patches.sub_803A7B0(ctx);
    }
    public static void sub_803A810(RecompContext ctx)
    {
      Patches.sub_803A810(ctx);
    }
    public static void sub_803A86C(RecompContext ctx)
    {
      Patches.sub_803A86C(ctx);
    }
    public static void sub_803A888(RecompContext ctx)
    {
      Patches.sub_803A888(ctx);
    }
    /// <summary>
    /// AxResInitFile and AxResInit pass ctx only. Any resource, file handle or pointer they need
    /// has to be carried in ctx, because no other argument is passed.
    /// </summary>
    public static void AxResInitFile(RecompContext ctx)
    {
      Patches.AxResInitFile(ctx);
    }
    public static void AxResInit(RecompContext ctx)
    {
      Patches.AxResInit(ctx);
    }
    /// <summary>
    /// The Unoriented pair has the same shape as the pair above. Which variant runs is decided by
    /// the caller picking the method, not by any flag in this class.
    /// </summary>
    public static void AxResInitUnorientedFile(RecompContext ctx)
    {
      Patches.AxResInitUnorientedFile(ctx);
    }
    public static void AxResInitUnoriented(RecompContext ctx)
    {
      Patches.AxResInitUnoriented(ctx);
    }
    /// <summary>
    /// RunAxAnimationFrame does one forward per call. If it is called once per frame, each frame
    /// causes exactly one call to Patches.RunAxAnimationFrame and nothing else here.
    /// </summary>
    public static void RunAxAnimationFrame(RecompContext ctx)
    {
      Patches.RunAxAnimationFrame(ctx);
    }
    /// <summary>
    /// DoAxFrame_800558C keeps its name as is. Like the rest, it forwards ctx with no added steps,
    /// so any frame timing lives entirely in the callee.
    /// </summary>
    public static void DoAxFrame_800558C(RecompContext ctx)
    {
      Patches.DoAxFrame_800558C(ctx);
    }
    public static void sub_8005610(RecompContext ctx)
    {
      Patches.sub_8005610(ctx);
    }
    public static void sub_800561C(RecompContext ctx)
    {
      Patches.sub_800561C(ctx);
    }
    public static void sub_8005668(RecompContext ctx)
    {
      Patches.sub_8005668(ctx);
    }
    public static void sub_8005674(RecompContext ctx)
    {
      Patches.sub_8005674(ctx);
    }
    public static void sub_800569C(RecompContext ctx)
    {
      Patches.sub_800569C(ctx);
    }
    public static void sub_8005700(RecompContext ctx)
    {
      Patches.sub_8005700(ctx);
    }
    public static void sub_8005764(RecompContext ctx)
    {
      Patches.sub_8005764(ctx);
    }
    public static void sub_8005770(RecompContext ctx)
    {
      Patches.sub_8005770(ctx);
    }
    /// <summary>
    /// The nullsub entries from here on add nothing of their own. Whether they do any work depends
    /// only on their Patches counterparts, so a change in behavior belongs there.
    /// </summary>
    public static void nullsub_7(RecompContext ctx)
    {
      Patches.nullsub_7(ctx);
    }
    public static void nullsub_8(RecompContext ctx)
    {
      Patches.nullsub_8(ctx);
    }
    public static void nullsub_9(RecompContext ctx)
    {
      Patches.nullsub_9(ctx);
    }
    public static void nullsub_10(RecompContext ctx)
    {
      Patches.nullsub_10(ctx);
    }
    public static void nullsub_144(RecompContext ctx)
    {
      Patches.nullsub_144(ctx);
    }
    public static void nullsub_11(RecompContext ctx)
    {
      Patches.nullsub_11(ctx);
    }
    public static void nullsub_12(RecompContext ctx)
    {
      Patches.nullsub_12(ctx);
    }
    public static void nullsub_13(RecompContext ctx)
    {
      Patches.nullsub_13(ctx);
    }
    /// <summary>
    /// nullsub_145 is the last forward in the class. It follows the same rule as the others: ctx
    /// passes through unchanged, and nothing is returned.
    /// </summary>
    public static void nullsub_145(RecompContext ctx)
    {
      Patches.nullsub_145(ctx);
    }
}
